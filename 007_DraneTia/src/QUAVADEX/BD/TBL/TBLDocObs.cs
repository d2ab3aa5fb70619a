using System;
using System.Collections.Generic;
using QUAVADEX.BD;
using System.Data;
using System.Data.SqlServerCe;
using QUAVADEX.Util;
using System.Data.Common;

namespace QUAVADEX.BD.TBL
{
    /// <summary>
    /// Tabela para observações dos documentos do make2move
    /// </summary>
    public class TBLDocObs : TBLBase
    {
        #region Nomes usados no SQL escrito à mão
        public const string m_Table = NAME;
        public class Fld : Col { }
        /// <summary> Tabela dona da observação (coluna Tabela), como TBLCDU.CDU_TipoTab </summary>
        public enum ETabela : short { Doc = 1, TBLDocLan = 2, DocLanAgr = 3 }
        public enum EnTabela : short { Doc = 1, TBLDocLan = 2, DocLanAgr = 3 }
        /// <summary> Tipo de linha (coluna TpLin), como TPLinha </summary>
        public enum ETpLin : short { Observacao = TPLinha.OBS, Acessorio = TPLinha.CDU }
        public enum EnTpLin : short { Observacao = TPLinha.OBS, Acessorio = TPLinha.CDU }
        public static class TIPODOCOBS
        {
            public const short HEADER = (short)ETabela.Doc;
            public const short LINHA = (short)ETabela.TBLDocLan;
            public const short AGREGADO = (short)ETabela.DocLanAgr;
        }
        #endregion

        #region CONSTANTES

        /// <summary>
        /// Must equal the number of ECol entries, because Init writes one field per ECol index.
        /// </summary>
        private const int MAX_COLUMNS = 5;
        public const short MAXLEN_OBS = 1000;

        /// <summary>
        /// Precisão para campos do tipo Double.
        /// </summary>
        public const byte PRECISION = 9;

        /// <summary>
        /// Escala para campos do tipo Double.
        /// </summary>
        public const byte SCALE = 3;

        /// <summary>
        /// Nome da tabela.
        /// </summary>
        public const String NAME = "TBL_DocObs";

        /// <summary>
        /// Chave primária.
        /// </summary>
        public const String IX_PK = "PK_TBL_DocObs";

        #endregion

        #region Registos

        /// <summary>
        /// Wraps a live data record; only the IDataRecordEx constructor gives the properties a
        /// backing row. After the parameterless constructor m_r is never set, so its own property
        /// assignments would fail.
        /// </summary>
        public class Record : IRecord
        {
            /// <summary>
            /// Objecto para o registo actual.
            /// </summary>
            private IDataRecordEx m_r;

            /// <summary>
            /// Construtor.
            /// </summary>
            /// <param name="r">Dados actuais.</param>
            public Record(IDataRecordEx r)
            {
                m_r = r;
            }

            /// <summary>
            /// Constructor.
            /// </summary>
            public Record()
            {
                Tabela = 0;
                AIRec = 0;
                TpLin = 0;
                Linha = 0;
                Observ = String.Empty;
            }

            #region Propriedades

            /// <summary>
            /// Campo do Tipo SMALLINT NOT NULL DEFAULT '0'.
            /// Tipo de Tabela destino dos documentos ETransação do M2M (55=ETransação, 61=EFacturação)
            /// </summary>
            public Int16 Tabela
            {
                get
                {
                    // The column is read by ECol ordinal, so the record must follow the ECol
                    // column order. NULL is returned as 0 to match the column default.
                    object o = m_r[(int)TBLDocObs.ECol.Tabela];
                    if (o != DBNull.Value) return Convert.ToInt16(o);
                    return 0;
                }
                set
                {
                    m_r.SetValue((int)TBLDocObs.ECol.Tabela, value);
                }
            }
            /// <summary>
            /// Campo do Tipo BIGINT NOT NULL DEFAULT '0'.
            /// AIRec do documento ETransação (M2MEtransaccoes.ETSerie)
            /// </summary>
            public Int64 AIRec
            {
                get
                {
                    object o = m_r[(int)TBLDocObs.ECol.AIRec];
                    if (o != DBNull.Value) return Convert.ToInt64(o);
                    return 0;
                }
                set
                {
                    m_r.SetValue((int)TBLDocObs.ECol.AIRec, value);
                }
            }
            /// <summary>
            /// Campo do Tipo TINYINT NOT NULL DEFAULT '0'.
            /// Tipo de linha da observação (0-Observação no fim da lista, 1-Campo Definido pelo Utilizador)
            /// </summary>
            public byte TpLin
            {
                get
                {
                    object o = m_r[(int)TBLDocObs.ECol.TpLin];
                    if (o != DBNull.Value) return Convert.ToByte(o);
                    return 0;
                }
                set
                {
                    m_r.SetValue((int)TBLDocObs.ECol.TpLin, value);
                }
            }
            /// <summary>
            /// Campo do Tipo SMALLINT NOT NULL DEFAULT '0'.
            /// Linha da tabela (ETSerie ou EFSerie conforme a tabela destino)
            /// </summary>
            public Int16 Linha
            {
                get
                {
                    object o = m_r[(int)TBLDocObs.ECol.Linha];
                    if (o != DBNull.Value) return Convert.ToInt16(o);
                    return 0;
                }
                set
                {
                    m_r.SetValue((int)TBLDocObs.ECol.Linha, value);
                }
            }
            /// <summary>
            /// Campo do Tipo NVARCHAR(1000) NULL.
            /// Texto da observacao ou label do Campo Definido pelo Utilizador
            /// </summary>
            public String Observ
            {
                get
                {
                    // NULL is returned as an empty string, matching what the parameterless
                    // constructor sets.
                    object o = m_r[(int)TBLDocObs.ECol.Observ];
                    if (o != DBNull.Value) return Convert.ToString(o);
                    return String.Empty;
                }
                set
                {
                    m_r.SetValue((int)TBLDocObs.ECol.Observ, value);
                }
            }

            #endregion
        }

        /// <summary>
        /// Detached copy of a row, filled by Get and passed to Insert. Label is kept only in
        /// memory.
        /// </summary>
        public class RecordEx
        {
            private Int16 tabela;
            private Int64 airec;
            private byte tpLin;
            private Int16 linha;
            private String obs;

            public RecordEx()
            {
                Tabela = 0;
                AIRec = 0L;
                tpLin = 0;
                Linha = 0;
                Obs = String.Empty;
            }

            #region Propriedades

            /// <summary>
            /// Campo do Tipo SMALLINT NOT NULL DEFAULT '0'.
            /// Tipo de Tabela destino dos documentos ETransação do M2M (55 ou 61)
            /// </summary>
            public Int16 Tabela
            {
                get { return this.tabela; }
                set { this.tabela = value; }
            }
            /// <summary>
            /// Campo do Tipo BIGINT NOT NULL DEFAULT '0'.
            /// AIRec do documento ETransação (M2MEtransaccoes.ETSerie)
            /// </summary>
            public Int64 AIRec
            {
                get { return this.airec; }
                set { this.airec = value; }
            }
            /// <summary>
            /// Campo do Tipo TINYINT NOT NULL DEFAULT '0'.
            /// Tipo de linha da observação (0-Observação no fim da lista, 1-Campo Definido pelo Utilizador)
            /// </summary>
            public byte TpLin
            {
                get { return this.tpLin; }
                set { this.tpLin = value; }
            }
            /// <summary>
            /// Campo do Tipo SMALLINT NOT NULL DEFAULT '0'.
            /// Linha da tabela (ETSerie ou EFSerie conforme a tabela destino)
            /// </summary>
            public Int16 Linha
            {
                get { return this.linha; }
                set { this.linha = value; }
            }
            /// <summary>
            /// Campo do Tipo NVARCHAR(1000) NULL.
            /// Texto da observacao ou label do Campo Definido pelo Utilizador
            /// </summary>
            public String Obs
            {
                get { return this.obs; }
                set { this.obs = value; }
            }

            /// <summary>
            /// Label do Campo Definidos Pelo Utilizador (NÃO GUARDADO NA BD!!!)
            /// </summary>
            public String Label { get; set; }

            #endregion
        }
        #endregion

        #region Nome dos Campos

        public class Col
        {
            public const String Tabela = "Tabela";
            public const String AIRec = "AIRec";
            public const String TpLin = "TpLin";
            public const String Linha = "Linha";
            public const String Observ = "Observ";
        }

        /// <summary>
        /// Colunas da tabela
        /// </summary>
        public enum ECol
        {
            /// <summary>
            /// The ordinals double as indexes into Fields and into the reader in Get, so values
            /// must stay 0-based and in table column order.
            /// </summary>
            Tabela = 0,
            AIRec = 1,
            TpLin = 2,
            Linha = 3,
            Observ = 4
        }

        #endregion

        #region Códigos de Erro

        public enum ERR : short
        {
            MAXLEN_OBS=0 // Tamanho máximo para o campo Observ
        }

        /// <summary>
        /// Texto de erros.
        /// </summary>
        /// <param name="code">Código do erro.</param>
        /// <returns>Texto do erro.</returns>
        public static String ERR_MSG(ERR code)
        {
            switch (code)
            {
                case ERR.MAXLEN_OBS:
                    // The limit is taken from MAXLEN_OBS so the message stays in step with the
                    // column size.
                    return "O tamanho máximo da observação é " + TBLDocObs.MAXLEN_OBS;
                default:
                    // Any code added to ERR needs its own case here, or asking for its message
                    // throws.
                    throw new ArgumentException("Código de erro indefinido.");
            }
        }

      
        #endregion

        #region Tipo de Linha
        /// <summary>
        /// Stored in the TpLin column; part of the key, so one document line can hold both an
        /// observation and a CDU label.
        /// </summary>
        public enum TPLinha : byte    
        {
            OBS = 0,  // Observação 
            CDU = 1  // Campos Definidos Pelo Utilizador
        }
            #endregion

        private SqlCeConnection m_connection;

        public TBLDocObs()
            : base(NAME, MAX_COLUMNS)
        {
        }

        public TBLDocObs(BD_Base db)
            : base(NAME, MAX_COLUMNS)
        {
            Init(db);
        }

        public SqlCeConnection Connection
        {
            get
            {
                return this.m_connection;
            }
            set
            {
                this.m_connection = value;
            }
        }

        /// <summary>
        /// Upserts one record keyed by Tabela, AIRec, TpLin and Linha. Returns -1 when no
        /// connection is set, otherwise the affected row count from the INSERT or UPDATE. Opens the
        /// connection when needed and leaves it open for the caller to close.
        /// </summary>
        public int Insert(RecordEx rec)
        {
            if (m_connection == null)
            {
                return -1;
            }

            if(m_connection.State != ConnectionState.Open)
            {
                m_connection.Open();
            }

            SqlCeCommand cmd = new SqlCeCommand(String.Format("SELECT COUNT(*) FROM {0} WHERE {1}=@Tabela AND {2}=@AIRec AND {3}=@TpLin AND {4}=@Linha;",
                                                                NAME, Col.Tabela, Col.AIRec, Col.TpLin, Col.Linha),
                                                                m_connection);
            cmd.Parameters.AddWithValue("@Tabela", rec.Tabela);
            cmd.Parameters.AddWithValue("@AIRec", rec.AIRec);
            cmd.Parameters.AddWithValue("@TpLin", rec.TpLin);
            cmd.Parameters.AddWithValue("@Linha", rec.Linha);
            // The count is read through Convert.ToUInt16, so a count above 65535 throws
            // OverflowException; the four key columns form the primary key, so a match gives 1 and
            // a miss gives 0.
            int rows = Convert.ToUInt16(cmd.ExecuteScalar());

            // An existing key is routed to Update, which rewrites only Observ; the four key
            // columns never change on a repeat insert, so calling Insert twice with the same key
            // gives one row holding the last text.
            if (rows > 0)
            {
                return this.Update(rec);
            }

            // The SELECT parameters are cleared and added again together with @Observ, so the same
            // command object can be reused for the INSERT without carrying duplicate names.
            cmd.Parameters.Clear();
            cmd.Parameters.AddWithValue("@Tabela", rec.Tabela);
            cmd.Parameters.AddWithValue("@AIRec", rec.AIRec);
            cmd.Parameters.AddWithValue("@TpLin", rec.TpLin);
            cmd.Parameters.AddWithValue("@Linha", rec.Linha);
            cmd.Parameters.AddWithValue("@Observ", rec.Obs);
            cmd.Connection = m_connection;

            cmd.CommandText = String.Format("INSERT INTO {0} ({1},{2},{3},{4},{5}) VALUES(@Tabela,@AIRec,@TpLin,@Linha,@Observ);", NAME, Col.Tabela, Col.AIRec, Col.TpLin, Col.Linha,Col.Observ);

            return cmd.ExecuteNonQuery();
        }

        /// <summary>
        /// Rewrites only the Observ text of the row with the given key; returns 0 when no row
        /// matches and -1 when no connection is set.
        /// </summary>
        private int Update(RecordEx rec)
        {
            if (m_connection == null)
            {
                return -1;
            }

            if (m_connection.State != ConnectionState.Open)
            {
                m_connection.Open();
            }

            SqlCeCommand cmd = new SqlCeCommand();

            cmd.Parameters.AddWithValue("@Tabela",rec.Tabela);
            cmd.Parameters.AddWithValue("@AIRec",rec.AIRec);
            cmd.Parameters.AddWithValue("@TpLin", rec.TpLin);
            cmd.Parameters.AddWithValue("@Linha",rec.Linha);
            cmd.Parameters.AddWithValue("@Observ", rec.Obs);

            cmd.CommandText = String.Format("UPDATE {0} SET {1}=@Observ WHERE {2}=@Tabela AND {3}=@AIRec AND {4}=@TpLin AND {5}=@Linha;"
                    , NAME, Col.Observ, Col.Tabela, Col.AIRec, Col.TpLin, Col.Linha);
            cmd.Connection = m_connection;

            return cmd.ExecuteNonQuery();
        }
        

        #region Métodos

        /// <summary>
        /// Builds the five fields in ECol order; the four flagged IsPkey form the composite key
        /// PK_TBL_DocObs, and Observ is the only nullable column, limited to MAXLEN_OBS characters.
        /// </summary>
        public override void Init(BD_Base db)
        {
            this.m_db = db;

            // Preenche array de colunas.
            Field f = new Field(Col.Tabela, "TBL_DocObsTabela", SqlDbType.SmallInt);
            f.IsPkey = true;
            f.ExtensiveType = String.Format("{0} SMALLINT NOT NULL DEFAULT '0'", f.Name);
            this.Fields[(int)ECol.Tabela] = f;

            f = new Field(Col.AIRec, "TBL_DocObsAIRec", SqlDbType.BigInt);
            f.IsPkey = true;
            f.ExtensiveType = String.Format("{0} BIGINT NOT NULL DEFAULT '0'", f.Name);
            this.Fields[(int)ECol.AIRec] = f;

            f = new Field(Col.TpLin, "TBL_DocObsTpLin", SqlDbType.TinyInt);
            f.IsPkey = true;
            f.ExtensiveType = String.Format("{0} TINYINT NOT NULL DEFAULT '0'", f.Name, MAXLEN_OBS);
            this.Fields[(int)ECol.TpLin] = f;

            f = new Field(Col.Linha, "TBL_DocObsLinha", SqlDbType.SmallInt);
            f.IsPkey = true;
            f.ExtensiveType = String.Format("{0} SMALLINT NOT NULL DEFAULT '0'", f.Name);
            this.Fields[(int)ECol.Linha] = f;

            f = new Field(Col.Observ, "TBL_DocObsObserv", SqlDbType.NVarChar);
            // The length comes from MAXLEN_OBS, so changing that constant changes the column size
            // only for tables created afterwards.
            f.ExtensiveType = String.Format("{0} NVARCHAR({1}) NULL ", f.Name, MAXLEN_OBS);
            this.Fields[(int)ECol.Observ] = f;
            
            this.AddParameters();
            this.ResetFields();
        }

        public override void ResetFields()
        {
            this.Tabela = 0;
            this.AIRec = 0;
            this.TpLin = 0;
            this.Linha = 0;
            this.Observ = String.Empty;
        }

        #endregion

        #region Propriedades
        /// <summary>
        /// Values are unboxed with a direct cast, so each must be set with the exact type (Int16
        /// here); ResetFields sets them after Init, so it must run before any read.
        /// </summary>
        public Int16 Tabela
        {
            get { return (Int16)Fields[(int)ECol.Tabela].Value; }
            set { Fields[(int)ECol.Tabela].Value = value; }
        }

        public Int64 AIRec
        {
            get { return (Int64)this.Fields[(int)ECol.AIRec].Value; }
            set { this.Fields[(int)ECol.AIRec].Value = value; }
        }

        public byte TpLin
        {
            get { return (byte)this.Fields[(int)ECol.TpLin].Value; }
            set { this.Fields[(int)ECol.TpLin].Value = value; }
        }

        public Int16 Linha
        {
            get { return (Int16)this.Fields[(int)ECol.Linha].Value; }
            set { this.Fields[(int)ECol.Linha].Value = value; }
        }

        public String Observ
        {
            get { return (String)this.Fields[(int)ECol.Observ].Value; }
            set { this.Fields[(int)ECol.Observ].Value = value; }
        }

        #endregion

        #region Actualiza Nova Versão BD

        /// <summary>
        /// Only the V4 step creates the table; any other version needs nothing from this table and
        /// reports success. On failure the database error text is copied to ErrMsg.
        /// </summary>
        public override bool UpdateDBToVersion(CtrlDbVersion.DB_VERSION V)
        {
            int rV = -1;
            switch (V)
            {
                case CtrlDbVersion.DB_VERSION.V0:
                    return true;
                case CtrlDbVersion.DB_VERSION.V4:
                    rV = CreateTable() ? 0 : -1;
                    if (rV != 0) ErrMsg = m_db.ErrMsg;
                    return rV == 0;
                default:
                    return true;
            }
        }

        #endregion Actualiza Nova Versão BD



        /// <summary>
        /// Devolve a lista das observações de um documento de venda a Dinheiro (Sistema Recibos) e Sistema 3.02.008.09 e superior
        /// </summary>
        /// <param name="cDU_TipoTab">Tipo de Tabela do Make2Move</param>
        /// <param name="p">AIREff do documento de venda</param>
        /// <returns>Lista de Observações</returns>
        public static List<RecordEx> Get(Int16 cDU_TipoTab,Int64 p)
        {
            List<RecordEx> lista = new List<RecordEx>();
            TBLDocObs.RecordEx rec = null;
            // A new connection is opened on the database file path for each call and closed when
            // the using block ends, independent of the Connection property used by Insert and
            // Update.
            using (SqlCeConnection con = new SqlCeConnection(String.Format("Data source = {0};", PDARegistry.DBPathFull)))
            {
                con.Open();
                
                // SELECT * is read by ECol ordinal below, so the table column order must match
                // ECol (Tabela=0 … Observ=4) as laid out in Init.
                SqlCeCommand cmd = new SqlCeCommand(String.Format("SELECT * FROM {0} WHERE {1}=@Tabela AND {2}=@AIRec",TBLDocObs.NAME,TBLDocObs.Col.Tabela, TBLDocObs.Col.AIRec), con);
                cmd.Parameters.AddWithValue("@Tabela", cDU_TipoTab);
                cmd.Parameters.AddWithValue("@AIRec", p);
                SqlCeDataReader d = cmd.ExecuteReader();
                while (d.Read())
                {
                    rec = new RecordEx();

                    // Read through UInt16 before the cast, so a negative Tabela stored in the
                    // table throws OverflowException here rather than coming back negative.
                    rec.Tabela = (Int16)Convert.ToUInt16(d[(int)TBLDocObs.ECol.Tabela]);
                    rec.AIRec = Convert.ToInt64(d[(int)TBLDocObs.ECol.AIRec]);
                    rec.TpLin = Convert.ToByte(d[(int)TBLDocObs.ECol.TpLin]);
                    rec.Linha = Convert.ToInt16(d[(int)TBLDocObs.ECol.Linha]);
                    // A NULL Observ becomes String.Empty through Convert.ToString of DBNull.
                    // RecordEx.Label is never filled here, because it is not stored in the table.
                    rec.Obs = Convert.ToString(d[(int)TBLDocObs.ECol.Observ]);

                    lista.Add(rec);
                }
            }
            return lista;
        }
    }
}
