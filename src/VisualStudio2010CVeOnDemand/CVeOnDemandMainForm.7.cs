/*
 * Handles several main-form events. Choosing a stored encrypted report opens a file-cabinet
 * dialog. From it the user either rebuilds an Excel report from the decrypted data or arms the
 * timer-driven state machine to email the encrypted file unchanged. The seventh to tenth language
 * flags switch the interface and report language, but only while the form is idle. The file-type
 * checkbox toggles query mode and re-exports the local email client settings. These handlers share
 * state with the rest of the form through the m_b flags, excelInterface and the two state-machine
 * fields.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Net.NetworkInformation;

using Excel2007Interface;

namespace VisualStudio2010CVeOnDemand
{
    public partial class CVeOnDemandMainForm : Form
    {

        private void cmbEncryptedReportSelect_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Both servers are pinged on every selection, even when the event is then ignored, so
            // the availability flags are current before the dialog is built.
            IsGmailAvailable = excelInterface.PingProfileCVWebServer();
            IsLocalEmailAvailable = excelInterface.SynchronousPingLocalEmailServer();

            m_strSelectedReportFile = cmbEncryptedReportSelect.Text.Trim();

            // One-shot suppression: the flag is cleared here, so only a single selection change is
            // skipped, though the trimmed combo text has already been stored.
            if (m_bIgnoreEncryptedReportIndexSelectEvent)
            {
                m_bIgnoreEncryptedReportIndexSelectEvent = false;
                return;
            }

            string strFullPathReportfile = string.Empty;
            // The bare name is resolved inside the encrypted report directory. On failure the
            // reason comes from StaticUtilityFunctions.ErrorMessage, and m_strSelectedReportFile
            // keeps the bare name.
            if (StaticUtilityFunctions.FindFullFilePath(m_strSelectedReportFile, excelInterface.EncryptedReportFileDir, ref strFullPathReportfile) == false)
            {
                MessageBox.Show("Unable to locate file " + m_strSelectedReportFile + " inside directory " + excelInterface.EncryptedReportFileDir + " Error: " + StaticUtilityFunctions.ErrorMessage,
                                "File Path Error",
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // From here on the field holds the full path rather than the combo text.
            m_strSelectedReportFile = strFullPathReportfile;

            FileCabinetGUI fileCabinetGUI = new FileCabinetGUI();

            fileCabinetGUI.WindowTitle = CVeLanguages.FileCabinetPanelTitleForEncryptedReports;
            fileCabinetGUI.ViewButtonText = CVeLanguages.FileCabinetViewButtonTextForEncryptedReports;
            fileCabinetGUI.EmailButtonText = CVeLanguages.FileCabinetEmailButtonTextForEncryptedReports;
            fileCabinetGUI.EmailAddress = string.Empty;
            fileCabinetGUI.ReportListRequest = false;

            fileCabinetGUI.FilePath = excelInterface.EncryptedReportFileDir;

            // The dialog's email button is offered if either the local server or the web server
            // answered.
            fileCabinetGUI.EmailAvailableFlag = (IsLocalEmailAvailable || IsGmailAvailable);

            fileCabinetGUI.UpdateGUI();
            DialogResult drCabinet = fileCabinetGUI.ShowDialog();
            // Results are read before Dispose, since the dialog is released on the next line.
            bool bViewButtonClicked = fileCabinetGUI.ViewButtonClicked;
            string strCabinetEmailAddress = fileCabinetGUI.EmailAddress;
            fileCabinetGUI.Dispose();

            // Any result other than Cancel proceeds, and the chosen action comes only from
            // ViewButtonClicked, so every non-view close is handled as Email.
            if (drCabinet != DialogResult.Cancel)
            {
                if (bViewButtonClicked)
                {
                    SecureDataFile file = new SecureDataFile();

                    // If decryption fails, the handler ends without any message.
                    if (file.DecipherEncryptedString(strFullPathReportfile) == true)
                    {
                        EncryptedReportData rpData = file.ReportData;
                        
                        // if we are decrypting a file, we don't add its 
                        // patient email to the report
                        //
                        rpData.m_strReportEmailAddress = string.Empty;
                        
                        // This marks the run as a rebuild from an existing file, which the Email
                        // branch explicitly clears.
                        m_bCreateReportFromEncryptedFile = true;
                        // No new data file is written for a rebuilt report: its backup copy is the file it came from.
                        excelInterface.EncryptedFileName = strFullPathReportfile;
                        
                        // QuickExcelReport builds the report from the decrypted data, and on
                        // failure the handler stops.
                        if (!QuickExcelReport(rpData)) 
                        {
                            return;
                        }
                    }                
                }
                else
                {
                    // Email button pressed

                    // set email flag
                    m_bEmailEncryptedReportFile = true;

                    // do not try and create an 
                    // encrypted file; we already 
                    // have one, and we want the user to 
                    // email this file
                    //
                    m_bEncryptedFileCreation = false;

                    // The interface is told to mail the chosen file to the address typed in the
                    // dialog.
                    excelInterface.MailEncryptedFile = true;
                    excelInterface.EncryptedFileName = strFullPathReportfile;
                    excelInterface.ReportEmailAddress = strCabinetEmailAddress;

                    // We are not creating any xlxs or pdf files, we are just
                    // emailing the encrypted file.
                    //
                    m_bProcessStoredFileOnly = true;

                    // The user has pressed the email button, so the file
                    // in question has already been created. No file recreation is 
                    // needed.
                    //
                    m_bCreateReportFromEncryptedFile = false;

                    // Previous states are saved before both machines are reset. The send then
                    // starts from the internet check rather than running here.
                    prevOpSearchState = currentOpSearchState;
                    currentOpSearchState = CVeSearchConnectInterrogateStates.IDLE1;

                    prevOpState = currentOpState;
                    currentOpState = CVeODStates.INTERNET_CHECK;

                    // The timer starts last, so every flag and state above is in place before its
                    // first tick.
                    CVeOnDemandTimer.Start();
                }

            }
            
        }

        private void tabReports_Click(object sender, EventArgs e)
        {

        }

        private void seventhLanguageFlag_Click(object sender, EventArgs e)
        {
            // Language changes are refused unless the form is idle, so a report or email in
            // progress keeps its language.
            if (currentOpState != CVeODStates.DO_NOTHING) return;

            List<CVeLanguages.FlagData> listFlags = CVeLanguages.GetFlagData;
            // Index 6 is the seventh flag. With 6 flags configured this returns, and with 7 or
            // more it uses listFlags[6].
            if (listFlags.Count <= 6) return;

            // Order matters: the language tables are updated first, then the GUI is redrawn, then
            // the report language is set and the demographics are exported with it.
            CVeLanguages.UpdateLanguage(listFlags[6].m_strLanguageName);
            RefreshGUI(listFlags[6].m_strLanguageName);
            excelInterface.ReportLanguage = listFlags[6].m_strLanguageName;
            excelInterface.ExportReportDemographics();
        }

        private void eigthLanguageFlag_Click(object sender, EventArgs e)
        {
            if (currentOpState != CVeODStates.DO_NOTHING) return;

            List<CVeLanguages.FlagData> listFlags = CVeLanguages.GetFlagData;
            // Same guard for the eighth flag: at least 8 entries are needed for index 7.
            if (listFlags.Count <= 7) return;

            CVeLanguages.UpdateLanguage(listFlags[7].m_strLanguageName);
            RefreshGUI(listFlags[7].m_strLanguageName);
            excelInterface.ReportLanguage = listFlags[7].m_strLanguageName;
            excelInterface.ExportReportDemographics();
        }

        private void ninethLanguageFlag_Click(object sender, EventArgs e)
        {
            if (currentOpState != CVeODStates.DO_NOTHING) return;

            List<CVeLanguages.FlagData> listFlags = CVeLanguages.GetFlagData;
            // At least 9 entries are needed for index 8.
            if (listFlags.Count <= 8) return;

            CVeLanguages.UpdateLanguage(listFlags[8].m_strLanguageName);
            RefreshGUI(listFlags[8].m_strLanguageName);
            excelInterface.ReportLanguage = listFlags[8].m_strLanguageName;
            excelInterface.ExportReportDemographics();
        }

        private void tenthLanguageFlag_Click(object sender, EventArgs e)
        {
            if (currentOpState != CVeODStates.DO_NOTHING) return;

            List<CVeLanguages.FlagData> listFlags = CVeLanguages.GetFlagData;
            // At least 10 entries are needed for index 9.
            if (listFlags.Count <= 9) return;

            CVeLanguages.UpdateLanguage(listFlags[9].m_strLanguageName);
            RefreshGUI(listFlags[9].m_strLanguageName);
            excelInterface.ReportLanguage = listFlags[9].m_strLanguageName;
            excelInterface.ExportReportDemographics();
        }

        private void cbXLSPDFFileType_CheckedChanged(object sender, EventArgs e)
        {
            // Checked turns query mode off, and unchecked turns it back on.
            if(cbXLSPDFFileType.CheckState == CheckState.Checked) m_bAllowQueryMode = false;
            else m_bAllowQueryMode = true;

            excelInterface.AllowQueryMode = m_bAllowQueryMode;

            // The new setting is written out at once with the local email client configuration.
            ExportLocalEmailClientConfiguration();
        }

        protected override void Dispose(bool disposing)
        {
            // components is null when the designer created no container, so it is disposed only
            // when present and only on explicit disposal.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

    }
}
