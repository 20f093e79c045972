namespace VisualStudio2010CVeOnDemand
{
    partial class ReportGenerationAndStoredConfirmationFrm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.tbReportGenerationConfirmed = new System.Windows.Forms.TextBox();
            this.btnReportGeneratedContinue = new System.Windows.Forms.Button();
            this.btnReportGeneratedOpenRpt = new System.Windows.Forms.Button();
            this.lblReportStatus = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // tbReportGenerationConfirmed
            // 
            this.tbReportGenerationConfirmed.Cursor = System.Windows.Forms.Cursors.Default;
            this.tbReportGenerationConfirmed.Location = new System.Drawing.Point(12, 35);
            this.tbReportGenerationConfirmed.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.tbReportGenerationConfirmed.Name = "tbReportGenerationConfirmed";
            this.tbReportGenerationConfirmed.ReadOnly = true;
            this.tbReportGenerationConfirmed.Size = new System.Drawing.Size(408, 22);
            this.tbReportGenerationConfirmed.TabIndex = 2;
            // 
            // btnReportGeneratedContinue
            // 
            this.btnReportGeneratedContinue.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnReportGeneratedContinue.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnReportGeneratedContinue.Location = new System.Drawing.Point(294, 69);
            this.btnReportGeneratedContinue.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.btnReportGeneratedContinue.Name = "btnReportGeneratedContinue";
            this.btnReportGeneratedContinue.Size = new System.Drawing.Size(125, 29);
            this.btnReportGeneratedContinue.TabIndex = 3;
            this.btnReportGeneratedContinue.Text = "Continue";
            this.btnReportGeneratedContinue.UseVisualStyleBackColor = true;
            // 
            // btnReportGeneratedOpenRpt
            // 
            this.btnReportGeneratedOpenRpt.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnReportGeneratedOpenRpt.DialogResult = System.Windows.Forms.DialogResult.Ignore;
            this.btnReportGeneratedOpenRpt.Location = new System.Drawing.Point(12, 69);
            this.btnReportGeneratedOpenRpt.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.btnReportGeneratedOpenRpt.Name = "btnReportGeneratedOpenRpt";
            this.btnReportGeneratedOpenRpt.Size = new System.Drawing.Size(125, 29);
            this.btnReportGeneratedOpenRpt.TabIndex = 4;
            this.btnReportGeneratedOpenRpt.Text = "Open Report";
            this.btnReportGeneratedOpenRpt.UseVisualStyleBackColor = true;
            this.btnReportGeneratedOpenRpt.Click += new System.EventHandler(this.btnReportGeneratedOpenRpt_Click);
            // 
            // lblReportStatus
            // 
            this.lblReportStatus.AutoSize = true;
            this.lblReportStatus.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblReportStatus.Location = new System.Drawing.Point(8, 9);
            this.lblReportStatus.Name = "lblReportStatus";
            this.lblReportStatus.Size = new System.Drawing.Size(225, 20);
            this.lblReportStatus.TabIndex = 5;
            this.lblReportStatus.Text = "Report complete and stored at";
            // 
            // ReportGenerationAndStoredConfirmationFrm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(428, 111);
            this.Controls.Add(this.lblReportStatus);
            this.Controls.Add(this.btnReportGeneratedOpenRpt);
            this.Controls.Add(this.btnReportGeneratedContinue);
            this.Controls.Add(this.tbReportGenerationConfirmed);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "ReportGenerationAndStoredConfirmationFrm";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Report Status";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ReportGenerationAndStoredConfirmationFrm_FormClosing);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.TextBox tbReportGenerationConfirmed;
        private System.Windows.Forms.Button btnReportGeneratedContinue;
        private System.Windows.Forms.Button btnReportGeneratedOpenRpt;
        private System.Windows.Forms.Label lblReportStatus;
    }
}
