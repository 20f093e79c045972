using System;

namespace VisualStudio2010CVeOnDemand
{
    /// <summary>
    /// The header block of a debug log file: DebugFileClass fills the values when it writes the
    /// log, and GetHeaderAsString gives them as one line each, ahead of the time-stamped body lines.
    /// </summary>
    class DebugFileHeaderClass
    {
        public string DateInfo { get; set; } = string.Empty;
        public string DeviceID { get; set; } = string.Empty;
        public string BatteryLevel { get; set; } = string.Empty;
        public string OSVersion { get; set; } = string.Empty;
        public string ExcelVersion { get; set; } = string.Empty;
        public string CVeMonitorFirmwareVer { get; set; } = string.Empty;
        public string CVeGUIVer { get; set; } = string.Empty;
        public string Customer { get; set; } = string.Empty;

        public string GetHeaderAsString()
        {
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
