namespace VisualStudio2010CVeOnDemand
{
	partial class PELNELINPasswordEntryForm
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
            this.btnHelpDeskCancel = new System.Windows.Forms.Button();
            this.btnUnlock = new System.Windows.Forms.Button();
            this.tbPELNELINPassword = new System.Windows.Forms.TextBox();
            this.lblPasswordUnlock = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // btnHelpDeskCancel
            // 
            this.btnHelpDeskCancel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnHelpDeskCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnHelpDeskCancel.Location = new System.Drawing.Point(13, 76);
            this.btnHelpDeskCancel.Margin = new System.Windows.Forms.Padding(4, 2, 4, 2);
            this.btnHelpDeskCancel.Name = "btnHelpDeskCancel";
            this.btnHelpDeskCancel.Size = new System.Drawing.Size(187, 42);
            this.btnHelpDeskCancel.TabIndex = 8;
            this.btnHelpDeskCancel.Text = "Cancel";
            this.btnHelpDeskCancel.UseVisualStyleBackColor = true;
            // 
            // btnUnlock
            // 
            this.btnUnlock.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnUnlock.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnUnlock.Enabled = false;
            this.btnUnlock.Location = new System.Drawing.Point(251, 76);
            this.btnUnlock.Margin = new System.Windows.Forms.Padding(4, 2, 4, 2);
            this.btnUnlock.Name = "btnUnlock";
            this.btnUnlock.Size = new System.Drawing.Size(187, 42);
            this.btnUnlock.TabIndex = 9;
            this.btnUnlock.Text = "Unlock";
            this.btnUnlock.UseVisualStyleBackColor = true;
            this.btnUnlock.Click += new System.EventHandler(this.btnUnlock_Click);
            // 
            // tbPELNELINPassword
            // 
            this.tbPELNELINPassword.Location = new System.Drawing.Point(13, 35);
            this.tbPELNELINPassword.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.tbPELNELINPassword.Name = "tbPELNELINPassword";
            this.tbPELNELINPassword.PasswordChar = '*';
            this.tbPELNELINPassword.Size = new System.Drawing.Size(425, 22);
            this.tbPELNELINPassword.TabIndex = 10;
            this.tbPELNELINPassword.TextChanged += new System.EventHandler(this.tbPELNELINPassword_TextChanged);
            // 
            // lblPasswordUnlock
            // 
            this.lblPasswordUnlock.AutoSize = true;
            this.lblPasswordUnlock.Location = new System.Drawing.Point(12, 9);
            this.lblPasswordUnlock.Name = "lblPasswordUnlock";
            this.lblPasswordUnlock.Size = new System.Drawing.Size(173, 16);
            this.lblPasswordUnlock.TabIndex = 11;
            this.lblPasswordUnlock.Text = "Zentrix Password";
            // 
            // PELNELINPasswordEntryForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(453, 137);
            this.Controls.Add(this.lblPasswordUnlock);
            this.Controls.Add(this.tbPELNELINPassword);
            this.Controls.Add(this.btnUnlock);
            this.Controls.Add(this.btnHelpDeskCancel);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.Name = "PELNELINPasswordEntryForm";
            this.ShowIcon = false;
            this.Text = "Unlock Device";
            this.ResumeLayout(false);
            this.PerformLayout();

		}

		#endregion

		private System.Windows.Forms.Button btnHelpDeskCancel;
		private System.Windows.Forms.Button btnUnlock;
		private System.Windows.Forms.TextBox tbPELNELINPassword;
		private System.Windows.Forms.Label lblPasswordUnlock;
	}
}
