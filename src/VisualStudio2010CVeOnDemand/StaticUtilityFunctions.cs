using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using Excel2007Interface;

namespace VisualStudio2010CVeOnDemand
{
    /// <summary>
    /// Helpers shared by the report classes, the Excel interface and the main form. The bool methods
    /// return false on failure and leave the reason in ErrorMessage, which is never cleared. Where
    /// the job already exists in Excel2007InterfaceClass or EncrpytionFilter, the method here calls it.
    /// </summary>
    internal static class StaticUtilityFunctions
    {
        private static string m_strErrorMessage = string.Empty;

        #region Conversions

        /// <summary>
        /// Keeps only the digits of a version text, so "1.7.0" gives 170 and "1.5.5" gives 155.
        /// Fails when the text holds no digits.
        /// </summary>
        public static bool ConvertVersionStringToInt(string strVersion, ref int iVersion)
        {
            try
            {
                StringBuilder sbDigits = new StringBuilder();
                foreach (char c in strVersion)
                {
                    if (char.IsDigit(c))
                        sbDigits.Append(c);
                }
                string strDigits = sbDigits.ToString();
                if (!Int32.TryParse(strDigits, out iVersion))
                {
                    m_strErrorMessage = "ConvertVersionStringToInt Error: Version string [" + strVersion + "] holds no version number";
                    return false;
                }
            }
            catch (Exception e)
            {
                m_strErrorMessage = "ConvertVersionStringToInt Error: " + e.Message;
                return false;
            }
            return true;
        }

        public static bool ReverseActivityLogRows(ref string[,] logMatrix, int iNumRows, int iNumCols)
        {
            try
            {
                Excel2007InterfaceClass.ReverseActivityLogRows(ref logMatrix, iNumRows, iNumCols);
            }
            catch (Exception e)
            {
                m_strErrorMessage = "ReverseActivityLogRows Error: " + e.Message;
                return false;
            }
            return true;
        }

        public static bool ConvertDateFormatInFirstColumn(ref string[,] Matrix, int iNumRows, int iNumCols, bool bLogMatrix)
        {
            try
            {
                Excel2007InterfaceClass.ConvertDateFormatInFirstColumn(ref Matrix, iNumRows, iNumCols, bLogMatrix);
            }
            catch (Exception e)
            {
                m_strErrorMessage = "ConvertDateFormatInFirstColumn Error: " + e.Message;
                return false;
            }
            return true;
        }

        /// <summary>
        /// Month number 1 to 12 of a text that starts with an English month name or its first three
        /// letters, such as "March 5"; 0 when none matches.
        /// </summary>
        public static int GetMonthNumber(string strMonth)
        {
            string[] strMonths = CultureInfo.InvariantCulture.DateTimeFormat.AbbreviatedMonthNames;
            for (int i = 0; i < 12; i++)
            {
                if (strMonth.Trim().StartsWith(strMonths[i], StringComparison.OrdinalIgnoreCase))
                    return i + 1;
            }
            m_strErrorMessage = "GetMonthNumber Error: [" + strMonth + "] does not start with a month name";
            return 0;
        }

        public static string[] ConvertToStringArray(Array values)
        {
            return Excel2007InterfaceClass.ConvertToStringArray(values);
        }

        /// <summary>
        /// Column letters of a 1-based column index: 1 gives "A", 27 gives "AA".
        /// </summary>
        public static string GetLastExcelColumn(int iColumn)
        {
            return Excel2007InterfaceClass.GetLastColumnName(iColumn);
        }

        public static uint CustomChecksum(char[] Buf, uint startIndex, uint length)
        {
            return EncrpytionFilter.CustomChecksum(Buf, startIndex, length);
        }

        public static string[] ParseEmailAddresses(string strEmail)
        {
            return Excel2007InterfaceClass.ParseEmailAddresses(strEmail);
        }

        /// <summary>
        /// Removes the characters a Windows file or folder name cannot hold (\ / : * ? " < > | and
        /// control characters), so the text can be used as one path segment.
        /// </summary>
        public static bool FilterIllegalPathCharacters(ref string strPathSegment)
        {
            try
            {
                foreach (char c in new string(Path.GetInvalidFileNameChars()) + "\\/:*?\"<>|")
                {
                    strPathSegment = strPathSegment.Replace(c.ToString(), string.Empty);
                }
            }
            catch (Exception e)
            {
                m_strErrorMessage = "FilterIllegalPathCharacters Error: " + e.Message;
                return false;
            }
            return true;
        }
        #endregion Conversions

        #region Files and Directories

        public static bool CreateADirectory(string strDirectory)
        {
            Excel2007InterfaceClass excelInterface = new Excel2007InterfaceClass();
            if (!excelInterface.CreateADirectory(strDirectory))
            {
                m_strErrorMessage = excelInterface.ErrorMessage;
                return false;
            }
            return true;
        }

        /// <summary>
        /// Finds a file by name anywhere under strRootDirectory and returns its full path.
        /// </summary>
        public static bool FindFullFilePath(string strFileName, string strRootDirectory, ref string strFullFilePath)
        {
            try
            {
                FileInfo[] fInfos = new DirectoryInfo(strRootDirectory).GetFiles(strFileName, SearchOption.AllDirectories);
                if (fInfos.Length == 0)
                {
                    m_strErrorMessage = "FindFullFilePath Error: File [" + strFileName + "] not found";
                    return false;
                }
                strFullFilePath = fInfos[0].FullName;
            }
            catch (Exception e)
            {
                m_strErrorMessage = "FindFullFilePath Error: " + e.Message;
                return false;
            }
            return true;
        }

        /// <summary>
        /// Sets strNewestFileName to the newest file in strDirectory matching strPattern and, when a
        /// device ID is given, holding it as a name field (report names are
        /// customer_tool_deviceID_day_month_year_hour_minute_second). iYear gets that file's year.
        /// Returns false, with an empty name, when there is no such file.
        /// </summary>
        public static bool SetNewestFile(string strDirectory, ref string strNewestFileName, ref int iYear, string strPattern, string strDeviceID)
        {
            strNewestFileName = string.Empty;
            try
            {
                FileInfo fInfo = Excel2007InterfaceClass.GetLastUpdatedFileInDirectory(new DirectoryInfo(strDirectory),
                    (strDeviceID == string.Empty) ? strPattern : "*_" + strDeviceID + "_" + strPattern);
                if (fInfo == null)
                {
                    m_strErrorMessage = "SetNewestFile Error: No " + strPattern + " file in [" + strDirectory + "]";
                    return false;
                }
                strNewestFileName = fInfo.FullName;
                iYear = fInfo.LastWriteTime.Year;
            }
            catch (Exception e)
            {
                m_strErrorMessage = "SetNewestFile Error: " + e.Message;
                return false;
            }
            return true;
        }

        public static bool SortFilesMostRecentFirst(ref FileInfo[] fInfos)
        {
            try
            {
                // Insertion sort: files of the same time keep their order.
                for (int i = 1; i < fInfos.Length; i++)
                {
                    FileInfo fInfo = fInfos[i];
                    int j = i - 1;
                    while (j >= 0 && DateTime.Compare(fInfos[j].LastWriteTime, fInfo.LastWriteTime) < 0)
                    {
                        fInfos[j + 1] = fInfos[j];
                        j--;
                    }
                    fInfos[j + 1] = fInfo;
                }
            }
            catch (Exception e)
            {
                m_strErrorMessage = "SortFilesMostRecentFirst Error: " + e.Message;
                return false;
            }
            return true;
        }

        /// <summary>
        /// The files in strDirectory matching the patterns (the stored data files of every device),
        /// newest first.
        /// </summary>
        public static bool GetListMostRecentEncryptedFilesFromDeviceID(string strDirectory, List<string> lstPatterns, ref List<FileInfo> lstFiles)
        {
            try
            {
                DirectoryInfo dInfo = new DirectoryInfo(strDirectory);
                List<FileInfo> lstFound = new List<FileInfo>();
                foreach (string strPattern in lstPatterns)
                    lstFound.AddRange(dInfo.GetFiles(strPattern));
                FileInfo[] fInfos = lstFound.ToArray();
                if (!SortFilesMostRecentFirst(ref fInfos))
                    return false;
                lstFiles = new List<FileInfo>(fInfos);
            }
            catch (Exception e)
            {
                m_strErrorMessage = "GetListMostRecentEncryptedFilesFromDeviceID Error: " + e.Message;
                return false;
            }
            return true;
        }

        /// <summary>
        /// The files of the patterns under strRootDirectory (all levels when bSearchSubDirectories),
        /// leaving out folders named strExcludedDirectoryName; newest first.
        /// </summary>
        public static bool MostRecentFilesInDirectoryTree(string strRootDirectory, List<string> lstPatterns, bool bSearchSubDirectories,
                                                          ref List<FileInfo> lstFiles, string strExcludedDirectoryName)
        {
            try
            {
                DirectoryInfo dInfo = new DirectoryInfo(strRootDirectory);
                SearchOption searchOption = bSearchSubDirectories ? SearchOption.AllDirectories : SearchOption.TopDirectoryOnly;
                List<FileInfo> lstFound = new List<FileInfo>();
                foreach (string strPattern in lstPatterns)
                {
                    foreach (FileInfo fInfo in dInfo.GetFiles(strPattern, searchOption))
                    {
                        if (Array.IndexOf(fInfo.DirectoryName.Split('\\', '/'), strExcludedDirectoryName) < 0)
                            lstFound.Add(fInfo);
                    }
                }
                FileInfo[] fInfos = lstFound.ToArray();
                if (!SortFilesMostRecentFirst(ref fInfos))
                    return false;
                lstFiles = new List<FileInfo>(fInfos);
            }
            catch (Exception e)
            {
                m_strErrorMessage = "MostRecentFilesInDirectoryTree Error: " + e.Message;
                return false;
            }
            return true;
        }

        /// <summary>
        /// Renames the file to the new extension when its extension is in the allowed list; other
        /// files are left as they are.
        /// </summary>
        public static bool ChangeFileExtension(string strFilePath, string strNewExtension, List<string> lstAllowedExtensions)
        {
            try
            {
                FileInfo fInfo = new FileInfo(strFilePath);
                foreach (string strAllowedExtension in lstAllowedExtensions)
                {
                    if (string.Compare(strAllowedExtension, fInfo.Extension, StringComparison.OrdinalIgnoreCase) == 0)
                    {
                        fInfo.MoveTo(Path.ChangeExtension(fInfo.FullName, strNewExtension));
                        break;
                    }
                }
            }
            catch (Exception e)
            {
                m_strErrorMessage = "ChangeFileExtension Error: " + e.Message;
                return false;
            }
            return true;
        }

        /// <summary>
        /// Moves the reports (*.xls*) of a customer folder into its ReportBackup subfolder.
        /// </summary>
        public static bool MoveFiles(string strDirectory)
        {
            string strBackupDirectory = strDirectory + "\\ReportBackup";
            if (!CreateADirectory(strBackupDirectory))
                return false;
            try
            {
                foreach (FileInfo fInfo in new DirectoryInfo(strDirectory).GetFiles("*.xls*"))
                {
                    fInfo.MoveTo(strBackupDirectory + "\\" + fInfo.Name);
                }
            }
            catch (Exception e)
            {
                m_strErrorMessage = "MoveFiles Error: " + e.Message;
                return false;
            }
            return true;
        }

        /// <summary>
        /// bFilesExist tells whether any file lies anywhere under strDirectory.
        /// </summary>
        public static bool AreThereAnyFiles(string strDirectory, ref bool bFilesExist)
        {
            try
            {
                bFilesExist = new DirectoryInfo(strDirectory).GetFiles("*", SearchOption.AllDirectories).Length > 0;
            }
            catch (Exception e)
            {
                m_strErrorMessage = "AreThereAnyFiles Error: " + e.Message;
                return false;
            }
            return true;
        }

        /// <summary>
        /// Writes the encrypted text as ASCII, the encoding SecureDataFile reads it back with.
        /// </summary>
        public static bool WriteEncryptedStringToFile(string strEncryptedData, string strFilePath)
        {
            try
            {
                File.WriteAllText(strFilePath, strEncryptedData, Encoding.ASCII);
            }
            catch (Exception e)
            {
                m_strErrorMessage = "WriteEncryptedStringToFile Error: [" + strFilePath + "] " + e.Message;
                return false;
            }
            return true;
        }
        #endregion Files and Directories

        public static string ErrorMessage
        {
            get { return m_strErrorMessage; }
        }
    }
}
