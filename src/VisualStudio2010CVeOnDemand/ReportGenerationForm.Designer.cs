using System;
using System.Drawing;
using System.Windows.Forms;


namespace VisualStudio2010CVeOnDemand 
{
    public class ReportGenerationForm : System.Windows.Forms.Form
    {
        #region フィールド
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.TextBox tbReportGenerationUserName;
		private System.Windows.Forms.TextBox tbReportGenerationCompanyName;
		private System.Windows.Forms.TextBox tbReportGenerationCustomerEmail;
		private System.Windows.Forms.RichTextBox rtbReportGenerationNotes;
		private System.Windows.Forms.Label lblReportPanelReasonTitle;
		private System.Windows.Forms.CheckBox cbReportPartRevisionReason;
		private System.Windows.Forms.CheckBox cbReportScheduledMaintReason;
		private System.Windows.Forms.CheckBox cbReportUnscheduledRepairReason;
		private System.Windows.Forms.CheckBox cbReportGeneralQueryReason;
		private System.Windows.Forms.Button btnReportGenerationContinue;
		private System.Windows.Forms.TextBox tbReportPartRevisionValue;
		private System.Windows.Forms.TextBox lblReportGenerationUserName;
		private System.Windows.Forms.TextBox lblReportGenerationCompanyName;
		private System.Windows.Forms.TextBox lblReportGenerationNotes;
		private System.Windows.Forms.TextBox lblReportGenerationCustomerEmail;
		private System.Windows.Forms.TextBox lblReportGenerationEmailHelpText;
		public System.String m_strUserName = System.String.Empty;
		public System.String m_strCompany = System.String.Empty;
		public System.String m_strCustomerEmailAddr = System.String.Empty;
		public System.String m_strNotes = System.String.Empty;
		public bool m_bPartsRevisionChangeReason;
		public bool m_bScheduledMaintenanceReason;
		public bool m_bUnscheduledRepairReason;
		public bool m_bGeneralQueryReason;
		public System.String m_strPartsRevisionValue = System.String.Empty;
		public bool m_bAllowEmailAddressEntry;

		private System.Drawing.Color panelBackColor	= System.Drawing.Color.FromArgb( ( ( System.Int32 )( ( ( System.Byte )( 213 ) ) ) ), ( ( System.Int32 )( ( ( System.Byte )( 214 ) ) ) ), ( ( System.Int32 )( ( ( System.Byte )( 209 ) ) ) ) );
        #endregion

		#region 指定されたすべての未使用のリソースをクリーンアップする

        /// <summary>
        /// 指定されたすべての未使用のリソースをクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
        protected override void Dispose( System.Boolean disposing )
		{
			if ( disposing && components != null )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}
		#endregion

		#region Windows フォーム デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。
        /// このメソッドの内容をコード エディタで変更しないでください。
        /// </summary>
		private void InitializeComponent()
		{
			tbReportGenerationUserName = new System.Windows.Forms.TextBox();
			tbReportGenerationCompanyName = new System.Windows.Forms.TextBox();
			tbReportGenerationCustomerEmail = new System.Windows.Forms.TextBox();
			rtbReportGenerationNotes = new System.Windows.Forms.RichTextBox();
			lblReportPanelReasonTitle = new System.Windows.Forms.Label();
			cbReportPartRevisionReason = new System.Windows.Forms.CheckBox();
			cbReportScheduledMaintReason = new System.Windows.Forms.CheckBox();
			cbReportUnscheduledRepairReason = new System.Windows.Forms.CheckBox();
			cbReportGeneralQueryReason = new System.Windows.Forms.CheckBox();
			btnReportGenerationContinue = new System.Windows.Forms.Button();
			tbReportPartRevisionValue = new System.Windows.Forms.TextBox();
			lblReportGenerationUserName = new System.Windows.Forms.TextBox();
			lblReportGenerationCompanyName = new System.Windows.Forms.TextBox();
			lblReportGenerationNotes = new System.Windows.Forms.TextBox();
			lblReportGenerationCustomerEmail = new System.Windows.Forms.TextBox();
			lblReportGenerationEmailHelpText = new System.Windows.Forms.TextBox();
			this.SuspendLayout();
			// 
			// tbReportGenerationUserName
			// 
			tbReportGenerationUserName.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			tbReportGenerationUserName.Location = new System.Drawing.Point(193, 9);
			tbReportGenerationUserName.Name = "tbReportGenerationUserName";
			tbReportGenerationUserName.Size = new System.Drawing.Size(371, 22);
			tbReportGenerationUserName.TabIndex = 0;
			tbReportGenerationUserName.TextChanged += new System.EventHandler(tbReportGenerationUserName_TextChanged);
			// 
			// tbReportGenerationCompanyName
			// 
			tbReportGenerationCompanyName.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			tbReportGenerationCompanyName.Location = new System.Drawing.Point(193, 40);
			tbReportGenerationCompanyName.Name = "tbReportGenerationCompanyName";
			tbReportGenerationCompanyName.Size = new System.Drawing.Size(371, 22);
			tbReportGenerationCompanyName.TabIndex = 1;
			tbReportGenerationCompanyName.TextChanged += new System.EventHandler(tbReportGenerationCompanyName_TextChanged);
			// 
			// tbReportGenerationCustomerEmail
			// 
			tbReportGenerationCustomerEmail.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			tbReportGenerationCustomerEmail.Location = new System.Drawing.Point(193, 367);
			tbReportGenerationCustomerEmail.Name = "tbReportGenerationCustomerEmail";
			tbReportGenerationCustomerEmail.Size = new System.Drawing.Size(371, 22);
			tbReportGenerationCustomerEmail.TabIndex = 2;
			tbReportGenerationCustomerEmail.TextChanged += new System.EventHandler(tbReportGenerationCustomerEmail_TextChanged);
			// 
			// rtbReportGenerationNotes
			// 
			rtbReportGenerationNotes.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			rtbReportGenerationNotes.Location = new System.Drawing.Point(193, 202);
			rtbReportGenerationNotes.MaxLength = 255;
			rtbReportGenerationNotes.Name = "rtbReportGenerationNotes";
			rtbReportGenerationNotes.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.Vertical;
			rtbReportGenerationNotes.Size = new System.Drawing.Size(371, 86);
			rtbReportGenerationNotes.TabIndex = 8;
			rtbReportGenerationNotes.Text = "";
			rtbReportGenerationNotes.TextChanged += new System.EventHandler(rtbReportGenerationNotes_TextChanged);
			// 
			// lblReportPanelReasonTitle
			// 
			lblReportPanelReasonTitle.AutoSize = true;
			lblReportPanelReasonTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			lblReportPanelReasonTitle.Location = new System.Drawing.Point(192, 78);
			lblReportPanelReasonTitle.Name = "lblReportPanelReasonTitle";
			lblReportPanelReasonTitle.Size = new System.Drawing.Size(322, 16);
			lblReportPanelReasonTitle.TabIndex = 9;
			lblReportPanelReasonTitle.Text = "Reason for connecting the CVe (Check all that apply):";
			// 
			// cbReportPartRevisionReason
			// 
			cbReportPartRevisionReason.AutoSize = true;
			cbReportPartRevisionReason.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			cbReportPartRevisionReason.Location = new System.Drawing.Point(195, 119);
			cbReportPartRevisionReason.Name = "cbReportPartRevisionReason";
			cbReportPartRevisionReason.Size = new System.Drawing.Size(201, 20);
			cbReportPartRevisionReason.TabIndex = 3;
			cbReportPartRevisionReason.Text = "Part Revision Change (ex. -B)";
			cbReportPartRevisionReason.UseVisualStyleBackColor = true;
			cbReportPartRevisionReason.CheckedChanged += new System.EventHandler(cbReportPartRevisionReason_CheckedChanged);
			// 
			// cbReportScheduledMaintReason
			// 
			cbReportScheduledMaintReason.AutoSize = true;
			cbReportScheduledMaintReason.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			cbReportScheduledMaintReason.Location = new System.Drawing.Point(195, 138);
			cbReportScheduledMaintReason.Name = "cbReportScheduledMaintReason";
			cbReportScheduledMaintReason.Size = new System.Drawing.Size(203, 20);
			cbReportScheduledMaintReason.TabIndex = 5;
			cbReportScheduledMaintReason.Text = "Scheduled Maintenance (PM)";
			cbReportScheduledMaintReason.UseVisualStyleBackColor = true;
			cbReportScheduledMaintReason.CheckedChanged += new System.EventHandler(cbReportScheduledMaintReason_CheckedChanged);
			// 
			// cbReportUnscheduledRepairReason
			// 
			cbReportUnscheduledRepairReason.AutoSize = true;
			cbReportUnscheduledRepairReason.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			cbReportUnscheduledRepairReason.Location = new System.Drawing.Point(195, 157);
			cbReportUnscheduledRepairReason.Name = "cbReportUnscheduledRepairReason";
			cbReportUnscheduledRepairReason.Size = new System.Drawing.Size(151, 20);
			cbReportUnscheduledRepairReason.TabIndex = 6;
			cbReportUnscheduledRepairReason.Text = "Unscheduled Repair";
			cbReportUnscheduledRepairReason.UseVisualStyleBackColor = true;
			cbReportUnscheduledRepairReason.CheckedChanged += new System.EventHandler(cbReportUnscheduledRepairReason_CheckedChanged);
			// 
			// cbReportGeneralQueryReason
			// 
			cbReportGeneralQueryReason.AutoSize = true;
			cbReportGeneralQueryReason.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			cbReportGeneralQueryReason.Location = new System.Drawing.Point(195, 176);
			cbReportGeneralQueryReason.Name = "cbReportGeneralQueryReason";
			cbReportGeneralQueryReason.Size = new System.Drawing.Size(114, 20);
			cbReportGeneralQueryReason.TabIndex = 7;
			cbReportGeneralQueryReason.Text = "General Query";
			cbReportGeneralQueryReason.UseVisualStyleBackColor = true;
			cbReportGeneralQueryReason.CheckedChanged += new System.EventHandler(cbReportGeneralQueryReason_CheckedChanged);
			// 
			// btnReportGenerationContinue
			// 
			btnReportGenerationContinue.Cursor = System.Windows.Forms.Cursors.Hand;
			btnReportGenerationContinue.DialogResult = System.Windows.Forms.DialogResult.OK;
			btnReportGenerationContinue.Enabled = false;
			btnReportGenerationContinue.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			btnReportGenerationContinue.Location = new System.Drawing.Point(275, 309);
			btnReportGenerationContinue.Name = "btnReportGenerationContinue";
			btnReportGenerationContinue.Size = new System.Drawing.Size(158, 43);
			btnReportGenerationContinue.TabIndex = 9;
			btnReportGenerationContinue.Text = "Continue";
			btnReportGenerationContinue.UseVisualStyleBackColor = true;
			btnReportGenerationContinue.Click += new System.EventHandler(btnReportGenerationContinue_Click);
			// 
			// tbReportPartRevisionValue
			// 
			tbReportPartRevisionValue.Enabled = false;
			tbReportPartRevisionValue.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			tbReportPartRevisionValue.Location = new System.Drawing.Point(475, 117);
			tbReportPartRevisionValue.MaxLength = 8;
			tbReportPartRevisionValue.Name = "tbReportPartRevisionValue";
			tbReportPartRevisionValue.Size = new System.Drawing.Size(89, 22);
			tbReportPartRevisionValue.TabIndex = 4;
			tbReportPartRevisionValue.TextChanged += new System.EventHandler(tbReportPartRevisionValue_TextChanged);
			// 
			// lblReportGenerationUserName
			// 
			lblReportGenerationUserName.BorderStyle = System.Windows.Forms.BorderStyle.None;
			lblReportGenerationUserName.Cursor = System.Windows.Forms.Cursors.Default;
			lblReportGenerationUserName.Location = new System.Drawing.Point(12, 14);
			lblReportGenerationUserName.Name = "lblReportGenerationUserName";
			lblReportGenerationUserName.ReadOnly = true;
			lblReportGenerationUserName.Size = new System.Drawing.Size(175, 13);
			lblReportGenerationUserName.TabIndex = 14;
			lblReportGenerationUserName.Text = "TBD";
			lblReportGenerationUserName.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			lblReportGenerationUserName.Click += new System.EventHandler(lblReportGenerationUserName_Click);
			lblReportGenerationUserName.MouseDown += new System.Windows.Forms.MouseEventHandler(lblReportGenerationUserName_MouseDown);
			// 
			// lblReportGenerationCompanyName
			// 
			lblReportGenerationCompanyName.BorderStyle = System.Windows.Forms.BorderStyle.None;
			lblReportGenerationCompanyName.Cursor = System.Windows.Forms.Cursors.Default;
			lblReportGenerationCompanyName.Location = new System.Drawing.Point(12, 45);
			lblReportGenerationCompanyName.Name = "lblReportGenerationCompanyName";
			lblReportGenerationCompanyName.ReadOnly = true;
			lblReportGenerationCompanyName.Size = new System.Drawing.Size(175, 13);
			lblReportGenerationCompanyName.TabIndex = 15;
			lblReportGenerationCompanyName.Text = "TBD";
			lblReportGenerationCompanyName.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			lblReportGenerationCompanyName.Click += new System.EventHandler(lblReportGenerationCompanyName_Click);
			lblReportGenerationCompanyName.MouseDown += new System.Windows.Forms.MouseEventHandler(lblReportGenerationCompanyName_MouseDown);
			// 
			// lblReportGenerationNotes
			// 
			lblReportGenerationNotes.BorderStyle = System.Windows.Forms.BorderStyle.None;
			lblReportGenerationNotes.Cursor = System.Windows.Forms.Cursors.Default;
			lblReportGenerationNotes.Location = new System.Drawing.Point(12, 232);
			lblReportGenerationNotes.Multiline = true;
			lblReportGenerationNotes.Name = "lblReportGenerationNotes";
			lblReportGenerationNotes.ReadOnly = true;
			lblReportGenerationNotes.Size = new System.Drawing.Size(175, 43);
			lblReportGenerationNotes.TabIndex = 16;
			lblReportGenerationNotes.Text = "TBD";
			lblReportGenerationNotes.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			lblReportGenerationNotes.Click += new System.EventHandler(lblReportGenerationNotes_Click);
			lblReportGenerationNotes.MouseDown += new System.Windows.Forms.MouseEventHandler(lblReportGenerationNotes_MouseDown);
			// 
			// lblReportGenerationCustomerEmail
			// 
			lblReportGenerationCustomerEmail.BorderStyle = System.Windows.Forms.BorderStyle.None;
			lblReportGenerationCustomerEmail.Cursor = System.Windows.Forms.Cursors.Default;
			lblReportGenerationCustomerEmail.Location = new System.Drawing.Point(12, 372);
			lblReportGenerationCustomerEmail.Name = "lblReportGenerationCustomerEmail";
			lblReportGenerationCustomerEmail.ReadOnly = true;
			lblReportGenerationCustomerEmail.Size = new System.Drawing.Size(175, 13);
			lblReportGenerationCustomerEmail.TabIndex = 17;
			lblReportGenerationCustomerEmail.Text = "TBD";
			lblReportGenerationCustomerEmail.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			lblReportGenerationCustomerEmail.Click += new System.EventHandler(lblReportGenerationCustomerEmail_Click);
			lblReportGenerationCustomerEmail.MouseDown += new System.Windows.Forms.MouseEventHandler(lblReportGenerationCustomerEmail_MouseDown);
			// 
			// lblReportGenerationEmailHelpText
			// 
			lblReportGenerationEmailHelpText.BorderStyle = System.Windows.Forms.BorderStyle.None;
			lblReportGenerationEmailHelpText.Cursor = System.Windows.Forms.Cursors.Default;
			lblReportGenerationEmailHelpText.Location = new System.Drawing.Point(12, 391);
			lblReportGenerationEmailHelpText.Multiline = true;
			lblReportGenerationEmailHelpText.Name = "lblReportGenerationEmailHelpText";
			lblReportGenerationEmailHelpText.ReadOnly = true;
			lblReportGenerationEmailHelpText.Size = new System.Drawing.Size(175, 44);
			lblReportGenerationEmailHelpText.TabIndex = 18;
			lblReportGenerationEmailHelpText.Text = "TBD";
			lblReportGenerationEmailHelpText.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			lblReportGenerationEmailHelpText.Click += new System.EventHandler(lblReportGenerationEmailHelpText_Click);
			lblReportGenerationEmailHelpText.MouseDown += new System.Windows.Forms.MouseEventHandler(lblReportGenerationEmailHelpText_MouseDown);
			// 
			// ReportGenerationForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			ClientSize = new System.Drawing.Size(738, 447);
			this.Controls.Add(lblReportGenerationEmailHelpText);
			this.Controls.Add(lblReportGenerationCustomerEmail);
			this.Controls.Add(lblReportGenerationNotes);
			this.Controls.Add(lblReportGenerationCompanyName);
			this.Controls.Add(lblReportGenerationUserName);
			this.Controls.Add(tbReportPartRevisionValue);
			this.Controls.Add(btnReportGenerationContinue);
			this.Controls.Add(cbReportGeneralQueryReason);
			this.Controls.Add(cbReportUnscheduledRepairReason);
			this.Controls.Add(cbReportScheduledMaintReason);
			this.Controls.Add(cbReportPartRevisionReason);
			this.Controls.Add(lblReportPanelReasonTitle);
			this.Controls.Add(rtbReportGenerationNotes);
			this.Controls.Add(tbReportGenerationCustomerEmail);
			this.Controls.Add(tbReportGenerationCompanyName);
			this.Controls.Add(tbReportGenerationUserName);
			FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Name = "ReportGenerationForm";
			ShowIcon = false;
			StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "CVe OnDemand Report Generation";
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
		
		#region ルーチン

        /// <summary>
        /// コンストラクタ
        /// </summary>
		public ReportGenerationForm()
		{
			InitializeComponent();
			this.BackColor = panelBackColor;
			Text = CVeLanguages.ReportGenerationFormTitle;
			lblReportGenerationCompanyName.BackColor = panelBackColor;
			lblReportGenerationCustomerEmail.BackColor = panelBackColor;
			lblReportGenerationEmailHelpText.BackColor = panelBackColor;
			lblReportGenerationNotes.BackColor = panelBackColor;
			lblReportGenerationUserName.BackColor = panelBackColor;
			lblReportPanelReasonTitle.BackColor	= panelBackColor;
    		lblReportGenerationCompanyName.Text = CVeLanguages.ReportGenerationFormCompanyLabel;
			lblReportGenerationCustomerEmail.Text = CVeLanguages.ReportGenerationFormEmailLabel;
			lblReportGenerationEmailHelpText.Text = CVeLanguages.ReportGenerationFormEmailHelpText;
			lblReportGenerationNotes.Text = CVeLanguages.ReportGenerationFormOptionalActivityLabel;
			lblReportGenerationUserName.Text = CVeLanguages.ReportGenerationFormConnectedByLabel;
			lblReportPanelReasonTitle.Text = CVeLanguages.ReportGenerationFormReasonLabel;
			cbReportGeneralQueryReason.Text = CVeLanguages.ReportGenerationFormGeneralQueryCBlabel;
			cbReportPartRevisionReason.Text = CVeLanguages.ReportGenerationFormPartReasonCBLabel;
			cbReportScheduledMaintReason.Text = CVeLanguages.ReportGenerationFormScheduledMaintenanceCBLabel;
			cbReportUnscheduledRepairReason.Text = CVeLanguages.ReportGenerationFormUnscheduledRepairCBlabel;
			btnReportGenerationContinue.Text = CVeLanguages.ReportGenerationFormContinueButtonLabel;
			InitializeHelpText();
		}

        /// <summary>
        /// レポート作成の初期化
        /// </summary>
		public void Prepopulate()
		{
			tbReportGenerationCompanyName.Text = m_strCompany;
			tbReportGenerationUserName.Text = m_strUserName;
			tbReportGenerationCustomerEmail.Enabled = m_bAllowEmailAddressEntry;
		}

        /// <summary>
        /// ヘルプテキストの初期化
        /// </summary>
		private void InitializeHelpText()
		{
		}


        /// <summary>
        /// User Nameに値が入っていることを確認
        /// </summary>
        /// <returns></returns>
		private System.Boolean IsUserNameEntered()
		{
			System.String strTemp = tbReportGenerationUserName.Text.Trim();
			return ( strTemp != System.String.Empty );
		}

        /// <summary>
        /// Companyに値が入っていることを確認
        /// </summary>
        /// <returns></returns>
		private System.Boolean IsCompanyEntered()
		{
			System.String strTemp = tbReportGenerationCompanyName.Text.Trim();
			return ( strTemp != System.String.Empty );
		}

        /// <summary>
        /// 理由を最低一つ入力しているか確認、入力しているなら理由に対する値が入っていることを確認
        /// </summary>
        /// <returns></returns>
		private System.Boolean IsAReasonEntered()
		{
			if ( ( cbReportPartRevisionReason.Checked && tbReportPartRevisionValue.Text.Trim() != System.String.Empty )
				 || cbReportScheduledMaintReason.Checked
				 || cbReportUnscheduledRepairReason.Checked
				 || cbReportGeneralQueryReason.Checked )
			{
				if ( cbReportPartRevisionReason.Checked && tbReportPartRevisionValue.Text.Trim() == System.String.Empty )
				{
					return false;
				}
				return true;
			}
			return false;
		}
        #endregion

		#region イベント

        /// <summary>
        /// User Name変更時
        /// </summary>
		private void tbReportGenerationUserName_TextChanged( System.Object sender, System.EventArgs e )
		{
			m_strUserName = tbReportGenerationUserName.Text.Trim();
			SetContinueButtonState();
		}


        /// <summary>
        /// Company Name変更時
        /// </summary>
		private void tbReportGenerationCompanyName_TextChanged( System.Object sender, System.EventArgs e )
		{
			m_strCompany = tbReportGenerationCompanyName.Text.Trim();
			SetContinueButtonState();
		}

        /// <summary>
        /// Email入力パース
        /// </summary>
        /// <param name="strEmail"></param>
        /// <returns></returns>
		private System.String[] ParseEmailAddresses( System.String strEmail )
		{
			System.String[] destArray = new System.String[ 10 ];
			System.Int32 iC = -1;
			System.Int32 iRet = 0;
			System.Int32 iLen = strEmail.Length;
			if ( iLen > 0 )
			{
				do
				{
					int iStart = iC + 1;
					iC = strEmail.IndexOf( ';', iStart );
					if ( iC == -1 )
					{
						destArray[ iRet ] = strEmail.Substring( iStart, ( iLen - iStart ) );
						iC = iLen;
					}
					else if ( iC == ( iLen - 1 ) )
					{
						destArray[ iRet ] = strEmail.Substring( iStart, ( ( iLen - 1 ) - iStart ) );
						iC = iLen;
					}
					else
					{
						destArray[ iRet++ ] = strEmail.Substring( iStart, ( iC - iStart ) );
					}
				} while ( iC < iLen );
			}
			if ( iRet == 3 )
			{
				MessageBox.Show( destArray[ 0 ] + " + " + destArray[ 1 ] + " + " + destArray[ 2 ] );
			}			
			return destArray;
		}

        /// <summary>
        /// Email変更時
        /// </summary>
		private void tbReportGenerationCustomerEmail_TextChanged( System.Object sender, System.EventArgs e )
		{
			m_strCustomerEmailAddr = tbReportGenerationCustomerEmail.Text.Trim();
			SetContinueButtonState();
		}


        /// <summary>
        /// Part Revision Reasonボックスの変更時
        /// </summary>
		private void cbReportPartRevisionReason_CheckedChanged( System.Object sender, System.EventArgs e )
		{
			m_bPartsRevisionChangeReason = cbReportPartRevisionReason.Checked;
			if ( cbReportPartRevisionReason.Checked )
			{
				tbReportPartRevisionValue.Enabled = true;
			}
			else
			{
				tbReportPartRevisionValue.Enabled = false;
			}
			SetContinueButtonState();
		}


        /// <summary>
        /// Part Revision変更時
        /// </summary>
		private void tbReportPartRevisionValue_TextChanged( System.Object sender, System.EventArgs e )
		{
			m_strPartsRevisionValue = tbReportPartRevisionValue.Text.Trim();
			SetContinueButtonState();
		}

        /// <summary>
        /// Schedule Maintenance変更時
        /// </summary>
		private void cbReportScheduledMaintReason_CheckedChanged( System.Object sender, System.EventArgs e )
		{
			m_bScheduledMaintenanceReason = cbReportScheduledMaintReason.Checked;
			SetContinueButtonState();
		}

        /// <summary>
        /// Unschedule Repair変更時
        /// </summary>
		private void cbReportUnscheduledRepairReason_CheckedChanged( System.Object sender, System.EventArgs e )
		{
			m_bUnscheduledRepairReason = cbReportUnscheduledRepairReason.Checked;
			SetContinueButtonState();
		}

        /// <summary>
        /// General Query変更時
        /// </summary>
		private void cbReportGeneralQueryReason_CheckedChanged( System.Object sender, System.EventArgs e )
		{
			m_bGeneralQueryReason = cbReportGeneralQueryReason.Checked;
			SetContinueButtonState();
		}

        /// <summary>
        /// 予定の文章変更時
        /// </summary>
		private void rtbReportGenerationNotes_TextChanged( System.Object sender, System.EventArgs e )
		{
			m_strNotes = rtbReportGenerationNotes.Text.Trim();
			SetContinueButtonState();
		}

        /// <summary>
        /// チェック項目が一つ以上選択されているかの確認
        /// </summary>
		private void SetContinueButtonState()
		{
			if ( IsUserNameEntered() && IsCompanyEntered() && IsAReasonEntered() )
			{
				btnReportGenerationContinue.Enabled = true;
			}
			else
			{
				btnReportGenerationContinue.Enabled = false;
			}
		}

		private void btnReportGenerationContinue_Click(object sender, EventArgs e)
		{

		}

        /// <summary>
        /// User名をクリックした時のクリック位置にフォーカスが移動する
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
		private void lblReportGenerationUserName_Click( System.Object sender, System.EventArgs e )
		{
			tbReportGenerationUserName.Focus();
		}


        /// <summary>
        /// User Company Nameをクリックした時のクリック位置にフォーカスが移動する
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
		private void lblReportGenerationCompanyName_Click( System.Object sender, System.EventArgs e )
		{
			tbReportGenerationCompanyName.Focus();
		}

        /// <summary>
        /// Repair内容記入をクリックした時のクリック位置にフォーカスが移動する
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
		private void lblReportGenerationNotes_Click( System.Object sender, System.EventArgs e )
		{			
			rtbReportGenerationNotes.Focus();
		}


        /// <summary>
        /// User Email記入をクリックした時のクリック位置にフォーカスが移動する
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
		private void lblReportGenerationCustomerEmail_Click( System.Object sender, System.EventArgs e )
		{
			tbReportGenerationCustomerEmail.Focus();
		}


        /// <summary>
        /// Email Help textをクリックした時のクリック位置にフォーカスが移動する
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
		private void lblReportGenerationEmailHelpText_Click( System.Object sender, System.EventArgs e )
		{
			tbReportGenerationCustomerEmail.Focus();
		}


        /// <summary>
        /// User Name上でマウスボタンを押した時のクリック位置にフォーカスが移動する
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
		private void lblReportGenerationUserName_MouseDown( System.Object sender, System.Windows.Forms.MouseEventArgs e )
		{
			tbReportGenerationUserName.Focus();
		}


        /// <summary>
        /// User Company Name上でマウスボタンを押した時のクリック位置にフォーカスが移動する
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
		private void lblReportGenerationCompanyName_MouseDown( System.Object sender, System.Windows.Forms.MouseEventArgs e )
		{
			tbReportGenerationCompanyName.Focus();
		}

        /// <summary>
        /// Repair内容記入上でマウスボタンを押した時のクリック位置にフォーカスが移動する
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
		private void lblReportGenerationNotes_MouseDown( System.Object sender, System.Windows.Forms.MouseEventArgs e )
		{
			rtbReportGenerationNotes.Focus();
		}

        /// <summary>
        /// User Email記入上でマウスボタンを押した時のクリック位置にフォーカスが移動する
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
		private void lblReportGenerationCustomerEmail_MouseDown( System.Object sender, System.Windows.Forms.MouseEventArgs e )
		{
			tbReportGenerationCustomerEmail.Focus();
		}

        /// <summary>
        /// Email Help text上でマウスボタンを押した時のクリック位置にフォーカスが移動する
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
		private void lblReportGenerationEmailHelpText_MouseDown( System.Object sender, System.Windows.Forms.MouseEventArgs e )
		{
			tbReportGenerationCustomerEmail.Focus();
		}

        #endregion
	}
}
