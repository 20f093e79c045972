/*
 * Offers a choice between two buttons, "Create Report" and "Query Mode", and records which one was
 * clicked. The designer sets DialogResult.OK on both buttons, so either click closes the dialog.
 * The caller then reads CreateReportButtonSelected, which is false until the Create Report button
 * is clicked.
 */
using System;
using System.Windows.Forms;

namespace VisualStudio2010CVeOnDemand
{
    public partial class QueryModeSelection : Form
    {
        #region Constructor
        public QueryModeSelection()
        {
            InitializeComponent();
        }
        #endregion Constructor

        #region Properties
        public bool CreateReportButtonSelected { get { return m_bCreateReportButtonClicked;} }
        #endregion Properties

        #region Private Methods
        private void btnQueryModeCreateReport_Click(object sender, EventArgs e)
        {
            m_bCreateReportButtonClicked = true;
        }
        private void btnQueryModeQM_Click(object sender, EventArgs e)
        {
            m_bCreateReportButtonClicked = false;
        }
        #endregion Private Methods

        #region Private Data Members 
        bool m_bCreateReportButtonClicked;
        #endregion Private Data Members
    }
}
