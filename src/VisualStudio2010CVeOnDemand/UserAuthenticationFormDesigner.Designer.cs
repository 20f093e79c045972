namespace VisualStudio2010CVeOnDemand
{
    partial class UserAuthenticationForm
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
            this.tbUserAuthenticationUserName = new System.Windows.Forms.TextBox();
            this.btnUserAuthenticationCancel = new System.Windows.Forms.Button();
            this.btnUserAuthenticationContinue = new System.Windows.Forms.Button();
            this.lblUserAuthenticationLine1 = new System.Windows.Forms.Label();
            this.lnkLblUserAuthenticationLine2here = new System.Windows.Forms.LinkLabel();
            this.tbUserAuthenticationPassword = new System.Windows.Forms.TextBox();
            this.lblUserAuthenticationUserName = new System.Windows.Forms.TextBox();
            this.lblUserAuthenticationPassword = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // tbUserAuthenticationUserName
            // 
            this.tbUserAuthenticationUserName.Location = new System.Drawing.Point(117, 24);
            this.tbUserAuthenticationUserName.Margin = new System.Windows.Forms.Padding(4);
            this.tbUserAuthenticationUserName.Name = "tbUserAuthenticationUserName";
            this.tbUserAuthenticationUserName.Size = new System.Drawing.Size(264, 22);
            this.tbUserAuthenticationUserName.TabIndex = 0;
            this.tbUserAuthenticationUserName.TextChanged += new System.EventHandler(this.tbUserAuthenticationUserName_TextChanged);
            // 
            // btnUserAuthenticationCancel
            // 
            this.btnUserAuthenticationCancel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnUserAuthenticationCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnUserAuthenticationCancel.Location = new System.Drawing.Point(25, 111);
            this.btnUserAuthenticationCancel.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.btnUserAuthenticationCancel.Name = "btnUserAuthenticationCancel";
            this.btnUserAuthenticationCancel.Size = new System.Drawing.Size(145, 34);
            this.btnUserAuthenticationCancel.TabIndex = 3;
            this.btnUserAuthenticationCancel.Text = "Cancel";
            this.btnUserAuthenticationCancel.UseVisualStyleBackColor = true;
            // 
            // btnUserAuthenticationContinue
            // 
            this.btnUserAuthenticationContinue.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnUserAuthenticationContinue.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnUserAuthenticationContinue.Enabled = false;
            this.btnUserAuthenticationContinue.Location = new System.Drawing.Point(236, 111);
            this.btnUserAuthenticationContinue.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.btnUserAuthenticationContinue.Name = "btnUserAuthenticationContinue";
            this.btnUserAuthenticationContinue.Size = new System.Drawing.Size(145, 34);
            this.btnUserAuthenticationContinue.TabIndex = 2;
            this.btnUserAuthenticationContinue.Text = "Continue";
            this.btnUserAuthenticationContinue.UseVisualStyleBackColor = true;
            // 
            // lblUserAuthenticationLine1
            // 
            this.lblUserAuthenticationLine1.AutoSize = true;
            this.lblUserAuthenticationLine1.Location = new System.Drawing.Point(73, 166);
            this.lblUserAuthenticationLine1.Name = "lblUserAuthenticationLine1";
            this.lblUserAuthenticationLine1.Size = new System.Drawing.Size(261, 16);
            this.lblUserAuthenticationLine1.TabIndex = 19;
            this.lblUserAuthenticationLine1.Text = "Don\'t have a User Name or Password yet?";
            // 
            // lnkLblUserAuthenticationLine2here
            // 
            this.lnkLblUserAuthenticationLine2here.AutoSize = true;
            this.lnkLblUserAuthenticationLine2here.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lnkLblUserAuthenticationLine2here.Location = new System.Drawing.Point(114, 193);
            this.lnkLblUserAuthenticationLine2here.Name = "lnkLblUserAuthenticationLine2here";
            this.lnkLblUserAuthenticationLine2here.Size = new System.Drawing.Size(35, 16);
            this.lnkLblUserAuthenticationLine2here.TabIndex = 4;
            this.lnkLblUserAuthenticationLine2here.TabStop = true;
            this.lnkLblUserAuthenticationLine2here.Text = "here";
            this.lnkLblUserAuthenticationLine2here.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lnkLblUserAuthenticationLine2here.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkLblUserAuthenticationLine2here_LinkClicked);
            // 
            // tbUserAuthenticationPassword
            // 
            this.tbUserAuthenticationPassword.Location = new System.Drawing.Point(117, 61);
            this.tbUserAuthenticationPassword.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.tbUserAuthenticationPassword.Name = "tbUserAuthenticationPassword";
            this.tbUserAuthenticationPassword.PasswordChar = '*';
            this.tbUserAuthenticationPassword.Size = new System.Drawing.Size(264, 22);
            this.tbUserAuthenticationPassword.TabIndex = 1;
            this.tbUserAuthenticationPassword.TextChanged += new System.EventHandler(this.tbUserAuthenticationPassword_TextChanged);
            // 
            // lblUserAuthenticationUserName
            // 
            this.lblUserAuthenticationUserName.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lblUserAuthenticationUserName.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblUserAuthenticationUserName.ForeColor = System.Drawing.SystemColors.InfoText;
            this.lblUserAuthenticationUserName.Location = new System.Drawing.Point(10, 27);
            this.lblUserAuthenticationUserName.Name = "lblUserAuthenticationUserName";
            this.lblUserAuthenticationUserName.ReadOnly = true;
            this.lblUserAuthenticationUserName.Size = new System.Drawing.Size(100, 15);
            this.lblUserAuthenticationUserName.TabIndex = 20;
            this.lblUserAuthenticationUserName.Text = "TBD";
            this.lblUserAuthenticationUserName.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.lblUserAuthenticationUserName.Click += new System.EventHandler(this.lblUserAuthenticationUserName_Click);
            this.lblUserAuthenticationUserName.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lblUserAuthenticationUserName_MouseDown);
            // 
            // lblUserAuthenticationPassword
            // 
            this.lblUserAuthenticationPassword.BackColor = System.Drawing.SystemColors.Control;
            this.lblUserAuthenticationPassword.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lblUserAuthenticationPassword.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblUserAuthenticationPassword.ForeColor = System.Drawing.SystemColors.InfoText;
            this.lblUserAuthenticationPassword.Location = new System.Drawing.Point(10, 64);
            this.lblUserAuthenticationPassword.Name = "lblUserAuthenticationPassword";
            this.lblUserAuthenticationPassword.Size = new System.Drawing.Size(100, 15);
            this.lblUserAuthenticationPassword.TabIndex = 21;
            this.lblUserAuthenticationPassword.Text = "TBD";
            this.lblUserAuthenticationPassword.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.lblUserAuthenticationPassword.Click += new System.EventHandler(this.lblUserAuthenticationPassword_Click);
            this.lblUserAuthenticationPassword.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lblUserAuthenticationPassword_MouseDown);
            // 
            // UserAuthenticationForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(407, 230);
            this.Controls.Add(this.lblUserAuthenticationPassword);
            this.Controls.Add(this.lblUserAuthenticationUserName);
            this.Controls.Add(this.tbUserAuthenticationPassword);
            this.Controls.Add(this.lnkLblUserAuthenticationLine2here);
            this.Controls.Add(this.lblUserAuthenticationLine1);
            this.Controls.Add(this.btnUserAuthenticationContinue);
            this.Controls.Add(this.btnUserAuthenticationCancel);
            this.Controls.Add(this.tbUserAuthenticationUserName);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "UserAuthenticationForm";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "User Authentication";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TextBox tbUserAuthenticationUserName;
        private System.Windows.Forms.Button btnUserAuthenticationCancel;
        private System.Windows.Forms.Button btnUserAuthenticationContinue;
        private System.Windows.Forms.Label lblUserAuthenticationLine1;
        private System.Windows.Forms.LinkLabel lnkLblUserAuthenticationLine2here;
        private System.Windows.Forms.TextBox tbUserAuthenticationPassword;
        private System.Windows.Forms.TextBox lblUserAuthenticationUserName;
        private System.Windows.Forms.TextBox lblUserAuthenticationPassword;
    }
}
