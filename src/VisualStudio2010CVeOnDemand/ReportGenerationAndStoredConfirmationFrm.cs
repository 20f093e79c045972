/*
 * Shows a dialog confirming where a generated report or data file was stored, and lets the user
 * open the report. The public fields are read by UpdateGUI and the click handler, so they must be
 * set before either runs. The Open Report button carries DialogResult.Ignore; FormClosing cancels
 * that result, so the dialog stays up after the viewer launches. The Continue button returns OK,
 * which closes the dialog.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace VisualStudio2010CVeOnDemand
{
    public partial class ReportGenerationAndStoredConfirmationFrm : Form
    {
        public string m_strStoredPath = string.Empty;
        public string m_strReportName = string.Empty;
        /// <summary>
        /// Chooses how Open Report launches the file. "Excel 2007" or "Excel 2010" means a PDF
        /// report, "Unrecognized Version" does nothing, and any other value means an Excel
        /// workbook.
        /// </summary>
        public string m_strExcelVersionString = string.Empty;

        private Color panelBackColor = Color.FromArgb(213, 214, 209);

        public ReportGenerationAndStoredConfirmationFrm()
        {
            InitializeComponent();
            this.Text = CVeLanguages.ReportStatusFormTitle;
            lblReportStatus.Text = CVeLanguages.ReportStatusFormReportPathLabel;
            btnReportGeneratedContinue.Text = CVeLanguages.ReportStatusFormContinueButtonLabel;
            btnReportGeneratedOpenRpt.Text = CVeLanguages.ReportStatusFormOpenReportButtonLabel;
            this.BackColor = panelBackColor;
        }

        /// <summary>
        /// Without this cancel, clicking Open Report would close the dialog, because that button's
        /// DialogResult is Ignore.
        /// </summary>
        private void ReportGenerationAndStoredConfirmationFrm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (this.DialogResult == DialogResult.Ignore)
                e.Cancel = true;
        }

        /// <summary>
        /// An existing file whose extension contains "enc" is stored data, not a viewable report.
        /// For such a file, opening is disabled and the localized label is replaced with fixed
        /// English text.
        /// </summary>
        public void UpdateGUI()
        {
            tbReportGenerationConfirmed.Text = m_strReportName;
            try
            {
                // FileInfo throws on an empty or malformed path, and the catch turns that into an
                // error box.
                System.IO.FileInfo myFile = new System.IO.FileInfo(m_strReportName);
                if (myFile.Exists)
                {
                    if (myFile.Extension.Contains("enc"))
                    {
                        btnReportGeneratedOpenRpt.Enabled = false;
                        lblReportStatus.Text = "Data Stored At";
                    }
                }
            }
            catch (System.Exception)
            {

                MessageBox.Show("Error attempting to identify: " + m_strReportName + " as a file", "File Identification Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void btnReportGeneratedOpenRpt_Click(object sender, EventArgs e)
        {
            if (m_strExcelVersionString == "Excel 2007" || m_strExcelVersionString == "Excel 2010")
            {
                if (!m_strReportName.Contains(".pdf"))
                {
                    MessageBox.Show("Not an pdf report", "File Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                try
                {
                    System.Diagnostics.Process pdfOpen = new System.Diagnostics.Process();
                    pdfOpen.StartInfo.FileName = "AcroRd32.exe";
                    // Quoting the path keeps a name that contains spaces as a single argument.
                    pdfOpen.StartInfo.Arguments = "\"" + m_strReportName + "\"";
                    pdfOpen.Start();
                    // Dispose releases only this Process object; the started viewer keeps running.
                    pdfOpen.Dispose();
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, "Process Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
            }
            else if (m_strExcelVersionString != "Unrecognized Version")
            {
                // The substring test also accepts ".xlsx" names.
                if (!m_strReportName.Contains(".xls"))
                {
                    MessageBox.Show(m_strReportName + " is Not an excel report", "File Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                try
                {
                    System.Diagnostics.Process excelOpen = new System.Diagnostics.Process();
                    excelOpen.StartInfo.FileName = "excel.exe";
                    excelOpen.StartInfo.Arguments = "\"" + m_strReportName + "\"";
                    excelOpen.Start();
                    excelOpen.Dispose();
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, "Process Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
            }
        }
    }
}
