using System;
using System.Data;
using System.Text;
#if(COMPACT_FRAMEWORK)
    using System.Data.SqlServerCe;
#else
    using System.Data.SqlClient;
#endif

namespace QUAVADEX.BD.TBL
{
    public class TBLNegccArtCli : TBLBase
    {
        private const int MAX_COLUMNS = 8;

        public const byte PRECISION = 15;
        public const byte SCALE = 5;

        public const string NAME = "TBL_Negociacoes";
        public const string IX_PK = "PK_TBL_Negociacoes";

        public enum ECol
        {
            AI_Terc,
            AI_Art,
            PVenda,
            DtPVenda,
            Dscnt,
            DtBegDscnt,
            DtEndDscnt,
            DtEndNegcc
        }

        
        public TBLNegccArtCli()
            : base(NAME, MAX_COLUMNS)
        {
        }

        public TBLNegccArtCli(BD_Base db)
            : base(NAME, MAX_COLUMNS)
        {
            Init(db);
        }

		public override void Init(BD_Base db)
		{ 
			m_db = db;
			Field field = null;
			
			field = new Field("AI_Terc", NAME + Col.AI_Terc, SqlDbType.BigInt);
			field.IsPkey = true;
			field.ExtensiveType = string.Format("{0} BIGINT NOT NULL", field.Name); 
			Fields[0] = field;
			
			field = new Field("AI_Art", NAME + Col.AI_Art, SqlDbType.BigInt);
			field.IsPkey = true;
			field.ExtensiveType = string.Format("{0} BIGINT NOT NULL", field.Name); 
			Fields[1] = field;
			
			field = new Field("PVenda", NAME + Col.PVenda, SqlDbType.Decimal);
			field.Precision = PRECISION;
            field.Scale = SCALE;
			field.ExtensiveType = string.Format("{0} DECIMAL({1},{2}) NOT NULL DEFAULT '0'", field.Name, field.Precision, field.Scale); 
			Fields[2] = field;
			
			field = new Field("DtPVenda", NAME + Col.DtPVenda, SqlDbType.BigInt);
			field.IsPkey = true;
			field.ExtensiveType = string.Format("{0} BIGINT NOT NULL DEFAULT '0'", field.Name); 
			Fields[3] = field;

            field = new Field("Dscnt", NAME + Col.Dscnt, SqlDbType.Decimal);
            field.Precision = PRECISION;
            field.Scale = SCALE;
            field.ExtensiveType = string.Format("{0} DECIMAL({1},{2}) NOT NULL DEFAULT '0'", field.Name, field.Precision, field.Scale);
            Fields[4] = field;

            field = new Field("DtBegDscnt", NAME + Col.DtBegDscnt, SqlDbType.BigInt);
			field.ExtensiveType = string.Format("{0} BIGINT NOT NULL DEFAULT '0'", field.Name); 
			Fields[5] = field;

            field = new Field("DtEndDscnt", NAME + Col.DtEndDscnt, SqlDbType.BigInt);
            field.ExtensiveType = string.Format("{0} BIGINT NOT NULL DEFAULT '0'", field.Name);
            Fields[6] = field;

            field = new Field("DtEndNegcc", NAME + Col.DtEndNegcc, SqlDbType.BigInt);
            field.ExtensiveType = string.Format("{0} BIGINT NOT NULL DEFAULT '0'", field.Name);
            Fields[7] = field;
			
			AddParameters();
			ResetFields();
		}

        public override void ResetFields()
        {
            this.AI_Terc = 0;
            this.AI_Art = 0;
            this.PVenda = 0;
            this.DtPVenda = 0;
            this.Dscnt = 0;
            this.DtBegDscnt = 0;
            this.DtEndDscnt = 0;
            this.DtEndNegcc = 0;
        }

        public long AI_Terc
        {
            get { return (long)Fields[0].Value; }
            set { Fields[0].Value = value; }
        }

        public long AI_Art
        {
            get { return (long)Fields[1].Value; }
            set { Fields[1].Value = value; }
        }

        public Decimal PVenda
        {
            get { return (Decimal)Fields[2].Value; }
            set { Fields[2].Value = value; }
        }

        public long DtPVenda
        {
            get { return (long)Fields[3].Value; }
            set { Fields[3].Value = value; }
        }

        public Decimal Dscnt
        {
            get { return (Decimal)Fields[4].Value; }
            set { Fields[4].Value = value; }
        }

        public long DtBegDscnt
        {
            get { return (long)Fields[5].Value; }
            set { Fields[5].Value = value; }
        }

        public long DtEndDscnt
        {
            get { return (long)Fields[6].Value; }
            set { Fields[6].Value = value; }
        }

        public long DtEndNegcc
        {
            get { return (long)Fields[7].Value; }
            set { Fields[7].Value = value; }
        }

		protected override string[] QryFK()
		{
			string[] fk = new string[1 * 2];
			StringBuilder sqlFK = new StringBuilder(30);

            sqlFK.AppendFormat("ALTER TABLE {0} ADD CONSTRAINT {1}{2} FOREIGN KEY({2}) ", NAME, IX_START, Col.AI_Terc);
            sqlFK.AppendFormat("REFERENCES {0} ON DELETE CASCADE ON UPDATE CASCADE;",TBLTerc.NAME);
			
            StringBuilder sqlFK1 = new StringBuilder(30);
            sqlFK1.AppendFormat("ALTER TABLE {0} ADD CONSTRAINT {1}{2} FOREIGN KEY({2}) ", NAME, IX_START, Col.AI_Art);
            sqlFK1.AppendFormat("REFERENCES {0} ON DELETE CASCADE ON UPDATE CASCADE;", TBLArt.NAME);

            fk[0] = sqlFK.ToString();
            fk[1] = sqlFK1.ToString();
			return fk;
		}

		public override bool UpdateDBToVersion(CtrlDbVersion.DB_VERSION V)
		{
            int res = -1;
            string qry = null;

            switch (V)
            {
                case CtrlDbVersion.DB_VERSION.V0:
                    return true;

                case CtrlDbVersion.DB_VERSION.V9:
                    qry = string.Format("ALTER TABLE {0} ALTER COLUMN {1} DECIMAL({2},{3}) NOT NULL;", NAME, Col.Dscnt, TBLNegccArtCli.PRECISION, TBLNegccArtCli.SCALE);
                    res = m_db.ExecNonQuery(qry); 
                    if (res == 0)
                    {
                        qry = string.Format("ALTER TABLE {0} ALTER COLUMN {1} SET DEFAULT '0';", NAME, Col.Dscnt);
                        res = m_db.ExecNonQuery(qry);
                    }
		    	    if(res == 0)
		    	    {
                        qry = string.Format("ALTER TABLE {0} ALTER COLUMN {1} DECIMAL({2},{3}) NOT NULL;", NAME, Col.PVenda, TBLNegccArtCli.PRECISION, TBLNegccArtCli.SCALE);
                        res = m_db.ExecNonQuery(qry);
                    }
		    	    if(res == 0)
		    	    {
                        qry = string.Format("ALTER TABLE {0} ALTER COLUMN {1} SET DEFAULT '0';", NAME, Col.PVenda);
                        res = m_db.ExecNonQuery(qry);
                    }

		    	    if(res != 0)
                    {
			    	    ErrMsg = m_db.ErrMsg;
                    }
                    return (res == 0);

                case CtrlDbVersion.DB_VERSION.V14:
                    qry = "ALTER TABLE TBL_Negociacoes DROP CONSTRAINT PK_TBL_Negociacoes;";
                    res = m_db.ExecNonQuery(qry);
                    if (res == 0)
                    {
                        qry = "ALTER TABLE TBL_Negociacoes ADD CONSTRAINT PK_TBL_Negociacoes PRIMARY KEY (AI_Terc,AI_Art,DtPVenda);";
                        res = m_db.ExecNonQuery(qry);
                    }
                    if (res != 0)
                    {
                        ErrMsg = m_db.ErrMsg;
                    }
                    return (res == 0);

                default:
                    return true;
            }
		}

        public class Record : IRecord
        {
            IDataRecordEx m_r = null;

            public Record(IDataRecordEx r)
            {
                m_r = r;
            }

            public long AI_Terc
            {
                get 
                {
                    object value = m_r[(int)ECol.AI_Terc];
                    return value != DBNull.Value ? Convert.ToInt64(value) : 0;
                }
                set { m_r.SetValue((int)ECol.AI_Terc, value); }
            }

            public long AI_Art
            {
                get 
                {
                    object value = m_r[(int)ECol.AI_Art];
                    return value != DBNull.Value ? Convert.ToInt64(value) : 0;
                }
                set { m_r.SetValue((int)ECol.AI_Art, value); }
            }

            public Decimal PVenda
            {
                get 
                {
                    object value = m_r[(int)ECol.PVenda];
                    return value != DBNull.Value ? Convert.ToDecimal(value) : 0;
                }
                set { m_r.SetValue((int)ECol.PVenda, value); }
            }

            public long DtPVenda
            {
                get 
                {
                    object value = m_r[(int)ECol.DtPVenda];
                    return value != DBNull.Value ? Convert.ToInt64(value) : 0;
                }
                set { m_r.SetValue((int)ECol.DtPVenda, value); }
            }

            public Decimal Dscnt
            {
                get 
                {
                    object value = m_r[(int)ECol.Dscnt];
                    return value != DBNull.Value ? Convert.ToDecimal(value) : 0;
                }
                set { m_r.SetValue((int)ECol.Dscnt, value); }
            }

            public long DtBegDscnt
            {
                get 
                {
                    object value = m_r[(int)ECol.DtBegDscnt];
                    return value != DBNull.Value ? Convert.ToInt64(value) : 0;
                }
                set { m_r.SetValue((int)ECol.DtBegDscnt, value); }
            }

            public long DtEndDscnt
            {
                get 
                {
                    object value = m_r[(int)ECol.DtEndDscnt];
                    return value != DBNull.Value ? Convert.ToInt64(value) : 0;
                }
                set { m_r.SetValue((int)ECol.DtEndDscnt, value); }
            }

            public long DtEndNegcc
            {
                get
                {
                    object value = m_r[(int)ECol.DtEndNegcc];
                    return value != DBNull.Value ? Convert.ToInt64(value) : 0;
                }
                set { m_r.SetValue((int)ECol.DtEndNegcc, value); }
            }
        }

        public class Col
        {
            public const string AI_Terc = "AI_Terc";
            public const string AI_Art = "AI_Art";
            public const string PVenda = "PVenda";
            public const string DtPVenda = "DtPVenda";
            public const string Dscnt = "Dscnt";
            public const string DtBegDscnt = "DtBegDscnt";
            public const string DtEndDscnt = "DtEndDscnt";
            public const string DtEndNegcc = "DtEndNegcc";
        }
    }
}
