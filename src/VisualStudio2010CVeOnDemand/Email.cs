/*
 * Builds and sends plain-text mails over SMTP: registration, unlock and help requests, plus report
 * mails that carry a spreadsheet attachment. InitializeEmailSettings fills one EmailClientData
 * record per purpose. Each Send* method then branches on m_enEmailType. On GMAIL_EMAIL it takes
 * host, port and sender from that purpose's record and the login from the application config. On
 * LOCAL_EMAIL it takes host, port, SSL flag and login from the shared stMailClientData record.
 * Request text comes from the property-backed fields, and report mails use the device ID, customer
 * name, file path and backup flag stored by the second constructor. Send* methods report the
 * failures they catch by returning false and writing m_strErrorMessage, and SendAllReportEmails
 * chains the report senders, stopping at the first failure.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Net;
using System.Net.Mail;

namespace VisualStudio2010CVeOnDemand
{
    /// <summary>
    /// Holds the state for one mail job: the routing records, the request details set through
    /// properties, and the report context. A caller fills the relevant properties and then calls
    /// the matching Send* method.
    /// </summary>
    class Email
    {
        /// <summary>
        /// One mail route: sender and destination addresses, SMTP host, a port kept as text and
        /// parsed with int.Parse at send time, a login pair and an SSL flag. The per-purpose
        /// records filled in InitializeEmailSettings get no user name or password; those two fields
        /// are read only from stMailClientData.
        /// </summary>
        public struct EmailClientData
        {
            public string m_strSender;
            public string m_strDestination;
            public string m_strSMTPServerName;
            /// <summary>
            /// Text such as "587". A value int.Parse rejects throws inside the send step's try, so
            /// the Send* method returns false with its SMTPClient error text.
            /// </summary>
            public string m_strSMTPPortNumber;
            public string m_strPassword;
            public string m_strUserName;
            /// <summary>
            /// Read only on the LOCAL_EMAIL route; every GMAIL_EMAIL branch sets EnableSsl to true
            /// regardless of this flag.
            /// </summary>
            public bool m_bSSL;
        }

        /// <summary>
        /// Fills the routes but leaves device ID, customer name and file path empty, with the
        /// backup flag at its default of true. That suits the registration, help-desk and unlock
        /// mails, which read only property-backed fields.
        /// </summary>
        public Email()
        {
            InitializeEmailSettings();
        }

        /// <summary>
        /// Routes are initialised first, then the report context is stored. The first character of
        /// strDevID later decides which mails SendAllReportEmails sends, and excelDocFullPath is
        /// the file every report sender attaches.
        /// </summary>
        public Email(string strGUIVer, string strDevID, string strCustomerName, string excelDocFullPath, bool bBackupFlag)
        {
            InitializeEmailSettings();

            m_strGUIVersion = strGUIVer;
            m_strDeviceID = strDevID;
            m_strCustomerName = strCustomerName;
            m_strExcelFilePath = excelDocFullPath;
            m_bBackupMUnitReport = bBackupFlag;
        }

        /// <summary>
        /// Overwrites sender, destination, host, port and SSL on the five per-purpose records. User
        /// name and password are not touched, and stMailClientData is not set here. Because the
        /// method is public, calling it again resets these fields to the values below.
        /// </summary>
        public void InitializeEmailSettings()
        {
            //currently on gmail..using this restricted recipient
            stRegistrationMailClientData.m_strSender = "report.sender@mail.example";
            stRegistrationMailClientData.m_strDestination = "helpdesk@vendor.example";
            stRegistrationMailClientData.m_strSMTPServerName = "smtp.gmail.com";
            stRegistrationMailClientData.m_strSMTPPortNumber = "587";
            stRegistrationMailClientData.m_bSSL = true;

            stCorporateReportMailClientData.m_strSender = "report.sender@mail.example";
            stCorporateReportMailClientData.m_strDestination = "oem-backup@vendor.example";
            stCorporateReportMailClientData.m_strSMTPServerName = "smtp.gmail.com";
            stCorporateReportMailClientData.m_strSMTPPortNumber = "587";
            stCorporateReportMailClientData.m_bSSL = true;

            stCustomerReportMailClientData.m_strSender = "report.sender@mail.example";
            // Empty string, not null. SendAllReportEmails compares this against string.Empty
            // before mailing any customer, while each actual customer recipient comes from the
            // demographics address list rather than from this field.
            stCustomerReportMailClientData.m_strDestination = string.Empty;
            stCustomerReportMailClientData.m_strSMTPServerName = "smtp.gmail.com";
            stCustomerReportMailClientData.m_strSMTPPortNumber = "587";
            stCustomerReportMailClientData.m_bSSL = true;

            stHelpDeskMailClientData.m_strSender = "report.sender@mail.example";
            stHelpDeskMailClientData.m_strDestination = "helpdesk@vendor.example";
            stHelpDeskMailClientData.m_strSMTPServerName = "smtp.gmail.com";
            stHelpDeskMailClientData.m_strSMTPPortNumber = "587";
            stHelpDeskMailClientData.m_bSSL = true;

            stUnlockRequestClientData.m_strSender = "report.sender@mail.example";
            stUnlockRequestClientData.m_strDestination = "helpdesk@vendor.example";
            stUnlockRequestClientData.m_strSMTPServerName = "smtp.gmail.com";
            stUnlockRequestClientData.m_strSMTPPortNumber = "587";
            stUnlockRequestClientData.m_bSSL = true;
        }

        /// <summary>
        /// Mails the registration details as a plain-text body with the GUI version in the subject,
        /// for example "Password Request: [v]". It returns true only after SmtpClient.Send
        /// completes. The steps run in order: guard, body, message construction, Sender and
        /// encodings, then connect and send.
        /// </summary>
        public bool SendRegistrationEmail()
        {
            // NO_EMAIL means no mail route is chosen, so the method fails without touching the
            // network. Every Send* method starts with the same guard.
            if (m_enEmailType == EmailStatusRetValues.NO_EMAIL)
            {
                m_strErrorMessage = "Cannot Send Registration Email...No Email Client specified";
                return (false);
            }
                
            String body = string.Empty;

            // Builds five label lines, each ending in \n. A name of "A" gives "Name: = A\n" as the
            // first line. The fields default to string.Empty, so an unset one prints as a bare
            // label.
            body = "Name: = " + this.m_strRegistrationName + "\n";
            body = body + "Company: = " + this.m_strRegistrationCompanyName + "\n";
            body = body + "DeviceID: = " + this.m_strRegistrationDeviceID + "\n";
            body = body + "Phone Number: = " + this.m_strRegistrationPhoneNumber + "\n";
            body = body + "Email: = " + this.m_strRegistrationEmail + "\n";

            // The message is built inside a try because the MailMessage constructor parses both
            // addresses and throws on an empty or malformed one. That exception becomes a false
            // return with a MailMessage error text.
            MailMessage EmailMessage = null;
            
            try
            {
                if (m_enEmailType == EmailStatusRetValues.GMAIL_EMAIL)
                {
                    EmailMessage = new MailMessage(stRegistrationMailClientData.m_strSender,
                        stRegistrationMailClientData.m_strDestination,
                                                    "Password Request: [" + this.m_strGUIVersion + "]", body);
                }
                else if (m_enEmailType == EmailStatusRetValues.LOCAL_EMAIL)
                {
                    // LOCAL_EMAIL sends from the shared record's sender but still to the
                    // registration record's destination.
                    EmailMessage = new MailMessage(stMailClientData.m_strSender,
                        stRegistrationMailClientData.m_strDestination,
                                                    "Password Request: [" + this.m_strGUIVersion + "]", body);
                }
            }
            catch (Exception x)
            {
                m_strErrorMessage = "Registration MailMessage Error: " + x.Message;
                return (false);
            }

            // Sets the Sender header to the same address used as From. This sits outside the try
            // because the constructor has already accepted that string.
            if (m_enEmailType == EmailStatusRetValues.GMAIL_EMAIL)
            {
                EmailMessage.Sender = new System.Net.Mail.MailAddress(stRegistrationMailClientData.m_strSender);
            }
            else if (m_enEmailType == EmailStatusRetValues.LOCAL_EMAIL)
            {
                EmailMessage.Sender = new System.Net.Mail.MailAddress(stMailClientData.m_strSender);
            }

            EmailMessage.IsBodyHtml = false;
            // Encoding.ASCII replaces any character outside 7-bit ASCII with '?', in both body and
            // subject.
            EmailMessage.BodyEncoding = System.Text.Encoding.ASCII;
            EmailMessage.SubjectEncoding = System.Text.Encoding.ASCII;

            // WE HAVE OUR OWN SENDER
            SmtpClient EmailSender = null;
            // Client creation, port parsing and Send share one try. A bad port string, a refused
            // connection and a rejected login all end up as a "Registration SMTPClient Error"
            // message.
            try
            {   
                if (m_enEmailType == EmailStatusRetValues.GMAIL_EMAIL)
                {
                    // The port text is parsed here; "587" becomes 587.
                    EmailSender = new SmtpClient(stRegistrationMailClientData.m_strSMTPServerName,
                                                                            int.Parse(stRegistrationMailClientData.m_strSMTPPortNumber));

                    // Switched off before Credentials is assigned, so the explicit login below is
                    // used instead of the process's Windows identity.
                    EmailSender.UseDefaultCredentials = false;
                    //This must be there
                    EmailSender.EnableSsl = true;
                    // On the built-in route the login comes from the application config keys
                    // BuiltInSmtpUserName and BuiltInSmtpPassword, not from the EmailClientData
                    // record.
                    EmailSender.Credentials = new NetworkCredential(System.Configuration.ConfigurationManager.AppSettings["BuiltInSmtpUserName"], System.Configuration.ConfigurationManager.AppSettings["BuiltInSmtpPassword"]);
                }
                else if (m_enEmailType == EmailStatusRetValues.LOCAL_EMAIL)
                {
                    EmailSender = new SmtpClient(stMailClientData.m_strSMTPServerName,
                                                                            int.Parse(stMailClientData.m_strSMTPPortNumber));

                    EmailSender.UseDefaultCredentials = false;
                    //This must be there
                    EmailSender.EnableSsl = stMailClientData.m_bSSL;
                    EmailSender.Credentials = new NetworkCredential(stMailClientData.m_strUserName, stMailClientData.m_strPassword);
                }

                EmailSender.Send(EmailMessage);
                EmailSender.Dispose();
            }
            catch (Exception err)
            {
                m_strErrorMessage = "Registration SMTPClient Error: " + err.Message;
                // Once the message exists it is disposed on both the failure exit and the success
                // exit.
                EmailMessage.Dispose();
                return (false);
            }

            EmailMessage.Dispose();

            return (true);
        }

        /// <summary>
        /// Mails the spreadsheet at m_strExcelFilePath to one caller-given address, with an empty
        /// body. The subject carries the report runner's user name from stReportDemoData and the
        /// device ID, for example user "U" and device "M1" give "OnDemand report from, [Report Run
        /// By-U][M1]". SendAllReportEmails calls it once for each non-empty parsed address. An
        /// empty or malformed strEmailAddress fails in the MailMessage constructor and returns
        /// false.
        /// </summary>
        public bool SendCustomerReportEmail(string strEmailAddress)
        {
            if (m_enEmailType == EmailStatusRetValues.NO_EMAIL)
            {
                m_strErrorMessage = "Cannot Send Customer Report Email...No Email Client specified";
                return (false);
            }

            MailMessage EmailMessage = null;
            
            try
            {
                if (m_enEmailType == EmailStatusRetValues.GMAIL_EMAIL)
                {
                    EmailMessage =
                        new MailMessage(stCustomerReportMailClientData.m_strSender, strEmailAddress,
                            "OnDemand report from, [Report Run By-" + this.stReportDemoData.m_strUserName + "][" + this.m_strDeviceID + "]",
                            "");
                }
                else if (m_enEmailType == EmailStatusRetValues.LOCAL_EMAIL)
                {
                    EmailMessage =
                        new MailMessage(stMailClientData.m_strSender, strEmailAddress,
                            "OnDemand report from, [Report Run By-" + this.stReportDemoData.m_strUserName + "][" + this.m_strDeviceID + "]",
                            "");
                }
            }
            catch (Exception x)
            {
                m_strErrorMessage = "Customer Report MailMessage Error: " + x.Message;
                return (false);
            }

            if (m_enEmailType == EmailStatusRetValues.GMAIL_EMAIL)
            {
                EmailMessage.Sender = new System.Net.Mail.MailAddress(stCustomerReportMailClientData.m_strSender);
            }
            else if (m_enEmailType == EmailStatusRetValues.LOCAL_EMAIL)
            {
                EmailMessage.Sender = new System.Net.Mail.MailAddress(stMailClientData.m_strSender);
            }

            EmailMessage.IsBodyHtml = false;
            EmailMessage.BodyEncoding = System.Text.Encoding.ASCII;
            EmailMessage.SubjectEncoding = System.Text.Encoding.ASCII;

            //Create The Attachment
            try
            {
                // Attachment opens the file by its path, so a missing or unreadable file throws
                // here and the message is disposed before false is returned. From this point the
                // message owns the attachment, and disposing the message releases the file as
                // well.
                Attachment DataAttachment = new Attachment(this.m_strExcelFilePath);
                EmailMessage.Attachments.Add(DataAttachment);
            }
            catch (Exception x)
            {
                m_strErrorMessage = "Customer Report Email Attachment Error: " + x.Message;
                EmailMessage.Dispose();
                return (false);
            }

            //Send the Email
            try
            {
                SmtpClient EmailSender = null;
                if (m_enEmailType == EmailStatusRetValues.GMAIL_EMAIL)
                {
                    // Host and port come from the customer record; "587" parses to 587.
                    EmailSender = new SmtpClient(stCustomerReportMailClientData.m_strSMTPServerName, int.Parse(stCustomerReportMailClientData.m_strSMTPPortNumber));
                    EmailSender.UseDefaultCredentials = false;
                    //This must be there
                    EmailSender.EnableSsl = true;
                    // The built-in route's login is taken from the same two config keys as every
                    // other sender.
                    EmailSender.Credentials = new NetworkCredential(System.Configuration.ConfigurationManager.AppSettings["BuiltInSmtpUserName"], System.Configuration.ConfigurationManager.AppSettings["BuiltInSmtpPassword"]);
                }
                else if (m_enEmailType == EmailStatusRetValues.LOCAL_EMAIL)
                {
                    EmailSender = new SmtpClient(stMailClientData.m_strSMTPServerName, int.Parse(stMailClientData.m_strSMTPPortNumber));
                    EmailSender.UseDefaultCredentials = false;
                    //This must be there
                    EmailSender.EnableSsl = stMailClientData.m_bSSL;
                    EmailSender.Credentials = new NetworkCredential(stMailClientData.m_strUserName, stMailClientData.m_strPassword);
                }

                EmailSender.Send(EmailMessage);
                EmailSender.Dispose();
            }
            catch (Exception err)
            {
                // The prefix tells this failure apart from the attachment and message-construction
                // failures above, which use their own texts.
                m_strErrorMessage = "Customer Report SMTPClient Error: " + err.Message;
                EmailMessage.Dispose();
                return (false);
            }

            EmailMessage.Dispose();
            return (true);
        }

        /// <summary>
        /// Sends the spreadsheet to the corporate record's fixed destination with subject
        /// "[deviceID][customer][user]". For example, device "M1", customer "C" and user "U" give
        /// "[M1][C][U]". It follows the same construct, attach and send sequence as the customer
        /// report, but the recipient is not passed in.
        /// </summary>
        public bool SendCorporateReportEmail()
        {
            if (m_enEmailType == EmailStatusRetValues.NO_EMAIL)
            {
                m_strErrorMessage = "Cannot Send Corporate Report Email...No Email Client specified";
                return (false);
            }

            MailMessage EmailMessage = null;

            try
            {
                if (m_enEmailType == EmailStatusRetValues.GMAIL_EMAIL)
                {
                    EmailMessage =
                        new MailMessage(stCorporateReportMailClientData.m_strSender, stCorporateReportMailClientData.m_strDestination,
                                                                "[" + this.m_strDeviceID + "][" + this.m_strCustomerName + "][" +
                                                                this.stReportDemoData.m_strUserName + "]", "");
                }
                else if (m_enEmailType == EmailStatusRetValues.LOCAL_EMAIL)
                {
                    // LOCAL_EMAIL uses the shared sender but keeps the corporate destination.
                    EmailMessage =
                        new MailMessage(stMailClientData.m_strSender, stCorporateReportMailClientData.m_strDestination,
                                                                "[" + this.m_strDeviceID + "][" + this.m_strCustomerName + "][" +
                                                                this.stReportDemoData.m_strUserName + "]", "");
                }
            }
            catch (Exception x)
            {
                m_strErrorMessage = "Corporate Report Mail Error: " + x.Message;
                return (false);
            }

            if (m_enEmailType == EmailStatusRetValues.GMAIL_EMAIL)
            {
                EmailMessage.Sender = new System.Net.Mail.MailAddress(stCorporateReportMailClientData.m_strSender);
            }
            else if (m_enEmailType == EmailStatusRetValues.LOCAL_EMAIL)
            {
                EmailMessage.Sender = new System.Net.Mail.MailAddress(stMailClientData.m_strSender);
            }

            EmailMessage.IsBodyHtml = false;
            EmailMessage.BodyEncoding = System.Text.Encoding.ASCII;
            EmailMessage.SubjectEncoding = System.Text.Encoding.ASCII;

            //Create The Attachment
            try
            {
                // A missing or unreadable file at m_strExcelFilePath throws here, and the method
                // disposes the message and returns false before any connection is made.
                Attachment DataAttachment = new Attachment(this.m_strExcelFilePath);
                EmailMessage.Attachments.Add(DataAttachment);
            }
            catch (Exception x)
            {
                m_strErrorMessage = "Corporate Report Email Attachment Error: " + x.Message;
                EmailMessage.Dispose();
                return (false);
            }

            //Send the Email
            try
            {
                SmtpClient EmailSender = null;
                if (m_enEmailType == EmailStatusRetValues.GMAIL_EMAIL)
                {
                    // On GMAIL_EMAIL, host and port come from the corporate record.
                    EmailSender = new SmtpClient(stCorporateReportMailClientData.m_strSMTPServerName, int.Parse(stCorporateReportMailClientData.m_strSMTPPortNumber));
                    EmailSender.UseDefaultCredentials = false;
                    //This must be there
                    EmailSender.EnableSsl = true;
                    EmailSender.Credentials = new NetworkCredential(System.Configuration.ConfigurationManager.AppSettings["BuiltInSmtpUserName"], System.Configuration.ConfigurationManager.AppSettings["BuiltInSmtpPassword"]);
                }
                else if (m_enEmailType == EmailStatusRetValues.LOCAL_EMAIL)
                {
                    EmailSender = new SmtpClient(stMailClientData.m_strSMTPServerName, int.Parse(stMailClientData.m_strSMTPPortNumber));
                    EmailSender.UseDefaultCredentials = false;
                    //This must be there
                    EmailSender.EnableSsl = stMailClientData.m_bSSL;
                    // The LOCAL_EMAIL login is the shared record's user name and password pair.
                    EmailSender.Credentials = new NetworkCredential(stMailClientData.m_strUserName, stMailClientData.m_strPassword);
                }

                EmailSender.Send(EmailMessage);
                EmailSender.Dispose();
            }
            catch (Exception err)
            {
                m_strErrorMessage = "Corporate Report SMTPClient Error: " + err.Message;
                EmailMessage.Dispose();
                return (false);
            }

            EmailMessage.Dispose();
            return (true);
        }

        /// <summary>
        /// Sends an unlock request built from the Unlock* properties to the unlock record's
        /// destination, with the unlock device ID in the subject, for example "Unlock Request:
        /// [D1]". No attachment is added.
        /// </summary>
        public bool SendUnlockEmail()
        {
            if (m_enEmailType == EmailStatusRetValues.NO_EMAIL)
            {
                m_strErrorMessage = "Cannot Send Unlock Email...No Email Client specified";
                return (false);
            }

            string body = string.Empty;

            // Five labelled lines, each ending in \n, then one final line without a newline.
            body = "Name: = " + this.m_strUnlockRequestName + "\n";
            body = body + "Company: = " + this.m_strUnlockCompanyName + "\n";
            body = body + "DeviceID: = " + this.m_strUnlockDeviceID + "\n";
            body = body + "Phone Number: = " + this.m_strUnlockPhoneNumber + "\n";
            body = body + "Email: = " + this.m_strUnlockEmailAddress + "\n";
            // The test is against string.Empty only. A null value counts as present and appends
            // the label with nothing after it, because concatenating null adds no text. An empty
            // value swaps in the fixed sentence instead.
            if (m_strUnlockAdditionalInformation != string.Empty)
            {
                body = body + "Additional Information: = " + this.m_strUnlockAdditionalInformation;
            }
            else
            {
                body = body + "No Additional Information Provided";
            }

            MailMessage EmailMessage = null;

            try
            {
                if (m_enEmailType == EmailStatusRetValues.GMAIL_EMAIL)
                {
                    // The message is built from the unlock record's sender and destination; a
                    // malformed address throws and ends in the catch below.
                    EmailMessage = new MailMessage(stUnlockRequestClientData.m_strSender, stUnlockRequestClientData.m_strDestination,
                                                    "Unlock Request: [" + this.m_strUnlockDeviceID + "]", body);
                }
                else if (m_enEmailType == EmailStatusRetValues.LOCAL_EMAIL)
                {
                    EmailMessage = new MailMessage(stMailClientData.m_strSender, stUnlockRequestClientData.m_strDestination,
                                                    "Unlock Request: [" + this.m_strUnlockDeviceID + "]", body);
                }
            }
            catch (Exception x)
            {
                m_strErrorMessage = "Help Desk Mail Error: " + x.Message;
                return (false);
            }

            if (m_enEmailType == EmailStatusRetValues.GMAIL_EMAIL)
            {
                EmailMessage.Sender = new System.Net.Mail.MailAddress(stUnlockRequestClientData.m_strSender);
            }
            else if (m_enEmailType == EmailStatusRetValues.LOCAL_EMAIL)
            {
                EmailMessage.Sender = new System.Net.Mail.MailAddress(stMailClientData.m_strSender);
            }

            EmailMessage.IsBodyHtml = false;
            EmailMessage.BodyEncoding = System.Text.Encoding.ASCII;
            EmailMessage.SubjectEncoding = System.Text.Encoding.ASCII;

            // WE HAVE OUR OWN SENDER
            try
            {
                SmtpClient EmailSender = null;
                if (m_enEmailType == EmailStatusRetValues.GMAIL_EMAIL)
                {
                    // On GMAIL_EMAIL, host and port come from the unlock record and the login from
                    // the config keys.
                    EmailSender = new SmtpClient(stUnlockRequestClientData.m_strSMTPServerName,
                                                                            int.Parse(stUnlockRequestClientData.m_strSMTPPortNumber));

                    EmailSender.UseDefaultCredentials = false;
                    //This must be there
                    EmailSender.EnableSsl = true;
                    EmailSender.Credentials = new NetworkCredential(System.Configuration.ConfigurationManager.AppSettings["BuiltInSmtpUserName"], System.Configuration.ConfigurationManager.AppSettings["BuiltInSmtpPassword"]);
                }
                else if (m_enEmailType == EmailStatusRetValues.LOCAL_EMAIL)
                {
                    EmailSender = new SmtpClient(stMailClientData.m_strSMTPServerName,
                                                                            int.Parse(stMailClientData.m_strSMTPPortNumber));

                    EmailSender.UseDefaultCredentials = false;
                    //This must be there
                    EmailSender.EnableSsl = stMailClientData.m_bSSL;
                    EmailSender.Credentials = new NetworkCredential(stMailClientData.m_strUserName, stMailClientData.m_strPassword);
                }

                EmailSender.Send(EmailMessage);
                EmailSender.Dispose();
            }
            catch (Exception err)
            {
                // A failed connect, login or send leaves this text in m_strErrorMessage and
                // returns false after disposing the message.
                m_strErrorMessage = "Unlock SMTPClient Error: " + err.Message;
                EmailMessage.Dispose();
                return (false);
            }

            EmailMessage.Dispose();

            return (true);
        }

        /// <summary>
        /// Works like the unlock mail but reads the HelpDesk* properties, uses the help-desk
        /// record, and always writes the Additional Information line, even when its value is empty.
        /// </summary>
        public bool SendHelpDeskEmail()
        {
            if (m_enEmailType == EmailStatusRetValues.NO_EMAIL)
            {
                m_strErrorMessage = "Cannot Send Help Desk Email...No Email Client specified";
                return (false);
            }

            string body = string.Empty;

            // Labelled lines in a fixed order, with the help-desk device ID repeated in the
            // subject as "Help Request: [id]".
            body = "Name: = " + this.m_strHelpDeskRequestName + "\n";
            body = body + "Company: = " + this.m_strHelpDeskRequestCompanyName + "\n";
            body = body + "DeviceID: = " + this.m_strHelpDeskRequestDeviceID + "\n";
            body = body + "Phone Number: = " + this.m_strHelpDeskRequestPhoneNumber + "\n";
            body = body + "Email: = " + this.m_strHelpDeskRequestEmail + "\n";
            // The last line has no trailing \n. An empty value leaves just the label.
            body = body + "Additional Information: = " + this.m_strHelpDeskRequestAddInfo;

            MailMessage EmailMessage = null;

            try
            {
                if (m_enEmailType == EmailStatusRetValues.GMAIL_EMAIL)
                {
                    EmailMessage = new MailMessage(stHelpDeskMailClientData.m_strSender, stHelpDeskMailClientData.m_strDestination,
                                                    "Help Request: [" + this.m_strHelpDeskRequestDeviceID + "]", body);
                }
                else if (m_enEmailType == EmailStatusRetValues.LOCAL_EMAIL)
                {
                    EmailMessage = new MailMessage(stMailClientData.m_strSender, stHelpDeskMailClientData.m_strDestination,
                                                    "Help Request: [" + this.m_strHelpDeskRequestDeviceID + "]", body);
                }
            }
            catch(Exception x)
            {
                m_strErrorMessage = "Help Desk Mail Error: " + x.Message;
                return (false);
            }

            if (m_enEmailType == EmailStatusRetValues.GMAIL_EMAIL)
            {
                EmailMessage.Sender = new System.Net.Mail.MailAddress(stHelpDeskMailClientData.m_strSender);
            }
            else if (m_enEmailType == EmailStatusRetValues.LOCAL_EMAIL)
            {
                EmailMessage.Sender = new System.Net.Mail.MailAddress(stMailClientData.m_strSender);
            }

            EmailMessage.IsBodyHtml = false;
            EmailMessage.BodyEncoding = System.Text.Encoding.ASCII;
            EmailMessage.SubjectEncoding = System.Text.Encoding.ASCII;

            // WE HAVE OUR OWN SENDER
            try
            {
                SmtpClient EmailSender = null;
                if (m_enEmailType == EmailStatusRetValues.GMAIL_EMAIL)
                {
                    // On GMAIL_EMAIL, host and port come from the help-desk record; a port string
                    // int.Parse rejects throws here and is caught below.
                    EmailSender = new SmtpClient(stHelpDeskMailClientData.m_strSMTPServerName,
                                                                            int.Parse(stHelpDeskMailClientData.m_strSMTPPortNumber));

                    EmailSender.UseDefaultCredentials = false;
                    //This must be there
                    EmailSender.EnableSsl = true;
                    EmailSender.Credentials = new NetworkCredential(System.Configuration.ConfigurationManager.AppSettings["BuiltInSmtpUserName"], System.Configuration.ConfigurationManager.AppSettings["BuiltInSmtpPassword"]);
                }
                else if (m_enEmailType == EmailStatusRetValues.LOCAL_EMAIL)
                {
                    EmailSender = new SmtpClient(stMailClientData.m_strSMTPServerName,
                                                                            int.Parse(stMailClientData.m_strSMTPPortNumber));

                    EmailSender.UseDefaultCredentials = false;
                    //This must be there
                    EmailSender.EnableSsl = stMailClientData.m_bSSL;
                    EmailSender.Credentials = new NetworkCredential(stMailClientData.m_strUserName, stMailClientData.m_strPassword);
                }

                EmailSender.Send(EmailMessage);
                EmailSender.Dispose();
            }
            catch (Exception err)
            {
                m_strErrorMessage = "Help Desk EMail SMTPClient Error: " + err.Message;
                EmailMessage.Dispose();
                return (false);
            }

            EmailMessage.Dispose();

            return (true);
        }

        /// <summary>
        /// Sends the spreadsheet to the help-desk destination with subject "Invalid
        /// Device[deviceID][customer][user]". SendAllReportEmails calls it for device IDs starting
        /// with neither 'M' nor 'O'. Both route branches build the message from the help-desk
        /// record's sender, while the LOCAL_EMAIL branch still takes the Sender header and the SMTP
        /// settings from stMailClientData.
        /// </summary>
        public bool SendCorruptDeviceHelpDeskEmail()
        {
            if (m_enEmailType == EmailStatusRetValues.NO_EMAIL)
            {
                m_strErrorMessage = "Cannot Send Corporate Report Email...No Email Client specified";
                return (false);
            }

            MailMessage EmailMessage = null;

            try
            {
                if (m_enEmailType == EmailStatusRetValues.GMAIL_EMAIL)
                {
                    EmailMessage = new MailMessage(stHelpDeskMailClientData.m_strSender, stHelpDeskMailClientData.m_strDestination,
                                                                    "Invalid Device[" + this.m_strDeviceID + "][" + this.m_strCustomerName + "][" +
                                                                    this.stReportDemoData.m_strUserName + "]", "");
                }
                else if (m_enEmailType == EmailStatusRetValues.LOCAL_EMAIL)
                {
                    EmailMessage = new MailMessage(stHelpDeskMailClientData.m_strSender, stHelpDeskMailClientData.m_strDestination,
                                                                    "Invalid Device[" + this.m_strDeviceID + "][" + this.m_strCustomerName + "][" +
                                                                    this.stReportDemoData.m_strUserName + "]", "");
                }
            }
            catch (Exception x)
            {
                m_strErrorMessage = "Invalid Device Mail Error: " + x.Message;
                return (false);
            }

            if (m_enEmailType == EmailStatusRetValues.GMAIL_EMAIL)
            {
                EmailMessage.Sender = new System.Net.Mail.MailAddress(stHelpDeskMailClientData.m_strSender);
            }
            else if (m_enEmailType == EmailStatusRetValues.LOCAL_EMAIL)
            {
                EmailMessage.Sender = new System.Net.Mail.MailAddress(stMailClientData.m_strSender);
            }

            EmailMessage.IsBodyHtml = false;
            EmailMessage.BodyEncoding = System.Text.Encoding.ASCII;
            EmailMessage.SubjectEncoding = System.Text.Encoding.ASCII;

            //Create The Attachment
            try
            {
                // This is the same file the corporate report attaches. Each message opens its own
                // Attachment, so the file is read again for this mail.
                Attachment DataAttachment = new Attachment(this.m_strExcelFilePath);
                EmailMessage.Attachments.Add(DataAttachment);
            }
            catch (Exception x)
            {
                m_strErrorMessage = "Corporate Report Email Attachment Error: " + x.Message;
                EmailMessage.Dispose();
                return (false);
            }

            //Send the Email
            try
            {
                SmtpClient EmailSender = null;
                if (m_enEmailType == EmailStatusRetValues.GMAIL_EMAIL)
                {
                    // On GMAIL_EMAIL, host and port come from the help-desk record.
                    EmailSender = new SmtpClient(stHelpDeskMailClientData.m_strSMTPServerName, int.Parse(stHelpDeskMailClientData.m_strSMTPPortNumber));
                    EmailSender.UseDefaultCredentials = false;
                    //This must be there
                    EmailSender.EnableSsl = true;
                    EmailSender.Credentials = new NetworkCredential(System.Configuration.ConfigurationManager.AppSettings["BuiltInSmtpUserName"], System.Configuration.ConfigurationManager.AppSettings["BuiltInSmtpPassword"]);
                }
                else if (m_enEmailType == EmailStatusRetValues.LOCAL_EMAIL)
                {
                    EmailSender = new SmtpClient(stMailClientData.m_strSMTPServerName, int.Parse(stMailClientData.m_strSMTPPortNumber));
                    EmailSender.UseDefaultCredentials = false;
                    //This must be there
                    EmailSender.EnableSsl = stMailClientData.m_bSSL;
                    EmailSender.Credentials = new NetworkCredential(stMailClientData.m_strUserName, stMailClientData.m_strPassword);
                }

                EmailSender.Send(EmailMessage);
                EmailSender.Dispose();
            }
            catch (Exception err)
            {
                m_strErrorMessage = "Help Desk Invalid Device Report SMTPClient Error: " + err.Message;
                EmailMessage.Dispose();
                return (false);
            }

            EmailMessage.Dispose();
            return (true);
        }

        /// <summary>
        /// Runs the report senders in a fixed order: corporate, then corrupt-device, then one
        /// customer mail per address. The first failure prefixes m_strErrorMessage with context and
        /// returns false, so later mails are not sent. It reads m_strDeviceID[0], which throws
        /// IndexOutOfRangeException on an empty device ID, such as after the parameterless
        /// constructor.
        /// </summary>
        public bool SendAllReportEmails()
        {
            // These start as true so that a skipped step counts as success.
            bool CorporateReportEmailResult = true;
            bool CustomerReportEmailResult = true;
            bool CorruptDeviceReportEmailResult = true;
            
            //check if the device being processed is an invalid device..OR- a Valid Device with Backup Selected
            if (m_strDeviceID[0] != 'M' || (m_bBackupMUnitReport && m_strDeviceID[0] == 'M'))
            {
                //report for every dev to backup, both valid and corrupt
                CorporateReportEmailResult = this.SendCorporateReportEmail();
                if (CorporateReportEmailResult == false)
                {
                    // Keeps the callee's own text after the new prefix, for example
                    // "SendAllReports Error: Error sending corporate email: Corporate Report
                    // SMTPClient Error: ...".
                    m_strErrorMessage = "SendAllReports Error: Error sending corporate email: " + m_strErrorMessage;
                    return (false);
                }

                //do the corrupted email
                if (m_strDeviceID[0] != 'M' && m_strDeviceID[0] != 'O')
                {
                    CorruptDeviceReportEmailResult = this.SendCorruptDeviceHelpDeskEmail();
                    if (CorruptDeviceReportEmailResult == false)
                    {
                        m_strErrorMessage = "SendAllReports Error: Error sending corrupt device email: " + m_strErrorMessage;
                        return (false);
                    }
                }
            }

            //need to send the email to each user specificed, skipping empty addresses
            string[] strEmailAddressList;
            // Customer mails are gated on the customer record's destination being non-empty, but
            // the addresses themselves come from the demographics text.
            if (stCustomerReportMailClientData.m_strDestination != string.Empty)
            {
                // StaticUtilityFunctions.ParseEmailAddresses splits the demographics address text,
                // and its splitting rules live there. Null and empty entries in the result are
                // skipped below.
                strEmailAddressList = StaticUtilityFunctions.ParseEmailAddresses(stReportDemoData.m_strEmailAddress);

                if (strEmailAddressList.Length > 0)
                {
                    int iListIndex = 0;
                    while (iListIndex < strEmailAddressList.Length)
                    {
                        // Each remaining entry gets its own SendCustomerReportEmail call, so three
                        // addresses send three separate mails, each with its own copy of the
                        // attachment.
                        if (strEmailAddressList[iListIndex] != null && strEmailAddressList[iListIndex] != string.Empty)
                        {
                            //send the email
                            CustomerReportEmailResult = this.SendCustomerReportEmail(strEmailAddressList[iListIndex]);
                            // Stops at the first failing address. Earlier addresses have already
                            // been mailed, and later ones are not tried.
                            if (CustomerReportEmailResult == false)
                            {
                                m_strErrorMessage = "SendAllEmails Error: " + m_strErrorMessage;
                                return (false);
                            }
                        }

                        //get the next email address
                        ++iListIndex;
                    }
                }
            }
            
            // Also returns true when nothing was sent, for example for an 'M' device without
            // backup and an empty customer destination.
            return (true);
        }

        /// <summary>
        /// The Registration* properties back the fields SendRegistrationEmail puts into its body. A
        /// null set here prints as an empty value, since string concatenation treats null as empty.
        /// </summary>
        public string RegistrationName
        {
            get
            {
                return m_strRegistrationName;
            }

            set
            {
                m_strRegistrationName = value;
            }
        }
        public string RegistrationCompanyName
        {
            get
            {
                return m_strRegistrationCompanyName;
            }

            set
            {
                m_strRegistrationCompanyName = value;
            }
        }
        /// <summary>
        /// Printed in the registration body as the DeviceID line.
        /// </summary>
        public string RegistrationDeviceID
        {
            get
            {
                return m_strRegistrationDeviceID;
            }

            set
            {
                m_strRegistrationDeviceID = value;
            }
        }
        public string RegistrationPhoneNumber
        {
            get
            {
                return m_strRegistrationPhoneNumber;
            }

            set
            {
                m_strRegistrationPhoneNumber = value;
            }
        }
        public string RegistrationEmail
        {
            get
            {
                return m_strRegistrationEmail;
            }

            set
            {
                m_strRegistrationEmail = value;
            }
        }
        public string RegistrationAdditionalInformation
        {
            get
            {
                return m_strRegistrationAddInfo;
            }

            set
            {
                m_strRegistrationAddInfo = value;
            }
        }

        /// <summary>
        /// The HelpDesk* properties back the body lines of SendHelpDeskEmail.
        /// </summary>
        public string HelpDeskRequestName
        {
            get
            {
                return m_strHelpDeskRequestName;
            }

            set
            {
                m_strHelpDeskRequestName = value;
            }
        }
        public string HelpDeskRequestCompanyName
        {
            get
            {
                return m_strHelpDeskRequestCompanyName;
            }

            set
            {
                m_strHelpDeskRequestCompanyName = value;
            }
        }
        /// <summary>
        /// Printed in the help-desk body and also placed inside the brackets of its subject.
        /// </summary>
        public string HelpDeskRequestDeviceID
        {
            get
            {
                return m_strHelpDeskRequestDeviceID;
            }

            set
            {
                m_strHelpDeskRequestDeviceID = value;
            }
        }
        public string HelpDeskRequestPhoneNumber
        {
            get
            {
                return m_strHelpDeskRequestPhoneNumber;
            }

            set
            {
                m_strHelpDeskRequestPhoneNumber = value;
            }
        }
        public string HelpDeskRequestEmail
        {
            get
            {
                return m_strHelpDeskRequestEmail;
            }

            set
            {
                m_strHelpDeskRequestEmail = value;
            }
        }
        /// <summary>
        /// Printed after its label as the final body line, with no newline.
        /// </summary>
        public string HelpDeskAdditionalInfo
        {
            get
            {
                return m_strHelpDeskRequestAddInfo;
            }

            set
            {
                m_strHelpDeskRequestAddInfo = value;
            }
        }

        /// <summary>
        /// The Unlock* properties back the body lines of SendUnlockEmail.
        /// </summary>
        public string UnlockRequestUserName
        {
            get
            {
                return m_strUnlockRequestName;
            }

            set
            {
                m_strUnlockRequestName = value;
            }
        }
        public string UnlockRequestCompanyName
        {
            get
            {
                return m_strUnlockCompanyName;
            }

            set
            {
                m_strUnlockCompanyName = value;
            }
        }
        /// <summary>
        /// Printed in the unlock body and also placed inside the brackets of its subject.
        /// </summary>
        public string UnlockRequestDeviceID
        {
            get
            {
                return m_strUnlockDeviceID;
            }

            set
            {
                m_strUnlockDeviceID = value;
            }
        }
        public string UnlockRequestPhoneNumber
        {
            get
            {
                return m_strUnlockPhoneNumber;
            }

            set
            {
                m_strUnlockPhoneNumber = value;
            }
        }
        public string UnlockRequestEmailAddress
        {
            get
            {
                return m_strUnlockEmailAddress;
            }

            set
            {
                m_strUnlockEmailAddress = value;
            }
        }
        /// <summary>
        /// Only string.Empty makes SendUnlockEmail write its fixed no-information sentence. Any
        /// other value, null included, takes the labelled branch.
        /// </summary>
        public string UnlockRequestAdditionalInformation
        {
            get
            {
                return m_strUnlockAdditionalInformation;
            }

            set
            {
                m_strUnlockAdditionalInformation = value;
            }
        }

        /// <summary>
        /// Report context read by the report senders. m_strUserName appears in every report
        /// subject, and m_strEmailAddress is the text SendAllReportEmails splits into customer
        /// recipients.
        /// </summary>
        public struct ReportDemographicsData
        {
            public string m_strUserName;
            public string m_strCompanyName;
            /// <summary>
            /// May hold several addresses in one string. StaticUtilityFunctions.ParseEmailAddresses
            /// parses it, and each non-empty result gets its own mail.
            /// </summary>
            public string m_strEmailAddress;
            public int m_bPartRevisionReason;
            public int m_bScheduledMaintenanceReason;
            public int m_bUnscheduledRepairReason;
            public int m_bGeneralQueryReason;
            public string m_strPartRevisionChange;
            public string m_strNotes;
        }

        //registration email values
        EmailClientData stRegistrationMailClientData;

        /// <summary>
        /// Supplies the destination for every corporate report, plus sender, host and port on the
        /// GMAIL_EMAIL route.
        /// </summary>
        EmailClientData stCorporateReportMailClientData;

        /// <summary>
        /// Supplies sender, host and port for customer reports on GMAIL_EMAIL. Its destination acts
        /// only as the gate checked in SendAllReportEmails.
        /// </summary>
        EmailClientData stCustomerReportMailClientData;

        /// <summary>
        /// Shared by SendHelpDeskEmail and SendCorruptDeviceHelpDeskEmail for destination, and on
        /// GMAIL_EMAIL also for sender, host and port.
        /// </summary>
        EmailClientData stHelpDeskMailClientData;

        /// <summary>
        /// Supplies the unlock mail's destination, and on GMAIL_EMAIL also its sender, host and
        /// port.
        /// </summary>
        EmailClientData stUnlockRequestClientData;

        /// <summary>
        /// The shared route for LOCAL_EMAIL: host, port, SSL flag, and the only user name and
        /// password pair any sender reads. Destinations still come from the per-purpose records.
        /// InitializeEmailSettings does not fill it.
        /// </summary>
        EmailClientData stMailClientData;
        
        /// <summary>
        /// Supplies the report user name for subjects and the customer address list.
        /// </summary>
        ReportDemographicsData stReportDemoData;

        //enter default values
        private EmailStatusRetValues m_enEmailType = EmailStatusRetValues.GMAIL_EMAIL;

        private string m_strRegistrationName = string.Empty;
        private string m_strRegistrationCompanyName = string.Empty;
        private string m_strRegistrationDeviceID = string.Empty;
        private string m_strRegistrationPhoneNumber = string.Empty;
        private string m_strRegistrationEmail = string.Empty;
        private string m_strRegistrationAddInfo = string.Empty;

        private string m_strHelpDeskRequestName = string.Empty;
        private string m_strHelpDeskRequestCompanyName = string.Empty;
        private string m_strHelpDeskRequestDeviceID = string.Empty;
        private string m_strHelpDeskRequestPhoneNumber = string.Empty;
        private string m_strHelpDeskRequestEmail = string.Empty;
        private string m_strHelpDeskRequestAddInfo = string.Empty;

        private string m_strUnlockRequestName = string.Empty;
        private string m_strUnlockCompanyName = string.Empty;
        private string m_strUnlockDeviceID = string.Empty;
        private string m_strUnlockPhoneNumber = string.Empty;
        private string m_strUnlockEmailAddress = string.Empty;
        private string m_strUnlockAdditionalInformation = string.Empty;

        /// <summary>
        /// Overwritten by each failing Send* call, and SendAllReportEmails adds a prefix to the
        /// callee's text rather than replacing it. Nothing clears it on success, so it can still
        /// hold an earlier failure's message.
        /// </summary>
        private string m_strErrorMessage = string.Empty;
        private string m_strGUIVersion = string.Empty;
        /// <summary>
        /// Its first character selects the report mails in SendAllReportEmails and must exist
        /// before that method runs.
        /// </summary>
        private string m_strDeviceID = string.Empty;
        private string m_strCustomerName = string.Empty;
        /// <summary>
        /// Path attached by every report sender. An empty or missing path fails at the Attachment
        /// step.
        /// </summary>
        private string m_strExcelFilePath = string.Empty;
        /// <summary>
        /// Defaults to true, so a device ID starting with 'M' gets a corporate report unless the
        /// second constructor passes false.
        /// </summary>
        private bool m_bBackupMUnitReport = true;
    }
}
