#region Using directives
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Threading;
using System.Windows.Forms;
using Excel2007Interface;
#endregion

namespace VisualStudio2010CVeOnDemand
{
    /// <summary>
    /// Description of CVeOnDemandMainForm.
    /// </summary>
    public partial class CVeOnDemandMainForm : Form
    {
        #region Declarations
        private const string cypherKey = "CYPHER_KEY_PLACEHOLDER";

        private Excel2007InterfaceClass excelInterface;
        private DebugFileClass dbFile = new DebugFileClass();
        private GenericProgressIndicator IndicatorPanel = new GenericProgressIndicator();
        private System.Windows.Forms.Timer m_tProgressIndicatorTimer = new System.Windows.Forms.Timer();
        private WorkerThread m_oldReportScan;

        // State machine
        private CVeODStates currentOpState = CVeODStates.DO_NOTHING;
        private CVeODStates prevOpState = CVeODStates.DO_NOTHING;
        private CVeSearchConnectInterrogateStates currentOpSearchState = CVeSearchConnectInterrogateStates.IDLE1;
        private CVeSearchConnectInterrogateStates prevOpSearchState = CVeSearchConnectInterrogateStates.IDLE1;

        // Device, report and request data
        private CVeDeviceInfoStruct CVeDeviceInfo;
        private CVeDeviceInfoStruct pre170CVeDeviceInfo;
        private CVeReportInfoStruct CVeReportInfo;
        private CVeHelpDeskRequestInfoStruct CVeHelpInfo;
        private CVeUnlockRequestInfoStruct CVeUnlockInfo;
        private LocalEmailStruct CVeLclEmailInfo;
        private SessionMatrix m_Matrix;
        private string m_strDeviceID = string.Empty;
        private int m_iBatteryLevel = 0;
        private string m_strFirmwareVersion = string.Empty;
        private List<string> m_lstO2MDeviceID = new List<string>();
        private uint OriginalReadFletcherChecksum = 0;
        private uint PostReportFletcherChecksum = 0;
        private UpdateLogInfoRetValues logfileRetVal = UpdateLogInfoRetValues.NO_ERROR;

        // Serial communication buffers
        private char[] inbuffer = new char[65536];
        private char[] tempBuf = new char[1024];
        private char[] outchar = new char[2];
        private char[] CVeCustomBuffer = new char[132];
        private Queue<char> inputQueue = new Queue<char>();
        private long iSessionTotalActualBytes = 0;
        private int iByteCnt = 0;
        private bool IsATimeOut = false;

        // Port search
        private int iNumCOMPorts = 0;
        private string[] iCVeCandidateCOMPorts = new string[256];
        private int iCVeCandidateCOMPortsIndex = 0;
        private int iCVeEnumeratedCOMPortsIndex = 0;
        private int iCVeNumberCandidatePorts = 0;
        private int iCVeDeviceCOMPortNumber = 0;
        private int iMaxSearchForUnitsRetries = 0;
        private int iMaxDataSummaryRetries = 0;

        // Folders and files
        private string m_strWorkingDirectory = string.Empty;
        private string m_strExcelRelativePath = string.Empty;
        private string m_strRootDataPath = string.Empty;
        private string m_strDebugLogFileDir = string.Empty;
        private string m_strEncryptedReportFileDir = string.Empty;
        private string m_strSourceDataEncryptedReportFileDir = string.Empty;
        private string m_strSelectedReportFile = string.Empty;
        private string m_strErrorString = string.Empty;
        private string strErrMsg = string.Empty;

        // Password request
        private string m_strPRUserName = string.Empty;
        private string m_strPRCompany = string.Empty;
        private string m_strPRDeviceID = string.Empty;
        private string m_strPRPhoneNumber = string.Empty;
        private string m_strPREmail = string.Empty;

        // Flags
        private bool bDataSaved = false;
        private bool bDeviceLocked = false;
        private bool IsGmailAvailable = false;
        private bool IsGmailDefault = false;
        private bool IsLocalEmailAvailable = false;
        private bool IsPingComplete = false;
        private bool IsPingSuccessful = false;
        private bool m_bAllowQueryMode = false;
        private bool m_bCreateReportFromEncryptedFile = false;
        private bool m_bDataLockCustomerNameFlag = false;
        private bool m_bDataLockMaintenanceIntervalFlag = false;
        private bool m_bDataLockMaintenanceRequirementFlag = false;
        private bool m_bDataLockMoldIDFlag = false;
        private bool m_bDataLockPartNameFlag = false;
        private bool m_bDataLockProgramNameFlag = false;
        private bool m_bDataLockTargetActivityFlag = false;
        private bool m_bDataLockTargetCycleTimeFlag = false;
        private bool m_bDataRootPathIsLocal = true;
        private bool m_bEmailEncryptedReportFile = false;
        private bool m_bEncryptedFileCreation = false;
        private bool m_bFirstTimeSignOn = false;
        private bool m_bIgnoreEncryptedReportIndexSelectEvent = false;
        private bool m_bIgnoreExcelReportIndexSelectEvent = false;
        private bool m_bIsPre170CustomData = false;
        private bool m_bO2MEnable = false;
        private bool m_bPDFSuccessful = false;
        private bool m_bProcessStoredFileOnly = false;
        private bool m_bSavedLocalEmailConfig = false;
        private bool m_bUpdateStartingCyclesCount = false;
        private bool prevProgNameState, prevTargetActivityState, prevTargetCyclesState;
        private bool prevMaintenanceIntervalState, prevMaintenanceRequirementState;

        // Progress
        private double m_MajorProgressIncr = 5;
        private int m_progressTickCounter = 0;

        /// <summary>
        /// True while the old-report scan started at start-up is still running.
        /// </summary>
        private bool bProcessingFiles
        {
            get { return m_oldReportScan != null && !m_oldReportScan.IsScanComplete(); }
        }
        #endregion

        #region Constructor
        /*******************************************************************/
        /// <summary>
        /// Builds the window, loads the saved settings and the texts of the template, starts the
        /// old-report scan and then the state machine in IDLE.
        /// </summary>
        public CVeOnDemandMainForm()
        {
            InitializeComponent();
            if (IsApplicationAlreadyRunning())
            {
                MessageBox.Show("CVe OnDemand is already running", "CVe OnDemand", MessageBoxButtons.OK, MessageBoxIcon.Information);
                Environment.Exit(0);
            }

            InitializeDeviceInfoStruct();
            excelInterface = new Excel2007InterfaceClass(this);
            InitializeExcelReportConstantData();
            m_strWorkingDirectory = System.IO.Path.GetDirectoryName(typeof(CVeOnDemandMainForm).Assembly.Location);
            m_strExcelRelativePath = m_strWorkingDirectory + "\\" + "ReportTemplate.xls";
            excelInterface.CurrentWorkingDirectory = m_strWorkingDirectory;
            CVeLanguages.ApplicationDirectory = m_strWorkingDirectory;
            excelInterface.InitEmailAndReportStructures();

            // Saved report demographics: root folder and its sub-folders
            excelInterface.ImportReportDemographics();
            m_strRootDataPath = excelInterface.RootDataPath;
            tbReportFilesPath.Text = m_strRootDataPath;
            m_strDebugLogFileDir = m_strRootDataPath + "\\" + "DebugLogFiles";
            m_strEncryptedReportFileDir = m_strRootDataPath + "\\" + "EncryptedDataFiles";
            m_strSourceDataEncryptedReportFileDir = m_strRootDataPath + "\\" + "SourceData";
            dbFile.Directory = m_strDebugLogFileDir;
            if (!StaticUtilityFunctions.CreateADirectory(m_strDebugLogFileDir) ||
                !StaticUtilityFunctions.CreateADirectory(m_strEncryptedReportFileDir) ||
                !StaticUtilityFunctions.CreateADirectory(m_strSourceDataEncryptedReportFileDir))
            {
                MessageBox.Show(StaticUtilityFunctions.ErrorMessage, "Directory Creation Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            excelInterface.SourceDataDirectory = m_strSourceDataEncryptedReportFileDir;
            excelInterface.EncryptedReportFileDir = m_strEncryptedReportFileDir;

            // Local e-mail client configuration
            CVeLclEmailInfo.m_strSenderEmailAddr = string.Empty;
            CVeLclEmailInfo.m_strPassword = string.Empty;
            CVeLclEmailInfo.m_strUserName = string.Empty;
            CVeLclEmailInfo.m_strServerName = string.Empty;
            CVeLclEmailInfo.m_iPortNumber = 25;
            if (ImportLocalEmailClientConfiguration() == true)
            {
                excelInterface.localEmailSourceEmailAddress = CVeLclEmailInfo.m_strSenderEmailAddr;
                excelInterface.localEmailPassword = CVeLclEmailInfo.m_strPassword;
                excelInterface.localEmailSMTPServerHostName = CVeLclEmailInfo.m_strServerName;
                excelInterface.localEmailSMTPServerPortNumber = CVeLclEmailInfo.m_iPortNumber.ToString();
                excelInterface.localEmailUserName = CVeLclEmailInfo.m_strUserName;
                excelInterface.localEmailSSL = CVeLclEmailInfo.SSL;
            }
            excelInterface.AllowQueryMode = m_bAllowQueryMode;
            cbXLSPDFFileType.Checked = !m_bAllowQueryMode;

            // Texts and flags of the template
            CVeLanguages.TemplateFilePath = m_strExcelRelativePath;
            if (CVeLanguages.GetLanguageStrings() == false)
            {
                MessageBox.Show(CVeLanguages.ErrorMessage, "Language Template Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            PictureBox[] flagBoxes = { EnglishLanguageFlag, SpanishLanguageFlag, GermanLanguageFlag, ChinseseLanguageFlag, FifthLanguageFlag,
                                       sixthLanguageFlag, seventhLanguageFlag, eigthLanguageFlag, ninethLanguageFlag, tenthLanguageFlag };
            List<CVeLanguages.FlagData> lstFlags = CVeLanguages.GetFlagData;
            for (int i = 0; i < lstFlags.Count && i < flagBoxes.Length; i++)
            {
                flagBoxes[i].Image = lstFlags[i].m_imgFlag;
            }
            CVeLanguages.UpdateLanguage(excelInterface.ReportLanguage);
            RefreshGUI(excelInterface.ReportLanguage);

            // Old-report scan, then the state machine
            m_oldReportScan = new WorkerThread(new ReportManager(m_strRootDataPath, m_strExcelRelativePath));
            m_oldReportScan.InitializeThread(SelectThreadTask.EXCEL_FILE_SCAN);
            currentOpState = CVeODStates.IDLE;
            CVeOnDemandTimer.Start();
        }
        #endregion

        #region Private Methods
        /*******************************************************************/
        /// <summary>
        /// Attempt to establish a communications session with the Excel instance.		
        /// </summary>
        /// <returns>
        /// true - a successful communcations session between this application and an instance of Excel was created.
        /// false - the communications session failed to initialize for some reason.
        /// </returns>
        private bool InitializeExcelApplicationInstance()
        {
            // If initialization fails, the library's error text is kept in m_strErrorString and
            // shown both in the status box and in a message box.
            if (!(excelInterface.InitializeLibrary()))
            {
                m_strErrorString = excelInterface.ErrorMessage;
                tbSummaryStatus.Text = "Excel Library Failed to Initialize: " + m_strErrorString;
                MessageBox.Show("Excel Library Failed to Initialize: " + m_strErrorString + " ...Application will exit");
                return (false);
            }
            tbSummaryStatus.Text = "Excel Library Initialization Successful";
            
            
            return (true);
        }

        /*******************************************************************/
        /// <summary>
        /// Close communications with the instance of Excel representing this instance of CVeOnDemand i.e. send an Exit() 
        /// command to ExcelLibrary.dll to close and subsequently release the Excel application instance.		
        /// </summary>
        public bool DestroyExcelApplicationInstance()
        {
            // Returns the library's own success flag. The error text stays in
            // excelInterface.ErrorMessage.
            return (excelInterface.Exit());
        }

        /**************************************************************************/
        /// <summary>
        /// Send a command to the CVeMonitor USB device over a Serial Comms channel
        ///
        /// Response received from the device is returned as data in the input buffer.
        /// </summary>
        /// <param name="sChar"></param> - The character to be sent to the CVeOnDemand device.
        /// <param name="bDiscardInbuffer"></param> - Determines the behavior of the serial drivers on the input buffer
        /// i.e. discard the input buffer before starting the comms session. If true, additional characters that were 
        /// not accounted for from previous sessions for example will be discarded. If false, the additional characters
        /// are unaccounted for and will be returned as part of this command's response. 
        /// <param name="bClearInputQueue"></param> - Determines the behavior of CVeOnDemand with respect to the input queue. This input
        /// queue holds 'read-ahead information' i.e. additional data requested and received by the device. If true, the input
        /// queue is cleared before starting the comms session. This is will effectively discard any unprocessed information held
        /// in the input queue that is not associated with this session. 
        /// </param>
        /// <returns></returns>
        public char SendCharacterToCVeMonitor(char sChar, bool bDiscardInbuffer, bool bClearInputQueue)
        {
            char[] localData = new char[5];
            int byteCount = 0;
            int rawVal = 0;
            char rChar = (char)0x0;
            
            // The character to send to the device
            localData[0] = sChar;


            try
            {
                if (this.CVeOnDemandSerialPort.IsOpen)
                {
                    // Discard any unprocessed data sent back by the device
                    // since this is untagged data.
                    this.CVeOnDemandSerialPort.DiscardOutBuffer();

                    // Discard partial commands in the inbuffer from previous commands.
                    if (bDiscardInbuffer)
                    {
                        this.CVeOnDemandSerialPort.DiscardInBuffer();
                    }

                    // Get rid of any junk in the command input queue.
                    if (bClearInputQueue)
                    {
                        this.inputQueue.Clear();
                    }

                    // Send the command to the device.
                    this.CVeOnDemandSerialPort.WriteTimeout = 500; 

                    // Only the first element of localData is sent. The other four are never
                    // written.
                    this.CVeOnDemandSerialPort.Write(localData, 0, 1);

                    // Gives the device 200 ms to answer before the read starts. Every command
                    // blocks the calling thread for at least this long.
                    Thread.Sleep(200);

                    // Clear the device return buffer to prepare for reading response
                    for (int bufIndex = 0; bufIndex < inbuffer.Length; bufIndex++)
                    {
                        // Fills the buffer with spaces so that a short or timed-out read leaves no
                        // leftover reply from an earlier command in inbuffer[0].
                        this.inbuffer[bufIndex] = ' ';
                    }

                    //Get the response from the CVe device
                    this.CVeOnDemandSerialPort.ReadTimeout = 1000;
                    // rawVal is both the write offset into inbuffer and the count of characters
                    // received. It must start at zero for each command.
                    rawVal = 0;
                    byteCount = 0;

                    do
                    {
                        // Reads at most one character into inbuffer at offset rawVal. The loop
                        // stops once any character has arrived or a read times out, so on a
                        // timeout inbuffer[0] stays a space.
                        byteCount = this.ReadCOMInfo(ref inbuffer, rawVal, 1, 500 /*timeout*/, out IsATimeOut);
                        rawVal += byteCount;
                    } while (rawVal < 1 && IsATimeOut != true);

                    // tempStr keeps the whole trimmed buffer, while only inbuffer[0] decides the
                    // return value.
                    tempStr = new string(inbuffer).Trim();

                    // A reply that differs from the command character is treated as the device's
                    // response. On a timeout nothing was received and 0x0 is returned.
                    if (rawVal == 0)
                    {
                        rChar = (char)0x0;
                    }
                    else if (inbuffer[0] != sChar)
                    {
                        // This is response to the command - return it for parsing as this is
                        // the sChar char.
                        rChar = inbuffer[0];
                    }

                    else
                    {
                      // An echo of the command character is passed back unchanged. The caller
                      // cannot tell an echo from a reply equal to the command.
                      rChar = sChar;
                    }
                } // End if for CVeOnDemandSerialPort.IsOpen
                else
                {
                   // 0x0 means the port was not open. The catch block returns the same value, so
                   // the caller cannot tell the two cases apart.
                   rChar = (char)0x0;
                }

            } // End try

            catch (Exception e)
            {
                // Any serial or timeout exception is shown to the user and returned as 0x0 rather
                // than passed on to the caller.
                MessageBox.Show(e.Message);
                rChar = (char)0x0;
            } // End Catch
          
                return rChar;
        } // End Send CharacterToCVeMonitor()

        /*******************************************************************/
        /// <summary>
        /// Loads the Excel Constant Data Reference Locations  in the plugin
        /// </summary>
         private  void InitializeExcelReportConstantData()
        {
            // These are cell addresses on the report sheet. The Excel side reads and writes each
            // field at these cells, so moving a field on the sheet means changing it here too.
            excelInterface.RegionLocation = "B21";
            excelInterface.LanguageLocation = "B22";
            excelInterface.CustomerNameLocation = "B26";
            excelInterface.PartNameLocation = "B24";
            excelInterface.ProgramNameLocation = "B25";
            excelInterface.MoldIDLocation = "B23";
            excelInterface.TargetActivityLocation = "B27";
            excelInterface.TargetCycleTimeLocation = "B28";

            excelInterface.MaintenanceRequirementLocation = "B29";
            excelInterface.MaintenanceIntervalLocation = "B30";
            excelInterface.StartingCycleCountLocation = "B31";
            excelInterface.BatteryLevelDifferenceLocation = "B38";
           
            // The last scheduled and unscheduled PM cycle cells sit above the setup block that
            // starts at B21.
            excelInterface.LastScheduledPMReportCycleLocation = "B10";
            excelInterface.LastUnScheduledPMReportCycleLocation = "B11";

            // This version string is passed to the Excel side with the cell locations.
            excelInterface.GUIVersion = "1.7.0";

           

        } // End InitializeExcelReportConstantData()

        /*******************************************************************/
        /// <summary>
        /// Determines if another instance of CVeOnDemand is already running.
        /// The computer is optimized for a single instance of CVeOnDemand being run at any one time.
        /// </summary>
        /// <returns>
        /// true - if another instance of CVeOnDemand is already running. Effectively stop this instance from running.
        /// false - if no other instances of CVeOnDemand are already running.
        /// </returns>

        private bool IsApplicationAlreadyRunning()
        {
            string name = Process.GetCurrentProcess().ProcessName;
            Process[] running = Process.GetProcessesByName(name);

            // The count includes this process, so a value above 1 means at least one other process
            // with the same name exists. Any process sharing the name counts.
            if (running.Length > 1)
            {
                return true;
            }
            return false;

        }

        /*******************************************************************/
        /// <summary>
        /// Name and version of the operating system, for the debug log header.
        /// </summary>
        private string getOSInfo()
        {
            return Environment.OSVersion.VersionString;
        }

        /*******************************************************************/
        /// <summary>
        /// Update the tbSummaryStatus textbox with the given value in msg
        /// </summary>
        /// <param name="msg"></param> - Summary status message.
        public void UpdateStatusSummary(string msg)
        {
            this.tbSummaryStatus.Text = msg;
        }
        /*******************************************************************/
        /// <summary>
        /// Load the help text into the control from the resources
        /// The formatting of the text source file in language is critical
        /// </summary>
        private  void InitializeHelpText()
        {
        }

        /*******************************************************************/
        /// <summary>
        /// Clean up and close/release before closing the GUI
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Form1_FormClosing(Object sender, FormClosingEventArgs e)
        {
            // Good place to close any open COM ports etc.
            try
            {
                this.tbSummaryStatus.Text = "Closing Excel Interface";

                // Exit() decides whether the form may close. If Excel is not released, the close
                // is cancelled and the form stays open.
                if (this.excelInterface.Exit())
                {
                    this.tbSummaryStatus.Text = "Excel Library Successfully Released...Application Closing";
                    e.Cancel = false;
                }

                else
                {
                    this.tbSummaryStatus.Text = "Excel Library Not released: " + excelInterface.ErrorMessage;
                    e.Cancel = true;
                }

            } // End try

            catch (Exception exception)
            {
                // If Exit() throws, e.Cancel is left at its incoming value, so the form normally
                // goes on closing.
                string s = "Error Terminating Excel during CVeOnDemand Closure: " + exception.Message;
                MessageBox.Show(s);
            } // End catch

            // Repaints the status text now, because the sleep below blocks the UI thread for 2 s.
            this.Update();
            Thread.Sleep(2000);
        }

        /*******************************************************************/
        /// <summary>
        /// Click event from menu
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void btnAbout_Click(object sender, EventArgs e)
        {
            CVeOnDemandAbout w = new CVeOnDemandAbout();
            w.ShowDialog();
            w.Dispose();
        }

        /*******************************************************************/
        /// <summary>
        /// Search the list of strings for a particular string.
        /// Similar to std::find().
        /// </summary>
        /// <param name="currentPortName"></param>
        /// <param name="portList"></param>
        /// <returns></returns>
        bool IsCurrentPortInList(string currentPortName, string [] portList)
        {
            for (int index = 0; index < portList.Length; index++)
            {
                // This is an exact, case-sensitive match. A null or empty portList returns false
                // only if it is not null, since a null array throws.
                if (currentPortName == portList[index])
                {
                    return true;
                }
            }
            return false;
        }

        /*******************************************************************/
        /// <summary>
        /// Start Indicator Progress Bar
        /// </summary>

        private void StartIndicatorThread()
        {
            // The message, progress value and tick counter are reset before the timer is enabled,
            // so the first tick starts from zero.
            IndicatorPanel.m_strMessage = "Sending Email...Waiting for response from server.";
            IndicatorPanel .m_iProgValue = 0;
            IndicatorPanel.UpdateGUI();
            IndicatorPanel.Update();
            m_progressTickCounter = 0;
            m_tProgressIndicatorTimer.Enabled = true;
        }

        /*******************************************************************/
        /// <summary>
        /// End Indicator Progress Bar
        /// </summary>
        private void EndIndicatorThread()
        {
            if (IndicatorPanel.Visible == true)
            {
                
                if (IsPingSuccessful == true)
                {
                    IndicatorPanel.m_strMessage = "Ping Completed Successfully";
                }

                else
                {
                    // The failure text reuses excelInterface.ErrorMessage, so it shows whatever
                    // error Excel last recorded.
                    IndicatorPanel.m_strMessage = "Ping Completed with Errors: " + excelInterface.ErrorMessage;
                }

                IndicatorPanel.UpdateGUI();
                IndicatorPanel.Update();
                // These sleeps run on the UI thread, so the form is unresponsive for about 5 s
                // while the result message shows.
                Thread.Sleep(3000);
                IndicatorPanel.m_strMessage = "Closing...";
                IndicatorPanel.UpdateGUI();
                IndicatorPanel.Update();
                Thread.Sleep(2000);
                IndicatorPanel.Close();

            }

            else
            {
                // Closes the panel even when it is hidden, so it is closed on every path.
                IndicatorPanel.Close();
            }
        }
        #endregion
    }
}
