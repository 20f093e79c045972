/*
 * Reads the historic activity log from a report workbook's LOG worksheet into string matrices, and
 * provides static helpers that reverse log rows and shorten long date strings.
 * GetOldArrayLogMatrix takes the row count from cell A1 and copies 20 columns per row, starting at
 * sheet row 4. It then keeps 13 of those columns in logdataMatrix and builds a one-column summary
 * from the last row plus the current maintenance fields. On a read failure it stores the text in
 * m_strErrorMessage, shows it, calls CloseWorkBook and returns WORKBOOK_ACCESS_ERROR; ref outputs
 * already assigned by then keep their values. ConvertDateFormatInFirstColumn passes each date cell
 * through ReturnShortDate, which yields an empty string when parsing fails.
 */
namespace Excel2007Interface
{
    using System;
    using System.Windows.Forms;
    using VisualStudio2010CVeOnDemand;
    
    public partial class Excel2007InterfaceClass
    {
        
        //Collect existing ACTIVIT LOG Data to ares user provided data for historic log. PVCS Tracked :MWX-230
        private UpdateLogInfoRetValues GetOldArrayLogMatrix(ref string[,] logdataMatrix, ref string[,] customDataMatrix, 	
                                                            ref int numRows, ref int numCustomColumns,
                                                            ref Microsoft.Office.Interop.Excel.Worksheet eSht, 
                                                            ref Microsoft.Office.Interop.Excel.Workbook eBk)
		{
			//Get log data 
			if (!AccessWorkSheet(eBk, ref eSht, "LOG", m_strNewestFileName))
			{
				// AccessWorkSheet could not select LOG in eBk; the message names
				// m_strNewestFileName, so that field should hold the file being read.
				m_strErrorMessage = "Error: Accessing Log worksheet in Report file: [" + 
										m_strNewestFileName + 
										"] for copying log file data";
				MessageBox.Show(m_strErrorMessage, "Excel Error", 
							   MessageBoxButtons.OK, 
							   MessageBoxIcon.Hand);
				// As in both catch blocks below, the error is reported and CloseWorkBook is called
				// before the error code is returned.
				CloseWorkBook();
				
				return UpdateLogInfoRetValues.WORKBOOK_ACCESS_ERROR;
			}
            
			int row;
            string[] logdata = null;
            string[,] oldLogMatrix = null;
            System.Array rowData;
			int r, c;
            
            try
            {
                // Cell A1 holds the number of log rows. An empty A1 gives a null Value, which
                // Convert.ToInt32 turns into 0; non-numeric text throws and lands in the catch.
                // Because numRows is a ref parameter, the caller sees this count even if a later
                // step fails.
                numRows = Convert.ToInt32(eSht.get_Range("A1", "A1").Value);
            }
            catch (Exception ex)
            {
                m_strErrorMessage = "Error: Report File [" + 
                                    m_strNewestFileName + 
                                    "] Number of Rows Range Error: " + ex.Message;
                MessageBox.Show(m_strErrorMessage, "Excel Error", 
                               MessageBoxButtons.OK, 
                               MessageBoxIcon.Hand);
                CloseWorkBook();
                
                return UpdateLogInfoRetValues.WORKBOOK_ACCESS_ERROR;
            }
            
			// The 20 columns match the A to T range read for each row below.
			oldLogMatrix = new string[numRows, 20];
            
            // Rows start at 4 for the log input data
            try
            {	
                // Sheet rows map to matrix rows shifted by 4. With A1 = 3, sheet rows 4, 5 and 6
                // fill oldLogMatrix rows 0, 1 and 2.
                for (row = 4; row < 4 + numRows; row++)
			    {
                    // Value2 on a multi-cell range returns an object array. The loop below reads
                    // the converted strings at indices 0 to 19, one per column A to T.
                    rowData = (System.Array)eSht.get_Range("A" + row.ToString(),"T" + row.ToString()).Cells.Value2;
				    logdata = ConvertToStringArray(rowData);
			
				    for (c = 0; c < 20; c++)
				    {
					    oldLogMatrix[row-4, c] = logdata[c];
				    }
			    }
            }
            catch (Exception ex)
            {
                m_strErrorMessage = "Error: Report File [" + 
                                    m_strNewestFileName + 
                                    "] Unable to directly extract 2-D array from excel: " + 
                                    ex.Message;
                MessageBox.Show(m_strErrorMessage, "Excel Error", 
                               MessageBoxButtons.OK, 
                               MessageBoxIcon.Hand);
                CloseWorkBook();
                
                return UpdateLogInfoRetValues.WORKBOOK_ACCESS_ERROR;
            }
			
			// One row more than numRows is allocated, but only rows 0 to numRows-1 are filled
			// here, so the last row stays null.
			logdataMatrix = new String[numRows + 1,13];
			
			for (r = 0; r < numRows; r++)
			{
				for (c = 0; c < 13; c++)
				{
					switch (c)
					{
						case 0:
							logdataMatrix[r,c] = oldLogMatrix[r, c];
							break;
						case 1:
							logdataMatrix[r,c] = oldLogMatrix[r,2];
							break;
						case 2:
						case 3:
						case 4:
						case 5:
						case 6:
						case 7:
						case 8:
						case 9:
						case 10:
						case 11:
						case 12:
							logdataMatrix[r,c] = oldLogMatrix[r, c+7];
							break;
						default:
							break;
					}
				}
			}
			
			// The last log row supplies the summary column. An empty log has none, so no custom
			// data is returned and AddCustomData builds the column from the current settings.
			if (numRows == 0)
			{
				customDataMatrix = null;
				numCustomColumns = 0;
				return UpdateLogInfoRetValues.NO_ERROR;
			}
			// The summary comes from the last log row, index numRows - 1; with numRows = 5 that is
			// sheet row 8.
			string startDateTime = oldLogMatrix[numRows - 1, 0];
			// Set info up to last progressive mode line entered
			customDataMatrix = new string[11, 1];
			numCustomColumns = 1;
			customDataMatrix[0,0] = startDateTime;
			customDataMatrix[1,0] = oldLogMatrix[numRows - 1, 1];
			customDataMatrix[2,0] = oldLogMatrix[numRows - 1, 3];
			customDataMatrix[3,0] = oldLogMatrix[numRows - 1, 4];
			customDataMatrix[4,0] = oldLogMatrix[numRows - 1, 5];
			customDataMatrix[5,0] = oldLogMatrix[numRows - 1, 6];
			customDataMatrix[6,0] = oldLogMatrix[numRows - 1, 7];
			customDataMatrix[7,0] = oldLogMatrix[numRows - 1, 8] ;
			//Maintenance data - MWX-230
			customDataMatrix[8,0] = m_MaintenanceRequirement.ToString() ;
			customDataMatrix[9,0] = m_Maintenanceinterval.ToString() ;
			customDataMatrix[10,0] = m_StartingCycleCount.ToString() ;
			
			return UpdateLogInfoRetValues.NO_ERROR;
		}
        
        internal static void ReverseActivityLogRows(ref string[,] logMatrix, int numRows, int numCols)
        {
			int r, c;
			string temp = string.Empty;
			
			// Swaps row r with its mirror row numRows-r-1, cell by cell; stopping at numRows/2
			// keeps each pair from being swapped back. With numRows = 5, rows 0 and 4 swap, rows 1
			// and 3 swap, and row 2 stays. A numRows of 0 or 1 changes nothing. Rows at or beyond
			// numRows, such as the spare last row of logdataMatrix, are not touched.
			for (r = 0; r < numRows/2; r++)
			{
				for (c = 0; c < numCols; c++)
				{
					temp = logMatrix[r,c];
					logMatrix[r,c] = logMatrix[numRows-r-1, c];
					logMatrix[numRows-r-1, c] = temp;
				}
			}
		}
        
        private static string ReturnShortDate(string LongDateTimeStr)
        {
            string RetVal = string.Empty;
            int day, year;
            bool parsingerror = false;
            string month, dayStr, yearStr;
            month = string.Empty;
            dayStr = string.Empty;
            yearStr = string.Empty;
            
            LongDateTimeStr.Trim();
            
            // Create strings of long parsed
            char[] splitter = {','};
            string[] dayyearsplit;
            string longstr = LongDateTimeStr;
            // Splits on commas. "Monday, March 5, 2012 10:15" gives three parts, and "March 5,
            // 2012" gives two.
            dayyearsplit = longstr.Split(splitter);
            int index;
            
            // Trim all strings found
            for (index = 0; index < dayyearsplit.Length; index++)
            {
                dayyearsplit[index] = dayyearsplit[index].Trim();
            }
            
            // With three parts the first (the weekday) is ignored. From "March 5" the first three
            // letters give month "Mar" and the second token gives day 5. From "2012 10:15" the
            // first token gives year 2012, whose last two digits make "12". The result is
            // "5-Mar-12".
            if (dayyearsplit.Length == 3)
            {
                int monthnumber;
                monthnumber = StaticUtilityFunctions.GetMonthNumber(dayyearsplit[1]);
                month = dayyearsplit[1].Substring(0,3);
                
                // Split daystring by blank
                char[] splitonBlank = {' '};
                string[] monthDaySplit;
                monthDaySplit = dayyearsplit[1].Split(splitonBlank);
                
                if (monthDaySplit.Length == 2)
                {
                    try
                    {
                        // Converting to a number drops leading zeros, so "05" becomes "5".
                        day = Convert.ToInt16(monthDaySplit[1]);
                        dayStr = day.ToString();
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message, "Day - String to Int Conversion Error",
                                        MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        parsingerror = true;
                    }
                }
                else
                {
                    MessageBox.Show("Invalid Number of string elements in monthdaysplit argument" +
                                    dayyearsplit.Length.ToString(), "Format error",
                                    MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    parsingerror = true;
                }
                
                // Split yearstring by blank
                string[] yearTimeSplit;
                yearTimeSplit = dayyearsplit[2].Split(splitonBlank);
                
                // Extra tokens after the year, such as a time, are ignored here; the two-part case
                // below accepts exactly one token.
                if (yearTimeSplit.Length >= 1)
                {
                    try
                    {
                        year = Convert.ToInt16(yearTimeSplit[0]);
                        // Substring(2,2) needs at least four digits. A shorter year such as 99
                        // throws, and the catch reports it as a parse error.
                        yearStr = year.ToString().Substring(2,2);
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message, "Day - String to Int Conversion Error",
                                        MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        parsingerror = true;
                    }
                }
                else
                {
                    MessageBox.Show("Invalid Number of string elements in yeartimespit argument" +
                                    dayyearsplit.Length.ToString(), "Format error",
                                    MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    parsingerror = true;
                }
            }
            else if (dayyearsplit.Length == 2)
            {
                // Two parts carry no weekday, so month and day come from the first part and the
                // year from the second. "March 5, 2012" gives "5-Mar-12".
                int monthnumber;
                monthnumber = StaticUtilityFunctions.GetMonthNumber(dayyearsplit[0]);
                month = dayyearsplit[0].Substring(0,3);
                
                // Split daystring by blank
                char[] splitonBlank = {' '};
                string[] monthDaySplit;
                monthDaySplit = dayyearsplit[0].Split(splitonBlank);
                
                if (monthDaySplit.Length == 2)
                {
                    try
                    {
                        day = Convert.ToInt16(monthDaySplit[1]);
                        dayStr = day.ToString();
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message, "Day - String to Int Conversion Error",
                                        MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        parsingerror = true;
                    }
                }
                else
                {
                    MessageBox.Show("Invalid Number of string elements in monthdaysplit argument" +
                                    dayyearsplit.Length.ToString(), "Format error",
                                    MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    parsingerror = true;
                }
                
                // Split yearstring by blank
                string[] yearTimeSplit;
                yearTimeSplit = dayyearsplit[1].Split(splitonBlank);
                
                // Here the year part must be a single token, so "2012 10:15" is rejected.
                if (yearTimeSplit.Length == 1)
                {
                    try
                    {
                        year = Convert.ToInt16(yearTimeSplit[0]);
                        yearStr = year.ToString().Substring(2,2);
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message, "Day - String to Int Conversion Error",
                                        MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        parsingerror = true;
                    }
                }
                else
                {
                    MessageBox.Show("Invalid Number of string elements in yeartimespit argument" +
                                    dayyearsplit.Length.ToString(), "Format error",
                                    MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    parsingerror = true;
                }
            }
            else
            {
                MessageBox.Show("Invalid Number of string elements in longdateformat arguments" +
                                dayyearsplit.Length.ToString(), "Format error",
                                MessageBoxButtons.OK, MessageBoxIcon.Hand);
                parsingerror = true;
            }
            
            // Every failure above has already shown a message box. The method then returns an
            // empty string rather than a partial date.
            if (!parsingerror)
            {
                RetVal = dayStr + "-" + 
                         month + "-" +
                         yearStr;
            }
            
            return RetVal;
        }
        
        internal static void ConvertDateFormatInFirstColumn(ref string[,] Matrix, 
                                                    int numRows, int numCols, bool blogMatrix)
        {
            int r;
            
            // A log matrix holds one date per row in column 0. Otherwise dates are read along row
            // 0, one per column, which matches how GetOldArrayLogMatrix lays out customDataMatrix
            // with its date in [0,0]. A cell that fails to parse is overwritten with an empty
            // string.
            if (blogMatrix)
            {
                for (r = 0; r < numRows; r++)
                {
                    string value = Matrix[r,0];
                    Matrix[r,0] = ReturnShortDate(value);
                }
            }
            else
            {
                for (r = 0; r < numCols; r++)
                {
                    string value = Matrix[0, r];
                    Matrix[0, r] = ReturnShortDate(value);
                }
            }
        }
    }
}
