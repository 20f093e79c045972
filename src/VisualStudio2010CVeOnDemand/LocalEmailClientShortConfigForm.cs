/*
 * Collects a user's outgoing mail settings (address, user name, password, SMTP server, port,
 * secure sockets) or the choice of the PELNELIN mail system, and keeps them in public m_ fields
 * that the caller can set beforehand and read back after the dialog closes. The caller fills the
 * fields and calls UpdateGUI to push them into the controls; from then on each control's change
 * handler writes its value back to its field and recomputes whether a test send is allowed. The
 * Test button builds a message and an SmtpClient from the control text and starts an asynchronous
 * send, while a progress panel and a 100 ms timer count toward a 30 second timeout. The click
 * handler, the timer tick, the panel's VisibleChanged handler and SendCompleted coordinate through
 * smtpUser, initCompleted, m_iTickCounter and emailTimeout.
 */
using System;
using System.Drawing;
using System.Drawing.Text;
using System.ComponentModel;
using System.Windows.Forms;
using System.Threading;
using Excel2007Interface;
using System.Net;
using System.Net.Mail;
using System.Net.Security;

namespace VisualStudio2010CVeOnDemand {
    /// <summary>
    /// Modal dialog whose result comes from the Accept and Cancel buttons' DialogResult values, or
    /// from the answer given after a successful test send.
    /// </summary>
    public class LocalEmailClientShortConfigForm : Form {
        /// <summary>
        /// Disposed in Dispose only when it is non-null.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button btnAcceptEmailConfigShortForm;

        private System.Windows.Forms.Button btnCancelEmailConfigShortForm;

        private System.Windows.Forms.TextBox tbEmailAddrShortForm;
        private System.Windows.Forms.TextBox tbPasswordShortForm;

        private System.Windows.Forms.Button btnTestShortForm;

        /// <summary>
        /// When checked, the local fields are disabled (if the choice is enabled), SSL is forced on
        /// for a test, and IsTestAllowed returns false.
        /// </summary>
        private System.Windows.Forms.CheckBox cbPELNELINMailSystem;
        private System.Windows.Forms.TextBox tbExchangeServerName;
        private System.Windows.Forms.TextBox tbExchangeEmailPortNumber;
        
        private System.Windows.Forms.TextBox tbUserNameShortForm;
        
		private System.Windows.Forms.CheckBox cbLocalEmailConfigSecureSockets;
        private System.Windows.Forms.RichTextBox rtbLocalEmailClientConfigurationMsg;
		
        private System.Windows.Forms.CheckBox cbSendReportForMUnit;
        /// <summary>
        /// These borderless TextBoxes act as captions; their MouseDown handlers move focus to the
        /// matching input or to Cancel.
        /// </summary>
        private System.Windows.Forms.TextBox lblEmailAddrShortForm;
        private System.Windows.Forms.TextBox lblUserNameShortForm;
        private System.Windows.Forms.TextBox lblPasswordShortForm;
        private System.Windows.Forms.TextBox lblExchangeServerName;
        private System.Windows.Forms.TextBox lblExchangeServerPortNumber;

        /// <summary>
        /// Recomputed from IsTestAllowed after every field or checkbox change, so it is true only
        /// while all five local fields are filled and PELNELIN is unchecked.
        /// </summary>
        public bool m_bUserEmailConfigured = false;
        public bool m_bAllowQueryMode = false;

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Accept and Cancel carry DialogResult OK and Cancel, so clicking either closes the modal
        /// dialog with that result without any code in their handlers.
        /// </summary>
        private void InitializeComponent() {
            this.btnAcceptEmailConfigShortForm = new System.Windows.Forms.Button();
            this.btnCancelEmailConfigShortForm = new System.Windows.Forms.Button();
            this.tbEmailAddrShortForm = new System.Windows.Forms.TextBox();
            this.tbPasswordShortForm = new System.Windows.Forms.TextBox();
            this.btnTestShortForm = new System.Windows.Forms.Button();
            this.cbPELNELINMailSystem = new System.Windows.Forms.CheckBox();
            this.tbExchangeServerName = new System.Windows.Forms.TextBox();
            this.tbExchangeEmailPortNumber = new System.Windows.Forms.TextBox();
            this.tbUserNameShortForm = new System.Windows.Forms.TextBox();
            this.cbLocalEmailConfigSecureSockets = new System.Windows.Forms.CheckBox();
            this.rtbLocalEmailClientConfigurationMsg = new System.Windows.Forms.RichTextBox();
            this.cbSendReportForMUnit = new System.Windows.Forms.CheckBox();
            this.lblEmailAddrShortForm = new System.Windows.Forms.TextBox();
            this.lblUserNameShortForm = new System.Windows.Forms.TextBox();
            this.lblPasswordShortForm = new System.Windows.Forms.TextBox();
            this.lblExchangeServerName = new System.Windows.Forms.TextBox();
            this.lblExchangeServerPortNumber = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // btnAcceptEmailConfigShortForm
            // 
            this.btnAcceptEmailConfigShortForm.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnAcceptEmailConfigShortForm.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnAcceptEmailConfigShortForm.Location = new System.Drawing.Point(520, 370);
            this.btnAcceptEmailConfigShortForm.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.btnAcceptEmailConfigShortForm.Name = "btnAcceptEmailConfigShortForm";
            this.btnAcceptEmailConfigShortForm.Size = new System.Drawing.Size(118, 30);
            this.btnAcceptEmailConfigShortForm.TabIndex = 0;
            this.btnAcceptEmailConfigShortForm.Text = "Accept";
            this.btnAcceptEmailConfigShortForm.UseVisualStyleBackColor = true;
            this.btnAcceptEmailConfigShortForm.Click += new System.EventHandler(this.btnAcceptEmailConfigShortForm_Click);
            // 
            // btnCancelEmailConfigShortForm
            // 
            this.btnCancelEmailConfigShortForm.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnCancelEmailConfigShortForm.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancelEmailConfigShortForm.Location = new System.Drawing.Point(12, 370);
            this.btnCancelEmailConfigShortForm.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.btnCancelEmailConfigShortForm.Name = "btnCancelEmailConfigShortForm";
            this.btnCancelEmailConfigShortForm.Size = new System.Drawing.Size(118, 30);
            this.btnCancelEmailConfigShortForm.TabIndex = 1;
            this.btnCancelEmailConfigShortForm.Text = "Cancel";
            this.btnCancelEmailConfigShortForm.UseVisualStyleBackColor = true;
            // 
            // tbEmailAddrShortForm
            // 
            this.tbEmailAddrShortForm.Location = new System.Drawing.Point(411, 136);
            this.tbEmailAddrShortForm.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.tbEmailAddrShortForm.Name = "tbEmailAddrShortForm";
            this.tbEmailAddrShortForm.Size = new System.Drawing.Size(227, 22);
            this.tbEmailAddrShortForm.TabIndex = 4;
            this.tbEmailAddrShortForm.TextChanged += new System.EventHandler(this.tbEmailAddrShortForm_TextChanged);
            // 
            // tbPasswordShortForm
            // 
            this.tbPasswordShortForm.Location = new System.Drawing.Point(411, 209);
            this.tbPasswordShortForm.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.tbPasswordShortForm.Name = "tbPasswordShortForm";
            this.tbPasswordShortForm.PasswordChar = '*';
            this.tbPasswordShortForm.Size = new System.Drawing.Size(227, 22);
            this.tbPasswordShortForm.TabIndex = 5;
            this.tbPasswordShortForm.TextChanged += new System.EventHandler(this.tbPasswordShortForm_TextChanged);
            // 
            // btnTestShortForm
            // 
            this.btnTestShortForm.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnTestShortForm.Location = new System.Drawing.Point(270, 370);
            this.btnTestShortForm.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.btnTestShortForm.Name = "btnTestShortForm";
            this.btnTestShortForm.Size = new System.Drawing.Size(118, 30);
            this.btnTestShortForm.TabIndex = 6;
            this.btnTestShortForm.Text = "Test";
            this.btnTestShortForm.UseVisualStyleBackColor = true;
            this.btnTestShortForm.Click += new System.EventHandler(this.btnTestShortForm_Click);
            // 
            // cbPELNELINMailSystem
            // 
            this.cbPELNELINMailSystem.AutoSize = true;
            this.cbPELNELINMailSystem.Location = new System.Drawing.Point(12, 345);
            this.cbPELNELINMailSystem.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.cbPELNELINMailSystem.Name = "cbPELNELINMailSystem";
            this.cbPELNELINMailSystem.Size = new System.Drawing.Size(384, 20);
            this.cbPELNELINMailSystem.TabIndex = 7;
            this.cbPELNELINMailSystem.Text = "Use PELNELIN Mail System (no local email configuration required)";
            this.cbPELNELINMailSystem.UseVisualStyleBackColor = true;
            this.cbPELNELINMailSystem.CheckedChanged += new System.EventHandler(this.cbUseDefaultCredentials_CheckedChanged);
            // 
            // tbExchangeServerName
            // 
            this.tbExchangeServerName.Location = new System.Drawing.Point(411, 249);
            this.tbExchangeServerName.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.tbExchangeServerName.Name = "tbExchangeServerName";
            this.tbExchangeServerName.Size = new System.Drawing.Size(227, 22);
            this.tbExchangeServerName.TabIndex = 9;
            this.tbExchangeServerName.TextChanged += new System.EventHandler(this.tbExchangeServerName_TextChanged);
            // 
            // tbExchangeEmailPortNumber
            // 
            this.tbExchangeEmailPortNumber.Location = new System.Drawing.Point(411, 286);
            this.tbExchangeEmailPortNumber.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.tbExchangeEmailPortNumber.Name = "tbExchangeEmailPortNumber";
            this.tbExchangeEmailPortNumber.Size = new System.Drawing.Size(227, 22);
            this.tbExchangeEmailPortNumber.TabIndex = 11;
            this.tbExchangeEmailPortNumber.TextChanged += new System.EventHandler(this.tbExchangeEmailPortNumber_TextChanged);
            // 
            // tbUserNameShortForm
            // 
            this.tbUserNameShortForm.Location = new System.Drawing.Point(411, 173);
            this.tbUserNameShortForm.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.tbUserNameShortForm.Name = "tbUserNameShortForm";
            this.tbUserNameShortForm.Size = new System.Drawing.Size(227, 22);
            this.tbUserNameShortForm.TabIndex = 13;
            this.tbUserNameShortForm.TextChanged += new System.EventHandler(this.tbUserNameShortForm_TextChanged);
            // 
            // cbLocalEmailConfigSecureSockets
            // 
            this.cbLocalEmailConfigSecureSockets.AutoSize = true;
            this.cbLocalEmailConfigSecureSockets.Location = new System.Drawing.Point(12, 321);
            this.cbLocalEmailConfigSecureSockets.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.cbLocalEmailConfigSecureSockets.Name = "cbLocalEmailConfigSecureSockets";
            this.cbLocalEmailConfigSecureSockets.Size = new System.Drawing.Size(150, 20);
            this.cbLocalEmailConfigSecureSockets.TabIndex = 14;
            this.cbLocalEmailConfigSecureSockets.Text = "Use Secure Sockets";
            this.cbLocalEmailConfigSecureSockets.UseVisualStyleBackColor = true;
            this.cbLocalEmailConfigSecureSockets.CheckedChanged += new System.EventHandler(this.cbLocalEmailConfigSecureSockets_CheckedChanged);
            // 
            // rtbLocalEmailClientConfigurationMsg
            // 
            this.rtbLocalEmailClientConfigurationMsg.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.rtbLocalEmailClientConfigurationMsg.Cursor = System.Windows.Forms.Cursors.Default;
            this.rtbLocalEmailClientConfigurationMsg.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rtbLocalEmailClientConfigurationMsg.Location = new System.Drawing.Point(12, 18);
            this.rtbLocalEmailClientConfigurationMsg.Name = "rtbLocalEmailClientConfigurationMsg";
            this.rtbLocalEmailClientConfigurationMsg.Size = new System.Drawing.Size(626, 89);
            this.rtbLocalEmailClientConfigurationMsg.TabIndex = 15;
            this.rtbLocalEmailClientConfigurationMsg.Text = "";
            this.rtbLocalEmailClientConfigurationMsg.MouseDown += new System.Windows.Forms.MouseEventHandler(this.rtbLocalEmailClientConfigurationMsg_MouseDown);
            // 
            // cbSendReportForMUnit
            // 
            this.cbSendReportForMUnit.AutoSize = true;
            this.cbSendReportForMUnit.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbSendReportForMUnit.Location = new System.Drawing.Point(12, 113);
            this.cbSendReportForMUnit.Name = "cbSendReportForMUnit";
            this.cbSendReportForMUnit.Size = new System.Drawing.Size(105, 20);
            this.cbSendReportForMUnit.TabIndex = 16;
            this.cbSendReportForMUnit.Text = "Backup Data";
            this.cbSendReportForMUnit.UseVisualStyleBackColor = true;
            this.cbSendReportForMUnit.CheckedChanged += new System.EventHandler(this.cbSendReportForMUnit_CheckedChanged);
            // 
            // lblEmailAddrShortForm
            // 
            this.lblEmailAddrShortForm.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lblEmailAddrShortForm.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblEmailAddrShortForm.Location = new System.Drawing.Point(12, 139);
            this.lblEmailAddrShortForm.Name = "lblEmailAddrShortForm";
            this.lblEmailAddrShortForm.Size = new System.Drawing.Size(393, 15);
            this.lblEmailAddrShortForm.TabIndex = 17;
            this.lblEmailAddrShortForm.Text = "TBD";
            this.lblEmailAddrShortForm.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.lblEmailAddrShortForm.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lblEmailAddrShortForm_MouseDown);
            // 
            // lblUserNameShortForm
            // 
            this.lblUserNameShortForm.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lblUserNameShortForm.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblUserNameShortForm.Location = new System.Drawing.Point(12, 176);
            this.lblUserNameShortForm.Name = "lblUserNameShortForm";
            this.lblUserNameShortForm.Size = new System.Drawing.Size(393, 15);
            this.lblUserNameShortForm.TabIndex = 18;
            this.lblUserNameShortForm.Text = "TBD";
            this.lblUserNameShortForm.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.lblUserNameShortForm.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lblUserNameShortForm_MouseDown);
            // 
            // lblPasswordShortForm
            // 
            this.lblPasswordShortForm.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lblPasswordShortForm.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblPasswordShortForm.Location = new System.Drawing.Point(12, 212);
            this.lblPasswordShortForm.Name = "lblPasswordShortForm";
            this.lblPasswordShortForm.Size = new System.Drawing.Size(393, 15);
            this.lblPasswordShortForm.TabIndex = 19;
            this.lblPasswordShortForm.Text = "TBD";
            this.lblPasswordShortForm.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.lblPasswordShortForm.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lblPasswordShortForm_MouseDown);
            // 
            // lblExchangeServerName
            // 
            this.lblExchangeServerName.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lblExchangeServerName.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblExchangeServerName.Location = new System.Drawing.Point(12, 252);
            this.lblExchangeServerName.Name = "lblExchangeServerName";
            this.lblExchangeServerName.Size = new System.Drawing.Size(393, 15);
            this.lblExchangeServerName.TabIndex = 20;
            this.lblExchangeServerName.Text = "TBD";
            this.lblExchangeServerName.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.lblExchangeServerName.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lblExchangeServerName_MouseDown);
            // 
            // lblExchangeServerPortNumber
            // 
            this.lblExchangeServerPortNumber.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lblExchangeServerPortNumber.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblExchangeServerPortNumber.Location = new System.Drawing.Point(12, 286);
            this.lblExchangeServerPortNumber.Name = "lblExchangeServerPortNumber";
            this.lblExchangeServerPortNumber.Size = new System.Drawing.Size(393, 15);
            this.lblExchangeServerPortNumber.TabIndex = 21;
            this.lblExchangeServerPortNumber.Text = "TBD";
            this.lblExchangeServerPortNumber.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.lblExchangeServerPortNumber.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lblExchangeServerPortNumber_MouseDown);
            // 
            // LocalEmailClientShortConfigForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(659, 411);
            this.Controls.Add(this.lblExchangeServerPortNumber);
            this.Controls.Add(this.lblExchangeServerName);
            this.Controls.Add(this.lblPasswordShortForm);
            this.Controls.Add(this.lblUserNameShortForm);
            this.Controls.Add(this.lblEmailAddrShortForm);
            this.Controls.Add(this.cbSendReportForMUnit);
            this.Controls.Add(this.rtbLocalEmailClientConfigurationMsg);
            this.Controls.Add(this.cbLocalEmailConfigSecureSockets);
            this.Controls.Add(this.tbUserNameShortForm);
            this.Controls.Add(this.tbExchangeEmailPortNumber);
            this.Controls.Add(this.tbExchangeServerName);
            this.Controls.Add(this.cbPELNELINMailSystem);
            this.Controls.Add(this.btnTestShortForm);
            this.Controls.Add(this.tbPasswordShortForm);
            this.Controls.Add(this.tbEmailAddrShortForm);
            this.Controls.Add(this.btnCancelEmailConfigShortForm);
            this.Controls.Add(this.btnAcceptEmailConfigShortForm);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "LocalEmailClientShortConfigForm";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Local Email Client Configuration";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        
        /// <summary>
        /// Public mirrors of the input boxes: the caller sets them before UpdateGUI, and the
        /// TextChanged handlers keep them equal to the box contents.
        /// </summary>
        public string m_strEmailAddress = String.Empty;
        public string m_strEmailPassword = String.Empty;
        Color panelBackColor = Color.FromArgb(213, 214, 209);
        
        public string m_strExchangeServerName = String.Empty;
        /// <summary>
        /// Kept as text; it is parsed only when Test builds the SmtpClient.
        /// </summary>
        public string m_strPortNumber = "25";

        /// <summary>
        /// With both of the next two flags at their default of true, UpdateGUIState disables every
        /// local field and enables Accept.
        /// </summary>
        public bool m_bUsePELNELINGmail = true;
        public bool m_bEnablePELNELINGmailChoice = true;
        public bool m_bMUnitPELNELINBackupEnable = true;

        public string m_strUserName = String.Empty;

        /// <summary>
        /// Provides the sender address used for the test message when the PELNELIN box is checked.
        /// </summary>
        Excel2007InterfaceClass exInter = new Excel2007InterfaceClass();

        /// <summary>
        /// Replaced in the Test click when disposed, because closing a form shown with Show
        /// disposes it.
        /// </summary>
        GenericProgressIndicator IndicatorPanel = new GenericProgressIndicator();
        /// <summary>
        /// Stays null until a Test click builds it; the timer tick, VisibleChanged and the catch
        /// blocks all cancel through it.
        /// </summary>
        System.Net.Mail.SmtpClient smtpUser = null;
        /// <summary>
        /// A WinForms timer ticks on the UI thread, so its handler updates controls directly.
        /// </summary>
        System.Windows.Forms.Timer emailTimeout = new System.Windows.Forms.Timer();
        int m_iTickCounter = 0;

        /// <summary>
        /// Sets localised captions from CVeLanguages, leaves Accept disabled until UpdateGUIState
        /// runs, and prepares the timer without starting it.
        /// </summary>
        public LocalEmailClientShortConfigForm() {
            InitializeComponent();
            this.BackColor = panelBackColor;
            rtbLocalEmailClientConfigurationMsg.BackColor = panelBackColor;
            rtbLocalEmailClientConfigurationMsg.Clear();
            this.Text = CVeLanguages.LocalEmailConfigFormTitle;
            lblUserNameShortForm.BackColor = panelBackColor;
            lblPasswordShortForm.BackColor = panelBackColor;
            lblEmailAddrShortForm.BackColor = panelBackColor;
            lblExchangeServerName.BackColor = panelBackColor;
            lblExchangeServerPortNumber.BackColor = panelBackColor;
            lblUserNameShortForm.Text = CVeLanguages.LocalEmailConfigFormNameLabel;
            lblPasswordShortForm.Text = CVeLanguages.LocalEmailConfigFormPasswordLabel;
            lblEmailAddrShortForm.Text = CVeLanguages.LocalEmailConfigFormEmailLabel;
            lblExchangeServerName.Text = CVeLanguages.LocalEmailConfigFormSMTPServerLabel;
            lblExchangeServerPortNumber.Text = CVeLanguages.LocalEmailConfigFromPortNumberLabel;
            cbPELNELINMailSystem.Text = CVeLanguages.LocalEmailConfigFormUsePELNELINEmailCBLabel;
            cbLocalEmailConfigSecureSockets.Text = CVeLanguages.LocalEmailConfigFormUseSecureSocketsCBLabel;
            cbSendReportForMUnit.Text = CVeLanguages.LocalEmailConfigFormBackupDataCBLabel;
            btnAcceptEmailConfigShortForm.Text = CVeLanguages.LocalEmailConfigFormAcceptButtonLabel;
            btnTestShortForm.Text = CVeLanguages.LocalEmailConfigFormTestButtonLabel;
            btnCancelEmailConfigShortForm.Text = CVeLanguages.LocalEmailConfigFormCancelButtonLabel;
            rtbLocalEmailClientConfigurationMsg.AppendText(CVeLanguages.LocalEmailConfigFormTopLineHelp);
            
            btnAcceptEmailConfigShortForm.Enabled = false;
            m_bUserEmailConfigured = false;

            emailTimeout.Enabled = false;
            // 100 ms per tick together with the 300-tick limit in emailTimeout_Tick gives the 30
            // second timeout: 300 × 100 ms = 30 s.
            emailTimeout.Interval = 100;
            emailTimeout.Tick += new EventHandler(emailTimeout_Tick);

            // Setting Checked raises cbSendReportForMUnit_CheckedChanged only if the value
            // changes, and that handler writes the same value back.
            cbSendReportForMUnit.Checked = m_bMUnitPELNELINBackupEnable;
        }

        /// <summary>
        /// Counts ticks since StartIndicatorPanelThread reset the counter; at 300 it stops the
        /// timer, cancels the pending send and shows the timeout text, otherwise it advances the
        /// progress bar.
        /// </summary>
        private void emailTimeout_Tick(Object sender, EventArgs e) {
            m_iTickCounter++;
            if (m_iTickCounter >= 300) {
                emailTimeout.Enabled = false;
                // Cancelling raises SendCompleted with Cancelled set, whose handler reports the
                // cancellation and closes the panel.
                smtpUser.SendAsyncCancel(); 
                btnTestShortForm.Enabled = true;
                IndicatorPanel.m_strMessage = "30 second timeout occurred before response from server: Your email configuraiton settings do not appear to be valid. Please contact your system administrator";
                IndicatorPanel.UpdateGUI();
                IndicatorPanel.Update();
                // Both Sleep calls block the UI thread so each message stays on screen, 3 s and
                // then 2 s.
                System.Threading.Thread.Sleep(3000);
                IndicatorPanel.m_strMessage = "Closing...";
                IndicatorPanel.UpdateGUI();
                IndicatorPanel.Update();
                System.Threading.Thread.Sleep(2000);
            }
            else {
                // Percentage of the 300-tick limit; for example tick 150 gives 150 / 300 × 100 =
                // 50.
                int iProgVal = (int) ((((double) m_iTickCounter) / 300.0) * 100.0);
                IndicatorPanel.m_iProgValue = iProgVal;
                IndicatorPanel.UpdateGUI();
            }
        }

        /// <summary>
        /// Call after setting the public fields. Each Text or CheckState assignment that changes a
        /// value fires that control's handler, which writes the same value back and recomputes the
        /// test state before UpdateGUIState runs at the end.
        /// </summary>
        public void UpdateGUI() {
            tbEmailAddrShortForm.Text = m_strEmailAddress;
            tbPasswordShortForm.Text = m_strEmailPassword;
            tbExchangeServerName.Text = m_strExchangeServerName;
            tbExchangeEmailPortNumber.Text = m_strPortNumber;
            tbUserNameShortForm.Text = m_strUserName;
            cbPELNELINMailSystem.Enabled = m_bEnablePELNELINGmailChoice;
            cbPELNELINMailSystem.CheckState = (m_bUsePELNELINGmail == true) ? CheckState.Checked : CheckState.Unchecked;
            cbLocalEmailConfigSecureSockets.CheckState = (m_bUseSecureSocketsConnection == true) ? CheckState.Checked : CheckState.Unchecked;
            cbSendReportForMUnit.CheckState = (m_bMUnitPELNELINBackupEnable == true) ? CheckState.Checked : CheckState.Unchecked;
            this.UpdateGUIState();
        }

        /// <summary>
        /// Written by the secure sockets checkbox handler and read here; the Test click reads the
        /// checkbox itself.
        /// </summary>
        public bool m_bUseSecureSocketsConnection = false;
        /// <summary>
        /// Chooses one of three layouts: PELNELIN used and choosable disables the local fields and
        /// enables Accept; PELNELIN set but not choosable switches to local entry with Accept off;
        /// otherwise local entry with Accept on.
        /// </summary>
        private void UpdateGUIState() {
            tbEmailAddrShortForm.Text = m_strEmailAddress;
            tbPasswordShortForm.Text = m_strEmailPassword;
            tbUserNameShortForm.Text = m_strUserName;
            tbExchangeServerName.Text = m_strExchangeServerName;
            tbExchangeEmailPortNumber.Text = m_strPortNumber;
            // When this changes the checkbox, its handler re-enters UpdateGUIState with the same
            // field value, so the nested call leaves the box unchanged and does not recurse
            // further.
            cbPELNELINMailSystem.Checked = m_bUsePELNELINGmail;
            if ((m_bUsePELNELINGmail == true) && (m_bEnablePELNELINGmailChoice == true)) {
                tbEmailAddrShortForm.Enabled = false;
                tbPasswordShortForm.Enabled = false;
                tbUserNameShortForm.Enabled = false;
                tbExchangeServerName.Enabled = false;
                tbExchangeEmailPortNumber.Enabled = false;
                btnAcceptEmailConfigShortForm.Enabled = true;
                cbLocalEmailConfigSecureSockets.Enabled = false;
            }
            else if ((m_bUsePELNELINGmail == true) && (m_bEnablePELNELINGmailChoice == false))
            {
                // Unchecking fires cbUseDefaultCredentials_CheckedChanged, which sets
                // m_bUsePELNELINGmail to false and re-enters this method on the last branch; the
                // assignments below then run and leave Accept disabled.
                cbPELNELINMailSystem.CheckState = CheckState.Unchecked;
                tbEmailAddrShortForm.Enabled = true;
                tbPasswordShortForm.Enabled = true;
                tbUserNameShortForm.Enabled = true;
                tbExchangeServerName.Enabled = true;
                tbExchangeEmailPortNumber.Enabled = true;
                btnAcceptEmailConfigShortForm.Enabled = false;
                cbLocalEmailConfigSecureSockets.Enabled = true;
            } else {
                tbEmailAddrShortForm.Enabled = true;
                tbPasswordShortForm.Enabled = true;
                tbUserNameShortForm.Enabled = true;
                tbExchangeServerName.Enabled = true;
                tbExchangeEmailPortNumber.Enabled = true;
                btnAcceptEmailConfigShortForm.Enabled = true;
                cbLocalEmailConfigSecureSockets.Enabled = true;
            }
			// In PELNELIN mode both of these become false even though Accept is enabled.
			btnTestShortForm.Enabled = IsTestAllowed();
            m_bUserEmailConfigured = IsTestAllowed();  
        }

        /// <summary>
        /// Runs on the UI thread. It resets the panel to zero progress, shows it owned by this
        /// form, and only then resets the tick counter and starts the timer, so the countdown
        /// begins at 0.
        /// </summary>
        private void StartIndicatorPanelThread()
        {
            IndicatorPanel.m_strMessage = "Sending Email...Waiting for response from server.";
            IndicatorPanel.m_iProgValue = 0;
            IndicatorPanel.UpdateGUI();
            IndicatorPanel.Update();
            IndicatorPanel.VisibleChanged += new EventHandler(IndicatorPanel_VisibleChanged);
            // Show is modeless, so the click handler goes on to start the send while the panel
            // stays open.
            IndicatorPanel.Show(this);
            IndicatorPanel.Update(); 
            m_iTickCounter = 0;
            emailTimeout.Enabled = true;
        }

        /// <summary>
        /// True only after SendAsync has returned and until SendCompleted runs; VisibleChanged
        /// cancels the send only while it is set.
        /// </summary>
        bool initCompleted = false;
        /// <summary>
        /// Shows the panel, builds the message and client from the current control text, and starts
        /// an asynchronous send whose outcome arrives in smtpUser_SendCompleted or
        /// emailTimeout_Tick.
        /// </summary>
        private void btnTestShortForm_Click(object sender, EventArgs e) {
            if (IndicatorPanel.IsDisposed)
            {
                IndicatorPanel = new GenericProgressIndicator();
            }
            // Cleared before the panel is shown, because Show raises VisibleChanged and must not
            // cancel a send that has not started.
            initCompleted = false;
            StartIndicatorPanelThread();
            btnTestShortForm.Enabled = false;
            MailMessage myMessage = null;
            try
            {
                smtpUser = null;
                // MailMessage throws on an address of invalid format; that lands in the outer
                // catch, which closes the panel.
                if (cbPELNELINMailSystem.CheckState == CheckState.Checked) {
                    // PELNELIN mode sends from the PELNELIN sender address to the user's address.
                    myMessage = new MailMessage(exInter.PELNELINEmailSenderAddr, tbEmailAddrShortForm.Text, "PELNELIN Email Test", "Loop Test");
                } else
                {
                    // Local mode sends from the user's address to that same address, so the user
                    // can check whether it arrived.
                    myMessage = new MailMessage(tbEmailAddrShortForm.Text, tbEmailAddrShortForm.Text, "Self Test Email", "Loop Test");
                }
                myMessage.IsBodyHtml = false;
                myMessage.BodyEncoding = System.Text.Encoding.ASCII;
                myMessage.SubjectEncoding = System.Text.Encoding.ASCII;
                try
                {
                    // Int32.Parse throws on a port such as "abc" or "99999999999", and that
                    // exception lands in the catch just below.
                    smtpUser = new SmtpClient(tbExchangeServerName.Text.Trim(), Int32.Parse(tbExchangeEmailPortNumber.Text.Trim()));
                    smtpUser.UseDefaultCredentials = false;
                    // The password is trimmed, but the user name is passed as typed.
                    smtpUser.Credentials = new NetworkCredential(tbUserNameShortForm.Text, tbPasswordShortForm.Text.Trim());
                    if ((cbPELNELINMailSystem.CheckState == CheckState.Checked) || (cbLocalEmailConfigSecureSockets.CheckState == CheckState.Checked))
                        smtpUser.EnableSsl = true;
                    else
                        smtpUser.EnableSsl = false;
                    // Attached to this client only, because a new SmtpClient is built on each
                    // click.
                    smtpUser.SendCompleted += smtpUser_SendCompleted;
                }
                catch (Exception exSmtp)
                {
                    // initCompleted is still false here, so closing the panel below does not reach
                    // SendAsyncCancel in VisibleChanged.
                    emailTimeout.Enabled = false;
                    btnTestShortForm.Enabled = true;
                    IndicatorPanel.m_strMessage = "Response: " + exSmtp.Message;
                    IndicatorPanel.UpdateGUI();
                    IndicatorPanel.Update();
                    System.Threading.Thread.Sleep(3000);
                    IndicatorPanel.m_strMessage = "Closing...";
                    IndicatorPanel.UpdateGUI();
                    IndicatorPanel.Update();
                    System.Threading.Thread.Sleep(2000);
                    IndicatorPanel.Close();
                    return;
                }
                // Passed as the user token; SendCompleted does not read it.
                string asyncMessageName = "Message to: " + m_strEmailAddress;
                smtpUser.SendAsync(myMessage, (object)asyncMessageName);
                // Set only after SendAsync returns, so a throw from SendAsync leaves it false and
                // the outer catch handles the cleanup.
                initCompleted = true;
            }
            catch (Exception except)
            {
                // smtpUser is still null when the message could not be built; otherwise it is set,
                // because the inner block returns whenever it cannot be built.
                if (smtpUser != null)
                    smtpUser.SendAsyncCancel();
                // Same reporting sequence as the inner catch: stop the timer, re-enable Test, show
                // the error for 3 s, then "Closing..." for 2 s, and close the panel.
                emailTimeout.Enabled = false;
                btnTestShortForm.Enabled = true;
                IndicatorPanel.m_strMessage = "Response: " + except.Message;
                IndicatorPanel.UpdateGUI();
                IndicatorPanel.Update();
                System.Threading.Thread.Sleep(3000);
                IndicatorPanel.m_strMessage = "Closing...";
                IndicatorPanel.UpdateGUI();
                IndicatorPanel.Update();
                System.Threading.Thread.Sleep(2000);
                IndicatorPanel.Close();
            }
        }

        /// <summary>
        /// Fires when the panel is shown and when it is hidden or closed. While a send is in
        /// flight, the panel going away closes it, cancels the send and stops the timer.
        /// </summary>
        void IndicatorPanel_VisibleChanged(object sender, EventArgs e)
        {
            if (initCompleted)
            {
                try
                {
                    IndicatorPanel.Close();                    
                    smtpUser.SendAsyncCancel(); 
                    emailTimeout.Enabled = false;
                }
                catch (System.Exception excep)
                {
                    MessageBox.Show(excep.Message, "Send Cancel Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// Raised through the synchronization context captured by SendAsync, so it runs on the UI
        /// thread and can touch the form's controls.
        /// </summary>
        void smtpUser_SendCompleted(object sender, AsyncCompletedEventArgs e)
        {
            emailTimeout.Enabled = false;
            btnTestShortForm.Enabled = true;
            // The send is over: closing the panel from here on must not cancel it again (Mono's
            // SendAsyncCancel throws when no send is in progress).
            initCompleted = false;
            // On success the panel closes first; the user's Yes or No then closes this dialog with
            // OK or Cancel.
            if ((e.Error == null) && (!e.Cancelled))
            {
                IndicatorPanel.Close();
                DialogResult showDR = MessageBox.Show("Test Email sent to your email address and may take several minutes to arrive depending on server configuration. Did you receive it?", "Sent Email", MessageBoxButtons.YesNo, MessageBoxIcon.Information);
                if (showDR == DialogResult.Yes) {
                    this.DialogResult = DialogResult.OK;
                    this.Close();
                }
                else
                {
                    this.DialogResult = DialogResult.Cancel;
                    this.Close();
                }
            }
            else
            {
                // A server error takes precedence over the cancelled flag in the message shown.
                if (e.Error != null) {
                    IndicatorPanel.m_strMessage = "Response from Server: " + e.Error.Message;
                } else {
                    IndicatorPanel.m_strMessage = "Response from Server: Cancelled by User";
                }
                IndicatorPanel.UpdateGUI();
                IndicatorPanel.Update();
                System.Threading.Thread.Sleep(3000);
                IndicatorPanel.m_strMessage = "Closing...";
                IndicatorPanel.UpdateGUI();
                IndicatorPanel.Update();
                System.Threading.Thread.Sleep(2000); 
                IndicatorPanel.Close();
            }
        }
		
        /// <summary>
        /// Copies the PELNELIN checkbox into its field and relays out the form through
        /// UpdateGUIState.
        /// </summary>
        private void cbUseDefaultCredentials_CheckedChanged(object sender, EventArgs e) {
            m_bUsePELNELINGmail = cbPELNELINMailSystem.Checked;
            UpdateGUIState();
			btnTestShortForm.Enabled = IsTestAllowed();
            m_bUserEmailConfigured = IsTestAllowed();
        }
        /// <summary>
        /// Each text handler mirrors its box into the matching field and recomputes the test state.
        /// </summary>
        private void tbEmailAddrShortForm_TextChanged(object sender, EventArgs e) {
            m_strEmailAddress = tbEmailAddrShortForm.Text;
            btnTestShortForm.Enabled = IsTestAllowed();
            m_bUserEmailConfigured = IsTestAllowed();
        }
        private void tbPasswordShortForm_TextChanged(object sender, EventArgs e) {
            m_strEmailPassword = tbPasswordShortForm.Text;
            btnTestShortForm.Enabled = IsTestAllowed();
            m_bUserEmailConfigured = IsTestAllowed();
        }
        private void tbExchangeServerName_TextChanged(object sender, EventArgs e) {
            m_strExchangeServerName = tbExchangeServerName.Text;
            btnTestShortForm.Enabled = IsTestAllowed();
            m_bUserEmailConfigured = IsTestAllowed();
        }
        private void tbExchangeEmailPortNumber_TextChanged(object sender, EventArgs e) {
            m_strPortNumber = tbExchangeEmailPortNumber.Text;
            btnTestShortForm.Enabled = IsTestAllowed();
            m_bUserEmailConfigured = IsTestAllowed();
        }
        private void tbUserNameShortForm_TextChanged(object sender, EventArgs e) {
            m_strUserName = tbUserNameShortForm.Text;
            btnTestShortForm.Enabled = IsTestAllowed();
            m_bUserEmailConfigured = IsTestAllowed();
        }

        /// <summary>
        /// Blank means empty after trimming, so a port of "   " blocks the test, while "abc" passes
        /// here and fails later at Int32.Parse.
        /// </summary>
        bool IsTestAllowed() {
            //if all fields have content then the test is allowed.
            bool bEmail = (tbEmailAddrShortForm.Text.Trim() == String.Empty);
            bool bUser = (tbUserNameShortForm.Text.Trim() == String.Empty);
            bool bPassword = (tbPasswordShortForm.Text.Trim() == String.Empty);
            bool bExchangeSvr = (tbExchangeServerName.Text.Trim() == String.Empty);
            bool bPort = (tbExchangeEmailPortNumber.Text.Trim() == String.Empty);
            return (!bEmail && !bUser && !bPassword && !bExchangeSvr && !bPort && !(cbPELNELINMailSystem.Checked));
        }

        /// <summary>
        /// Updates only the field; the enabled state of the other controls does not depend on this
        /// box.
        /// </summary>
        private void cbLocalEmailConfigSecureSockets_CheckedChanged(object sender, EventArgs e)
        {
            m_bUseSecureSocketsConnection = cbLocalEmailConfigSecureSockets.Checked;
        }

        /// <summary>
        /// Keeps the backup flag in step with its checkbox for the caller to read.
        /// </summary>
        private void cbSendReportForMUnit_CheckedChanged(object sender, EventArgs e) {
            m_bMUnitPELNELINBackupEnable = cbSendReportForMUnit.Checked;
        }

        #region Mouse Down Events
        /// <summary>
        /// Clicking the help text moves focus to Cancel, so no caret stays in the message box.
        /// </summary>
        private void rtbLocalEmailClientConfigurationMsg_MouseDown(object sender, MouseEventArgs e) {
            btnCancelEmailConfigShortForm.Focus();
        }
        /// <summary>
        /// Clicking a caption focuses its input if it is enabled, otherwise Cancel.
        /// </summary>
        private void lblEmailAddrShortForm_MouseDown(object sender, MouseEventArgs e) {
            if (tbEmailAddrShortForm.Enabled) {
                tbEmailAddrShortForm.Focus();
            } else {
                btnCancelEmailConfigShortForm.Focus();
            }
        }
        private void lblUserNameShortForm_MouseDown(object sender, MouseEventArgs e) {
            if (tbUserNameShortForm.Enabled) {
                tbUserNameShortForm.Focus();
            } else {
                btnCancelEmailConfigShortForm.Focus();
            }
        }
        private void lblPasswordShortForm_MouseDown(object sender, MouseEventArgs e) {
            if (tbPasswordShortForm.Enabled) {
                tbPasswordShortForm.Focus();
            } else {
                btnCancelEmailConfigShortForm.Focus();
            }
        }
        private void lblExchangeServerName_MouseDown(object sender, MouseEventArgs e) {
            if (tbExchangeServerName.Enabled) {
                tbExchangeServerName.Focus();
            } else {
                btnCancelEmailConfigShortForm.Focus();
            }
        }
        private void lblExchangeServerPortNumber_MouseDown(object sender, MouseEventArgs e) {
            if (tbExchangeEmailPortNumber.Enabled) {
                tbExchangeEmailPortNumber.Focus();
            } else {
                btnCancelEmailConfigShortForm.Focus();
            }
        }
        #endregion
        /// <summary>
        /// Closing comes from the button's DialogResult OK set in InitializeComponent.
        /// </summary>
        private void btnAcceptEmailConfigShortForm_Click(object sender, EventArgs e) {
        }
    }
}
