/*
 * Loads a matrix of records from a workbook's "Activity Log" sheet, starting at column B, row 5,
 * with one record per column and its column count kept in Calculations!BF2. It then lists the
 * distinct device IDs and mold+part keys, and groups the columns that share a key into
 * SingleDeviceCustomData grids. One grid can be copied back in as the current matrix, and the
 * current matrix can be written back to the sheet. Every step works on shared state:
 * m_strExistingDataArray, m_iNumRows, m_iNumColumns and the two ID lists. So set GUIVersion first,
 * then call ReadCustomData (which also fills the lists), then SortDataGrids, then a
 * GetCustomDataGridBy lookup, then CloneCustomDataSubSet, and finally WriteCustomData. Failures
 * come back as a false return, with text left in ErrorMessage.
 */
using System;
using System.Collections.Generic;

namespace VisualStudio2010CVeOnDemand
{
    class CustomData
    {
        /// <summary>
        /// Distinct non-blank device IDs from row 1 of the matrix, in the order their columns first
        /// appear; rebuilt by RetrieveListUniqueListDeviceIDs.
        /// </summary>
        private List<string> lstDeviceIDs = new List<string>();
        /// <summary>
        /// Distinct mold+part keys in the order their columns first appear; SortDataGrids builds
        /// exactly one grid per entry, so this list must be filled before sorting.
        /// </summary>
        private List<string> lstMoldPartNameIDs = new List<string>();
        private string m_strExistingDataStartLocation = string.Empty;
        /// <summary>
        /// Picks which fields NeedToAddNewCustomDataColumn compares; POST_1_5_5 adds matrix rows 8
        /// to 10 to the check.
        /// </summary>
        private ReportVersionEnums m_enVersion = ReportVersionEnums.POST_1_5_5;
        private string m_strDate = string.Empty;
        private string m_strDeviceID = string.Empty;
        private string m_strMoldPartNameID = string.Empty;

        private string m_strMoldID = string.Empty;
        private string m_strPartName = string.Empty;
        private string m_strProgramName = string.Empty;
        private string m_strCustomerName = string.Empty;
        private string m_strTargetActivity = string.Empty;
        private string m_strTargetCycle = string.Empty;
        private string m_strMaintenanceRequirement = string.Empty;
        private string m_strMaintenanceInterval = string.Empty;
        private string m_strStartingCycleCount = string.Empty;
        private string m_strCustomMatrixRowColOrigin = string.Empty;
        private string[] m_strNewDataArray;
        /// <summary>
        /// Each column is one record and the row index selects the field: 1 device ID, 2 mold ID, 3
        /// part name, 4 program name, 5 customer name, 6 target activity, 7 target cycles, 8 and 9
        /// the maintenance values, 10 starting cycle count.
        /// </summary>
        private string[,] m_strExistingDataArray;
        private string m_strVersion = string.Empty;
        /// <summary>
        /// Methods report failure by returning false and leaving text here, rather than by
        /// throwing; most of them catch every exception.
        /// </summary>
        private string m_strErrorMessage = string.Empty;
        private string m_strWorkSheetName = string.Empty;
        private string m_strStartColumn = string.Empty;
        private string m_strEndColumn = string.Empty;
        /// <summary>
        /// One entry per mold+part key after SortDataGrids; entries are structs, so the list is
        /// replaced wholesale rather than edited in place.
        /// </summary>
        private List<SingleDeviceCustomData> lstCustomDataGrids = new List<SingleDeviceCustomData>();

        private double m_dTargetActivity;
        private double m_dTargetCycle;
        private double m_dMaintenanceRequirement;
        private double m_dMaintenanceInterval;
        private double m_dStartingCycleCount;
        /// <summary>
        /// Column count of the matrix: parsed from Calculations!BF2 on read, taken from m_iCols on
        /// clone, and written back to BF2 on write.
        /// </summary>
        private ushort m_iNumColumns;
        /// <summary>
        /// Rows actually read or written: 8 or 11 by version on read, m_iRows on clone.
        /// </summary>
        private ushort m_iNumRows;
        private int m_iStartRow;
        /// <summary>
        /// Working copy of lstCustomDataGrids that SortDataGrids updates and then turns back into
        /// the list.
        /// </summary>
        private SingleDeviceCustomData[] m_arraySDCD;

        /// <summary>
        /// Holds the columns of one mold+part key; m_iCols counts the filled grid columns, which
        /// can be fewer than the grid width. Copies of the struct share the grid array but each has
        /// its own counters and IDs.
        /// </summary>
        public struct SingleDeviceCustomData
        {
            public string m_strDeviceID;
            public string m_strMoldPartNameID;
            public string[,] m_sCustomDataGrid;
            public int m_iRows;
            public int m_iCols;
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public CustomData()
        {
            lstCustomDataGrids.Clear();
        }
        /// <summary>
        /// The end column given here lasts only until ReadCustomData or WriteCustomData recomputes
        /// it from the column count.
        /// </summary>
        public CustomData(string strStartColumn, string strEndColumn, int iStartRow)
        {
            lstCustomDataGrids.Clear();
            m_strStartColumn = strStartColumn;
            m_strEndColumn = strEndColumn;
            m_iStartRow = iStartRow;
        }

        /// <summary>
        /// Bundles the individual customer data based on Device ID and Mold Part Name 
        /// (7/9/2010)
        /// </summary>
        /// <returns>True: Success, False: Otherwise</returns>
        public bool SortDataGrids()
        {
            // Needs lstMoldPartNameIDs, the matrix, m_iNumRows and m_iNumColumns as ReadCustomData
            // leaves them; any exception, such as one from a null matrix, is caught and returned
            // as false.
            try
            {
                lstCustomDataGrids.Clear();
                if (lstMoldPartNameIDs == null)
                {
                    m_strErrorMessage = "SortDataGrids Error: DeviceID list object is null";
                    return false;
                }
                // An empty key list returns false and leaves lstCustomDataGrids empty, since it
                // was cleared just above.
                if (lstMoldPartNameIDs.Count == 0)
                {
                    m_strErrorMessage = "SortDataGrids Error: Device ID list is empty.";
                    return false;
                }
        
                string[] arrayDeviceIDs = new string[lstMoldPartNameIDs.Count];
                lstMoldPartNameIDs.CopyTo(arrayDeviceIDs);

                SingleDeviceCustomData s;
                foreach (string i in arrayDeviceIDs) 
                {
                    s = new SingleDeviceCustomData();
                    s.m_strMoldPartNameID = i;
                    // The grid is as wide as the whole matrix because one key may own every
                    // column; grid columns that are never filled stay null.
                    s.m_sCustomDataGrid = new string[m_iNumRows, m_iNumColumns];
                    s.m_iRows = m_iNumRows;
                    // m_iCols starts at 0 and also serves as the next free grid column while
                    // columns are copied in.
                    s.m_iCols = 0;
                    lstCustomDataGrids.Add(s);
                }

                // use the SingleDeviceCustomData to store the data in an array 
                foreach (string i in arrayDeviceIDs) // loop through the device counter list
                {
                    // The list is copied to an array and rebuilt afterwards because a List indexer
                    // returns a copy of a struct, so m_iCols and m_strDeviceID could not be
                    // updated through it; grid cells would stick either way, since the grid array
                    // is shared.
                    m_arraySDCD = new SingleDeviceCustomData[lstCustomDataGrids.Count];
                    lstCustomDataGrids.CopyTo(m_arraySDCD);

                    for (int iDCounter = 0; iDCounter < lstCustomDataGrids.Count; iDCounter++)
                    {
                        if (m_arraySDCD[iDCounter].m_strMoldPartNameID == i) // find the device
                        {
                            for (int iColIndex = 0; iColIndex < m_iNumColumns; iColIndex++)
                            {
                                // Builds the key the same way
                                // RetrieveListUniqueListMoldPartNameIDs does so the two match.
                                // Example: keys M1_A, M2_B, M1_A in columns 0 to 2 give M1_A
                                // columns 0 and 2 as its grid columns 0 and 1 with m_iCols 2, and
                                // give M2_B column 1 with m_iCols 1.
                                string sTempID = m_strExistingDataArray[2, iColIndex] + "_" + m_strExistingDataArray[3, iColIndex];
                                if (sTempID.Trim().Trim('_') == i) // find the mold
                                {
                                    for (int iRowIndex = 0; iRowIndex < m_iNumRows; iRowIndex++)
                                    {
                                        m_arraySDCD[iDCounter].m_sCustomDataGrid[iRowIndex, m_arraySDCD[iDCounter].m_iCols] = m_strExistingDataArray[iRowIndex, iColIndex];
                                    }
                                    m_arraySDCD[iDCounter].m_iCols++;
                                    // Taken from each matching column in turn, so when one key
                                    // spans several devices the grid keeps only the device of the
                                    // last such column.
                                    m_arraySDCD[iDCounter].m_strDeviceID = m_strExistingDataArray[1, iColIndex];
                                }
                            }
                            lstCustomDataGrids.Clear();
                            // Commits the updated counters and device ID to the list before the
                            // next key copies it again.
                            lstCustomDataGrids = new List<SingleDeviceCustomData>(m_arraySDCD);
                        }
                    }
                } 
            }
            catch (Exception e)
            {
                m_strErrorMessage = "SortDataGrids Error: " + e.Message;
                return false;
            }
            return true;
        }

        /// <summary>
        /// Retrieves a data grid by device ID.
        /// (7/9/2010)
        /// </summary>
        /// <param name="s">Output: The series of data found associated with a specific device id.</param>
        /// <param name="strDeviceID">Device ID that is being sought</param>
        /// <returns>True: Success, False: Otherwise</returns>
        public bool GetCustomDataGridByDeviceID(out SingleDeviceCustomData s, string strDeviceID)
        {
            try
            {
                // Scans a copy in list order and returns the first grid whose device matches;
                // several keys can share one device, and later ones are not reachable through this
                // lookup. The returned struct shares its grid array with the stored entry.
                SingleDeviceCustomData[] arraySDCD = new SingleDeviceCustomData[lstCustomDataGrids.Count];
                lstCustomDataGrids.CopyTo(arraySDCD);

                foreach (SingleDeviceCustomData sdcd in arraySDCD)
                {
                    if (sdcd.m_strDeviceID == strDeviceID)
                    {
                        s = sdcd;
                        return true;
                    }
                }
            }
            catch (Exception e)
            {
                m_strErrorMessage = "GetCustomDataGridByDeviceID Error: " + e.Message;
                s = new SingleDeviceCustomData();
                return false;
            }
            // Not found: the struct has null strings, a null grid and zero counts; passing it to
            // CloneCustomDataSubSet gives an empty 0 by 0 matrix.
            s = new SingleDeviceCustomData();
            return false; // if no devices are found to have this id, return false and an empty s
        }

        /// <summary>
        /// Retrieves a data grid by combined mold+part name ID.
        /// (7/9/2010)
        /// </summary>
        /// <param name="s">Output: The series of data found associated with a specific mold part name id.</param>
        /// <param name="strMoldPartNameID">Mold Part Name ID that is being sought</param>
        /// <returns>True: Success, False: Otherwise</returns>
        public bool GetCustomDataGridByMoldPartNameID(out SingleDeviceCustomData s, string strMoldPartNameID)
        {
            try
            {
                // Same scan by key; keys are unique here when the list came from
                // RetrieveListUniqueListMoldPartNameIDs, so at most one entry matches.
                SingleDeviceCustomData[] arraySDCD = new SingleDeviceCustomData[lstCustomDataGrids.Count];
                lstCustomDataGrids.CopyTo(arraySDCD);

                foreach (SingleDeviceCustomData sdcd in arraySDCD)
                {
                    if (sdcd.m_strMoldPartNameID == strMoldPartNameID)
                    {
                        s = sdcd;
                        return true;
                    }
                }
            }
            catch (Exception e)
            {
                m_strErrorMessage = "GetCustomDataGridByDeviceID Error: " + e.Message;
                s = new SingleDeviceCustomData();
                return false;
            }
            s = new SingleDeviceCustomData();
            return false; // if no devices are found to have this id, return false and an empty s
        }

        /// <summary>
        /// A new column will need to be added if the mold id+part name id, 
        /// device id, and the following data fields do not match: mold id, 
        /// part name, program name, customer name, target activity, target
        /// cyles, maintenance requiremt, maintenance interval, starting 
        /// cycle count.
        /// (7/9/2010)
        /// </summary>
        /// <returns>True: A new column is needed, False: Otherwise</returns>
        private bool NeedToAddNewCustomDataColumn()
        {
            // Compares only the last matrix column (index m_iNumColumns - 1) with the current
            // field values; any single difference returns true, meaning a new column is needed.
            string strTemp = string.Empty;
            bool bDeviceID = false;
            bool bMoldID = false;
            bool bPartName = false;
            bool bProgramName = false;
            bool bCustomerName = false;
            bool bTargetActivity = false;
            bool bTargetCycle = false;

            if (m_strExistingDataArray == null)
            {
                m_strErrorMessage = "NeedToAddNewCustomDataColumn Error: Exising Data does not exist";
                return false;
            }

            try
            {
                // With zero columns the index is -1, so the exception is caught here and the
                // method returns false with a message.
                strTemp = m_strExistingDataArray[1, m_iNumColumns - 1];
                bDeviceID = strTemp != m_strDeviceID;
                strTemp = m_strExistingDataArray[2, m_iNumColumns - 1];
                bMoldID = strTemp != m_strMoldID;
                strTemp = m_strExistingDataArray[3, m_iNumColumns - 1];
                bPartName = strTemp != m_strPartName;
                strTemp = m_strExistingDataArray[4, m_iNumColumns - 1];
                bProgramName = strTemp != m_strProgramName;
                strTemp = m_strExistingDataArray[5, m_iNumColumns - 1];
                bCustomerName = strTemp != m_strCustomerName;
            }
            catch (Exception)
            {
                m_strErrorMessage = "Error: Access restricted to CustomDataMatrix";
                return false;
            }
            bool bCurrentTargetsAreNA = false;
            bool bNewTargetsAreNA = false;

            // Each flag is true when its cell differs from what is expected. A negative value
            // means absent, so the cell must read "N/A"; otherwise it must equal the double's
            // ToString in the current culture. For example, 1500 must match "1500" exactly, and
            // "1500.0" counts as different.
            strTemp = m_strExistingDataArray[6, m_iNumColumns - 1];
            if (m_dTargetActivity < 0)
            {
                bCurrentTargetsAreNA = strTemp != "N/A";
            }
            else
            {
                bCurrentTargetsAreNA = strTemp != m_dTargetActivity.ToString();
            }

            strTemp = m_strExistingDataArray[7, m_iNumColumns - 1];
            if (m_dTargetCycle < 0)
            {
                bNewTargetsAreNA = strTemp != "N/A";
            }
            else
            {
                bNewTargetsAreNA = strTemp != m_dTargetCycle.ToString();
            }
            bTargetActivity = bCurrentTargetsAreNA;
            bTargetCycle = bNewTargetsAreNA;
            bool bMaint1 = false;
            bool bMaint2 = false;
            bool bStaringCyle = false;

            if (m_enVersion == ReportVersionEnums.POST_1_5_5)
            { 
                strTemp = m_strExistingDataArray[8, m_iNumColumns - 1];
                // For the two maintenance values, a negative value is expected to read "0" in the
                // cell rather than "N/A".
                if (m_dMaintenanceRequirement < 0)
                {
                    bMaint1 = strTemp != "0";
                }
                else
                {
                    bMaint1 = strTemp != m_dMaintenanceRequirement.ToString();
                }

                strTemp = m_strExistingDataArray[9, m_iNumColumns - 1];
                if (m_dMaintenanceInterval < 0)
                {
                    bMaint2 = strTemp != "0";
                }
                else
                {
                    bMaint2 = strTemp != m_dMaintenanceInterval.ToString();
                }

                strTemp = m_strExistingDataArray[10, m_iNumColumns - 1];
                if (m_dStartingCycleCount < 0)
                {
                    bStaringCyle = strTemp != "N/A";
                }
                else
                {
                    bStaringCyle = strTemp != m_dStartingCycleCount.ToString();
                }
                if (bDeviceID || bMoldID || bPartName || bProgramName || bCustomerName ||
                    bTargetActivity || bTargetCycle || bMaint1 || bMaint2 || bStaringCyle)
                {
                    return true;
                }
            }
            else
            {
                // Older report versions compare only rows 1 to 7, so differences in the
                // maintenance or starting cycle values never add a column.
                if (bDeviceID || bMoldID || bPartName || bProgramName || bCustomerName || 
                    bTargetActivity || bTargetCycle)
                {
                    return true;
                }
            }
            return false; // no column needs to be added as the mold ID+part Name ID, Device ID, etc. all exist as the same. 
        }

        /// <summary>
        /// This function retrieves a list of unique device ids from the existing data.
        /// (7/9/2010)
        /// </summary>
        /// <returns>True: Success, False: Otherwise</returns>
        public bool RetrieveListUniqueListDeviceIDs()
        {
            // Scans row 1 left to right, skipping blank IDs; a null cell makes Trim throw, which
            // is caught and returned as false.
            string strTemp = string.Empty;
            try
            {
                lstDeviceIDs.Clear();
                for (int iCol = 0; iCol < m_iNumColumns; iCol++)
                {
                    if (!lstDeviceIDs.Contains(m_strExistingDataArray[1, iCol]))
                    {
                        strTemp = m_strExistingDataArray[1, iCol];
                        if (strTemp.Trim() != string.Empty)
                        {
                            lstDeviceIDs.Add(m_strExistingDataArray[1, iCol]);
                        }
                    }
                }
                // Overwrites CustomDataDeviceID with the last column value that was new when it
                // was checked, which can be blank. Example: row 1 of "D1", "D2", "D1" gives the
                // list [D1, D2] and the ID "D2".
                m_strDeviceID = strTemp;
            }
            catch (Exception e)
            {
                m_strErrorMessage = "RetrieveListUniqueListDeviceIDs Error: " + e.Message;
                return false;
            }
            return true;
        }

        /// <summary>
        /// This function retrieves a list of unique mold+part name ids from the existing data.
        /// (7/9/2010)
        /// </summary>
        /// <returns>True: Success, False: Otherwise</returns>
        public bool RetrieveListUniqueListMoldPartNameIDs()
        {
            string strTemp = string.Empty;
            try
            {
                lstMoldPartNameIDs.Clear();
                for (int iCol = 0; iCol < m_iNumColumns; iCol++)
                {
                    // Example: mold "M12" and part "PA" give "M12_PA"; an empty part gives "M12_",
                    // trimmed to "M12"; both empty give "_", trimmed to "", which is skipped. Null
                    // cells concatenate as empty strings, so they do not throw here.
                    string sTempID = m_strExistingDataArray[2, iCol] + "_" + m_strExistingDataArray[3, iCol];
                    sTempID = sTempID.Trim().Trim('_');
                    if (!lstMoldPartNameIDs.Contains(sTempID))
                        if (sTempID != string.Empty)
                        {
                            strTemp = sTempID;
                            lstMoldPartNameIDs.Add(sTempID);
                        }
                }
                // Overwrites CustomDataMoldPartNameID with the last key added to the list.
                m_strMoldPartNameID = strTemp;
            }
            catch (Exception e)
            {
                m_strErrorMessage = "RetrieveListUniqueListMoldPartNameIDs Error: " + e.Message;
                return false;
            }
            return true;
        }
        /// <summary>
        /// Writes custom data to the Activity Log sheet and its column count to the Calculations sheet.
        /// (5/26/2010)
        /// </summary>
        /// <returns>True: Success, False: Otherwise</returns>
        public bool WriteCustomData(DateTime dt, int iWorkBookIndex)
        {
            // Writes m_iNumRows by m_iNumColumns cells from B5 on "Activity Log", then the column
            // count to Calculations!BF2, where ReadCustomData reads it back; the count is written
            // only after the data write succeeds.
            try
            {
                if (!ExcelFunctions.IsWorkBookObjectValid(iWorkBookIndex)) 
                {
                    m_strErrorMessage = "WriteCustomData Error: Invalid Workbook instance";
                    return false; 
                }

                // The end of the write range is derived from the column count plus one, so a wider
                // matrix widens the range.
                m_strEndColumn = StaticUtilityFunctions.GetLastExcelColumn(m_iNumColumns + 1);

                // Reports before version 155 have 8 rows, so only the object's own rows are written.
                if (!ExcelFunctions.WriteDataArray(iWorkBookIndex, "Activity Log", m_strExistingDataArray, "B", m_strEndColumn,
                                    5, m_iNumRows, m_iNumColumns))
                {
                    m_strErrorMessage = "WriteCustomData Error: " + ExcelFunctions.ErrorMessage;
                    return false;
                }

                // Stored as text so ReadCustomData can parse it back with ushort.TryParse.
                if (!ExcelFunctions.WriteStringToSingleCell(iWorkBookIndex, "Calculations", m_iNumColumns.ToString(), "BF2"))
                {
                    m_strErrorMessage = "WriteCustomData Error: " + ExcelFunctions.ErrorMessage;
                    return false;
                }
            }
            catch (Exception e)
            {
                m_strErrorMessage = "WriteCustomData Error: " + e.Message;
                return false;
            }
            return true;
        }

        /// <summary>
        /// Reads custom data from the Activity Log sheet, using the column count stored on the Calculations sheet.
        /// (5/26/2010)
        /// </summary>
        /// <returns>True: Success, False: Otherwise</returns>
        public bool ReadCustomData(int iWorkBookIndex)
        {
            try
            {
                if (!ExcelFunctions.IsWorkBookObjectValid(iWorkBookIndex))
                {
                    m_strErrorMessage = "ReadCustomerData Error: " + ExcelFunctions.ErrorMessage;
                    return false;
                }

                int version = 0;
                // m_strVersion must be set through GUIVersion beforehand; if it does not convert,
                // the method returns false before any sheet data is read.
                if (!StaticUtilityFunctions.ConvertVersionStringToInt(m_strVersion, ref version))
                {
                    m_strErrorMessage = "ReadCustomerData Error: " + StaticUtilityFunctions.ErrorMessage;
                    return false;
                }

                string strTemp = string.Empty;
                // Reports of every version keep their column count in Calculations!BF2.
                if (!ExcelFunctions.ReadSingleCell(iWorkBookIndex, "Calculations", "BF2", ref strTemp))
                {
                    m_strErrorMessage = "ReadCustomData Error: " + ExcelFunctions.ErrorMessage;
                    return false;
                }
                // Example: "12" gives 12 columns, while "", "-1", "70000" or "12.0" fail, and the
                // error message quotes the cell text.
                bool bStatus = ushort.TryParse(strTemp, out m_iNumColumns);
                if (!bStatus)
                {
                    m_strErrorMessage = "ReadCustomData Error: String of [" + strTemp +
                        "] does not resolve to an unsigned 16 bit integer.";
                    return false;
                }

                int iVersion = 0;
                if (!StaticUtilityFunctions.ConvertVersionStringToInt(m_strVersion, ref iVersion))
                {
                    m_strErrorMessage = "ReadCustomData Error: " + StaticUtilityFunctions.ErrorMessage;
                    return false;
                }

                // Version integers below 155 read 8 rows; all others read 11.
                if (iVersion < 155)
                {
                    m_iNumRows = 8;
                }
                else
                {
                    m_iNumRows = 11;
                }
                // Always 11 rows, so NeedToAddNewCustomDataColumn can index rows up to 10 even
                // when only 8 are read; the rows that are not read stay null.
                m_strExistingDataArray = new string[11, m_iNumColumns];
                m_strEndColumn = StaticUtilityFunctions.GetLastExcelColumn(m_iNumColumns + 3);
                if (iVersion < 155)
                {
                    if (!ExcelFunctions.ReadDataArray(iWorkBookIndex, "Activity Log", ref m_strExistingDataArray, "B",
                        m_strEndColumn, 5, 8, m_iNumColumns))
                    {
                        m_strErrorMessage = "ReadCustomData Error: " + ExcelFunctions.ErrorMessage;
                        return false;
                    }
                }
                else
                {
                    if (!ExcelFunctions.ReadDataArray(iWorkBookIndex, "Activity Log", ref m_strExistingDataArray, "B",
                        m_strEndColumn, 5, 11, m_iNumColumns))
                    {
                        m_strErrorMessage = "ReadCustomData Error: " + ExcelFunctions.ErrorMessage;
                        return false;
                    }
                }

                // Both lists are rebuilt from the newly read matrix; error texts stack, for
                // example "ReadCustomData Error: RetrieveListUniqueListDeviceIDs Error: ...".
                if (!RetrieveListUniqueListDeviceIDs())
                {
                    m_strErrorMessage = "ReadCustomData Error: " + m_strErrorMessage;
                    return false;
                }

                if (!RetrieveListUniqueListMoldPartNameIDs())
                {
                    m_strErrorMessage = "ReadCustomData Error: " + m_strErrorMessage;
                    return false;
                }
            }
            catch (Exception e)
            {
                m_strErrorMessage = "ReadCustomData Error: " + e.Message;
                return false;
            }
            return true;
        }

        /// <summary>
        /// This function copies only the data in the sdcd instance provided to its
        /// member variables.
        /// </summary>
        /// <param name="sdcd">Input: CustomDataMatrix instance.</param>
        /// <returns>True: Success, False: Otherwise</returns>
        public bool CloneCustomDataSubSet(SingleDeviceCustomData sdcd)
        {
            try
            {
                // Resizes the matrix to the filled columns only: a grid 5 columns wide with
                // m_iCols 2 becomes an m_iRows by 2 matrix. A later WriteCustomData then writes
                // just this subset and stores 2 in BF2. The ID lists are not rebuilt.
                m_iNumColumns = (ushort)sdcd.m_iCols;
                m_iNumRows = (ushort)sdcd.m_iRows;
                // With zero counts neither loop runs, so even a null grid from a failed lookup is
                // never touched and the method returns true.
                m_strExistingDataArray = new string[m_iNumRows, m_iNumColumns];

                for (int iRow = 0; iRow < m_iNumRows; iRow++)
                {
                    for (int iCol = 0; iCol < m_iNumColumns; iCol++)
                    {
                        m_strExistingDataArray[iRow, iCol] = sdcd.m_sCustomDataGrid[iRow, iCol];
                    }
                }
            }
            catch (Exception e)
            {
                m_strErrorMessage = "CloneCustomDataSubSet Error: " + e.Message;
                return false;
            }
            return true;
        }

        /// <summary>
        /// Estimates the number of rows based on the data to be added.
        /// (6/09/2010)
        /// </summary>
        /// <returns>Estimate of the number of rows</returns>
        private ushort EstimateRows()
        {
            ushort uiEstimatedRows = 0;
            return uiEstimatedRows;
        }

        /// <summary>
        /// Checks that the workbook instance is valid.
        /// </summary>
        /// <returns>True: Success, False: Otherwise</returns>
        public bool GetDataFromMostRecentReportAndAddColumnIfNeeded(int iWorkBookIndex)
        {
            try
            {
                ExcelFunctions.IsWorkBookObjectValid(iWorkBookIndex);
            }
            catch (Exception e)
            {
                m_strErrorMessage = "GetDataFromMostRecentReportAndAddColumnIfNeeded Error: " + e.Message;
                return false;
            }
            return true;
        }

        public string CustomDataMatrixOrigin
        {
            get { return m_strCustomMatrixRowColOrigin; }
            set { m_strCustomMatrixRowColOrigin = value; }
        }

        /// <summary>
        /// Version text that ReadCustomData converts to an integer to choose between 8 and 11 rows;
        /// set it before reading.
        /// </summary>
        public string GUIVersion
        {
            set { m_strVersion = value; }
            get { return m_strVersion; }
        }

        public string CDStartColumn
        {
            set { m_strStartColumn = value; }
            get { return m_strStartColumn; }
        }

        public int CDStartRow
        {
            set { m_iStartRow = value; }
            get { return m_iStartRow; }
        }

        public string CustomDataDate
        {
            set { m_strDate = value; }
            get { return m_strDate; }
        }

        /// <summary>
        /// Replaced by RetrieveListUniqueListDeviceIDs whenever ReadCustomData runs.
        /// </summary>
        public string CustomDataDeviceID
        {
            set { m_strDeviceID = value; }
            get { return m_strDeviceID; }
        }

        /// <summary>
        /// Replaced by RetrieveListUniqueListMoldPartNameIDs whenever ReadCustomData runs.
        /// </summary>
        public string CustomDataMoldPartNameID
        {
            set { m_strMoldPartNameID = value; }
            get { return m_strMoldPartNameID; }
        }

        public string CustomDataMoldID
        {
            set { m_strMoldID = value; }
            get { return m_strMoldID; }
        }

        public string CustomDataPartName
        {
            set { m_strPartName = value; }
            get { return m_strPartName; }
        }

        public string CustomDataProgramName
        {
            set { m_strProgramName = value; }
            get { return m_strProgramName; }
        }

        public string CustomDataCustomerName
        {
            set { m_strCustomerName = value; }
            get { return m_strCustomerName; }
        }

        public string CustomDataTargetActivity
        {
            set { m_strTargetActivity = value; }
            get { return m_strTargetActivity; }
        }

        public string CustomDataTargetCycles
        {
            set { m_strTargetCycle = value; }
            get { return m_strTargetCycle; }
        }

        public string CustomDataMaintenanceRequirement
        {
            set { m_strMaintenanceRequirement = value; }
            get { return m_strMaintenanceRequirement; }
        }

        public string CustomDataMaintenanceInterval
        {
            set { m_strMaintenanceInterval = value; }
            get { return m_strMaintenanceInterval; }
        }

        public string CustomDataStartingCycleCount
        {
            set { m_strStartingCycleCount = value; }
            get { return m_strStartingCycleCount; }
        }

        /// <summary>
        /// Never cleared by a later successful call, so read it only right after a false return;
        /// NeedToAddNewCustomDataColumn also returns false without setting it when no column is
        /// needed.
        /// </summary>
        public string ErrorMessage
        {
            get { return m_strErrorMessage; }
        }

        /// <summary>
        /// Returns the live list, not a copy, so caller edits persist until the next read rebuilds
        /// it.
        /// </summary>
        public List<string> ListOfDeviceIDs
        {
            get { return lstDeviceIDs; }
        }

        /// <summary>
        /// Returns the live list; caller edits change which grids SortDataGrids builds.
        /// </summary>
        public List<string> ListOfMoldPartNameIDs
        {
            get { return lstMoldPartNameIDs; }
        }
        
    }

}
