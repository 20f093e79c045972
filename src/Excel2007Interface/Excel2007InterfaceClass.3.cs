using System;
using System.IO;
using System.Globalization;
using System.Reflection;
using Excel = Microsoft.Office.Interop.Excel;

namespace Excel2007Interface
{
    public partial class Excel2007InterfaceClass
    {
        public bool WriteStartingCycleCountToReport()
        {
            if (m_strStartingCycleLocation == null) { m_strErrorMessage = "Error - null starting cycle location"; return false; }

            //access data sheet by looking up data sheet pointer value (WS)
            Excel.Worksheet WS = (Excel.Worksheet)excelWkbk.Sheets["Settings"];
            if (WS == null) { m_strErrorMessage = "Unable to access Calc worksheet"; return false; }

            Excel.Range Rng = null;
            try
            {
                Rng = WS.get_Range(m_strStartingCycleLocation, m_strStartingCycleLocation);
            }
            catch (Exception e)
            {
                releaseObject(WS);
                m_strErrorMessage = e.Message;
                return false;
            }
            // A negative count marks an unknown value and is written as "N/A". Every other value
            // is written as text, not as a number.
            if (m_StartingCycleCount < 0) { Rng.Value2 = "N/A"; }
            else { Rng.Value2 = (m_StartingCycleCount.ToString()); }
            // Locked only takes effect once the sheet is protected, so ProtectSettingsWorkSheet
            // has to run after these writes.
            Rng.Locked = true;

            // Clean up references
            releaseObject(Rng);
            releaseObject(WS);

            return true;
        }

        public bool WriteVersionsToReport()
        {
            if (m_strGUIVersion == null) { m_strErrorMessage = "Error - GUI Version"; return false; }
           
            //access data sheet by looking up data sheet pointer value (WS)
            Excel.Worksheet WS = (Excel.Worksheet)excelWkbk.Sheets["Settings"];
            if (WS == null) { m_strErrorMessage = "Unable to access Calc worksheet"; return false; }

            Excel.Range Rng = null;

            try
            {
                Rng = WS.get_Range("B33", "B33");
            }
            catch (Exception e)
            {
                releaseObject(WS);
                m_strErrorMessage = e.Message;
                return false;
            }
            Rng.Value2 = m_strGUIVersion;
            Rng.Locked = true;
            releaseObject(Rng);

            // This check runs after B33 has already been written, so a null firmware version
            // returns false with the GUI version already in the sheet.
            if (m_strCVeFirmwareVersion == null) { releaseObject(WS); m_strErrorMessage = "Error - Firmware Version"; return false; }
            try
            {
                Rng = WS.get_Range("B32", "B32");
            }
            catch (Exception e)
            {
                releaseObject(WS);
                m_strErrorMessage = e.Message;
                return false;
            }
            Rng.Value2 = m_strCVeFirmwareVersion;
            Rng.Locked = true;

            // Clean up references
            releaseObject(Rng);
            releaseObject(WS);

            return true;
        }

        public bool WriteProgramNameToReport()
        {
            if (m_strProgramNameLocation == null) { m_strErrorMessage = "Error - null Program Name location"; return false; }

            //access data sheet by looking up data sheet pointer value (WS)
            Excel.Worksheet WS = (Excel.Worksheet)excelWkbk.Sheets["Settings"];
            if (WS == null) { m_strErrorMessage = "Unable to access Calc worksheet"; return false; }

            Excel.Range Rng = null;
            try
            {
                Rng = WS.get_Range(m_strProgramNameLocation, m_strProgramNameLocation);
            }
            catch (Exception e)
            {
                releaseObject(WS);
                m_strErrorMessage = e.Message;
                return false;
            }
            Rng.Value2 = m_strProgramName;
            Rng.Locked = true;

            // Clean up references
            releaseObject(Rng);
            releaseObject(WS);

            return true;
        }

        /// <summary>
        /// Copies the caller's string grid into data and a parallel grid of doubles in dbldata. The
        /// grid size comes from iXdim and iYdim, not from the array passed in, so the array must be
        /// at least that large in both dimensions.
        /// </summary>
        public int PostDataArrayToMemory(string[,] array)
        {
            //Post the transmitted array to a local array in memory
            //NOTE: it is assumed all incoming data is strings

            //memory allocation
            data = array;
            dbldata = new double[iXdim, iYdim];

            //trim surrounding whitespace from each entry
            double dblTemp = 0;
            for (int j = 0; j < iYdim; j++)
            {
                for (int i = 0; i < iXdim; i++)
                {
                    // Every cell must be non-null, because ToString is called on each one. The
                    // array is shared with the caller, so the trimming also changes the caller's
                    // copy.
                    data[i, j] = (data[i, j]).ToString().Trim();
                }//end i-loop
            }//end j-loop

            //convert array data from strings to doubles, non-numbers become zeros
            for (int j = 0; j < iYdim; j++)
            {
                for (int i = 0; i < iXdim; i++)
                {
                    try
                    {
                        // Double.TryParse uses the current culture, so a decimal comma or point is
                        // read according to the machine's regional settings. Text that fails to
                        // parse becomes 0, so 0 in dbldata can mean either "0" or non-numeric
                        // text.
                        bool bNum = Double.TryParse((string)data[i, j], out dblTemp);
                        if (bNum == true)
                            dbldata[i, j] = dblTemp;
                        else
                            dbldata[i, j] = 0;
                    }
                    catch (SystemException e)
                    {
                        m_strErrorMessage = "Double Parsing Error: " + e.Message; 
                    }
                }//end i-loop
            }//end j-loop

            // The return is fixed at 1, and a parse error only sets m_strErrorMessage. Callers
            // have to check the message, not the return value.
            return (1);//non-zero = success
        }//end method

        /// <summary>
        /// Writes the session matrix held by PostDataArrayToMemory (iXdim rows, iYdim columns) to the
        /// template's Data sheet, its first cell at m_strDataStartLocation.
        /// </summary>
        public bool PostDataArrayToTemplate()
        {
            //access data sheet by looking up data sheet pointer value (WS)
            Excel.Worksheet WS = (Excel.Worksheet)excelWkbk.Sheets[m_strDataTabTitle];
            if (WS == null) { m_strErrorMessage = "Unable to access Data worksheet"; return false; }

            Excel.Range Rng = null;
            try
            {
                // Splits the start cell, e.g. "A1", into its column number and row.
                int iChars = 0, iStartColumn = 0;
                while (char.IsLetter(m_strDataStartLocation[iChars]))
                    iStartColumn = iStartColumn * 26 + char.ToUpper(m_strDataStartLocation[iChars++]) - 'A' + 1;
                int iStartRow = Convert.ToInt32(m_strDataStartLocation.Substring(iChars));
                Rng = WS.get_Range(m_strDataStartLocation, GetLastColumnName(iStartColumn + iYdim - 1) + (iStartRow + iXdim - 1).ToString());
            }
            catch (Exception e)
            {
                releaseObject(WS);
                m_strErrorMessage = e.Message;
                return false;
            }
            Rng.Value2 = data;
            Rng.Locked = true;

            // Clean up references
            releaseObject(Rng);
            releaseObject(WS);

            return true;
        }//end method


        public bool WriteLastScheduledPMReportCycles(ref Excel.Workbook eWB)
        {
            if (m_strLastScheduledPMReportCyclesLocation == null) { m_strErrorMessage = "Error - null last scheduled PM Report Cycels location"; return false; }

            //access data sheet by looking up data sheet pointer value (WS)
            Excel.Worksheet WS = (Excel.Worksheet)eWB.Sheets["Settings"];
            if (WS == null) { m_strErrorMessage = "Unable to access Settings worksheet"; return false; }

            Excel.Range Rng = null;
            try
            {
                Rng = WS.get_Range(m_strLastScheduledPMReportCyclesLocation, m_strLastScheduledPMReportCyclesLocation);
            }
            catch (Exception e)
            {
                releaseObject(WS);
                m_strErrorMessage = e.Message;
                return false;
            }
            // Unlike the starting cycle count, a negative value here is written as "0", so a sheet
            // formula cannot tell "unknown" from zero cycles.
            if (m_dLastScheduledPMReportCycles < 0) { Rng.Value2= ("0"); }
            else { Rng.Value2 = (m_dLastScheduledPMReportCycles.ToString()); }
            Rng.Locked = true;

            // Clean up references
            releaseObject(Rng);
            releaseObject(WS);
            return true;
        }

        public bool WriteLastUnscheduledRepairReportCycles(ref Excel.Workbook eWB)
        {
            if (m_strLastUnscheduledReportCyclesLocation == null) { m_strErrorMessage = "Error - null last unscheduled report cycles location"; return false; }

            //access data sheet by looking up data sheet pointer value (WS)
            Excel.Worksheet WS = (Excel.Worksheet)eWB.Sheets["Settings"];
            if (WS == null) { m_strErrorMessage = "Unable to access settings worksheet"; return false; }

            Excel.Range Rng = null;
            try
            {
                Rng = WS.get_Range(m_strLastUnscheduledReportCyclesLocation, m_strLastUnscheduledReportCyclesLocation);
            }
            catch (Exception e)
            {
                releaseObject(WS);
                m_strErrorMessage = e.Message;
                return false;
            }
            if (m_dLastUnscheduledReportCycles < 0) { Rng.Value2 = ("0"); }
            else { Rng.Value2 = (m_dLastUnscheduledReportCycles.ToString()); }
            Rng.Locked = true;

            // Clean up references
            releaseObject(Rng);
            releaseObject(WS);

            return true;
        }

        public bool WriteCurrentDateToReport()
        {
            if (m_strDateLocation == null) { m_strErrorMessage = "Error = null date location"; return false; }

            //access data sheet by looking up data sheet pointer value (WS)
            Excel.Worksheet WS = (Excel.Worksheet)excelWkbk.Sheets["Calculations"];
            if (WS == null) { m_strErrorMessage = "Unable to access Calculations worksheet"; return false; }

            Excel.Range Rng = null;
            try
            {
                Rng = WS.get_Range(m_strDateLocation, m_strDateLocation);
            }
            catch (Exception e)
            {
                releaseObject(WS);
                m_strErrorMessage = e.Message;
                return false;
            }
            DateTime curTime = DateTime.Now;
            // GetDateTimeFormats returns the value formatted by every date pattern of the "en"
            // culture. Element 0 is the short-date pattern, so the result is month-first and does
            // not depend on the machine's culture.
            CultureInfo culDMFormat = CultureInfo.CreateSpecificCulture("en");
            string[] sDates = curTime.GetDateTimeFormats(culDMFormat);

            // The date is written as text, so Excel may or may not convert it into a date serial.
            Rng.Value2 = sDates[0];

            // Clean up references
            releaseObject(Rng);
            releaseObject(WS);

            return true;
        }

        public bool WriteCustomerNameToReport()
        {
            if (m_strCustomerNameLocation == null) { m_strErrorMessage = "Error = null Customer Name location"; return false; }
            if (m_strRawCustomerName == null) { m_strErrorMessage = "Error = null Customer Name string"; return false; }

            //access data sheet by looking up data sheet pointer value (WS)
            Excel.Worksheet WS = (Excel.Worksheet)excelWkbk.Sheets["Settings"];
            if (WS == null) { m_strErrorMessage = "Unable to access Calculations worksheet"; return false; }

            Excel.Range Rng = null;
            try
            {
                Rng = WS.get_Range(m_strCustomerNameLocation, m_strCustomerNameLocation);
            }
            catch (Exception e)
            {
                releaseObject(WS);
                m_strErrorMessage = e.Message;
                return false;
            }
            //The incoming name was already cleaned, just dump it out
            Rng.Value2 = m_strRawCustomerName;
            Rng.Locked = true;

            // Clean up references
            releaseObject(Rng);
            releaseObject(WS);

            return true;
        }

        public bool WriteDeviceIDToReport()
        {
            if (m_strDeviceIDLocation == null) { m_strErrorMessage = "Error = null DeviceID location"; return false; }
            if (m_strDeviceID == null) { m_strErrorMessage = "Error = null DeviceID"; return false; }

            //access data sheet by looking up data sheet pointer value (WS)
            Excel.Worksheet WS = (Excel.Worksheet)excelWkbk.Sheets["Calculations"];
            if (WS == null) { m_strErrorMessage = "Unable to access Calculations worksheet"; return false; }

            Excel.Range Rng = null;
            try
            {
                Rng = WS.get_Range(m_strDeviceIDLocation, m_strDeviceIDLocation);
            }
            catch (Exception e)
            {
                releaseObject(WS);
                m_strErrorMessage = e.Message;
                return false;
            }
            Rng.Value2 = m_strDeviceID;
            Rng.Locked = true;

            // Clean up references
            releaseObject(Rng);
            releaseObject(WS);

            return true;
        }//end method

        


        internal static System.IO.FileInfo GetLastUpdatedFileInDirectory(DirectoryInfo directoryInfo, string strPattern = "*.xls")
        {
            // The "*.xls" pattern also matches ".xlsx" files, because Windows matches on the short
            // 8.3 name. If the folder holds no matching file, null is returned.
            System.IO.FileInfo[] fileInfos = directoryInfo.GetFiles(strPattern);

            System.IO.FileInfo latestUpdatedFile = null;
            // Files last written on or before this floor date are never picked. The comparison is
            // strictly greater, so when two files share the newest time, the first one enumerated
            // wins.
            DateTime latestModifiedDate = new DateTime(1980, 1, 1);
            int z;
            foreach (System.IO.FileInfo fileInfo in fileInfos)
            {
                z = DateTime.Compare(fileInfo.LastWriteTime, latestModifiedDate);
                if (z > 0)
                {
                    latestUpdatedFile = fileInfo;
                    latestModifiedDate = fileInfo.LastWriteTime;
                }
            }
            // Null here means no qualifying file was found, so callers must check for it before
            // use.
            return latestUpdatedFile;
        }//end method

        private bool ProtectRevisionsWorkSheet(ref Excel.Workbook WB, bool protectFlag)
        {
            //access data sheet by looking up data sheet pointer value (WS)
            Excel.Worksheet WS = (Excel.Worksheet)WB.Sheets["Revisions"];
            if (WS == null) { m_strErrorMessage = "Unable to access Log worksheet"; return false; }
            try
            {
                if (protectFlag == true) 
				{
                    // The three true flags protect drawing objects, contents and scenarios. Every
                    // allow-flag after them is false, so users cannot format, insert or delete
                    // anything. The same password must be used for Unprotect.
                    WS.Protect("<WORKSHEET_PASSWORD>", true, true, true, false, false, false, false, false, false, false, false, false, false, false, false);
				}
                else { WS.Unprotect("<WORKSHEET_PASSWORD>"); }
            }
            catch (Exception e)
            {
                releaseObject(WS);
                m_strErrorMessage = e.Message;
                return false;
            }
            // Clean up references
            releaseObject(WS);

            return true;
        }//end method

        private bool ProtectDataWorkSheet(ref Excel.Workbook WB, bool protectFlag)
        {
            //access data sheet by looking up data sheet pointer value (WS)
            Excel.Worksheet WS = (Excel.Worksheet)WB.Sheets["Data"];
            if (WS == null) { m_strErrorMessage = "Unable to access Data worksheet"; return false; }
            try
            {
                if (protectFlag == true) 
				{ 
                    WS.Protect("<WORKSHEET_PASSWORD>", true, true, true, false, false, false, false, false, false, false, false, false, false, false, false);
				}
                else { WS.Unprotect("<WORKSHEET_PASSWORD>"); }
            }
            catch (Exception e)
            {
                releaseObject(WS);
                m_strErrorMessage = e.Message;
                return false;
            }
            // Clean up references
            releaseObject(WS);

            return true;
        }//end method

        private bool ProtectSettingsWorkSheet(ref Excel.Workbook WB, bool protectFlag)
        {
            //access data sheet by looking up data sheet pointer value (WS)
            Excel.Worksheet WS = (Excel.Worksheet)WB.Sheets["Settings"];
            if (WS == null) { m_strErrorMessage = "Unable to access Log worksheet"; return false; }
            try
            {
                if (protectFlag == true) 
				{ 
                    WS.Protect("<WORKSHEET_PASSWORD>", true, true, true, false, false, false, false, false, false, false, false, false, false, false, false);
				}
                else { WS.Unprotect("<WORKSHEET_PASSWORD>"); }
            }
            catch (Exception e)
            {
                releaseObject(WS);
                m_strErrorMessage = e.Message;
                return false;
            }
            // Clean up references
            releaseObject(WS);

            return true;
        }//end method

        private bool ProtectLogWorksheet(ref Excel.Workbook WB, bool protectFlag)
        {
            //access data sheet by looking up data sheet pointer value (WS)
            Excel.Worksheet WS = (Excel.Worksheet)WB.Sheets["Activity Log"];
            if (WS == null) { m_strErrorMessage = "Unable to access Log worksheet"; return false; }
            try
            {
                if (protectFlag == true) 
				{ 
                    WS.Protect("<WORKSHEET_PASSWORD>", true, true, true, false, false, false, false, false, false, false, false, false, false, false, false);
				}
                else { WS.Unprotect("<WORKSHEET_PASSWORD>"); }
            }
            catch (Exception e)
            {
                releaseObject(WS);
                m_strErrorMessage = e.Message;
                return false;
            }
            // Clean up references
            releaseObject(WS);

            return true;
        }//end method

        /// <summary>
        /// WB is assigned only when Open succeeds. On failure it keeps its earlier value and the
        /// reason goes into m_strErrorMessage.
        /// </summary>
        private bool OpenReportWorkbook(ref Excel.Workbook WB, string strFilePath)
        {
            //open the existing workbook
            //using the App interface.
            //Note: case & character sensitive on password
            try
            {
                // The third argument is ReadOnly = false, so the report opens for writing. The
                // password is passed as the fifth argument, which is the open password.
                WB = excelApp.Workbooks.Open(strFilePath, Missing.Value, false, Missing.Value,
                         "<WORKBOOK_PASSWORD>", Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value);
            }
            catch (Exception e)
            {
                m_strErrorMessage = "Open Report File [" + strFilePath + "] Base Error: " + e.Message;
                return false;
            }//end try

            return true;
        }//end method

        /// <summary>
        /// Unlike the lookups in the write methods, a missing sheet here is caught and reported as
        /// false, with the sheet and file named in the message.
        /// </summary>
        private bool AccessWorkSheet(Excel.Workbook WB, ref Excel.Worksheet WS, string strSheetName, string strFilePath)
        {
            try
            {
                WS = (Excel.Worksheet)WB.Sheets[strSheetName];
            }
            catch (Exception e)
            {
                m_strErrorMessage = "Report File [" + strFilePath + "] " + strSheetName + " datasheet access error: " + e.Message;
                return false;
            }//end try

            return true;
        }//end method

        /// <summary>
        /// The workbook is closed without saving, so changes must be saved before this call. The
        /// COM references are released after the close.
        /// </summary>
        private bool CloseReportWorkbook(ref Excel.Workbook WB, ref Excel.Worksheet WS, ref Excel.Range Rng, string strFilePath)
        {
            if (WB != null)
            {
                try
                {
                    (WB).Close(false, null, null);// Closes the connection to the current workbook. 

                    // Rng, WS and WB are passed by reference but are not set to null after
                    // release. Callers must not use them again after this call.
                    if (Rng != null) { releaseObject(Rng); }// Clean up references by deallocating read/write worksheet memory. 
                    if (WS != null) { releaseObject(WS); }// Clean up references by deallocating read-only worksheet memory. 
                    if (WB != null) { releaseObject(WB); }// Clean up references by deallocating Workbook memory.
                }
                catch (Exception e)
                {
                    if (Rng != null) { releaseObject(Rng); }
                    if (WS != null) { releaseObject(WS); }
                    releaseObject(WB);
                    m_strErrorMessage = "Report File [" + strFilePath + "] Workbook Closure Error: " + e.Message;
                    return false;
                }//end try
            }
            else
            {
                // This message uses m_strNewestFileName, not strFilePath, so it names the newest
                // report rather than the path that was passed in.
                m_strErrorMessage = "Report File [" + m_strNewestFileName + "] Null Report Workbook object encountered upon closure";
                return false;
            }

            return true;
        }//end method

        /// <summary>
        /// Converts a 1-based column index to a letter name, one or two letters, so results stop at
        /// "ZZ". 64 is the code just before 'A', so 1 gives "A", 26 gives "Z", 27 gives "AA" and 52
        /// gives "AZ".
        /// </summary>
        internal static string GetLastColumnName(int lastColumnIndex)
        {
            string lastColumnName = "";

            if (lastColumnIndex > 26)
            {
                //If last column index is greater than 26 we are expecting a 2-character column name
                char firstCharacter = Convert.ToChar(64 + (lastColumnIndex - 1) / 26);
                // A remainder of 0 is mapped to 26 so multiples of 26 end in 'Z' rather than the
                // '@' that 64 + 0 would give; 52 gives "AZ" and 53 gives "BA".
                char secondCharacter = Convert.ToChar(64 + ((lastColumnIndex % 26 == 0) ? 26 : lastColumnIndex % 26));
                lastColumnName = firstCharacter.ToString() + secondCharacter.ToString();
            }//end if
            else
            {
                //If last column index is less than 26 we are expecting a 1-character column name
                lastColumnName = (Convert.ToChar(64 + lastColumnIndex)).ToString();
            }//end else
            return (lastColumnName);
        }//end method
    }//end excelInteropClass
}//end namespace
