namespace VisualStudio2010CVeOnDemand
{
    partial class StartCycleCountFrm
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
            this.tbStartCycleCount = new System.Windows.Forms.TextBox();
            this.btnStartCycleCountEnter = new System.Windows.Forms.Button();
            this.btnStartCycleCountCancel = new System.Windows.Forms.Button();
            this.lblStartCycleCountMsg = new System.Windows.Forms.Label();
            this.lblStartCycleCountEnterCount = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // tbStartCycleCount
            // 
            this.tbStartCycleCount.Location = new System.Drawing.Point(217, 63);
            this.tbStartCycleCount.Margin = new System.Windows.Forms.Padding(4);
            this.tbStartCycleCount.Name = "tbStartCycleCount";
            this.tbStartCycleCount.Size = new System.Drawing.Size(195, 22);
            this.tbStartCycleCount.TabIndex = 0;
            this.tbStartCycleCount.TextChanged += new System.EventHandler(this.tbStartCycleCount_TextChanged);
            // 
            // btnStartCycleCountEnter
            // 
            this.btnStartCycleCountEnter.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnStartCycleCountEnter.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnStartCycleCountEnter.Enabled = false;
            this.btnStartCycleCountEnter.Location = new System.Drawing.Point(272, 105);
            this.btnStartCycleCountEnter.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.btnStartCycleCountEnter.Name = "btnStartCycleCountEnter";
            this.btnStartCycleCountEnter.Size = new System.Drawing.Size(140, 34);
            this.btnStartCycleCountEnter.TabIndex = 1;
            this.btnStartCycleCountEnter.Text = "Enter";
            this.btnStartCycleCountEnter.UseVisualStyleBackColor = true;
            // 
            // btnStartCycleCountCancel
            // 
            this.btnStartCycleCountCancel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnStartCycleCountCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnStartCycleCountCancel.Location = new System.Drawing.Point(12, 105);
            this.btnStartCycleCountCancel.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.btnStartCycleCountCancel.Name = "btnStartCycleCountCancel";
            this.btnStartCycleCountCancel.Size = new System.Drawing.Size(140, 34);
            this.btnStartCycleCountCancel.TabIndex = 2;
            this.btnStartCycleCountCancel.Text = "Cancel";
            this.btnStartCycleCountCancel.UseVisualStyleBackColor = true;
            // 
            // lblStartCycleCountMsg
            // 
            this.lblStartCycleCountMsg.Location = new System.Drawing.Point(12, 10);
            this.lblStartCycleCountMsg.Name = "lblStartCycleCountMsg";
            this.lblStartCycleCountMsg.Size = new System.Drawing.Size(400, 46);
            this.lblStartCycleCountMsg.TabIndex = 3;
            this.lblStartCycleCountMsg.Text = "TBD";
            // 
            // lblStartCycleCountEnterCount
            // 
            this.lblStartCycleCountEnterCount.Location = new System.Drawing.Point(12, 63);
            this.lblStartCycleCountEnterCount.Name = "lblStartCycleCountEnterCount";
            this.lblStartCycleCountEnterCount.Size = new System.Drawing.Size(198, 22);
            this.lblStartCycleCountEnterCount.TabIndex = 4;
            this.lblStartCycleCountEnterCount.Text = "TBD";
            this.lblStartCycleCountEnterCount.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // StartCycleCountFrm
            // 
            this.AcceptButton = this.btnStartCycleCountEnter;
            this.CancelButton = this.btnStartCycleCountCancel;
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(424, 151);
            this.Controls.Add(this.lblStartCycleCountEnterCount);
            this.Controls.Add(this.lblStartCycleCountMsg);
            this.Controls.Add(this.btnStartCycleCountCancel);
            this.Controls.Add(this.btnStartCycleCountEnter);
            this.Controls.Add(this.tbStartCycleCount);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Margin = new System.Windows.Forms.Padding(4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "StartCycleCountFrm";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Starting Cycle Count";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TextBox tbStartCycleCount;
        private System.Windows.Forms.Button btnStartCycleCountEnter;
        private System.Windows.Forms.Button btnStartCycleCountCancel;
        private System.Windows.Forms.Label lblStartCycleCountMsg;
        private System.Windows.Forms.Label lblStartCycleCountEnterCount;
    }
}
