namespace VisualStudio2010CVeOnDemand
{
    partial class HelpDeskRequestForm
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
            this.tbHelpDeskUserName = new System.Windows.Forms.TextBox();
            this.tbHelpDeskCompany = new System.Windows.Forms.TextBox();
            this.tbHelpDeskDeviceID = new System.Windows.Forms.TextBox();
            this.tbHelpDeskPhoneNumber = new System.Windows.Forms.TextBox();
            this.tbHelpDeskEmailAddress = new System.Windows.Forms.TextBox();
            this.rtbHelpDeskIssueDescription = new System.Windows.Forms.RichTextBox();
            this.btnRequestHelp = new System.Windows.Forms.Button();
            this.btnHelpDeskCancel = new System.Windows.Forms.Button();
            this.lblHelpDeskMsg = new System.Windows.Forms.TextBox();
            this.lblHelpDeskUserName = new System.Windows.Forms.TextBox();
            this.lblHelpDeskCompany = new System.Windows.Forms.TextBox();
            this.lblHelpDeskDeviceID = new System.Windows.Forms.TextBox();
            this.lblHelpDeskPhoneNumber = new System.Windows.Forms.TextBox();
            this.lblHelpDeskEmailAddress = new System.Windows.Forms.TextBox();
            this.lblHelpDeskIssueDescription = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // tbHelpDeskUserName
            // 
            this.tbHelpDeskUserName.Location = new System.Drawing.Point(217, 63);
            this.tbHelpDeskUserName.Margin = new System.Windows.Forms.Padding(4);
            this.tbHelpDeskUserName.Name = "tbHelpDeskUserName";
            this.tbHelpDeskUserName.Size = new System.Drawing.Size(258, 22);
            this.tbHelpDeskUserName.TabIndex = 0;
            this.tbHelpDeskUserName.TextChanged += new System.EventHandler(this.tbHelpDeskUserName_TextChanged);
            // 
            // tbHelpDeskCompany
            // 
            this.tbHelpDeskCompany.Location = new System.Drawing.Point(217, 99);
            this.tbHelpDeskCompany.Margin = new System.Windows.Forms.Padding(4);
            this.tbHelpDeskCompany.Name = "tbHelpDeskCompany";
            this.tbHelpDeskCompany.Size = new System.Drawing.Size(258, 22);
            this.tbHelpDeskCompany.TabIndex = 1;
            this.tbHelpDeskCompany.TextChanged += new System.EventHandler(this.tbHelpDeskCompany_TextChanged);
            // 
            // tbHelpDeskDeviceID
            // 
            this.tbHelpDeskDeviceID.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.tbHelpDeskDeviceID.Location = new System.Drawing.Point(217, 136);
            this.tbHelpDeskDeviceID.Margin = new System.Windows.Forms.Padding(4);
            this.tbHelpDeskDeviceID.Name = "tbHelpDeskDeviceID";
            this.tbHelpDeskDeviceID.Size = new System.Drawing.Size(258, 22);
            this.tbHelpDeskDeviceID.TabIndex = 2;
            this.tbHelpDeskDeviceID.TextChanged += new System.EventHandler(this.tbHelpDeskDeviceID_TextChanged);
            // 
            // tbHelpDeskPhoneNumber
            // 
            this.tbHelpDeskPhoneNumber.Location = new System.Drawing.Point(217, 173);
            this.tbHelpDeskPhoneNumber.Margin = new System.Windows.Forms.Padding(4);
            this.tbHelpDeskPhoneNumber.Name = "tbHelpDeskPhoneNumber";
            this.tbHelpDeskPhoneNumber.Size = new System.Drawing.Size(258, 22);
            this.tbHelpDeskPhoneNumber.TabIndex = 3;
            this.tbHelpDeskPhoneNumber.TextChanged += new System.EventHandler(this.tbHelpDeskPhoneNumber_TextChanged);
            // 
            // tbHelpDeskEmailAddress
            // 
            this.tbHelpDeskEmailAddress.Location = new System.Drawing.Point(217, 210);
            this.tbHelpDeskEmailAddress.Margin = new System.Windows.Forms.Padding(4);
            this.tbHelpDeskEmailAddress.Name = "tbHelpDeskEmailAddress";
            this.tbHelpDeskEmailAddress.Size = new System.Drawing.Size(258, 22);
            this.tbHelpDeskEmailAddress.TabIndex = 4;
            this.tbHelpDeskEmailAddress.TextChanged += new System.EventHandler(this.tbHelpDeskEmailAddress_TextChanged);
            // 
            // rtbHelpDeskIssueDescription
            // 
            this.rtbHelpDeskIssueDescription.Location = new System.Drawing.Point(217, 245);
            this.rtbHelpDeskIssueDescription.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.rtbHelpDeskIssueDescription.Name = "rtbHelpDeskIssueDescription";
            this.rtbHelpDeskIssueDescription.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.Vertical;
            this.rtbHelpDeskIssueDescription.Size = new System.Drawing.Size(258, 78);
            this.rtbHelpDeskIssueDescription.TabIndex = 5;
            this.rtbHelpDeskIssueDescription.Text = "";
            this.rtbHelpDeskIssueDescription.TextChanged += new System.EventHandler(this.rtbHelpDeskIssueDescription_TextChanged);
            // 
            // btnRequestHelp
            // 
            this.btnRequestHelp.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnRequestHelp.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnRequestHelp.Enabled = false;
            this.btnRequestHelp.Location = new System.Drawing.Point(335, 341);
            this.btnRequestHelp.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.btnRequestHelp.Name = "btnRequestHelp";
            this.btnRequestHelp.Size = new System.Drawing.Size(140, 34);
            this.btnRequestHelp.TabIndex = 6;
            this.btnRequestHelp.Text = "Send";
            this.btnRequestHelp.UseVisualStyleBackColor = true;
            // 
            // btnHelpDeskCancel
            // 
            this.btnHelpDeskCancel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnHelpDeskCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnHelpDeskCancel.Location = new System.Drawing.Point(31, 341);
            this.btnHelpDeskCancel.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.btnHelpDeskCancel.Name = "btnHelpDeskCancel";
            this.btnHelpDeskCancel.Size = new System.Drawing.Size(140, 34);
            this.btnHelpDeskCancel.TabIndex = 7;
            this.btnHelpDeskCancel.Text = "Cancel";
            this.btnHelpDeskCancel.UseVisualStyleBackColor = true;
            // 
            // lblHelpDeskMsg
            // 
            this.lblHelpDeskMsg.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lblHelpDeskMsg.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblHelpDeskMsg.Location = new System.Drawing.Point(12, 10);
            this.lblHelpDeskMsg.Multiline = true;
            this.lblHelpDeskMsg.Name = "lblHelpDeskMsg";
            this.lblHelpDeskMsg.ReadOnly = true;
            this.lblHelpDeskMsg.Size = new System.Drawing.Size(463, 46);
            this.lblHelpDeskMsg.TabIndex = 12;
            this.lblHelpDeskMsg.Text = "TBD";
            this.lblHelpDeskMsg.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lblHelpDeskMsg_MouseDown);
            // 
            // lblHelpDeskUserName
            // 
            this.lblHelpDeskUserName.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lblHelpDeskUserName.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblHelpDeskUserName.Location = new System.Drawing.Point(12, 66);
            this.lblHelpDeskUserName.Name = "lblHelpDeskUserName";
            this.lblHelpDeskUserName.ReadOnly = true;
            this.lblHelpDeskUserName.Size = new System.Drawing.Size(198, 15);
            this.lblHelpDeskUserName.TabIndex = 13;
            this.lblHelpDeskUserName.Text = "TBD";
            this.lblHelpDeskUserName.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.lblHelpDeskUserName.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lblHelpDeskUserName_MouseDown);
            // 
            // lblHelpDeskCompany
            // 
            this.lblHelpDeskCompany.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lblHelpDeskCompany.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblHelpDeskCompany.Location = new System.Drawing.Point(12, 102);
            this.lblHelpDeskCompany.Name = "lblHelpDeskCompany";
            this.lblHelpDeskCompany.ReadOnly = true;
            this.lblHelpDeskCompany.Size = new System.Drawing.Size(198, 15);
            this.lblHelpDeskCompany.TabIndex = 14;
            this.lblHelpDeskCompany.Text = "TBD";
            this.lblHelpDeskCompany.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.lblHelpDeskCompany.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lblHelpDeskCompany_MouseDown);
            // 
            // lblHelpDeskDeviceID
            // 
            this.lblHelpDeskDeviceID.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lblHelpDeskDeviceID.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblHelpDeskDeviceID.Location = new System.Drawing.Point(12, 139);
            this.lblHelpDeskDeviceID.Name = "lblHelpDeskDeviceID";
            this.lblHelpDeskDeviceID.ReadOnly = true;
            this.lblHelpDeskDeviceID.Size = new System.Drawing.Size(198, 15);
            this.lblHelpDeskDeviceID.TabIndex = 15;
            this.lblHelpDeskDeviceID.Text = "TBD";
            this.lblHelpDeskDeviceID.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.lblHelpDeskDeviceID.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lblHelpDeskDeviceID_MouseDown);
            // 
            // lblHelpDeskPhoneNumber
            // 
            this.lblHelpDeskPhoneNumber.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lblHelpDeskPhoneNumber.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblHelpDeskPhoneNumber.Location = new System.Drawing.Point(12, 176);
            this.lblHelpDeskPhoneNumber.Name = "lblHelpDeskPhoneNumber";
            this.lblHelpDeskPhoneNumber.ReadOnly = true;
            this.lblHelpDeskPhoneNumber.Size = new System.Drawing.Size(198, 15);
            this.lblHelpDeskPhoneNumber.TabIndex = 16;
            this.lblHelpDeskPhoneNumber.Text = "TBD";
            this.lblHelpDeskPhoneNumber.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.lblHelpDeskPhoneNumber.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lblHelpDeskPhoneNumber_MouseDown);
            // 
            // lblHelpDeskEmailAddress
            // 
            this.lblHelpDeskEmailAddress.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lblHelpDeskEmailAddress.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblHelpDeskEmailAddress.Location = new System.Drawing.Point(12, 213);
            this.lblHelpDeskEmailAddress.Name = "lblHelpDeskEmailAddress";
            this.lblHelpDeskEmailAddress.ReadOnly = true;
            this.lblHelpDeskEmailAddress.Size = new System.Drawing.Size(198, 15);
            this.lblHelpDeskEmailAddress.TabIndex = 17;
            this.lblHelpDeskEmailAddress.Text = "TBD";
            this.lblHelpDeskEmailAddress.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.lblHelpDeskEmailAddress.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lblHelpDeskEmailAddress_MouseDown);
            // 
            // lblHelpDeskIssueDescription
            // 
            this.lblHelpDeskIssueDescription.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lblHelpDeskIssueDescription.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblHelpDeskIssueDescription.Location = new System.Drawing.Point(12, 271);
            this.lblHelpDeskIssueDescription.Name = "lblHelpDeskIssueDescription";
            this.lblHelpDeskIssueDescription.ReadOnly = true;
            this.lblHelpDeskIssueDescription.Size = new System.Drawing.Size(198, 15);
            this.lblHelpDeskIssueDescription.TabIndex = 18;
            this.lblHelpDeskIssueDescription.Text = "TBD";
            this.lblHelpDeskIssueDescription.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.lblHelpDeskIssueDescription.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lblHelpDeskIssueDescription_MouseDown);
            // 
            // HelpDeskRequestForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(506, 384);
            this.Controls.Add(this.lblHelpDeskIssueDescription);
            this.Controls.Add(this.lblHelpDeskEmailAddress);
            this.Controls.Add(this.lblHelpDeskPhoneNumber);
            this.Controls.Add(this.lblHelpDeskDeviceID);
            this.Controls.Add(this.lblHelpDeskCompany);
            this.Controls.Add(this.lblHelpDeskUserName);
            this.Controls.Add(this.lblHelpDeskMsg);
            this.Controls.Add(this.btnHelpDeskCancel);
            this.Controls.Add(this.btnRequestHelp);
            this.Controls.Add(this.rtbHelpDeskIssueDescription);
            this.Controls.Add(this.tbHelpDeskEmailAddress);
            this.Controls.Add(this.tbHelpDeskPhoneNumber);
            this.Controls.Add(this.tbHelpDeskDeviceID);
            this.Controls.Add(this.tbHelpDeskCompany);
            this.Controls.Add(this.tbHelpDeskUserName);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "HelpDeskRequestForm";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Help Desk Request";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TextBox tbHelpDeskUserName;
        private System.Windows.Forms.TextBox tbHelpDeskCompany;
        private System.Windows.Forms.TextBox tbHelpDeskDeviceID;
        private System.Windows.Forms.TextBox tbHelpDeskPhoneNumber;
        private System.Windows.Forms.TextBox tbHelpDeskEmailAddress;
        private System.Windows.Forms.RichTextBox rtbHelpDeskIssueDescription;
        private System.Windows.Forms.Button btnRequestHelp;
        private System.Windows.Forms.Button btnHelpDeskCancel;
        private System.Windows.Forms.TextBox lblHelpDeskMsg;
        private System.Windows.Forms.TextBox lblHelpDeskUserName;
        private System.Windows.Forms.TextBox lblHelpDeskCompany;
        private System.Windows.Forms.TextBox lblHelpDeskDeviceID;
        private System.Windows.Forms.TextBox lblHelpDeskPhoneNumber;
        private System.Windows.Forms.TextBox lblHelpDeskEmailAddress;
        private System.Windows.Forms.TextBox lblHelpDeskIssueDescription;
    }
}
