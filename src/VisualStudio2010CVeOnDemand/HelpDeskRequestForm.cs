/*
 * Runs a dialog that collects a help desk request from six inputs. Each input's TextChanged
 * handler copies its trimmed text into the matching public field, then re-runs the same six checks
 * and enables Send only when all of them pass. Send starts disabled, so it becomes usable only
 * after an edit. The captions are borderless read-only text boxes coloured like the form, and
 * clicking a caption moves focus to the input beside it. The email check hands its format test to
 * excelInterface.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using Excel2007Interface;

namespace VisualStudio2010CVeOnDemand
{
    public partial class HelpDeskRequestForm : Form
    {
        /// <summary>
        /// These public fields hold the trimmed text of each input. Each is written only by its own
        /// input's TextChanged handler, so it stays empty until that input is edited. A field is
        /// updated even while the form as a whole is still incomplete.
        /// </summary>
        public string m_strUserName = string.Empty;
        public string m_strCompanyName = string.Empty;
        public string m_strDeviceID = string.Empty;
        public string m_strPhoneNumber = string.Empty;
        public string m_strEmailAddress = string.Empty;
        public string m_strIssueDescription = string.Empty;

        /// <summary>
        /// Used only by IsEmailAddressEntered, to test the email address format.
        /// </summary>
        Excel2007InterfaceClass excelInterface = new Excel2007InterfaceClass();

        /// <summary>
        /// Applied to the form and to every caption text box, so the borderless read-only boxes
        /// blend into the form and read as plain labels.
        /// </summary>
        Color panelBackColor = Color.FromArgb(213, 214, 209);

        public HelpDeskRequestForm()
        {
            InitializeComponent();

            BackColor = panelBackColor;

            Text = CVeLanguages.HelpDeskFormTitle;

            // The caption text boxes are read-only, so they get the form colour here to match its
            // background.
            lblHelpDeskUserName.BackColor = panelBackColor;
            lblHelpDeskCompany.BackColor = panelBackColor;
            lblHelpDeskDeviceID.BackColor = panelBackColor;
            lblHelpDeskMsg.BackColor = panelBackColor;
            lblHelpDeskEmailAddress.BackColor = panelBackColor;
            lblHelpDeskIssueDescription.BackColor = panelBackColor;
            lblHelpDeskPhoneNumber.BackColor = panelBackColor;

            // These replace the designer's placeholder caption text with the strings held by
            // CVeLanguages.
            lblHelpDeskUserName.Text = CVeLanguages.HelpDeskFormNameLabel;
            lblHelpDeskCompany.Text = CVeLanguages.HelpDeskFormCompanyNameLabel;
            lblHelpDeskDeviceID.Text = CVeLanguages.HelpDeskFormDeviceIDLabel;
            lblHelpDeskMsg.Text = CVeLanguages.HelpDeskFormTopLineHelpText;
            lblHelpDeskEmailAddress.Text = CVeLanguages.HelpDeskFormEmailLabel;
            lblHelpDeskIssueDescription.Text = CVeLanguages.HelpDeskFormIssueDescriptionLabel;
            lblHelpDeskPhoneNumber.Text = CVeLanguages.HelpDeskFormPhoneNumberLabel;

            btnHelpDeskCancel.Text = CVeLanguages.HelpDeskFormCancelButtonlabel;
            btnRequestHelp.Text = CVeLanguages.HelpDeskFormSendButtonLabel;

            // Cancel is made the active control, so it has the focus when the dialog is shown,
            // since Send may still be disabled.
            ActiveControl = btnHelpDeskCancel;

        } // end of constructor form HelpDeskRequestForm

        /// <summary>
        /// The same pattern is used in all six handlers: store the trimmed text, then recheck every
        /// input. Because of that, Send always reflects the whole form after any edit. For example,
        /// a name of three spaces trims to empty, so IsNameEntered fails and Send is disabled.
        /// </summary>
        private void tbHelpDeskUserName_TextChanged(object sender, EventArgs e)
        {
            m_strUserName = tbHelpDeskUserName.Text.Trim();

            // The && operators stop at the first failure, so later checks, including the email
            // format call, are skipped once an earlier input is blank.
            if (IsNameEntered() && IsCompanyEntered() && 
                IsDeviceIDEntered() && IsPhoneNumberEntered() && 
                IsEmailAddressEntered() && IsIssueDescriptionEntered())
            {
                btnRequestHelp.Enabled = true;
            }
            else
            {
                btnRequestHelp.Enabled = false;
            }

        } // end of private void tbHelpDeskUserName_TextChanged(object sender, EventArgs e)

        /// <summary>
        /// Stores the trimmed company name, then applies the same all-inputs check to Send.
        /// </summary>
        private void tbHelpDeskCompany_TextChanged(object sender, EventArgs e)
        {
            m_strCompanyName = tbHelpDeskCompany.Text.Trim();

            if (IsNameEntered() && IsCompanyEntered() && 
                IsDeviceIDEntered() && IsPhoneNumberEntered() && 
                IsEmailAddressEntered() && IsIssueDescriptionEntered())
            {
                btnRequestHelp.Enabled = true;
            }
            else
            {
                btnRequestHelp.Enabled = false;
            }

        } // end of private void tbHelpDeskCompany_TextChanged(object sender, EventArgs e)

        /// <summary>
        /// The designer sets CharacterCasing.Upper on this box, so the stored device ID is already
        /// uppercase.
        /// </summary>
        private void tbHelpDeskDeviceID_TextChanged(object sender, EventArgs e)
        {
            m_strDeviceID = tbHelpDeskDeviceID.Text.Trim();

            if (IsNameEntered() && IsCompanyEntered() && 
                IsDeviceIDEntered() && IsPhoneNumberEntered() &&
                IsEmailAddressEntered() && IsIssueDescriptionEntered())
            {
                btnRequestHelp.Enabled = true;
            }
            else
            {
                btnRequestHelp.Enabled = false;
            }
        
        } // end of private void tbHelpDeskDeviceID_TextChanged(object sender, EventArgs e)

        /// <summary>
        /// Stores the trimmed phone number. The only check on it is that it is not blank.
        /// </summary>
        private void tbHelpDeskPhoneNumber_TextChanged(object sender, EventArgs e)
        {
            m_strPhoneNumber = tbHelpDeskPhoneNumber.Text.Trim();

            if (IsNameEntered() && IsCompanyEntered() && 
                IsDeviceIDEntered() && IsPhoneNumberEntered() && 
                IsEmailAddressEntered() && IsIssueDescriptionEntered())
            {
                btnRequestHelp.Enabled = true;
            }
            else
            {
                btnRequestHelp.Enabled = false;
            }

        } // end of private void tbHelpDeskPhoneNumber_TextChanged(object sender, EventArgs e)

        /// <summary>
        /// Every keystroke in the address calls the format check again, through
        /// IsEmailAddressEntered.
        /// </summary>
        private void tbHelpDeskEmailAddress_TextChanged(object sender, EventArgs e)
        {
            m_strEmailAddress = tbHelpDeskEmailAddress.Text.Trim();

            if (IsNameEntered() && IsCompanyEntered() && 
                IsDeviceIDEntered() && IsPhoneNumberEntered() && 
                IsEmailAddressEntered() && IsIssueDescriptionEntered())
            {
                btnRequestHelp.Enabled = true;
            }
            else
            {
                btnRequestHelp.Enabled = false;
            }

        } // end of private void tbHelpDeskEmailAddress_TextChanged(object sender, EventArgs e)

        /// <summary>
        /// The issue description is a RichTextBox, but only its plain Text is trimmed and stored.
        /// </summary>
        private void rtbHelpDeskIssueDescription_TextChanged(object sender, EventArgs e)
        {
            m_strIssueDescription = rtbHelpDeskIssueDescription.Text.Trim();

            if (IsNameEntered() && IsCompanyEntered() && 
                IsDeviceIDEntered() && IsPhoneNumberEntered() && 
                IsEmailAddressEntered() && IsIssueDescriptionEntered())
            {
                btnRequestHelp.Enabled = true;
            }
            else
            {
                btnRequestHelp.Enabled = false;
            }

        } // end of private void rtbHelpDeskIssueDescription_TextChanged(object sender, EventArgs e)

        /// <summary>
        /// Each check reads its control directly rather than the m_str field, so the result does
        /// not depend on which handler ran last.
        /// </summary>
        private bool IsNameEntered()
        {
            string sName = tbHelpDeskUserName.Text.Trim();

            return (!(sName == string.Empty));
        } // end of private bool IsNameEntered()

        private bool IsCompanyEntered()
        {
            string sName = tbHelpDeskCompany.Text.Trim();

            return (!(sName == string.Empty));
        } // end of private bool IsCompanyEntered()

        private bool IsDeviceIDEntered()
        {
            string sName = tbHelpDeskDeviceID.Text.Trim();

            return (!(sName == string.Empty));
        } // end of private bool IsDeviceIDEntered()

        private bool IsPhoneNumberEntered()
        {
            string sName = tbHelpDeskPhoneNumber.Text.Trim();

            return (!(sName == string.Empty));
        }  // end of private bool IsPhoneNumberEntered()

        private bool IsEmailAddressEntered()
        {
            string sName = tbHelpDeskEmailAddress.Text.Trim();

            // The format test runs before the emptiness test, and a blank address returns false
            // either way.
            if (!excelInterface.IsValidEmailStringFormat(sName))
            {
                return false;
            }

            return (!(sName == string.Empty));
        }  // end of private bool IsEmailAddressEntered()

        private bool IsIssueDescriptionEntered()
        {
            string sName = rtbHelpDeskIssueDescription.Text.Trim();

            return (!(sName == string.Empty));
        }  // end of private bool IsIssueDescriptionEntered()
      
        /// <summary>
        /// Clicking the read-only message sends focus to Cancel, so the caret never settles in that
        /// box.
        /// </summary>
        private void lblHelpDeskMsg_MouseDown(object sender, MouseEventArgs e)
        {
            btnHelpDeskCancel.Focus();
        }

        /// <summary>
        /// Clicking a caption behaves like clicking a label: focus moves to the input it describes.
        /// The captions below follow the same pattern.
        /// </summary>
        private void lblHelpDeskUserName_MouseDown(object sender, MouseEventArgs e)
        {
            tbHelpDeskUserName.Focus();
        }

        private void lblHelpDeskCompany_MouseDown(object sender, MouseEventArgs e)
        {
            tbHelpDeskCompany.Focus();
        }

        private void lblHelpDeskDeviceID_MouseDown(object sender, MouseEventArgs e)
        {
            tbHelpDeskDeviceID.Focus();
        }

        private void lblHelpDeskPhoneNumber_MouseDown(object sender, MouseEventArgs e)
        {
            tbHelpDeskPhoneNumber.Focus();
        }

        private void lblHelpDeskEmailAddress_MouseDown(object sender, MouseEventArgs e)
        {
            tbHelpDeskEmailAddress.Focus();
        }

        private void lblHelpDeskIssueDescription_MouseDown(object sender, MouseEventArgs e)
        {
            rtbHelpDeskIssueDescription.Focus();
        }

    } // end of public partial class HelpDeskRequestForm : Form
} // end of namespace VisualStudio2010CVeOnDemand
