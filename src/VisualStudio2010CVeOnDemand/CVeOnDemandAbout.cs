using System.Drawing;
using System.Windows.Forms;
using System.Diagnostics;


namespace VisualStudio2010CVeOnDemand
{
    public partial class CVeOnDemandAbout : Form
    {
        Color panelBackColor = Color.FromArgb(213, 214, 209);

        public CVeOnDemandAbout()
        {
            InitializeComponent();
            this.BackColor = panelBackColor;
        }

        /// <summary>
        /// No handler wired in the designer points at this method, so only pelnelinLink opens a site.
        /// </summary>
        private void eltedexlink_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            System.Diagnostics.Process.Start("www.partner.example");
        }

        private void pelnelinLink_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Process.Start hands the bare host name to the shell for it to open.
            System.Diagnostics.Process.Start("www.vendor.example");
        }
    }

}
