namespace VisualStudio2010CVeOnDemand
{
    partial class QueryModeSelection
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
            this.btnQueryModeCreateReport = new System.Windows.Forms.Button();
            this.btnQueryModeQM = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // btnQueryModeCreateReport
            // 
            this.btnQueryModeCreateReport.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnQueryModeCreateReport.Location = new System.Drawing.Point(36, 24);
            this.btnQueryModeCreateReport.Name = "btnQueryModeCreateReport";
            this.btnQueryModeCreateReport.Size = new System.Drawing.Size(213, 39);
            this.btnQueryModeCreateReport.TabIndex = 0;
            this.btnQueryModeCreateReport.Text = "Create Report";
            this.btnQueryModeCreateReport.UseVisualStyleBackColor = true;
            this.btnQueryModeCreateReport.Click += new System.EventHandler(this.btnQueryModeCreateReport_Click);
            // 
            // btnQueryModeQM
            // 
            this.btnQueryModeQM.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnQueryModeQM.Location = new System.Drawing.Point(36, 83);
            this.btnQueryModeQM.Name = "btnQueryModeQM";
            this.btnQueryModeQM.Size = new System.Drawing.Size(213, 39);
            this.btnQueryModeQM.TabIndex = 1;
            this.btnQueryModeQM.Text = "Query Mode";
            this.btnQueryModeQM.UseVisualStyleBackColor = true;
            this.btnQueryModeQM.Click += new System.EventHandler(this.btnQueryModeQM_Click);
            // 
            // QueryModeSelection
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 20F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(278, 148);
            this.ControlBox = false;
            this.Controls.Add(this.btnQueryModeQM);
            this.Controls.Add(this.btnQueryModeCreateReport);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.Name = "QueryModeSelection";
            this.Text = "QueryModeSelection";
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button btnQueryModeCreateReport;
        private System.Windows.Forms.Button btnQueryModeQM;
    }
}
