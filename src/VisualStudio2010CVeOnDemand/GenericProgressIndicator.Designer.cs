namespace VisualStudio2010CVeOnDemand
{
    partial class GenericProgressIndicator
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.progBarProgressIndicator = new System.Windows.Forms.ProgressBar();
            this.btnProgressPanelCancel = new System.Windows.Forms.Button();
            this.rtbStatus = new System.Windows.Forms.RichTextBox();
            this.SuspendLayout();
            // 
            // progBarProgressIndicator
            // 
            this.progBarProgressIndicator.Location = new System.Drawing.Point(12, 78);
            this.progBarProgressIndicator.Name = "progBarProgressIndicator";
            this.progBarProgressIndicator.Size = new System.Drawing.Size(403, 23);
            this.progBarProgressIndicator.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            this.progBarProgressIndicator.TabIndex = 0;
            // 
            // btnProgressPanelCancel
            // 
            this.btnProgressPanelCancel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnProgressPanelCancel.Location = new System.Drawing.Point(171, 107);
            this.btnProgressPanelCancel.Name = "btnProgressPanelCancel";
            this.btnProgressPanelCancel.Size = new System.Drawing.Size(75, 23);
            this.btnProgressPanelCancel.TabIndex = 2;
            this.btnProgressPanelCancel.Text = "Cancel";
            this.btnProgressPanelCancel.UseVisualStyleBackColor = true;
            this.btnProgressPanelCancel.Click += new System.EventHandler(this.btnProgressPanelCancel_Click);
            // 
            // rtbStatus
            // 
            this.rtbStatus.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.rtbStatus.Location = new System.Drawing.Point(12, 21);
            this.rtbStatus.Name = "rtbStatus";
            this.rtbStatus.Size = new System.Drawing.Size(403, 51);
            this.rtbStatus.TabIndex = 3;
            this.rtbStatus.Text = "";
            this.rtbStatus.MouseDown += new System.Windows.Forms.MouseEventHandler(this.rtbStatus_MouseDown);
            // 
            // GenericProgressIndicator
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(427, 132);
            this.Controls.Add(this.rtbStatus);
            this.Controls.Add(this.btnProgressPanelCancel);
            this.Controls.Add(this.progBarProgressIndicator);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "GenericProgressIndicator";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Email Server Test";
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ProgressBar progBarProgressIndicator;
        private System.Windows.Forms.Button btnProgressPanelCancel;
        private System.Windows.Forms.RichTextBox rtbStatus;
    }
}
