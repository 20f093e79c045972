namespace VisualStudio2010CVeOnDemand
{
    partial class CVeOnDemandAbout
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
            this.pictureBoxAbout = new System.Windows.Forms.PictureBox();
            this.lblAboutVersion = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.pelnelinLink = new System.Windows.Forms.LinkLabel();
            this.btnReportGenerationContinue = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxAbout)).BeginInit();
            this.SuspendLayout();
            // 
            // pictureBoxAbout
            // 
            this.pictureBoxAbout.BackgroundImage = global::VisualStudio2010CVeOnDemand.Properties.Resources.CVe_OnDemand_Logo_Gray;
            this.pictureBoxAbout.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pictureBoxAbout.Location = new System.Drawing.Point(47, 12);
            this.pictureBoxAbout.Name = "pictureBoxAbout";
            this.pictureBoxAbout.Size = new System.Drawing.Size(161, 111);
            this.pictureBoxAbout.TabIndex = 0;
            this.pictureBoxAbout.TabStop = false;
            // 
            // lblAboutVersion
            // 
            this.lblAboutVersion.AutoSize = true;
            this.lblAboutVersion.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAboutVersion.Location = new System.Drawing.Point(85, 147);
            this.lblAboutVersion.Name = "lblAboutVersion";
            this.lblAboutVersion.Size = new System.Drawing.Size(84, 16);
            this.lblAboutVersion.TabIndex = 1;
            this.lblAboutVersion.Text = "Version 1.7.0";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(65, 177);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(125, 20);
            this.label1.TabIndex = 5;
            this.label1.Text = "Example Vendor";
            // 
            // pelnelinLink
            // 
            this.pelnelinLink.AutoSize = true;
            this.pelnelinLink.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pelnelinLink.LinkVisited = true;
            this.pelnelinLink.Location = new System.Drawing.Point(75, 217);
            this.pelnelinLink.Name = "pelnelinLink";
            this.pelnelinLink.Size = new System.Drawing.Size(104, 16);
            this.pelnelinLink.TabIndex = 1;
            this.pelnelinLink.TabStop = true;
            this.pelnelinLink.Text = "www.vendor.example";
            this.pelnelinLink.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.pelnelinLink_LinkClicked);
            // 
            // btnReportGenerationContinue
            // 
            this.btnReportGenerationContinue.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnReportGenerationContinue.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnReportGenerationContinue.Location = new System.Drawing.Point(48, 261);
            this.btnReportGenerationContinue.Name = "btnReportGenerationContinue";
            this.btnReportGenerationContinue.Size = new System.Drawing.Size(158, 43);
            this.btnReportGenerationContinue.TabIndex = 2;
            this.btnReportGenerationContinue.Text = "OK";
            this.btnReportGenerationContinue.UseVisualStyleBackColor = true;
            // 
            // CVeOnDemandAbout
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(254, 314);
            this.Controls.Add(this.btnReportGenerationContinue);
            this.Controls.Add(this.pelnelinLink);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.lblAboutVersion);
            this.Controls.Add(this.pictureBoxAbout);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "CVeOnDemandAbout";
            this.ShowIcon = false;
            this.Text = "About CVe On Demand";
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxAbout)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.PictureBox pictureBoxAbout;
        private System.Windows.Forms.Label lblAboutVersion;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.LinkLabel pelnelinLink;
        private System.Windows.Forms.Button btnReportGenerationContinue;
    }
}
