namespace VisualStudio2010CVeOnDemand
{
    partial class HomeGrownMessageBox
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
            this.rtbPanelMessage = new System.Windows.Forms.RichTextBox();
            this.btnHomeGrownMessageBoxOK = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // rtbPanelMessage
            // 
            this.rtbPanelMessage.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.rtbPanelMessage.Location = new System.Drawing.Point(12, 12);
            this.rtbPanelMessage.Name = "rtbPanelMessage";
            this.rtbPanelMessage.ReadOnly = true;
            this.rtbPanelMessage.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.Vertical;
            this.rtbPanelMessage.Size = new System.Drawing.Size(520, 220);
            this.rtbPanelMessage.TabIndex = 1;
            this.rtbPanelMessage.TabStop = false;
            this.rtbPanelMessage.Text = "";
            // 
            // btnHomeGrownMessageBoxOK
            // 
            this.btnHomeGrownMessageBoxOK.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnHomeGrownMessageBoxOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnHomeGrownMessageBoxOK.Location = new System.Drawing.Point(392, 244);
            this.btnHomeGrownMessageBoxOK.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.btnHomeGrownMessageBoxOK.Name = "btnHomeGrownMessageBoxOK";
            this.btnHomeGrownMessageBoxOK.Size = new System.Drawing.Size(140, 34);
            this.btnHomeGrownMessageBoxOK.TabIndex = 0;
            this.btnHomeGrownMessageBoxOK.Text = "OK";
            this.btnHomeGrownMessageBoxOK.UseVisualStyleBackColor = true;
            // 
            // HomeGrownMessageBox
            // 
            this.AcceptButton = this.btnHomeGrownMessageBoxOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(544, 290);
            this.Controls.Add(this.btnHomeGrownMessageBoxOK);
            this.Controls.Add(this.rtbPanelMessage);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Margin = new System.Windows.Forms.Padding(4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "HomeGrownMessageBox";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Message";
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.RichTextBox rtbPanelMessage;
        private System.Windows.Forms.Button btnHomeGrownMessageBoxOK;
    }
}
