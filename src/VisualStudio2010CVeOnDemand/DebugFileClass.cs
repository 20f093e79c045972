using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;

namespace VisualStudio2010CVeOnDemand
{
    /// <summary>
    /// Gathers time-stamped log lines and header details in memory, then writes them as one
    /// encrypted file. Call ClearMemory between sessions, because nothing is reset after a write.
    /// </summary>
    class DebugFileClass
    {
        private int m_numRows;
        private int m_numColumns;
        private int m_iMsgIndex;

        private DebugFileHeaderClass m_header = new DebugFileHeaderClass();

        private string m_strDirectory = string.Empty;
        private string m_strFileName = string.Empty;
        private string m_strDeviceID = string.Empty;
        private string m_strBatLevel = string.Empty;
        private string m_strExcelVersion = string.Empty;
        private string m_strWindowsOSVersion = string.Empty;
        private string m_strCVeMonitorFirmwareVersion = string.Empty;
        private string m_strCVeGUIVersion = string.Empty;
        private string m_strCustomerName = string.Empty;
        /// <summary>
        /// ClearMemory always walks a fixed 512 by 512 range, so any array assigned through
        /// DataArray must be at least that size in both dimensions.
        /// </summary>
        private string[,] m_strParsedDataArray = new string[512, 512];
        private string m_strRawDataArray = string.Empty;
        private string m_strErrorMessage = string.Empty;

        /// <summary>
        /// The capacity here must stay equal to the 10000 limit checked in AddMessage.
        /// </summary>
        private string[] bodyMsgs = new string[10000];

        public DebugFileClass()
        {
        }

        private string GetTimeStamp()
        {
            DateTime d = System.DateTime.Now;
            System.Globalization.CultureInfo cult = System.Globalization.CultureInfo.CreateSpecificCulture("en");
            return (d.GetDateTimeFormats('g', cult)[0]);
        }

        public bool AddMessage(string msg)
        {
            try
            {
                // The index advances only when a line is stored, so it always counts the valid
                // entries that WriteLogFile will emit.
                if (m_iMsgIndex < 10000)
                {
                    // The "g" pattern under the "en" culture gives the short date and short time,
                    // such as "1/3/2011 9:05 AM". The trailing newline is the only separator
                    // between body lines, because they are joined with nothing between them.
                    bodyMsgs[m_iMsgIndex++] = GetTimeStamp() + " - " + msg + "\n";
                }
                else
                {
                    m_strErrorMessage = "Number of Entries exceeds design maximum of 10000";
                    return false;
                }
            }
            catch (Exception ex)
            {
                m_strErrorMessage = ex.Message;
                return false;
            }

            return true;
        }

        public bool AddMessages(List<string> lstMsgs)
        {
            if (lstMsgs == null)
            {
                m_strErrorMessage = "Add Messages Error: null list object";
                return false;
            }
            if (lstMsgs.Count == 0)
            {
                m_strErrorMessage = "Add Messages Error: no messages in list";
                return false;
            }
            string[] arrOfMsgs = new string[lstMsgs.Count];
            lstMsgs.CopyTo(arrOfMsgs);   // Copy list to array

            for (int i = 0; i < lstMsgs.Count; i++)
            {
                // The result of each AddMessage call is not checked, so true only means the list
                // was non-null and non-empty. An overflow past the limit is reported only through
                // ErrorMesssage.
                AddMessage(arrOfMsgs[i]);
            }

            return true;
        }

        /// <summary>
        /// The directory and the last file name are kept. Only the content and header values are
        /// reset, so the next write starts with an empty body.
        /// </summary>
        public void ClearMemory()
        {
            // Buffer for Log messages
            for (int i = 0; i < bodyMsgs.Length; i++)
            {
                bodyMsgs[i] = string.Empty;             // Clear the message buffers
            }
            m_strDeviceID = string.Empty;
            m_strBatLevel = string.Empty;
            m_strExcelVersion = string.Empty;
            m_strWindowsOSVersion = string.Empty;
            m_strCVeMonitorFirmwareVersion = string.Empty;
            m_strCVeGUIVersion = string.Empty;
            m_strCustomerName = string.Empty;
            m_strRawDataArray = string.Empty;
            m_numColumns = 0;
            m_numRows = 0;
            m_iMsgIndex = 0;
            m_strErrorMessage = string.Empty;
            for (int row = 0; row < 512; row++)
            {
                for (int col = 0; col < 512; col++)
                {
                    m_strParsedDataArray[row, col] = string.Empty;
                }
            }
        }

        public bool ShowPortDeviceFound(string port)
        {
            string msg = "Device Found on Port " + port;
            return AddMessage(msg);
        }

        public bool ListConnectedCOMPorts(string[] ComPorts)
        {
            // Even an empty message gets the timestamp prefix, so this line holds only the time
            // and " - ".
            AddMessage("");
            AddMessage("****************Start Listing of COM Ports***************");
            // A null array throws here, because nothing is caught in this method.
            AddMessage(ComPorts.Length.ToString() + " Ports detected");
            for (int i = 0; i < (ComPorts.Length); i++)
            {
                AddMessage(ComPorts[i]);
            }
            AddMessage("****************End Listing of COM Ports***************");

            return true;
        }

        public bool AddDataArrayToLog(string[,] matrix, int numRows, int numColumns)
        {
            string line = string.Empty;

            // This line carries two timestamps: the one passed in as text and the prefix added by
            // AddMessage.
            AddMessage(GetTimeStamp());
            AddMessage("************************ Start Parsed Data Array *********************");
            // The row and column counts must be within the bounds of the matrix, or an
            // IndexOutOfRangeException escapes this method. A row holding "a", "b" and "c" is
            // logged as "a,b,c", with no trailing comma.
            for (int i = 0; i < numRows; i++)
            {
                line = string.Empty;
                for (int j = 0; j < numColumns; j++)
                {
                    line = line + matrix[i, j];
                    if (j < (numColumns - 1))
                    {
                        line = line + ",";
                    }
                }
                AddMessage(line);
            }
            AddMessage("************************ End Parsed Data Array *********************");
            return true;
        }

        /// <summary>
        /// Creates a log file name 
        /// </summary>
        private string MakeFileName()
        {
            DateTime d = System.DateTime.Now;
            string year = d.Year.ToString();
            string month = d.Month.ToString();
            string day = d.Day.ToString();
            string time = d.Hour.ToString() + "_" + d.Minute.ToString() + "_" + d.Second.ToString();
            // The fields are not zero-padded and are ordered month, day, year. For example, 3 Jan
            // 2011 at 9:05:07 gives Log_1_3_2011_9_5_7.log. Two writes within the same second
            // produce the same name.
            return ("Log_" + month + "_" + day + "_" + year + "_" + time + ".log");
        }

        /// <summary>
        /// Write a log file to storage directory provided
        /// </summary>
        public bool WriteLogFile()
        {
            // Only the empty string is rejected here. A null directory reaches DirectoryInfo below
            // and is reported through its catch.
            if (m_strDirectory == string.Empty)
            {
                m_strErrorMessage = "No Storage Directory Provided";
                return false;
            }

            try
            {
                // Building a DirectoryInfo checks only the form of the path. It does not require
                // the folder to exist, so a missing folder fails at the StreamWriter instead.
                DirectoryInfo thisLogFileDir = new DirectoryInfo(this.m_strDirectory);
            }
            catch (Exception ex)
            {
                m_strErrorMessage = "Directory Info Error - " + ex.Message;
                return false;
            }

            m_strFileName = MakeFileName();

            string filePath = m_strDirectory + "\\" + this.m_strFileName;


            StreamWriter logFile = null;
            try
            {
                // This constructor creates the file or overwrites an existing one. Because it
                // opens before the header is built, a later failure can leave an empty or partial
                // file behind.
                logFile = new StreamWriter(filePath);
                logFile.Flush();
            }
            catch (Exception ex)
            {
                m_strErrorMessage = "StreamWriter Error = " + ex.Message;
                return false;
            }

            // Values for log file header info
            System.Globalization.CultureInfo cult = System.Globalization.CultureInfo.CreateSpecificCulture("en");
            // The "F" pattern gives the full long date plus the long time, which is more detailed
            // than the per-line "g" stamps.
            m_header.DateInfo = (System.DateTime.Now.GetDateTimeFormats('F', cult)[0]);
            m_header.DeviceID = this.m_strDeviceID;
            m_header.BatteryLevel = this.m_strBatLevel;
            m_header.OSVersion = this.m_strWindowsOSVersion;
            m_header.ExcelVersion = this.m_strExcelVersion;
            m_header.CVeMonitorFirmwareVer = this.m_strCVeMonitorFirmwareVersion;
            m_header.CVeGUIVer = this.m_strCVeGUIVersion;
            m_header.Customer = this.m_strCustomerName;

            string LogHdrBdy = string.Empty;   // Use to merge the Header and Log messages before writing to file

            // Write Header to log - use header class
            try
            {
                LogHdrBdy = m_header.GetHeaderAsString();
            }
            catch (Exception ex)
            {
                m_strErrorMessage = "Header Write Error - " + ex.Message;
                logFile.Close();
                return false;
            }


            // Now write the body rows
            // Concatenate all lines to a single string
            // Encryt the string and write to file
            int i;
            try
            {
                // Only the first m_iMsgIndex entries are used. Slots beyond that may hold empty
                // strings or stale text.
                for (i = 0; i < m_iMsgIndex; i++)
                {
                    LogHdrBdy = LogHdrBdy + bodyMsgs[i];
                }
                // The header and body are encrypted together as one string, so the file holds a
                // single encrypted payload with no plain-text lines.
                logFile.Write(EncrpytionFilter.Encrypt(LogHdrBdy, "YOUR-32-CHARACTER-ENCRYPTION-KEY"));
            }
            catch (Exception ex)
            {
                m_strErrorMessage = "File Body Write Error = " + ex.Message;
                // Closing the file is attempted even after a failure. A close error is appended so
                // that the first error message is kept.
                try
                {
                    logFile.Close();
                }
                catch (Exception ex2)
                {
                    m_strErrorMessage = m_strErrorMessage + " " + ex2.Message;
                }
                return false;
            }

            try
            {
                logFile.Close();
            }
            catch (Exception ex)
            {
                m_strErrorMessage = "StreamWriter Close Error - " + ex.Message;
                return false;
            }
            return true;
        }

        #region Properties

        /// <summary>
        /// Read-only property 
        /// Returns the latest error message, if any
        /// </summary>
        public string ErrorMesssage
        {
            get { return m_strErrorMessage; }
        }

        /// <summary>
        /// Returns and sets a string representation of the Device's ID
        /// </summary>
        public string DeviceID
        {
            get { return m_strDeviceID; }
            set { m_strDeviceID = value; }
        }

        /// <summary>
        /// Returns and sets a string representation of the Storage Directory
        /// </summary>
        public string Directory
        {
            get { return m_strDirectory; }
            set { m_strDirectory = value; }
        }
        /// <summary>
        /// Returns and sets a string representation of the Battery Level
        /// </summary>
        public string BatteryLevel
        {
            get { return m_strBatLevel; }
            set { m_strBatLevel = value; }
        }

        /// <summary>
        /// Returns and sets a string representation of the Excel Application Version
        /// </summary>
        public string ExcelVersion
        {
            get { return m_strExcelVersion; }
            set { m_strExcelVersion = value; }
        }

        /// <summary>
        /// Returns and sets a string representation of the Windows OS and Version
        /// </summary>
        public string WindowsOSVersion
        {
            get { return m_strWindowsOSVersion; }
            set { m_strWindowsOSVersion = value; }
        }

        /// <summary>
        /// Returns and sets a string representation of the CVe Monitor Device Firmware Version
        /// </summary>
        public string CVeMonitorFirmwareVer
        {
            get { return m_strCVeMonitorFirmwareVersion; }
            set { m_strCVeMonitorFirmwareVersion = value; }
        }

        /// <summary>
        /// Returns and sets a string representation of the CVe GUI Version
        /// </summary>
        public string CVeGUIVer
        {
            get { return m_strCVeGUIVersion; }
            set { m_strCVeGUIVersion = value; }
        }

        /// <summary>
        /// Returns and sets a string representation of the Customer's Name
        /// </summary>
        public string CustomerName
        {
            get { return m_strCustomerName; }
            set { m_strCustomerName = value; }
        }

        /// <summary>
        /// Gets and sets a string matrix that contains the parsed data gathered from the show info command.
        /// </summary>
        public string[,] DataArray
        {
            get { return m_strParsedDataArray; }
            set { m_strParsedDataArray = value; }
        }

        /// <summary>
        /// Gets and sets the raw charcter data gathered from the show info command.
        /// </summary>
        public string RawData
        {
            get { return m_strRawDataArray; }
            set { m_strRawDataArray = value; }
        }


        /// <summary>
        /// Returns and sets the numberof rows in the data matrix
        /// </summary>
        public int NumberOfRows
        {
            get { return m_numRows; }
            set { m_numRows = value; }
        }

        /// <summary>
        /// Returns and sets the number of columns in the data matrix
        /// </summary>
        public int NumberOfColumns
        {
            get { return m_numColumns; }
            set { m_numColumns = value; }
        }

        #endregion
    }
}
