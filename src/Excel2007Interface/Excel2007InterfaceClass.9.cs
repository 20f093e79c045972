/*
 * Sends four kinds of SMTP email: a customer report, a corporate report, an unlock request and a
 * help desk request. Each send picks one of two mail setups by m_enEmailType. The built-in setup
 * takes sender, server and port from a purpose-specific EmailClientData, forces SSL and reads
 * credentials from appSettings. The local setup takes sender, server, port, SSL and credentials
 * from stMailClientData. SendAllReportEmails fixes the attachment paths, decides from the device
 * ID and flags whether to send the corporate report, then sends the customer report to each
 * address in a semicolon-separated list. The file also wraps the Win32 folder-browse dialog and
 * provides string helpers that shorten file paths for display.
 */
using System;
using System.Text;
using Microsoft.Office.Interop.Excel;
using System.Windows.Forms;
using Excel = Microsoft.Office.Interop.Excel;
using System.Runtime.InteropServices;
using System.Security.AccessControl;
using System.Security.Principal;
using System.Net.Mail;
using System.Net.Mime;
using System.Net;
using System.Security.Cryptography;
using VisualStudio2010CVeOnDemand;


namespace Excel2007Interface
{
    public partial class Excel2007InterfaceClass
    {
       

        //Email Stuff ****************************************************
        public bool SendCustomerReportEmail(string strEmailAddress)
        {
            // Sends the customer report as an attachment to the single address given. Any failing
            // step stores a prefixed message in m_strErrorMessage and returns false, and later
            // steps do not run. NO_EMAIL stops here before any message is built.
            if(m_enEmailType == EmailStatusRetValues.NO_EMAIL)
            {
                m_strErrorMessage = "Cannot Send Customer Report Email...No Email Client specified";
                return false;
            }

            //Create Email Message
            MailMessage myMailMessage = null;
            try
            {
                // Only the sender differs between the two setups; the recipient is always the
                // argument. With user "jo" and device "D1", the subject reads "OnDemand report
                // from, [Report Run By-jo][D1]".
                if(m_enEmailType == EmailStatusRetValues.GMAIL_EMAIL)
                    myMailMessage = new MailMessage(stCustomerReportMailClientData.m_strSender,strEmailAddress,"OnDemand report from, [Report Run By-"+stReportDemoData.m_strUserName+"]["+m_strDeviceID+"]","");
                else if(m_enEmailType == EmailStatusRetValues.LOCAL_EMAIL){
                    myMailMessage = new MailMessage(stMailClientData.m_strSender,strEmailAddress,"OnDemand report from, [Report Run By-"+stReportDemoData.m_strUserName+"]["+m_strDeviceID+"]","");
                }
            }
            catch (Exception exptn)
            {
                // The MailMessage constructor parses both the from and to strings, so an empty or
                // malformed address ends up here. The same sender string is parsed again for
                // Sender below, so that step does not fail on its own.
                m_strErrorMessage = "Customer Report MailMessage Error: "+exptn.Message;
                return false;
            }
           
            //Set Sender Details
            if (m_enEmailType == EmailStatusRetValues.GMAIL_EMAIL)
                myMailMessage.Sender = new MailAddress(stCustomerReportMailClientData.m_strSender);
            else if (m_enEmailType == EmailStatusRetValues.LOCAL_EMAIL)
                myMailMessage.Sender = new MailAddress(stMailClientData.m_strSender);
            
            //Set Message encoding Details
            myMailMessage.IsBodyHtml = false;
            // Encoding.ASCII turns any non-ASCII character in the subject or body, such as in the
            // user name, into '?'.
            myMailMessage.BodyEncoding = System.Text.Encoding.ASCII;
            myMailMessage.SubjectEncoding = System.Text.Encoding.ASCII;


            Attachment mailAtt;
            //Set Message Attachment
            try
            {
                // Constructing the Attachment opens the file at m_strCustomerReportPath.
                // SendAllReportEmails may point this at the encrypted file first. A missing or
                // locked file is caught below.
                mailAtt = new System.Net.Mail.Attachment(m_strCustomerReportPath);
                myMailMessage.Attachments.Add(mailAtt);
            }
            catch (Exception exp)
            {
                m_strErrorMessage = "Customer Report Email Attachment Error: "+exp.Message;
                // Disposing the message also disposes the attachments already added to it, which
                // releases the report file.
                myMailMessage.Dispose();
                return false;
            }


            //Send Email
            try
            {
                SmtpClient emailClient = null;
                // Int32.Parse on the stored port text throws for non-numeric or empty text. The
                // catch below reports that as an SMTPClient error.
                if (m_enEmailType == EmailStatusRetValues.GMAIL_EMAIL)
                {
                    // The built-in account always uses SSL and the credentials set in appSettings.
                    // Only server and port come from the purpose-specific data.
                    emailClient = new SmtpClient(stCustomerReportMailClientData.m_strSMTPServerName, Int32.Parse(stCustomerReportMailClientData.m_strSMTPPortNumber));
                    emailClient.UseDefaultCredentials = false;
                    emailClient.EnableSsl = true;
                    emailClient.Credentials = new NetworkCredential(System.Configuration.ConfigurationManager.AppSettings["BuiltInSmtpUserName"], System.Configuration.ConfigurationManager.AppSettings["BuiltInSmtpPassword"]);
                }
                else if (m_enEmailType == EmailStatusRetValues.LOCAL_EMAIL)
                {
                    // The local setup takes the SSL flag and user credentials from
                    // stMailClientData, not from the customer report data.
                    emailClient = new SmtpClient(stMailClientData.m_strSMTPServerName, Int32.Parse(stMailClientData.m_strSMTPPortNumber));
                    emailClient.UseDefaultCredentials = false;
                    emailClient.EnableSsl = stMailClientData.m_bSSL;
                    emailClient.Credentials = new NetworkCredential(stMailClientData.m_strUserName, stMailClientData.m_strPassword);
                }

                // Send is synchronous: it returns once the server accepts the message, or it
                // throws into the catch below.
                emailClient.Send(myMailMessage);
                emailClient.Dispose();
            }
            catch (Exception exptn)
            {
                m_strErrorMessage = "Customer Report SMTPClient Error: "+exptn.Message;
                myMailMessage.Dispose();
                return false;
            }


            // Disposing on the success path releases the attachment file, just as the failure
            // paths do.
            myMailMessage.Dispose();
            return true;

        }
        public bool SendCorporateReportEmail()
        {
            // Same pipeline as the customer send, with two differences. The recipient is always
            // stCorporateReportMailClientData.m_strDestination, whichever setup is chosen. The
            // attachment is m_strCorporateReportPath, which SendAllReportEmails sets to the
            // encrypted file path.
            if (m_enEmailType == EmailStatusRetValues.NO_EMAIL)
            {
                m_strErrorMessage = "Cannot Send Corporate Report Email...No Email Client specified";
                return false;
            }

            //Create Email Message
            MailMessage myMailMessage = null;
            try
            {
                // The subject is three bracketed fields. For device "D1", customer "C1" and user
                // "jo" it reads "[D1][C1][jo]".
                if (m_enEmailType == EmailStatusRetValues.GMAIL_EMAIL)
                    myMailMessage = new MailMessage(stCorporateReportMailClientData.m_strSender, stCorporateReportMailClientData.m_strDestination, "[" + m_strDeviceID + "]" + "[" + m_strCustomerName + "]" + "[" + stReportDemoData.m_strUserName + "]", "");
                else if (m_enEmailType == EmailStatusRetValues.LOCAL_EMAIL)
                {
                    myMailMessage = new MailMessage(stMailClientData.m_strSender, stCorporateReportMailClientData.m_strDestination, "[" + m_strDeviceID + "]" + "[" + m_strCustomerName + "]" + "[" + stReportDemoData.m_strUserName + "]", "");
                }
            }
            catch (Exception exptn)
            {
                m_strErrorMessage = "Corporate Report Mail Error: "+exptn.Message;
                return false;
            }

            //Set Sender Details
            if (m_enEmailType == EmailStatusRetValues.GMAIL_EMAIL)
                myMailMessage.Sender = new MailAddress(stCorporateReportMailClientData.m_strSender);
            else if (m_enEmailType == EmailStatusRetValues.LOCAL_EMAIL)
                myMailMessage.Sender = new MailAddress(stMailClientData.m_strSender);
            
            //Set Message encoding Details
            myMailMessage.IsBodyHtml = false;
            myMailMessage.BodyEncoding = System.Text.Encoding.ASCII;
            myMailMessage.SubjectEncoding = System.Text.Encoding.ASCII;
            

            Attachment mailAtt;
            //Set Message Attachment
            try
            {
                // Opening fails here if the encrypted file has not been written to
                // m_strEncryptedFilePath before this runs.
                mailAtt = new System.Net.Mail.Attachment(m_strCorporateReportPath);
                myMailMessage.Attachments.Add(mailAtt);
            }
            catch (Exception exp)
            {
                m_strErrorMessage = "Corporate Report Email Attachment Error: "+exp.Message;
                myMailMessage.Dispose();
                return false;
            }

            
            //Send Email
            try
            {
                SmtpClient emailClient = null;
                if (m_enEmailType == EmailStatusRetValues.GMAIL_EMAIL)
                {
                    // The built-in setup again uses the appSettings credentials with SSL forced
                    // on.
                    emailClient = new SmtpClient(stCorporateReportMailClientData.m_strSMTPServerName, Int32.Parse(stCorporateReportMailClientData.m_strSMTPPortNumber));
                    emailClient.UseDefaultCredentials = false;
                    emailClient.EnableSsl = true;
                    emailClient.Credentials = new NetworkCredential(System.Configuration.ConfigurationManager.AppSettings["BuiltInSmtpUserName"], System.Configuration.ConfigurationManager.AppSettings["BuiltInSmtpPassword"]);
                }
                else if (m_enEmailType == EmailStatusRetValues.LOCAL_EMAIL)
                {
                    emailClient = new SmtpClient(stMailClientData.m_strSMTPServerName, Int32.Parse(stMailClientData.m_strSMTPPortNumber));
                    emailClient.UseDefaultCredentials = false;
                    emailClient.EnableSsl = stMailClientData.m_bSSL;
                    emailClient.Credentials = new NetworkCredential(stMailClientData.m_strUserName, stMailClientData.m_strPassword);
                }

                emailClient.Send(myMailMessage);
                emailClient.Dispose();
            }
            catch (Exception exptn)
            {
                m_strErrorMessage = "Corporate Report SMTPClient Error: " + exptn.Message;
                myMailMessage.Dispose();
                return false;
            }
            myMailMessage.Dispose();
            return true;

        }
        public bool SendUnlockEmail()
        {
            // Sends an unlock request with no attachment. The body is built from the m_strUnlock
            // fields, and the recipient is always stUnlockRequestClientData.m_strDestination.
            if(m_enEmailType == EmailStatusRetValues.NO_EMAIL)
            {
                m_strErrorMessage = "Cannot Send Unlock Email...No Email Client specified";
                return false;
            }
            string strEmailBody = string.Empty;

            // Each field becomes one "Label: = value" line ending in "\n". A name "A" and company
            // "B" start the body as "Name: = A\nCompany: = B\n".
            strEmailBody= "Name: = " + m_strUnlockRequestName + "\n";
            strEmailBody += "Company: = " + m_strUnlockCompanyName + "\n";
            strEmailBody += "DeviceID: = " + m_strUnlockDeviceID + "\n";
            strEmailBody += "Phone Number: = " + m_strUnlockPhoneNumber + "\n";
            strEmailBody += "Email: = " + m_strUnlockEmailAddress + "\n";

            // This compares against string.Empty, so a null value takes the first branch. It
            // appends the label with nothing after it, because concatenating null adds no text.
            if (m_strUnlockAdditionalInformation != string.Empty)
            {
                strEmailBody += "Additional Information: = " + m_strUnlockAdditionalInformation;
            }
            else
            {
                strEmailBody += "No Additional Information Provided";
            }
            


            //Create Email Message
            MailMessage myMailMessage = null;
            try
            {
                // The device ID in the subject comes from the unlock fields, not from
                // m_strDeviceID.
                if (m_enEmailType == EmailStatusRetValues.GMAIL_EMAIL)
                    myMailMessage = new MailMessage(stUnlockRequestClientData.m_strSender, stUnlockRequestClientData.m_strDestination, "Unlock Request: [" + m_strUnlockDeviceID + "]", strEmailBody);
                else if (m_enEmailType == EmailStatusRetValues.LOCAL_EMAIL)
                {
                    myMailMessage = new MailMessage(stMailClientData.m_strSender, stUnlockRequestClientData.m_strDestination, "Unlock Request: [" + m_strUnlockDeviceID + "]", strEmailBody);
                }
            }
            catch (Exception exptn)
            {
                m_strErrorMessage = "Help Desk Mail Error: "+exptn.Message;
                return false;
            }

            //Set Sender Details
            if (m_enEmailType == EmailStatusRetValues.GMAIL_EMAIL)
                myMailMessage.Sender = new MailAddress(stUnlockRequestClientData.m_strSender);
            else if (m_enEmailType == EmailStatusRetValues.LOCAL_EMAIL)
                myMailMessage.Sender = new MailAddress(stMailClientData.m_strSender);

            //Set Message encoding Details
            myMailMessage.IsBodyHtml = false;
            myMailMessage.BodyEncoding = System.Text.Encoding.ASCII;
            myMailMessage.SubjectEncoding = System.Text.Encoding.ASCII;


            //Send Email
            try
            {
                // No attachment was added, so only the message itself needs disposing on each
                // path.
                SmtpClient emailClient = null;
                if (m_enEmailType == EmailStatusRetValues.GMAIL_EMAIL)
                {
                    emailClient = new SmtpClient(stUnlockRequestClientData.m_strSMTPServerName, Int32.Parse(stUnlockRequestClientData.m_strSMTPPortNumber));
                    emailClient.UseDefaultCredentials = false;
                    emailClient.EnableSsl = true;
                    emailClient.Credentials = new NetworkCredential(System.Configuration.ConfigurationManager.AppSettings["BuiltInSmtpUserName"], System.Configuration.ConfigurationManager.AppSettings["BuiltInSmtpPassword"]);
                }
                else if (m_enEmailType == EmailStatusRetValues.LOCAL_EMAIL)
                {
                    emailClient = new SmtpClient(stMailClientData.m_strSMTPServerName, Int32.Parse(stMailClientData.m_strSMTPPortNumber));
                    emailClient.UseDefaultCredentials = false;
                    emailClient.EnableSsl = stMailClientData.m_bSSL;
                    emailClient.Credentials = new NetworkCredential(stMailClientData.m_strUserName, stMailClientData.m_strPassword);
                }
                emailClient.Send(myMailMessage);
                emailClient.Dispose();
            }
            catch (Exception exptn)
            {
                m_strErrorMessage = "Unlock SMTPClient Error: "+exptn.Message;
                myMailMessage.Dispose();
                return false;
            }

            myMailMessage.Dispose();
            return true;
        }
        public bool SendHelpDeskEmail()
        {
            // Sends a help request with no attachment to
            // stHelpDeskMailClientData.m_strDestination. It follows the same account selection as
            // the other senders.
            if (m_enEmailType == EmailStatusRetValues.NO_EMAIL)
            {
                m_strErrorMessage = "Cannot Send Help Desk Email...No Email Client specified";
                return false;
            }
            string strEmailBody = string.Empty;

            strEmailBody = "Name: = " + m_strHelpDeskRequestName + "\n";
            strEmailBody += "Company: = " + m_strHelpDeskRequestCompanyName + "\n";
            strEmailBody += "DeviceID: = " + m_strHelpDeskRequestDeviceID + "\n";
            strEmailBody += "Phone Number: = " + m_strHelpDeskRequestPhoneNumber + "\n";
            strEmailBody += "Email: = " + m_strHelpDeskRequestEmail + "\n";
            // Unlike the unlock body, the additional-information line is always appended, even
            // when the value is empty.
            strEmailBody += "Additional Information: = " + m_strHelpDeskRequestAddInfo;


            //Create Email Message
            MailMessage myMailMessage = null;
            try
            {
                // For device "D1" the subject reads "Help Request: [D1]".
                if (m_enEmailType == EmailStatusRetValues.GMAIL_EMAIL)
                    myMailMessage = new MailMessage(stHelpDeskMailClientData.m_strSender, stHelpDeskMailClientData.m_strDestination, "Help Request: [" + m_strHelpDeskRequestDeviceID + "]", strEmailBody);
                else if (m_enEmailType == EmailStatusRetValues.LOCAL_EMAIL)
                {
                    myMailMessage = new MailMessage(stMailClientData.m_strSender, stHelpDeskMailClientData.m_strDestination, "Help Request: [" + m_strHelpDeskRequestDeviceID + "]", strEmailBody);
                }
            }
            catch (Exception exptn)
            {
                m_strErrorMessage = "Help Desk Mail Error: "+exptn.Message;
                return false;
            }

            //Set Sender Details
            if (m_enEmailType == EmailStatusRetValues.GMAIL_EMAIL)
                myMailMessage.Sender = new MailAddress(stHelpDeskMailClientData.m_strSender);
            else if (m_enEmailType == EmailStatusRetValues.LOCAL_EMAIL)
                myMailMessage.Sender = new MailAddress(stMailClientData.m_strSender);

            //Set Message encoding Details
            myMailMessage.IsBodyHtml = false;
            myMailMessage.BodyEncoding = System.Text.Encoding.ASCII;
            myMailMessage.SubjectEncoding = System.Text.Encoding.ASCII;


            //Send Email
            try
            {
                SmtpClient emailClient = null;
                if (m_enEmailType == EmailStatusRetValues.GMAIL_EMAIL)
                {
                    emailClient = new SmtpClient(stHelpDeskMailClientData.m_strSMTPServerName, Int32.Parse(stHelpDeskMailClientData.m_strSMTPPortNumber));
                    emailClient.UseDefaultCredentials = false;
                    emailClient.EnableSsl = true;
                    emailClient.Credentials = new NetworkCredential(System.Configuration.ConfigurationManager.AppSettings["BuiltInSmtpUserName"], System.Configuration.ConfigurationManager.AppSettings["BuiltInSmtpPassword"]);
                }
                else if (m_enEmailType == EmailStatusRetValues.LOCAL_EMAIL)
                {
                    emailClient = new SmtpClient(stMailClientData.m_strSMTPServerName, Int32.Parse(stMailClientData.m_strSMTPPortNumber));
                    emailClient.UseDefaultCredentials = false;
                    emailClient.EnableSsl = stMailClientData.m_bSSL;
                    emailClient.Credentials = new NetworkCredential(stMailClientData.m_strUserName, stMailClientData.m_strPassword);
                }
                emailClient.Send(myMailMessage);
                emailClient.Dispose();
            }
            catch (Exception exptn)
            {
                m_strErrorMessage = "Help Desk EMail SMTPClient Error: "+exptn.Message;
                myMailMessage.Dispose();
                return false;
            }

            myMailMessage.Dispose();
            return true;
        }
        /// <summary>
        /// Splits a semicolon-separated address list into a 100-slot array, leaving unused slots
        /// null. "a;b;" yields "a", "b", then nulls. Pieces are not trimmed, so "a; b" yields " b".
        /// Callers must skip null and empty entries.
        /// </summary>
        internal static string[] ParseEmailAddresses(string strEmail)
        {
            string[] strEmailsArr = new string[100];
            int iPos = -1;
            int iCount = 0;

            int iEmailLength = strEmail.Length;

            // An empty input skips the loop and returns 100 null slots.
            if (iEmailLength > 0)
            {
                do
                {
                    // Steps past the ';' found last time. On the first pass iPos is -1, so scanning
                    // starts at index 0.
                    int iStartIndex = iPos + 1;
                    iPos = strEmail.IndexOf(';', iStartIndex);
                    // No further ';' means the rest of the string is the last piece, and setting
                    // iPos to the length ends the loop.
                    if (iPos == -1)
                    {
                        //when the last ; char is not found in string
                        strEmailsArr[iCount] = strEmail.Substring(iStartIndex, iEmailLength-iStartIndex);
                        iPos = iEmailLength;
                    }
                    else if (iPos == iEmailLength-1)
                    {
                        //when the last char is a ; char 
                        strEmailsArr[iCount] = strEmail.Substring(iStartIndex, (iEmailLength - 1)-iStartIndex);
                        // A trailing ';' drops the separator from the last piece and ends the
                        // loop. iCount is not advanced because nothing follows.
                        iPos = iEmailLength;
                    }
                    else
                    {
                        // Only pieces followed by more text advance iCount. "a;;b" yields "a", ""
                        // and "b", with the empty piece in the middle.
                        strEmailsArr[iCount++] = strEmail.Substring(iStartIndex, iPos - iStartIndex);
                    }
                }while (iPos < iEmailLength);
            }
            return strEmailsArr;
        }
        /// <summary>
        /// Sends the corporate report when the rules below allow, then one customer report per
        /// parsed address. Each failure shows a message box, and the method returns false if the
        /// corporate send failed; otherwise it returns the result of the last customer send
        /// attempted.
        /// </summary>
        public bool SendAllReportEmails()
        {
            bool bCorrRetVal = true;
            bool bCustRetVal = true;

            // In encrypted mode the customer receives the encrypted file as well.
            if (m_bMailEncryptedFile)
            {
                m_strCustomerReportPath = m_strEncryptedFilePath;
            }

            // The corporate report always points at the encrypted file, whichever mode is set.
            m_strCorporateReportPath = m_strEncryptedFilePath;


            if (!m_bMailEncryptedFile)
            {
                // In unencrypted mode a device ID not starting with 'M' or 'O' returns at once. No
                // corporate or customer emails are sent.
                if (m_strDeviceID[0] != 'M' && m_strDeviceID[0] != 'O')
                {
                    m_strErrorMessage = "Device ID is invalid...No Emails Dispatched";
                    return false;
                }

                // Cases: an 'O' ID with m_bO2MEnable false sends; an 'M' ID with
                // m_bBackupMUnitReport true sends; any other case skips the send and leaves
                // bCorrRetVal true.
                if (((m_strDeviceID[0] != 'M') && (!m_bO2MEnable)) || ((m_bBackupMUnitReport == true) && (m_strDeviceID[0] == 'M')))
                {
                    bCorrRetVal = SendCorporateReportEmail();

                    if (!bCorrRetVal)
                    {
                        MessageBox.Show(m_strErrorMessage, "Corporate Email Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }

            }
            else
            {
                // In encrypted mode the corporate report is sent without any device ID check.
                bCorrRetVal = SendCorporateReportEmail();

                if (!bCorrRetVal)
                {
                    MessageBox.Show(m_strErrorMessage, "Corporate Email Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }

            //Ignore empty, default customer address
            if (stCustomerReportMailClientData.m_strDestination!=string.Empty)
            {
                // The gate tests the customer destination field, but the addresses come from
                // stReportDemoData.m_strEmailAddress.
                string[] strEmailsArr = ParseEmailAddresses(stReportDemoData.m_strEmailAddress);
                if (strEmailsArr.Length > 0)
                {
                    for (int i = 0; i < strEmailsArr.Length; i++)
                    {
                        // Null slots are unused array entries, and empty ones come from doubled or
                        // leading semicolons.
                        if (strEmailsArr[i] != null && strEmailsArr[i] != string.Empty)
                        {
                            // Each address gets its own message. bCustRetVal is overwritten on
                            // every pass, so only the most recent attempt decides the result.
                            bCustRetVal = SendCustomerReportEmail(strEmailsArr[i]);
                            if (!bCustRetVal)
                            {
                                MessageBox.Show(m_strErrorMessage + " for customer at email address: " + strEmailsArr[i], "Customer Email Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }
                        }
                    }
                }
            }

            
            // A corporate failure returns false even when every customer send succeeded.
            if(bCorrRetVal)
                return bCustRetVal;
            else
                return false;
        }

        //For Browsing PC Folders *****************************************
        public delegate int BrowseCallBackProc(IntPtr hwnd, int msg, IntPtr lp, IntPtr wp);

        /// <summary>
        /// Sequential Ansi layout with this field order matches the structure SHBrowseForFolder
        /// reads by reference. Reordering fields or changing their types changes the marshalled
        /// layout.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
        private struct BROWSEINFO
        {
            public IntPtr hwndOwner;
            public IntPtr pidlRoot;

            [MarshalAs(UnmanagedType.LPStr)]
            public String pszDisplayName;

            [MarshalAs(UnmanagedType.LPStr)]
            public String lpszTitle;

            public uint ulFlags;

            /// <summary>
            /// Marshalled as a native function pointer. SelectFolder leaves it null, so the dialog
            /// runs without a callback.
            /// </summary>
            [MarshalAs(UnmanagedType.FunctionPtr)]
            public BrowseCallBackProc lpfn;

            public IntPtr lParam;

            public int iImage;
        }


      
        /// <summary>
        /// Holds one mail setup per purpose, with the port kept as text and parsed only at send
        /// time. In this file, m_bSSL, m_strUserName and m_strPassword are read only from
        /// stMailClientData.
        /// </summary>
        public struct EmailClientData
        {
            public string m_strSender;
            public string m_strDestination;
            public string m_strSMTPServerName;
            public string m_strSMTPPortNumber;
            public string m_strPassword;
            public string m_strUserName;
            public bool m_bSSL;
        }

        
        private static readonly System.Threading.Mutex pingMutex = new System.Threading.Mutex();


        /// <summary>
        /// Shows the folder browser and returns the chosen path. It returns null when
        /// SHGetPathFromIDList reports failure, for example after the dialog is cancelled.
        /// </summary>
        public string SelectFolder(string caption, string initialPath)
        {            
            // SHGetPathFromIDList writes up to MAX_PATH (260) characters.
            StringBuilder path = new StringBuilder(260);

            IntPtr pidl = IntPtr.Zero;

            BROWSEINFO bi;            
            // Process.MainWindowHandle is zero when the process has no main window, and the dialog
            // then opens without an owner.
            bi.hwndOwner = System.Diagnostics.Process.GetCurrentProcess().MainWindowHandle;
            bi.pidlRoot = IntPtr.Zero;
            // SHBrowseForFolder writes the chosen folder's name into this buffer, up to MAX_PATH
            // (260) characters, so it is marshalled at least that long.
            bi.pszDisplayName = (initialPath ?? string.Empty).PadRight(260, '\0');
            bi.lpszTitle = caption;
            bi.ulFlags = 0x0040 | 0x8000;
            bi.lpfn = null;
            bi.lParam = IntPtr.Zero;
            bi.iImage = 0;

            

            try
            {
                // On cancel, SHBrowseForFolder returns a zero pointer, and the path lookup then
                // returns 0.
                pidl = SHBrowseForFolder(ref bi);
                if (SHGetPathFromIDList(pidl, path) == 0)
                    return null;
                
            }
            finally
            {
                // The finally block frees the item list on both the success and null-return paths.
                // Marshal.FreeCoTaskMem does nothing for a zero pointer.
                Marshal.FreeCoTaskMem(pidl);
            }

            return path.ToString();
        }
        public string ShowDirectory(string longPath)
        {
            string strRetVal = string.Empty;
            // Stores in FilePath everything up to and including the last backslash, so
            // "C:\a\b.xlsx" gives "C:\a\". With no backslash, FilePath becomes empty. The return
            // value is always string.Empty.
            this.FilePath = longPath.Substring(0, longPath.LastIndexOf("\\") + 1);
            return strRetVal;
        }
        public string ShowFileNameOnly(string longPath)
        {
            string strRetVal = string.Empty;
            // Takes the text after the last backslash, so "C:\a\b.xlsx" gives "b.xlsx". A path
            // with no backslash is returned whole, because the start index becomes 0.
            strRetVal = longPath.Substring(longPath.LastIndexOf("\\") + 1, longPath.Length - longPath.LastIndexOf("\\") - 1);
            return strRetVal;
        }
        public string ShrinkLongFilePathInMiddle(string longPath)
        {
            string strRetval = string.Empty;
            string strBegin = string.Empty;
            string strEnd = string.Empty;

            // Gets the file name after the last backslash.
            strEnd = longPath.Substring(longPath.LastIndexOf("\\") + 1, longPath.Length - longPath.LastIndexOf("\\") - 1);
            // The kept prefix is the file name's length minus 2, so the name must have at least
            // two characters. For "C:\dir\sub\file.txt" (19 chars, last '\' at 10) the prefix is 6
            // chars, giving "C:\dir...\file.txt".
            strBegin = longPath.Substring(0, longPath.Length - longPath.LastIndexOf("\\") - 3);
            strRetval = strBegin + "...\\" + strEnd;
            return strRetval;
        }

        public string ShrinkLongFilePathBySpecifiedLength(string longPath, int ellipsisAtend, int desiredLength,int AlwaysDisplayFileName)
        {
            string strRetval = string.Empty;
            string strBegin = string.Empty;
            string strEnd = string.Empty;
            string strFileName = string.Empty;
            // Lengths below 15 are raised to 15. A path shorter than that limit comes back
            // unchanged; a path of exactly that length is still shortened.
            if (desiredLength < 15)
                desiredLength = 15; //use minimum 15 characters

            if(longPath.Length < desiredLength)
                return longPath; //no need to change, path does not need adjusted

            // The file name keeps its leading backslash, so the path must contain a backslash or
            // Substring throws.
            strFileName = longPath.Substring(longPath.LastIndexOf("\\"), longPath.Length - longPath.LastIndexOf("\\"));

            if(AlwaysDisplayFileName==1)
            {
                // With desired 20 and "C:\Users\me\Docs\report.xlsx", "\report.xlsx" is 12 chars
                // and 15 < 20. The first 7 chars are kept, giving "C:\User...\report.xlsx", which
                // is 22 chars. The result can exceed desiredLength.
                if (strFileName.Length + 3 < desiredLength)
                {
                    strBegin = longPath.Substring(0, (desiredLength / 2) - 3);
                    strEnd = longPath.Substring(strBegin.Length, desiredLength - strBegin.Length);
                    strRetval = strBegin + "..." + strFileName;
                }
                else
                {
                    // When the file name alone is too long for the limit, only the ellipsis and
                    // the name remain, and the result can still exceed desiredLength.
                    strRetval = "..." + strFileName;
                }
            }
            else
            {
                if (ellipsisAtend == 1)
                {
                    // Cuts to desiredLength - 3 characters, so with the ellipsis the result is
                    // exactly desiredLength long.
                    strRetval = longPath.Substring(0, desiredLength - 3);
                    strRetval = strRetval + "..."; //added at end
                }
                else
                {
                    // Keeps the text through the first backslash, replaces the next three
                    // characters with "..." and fills to desiredLength. With 15 and
                    // "C:\Users\me\Docs\report.xlsx" this gives "C:\...rs\me\Doc".
                    strBegin = longPath.Substring(0, longPath.IndexOf("\\") + 1);
                    if (longPath.Length < desiredLength)
                        strEnd = longPath.Substring(strBegin.Length + 3, longPath.Length - (strBegin.Length + 3));
                    else
                        strEnd = longPath.Substring(strBegin.Length+3, desiredLength - (strBegin.Length+3));
                    strRetval = strBegin + "..." + strEnd;
                }
            }
            return strRetval;
        }

    }
}
