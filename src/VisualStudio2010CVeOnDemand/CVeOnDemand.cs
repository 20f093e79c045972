namespace VisualStudio2010CVeOnDemand
{
    #region enums CVeODStates

    /// <summary>
    /// Members take implicit values from 0 in declaration order, so inserting a state shifts the
    /// number of every later one. IDLE, being 0, is also what an unset field of this type holds.
    /// </summary>
    public enum CVeODStates
    {
        // Idle state
        IDLE,

        // Old File Processing
        WAIT_FOR_OLD_FILE_PROCESSING,

        // Internet Connection states
        INTERNET_CHECK,
        INTERNET_CHECK_WAIT,
        INTERNET_CHECK_FINISH,
        INTERNET_CHECK_POST,

        PASSWORD_CHECK,
        REQUEST_PASSWORD,
        SEND_PASSWORD_REQUEST_EMAIL,

        // Search, Connect and Read sensor
        SEARCH_CONNECT_INTERROGATE,

        // Do Nothing
        DO_NOTHING,

        // Generate report wait, call the GenerateButton method right away
        GENERATE_WAIT,

        // Put in here so an exception can be caught by the calling thread
        GENERATE_REPORT_INTERNET_PRECHECK,

        // Generate report initially
        GENERATE_REPORT,

        // CVeOnDemand.ExcelAutomation section
        UPDATE_REPORT_DATA_USER_NAME,

        // CVeOnDemand.ExcelAutomation section
        UPDATE_REPORT_DATA_COMPANY_NAME,

        // CVeOnDemand.ExcelAutomation section
        UPDATE_REPORT_DATA_EMAIL_ADDR,

        // CVeOnDemand.ExcelAutomation section
        UPDATE_REPORT_DATA_REASONS,

        // CVeOnDemand.ExcelAutomation section
        UPDATE_MOLD_DATA_CUSTOMER_NAME,

        // CVeOnDemand.ExcelAutomation section
        UPDATE_MOLD_DATA_MOLD_ID,

        // CVeOnDemand.ExcelAutomation section
        UPDATE_SAVE_FILE_NAME,

        // CVeOnDemand.ExcelAutomation section
        UPDATE_POPULATE_EXCEL_ITEMS,

        // CVeOnDemand.ExcelAutomation section
        UPDATE_SET_EXCEL_REPORT_INFORMATION,

        // CVeOnDemand.ExcelAutomation section
        UPDATE_SET_EXCEL_OPEN_WORKBOOK,

        // CVeOnDemand.ExcelAutomation section
        UPDATE_POSTDATA_ARRAY_TO_TEMPLATE,

        // CVeOnDemand.ExcelAutomation section
        UPDATE_WRITE_SUMMARY_INFO_TO_WORKBOOK,

        // CVeOnDemand.ExcelAutomation section
        UPDATE_PROTECT_SUMMARY_WORKSHEET,

        // CVeOnDemand.ExcelAutomation section
        UPDATE_SAVE_WORKBOOK,

        // CVeOnDemand.ExcelAutomation section
        UPDATE_CLOSE_WORKBOOK,

        // CVeOnDemand.ExcelAutomation section
        UPDATE_UPDATE_LOGFILE,

        // CVeOnDemand.ExcelAutomation section
        UPDATE_MAINT_CHECK,

        // CVeOnDemand.ExcelAutomation section
        UPDATE_POST_ARRAY,

        // send emails to the corporate and the customer about the create report
        SEND_CORPORATE_CUSTOMER_EMAILS,

        // Send out a help email
        REQUEST_HELP,

        // Send out an email for the help request
        SEND_HELP_EMAIL,

        // Request an unlock
        REQUEST_UNLOCK,

        // Send out an email for the unlock request
        SEND_UNLOCK_EMAIL,

        // send out the messages for the user to save the CVe stuff
        UPDATE_CVE_CUSTOM_MEMORY,

        // Task End
        END_TASK
    }
    #endregion

    #region enums CVeSearchConnectInterrogateStates

    /// <summary>
    /// Values are implicit here too, so order sets the numbers. IDLE1 is the default because it is
    /// 0.
    /// </summary>
    public enum CVeSearchConnectInterrogateStates
    {

        IDLE1,

        SEARCH_CHECK_FOR_OPEN,
        SEARCH_CHECK_FOR_PASSWORD,
        WAIT_TILL_BYTE_COUNT_IS_ZERO,
        SEARCH_LISTEN_PASSWORD_CHECK_RESPONSE,
        SEARCH_SEND_PASSWORD_REQUEST,
        SEARCH_LISTEN_PASSWORD_RESPONSE,

        SEARCH_SEND_VERSION_REQUEST,
        SEARCH_LISTEN_VERSION_RESPONSE,

        SEARCH_SEND_DATA_SUMMARY_REQUEST,
        SEARCH_LISTEN_DATA_SUMMARY_RESPONSE,

        SEARCH_GET_DEVICE_ID,

        SEARCH_GET_BATTERY_LEVEL,

        SEARCH_UPDATE_DEVICEID_BATTLEVEL_GUI,

        SEARCH_SEND_CUSTOM_DATA_REQUEST,
        SEARCH_LISTEN_CUSTOM_DATA_RESPONSE,
        SEARCH_VERIFY_CUSTOM_DATA_CHECKSUM,

        SEARCH_UPDATE_MOLD_DATA_GUI,

        SEARCH_SEND_SESSION_DATA_REQUEST,
        SEARCH_GET_SESSION_DATA_PACKET,
        SEARCH_PARSE_SESSION_DATA,
        
        TERMINATE_DEVICE_LINK
    }
    #endregion

    #region EmailStatusRetValues

    /// <summary>
    /// The trailing comments give the implicit values. They hold only while the members keep this
    /// order.
    /// </summary>
    public enum EmailStatusRetValues
    {
        NO_EMAIL,       // 0 0x00000000
        LOCAL_EMAIL,    // 1 0x00000001
        GMAIL_EMAIL,    // 2 0x00000002
    }
    #endregion

    #region CVeODGenericMessageIDs

    /// <summary>
    /// Indexes into CVeLanguages.GenericStrings, which holds LanguagesESL rows 108 to 119 in order
    /// (index 0 is row 108).
    /// </summary>
    public enum CVeODGenericMessageIDs
    {
        CVeMESSAGE_NODEVICEINFO = 0,        // the required tool data is missing
        CVeMESSAGE_DATAHASCHANGED = 3,      // tool data edited after a read, report can be generated
        CVeMESSAGE_ENTERGENERATEREPORT = 6, // no device data read yet
    }
    #endregion

    #region CVeUpdateStates

    /// <summary>
    /// Values are explicit, so members can be reordered without changing any result code.
    /// </summary>
    public enum CVeUpdateStates
    {
        SUCCESSFUL = 0,
        UNSUCCESSFUL = 1,
        CUSTOM_BUFFER_MAKE_FAILURE = 2,
        NOT_NECESSARY = 3,
        DEVICE_ACCESS_ERROR = 4,
        DEVICE_LOCK_ERROR = 5,
        RETRY_MAX_LIMIT_ERROR = 6,
        SERIAL_PORT_ERROR = 7,
    }

    #endregion
}

namespace VisualStudio2010CVeOnDemand
{
    #region ReportFunctionalEnums enum

    /// <summary>
    /// STANDARD_OPERATION is 0, so an unset field of this type reads as standard operation.
    /// </summary>
    public enum ReportFunctionalEnums
    {
        STANDARD_OPERATION = 0,
        SEARCH_AND_SORT = 1,
    }
    #endregion

    #region ReportVersionEnums enum

    /// <summary>
    /// PRE_1_5_5 is 0 and therefore the default for an unset field.
    /// </summary>
    public enum ReportVersionEnums
    {
        PRE_1_5_5 = 0,
        POST_1_5_5 = 1,
    }
    #endregion

    #region Output Customer CVe enums

    /// <summary>
    /// DATA_RECEIVED is the implicit 0 and the default value.
    /// </summary>
    public enum ProcessDataStates
    {
        // show read button by itself
        DATA_RECEIVED,

        // show the save file button
        READ
    }
    
    /// <summary>
    /// NO_ERROR is 0, so a zeroed or unset code reads as success.
    /// </summary>
    public enum CustomDataClassReturnCodes
    {
        NO_ERROR = 0X00,
    }

    public enum SelectThreadTask
    {
        ENCRYPTED_FILE_SCAN,    
        EXCEL_FILE_SCAN
    }

    /// <summary>
    /// Value type: assigning or passing it copies every field. The three string arrays are
    /// references, though, so every copy shares their contents.
    /// </summary>
    public struct EncryptedReportData
    {
        /// <summary>
        /// Report reasons as the int flags of the report demographics hold them: 1 when the box was
        /// ticked, 0 when not.
        /// </summary>
        public enum SCHEDULEDMAINTENANCEREASON { OTHER, PLANNED }
        public enum UNSCHEDULEDREPAIRREASON { UNPLANNED = 1 }
        public enum GENERALQUERYREASON { QUERY = 1 }
        public enum PARTREVISIONREASON { REVISION = 1 }

        public string m_strDeviceID;                    //  format digits are 0-f, length 16 digits
        public string m_strCustomerName;                //  format digits are 0-9, a-z, space, max length 20 digits
        public string m_strLanguage;                    //  0-English_USA,1-English_UK_Australia, 2-Spanish_Mexico, max length 2 digits
        /// <summary>
        /// A long holds the whole unsigned 4-byte range, up to 4294967295, which an int cannot.
        /// </summary>
        public long m_lLastScheduledPMReportCycles;     //  format, 0-4294967296, length 4 bytes 
        public long m_lLastUnscheduledRepairReportCycles;  // format, 0-4294967296, length 4 bytes
        public long m_lInitialPMPoint;                     // format, 0-4294967296, length 4 bytes
        public long m_lTargetPMInterval;                   // format, 0-4294967296, length 4 bytes
        public string m_strToolID;                      // format digits are 0-9, a-z, space or NULL if the field is used show for report
        public string m_strPartName;                    // format digits are 0-9, a-z, space max length 20 digits or NULL if the field is used show for report
        public string m_strLanguageRegion;              // format digits are 0-9, a-z, space or NULL if the field is used show for report
        public string m_strProgramName;                 // format digits are 0-9, a-z, space or NULL if the field is used show for report
        public long m_lStartingCycleCount;              // format is 0-4294967296, length 4 bytes
        public long m_lTargetActivity;                  // format is 0-4294967296, length 4 bytes
        public long m_lTargetCycleTime;                 // format is 0-4294967296, length 4 bytes
        public string m_strMonitorVersion;              // device requested version information
        public string m_strGUIVersion;                  // from GUI
        /// <summary>
        /// These counts are stored apart from m_str2DArrSessionData. Nothing here keeps them equal
        /// to its dimensions.
        /// </summary>
        public long m_lNumDataColumns, m_lNumDataRows;  // from the packet of data
        public string[,] m_str2DArrSessionData;              //  you have to interpret the bytes out of this one - up to 4 columns and up to 405 columns, includes 3 row header
        /// <summary>
        /// Like the session counts, these are kept apart from m_str2DArrActivityLog and must be set
        /// alongside it.
        /// </summary>
        public long m_lNumActivityLogColumns, m_lNumActivityLogRows; // from the packet of data
        public string[,] m_str2DArrActivityLog;                       // you have to interpret the bytes out of this one - always 4 columns and up to 6 rows, includes 1 row header.
        public bool m_bRevisionReason;                       //  user entered data - revision reason if true
        public bool m_bQueryReason;                          //  user entered data - customer query reason if true
        public bool m_bLastScheduledPMReason;                //  user entered data - last scheduled PM if true
        public bool m_bLastUnscheduleRepairReason;           //  user entered data - last unschedule repair reason if true
        public string m_strReportNotes;                      //  user entered data - up to 256 max length characters
        public string m_strCompany;                          // from registration
        public string m_strUser;                             // from registration
        public string m_strReportEmailAddress;               // from registration
        public string m_strPartRevision;                     // format digits are 0-9, a-z, space or NULL if the field is used show for report
        public string m_strBatteryLevel;                     // from device, NULL if not used
        /// <summary>
        /// Row and column counts for m_str2DCustomDataArray, held separately from the array itself.
        /// </summary>
        public long m_lCustomDataArrayRows;                  // size of the array querried from the unit
        public long m_lCustomDataArrayCols;                  // size of the array querried from the unit
        public string[,]  m_str2DCustomDataArray;            // 15 rows and 2 columns for the custom parameter data received from the unit
    }
    #endregion
    
    
    /// <summary>
    /// An unset value of this type reads as PASSWORD_FOUND, since that member is 0.
    /// </summary>
    public enum PasswordResponseStates
    {
        PASSWORD_FOUND,
        MAIN_MENU_FOUND,
        NO_RESPONSE,
        UNIT_LOCKED
    }

    /// <summary>
    /// The trailing values hold only while NO_VALUE stays first and REQUEST_PASSWORD second.
    /// </summary>
    public enum RegistrationReturnValues
    {
        NO_VALUE,           // 0
        REQUEST_PASSWORD,   // 1
    }
}
