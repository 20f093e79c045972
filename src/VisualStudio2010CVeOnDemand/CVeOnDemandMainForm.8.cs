/*
 * Builds the main window: a fixed-size dialog with a header showing device ID, battery level,
 * status text and a progress bar, above five tabs for tool info, target data, settings, support
 * and reports. InitializeComponent creates every control, sets its layout and default text, and
 * wires its events to handlers in this class. The input boxes and the data and report buttons
 * start disabled. A serial port and a 200 ms timer are registered with the components container
 * and wired here, but nothing here opens the port or starts the timer.
 */
namespace VisualStudio2010CVeOnDemand
{
    using System;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Drawing;
    using System.IO;
    using System.IO.Ports;
    using System.Runtime.InteropServices;
    using System.Threading;
    using System.Windows.Forms;
    using System.Security.Cryptography;

    public partial class CVeOnDemandMainForm : Form
    {
        /// <summary>
        /// Layout is suspended and each PictureBox's BeginInit is called before any property is
        /// set. ResumeLayout and EndInit run last, so each control is laid out once with its final
        /// settings. Every event hookup names a handler of this class, so renaming a handler means
        /// changing its hookup here too.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CVeOnDemandMainForm));
            this.tbSummaryStatus = new System.Windows.Forms.TextBox();
            this.tabCVeOnDemand = new System.Windows.Forms.TabControl();
            this.tabMoldData = new System.Windows.Forms.TabPage();
            this.lblMoldID = new System.Windows.Forms.TextBox();
            this.lblCustomer = new System.Windows.Forms.TextBox();
            this.lblPartName = new System.Windows.Forms.TextBox();
            this.lblProgramName = new System.Windows.Forms.TextBox();
            this.btnGenerateReport = new System.Windows.Forms.Button();
            this.btnGetCVeData = new System.Windows.Forms.Button();
            this.tbCustomer = new System.Windows.Forms.TextBox();
            this.tbProgramName = new System.Windows.Forms.TextBox();
            this.tbPartName = new System.Windows.Forms.TextBox();
            this.tbMoldID = new System.Windows.Forms.TextBox();
            this.tabTargetData = new System.Windows.Forms.TabPage();
            this.lblMaintInterval = new System.Windows.Forms.TextBox();
            this.lblInitMaintRequirement = new System.Windows.Forms.TextBox();
            this.lblTargetCycleTimeHelp = new System.Windows.Forms.TextBox();
            this.lblTargetActivityHelp = new System.Windows.Forms.TextBox();
            this.lblMaintenanceInterval = new System.Windows.Forms.TextBox();
            this.lblMaintenanceRequirement = new System.Windows.Forms.TextBox();
            this.lblTargetCycle = new System.Windows.Forms.TextBox();
            this.lblTargetActivity = new System.Windows.Forms.TextBox();
            this.btnGenerateReport2 = new System.Windows.Forms.Button();
            this.btnGetCVeData2 = new System.Windows.Forms.Button();
            this.tbMaintenanceInterval = new System.Windows.Forms.TextBox();
            this.tbMaintenaceRequirement = new System.Windows.Forms.TextBox();
            this.tbTargetCycleTime = new System.Windows.Forms.TextBox();
            this.tbTargetActivity = new System.Windows.Forms.TextBox();
            this.tabDataStorage = new System.Windows.Forms.TabPage();
            this.cbEncryptedRootFile = new System.Windows.Forms.CheckBox();
            this.cbXLSPDFFileType = new System.Windows.Forms.CheckBox();
            this.lblFileType = new System.Windows.Forms.Label();
            this.tenthLanguageFlag = new System.Windows.Forms.PictureBox();
            this.ninethLanguageFlag = new System.Windows.Forms.PictureBox();
            this.eigthLanguageFlag = new System.Windows.Forms.PictureBox();
            this.seventhLanguageFlag = new System.Windows.Forms.PictureBox();
            this.lblpreferencesconfirm = new System.Windows.Forms.TextBox();
            this.lblpreferencesnetworkdriveindicator = new System.Windows.Forms.TextBox();
            this.lblpreferencesdatalossrisk = new System.Windows.Forms.TextBox();
            this.sixthLanguageFlag = new System.Windows.Forms.PictureBox();
            this.FifthLanguageFlag = new System.Windows.Forms.PictureBox();
            this.ChinseseLanguageFlag = new System.Windows.Forms.PictureBox();
            this.GermanLanguageFlag = new System.Windows.Forms.PictureBox();
            this.SpanishLanguageFlag = new System.Windows.Forms.PictureBox();
            this.EnglishLanguageFlag = new System.Windows.Forms.PictureBox();
            this.lblSelectLanguage = new System.Windows.Forms.Label();
            this.lblpreferencescurrentset = new System.Windows.Forms.Label();
            this.btnPreferencesConfirm = new System.Windows.Forms.Button();
            this.btnDataStorageBrowse = new System.Windows.Forms.Button();
            this.tbReportFilesPath = new System.Windows.Forms.TextBox();
            this.lblReportsPath = new System.Windows.Forms.Label();
            this.tabSupport = new System.Windows.Forms.TabPage();
            this.btnLocalEmailClientConfigure = new System.Windows.Forms.Button();
            this.btnUnlockPassword = new System.Windows.Forms.Button();
            this.btnRequestUnlock = new System.Windows.Forms.Button();
            this.btnRequestHelp = new System.Windows.Forms.Button();
            this.tabReports = new System.Windows.Forms.TabPage();
            this.lblSelectEncryptedReport = new System.Windows.Forms.Label();
            this.lblSelectExcelReport = new System.Windows.Forms.Label();
            this.cmbEncryptedReportSelect = new System.Windows.Forms.ComboBox();
            this.cmbSelectExcelReportFile = new System.Windows.Forms.ComboBox();
            this.tbDeviceID = new System.Windows.Forms.TextBox();
            this.tbBatteryLevel = new System.Windows.Forms.TextBox();
            this.PELNELINLogo = new System.Windows.Forms.PictureBox();
            this.btnAbout = new System.Windows.Forms.Button();
            this.MainPanelLogoBox = new System.Windows.Forms.PictureBox();
            this.lblCopyright = new System.Windows.Forms.Label();
            this.lblMainPanelStatus = new System.Windows.Forms.Label();
            this.CVeOnDemandSerialPort = new System.IO.Ports.SerialPort(this.components);
            this.CVeOnDemandTimer = new System.Windows.Forms.Timer(this.components);
            this.CVeprogressBar = new System.Windows.Forms.ProgressBar();
            this.lblCVeDeviceID = new System.Windows.Forms.TextBox();
            this.lblCVeBatLevel = new System.Windows.Forms.TextBox();
            this.tabCVeOnDemand.SuspendLayout();
            this.tabMoldData.SuspendLayout();
            this.tabTargetData.SuspendLayout();
            this.tabDataStorage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tenthLanguageFlag)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ninethLanguageFlag)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.eigthLanguageFlag)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.seventhLanguageFlag)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sixthLanguageFlag)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.FifthLanguageFlag)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ChinseseLanguageFlag)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.GermanLanguageFlag)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.SpanishLanguageFlag)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.EnglishLanguageFlag)).BeginInit();
            this.tabSupport.SuspendLayout();
            this.tabReports.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PELNELINLogo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.MainPanelLogoBox)).BeginInit();
            this.SuspendLayout();
            // 
            // tbSummaryStatus
            //
            this.tbSummaryStatus.Cursor = System.Windows.Forms.Cursors.Default;
            this.tbSummaryStatus.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbSummaryStatus.Location = new System.Drawing.Point(12, 141);
            this.tbSummaryStatus.Name = "tbSummaryStatus";
            this.tbSummaryStatus.ReadOnly = true;
            this.tbSummaryStatus.Size = new System.Drawing.Size(565, 22);
            this.tbSummaryStatus.TabIndex = 2;
            this.tbSummaryStatus.MouseDown += new System.Windows.Forms.MouseEventHandler(this.tbSummaryStatus_MouseDown);
            // 
            // tabCVeOnDemand
            // 
            this.tabCVeOnDemand.AllowDrop = true;
            this.tabCVeOnDemand.Controls.Add(this.tabMoldData);
            this.tabCVeOnDemand.Controls.Add(this.tabTargetData);
            this.tabCVeOnDemand.Controls.Add(this.tabDataStorage);
            this.tabCVeOnDemand.Controls.Add(this.tabSupport);
            this.tabCVeOnDemand.Controls.Add(this.tabReports);
            this.tabCVeOnDemand.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tabCVeOnDemand.Location = new System.Drawing.Point(8, 204);
            this.tabCVeOnDemand.Name = "tabCVeOnDemand";
            this.tabCVeOnDemand.SelectedIndex = 0;
            this.tabCVeOnDemand.Size = new System.Drawing.Size(569, 280);
            this.tabCVeOnDemand.TabIndex = 4;
            this.tabCVeOnDemand.Selecting += new System.Windows.Forms.TabControlCancelEventHandler(this.tabCVeOnDemand_Selecting);
            // 
            // tabMoldData
            // 
            this.tabMoldData.Controls.Add(this.lblMoldID);
            this.tabMoldData.Controls.Add(this.lblCustomer);
            this.tabMoldData.Controls.Add(this.lblPartName);
            this.tabMoldData.Controls.Add(this.lblProgramName);
            this.tabMoldData.Controls.Add(this.btnGenerateReport);
            this.tabMoldData.Controls.Add(this.btnGetCVeData);
            this.tabMoldData.Controls.Add(this.tbCustomer);
            this.tabMoldData.Controls.Add(this.tbProgramName);
            this.tabMoldData.Controls.Add(this.tbPartName);
            this.tabMoldData.Controls.Add(this.tbMoldID);
            this.tabMoldData.Location = new System.Drawing.Point(4, 25);
            this.tabMoldData.Name = "tabMoldData";
            this.tabMoldData.Padding = new System.Windows.Forms.Padding(3);
            this.tabMoldData.Size = new System.Drawing.Size(561, 251);
            this.tabMoldData.TabIndex = 0;
            this.tabMoldData.Text = "Tool Info";
            this.tabMoldData.UseVisualStyleBackColor = true;
            //
            // lblMoldID
            // 
            this.lblMoldID.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lblMoldID.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblMoldID.ForeColor = System.Drawing.Color.Black;
            this.lblMoldID.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblMoldID.Location = new System.Drawing.Point(6, 33);
            this.lblMoldID.Multiline = true;
            this.lblMoldID.Name = "lblMoldID";
            this.lblMoldID.ReadOnly = true;
            this.lblMoldID.Size = new System.Drawing.Size(234, 22);
            this.lblMoldID.TabIndex = 13;
            this.lblMoldID.Text = "TBD";
            this.lblMoldID.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.lblMoldID.Click += new System.EventHandler(this.lblMoldID_Click);
            this.lblMoldID.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lblMoldID_MouseDown);
            // 
            // lblCustomer
            // 
            this.lblCustomer.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lblCustomer.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblCustomer.Location = new System.Drawing.Point(6, 120);
            this.lblCustomer.Name = "lblCustomer";
            this.lblCustomer.ReadOnly = true;
            this.lblCustomer.Size = new System.Drawing.Size(234, 15);
            this.lblCustomer.TabIndex = 12;
            this.lblCustomer.Text = "Customer";
            this.lblCustomer.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.lblCustomer.Click += new System.EventHandler(this.lblCustomer_Click);
            this.lblCustomer.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lblCustomer_MouseDown);
            // 
            // lblPartName
            // 
            this.lblPartName.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lblPartName.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblPartName.Location = new System.Drawing.Point(6, 92);
            this.lblPartName.Name = "lblPartName";
            this.lblPartName.ReadOnly = true;
            this.lblPartName.Size = new System.Drawing.Size(234, 15);
            this.lblPartName.TabIndex = 11;
            this.lblPartName.Text = "Part Name";
            this.lblPartName.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.lblPartName.Click += new System.EventHandler(this.lblPartName_Click);
            this.lblPartName.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lblPartName_MouseDown);
            // 
            // lblProgramName
            // 
            this.lblProgramName.BackColor = System.Drawing.SystemColors.Control;
            this.lblProgramName.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lblProgramName.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblProgramName.Location = new System.Drawing.Point(6, 61);
            this.lblProgramName.Multiline = true;
            this.lblProgramName.Name = "lblProgramName";
            this.lblProgramName.ReadOnly = true;
            this.lblProgramName.Size = new System.Drawing.Size(234, 22);
            this.lblProgramName.TabIndex = 9;
            this.lblProgramName.Text = "Program Name";
            this.lblProgramName.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.lblProgramName.Click += new System.EventHandler(this.lblProgramName_Click);
            this.lblProgramName.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lblProgramName_MouseDown);
            // 
            // btnGenerateReport
            // 
            this.btnGenerateReport.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnGenerateReport.Enabled = false;
            this.btnGenerateReport.Location = new System.Drawing.Point(308, 177);
            this.btnGenerateReport.Name = "btnGenerateReport";
            this.btnGenerateReport.Size = new System.Drawing.Size(158, 43);
            this.btnGenerateReport.TabIndex = 8;
            this.btnGenerateReport.Text = "Generate Report";
            this.btnGenerateReport.UseVisualStyleBackColor = true;
            this.btnGenerateReport.Click += new System.EventHandler(this.btnGenerateReport_Click);
            // 
            // btnGetCVeData
            // 
            this.btnGetCVeData.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnGetCVeData.Enabled = false;
            this.btnGetCVeData.Location = new System.Drawing.Point(94, 177);
            this.btnGetCVeData.Name = "btnGetCVeData";
            this.btnGetCVeData.Size = new System.Drawing.Size(163, 43);
            this.btnGetCVeData.TabIndex = 7;
            this.btnGetCVeData.Text = "Get CVe Data";
            this.btnGetCVeData.UseVisualStyleBackColor = true;
            this.btnGetCVeData.Click += new System.EventHandler(this.btnGetCVeData_Click);
            // 
            // tbCustomer
            // 
            this.tbCustomer.Enabled = false;
            this.tbCustomer.Location = new System.Drawing.Point(286, 120);
            this.tbCustomer.MaxLength = 29;
            this.tbCustomer.Name = "tbCustomer";
            this.tbCustomer.Size = new System.Drawing.Size(135, 22);
            this.tbCustomer.TabIndex = 4;
            this.tbCustomer.Text = "Required";
            this.tbCustomer.TextChanged += new System.EventHandler(this.tbCustomer_TextChanged);
            // 
            // tbProgramName
            // 
            this.tbProgramName.Enabled = false;
            this.tbProgramName.Location = new System.Drawing.Point(286, 61);
            this.tbProgramName.MaxLength = 14;
            this.tbProgramName.Name = "tbProgramName";
            this.tbProgramName.Size = new System.Drawing.Size(135, 22);
            this.tbProgramName.TabIndex = 3;
            this.tbProgramName.Text = "Optional";
            this.tbProgramName.TextChanged += new System.EventHandler(this.tbProgramName_TextChanged);
            this.tbProgramName.GotFocus += new System.EventHandler(this.tbProgramName_GotFocus);
            // 
            // tbPartName
            // 
            this.tbPartName.Enabled = false;
            this.tbPartName.Location = new System.Drawing.Point(286, 89);
            this.tbPartName.MaxLength = 19;
            this.tbPartName.Name = "tbPartName";
            this.tbPartName.Size = new System.Drawing.Size(135, 22);
            this.tbPartName.TabIndex = 1;
            this.tbPartName.Text = "Required";
            this.tbPartName.TextChanged += new System.EventHandler(this.tbPartName_TextChanged);
            // 
            // tbMoldID
            // 
            this.tbMoldID.Enabled = false;
            this.tbMoldID.Location = new System.Drawing.Point(286, 33);
            this.tbMoldID.MaxLength = 9;
            this.tbMoldID.Name = "tbMoldID";
            this.tbMoldID.Size = new System.Drawing.Size(94, 22);
            this.tbMoldID.TabIndex = 0;
            this.tbMoldID.Text = "Required";
            this.tbMoldID.TextChanged += new System.EventHandler(this.tbMoldID_TextChanged);
            // 
            // tabTargetData
            // 
            this.tabTargetData.Controls.Add(this.lblMaintInterval);
            this.tabTargetData.Controls.Add(this.lblInitMaintRequirement);
            this.tabTargetData.Controls.Add(this.lblTargetCycleTimeHelp);
            this.tabTargetData.Controls.Add(this.lblTargetActivityHelp);
            this.tabTargetData.Controls.Add(this.lblMaintenanceInterval);
            this.tabTargetData.Controls.Add(this.lblMaintenanceRequirement);
            this.tabTargetData.Controls.Add(this.lblTargetCycle);
            this.tabTargetData.Controls.Add(this.lblTargetActivity);
            this.tabTargetData.Controls.Add(this.btnGenerateReport2);
            this.tabTargetData.Controls.Add(this.btnGetCVeData2);
            this.tabTargetData.Controls.Add(this.tbMaintenanceInterval);
            this.tabTargetData.Controls.Add(this.tbMaintenaceRequirement);
            this.tabTargetData.Controls.Add(this.tbTargetCycleTime);
            this.tabTargetData.Controls.Add(this.tbTargetActivity);
            this.tabTargetData.Location = new System.Drawing.Point(4, 25);
            this.tabTargetData.Name = "tabTargetData";
            this.tabTargetData.Size = new System.Drawing.Size(561, 251);
            this.tabTargetData.TabIndex = 3;
            this.tabTargetData.Text = "Target Data";
            this.tabTargetData.UseVisualStyleBackColor = true;
            //
            // lblMaintInterval
            //
            this.lblMaintInterval.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lblMaintInterval.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblMaintInterval.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMaintInterval.Location = new System.Drawing.Point(342, 137);
            this.lblMaintInterval.Multiline = true;
            this.lblMaintInterval.Name = "lblMaintInterval";
            this.lblMaintInterval.ReadOnly = true;
            this.lblMaintInterval.Size = new System.Drawing.Size(216, 35);
            this.lblMaintInterval.TabIndex = 44;
            this.lblMaintInterval.Text = "TBD";
            this.lblMaintInterval.Click += new System.EventHandler(this.lblMaintInterval_Click);
            this.lblMaintInterval.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lblMaintInterval_MouseDown);
            //
            // lblInitMaintRequirement
            //
            this.lblInitMaintRequirement.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lblInitMaintRequirement.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblInitMaintRequirement.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblInitMaintRequirement.Location = new System.Drawing.Point(342, 98);
            this.lblInitMaintRequirement.Multiline = true;
            this.lblInitMaintRequirement.Name = "lblInitMaintRequirement";
            this.lblInitMaintRequirement.ReadOnly = true;
            this.lblInitMaintRequirement.Size = new System.Drawing.Size(214, 34);
            this.lblInitMaintRequirement.TabIndex = 43;
            this.lblInitMaintRequirement.Text = "TBD";
            this.lblInitMaintRequirement.Click += new System.EventHandler(this.lblInitMaintRequirement_Click);
            this.lblInitMaintRequirement.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lblInitMaintRequirement_MouseDown);
            //
            // lblTargetCycleTimeHelp
            //
            this.lblTargetCycleTimeHelp.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lblTargetCycleTimeHelp.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblTargetCycleTimeHelp.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTargetCycleTimeHelp.Location = new System.Drawing.Point(342, 65);
            this.lblTargetCycleTimeHelp.Multiline = true;
            this.lblTargetCycleTimeHelp.Name = "lblTargetCycleTimeHelp";
            this.lblTargetCycleTimeHelp.ReadOnly = true;
            this.lblTargetCycleTimeHelp.Size = new System.Drawing.Size(214, 29);
            this.lblTargetCycleTimeHelp.TabIndex = 42;
            this.lblTargetCycleTimeHelp.Text = "TBD";
            this.lblTargetCycleTimeHelp.Click += new System.EventHandler(this.lblTargetCycleTimeHelp_Click);
            this.lblTargetCycleTimeHelp.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lblTargetCycleTimeHelp_MouseDown);
            //
            // lblTargetActivityHelp
            //
            this.lblTargetActivityHelp.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lblTargetActivityHelp.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblTargetActivityHelp.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTargetActivityHelp.Location = new System.Drawing.Point(342, 22);
            this.lblTargetActivityHelp.Multiline = true;
            this.lblTargetActivityHelp.Name = "lblTargetActivityHelp";
            this.lblTargetActivityHelp.ReadOnly = true;
            this.lblTargetActivityHelp.Size = new System.Drawing.Size(212, 31);
            this.lblTargetActivityHelp.TabIndex = 41;
            this.lblTargetActivityHelp.Text = "TBD";
            this.lblTargetActivityHelp.Click += new System.EventHandler(this.lblTargetActivityHelp_Click);
            this.lblTargetActivityHelp.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lblTargetActivityHelp_MouseDown);
            // 
            // lblMaintenanceInterval
            // 
            this.lblMaintenanceInterval.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lblMaintenanceInterval.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblMaintenanceInterval.Location = new System.Drawing.Point(3, 143);
            this.lblMaintenanceInterval.Multiline = true;
            this.lblMaintenanceInterval.Name = "lblMaintenanceInterval";
            this.lblMaintenanceInterval.ReadOnly = true;
            this.lblMaintenanceInterval.Size = new System.Drawing.Size(233, 19);
            this.lblMaintenanceInterval.TabIndex = 13;
            this.lblMaintenanceInterval.Text = "Target PM Interval";
            this.lblMaintenanceInterval.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.lblMaintenanceInterval.Click += new System.EventHandler(this.lblMaintenanceInterval_Click);
            this.lblMaintenanceInterval.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lblMaintenanceInterval_MouseDown);
            //
            // lblMaintenanceRequirement
            //
            this.lblMaintenanceRequirement.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lblMaintenanceRequirement.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblMaintenanceRequirement.Location = new System.Drawing.Point(3, 105);
            this.lblMaintenanceRequirement.Name = "lblMaintenanceRequirement";
            this.lblMaintenanceRequirement.ReadOnly = true;
            this.lblMaintenanceRequirement.Size = new System.Drawing.Size(233, 15);
            this.lblMaintenanceRequirement.TabIndex = 13;
            this.lblMaintenanceRequirement.Text = "Init PM Point";
            this.lblMaintenanceRequirement.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.lblMaintenanceRequirement.Click += new System.EventHandler(this.lblMaintenanceRequirement_Click);
            this.lblMaintenanceRequirement.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lblMaintenanceRequirement_MouseDown);
            //
            // lblTargetCycle
            //
            this.lblTargetCycle.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lblTargetCycle.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblTargetCycle.Location = new System.Drawing.Point(3, 66);
            this.lblTargetCycle.Multiline = true;
            this.lblTargetCycle.Name = "lblTargetCycle";
            this.lblTargetCycle.ReadOnly = true;
            this.lblTargetCycle.Size = new System.Drawing.Size(233, 19);
            this.lblTargetCycle.TabIndex = 13;
            this.lblTargetCycle.Text = "Target Cycle";
            this.lblTargetCycle.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.lblTargetCycle.Click += new System.EventHandler(this.lblTargetCycle_Click);
            this.lblTargetCycle.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lblTargetCycle_MouseDown);
            //
            // lblTargetActivity
            //
            this.lblTargetActivity.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lblTargetActivity.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblTargetActivity.Location = new System.Drawing.Point(3, 28);
            this.lblTargetActivity.Multiline = true;
            this.lblTargetActivity.Name = "lblTargetActivity";
            this.lblTargetActivity.ReadOnly = true;
            this.lblTargetActivity.Size = new System.Drawing.Size(233, 19);
            this.lblTargetActivity.TabIndex = 40;
            this.lblTargetActivity.Text = "Target Activity (%)";
            this.lblTargetActivity.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.lblTargetActivity.Click += new System.EventHandler(this.lblTargetActivity_Click);
            this.lblTargetActivity.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lblTargetActivity_MouseDown);
            // 
            // btnGenerateReport2
            // 
            this.btnGenerateReport2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnGenerateReport2.Enabled = false;
            this.btnGenerateReport2.Location = new System.Drawing.Point(308, 177);
            this.btnGenerateReport2.Name = "btnGenerateReport2";
            this.btnGenerateReport2.Size = new System.Drawing.Size(158, 43);
            this.btnGenerateReport2.TabIndex = 39;
            this.btnGenerateReport2.Text = "Generate Report";
            this.btnGenerateReport2.UseVisualStyleBackColor = true;
            this.btnGenerateReport2.Click += new System.EventHandler(this.btnGenerateReport_Click);
            // 
            // btnGetCVeData2
            // 
            this.btnGetCVeData2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnGetCVeData2.Enabled = false;
            this.btnGetCVeData2.Location = new System.Drawing.Point(94, 177);
            this.btnGetCVeData2.Name = "btnGetCVeData2";
            this.btnGetCVeData2.Size = new System.Drawing.Size(163, 43);
            this.btnGetCVeData2.TabIndex = 38;
            this.btnGetCVeData2.Text = "Get CVe Data";
            this.btnGetCVeData2.UseVisualStyleBackColor = true;
            this.btnGetCVeData2.Click += new System.EventHandler(this.btnGetCVeData_Click);
            // 
            // tbMaintenanceInterval
            // 
            this.tbMaintenanceInterval.Enabled = false;
            this.tbMaintenanceInterval.Location = new System.Drawing.Point(242, 140);
            this.tbMaintenanceInterval.MaxLength = 10;
            this.tbMaintenanceInterval.Name = "tbMaintenanceInterval";
            this.tbMaintenanceInterval.Size = new System.Drawing.Size(94, 22);
            this.tbMaintenanceInterval.TabIndex = 35;
            this.tbMaintenanceInterval.Text = "Optional";
            this.tbMaintenanceInterval.TextChanged += new System.EventHandler(this.tbMaintenanceInterval_TextChanged);
            this.tbMaintenanceInterval.GotFocus += new System.EventHandler(this.tbMaintenanceInterval_GotFocus);
            // 
            // tbMaintenaceRequirement
            // 
            this.tbMaintenaceRequirement.Enabled = false;
            this.tbMaintenaceRequirement.Location = new System.Drawing.Point(242, 102);
            this.tbMaintenaceRequirement.MaxLength = 10;
            this.tbMaintenaceRequirement.Name = "tbMaintenaceRequirement";
            this.tbMaintenaceRequirement.Size = new System.Drawing.Size(94, 22);
            this.tbMaintenaceRequirement.TabIndex = 32;
            this.tbMaintenaceRequirement.Text = "Optional";
            this.tbMaintenaceRequirement.TextChanged += new System.EventHandler(this.tbMaintenaceRequirement_TextChanged);
            this.tbMaintenaceRequirement.GotFocus += new System.EventHandler(this.tbMaintenaceRequirement_GotFocus);
            // 
            // tbTargetCycleTime
            // 
            this.tbTargetCycleTime.Enabled = false;
            this.tbTargetCycleTime.Location = new System.Drawing.Point(242, 63);
            this.tbTargetCycleTime.MaxLength = 10;
            this.tbTargetCycleTime.Name = "tbTargetCycleTime";
            this.tbTargetCycleTime.Size = new System.Drawing.Size(94, 22);
            this.tbTargetCycleTime.TabIndex = 27;
            this.tbTargetCycleTime.Text = "Optional";
            this.tbTargetCycleTime.TextChanged += new System.EventHandler(this.tbTargetCycleTime_TextChanged);
            this.tbTargetCycleTime.GotFocus += new System.EventHandler(this.tbTargetCycleTime_GotFocus);
            // 
            // tbTargetActivity
            // 
            this.tbTargetActivity.Enabled = false;
            this.tbTargetActivity.Location = new System.Drawing.Point(242, 25);
            this.tbTargetActivity.MaxLength = 10;
            this.tbTargetActivity.Name = "tbTargetActivity";
            this.tbTargetActivity.Size = new System.Drawing.Size(94, 22);
            this.tbTargetActivity.TabIndex = 26;
            this.tbTargetActivity.Text = "Optional";
            this.tbTargetActivity.TextChanged += new System.EventHandler(this.tbTargetActivity_TextChanged);
            this.tbTargetActivity.GotFocus += new System.EventHandler(this.tbTargetActivity_GotFocus);
            // 
            // tabDataStorage
            // 
            this.tabDataStorage.Controls.Add(this.cbEncryptedRootFile);
            this.tabDataStorage.Controls.Add(this.cbXLSPDFFileType);
            this.tabDataStorage.Controls.Add(this.lblFileType);
            this.tabDataStorage.Controls.Add(this.tenthLanguageFlag);
            this.tabDataStorage.Controls.Add(this.ninethLanguageFlag);
            this.tabDataStorage.Controls.Add(this.eigthLanguageFlag);
            this.tabDataStorage.Controls.Add(this.seventhLanguageFlag);
            this.tabDataStorage.Controls.Add(this.lblpreferencesconfirm);
            this.tabDataStorage.Controls.Add(this.lblpreferencesnetworkdriveindicator);
            this.tabDataStorage.Controls.Add(this.lblpreferencesdatalossrisk);
            this.tabDataStorage.Controls.Add(this.sixthLanguageFlag);
            this.tabDataStorage.Controls.Add(this.FifthLanguageFlag);
            this.tabDataStorage.Controls.Add(this.ChinseseLanguageFlag);
            this.tabDataStorage.Controls.Add(this.GermanLanguageFlag);
            this.tabDataStorage.Controls.Add(this.SpanishLanguageFlag);
            this.tabDataStorage.Controls.Add(this.EnglishLanguageFlag);
            this.tabDataStorage.Controls.Add(this.lblSelectLanguage);
            this.tabDataStorage.Controls.Add(this.lblpreferencescurrentset);
            this.tabDataStorage.Controls.Add(this.btnPreferencesConfirm);
            this.tabDataStorage.Controls.Add(this.btnDataStorageBrowse);
            this.tabDataStorage.Controls.Add(this.tbReportFilesPath);
            this.tabDataStorage.Controls.Add(this.lblReportsPath);
            
            this.tabDataStorage.Location = new System.Drawing.Point(4, 25);
            this.tabDataStorage.Name = "tabDataStorage";
            this.tabDataStorage.Padding = new System.Windows.Forms.Padding(3);
            this.tabDataStorage.Size = new System.Drawing.Size(561, 251);
            this.tabDataStorage.TabIndex = 1;
            this.tabDataStorage.Text = "Settings";
            this.tabDataStorage.UseVisualStyleBackColor = true;
            // 
            // cbEncryptedRootFile
            //
            this.cbEncryptedRootFile.AutoSize = true;
            this.cbEncryptedRootFile.Checked = true;
            this.cbEncryptedRootFile.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbEncryptedRootFile.Enabled = false;
            this.cbEncryptedRootFile.Location = new System.Drawing.Point(413, 84);
            this.cbEncryptedRootFile.Name = "cbEncryptedRootFile";
            this.cbEncryptedRootFile.Size = new System.Drawing.Size(145, 20);
            this.cbEncryptedRootFile.TabIndex = 28;
            this.cbEncryptedRootFile.Text = "Encrypted Root File";
            this.cbEncryptedRootFile.UseVisualStyleBackColor = true;
            // 
            // cbXLSPDFFileType
            // 
            this.cbXLSPDFFileType.AutoSize = true;
            this.cbXLSPDFFileType.Location = new System.Drawing.Point(345, 84);
            this.cbXLSPDFFileType.Name = "cbXLSPDFFileType";
            this.cbXLSPDFFileType.Size = new System.Drawing.Size(66, 20);
            this.cbXLSPDFFileType.TabIndex = 27;
            this.cbXLSPDFFileType.Text = "xls/pdf";
            this.cbXLSPDFFileType.UseVisualStyleBackColor = true;
            this.cbXLSPDFFileType.CheckedChanged += new System.EventHandler(this.cbXLSPDFFileType_CheckedChanged);
            // 
            // lblFileType
            // 
            this.lblFileType.AutoSize = true;
            this.lblFileType.Location = new System.Drawing.Point(273, 85);
            this.lblFileType.Name = "lblFileType";
            this.lblFileType.Size = new System.Drawing.Size(59, 16);
            this.lblFileType.TabIndex = 26;
            this.lblFileType.Text = "Filetype:";
            //
            // tenthLanguageFlag
            // 
            this.tenthLanguageFlag.Cursor = System.Windows.Forms.Cursors.Hand;
            this.tenthLanguageFlag.Location = new System.Drawing.Point(487, 47);
            this.tenthLanguageFlag.Name = "tenthLanguageFlag";
            this.tenthLanguageFlag.Size = new System.Drawing.Size(52, 36);
            this.tenthLanguageFlag.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.tenthLanguageFlag.TabIndex = 25;
            this.tenthLanguageFlag.TabStop = false;
            this.tenthLanguageFlag.Click += new System.EventHandler(this.tenthLanguageFlag_Click);
            //
            // ninethLanguageFlag
            // 
            this.ninethLanguageFlag.Cursor = System.Windows.Forms.Cursors.Hand;
            this.ninethLanguageFlag.Location = new System.Drawing.Point(413, 47);
            this.ninethLanguageFlag.Name = "ninethLanguageFlag";
            this.ninethLanguageFlag.Size = new System.Drawing.Size(52, 36);
            this.ninethLanguageFlag.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.ninethLanguageFlag.TabIndex = 24;
            this.ninethLanguageFlag.TabStop = false;
            this.ninethLanguageFlag.Click += new System.EventHandler(this.ninethLanguageFlag_Click);
            //
            // eigthLanguageFlag
            // 
            this.eigthLanguageFlag.Cursor = System.Windows.Forms.Cursors.Hand;
            this.eigthLanguageFlag.Location = new System.Drawing.Point(345, 47);
            this.eigthLanguageFlag.Name = "eigthLanguageFlag";
            this.eigthLanguageFlag.Size = new System.Drawing.Size(52, 36);
            this.eigthLanguageFlag.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.eigthLanguageFlag.TabIndex = 23;
            this.eigthLanguageFlag.TabStop = false;
            this.eigthLanguageFlag.Click += new System.EventHandler(this.eigthLanguageFlag_Click);
            //
            // seventhLanguageFlag
            // 
            this.seventhLanguageFlag.Cursor = System.Windows.Forms.Cursors.Hand;
            this.seventhLanguageFlag.Location = new System.Drawing.Point(277, 47);
            this.seventhLanguageFlag.Name = "seventhLanguageFlag";
            this.seventhLanguageFlag.Size = new System.Drawing.Size(52, 36);
            this.seventhLanguageFlag.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.seventhLanguageFlag.TabIndex = 22;
            this.seventhLanguageFlag.TabStop = false;
            this.seventhLanguageFlag.Click += new System.EventHandler(this.seventhLanguageFlag_Click);
            // 
            // lblpreferencesconfirm
            // 
            this.lblpreferencesconfirm.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lblpreferencesconfirm.Location = new System.Drawing.Point(9, 208);
            this.lblpreferencesconfirm.Multiline = true;
            this.lblpreferencesconfirm.Name = "lblpreferencesconfirm";
            this.lblpreferencesconfirm.ReadOnly = true;
            this.lblpreferencesconfirm.Size = new System.Drawing.Size(419, 37);
            this.lblpreferencesconfirm.TabIndex = 21;
            // 
            // lblpreferencesnetworkdriveindicator
            // 
            this.lblpreferencesnetworkdriveindicator.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lblpreferencesnetworkdriveindicator.Location = new System.Drawing.Point(9, 182);
            this.lblpreferencesnetworkdriveindicator.Multiline = true;
            this.lblpreferencesnetworkdriveindicator.Name = "lblpreferencesnetworkdriveindicator";
            this.lblpreferencesnetworkdriveindicator.ReadOnly = true;
            this.lblpreferencesnetworkdriveindicator.Size = new System.Drawing.Size(419, 20);
            this.lblpreferencesnetworkdriveindicator.TabIndex = 20;
            // 
            // lblpreferencesdatalossrisk
            // 
            this.lblpreferencesdatalossrisk.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lblpreferencesdatalossrisk.Location = new System.Drawing.Point(9, 149);
            this.lblpreferencesdatalossrisk.Multiline = true;
            this.lblpreferencesdatalossrisk.Name = "lblpreferencesdatalossrisk";
            this.lblpreferencesdatalossrisk.ReadOnly = true;
            this.lblpreferencesdatalossrisk.Size = new System.Drawing.Size(419, 20);
            this.lblpreferencesdatalossrisk.TabIndex = 19;
            // 
            // sixthLanguageFlag
            // 
            this.sixthLanguageFlag.Cursor = System.Windows.Forms.Cursors.Hand;
            this.sixthLanguageFlag.Location = new System.Drawing.Point(207, 47);
            this.sixthLanguageFlag.Name = "sixthLanguageFlag";
            this.sixthLanguageFlag.Size = new System.Drawing.Size(52, 36);
            this.sixthLanguageFlag.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.sixthLanguageFlag.TabIndex = 18;
            this.sixthLanguageFlag.TabStop = false;
            this.sixthLanguageFlag.Click += new System.EventHandler(this.sixthLanguageFlag_Click);
            // 
            // FifthLanguageFlag
            // 
            this.FifthLanguageFlag.Cursor = System.Windows.Forms.Cursors.Hand;
            this.FifthLanguageFlag.Location = new System.Drawing.Point(487, 6);
            this.FifthLanguageFlag.Name = "FifthLanguageFlag";
            this.FifthLanguageFlag.Size = new System.Drawing.Size(52, 36);
            this.FifthLanguageFlag.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.FifthLanguageFlag.TabIndex = 17;
            this.FifthLanguageFlag.TabStop = false;
            this.FifthLanguageFlag.Click += new System.EventHandler(this.FifthLanguageFlag_Click);
            // 
            // ChinseseLanguageFlag
            // 
            this.ChinseseLanguageFlag.Cursor = System.Windows.Forms.Cursors.Hand;
            this.ChinseseLanguageFlag.Location = new System.Drawing.Point(413, 6);
            this.ChinseseLanguageFlag.Name = "ChinseseLanguageFlag";
            this.ChinseseLanguageFlag.Size = new System.Drawing.Size(52, 36);
            this.ChinseseLanguageFlag.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.ChinseseLanguageFlag.TabIndex = 16;
            this.ChinseseLanguageFlag.TabStop = false;
            this.ChinseseLanguageFlag.Click += new System.EventHandler(this.ChinseseLanguageFlag_Click);
            // 
            // GermanLanguageFlag
            // 
            this.GermanLanguageFlag.Cursor = System.Windows.Forms.Cursors.Hand;
            this.GermanLanguageFlag.Location = new System.Drawing.Point(345, 6);
            this.GermanLanguageFlag.Name = "GermanLanguageFlag";
            this.GermanLanguageFlag.Size = new System.Drawing.Size(52, 36);
            this.GermanLanguageFlag.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.GermanLanguageFlag.TabIndex = 15;
            this.GermanLanguageFlag.TabStop = false;
            this.GermanLanguageFlag.Click += new System.EventHandler(this.GermanLanguageFlag_Click);
            // 
            // SpanishLanguageFlag
            // 
            this.SpanishLanguageFlag.Cursor = System.Windows.Forms.Cursors.Hand;
            this.SpanishLanguageFlag.Location = new System.Drawing.Point(277, 6);
            this.SpanishLanguageFlag.Name = "SpanishLanguageFlag";
            this.SpanishLanguageFlag.Size = new System.Drawing.Size(52, 36);
            this.SpanishLanguageFlag.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.SpanishLanguageFlag.TabIndex = 14;
            this.SpanishLanguageFlag.TabStop = false;
            this.SpanishLanguageFlag.Click += new System.EventHandler(this.SpanishLanguageFlag_Click);
            // 
            // EnglishLanguageFlag
            // 
            this.EnglishLanguageFlag.Cursor = System.Windows.Forms.Cursors.Hand;
            this.EnglishLanguageFlag.Location = new System.Drawing.Point(207, 6);
            this.EnglishLanguageFlag.Name = "EnglishLanguageFlag";
            this.EnglishLanguageFlag.Size = new System.Drawing.Size(52, 36);
            this.EnglishLanguageFlag.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.EnglishLanguageFlag.TabIndex = 13;
            this.EnglishLanguageFlag.TabStop = false;
            this.EnglishLanguageFlag.Click += new System.EventHandler(this.EnglishLanguageFlag_Click);
            // 
            // lblSelectLanguage
            // 
            this.lblSelectLanguage.AutoSize = true;
            this.lblSelectLanguage.Location = new System.Drawing.Point(10, 34);
            this.lblSelectLanguage.Name = "lblSelectLanguage";
            this.lblSelectLanguage.Size = new System.Drawing.Size(110, 16);
            this.lblSelectLanguage.TabIndex = 12;
            this.lblSelectLanguage.Text = "Select Language";
            // 
            // lblpreferencescurrentset
            // 
            this.lblpreferencescurrentset.AutoSize = true;
            this.lblpreferencescurrentset.Location = new System.Drawing.Point(7, 128);
            this.lblpreferencescurrentset.Name = "lblpreferencescurrentset";
            this.lblpreferencescurrentset.Size = new System.Drawing.Size(98, 16);
            this.lblpreferencescurrentset.TabIndex = 8;
            this.lblpreferencescurrentset.Text = "Currently set to:";
            // 
            // btnPreferencesConfirm
            // 
            this.btnPreferencesConfirm.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnPreferencesConfirm.Enabled = false;
            this.btnPreferencesConfirm.Location = new System.Drawing.Point(434, 200);
            this.btnPreferencesConfirm.Name = "btnPreferencesConfirm";
            this.btnPreferencesConfirm.Size = new System.Drawing.Size(105, 43);
            this.btnPreferencesConfirm.TabIndex = 7;
            this.btnPreferencesConfirm.Text = "Save";
            this.btnPreferencesConfirm.UseVisualStyleBackColor = true;
            this.btnPreferencesConfirm.Click += new System.EventHandler(this.btnPreferencesConfirm_Click);
            // 
            // btnDataStorageBrowse
            // 
            this.btnDataStorageBrowse.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnDataStorageBrowse.Location = new System.Drawing.Point(434, 149);
            this.btnDataStorageBrowse.Name = "btnDataStorageBrowse";
            this.btnDataStorageBrowse.Size = new System.Drawing.Size(105, 43);
            this.btnDataStorageBrowse.TabIndex = 1;
            this.btnDataStorageBrowse.Text = "Browse...";
            this.btnDataStorageBrowse.UseVisualStyleBackColor = true;
            this.btnDataStorageBrowse.Click += new System.EventHandler(this.btnDataStorageBrowse_Click);
            // 
            // tbReportFilesPath
            // 
            this.tbReportFilesPath.Location = new System.Drawing.Point(10, 106);
            this.tbReportFilesPath.Name = "tbReportFilesPath";
            this.tbReportFilesPath.ReadOnly = true;
            this.tbReportFilesPath.Size = new System.Drawing.Size(529, 22);
            this.tbReportFilesPath.TabIndex = 0;
            // 
            // lblReportsPath
            // 
            this.lblReportsPath.AutoSize = true;
            this.lblReportsPath.Location = new System.Drawing.Point(6, 85);
            this.lblReportsPath.Name = "lblReportsPath";
            this.lblReportsPath.Size = new System.Drawing.Size(137, 16);
            this.lblReportsPath.TabIndex = 0;
            this.lblReportsPath.Text = "Reports Storage Path";
            // 
            // tabSupport
            // 
            this.tabSupport.Controls.Add(this.btnLocalEmailClientConfigure);
            this.tabSupport.Controls.Add(this.btnUnlockPassword);
            this.tabSupport.Controls.Add(this.btnRequestUnlock);
            this.tabSupport.Controls.Add(this.btnRequestHelp);
            this.tabSupport.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tabSupport.Location = new System.Drawing.Point(4, 25);
            this.tabSupport.Name = "tabSupport";
            this.tabSupport.Padding = new System.Windows.Forms.Padding(0, 0, 7, 0);
            this.tabSupport.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.tabSupport.Size = new System.Drawing.Size(561, 251);
            this.tabSupport.TabIndex = 2;
            this.tabSupport.Text = "Support";
            this.tabSupport.UseVisualStyleBackColor = true;
            // 
            // btnLocalEmailClientConfigure
            // 
            this.btnLocalEmailClientConfigure.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnLocalEmailClientConfigure.Location = new System.Drawing.Point(314, 133);
            this.btnLocalEmailClientConfigure.Name = "btnLocalEmailClientConfigure";
            this.btnLocalEmailClientConfigure.Size = new System.Drawing.Size(158, 43);
            this.btnLocalEmailClientConfigure.TabIndex = 13;
            this.btnLocalEmailClientConfigure.Text = "Configure Email";
            this.btnLocalEmailClientConfigure.UseVisualStyleBackColor = true;
            this.btnLocalEmailClientConfigure.Click += new System.EventHandler(this.btnLocalEmailClientConfigure_Click);
            // 
            // btnUnlockPassword
            // 
            this.btnUnlockPassword.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnUnlockPassword.Location = new System.Drawing.Point(314, 65);
            this.btnUnlockPassword.Name = "btnUnlockPassword";
            this.btnUnlockPassword.Size = new System.Drawing.Size(158, 43);
            this.btnUnlockPassword.TabIndex = 3;
            this.btnUnlockPassword.Text = "Unlock Password";
            this.btnUnlockPassword.UseVisualStyleBackColor = true;
            this.btnUnlockPassword.Click += new System.EventHandler(this.btnUnlockPassword_Click);
            // 
            // btnRequestUnlock
            // 
            this.btnRequestUnlock.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnRequestUnlock.Location = new System.Drawing.Point(88, 133);
            this.btnRequestUnlock.Name = "btnRequestUnlock";
            this.btnRequestUnlock.Size = new System.Drawing.Size(158, 43);
            this.btnRequestUnlock.TabIndex = 1;
            this.btnRequestUnlock.Text = "Request Unlock";
            this.btnRequestUnlock.UseVisualStyleBackColor = true;
            this.btnRequestUnlock.Click += new System.EventHandler(this.btnRequestUnlock_Click);
            // 
            // btnRequestHelp
            // 
            this.btnRequestHelp.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnRequestHelp.Location = new System.Drawing.Point(88, 65);
            this.btnRequestHelp.Name = "btnRequestHelp";
            this.btnRequestHelp.Size = new System.Drawing.Size(158, 43);
            this.btnRequestHelp.TabIndex = 0;
            this.btnRequestHelp.Text = "Request Help";
            this.btnRequestHelp.UseVisualStyleBackColor = true;
            this.btnRequestHelp.Click += new System.EventHandler(this.btnRequestHelp_Click);
            // 
            // tabReports
            // 
            this.tabReports.Controls.Add(this.lblSelectEncryptedReport);
            this.tabReports.Controls.Add(this.lblSelectExcelReport);
            this.tabReports.Controls.Add(this.cmbEncryptedReportSelect);
            this.tabReports.Controls.Add(this.cmbSelectExcelReportFile);
            this.tabReports.Location = new System.Drawing.Point(4, 25);
            this.tabReports.Name = "tabReports";
            this.tabReports.Size = new System.Drawing.Size(561, 251);
            this.tabReports.TabIndex = 4;
            this.tabReports.Text = "Reports";
            this.tabReports.UseVisualStyleBackColor = true;
            this.tabReports.Click += new System.EventHandler(this.tabReports_Click);
            // 
            // lblSelectEncryptedReport
            // 
            this.lblSelectEncryptedReport.AutoSize = true;
            this.lblSelectEncryptedReport.Location = new System.Drawing.Point(20, 103);
            this.lblSelectEncryptedReport.Name = "lblSelectEncryptedReport";
            this.lblSelectEncryptedReport.Size = new System.Drawing.Size(154, 16);
            this.lblSelectEncryptedReport.TabIndex = 3;
            this.lblSelectEncryptedReport.Text = "Select Encrypted Report";
            // 
            // lblSelectExcelReport
            // 
            this.lblSelectExcelReport.AutoSize = true;
            this.lblSelectExcelReport.Location = new System.Drawing.Point(20, 41);
            this.lblSelectExcelReport.Name = "lblSelectExcelReport";
            this.lblSelectExcelReport.Size = new System.Drawing.Size(126, 16);
            this.lblSelectExcelReport.TabIndex = 2;
            this.lblSelectExcelReport.Text = "Select Excel Report";
            // 
            // cmbEncryptedReportSelect
            // 
            this.cmbEncryptedReportSelect.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmbEncryptedReportSelect.FormattingEnabled = true;
            this.cmbEncryptedReportSelect.Location = new System.Drawing.Point(23, 122);
            this.cmbEncryptedReportSelect.Name = "cmbEncryptedReportSelect";
            this.cmbEncryptedReportSelect.Size = new System.Drawing.Size(522, 21);
            this.cmbEncryptedReportSelect.TabIndex = 1;
            this.cmbEncryptedReportSelect.SelectedIndexChanged += new System.EventHandler(this.cmbEncryptedReportSelect_SelectedIndexChanged);
            // 
            // cmbSelectExcelReportFile
            // 
            this.cmbSelectExcelReportFile.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmbSelectExcelReportFile.FormattingEnabled = true;
            this.cmbSelectExcelReportFile.Location = new System.Drawing.Point(23, 60);
            this.cmbSelectExcelReportFile.Name = "cmbSelectExcelReportFile";
            this.cmbSelectExcelReportFile.Size = new System.Drawing.Size(522, 21);
            this.cmbSelectExcelReportFile.TabIndex = 0;
            this.cmbSelectExcelReportFile.SelectedIndexChanged += new System.EventHandler(this.cmbSelectExcelReportFile_SelectedIndexChanged);
            // 
            // tbDeviceID
            // 
            this.tbDeviceID.Cursor = System.Windows.Forms.Cursors.Default;
            this.tbDeviceID.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbDeviceID.Location = new System.Drawing.Point(288, 91);
            this.tbDeviceID.Name = "tbDeviceID";
            this.tbDeviceID.ReadOnly = true;
            this.tbDeviceID.Size = new System.Drawing.Size(86, 22);
            this.tbDeviceID.TabIndex = 0;
            this.tbDeviceID.MouseDown += new System.Windows.Forms.MouseEventHandler(this.tbDeviceID_MouseDown);
            // 
            // tbBatteryLevel
            // 
            this.tbBatteryLevel.Cursor = System.Windows.Forms.Cursors.Default;
            this.tbBatteryLevel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbBatteryLevel.Location = new System.Drawing.Point(520, 90);
            this.tbBatteryLevel.Name = "tbBatteryLevel";
            this.tbBatteryLevel.ReadOnly = true;
            this.tbBatteryLevel.Size = new System.Drawing.Size(53, 22);
            this.tbBatteryLevel.TabIndex = 1;
            this.tbBatteryLevel.MouseDown += new System.Windows.Forms.MouseEventHandler(this.tbBatteryLevel_MouseDown);
            // 
            // PELNELINLogo
            // 
            this.PELNELINLogo.BackgroundImage = global::VisualStudio2010CVeOnDemand.Properties.Resources.PELNELIN_Logo_Black_rev;
            this.PELNELINLogo.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.PELNELINLogo.Location = new System.Drawing.Point(12, 490);
            this.PELNELINLogo.Name = "PELNELINLogo";
            this.PELNELINLogo.Size = new System.Drawing.Size(126, 63);
            this.PELNELINLogo.TabIndex = 7;
            this.PELNELINLogo.TabStop = false;
            // 
            // btnAbout
            // 
            this.btnAbout.BackgroundImage = global::VisualStudio2010CVeOnDemand.Properties.Resources.infobutton;
            this.btnAbout.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.btnAbout.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnAbout.Location = new System.Drawing.Point(532, 12);
            this.btnAbout.Name = "btnAbout";
            this.btnAbout.Size = new System.Drawing.Size(36, 37);
            this.btnAbout.TabIndex = 3;
            this.btnAbout.UseVisualStyleBackColor = true;
            this.btnAbout.Click += new System.EventHandler(this.btnAbout_Click);
            // 
            // MainPanelLogoBox
            // 
            this.MainPanelLogoBox.BackgroundImage = global::VisualStudio2010CVeOnDemand.Properties.Resources.CVe_OnDemand_Logo_Gray;
            this.MainPanelLogoBox.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.MainPanelLogoBox.Location = new System.Drawing.Point(8, 2);
            this.MainPanelLogoBox.Name = "MainPanelLogoBox";
            this.MainPanelLogoBox.Size = new System.Drawing.Size(161, 111);
            this.MainPanelLogoBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.MainPanelLogoBox.TabIndex = 0;
            this.MainPanelLogoBox.TabStop = false;
            // 
            // lblCopyright
            // 
            this.lblCopyright.AutoSize = true;
            this.lblCopyright.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCopyright.Location = new System.Drawing.Point(162, 532);
            this.lblCopyright.Name = "lblCopyright";
            this.lblCopyright.Size = new System.Drawing.Size(376, 16);
            this.lblCopyright.TabIndex = 8;
            this.lblCopyright.Text = "© Copyright 2012 Northwind Instruments Ltd · All rights reserved. ";
            // 
            // lblMainPanelStatus
            // 
            this.lblMainPanelStatus.AutoSize = true;
            this.lblMainPanelStatus.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMainPanelStatus.Location = new System.Drawing.Point(12, 122);
            this.lblMainPanelStatus.Name = "lblMainPanelStatus";
            this.lblMainPanelStatus.Size = new System.Drawing.Size(45, 16);
            this.lblMainPanelStatus.TabIndex = 11;
            this.lblMainPanelStatus.Text = "Status";
            // 
            // CVeOnDemandSerialPort
            // 
            this.CVeOnDemandSerialPort.DataReceived += new System.IO.Ports.SerialDataReceivedEventHandler(this.CVeOnDemandSerialPort_DataReceived);
            // 
            // CVeOnDemandTimer
            // 
            this.CVeOnDemandTimer.Interval = 200;
            this.CVeOnDemandTimer.Tick += new System.EventHandler(this.CVeOnDemandTimer_Tick);
            // 
            // CVeprogressBar
            // 
            this.CVeprogressBar.Location = new System.Drawing.Point(12, 168);
            this.CVeprogressBar.Name = "CVeprogressBar";
            this.CVeprogressBar.Size = new System.Drawing.Size(565, 30);
            this.CVeprogressBar.Step = 1;
            this.CVeprogressBar.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            this.CVeprogressBar.TabIndex = 12;
            // 
            // lblCVeDeviceID
            // 
            this.lblCVeDeviceID.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lblCVeDeviceID.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblCVeDeviceID.Location = new System.Drawing.Point(175, 71);
            this.lblCVeDeviceID.Name = "lblCVeDeviceID";
            this.lblCVeDeviceID.ReadOnly = true;
            this.lblCVeDeviceID.Size = new System.Drawing.Size(190, 13);
            this.lblCVeDeviceID.TabIndex = 13;
            this.lblCVeDeviceID.Text = "TBD";
            this.lblCVeDeviceID.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.lblCVeDeviceID.Click += new System.EventHandler(this.lblCVeDeviceID_Click);
            this.lblCVeDeviceID.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lblCVeDeviceID_MouseDown);
            // 
            // lblCVeBatLevel
            // 
            this.lblCVeBatLevel.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lblCVeBatLevel.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblCVeBatLevel.Location = new System.Drawing.Point(377, 71);
            this.lblCVeBatLevel.Name = "lblCVeBatLevel";
            this.lblCVeBatLevel.ReadOnly = true;
            this.lblCVeBatLevel.Size = new System.Drawing.Size(193, 13);
            this.lblCVeBatLevel.TabIndex = 14;
            this.lblCVeBatLevel.Text = "TBD";
            this.lblCVeBatLevel.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.lblCVeBatLevel.Click += new System.EventHandler(this.lblCVeBatLevel_Click);
            this.lblCVeBatLevel.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lblCVeBatLevel_MouseDown);
            // 
            // CVeOnDemandMainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.InactiveBorder;
            this.ClientSize = new System.Drawing.Size(589, 557);
            this.Controls.Add(this.lblCVeBatLevel);
            this.Controls.Add(this.lblCVeDeviceID);
            this.Controls.Add(this.CVeprogressBar);
            this.Controls.Add(this.lblMainPanelStatus);
            this.Controls.Add(this.lblCopyright);
            this.Controls.Add(this.PELNELINLogo);
            this.Controls.Add(this.tbBatteryLevel);
            this.Controls.Add(this.tbDeviceID);
            this.Controls.Add(this.tabCVeOnDemand);
            this.Controls.Add(this.tbSummaryStatus);
            this.Controls.Add(this.btnAbout);
            this.Controls.Add(this.MainPanelLogoBox);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "CVeOnDemandMainForm";
            this.Text = "CVe On Demand";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form1_FormClosing);
            this.tabCVeOnDemand.ResumeLayout(false);
            this.tabMoldData.ResumeLayout(false);
            this.tabMoldData.PerformLayout();
            this.tabTargetData.ResumeLayout(false);
            this.tabTargetData.PerformLayout();
            this.tabDataStorage.ResumeLayout(false);
            this.tabDataStorage.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tenthLanguageFlag)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ninethLanguageFlag)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.eigthLanguageFlag)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.seventhLanguageFlag)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sixthLanguageFlag)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.FifthLanguageFlag)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ChinseseLanguageFlag)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.GermanLanguageFlag)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.SpanishLanguageFlag)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.EnglishLanguageFlag)).EndInit();
            this.tabSupport.ResumeLayout(false);
            this.tabReports.ResumeLayout(false);
            this.tabReports.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PELNELINLogo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.MainPanelLogoBox)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// <summary>
        /// The serial port and the timer are built with this container, so disposing it also
        /// disposes them.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.TextBox tbSummaryStatus;
        private System.Windows.Forms.TabControl tabCVeOnDemand;
        private System.Windows.Forms.TabPage tabMoldData;
        /// <summary>
        /// These lbl fields are read-only, borderless TextBoxes rather than Labels; each has Click
        /// and MouseDown handlers.
        /// </summary>
        private System.Windows.Forms.TextBox lblMoldID;
        private System.Windows.Forms.TextBox lblCustomer;
        private System.Windows.Forms.TextBox lblPartName;
        private System.Windows.Forms.TextBox lblProgramName;
        private System.Windows.Forms.Button btnGenerateReport;
        private System.Windows.Forms.Button btnGetCVeData;
        /// <summary>
        /// The tool info boxes cap input at 9 (mold ID), 14 (program), 19 (part) and 29 (customer)
        /// characters. They start disabled, showing "Required" or "Optional" as their text.
        /// </summary>
        private System.Windows.Forms.TextBox tbCustomer;
        private System.Windows.Forms.TextBox tbProgramName;
        private System.Windows.Forms.TextBox tbPartName;
        private System.Windows.Forms.TextBox tbMoldID;
        private System.Windows.Forms.TabPage tabTargetData;
        private System.Windows.Forms.TextBox lblMaintInterval;
        private System.Windows.Forms.TextBox lblInitMaintRequirement;
        private System.Windows.Forms.TextBox lblTargetCycleTimeHelp;
        private System.Windows.Forms.TextBox lblTargetActivityHelp;
        private System.Windows.Forms.TextBox lblMaintenanceInterval;
        private System.Windows.Forms.TextBox lblMaintenanceRequirement;
        private System.Windows.Forms.TextBox lblTargetCycle;
        private System.Windows.Forms.TextBox lblTargetActivity;
        /// <summary>
        /// These duplicate the first tab's two buttons and share their Click handlers. Enabling or
        /// disabling one button does not affect its twin.
        /// </summary>
        private System.Windows.Forms.Button btnGenerateReport2;
        private System.Windows.Forms.Button btnGetCVeData2;
        private System.Windows.Forms.TextBox tbMaintenanceInterval;
        private System.Windows.Forms.TextBox tbMaintenaceRequirement;
        private System.Windows.Forms.TextBox tbTargetCycleTime;
        private System.Windows.Forms.TextBox tbTargetActivity;
        private System.Windows.Forms.TabPage tabDataStorage;
        /// <summary>
        /// Starts checked and disabled, so the user cannot clear it from the form.
        /// </summary>
        private System.Windows.Forms.CheckBox cbEncryptedRootFile;
        private System.Windows.Forms.CheckBox cbXLSPDFFileType;
        private System.Windows.Forms.Label lblFileType;
        /// <summary>
        /// No image is set on any of the ten flag PictureBoxes here; each has its own Click
        /// handler.
        /// </summary>
        private System.Windows.Forms.PictureBox tenthLanguageFlag;
        private System.Windows.Forms.PictureBox ninethLanguageFlag;
        private System.Windows.Forms.PictureBox eigthLanguageFlag;
        private System.Windows.Forms.PictureBox seventhLanguageFlag;
        private System.Windows.Forms.TextBox lblpreferencesconfirm;
        private System.Windows.Forms.TextBox lblpreferencesnetworkdriveindicator;
        private System.Windows.Forms.TextBox lblpreferencesdatalossrisk;
        private System.Windows.Forms.PictureBox sixthLanguageFlag;
        private System.Windows.Forms.PictureBox FifthLanguageFlag;
        private System.Windows.Forms.PictureBox ChinseseLanguageFlag;
        private System.Windows.Forms.PictureBox GermanLanguageFlag;
        private System.Windows.Forms.PictureBox SpanishLanguageFlag;
        private System.Windows.Forms.PictureBox EnglishLanguageFlag;
        private System.Windows.Forms.Label lblSelectLanguage;
        private System.Windows.Forms.Label lblpreferencescurrentset;
        private System.Windows.Forms.Button btnPreferencesConfirm;
        private System.Windows.Forms.Button btnDataStorageBrowse;
        private System.Windows.Forms.TextBox tbReportFilesPath;
        private System.Windows.Forms.Label lblReportsPath;
        private System.Windows.Forms.TabPage tabSupport;
        private System.Windows.Forms.Button btnLocalEmailClientConfigure;
        private System.Windows.Forms.Button btnUnlockPassword;
        private System.Windows.Forms.Button btnRequestUnlock;
        private System.Windows.Forms.Button btnRequestHelp;
        private System.Windows.Forms.TabPage tabReports;
        private System.Windows.Forms.Label lblSelectEncryptedReport;
        private System.Windows.Forms.Label lblSelectExcelReport;
        private System.Windows.Forms.ComboBox cmbEncryptedReportSelect;
        private System.Windows.Forms.ComboBox cmbSelectExcelReportFile;
        private System.Windows.Forms.TextBox tbDeviceID;
        private System.Windows.Forms.TextBox tbBatteryLevel;
        private System.Windows.Forms.PictureBox PELNELINLogo;
        private System.Windows.Forms.Button btnAbout;
        private System.Windows.Forms.PictureBox MainPanelLogoBox;
        private System.Windows.Forms.Label lblCopyright;
        private System.Windows.Forms.Label lblMainPanelStatus;
        /// <summary>
        /// SerialPort raises DataReceived on a worker thread, so its handler must marshal any
        /// control updates to the UI thread.
        /// </summary>
        private System.IO.Ports.SerialPort CVeOnDemandSerialPort;
        /// <summary>
        /// A Windows Forms timer ticks on the UI thread every 200 ms once enabled; Enabled keeps
        /// its default of false here.
        /// </summary>
        private System.Windows.Forms.Timer CVeOnDemandTimer;
        /// <summary>
        /// Step 1 means each PerformStep adds one to Value, within the default 0 to 100 range.
        /// </summary>
        private System.Windows.Forms.ProgressBar CVeprogressBar;
        private System.Windows.Forms.TextBox lblCVeDeviceID;
        private System.Windows.Forms.TextBox lblCVeBatLevel;
    }
}
