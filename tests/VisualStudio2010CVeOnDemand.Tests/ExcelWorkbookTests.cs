/*
 * Drives the static ExcelFunctions workbook API against copies of ReportTemplate.xls. The tests
 * write cells and a data block, save the book and a PDF, reopen it and read the values back, check
 * the refusal messages for an unknown sheet or a missing file, and check how the registered Excel
 * version is classified. A workbook is named by the int index that OpenWorkBook sets through its
 * ref argument, and each later call takes that index until CloseWorkBook. Each call returns false
 * on failure and leaves its reason in ExcelFunctions.ErrorMessage, which the assertions print.
 */
using System;
using System.IO;
using Excel2007Interface;
using Xunit;

namespace VisualStudio2010CVeOnDemand.Tests
{
    /// <summary>
    /// The program's workbook code (ExcelFunctions) on files made from the report template.
    /// </summary>
    public class ExcelWorkbookTests
    {
        /// <summary>
        /// Copies the template from the test output directory into the given folder, so saves never
        /// touch the shipped file.
        /// </summary>
        internal static string TemplateCopy(string strDir)
        {
            string strCopy = Path.Combine(strDir, "template.xls");
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ReportTemplate.xls"), strCopy);
            return strCopy;
        }

        internal static string NewFolder()
        {
            // The GUID in "N" form (32 hex digits, no hyphens) gives each test its own folder
            // under the temp path, which the test deletes with Directory.Delete when it ends.
            string strDir = Path.Combine(Path.GetTempPath(), "cve-unit-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(strDir);
            return strDir;
        }

        [Fact]
        public void CellsWrittenAndSavedAreReadBackAfterReopening()
        {
            string strDir = NewFolder();
            string strSaved = Path.Combine(strDir, "saved.xls"), strPdf = Path.Combine(strDir, "saved.pdf");
            int i = -1;
            Assert.True(ExcelFunctions.InitializeApplicationInstance(), ExcelFunctions.ErrorMessage);
            Assert.True(ExcelFunctions.OpenWorkBook(TemplateCopy(strDir), ref i), ExcelFunctions.ErrorMessage);
            Assert.True(ExcelFunctions.WriteStringToSingleCell(i, "Settings", "Tool 9", "B23"), ExcelFunctions.ErrorMessage);
            Assert.True(ExcelFunctions.WriteDataArray(i, "Data", new string[,] { { "DeviceID", "D1" }, { "7", "8" } }, "A", "B", 1, 2, 2), ExcelFunctions.ErrorMessage);
            // SaveDocuments writes the workbook and a PDF from the same index; the PDF is checked
            // by its "%PDF" header after the book is closed.
            Assert.True(ExcelFunctions.SaveDocuments(i, strSaved, strPdf), ExcelFunctions.ErrorMessage);
            Assert.True(ExcelFunctions.CloseWorkBook(i), ExcelFunctions.ErrorMessage);
            Assert.StartsWith("%PDF", File.ReadAllText(strPdf));

            // i is passed again and receives the index of the reopened saved copy.
            Assert.True(ExcelFunctions.OpenWorkBook(strSaved, ref i), ExcelFunctions.ErrorMessage);
            string strValue = null;
            Assert.True(ExcelFunctions.ReadSingleCell(i, "Settings", "B23", ref strValue), ExcelFunctions.ErrorMessage);
            Assert.Equal("Tool 9", strValue);
            Assert.True(ExcelFunctions.ReadSingleCell(i, "Settings", "B31", ref strValue), ExcelFunctions.ErrorMessage);
            // A cell that holds nothing reads back as the text EMPTYCELL, not as an empty string
            // or null.
            Assert.Equal("EMPTYCELL", strValue);
            string[,] aryData = new string[2, 2];
            // The 2 by 2 block written to columns A and B of Data comes back with the same rows
            // and columns.
            Assert.True(ExcelFunctions.ReadDataArray(i, "Data", ref aryData, "A", "B", 1, 2, 2), ExcelFunctions.ErrorMessage);
            Assert.Equal(new string[,] { { "DeviceID", "D1" }, { "7", "8" } }, aryData);
            Assert.True(ExcelFunctions.CloseWorkBook(i), ExcelFunctions.ErrorMessage);
            Directory.Delete(strDir, true);
        }

        [Fact]
        public void UnknownSheetOrMissingFileIsRefusedWithTheCodesMessage()
        {
            string strDir = NewFolder();
            int i = -1;
            string strValue = "unchanged";
            Assert.True(ExcelFunctions.InitializeApplicationInstance(), ExcelFunctions.ErrorMessage);
            Assert.True(ExcelFunctions.OpenWorkBook(TemplateCopy(strDir), ref i), ExcelFunctions.ErrorMessage);

            // A failed read leaves the ref value as it was, and the read and write calls word
            // their messages differently, so each message is checked on its own.
            Assert.False(ExcelFunctions.ReadSingleCell(i, "No Such Sheet", "A1", ref strValue));
            Assert.Equal("Read Single Cell Error: Unable to access worksheet [No Such Sheet]", ExcelFunctions.ErrorMessage);
            Assert.Equal("unchanged", strValue);
            Assert.False(ExcelFunctions.WriteStringToSingleCell(i, "No Such Sheet", "x", "A1"));
            Assert.StartsWith("Error encountered while attempting to access worksheet No Such Sheet", ExcelFunctions.ErrorMessage);
            Assert.True(ExcelFunctions.CloseWorkBook(i), ExcelFunctions.ErrorMessage);

            string strMissing = Path.Combine(strDir, "missing.xls");
            // A missing path is refused with a message that quotes the full path.
            Assert.False(ExcelFunctions.OpenWorkBook(strMissing, ref i));
            Assert.Equal("File: " + strMissing + " does not exist", ExcelFunctions.ErrorMessage);
            Directory.Delete(strDir, true);
        }

        /// <summary>
        /// HasVBProject (and so the VBA removal before a report is saved) takes its branch from this.
        /// </summary>
        [Fact]
        public void RegisteredExcelIsSeenAsExcel2010()
        {
            int iVersion = -1;
            Assert.True(ExcelFunctions.GetExcelVersion(ref iVersion), ExcelFunctions.ErrorMessage);
            // GetExcelVersion gives 4 through its ref argument for this installation, and the
            // instance method on Excel2007InterfaceClass returns EXCEL_2010 for the same one.
            Assert.Equal(4, iVersion);
            Assert.Equal(ExcelVersionValues.EXCEL_2010, new Excel2007InterfaceClass().GetExcelVersion());
        }

        /// <summary>
        /// Excel 2013 and 2016 (and later, which register as 16) take HasVBProject's Excel 2007-and-later branch.
        /// </summary>
        [Fact]
        public void RegisteredExcel2013Or2016IsSeenAsExcel2010OrLater()
        {
            // Overwrites the default value of Excel.Application\CurVer under HKEY_CLASSES_ROOT
            // with each later version name; GetExcelVersion must still give 4 for both.
            Microsoft.Win32.RegistryKey rKey = Microsoft.Win32.Registry.ClassesRoot.CreateSubKey(@"Excel.Application\CurVer");
            try
            {
                foreach (string strCurVer in new[] { "Excel.Application.15", "Excel.Application.16" })
                {
                    rKey.SetValue("", strCurVer);
                    int iVersion = -1;
                    Assert.True(ExcelFunctions.GetExcelVersion(ref iVersion), ExcelFunctions.ErrorMessage);
                    Assert.Equal(4, iVersion);
                }
            }
            finally
            {
                // Puts back Excel.Application.14 even when an assertion fails, so the key is not
                // left at a later version for other tests.
                rKey.SetValue("", "Excel.Application.14");
                rKey.Close();
            }
        }
    }
}
