using System;
using System.Drawing;
using System.Windows.Forms;

namespace VisualStudio2010CVeOnDemand
{
    /// <summary>
    /// This form shows a progress bar and a progress state string.
    /// 
    /// Sep 24 2009
    /// </summary>
    public partial class GenericProgressIndicator : Form
    {
        public string m_strMessage = string.Empty;
        public int m_iProgValue;

        private System.Drawing.Color panelBackColor = System.Drawing.Color.FromArgb(213, 214, 209);

        /// <summary>
        /// Creates the progress form and applies the panel background color.
        /// 
        /// Revised Apr 07 2010: syntax is cleaned up.
        /// Revised Apr 30 2010: requirements ask for a simple progress bar that displays general progress and a status message string. 
        /// </summary>
        public GenericProgressIndicator()
        {
            InitializeComponent();
            this.BackColor = panelBackColor;
            rtbStatus.BackColor = panelBackColor; 
        }

        /// <summary>
        /// This function shows the current status message and progress value.
        /// </summary>
        public void UpdateGUI()
        {
            // Skips the update once the form is disposed, so a late caller doesn't touch a dead
            // control.
            if (!rtbStatus.IsDisposed)
            {
                rtbStatus.Clear();
                rtbStatus.AppendText(m_strMessage);
                // The designer leaves Minimum and Maximum at 0 and 100. A value outside that range
                // makes ProgressBar throw ArgumentOutOfRangeException.
                progBarProgressIndicator.Value = m_iProgValue;
                rtbStatus.Update();
            }
        }

        /// <summary>
        /// This function is called when the button cancel is chosen. 
        /// It only hides the form.
        /// </summary>
        private void btnProgressPanelCancel_Click(object sender, EventArgs e)
        {
            // The form is only hidden, not closed, so UpdateGUI keeps working after Cancel.
            this.Visible = false;
        }

        /// <summary>
        /// This event handler moves the focus from the status text to the cancel button.
        /// </summary>
        private void rtbStatus_MouseDown(object sender, MouseEventArgs e)
        {
            // Moving focus off the status box keeps the caret out of the read-only message area.
            btnProgressPanelCancel.Focus();
        }
    }
}
