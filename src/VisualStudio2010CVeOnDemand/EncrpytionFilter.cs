/*
 * Encrypts and decrypts ASCII strings with Triple DES in ECB mode, with the MD5 hash of the ASCII
 * key used as the cipher key and the ciphertext exchanged as Base64. Both cipher methods catch
 * every exception and return its message prefixed with "Wrong Input. " in place of a result. A
 * separate checksum method folds pairs of chars into 16-bit words and sums them Fletcher-style
 * into one 32-bit value.
 */
using System;
using System.Text;

// Security provider for triple DES
using System.Security.Cryptography;


namespace VisualStudio2010CVeOnDemand
{
    class EncrpytionFilter
    {
        public static String Encrypt(String strToEncrypt, String strKey)
        {
            try
            {
                TripleDESCryptoServiceProvider tripleDES = new TripleDESCryptoServiceProvider();
                MD5CryptoServiceProvider hashMD5Provider = new MD5CryptoServiceProvider();

                byte[] byteHash, byteBuff;
                string strTempKey = strKey;

                // MD5 yields 16 bytes, which Triple DES accepts as a two-part key, so any key
                // string maps to a valid key.
                byteHash = hashMD5Provider.ComputeHash(System.Text.Encoding.ASCII.GetBytes(strTempKey));
                hashMD5Provider = null;

                tripleDES.Key = byteHash;
                // ECB encrypts each 8-byte block on its own and needs no IV, so Decrypt can
                // rebuild the cipher from the key alone.
                tripleDES.Mode = CipherMode.ECB;
                // ASCII encoding turns every non-ASCII char into '?', so such text does not
                // round-trip.
                byteBuff = System.Text.Encoding.ASCII.GetBytes(strToEncrypt);

                return Convert.ToBase64String(tripleDES.CreateEncryptor().
                    TransformFinalBlock(byteBuff, 0, byteBuff.Length));
            }
            catch (Exception ex)
            {
                return("Wrong Input. " + ex.Message);
            }
        }

        public static String Decrypt(String strEncrypted, String strKey)
        {
            try
            {
                TripleDESCryptoServiceProvider tripleDES = new TripleDESCryptoServiceProvider();
                MD5CryptoServiceProvider hashMD5Provider = new MD5CryptoServiceProvider();

                byte[] byteHash, byteBuff;
                string strTempKey = strKey;

                byteHash = hashMD5Provider.ComputeHash(System.Text.Encoding.ASCII.GetBytes(strTempKey));
                hashMD5Provider = null;

                tripleDES.Key = byteHash;
                tripleDES.Mode = CipherMode.ECB;
                // Non-Base64 input throws here and comes back as the "Wrong Input. " message.
                byteBuff = Convert.FromBase64String(strEncrypted);

                string strDecrypted = System.Text.Encoding.ASCII.GetString(tripleDES.CreateDecryptor().
                    TransformFinalBlock(byteBuff, 0, byteBuff.Length));
                tripleDES = null;

                return strDecrypted;
            }
            catch (Exception ex)
            {
                return("Wrong Input. " + ex.Message);
            }
        }

        public static UInt32 CustomChecksum(char[] Buf, UInt32 startIndex, UInt32 length)
        {
            UInt16[] cpyBuffer16Bits = new UInt16[length];
            UInt16[] buffPtr16Bits;
            int cpyBuffer16BitsIndex;
			
            // Clear variables
            cpyBuffer16BitsIndex = 0;

            // Intel architecture - Big to little endian conversion
            UInt16 tempBuf;
            // Only length >> 1 pairs are read, so an odd trailing char is ignored. Each pair keeps
            // only its low bytes: chars 0x41,0x42 become the word 0x4241.
            for(int i=0; i < length >> 1; i++)
            {
                tempBuf = (UInt16)(Buf[i * 2 + startIndex + 1] & 0xff); tempBuf <<= 8; tempBuf &= 0xff00;
                tempBuf |= (UInt16)(Buf[i * 2 + startIndex] & 0xff);
                cpyBuffer16Bits[i] = tempBuf;
            }
			
            // Start of algorithm
            UInt32 subLength;
            UInt32 length16Bits = (UInt32)(length >> 1);
            UInt32 sum1 = 0xffff, sum2 = 0xffff;

            buffPtr16Bits = cpyBuffer16Bits;

            while (length16Bits > 0)
            {
                    subLength = length16Bits;
                            
                    // Sums are folded after at most 360 words.
                    if ( subLength > 360 ) 
                            subLength = 360;
                            
                    length16Bits -= subLength;
                    do 
                    {
                            sum1 += buffPtr16Bits[cpyBuffer16BitsIndex++];
                            sum2 += sum1;
                    }while((--subLength)>0);

                    // Folding adds the carry back into the low 16 bits: 0x10003 becomes 0x0004.
                    sum1 = (sum1 & 0xffff) + (sum1 >> 16);
                    sum2 = (sum2 & 0xffff) + (sum2 >> 16);
           }
           sum2 = (sum2 & 0xffff) + (sum2 >> 16); sum1 = (sum1 & 0xffff) + (sum1 >> 16);
           // sum2 fills the high half and sum1 the low half; with length 0 or 1 the result is
           // 0xFFFFFFFF.
           return sum2<<16 | sum1;

        }
    }
}
