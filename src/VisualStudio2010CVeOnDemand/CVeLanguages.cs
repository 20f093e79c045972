/*
 * Loads a table of localized interface text and a list of flag images from a spreadsheet template
 * through ExcelFunctions, then copies one language column of that table into static fields that
 * read-only properties expose. The call order matters: set TemplateFilePath, call
 * GetLanguageStrings to fill m_slanguageStrings, m_iNumRows, m_iNumCols and m_lstFlags, then call
 * UpdateLanguage with a language name from the table's header row, again whenever the language
 * changes. Both methods return false and leave text in ErrorMessage instead of throwing. Until
 * UpdateLanguage succeeds, the text properties return String.Empty and the two array properties
 * hold null elements. All state is static, so any caller reading a property sees the language
 * applied most recently.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

namespace VisualStudio2010CVeOnDemand
{
    /// <summary>
    /// Static holder for the whole localization table and the text extracted from it, so every
    /// value lives once per process and is shared by all readers.
    /// </summary>
    static class CVeLanguages
    {
        /// <summary>
        /// Pairs a flag image with a language name string; instances are produced by
        /// ExcelFunctions.RetrieveFlagJPEGImages and handed out through GetFlagData.
        /// </summary>
        public struct FlagData
        {
            public System.Drawing.Image m_imgFlag;
            public string m_strLanguageName;
        }

        /// <summary>
        /// Starts as an empty list so GetFlagData never returns null before loading;
        /// GetLanguageStrings passes it by ref to RetrieveFlagJPEGImages, which fills it or may
        /// swap in another list instance.
        /// </summary>
        static List<CVeLanguages.FlagData> m_lstFlags = new List<CVeLanguages.FlagData>();

        /// <summary>
        /// Full phrase table indexed [row, column]: row 0 holds the language names that
        /// UpdateLanguage searches, and each later row holds one phrase, with one column per
        /// language. Stays null until GetLanguageStrings allocates it, which UpdateLanguage checks
        /// first.
        /// </summary>
        static string[,] m_slanguageStrings = null;
        /// <summary>
        /// Row and column counts found by GetLanguageStrings; UpdateLanguage compares them with the
        /// array's real dimensions before indexing, so a table replaced or resized by the read is
        /// rejected instead of being read with stale bounds.
        /// </summary>
        static int m_iNumRows = 0;
        static int m_iNumCols = 0;
        
        /// <summary>
        /// Text of the most recent failure from either method; nothing here resets it on success,
        /// so it is only meaningful right after a call returned false.
        /// </summary>
        static string m_strErrorMessage = String.Empty;
        static string m_strOptionalText = String.Empty;
        static string m_strRequiredText = String.Empty;
        static string m_strOKText = String.Empty;
        /// <summary>
        /// Path of the template workbook opened by GetLanguageStrings; it must be set through
        /// TemplateFilePath first, otherwise OpenWorkBook receives an empty path.
        /// </summary>
        static string m_strTemplatePath = string.Empty;
        /// <summary>
        /// Written only through the ApplicationDirectory setter; no method here reads it.
        /// </summary>
        static string m_strWorkingDirectory = string.Empty;

        /// <summary>
        /// The fields from here down to the settings-panel labels are filled only by
        /// UpdateLanguage, each from one fixed row of the chosen language column, and each is read
        /// by exactly one property of similar name.
        /// </summary>
        static string m_strMainFormTitle = String.Empty;
        static string m_strMainFormDeviceIDLabel = String.Empty;
        static string m_strMainFormBatteryLevelLabel = String.Empty;
        static string m_strMainFormStatusLabel = String.Empty;
        static string m_strMainFormCopyRight = String.Empty;

        /// <summary>
        /// Tool-information tab labels; the two button labels reuse rows 15 and 16, which the
        /// target-data tab buttons read too.
        /// </summary>
        static string m_strToolInfoTabLabel = String.Empty;
        static string m_strToolInfoTabToolIDLabel = String.Empty;
        static string m_strToolInfoTabProgramNameLabel = String.Empty;
        static string m_strToolInfoTabPartNameLabel = String.Empty; 
        static string m_strToolInfoTabCustomerNameLabel = String.Empty;
        static string m_strToolInfoTabGetCVeDataButtonLabel = String.Empty;
        static string m_strToolInfoTabGenerateReportButtonLabel = String.Empty;

        /// <summary>
        /// Target-data tab labels, each label paired with a help text in the next table row (19/20,
        /// 21/22, 23/24, 25/26).
        /// </summary>
        static string m_strTargetDataTabLabel = String.Empty;
        static string m_strTargetDataTabTargetActivityLabel = String.Empty;
        static string m_strTargetDataTabTargetActivityHelpText = String.Empty;
        static string m_strTargetDataTabTargetCycleTimeLabel = String.Empty;
        static string m_strTargetDataTabTargetCycleTimeHelpText = String.Empty;
        static string m_strTargetDataTabInitialPMPointLabel = String.Empty;
        static string m_strTargetDataTabInitialPMPointHelpText = String.Empty;
        static string m_strTargetDataTabTargetPMIntervalLabel = String.Empty;
        static string m_strTargetDataTabTargetPMIntervalHelpText = String.Empty;
        static string m_strTargetDataTabGetCVeDataButtonLabel = String.Empty;
        static string m_strTargetDataTabGenerateReportButtonLabel = String.Empty;

        /// <summary>
        /// Settings and support tab labels followed by the labels of several dialogs; several
        /// dialogs share table rows, so changing one of those rows in the template changes every
        /// dialog that reads it.
        /// </summary>
        static string m_strSettingsTabLabel = String.Empty;
        static string m_strSettingsTabReportStoragePathLabel = String.Empty;
        static string m_strSettingsTabCurrentlySetToLabel = String.Empty;
        static string m_strSettingsTabLocalDriveLabel = String.Empty;
        static string m_strSettingsTabNetworkStorageLabel = String.Empty;
        static string m_strSettingsTabClickSaveLabel = String.Empty;
        static string m_strSettingsTabNetworkDriveLabel = String.Empty;
        static string m_strSettingsTabAllComputersLabel = String.Empty;
        static string m_strSettingsTabSelectedLanguageLabel = String.Empty;
        static string m_strBrowseButtonLabel = String.Empty;
        static string m_strSaveButtonLabel = String.Empty;
        static string m_strSupportTabLabel = String.Empty;
        static string m_strRequestHelpButtonLabel = String.Empty;
        static string m_strUnlockPasswordButtonLabel = String.Empty;
        static string m_strChangeDataButtonLabel = String.Empty;
        static string m_strConfigureEmailButtonLabel = String.Empty;
        static string m_strHelpDeskFormTitle = String.Empty;
        static string m_strHelpDeskFormTopLineHelp = String.Empty;
        static string m_strHelpDeskFormYourNameLabel = String.Empty;
        static string m_strHelpDeskFormCompanyLabel = String.Empty;
        static string m_strHelpDeskFormDeviceIDLabel = String.Empty;
        static string m_strHelpDeskFormPhoneNumberLabel = String.Empty;
        static string m_strHelpDeskFormEmailLabel = String.Empty;
        static string m_strHelpDeskFormIssueDescriptionLabel = String.Empty;
        static string m_strHelpDeskFormCancelButtonLabel = String.Empty;
        static string m_strHelpDeskFormSendButtonLabel = String.Empty;
        static string m_strUnlockRequestFormTitle = String.Empty;
        static string m_strUnlockRequestFormTopLineHelp = String.Empty;
        static string m_strUnlockRequestFormYourNameLabel = String.Empty;
        static string m_strUnlockRequestFormCompanyLabel = String.Empty;
        static string m_strUnlockRequestFormDeviceIDlabel = String.Empty;
        static string m_strUnlockRequestFormPhoneNumberLabel = String.Empty;
        static string m_strUnlockRequestFormEmailLabel = String.Empty;
        static string m_strUnlockRequestFormAdditionalInfoLabel = String.Empty;
        static string m_strUnlockRequestFormCancelButtonLabel = String.Empty;
        static string m_strUnlockRequestFormSendButtonLabel = String.Empty;
        static string m_strPELNELINPasswordEntryFormTitle = String.Empty;
        static string m_strPELNELINPasswordEntryFormTopLineHelp = String.Empty;
        static string m_strPELNELINPasswordEntryFormCancelButtonLabel = String.Empty;
        static string m_strPELNELINPasswordEntryFormUnlockButtonLabel = String.Empty;
        static string m_strEmailConfigFormTitle = String.Empty;
        static string m_strEmailConfigFormTopLineHelp = String.Empty;
        static string m_strEmailConfigFormBackupDataCBLabel = String.Empty;
        static string m_strEmailConfigFormEmailLabel = String.Empty;
        static string m_strEmailConfigFormUserNameLabel = String.Empty;
        static string m_strEmailConfigFormPasswordLabel = String.Empty;
        static string m_strEmailConfigFormSMTPServerLabel = String.Empty;
        static string m_strEmailConfigFormPortNumberLabel = String.Empty;
        static string m_strEmailConfigFormUseSecureSocketsCBLabel = String.Empty;
        static string m_strEmailConfigFormUsePELNELINMailCBLabel = String.Empty;
        static string m_strEmailConfigFormCancelButtonLabel = String.Empty;
        static string m_strEmailConfigFormTestButtonLabel = String.Empty;
        static string m_strEmailConfigFormAcceptButtonLabel = String.Empty;
        static string m_strUserAuthenticationFormTitle = String.Empty;
        static string m_strUserAuthenticationFormUserNameLabel = String.Empty;
        static string m_strUserAuthenticationFormPasswordLabel = String.Empty;
        static string m_strUserAuthenticationFormHelpLine1 = String.Empty;
        static string m_strUserAuthenticationFormHelpLinkLine = String.Empty;
        static string m_strUserAuthenticationFormCancelButtonLabel = String.Empty;
        static string m_strUserAuthenticationFormContinueButtonLabel = String.Empty;
        static string m_strUserPasswordAuthenticationFormTitle = String.Empty;
        static string m_strUserPasswordAuthenticationFormYourNameLabel = String.Empty;
        static string m_strUserPasswordAuthenticationFormCompanyLabel = String.Empty;
        static string m_strUserPasswordAuthenticationFormDeviceIDLabel = String.Empty;
        static string m_strUserPasswordAuthenticationFormPhoneNumberLabel = String.Empty;
        static string m_strUserPasswordAuthenticationFormEmailLabel = String.Empty;
        static string m_strUserPasswordAuthenticationFormCancelButtonLabel = String.Empty;
        static string m_strUserPasswordAuthenticationFormSendButtonLabel = String.Empty;
        static string m_strStartingCycleCountFormTitle = String.Empty;
        static string m_strStartingCycleCountFormTopLineHelp = String.Empty;
        static string m_strStartingCycleCountFormEnterCountLabel = String.Empty;
        static string m_strStartingCycleCountFormCancelButtonLabel = String.Empty;
        static string m_strStartingCycleCountFormEnterButtonLabel = String.Empty;
        static string m_strSoftwareCompatibilitySplashTitle = String.Empty;
        static string m_strSoftwareCompatibilitySplashLine1 = String.Empty;
        static string m_strSoftwareCompatibilitySplashLine2 = String.Empty;
        static string m_strReportTabTitle = string.Empty;
        static string m_strReportTabExcelReportSelectionLabel = string.Empty;
        static string m_strReportTabEncryptedReportSelectionLabel = string.Empty;

        /// <summary>
        /// File cabinet panel labels for the two report kinds, read from rows 133 to 139.
        /// </summary>
        static string m_strFileCabinetPanelTitleExcelReport = string.Empty;
        static string m_strFileCabinetViewButtonTextExcelReport = string.Empty;
        static string m_strFileCabinetEmailButtonTextExcelReport = string.Empty;
        static string m_strFileCabinetPanelTitleEncryptedReport = string.Empty;
        static string m_strFileCabinetViewButtonTextEncryptedReport = string.Empty;
        static string m_strFileCabinetEmailButtonTextEncryptedReport = string.Empty;
        static string m_strFileCabinetEmailLabel = string.Empty;

        /// <summary>
        /// Report generation dialog labels, read from rows 79 to 86 and 88 to 90, with the continue
        /// button sharing row 70.
        /// </summary>
        static string m_strReportGenerationFormTitle = string.Empty;
        static string m_strReportGenerationFormConnectedByLabel = string.Empty;
        static string m_strReportGenerationFormCompanyLabel = string.Empty;
        static string m_strReportGenerationFormReasonLabel = string.Empty;
        static string m_strReportGenerationFormPartReasonCBLabel = string.Empty;
        static string m_strReportGenerationFormScheduledMaintenanceCBLabel = string.Empty;
        static string m_strReportGenerationFormUnscheduledRepairCBLabel = string.Empty;
        static string m_strReportGenerationFormGeneralQueryCBLabel = string.Empty;
        static string m_strReportGenerationFormOptionalActivityLabel = string.Empty;
        static string m_strReportGenerationFormEmailLabel = string.Empty;
        static string m_strReportGenerationFormEmailHelpText = String.Empty;
        static string m_strReportGenerationFormContinueButtonLabel = String.Empty;

        /// <summary>
        /// Report status dialog labels from rows 91 to 93, with the continue button sharing row 70.
        /// </summary>
        static string m_strReportStatusFormTitle = string.Empty;
        static string m_strReportStatusFormReportPathLabel = string.Empty;
        static string m_strReportStatusFormOpenReportButtonLabel = String.Empty;
        static string m_strReportStatusFormContinueButtonLabel = String.Empty;

        /// <summary>
        /// Initialization dialog labels from rows 125 and 126, with buttons sharing the cancel row
        /// 49 and the continue row 70.
        /// </summary>
        static string m_strCVeInitializationFormTitle = string.Empty;
        static string m_strCVeInitializationFormTopLineHelp = string.Empty;
        static string m_strCVeInitializationFormCancelButtonLabel = string.Empty;
        static string m_strCVeInitializationFormContinueButtonLabel = string.Empty;

        /// <summary>
        /// Email configuration choice dialog texts, read from rows 94 to 102 in an order that
        /// differs from the field order here.
        /// </summary>
        static string m_strEmailConfigChoiceFormTitle = String.Empty;
        static string m_strEmailConfigChoiceFormHelp1Main = String.Empty;
        static string m_strEmailConfigChoiceFormHelp1Item1 = String.Empty;
        static string m_strEmailConfigChoiceFormHelp1Item2 = String.Empty;
        static string m_strEmailConfigChoiceFormHelp2Main = String.Empty;
        static string m_strEmailConfigChoiceFormHelp2Item1 = String.Empty;
        static string m_strEmailConfigChoiceFormHelp2Item2 = String.Empty;
        static string m_strEmailConfigChoiceFormExitButtonLabel = String.Empty;
        static string m_strEmailConfigChoiceFormConfigButtonLabel = String.Empty;

        /// <summary>
        /// Fixed length 6, matching the loop in UpdateLanguage that fills rows 119 to 124; the
        /// elements stay null until that loop runs.
        /// </summary>
        static String[] m_sMaintStrings = new String[6];
        /// <summary>
        /// Fixed length 12, matching the loop in UpdateLanguage that fills rows 107 to 118; the
        /// elements stay null until that loop runs.
        /// </summary>
        static String[] m_sGenericStrings = new String[12];

        /// <summary>
        /// Settings-tab file type panel labels from rows 140 to 142, the highest rows
        /// UpdateLanguage reads, so the table needs at least 143 rows.
        /// </summary>
        static string m_strFileTypeSettingPanelLabel = string.Empty;
        static string m_strXLSPDFTypeSettingPanelCheckBoxLabel = string.Empty;
        static string m_strEncryptedRootFileSettingPanelCheckBoxLabel = string.Empty;



        /// <summary>
        /// Reads the template workbook into memory: starts the spreadsheet application instance,
        /// opens the workbook, checks it, loads the flag images, measures the "LanguagesESL" sheet,
        /// reads it into m_slanguageStrings, then closes the workbook and releases the application.
        /// Each step runs only if the previous one succeeded; the first failure stores a prefixed
        /// message in m_strErrorMessage and returns false. Returns true only when every step,
        /// including the cleanup, succeeded.
        /// </summary>
        public static bool GetLanguageStrings()
        {
            // Handle that OpenWorkBook fills in; every later workbook call uses it to address the
            // same open book.
            int iCVeExLBookRef = 0;

            // The outer catch turns any exception not handled by an inner block into a false
            // return with a "GetLanguageStrings Error" message.
            try {
                // Start Excel and get Application object.
                try
                {
                    // Startup is wrapped separately so both a false return and a thrown exception
                    // are reported with the same "InitializeApplicationInstance Error" prefix.
                    if (!ExcelFunctions.InitializeApplicationInstance())
                    {
                        m_strErrorMessage = "InitializeApplicationInstance Error: " + ExcelFunctions.ErrorMessage;
                        return false;
                    }
                }
                catch (Exception e)
                {
                    // An exception here also returns false, before any workbook is opened.
                    m_strErrorMessage = "InitializeApplicationInstance Error: " + e.Message;
                    return false;
                }

                // Open Workbook  and get a ref for it
                if (!(ExcelFunctions.OpenWorkBook(m_strTemplatePath, ref iCVeExLBookRef)))
                {
                    // The open reads m_strTemplatePath, so a template path that is not set or does
                    // not exist ends the load here.
                    m_strErrorMessage = "OpenWorkBookError: " + ExcelFunctions.ErrorMessage;
                    return false;
                }

                // Check to make sure the workbook object was able to be retrieved from the template file

                if (!(ExcelFunctions.IsWorkBookObjectValid(iCVeExLBookRef)))
                {
                    // Validity is checked before any data is pulled, so a handle that opened but
                    // yields no usable workbook object stops the load with ExcelFunctions' own
                    // message.
                    m_strErrorMessage = "GetLanguageStrings Error: " + ExcelFunctions.ErrorMessage;
                    return false;
                }
                // Flags are loaded before the text table; m_lstFlags goes by ref, so the list the
                // call leaves behind is what GetFlagData returns.
                if(!(ExcelFunctions.RetrieveFlagJPEGImages(iCVeExLBookRef, ref m_lstFlags)))
                {
                    m_strErrorMessage = "GetLanguageStrings Error: " + ExcelFunctions.ErrorMessage;
                    return false;
 
                }
                // An empty flag list counts as failure even when the retrieval reported success,
                // so at least one flag is required to continue.
                if (!(m_lstFlags.Count > 0))
                {
                    m_strErrorMessage = "GetLanguageStrings Error: No flags detected";
                    return false;
                }
                // Counts columns on sheet "LanguagesESL" starting at row 1, using "EMPTYCELL" as
                // the marker passed for where the count stops; the result sets how many language
                // columns (plus the phrase column) are read.
                if(!(ExcelFunctions.DiscoverNumberOfCols(iCVeExLBookRef, "LanguagesESL", 1, "EMPTYCELL", ref m_iNumCols)))
                {
                    m_strErrorMessage = "GetLanguageStrings Error: " + ExcelFunctions.ErrorMessage;
                    return false;
                }
                // Counts rows down column "A" from row 1 with the same "EMPTYCELL" marker, so the
                // table height is taken from the phrase-identifier column only.
                if( !(ExcelFunctions.DiscoverNumberOfRows(iCVeExLBookRef, "LanguagesESL", "A", 1, "EMPTYCELL", ref m_iNumRows) ))
                {
                    m_strErrorMessage = "GetLanguageStrings Error: " + ExcelFunctions.ErrorMessage;
                    return false;
                }
                // A zero or negative count would produce an empty or invalid array, so both counts
                // are rejected here before allocation.
                if(!(m_iNumRows > 0 ))
                {
                    m_strErrorMessage = "GetLanguageStrings Error: Invalid Number of Rows [" + m_iNumRows.ToString()  + "]";
                    return false;
                }
                if(!(m_iNumCols > 0 ))
                {
                    m_strErrorMessage = "GetLanguageStrings Error: Invalid Number of Columns [" + m_iNumCols.ToString()  + "]";
                    return false;
                }
                
                // Allocated with the measured size before the read; UpdateLanguage later checks
                // these same dimensions against m_iNumRows and m_iNumCols.
                m_slanguageStrings = new String[m_iNumRows, m_iNumCols];

                // The read range runs from column "A" to the column designator
                // StaticUtilityFunctions derives from m_iNumCols, so the range width matches the
                // array width.
                String sLastColumn = StaticUtilityFunctions.GetLastExcelColumn(m_iNumCols);

                // Reads rows 1 through m_iNumRows into the array by ref; if the read fails, the
                // array stays allocated but its contents are not usable, and false is returned.
                if (!(ExcelFunctions.ReadDataArray(iCVeExLBookRef, "LanguagesESL", ref m_slanguageStrings, "A", sLastColumn, 1, m_iNumRows, m_iNumCols)))
                {
                    m_strErrorMessage = "GetLanguageStrings Error: " + ExcelFunctions.ErrorMessage;
                    return false;
                }

                string s = m_slanguageStrings[3,1];

                // Close Workbook
                if (!(ExcelFunctions.CloseWorkBook(iCVeExLBookRef)))
                {
                    // Closing the workbook comes before releasing the application, so the book is
                    // shut while its owner instance still exists.
                    m_strErrorMessage = "WriteAllData Error: " + ExcelFunctions.ErrorMessage;
                    return false;
                }
                // Release Excel Application object
                try
                {
                    // Release is wrapped like startup so a false return and an exception both end
                    // with the "ExitExcelApplicationInstance Error" prefix.
                    if (!(ExcelFunctions.ExitApplicationInstance()))
                    {
                        m_strErrorMessage = "ExitExcelApplicationInstance Error: " + ExcelFunctions.ErrorMessage;
                        
                        return false;
                    }
                }
                catch (Exception e)
                {
                    // Reaching this catch means the table was already read, yet the method still
                    // reports failure.
                    m_strErrorMessage = "ExitExcelApplicationInstance Error: " + e.Message;
                    return false;
                }
            }
            catch (Exception e)
            {
                // Catches anything thrown by the steps outside the two inner try blocks, such as a
                // failing array read or close.
                m_strErrorMessage = "GetLanguageStrings Error: " + e.Message;
                return false;
            }
            // Reached only after the data read, close and release all succeeded.
            return true;
        }

        /// <summary>
        /// Selects a language by finding strLanguage in header row 0 of m_slanguageStrings, then
        /// copies that column's cells from fixed rows into all the text fields and the two string
        /// arrays, trimming each one. GetLanguageStrings must have succeeded first. Fields are
        /// assigned one at a time, so an exception partway (a null cell makes Trim throw, a table
        /// with fewer than 143 rows goes out of range) leaves earlier fields in the new language
        /// and later ones unchanged, and returns false.
        /// </summary>
        public static bool UpdateLanguage(String strLanguage)
        {
            // -1 marks "not found"; valid column indexes start at 0, so it cannot collide with a
            // real match.
            int iColNumber = -1;

            // Every index below is a hard-coded row number, so inserting or removing a row in the
            // template shifts all later phrases; the catch turns any resulting exception into a
            // false return.
            try
            {
                // Validate that we have the language storage and that its size matches the stored values
                if (m_slanguageStrings == null)
                {
                    m_strErrorMessage = "UpdateLanguageStrings Error: Invalid language storage Object";
                    return false;
                }
                
                // Guards against the array having been replaced by one whose height no longer
                // matches the stored count.
                if(!(m_slanguageStrings.GetLength(0) == m_iNumRows))
                {
                    m_strErrorMessage = "UpdateLanguageStrings Error: Number of actual rows [" + m_slanguageStrings.GetLength(0).ToString() + "] is not same as stored value of [" + m_iNumRows.ToString() + "]"; 
                    return false;
                }
                // Same guard for the width, so the search loop below never runs past the last
                // column.
                if(!(m_slanguageStrings.GetLength(1) == m_iNumCols))
                {
                    m_strErrorMessage = "UpdateLanguageStrings Error: Number of actual cols [" + m_slanguageStrings.GetLength(1).ToString() + "] is not same as stored value of [" + m_iNumCols.ToString() + "]"; 
                    return false;
                }
               
                // Find the column of the requested language
                for(int i=0; i < m_iNumCols; i++)
                {
                    // Exact, case-sensitive string equality with no trimming, and the first
                    // matching column wins. Example: with row 0 holding four columns and
                    // strLanguage equal to the text in column 2, the loop stops at i = 2 and every
                    // read below uses column 2.
                    if(m_slanguageStrings[0,i] == strLanguage)
                    {
                        iColNumber = i;
                        break;
                    }
                }
                // A name absent from row 0 returns false before any field is touched, so the
                // previous language stays fully in place.
                if(iColNumber == -1)
                {
                    m_strErrorMessage = "UpdateLanguage Error: Unable to find a match for language " + strLanguage;
                    return false;
                }

                // All the languages are found in row 1 - the first column of each row identifies the phrase
                // Each subsequent column has the same phrase in a specific language, all languages are arranged in a subsequent set of columns

                // Row 1

                m_strMainFormTitle = m_slanguageStrings[1,iColNumber].Trim(); 
                // Main form and tab captions come from rows 1 to 8; row 0 is the header, so phrase
                // rows start at 1.
                m_strMainFormDeviceIDLabel = m_slanguageStrings[2, iColNumber].Trim();
                m_strMainFormBatteryLevelLabel = m_slanguageStrings[3, iColNumber].Trim();
                m_strMainFormStatusLabel = m_slanguageStrings[4, iColNumber].Trim();
                m_strToolInfoTabLabel = m_slanguageStrings[5, iColNumber].Trim();
                m_strTargetDataTabLabel = m_slanguageStrings[6, iColNumber].Trim();
                m_strSettingsTabLabel = m_slanguageStrings[7, iColNumber].Trim();
                m_strSupportTabLabel = m_slanguageStrings[8, iColNumber].Trim();
                // Rows 9 and 10 hold the required and optional markers shared by several forms.
                m_strRequiredText = m_slanguageStrings[9, iColNumber].Trim();
                m_strOptionalText = m_slanguageStrings[10, iColNumber].Trim();
                // The OK text is read from row 78, away from its neighbours here, so it stays tied
                // to that row.
                m_strOKText = m_slanguageStrings[78, iColNumber].Trim();
                // Part name is read from row 12 and program name from row 13, the reverse of the
                // field declaration order.
                m_strToolInfoTabToolIDLabel = m_slanguageStrings[11, iColNumber].Trim();
                m_strToolInfoTabPartNameLabel = m_slanguageStrings[12, iColNumber].Trim();
                m_strToolInfoTabProgramNameLabel = m_slanguageStrings[13, iColNumber].Trim();
                m_strToolInfoTabCustomerNameLabel = m_slanguageStrings[14, iColNumber].Trim();
                m_strToolInfoTabGetCVeDataButtonLabel = m_slanguageStrings[15, iColNumber].Trim();
                m_strToolInfoTabGenerateReportButtonLabel = m_slanguageStrings[16, iColNumber].Trim();
                
                m_strMainFormCopyRight = m_slanguageStrings[18, iColNumber].Trim();
                
                
                // Row 2 : Target (Activity)-tab*
                
                //  Tab 1st column
                m_strTargetDataTabTargetActivityLabel = m_slanguageStrings[19, iColNumber].Trim();
                // Each help text sits in the row directly after its label, so the rows here run in
                // label/help pairs.
                m_strTargetDataTabTargetActivityHelpText = m_slanguageStrings[20, iColNumber].Trim();
                m_strTargetDataTabTargetCycleTimeLabel = m_slanguageStrings[21, iColNumber].Trim();
                m_strTargetDataTabTargetCycleTimeHelpText = m_slanguageStrings[22, iColNumber].Trim();
                m_strTargetDataTabInitialPMPointLabel = m_slanguageStrings[23, iColNumber].Trim();
                m_strTargetDataTabInitialPMPointHelpText = m_slanguageStrings[24, iColNumber].Trim();
                m_strTargetDataTabTargetPMIntervalLabel = m_slanguageStrings[25, iColNumber].Trim();
                m_strTargetDataTabTargetPMIntervalHelpText = m_slanguageStrings[26, iColNumber].Trim();
                // Reuses rows 15 and 16 from the tool-information tab, so both tabs always show
                // the same two button captions.
                m_strTargetDataTabGetCVeDataButtonLabel = m_slanguageStrings[15, iColNumber].Trim();
                m_strTargetDataTabGenerateReportButtonLabel = m_slanguageStrings[16, iColNumber].Trim();

                // Row 3 : Settings-tab
                
                //  Tab 2nd column
                m_strSettingsTabReportStoragePathLabel = m_slanguageStrings[27, iColNumber].Trim();
                // Rows 27 to 36 feed the settings tab; the browse and save captions (34, 35) sit
                // between the drive labels and the selected-language label.
                m_strSettingsTabCurrentlySetToLabel = m_slanguageStrings[28, iColNumber].Trim();
                m_strSettingsTabLocalDriveLabel = m_slanguageStrings[29, iColNumber].Trim();
                m_strSettingsTabNetworkStorageLabel = m_slanguageStrings[30, iColNumber].Trim();
                m_strSettingsTabClickSaveLabel = m_slanguageStrings[31, iColNumber].Trim();
                m_strSettingsTabNetworkDriveLabel = m_slanguageStrings[32, iColNumber].Trim();
                m_strSettingsTabAllComputersLabel = m_slanguageStrings[33, iColNumber].Trim();
                m_strBrowseButtonLabel = m_slanguageStrings[34, iColNumber].Trim();
                m_strSaveButtonLabel = m_slanguageStrings[35, iColNumber].Trim();
                m_strSettingsTabSelectedLanguageLabel = m_slanguageStrings[36, iColNumber].Trim();

                // Row 4 Support-tab*

                // Tab 3rd column
                m_strRequestHelpButtonLabel = m_slanguageStrings[37, iColNumber].Trim();
                // Change-data is read from row 38 and unlock-password from row 39, so the row
                // order differs from the field declaration order.
                m_strChangeDataButtonLabel = m_slanguageStrings[38, iColNumber].Trim();
                m_strUnlockPasswordButtonLabel = m_slanguageStrings[39, iColNumber].Trim();
                m_strConfigureEmailButtonLabel = m_slanguageStrings[40, iColNumber].Trim();


                // Row 5 HelpDesk Form
                
                
                m_strHelpDeskFormTitle = m_slanguageStrings[41, iColNumber].Trim();
                // Rows 41 to 50 define the help desk dialog; rows 43 to 47 (personal details), 49
                // (cancel) and 50 (send) are reused by later dialogs.
                m_strHelpDeskFormTopLineHelp =  m_slanguageStrings[42, iColNumber].Trim();
                m_strHelpDeskFormYourNameLabel = m_slanguageStrings[43, iColNumber].Trim();
                m_strHelpDeskFormCompanyLabel = m_slanguageStrings[44, iColNumber].Trim();
                m_strHelpDeskFormDeviceIDLabel = m_slanguageStrings[45, iColNumber].Trim();
                m_strHelpDeskFormPhoneNumberLabel = m_slanguageStrings[46, iColNumber].Trim();
                m_strHelpDeskFormEmailLabel = m_slanguageStrings[47, iColNumber].Trim();
                m_strHelpDeskFormIssueDescriptionLabel = m_slanguageStrings[48, iColNumber].Trim();
                m_strHelpDeskFormCancelButtonLabel = m_slanguageStrings[49, iColNumber].Trim();
                m_strHelpDeskFormSendButtonLabel = m_slanguageStrings[50, iColNumber].Trim();
              
                // Row 6 UnlockRequest Form

              
                m_strUnlockRequestFormTitle = m_slanguageStrings[51, iColNumber].Trim();
                // Only the title, top help line and additional-information label (51 to 53) are
                // specific to this dialog; the rest come from the help desk rows.
                m_strUnlockRequestFormTopLineHelp = m_slanguageStrings[52, iColNumber].Trim();  
                // Reading the same row 43 as the help desk name label gives both dialogs identical
                // wording.
                m_strUnlockRequestFormYourNameLabel = m_slanguageStrings[43, iColNumber].Trim();
                m_strUnlockRequestFormCompanyLabel = m_slanguageStrings[44, iColNumber].Trim();
                m_strUnlockRequestFormDeviceIDlabel = m_slanguageStrings[45, iColNumber].Trim();
                m_strUnlockRequestFormPhoneNumberLabel = m_slanguageStrings[46, iColNumber].Trim();
                m_strUnlockRequestFormAdditionalInfoLabel = m_slanguageStrings[53, iColNumber].Trim();
                m_strUnlockRequestFormEmailLabel = m_slanguageStrings[47, iColNumber].Trim();
                m_strUnlockRequestFormCancelButtonLabel = m_slanguageStrings[49, iColNumber].Trim();
                m_strUnlockRequestFormSendButtonLabel = m_slanguageStrings[50, iColNumber].Trim();
               
                // Row 7 PELNELIN Password Entry Form

                m_strPELNELINPasswordEntryFormTitle = m_slanguageStrings[54, iColNumber].Trim();      
                // Rows 54 to 56 are specific to the password entry dialog; its cancel caption is
                // the shared row 49.
                m_strPELNELINPasswordEntryFormTopLineHelp = m_slanguageStrings[55, iColNumber].Trim();  
                m_strPELNELINPasswordEntryFormUnlockButtonLabel = m_slanguageStrings[56, iColNumber].Trim();    
                // Row 49 serves as the cancel caption for help desk, unlock request, password
                // entry, email configuration, authentication, cycle count and initialization
                // dialogs.
                m_strPELNELINPasswordEntryFormCancelButtonLabel = m_slanguageStrings[49, iColNumber].Trim();
                
                // Row 8 Email Config Form
                
                m_strEmailConfigFormTitle = m_slanguageStrings[57, iColNumber].Trim();
                // Rows 57 to 68 feed the email configuration dialog; its user name and password
                // rows 61 and 62 are reused by the authentication dialog.
                m_strEmailConfigFormTopLineHelp = m_slanguageStrings[58, iColNumber].Trim();
                m_strEmailConfigFormBackupDataCBLabel = m_slanguageStrings[59, iColNumber].Trim();
                m_strEmailConfigFormEmailLabel = m_slanguageStrings[60, iColNumber].Trim();
                m_strEmailConfigFormUserNameLabel = m_slanguageStrings[61, iColNumber].Trim();
                m_strEmailConfigFormPasswordLabel = m_slanguageStrings[62, iColNumber].Trim();
                m_strEmailConfigFormSMTPServerLabel = m_slanguageStrings[63, iColNumber].Trim();
                m_strEmailConfigFormPortNumberLabel = m_slanguageStrings[64, iColNumber].Trim();
                m_strEmailConfigFormUseSecureSocketsCBLabel = m_slanguageStrings[65, iColNumber].Trim();
                m_strEmailConfigFormUsePELNELINMailCBLabel = m_slanguageStrings[66, iColNumber].Trim();
                // Shared cancel row 49.
                m_strEmailConfigFormCancelButtonLabel = m_slanguageStrings[49, iColNumber].Trim();
                m_strEmailConfigFormTestButtonLabel = m_slanguageStrings[67, iColNumber].Trim();
                m_strEmailConfigFormAcceptButtonLabel = m_slanguageStrings[68, iColNumber].Trim();
                
                // Row 9 User Authentication
                
                m_strUserAuthenticationFormTitle = m_slanguageStrings[69, iColNumber].Trim();
                // Rows 61 and 62 come from the email configuration block; only rows 69 to 72 are
                // specific to the authentication dialog.
                m_strUserAuthenticationFormUserNameLabel = m_slanguageStrings[61, iColNumber].Trim();
                m_strUserAuthenticationFormPasswordLabel = m_slanguageStrings[62, iColNumber].Trim();
                // Row 70 is the shared continue caption, also used by report generation, report
                // status and initialization dialogs.
                m_strUserAuthenticationFormContinueButtonLabel = m_slanguageStrings[70, iColNumber].Trim();
                m_strUserAuthenticationFormHelpLine1 = m_slanguageStrings[71, iColNumber].Trim();
                m_strUserAuthenticationFormHelpLinkLine = m_slanguageStrings[72, iColNumber].Trim();
                m_strUserAuthenticationFormCancelButtonLabel = m_slanguageStrings[49, iColNumber].Trim();
               
               
                // Row 10 User Password Authentication
                
                m_strUserPasswordAuthenticationFormTitle = m_slanguageStrings[73, iColNumber].Trim();
                // Only the title and name label (rows 73, 74) are specific; company, device, phone
                // and email reuse help desk rows 44 to 47.
                m_strUserPasswordAuthenticationFormYourNameLabel = m_slanguageStrings[74, iColNumber].Trim();
                // Shared help desk company row 44.
                m_strUserPasswordAuthenticationFormCompanyLabel = m_slanguageStrings[44,  iColNumber].Trim();
                m_strUserPasswordAuthenticationFormDeviceIDLabel = m_slanguageStrings [ 45, iColNumber].Trim();
                m_strUserPasswordAuthenticationFormPhoneNumberLabel =  m_slanguageStrings [ 46, iColNumber].Trim();
                m_strUserPasswordAuthenticationFormEmailLabel = m_slanguageStrings [ 47, iColNumber].Trim();
                m_strUserPasswordAuthenticationFormCancelButtonLabel = m_slanguageStrings[49, iColNumber].Trim();
                m_strUserPasswordAuthenticationFormSendButtonLabel =  m_slanguageStrings[50, iColNumber].Trim();

                // Row 11 :  Report Generation Form
                m_strReportGenerationFormTitle = m_slanguageStrings[79, iColNumber].Trim();
                // Rows 80 to 86 are read in sequence; row 87 is not read by this method, and the
                // list continues at 88.
                m_strReportGenerationFormConnectedByLabel = m_slanguageStrings [ 80, iColNumber].Trim();
                m_strReportGenerationFormCompanyLabel = m_slanguageStrings[ 81, iColNumber].Trim();
                m_strReportGenerationFormReasonLabel = m_slanguageStrings[ 82, iColNumber].Trim();
                m_strReportGenerationFormPartReasonCBLabel = m_slanguageStrings[ 83, iColNumber].Trim();
                m_strReportGenerationFormScheduledMaintenanceCBLabel = m_slanguageStrings[ 84, iColNumber].Trim();
                m_strReportGenerationFormUnscheduledRepairCBLabel = m_slanguageStrings[ 85, iColNumber].Trim();
                m_strReportGenerationFormGeneralQueryCBLabel = m_slanguageStrings[ 86, iColNumber].Trim();
                m_strReportGenerationFormOptionalActivityLabel = m_slanguageStrings[ 88, iColNumber].Trim();
                m_strReportGenerationFormEmailLabel = m_slanguageStrings[ 89, iColNumber].Trim();
                m_strReportGenerationFormEmailHelpText = m_slanguageStrings[ 90, iColNumber].Trim();
                // Shared continue row 70.
                m_strReportGenerationFormContinueButtonLabel = m_slanguageStrings[70, iColNumber].Trim();


                // Row 12 :  Report Status Form
                m_strReportStatusFormTitle = m_slanguageStrings [ 91, iColNumber].Trim();
                // Rows 91 to 93 are specific to the report status dialog.
                m_strReportStatusFormReportPathLabel = m_slanguageStrings[ 92, iColNumber].Trim();
                m_strReportStatusFormOpenReportButtonLabel = m_slanguageStrings [ 93, iColNumber].Trim();
                // Shared continue row 70.
                m_strReportStatusFormContinueButtonLabel = m_slanguageStrings[70, iColNumber].Trim();

                // Row 13 :  Email Config strategy form
                
                m_strEmailConfigChoiceFormTitle = m_slanguageStrings [ 94, iColNumber].Trim();
                // Rows 94 to 99 cover the title, first help block and the two buttons; the second
                // help block follows at 100 to 102.
                m_strEmailConfigChoiceFormHelp1Main = m_slanguageStrings [ 95, iColNumber].Trim();
                m_strEmailConfigChoiceFormHelp1Item1 = m_slanguageStrings [ 96, iColNumber].Trim();
                m_strEmailConfigChoiceFormHelp1Item2 = m_slanguageStrings [ 97, iColNumber].Trim();
                m_strEmailConfigChoiceFormExitButtonLabel = m_slanguageStrings [ 98, iColNumber].Trim();
                m_strEmailConfigChoiceFormConfigButtonLabel = m_slanguageStrings [ 99, iColNumber].Trim();
                // The second help block comes after the buttons in the table, at rows 100 to 102.
                m_strEmailConfigChoiceFormHelp2Main = m_slanguageStrings [ 100, iColNumber].Trim();
                m_strEmailConfigChoiceFormHelp2Item1 = m_slanguageStrings[101, iColNumber].Trim();
                m_strEmailConfigChoiceFormHelp2Item2 = m_slanguageStrings[102, iColNumber].Trim();

                // Row 14 * START Cycle Count *

                m_strStartingCycleCountFormTitle = m_slanguageStrings[103, iColNumber].Trim();
                // The enter-count label is row 104 and the top help line row 105, the reverse of
                // the field declaration order.
                m_strStartingCycleCountFormEnterCountLabel = m_slanguageStrings[104, iColNumber].Trim();
                m_strStartingCycleCountFormTopLineHelp = m_slanguageStrings[105, iColNumber].Trim();
                m_strStartingCycleCountFormEnterButtonLabel = m_slanguageStrings[106, iColNumber].Trim();
                // Shared cancel row 49.
                m_strStartingCycleCountFormCancelButtonLabel = m_slanguageStrings [49, iColNumber].Trim();

                //Row 15

                m_strCVeInitializationFormTitle = m_slanguageStrings[125, iColNumber].Trim();
                // Rows 125 and 126 follow the maintenance block that ends at 124.
                m_strCVeInitializationFormTopLineHelp = m_slanguageStrings[126, iColNumber].Trim();
                m_strCVeInitializationFormCancelButtonLabel = m_slanguageStrings[49, iColNumber].Trim();
                m_strCVeInitializationFormContinueButtonLabel = m_slanguageStrings[70, iColNumber].Trim();


                // Row 16 *** Software Compatiblility Splash 

                m_strSoftwareCompatibilitySplashTitle = m_slanguageStrings[127, iColNumber].Trim();
                // Rows 127 to 129 hold the compatibility splash title and its two lines.
                m_strSoftwareCompatibilitySplashLine1 = m_slanguageStrings[128, iColNumber].Trim();
                m_strSoftwareCompatibilitySplashLine2 = m_slanguageStrings[129, iColNumber].Trim();


                // Row 17  *** Report Tab 

                m_strReportTabTitle = m_slanguageStrings[130, iColNumber].Trim();
                // Rows 130 to 132 label the report tab and its two report choices.
                m_strReportTabExcelReportSelectionLabel = m_slanguageStrings[131, iColNumber].Trim();
                m_strReportTabEncryptedReportSelectionLabel = m_slanguageStrings[132, iColNumber].Trim();

                // *** FileCabinet Panel 1 ***
                
                m_strFileCabinetPanelTitleExcelReport = m_slanguageStrings[133, iColNumber].Trim();
                // Rows 133 to 135 serve the spreadsheet report panel.
                m_strFileCabinetViewButtonTextExcelReport = m_slanguageStrings[134, iColNumber].Trim();
                m_strFileCabinetEmailButtonTextExcelReport = m_slanguageStrings[135, iColNumber].Trim();

                // *** File Cabinet Panel 2 ***

                m_strFileCabinetPanelTitleEncryptedReport = m_slanguageStrings[136, iColNumber].Trim();
                // Rows 136 to 139 serve the encrypted report panel plus the shared email address
                // label.
                m_strFileCabinetViewButtonTextEncryptedReport = m_slanguageStrings[137, iColNumber].Trim();
                m_strFileCabinetEmailButtonTextEncryptedReport = m_slanguageStrings[138, iColNumber].Trim();
                m_strFileCabinetEmailLabel = m_slanguageStrings[139, iColNumber].Trim();

                // Row 19 : File Type Settings Panel( Settings TAB ) Strings

                m_strFileTypeSettingPanelLabel = m_slanguageStrings[140, iColNumber].Trim();
                // Rows 141 and 142 are the highest indexes read anywhere, which fixes the minimum
                // table height at 143 rows.
                m_strXLSPDFTypeSettingPanelCheckBoxLabel = m_slanguageStrings[141, iColNumber].Trim();
                m_strEncryptedRootFileSettingPanelCheckBoxLabel = m_slanguageStrings[142, iColNumber].Trim();

               
                // Rows 20 thru 25, preventative maintenance strings

                for (int i = 0; i < 6; i++)
                {
                    // Writes into the existing array, so references already taken through
                    // PreventativeMaintenanceStrings see the new language. i = 0 reads row 119 and
                    // i = 5 reads row 124.
                    m_sMaintStrings[i] = m_slanguageStrings [119 + i, iColNumber].Trim();
                }
                
                // Rows 26 thru 37 generic message strings
                for (int i = 0; i < 12; i++)
                {
                    // Same in-place fill for the generic messages: i = 0 reads row 107 and i = 11
                    // reads row 118, just before the maintenance block.
                    m_sGenericStrings[i] = m_slanguageStrings [ 107 + i, iColNumber].Trim();
                }
            }
            catch (Exception e)
            {
                // Covers a null cell (Trim throws), a table shorter than the hard-coded rows, and
                // any other exception; fields assigned before the failure keep the new language.
                m_strErrorMessage = "UpdateLanguage Error: " + e.Message;
                return false;
            }
            // Reached only after every field and both arrays were assigned from the matched
            // column.
            return true;
            
        }
        /// <summary>
        /// The properties from here on return the current field value with no loading of their own,
        /// so they reflect whatever UpdateLanguage last set, or String.Empty before that.
        /// </summary>
        public static String RequiredText
        {
            get { return m_strRequiredText; }
        }
        public static String OptionalText
        {
            get { return m_strOptionalText; }
        }
        public static String MainFormTitle
        {
            get { return m_strMainFormTitle; }
        }
        public static String MainFormDeviceIDLabel
        {
            get { return m_strMainFormDeviceIDLabel; }
        }
        public static String MainFormBatteryLevelLabel
        {
            get { return m_strMainFormBatteryLevelLabel; }
        }
        public static String MainFormSummaryStatusLabel
        {
             get { return m_strMainFormStatusLabel; }
        }
        public static String MainFormCopyRightText
        {
            get { return m_strMainFormCopyRight; }
        }
        public static String ToolInfoTabTitle
        {
            get { return m_strToolInfoTabLabel; }
        }
        /// <summary>
        /// Returns the tool identifier label loaded from row 11.
        /// </summary>
        public static String ToolInfoTabTooIDLabel
        {
            get { return m_strToolInfoTabToolIDLabel; }
        }
        public static String ToolInfoTabProgramNameLabel
        {
            get { return m_strToolInfoTabProgramNameLabel; }
        }
        public static String ToolInfoTabPartNameLabel
        {
            get { return m_strToolInfoTabPartNameLabel; }
        }
        public static String ToolInfoTabCustomerNameLabel
        {
            get { return m_strToolInfoTabCustomerNameLabel; }
        }
        public static String ToolInfoTabGetCVeButtonLabel
        {
            get { return m_strToolInfoTabGetCVeDataButtonLabel; }
        }
        public static String ToolInfoTabGenerateReportButtonLabel
        {
            get { return m_strToolInfoTabGenerateReportButtonLabel; }
        }
        public static String TargetDataTabTitle
        {
            get { return m_strTargetDataTabLabel; }
        }
        public static String TargetDataTabTargetActivityLabel
        {
            get { return m_strTargetDataTabTargetActivityLabel; }
        }
        public static String TargetDataTabTargetActivityHelpText
        {
            get { return m_strTargetDataTabTargetActivityHelpText; }
        }
        public static String TargetDataTabTargetCycleTimeLabel
        {
            get { return m_strTargetDataTabTargetCycleTimeLabel; }
        }
        public static String TargetDataTabTargetCycleTimeHelpText
        {
            get { return m_strTargetDataTabTargetCycleTimeHelpText; }
        }
        public static String TargetDataTabInitialPMPointLabel
        {
            get { return m_strTargetDataTabInitialPMPointLabel; }
        }
        public static String TargetDataTabInitialPMPointHelpText
        {
            get { return m_strTargetDataTabInitialPMPointHelpText; }
        }
        public static String TargetDataTabTargetPMIntervalLabel
        {
            get { return m_strTargetDataTabTargetPMIntervalLabel; }
        }
        public static String TargetDataTabTargetPMIntervalHelpText
        {
            get { return m_strTargetDataTabTargetPMIntervalHelpText; }
        }
        /// <summary>
        /// Returns the same row-15 text as ToolInfoTabGetCVeButtonLabel, since both fields read
        /// that row.
        /// </summary>
        public static string TargetDataTabGetCVeDataButtonLabel
        {
            get { return m_strTargetDataTabGetCVeDataButtonLabel; }
        }
        public static string TargetDataTabGenerateReportButtonLabel
        {
            get { return m_strTargetDataTabGenerateReportButtonLabel; }
        }
        public static String SettingsTabTitle
        {
            get { return m_strSettingsTabLabel; }
        }
        public static String SettingsTabReportStoragePathLabel
        {
            get { return m_strSettingsTabReportStoragePathLabel; }
        }
        public static String SettingsTabCurrentlySetToLabel
        {
            get { return m_strSettingsTabCurrentlySetToLabel; }
        }
        public static String SettingsTabLocalDriveLabel
        {
            get { return m_strSettingsTabLocalDriveLabel; }
        }
        public static String SettingsTabNetworkStorageLabel
        {
            get { return m_strSettingsTabNetworkStorageLabel; }
        }
        public static String SettingsTabClickSaveLabel
        {
            get { return m_strSettingsTabClickSaveLabel; }
        }
        public static String SettingsTabNetworkDriveLabel
        {
            get { return m_strSettingsTabNetworkDriveLabel; }
        }
        public static String SettingsTabAllComputersLabel
        {
            get { return m_strSettingsTabAllComputersLabel; }
        }
        public static String SettingsTabSelectedLanguageLabel
        {
            get { return m_strSettingsTabSelectedLanguageLabel; }
        }
        /// <summary>
        /// The browse and save captions are exposed under the settings tab even though their fields
        /// carry no tab prefix.
        /// </summary>
        public static String SettingsTabBrowseButtonLabel
        {
            get { return m_strBrowseButtonLabel; }
        }
        public static String SettingsTabSaveButtonLabel
        {
            get { return m_strSaveButtonLabel; }
        }
        public static String SupportTabTitle
        {
            get { return m_strSupportTabLabel; }
        }
        public static String SupportTabRequestHelpButtonLabel
        {
            get { return m_strRequestHelpButtonLabel; }
        }
        public static String SupportTabUnlockPasswordButtonLabel
        {
            get { return m_strUnlockPasswordButtonLabel; }
        }
        public static String SupportTabChangeDataButtonLabel
        {
            get { return m_strChangeDataButtonLabel; }
        }
        public static String SupportTabConfigureEmailButtonLabel
        {
            get { return m_strConfigureEmailButtonLabel; }
        }
        /// <summary>
        /// Help desk dialog texts; the unlock request and user password dialogs return equal
        /// strings for their shared rows.
        /// </summary>
        public static String HelpDeskFormTitle
        {
            get { return m_strHelpDeskFormTitle; }
        }
        public static String HelpDeskFormTopLineHelpText
        {
            get { return m_strHelpDeskFormTopLineHelp; }
        }
        public static String HelpDeskFormNameLabel
        {
            get { return m_strHelpDeskFormYourNameLabel; }
        }
        public static String HelpDeskFormCompanyNameLabel
        {
            get { return m_strHelpDeskFormCompanyLabel; }
        }
        public static String HelpDeskFormDeviceIDLabel
        {
            get { return m_strHelpDeskFormDeviceIDLabel; }
        }
        public static String HelpDeskFormPhoneNumberLabel
        {
            get { return m_strHelpDeskFormPhoneNumberLabel; }
        }
        public static String HelpDeskFormEmailLabel
        {
            get { return m_strHelpDeskFormEmailLabel; }
        }
        public static String HelpDeskFormIssueDescriptionLabel
        {
            get { return m_strHelpDeskFormIssueDescriptionLabel; }
        }
        public static String HelpDeskFormCancelButtonlabel
        {
            get { return m_strHelpDeskFormCancelButtonLabel; }
        }
        public static String HelpDeskFormSendButtonLabel
        {
            get { return m_strHelpDeskFormSendButtonLabel; }
        }
        /// <summary>
        /// Unlock request dialog texts; the remaining ones follow after the report and file cabinet
        /// properties below.
        /// </summary>
        public static String UnlockRequestFormTitle
        {
            get { return m_strUnlockRequestFormTitle; }
        }
        public static String UnlockRequestFormTopLineHelp
        {
            get { return m_strUnlockRequestFormTopLineHelp; }
        }
        public static String UnlockRequestFormNameLabel
        {
            get{ return m_strUnlockRequestFormYourNameLabel; }
        }
        public static String UnlockRequestFormCompanyLabel
        {
            get { return m_strUnlockRequestFormCompanyLabel; }
        }
        public static String UnlockRequestFormDeviceIDLabel
        {
            get { return m_strUnlockRequestFormDeviceIDlabel; }
        }
        
        /// <summary>
        /// Report tab captions from rows 130 to 132.
        /// </summary>
        public static string ReportTabTitle
        {
            get { return m_strReportTabTitle; }
        }
        public static string ReportTabExcelReportSelectionLabel
        {
            get { return m_strReportTabExcelReportSelectionLabel; }
        }
        public static string ReportTabEncryptedReportSelectionLabel
        {
            get { return m_strReportTabEncryptedReportSelectionLabel; }
        }
        /// <summary>
        /// File cabinet panel titles; the view and email captions below come from the same two row
        /// blocks (133 to 135 and 136 to 138).
        /// </summary>
        public static string FileCabinetPanelTitleForExcelReports
        {
            get { return m_strFileCabinetPanelTitleExcelReport; }
        }
        public static string FileCabinetPanelTitleForEncryptedReports
        {
            get { return m_strFileCabinetPanelTitleEncryptedReport; }
        }
        public static string FileCabinetViewButtonTextForExcelReports
        {
            get { return m_strFileCabinetViewButtonTextExcelReport; }
        }
        public static string FileCabinetViewButtonTextForEncryptedReports
        {
            get { return m_strFileCabinetViewButtonTextEncryptedReport; }
        }
        
        public static string FileCabinetEmailButtonTextForExcelReports
        {
            get { return m_strFileCabinetEmailButtonTextExcelReport; }
        }
        public static string FileCabinetEmailButtonTextForEncryptedReports
        {
            get { return m_strFileCabinetEmailButtonTextEncryptedReport; }
        }
       
        public static string FileCabinetEmailAddressLabel
        {
            get { return m_strFileCabinetEmailLabel; }
        }
        /// <summary>
        /// Remaining unlock request dialog texts, backed by the shared help desk rows 46, 47, 49,
        /// 50 and the dialog-specific row 53.
        /// </summary>
        public static String UnlockRequestFormPhoneNumberLabel
        {
            get { return m_strUnlockRequestFormPhoneNumberLabel; }
        }
        public static String UnlockRequestFormEmailLabel
        {
            get { return m_strUnlockRequestFormEmailLabel; }
        }
        public static String UnlockRequestFormAdditionalInfoLabel
        {
            get { return m_strUnlockRequestFormAdditionalInfoLabel; }
        }
        public static String UnlockRequestFormCancelButtonLabel
        {
            get { return m_strUnlockRequestFormCancelButtonLabel; }
        }
        public static String UnlockRequestFormSendButtonLabel
        {
            get { return m_strUnlockRequestFormSendButtonLabel; }
        }
       
        /// <summary>
        /// Texts for the PELNELIN password entry dialog, rows 54 to 56 plus the shared cancel row
        /// 49.
        /// </summary>
        public static String PELNELINPasswordEntryFormTitle
        {
            get { return m_strPELNELINPasswordEntryFormTitle; }
        }
        public static String PELNELINPasswordEntryFormTopLineHelp
        {
            get { return m_strPELNELINPasswordEntryFormTopLineHelp; }
        }
        public static String PELNELINPasswordCancelButtonLabel
        {
            get { return m_strPELNELINPasswordEntryFormCancelButtonLabel; }
        }
        public static String PELNELINPasswordEntryFormUnlockButtonLabel
        {
            get { return m_strPELNELINPasswordEntryFormUnlockButtonLabel; }
        }
        /// <summary>
        /// Properties with the LocalEmailConfig prefix return the email configuration fields filled
        /// from rows 57 to 68.
        /// </summary>
        public static String LocalEmailConfigFormTitle
        {
            get { return m_strEmailConfigFormTitle; }
        }
        public static String LocalEmailConfigFormTopLineHelp
        {
            get { return m_strEmailConfigFormTopLineHelp; }
        }
        public static String LocalEmailConfigFormBackupDataCBLabel
        {
            get{ return m_strEmailConfigFormBackupDataCBLabel;}
        }
        public static String LocalEmailConfigFormEmailLabel
        {
            get { return m_strEmailConfigFormEmailLabel; }
        }
        public static String LocalEmailConfigFormNameLabel
        {
            get{ return m_strEmailConfigFormUserNameLabel; }
        }
        public static String LocalEmailConfigFormPasswordLabel
        {
            get{ return m_strEmailConfigFormPasswordLabel;}
        }
        public static String LocalEmailConfigFormSMTPServerLabel
        {
            get{ return m_strEmailConfigFormSMTPServerLabel;}
        }
        /// <summary>
        /// Returns the port number label from row 64.
        /// </summary>
        public static String LocalEmailConfigFromPortNumberLabel
        {
            get { return m_strEmailConfigFormPortNumberLabel; }
        }
        public static String LocalEmailConfigFormUseSecureSocketsCBLabel
        {
            get { return m_strEmailConfigFormUseSecureSocketsCBLabel; }
        }
        public static String LocalEmailConfigFormUsePELNELINEmailCBLabel
        {
            get { return m_strEmailConfigFormUsePELNELINMailCBLabel; }
        }
        public static String LocalEmailConfigFormCancelButtonLabel
        {
            get { return m_strEmailConfigFormCancelButtonLabel; }
        }
        public static String LocalEmailConfigFormTestButtonLabel
        {
            get { return m_strEmailConfigFormTestButtonLabel; }
        }
        public static String LocalEmailConfigFormAcceptButtonLabel
        {
            get { return m_strEmailConfigFormAcceptButtonLabel; }
        }

        /// <summary>
        /// User authentication dialog texts; the name and password labels equal the email
        /// configuration ones because both read rows 61 and 62.
        /// </summary>
        public static String UserAuthenticationFormTitle
        {
            get { return m_strUserAuthenticationFormTitle; }
        }
        public static String UserAuthenticationFormNameLabel
        {
            get { return m_strUserAuthenticationFormUserNameLabel; }
        }
        public static String UserAuthenticationFormPasswordLabel
        {
            get { return m_strUserAuthenticationFormPasswordLabel; }
        }
        public static String UserAuthenticationFormHelpLine1Text
        {
            get { return m_strUserAuthenticationFormHelpLine1; }
        }
        public static String UserAuthenticationFormHelpLinkLineText
        {
            get{ return m_strUserAuthenticationFormHelpLinkLine;}
        }
        public static String UserAuthenticationFormCancelButtonLabel
        {
            get { return m_strUserAuthenticationFormCancelButtonLabel; }
        }
        public static String UserAuthenticationFormContinueButtonLabel
        {
            get { return m_strUserAuthenticationFormContinueButtonLabel; }
        }

        /// <summary>
        /// User password authentication dialog texts, mostly shared with the help desk rows.
        /// </summary>
        public static String UserPasswordAuthenticationFormTitle
        {
            get { return m_strUserPasswordAuthenticationFormTitle; }
        }
        public static String UserPasswordAuthenticationFormNameLabel
        {
            get { return m_strUserPasswordAuthenticationFormYourNameLabel; }
        }
        public static String UserPasswordAuthenticationFormCompanyLabel
        {
            get { return m_strUserPasswordAuthenticationFormCompanyLabel; }
        }
        public static String UserPasswordAuthenticationFormDeviceIDLabel
        {
            get { return m_strUserPasswordAuthenticationFormDeviceIDLabel; }
        }
        public static String UserPasswordAuthenticationFormPhoneNumberLabel
        {
            get { return m_strUserPasswordAuthenticationFormPhoneNumberLabel; }
        }
        public static String UserPasswordAuthenticationFormEmailLabel
        {
            get { return m_strUserPasswordAuthenticationFormEmailLabel; }
        }
        public static String UserPasswordAuthenticationFormCancelButtonLabel
        {
            get { return m_strUserPasswordAuthenticationFormCancelButtonLabel; }
        }
        public static String UserPasswordAuthenticationFormSendButtonLabel
        {
            get { return m_strUserPasswordAuthenticationFormSendButtonLabel; }
        }

        /// <summary>
        /// Starting cycle count dialog texts from rows 103 to 106 plus the shared cancel row 49.
        /// </summary>
        public static String StartingCycleCountFormTitle
        {
            get { return m_strStartingCycleCountFormTitle; }
        }
        public static String StartingCycleCountFormTopLineHelpText
        {
            get { return m_strStartingCycleCountFormTopLineHelp; }
        }
        public static String StartingCycleCountEnterCountLabel
        {
            get { return m_strStartingCycleCountFormEnterCountLabel; }
        }
        public static String StartingCycleCountEnterButtonLabel
        {
            get { return m_strStartingCycleCountFormEnterButtonLabel; }
        }
        public static String StartingCycleCountCancelButtonLabel
        {
            get { return m_strStartingCycleCountFormCancelButtonLabel; }
        }

        /// <summary>
        /// Compatibility splash texts from rows 127 to 129.
        /// </summary>
        public static String SoftwareCompatibilitySplashFormTitle
        {
            get { return m_strSoftwareCompatibilitySplashTitle; }
        }
        public static String SoftwareCompatibilitySplashFormLine1Text
        {
            get { return m_strSoftwareCompatibilitySplashLine1; }
        }
        public static String SoftwareCompatibilitySplashFormLine2Text
        {
            get { return m_strSoftwareCompatibilitySplashLine2; }
        }

        /// <summary>
        /// Report generation dialog texts; the continue caption is the shared row 70.
        /// </summary>
        public static string ReportGenerationFormTitle
        {
            get { return m_strReportGenerationFormTitle; }
        }
        public static string ReportGenerationFormConnectedByLabel
        {
            get { return m_strReportGenerationFormConnectedByLabel; }
        }
        public static string ReportGenerationFormCompanyLabel
        {
            get { return m_strReportGenerationFormCompanyLabel; }
        }
        public static string ReportGenerationFormReasonLabel
        {
            get { return m_strReportGenerationFormReasonLabel; }
        }
        public static string ReportGenerationFormPartReasonCBLabel
        {
            get { return m_strReportGenerationFormPartReasonCBLabel; }
        }
        public static string ReportGenerationFormScheduledMaintenanceCBLabel
        {
            get { return m_strReportGenerationFormScheduledMaintenanceCBLabel; }
        }
        public static string ReportGenerationFormUnscheduledRepairCBlabel
        {
            get { return m_strReportGenerationFormUnscheduledRepairCBLabel; }
        }
        public static string ReportGenerationFormGeneralQueryCBlabel
        {
            get { return m_strReportGenerationFormGeneralQueryCBLabel; }
        }
        public static string ReportGenerationFormOptionalActivityLabel
        {
            get { return m_strReportGenerationFormOptionalActivityLabel; }
        }
        public static string ReportGenerationFormEmailLabel
        {
            get { return m_strReportGenerationFormEmailLabel; }
        }
        public static string ReportGenerationFormEmailHelpText
        {
            get { return m_strReportGenerationFormEmailHelpText; }
        }
        public static string ReportGenerationFormContinueButtonLabel
        {
            get { return m_strReportGenerationFormContinueButtonLabel; }
        }

        /// <summary>
        /// Report status dialog texts from rows 91 to 93 and row 70.
        /// </summary>
        public static string ReportStatusFormTitle
        {
            get { return m_strReportStatusFormTitle; }
        }
        public static string ReportStatusFormReportPathLabel
        {
            get { return m_strReportStatusFormReportPathLabel; }
        }
        public static string ReportStatusFormOpenReportButtonLabel
        {
            get { return m_strReportStatusFormOpenReportButtonLabel; }
        }
        public static string ReportStatusFormContinueButtonLabel
        {
            get { return m_strReportStatusFormContinueButtonLabel; }
        }

        /// <summary>
        /// Initialization dialog texts from rows 125 and 126 and the shared rows 49 and 70.
        /// </summary>
        public static string CVeInitializationFormTitle
        {
            get { return m_strCVeInitializationFormTitle; }
        }
        public static string CVeInitializationFormTopLineHelp
        {
            get { return m_strCVeInitializationFormTopLineHelp; }
        }
        public static string CVeInitializationFormCancelButtonLabel
        {
            get { return m_strCVeInitializationFormCancelButtonLabel; }
        }
        public static string CVeInitializationFormContinueButtonLabel
        {
            get { return m_strCVeInitializationFormContinueButtonLabel; }
        }

        /// <summary>
        /// The EmailConfigAlert properties return the fields named EmailConfigChoice, filled from
        /// rows 94 to 102.
        /// </summary>
        public static String EmailConfigAlertFormTitle
        {
            get { return m_strEmailConfigChoiceFormTitle; }
        }
        public static String EmailConfigAlertFormHelp1MainText
        {
            get { return m_strEmailConfigChoiceFormHelp1Main; }
        }
        public static String EmailConfigAlertFormHelp1Item1Text
        {
            get { return m_strEmailConfigChoiceFormHelp1Item1; }
        }
        public static String EmailConfigAlertFormHelp1Item2Text
        {
            get { return m_strEmailConfigChoiceFormHelp1Item2; }
        }
        public static String EmailConfigAlertFormHelp2MainText
        {
            get { return m_strEmailConfigChoiceFormHelp2Main; }
        }
        public static String EmailConfigAlertFormHelp2Item1Text
        {
            get { return m_strEmailConfigChoiceFormHelp2Item1; }
        }
        public static String EmailConfigAlertFormHelp2Item2Text
        {
            get { return m_strEmailConfigChoiceFormHelp2Item2; }
        }
        public static String EmailConfigAlertFormExitButtonlabel
        {
            get { return m_strEmailConfigChoiceFormExitButtonLabel; }
        }
        public static String EmailConfigAlertFormConfigButtonLabel
        {
            get { return m_strEmailConfigChoiceFormConfigButtonLabel; }
        }

        /// <summary>
        /// Returns the row-78 OK caption.
        /// </summary>
        public static String OKText
        {
            get { return m_strOKText; }
        }
        /// <summary>
        /// Returns the live six-element array rather than a copy, so a caller writing into it
        /// changes the stored text, and a later UpdateLanguage overwrites it in place.
        /// </summary>
        public static String[] PreventativeMaintenanceStrings
        {
            get { return m_sMaintStrings; }
        }
        /// <summary>
        /// Returns the live twelve-element array; until UpdateLanguage succeeds its elements are
        /// null, not String.Empty.
        /// </summary>
        public static String[] GenericStrings
        {
            get { return m_sGenericStrings; }
        }
        
        /// <summary>
        /// Must be set before GetLanguageStrings, which opens this path; setting it later has no
        /// effect on an already loaded table.
        /// </summary>
        public static String TemplateFilePath
        {
            get { return m_strTemplatePath; }
            set { m_strTemplatePath = value; }
        }
        /// <summary>
        /// Last failure text from either loading method; check it only after a false return, since
        /// success does not clear it.
        /// </summary>
        public static String ErrorMessage
        {
            get { return m_strErrorMessage; }
        }
        /// <summary>
        /// Write-only; the value is stored in m_strWorkingDirectory.
        /// </summary>
        public static String ApplicationDirectory
        {
            set { m_strWorkingDirectory = value; }
        }
        /// <summary>
        /// Returns the shared list instance itself, so additions or removals by a caller change
        /// what every other reader sees.
        /// </summary>
        public static List<CVeLanguages.FlagData> GetFlagData
        {
            get
            {
                return m_lstFlags;
            }
        }
        /// <summary>
        /// Settings panel file type labels from rows 140 to 142.
        /// </summary>
        public static string FileTypeLabel
        {
            get
            {
                return m_strFileTypeSettingPanelLabel;
            }
        }
        public static string XLSPDFFileTypeLabel
        {
            get
            {
                return m_strXLSPDFTypeSettingPanelCheckBoxLabel;
            }
        }
        public static string EncryptedRootFileTypeLabel
        {
            get
            {
                return m_strEncryptedRootFileSettingPanelCheckBoxLabel;
            }
        }


    }
}
