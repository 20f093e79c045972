namespace VisualStudio2010CVeOnDemand
{
    partial class PasswordRequestForm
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
            this.tbPasswordRequestName = new System.Windows.Forms.TextBox();
            this.tbPasswordRequestCompany = new System.Windows.Forms.TextBox();
            this.tbPasswordRequestDeviceID = new System.Windows.Forms.TextBox();
            this.tbPasswordRequestPhoneNumber = new System.Windows.Forms.TextBox();
            this.tbPasswordRequestEmail = new System.Windows.Forms.TextBox();
            this.btnPasswordRequestSend = new System.Windows.Forms.Button();
            this.btnPasswordRequestCancel = new System.Windows.Forms.Button();
            this.lblPasswordRequestName = new System.Windows.Forms.Label();
            this.lblPasswordRequestCompany = new System.Windows.Forms.Label();
            this.lblPasswordRequestDeviceID = new System.Windows.Forms.Label();
            this.lblPasswordRequestPhoneNumber = new System.Windows.Forms.Label();
            this.lblPasswordRequestEmail = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // tbPasswordRequestName
            // 
            this.tbPasswordRequestName.Location = new System.Drawing.Point(217, 15);
            this.tbPasswordRequestName.Margin = new System.Windows.Forms.Padding(4);
            this.tbPasswordRequestName.Name = "tbPasswordRequestName";
            this.tbPasswordRequestName.Size = new System.Drawing.Size(258, 22);
            this.tbPasswordRequestName.TabIndex = 0;
            this.tbPasswordRequestName.TextChanged += new System.EventHandler(this.tbPasswordRequest_TextChanged);
            // 
            // tbPasswordRequestCompany
            // 
            this.tbPasswordRequestCompany.Location = new System.Drawing.Point(217, 52);
            this.tbPasswordRequestCompany.Margin = new System.Windows.Forms.Padding(4);
            this.tbPasswordRequestCompany.Name = "tbPasswordRequestCompany";
            this.tbPasswordRequestCompany.Size = new System.Drawing.Size(258, 22);
            this.tbPasswordRequestCompany.TabIndex = 1;
            this.tbPasswordRequestCompany.TextChanged += new System.EventHandler(this.tbPasswordRequest_TextChanged);
            // 
            // tbPasswordRequestDeviceID
            // 
            this.tbPasswordRequestDeviceID.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.tbPasswordRequestDeviceID.Location = new System.Drawing.Point(217, 89);
            this.tbPasswordRequestDeviceID.Margin = new System.Windows.Forms.Padding(4);
            this.tbPasswordRequestDeviceID.Name = "tbPasswordRequestDeviceID";
            this.tbPasswordRequestDeviceID.Size = new System.Drawing.Size(258, 22);
            this.tbPasswordRequestDeviceID.TabIndex = 2;
            this.tbPasswordRequestDeviceID.TextChanged += new System.EventHandler(this.tbPasswordRequest_TextChanged);
            // 
            // tbPasswordRequestPhoneNumber
            // 
            this.tbPasswordRequestPhoneNumber.Location = new System.Drawing.Point(217, 126);
            this.tbPasswordRequestPhoneNumber.Margin = new System.Windows.Forms.Padding(4);
            this.tbPasswordRequestPhoneNumber.Name = "tbPasswordRequestPhoneNumber";
            this.tbPasswordRequestPhoneNumber.Size = new System.Drawing.Size(258, 22);
            this.tbPasswordRequestPhoneNumber.TabIndex = 3;
            this.tbPasswordRequestPhoneNumber.TextChanged += new System.EventHandler(this.tbPasswordRequest_TextChanged);
            // 
            // tbPasswordRequestEmail
            // 
            this.tbPasswordRequestEmail.Location = new System.Drawing.Point(217, 163);
            this.tbPasswordRequestEmail.Margin = new System.Windows.Forms.Padding(4);
            this.tbPasswordRequestEmail.Name = "tbPasswordRequestEmail";
            this.tbPasswordRequestEmail.Size = new System.Drawing.Size(258, 22);
            this.tbPasswordRequestEmail.TabIndex = 4;
            this.tbPasswordRequestEmail.TextChanged += new System.EventHandler(this.tbPasswordRequest_TextChanged);
            // 
            // btnPasswordRequestSend
            // 
            this.btnPasswordRequestSend.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnPasswordRequestSend.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnPasswordRequestSend.Enabled = false;
            this.btnPasswordRequestSend.Location = new System.Drawing.Point(335, 205);
            this.btnPasswordRequestSend.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.btnPasswordRequestSend.Name = "btnPasswordRequestSend";
            this.btnPasswordRequestSend.Size = new System.Drawing.Size(140, 34);
            this.btnPasswordRequestSend.TabIndex = 5;
            this.btnPasswordRequestSend.Text = "Send";
            this.btnPasswordRequestSend.UseVisualStyleBackColor = true;
            // 
            // btnPasswordRequestCancel
            // 
            this.btnPasswordRequestCancel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnPasswordRequestCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnPasswordRequestCancel.Location = new System.Drawing.Point(31, 205);
            this.btnPasswordRequestCancel.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.btnPasswordRequestCancel.Name = "btnPasswordRequestCancel";
            this.btnPasswordRequestCancel.Size = new System.Drawing.Size(140, 34);
            this.btnPasswordRequestCancel.TabIndex = 6;
            this.btnPasswordRequestCancel.Text = "Cancel";
            this.btnPasswordRequestCancel.UseVisualStyleBackColor = true;
            // 
            // lblPasswordRequestName
            // 
            this.lblPasswordRequestName.Location = new System.Drawing.Point(12, 15);
            this.lblPasswordRequestName.Name = "lblPasswordRequestName";
            this.lblPasswordRequestName.Size = new System.Drawing.Size(198, 22);
            this.lblPasswordRequestName.TabIndex = 7;
            this.lblPasswordRequestName.Text = "TBD";
            this.lblPasswordRequestName.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblPasswordRequestCompany
            // 
            this.lblPasswordRequestCompany.Location = new System.Drawing.Point(12, 52);
            this.lblPasswordRequestCompany.Name = "lblPasswordRequestCompany";
            this.lblPasswordRequestCompany.Size = new System.Drawing.Size(198, 22);
            this.lblPasswordRequestCompany.TabIndex = 8;
            this.lblPasswordRequestCompany.Text = "TBD";
            this.lblPasswordRequestCompany.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblPasswordRequestDeviceID
            // 
            this.lblPasswordRequestDeviceID.Location = new System.Drawing.Point(12, 89);
            this.lblPasswordRequestDeviceID.Name = "lblPasswordRequestDeviceID";
            this.lblPasswordRequestDeviceID.Size = new System.Drawing.Size(198, 22);
            this.lblPasswordRequestDeviceID.TabIndex = 9;
            this.lblPasswordRequestDeviceID.Text = "TBD";
            this.lblPasswordRequestDeviceID.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblPasswordRequestPhoneNumber
            // 
            this.lblPasswordRequestPhoneNumber.Location = new System.Drawing.Point(12, 126);
            this.lblPasswordRequestPhoneNumber.Name = "lblPasswordRequestPhoneNumber";
            this.lblPasswordRequestPhoneNumber.Size = new System.Drawing.Size(198, 22);
            this.lblPasswordRequestPhoneNumber.TabIndex = 10;
            this.lblPasswordRequestPhoneNumber.Text = "TBD";
            this.lblPasswordRequestPhoneNumber.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblPasswordRequestEmail
            // 
            this.lblPasswordRequestEmail.Location = new System.Drawing.Point(12, 163);
            this.lblPasswordRequestEmail.Name = "lblPasswordRequestEmail";
            this.lblPasswordRequestEmail.Size = new System.Drawing.Size(198, 22);
            this.lblPasswordRequestEmail.TabIndex = 11;
            this.lblPasswordRequestEmail.Text = "TBD";
            this.lblPasswordRequestEmail.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // PasswordRequestForm
            // 
            this.CancelButton = this.btnPasswordRequestCancel;
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(506, 253);
            this.Controls.Add(this.lblPasswordRequestEmail);
            this.Controls.Add(this.lblPasswordRequestPhoneNumber);
            this.Controls.Add(this.lblPasswordRequestDeviceID);
            this.Controls.Add(this.lblPasswordRequestCompany);
            this.Controls.Add(this.lblPasswordRequestName);
            this.Controls.Add(this.btnPasswordRequestCancel);
            this.Controls.Add(this.btnPasswordRequestSend);
            this.Controls.Add(this.tbPasswordRequestEmail);
            this.Controls.Add(this.tbPasswordRequestPhoneNumber);
            this.Controls.Add(this.tbPasswordRequestDeviceID);
            this.Controls.Add(this.tbPasswordRequestCompany);
            this.Controls.Add(this.tbPasswordRequestName);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Margin = new System.Windows.Forms.Padding(4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PasswordRequestForm";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Password Request";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TextBox tbPasswordRequestName;
        private System.Windows.Forms.TextBox tbPasswordRequestCompany;
        private System.Windows.Forms.TextBox tbPasswordRequestDeviceID;
        private System.Windows.Forms.TextBox tbPasswordRequestPhoneNumber;
        private System.Windows.Forms.TextBox tbPasswordRequestEmail;
        private System.Windows.Forms.Button btnPasswordRequestSend;
        private System.Windows.Forms.Button btnPasswordRequestCancel;
        private System.Windows.Forms.Label lblPasswordRequestName;
        private System.Windows.Forms.Label lblPasswordRequestCompany;
        private System.Windows.Forms.Label lblPasswordRequestDeviceID;
        private System.Windows.Forms.Label lblPasswordRequestPhoneNumber;
        private System.Windows.Forms.Label lblPasswordRequestEmail;
    }
}
