using System;

namespace VisualStudio2010CVeOnDemand
{
    /// <summary>
    /// The header block of a debug log file: DebugFileClass fills the values when it writes the
    /// log, and GetHeaderAsString gives them as one line each, ahead of the time-stamped body lines.
    /// </summary>
    class DebugFileHeaderClass
    {
        /// <summary>
        /// Fields start empty rather than null, so a value never set prints as a bare label such as
        /// "Customer: ".
        /// </summary>
        private string m_strDateInfo = string.Empty;
        private string m_strDeviceID = string.Empty;
        private string m_strBatteryLevel = string.Empty;
        private string m_strOSVersion = string.Empty;
        private string m_strExcelVersion = string.Empty;
        private string m_strCVeMonitorFirmwareVer = string.Empty;
        private string m_strCVeGUIVer = string.Empty;
        private string m_strCustomer = string.Empty;

        /// <summary>
        /// Plain pass-through properties; no value is checked or trimmed.
        /// </summary>
        public string DateInfo
        {
            get { return m_strDateInfo; }
            set { m_strDateInfo = value; }
        }//end DateInfo

        public string DeviceID
        {
            get { return m_strDeviceID; }
            set { m_strDeviceID = value; }
        }//end DeviceID

        public string BatteryLevel
        {
            get { return m_strBatteryLevel; }
            set { m_strBatteryLevel = value; }
        }//end BatteryLevel

        public string OSVersion
        {
            get { return m_strOSVersion; }
            set { m_strOSVersion = value; }
        }//end OSVersion

        public string ExcelVersion
        {
            get { return m_strExcelVersion; }
            set { m_strExcelVersion = value; }
        }//end ExcelVersion

        public string CVeMonitorFirmwareVer
        {
            get { return m_strCVeMonitorFirmwareVer; }
            set { m_strCVeMonitorFirmwareVer = value; }
        }//end CVeMonitorFirmwareVer

        public string CVeGUIVer
        {
            get { return m_strCVeGUIVer; }
            set { m_strCVeGUIVer = value; }
        }//end CVeGUIVer

        public string Customer
        {
            get { return m_strCustomer; }
            set { m_strCustomer = value; }
        }//end Customer

        public string GetHeaderAsString()
        {
            // Each value takes one "\n"-ended line, and the closing "\n\n" leaves one blank line
            // between header and body. The breaks are "\n" only, not "\r\n". A null value prints
            // like an empty one, because string concatenation treats null as empty.
            return "Date: " + DateInfo + "\n" +
                   "Device ID: " + DeviceID + "\n" +
                   "Battery Level: " + BatteryLevel + "\n" +
                   "OS Version: " + OSVersion + "\n" +
                   "Excel Version: " + ExcelVersion + "\n" +
                   "CVe Monitor Firmware Version: " + CVeMonitorFirmwareVer + "\n" +
                   "CVe GUI Version: " + CVeGUIVer + "\n" +
                   "Customer: " + Customer + "\n\n";
        }
    }
}
