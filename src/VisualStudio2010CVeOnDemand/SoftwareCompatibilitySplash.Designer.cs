namespace VisualStudio2010CVeOnDemand
{
    partial class SoftwareCompatibilitySplash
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
            this.lblSoftwareCompatibilityLine1 = new System.Windows.Forms.Label();
            this.lblSoftwareCompatibilityLine2 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lblSoftwareCompatibilityLine1
            // 
            this.lblSoftwareCompatibilityLine1.Location = new System.Drawing.Point(12, 15);
            this.lblSoftwareCompatibilityLine1.Name = "lblSoftwareCompatibilityLine1";
            this.lblSoftwareCompatibilityLine1.Size = new System.Drawing.Size(400, 40);
            this.lblSoftwareCompatibilityLine1.TabIndex = 0;
            this.lblSoftwareCompatibilityLine1.Text = "TBD";
            // 
            // lblSoftwareCompatibilityLine2
            // 
            this.lblSoftwareCompatibilityLine2.Location = new System.Drawing.Point(12, 60);
            this.lblSoftwareCompatibilityLine2.Name = "lblSoftwareCompatibilityLine2";
            this.lblSoftwareCompatibilityLine2.Size = new System.Drawing.Size(400, 40);
            this.lblSoftwareCompatibilityLine2.TabIndex = 1;
            this.lblSoftwareCompatibilityLine2.Text = "TBD";
            // 
            // SoftwareCompatibilitySplash
            // 
            this.ControlBox = false;
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(424, 110);
            this.Controls.Add(this.lblSoftwareCompatibilityLine2);
            this.Controls.Add(this.lblSoftwareCompatibilityLine1);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Margin = new System.Windows.Forms.Padding(4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SoftwareCompatibilitySplash";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Software Compatibility";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lblSoftwareCompatibilityLine1;
        private System.Windows.Forms.Label lblSoftwareCompatibilityLine2;
    }
}
