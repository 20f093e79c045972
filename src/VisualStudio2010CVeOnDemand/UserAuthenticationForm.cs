/*
 * Collects a user name and password for a dialog whose Continue button returns OK and Cancel
 * button returns Cancel. Each edit trims and stores the text in a public field, then re-validates
 * both inputs, enabling Continue only when the name passes a fixed format check and the password
 * is not blank. The help link instead records REQUEST_PASSWORD in m_RegValue and closes the form,
 * so a caller can tell this path apart from a plain cancel only by reading m_RegValue.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace VisualStudio2010CVeOnDemand
{
    public partial class UserAuthenticationForm : Form
    {
        Color panelBackColor = Color.FromArgb(213, 214, 209);
        public string m_strUserName = string.Empty;
        public string m_strPassword = string.Empty;
        Excel2007Interface.Excel2007InterfaceClass excelInterface = new Excel2007Interface.Excel2007InterfaceClass();
        public string m_strPasswordRequestName = string.Empty;
        public string m_strPasswordRequestCompany = string.Empty;
        public string m_strDeviceID = string.Empty;
        public string m_strPhoneNumber = string.Empty;
        public string m_strEmail = string.Empty;
        /// <summary>
        /// Set only by the help link; otherwise it keeps its default value.
        /// </summary>
        public RegistrationReturnValues m_RegValue;


        public UserAuthenticationForm()
        {
            InitializeComponent();
            this.BackColor = panelBackColor;


            // Translations
            this.Text = CVeLanguages.UserAuthenticationFormTitle;
            // The two "labels" are read-only borderless TextBoxes, so their background is set to
            // match the form's colour.
            lblUserAuthenticationUserName.BackColor = panelBackColor;
            lblUserAuthenticationPassword.BackColor = panelBackColor;

            lblUserAuthenticationUserName.Text = CVeLanguages.UserAuthenticationFormNameLabel;
            lblUserAuthenticationPassword.Text = CVeLanguages.UserAuthenticationFormPasswordLabel;
            lblUserAuthenticationLine1.Text = CVeLanguages.UserAuthenticationFormHelpLine1Text;
            lnkLblUserAuthenticationLine2here.Text = CVeLanguages.UserAuthenticationFormHelpLinkLineText;
            btnUserAuthenticationCancel.Text = CVeLanguages.UserAuthenticationFormCancelButtonLabel;
            btnUserAuthenticationContinue.Text = CVeLanguages.UserAuthenticationFormContinueButtonLabel;
        }

        private void lnkLblUserAuthenticationLine2here_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            m_RegValue = RegistrationReturnValues.REQUEST_PASSWORD;
            // Closing a modal form this way reports DialogResult.Cancel, the same as the Cancel
            // button.
            this.Close();
        } // End lnkLblUserAuthenticationLine2here_LinkClicked

        private void tbUserAuthenticationUserName_TextChanged(object sender, EventArgs e)
        {
            // Save the Name
            m_strUserName = tbUserAuthenticationUserName.Text.Trim();

            // Both inputs are checked on every edit, because a change to either field can make the
            // pair valid or invalid.
            if (IsUserNameEntered() && IsPasswordEntered())
            {
                btnUserAuthenticationContinue.Enabled = true;
            }
            else
            {
                btnUserAuthenticationContinue.Enabled = false;
            }
        } // End tbUserAuthenticationUserName_TextChanged

        private void tbUserAuthenticationPassword_TextChanged(object sender, EventArgs e)
        {
            // Save the Password
            m_strPassword = tbUserAuthenticationPassword.Text.Trim();

            if (IsUserNameEntered() && IsPasswordEntered())
            {
                btnUserAuthenticationContinue.Enabled = true;
            }
            else
            {
                btnUserAuthenticationContinue.Enabled = false;
            }
        } // End tbUserAuthenticationPassword_TextChanged

        /// <summary>
        /// The name must be exactly 8 characters after trimming, and must end in a number.
        /// "abcdef12" passes because "12" parses. "abcdefg3" fails on "g3" but passes on "3".
        /// "abcdefgh" fails both tries.
        /// </summary>
        private Boolean IsUserNameEntered()
        {
            // Reads the text box directly rather than m_strUserName, so the check is current even
            // before that field is updated.
            string strName = tbUserAuthenticationUserName.Text.Trim();

            if (strName.Length != 8)
            {
                return false;
            }
            // Index 6 is safe here because the length was just fixed at 8.
            string ch = strName.Substring(6);
            bool isNumeric = false;
            int n = 0;

            isNumeric = Int32.TryParse(ch, out n);

            if (!isNumeric)
            {
                ch = strName.Substring(7);
                isNumeric = Int32.TryParse(ch, out n);
            }

            return isNumeric;
            
        }

        private Boolean IsPasswordEntered()
        {
            string strPassword = tbUserAuthenticationPassword.Text.Trim();
            // Any non-blank password is accepted; no other rule is applied.
            if (strPassword != String.Empty)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        // Focus control on Textboxes if we click on the labels
        private void lblUserAuthenticationUserName_Click(object sender, EventArgs e)
        {
            // Clicking a label moves the caret to its input box, so the read-only label text box
            // never keeps focus.
            tbUserAuthenticationUserName.Focus();
        }

        private void lblUserAuthenticationPassword_Click(object sender, EventArgs e)
        {
            tbUserAuthenticationPassword.Focus();
        }

        private void lblUserAuthenticationUserName_MouseDown(object sender, MouseEventArgs e)
        {
            tbUserAuthenticationUserName.Focus();
        }

        private void lblUserAuthenticationPassword_MouseDown(object sender, MouseEventArgs e)
        {
            tbUserAuthenticationPassword.Focus();
        }

    }
}
