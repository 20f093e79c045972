/*
 * Extends Excel2007InterfaceClass with several helpers. It checks month/day/year date strings and
 * counts the days between them, records a login name under HKLM\SOFTWARE\CVe in the registry, and
 * reads the installed Excel version from HKCR\Excel.Application\CurVer. It also opens a workbook
 * through Excel interop and fills single cells on its Settings sheet. Most methods report failure
 * by returning false or an error enum value, leaving text in m_strErrorMessage, and many also
 * append to m_stlogFileMessages. OpenWorkBook must succeed before the Write* methods,
 * OpenDataWorkSheet and ProtectWorkBook, because they all use the shared excelWkbk field that it
 * assigns.
 */
using System;
using System.IO;


using System.Windows.Forms;
using MicrosoftExcelObject = Microsoft.Office.Interop.Excel;

using Microsoft.Win32;
using System.Security;
using System.Security.Principal;


namespace Excel2007Interface
{
    public partial class Excel2007InterfaceClass
    {
        /// <summary>
        /// Computes whole days from date1 to date2, both given as month/day/year text. It returns
        /// false with m_strErrorMessage set when splitting, parsing, validation or ordering fails.
        /// </summary>
        public bool GetDateDifferenceInDays(string date1, string date2, ref int iDays)
        {
            // iDays is only assigned after every check passes, so each false return leaves it at 0
            // rather than at a value the caller passed in.
            iDays = 0;

            // The split is on '/' only. "3/4/2021" gives three parts, while "3-4-2021" gives one
            // and "3/4/2021/" gives four, and both of those are rejected below.
            String[] date1Parts = date1.Split('/');
            String[] date2Parts = date2.Split('/');

            if (date1Parts.Length != 3)
            {
                m_strErrorMessage = "Date 1 was broken up into " + date1Parts.Length.ToString() + " parts. Exactly 3 (month/day/year) are allowed";

                return false;
            }

            if (date2Parts.Length != 3)
            {
                m_strErrorMessage = "Date 2 was broken up into " + date2Parts.Length.ToString() + " parts. Exactly 3 (month/day/year) are allowed";

                return false;
            }

            // Convert.ToInt32 throws for non-numeric or empty parts, such as the middle of
            // "3//2021". The DateTime constructor throws for a day past the end of its month, such
            // as 2/30/2021, if the per-field checks let it through. The catch turns all of these
            // into false carrying the exception text.
            try
            {
                int iMonth1 = 0, iDay1 = 0, iYear1 = 0;
                int iMonth2 = 0, iDay2 = 0, iYear2 = 0;

                // Part order is month, day, year, so "12/01/2020" is December 1; leading zeros
                // parse normally.
                iMonth1 = Convert.ToInt32(date1Parts[0]);
                iDay1 = Convert.ToInt32(date1Parts[1]);
                iYear1 = Convert.ToInt32(date1Parts[2]);

                // Date 1 is fully parsed and checked before date 2 is touched, so when both are
                // bad only the date 1 problem is reported.
                if (IsValidMonth(iMonth1) == false)
                {
                    m_strErrorMessage = "Invalid Date 1 month: " + iMonth1.ToString();
                    return false;
                }

                if (IsValidDay(iDay1) == false)
                {
                    m_strErrorMessage = "Invalid Date 1 Day: " + iDay1.ToString();
                    return false;
                }

                if (IsValidYear(iYear1) == false)
                {
                    m_strErrorMessage = "Invalid Date 1 year: " + iYear1.ToString();
                    return false;
                }

                iMonth2 = Convert.ToInt32(date2Parts[0]);
                iDay2 = Convert.ToInt32(date2Parts[1]);
                iYear2 = Convert.ToInt32(date2Parts[2]);

                if (IsValidMonth(iMonth2) == false)
                {
                    m_strErrorMessage = "Invalid Date 2 month: " + iMonth2.ToString();
                    return false;
                }

                if (IsValidDay(iDay2) == false)
                {
                    m_strErrorMessage = "Invalid Date 2 Day: " + iDay2.ToString();
                    return false;
                }

                if (IsValidYear(iYear2) == false)
                {
                    m_strErrorMessage = "Invalid Date 2 year: " + iYear2.ToString();
                    return false;
                }

                // Both values are at midnight, so their difference is always a whole number of
                // days.
                DateTime myDate1 = new DateTime(iYear1,iMonth1,iDay1);
                DateTime myDate2 = new DateTime(iYear2, iMonth2, iDay2);
                
                TimeSpan myTimeSpan = myDate2.Subtract(myDate1);

                // Equal dates give a zero span and succeed with iDays = 0; only a date 2 earlier
                // than date 1 fails here.
                if (myTimeSpan.Ticks < 0)
                {
                    m_strErrorMessage = "Negative timespan error - date 2 was less than date 1";
                    return false;
                }

                // Example: 1/1/2020 to 3/1/2020 gives 60, that is 31 days of January plus the 29
                // days of February in a leap year.
                iDays = myTimeSpan.Days;
            }
            catch (System.Exception excep)
            {
                m_strErrorMessage = excep.Message;
                return false;
            }           

            return true;
        }

        /// <summary>
        /// Makes sure the key HKLM\SOFTWARE\CVe\PasswordIssued exists, creating CVe and
        /// PasswordIssued as needed. userName is written as the LogInName value, and copied into
        /// m_strLogInName, only on the branch that has to create CVe. When CVe already exists,
        /// PasswordIssued is opened or created but no value is written. Every successful path
        /// returns PASSWORD_EXISTS, a null key returns NO_PASSWORD_GIVEN, and an exception, such as
        /// missing rights under HKLM, returns REGISTRY_ACCESS_ERROR with its message saved.
        /// </summary>
        public RegistryAccessReturnValues SetRegistryKeyPasswordAccess(String userName)
        {
            RegistryKey HKLMSoftwareKey = null;
            RegistryKey CVeKey = null;
            RegistryKey PWDKey = null;

            try
            {
                // SOFTWARE is opened writable so that CVe can be created beneath it; a read-only
                // handle would make the CreateSubKey call below throw.
                HKLMSoftwareKey = Registry.LocalMachine.OpenSubKey("SOFTWARE",   // key path, relative to HKLM
                                                                                 // set permissions for writing
                    RegistryKeyPermissionCheck.ReadWriteSubTree, System.Security.AccessControl.RegistryRights.CreateSubKey);

                if (HKLMSoftwareKey == null)    // just to be safe
                {
                    return RegistryAccessReturnValues.NO_PASSWORD_GIVEN;
                }

                CVeKey = HKLMSoftwareKey.OpenSubKey("CVe", RegistryKeyPermissionCheck.ReadWriteSubTree,
                                                            System.Security.AccessControl.RegistryRights.CreateSubKey);

                // A missing CVe key is the only path that stores the user name.
                if (CVeKey == null)
                {
                    CVeKey = HKLMSoftwareKey.CreateSubKey("CVe", RegistryKeyPermissionCheck.ReadWriteSubTree);

                    if (CVeKey != null)
                    {
                        PWDKey = CVeKey.CreateSubKey("PasswordIssued", RegistryKeyPermissionCheck.ReadWriteSubTree);

                        if (PWDKey == null)
                        { return RegistryAccessReturnValues.NO_PASSWORD_GIVEN; }

                        // The value is written before m_strLogInName is set. If SetValue throws,
                        // the field keeps its old value and the catch returns
                        // REGISTRY_ACCESS_ERROR.
                        PWDKey.SetValue("LogInName", userName);

                        m_strLogInName = userName;
                    }
                    else
                    {
                        return RegistryAccessReturnValues.NO_PASSWORD_GIVEN;
                    }
                }
                else
                {
                    // With CVe already present, PasswordIssued is opened, or created when absent;
                    // LogInName is neither read nor written on this path.
                    PWDKey = CVeKey.OpenSubKey("PasswordIssued", RegistryKeyPermissionCheck.ReadWriteSubTree,
                                                        System.Security.AccessControl.RegistryRights.CreateSubKey);

                    if (PWDKey == null)
                    {
                        PWDKey = CVeKey.CreateSubKey("PasswordIssued", RegistryKeyPermissionCheck.ReadWriteSubTree);

                        if (PWDKey == null)
                        { return RegistryAccessReturnValues.NO_PASSWORD_GIVEN; }
                    }
                }
            }
            catch (Exception excep)
            {
                m_strErrorMessage = "Set Registry Key Password Access: Registry Key Operation failure: " + excep.Message;

                return RegistryAccessReturnValues.REGISTRY_ACCESS_ERROR;
            }


            return RegistryAccessReturnValues.PASSWORD_EXISTS;

        }

        /// <summary>
        /// Turns the GetExcelVersion result into display text. The default branch covers any enum
        /// value not listed. A registry failure shows the not-installed text, because
        /// GetExcelVersion maps exceptions to NOT_INSTALLED.
        /// </summary>
        public string GetExcelVersionString()
        {
            string excelVersionString = String.Empty;

            ExcelVersionValues excelVers = GetExcelVersion();

            switch (excelVers)
            {
                case ExcelVersionValues.EXCEL_97_2000:
                    {
                        excelVersionString = "Excel 97 or 2000";
                        break;
                    }
                case ExcelVersionValues.EXCEL_2003:
                    {
                        excelVersionString = "Excel 2002 or 2003";
                        break;
                    }
                case ExcelVersionValues.EXCEL_2007:
                    {
                        excelVersionString = "Excel 2007";
                        break;
                    }
                case ExcelVersionValues.EXCEL_2010:
                    {
                        excelVersionString = "Excel 2010";
                        break;
                    }
                case ExcelVersionValues.NOT_INSTALLED:
                    {
                        excelVersionString = "Excel does not appear to be installed on this computer";
                        break;
                    }
                case ExcelVersionValues.EXCEL_UNSUPPORTED:
                    {
                        excelVersionString = "An Unsupported Version of excel is installed";
                        break;
                    }
                default:
                    {
                        excelVersionString = "Unknown Condition";
                        break;
                    }
            }

            return excelVersionString;
        }

        /// <summary>
        /// Reads the default value of HKCR\Excel.Application\CurVer, typically text such as
        /// Excel.Application.12. It tests that value against the patterns below in order and
        /// returns on the first match. If none matches, the result is EXCEL_UNSUPPORTED.
        /// </summary>
        public ExcelVersionValues GetExcelVersion()
        {
            String subKeyLocationCUR_VER = @"Excel.Application\CurVer";
            RegistryKey excelVerKeyCUR_VER = null;

            // An empty name passed to GetValue reads the key's unnamed default value.
            String key1 = String.Empty;
            String curVerStringValue = String.Empty;

            String curVer_Excel97_2000 = "[8-9]$|[1]0$";          // 8 or 9 or 10 (97 or 2000 or XP) at end of line
            String curVer_Excel2003 = "[11]$";          // 11 at end of line
            String curVer_Excel2007 = "[12]$";          // 12 at end of line
            String curVer_Excel2010 = "[14]$";          // 14 at end of line

            ExcelVersionValues returnValue = ExcelVersionValues.NOT_INSTALLED;
                
            try
            {
                // The key is opened read-only (false). A null result means no CurVer key is
                // registered, which is reported as NOT_INSTALLED.
                excelVerKeyCUR_VER = Microsoft.Win32.Registry.ClassesRoot.OpenSubKey(subKeyLocationCUR_VER, false);

                if (excelVerKeyCUR_VER == null)
                {
                    returnValue = ExcelVersionValues.NOT_INSTALLED;
                    return returnValue;
                }

                // If the default value is absent, GetValue returns null and Regex.IsMatch throws
                // ArgumentNullException; a non-string value makes the cast throw instead. The
                // catch turns either case into NOT_INSTALLED.
                curVerStringValue = (string)excelVerKeyCUR_VER.GetValue(key1);

                // The checks run top to bottom and the first match wins. Example: for
                // Excel.Application.12 the first two patterns fail and the third matches, giving
                // EXCEL_2007. For Excel.Application.14 only the fourth matches, giving EXCEL_2010.
                if (System.Text.RegularExpressions.Regex.IsMatch(curVerStringValue, curVer_Excel97_2000) == true)
                {
                    returnValue = ExcelVersionValues.EXCEL_97_2000;
                    return returnValue;
                }

                if (System.Text.RegularExpressions.Regex.IsMatch(curVerStringValue, curVer_Excel2003) == true)
                {
                    returnValue = ExcelVersionValues.EXCEL_2003;
                    return returnValue;
                }

                if (System.Text.RegularExpressions.Regex.IsMatch(curVerStringValue, curVer_Excel2007) == true)
                {
                    returnValue = ExcelVersionValues.EXCEL_2007;
                    return returnValue;
                }

                if (System.Text.RegularExpressions.Regex.IsMatch(curVerStringValue, curVer_Excel2010) == true)
                {
                    returnValue = ExcelVersionValues.EXCEL_2010;
                    return returnValue;
                }

                returnValue = ExcelVersionValues.EXCEL_UNSUPPORTED;

                return returnValue;
            }
            catch (Exception excep)
            {

                // Registry errors are both stored and logged, but the caller only sees
                // NOT_INSTALLED.
                m_strErrorMessage = "Registry OpenSubKey Error: " + excep.Message;

                m_stlogFileMessages.Add(m_strErrorMessage);
                return ExcelVersionValues.NOT_INSTALLED;
            }
            finally
            {
                // This runs on every exit, including the early returns inside the try, so an
                // opened key handle is closed on each path.
                if (excelVerKeyCUR_VER != null) { excelVerKeyCUR_VER.Close(); }
            }
        }

      
        public bool IsTargetExcelFileInUse()
        {            
            return false;
        }

        /// <summary>
        /// Opens the workbook at m_strFilePath in excelApp, stores it in excelWkbk, and then passes
        /// protectFlag to eight Protect* helpers in a fixed order. Path and open failures are
        /// logged and return false. A helper failure shows a message box, calls CloseWorkBook and
        /// returns false at once, so the helpers later in the sequence are not run.
        /// </summary>
        public bool OpenWorkBook(bool protectFlag)
        {
            // Null is checked on its own; an empty string passes this check and then fails in the
            // FileInfo constructor below.
            if (m_strFilePath == null)
            {
                m_strErrorMessage = "OpenWorkBook Error: Null file Path Error";

                m_stlogFileMessages.Add(m_strErrorMessage);

                return false;
            }

            System.IO.FileInfo m_fileInf =null;
            
            try
            {
                // FileInfo throws for malformed paths, such as ones with invalid characters, so it
                // has its own try. A path that simply does not exist does not throw here and is
                // caught by the Exists check instead.
                m_fileInf = new FileInfo(m_strFilePath);
            }
            catch (System.Exception ex)
            {
                m_strErrorMessage = "OpenWorkBook Error: " + ex.Message;

                m_stlogFileMessages.Add(m_strErrorMessage);

                return false;
            }

            if (m_fileInf.Exists == false)
            {
                m_strErrorMessage = "OpenWorkBook Error: File[" + m_strFilePath + "] does not exist";

                m_stlogFileMessages.Add(m_strErrorMessage);

                return false;
            }
            
            try
            {
                // All fourteen optional arguments after the file name are Type.Missing, so Excel
                // applies its defaults. A null excelApp throws here and ends up in the catch.
                excelWkbk = excelApp.Workbooks.Open(m_fileInf.FullName, Type.Missing, Type.Missing, Type.Missing,
                    Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing,Type.Missing,
                    Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing);
            }
            catch (Exception ex)
            {                
                m_strErrorMessage = "Workbook open error: " + ex.Message;

                m_stlogFileMessages.Add(m_strErrorMessage);

                return false;
            }
  
            // The workbook is passed by ref, so each helper can replace excelWkbk. From here on,
            // failures go to a message box instead of m_stlogFileMessages.
            if (ProtectReportWorkSheet(ref excelWkbk, protectFlag) == false)
            {
                m_strErrorMessage = "Error: Report File [" + m_strWorkBookSaveFilePath + "] Unable to Unprotect Graph worksheet";

                MessageBox.Show(m_strErrorMessage, "Excel Error", MessageBoxButtons.OK, MessageBoxIcon.Error);

                CloseWorkBook();

                return false;
            }


            // For Log WorkSheet
            if (ProtectLogWorksheet(ref excelWkbk, protectFlag) == false)
            {
                m_strErrorMessage = "Error: Report File [" + m_strWorkBookSaveFilePath + "] Unable to Unprotect Activity log worksheet";

                MessageBox.Show(m_strErrorMessage, "Excel Error", MessageBoxButtons.OK, MessageBoxIcon.Error);

                CloseWorkBook();

                return false;
            }

            // For Calc WorkSheet
            if (ProtectCalcWorkSheet(ref excelWkbk, protectFlag) == false)
            {
                m_strErrorMessage = "Error: Report File [" + m_strWorkBookSaveFilePath + "] Unable to Unprotect calc worksheet";

                MessageBox.Show(m_strErrorMessage, "Excel Error", MessageBoxButtons.OK, MessageBoxIcon.Error);

                CloseWorkBook();

                return false;
            }

            // For Settings WorkSheet
            if (ProtectSettingsWorkSheet(ref excelWkbk, protectFlag) == false)
            {
                m_strErrorMessage = "Error: Report File [" + m_strWorkBookSaveFilePath + "] Unable to Unprotect settings worksheet";

                MessageBox.Show(m_strErrorMessage, "Excel Error", MessageBoxButtons.OK, MessageBoxIcon.Error);

                CloseWorkBook();

                return false;
            }

            // for Data Worksheet
            if (ProtectDataWorkSheet(ref excelWkbk, protectFlag) == false)
            {
                m_strErrorMessage = "Error: Report File [" + m_strWorkBookSaveFilePath + "] Unable to protect Data worksheet";

                MessageBox.Show(m_strErrorMessage, "Excel Error", MessageBoxButtons.OK, MessageBoxIcon.Error);

                CloseWorkBook();

                return false;
            }

            // For Languages WorkSheet
            if (ProtectLanguagesWorkSheet(ref excelWkbk, protectFlag) == false)
            {
                m_strErrorMessage = "Error: Report File [" + m_strWorkBookSaveFilePath + "] Unable to protect Data worksheet";

                MessageBox.Show(m_strErrorMessage, "Excel Error", MessageBoxButtons.OK, MessageBoxIcon.Error);

                CloseWorkBook();

                return false;
            }

            // For Languages ESL WorkSheet
            if (ProtectLanguagesESLWorkSheet(ref excelWkbk, protectFlag) == false)
            {
                m_strErrorMessage = "Error: Report File [" + m_strWorkBookSaveFilePath + "] Unable to protect Data worksheet";

                MessageBox.Show(m_strErrorMessage, "Excel Error", MessageBoxButtons.OK, MessageBoxIcon.Error);

                CloseWorkBook();

                return false;
            }

            // for Flags Worksheet
            if (ProtectFlagsWorkSheet(ref excelWkbk, protectFlag) == false)
            {
                m_strErrorMessage = "Error: Report File [" + m_strWorkBookSaveFilePath + "] Unable to protect Data worksheet";

                MessageBox.Show(m_strErrorMessage, "Excel Error", MessageBoxButtons.OK, MessageBoxIcon.Error);

                CloseWorkBook();

                return false;
            }

            // Reached only after all eight helpers succeed. excelWkbk then stays open for
            // OpenDataWorkSheet, ProtectWorkBook and the Write* methods.
            return true;
        }

        /// <summary>
        /// Checks that the open workbook has at least one sheet and a sheet named Data. The sheet
        /// reference is passed to releaseObject straight away, so nothing is kept for later calls.
        /// </summary>
        public bool OpenDataWorkSheet()
        {
            // Guards against a call made before OpenWorkBook has stored a workbook.
            if (excelWkbk == null)
            {
                m_strErrorMessage = "OpenDataWorkSheet Error: null workbook object, cannot open worksheet";

                m_stlogFileMessages.Add(m_strErrorMessage);

                return false;
            }

            int numSheets = 0;

            try
            {
                // Count is a COM property read, so it is wrapped in a try like the sheet lookup
                // below.
                numSheets = excelWkbk.Worksheets.Count;
            }
            catch (System.Exception ex)
            {

                m_strErrorMessage = "OpenDataWorkSheet Error: " + ex.Message;

                m_stlogFileMessages.Add(m_strErrorMessage);

                return false;
            }

            // An empty workbook is reported separately, so the log tells it apart from a missing
            // Data sheet.
            if (numSheets == 0)
            {
                m_strErrorMessage = "OpenDataWorkSheet Error: Workbook contains 0 sheets";

                m_stlogFileMessages.Add(m_strErrorMessage);

                return false;
            }

         
            MicrosoftExcelObject.Worksheet dataWS = null;

            try
            {
                // Looking up a sheet name that does not exist throws rather than returning null.
                // The catch is therefore the usual route for a missing Data sheet, and the null
                // check below is a second guard.
                dataWS = (MicrosoftExcelObject.Worksheet)excelWkbk.Sheets["Data"];
            }
            catch (System.Exception ex)
            {
                m_strErrorMessage = "OpenDataWorkSheet Error: " + ex.Message;

                m_stlogFileMessages.Add(m_strErrorMessage);

                return false;
            }

            if (dataWS == null)
            {
                m_strErrorMessage = "OpenDataWorkSheet Error: Unable to locate data sheet in current workbook";

                m_stlogFileMessages.Add(m_strErrorMessage);

                return false;
            }

            releaseObject(dataWS);

            return true;
        }

      
        /// <summary>
        /// Writes m_RawMoldNumber as text into the single Settings cell whose address is in
        /// m_strMoldIDLocation, then locks that cell. The later Write* methods repeat this check,
        /// look up, write, lock and release sequence with their own address and value fields.
        /// </summary>
        public bool WriteMoldIDToReport()
        {
            m_stlogFileMessages.Add("Attempting to write mold ID to excel object...");

            if (m_strMoldIDLocation == null)
            {
                m_strErrorMessage = "Writing MoldID to report Error - null Mould ID location";

                m_stlogFileMessages.Add(m_strErrorMessage);

                return false;
            }

            // This lookup is outside any try, so a workbook without a Settings sheet, or a null
            // excelWkbk, raises an exception to the caller instead of returning false.
            MicrosoftExcelObject.Worksheet settingsWS = (MicrosoftExcelObject.Worksheet)excelWkbk.Sheets["Settings"]; 

            if (settingsWS == null)
            {
                m_strErrorMessage = "Writing MoldID to report Error: Unable to access \"settings\" worksheet";

                m_stlogFileMessages.Add(m_strErrorMessage);

                return false;
            }

            MicrosoftExcelObject.Range targetRange = null;

            try
            {
                // Passing the same address as both corners selects exactly one cell, for example
                // "B4" to "B4".
                targetRange = (MicrosoftExcelObject.Range)settingsWS.get_Range(m_strMoldIDLocation, m_strMoldIDLocation);
            }
            catch (Exception ex)
            {
                // Only the sheet needs releasing here, because the range was never obtained.
                releaseObject(settingsWS);

                m_strErrorMessage = "Writing MoldID to report Error: " + ex.Message;

                m_stlogFileMessages.Add(m_strErrorMessage);

                return false;
            }
            
            m_stlogFileMessages.Add("WriteMoldIDToReport: Writing [" + m_RawMoldNumber.ToString() + "]");
            
            // The value is stored through ToString, so the cell receives text rather than a
            // number.
            targetRange.Value2 = m_RawMoldNumber.ToString();
            // Locked only takes effect while the sheet is protected, so this depends on the
            // protection state OpenWorkBook applied.
            targetRange.Locked = true;

            m_stlogFileMessages.Add("Writing MoldID to Report...releasing Objects");

            // On success the range is released first, then the sheet; every Write* method here
            // uses this same order.
            releaseObject(targetRange);
            releaseObject(settingsWS);

            return true;
        }

        /// <summary>
        /// Writes m_strRegion unchanged into the Settings cell at m_strRegionLocation and locks it.
        /// Failures are both stored and logged.
        /// </summary>
        public bool WritePCLangRegionToReport()
        {
            m_stlogFileMessages.Add("Attempting to write PC Region to excel object...");

            if (m_strRegionLocation == null)
            {
                m_strErrorMessage = "Writing PC Region to report Error - Region location";

                m_stlogFileMessages.Add(m_strErrorMessage);

                return false;
            }

            MicrosoftExcelObject.Worksheet settingsWS = (MicrosoftExcelObject.Worksheet)excelWkbk.Sheets["Settings"];

            if (settingsWS == null)
            {
                m_strErrorMessage = "Writing language to report Error: Unable to access \"settings\" worksheet";

                m_stlogFileMessages.Add(m_strErrorMessage);

                return false;
            }

            MicrosoftExcelObject.Range targetRange = null;

            try
            {
                targetRange = (MicrosoftExcelObject.Range)settingsWS.get_Range(m_strRegionLocation, m_strRegionLocation);
            }
            catch (Exception ex)
            {
                releaseObject(settingsWS);

                m_strErrorMessage = "Writing Language to report Error: " + ex.Message;

                m_stlogFileMessages.Add(m_strErrorMessage);

                return false;
            }

            m_stlogFileMessages.Add("WritePCRegionToReport: Writing [" + m_strRegion + "]");

            targetRange.Value2 = m_strRegion;
            targetRange.Locked = true;

            m_stlogFileMessages.Add("Writing PC Region to Report...releasing Objects");

            releaseObject(targetRange);
            releaseObject(settingsWS);

            return true;
        }

        /// <summary>
        /// Writes stReportDemoData.m_strLanguage into the Settings cell at m_strLanguageLocation
        /// and locks it, logging each step as the mold ID writer does.
        /// </summary>
        public bool WriteLanguageToReport()
        {
            m_stlogFileMessages.Add("Attempting to write language to excel object...");

            if (m_strLanguageLocation == null)
            {
                m_strErrorMessage = "Writing language to report Error - language location";

                m_stlogFileMessages.Add(m_strErrorMessage);

                return false;
            }

            MicrosoftExcelObject.Worksheet settingsWS = (MicrosoftExcelObject.Worksheet)excelWkbk.Sheets["Settings"];

            if (settingsWS == null)
            {
                m_strErrorMessage = "Writing language to report Error: Unable to access \"settings\" worksheet";

                m_stlogFileMessages.Add(m_strErrorMessage);

                return false;
            }

            MicrosoftExcelObject.Range targetRange = null;

            try
            {
                targetRange = (MicrosoftExcelObject.Range)settingsWS.get_Range(m_strLanguageLocation, m_strLanguageLocation);
            }
            catch (Exception ex)
            {
                releaseObject(settingsWS);

                m_strErrorMessage = "Writing Language to report Error: " + ex.Message;

                m_stlogFileMessages.Add(m_strErrorMessage);

                return false;
            }

            m_stlogFileMessages.Add("WriteLanguageToReport: Writing [" + stReportDemoData.m_strLanguage + "]");

            targetRange.Value2 = stReportDemoData.m_strLanguage;
            targetRange.Locked = true;

            m_stlogFileMessages.Add("Writing Language to Report...releasing Objects");

            releaseObject(targetRange);
            releaseObject(settingsWS);

            return true;
        }

        /// <summary>
        /// Writes m_strRawPartName into the Settings cell at m_strPartNameLocation and locks it.
        /// The log entry before the write records m_strPartName.
        /// </summary>
        public bool WritePartNameToReport()
        {
            m_stlogFileMessages.Add("Attempting to write Part Name to excel object...");

            if (m_strPartNameLocation == null)
            {
                m_strErrorMessage = "WritePartNameToReport Error - null Part Name location";

                m_stlogFileMessages.Add(m_strErrorMessage);

                return false;
            }

            MicrosoftExcelObject.Worksheet settingsWS = (MicrosoftExcelObject.Worksheet)excelWkbk.Sheets["Settings"];

            if (settingsWS == null)
            {
                m_strErrorMessage = "WritePartNameToReport Error: Unable to access \"Settings\" worksheet";

                m_stlogFileMessages.Add(m_strErrorMessage);

                return false;
            }

            MicrosoftExcelObject.Range targetRange = null;

            try
            {
                targetRange = (MicrosoftExcelObject.Range)settingsWS.get_Range(m_strPartNameLocation, m_strPartNameLocation);
            }
            catch (Exception ex)
            {
                releaseObject(settingsWS);

                m_strErrorMessage = "WritePartNameToReport Error: " + ex.Message;

                m_stlogFileMessages.Add(m_strErrorMessage);

                return false;
            }

            m_stlogFileMessages.Add("Writing Part Name: [" + m_strPartName + "]");

            targetRange.Value2 = m_strRawPartName;
            targetRange.Locked = true;

            m_stlogFileMessages.Add("WritePartNameToReport...releasing objects");

            releaseObject(targetRange);
            releaseObject(settingsWS);

            return true;
        }

        /// <summary>
        /// Applies workbook-level protection with a fixed password, setting the structure flag and
        /// clearing the windows flag. Sheets then cannot be added, removed, renamed or moved, while
        /// the window layout can still change. Failures set m_strErrorMessage only and add nothing
        /// to the log.
        /// </summary>
        public bool ProtectWorkBook()
        {
            if (excelWkbk == null)
            {
                m_strErrorMessage = "Error - null workbook object";

                return false;
            }

            try
            {
                // The arguments are password, structure and windows, in that order.
                excelWkbk.Protect("<workbook-password>", true, false);
            }
            catch (System.Exception excep)
            {
                m_strErrorMessage = excep.Message;

                return false;
            }
            return true;
        }
       
        /// <summary>
        /// Writes m_TargetActivity divided by 100 into the Settings cell at
        /// m_strTargetActivityLocation, or "N/A" when the value is negative. Each step is logged.
        /// </summary>
        public bool WriteTargetActivityToReport()
        {
            m_stlogFileMessages.Add("Attempting to Write Target Activity to Report");

            if (m_strTargetActivityLocation == null)
            {
                m_strErrorMessage = "WriteTargetActivityToReport Error - null target activity location";

                m_stlogFileMessages.Add(m_strErrorMessage);

                return false;
            }

            MicrosoftExcelObject.Worksheet settingsWS = (MicrosoftExcelObject.Worksheet)excelWkbk.Sheets["Settings"];

            if (settingsWS == null)
            {
                m_strErrorMessage = "WriteTargetActivityToReport Error: Unable to access \"Settings\" worksheet";

                m_stlogFileMessages.Add(m_strErrorMessage);

                return false;
            }

            MicrosoftExcelObject.Range targetRange = null;

            try
            {
                targetRange = (MicrosoftExcelObject.Range)settingsWS.get_Range(m_strTargetActivityLocation, m_strTargetActivityLocation);
            }
            catch (Exception ex)
            {
                releaseObject(settingsWS);

                m_strErrorMessage = "WriteTargetActivityToReport Error: " + ex.Message;

                m_stlogFileMessages.Add(m_strErrorMessage);

                return false;
            }

            // sentinel value - less than 0 (N/A - for n/a fields)
            if (m_TargetActivity < 0)
            {
                m_stlogFileMessages.Add("Writing Target Activity of NA");
                targetRange.Value2 = "N/A";
            }
            else
            {
                // Example: a stored 1250 becomes "12.5" and 5 becomes "0.05"; the double cast
                // keeps such fractions. ToString uses the current culture, so the decimal
                // separator may be a comma.
                m_stlogFileMessages.Add("Writing Target Activity of [" + ((double)m_TargetActivity / 100).ToString() +"]");
                targetRange.Value2 = ((double)m_TargetActivity / 100).ToString();
            }
                                   
            targetRange.Locked = true;

            releaseObject(targetRange);
            releaseObject(settingsWS);

            return true;
        }

        /// <summary>
        /// Writes m_TargetCycleTime into the Settings cell at m_strTargetCycleTimeLocation, with
        /// "N/A" for negative values. Unlike the writers above, failures set m_strErrorMessage but
        /// add nothing to m_stlogFileMessages.
        /// </summary>
        public bool WriteTargetCycleTimeToReport()
        {
            if (m_strTargetCycleTimeLocation == null)
            {
                m_strErrorMessage = "Error - null target cycle time location";

                return false;
            }

            MicrosoftExcelObject.Worksheet settingsWS = (MicrosoftExcelObject.Worksheet)excelWkbk.Sheets["Settings"];

            if (settingsWS == null)
            {
                m_strErrorMessage = "Unable to access Calc worksheet";

                return false;
            }

            MicrosoftExcelObject.Range targetRange = null;

            try
            {
                targetRange = (MicrosoftExcelObject.Range)settingsWS.get_Range(m_strTargetCycleTimeLocation, m_strTargetCycleTimeLocation);
            }
            catch (Exception ex)
            {
                releaseObject(settingsWS);

                m_strErrorMessage = ex.Message;

                return false;
            }

            // sentinel value - less than 0 (N/A - for n/a fields)
            if (m_TargetCycleTime < 0)
            {
                targetRange.Value2 = "N/A";
            }
            else
            {                
                // The value is written unscaled, so 45 is written as "45", unlike the division by
                // 100 applied to target activity.
                targetRange.Value2 = m_TargetCycleTime.ToString();
            }

            targetRange.Locked = true;

            releaseObject(targetRange);
            releaseObject(settingsWS);

            return true;
        }

        /// <summary>
        /// Writes m_MaintenanceRequirement into the Settings cell at
        /// m_strMaintenanceRequirementLocation. Negative values become "0" rather than "N/A".
        /// Failures are stored but not logged.
        /// </summary>
        public bool WriteMaintenanceRequirementToReport()
        {
            if (m_strMaintenanceRequirementLocation == null)
            {
                m_strErrorMessage = "Error - null maintenance requirement location";

                return false;
            }

            MicrosoftExcelObject.Worksheet settingsWS = (MicrosoftExcelObject.Worksheet)excelWkbk.Sheets["Settings"];

            if (settingsWS == null)
            {
                m_strErrorMessage = "Unable to access Settings worksheet";

                return false;
            }

            MicrosoftExcelObject.Range targetRange = null;

            try
            {
                targetRange = (MicrosoftExcelObject.Range)settingsWS.get_Range(m_strMaintenanceRequirementLocation, m_strMaintenanceRequirementLocation);
            }
            catch (Exception ex)
            {
                releaseObject(settingsWS);

                m_strErrorMessage = ex.Message;

                return false;
            }

            // sentinel value - less than 0 (N/A - for n/a fields)
            if (m_MaintenanceRequirement < 0)
            {
                targetRange.Value2 = "0"; // could be any value as maint req is not used where 0 is
            }
            else
            {
                targetRange.Value2 = m_MaintenanceRequirement.ToString();
            }

            targetRange.Locked = true;

            releaseObject(targetRange);
            releaseObject(settingsWS);

            return true;
        }

        /// <summary>
        /// Writes m_Maintenanceinterval into the Settings cell at m_strMaintenanceIntervalLocation,
        /// following the same negative-to-"0" rule as the maintenance requirement. Failures are
        /// stored but not logged.
        /// </summary>
        public bool WriteMaintenanceIntervalToReport()
        {
            if (m_strMaintenanceIntervalLocation == null)
            {
                m_strErrorMessage = "Error - null maintenance interval location";

                return false;
            }

            MicrosoftExcelObject.Worksheet settingsWS = (MicrosoftExcelObject.Worksheet)excelWkbk.Sheets["Settings"]; 

            if (settingsWS == null)
            {
                m_strErrorMessage = "Unable to access Calc worksheet";

                return false;
            }

            MicrosoftExcelObject.Range targetRange = null;

            try
            {
                targetRange = (MicrosoftExcelObject.Range)settingsWS.get_Range(m_strMaintenanceIntervalLocation, m_strMaintenanceIntervalLocation);
            }
            catch (Exception ex)
            {
                releaseObject(settingsWS);

                m_strErrorMessage = ex.Message;

                return false;
            }

            // sentinel value - less than 0 (N/A - for n/a fields)
            if (m_Maintenanceinterval < 0)
            {
                targetRange.Value2 = "0"; // could be any value as maint req is not used where 0 is
            }
            else
            {
                targetRange.Value2 = m_Maintenanceinterval.ToString();
            }

            // Locked on both branches, so the "0" written for negative values is protected like a
            // real interval.
            targetRange.Locked = true;

            releaseObject(targetRange);
            releaseObject(settingsWS);

            return true;
        }
    }
}
