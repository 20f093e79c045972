using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.IO.Ports;

namespace VisualStudio2010CVeOnDemand
{
    public partial class FileCabinetGUI : Form
    {
        private string m_strTitle = string.Empty;
        private string m_strViewButtonText = string.Empty;
        private string m_strEmailButtonText = string.Empty;
        private string m_strFilePath = string.Empty;
        private string m_strEmail = string.Empty;
        /// <summary>
        /// Defaults to a report list. A caller sets it to false to ask for a summary list.
        /// </summary>
        private bool m_bReportList = true;
        private bool m_bViewButtonClicked = false;
        /// <summary>
        /// No initialiser, so it is false until EmailAvailableFlag is set, and the address box
        /// stays disabled after UpdateGUI.
        /// </summary>
        private bool m_bEmailAvailable;
        Color panelBackColor = Color.FromArgb(213, 214, 209);
        private string m_strSelectedFile = string.Empty;
        List<FileInfo> lstFiles = new List<FileInfo>();


        /// <summary>
        /// Designer text is replaced by the translated label once InitializeComponent has run.
        /// </summary>
        public FileCabinetGUI()
        {
            InitializeComponent();
            this.BackColor = panelBackColor;

            // Translations
            lblFileCabinetEmailAddress.Text = CVeLanguages.FileCabinetEmailAddressLabel;
        }

        /// Function to update the GUI text
        public void UpdateGUI()
        {
            this.Text = m_strTitle;
            btnFileCabinetViewPrint.Text = m_strViewButtonText;
            btnFileCabinetEmail.Text = m_strEmailButtonText;
            // Setting Text fires TextChanged, which re-trims m_strEmail and enables or disables
            // the email button to match.
            tbFileCabinetEmailAddress.Text = m_strEmail;
            tbFileCabinetEmailAddress.Enabled = m_bEmailAvailable;
        }

        /// Properties
        /// Title for the GUI
        public string WindowTitle
        {
            get { return m_strTitle; }
            set { m_strTitle = value; }
        }

        /// The text for the view/print button
        public string ViewButtonText
        {
            get { return m_strViewButtonText; }
            set { m_strViewButtonText = value; }
        }

        /// The boolean value indicates if a report list or a summary list is requested
        public bool ReportListRequest
        {
            get { return m_bReportList; }
            set { m_bReportList = value; }
        }

        /// The text for the email button
        public string EmailButtonText
        {
            get { return m_strEmailButtonText; }
            set { m_strEmailButtonText = value; }
        }

        /// The Path to the XML list of files in the file cabinet
        public string FilePath
        {
            get { return m_strFilePath; }
            set { m_strFilePath = value; }
        }

        /// The EmailAddress
        public string EmailAddress
        {
            get { return m_strEmail; }
            set { m_strEmail = value; }
        }

        /// Selected File
        public string SelectedFile
        {
            // Read-only and never assigned in this class, so it stays empty here.
            get { return m_strSelectedFile; }
        }

        /// The View button clicked value, if false then Email Button Clicked
        public bool ViewButtonClicked
        {
            get { return m_bViewButtonClicked; }
        }

        /// Email available flag, true / false
        public bool EmailAvailableFlag
        {
            set { m_bEmailAvailable = value; }
        }

        /// Button Clicks
        private void btnFileCabinetViewPrint_Click(object sender, EventArgs e)
        {
            // Both buttons return DialogResult.OK, so after ShowDialog this flag is the only way
            // to tell which one was pressed.
            m_bViewButtonClicked = true;
        }

        private void btnFileCabinetEmail_Click(object sender, EventArgs e)
        {
            m_bViewButtonClicked = false;
        }

        /// Email Address Text Changed
        private void tbFileCabinetEmailAddress_TextChanged(object sender, EventArgs e)
        {
            // The address is kept trimmed. An address made only of spaces counts as empty and
            // leaves the email button disabled.
            m_strEmail = tbFileCabinetEmailAddress.Text.Trim();
            if(m_strEmail != string.Empty)
            {
                btnFileCabinetEmail.Enabled = true;
            }
            else 
            {
               btnFileCabinetEmail.Enabled = false;
            }
        }
    }
}
