using System;
using System.Drawing;
using System.Windows.Forms;

using Excel2007Interface;

namespace VisualStudio2010CVeOnDemand
{
    /// <summary>
    /// Asks for the details that go into the unlock request e-mail. Send closes it with
    /// DialogResult.OK; the additional information is optional.
    /// </summary>
    public partial class UnlockRequestForm : Form
    {
        /// <summary>
        /// These public fields are what the caller reads after the dialog closes, each the
        /// trimmed text of its box.
        /// </summary>
        public string m_strUserName = string.Empty;
        public string m_strCompany = string.Empty;
        public string m_strDeviceID = string.Empty;
        public string m_strPhoneNumber = string.Empty;
        public string m_strEmailAddress = string.Empty;
        public string m_strAdditionalInfo = string.Empty;

        /// <summary>
        /// This instance is used only for the e-mail format check.
        /// </summary>
        Excel2007InterfaceClass excelInterface = new Excel2007InterfaceClass();

        Color panelBackColor = Color.FromArgb(213, 214, 209);

        public UnlockRequestForm()
        {
            InitializeComponent();

            BackColor = panelBackColor;

            Text = CVeLanguages.UnlockRequestFormTitle;
            lblUnlockRequestMsg.Text = CVeLanguages.UnlockRequestFormTopLineHelp;
            lblUnlockRequestUserName.Text = CVeLanguages.UnlockRequestFormNameLabel;
            lblUnlockRequestCompany.Text = CVeLanguages.UnlockRequestFormCompanyLabel;
            lblUnlockRequestDeviceID.Text = CVeLanguages.UnlockRequestFormDeviceIDLabel;
            lblUnlockRequestPhoneNumber.Text = CVeLanguages.UnlockRequestFormPhoneNumberLabel;
            lblUnlockRequestEmailAddress.Text = CVeLanguages.UnlockRequestFormEmailLabel;
            lblUnlockRequestAdditionalInfo.Text = CVeLanguages.UnlockRequestFormAdditionalInfoLabel;
            btnUnlockRequestCancel.Text = CVeLanguages.UnlockRequestFormCancelButtonLabel;
            btnUnlockRequestSend.Text = CVeLanguages.UnlockRequestFormSendButtonLabel;

        } // end of constructor UnlockRequestForm

        /// <summary>
        /// Shared by all six boxes: stores every field and enables Send only when the five
        /// required boxes hold text and the e-mail address has a valid format.
        /// </summary>
        private void tbUnlockRequest_TextChanged(object sender, EventArgs e)
        {
            m_strUserName = tbUnlockRequestUserName.Text.Trim();
            m_strCompany = tbUnlockRequestCompany.Text.Trim();
            m_strDeviceID = tbUnlockRequestDeviceID.Text.Trim();
            m_strPhoneNumber = tbUnlockRequestPhoneNumber.Text.Trim();
            m_strEmailAddress = tbUnlockRequestEmailAddress.Text.Trim();
            m_strAdditionalInfo = rtbUnlockRequestAdditionalInfo.Text.Trim();

            btnUnlockRequestSend.Enabled = (m_strUserName != string.Empty) &&
                                           (m_strCompany != string.Empty) &&
                                           (m_strDeviceID != string.Empty) &&
                                           (m_strPhoneNumber != string.Empty) &&
                                           (m_strEmailAddress != string.Empty) &&
                                           excelInterface.IsValidEmailStringFormat(m_strEmailAddress);

        } // end of private void tbUnlockRequest_TextChanged(object sender, EventArgs e)

    } // end of public partial class UnlockRequestForm : Form
} // end of namespace VisualStudio2010CVeOnDemand
