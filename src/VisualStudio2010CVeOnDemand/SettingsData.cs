using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace VisualStudio2010CVeOnDemand
{
    //This is a new data structure class that is going to try combining the reading and writing of the existing
    //excel settings sheet into a self-contained object.  It will read all of the strings from worksheet and 
    //attempt to parse a few of them into system data types.
    class SettingsData
    {
        // You need to set these strings to point to the settings file Excel cell locations
        // The column is the alpha character "B" and Row the 1 based number.
        // the location of the regional language for the CVe
        private const string m_strRegionalLanguageLocation  = "B21";
        // the location of the customer name that will be entered on the Settings File
        private const string m_strCustomerNameLocation      = "B26";
        // the location for the Part Name to be entered on the Settings File
        private const string m_strPartNameLocation          = "B24";
        // the location for the Program Name to be entered to on the settings File
        private const string m_strProgramNameLocation       = "B25";
        // the location for the Mold ID to be entered to on the Settings File
        private const string m_strMoldIDLocation             = "B23";

        //Voice of The Machine Settings things
        private const string m_strTargetActivityLocation = "B27";
        /// <summary>
        /// The Voice of the Machine settings follow the name block as one run of cells in column B,
        /// rows 27 to 33.
        /// </summary>
        private const string m_strTargetCycleTimeLocation = "B28";
        private const string m_strMaintenanceRequirementLocation = "B29";
        private const string m_strMaintenanceIntervalLocation = "B30";
        private const string m_strStartingCycleCountLocation = "B31";
        private const string m_strFirmwareVersionLocation = "B32";   
        private const string m_strGUIVersionLocation = "B33";

        //excel settings worksheet name
        private const string m_strWorkSheetName             = "Settings";
        
        //The following are the actual data that is read from and written to the settings file.
        private string m_strRegionalLanaguage               = String.Empty;
        /// <summary>
        /// These text fields start empty. They keep that value until a read succeeds on their cell
        /// or a property sets them.
        /// </summary>
        private string m_strCustomerName                    = String.Empty;
        private string m_strPartName                        = String.Empty;
        private string m_strProgramName                     = String.Empty;
        private string m_strMoldID                          = String.Empty;


        //Voice of the Machine settings things
        private double m_dblTargetActivity = 0;
        private double m_dblTargetCycleTime = 0;
        private int m_iMaintenanceRequirement = 0;
        private int m_iMaintenanceInterval = 0;
        private int m_iStartingCycleCount = 0;
        /// <summary>
        /// Each numeric setting has both its raw cell text and a parsed value. Reading and the
        /// property setters fill both, while writing uses only the text.
        /// </summary>
        private string m_strTargetActivity = String.Empty;
        private string m_strTargetCycleTime = String.Empty;
        private string m_strMaintenanceRequirement = String.Empty;
        private string m_strMaintenanceInterval = String.Empty;
        private string m_strStartingCycleCount = String.Empty;
        private string m_strGUIVersion = String.Empty;
        private string m_strFirmwareVersion = String.Empty;

        /// <summary>
        /// This is only set when a read or write fails and is never cleared on success. A value
        /// here can be left over from an earlier call.
        /// </summary>
        private string m_strErrorMessage                    = String.Empty;

        //constructor
        public SettingsData()
        {

        }//end constructor

        //The entire goal of this function is to read all of the Settings File data into the SettingsData object
        //Mainly so that outside application components have one common place where all of the settings data is located.
        //This will read the one workbook at the given index only.
        public bool ReadAllSettingsData(int iWorkBookIndex)
        {
            //local variable to this function
            String strIgnore = String.Empty;
            // Scratch values for the TryParse calls. They are reused for each setting and only
            // copied into a field when the parse succeeds.
            bool boolIgnore = false;
            double dblIgnore = 0;
            int iIgnore = 0;

            //check if you have a valid workbook index
            if (ExcelFunctions.IsWorkBookObjectValid(iWorkBookIndex) == true)
            {
                //due to the very nature of this function it throws lots of exceptions...so
                //try to read them all
                try
                {

                    // Cells are read in order and each ref field is overwritten as it goes. A
                    // failure part way through leaves the earlier fields holding the new
                    // workbook's values and the later ones holding the old values.
                    ExcelFunctions.ReadSingleCell(iWorkBookIndex, m_strWorkSheetName, m_strCustomerNameLocation, ref m_strCustomerName);
                    
                    ExcelFunctions.ReadSingleCell(iWorkBookIndex, m_strWorkSheetName, m_strPartNameLocation, ref m_strPartName);

                    ExcelFunctions.ReadSingleCell(iWorkBookIndex, m_strWorkSheetName, m_strProgramNameLocation, ref m_strProgramName);
                    
                    ExcelFunctions.ReadSingleCell(iWorkBookIndex, m_strWorkSheetName, m_strMoldIDLocation, ref m_strMoldID);
                    

                    //Read the voice of the machine stuff
                    //Target Activity
                    ExcelFunctions.ReadSingleCell(iWorkBookIndex, m_strWorkSheetName, m_strTargetActivityLocation, ref m_strTargetActivity);
                    try
                    {
                        // For the optional numbers, a cell that does not parse leaves the previous
                        // value in place (0 on a new object) and the read goes on. Double.TryParse
                        // follows the current culture, so "12.5" gives 12.5 only where '.' is the
                        // decimal separator.
                        boolIgnore = Double.TryParse(m_strTargetActivity, out dblIgnore);

                        if (boolIgnore)
                        {
                            m_dblTargetActivity = dblIgnore;
                        }
                    }
                    catch (Exception e)
                    {
                        m_strErrorMessage = "ReadAllSettingsData Error: " + e.Message;
                        return false;
                    }


                    //Target Cycle Time
                    ExcelFunctions.ReadSingleCell(iWorkBookIndex, m_strWorkSheetName, m_strTargetCycleTimeLocation, ref m_strTargetCycleTime);
                    try
                    {
                        boolIgnore = Double.TryParse(m_strTargetCycleTime, out dblIgnore);

                        if (boolIgnore)
                        {
                            m_dblTargetCycleTime = dblIgnore;
                        }
                    }
                    catch (Exception e)
                    {
                        m_strErrorMessage = "ReadAllSettingsData Error: " + e.Message;
                        return false;
                    }

                    //Maintenance Requirement
                    ExcelFunctions.ReadSingleCell(iWorkBookIndex, m_strWorkSheetName, m_strMaintenanceRequirementLocation, ref m_strMaintenanceRequirement);
                    try
                    {
                        // Same rule as the doubles. A non-integer such as "2.5" or an empty cell
                        // keeps the last integer value rather than failing the read.
                        boolIgnore = Int32.TryParse(m_strMaintenanceRequirement, out iIgnore);

                        if (boolIgnore)
                        {
                            m_iMaintenanceRequirement = iIgnore;
                        }
                    }
                    catch (Exception e)
                    {
                        m_strErrorMessage = "ReadAllSettingsData Error: " + e.Message;
                        return false;
                    }

                    //Maintenance Interval
                    ExcelFunctions.ReadSingleCell(iWorkBookIndex, m_strWorkSheetName, m_strMaintenanceIntervalLocation, ref m_strMaintenanceInterval);
                    try
                    {
                        boolIgnore = Int32.TryParse(m_strMaintenanceInterval, out iIgnore);

                        if (boolIgnore)
                        {
                            m_iMaintenanceInterval = iIgnore;
                        }
                    }
                    catch (Exception e)
                    {
                        m_strErrorMessage = "ReadAllSettingsData Error: " + e.Message;
                        return false;
                    }

                    //Starting Cycle Count
                    ExcelFunctions.ReadSingleCell(iWorkBookIndex, m_strWorkSheetName, m_strStartingCycleCountLocation, ref m_strStartingCycleCount);
                    try
                    {
                        // Starting Cycle Count is the only numeric setting that must parse. An
                        // unparsable or empty cell fails the whole read here, and the version
                        // cells below are then left unread. Int32.TryParse uses the current
                        // culture and integer style, so "1500" gives 1500, but "1,500" or "1500.0"
                        // fail.
                        boolIgnore = Int32.TryParse(m_strStartingCycleCount, out iIgnore);

                        if (boolIgnore)
                        {
                            m_iStartingCycleCount = iIgnore;
                        }
                        else
                        {
                            // The raw cell text is wrapped in brackets so that an empty cell shows
                            // up as [] in the message.
                            m_strErrorMessage = "ReadAllSettingsData Error: Starting Cycle Count string [" + m_strStartingCycleCount + "] did not convert to an Int32";
                            return false;
                        }
                    }
                    catch (Exception e)
                    {
                        m_strErrorMessage = "ReadAllSettingsData Error: " + e.Message;
                        return false;
                    }

                    //Read the Version Numbers
                    ExcelFunctions.ReadSingleCell(iWorkBookIndex, m_strWorkSheetName, m_strGUIVersionLocation, ref m_strGUIVersion);
                    // The version numbers are kept as text only, with no parsing, so any cell
                    // content is accepted.
                    ExcelFunctions.ReadSingleCell(iWorkBookIndex, m_strWorkSheetName, m_strFirmwareVersionLocation, ref m_strFirmwareVersion);

                }//end try
                catch (System.Exception e)
                {
                    m_strErrorMessage = "ReadAllSettingsData Error: " + e.Message;
                    return false;
                }//end catch 


            }//end if we have a valid workbook
            else
            {
                // The index is put in the message so the caller can tell which workbook was
                // rejected. Nothing is read in this case, so every field keeps its earlier value.
                m_strErrorMessage = "ReadAllSettingsData Error: Invalid workbook object at index [" + iWorkBookIndex + "]";
                return false;
            }

            //default return value is true
            return true;
        }//end ReadAllSettingsData

        //This function is going to write each of the settings file cells to the workbook at the given index
        //it only writes the settings file not the whole workbook
        public bool WriteAllSettingsData(int iWorkBookIndex)
        {
            // There is no workbook check before writing. Any failure is caught here, and the cells
            // written before it stay written.
            try
            {
                // The argument order is value first, then cell location, which is the reverse of
                // ReadSingleCell.
                ExcelFunctions.WriteStringToSingleCell(iWorkBookIndex, m_strWorkSheetName, m_strCustomerName, m_strCustomerNameLocation);
                ExcelFunctions.WriteStringToSingleCell(iWorkBookIndex, m_strWorkSheetName, m_strPartName, m_strPartNameLocation);
                ExcelFunctions.WriteStringToSingleCell(iWorkBookIndex, m_strWorkSheetName, m_strProgramName, m_strProgramNameLocation);
                ExcelFunctions.WriteStringToSingleCell(iWorkBookIndex, m_strWorkSheetName, m_strMoldID, m_strMoldIDLocation);

                //Voice of the Machine Settings File Write
                ExcelFunctions.WriteStringToSingleCell(iWorkBookIndex, m_strWorkSheetName, m_strTargetActivity, m_strTargetActivityLocation);
                // The numeric settings are written from their string copies, which hold the text
                // last read from the sheet or last set through the numeric properties.
                ExcelFunctions.WriteStringToSingleCell(iWorkBookIndex, m_strWorkSheetName, m_strTargetCycleTime, m_strTargetCycleTimeLocation);
                ExcelFunctions.WriteStringToSingleCell(iWorkBookIndex, m_strWorkSheetName, m_strMaintenanceRequirement, m_strMaintenanceRequirementLocation);
                ExcelFunctions.WriteStringToSingleCell(iWorkBookIndex, m_strWorkSheetName, m_strMaintenanceInterval, m_strMaintenanceIntervalLocation);
                ExcelFunctions.WriteStringToSingleCell(iWorkBookIndex, m_strWorkSheetName, m_strStartingCycleCount, m_strStartingCycleCountLocation);

                //Version Numbers
                ExcelFunctions.WriteStringToSingleCell(iWorkBookIndex, m_strWorkSheetName, m_strGUIVersion, m_strGUIVersionLocation);
                ExcelFunctions.WriteStringToSingleCell(iWorkBookIndex, m_strWorkSheetName, m_strFirmwareVersion, m_strFirmwareVersionLocation);
            }
            catch(Exception e)
            {
                m_strErrorMessage = "WriteAllSettingsData Error: " + e.Message;
                return false;
            }

            //default return value is true
             return true;
         }//end WriteAllSettingsData
    
        //Below are all the public functionality for this class.  These are the accessor and mutator functions
        //for each of the Setting File worksheet strings they are essentially the data encapulation for the 
        //SettingsData class.
        public string RegionalLanguage
        {
            // The regional language is held only in memory. The read and write methods do not
            // touch its cell location.
            get { return m_strRegionalLanaguage; }
            set { m_strRegionalLanaguage = value; }
        }//end RegionalLanguage

        public string CustomerName
        {
            get { return m_strCustomerName; }
            set { m_strCustomerName = value; }
        }//end CustomerName

        public string PartName
        {
            get { return m_strPartName; }
            set { m_strPartName = value; }
        }//end PartName

        public string MoldID
        {
            get { return m_strMoldID; }
            set { m_strMoldID = value; }
        }//end MoldID

        /// <summary>
        /// This value comes from the parsed cell. Setting it also sets the text that
        /// WriteAllSettingsData puts back into the sheet.
        /// </summary>
        public double TargetActivity
        {
            get { return m_dblTargetActivity; }
            set { m_dblTargetActivity = value; m_strTargetActivity = value.ToString(); }
        }//end TargetActivity
        public double TargetCycleTime
        {
            get { return m_dblTargetCycleTime; }
            set { m_dblTargetCycleTime = value; m_strTargetCycleTime = value.ToString(); }
        }//end TargetCycleTime
        public int MaintenanceRequirement
        {
            get { return m_iMaintenanceRequirement; }
            set { m_iMaintenanceRequirement = value; m_strMaintenanceRequirement = value.ToString(); }
        }//end MaintenaceRequirement
        public int MaintenanceInterval
        {
            get { return m_iMaintenanceInterval; }
            set { m_iMaintenanceInterval = value; m_strMaintenanceInterval = value.ToString(); }
        }//end MaintenanceInterval

        /// <summary>
        /// After a successful read this always holds a parsed value from the sheet, because an
        /// unparsable cell fails the read.
        /// </summary>
        public int StartingCycleCount
        {
            get { return m_iStartingCycleCount; }
            set { m_iStartingCycleCount = value; m_strStartingCycleCount = value.ToString(); }
        }//end StartingCycleCount

        public string GUIVersion
        {
            get { return m_strGUIVersion; }
            set { m_strGUIVersion = value; }
        }

        public string FirmwareVersion
        {
            get { return m_strFirmwareVersion; }
            set { m_strFirmwareVersion = value; }
        }
        //This function returns the error message that was last set by one of the functions in this class.
        //The error messages are usually logged the ReadAllSettingsData() and the WriteAllSettingsData()
        //functions.
        public String ErrorMessage
        {
            // This is read only. The text begins with the name of the method that failed, so read
            // and write errors can be told apart.
            get { return m_strErrorMessage; }
        }//end ErrorMessage
    }//end class SettingsData
}//end namespace VisualStudio2010CVeOnDemand
