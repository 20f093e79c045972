using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace VisualStudio2010CVeOnDemand
{
    /// <summary>
    /// Asks for the starting cycle count of a device whose custom block failed its checksum.
    /// The caller sets m_lStartingCycleCount, calls PrepopulateTextBox, and after OK reads the
    /// entered count back from m_lStartingCycleCount.
    /// </summary>
    public partial class StartCycleCountFrm : Form
    {
        public long m_lStartingCycleCount = 0;

        Color panelBackColor = Color.FromArgb(213, 214, 209);

        public StartCycleCountFrm()
        {
            InitializeComponent();

            BackColor = panelBackColor;

            Text = CVeLanguages.StartingCycleCountFormTitle;
            lblStartCycleCountMsg.Text = CVeLanguages.StartingCycleCountFormTopLineHelpText;
            lblStartCycleCountEnterCount.Text = CVeLanguages.StartingCycleCountEnterCountLabel;
            btnStartCycleCountEnter.Text = CVeLanguages.StartingCycleCountEnterButtonLabel;
            btnStartCycleCountCancel.Text = CVeLanguages.StartingCycleCountCancelButtonLabel;

        } // end of constructor StartCycleCountFrm

        /// <summary>
        /// Shows the current m_lStartingCycleCount in the box.
        /// </summary>
        public void PrepopulateTextBox()
        {
            tbStartCycleCount.Text = m_lStartingCycleCount.ToString();
        }

        /// <summary>
        /// Enter is enabled only while the box holds a whole number of digits, which is then kept
        /// in m_lStartingCycleCount.
        /// </summary>
        private void tbStartCycleCount_TextChanged(object sender, EventArgs e)
        {
            long lCount = 0;

            btnStartCycleCountEnter.Enabled = long.TryParse(tbStartCycleCount.Text.Trim(), NumberStyles.None, CultureInfo.InvariantCulture, out lCount);
            if (btnStartCycleCountEnter.Enabled)
            {
                m_lStartingCycleCount = lCount;
            }

        } // end of private void tbStartCycleCount_TextChanged(object sender, EventArgs e)

    } // end of public partial class StartCycleCountFrm : Form
} // end of namespace VisualStudio2010CVeOnDemand
