using System;
using System.Drawing;
using System.Windows.Forms;

namespace VisualStudio2010CVeOnDemand
{
    /// <summary>
    /// Warns before a report is generated while some mould data fields are not yet stored in the
    /// device. Continue closes it with DialogResult.OK, Cancel with DialogResult.Cancel, which
    /// returns the user to editing.
    /// </summary>
    public partial class MoldDataLockWarningForm : Form
    {
        Color panelBackColor = Color.FromArgb(213, 214, 209);

        public MoldDataLockWarningForm()
        {
            InitializeComponent();

            BackColor = panelBackColor;

            Text = CVeLanguages.CVeInitializationFormTitle;
            lblMoldDataLockWarningMsg.Text = CVeLanguages.CVeInitializationFormTopLineHelp;
            btnMoldDataLockWarningCancel.Text = CVeLanguages.CVeInitializationFormCancelButtonLabel;
            btnMoldDataLockWarningContinue.Text = CVeLanguages.CVeInitializationFormContinueButtonLabel;

        } // end of constructor MoldDataLockWarningForm

    } // end of public partial class MoldDataLockWarningForm : Form
} // end of namespace VisualStudio2010CVeOnDemand
