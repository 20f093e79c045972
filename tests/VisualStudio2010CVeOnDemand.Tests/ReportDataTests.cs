/*
 * Checks report data handling below the UI: writing and reading report workbooks through
 * ExcelFunctions, reading previous reports through Excel2007InterfaceClass, and round-tripping
 * report, settings, custom data and activity log objects. It also covers the encrypted report file
 * and the install-date rules. MakeSourceReport builds a full report from the template copy, and
 * WriteWorkbook writes small spreadsheet XML files for the read tests. ClosingMessageBoxes runs
 * code on the UI thread while recording and closing every form that opens, so tests can assert
 * which error boxes appeared. Each test makes its own folder or temp file and deletes it at the
 * end.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Excel2007Interface;
using Xunit;

namespace VisualStudio2010CVeOnDemand.Tests
{
    /// <summary>
    /// Report data read from and written to workbooks, the encrypted report file and the expiry decision.
    /// </summary>
    public class ReportDataTests
    {
        /// <summary>
        /// Writes a 1.7.0 report from the template as the program lays it out: settings, two activity log
        /// rows (Calculations!BF1), one custom data column (BF2) and a 3-row session matrix on Data.
        /// </summary>
        static string MakeSourceReport(string strDir, string strStartingCycleCount)
        {
            // The name is fixed, so each call needs its own folder;
            // NewReportForAMoldPartTakesTheSettingsOfItsNewestReport uses two folders and copies
            // the results apart.
            string strPath = Path.Combine(strDir, "source.xls");
            // Log cells hold "r<row>c<column>", so later tests can tell exactly which row and
            // column a value came from.
            string[,] aryLog = new string[2, 13], aryCustom = new string[11, 1];
            for (int r = 0; r < 2; r++)
                for (int c = 0; c < 13; c++)
                    aryLog[r, c] = "r" + r + "c" + c;
            string[] aryColumn = { "1/2/2024", "DEV1", "Tool7", "PartA", "Prog1", "Acme", "85", "12", "1000", "500", "1500" };
            for (int r = 0; r < 11; r++)
                aryCustom[r, 0] = aryColumn[r];
            // Pairs of cell address and value; the loop below writes each value at the address
            // just before it.
            string[] arySettings = { "B23", "Tool7", "B24", "PartA", "B25", "Prog1", "B26", "Acme", "B27", "85", "B28", "12",
                                     "B29", "1000", "B30", "500", "B31", strStartingCycleCount, "B32", "FW 2.1", "B33", "1.7.0" };
            int i = -1;
            Assert.True(ExcelFunctions.InitializeApplicationInstance(), ExcelFunctions.ErrorMessage);
            Assert.True(ExcelFunctions.OpenWorkBook(ExcelWorkbookTests.TemplateCopy(strDir), ref i), ExcelFunctions.ErrorMessage);
            for (int k = 0; k < arySettings.Length; k += 2)
                Assert.True(ExcelFunctions.WriteStringToSingleCell(i, "Settings", arySettings[k + 1], arySettings[k]), ExcelFunctions.ErrorMessage);
            // BF1 holds the activity log row count (2) and BF2 the custom data column count (1),
            // matching the arrays written below.
            Assert.True(ExcelFunctions.WriteStringToSingleCell(i, "Calculations", "2", "BF1"), ExcelFunctions.ErrorMessage);
            Assert.True(ExcelFunctions.WriteStringToSingleCell(i, "Calculations", "1", "BF2"), ExcelFunctions.ErrorMessage);
            // WriteDataArray takes the first and last column, first row, row count and column
            // count: the log fills A22:M23, the custom column B5:B15 and the session data A1:D3.
            Assert.True(ExcelFunctions.WriteDataArray(i, "Activity Log", aryLog, "A", "M", 22, 2, 13), ExcelFunctions.ErrorMessage);
            Assert.True(ExcelFunctions.WriteDataArray(i, "Activity Log", aryCustom, "B", "B", 5, 11, 1), ExcelFunctions.ErrorMessage);
            Assert.True(ExcelFunctions.WriteDataArray(i, "Data", new string[,] { { "DeviceID", "DEV1", "Firmware", "FW 2.1" },
                            { "1", "2", "3", "4" }, { "5", "6", "7", "8" } }, "A", "D", 1, 3, 4), ExcelFunctions.ErrorMessage);
            // Both the workbook and a PDF are saved; only the .xls path is returned.
            Assert.True(ExcelFunctions.SaveDocuments(i, strPath, Path.ChangeExtension(strPath, ".pdf")), ExcelFunctions.ErrorMessage);
            Assert.True(ExcelFunctions.CloseWorkBook(i), ExcelFunctions.ErrorMessage);
            return strPath;
        }

        /// <summary>
        /// Runs the action on the UI thread; every message box it shows is recorded by caption and closed.
        /// </summary>
        static List<string> ClosingMessageBoxes(Action action)
        {
            List<string> lstCaptions = new List<string>();
            Ui.Run(() =>
            {
                // The timer is disposed when the action returns, so it cannot close forms after
                // this call.
                using (Timer t = new Timer { Interval = 100 })
                {
                    // Every open form is closed, not just message boxes, and its caption is
                    // recorded first, which is safe only because the action opens no other
                    // windows.
                    t.Tick += (s, e) => { foreach (Form f in Application.OpenForms.Cast<Form>().ToList()) { lstCaptions.Add(f.Text); f.Close(); } };
                    t.Start();
                    action();
                }
            });
            return lstCaptions;
        }

        /// <summary>
        /// Writes a workbook file as the Excel stand-in reads it; each sheet is its name followed by
        /// cell address and text pairs.
        /// </summary>
        static string WriteWorkbook(string strPath, params string[][] arySheets)
        {
            // Spreadsheet XML, using the namespace of the Excel 2003 XML format.
            System.Text.StringBuilder sb = new System.Text.StringBuilder("<Workbook xmlns=\"urn:schemas-microsoft-com:office:spreadsheet\" xmlns:ss=\"urn:schemas-microsoft-com:office:spreadsheet\">");
            foreach (string[] arySheet in arySheets)
            {
                sb.Append("<Worksheet ss:Name=\"" + arySheet[0] + "\"><Table>");
                for (int k = 1; k < arySheet.Length; k += 2)
                {
                    // The leading letters of the address are the column: for "BF22" the column is
                    // BF and the row is 22. BF becomes 2 * 26 + 6 = 58 in base 26, with A counted
                    // as 1.
                    string strColumn = new string(arySheet[k].TakeWhile(char.IsLetter).ToArray());
                    int iColumn = strColumn.Aggregate(0, (n, ch) => n * 26 + ch - 'A' + 1);
                    // Each cell gets its own Row element with explicit row and cell indexes, so
                    // the pairs can be given in any order. Escape protects text such as '&' or '<'
                    // in the XML.
                    sb.Append("<Row ss:Index=\"" + arySheet[k].Substring(strColumn.Length) + "\"><Cell ss:Index=\"" + iColumn + "\"><Data ss:Type=\"String\">" +
                              System.Security.SecurityElement.Escape(arySheet[k + 1]) + "</Data></Cell></Row>");
                }
                sb.Append("</Table></Worksheet>");
            }
            File.WriteAllText(strPath, sb.Append("</Workbook>").ToString());
            return strPath;
        }

        /// <summary>
        /// Reads the newest report the way the log update does (GetPrevArray), with no stored data file.
        /// </summary>
        static UpdateLogInfoRetValues ReadPreviousReport(string strReport, ref string[,] aryLog, ref string[,] aryCustom, ref int iRows, ref int iColumns, List<string> lstShown)
        {
            // A new interface instance per call, with its library initialized, so no state from an
            // earlier read carries over.
            Excel2007InterfaceClass xi = new Excel2007InterfaceClass();
            Assert.True(xi.InitializeLibrary(), xi.ErrorMessage);
            // The newest-file name is a private field, set directly so the read skips the
            // directory search.
            Ui.Set(xi, "m_strNewestFileName", strReport);
            xi.SourceDataDirectory = Path.GetDirectoryName(strReport);
            Microsoft.Office.Interop.Excel.Workbook wb = null;
            Microsoft.Office.Interop.Excel.Worksheet ws = null;
            Microsoft.Office.Interop.Excel.Range rng = null;
            bool bReverse = false;
            string[,] log = null, custom = null;
            int r = 0, c = 0;
            UpdateLogInfoRetValues ret = UpdateLogInfoRetValues.NO_ERROR;
            // A lambda cannot capture ref parameters, so the read fills locals, and they are
            // copied into the caller's refs after the UI-thread run returns.
            lstShown.AddRange(ClosingMessageBoxes(() => ret = xi.GetArrayDataFromPreviousFile(ref wb, ref rng, ref log, ref custom, ref r, ref c, ref ws, ref bReverse)));
            aryLog = log; aryCustom = custom; iRows = r; iColumns = c;
            return ret;
        }

        [Fact]
        public void PreviousReportsOfOlderLayoutsAreReadWithTheirCustomRowsEmptyLogsAndReadErrors()
        {
            string strDir = ExcelWorkbookTests.NewFolder();
            string[,] aryLog = null, aryCustom = null;
            int iRows = -1, iColumns = -1;
            List<string> lstShown = new List<string>();
            const string strDate = "Monday, March 5, 2012 10:30";

            // A 1.5.1 report holds eight custom rows (sheet rows 5 to 12); the maintenance rows are N/A.
            string strReport = WriteWorkbook(Path.Combine(strDir, "older.xls"), new[] { "Calculations", "BF1", "1", "BF2", "1" },
                new[] { "Activity Log", "A2", "1.5.1", "A22", strDate, "B22", "DEV1", "B5", strDate, "B6", "DEV1", "B7", "Tool7", "B8", "PartA",
                        "B9", "Prog1", "B10", "Acme", "B11", "85", "B12", "12" });
            // The date in the older layout is a long date string; it must come back in d-MMM-yy
            // form (5-Mar-12) in both the custom column and the log.
            Assert.Equal(UpdateLogInfoRetValues.NO_ERROR, ReadPreviousReport(strReport, ref aryLog, ref aryCustom, ref iRows, ref iColumns, lstShown));
            Assert.Equal(new[] { "5-Mar-12", "DEV1", "Tool7", "PartA", "Prog1", "Acme", "85", "12", "N/A", "N/A", "N/A" },
                         Enumerable.Range(0, 11).Select(r => aryCustom[r, 0]).ToArray());
            Assert.Equal(new[] { "5-Mar-12", "DEV1" }, new[] { aryLog[0, 0], aryLog[0, 1] });
            Assert.Empty(lstShown);

            // A report whose Activity Log sheet cannot be read gives the read's error, not success.
            strReport = WriteWorkbook(Path.Combine(strDir, "nolog.xls"), new[] { "Calculations", "BF1", "1", "BF2", "1" });
            // No Activity Log sheet: the error code must be returned, with exactly one message box
            // captioned Excel Error.
            Assert.Equal(UpdateLogInfoRetValues.WORKBOOK_ACCESS_ERROR, ReadPreviousReport(strReport, ref aryLog, ref aryCustom, ref iRows, ref iColumns, lstShown));
            Assert.Equal(new List<string> { "Excel Error" }, lstShown);

            // An .xlsx report with an empty log (row count 0) is read without custom data.
            lstShown.Clear();
            // An .xlsx file is read from its LOG sheet, where A1 holds the row count.
            strReport = WriteWorkbook(Path.Combine(strDir, "empty.xlsx"), new[] { "LOG", "A1", "0" });
            Assert.Equal(UpdateLogInfoRetValues.NO_ERROR, ReadPreviousReport(strReport, ref aryLog, ref aryCustom, ref iRows, ref iColumns, lstShown));
            Assert.Equal(0, iRows);
            // With no rows there is no custom matrix at all, so the result is null and not an
            // empty array.
            Assert.Null(aryCustom);
            Assert.Equal(0, iColumns);
            Assert.Empty(lstShown);
            Directory.Delete(strDir, true);
        }

        /// <summary>
        /// Without Excel PostArrayProcessing only builds the matrices and the encrypted copies. A log
        /// row count without its rows (what a previous report whose custom column count could not be
        /// read leaves) must end the report with the log's error, and no copy without the log is stored.
        /// </summary>
        [Fact]
        public void ReportWhoseActivityLogCannotBeAddedFailsAndStoresNoDataFile()
        {
            string strDir = ExcelWorkbookTests.NewFolder();
            Excel2007InterfaceClass xi = new Excel2007InterfaceClass();
            xi.InitEmailAndReportStructures();
            // 2 by 2 matches the session array posted next.
            Ui.Set(xi, "iXdim", 2);
            Ui.Set(xi, "iYdim", 2);
            xi.PostDataArrayToMemory(new string[,] { { "DeviceID", "DEV1" }, { "1", "1200" } });
            Ui.Set(xi, "m_strWorkBookSaveFilePath", Path.Combine(strDir, "Acme_Tool7_DEV1.xls"));
            Ui.Set(xi, "m_strEncryptedReportFileDirectory", strDir);
            xi.SourceDataDirectory = strDir;
            Microsoft.Office.Interop.Excel.Workbook wb = null;
            Microsoft.Office.Interop.Excel.Worksheet ws = null;
            Microsoft.Office.Interop.Excel.Range rng = null;
            string[,] aryLog = null, aryCustom = null;
            // Two log rows are claimed while both arrays are null and the column count is 0, which
            // is the state the summary describes.
            int iRows = 2, iColumns = 0;
            Assert.Equal(UpdateLogInfoRetValues.WORKBOOK_ACCESS_ERROR, xi.PostArrayProcessing(ref wb, ref ws, ref iRows, ref iColumns, ref aryLog, ref aryCustom, ref rng));
            Assert.StartsWith("Add Activity Log Data Error", xi.ErrorMessage);
            // The failed report must mark its files for deletion, and no .enc file may remain in
            // the folder.
            Assert.True(xi.AreFilesToBeDeleted());
            Assert.Empty(Directory.GetFiles(strDir, "*.enc"));
            Directory.Delete(strDir, true);
        }

        [Fact]
        public void OldLayoutActivityLogIsReadAsThirteenColumnsAndWrittenBack()
        {
            string strDir = ExcelWorkbookTests.NewFolder(), strOld = Path.Combine(strDir, "old.xlsx");
            // Renaming the template's Graph sheet to LOG turns the copy into the old layout that
            // ReadActivityLogMatrix reads when passed true.
            File.WriteAllText(strOld, File.ReadAllText(ExcelWorkbookTests.TemplateCopy(strDir)).Replace("<Worksheet ss:Name=\"Graph\"/>", "<Worksheet ss:Name=\"LOG\"/>"));
            string[,] aryOld = new string[2, 20];
            for (int r = 0; r < 2; r++)
                for (int c = 0; c < 20; c++)
                    aryOld[r, c] = "r" + r + "c" + c;
            int i = -1;
            Assert.True(ExcelFunctions.InitializeApplicationInstance(), ExcelFunctions.ErrorMessage);
            Assert.True(ExcelFunctions.OpenWorkBook(strOld, ref i), ExcelFunctions.ErrorMessage);
            Assert.True(ExcelFunctions.WriteStringToSingleCell(i, "LOG", "2", "A1"), ExcelFunctions.ErrorMessage);
            // The old layout stores the row count in LOG!A1 and 20-column rows from row 4.
            Assert.True(ExcelFunctions.WriteDataArray(i, "LOG", aryOld, "A", "T", 4, 2, 20), ExcelFunctions.ErrorMessage);
            ActivityLogData log = new ActivityLogData();
            Assert.True(log.ReadActivityLogMatrix(i, true), log.ErrorMessage);
            // The 20 old columns map to 13: the first value is old column 0, the second old column
            // 2, the third old column 9 and the last old column 19.
            Assert.Equal(new[] { "r1c0", "r1c2", "r1c9", "r1c19" },
                         new[] { log.MostRecentRow[0, 0], log.MostRecentRow[0, 1], log.MostRecentRow[0, 2], log.MostRecentRow[0, 12] });
            Assert.True(log.WriteActivityLogMatrix(DateTime.Now, i), log.ErrorMessage);
            Assert.True(ExcelFunctions.CloseWorkBook(i), ExcelFunctions.ErrorMessage);
            Directory.Delete(strDir, true);
        }

        [Fact]
        public void ReportBefore155HasItsCustomDataReadFoundByDeviceIDAndWrittenAgain()
        {
            string strDir = ExcelWorkbookTests.NewFolder(), strPath = MakeSourceReport(strDir, "1500");
            // The version and the two log dates are rewritten in the saved file text, so the 1.7.0
            // report reads as a 1.5.1 report with long-format log dates.
            File.WriteAllText(strPath, File.ReadAllText(strPath).Replace(">1.7.0<", ">1.5.1<").Replace(">r0c0<", ">Monday, March 4, 2013 10:30<")
                                                         .Replace(">r1c0<", ">Tuesday, March 5, 2013 11:00<"));
            Report rpt = new Report(strPath);
            rpt.IsNewestFile = true;
            Assert.True(rpt.ImportAllData(), rpt.ErrorMessage);
            Assert.Equal(new List<string> { "DEV1" }, rpt.CopyCustomData.ListOfDeviceIDs);
            CustomData.SingleDeviceCustomData sdcd;
            Assert.True(rpt.CustomDataRef.GetCustomDataGridByDeviceID(out sdcd, "DEV1"));
            // Row 2 of the device's custom grid is the tool ID.
            Assert.Equal("Tool7", sdcd.m_sCustomDataGrid[2, 0]);
            CustomData cdNew = new CustomData();
            // The subset for one device is cloned into a fresh CustomData, which is written alone
            // into a new report from the template.
            Assert.True(cdNew.CloneCustomDataSubSet(sdcd), cdNew.ErrorMessage);
            Report rptNew = new Report();
            rptNew.FilePath = Path.Combine(Directory.CreateDirectory(Path.Combine(strDir, "new")).FullName, "FirstReport.xls");
            rptNew.TemplateFilePath = ExcelWorkbookTests.TemplateCopy(Path.Combine(strDir, "new"));
            rptNew.CopyCustomData = cdNew;
            Assert.True(rptNew.WriteAllData(), rptNew.ErrorMessage);
            Directory.Delete(strDir, true);
        }

        [Fact]
        public void NumericSettingsSetThroughTheirPropertiesAreWrittenToTheSheet()
        {
            string strDir = ExcelWorkbookTests.NewFolder();
            int i = -1;
            Assert.True(ExcelFunctions.InitializeApplicationInstance(), ExcelFunctions.ErrorMessage);
            Assert.True(ExcelFunctions.OpenWorkBook(ExcelWorkbookTests.TemplateCopy(strDir), ref i), ExcelFunctions.ErrorMessage);
            SettingsData sd = new SettingsData();
            sd.TargetActivity = 85; sd.TargetCycleTime = 12; sd.MaintenanceRequirement = 1000; sd.MaintenanceInterval = 500; sd.StartingCycleCount = 1500;
            Assert.True(sd.WriteAllSettingsData(i), sd.ErrorMessage);
            SettingsData back = new SettingsData();
            Assert.True(back.ReadAllSettingsData(i), back.ErrorMessage);
            // The object arrays compare by type too, so the target activity and cycle time must
            // come back as doubles and the other three as ints.
            Assert.Equal(new object[] { 85.0, 12.0, 1000, 500, 1500 },
                         new object[] { back.TargetActivity, back.TargetCycleTime, back.MaintenanceRequirement, back.MaintenanceInterval, back.StartingCycleCount });
            Assert.True(ExcelFunctions.CloseWorkBook(i), ExcelFunctions.ErrorMessage);
            Directory.Delete(strDir, true);
        }

        [Fact]
        public void OldReportConversionThatFailsExitsExcel()
        {
            string strRoot = ExcelWorkbookTests.NewFolder();
            Directory.CreateDirectory(Path.Combine(strRoot, "Acme"));
            File.WriteAllText(Path.Combine(strRoot, "Acme", "notes.txt"), "no reports here");
            ReportManager rm = new ReportManager(strRoot, string.Empty);
            // A customer folder holding no report makes the conversion fail.
            Assert.False(rm.ParseOldCustomerReports());
            // The static Excel application field must be null afterwards, showing that the failed
            // conversion exited Excel.
            Assert.Null(typeof(ExcelFunctions).GetField("excelApp", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).GetValue(null));
            Directory.Delete(strRoot, true);
        }

        [Fact]
        public void NewReportForAMoldPartTakesTheSettingsOfItsNewestReport()
        {
            string strRoot = ExcelWorkbookTests.NewFolder(), strCustomer = Path.Combine(strRoot, "Acme");
            string strOlder = Path.Combine(strCustomer, "older.xls"), strNewer = Path.Combine(strCustomer, "newer.xls");
            string strSrc1 = ExcelWorkbookTests.NewFolder(), strSrc2 = ExcelWorkbookTests.NewFolder();
            Directory.CreateDirectory(strCustomer);
            File.Copy(MakeSourceReport(strSrc1, "1500"), strOlder);
            File.Copy(MakeSourceReport(strSrc2, "2000"), strNewer);
            // Moving the first copy's write time back a day makes the copy with starting count
            // 2000 the newest in the customer folder.
            File.SetLastWriteTime(strOlder, DateTime.Now.AddDays(-1));
            ReportManager rm = new ReportManager(strRoot, string.Empty);
            Assert.True(rm.ImportOldReports(), rm.ErrorMessge);
            Assert.True(rm.MakeMoldPartNameIDDirectories(), rm.ErrorMessge);
            // The mold part's first report takes its settings from that newest report.
            Assert.Equal(2000, rm.lstAllNewCustomerReports[0].lstSReports[0].r.CopySettingsData.StartingCycleCount);
            foreach (string strDir in new[] { strRoot, strSrc1, strSrc2 })
                Directory.Delete(strDir, true);
        }

        [Fact]
        public void EncryptedReportFileWithAnEmptyActivityLogOrNoCustomDataIsReadBack()
        {
            string strFile = Path.Combine(Path.GetTempPath(), "cve-unit-" + Guid.NewGuid().ToString("N") + ".enc");
            bool[] aryRead = new bool[2];
            List<string> lstShown = ClosingMessageBoxes(() =>
            {
                // One pass stores custom data with no activity log, the other an activity log with
                // no custom data; both must decipher without any message box.
                for (int k = 0; k < 2; k++)
                {
                    EncryptedReportData data = new EncryptedReportData();
                    data.m_lNumDataRows = 1; data.m_lNumDataColumns = 2; data.m_str2DArrSessionData = new string[,] { { "3", "4" } };
                    if (k == 0) { data.m_lCustomDataArrayRows = 1; data.m_lCustomDataArrayCols = 1; data.m_str2DCustomDataArray = new string[,] { { "Acme" } }; }
                    else { data.m_lNumActivityLogRows = 1; data.m_lNumActivityLogColumns = 1; data.m_str2DArrActivityLog = new string[,] { { "PM done" } }; }
                    SecureDataFile sdfOut = new SecureDataFile { ReportData = data };
                    Assert.True(sdfOut.MakeEncryptedDataString());
                    Assert.True(StaticUtilityFunctions.WriteEncryptedStringToFile(sdfOut.EncryptedDataString, strFile), StaticUtilityFunctions.ErrorMessage);
                    aryRead[k] = new SecureDataFile().DecipherEncryptedString(strFile);
                }
            });
            Assert.Empty(lstShown);
            Assert.Equal(new[] { true, true }, aryRead);
            File.Delete(strFile);
        }

        [Fact]
        public void ReportImportedWrittenToTheTemplateAndImportedAgainKeepsItsData()
        {
            string strDir = ExcelWorkbookTests.NewFolder();
            Report rptOld = new Report(MakeSourceReport(strDir, "1500"));
            rptOld.IsNewestFile = true;
            Assert.True(rptOld.ImportAllData(), rptOld.ErrorMessage);
            Assert.Equal("DEV1", rptOld.DeviceID);
            Assert.Equal("Tool7_PartA", rptOld.MoldPartNameID);

            Directory.CreateDirectory(Path.Combine(strDir, "DeviceID_DEV1"));
            // An empty report gets the four data sets copied from the imported one and is written
            // into the device folder, then read back to check the round trip.
            Report rptNew = new Report();
            rptNew.FilePath = Path.Combine(strDir, "DeviceID_DEV1", "FirstReport_DEV1.xls");
            rptNew.TemplateFilePath = ExcelWorkbookTests.TemplateCopy(Path.Combine(strDir, "DeviceID_DEV1"));
            rptNew.CopySettingsData = rptOld.CopySettingsData;
            rptNew.CopyCustomData = rptOld.CopyCustomData;
            rptNew.CopyActivityLog = rptOld.CopyActivityLog;
            rptNew.CopySessionData = rptOld.CopySessionData;
            Assert.True(rptNew.WriteAllData(), rptNew.ErrorMessage);
            Assert.True(File.Exists(Path.ChangeExtension(rptNew.FilePath, ".pdf")), rptNew.FilePath);

            Report rptRead = new Report(rptNew.FilePath);
            Assert.True(rptRead.ImportAllData(), rptRead.ErrorMessage);
            Assert.Equal("DEV1", rptRead.DeviceID);
            Assert.Equal("Tool7_PartA", rptRead.MoldPartNameID);
            Assert.Equal("Acme", rptRead.CopySettingsData.CustomerName);
            Assert.Equal(1500, rptRead.CopySettingsData.StartingCycleCount);
            Assert.Equal("FW 2.1", rptRead.CopySettingsData.FirmwareVersion);
            Assert.Equal(2, rptRead.CopyActivityLog.NumRows);
            Assert.Equal("r1c12", rptRead.CopyActivityLog.NewLogMatrix[1, 12]);
            string[,] aryRow = null;
            Assert.True(rptRead.GetMostRecentActivityLogRow(ref aryRow), rptRead.ErrorMessage);
            // The most recent log row is the first row written, r0c0.
            Assert.Equal("r0c0", aryRow[0, 0]);
            Assert.Equal(new List<string> { "DEV1" }, rptRead.CopyCustomData.ListOfDeviceIDs);
            Directory.Delete(strDir, true);
        }

        [Fact]
        public void ReportWhoseStartingCycleCountIsNoIntegerIsNotImported()
        {
            string strDir = ExcelWorkbookTests.NewFolder();
            // With the en culture and no thousands separator allowed, "1,500" does not parse as an
            // Int32, and the error message quotes the text.
            Report rpt = new Report(MakeSourceReport(strDir, "1,500"));
            Assert.False(rpt.ImportAllData());
            Assert.Contains("Starting Cycle Count string [1,500] did not convert to an Int32", rpt.ErrorMessage);
            Directory.Delete(strDir, true);
        }

        [Fact]
        public void EncryptedReportFileGivesBackItsFieldsAndADamagedFileIsRefused()
        {
            EncryptedReportData data = new EncryptedReportData();
            data.m_strDeviceID = "00A1B2C3D4E5F607"; data.m_strCustomerName = "Acme"; data.m_strLanguage = "English";
            data.m_strToolID = "Tool7"; data.m_strPartName = "PartA"; data.m_strProgramName = "Prog1"; data.m_strLanguageRegion = "United States";
            data.m_strMonitorVersion = "2.1"; data.m_strGUIVersion = "1.7.0"; data.m_strBatteryLevel = "90"; data.m_strPartRevision = string.Empty;
            data.m_strReportNotes = "notes"; data.m_strUser = "Pat"; data.m_strCompany = "Acme Inc";
            data.m_lLastScheduledPMReportCycles = 4000; data.m_lStartingCycleCount = 1500; data.m_lTargetCycleTime = 12; data.m_bQueryReason = true;
            data.m_lNumDataRows = 2; data.m_lNumDataColumns = 2; data.m_str2DArrSessionData = new string[,] { { "DeviceID", "00A1B2C3D4E5F607" }, { "3", "4" } };
            data.m_lNumActivityLogRows = 1; data.m_lNumActivityLogColumns = 2; data.m_str2DArrActivityLog = new string[,] { { "1/2/2024 10:00", "PM done" } };
            data.m_lCustomDataArrayRows = 2; data.m_lCustomDataArrayCols = 1; data.m_str2DCustomDataArray = new string[,] { { "Acme" }, { "Tool7" } };
            SecureDataFile sdfOut = new SecureDataFile();
            sdfOut.ReportData = data;
            Assert.True(sdfOut.MakeEncryptedDataString());
            string strFile = Path.Combine(Path.GetTempPath(), "cve-unit-" + Guid.NewGuid().ToString("N") + ".enc");
            Assert.True(StaticUtilityFunctions.WriteEncryptedStringToFile(sdfOut.EncryptedDataString, strFile), StaticUtilityFunctions.ErrorMessage);

            SecureDataFile sdfIn = new SecureDataFile();
            Assert.True(sdfIn.DecipherEncryptedString(strFile), sdfIn.ErrorMessage);
            EncryptedReportData back = sdfIn.ReportData;
            // An empty part revision comes back as N/A, and the revision reason, never set, as
            // false. The longs carry an L suffix because object elements compare by type as well
            // as value.
            Assert.Equal(new object[] { "00A1B2C3D4E5F607", "Acme", "Tool7", "PartA", "Prog1", "United States", "1.7.0", "N/A", "notes", "Pat", "Acme Inc", 4000L, 1500L, 12L, true, false },
                         new object[] { back.m_strDeviceID, back.m_strCustomerName, back.m_strToolID, back.m_strPartName, back.m_strProgramName, back.m_strLanguageRegion,
                                        back.m_strGUIVersion, back.m_strPartRevision, back.m_strReportNotes, back.m_strUser, back.m_strCompany,
                                        back.m_lLastScheduledPMReportCycles, back.m_lStartingCycleCount, back.m_lTargetCycleTime, back.m_bQueryReason, back.m_bRevisionReason });
            Assert.Equal(data.m_str2DArrSessionData, back.m_str2DArrSessionData);
            Assert.Equal(data.m_str2DArrActivityLog, back.m_str2DArrActivityLog);
            Assert.Equal(data.m_str2DCustomDataArray, back.m_str2DCustomDataArray);

            // Dropping the last five characters damages the stored string; deciphering must fail
            // and show one box with this caption.
            File.WriteAllText(strFile, sdfOut.EncryptedDataString.Substring(0, sdfOut.EncryptedDataString.Length - 5));
            bool bRead = true;
            List<string> lstShown = ClosingMessageBoxes(() => bRead = new SecureDataFile().DecipherEncryptedString(strFile));
            Assert.False(bRead);
            Assert.Equal(new List<string> { "Encrypted Data Block Deconstruction Error" }, lstShown);
            File.Delete(strFile);
        }

        /// <summary>
        /// A report rebuilt from a stored data file copies its stored activity log and custom data (XI.6.cs).
        /// </summary>
        [Fact]
        public void CopyingTheStoredCustomDataKeepsTheStoredActivityLog()
        {
            Excel2007InterfaceClass xi = new Excel2007InterfaceClass();
            string[,] aryLog = { { "1/2/2024", "Start" }, { "1/3/2024", "PM" } }, aryCopy = null;
            // The stored log is posted first, and copying another matrix afterwards must not
            // change it.
            Assert.True(xi.PostStoredActivityLog(aryLog), xi.ErrorMessage);
            Assert.True(xi.TransferStringArraytoAnotherMatrix(new string[,] { { "DEV1" }, { "Tool7" }, { "PartA" } }, ref aryCopy), xi.ErrorMessage);
            Assert.Equal(aryLog, Ui.Get<string[,]>(xi, "StoredEncryptedActivityLog"));
        }

        /// <summary>
        /// The start-up writes the install date and reads it back (HKLM\SOFTWARE\CVe\ID). Mono fixes the
        /// registry's place when it is first used, so this runs the program's code in a child process on a
        /// temporary registry (MONO_REGISTRY_PATH); the sign-on key is not made.
        /// </summary>
        [Fact]
        public void InstallDateWrittenToTheRegistryIsReadBackAsToday()
        {
            string strRegistry = ExcelWorkbookTests.NewFolder(), strScript = Path.Combine(strRegistry, "install-date.csx");
            // The script makes the interface, writes the install date, checks the key and prints
            // the date read back, one value per line.
            File.WriteAllText(strScript, "var x = new Excel2007Interface.Excel2007InterfaceClass(); string d = \"\";\n" +
                "System.Console.WriteLine(x.SetRegistryKeyInstallationDate()); System.Console.WriteLine(x.DoesInstallationDateTimeKeyExist(ref d)); System.Console.WriteLine(d);\n");
            // csharp runs the script with the program's executable referenced through -r.
            ProcessStartInfo psi = new ProcessStartInfo("csharp", "-r:\"" + Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "VisualStudio2010CVeOnDemand.exe") + "\" \"" + strScript + "\"");
            psi.UseShellExecute = false;
            psi.RedirectStandardOutput = true;
            psi.EnvironmentVariables["MONO_REGISTRY_PATH"] = Path.Combine(strRegistry, "registry");
            // LD_PRELOAD is removed so the child does not inherit it from the test runner's
            // environment.
            psi.EnvironmentVariables.Remove("LD_PRELOAD");
            string[] aryLines;
            using (Process p = Process.Start(psi))
            {
                // Empty entries are dropped, so the trailing newline adds no line to compare.
                aryLines = p.StandardOutput.ReadToEnd().Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries);
                p.WaitForExit();
            }
            // The expected date is today's first short-date pattern in the en culture.
            string strToday = DateTime.Now.GetDateTimeFormats('d', CultureInfo.CreateSpecificCulture("en"))[0];
            Assert.Equal(new[] { "DATETIME_KEY_EXISTS", "DATETIME_KEY_EXISTS", strToday }, aryLines);
            // The temporary registry stores keys as lowercase folders; the ID key must exist, and
            // the password key must not.
            Assert.True(Directory.Exists(Path.Combine(strRegistry, "registry/LocalMachine/software/cve/id")));
            Assert.False(Directory.Exists(Path.Combine(strRegistry, "registry/LocalMachine/software/cve/passwordissued")));
            Directory.Delete(strRegistry, true);
        }

        /// <summary>
        /// The start-up closes the program when GetDateDifferenceInDays(install date, today) gives 365 or more.
        /// </summary>
        [Fact]
        public void DaysSinceInstallReachTheYearLimitAndBadDatesAreRefused()
        {
            CultureInfo ci = CultureInfo.CreateSpecificCulture("en");
            string strToday = DateTime.Now.GetDateTimeFormats('d', ci)[0];
            Excel2007InterfaceClass xi = new Excel2007InterfaceClass();
            int iDays = -1;
            // Exactly 365 days back gives 365, the value at which the start-up closes, and 364
            // days back gives 364.
            Assert.True(xi.GetDateDifferenceInDays(DateTime.Now.AddDays(-365).GetDateTimeFormats('d', ci)[0], strToday, ref iDays), xi.ErrorMessage);
            Assert.Equal(365, iDays);
            Assert.True(xi.GetDateDifferenceInDays(DateTime.Now.AddDays(-364).GetDateTimeFormats('d', ci)[0], strToday, ref iDays), xi.ErrorMessage);
            Assert.Equal(364, iDays);

            // A second date earlier than the first gives a negative span, which is refused with
            // this message.
            Assert.False(xi.GetDateDifferenceInDays(strToday, DateTime.Now.AddDays(-1).GetDateTimeFormats('d', ci)[0], ref iDays));
            Assert.Equal("Negative timespan error - date 2 was less than date 1", xi.ErrorMessage);
            // A start date in next year fails as well, and iDays is reset to 0.
            Assert.False(xi.GetDateDifferenceInDays("1/1/" + (DateTime.Now.Year + 1), strToday, ref iDays));
            Assert.Equal(0, iDays);
            // An ISO date string is refused.
            Assert.False(xi.GetDateDifferenceInDays("2020-01-01", strToday, ref iDays));
        }
    }
}
