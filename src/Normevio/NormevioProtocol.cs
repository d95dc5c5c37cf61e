using System;
using System.Text;

namespace Normevio
{
    /// <summary>
    /// Builds the command frames sent with NormevioSerial.SendCommand and reads the data back out
    /// of the replies.
    /// Request: STX, SEQ, CMD, DATA, C1, C2, LF.
    /// Reply:   STX, SEQ, ST1, ST2, DATA, C1, C2, END, or without data ACK, SEQ, ST1, ST2, C1, C2, END.
    /// </summary>
    public class NormevioProtocol
    {
        public const byte CMD_GET = (byte)'G';
        public const byte CMD_SET = (byte)'S';

        public const byte STX = 0x02;
        public const byte LF = 0x0A;

        /// <summary>
        /// Replies are decrypted by NormevioSerial.SendCommand only while this is set. Nothing in
        /// the program sets it.
        /// </summary>
        public static bool m_Encrypt = false;
        /// <summary>
        /// Key for that XOR. None is set for this device, so it is empty.
        /// </summary>
        public static byte[] g_default_enc_key = new byte[0];

        /// <summary>
        /// Counts the frames built so far; the sequence byte of the next frame is taken from it.
        /// </summary>
        public int m_CmdCreatedCount = 0;

        /// <summary>
        /// SEQ is 0x20 plus the frame count modulo 0x20. DATA is sent in code page 1253. C1 C2 are
        /// the two ASCII digits of (SEQ + CMD + DATA bytes, summed in a wrapping byte) % 100.
        /// </summary>
        public byte[] CreateCommand(byte cmd, string data)
        {
            byte[] text = Encoding.GetEncoding(1253).GetBytes(data);
            byte[] frame = new byte[text.Length + 6];
            byte seq = (byte)(0x20 + m_CmdCreatedCount % 0x20);
            m_CmdCreatedCount++;

            frame[0] = STX;
            frame[1] = seq;
            frame[2] = cmd;
            Array.Copy(text, 0, frame, 3, text.Length);

            byte chkSum = 0;
            for (int i = 1; i < text.Length + 3; i++)
            {
                chkSum += frame[i];
            }
            chkSum %= 100;
            frame[text.Length + 3] = (byte)(chkSum / 10 + '0');
            frame[text.Length + 4] = (byte)(chkSum % 10 + '0');
            frame[text.Length + 5] = LF;
            return frame;
        }

        /// <summary>
        /// DATA of a reply: the bytes from index 4 up to the two checksum digits and the end byte.
        /// A reply too short to hold data gives "".
        /// </summary>
        public string GetStringResponseData(byte[] response)
        {
            if (response.Length <= 7)
            {
                return "";
            }
            return Encoding.GetEncoding(1253).GetString(response, 4, response.Length - 7);
        }

        /// <summary>
        /// DATA of a reply split into its lines at LF.
        /// </summary>
        public string[] GetStringsResponseData(byte[] response)
        {
            return GetStringResponseData(response).Split('\n');
        }

        /// <summary>
        /// XORs len bytes of buf from offset with the key, repeated; it stops at the end of buf.
        /// The same call encrypts and decrypts. Returns false for an empty key.
        /// </summary>
        public static bool EncryptDecrypt(byte[] buf, int offset, int len, byte[] key, bool encrypt)
        {
            if ((null == key) || (0 == key.Length))
            {
                return false;
            }
            for (int i = 0; (i < len) && (offset + i < buf.Length); i++)
            {
                buf[offset + i] ^= key[i % key.Length];
            }
            return true;
        }
    }
}
