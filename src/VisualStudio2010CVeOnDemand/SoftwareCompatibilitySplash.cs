using System;
using System.Drawing;
using System.Windows.Forms;

namespace VisualStudio2010CVeOnDemand
{
    /// <summary>
    /// A modeless notice without buttons; the caller shows it for a moment and closes it.
    /// </summary>
    public partial class SoftwareCompatibilitySplash : Form
    {
        Color panelBackColor = Color.FromArgb(213, 214, 209);

        public SoftwareCompatibilitySplash()
        {
            InitializeComponent();

            BackColor = panelBackColor;

            Text = CVeLanguages.SoftwareCompatibilitySplashFormTitle;
            lblSoftwareCompatibilityLine1.Text = CVeLanguages.SoftwareCompatibilitySplashFormLine1Text;
            lblSoftwareCompatibilityLine2.Text = CVeLanguages.SoftwareCompatibilitySplashFormLine2Text;

        } // end of constructor SoftwareCompatibilitySplash

    } // end of public partial class SoftwareCompatibilitySplash : Form
} // end of namespace VisualStudio2010CVeOnDemand
