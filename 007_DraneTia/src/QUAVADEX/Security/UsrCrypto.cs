using System;
using System.Collections.Generic;
using System.Text;
using System.Security.Cryptography;
using CyroTix.Security.Crypt;

namespace QUAVADEX.Security
{
	public class UsrCrypto
	{
        /// <summary>
        /// Efectuar o hash de um par [usr;pwd]
        /// in: SHA1([username(upper case)]~[password])
        /// SHA1 string standard Win
        /// </summary>
        /// <returns></returns>
        public byte[] HashSHA1Pre(string usr, string pwd)
        {
            string str;

            // USR UPPER CASE MUST BE!!
            str = string.Format("[{0}]", usr);
            // Only the bracketed username is upper-cased, before the password is appended, so the
            // password keeps its case. For example, "ana" with "Pw" gives "[ANA]~[Pw]".
            str = str.ToUpper();
            str = str + string.Format("~[{0}]", pwd);// PWD must be case sensitive

            return Digest.SHA1(str);
        }

        /// <summary>
        /// Efectua o Hash de um par [usr;pwd]<br/>
        /// in: SHA1_BIN {[usr] |SHA1_BIN |[pwd] |SHA1_BIN} |SHA1_BIN
        /// SHA1: isto é SHA1.ComputeHash(byte[]) or SHA1.ComputeHash(string.Default.Bytes)
        /// </summary>
        public byte[] HashSHA1Dbl(string usr, string pwd)
        {
            byte[] pdw_s1, usr_s1;
            byte[] buff2, buf_digest;

            // Encoding.Default depends on the runtime and machine, so non-ASCII names or passwords
            // may give different digests elsewhere.
            usr_s1 = SHA1_BIN(usr);
            pdw_s1 = SHA1_BIN(pwd);
            // The result is SHA1(SHA1(usr) + SHA1(pwd)). Swapping the arguments changes the
            // digest.
            buf_digest = SHA1FULLBUFFER(usr_s1, pdw_s1);
            buff2 = SHA1_BIN(buf_digest);

            return buff2;
        }

		/// <summary>
		/// same as HashDbl but returns hexa string
		/// </summary>
		public string HashSHA1Dbl_S(string usr, string pwd)
		{
			return BinToHexa(HashSHA1Dbl(usr, pwd), false);
		}
        /// <summary>
        /// Applies SHA1 on input string
        /// </summary>
        private byte[] SHA1_BIN(string str)
        {
            return SHA1_BIN(Encoding.Default.GetBytes(str));
        }

        /// <summary>
        /// Applies SHA1 on input binary buffer
        /// </summary>
        private byte[] SHA1_BIN(byte[] buff)
        {
            HashAlgorithm m_hash;

            m_hash = SHA1.Create();

            return m_hash.ComputeHash(buff);
        }
        /// <summary>
        /// Joins both SHA1 keys in an unique master buffer
        /// </summary>
        private byte[] SHA1FULLBUFFER(byte[] usr, byte[] pwd)
        {
            int size;
            byte[] full_sha1;

            // JOIN A + B
            size = usr.Length + pwd.Length;
            // Each SHA1 digest is 20 bytes, so the total is 40. The password digest is copied at
            // fixed offset 20, which relies on this.
            System.Diagnostics.Trace.Assert(size == 40, "LogIn: Critical Error.");

            // Build full buffer for Domain_Id
            full_sha1 = new byte[size];
            usr.CopyTo(full_sha1, 0);
            pwd.CopyTo(full_sha1, 20);

            return full_sha1;
        }
        /// <summary>
        /// Generic function to convert any bin buffer in hexa string
        /// </summary>
        public string BinToHexa(byte[] buffer, bool upper)
        {
            // 16 is only the starting capacity. A 20-byte digest grows the builder to 40
            // characters.
            StringBuilder sb = new StringBuilder(16);

            for (int i = 0; i < buffer.Length; ++i)
                sb.Append(buffer[i].ToString(upper ? "X2" : "x2"));

            return sb.ToString();
        }
        /// <summary>
        /// Means any binary buffer (with a defined length `size`), convert into a ASCII hexadecimal string buffer
        /// </summary>
        /// <param name="buff">any binary buffer</param>
        /// <param name="toUpper">true for upper case, false to lower case</param>
        /// <returns>A ASCII hexadecimal buffer</returns>
        public static string BinaryToStringHexa(byte[] buff, bool toUpper)
        {
            string s_sha1;

            s_sha1 = BitConverter.ToString(buff);
            // BitConverter yields "0A-FF" for {0x0A, 0xFF}. Removing the dashes gives "0AFF".
            s_sha1 = s_sha1.Replace("-", "");

            if (!toUpper)
                return s_sha1.ToLower();
            else
                return s_sha1.ToUpper();
        }
        /// <summary>
        /// Converts an ASCII hexadecimal string buffer in a binary buffer.
        /// </summary>
        /// <param name="hexaString">ASCII hexadecimal string buffer</param>
        /// <returns>Binary buffer</returns>
        public static byte[] StringHexaToBinary(string hexaString)
        {
            char hi, lo;
            const string exceptionStrOrNull = "hexaString";
            const string exceptionStrOrValue = "Invalid hexadecimal string.";

            if (String.IsNullOrEmpty(hexaString))
                throw new ArgumentNullException(exceptionStrOrNull);

            int i = hexaString.Length;
            int binLen = i / 2;

            // A one-character string gives binLen 0 and is rejected here.
            if (binLen <= 0)
                throw new ArgumentNullException(exceptionStrOrNull, exceptionStrOrValue);

            byte[] result = new byte[binLen];


            // Pairs are consumed from the end, so with odd length the first character is dropped.
            // For example, "ABC" gives {0xBC}.
            while (--binLen >= 0)
            {
                lo = hexaString[--i];
                hi = hexaString[--i];

                // Non-hex digits count as 0 and throw nothing, so "zz" yields 0x00.
                result[binLen] = (byte)((Hexa2Bin(hi) << 4) | Hexa2Bin(lo));
            }

            return result;
        }

        /// <summary>
        /// Converts one ASCII hexadecimal digit into its value (0 when invalid)
        /// </summary>
        private static int Hexa2Bin(char c)
        {
            if (c >= '0' && c <= '9')
                return c - '0';
            if (c >= 'a' && c <= 'f')
                return c - 'a' + 10;
            if (c >= 'A' && c <= 'F')
                return c - 'A' + 10;

            return 0;
        }
	}
}
