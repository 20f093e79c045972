/*
 * Lets the user type a pass code, and on Unlock decrypts it, checks its bracket structure and
 * trailing checksum, then pulls named values out of it for the caller to read through the
 * read-only properties. The text box handler keeps the trimmed entry in m_strPELNELINPassword and
 * enables Unlock only when it is non-empty, and btnUnlock_Click works from that field. A failure
 * sets DialogResult.No and leaves a reason in ErrorMessage, while success leaves the button's
 * DialogResult.OK in place. Parsing goes through GetNumHeaders, then GetCD with
 * ParseCustomDataValueAfterHeader for each header name.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace VisualStudio2010CVeOnDemand
{
	public partial class PELNELINPasswordEntryForm : Form
	{
		/// <summary>
		/// Key passed to EncrpytionFilter.Decrypt together with the entered pass code.
		/// </summary>
		private const string m_strCustomDatacypherKey = "CUSTOM_DATA_CYPHER_KEY_PLACEHOLDER";
		private const string m_cstrDeviceID = "DeviceID";
		private const string m_cstrToolID = "ToolID";
		private const string m_cstrProgramName = "ProgramName";
		private const string m_cstrPartName = "PartName";
		private const string m_cstrCustomerName = "CustomerName";
		private const string m_cstrTargetActivityPercentage = "TargetActivityPercentage";
		private const string m_cstrTargetCycleTime = "TargetCycleTime";
		private const string m_cstrInitialPMPoint = "InitialPMPoint";
		private const string m_cstrTargetPMInterval = "TargetPMInterval";
		private const string m_cstrStartingCycleCount = "StartingCycleCount";

		private const string m_cstrO2MTargetTitle = "O2MPasscodeTarget";

		/// <summary>
		/// Trimmed text box contents, which btnUnlock_Click uses as the input to decryption.
		/// </summary>
		private string m_strPELNELINPassword = String.Empty;
		/// <summary>
		/// These value fields stay empty until a pass code passes the checksum check. GetCD then
		/// sets each one, and a header missing from the pass code leaves its field empty.
		/// </summary>
		private string m_strDeviceID = String.Empty;
		private string m_strProgramName = String.Empty;
		private string m_strToolID = String.Empty;
		private string m_strPartName = String.Empty;
		private string m_strTargetActivity = String.Empty;
		private string m_strTargetCycles = String.Empty;
		private string m_strCustomerName = String.Empty;
		private string m_strStartingCycleCount = String.Empty;
		private string m_strInitialPMPoint = String.Empty;
		private string m_strTargetPMInterval = String.Empty;
		private string m_strChecksum = String.Empty;
		/// <summary>
		/// Written by the parsing helpers and by btnUnlock_Click, and one click can add more than
		/// one message to it.
		/// </summary>
		private string m_strErrorMessage = String.Empty;
        private string m_strO2MTarget = String.Empty;

		private string m_strCustomDataTarget = String.Empty;

        private Color panelBackColor = Color.FromArgb(213, 214, 209);

		/// <summary>
		/// BackColor is set before InitializeComponent, and the designer texts are then replaced
		/// with strings from CVeLanguages.
		/// </summary>
		public PELNELINPasswordEntryForm()
		{
			BackColor = panelBackColor;
			InitializeComponent();
			Text = CVeLanguages.PELNELINPasswordEntryFormTitle;
			lblPasswordUnlock.Text = CVeLanguages.PELNELINPasswordEntryFormTopLineHelp;
			btnHelpDeskCancel.Text = CVeLanguages.PELNELINPasswordCancelButtonLabel;
			btnUnlock.Text = CVeLanguages.PELNELINPasswordEntryFormUnlockButtonLabel;
		}

		private void tbPELNELINPassword_TextChanged(object sender, EventArgs e)
		{
			m_strPELNELINPassword = tbPELNELINPassword.Text.Trim();
			if (m_strPELNELINPassword != string.Empty)
			{
				btnUnlock.Enabled = true;
			}
			else
				btnUnlock.Enabled = false;
		}

		public string PELNELINPassWrd
		{
			get { return m_strPELNELINPassword; }
		}

		public string PELNELINDeviceID
		{
			get { return m_strDeviceID; }
		}

		public string PELNELINProgramName
		{
			get { return m_strProgramName; }
		}

		public string PELNELINToolID
		{
			get { return m_strToolID; }
		}

		public string PELNELINPartName
		{
			get { return m_strPartName; }
		}

		public string PELNELINTargetActivity
		{
			get { return m_strTargetActivity; }
		}

		public string PELNELINTargetCycles
		{
			get { return m_strTargetCycles; }
		}

		public string PELNELINCustomerName
		{
			get { return m_strCustomerName; }
		}

		public string PELNELINStartingCycleCount
		{
			get { return m_strStartingCycleCount; }
		}


		public string PELNELINInitialPMPoint
		{
			get { return m_strInitialPMPoint; }
		}

		public string PELNELINTargetPMInterval
		{
			get { return m_strTargetPMInterval; }
		}

		public string ErrorMessage
		{
			get { return m_strErrorMessage; }
		}

        public string O2MTarget
        {
            get { return m_strO2MTarget; }
        }

		/// <summary>
		/// Counts matched "[...]" pairs in one pass. A second '[' before a ']', or a ']' with no
		/// open '[', sets error, records a message and returns -1. For "[A]1[B]2" the result is 2,
		/// and an empty string gives 0. An unclosed '[' at the end is neither counted nor flagged.
		/// </summary>
		private int GetNumHeaders(string m_strValues, ref bool error)
		{
			int numHeaders = 0;
			int i = 0;
			bool openBracketFound = false;

			error = false;

			if (m_strValues != string.Empty)
			{
				do
				{
					if (m_strValues[i] == '[')
					{
						if (!openBracketFound)
							openBracketFound = true;
						else
						{
							error = true;
							m_strErrorMessage = "Two consecutive open brackets found...illegal condition";
							return -1;
						}
					}
					else if (m_strValues[i] == ']')
					{
						if (openBracketFound == true)
						{
							numHeaders++;
							openBracketFound = false;
						}
						else
						{
							error = true;
							m_strErrorMessage = "illegal closed bracket found";
							return -1;
						}
					}
					i++;
				} while (i <= m_strValues.Length - 1);
			}
			return numHeaders;
		}

		/// <summary>
		/// Returns the text after the first "[strHeader]" up to the next '['. If no bracket of
		/// either kind follows the header, the value runs to the end of the string. For
		/// "[DeviceID]ABC[ToolID]T1", DeviceID yields "ABC" and ToolID yields "T1". The result is
		/// empty, with findFlag false, when the header is absent, ends the string, is followed
		/// directly by '[', or is followed only by a ']'.
		/// </summary>
		private string GetCD(string strHeader, string strSourceString, ref bool findFlag)
		{
			string strCD = String.Empty;
			string searchString = '[' + strHeader + ']';
			findFlag = false;
			if (strSourceString.Contains(searchString))
			{
				int foundIndex = strSourceString.IndexOf(searchString);
				int headerLengthFull = searchString.Length;
				// if you are not the last header.
				if (foundIndex + headerLengthFull < strSourceString.Length)
				{
					int foundBracketIndex = strSourceString.IndexOf('[', foundIndex + headerLengthFull, strSourceString.Length - (foundIndex + headerLengthFull));
					int foundCloseBracketIndex = strSourceString.IndexOf(']', foundIndex + headerLengthFull, strSourceString.Length - (foundIndex + headerLengthFull));

					if (foundBracketIndex > foundIndex + headerLengthFull)
						strCD = ParseCustomDataValueAfterHeader(strSourceString, foundIndex + headerLengthFull, '[', ref findFlag);
					else if (foundBracketIndex == -1 && foundCloseBracketIndex == -1)
						strCD = ParseCustomDataValueAfterHeader(strSourceString, foundIndex + headerLengthFull, '-', ref findFlag);
				}
			}
			return strCD;
		}

		/// <summary>
		/// Copies characters starting at iStartingPoint. When strEndChar is '-' it copies to the
		/// end of strSrc, otherwise it stops before strEndChar. At least one character is always
		/// copied. Running past the end throws, and the catch stores the exception message and
		/// returns empty with findFlag false.
		/// </summary>
		private string ParseCustomDataValueAfterHeader(string strSrc, int iStartingPoint, char strEndChar, ref bool findFlag)
		{
			string strCD = String.Empty;
			int i = 0;
			findFlag = false;

			try
			{
				//last header
				if (strEndChar == '-')
				{
					do
					{
						strCD += strSrc[iStartingPoint + i];
						i++;
					} while (iStartingPoint + i <= strSrc.Length - 1);
				}
				else
				{
					do
					{
						strCD += strSrc[iStartingPoint + i];
						i++;
					} while (strSrc[iStartingPoint + i] != strEndChar);
				}
				findFlag = true;
			}
			catch (Exception ex)
			{
				m_strErrorMessage = ex.Message;
				strCD = String.Empty;
			}

			return strCD;
		}

		private void btnUnlock_Click(object sender, EventArgs e)
		{
			bool error = false;

			string strDecrypted = EncrpytionFilter.Decrypt(m_strPELNELINPassword, m_strCustomDatacypherKey);

			// On an error GetNumHeaders returns -1, so the first branch catches it too and appends
			// the count to the stored message.
			int headers = GetNumHeaders(strDecrypted, ref error);
			if (headers < 2)
			{
				this.DialogResult = DialogResult.No;
				m_strErrorMessage += "Illegal number of brackets found: " + headers.ToString();
				return;
			}
			else if (error)
			{
				this.DialogResult = DialogResult.No;
				return;
			}

			// start by split off the checksum and checking to make sure the data is intact
			if (strDecrypted.Length < 8)
			{
				m_strErrorMessage = "Pass Code checksum error";
				this.DialogResult = DialogResult.No;
				return;
			}

			// The last 8 characters must parse as a hexadecimal uint. For "[A]x[B]y0000ABCD" they
			// are "0000ABCD", and the custom data is "[A]x[B]y".
			string strChecksum = strDecrypted.Substring(strDecrypted.Length - 8);
			uint intChecksum;
			bool isSumGood = UInt32.TryParse(strChecksum, NumberStyles.HexNumber, null, out intChecksum);
			if (!isSumGood)
			{
				m_strErrorMessage = "Pass Code checksum error";
				this.DialogResult = DialogResult.No;
				return;
			}

			string strCustomData = strDecrypted.Substring(0, strDecrypted.Length - 8);
			char[] customDataDecrypted = new char[strDecrypted.Length - 8];
			strCustomData.CopyTo(0, customDataDecrypted, 0, strDecrypted.Length - 8);

			// CustomChecksum runs over the characters before the checksum, and any mismatch
			// rejects the whole pass code.
			uint checksumCompute = EncrpytionFilter.CustomChecksum(customDataDecrypted, 0, (uint)strDecrypted.Length - 8);

			if (checksumCompute != intChecksum)
			{
				m_strErrorMessage = "Pass Code checksum error";
				this.DialogResult = DialogResult.No;
				return;
			}

			bool findFlag = false;

			// Each lookup searches the whole custom data on its own, so the order of headers in
			// the pass code does not matter. Once these lookups finish, the handler returns and
			// the form closes with OK.
			m_strDeviceID = GetCD(m_cstrDeviceID, strCustomData, ref findFlag);
			m_strToolID = GetCD(m_cstrToolID, strCustomData, ref findFlag);
			m_strProgramName = GetCD(m_cstrProgramName, strCustomData, ref findFlag);
			m_strPartName = GetCD(m_cstrPartName, strCustomData, ref findFlag);
			m_strCustomerName = GetCD(m_cstrCustomerName, strCustomData, ref findFlag);
			m_strTargetActivity = GetCD(m_cstrTargetActivityPercentage, strCustomData, ref findFlag);
			m_strTargetCycles = GetCD(m_cstrTargetCycleTime, strCustomData, ref findFlag);
			m_strInitialPMPoint = GetCD(m_cstrInitialPMPoint, strCustomData, ref findFlag);
			m_strTargetPMInterval = GetCD(m_cstrTargetPMInterval, strCustomData, ref findFlag);
			m_strStartingCycleCount = GetCD(m_cstrStartingCycleCount, strCustomData, ref findFlag);

            m_strO2MTarget = GetCD(m_cstrO2MTargetTitle, strCustomData, ref findFlag);
		}
	}

}
