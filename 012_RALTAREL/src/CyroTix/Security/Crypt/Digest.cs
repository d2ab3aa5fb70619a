/*
 * Hashes text or bytes with the algorithm chosen at construction; only eHashAlgorithm.SHA1 is
 * implemented, and any other value throws NotImplementedException when Compute runs. Text is UTF-8
 * encoded first, and results come back as raw bytes or as lowercase hex, uppercase hex or Base64
 * text. The static helpers build a new Digest on each call. The five-argument Compute derives a
 * response from a user name, a challenge and an already hashed password.
 */
using System;
using System.Collections.Generic;
using System.Text;

using System.Security.Cryptography;

namespace CyroTix.Security.Crypt
{
    public class Digest
    {
        #region ---------- Public Properties ----------
        public eHashAlgorithm HashAlgorithm
        {
            get;
            private set;
        }
        #endregion

        #region -------- Class Methods ---------
        /// <summary>
        /// The algorithm is checked only when Compute runs, so an unsupported value is accepted
        /// here.
        /// </summary>
        public Digest(eHashAlgorithm hAlg)
        {
            HashAlgorithm = hAlg;
        }

        public byte[] Compute(string msg)
        {
            return Compute(Encoding.UTF8.GetBytes(msg));
        }

        public byte[] Compute(byte[] buff)
        {
            switch (HashAlgorithm)
            {
                case eHashAlgorithm.SHA1:
                    // A new SHA1Managed is created on each call, giving a 20-byte hash.
                    return new SHA1Managed().ComputeHash(buff);
                default:
                    throw new NotImplementedException("Digest.Compute: " + HashAlgorithm);
            }
        }

        public string Compute(byte[] buff, Util.eBinaryToString btoS)
        {
            byte[] hash = Compute(buff);
            switch (btoS)
            {
                case Util.eBinaryToString.HexaLow:
                    return Util.Convert.BinaryToStringHexa(hash, false);
                case Util.eBinaryToString.HexaHig:
                    return Util.Convert.BinaryToStringHexa(hash, true);
                case Util.eBinaryToString.Base64:
                    return System.Convert.ToBase64String(hash);
                default:
                    throw new NotImplementedException("Digest.Compute:" + btoS);
            }
        }
        #endregion
        #region ----------- Public Static Methods -------------
        public static byte[] SHA1(string msg)
        {
            return new Digest(eHashAlgorithm.SHA1).Compute(msg);
        }

        public static byte[] SHA1(byte[] msg)
        {
            return new Digest(eHashAlgorithm.SHA1).Compute(msg);
        }

        public static string SHA1(byte[] buff, Util.eBinaryToString btoS)
        {
            return new Digest(eHashAlgorithm.SHA1).Compute(buff, btoS);
        }

        public static string SHA1(string usrName, string challange, byte[] hashPwd, Util.eBinaryToString btoS)
        {
            return Digest.Compute(usrName, challange, hashPwd, eHashAlgorithm.SHA1, btoS);
        }

        /// <summary>
        /// For SHA1 the buffer holds SHA1(user) in 20 bytes, then hashPwd as given, then
        /// SHA1(challenge) in 20 bytes. With a 20-byte hashPwd that is 60 bytes at offsets 0, 20
        /// and 40, which are hashed again into one 20-byte result.
        /// </summary>
        public static string Compute(string usrName, string challange, byte[] hashPwd, eHashAlgorithm alg, Util.eBinaryToString btoS)
        {
            Digest hashAlg = new Digest(alg);
            byte[] usrHash = hashAlg.Compute(Encoding.UTF8.GetBytes(usrName));
            byte[] hashC = hashAlg.Compute(Encoding.UTF8.GetBytes(challange));
            byte[] hashSalt = new byte[usrHash.Length + hashPwd.Length + hashC.Length];
            int pos = 0;
            usrHash.CopyTo(hashSalt, pos);
            pos += usrHash.Length;
            hashPwd.CopyTo(hashSalt, pos);
            pos += hashPwd.Length;
            hashC.CopyTo(hashSalt, pos);
            return hashAlg.Compute(hashSalt, btoS);
        }
        #endregion
    }
}
