/*
 * Loads an activity log table from an Excel workbook through ExcelFunctions, turns it into a
 * 13-column string matrix, and can write it back. ReadActivityLogMatrix picks one of two readers
 * by a flag: the old layout is read from sheet "LOG" (20 columns from row 4, row count in A1) and
 * remapped, while the newer layout is read from "Activity Log" columns A to M from row 22, with
 * its row count in Calculations!BF1. Both readers set the shared row and column counts, the new
 * matrix and a copy of its row 0 as the most recent row. WriteActivityLogMatrix writes the matrix
 * back and stores the row count in BF1, where a later newer-format read looks for it. Failures
 * return false and leave text in ErrorMessage, with each level adding its own method name as a
 * prefix.
 */
using System;


namespace VisualStudio2010CVeOnDemand
{
    class ActivityLogData
    {
        #region Public Methods
        /// <summary>
        /// bOldFlag chooses the reader; when that reader fails, its message is kept and this
        /// method's prefix is put in front of it.
        /// </summary>
        public bool ReadActivityLogMatrix(int iWorkBookIndex, bool bOldFlag)
        {
           try 
            {
                m_bOldFile = bOldFlag;
                // Checked first so that neither reader is called with an invalid workbook index.
                if(!ExcelFunctions.IsWorkBookObjectValid(iWorkBookIndex))
                {
                    m_strErrorMessage = "ReadActivityLogMatrix Error: Invalid Work Book Object";
                    return false;
                }

                if (bOldFlag)
                {
                    if (!ReadOldActivityLogArray(iWorkBookIndex))
                    {
                        m_strErrorMessage = "ReadActivityLogMatrix Error: " + m_strErrorMessage;
                        return false;
                    }
                }
                else
                {
                    if (!ReadNewerActivityLogArray(iWorkBookIndex))
                    {
                        m_strErrorMessage = "ReadActivityLogMatrix Error: " + m_strErrorMessage;
                        return false;
                    }
                }
            }
            catch (Exception ex)
            {
                m_strErrorMessage = "ReadActivityLogMatrix Error: " + ex.Message;
                return false;
            }
           return true;
        }
        /// <summary>
        /// Writes the current matrix to "Activity Log" A to M starting at row 22, then records its
        /// row count in Calculations!BF1.
        /// </summary>
        public bool WriteActivityLogMatrix(DateTime dt, int iWorkBookIndex)
        {
           try 
            {
                // The matrix is null until a reader or the NewLogMatrix setter has supplied one.
                if (m_sNewActivityLogMatrix == null)
                {
                    m_strErrorMessage = "WriteActivityLogMatrix Error: Data matrix is invalid";
                    return false;
                }

                // m_iNumRows and m_iNumCols are passed as the dimensions, so they must describe
                // the matrix; after either reader they are the parsed row count by 13.
                if (!ExcelFunctions.WriteDataArray(iWorkBookIndex, "Activity Log", m_sNewActivityLogMatrix, "A", "M", 22, m_iNumRows, m_iNumCols))
                {
                    m_strErrorMessage = "WriteActivityLogMatrix Error: " + ExcelFunctions.ErrorMessage;
                    return false;
                }

                // BF1 is the cell ReadNewerActivityLogArray takes its row count from, so a log
                // written here is read back with the same number of rows.
                if (!ExcelFunctions.WriteStringToSingleCell(iWorkBookIndex, "Calculations", m_iNumRows.ToString(), "BF1"))
                {
                    m_strErrorMessage = "WriteActivityLogMatrix Error: " + ExcelFunctions.ErrorMessage;
                    return false;
                }

           }
            catch (Exception ex)
            {
                m_strErrorMessage = "WriteActivityLogMatrix Error: " + ex.Message;
                return false;
            }

            return true;
        }
        #endregion Public Methods

        #region Properties
        public string GUIVersion { get { return m_strGUIVersion; } set { m_strGUIVersion = value; } }
        public bool WriteExistingAndNewActivityLogRow(int iWorkBookIndex)
        {

            return true;
        }
        public string ErrorMessage { get { return m_strErrorMessage; } }
        /// <summary>
        /// The setter does not change NumRows or NumColumns, so set those to the assigned matrix's
        /// size before calling WriteActivityLogMatrix.
        /// </summary>
        public string[,] NewLogMatrix { get { return m_sNewActivityLogMatrix; } set { m_sNewActivityLogMatrix = new string[m_iNumRows, m_iNumCols]; m_sNewActivityLogMatrix = value; } }
        public string[,] MostRecentRow { get { return m_sMostCurrentRow; } }
        public int NumRows { get { return m_iNumRows; } set { m_iNumRows = value; } }
        public int NumColumns { get { return m_iNumCols; } set { m_iNumCols = value; } }
        #endregion Public Methods

        #region Private Methods

        #region Reading
        /// <summary>
        /// Reads the 20-column log from sheet "LOG" and remaps it into the 13-column layout the
        /// rest of the class uses.
        /// </summary>
        private bool ReadOldActivityLogArray(int iWorkBookIndex)
        {
            try 
            {
                string strNumberOfRows = string.Empty;
                // Cell A1 of "LOG" holds the row count as text.
                if (!ExcelFunctions.ReadSingleCell(iWorkBookIndex, "LOG", "A1", ref strNumberOfRows))
                {
                    m_strErrorMessage = "ReadOldActivityLogArray Error: " + ExcelFunctions.ErrorMessage;
                    return false;
                }

                // If parsing fails, TryParse leaves m_iNumRows at 0 and the read stops here with a
                // message that quotes the text.
                bool bSuccesfulConversion = Int32.TryParse(strNumberOfRows, out m_iNumRows);

                if (!bSuccesfulConversion)
                {
                    m_strErrorMessage = "ReadOldActivityLogArray Error: Number of row string [" + strNumberOfRows + "] cannot be convertd into an integer";
                    return false;
                }

                m_iNumCols = m_iNumColumnsOld;

                // Sized from the parsed count because ReadDataArray fills a caller-sized array by
                // ref; a negative count throws here and is reported by the catch.
                m_sExistingActivityLogMatrix = new string[m_iNumRows, m_iNumCols];

                if (!ExcelFunctions.ReadDataArray(iWorkBookIndex, "LOG", ref m_sExistingActivityLogMatrix, "A", "T", 4, m_iNumRows, m_iNumCols))
                {
                    m_strErrorMessage = "ReadOldActivityLogArray Error: " + ExcelFunctions.ErrorMessage;
                    return false;
                }

                m_sNewActivityLogMatrix = new string[m_iNumRows, m_iNumColumnsNew];

                // Mapping: new column 0 takes old column 0, new column 1 takes old column 2, and
                // each new column c from 2 to 12 takes old column c + 7, so old columns 9 to 19
                // are kept and old columns 1 and 3 to 8 are dropped; for example new column 12
                // takes old column 19, the last of A to T.
                for (int iRow = 0; iRow < m_iNumRows; iRow++)
                {
                    for (int iCol = 0; iCol < m_iNumColumnsNew; iCol++)
                    {
                        switch (iCol)
                        {
                            case 0:
                                {
                                    m_sNewActivityLogMatrix[iRow, iCol] = m_sExistingActivityLogMatrix[iRow, iCol];
                                    break;
                                }
                            case 1:
                                {
                                    m_sNewActivityLogMatrix[iRow, iCol] = m_sExistingActivityLogMatrix[iRow, 2];
                                    break;
                                }
                            default:
                                {
                                    m_sNewActivityLogMatrix[iRow, iCol] = m_sExistingActivityLogMatrix[iRow, iCol + 7];
                                    break;
                                }
                        }
                    }

                }

                // From here on the matrix is the 13-column layout.
                m_iNumCols = m_iNumColumnsNew;

                // Runs before the most recent row is copied, so that row is taken from row 0 as it
                // stands after this call.
                if (!StaticUtilityFunctions.ReverseActivityLogRows(ref m_sNewActivityLogMatrix, m_iNumRows, m_iNumCols))
                {
                    m_strErrorMessage = "ReadOldActivityLogArray Error: " + StaticUtilityFunctions.ErrorMessage;
                    return false;
                }

                // Copies row 0 into a 1 by 13 array; with zero rows the index throws and the catch
                // turns it into an error message.
                m_sMostCurrentRow = new string[1, m_iNumColumnsNew];

                for (int iCol = 0; iCol < m_iNumColumnsNew; iCol++)
                {
                    m_sMostCurrentRow[0, iCol] = m_sNewActivityLogMatrix[0, iCol];

                }
            }
            catch (Exception e)
            { 
                m_strErrorMessage = "ReadOldActivityLogArray Error: " + e.Message;
                return false;
            }

            return true;
        }

        /// <summary>
        /// Reads the 13-column log from "Activity Log" and, depending on GUIVersion, adjusts it
        /// before taking the most recent row.
        /// </summary>
        private bool ReadNewerActivityLogArray(int iWorkBookIndex)
        {
            try
            {
                if (!ExcelFunctions.IsWorkBookObjectValid(iWorkBookIndex))
                {
                    m_strErrorMessage = "ReadNewerActivityLogArray Error: Invalid work book object";
                    return false;
                }
                string strNumberOfRows = string.Empty;
                // Row count comes from Calculations!BF1, the same cell WriteActivityLogMatrix
                // updates.
                if (!ExcelFunctions.ReadSingleCell(iWorkBookIndex, "Calculations", "BF1", ref strNumberOfRows))
                {
                    m_strErrorMessage = "ReadNewerActivityLogArray Error: " + ExcelFunctions.ErrorMessage;
                    return false;
                }

                bool bSuccesfulConversion = Int32.TryParse(strNumberOfRows, out m_iNumRows);

                if (!bSuccesfulConversion)
                {
                    m_strErrorMessage = "ReadNewerActivityLogArray Error: Number of rows string [" + strNumberOfRows + "] cannot convert to an integer";
                    return false;
                }

                m_iNumCols = m_iNumColumnsNew;

                m_sNewActivityLogMatrix = new string[m_iNumRows, m_iNumCols];

                // Reads columns A to M starting at row 22 into an array sized by the parsed row
                // count.
                if (!ExcelFunctions.ReadDataArray(iWorkBookIndex, "Activity Log", ref m_sNewActivityLogMatrix, "A", "M", 22, m_iNumRows, m_iNumCols))
                {
                    m_strErrorMessage = "ReadNewerActivityLogArray Error: " + ExcelFunctions.ErrorMessage;
                    return false;
                }

                int iGUIVersion = 0;

                // GUIVersion must be set before this read; if it cannot be converted, the read
                // fails after the matrix has already been replaced.
                if (!StaticUtilityFunctions.ConvertVersionStringToInt(m_strGUIVersion, ref iGUIVersion))
                {
                    m_strErrorMessage = "ReadNewerActivityLogArray Error: " + StaticUtilityFunctions.ErrorMessage;
                    return false;
                }

                // Only version 134 gets ReverseActivityLogRows, while every version below 155 gets
                // the first-column date conversion, so 134 gets both; for example 150 gets only
                // the date conversion, and 155 or above gets neither.
                if (iGUIVersion == 134)
                {
                    if (!StaticUtilityFunctions.ReverseActivityLogRows(ref m_sNewActivityLogMatrix, m_iNumRows, m_iNumCols))
                    {
                        m_strErrorMessage = "ReadNewerActivityLogArray Error: " + StaticUtilityFunctions.ErrorMessage;
                        return false;
                    }
                }

                if (iGUIVersion < 155)
                {
                    if (!StaticUtilityFunctions.ConvertDateFormatInFirstColumn(ref m_sNewActivityLogMatrix, m_iNumRows, m_iNumCols, true))
                    {
                        m_strErrorMessage = "ReadNewerActivityLogArray Error: " + StaticUtilityFunctions.ErrorMessage;
                        return false;
                    }
                }

                // Same 1 by 13 copy of row 0 as in the old reader; zero rows throws and is
                // reported by the catch.
                m_sMostCurrentRow = new string[1, m_iNumColumnsNew];

                for (int iCol = 0; iCol < m_iNumColumnsNew; iCol++)
                {
                    m_sMostCurrentRow[0, iCol] = m_sNewActivityLogMatrix[0, iCol];

                }
            }
            catch (Exception e)
            {
                m_strErrorMessage = "ReadNewerActivityLogArray Error: " + e.Message;
                return false;
            }

            return true;
        }
        #endregion Reading
       

        #region Writing
        #endregion Writing

        #endregion Private Methods

        #region Data Members
        private string m_strErrorMessage = string.Empty;
        /// <summary>
        /// Width of the old "LOG" layout, columns A to T.
        /// </summary>
        private const int m_iNumColumnsOld = 20;
        /// <summary>
        /// Width of the newer layout, columns A to M, which both readers produce.
        /// </summary>
        private const int m_iNumColumnsNew = 13;
        private string m_strStartColumn = string.Empty;
        private string m_strEndColumn = string.Empty;
        /// <summary>
        /// Only the old reader fills this, as the source for the remapping.
        /// </summary>
        private string[,] m_sExistingActivityLogMatrix;
        private string[,] m_sNewActivityLogMatrix;
        private string[,] m_sNewRow;
        private string[,] m_sMostCurrentRow;
        /// <summary>
        /// Shared by both readers, the writer and the NumRows property; each read overwrites it
        /// with the parsed count.
        /// </summary>
        private int m_iNumRows;
        private int m_iNumCols;
        private bool m_bOldFile;
        private string m_strGUIVersion = string.Empty;
        #endregion Data Members

    }
}
