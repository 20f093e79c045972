/*
 * Handles the form's language flags, label and text-box focus clicks, and the file cabinet dialogs
 * for stored reports and molding data. A language flag picks an entry from
 * CVeLanguages.GetFlagData by fixed position, switches the language tables, relabels every control
 * through RefreshGUI and re-exports the report demographics through excelInterface. The file
 * cabinet handlers resolve the chosen file under a data directory and then either open it in an
 * external viewer or hand an email job to the timer-driven state machine. They do this by saving
 * currentOpState and currentOpSearchState into the prev fields, setting new states and starting
 * CVeOnDemandTimer. QuickExcelReport copies a decrypted EncryptedReportData record into
 * excelInterface and dbFile, then queues the workbook write the same way, so the workbook is
 * produced after it returns.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Diagnostics;

using Excel2007Interface;

namespace VisualStudio2010CVeOnDemand
{
    public partial class CVeOnDemandMainForm : Form
    {
        #region block for event-handler functions

        /// <summary>
        /// Selects the third entry of the flag list, index 2, as the new language; the other flag
        /// handlers below differ only in the index they use.
        /// </summary>
        private void GermanLanguageFlag_Click(object sender, EventArgs e)
        {
            // Language changes are refused unless the state machine is idle, so the tables and
            // labels do not change while a scan, report or email sequence is running.
            if (currentOpState != CVeODStates.DO_NOTHING)
                return;

            // The list is read on every click, so the index guard below always checks the current
            // number of entries.
            List<CVeLanguages.FlagData> GermanFlagList = CVeLanguages.GetFlagData;

            // Index 2 exists only when the list holds at least three entries; with two entries
            // Count is 2, the test fails and the click does nothing.
            if (GermanFlagList.Count > 2)
            {
                // UpdateLanguage must run before RefreshGUI, because RefreshGUI reads its text
                // from the CVeLanguages properties, which would otherwise still hold the previous
                // language.
                CVeLanguages.UpdateLanguage(GermanFlagList[2].m_strLanguageName);
                RefreshGUI(GermanFlagList[2].m_strLanguageName);

                // The report language is set before the export so that the demographics file
                // written next carries the newly chosen language.
                excelInterface.ReportLanguage = GermanFlagList[2].m_strLanguageName;
                excelInterface.ExportReportDemographics(); // Export Updated Report Demographics file to the 'Module' directory
            } // if

        } // method

        /// <summary>
        /// Selects the fourth entry of the flag list, index 3, under the same idle-state guard and
        /// in the same order of steps as the handler above.
        /// </summary>
        private void ChinseseLanguageFlag_Click(object sender, EventArgs e)
        {
            if (currentOpState != CVeODStates.DO_NOTHING)
                return;

            List<CVeLanguages.FlagData> ChineseFlagList = CVeLanguages.GetFlagData;

            // A list with three or fewer entries leaves this flag with no effect.
            if (ChineseFlagList.Count > 3)
            {
                CVeLanguages.UpdateLanguage
                    (ChineseFlagList[3].m_strLanguageName);
                RefreshGUI
                    (ChineseFlagList[3].m_strLanguageName);

                excelInterface.ReportLanguage = ChineseFlagList[3].m_strLanguageName;
                excelInterface.ExportReportDemographics(); // Export Updated Report Demographics file to the 'Module' directory
            } // if

        } // method

        /// <summary>
        /// Selects the fifth entry of the flag list, index 4, under the same guard and order of
        /// steps.
        /// </summary>
        private void FifthLanguageFlag_Click(object sender, EventArgs e)
        {
            if (currentOpState != CVeODStates.DO_NOTHING)
                return;

            List<CVeLanguages.FlagData> FifthFlagList = CVeLanguages.GetFlagData;

            // Needs at least five entries; for example, a list of four gives Count 4, which is not
            // greater than 4, so nothing changes.
            if (FifthFlagList.Count > 4)
            {
                CVeLanguages.UpdateLanguage
                    (FifthFlagList[4].m_strLanguageName);
                RefreshGUI
                    (FifthFlagList[4].m_strLanguageName);

                excelInterface.ReportLanguage = FifthFlagList[4].m_strLanguageName;
                excelInterface.ExportReportDemographics(); // Export Updated Report Demographics file to the 'Module' directory
            } // if

        } // method

        /// <summary>
        /// Selects the sixth entry of the flag list, index 5, under the same guard and order of
        /// steps.
        /// </summary>
        private void sixthLanguageFlag_Click(object sender, EventArgs e)
        {
            if (currentOpState != CVeODStates.DO_NOTHING)
                return;

            List<CVeLanguages.FlagData> SixthFlagList = CVeLanguages.GetFlagData;

            // Needs at least six entries; a shorter list makes this click a no-op.
            if (SixthFlagList.Count > 5)
            {
                CVeLanguages.UpdateLanguage
                    (SixthFlagList[5].m_strLanguageName);
                RefreshGUI
                    (SixthFlagList[5].m_strLanguageName);
                excelInterface.ReportLanguage = SixthFlagList[5].m_strLanguageName;
                excelInterface.ExportReportDemographics(); // Export Updated Report Demographics file to the 'Module' directory
            } // if

        } // method

        /// <summary>
        /// Reassigns the text of every localized control from the CVeLanguages properties, so it
        /// only shows a new language after CVeLanguages.UpdateLanguage has switched the tables.
        /// </summary>
        private void RefreshGUI(string strLanguage)
        {
            // Refresh the main screen language
            this.Text = CVeLanguages.MainFormTitle;
            lblCVeDeviceID.Text = CVeLanguages.MainFormDeviceIDLabel;
            lblCVeBatLevel.Text = CVeLanguages.MainFormBatteryLevelLabel;
            lblMainPanelStatus.Text = CVeLanguages.MainFormSummaryStatusLabel;
            lblCopyright.Text = CVeLanguages.MainFormCopyRightText;
            
            // Refresh the on demand tool info tab language
            tabMoldData.Text = CVeLanguages.ToolInfoTabTitle;
            tabTargetData.Text = CVeLanguages.TargetDataTabTitle;
            tabDataStorage.Text = CVeLanguages.SettingsTabTitle;
            tabSupport.Text = CVeLanguages.SupportTabTitle;
            tabReports.Text = CVeLanguages.ReportTabTitle;

            lblMoldID.Text = CVeLanguages.ToolInfoTabTooIDLabel;
            lblProgramName.Text = CVeLanguages.ToolInfoTabProgramNameLabel;
            lblPartName.Text = CVeLanguages.ToolInfoTabPartNameLabel;
            lblCustomer.Text = CVeLanguages.ToolInfoTabCustomerNameLabel;
            btnGetCVeData.Text = CVeLanguages.ToolInfoTabGetCVeButtonLabel;
            btnGenerateReport.Text = CVeLanguages.ToolInfoTabGenerateReportButtonLabel;
            
            lblTargetActivity.Text = CVeLanguages.TargetDataTabTargetActivityLabel;
            lblTargetActivityHelp.Text = CVeLanguages.TargetDataTabTargetActivityHelpText;
            lblTargetCycle.Text = CVeLanguages.TargetDataTabTargetCycleTimeLabel;
            lblTargetCycleTimeHelp.Text = CVeLanguages.TargetDataTabTargetCycleTimeHelpText;
            lblMaintenanceRequirement.Text = CVeLanguages.TargetDataTabInitialPMPointLabel;
            lblInitMaintRequirement.Text = CVeLanguages.TargetDataTabInitialPMPointHelpText;
            lblMaintenanceInterval.Text = CVeLanguages.TargetDataTabTargetPMIntervalLabel;
            lblMaintInterval.Text = CVeLanguages.TargetDataTabTargetPMIntervalHelpText;
            btnGetCVeData2.Text = CVeLanguages.TargetDataTabGetCVeDataButtonLabel;
            btnGenerateReport2.Text = CVeLanguages.TargetDataTabGenerateReportButtonLabel;

            lblSelectLanguage.Text = CVeLanguages.SettingsTabSelectedLanguageLabel;
            lblReportsPath.Text = CVeLanguages.SettingsTabReportStoragePathLabel;
            lblpreferencescurrentset.Text = CVeLanguages.SettingsTabCurrentlySetToLabel;
            // These two storage labels get a default text here and are overwritten just below,
            // depending on whether the data root path is local.
            lblpreferencesdatalossrisk.Text = CVeLanguages.SettingsTabLocalDriveLabel;
            lblpreferencesnetworkdriveindicator.Text = CVeLanguages.SettingsTabNetworkDriveLabel;
            btnDataStorageBrowse.Text = CVeLanguages.SettingsTabBrowseButtonLabel;
            btnPreferencesConfirm.Text = CVeLanguages.SettingsTabSaveButtonLabel;

            btnRequestHelp.Text = CVeLanguages.SupportTabRequestHelpButtonLabel;
            btnRequestUnlock.Text = CVeLanguages.SupportTabChangeDataButtonLabel;
            btnUnlockPassword.Text = CVeLanguages.SupportTabUnlockPasswordButtonLabel;
            btnLocalEmailClientConfigure.Text = CVeLanguages.SupportTabConfigureEmailButtonLabel;

            // For a local root the risk label shows the local-drive text and the indicator shows
            // the network-storage text; for a network root they show the network-drive text and
            // the all-computers text.
            if (m_bDataRootPathIsLocal == true)
            {
                lblpreferencesdatalossrisk.Text = CVeLanguages.SettingsTabLocalDriveLabel;
                lblpreferencesnetworkdriveindicator.Text = CVeLanguages.SettingsTabNetworkStorageLabel;

                // The confirmation label is rewritten only when it already shows text, so a blank
                // prompt stays blank and a visible prompt changes to the new language.
                if (lblpreferencesconfirm.Text != String.Empty)
                    lblpreferencesconfirm.Text = CVeLanguages.SettingsTabClickSaveLabel;
            } // if
            else
            {
                lblpreferencesdatalossrisk.Text = CVeLanguages.SettingsTabNetworkDriveLabel;
                lblpreferencesnetworkdriveindicator.Text = CVeLanguages.SettingsTabAllComputersLabel;

                if (lblpreferencesconfirm.Text != String.Empty)
                    lblpreferencesconfirm.Text = CVeLanguages.SettingsTabClickSaveLabel;
            } // else
            
            // The entry boxes are reset to the localized required or optional hint text, which
            // replaces anything the user had typed in them.
            tbMoldID.Text = CVeLanguages.RequiredText;
            tbProgramName.Text = CVeLanguages.OptionalText;
            tbPartName.Text = CVeLanguages.RequiredText;
            tbCustomer.Text = CVeLanguages.RequiredText;
            tbTargetActivity.Text = CVeLanguages.OptionalText;
            tbTargetCycleTime.Text = CVeLanguages.OptionalText;
            tbMaintenaceRequirement.Text = CVeLanguages.OptionalText;
            tbMaintenanceInterval.Text = CVeLanguages.OptionalText;

            // The summary status box is set to the second entry of the generic string table.
            tbSummaryStatus.Text = CVeLanguages.GenericStrings[1];

            lblSelectExcelReport.Text = CVeLanguages.ReportTabExcelReportSelectionLabel;
            lblSelectEncryptedReport.Text = CVeLanguages.ReportTabEncryptedReportSelectionLabel;
            lblFileType.Text = CVeLanguages.FileTypeLabel;
            cbXLSPDFFileType.Text = CVeLanguages.XLSPDFFileTypeLabel;
            cbEncryptedRootFile.Text = CVeLanguages.EncryptedRootFileTypeLabel;

        } // method

        /// <summary>
        /// Unlike the other label click handlers, this one checks Enabled first and sends focus to
        /// the About button when the Tool ID box is disabled.
        /// </summary>
        private void lblMoldID_Click(object sender, EventArgs e)
        {
            if (tbMoldID.Enabled)
            {
                tbMoldID.Focus();
                return;
            } // if

            // Reached only when the Tool ID box is disabled, so focus lands on a control that can
            // take it instead of remaining where it was.
            btnAbout.Focus();

        } // method

        /// <summary>
        /// Sends focus to the matching entry box without checking Enabled; Control.Focus simply
        /// returns false when the box cannot take focus.
        /// </summary>
        private void lblProgramName_Click(object sender, EventArgs e)
        {
            tbProgramName.Focus();
        }

        private void lblPartName_Click(object sender, EventArgs e)
        {
            tbPartName.Focus();
        }

        private void lblCustomer_Click(object sender, EventArgs e)
        {
            tbCustomer.Focus();
        }

        private void lblTargetActivity_Click(object sender, EventArgs e)
        {
            tbTargetActivity.Focus();
        }

        /// <summary>
        /// The help label and the caption label both lead to the same target activity box.
        /// </summary>
        private void lblTargetActivityHelp_Click(object sender, EventArgs e)
        {
            tbTargetActivity.Focus();
        }

        private void lblTargetCycle_Click(object sender, EventArgs e)
        {
            tbTargetCycleTime.Focus();
        }

        private void lblTargetCycleTimeHelp_Click(object sender, EventArgs e)
        {
            tbTargetCycleTime.Focus();
        }

        private void lblMaintenanceRequirement_Click(object sender, EventArgs e)
        {
            tbMaintenaceRequirement.Focus();
        }

        /// <summary>
        /// The help label and the caption label both lead to the same maintenance requirement box.
        /// </summary>
        private void lblInitMaintRequirement_Click(object sender, EventArgs e)
        {
            tbMaintenaceRequirement.Focus();
        }

        private void lblMaintenanceInterval_Click(object sender, EventArgs e)
        {
            tbMaintenanceInterval.Focus();
        }

        private void lblMaintInterval_Click(object sender, EventArgs e)
        {
            tbMaintenanceInterval.Focus();
        }

        /// <summary>
        /// The device ID and battery level labels have no entry box, so focus goes to the About
        /// button.
        /// </summary>
        private void lblCVeDeviceID_Click(object sender, EventArgs e)
        {
            btnAbout.Focus();
        }

        private void lblCVeBatLevel_Click(object sender, EventArgs e)
        {
            btnAbout.Focus();
        }

        // mouse down handler counterparts for the click handlers above

        private void lblMoldID_MouseDown(object sender, MouseEventArgs e)
        {
            // Each MouseDown handler moves focus to its entry box when that box is enabled, and to
            // the About button when it is not.
            if (tbMoldID.Enabled)
            {
                tbMoldID.Focus();
                return;
            } // if

            btnAbout.Focus();

        } // method

        private void lblProgramName_MouseDown(object sender, MouseEventArgs e)
        {
            if (tbProgramName.Enabled)
            {
                tbProgramName.Focus();
                return;
            } // if

            btnAbout.Focus();
        }

        private void lblPartName_MouseDown(object sender, MouseEventArgs e)
        {
            if (tbPartName.Enabled)
            {
                tbPartName.Focus();
                return;
            } // if

            btnAbout.Focus();
        }

        private void lblCustomer_MouseDown(object sender, MouseEventArgs e)
        {
            if (tbCustomer.Enabled)
            {
                tbCustomer.Focus();
                return;
            } // if

            btnAbout.Focus();
        }

        private void lblTargetActivity_MouseDown(object sender, MouseEventArgs e)
        {
            if (tbTargetActivity.Enabled)
            {
                tbTargetActivity.Focus();
                return;
            } // if

            btnAbout.Focus();
        }

        private void lblTargetCycle_MouseDown(object sender, MouseEventArgs e)
        {
            if (tbTargetCycleTime.Enabled)
            {
                tbTargetCycleTime.Focus();
                return;
            } // if

            btnAbout.Focus();
        }

        private void lblMaintenanceRequirement_MouseDown(object sender, MouseEventArgs e)
        {
            if (tbMaintenaceRequirement.Enabled)
            {
                tbMaintenaceRequirement.Focus();
                return;
            } // if

            btnAbout.Focus();
        }

        private void lblMaintenanceInterval_MouseDown(object sender, MouseEventArgs e)
        {
            if (tbMaintenanceInterval.Enabled)
            {
                tbMaintenanceInterval.Focus();
                return;
            } // if

            btnAbout.Focus();
        }

        /// <summary>
        /// Help labels route to the same box as their caption label.
        /// </summary>
        private void lblTargetActivityHelp_MouseDown(object sender, MouseEventArgs e)
        {
            if (tbTargetActivity.Enabled)
            {
                tbTargetActivity.Focus();
                return;
            } // if

            btnAbout.Focus();
        }

        private void lblTargetCycleTimeHelp_MouseDown(object sender, MouseEventArgs e)
        {
            if (tbTargetCycleTime.Enabled)
            {
                tbTargetCycleTime.Focus();
                return;
            } // if

            btnAbout.Focus();
        }

        private void lblInitMaintRequirement_MouseDown(object sender, MouseEventArgs e)
        {
            if (tbMaintenaceRequirement.Enabled)
            {
                tbMaintenaceRequirement.Focus();
                return;
            } // if

            btnAbout.Focus();
        }

        private void lblMaintInterval_MouseDown(object sender, MouseEventArgs e)
        {
            if (tbMaintenanceInterval.Enabled)
            {
                tbMaintenanceInterval.Focus();
                return;
            } // if

            btnAbout.Focus();
        }

        /// <summary>
        /// Labels without an editable box always send focus to the About button.
        /// </summary>
        private void lblCVeDeviceID_MouseDown(object sender, MouseEventArgs e)
        {
            btnAbout.Focus();
        }

        private void lblCVeBatLevel_MouseDown(object sender, MouseEventArgs e)
        {
            btnAbout.Focus();
        }

        // final Mouse down event handlers that never get calls to the click counterparts
        private void tbSummaryStatus_MouseDown(object sender, MouseEventArgs e)
        {
            // Clicking a display-only box moves focus to the About button, so the box itself does
            // not keep the caret.
            btnAbout.Focus();
        }

        private void tbDeviceID_MouseDown(object sender, MouseEventArgs e)
        {
            btnAbout.Focus();
        }

        private void tbBatteryLevel_MouseDown(object sender, MouseEventArgs e)
        {
            btnAbout.Focus();
        }

        /// <summary>
        /// Lists report files under m_strRootDataPath in a modal cabinet, then opens the chosen
        /// file in a viewer or queues it for email.
        /// </summary>
        private void btnReportViewer_Click(object sender, EventArgs e)
        {
            // The cabinet's title, button texts, empty email address, list mode and directory must
            // all be set before UpdateGUI, which applies them to the dialog.
            FileCabinetGUI myCab = new FileCabinetGUI();

            myCab.WindowTitle = "Report File Cabinet";
            myCab.ViewButtonText = "View/Print Report";
            myCab.EmailButtonText = "Email Report";
            myCab.EmailAddress = String.Empty;
            myCab.ReportListRequest = true;
            myCab.FilePath = m_strRootDataPath;
            myCab.UpdateGUI();

            // ShowDialog blocks until the cabinet closes, so the selection, email address and
            // button flags read below reflect the user's final choice.
            myCab.ShowDialog();

            // Cancel ends the handler; any other result is treated as either a view request or an
            // email request.
            if (myCab.DialogResult != DialogResult.Cancel)
            {
                String strSelectedString = myCab.SelectedFile;
                String strEmailAddress = myCab.EmailAddress;
                String strFullFilePath = String.Empty;


                // The cabinet returns a file name; FindFullFilePath resolves it to a full path
                // inside the root data directory, and on failure the handler shows its
                // ErrorMessage and stops.
                if (!StaticUtilityFunctions.FindFullFilePath(strSelectedString, m_strRootDataPath, ref strFullFilePath))
                {
                    MessageBox.Show("Unable to locate file: " + strSelectedString +  " inside directory " + 
                        m_strRootDataPath + " Error:: " + StaticUtilityFunctions.ErrorMessage, "File Path Error:: Error ",
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                } // if

                // ViewButtonClicked false after a non-cancel result is taken to mean the email
                // button was used.
                if (myCab.ViewButtonClicked == true)
                {
                    // The viewer is picked by a substring test on the full path, with "pdf" tested
                    // before "xls"; a path that contains neither opens nothing.
                    if (strFullFilePath.Contains("pdf") == true)
                    {
                        try
                        {
                            Process myPDF = new Process();

                            myPDF.StartInfo.FileName = "AcroRd32.exe";
                            // The path is wrapped in quotes so that a path containing spaces
                            // reaches the viewer as a single argument.
                            myPDF.StartInfo.Arguments = "\"" + strFullFilePath + "\"";
                            myPDF.Start();
                        } // try
                        catch (Exception myException)
                        {
                            MessageBox.Show(myException.Message, "Process Error",
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
                        } // catch
                    } // if
                    else if (strFullFilePath.Contains("xls") == true)
                    {
                        // Process.Start throws if the executable cannot be found or started; the
                        // catch reports that and the handler ends without further action.
                        try
                        {
                            Process myPDF = new Process();

                            myPDF.StartInfo.FileName = "excel.exe";
                            myPDF.StartInfo.Arguments = "\"" + strFullFilePath + "\"";
                            myPDF.Start();
                        } // try
                        catch (Exception myException)
                        {
                            MessageBox.Show(myException.Message, "Process Error", 
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
                        } // catch
                    } // else
                } // if (myCab.ViewButtonClicked == true)
                else
                {
                    // The email request is stored on both the form and excelInterface, with the
                    // resolved full path and the address typed in the cabinet.
                    m_bEmailEncryptedReportFile = true;
                    excelInterface.MailEncryptedFile = true;
                    excelInterface.EncryptedFileName = strFullFilePath;
                    excelInterface.ReportEmailAddress = strEmailAddress;

                    // Enable naming convention where by the state machines determine whether the file to be emailed
                    // is has been created this session (newly created) OR was an existing file used to regenerate reports
                    m_bProcessStoredFileOnly = true; // Enable 'recreate report sequence' from stored scanned data
                    // The current states are copied into the prev fields before being overwritten,
                    // so the state machine keeps a record of where it came from.
                    prevOpSearchState = currentOpSearchState;
                    currentOpSearchState = CVeSearchConnectInterrogateStates.IDLE1; // This bypasses the HID scanning looking for keys that do not exist
                    prevOpState = currentOpState;
                    // Both states are set before the timer starts, so the first tick already sees
                    // INTERNET_CHECK and the idle search state.
                    currentOpState = CVeODStates.INTERNET_CHECK;
                    CVeOnDemandTimer.Start();
                } // else
            } // if
        } // method

        /// <summary>
        /// Same flow as the report viewer, but it lists the encrypted molding data directory; its
        /// view button rebuilds an Excel report from the chosen file instead of opening it.
        /// </summary>
        private void btnMoldingDataViewer_Click(object sender, EventArgs e)
        {
            FileCabinetGUI myCab = new FileCabinetGUI();

            myCab.WindowTitle = "Molding Data File Cabinet";
            myCab.ViewButtonText = "Create Report";
            myCab.EmailButtonText = "Email Molding Data";
            myCab.EmailAddress = String.Empty;
            // False here makes the cabinet list molding data files rather than report files.
            myCab.ReportListRequest = false;
            myCab.FilePath = excelInterface.EncryptedReportFileDir;
            myCab.UpdateGUI();

            myCab.ShowDialog();

            if (myCab.DialogResult != DialogResult.Cancel)
            {
                String strSelectedString = myCab.SelectedFile;
                String strEmailAddress = myCab.EmailAddress;
                String strFullFilePath = String.Empty;


                // The selected name is resolved against the encrypted report directory, not the
                // root data path used for reports.
                if (!StaticUtilityFunctions.FindFullFilePath(strSelectedString, 
                    excelInterface.EncryptedReportFileDir, ref strFullFilePath))
                {
                    MessageBox.Show("Unable to locate file " + strSelectedString + " inside directory " +
                         excelInterface.EncryptedReportFileDir + 
                         " Error: " + StaticUtilityFunctions.ErrorMessage, "File Path Error",
                            MessageBoxButtons.OK, MessageBoxIcon.Error);
                     return;
                } // if

                if (myCab.ViewButtonClicked == true)
                {
                    // Viewing means decrypting: the file is deciphered and its contents are passed
                    // to QuickExcelReport.
                    SecureDataFile myFile = new SecureDataFile();

                    // When decryption fails, the handler ends silently with no report and no
                    // message.
                    if (myFile.DecipherEncryptedString(strFullFilePath) == true)
                    {
                        EncryptedReportData myReportData = myFile.ReportData;

                        // An empty address marks the data as not to be mailed.
                        myReportData.m_strReportEmailAddress = String.Empty; // Use report email address as an indicator
                                                                             // that the user is not to be emailed this file.

                        if (QuickExcelReport(myReportData) == false)
                            return;
                    } // if

                } // if (myCab.ViewButtonClicked == true)
                else
                {
                    m_bEmailEncryptedReportFile = true;
                    excelInterface.MailEncryptedFile = true;
                    excelInterface.EncryptedFileName = strFullFilePath;
                    excelInterface.ReportEmailAddress = strEmailAddress;

                    // Enable naming convention where by the state machines determine whether the file to be emailed
                    // is has been created this session (newly created) OR was an existing file used to regenerate reports
                    m_bProcessStoredFileOnly = true; // Enable 'recreate report sequence' from stored scanned data
                    prevOpSearchState = currentOpSearchState;
                    currentOpSearchState = CVeSearchConnectInterrogateStates.IDLE1; // This bypasses the HID 
                                                                                    // scanning looking for keys that do not exist
                    prevOpState = currentOpState;
                    currentOpState = CVeODStates.INTERNET_CHECK;
                    CVeOnDemandTimer.Start();
                } // else

            } // if

        } // method

        /// <summary>
        /// Fills excelInterface and dbFile from a decrypted record and queues the workbook write.
        /// Returns false with a message box when a name cannot be filtered or the Excel template is
        /// missing; true means the write was queued, not that the workbook exists yet.
        /// </summary>
        private bool QuickExcelReport(EncryptedReportData encReportData)
        {
            String strFilteredFeedback = String.Empty;
            FileInfo myFile = null;
            

            // Creates the Excel interface on first use, so the assignments below always have an
            // object to write to.
            if (excelInterface == null)
            {
                excelInterface = new Excel2007InterfaceClass();
            }

            // Each block below is preceded by one progress bar step, so the bar advances in a
            // fixed sequence as the record is copied.
            IncrementProgressBar();
            {
                excelInterface.ReportCreatedFromEncryptedFile = true;
            }

            IncrementProgressBar();
            {
                // Sizes come from GetUpperBound plus one per dimension; a 10 by 4 array has upper
                // bounds 9 and 3, giving 10 rows and 4 columns.
                excelInterface.NumRowsStoredActivityLog = encReportData.m_str2DArrActivityLog.GetUpperBound(0) + 1;
                excelInterface.NumColsStoredActivityLog = encReportData.m_str2DArrActivityLog.GetUpperBound(1) + 1;
            }

            IncrementProgressBar();
            {
                excelInterface.NumRowsStoredCustomDataArray = encReportData.m_str2DCustomDataArray.GetUpperBound(0) + 1;
                excelInterface.NumColsStoredCustomDataArray = encReportData.m_str2DCustomDataArray.GetUpperBound(1) + 1;
            }

            IncrementProgressBar();
            {
                // The arrays are posted after their row and column counts have been set.
                excelInterface.PostCustomDataArray(encReportData.m_str2DCustomDataArray);
                excelInterface.PostStoredActivityLog(encReportData.m_str2DArrActivityLog);
            }

            IncrementProgressBar();
            {
                // Constant report data is initialized before the per-record fields that follow.
                InitializeExcelReportConstantData();
            }

            IncrementProgressBar();
            {
                // The device ID goes to both the Excel interface and the dbFile log, and is also
                // written as a log message.
                excelInterface.DeviceID = encReportData.m_strDeviceID;
                dbFile.DeviceID = encReportData.m_strDeviceID;
                dbFile.AddMessage("Device ID: " + encReportData.m_strDeviceID);
            }

            IncrementProgressBar();
            {
                excelInterface.GUIVersion = encReportData.m_strGUIVersion;
                excelInterface.CVeFirmwareVersion = encReportData.m_strMonitorVersion;
                excelInterface.Language = encReportData.m_strLanguage;
                excelInterface.Region = encReportData.m_strLanguageRegion;
            }

            IncrementProgressBar();
            {
                // Dimension 0 of the session array is assigned to DataRowWidth and dimension 1 to
                // DataColumnHeight before the array itself is posted to memory.
                excelInterface.DataRowWidth = encReportData.m_str2DArrSessionData.GetUpperBound(0) + 1;
                excelInterface.DataColumnHeight = encReportData.m_str2DArrSessionData.GetUpperBound(1) + 1;
                excelInterface.PostDataArrayToMemory(encReportData.m_str2DArrSessionData);
            }

            IncrementProgressBar();
            {
                excelInterface.ReportUserName = encReportData.m_strUser;
                excelInterface.ReportCompanyName= encReportData.m_strCompany;
                // An empty address sends no customer copy of the rebuilt report.
                excelInterface.ReportEmailAddress = encReportData.m_strReportEmailAddress;
            }

            // Each stored reason flag is turned into 1 when true and 0 when false for the Excel
            // interface.
            IncrementProgressBar();
            {
                // Generate program quit reason flags for last run settings   
                excelInterface.ReportGeneralQueryReason = encReportData.m_bQueryReason == true ? 1 : 0;
                excelInterface.ReportPartRevisionReason = encReportData.m_bRevisionReason == true ? 1: 0;
                excelInterface.ReportScheduledMaintenanceReason = encReportData.m_bLastScheduledPMReason == true ? 1 : 0;
                excelInterface.ReportUnscheduledRepairReason = encReportData.m_bLastUnscheduleRepairReason == true ? 1 : 0;
            }

            // The tool ID is filtered through a ref parameter; a false result aborts the report
            // before any template check.
            strFilteredFeedback = encReportData.m_strToolID;
            if (StaticUtilityFunctions.FilterIllegalPathCharacters(ref strFilteredFeedback) == false)
            {
                MessageBox.Show("Error filtering invalid path characters from ToolID: " + strFilteredFeedback,
                    "Filter Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            } // if

            // An ID that is empty after filtering becomes "DefaultToolID", so the file name built
            // later always has a tool part.
            if (strFilteredFeedback == String.Empty)
                strFilteredFeedback = "DefaultToolID";

            IncrementProgressBar();
            {
                // Mold ID 
                dbFile.AddMessage("Writing Tool ID: " + encReportData.m_strToolID);
                // The raw ID is kept alongside the filtered one, which is the value later used in
                // the save file name.
                excelInterface.RawMoldID = encReportData.m_strToolID;
                excelInterface.MoldID = strFilteredFeedback;
            }

            // The FileInfo constructor throws on a malformed path; that is reported and the method
            // returns false.
            try
            {
                myFile = new FileInfo(m_strExcelRelativePath);
            } // try
            catch (Exception myException)
            {
                MessageBox.Show(myException.Message, "File Info Error", MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
                return false;
            } // catch

            // A missing template stops the report here, after the earlier fields have already been
            // copied into excelInterface.
            if (myFile.Exists == false)
            {
                MessageBox.Show("Excel template file: " + myFile.FullName + " does not exist",
                    "Excel Template File Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            } // if

            IncrementProgressBar();
            {
                excelInterface.FilePath = myFile.FullName;
                // Data is written starting at cell A1 of the template.
                excelInterface.DataStartLocation = "A1";
            }

            {
                // Program Name
                dbFile.AddMessage("Writing Program Name: " + encReportData.m_strProgramName);
                excelInterface.ProgramName = encReportData.m_strProgramName;
            }

            {
                // Target Activity
                dbFile.AddMessage("Writing Target Activity: " +
                    Double.Parse(encReportData.m_lTargetActivity.ToString()));
                // Each stored target value is turned into a double by formatting it as text and
                // parsing it back; the same conversion feeds both the log line and the property.
                excelInterface.TargetActivityPercentage = Double.Parse(encReportData.m_lTargetActivity.ToString());
            }

            {
                // Target Cycle Time
                dbFile.AddMessage("Writing Target Cycle Time (seconds): " +
                    Double.Parse(encReportData.m_lTargetCycleTime.ToString()));
                excelInterface.TargetCycleTime = Double.Parse(encReportData.m_lTargetCycleTime.ToString());
            }

            {
                // Maintenance Requirement
                dbFile.AddMessage("Writing Maintenance Requirement: " +
                    Double.Parse(encReportData.m_lInitialPMPoint.ToString()));
                excelInterface.MaintenanceRequirement = Double.Parse(encReportData.m_lInitialPMPoint.ToString());
            }

            {
                // Maintenance Interval
                dbFile.AddMessage("Writing Maintenance Interval: " +
                    Double.Parse(encReportData.m_lTargetPMInterval.ToString()));
                excelInterface.MaintenanceInterval = Double.Parse(encReportData.m_lTargetPMInterval.ToString());
            }

            IncrementProgressBar();
            {
                // Starting Cycle Count
                dbFile.AddMessage("Writing Starting Cycle Count: " +
                    Double.Parse(encReportData.m_lStartingCycleCount.ToString()));
                // The starting cycle count goes through the same text round trip to double.
                excelInterface.StartingCycleCount = Double.Parse(encReportData.m_lStartingCycleCount.ToString());
            }

            // The part revision is logged only when it is non-empty, but it is assigned to
            // excelInterface just below in every case.
            if (encReportData.m_strPartRevision != String.Empty)
            {
                {
                    // Part Revision Change
                    dbFile.AddMessage("Writing Part Revision Value: " + encReportData.m_strPartRevision);
                }
            } // if

            {
                excelInterface.PartRevisionChange = encReportData.m_strPartRevision;
                excelInterface.BatteryLevel = encReportData.m_strBatteryLevel;
                excelInterface.LastScheduledPMReportCycles = encReportData.m_lLastScheduledPMReportCycles;
                excelInterface.LastUnscheduledPMReportCycles = encReportData.m_lLastUnscheduledRepairReportCycles;
            }

            {
                dbFile.AddMessage("Writing Part Name: " + encReportData.m_strPartName);
                // The part name gets the same filter and fallback as the tool ID, with
                // "DefaultPartName" when nothing remains.
                strFilteredFeedback = encReportData.m_strPartName;
                if (StaticUtilityFunctions.FilterIllegalPathCharacters(ref strFilteredFeedback) == false)
                {
                    MessageBox.Show("Error filtering invalid path characters from Part name: " + strFilteredFeedback,
                        "Filter Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                } // if

                if (strFilteredFeedback == String.Empty)
                    strFilteredFeedback = "DefaultPartName";

                excelInterface.PartName = strFilteredFeedback;
                excelInterface.RawPartName = encReportData.m_strPartName;
            }

            {
                // The customer name is filtered last, so after this block strFilteredFeedback
                // holds the filtered customer name used in the save file name.
                strFilteredFeedback = encReportData.m_strCustomerName;
                if (StaticUtilityFunctions.FilterIllegalPathCharacters(ref strFilteredFeedback) == false)
                {
                    MessageBox.Show("Error filtering invalid path characters from customer name: " + strFilteredFeedback,
                        "Filter Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                } // if

                if (strFilteredFeedback == String.Empty)
                    strFilteredFeedback = "DefaultCustomer";

                // Customer Name
                dbFile.AddMessage("Writing Customer Name: " + encReportData.m_strCustomerName);
                // dbFile and the raw Excel field keep the unfiltered customer name; only
                // CustomerName holds the filtered form.
                dbFile.CustomerName = encReportData.m_strCustomerName;
                excelInterface.RawCustomerName = encReportData.m_strCustomerName;
                excelInterface.CustomerName = strFilteredFeedback;
            }

            {
                DateTime now = DateTime.Now;
                // The name joins the filtered customer, mold ID, device ID and the current date
                // and time fields without zero padding; for customer CustA, mold T1, device D9,
                // day 5, month 3 and time 9:07:03, it reads CustA_T1_D9_5_3_ followed by the year,
                // then _9_7_3.xls.
                string strCSVFileExportString = strFilteredFeedback + "_" + excelInterface.MoldID.ToString() + "_" +
                    encReportData.m_strDeviceID + "_" + now.Day.ToString() +
                    "_" + now.Month.ToString() + "_" + now.Year.ToString() +
                    "_" + now.Hour.ToString() + "_" + now.Minute.ToString() + "_" +
                    now.Second.ToString() + ".xls";
                excelInterface.SaveFile = strCSVFileExportString;
            }

            {
                if (encReportData.m_strReportNotes != String.Empty)
                {
                    dbFile.AddMessage("Writing Report Notes: " + encReportData.m_strReportNotes);
                } // if

                // Empty notes are written as "N/A" and are not logged.
                excelInterface.ReportNotes = encReportData.m_strReportNotes == String.Empty ? "N/A" :
                    encReportData.m_strReportNotes;
            }

            {
                dbFile.AddMessage("Updating Report Demographics file");
                // Demographics are exported only after all report fields above are set, so the
                // file reflects this record.
                excelInterface.ExportReportDemographics(); // Export Updated Report Demographics file to the 'Module' directory
            }

            // Post a state machine command to write to Excel when the program has an opportunity
            prevOpSearchState = currentOpSearchState;
            // As in the email path, the prior states are saved, the search state is forced to
            // IDLE1 and the timer carries out the workbook step.
            currentOpSearchState = CVeSearchConnectInterrogateStates.IDLE1; // This bypasses the HID scanning looking for keys that do not exist
            prevOpState = currentOpState;
            currentOpState = CVeODStates.UPDATE_SET_EXCEL_OPEN_WORKBOOK;
            CVeOnDemandTimer.Start();

            // Returning true means the write has been queued; the workbook itself is produced on
            // later timer ticks.
            return true;
        } // method

        /// <summary>
        /// Runs each time the selected report changes; it may show the cabinet to view or email
        /// that report.
        /// </summary>
        private void cmbSelectExcelReportFile_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Both servers are pinged before the ignore check, so every selection change,
            // including an ignored one, pays for both pings.
            IsGmailAvailable = excelInterface.PingProfileCVWebServer();
            IsLocalEmailAvailable = excelInterface.SynchronousPingLocalEmailServer();
            // The trimmed combo text is stored first; further down it is replaced by the resolved
            // full path.
            m_strSelectedReportFile = cmbSelectExcelReportFile.Text.Trim();

            // The ignore flag works once: it swallows a single event and is cleared so that the
            // next selection is handled normally.
            if (m_bIgnoreExcelReportIndexSelectEvent == true)
            {
                m_bIgnoreExcelReportIndexSelectEvent = false;
                return; // ignore this event
            } // if

            String strFullFilePath = String.Empty;

            // A name that cannot be found under the root data path is reported and no cabinet is
            // shown.
            if (!StaticUtilityFunctions.FindFullFilePath(m_strSelectedReportFile, m_strRootDataPath, 
                ref strFullFilePath))
            {
                MessageBox.Show("Unable to locate file: " + m_strSelectedReportFile + " inside directory " +
                    m_strRootDataPath + " Error:: " + StaticUtilityFunctions.ErrorMessage, "File Path Error",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            } // if

            // The cabinet texts come from the language tables, so this dialog follows the selected
            // language.
            FileCabinetGUI myCab = new FileCabinetGUI();

            myCab.WindowTitle = CVeLanguages.FileCabinetPanelTitleForExcelReports; // "Excel Report File Cabinet";
            myCab.ViewButtonText = CVeLanguages.FileCabinetViewButtonTextForExcelReports; // "View/Print Report";
            myCab.EmailButtonText = CVeLanguages.FileCabinetEmailButtonTextForExcelReports; // "Email Report";
            myCab.EmailAddress = String.Empty;
            myCab.ReportListRequest = true;
            // Email is offered when either the web server ping or the local mail server ping
            // succeeded.
            myCab.EmailAvailableFlag = IsLocalEmailAvailable || IsGmailAvailable;
            myCab.UpdateGUI();

            // After the dialog closes, the stored selection is replaced by the full path whether
            // or not the user cancelled.
            myCab.ShowDialog();

            // Global lock onto Excel report file string (Create previously under Open Excel Report button
            m_strSelectedReportFile = strFullFilePath;

            if (myCab.DialogResult != DialogResult.Cancel)
            {
                if (myCab.ViewButtonClicked == true)
                {
                    // The viewer is chosen with the same "pdf" then "xls" substring test as in the
                    // report viewer handler.
                    if (strFullFilePath.Contains("pdf") == true)
                    {
                        try
                        {
                            Process myPDF = new Process();

                            myPDF.StartInfo.FileName = "AcroRd32.exe";
                            myPDF.StartInfo.Arguments = "\"" + strFullFilePath + "\"";
                            myPDF.Start();
                        } // try
                        catch (Exception myException)
                        {
                            MessageBox.Show(myException.Message, "Process Error",
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
                        } // catch
                    } // if
                    else if (strFullFilePath.Contains("xls") == true)
                    {
                        try
                        {
                            Process myPDF = new Process();

                            myPDF.StartInfo.FileName = "excel.exe";
                            myPDF.StartInfo.Arguments = "\"" + strFullFilePath + "\"";
                            myPDF.Start();
                        } // try
                        catch (Exception myException)
                        {
                            MessageBox.Show(myException.Message, "Process Error",
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
                        } // catch
                    } // else
                } // if (myCab.ViewButtonClicked == true)
                else
                {
                    // Unlike the other email paths, this one also clears m_bEncryptedFileCreation
                    // and takes the address directly from the cabinet.
                    m_bEmailEncryptedReportFile = true;
                    excelInterface.MailEncryptedFile = true;
                    m_bEncryptedFileCreation = false;
                    excelInterface.EncryptedFileName = strFullFilePath;
                    excelInterface.ReportEmailAddress = myCab.EmailAddress;

                    // Enable naming convention where by the state machines determine whether the file to be emailed
                    // is has been created this session (newly created) OR was an existing file used to regenerate reports
                    m_bProcessStoredFileOnly = true; // Enable 'recreate report sequence' from stored scanned data
                    // Prior states are saved, the search state is forced to IDLE1 and the state
                    // machine is sent to INTERNET_CHECK before the timer restarts.
                    prevOpSearchState = currentOpSearchState;
                    currentOpSearchState = CVeSearchConnectInterrogateStates.IDLE1; // This bypasses the HID scanning looking for keys that do not exist
                    prevOpState = currentOpState;
                    currentOpState = CVeODStates.INTERNET_CHECK;
                    CVeOnDemandTimer.Start();
                } // else

            } // if (myCab.DialogResult != DialogResult.Cancel)

        } // method

        #endregion

    } // class
} // namespace
