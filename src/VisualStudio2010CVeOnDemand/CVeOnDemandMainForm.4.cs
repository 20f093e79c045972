/*
 * Loads the stored device fields into the form's entry boxes, pulls values out of device text
 * replies, and exchanges password, lock and custom-data sequences with the device over the serial
 * port. The serial methods share outchar, inbuffer, inputQueue, tempStr and IsATimeOut: they
 * discard pending input and clear inputQueue before sending a command, then poll ReadCOMInfo until
 * a requested byte count is gathered or IsATimeOut is set. The get-data click only records a new
 * operation state and starts CVeOnDemandTimer. The TextChanged handlers share one gate: Generate
 * Report is offered only while bDataSaved is set and HasInitDataBeenEntered passes. The
 * program-name and numeric handlers also check each edit and update the matching data-lock flag.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO.Ports;
using System.Threading;
using System.Diagnostics;

namespace VisualStudio2010CVeOnDemand
{
    public partial class CVeOnDemandMainForm : Form
    {
        /// <summary>
        /// Copies each CVeDeviceInfo char-array field into its text box, trimmed. A text field that
        /// already holds a value is shown read-only. A numeric field that parses to a non-zero
        /// number is shown in parsed form and made read-only. A numeric field that is "0" or
        /// unparsable gets the OptionalText placeholder and stays editable.
        /// </summary>
        private bool InitializeTestGUI()
        {
            double DoubleVal = 0.0f;

            // The char array is turned into a string and trimmed, so padding around a stored name
            // never reaches the text box.
            tbProgramName.Text = new string(CVeDeviceInfo.ProgramName).Trim();
            if (!HasProgramNameBeenEntered())
            {
                tbProgramName.Enabled = true;
                this.m_bDataLockProgramNameFlag = true;                
            }
            else
            {
                tbProgramName.Enabled = false;
                this.m_bDataLockProgramNameFlag = true;                
            }
   
            tbMoldID.Text = new string(CVeDeviceInfo.MoldNumber).Trim();
            // For mold, part and customer, the lock flag mirrors the entered state: false while
            // the box is open for input, true once the device already holds a value.
            if (!HasMoldNumberBeenEntered())
            {
                tbMoldID.Enabled = true;
                this.m_bDataLockMoldIDFlag = false;                
            }
            else
            {
                tbMoldID.Enabled = false;
                this.m_bDataLockMoldIDFlag = true;
            }

            tbPartName.Text = new string(CVeDeviceInfo.PartName).Trim();
            if (!HasPartNameBeenEntered())
            {
                tbPartName.Enabled = true;
                this.m_bDataLockPartNameFlag = false;                
            }
            else
            {
                tbPartName.Enabled = false;
                this.m_bDataLockPartNameFlag = true;                
            }
            
            tbCustomer.Text = new string(CVeDeviceInfo.CustomerName).Trim();
            if (!HasCustomerNameBeenEntered())
            {
                tbCustomer.Enabled = true;
                this.m_bDataLockCustomerNameFlag = false;                
            }
            else
            {
                tbCustomer.Enabled = false;
                this.m_bDataLockCustomerNameFlag = true;                
            }

            // Initialize Target Activity
            if (new string(CVeDeviceInfo.TargetActivity).Trim() != "0")
            {
                // Reached only when the trimmed field is not exactly "0". A field of "00" still
                // parses to 0, so it is shown as "0" in a read-only box. A field of "12.50" is
                // shown as "12.5", because the parsed double is written back, not the raw text.
                if (Double.TryParse(new string(CVeDeviceInfo.TargetActivity).Trim(), out DoubleVal))
                {
                    this.tbTargetActivity.Text = DoubleVal.ToString();                    
                    this.tbTargetActivity.Enabled = false;
                    this.m_bDataLockTargetActivityFlag = true; 
                }
                else
                {
                    // An unparsable field is overwritten in place with "0" right-aligned to the
                    // field width. Format with {0,2} gives " 0", and both chars are copied to the
                    // start of TargetActivity. Trimmed, that reads as "0", so the next load takes
                    // the placeholder branch.
                    string strZero = string.Format("{0,2}", "0");
                    strZero.CopyTo(0, CVeDeviceInfo.TargetActivity, 0, 2);
                    this.tbTargetActivity.Text = CVeLanguages.OptionalText;                    
                    this.tbTargetActivity.Enabled = true;
                    this.m_bDataLockTargetActivityFlag = true; 
                }
            }                
            else
            {
                // A stored "0" means no target was set. The box shows the placeholder, and the
                // GotFocus handler clears it when the user clicks in.
                this.tbTargetActivity.Text = CVeLanguages.OptionalText;                 
                this.tbTargetActivity.Enabled = true;
                this.m_bDataLockTargetActivityFlag = true; 
            }

            // Initialize Target Cycle time
            if (new string(CVeDeviceInfo.TargetCycles).Trim() != "0")
            {
                if (Double.TryParse(new string(CVeDeviceInfo.TargetCycles).Trim(), out DoubleVal))
                {
                    this.tbTargetCycleTime.Text = DoubleVal.ToString();                 
                    this.tbTargetCycleTime.Enabled = false;
                    this.m_bDataLockTargetCycleTimeFlag = true; 
                }
                else
                {
                    // The width here is 4, so the field start becomes "   0" (three spaces then
                    // '0'), which trims back to "0".
                    string strZero = string.Format("{0,4}", "0");
                    strZero.CopyTo(0, CVeDeviceInfo.TargetCycles, 0, 4);
                    this.tbTargetCycleTime.Text = CVeLanguages.OptionalText;                    
                    this.tbTargetCycleTime.Enabled = true;
                    this.m_bDataLockTargetCycleTimeFlag = true; 
                }
            }
            else
            {
                this.tbTargetCycleTime.Text = CVeLanguages.OptionalText;
                this.tbTargetCycleTime.Enabled = true;
                this.m_bDataLockTargetCycleTimeFlag = true; 
            }

            // Same three-way handling as the target fields: non-zero and parsable is read-only,
            // unparsable is reset to zero, and zero means an editable placeholder.
            if (new string(CVeDeviceInfo.MaintenanceInterval).Trim() != "0")
            {
                if (Double.TryParse(new string(CVeDeviceInfo.MaintenanceInterval).Trim(), out DoubleVal))
                {
                    this.tbMaintenanceInterval.Text = DoubleVal.ToString();
                    this.tbMaintenanceInterval.Enabled = false;
                    m_bDataLockMaintenanceIntervalFlag = true; 
                }
                else
                {
                    // The width is 6 for the maintenance fields: "     0" is copied over the first
                    // six chars of the array.
                    string strZero = string.Format("{0,6}", "0");
                    strZero.CopyTo(0, CVeDeviceInfo.MaintenanceInterval, 0, 6);
                    this.tbMaintenanceInterval.Text = CVeLanguages.OptionalText;
                    this.tbMaintenanceInterval.Enabled = true;
                    m_bDataLockMaintenanceIntervalFlag = true; 
                }
            }
            else
            {
                this.tbMaintenanceInterval.Text = CVeLanguages.OptionalText;
                this.tbMaintenanceInterval.Enabled = true;
                m_bDataLockMaintenanceIntervalFlag = true; 
                    
            }

            // Same handling for the maintenance requirement, using the same six-char zero reset as
            // the interval.
            if (new string(CVeDeviceInfo.MaintenanceRequirement).Trim() != "0")
            {
                if (Double.TryParse(new string(CVeDeviceInfo.MaintenanceRequirement).Trim(), out DoubleVal))
                {
                    this.tbMaintenaceRequirement.Text = DoubleVal.ToString();
                    this.tbMaintenaceRequirement.Enabled = false;
                    m_bDataLockMaintenanceRequirementFlag = true; 
                }
                else
                {
                    string strZero = string.Format("{0,6}", "0");
                    strZero.CopyTo(0, CVeDeviceInfo.MaintenanceRequirement, 0, 6);
                    this.tbMaintenaceRequirement.Text = CVeLanguages.OptionalText;
                    this.tbMaintenaceRequirement.Enabled = true;
                    m_bDataLockMaintenanceRequirementFlag = true; 
                }
            }
            else
            {
                this.tbMaintenaceRequirement.Text = CVeLanguages.OptionalText;
                this.tbMaintenaceRequirement.Enabled = true;
                m_bDataLockMaintenanceRequirementFlag = true; 
                    
            }

            // No path in this method returns false.
            return true;
        }

        /// <summary>
        /// Finds the first occurrence of subString in fullString and parses the text after it, up
        /// to the next CR or LF, as an integer. For example, subString "Count:" in "Count: 42\r\n"
        /// copies " 42", which trims to "42", so iValue becomes 42. Each failure returns false and
        /// leaves a reason in m_strErrorString.
        /// </summary>
        private bool FindIntegerInString(string subString, string fullString, ref int iValue)
        {
            // Set before any check, so every false return leaves iValue at -1.
            iValue = -1;
            // String checking
            if (subString == String.Empty)
            {
                this.m_strErrorString = "Substring is empty";
                return false;
            }
            if (fullString == String.Empty)
            {
                this.m_strErrorString = "Primary String is empty";
                return false;
            }

            try
            {
                // The search is an ordinal, case-sensitive IndexOf on the whole reply. Only the
                // first match is used, so a label that appears twice yields the value after its
                // first appearance.
                if (fullString.IndexOf(subString) < 0)
                {
                    this.m_strErrorString = "The String: " + subString + " was not found";
                    return false;
                }
                int indexOfCharacter = fullString.IndexOf(subString) + subString.Length;
                // Unused slots of the 32-char scratch buffer stay '\0'. The do-while copies one
                // character before testing for a line end, so the char right after the label is
                // always taken, even if it is a CR.
                char[] strTemp = new char[32];
                for (int i = 0; i < 32; i++) { strTemp[i] = '\0'; };
                int iCtr = 0;
                do
                {
                    strTemp[iCtr] = fullString[indexOfCharacter + iCtr];
                    iCtr++;
                }
                // The copy ends at the first CR (13) or LF (10). If the reply ends before either
                // one, or the value runs past 32 chars, indexing throws. The catch below then
                // turns that into a false return.
                while ((fullString[indexOfCharacter + iCtr] !=  System.Convert.ToChar(10))
                        && (fullString[indexOfCharacter + iCtr] !=  System.Convert.ToChar(13)));        
                string outString = new string(strTemp).Trim();
                int localValue = 0;
                // If the label is directly followed by CR, the copied CR trims away and the empty
                // text fails to parse. That gives false with the "cannot be converted" message.
                if (int.TryParse(outString, out localValue))
                {
                    iValue = localValue;
                    return true;
                }
                else
                {
                    this.m_strErrorString = "The String: " + outString + " cannot be converted to an integer";
                    return false;
                }
            }
            catch (Exception ex)
            {
                // Any exception from the search or the copy ends up here, and the method then
                // falls through to return false.
                this.m_strErrorString = "IndexOf Exception in FindIntegerInString: " + ex.Message;
            }               
            return false;
        }

        /// <summary>
        /// Works like FindIntegerInString, but returns the raw text after subString instead of a
        /// number. strValue is String.Empty on every failure path. For example, "Name: PUMP\r" with
        /// subString "Name:" gives "PUMP".
        /// </summary>
        private bool FindStringValueInString(string subString, string fullString, ref string strValue)
        {
            strValue = String.Empty;
            // String checking
            if (subString == String.Empty)
            {
                this.m_strErrorString = "Substring is empty";
                return false;
            }
            if (fullString == String.Empty)
            {
                this.m_strErrorString = "Primary String is empty";
                return false;
            }

            try
            {
                if (fullString.IndexOf(subString) < 0)
                {
                    this.m_strErrorString = "The String: " + subString + " was not found";
                    return false;
                }
                int indexOfCharacter = fullString.IndexOf(subString) + subString.Length;
                char[] strTemp = new char[32];
                for (int i = 0; i < 32; i++) { strTemp[i] = '\0'; };
                int iCtr = 0;
                do
                {
                    strTemp[iCtr] = fullString[indexOfCharacter + iCtr];
                    iCtr++;
                }
                // Unlike the integer version, a NUL (0) also ends the copy. The non-short-circuit
                // & evaluates all three comparisons, which has no side effect here because each
                // one only reads the same char.
                while ((fullString[indexOfCharacter + iCtr] != System.Convert.ToChar(10) & 
                    fullString[indexOfCharacter + iCtr] != System.Convert.ToChar(13) & 
                    fullString[indexOfCharacter + iCtr] != System.Convert.ToChar(0)));
                string outString = new string(strTemp).Trim();
                // Trim leaves the '\0' padding from the unused buffer slots in place, so they are
                // cut off here before the value is handed back.
                strValue = outString.TrimEnd(new char[] { '\0' });                
                return true;                
            }
            catch (Exception ex)
            {
                // Failures here also return false after the error text is stored, the same as the
                // integer version.
                this.m_strErrorString = "IndexOf Exception in FindIntegerInString: " + ex.Message;
            }
            return false;
        }

        /// <summary>
        /// Runs the custom-data exchange: send 'c' and expect it echoed, send CR and expect CR
        /// echoed, wait for the "CUSTOM&gt;" prompt, send 127 data bytes, send CR, then expect a CR
        /// echo followed by "Custom value saved". Any mismatched step clears retval, but the later
        /// steps still run unless the prompt was missing. If the port is closed, nothing is sent
        /// and false is returned.
        /// </summary>
        private bool SendCustomBuffer()
        {
            // Starts true and is only ever cleared. A failed echo check does not stop the next
            // step, but a missing prompt skips the data send.
            Boolean retval = true;
            // ascii 'c' == 99
            if (CVeOnDemandSerialPort.IsOpen == true)
            {
                this.tbSummaryStatus.Text = "Sending CVe Custom data ";
                this.Update();
                outchar[0] = 'c';
                outchar[1] = System.Convert.ToChar(13);

                // Discarding both port buffers and inputQueue before each command makes the
                // following read see only the device's reply to that command.
                CVeOnDemandSerialPort.DiscardOutBuffer();
                CVeOnDemandSerialPort.DiscardInBuffer();
                inputQueue.Clear();
                CVeOnDemandSerialPort.WriteTimeout = 500;
                // Only outchar[0], the 'c', is written here. The CR in outchar[1] goes out as a
                // separate write after the echo is read.
                CVeOnDemandSerialPort.Write(outchar, 0, 1);
                System.Threading.Thread.Sleep(200);

                // Filling inbuffer with spaces means Trim and the [0] checks see only the bytes
                // that arrive in this step, not leftovers from an earlier reply.
                for (int i = 0; i < inbuffer.Length; i++) { inbuffer[i] = ' '; }
                CVeOnDemandSerialPort.ReadTimeout = 500;
                int offset = 0;
                int readlength = 0;
                // Repeats until one byte has been gathered or ReadCOMInfo reports a timeout. On
                // timeout, inbuffer[0] is still a space, so the check below fails.
                do
                {
                    readlength = ReadCOMInfo(ref inbuffer, offset, 1, 500, out this.IsATimeOut);
                    offset += readlength;
                }
                while ((offset < 1) && (!IsATimeOut));
                tempStr = new string(inbuffer).Trim();
                // The check looks at the raw first byte, not at tempStr, so a leading space or CR
                // sent by the device would count as a mismatch.
                if (inbuffer[0] != 'c')
                { retval = false; }

                CVeOnDemandSerialPort.DiscardOutBuffer();
                CVeOnDemandSerialPort.DiscardInBuffer();                
                inputQueue.Clear();
                // Sends the CR from outchar[1]. The device is expected to echo a CR back, checked
                // just below.
                CVeOnDemandSerialPort.Write(outchar, 1, 1);
                System.Threading.Thread.Sleep(200);
                for (int i = 0; i < inbuffer.Length; i++) { inbuffer[i] = ' '; }
                CVeOnDemandSerialPort.ReadTimeout = 5000;
                offset = 0;
                readlength = 0;
                do
                {
                    readlength = ReadCOMInfo(ref inbuffer, offset, 1, 500, out this.IsATimeOut);
                    offset += readlength;
                }
                while ((offset < 1) && (!IsATimeOut));
                tempStr = new string(inbuffer).Trim();
                if (inbuffer[0] != System.Convert.ToChar(13))
                { retval = false; }

                this.tbSummaryStatus.Text = "Listening for custom command response";
                this.Update();
                // The wait lets the prompt text build up before the read. The read asks for up to
                // 512 bytes and stops on timeout, so a short prompt ends the loop once no more
                // bytes arrive.
                System.Threading.Thread.Sleep(300);
                for (int i = 0; i < inbuffer.Length; i++) { inbuffer[i] = ' '; }
                CVeOnDemandSerialPort.ReadTimeout = 500;
                offset = 0;
                readlength = 0;
                do
                {
                    readlength = ReadCOMInfo(ref inbuffer, offset, 512, 500, out this.IsATimeOut);
                    offset += readlength;
                }
                while ((offset < 512) && (!IsATimeOut));
                tempStr = new string(inbuffer).Trim();
                if (!tempStr.Contains("CUSTOM>"))
                { retval = false; }

                // With a failed echo or a missing "CUSTOM>" prompt, no data bytes are sent and the
                // method returns false.
                if (retval)
                {
                    this.tbSummaryStatus.Text = "Sending Data bytes to Device on " + CVeOnDemandSerialPort.PortName;
                    this.Update();
                    // send the data bytes at 130ms/character
                    for (int i = 0; i < 127; i++)
                    {
                        // The 127 bytes go out one at a time. At 130 ms each this takes 127 × 130
                        // = 16,510 ms before the closing CR, and the form is not redrawn during
                        // the loop.
                        this.CVeOnDemandSerialPort.Write(CVeCustomBuffer, i, 1);
                        Thread.Sleep(130);
                    }
                    // The 500 ms pause comes before the buffers are discarded, so replies to the
                    // data bytes have time to arrive and are then thrown away rather than mixed
                    // into the CR echo check.
                    System.Threading.Thread.Sleep(500);
                    outchar[0] = System.Convert.ToChar(13);
                    CVeOnDemandSerialPort.DiscardOutBuffer();
                    CVeOnDemandSerialPort.DiscardInBuffer();
                    inputQueue.Clear();
                    CVeOnDemandSerialPort.WriteTimeout = 500;
                    CVeOnDemandSerialPort.Write(outchar, 0, 1);
                    System.Threading.Thread.Sleep(200);
                    for (int i = 0; i < inbuffer.Length; i++) { inbuffer[i] = ' '; }
                    CVeOnDemandSerialPort.ReadTimeout = 500;
                    offset = 0;
                    readlength = 0;
                    do
                    {
                        readlength = ReadCOMInfo(ref inbuffer, offset, 1, 500, out this.IsATimeOut);
                        offset += readlength;
                    }
                    while ((offset < 1) && (!IsATimeOut));
                    tempStr = new string(inbuffer).Trim();
                    if (inbuffer[0] != System.Convert.ToChar(13))
                    { retval = false; }
                    // offset is not reset after the echo read, so the confirmation text is
                    // appended after the echoed CR in inbuffer rather than overwriting it.
                    do
                    {
                        readlength = ReadCOMInfo(ref inbuffer, offset, 512, 500, out this.IsATimeOut);
                        offset += readlength;
                    }
                    while ((offset < 512) && (!IsATimeOut));
                    // Contains is tested on the untrimmed buffer. The space padding does not
                    // affect a substring match.
                    tempStr = new string(inbuffer);
                    if (!tempStr.Contains("Custom value saved"))
                    { retval = false; }                    
                }
            }
            else
            {
                // With the port closed, nothing is written and only the error text explains the
                // false result.
                this.m_strErrorString = "Custom data error: " + CVeOnDemandSerialPort.PortName + " is not open";
                retval = false;
            }
            return retval;
        }

        /// <summary>
        /// Sends 'l', then CR, then reads for "Locked". The echoes of the command characters are
        /// read but not checked. Returns true only when "Locked" is read; otherwise the error
        /// string says why.
        /// </summary>
        private bool SendLockCommand()
        {
            // Follows the same send, echo, and listen sequence as SendCustomBuffer, using 'l' as
            // the command character.
            if (this.CVeOnDemandSerialPort.IsOpen == true)
            {
                this.tbSummaryStatus.Text = "Sending lock command";
                this.Update();
                outchar[0] = 'l';
                outchar[1] = System.Convert.ToChar(13);

                CVeOnDemandSerialPort.DiscardOutBuffer();
                CVeOnDemandSerialPort.DiscardInBuffer();
                inputQueue.Clear();
                CVeOnDemandSerialPort.WriteTimeout = 500;
                CVeOnDemandSerialPort.Write(outchar, 0, 1);
                System.Threading.Thread.Sleep(200);
                for (int i = 0; i < inbuffer.Length; i++) { inbuffer[i] = ' '; }
                CVeOnDemandSerialPort.ReadTimeout = 500;
                int offset = 0;
                int readlength = 0;
                do
                {
                    readlength = ReadCOMInfo(ref inbuffer, offset, 1, 500, out this.IsATimeOut);
                    offset += readlength;
                }
                while ((offset < 1) && (!IsATimeOut));
                // The echo is read into tempStr only to drain it. It is overwritten before
                // anything is tested.
                tempStr = new string(inbuffer).Trim();

                CVeOnDemandSerialPort.DiscardOutBuffer();
                CVeOnDemandSerialPort.DiscardInBuffer();
                inputQueue.Clear();
                CVeOnDemandSerialPort.Write(outchar, 1, 1);
                System.Threading.Thread.Sleep(200);
                for (int i = 0; i < inbuffer.Length; i++) { inbuffer[i] = ' '; }
                CVeOnDemandSerialPort.ReadTimeout = 5000;
                offset = 0;
                readlength = 0;
                do
                {
                    readlength = ReadCOMInfo(ref inbuffer, offset, 1, 500, out this.IsATimeOut);
                    offset += readlength;
                }
                while ((offset < 1) && (!IsATimeOut));
                tempStr = new string(inbuffer).Trim();


                this.tbSummaryStatus.Text = "Listening for lock command response";
                this.Update();
                System.Threading.Thread.Sleep(300);
                for (int i = 0; i < inbuffer.Length; i++) { inbuffer[i] = ' '; }
                CVeOnDemandSerialPort.ReadTimeout = 500;
                offset = 0;
                readlength = 0;
                do
                {
                    // Collects up to 512 bytes of the reply, and only this text decides the
                    // result.
                    readlength = ReadCOMInfo(ref inbuffer, offset, 512, 500, out this.IsATimeOut);
                    offset += readlength;
                }
                while ((offset < 512) && (!IsATimeOut));
                tempStr = new string(inbuffer).Trim();
                // Any reply containing "Locked" counts as success, wherever it appears in the
                // buffer.
                if (tempStr.Contains("Locked"))
                { return true; }
                this.m_strErrorString = "Lock command error: no lock confirmation from " + CVeOnDemandSerialPort.PortName;
            }
            else
            {
                this.m_strErrorString = "Lock command error: " + CVeOnDemandSerialPort.PortName + " is not open";
            }
            return false;
        }

        private PasswordResponseStates SendPassword()
        {
            // passchars holds the password text with a CR forced into slot 9. The loop below
            // writes all 11 slots.
            char[] passchars = new char[11];
            string devicePassword = "DEVICE_PW";
            devicePassword.CopyTo(0, passchars, 0, devicePassword.Length);
            passchars[9] = System.Convert.ToChar(13);
            // WriteTimeout is set before the open check, so it applies even when the method
            // returns NO_RESPONSE at once.
            CVeOnDemandSerialPort.WriteTimeout = 200;
            if (CVeOnDemandSerialPort.IsOpen == false)
            {
                this.m_strErrorString = "COM" + this.iCVeDeviceCOMPortNumber.ToString() + " was closed";
                return PasswordResponseStates.NO_RESPONSE;
            }
            // Only pending input is discarded here. The reply read afterwards therefore starts
            // clean, without the buffer being filled with stale prompts.
            CVeOnDemandSerialPort.DiscardInBuffer();
            inputQueue.Clear();
            for (int i = 0; i < inbuffer.Length; i++) { inbuffer[i] = ' '; }
            try
            {
                // Loop through the password and send each character, waiting 100 ms between each character
                for (int i = 0; i < 11; i++)
                {
                    // Each char goes out as its own write with a 100 ms gap. An exception on any
                    // of them stops the send and returns NO_RESPONSE with a connection hint.
                    CVeOnDemandSerialPort.Write(passchars, i, 1);
                    System.Threading.Thread.Sleep(100);
                }
            }
            catch (Exception)
            {
                this.m_strErrorString = "COM" + this.iCVeDeviceCOMPortNumber.ToString() + " could not write to device, please check connections";
                return PasswordResponseStates.NO_RESPONSE;
            }
            // The 300 ms pause lets the device answer the whole sequence before the 512-byte read
            // begins.
            System.Threading.Thread.Sleep(300);

            try
            {
                CVeOnDemandSerialPort.ReadTimeout = 500;
                int offset = 0;
                int readlength = 0;
                do
                {
                    readlength = ReadCOMInfo(ref inbuffer, offset, 512, 500, out this.IsATimeOut);
                    offset += readlength;
                }
                while ((offset < 512) && (!IsATimeOut));

                tempStr = new string(inbuffer).Trim();
                // "PASSWORD" is tested first, so a reply holding both texts counts as a password
                // prompt and marks the device locked. "Session Dump" alone marks it unlocked.
                if (tempStr.Contains("PASSWORD"))
                {
                    this.bDeviceLocked = true;
                    return PasswordResponseStates.PASSWORD_FOUND;
                }
                else if (tempStr.Contains("Session Dump"))
                {
                    this.bDeviceLocked = false;
                    return PasswordResponseStates.MAIN_MENU_FOUND;
                } 
            }
            catch (Exception ex)
            {
                this.m_strErrorString = "COM" + this.iCVeDeviceCOMPortNumber.ToString() + " Read Error: " + ex.Message;
                return PasswordResponseStates.NO_RESPONSE;
            }
            // Reached when the reply holds neither text. bDeviceLocked is left as it was, and no
            // error string is set on this path.
            return PasswordResponseStates.NO_RESPONSE;
        }

       
        /// <summary>
        /// Sends nothing itself. It records the previous and new operation state, locks both pairs
        /// of action buttons, resets the progress bar and bDataSaved, then starts CVeOnDemandTimer.
        /// </summary>
        private void btnGetCVeData_Click(object sender, EventArgs e)
        {
            this.btnUnlockPassword.Enabled = false;
            // The second semicolon is an empty statement and has no effect.
            this.m_bO2MEnable = false;;
            this.prevOpState = this.currentOpState;
            this.currentOpState = CVeODStates.SEARCH_CONNECT_INTERROGATE;
            this.btnGetCVeData.Enabled = false;
            this.btnGenerateReport.Enabled = false;
            this.btnGetCVeData2.Enabled = false;
            this.btnGenerateReport2.Enabled = false;
            // Focus is moved to btnAbout, away from the buttons that were just disabled.
            this.btnAbout.Focus();
            this.CVeprogressBar.Value = 0;
            // Clearing bDataSaved makes every TextChanged handler take its else branch until
            // bDataSaved is set again. Until then Generate Report stays disabled whenever a box is
            // edited.
            this.bDataSaved = false;
            this.CVeOnDemandTimer.Start();
        }

        /// <summary>
        /// Checks mold number, customer name and part name in that order, and reports only the
        /// first one missing. The program name and the numeric targets are not required.
        /// </summary>
        private bool HasInitDataBeenEntered()
        {
            if (!HasMoldNumberBeenEntered())
            {
                this.m_strErrorString = "Mould Number has not been initialized";
                return false;
            }
            if (!HasCustomerNameBeenEntered())
            {
                this.m_strErrorString = "Customer name has not been initialized";
                return false;
            }
            if (!HasPartNameBeenEntered())
            {
                this.m_strErrorString = "Part name has not been initialized";
                return false;
            }
            return true;
        }

        private void tbMoldID_TextChanged(object sender, EventArgs e)
        {            
            // Both conditions are needed to offer Generate Report: data has been read and saved,
            // and the three required fields are filled.
            if ( this.bDataSaved && HasInitDataBeenEntered())
            {
                this.btnGenerateReport.Enabled = true;
                this.btnGetCVeData.Enabled = false;
                this.btnGenerateReport2.Enabled = true;
                this.btnGetCVeData2.Enabled = false;
                this.tbSummaryStatus.Text = "Data ready...Click \"Generate Report\" button to save";
            }
            else 
            {
                this.btnGenerateReport.Enabled = false;
                this.btnGetCVeData.Enabled = true;
                this.btnGenerateReport2.Enabled = false;
                this.btnGetCVeData2.Enabled = true;
                if (!this.bDataSaved)
                {
                    this.tbSummaryStatus.Text = CVeLanguages.GenericStrings[(int)(CVeODGenericMessageIDs.CVeMESSAGE_ENTERGENERATEREPORT)];
                }
                // This check runs after the bDataSaved one, so when required fields are missing,
                // the NODEVICEINFO message replaces ENTERGENERATEREPORT in the status box.
                if (!HasInitDataBeenEntered())
                {
                    this.tbSummaryStatus.Text = CVeLanguages.GenericStrings[(int)(CVeODGenericMessageIDs.CVeMESSAGE_NODEVICEINFO)];
                }
            }
        }

        /// <summary>
        /// Same gate as the mold handler, but the ready message is DATAHASCHANGED rather than a
        /// fixed English string.
        /// </summary>
        private void tbPartName_TextChanged(object sender, EventArgs e)
        {
            if (this.bDataSaved && HasInitDataBeenEntered())
            {
                this.btnGenerateReport.Enabled = true;
                this.btnGetCVeData.Enabled = false;
                this.btnGenerateReport2.Enabled = true;
                this.btnGetCVeData2.Enabled = false;
                this.tbSummaryStatus.Text = CVeLanguages.GenericStrings[(int)(CVeODGenericMessageIDs.CVeMESSAGE_DATAHASCHANGED)];
            }
            else
            {
                this.btnGenerateReport.Enabled = false;
                this.btnGetCVeData.Enabled = true;
                this.btnGenerateReport2.Enabled = false;
                this.btnGetCVeData2.Enabled = true;
                if (!this.bDataSaved)
                {
                    this.tbSummaryStatus.Text = CVeLanguages.GenericStrings[(int)(CVeODGenericMessageIDs.CVeMESSAGE_ENTERGENERATEREPORT)];
                }
                if( !HasInitDataBeenEntered() )
                {
                    this.tbSummaryStatus.Text = CVeLanguages.GenericStrings[(int)(CVeODGenericMessageIDs.CVeMESSAGE_NODEVICEINFO)];
                }
            }
        }

        /// <summary>
        /// Clears the placeholder on entry so typing does not append to it. A real value is left
        /// untouched.
        /// </summary>
        private void tbProgramName_GotFocus(object sender, EventArgs e)
        {
            if (tbProgramName.Text == CVeLanguages.OptionalText)
            {
                tbProgramName.Text = String.Empty;
            }
        }

        /// <summary>
        /// Limits the program name to 14 units, where each 'q' or 'Q' counts as 3 and any other
        /// character as 1. For example, "Qqa" counts 3 + 3 + 1 = 7. When the running count goes
        /// over 14, the name is cut once, to the characters before that point. Setting Text here
        /// raises this event again, which re-checks the shortened name.
        /// </summary>
        private void tbProgramName_TextChanged(object sender, EventArgs e)
        {
            // When the gate passes, the buttons are first set to the not-ready state. They return
            // to ready only if the trimmed name is non-empty, so clearing the box leaves Generate
            // Report disabled.
            if (this.bDataSaved && HasInitDataBeenEntered())
            {
                int numChars = 0;
                this.btnGenerateReport.Enabled = false;
                this.btnGetCVeData.Enabled = true;
                this.btnGenerateReport2.Enabled = false;
                this.btnGetCVeData2.Enabled = true;
                // Check for text length, must be no more than 14 characters.
                // Take care of 'q' or 'Q' characters, which count as 3 spaces each
                string progname = tbProgramName.Text.Trim().Trim(new char[] { '\0'});
                // '\0' padding from the char-array source is trimmed along with whitespace before
                // counting.
                int length = progname.Length;
                if (length > 0)
                {
                    for (int i = 0; i < length; i++)
                    {
                        char c = progname[i];
                        if ((c != 'q') && (c != 'Q'))
                        {
                            numChars++;
                        }
                        else
                        {
                            numChars += 3;
                        }
                        // The count is checked after each char is added. "QQQQQ" counts 3, 6, 9,
                        // 12, then 15 at index 4, so the name is cut to "QQQQ", which counts 12.
                        if (numChars > 14)
                        {
                            // Substring(0, i) keeps only the characters before the one that went
                            // over. The new Text raises TextChanged again, and the shorter name
                            // then passes.
                            tbProgramName.Text = progname.Substring(0, i);
                            break;
                        }
                    }
                    // An empty box or the placeholder sets the lock flag true. Any other name
                    // clears it.
                    if ((tbProgramName.Text == CVeLanguages.OptionalText) || (tbProgramName.Text == String.Empty))
                    {
                        m_bDataLockProgramNameFlag = true;
                    }
                    else
                    { 
                        m_bDataLockProgramNameFlag = false;
                    }
                    this.tbSummaryStatus.Text = CVeLanguages.GenericStrings[(int)(CVeODGenericMessageIDs.CVeMESSAGE_DATAHASCHANGED)];
                    this.btnGenerateReport.Enabled = true;
                    this.btnGetCVeData.Enabled = false;
                    this.btnGenerateReport2.Enabled = true;
                    this.btnGetCVeData2.Enabled = false;
                }
            }
            else
            {
                // Outside the gate, only Get Data is offered, and the status text follows the same
                // override order as in the mold handler.
                this.btnGenerateReport.Enabled = false;
                this.btnGetCVeData.Enabled = true;
                this.btnGenerateReport2.Enabled = false;
                this.btnGetCVeData2.Enabled = true;
                if (!this.bDataSaved)
                {
                    this.tbSummaryStatus.Text = CVeLanguages.GenericStrings[(int)(CVeODGenericMessageIDs.CVeMESSAGE_ENTERGENERATEREPORT)];
                }
                if (!HasInitDataBeenEntered())
                {
                    this.tbSummaryStatus.Text = CVeLanguages.GenericStrings[(int)(CVeODGenericMessageIDs.CVeMESSAGE_NODEVICEINFO)];
                }
            }
        }

        /// <summary>
        /// Same gate as the mold and part handlers. The customer box does not touch any lock flag
        /// here.
        /// </summary>
        private void tbCustomer_TextChanged(object sender, EventArgs e)
        {
            if (this.bDataSaved && HasInitDataBeenEntered())
            {
                this.btnGenerateReport.Enabled = true;
                this.btnGetCVeData.Enabled = false;
                this.btnGenerateReport2.Enabled = true;
                this.btnGetCVeData2.Enabled = false;
                this.tbSummaryStatus.Text = CVeLanguages.GenericStrings[(int)(CVeODGenericMessageIDs.CVeMESSAGE_DATAHASCHANGED)];
            }
            else
            {
                this.btnGenerateReport.Enabled = false;
                this.btnGetCVeData.Enabled = true;
                this.btnGenerateReport2.Enabled = false;
                this.btnGetCVeData2.Enabled = true;
                if (!this.bDataSaved)
                {
                    this.tbSummaryStatus.Text = CVeLanguages.GenericStrings[(int)(CVeODGenericMessageIDs.CVeMESSAGE_ENTERGENERATEREPORT)];
                }
                if (!HasInitDataBeenEntered())
                {
                    this.tbSummaryStatus.Text = CVeLanguages.GenericStrings[(int)(CVeODGenericMessageIDs.CVeMESSAGE_NODEVICEINFO)];
                }
            }
        }

        /// <summary>
        /// Clears the placeholder on entry, so digits typed next are validated without the
        /// placeholder text in front of them.
        /// </summary>
        private void tbTargetActivity_GotFocus(object sender, EventArgs e)
        {
            if (tbTargetActivity.Text == CVeLanguages.OptionalText)
            {
                tbTargetActivity.Text = String.Empty;
            }
        }

        /// <summary>
        /// Accepts only whole numbers from 0 to 99. Each edit first drops to the not-ready button
        /// state, and returns to ready only when the value is in range.
        /// </summary>
        private void tbTargetActivity_TextChanged(object sender, EventArgs e)
        {
            if (this.bDataSaved && HasInitDataBeenEntered())
            {
                string currentText = tbTargetActivity.Text.Trim();
                if (currentText == String.Empty)
                {
                    // An empty box returns before the buttons are touched, so they keep whatever
                    // state the previous edit left.
                    return;
                }
                else
                {
                    this.btnGenerateReport.Enabled = false;
                    this.btnGetCVeData.Enabled = true;
                    this.btnGenerateReport2.Enabled = false;
                    this.btnGetCVeData2.Enabled = true;
                    int iVal = 0;
                    // int.TryParse rejects decimals and letters, so "1.5" and "12a" both take this
                    // branch.
                    if (int.TryParse(currentText, out iVal) == false)
                    {
                        // Removes the final char of the trimmed text: "12a" becomes "12". That
                        // change raises TextChanged again, and the shorter text is validated in
                        // turn.
                        tbTargetActivity.Text = currentText.Substring(0, currentText.Length - 1);
                        tbTargetActivity.SelectionStart = tbTargetActivity.Text.Length;
                        return;
                    }
                    // An out-of-range number such as 150 is kept in the box. Generate Report stays
                    // disabled and Get Data enabled until the value is brought back within 0 to
                    // 99.
                    if ((iVal < 0) || (iVal > 99))
                    {
                        tbTargetActivity.SelectionStart = tbTargetActivity.Text.Length;
                        return;
                    }
                    else
                    {
                        this.btnGenerateReport.Enabled = true;
                        this.btnGetCVeData.Enabled = false;
                        this.btnGenerateReport2.Enabled = true;
                        this.btnGetCVeData2.Enabled = false;
                        this.tbSummaryStatus.Text = CVeLanguages.GenericStrings[(int)(CVeODGenericMessageIDs.CVeMESSAGE_DATAHASCHANGED)];
                        // After an accepted edit, the lock flag is false for any value and true
                        // only for an empty box or the placeholder.
                        if ((tbTargetActivity.Text == CVeLanguages.OptionalText) || (tbTargetActivity.Text == String.Empty))
                        {
                            m_bDataLockTargetActivityFlag = true;
                        }
                        else
                        {
                            m_bDataLockTargetActivityFlag = false;
                        }
                    }
                }
            }
            else
            {
                this.btnGenerateReport.Enabled = false;
                this.btnGetCVeData.Enabled = true;
                this.btnGenerateReport2.Enabled = false;
                this.btnGetCVeData2.Enabled = true;
                if (!this.bDataSaved)
                {
                    this.tbSummaryStatus.Text = CVeLanguages.GenericStrings[(int)(CVeODGenericMessageIDs.CVeMESSAGE_ENTERGENERATEREPORT)];
                }
                if (!HasInitDataBeenEntered())
                {
                    this.tbSummaryStatus.Text = CVeLanguages.GenericStrings[(int)(CVeODGenericMessageIDs.CVeMESSAGE_NODEVICEINFO)];
                }
            }
        }

        /// <summary>
        /// Clears the placeholder on entry, the same as the other optional numeric boxes.
        /// </summary>
        private void tbTargetCycleTime_GotFocus(object sender, EventArgs e)
        {
            if (tbTargetCycleTime.Text == CVeLanguages.OptionalText)
            {
                tbTargetCycleTime.Text = String.Empty;
            }
        }

        /// <summary>
        /// Accepts a number from 0 up to but not including 999.9, with at most one decimal place.
        /// Bad input is cut back by one char at a time.
        /// </summary>
        private void tbTargetCycleTime_TextChanged(object sender, EventArgs e)
        {
            if (this.bDataSaved && HasInitDataBeenEntered())
            {
                string currentText = tbTargetCycleTime.Text.Trim();
                if (currentText == String.Empty)
                {
                    return;
                }
                else
                {
                    this.btnGenerateReport.Enabled = false;
                    this.btnGetCVeData.Enabled = true;
                    this.btnGenerateReport2.Enabled = false;
                    this.btnGetCVeData2.Enabled = true;
                    double iVal = 0;
                    // A text that does not parse as a double loses its last char: "12x" becomes
                    // "12".
                    if (double.TryParse(currentText, out iVal) == false)
                    {
                        tbTargetCycleTime.Text = currentText.Substring(0, currentText.Length - 1);
                        tbTargetCycleTime.SelectionStart = tbTargetCycleTime.Text.Length;
                        return;
                    }
                    // Splitting on '.' finds the decimal digits. "12.34" gives ["12", "34"], whose
                    // second part has 2 digits. That triggers the message and is cut to "12.3".
                    String[] splitText = currentText.Split(new char[] { '.' });
                    if ((splitText.Length==2) && (splitText[1].Length > 1))
                    {
                        MessageBox.Show("Please, no more than 1 place of decimal precision");
                        tbTargetCycleTime.Text = currentText.Substring(0, currentText.Length - 1);
                        tbTargetCycleTime.SelectionStart = tbTargetCycleTime.Text.Length;
                        return;
                    }
                    // 999.9 itself is rejected. "1000" is cut to "100", and unlike the other
                    // branches the caret is not moved to the end here.
                    if ((iVal < 0) || (iVal >= 999.9))
                    {
                        tbTargetCycleTime.Text = currentText.Substring(0, currentText.Length - 1);
                        return;
                    }
                    else
                    {
                        this.btnGenerateReport.Enabled = true;
                        this.btnGetCVeData.Enabled = false;
                        this.btnGenerateReport2.Enabled = true;
                        this.btnGetCVeData2.Enabled = false;
                        this.tbSummaryStatus.Text = CVeLanguages.GenericStrings[(int)(CVeODGenericMessageIDs.CVeMESSAGE_DATAHASCHANGED)];
                        if ( (tbTargetCycleTime.Text == CVeLanguages.OptionalText) || (tbTargetCycleTime.Text == String.Empty) )
                        {
                            m_bDataLockTargetCycleTimeFlag = true;
                        }
                        else
                        {
                            m_bDataLockTargetCycleTimeFlag = false;
                        }
                    }
                }
            }
            else
            {
                this.btnGenerateReport.Enabled = false;
                this.btnGetCVeData.Enabled = true;
                this.btnGenerateReport2.Enabled = false;
                this.btnGetCVeData2.Enabled = true;
                if (!this.bDataSaved)
                {
                    this.tbSummaryStatus.Text = CVeLanguages.GenericStrings[(int)(CVeODGenericMessageIDs.CVeMESSAGE_ENTERGENERATEREPORT)];
                }
                if (!HasInitDataBeenEntered())
                {
                    this.tbSummaryStatus.Text = CVeLanguages.GenericStrings[(int)(CVeODGenericMessageIDs.CVeMESSAGE_NODEVICEINFO)];
                }
            }
        }

        private void tbMaintenaceRequirement_GotFocus(object sender, EventArgs e)
        {
            if (tbMaintenaceRequirement.Text == CVeLanguages.OptionalText)
            {
                tbMaintenaceRequirement.Text = String.Empty;
            }
        }

        /// <summary>
        /// Accepts a number from 0 up to but not including 999999. An unparsable edit loses its
        /// last char, while an out-of-range one is kept.
        /// </summary>
        private void tbMaintenaceRequirement_TextChanged(object sender, EventArgs e)
        {
            if (this.bDataSaved && HasInitDataBeenEntered())
            {
                string currentText = tbMaintenaceRequirement.Text.Trim();
                if (currentText == String.Empty)
                {
                    return;
                }
                else
                {
                    this.btnGenerateReport.Enabled = false;
                    this.btnGetCVeData.Enabled = true;
                    this.btnGenerateReport2.Enabled = false;
                    this.btnGetCVeData2.Enabled = true;
                    double iVal = 0;
                    if (double.TryParse(currentText, out iVal) == false)
                    {
                        tbMaintenaceRequirement.Text = currentText.Substring(0, currentText.Length - 1);
                        tbMaintenaceRequirement.SelectionStart = tbMaintenaceRequirement.Text.Length;
                        return;
                    }
                    // For example, "1000000" stays in the box, with Generate Report disabled and
                    // Get Data enabled until it is corrected.
                    if ((iVal < 0) || (iVal >= 999999))
                    {
                        tbMaintenaceRequirement.SelectionStart = tbMaintenaceRequirement.Text.Length;
                        return;
                    }
                    else
                    {
                        this.btnGenerateReport.Enabled = true;
                        this.btnGetCVeData.Enabled = false;
                        this.btnGenerateReport2.Enabled = true;
                        this.btnGetCVeData2.Enabled = false;
                        this.tbSummaryStatus.Text = CVeLanguages.GenericStrings[(int)(CVeODGenericMessageIDs.CVeMESSAGE_DATAHASCHANGED)];
                        // As with the other numeric boxes, a kept value clears the lock flag, and
                        // an empty box or the placeholder sets it.
                        if ((tbMaintenaceRequirement.Text == CVeLanguages.OptionalText) || (tbMaintenaceRequirement.Text == String.Empty))
                        {
                            m_bDataLockMaintenanceRequirementFlag = true;
                        }
                        else
                        {
                            m_bDataLockMaintenanceRequirementFlag = false;
                        }
                    }
                }
            }
            else
            {
                this.btnGenerateReport.Enabled = false;
                this.btnGetCVeData.Enabled = true;
                this.btnGenerateReport2.Enabled = false;
                this.btnGetCVeData2.Enabled = true;
                if (!this.bDataSaved)
                {
                    this.tbSummaryStatus.Text = CVeLanguages.GenericStrings[(int)(CVeODGenericMessageIDs.CVeMESSAGE_ENTERGENERATEREPORT)];
                }
                if (!HasInitDataBeenEntered())
                {
                    this.tbSummaryStatus.Text = CVeLanguages.GenericStrings[(int)(CVeODGenericMessageIDs.CVeMESSAGE_NODEVICEINFO)];
                }
            }
        }

        /// <summary>
        /// Clears the placeholder on entry so the user starts from an empty box.
        /// </summary>
        private void tbMaintenanceInterval_GotFocus(object sender, EventArgs e)
        {
            if (tbMaintenanceInterval.Text == CVeLanguages.OptionalText)
            {
                tbMaintenanceInterval.Text = String.Empty;
            }
        }

        /// <summary>
        /// Same range as the maintenance requirement, 0 up to but not including 999999. Here,
        /// though, an out-of-range edit is also cut by one char.
        /// </summary>
        private void tbMaintenanceInterval_TextChanged(object sender, EventArgs e)
        {
            if (this.bDataSaved && HasInitDataBeenEntered())
            {
                // The buttons are reset before the empty check, so clearing this box leaves
                // Generate Report disabled. In the other numeric handlers, an empty box leaves the
                // buttons unchanged.
                this.btnGenerateReport.Enabled = false;
                this.btnGetCVeData.Enabled = true;
                this.btnGenerateReport2.Enabled = false;
                this.btnGetCVeData2.Enabled = true;
                string currentText = tbMaintenanceInterval.Text.Trim();
                if (currentText == String.Empty)
                {
                    return;
                }
                else
                {
                    double iVal = 0;
                    if (double.TryParse(currentText, out iVal) == false)
                    {
                        tbMaintenanceInterval.Text = currentText.Substring(0, currentText.Length - 1);
                        tbMaintenanceInterval.SelectionStart = tbMaintenanceInterval.Text.Length;
                        return;
                    }
                    if ((iVal < 0) || (iVal >= 999999))
                    {
                        // For example, "1000000" becomes "100000", which passes on the TextChanged
                        // raised by this change. Typing "999999" becomes "99999".
                        tbMaintenanceInterval.Text = currentText.Substring(0, currentText.Length - 1);
                        tbMaintenanceInterval.SelectionStart = tbMaintenanceInterval.Text.Length;
                        return;
                    }
                    this.btnGenerateReport.Enabled = true;
                    this.btnGetCVeData.Enabled = false;
                    this.btnGenerateReport2.Enabled = true;
                    this.btnGetCVeData2.Enabled = false;
                    this.tbSummaryStatus.Text = CVeLanguages.GenericStrings[(int)(CVeODGenericMessageIDs.CVeMESSAGE_DATAHASCHANGED)];
                    // The flag update follows the same rule as the other numeric boxes.
                    if ((tbMaintenanceInterval.Text == CVeLanguages.OptionalText) || (tbMaintenanceInterval.Text == String.Empty))
                    {
                        m_bDataLockMaintenanceIntervalFlag = true;
                    }
                    else
                    {
                        m_bDataLockMaintenanceIntervalFlag = false;
                        }
                }
            }
            else
            {
                this.btnGenerateReport.Enabled = false;
                this.btnGetCVeData.Enabled = true;
                this.btnGenerateReport2.Enabled = false;
                this.btnGetCVeData2.Enabled = true;
                if (!this.bDataSaved)
                {
                    this.tbSummaryStatus.Text = CVeLanguages.GenericStrings[(int)(CVeODGenericMessageIDs.CVeMESSAGE_ENTERGENERATEREPORT)];
                }
                // Outside the gate, the status text again ends on NODEVICEINFO whenever a required
                // field is missing.
                if (!HasInitDataBeenEntered())
                {
                    this.tbSummaryStatus.Text = CVeLanguages.GenericStrings[(int)(CVeODGenericMessageIDs.CVeMESSAGE_NODEVICEINFO)];
                }
            }
        }


    }
}
