using System;
using System.Drawing;
using System.Windows.Forms;

namespace VisualStudio2010CVeOnDemand
{
    /// <summary>
    /// A message box for texts too long for MessageBox: the maintenance warnings of the Excel
    /// interface and the request status notes of the main form. Set PanelMessage and TitleString,
    /// then call UpdateGUI before ShowDialog.
    /// </summary>
    public partial class HomeGrownMessageBox : Form
    {
        #region Private Data Members
        private string m_strPanelMessage = string.Empty;
        private string m_strTitleString = string.Empty;

        private Color panelBackColor = Color.FromArgb(213, 214, 209);
        #endregion Private Data Members

        #region Constructor
        public HomeGrownMessageBox()
        {
            InitializeComponent();

            BackColor = panelBackColor;
            rtbPanelMessage.BackColor = panelBackColor;
            btnHomeGrownMessageBoxOK.Text = CVeLanguages.OKText;
        }
        #endregion Constructor

        #region Properties
        /// <summary>
        /// The message text; line breaks ("\n") are kept.
        /// </summary>
        public string PanelMessage
        {
            get { return m_strPanelMessage; }
            set { m_strPanelMessage = value; }
        }

        public string TitleString
        {
            get { return m_strTitleString; }
            set { m_strTitleString = value; }
        }
        #endregion Properties

        #region Public Methods
        /// <summary>
        /// Copies PanelMessage and TitleString onto the form.
        /// </summary>
        public void UpdateGUI()
        {
            Text = m_strTitleString;
            rtbPanelMessage.Text = m_strPanelMessage;
        }
        #endregion Public Methods

    } // end of public partial class HomeGrownMessageBox : Form
} // end of namespace VisualStudio2010CVeOnDemand
