/*
 * Runs the application as one timer-driven state machine: each tick stops CVeOnDemandTimer,
 * performs the step for currentOpState, sets the next state and usually restarts the timer.
 * Startup passes from IDLE through registry and password checks. Data retrieval runs a nested
 * machine on currentOpSearchState that finds the serial device, unlocks it, reads its summary,
 * custom data and session dump, and hands the dump to excelInterface through parseSessionData.
 * Report generation picks an email route, pushes fields into excelInterface, drives the workbook
 * steps and emails, and ends in END_TASK. INTERNET_CHECK_POST branches on prevOpState, and
 * DO_NOTHING leaves the timer stopped.
 */
using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Windows.Forms;
using System.IO;
using System.Threading;
using System.Globalization;
using System.Diagnostics;
using System.Net.Mail;
using System.Drawing;
using System.Security.Principal;

namespace VisualStudio2010CVeOnDemand
{
    public partial class CVeOnDemandMainForm : Form
    {
        /// <summary>
        /// Each call handles exactly one state and returns. Every handled case restarts the timer
        /// before it leaves, except DO_NOTHING and the two UPDATE_MOLD_DATA cases at the end, so
        /// entering one of those stops the ticking. Long work is split across states so the form
        /// can repaint between ticks, and values needed later are kept in fields such as tempStr,
        /// inbuffer, CVeDeviceInfo and CVeReportInfo rather than in locals.
        /// </summary>
        private void CVeOnDemandTimer_Tick(object sender, EventArgs e)
        {
            // Stopping first keeps a second tick from entering this handler while the current step
            // blocks on serial reads or Thread.Sleep, or while a modal dialog runs its own message
            // loop; without it the same state could run twice at once.
            CVeOnDemandTimer.Stop();

            switch (currentOpState)
            {
                // First state after start-up. If bProcessingFiles is false it jumps straight to
                // INTERNET_CHECK_POST and does not pass through INTERNET_CHECK; otherwise it waits
                // for the file work to finish.
                case CVeODStates.IDLE:
                    {
                        // bProcessingFiles true means file processing is still running, so the
                        // registry and password checks are held back until it clears.
                        if (bProcessingFiles == false)
                        {
                            CVeprogressBar.Style = ProgressBarStyle.Continuous;
                            // prevOpState must be IDLE when INTERNET_CHECK_POST runs, because that
                            // state only runs the installation and password checks for prevOpState
                            // == IDLE.
                            prevOpState = currentOpState;
                            currentOpState = CVeODStates.INTERNET_CHECK_POST;

                        }
                        else
                        {
                            tbSummaryStatus.Text = "Updating Reports File System...";
                            // Marquee style animates without a Value, since there is no known
                            // amount of file work to show as a fraction.
                            CVeprogressBar.Style = ProgressBarStyle.Marquee;
                            // Speed is the delay between marquee updates, in milliseconds.
                            CVeprogressBar.MarqueeAnimationSpeed = 20;
                            prevOpState = currentOpState;
                            currentOpState = CVeODStates.WAIT_FOR_OLD_FILE_PROCESSING;
                        }
                        // Restarted on both branches, so the next tick runs either
                        // INTERNET_CHECK_POST or the waiting state.
                        CVeOnDemandTimer.Start();
                    }
                    break;
                // Polls bProcessingFiles once per tick; the timer is restarted whether or not the
                // flag has cleared, so this state repeats until it does.
                case CVeODStates.WAIT_FOR_OLD_FILE_PROCESSING:
                    {
                        if (bProcessingFiles == false)
                        {
                            tbSummaryStatus.Text = "Updating Reports File System...";
                            // The bar goes back to Continuous style once the pending file work has
                            // finished.
                            CVeprogressBar.Style = ProgressBarStyle.Continuous;
                            prevOpState = currentOpState;
                            // Returns to IDLE instead of going to INTERNET_CHECK_POST directly:
                            // IDLE then sets prevOpState to IDLE, which POST requires. Going
                            // straight to POST would leave prevOpState at
                            // WAIT_FOR_OLD_FILE_PROCESSING, and POST would skip the registry
                            // checks.
                            currentOpState = CVeODStates.IDLE;
                        }
                        // Restarted on every tick of this state, which makes the timer interval
                        // the polling period.
                        CVeOnDemandTimer.Start();
                    }
                    break;
                // Reached from GENERATE_REPORT_INTERNET_PRECHECK. It picks the email route and may
                // start an asynchronous local mail server ping. None of the internet-check states
                // change prevOpState, so INTERNET_CHECK_POST still sees
                // GENERATE_REPORT_INTERNET_PRECHECK and continues with the report.
                case CVeODStates.INTERNET_CHECK:
                    {
                        // Status and log are set before the ping calls below, which may take time.
                        tbSummaryStatus.Text = "Checking Internet Connection";
                        dbFile.AddMessage("Checking Internet Connection");
                        // The reachability result for the web mail path is stored in
                        // IsGmailAvailable and used by every later email decision in this method.
                        IsGmailAvailable = excelInterface.PingProfileCVWebServer();
                        // When no email client has been set up but the web server answers, web
                        // mail becomes the default. IsGmailDefault is then true and the
                        // local-configuration branch below is skipped.
                        if((excelInterface.LocalEmailClientType == EmailStatusRetValues.NO_EMAIL) && (IsGmailAvailable == true))
                        {
                            excelInterface.LocalEmailClientType = EmailStatusRetValues.GMAIL_EMAIL;
                            IsGmailDefault = true;
                        }

                        // With web mail not the default, the local email configuration is imported
                        // and, if allowed, tested.
                        if (IsGmailDefault == false)
                        {
                            // It is enabled again in INTERNET_CHECK_WAIT once the ping completes,
                            // or in the else branch below when no configuration could be imported.
                            btnLocalEmailClientConfigure.Enabled = false;    // Heaviest portion of the GUI code is connecting to a possibly non-existent email server
                            // ImportLocalEmailClientConfiguration fills CVeLclEmailInfo. The
                            // values are copied into excelInterface before PingLocalEmailServer is
                            // called, so they are in place when the ping starts.
                            if (ImportLocalEmailClientConfiguration() == true)
                            {
                                // copy data to the excelInterface
                                excelInterface.localEmailSourceEmailAddress = CVeLclEmailInfo.m_strSenderEmailAddr;
                                // The password is copied as held in CVeLclEmailInfo; only the
                                // failure log in INTERNET_CHECK_FINISH masks it.
                                excelInterface.localEmailPassword = CVeLclEmailInfo.m_strPassword;
                                excelInterface.localEmailSMTPServerHostName = CVeLclEmailInfo.m_strServerName;
                                // excelInterface holds the port number as text, so the integer is
                                // converted with ToString here.
                                excelInterface.localEmailSMTPServerPortNumber = CVeLclEmailInfo.m_iPortNumber.ToString();
                                excelInterface.localEmailUserName = CVeLclEmailInfo.m_strUserName;
                                excelInterface.localEmailSSL = CVeLclEmailInfo.SSL;
                                // m_bAllUserInfoAllowed gates the test. When it is false no ping
                                // starts and the state goes straight to INTERNET_CHECK_POST,
                                // leaving the email type unchanged.
                                if (CVeLclEmailInfo.m_bAllUserInfoAllowed == true)
                                {
                                    // This ping is not awaited here; INTERNET_CHECK_WAIT polls
                                    // IsPingComplete on later ticks.
                                    excelInterface.PingLocalEmailServer();

                                    // A disposed form cannot be shown again, so a new
                                    // GenericProgressIndicator replaces one that was closed by an
                                    // earlier EndIndicatorThread.
                                    if (IndicatorPanel.IsDisposed) { IndicatorPanel = new GenericProgressIndicator(); }

                                    // State is set before the indicator thread starts so the next
                                    // tick polls the ping.
                                    currentOpState = CVeODStates.INTERNET_CHECK_WAIT;

                                    // The indicator stays up until EndIndicatorThread runs in
                                    // INTERNET_CHECK_FINISH.
                                    StartIndicatorThread();
                                }
                                else
                                {
                                    currentOpState = CVeODStates.INTERNET_CHECK_POST;
                                }
                                // The timer has to be restarted before the early break, because
                                // the common tail of this case is skipped.
                                CVeOnDemandTimer.Start();
                                // Leaving here keeps the assignment to INTERNET_CHECK_POST below
                                // from overwriting the state chosen in this branch.
                                break;  // break out of the switch statement entirely as local configuration connection isn't complete yet
                            }
                            else
                            {
                                // With no local configuration imported, the button is enabled
                                // again and control falls through to INTERNET_CHECK_POST with the
                                // email type unchanged.
                                btnLocalEmailClientConfigure.Enabled = true;
                            }
                        }
                        else if (IsGmailAvailable == true)
                        {
                            // Web mail is the default and reachable, so the local server is never
                            // contacted and the email type is set to web mail.
                            tbSummaryStatus.Text = "Successfully detected Gmail MailServer";
                            dbFile.AddMessage("Successfully detected GMail Mail Server");
                            excelInterface.LocalEmailClientType = EmailStatusRetValues.GMAIL_EMAIL;
                        }
                        else
                        {
                            // Web mail is the default but did not answer, so the local
                            // configuration is tried as a fallback.
                            if (ImportLocalEmailClientConfiguration() == true)
                            {
                                // copy data to the excelInterface
                                excelInterface.localEmailSourceEmailAddress = CVeLclEmailInfo.m_strSenderEmailAddr;
                                // The same copy as in the branch above, so excelInterface holds
                                // the local settings whichever branch imported them.
                                excelInterface.localEmailPassword = CVeLclEmailInfo.m_strPassword;
                                excelInterface.localEmailSMTPServerHostName = CVeLclEmailInfo.m_strServerName;
                                excelInterface.localEmailSMTPServerPortNumber = CVeLclEmailInfo.m_iPortNumber.ToString();
                                excelInterface.localEmailUserName = CVeLclEmailInfo.m_strUserName;
                                excelInterface.localEmailSSL = CVeLclEmailInfo.SSL;

                                // The local server is pinged only when the configuration permits
                                // all user data.
                                if (CVeLclEmailInfo.m_bAllUserInfoAllowed == true)
                                {
                                    excelInterface.PingLocalEmailServer();
                                }

                                // This branch always moves to INTERNET_CHECK_WAIT after a
                                // successful import.
                                currentOpState = CVeODStates.INTERNET_CHECK_WAIT;
                                if (IndicatorPanel.IsDisposed) { IndicatorPanel = new GenericProgressIndicator(); }

                                // The progress indicator runs until INTERNET_CHECK_FINISH ends it.
                                StartIndicatorThread();
                                CVeOnDemandTimer.Start();
                                // Same early exit as in the first branch, so the tail below does
                                // not replace INTERNET_CHECK_WAIT.
                                break;
                            }
                        }
                        // Reached when web mail is the default and reachable, when the import
                        // failed, or when web mail is unreachable and no local configuration
                        // exists.
                        currentOpState = CVeODStates.INTERNET_CHECK_POST;
                        CVeOnDemandTimer.Start();
                    }
                    break;
                // Polls the asynchronous ping. IsPingComplete fills strErrMsg, IsPingSuccessful
                // and IsPingComplete through ref arguments, and the state repeats until the
                // completion flag is true.
                case CVeODStates.INTERNET_CHECK_WAIT:
                    {
                        // The success flag is read later, in INTERNET_CHECK_FINISH, not here.
                        excelInterface.IsPingComplete(ref strErrMsg, ref IsPingSuccessful, ref IsPingComplete);
                        if (IsPingComplete == true)
                        {
                         
                            // The outcome is handled on the next tick so that this state only
                            // polls.
                            currentOpState = CVeODStates.INTERNET_CHECK_FINISH;

                            CVeOnDemandTimer.Start();

                            // Re-enables the configure button that was disabled when the check
                            // began.
                            btnLocalEmailClientConfigure.Enabled = true;

                        }
                        else
                        {
                
                            // The ping is still running, so this state is simply polled again on
                            // the next tick.
                            CVeOnDemandTimer.Start();
                        }
                    }
                    break;
                // Ends the progress indicator and records whether the local server answered. On
                // failure it logs the configuration, warns the user, and tries web mail as the
                // replacement route.
                case CVeODStates.INTERNET_CHECK_FINISH:
                    {
                        // If no errors in attempt to find online connection
                        EndIndicatorThread();

                        // The local server answered, so local email becomes the active client type
                        // and IsLocalEmailAvailable is set for the later sending states.
                        if (IsPingSuccessful == true)
                        {

                            tbSummaryStatus.Text = "Successfully detected Local MailServer";
                            dbFile.AddMessage("Successfully detected local Mail Server");
                            excelInterface.LocalEmailClientType = EmailStatusRetValues.LOCAL_EMAIL;
                            IsLocalEmailAvailable = true;
                        }
                        else 
                        {
                            // The log gets the sender address, server name and port so the
                            // settings can be checked against the mail server. The password is
                            // written as a fixed row of asterisks, never its value.
                            dbFile.AddMessage("Unable to contact local email given the following configuration...");
                            dbFile.AddMessage("Your email Address: " + CVeLclEmailInfo.m_strSenderEmailAddr);
                            dbFile.AddMessage("Your Password: ********");
                            dbFile.AddMessage("Server Name: " + CVeLclEmailInfo.m_strServerName);
                            dbFile.AddMessage("Port Number: " + CVeLclEmailInfo.m_iPortNumber.ToString());

                            // Shown once per failed check; the state machine continues after it is
                            // closed.
                            MessageBox.Show("Error - Local Email Client ping test failure...please consult your IT department for proper configuration data");

                            // Lets the user correct the local configuration after the failure.
                            btnLocalEmailClientConfigure.Enabled = true;

                            IsLocalEmailAvailable = false;
                            // Web mail is tested again as the replacement. If it answers it
                            // becomes the default, so later states send through it without another
                            // local ping.
                            IsGmailAvailable = excelInterface.PingProfileCVWebServer();
                            if (IsGmailAvailable == true)
                            {
                                IsGmailDefault = true;
                                excelInterface.LocalEmailClientType = EmailStatusRetValues.GMAIL_EMAIL;
                            }
                        }

                        // When a stored encrypted file is being emailed (both flags set, as
                        // INTERNET_CHECK_POST tests), the check leads straight to sending mail.
                        // Otherwise the start-up or report path continues.
                        if ((m_bEmailEncryptedReportFile == false) || (m_bProcessStoredFileOnly == false))
                        {
                            // prevOpState is still the state that began the check, which POST uses
                            // to choose between the sign-on checks and report generation.
                            currentOpState = CVeODStates.INTERNET_CHECK_POST;
                            CVeOnDemandTimer.Start();
                            break;
                        }
                        else
                        {
                            // The stored encrypted file is mailed directly, without passing
                            // through INTERNET_CHECK_POST.
                            currentOpState = CVeODStates.SEND_CORPORATE_CUSTOMER_EMAILS;
                            CVeOnDemandTimer.Start();
                        }

                    }
                    break;
                // Chooses what follows the internet check: mailing a stored encrypted file, the
                // start-up registry and password checks when prevOpState is IDLE, or report
                // generation when prevOpState is GENERATE_REPORT_INTERNET_PRECHECK.
                case CVeODStates.INTERNET_CHECK_POST:
                    {
                        // The email process was interrupted by an encrypted file operation, so after the precheck was complete
                        // proceed with emailing that file
                        if ((m_bEmailEncryptedReportFile == true) && (m_bProcessStoredFileOnly == true))
                        {
                            // The early break keeps the IDLE and report branches below from
                            // running for a stored-file email.
                            currentOpState = CVeODStates.SEND_CORPORATE_CUSTOMER_EMAILS;
                            CVeOnDemandTimer.Start();
                            break;
                        }
                        else if (prevOpState == CVeODStates.IDLE)
                        {
                            // Check to see if firstTimeSignon key exists
                            Excel2007Interface.RegistryAccessReturnValues res = excelInterface.DoesPasswordAccessKeyExist();
                            // Handles three return values: PASSWORD_EXISTS for an earlier sign-on,
                            // NO_PASSWORD_GIVEN for a first run, and REGISTRY_ACCESS_ERROR. Any
                            // other value leaves the state at INTERNET_CHECK_POST with prevOpState
                            // still IDLE, so the check repeats on the next tick.
                            if (res == Excel2007Interface.RegistryAccessReturnValues.PASSWORD_EXISTS)
                            {
                                // A stored password means sign-on already happened once, so the
                                // installation age is checked next.
                                dbFile.AddMessage("Found password...previous installation");

                                dbFile.AddMessage("Determining Existence of Installation Date");
                                string SoftwareInstallationDate = string.Empty;
                                // The stored installation date is returned through the ref string;
                                // it stays empty when nothing was stored.
                                Excel2007Interface.RegistryAccessReturnValues res2 = excelInterface.DoesInstallationDateTimeKeyExist(ref SoftwareInstallationDate);
                                // When no date key exists yet, one is written now, so the age
                                // check can run on a later start-up.
                                if (res2 == Excel2007Interface.RegistryAccessReturnValues.NO_DATETIME_KEY)
                                {
                                    dbFile.AddMessage("No Installation Date registry key found");
                                    // res is reused to hold the write result;
                                    // SetRegistryKeyInstallationDate reports success as
                                    // DATETIME_KEY_EXISTS.
                                    res = excelInterface.SetRegistryKeyInstallationDate();
                                    if (res != Excel2007Interface.RegistryAccessReturnValues.DATETIME_KEY_EXISTS)
                                    {
                                        // The write failure is only reported; sign-on continues
                                        // below.
                                        MessageBox.Show(excelInterface.ErrorMessage, "Date-Time Registry Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                    }
                                    else
                                    {
                                        dbFile.AddMessage("Successfully added date installation key");
                                    }
                                }
                                else if (res2 == Excel2007Interface.RegistryAccessReturnValues.REGISTRY_ACCESS_ERROR)
                                {
                                    dbFile.AddMessage("Registry Access Error when attempting to determine " + 
                                                       "if installation date key exists");
                                    // Registry read failure is reported and sign-on continues
                                    // below without an age check.
                                    MessageBox.Show("Unable to Access Registry", "Registry Access Error", 
                                                     MessageBoxButtons.OK, MessageBoxIcon.Error);

                                }
                                else if (res2 == Excel2007Interface.RegistryAccessReturnValues.DATETIME_KEY_EXISTS)
                                {
                                    // Compares today against the stored installation date to
                                    // enforce a 365-day limit.
                                    DateTime currDateTime = DateTime.Now;
                                    // A fixed "en" culture keeps the short-date text independent
                                    // of the user's regional settings.
                                    CultureInfo invC = CultureInfo.CreateSpecificCulture("en");
                                    // GetDateTimeFormats('d') returns today's date in every
                                    // short-date pattern of that culture; the first entry is used
                                    // as the current date string.
                                    string[] sCurrDateTime = currDateTime.GetDateTimeFormats('d', invC);
                                    int diffInDays = 0;
                                    // An empty stored date cannot be compared, so the key is
                                    // rewritten instead, in the else branch below.
                                    if (SoftwareInstallationDate != string.Empty)
                                    {
                                        // GetDateDifferenceInDays returns false when it cannot
                                        // compare the two strings. In that case no expiry action
                                        // is taken and normal sign-on continues.
                                        if (excelInterface.GetDateDifferenceInDays(SoftwareInstallationDate,
                                                                                    sCurrDateTime[0],
                                                                                    ref diffInDays) == true)
                                        {
      
                                            // Expiry is inclusive: 364 days continues normally,
                                            // while 365 or more, for example 400, leads to the
                                            // reinstall prompt and the application closing.
                                            if (diffInDays >= 365)
                                            {

                                                // The download is offered only when the external
                                                // server answers; otherwise the user is just told
                                                // where to install from.
                                                if (excelInterface.PingExternalServer("vendor.example") == true)
                                                {
                                                    if (MessageBox.Show("It has been " + diffInDays.ToString() 
                                                                       + " days since CVe OnDemand software was last installed. Must reinstall/Upgrade to continue use.\n\nDo you want to install now?"
                                                        , "Expiration Alert", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                                                    {
                                                        dbFile.AddMessage("Opening installation Website and closing application");
                                                        // Process.Start with a web address opens it in the
                                                        // system's default handler.
                                                        Process.Start("http://www.vendor.example/OnDemand/OnDemand-Setup.exe");
                                                    }
                                                    else
                                                    {
                                                        dbFile.AddMessage("Notifying user that they must reinstall software from website manually to continue using OnDemand");
                                                        MessageBox.Show("Must install application from website http://www.vendor.example/OnDemand/OnDemand-Setup.exe to continue using CVe OnDemand",
                                                        "Installation Alert", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                                    }
                                                }
                                                else
                                                {
                                                        // Same log line as the refused-install branch; the
                                                        // user is told the install location in a message
                                                        // box.
                                                        dbFile.AddMessage("Notifying user that they must reinstall software from website manually to continue using OnDemand");
                                                        MessageBox.Show("It has been " + diffInDays.ToString()
                                                                              + " days since CVe OnDemand software was last installed.\nMust install application from website http://www.vendor.example/OnDemand/OnDemand-Setup.exe to continue using CVe OnDemand"
                                                        , "Installation Alert", MessageBoxButtons.OK, MessageBoxIcon.Information);                              

                                                }
                                                // The log is written before the form is closed so
                                                // the expiry messages are kept.
                                                dbFile.WriteLogFile();
                                                // Close does not end this handler; the lines below
                                                // still run and park the machine in DO_NOTHING.
                                                this.Close();
                                                btnGetCVeData.Enabled = true;
                                                btnGetCVeData2.Enabled = true;
                                                btnGenerateReport.Enabled = false;
                                                btnGenerateReport2.Enabled = false;
                                                prevOpState = currentOpState;
                                                currentOpState = CVeODStates.DO_NOTHING;
                                                m_bFirstTimeSignOn = false;
                                                CVeOnDemandTimer.Start();
                                                // This break skips the normal sign-on UI setup below
                                                // for an expired installation.
                                                break;

                                            }
                                        }
                                    }
                                    else
                                    {
                                        // Stored date was empty, so today's installation date is
                                        // written in its place.
                                        res = excelInterface.SetRegistryKeyInstallationDate();
                                        if (res != Excel2007Interface.RegistryAccessReturnValues.DATETIME_KEY_EXISTS)
                                        {
                                            MessageBox.Show(excelInterface.ErrorMessage, "Date-Time Registry Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                        }
                                        else
                                        {
                                            dbFile.AddMessage("Successfully added date installation key");
                                        }
                                    }
                                }
                                // Normal sign-on: data retrieval is offered, and report generation
                                // stays disabled until device data has been read.
                                btnGetCVeData.Enabled = true;
                                btnGetCVeData2.Enabled = true;

                                btnGenerateReport.Enabled = false;
                                btnGenerateReport2.Enabled = false;
                                // prevOpState becomes INTERNET_CHECK_POST, so the startup branch
                                // cannot run again unless IDLE is entered again.
                                prevOpState = currentOpState;
                                currentOpState = CVeODStates.DO_NOTHING;
                                tbSummaryStatus.Text = CVeLanguages.GenericStrings[1];

                                // IsSpecifiedPathLocal decides which pair of storage labels the
                                // settings tab shows for m_strRootDataPath.
                                m_bDataRootPathIsLocal = excelInterface.IsSpecifiedPathLocal(m_strRootDataPath);
                                if (m_bDataRootPathIsLocal == true)
                                {
                                    lblpreferencesdatalossrisk.Text = CVeLanguages.SettingsTabLocalDriveLabel;
                                    lblpreferencesnetworkdriveindicator.Text = CVeLanguages.SettingsTabNetworkStorageLabel;
                                    // The confirm label stays empty here. The first-sign-on path
                                    // in PASSWORD_CHECK fills it with the click-save text instead,
                                    // because that path opens the settings tab.
                                    lblpreferencesconfirm.Text = string.Empty;
                                }
                                else
                                {
                                    // A non-local data path gets the network-drive labels.
                                    lblpreferencesdatalossrisk.Text = CVeLanguages.SettingsTabNetworkDriveLabel;
                                    lblpreferencesnetworkdriveindicator.Text = CVeLanguages.SettingsTabAllComputersLabel;
                                    lblpreferencesconfirm.Text = string.Empty;
                                }
                            }
                            else if (res == Excel2007Interface.RegistryAccessReturnValues.NO_PASSWORD_GIVEN)
                            {
                                // First run with no stored password: PASSWORD_CHECK shows the
                                // sign-in dialog on the next tick.
                                prevOpState = currentOpState;
                                currentOpState = CVeODStates.PASSWORD_CHECK;
                                tbSummaryStatus.Text = "Waiting for User Authentication";
                                // Marks this session as the first sign-on.
                                m_bFirstTimeSignOn = true;
                            }
                            else if (res == Excel2007Interface.RegistryAccessReturnValues.REGISTRY_ACCESS_ERROR)
                            {
                                // On a registry error every action button is disabled, so the
                                // application cannot retrieve data or generate reports.
                                btnGetCVeData.Enabled = false;
                                btnGenerateReport.Enabled = false;
                                btnGetCVeData2.Enabled = false;
                                btnGenerateReport2.Enabled = false;
                                prevOpState = currentOpState;
                                currentOpState = CVeODStates.DO_NOTHING;
                                // ErrorMessage from excelInterface is appended so the user sees
                                // the cause.
                                tbSummaryStatus.Text = "Registry Access Error " + excelInterface.ErrorMessage;
                            }

                        }
                        else if ((prevOpState == CVeODStates.GENERATE_REPORT_INTERNET_PRECHECK)
                                  && (prevOpState == CVeODStates.GENERATE_REPORT_INTERNET_PRECHECK))
                        {
                            // Report path: after the email check, generation continues with
                            // GENERATE_REPORT.
                            prevOpState = currentOpState;
                            currentOpState = CVeODStates.GENERATE_REPORT;
                        }
                        // Restarted for every branch. When the new state is DO_NOTHING, the next
                        // tick enables the request buttons and the timer then stays stopped.
                        CVeOnDemandTimer.Start();
                    }

                    break;
                // Shows the sign-in dialog. A valid password writes the registry key and opens the
                // settings tab. An invalid one shows a message and the state is left unchanged, so
                // the dialog returns on the next tick. A password request moves to
                // REQUEST_PASSWORD, and anything else closes the form.
                case CVeODStates.PASSWORD_CHECK:
                    {
                        UserAuthenticationForm PassForm = new UserAuthenticationForm();
                        // ShowDialog blocks this handler until the dialog closes; the timer is
                        // stopped, so no tick runs meanwhile.
                        DialogResult retVal = PassForm.ShowDialog();
                        if (retVal == DialogResult.OK)
                        {
                            // The password is checked before any registry write; the user name is
                            // stored only after a valid password.
                            if (excelInterface.IsAuthenticatingPasswordValid(PassForm.m_strPassword) == true)
                            {
                                try
                                {
                                    // SetRegistryKeyPasswordAccess reports success as
                                    // PASSWORD_EXISTS, the same value DoesPasswordAccessKeyExist
                                    // returns on later start-ups, so the next launch takes the
                                    // normal sign-on branch.
                                    Excel2007Interface.RegistryAccessReturnValues retval2 = excelInterface.SetRegistryKeyPasswordAccess(PassForm.m_strUserName);
                                    if (retval2 == Excel2007Interface.RegistryAccessReturnValues.PASSWORD_EXISTS)
                                    {
                                        tbSummaryStatus.Text = CVeLanguages.GenericStrings[1];
                                        // After first sign-on, retrieval is allowed and report
                                        // generation waits for data.
                                        btnGetCVeData.Enabled = true;
                                        btnGenerateReport.Enabled = false;
                                        btnGetCVeData2.Enabled = true;
                                        btnGenerateReport2.Enabled = false;
                                        prevOpState = currentOpState;
                                        currentOpState = CVeODStates.DO_NOTHING;

                                        // Same local or network decision as the normal sign-on
                                        // branch, but here the confirm label asks the user to
                                        // save.
                                        m_bDataRootPathIsLocal = excelInterface.IsSpecifiedPathLocal(m_strRootDataPath);
                                        if (m_bDataRootPathIsLocal == true)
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

                                        // Enabled so the user can save the storage choice on the
                                        // settings tab opened below.
                                        btnPreferencesConfirm.Enabled = true;
                                        tbSummaryStatus.Text = CVeLanguages.GenericStrings[11];

                                        // The tab is picked by index, so the tab order in the
                                        // designer must keep the settings tab at index 2.
                                        this.tabCVeOnDemand.SelectTab(2);      // Switch to the settings tab
                                    }
                                    else
                                    {
                                        btnGetCVeData.Enabled = false;
                                        btnGenerateReport.Enabled = false;
                                        btnGetCVeData2.Enabled = false;
                                        btnGenerateReport2.Enabled = false;
                                        prevOpState = currentOpState;
                                        currentOpState = CVeODStates.DO_NOTHING;
                                        tbSummaryStatus.Text = "Registry Access Error " + excelInterface.ErrorMessage;
                                    }
                                }
                                catch (Exception Excep1)
                                {
                                    // An exception from the registry write is handled like a
                                    // failed write: buttons are disabled and the machine is
                                    // parked.
                                    btnGetCVeData.Enabled = false;
                                    btnGenerateReport.Enabled = false;
                                    btnGetCVeData2.Enabled = false;
                                    btnGenerateReport2.Enabled = false;
                                    prevOpState = currentOpState;
                                    currentOpState = CVeODStates.DO_NOTHING;
                                    tbSummaryStatus.Text = "Registry Access Error " + Excep1.Message;
                                }
                            }
                            else
                            {
                                // Nothing else changes, so PASSWORD_CHECK runs again on the next
                                // tick and shows the dialog once more.
                                MessageBox.Show("Invalid Password", "Authentication Status", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            }
                        }
                        else if (PassForm.m_RegValue == RegistrationReturnValues.REQUEST_PASSWORD)
                        {
                            // When the dialog result is not OK, m_RegValue tells a password
                            // request apart from a plain cancel.
                            prevOpState = currentOpState;
                            currentOpState = CVeODStates.REQUEST_PASSWORD;
                            // Data buttons stay disabled until a password is obtained and
                            // accepted.
                            btnGetCVeData.Enabled = false;
                            btnGenerateReport.Enabled = false;
                            btnGetCVeData2.Enabled = false;
                            btnGenerateReport2.Enabled = false;
                            tbSummaryStatus.Text = "Requesting Password";
                        }
                        else
                        {
                            // Any other result, such as closing the dialog, disables everything
                            // and closes the main form.
                            btnGetCVeData.Enabled = false;
                            btnGenerateReport.Enabled = false;
                            btnGetCVeData2.Enabled = false;
                            btnGenerateReport2.Enabled = false;
                            prevOpState = currentOpState;
                            currentOpState = CVeODStates.DO_NOTHING;
                            tbSummaryStatus.Text = CVeLanguages.GenericStrings[2];
                            // Close does not return from this handler, so the timer restart below
                            // still runs.
                            this.Close();
                        }
                        // Restarted on every branch of this case, including after Close.
                        CVeOnDemandTimer.Start();
                    }
                    break;
                // Finds a working email route, then collects the user's details for a password
                // request. If no route exists, contact instructions are shown instead. Every
                // outcome except an OK dialog returns to PASSWORD_CHECK.
                case CVeODStates.REQUEST_PASSWORD:
                    {
                        // The local server is pinged synchronously only when web mail is not the
                        // default and the configuration permits all user data.
                        if ((IsGmailDefault == false) &&
                            (CVeLclEmailInfo.m_bAllUserInfoAllowed == true))
                        {
                            IsLocalEmailAvailable = excelInterface.SynchronousPingLocalEmailServer();
                        }

                        // Web mail reachability is refreshed on each visit to this state.
                        IsGmailAvailable = excelInterface.PingProfileCVWebServer();

                        // Fallback rule: web mail becomes the default only when it was not, the
                        // local server did not answer, and web mail did. For example, default
                        // false, local false and web true give default true and the web mail type.
                        if ((IsGmailDefault == false) &&
                            (IsLocalEmailAvailable == false) &&
                            (IsGmailAvailable == true)
                            )
                        {
                            IsGmailDefault = true;
                            excelInterface.LocalEmailClientType = EmailStatusRetValues.GMAIL_EMAIL;
                        }

                        // Web mail is preferred when it is both default and reachable, and local
                        // email is used otherwise when reachable. If neither applies,
                        // LocalEmailClientType is left as it was.
                        if ((IsGmailAvailable == true) && (IsGmailDefault == true))
                        {
                            excelInterface.LocalEmailClientType = EmailStatusRetValues.GMAIL_EMAIL;
                        }
                        else if (IsLocalEmailAvailable == true)
                        {
                            excelInterface.LocalEmailClientType = EmailStatusRetValues.LOCAL_EMAIL;
                        }

                        // The request form is shown only when at least one route is reachable.
                        if ((IsGmailAvailable == true) || IsLocalEmailAvailable == true)
                        {
                            PasswordRequestForm regForm = new PasswordRequestForm();

                            DialogResult retVal = regForm.ShowDialog();
                            if (retVal == DialogResult.OK)
                            {
                                // The values are kept in fields because the email is sent on the
                                // next tick, in SEND_PASSWORD_REQUEST_EMAIL, after the dialog is
                                // gone.
                                m_strPRUserName = regForm.m_strPasswordRequestName;
                                m_strPRCompany = regForm.m_strCompany;
                                m_strPRDeviceID = regForm.m_strDeviceID;
                                m_strPRPhoneNumber = regForm.m_strPhoneNumber;
                                m_strPREmail = regForm.m_strEmail;

                                prevOpState = currentOpState;
                                tbSummaryStatus.Text = "Sending Registration Email";
                                // prevOpState is set before this line, so it records
                                // REQUEST_PASSWORD.
                                currentOpState = CVeODStates.SEND_PASSWORD_REQUEST_EMAIL;
                            }
                            else
                            {
                                // A cancelled request goes back to the sign-in dialog with data
                                // buttons disabled.
                                btnGetCVeData.Enabled = false;
                                btnGenerateReport.Enabled = false;
                                btnGetCVeData2.Enabled = false;
                                btnGenerateReport2.Enabled = false;
                                prevOpState = currentOpState;
                                currentOpState = CVeODStates.PASSWORD_CHECK;
                                tbSummaryStatus.Text = "Password Request Cancelled";
                            }
                        }
                        else
                        {
                            // With no route at all, the user is given manual contact instructions
                            // in a scrollable custom box rather than a standard message box.
                            string strHelpMe = "Thank you for your registration request, but at this time an internet connection is unavailable.";
                            strHelpMe += "Please contact Norvale at helpdesk@norvale.example and provide the following information:\n";
                            strHelpMe += "\n";
                            strHelpMe += "1. Your Name,\n";
                            strHelpMe += "2. Name of Your Company,\n";
                            strHelpMe += "3. Device ID visible on the front of the CVe Monitor, and\n";
                            strHelpMe += "4. Phone number where you can be reached.\n";
                            strHelpMe += "\n";
                            strHelpMe += "A Norvale representative will contact you as soon as possible.";

                            HomeGrownMessageBox detailsForm = new HomeGrownMessageBox();

                            detailsForm.PanelMessage = strHelpMe;
                            detailsForm.TitleString = "Registration Request Status";
                            // UpdateGUI is called after PanelMessage and TitleString are set and
                            // before ShowDialog, so the box shows the new text.
                            detailsForm.UpdateGUI();
                            detailsForm.ShowDialog();

                            // After the instructions, control returns to the sign-in dialog.
                            prevOpState = currentOpState;
                            currentOpState = CVeODStates.PASSWORD_CHECK;
                        }
                        CVeOnDemandTimer.Start();
                    }

                    break;
                // Sends the password request gathered in REQUEST_PASSWORD. Whatever the result, it
                // returns to PASSWORD_CHECK with data buttons disabled, so the user must sign in
                // with the password that arrives later.
                case CVeODStates.SEND_PASSWORD_REQUEST_EMAIL:
                    {
                        // The request fields are copied into excelInterface before the send call
                        // reads them.
                        excelInterface.RegistrationName = m_strPRUserName;
                        excelInterface.RegistrationCompanyName = m_strPRCompany;
                        excelInterface.RegistrationDeviceID = m_strPRDeviceID;
                        excelInterface.RegistrationPhoneNumber = m_strPRPhoneNumber;
                        excelInterface.RegistrationEmail = m_strPREmail;

                        // Availability is refreshed here rather than reused from REQUEST_PASSWORD.
                        IsGmailAvailable = excelInterface.PingProfileCVWebServer();

                        // Same local ping rule as the other email states.
                        if ((IsGmailDefault == false) &&
                            (CVeLclEmailInfo.m_bAllUserInfoAllowed == true))
                        {
                            IsLocalEmailAvailable = excelInterface.SynchronousPingLocalEmailServer();
                        }

                        // Same fallback rule as in REQUEST_PASSWORD: web mail becomes the default
                        // only when local failed and web answered.
                        if ((IsGmailDefault == false) &&
                              (IsLocalEmailAvailable == false) &&
                              (IsGmailAvailable == true)
                              )
                        {
                            IsGmailDefault = true;
                            excelInterface.LocalEmailClientType = EmailStatusRetValues.GMAIL_EMAIL;
                        }

                        // Gmail client is default
                        if (IsGmailDefault == true)
                        {
                            // Only IsGmailDefault is tested here, so the web mail type is set
                            // without looking at IsGmailAvailable.
                            excelInterface.LocalEmailClientType = EmailStatusRetValues.GMAIL_EMAIL;
                            // SendRegistrationEmail returns true when sent; on false, the reason
                            // is read from ErrorMessage.
                            if (excelInterface.SendRegistrationEmail() == true)
                            {
                                MessageBox.Show("Thank you for your request. A Norvale representative will contact you in order for you to receive a password via email within 36 hours."
                                                    , "Email Status", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            }
                            else
                            {
                                MessageBox.Show("Registration Email Unsuccessful " + excelInterface.ErrorMessage, "Email Status", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            }
                        }
                        else if (IsLocalEmailAvailable == true)
                        {
                            // Local route, used when web mail is not the default and the local
                            // server answered.
                            excelInterface.LocalEmailClientType = EmailStatusRetValues.LOCAL_EMAIL;
                            if (excelInterface.SendRegistrationEmail() == true)
                            {
                                MessageBox.Show("Thank you for your request. A Norvale representative will contact you in order for you to receive a password via email within 36 hours."
                                                    , "Email Status", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            }
                            else
                            {
                                MessageBox.Show("Registration Email Unsuccessful " + excelInterface.ErrorMessage, "Email Status", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            }

                        }
                        else
                        {
                            // The no-connection text is shown in a message box; the status line is
                            // replaced just below.
                            string strNoEmail = "Unable to send Registration Email...No Internet Connection Available";
                            MessageBox.Show(strNoEmail, "Registration Email Status", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            tbSummaryStatus.Text = strNoEmail;
                        }

                        // Data buttons stay disabled until sign-on succeeds.
                        btnGetCVeData.Enabled = false;
                        btnGenerateReport.Enabled = false;
                        btnGetCVeData2.Enabled = false;
                        btnGenerateReport2.Enabled = false;
                        prevOpState = currentOpState;
                        currentOpState = CVeODStates.PASSWORD_CHECK;
                        // This replaces any status set above; a failure reason has already been
                        // shown in a message box.
                        tbSummaryStatus.Text = "Please enter username and password";

                        CVeOnDemandTimer.Start();

                    }
                    break;
                // Nested device-interrogation machine driven by currentOpSearchState. Each tick
                // runs one search step, and the outer state stays SEARCH_CONNECT_INTERROGATE until
                // a step sets DO_NOTHING.
                case CVeODStates.SEARCH_CONNECT_INTERROGATE:
                    {
                        // Disabled on every tick of the search so a second retrieval cannot start.
                        btnGetCVeData.Enabled = false;

                        switch (currentOpSearchState)
                        {
                            // Entry step of each search; it only advances to the port scan.
                            case CVeSearchConnectInterrogateStates.IDLE1:
                                {
                                    tbSummaryStatus.Text = "Initializing Memory Structures";
                                    prevOpSearchState = currentOpSearchState;
                                    currentOpSearchState = CVeSearchConnectInterrogateStates.SEARCH_CHECK_FOR_OPEN;
                                    CVeOnDemandTimer.Start();
                                }
                                break;
                            // Opens every listed serial port once to see which can be opened;
                            // those become candidates for the password probe. Failures and an
                            // empty list end the search in DO_NOTHING.
                            case CVeSearchConnectInterrogateStates.SEARCH_CHECK_FOR_OPEN:
                                {
                                    // The log memory is cleared and environment details are set at
                                    // the start of every scan, including rescans from
                                    // SEARCH_LISTEN_PASSWORD_CHECK_RESPONSE.
                                    dbFile.ClearMemory();
                                    dbFile.WindowsOSVersion = getOSInfo();
                                    dbFile.ExcelVersion = excelInterface.GetExcelVersionString();
                                    // The GUI version string is fixed in code and recorded in the
                                    // log file.
                                    dbFile.CVeGUIVer = "1.7.0";

                                    try
                                    {
                                        // The baud rate is set once and kept for every later port
                                        // opened during interrogation.
                                        CVeOnDemandSerialPort.BaudRate = 9600;
                                        // Both indices are reset so that a rescan starts from the
                                        // first port and refills the candidate list from the
                                        // start.
                                        iCVeCandidateCOMPortsIndex = 0;
                                        iCVeEnumeratedCOMPortsIndex = 0;

                                        // GetPortNames reads the current port names from the
                                        // system, so a rescan sees ports added or removed since
                                        // the last one.
                                        string[] systemPorts = SerialPort.GetPortNames();

                                        dbFile.ListConnectedCOMPorts(systemPorts);

                                        // Keeps the number of listed ports for the loop bound
                                        // below.
                                        iNumCOMPorts = systemPorts.Length;
                                        // With no ports at all, the user is told and retrieval is
                                        // offered again.
                                        if (iNumCOMPorts > 0)
                                        {
                                            // A do-while is safe here because the count was just
                                            // checked to be above zero.
                                            do
                                            {
                                                int iTimoutCnt = 0;
                                                CVeprogressBar.Value = 0;

                                                // A port left open from an earlier step is closed,
                                                // with up to 50 tries 300 ms apart, so 15 seconds at
                                                // most, before its PortName is changed.
                                                while ((CVeOnDemandSerialPort.IsOpen == true) && (iTimoutCnt < 50))
                                                {
                                                    CVeOnDemandSerialPort.Close();      // In case it was accidentally left open
                                                    Thread.Sleep(300);
                                                    iTimoutCnt++;
                                                }

                                                // The post-increment advances the enumeration index;
                                                // the loop ends once it reaches iNumCOMPorts.
                                                CVeOnDemandSerialPort.PortName = systemPorts[iCVeEnumeratedCOMPortsIndex++];
                                                dbFile.AddMessage("Attempting to find CVeMonitor Device on Port - " + CVeOnDemandSerialPort.PortName);
                                                tbSummaryStatus.Text = "Searching for available COM Ports..." + CVeOnDemandSerialPort.PortName;
                                                // Update repaints the status at once, since this
                                                // loop runs inside the tick and no paint messages
                                                // are handled until it returns.
                                                this.Update();
                                                try
                                                {
                                                    // Open failures, for a busy or missing port, are
                                                    // swallowed; IsOpen below decides.
                                                    CVeOnDemandSerialPort.Open();
                                                }
                                                catch (Exception)
                                                {
                                                }

                                                // A port that opened is recorded and closed again
                                                // straight away; opening here only tests
                                                // availability.
                                                if (CVeOnDemandSerialPort.IsOpen == true)
                                                {
                                                    // The candidate index counts the ports that opened,
                                                    // and its final value becomes the candidate count
                                                    // below.
                                                    iCVeCandidateCOMPorts[iCVeCandidateCOMPortsIndex++] = CVeOnDemandSerialPort.PortName;
                                                    CVeOnDemandSerialPort.Close();
                                                }
                                            }
                                            while (iCVeEnumeratedCOMPortsIndex < iNumCOMPorts);

                                        }
                                        else
                                        {
                                            tbSummaryStatus.Text = CVeLanguages.GenericStrings[4];
                                            btnGetCVeData.Enabled = true;
                                            btnGenerateReport.Enabled = false;
                                            btnGetCVeData2.Enabled = true;
                                            btnGenerateReport2.Enabled = false;
                                            prevOpState = currentOpState;
                                            currentOpState = CVeODStates.DO_NOTHING;
                                            prevOpSearchState = currentOpSearchState;
                                            currentOpSearchState = CVeSearchConnectInterrogateStates.IDLE1;
                                            CVeOnDemandTimer.Start();
                                            break;
                                        }
                                    }
                                    catch (Exception er1)
                                    {
                                        // Catches exceptions from outside the per-port Open, for
                                        // example from setting a port property or listing ports.
                                        m_strErrorString = "Error Searching for open COM Ports: " + er1.Message;
                                        MessageBox.Show(m_strErrorString, "COM Search Status", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                        btnGetCVeData.Enabled = true;
                                        btnGenerateReport.Enabled = false;
                                        btnGetCVeData2.Enabled = true;
                                        btnGenerateReport2.Enabled = false;
                                        prevOpState = currentOpState;
                                        currentOpState = CVeODStates.DO_NOTHING;
                                        prevOpSearchState = currentOpSearchState;
                                        currentOpSearchState = CVeSearchConnectInterrogateStates.IDLE1;
                                        CVeOnDemandTimer.Start();
                                        break;
                                    }
                                    // No port could be opened, so the search stops with a message.
                                    if (iCVeCandidateCOMPortsIndex == 0)
                                    {
                                        MessageBox.Show(CVeLanguages.GenericStrings[5], "COM Port Open Status", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                        tbSummaryStatus.Text = CVeLanguages.GenericStrings[5];
                                        btnGetCVeData.Enabled = true;
                                        btnGenerateReport.Enabled = false;
                                        btnGetCVeData2.Enabled = true;
                                        btnGenerateReport2.Enabled = false;
                                        prevOpState = currentOpState;
                                        currentOpState = CVeODStates.DO_NOTHING;
                                        prevOpSearchState = currentOpSearchState;
                                        currentOpSearchState = CVeSearchConnectInterrogateStates.IDLE1;
                                        CVeOnDemandTimer.Start();
                                        break;
                                    }
                                    else
                                    {
                                        // Candidate count saved, index reset to the first
                                        // candidate, and the password probe starts on the next
                                        // tick.
                                        iCVeNumberCandidatePorts = iCVeCandidateCOMPortsIndex;
                                        btnGetCVeData.Enabled = false;
                                        btnGenerateReport.Enabled = false;
                                        btnGetCVeData2.Enabled = false;
                                        btnGenerateReport2.Enabled = false;
                                        prevOpSearchState = currentOpSearchState;
                                        currentOpSearchState = CVeSearchConnectInterrogateStates.SEARCH_CHECK_FOR_PASSWORD;
                                        iCVeCandidateCOMPortsIndex = 0;
                                        CVeOnDemandTimer.Start();
                                        break;
                                    }
                                }
                            // Opens the current candidate port and sends one carriage return (code
                            // 13) to provoke a prompt. The reply is read in
                            // SEARCH_LISTEN_PASSWORD_CHECK_RESPONSE on the next tick.
                            case CVeSearchConnectInterrogateStates.SEARCH_CHECK_FOR_PASSWORD:
                                {
                                    // Each interrogation step advances the bar one increment
                                    // through IncrementProgressBar.
                                    IncrementProgressBar();
                                    tbSummaryStatus.Text = "Checking for Password";
                                    this.Update();
                                    // A single-element array because Write is given a char array,
                                    // offset and count.
                                    char[] crlfChar = new char[1] { Convert.ToChar(13) };
                                    try
                                    {
                                        int iTimoutCnt = 0;

                                        tbSummaryStatus.Text = "Scanning..." + iCVeCandidateCOMPorts[iCVeCandidateCOMPortsIndex];

                                        // The same 50 × 300 ms close loop as in the port scan,
                                        // since the previous candidate may still be open.
                                        while ((CVeOnDemandSerialPort.IsOpen == true) && (iTimoutCnt < 50))
                                        {
                                            CVeOnDemandSerialPort.Close();      // In case it was accidentally left open
                                            Thread.Sleep(300);
                                            iTimoutCnt++;
                                        }

                                        CVeOnDemandSerialPort.PortName = iCVeCandidateCOMPorts[iCVeCandidateCOMPortsIndex];
                                        // This Open is not guarded on its own; an exception goes
                                        // to the catch below, which moves on to the next candidate
                                        // or gives up.
                                        CVeOnDemandSerialPort.Open();

                                        if (CVeOnDemandSerialPort.IsOpen == true)
                                        {
                                            // Stale bytes in both buffers and inputQueue are
                                            // discarded, so the next read holds only the reply to
                                            // this carriage return.
                                            CVeOnDemandSerialPort.DiscardInBuffer();
                                            CVeOnDemandSerialPort.DiscardOutBuffer();
                                            inputQueue.Clear();

                                            // A write that cannot finish in 500 ms throws and is
                                            // handled by the catch like an open failure.
                                            CVeOnDemandSerialPort.WriteTimeout = 500;
                                            CVeOnDemandSerialPort.Write(crlfChar, 0, 1);
                                         }
                                         else
                                         {
											 MessageBox.Show("Not able to open port");
										 }

                                    }
                                    catch (Exception err2)
                                    {
                                        // Gives up only on the last candidate: with 3 candidates,
                                        // index 2 satisfies 2 >= 3 - 1, while index 0 or 1 moves
                                        // on to the next one.
                                        if (iCVeCandidateCOMPortsIndex >= (iCVeNumberCandidatePorts - 1))
                                        {
                                            btnGetCVeData.Enabled = true;
                                            btnGenerateReport.Enabled = false;
                                            btnGetCVeData2.Enabled = true;
                                            btnGenerateReport2.Enabled = false;
                                            prevOpState = currentOpState;
                                            currentOpState = CVeODStates.DO_NOTHING;
                                            prevOpSearchState = currentOpSearchState;
                                            currentOpSearchState = CVeSearchConnectInterrogateStates.IDLE1;
                                            m_strErrorString = "Password Check Error: " + err2.Message;
                                            tbSummaryStatus.Text = m_strErrorString;
                                            MessageBox.Show(m_strErrorString, "CVe Unit Access Status", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                            CVeOnDemandSerialPort.Close();
                                            CVeOnDemandTimer.Start();
                                            break;
                                        }
                                        else
                                        {
                                            // The same probe state runs on the next tick for the
                                            // next candidate.
                                            ++iCVeCandidateCOMPortsIndex;
                                            CVeOnDemandTimer.Start();
                                            break;
                                        }
                                    }
                                    iByteCnt = -50;
                                    prevOpSearchState = currentOpSearchState;
                                    // The reply is read on the next tick, which gives the device a
                                    // timer interval to answer.
                                    currentOpSearchState = CVeSearchConnectInterrogateStates.SEARCH_LISTEN_PASSWORD_CHECK_RESPONSE;
                                    CVeOnDemandTimer.Start();
                                }
                                break;
                            // Reads the reply to the carriage return. "PASSWORD" means a locked
                            // device, "Session Dump" means an unlocked one, and anything else
                            // moves to the next candidate. After the last candidate the whole port
                            // list is rescanned, up to five times.
                            case CVeSearchConnectInterrogateStates.SEARCH_LISTEN_PASSWORD_CHECK_RESPONSE:
                                {
                                    IncrementProgressBar();
                                    tbSummaryStatus.Text = "Listening for responses";
                                    this.Update();

                                    // wait for responses...
                                    CVeOnDemandSerialPort.ReadTimeout = 500;
                                    // Spaces rather than zeros, so Trim on the string built below
                                    // removes the unused tail.
                                    for (int i1 = 0; i1 < inbuffer.Length; ++i1)
                                    {
                                        inbuffer[i1] = Convert.ToChar(' ');
                                    }

                                    int numBytes = 0;
                                    int loopCnt = 0;
                                    do
                                    {
                                        // The loop stops as soon as any bytes arrive or a read
                                        // times out, so only the first chunk of the reply is
                                        // examined.
                                        loopCnt = ReadCOMInfo(ref inbuffer, numBytes, 512, 500, out IsATimeOut);
                                        numBytes += loopCnt;
                                    } while ((numBytes < 1) && (IsATimeOut == false));

                                    // tempStr is a shared field; later states overwrite it with
                                    // each new reply.
                                    tempStr = new string(inbuffer).Trim();
                                    // The device is asking for a password, so SendPassword is run
                                    // next.
                                    if (tempStr.Contains("PASSWORD") == true)
                                    {
                                        dbFile.AddMessage("Found a locked CVe Monitor device on Port " + CVeOnDemandSerialPort.PortName);
                                        bDeviceLocked = true;
                                        tbSummaryStatus.Text = "Device is locked...sending password";
                                        prevOpSearchState = currentOpSearchState;
                                        currentOpSearchState = CVeSearchConnectInterrogateStates.SEARCH_SEND_PASSWORD_REQUEST;
                                        CVeOnDemandTimer.Start();
                                        break;
                                    }
                                    else if (tempStr.Contains("Session Dump") == true)
                                    {
                                        // An unlocked device skips the password step and goes
                                        // straight to the version request.
                                        dbFile.AddMessage("Found a locked CVe Monitor device on Port " + CVeOnDemandSerialPort.PortName);
                                        bDeviceLocked = false;
                                        tbSummaryStatus.Text = "Device is unlocked...Sending Data Dump Request";
                                        this.Update();
                                        prevOpSearchState = currentOpSearchState;
                                        currentOpSearchState = CVeSearchConnectInterrogateStates.SEARCH_SEND_VERSION_REQUEST;
                                        CVeOnDemandTimer.Start();
                                        break;
                                    }
                                    else
                                    {
                                        // No recognised reply from the last candidate.
                                        if (iCVeCandidateCOMPortsIndex >= (iCVeNumberCandidatePorts - 1))
                                        {
                                            // Starting from 0, the counter allows five rescans
                                            // (0→1 … 4→5), so the port list is scanned six times
                                            // in all before the search gives up and the counter is
                                            // reset.
                                            if (iMaxSearchForUnitsRetries < 5)
                                            {
                                                iMaxSearchForUnitsRetries++;
                                                prevOpSearchState = currentOpSearchState;
                                                // Returning to SEARCH_CHECK_FOR_OPEN re-lists the
                                                // ports and rebuilds the candidate list.
                                                currentOpSearchState = CVeSearchConnectInterrogateStates.SEARCH_CHECK_FOR_OPEN;
                                                CVeOnDemandSerialPort.Close();
                                            }
                                            else
                                            {
                                                tbSummaryStatus.Text = "Unable to locate CVe Device after 5 attempts to scan all ports";
                                                iMaxSearchForUnitsRetries = 0;
                                                btnGetCVeData.Enabled = true;
                                                btnGenerateReport.Enabled = false;
                                                btnGetCVeData2.Enabled = true;
                                                btnGenerateReport2.Enabled = false;
                                                prevOpState = currentOpState;
                                                currentOpState = CVeODStates.DO_NOTHING;
                                                prevOpSearchState = currentOpSearchState;
                                                currentOpSearchState = CVeSearchConnectInterrogateStates.IDLE1;
                                                CVeOnDemandSerialPort.Close();

                                            }
                                            CVeOnDemandTimer.Start();
                                            break;
                                        }
                                        else
                                        {
                                            // The port is closed before the next candidate is
                                            // opened on the next tick.
                                            ++iCVeCandidateCOMPortsIndex;
                                            prevOpSearchState = currentOpSearchState;
                                            currentOpSearchState = CVeSearchConnectInterrogateStates.SEARCH_CHECK_FOR_PASSWORD;
                                            CVeOnDemandSerialPort.Close();
                                            CVeOnDemandTimer.Start();
                                            break;
                                        }
                                    }

                                }
                            // Unlocks the device. MAIN_MENU_FOUND means the password was accepted
                            // and the version request follows. PASSWORD_FOUND means the prompt
                            // came back, so the password was rejected. Any other result means no
                            // usable reply. Both failures close the port and park the machine.
                            case CVeSearchConnectInterrogateStates.SEARCH_SEND_PASSWORD_REQUEST:
                                {
                                    IncrementProgressBar();
                                    tbSummaryStatus.Text = "Sending Password";
                                    this.Update();
                                    dbFile.AddMessage("Sending Password to Locked device on Port " + CVeOnDemandSerialPort.PortName);
                                    // SendPassword runs the whole password exchange within this
                                    // tick and reports the outcome as a PasswordResponseStates
                                    // value.
                                    PasswordResponseStates retVal1 = SendPassword();
                                    if (retVal1 == PasswordResponseStates.MAIN_MENU_FOUND)
                                    {
                                        prevOpSearchState = currentOpSearchState;
                                        currentOpSearchState = CVeSearchConnectInterrogateStates.SEARCH_SEND_VERSION_REQUEST;
                                        tbSummaryStatus.Text = "Password Accepted...sending data summary request";
                                        dbFile.AddMessage("Password Accepted by device on Port " + CVeOnDemandSerialPort.PortName);
                                        // The retry counter is shared by the version and
                                        // data-summary listeners and is cleared here before they
                                        // run.
                                        iMaxDataSummaryRetries = 0;
                                        CVeOnDemandTimer.Start();
                                        break;
                                    }
                                    else if (retVal1 == PasswordResponseStates.PASSWORD_FOUND)
                                    {
                                        tbSummaryStatus.Text = "Device on COM" + iCVeDeviceCOMPortNumber.ToString() + " rejected password";
                                    }
                                    else
                                    {
                                        tbSummaryStatus.Text = "Error: Device on COM" + iCVeDeviceCOMPortNumber.ToString() + " didn't respond: " + m_strErrorString;
                                    }
                                    // Failure path for both rejection and no reply: retrieval is
                                    // offered again.
                                    btnGetCVeData.Enabled = true;
                                    btnGenerateReport.Enabled = false;
                                    btnGetCVeData2.Enabled = true;
                                    btnGenerateReport2.Enabled = false;
                                    prevOpState = currentOpState;
                                    currentOpState = CVeODStates.DO_NOTHING;
                                    prevOpSearchState = currentOpSearchState;
                                    currentOpSearchState = CVeSearchConnectInterrogateStates.IDLE1;
                                    CVeOnDemandSerialPort.Close();
                                    CVeOnDemandTimer.Start();
                                    break;
                                }
                            // Sends 'v' then a carriage return, each through
                            // SendCharacterToCVeMonitor, whose returned char must equal the one
                            // sent. A mismatch repeats this state on the next tick; this step has
                            // no retry count of its own.
                            case CVeSearchConnectInterrogateStates.SEARCH_SEND_VERSION_REQUEST:
                                {
                                    try
                                    {
                                        IncrementProgressBar();
                                        tbSummaryStatus.Text = "Sending version request";
                                        dbFile.AddMessage("Sending Version request to device on Port " + CVeOnDemandSerialPort.PortName);
                                        this.Update();
                                        // The returned character is compared with the one sent
                                        // before the carriage return is written.
                                        char returnedVal = SendCharacterToCVeMonitor('v', true, true);
                                        if (returnedVal != 'v')
                                        {
                                            prevOpSearchState = currentOpSearchState;
                                            currentOpSearchState = CVeSearchConnectInterrogateStates.SEARCH_SEND_VERSION_REQUEST;
                                            CVeOnDemandTimer.Start();
                                            break;
                                        }

                                        // The carriage return is sent only after 'v' came back, so
                                        // the device receives the command in order.
                                        char returnedVal1 = SendCharacterToCVeMonitor(Convert.ToChar(13), true, true);
                                        if (returnedVal1 != Convert.ToChar(13))
                                        {
                                            prevOpSearchState = currentOpSearchState;
                                            currentOpSearchState = CVeSearchConnectInterrogateStates.SEARCH_SEND_VERSION_REQUEST;
                                            CVeOnDemandTimer.Start();
                                            break;
                                        }
                                        prevOpSearchState = currentOpSearchState;
                                        // The reply is read on the next tick in
                                        // SEARCH_LISTEN_VERSION_RESPONSE.
                                        currentOpSearchState = CVeSearchConnectInterrogateStates.SEARCH_LISTEN_VERSION_RESPONSE;
                                    }
                                    catch (Exception er1)
                                    {
                                        // An exception while sending shows its message and ends
                                        // the search; TerminateLink then closes the device link.
                                        MessageBox.Show(er1.Message, "Version request error");
                                        btnGetCVeData.Enabled = true;
                                        btnGenerateReport.Enabled = false;
                                        btnGetCVeData2.Enabled = true;
                                        btnGenerateReport2.Enabled = false;
                                        prevOpState = currentOpState;
                                        currentOpState = CVeODStates.DO_NOTHING;
                                        prevOpSearchState = currentOpSearchState;
                                        currentOpSearchState = CVeSearchConnectInterrogateStates.IDLE1;
                                        TerminateLink();
                                    }
                                    CVeOnDemandTimer.Start();
                                    break;
                                }
                            case CVeSearchConnectInterrogateStates.SEARCH_LISTEN_VERSION_RESPONSE:
                                {
                                    // Reads the version reply, up to 512 characters, and extracts
                                    // the value after "Version:". A reply without it sends the
                                    // request again, up to five times.
                                    dbFile.AddMessage("Listening for response to version request from device on Port " + CVeOnDemandSerialPort.PortName);
                                    IncrementProgressBar();
                                    this.Update();
                                    for (int i1 = 0; i1 < inbuffer.Length; ++i1)
                                    {
                                        inbuffer[i1] = ' ';
                                    }

                                    CVeOnDemandSerialPort.ReadTimeout = 500;
                                    int numBytes1 = 0;
                                    int numBytesReturned = 0;
                                    IsATimeOut = false;

                                    // Each ReadCOMInfo call appends at offset numBytes1; reading
                                    // stops at 512 characters or at the first read timeout.
                                    while ((numBytes1 < 512) && (IsATimeOut == false))
                                    {
                                        numBytesReturned = ReadCOMInfo(ref inbuffer, numBytes1, 512, 500, out IsATimeOut);
                                        numBytes1 += numBytesReturned;
                                    }

                                    tempStr = new string(inbuffer).Trim();
                                    // A reply containing "....." is emptied, so it fails the
                                    // "Version:" test and takes the retry branch.
                                    if (tempStr.Contains("....."))
                                    {
                                        tempStr = string.Empty;
                                    }

                                    if (tempStr.Contains("Version:") == true)
                                    {
                                        m_strFirmwareVersion = string.Empty;
                                        // FindStringValueInString puts the text following the
                                        // label into m_strFirmwareVersion and returns false if it
                                        // cannot.
                                        if (FindStringValueInString("Version:", tempStr, ref m_strFirmwareVersion) == true)
                                        {
                                            prevOpSearchState = currentOpSearchState;
                                            currentOpSearchState = CVeSearchConnectInterrogateStates.SEARCH_SEND_DATA_SUMMARY_REQUEST;
                                            // A value containing four dots is stored as an empty
                                            // version.
                                            if (m_strFirmwareVersion.Contains("...."))
                                            {
                                                m_strFirmwareVersion = string.Empty;
                                            }

                                            // The version goes both to excelInterface and to the
                                            // debug log record.
                                            excelInterface.CVeFirmwareVersion = m_strFirmwareVersion;
                                            dbFile.CVeMonitorFirmwareVer = m_strFirmwareVersion;
                                            dbFile.AddMessage("CVeMonitor Version: " + m_strFirmwareVersion);

                                            CVeOnDemandTimer.Start();
                                            break;
                                        }
                                        else
                                        {
                                            // After a parse failure only this message is shown;
                                            // control then reaches the data summary request below
                                            // without a stored version.
                                            MessageBox.Show("Firmware Version parsing failure: " + m_strErrorString);
                                        }
                                    }
                                    else
                                    {
                                        dbFile.AddMessage("Detected...\n" + tempStr);
                                        // The counter is shared with the data-summary listener:
                                        // values 0 to 4 allow another version request, and 5 ends
                                        // the search and resets the counter.
                                        if (iMaxDataSummaryRetries < 5)
                                        {
                                            btnGetCVeData.Enabled = false;
                                            btnGenerateReport.Enabled = false;
                                            btnGetCVeData2.Enabled = false;
                                            btnGenerateReport2.Enabled = false;
                                            prevOpSearchState = currentOpSearchState;
                                            currentOpSearchState = CVeSearchConnectInterrogateStates.SEARCH_SEND_VERSION_REQUEST;
                                            iMaxDataSummaryRetries++;
                                            tbSummaryStatus.Text = "Main Menu detected";
                                        }
                                        else
                                        {
                                            iMaxDataSummaryRetries = 0;
                                            btnGetCVeData.Enabled = true;
                                            btnGenerateReport.Enabled = false;
                                            btnGetCVeData2.Enabled = true;
                                            btnGenerateReport2.Enabled = false;
                                            prevOpState = currentOpState;
                                            currentOpState = CVeODStates.DO_NOTHING;
                                            prevOpSearchState = currentOpSearchState;
                                            currentOpSearchState = CVeSearchConnectInterrogateStates.IDLE1;
                                            TerminateLink();
                                        }
                                        CVeOnDemandTimer.Start();
                                        break;
                                    }
                                    // Only reached after the parse failure above.
                                    prevOpSearchState = currentOpSearchState;
                                    currentOpSearchState = CVeSearchConnectInterrogateStates.SEARCH_SEND_DATA_SUMMARY_REQUEST;
                                    CVeOnDemandTimer.Start();

                                    break;
                                }
                            // Sends 'd' then a carriage return, with the same echo check as the
                            // version request. A mismatch repeats this state without a count.
                            case CVeSearchConnectInterrogateStates.SEARCH_SEND_DATA_SUMMARY_REQUEST:
                                {
                                    try
                                    {
                                        IncrementProgressBar();
                                        tbSummaryStatus.Text = "Sending data summary request";
                                        dbFile.AddMessage("Sending Data Summary Request to CVe Monitor device on Port " + CVeOnDemandSerialPort.PortName);
                                        this.Update();
                                        char returnedVal = SendCharacterToCVeMonitor('d', true, true);
                                        if (returnedVal != 'd')
                                        {
                                            prevOpSearchState = currentOpSearchState;
                                            currentOpSearchState = CVeSearchConnectInterrogateStates.SEARCH_SEND_DATA_SUMMARY_REQUEST;
                                            CVeOnDemandTimer.Start();
                                            break;
                                        }

                                        // The carriage return is sent only after the 'd' echo
                                        // matched.
                                        char returnedVal1 = SendCharacterToCVeMonitor(Convert.ToChar(13), true, true);
                                        if (returnedVal1 != Convert.ToChar(13))
                                        {
                                            prevOpSearchState = currentOpSearchState;
                                            currentOpSearchState = CVeSearchConnectInterrogateStates.SEARCH_SEND_DATA_SUMMARY_REQUEST;
                                            CVeOnDemandTimer.Start();
                                            break;
                                        }
                                        prevOpSearchState = currentOpSearchState;
                                        currentOpSearchState = CVeSearchConnectInterrogateStates.SEARCH_LISTEN_DATA_SUMMARY_RESPONSE;
                                    }
                                    catch (Exception er1)
                                    {
                                        // An exception while sending ends the search and
                                        // terminates the link.
                                        MessageBox.Show(er1.Message, "Send Data Request Error");
                                        btnGetCVeData.Enabled = true;
                                        btnGenerateReport.Enabled = false;
                                        btnGetCVeData2.Enabled = true;
                                        btnGenerateReport2.Enabled = false;
                                        prevOpState = currentOpState;
                                        currentOpState = CVeODStates.DO_NOTHING;
                                        prevOpSearchState = currentOpSearchState;
                                        currentOpSearchState = CVeSearchConnectInterrogateStates.IDLE1;
                                        TerminateLink();
                                    }
                                    CVeOnDemandTimer.Start();
                                    break;
                                }
                            // Reads the data summary, up to 512 characters. If the reply still
                            // contains "Version", the summary has not arrived and 'd' is sent
                            // again, up to the shared limit of five.
                            case CVeSearchConnectInterrogateStates.SEARCH_LISTEN_DATA_SUMMARY_RESPONSE:
                                {
                                    IncrementProgressBar();
                                    this.Update();
                                    dbFile.AddMessage("Listening to Data Summary Request from device on Port " + CVeOnDemandSerialPort.PortName);
                                    // wait for responses...
                                    for (int i1 = 0; i1 < inbuffer.Length; ++i1)
                                    {
                                        inbuffer[i1] = ' ';
                                    }

                                    // Every read waits up to 500 ms for data before timing out.
                                    CVeOnDemandSerialPort.ReadTimeout = 500;
                                    int numBytes1 = 0;
                                    int numBytesReturned = 0;
                                    IsATimeOut = false;

                                    while ((numBytes1 < 512) && (IsATimeOut == false))
                                    {
                                        numBytesReturned = ReadCOMInfo(ref inbuffer, numBytes1, 512, 500, out IsATimeOut);
                                        numBytes1 += numBytesReturned;
                                    }

                                    // tempStr keeps the summary text; the battery and device ID
                                    // steps parse it on the next two ticks without reading the
                                    // port again.
                                    tempStr = new string(inbuffer).Trim();
                                    // The shared counter continues from the version stage: if two
                                    // version retries were used, only three summary retries remain
                                    // before the limit of 5.
                                    if (tempStr.Contains("Version"))
                                    {
                                        dbFile.AddMessage("Detected... " + tempStr);
                                        if (iMaxDataSummaryRetries < 5)
                                        {
                                            btnGetCVeData.Enabled = false;
                                            btnGenerateReport.Enabled = false;
                                            btnGetCVeData2.Enabled = false;
                                            btnGenerateReport2.Enabled = false;
                                            prevOpSearchState = currentOpSearchState;
                                            currentOpSearchState = CVeSearchConnectInterrogateStates.SEARCH_SEND_DATA_SUMMARY_REQUEST;
                                            iMaxDataSummaryRetries++;
                                            tbSummaryStatus.Text = "Main Menu detected";
                                        }
                                        else
                                        {
                                            // Limit reached: the port is closed, the log file is
                                            // written, and retrieval is offered again.
                                            dbFile.AddMessage("Exceeded maximum attempts to retrieve data summary");
                                            iMaxDataSummaryRetries = 0;
                                            btnGetCVeData.Enabled = true;
                                            btnGenerateReport.Enabled = false;
                                            btnGetCVeData2.Enabled = true;
                                            btnGenerateReport2.Enabled = false;
                                            prevOpState = currentOpState;
                                            currentOpState = CVeODStates.DO_NOTHING;
                                            prevOpSearchState = currentOpSearchState;
                                            currentOpSearchState = CVeSearchConnectInterrogateStates.IDLE1;
                                            CVeOnDemandSerialPort.Close();
                                            dbFile.WriteLogFile();
                                        }
                                        CVeOnDemandTimer.Start();
                                        break;
                                    }
                                    prevOpSearchState = currentOpSearchState;
                                    currentOpSearchState = CVeSearchConnectInterrogateStates.SEARCH_GET_BATTERY_LEVEL;
                                    CVeOnDemandTimer.Start();
                                    break;
                                }
                            // Parses the battery level from the summary text kept in tempStr.
                            case CVeSearchConnectInterrogateStates.SEARCH_GET_BATTERY_LEVEL:
                                {
                                    IncrementProgressBar();
                                    tbSummaryStatus.Text = "Parsing Battery Level";
                                    dbFile.AddMessage("Parsing Battery Level");
                                    this.Update();

                                    // FindIntegerInString reads the integer after "Battery Level:"
                                    // into m_iBatteryLevel and returns false if there is none.
                                    if (FindIntegerInString("Battery Level:", tempStr, ref m_iBatteryLevel) == true)
                                    {
                                        prevOpSearchState = currentOpSearchState;
                                        currentOpSearchState = CVeSearchConnectInterrogateStates.SEARCH_GET_DEVICE_ID;
                                        // The level is passed on as text to excelInterface and the
                                        // debug log record.
                                        excelInterface.BatteryLevel = m_iBatteryLevel.ToString();
                                        dbFile.BatteryLevel = m_iBatteryLevel.ToString();
                                        dbFile.AddMessage("Battery Level: " + m_iBatteryLevel.ToString());
                                        CVeOnDemandTimer.Start();
                                        break;
                                    }
                                    else
                                    {
                                        // A parse failure closes the port, writes the log and ends
                                        // the search.
                                        MessageBox.Show("Battery Level parsing failure: " + m_strErrorString);
                                        dbFile.AddMessage("Battery Level Parsing Failure");
                                        btnGetCVeData.Enabled = true;
                                        btnGenerateReport.Enabled = false;
                                        btnGetCVeData2.Enabled = true;
                                        btnGenerateReport2.Enabled = false;
                                        prevOpState = currentOpState;
                                        currentOpState = CVeODStates.DO_NOTHING;
                                        prevOpSearchState = currentOpSearchState;
                                        currentOpSearchState = CVeSearchConnectInterrogateStates.IDLE1;
                                        CVeOnDemandSerialPort.Close();
                                        tbSummaryStatus.Text = "Battery Level parsing failure: " + m_strErrorString;
                                        dbFile.WriteLogFile();
                                        CVeOnDemandTimer.Start();
                                    }
                                    break;
                                }
                            // Parses the device ID from the same summary text and checks it
                            // against m_lstO2MDeviceID.
                            case CVeSearchConnectInterrogateStates.SEARCH_GET_DEVICE_ID:
                                {
                                    IncrementProgressBar();
                                    tbSummaryStatus.Text = "Parsing DeviceID";
                                    dbFile.AddMessage("Parsing Device ID");
                                    this.Update();

                                    // FindStringValueInString reads the text after "DeviceID:"
                                    // into m_strDeviceID.
                                    if (FindStringValueInString("DeviceID:", tempStr, ref m_strDeviceID) == true)
                                    {
                                        prevOpSearchState = currentOpSearchState;
                                        currentOpSearchState = CVeSearchConnectInterrogateStates.SEARCH_UPDATE_DEVICEID_BATTLEVEL_GUI;

                                        excelInterface.DeviceID = m_strDeviceID;
                                        dbFile.DeviceID = m_strDeviceID;
                                        dbFile.AddMessage("Device ID: " + m_strDeviceID);

                                        // List Contains uses exact, case-sensitive string
                                        // equality, so the ID must match a list entry character
                                        // for character.
                                        m_bO2MEnable = m_lstO2MDeviceID.Contains(m_strDeviceID);

                                        CVeOnDemandTimer.Start();
                                        break;
                                    }
                                    else
                                    {
                                        // A parse failure ends the search the same way as a
                                        // battery failure.
                                        MessageBox.Show("DeviceID parsing failure: " + m_strErrorString);
                                        dbFile.AddMessage("DeviceID Parsing Failure");
                                        btnGetCVeData.Enabled = true;
                                        btnGenerateReport.Enabled = false;
                                        btnGetCVeData2.Enabled = true;
                                        btnGenerateReport2.Enabled = false;
                                        prevOpState = currentOpState;
                                        currentOpState = CVeODStates.DO_NOTHING;
                                        prevOpSearchState = currentOpSearchState;
                                        currentOpSearchState = CVeSearchConnectInterrogateStates.IDLE1;
                                        CVeOnDemandSerialPort.Close();
                                        tbSummaryStatus.Text = "DeviceID parsing failure: " + m_strErrorString;
                                        dbFile.WriteLogFile();
                                        CVeOnDemandTimer.Start();
                                        break;
                                    }
                                }
                            // Shows the parsed battery level and device ID on the main panel.
                            case CVeSearchConnectInterrogateStates.SEARCH_UPDATE_DEVICEID_BATTLEVEL_GUI:
                                {
                                    IncrementProgressBar();
                                    tbSummaryStatus.Text = "Updating Battery Level and DeviceID Main Panel Displays";
                                    this.Update();

                                    tbBatteryLevel.Text = m_iBatteryLevel.ToString();
                                    tbDeviceID.Text = m_strDeviceID;
                                    prevOpSearchState = currentOpSearchState;
                                    currentOpSearchState = CVeSearchConnectInterrogateStates.SEARCH_SEND_CUSTOM_DATA_REQUEST;
                                    CVeOnDemandTimer.Start();
                                }
                                break;
                            // Sends 'b' then a carriage return to request the custom data block,
                            // with the same echo check as the earlier commands. A mismatch repeats
                            // this state.
                            case CVeSearchConnectInterrogateStates.SEARCH_SEND_CUSTOM_DATA_REQUEST:
                                {
                                    tbSummaryStatus.Text = "Sending Custom Data Request Command";
                                    dbFile.AddMessage("Sending Custom Data Request Command to device on Port " + CVeOnDemandSerialPort.PortName);
                                    IncrementProgressBar();
                                    this.Update();
                                    char customDataResponse = SendCharacterToCVeMonitor('b', true, true);
                                    if (customDataResponse != 'b')
                                    {
                                        prevOpSearchState = currentOpSearchState;
                                        currentOpSearchState = CVeSearchConnectInterrogateStates.SEARCH_SEND_CUSTOM_DATA_REQUEST;
                                        CVeOnDemandTimer.Start();
                                        break;
                                    }

                                    // The carriage return is sent only after 'b' came back.
                                    customDataResponse = SendCharacterToCVeMonitor(Convert.ToChar(13), true, true);
                                    if (customDataResponse != Convert.ToChar(13))
                                    {
                                        prevOpSearchState = currentOpSearchState;
                                        currentOpSearchState = CVeSearchConnectInterrogateStates.SEARCH_SEND_CUSTOM_DATA_REQUEST;
                                        CVeOnDemandTimer.Start();
                                        break;
                                    }
                                    prevOpSearchState = currentOpSearchState;
                                    // The block is read on the next tick.
                                    currentOpSearchState = CVeSearchConnectInterrogateStates.SEARCH_LISTEN_CUSTOM_DATA_RESPONSE;
                                    CVeOnDemandTimer.Start();
                                    break;
                                }
                            // Reads the custom data block: a leading character, an escaped data
                            // area from index 1 to 119, and an eight-character hex checksum at 120
                            // to 127. A matching checksum copies the decoded fields into
                            // CVeDeviceInfo in one of two layouts; a mismatch treats the device as
                            // uninitialized and asks for a starting cycle count.
                            case CVeSearchConnectInterrogateStates.SEARCH_LISTEN_CUSTOM_DATA_RESPONSE:
                                {
                                    dbFile.AddMessage("Listening to custom data response from device on Port " + CVeOnDemandSerialPort.PortName);
                                    IncrementProgressBar();
                                    this.Update();
                                    for (int i1 = 0; i1 < inbuffer.Length; ++i1)
                                    {
                                        inbuffer[i1] = ' ';
                                    }

                                    // The port timeout is set to 5000 ms here, while each
                                    // ReadCOMInfo call is passed 500.
                                    CVeOnDemandSerialPort.ReadTimeout = 5000;
                                    int numBytes1 = 0;
                                    int numBytesReturned = 0;
                                    IsATimeOut = false;

                                    // Reads at most 150 characters, enough for the checksum at
                                    // index 127.
                                    while ((numBytes1 < 150) && (IsATimeOut == false))
                                    {
                                        numBytesReturned = ReadCOMInfo(ref inbuffer, numBytes1, 150, 500, out IsATimeOut);
                                        numBytes1 += numBytesReturned;
                                    }

                                    tempStr = new string(inbuffer).Trim();
                                    dbFile.AddMessage("Custom Data: " + tempStr);
                                    // The checksum is taken over inbuffer as received, before the
                                    // escape decoding below, with arguments 1 and 119, so it
                                    // covers the escaped text.
                                    OriginalReadFletcherChecksum = CustomChecksum(inbuffer, 1, 119);
                                    // Logged as eight zero-padded hex digits; for example 0x1A2B
                                    // is written as 00001A2B.
                                    dbFile.AddMessage("Calculated Fletcher Checksum: 0x" + OriginalReadFletcherChecksum.ToString("X").PadLeft(8, '0'));
                                    // mychar receives the decoded text, which is never longer than
                                    // the raw area.
                                    char[] mychar = new char[150];
                                    int i2 = 1;
                                    int k = 0;
                                    // Decodes the data area from index 1 up to index 119. '!'
                                    // followed by '5','1' becomes 'Q', '!' followed by '7','1'
                                    // becomes 'q', and '!' followed by '2','1' becomes '!', as
                                    // ConstructCustomDataBuffer writes them. Every other character
                                    // is copied as is. For example, "AB!51C" decodes to "ABQC".
                                    // Each escape shortens the decoded text by two, so the field
                                    // offsets below refer to positions in mychar, not in inbuffer.
                                    do
                                    {
                                        // Plain characters are copied, and both indices advance by
                                        // one.
                                        if (inbuffer[i2] != Convert.ToChar(0x21))    // '!'
                                        {
                                            mychar[k++] = inbuffer[i2++];
                                        }
                                        else
                                        {
                                            // Skips the '!' itself; the next two characters choose
                                            // the replacement.
                                            i2++;
                                            char c1 = inbuffer[i2++];
                                            char c2 = inbuffer[i2++];

                                            if ((c1 == Convert.ToChar(0x35)) && (c2 == Convert.ToChar(0x31)))    // '5' and '1'
                                            {
                                                mychar[k++] = (char)0x51;   // 'Q'
                                            }
                                            else if ((c1 == Convert.ToChar(0x37)) && (c2 == Convert.ToChar(0x31)))      // '7' and 1'
                                            {
                                                mychar[k++] = (char)0x71;   // 'q'
                                            }
                                            else if ((c1 == Convert.ToChar(0x32)) && (c2 == Convert.ToChar(0x31)))      // '2' and '1'
                                            {
                                                mychar[k++] = (char)0x21;   // '!'
                                            }
                                            else
                                            {
                                                // An unknown pair after '!' aborts the interrogation
                                                // with a message, closes the link and writes the
                                                // log.
                                                m_strErrorString = "Custom Data Letter Q encoding error";
                                                MessageBox.Show(m_strErrorString);
                                                btnGetCVeData.Enabled = true;
                                                btnGenerateReport.Enabled = false;
                                                btnGetCVeData2.Enabled = true;
                                                btnGenerateReport2.Enabled = false;
                                                prevOpState = currentOpState;
                                                currentOpState = CVeODStates.DO_NOTHING;
                                                prevOpSearchState = currentOpSearchState;
                                                currentOpSearchState = CVeSearchConnectInterrogateStates.IDLE1;
                                                TerminateLink();
                                                dbFile.WriteLogFile();
                                                CVeOnDemandTimer.Start();
                                                break;
                                            }
                                        }
                                    } while (i2 < 120);

                                    // The break above leaves only the decode loop; the
                                    // abandoned interrogation ends here.
                                    if (currentOpSearchState == CVeSearchConnectInterrogateStates.IDLE1)
                                    {
                                        break;
                                    }

                                    // Sixteen NULs, of which only the first eight are overwritten
                                    // from indices 120 to 127.
                                    char[] csstored = new char[16];
                                    for (int i3 = 0; i3 < 16; ++i3)
                                    {
                                        csstored[i3] = Convert.ToChar(0x00);
                                    }
                                    for (int i3 = 120; i3 < 128; ++i3)
                                    {
                                        csstored[i3 - 120] = inbuffer[i3];
                                    }
                                    string tempString1 = new string(csstored);
                               
                                    
                                    // Trim() does not remove NUL, since it is not whitespace, so
                                    // the second Trim with a NUL array strips the unused tail. For
                                    // example "00001A2B" followed by eight NULs becomes
                                    // "00001A2B".
                                    tempString1 = tempString1.Trim();
                                    char[] mychar1 = new char[1] { Convert.ToChar(0) };
                                    string tempString2 = tempString1.Trim(mychar1);
                                    uint checksum = 0;
                                    try
                                    {
                                        // Parses the text as hexadecimal, so "00001A2B" becomes
                                        // 0x1A2B.
                                        checksum = uint.Parse(tempString2, System.Globalization.NumberStyles.HexNumber);
                                    }
                                    catch (Exception er1)
                                    {
                                        // On a parse failure checksum stays 0, so the comparison
                                        // below matches only if the computed checksum is also 0.
                                        m_strErrorString = "Stored Checksum [" + tempString2 + "] is invalid";
                                    }
                                    // A match means the device holds valid custom data, so its
                                    // fields are copied out.
                                    if (OriginalReadFletcherChecksum == checksum)
                                    {
                                        string maxAllowedValueStr = string.Empty;
                                        string repFieldWithZerosAdded = string.Empty;
                                        dbFile.AddMessage("Checksum verification successful...Parsing data into constituent Parts");
                                        // Both layouts start the same: ProgramName at decoded
                                        // 0–14, MoldNumber at 15–24 and PartName at 25–44.
                                        for (int i3 = 0; i3 < 15; ++i3)
                                        {
                                            CVeDeviceInfo.ProgramName[i3] = mychar[i3];
                                        }

                                        for (int i3 = 0; i3 < 10; ++i3)
                                        {
                                           CVeDeviceInfo.MoldNumber[i3] = mychar[15 + i3];
                                        }

                                        for (int i3 = 0; i3 < 20; ++i3)
                                        {
                                            CVeDeviceInfo.PartName[i3] = mychar[25 + i3];
                                        }

                                        // Decoded index 117 tells the layouts apart. The older
                                        // layout ends its StartingCycleCount at 116 and leaves 117
                                        // as a space. The newer layout's
                                        // lastUnscheduleReportCycles runs from 110 to 117, so 117
                                        // holds a character.
                                        if (mychar[117] == (char)' ')
                                        {
                                            m_bIsPre170CustomData = true;
                                        }
                                        else
                                        {
                                            m_bIsPre170CustomData = false;
                                        }

                                        if (m_bIsPre170CustomData == true)
                                        {
                                            dbFile.AddMessage("pre1.7.0 Custom Data format detected");
                                        }
                                        else
                                        {
                                            dbFile.AddMessage("versino 1.7.0 or higher Custom Data format detected");
                                        }
                                        // Older layout: each numeric field is read from a wider
                                        // slot into a pre170CVeDeviceInfo array, trimmed, then
                                        // right-aligned into the narrower CVeDeviceInfo field.
                                        if (m_bIsPre170CustomData == true)
                                        {
                                            for (int i3 = 0; i3 < 10; ++i3)
                                            {
                                                // Target activity occupies decoded 45–54 in the
                                                // older layout.
                                                pre170CVeDeviceInfo.TargetActivity[i3] = mychar[45 + i3];
                                            }

                                            // Trimmed text of the ten-character slot; "-1" is then
                                            // mapped to "0".
                                            maxAllowedValueStr = new string(pre170CVeDeviceInfo.TargetActivity).Trim();

                                            if (maxAllowedValueStr == "-1")
                                            {
                                                maxAllowedValueStr = "0";
                                            }


                                            // An empty slot leaves CVeDeviceInfo.TargetActivity as
                                            // it was.
                                            if (maxAllowedValueStr != string.Empty)
                                            {
                                                // Values longer than two characters only show an
                                                // error; the field is left unchanged. For example
                                                // "100" is rejected.
                                                if (maxAllowedValueStr.Length > 2)
                                                {
                                                    MessageBox.Show("Value of: " + maxAllowedValueStr + " cannot be reduced to 2 characters",
                                                                         "Value conversion Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                                }
                                                else
                                                {
                                                    // {0,2} right-aligns with spaces, so "7" becomes "
                                                    // 7" and "-1" ends up as " 0".
                                                    repFieldWithZerosAdded = string.Format("{0,2}", maxAllowedValueStr);
                                                    // Copies exactly two characters into the start of
                                                    // TargetActivity.
                                                    repFieldWithZerosAdded.CopyTo(0, CVeDeviceInfo.TargetActivity, 0, 2);
                                                }
                                            }

                                        }
                                        else
                                        {
                                            // Newer layout: target activity is already two
                                            // characters, at decoded 45–46, and is copied
                                            // unchanged.
                                            for (int i3 = 0; i3 < 2; ++i3)
                                            {
                                                CVeDeviceInfo.TargetActivity[i3] = mychar[45 + i3];
                                            }
                                        }
                                        if (m_bIsPre170CustomData == true)
                                        {
                                            for (int i3 = 0; i3 < 10; ++i3)
                                            {
                                                // Older layout: target cycles occupy decoded 55–64.
                                                pre170CVeDeviceInfo.TargetCycles[i3] = mychar[55 + i3];
                                            }

                                            maxAllowedValueStr = new string(pre170CVeDeviceInfo.TargetCycles).Trim();

                                            // Same mapping of "-1" to "0" as for target activity.
                                            if (maxAllowedValueStr == "-1")
                                            {
                                                maxAllowedValueStr = "0";
                                            }


                                            if (maxAllowedValueStr != string.Empty)
                                            {
                                                // Four characters at most; for example "12345" is
                                                // rejected and the field is kept.
                                                if (maxAllowedValueStr.Length > 4)
                                                {
                                                    MessageBox.Show("Value of: " + maxAllowedValueStr + " cannot be reduced to 4 characters",
                                                                            "Value conversion Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                                }
                                                else
                                                {
                                                    // {0,4} right-aligns with spaces: "45" becomes "
                                                    // 45".
                                                    repFieldWithZerosAdded = string.Format("{0,4}", maxAllowedValueStr);
                                                    repFieldWithZerosAdded.CopyTo(0, CVeDeviceInfo.TargetCycles, 0, 4);
                                                }
                                            }
                                        }
                                        else
                                        {
                                            for (int i3 = 0; i3 < 4; ++i3)
                                            {
                                                // Newer layout: four characters at decoded 47–50.
                                                CVeDeviceInfo.TargetCycles[i3] = mychar[47 + i3];
                                            }
                                        }

                                        if (m_bIsPre170CustomData == true)
                                        {
                                            for (int i3 = 0; i3 < 30; ++i3)
                                            {
                                                // Older layout: customer name occupies decoded
                                                // 65–94.
                                                pre170CVeDeviceInfo.CustomerName[i3] = mychar[65 + i3];
                                            }

                                            // Customer names are not mapped from "-1".
                                            maxAllowedValueStr = new string(pre170CVeDeviceInfo.CustomerName).Trim();
                                            if (maxAllowedValueStr != string.Empty)
                                            {
                                                if (maxAllowedValueStr.Length > 30)
                                                {
                                                    MessageBox.Show("Value of: " + maxAllowedValueStr + " cannot be reduced to 30 characters",
                                                                           "Value conversion Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                                }
                                                else
                                                {
                                                    // {0,30} right-aligns the trimmed name in thirty
                                                    // characters, so "ABC" is stored with 27 leading
                                                    // spaces.
                                                    repFieldWithZerosAdded = string.Format("{0,30}", maxAllowedValueStr);
                                                    repFieldWithZerosAdded.CopyTo(0, CVeDeviceInfo.CustomerName, 0, 30);
                                                }
                                            }
                                        }
                                        else
                                        {
                                            for (int i3 = 0; i3 < 30; ++i3)
                                            {
                                                // Newer layout: thirty characters at decoded 51–80,
                                                // copied unchanged.
                                                CVeDeviceInfo.CustomerName[i3] = mychar[51 + i3];
                                            }
                                        }
                                        if (m_bIsPre170CustomData == true)
                                        {
                                            for (int i3 = 0; i3 < 7; ++i3)
                                            {
                                                // Older layout: seven characters at decoded 95–101.
                                                pre170CVeDeviceInfo.MaintenanceRequirement[i3] = mychar[95 + i3];
                                            }

                                            maxAllowedValueStr = new string(pre170CVeDeviceInfo.MaintenanceRequirement).Trim();

                                            if (maxAllowedValueStr == "-1")
                                            {
                                                maxAllowedValueStr = "0";
                                            }


                                            if (maxAllowedValueStr != string.Empty)
                                            {
                                                // The newer field holds six characters, so a
                                                // seven-character older value cannot be stored and
                                                // is rejected.
                                                if (maxAllowedValueStr.Length > 6)
                                                {
                                                    MessageBox.Show("Value of: " + maxAllowedValueStr + " cannot be reduced to 6 characters",
                                                                         "Value conversion Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                                }
                                                else
                                                {
                                                    // {0,6} right-aligns with spaces: "500" becomes "
                                                    // 500".
                                                    repFieldWithZerosAdded = string.Format("{0,6}", maxAllowedValueStr);
                                                    repFieldWithZerosAdded.CopyTo(0, CVeDeviceInfo.MaintenanceRequirement, 0, 6);
                                                }
                                            }
                                        }
                                        else
                                        {
                                            for (int i3 = 0; i3 < 6; ++i3)
                                            {
                                                // Newer layout: six characters at decoded 81–86.
                                                CVeDeviceInfo.MaintenanceRequirement[i3] = mychar[81 + i3];
                                            }
                                        }

                                        if (m_bIsPre170CustomData == true)
                                        {
                                            for (int i3 = 0; i3 < 7; ++i3)
                                            {
                                                // Older layout: seven characters at decoded 102–108.
                                                pre170CVeDeviceInfo.MaintenanceInterval[i3] = mychar[102 + i3];
                                            }

                                            maxAllowedValueStr = new string(pre170CVeDeviceInfo.MaintenanceInterval).Trim();

                                            if (maxAllowedValueStr == "-1")
                                            {
                                                maxAllowedValueStr = "0";
                                            }


                                            if (maxAllowedValueStr != string.Empty)
                                            {
                                                if (maxAllowedValueStr.Length > 6)
                                                {
                                                    MessageBox.Show("Value of: " + maxAllowedValueStr + " cannot be reduced to 6 characters",
                                                                         "Value conversion Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                                }
                                                else
                                                {
                                                    // Same six-character right alignment as the
                                                    // requirement field.
                                                    repFieldWithZerosAdded = string.Format("{0,6}", maxAllowedValueStr);
                                                    repFieldWithZerosAdded.CopyTo(0, CVeDeviceInfo.MaintenanceInterval, 0, 6);
                                                }
                                            }
                                        }
                                        else
                                        {
                                            for (int i3 = 0; i3 < 6; ++i3)
                                            {
                                                // Newer layout: six characters at decoded 87–92.
                                                CVeDeviceInfo.MaintenanceInterval[i3] = mychar[87 + i3];
                                            }
                                        }

                                        if (m_bIsPre170CustomData == true)
                                        {

                                            for (int i3 = 0; i3 < 8; ++i3)
                                            {
                                                // Older layout: eight characters at decoded 109–116.
                                                pre170CVeDeviceInfo.StartingCycleCount[i3] = mychar[109 + i3];
                                            }

                                            // No "-1" mapping for the starting cycle count.
                                            maxAllowedValueStr = new string(pre170CVeDeviceInfo.StartingCycleCount).Trim();

                                            if (maxAllowedValueStr != string.Empty)
                                            {
                                                if (maxAllowedValueStr.Length > 8)
                                                {
                                                    MessageBox.Show("Value of: " + maxAllowedValueStr + " cannot be reduced to 8 characters",
                                                                           "Value conversion Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                                }
                                                else
                                                {
                                                    // {0,8} right-aligns with spaces: "1234" becomes "
                                                    // 1234".
                                                    repFieldWithZerosAdded = string.Format("{0,8}", maxAllowedValueStr);
                                                    repFieldWithZerosAdded.CopyTo(0, CVeDeviceInfo.StartingCycleCount, 0, 8);
                                                }
                                            }
                                        }
                                        else
                                        {
                                            for (int i3 = 0; i3 < 8; ++i3)
                                            {
                                                // Newer layout: eight characters at decoded 93–100.
                                                CVeDeviceInfo.StartingCycleCount[i3] = mychar[93 + i3];
                                            }
                                        }

                                        // These three fields exist only in the newer layout. For
                                        // older data they keep whatever values they already held.
                                        if (m_bIsPre170CustomData == false)
                                        {
                                            // The tool transfer flag is a single character at
                                            // decoded 101.
                                            CVeDeviceInfo.toolXfer[0] = mychar[101];

                                            for (int i1 = 0; i1 < 8; ++i1)
                                            {
                                                // Last PM report cycles occupy decoded 102–109.
                                                CVeDeviceInfo.lastPMReportCycles[i1] = mychar[102 + i1];
                                            }

                                            for (int i1 = 0; i1 < 8; ++i1)
                                            {
                                                // Last unscheduled report cycles occupy decoded
                                                // 110–117, the range that includes the layout marker
                                                // at 117.
                                                CVeDeviceInfo.lastUnscheduleReportCycles[i1] = mychar[110 + i1];
                                            }
                                        }

                                    }
                                    else
                                    {
                                        // A mismatched or unreadable checksum is treated as an
                                        // uninitialized device: the test block is cleared and the
                                        // user is asked for a starting cycle count.
                                        dbFile.AddMessage("Checksum verification failed...Device Uninitialized");
                                        StartCycleCountFrm frmSCC = new StartCycleCountFrm();
                                        bool bSuccessfulParse = false;
                                        long myTempInt = 0;

                                        // The block is cleared before StartingCycleCount is read
                                        // below, so the dialog is prefilled from the cleared
                                        // value.
                                        ClearDeviceTestBlock();
                                        // A value that is not a whole number is prefilled as 0.
                                        bSuccessfulParse = long.TryParse(new string(CVeDeviceInfo.StartingCycleCount).Trim(), out myTempInt);
                                        if (bSuccessfulParse == true)
                                        {
                                            frmSCC.m_lStartingCycleCount = myTempInt;
                                        }
                                        else
                                        {
                                            frmSCC.m_lStartingCycleCount = 0;
                                        }

                                        // PrepopulateTextBox is called after m_lStartingCycleCount
                                        // is set, so the dialog shows that value.
                                        frmSCC.PrepopulateTextBox();

                                        DialogResult retVal = frmSCC.ShowDialog();
                                        if (retVal == DialogResult.OK)
                                        {
                                            long tempVal = frmSCC.m_lStartingCycleCount;
                                            string maxAllowedValueStr = string.Empty;
                                            string repFieldWithZerosAdded = string.Empty;
                                            maxAllowedValueStr = tempVal.ToString();
                                            // The entered count is right-aligned into eight
                                            // characters; 1234 becomes "    1234".
                                            repFieldWithZerosAdded = string.Format("{0,8}", maxAllowedValueStr);
                                            repFieldWithZerosAdded.CopyTo(0, CVeDeviceInfo.StartingCycleCount, 0, 8);

                                            // Set only when the user confirmed a value; a
                                            // cancelled dialog leaves it false.
                                            m_bUpdateStartingCyclesCount = true;

                                        }
                                        else
                                        {
                                            m_bUpdateStartingCyclesCount = false;
                                        }
                                    }

                                    // Both checksum outcomes continue to the next step.
                                    prevOpSearchState = currentOpSearchState;
                                    currentOpSearchState = CVeSearchConnectInterrogateStates.SEARCH_VERIFY_CUSTOM_DATA_CHECKSUM;
                                    CVeOnDemandTimer.Start();
                                    break;
                                }
                            // Only advances the progress bar and the state.
                            case CVeSearchConnectInterrogateStates.SEARCH_VERIFY_CUSTOM_DATA_CHECKSUM:
                                {
                                    IncrementProgressBar();
                                    prevOpSearchState = currentOpSearchState;
                                    currentOpSearchState = CVeSearchConnectInterrogateStates.SEARCH_UPDATE_MOLD_DATA_GUI;


                                    CVeOnDemandTimer.Start();

                                }
                                break;
                            // Only advances the progress bar and moves on to the session data
                            // request.
                            case CVeSearchConnectInterrogateStates.SEARCH_UPDATE_MOLD_DATA_GUI:
                                {
                                    IncrementProgressBar();
                                    prevOpSearchState = currentOpSearchState;
                                    currentOpSearchState = CVeSearchConnectInterrogateStates.SEARCH_SEND_SESSION_DATA_REQUEST;

                                    CVeOnDemandTimer.Start();
                                }
                                break;
                            // Sends 's' and waits for its echo, then sends a carriage return and
                            // waits for that echo. Both are written straight to the port rather
                            // than through SendCharacterToCVeMonitor, and any mismatch repeats
                            // this state on the next tick.
                            case CVeSearchConnectInterrogateStates.SEARCH_SEND_SESSION_DATA_REQUEST:
                                {
                                    tbSummaryStatus.Text = "Sending session data request command";
                                    IncrementProgressBar();

                                    dbFile.AddMessage("Sending Session Data Request to device on Port - " + CVeOnDemandSerialPort.PortName);

                                    // outchar holds both characters; the first Write sends only
                                    // index 0.
                                    outchar[0] = 's';
                                    outchar[1] = Convert.ToChar(13);
                                    bool booler = CVeOnDemandSerialPort.IsOpen;
                                    // Buffers and inputQueue are emptied so the next byte read is
                                    // the echo.
                                    CVeOnDemandSerialPort.DiscardOutBuffer();
                                    CVeOnDemandSerialPort.DiscardInBuffer();
                                    inputQueue.Clear();
                                    CVeOnDemandSerialPort.WriteTimeout = 500;
                                    CVeOnDemandSerialPort.Write(outchar, 0, 1);

                                    // Cleared to spaces so a missing echo leaves a space in
                                    // inbuffer[0].
                                    for (int i1 = 0; i1 < inbuffer.Length; ++i1)
                                    {
                                        inbuffer[i1] = ' ';
                                    }
                                    CVeOnDemandSerialPort.ReadTimeout = 1000;
                                    int numBytes1 = 0;
                                    int numBytesReturned = 0;
                                    do
                                    {
                                        // The third argument 1 limits the read to a single
                                        // character, the expected echo.
                                        numBytesReturned = ReadCOMInfo(ref inbuffer, numBytes1, 1, 500, out IsATimeOut);
                                        numBytes1 += numBytesReturned;
                                    } while ((numBytes1 < 1) && (IsATimeOut == false));

                                    tempStr = new string(inbuffer).Trim();

                                    // Compared on the raw first character, not on the trimmed
                                    // string.
                                    if (inbuffer[0] == 's')
                                    {
                                        CVeOnDemandSerialPort.DiscardOutBuffer();
                                        CVeOnDemandSerialPort.DiscardInBuffer();
                                        inputQueue.Clear();
                                        // Index 1 of outchar is the carriage return, sent only
                                        // after the 's' echo.
                                        CVeOnDemandSerialPort.Write(outchar, 1, 1);

                                        for (int i1 = 0; i1 < inbuffer.Length; ++i1)
                                        {
                                            // Cleared to NUL here; a missing echo leaves
                                            // inbuffer[0] as NUL and fails the test below.
                                            inbuffer[i1] = (char)0x00;
                                        }
                                        CVeOnDemandSerialPort.ReadTimeout = 1000;
                                        numBytes1 = 0;
                                        numBytesReturned = 0;
                                        do
                                        {
                                            numBytesReturned = ReadCOMInfo(ref inbuffer, numBytes1, 1, 500, out IsATimeOut);
                                            numBytes1 += numBytesReturned;
                                        } while ((numBytes1 < 1) && (IsATimeOut == false));
                                        tempStr = new string(inbuffer).Trim();
                                        if (inbuffer[0] == Convert.ToChar(13))
                                        {
                                            // The session byte count is reset before the first
                                            // packet is appended.
                                            iSessionTotalActualBytes = 0;
                                            prevOpSearchState = currentOpSearchState;
                                            currentOpSearchState = CVeSearchConnectInterrogateStates.SEARCH_GET_SESSION_DATA_PACKET;
                                            CVeOnDemandTimer.Start();
                                            break;
                                        }
                                        else
                                        {
                                            prevOpSearchState = currentOpSearchState;
                                            currentOpSearchState = CVeSearchConnectInterrogateStates.SEARCH_SEND_SESSION_DATA_REQUEST;
                                            CVeOnDemandTimer.Start();
                                            break;
                                        }
                                    }
                                    else
                                    {
                                        prevOpSearchState = currentOpSearchState;
                                        currentOpSearchState = CVeSearchConnectInterrogateStates.SEARCH_SEND_SESSION_DATA_REQUEST;
                                        CVeOnDemandTimer.Start();
                                        break;
                                    }

                                }
                            // Each tick reads one block of up to 512 characters into tempBuf and
                            // appends it to inbuffer at iSessionTotalActualBytes. The state
                            // repeats until a read returns nothing or inbuffer is full.
                            case CVeSearchConnectInterrogateStates.SEARCH_GET_SESSION_DATA_PACKET:
                                {
                                    iByteCnt = 0;

                                    CVeOnDemandSerialPort.ReadTimeout = 1000;

                                    int numBytes1 = 0;
                                    int numBytesReturned = 0;
                                    // tempBuf is zeroed so characters left from the previous block
                                    // cannot be appended again.
                                    for (int i1 = 0; i1 < tempBuf.Length; ++i1)
                                    {
                                        tempBuf[i1] = '\0';
                                    }

                                    do
                                    {
                                        // Reading stops when 512 characters have been collected or
                                        // a read times out after 1000 ms.
                                        numBytesReturned = ReadCOMInfo(ref tempBuf, numBytes1, 512, 1000, out IsATimeOut);
                                        numBytes1 += numBytesReturned;
                                    } while ((numBytes1 < 512) && (IsATimeOut == false));
                                    
                                    int numBytesToCopy = numBytesReturned;
                                    // Clips the copy to the space left in inbuffer. For example,
                                    // with room for 4096 and 4000 already collected, a
                                    // 512-character block is cut to 96.
                                    if (iSessionTotalActualBytes + numBytesToCopy > inbuffer.Length)
                                    {
                                        numBytesToCopy = (int)(inbuffer.Length - iSessionTotalActualBytes);
                                        // Guards against a negative count if the total already
                                        // exceeds the buffer length.
                                        if (numBytesToCopy < 0)
                                        {
                                            numBytesToCopy = 0;
                                        }
                                    }

                                    for (long j1 = iSessionTotalActualBytes; j1 < iSessionTotalActualBytes + numBytesToCopy; ++j1)
                                    {
                                        // The tempBuf index is offset back to 0 for the first
                                        // copied character.
                                        inbuffer[j1] = tempBuf[j1 - iSessionTotalActualBytes];
                                    }
                                    iSessionTotalActualBytes += numBytesToCopy;


                                    tbSummaryStatus.Text = "Total Bytes Collected: " + iSessionTotalActualBytes.ToString();
                                    dbFile.AddMessage("Total Bytes Collected : " + iSessionTotalActualBytes.ToString());
                                    this.Update();

                                    // An empty last read marks the end of the dump; a full buffer
                                    // also ends collection. The NUL pass below still runs on this
                                    // tick.
                                    if ((numBytesReturned == 0) || (iSessionTotalActualBytes >= inbuffer.Length))
                                    {
                                        prevOpSearchState = currentOpSearchState;
                                        currentOpSearchState = CVeSearchConnectInterrogateStates.SEARCH_PARSE_SESSION_DATA;
                                    }

                                    // NULs in the collected part become spaces, so the string
                                    // built in parseSessionData contains no NULs.
                                    for (long k1 = 0; k1 < iSessionTotalActualBytes; ++k1)
                                    {
                                        if (inbuffer[k1] == 0)
                                        {
                                            inbuffer[k1] = ' ';
                                        }
                                    }

                                    CVeOnDemandTimer.Start();
                                }
                                break;
                            // Turns the collected dump into the session matrix and hands it to
                            // excelInterface.
                            case CVeSearchConnectInterrogateStates.SEARCH_PARSE_SESSION_DATA:
                                {
                                    IncrementProgressBar();
                                    tbSummaryStatus.Text = "Parsing Session Data";
                                    dbFile.AddMessage("Parsing Session Data...");
                                    // Only the collected length is parsed; the rest of inbuffer is
                                    // ignored.
                                    parseSessionData(inbuffer, iSessionTotalActualBytes);
                                    // bDataSaved is set after parsing; END_TASK clears it again.
                                    bDataSaved = true;
                                    prevOpSearchState = currentOpSearchState;
                                    currentOpSearchState = CVeSearchConnectInterrogateStates.TERMINATE_DEVICE_LINK;
                                    CVeOnDemandTimer.Start();
                                }
                                break;
                            // Closes the device link, fills the test GUI with the retrieved
                            // values, checks the report path length, and then enables report
                            // generation when the required data is present.
                            case CVeSearchConnectInterrogateStates.TERMINATE_DEVICE_LINK:
                                {
                                    IncrementProgressBar();
                                    dbFile.AddMessage("Disconnecting from device on Port - " + CVeOnDemandSerialPort.PortName);

                                    TerminateLink();

                                    InitializeTestGUI();

                                    // The enabled states saved here are restored by GENERATE_WAIT
                                    // when the user cancels the lock warning.
                                    SavePreviousOptionalMouldDataTextBoxEnabledStates();

                                    int estimatedPath = 0;
                                    // Estimates the full report path from the customer, mold, part
                                    // and device ID. If the estimate fails, the length check is
                                    // skipped.
                                    if (excelInterface.EstimateCompleteFilePathLength(new string(CVeDeviceInfo.CustomerName).Trim(),
                                                                                      new string(CVeDeviceInfo.MoldNumber).Trim(),
                                                                                      new string(CVeDeviceInfo.PartName).Trim(), m_strDeviceID,
                                                                                      ref estimatedPath) == true)
                                    {
                                        // The limit is inclusive: 218 characters is rejected,
                                        // while 217 passes.
                                        if (estimatedPath >= 218)
                                        {
                                            MessageBox.Show("Total Path length for reports is " + estimatedPath.ToString() + " characters which is longer than the 218" +
                                                                " character allowed maximum length.\nPlease select a shorter path from the \"Settings\" tab and clicking the \"Browse\" button",
                                                            "Path too long", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                            // After a path that is too long, retrieval stays
                                            // disabled, and the unlock button is enabled.
                                            btnUnlockPassword.Enabled = true;
                                            btnGetCVeData.Enabled = false;
                                            btnGetCVeData2.Enabled = false;
                                            prevOpState = currentOpState;
                                            currentOpState = CVeODStates.DO_NOTHING;
                                            prevOpSearchState = currentOpSearchState;
                                            currentOpSearchState = CVeSearchConnectInterrogateStates.IDLE1;
                                            CVeOnDemandTimer.Start();
                                            break;
                                        }
                                    }
                                    // Report generation is enabled only when
                                    // HasInitDataBeenEntered reports the initial data as entered;
                                    // otherwise the status asks for it.
                                    if (HasInitDataBeenEntered() == true)
                                    {
                                        btnGenerateReport.Enabled = true;
                                        btnGenerateReport2.Enabled = true;
                                        tbSummaryStatus.Text = CVeLanguages.GenericStrings[7];
                                    }
                                    else
                                    {
                                        btnGenerateReport.Enabled = false;
                                        btnGenerateReport2.Enabled = false;
                                        tbSummaryStatus.Text = CVeLanguages.GenericStrings[0];
                                    }
                                    this.Update();
                                    // After a successful read, retrieval stays disabled until a
                                    // report finishes or fails.
                                    btnUnlockPassword.Enabled = true;
                                    btnGetCVeData.Enabled = false;
                                    btnGetCVeData2.Enabled = false;
                                    prevOpState = currentOpState;
                                    currentOpState = CVeODStates.DO_NOTHING;
                                    prevOpSearchState = currentOpSearchState;
                                    currentOpSearchState = CVeSearchConnectInterrogateStates.IDLE1;
                                    CVeOnDemandTimer.Start();
                                }
                                break;
                        }
                    }
                    break;
                // Parking state: it enables the request buttons and the file type box, and does
                // not restart the timer, so ticking stops here until the timer is started again.
                case CVeODStates.DO_NOTHING:
                    {
                        btnRequestHelp.Enabled = true;
                        btnRequestUnlock.Enabled = true;
                        btnUnlockPassword.Enabled = true;
                        cbXLSPDFFileType.Enabled = true;
                    }
                    break;
                // Starts report generation. Any unlocked mold data field brings up a warning:
                // Cancel sends the user back to edit, and any other answer continues. With
                // everything locked a splash is shown for two seconds. The report dialog then
                // collects the report details, with email entry allowed only when a route is
                // reachable.
                case CVeODStates.GENERATE_WAIT:
                    {
                        if ((m_bDataLockCustomerNameFlag == false) ||
                            (m_bDataLockMoldIDFlag == false) ||
                            (m_bDataLockPartNameFlag == false) ||
                            (m_bDataLockProgramNameFlag == false) ||
                            (m_bDataLockTargetActivityFlag == false) ||
                            (m_bDataLockTargetCycleTimeFlag == false) ||
                            (m_bDataLockMaintenanceIntervalFlag == false) ||
                            (m_bDataLockMaintenanceRequirementFlag == false))
                        {
                            // Any of the eight lock flags being false brings up the warning.
                            MoldDataLockWarningForm mddlw = new MoldDataLockWarningForm();
                            DialogResult retVal = mddlw.ShowDialog();
                            // Only Cancel goes back to editing; any other result continues to the
                            // report dialog below.
                            if (retVal == DialogResult.Cancel)
                            {
                                // Only the mold ID, part name and customer name clear locked. For
                                // example, with only target activity unlocked, locked stays true,
                                // report generation stays enabled and retrieval stays disabled.
                                bool locked = true;

                                if (m_bDataLockMoldIDFlag == false)
                                {
                                    // Required fields that are not locked show the required-text
                                    // marker and become editable.
                                    tbMoldID.Text = CVeLanguages.RequiredText;
                                    locked = false;
                                    tbMoldID.Enabled = true;
                                }

                                if (m_bDataLockPartNameFlag == false)
                                {
                                    tbPartName.Text = CVeLanguages.RequiredText;
                                    locked = false;
                                    tbPartName.Enabled = true;
                                }

                                if (m_bDataLockCustomerNameFlag == false)
                                {
                                    tbCustomer.Text = CVeLanguages.RequiredText;
                                    locked = false;
                                    tbCustomer.Enabled = true;
                                }

                                // Restores the optional field states saved in
                                // TERMINATE_DEVICE_LINK.
                                RestorePreviousOptionalMouldDataTextBoxEnabledStates();

                                btnGenerateReport.Enabled = locked;
                                // Retrieval is enabled exactly when report generation is not.
                                btnGetCVeData.Enabled = !btnGenerateReport.Enabled;
                                btnGenerateReport2.Enabled = locked;
                                btnGetCVeData2.Enabled = !btnGenerateReport2.Enabled;

                                // Resources are cleaned up only when the user is sent back to
                                // retrieval.
                                if (btnGetCVeData.Enabled == true)
                                {
                                    CleanupResourcesAfterProcessing(true);
                                }

                                prevOpState = currentOpState;
                                currentOpState = CVeODStates.DO_NOTHING;
                                prevOpSearchState = currentOpSearchState;
                                currentOpSearchState = CVeSearchConnectInterrogateStates.IDLE1;
                                CVeOnDemandTimer.Start();
                                break;
                            }
                        }
                        else
                        {
                            SoftwareCompatibilitySplash splashDialog = new SoftwareCompatibilitySplash();
                            splashDialog.Show();
                            splashDialog.Update();
                            // The two-second sleep blocks the UI thread. The preceding Update
                            // paints the splash first, because no paint messages are handled
                            // during the sleep.
                            System.Threading.Thread.Sleep(2000);
                            splashDialog.Hide();
                            splashDialog.Close();
                        }
                        ReportGenerationForm RepGenDlg1 = new ReportGenerationForm();
                        // Demographics are imported before the company and user names are read, so
                        // the dialog opens with the last values exported in
                        // UPDATE_SET_EXCEL_REPORT_INFORMATION.
                        excelInterface.ImportReportDemographics();
                        RepGenDlg1.m_strCompany = excelInterface.ReportCompanyName;
                        RepGenDlg1.m_strUserName = excelInterface.ReportUserName;

                        // Availability is refreshed to decide whether the dialog allows an email
                        // address.
                        IsGmailAvailable = excelInterface.PingProfileCVWebServer();

                        if ((IsGmailDefault == false) &&
                            (CVeLclEmailInfo.m_bAllUserInfoAllowed == true))
                        {
                            IsLocalEmailAvailable = excelInterface.SynchronousPingLocalEmailServer();
                        }

                        // Decision table: with web mail not the default, email entry is allowed
                        // only when the local server answered. With web mail the default, it is
                        // allowed only when web mail answered. Otherwise the type becomes
                        // NO_EMAIL.
                        if (IsGmailDefault == false)
                        {
                            if (IsLocalEmailAvailable == false)
                            {
                                RepGenDlg1.m_bAllowEmailAddressEntry = false;
                                excelInterface.LocalEmailClientType = EmailStatusRetValues.NO_EMAIL;
                            }
                            else
                            {
                                RepGenDlg1.m_bAllowEmailAddressEntry = true;
                                excelInterface.LocalEmailClientType = EmailStatusRetValues.LOCAL_EMAIL;
                            }
                        }
                        else
                        {
                            if (IsGmailAvailable == false)
                            {
                                RepGenDlg1.m_bAllowEmailAddressEntry = false;
                                excelInterface.LocalEmailClientType = EmailStatusRetValues.NO_EMAIL;
                            }
                            else
                            {
                                RepGenDlg1.m_bAllowEmailAddressEntry = true;
                                excelInterface.LocalEmailClientType = EmailStatusRetValues.GMAIL_EMAIL;
                            }
                        }

                        // Prepopulate is called after the fields and the email flag are set, so
                        // the dialog reflects them.
                        RepGenDlg1.Prepopulate();
                        DialogResult retVal1 = RepGenDlg1.ShowDialog();
                        if (retVal1 == DialogResult.OK)
                        {
                            // The answers are stored in CVeReportInfo because the following
                            // UPDATE_REPORT_DATA states push them into excelInterface, one per
                            // tick.
                            CVeReportInfo.m_strName = RepGenDlg1.m_strUserName;
                            CVeReportInfo.m_strCompany = RepGenDlg1.m_strCompany;
                            CVeReportInfo.m_strReportCustomerEmailAddr = RepGenDlg1.m_strCustomerEmailAddr;
                            CVeReportInfo.m_strNotes = RepGenDlg1.m_strNotes;
                            CVeReportInfo.m_strPartRevisionValue = RepGenDlg1.m_strPartsRevisionValue;
                            CVeReportInfo.m_bUnscheduledRepairReason = RepGenDlg1.m_bUnscheduledRepairReason;
                            CVeReportInfo.m_bScheduledMaintenanceReason = RepGenDlg1.m_bScheduledMaintenanceReason;
                            CVeReportInfo.m_bPartRevisionReason = RepGenDlg1.m_bPartsRevisionChangeReason;
                            CVeReportInfo.m_bGeneralQueryReason = RepGenDlg1.m_bGeneralQueryReason;

                            prevOpState = currentOpState;
                            // GENERATE_REPORT_INTERNET_PRECHECK sets prevOpState itself, so the
                            // report path survives the email check.
                            currentOpState = CVeODStates.GENERATE_REPORT_INTERNET_PRECHECK;
                            CVeOnDemandTimer.Start();

                        }
                        else
                        {
                            // A cancelled dialog releases resources, offers retrieval again and
                            // writes the log.
                            CleanupResourcesAfterProcessing(true);
                            tbSummaryStatus.Text = CVeLanguages.GenericStrings[8];

                            btnGetCVeData.Enabled = true;
                            btnGenerateReport.Enabled = false;
                            btnGetCVeData2.Enabled = true;
                            btnGenerateReport2.Enabled = false;
                            prevOpState = currentOpState;
                            currentOpState = CVeODStates.DO_NOTHING;
                            prevOpSearchState = currentOpSearchState;
                            currentOpSearchState = CVeSearchConnectInterrogateStates.IDLE1;
                            CVeOnDemandSerialPort.Close();
                            dbFile.WriteLogFile();
                            CVeOnDemandTimer.Start();
                        }

                    }
                    break;
                // Marks the report path by leaving prevOpState at
                // GENERATE_REPORT_INTERNET_PRECHECK. INTERNET_CHECK through INTERNET_CHECK_FINISH
                // do not change it, so INTERNET_CHECK_POST then moves to GENERATE_REPORT.
                case CVeODStates.GENERATE_REPORT_INTERNET_PRECHECK:
                    {
                        tbSummaryStatus.Text = "Checking internet connection...";
                        prevOpState = currentOpState;
                        currentOpState = CVeODStates.INTERNET_CHECK;
                        CVeOnDemandTimer.Start();
                    }
                    break;
                // First report step after the email check: partial cleanup, then the GUI values
                // are copied back before the field-by-field UPDATE states run.
                case CVeODStates.GENERATE_REPORT:
                    {
                        tbSummaryStatus.Text = "Generating Reports...";
                        dbFile.AddMessage("Generating Report...");

                        IncrementProgressBar();

                        // The false argument asks for a different cleanup from the true used on
                        // the failure and cancel paths.
                        CleanupResourcesAfterProcessing(false);

                        // Called before the UPDATE states read CVeDeviceInfo and CVeReportInfo.
                        UpdateTestParameterStructWithGUI();

                        prevOpState = currentOpState;
                        currentOpState = CVeODStates.UPDATE_REPORT_DATA_USER_NAME;
                        CVeOnDemandTimer.Start();


                    }
                    break;
                // One report field per tick, in this order: user name, company, email address,
                // reasons, file name, then the report information.
                case CVeODStates.UPDATE_REPORT_DATA_USER_NAME:
                    {
                        IncrementProgressBar();
                        tbSummaryStatus.Text = "Writing name to report...";

                        dbFile.AddMessage("Writing the Report User Name: " + CVeReportInfo.m_strName);
                        // The same user name is written again in
                        // UPDATE_SET_EXCEL_REPORT_INFORMATION.
                        excelInterface.ReportUserName = CVeReportInfo.m_strName;

                        prevOpState = currentOpState;
                        currentOpState = CVeODStates.UPDATE_REPORT_DATA_COMPANY_NAME;
                        CVeOnDemandTimer.Start();

                    }
                    break;
                case CVeODStates.UPDATE_REPORT_DATA_COMPANY_NAME:
                    {
                        IncrementProgressBar();
                        tbSummaryStatus.Text = "Writing company name to report...";

                        dbFile.AddMessage("Writing the Company Name: " + CVeReportInfo.m_strCompany);
                        excelInterface.ReportCompanyName = CVeReportInfo.m_strCompany;

                        prevOpState = currentOpState;
                        currentOpState = CVeODStates.UPDATE_REPORT_DATA_EMAIL_ADDR;
                        CVeOnDemandTimer.Start();

                    }
                    break;
                case CVeODStates.UPDATE_REPORT_DATA_EMAIL_ADDR:
                    {
                        IncrementProgressBar();
                        tbSummaryStatus.Text = "Passing Customer Email Address to Communications layer...";

                        // Logged only when non-empty but assigned either way, so an empty address
                        // clears the one left from an earlier report.
                        if (CVeReportInfo.m_strReportCustomerEmailAddr != string.Empty)
                        {
                            dbFile.AddMessage("Writing the Customer Email Address: " + CVeReportInfo.m_strReportCustomerEmailAddr);
                        }
                        excelInterface.ReportEmailAddress = CVeReportInfo.m_strReportCustomerEmailAddr;

                        prevOpState = currentOpState;
                        currentOpState = CVeODStates.UPDATE_REPORT_DATA_REASONS;
                        CVeOnDemandTimer.Start();

                    }
                    break;
                case CVeODStates.UPDATE_REPORT_DATA_REASONS:
                    {
                        IncrementProgressBar();
                        tbSummaryStatus.Text = "Writing Reasons to Reporting Layer...";

                        dbFile.AddMessage("Writing Report Reasons");
                        // Each reason flag is passed as 1 when checked and 0 when not.
                        excelInterface.ReportGeneralQueryReason = CVeReportInfo.m_bGeneralQueryReason ? 1 : 0;
                        excelInterface.ReportPartRevisionReason = CVeReportInfo.m_bPartRevisionReason ? 1 : 0;
                        excelInterface.ReportScheduledMaintenanceReason = CVeReportInfo.m_bScheduledMaintenanceReason ? 1 : 0;
                        excelInterface.ReportUnscheduledRepairReason = CVeReportInfo.m_bUnscheduledRepairReason ? 1 : 0;

                        prevOpState = currentOpState;
                        currentOpState = CVeODStates.UPDATE_SAVE_FILE_NAME;
                        CVeOnDemandTimer.Start();

                    }
                    break;

                // Builds the path-safe tool ID. MoldID gets the filtered text, or "DefaultToolID"
                // when nothing is left, and RawMoldID keeps the unfiltered text.
                case CVeODStates.UPDATE_SAVE_FILE_NAME:
                    {
                        IncrementProgressBar();
                        tbSummaryStatus.Text = "Posting File Name...";

                        string tempToolID = new string(CVeDeviceInfo.MoldNumber).Trim();
                       
                     
                        // FilterIllegalPathCharacters edits the string in place and returns false
                        // when it cannot.
                        if (StaticUtilityFunctions.FilterIllegalPathCharacters(ref tempToolID) == false)
                        {
                            MessageBox.Show("Error filtering invalid path characters from ToolID: " + tempToolID, "Filter Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            prevOpState = currentOpState;
                            // Unlike the part and customer filters later, a failure here still
                            // continues to the next state.
                            currentOpState = CVeODStates.UPDATE_POPULATE_EXCEL_ITEMS;
                            CVeOnDemandTimer.Start();
                            break;
                        }
                        // An ID that is empty after filtering gets a fixed default, so the save
                        // file name is never missing that part.
                        if (tempToolID == string.Empty)
                        {
                            tempToolID = "DefaultToolID";
                        }

                       

                        dbFile.AddMessage("Writing Tool ID: " + new string(CVeDeviceInfo.MoldNumber).Trim());
                        excelInterface.RawMoldID = new string(CVeDeviceInfo.MoldNumber).Trim();
                        excelInterface.MoldID = tempToolID;
                        prevOpState = currentOpState;
                        currentOpState = CVeODStates.UPDATE_POPULATE_EXCEL_ITEMS;
                        CVeOnDemandTimer.Start();

                    }
                    break;
                // Only advances the progress bar and the state.
                case CVeODStates.UPDATE_POPULATE_EXCEL_ITEMS:
                    {
                        IncrementProgressBar();
                        tbSummaryStatus.Text = "Updating spreadsheet data...";

                        prevOpState = currentOpState;
                        currentOpState = CVeODStates.UPDATE_SET_EXCEL_REPORT_INFORMATION;
                        CVeOnDemandTimer.Start();

                    }
                    break;
                // Passes the template path, numeric targets, names and notes to excelInterface and
                // builds the save file name. Filter failures on the part or customer name abort to
                // DO_NOTHING, and the next state writes the custom data back to the device.
                case CVeODStates.UPDATE_SET_EXCEL_REPORT_INFORMATION:
                    {
                        IncrementProgressBar();

                        // Kept outside the try so the Exists check below can use it.
                        FileInfo tempFileObj = null;
                        try
                        {
                            tempFileObj = new FileInfo(m_strExcelRelativePath);     // use whatever data you can, regardless of whether an excel path has been specified to convert relative path
                        }
                        catch (Exception er1)
                        {
                            // An unusable template path aborts the report: cleanup, retrieval
                            // offered again, and the log written.
                            tbSummaryStatus.Text = "Excel template file: " + m_strExcelRelativePath + " Error: " + er1.Message;
                            MessageBox.Show(tbSummaryStatus.Text, "Excel Template File Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            CleanupResourcesAfterProcessing(true);
                            btnGetCVeData.Enabled = true;
                            btnGenerateReport.Enabled = false;
                            btnGetCVeData2.Enabled = true;
                            btnGenerateReport2.Enabled = false;
                            prevOpState = currentOpState;
                            currentOpState = CVeODStates.DO_NOTHING;
                            prevOpSearchState = currentOpSearchState;
                            currentOpSearchState = CVeSearchConnectInterrogateStates.IDLE1;
                            dbFile.WriteLogFile();
                            CVeOnDemandTimer.Start();
                            break;
                        }

                        // A missing template is only reported, and processing continues with that
                        // path.
                        if (tempFileObj.Exists == false)
                        {
                            tbSummaryStatus.Text = "File: " + tempFileObj.FullName + " does not exist";
                            this.Update();
                            MessageBox.Show("File: " + tempFileObj.FullName + " does not exist");
                        }
                        excelInterface.FilePath = tempFileObj.FullName;
                        // Data is placed starting at cell A1 of the template.
                        excelInterface.DataStartLocation = "A1";
                        dbFile.AddMessage("Writing Program Name: " + new string(CVeDeviceInfo.ProgramName).Trim());
                        // Numeric device fields below are stored as trimmed text and parsed as
                        // doubles for excelInterface.
                        excelInterface.ProgramName = new string(CVeDeviceInfo.ProgramName).Trim();
                        dbFile.AddMessage("Writing Target Activity: " + double.Parse(new string(CVeDeviceInfo.TargetActivity).Trim()));
                        excelInterface.TargetActivityPercentage = double.Parse(new string(CVeDeviceInfo.TargetActivity).Trim());
                        dbFile.AddMessage("Writing Target Cycle Time (seconds): " + double.Parse(new string(CVeDeviceInfo.TargetCycles).Trim()));
                        excelInterface.TargetCycleTime = double.Parse(new string(CVeDeviceInfo.TargetCycles).Trim());
                        dbFile.AddMessage("Writing Maintenance Requirement: " + double.Parse(new string(CVeDeviceInfo.MaintenanceRequirement).Trim()));
                        excelInterface.MaintenanceRequirement = double.Parse(new string(CVeDeviceInfo.MaintenanceRequirement).Trim());
                        dbFile.AddMessage("Writing Maintenance Interval: " + double.Parse(new string(CVeDeviceInfo.MaintenanceInterval).Trim()));
                        excelInterface.MaintenanceInterval = double.Parse(new string(CVeDeviceInfo.MaintenanceInterval).Trim());


                        double tempScc = 0.0;
                        // TryParse checks the starting count first, since it may be blank, for
                        // example after a cancelled starting-count dialog.
                        bool bbSccIsNumber = double.TryParse(new string(CVeDeviceInfo.StartingCycleCount).Trim(), out tempScc);

                        if (bbSccIsNumber == true)
                        {
                            dbFile.AddMessage("Writing Starting Cycle Count: " + double.Parse(new string(CVeDeviceInfo.StartingCycleCount).Trim()));
                            excelInterface.StartingCycleCount = double.Parse(new string(CVeDeviceInfo.StartingCycleCount).Trim());
                        }
                        else
                        {
                            // A non-numeric count is replaced with "       0" (eight characters),
                            // so 0 is written to the report.
                            string repFieldWithZerosAdded = string.Empty;
                            repFieldWithZerosAdded = string.Format("{0,8}", "0");
                            repFieldWithZerosAdded.CopyTo(0, CVeDeviceInfo.StartingCycleCount, 0, 8);

                            dbFile.AddMessage("Writing Starting Cycle Count: " + double.Parse(new string(CVeDeviceInfo.StartingCycleCount).Trim()));
                            excelInterface.StartingCycleCount = double.Parse(new string(CVeDeviceInfo.StartingCycleCount).Trim());
                        }

                        if (CVeReportInfo.m_strPartRevisionValue != string.Empty)
                        {
                            dbFile.AddMessage("Writing Part Revision Value: " + CVeReportInfo.m_strPartRevisionValue);
                        }
                        // Assigned even when empty, so an earlier report's revision is cleared.
                        excelInterface.PartRevisionChange = CVeReportInfo.m_strPartRevisionValue;

                        dbFile.AddMessage("Writing Part Name: " + new string(CVeDeviceInfo.PartName).Trim());
                        string tempPartName = new string(CVeDeviceInfo.PartName).Trim();

                        // Part name failures abort the report, unlike the tool ID failure above.
                        if (StaticUtilityFunctions.FilterIllegalPathCharacters(ref tempPartName) == false)
                        {
                            MessageBox.Show("Error filtering invalid path characters from Part name: " + tempPartName, "Filter Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            CleanupResourcesAfterProcessing(true);
                            btnGetCVeData.Enabled = true;
                            btnGenerateReport.Enabled = false;
                            btnGetCVeData2.Enabled = true;
                            btnGenerateReport2.Enabled = false;
                            prevOpState = currentOpState;
                            currentOpState = CVeODStates.DO_NOTHING;
                            prevOpSearchState = currentOpSearchState;
                            currentOpSearchState = CVeSearchConnectInterrogateStates.IDLE1;
                            dbFile.WriteLogFile();
                            CVeOnDemandTimer.Start();
                            break;
                        }
                        // Same empty-name default as for the tool ID.
                        if (tempPartName == string.Empty)
                        {
                            tempPartName = "DefaultPartName";
                        }
                        excelInterface.PartName = tempPartName;
                        // PartName gets the filtered text for file paths, and RawPartName the text
                        // exactly as read.
                        excelInterface.RawPartName = new string(CVeDeviceInfo.PartName).Trim();

                        string tempCustomerName = new string(CVeDeviceInfo.CustomerName).Trim();

                        // A filter failure on the customer name also aborts the report.
                        if (StaticUtilityFunctions.FilterIllegalPathCharacters(ref tempCustomerName) == false)
                        {
                            MessageBox.Show("Error filtering invalid path characters from customer name: " + tempCustomerName, "Filter Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            CleanupResourcesAfterProcessing(true);
                            btnGetCVeData.Enabled = true;
                            btnGenerateReport.Enabled = false;
                            btnGetCVeData2.Enabled = true;
                            btnGenerateReport2.Enabled = false;
                            prevOpState = currentOpState;
                            currentOpState = CVeODStates.DO_NOTHING;
                            prevOpSearchState = currentOpSearchState;
                            currentOpSearchState = CVeSearchConnectInterrogateStates.IDLE1;
                            dbFile.WriteLogFile();
                            CVeOnDemandTimer.Start();
                            break;
                        }

                        if (tempCustomerName == string.Empty)
                        {
                            tempCustomerName = "DefaultCustomer";
                        }

                        dbFile.AddMessage("Writing Customer Name: " + new string(CVeDeviceInfo.CustomerName).Trim());
                        // The debug log record and RawCustomerName keep the unfiltered name;
                        // CustomerName gets the filtered one.
                        dbFile.CustomerName = new string(CVeDeviceInfo.CustomerName).Trim();
                        excelInterface.RawCustomerName = new string(CVeDeviceInfo.CustomerName).Trim();
                        excelInterface.CustomerName = tempCustomerName;

                        DateTime savedTime = DateTime.Now;

                        // Name pattern:
                        // customer_tool_device_day_month_year_hour_minute_second.xls. Parts are
                        // not zero-padded, so minute 7 is written as 7, not 07.
                        string stempSaveFileName = tempCustomerName + "_"
                                                 + excelInterface.MoldID.ToString() + "_" + m_strDeviceID.Trim() + "_"
                                                 + savedTime.Day.ToString() + "_" + savedTime.Month.ToString() + "_" + savedTime.Year.ToString() + "_"
                                                 + savedTime.Hour.ToString() + "_" + savedTime.Minute.ToString() + "_" + savedTime.Second.ToString() +
                                                 ".xls";

                        excelInterface.SaveFile = stempSaveFileName;


                        if (CVeReportInfo.m_strNotes != string.Empty)
                        {
                            dbFile.AddMessage("Writing Report Notes: " + CVeReportInfo.m_strNotes);
                        }
                        // Notes are assigned even when empty, and the user name is written again.
                        excelInterface.ReportNotes = CVeReportInfo.m_strNotes;
                        excelInterface.ReportUserName = CVeReportInfo.m_strName;

                        dbFile.AddMessage("Updating Report Demographics file");
                        // Saves the report demographics so GENERATE_WAIT can prefill the next
                        // report dialog through ImportReportDemographics.
                        excelInterface.ExportReportDemographics();

                        prevOpState = currentOpState;
                        // The custom memory update runs before the workbook is opened.
                        currentOpState = CVeODStates.UPDATE_CVE_CUSTOM_MEMORY;
                        CVeOnDemandTimer.Start();

                    }

                    break;
                // Opens the report workbook when Excel can be used. Without a usable Excel and
                // outside query mode it first switches to query mode and saves that setting. When
                // no workbook is opened, the state goes straight to UPDATE_UPDATE_LOGFILE.
                case CVeODStates.UPDATE_SET_EXCEL_OPEN_WORKBOOK:
                    {

                        Excel2007Interface.ExcelVersionValues xlVersion = excelInterface.GetExcelVersion();
                        // The mode switch is considered only when query mode is off.
                        if (m_bAllowQueryMode == false)
                        {
                            if ((xlVersion == Excel2007Interface.ExcelVersionValues.NOT_INSTALLED) ||
                                (xlVersion == Excel2007Interface.ExcelVersionValues.EXCEL_UNSUPPORTED))
                            {
                                MessageBox.Show("Excel not installed, must switch the Mold Data Transfer Mode", "Mode Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                // Query mode is switched on in the form and in excelInterface, and
                                // then saved.
                                m_bAllowQueryMode = true;
                                excelInterface.AllowQueryMode = m_bAllowQueryMode;

                                // If the setting cannot be saved, processing ends through
                                // END_TASK.
                                if (excelInterface.ExportEmailSettings() == false)
                                {
                                    MessageBox.Show("Error saving query mode change", "File Save Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                    btnGetCVeData.Enabled = true;
                                    btnGenerateReport.Enabled = false;
                                    btnGetCVeData2.Enabled = true;
                                    btnGenerateReport2.Enabled = false;
                                    prevOpState = currentOpState;
                                    currentOpState = CVeODStates.END_TASK;
                                    CVeOnDemandTimer.Start();
                                    break;
                                }
                            }
                        }

                        // The rest needs an installed, supported Excel.
                        if ((xlVersion != Excel2007Interface.ExcelVersionValues.EXCEL_UNSUPPORTED) &&    // if Excel is installed
                            (xlVersion != Excel2007Interface.ExcelVersionValues.NOT_INSTALLED)
                            )
                        {
                            // The workbook is opened when query mode is off, when query mode is on
                            // with an Excel file present and no encrypted file, or when the report
                            // is built from an encrypted file. Any other case skips to the log
                            // update.
                            if ((m_bAllowQueryMode == false) ||
                                ((m_bAllowQueryMode == true) && (excelInterface.DoesAnExcelFileExist() == true) && (excelInterface.DoesAnEncryptedFileExist() == false))
                                || (m_bCreateReportFromEncryptedFile == true))
                            {
                                dbFile.AddMessage("Initializing Excel Application Instance");
                                // If no Excel instance can be started, processing ends through
                                // END_TASK.
                                if (InitializeExcelApplicationInstance() == false)
                                {
                                    btnGetCVeData.Enabled = true;
                                    btnGenerateReport.Enabled = false;
                                    btnGetCVeData2.Enabled = true;
                                    btnGenerateReport2.Enabled = false;
                                    prevOpState = currentOpState;
                                    currentOpState = CVeODStates.END_TASK;
                                    CVeOnDemandTimer.Start();
                                    break;
                                }


                                // A file in use only triggers a warning; opening is still
                                // attempted.
                                if (excelInterface.IsTargetExcelFileInUse() == true)
                                {
                                    MessageBox.Show("File was in use..Please Close: " + excelInterface.ErrorMessage);
                                }

                                tbSummaryStatus.Text = "Opening Workbook";
                                IncrementProgressBar();
                                this.Update();
                                dbFile.AddMessage("Opening Excel Workbook Template");
                                // OpenWorkBook(false) either opens the template or reports failure
                                // through ErrorMessage.
                                if (excelInterface.OpenWorkBook(false) == false)
                                {
                                    // attempt to erase the stored file.

                                    tempStr = excelInterface.ErrorMessage;
                                    // Every report failure from here on sets this flag before
                                    // going to END_TASK, which calls AreFilesToBeDeleted and
                                    // DeleteMostRecentFiles.
                                    excelInterface.SetEraseMostRecentFilesFlag(true);
                                    tbSummaryStatus.Text = "Workbook open error: " + tempStr;

                                    btnGetCVeData.Enabled = true;
                                    btnGenerateReport.Enabled = false;
                                    btnGetCVeData2.Enabled = true;
                                    btnGenerateReport2.Enabled = false;
                                    prevOpState = currentOpState;
                                    currentOpState = CVeODStates.END_TASK;
                                    prevOpSearchState = currentOpSearchState;
                                    currentOpSearchState = CVeSearchConnectInterrogateStates.IDLE1;

                                    dbFile.AddMessage("Failure to Open Workbook Template: " + tempStr);
                                    dbFile.AddMessage("Processing Terminated");

                                    tbSummaryStatus.Text = "Closing Excel Application Instance";
                                    dbFile.AddMessage("Closing Excel Application Instance");
                                    // The Excel instance is destroyed before END_TASK on this and
                                    // every later failure path.
                                    DestroyExcelApplicationInstance();
                                    dbFile.WriteLogFile();
                                    CVeOnDemandTimer.Start();
                                    break;
                                }
                                prevOpState = currentOpState;
                                // Opening succeeded, so the session data is posted next.
                                currentOpState = CVeODStates.UPDATE_POSTDATA_ARRAY_TO_TEMPLATE;
                                CVeOnDemandTimer.Start();
                            }
                            else
                            {
                                prevOpState = currentOpState;
                                currentOpState = CVeODStates.UPDATE_UPDATE_LOGFILE;
                                CVeOnDemandTimer.Start();
                            }
                        }
                        else
                        {
                            prevOpState = currentOpState;
                            currentOpState = CVeODStates.UPDATE_UPDATE_LOGFILE;
                            CVeOnDemandTimer.Start();
                        }

                    }
                    break;
                // Writes the session data into the opened template. The matrix was given to
                // excelInterface earlier by parseSessionData.
                case CVeODStates.UPDATE_POSTDATA_ARRAY_TO_TEMPLATE:
                    {
                        tbSummaryStatus.Text = "Posting session data to report";
                        IncrementProgressBar();
                        dbFile.AddMessage("Posting session Data to Report");

                        // Failure follows the common pattern: mark files for erasure, show the
                        // status, destroy the Excel instance, write the log, and go to END_TASK.
                        if (excelInterface.PostDataArrayToTemplate() == false)
                        {
                            tempStr = excelInterface.ErrorMessage;
                            excelInterface.SetEraseMostRecentFilesFlag(true);
                            tbSummaryStatus.Text = "Error writing mould id to report: " + tempStr;
                            btnGetCVeData.Enabled = true;
                            btnGenerateReport.Enabled = false;
                            btnGetCVeData2.Enabled = true;
                            btnGenerateReport2.Enabled = false;
                            prevOpState = currentOpState;
                            currentOpState = CVeODStates.END_TASK;
                            prevOpSearchState = currentOpSearchState;
                            currentOpSearchState = CVeSearchConnectInterrogateStates.IDLE1;

                            tbSummaryStatus.Text = "Closing Excel Application Instance";
                            dbFile.AddMessage("Closing Excel Application Instance");
                            DestroyExcelApplicationInstance();
                            dbFile.WriteLogFile();
                            CVeOnDemandTimer.Start();
                            break;
                        }
                        else
                        {
                            dbFile.AddMessage("Posting Successful");
                        }


                        prevOpState = currentOpState;
                        currentOpState = CVeODStates.UPDATE_WRITE_SUMMARY_INFO_TO_WORKBOOK;
                        CVeOnDemandTimer.Start();
                    }
                    break;
                // Writes the summary fields into the workbook in this order: mold ID, part name,
                // language, PC region, target activity, target cycle time, customer name,
                // versions, program name, maintenance requirement, maintenance interval and
                // starting cycle count. The first failure stops the sequence and goes to END_TASK.
                case CVeODStates.UPDATE_WRITE_SUMMARY_INFO_TO_WORKBOOK:
                    {
                        tbSummaryStatus.Text = "Writing Information to Calculations worksheet";
                        dbFile.AddMessage("Populating Worksheet template with stored data");
                        IncrementProgressBar();
                        this.Update();
                        // Each write returns false on failure and leaves the reason in
                        // ErrorMessage.
                        if (excelInterface.WriteMoldIDToReport() == false)
                        {
                            tempStr = excelInterface.ErrorMessage;
                            excelInterface.SetEraseMostRecentFilesFlag(true);                          // erase the stored file if error occurs
                            tbSummaryStatus.Text = "Error writing mould id to report: " + tempStr;
                            btnGetCVeData.Enabled = true;
                            btnGenerateReport.Enabled = false;
                            btnGetCVeData2.Enabled = true;
                            btnGenerateReport2.Enabled = false;
                            prevOpState = currentOpState;
                            currentOpState = CVeODStates.END_TASK;
                            prevOpSearchState = currentOpSearchState;
                            currentOpSearchState = CVeSearchConnectInterrogateStates.IDLE1;

                            tbSummaryStatus.Text = "Closing Excel Application Instance";
                            dbFile.AddMessage("Closing Excel Application Instance");
                            DestroyExcelApplicationInstance();
                            dbFile.WriteLogFile();
                            CVeOnDemandTimer.Start();
                            break;
                        }
                        // The progress bar advances between writes so it moves during this long
                        // step.
                        IncrementProgressBar();
                        this.Update();

                        IncrementProgressBar();
                        this.Update();

                        // Same failure handling as the mold ID write.
                        if (excelInterface.WritePartNameToReport() == false)
                        {
                            tempStr = excelInterface.ErrorMessage;
                            excelInterface.SetEraseMostRecentFilesFlag(true);
                            tbSummaryStatus.Text = "Error writing Part Name to report: " + tempStr;
                            btnGetCVeData.Enabled = true;
                            btnGenerateReport.Enabled = false;
                            btnGetCVeData2.Enabled = true;
                            btnGenerateReport2.Enabled = false;
                            prevOpState = currentOpState;
                            currentOpState = CVeODStates.END_TASK;
                            prevOpSearchState = currentOpSearchState;
                            currentOpSearchState = CVeSearchConnectInterrogateStates.IDLE1;

                            tbSummaryStatus.Text = "Closing Excel Application Instance";
                            dbFile.AddMessage("Closing Excel Application Instance");
                            DestroyExcelApplicationInstance();
                            dbFile.WriteLogFile();
                            CVeOnDemandTimer.Start();
                            break;
                        }

                        // The language write has no progress increment before it.
                        if (excelInterface.WriteLanguageToReport() == false)
                        {
                            tempStr = excelInterface.ErrorMessage;
                            excelInterface.SetEraseMostRecentFilesFlag(true);
                            tbSummaryStatus.Text = "Error writing language to report: " + tempStr;
                            btnGetCVeData.Enabled = true;
                            btnGenerateReport.Enabled = false;
                            btnGetCVeData2.Enabled = true;
                            btnGenerateReport2.Enabled = false;
                            prevOpState = currentOpState;
                            currentOpState = CVeODStates.END_TASK;
                            prevOpSearchState = currentOpSearchState;
                            currentOpSearchState = CVeSearchConnectInterrogateStates.IDLE1;

                            tbSummaryStatus.Text = "Closing Excel Application Instance";
                            dbFile.AddMessage("Closing Excel Application Instance");
                            DestroyExcelApplicationInstance();
                            dbFile.WriteLogFile();
                            CVeOnDemandTimer.Start();
                            break;
                        }

                        // The PC region write follows the language write directly.
                        if (excelInterface.WritePCLangRegionToReport() == false)
                        {
                            tempStr = excelInterface.ErrorMessage;
                            excelInterface.SetEraseMostRecentFilesFlag(true);
                            tbSummaryStatus.Text = "Error writing PC Region to report: " + tempStr;
                            btnGetCVeData.Enabled = true;
                            btnGenerateReport.Enabled = false;
                            btnGetCVeData2.Enabled = true;
                            btnGenerateReport2.Enabled = false;
                            prevOpState = currentOpState;
                            currentOpState = CVeODStates.END_TASK;
                            prevOpSearchState = currentOpSearchState;
                            currentOpSearchState = CVeSearchConnectInterrogateStates.IDLE1;

                            tbSummaryStatus.Text = "Closing Excel Application Instance";
                            dbFile.AddMessage("Closing Excel Application Instance");
                            DestroyExcelApplicationInstance();
                            dbFile.WriteLogFile();
                            CVeOnDemandTimer.Start();
                            break;
                        }

                        IncrementProgressBar();
                        this.Update();

                        // Target activity write, with the same failure handling.
                        if (excelInterface.WriteTargetActivityToReport() == false)
                        {
                            tempStr = excelInterface.ErrorMessage;
                            excelInterface.SetEraseMostRecentFilesFlag(true);
                            tbSummaryStatus.Text = "Error writing Target Activity to report: " + tempStr;
                            btnGetCVeData.Enabled = true;
                            btnGenerateReport.Enabled = false;
                            btnGetCVeData2.Enabled = true;
                            btnGenerateReport2.Enabled = false;
                            prevOpState = currentOpState;
                            currentOpState = CVeODStates.END_TASK;
                            prevOpSearchState = currentOpSearchState;
                            currentOpSearchState = CVeSearchConnectInterrogateStates.IDLE1;

                            tbSummaryStatus.Text = "Closing Excel Application Instance";
                            dbFile.AddMessage("Closing Excel Application Instance");
                            DestroyExcelApplicationInstance();
                            dbFile.WriteLogFile();
                            CVeOnDemandTimer.Start();
                            break;
                        }
                        IncrementProgressBar();
                        this.Update();

                        // Target cycle time write.
                        if (excelInterface.WriteTargetCycleTimeToReport() == false)
                        {
                            tempStr = excelInterface.ErrorMessage;
                            excelInterface.SetEraseMostRecentFilesFlag(true);
                            tbSummaryStatus.Text = "Error writing Target Cycle Time to report: " + tempStr;
                            btnGetCVeData.Enabled = true;
                            btnGenerateReport.Enabled = false;
                            btnGetCVeData2.Enabled = true;
                            btnGenerateReport2.Enabled = false;
                            prevOpState = currentOpState;
                            currentOpState = CVeODStates.END_TASK;
                            prevOpSearchState = currentOpSearchState;
                            currentOpSearchState = CVeSearchConnectInterrogateStates.IDLE1;

                            tbSummaryStatus.Text = "Closing Excel Application Instance";
                            dbFile.AddMessage("Closing Excel Application Instance");
                            DestroyExcelApplicationInstance();
                            dbFile.WriteLogFile();
                            CVeOnDemandTimer.Start();
                            break;
                        }
                        IncrementProgressBar();
                        this.Update();

                        // Customer name write.
                        if (excelInterface.WriteCustomerNameToReport() == false)
                        {
                            tempStr = excelInterface.ErrorMessage;
                            excelInterface.SetEraseMostRecentFilesFlag(true);
                            tbSummaryStatus.Text = "Error writing Customer Name to report: " + tempStr;
                            btnGetCVeData.Enabled = true;
                            btnGenerateReport.Enabled = false;
                            btnGetCVeData2.Enabled = true;
                            btnGenerateReport2.Enabled = false;
                            prevOpState = currentOpState;
                            currentOpState = CVeODStates.END_TASK;
                            prevOpSearchState = currentOpSearchState;
                            currentOpSearchState = CVeSearchConnectInterrogateStates.IDLE1;

                            tbSummaryStatus.Text = "Closing Excel Application Instance";
                            dbFile.AddMessage("Closing Excel Application Instance");
                            DestroyExcelApplicationInstance();
                            dbFile.WriteLogFile();
                            CVeOnDemandTimer.Start();
                            break;
                        }
                        // Version strings write, following the customer name with no progress
                        // increment.
                        if (excelInterface.WriteVersionsToReport() == false)
                        {
                            tempStr = excelInterface.ErrorMessage;
                            excelInterface.SetEraseMostRecentFilesFlag(true);
                            tbSummaryStatus.Text = "Error writing Version Strings to report: " + tempStr;
                            btnGetCVeData.Enabled = true;
                            btnGenerateReport.Enabled = false;
                            btnGetCVeData2.Enabled = true;
                            btnGenerateReport2.Enabled = false;
                            prevOpState = currentOpState;
                            currentOpState = CVeODStates.END_TASK;
                            prevOpSearchState = currentOpSearchState;
                            currentOpSearchState = CVeSearchConnectInterrogateStates.IDLE1;

                            tbSummaryStatus.Text = "Closing Excel Application Instance";
                            dbFile.AddMessage("Closing Excel Application Instance");
                            DestroyExcelApplicationInstance();
                            dbFile.WriteLogFile();
                            CVeOnDemandTimer.Start();
                            break;
                        }
                        IncrementProgressBar();
                        this.Update();

                        // Program name write.
                        if (excelInterface.WriteProgramNameToReport() == false)
                        {
                            tempStr = excelInterface.ErrorMessage;
                            excelInterface.SetEraseMostRecentFilesFlag(true);
                            tbSummaryStatus.Text = "Error writing Program Name to report: " + tempStr;
                            btnGetCVeData.Enabled = true;
                            btnGenerateReport.Enabled = false;
                            btnGetCVeData2.Enabled = true;
                            btnGenerateReport2.Enabled = false;
                            prevOpState = currentOpState;
                            currentOpState = CVeODStates.END_TASK;
                            prevOpSearchState = currentOpSearchState;
                            currentOpSearchState = CVeSearchConnectInterrogateStates.IDLE1;

                            tbSummaryStatus.Text = "Closing Excel Application Instance";
                            dbFile.AddMessage("Closing Excel Application Instance");
                            DestroyExcelApplicationInstance();
                            dbFile.WriteLogFile();
                            CVeOnDemandTimer.Start();
                            break;
                        }
                        IncrementProgressBar();
                        this.Update();

                        // Maintenance requirement write.
                        if (excelInterface.WriteMaintenanceRequirementToReport() == false)
                        {
                            tempStr = excelInterface.ErrorMessage;
                            excelInterface.SetEraseMostRecentFilesFlag(true);
                            tbSummaryStatus.Text = "Error writing Maintenance Requirement to report: " + tempStr;
                            btnGetCVeData.Enabled = true;
                            btnGenerateReport.Enabled = false;
                            btnGetCVeData2.Enabled = true;
                            btnGenerateReport2.Enabled = false;
                            prevOpState = currentOpState;
                            currentOpState = CVeODStates.END_TASK;
                            prevOpSearchState = currentOpSearchState;
                            currentOpSearchState = CVeSearchConnectInterrogateStates.IDLE1;

                            tbSummaryStatus.Text = "Closing Excel Application Instance";
                            dbFile.AddMessage("Closing Excel Application Instance");
                            DestroyExcelApplicationInstance();
                            dbFile.WriteLogFile();
                            CVeOnDemandTimer.Start();
                            break;
                        }
                        IncrementProgressBar();
                        this.Update();

                        // Maintenance interval write.
                        if (excelInterface.WriteMaintenanceIntervalToReport() == false)
                        {
                            tempStr = excelInterface.ErrorMessage;
                            excelInterface.SetEraseMostRecentFilesFlag(true);
                            tbSummaryStatus.Text = "Error writing Maintenance Interval to report: " + tempStr;
                            btnGetCVeData.Enabled = true;
                            btnGenerateReport.Enabled = false;
                            btnGetCVeData2.Enabled = true;
                            btnGenerateReport2.Enabled = false;
                            prevOpState = currentOpState;
                            currentOpState = CVeODStates.END_TASK;
                            prevOpSearchState = currentOpSearchState;
                            currentOpSearchState = CVeSearchConnectInterrogateStates.IDLE1;

                            tbSummaryStatus.Text = "Closing Excel Application Instance";
                            dbFile.AddMessage("Closing Excel Application Instance");
                            DestroyExcelApplicationInstance();
                            dbFile.WriteLogFile();
                            CVeOnDemandTimer.Start();
                            break;
                        }
                        IncrementProgressBar();
                        this.Update();

                        // Starting cycle count write, the last in the sequence.
                        if (excelInterface.WriteStartingCycleCountToReport() == false)
                        {
                            tempStr = excelInterface.ErrorMessage;
                            excelInterface.SetEraseMostRecentFilesFlag(true);
                            tbSummaryStatus.Text = "Error writing Starting Cycle Count to report: " + tempStr;
                            btnGetCVeData.Enabled = true;
                            btnGenerateReport.Enabled = false;
                            btnGetCVeData2.Enabled = true;
                            btnGenerateReport2.Enabled = false;
                            prevOpState = currentOpState;
                            currentOpState = CVeODStates.END_TASK;
                            prevOpSearchState = currentOpSearchState;
                            currentOpSearchState = CVeSearchConnectInterrogateStates.IDLE1;

                            tbSummaryStatus.Text = "Closing Excel Application Instance";
                            dbFile.AddMessage("Closing Excel Application Instance");
                            DestroyExcelApplicationInstance();
                            dbFile.WriteLogFile();
                            CVeOnDemandTimer.Start();
                            break;
                        }
                        // All writes succeeded, so the workbook moves on to the protect step.
                        prevOpState = currentOpState;
                        currentOpState = CVeODStates.UPDATE_PROTECT_SUMMARY_WORKSHEET;
                        CVeOnDemandTimer.Start();
                    }

                    break;
                // Only advances the progress bar and moves on to saving.
                case CVeODStates.UPDATE_PROTECT_SUMMARY_WORKSHEET:
                    {
                        IncrementProgressBar();
                        this.Update();
                        prevOpState = currentOpState;
                        currentOpState = CVeODStates.UPDATE_SAVE_WORKBOOK;
                        CVeOnDemandTimer.Start();
                    }
                    break;
                // Saves the workbook. FILE_INFO_ERROR and WORKBOOK_ERROR are fatal and go to
                // END_TASK. PDF_ERROR only clears m_bPDFSuccessful and processing continues.
                case CVeODStates.UPDATE_SAVE_WORKBOOK:
                    {
                        tbSummaryStatus.Text = "Saving Workbook";
                        dbFile.AddMessage("Saving Workbook");

                        IncrementProgressBar();
                        this.Update();
                        // The save result distinguishes fatal errors from a failed PDF export.
                        Excel2007Interface.SaveWorkBookRetValues retval = excelInterface.SaveWorkBook();
                        if ((retval == Excel2007Interface.SaveWorkBookRetValues.FILE_INFO_ERROR)
                             || (retval == Excel2007Interface.SaveWorkBookRetValues.WORKBOOK_ERROR))
                        {
                            tempStr = excelInterface.ErrorMessage;
                            excelInterface.SetEraseMostRecentFilesFlag(true);
                            tbSummaryStatus.Text = "Critical Error in attempt to Save A Document: " + tempStr;
                            System.Windows.Forms.MessageBox.Show(tbSummaryStatus.Text,
                                 "WorkBook Save Status", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                            btnGetCVeData.Enabled = true;
                            btnGenerateReport.Enabled = false;
                            btnGetCVeData2.Enabled = true;
                            btnGenerateReport2.Enabled = false;
                            prevOpState = currentOpState;
                            currentOpState = CVeODStates.END_TASK;
                            prevOpSearchState = currentOpSearchState;
                            currentOpSearchState = CVeSearchConnectInterrogateStates.IDLE1;

                            tbSummaryStatus.Text = "Closing Excel Application Instance";
                            dbFile.AddMessage("Closing Excel Application Instance");
                            DestroyExcelApplicationInstance();
                            dbFile.WriteLogFile();
                            CVeOnDemandTimer.Start();
                            break;
                        }

                        // Any result other than the two fatal ones and PDF_ERROR counts as a
                        // successful PDF.
                        if (retval == Excel2007Interface.SaveWorkBookRetValues.PDF_ERROR)
                        {
                            tbSummaryStatus.Text = "PDF File export unsuccessful...continuing on with workbook processing";
                            m_bPDFSuccessful = false;
                        }
                        else
                        {
                            m_bPDFSuccessful = true;
                        }
                        prevOpState = currentOpState;
                        currentOpState = CVeODStates.UPDATE_CLOSE_WORKBOOK;
                        CVeOnDemandTimer.Start();
                    }
                    break;
                // Closes the workbook; a failure goes to END_TASK with the usual cleanup.
                case CVeODStates.UPDATE_CLOSE_WORKBOOK:
                    {
                        tbSummaryStatus.Text = "Closing Workbook";
                        dbFile.AddMessage("Closing Workbook");

                        IncrementProgressBar();
                        this.Update();
                        if (excelInterface.CloseWorkBook() == false)
                        {
                            tempStr = excelInterface.ErrorMessage;
                            excelInterface.SetEraseMostRecentFilesFlag(true);
                            tbSummaryStatus.Text = "Error in attempt to Close Workbook: " + tempStr;
                            btnGetCVeData.Enabled = true;
                            btnGenerateReport.Enabled = false;
                            btnGetCVeData2.Enabled = true;
                            btnGenerateReport2.Enabled = false;
                            prevOpState = currentOpState;
                            currentOpState = CVeODStates.END_TASK;
                            prevOpSearchState = currentOpSearchState;
                            currentOpSearchState = CVeSearchConnectInterrogateStates.IDLE1;

                            tbSummaryStatus.Text = "Closing Excel Application Instance";
                            dbFile.AddMessage("Closing Excel Application Instance");
                            DestroyExcelApplicationInstance();
                            dbFile.WriteLogFile();
                            CVeOnDemandTimer.Start();
                            break;
                        }
                        // After closing, the log update runs next.
                        prevOpState = currentOpState;
                        currentOpState = CVeODStates.UPDATE_UPDATE_LOGFILE;

                        CVeOnDemandTimer.Start();
                    }
                    break;
                // Prepares the log update. The variables are cleared, and the previous data array
                // is loaded only when an older file exists.
                case CVeODStates.UPDATE_UPDATE_LOGFILE:
                    {
                        tbSummaryStatus.Text = "Updating Log";
                        dbFile.AddMessage("Updating Log Worksheet");

                        IncrementProgressBar();
                        this.Update();

                        // ClearVariables runs before GetPrevArray so the previous array is loaded
                        // into cleared state.
                        excelInterface.ClearVariables();

                        if (excelInterface.DoesAnOlderFileExist() == true)
                        {
                            // logfileRetVal is set here but replaced by PostProcessing in
                            // UPDATE_POST_ARRAY.
                            logfileRetVal = excelInterface.GetPrevArray();
                        }

                        prevOpState = currentOpState;
                        currentOpState = CVeODStates.UPDATE_MAINT_CHECK;

                        CVeOnDemandTimer.Start();
                    }
                    break;
                // Runs the maintenance alert check, then moves on to posting.
                case CVeODStates.UPDATE_MAINT_CHECK:
                    {
                        excelInterface.MaintAlertCheck();
                        prevOpState = currentOpState;
                        currentOpState = CVeODStates.UPDATE_POST_ARRAY;
                        CVeOnDemandTimer.Start();
                    }
                    break;
                // Runs post-processing and closes the Excel instance. NO_ERROR and
                // WORKBOOK_PDF_ERROR count as success, and any other value goes to END_TASK. On
                // success the emails are sent unless files are marked for deletion.
                case CVeODStates.UPDATE_POST_ARRAY:
                    {
                        // ClearStringArray runs before PostProcessing, which fills DebugStrings
                        // copied into the log below.
                        excelInterface.ClearStringArray();
                        logfileRetVal = excelInterface.PostProcessing();
                        dbFile.AddMessages(excelInterface.DebugStrings);

                        // Any value other than these two is fatal.
                        if ((logfileRetVal != Excel2007Interface.UpdateLogInfoRetValues.WORKBOOK_PDF_ERROR) &&
                                    (logfileRetVal != Excel2007Interface.UpdateLogInfoRetValues.NO_ERROR))
                        {
                            tempStr = excelInterface.ErrorMessage;
                            excelInterface.SetEraseMostRecentFilesFlag(true);
                            dbFile.AddMessage("Log Update failed: " + tempStr);
                            tbSummaryStatus.Text = "Error in attempt tp Update Log File: " + tempStr;
                            btnGetCVeData.Enabled = true;
                            btnGenerateReport.Enabled = false;
                            btnGetCVeData2.Enabled = true;
                            btnGenerateReport2.Enabled = false;
                            prevOpState = currentOpState;
                            currentOpState = CVeODStates.END_TASK;
                            prevOpSearchState = currentOpSearchState;
                            currentOpSearchState = CVeSearchConnectInterrogateStates.IDLE1;

                            dbFile.WriteLogFile();

                            tbSummaryStatus.Text = "Closing Excel Application Instance";
                            dbFile.AddMessage("Closing Excel Application Instance");
                            DestroyExcelApplicationInstance();

                            CVeOnDemandTimer.Start();
                            break;
                        }
                        tbSummaryStatus.Text = "Log Update Successful";

                        dbFile.AddMessage("Log Update Successful");
                        // A PDF error in post-processing clears m_bPDFSuccessful again, even after
                        // a successful save.
                        if (logfileRetVal == Excel2007Interface.UpdateLogInfoRetValues.WORKBOOK_PDF_ERROR)
                        {
                            m_bPDFSuccessful = false;
                        }
                        else
                        {
                            m_bPDFSuccessful = true;
                        }

                        tbSummaryStatus.Text = "Closing Excel Application Instance";
                        dbFile.AddMessage("Closing Excel Application Instance");
                        // The Excel instance is destroyed on success too, before the emails are
                        // sent.
                        DestroyExcelApplicationInstance();

                        // Files marked for deletion skip the emails and go straight to END_TASK.
                        if (excelInterface.AreFilesToBeDeleted() == false)
                        {
                            prevOpState = currentOpState;
                            currentOpState = CVeODStates.SEND_CORPORATE_CUSTOMER_EMAILS;
                        }
                        else
                        {
                            prevOpState = currentOpState;
                            currentOpState = CVeODStates.END_TASK;

                        }

                        CVeOnDemandTimer.Start();
                    }
                    break;
                // Sends all report emails through the chosen route and then always goes to
                // END_TASK. It is also reached directly from INTERNET_CHECK_FINISH and
                // INTERNET_CHECK_POST when a stored encrypted file is mailed.
                case CVeODStates.SEND_CORPORATE_CUSTOMER_EMAILS:
                    {
                        IncrementProgressBar();
                        this.Update();

                        // Same refresh and fallback rules as the other email states.
                        IsGmailAvailable = excelInterface.PingProfileCVWebServer();

                        if ((IsGmailDefault == false) &&
                            (CVeLclEmailInfo.m_bAllUserInfoAllowed == true))
                        {
                            IsLocalEmailAvailable = excelInterface.SynchronousPingLocalEmailServer();
                        }

                        if ((IsGmailDefault == false) &&
                              (IsLocalEmailAvailable == false) &&
                              (IsGmailAvailable == true)
                              )
                        {
                            IsGmailDefault = true;
                            excelInterface.LocalEmailClientType = EmailStatusRetValues.GMAIL_EMAIL;
                        }

                        // Gmail client is default
                        if ((IsGmailDefault == true) && (IsGmailAvailable == true))
                        {
                            // Web mail is used only when it is both the default and reachable.
                            excelInterface.LocalEmailClientType = EmailStatusRetValues.GMAIL_EMAIL;
                            dbFile.AddMessage("Sending Report Emails");
                            // The result of SendAllReportEmails is not inspected; END_TASK follows
                            // either way.
                            excelInterface.SendAllReportEmails();
                        }
                        else if (IsLocalEmailAvailable == true)
                        {
                            excelInterface.LocalEmailClientType = EmailStatusRetValues.LOCAL_EMAIL;
                            dbFile.AddMessage("Sending Report Emails");
                            excelInterface.SendAllReportEmails();
                        }
                        else
                        {
                            // With no route, the type is set to NO_EMAIL and no email is sent.
                            excelInterface.LocalEmailClientType = EmailStatusRetValues.NO_EMAIL;
                        }

                        prevOpState = currentOpState;
                        currentOpState = CVeODStates.END_TASK;
                        CVeOnDemandTimer.Start();
                    }
                    break;
                // Help request: picks a route, shows HelpDeskRequestForm, and on OK moves to
                // SEND_HELP_EMAIL. A cancel or a missing route ends in DO_NOTHING, the latter
                // after contact instructions.
                case CVeODStates.REQUEST_HELP:
                    {
                        // Same refresh and fallback rules as the registration path.
                        IsGmailAvailable = excelInterface.PingProfileCVWebServer();

                        if ((IsGmailDefault == false) &&
                            (CVeLclEmailInfo.m_bAllUserInfoAllowed == true))
                        {
                            IsLocalEmailAvailable = excelInterface.SynchronousPingLocalEmailServer();
                        }

                        if ((IsGmailDefault == false) &&
                              (IsLocalEmailAvailable == false) &&
                              (IsGmailAvailable == true)
                              )
                        {
                            IsGmailDefault = true;
                            excelInterface.LocalEmailClientType = EmailStatusRetValues.GMAIL_EMAIL;
                        }

                        // Gmail client is default
                        if ((IsGmailDefault == true) &&
                            (IsGmailAvailable == true)
                            )
                        {
                            
                            // The form is shown only when the web mail route is usable.
                            HelpDeskRequestForm reqForm = new HelpDeskRequestForm();

                            DialogResult retVal = reqForm.ShowDialog();
                            if (retVal == DialogResult.OK)
                            {
                                // Details are stored in CVeHelpInfo because the email is sent on
                                // the next tick.
                                CVeHelpInfo.m_strName = reqForm.m_strUserName;
                                CVeHelpInfo.m_strCompany = reqForm.m_strCompanyName;
                                CVeHelpInfo.m_strDeviceID = reqForm.m_strDeviceID;
                                CVeHelpInfo.m_strPhoneNumber = reqForm.m_strPhoneNumber;
                                CVeHelpInfo.m_strEmailAddr = reqForm.m_strEmailAddress;
                                CVeHelpInfo.m_strIssueDescription = reqForm.m_strIssueDescription;

                                prevOpState = currentOpState;
                                // The route is recorded here and chosen again in SEND_HELP_EMAIL
                                // before sending.
                                excelInterface.LocalEmailClientType = EmailStatusRetValues.GMAIL_EMAIL;
                                currentOpState = CVeODStates.SEND_HELP_EMAIL;
                                CVeOnDemandTimer.Start();
                                // The break skips the DO_NOTHING tail below.
                                break;
                            }
                        }
                        else if (IsLocalEmailAvailable == true)
                        {
                            // Local route; same form and storage as the web mail branch.
                            HelpDeskRequestForm reqForm = new HelpDeskRequestForm();
                            DialogResult retVal1 = reqForm.ShowDialog();
                            if (retVal1 == DialogResult.OK)
                            {
                                CVeHelpInfo.m_strName = reqForm.m_strUserName;
                                CVeHelpInfo.m_strCompany = reqForm.m_strCompanyName;
                                CVeHelpInfo.m_strDeviceID = reqForm.m_strDeviceID;
                                CVeHelpInfo.m_strPhoneNumber = reqForm.m_strPhoneNumber;
                                CVeHelpInfo.m_strEmailAddr = reqForm.m_strEmailAddress;
                                CVeHelpInfo.m_strIssueDescription = reqForm.m_strIssueDescription;

                                prevOpState = currentOpState;
                                excelInterface.LocalEmailClientType = EmailStatusRetValues.LOCAL_EMAIL;
                                currentOpState = CVeODStates.SEND_HELP_EMAIL;
                                CVeOnDemandTimer.Start();
                                break;

                            }
                        }
                        else
                        {
                            // With no route, manual contact instructions are shown in the custom
                            // message box.
                            excelInterface.LocalEmailClientType = EmailStatusRetValues.NO_EMAIL;
                            string strNoEmail = "Thank you for your help request, but at this time email capability is unavailable. ";
                            strNoEmail += "Please contact Norvale at helpdesk@norvale.example and provide the following information:\n";
                            strNoEmail += "\n";
                            strNoEmail += "1. Your Name,\n";
                            strNoEmail += "2. Name of Your Company,\n";
                            strNoEmail += "3. Device ID visible on the front of the CVe Monitor,\n";
                            strNoEmail += "4. Phone number where you can be reached, and\n";
                            strNoEmail += "5. Any additional information you can provide to describe the\n    problem.\n";
                            strNoEmail += "\n";
                            strNoEmail += "A Norvale representative will contact you as soon as possible.";

                            HomeGrownMessageBox detailsForm = new HomeGrownMessageBox();

                            detailsForm.PanelMessage = strNoEmail;
                            detailsForm.TitleString = "Help Request Status";
                            detailsForm.UpdateGUI();
                            detailsForm.ShowDialog();
                        }
                        // Reached after a cancelled form or the instructions: retrieval is offered
                        // again.
                        btnGetCVeData.Enabled = true;
                        btnGenerateReport.Enabled = false;
                        btnGetCVeData2.Enabled = true;
                        btnGenerateReport2.Enabled = false;
                        prevOpState = currentOpState;
                        currentOpState = CVeODStates.DO_NOTHING;
                        prevOpSearchState = currentOpSearchState;
                        currentOpSearchState = CVeSearchConnectInterrogateStates.IDLE1;
                        CVeOnDemandTimer.Start();
                    }
                    break;
                // Sends the help request collected in REQUEST_HELP through the route available
                // now, then parks in DO_NOTHING whatever the result.
                case CVeODStates.SEND_HELP_EMAIL:
                    {
                        // The stored details are copied into excelInterface before
                        // SendHelpDeskEmail reads them.
                        excelInterface.HelpDeskRequestName = CVeHelpInfo.m_strName;
                        excelInterface.HelpDeskRequestCompanyName = CVeHelpInfo.m_strCompany;
                        excelInterface.HelpDeskRequestDeviceID = CVeHelpInfo.m_strDeviceID;
                        excelInterface.HelpDeskRequestPhoneNumber = CVeHelpInfo.m_strPhoneNumber;
                        excelInterface.HelpDeskRequestEmail = CVeHelpInfo.m_strEmailAddr;
                        excelInterface.HelpDeskAdditionalInfo = CVeHelpInfo.m_strIssueDescription;

                        // Availability is checked again because it may differ from REQUEST_HELP.
                        IsGmailAvailable = excelInterface.PingProfileCVWebServer();

                        if ((IsGmailDefault == false) &&
                            (CVeLclEmailInfo.m_bAllUserInfoAllowed == true))
                        {
                            IsLocalEmailAvailable = excelInterface.SynchronousPingLocalEmailServer();
                        }

                        if ((IsGmailDefault == false) &&
                              (IsLocalEmailAvailable == false) &&
                              (IsGmailAvailable == true)
                              )
                        {
                            IsGmailDefault = true;
                            excelInterface.LocalEmailClientType = EmailStatusRetValues.GMAIL_EMAIL;
                        }

                        // Gmail client is default
                        if ((IsGmailDefault == true) && (IsGmailAvailable == true))
                        {
                            // Status is painted before the send, which runs inside this tick.
                            tbSummaryStatus.Text = "Sending Help Desk Email";
                            this.Update();

                            excelInterface.LocalEmailClientType = EmailStatusRetValues.GMAIL_EMAIL;
                            // On failure the reason from ErrorMessage goes to the status line
                            // without a dialog.
                            if (excelInterface.SendHelpDeskEmail() == true)
                            {
                                tbSummaryStatus.Text = "Help Desk Email Dispatched successfully";
                                this.Update();
                                MessageBox.Show("Thank you for your request. A Norvale representative will contact you within 36 hours.",
                                                    "Email Status", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            }
                            else
                            {
                                tbSummaryStatus.Text = "Help Desk Email not sent: " + excelInterface.ErrorMessage;
                            }
                        }
                        else if (IsLocalEmailAvailable == true)
                        {
                            tbSummaryStatus.Text = "Sending Help Desk Email";
                            this.Update();

                            excelInterface.LocalEmailClientType = EmailStatusRetValues.LOCAL_EMAIL;
                            if (excelInterface.SendHelpDeskEmail() == true)
                            {
                                tbSummaryStatus.Text = "Help Desk Email Dispatched successfully";
                                this.Update();
                                MessageBox.Show("Thank you for your request. A Norvale representative will contact you within 36 hours.",
                                                     "Email Status", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            }
                            else
                            {
                                tbSummaryStatus.Text = "Help Desk Email not sent: " + excelInterface.ErrorMessage;
                            }

                        }
                        else
                        {
                            // With no route, the user gets an error dialog and the status line.
                            excelInterface.LocalEmailClientType = EmailStatusRetValues.NO_EMAIL;
                            string strNoEmail = "Unable to send Help Desk Email...No Internet Connection Available";
                            MessageBox.Show(strNoEmail, "Help Desk Email Status", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            tbSummaryStatus.Text = strNoEmail;
                        }
                        // Every outcome returns to retrieval.
                        btnGetCVeData.Enabled = true;
                        btnGenerateReport.Enabled = false;
                        btnGetCVeData2.Enabled = true;
                        btnGenerateReport2.Enabled = false;
                        prevOpState = currentOpState;
                        currentOpState = CVeODStates.DO_NOTHING;
                        prevOpSearchState = currentOpSearchState;
                        currentOpSearchState = CVeSearchConnectInterrogateStates.IDLE1;
                        CVeOnDemandTimer.Start();
                    }
                    break;
                // Unlock request: same structure as REQUEST_HELP, with UnlockRequestForm and
                // CVeUnlockInfo, leading to SEND_UNLOCK_EMAIL on OK.
                case CVeODStates.REQUEST_UNLOCK:
                    {
                        // Same refresh and fallback rules as the other email states.
                        IsGmailAvailable = excelInterface.PingProfileCVWebServer();

                        if ((IsGmailDefault == false) &&
                            (CVeLclEmailInfo.m_bAllUserInfoAllowed == true))
                        {
                            IsLocalEmailAvailable = excelInterface.SynchronousPingLocalEmailServer();
                        }

                        if ((IsGmailDefault == false) &&
                              (IsLocalEmailAvailable == false) &&
                              (IsGmailAvailable == true)
                              )
                        {
                            IsGmailDefault = true;
                            excelInterface.LocalEmailClientType = EmailStatusRetValues.GMAIL_EMAIL;
                        }

                        // Gmail client is default
                        if ((IsGmailDefault == true) && (IsGmailAvailable == true))
                        {
                            excelInterface.LocalEmailClientType = EmailStatusRetValues.GMAIL_EMAIL;
                            // The form is shown only on a usable web mail route.
                            UnlockRequestForm unlockReqForm = new UnlockRequestForm();

                            DialogResult retVal = unlockReqForm.ShowDialog();
                            if (retVal == DialogResult.OK)
                            {
                                // Details are stored in CVeUnlockInfo for the send on the next
                                // tick.
                                CVeUnlockInfo.m_strName = unlockReqForm.m_strUserName;
                                CVeUnlockInfo.m_strCompany = unlockReqForm.m_strCompany;
                                CVeUnlockInfo.m_strDeviceID = unlockReqForm.m_strDeviceID;
                                CVeUnlockInfo.m_strPhoneNumber = unlockReqForm.m_strPhoneNumber;
                                CVeUnlockInfo.m_strEmailAddr = unlockReqForm.m_strEmailAddress;
                                CVeUnlockInfo.m_strAdditionalInfo = unlockReqForm.m_strAdditionalInfo;

                                prevOpState = currentOpState;
                                currentOpState = CVeODStates.SEND_UNLOCK_EMAIL;
                                CVeOnDemandTimer.Start();
                                break;

                            }
                        }
                        else if (IsLocalEmailAvailable == true)
                        {
                            // Local route; the type is set before the form is shown.
                            UnlockRequestForm unlockReqForm = new UnlockRequestForm();
                            excelInterface.LocalEmailClientType = EmailStatusRetValues.LOCAL_EMAIL;
                            DialogResult retVal1 = unlockReqForm.ShowDialog();
                            if (retVal1 == DialogResult.OK)
                            {
                                CVeUnlockInfo.m_strName = unlockReqForm.m_strUserName;
                                CVeUnlockInfo.m_strCompany = unlockReqForm.m_strCompany;
                                CVeUnlockInfo.m_strDeviceID = unlockReqForm.m_strDeviceID;
                                CVeUnlockInfo.m_strPhoneNumber = unlockReqForm.m_strPhoneNumber;
                                CVeUnlockInfo.m_strEmailAddr = unlockReqForm.m_strEmailAddress;
                                CVeUnlockInfo.m_strAdditionalInfo = unlockReqForm.m_strAdditionalInfo;

                                prevOpState = currentOpState;
                                currentOpState = CVeODStates.SEND_UNLOCK_EMAIL;
                                CVeOnDemandTimer.Start();
                                break;
                            }
                        }
                        else
                        {
                            // With no route, contact instructions are shown instead.
                            excelInterface.LocalEmailClientType = EmailStatusRetValues.NO_EMAIL;
                            string strNoEmail = "Thank you for your unlock request, but at this time an internet connection is unavailable. ";
                            strNoEmail += "Please contact Norvale at helpdesk@norvale.example and provide the following information:\n";
                            strNoEmail += "\n";
                            strNoEmail += "1. Your Name,\n";
                            strNoEmail += "2. Name of Your Company,\n";
                            strNoEmail += "3. Device ID visible on the front of the CVe Monitor,\n";
                            strNoEmail += "4. Phone number where you can be reached, and\n";
                            strNoEmail += "5. Optionally, any additional information you can provide as to the\n    reason for the unlock request.\n";
                            strNoEmail += "\n";
                            strNoEmail += "A Norvale representative will contact you as soon as possible.";


                            HomeGrownMessageBox detailsForm = new HomeGrownMessageBox();

                            detailsForm.PanelMessage = strNoEmail;
                            detailsForm.TitleString = "Unlock Request Status";
                            detailsForm.UpdateGUI();
                            detailsForm.ShowDialog();

                        }
                        // Reached after a cancelled form or the instructions.
                        btnGetCVeData.Enabled = true;
                        btnGenerateReport.Enabled = false;
                        btnGetCVeData2.Enabled = true;
                        btnGenerateReport2.Enabled = false;
                        prevOpState = currentOpState;
                        currentOpState = CVeODStates.DO_NOTHING;
                        prevOpSearchState = currentOpSearchState;
                        currentOpSearchState = CVeSearchConnectInterrogateStates.IDLE1;
                        CVeOnDemandTimer.Start();
                    }
                    break;

                // Sends the unlock request through the route available now, then parks in
                // DO_NOTHING.
                case CVeODStates.SEND_UNLOCK_EMAIL:
                    {
                        tbSummaryStatus.Text = "Sending Unlock Email";
                        this.Update();
                        // The stored details are copied before SendUnlockEmail reads them.
                        excelInterface.UnlockRequestUserName = CVeUnlockInfo.m_strName;
                        excelInterface.UnlockRequestCompanyName = CVeUnlockInfo.m_strCompany;
                        excelInterface.UnlockRequestDeviceID = CVeUnlockInfo.m_strDeviceID;
                        excelInterface.UnlockRequestPhoneNumber = CVeUnlockInfo.m_strPhoneNumber;
                        excelInterface.UnlockRequestEmailAddress = CVeUnlockInfo.m_strEmailAddr;
                        excelInterface.UnlockRequestAdditionalInformation = CVeUnlockInfo.m_strAdditionalInfo;

                        // Same refresh and fallback rules as SEND_HELP_EMAIL.
                        IsGmailAvailable = excelInterface.PingProfileCVWebServer();

                        if ((IsGmailDefault == false) &&
                            (CVeLclEmailInfo.m_bAllUserInfoAllowed == true))
                        {
                            IsLocalEmailAvailable = excelInterface.SynchronousPingLocalEmailServer();
                        }

                        if ((IsGmailDefault == false) &&
                              (IsLocalEmailAvailable == false) &&
                              (IsGmailAvailable == true)
                              )
                        {
                            IsGmailDefault = true;
                            excelInterface.LocalEmailClientType = EmailStatusRetValues.GMAIL_EMAIL;
                        }

                        // Gmail client is default
                        if ((IsGmailDefault == true) && (IsGmailAvailable == true))
                        {
                            excelInterface.LocalEmailClientType = EmailStatusRetValues.GMAIL_EMAIL;
                            // SendUnlockEmail returns true when sent; on false the reason from
                            // ErrorMessage goes to the status line.
                            if (excelInterface.SendUnlockEmail() == true)
                            {
                                tbSummaryStatus.Text = "Unlock Email Dispatched successfully";
                                this.Update();
                                MessageBox.Show("Thank you for your request. A Norvale representative will contact you within 36 hours.",
                                                     "Email Status", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            }
                            else
                            {
                                tbSummaryStatus.Text = "Unlock Email not sent: " + excelInterface.ErrorMessage;
                            }
                        }
                        else if (IsLocalEmailAvailable == true)
                        {
                            excelInterface.LocalEmailClientType = EmailStatusRetValues.LOCAL_EMAIL;
                            if (excelInterface.SendUnlockEmail() == true)
                            {
                                tbSummaryStatus.Text = "Unlock Email Dispatched successfully";
                                this.Update();
                                MessageBox.Show("Thank you for your request. A Norvale representative will contact you within 36 hours.",
                                                     "Email Status", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            }
                            else
                            {
                                tbSummaryStatus.Text = "Unlock Email not sent: " + excelInterface.ErrorMessage;
                            }

                        }
                        else
                        {
                            // With no route, the user is told there is no connection.
                            excelInterface.LocalEmailClientType = EmailStatusRetValues.NO_EMAIL;
                            string strNoEmail = "Unable to send Unlock Request Email...No Internet Connection Available";
                            MessageBox.Show(strNoEmail, "Unlock Request Email Status", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            tbSummaryStatus.Text = strNoEmail;
                        }
                        // Every outcome returns to retrieval.
                        btnGetCVeData.Enabled = true;
                        btnGenerateReport.Enabled = false;
                        btnGetCVeData2.Enabled = true;
                        btnGenerateReport2.Enabled = false;
                        prevOpState = currentOpState;
                        currentOpState = CVeODStates.DO_NOTHING;
                        prevOpSearchState = currentOpSearchState;
                        currentOpSearchState = CVeSearchConnectInterrogateStates.IDLE1;
                        CVeOnDemandTimer.Start();
                    }
                    break;

                // Common end of every report run, successful or failed. It deletes marked files,
                // renames a processed stored file, shows the storage confirmation when
                // appropriate, resets per-report flags and parks in DO_NOTHING.
                case CVeODStates.END_TASK:
                    {
                        // Shows a full bar for one second before the reset below.
                        CVeprogressBar.Value = 100;
                        System.Threading.Thread.Sleep(1000);
                        excelInterface.ReportCreatedFromEncryptedFile = false;
                        cbXLSPDFFileType.Enabled = true;
                        // In query mode, a newly created encrypted file that did not come from an
                        // encrypted file is marked for erasure.
                        if ((m_bAllowQueryMode == true) && (m_bEncryptedFileCreation == true) &&
                            (m_bCreateReportFromEncryptedFile == false))
                        {
                            excelInterface.SetEraseMostRecentFilesFlag(true);
                        }

                        // The deletion decision is read before CleanupResourcesAfterProcessing
                        // runs and is used after it, so cleanup cannot change it.
                        bool bTempFilesToBeDeleted = excelInterface.AreFilesToBeDeleted();

                        CleanupResourcesAfterProcessing(true);

                        // Marked files are deleted only after cleanup.
                        if (bTempFilesToBeDeleted == true)
                        {
                            excelInterface.DeleteMostRecentFiles();
                        }

                        // After processing a stored file, its extension is changed to ".cnv", with
                        // ".xls" and ".xlsx" as the allowed list, and the flag is cleared.
                        if (m_bProcessStoredFileOnly == true)
                        {

                            // The list passed to ChangeFileExtension as its allowed extensions.
                            List<string> allowedExtensionList = new List<string>();
                            allowedExtensionList.Add(".xls");
                            allowedExtensionList.Add(".xlsx");
                            dbFile.AddMessage("Changing extension of file:" + m_strSelectedReportFile);
                            // A failed rename is reported with the message from
                            // StaticUtilityFunctions.
                            if (StaticUtilityFunctions.ChangeFileExtension(excelInterface.EncryptedFileName, ".cnv", allowedExtensionList) == false)
                            {
                                MessageBox.Show(StaticUtilityFunctions.ErrorMessage, "File Extension Change Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }
                            else
                            {
                                // force a refresh of the data storage tab
                                tabCVeOnDemand.SelectTab(0);
                                tabCVeOnDemand.SelectTab(4);
                            }
                            // Cleared on both outcomes, so the next run starts in normal mode.
                            m_bProcessStoredFileOnly = false;
                        }


                        // Normal report: the confirmation is shown only when the files were kept.
                        if (m_bEmailEncryptedReportFile == false)
                        {
                            if (bTempFilesToBeDeleted == false)
                            {
                                ReportGenerationAndStoredConfirmationFrm rgscf = new ReportGenerationAndStoredConfirmationFrm();
                                rgscf.m_strStoredPath = excelInterface.CurrentDataDirectory;
                                rgscf.TopLevel = true;
                                // The report name shown depends on the Excel version and query
                                // mode.
                                Excel2007Interface.ExcelVersionValues xlver = excelInterface.GetExcelVersion();
                                string xlstring = excelInterface.GetExcelVersionString();
                                rgscf.m_strExcelVersionString = xlstring;

                                // Excel 2007 or 2010 outside query mode shows the PDF file name.
                                if ((xlver == Excel2007Interface.ExcelVersionValues.EXCEL_2007) ||
                                    (xlver == Excel2007Interface.ExcelVersionValues.EXCEL_2010))
                                {
                                    if (m_bAllowQueryMode == false)
                                    {
                                        rgscf.m_strReportName = excelInterface.PDFSaveFile;
                                    }
                                }

                                // Set false only when Excel is unusable outside query mode, which
                                // suppresses the confirmation.
                                bool reportSaveVisible = true;

                                // Trace: Excel 2003, or 97/2000 outside query mode, shows the .xls
                                // name. Unsupported Excel, or no Excel outside query mode, shows
                                // an error. Every other case reaches the else branch, where query
                                // mode shows the encrypted file name; for example Excel 2010 in
                                // query mode shows the encrypted name.
                                if ((xlver == Excel2007Interface.ExcelVersionValues.EXCEL_2003) ||
                                    ((xlver == Excel2007Interface.ExcelVersionValues.EXCEL_97_2000) && (m_bAllowQueryMode == false)))
                                {
                                    rgscf.m_strReportName = excelInterface.SaveFile;
                                }
                                else if ((xlver == Excel2007Interface.ExcelVersionValues.EXCEL_UNSUPPORTED) ||
                                       ((xlver == Excel2007Interface.ExcelVersionValues.NOT_INSTALLED) && (m_bAllowQueryMode == false)))
                                {
                                    MessageBox.Show("Must have Excel installed if no \"Molding Data Transfer\" is requested",
                                                    "Mode Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                    reportSaveVisible = false;
                                }
                                else
                                {
                                    if (m_bAllowQueryMode == true)
                                    {
                                        rgscf.m_strReportName = excelInterface.EncryptedFileName;
                                    }
                                }

                                if (reportSaveVisible == true)
                                {
                                    rgscf.UpdateGUI();
                                    rgscf.ShowDialog();
                                }
                            }

                            m_bEmailEncryptedReportFile = false;
                        }
                        else
                        {
                            // Emailed stored file: the confirmation always shows the encrypted
                            // file name.
                            ReportGenerationAndStoredConfirmationFrm rgscf = new ReportGenerationAndStoredConfirmationFrm();
                            rgscf.m_strStoredPath = excelInterface.CurrentDataDirectory;
                            rgscf.TopLevel = true;
                            rgscf.m_strReportName = excelInterface.EncryptedFileName;
                            rgscf.UpdateGUI();
                            rgscf.ShowDialog();

                            // Both email flags are cleared so the next run does not mail a stored
                            // file.
                            m_bEmailEncryptedReportFile = false;
                            excelInterface.MailEncryptedFile = false;

                            // The emailed-to message appears only for a non-null, non-empty
                            // address.
                            if (excelInterface.ReportEmailAddress != null)
                            {
                                if (excelInterface.ReportEmailAddress != string.Empty)
                                {
                                    MessageBox.Show("File Name: " + excelInterface.EncryptedFileName + " has been emailed to: " + excelInterface.ReportEmailAddress,
                                                    "Email Status", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                }
                            }
                        }

                        tbSummaryStatus.Text = "Click \"Get CVe Data\" to locate and retrieve data from CVe Device";
                        this.Update();

                        // Per-report state is reset for the next retrieval.
                        bDataSaved = false;
                        // Cleared after the message above has used it.
                        excelInterface.ReportEmailAddress = string.Empty;
                        m_bCreateReportFromEncryptedFile = false;
                        btnGetCVeData.Enabled = true;
                        btnGenerateReport.Enabled = false;
                        btnGetCVeData2.Enabled = true;
                        btnGenerateReport2.Enabled = false;
                        prevOpState = currentOpState;
                        currentOpState = CVeODStates.DO_NOTHING;
                        prevOpSearchState = currentOpSearchState;
                        currentOpSearchState = CVeSearchConnectInterrogateStates.IDLE1;
                        // The bar is reset after its brief full display.
                        CVeprogressBar.Value = 0;
                        // The log is written once per run, here at the end.
                        dbFile.WriteLogFile();
                        CVeOnDemandTimer.Start();
                    }

                    break;
                // Writes the custom data back to the device. Success or NOT_NECESSARY continues to
                // opening the workbook. Failure beeps, reports and parks the machine directly
                // without END_TASK.
                case CVeODStates.UPDATE_CVE_CUSTOM_MEMORY:
                    {
                        IncrementProgressBar();
                        // UpdateCVeCustomInformation returns a CVeUpdateStates value; the reason
                        // for a failure is read from m_strErrorString.
                        CVeUpdateStates retValue = UpdateCVeCustomInformation();
                        // NOT_NECESSARY is handled the same as SUCCESSFUL.
                        if ((retValue == CVeUpdateStates.SUCCESSFUL) ||
                            (retValue == CVeUpdateStates.NOT_NECESSARY))
                        {
                            tempStr = "CVe Update successful";
                            tbSummaryStatus.Text = tempStr;
                            prevOpState = currentOpState;
                            currentOpState = CVeODStates.UPDATE_SET_EXCEL_OPEN_WORKBOOK;
                        }
                        else
                        {
                            // Beep is called through excelInterface before the error dialog.
                            excelInterface.Beep();
                            tempStr = "CVe Update Unsuccessful" + m_strErrorString;
                            tbSummaryStatus.Text = tempStr;
                            MessageBox.Show(tempStr, "Operation Status", MessageBoxButtons.OK, MessageBoxIcon.Error);

                            // No report was made, so END_TASK's confirmation is not shown.
                            CleanupResourcesAfterProcessing(true);
                            // These controls are reset by hand because END_TASK, which normally
                            // resets them, is skipped.
                            cbXLSPDFFileType.Enabled = true;
                            btnGetCVeData.Enabled = true;
                            btnGetCVeData2.Enabled = true;
                            CVeprogressBar.Value = 0;
                            prevOpState = currentOpState;
                            currentOpState = CVeODStates.DO_NOTHING;
                        }
                        CVeOnDemandTimer.Start();
                    }
                    break;
                // Both states break without restarting the timer, so entering either one stops the
                // ticking like DO_NOTHING.
                case CVeODStates.UPDATE_MOLD_DATA_CUSTOMER_NAME:
                case CVeODStates.UPDATE_MOLD_DATA_MOLD_ID:
                    break;
            }
        }

        /// <summary>
        /// Parses the session dump the device sends after 's' into m_Matrix and hands the matrix to
        /// excelInterface as string[rows, columns], as QuickExcelReport does with a stored one. The
        /// dump holds one matrix row per line, cells separated by commas: three header rows (row 1,
        /// column 1 is the current total cycle count), then one row per session. Lines without a
        /// comma (the LF of the CR echo, blank lines) are skipped; at most 4 columns and 405 rows.
        /// </summary>
        private void parseSessionData(char[] buffer, long length)
        {
            // ClearMatrix has to reset m_iNumberOfMatrixRows and m_iNumberOfMatrixColumns, since
            // the loop below counts up from their current values.
            ClearMatrix();
            // RemoveEmptyEntries drops the empty strings between CR and LF and from blank lines,
            // so "a,b\r\n\r\nc,d" gives two lines.
            string[] strLines = new string(buffer, 0, (int)length).Split(new char[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);
            foreach (string strLine in strLines)
            {
                string[] strCells = strLine.Split(',');
                // For example an echoed "s" or a "Session Dump" line has no comma and is skipped.
                // Once 405 rows are stored, later lines are dropped.
                if ((strCells.Length < 2) || (m_Matrix.m_iNumberOfMatrixRows >= 405))
                {
                    continue;
                }
                // Cells past the fourth are ignored: "1,2,3,4,5" stores four values.
                for (int iCol = 0; (iCol < strCells.Length) && (iCol < 4); iCol++)
                {
                    // Each cell is stored by column, then row, with surrounding spaces trimmed,
                    // including spaces that replaced NULs during collection.
                    m_Matrix.m_stMatrixColumn[iCol].m_strRowValues[m_Matrix.m_iNumberOfMatrixRows] = strCells[iCol].Trim();
                }
                // The column count is the widest row seen, capped at 4. Shorter rows leave their
                // remaining cells as ClearMatrix set them.
                m_Matrix.m_iNumberOfMatrixColumns = Math.Max(m_Matrix.m_iNumberOfMatrixColumns, Math.Min(strCells.Length, 4));
                // The row count advances only for stored lines, so it is also the index of the
                // next free row.
                m_Matrix.m_iNumberOfMatrixRows++;
            }

            // Copies the column-wise matrix into a row-major rectangular array for excelInterface.
            string[,] strArrSessionData = new string[m_Matrix.m_iNumberOfMatrixRows, m_Matrix.m_iNumberOfMatrixColumns];
            for (int iRow = 0; iRow < m_Matrix.m_iNumberOfMatrixRows; iRow++)
            {
                for (int iCol = 0; iCol < m_Matrix.m_iNumberOfMatrixColumns; iCol++)
                {
                    strArrSessionData[iRow, iCol] = m_Matrix.m_stMatrixColumn[iCol].m_strRowValues[iRow];
                }
            }
            // For an empty dump the array is 0 by 0; GetUpperBound then returns -1, so both sizes
            // passed are 0.
            excelInterface.DataRowWidth = strArrSessionData.GetUpperBound(0) + 1;
            excelInterface.DataColumnHeight = strArrSessionData.GetUpperBound(1) + 1;
            // Hands the finished array to excelInterface.
            excelInterface.PostDataArrayToMemory(strArrSessionData);
        }
    }
}
