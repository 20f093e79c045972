/*
 * Drives the main window's report workflow on the UI thread: each test writes the settings XML
 * files into the program's working directory, opens the form with its state machine forced idle,
 * and calls its private handlers and fields through the Ui reflection helpers. While the form is
 * open, a 200 ms WinForms timer answers the modal dialogs it raises: it fills in report details,
 * confirms, enters a starting count or picks a file cabinet action, so the blocked handlers resume
 * as they would for a user. Device and mail helpers are created before Ui.Run and disposed after
 * it. Results are checked in the form's controls, in the files under the temporary data root and
 * in the mail output.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace VisualStudio2010CVeOnDemand.Tests
{
    /// <summary>
    /// The main window's jobs, driven through its state machine against the device stand-in and a local
    /// mail server. Each test begins behind the sign-on check (the state machine resting in DO_NOTHING).
    /// </summary>
    public class MainFormTests : IDisposable
    {
        /// <summary>
        /// A fresh folder per test instance, named with a GUID so parallel or leftover runs cannot
        /// collide; it becomes the program's report data root.
        /// </summary>
        readonly string m_strRoot = Path.Combine(Path.GetTempPath(), "cve-tests-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// The program reads and writes its XML configuration beside the test binaries, so every
        /// test shares these files and must rewrite them before opening the form.
        /// </summary>
        readonly string m_strWorkDir = AppDomain.CurrentDomain.BaseDirectory;

        public MainFormTests()
        {
            // The X-suffixed files are deleted so each start reads only the files written here;
            // File.Delete does not throw when they are absent.
            Directory.CreateDirectory(m_strRoot);
            foreach (string strFile in new[] { "ReportDemographicsX.xml", "LocalEmailClientConfigurationX.xml" })
                File.Delete(Path.Combine(m_strWorkDir, strFile));
            // Points RootDataPath at this instance's temp folder, so reports, PDFs and
            // EncryptedDataFiles land where the assertions look and Dispose can remove them.
            File.WriteAllText(Path.Combine(m_strWorkDir, "ReportDemographics.xml"), "<CVeODReportDemographics><RootDataPath>" +
                              m_strRoot + "</RootDataPath><Language>English</Language></CVeODReportDemographics>");
        }

        public void Dispose()
        {
            // Recursive delete removes every report and data file the test produced under the
            // root.
            Directory.Delete(m_strRoot, true);
        }

        /// <summary>
        /// Rewrites the mail client configuration for a local SMTP server on iPort without SSL;
        /// bQueryMode becomes AllowQueryMode, which QueryModeKeepsOnlyTheDataFile expects to leave
        /// only the encrypted data file.
        /// </summary>
        void WriteMailConfiguration(int iPort, bool bQueryMode)
        {
            File.WriteAllText(Path.Combine(m_strWorkDir, "LocalEmailClientConfiguration.xml"),
                "<CVeODemandLocalEmailClientConfiguration><LocalEmailAddress>reports@localhost</LocalEmailAddress>" +
                "<UserPassword>secret</UserPassword><UserName>reports</UserName><ServerName>localhost</ServerName><PortNumber>" +
                iPort + "</PortNumber><SSL>false</SSL><AllowQueryMode>" + (bQueryMode ? "true" : "false") +
                "</AllowQueryMode></CVeODemandLocalEmailClientConfiguration>");
        }

        /// <summary>
        /// Lives from Open to Close; Close stops it so no dialog is answered after the form is
        /// gone.
        /// </summary>
        Timer m_dialogAnswers;
        /// <summary>
        /// Set by AnswerDialog from the confirmation dialog; GenerateReport nulls it first and
        /// waits for it to become non-null.
        /// </summary>
        string m_strConfirmedReport;
        /// <summary>
        /// Null makes AnswerDialog press View/Print in the file cabinet; otherwise it types this
        /// address and presses Email.
        /// </summary>
        string m_strCabinetEmail;

        /// <summary>
        /// Opens the main window behind the sign-on check (the state machine resting in DO_NOTHING). Its
        /// dialogs are modal, so a timer answers them from inside their own message loops as a user would.
        /// </summary>
        CVeOnDemandMainForm Open()
        {
            // Forcing DO_NOTHING before Show keeps the state machine from starting its own sign-on
            // work, so the test steps it only through the handlers it calls.
            CVeOnDemandMainForm f = new CVeOnDemandMainForm();
            Ui.Set(f, "currentOpState", CVeODStates.DO_NOTHING);
            f.Show();
            m_dialogAnswers = new Timer();
            m_dialogAnswers.Interval = 200;
            // A WinForms timer ticks on the UI thread, so it still fires while a modal ShowDialog
            // runs its nested message loop, and each visible form is checked against the known
            // dialogs.
            m_dialogAnswers.Tick += (s, e) =>
            {
                // ToList snapshots the open forms, because answering a dialog closes it and would
                // otherwise change Application.OpenForms while it is being enumerated.
                foreach (Form dlg in Application.OpenForms.Cast<Form>().Where(d => d.Visible).ToList())
                    AnswerDialog(dlg);
            };
            m_dialogAnswers.Start();
            // Lets the form finish its Load and first paint before the test touches its controls.
            Application.DoEvents();
            return f;
        }

        void AnswerDialog(Form dlg)
        {
            // The order of checks matters: the Email Status box is matched by caption before the
            // file cabinet cases, and the two FileCabinetGUI branches split only on whether
            // m_strCabinetEmail is set.
            if (dlg is ReportGenerationForm)
            {
                Control<TextBox>(dlg, "tbReportGenerationUserName").Text = "Jane Doe";
                Control<TextBox>(dlg, "tbReportGenerationCustomerEmail").Text = "customer@localhost";
                // A user name and one reason checkbox are filled, as
                // ReportDetailsWithoutAUserNameCannotContinue shows the Continue button stays
                // disabled without a user name.
                Control<CheckBox>(dlg, "cbReportGeneralQueryReason").Checked = true;
                Control<Button>(dlg, "btnReportGenerationContinue").PerformClick();
            }
            else if (dlg is ReportGenerationAndStoredConfirmationFrm)
            {
                // The report name is read before Continue is clicked, because clicking closes the
                // dialog and ends GenerateReport's wait.
                m_strConfirmedReport = ((ReportGenerationAndStoredConfirmationFrm)dlg).m_strReportName;
                Control<Button>(dlg, "btnReportGeneratedContinue").PerformClick();
            }
            else if (dlg is StartCycleCountFrm)
            {
                // A starting count of 5000 is what the blank-device test later finds written back
                // to the device state file.
                Control<TextBox>(dlg, "tbStartCycleCount").Text = "5000";
                Control<Button>(dlg, "btnStartCycleCountEnter").PerformClick();
            }
            else if (dlg is MoldDataLockWarningForm)
                Control<Button>(dlg, "btnMoldDataLockWarningContinue").PerformClick();
            else if (dlg.Text == "Email Status")
                dlg.Close();
            else if (dlg is FileCabinetGUI && m_strCabinetEmail == null)
                Control<Button>(dlg, "btnFileCabinetViewPrint").PerformClick();
            else if (dlg is FileCabinetGUI)
            {
                Control<TextBox>(dlg, "tbFileCabinetEmailAddress").Text = m_strCabinetEmail;
                Control<Button>(dlg, "btnFileCabinetEmail").PerformClick();
            }
        }

        void Close(CVeOnDemandMainForm f)
        {
            // The timer is stopped before closing, so a tick cannot try to answer dialogs of a
            // disposed form.
            m_dialogAnswers.Stop();
            f.Close();
            f.Dispose();
        }

        /// <summary>
        /// Short generic wrapper over Ui.Get that reads a named private control field of the form
        /// or dialog as type T.
        /// </summary>
        static T Control<T>(object form, string strName)
        {
            return Ui.Get<T>(form, strName);
        }

        static void ReadDevice(CVeOnDemandMainForm f)
        {
            // Confirming preferences first is required, since Get CVe Data is disabled until then
            // (see StartLoadsTheTemplateTextsAndSaveEnablesGetCVeData).
            Ui.Call(f, "btnPreferencesConfirm_Click", null, EventArgs.Empty);
            Ui.Call(f, "btnGetCVeData_Click", null, EventArgs.Empty);
            // The read is finished when the state machine returns to DO_NOTHING; PumpUntil
            // processes messages for up to 90 seconds, and on a timeout the summary status text
            // becomes the failure message.
            Assert.True(Ui.PumpUntil(() => Ui.Get<CVeODStates>(f, "currentOpState") == CVeODStates.DO_NOTHING, 90000), Control<TextBox>(f, "tbSummaryStatus").Text);
        }

        /// <summary>
        /// Generates a report; returns the report name the confirmation shows.
        /// </summary>
        string GenerateReport(CVeOnDemandMainForm f)
        {
            // Cleared so that a name left from an earlier report cannot end this wait at once.
            m_strConfirmedReport = null;
            Ui.Call(f, "btnGenerateReport_Click", null, EventArgs.Empty);
            // Dialogs answered on timer ticks fill m_strConfirmedReport; the wait allows two
            // minutes for the workbook, PDF and mail steps.
            Assert.True(Ui.PumpUntil(() => m_strConfirmedReport != null, 120000), Control<TextBox>(f, "tbSummaryStatus").Text);
            return m_strConfirmedReport;
        }

        [Fact]
        public void MouldDataWithAQOrAnExclamationMarkIsRefusedForTheDevice()
        {
            Ui.Run(() =>
            {
                CVeOnDemandMainForm f = Open();
                // Both names are padded to their full field width, 20 and 30 characters, so the
                // check judges the content and not a short length.
                Assert.True((bool)Ui.Call(f, "DoesActualNumberOfBytesOverflow", "Quality Cap".PadLeft(20).ToCharArray(), 20));
                Assert.True((bool)Ui.Call(f, "DoesActualNumberOfBytesOverflow", "Hi! Moulds".PadLeft(30).ToCharArray(), 30));

                Control<TextBox>(f, "tbMoldID").Text = "T4711";
                Control<TextBox>(f, "tbCustomer").Text = "Acme Plastics";
                foreach (string strPart in new[] { "Housing Cover", "Quality Cap" })
                {
                    Control<TextBox>(f, "tbPartName").Text = strPart;
                    Ui.Call(f, "UpdateTestParameterStructWithGUI");
                    // Only the part name without a Q builds a custom data buffer, so the loop
                    // expects true for the first name and false for the second.
                    Assert.Equal(strPart == "Housing Cover", (bool)Ui.Call(f, "ConstructCustomDataBuffer"));
                }
                Close(f);
            });
        }

        [Fact]
        public void AMissingLockConfirmationIsALockFailure()
        {
            Ui.Run(() =>
            {
                CVeOnDemandMainForm f = Open();
                // With no device attached, no lock confirmation arrives and SendLockCommand must
                // report failure instead of success.
                Assert.False((bool)Ui.Call(f, "SendLockCommand"));
                Close(f);
            });
        }

        [Fact]
        public void AMouldIDLongerThanItsFieldIsCut()
        {
            Ui.Run(() =>
            {
                CVeOnDemandMainForm f = Open();
                // Seven characters go in; the check accepts the ID and trims the box to its first
                // six.
                Control<TextBox>(f, "tbMoldID").Text = "T4711QQ";
                Assert.True((bool)Ui.Call(f, "HasMoldNumberBeenEntered"));
                Assert.Equal("T4711Q", Control<TextBox>(f, "tbMoldID").Text);
                Close(f);
            });
        }

        [Fact]
        public void AReplyWithoutTheKeyGivesNoValue()
        {
            Ui.Run(() =>
            {
                CVeOnDemandMainForm f = Open();
                // Arguments travel in an object array so the ref value written by the call can be
                // read back from the array afterwards.
                object[] intArgs = { "Battery Level:", "DeviceID: M0001234\r\n>", 0 };
                Assert.False((bool)Ui.Call(f, "FindIntegerInString", intArgs));
                object[] strArgs = { "Version:", "DeviceID: M0001234\r\n>", "" };
                Assert.False((bool)Ui.Call(f, "FindStringValueInString", strArgs));
                // The ref string is left as it was passed, an empty string, when the key is
                // absent.
                Assert.Equal("", strArgs[2]);
                Close(f);
            });
        }

        [Fact]
        public void StartLoadsTheTemplateTextsAndSaveEnablesGetCVeData()
        {
            Ui.Run(() =>
            {
                CVeOnDemandMainForm f = Open();
                Assert.Equal("Tool Info", Control<TabPage>(f, "tabMoldData").Text);
                // The flag data order fixes which language each flag selects.
                Assert.Equal(new[] { "English", "Spanish", "German", "Chinese" }, CVeLanguages.GetFlagData.Select(d => d.m_strLanguageName));
                Assert.False(Control<Button>(f, "btnGetCVeData").Enabled);

                Ui.Call(f, "btnPreferencesConfirm_Click", null, EventArgs.Empty);
                Assert.True(Control<Button>(f, "btnGetCVeData").Enabled);
                Assert.Equal(CVeODStates.DO_NOTHING, Ui.Get<CVeODStates>(f, "currentOpState"));
                Close(f);
            });
        }

        [Fact]
        public void GetCVeDataShowsTheDeviceAndItsMouldData()
        {
            // The device helper's state file lives in the temp root, so Dispose removes it with
            // everything else.
            using (Helper device = Helper.Device(Path.Combine(m_strRoot, "device.json")))
            {
                Ui.Run(() =>
                {
                    CVeOnDemandMainForm f = Open();
                    ReadDevice(f);
                    // These values come from the helper's default device state: device ID, battery
                    // level and the mould block's tool ID and customer.
                    Assert.Equal("M0001234", Control<TextBox>(f, "tbDeviceID").Text);
                    Assert.Equal("87", Control<TextBox>(f, "tbBatteryLevel").Text);
                    Assert.Equal("T4711", Control<TextBox>(f, "tbMoldID").Text);
                    Assert.Equal("Acme Plastics", Control<TextBox>(f, "tbCustomer").Text);
                    Close(f);
                });
            }
        }

        [Fact]
        public void ABlankDeviceGetsTheStartingCountAndTheEnteredMouldDataWrittenBack()
        {
            // A free port is taken and written into the mail configuration before the server
            // starts on it, so the program's SMTP client reaches this server.
            int iPort = Ui.FreePort();
            WriteMailConfiguration(iPort, false);
            string strState = Path.Combine(m_strRoot, "device.json");
            using (Helper mail = Helper.MailServer(iPort))
            using (Helper device = Helper.Device(strState, true))
            {
                Ui.Run(() =>
                {
                    CVeOnDemandMainForm f = Open();
                    ReadDevice(f);
                    Control<TextBox>(f, "tbMoldID").Text = "T9000";
                    Control<TextBox>(f, "tbPartName").Text = "Lid";
                    Control<TextBox>(f, "tbCustomer").Text = "Beta Moulds";
                    GenerateReport(f);
                    // A second read proves the mould ID typed before the report was written to the
                    // device and comes back from it.
                    ReadDevice(f);
                    Assert.Equal("T9000", Control<TextBox>(f, "tbMoldID").Text);
                    Close(f);
                });
                // The starting count from the dialog is stored right-aligned in an eight-character
                // field, so 5000 appears with four leading spaces in the saved state.
                Assert.Contains("    5000", File.ReadAllText(strState));
            }
        }

        [Fact]
        public void GenerateReportStoresTheReportItsPdfAndDataFileAndMailsIt()
        {
            int iPort = Ui.FreePort();
            WriteMailConfiguration(iPort, false);
            using (Helper mail = Helper.MailServer(iPort))
            using (Helper device = Helper.Device(Path.Combine(m_strRoot, "device.json")))
            {
                string strStored = null;
                Ui.Run(() =>
                {
                    CVeOnDemandMainForm f = Open();
                    ReadDevice(f);
                    strStored = GenerateReport(f);
                    Close(f);
                });

                // Reports are filed under the customer, then a folder named
                // toolID_partName_deviceID.
                string strFolder = Path.Combine(m_strRoot, "Acme Plastics", "T4711_Housing Cover_M0001234");
                string strReport = Directory.GetFiles(strFolder, "*.xls").Single();
                Assert.Contains(Path.GetFileNameWithoutExtension(strReport), strStored);
                Assert.Single(Directory.GetFiles(strFolder, "*.pdf"));
                Assert.Single(Directory.GetFiles(Path.Combine(m_strRoot, "EncryptedDataFiles"), "*.enc"));

                // The workbook is opened after Ui.Run returns, when the form has closed and
                // released its report.
                int iBook = 0;
                string strToolID = null, strTotal = null;
                Assert.True(ExcelFunctions.InitializeApplicationInstance(), ExcelFunctions.ErrorMessage);
                Assert.True(ExcelFunctions.OpenWorkBook(strReport, ref iBook), ExcelFunctions.ErrorMessage);
                ExcelFunctions.ReadSingleCell(iBook, "Settings", "B23", ref strToolID);
                ExcelFunctions.ReadSingleCell(iBook, "Activity Log", "C22", ref strTotal);
                Assert.Equal("T4711", strToolID);
                Assert.Equal("78957", strTotal);

                // The mail may still be in flight after the form closes, so the output is polled
                // for up to ten seconds for an attachment carrying the report's file name.
                Assert.True(Ui.PumpUntil(() => mail.Output.Contains("filename=\"" + Path.GetFileName(strReport)), 10000), mail.Output);
                Assert.Contains("To: customer@localhost", mail.Output);
            }
        }

        /// <summary>
        /// Generates a report, then opens the Reports tab, which fills its lists newest first, and picks the
        /// newest file of one of them as a user's selection does; pumps until the condition holds.
        /// </summary>
        void PickStoredFile(string strIgnoreFlag, string strHandler, Func<Helper, CVeOnDemandMainForm, bool> condition)
        {
            int iPort = Ui.FreePort();
            WriteMailConfiguration(iPort, false);
            using (Helper mail = Helper.MailServer(iPort))
            using (Helper device = Helper.Device(Path.Combine(m_strRoot, "device.json")))
            {
                Ui.Run(() =>
                {
                    CVeOnDemandMainForm f = Open();
                    ReadDevice(f);
                    GenerateReport(f);
                    // Tab index 4 is the Reports tab; selecting it fills its file lists, newest
                    // first.
                    Control<TabControl>(f, "tabCVeOnDemand").SelectTab(4);
                    // The form sets this flag to ignore selection events while it fills a list;
                    // clearing it lets the direct handler call below act on the current first
                    // item.
                    Ui.Set(f, strIgnoreFlag, false);
                    Ui.Call(f, strHandler, null, EventArgs.Empty);
                    // The caller's condition is polled for up to a minute; the mail output is
                    // shown when it never holds.
                    Assert.True(Ui.PumpUntil(() => condition(mail, f), 60000), mail.Output);
                    Close(f);
                });
            }
        }

        [Fact]
        public void CreateReportFromAStoredDataFileStoresANewReport()
        {
            string strFolder = Path.Combine(m_strRoot, "Acme Plastics", "T4711_Housing Cover_M0001234");
            // A report rebuilt from the stored encrypted data file makes a second .xls beside the
            // one GenerateReport wrote.
            PickStoredFile("m_bIgnoreEncryptedReportIndexSelectEvent", "cmbEncryptedReportSelect_SelectedIndexChanged",
                           (mail, f) => Directory.GetFiles(strFolder, "*.xls").Length == 2);

            // The newest by write time is the rebuilt report, whose settings must match the
            // device's tool and customer.
            string strReport = Directory.GetFiles(strFolder, "*.xls").OrderBy(File.GetLastWriteTime).Last();
            int iBook = 0;
            string strToolID = null, strCustomer = null;
            Assert.True(ExcelFunctions.InitializeApplicationInstance(), ExcelFunctions.ErrorMessage);
            Assert.True(ExcelFunctions.OpenWorkBook(strReport, ref iBook), ExcelFunctions.ErrorMessage);
            ExcelFunctions.ReadSingleCell(iBook, "Settings", "B23", ref strToolID);
            ExcelFunctions.ReadSingleCell(iBook, "Settings", "B26", ref strCustomer);
            Assert.Equal("T4711", strToolID);
            Assert.Equal("Acme Plastics", strCustomer);
        }

        [Fact]
        public void EmailReportSendsTheStoredReport()
        {
            // Setting the address makes the file cabinet dialog send the report by email instead
            // of viewing it.
            m_strCabinetEmail = "archive@localhost";
            PickStoredFile("m_bIgnoreExcelReportIndexSelectEvent", "cmbSelectExcelReportFile_SelectedIndexChanged",
                           (mail, f) => mail.Output.Split(new[] { "END MESSAGE" }, StringSplitOptions.None).Any(m => m.Contains("To: archive@localhost") &&
                               m.Contains("filename=\"" + Control<ComboBox>(f, "cmbSelectExcelReportFile").Text)));
        }

        [Fact]
        public void QueryModeKeepsOnlyTheDataFile()
        {
            int iPort = Ui.FreePort();
            WriteMailConfiguration(iPort, true);
            using (Helper mail = Helper.MailServer(iPort))
            using (Helper device = Helper.Device(Path.Combine(m_strRoot, "device.json")))
            {
                Ui.Run(() =>
                {
                    CVeOnDemandMainForm f = Open();
                    // AllowQueryMode true is expected to leave the XLS/PDF output box unchecked
                    // when the form opens.
                    Assert.False(Control<CheckBox>(f, "cbXLSPDFFileType").Checked);
                    ReadDevice(f);
                    GenerateReport(f);
                    Close(f);
                });
                // Only the encrypted data file may be written; no workbook may appear anywhere
                // under the root.
                Assert.Empty(Directory.GetFiles(m_strRoot, "*.xls", SearchOption.AllDirectories));
                Assert.Single(Directory.GetFiles(Path.Combine(m_strRoot, "EncryptedDataFiles"), "*.enc"));
            }
        }

        [Fact]
        public void ReportDetailsWithoutAUserNameCannotContinue()
        {
            Ui.Run(() =>
            {
                ReportGenerationForm dlg = new ReportGenerationForm();
                dlg.Show();
                Control<TextBox>(dlg, "tbReportGenerationCompanyName").Text = "Acme";
                Control<CheckBox>(dlg, "cbReportGeneralQueryReason").Checked = true;
                // A user name of one space counts as empty, so Continue must stay disabled.
                Control<TextBox>(dlg, "tbReportGenerationUserName").Text = " ";
                Assert.False(Control<Button>(dlg, "btnReportGenerationContinue").Enabled);
                Control<TextBox>(dlg, "tbReportGenerationUserName").Text = "Jane Doe";
                Assert.True(Control<Button>(dlg, "btnReportGenerationContinue").Enabled);
                dlg.Close();
            });
        }

        [Fact]
        public void LanguageOutputTypeAndFolderAreKeptForTheNextStart()
        {
            Ui.Run(() =>
            {
                CVeOnDemandMainForm f = Open();
                // Choosing Spanish changes the UI texts at once; unchecking the file type box is
                // the second setting expected to survive a restart.
                Ui.Call(f, "SpanishLanguageFlag_Click", null, EventArgs.Empty);
                Assert.NotEqual("Tool Info", Control<TabPage>(f, "tabMoldData").Text);
                Control<CheckBox>(f, "cbXLSPDFFileType").Checked = false;
                Close(f);

                // Reopening reads the settings saved on close; the tab title must match the
                // language's text and not the English one.
                f = Open();
                Assert.Equal(CVeLanguages.ToolInfoTabTitle, Control<TabPage>(f, "tabMoldData").Text);
                Assert.NotEqual("Tool Info", CVeLanguages.ToolInfoTabTitle);
                Assert.False(Control<CheckBox>(f, "cbXLSPDFFileType").Checked);
                Assert.Equal(m_strRoot, Control<TextBox>(f, "tbReportFilesPath").Text);
                Close(f);
            });
        }

        /// <summary>
        /// Closes the message boxes the program shows, as a user would.
        /// </summary>
        static Timer StartClosingMessageBoxes()
        {
            Timer t = new Timer();
            t.Interval = 200;
            t.Tick += (s, e) =>
            {
                // Only the forms whose runtime type name is MessageBoxForm are closed, so the
                // program's other windows stay open.
                foreach (Form dlg in Application.OpenForms.Cast<Form>().Where(d => d.Visible && d.GetType().Name == "MessageBoxForm").ToList())
                    dlg.Close();
            };
            t.Start();
            return t;
        }

        /// <summary>
        /// The device stand-in holding the default mould data with strCustomer as customer name, each '!'
        /// of it kept on the device as strEscape.
        /// </summary>
        Helper DeviceWithCustomer(CVeOnDemandMainForm f, string strCustomer, string strEscape)
        {
            // The mould block is built from fixed-width right-aligned fields that total 118
            // characters. A '!' is then replaced by its escape: with "!21" a name ending in '!'
            // grows the block by two, to 120, and padding to 119 followed by Substring(0, 119)
            // cuts it back to 119.
            string strData = ("PRG-2201".PadLeft(15) + "T4711".PadLeft(10) + "Housing Cover".PadLeft(20) + "85" + "30".PadLeft(4) +
                              strCustomer.PadLeft(30) + "250000100000" + "12000".PadLeft(8) + "0" + new string(' ', 7) + "0" + new string(' ', 7) + "0")
                             .Replace("!", strEscape).PadRight(119).Substring(0, 119);
            // The checksum is taken over the block with one leading space, with 1 and 119 passed
            // alongside. It is then written as eight uppercase hex digits after the block in the
            // device state JSON.
            uint iChecksum = (uint)Ui.Call(f, "CustomChecksum", (" " + strData).ToCharArray(), 1u, 119u);
            string strState = Path.Combine(m_strRoot, "device.json");
            File.WriteAllText(strState, "{\"device_id\": \"M0001234\", \"firmware\": \"1.7.0\", \"battery\": 87, \"block\": \"" + strData +
                              iChecksum.ToString("X8") + "\", \"sessions\": [[\"2026-01-01\", 1400, 28]]}");
            return Helper.Device(strState);
        }

        [Fact]
        public void MouldDataWithAnExclamationMarkReadsBackAndABadEscapeEndsTheRead()
        {
            Ui.Run(() =>
            {
                CVeOnDemandMainForm f = Open();
                Timer messageBoxes = StartClosingMessageBoxes();
                using (Helper device = DeviceWithCustomer(f, "Yahoo!", "!21"))
                    ReadDevice(f);
                Assert.Equal("Yahoo!", Control<TextBox>(f, "tbCustomer").Text);

                using (Helper device = DeviceWithCustomer(f, "Yahoo!", "!99"))
                    ReadDevice(f);
                // An unknown escape ends the read, and the search state machine must be back at
                // IDLE1. The message-box timer closes the error it shows.
                Assert.Equal(CVeSearchConnectInterrogateStates.IDLE1, Ui.Get<CVeSearchConnectInterrogateStates>(f, "currentOpSearchState"));
                messageBoxes.Stop();
                Close(f);
            });
        }

        /// <summary>
        /// Runs one step of the state machine; a step that fails must stop it with Get CVe Data enabled.
        /// </summary>
        static void RunFailingStep(CVeOnDemandMainForm f, CVeODStates state, CVeSearchConnectInterrogateStates searchState)
        {
            Ui.Set(f, "currentOpState", state);
            Ui.Set(f, "currentOpSearchState", searchState);
            // The button is disabled first, so finding it enabled afterwards proves the failing
            // step re-enabled it.
            Control<Button>(f, "btnGetCVeData").Enabled = false;
            // One timer tick runs just the step set in the two state fields above.
            Ui.Call(f, "CVeOnDemandTimer_Tick", null, EventArgs.Empty);
            Assert.Equal(CVeODStates.DO_NOTHING, Ui.Get<CVeODStates>(f, "currentOpState"));
            Assert.True(Control<Button>(f, "btnGetCVeData").Enabled);
        }

        [Fact]
        public void AnUnreadableBatteryLevelOrTemplatePathStopsWithGetCVeDataEnabled()
        {
            Ui.Run(() =>
            {
                CVeOnDemandMainForm f = Open();
                Timer messageBoxes = StartClosingMessageBoxes();
                // tempStr is the static reply buffer the battery step parses; a value of "--" has
                // no number in it.
                typeof(CVeOnDemandMainForm).GetField("tempStr", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static)
                    .SetValue(null, "DeviceID: M0001234\r\nBattery Level: --\r\n>");
                RunFailingStep(f, CVeODStates.SEARCH_CONNECT_INTERROGATE, CVeSearchConnectInterrogateStates.SEARCH_GET_BATTERY_LEVEL);

                // An empty template path makes the Excel report step fail.
                Ui.Set(f, "m_strExcelRelativePath", "");
                RunFailingStep(f, CVeODStates.UPDATE_SET_EXCEL_REPORT_INFORMATION, CVeSearchConnectInterrogateStates.IDLE1);
                messageBoxes.Stop();
                Close(f);
            });
        }
    }
}
