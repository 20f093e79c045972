/*
 * Loads the previous report's activity log and custom data into string matrices and scans the log
 * for maintenance markers. The data comes from the newest encrypted report file when one is found,
 * or else from an Excel report workbook. GetPrevArray fills the LogDataMatrix and CustomDataMatrix
 * fields through GetArrayDataFromPreviousFile, which picks the source and, for workbooks not
 * ending in .xlsx, calls GetNewArrayMatrices to read the Calculations and Activity Log sheets. Row
 * and column counts, the reverse-order flag and the newest file names are shared member state
 * written here and read later, so MaintAlertCheck relies on GetPrevArray having filled the
 * matrices first.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Diagnostics;
using System.IO;
using Microsoft.Office.Core;
using Excel = Microsoft.Office.Interop.Excel;
using VisualStudio2010CVeOnDemand;

namespace Excel2007Interface
{
    public partial class Excel2007InterfaceClass
    {
        /// <summary>
        /// Reads a workbook by sheet: it takes the row and custom-column counts from the
        /// Calculations sheet, then copies log rows and custom data from the Activity Log sheet.
        /// The sheet's version string in A2 chooses the layout and whether rows get reversed. Every
        /// failure shows a message box, calls CloseWorkBook and returns WORKBOOK_ACCESS_ERROR,
        /// except the date-format failure, which returns DATETIME_ERROR.
        /// </summary>
        private UpdateLogInfoRetValues GetNewArrayMatrices(ref string[,] logdataMatrix, ref string[,] customDataMatrix, ref int numRows, ref int numCustomColumns, ref Excel.Worksheet eSht, 
                                     ref Excel.Workbook eBk)
        {
            string[] e = null;
            string[] r = null;
            // Log entries start at sheet row 22; with numRows = 3, rows 22, 23 and 24 land in
            // matrix rows 0, 1 and 2.
            int iLogDataStartRow = 22;
            // AccessWorkSheet receives eSht by ref, and all later Range reads go through eSht, so
            // they use whichever sheet the latest call left there.
            if (!AccessWorkSheet(eBk, ref eSht, "Calculations", m_strNewestFileName))
            {
                m_strErrorMessage = "Error: Accessing Calculations worksheet in Report file: [" + m_strNewestFileName + "] for copying log file data";
                MessageBox.Show(m_strErrorMessage, "Excel Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                CloseWorkBook();
                return UpdateLogInfoRetValues.WORKBOOK_ACCESS_ERROR;
            }
            try
            {
                // BF1 holds the log row count; Convert.ToInt32 turns an empty cell (null) into 0,
                // which means no log rows get copied.
                numRows = Convert.ToInt32(eSht.Range["BF1", "BF1"].Value);
            }
            catch (Exception ex)
            {
                m_strErrorMessage = "Error: Report File ["+m_strNewestFileName+"] Number of Rows Range Error: "+ex.Message;
                MessageBox.Show(m_strErrorMessage, "Excel Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                CloseWorkBook();
                return UpdateLogInfoRetValues.WORKBOOK_ACCESS_ERROR;
            }
            try
            {
                // BF2 holds the number of custom data columns; a value of 0 takes the branch that
                // builds custom data from member fields.
                numCustomColumns = Convert.ToInt32(eSht.Range["BF2", "BF2"].Value);
            }
            catch (Exception ex)
            {
                m_strErrorMessage = "Error: Report File [" + m_strNewestFileName + "] Number of Custom Data Columns Range Error: " + ex.Message;
                MessageBox.Show(m_strErrorMessage, "Excel Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                CloseWorkBook();
                return UpdateLogInfoRetValues.WORKBOOK_ACCESS_ERROR;
            }
            // The matrix gets one row more than numRows, and the copy loop below never fills that
            // last row; its 13 columns match sheet columns A through M.
            logdataMatrix = new string[numRows + 1, 13];
            if (!AccessWorkSheet(eBk, ref eSht, "Activity Log", m_strNewestFileName))
            {
                m_strErrorMessage = "Error: Accessing Calculations worksheet in Report file: [" + m_strNewestFileName + "] for copying log file data";
                MessageBox.Show(m_strErrorMessage, "Excel Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                CloseWorkBook();
                return UpdateLogInfoRetValues.WORKBOOK_ACCESS_ERROR;
            }
            string sVersionTemp = String.Empty;
            try
            {
                sVersionTemp = Convert.ToString(eSht.Range["A2", "A2"].Value);
                // Reversal is the default, so an unrecognised version string keeps it on after the
                // warning box.
                m_bReverseLogEntryOrder = true;
                // The version is matched with Contains, so any text in A2 that includes one of
                // these substrings counts as that version.
                if (sVersionTemp.Contains("1.3.4"))
                {
                    m_bReverseLogEntryOrder = true;
                }
                else if (sVersionTemp.Contains("1.5.1") || sVersionTemp.Contains("1.3.5") || sVersionTemp.Contains("1.5.5") || sVersionTemp.Contains("1.6.0") || sVersionTemp.Contains("1.6.1") || sVersionTemp.Contains("1.6.3") || sVersionTemp.Contains("1.6.4") || sVersionTemp.Contains("1.6.5") || sVersionTemp.Contains("1.7.0"))
                {
                    m_bReverseLogEntryOrder = false;
                } else MessageBox.Show(sVersionTemp+": Contains an unknown version string");
            }
            catch (Exception ex)
            {
                m_strErrorMessage = "Error: Report File [" + m_strNewestFileName + "] Version reading Columns Range Error: " + ex.Message;
                MessageBox.Show(m_strErrorMessage, "Excel Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                CloseWorkBook();
                return UpdateLogInfoRetValues.WORKBOOK_ACCESS_ERROR;
            }
            // Versions 1.5.5 and later take the else branch; the two branches copy the same A–M
            // cells and differ only in the date conversion that runs afterwards.
            if (!sVersionTemp.Contains("1.5.5") && !sVersionTemp.Contains("1.6.0") && !sVersionTemp.Contains("1.6.1") && !sVersionTemp.Contains("1.6.3") && !sVersionTemp.Contains("1.6.4") && !sVersionTemp.Contains("1.6.5") && !sVersionTemp.Contains("1.7.0"))
            {
                try
                {
                    for (int i = iLogDataStartRow; i < (iLogDataStartRow + numRows); i++)
                    {
                        // Each row's A..M Value2 is flattened by ConvertToStringArray, and its
                        // first 13 entries go into the matrix row (sheet row minus 22).
                        var data = (Array)eSht.Range["A" + i, "M" + i].Cells.Value2;
                        e = ConvertToStringArray(data);
                        for (int j = 0; j < 13; j++)
                        {
                            logdataMatrix[i - iLogDataStartRow, j] = e[j];
                        }
                    }
                }
                catch (System.Exception excRange)
                {
                    m_strErrorMessage = "Error: Report File [" + m_strNewestFileName + "] Unable to directly extract 2-D array from excel: " + excRange.Message;
                    MessageBox.Show(m_strErrorMessage, "Excel Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    CloseWorkBook();
                    return UpdateLogInfoRetValues.WORKBOOK_ACCESS_ERROR;
                }
                // Only the older layouts get their first column converted; the true flag is what
                // separates this call from the one for custom data.
                ConvertDateFormatInFirstColumn(ref logdataMatrix, numRows, 13, true);
            }
            else
            {
                try
                {
                    for (int i = iLogDataStartRow; i < (iLogDataStartRow + numRows); i++)
                    {
                        var data = (Array)eSht.Range["A" + i, "M" + i].Cells.Value2;
                        e = ConvertToStringArray(data);
                        for (int j = 0; j < 13; j++)
                        {
                            logdataMatrix[i - iLogDataStartRow, j] = e[j];
                        }
                    }
                }
                catch (System.Exception excRange)
                {
                    m_strErrorMessage = "Error: Report File [" + m_strNewestFileName + "] Unable to directly extract 2-D array from excel: " + excRange.Message;
                    MessageBox.Show(m_strErrorMessage, "Excel Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    CloseWorkBook();
                    return UpdateLogInfoRetValues.WORKBOOK_ACCESS_ERROR;
                }
            }
            // This flag comes from the version check above, so older and unknown versions end up
            // with their log rows reversed in place.
            if (m_bReverseLogEntryOrder)
            {
                ReverseActivityLogRows(ref logdataMatrix, numRows, 13);
            }
 
            // At this point eSht is still the Activity Log sheet, so the custom data is read from
            // that sheet as well.
            if (numCustomColumns > 0)
            {
                if (!sVersionTemp.Contains("1.5.5") && !sVersionTemp.Contains("1.6.0") && !sVersionTemp.Contains("1.6.1") && !sVersionTemp.Contains("1.6.3") && !sVersionTemp.Contains("1.6.4") && !sVersionTemp.Contains("1.6.5") && !sVersionTemp.Contains("1.7.0"))
                {
                    // Older layout: sheet rows 5–12 fill matrix rows 0–7, and rows 8–10 are set to
                    // "N/A". With numCustomColumns = 2 the matrix is 11×3 and its last column
                    // stays null.
                    customDataMatrix = new string[11,numCustomColumns + 1];
                    try
                    {
                        for (int i = 5; i <= 12; i++)
                        {
                            // The end column depends only on numCustomColumns + 3 and is the same
                            // on every pass; each range starts at column B.
                            string strLastColumn = GetLastColumnName(numCustomColumns + 3);
                            var data = (Array)eSht.Range["B" + i, strLastColumn + i].Cells.Value2;
                            r = ConvertToStringArray(data); 
                            for (int j = 0; j < numCustomColumns; j++)
                            {
                                customDataMatrix[i - 5, j] = r[j];
                            }
                        }
                        for (int i = 13; i <= 15; i++)
                        {
                            for (int j = 0; j < numCustomColumns; j++)
                            {
                                customDataMatrix[i - 5, j] = "N/A";
                            }
                        }
                    }
                    catch (System.Exception excRange)
                    {
                        m_strErrorMessage = "Error: Report File [" + m_strNewestFileName + "] Unable to directly extract 2-D array from excel: " + excRange.Message;
                        MessageBox.Show(m_strErrorMessage, "Excel Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        CloseWorkBook();
                        return UpdateLogInfoRetValues.WORKBOOK_ACCESS_ERROR;
                    }
                    // The false flag separates this call from the log conversion; it runs over the
                    // 11 rows and the numCustomColumns filled columns.
                    ConvertDateFormatInFirstColumn(ref customDataMatrix, 11, numCustomColumns, false);
                }
                else
                {
                    customDataMatrix = new string[11, numCustomColumns + 1];
                    try
                    {
                        // Newer layouts keep all 11 custom rows on the sheet (rows 5–15), so
                        // nothing is filled with "N/A" and no date conversion runs.
                        for (int i = 5; i <= 15; i++)
                        {
                            string strLastColumn = GetLastColumnName(numCustomColumns + 3);
                            var data = (Array)eSht.Range["B" + i, strLastColumn + i].Cells.Value2;
                            r = ConvertToStringArray(data);
                            for (int j = 0; j < numCustomColumns; j++)
                            {
                                customDataMatrix[i - 5, j] = r[j];
                            }
                        }
                    }
                    catch (System.Exception excRange)
                    {
                        m_strErrorMessage = "Error: Report File [" + m_strNewestFileName + "] Unable to directly extract 2-D array from excel: " + excRange.Message;
                        MessageBox.Show(m_strErrorMessage, "Excel Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        CloseWorkBook();
                        return UpdateLogInfoRetValues.WORKBOOK_ACCESS_ERROR;
                    }
                }
            }
            else 
            {
                // With no custom columns on the sheet, one column is built from the current
                // settings, so the count becomes 1. Unlike the other branches, this matrix is
                // 11×1, with no spare column.
                numCustomColumns = 1;
                var dtLocalTime = DateTime.Now;
                string[] results = null;
                try
                {
                    // Using the "en" culture keeps the formatted date independent of the machine's
                    // regional settings.
                    var ci = System.Globalization.CultureInfo.CreateSpecificCulture("en");
                    results = dtLocalTime.GetDateTimeFormats('d',ci);
                }
                catch (System.Exception e1)
                {
                    m_strErrorMessage = "GetDateTimeFormat Error: " + e1.Message;
                    MessageBox.Show(m_strErrorMessage, "Excel Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    CloseWorkBook();
                    return UpdateLogInfoRetValues.DATETIME_ERROR;
                }
                customDataMatrix = new string[11, 1];
                // The date string is entry 6 of the short-date ('d') formats that
                // GetDateTimeFormats returns for today's date.
                customDataMatrix[0, 0] = results[6];   //Date of Data Entry
                customDataMatrix[1, 0] = m_strDeviceID; //Device ID
                customDataMatrix[2, 0] = m_MoldNumber;
                customDataMatrix[3, 0] = m_strPartName;
                customDataMatrix[4, 0] = m_strProgramName;
                customDataMatrix[5, 0] = m_strCustomerName;
                // Numeric settings are stored with ToString(), so the whole matrix stays a matrix
                // of strings, like the sheet-read branches.
                customDataMatrix[6, 0] = m_TargetActivity.ToString();
                customDataMatrix[7, 0] = m_TargetCycleTime.ToString();
                customDataMatrix[8, 0] = m_MaintenanceRequirement.ToString();
                customDataMatrix[9, 0] = m_Maintenanceinterval.ToString();
                customDataMatrix[10, 0] = m_StartingCycleCount.ToString();
            }
            return UpdateLogInfoRetValues.NO_ERROR;
        }

        /// <summary>
        /// Returns the cycle count from column 2 of the first row, in matrix order, whose column 9
        /// trims to "Y", and sets bFindFlag. It returns 0 with the flag false when no row matches,
        /// or -1 with m_strErrorMessage set when the matrix is null.
        /// </summary>
        public long LastUnscheduledMaintenanceCheckCycles(string[,] logDataMatrix, ref bool bFindFlag)
        {
            long lReturnValueTemp = 0;
            bFindFlag = false;
            if (logDataMatrix == null)
            {
                m_strErrorMessage = "Maintenance Check Error: Log Data Matrix is Null";
                return -1;
            }
            // GetUpperBound(n) + 1 gives the length of each dimension; a matrix needs at least 10
            // columns for index 9 to be read.
            int iNumRows = logDataMatrix.GetUpperBound(0) + 1;
            int iNumCols = logDataMatrix.GetUpperBound(1) + 1;
            if (iNumRows > 0 && iNumCols > 9)
            {
                // The bFindFlag test in the loop condition stops the scan right after the first
                // match.
                for (int i = 0; i < iNumRows && bFindFlag == false; i++)
                {
                    if (logDataMatrix[i, 9] != null && logDataMatrix[i, 9].Trim() == "Y")
                    {
                        // This method has no handler, so a null or non-numeric column 2 makes
                        // long.Parse throw to the caller.
                        lReturnValueTemp = long.Parse(logDataMatrix[i, 2]);
                        bFindFlag = true;
                    }
                }
            }
            return lReturnValueTemp;
        }
        /// <summary>
        /// Same scan as the unscheduled check but on column 8, with the work inside a try block. An
        /// exception shows a message box and returns the value held so far. Because bFindFlag is
        /// set only after a successful parse, a parse failure returns 0 with the flag false.
        /// </summary>
        public long LastScheduledMaintenanceCheckCycles(string[,] logDataMatrix, ref bool bFindFlag)
        {
            long lReturnValueTemp = 0;
            bFindFlag = false;
            try
            {
                if (logDataMatrix == null)
                {
                    m_strErrorMessage = "Maintenance Check Error: Log Data Matrix is Null";
                    return -1;
                }
                int iNumRows = logDataMatrix.GetUpperBound(0) + 1;
                int iNumCols = logDataMatrix.GetUpperBound(1) + 1;
                if (iNumRows > 0 && iNumCols > 8)
                {
                    for (int i = 0; i < iNumRows && bFindFlag == false; i++)
                    {
                        if (logDataMatrix[i, 8] != null && logDataMatrix[i, 8].Trim() == "Y")
                        {
                            lReturnValueTemp = long.Parse(logDataMatrix[i, 2]);
                            bFindFlag = true;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message, "LastScheduled Maintenance Check Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return lReturnValueTemp;
        }
        public bool DoesAnOlderFileExist()
        {
            int iFileType = 0;
            // SetNewestFile writes m_strNewestEncryptedFileName through ref, so this check also
            // refreshes that name for later use.
            bool bNewFileExistsThatUsesExcel = StaticUtilityFunctions.SetNewestFile(m_strEncryptedReportFileDirectory, ref m_strNewestEncryptedFileName,ref iFileType, "*.enc", m_strDeviceID);
            // Returns true if either an Excel report name is already known or SetNewestFile
            // reports a newer encrypted file.
            if (m_strNewestFileName != String.Empty || bNewFileExistsThatUsesExcel == true)
                return true;
            else return false;
        }
        public bool DoesAnExcelFileExist()
        {
            // Only checks the stored name; it does not look at the disk.
            return !(m_strNewestFileName == String.Empty);
        }
        public bool DoesAnEncryptedFileExist()
        {
            int iFileType = 0;
            // The return value of SetNewestFile is ignored here; the result depends only on
            // whether it left a non-empty name.
            StaticUtilityFunctions.SetNewestFile(m_strEncryptedReportFileDirectory, ref m_strNewestEncryptedFileName, ref iFileType, "*.enc", m_strDeviceID);
            return !(m_strNewestEncryptedFileName == String.Empty);
        }
        public void ClearVariables()
        {
            // Resets only the two counts; the matrices and file names keep their current contents.
            m_iNumCustomColumns = 0;
            m_iNumRows = 0;
        }

        public UpdateLogInfoRetValues GetPrevArray()
        {
            // When the report is built from an encrypted file, this returns NO_ERROR without
            // loading anything, so the matrix fields keep their prior contents.
            if (!m_bCreatingReportFromEncryptedFile)
            {
                return GetArrayDataFromPreviousFile(ref eWorkBook, ref eRange, ref LogDataMatrix, ref CustomDataMatrix, ref m_iNumRows, ref m_iNumCustomColumns, ref eWkSheet, ref m_bReverseOrderFlag);
            }
            else
            {
                return UpdateLogInfoRetValues.NO_ERROR;
            }
        }
        /// <summary>
        /// Loads the previous report into the given matrices. It prefers the newest encrypted file
        /// in the source data directory and falls back to an Excel workbook opened through interop.
        /// bRevOrderFlag tells the caller whether rows still need reversing: true only for .xlsx
        /// workbooks read by GetOldArrayLogMatrix.
        /// </summary>
        public UpdateLogInfoRetValues GetArrayDataFromPreviousFile(ref Excel.Workbook eBk, ref Excel.Range eRng, ref string[,] logdataMatrix, ref string[,] customdataMatrix,
            ref int numRows, ref int numCustomColumns, ref Excel.Worksheet eSht, ref bool bRevOrderFlag)
        {
            var retValue = UpdateLogInfoRetValues.NO_ERROR;
            bRevOrderFlag = false;  //Set to False by default
            int iFileType = 0;
            //Get the newest encrypted file - should be the same as the one that was derived from the original excel file
            //if an excel file has been generated as well.
            bool bNewFileExistsThatUsesExcel = StaticUtilityFunctions.SetNewestFile(m_strSourceDataFileDirectory, ref m_strNewestEncryptedFileName, ref iFileType, "*.enc", m_strDeviceID);
            // The Excel version matters only when no encrypted file is found, because Excel is
            // then the only way to read the previous data.
            ExcelVersionValues evExcelVersion = GetExcelVersion();
            if (!bNewFileExistsThatUsesExcel)
            {
                //Without an encrypted file, an excel report file and a supported excel installation are required
                if (m_strNewestFileName == String.Empty || evExcelVersion == ExcelVersionValues.EXCEL_UNSUPPORTED || evExcelVersion == ExcelVersionValues.NOT_INSTALLED)
                {
                    m_strErrorMessage = "No Previous encrypted files exist and there are no excel file or excel application installed to create one";
                    return UpdateLogInfoRetValues.WORKBOOK_OPEN_ERROR;
                }
            }
            //If a newer encrypted file exists, then use it as the source data.
            if (bNewFileExistsThatUsesExcel)
            {
                bRevOrderFlag = false;  //Data read from encrypted file is already in correct order
                var SecureFile = new SecureDataFile();
                try
                {
                    SecureFile.ReportFileName = m_strNewestEncryptedFileName;
                    if (SecureFile.DecipherEncryptedString(m_strNewestEncryptedFileName))
                    {
                        logdataMatrix = null;
                        customdataMatrix = null;
                        var newEncryptedData = new EncryptedReportData();
                        newEncryptedData = SecureFile.ReportData;
                        // With m_lNumActivityLogRows = 5, the matrix gets 6 rows, numRows becomes
                        // 5, and the loop below copies rows 0–4, leaving row 5 null.
                        long lNumActivityLogRows = newEncryptedData.m_lNumActivityLogRows + 1;//+1 because 1st array location is 0 for m_Str2DArrActivityLog
                        long lNumActivityLogCols = newEncryptedData.m_lNumActivityLogColumns;
                        long lNumCustomArrayRows = newEncryptedData.m_lCustomDataArrayRows;
                        // The extra custom column is left unfilled, just like the spare column
                        // that GetNewArrayMatrices allocates.
                        long lNumCustomArrayCols = newEncryptedData.m_lCustomDataArrayCols + 1;//+1 because 1st array location is 0 for m_str2DCustomDataArray
                        logdataMatrix = new string[lNumActivityLogRows, lNumActivityLogCols];
                        customdataMatrix = new string[lNumCustomArrayRows, lNumCustomArrayCols];
                        // The counts are handed back without the +1 padding, so callers see the
                        // same numbers the encrypted data reported.
                        numCustomColumns = (int)(lNumCustomArrayCols - 1); //Because >= 1 and +1 added resulting in this for loop setup statement result
                        numRows = (int)(lNumActivityLogRows - 1);  //-1 because the +1 adjustment for the array initialization earlier
                        // The source arrays are read up to these counts, so they must have at
                        // least that many rows and columns, or the indexing throws and the catch
                        // returns WORKBOOK_OPEN_ERROR.
                        for (long lRowCnt = 0; lRowCnt < (lNumActivityLogRows-1); lRowCnt++)
                            for (long lColCnt = 0; lColCnt < lNumActivityLogCols; lColCnt++)
                                logdataMatrix[lRowCnt, lColCnt] = newEncryptedData.m_str2DArrActivityLog[lRowCnt, lColCnt];
                        for (long lRowCntCustom = 0; lRowCntCustom < lNumCustomArrayRows; lRowCntCustom++)
                            for (long lColCntCustom = 0; lColCntCustom < (lNumCustomArrayCols-1); lColCntCustom++)
                                customdataMatrix[lRowCntCustom, lColCntCustom] = newEncryptedData.m_str2DCustomDataArray[lRowCntCustom, lColCntCustom];
                    }
                    else
                    {
                        // Decryption failure hands the SecureDataFile message back through
                        // m_strErrorMessage without showing a box; the matrices are left
                        // unchanged.
                        m_strErrorMessage = SecureFile.ErrorMessage;
                        return UpdateLogInfoRetValues.WORKBOOK_ACCESS_ERROR;
                    }
                }
                catch (Exception e)
                {
                    m_strErrorMessage = e.Message;
                    return UpdateLogInfoRetValues.WORKBOOK_OPEN_ERROR;
                }
            }
            else
            {
                // OpenReportWorkbook fills eBk through ref; the readers below and
                // CloseReportWorkbook all work on that same workbook.
                if (!OpenReportWorkbook(ref eBk, m_strNewestFileName))
                {
                    m_strErrorMessage = "Error: Opening Report file: [" + m_strNewestFileName + "] for copying log file data";
                    MessageBox.Show(m_strErrorMessage, "Excel Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    CloseWorkBook();
                    return UpdateLogInfoRetValues.WORKBOOK_OPEN_ERROR;
                }
                var fInfo = new FileInfo(m_strNewestFileName);
                // The extension check uses ordinal, case-sensitive equality, so any other
                // extension, including ".XLSX", goes to GetNewArrayMatrices.
                if (fInfo.Extension == ".xlsx")
                {
                    //Get the old data
                    retValue = GetOldArrayLogMatrix(ref logdataMatrix, ref customdataMatrix, ref numRows, ref numCustomColumns, ref eSht, ref eBk);

                    // Only this path asks the caller to reverse rows; GetNewArrayMatrices does its
                    // own reversal through m_bReverseLogEntryOrder.
                    bRevOrderFlag = true;
                }
                else
                {
                    retValue = GetNewArrayMatrices(ref logdataMatrix, ref customdataMatrix, ref numRows, ref numCustomColumns, ref eSht, ref eBk);
                }
                //exit and close workbook
                if (!CloseReportWorkbook(ref eBk, ref eSht, ref eRng, m_strNewestFileName))
                {
                    m_strErrorMessage = "Error: Report File [" + m_strNewestFileName + "] Unable to close workbook";
                    MessageBox.Show(m_strErrorMessage, "Excel Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return UpdateLogInfoRetValues.WORKBOOK_CLOSE_ERROR;
                }        
            }
            return retValue;
        }
        public void MaintAlertCheck()
        {
            // Alerts run only on matrices loaded through GetPrevArray; in encrypted-report mode
            // the check is skipped.
            if (!m_bCreatingReportFromEncryptedFile)
            {
                MaintenanceAlertNotification(LogDataMatrix, CustomDataMatrix);
            }
        }
    }
}
