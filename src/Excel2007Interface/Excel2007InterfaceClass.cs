/*
 * Drives Excel through COM interop, builds per-customer report and log directories, fills mail
 * settings for several report and request messages, and reads or writes installation and login
 * values under HKEY_LOCAL_MACHINE\SOFTWARE\CVe. Most methods return a bool or a
 * RegistryAccessReturnValues code and, on failure, put the reason in m_strErrorMessage and often
 * append a line to m_stlogFileMessages, so callers read those fields after a false or error
 * result. Directory setup runs in order: MakeCustomerNameDirectory sets m_strCurrentDataDirectory,
 * which CreateReportandLogDirectories then needs non-empty. excelApp stays null until
 * InitializeLibrary creates it.
 */
using System;
using System.Security.AccessControl;
using System.Security.Cryptography;
using System.Runtime.InteropServices;
using System.Text;
using System.IO;
using Excel = Microsoft.Office.Interop.Excel;
using System.Windows.Forms;
using System.Net.Sockets;
using Frm = VisualStudio2010CVeOnDemand;
using Microsoft.Win32;
using System.Collections.Generic;
#pragma  warning disable 168, 162

namespace Excel2007Interface
{
    public partial class Excel2007InterfaceClass
    {

        #region Declarations

        /// <summary>
        /// Win32 shlwapi test that returns true when the given path names a network location rather
        /// than a local one.
        /// </summary>
        [DllImport("shlwapi.dll")]
        public static extern bool PathIsNetworkPath(string path);
        /// <summary>
        /// Win32 tone call: frequency in hertz, duration in milliseconds; the public Beep()
        /// overload wraps it with fixed values.
        /// </summary>
        [DllImport("Kernel32.dll")]
        private static extern bool Beep(UInt32 dwFreq,UInt32 dwDuration);
        /// <summary>
        /// Shows the shell folder-picker dialog described by BROWSEINFO and returns an item ID list
        /// pointer for the chosen folder, or IntPtr.Zero when the user cancels.
        /// </summary>
        [DllImport("shell32.dll")]
        static extern IntPtr SHBrowseForFolder(ref BROWSEINFO lpbi);
        /// <summary>
        /// Turns an item ID list from SHBrowseForFolder into a file-system path written into
        /// pszPath, which needs room for at least MAX_PATH (260) characters; returns nonzero on
        /// success.
        /// </summary>
        [DllImport("shell32.dll")]
        public static extern Int32 SHGetPathFromIDList(IntPtr pidl, StringBuilder pszPath);
        private const string cypherKey = "CYPHER_KEY_PLACEHOLDER";

        private string m_strPDFFilePath = System.String.Empty; //PDF Report File Path

        /// <summary>
        /// excelApp is created once by InitializeLibrary and reused while it stays non-null.
        /// </summary>
        private Excel.Application excelApp = null;
        private Excel.Workbook excelWkbk = null;
        private Excel.Worksheet excelWkSt = null;

        /// <summary>
        /// Holds only the most recent failure text; each failing method overwrites it, except
        /// CreateReportandLogDirectories, which appends to the text CreateADirectory left.
        /// </summary>
        private string m_strErrorMessage = "No Errors to Report";

        private string m_strPassword;


        /// <summary>
        /// Default worksheet tab titles for the data sheet and the graph sheet.
        /// </summary>
        private string m_strDataTabTitle = "Data";
        private string m_strSummaryTabTitle = "Graph";

        private string m_strDeviceID = System.String.Empty;
        private string m_strCustomerName = System.String.Empty;
        private string m_strRawCustomerName = System.String.Empty;
        private string m_strWorkingDirectory = System.String.Empty;
        private string m_strCurrentDataDirectory = System.String.Empty;
        private string m_strCurrentReportDirectory = System.String.Empty;
        private string m_strEncryptedReportFileDirectory = System.String.Empty;
        private string m_strSourceDataFileDirectory = System.String.Empty;
        private string m_strFilePath;
        private string m_strWorkBookSaveFilePath;
        private string m_strCustomerReportPath;
        private string m_strCorporateReportPath;
        private string m_strCurrentLogDirectory = System.String.Empty;
        private string m_strPartRevisionChange = System.String.Empty;
		
		private int iXdim = 0;
        private int iYdim = 0;
		
        private bool m_bIsPingComplete = false;
        private bool m_bIsPingSuccessful = false;
        private bool m_bEraseMostRecentFiles = false;

        private Type m_oParent = null;

        private string m_strProgramName = System.String.Empty; // Program Constant
        private string m_strRootDataDirectoryName = System.String.Empty; // User defined
        private string m_strLogInName = System.String.Empty; // Program Constant GetName
        private string m_strGUIVersion = System.String.Empty; // Program Constant
        private string m_strCVeFirmwareVersion = System.String.Empty; // Program Constant
        private string m_strBatteryLevel = System.String.Empty; // Program Constant GetBattLevel
        private string m_strDeviceIDLocation;

        private string m_strNewestFileName = System.String.Empty;
        private string m_strNewestEncryptedFileName = string.Empty;

        private double m_TargetActivity;
        private double m_TargetCycleTime;
        private double m_MaintenanceRequirement;
        private double m_Maintenanceinterval;
        private double m_StartingCycleCount = 0;
        private double m_iBatteryDifLevel = 0.0;

        private string m_strLanguage = "English";
        private string m_strRegion = "United States";

        private double m_dFirstScheduledPMReportCycles = 0.0;
        private double m_dLastScheduledPMReportCycles = 0.0;
        private double m_dLastRevisionReportCycles = 0.0;
        private double m_dLastQueryReportCycles = 0.0;
        private double m_dLastUnscheduledReportCycles = 0.0;

        /// <summary>
        /// Ordered log lines appended by most methods here; ClearStringArray empties the list.
        /// </summary>
        private List<string> m_stlogFileMessages = new List<string>();

        private object[,] data =null;
        private double[,] dbldata = null;

        private bool m_bMailEncryptedFile = false; // Set false for DAT -- or no encryption
        private bool m_bCreatingReportFromEncryptedFile = false;
        private string m_strLogFileName;
		private bool m_bReverseLogEntryOrder = false;
        private bool m_bUpdateStartingCyclesCount = false;

        string[] userpasswords = new string[]{
                "USERPWD_001","USERPWD_002","USERPWD_003","USERPWD_004","USERPWD_005","USERPWD_006","USERPWD_007","USERPWD_008","USERPWD_009","USERPWD_010",
                "USERPWD_011","USERPWD_012","USERPWD_013","USERPWD_014","USERPWD_015","USERPWD_016","USERPWD_017","USERPWD_018","USERPWD_019","USERPWD_020",
                "USERPWD_021","USERPWD_022","USERPWD_023","USERPWD_024","USERPWD_025","USERPWD_026","USERPWD_027","USERPWD_028","USERPWD_029","USERPWD_030",
                "USERPWD_031","USERPWD_032","USERPWD_033","USERPWD_034","USERPWD_035","USERPWD_036","USERPWD_037","USERPWD_038","USERPWD_039","USERPWD_040",
                "USERPWD_041","USERPWD_042","USERPWD_043","USERPWD_044","USERPWD_045","USERPWD_046","USERPWD_047","USERPWD_048","USERPWD_049","USERPWD_050",
                "USERPWD_051","USERPWD_052","USERPWD_053","USERPWD_054","USERPWD_055","USERPWD_056","USERPWD_057","USERPWD_058","USERPWD_059","USERPWD_060",
                "USERPWD_061","USERPWD_062","USERPWD_063","USERPWD_064","USERPWD_065","USERPWD_066","USERPWD_067","USERPWD_068","USERPWD_069","USERPWD_070",
                "USERPWD_071","USERPWD_072","USERPWD_073","USERPWD_074","USERPWD_075","USERPWD_076","USERPWD_077","USERPWD_078","USERPWD_079","USERPWD_080",
                "USERPWD_081","USERPWD_082","USERPWD_083","USERPWD_084","USERPWD_085","USERPWD_086","USERPWD_087","USERPWD_088","USERPWD_089","USERPWD_090",
                "USERPWD_091","USERPWD_092","USERPWD_093","USERPWD_094","USERPWD_095","USERPWD_096","USERPWD_097","USERPWD_098","USERPWD_099","USERPWD_100",
                "USERPWD_101","USERPWD_102","USERPWD_103","USERPWD_104","USERPWD_105","USERPWD_106","USERPWD_107","USERPWD_108","USERPWD_109","USERPWD_110",
                "USERPWD_111","USERPWD_112","USERPWD_113","USERPWD_114","USERPWD_115","USERPWD_116","USERPWD_117","USERPWD_118","USERPWD_119","USERPWD_120",
                "USERPWD_121","USERPWD_122","USERPWD_123","USERPWD_124","USERPWD_125","USERPWD_126","USERPWD_127","USERPWD_128","USERPWD_129","USERPWD_130",
                "USERPWD_131","USERPWD_132","USERPWD_133","USERPWD_134","USERPWD_135","USERPWD_136","USERPWD_137","USERPWD_138","USERPWD_139","USERPWD_140",
                "USERPWD_141","USERPWD_142","USERPWD_143","USERPWD_144","USERPWD_145","USERPWD_146","USERPWD_147","USERPWD_148","USERPWD_149","USERPWD_150",
                "USERPWD_151","USERPWD_152","USERPWD_153","USERPWD_154","USERPWD_155","USERPWD_156","USERPWD_157","USERPWD_158","USERPWD_159","USERPWD_160",
                "USERPWD_161","USERPWD_162","USERPWD_163","USERPWD_164","USERPWD_165","USERPWD_166","USERPWD_167","USERPWD_168","USERPWD_169","USERPWD_170",
                "USERPWD_171","USERPWD_172","USERPWD_173","USERPWD_174","USERPWD_175","USERPWD_176","USERPWD_177","USERPWD_178","USERPWD_179","USERPWD_180",
                "USERPWD_181","USERPWD_182","USERPWD_183","USERPWD_184","USERPWD_185","USERPWD_186","USERPWD_187","USERPWD_188","USERPWD_189","USERPWD_190",
                "USERPWD_191","USERPWD_192","USERPWD_193","USERPWD_194","USERPWD_195","USERPWD_196","USERPWD_197","USERPWD_198","USERPWD_199","USERPWD_200"};
              
        #region Excel File Operation Data and Variables

        string m_strDataStartLocation = System.String.Empty;
        string m_strMoldIDLocation = System.String.Empty;
        string m_strPartNameLocation = System.String.Empty;
        string m_strProgramNameLocation = System.String.Empty;
        string m_strTargetActivityLocation = System.String.Empty;
        string m_strTargetCycleTimeLocation = System.String.Empty;
        string m_strDateLocation = System.String.Empty;
        string m_strCustomerNameLocation = System.String.Empty;
        string m_strMaintenanceRequirementLocation = System.String.Empty;
        string m_strMaintenanceIntervalLocation = System.String.Empty;
        string m_strStartingCycleLocation = System.String.Empty;
        string m_strBatteryLevelDifferenceLocation = System.String.Empty;
        string m_strLanguageLocation = System.String.Empty;
        string m_strRegionLocation = System.String.Empty;
        string m_strFirstScheduledPMReportCyclesLocation = System.String.Empty;
        string m_strLastScheduledPMReportCyclesLocation = System.String.Empty;
        string m_strLastRevisionReportCyclesLocation = System.String.Empty;
        string m_strLastUnscheduledReportCyclesLocation = System.String.Empty;
        string m_strQueryReportCyclesLocation = System.String.Empty;

        /// <summary>
        /// m_MoldNumber and m_strPartName, together with m_strCustomerName and m_strDeviceID, form
        /// the directory names built in MakeCustomerNameDirectory.
        /// </summary>
        string m_MoldNumber = System.String.Empty;
        string m_RawMoldNumber = System.String.Empty;
		string m_strPartName = System.String.Empty;
        string m_strRawPartName = System.String.Empty;
        /// <summary>
        /// Despite the prefix this is a DateTime, set to the time the object was constructed.
        /// </summary>
        DateTime m_strDate = DateTime.Now;
        #endregion // Excel File Operation Data and Variables

        #region Email and Report Structures

        EmailClientData stMailClientData;
        ReportDemographicsData stReportDemoData;
        string m_strEncryptedFilePath = System.String.Empty;
        /// <summary>
        /// This field and the four after it are filled by InitializeEmailSettings; stMailClientData
        /// is not touched there.
        /// </summary>
        EmailClientData stRegistrationMailClientData;
        EmailClientData stCorporateReportMailClientData;
        EmailClientData stCustomerReportMailClientData;
        EmailClientData stHelpDeskMailClientData;
        EmailClientData stUnlockRequestClientData;
        bool m_bBackupMUnitReport = true;
        Frm.EmailStatusRetValues m_enEmailType = Frm.EmailStatusRetValues.GMAIL_EMAIL;

        string m_strRegistrationName = System.String.Empty;
        string m_strRegistrationCompanyName = System.String.Empty;
        string m_strRegistrationDeviceID = System.String.Empty;
        string m_strRegistrationPhoneNumber = System.String.Empty;
        string m_strRegistrationEmail = System.String.Empty;
        string m_strRegistrationAddInfo = System.String.Empty;

        string m_strHelpDeskRequestName = System.String.Empty;
        string m_strHelpDeskRequestCompanyName = System.String.Empty;
        string m_strHelpDeskRequestDeviceID = System.String.Empty;
        string m_strHelpDeskRequestPhoneNumber = System.String.Empty;
        string m_strHelpDeskRequestEmail = System.String.Empty;
        string m_strHelpDeskRequestAddInfo = System.String.Empty;

        string m_strUnlockRequestName = System.String.Empty;
        string m_strUnlockCompanyName = System.String.Empty;
        string m_strUnlockDeviceID = System.String.Empty;
        string m_strUnlockPhoneNumber = System.String.Empty;
        string m_strUnlockEmailAddress = System.String.Empty;
        string m_strUnlockAdditionalInformation = System.String.Empty;

        /// <summary>
        /// Set only by the one-argument constructor; stays null with the parameterless one.
        /// </summary>
        Frm.CVeOnDemandMainForm mainFrm;

        int m_iNumRows = 0; // Number of rows in the Data bytes
        int m_iNumCustomColumns = 0; // Number of columns in the custom bytes
        string[,] LogDataMatrix = null;
        string[,] CustomDataMatrix = null;

        string[,] StoredEncryptedActivityLog = null;
        string[,] StoredEncryptedCustomDataArray = null;

        int m_iNumRowsStoredActivityLog = 0;
        int m_iNumColsStoredActivityLog = 0;
        int m_iNumRowsStoredCustomDataArray = 0;
        int m_iNumColsStoredCustomDataArray = 0;


        #endregion // Email and Report Structures

        #region EXCEL FILE OPERATION VARIABLES

        // Excel worksheet
        Excel.Worksheet eWkSheet = null;
        Excel.Range eRange = null;
        Excel.Workbook eWorkBook  = null;
        Excel.Workbook eReportWorkBook = null;
        #endregion EXCEL FILE OPERATION VARIABLES

        public bool m_bReverseOrderFlag = false;
        public bool m_bAllowQueryMode; // Allow Query of activity Status
        private bool m_bO2MEnable = false; // Default to Disabled
        private List<string> m_lstO2MAuthorizedDeviceIDs = new List<string>(); // Read from Encrypted File
        #endregion // Declarations

        #region Constructor Destructor

        /// <summary>
        /// Only stores the form reference; Excel start-up, mail settings and directory setup are
        /// separate calls made afterwards.
        /// </summary>
        public Excel2007InterfaceClass(Frm.CVeOnDemandMainForm frm)
        {
            mainFrm = frm;    
        }

        /// <summary>
        /// Leaves mainFrm null, so this instance has no form to work with.
        /// </summary>
        public Excel2007InterfaceClass() { }

        #endregion // Constructor Destructor
       
        #region Utilities
        /// <summary>
        /// Shows a modal box titled "PM Warning"; UpdateGUI runs after both properties are set and
        /// before ShowDialog, which blocks the caller until the box is closed.
        /// </summary>
        public void ProvideMaintMessageBox(string msg)
        {
            Frm.HomeGrownMessageBox msgbox = new Frm.HomeGrownMessageBox() ;
            msgbox.PanelMessage = msg;
            msgbox.TitleString = "PM Warning";
            msgbox.UpdateGUI();
            msgbox.ShowDialog(); 
        }

        /// <summary>
        /// Fills the mail settings first, then resets the report demographics to "NA" text, English
        /// language and all four reason flags to 0; calling it again discards any values set since.
        /// </summary>
        public void InitEmailAndReportStructures()
        {
            InitializeEmailSettings();
            // Setup the Report Demographics
            stReportDemoData.m_strUserName = "NA";
            stReportDemoData.m_strCompanyName = "NA";
            stReportDemoData.m_strEmailAddress = "NA";
            stReportDemoData.m_strLanguage = "English";
            stReportDemoData.m_bGeneralQueryReason = 0;
            stReportDemoData.m_bPartRevisionReason = 0;
            stReportDemoData.m_bScheduledMaintenanceReason = 0;
            stReportDemoData.m_bUnscheduledRepairReason = 0;
            stReportDemoData.m_strPartRevisionChange = "NA";

        }

        /// <summary>
        /// Creates the Excel application only when none exists, so repeated calls reuse one
        /// instance; returns false with the exception text when creation fails, for example when
        /// Excel's COM class is not registered.
        /// </summary>
        public bool InitializeLibrary()
        {
            try
            {
                if (excelApp == null)
                {
                    excelApp = new Excel.Application();
                    // Non-interactive mode keeps Excel from taking keyboard and mouse input while
                    // the program drives it.
                    excelApp.Interactive = false;
                }
            } catch(Exception lex)
            {
                m_strErrorMessage = lex.Message;
                return false;
            }

            return true;
        }

        /// <summary>
        /// Fills five mail structures with one sender and Gmail's SMTP server on port 587 with SSL
        /// set; the port is kept as a string.
        /// </summary>
        public void InitializeEmailSettings()
        {
            stRegistrationMailClientData.m_strSender = "report.sender@mail.example";
            stRegistrationMailClientData.m_strDestination = "helpdesk@support.example";
            stRegistrationMailClientData.m_strSMTPServerName = "smtp.gmail.com";
            stRegistrationMailClientData.m_strSMTPPortNumber = "587";
            stRegistrationMailClientData.m_bSSL = true;
            stCorporateReportMailClientData.m_strSender = "report.sender@mail.example";
            stCorporateReportMailClientData.m_strDestination = "oem-backup@support.example";
            stCorporateReportMailClientData.m_strSMTPServerName = "smtp.gmail.com";
            stCorporateReportMailClientData.m_strSMTPPortNumber = "587";
            stCorporateReportMailClientData.m_bSSL = true;
            stCustomerReportMailClientData.m_strSender = "report.sender@mail.example";
            // The customer destination is left empty here, unlike the other four structures.
            stCustomerReportMailClientData.m_strDestination = string.Empty;
            stCustomerReportMailClientData.m_strSMTPServerName = "smtp.gmail.com";
            stCustomerReportMailClientData.m_strSMTPPortNumber = "587";
            stCustomerReportMailClientData.m_bSSL = true;
            stHelpDeskMailClientData.m_strSender = "report.sender@mail.example";
            stHelpDeskMailClientData.m_strDestination = "helpdesk@support.example";
            stHelpDeskMailClientData.m_strSMTPServerName = "smtp.gmail.com";
            stHelpDeskMailClientData.m_strSMTPPortNumber = "587";
            stHelpDeskMailClientData.m_bSSL = true;
            stUnlockRequestClientData.m_strSender = "report.sender@mail.example";
            stUnlockRequestClientData.m_strDestination = "helpdesk@support.example";
            stUnlockRequestClientData.m_strSMTPServerName = "smtp.gmail.com";
            stUnlockRequestClientData.m_strSMTPPortNumber = "587";
            stUnlockRequestClientData.m_bSSL = true;

        }

        /// <summary>
        /// Empties the accumulated log lines; any exception is reported through m_strErrorMessage
        /// and a false return.
        /// </summary>
        public bool ClearStringArray()
        {
            try
            {
                m_stlogFileMessages.Clear();
            } catch(Exception lex)
            {
                m_strErrorMessage = "Clear String Array Error: " + lex.Message;
                return false;
            }
            return true;
        }

        /// <summary>
        /// Returns true when the directory already exists or was created; constructing
        /// DirectoryInfo first lets a null, empty or malformed path fail with a message instead of
        /// an unhandled exception.
        /// </summary>
        internal bool CreateADirectory(string strDir)
        {
            DirectoryInfo dInfo = null;
            try
            {
                dInfo = new DirectoryInfo(strDir);
            } catch(Exception lex)
            {
                m_strErrorMessage = "DirectoryInfo Error: " + lex.Message;
                return false;
            }

            // An existing directory is left as it is, so calling this twice for one path is
            // harmless.
            if (dInfo.Exists)
            {
                return true;
            } else
            {
                try
                {
                    // Directory.CreateDirectory also creates any missing parent directories along
                    // the path.
                    dInfo = Directory.CreateDirectory(strDir);
                }catch(Exception lex)
                {
                    m_strErrorMessage = "Create Directory Error: " + lex.Message;
                    return false;
                }

            }
            return true;
        }

        /// <summary>
        /// Builds the Report and Logs subfolders under m_strCurrentDataDirectory, which must
        /// already be set by MakeCustomerNameDirectory. Example: a data directory C:\Data\X gives
        /// C:\Data\X\Report and C:\Data\X\Logs.
        /// </summary>
        private bool CreateReportandLogDirectories()
        {

            if (m_strCurrentDataDirectory == string.Empty)
            {
                m_strErrorMessage = "Root Data Directory is null";
                return false;
            }

            m_strCurrentReportDirectory = m_strCurrentDataDirectory + "\\Report";
            m_stlogFileMessages.Add("Creating Report Directory: " + m_strCurrentReportDirectory);
            // The log path is stored before either folder is created, so it stays set even when
            // the Report step below fails.
            m_strCurrentLogDirectory = m_strCurrentDataDirectory + "\\Logs";

            // Create the Report Output Folder and Log folder
            if (!CreateADirectory(m_strCurrentReportDirectory))
            {
                m_strErrorMessage = m_strErrorMessage + "::Failed to create the Report Subdirectory";
                m_stlogFileMessages.Add("Creating Report Directory: " + m_strErrorMessage);
                return false;
            }

            m_stlogFileMessages.Add("Creating Log Directory: " + m_strCurrentLogDirectory);

            if (!CreateADirectory(m_strCurrentLogDirectory))
            {
                m_strErrorMessage = m_strErrorMessage + "::Failed to create the Log Subdirectory";
                m_stlogFileMessages.Add("Creating Log Directory: " + m_strErrorMessage);
                return false;
            }

            return true;
        }


        /// <summary>
        /// Short high tone: 2000 Hz for 15 ms.
        /// </summary>
        public void Beep()
        {
            Beep(2000, 15);
        }

        

        #endregion // Utilities

        #region Set Excel Data

        /// <summary>
        /// Stores the full path of the file that GetLastUpdatedFileInDirectory returns for the
        /// directory in m_strNewestFileName, or leaves it empty when that call returns null.
        /// </summary>
        void SetNewestFile(string strCustomerDirectory)
        {
            DirectoryInfo dInfo = null;

            //Get the newest file - which will be the most recent launched report file
            try
            {
                dInfo = new DirectoryInfo(strCustomerDirectory);
            } catch (Exception lex)
            {
                m_strErrorMessage = "DirectoryInfo Error: " + lex.Message;
                m_stlogFileMessages.Add("Set Newest File: " + m_strErrorMessage);
                m_strNewestFileName = string.Empty; 
            }

            FileInfo info = GetLastUpdatedFileInDirectory(dInfo);
            // Reset before the check so a null result never leaves a path from an earlier
            // directory.
            m_strNewestFileName = string.Empty;
            if (info != null)
            {
                m_strNewestFileName = info.FullName;
                m_stlogFileMessages.Add("Newest File successfully set to: " + m_strNewestFileName);
            } else
            {
                m_stlogFileMessages.Add("Newest File null error");
            }
        }

        /// <summary>
        /// Finds or creates the data directory for the current customer, mold, part and device, and
        /// migrates an old-style folder name to the new one. Example with root R, customer Cust,
        /// mold 12, part Cap, device D7: old name R\Cust\MoldPartNameID_12_Cap, new name
        /// R\Cust\12_Cap_D7. Returns false when m_strWorkingDirectory is empty, even if a root
        /// directory name is set.
        /// </summary>
        private bool MakeCustomerNameDirectory()
        {

            if (m_strWorkingDirectory == string.Empty)
            {
                return false;
            }

            // Cleared first so every failure path leaves it empty, which in turn makes
            // CreateReportandLogDirectories refuse to run.
            m_strCurrentDataDirectory = string.Empty;
            // We will make the directory for this report = using the Mold and Part number as the report group directory

            string NewDeviceIDDataDirectory = string.Empty;
            string OldMoldPartRevisionNotMadeSubDataDirectory = string.Empty;
            // This will be the local Customer Directory
            if (m_strRootDataDirectoryName == string.Empty)
            { // Local Directory
                OldMoldPartRevisionNotMadeSubDataDirectory = m_strWorkingDirectory + "\\OnDemandReports\\" + m_strCustomerName + "\\MoldPartNameID_" + m_MoldNumber.ToString() + "_" + m_strPartName;
                NewDeviceIDDataDirectory = m_strWorkingDirectory + "\\OnDemandReports\\" + m_strCustomerName + "\\ " + m_MoldNumber.ToString() + "_" + m_strPartName + "_" + m_strDeviceID;
            }
            else
            { // Network Directory or Explicity Directory Set
                OldMoldPartRevisionNotMadeSubDataDirectory = m_strRootDataDirectoryName + "\\" + m_strCustomerName + "\\MoldPartNameID_" + m_MoldNumber.ToString() + "_" + m_strPartName;
                NewDeviceIDDataDirectory = m_strRootDataDirectoryName + "\\" + m_strCustomerName + "\\" + m_MoldNumber.ToString() + "_" + m_strPartName + "_" + m_strDeviceID;
            }

            DirectoryInfo dInfoOld;

            try
            {
                dInfoOld = new DirectoryInfo(OldMoldPartRevisionNotMadeSubDataDirectory);
                // The old-style folder is renamed only when it exists; without this step its
                // earlier reports would stay outside the new folder.
                if (dInfoOld.Exists) // If it exists we want to update to new folder naming convention
                {
                    // Directory.Move throws when the new folder already exists or is on another
                    // volume; that lands in the catch and returns false.
                    Directory.Move(OldMoldPartRevisionNotMadeSubDataDirectory, NewDeviceIDDataDirectory); // Move Directory name this also moves everything in that directory
                }
            } catch (Exception lex)
            {

                m_strErrorMessage = "Error - Directory Info Error: " + lex.Message;
                m_stlogFileMessages.Add("Directory Info Error: " + OldMoldPartRevisionNotMadeSubDataDirectory);
                return false;
            }

            m_stlogFileMessages.Add("MoldID_PartName_DeviceID subdirectory computed as..." + NewDeviceIDDataDirectory);

            DirectoryInfo dInfo;

            try
            {
                dInfo = new DirectoryInfo(NewDeviceIDDataDirectory);
            } catch (Exception lex)
            {
                m_strErrorMessage = "Error - Directory Info Error: " + lex.Message;
                m_stlogFileMessages.Add("Directory Info Error: " + NewDeviceIDDataDirectory);
                return false;
            }

            // An existing folder is reused as it is, and the newest file in it is recorded for
            // later use.
            if (dInfo.Exists)
            {
                m_strCurrentDataDirectory = NewDeviceIDDataDirectory;
                SetNewestFile(m_strCurrentDataDirectory);
                m_stlogFileMessages.Add("Report File Directory [" + NewDeviceIDDataDirectory + "] already exists");
                return true;
            }
            try
            {
                // Creates the folder together with any missing customer or root parents.
                Directory.CreateDirectory(dInfo.FullName);
            }
            catch(Exception lex)
            {
                m_strErrorMessage = "Directory Creation Error: " + lex.Message;
                m_stlogFileMessages.Add("Error creating report directory[" + dInfo.FullName + "] : " + lex.Message);
            return false;
        }
            m_strCurrentDataDirectory = dInfo.FullName;
            SetNewestFile(m_strCurrentDataDirectory);
            return true;
        }
        #endregion Set Excel Data
    
        #region Registry Operations

        /// <summary>
        /// Walks HKLM\SOFTWARE\CVe\ID read-only and returns NO_DATETIME_KEY when any level is
        /// missing. When the ID value is present it is decrypted with a fixed key into
        /// InstallationDateString; when the subkey exists but the value is absent, the result is
        /// still DATETIME_KEY_EXISTS with an empty string, so callers must test the string too.
        /// When SOFTWARE or CVe is missing, the ref argument keeps whatever the caller passed in. A
        /// 32-bit process on 64-bit Windows sees the WOW6432Node view of this path.
        /// </summary>
        public RegistryAccessReturnValues DoesInstallationDateTimeKeyExist(ref string InstallationDateString)
        {
            RegistryKey k = null;
            RegistryKey r = null;
            RegistryKey s = null;
            try
            {                
                // HKEY_LOCAL_MACHINE\SOFTWARE
                k = Registry.LocalMachine.OpenSubKey(@"SOFTWARE");
                if (k == null)
                {
                    m_strErrorMessage = "DoesInstallationDateTimeKeyExist: Cannot find SOFTWARE key";
                    m_stlogFileMessages.Add(m_strErrorMessage);
                    return RegistryAccessReturnValues.NO_DATETIME_KEY;
                }
                m_stlogFileMessages.Add("DoesInstallationDateTimeKeyExist: SOFTWARE registery key found");
                r = k.OpenSubKey("CVe");
                if (r == null)
                {
                    m_strErrorMessage = "DoesInstallationDateTimeKeyExist: Cannot find CVe application key";
                    m_stlogFileMessages.Add(m_strErrorMessage);
                    return RegistryAccessReturnValues.NO_DATETIME_KEY;
                }
                m_stlogFileMessages.Add("DoesInstallationDateTimeKeyExist: CVe subkey found");
                s = r.OpenSubKey("ID");
                if (s == null)
                {
                    InstallationDateString = string.Empty;
                    m_strErrorMessage = "DoesInstallationDateTimeKeyExist: Cannot find CVe Date-Time key";
                    m_stlogFileMessages.Add(m_strErrorMessage);
                    return RegistryAccessReturnValues.NO_DATETIME_KEY;
                }
                // The cast throws when the value is not a string; the catch then returns
                // REGISTRY_ACCESS_ERROR.
                string iDate = (string)s.GetValue("ID"); // Get the encrypted date constant from the system
                if (iDate != null)
                {
                    m_stlogFileMessages.Add("DoesInstallationDateTimeKeyExist: Installation Date String found: [" + InstallationDateString + "]");
                    InstallationDateString = Frm.EncrpytionFilter.Decrypt(iDate, "INSTALL_DATE_KEY_PLACEHOLDER");
                }
                else
                {
                    m_stlogFileMessages.Add("DoesInstallationDateTimeKeyExist: Installation Date String not found");
                    InstallationDateString = string.Empty;
                }
                
            }
            catch (Exception lex)
            {
                m_strErrorMessage = "Does Installation Date-Time Key Exist: Registry Operation Error: " + lex.Message;
                m_stlogFileMessages.Add(m_strErrorMessage);
                return RegistryAccessReturnValues.REGISTRY_ACCESS_ERROR;
            }

            return RegistryAccessReturnValues.DATETIME_KEY_EXISTS;
        }

        /// <summary>
        /// Walks HKLM\SOFTWARE\CVe\PasswordIssued read-only and copies its LogInName value into
        /// m_strLogInName. The result is PASSWORD_EXISTS as soon as the key exists, even if
        /// LogInName is absent, in which case m_strLogInName becomes null.
        /// </summary>
        public RegistryAccessReturnValues DoesPasswordAccessKeyExist()
        {
            RegistryKey k = null;
            RegistryKey r = null;
            RegistryKey s = null;
            try
            {
                // HKEY_LOCAL_MACHINE\SOFTWARE
                k = Registry.LocalMachine.OpenSubKey(@"SOFTWARE");
                if (k == null)
                {
                    m_strErrorMessage = "DoesPasswordAccessKeyExist: Cannot find SOFTWARE key";
                    m_stlogFileMessages.Add(m_strErrorMessage);
                    return RegistryAccessReturnValues.NO_PASSWORD_GIVEN;
                }
                m_stlogFileMessages.Add("DoesPasswordAccessKeyExist: SOFTWARE key found");
                r = k.OpenSubKey("CVe");
                if (r == null)
                {
                    m_strErrorMessage = "DoesPasswordAccessKeyExist: Cannot find CVe application key";
                    m_stlogFileMessages.Add(m_strErrorMessage);
                    return RegistryAccessReturnValues.NO_PASSWORD_GIVEN;
                }
                m_stlogFileMessages.Add("DoesPasswordAccessKeyExist: CVe key found");
                s = r.OpenSubKey("PasswordIssued");
                if (s == null)
                {
                    m_strErrorMessage = "DoesPasswordAccessKeyExist: Cannot find Password Issued key";
                    m_stlogFileMessages.Add(m_strErrorMessage);
                    return RegistryAccessReturnValues.NO_PASSWORD_GIVEN;
                }

                m_stlogFileMessages.Add("DoesPasswordAccessKeyExist: PasswordIssued key found");
                
                // Extract the name from the key
                m_strLogInName = (string)s.GetValue("LogInName");

                // The log shows only asterisks or an empty pair of brackets, so the stored value
                // never reaches the log list.
                m_stlogFileMessages.Add("DoesPasswordAccessKeyExist: Password is [" + (string.IsNullOrEmpty(m_strLogInName) ? string.Empty : "********") + "]");
            }
            catch (Exception lex)
            {
                m_strErrorMessage = "DoesPasswordAccessKeyExist: Registry Operation Error: " + lex.Message;
                m_stlogFileMessages.Add(m_strErrorMessage);
                return RegistryAccessReturnValues.REGISTRY_ACCESS_ERROR;
            }

            return RegistryAccessReturnValues.PASSWORD_EXISTS;
        }

        /// <summary>
        /// Writes the current date, encrypted, to HKLM\SOFTWARE\CVe\ID, creating CVe and ID when
        /// missing. All three branches store today's date, so each call resets the stored
        /// installation date, including when the value already existed. Writing under HKLM normally
        /// needs administrator rights; a permission exception is caught and returned as
        /// REGISTRY_ACCESS_ERROR.
        /// </summary>
        public RegistryAccessReturnValues SetRegistryKeyInstallationDate()
        {
            RegistryKey k = null;
            RegistryKey r=null;
            RegistryKey s=null;
            try
            {
                // HKEY_LOCAL_MACHINE\SOFTWARE
                k = Registry.LocalMachine.OpenSubKey("SOFTWARE", RegistryKeyPermissionCheck.ReadWriteSubTree, RegistryRights.CreateSubKey); // It should Exist.
                                                                    /* Added RegistryKeyPermissionCheck.ReadWriteSubTree, RegistryRights.CreateSubKey for write permission*/
                if (k == null)
                {
                    m_strErrorMessage = "SetRegistryKeyInstallationDate: No SOFTWARE key detected";
                    m_stlogFileMessages.Add(m_strErrorMessage);
                    return RegistryAccessReturnValues.NO_DATETIME_KEY;
                }
                r = k.OpenSubKey("CVe", RegistryKeyPermissionCheck.ReadWriteSubTree, RegistryRights.CreateSubKey);
                if (r == null)
                {  // It Should be open but probably not, only happens on first execution
                    // Reached when the CVe key is missing; both CVe and its ID subkey are created
                    // before the date is written.
                    r = k.CreateSubKey("CVe", RegistryKeyPermissionCheck.ReadWriteSubTree);
                    if (r != null)
                    {  // CVe
                        s = r.CreateSubKey("ID", RegistryKeyPermissionCheck.ReadWriteSubTree);
                        if (s == null)
                        {
                            return RegistryAccessReturnValues.NO_DATETIME_KEY;
                        }
                        else
                        {
                            DateTime dt = DateTime.Now;
                            // CreateSpecificCulture("en") yields en-US, so the stored text follows
                            // the M/d/yyyy short-date pattern whatever the machine's locale;
                            // without a fixed culture, the stored format would change with
                            // regional settings.
                            System.Globalization.CultureInfo ci = System.Globalization.CultureInfo.CreateSpecificCulture("en");
                            // GetDateTimeFormats returns one string per short-date pattern of the
                            // culture; index 0 takes the first.
                            string[] dtfmt = dt.GetDateTimeFormats('d', ci);
                            string encrypDate = Frm.EncrpytionFilter.Encrypt(dtfmt[0],"INSTALL_DATE_KEY_PLACEHOLDER");
                            s.SetValue("ID", encrypDate);
                        }
                    }
                    else
                    {
                        m_strErrorMessage = "SetRegistryKeyInstallationDate: Unable to create application (CVe) Key";
                        m_stlogFileMessages.Add(m_strErrorMessage);
                        return RegistryAccessReturnValues.NO_DATETIME_KEY;
                    }
                }

                else // (r != null) The application key was found
                {
                    // The CVe key exists here; only the ID subkey is looked up and created if
                    // absent.
                    s = r.OpenSubKey("ID", RegistryKeyPermissionCheck.ReadWriteSubTree, RegistryRights.CreateSubKey);
                    if (s == null)
                    {  // If subkey not found, create it
                        s = r.CreateSubKey("ID", RegistryKeyPermissionCheck.ReadWriteSubTree);
                        if (s == null)
                        {
                            m_strErrorMessage = "SetRegistryKeyInstallationDate: Unable to create subkey ID";
                            m_stlogFileMessages.Add(m_strErrorMessage);
                            return RegistryAccessReturnValues.NO_DATETIME_KEY;
                        }
                        else
                        {
                            DateTime dt = DateTime.Now;
                            System.Globalization.CultureInfo ci = System.Globalization.CultureInfo.CreateSpecificCulture("en");
                            string[] dtfmt = dt.GetDateTimeFormats('d', ci);
                            string encrypDate = Frm.EncrpytionFilter.Encrypt(dtfmt[0], "INSTALL_DATE_KEY_PLACEHOLDER");
                            m_stlogFileMessages.Add("SettingRegistryKeyInstallationDate: Installation String [" + dtfmt[0] + "]");
                            s.SetValue("ID", encrypDate);
                        }
                        
                    }
                    else // (s != null) The application Subkey was found
                    {
                        // We will reset the installation date - to allow for future demos
                        DateTime dt = DateTime.Now;
                        System.Globalization.CultureInfo ci = System.Globalization.CultureInfo.CreateSpecificCulture("en");
                        string[] dtfmt = dt.GetDateTimeFormats('d', ci);
                        string encrypDate = Frm.EncrpytionFilter.Encrypt(dtfmt[0], "INSTALL_DATE_KEY_PLACEHOLDER");
                        s.SetValue("ID", encrypDate); // Set the key value to the encryption of date
                    }
                }
                

            } catch(Exception lex)
            {
                m_strErrorMessage = "SettingRegistryKeyInstallationDate: Registry Key Operation failure: " + lex.Message;
                m_stlogFileMessages.Add(m_strErrorMessage);
                return RegistryAccessReturnValues.REGISTRY_ACCESS_ERROR;
            }

            return RegistryAccessReturnValues.DATETIME_KEY_EXISTS;

        }

        #endregion // Registry Operations

        #region  Date Checking Utilities
        /// <summary>
        /// Accepts months 1 through 12 only.
        /// </summary>
        private bool IsValidMonth(int value)
        {
            if ((value < 1) || (value > 12))
            {
                return false;
            }
           
            return true;
        }
        /// <summary>
        /// Checks only the 1 to 31 range, not the length of a given month, so 31 passes for every
        /// month.
        /// </summary>
        private bool IsValidDay(int value)
        {
            if ((value < 1) || (value > 31))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Rejects only years after the current one; zero and negative values pass.
        /// </summary>
        private bool IsValidYear(int value)
        {
            DateTime dt = DateTime.Now;
            if (value > dt.Year)
            {
                return false;
            }
            return true;
        }
        #endregion //  Date Checking Utilities
    }
}
