/*
 * Describes the TBL_ArtGroup table. It has a composite key made of a smallint Grupo and a Familia
 * of up to 4 characters, plus a Design of up to 32 characters. Init puts one Field per column into
 * Fields at the ECol index, then calls AddParameters and ResetFields. The parameterless
 * constructor skips Init, so Init must be called before the column properties are used. The nested
 * Record reads a row through IDataRecordEx, turning DBNull into defaults. UpdateDBToVersion
 * creates the table at V12.
 */
using System;
using System.Data;
using QUAVADEX.BD;

namespace QUAVADEX.BD.TBL
{
    public class TBLArtGroup : TBLBase
    {
        /// <summary>
        /// Must equal the number of ECol members, because ECol values index Fields.
        /// </summary>
        private const int MAX_COLUMNS = 3;
        public const short MAXLEN_DESIGN = 32;
        public const short MAXLEN_FAM = 4;

        public class Col
        {
            public const string Grupo = "Grupo";
            public const string Familia = "Familia";
            public const string Design = "Design";
        }

        /// <summary>
        /// The order gives each column's position in Fields and in Record; Col holds the same names
        /// as strings.
        /// </summary>
        public enum ECol
        {
            Grupo,
            Familia,
            Design
        }

        public const string NAME = "TBL_ArtGroup";
        public const string IX_PK = "PK_TBL_ArtGroup";

        public enum ERR : short
        {
            MAXLEN_FAM,
            MAXLEN_DESIGN
        }

        public static string ERR_MSG(ERR code)
        {
            switch (code)
            {
                // The limit is appended to the text, so MAXLEN_FAM ends the message with "4".
                case ERR.MAXLEN_FAM: return "O tamanho máximo da familia é " + MAXLEN_FAM;
                case ERR.MAXLEN_DESIGN: return "O tamanho máximo da designação é " + MAXLEN_DESIGN;
                // Any ERR value without a case throws, so new codes need a message here.
                default: throw new ArgumentException("Código de erro indefinido.");
            }
        }

        public TBLArtGroup()
            : base(NAME, MAX_COLUMNS)
        {
        }

        public TBLArtGroup(BD_Base db)
            : base(NAME, MAX_COLUMNS)
        {
            Init(db);
        }

        public override void Init(BD_Base db)
        {
            m_db = db;

            Field fld;

            fld = new Field(Col.Grupo, Field.BuildDbName(NAME, Col.Grupo), SqlDbType.SmallInt);
            // Grupo and Familia are both marked IsPkey and together form the key; only Familia is
            // also IsIdx.
            fld.IsPkey = true;
            fld.ExtensiveType = string.Format("{0} SMALLINT NOT NULL", fld.Name);
            Fields[(int)ECol.Grupo] = fld;

            fld = new Field(Col.Familia, Field.BuildDbName(NAME, Col.Familia), SqlDbType.NVarChar);
            fld.IsPkey = true;
            fld.IsIdx = true;
            fld.Size = MAXLEN_FAM;
            // For example, Size 4 gives "<name> NVARCHAR(4) NOT NULL", where name is fld.Name.
            fld.ExtensiveType = string.Format("{0} NVARCHAR({1}) NOT NULL", fld.Name, fld.Size);
            Fields[(int)ECol.Familia] = fld;

            fld = new Field(Col.Design, Field.BuildDbName(NAME, Col.Design), SqlDbType.NVarChar);
            fld.Size = MAXLEN_DESIGN;
            fld.ExtensiveType = string.Format("{0} NVARCHAR({1}) NOT NULL", fld.Name, fld.Size);
            Fields[(int)ECol.Design] = fld;

            // Runs after all slots are filled, because the ResetFields setters write through
            // Fields.
            AddParameters();
            ResetFields();
        }

        public override void ResetFields()
        {
            this.Grupo = 0;
            this.Familia = string.Empty;
            this.Design = string.Empty;
        }

        public short Grupo
        {
            // The direct cast needs a boxed short in Value; a boxed int would throw
            // InvalidCastException.
            get { return (short)Fields[(int)ECol.Grupo].Value; }
            set { Fields[(int)ECol.Grupo].Value = value; }
        }
        public string Familia
        {
            get { return (string)Fields[(int)ECol.Familia].Value; }
            set { Fields[(int)ECol.Familia].Value = value; }
        }
        public string Design
        {
            get { return (string)Fields[(int)ECol.Design].Value; }
            set { Fields[(int)ECol.Design].Value = value; }
        }

        public class Record : IRecord
        {
            private IDataRecordEx m_r;

            /// <summary>
            /// Values are read from r live, by ECol index, on each property access.
            /// </summary>
            public Record(IDataRecordEx r)
            {
                m_r = r;
            }
            public Record()
            {
                Grupo = 0;
                Familia = string.Empty;
                Design = string.Empty;
            }

            public short Grupo
            {
                get
                {
                    object v = m_r[(int)ECol.Grupo];
                    // Convert.ToInt16 accepts other numeric types but throws OverflowException
                    // outside -32768..32767.
                    return v == DBNull.Value ? (short)0 : Convert.ToInt16(v);
                }
                set { m_r.SetValue((int)ECol.Grupo, value); }

            }
            public string Familia
            {
                get
                {
                    object v = m_r[(int)ECol.Familia];
                    // DBNull becomes an empty string, so callers never get null.
                    return v == DBNull.Value ? string.Empty : Convert.ToString(v);
                }
                set { m_r.SetValue((int)ECol.Familia, value); }
            }
            public string Design
            {
                get
                {
                    object v = m_r[(int)ECol.Design];
                    return v == DBNull.Value ? string.Empty : Convert.ToString(v);
                }
                set { m_r.SetValue((int)ECol.Design, value); }
            }
        }

        /// <summary>
        /// V0 and any version without a case succeed with no work. V12 creates the table, and on
        /// failure copies the database's ErrMsg.
        /// </summary>
        public override bool UpdateDBToVersion(CtrlDbVersion.DB_VERSION V)
        {
            int r;
            switch (V)
            {
                case CtrlDbVersion.DB_VERSION.V0:
                    return true;
                case CtrlDbVersion.DB_VERSION.V12:
                    // 0 means CreateTable succeeded and -1 means it failed.
                    r = CreateTable() ? 0 : -1;
                    if (r != 0)
                        ErrMsg = m_db.ErrMsg;
                    return r == 0;
                default:
                    return true;
            }
        }

    }
}
