using System;

namespace VisualStudio2010CVeOnDemand
{
    /// <summary>
    /// Reads a report workbook's session matrix from its Data sheet and writes it to another
    /// workbook. The matrix is the one parseSessionData builds and PostDataArrayToTemplate writes
    /// from A1: up to 4 columns and 405 rows, with 3 header rows, the first being
    /// "DeviceID", the device ID, "Firmware", the firmware version.
    /// </summary>
    class SessionData
    {
        // excel session data worksheet name and the matrix location: columns A to D from row 1
        private const string m_strWorkSheetName = "Data";
        private const string m_strStartColumn = "A";
        private const string m_strEndColumn = "D";
        private const int m_iStartRow = 1;
        private const int m_iNumCols = 4;

        private string[,] m_sSessionMatrix;
        private int m_iNumRows = 0;
        private string m_strDeviceID = String.Empty;
        private string m_strErrorMessage = String.Empty;

        //constructor
        public SessionData()
        {

        }//end constructor

        /// <summary>
        /// The row count is taken down column A to its first empty cell.
        /// </summary>
        public bool ReadSessionData(int iWorkBookIndex)
        {
            try
            {
                if (!ExcelFunctions.IsWorkBookObjectValid(iWorkBookIndex))
                {
                    m_strErrorMessage = "ReadSessionData Error: Invalid workbook object at index [" + iWorkBookIndex + "]";
                    return false;
                }

                // The count includes the empty cell that ends it.
                if (!ExcelFunctions.DiscoverNumberOfRows(iWorkBookIndex, m_strWorkSheetName, m_strStartColumn, m_iStartRow, "EMPTYCELL", ref m_iNumRows))
                {
                    m_strErrorMessage = "ReadSessionData Error: " + ExcelFunctions.ErrorMessage;
                    return false;
                }
                m_iNumRows--;

                m_sSessionMatrix = new string[m_iNumRows, m_iNumCols];
                if (!ExcelFunctions.ReadDataArray(iWorkBookIndex, m_strWorkSheetName, ref m_sSessionMatrix, m_strStartColumn, m_strEndColumn, m_iStartRow, m_iNumRows, m_iNumCols))
                {
                    m_strErrorMessage = "ReadSessionData Error: " + ExcelFunctions.ErrorMessage;
                    return false;
                }

                m_strDeviceID = (m_iNumRows > 0) ? m_sSessionMatrix[0, 1] : String.Empty;
            }
            catch (Exception e)
            {
                m_strErrorMessage = "ReadSessionData Error: " + e.Message;
                return false;
            }
            return true;
        }

        /// <summary>
        /// Needs a matrix from ReadSessionData.
        /// </summary>
        public bool WriteSessionData(int iWorkBookIndex)
        {
            try
            {
                if (m_sSessionMatrix == null)
                {
                    m_strErrorMessage = "WriteSessionData Error: Data matrix is invalid";
                    return false;
                }

                if (!ExcelFunctions.WriteDataArray(iWorkBookIndex, m_strWorkSheetName, m_sSessionMatrix, m_strStartColumn, m_strEndColumn, m_iStartRow, m_iNumRows, m_iNumCols))
                {
                    m_strErrorMessage = "WriteSessionData Error: " + ExcelFunctions.ErrorMessage;
                    return false;
                }
            }
            catch (Exception e)
            {
                m_strErrorMessage = "WriteSessionData Error: " + e.Message;
                return false;
            }
            return true;
        }

        public string DeviceID
        {
            get { return m_strDeviceID; }
        }

        public string ErrorMessage
        {
            get { return m_strErrorMessage; }
        }
    }//end class SessionData
}//end namespace VisualStudio2010CVeOnDemand
