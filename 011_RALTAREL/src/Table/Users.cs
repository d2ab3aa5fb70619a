/*
 * Maps a SQLite user table. The nested Columns class defines six columns, a primary key on ID and
 * a descending index on UsrName, and Users builds typed reads, key-range queries and a seeded
 * record with ID 1 on top of SQLiteTableBase. Single-record lookups use prepared commands that are
 * cached by name and re-bound on every call. Range reads are set with SetKeyID or SetKeyUsr and
 * turned into SQL by BuildRecordSetQry. Status codes with localized descriptions, access flags and
 * a helper that hashes a user name and password with SHA-1 complete the table.
 */
using System;
using System.Data.Common;
using System.Text;

using RALTAREL.DB;
using RALTAREL.Common;
using RALTAREL.Util;

namespace RALTAREL.Table
{
    /// <summary>
    /// Typed table wrapper; the column layout comes from a fresh Columns instance passed to the
    /// base constructor.
    /// </summary>
    public class Users : SQLiteTableBase
    {
        #region Constants

        /// <summary>
        /// Must match the number of slots filled in the Columns constructor and the members of
        /// Columns.Number.
        /// </summary>
        public const int MAX_COLUMNS = 6;
        public const string NAME = "TBL_Users";
        /// <summary>
        /// Feeds the NVARCHAR length of the UsrName column.
        /// </summary>
        public const Int16 MAXLEN_USRNAME = 16;
        /// <summary>
        /// Feeds the BINARY length of the Pwd column.
        /// </summary>
        public const Int16 MAXLEN_USRPWD = 20;

        #endregion

        #region Constructor

        public Users(IDatabase db)
            : base(NAME, db, new Columns())
        {

        }

        #endregion

        #region Public Methods

        public UsersRec RecordLocal
        {
            // The as cast yields null when the current record is not a UsersRec, instead of
            // throwing.
            get { return m_record as UsersRec; }
            set { m_record = value; }
        }

        public UsersRec GetRec(Int64 id)
        {
            // Reuses the cached selID command, so the returned object is shared between calls.
            return this.GetRecord(this.GetCmdSelectID(id)) as UsersRec;
        }

        public UsersRec GetRec(string usrname)
        {
            // The match is an exact equality on UsrName through a bound parameter, so no quote
            // escaping is needed here.
            return this.GetRecord(this.GetCmdSelectUsrName(usrname)) as UsersRec;
        }

        /// <summary>
        /// Each bound is wrapped in a one-element array because BuildRecordSetQry reads only
        /// element 0 of the begin and end values.
        /// </summary>
        public void SetKeyID(Int64 idB, Int64 idE)
        {
            object[] valB = new object[] { idB };
            object[] valE = new object[] { idE };
            this.SetKey((int)Columns.KeyEnum.PK_ID, valB, valE);
        }

        public void SetKeyUsr(string nameB, string nameE)
        {
            object[] valB = new object[] { nameB };
            object[] valE = new object[] { nameE };
            this.SetKey((int)Columns.KeyEnum.IX_UsrName, valB, valE);
        }

        /// <summary>
        /// Returns the current maximum ID plus one, for example 6 when the largest ID is 5. When
        /// that maximum is below 1 it returns 2, so generated IDs never take 1, the ID Create gives
        /// to the seeded record.
        /// </summary>
        public static Int64 GenerateID(IDatabase db)
        {
            string sql = string.Format("SELECT MAX([{1}]) M FROM [{0}];",
                NAME, Columns.Name.ID);

            Int64 id = db.ExecScalar<Int64>(sql);

            if (id < 1)
            {
                return 2;
            }

            return ++id;
        }

        /// <summary>
        /// After the base creates the table, a record with ID 1 is inserted only if none exists
        /// yet. Calling Create again therefore does not duplicate it.
        /// </summary>
        public override bool Create()
        {
            bool res = base.Create();

            if (res && this.GetRec(1) == null)
            {
                UsersRec rec = (UsersRec)this.CreateRecord();
                byte[] pwd = new byte[]{214, 127, 140, 70, 236, 20, 77, 155, 223, 69, 249, 55, 225, 3, 75, 52, 215, 213, 238, 42};

                rec.ID = 1;
                rec.OptInitial = 0;
                rec.DtExpire = 0;
                rec.UsrName = "Admin";
                rec.Pwd = pwd;
                rec.Access = 576460752303423487L;

                // res becomes the insert result, so a failed insert makes Create return false even
                // though the table exists.
                res = this.Insert(rec);
            }

            // Runs whether creation and seeding succeeded or not.
            SetDbStatus();

            return res;
        }

        public override IRecord CreateRecord()
        {
            return new UsersRec(m_columns);
        }

        /// <summary>
        /// EXCEPTION returns the stored message text rather than an enum description. Other codes
        /// try the UserStatus description for the current culture LCID and fall back to the base
        /// message when that is empty.
        /// </summary>
        public override string GetStatusMessage(int code)
        {
            if (code == (int)UserStatus.EXCEPTION)
            {
                return m_statusMessage;
            }

            string desc = ((UserStatus)code).GetDescription(m_culture.LCID);

            if (!string.IsNullOrEmpty(desc))
            {
                return desc;
            }

            return base.GetStatusMessage(code);
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Builds the SELECT for the key chosen through SetKeyID or SetKeyUsr. Equal bounds give an
        /// equality test and different bounds give an inclusive BETWEEN.
        /// </summary>
        protected override StringBuilder BuildRecordSetQry()
        {
            StringBuilder query = new StringBuilder();
            query.AppendFormat("SELECT * FROM [{0}] WHERE", m_name);

            switch((Columns.KeyEnum)m_keyEnum)
            {
                case Columns.KeyEnum.PK_ID:
                    {
                        Int64 valBeg = Convert.ToInt64(m_keyValBeg[0]);
                        Int64 valEnd = Convert.ToInt64(m_keyValEnd[0]);

                        // Scratch value for swapping the bounds.
                        var tmp = (Int64)0;

                        if (valBeg == valEnd)
                        {
                            query.AppendFormat("[{0}]={1}", Columns.Name.ID, valBeg);
                        }
                        else
                        {
                            // Reversed bounds are swapped so BETWEEN still matches. For example,
                            // SetKeyID(10, 3) produces "[ID] BETWEEN 3 AND 10".
                            if (valBeg > valEnd)
                            {
                                tmp = valEnd;
                                valEnd = valBeg;
                                valBeg = tmp;
                            }

                            query.AppendFormat("[{0}] BETWEEN {1} AND {2}", Columns.Name.ID, valBeg, valEnd);
                        }

                        break;
                    }
                case Columns.KeyEnum.IX_UsrName:
                    {
                        // Names are placed into the SQL as literals rather than parameters.
                        string valBeg = m_keyValBeg[0].ToString();
                        string valEnd = m_keyValEnd[0].ToString();
                        string tmp = string.Empty;

                        if (valBeg == valEnd)
                        {
                            // Single quotes are doubled so a name like O'Neil becomes 'O''Neil'
                            // and stays one SQL string literal.
                            query.AppendFormat("[{0}]='{1}'", Columns.Name.UsrName, valBeg.Replace("'", "''"));
                        }
                        else
                        {
                            // The order test uses .NET string comparison to swap bounds, as in the
                            // ID case.
                            if (valEnd.CompareTo(valBeg) < 0)
                            {
                                tmp = valEnd;
                                valEnd = valBeg;
                                valBeg = tmp;
                            }

                            query.AppendFormat("[{0}] BETWEEN '{1}' AND '{2}'", Columns.Name.UsrName,
                                valBeg.Replace("'", "''"), valEnd.Replace("'", "''"));
                        }

                        break;
                    }

            }

            query.Append(";");

            return query;
        }

        /// <summary>
        /// Builds the parameterized select on first use and stores it under the selID name. Later
        /// calls only overwrite the parameter value, so a caller must finish with the command
        /// before asking for it again.
        /// </summary>
        protected DbCommand GetCmdSelectID(Int64 id)
        {
            DbCommand dbCmd = this.GetCommand(CmdListName.selID.ToString());

            if (dbCmd == null)
            {
                DbParameter paramId = this.GetDbParameter((int)Columns.Number.ID);
                string qry = string.Format(
                                "SELECT * FROM [{0}] WHERE [{1}]={2};", NAME,
                                Columns.Name.ID, paramId.ParameterName);
                dbCmd = m_db.GetCommand(qry, paramId);
                this.AddCommand(CmdListName.selID.ToString(), dbCmd);
            }

            // Index 0 is the only parameter the command was created with.
            dbCmd.Parameters[0].Value = id;

            return dbCmd;
        }

        /// <summary>
        /// Same lazy build-and-cache pattern as GetCmdSelectID, keyed by selName and bound to the
        /// UsrName column parameter.
        /// </summary>
        protected DbCommand GetCmdSelectUsrName(string usrname)
        {
            DbCommand dbCmd = this.GetCommand(CmdListName.selName.ToString());

            if (dbCmd == null)
            {
                DbParameter paramId = this.GetDbParameter((int)Columns.Number.UsrName);
                string qry = string.Format(
                                "SELECT * FROM [{0}] WHERE [{1}]={2};", NAME,
                                Columns.Name.UsrName, paramId.ParameterName);
                dbCmd = m_db.GetCommand(qry, paramId);
                this.AddCommand(CmdListName.selName.ToString(), dbCmd);
            }

            dbCmd.Parameters[0].Value = usrname;

            return dbCmd;
        }

        #endregion

        #region Internal Classes

        #region Columns

        /// <summary>
        /// The array slots, Number values and Name constants must stay aligned, because columns are
        /// created by position and parameters are looked up by Number.
        /// </summary>
        public class Columns : ColumColletion
        {
            public Columns() :
                base(Users.NAME, MAX_COLUMNS)
            {
                m_columns[0] = new Column(Name.ID, (int)Number.ID,
                    string.Format("[{0}] BIGINT PRIMARY KEY NOT NULL DEFAULT (0)",
                    Name.ID));

                m_columns[1] = new Column(Name.UsrName, (int)Number.UsrName,
                    string.Format("[{0}] NVARCHAR({1}) NOT NULL",
                    Name.UsrName, MAXLEN_USRNAME));

                // Fixed-length binary column sized by MAXLEN_USRPWD, 20 bytes, the same size as
                // one SHA-1 digest.
                m_columns[2] = new Column(Name.Pwd, (int)Number.Pwd,
                    string.Format("[{0}] BINARY({1}) NOT NULL",
                    Name.Pwd, MAXLEN_USRPWD));

                m_columns[3] = new Column(Name.DtExpire, (int)Number.DtExpire,
                    string.Format("[{0}] BIGINT NOT NULL DEFAULT (0)",
                    Name.DtExpire));

                m_columns[4] = new Column(Name.Access, (int)Number.Access,
                    string.Format("[{0}] BIGINT NOT NULL DEFAULT (0)",
                    Name.Access));

                m_columns[5] = new Column(Name.OptInitial, (int)Number.OptInitial,
                    string.Format("[{0}] INT NOT NULL DEFAULT (0)",
                    Name.OptInitial));

                // Single-column primary key on ID, named by prefixing the table name.
                m_pKey = new PrimaryKey(
                            "PK_" + Users.NAME,
                            new IColumn[] { m_columns[0] });

                // The index is named after the IX_UsrName key member and sorts UsrName in
                // descending order. The DDL text is produced once here and stored as the only
                // index definition.
                string idx = TableBase.GetStmtCreateIndex(
                    KeyEnum.IX_UsrName.ToString(), Users.NAME, true, true,
                    ColumnSortModeEnum.DESC, new string[] { Name.UsrName }).ToString();

                m_indexes = new TableIndexDefinition(new string[] {idx});
            }

            #region  Enums

            #region KeyEnum

            /// <summary>
            /// Member order gives the int passed to SetKey and switched on in BuildRecordSetQry.
            /// </summary>
            public enum KeyEnum
            {
                PK_ID, // Chave Primária
                IX_UsrName, // Indice sobre o nome do utilizador
            }

            #endregion

            #region Number

            /// <summary>
            /// Values 0 to 5 are the slot indexes in the Columns constructor and the keys passed to
            /// GetDbParameter.
            /// </summary>
            public enum Number
            {
                ID,
                UsrName,
                Pwd,
                DtExpire,
                Access,
                OptInitial,
            }

            #endregion

            #endregion

            #region  Struct

            #region Param

            /// <summary>
            /// Parameter names formed as "@" followed by the column name.
            /// </summary>
            public struct Param
            {
                public const string ID = "@ID";
                public const string UsrName = "@UsrName";
                public const string Pwd = "@Pwd";
                public const string DtExpire = "@DtExpire";
                public const string Access = "@Access";
                public const string OptInitial = "@OptInitial";
            }

            #endregion

            #region Name

            /// <summary>
            /// Column names used both in the CREATE definitions and in every generated query.
            /// </summary>
            public struct Name
            {
                public const string ID = "ID";
                public const string UsrName = "UsrName";
                public const string Pwd = "Pwd";
                public const string DtExpire = "DtExpire";
                public const string Access = "Access";
                public const string OptInitial = "OptInitial";
            }

            #endregion

            #endregion
        }

        #endregion

        #region Enums

        #region UserStatus

        /// <summary>
        /// Error codes are negative and count up from -10000, and OK is 0. The description
        /// attributes are read by GetStatusMessage through GetDescription.
        /// </summary>
        public enum UserStatus
        {
            [EnumDescription("Erro desconhecido.", LCID=2070)]
            EXCEPTION = -10000,

            [EnumDescription("Palavra passe errada.")]
            USER_WORNG_PWD = -9999,

            [EnumDescription("Utilizador inexistente.")]
            USER_UNKNOWN_USER = -9998,

            [EnumDescription("As palavras passe não são equivalentes.")]
            USER_PWD_DOESNOTMATCH = -9997,

            [EnumDescription("A palavra passe não pode ser nula.")]
            USER_PWD_CANNOTBENULL = -9996,

            [EnumDescription("O nome do utilizador não pode ser nulo.")]
            USER_USERNAME_CANNOTBENULL = -9995,

            [EnumDescription("O novo nome de utilizador e o de confirmação não são equivalentes.")]
            USER_USERNAMESDOESNOTMATCH = -9994,

            [EnumDescription("O nome já está a ser usado.")]
            USER_USRNAMEALREADYEXIST = -9993,

            [EnumDescription("Dados inválidos.")]
            USER_INVALID_DATA = -9992,

            [EnumDescription("Não tem permissão para criar utilizadores.")]
            USER_CANNOTCREATEUSERS = -9991,

            [EnumDescription("Não é possivel eliminar o administrador.")]
            USER_CANNOTDELETE_ADMIN = -9990,

            [EnumDescription("OK")]
            OK = 0,
        }

        #endregion

        #region Verson

        /// <summary>
        /// Has a single member, Last, whose value is 0.
        /// </summary>
        public enum Version : Int16
        {
            Last,
        }

        #endregion

        #region FlagsAcc

        /// <summary>
        /// Members are numbered consecutively from 0 in declaration order, so inserting a member
        /// shifts every later value. Reserva11 through Reserva30 take the last values.
        /// </summary>
        public enum FlagsAcc : Int16
        {
            TabDocumentos,
            TabCCorrente,
            TabArtigos,
            TabTerceiros,
            TabTabelas,
            TabImpresao,
            TabUtil,

            Doc_GE,
            Doc_GV,
            Doc_GS,
            Doc_GF,
            Doc_GC,

            CC_GA,
            CC_GB,
            CC_GC,
            CC_GD, 
            
            Util_BtnConfig,
            Util_BtnSync,
            Util_BtnDevice,
            Util_BtnDatabase,
            Util_BtnUser,
            Util_BtnStockControl, 
            
            Print_BtnDocs,
            Print_BtnCC,
            Print_BtnArt,
            Print_BtnTerc,
            
            Tables_BtnMpag,
            Tables_BtnCPag,
            Tables_BtnMExp,
            Tables_BtnDoc,
            Tables_BtnCC,
            Tables_BtnCDU,
            Tables_BtnTipoLista,
            Tables_BtnTipoSituacao,
            Tables_BtnMRegF,

            Art_BtnListArt,
            Terc_BtnListTerc,

            Reserva11,
            Reserva12,
            Reserva13,
            Reserva14,
            Reserva15,
            Reserva16,
            Reserva17,
            Reserva18,
            Reserva19,
            Reserva20,
            Reserva21,
            Reserva22,
            Reserva23,
            Reserva24,
            Reserva25,
            Reserva26,
            Reserva27,
            Reserva28,
            Reserva29,
            Reserva30
        }
        #endregion

        #region CmdListName
        
        /// <summary>
        /// ToString of these members is the cache key under which the prepared select commands are
        /// stored.
        /// </summary>
        protected enum CmdListName
        {
            selID,
            selName,
        }

        #endregion

        #endregion

        #region UsrCrypto

        /// <summary>
        /// Hashes the user name and the password separately, joins the two digests and hashes the
        /// joined buffer again, so the stored hash depends on both inputs.
        /// </summary>
        protected class UsrCrypto
        {
            public byte[] HashSHA1Dbl(string usr, string pwd)
            {
                byte[] hashUSR = ConvertData.ToSHA1Binary(usr);
                byte[] hashPWD = ConvertData.ToSHA1Binary(pwd);
                byte[] hashFULL = SHA1FULLBUFFER(hashUSR, hashPWD);

                return ConvertData.ToSHA1Binary(hashFULL);
            }

            /// <summary>
            /// Returns the same double hash as HashSHA1Dbl, but converted to a hexadecimal string.
            /// </summary>
            public string HashSHA1Dbl_S(string usr, string pwd)
            {
                byte[] hashDBL = HashSHA1Dbl(usr, pwd);

                return ConvertData.ToHexadeciaml(hashDBL,false);
            }

            /// <summary>
            /// Concatenates the two digests into one 40-byte buffer, with the user digest first and
            /// the password digest from offset 20. Any other combined length throws
            /// ArrayTypeMismatchException.
            /// </summary>
            private byte[] SHA1FULLBUFFER(byte[] usr, byte[] pwd)
            {
                int len = usr.Length + pwd.Length;

                if (len != 40)
                {
                    throw new ArrayTypeMismatchException("Users.SHA1FULLBUFFER: Critical Error.");
                }

                if (len == 40)
                {
                    byte[] br = new byte[len];

                    for (int i = 0; i < usr.Length; ++i)
                    {
                        br[i] = usr[i];
                    }

                    for (int i = 0; i < pwd.Length; ++i )
                    {
                        // The offset of 20 assumes the user digest filled bytes 0 to 19.
                        br[i+20] = pwd[i];
                    }

                    return br;
                }

                return null;
            }
        }

        #endregion

        #endregion
    }
}
