/*
 * Packs a report record into one tagged text string, appends chunk checksums, encrypts it with a
 * fixed key, and reverses the process when a file is read back. MakeEncryptedDataString writes
 * each field as a bracketed tag followed by its value, flattens three string matrices after their
 * row and column counts, then appends checksums and stores the ciphertext in EncryptedDataString.
 * DecipherEncryptedString reads a file, decrypts it, and looks up each tag with GetCD, which takes
 * a value as the text between a tag and the next '[' or the end of the string. Both methods share
 * m_stReportData: ReportData sets it before writing and returns it after reading. Failures show a
 * message box and return false rather than throwing.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Text;
using System.IO;
namespace VisualStudio2010CVeOnDemand
{
    class SecureDataFile
    {
        #region CurrentFileData
        /// <summary>
        /// Key passed to both EncrpytionFilter.Encrypt and EncrpytionFilter.Decrypt, so a file is
        /// read back with the same value it was written with.
        /// </summary>
        const string		m_strReportDatacypherKey			=	 "REPORT_DATA_CYPHER_KEY_PLACEHOLDER";
        /// <summary>
        /// Report record that MakeEncryptedDataString reads and DecipherEncryptedString fills; its
        /// session matrix must be allocated before writing, because its bounds are read directly.
        /// </summary>
        EncryptedReportData		m_stReportData;

        //Key items: any of these items must be present in any file read. Delimiting characters [" ", "[", "]"]

        // User data
        public const	string          m_strDeviceIDTitle						=	"[DeviceID]";
        public const	string          m_strCustomerNameTitle					=	"[CustomerName]";
        public const	string          m_strLanguageNameTitle					=	"[Language]";
        public const	string          m_strLastScheduledPMReportCyclesTitle	=   "[LastScheduledPMReportCycles]";
        public const	string          m_strLastUnscheduledReportReportCyclesTitle	=   "[LastUnscheduledRepairReportCycles]";
        public const	string          m_strInitialPMPointTitle				=   "[InitialPMPoint]";
        public const	string          m_strTargetPMIntervalTitle				=   "[TargetPMInterval]";
        public const	string          m_strToolIDTitle						=	"[ToolID]";
        public const	string          m_strPartNameTitle						=	"[PartName]";
        public const	string          m_strLanguageRegionTitle				=	"[LanguageRegion]";
        public const	string          m_strProgramNameTitle					=	"[ProgramName]";
        public const	string          m_strStartingCycleCountTitle			=	"[StartingCycleCount]";
        public const	string          m_strTargetActivityTitle				=	"[TargetActivity]";
        public const	string          m_strTargetCyclesTitle					=	"[TargetCycleTime]";
        public const	string          m_strCVeMonitorFWVersionTitle			=	"[CVeMonitorFWVersion]";
        public const	string          m_strCVeOnDemandGUIVersionTitle			=	"[CVeOnDemandGUIVersion]";
        public const	string          m_strNumDataColumnsTitle				=	"[NumDataColumns]";
        public const	string          m_strNumDataRowsTitle					=	"[NumDataRows]";
        /// <summary>
        /// Session values follow this tag separated by single spaces, unlike the '~' used for the
        /// activity log and custom data.
        /// </summary>
        public const	string          m_strSessionDataTitle					=	"[SessionData]";
        public const	string          m_strActivityLogColumnsTitle			=   "[ActivityLogColumns]";
        public const	string          m_strActivityLogRowsTitle				=   "[ActivityLogRows]";
        public const	string          m_strActivityLogArrayTitle				=   "[ActivityLogArray]";
        /// <summary>
        /// Its value is the number of 60000-character chunks whose checksums follow the next tag.
        /// </summary>
        public const	string          m_strNumberOfChecksumsTitle				=	"[NumberOfChecksums]";
        /// <summary>
        /// Written last, so its value runs to the end of the string, where GetCD's no-bracket case
        /// reads to the end.
        /// </summary>
        public const	string          m_strChecksumsTitle						=	"[Checksums]";

        //user reporting data
        public const	string          m_strRevisionReasonTitle				=	"[RevisionReason]";
        public const	string          m_strQueryReasonTitle					=	"[QueryReason]";
        public const	string          m_strLastScheduledPMReasonTitle			=	"[LastScheduledPMReason]";
        public const	string          m_strLastUnscheduledRepairReasonTitle	=	"[LastUnscheduledRepairReason]";
         
        public const	string          m_strUserNameTitle						=	"[ReportUserName]";
        public const	string          m_strCompanyNameTitle					=	"[CompanyName]";
        public const	string          m_strEmailAddressTitle					=	"[EmailAddress]";
        public const	string          m_strPartRevisionValueTitle				=	"[PartRevision]";
        public const	string          m_strBatteryLevelTitle					=	"[BatteryLevel]";
        public const	string          m_strReportNotesTitle					=	"[ReportNotes]";
        public const	string          m_strCustomDataRowsTitle				=	"[CustomDataArrayRows]";
        public const	string          m_strCustomDataColsTitle				=	"[CustomDataArrayCols]";
        /// <summary>
        /// "[CustomData]" does not occur inside "[CustomDataArrayRows]" or "[CustomDataArrayCols]"
        /// because the closing bracket comes earlier, so GetCD's substring search keeps the three
        /// apart.
        /// </summary>
        public const	string          m_strCustomDataTitle					=	"[CustomData]";

        string m_strReportDataFileName;
        /// <summary>
        /// Holds the ciphertext: set by MakeEncryptedDataString, or by DecipherEncryptedString from
        /// the file's raw contents.
        /// </summary>
        string m_strReportEncryptedString;
        /// <summary>
        /// Holds the text of a count mismatch or a failed value scan; exceptions caught in the two
        /// public methods are shown but not stored here.
        /// </summary>
        string m_strErrorMessage = string.Empty;
        #endregion

        /// <summary>
        /// Leaves m_stReportData at its default, so ReportData must be set before
        /// MakeEncryptedDataString is called.
        /// </summary>
        public SecureDataFile()
        {
        }

        /// <summary>
        /// Builds the plain package tag by tag, appends checksums, and encrypts the result into
        /// m_strReportEncryptedString. If any step throws, such as reading the bounds of a null
        /// matrix, it shows the exception text and returns false. Tag order here need not match the
        /// reader's order, because the reader finds each tag by search.
        /// </summary>
        public bool MakeEncryptedDataString()
        {
            string strPackage = string.Empty;
            
            try
            {
                // fill in user data
                strPackage += m_strDeviceIDTitle;
                strPackage += m_stReportData.m_strDeviceID;
                strPackage += m_strCustomerNameTitle;
                strPackage += m_stReportData.m_strCustomerName;
                strPackage += m_strLanguageNameTitle;
                strPackage += m_stReportData.m_strLanguage;
                strPackage += m_strLastScheduledPMReportCyclesTitle;
                strPackage += m_stReportData.m_lLastScheduledPMReportCycles.ToString();
                strPackage += m_strReportNotesTitle;
                strPackage += m_stReportData.m_strReportNotes;

                strPackage += m_strLastUnscheduledReportReportCyclesTitle;
                strPackage += m_stReportData.m_lLastUnscheduledRepairReportCycles.ToString();
                strPackage += m_strInitialPMPointTitle;
                strPackage += m_stReportData.m_lInitialPMPoint.ToString();
                strPackage += m_strTargetPMIntervalTitle;
                strPackage += m_stReportData.m_lTargetPMInterval.ToString();
                strPackage += m_strBatteryLevelTitle;
                strPackage += m_stReportData.m_strBatteryLevel;
                strPackage += m_strPartRevisionValueTitle;
                // An empty part revision is written as "N/A", so after a round trip "" comes back
                // as "N/A".
                strPackage += (m_stReportData.m_strPartRevision == string.Empty) ? "N/A" : m_stReportData.m_strPartRevision;
                strPackage += m_strToolIDTitle;
                strPackage += m_stReportData.m_strToolID;
                strPackage += m_strPartNameTitle;
                strPackage += m_stReportData.m_strPartName;
                strPackage += m_strLanguageRegionTitle;
                strPackage += m_stReportData.m_strLanguageRegion;
                strPackage += m_strProgramNameTitle;
                strPackage += m_stReportData.m_strProgramName;
                strPackage += m_strStartingCycleCountTitle;
                // Appended without ToString; string concatenation formats the long the same way.
                strPackage += m_stReportData.m_lStartingCycleCount;
                strPackage += m_strTargetActivityTitle;
                strPackage += m_stReportData.m_lTargetActivity.ToString();
                strPackage += m_strTargetCyclesTitle;
                strPackage += m_stReportData.m_lTargetCycleTime.ToString();
                strPackage += m_strCVeMonitorFWVersionTitle;
                strPackage += m_stReportData.m_strMonitorVersion;
                strPackage += m_strCVeOnDemandGUIVersionTitle;
                strPackage += m_stReportData.m_strGUIVersion;

                //user reporting data
                strPackage += m_strQueryReasonTitle;
                // Booleans are written as lowercase literals to match the reader's exact
                // comparison with "true".
                strPackage += (m_stReportData.m_bQueryReason) ? "true" : "false";

                strPackage += m_strRevisionReasonTitle;
                strPackage += (m_stReportData.m_bRevisionReason) ? "true" : "false";

                strPackage += m_strLastScheduledPMReasonTitle;
                strPackage += (m_stReportData.m_bLastScheduledPMReason) ? "true" : "false";

                strPackage += m_strLastUnscheduledRepairReasonTitle;
                strPackage += (m_stReportData.m_bLastUnscheduleRepairReason) ? "true" : "false";

                strPackage += m_strUserNameTitle;
                strPackage += m_stReportData.m_strUser;
                strPackage += m_strCompanyNameTitle;
                strPackage += m_stReportData.m_strCompany;

                // fill in session data
                strPackage += m_strNumDataColumnsTitle;
                strPackage += m_stReportData.m_lNumDataColumns.ToString();
                strPackage += m_strNumDataRowsTitle;
                strPackage += m_stReportData.m_lNumDataRows.ToString();
                strPackage += m_strSessionDataTitle;

                long ordinal0, ordinal1;
                // Bounds come from the array itself, not from the counts written above, so the two
                // must agree or the reader's rows × columns check rejects the file. Dimension 0
                // drives the outer loop, giving the row-major order that the reader rebuilds.
                long nOrd0 = (m_stReportData.m_str2DArrSessionData.GetUpperBound(0) + 1);
                long nOrd1 = (m_stReportData.m_str2DArrSessionData.GetUpperBound(1) + 1);
                for (ordinal0 = 0; ordinal0 < nOrd0; ordinal0++)
                {
                    for (ordinal1 = 0; ordinal1 < nOrd1; ordinal1++)
                    {
                        // Every cell, the last included, is followed by one space. Cells must
                        // therefore hold no spaces, or the reader's split yields more items than
                        // rows × columns.
                        strPackage = strPackage + m_stReportData.m_str2DArrSessionData[ordinal0, ordinal1] + " ";
                    }
                }

                strPackage += m_strActivityLogColumnsTitle;
                strPackage += m_stReportData.m_lNumActivityLogColumns;
                strPackage += m_strActivityLogRowsTitle;
                strPackage += m_stReportData.m_lNumActivityLogRows;

                // The activity log tag is written only when both counts are nonzero. The reader
                // takes a missing or empty value as an empty log when a count is zero.
                if ((m_stReportData.m_lNumActivityLogColumns != 0) && (m_stReportData.m_lNumActivityLogRows != 0))
                {
                    strPackage += m_strActivityLogArrayTitle;
                    nOrd0 = (m_stReportData.m_str2DArrActivityLog.GetUpperBound(0) + 1);
                    nOrd1 = (m_stReportData.m_str2DArrActivityLog.GetUpperBound(1) + 1);
                    for (ordinal0 = 0; ordinal0 < nOrd0; ordinal0++)
                    {
                        for (ordinal1 = 0; ordinal1 < nOrd1; ordinal1++)
                        {
                            // Each cell is followed by '~', including the last one, which the
                            // reader trims before splitting; cell text must not contain '~'.
                            strPackage = strPackage + m_stReportData.m_str2DArrActivityLog[ordinal0, ordinal1] + "~";
                        }
                    }
                }

                //screen custom data
                strPackage += m_strCustomDataColsTitle;
                strPackage += m_stReportData.m_lCustomDataArrayCols;
                strPackage += m_strCustomDataRowsTitle;
                strPackage += m_stReportData.m_lCustomDataArrayRows;
                // As with the activity log, the custom data tag is omitted when either count is
                // zero, and the reader then takes the custom data as empty.
                if ((m_stReportData.m_lCustomDataArrayCols != 0) && (m_stReportData.m_lCustomDataArrayRows != 0))
                {
                    strPackage += m_strCustomDataTitle;
                    nOrd0 = (m_stReportData.m_str2DCustomDataArray.GetUpperBound(0) + 1);
                    nOrd1 = (m_stReportData.m_str2DCustomDataArray.GetUpperBound(1) + 1);
                    for (ordinal0 = 0; ordinal0 < nOrd0; ordinal0++)
                    {
                        for (ordinal1 = 0; ordinal1 < nOrd1; ordinal1++)
                        {
                            // Same '~' layout as the activity log, so custom cells must not
                            // contain '~' either.
                            strPackage = strPackage + m_stReportData.m_str2DCustomDataArray[ordinal0, ordinal1] + "~";
                        }
                    }
                }

         
                //// fill in data record checksums
                double dNumChecksumRecords = Math.Ceiling((double)((double)strPackage.Length) / 60000.0);
                strPackage += m_strNumberOfChecksumsTitle;
                strPackage += dNumChecksumRecords.ToString();
                strPackage += m_strChecksumsTitle;


                // The length is taken after the tags and the count are appended, so the checksums
                // cover them too, but not the digits added inside the loop. Example: 130031
                // characters in 3 chunks gives 60000, 60000, then 10031.
                uint nStringLength = (uint)strPackage.Length;
                uint nCurrentStartCharacter = 0;
                uint nNewChecksum = 0;
                string strNewChecksum = string.Empty;
                uint nCurrentChunkSize = 0;
                for (int ij = 0; ij < dNumChecksumRecords; ij++)
                {
                    if (ij < (dNumChecksumRecords - 1))
                    {
                        // A non-final chunk exists only when the length passed 60000, so this
                        // always picks 60000 here.
                        nCurrentChunkSize = (nStringLength < 60000) ? nStringLength : 60000;

                        char[] chSt1 = new char[nCurrentChunkSize];
                        strPackage.CopyTo((int)(nCurrentStartCharacter), chSt1, 0, (int)(nCurrentChunkSize));
                        nNewChecksum = VisualStudio2010CVeOnDemand.StaticUtilityFunctions.CustomChecksum(chSt1, 0, nCurrentChunkSize);
                        // Uppercase hex padded to 8 digits; for example, 0x1A2B becomes 00001A2B.
                        strNewChecksum = nNewChecksum.ToString("X").PadLeft(8, '0');
                        // Appending does not change nStringLength, so later chunks still index
                        // only the content that was present before the loop.
                        strPackage += strNewChecksum;
                        nCurrentStartCharacter += nCurrentChunkSize ;
                    }
                    else
                    {
                        // The last chunk takes everything left, which can exceed 60000 if the
                        // appended tags pushed the length past a chunk boundary.
                        nCurrentChunkSize = (uint)(nStringLength - nCurrentStartCharacter);
                        char[] chSt1 = new char[nCurrentChunkSize];
                        strPackage.CopyTo((int)(nCurrentStartCharacter), chSt1, 0, (int)nCurrentChunkSize);
                        nNewChecksum = VisualStudio2010CVeOnDemand.StaticUtilityFunctions.CustomChecksum(chSt1, 0, nStringLength - nCurrentStartCharacter);
                        strNewChecksum = nNewChecksum.ToString("X").PadLeft(8, '0');

                        strPackage += strNewChecksum;
                    }
                }

                // encrypt combined data string
                m_strReportEncryptedString = EncrpytionFilter.Encrypt(strPackage, m_strReportDatacypherKey);
            }
            catch (Exception ex)
            {
                // m_strReportEncryptedString is assigned only after everything succeeds, so on
                // failure it keeps its previous value.
                MessageBox.Show(ex.Message, "Encrypted Data Block Construction Error", MessageBoxButtons.OK, MessageBoxIcon.Error);

                //report failure
                return false;
            }

            return true;
        }

        /// <summary>
        /// Reads the whole file as ASCII, decrypts it with the same key, and fills m_stReportData
        /// field by field. Fields assigned before a failure stay assigned. Returns false after a
        /// message box on an empty session, on any count mismatch, or on any exception.
        /// </summary>
        public bool DecipherEncryptedString(string strFile)
        {
            // simple set-up and read of entire encrypted file data stream into a string
            string strCombinedDataString = string.Empty;

            try
            {
                StreamReader streamReader = new StreamReader(strFile, Encoding.ASCII);
                // The raw file text is kept, so EncryptedDataString reflects the last file read.
                m_strReportEncryptedString = streamReader.ReadToEnd();
                streamReader.Close();
                strCombinedDataString = EncrpytionFilter.Decrypt(m_strReportEncryptedString, m_strReportDatacypherKey);

                // parse out user data
                bool findFlag = false;
                // Each field is found by tag search, so the order can differ from the writer's.
                // findFlag is overwritten by every call. A missing or empty numeric value makes
                // GetCD return "", and long.Parse then throws into the outer catch.
                m_stReportData.m_strDeviceID = GetCD(m_strDeviceIDTitle, strCombinedDataString, ref findFlag);
                m_stReportData.m_strCustomerName = GetCD(m_strCustomerNameTitle, strCombinedDataString, ref findFlag);
                m_stReportData.m_strLanguage = GetCD(m_strLanguageNameTitle, strCombinedDataString, ref findFlag);
                m_stReportData.m_lLastScheduledPMReportCycles = long.Parse(GetCD(m_strLastScheduledPMReportCyclesTitle, strCombinedDataString, ref findFlag));
                m_stReportData.m_lLastUnscheduledRepairReportCycles = long.Parse(GetCD(m_strLastUnscheduledReportReportCyclesTitle, strCombinedDataString, ref findFlag));
                m_stReportData.m_lInitialPMPoint = long.Parse(GetCD(m_strInitialPMPointTitle, strCombinedDataString, ref findFlag));
                m_stReportData.m_lTargetPMInterval = long.Parse(GetCD(m_strTargetPMIntervalTitle, strCombinedDataString, ref findFlag));
                m_stReportData.m_strToolID = GetCD(m_strToolIDTitle, strCombinedDataString, ref findFlag);
                m_stReportData.m_strPartName = GetCD(m_strPartNameTitle, strCombinedDataString, ref findFlag);
                m_stReportData.m_strLanguageRegion = GetCD(m_strLanguageRegionTitle, strCombinedDataString, ref findFlag);
                m_stReportData.m_strProgramName = GetCD(m_strProgramNameTitle, strCombinedDataString, ref findFlag);
                m_stReportData.m_lStartingCycleCount = long.Parse(GetCD(m_strStartingCycleCountTitle, strCombinedDataString, ref findFlag));
                m_stReportData.m_lTargetActivity = long.Parse(GetCD(m_strTargetActivityTitle, strCombinedDataString, ref findFlag));
                m_stReportData.m_lTargetCycleTime = long.Parse(GetCD(m_strTargetCyclesTitle, strCombinedDataString, ref findFlag));
                m_stReportData.m_strMonitorVersion = GetCD(m_strCVeMonitorFWVersionTitle, strCombinedDataString, ref findFlag);
                m_stReportData.m_strGUIVersion = GetCD(m_strCVeOnDemandGUIVersionTitle, strCombinedDataString, ref findFlag);
                m_stReportData.m_lNumDataColumns = long.Parse(GetCD(m_strNumDataColumnsTitle, strCombinedDataString, ref findFlag));
                m_stReportData.m_lNumDataRows = long.Parse(GetCD(m_strNumDataRowsTitle, strCombinedDataString, ref findFlag));
                m_stReportData.m_strCompany = GetCD(m_strCompanyNameTitle, strCombinedDataString, ref findFlag);
                m_stReportData.m_strUser = GetCD(m_strUserNameTitle, strCombinedDataString, ref findFlag);
                m_stReportData.m_strBatteryLevel = GetCD(m_strBatteryLevelTitle, strCombinedDataString, ref findFlag);
                m_stReportData.m_strPartRevision = GetCD(m_strPartRevisionValueTitle, strCombinedDataString, ref findFlag);
                m_stReportData.m_strReportNotes = GetCD(m_strReportNotesTitle, strCombinedDataString, ref findFlag);
                m_stReportData.m_lCustomDataArrayRows = long.Parse(GetCD(m_strCustomDataRowsTitle, strCombinedDataString, ref findFlag));
                m_stReportData.m_lCustomDataArrayCols = long.Parse(GetCD(m_strCustomDataColsTitle, strCombinedDataString, ref findFlag));
                //User reporting data
                m_stReportData.m_bLastScheduledPMReason = (GetCD(m_strLastScheduledPMReasonTitle, strCombinedDataString, ref findFlag) == "true") ? true : false;
                m_stReportData.m_bLastUnscheduleRepairReason = (GetCD(m_strLastUnscheduledRepairReasonTitle, strCombinedDataString, ref findFlag) == "true") ? true : false;
                m_stReportData.m_bQueryReason = (GetCD(m_strQueryReasonTitle, strCombinedDataString, ref findFlag) == "true") ? true : false;
                m_stReportData.m_bRevisionReason = (GetCD(m_strRevisionReasonTitle, strCombinedDataString, ref findFlag) == "true") ? true : false;

                // begin parse out session data

                // fill up session data buffer with appropriate number of elements, calculated from column x rows
                string str2DSession = GetCD(m_strSessionDataTitle, strCombinedDataString, ref findFlag).Trim();
                if (str2DSession == string.Empty)
                {
                    MessageBox.Show("No Session data detected in Encrypted file", "Session Data Content Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
                string[] strArrSession = str2DSession.Split(' ');
                // checked makes an overflowing product throw OverflowException into the catch
                // instead of wrapping. Example: 4 rows × 5 columns needs exactly 20
                // space-separated items.
                long nSessionItemCount = checked(m_stReportData.m_lNumDataColumns * m_stReportData.m_lNumDataRows);
                if (strArrSession.Length != nSessionItemCount)
                {
                    m_strErrorMessage = "Number of elements computed: " + nSessionItemCount.ToString() + " is not consistent with the number of elements read: " + strArrSession.Length.ToString();
                    MessageBox.Show(m_strErrorMessage, "Session Matrix reconstruction Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
                // An array already present in the record is reused as is; if it is smaller than
                // rows × columns, the indexing below throws and the method returns false.
                if (m_stReportData.m_str2DArrSessionData == null)
                {
                    m_stReportData.m_str2DArrSessionData = new string[m_stReportData.m_lNumDataRows, m_stReportData.m_lNumDataColumns];
                }
                // nc walks rows and nr walks columns; item nc × columns + nr follows the writer's
                // row-major order. With 3 columns, cell [1,2] takes item 5.
                for (long nc = 0; nc < m_stReportData.m_lNumDataRows; nc++)
                {
                    for (long nr = 0; nr < m_stReportData.m_lNumDataColumns; nr++)
                    {
                        m_stReportData.m_str2DArrSessionData[nc, nr] = strArrSession[(nc * m_stReportData.m_lNumDataColumns) + nr];
                    }
                }

                m_stReportData.m_lNumActivityLogColumns = long.Parse(GetCD(m_strActivityLogColumnsTitle, strCombinedDataString, ref findFlag));
                m_stReportData.m_lNumActivityLogRows = long.Parse(GetCD(m_strActivityLogRowsTitle, strCombinedDataString, ref findFlag));

                string str2DActivityLog = GetCD(m_strActivityLogArrayTitle, strCombinedDataString, ref findFlag).Trim();
                // Trimming '~' drops the separator written after the last cell, so Split yields
                // one item per cell.
                string strActivityLog = str2DActivityLog.Trim('~');
                nSessionItemCount = checked(m_stReportData.m_lNumActivityLogColumns * m_stReportData.m_lNumActivityLogRows);
                // A zero-sized log is written without its tag, so only a log with cells needs data.
                if ((strActivityLog == string.Empty) && (nSessionItemCount != 0))
                {
                    MessageBox.Show("No Activity Log data detected in Encrypted file", "Activity Log Content Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
                // Split on "" would return one empty item, so empty text becomes a zero-length
                // array that matches a zero count.
                string[] strArrActivLog = (strActivityLog == string.Empty) ? new string[0] : strActivityLog.Split('~');
                if (strArrActivLog.Length != nSessionItemCount)
                {
                    m_strErrorMessage = "Number of elements computed: " + nSessionItemCount.ToString() + " is not consistent with the number of elements read: " + strArrActivLog.Length.ToString();
                    MessageBox.Show(m_strErrorMessage, "Activity Log reconstruction Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
                // As with the session matrix, an existing array is reused and is only allocated
                // when null.
                if (m_stReportData.m_str2DArrActivityLog == null)
                {
                    m_stReportData.m_str2DArrActivityLog = new string[m_stReportData.m_lNumActivityLogRows, m_stReportData.m_lNumActivityLogColumns];
                }
                for (long nc = 0; nc < m_stReportData.m_lNumActivityLogRows; nc++)
                {
                    for (long nr = 0; nr < m_stReportData.m_lNumActivityLogColumns; nr++)
                    {
                        m_stReportData.m_str2DArrActivityLog[nc, nr] = strArrActivLog[(nc * m_stReportData.m_lNumActivityLogColumns) + nr];
                    }
                }

                // Handled like the activity log: the trailing '~' is trimmed, and empty text with
                // a zero count gives an empty matrix.
                string strCustomData = GetCD(m_strCustomDataTitle, strCombinedDataString, ref findFlag).Trim();
                string strData = strCustomData.Trim('~');
                nSessionItemCount = checked(m_stReportData.m_lCustomDataArrayCols * m_stReportData.m_lCustomDataArrayRows);
                // Zero-sized custom data is written without its tag, as the activity log is.
                if ((strData == string.Empty) && (nSessionItemCount != 0))
                {
                    MessageBox.Show("No Custom Data matrix detected in Encrypted file", "Custom Data Content Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
                string[] strArrData = (strData == string.Empty) ? new string[0] : strData.Split('~');
                if (strArrData.Length != nSessionItemCount)
                {
                    m_strErrorMessage = "Number of elements computed: " + nSessionItemCount.ToString() + " is not consistent with the number of elements read: " + strArrData.Length.ToString();
                    MessageBox.Show(m_strErrorMessage, "Custom Data reconstruction Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
                if (m_stReportData.m_str2DCustomDataArray == null)
                {
                    m_stReportData.m_str2DCustomDataArray = new string[m_stReportData.m_lCustomDataArrayRows, m_stReportData.m_lCustomDataArrayCols];
                }
                for (long nc = 0; nc < m_stReportData.m_lCustomDataArrayRows; nc++)
                {
                    for (long nr = 0; nr < m_stReportData.m_lCustomDataArrayCols; nr++)
                    {
                        m_stReportData.m_str2DCustomDataArray[nc, nr] = strArrData[(nc * m_stReportData.m_lCustomDataArrayCols) + nr];
                    }
                }
            }
            catch (Exception ex)
            {
                // Reached on file read errors, decryption errors, long.Parse failures on missing
                // counts, overflow from the checked products, or indexing past a reused array.
                MessageBox.Show(ex.Message, "Encrypted Data Block Deconstruction Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Copies characters from iStartingPoint up to the character before strEndChar, or to the
        /// end of strSrc when strEndChar is '-', so '-' acts only as a read-to-end marker. The
        /// first character is taken before any test, so a found value has at least one character.
        /// If the terminator never appears, indexing runs past the end; the exception is caught,
        /// its text is stored, and "" is returned with findFlag false.
        /// </summary>
        string ParseCustomDataValueAfterHeader(string strSrc, int iStartingPoint, char strEndChar, ref bool findFlag)
        {
            string strReturn = string.Empty;
            int i = 0;
            findFlag = false;
            try
            {
                if (strEndChar == '-')
                {
                    do
                    {
                        // Example: in "[ToolID]T7[PartName]", starting at index 8 with '[' as
                        // terminator, this gives "T7".
                        strReturn += strSrc[(iStartingPoint + i++)];
                    }
                    while ((iStartingPoint + i) <= (strSrc.Length - 1));

                }
                else
                {
                    do
                    {
                        strReturn += strSrc[(iStartingPoint + i++)];
                    }
                    while (strSrc[(iStartingPoint + i)] != strEndChar);

                }
                // Set only when the loop ends without an exception.
                findFlag = true;
            }
            catch (Exception ex)
            {
                m_strErrorMessage = ex.Message;
                strReturn = string.Empty;
            }
            return strReturn;
        }

        /// <summary>
        /// Returns the text after the first occurrence of strHeader, up to the next '[' or to the
        /// end when no bracket of either kind follows; in other cases it returns "". Values
        /// therefore must not contain brackets: a '[' cuts the value short, and a ']' with no later
        /// '[' yields "".
        /// </summary>
        string GetCD(string strHeader, string strSourceString, ref bool findFlag)
        {
            string strSearchedValue = string.Empty;
            string strSearchText = strHeader;
            findFlag = false;
            if (strSourceString.Contains(strSearchText))
            {
                int strIndex = strSourceString.IndexOf(strSearchText);
                int headerLength = strSearchText.Length;
                int iBracketLocation;
                int i2BracketLocation;

                // At least two characters must follow the tag, so a tag at the very end, or a
                // one-character value that ends the string, gives "".
                if ((strIndex + headerLength) < (strSourceString.Length - 1))
                {
                    iBracketLocation = strSourceString.IndexOf('[', (strIndex + headerLength), (strSourceString.Length - (strIndex + headerLength)));
                    i2BracketLocation = strSourceString.IndexOf(']', (strIndex + headerLength), (strSourceString.Length - (strIndex + headerLength)));
                    // The strict comparison excludes an empty value: when '[' directly follows the
                    // tag, neither branch runs and "" is returned. Example: "[ToolID][PartName]x"
                    // gives "" for "[ToolID]".
                    if (iBracketLocation > strIndex + headerLength)
                    {
                        strSearchedValue = ParseCustomDataValueAfterHeader(strSourceString, strIndex + headerLength, '[', ref findFlag);
                    }
                    else if ((iBracketLocation == -1) && (i2BracketLocation == -1))
                    {
                        // No bracket remains, so this is the final tag and its value runs to the
                        // end of the string.
                        strSearchedValue = ParseCustomDataValueAfterHeader(strSourceString, strIndex + headerLength, '-', ref findFlag);
                    }
                }
            }
            return strSearchedValue;
        }

        /// <summary>
        /// Set this before MakeEncryptedDataString; read it after DecipherEncryptedString returns
        /// true.
        /// </summary>
        public EncryptedReportData ReportData
        {
            get { return m_stReportData; }
            set { m_stReportData = value; }
        }

        /// <summary>
        /// Holds only mismatch and scan errors; the text of caught exceptions goes to message boxes
        /// instead.
        /// </summary>
        public string ErrorMessage
        {
            get { return m_strErrorMessage; }
        }
        
        public string ReportFileName
        {
            get { return m_strReportDataFileName; }
            set { m_strReportDataFileName = value; }
        }

        /// <summary>
        /// Setting this does not affect DecipherEncryptedString, which overwrites it with the
        /// file's contents.
        /// </summary>
        public string EncryptedDataString
        {
            get { return m_strReportEncryptedString; }
            set { m_strReportEncryptedString = value; }
        }
    }
}
