namespace VisualStudio2010CVeOnDemand
{
    partial class UnlockRequestForm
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
            this.tbUnlockRequestUserName = new System.Windows.Forms.TextBox();
            this.tbUnlockRequestCompany = new System.Windows.Forms.TextBox();
            this.tbUnlockRequestDeviceID = new System.Windows.Forms.TextBox();
            this.tbUnlockRequestPhoneNumber = new System.Windows.Forms.TextBox();
            this.tbUnlockRequestEmailAddress = new System.Windows.Forms.TextBox();
            this.rtbUnlockRequestAdditionalInfo = new System.Windows.Forms.RichTextBox();
            this.btnUnlockRequestSend = new System.Windows.Forms.Button();
            this.btnUnlockRequestCancel = new System.Windows.Forms.Button();
            this.lblUnlockRequestMsg = new System.Windows.Forms.Label();
            this.lblUnlockRequestUserName = new System.Windows.Forms.Label();
            this.lblUnlockRequestCompany = new System.Windows.Forms.Label();
            this.lblUnlockRequestDeviceID = new System.Windows.Forms.Label();
            this.lblUnlockRequestPhoneNumber = new System.Windows.Forms.Label();
            this.lblUnlockRequestEmailAddress = new System.Windows.Forms.Label();
            this.lblUnlockRequestAdditionalInfo = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // tbUnlockRequestUserName
            // 
            this.tbUnlockRequestUserName.Location = new System.Drawing.Point(217, 63);
            this.tbUnlockRequestUserName.Margin = new System.Windows.Forms.Padding(4);
            this.tbUnlockRequestUserName.Name = "tbUnlockRequestUserName";
            this.tbUnlockRequestUserName.Size = new System.Drawing.Size(258, 22);
            this.tbUnlockRequestUserName.TabIndex = 0;
            this.tbUnlockRequestUserName.TextChanged += new System.EventHandler(this.tbUnlockRequest_TextChanged);
            // 
            // tbUnlockRequestCompany
            // 
            this.tbUnlockRequestCompany.Location = new System.Drawing.Point(217, 100);
            this.tbUnlockRequestCompany.Margin = new System.Windows.Forms.Padding(4);
            this.tbUnlockRequestCompany.Name = "tbUnlockRequestCompany";
            this.tbUnlockRequestCompany.Size = new System.Drawing.Size(258, 22);
            this.tbUnlockRequestCompany.TabIndex = 1;
            this.tbUnlockRequestCompany.TextChanged += new System.EventHandler(this.tbUnlockRequest_TextChanged);
            // 
            // tbUnlockRequestDeviceID
            // 
            this.tbUnlockRequestDeviceID.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.tbUnlockRequestDeviceID.Location = new System.Drawing.Point(217, 137);
            this.tbUnlockRequestDeviceID.Margin = new System.Windows.Forms.Padding(4);
            this.tbUnlockRequestDeviceID.Name = "tbUnlockRequestDeviceID";
            this.tbUnlockRequestDeviceID.Size = new System.Drawing.Size(258, 22);
            this.tbUnlockRequestDeviceID.TabIndex = 2;
            this.tbUnlockRequestDeviceID.TextChanged += new System.EventHandler(this.tbUnlockRequest_TextChanged);
            // 
            // tbUnlockRequestPhoneNumber
            // 
            this.tbUnlockRequestPhoneNumber.Location = new System.Drawing.Point(217, 174);
            this.tbUnlockRequestPhoneNumber.Margin = new System.Windows.Forms.Padding(4);
            this.tbUnlockRequestPhoneNumber.Name = "tbUnlockRequestPhoneNumber";
            this.tbUnlockRequestPhoneNumber.Size = new System.Drawing.Size(258, 22);
            this.tbUnlockRequestPhoneNumber.TabIndex = 3;
            this.tbUnlockRequestPhoneNumber.TextChanged += new System.EventHandler(this.tbUnlockRequest_TextChanged);
            // 
            // tbUnlockRequestEmailAddress
            // 
            this.tbUnlockRequestEmailAddress.Location = new System.Drawing.Point(217, 211);
            this.tbUnlockRequestEmailAddress.Margin = new System.Windows.Forms.Padding(4);
            this.tbUnlockRequestEmailAddress.Name = "tbUnlockRequestEmailAddress";
            this.tbUnlockRequestEmailAddress.Size = new System.Drawing.Size(258, 22);
            this.tbUnlockRequestEmailAddress.TabIndex = 4;
            this.tbUnlockRequestEmailAddress.TextChanged += new System.EventHandler(this.tbUnlockRequest_TextChanged);
            // 
            // rtbUnlockRequestAdditionalInfo
            // 
            this.rtbUnlockRequestAdditionalInfo.Location = new System.Drawing.Point(217, 248);
            this.rtbUnlockRequestAdditionalInfo.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.rtbUnlockRequestAdditionalInfo.Name = "rtbUnlockRequestAdditionalInfo";
            this.rtbUnlockRequestAdditionalInfo.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.Vertical;
            this.rtbUnlockRequestAdditionalInfo.Size = new System.Drawing.Size(258, 78);
            this.rtbUnlockRequestAdditionalInfo.TabIndex = 5;
            this.rtbUnlockRequestAdditionalInfo.Text = "";
            this.rtbUnlockRequestAdditionalInfo.TextChanged += new System.EventHandler(this.tbUnlockRequest_TextChanged);
            // 
            // btnUnlockRequestSend
            // 
            this.btnUnlockRequestSend.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnUnlockRequestSend.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnUnlockRequestSend.Enabled = false;
            this.btnUnlockRequestSend.Location = new System.Drawing.Point(335, 341);
            this.btnUnlockRequestSend.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.btnUnlockRequestSend.Name = "btnUnlockRequestSend";
            this.btnUnlockRequestSend.Size = new System.Drawing.Size(140, 34);
            this.btnUnlockRequestSend.TabIndex = 6;
            this.btnUnlockRequestSend.Text = "Send";
            this.btnUnlockRequestSend.UseVisualStyleBackColor = true;
            // 
            // btnUnlockRequestCancel
            // 
            this.btnUnlockRequestCancel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnUnlockRequestCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnUnlockRequestCancel.Location = new System.Drawing.Point(31, 341);
            this.btnUnlockRequestCancel.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.btnUnlockRequestCancel.Name = "btnUnlockRequestCancel";
            this.btnUnlockRequestCancel.Size = new System.Drawing.Size(140, 34);
            this.btnUnlockRequestCancel.TabIndex = 7;
            this.btnUnlockRequestCancel.Text = "Cancel";
            this.btnUnlockRequestCancel.UseVisualStyleBackColor = true;
            // 
            // lblUnlockRequestMsg
            // 
            this.lblUnlockRequestMsg.Location = new System.Drawing.Point(12, 10);
            this.lblUnlockRequestMsg.Name = "lblUnlockRequestMsg";
            this.lblUnlockRequestMsg.Size = new System.Drawing.Size(463, 46);
            this.lblUnlockRequestMsg.TabIndex = 8;
            this.lblUnlockRequestMsg.Text = "TBD";
            // 
            // lblUnlockRequestUserName
            // 
            this.lblUnlockRequestUserName.Location = new System.Drawing.Point(12, 63);
            this.lblUnlockRequestUserName.Name = "lblUnlockRequestUserName";
            this.lblUnlockRequestUserName.Size = new System.Drawing.Size(198, 22);
            this.lblUnlockRequestUserName.TabIndex = 9;
            this.lblUnlockRequestUserName.Text = "TBD";
            this.lblUnlockRequestUserName.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblUnlockRequestCompany
            // 
            this.lblUnlockRequestCompany.Location = new System.Drawing.Point(12, 100);
            this.lblUnlockRequestCompany.Name = "lblUnlockRequestCompany";
            this.lblUnlockRequestCompany.Size = new System.Drawing.Size(198, 22);
            this.lblUnlockRequestCompany.TabIndex = 10;
            this.lblUnlockRequestCompany.Text = "TBD";
            this.lblUnlockRequestCompany.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblUnlockRequestDeviceID
            // 
            this.lblUnlockRequestDeviceID.Location = new System.Drawing.Point(12, 137);
            this.lblUnlockRequestDeviceID.Name = "lblUnlockRequestDeviceID";
            this.lblUnlockRequestDeviceID.Size = new System.Drawing.Size(198, 22);
            this.lblUnlockRequestDeviceID.TabIndex = 11;
            this.lblUnlockRequestDeviceID.Text = "TBD";
            this.lblUnlockRequestDeviceID.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblUnlockRequestPhoneNumber
            // 
            this.lblUnlockRequestPhoneNumber.Location = new System.Drawing.Point(12, 174);
            this.lblUnlockRequestPhoneNumber.Name = "lblUnlockRequestPhoneNumber";
            this.lblUnlockRequestPhoneNumber.Size = new System.Drawing.Size(198, 22);
            this.lblUnlockRequestPhoneNumber.TabIndex = 12;
            this.lblUnlockRequestPhoneNumber.Text = "TBD";
            this.lblUnlockRequestPhoneNumber.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblUnlockRequestEmailAddress
            // 
            this.lblUnlockRequestEmailAddress.Location = new System.Drawing.Point(12, 211);
            this.lblUnlockRequestEmailAddress.Name = "lblUnlockRequestEmailAddress";
            this.lblUnlockRequestEmailAddress.Size = new System.Drawing.Size(198, 22);
            this.lblUnlockRequestEmailAddress.TabIndex = 13;
            this.lblUnlockRequestEmailAddress.Text = "TBD";
            this.lblUnlockRequestEmailAddress.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblUnlockRequestAdditionalInfo
            // 
            this.lblUnlockRequestAdditionalInfo.Location = new System.Drawing.Point(12, 248);
            this.lblUnlockRequestAdditionalInfo.Name = "lblUnlockRequestAdditionalInfo";
            this.lblUnlockRequestAdditionalInfo.Size = new System.Drawing.Size(198, 22);
            this.lblUnlockRequestAdditionalInfo.TabIndex = 14;
            this.lblUnlockRequestAdditionalInfo.Text = "TBD";
            this.lblUnlockRequestAdditionalInfo.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // UnlockRequestForm
            // 
            this.CancelButton = this.btnUnlockRequestCancel;
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(506, 384);
            this.Controls.Add(this.lblUnlockRequestAdditionalInfo);
            this.Controls.Add(this.lblUnlockRequestEmailAddress);
            this.Controls.Add(this.lblUnlockRequestPhoneNumber);
            this.Controls.Add(this.lblUnlockRequestDeviceID);
            this.Controls.Add(this.lblUnlockRequestCompany);
            this.Controls.Add(this.lblUnlockRequestUserName);
            this.Controls.Add(this.lblUnlockRequestMsg);
            this.Controls.Add(this.btnUnlockRequestCancel);
            this.Controls.Add(this.btnUnlockRequestSend);
            this.Controls.Add(this.rtbUnlockRequestAdditionalInfo);
            this.Controls.Add(this.tbUnlockRequestEmailAddress);
            this.Controls.Add(this.tbUnlockRequestPhoneNumber);
            this.Controls.Add(this.tbUnlockRequestDeviceID);
            this.Controls.Add(this.tbUnlockRequestCompany);
            this.Controls.Add(this.tbUnlockRequestUserName);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Margin = new System.Windows.Forms.Padding(4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "UnlockRequestForm";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Unlock Request";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TextBox tbUnlockRequestUserName;
        private System.Windows.Forms.TextBox tbUnlockRequestCompany;
        private System.Windows.Forms.TextBox tbUnlockRequestDeviceID;
        private System.Windows.Forms.TextBox tbUnlockRequestPhoneNumber;
        private System.Windows.Forms.TextBox tbUnlockRequestEmailAddress;
        private System.Windows.Forms.RichTextBox rtbUnlockRequestAdditionalInfo;
        private System.Windows.Forms.Button btnUnlockRequestSend;
        private System.Windows.Forms.Button btnUnlockRequestCancel;
        private System.Windows.Forms.Label lblUnlockRequestMsg;
        private System.Windows.Forms.Label lblUnlockRequestUserName;
        private System.Windows.Forms.Label lblUnlockRequestCompany;
        private System.Windows.Forms.Label lblUnlockRequestDeviceID;
        private System.Windows.Forms.Label lblUnlockRequestPhoneNumber;
        private System.Windows.Forms.Label lblUnlockRequestEmailAddress;
        private System.Windows.Forms.Label lblUnlockRequestAdditionalInfo;
    }
}
