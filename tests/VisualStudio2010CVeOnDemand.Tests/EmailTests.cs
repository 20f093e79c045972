/*
 * Exercises the help-desk mail path of Excel2007InterfaceClass: LocalRoute builds an instance set
 * up for the local SMTP route, and the tests send through it to a listening helper server and to a
 * port with none, parse an address list, poll the server ping, and drive the e-mail settings
 * form's Test button. Each test takes its own port from Ui.FreePort, so no two tests share a
 * server.
 */
using System;
using System.Linq;
using System.Threading;
using Excel2007Interface;
using Xunit;

namespace VisualStudio2010CVeOnDemand.Tests
{
    /// <summary>
    /// A help request sent by the program's own mail code over the local route, as the main form sets it up.
    /// </summary>
    public class EmailTests
    {
        /// <summary>
        /// Fills in the local SMTP settings (localhost, the given port, SSL off, LOCAL_EMAIL client
        /// type) and all six help-desk request fields on a new instance, after
        /// InitEmailAndReportStructures has run.
        /// </summary>
        static Excel2007InterfaceClass LocalRoute(int iPort)
        {
            Excel2007InterfaceClass xi = new Excel2007InterfaceClass();
            xi.InitEmailAndReportStructures();
            xi.localEmailSourceEmailAddress = "operator@plant.example";
            xi.localEmailSMTPServerHostName = "localhost";
            xi.localEmailSMTPServerPortNumber = iPort.ToString();
            xi.localEmailUserName = "operator";
            xi.localEmailPassword = "secret";
            xi.localEmailSSL = false;
            xi.LocalEmailClientType = EmailStatusRetValues.LOCAL_EMAIL;
            xi.HelpDeskRequestName = "Pat Doe";
            xi.HelpDeskRequestCompanyName = "Acme";
            xi.HelpDeskRequestDeviceID = "00A1B2C3D4E5F607";
            xi.HelpDeskRequestPhoneNumber = "555-0100";
            xi.HelpDeskRequestEmail = "pat@acme.example";
            xi.HelpDeskAdditionalInfo = "Counter stuck";
            return xi;
        }

        [Fact]
        public void HelpRequestReachesTheLocalServer()
        {
            int iPort = Ui.FreePort();
            using (Helper server = Helper.MailServer(iPort))
            {
                Excel2007InterfaceClass xi = LocalRoute(iPort);
                // Passing ErrorMessage as the assertion message shows the interface's own reason
                // if the send fails.
                Assert.True(xi.SendHelpDeskEmail(), xi.ErrorMessage);
                // The headers are checked only once server.Output holds END MESSAGE, so the whole
                // message has arrived first.
                Assert.True(Ui.PumpUntil(() => server.Output.Contains("END MESSAGE"), 10000), server.Output);
                string strMail = server.Output;
                Assert.Contains("Subject: Help Request: [00A1B2C3D4E5F607]", strMail);
                Assert.Contains("From: operator@plant.example", strMail);
                // LocalRoute never sets a recipient, so this checks the address
                // Excel2007InterfaceClass supplies itself; the body lines take the form "Label: =
                // value".
                Assert.Contains("To: helpdesk@support.example", strMail);
                Assert.Contains("Company: = Acme", strMail);
                Assert.Contains("Additional Information: = Counter stuck", strMail);
            }
        }

        [Fact]
        public void HelpRequestWithNoServerListeningGivesTheSendError()
        {
            Excel2007InterfaceClass xi = LocalRoute(Ui.FreePort());
            // Nothing listens on this port, so the send fails and reports its reason through
            // ErrorMessage under a fixed prefix.
            Assert.False(xi.SendHelpDeskEmail());
            Assert.StartsWith("Help Desk EMail SMTPClient Error: ", xi.ErrorMessage);
        }

        [Fact]
        public void AddressListStartingWithASemicolonGivesItsAddresses()
        {
            string[] aryEmails = Excel2007InterfaceClass.ParseEmailAddresses(";pat@acme.example;lee@acme.example");
            // Empty entries are dropped before comparing, so the test holds whether or not the
            // leading semicolon produces one.
            Assert.Equal(new[] { "pat@acme.example", "lee@acme.example" }, aryEmails.Where(s => !string.IsNullOrEmpty(s)));
        }

        /// <summary>
        /// The main form starts the local server ping and polls IsPingComplete until it reports complete.
        /// </summary>
        [Fact]
        public void LocalServerPingDoesNotReportTheEarlierPingsResult()
        {
            Excel2007InterfaceClass xi = LocalRoute(Ui.FreePort());
            string strMessage = null;
            bool bSuccessful = false, bComplete = false;
            xi.PingLocalEmailServer();
            // The first ping is polled for up to 5000 ms and must finish successful, which leaves
            // bSuccessful and bComplete both true.
            Assert.True(SpinWait.SpinUntil(() => { xi.IsPingComplete(ref strMessage, ref bSuccessful, ref bComplete); return bComplete; }, 5000));
            Assert.True(bSuccessful, strMessage);

            // The .invalid name is reserved and never resolves; a single poll right after the new
            // ping must not hand back the true values left by the first one.
            xi.localEmailSMTPServerHostName = "mailhost.invalid";
            xi.PingLocalEmailServer();
            xi.IsPingComplete(ref strMessage, ref bSuccessful, ref bComplete);
            Assert.False(bComplete && bSuccessful);
        }

        /// <summary>
        /// The e-mail settings form's Test with an address of invalid format reports it, stops its timeout and lets
        /// the user try again.
        /// </summary>
        [Fact]
        public void SettingsTestWithAnInvalidAddressEndsAndAllowsARetry()
        {
            Ui.Run(() =>
            {
                LocalEmailClientShortConfigForm f = new LocalEmailClientShortConfigForm();
                try
                {
                    f.m_bUsePELNELINGmail = false;
                    // This address has no @, so the Test click stops at format validation; the
                    // button must be enabled again and the emailTimeout timer stopped.
                    f.m_strEmailAddress = "reports.localhost";
                    f.m_strUserName = "reports";
                    f.m_strEmailPassword = "secret";
                    f.m_strExchangeServerName = "localhost";
                    f.m_strPortNumber = Ui.FreePort().ToString();
                    f.UpdateGUI();
                    f.Show();
                    Ui.Call(f, "btnTestShortForm_Click", null, EventArgs.Empty);
                    Assert.True(Ui.Get<System.Windows.Forms.Button>(f, "btnTestShortForm").Enabled);
                    Assert.False(Ui.Get<System.Windows.Forms.Timer>(f, "emailTimeout").Enabled);
                }
                finally
                {
                    // Close and Dispose run even when an assertion fails, so no window from this
                    // test stays open.
                    f.Close();
                    f.Dispose();
                }
            });
        }
    }
}
