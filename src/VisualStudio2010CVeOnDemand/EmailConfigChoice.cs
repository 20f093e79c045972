using System;
using System.Drawing;
using System.Windows.Forms;

namespace VisualStudio2010CVeOnDemand
{
    /// <summary>
    /// Tells the user that no e-mail service answers and offers to exit the program or to
    /// configure the local e-mail client. The caller sets m_strText, calls UpdateGUI, and after
    /// the dialog reads m_bExitOnDemand and m_bConfigure; both stay false if it is closed otherwise.
    /// </summary>
    public partial class EmailConfigChoice : Form
    {
        public string m_strText = string.Empty;
        public bool m_bExitOnDemand = false;
        public bool m_bConfigure = false;

        Color panelBackColor = Color.FromArgb(213, 214, 209);

        public EmailConfigChoice()
        {
            InitializeComponent();

            BackColor = panelBackColor;

            Text = CVeLanguages.EmailConfigAlertFormTitle;
            btnEmailConfigChoiceExit.Text = CVeLanguages.EmailConfigAlertFormExitButtonlabel;
            btnEmailConfigChoiceConfigure.Text = CVeLanguages.EmailConfigAlertFormConfigButtonLabel;

        } // end of constructor EmailConfigChoice

        /// <summary>
        /// Shows m_strText on the form.
        /// </summary>
        public void UpdateGUI()
        {
            lblEmailConfigChoiceMsg.Text = m_strText;
        }

        private void btnEmailConfigChoiceExit_Click(object sender, EventArgs e)
        {
            m_bExitOnDemand = true;
        }

        private void btnEmailConfigChoiceConfigure_Click(object sender, EventArgs e)
        {
            m_bConfigure = true;
        }

    } // end of public partial class EmailConfigChoice : Form
} // end of namespace VisualStudio2010CVeOnDemand
