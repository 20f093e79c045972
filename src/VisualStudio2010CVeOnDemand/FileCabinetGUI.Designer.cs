namespace VisualStudio2010CVeOnDemand
{
    partial class FileCabinetGUI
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
            this.components = new System.ComponentModel.Container();
            this.btnFileCabinetViewPrint = new System.Windows.Forms.Button();
            this.btnFileCabinetEmail = new System.Windows.Forms.Button();
            this.tbFileCabinetEmailAddress = new System.Windows.Forms.TextBox();
            this.lblFileCabinetEmailAddress = new System.Windows.Forms.Label();
            this.ttFileCabinet = new System.Windows.Forms.ToolTip(this.components);
            this.SuspendLayout();
            // 
            // btnFileCabinetViewPrint
            // 
            this.btnFileCabinetViewPrint.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnFileCabinetViewPrint.Location = new System.Drawing.Point(121, 16);
            this.btnFileCabinetViewPrint.Name = "btnFileCabinetViewPrint";
            this.btnFileCabinetViewPrint.Size = new System.Drawing.Size(202, 40);
            this.btnFileCabinetViewPrint.TabIndex = 2;
            this.btnFileCabinetViewPrint.Text = "View/Print Report";
            this.btnFileCabinetViewPrint.UseVisualStyleBackColor = true;
            this.btnFileCabinetViewPrint.Click += new System.EventHandler(this.btnFileCabinetViewPrint_Click);
            // 
            // btnFileCabinetEmail
            // 
            this.btnFileCabinetEmail.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnFileCabinetEmail.Enabled = false;
            this.btnFileCabinetEmail.Location = new System.Drawing.Point(121, 73);
            this.btnFileCabinetEmail.Name = "btnFileCabinetEmail";
            this.btnFileCabinetEmail.Size = new System.Drawing.Size(202, 40);
            this.btnFileCabinetEmail.TabIndex = 3;
            this.btnFileCabinetEmail.Text = "Email Report";
            this.btnFileCabinetEmail.UseVisualStyleBackColor = true;
            this.btnFileCabinetEmail.Click += new System.EventHandler(this.btnFileCabinetEmail_Click);
            // 
            // tbFileCabinetEmailAddress
            // 
            this.tbFileCabinetEmailAddress.Location = new System.Drawing.Point(12, 164);
            this.tbFileCabinetEmailAddress.Name = "tbFileCabinetEmailAddress";
            this.tbFileCabinetEmailAddress.Size = new System.Drawing.Size(413, 26);
            this.tbFileCabinetEmailAddress.TabIndex = 4;
            this.tbFileCabinetEmailAddress.TextChanged += new System.EventHandler(this.tbFileCabinetEmailAddress_TextChanged);
            // 
            // lblFileCabinetEmailAddress
            // 
            this.lblFileCabinetEmailAddress.AutoSize = true;
            this.lblFileCabinetEmailAddress.Location = new System.Drawing.Point(12, 141);
            this.lblFileCabinetEmailAddress.Name = "lblFileCabinetEmailAddress";
            this.lblFileCabinetEmailAddress.Size = new System.Drawing.Size(133, 20);
            this.lblFileCabinetEmailAddress.TabIndex = 5;
            this.lblFileCabinetEmailAddress.Text = "Email Destination";
            // 
            // ttFileCabinet
            // 
            this.ttFileCabinet.IsBalloon = true;
            // 
            // FileCabinetGUI
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 20F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(444, 206);
            this.Controls.Add(this.lblFileCabinetEmailAddress);
            this.Controls.Add(this.tbFileCabinetEmailAddress);
            this.Controls.Add(this.btnFileCabinetEmail);
            this.Controls.Add(this.btnFileCabinetViewPrint);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.Name = "FileCabinetGUI";
            this.ShowIcon = false;
            this.Text = "FileCabinetGUI";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button btnFileCabinetViewPrint;
        private System.Windows.Forms.Button btnFileCabinetEmail;
        private System.Windows.Forms.TextBox tbFileCabinetEmailAddress;
        private System.Windows.Forms.Label lblFileCabinetEmailAddress;
        private System.Windows.Forms.ToolTip ttFileCabinet;

    }
}
