/*
 * Describes the stock table TBL_StkAgr and gives typed access to its rows in three ways. Each row
 * holds an article key, a serial number, a lot, a validity value and two quantities. Init builds
 * the seven Field definitions, indexed by ECol, that the base class works from, and the properties
 * of TBLArtAgr read and write the in-memory row through those Fields. Record reads and writes a
 * reader's data record by the same ECol ordinals, trimming and length-checking text, while
 * RecordEx is a plain copy of a Record. The class also builds a cached UPDATE that leaves the
 * quantities alone, declares the foreign key to TBL_Art and migrates older database versions.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data.SqlServerCe;
using System.Data;

namespace QUAVADEX.BD.TBL {
    public class TBLArtAgr : TBLBase {
        #region Nomes usados no SQL escrito à mão
        /// <summary>
        /// Hides the base TableName with this table's name, and FieldNames inherits every column
        /// constant of Col, so hand-written SQL can write FieldNames.Qtd and the like.
        /// </summary>
        public new const string TableName = NAME;
        public class FieldNames : Col { }
        #endregion

        /// <summary>
        /// Passed to the base constructor; matches the seven ECol members, indexes 0 to 6, that
        /// Init fills.
        /// </summary>
        const int MAX_COLUMNS = 7;

        /// <summary>
        /// NrSerie and Lote are created as NVARCHAR of these sizes, and Record's setters reject
        /// longer trimmed values.
        /// </summary>
        public const short MAXLEN_NRSERIE = 25;
        public const short MINLEN_NRSERIE = 8;
        public const short MAXLEN_LOTE = 25;

        /// <summary>
        /// Used both when creating Qtd and in the version 9 migration; DECIMAL(15,5) allows 10
        /// digits before the point and 5 after.
        /// </summary>
        public const byte PRECISION = 15;
        public const byte SCALE = 5;

        public const string NAME = "TBL_StkAgr"; // TABLE NAME

        /// <summary>
        /// Evaluates to "PK_TBL_StkAgr".
        /// </summary>
        public const string IX_PK = "PK_" + NAME;
        public const string IX_AI_Art = "IX_AI_Art";

        // COLUMN NAME
        public class Col {
            public const string AI_Agr = "AI_Agr";
            public const string AI_Art = "AI_Art";
            public const string NrSerie = "NrSerie";
            public const string Lote = "Lote";
            public const string DtVal = "DtVal";
            public const string Qtd = "Qtd";
            public const string QtdLog = "QtdLog";
        }

        /// <summary>
        /// These values are the ordinals used for Fields here and for the columns read by Record,
        /// so the member order must follow the column order; reordering them would make every
        /// accessor read another column.
        /// </summary>
        public enum ECol : int {
            AI_Agr,
            AI_Art,
            NrSerie,
            Lote,
            DtVal,
            Qtd,
            QtdLog,
        }

        /// <summary>
        /// Erros dos métodos desta classe custumizados;
        /// </summary>
        public enum ERR : short {
            MAXLEN_NRSERIE,
            MINLEN_NRSERIE,
            MAXLEN_LOTE,
        }

        /// <summary>
        /// Devolve a mensagem de erro correspondente ao erro
        /// </summary>
        /// <param name="code">Erro</param>
        /// <returns>string de erro</returns>
        public static string ERR_MSG(ERR code) {
            // Any code not matched, such as a short cast to ERR outside the three members, falls
            // through to the ArgumentException below.
            switch( code ) {
                case ERR.MAXLEN_NRSERIE: return "O tamanho máximo de número de série é " + MAXLEN_NRSERIE;
                case ERR.MAXLEN_LOTE: return "O tamanho máximo de lote é " + MAXLEN_LOTE;
                case ERR.MINLEN_NRSERIE: return "O tamanho mínimo de número de série é " + MINLEN_NRSERIE;
                default: break;
            }
            throw new ArgumentException("Código de erro indefinido.");
        }

        //============================================================
        // Construtores
        //============================================================

        /// <summary>
        /// Contrutor desta classe sem inicialização para a ligação à BD, 
        /// necessária para chamar alguns dos métodos.
        /// </summary>
        public TBLArtAgr()
            : base(NAME, MAX_COLUMNS) {
        }

        /// <summary>
        /// Construtor desta classe.
        /// Inicializado a conexão à BD.
        /// </summary>
        /// <param name="db">Conexão aberta para a BD.</param>
        public TBLArtAgr(BD.BD_Base db)
            : base(NAME, MAX_COLUMNS) {
            // The parameterless constructor skips this call, so on such instances Init must run
            // before the field properties are used.
            Init(db);
        }

        //============================================================
        // Tabela em si, nome das colunas, para usar com o [ ]
        //============================================================

        /// <summary>
        /// Iniciliza lista de campos, não devia ser necessário chamarpois o construtor chama-o.
        /// </summary>
        /// <param name="db">Conexão aberta para a BD.</param>
        public override void Init(BD_Base db) {
            // Kept for UpdateWithoutQtd and UpdateDBToVersion, which run their statements through
            // it.
            m_db = db;
            Field f;

            // AI_Agr
            f = new Field(Col.AI_Agr, "TBL_StkAgrAI_Agr", SqlDbType.BigInt);
            // Being the key is what puts AI_Agr into the WHERE clause built by
            // QryUpdateWithoutQtd.
            f.IsPkey = true;
            f.ExtensiveType = String.Format("{0} BIGINT NOT NULL", f.Name);
            Fields[(int)ECol.AI_Agr] = f;

            // AI_Art
            f = new Field(Col.AI_Art, "TBL_StkAgrAI_Art", SqlDbType.BigInt);
            f.IsIdx = true;
            f.ExtensiveType = String.Format("{0} BIGINT NOT NULL", f.Name);
            Fields[(int)ECol.AI_Art] = f;

            // NrSerie
            f = new Field(Col.NrSerie, "TBL_StkAgrNrSerie", SqlDbType.NVarChar);
            f.Size = MAXLEN_NRSERIE;
            f.ExtensiveType = String.Format("{0} NVARCHAR({1})", f.Name, f.Size);
            Fields[(int)ECol.NrSerie] = f;

            // Lote
            f = new Field(Col.Lote, "TBL_StkAgrLote", SqlDbType.NVarChar);
            f.Size = MAXLEN_LOTE;
            f.ExtensiveType = String.Format("{0} NVARCHAR({1})", f.Name, f.Size);
            Fields[(int)ECol.Lote] = f;

            // DtVal
            f = new Field(Col.DtVal, "TBL_StkAgrDtVal", SqlDbType.BigInt);
            // Existing and new rows get 0 when no value is given.
            f.ExtensiveType = String.Format("{0} BIGINT NOT NULL DEFAULT '0'", f.Name);
            Fields[(int)ECol.DtVal] = f;

            // Qtd
            f = new Field(Col.Qtd, "TBL_StkAgrQtd", SqlDbType.Decimal);
            f.Precision = TBLArtAgr.PRECISION;
            f.Scale = TBLArtAgr.SCALE;
            // With PRECISION 15 and SCALE 5 this yields "Qtd DECIMAL(15,5) NOT NULL DEFAULT '0'".
            f.ExtensiveType = String.Format("{0} DECIMAL({1},{2}) NOT NULL DEFAULT '0'", f.Name, f.Precision, f.Scale);
            Fields[(int)ECol.Qtd] = f;

            // QtdLog
            f = new Field(Col.QtdLog, "TBL_StkAgrQtdLog", SqlDbType.BigInt);
            f.ExtensiveType = String.Format("{0} BIGINT NOT NULL", f.Name);
            Fields[(int)ECol.QtdLog] = f;

            // Parameters are built only after all seven Fields exist, and ResetFields then gives
            // each Value a type that the typed getters can unbox.
            AddParameters();
            ResetFields();
        }

        //============================================================
        // Acesso ao registo em memoria
        //============================================================
        public override void ResetFields() {
            // Values go through the typed setters, so each Value holds a boxed long, string or
            // decimal; Qtd = 0 stores a decimal zero, not an int.
            AI_Agr = 0;
            AI_Art = 0;
            NrSerie = "";
            Lote = "";
            DtVal = 0;
            Qtd = 0;
            QtdLog = 0;
        }

        //============================================================
        // Propriedades dos Campos
        //============================================================
        public long AI_Agr {
            // The unboxing cast needs Value to hold exactly a long; a value of another type stored
            // there by other code throws InvalidCastException.
            get { return (long)Fields[(int)ECol.AI_Agr].Value; }
            set { Fields[(int)ECol.AI_Agr].Value = value; }
        }
        public long AI_Art {
            get { return (long)Fields[(int)ECol.AI_Art].Value; }
            set { Fields[(int)ECol.AI_Art].Value = value; }
        }
        public string NrSerie {
            get { return (string)Fields[(int)ECol.NrSerie].Value; }
            set { Fields[(int)ECol.NrSerie].Value = value; }
        }
        public string Lote {
            get { return (string)Fields[(int)ECol.Lote].Value; }
            set { Fields[(int)ECol.Lote].Value = value; }
        }
        public long DtVal {
            get { return (long)Fields[(int)ECol.DtVal].Value; }
            set { Fields[(int)ECol.DtVal].Value = value; }
        }
        public decimal Qtd {
            get { return (decimal)Fields[(int)ECol.Qtd].Value; }
            set { Fields[(int)ECol.Qtd].Value = value; }
        }
        public long QtdLog {
            get { return (long)Fields[(int)ECol.QtdLog].Value; }
            set { Fields[(int)ECol.QtdLog].Value = value; }
        }

        //============================================================
        // Classe para um registo, usada com os Adapter
        //============================================================
        /// <summary>
        /// Linha (registo) desta BD, para ser usado com os Adapter.
        /// Tb se pode usar os membros desta classe sem uso dos Adapter para ler colunas (campos)
        /// </summary>
        public class RecordEx {
            /// <summary>
            /// Plain fields detached from any reader; the text fields start as empty strings.
            /// </summary>
            public long AI_Agr;
            public long AI_Art;

            // string
            public string NrSerie = String.Empty;
            public string Lote = String.Empty;

            public long DtVal;
            public decimal Qtd;
            public long QtdLog;

            /// <summary>
            /// Copies each column through Record's getters, so database nulls arrive as 0 or empty
            /// strings.
            /// </summary>
            public RecordEx(Record r) {
                this.AI_Agr = r.AI_Agr;
                this.AI_Art = r.AI_Art;
                this.NrSerie = r.NrSerie;
                this.Lote = r.Lote;
                this.DtVal = r.DtVal;
                this.Qtd = r.Qtd;
                this.QtdLog = r.QtdLog;
            }

            public RecordEx() {
            }

            /// <summary>
            /// Writes back through Record's setters, so NrSerie and Lote are trimmed here and throw
            /// ArgumentOutOfRangeException when still longer than their limits.
            /// </summary>
            public void GetData(Record r) {
                r.AI_Agr = this.AI_Agr;
                r.AI_Art = this.AI_Art;
                r.NrSerie = this.NrSerie;
                r.Lote = this.Lote;
                r.DtVal = this.DtVal;
                r.Qtd = this.Qtd;
                r.QtdLog = this.QtdLog;
            }

        }

        //============================================================
        // Classe para um registo, usada com codigos
        // Salvaguarda contra altereçao da BD por mudança da ordem das colunas
        //============================================================
        /// <summary>
        /// Linha (registo) desta BD, para ser usado diretamente no codigo não pelos Adapter.
        /// Leitura e gravação no DataRecord do Reader
        /// </summary>
        public class Record : IRecord {
            /// <summary>
            /// Every accessor goes to this record by ECol ordinal, not by column name.
            /// </summary>
            IDataRecordEx m_r;

            public Record(IDataRecordEx r) {
                m_r = r;
            }

            public long AI_Agr {
                get {
                    object o = m_r[(int)(ECol.AI_Agr)];
                    // DBNull reads as 0; Convert.ToInt64 accepts other numeric column types where
                    // a direct unboxing cast would throw.
                    return o == DBNull.Value ? 0 : Convert.ToInt64(o);
                }
                set { m_r.SetValue((int)ECol.AI_Agr, value); }
            }
            public long AI_Art {
                get {
                    object o = m_r[(int)(ECol.AI_Art)];
                    return o == DBNull.Value ? 0 : Convert.ToInt64(o);
                }
                set { m_r.SetValue((int)ECol.AI_Art, value); }
            }
            public string NrSerie {
                get {
                    object o = m_r[(int)(ECol.NrSerie)];
                    // DBNull reads as an empty string, so a caller cannot tell a null column from
                    // an empty one.
                    return o == DBNull.Value ? String.Empty : Convert.ToString(o);
                }
                set {
                    // Trims before the check, so "  ABC  " is stored as "ABC" and surrounding
                    // spaces do not count toward the 25-character limit; null passes to SetValue
                    // unchanged.
                    if( value != null ) {
                        value = value.Trim();
                    }
                    // A trimmed value of 26 characters throws here, before anything is written to
                    // the record.
                    if( !String.IsNullOrEmpty(value) && value.Length > MAXLEN_NRSERIE ) {
                        throw new ArgumentOutOfRangeException(ERR_MSG(ERR.MAXLEN_NRSERIE));
                    }
                    m_r.SetValue((int)ECol.NrSerie, value);
                }
            }
            public string Lote {
                get {
                    object o = m_r[(int)(ECol.Lote)];
                    return o == DBNull.Value ? String.Empty : Convert.ToString(o);
                }
                set {
                    if( value != null ) {
                        value = value.Trim();
                    }
                    // Same rule as NrSerie, with the 25-character MAXLEN_LOTE limit.
                    if( !String.IsNullOrEmpty(value) && value.Length > MAXLEN_LOTE ) {
                        throw new ArgumentOutOfRangeException(ERR_MSG(ERR.MAXLEN_LOTE));
                    }
                    m_r.SetValue((int)ECol.Lote, value);
                }
            }
            public long DtVal {
                get {
                    object o = m_r[(int)(ECol.DtVal)];
                    return o == DBNull.Value ? 0 : Convert.ToInt64(o);
                }
                set { m_r.SetValue((int)ECol.DtVal, value); }
            }
            public decimal Qtd {
                get {
                    object o = m_r[(int)(ECol.Qtd)];
                    // DBNull reads as decimal zero; other numeric types are converted by
                    // Convert.ToDecimal.
                    return o == DBNull.Value ? 0 : Convert.ToDecimal(o);
                }
                set { m_r.SetValue((int)ECol.Qtd, value); }
            }
            public long QtdLog {
                get {
                    object o = m_r[(int)(ECol.QtdLog)];
                    return o == DBNull.Value ? 0 : Convert.ToInt64(o);
                }
                set { m_r.SetValue((int)ECol.QtdLog, value); }
            }
        }

        public int UpdateWithoutQtd() {
            // Runs the statement from QryUpdateWithoutQtd and returns ExecNonQuery's result; the
            // statement never names Qtd or QtdLog, so the stored quantities stay as they are.
            return this.m_db.ExecNonQuery(QryUpdateWithoutQtd());
        }

        /// <summary>
        /// Holds the built statement after the first call.
        /// </summary>
        private string m_QryUpdateWithoutQtd = null;
        public string QryUpdateWithoutQtd() {
            // After the first build the cached text is returned and Fields are not read again, so
            // later changes to Fields are not reflected.
            if( !String.IsNullOrEmpty(m_QryUpdateWithoutQtd) ) {
                return m_QryUpdateWithoutQtd;
            }
            StringBuilder sbWhere = new StringBuilder(20);
            StringBuilder sbUpdate = new StringBuilder(30);
            foreach( Field f in Fields ) {
                // desprezar qtd e qtdlog
                if( f.Name == Col.Qtd || f.Name == Col.QtdLog ) {
                    continue;
                }

                // Key fields go to WHERE joined by AND, the rest to SET joined by commas; Init
                // marks only AI_Agr as IsPkey, so unless another field reports IsAI this gives
                // UPDATE TBL_StkAgr SET AI_Art=..,NrSerie=..,Lote=..,DtVal=.. WHERE AI_Agr=..,
                // each .. being that field's PName.
                if( f.IsPkey || f.IsAI ) {
                    if( sbWhere.Length > 0 ) {
                        sbWhere.Append(" AND ");
                    }
                    sbWhere.AppendFormat("{0}={1}", f.Name, f.PName);
                } else {
                    if( sbUpdate.Length > 0 ) {
                        sbUpdate.Append(",");
                    }
                    sbUpdate.AppendFormat("{0}={1}", f.Name, f.PName);
                }
            }

            // UPDATE {0} SET {1} WHERE {2};
            return m_QryUpdateWithoutQtd = String.Format("UPDATE {0} SET {1} WHERE {2};", NAME, sbUpdate.ToString(), sbWhere);
        }

        /// <summary>
        /// QRY FK que ficaram incorporadas com o autoplay
        /// </summary>
        /// <returns></returns>
        protected override string[] QryFK() {
            // Returns one statement adding FK_AI_Art from AI_Art to the primary key of TBL_Art;
            // with the cascades, deleting or rekeying an article deletes or updates its rows here.
            List<string> res = new List<string>();

            // FK_AI_Art
            StringBuilder select = new StringBuilder(30);
            select.AppendFormat("ALTER TABLE {0} ADD CONSTRAINT FK_{1} FOREIGN KEY({1}) ", NAME, Col.AI_Art);
            select.AppendFormat("REFERENCES {0} ON DELETE CASCADE ON UPDATE CASCADE;", "TBL_Art");
            res.Add(select.ToString());

            return res.ToArray();
        }

        public override bool UpdateDBToVersion(CtrlDbVersion.DB_VERSION V) {
            string strSql = null;
            int res = -1;
            switch( V ) {
                // Version zero needs no change here.
                case CtrlDbVersion.DB_VERSION.V0:
                    /// Inicializações dos valores, a versão zero da estrutura da BD não precisa de atualizações,
                    /// pois ela é que cria toda a estrutura na versão 1
                    return true;
                case CtrlDbVersion.DB_VERSION.V9:
                    // Sets Qtd to DECIMAL(15,5) NOT NULL; ExecNonQuery returning 0 is treated as
                    // success throughout this method.
                    strSql = String.Format("ALTER TABLE {0} ALTER COLUMN {1} DECIMAL({2},{3}) NOT NULL;", NAME, Col.Qtd, PRECISION, SCALE);
                    res = this.m_db.ExecNonQuery(strSql);
                    // The default is set only when the type change succeeded, so a failure of
                    // either statement leaves res non-zero.
                    if( res == 0 ) {
                        strSql = String.Format("ALTER TABLE {0} ALTER COLUMN {1} SET DEFAULT '0';", NAME, Col.Qtd);
                        res = this.m_db.ExecNonQuery(strSql);
                    }
                    // On failure the connection's error message is copied to ErrMsg for the
                    // caller.
                    if( res != 0 ) {
                        this.ErrMsg = this.m_db.ErrMsg;
                    }
                    return res == 0;
                case CtrlDbVersion.DB_VERSION.V18:
                    // The DEFAULT gives rows already in the table a value, which lets a NOT NULL
                    // column be added to a table that has data.
                    strSql = String.Format("ALTER TABLE {0} ADD COLUMN {1} BIGINT NOT NULL DEFAULT '0';", NAME, Col.QtdLog);
                    res = this.m_db.ExecNonQuery(strSql);
                    if( res != 0 ) {
                        this.ErrMsg = this.m_db.ErrMsg;
                    }
                    return res == 0;
                // Any other version needs no change to this table and reports success.
                default:
                    /// Espaço para colocar o codigo de migração para as BDs de nivel inferior a esta classe,
                    /// não é necessário nas BDs de nivel mais recente que esta calsse ... a BD é totalmente recriada
                    return true;
            }
        }
    }
}
