using System;

namespace CyroTix.Security.Crypt
{
    /// <summary>
    /// A class for computing digests.
    /// </summary>
    public class Digest
    {
        //----- Constructors ----////////////////////////////////////////////////

        /// <summary>
        /// Initializes a new instance of the <see cref="Digest" /> class with the
        /// specified hash algorithm.
        /// </summary>
        /// <param name="hAlg"><see cref="eHashAlgorithm" /> to use for the computation.</param>
        public Digest(eHashAlgorithm hAlg) { HashAlgorithm = hAlg; }

        //----- Properties ----///////////////////////////////////////////////////

        /// <summary>
        /// Gets the hash algorithm used for digest computation.
        /// </summary>
        /// <value>
        /// The Hash Algorithm.
        /// </value>
        public eHashAlgorithm HashAlgorithm { get; private set; }


        //----- Methods ----///////////////////////////////////////////////////////

        /// <summary>
        /// Computes the digest of the specified string in UTF8 encoding.
        /// </summary>
        /// <param name="msg">Message to compute.</param>
        /// <returns>Digest of the message.</returns>
        public byte[] Compute(string msg)
        { return Compute(System.Text.Encoding.UTF8.GetBytes(msg)); }

        /// <summary>
        /// Computes the digest of the specified buffer.
        /// </summary>
        /// <param name="buff">Buffer to cummpute.</param>
        /// <returns>Digest of the buffer.</returns>
        /// <exception cref="NotImplementedException">if <see cref="eHashAlgorithm"/> is not supported.</exception>
        public byte[] Compute(byte[] buff)
        {
            // SHA1 is the only algorithm handled. Every other value reaches the default case and
            // throws.
            switch (HashAlgorithm)
            {
                case eHashAlgorithm.SHA1:
                    System.Security.Cryptography.SHA1Managed sha1 = new System.Security.Cryptography.SHA1Managed();
                    return sha1.ComputeHash(buff);

                default: throw new NotImplementedException("Digest.Compute: " + HashAlgorithm.ToString());
            }
        }

        /// <summary>
        /// Computes the specified buff.
        /// </summary>
        /// <param name="buff">Buffer to compute.</param>
        /// <param name="btoS">Binary to string conversion method.</param>
        /// <returns>Digest of the buffer in string representation.</returns>
        /// <exception cref="NotImplementedException"></exception>
        public string Compute(byte[] buff, Util.eBinaryToString btoS)
        {
            // The digest is computed before btoS is checked, so an unsupported algorithm throws
            // before an unsupported conversion does.
            byte[] digest = Compute(buff);

            switch (btoS)
            {
                case Util.eBinaryToString.HexaLow:
                    return Util.Convert.BinaryToStringHexa(digest, false);

                case Util.eBinaryToString.HexaHig:
                    return Util.Convert.BinaryToStringHexa(digest, true);

                case Util.eBinaryToString.Base64:
                    return System.Convert.ToBase64String(digest);

                default: throw new NotImplementedException("Digest.Compute:" + btoS.ToString());
            }
        }

        /// <summary>
        /// Each static helper creates a new SHA1 Digest on every call.
        /// </summary>
        public static byte[] SHA1(string msg)
        { return (new Digest(eHashAlgorithm.SHA1)).Compute(msg); }

        public static byte[] SHA1(byte[] msg)
        { return (new Digest(eHashAlgorithm.SHA1)).Compute(msg); }

        public static string SHA1(byte[] buff, Util.eBinaryToString btoS)
        { return (new Digest(eHashAlgorithm.SHA1)).Compute(buff, btoS); }

        public static string SHA1(string usrName, string challange, byte[] hashPwd, Util.eBinaryToString btoS)
        {
            return Compute(usrName, challange, hashPwd, eHashAlgorithm.SHA1, btoS);
        }

        /// <summary> Resposta ao desafio em Base64 </summary>
        public static string SHA1(string usrName, string challange, byte[] hashPwd)
        {
            // A SHA1 response is 20 bytes, which gives a 28-character Base64 string.
            return SHA1(usrName, challange, hashPwd, Util.eBinaryToString.Base64);
        }

        /// <summary>
        /// Builds the challenge response as the digest of H(usrName) + hashPwd + H(challange), in
        /// that order. Reordering the parts or hashing raw strings instead of their digests changes
        /// the result. Example with SHA1 and a 20-byte hashPwd: 20 + 20 + 20 = 60 bytes are hashed.
        /// </summary>
        public static string Compute(string usrName, string challange, byte[] hashPwd, eHashAlgorithm alg, Util.eBinaryToString btoS)
        {
            Digest hClt = new Digest(alg);
            // Names and challenges are always hashed as UTF8, so the same text gives the same
            // bytes on every platform.
            byte[] bUsr = hClt.Compute(System.Text.Encoding.UTF8.GetBytes(usrName));
            byte[] bChall = hClt.Compute(System.Text.Encoding.UTF8.GetBytes(challange));

            // A null hashPwd throws here on Length. hashPwd may have any length, and the offsets
            // below follow from it.
            byte[] bTmp = new byte[bUsr.Length + hashPwd.Length + bChall.Length];
            int i = 0;

            bUsr.CopyTo(bTmp, i); i += bUsr.Length;
            hashPwd.CopyTo(bTmp, i); i += hashPwd.Length;
            bChall.CopyTo(bTmp, i);

            return hClt.Compute(bTmp, btoS);
        }
    }
}
