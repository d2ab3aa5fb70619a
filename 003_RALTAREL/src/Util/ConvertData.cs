using System.Security.Cryptography;
using System.Text;

namespace RALTAREL.Util
{
    /// <summary>
    /// Static helpers that turn text or bytes into SHA-1 hashes and hex text.
    /// </summary>
    public class ConvertData
    {
        /// <summary>
        /// 문자열에 대한 SHA1
        /// </summary>
        public static byte[] ToSHA1Binary(string str)
        {
            // Encoding.Default follows the machine's ANSI code page on .NET Framework, so the same
            // text can hash differently on machines with different settings.
            return ToSHA1Binary(Encoding.Default.GetBytes(str));
        }
        /// <summary>
        /// 버퍼에 대한 SHA1
        /// </summary>
        public static byte[] ToSHA1Binary(byte[] buff)
        {
            return SHA1.Create().ComputeHash(buff);
        }
        /// <summary>
        /// 버퍼를 16진수로 만든다. FE DC FF 등의 16진수 표기식으로 변경
        /// upper 는 대문자이다.
        /// </summary>
        public static string ToHexadeciaml(byte[] buffer, bool upper)
        {
            StringBuilder sb = new StringBuilder(16);
            // Each byte becomes exactly two characters, e.g. { 0x0F, 0xA0 } gives "0FA0" or
            // "0fa0"; an empty buffer gives an empty string.
            for (int i = 0; i < buffer.Length; i++)
                sb.Append(buffer[i].ToString(upper ? "X2" : "x2"));
            return sb.ToString();
        }

    }

}
