/*
 * Wraps table TBL_Users as an updatable record set of UserRec. It adds range setters for the ID
 * and user-name indexes, a generator for the next user ID, and a Delete that refuses the admin
 * record. It also supplies Portuguese texts for the UserRec error codes that callers put into
 * m_status. The nested UsrCrypto helper hashes a user name and a password together into the stored
 * password bytes.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data.SqlServerCe;
using System.Security.Cryptography;
using System.Diagnostics;

namespace RALTAREL.BD.TBL
{
    public class UsersRecSet : TableRecordSetObj<UserRec>
    {
        public UsersRecSet(DBObj db, string indexname)
            : this(db, indexname, null, null)
        {
        }

        public UsersRecSet(DBObj db, string indexname, object[] start, object[] end)
            : this(db, indexname, start, end, ResultSetOptions.Scrollable | ResultSetOptions.Sensitive | ResultSetOptions.Updatable)
        {
        }

        public UsersRecSet(DBObj db, string indexname, object[] start, object[] end, ResultSetOptions opt)
            : base(db, "TBL_Users", indexname, start, end, opt)
        {
        }

        public UsersRecSet(string qry, DBObj db, params SqlCeParameter[] parameters)
            : base(db, qry, parameters)
        {
        }

        //PK_TBL_Users
        public virtual void SetKeyID(long idI, long idF)
        {
            // The start and end IDs bound the range; equal values select one user.
            this.SetKey("PK_TBL_Users", new object[] { idI }, new object[] { idF }, ResultSetOptions.Scrollable | ResultSetOptions.Sensitive | ResultSetOptions.Updatable);
        }

        //IX_UsrName
        public virtual void SetKeyUserName(string nameI, string nameF)
        {
            this.SetKey("IX_UsrName", new object[] { nameI }, new object[] { nameF }, ResultSetOptions.Scrollable | ResultSetOptions.Sensitive | ResultSetOptions.Updatable);
        }

        /// <summary>
        /// The next ID is the current highest ID plus one, so a highest of 7 gives 8. A highest
        /// below 1 gives 2.
        /// </summary>
        public static Int64 GenerateID(DBObj db)
        {
            string sql = string.Format("SELECT MAX({1}) N FROM {0};",
    Users.NAME,
     Users.Column.Name.ID);
            long id = db.ExecScalar<long>(sql);
            if (id >= 1L)
            {
                return ++id;
            }
            else
            {
                return 2; //a 1 é reservada ao Admin!
            }
        }

        public override bool Delete(int mode)
        {
            // The admin record is never deleted. Delete sets ERR_USR_NOTDELETE and returns false
            // without reaching the base Delete.
            if(m_record.IsAdmin())
            {
                m_status=UserRec.ERR_USR_NOTDELETE;
                return false;
            }
            return base.Delete(mode);
        }

        protected override string GetErrorPT(int code)
        {
            // Codes not listed here fall through to the base text, and that includes
            // ERR_USR_NOTDELETE set by Delete.
            switch (code)
            {
                case UserRec.ERR_USR_DENIED: return "Palavra passe errada.";
                case UserRec.ERR_USR_NOTFOUND: return "Utilizador inexistente.";
                case UserRec.ERR_USR_PWDNULO: return "A palavra passe não pode ser nula.";
                case UserRec.ERR_USR_PWDNOTEQUAL: return "As palavras passe não são equivalentes.";
                case UserRec.ERR_USR_NAMENULO: return "O nome do utilizador não pode ser nulo.";
                case UserRec.ERR_USR_NAMENOTEQUAL: return "A novo nome de utilizador e o de confirmação não são equivalentes.";
                case UserRec.ERR_USR_ACESSDENIED: return "Não tem permissão para criar utilizadores.";
                case UserRec.ERR_USR_INVALIDATA: return "Dados inválidos.";
                case UserRec.ERR_USR_NAMEEXISTE: return "O nome já está a ser usado.";
                default:
                    break;
            }
            return base.GetErrorPT(code);
        }


        /// <summary>
        /// Produces binary SHA-1 digests. A password check compares the stored bytes with
        /// HashSHA1Dbl of the stored user name and the typed password, so the stored hash depends
        /// on both values.
        /// </summary>
        protected class UsrCrypto
        {
            //SHA-1
            public byte[] HashSHA1Dbl(string usr, string pwd)
            {
                // Double hash: the SHA-1 of the name and the SHA-1 of the password, 20 bytes each,
                // are joined name first into 40 bytes, and that buffer is hashed again.
                byte[] Usr = SHA1_BIN(usr);
                byte[] Pwd = SHA1_BIN(pwd);
                byte[] Conc = SHA1FULLBUFFER(Usr, Pwd);
                return SHA1_BIN(Conc);
            }

            public string HashSHA1Dbl_S(string usr, string pwd)
            {
                byte[] sha1 = HashSHA1Dbl(usr, pwd);
                // Lower-case hex form of the 20-byte result, 40 characters long.
                return this.BinToHexa(sha1, false);
            }

            private byte[] SHA1_BIN(string str)
            {
                // Encoding.Default is the system's active code page, so the bytes for non-ASCII
                // characters depend on the machine.
                byte[] buff = System.Text.Encoding.Default.GetBytes(str);
                return this.SHA1_BIN(buff);
            }

            private byte[] SHA1_BIN(byte[] buff)
            {
                System.Security.Cryptography.SHA1 sha1 = System.Security.Cryptography.SHA1.Create();
                byte[] hash = sha1.ComputeHash(buff);
                return hash;
            }

            private byte[] SHA1FULLBUFFER(byte[] usr, byte[] pwd)
            {
                int size = usr.Length + pwd.Length;
                // Both inputs must be 20-byte SHA-1 digests. Otherwise the assert reports the
                // mismatch when Trace is enabled, and null is returned.
                Trace.Assert(size == 40, @"LogIn: Critical Error.");
                if (size == 40)
                {
                    byte[] buff = new byte[size];
                    usr.CopyTo(buff, 0);
                    // The password digest starts at offset 20, right after the name digest.
                    pwd.CopyTo(buff, 20);
                    return buff;
                }
                return null;
            }

            public string BinToHexa(byte[] buffer, bool upper)
            {
                // Writes two hex digits per byte; upper chooses between X2 and x2.
                StringBuilder sb = new StringBuilder(16);
                for (int i = 0; i < buffer.Length; i++)
                {
                    sb.Append(buffer[i].ToString(upper ? "X2" : "x2"));
                }
                return sb.ToString();
            }

        }

    }
}
