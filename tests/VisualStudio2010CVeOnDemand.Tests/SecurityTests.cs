/*
 * Exercises the program's security code through its public calls and, where needed, private fields
 * read by reflection: encryption round trips, the checksum's response to one changed character and
 * to a start offset, the sign-on password list, and the unlock dialog's refusal path. The dialog
 * test runs a real form on the shared UI thread through Ui.Run.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using Excel2007Interface;
using Xunit;

namespace VisualStudio2010CVeOnDemand.Tests
{
    /// <summary>
    /// The encryption filter and checksum, the sign-on password list and the unlock pass code refusal.
    /// </summary>
    public class SecurityTests
    {
        [Fact]
        public void EncryptedTextComesBackOnlyWithItsKey()
        {
            string strCipher = EncrpytionFilter.Encrypt("Mould 42", "some key");
            Assert.NotEqual("Mould 42", strCipher);
            Assert.Equal("Mould 42", EncrpytionFilter.Decrypt(strCipher, "some key"));
            // A different key must not give the plain text back.
            Assert.NotEqual("Mould 42", EncrpytionFilter.Decrypt(strCipher, "other key"));
        }

        [Fact]
        public void ChecksumChangesWithOneCharacterAndHonoursTheStartIndex()
        {
            char[] aryText = "[DeviceID]00A1B2C3[ToolID]Tool77".ToCharArray();
            uint uiSum = EncrpytionFilter.CustomChecksum(aryText, 0, (uint)aryText.Length);
            char[] aryChanged = (char[])aryText.Clone();
            // "[DeviceID]" fills indices 0 to 9, so index 12 is the 'A' in "00A1B2C3".
            aryChanged[12] = 'B';
            Assert.NotEqual(uiSum, EncrpytionFilter.CustomChecksum(aryChanged, 0, (uint)aryChanged.Length));
            // The "X" prefix shifts the text by one, so starting at 1 with the same length must
            // give the same sum, showing only the covered range counts.
            Assert.Equal(uiSum, EncrpytionFilter.CustomChecksum(("X" + new string(aryText)).ToCharArray(), 1, (uint)aryText.Length));
        }

        [Fact]
        public void SignOnAcceptsOnlyAListedPassword()
        {
            Excel2007InterfaceClass xi = new Excel2007InterfaceClass();
            // The test reads the private list rather than copying passwords, so it follows
            // whatever the class holds.
            string[] aryListed = (string[])typeof(Excel2007InterfaceClass).GetField("userpasswords", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(xi);
            Assert.True(xi.IsAuthenticatingPasswordValid(aryListed[0]));
            Assert.True(xi.IsAuthenticatingPasswordValid(aryListed[aryListed.Length - 1]));
            // The wrong inputs include case and trailing-space variants of a listed password, so
            // matching must be exact.
            foreach (string strWrong in new[] { "", aryListed[0].ToLowerInvariant(), aryListed[0] + " ", "password" })
                Assert.False(xi.IsAuthenticatingPasswordValid(strWrong), strWrong);
        }

        /// <summary>
        /// The main form shows the form's ErrorMessage when the dialog ends with No and applies the code's fields
        /// only when it ends with OK (MF.5.cs btnUnlockPassword_Click).
        /// </summary>
        [Fact]
        public void UnlockCodeThatDoesNotDecryptOrLacksItsChecksumIsRefused()
        {
            // The dialog's own static key is used so these codes decrypt as the form would decrypt
            // them.
            string strKey = (string)typeof(PELNELINPasswordEntryForm).GetField("m_strCustomDatacypherKey", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            string[] aryCodes = { "not-a-pass-code", EncrpytionFilter.Encrypt("[DeviceID]00A1B2C3[ToolID]Tool7", strKey),
                                  EncrpytionFilter.Encrypt("[DeviceID]00A1B2C3[ToolID]Tool7" + "0000ABCD", strKey) };
            // Each message pairs by index with a code above: plain text finds no brackets, and
            // both encrypted codes fail the checksum.
            string[] aryMessages = { "Illegal number of brackets found: 0", "Pass Code checksum error", "Pass Code checksum error" };
            for (int i = 0; i < aryCodes.Length; i++)
            {
                string strCode = aryCodes[i], strMessage = aryMessages[i];
                Ui.Run(() =>
                {
                    using (PELNELINPasswordEntryForm dlg = new PELNELINPasswordEntryForm())
                    {
                        // The Shown handler runs inside ShowDialog's loop, so the code is typed
                        // and submitted once the form is up.
                        dlg.Shown += (s, e) =>
                        {
                            Ui.Get<TextBox>(dlg, "tbPELNELINPassword").Text = strCode;
                            Ui.Get<Button>(dlg, "btnUnlock").PerformClick();
                        };
                        Assert.Equal(DialogResult.No, dlg.ShowDialog());
                        Assert.Equal(strMessage, dlg.ErrorMessage);
                        // Concatenation treats null as empty, so this passes only if every output
                        // field is empty or null.
                        Assert.Equal(string.Empty, dlg.PELNELINDeviceID + dlg.PELNELINToolID + dlg.PELNELINProgramName + dlg.PELNELINPartName +
                                     dlg.PELNELINCustomerName + dlg.PELNELINTargetActivity + dlg.PELNELINTargetCycles + dlg.PELNELINInitialPMPoint +
                                     dlg.PELNELINTargetPMInterval + dlg.PELNELINStartingCycleCount + dlg.O2MTarget);
                    }
                });
            }
        }
    }
}
