/*
 * Defines the table that links document lines to stock aggregate rows, holding for each link a
 * quantity, QtdA, a movement type and a bonus quantity. Init builds the six column descriptors
 * into Fields at the positions given by ECol, and the typed properties read and write by the same
 * index. QryFK and UpdateDBToVersion supply the foreign keys and the schema steps for later
 * database versions. Record wraps a data row, RecordEx is a value snapshot of it, and QryLoadGrid
 * builds the query that joins each link of one document line with its aggregate.
 */
using System;
using System.Text;
using System.Data;

namespace QUAVADEX.BD.TBL
{
    public class TBLDocLanAgr : TBLBase
    {
        #region Nomes usados no SQL escrito à mão
        /// <summary>
        /// m_Table, FN and Fld are aliases. FN and Fld inherit Col, so FN.Qtd and Fld.Qtd give the
        /// same constant as Col.Qtd.
        /// </summary>
        public const string m_Table = NAME;
        public class FN : Col { }
        public class Fld : Col { }
        #endregion

        /// <summary>
        /// Matches the six ECol members, each of which Init stores in Fields at its own index.
        /// </summary>
        static private int MAX_COLUMNS = 6;

        public enum ECol { AI_Lan = 0, AI_Agr = 1, Qtd = 2, QtdA = 3, TpMov = 4, QtdBonus = 5 }

        /// <summary>
        /// DECIMAL(15,5) allows 15 digits, 5 of them after the point, so the largest value is
        /// 9999999999.99999.
        /// </summary>
        public const byte PRECISION = 15;
        public const byte SCALE = 5;

        public const string NAME = "TBL_DocLanAgr";

        public const string IX_PK = "PK_TBL_DocLanAgr";
        public const string IX_AI_Lan = "IX_AI_Lan";

        public TBLDocLanAgr()
            : base(NAME, MAX_COLUMNS)
        {
            // Nothing todo yet.
        }

        public TBLDocLanAgr(BD_Base db)
            : base(NAME, MAX_COLUMNS)
        {
            Init(db);
        }

        public override void Init(BD_Base db)
        {
            m_db = db;
            //------------------------------------------------------
            Field f = new Field("AI_Agr", "TBL_DocLanAgrAI_Agr", SqlDbType.BigInt);
            // AI_Agr and AI_Lan are both marked as key, forming a composite primary key. AI_Lan is
            // also indexed on its own.
            f.IsPkey = true;
            f.ExtensiveType = string.Format("{0} BIGINT NOT NULL", f.Name);
            Fields[(int)ECol.AI_Agr] = f;

            //------------------------------------------------------
            f = new Field("AI_Lan", "TBL_DocLanAgrAI_Lan", SqlDbType.BigInt);
            f.IsPkey = true;
            f.IsIdx = true;
            f.ExtensiveType = string.Format("{0} BIGINT NOT NULL", f.Name);
            Fields[(int)ECol.AI_Lan] = f;

            //------------------------------------------------------
            f = new Field("Qtd", "TBL_DocLanAgrQtd", SqlDbType.Decimal);
            f.Precision = PRECISION;
            f.Scale = SCALE;
            f.ExtensiveType = string.Format("{0} DECIMAL({1},{2}) NOT NULL DEFAULT '0'", f.Name,f.Precision,f.Scale);
            Fields[(int)ECol.Qtd] = f;

            //------------------------------------------------------
            f = new Field("QtdA", "TBL_DocLanAgrQtdA", SqlDbType.BigInt);
            f.ExtensiveType = string.Format("{0} BIGINT NOT NULL DEFAULT '0'", f.Name);
            Fields[(int)ECol.QtdA] = f;

            //------------------------------------------------------
            f = new Field("TpMov", "TBL_DocLanAgrTpMov", SqlDbType.SmallInt);
            f.ExtensiveType = string.Format("{0} SMALLINT NOT NULL DEFAULT '0'", f.Name);
            Fields[(int)ECol.TpMov] = f;

            //------------------------------------------------------
            f = new Field("QtdBonus", "TBL_DocLanAgrQtdBonus", SqlDbType.Decimal);
            f.Precision = PRECISION;
            f.Scale = SCALE;
            f.ExtensiveType = string.Format("{0} DECIMAL({1},{2}) NOT NULL DEFAULT '0'", f.Name, f.Precision, f.Scale);
            Fields[(int)ECol.QtdBonus] = f;
            //------------------------------------------------------
            AddParameters();
            ResetFields();
        }


        public override void ResetFields()
        {
            // Each setter boxes the value as its property's type (long, decimal, short), which is
            // the type the getter unboxes. A Value of any other type stored in a field would make
            // that getter's cast throw.
            AI_Agr = 0;
            AI_Lan = 0;
            Qtd = 0;
            QtdA = 0;
            TpMov = 0;
            QtdBonus = 0;
        }

        #region Campos

        public long AI_Agr
        {
            get { return (long)Fields[(int)ECol.AI_Agr].Value; }
            set { Fields[(int)ECol.AI_Agr].Value = value; }
        }

        public long AI_Lan
        {
            get { return (long)Fields[(int)ECol.AI_Lan].Value; }
            set { Fields[(int)ECol.AI_Lan].Value = value; }
        }

        public decimal Qtd
        {
            get { return (decimal)Fields[(int)ECol.Qtd].Value; }
            set { Fields[(int)ECol.Qtd].Value = value; }
        }

        public long QtdA
        {
            get { return (long)Fields[(int)ECol.QtdA].Value; }
            set { Fields[(int)ECol.QtdA].Value = value; }
        }

        public Int16 TpMov
        {
            get { return (Int16)Fields[(int)ECol.TpMov].Value; }
            set { Fields[(int)ECol.TpMov].Value = value; }
        }


        
        public decimal QtdBonus
        {
            get { return (decimal)Fields[(int)ECol.QtdBonus].Value; }
            set { Fields[(int)ECol.QtdBonus].Value = value; }
        }
        
        
        #endregion


        /// <summary>
        /// FK_AI_Agr points to the aggregate table with no cascade. FK_AI_Lan points to the
        /// document lines with ON DELETE and ON UPDATE CASCADE, so deleting or renumbering a line
        /// carries over to its rows here. These constraint names are the ones the V21 step drops.
        /// </summary>
        protected override string[] QryFK()
        {
            string[] a = new string[2];

            StringBuilder b = new StringBuilder(30);
            b.AppendFormat("ALTER TABLE {0} ADD CONSTRAINT FK_{1} FOREIGN KEY({1}) ", NAME, Col.AI_Agr);
            b.AppendFormat("REFERENCES {0};", TBLStkAgr.NAME);

            StringBuilder c = new StringBuilder(30);
            c.AppendFormat("ALTER TABLE {0} ADD CONSTRAINT FK_{1} FOREIGN KEY({1}) ", NAME, Col.AI_Lan);
            c.AppendFormat("REFERENCES {0} ON DELETE CASCADE ON UPDATE CASCADE;", TBLDocLan.NAME);

            a[0] = b.ToString();
            a[1] = c.ToString();
            return a;
        }

        
        /// <summary>
        /// Joins links (L) to aggregates (A) on the aggregate id and keeps only the links of line
        /// ailan. Each row gives the aggregate's serial number, lot and expiry date, then ABS of
        /// the link quantity (a stored -2 shows as 2), bonus quantity, movement type, line id,
        /// aggregate id and QtdA, each column under its own name.
        /// </summary>
        public static string QryLoadGrid(long ailan)
        {
            return string.Format("SELECT A.{6},A.{7},A.{8},ABS(L.{9}) {9},L.{12},L.{10},L.{4},L.{3},L.{11} " +
                                 "FROM {0} L JOIN {1} A " +
                                 "ON L.{2}=A.{3} " +
                                 "AND L.{4}={5};",
                                 TBLDocLanAgr.NAME,
                                 TBLStkAgr.NAME,
                                 TBLDocLanAgr.Col.AI_Agr,
                                 TBLStkAgr.Col.AI_Agr,
                                 TBLDocLanAgr.Col.AI_Lan, ailan,
                                 TBLStkAgr.Col.NrSerie,
                                 TBLStkAgr.Col.Lote,
                                 TBLStkAgr.Col.DtVal,
                                 TBLDocLanAgr.Col.Qtd,
                                 TBLDocLanAgr.Col.QtdA,
                                 TBLDocLanAgr.Col.TpMov,
                                 TBLDocLanAgr.Col.QtdBonus);
        }

        /// <summary>
        /// Handles one version per call. V0, and any version with no case here, needs no change to
        /// this table and reports success.
        /// </summary>
        public override bool UpdateDBToVersion(CtrlDbVersion.DB_VERSION V)
        {
            string sqlcmd = null;
            int nret = -1;
            switch (V)
            {
                case CtrlDbVersion.DB_VERSION.V0:
                    return true;
                case CtrlDbVersion.DB_VERSION.V6:  // Nova coluna qtdbonus.
                    // V6 adds QtdBonus with the same DECIMAL(15,5) type and zero default that Init
                    // declares for a new table.
                    sqlcmd = string.Format("ALTER TABLE {0} ADD COLUMN {1} DECIMAL({2},{3}) NOT NULL DEFAULT '0';",
                                            NAME, 
                                            TBLDocLanAgr.Col.QtdBonus,
                                            PRECISION,
                                            SCALE);



                    nret = m_db.ExecNonQuery(sqlcmd);
                    if (nret != 0)
                        ErrMsg = m_db.ErrMsg;
                    return (nret == 0);
                case CtrlDbVersion.DB_VERSION.V9: // Alterado Qtd para decimal
                    // The four V9 statements run as a chain: each runs only when the one before it
                    // returned 0. The first failure therefore stops the rest, and its database
                    // error ends up in ErrMsg.
                    sqlcmd = string.Format("ALTER TABLE {0} ALTER COLUMN {1} DECIMAL({2},{3}) NOT NULL;",
                                            NAME,
                                            TBLDocLanAgr.Col.Qtd,
                                            PRECISION,
                                            SCALE);
                    nret = m_db.ExecNonQuery(sqlcmd);

                    if (nret == 0)
                    {
                        // The type change and the default are set by separate statements, first
                        // for Qtd and then as the same pair for QtdBonus.
                        sqlcmd = string.Format("ALTER TABLE {0} ALTER COLUMN {1} SET DEFAULT '0';",
                                NAME,
                                TBLDocLanAgr.Col.Qtd);
                        nret = m_db.ExecNonQuery(sqlcmd);
                    }

                    if (nret == 0)
                    {
                        sqlcmd = string.Format("ALTER TABLE {0} ALTER COLUMN {1} DECIMAL({2},{3}) NOT NULL;",
                                       NAME,
                                       TBLDocLanAgr.Col.QtdBonus,
                                       PRECISION,
                                       SCALE);
                        nret = m_db.ExecNonQuery(sqlcmd);
                    }
                     if (nret == 0)
                     {
                         sqlcmd = string.Format("ALTER TABLE {0} ALTER COLUMN {1} SET DEFAULT '0';",
                                 NAME,
                                 TBLDocLanAgr.Col.QtdBonus);
                         nret = m_db.ExecNonQuery(sqlcmd);
                     }

                     if (nret != 0)
                         ErrMsg = m_db.ErrMsg;
                     return (nret == 0);

                case CtrlDbVersion.DB_VERSION.V21:
                    // Eliminar apenas as chaves estrangeiras existentes e voltar a criar corretamente
                    sqlcmd = "ALTER TABLE TBL_DocLanAgr DROP CONSTRAINT FK_AI_Agr;";
                    nret = m_db.ExecNonQuery(sqlcmd);

                    sqlcmd = "ALTER TABLE TBL_DocLanAgr DROP CONSTRAINT FK_AI_Lan;";
                    nret = m_db.ExecNonQuery(sqlcmd);


                    if (nret == 0)
                        nret = m_db.ExecNonQuery(QryFK()[0]);
                    if (nret == 0)
                        nret = m_db.ExecNonQuery(QryFK()[1]);


                    if (nret != 0)
                        ErrMsg = m_db.ErrMsg;
                    return (nret == 0);
                default:
                    return true;

            }

        }

        /// <summary>
        /// Plain value copy of a link, including the NrSerie, Lote and DtVal that Record keeps
        /// outside the data row. Assigning the struct copies every field.
        /// </summary>
        public struct RecordEx
        {
            public long AI_Agr;
            public long AI_Lan;

            public decimal Qtd;
            public long QtdA;
            public Int16 TpMov;
            public decimal QtdBonus;


            public string NrSerie;
            public string Lote;
            public long DtVal;


            public RecordEx(Record r)
            {
                AI_Agr = r.AI_Agr;
                AI_Lan = r.AI_Lan;

                Qtd = r.Qtd;
                QtdA = r.QtdA;
                TpMov = r.TpMov;
                QtdBonus = r.QtdBonus;


                NrSerie = r.NrSerie;
                Lote = r.Lote;
                DtVal = r.DtVal;
            }

            /// <summary>
            /// The bool argument is never read. This constructor sets every field to zero or an
            /// empty string, unlike default(RecordEx), whose strings are null.
            /// </summary>
            public RecordEx(bool b)
            {
                AI_Agr = 0;
                AI_Lan = 0;

                Qtd = 0;
                QtdA = 0;
                TpMov = 0;
                QtdBonus = 0;

                NrSerie = string.Empty;
                Lote = string.Empty;
                DtVal = 0;
            }
        }

        /// <summary>
        /// Reads and writes go straight to the wrapped row by ECol index, and a DBNull column reads
        /// as 0.
        /// </summary>
        public class Record : IRecord
        {
            private IDataRecordEx m_r;

            public Record(IDataRecordEx r)
            {
                m_r = r;
            }

            public long AI_Agr
            {
                get
                {
                    object v = m_r[(int)ECol.AI_Agr];
                    return (v != DBNull.Value) ? Convert.ToInt64(v) : 0;
                }
                set { m_r.SetValue((int)ECol.AI_Agr, value); }
            }

            public long AI_Lan
            {
                get
                {
                    object v = m_r[(int)ECol.AI_Lan];
                    return (v != DBNull.Value) ? Convert.ToInt64(v) : 0;
                }
                set { m_r.SetValue((int)ECol.AI_Lan, value); }
            }

            public decimal Qtd
            {
                get
                {
                    object v = m_r[(int)ECol.Qtd];
                    return (v != DBNull.Value) ? Convert.ToDecimal(v) : 0;
                }
                set { m_r.SetValue((int)ECol.Qtd, value); }
            }

            public long QtdA
            {
                get
                {
                    object v = m_r[(int)ECol.QtdA];
                    return (v != DBNull.Value) ? Convert.ToInt64(v) : 0;
                }
                set { m_r.SetValue((int)ECol.QtdA, value); }
            }

            public Int16 TpMov
            {
                get
                {
                    object v = m_r[(int)ECol.TpMov];
                    return (v != DBNull.Value) ? Convert.ToInt16(v) : (Int16)0;
                }
                set { m_r.SetValue((int)ECol.TpMov, value); }
            }

           
            public decimal QtdBonus
            {
                get
                {
                    object v = m_r[(int)ECol.QtdBonus];
                    return (v != DBNull.Value) ? Convert.ToDecimal(v) : 0;
                }
                set { m_r.SetValue((int)ECol.QtdBonus, value); }
            }
           
           
            // Calculado.
            public string NrSerie { get; set; }
            /// <summary>
            /// Like NrSerie, Lote and DtVal are plain auto-properties, not columns of the wrapped
            /// row. SetValue never sees them, and they stay null or 0 until the caller fills them.
            /// </summary>
            public string Lote { get; set; }
            public long DtVal { get; set; }
        }

        /// <summary>
        /// Column names as written in SQL text. They match the name Init gives each Field.
        /// </summary>
        public class Col
        {
            public const string AI_Agr = "AI_Agr";
            public const string AI_Lan = "AI_Lan";
            public const string Qtd = "Qtd";
            public const string QtdA = "QtdA";
            public const string TpMov = "TpMov";
            public const string QtdBonus = "QtdBonus";
        }

    }
}
