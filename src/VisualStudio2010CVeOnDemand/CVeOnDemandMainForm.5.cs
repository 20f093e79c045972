/*
 * Handles the main form's button, tab and serial-port events, including choosing and creating the
 * report data folders, applying pass codes and editing the local email settings. Report
 * generation, help and unlock requests do not run their work here: each stores the next state in
 * currentOpState and starts CVeOnDemandTimer, which runs the state machine. Characters from the
 * serial port are pushed onto inputQueue by the DataReceived handler and pulled off by
 * ReadCOMInfo, which waits with a timeout. Local email settings move from a plain or encrypted XML
 * file into CVeLclEmailInfo, through a dialog in ConfigureLocalEmailClient, and back to the
 * encrypted file. The m_bFirstTimeSignOn flag is shared: the folder browser sets it, tab selection
 * obeys it, and the preferences confirm button clears it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using System.Xml;
using System.IO.Ports;
using System.Threading;

namespace VisualStudio2010CVeOnDemand
{
public partial class CVeOnDemandMainForm : Form
{
        #region Event Handlers

        /// <summary>
        /// Lets the user pick a root folder and forces it to end in CVe\OnDemandReports. It then
        /// creates the DebugLogFiles, EncryptedDataFiles and SourceData subfolders, passes the
        /// paths to dbFile and excelInterface, updates the local or network labels, and writes the
        /// root path through ExportReportDemographics. Cancelling the dialog or returning an empty
        /// path changes nothing.
        /// </summary>
        private void btnDataStorageBrowse_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog fbdataStorage = new FolderBrowserDialog();
            fbdataStorage.Description = "CVe\\OnDemandReports subfolders will be created off of the folder selected";
            DialogResult dr = fbdataStorage.ShowDialog();

            if (dr == DialogResult.OK)
            {
                // An empty SelectedPath skips all of the handling below, so the previous root path
                // stays in force.
                if (fbdataStorage.SelectedPath != String.Empty)
                {
                    // This first check covers only the path as chosen. The suffix added below can
                    // push the path past 218 characters, which the second check after the folder
                    // creation catches.
                    if (fbdataStorage.SelectedPath.Length > 218)
                    {
                        MessageBox.Show("Path Length [" + fbdataStorage.SelectedPath + "] is longer than 218 character limit", "Maximum Path Length exceeded", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                    else
                    {
                        // The old root is kept so that the code below can tell whether the folder
                        // really changed after the suffix was added.
                        string strPrevRootDataPath = this.m_strRootDataPath;
                        this.m_strRootDataPath = fbdataStorage.SelectedPath;

                        // The comparisons use ToUpper, so case is ignored. A path that already
                        // ends in CVe\OnDemandReports is kept as it stands.
                        if (!m_strRootDataPath.ToUpper().EndsWith("CVE\\ONDEMANDREPORTS"))
                        {
                            // Example: "D:\Data\CVe" becomes "D:\Data\CVe\OnDemandReports". Any
                            // path whose last letters are CVE matches, so "D:\MyCVe" becomes
                            // "D:\MyCVe\OnDemandReports".
                            if (m_strRootDataPath.ToUpper().EndsWith("CVE"))
                            {
                                m_strRootDataPath += "\\OnDemandReports";
                            }
                            else if (m_strRootDataPath.ToUpper().EndsWith("ONDEMANDREPORTS") && !m_strRootDataPath.ToUpper().EndsWith("CVE\\ONDEMANDREPORTS"))
                            {
                                // Example: "D:\Data\OnDemandReports" becomes
                                // "D:\Data\OnDemandReports\CVe\OnDemandReports", so the folder the
                                // user chose sits one level above the CVe folder.
                                m_strRootDataPath += "\\CVe\\OnDemandReports";
                            }
                            else
                            {
                                // Any other folder gets the full suffix. Example: "D:\Data"
                                // becomes "D:\Data\CVe\OnDemandReports". This adds 20 characters.
                                m_strRootDataPath += "\\CVe\\OnDemandReports";
                            }
                        }
                        // A changed root puts the form back into first-sign-on mode.
                        // tabCVeOnDemand_Selecting then holds the user on tab 2 until
                        // btnPreferencesConfirm_Click clears the flag.
                        if (strPrevRootDataPath != this.m_strRootDataPath)
                        {
                            this.m_bFirstTimeSignOn = true;
                            this.btnPreferencesConfirm.Enabled = true;
                        }
                        // The three subfolders sit under CVe\OnDemandReports, as at start-up.
                        this.m_strDebugLogFileDir = this.m_strRootDataPath + "\\" + "DebugLogFiles";
                        this.m_strEncryptedReportFileDir = this.m_strRootDataPath + "\\" + "EncryptedDataFiles";
                        this.m_strSourceDataEncryptedReportFileDir = this.m_strRootDataPath + "\\" + "SourceData";
                        // The debug log is pointed at the new folder before that folder is
                        // created. Folders are created in the order debug logs, encrypted files,
                        // source data.
                        dbFile.Directory = this.m_strDebugLogFileDir;
                        // If any of the three folders cannot be created, the error is shown and
                        // the form is closed. The folders later in the order are then not
                        // attempted.
                        if (!StaticUtilityFunctions.CreateADirectory(m_strDebugLogFileDir))
                        {
                            MessageBox.Show(StaticUtilityFunctions.ErrorMessage, "Directory Creation Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            // Close() does not return by itself, so the handler returns after it.
                            this.Close();
                            return;
                        }
                        if (!StaticUtilityFunctions.CreateADirectory(m_strEncryptedReportFileDir))
                        {
                            MessageBox.Show(StaticUtilityFunctions.ErrorMessage, "Directory Creation Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            this.Close();
                            return;
                        }
                        if (!StaticUtilityFunctions.CreateADirectory(this.m_strSourceDataEncryptedReportFileDir))
                        {
                            MessageBox.Show(StaticUtilityFunctions.ErrorMessage, "Directory Creation Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            this.Close();
                            return;
                        }
                        // excelInterface receives the new source and encrypted folders only after
                        // all three folders exist.
                        this.excelInterface.SourceDataDirectory = this.m_strSourceDataEncryptedReportFileDir;
                        this.excelInterface.EncryptedReportFileDir = this.m_strEncryptedReportFileDir;
                    }

                    // This checks the path after the suffix was added. Example: a 205-character
                    // selection passes the first check, but becomes 225 characters after
                    // "\CVe\OnDemandReports" is added and fails here.
                    if (m_strRootDataPath.Length > 218)
                    {
                        MessageBox.Show("Path Length [" + m_strRootDataPath + "] is longer than 218 character limit", "Maximum Path Length exceeded", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        try
                        {
                            // On that failure the fixed root C:\CVe\OnDemandReports is written to
                            // the preferences. m_strRootDataPath and the text box are not changed
                            // by this branch.
                            excelInterface.RootDataPath = "C:\\CVe\\OnDemandReports";
                            excelInterface.ExportReportDemographics();
                        }
                        catch (Exception ex)
                        {
                            MessageBox.Show("Unable to save root data path preferences file: " + ex.Message, "Export Status", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }
                    else
                    {
                        // Only a root within the limit is shown in the text box and written
                        // through excelInterface.
                        this.tbReportFilesPath.Text = this.m_strRootDataPath;
                        // excelInterface decides whether the root is on a local drive. The answer
                        // selects which localized label texts explain the storage risk.
                        this.m_bDataRootPathIsLocal = excelInterface.IsSpecifiedPathLocal(m_strRootDataPath);
                        if (this.m_bDataRootPathIsLocal)
                        {
                            lblpreferencesdatalossrisk.Text = CVeLanguages.SettingsTabLocalDriveLabel;
                            lblpreferencesnetworkdriveindicator.Text = CVeLanguages.SettingsTabNetworkStorageLabel;
                            lblpreferencesconfirm.Text = CVeLanguages.SettingsTabClickSaveLabel;
                        }
                        else
                        {
                            lblpreferencesdatalossrisk.Text = CVeLanguages.SettingsTabNetworkDriveLabel;
                            lblpreferencesnetworkdriveindicator.Text = CVeLanguages.SettingsTabAllComputersLabel;
                            lblpreferencesconfirm.Text = CVeLanguages.SettingsTabClickSaveLabel;
                        }
                        try
                        {
                            // RootDataPath must be set before ExportReportDemographics so that the
                            // exported preferences carry the new root. A failed export is reported
                            // but does not undo the path change.
                            excelInterface.RootDataPath = m_strRootDataPath;
                            excelInterface.ExportReportDemographics();
                        }
                        catch (Exception ex)
                        {
                            MessageBox.Show("Unable to save root data path preferences file: " + ex.Message, "Export Status", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Prepares one report run. It settles which email service will be used, may ask the user
        /// to configure email or to exit, and then sets the state machine to GENERATE_WAIT and
        /// starts the timer. Both Generate buttons stay disabled until the run finishes.
        /// </summary>
        private void btnGenerateReport_Click(object sender, EventArgs e)
        {
          
            btnAbout.Focus();      //remove focus from Generate Report1 or Generate Report2 button
            btnUnlockPassword.Enabled = false;
            cbXLSPDFFileType.Enabled = false;   //do not allow changes during report generation

            // Query mode always forces the encrypted report file to be emailed, and it is not
            // limited to a stored file.
            if (this.m_bAllowQueryMode)
            {
                this.m_bEmailEncryptedReportFile = true;
                this.excelInterface.MailEncryptedFile = true;
                this.m_bProcessStoredFileOnly = false;
            }

            //sets the default email notification method to local if available, otherwise defualt to gmail if available
            if(!IsGmailDefault && CVeLclEmailInfo.m_bAllUserInfoAllowed)
            {
                // The local server is pinged only when Gmail is not already the default and all
                // the local user info is present. Otherwise IsLocalEmailAvailable keeps its
                // earlier value.
                IsLocalEmailAvailable = this.excelInterface.SynchronousPingLocalEmailServer();
            }
            // The profile web server is pinged on every run. Its answer is what IsGmailAvailable
            // means from here on.
            IsGmailAvailable = this.excelInterface.PingProfileCVWebServer();
            // Example: if Gmail is not the default, the local ping fails and the web server
            // answers, then Gmail becomes the default and the client type becomes GMAIL_EMAIL for
            // the reports that follow.
            if (!IsGmailDefault && !IsLocalEmailAvailable && IsGmailAvailable)
            {
                IsGmailDefault = true;
                this.excelInterface.LocalEmailClientType = EmailStatusRetValues.GMAIL_EMAIL;
            }

            // With neither service reachable, an alert can offer to configure email or to exit.
            // Both outcomes depend on the first letter of the device ID.
            if (!IsGmailAvailable && !IsLocalEmailAvailable)
            {
                bool bShowConfigAlert = false;
                bool bClosing = false;

                // Alert user that no email service is available
                EmailConfigChoice EmailAlertForm = new EmailConfigChoice();
                // m_strDeviceID[0] throws if the device ID is empty. The alert is shown for 'O'
                // devices without O2M enabled, and for 'M' devices with the backup flag enabled.
                if (m_strDeviceID[0] == 'O' && !m_bO2MEnable)
                {
                    bShowConfigAlert = true;
                    EmailAlertForm.m_strText = CVeLanguages.EmailConfigAlertFormHelp2MainText + "\n\n\n" + CVeLanguages.EmailConfigAlertFormHelp2Item1Text + "\n" + CVeLanguages.EmailConfigAlertFormHelp2Item2Text;

                }
                else if (m_strDeviceID[0] == 'M' && this.excelInterface.MUnitPELNELINBackupEnable)
                {
                    bShowConfigAlert = true;
                    EmailAlertForm.m_strText = CVeLanguages.EmailConfigAlertFormHelp1MainText + "\n\n\n" + CVeLanguages.EmailConfigAlertFormHelp1Item1Text + "\n" + CVeLanguages.EmailConfigAlertFormHelp1Item2Text;
                }

                // The alert is shown only for those two cases. The m_bExitOnDemand and
                // m_bConfigure flags below are read from the form whether or not it was shown.
                if (bShowConfigAlert)
                {
                    EmailAlertForm.UpdateGUI();
                    EmailAlertForm.Update();
                    EmailAlertForm.ShowDialog();
                }

                // Exiting closes the form only in the same two cases that raise the alert.
                // bClosing then stops the report from starting.
                if (EmailAlertForm.m_bExitOnDemand)
                {
                    if (m_strDeviceID[0] == 'O' && !m_bO2MEnable)
                    {
                        this.Close();
                        bClosing = true;
                    }
                    else if(this.excelInterface.MUnitPELNELINBackupEnable)
                    {
                        this.Close();
                        bClosing = true;
                    }
                }
                else if (EmailAlertForm.m_bConfigure)
                {
                    
                        // If configuration is cancelled or incomplete, the form closes for an 'O'
                        // device, or while the backup flag is on, unless O2M is enabled. Otherwise
                        // the run goes ahead.
                        if (!ConfigureLocalEmailClient())
                        {
                            this.m_bSavedLocalEmailConfig = false;
                            tbSummaryStatus.Text = "Unable to detect MailServer";
                            if ((m_strDeviceID[0] == 'O' || this.excelInterface.MUnitPELNELINBackupEnable) && !m_bO2MEnable)
                            {
                                this.Close();
                                bClosing = true;
                            }
                        }
                        else
                        {

                            // After a successful configuration, the local server is pinged again.
                            // Its answer sets the client type: LOCAL_EMAIL if it answers, NO_EMAIL
                            // for an 'M' or O2M device, or the form closes for an 'O' device
                            // without O2M.
                            IsLocalEmailAvailable = this.excelInterface.SynchronousPingLocalEmailServer();
                            if (!IsLocalEmailAvailable && m_strDeviceID[0] == 'O' && !m_bO2MEnable)
                            {
                                this.Close();
                                bClosing = true;
                            }
                            else if (!IsLocalEmailAvailable && (m_strDeviceID[0] == 'M' || m_bO2MEnable))
                            {
                                tbSummaryStatus.Text = "Local Email Server not detected";
                                this.excelInterface.LocalEmailClientType = EmailStatusRetValues.NO_EMAIL;
                            }
                            else
                            {
                                tbSummaryStatus.Text = "Successfully detected Local MailServer";
                                this.excelInterface.LocalEmailClientType = EmailStatusRetValues.LOCAL_EMAIL;
                            }
                        }
                    
                    this.btnLocalEmailClientConfigure.Enabled = true; //we want user to be able to change settings again
                }
                // The alert form is disposed on every path through this block, including the paths
                // that close the main form.
                EmailAlertForm.Dispose();
                // A closing form starts no report.
                if (bClosing)
                {
                    return;
                }
            }

            // The previous states are saved before the new ones are set, so the state machine can
            // see where it came from. The probe search starts again at IDLE1.
            m_bEncryptedFileCreation = true;        //Create encrypted file
            prevOpState = currentOpState;           //save current operation state
            currentOpState = CVeODStates.GENERATE_WAIT;   //next operation state is generate_wait
            prevOpSearchState = currentOpSearchState;
            currentOpSearchState = CVeSearchConnectInterrogateStates.IDLE1;     //start CVe Probe Searching again
            // Cleanup comes before the timer starts, so the new run does not find an earlier run's
            // csv or xls worksheet.
            CleanupResourcesAfterProcessing(false);  //delete any saved csv or xls worksheet when next starting operation
            this.btnGenerateReport.Enabled  = false;   //disable and cannot start generating again until current request finished
            this.btnGenerateReport2.Enabled = false;   //disable and cannot start generating again until current request finished
            // The timer must start last, after the states and button states are set, because its
            // tick drives the state machine.
            CVeOnDemandTimer.Start();               //kick off timer to run FSM
        }

        /// <summary>
        /// Sets only the main operation state. The search state is left alone, unlike in
        /// btnGenerateReport_Click.
        /// </summary>
        private void btnRequestHelp_Click(object sender, EventArgs e)
        {
            btnAbout.Focus();      //remove focus from Request Help button 
            prevOpState = currentOpState;           //save current operation state
            currentOpState = CVeODStates.REQUEST_HELP; //next operation state is request help             
            CVeOnDemandTimer.Start();               //kick off timer to run FSM
        }
        
        /// <summary>
        /// Follows the same pattern as Request Help, with REQUEST_UNLOCK as the next state.
        /// </summary>
        private void btnRequestUnlock_Click(object sender, EventArgs e)
        {
            btnAbout.Focus();      //remove focus from Request Unlock button 
            prevOpState = currentOpState;           //save current operation state
            currentOpState = CVeODStates.REQUEST_UNLOCK; //next operation state is request unlock             
            CVeOnDemandTimer.Start();               //kick off timer to run FSM
        }

        //Receive characters on the Serial Port
        private void CVeOnDemandSerialPort_DataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            // This handler runs on the serial port's event thread and shares inputQueue with
            // ReadCOMInfo on the form's side. ReadCOMInfo also calls it directly with null
            // arguments, which works because the arguments are never read.
            int iReadCount = 0;

            // BytesToRead is a byte count, but Read fills chars after encoding, so it may return
            // fewer chars than that. Only the chars Read returns are enqueued.
            iReadCount = CVeOnDemandSerialPort.BytesToRead;
            Char[] Buf = new Char[iReadCount];
            iReadCount = CVeOnDemandSerialPort.Read(Buf, 0, iReadCount);
            for (int i = 0; i < iReadCount; i++)
            {
                inputQueue.Enqueue(Buf[i]);
            }
        }

        /*********************** Comm Port Buffer Handling ******************/
        //Characters read on serial port are passed to the app via the queue
        //from the CVeOnDemandSerialPort_DataReceived() thread.
        //Using sychronous I/O to request and wait for response
        public int ReadCOMInfo(ref Char[] Buf, int offset, int byteCount, int iReadTimeOut, out bool IsTimeout)
        {
            // Copies up to byteCount queued characters into Buf starting at offset. It loops until
            // that many have arrived or iReadTimeOut milliseconds have passed, and returns how
            // many it copied. Buf must have room for offset plus byteCount characters.
            int iReadCount = 0;
            bool Done = false;
            long iElapsed = 0;

            // DateTime.Now is read on every pass, so the wait is measured in wall-clock time from
            // this point.
            DateTime iStart = DateTime.Now;

            do
            {
                // Where DataReceived is never raised (Mono), what the port holds is queued here.
                if (inputQueue.Count == 0 && CVeOnDemandSerialPort.BytesToRead > 0) { CVeOnDemandSerialPort_DataReceived(null, null); }
                // The inner loop copies at least one character and then stops when the queue
                // empties or byteCount is reached. Characters beyond byteCount stay queued for the
                // next call.
                if (inputQueue.Count > 0)
                {
                    do
                    {
                        Buf[offset++] = (char)inputQueue.Dequeue();
                        iReadCount++;
                    } while (inputQueue.Count > 0 && iReadCount < byteCount);
                }

                if (iReadCount == byteCount)
                {
                    Done = true;
                }
                DateTime iNow = DateTime.Now;
                TimeSpan ts = iNow.Subtract(iStart);

                // Adds the millisecond, second, minute and hour parts of the span. Example: 1 min
                // 2.5 s gives 500 + 2000 + 60000 = 62500. Any whole days in the span are not
                // added.
                iElapsed = ts.Milliseconds + ts.Seconds * 1000 + ts.Minutes * 60 * 1000 + ts.Hours * 60 * 60 * 1000;

                if (iElapsed > iReadTimeOut || iReadCount == byteCount)
                {
                    Done = true;
                }

            } while (!Done);

            // Timeout is judged only on elapsed time. If the last pass both filled byteCount and
            // ran past iReadTimeOut, IsTimeout is true even though the full count was returned.
            if (iElapsed > iReadTimeOut)
            {
                IsTimeout = true;
            }
            else
            {
                IsTimeout = false;
            }

            // The count can be less than byteCount when the time runs out, so callers should check
            // the count as well as IsTimeout.
            return iReadCount;
        }

        /// <summary>
        /// Shows the pass-code dialog and applies what it returns. With the monitor target, the
        /// device ID is added to the O2M allow list. Otherwise the unlocked field values are copied
        /// onto the form when the pass code's device ID matches the attached device.
        /// </summary>
        private void btnUnlockPassword_Click(object sender, System.EventArgs e)
        {
            btnAbout.Focus();      //remove focus from Enter Unlock Code button 
            PELNELINPasswordEntryForm dlgpassword = new PELNELINPasswordEntryForm();

            DialogResult drstatus = dlgpassword.ShowDialog();

            // A refused pass code closes the dialog with No; the form's ErrorMessage says why.
            if (drstatus == DialogResult.No)
            {
                MessageBox.Show(dlgpassword.ErrorMessage, "Pass Code Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            // Results other than OK and No, such as Cancel, change nothing.
            if (drstatus == DialogResult.OK)
            {
                string tmp_string = dlgpassword.PELNELINPassWrd;
                // For this target, the device ID is only added to the allowed list. No form fields
                // are touched.
                if (dlgpassword.O2MTarget == "CVeOnDemandMonitor")
                {
                    // If m_lstO2MDeviceID is null, a monitor pass code is accepted silently
                    // without any change.
                    if (m_lstO2MDeviceID != null)
                    {
                        // PELNELINDeviceID[0] throws if the dialog returns an empty device ID.
                        if (dlgpassword.PELNELINDeviceID[0] != 'O')
                        {
                            MessageBox.Show("Error: Only Device IDs beginning with \"O\" are allowed", "Device ID Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return;
                        }

                        // An ID already in the list is neither added again nor exported again. A
                        // new ID is passed to excelInterface and saved at once.
                        if (!m_lstO2MDeviceID.Contains(dlgpassword.PELNELINDeviceID))
                        {
                            m_lstO2MDeviceID.Add(dlgpassword.PELNELINDeviceID);
                            excelInterface.O2MAllowedDeviceIDs = m_lstO2MDeviceID;
                            if (!excelInterface.ExportReportDemographics())
                            {
                                MessageBox.Show(excelInterface.ErrorMessage, "Report Demographics Export Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                return;
                            }
                        }
                    }
                }
                else
                {
                    // The comparison is exact and case-sensitive. Only a pass code made for the
                    // attached device changes the fields.
                    if (dlgpassword.PELNELINDeviceID == this.m_strDeviceID)
                    {
                        // Each non-empty field from the pass code replaces its text box and sets
                        // that field's data-lock flag. The flag value differs by field: mold ID,
                        // customer and part name set false, and the other fields set true.
                        if (dlgpassword.PELNELINToolID != string.Empty)
                        {
                            this.tbMoldID.Text = dlgpassword.PELNELINToolID.Trim();
                            this.m_bDataLockMoldIDFlag = false;
                        }
                        if (dlgpassword.PELNELINCustomerName != string.Empty)
                        {
                            this.tbCustomer.Text = dlgpassword.PELNELINCustomerName;
                            this.m_bDataLockCustomerNameFlag = false;
                        }
                        if (dlgpassword.PELNELINInitialPMPoint != string.Empty)
                        {
                            this.tbMaintenaceRequirement.Text = dlgpassword.PELNELINInitialPMPoint;
                            this.m_bDataLockMaintenanceRequirementFlag = true;
                        }
                        if (dlgpassword.PELNELINPartName != string.Empty)
                        {
                            this.tbPartName.Text = dlgpassword.PELNELINPartName;
                            this.m_bDataLockPartNameFlag = false;
                        }
                        if (dlgpassword.PELNELINProgramName != string.Empty)
                        {
                            this.tbProgramName.Text = dlgpassword.PELNELINProgramName;
                            this.m_bDataLockProgramNameFlag = true;
                        }
                        if (dlgpassword.PELNELINTargetActivity != string.Empty)
                        {
                            this.tbTargetActivity.Text = dlgpassword.PELNELINTargetActivity;
                            this.m_bDataLockTargetActivityFlag = true;
                        }
                        if (dlgpassword.PELNELINTargetCycles != string.Empty)
                        {
                            this.tbTargetCycleTime.Text = dlgpassword.PELNELINTargetCycles;
                            this.m_bDataLockTargetCycleTimeFlag = true;
                        }
                        if (dlgpassword.PELNELINTargetPMInterval != string.Empty)
                        {
                            this.tbMaintenanceInterval.Text = dlgpassword.PELNELINTargetPMInterval;
                            this.m_bDataLockMaintenanceIntervalFlag = true;
                        }
                        if (dlgpassword.PELNELINStartingCycleCount != string.Empty)
                        {
                            String tmpString8;
                            // "{0,8}" pads on the left to at least 8 chars. For example, "1234"
                            // becomes "    1234". CopyTo takes exactly 8 chars, so a count longer
                            // than 8 is refused rather than cut.
                            if (dlgpassword.PELNELINStartingCycleCount.Length > 8)
                            {
                                m_strErrorString = "ERROR: Pass Code starting cycle count is longer than 8 characters";
                                MessageBox.Show(m_strErrorString, "Pass Code Starting Cycle Count Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                this.m_bUpdateStartingCyclesCount = false;
                            }
                            else
                            {
                                tmpString8 = String.Format("{0,8}", dlgpassword.PELNELINStartingCycleCount);
                                tmpString8.CopyTo(0, CVeDeviceInfo.StartingCycleCount, 0, 8);
                                this.m_bUpdateStartingCyclesCount = true;
                            }
                        }
                        else
                        {
                            // With no starting count in the pass code, no starting-count update is
                            // flagged.
                            this.m_bUpdateStartingCyclesCount = false;
                        }
                        // After a successful apply, the view returns to the first tab.
                        this.tabCVeOnDemand.SelectTab(0);
                    }
                    else
                    {
                        // A mismatch is written to the debug log as well as shown, and no field is
                        // changed.
                        m_strErrorString = "ERROR: Pass Code Device ID doesn't match attached device";
                        this.dbFile.AddMessage(m_strErrorString);
                        MessageBox.Show(m_strErrorString, "Pass Code Device ID Match Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }
        }

        /// <summary>
        /// Runs before a tab change takes effect. In first-sign-on mode it keeps the user on tab 2.
        /// On the reports tab it refreshes both file pickers from disk.
        /// </summary>
        private void tabCVeOnDemand_Selecting(object sender, TabControlCancelEventArgs e)
        {
            // Until preferences are confirmed, every tab change is sent back to tab 2. A
            // selection of another tab is cancelled through e.
            if (m_bFirstTimeSignOn)
            {
                e.Cancel = (e.TabPageIndex != 2);
                tabCVeOnDemand.SelectTab(2);
                return;
            }

            // Both ignore flags are set to true before the two combo boxes are cleared and
            // refilled.
            if (e.TabPageIndex == 4)            //Reports tab
            {
                m_bIgnoreExcelReportIndexSelectEvent  = true;
                m_bIgnoreEncryptedReportIndexSelectEvent = true;
                //Get list of encrypted data files based on device ID
                List<FileInfo> lstEncryptedFI = new List<FileInfo>();
                List<string> patternList = new List<string>();
                lstEncryptedFI.Clear();
                patternList.Add("*.enc");
                // Only .enc files in the encrypted folder are listed, chosen by the helper from
                // the device ID. On a scan error the method returns before either combo box is
                // touched.
                if (!StaticUtilityFunctions.GetListMostRecentEncryptedFilesFromDeviceID(m_strEncryptedReportFileDir, patternList, ref lstEncryptedFI))
                {
                    MessageBox.Show(StaticUtilityFunctions.ErrorMessage, "Scan most recent files error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                // The list is cleared and rebuilt on each visit, so files added since the last
                // visit appear.
                cmbEncryptedReportSelect.ResetText();
                cmbEncryptedReportSelect.Items.Clear();
                if (lstEncryptedFI.Count > 0)
                {
                    foreach (FileInfo fi in lstEncryptedFI)
                    {
                        cmbEncryptedReportSelect.Items.Add((object)fi.Name);
                    }
                    // The first entry in the list the helper returns is preselected. With no
                    // files, the placeholder text is shown instead.
                    cmbEncryptedReportSelect.Text = (string)cmbEncryptedReportSelect.Items[0];
                }
                else
                {
                    cmbEncryptedReportSelect.Text = "No Files Found";
                }

                //Decrypted Excel Files
                patternList.Clear();
                patternList.Add("*.xls");
                patternList.Add("*.pdf");
                lstEncryptedFI.Clear();
                // The same list object is reused for the second scan after Clear. It now gathers
                // .xls and .pdf files under the whole root tree, with the ReportBackup folder
                // passed to the helper.
                string dirName = "ReportBackup";    //Check Excel Report Backup Directory
                if (!StaticUtilityFunctions.MostRecentFilesInDirectoryTree(m_strRootDataPath, patternList, true, ref lstEncryptedFI, dirName))
                {
                    MessageBox.Show(StaticUtilityFunctions.ErrorMessage, "Scan most recent files error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                cmbSelectExcelReportFile.ResetText();
                cmbSelectExcelReportFile.Items.Clear();


                if (lstEncryptedFI.Count > 0)
                {
                    foreach (FileInfo fi in lstEncryptedFI)
                    {
                        cmbSelectExcelReportFile.Items.Add((object)fi.Name);
                    }
                    cmbSelectExcelReportFile.Text = (string)cmbSelectExcelReportFile.Items[0];
                }
                else
                {
                    cmbSelectExcelReportFile.Text = "No Files Found";
                }
            }  
        }

        /// <summary>
        /// Ends first-sign-on mode. Tabs become free to select, the prompt is cleared, both Get
        /// Data buttons are enabled, and the view returns to tab 0.
        /// </summary>
        private void btnPreferencesConfirm_Click(object sender, EventArgs e)
        {
            this.m_bFirstTimeSignOn = false;
            this.lblpreferencesconfirm.Text = "";   //dont need instructions anymore
            this.btnPreferencesConfirm.Enabled = false;

            //it is okay to start reading data now
            this.btnGetCVeData.Enabled  = true;
            this.btnGetCVeData2.Enabled = true;
            this.tbSummaryStatus.Text   = CVeLanguages.GenericStrings[1];
            this.tabCVeOnDemand.SelectTab(0);
        }
        /// <summary>
        /// Loads the local email settings into CVeLclEmailInfo and the query-mode flag. It prefers
        /// the plain LocalEmailClientConfiguration.xml and falls back to the encrypted ...X.xml. A
        /// plain file that is read is saved again encrypted and then deleted. Returns true when a
        /// file was read and parsed.
        /// </summary>
        private bool ImportLocalEmailClientConfiguration()
        {
            string sFilename = String.Empty;
            bool GeneratedX = false;


            // Without a working directory no file name can be built, so nothing is loaded.
            if(m_strWorkingDirectory == string.Empty)
            {
                MessageBox.Show("Cannot find Report Demographics File...No Application directory found");
                return false;
            }
            sFilename = m_strWorkingDirectory + "\\" + "LocalEmailClientConfiguration.xml";

            FileInfo fiLocalEmailClientConfiguration;
            try
            {
                fiLocalEmailClientConfiguration = new FileInfo(sFilename);
            }

            catch (Exception ex)
            {
                MessageBox.Show("FileInfo Error: " + ex.Message);
                return false;
            }
            
            // If neither file exists, an encrypted file is written from whatever CVeLclEmailInfo
            // holds now, and false is returned. ConfigureLocalEmailClient then shows blank
            // defaults.
            if (!fiLocalEmailClientConfiguration.Exists)
            {
                string tmp_sFilename = m_strWorkingDirectory + "\\" + "LocalEmailClientConfigurationX.xml";
                fiLocalEmailClientConfiguration = new FileInfo(tmp_sFilename);
                if (!fiLocalEmailClientConfiguration.Exists)
                {
                    this.ExportLocalEmailClientConfiguration();
                    return false;
                }
                GeneratedX = true;
            }
            else
            {
                GeneratedX = false;
            }
 

            XmlTextReader textReader;
            try
            {
                // Setting XmlResolver to null stops the reader from fetching any external resource
                // that the file refers to.
                textReader = new XmlTextReader(fiLocalEmailClientConfiguration.FullName);
                textReader.XmlResolver = null;
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error instantiating XML Text Reader: " + ex.Message);
                return false;
            }

            string currentTag = string.Empty;
            try
            {
                // Each element name is remembered in currentTag, and the text node that follows is
                // assigned by that name. Unknown tags are ignored, and a tag that appears twice is
                // assigned twice, with the last value kept.
                while (textReader.Read())
                {
                    XmlNodeType nType = textReader.NodeType;

                    switch (nType)
                    {
                        case XmlNodeType.Element:
                            {
                                currentTag = textReader.Name;
                                break;
                            }
                        case XmlNodeType.Text:
                            {
                                // GeneratedX records which file was opened. Values from the X file
                                // are decrypted with cypherKey, and values from the plain file are
                                // taken as written.
                                if (GeneratedX)
                                {
                                    if (currentTag == "LocalEmailAddress")
                                    {
                                        CVeLclEmailInfo.m_strSenderEmailAddr = EncrpytionFilter.Decrypt(textReader.Value, cypherKey);
                                    }
                                    else if (currentTag == "UserPassword")
                                    {
                                        CVeLclEmailInfo.m_strPassword = EncrpytionFilter.Decrypt(textReader.Value, cypherKey);
                                    }
                                    else if (currentTag == "UserName")
                                    {
                                        CVeLclEmailInfo.m_strUserName = EncrpytionFilter.Decrypt(textReader.Value, cypherKey);
                                    }
                                    else if (currentTag == "ServerName")
                                    {
                                        CVeLclEmailInfo.m_strServerName = EncrpytionFilter.Decrypt(textReader.Value, cypherKey);
                                    }
                                    else if (currentTag == "PortNumber")
                                    {
                                        // Int32.Parse throws on a value that is not a number. The
                                        // catch below then reports a parse error, and the values
                                        // assigned before that stay in CVeLclEmailInfo.
                                        CVeLclEmailInfo.m_iPortNumber = Int32.Parse(EncrpytionFilter.Decrypt(textReader.Value, cypherKey));
                                    }
                                    else if (currentTag == "SSL")
                                    {
                                        // Only the exact text "true" turns SSL on. "True" or "1"
                                        // both turn it off.
                                        CVeLclEmailInfo.SSL = (EncrpytionFilter.Decrypt(textReader.Value, cypherKey) == "true") ? true : false;
                                    }
                                    else if(currentTag == "AllowQueryMode")
                                    {
                                        // The query-mode flag is copied to excelInterface at once,
                                        // so the two never disagree after a load.
                                        this.m_bAllowQueryMode = (EncrpytionFilter.Decrypt(textReader.Value, cypherKey) == "true")? true:false;
                                        this.excelInterface.AllowQueryMode = this.m_bAllowQueryMode;
                                    }
                                }
                                else
                                {
                                    if (currentTag == "LocalEmailAddress")
                                    {
                                        CVeLclEmailInfo.m_strSenderEmailAddr = textReader.Value;
                                    }
                                    else if (currentTag == "UserPassword")
                                    {
                                        CVeLclEmailInfo.m_strPassword = textReader.Value;
                                    }
                                    else if (currentTag == "UserName")
                                    {
                                        CVeLclEmailInfo.m_strUserName = textReader.Value;
                                    }
                                    else if (currentTag == "ServerName")
                                    {
                                        CVeLclEmailInfo.m_strServerName = textReader.Value;
                                    }
                                    else if (currentTag == "PortNumber")
                                    {
                                        CVeLclEmailInfo.m_iPortNumber = Int32.Parse(textReader.Value);
                                    }
                                    else if (currentTag == "SSL")
                                    {
                                        CVeLclEmailInfo.SSL = (textReader.Value == "true") ? true : false;
                                    }
                                    else if (currentTag == "AllowQueryMode")
                                    {
                                        this.m_bAllowQueryMode = (textReader.Value == "true") ? true : false;
                                        this.excelInterface.AllowQueryMode = this.m_bAllowQueryMode;
                                    }
                                }
                                break;
                            }
                    }
                }
            }
            catch (Exception e)
            {
                // On any parse error the reader is closed and false is returned. The flag for
                // complete user info is not recomputed.
                MessageBox.Show("XML parsing error: " + e.Message);
                textReader.Close();
                return false;
            }
            // The flag is true only when the four user fields just loaded are all non-blank.
            CVeLclEmailInfo.m_bAllUserInfoAllowed = this.IsLocalEmailConfigured();
            textReader.Close();


            // Query mode leaves the file-type box unchecked, and any other mode checks it.
            cbXLSPDFFileType.CheckState = m_bAllowQueryMode ? CheckState.Unchecked : CheckState.Checked ;

            try
            {
                // The plain file is deleted only after the encrypted copy is saved. If saving
                // fails, the plain file stays and is read again next time.
                if (!GeneratedX)
                {
                    if (ExportLocalEmailClientConfiguration())
                    {
                        System.IO.File.Delete(sFilename);           //delete the unencrypted xml file
                    }
                }
            }
            catch (Exception ex)
            {
                // The settings were read and saved encrypted; only the clear text file is left.
                m_strErrorString = ex.Message;
            }
            return true;
        }

         /// <summary>
         /// Returns true only when the sender address, user name, password and server name are all
         /// non-blank after Trim. Port and SSL are not checked. Trim throws if any of the four is
         /// null.
         /// </summary>
         private bool IsLocalEmailConfigured()
         {
             bool IsEmail = (CVeLclEmailInfo.m_strSenderEmailAddr.Trim() == string.Empty);
             bool IsUserName = (CVeLclEmailInfo.m_strUserName.Trim() == string.Empty);
             bool IsPassword = (CVeLclEmailInfo.m_strPassword.Trim() == string.Empty);
             bool IsServerName = (CVeLclEmailInfo.m_strServerName.Trim() == string.Empty);
             return (!IsEmail && !IsUserName && !IsPassword && !IsServerName);
         }

         /// <summary>
         /// Writes the seven local email settings, each encrypted with cypherKey, as child elements
         /// of one root element in LocalEmailClientConfigurationX.xml. The element names match the
         /// tags that ImportLocalEmailClientConfiguration reads.
         /// </summary>
         private bool ExportLocalEmailClientConfiguration()
         {
             string sFilename = string.Empty;
             XmlDocument LocalEmailClientConfigurationDoc = new XmlDocument();

             XmlDeclaration DeclarationNode = LocalEmailClientConfigurationDoc.CreateXmlDeclaration("1.0", "utf-8", null);
             XmlElement LocalEmailClientConfigurationNode = LocalEmailClientConfigurationDoc.CreateElement("CVeODemandLocalEmailClientConfiguration");

             // The declaration is inserted while DocumentElement is still null, so it becomes the
             // first node, and the root element is appended after it.
             LocalEmailClientConfigurationDoc.InsertBefore(DeclarationNode, LocalEmailClientConfigurationDoc.DocumentElement);
             LocalEmailClientConfigurationDoc.AppendChild(LocalEmailClientConfigurationNode);

             XmlElement LocalEmailAddress = LocalEmailClientConfigurationDoc.CreateElement("LocalEmailAddress");
             XmlElement UserPassword = LocalEmailClientConfigurationDoc.CreateElement("UserPassword");
             XmlElement UserName = LocalEmailClientConfigurationDoc.CreateElement("UserName");
             XmlElement ServerName = LocalEmailClientConfigurationDoc.CreateElement("ServerName");
             XmlElement PortNumber = LocalEmailClientConfigurationDoc.CreateElement("PortNumber");
             XmlElement SSLConnection = LocalEmailClientConfigurationDoc.CreateElement("SSL");
             XmlElement AllowQueryModeConnection = LocalEmailClientConfigurationDoc.CreateElement("AllowQueryMode");

             XmlText LocalEmailAddressText = LocalEmailClientConfigurationDoc.CreateTextNode(EncrpytionFilter.Encrypt(CVeLclEmailInfo.m_strSenderEmailAddr, cypherKey));
             XmlText UserPasswordText = LocalEmailClientConfigurationDoc.CreateTextNode(EncrpytionFilter.Encrypt(CVeLclEmailInfo.m_strPassword, cypherKey));
             XmlText UserNameText = LocalEmailClientConfigurationDoc.CreateTextNode(EncrpytionFilter.Encrypt(CVeLclEmailInfo.m_strUserName, cypherKey));
             XmlText ServerNameText = LocalEmailClientConfigurationDoc.CreateTextNode(EncrpytionFilter.Encrypt(CVeLclEmailInfo.m_strServerName, cypherKey));
             XmlText PortNumberText = LocalEmailClientConfigurationDoc.CreateTextNode(EncrpytionFilter.Encrypt(CVeLclEmailInfo.m_iPortNumber.ToString(), cypherKey));

             // sFilename is reused as scratch space for the "true" or "false" text before it holds
             // the file name. These are the exact strings the import compares against.
             sFilename = CVeLclEmailInfo.SSL ? "true" : "false";
             XmlText SSLConnectionText = LocalEmailClientConfigurationDoc.CreateTextNode(EncrpytionFilter.Encrypt(sFilename, cypherKey));

             sFilename = m_bAllowQueryMode ? "true" : "false";
             XmlText AllowQueryModeText = LocalEmailClientConfigurationDoc.CreateTextNode(EncrpytionFilter.Encrypt(sFilename, cypherKey));

             LocalEmailAddress.AppendChild(LocalEmailAddressText);
             UserPassword.AppendChild(UserPasswordText);
             UserName.AppendChild(UserNameText);
             ServerName.AppendChild(ServerNameText);
             PortNumber.AppendChild(PortNumberText);
             SSLConnection.AppendChild(SSLConnectionText);
             AllowQueryModeConnection.AppendChild(AllowQueryModeText);

             LocalEmailClientConfigurationNode.AppendChild(LocalEmailAddress);
             LocalEmailClientConfigurationNode.AppendChild(UserPassword);
             LocalEmailClientConfigurationNode.AppendChild(UserName);
             LocalEmailClientConfigurationNode.AppendChild(ServerName);
             LocalEmailClientConfigurationNode.AppendChild(PortNumber);
             LocalEmailClientConfigurationNode.AppendChild(SSLConnection);
             LocalEmailClientConfigurationNode.AppendChild(AllowQueryModeConnection);




             sFilename = m_strWorkingDirectory + "\\" + "LocalEmailClientConfigurationX.xml";  //encrypted data and x at end        
             int iRetry = 0;
             bool GoodSave = false;
             // Each failed save waits 500 ms and tries again, for at most 10 attempts, which is
             // about 5 seconds of waiting. The last exception message is kept in m_strErrorString.
             do
             {
                 try
                 {
                     LocalEmailClientConfigurationDoc.Save(sFilename);
                     GoodSave = true;
                 }
                 catch (Exception ex )
                 {
                     m_strErrorString = ex.Message;
                     iRetry++;
                     Thread.Sleep(500);                      //wait one-half second before trying again
                 }

             } while (!GoodSave && iRetry < 10);

             // iRetry reaches 10 only when every attempt failed, so the warning and the false
             // result mean no file was written.
             if (iRetry >= 10)
             {
                 MessageBox.Show(m_strErrorString, "File Save Warning after more than 10 retries", MessageBoxButtons.OK, MessageBoxIcon.Error);
                 return false;
             }
             return true;
         }

         /// <summary>
         /// Shows the email configuration dialog, filled from the saved settings or from defaults.
         /// On OK the values are copied into CVeLclEmailInfo and excelInterface, the Gmail or local
         /// client type is chosen, and both settings files are saved. Returns true only for OK with
         /// all user info complete.
         /// </summary>
         private bool ConfigureLocalEmailClient()
         {

             // The Gmail choice in the dialog is offered only when the profile web server answers
             // at this moment.
             this.IsGmailAvailable = this.excelInterface.PingProfileCVWebServer();
             LocalEmailClientShortConfigForm LocalEmailClientConfigForm = new LocalEmailClientShortConfigForm();
             LocalEmailClientConfigForm.m_bEnablePELNELINGmailChoice = this.IsGmailAvailable;
             LocalEmailClientConfigForm.m_bUsePELNELINGmail = this.IsGmailDefault;
             // With excelInterface null, false is returned before any settings are read.
             if(this.excelInterface == null)
             {
                 MessageBox.Show("Class \"ExcelInterface\" does not exist", "Null Class Object Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                 return false;
             }
             LocalEmailClientConfigForm.m_bMUnitPELNELINBackupEnable = this.excelInterface.MUnitPELNELINBackupEnable;

             // A failed or missing load fills the dialog with blank fields and port 25, and leaves
             // SSL as the dialog has it.
             if (!this.ImportLocalEmailClientConfiguration())
             {
                 LocalEmailClientConfigForm.m_strEmailAddress = string.Empty;
                 LocalEmailClientConfigForm.m_strEmailPassword = string.Empty;
                 LocalEmailClientConfigForm.m_strExchangeServerName = string.Empty;
                 LocalEmailClientConfigForm.m_strPortNumber = "25";
                 LocalEmailClientConfigForm.m_strUserName = string.Empty;
                 LocalEmailClientConfigForm.UpdateGUI();

             }
             else
             {

                 LocalEmailClientConfigForm.m_strEmailAddress = CVeLclEmailInfo.m_strSenderEmailAddr;
                 LocalEmailClientConfigForm.m_strEmailPassword = CVeLclEmailInfo.m_strPassword;
                 LocalEmailClientConfigForm.m_strExchangeServerName = CVeLclEmailInfo.m_strServerName;
                 LocalEmailClientConfigForm.m_strPortNumber = CVeLclEmailInfo.m_iPortNumber.ToString();
                 LocalEmailClientConfigForm.m_strUserName = CVeLclEmailInfo.m_strUserName;
                 LocalEmailClientConfigForm.m_bUseSecureSocketsConnection = CVeLclEmailInfo.SSL;

                 LocalEmailClientConfigForm.UpdateGUI();
             }

             // Cancelling disposes the dialog and returns false, so no setting changes.
             DialogResult drstatus = LocalEmailClientConfigForm.ShowDialog();
             if (drstatus == DialogResult.OK)
             {
                 CVeLclEmailInfo.m_strSenderEmailAddr = LocalEmailClientConfigForm.m_strEmailAddress;
                 CVeLclEmailInfo.m_strPassword = LocalEmailClientConfigForm.m_strEmailPassword;
                 CVeLclEmailInfo.m_strServerName = LocalEmailClientConfigForm.m_strExchangeServerName;
                 // Int32.Parse throws if the dialog returns a port that is not a number, before
                 // any excelInterface value is updated.
                 CVeLclEmailInfo.m_iPortNumber = Int32.Parse(LocalEmailClientConfigForm.m_strPortNumber);
                 CVeLclEmailInfo.m_strUserName = LocalEmailClientConfigForm.m_strUserName;
                 CVeLclEmailInfo.SSL = LocalEmailClientConfigForm.m_bUseSecureSocketsConnection;
                 // The dialog decides whether the user info counts as complete. That flag sets the
                 // return value below and gates the local ping in btnGenerateReport_Click.
                 CVeLclEmailInfo.m_bAllUserInfoAllowed = LocalEmailClientConfigForm.m_bUserEmailConfigured;

                 this.excelInterface.localEmailSourceEmailAddress = CVeLclEmailInfo.m_strSenderEmailAddr;
                 this.excelInterface.localEmailPassword = CVeLclEmailInfo.m_strPassword;
                 this.excelInterface.localEmailSMTPServerHostName = CVeLclEmailInfo.m_strServerName;
                 this.excelInterface.localEmailSMTPServerPortNumber = CVeLclEmailInfo.m_iPortNumber.ToString();
                 this.excelInterface.localEmailUserName = CVeLclEmailInfo.m_strUserName;
                 this.excelInterface.localEmailSSL = CVeLclEmailInfo.SSL;

                 // The dialog's Gmail choice sets both the client type and IsGmailDefault.
                 // IsGmailDefault then stops btnGenerateReport_Click from pinging the local
                 // server.
                 if(LocalEmailClientConfigForm.m_bUsePELNELINGmail)
                 {
                     this.excelInterface.LocalEmailClientType = EmailStatusRetValues.GMAIL_EMAIL;
                     this.IsGmailDefault = true;
                 }
                 else
                 {
                     this.excelInterface.LocalEmailClientType = EmailStatusRetValues.LOCAL_EMAIL;
                     this.IsGmailDefault = false;
                 }

                 this.excelInterface.MUnitPELNELINBackupEnable = LocalEmailClientConfigForm.m_bMUnitPELNELINBackupEnable;
                 LocalEmailClientConfigForm.Dispose();

                 // The email settings file and the report demographics are both written before the
                 // method returns, whatever the completeness flag.
                 this.ExportLocalEmailClientConfiguration();
                 this.excelInterface.ExportReportDemographics();

                 // Set on every OK, even when false is returned because the user info is
                 // incomplete.
                 this.m_bSavedLocalEmailConfig = true; //grey out state change button until Generate is clicked

                 // An OK with incomplete user info still returns false. btnGenerateReport_Click
                 // treats that the same as a failed configuration.
                 if(!CVeLclEmailInfo.m_bAllUserInfoAllowed)
                 {
                     return false;
                 }

             }
             else
             {
                 LocalEmailClientConfigForm.Dispose();
                 return false;
             }
             return true;
         }

         /// <summary>
         /// The return value is ignored here. The dialog's changes have already been applied and
         /// saved inside ConfigureLocalEmailClient.
         /// </summary>
         private void btnLocalEmailClientConfigure_Click(object sender, EventArgs e)
         {
             btnAbout.Focus();      //remove focus from button 
             this.ConfigureLocalEmailClient();
         }

         /// <summary>
         /// Switches the language only while the state machine is idle in DO_NOTHING, so no running
         /// operation sees its text change.
         /// </summary>
         private void EnglishLanguageFlag_Click(object sender, EventArgs e)
         {
             if (currentOpState == CVeODStates.DO_NOTHING)
             {
                 List<CVeLanguages.FlagData> tmpFlagData = new List<CVeLanguages.FlagData>();
                 tmpFlagData = CVeLanguages.GetFlagData;

                 // Entry 0 of the flag list is used, guarded by Count. The order is language
                 // update, GUI refresh, report language, then save.
                 if (tmpFlagData.Count > 0)
                 {
                     CVeLanguages.UpdateLanguage(tmpFlagData[0].m_strLanguageName);
                     this.RefreshGUI(tmpFlagData[0].m_strLanguageName);
                     this.excelInterface.ReportLanguage = tmpFlagData[0].m_strLanguageName;
                     this.excelInterface.ExportReportDemographics();
                 }
             }
         }

         /// <summary>
         /// Works like the English handler but uses entry 1, so the list needs at least two
         /// entries.
         /// </summary>
         private void SpanishLanguageFlag_Click(object sender, EventArgs e)
         {
             if (currentOpState == CVeODStates.DO_NOTHING)
             {
                 List<CVeLanguages.FlagData> tmpFlagData = new List<CVeLanguages.FlagData>();
                 tmpFlagData = CVeLanguages.GetFlagData;

                 if (tmpFlagData.Count > 1)
                 {
                     CVeLanguages.UpdateLanguage(tmpFlagData[1].m_strLanguageName);
                     this.RefreshGUI(tmpFlagData[1].m_strLanguageName);
                     this.excelInterface.ReportLanguage = tmpFlagData[1].m_strLanguageName;
                     this.excelInterface.ExportReportDemographics();
                 }
             }
         }
        #endregion
}
}
