using System;
using System.Windows.Forms;
using System.IO;

namespace VisualStudio2010CVeOnDemand
{
    class Report
    {
        private string m_strFilePath = String.Empty;
        private string m_strPDFFilePath = String.Empty;
        private string m_strErrorMessage = String.Empty;
        private int m_iWorkBookNumber = -1;
        private string m_strVersion = String.Empty;
        private string m_strDeviceID = String.Empty;
        private string m_strMoldIDPartNameID = String.Empty;
        private bool m_bNewestFileFlag = false;
        private string m_strTemplatePath = String.Empty;
        private ActivityLogData m_sActivityLogData;
        private CustomData m_sCustomData;
        private SessionData m_sSessionData;
        private SettingsData m_sSettingsData;
        

        /************************************************************************
        * Function:    Report 
        * Description: Class Constructor
        * Inputs:      Void
        * Outputs:     Void
        * 
        ************************************************************************/
        public Report()
        { 
        }

        /************************************************************************
        * Function:    Report 
        * Description: Overloaded Class Constructor which takes an input argument
        * Inputs:      strFile: File path to the report workbook
        * Outputs:     Void
        * 
        ************************************************************************/
        public Report(string strFile)
        {
            m_strFilePath = strFile;
        }

        /************************************************************************
        * Function:    ImportAllData
        * Description: Imports all of the Data from the report workbook.
        *              This is the main function to read in the report file.
        * Inputs:      None
        * Outputs:     bool Flag it all goes well
        * 
        ************************************************************************/
        public bool ImportAllData()
        {
            try
            {
                if (m_strFilePath == String.Empty)
                {
                    m_strErrorMessage = "ImportAllData Error: Blank File Path";
                    return false;
                }

                // The format is decided by a substring test, so any path containing ".xlsx"
                // anywhere, not only as the extension, is read as an xlsx file, and every other
                // path takes the older sheet layout.
                bool bIsXLSXFile = m_strFilePath.Contains(".xlsx");

                //open the workbook
                if (!ExcelFunctions.OpenWorkBook(m_strFilePath, ref m_iWorkBookNumber))
                {
                    m_strErrorMessage = "ImportAllData Error: File[" + m_strFilePath + "]" + ExcelFunctions.ErrorMessage;
                    return false;
                }

                //get the version of the report that is currently being imported    
                if (bIsXLSXFile)
                {
                    // In xlsx reports the version text sits in cell A2 of the "LOG" sheet; the
                    // older layout keeps it in A2 of "Activity Log". Both branches fill
                    // m_strVersion, which is later handed on as GUIVersion.
                    if (!ExcelFunctions.ReadSingleCell(m_iWorkBookNumber, "LOG", "A2", ref m_strVersion))
                    {
                        m_strErrorMessage = "ImportAllData Error: File[" + m_strFilePath + "]" + ExcelFunctions.ErrorMessage;
                        ExcelFunctions.CloseWorkBook(m_iWorkBookNumber);
                        return false;
                    }
                }
                else
                {
                    if (!ExcelFunctions.ReadSingleCell(m_iWorkBookNumber, "Activity Log", "A2", ref m_strVersion))
                    {
                        m_strErrorMessage = "ImportAllData Error: File[" + m_strFilePath + "]" + ExcelFunctions.ErrorMessage;
                        ExcelFunctions.CloseWorkBook(m_iWorkBookNumber);
                        return false;
                    }
                }

                int iVersion = 0;
                // The numeric version gates which sheets exist, so a version string that will not
                // convert stops the import here, before anything else is read.
                if (!StaticUtilityFunctions.ConvertVersionStringToInt(m_strVersion, ref iVersion))
                {
                    m_strErrorMessage = "ImportAllData Error: File[" + m_strFilePath + "]" + StaticUtilityFunctions.ErrorMessage;
                    ExcelFunctions.CloseWorkBook(m_iWorkBookNumber);
                    return false;
                }

                //the settings sheet did not exist in version prior to 155
                if (iVersion >= 155)
                {
                    m_sSettingsData = new SettingsData();

                    //settings
                    if (!m_sSettingsData.ReadAllSettingsData(m_iWorkBookNumber))
                    {
                        m_strErrorMessage = "ImportAllData Error: File[" + m_strFilePath + "]" + m_sSettingsData.ErrorMessage;
                        ExcelFunctions.CloseWorkBook(m_iWorkBookNumber);
                        return false;
                    }
                }

                m_sCustomData = new CustomData();
                // GUIVersion has to be assigned before ReadCustomData is called, because it is the
                // only version information handed to the custom data object.
                m_sCustomData.GUIVersion = m_strVersion;

                //custom
                if (!m_sCustomData.ReadCustomData(m_iWorkBookNumber))
                {
                    m_strErrorMessage = "ImportAllData Error: File[" + m_strFilePath + "]" + m_sCustomData.ErrorMessage;
                    ExcelFunctions.CloseWorkBook(m_iWorkBookNumber);
                    return false;
                }

                // The mold/part identity is taken from the custom data only after a successful
                // read; if the read fails, the previous value stays in place.
                m_strMoldIDPartNameID = m_sCustomData.CustomDataMoldPartNameID;

                //Sort Custom Data Datagrids
                //use the flag to only sort if the file => is the latest file only once
                if (m_bNewestFileFlag)
                {
                    if (!m_sCustomData.SortDataGrids())
                    {
                        m_strErrorMessage = "ImportAllData Error: " + m_sCustomData.ErrorMessage;
                        ExcelFunctions.CloseWorkBook(m_iWorkBookNumber);
                        return false;
                    }
                }

                m_sActivityLogData = new ActivityLogData();
                m_sActivityLogData.GUIVersion = m_strVersion;

                // The activity log reader is given the format flag because the log sheet name and
                // layout differ between xlsx and older files.
                if (!m_sActivityLogData.ReadActivityLogMatrix(m_iWorkBookNumber, bIsXLSXFile))
                {
                    m_strErrorMessage = "ImportAllData Error: File[" + m_strFilePath + "]" + m_sActivityLogData.ErrorMessage;
                    ExcelFunctions.CloseWorkBook(m_iWorkBookNumber);
                    return false;
                }

                m_sSessionData = new SessionData();

                if (!m_sSessionData.ReadSessionData(m_iWorkBookNumber))
                {
                    m_strErrorMessage = "ImportAllData Error: File[" + m_strFilePath + "]" + m_sSessionData.ErrorMessage;
                    ExcelFunctions.CloseWorkBook(m_iWorkBookNumber);
                    return false;
                }

                // DeviceID is copied from the session data after a successful read, so it reflects
                // the last file imported without error.
                m_strDeviceID = m_sSessionData.DeviceID;

                //close the workbook
                if (!ExcelFunctions.CloseWorkBook(m_iWorkBookNumber))
                {
                    m_strErrorMessage = "ImportAllData Error: File[" + m_strFilePath + "]" + ExcelFunctions.ErrorMessage;
                    return false;
                }
            }
            catch (Exception e)
            {
                m_strErrorMessage = "ImportAllData Error: " + e.Message;
                // The index stays -1 when the throw came before the workbook was opened.
                if (m_iWorkBookNumber >= 0)
                    ExcelFunctions.CloseWorkBook(m_iWorkBookNumber);
                return false;
            }

            return true;
        }

        /************************************************************************
        * Function:    GetMostRecentActivityLogRow
        * Description: This overloaded function Assigns the Row value
        *              a matrix that represents the the last row in the Activity Log
        * Inputs:      ref string[,] row : The matrix to copy the row to
        * Outputs:     bool Flag it all goes well
        * 
        ************************************************************************/
        public bool GetMostRecentActivityLogRow(ref string[,] row)
        {
            try
            {
                // MostRecentRow is read from the activity log object, so calling this before
                // ImportAllData or CopyActivityLog has set it throws NullReferenceException, which
                // is caught and reported as false.
                row = m_sActivityLogData.MostRecentRow;
            }
            catch (Exception e)
            {
                m_strErrorMessage = "GetMostRecentActivityLogRow Error: " + e.Message;
                return false;
            }

            return true;
        }

        /************************************************************************
        * Function:    WriteAllData()
        * Description: This function writes everything to the template workbook,
        *              runs its macro, protects it and saves it along with
        *              a PDF copy.
        * Inputs:      Void
        * Outputs:     bool Flag it all goes well
        * 
        ************************************************************************/
        public bool WriteAllData()
        {
            try
            {
                //save the current date time
                DateTime dtCurrent = DateTime.Now;

                //open the workbook
                if (!ExcelFunctions.OpenWorkBook(m_strTemplatePath, ref m_iWorkBookNumber))
                {
                    m_strErrorMessage = "OpenWorkBookError: " + ExcelFunctions.ErrorMessage;
                    return false;
                }

                //write the settings data if it exists
                if (m_sSettingsData != null)
                {
                    //write the settings data
                    if (!m_sSettingsData.WriteAllSettingsData(m_iWorkBookNumber))
                    {
                        m_strErrorMessage = "WriteAllData Error: " + m_sSettingsData.ErrorMessage;
                        ExcelFunctions.CloseWorkBook(m_iWorkBookNumber);
                        return false;
                    }
                }

                //write the custom data
                if (m_sCustomData != null)
                {
                    //write the custom data
                    if (!m_sCustomData.WriteCustomData(dtCurrent, m_iWorkBookNumber))
                    {
                        m_strErrorMessage = "WriteAllData Error: " + m_sCustomData.ErrorMessage;
                        ExcelFunctions.CloseWorkBook(m_iWorkBookNumber);
                        return false;
                    }
                }

                //write the activity log data
                if (m_sActivityLogData != null)
                {
                    //write the activity log body
                    if (!m_sActivityLogData.WriteActivityLogMatrix(dtCurrent, m_iWorkBookNumber))
                    {
                        m_strErrorMessage = "WriteAllData Error: " + m_sActivityLogData.ErrorMessage;
                        ExcelFunctions.CloseWorkBook(m_iWorkBookNumber);
                        return false;
                    }
                }

                //write the session data
                if (m_sSessionData != null)
                {
                    //write the session data
                    if (!m_sSessionData.WriteSessionData(m_iWorkBookNumber))
                    {
                        m_strErrorMessage = "WriteAllData Error: " + m_sSessionData.ErrorMessage;
                        ExcelFunctions.CloseWorkBook(m_iWorkBookNumber);
                        return false;
                    }
                }

                //"Run" all
                //must do this before generating the PDF report

                try
                {
                    // The single parameter is the macro name "RunAll". Exceptions are caught
                    // locally so the message names this step.
                    Object[] Parameters = new Object[1];
                    Parameters[0] = "RunAll";

                    //call the macro
                    ExcelFunctions.RunMacro(Parameters);
                }
                catch (Exception e)
                {
                    m_strErrorMessage = "WriteAllData Error: " + e.Message;
                    ExcelFunctions.CloseWorkBook(m_iWorkBookNumber);
                    return false;
                }

                //delete All Code in report
                if (!ExcelFunctions.DeleteAllVBACodeInReport(m_iWorkBookNumber))
                {
                    m_strErrorMessage = "WriteAllData Error: " + ExcelFunctions.ErrorMessage;
                    ExcelFunctions.CloseWorkBook(m_iWorkBookNumber);
                    return false;
                }

                //Protect
                if (!ExcelFunctions.ProtectWorkBook(m_iWorkBookNumber))
                {
                    m_strErrorMessage = "WriteAllData Error: " + ExcelFunctions.ErrorMessage;
                    ExcelFunctions.CloseWorkBook(m_iWorkBookNumber);
                    return false;
                }

                //Save PDF
                if (!ExcelFunctions.SaveWorkBook(m_iWorkBookNumber, ref m_strFilePath, ref m_strPDFFilePath))
                {
                    m_strErrorMessage = "WriteAllData Error: " + ExcelFunctions.ErrorMessage;
                    ExcelFunctions.CloseWorkBook(m_iWorkBookNumber);
                    return false;
                }

                //save the changes made to the Activity log
                if (!ExcelFunctions.SaveDocuments(m_iWorkBookNumber, m_strFilePath, m_strPDFFilePath))
                {
                    m_strErrorMessage = "WriteAllData Error: " + ExcelFunctions.ErrorMessage;
                    ExcelFunctions.CloseWorkBook(m_iWorkBookNumber);
                    return false;
                }
                
                //close the work book
                if (!ExcelFunctions.CloseWorkBook(m_iWorkBookNumber))
                {
                    m_strErrorMessage = "WriteAllData Error: " + ExcelFunctions.ErrorMessage;
                    return false;
                }
            }
            catch (Exception e)
            {
                m_strErrorMessage = "WriteAllData Error: " + e.Message;
                ExcelFunctions.CloseWorkBook(m_iWorkBookNumber);
                return false;
            }

            return true;
        }

        /* Helper Functions */

        #region HELPER FUNCTIONS
        /************************************************************************
        * Function:    FilePath (get;set;)
        * 
        * Description: The FilePath Property functions to Get(); and Set()
        *              the File Path private member variable.
        * Inputs:      Void
        * Outputs:     Void
        ************************************************************************/
        public string FilePath
        {
            get { return m_strFilePath; }
            // Setting the path does not reset the loaded data objects, so a later WriteAllData
            // still uses whatever was last imported or assigned.
            set { m_strFilePath = value; }
        }

        /************************************************************************
        * Function:    Device ID (get;set;)
        * 
        * Description: The DeviceID Property functions to Get(); and Set()
        *              the Device ID private member variable.
        * Inputs:      Void
        * Outputs:     Void
        ************************************************************************/
        public string DeviceID
        {
            get { return m_strDeviceID; }
            set { m_strDeviceID = value;  }
        }

        /************************************************************************
        * Function:    MoldPartNameID (get;set;)
        * 
        * Description: The MoldPartNameID Property functions to Get(); and Set()
        *              the Mold ID / Part Name ID private member variable.
        * Inputs:      Void
        * Outputs:     Void
        ************************************************************************/
        public string MoldPartNameID
        {
            get { return m_strMoldIDPartNameID; }
            set { m_strMoldIDPartNameID = value; }
        }

        /************************************************************************
        * Function:    IsNewestFile (get;set;)
        * 
        * Description: The IsNewestFile Property functions to Get(); and Set()
        *              the File flag used for sorting data grids
        * Inputs:      Void
        * Outputs:     Void
        ************************************************************************/
        public bool IsNewestFile
        {
            get { return m_bNewestFileFlag; }
            set 
            { 
                // This has to be set before ImportAllData, because the flag is checked only during
                // the import.
                m_bNewestFileFlag = value; 
            }
        }

        /************************************************************************
        * Function:    ErrorMessage (get;)
        * 
        * Description: The ErrorMessage Property function to Get() 
        *              the m_strErrorMessage private member variable.
        * Inputs:      Void
        * Outputs:     Void
        ************************************************************************/
        public string ErrorMessage
        {
            get { return m_strErrorMessage; }
        }
        #endregion

        /* Accessors */
        #region ACCESSORS

        /************************************************************************
        * Function:    CustomDataRef (get)
        * 
        * Description: The CustomDataRef Property function to Get() 
        *              the m_sCustomData Object
        *              
        * Inputs:      Void
        * Outputs:     Void
        ************************************************************************/
        public CustomData CustomDataRef
        {
            // This returns the same object as CopyCustomData's getter, not a copy.
            get { return m_sCustomData; }
        }

        #endregion

        /* Mutators */
        #region MUTATORS

        /************************************************************************
        * Function:    TemplateFilePath (get;set;)
        * 
        * Description: The TemplateFilePath Property functions to Get(); and Set() 
        *              the m_strTemplatePath Object
        *              
        * Inputs:      Void
        * Outputs:     Void
        ************************************************************************/
        public string TemplateFilePath
        {
            get { return m_strTemplatePath; }
            set { m_strTemplatePath = value; }
        }

        /************************************************************************
        * Function:    CopySettingsData (get;set;)
        * 
        * Description: The CopySettingsData Property functions to Get(); and Set() 
        *              the m_sSettingsData Object
        *              
        * Inputs:      Void
        * Outputs:     Void
        ************************************************************************/
        public SettingsData CopySettingsData
        {
            // Despite the "Copy" names, these properties store and return references, so the
            // caller and this Report share the same data object.
            get { return m_sSettingsData; }
            set { m_sSettingsData = value; }
        }

        /************************************************************************
        * Function:    CopySessionData (get;set;)
        * 
        * Description: The CopySessionData Property functions to Get(); and Set() 
        *              the m_sSessionData Object
        *              
        * Inputs:      Void
        * Outputs:     Void
        ************************************************************************/
        public SessionData CopySessionData
        {
            get { return m_sSessionData; }
            set { m_sSessionData = value; }
        }

        /************************************************************************
        * Function:    CopyCustomData (get;set;)
        * 
        * Description: The CopyCustomData Property functions to Get(); and Set() 
        *              the m_sCustomData Object
        *              
        * Inputs:      Void
        * Outputs:     Void
        ************************************************************************/
        public CustomData CopyCustomData
        {
            get { return m_sCustomData; }
            set { m_sCustomData = value; }
        }

        /************************************************************************
        * Function:    CopyActivityLog (get;set;)
        * 
        * Description: The CopyActivityLog Property functions to Get(); and Set() 
        *              the m_sActivityLogData Object
        *              
        * Inputs:      Void
        * Outputs:     Void
        ************************************************************************/
        public ActivityLogData CopyActivityLog
        {
            get { return m_sActivityLogData; }
            set { m_sActivityLogData = value; }
        }

        #endregion
    }
}
