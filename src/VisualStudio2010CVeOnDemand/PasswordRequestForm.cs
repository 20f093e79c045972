using System;
using System.Drawing;
using System.Windows.Forms;

using Excel2007Interface;

namespace VisualStudio2010CVeOnDemand
{
    /// <summary>
    /// Asks for the details that go into the sign-on password request e-mail. Opened from the
    /// "here" link of UserAuthenticationForm; Send closes it with DialogResult.OK.
    /// </summary>
    public partial class PasswordRequestForm : Form
    {
        /// <summary>
        /// These public fields are what the caller reads after the dialog closes, each the
        /// trimmed text of its box.
        /// </summary>
        public string m_strPasswordRequestName = string.Empty;
        public string m_strCompany = string.Empty;
        public string m_strDeviceID = string.Empty;
        public string m_strPhoneNumber = string.Empty;
        public string m_strEmail = string.Empty;

        /// <summary>
        /// This instance is used only for the e-mail format check.
        /// </summary>
        Excel2007InterfaceClass excelInterface = new Excel2007InterfaceClass();

        Color panelBackColor = Color.FromArgb(213, 214, 209);

        public PasswordRequestForm()
        {
            InitializeComponent();

            BackColor = panelBackColor;

            Text = CVeLanguages.UserPasswordAuthenticationFormTitle;
            lblPasswordRequestName.Text = CVeLanguages.UserPasswordAuthenticationFormNameLabel;
            lblPasswordRequestCompany.Text = CVeLanguages.UserPasswordAuthenticationFormCompanyLabel;
            lblPasswordRequestDeviceID.Text = CVeLanguages.UserPasswordAuthenticationFormDeviceIDLabel;
            lblPasswordRequestPhoneNumber.Text = CVeLanguages.UserPasswordAuthenticationFormPhoneNumberLabel;
            lblPasswordRequestEmail.Text = CVeLanguages.UserPasswordAuthenticationFormEmailLabel;
            btnPasswordRequestCancel.Text = CVeLanguages.UserPasswordAuthenticationFormCancelButtonLabel;
            btnPasswordRequestSend.Text = CVeLanguages.UserPasswordAuthenticationFormSendButtonLabel;

        } // end of constructor PasswordRequestForm

        /// <summary>
        /// Shared by all five boxes: stores every field and enables Send only when each box holds
        /// text and the e-mail address has a valid format.
        /// </summary>
        private void tbPasswordRequest_TextChanged(object sender, EventArgs e)
        {
            m_strPasswordRequestName = tbPasswordRequestName.Text.Trim();
            m_strCompany = tbPasswordRequestCompany.Text.Trim();
            m_strDeviceID = tbPasswordRequestDeviceID.Text.Trim();
            m_strPhoneNumber = tbPasswordRequestPhoneNumber.Text.Trim();
            m_strEmail = tbPasswordRequestEmail.Text.Trim();

            btnPasswordRequestSend.Enabled = (m_strPasswordRequestName != string.Empty) &&
                                             (m_strCompany != string.Empty) &&
                                             (m_strDeviceID != string.Empty) &&
                                             (m_strPhoneNumber != string.Empty) &&
                                             (m_strEmail != string.Empty) &&
                                             excelInterface.IsValidEmailStringFormat(m_strEmail);

        } // end of private void tbPasswordRequest_TextChanged(object sender, EventArgs e)

    } // end of public partial class PasswordRequestForm : Form
} // end of namespace VisualStudio2010CVeOnDemand
