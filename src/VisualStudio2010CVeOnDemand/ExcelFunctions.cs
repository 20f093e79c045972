using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Reflection;
using Microsoft.Office.Interop.Excel;
using Excel = Microsoft.Office.Interop.Excel;
using System.Text.RegularExpressions;

using System.Security;
using System.Windows.Forms;

using System.Runtime.InteropServices;
using Microsoft.Win32;

namespace VisualStudio2010CVeOnDemand
{
    /// <summary>
    /// Wraps a single shared Excel instance and a fixed table of 100 workbook slots. Callers refer
    /// to workbooks only by slot index. Failures return false and leave the reason in ErrorMessage.
    /// </summary>
    internal static class ExcelFunctions
    {
        /// <summary>
        ///  Main Excel Application object. Internal static declaration
        /// </summary>
        static Excel.Application excelApp = null;

        /// <summary>
        /// Holds the internal error message string. Should be accessed using the property ErrorMessage
        /// </summary>
        static string m_strErrorMessage = string.Empty;

        /// <summary>
        /// Holds the internal workbook objects. Should be accessed only through the declared functions in this class.
        /// </summary>
        static Excel.Workbook[] m_arrWorkBooks = new Excel.Workbook[100];

        /// <summary>
        /// Holds current index value for Workbook array
        /// </summary>
        static int      m_iWorkBookIndex    =   0;

        /// <summary>
        ///  Create global excelApplication
        /// </summary>
        /// <returns></returns>
        public static bool InitializeApplicationInstance()
        {
            try
            {
                if (excelApp == null)
                {
                    excelApp = new Excel.Application();
                    // Stops keyboard and mouse input from reaching the automated Excel instance.
                    excelApp.Interactive = false;
                }

                // Clear the Excel WorkBook buffer
                for (int i = 0; i < 100; i++)
                {
                    // Only nulls the slots. Workbooks still open in them are neither closed nor
                    // released here.
                    m_arrWorkBooks[i] = null;
                }
            }
            catch (Exception ex)
            {
                m_strErrorMessage = ex.Message;
                return false;
            }
            return true;
        }

        #region WorkBook Open/Close

        /// <summary>
        /// The index is not range-checked, so values outside 0..99 throw.
        /// </summary>
        public static bool IsWorkBookObjectValid (int iWorkBookIndex)
        {
            if (m_arrWorkBooks[iWorkBookIndex] == null)
                return false;
            return true;
        }

        /// <summary>
        /// Find first available workbook index location to place in an openend workbook
        /// </summary>
        /// <returns>Index into Global Workbook array</returns>
        static int GetNextIndexNumber()
        {
            // Returns the first empty slot, so slots freed by CloseWorkBook are reused. Returns -1
            // when all 100 are in use.
            for (int i = 0; i < 100; i++)
            {
                if (m_arrWorkBooks[i] == null)
                    return i;
            }
            return -1;
        }

        /// <summary>
        ///  Open a workbook in global workbook array.
        /// </summary>
        /// <param name="strFilePath"> Complete path to excel file to be opened</param>
        /// <param name="iWorkBookIndex"> Out reference value for Location of WorkBook in Global Array of Workbooks</param>
        /// <returns>TRUE on success, FALSE on failure</returns>
        public static bool OpenWorkBook(string strFilePath, ref int iWorkBookIndex)
        {
            if (strFilePath == null)
            {
                m_strErrorMessage = "Null file Path Error";
                return false;
            }
            // Check File Info for existence. Prevent exceptions from occuring that may go unhandled
            FileInfo fInfo = null;
            try
            {
                // The FileInfo constructor throws on malformed paths, so it is guarded before
                // Exists is checked.
                fInfo = new FileInfo(strFilePath);
            }
            catch (Exception ex)
            {
                m_strErrorMessage = ex.Message;
                return false;
            }

            // PATH Verification of the existence of the Excel input file
            if (fInfo.Exists == false)
            {
                m_strErrorMessage = "File: " + strFilePath + " does not exist";
                return false;
            }

            // Extract WorkBooks collection and open the excel input file
            try
            {
                m_iWorkBookIndex = GetNextIndexNumber();
                if (m_iWorkBookIndex >= 0)
                {
                    // Missing.Value lets Excel use its defaults for every optional Open parameter.
                    // FullName passes an absolute path.
                    m_arrWorkBooks[m_iWorkBookIndex] = excelApp.Workbooks.Open(fInfo.FullName,
                                               System.Reflection.Missing.Value,
                                               System.Reflection.Missing.Value,
                                               System.Reflection.Missing.Value,
                                               System.Reflection.Missing.Value,
                                               System.Reflection.Missing.Value,
                                               System.Reflection.Missing.Value,
                                               System.Reflection.Missing.Value,
                                               System.Reflection.Missing.Value,
                                               System.Reflection.Missing.Value,
                                               System.Reflection.Missing.Value,
                                               System.Reflection.Missing.Value,
                                               System.Reflection.Missing.Value,
                                               System.Reflection.Missing.Value,
                                               System.Reflection.Missing.Value);
                           
                }
                else
                {
                    m_strErrorMessage = "OpenWorkBook Error: No free workbook instances available";
                    return false;
                }
            }
            catch (Exception ex)
            {
                m_strErrorMessage = "Workbook open error: " + ex.Message;
                return false;
            }

            // Set the output argument
            iWorkBookIndex = m_iWorkBookIndex++;
            return true;
        }

        #endregion


        // ------------------- Worksheet nd Range View and Modify --------------------------------------

        #region WorkSheet Methods

        /// <summary>
        ///  Return Sheet Object from a Wook Book object
        /// </summary>
        /// <param name="iWorkBookIndex">Workbook array index</param>
        /// <param name="wkSheet"> Reference of Worksheet object</param>
        /// <param name="strSheetName"> Worksheet Name</param>
        /// <returns></returns>
        public static bool AccessWorkSheet (int iWorkBookIndex, ref Excel.Worksheet wkSheet, string strSheetName)
        {
            try
            {
                // An unknown sheet name or an empty slot throws, and both are reported as false.
                wkSheet =  (Excel.Worksheet) m_arrWorkBooks[iWorkBookIndex].Sheets[strSheetName];
            }
            catch (Exception  ex)
            {
                m_strErrorMessage = "Error encountered while attempting to access worksheet " + strSheetName + ":" + ex.Message;
                return false;
            }

            return true;
        }

        /// <summary>
        /// DataArray must be allocated with at least iNumRows rows and iNumCols columns. For
        /// example, columns "A" to "D", iStartRow 2 and iNumRows 3 read A2:D2 through A4:D4 into
        /// DataArray rows 0 to 2.
        /// </summary>
        public static bool ReadDataArray(int iWorkBookIndex, string strWorkSheetName, ref string[,] DataArray, 
                                                       string strStartCol, string strEndCol, 
                                                       int iStartRow,  int iNumRows, int iNumCols)
        {

            string[] rowArray = null;

            try
            {
                Excel.Worksheet wkSheet = null;
                // Locate Worksheet
                if (AccessWorkSheet (iWorkBookIndex, ref wkSheet, strWorkSheetName) == false)
                {
                    m_strErrorMessage = "Read Data Array Error: Unable to access worksheet [" + strWorkSheetName + "]";
                    return false;
                }
                try
                {
                    for (int i = iStartRow; i < iStartRow + iNumRows; i++)
                    {
                        // Value2 of a multi-cell range is an array. A range of one cell yields a
                        // scalar, so this cast throws and the call returns false.
                        Array aryRow = (Array)wkSheet.get_Range(strStartCol + i.ToString(), strEndCol + i.ToString()).Cells.Value2;
                        rowArray = StaticUtilityFunctions.ConvertToStringArray(aryRow);

                        for (int j = 0; j < iNumCols; j++)
                        {
                            // rowArray must hold at least iNumCols entries, or the index error
                            // ends the read with false.
                            DataArray[i-iStartRow, j] = rowArray[j];
                        }
                    }
                }
                catch (Exception ex)
                {
                    m_strErrorMessage = "Read Data Array Error: " + ex.Message;
                    ReleaseWorkSheetObject(ref wkSheet);
                    return false;
                }

                //  Clean Up
                ReleaseWorkSheetObject(ref wkSheet);
            }
            catch (Exception ex)
            {
                m_strErrorMessage = "Read Data Array Error: " + ex.Message;
                return false;
            }

            return true;
        }

        /// <summary>
        /// Mirror of ReadDataArray: writes DataArray's first iNumRows rows and iNumCols columns into
        /// the worksheet row by row, from strStartCol to strEndCol starting at iStartRow.
        /// </summary>
        public static bool WriteDataArray(int iWorkBookIndex, string strWorkSheetName, string[,] DataArray,
                                          string strStartCol, string strEndCol,
                                          int iStartRow, int iNumRows, int iNumCols)
        {
            Excel.Worksheet wkSheet = null;
            try
            {
                if (AccessWorkSheet(iWorkBookIndex, ref wkSheet, strWorkSheetName) == false)
                {
                    m_strErrorMessage = "Write Data Array Error: Unable to access worksheet [" + strWorkSheetName + "]";
                    return false;
                }
                for (int i = iStartRow; i < iStartRow + iNumRows; i++)
                {
                    // Value2 takes a two-dimensional array shaped [rows, columns], so each row is
                    // sent as a 1 x iNumCols block. Cells of the range beyond iNumCols are filled
                    // by Excel with #N/A.
                    string[,] rowArray = new string[1, iNumCols];
                    for (int j = 0; j < iNumCols; j++)
                    {
                        rowArray[0, j] = DataArray[i - iStartRow, j];
                    }
                    wkSheet.get_Range(strStartCol + i.ToString(), strEndCol + i.ToString()).Cells.Value2 = rowArray;
                }
            }
            catch (Exception ex)
            {
                m_strErrorMessage = "Write Data Array Error: " + ex.Message;
                ReleaseWorkSheetObject(ref wkSheet);
                return false;
            }

            //  Clean Up
            ReleaseWorkSheetObject(ref wkSheet);
            return true;
        }



        /// <summary>
        /// Discover number of rows in a column.
        /// </summary>
        /// <param name="iWorkBookIndex"> Index into Excel Workbook Global Array</param>
        /// <param name="strWorkSheetName"> Name of Worksheet in WorkBook</param>
        /// <param name="strStartCol"> Colum in which rows will be counted</param>
        /// <param name="iStartRow"> Initial starting row</param>
        /// <param name="strKeyString"> Key string that when encountered as the value of a cell counting will stop</param>
        /// <param name="iNumRows"> Total number of rows counted on success</param>
        /// <returns></returns>
        public static bool DiscoverNumberOfRows (int iWorkBookIndex, string strWorkSheetName,
                                                         string strStartCol, int iStartRow,
                                                         string strKeyString, ref int iNumRows)
        {
            try
            {
                // Start value that lets the first pass enter the loop. Only a key equal to this
                // string would skip it.
                string strRowFieldValue = "-134-2256";
                iNumRows = 0;
                // The count includes the row holding the key. Starting at row 5 with the key in
                // row 7 gives iNumRows = 3.
                for (int row = iStartRow; row < 65535 && strRowFieldValue.Trim() != strKeyString; row++)
                {
                    iNumRows = iNumRows + 1;
                    // An empty cell reads as "EMPTYCELL", so that key stops at the first blank
                    // cell.
                    if (ReadSingleCell(iWorkBookIndex, strWorkSheetName, (strStartCol + row.ToString()), ref strRowFieldValue) == false)
                    {
                        m_strErrorMessage = "DiscoverNumberOfRows Error: " + m_strErrorMessage;
                        return false;
                    }
                }
                // The loop ended on the row limit instead of on the key.
                if (strRowFieldValue.Trim() != strKeyString)
                {
                    m_strErrorMessage = "DiscoverNumberOfRows Error: Search exceeded 65535 row maximum limit";
                    return false;
                }
            }
            catch (Exception ex)
            {
                m_strErrorMessage = "DiscoverNumberOfRows Error: " + ex.Message;
                return false;
            }
            return true;
        }

        /// <summary>
        /// Discover number of Columns in a Row
        /// </summary>
        /// <param name="iWorkBookIndex"> Index into Excel Workbook Global Array</param>
        /// <param name="strWorkSheetName"> Name of Worksheet in WorkBook</param>
        /// <param name="iRow"> Row In Which  Columns will be counted</param>
        /// <param name="strKeyString"> Key string that when encountered as the value of a cell counting will stop</param>
        /// <param name="iNumCols"> Total number of columns counted on success</param>
        /// <returns></returns>
        public static bool DiscoverNumberOfCols (int iWorkBookIndex, string strWorkSheetName,
                                                         int iRow, 
                                                         string strKeyString, ref int iNumCols)
        {
            try
            {
                string strRowFieldValue = "-134-2256";
                iNumCols = 0;
                // Same scheme as DiscoverNumberOfRows across row iRow, starting at column 1. The
                // count includes the key cell.
                for (int col = 1; col < 65535 && strRowFieldValue.Trim() != strKeyString; col++)
                {
                    iNumCols = iNumCols + 1;
                    if (ReadSingleCell(iWorkBookIndex, strWorkSheetName, 
                                       (StaticUtilityFunctions.GetLastExcelColumn(col) + iRow.ToString()), ref strRowFieldValue) == false)
                    {
                        m_strErrorMessage = "DiscoverNumberOfCols Error: " + m_strErrorMessage;
                        return false;
                    }
                }

                if (iNumCols >= 65535)
                {
                    m_strErrorMessage = "DiscoverNumberOfCols Error: Search exceeded 65535 col maximum limit";
                    return false;
                }
            }
            catch (Exception ex)
            {
                m_strErrorMessage = "DiscoverNumberOfCols Error: " + ex.Message;
                return false;
            }
            return true;
        }


        /// <summary>
        /// Default Protection of Workbok 
        /// </summary>
        /// <param name="iWorkBookIndex"></param>
        /// <returns></returns>
        public static bool ProtectWorkBook(int iWorkBookIndex)
        {
            // Sheets are protected in this order, and the first failure stops the sequence. Sheets
            // already done stay protected. All five sheet names must exist.
            try
            {
                // Graph Sheet Protection
                if (ProtectWorkSheet(iWorkBookIndex, "Graph", "A1", "X30") == false)
                {
                    m_strErrorMessage = "ProtectWorkBook-Graph Error: " + m_strErrorMessage;
                    return false;
                }

                // Activity Log Sheet Protection
                if (ProtectWorkSheet(iWorkBookIndex, "Activity Log", string.Empty, string.Empty) == false)
                {
                    m_strErrorMessage = "ProtectWorkBook-Activity Log Error: " + m_strErrorMessage;
                    return false;
                }

                // Calculations Sheet Protection
                if (ProtectWorkSheet(iWorkBookIndex, "Calculations", string.Empty, string.Empty) == false)
                {
                    m_strErrorMessage = "ProtectWorkBook-Calculations Error: " + m_strErrorMessage;
                    return false;
                }

                // Settings Sheet Protection
                if (ProtectWorkSheet(iWorkBookIndex, "Settings", string.Empty, string.Empty) == false)
                {
                    m_strErrorMessage = "ProtectWorkBook-Settings Error: " + m_strErrorMessage;
                    return false;
                }

                // Data Sheet Protection
                if (ProtectWorkSheet(iWorkBookIndex, "Data", string.Empty, string.Empty) == false)
                {
                    m_strErrorMessage = "ProtectWorkBook-Data Error: " + m_strErrorMessage;
                    return false;
                }

            }
            catch (Exception ex)
            {
                m_strErrorMessage = "ProtectWorkBook Error: " + ex.Message;
                return false;
            }
            return true;
        }

        /// <summary>
        /// Set Protection of Worksheet
        /// </summary>
        /// <param name="iWorkBookIndex">Index into workbook array (global)</param>
        /// <param name="strWorkSheetName">Worksheet name</param>
        /// <param name="upperLeft">Range Start</param>
        /// <param name="lowerRight">Range End</param>
        /// <returns></returns>
        public static bool ProtectWorkSheet(int iWorkBookIndex, string strWorkSheetName, string upperLeft, string lowerRight)
        {
            Excel.Worksheet wkSheet = null;
            Excel.Range     wkRange = null;
            
            try
            {
                // Get the WorkSheet
                wkSheet = (Excel.Worksheet) m_arrWorkBooks[iWorkBookIndex].Sheets[strWorkSheetName];
                // Empty corners skip the explicit lock but still protect the sheet. Only "Graph"
                // is given a range.
                if (upperLeft != string.Empty && lowerRight != string.Empty)
                {
                    // Configure the range
                    wkRange = wkSheet.get_Range(upperLeft, lowerRight);
                    wkRange.Locked = true;
                }

                // The arguments are the password, then DrawingObjects, Contents and Scenarios set
                // to true. UserInterfaceOnly is false, so macros are blocked as well, and every
                // Allow* option is false.
                wkSheet.Protect("SHEET_PROTECTION_PASSWORD", true, true, true, false, false, false, false,
                                false, false, false, false, false, false, false, false);
                // ReleaseRangeObject ignores a null range, so this also holds when no range was
                // set.
                ReleaseRangeObject(ref wkRange);
                ReleaseWorkSheetObject(ref wkSheet);
            }
            catch (Exception ex)
            {
                m_strErrorMessage = "Protect WorkSheet [" + strWorkSheetName + "] error " + ex.Message;
                return false;
            }
            return true;
        }

        #endregion

        #region Single Cell Read/Write

        /// <summary>
        /// Write a string into a single cell in a worksheet
        /// </summary>
        /// <param name="iWorkBookIndex">Index Value for WorkBook global array</param>
        /// <param name="strSheetName"> Name of Worksheet in a WorkBook</param>
        /// <param name="strValue"> Value of string to write in a cell</param>
        /// <param name="strValueLocation"> Column Row ( Ex. "A23" ) location for strValue to be written into</param>
        /// <returns></returns>
        public static bool WriteStringToSingleCell(int iWorkBookIndex, string strSheetName, string strValue, string strValueLocation)
        {
            if (strValueLocation == null)
            {
                m_strErrorMessage = "Error: Null Location string";
                return false;
            }
            if (strValue == null)
            {
                m_strErrorMessage = "Error: null value string";
                return false;
            }

            // Checked before the sheet lookup so that an empty slot gets its own message.
            if (m_arrWorkBooks[iWorkBookIndex] == null)
            {
                m_strErrorMessage = "Error: null WorkBook object. Cannot write to a null object";
                return false;
            }

            // Take Object References From COM allocations and place in garbage collected references
            Excel.Worksheet workSheet = null;
            Excel.Range eRng = null;
            try
            {
                if (AccessWorkSheet(iWorkBookIndex, ref workSheet, strSheetName) == true)
                {
                    // Configure the range
                    try
                    {
                        eRng = workSheet.get_Range(strValueLocation, strValueLocation);
                    }
                    catch (Exception Exc)
                    {
                        m_strErrorMessage = Exc.Message;
                        return false;
                    }
                    eRng.Value2 = strValue;
                    // Locking only takes effect once the sheet is protected, for example by
                    // ProtectWorkSheet.
                    eRng.Locked = true;

                    // Clean Up
                    ReleaseRangeObject(ref eRng);
                    ReleaseWorkSheetObject(ref workSheet);
                }
                else
                {
                    ReleaseRangeObject(ref eRng);
                    ReleaseWorkSheetObject(ref workSheet);
                    return false;
                }
            }
            catch (Exception Exc)
            {
                m_strErrorMessage = "Write String To Single Cell Error " + Exc.Message;
                return false;
            }

            return true;
        }

        /// <summary>
        /// Read data from a single cell in a worksheet. The worksheet must be within a workbook object that already resides
        /// in the global workbook object array identified by the passed in iWorkBookIndex parameter.
        /// </summary>
        /// <param name="iWorkBookIndex">Index Value of Workbook on the global workbook array</param>
        /// <param name="strWorkSheetName">Name of a valid worksheet</param>
        /// <param name="strLocation">Cell identifier ie. Column Row. EX: A25</param>
        /// <param name="strValue"> Reference for holding string value of cell location passed in. EMPTYCELL is
        /// returned if passed in cell location strings object value evaluates to null.</param>
        /// <returns></returns>
        public static bool ReadSingleCell(int iWorkBookIndex, string strWorkSheetName, string strLocation, ref string strValue)
        {
            // Returns true for empty cells, with strValue set to "EMPTYCELL". Callers that compare
            // against a key rely on this.
            Excel.Worksheet     workSheet   =   null;
            object              eRng=null;

            // Get handle to the Worksheet Object
            if (AccessWorkSheet(iWorkBookIndex, ref workSheet, strWorkSheetName) == false)
            {
                m_strErrorMessage = "Read Single Cell Error: Unable to access worksheet [" + strWorkSheetName + "]";
                ReleaseWorkSheetObject(ref workSheet);
                return false;
            }

            // Get Data out
            try
            {
                // get_Value, unlike Value2, returns date cells as DateTime. ToString then formats
                // them with the current culture.
                eRng = workSheet.get_Range(strLocation, strLocation).get_Value(Missing.Value);
                if (eRng == null)
                {
                    strValue = "EMPTYCELL";
                    ReleaseWorkSheetObject(ref workSheet);
                    return true;
                }
                strValue = eRng.ToString();

                // Clean Up 
                ReleaseWorkSheetObject(ref workSheet);
            }
            catch (Exception ex)
            {
                m_strErrorMessage = "Read Single Cell Error: " + ex.Message;
                ReleaseWorkSheetObject(ref workSheet);
                return false;
            }
            return true;
        }

        #endregion

        /// <summary>
        /// Release COM Link to the Worksheet Object
        /// </summary>
        /// <param name="wkSheet"></param>
        /// <returns></returns>
        public static bool ReleaseWorkSheetObject (ref Excel.Worksheet wkSheet)
        {
            // Does not null the caller's variable. It must not be used after this call.
            try
            {
                if (wkSheet != null)
                    releaseObject (wkSheet);
            }
            catch (Exception Exc)
            {
                m_strErrorMessage = "Release Worksheet Error: " + Exc.Message;
                return false;
            }
            return true;
        }

        /// <summary>
        /// Release COM link to the Range Object
        /// </summary>
        /// <param name="eRng"></param>
        /// <returns></returns>
        public static bool ReleaseRangeObject (ref Excel.Range eRng)
        {
            try
            {
                if (eRng != null)
                    releaseObject (eRng);
            }
            catch (Exception Exc)
            {
                m_strErrorMessage = "Release Worksheet Error: " + Exc.Message;
                return false;
            }
            return true;
        }

        /// <summary>
        ///  Write all changes and additions to individual workbook object to excel file
        /// </summary>
        /// <param name="iWkBookIndex"> Index into WorkBook Global Array</param>
        /// <param name="strExcelWorkBookFilePath"></param>
        /// <param name="strPDFFilePath"></param>
        /// <returns></returns>
        public static bool SaveWorkBook(int iWkBookIndex, ref string strExcelWorkBookFilePath, ref string strPDFFilePath)
        {
            FileInfo fInfo;
            try
            {
                fInfo = new FileInfo(strExcelWorkBookFilePath);
            }
            catch (Exception ex)
            {
                m_strErrorMessage = "File : [" + strExcelWorkBookFilePath + "] File Info Error: " + ex.Message;
                return false;
            }

            DateTime rightNow = DateTime.Now;
            string strFileExtension = fInfo.Name;
            // A file name without a dot makes ipos -1, and Substring throws outside any try block.
            int ipos = strFileExtension.LastIndexOf(".");
            string strFileBaseName = strFileExtension.Substring(0, ipos);
            // The suffix is day_month_year_hour_minute_second with no zero padding.
            string strDateTime = strFileBaseName + "_" + rightNow.Day.ToString() +
                                               "_" + rightNow.Month.ToString() +
                                               "_" + rightNow.Year.ToString() +
                                               "_" + rightNow.Hour.ToString() +
                                               "_" + rightNow.Minute.ToString() +
                                               "_" + rightNow.Second.ToString();

            // Generate Excel File Path
            strExcelWorkBookFilePath = fInfo.DirectoryName + @"\" + strDateTime + ".xls";
            // The extension is always .xls, whatever the source file's extension was.
            strPDFFilePath = fInfo.DirectoryName + @"\" + strDateTime + ".pdf";
            try
            {
                m_arrWorkBooks[iWkBookIndex].SaveAs(strExcelWorkBookFilePath,
                                               Missing.Value, Missing.Value, Missing.Value,
                                               Missing.Value, Missing.Value, Excel.XlSaveAsAccessMode.xlNoChange,
                                               Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value);
            }
            catch (Exception ex)
            {
                m_strErrorMessage = "Error Saving Workbook: [" + strExcelWorkBookFilePath + "] " + ex.Message;
                return false;
            }
            return true;
        }

        /// <summary>
        /// Saves the workbook to strExcelWorkBookFilePath and exports it as a PDF to strPDFFilePath,
        /// the two paths SaveWorkBook gives.
        /// </summary>
        public static bool SaveDocuments(int iWkBookIndex, string strExcelWorkBookFilePath, string strPDFFilePath)
        {
            try
            {
                m_arrWorkBooks[iWkBookIndex].SaveAs(strExcelWorkBookFilePath,
                                               Missing.Value, Missing.Value, Missing.Value,
                                               Missing.Value, Missing.Value, Excel.XlSaveAsAccessMode.xlNoChange,
                                               Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value);
            }
            catch (Exception ex)
            {
                m_strErrorMessage = "Error Saving Workbook: [" + strExcelWorkBookFilePath + "] " + ex.Message;
                return false;
            }
            try
            {
                m_arrWorkBooks[iWkBookIndex].ExportAsFixedFormat(Excel.XlFixedFormatType.xlTypePDF, strPDFFilePath);
            }
            catch (Exception ex)
            {
                m_strErrorMessage = "Error Saving PDF: [" + strPDFFilePath + "] " + ex.Message;
                return false;
            }
            return true;
        }

        /// <summary>
        /// Close a report workbook without saving and release its COM object
        /// </summary>
        /// <param name="iWorkBookIndex"></param>
        /// <returns></returns>
        static bool CloseReportWorkbook(int iWorkBookIndex)
        {
            try
            {
                // Passing false closes the workbook and discards unsaved changes. An empty slot
                // throws here and is reported as false.
                m_arrWorkBooks[iWorkBookIndex].Close(false, null, null);
                if (m_arrWorkBooks[iWorkBookIndex] != null)
                {
                    releaseObject(m_arrWorkBooks[iWorkBookIndex]);
                    m_arrWorkBooks[iWorkBookIndex] = null;
                }
            }
            catch (Exception ex)
            {
                m_strErrorMessage = "Workbook Closure Error: " + ex.Message;
                // Clean Up
                if (m_arrWorkBooks[iWorkBookIndex] != null)
                {
                    releaseObject(m_arrWorkBooks[iWorkBookIndex]);
                    m_arrWorkBooks[iWorkBookIndex] = null;
                }
                return false;
            }
            return true;
        }

        /// <summary>
        /// Close and release workbooks that no longer need to be open
        /// </summary>
        /// <param name="iWorkBookIndex">Index into global Workbook array</param>
        /// <returns>TRUE on success, FALSE on failure</returns>
        public static bool CloseWorkBook (int iWorkBookIndex)
        {
            // An empty slot is a no-op that returns true. Closing frees the slot for
            // GetNextIndexNumber.
            if (m_arrWorkBooks[iWorkBookIndex] != null)
            {
                try
                {
                    m_arrWorkBooks[iWorkBookIndex].Close(false, null, null);
                    releaseObject(m_arrWorkBooks[iWorkBookIndex]);
                    m_arrWorkBooks[iWorkBookIndex] = null;
                }
                catch (Exception ex)
                {
                    m_strErrorMessage = "Close Workbook Error: " + ex.Message;
                    // Clean Up
                    releaseObject(m_arrWorkBooks[iWorkBookIndex]);
                    m_arrWorkBooks[iWorkBookIndex] = null;
                    return false;
                }
            }
            return true;
        }

        public static bool ExitApplicationInstance()
        {
            string strError = string.Empty;
            try
            {
                if (excelApp != null)
                {
                    // Quit comes before the release. If the release fails, excelApp is kept and
                    // false is returned.
                    excelApp.Quit();
                }

                if (excelApp != null)
                {
                    if (releaseObject(excelApp) == false)
                    {
                        strError = m_strErrorMessage;
                        m_strErrorMessage = "Release global excel Application object Error: " + strError;
                        return false;
                    }
                    excelApp = null;
                }
            }
            catch (Exception ex)
            {
                m_strErrorMessage = "Unable to quit excel Application instance: " + ex.Message;
                return false;
            }
            return true;
        }

        /// <summary>
        /// Release passed in object reference
        /// </summary>
        /// <param name="obj">Object reference to a COM object</param>
        /// <returns></returns>
        public static bool releaseObject(object obj)
        {
            // ReleaseComObject decrements the wrapper count once. Setting obj to null affects only
            // this local, so callers clear their own references.
            bool bRet = true;
            try
            {
                if (System.Runtime.InteropServices.Marshal.IsComObject(obj))
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(obj);
                obj = null;
            }
            catch (Exception ex)
            {
                m_strErrorMessage = "Release COM Object Error: " + ex.Message;
                obj = null;
                bRet = false;
            }
            finally
            {
                // Runs on every release, success or failure.
                GC.Collect();
            }
            return bRet;
        }

        /// <summary>
        ///  Readonly public property to get the internal error message string
        /// </summary>
        public static string ErrorMessage
        {
            get { return m_strErrorMessage; }
        }

        /// <summary>
        ///  This function runs a macro in the excel application instance. Errors are ignored.
        /// </summary>
        /// <param name="oRunArgs"></param>
        public static void RunMacro(Object[] oRunArgs)
        {
            // Get handle to the public excelApp object in this C# wrapper
            object o = excelApp;
            // Late-bound call to Application.Run: oRunArgs[0] is the macro name and the rest are
            // its arguments. Failures are swallowed and ErrorMessage is left unchanged.
            try
            {
                // Run the Excel Macro
                o.GetType().InvokeMember("Run",
                                          BindingFlags.InvokeMethod,
                                          null, o, oRunArgs);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Return the excel version given a key. If key does not exist in the registry then workbooks do not have
        /// a vba project
        /// </summary>
        /// <param name="iExcelVersion">1, 2,3 ,4 if version key exists (4 for Excel 2010 and later: 14, 15, 16), -1 on error</param>
        /// <returns></returns>
        public static bool GetExcelVersion(ref int iExcelVersion)
        {
            // Key
            string strKey = @"Excel.Application\CurVer";
            RegistryKey rKey = null;

            // Subkey to search on
            string strSubKey = string.Empty;
            string strValue = string.Empty;
            // The patterns are tried in this order and the first match wins. For example, a CurVer
            // value ending in 14 fails the first three and gives 4.
            Regex rx2007XP = new Regex(@"[8-9]$|[1]0$");
            Regex rx2002 = new Regex(@"[11]$");
            Regex rx2003 = new Regex(@"[12]$");
            Regex rx2010 = new Regex(@"1[4-6]$");
            try
            {
                rKey = Registry.ClassesRoot.OpenSubKey(strKey,false);
                if (rKey == null)
                {
                    iExcelVersion = -1;
                    m_strErrorMessage = "GetExcelVersion Error: Excel not installed";
                    return false;
                }

                strValue = (string)rKey.GetValue(strSubKey);
                rKey.Close();
                // A value matching none of the patterns leaves iExcelVersion unchanged and still
                // returns true.
                if (rx2007XP.IsMatch(strValue))
                {
                    iExcelVersion = 1;
                }
                else if (rx2002.IsMatch(strValue))
                {
                    iExcelVersion = 2;
                }
                else if (rx2003.IsMatch(strValue))
                {
                    iExcelVersion = 3;
                }
                else if (rx2010.IsMatch(strValue))
                {
                    iExcelVersion = 4;
                }
            }
            catch (Exception ex)
            {
                iExcelVersion = -1;
                m_strErrorMessage = "Registry OpenSubKey Error: " + ex.Message;
                return false;
            }
            return true;
        }     // end GetExcelVersion()

        /// <summary>
        /// Check if an Excel Workbook Object has a VBA Project associated with it.
        /// </summary>
        /// <param name="iWorkBookIndex"></param>
        /// <returns></returns>
        public static bool HasVBProject(int iWorkBookIndex)
        {
            // Extract Excel Version used in this installation
            int iExcelVersion = -1;
            // A false result here cannot be told apart from "no VBA project" without checking
            // ErrorMessage.
            if (GetExcelVersion(ref iExcelVersion) == false)
            {
                m_strErrorMessage = "HasVBProject Error: " + m_strErrorMessage;
                return false;
            }

            // For Excel 2007 and greater versions. The library contains a Haas VBProject already implemented
            if (iExcelVersion >= 3)
            {
                return m_arrWorkBooks[iWorkBookIndex].HasVBProject;
            }
            else   // For Excel XP & 2000 versions
            {
                // Reading VBProject requires Excel to allow access to the VBA project model.
                // Otherwise this throws, and the exception is not caught in this method.
                foreach (Microsoft.Vbe.Interop.VBComponent vb_cmpt in m_arrWorkBooks[iWorkBookIndex].VBProject.VBComponents)
                {
                    if (vb_cmpt.CodeModule.CountOfLines > 0)    // No Code Exists for the minimal case
                        return true;
                }
            }
            return false;
        }   // end HasVBProject()
        
        /// <summary>
        /// Delete all VBA code in an Excel Workbook Object
        /// </summary>
        /// <param name="iWorkBookIndex">Index into Excel Workbook array</param>
        /// <returns></returns>
        public static bool DeleteAllVBACodeInReport(int iWorkBookIndex)
        {
            try
            {
                if (HasVBProject(iWorkBookIndex))
                {
                    Microsoft.Vbe.Interop.VBProject vbProj = m_arrWorkBooks[iWorkBookIndex].VBProject;
                    foreach (Microsoft.Vbe.Interop.VBComponent vbComponent in vbProj.VBComponents)
                    {
                        // Document modules, such as sheets and the workbook, cannot be removed, so
                        // their code lines are deleted instead. Every other component is removed.
                        if (vbComponent.Type == Microsoft.Vbe.Interop.vbext_ComponentType.vbext_ct_Document)
                        {
                            Microsoft.Vbe.Interop.CodeModule vbCode = vbComponent.CodeModule;
                            vbCode.DeleteLines(1, vbCode.CountOfLines);
                        }
                        else
                            vbProj.VBComponents.Remove(vbComponent);
                    }
                }
            }
            catch (Exception ex)
            {
                m_strErrorMessage = "DeleteAllVBACodeInReport Error: " + ex.Message;
                return false;
            }

            return true;
        }

        /// <summary>
        /// Retrieve a list of flag jpeg images from the library spreadsheet. These jpegs are placed in a table for
        /// for pdf display placement
        /// </summary>
        /// <param name="iWorkBookIndex">Index into Excel Wb</param>
        /// <param name="lstFlags">List of Flag Data struct elements populated returned by this function - passed in argument</param>
        /// <returns>true on success, false on failure</returns>
        public static bool RetrieveFlagJPEGImages(int iWorkBookIndex, ref List<CVeLanguages.FlagData> lstFlags)
        {
            // The Windows Forms clipboard must be used from an STA thread. Flags are identified by
            // each picture's alternative text.
            try
            {
                // Int he event image is located in clipboard - then clear them out
                Clipboard.Clear();

                Excel.Worksheet wkSheet = null;

                // Get Worksheet
                if (AccessWorkSheet(iWorkBookIndex, ref wkSheet, "Flags") == false)
                {
                    m_strErrorMessage = "RetrieveFlagJPEGImages Error: Unable to access Flag worksheet";
                    return false;
                }

                // Cleared only after the Flags sheet is found, so a failed lookup leaves the list
                // as it was.
                lstFlags.Clear();

                // Capture all jpeg objects
                for (int i = 0; i < wkSheet.Shapes.Count; i++)
                {
                    // Shapes.Item is 1-based.
                    Excel.Shape s = wkSheet.Shapes.Item(i + 1);
                    if (s.Type == Microsoft.Office.Core.MsoShapeType.msoPicture)
                    {
                        CVeLanguages.FlagData flData = new CVeLanguages.FlagData();
                        flData.m_strLanguageName = s.AlternativeText.Trim();    // Get the associated language label

                        // Copy the image to clipboard
                        s.CopyPicture(Type.Missing, Microsoft.Office.Interop.Excel.XlCopyPictureFormat.xlBitmap);

                        // Get the image from clipboard object
                        if (Clipboard.ContainsImage())
                        {
                            // A picture is added only when the clipboard holds an image. Clearing
                            // after each picture keeps ContainsImage tied to the next copy.
                            System.Drawing.Image imgFlag = Clipboard.GetImage();
                            if (imgFlag != null)
                                flData.m_imgFlag = imgFlag;
                            lstFlags.Add(flData);
                            Clipboard.Clear();
                        }
                    }
                }
                ReleaseWorkSheetObject(ref wkSheet);
            }
            catch (Exception ex)
            {
                // Flag Access
                m_strErrorMessage = "RetrieveFlagJPEGImages Error: " + ex.Message;
                return false;
            }
            return true;
        }
    }       
}
