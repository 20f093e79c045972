namespace VisualStudio2010CVeOnDemand
{
    partial class MoldDataLockWarningForm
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
            this.btnMoldDataLockWarningContinue = new System.Windows.Forms.Button();
            this.btnMoldDataLockWarningCancel = new System.Windows.Forms.Button();
            this.lblMoldDataLockWarningMsg = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // btnMoldDataLockWarningContinue
            // 
            this.btnMoldDataLockWarningContinue.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnMoldDataLockWarningContinue.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnMoldDataLockWarningContinue.Location = new System.Drawing.Point(272, 100);
            this.btnMoldDataLockWarningContinue.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.btnMoldDataLockWarningContinue.Name = "btnMoldDataLockWarningContinue";
            this.btnMoldDataLockWarningContinue.Size = new System.Drawing.Size(140, 34);
            this.btnMoldDataLockWarningContinue.TabIndex = 0;
            this.btnMoldDataLockWarningContinue.Text = "Continue";
            this.btnMoldDataLockWarningContinue.UseVisualStyleBackColor = true;
            // 
            // btnMoldDataLockWarningCancel
            // 
            this.btnMoldDataLockWarningCancel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnMoldDataLockWarningCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnMoldDataLockWarningCancel.Location = new System.Drawing.Point(12, 100);
            this.btnMoldDataLockWarningCancel.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.btnMoldDataLockWarningCancel.Name = "btnMoldDataLockWarningCancel";
            this.btnMoldDataLockWarningCancel.Size = new System.Drawing.Size(140, 34);
            this.btnMoldDataLockWarningCancel.TabIndex = 1;
            this.btnMoldDataLockWarningCancel.Text = "Cancel";
            this.btnMoldDataLockWarningCancel.UseVisualStyleBackColor = true;
            // 
            // lblMoldDataLockWarningMsg
            // 
            this.lblMoldDataLockWarningMsg.Location = new System.Drawing.Point(12, 10);
            this.lblMoldDataLockWarningMsg.Name = "lblMoldDataLockWarningMsg";
            this.lblMoldDataLockWarningMsg.Size = new System.Drawing.Size(400, 80);
            this.lblMoldDataLockWarningMsg.TabIndex = 2;
            this.lblMoldDataLockWarningMsg.Text = "TBD";
            // 
            // MoldDataLockWarningForm
            // 
            this.AcceptButton = this.btnMoldDataLockWarningContinue;
            this.CancelButton = this.btnMoldDataLockWarningCancel;
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(424, 146);
            this.Controls.Add(this.lblMoldDataLockWarningMsg);
            this.Controls.Add(this.btnMoldDataLockWarningCancel);
            this.Controls.Add(this.btnMoldDataLockWarningContinue);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Margin = new System.Windows.Forms.Padding(4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MoldDataLockWarningForm";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Mould Data";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button btnMoldDataLockWarningContinue;
        private System.Windows.Forms.Button btnMoldDataLockWarningCancel;
        private System.Windows.Forms.Label lblMoldDataLockWarningMsg;
    }
}
