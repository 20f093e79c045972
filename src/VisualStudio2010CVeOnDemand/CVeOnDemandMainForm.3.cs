/*
 * Turns the mold data typed into the form's text boxes into fixed-width char fields, packs them
 * into one escaped, checksummed buffer and writes it to a device over the serial port.
 * UpdateTestParameterStructWithGUI checks each box and copies it into the CVeDeviceInfo arrays
 * that InitializeDeviceInfoStruct allocates; UpdateCVeCustomInformation then calls
 * ConstructCustomDataBuffer, which fills CVeCustomBuffer and sets PostReportFletcherChecksum
 * through CustomChecksum. When the checksum shows a change or a cycle-count update is pending, it
 * opens the port, gains access through AccessCVeUnit and DoesUnitNeedPassword, retries
 * SendCustomBuffer, then locks the unit and closes the port in TerminateLink. Failures pass their
 * reason between methods in m_strErrorString, and progress is shown in tbSummaryStatus. The
 * remaining methods reset placeholders, enable or disable boxes and buttons, clear the session
 * matrix and step the progress bar.
 */
using System;
using System.IO.Ports;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Threading;
using System.Diagnostics;
using System.Media;

namespace VisualStudio2010CVeOnDemand
{
    public partial class CVeOnDemandMainForm : Form
    {

        #region public methods
        /// <summary>
        /// Adds m_MajorProgressIncr to the bar but never lets the value go above 100; for example a
        /// value of 95 with an increment of 10 gives 105, which takes the else branch and sets 100.
        /// </summary>
        private void IncrementProgressBar()
        {
            if (CVeprogressBar.Value + (Int32)m_MajorProgressIncr <= 100)
            {
                CVeprogressBar.Value += (Int32)m_MajorProgressIncr;
            }
            else
            {
                CVeprogressBar.Value = 100;
            }
        }

        /// <summary>
        /// Sends one carriage return to prompt the unit, reads until at least one char arrives or a
        /// read reports a timeout, and sorts the reply by the text it contains. Returns true only
        /// for a reply containing "PASSWORD", which also sets bDeviceLocked; "Session Dump" clears
        /// bDeviceLocked, and any other reply leaves it unchanged and returns false.
        /// </summary>
        private bool DoesUnitNeedPassword()
        {
            tbSummaryStatus.Text = "Checking for Password";

            char[] buf  = new char[1];

            // carriage return character
            buf[0] = Convert.ToChar(0x0D);

            // Write errors, including a timeout after 500 ms, are swallowed, so the method goes on
            // to listen either way.
            try
            {
                // Stale bytes in both port buffers and in inputQueue are dropped first, so what is
                // read below can only be a reply to this carriage return.
                CVeOnDemandSerialPort.DiscardInBuffer();
                CVeOnDemandSerialPort.DiscardOutBuffer();
                inputQueue.Clear();  

                CVeOnDemandSerialPort.WriteTimeout = 500;
                CVeOnDemandSerialPort.Write(buf, 0, 1);
            }
            catch (Exception) { }

            tbSummaryStatus.Text = "Listening for responses";

            // Empty Buffer
            CVeOnDemandSerialPort.ReadTimeout = 500;
            // inbuffer is refilled with spaces so chars left from an earlier reply cannot be
            // matched by the Contains tests below.
            for (int cnt = 0; cnt < inbuffer.Length; cnt++)
            {
                inbuffer[cnt] = Convert.ToChar(' ');
            }

            Int32 totalBytesRead = 0;
            Int32 partialBytesRead = 0;
            // ReadCOMInfo is passed totalBytesRead, which grows by each call's count; the loop
            // ends as soon as any char has arrived or IsATimeOut is set.
            do
            {
                partialBytesRead = ReadCOMInfo(ref inbuffer, totalBytesRead, 512, 500, out IsATimeOut);
                totalBytesRead += partialBytesRead;
            } while ((totalBytesRead < 1) && (!IsATimeOut));

            // The whole inbuffer becomes the string, padding spaces included, and Trim then strips
            // them so only the reply text is tested.
            tempStr = new string(inbuffer);

            tempStr = tempStr.Trim();

            if (tempStr.Contains("PASSWORD"))
            {
                bDeviceLocked = true;
                tbSummaryStatus.Text = "Device is locked...sending password";   
                return true;
            }
            if (tempStr.Contains("Session Dump"))
            {
                bDeviceLocked = false;
                tbSummaryStatus.Text = "Device is unlocked...Sending Data Dump Request";
            }            
            else if (tempStr.Contains ("Version"))
            { }

            return false;
        }

        /// <summary>
        /// Returns true only when the port is open, the unit asks for a password and SendPassword
        /// reports MAIN_MENU_FOUND. Every false result leaves its reason in m_strErrorString, which
        /// callers such as UpdateCVeCustomInformation put into the status line.
        /// </summary>
        private bool AccessCVeUnit()
        {
            if (CVeOnDemandSerialPort.IsOpen)
            {

                if (DoesUnitNeedPassword())
                {
                    PasswordResponseStates psw;

                    psw = SendPassword();
                    if (psw == PasswordResponseStates.MAIN_MENU_FOUND)
                    {
                        return true;
                    }
                    // A psw value outside the three tested here skips both returns and reaches the
                    // port-name message at the end of the method.
                    if ((psw == PasswordResponseStates.PASSWORD_FOUND) || (psw == PasswordResponseStates.NO_RESPONSE))
                    {
                        m_strErrorString = "Access Error Device on " + CVeOnDemandSerialPort.PortName + ".";
                        return false;
                    }
                }
                else
                {
                    // A unit that answers without a password prompt is refused rather than written
                    // to.
                    m_strErrorString = "Device on " + CVeOnDemandSerialPort.PortName + " is unsecure";
                    return false;
                }
            }
            m_strErrorString = CVeOnDemandSerialPort.PortName + " Not open";
            return false;
        }

        /// <summary>
        /// Lays the twelve CVeDeviceInfo fields end to end in a fixed order, escapes '!', 'Q' and
        /// 'q', and writes the result to CVeCustomBuffer as 119 data slots followed by 8 hex
        /// checksum digits, 127 chars in all. Returns false with m_strErrorString set when the raw
        /// or escaped data is too long or a text field would outgrow its width. Sets
        /// PostReportFletcherChecksum, which UpdateCVeCustomInformation compares with
        /// OriginalReadFletcherChecksum.
        /// </summary>
        private bool ConstructCustomDataBuffer()
        {
            // Slots 0 to 128 start as spaces, so any data slot below 119 that the escaped data
            // does not reach is a space and is checksummed as one.
            for (int iCnt = 0; iCnt < 129; iCnt++)
            {
                CVeCustomBuffer[iCnt] = ' ';
            }  

            // myArray holds the unescaped fields; with the widths copied below it fills 118 of its
            // 132 slots.
            char[] myArray = new char[132];
            for (int iCnt = 0; iCnt < 132; iCnt++)
            {
                myArray[iCnt] = ' ';
            }  

            // idxCnt ends at 15+10+20+2+4+30+6+6+8+1+8+8 = 118, so with these widths the size
            // check below passes. Each field array must be at least its width or the copy throws
            // IndexOutOfRangeException; InitializeDeviceInfoStruct allocates exactly these widths.
            int idxCnt = 0;
            // Add the parameters in proper COPY BUFFER ORDER for Writes
            for (int bytIdx =0; bytIdx < 15; bytIdx++)
            {
                myArray[idxCnt++] = CVeDeviceInfo.ProgramName[bytIdx];
            }
            for (int bytIdx = 0; bytIdx < 10; bytIdx++)
            {
                myArray[idxCnt++] = CVeDeviceInfo.MoldNumber[bytIdx];
            }
            for (int bytIdx = 0; bytIdx < 20; bytIdx++)
            {
                myArray[idxCnt++] = CVeDeviceInfo.PartName[bytIdx];
            }
            for (int bytIdx = 0; bytIdx < 2; bytIdx++)
            {
                myArray[idxCnt++] = CVeDeviceInfo.TargetActivity[bytIdx];
            }
            for (int bytIdx = 0; bytIdx < 4; bytIdx++)
            {
                myArray[idxCnt++] = CVeDeviceInfo.TargetCycles[bytIdx];
            }
            for (int bytIdx = 0; bytIdx < 30; bytIdx++)
            {
                myArray[idxCnt++] = CVeDeviceInfo.CustomerName[bytIdx];
            }
            for (int bytIdx = 0; bytIdx < 6; bytIdx++)
            {
                myArray[idxCnt++] = CVeDeviceInfo.MaintenanceRequirement[bytIdx];
            }
            for (int bytIdx = 0; bytIdx < 6; bytIdx++)
            {
                myArray[idxCnt++] = CVeDeviceInfo.MaintenanceInterval[bytIdx];
            }
            for (int bytIdx = 0; bytIdx < 8; bytIdx++)
            {
                myArray[idxCnt++] = CVeDeviceInfo.StartingCycleCount[bytIdx];
            }
            for (int bytIdx = 0; bytIdx < 1; bytIdx++)
            {
                myArray[idxCnt++] = CVeDeviceInfo.toolXfer[bytIdx];
            }
            for (int bytIdx = 0; bytIdx < 8; bytIdx++)
            {
                myArray[idxCnt++] = CVeDeviceInfo.lastPMReportCycles[bytIdx];
            }
            for (int bytIdx = 0; bytIdx < 8; bytIdx++)
            {
                myArray[idxCnt++] = CVeDeviceInfo.lastUnscheduleReportCycles[bytIdx];
            }

            // Ensure 119 bytes or less
            if (idxCnt > (127 - 8))
            {
                m_strErrorString = "Unmodified data size exceeds 119 bytes maximum";
                return false;
            }

            // These checks count the 3-slot escape of '!', 'Q' and 'q' against each field's width.
            // They run before escaping so a field that would grow past its width is rejected.
            if (DoesActualNumberOfBytesOverflow(CVeDeviceInfo.CustomerName, 30))
            {
                m_strErrorString = "Customer Name won't fit within 30 character boundary";
                return false;
            }
            if (DoesActualNumberOfBytesOverflow(CVeDeviceInfo.ProgramName, 15))
            {
                m_strErrorString = "Program Name won't fit within 15 character boundary";
                return false;
            }
            if (DoesActualNumberOfBytesOverflow(CVeDeviceInfo.PartName, 20))
            {
                m_strErrorString = "Part Name won't fit within 20 character boundary";
                return false;
            }
            if (DoesActualNumberOfBytesOverflow(CVeDeviceInfo.MoldNumber, 10))
            {
                m_strErrorString = "ToolID won't fit within 10 character boundary";
                return false;
            }

            // extraCtr is the position in the escaped output and can pass idxCnt whenever a char
            // is escaped. The loop stops once the escaped data is past the 119 data slots.
            int extraCtr = 0;
            // The limit is tested before each char, so an escape started when extraCtr is 119
            // writes three slots and leaves it at 122; the size check after the loop then rejects
            // the buffer.
            for (int xx = 0; (xx < idxCnt) && (extraCtr <= (127 - 8)); xx++)
            {
                char val;
                val = myArray[xx];
                // Each escaped char becomes '!' followed by the two hex digits of its own code:
                // '!' (33, 0x21) gives "!21", 'Q' (81, 0x51) gives "!51" and 'q' (113, 0x71) gives
                // "!71", so every such char costs three slots.
                if ((val == Convert.ToChar(33)) || (val == Convert.ToChar(81)) || (val == Convert.ToChar(113)))
                {
                    CVeCustomBuffer[extraCtr++] = Convert.ToChar(33);
                    if (val == Convert.ToChar(33))
                    {
                        CVeCustomBuffer[extraCtr++] = '2';
                        CVeCustomBuffer[extraCtr++] = '1';
                    }
                    else if (val == Convert.ToChar(81))
                    {
                        CVeCustomBuffer[extraCtr++] = '5';
                        CVeCustomBuffer[extraCtr++] = '1';
                    }
                    else if (val == Convert.ToChar(113))
                    {
                        CVeCustomBuffer[extraCtr++] = '7';
                        CVeCustomBuffer[extraCtr++] = '1';
                    }
                }
                else
                {
                    CVeCustomBuffer[extraCtr++] = val;
                }
            }

            // Escaped data must also fit before the checksum slots
            if (extraCtr > (127 - 8))
            {
                m_strErrorString = "Escaped data size exceeds 119 bytes maximum";
                return false;
            }


            // A NUL char, as a freshly allocated field array holds until it is filled, is sent as
            // a space instead.
            for (int cnt = 0; cnt < extraCtr; cnt++)
            {
               if (CVeCustomBuffer[cnt] == 0)
               {
                  CVeCustomBuffer[cnt] = ' ';
               }
            }

            // CHECKSUM CALCULATION PHASE -BEGIN
            this.PostReportFletcherChecksum = CustomChecksum(CVeCustomBuffer, 0, 119);

            // The uint checksum becomes uppercase hex padded to 8 digits, for example 0x1A2B gives
            // "00001A2B", and the digits fill slots 119 to 126 with the most significant first.
            string strCksm2 = this.PostReportFletcherChecksum.ToString("X").PadLeft(8, '0');
            Int32 index = 119;
            CVeCustomBuffer[index++] = strCksm2[0];
            CVeCustomBuffer[index++] = strCksm2[1];
            CVeCustomBuffer[index++] = strCksm2[2];
            CVeCustomBuffer[index++] = strCksm2[3];
            CVeCustomBuffer[index++] = strCksm2[4];
            CVeCustomBuffer[index++] = strCksm2[5];
            CVeCustomBuffer[index++] = strCksm2[6];
            CVeCustomBuffer[index++] = strCksm2[7];
            // CHECKSUM CALCULATION PHASE -END

            return true;

        }

        /// <summary>
        /// Counts the slots the first length chars of buffer take once escaped, 3 for '!', 'Q' or
        /// 'q' and 1 otherwise, and returns true when the count exceeds length. When every slot
        /// holds a char the count is length plus two per escaped char, so one is enough: a 15-char
        /// program name with one 'Q' counts 14 + 3 = 17. A buffer shorter than length throws, which
        /// is caught and reported as overflow with the exception text in m_strErrorString.
        /// </summary>
        private bool DoesActualNumberOfBytesOverflow(char[] buffer, int length)
        {
            Int32 numBytes = 0;
            Int32 totalBytesRead = 0; 
            Int32 partialBytesRead = 0;

            try
            {
                // The do-while reads buffer[0] before testing, so length 0 always returns true:
                // either 1 > 0 or, for an empty buffer, through the catch.
                do
                {   
                    char val = buffer[totalBytesRead++];

                    if ((val == Convert.ToChar(33)) || (val == Convert.ToChar(81)) || (val == Convert.ToChar(113)))
                    {
                        // '!', 'Q' and 'q' are each sent as a 3-char escape.
                        numBytes += 3;
                        partialBytesRead++;
                    }
                    else
                    {
                        numBytes += 1;
                    }

                } while (totalBytesRead < length);
            }
            catch (Exception ex)
            {
                m_strErrorString = ex.Message;
                return true;
            }

            if (numBytes > length)
            {
                return true;
            }
            else
            {
                return false;
            }

        }

        /// <summary>
        /// Builds the buffer and sends it only when its checksum differs from
        /// OriginalReadFletcherChecksum or a starting-cycle-count update is pending, closing the
        /// port through TerminateLink or the catch block. Each outcome maps to one CVeUpdateStates
        /// value, and SUCCESSFUL is returned only after a send succeeded and the unit was locked
        /// again.
        /// </summary>
        private CVeUpdateStates UpdateCVeCustomInformation()
        {
            string errStr = string.Empty;

            if (ConstructCustomDataBuffer())
            {
                // Checksum equality is how unchanged field data is detected;
                // m_bUpdateStartingCyclesCount forces a send even when nothing else changed, and
                // it is cleared before the attempt, so a failed attempt below does not keep it
                // set.
                if ((PostReportFletcherChecksum != OriginalReadFletcherChecksum) || m_bUpdateStartingCyclesCount)
                {
                    m_bUpdateStartingCyclesCount = false;

                    // Send update string if needed
                    {
                        try
                        {
                            // SerialPort.Open throws InvalidOperationException on a port that is
                            // already open, so the port must be closed on entry; that exception
                            // lands in the catch below, which closes the port and returns
                            // UNSUCCESSFUL.
                            CVeOnDemandSerialPort.Open();

                            if (CVeOnDemandSerialPort.IsOpen)
                            {
                                // On access failure the unit is still sent the lock command; a
                                // failed lock outranks the access error and yields
                                // DEVICE_LOCK_ERROR.
                                if (!AccessCVeUnit())
                                {
                                    tbSummaryStatus.Text = "CVe device access error: " + m_strErrorString;
                                    if (!TerminateLink())
                                    {
                                        errStr = "Access Error: Terminate Link Error: " + m_strErrorString;
                                        m_strErrorString = errStr;
                                        return CVeUpdateStates.DEVICE_LOCK_ERROR;
                                    }
                                    else
                                    {
                                        return CVeUpdateStates.DEVICE_ACCESS_ERROR;
                                    }
                                }

                                tbSummaryStatus.Text = "CVe device securely accessed...Sending Data to Device";
                                // Update repaints the form so the new status text is visible
                                // during the blocking one-second pause before the first send.
                                this.Update();
                                Thread.Sleep(1000);

                                // SendCustomBuffer is tried at most five times and stops at the
                                // first success; times counts failures only.
                                bool flag = false;
                                int times = 0;
                                do
                                {
                                    flag = SendCustomBuffer();
                                    if (flag == false) { times++;  }
                                } while ((flag == false) &&
                                         (times < 5));

                                if (flag == false)
                                {
                                    tbSummaryStatus.Text = "Attempt to send CVe device data unsuccessful";
                                    this.Update();

                                    if (!TerminateLink())
                                    {
                                        return CVeUpdateStates.DEVICE_LOCK_ERROR;
                                    }
                                    return CVeUpdateStates.RETRY_MAX_LIMIT_ERROR;
                                }
                                else
                                {
                                    // Even after a good send the unit is locked and the port
                                    // closed; a failed lock turns the success into
                                    // DEVICE_LOCK_ERROR.
                                    if (!TerminateLink())
                                    {
                                        return CVeUpdateStates.DEVICE_LOCK_ERROR;
                                    }
                                }
                            }
                            else
                            {
                                tbSummaryStatus.Text = CVeOnDemandSerialPort.PortName + " was not open";
                                return CVeUpdateStates.SERIAL_PORT_ERROR;
                            }

                        }
                        catch (Exception ex)
                        {
                            // Any exception from opening, access, sending or locking ends here;
                            // the port is closed if still open and the message kept in
                            // m_strErrorString.
                            m_strErrorString = "Custom Information Error: " + ex.Message;
                            if (CVeOnDemandSerialPort.IsOpen) { CVeOnDemandSerialPort.Close(); }
                            return CVeUpdateStates.UNSUCCESSFUL;
                        }


                    }
                }
                else { tbSummaryStatus.Text = "No CVe update required"; return CVeUpdateStates.NOT_NECESSARY; }
            }
            else { return CVeUpdateStates.CUSTOM_BUFFER_MAKE_FAILURE; }
            return CVeUpdateStates.SUCCESSFUL;
        }


        /// <summary>
        /// Sends the lock command and closes the port whatever the outcome, returning whether
        /// locking worked; on failure the status line ends with the current m_strErrorString.
        /// </summary>
        bool TerminateLink()
        {


            // Lock the device 
            if (!SendLockCommand())
            {
                tbSummaryStatus.Text = "Device on " + CVeOnDemandSerialPort.PortName + " was not locked: " + m_strErrorString;
                CVeOnDemandSerialPort.Close();
                return false;
            }
            else
            {
                tbSummaryStatus.Text = "Device on " + CVeOnDemandSerialPort.PortName + " was successfully locked";
                CVeOnDemandSerialPort.Close();
                return true;
            }
        }

        /// <summary>
        /// Replaces m_Matrix's columns with 512 new ones, each holding 512 empty strings, 262,144
        /// strings in all, and sets the column and row counts to zero.
        /// </summary>
        public void ClearMatrix()
        {

            m_Matrix.m_stMatrixColumn = new SessionColumn[512];

            for (int i = 0; i < 512; i++)
            {

                m_Matrix.m_stMatrixColumn[i].m_strRowValues = new String[512];
                m_Matrix.m_iNumberOfMatrixColumns = 0;
                m_Matrix.m_iNumberOfMatrixRows = 0;

                for (int j = 0; j < 512; j++)
                {
                    m_Matrix.m_stMatrixColumn[i].m_strRowValues[j] = String.Empty;
                }
            }
        }

        /// <summary>
        /// Copies obj's marshalled bytes through an unmanaged buffer into a managed byte array,
        /// then reinterprets them as 16-bit values in the machine's byte order; a 6-byte struct
        /// gives 3 values. The marshalled size must be even: for an odd size BlockCopy is asked for
        /// one byte more than arr16 holds and throws ArgumentException.
        /// </summary>
        private static ushort[] SafeMarshalUInt16(object obj)
        {
            int size = System.Runtime.InteropServices.Marshal.SizeOf(obj);
            byte[] arr = new byte[size];

            IntPtr ptr = System.Runtime.InteropServices.Marshal.AllocHGlobal(size);
            System.Runtime.InteropServices.Marshal.StructureToPtr(obj, ptr, true);
            System.Runtime.InteropServices.Marshal.Copy(ptr, arr, 0, size);
            System.Runtime.InteropServices.Marshal.FreeHGlobal(ptr);

            ushort[] arr16 = new ushort[size / 2];
            Buffer.BlockCopy(arr, 0, arr16, 0, size);
            return arr16;
        }

        /// <summary>
        /// Packs Buf from startIndex into 16-bit words, each from two consecutive chars with the
        /// first as the low byte, and computes a Fletcher checksum over them with 32-bit sums; the
        /// result holds sum2 in the high 16 bits and sum1 in the low 16. An odd trailing char is
        /// left out: ConstructCustomDataBuffer passes 119, giving 59 words from chars 0 to 117.
        /// </summary>
        private uint CustomChecksum(char[] Buf, uint startIndex, uint length)
         {
             uint sum = 0;

             UInt16[] svdChecksumData = new UInt16[length];
             ushort retVal = 0;

             for (int i = 0; i < (length / 2); i++)
             {
                 // Only the low 8 bits of each char are used, so 'A' (0x41) followed by 'B' (0x42)
                 // packs to 0x4241.
                 retVal = (UInt16)(((Buf[(i * 2) + startIndex + 1]) << 8) & 0xFF00);
                 retVal |= (UInt16)(Buf[(i * 2) + startIndex] & 0xFF);
                 svdChecksumData[i] = retVal;
             }

             /* Compute the Fletcher checksum, see ISO8073 for more details. */
             /* Start with initial values for sums. */

             unchecked
             {
                 uint blocks, sum1, sum2, numInts;
                 int idxStart = 0;
                 numInts = length >> 1;
                 // Worked example for the single word 0x4241: sum1 = 0xFFFF + 0x4241 = 0x14240 and
                 // sum2 = 0xFFFF + 0x14240 = 0x2423F; folding gives 0x4240 + 1 = 0x4241 and 0x423F
                 // + 2 = 0x4241, so the result is 0x42414241.
                 sum2 = sum1 = 0xFFFF;

                 while (numInts > 0)
                 {
                     blocks = numInts;
                     // At most 360 words are added between folds, which keeps the 32-bit sums from
                     // wrapping before their high bits are folded back in.
                     if (blocks > 360)
                     {
                         blocks = 360; /* block size for overflow */
                     }

                     numInts -= blocks;

                     do
                     {
                         sum1 = sum1 + svdChecksumData[idxStart++];
                         sum2 = sum2 + sum1;
                     } while (--blocks > 0);

                     // Folding adds the carry above bit 15 back into the low 16 bits; the second
                     // pair of folds after the loop absorbs any carry the last one produced.
                     sum1 = (sum1 & 0xFFFF) + (sum1 >> 16);
                     sum2 = (sum2 & 0xFFFF) + (sum2 >> 16);
                 }
                 sum2 = (sum2 & 0xFFFF) + (sum2 >> 16);
                 sum1 = (sum1 & 0xFFFF) + (sum1 >> 16);
                 sum = (sum2 << 16) | sum1;
             }


             return sum;
         }

        #region Enable/Disable controls
        /// <summary>
        /// True when the trimmed program name is neither empty nor the OptionalText placeholder;
        /// nothing else about the text is checked.
        /// </summary>
        private Boolean HasProgramNameBeenEntered()
         {

             String strText = tbProgramName.Text.Trim();
             if ((strText != CVeLanguages.OptionalText) && (strText != String.Empty))
             {
                 int iLen = strText.Length;

                 if (iLen > 0)
                 {
                     return true;
                 }
                 else
                     return false;
             }

             return false;
         }

         // Number of bytes assigned is 10 i.e. Total = 9 + 1
         private Boolean HasMoldNumberBeenEntered()
         {
             // True when the trimmed text is neither empty nor the RequiredText placeholder; the
             // box is also cut to the chars whose escape-counted size stays within 10. Only 'Q'
             // and 'q' count 3 here, while '!' counts 1, unlike in
             // DoesActualNumberOfBytesOverflow.
             String strText = tbMoldID.Text.Trim();
             int bytesAssigned = 0;
             if ((strText != CVeLanguages.RequiredText) && (strText != String.Empty))
             {
                 int iLen = strText.Length;

                 if (iLen > 0)
                 {
                     for (int i = 0; i < iLen; i++)
                     {
                         char c = strText[i];
                         if ((c != 'Q') && (c != 'q'))
                         {
                             bytesAssigned += 1;
                         }
                         else
                         {
                             bytesAssigned += 3;
                         }

                         // The text is cut once, to the chars that fit.
                         if (bytesAssigned > 10)
                         {
                             // For "QQQQ" the count runs 3, 6, 9, 12, passes 10 at i = 3 and the
                             // box keeps "QQQ"; a plain 12-char ID is cut to 10 chars. strText
                             // itself is not changed, so callers must read tbMoldID.Text
                             // afterwards to get the cut value.
                             tbMoldID.Text = strText.Substring(0, i);
                             break;
                         }

                     }
                     return true;
                 }
                 else
                     return false;
             }

             return false;
         }

         // Number of bytes assigned is 21 i.e. Total = 20 + 1; 
         private Boolean HasPartNameBeenEntered()
         {
             // Same rule as the mold ID but with a limit of 19 for the 20-char part name field.
             String strText = tbPartName.Text.Trim();
             int bytesAssigned = 0;
             if ((strText != CVeLanguages.RequiredText) && (strText != String.Empty))
             {
                 int iLen = strText.Length;

                 if (iLen > 0)
                 {
                     for (int i = 0; i < iLen; i++)
                     {
                         char c = strText[i];
                         if ((c != 'Q') && (c != 'q'))
                         {
                             bytesAssigned += 1;
                         }
                         else
                         {
                             bytesAssigned += 3;
                         }

                         if (bytesAssigned > 19)
                         {
                             // A 25-char name without 'Q' reaches 20 at i = 19 and is cut to 19
                             // chars, which leaves one leading space once padded to the 20-char
                             // field.
                             tbPartName.Text = strText.Substring(0, i);
                             break;
                         }
                     }

                     return true;
                 }
                 else
                     return false;
             }

             return false;
         }


         private Boolean HasTargetActivityBeenEntered()
         {
             // True when the trimmed text is not the placeholder and Double.TryParse accepts it
             // under the current culture; the parsed value is discarded and the caller stores the
             // text itself.
             String strText = tbTargetActivity.Text.Trim();
             if ((strText != CVeLanguages.OptionalText) && (strText != String.Empty))
             {

                 Double result = 0.0F;

                try
                {
                    Boolean success = Double.TryParse(strText, out result);
                    if (!success) { return false; }
                }
                catch (Exception ex)
                {
                    m_strErrorString = "Exception Error Target Activity Int TryParse: " + ex.Message;
                    return false;
                }

            return true;
             }

             return false;
         }

         

         private Boolean HasMaintenanceRequirementBeenEntered()
         {

             // Same test for the maintenance requirement box: text such as "1e3" or "-5" parses
             // and counts as entered, and the caller then stores it as raw text cut to 6 chars.
             String strText = tbMaintenaceRequirement.Text.Trim();
             if ((strText != CVeLanguages.OptionalText) && (strText != String.Empty))
             {

                 Double result = 0.0F;

                 try
                 {
                     Boolean success = Double.TryParse(strText, out result);
                     if (!success) { return false; }
                 }
                 catch (Exception ex)
                 {
                     m_strErrorString = "Exception Error Target Cycles Double TryParse: " + ex.Message;
                     return false;
                 }

                 return true;

             }

             return false;

         }


         private Boolean HasMaintenanceIntervalBeenEntered()
         {

             // Same test for the maintenance interval box; grouped numbers such as "1,000" also
             // parse where the comma is the group separator, and the text is stored as typed.
             String strText = tbMaintenanceInterval.Text.Trim();
             if ((strText != CVeLanguages.OptionalText) && (strText != String.Empty))
             {

                 Double result = 0.0F;

                 try
                 {
                     Boolean success = Double.TryParse(strText, out result);
                     if (!success) { return false; }
                 }
                 catch (Exception ex)
                 {
                     m_strErrorString = "Exception Error Target Cycles Double TryParse: " + ex.Message;
                     return false;
                 }

                 return true;

             }

             return false;
         }

        private Boolean HasTargetCyclesBeenEntered()
         {

             // Same test for the target cycle box, whose text the caller stores in a 4-char field.
             String strText = tbTargetCycleTime.Text.Trim();
             if ((strText != CVeLanguages.OptionalText) && (strText != String.Empty))
             {

                 Double result = 0.0F;

                 try
                 {
                     Boolean success = Double.TryParse(strText, out result);
                     if (!success) { return false; }
                 }
                 catch (Exception ex)
                 {
                     m_strErrorString ="Exception Error Target Cycles Double TryParse: " + ex.Message;
                     return false;
                 }

                 return true;

             }

             return false;
         }


         // Number of bytes assigned is 31 i.e. Total = 30 + 1;
         private Boolean HasCustomerNameBeenEntered()
         {
             // Same trimming rule as the mold ID with a limit of 29, so at most 29 chars are kept
             // for the 30-char customer field.
             String strText = tbCustomer.Text.Trim();
             int bytesAssigned = 0;
             if ((strText != CVeLanguages.RequiredText) && (strText != String.Empty))
             {
                 int iLen = strText.Length;

                 if (iLen > 0)
                 {
                     for (int i = 0; i < iLen; i++)
                     {
                         char c = strText[i];
                         if ((c != 'Q') && (c != 'q'))
                         {
                             bytesAssigned += 1;
                         }
                         else
                         {
                             bytesAssigned += 3;
                         }

                         if (bytesAssigned > 29)
                         {
                             tbCustomer.Text = strText.Substring(0, i);
                             break;
                         }

                     }
                     return true;
                 }
                 else
                     return false;
             }

             return false;
         }

        #endregion

        #region private methods

        /// <summary>
        /// Allocates every char array at the widths that ConstructCustomDataBuffer,
        /// ClearDeviceTestBlock and UpdateTestParameterStructWithGUI copy into, so it must run
        /// before any of them; new arrays start as NUL chars. The pre170CVeDeviceInfo layout has
        /// wider numeric fields and none of the last three fields.
        /// </summary>
        private void InitializeDeviceInfoStruct()
        {
            CVeDeviceInfo.ProgramName = new Char[15];
            CVeDeviceInfo.MoldNumber = new Char[10];
            CVeDeviceInfo.PartName = new Char[20];
            CVeDeviceInfo.TargetActivity = new Char[2];
            CVeDeviceInfo.TargetCycles = new Char[4];
            CVeDeviceInfo.CustomerName = new Char[30];
            CVeDeviceInfo.MaintenanceRequirement = new Char[6];
            CVeDeviceInfo.MaintenanceInterval = new Char[6];
            CVeDeviceInfo.StartingCycleCount = new Char[8];
            CVeDeviceInfo.toolXfer = new Char[1];
            CVeDeviceInfo.lastPMReportCycles = new Char[8];
            CVeDeviceInfo.lastUnscheduleReportCycles = new Char[8];

            pre170CVeDeviceInfo.ProgramName = new Char[15];
            pre170CVeDeviceInfo.MoldNumber = new Char[10];
            pre170CVeDeviceInfo.PartName = new Char[20];
            pre170CVeDeviceInfo.TargetActivity = new Char[10];
            pre170CVeDeviceInfo.TargetCycles = new Char[10];
            pre170CVeDeviceInfo.CustomerName = new Char[30];
            pre170CVeDeviceInfo.MaintenanceRequirement = new Char[7];
            pre170CVeDeviceInfo.MaintenanceInterval = new Char[7];
            pre170CVeDeviceInfo.StartingCycleCount = new Char[8];
        }

        /// <summary>
        /// Fills both layouts with placeholders: text fields get the localized RequiredText or
        /// OptionalText, numeric fields "-1" in the pre170 layout and "0" in the current one.
        /// bSuccess is never changed, so a normal return is always true.
        /// </summary>
        private Boolean ClearDeviceTestBlock()
        {
            Boolean bSuccess = true;
            String strTemp = String.Empty;

            // The pre170 values are right-aligned to one slot less and end in a NUL; for example
            // "{0,14}\0" with a 5-char placeholder gives 9 spaces, the text and a NUL, 15 chars.
            // The format never cuts, so CopyTo keeps only the first chars of a longer placeholder.
            strTemp = String.Format("{0,14}\0", CVeLanguages.OptionalText);
            strTemp.CopyTo(0, pre170CVeDeviceInfo.ProgramName, 0, 15);
            strTemp = String.Format("{0,15}", CVeLanguages.OptionalText);
            strTemp.CopyTo(0, CVeDeviceInfo.ProgramName, 0, 15);

            strTemp = String.Format("{0,9}\0", CVeLanguages.RequiredText);
            strTemp.CopyTo(0, pre170CVeDeviceInfo.MoldNumber, 0, 10);
            strTemp = String.Format("{0,10}", CVeLanguages.RequiredText);
            strTemp.CopyTo(0, CVeDeviceInfo.MoldNumber, 0, 10);

            strTemp = String.Format("{0,19}\0", CVeLanguages.RequiredText);
            strTemp.CopyTo(0, pre170CVeDeviceInfo.PartName, 0, 20);
            strTemp = String.Format("{0,20}", CVeLanguages.RequiredText);
            strTemp.CopyTo(0, CVeDeviceInfo.PartName, 0, 20);

            strTemp = String.Format("{0,9}\0", "-1");
            strTemp.CopyTo(0, pre170CVeDeviceInfo.TargetActivity, 0, 10);
            strTemp = String.Format("{0,2}", "0");
            strTemp.CopyTo(0, CVeDeviceInfo.TargetActivity, 0, 2);
            
            strTemp = String.Format("{0,9}\0", "-1");
            strTemp.CopyTo(0, pre170CVeDeviceInfo.TargetCycles, 0, 10);
            strTemp = String.Format("{0,4}", "0");
            strTemp.CopyTo(0, CVeDeviceInfo.TargetCycles, 0, 4);
            
            strTemp = String.Format("{0,29}\0", CVeLanguages.RequiredText);
            strTemp.CopyTo(0, pre170CVeDeviceInfo.CustomerName, 0, 30);
            strTemp = String.Format("{0,30}", CVeLanguages.RequiredText);
            strTemp.CopyTo(0, CVeDeviceInfo.CustomerName, 0, 30);
            
            strTemp = String.Format("{0,6}\0", "-1");
            strTemp.CopyTo(0, pre170CVeDeviceInfo.MaintenanceInterval, 0, 7);
            strTemp = String.Format("{0,6}", "0");
            strTemp.CopyTo(0, CVeDeviceInfo.MaintenanceInterval, 0, 6);

            strTemp = String.Format("{0,6}\0", "-1");
            strTemp.CopyTo(0, pre170CVeDeviceInfo.MaintenanceRequirement, 0, 7);
            strTemp = String.Format("{0,6}", "0");
            strTemp.CopyTo(0, CVeDeviceInfo.MaintenanceRequirement, 0, 6);
            
            strTemp = String.Format("{0,7}\0", "0");
            strTemp.CopyTo(0, pre170CVeDeviceInfo.StartingCycleCount, 0, 8);
            strTemp = String.Format("{0,8}", "0");
            strTemp.CopyTo(0, CVeDeviceInfo.StartingCycleCount, 0, 8);

            strTemp = String.Format("{0,1}", "0");
            strTemp.CopyTo(0, CVeDeviceInfo.toolXfer, 0, 1);
            strTemp = String.Format("{0,8}", "0");
            strTemp.CopyTo(0, CVeDeviceInfo.lastPMReportCycles, 0, 8);
            strTemp = String.Format("{0,8}", "0");
            strTemp.CopyTo(0, CVeDeviceInfo.lastUnscheduleReportCycles, 0, 8);

            return bSuccess;
        }

        /// <summary>
        /// Records the Enabled state of the five optional boxes;
        /// RestorePreviousOptionalMouldDataTextBoxEnabledStates reads these values, so this call
        /// must come first.
        /// </summary>
        public void SavePreviousOptionalMouldDataTextBoxEnabledStates()
        {
            prevProgNameState = tbProgramName.Enabled;
            prevTargetActivityState = tbTargetActivity.Enabled;
            prevTargetCyclesState = tbTargetCycleTime.Enabled;
            prevMaintenanceIntervalState = tbMaintenanceInterval.Enabled;
            prevMaintenanceRequirementState = tbMaintenaceRequirement.Enabled;
        }

        /// <summary>
        /// Puts back each saved Enabled state, resets an enabled box to the OptionalText
        /// placeholder while a disabled box keeps its text, and sets all five data-lock flags to
        /// true either way.
        /// </summary>
        public void RestorePreviousOptionalMouldDataTextBoxEnabledStates()
        {
            tbProgramName.Enabled = prevProgNameState;
            if (tbProgramName.Enabled) { tbProgramName.Text = CVeLanguages.OptionalText; }
            m_bDataLockProgramNameFlag = true;

            tbTargetActivity.Enabled = prevTargetActivityState;
            if (tbTargetActivity.Enabled) { tbTargetActivity.Text = CVeLanguages.OptionalText; }
            m_bDataLockTargetActivityFlag = true;


            tbTargetCycleTime.Enabled = prevTargetCyclesState;
            if (tbTargetCycleTime.Enabled) { tbTargetCycleTime.Text = CVeLanguages.OptionalText; }
            m_bDataLockTargetCycleTimeFlag = true;


            tbMaintenanceInterval.Enabled = prevMaintenanceIntervalState;
            if (tbMaintenanceInterval.Enabled) { tbMaintenanceInterval.Text = CVeLanguages.OptionalText; }
            m_bDataLockMaintenanceIntervalFlag = true;
            

            tbMaintenaceRequirement.Enabled = prevMaintenanceRequirementState;
            if (tbMaintenaceRequirement.Enabled) { tbMaintenaceRequirement.Text = CVeLanguages.OptionalText; }
            m_bDataLockMaintenanceRequirementFlag = true;
            
        }
         


        /// <summary>
        /// Resets both device layouts through ClearDeviceTestBlock and shows the matching
        /// placeholder in all eight boxes: RequiredText for mold ID, part name and customer,
        /// OptionalText for the rest.
        /// </summary>
        private Boolean ClearAllMoldFieldsToUnknown()
        {
            Boolean bSuccess = true;
            
                bSuccess  = ClearDeviceTestBlock();
                this.tbMoldID.Text = CVeLanguages.RequiredText;
                this.tbPartName.Text = CVeLanguages.RequiredText;
                this.tbProgramName.Text = CVeLanguages.OptionalText;
                this.tbCustomer.Text = CVeLanguages.RequiredText;
                this.tbTargetActivity.Text = CVeLanguages.OptionalText;
                this.tbTargetCycleTime.Text = CVeLanguages.OptionalText;
                this.tbMaintenanceInterval.Text = CVeLanguages.OptionalText;
                this.tbMaintenaceRequirement.Text = CVeLanguages.OptionalText;

            return bSuccess;
        }
           
        // Clean up once CVePT operations are completed
        private Boolean CleanupResourcesAfterProcessing(bool flag)
        {

            // Disables all eight data boxes and the four action buttons; when flag is true the
            // fields and boxes are also reset to placeholders, and since the boxes are disabled
            // first, only their text changes.
            Boolean bSuccess = true;
            this.tbMoldID.Enabled = false;
            this.tbPartName.Enabled = false;
            this.tbProgramName.Enabled = false;
            this.tbCustomer.Enabled = false;
            this.tbTargetActivity.Enabled = false;
            this.tbTargetCycleTime.Enabled = false;
            this.tbMaintenaceRequirement.Enabled = false;
            this.tbMaintenanceInterval.Enabled = false;

            if (flag)
                bSuccess = ClearAllMoldFieldsToUnknown();

            this.btnRequestHelp.Enabled = false;
            this.btnRequestUnlock.Enabled = false;
            this.btnGenerateReport.Enabled = false;
            this.btnGenerateReport2.Enabled = false;
            return bSuccess;
        }

           /// <summary>
           /// Copies each box into its CVeDeviceInfo field, right-aligned to the field width, and
           /// disables the box so it cannot be edited again; a box without real input gets a
           /// placeholder or "0" and is enabled so the user can fill it. Longer text keeps only its
           /// first chars, for example target activity "123" is stored as "12". Always returns
           /// true.
           /// </summary>
           private Boolean UpdateTestParameterStructWithGUI()
           {
               String strTemp = String.Empty;


               // HasMoldNumberBeenEntered may shorten tbMoldID.Text, so the text is read only
               // after that call; a missing mold ID is stored as "0", not as the RequiredText
               // placeholder that ClearDeviceTestBlock uses.
               if (!HasMoldNumberBeenEntered())   
               {
                   strTemp = String.Format("{0,10}", "0");
                   strTemp.CopyTo(0, CVeDeviceInfo.MoldNumber, 0, 10);
                   this.tbMoldID.Enabled = true;
               }
               else
               {
                   strTemp = String.Format("{0,10}", tbMoldID.Text);
                   strTemp.CopyTo(0, CVeDeviceInfo.MoldNumber, 0, 10);
                   this.tbMoldID.Enabled = false;
               }


               if (!HasProgramNameBeenEntered())
               {
                   strTemp = String.Format("{0,15}", CVeLanguages.OptionalText);
                   strTemp.CopyTo(0, CVeDeviceInfo.ProgramName, 0, 15);
                   this.tbProgramName.Enabled = true;
               }
               else
               {
                   strTemp = String.Format("{0,15}", tbProgramName.Text);
                   strTemp.CopyTo(0, CVeDeviceInfo.ProgramName, 0, 15);
                   this.tbProgramName.Enabled = false;
               }


               if (!HasPartNameBeenEntered())
               {
                   strTemp = String.Format("{0,20}", CVeLanguages.RequiredText);
                   strTemp.CopyTo(0, CVeDeviceInfo.PartName, 0, 20);
                   this.tbPartName.Enabled = true;
               }
               else
               {
                   strTemp = String.Format("{0,20}", tbPartName.Text);
                   strTemp.CopyTo(0, CVeDeviceInfo.PartName, 0, 20);
                   this.tbPartName.Enabled = false;
               }


               if (!HasCustomerNameBeenEntered())
               {
                   strTemp = String.Format("{0,30}", CVeLanguages.RequiredText);
                   strTemp.CopyTo(0, CVeDeviceInfo.CustomerName, 0, 30);
                   this.tbCustomer.Enabled = true;
               }
               else
               {
                   strTemp = String.Format("{0,30}", tbCustomer.Text);
                   strTemp.CopyTo(0, CVeDeviceInfo.CustomerName, 0, 30);
                   this.tbCustomer.Enabled = false;
               }


               if (!HasTargetActivityBeenEntered())
               {
                   strTemp = String.Format("{0,2}", "0");
                   strTemp.CopyTo(0, CVeDeviceInfo.TargetActivity, 0, 2);
                   this.tbTargetActivity.Enabled = true;
               }
               else
               {
                   strTemp = String.Format("{0,2}", tbTargetActivity.Text);
                   strTemp.CopyTo(0, CVeDeviceInfo.TargetActivity, 0, 2);
                   this.tbTargetActivity.Enabled = false;
               }


               if (!HasTargetCyclesBeenEntered())
               {
                   strTemp = String.Format("{0,4}", "0");
                   strTemp.CopyTo(0, CVeDeviceInfo.TargetCycles, 0, 4);
                   this.tbTargetCycleTime.Enabled = true;
               }
               else
               {
                   // Target cycles keep 4 chars: "12345" is stored as "1234" and "7" as three
                   // spaces followed by "7".
                   strTemp = String.Format("{0,4}", tbTargetCycleTime.Text);
                   strTemp.CopyTo(0, CVeDeviceInfo.TargetCycles, 0, 4);
                   this.tbTargetCycleTime.Enabled = false;
               }

               if (!HasMaintenanceIntervalBeenEntered())
               {
                   strTemp = String.Format("{0,6}", "0");
                   strTemp.CopyTo(0, CVeDeviceInfo.MaintenanceInterval, 0, 6);
                   this.tbMaintenanceInterval.Enabled = true;
               }
               else
               {
                   strTemp = String.Format("{0,6}", tbMaintenanceInterval.Text);
                   strTemp.CopyTo(0, CVeDeviceInfo.MaintenanceInterval, 0, 6);
                   this.tbMaintenanceInterval.Enabled = false;
               }

               if (!HasMaintenanceRequirementBeenEntered())
               {
                   strTemp = String.Format("{0,6}", "0");
                   strTemp.CopyTo(0, CVeDeviceInfo.MaintenanceRequirement, 0, 6);
                   this.tbMaintenaceRequirement.Enabled = true;
               }
               else
               {
                   strTemp = String.Format("{0,6}", tbMaintenaceRequirement.Text);
                   strTemp.CopyTo(0, CVeDeviceInfo.MaintenanceRequirement, 0, 6);
                   this.tbMaintenaceRequirement.Enabled = false;
               }

               return true;
           }

        #endregion

        #endregion
    }
}
