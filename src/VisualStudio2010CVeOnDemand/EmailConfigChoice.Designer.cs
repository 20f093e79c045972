namespace VisualStudio2010CVeOnDemand
{
    partial class EmailConfigChoice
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
            this.btnEmailConfigChoiceConfigure = new System.Windows.Forms.Button();
            this.btnEmailConfigChoiceExit = new System.Windows.Forms.Button();
            this.lblEmailConfigChoiceMsg = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // btnEmailConfigChoiceConfigure
            // 
            this.btnEmailConfigChoiceConfigure.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnEmailConfigChoiceConfigure.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnEmailConfigChoiceConfigure.Location = new System.Drawing.Point(332, 220);
            this.btnEmailConfigChoiceConfigure.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.btnEmailConfigChoiceConfigure.Name = "btnEmailConfigChoiceConfigure";
            this.btnEmailConfigChoiceConfigure.Size = new System.Drawing.Size(140, 34);
            this.btnEmailConfigChoiceConfigure.TabIndex = 0;
            this.btnEmailConfigChoiceConfigure.Text = "Configure";
            this.btnEmailConfigChoiceConfigure.UseVisualStyleBackColor = true;
            this.btnEmailConfigChoiceConfigure.Click += new System.EventHandler(this.btnEmailConfigChoiceConfigure_Click);
            // 
            // btnEmailConfigChoiceExit
            // 
            this.btnEmailConfigChoiceExit.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnEmailConfigChoiceExit.DialogResult = System.Windows.Forms.DialogResult.Abort;
            this.btnEmailConfigChoiceExit.Location = new System.Drawing.Point(12, 220);
            this.btnEmailConfigChoiceExit.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.btnEmailConfigChoiceExit.Name = "btnEmailConfigChoiceExit";
            this.btnEmailConfigChoiceExit.Size = new System.Drawing.Size(140, 34);
            this.btnEmailConfigChoiceExit.TabIndex = 1;
            this.btnEmailConfigChoiceExit.Text = "Exit";
            this.btnEmailConfigChoiceExit.UseVisualStyleBackColor = true;
            this.btnEmailConfigChoiceExit.Click += new System.EventHandler(this.btnEmailConfigChoiceExit_Click);
            // 
            // lblEmailConfigChoiceMsg
            // 
            this.lblEmailConfigChoiceMsg.Location = new System.Drawing.Point(12, 10);
            this.lblEmailConfigChoiceMsg.Name = "lblEmailConfigChoiceMsg";
            this.lblEmailConfigChoiceMsg.Size = new System.Drawing.Size(460, 200);
            this.lblEmailConfigChoiceMsg.TabIndex = 2;
            this.lblEmailConfigChoiceMsg.Text = "TBD";
            // 
            // EmailConfigChoice
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(484, 266);
            this.Controls.Add(this.lblEmailConfigChoiceMsg);
            this.Controls.Add(this.btnEmailConfigChoiceExit);
            this.Controls.Add(this.btnEmailConfigChoiceConfigure);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Margin = new System.Windows.Forms.Padding(4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "EmailConfigChoice";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "E-mail Configuration";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button btnEmailConfigChoiceConfigure;
        private System.Windows.Forms.Button btnEmailConfigChoiceExit;
        private System.Windows.Forms.Label lblEmailConfigChoiceMsg;
    }
}
