/*
 * Holds the ping checks, Excel shutdown, stored-array copies, registration mail and a long list of
 * property accessors for shared fields of a partial class. Four methods ping a host. Three of them
 * block in a retry loop and return the outcome. PingLocalEmailServer instead starts an
 * asynchronous ping; pingSender_PingCompleted later writes m_bIsPingComplete, m_bIsPingSuccessful
 * and m_strErrorMessage under pingMutex, and IsPingComplete reads those values back for a polling
 * caller. Most failures are reported as a false return plus a text in m_strErrorMessage, which
 * ErrorMessage exposes. Exit quits Excel and releases its COM objects through releaseObject, and
 * SendRegistrationEmail picks its mail settings by LocalEmailClientType.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Globalization;
using System.Windows.Forms;
using System.Threading;
using System.Net;
using System.Net.Mail;
using System.Net.NetworkInformation;
using VisualStudio2010CVeOnDemand;

namespace Excel2007Interface
{
    public partial class Excel2007InterfaceClass
    {
        #region class methods
        /// <summary>
        /// Blocks the caller while pinging the host in stMailClientData.m_strSMTPServerName. It
        /// makes up to three tries of 500 ms each, with a 100 ms pause after every failed try, so a
        /// host that never answers costs about 3 × (500 + 100) = 1800 ms. Unlike
        /// PingLocalEmailServer it never touches pingMutex or the shared completion flags; the
        /// answer is only the return value. A reply other than Success leaves m_strErrorMessage as
        /// it was, so any text there comes from an exception in this or an earlier call.
        /// </summary>
        public bool SynchronousPingLocalEmailServer()
        {
            // The same Ping instance is reused for every try and disposed once after the loop.
            Ping pingSender = new Ping();
            PingOptions options = new PingOptions();

           	// Use the default Ttl value which is 128,
	        // but change the fragmentation behavior.
	        options.DontFragment = true;

	        // Create a buffer of 32 bytes of data to be transmitted.
	        string data = "aaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaa";
	        byte[] buffer = Encoding.ASCII.GetBytes(data);
	        // The timeout is in milliseconds and applies to each Send on its own, not to the whole
	        // loop.
	        int timeout = 500;

            // attempts counts only failed tries; a success ends the loop without incrementing it.
            int attempts = 0;
            bool pingSuccessful = false;

            do
            {
                try
                {
                    // Send throws, rather than returning a status, for a null host name or a
                    // lookup failure; the catch turns that into a failed try so the loop goes on.
                    PingReply reply = pingSender.Send(stMailClientData.m_strSMTPServerName, timeout, buffer, options);

                    // Any other status, such as TimedOut, counts as a failed try and leads to the
                    // pause below.
                    if (reply.Status == IPStatus.Success)
                    {
                        pingSuccessful = true;
                    }
                }
                catch (Exception pingExc)
                {
                    m_strErrorMessage = "Ping Failure: " + pingExc.Message;
                }

                if (!pingSuccessful)
                {
                    // The pause also runs after the last failed try, just before the loop
                    // condition ends it.
                    Thread.Sleep(100);
                    attempts++;
                }

            } while ((pingSuccessful == false) && (attempts < 3));

            pingSender.Dispose();
            return pingSuccessful;
        }

        /// <summary>
        /// Starts a non-blocking ping of the configured mail host and returns at once. The outcome
        /// is written later by pingSender_PingCompleted, and callers learn it by polling
        /// IsPingComplete until its pingComplete output turns true. The method returns nothing, so
        /// if the ping could not even be issued, the only sign is a message in m_strErrorMessage
        /// while the completion flag stays false.
        /// </summary>
        public void PingLocalEmailServer()
        {
            Ping pingSender = new Ping();
            PingOptions options = new PingOptions();

            // Clears the outcome of an earlier ping, so polling waits for this one.
            pingMutex.WaitOne();
            m_bIsPingComplete = false;
            m_bIsPingSuccessful = false;
            pingMutex.ReleaseMutex();

           	// When the PingCompleted event is raised,
	        // the PingCompletedCallback method is called.
	        pingSender.PingCompleted += new PingCompletedEventHandler(pingSender_PingCompleted);

           	// Use the default Ttl value which is 128,
	        // but change the fragmentation behavior.
	        options.DontFragment = true;

	        // Create a buffer of 32 bytes of data to be transmitted.
	        string data = "aaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaa";
	        byte[] buffer = Encoding.ASCII.GetBytes(data);
	        // This 120 ms timeout applies to the single asynchronous request; when it runs out,
	        // the completion handler gets a reply whose status is not Success.
	        int timeout = 120;

            // attempts and pingSuccessful only govern the issuing loop: up to five calls to
            // SendAsync, each failure followed by a 100 ms pause.
            int attempts = 0;
            bool pingSuccessful = false;

            do
            {
                try
                {
                    // A single Ping object allows only one outstanding SendAsync, so the loop ends
                    // once one is issued; only a call that throws is tried again.
                    pingSender.SendAsync(stMailClientData.m_strSMTPServerName, timeout, buffer, options);
                    pingSuccessful = true;
                }
                catch (Exception pingExc)
                {
                    // If the fifth call also throws, the loop stops with this text in
                    // m_strErrorMessage and no completion event pending, so IsPingComplete keeps
                    // reporting pingComplete as false.
                    m_strErrorMessage = "Ping Failure: " + pingExc.Message;
                }

                // pingSuccessful here means the ping was issued; its outcome arrives in
                // pingSender_PingCompleted.
                if (!pingSuccessful)
                {
                    Thread.Sleep(100);
                    attempts++;
                }

            } while ((pingSuccessful == false) && (attempts < 5));

        }

        /// <summary>
        /// Runs when the asynchronous ping from PingLocalEmailServer finishes, possibly on a
        /// different thread than the caller, so every write happens between WaitOne and
        /// ReleaseMutex. It marks the ping complete, then sorts the outcome into one of three
        /// cases: cancelled, succeeded, or failed with either the exception text or the reply
        /// status.
        /// </summary>
        private void pingSender_PingCompleted(object sender, System.Net.NetworkInformation.PingCompletedEventArgs e)
        {
            // Holding the mutex for the whole handler keeps IsPingComplete from seeing the
            // completion flag as true before the success flag and message are written.
            pingMutex.WaitOne();

            m_bIsPingComplete = true;

            if (e.Cancelled == true)
            {
                m_strErrorMessage = "Ping Cancelled by User";
                m_bIsPingSuccessful = false;
            }
            else if ((e.Error == null) && (e.Reply.Status == IPStatus.Success))
            {
                m_bIsPingSuccessful = true;
            }
            else
            {
                // The condition above checks Error before Reply.Status, so the reply is not read
                // when an error is set. With no error but a timeout the stored text becomes "Ping
                // Failure: TimedOut". With an error, the bare exception message is stored without
                // that prefix.
                m_strErrorMessage = (e.Error != null) ? e.Error.Message : "Ping Failure: " + e.Reply.Status.ToString();
                m_bIsPingSuccessful = false;
            }

            pingMutex.ReleaseMutex();
        }

        /// <summary>
        /// Copies the error text and both flags into the caller's variables under pingMutex, so the
        /// three values come from one moment and not from before and after the handler ran. A
        /// typical poll calls this until pingComplete is true and then reads pingSuccessful. After
        /// a reset both flags are false together, and only the handler sets them. The message
        /// output is whatever m_strErrorMessage holds, and any method in this class may have
        /// written it.
        /// </summary>
        public void IsPingComplete(ref String m_strMessage, ref Boolean pingSuccessful, ref Boolean pingComplete)
        {
            pingMutex.WaitOne();

            m_strMessage = m_strErrorMessage;
            pingSuccessful = m_bIsPingSuccessful;
            pingComplete = m_bIsPingComplete;

            pingMutex.ReleaseMutex();
        }


        /// <summary>
        /// Blocking ping of a host the caller names. It makes up to five tries of 120 ms each with
        /// a 100 ms pause after each failure, about 5 × (120 + 100) = 1100 ms when nothing answers.
        /// It clears the shared asynchronous flags under pingMutex but never sets them. A later
        /// IsPingComplete therefore reports the ping as incomplete unless an asynchronous ping's
        /// handler runs afterwards. The result of this call is only the return value.
        /// </summary>
        public bool PingExternalServer(string domainserver)
        {
            Ping pingSender = new Ping();
            PingOptions options = new PingOptions();

            pingMutex.WaitOne();
            m_bIsPingComplete = false;
            m_bIsPingSuccessful = false;
            pingMutex.ReleaseMutex();

           	// Use the default Ttl value which is 128,
	        // but change the fragmentation behavior.
	        options.DontFragment = true;

	        // Create a buffer of 32 bytes of data to be transmitted.
	        string data = "aaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaa";
	        byte[] buffer = Encoding.ASCII.GetBytes(data);
	        int timeout = 120;

            int attempts = 0;
            bool pingSuccessful = false;

            do
            {
                try
                {

    	            // Send throws on a null or empty host name and on lookup failures; these are
    	            // caught below and counted as failed tries.
    	            PingReply reply = pingSender.Send(domainserver, timeout, buffer, options);

                    if (reply.Status == IPStatus.Success)
                    {
                        pingSuccessful = true;
                    }
                }
                catch (Exception pingExc)
                {
                    // Only exceptions record a message; a plain TimedOut reply leaves
                    // m_strErrorMessage unchanged.
                    m_strErrorMessage = "Ping Failure: " + pingExc.Message;
                }

                if (!pingSuccessful)
                {
                    Thread.Sleep(100);
                    attempts++;
                }

            } while ((pingSuccessful == false) && (attempts < 5));

            pingSender.Dispose();
            return pingSuccessful;
        }

        /// <summary>
        /// Runs the same five-try, 120 ms blocking check as PingExternalServer, but against a host
        /// name written into the call. Its result therefore depends on reaching that one host and
        /// on no setting of this class. It also clears the shared asynchronous flags without
        /// setting them afterwards.
        /// </summary>
        public bool PingProfileCVWebServer()
        {
            Ping pingSender = new Ping();
            PingOptions options = new PingOptions();

            pingMutex.WaitOne();
            m_bIsPingComplete = false;
            m_bIsPingSuccessful = false;
            pingMutex.ReleaseMutex();

           	// Use the default Ttl value which is 128,
	        // but change the fragmentation behavior.
	        options.DontFragment = true;

	        // Create a buffer of 32 bytes of data to be transmitted.
	        string data = "aaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaa";
	        byte[] buffer = Encoding.ASCII.GetBytes(data);
	        int timeout = 120;

            int attempts = 0;
            bool pingSuccessful = false;

            do
            {
                try
                {

    	            PingReply reply = pingSender.Send("gmail.com", timeout, buffer, options);

                    if (reply.Status == IPStatus.Success)
                    {
                        pingSuccessful = true;
                    }
                }
                catch (Exception pingExc)
                {
                    m_strErrorMessage = "Ping Failure: " + pingExc.Message;
                }

                if (!pingSuccessful)
                {
                    Thread.Sleep(100);
                    attempts++;
                }

            } while ((pingSuccessful == false) && (attempts < 5));

            pingSender.Dispose();
            return pingSuccessful;
        }

        /// <summary>
        /// Copies every element of srcMatrix into a new array of the same shape and returns it
        /// through destMatrix, replacing the array the caller's variable held. The dimensions come
        /// from GetUpperBound plus one, which assumes both lower bounds are zero, as for arrays
        /// made with new in C#. A 3×4 source has upper bounds 2 and 3, giving 12 copies. Strings
        /// are immutable, so sharing element references still leaves the two arrays independent. A
        /// null source throws before destMatrix is touched, so the method returns false and the
        /// caller's array stays as it was.
        /// </summary>
        public bool TransferStringArraytoAnotherMatrix(string[,] srcMatrix, ref string[,] destMatrix)
        {
            try
            {
                int MaxRow = srcMatrix.GetUpperBound(0) + 1;
                int MaxCol = srcMatrix.GetUpperBound(1) + 1;

                // Because destMatrix is a ref parameter, clearing it first means a failed
                // allocation below leaves the caller holding null rather than the old array.
                destMatrix = null;

                destMatrix = new string[MaxRow, MaxCol];

                for (int iMatRowIdx = 0; iMatRowIdx < MaxRow; iMatRowIdx++)
                {
                    for (int iMatColIdx = 0; iMatColIdx < MaxCol; iMatColIdx++)
                    {
                        destMatrix[iMatRowIdx, iMatColIdx] = srcMatrix[iMatRowIdx, iMatColIdx];
                    }
                }
            }
            catch (Exception localError)
            {
                m_strErrorMessage = localError.Message;
                return false;
            }

            return true;
        }

        /// <summary>
        /// Stores a copy of the activity log in StoredEncryptedActivityLog, using the same
        /// zero-based element copy as TransferStringArraytoAnotherMatrix. A null argument throws
        /// before the field is replaced, so the previously stored log stays and the method returns
        /// false. NumRowsStoredActivityLog and NumColsStoredActivityLog are separate properties and
        /// are not derived from the array here.
        /// </summary>
        public bool PostStoredActivityLog(string[,] strActivityLog)
        {
            try
            {
                int MaxRow = strActivityLog.GetUpperBound(0) + 1;
                int MaxCol = strActivityLog.GetUpperBound(1) + 1;


                // The stored array is newly allocated, so later changes to the caller's
                // strActivityLog do not reach it.
                StoredEncryptedActivityLog = new string[MaxRow, MaxCol];

                for (int iMatRowIdx = 0; iMatRowIdx < MaxRow; iMatRowIdx++)
                {
                    for (int iMatColIdx = 0; iMatColIdx < MaxCol; iMatColIdx++)
                    {
                        StoredEncryptedActivityLog[iMatRowIdx, iMatColIdx] = strActivityLog[iMatRowIdx, iMatColIdx];
                    }
                }
            }
            catch (Exception localError)
            {
                m_strErrorMessage = localError.Message;
                return false;
            }

            return true;
        }

        /// <summary>
        /// Works like PostStoredActivityLog, but for StoredEncryptedCustomDataArray. A 5×2 input
        /// has upper bounds 4 and 1, so ten cells are copied. NumRowsStoredCustomDataArray and
        /// NumColsStoredCustomDataArray are left as they were.
        /// </summary>
        public bool PostCustomDataArray(string[,] strCustomData)
        {
            try
            {
                int MaxRow = strCustomData.GetUpperBound(0) + 1;
                int MaxCol = strCustomData.GetUpperBound(1) + 1;

                StoredEncryptedCustomDataArray = new string[MaxRow, MaxCol];

                for (int iMatRowIdx = 0; iMatRowIdx < MaxRow; iMatRowIdx++)
                {
                    for (int iMatColIdx = 0; iMatColIdx < MaxCol; iMatColIdx++)
                    {
                        StoredEncryptedCustomDataArray[iMatRowIdx, iMatColIdx] = strCustomData[iMatRowIdx, iMatColIdx];
                    }
                }
            }
            catch (Exception localError)
            {
                m_strErrorMessage = localError.Message;
                return false;
            }

            return true;
        }

        /// <summary>
        /// quit by global instance...check for valid handle first
        /// </summary>
        public bool Exit()
        {
            // Works in a fixed order: ask Excel to quit, release the worksheets, then the
            // workbooks, then the application object, so child COM references go before their
            // parent. A failed step shows a message box and sets the result to false, but the
            // later steps still run. A field is set to null only after its release succeeds, so a
            // failed one is still held and a second call to Exit tries it again.
            bool bReturnStatus = true;

            string errorMsg = string.Empty;


            try
            {
                // Quit is tried only when an application object exists. If it fails, the error is
                // reported and the releases below still run.
                if (excelApp != null)
                {
                   excelApp.Quit();
                }
            }
            catch (Exception e)
            {
               m_strErrorMessage = "Unable to quit excel Application instance: " + e.Message;

               // The message box blocks the calling thread until the user closes it.
               System.Windows.Forms.MessageBox.Show(m_strErrorMessage, "Excel Exit Error", MessageBoxButtons.OK, MessageBoxIcon.Error);

               bReturnStatus = false;
            }

            if (excelWkSt != null)
            {
                // On failure releaseObject writes its own text into m_strErrorMessage. That text
                // is saved in errorMsg and prefixed here, giving for example "Release global excel
                // worksheet Error: Release COM Object Error: …".
                if (releaseObject(excelWkSt) == false)
                {
                    errorMsg = m_strErrorMessage;

                    m_strErrorMessage = "Release global excel worksheet Error: " + errorMsg;

                    System.Windows.Forms.MessageBox.Show(m_strErrorMessage, "Object Release Status", MessageBoxButtons.OK, MessageBoxIcon.Error);

                    bReturnStatus = false;
                }
                else
                {
                    excelWkSt = null;
                }

            }
            // This second worksheet reference is handled exactly like excelWkSt, with the same
            // message text.
            if (eWkSheet != null)
            {
                if (releaseObject(eWkSheet) == false)
                {
                    errorMsg = m_strErrorMessage;

                    m_strErrorMessage = "Release global excel worksheet Error: " + errorMsg;

                    System.Windows.Forms.MessageBox.Show(m_strErrorMessage, "Object Release Status", MessageBoxButtons.OK, MessageBoxIcon.Error);

                    bReturnStatus = false;
                }
                else
                {
                    eWkSheet = null;
                }

            }
            if (excelWkbk != null)
            {
                if (releaseObject(excelWkbk) == false)
                {
                    errorMsg = m_strErrorMessage;

                    m_strErrorMessage = "Release global excel workbook Error: " + errorMsg;

                    System.Windows.Forms.MessageBox.Show(m_strErrorMessage, "Object Release Status", MessageBoxButtons.OK, MessageBoxIcon.Error);

                    bReturnStatus = false;
                }
                else
                {
                    excelWkbk = null;
                }
            }
            // This second workbook reference is released after the worksheets and before the
            // application object.
            if (eReportWorkBook != null)
            {
                if (releaseObject(eReportWorkBook) == false)
                {
                    errorMsg = m_strErrorMessage;

                    m_strErrorMessage = "Release global excel workbook Error: " + errorMsg;

                    System.Windows.Forms.MessageBox.Show(m_strErrorMessage, "Object Release Status", MessageBoxButtons.OK, MessageBoxIcon.Error);

                    bReturnStatus = false;
                }
                else
                {
                    eReportWorkBook = null;
                }
            }

            // The application object is released last, after its worksheets and workbooks, and
            // even when Quit above failed.
            if (excelApp != null)
            {
                if (releaseObject(excelApp) == false)
                {
                    errorMsg = m_strErrorMessage;

                    m_strErrorMessage = "Release global excel Application object Error: " + errorMsg;

                    System.Windows.Forms.MessageBox.Show(m_strErrorMessage, "Object Release Status", MessageBoxButtons.OK, MessageBoxIcon.Error);

                    bReturnStatus = false;
                }
                else
                {
                    excelApp = null;
                }
            }

            // The result is true only if Quit and every attempted release succeeded; objects that
            // were already null count as success.
            return bReturnStatus;
        }

        #endregion

        #region get/set methods

        /// <summary>
        /// Selects the branch SendRegistrationEmail takes: GMAIL_EMAIL, LOCAL_EMAIL, or NO_EMAIL,
        /// which makes that method fail at once.
        /// </summary>
        public EmailStatusRetValues LocalEmailClientType
        {
            get { return m_enEmailType; }
            set { m_enEmailType = value; }
        }

	    #endregion

        #region utility methods
        /// <summary>
        /// When obj is a COM object, Marshal.ReleaseComObject drops one reference held by its
        /// runtime wrapper. Any other non-null object is left alone and still counts as success. A
        /// null obj makes IsComObject throw, which the catch turns into false; Exit checks each
        /// field for null before calling. Setting obj to null only clears this local parameter, so
        /// callers clear their own fields, as Exit does. The finally block forces a full garbage
        /// collection on every call, successful or not.
        /// </summary>
        private bool releaseObject(object obj)
        {
            bool bReturnStatus = true;

            try
            {
                if (System.Runtime.InteropServices.Marshal.IsComObject(obj))
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(obj);

                obj = null;

            }
            catch (Exception e)
            {
                m_strErrorMessage = "Release COM Object Error: " + e.Message;
                obj = null;
                bReturnStatus = false;
            }
            finally
            {
                GC.Collect();
            }

            return bReturnStatus;
        }
        #endregion

        #region public get/set methods
        /// <summary>
        /// Read-only view of the last failure text. None of the methods in this file clears it on
        /// success, so it may describe an earlier call.
        /// </summary>
        public string ErrorMessage
        {
            get { return m_strErrorMessage; }
        }

        /// <summary>
        /// ParentObject holds a Type, not an object instance.
        /// </summary>
        public Type ParentObject
        {
            set { m_oParent = value; }
            get { return m_oParent; }
        }

        public string MoldIDLocation
        {
            set { m_strMoldIDLocation = value; }
            get { return m_strMoldIDLocation; }
        }

        public string MoldID
        {
            set { m_MoldNumber = value; }
            get { return m_MoldNumber; }
        }

        public string RawMoldID
        {
            set { m_RawMoldNumber = value; }
            get { return m_RawMoldNumber; }
        }

        public string NewestFile
        {
            get { return m_strNewestFileName; }
        }

        public string PartNameLocation
        {
            set { m_strPartNameLocation = value; }
            get { return m_strPartNameLocation; }
        }

        public string RawPartName
        {
            set { m_strRawPartName = value; }
            get { return m_strRawPartName; }
        }

        public string PartName
        {
            set { m_strPartName = value; }
            get { return m_strPartName; }
        }

        public string TargetActivityLocation
        {
            set { m_strTargetActivityLocation = value; }
            get { return m_strTargetActivityLocation; }
        }

        public double TargetActivityPercentage
        {
            set { m_TargetActivity = value; }
            get { return m_TargetActivity; }
        }

        /// <summary>
        /// Write-only: there is no getter, so the stored value is read only inside the class.
        /// </summary>
        public string BatteryLevelDifferenceLocation
        {
            set { m_strBatteryLevelDifferenceLocation = value; }
        }

        /// <summary>
        /// Write-only, like BatteryLevelDifferenceLocation above.
        /// </summary>
        public double BatteryDifferenceLevel
        {
            set { m_iBatteryDifLevel = value; }
        }

        public string TargetCycleTimeLocation
        {
            set { m_strTargetCycleTimeLocation = value; }
            get { return m_strTargetCycleTimeLocation; }
        }

        public double TargetCycleTime
        {
            set { m_TargetCycleTime = value; }
            get { return m_TargetCycleTime; }
        }


        /// <summary>
        /// Formats m_strDate with the specific culture that CreateSpecificCulture builds from "en"
        /// and returns the first string from GetDateTimeFormats. That first string is the culture's
        /// short-date form, with the month before the day. Each read builds the culture and the
        /// full format list again.
        /// </summary>
        public string SaveDate
        {
            get
            {
                CultureInfo ci = CultureInfo.CreateSpecificCulture("en");

                String[] formats = (m_strDate.GetDateTimeFormats(ci));

                return formats[0];
            }
        }

        public string DateLocation
        {
            set { m_strDateLocation = value; }
            get { return m_strDateLocation; }
        }

        /// <summary>
        /// The localEmail properties read and write stMailClientData. Both local pings use it, and
        /// so does the LOCAL_EMAIL branch of SendRegistrationEmail.
        /// </summary>
        public string localEmailSourceEmailAddress
        {
            set { stMailClientData.m_strSender = value; }
            get { return stMailClientData.m_strSender; }
        }

        public bool MUnitPELNELINBackupEnable
        {
            set { m_bBackupMUnitReport = value; }
            get { return m_bBackupMUnitReport; }
        }

        /// <summary>
        /// Writes the local client's destination. SendRegistrationEmail sends to
        /// stRegistrationMailClientData.m_strDestination instead, so this value does not change
        /// where registration mail goes.
        /// </summary>
        public string DestinationEmailAddress
        {
            set { stMailClientData.m_strDestination = value; }
            get { return stMailClientData.m_strDestination; }
        }

        /// <summary>
        /// These four getters return fixed strings and have no setters. The port is kept as text,
        /// so a caller must parse it, as SendRegistrationEmail does with its own port fields.
        /// </summary>
        public string PELNELINEmailSMTPServerHostName
        {
            get { return "smtp.gmail.com"; }
        }

        public string PELNELINEmailSenderAddr
        {
            get { return "report.sender@mailer.example"; }
        }

        public string PELNELINEmailPortNumber
        {
            get { return "587"; }
        }

        public string PELNELINEmailPassword
        {
            get { return "<PELNELIN_EMAIL_PASSWORD>"; }
        }

        public string localEmailSMTPServerHostName
        {
            set { stMailClientData.m_strSMTPServerName = value; }
            get { return stMailClientData.m_strSMTPServerName; }
        }

        public string localEmailUserName
        {
            set { stMailClientData.m_strUserName = value; }
            get { return stMailClientData.m_strUserName; }
        }

        public bool localEmailSSL
        {
            set { stMailClientData.m_bSSL = value; }
            get { return stMailClientData.m_bSSL; }
        }

        public string localEmailPassword
        {
            set { stMailClientData.m_strPassword = value; }
            get { return stMailClientData.m_strPassword; }
        }

        public string localEmailSMTPServerPortNumber
        {
            set { stMailClientData.m_strSMTPPortNumber = value; }
            get { return stMailClientData.m_strSMTPPortNumber; }
        }

        public string ReportUserName
        {
            set { stReportDemoData.m_strUserName = value; }
            get { return stReportDemoData.m_strUserName; }
        }


        public string ReportCompanyName
        {
            set { stReportDemoData.m_strCompanyName = value; }
            get { return stReportDemoData.m_strCompanyName; }
        }


        public string Language
        {
            set { m_strLanguage = value; }
            get { return m_strLanguage; }
        }

        public string LanguageLocation
        {
            set { m_strLanguageLocation = value; }
            get { return m_strLanguageLocation; }
        }

        public string Region
        {
            set { m_strRegion = value; }
            get { return m_strRegion; }
        }

        public string RegionLocation
        {
            set { m_strRegionLocation = value; }
            get { return m_strRegionLocation; }
        }

        /// <summary>
        /// Setting the report address also copies it into
        /// stCustomerReportMailClientData.m_strDestination, so the customer report mail follows
        /// this property. The getter reads only stReportDemoData.
        /// </summary>
        public string ReportEmailAddress
        {
            set
            {
                stReportDemoData.m_strEmailAddress = value;
                stCustomerReportMailClientData.m_strDestination = stReportDemoData.m_strEmailAddress;
            }
            get { return stReportDemoData.m_strEmailAddress; }
        }

        public string ReportLanguage
        {
            set { stReportDemoData.m_strLanguage = value; }
            get { return stReportDemoData.m_strLanguage; }
        }


        public string ReportNotes
        {
            set { stReportDemoData.m_strNotes = value; }
            get { return stReportDemoData.m_strNotes; }
        }

        public bool O2Menable
        {
            set { m_bO2MEnable = value; }
            get { return m_bO2MEnable; }
        }

        public int ReportPartRevisionReason
        {
            set { stReportDemoData.m_bPartRevisionReason = value; }
            get { return stReportDemoData.m_bPartRevisionReason; }
        }

        public int ReportScheduledMaintenanceReason
        {
            set { stReportDemoData.m_bScheduledMaintenanceReason = value; }
            get { return stReportDemoData.m_bScheduledMaintenanceReason; }
        }

        public int ReportUnscheduledRepairReason
        {
            set { stReportDemoData.m_bUnscheduledRepairReason = value; }
            get { return stReportDemoData.m_bUnscheduledRepairReason; }
        }

        public int ReportGeneralQueryReason
        {
            set { stReportDemoData.m_bGeneralQueryReason = value; }
            get { return stReportDemoData.m_bGeneralQueryReason; }
        }


        public int DataRowWidth
        {
            set { iXdim = value; }
            get { return iXdim; }
        }
        /// <summary>
        /// Returns the class's own list, not a copy, so items a caller adds or removes change the
        /// stored messages.
        /// </summary>
        public List<string> DebugStrings
        {
            get { return m_stlogFileMessages; }
        }

        public int DataColumnHeight
        {
            set { iYdim = value; }
            get { return iYdim; }
        }

        public string  DataTabTitle
        {
            set { m_strDataTabTitle = value; }
            get { return m_strDataTabTitle; }
        }

        /// <summary>
        /// The setter keeps the caller's list reference, so later changes the caller makes to that
        /// list show through here.
        /// </summary>
        public List<String> O2MAllowedDeviceIDs
        {
            set { m_lstO2MAuthorizedDeviceIDs = value; }
            get { return m_lstO2MAuthorizedDeviceIDs; }
        }

        public string SummaryTabTitle
        {
            set { m_strSummaryTabTitle = value; }
            get { return m_strSummaryTabTitle; }
        }

        public string FilePath
        {
            set { m_strFilePath = value; }
            get { return m_strFilePath; }
        }

        public string MasterPassword
        {
            set { m_strPassword = value; }
            get { return m_strPassword; }
        }


        public string DataStartLocation
        {
            set { m_strDataStartLocation = value; }
            get { return m_strDataStartLocation; }
        }

        public string CurrentWorkingDirectory
        {
            set { m_strWorkingDirectory = value; }
            get { return m_strWorkingDirectory; }
        }

        /// <summary>
        /// The setter joins m_strCurrentDataDirectory, a backslash and the given name at the moment
        /// of assignment. For example, a directory C:\Data and "run.xlsx" give C:\Data\run.xlsx.
        /// Changing the data directory later does not update the stored path, and a directory that
        /// already ends in a backslash gives a doubled one.
        /// </summary>
        public string SaveFile
        {
            set { m_strWorkBookSaveFilePath = m_strCurrentDataDirectory + "\\" + value; }
            get { return m_strWorkBookSaveFilePath; }
        }

        public string CurrentDataDirectory
        {
            get { return m_strCurrentDataDirectory; }
        }

        public string SourceDataDirectory
        {
            get { return m_strSourceDataFileDirectory; }
            set { m_strSourceDataFileDirectory = value; }
        }

        public string PDFSaveFile
        {
            get { return m_strPDFFilePath; }
        }

        public string DeviceIDLocation
        {
            set { m_strDeviceIDLocation = value; }
            get { return m_strDeviceIDLocation; }
        }

        public string CustomerNameLocation
        {
            set { m_strCustomerNameLocation = value; }
            get { return m_strCustomerNameLocation; }
        }

        public string DeviceID
        {
            set { m_strDeviceID = value; }
            get { return m_strDeviceID; }
        }

        /// <summary>
        /// Every assignment, even of the same name, calls MakeCustomerNameDirectory after the field
        /// is stored.
        /// </summary>
        public string CustomerName
        {
            set { m_strCustomerName = value; MakeCustomerNameDirectory(); }
            get { return m_strCustomerName; }
        }

         public string RawCustomerName
        {
            set { m_strRawCustomerName = value; }
            get { return m_strRawCustomerName; }
        }

        public bool ReportCreatedFromEncryptedFile
        {
            set { m_bCreatingReportFromEncryptedFile = value; }
            get { return m_bCreatingReportFromEncryptedFile; }
        }

        public string PartRevisionChange
        {
            set { stReportDemoData.m_strPartRevisionChange = value; }
            get { return stReportDemoData.m_strPartRevisionChange; }
        }

        /// <summary>
        /// Computed on each read by joining m_strPartName and m_strPartRevisionChange with a
        /// hyphen, so "Cover" and "C" give "Cover-C". A null part name gives "-C", because
        /// concatenation treats null as empty.
        /// </summary>
        public string PartNamePlusRevision
        {
            get { return m_strPartName + "-" + m_strPartRevisionChange; }
        }

        public string RegistrationName
        {
            set { m_strRegistrationName = value; }
            get { return m_strRegistrationName; }
        }

        public string RegistrationCompanyName
        {
            set { m_strRegistrationCompanyName = value; }
            get { return m_strRegistrationCompanyName; }
        }

        public string RegistrationDeviceID
        {
            set { m_strRegistrationDeviceID = value; }
            get { return m_strRegistrationDeviceID; }
        }

        public int NumRowsStoredCustomDataArray
        {
            set { m_iNumRowsStoredCustomDataArray = value; }
            get { return m_iNumRowsStoredCustomDataArray; }
        }

        public int NumColsStoredCustomDataArray
        {
            set { m_iNumColsStoredCustomDataArray = value; }
            get { return m_iNumColsStoredCustomDataArray; }
        }

        public int NumRowsStoredActivityLog
        {
            set { m_iNumRowsStoredActivityLog = value; }
            get { return m_iNumRowsStoredActivityLog; }
        }

        public int NumColsStoredActivityLog
        {
            set { m_iNumColsStoredActivityLog = value; }
            get { return m_iNumColsStoredActivityLog; }
        }

        public string RegistrationPhoneNumber
        {
            set { m_strRegistrationPhoneNumber = value; }
            get { return m_strRegistrationPhoneNumber; }
        }

        public string RegistrationEmail
        {
            set { m_strRegistrationEmail = value; }
            get { return m_strRegistrationEmail; }
        }

        public string RegistrationAdditionalInformation
        {
            set { m_strRegistrationAddInfo = value; }
            get { return m_strRegistrationAddInfo; }
        }

        public string ProgramName
        {
            set { m_strProgramName = value; }
            get { return m_strProgramName; }
        }

        public string ProgramNameLocation
        {
            set { m_strProgramNameLocation = value; }
            get { return m_strProgramNameLocation; }
        }

        public string LogInName
        {
            set { m_strLogInName = value; }
            get { return m_strLogInName; }
        }

        public string HelpDeskRequestName
        {
            set { m_strHelpDeskRequestName = value; }
            get { return m_strHelpDeskRequestName; }
        }

        public string HelpDeskRequestCompanyName
        {
            set { m_strHelpDeskRequestCompanyName = value; }
            get { return m_strHelpDeskRequestCompanyName; }
        }

        public string HelpDeskRequestDeviceID
        {
            set { m_strHelpDeskRequestDeviceID = value; }
            get { return m_strHelpDeskRequestDeviceID; }
        }

        public string HelpDeskRequestPhoneNumber
        {
            set { m_strHelpDeskRequestPhoneNumber = value; }
            get { return m_strHelpDeskRequestPhoneNumber; }
        }

        public string HelpDeskRequestEmail
        {
            set { m_strHelpDeskRequestEmail = value; }
            get { return m_strHelpDeskRequestEmail; }
        }

        public string HelpDeskAdditionalInfo
        {
            set { m_strHelpDeskRequestAddInfo = value; }
            get { return m_strHelpDeskRequestAddInfo; }
        }

        public string UnlockRequestUserName
        {
            set { this.m_strUnlockRequestName = value; }
            get { return this.m_strUnlockRequestName; }
        }

        public double MaintenanceRequirement
        {
            set { m_MaintenanceRequirement = value; }
            get { return m_MaintenanceRequirement; }
        }

        public string MaintenanceRequirementLocation
        {
            set { m_strMaintenanceRequirementLocation = value; }
            get { return m_strMaintenanceRequirementLocation; }
        }

        public double MaintenanceInterval
        {
            set { m_Maintenanceinterval = value; }
            get { return m_Maintenanceinterval; }
        }

        public string MaintenanceIntervalLocation
        {
            set { m_strMaintenanceIntervalLocation = value; }
            get { return m_strMaintenanceIntervalLocation; }
        }

        public double StartingCycleCount
        {
            set { m_StartingCycleCount = value; }
            get { return m_StartingCycleCount; }
        }

        public Boolean AllowQueryMode
        {
            set { m_bAllowQueryMode = value; }
            get { return m_bAllowQueryMode; }
        }

        public string StartingCycleCountLocation
        {
            set { m_strStartingCycleLocation = value; }
            get { return m_strStartingCycleLocation; }
        }

        public string LastScheduledPMReportCycleLocation
        {
            set { m_strLastScheduledPMReportCyclesLocation = value; }
            get { return m_strLastScheduledPMReportCyclesLocation; }
        }

        public double LastScheduledPMReportCycles
        {
            set { m_dLastScheduledPMReportCycles = value; }
            get { return m_dLastScheduledPMReportCycles; }
        }

        public string LastUnScheduledPMReportCycleLocation
        {
            set { m_strLastUnscheduledReportCyclesLocation = value; }
            get { return m_strLastUnscheduledReportCyclesLocation; }
        }

        public bool MailEncryptedFile
        {
            set { m_bMailEncryptedFile = value; }
            get { return m_bMailEncryptedFile; }
        }

        public string EncryptedFileName
        {
            set { m_strEncryptedFilePath = value; }
            get { return m_strEncryptedFilePath; }
        }

        public double LastUnscheduledPMReportCycles
        {
            set { m_dLastUnscheduledReportCycles = value; }
            get { return m_dLastUnscheduledReportCycles; }
        }

        public string UnlockRequestCompanyName
        {
            set { this.m_strUnlockCompanyName = value; }
            get { return this.m_strUnlockCompanyName; }
        }

        public string UnlockRequestDeviceID
        {
            set { this.m_strUnlockDeviceID = value; }
            get { return this.m_strUnlockDeviceID; }
        }

        public string UnlockRequestPhoneNumber
        {
            set { this.m_strUnlockPhoneNumber = value; }
            get { return this.m_strUnlockPhoneNumber; }
        }

        public string UnlockRequestEmailAddress
        {
            set { this.m_strUnlockEmailAddress = value; }
            get { return this.m_strUnlockEmailAddress; }
        }

        public string UnlockRequestAdditionalInformation
        {
            set { this.m_strUnlockAdditionalInformation = value; }
            get { return this.m_strUnlockAdditionalInformation; }
        }

        public string EncryptedReportFileDir
        {
            set { m_strEncryptedReportFileDirectory = value; }
            get { return m_strEncryptedReportFileDirectory; }
        }

        public string GUIVersion
        {
            set { m_strGUIVersion = value; }
            get { return m_strGUIVersion; }
        }

        public string CVeFirmwareVersion
        {
            set { m_strCVeFirmwareVersion = value; }
            get { return m_strCVeFirmwareVersion; }
        }

        public string BatteryLevel
        {
            set { m_strBatteryLevel = value; }
            get { return m_strBatteryLevel; }
        }

        /// <summary>
        /// Scans userpasswords in order with C# string equality, which is ordinal and
        /// case-sensitive, and returns true at the first exact match. n entries cost at most n
        /// comparisons, and an empty array always gives false. A null strPW matches only a null
        /// entry.
        /// </summary>
        public Boolean IsAuthenticatingPasswordValid(String strPW)
        {
            int iTotalStrings = userpasswords.Length;

            for (int i = 0; i < iTotalStrings; i++)
            {
                if (strPW == userpasswords[i])
                {
                    return true;
                }
            }

            return false;
        }

        public String RootDataPath
        {
            set { m_strRootDataDirectoryName = value; }
            get { return m_strRootDataDirectoryName; }
        }

        /// <summary>
        /// Uses the MailMessage constructor as an address parser. Passing the string as both sender
        /// and recipient makes it throw on a null, empty or malformed address, which becomes false
        /// with the reason in m_strErrorMessage. The message is never sent, so passing this check
        /// does not show that the mailbox exists.
        /// </summary>
        public bool IsValidEmailStringFormat(string strEmailAddr)
        {
            try
            {
                MailMessage m = new MailMessage(strEmailAddr, strEmailAddr, "subject", "body");
            }
            catch (Exception e)
            {
                m_strErrorMessage = "Malformed Email Address: " + e.Message;
                return false;
            }

            return true;
        }

        /// <summary>
        /// Builds a plain-text request from the registration fields and sends it with the client
        /// chosen by m_enEmailType. GMAIL_EMAIL uses stRegistrationMailClientData for sender,
        /// server and port, always enables SSL, and takes credentials from the
        /// RegistrationSmtpUserName and RegistrationSmtpPassword app settings. LOCAL_EMAIL uses
        /// stMailClientData for sender, server, port, SSL and credentials. Both send to
        /// stRegistrationMailClientData.m_strDestination, and each failure returns false with a
        /// prefixed text in m_strErrorMessage.
        /// </summary>
        public Boolean SendRegistrationEmail()
        {
           // This check must stay first. With NO_EMAIL neither branch below would create msg or
           // smtpclt, and the later member accesses would fail on null.
           if(this.m_enEmailType == EmailStatusRetValues.NO_EMAIL)
            {
                // Returns before any message text is built, so nothing is sent and no network call
                // is made.
                m_strErrorMessage = "Cannot Send Registration Email...No Email Client specified";
                return false;
            }

            String strMessageBody = String.Empty;

            // Each field becomes one "Label: = value" line ending in \n, so a name X gives "Name:
            // = X\n"; a null field leaves the value part empty. The additional-information field
            // is not part of the body.
            strMessageBody = ("Name: = " + this.m_strRegistrationName + "\n");

            strMessageBody = strMessageBody + ("Company: = " + this.m_strRegistrationCompanyName + "\n");

            strMessageBody = strMessageBody + ("DeviceID: = " + this.m_strRegistrationDeviceID + "\n");

            strMessageBody = strMessageBody + ("Phone Number: = " + this.m_strRegistrationPhoneNumber + "\n");

            strMessageBody = strMessageBody + ("Email: = " + this.m_strRegistrationEmail + "\n");

            MailMessage msg = null;

            try
            {
                if (m_enEmailType == EmailStatusRetValues.GMAIL_EMAIL)
                {
                    // The subject carries m_strGUIVersion in brackets, so a version string V gives
                    // "Password Request: [V]".
                    msg = new MailMessage(stRegistrationMailClientData.m_strSender, stRegistrationMailClientData.m_strDestination,
                                                "Password Request: [" + this.m_strGUIVersion + "]", strMessageBody);
                }
                else if (m_enEmailType == EmailStatusRetValues.LOCAL_EMAIL)
                {
                    msg = new MailMessage(stMailClientData.m_strSender, stRegistrationMailClientData.m_strDestination,
                                                "Password Request: [" + this.m_strGUIVersion + "]", strMessageBody);
                }
            }
            catch (Exception eMsg)
            {
                // A malformed sender or destination address makes the constructor throw here,
                // before any contact with a server.
                m_strErrorMessage = "Registration MailMessage Error: " + eMsg.Message;
                return false;
            }

            if (m_enEmailType == EmailStatusRetValues.GMAIL_EMAIL)
            {
                // The Sender header is set to the same address that was used as From.
                msg.Sender = new MailAddress(stRegistrationMailClientData.m_strSender);
            }
            else if (m_enEmailType == EmailStatusRetValues.LOCAL_EMAIL)
            {
                msg.Sender = new MailAddress(stMailClientData.m_strSender);
            }

            msg.IsBodyHtml = false;
            // ASCII encoding turns any non-ASCII character in the body or subject, such as an
            // accented letter in a name, into a question mark.
            msg.BodyEncoding = System.Text.Encoding.ASCII;
            msg.SubjectEncoding = System.Text.Encoding.ASCII;

            SmtpClient smtpclt = null;

            try
            {
                if (m_enEmailType == EmailStatusRetValues.GMAIL_EMAIL)
                {
                    // Int32.Parse runs inside the try, so a missing or non-numeric port string
                    // ends in the catch and a false result instead of escaping the method.
                    smtpclt = new SmtpClient(stRegistrationMailClientData.m_strSMTPServerName, Int32.Parse(stRegistrationMailClientData.m_strSMTPPortNumber));

                    smtpclt.UseDefaultCredentials = false;

                    smtpclt.EnableSsl = true;
                    // These credentials come from the application's configuration, not from fields
                    // of this class; a missing key yields null, which is passed on to
                    // NetworkCredential.
                    smtpclt.Credentials = new NetworkCredential(System.Configuration.ConfigurationManager.AppSettings["RegistrationSmtpUserName"], System.Configuration.ConfigurationManager.AppSettings["RegistrationSmtpPassword"]);
                }
                else if (m_enEmailType == EmailStatusRetValues.LOCAL_EMAIL)
                {
                    smtpclt = new SmtpClient(stMailClientData.m_strSMTPServerName, Int32.Parse(stMailClientData.m_strSMTPPortNumber));

                    smtpclt.UseDefaultCredentials = false;

                    // In this branch SSL follows the localEmailSSL setting, while the other branch
                    // always enables it.
                    smtpclt.EnableSsl = stMailClientData.m_bSSL;
                    smtpclt.Credentials = new NetworkCredential(stMailClientData.m_strUserName, stMailClientData.m_strPassword);
                }

                // Send blocks until the server accepts or rejects the message; a rejection or a
                // connection failure throws into the catch below.
                smtpclt.Send(msg);
                smtpclt.Dispose();
            }
            catch (Exception e)
            {
                m_strErrorMessage = "Registration SMTPClient Error: " + e.Message;

                // msg is disposed on this failure path as well as on the success path below.
                msg.Dispose();

                return false;
            }

            msg.Dispose();

            // true is returned only after Send completed without throwing.
            return true;
        }
        #endregion

     }
}
