/*
 * Describes the ErrorSyncLog table: an identity ErrID, a Status smallint holding eStatus values,
 * and a Message of up to 4000 characters. Init puts one Field per column into Fields at the ECol
 * index, then calls AddParameters and ResetFields. The table-level properties read and write those
 * Field values. The nested Record reads a row through IDataRecordEx, mapping DBNull to 0 or an
 * empty string. The table is created only when UpdateDBToVersion is called with V22.
 */
using System;
using System.Data;
using System.Data.SqlServerCe;
using QUAVADEX.BD;
using System.Windows.Forms;

namespace QUAVADEX.BD.TBL
{
    public class TBLErrorSyncLog : TBLBase
    {
        /// <summary>
        /// Must equal the number of ECol members, because ECol values index Fields.
        /// </summary>
        private const int MAX_COLUMNS = 3;

        public class Col
        {
            public const string ErrID = "ErrID";
            public const string Status = "Status";
            public const string Message = "Message";
        }

        public enum ECol
        {
            ErrID,
            Status,
            Message
        }

        public const string NAME = "ErrorSyncLog";
        public const string IX_PK = "PK_ErrorSyncLog";
        /// <summary>
        /// Sets the size of the Message column.
        /// </summary>
        public const short MAXLEN_TEXT = 4000;

        #region Status
        /// <summary>
        /// Stored in Status as a short; ResetFields uses Normal (0).
        /// </summary>
        public enum eStatus : short
        {
            Normal = 0,
            Deleted = 1,
            Pendent = 2,
        } 
        #endregion

        public TBLErrorSyncLog()
            : base(NAME, MAX_COLUMNS)
        {
        }

        public TBLErrorSyncLog(BD_Base db)
            : base(NAME, MAX_COLUMNS)
        {
            Init(db);
        }

        public override void Init(BD_Base db)
        {
            m_db = db;

            Field fld;

            fld = new Field(Col.ErrID, Field.BuildDbName(NAME, Col.ErrID), SqlDbType.BigInt);
            fld.IsPkey = true;
            // IDENTITY lets the database assign ErrID.
            fld.ExtensiveType = string.Format("{0} BIGINT IDENTITY", fld.Name);
            Fields[(int)ECol.ErrID] = fld;

            fld = new Field(Col.Status, Field.BuildDbName(NAME, Col.Status), SqlDbType.SmallInt);
            // The database default 0 is the same value as eStatus.Normal.
            fld.ExtensiveType = string.Format("{0} SMALLINT NOT NULL DEFAULT '0'", fld.Name);
            Fields[(int)ECol.Status] = fld;

            fld = new Field(Col.Message, Field.BuildDbName(NAME, Col.Message), SqlDbType.NVarChar);
            fld.Size = MAXLEN_TEXT;
            // Without NOT NULL a Message can be null; the Record getter turns that into an empty
            // string.
            fld.ExtensiveType = string.Format("{0} NVARCHAR({1})", fld.Name, fld.Size);
            Fields[(int)ECol.Message] = fld;

            AddParameters();
            ResetFields();
        }

        public override void ResetFields()
        {
            this.ErrID = 0;
            this.Status = (short)eStatus.Normal;
            this.Message = string.Empty;
        }

        public long ErrID
        {
            // The cast needs a boxed long; ResetFields stores 0 through this long setter.
            get { return (long)Fields[(int)ECol.ErrID].Value; }
            set { Fields[(int)ECol.ErrID].Value = value; }
        }
        public short Status
        {
            get { return (short)Fields[(int)ECol.Status].Value; }
            set { Fields[(int)ECol.Status].Value = value; }
        }
        public string Message
        {
            get { return (string)Fields[(int)ECol.Message].Value; }
            set { Fields[(int)ECol.Message].Value = value; }
        }

        public class Record : IRecord
        {
            private IDataRecordEx m_r;

            public Record(IDataRecordEx r)
            {
                m_r = r;
            }

            public long ErrID
            {
                get
                {
                    object v = m_r[(int)ECol.ErrID];
                    // A DBNull ErrID reads as 0.
                    return v == DBNull.Value ? 0 : Convert.ToInt64(v);
                }
                set { m_r.SetValue((int)ECol.ErrID, value); }

            }
            public short Status
            {
                get
                {
                    object v = m_r[(int)ECol.Status];
                    return v == DBNull.Value ? (short)0 : Convert.ToInt16(v);
                }
                set { m_r.SetValue((int)ECol.Status, value); }

            }
            public string Message
            {
                get
                {
                    object v = m_r[(int)ECol.Message];
                    return v == DBNull.Value ? string.Empty : Convert.ToString(v);
                }
                set { m_r.SetValue((int)ECol.Message, value); }
            }
        }

        public override bool UpdateDBToVersion(CtrlDbVersion.DB_VERSION V)
        {
            // Starts at -1 and is overwritten before use in the V22 case.
            int r = -1;
            switch (V)
            {
                // Only V22 does work; every other version, V0 included, returns true.
                case CtrlDbVersion.DB_VERSION.V22:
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
