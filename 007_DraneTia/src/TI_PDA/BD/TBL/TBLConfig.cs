/*
 * Stores the terminal's settings as rows of a five-column key/value table (Familia, SubFamilia,
 * Registo, Detalhe, Dados) and maps those rows to typed structs. TBLConfig describes the columns
 * for the TBLBase layer and exposes the current row through Fields. The nested Configuration holds
 * one struct per family: company, documents, third parties, articles, current account, connection
 * and customer lists. Each struct's Load reads all rows of its family and parses the Dados text
 * into fields, and its Save writes every field back as text through Configuration.Insert, which
 * updates the row if its key (Familia, SubFamilia, Registo) exists and inserts it otherwise.
 * CreateTable seeds a new table with each struct's constructor defaults, and UpdateDBToVersion
 * copies device registry values into the table (V20) and converts the stored import and export
 * lists (V21).
 */
using System;
using System.Data.SqlServerCe;
using System.Data;
using pt.belsavia.mobile.lib.Util;
using TI_PDA.Util;


namespace TI_PDA.BD.TBL
{
    /// <summary>
    /// Tabela com as configurações.
    /// </summary>
    public class TBLConfig : TBLBase
    {
        /// <summary>
        /// Size of the Fields array passed to TBLBase. Init fills indexes 0 to 4, one per ECol
        /// member, so this count must grow with ECol or a new column would index past the end of
        /// Fields.
        /// </summary>
        private const int MAX_COLUMNS = 5;

        #region Table Constants
        /// <summary>
        /// Código de erro
        /// </summary>
        public enum ERR : short
        {
            /// <summary>
            /// Máximo tamanho do campo Dados.
            /// </summary>
            MAXLEN_DADOS = 0
        };

        /// <summary>
        /// Colunas da tabela
        /// </summary>
        public enum ECol
        {
            /// <summary>
            /// Chave Primária
            /// </summary>
            Familia = 0,
            /// <summary>
            /// Chave Primária
            /// </summary>
            SubFamilia = 1,
            /// <summary>
            /// Chave Primária
            /// </summary>
            Registo = 2,
            /// <summary>
            /// Not part of the key. Init declares it BIGINT NOT NULL with a default of 0. Every
            /// Save in Configuration leaves it at 0, because RecordEx starts at 0 and no Save
            /// changes it.
            /// </summary>
            Detalhe = 3,
            /// <summary>
            /// Holds every setting as text, at most MAXLEN_DADOS characters. The Load methods parse
            /// it back into numbers, flags or strings, and they skip rows whose Dados is null or
            /// empty so that the struct's current value survives.
            /// </summary>
            Dados = 4,
        };
        /// <summary>
        /// Tamanho máximo do campo Dados
        /// </summary>
        public const short MAXLEN_DADOS = 256;
        /// <summary>
        /// Nome tabela BDString
        /// </summary>
        public const string NAME = "Config";
        /// <summary>
        /// Nome índice primário
        /// </summary>
        public const string IX_PK = "PK_Config";

        /// <summary>
        /// Display names indexed by eTpHistorico: index 0 for PorNrDias and index 1 for
        /// PorNrDocumento. Keep the array order aligned with the enum values.
        /// </summary>
        public static string[] TpHistoricoStr = new string[] { "Nº Dias", "Nº Documentos" };
        /// <summary>
        /// Display names indexed by eOrdTp. Index 0 is empty because None has no label, and indexes
        /// 1 to 3 follow PorCodigoArtigo, PorQuantidade and PorDescricaoArtigo.
        /// </summary>
        public static string[] OrdTpStr = new string[] { string.Empty, "Código Artigo", "Quantidade", "Descrição Artigo" };

        /// <summary>
        /// Values stored in the Familia key column. Each nested struct of Configuration reads and
        /// writes only rows with its own family code; for example, every Connection row has Familia
        /// 600 and every Empresa row has Familia 100.
        /// </summary>
        public enum eFamilia
        {
            Empresa = 100,
            Documento = 200,
            Terceiro = 300,
            Artigo = 400,
            CCorrente = 500,
            Connection = 600,
            ListaClientes = 700
        };

        /// <summary>
        /// SubFamilia keys for Familia 100. Empresa.Load accepts only the range from NrArm (1) to
        /// NrTblMPagToImport (26), so a member added after the last one also needs that upper bound
        /// moved, and new cases in Load, Save and GetMsgStatusString.
        /// </summary>
        public enum eSubFamiliaEmpresa
        {
            NrArm = 1,
            DecQtd = 2,
            DecVal = 3,
            DecPrec = 4,
            AcumStockDiario = 5,
            FlagPrecComIVA = 6,
            TpHistorico = 7,
            CliHistorico = 8,
            NrDiasHistorico = 9,
            PrinterModoGrafico = 10,
            PrinterSendInitSeq = 11,
            BrowseKey = 12,
            BrowseKeyDescription = 13,
            Plugin = 14,
            Licenca = 15,
            NomeTerminal = 16,
            TipoMovStock = 17,
            MExpGeral = 18,
            NrArmOffline = 19,
            TipoEmpresa = 20,
            TpDocFatSCutFichaTerc = 21,
            TpDocEncSCutFichaTerc = 22,
            TpDocRecSCutFichaTerc = 23,
            UserNumberATWebServicesAuthentication = 24,
            UserNumberNotif = 25,
            NrTblMPagToImport = 26
        };
        /// <summary>
        /// SubFamilia keys for Familia 200. Documentos.Load filters rows on the range TpDocE (1) to
        /// TpDocTrxStock (8), and Documentos.Save writes all eight in this order.
        /// </summary>
        public enum eSubFamiliaDocumentos
        {
            TpDocE = 1,
            TpDocS = 2,
            OrdAsc = 3,
            OrdTp = 4,
            AutoSincImport = 5,
            AutoSincExport = 6,
            TpDocS_TrxArm = 7,
            TpDocTrxStock = 8
        };

        /// <summary>
        /// SubFamilia keys for Familia 300, accepted by Terceiros.Load within DtUltSinc (1) to
        /// SyncMaxRec (14). Several names repeat in eSubFamiliaArtigos with different numbers, so
        /// the two enums cannot be swapped.
        /// </summary>
        public enum eSubFamiliaTerceiros
        {
            DtUltSinc = 1,
            NrCliI = 2,
            NrCliF = 3,
            Marcas = 4,
            MarcasOperator = 5,
            NomeVnd = 6,
            NrVnd = 7,
            NrDigCli = 8,
            NrDigFor = 9,
            NrDigFilial = 10,
            NrTercEmp = 11,
            FlgMarcas = 12,
            FlgMarcasOp = 13,
            SyncMaxRec = 14
        };

        /// <summary>
        /// SubFamilia keys for Familia 400, accepted by Artigos.Load within DtUltSinc (1) to
        /// SyncMaxRec (11).
        /// </summary>
        public enum eSubFamiliaArtigos
        {
            DtUltSinc = 1,
            TpCod = 2,
            Preco = 3,
            Descricao = 4,
            CodInicial = 5,
            CodFinal = 6,
            Marcas = 7,
            MarcasOperator = 8,
            FlgMarcas = 9,
            FlgMarcasOp = 10,
            SyncMaxRec = 11
        };

        /// <summary>
        /// SubFamilia keys for Familia 500, accepted by CCorrente.Load within the range 1 to 2.
        /// </summary>
        public enum eSubFamiliaCCorrente
        {
            PrefConta = 1,
            NrDiasEmAb = 2
        };

        /// <summary>
        /// SubFamilia keys for Familia 600, accepted by Connection.Load within User (1) to TimeOut
        /// (8).
        /// </summary>
        public enum eSubFamiliaConnection
        {
            User = 1,
            UserPwd = 2,
            ServerIP = 3,
            ServerPort = 4,
            LocalServerPort = 5,
            BackOfficeScheduling = 6,
            BackOfficeOperation = 7,
            TimeOut = 8
        };

        /// <summary>
        /// The single key for Familia 700 starts at 0, unlike the other groups, which start at 1.
        /// ListaCli.Load therefore compares with equality rather than with a range.
        /// </summary>
        public enum eSubFamiliaListaClientes
        {
            NrList2Sync = 0
        };

        /// <summary>
        /// Values kept in Artigos.TpCod, which defaults to Principal (0).
        /// </summary>
        public enum eTpCod : int
        {
            ///<summary>
            /// Código principal.
            ///</summary>
            Principal = 0,
            ///<summary>
            /// Código opcional numero1.
            /// Neste caso existem mais códigos definidos no terceiro (Ex.:Codigo1,Codigo2,Codigo3...),
            /// assim define-se o posicionamento no array.
            ///</summary>
            Opcional = 1
        }

        /// <summary>
        /// Values kept in Documentos.OrdTp and chosen by the V20 migration. The same numbers index
        /// OrdTpStr, so the labels and the enum must stay in step.
        /// </summary>
        public enum eOrdTp : short
        {
            ///<summary>
            /// Sem ordenação.
            ///</summary>
            None = 0,
            ///<summary>
            /// Ordenado por código de artigo.
            ///</summary>
            PorCodigoArtigo = 1,
            ///<summary>
            /// Ordenado por quantidade.
            ///</summary>
            PorQuantidade = 2,
            ///<summary>
            /// Ordenado por descrição do artigo.
            ///</summary>
            PorDescricaoArtigo = 3
        }

        /// <summary>
        /// Values kept in Empresa.TipoMovStock. IsTipoMovStockAccStock and IsTipoMovStockSyncArm
        /// test for them, and the V21 migration moves a company found at AccStock over to SyncArm.
        /// </summary>
        public enum eTipoMovStock : short
        {
            ///<summary>
            /// Acumulação de stock.
            ///</summary>
            AccStock = 0,
            ///<summary>
            /// Sincronização de armazém.
            ///</summary>
            SyncArm = 1
        }

        /// <summary>
        /// Bit positions inside Documentos.AutoSincImport, read and written by the AutoImp
        /// properties. The V21 migration maps older text codes onto these positions. Renumbering a
        /// member would change the meaning of bitmasks that are already saved as numbers.
        /// </summary>
        public enum eAutoSincImportFlag : short
        {
            Art=0,
            Terc=1,
            DocStock=2,
            NeggAC=3,
            CC=4,
            CDU=5,
            CTpLista=6,
            MDescontos=7,
            MExpedicao=8,
            MPagamento=9,
            CPagamento=10,
            SitCli=11,
            ArtGroup=12,
            ListCli=13,
            TabFormulaMovArt=14
        }

        /// <summary>
        /// Values kept in Terceiros.FlgMarcasOp and Artigos.FlgMarcasOp. Both constructors start at
        /// 0 (AND).
        /// </summary>
        public enum eFlagMarcasOp : byte
        {
            AND=0,
            OR=1
        }

        /// <summary>
        /// Values kept in Empresa.TpHistorico. The same numbers index TpHistoricoStr, and the V20
        /// migration picks one of them from the registry's history mode.
        /// </summary>
        public enum eTpHistorico : short
        {
            ///<summary>
            /// Número de dias.
            ///</summary>
            PorNrDias = 0,
            ///<summary>
            /// Número de documentos.
            ///</summary>
            PorNrDocumento = 1
        }

        /// <summary>
        /// Values kept in Empresa.TipoEmpresa, tested by IsRetalho_VendAmbulante and written by
        /// SetIsRetalho_VendAmbulante.
        /// </summary>
        public enum eTipoEmpresa : short
        {
            Normal = 0,
            RetalhoVambulante = 1
        }

        #endregion

        /// <summary>
        /// Mensagem correspondente ao código de erro.
        /// </summary>
        /// <param name="code">Código de erro.</param>
        /// <returns></returns>
        public static string ERR_MSG(ERR code)
        {
            // Only MAXLEN_DADOS has a message, and that message ends with the limit 256. Any other
            // ERR value, including one cast from an undefined number, reaches the default case and
            // throws ArgumentException.
            switch (code)
            {
                case ERR.MAXLEN_DADOS:
                    return "O tamanho máximo do campo é " + MAXLEN_DADOS;
                default:
                    throw new ArgumentException("Código de erro indefinido.");
            }
        }

        /// <summary>
        /// Construtor com identificação da tabela.
        /// </summary>
        public TBLConfig() : base(NAME, MAX_COLUMNS) { }
        /// <summary>
        /// Construtor com identificação da tabela e BdString onde foi definida.
        /// </summary>
        /// <param name="db">BdString onde foi definida.</param>
        public TBLConfig(BD_Base db) : base(NAME, MAX_COLUMNS) { Init(db); }

        /// <summary>
        /// Inicializa registro.
        /// </summary>
        /// <param name="db">BdString onde foi criado.</param>
        public override void Init(BD_Base db)
        {
            // The handle is kept for later use: CreateTable and UpdateDBToVersion build their
            // Configuration on this same database through m_db.
            m_db = db;

            // The three key columns (Familia, SubFamilia, Registo) are all flagged IsPkey, and
            // together they identify one setting. ExtensiveType holds the column definition text,
            // built from the field's Name followed by BIGINT NOT NULL.
            Field f = new Field("Familia", "ConfigFamilia", System.Data.SqlDbType.BigInt);
            f.IsPkey = true;
            f.ExtensiveType = string.Format("{0} BIGINT NOT NULL", f.Name);
            // Each Field goes into the slot numbered by its ECol value. The typed properties below
            // and Record's index lookups find the field by that same number.
            Fields[(int)ECol.Familia] = f;

            f = new Field("SubFamilia", "ConfigSubFamilia", System.Data.SqlDbType.BigInt);
            f.IsPkey = true;
            f.ExtensiveType = string.Format("{0} BIGINT NOT NULL", f.Name);
            Fields[(int)ECol.SubFamilia] = f;

            f = new Field("Registo", "ConfigRegisto", System.Data.SqlDbType.BigInt);
            f.IsPkey = true;
            f.ExtensiveType = string.Format("{0} BIGINT NOT NULL", f.Name);
            Fields[(int)ECol.Registo] = f;

            // Detalhe is not flagged as a key, and its definition adds DEFAULT (0).
            f = new Field("Detalhe", "ConfigDetalhe", System.Data.SqlDbType.BigInt);
            f.ExtensiveType = string.Format("{0} BIGINT NOT NULL  DEFAULT (0)", f.Name);
            Fields[(int)ECol.Detalhe] = f;

            // Dados is the only text column. Size comes from MAXLEN_DADOS, so the definition ends
            // in NVARCHAR(256).
            f = new Field("Dados", "ConfigDados", System.Data.SqlDbType.NVarChar);
            f.Size = MAXLEN_DADOS;
            f.ExtensiveType = string.Format("{0} NVARCHAR({1})", f.Name, f.Size);
            Fields[(int)ECol.Dados] = f;

            // Both calls come after all five slots are filled. ResetFields writes through the
            // properties, which index Fields directly and would fail with NullReferenceException
            // on an empty slot.
            AddParameters();
            ResetFields();
        }

        /// <summary>
        /// Reset aos componentes que correspondem aos campos da tabela.
        /// </summary>
        public override void ResetFields() 
        {
            // The integer literals pass through the long setters, so each key slot ends up holding
            // a boxed long, which the getters' (long) casts require. Dados starts as an empty
            // string rather than null.
            Familia = 0;
            SubFamilia = 0;
            Registo = 0;
            Detalhe = 0;
            Dados = string.Empty;
        }

        #region Fields

        /// <summary>
        /// Typed view of Fields slot 0. The getter unboxes with a (long) cast, so the slot must
        /// hold a long; a boxed int or decimal in the slot would throw InvalidCastException.
        /// </summary>
        public long Familia
        {
            get { return (long)Fields[(int)ECol.Familia].Value; }
            set { Fields[(int)ECol.Familia].Value = value; }
        }
        /// <summary>
        /// Typed view of slot 1, with the same rule that the slot must hold a boxed long.
        /// </summary>
        public long SubFamilia
        {
            get { return (long)Fields[(int)ECol.SubFamilia].Value; }
            set { Fields[(int)ECol.SubFamilia].Value = value; }
        }
        /// <summary>
        /// Typed view of slot 2. The code in this class always leaves Registo at 0.
        /// </summary>
        public long Registo
        {
            get { return (long)Fields[(int)ECol.Registo].Value; }
            set { Fields[(int)ECol.Registo].Value = value; }
        }
        /// <summary>
        /// Typed view of slot 3, with the same unboxing rule as the key columns.
        /// </summary>
        public long Detalhe
        {
            get { return (long)Fields[(int)ECol.Detalhe].Value; }
            set { Fields[(int)ECol.Detalhe].Value = value; }
        }
        /// <summary>
        /// Returns slot 4 cast to string; a null slot gives null, not an empty string.
        /// </summary>
        public string Dados
        {
            get { return (string)Fields[(int)ECol.Dados].Value; }
            set { Fields[(int)ECol.Dados].Value = value; }
        }

        #endregion

        #region Record

        /// <summary>
        /// Registo tabela.
        /// </summary>
        public class RecordEx
        {
            /// <summary>
            /// Backing fields for a detached row that Configuration.Insert and Update read in full.
            /// Each Save method reuses one instance and changes only SubFamilia and Dados between
            /// calls.
            /// </summary>
            private long m_Familia;
            private long m_SubFamilia;
            private long m_Registo;
            private long m_Detalhe;
            private string m_Dados;

            /// <summary>
            /// The defaults match ResetFields: all numeric columns 0 and Dados empty. Registo and
            /// Detalhe therefore stay 0 unless a caller sets them.
            /// </summary>
            public RecordEx()
            {
                this.Familia = 0;
                this.SubFamilia = 0;
                this.Registo = 0;
                this.Detalhe = 0;
                this.Dados = string.Empty;
            }

            public long Familia
            {
                get { return m_Familia; }
                set { this.m_Familia = value; }
            }
            public long SubFamilia
            {
                get { return m_SubFamilia; }
                set { this.m_SubFamilia = value; }
            }
            public long Registo
            {
                get { return m_Registo; }
                set { this.m_Registo = value; }
            }
            public long Detalhe
            {
                get { return m_Detalhe; }
                set { this.m_Detalhe = value; }
            }
            public string Dados
            {
                get { return m_Dados; }
                set { this.m_Dados = value; }
            }
        }

        /// <summary>
        /// Colunas a selecionar.
        /// </summary>
        public class Col
        {
            /// <summary>
            /// The constants equal the column names. They are the same text that an ECol member
            /// produces when formatted, which is how the queries in Configuration build their
            /// column lists.
            /// </summary>
            public const string Familia = "Familia";
            public const string SubFamilia = "SubFamilia";
            public const string Registo = "Registo";
            public const string Detalhe = "Detalhe";
            public const string Dados = "Dados";
        }

        /// <summary>
        /// Registo tabela.
        /// </summary>
        public class Record : IRecord
        {
            /// <summary>
            /// Record keeps no values of its own. Each property reads or writes the column with its
            /// ECol index on this row object.
            /// </summary>
            private IDataRecordEx m_r;

            /// <summary>
            /// Wraps an existing row. The getters index it by ECol number, so the row's column
            /// order must be Familia, SubFamilia, Registo, Detalhe, Dados.
            /// </summary>
            public Record(IDataRecordEx r)
            {
                m_r = r;
            }
            public Record()
            {
                Familia = 0;
                SubFamilia = 0;
                Registo = 0;
                Detalhe = 0;
                Dados = string.Empty;
            }

            public long Familia
            {
                get
                {
                    // A DBNull key column reads as 0. Any other value goes through
                    // Convert.ToInt64, so an int or decimal stored in the row is accepted too,
                    // unlike the Fields properties above.
                    object val = m_r[(int)ECol.Familia];
                    if (val != DBNull.Value)
                        return Convert.ToInt64(val);

                    return 0;
                }
                set { this.m_r.SetValue((int)ECol.Familia, value); }
            }
            public long SubFamilia
            {
                get
                {
                    // Same conversion as Familia: DBNull gives 0 and any numeric value is widened
                    // to long.
                    object val = m_r[(int)ECol.SubFamilia];
                    if (val != DBNull.Value)
                        return Convert.ToInt64(val);

                    return 0;
                }
                set { this.m_r.SetValue((int)ECol.SubFamilia, value); }
            }
            public long Registo
            {
                get
                {
                    // Same conversion; the Registo values written in this class are 0.
                    object val = m_r[(int)ECol.Registo];
                    if (val != DBNull.Value)
                        return Convert.ToInt64(val);

                    return 0;
                }
                set { this.m_r.SetValue((int)ECol.Registo, value); }
            }
            public long Detalhe
            {
                get
                {
                    // Same conversion; a DBNull Detalhe reads as 0, the column's declared default.
                    object val = m_r[(int)ECol.Detalhe];
                    if (val != DBNull.Value)
                        return Convert.ToInt64(val);

                    return 0;
                }
                set { this.m_r.SetValue((int)ECol.Detalhe, value); }
            }
            public string Dados
            {
                get
                {
                    object val = m_r[(int)ECol.Dados];
                    // A DBNull Dados reads as an empty string, matching RecordEx's default, so
                    // callers do not need to check for null.
                    if (val != DBNull.Value)
                        return Convert.ToString(val);

                    return string.Empty;
                }
                set { this.m_r.SetValue((int)ECol.Dados, value); }
            }
        }

        #endregion

        #region Custom Insert

        /// <summary>
        /// Groups one struct per family around a single database handle. The structs read that
        /// database directly in Load and reach it in Save only through this object's Insert.
        /// </summary>
        public class Configuration
        {
            /// <summary>
            /// Used by Insert, Update, Get and Load. The structs' Save methods reach it only
            /// through Insert.
            /// </summary>
            private BD_Base m_db;

            /// <summary>
            /// These public fields hold structs, which are value types. Calling Load or Save on
            /// cfg.Company acts on the stored value, but copying the field into a local variable
            /// and loading that copy leaves cfg unchanged.
            /// </summary>
            public Empresa Company;
            public Terceiros Terc;
            public Artigos Art;
            public Documentos Doc;
            public CCorrente CC;
            public Connection Conn;
            public ListaCli ListCli;

            /// <summary>
            /// Each struct starts from its (int) constructor, which sets the defaults; the argument
            /// is never read. A default struct value would instead leave the string fields null,
            /// and several Save methods call ToString on them.
            /// </summary>
            public Configuration(BD_Base db)
            {
                this.m_db = db;

                this.Company = new Empresa(0);
                this.Terc = new Terceiros(0);
                this.Art = new Artigos(0);
                this.Doc = new Documentos(0);
                this.CC = new CCorrente(0);
                this.Conn = new Connection(0);
                this.ListCli = new ListaCli(0);
            }

            /// <summary>
            /// Reads each family in turn. A group whose rows are missing keeps the values it
            /// already holds, so calling Load on a fresh Configuration gives constructor defaults
            /// for every setting that has no row.
            /// </summary>
            public void Load()
            {
                this.Company.Load(this.m_db);
                this.Terc.Load(this.m_db);
                this.Art.Load(this.m_db);
                this.Doc.Load(this.m_db);
                this.CC.Load(this.m_db);
                this.Conn.Load(this.m_db);
                this.ListCli.Load(this.m_db);
            }

            /// <summary>
            /// Saves the seven groups in a fixed order. Each group stops at its own first negative
            /// Insert, but the next group still runs, and the value returned is ListCli.Save's
            /// result because each assignment overwrites the previous one.
            /// </summary>
            public int SaveAll()
            {
                int ret = -1;

                ret = this.Company.Save(this);
                ret = this.Terc.Save(this);
                ret = this.Art.Save(this);
                ret = this.Doc.Save(this);
                ret = this.CC.Save(this);
                ret = this.Conn.Save(this);
                ret = this.ListCli.Save(this);

                return ret;
            }

            /// <summary>
            /// Upsert keyed on (Familia, SubFamilia, Registo): a row with that key is updated in
            /// place, and otherwise a new row is inserted. It returns the ExecNonQuery result, and
            /// every caller in this class treats a negative value as failure.
            /// </summary>
            public int Insert(RecordEx rec)
            {
                // These parameter names are declared again in Update with the same text, and both
                // SQL statements refer to them by name.
                const string PAR_F = "@Familia";
                const string PAR_SF = "@SubFamilia";
                const string PAR_R = "@Registo";
                const string PAR_D = "@Detalhe";
                const string PAR_DAD = "@Dados";

                // Select para ver se existe registo
                string query = string.Format(@"SELECT TOP (1) {1} FROM {0} WHERE {1}={2} AND {3}={4} AND {5}={6};",
                    NAME, (TBLConfig.ECol.Familia), rec.Familia, (TBLConfig.ECol.SubFamilia), 
                    rec.SubFamilia, (TBLConfig.ECol.Registo), rec.Registo); 
                // The lookup query formats each ECol member by name and writes the key numbers
                // inline. For example, Familia 100, SubFamilia 2 and Registo 0 give SELECT TOP (1)
                // Familia FROM Config WHERE Familia=100 AND SubFamilia=2 AND Registo=0; and the
                // scalar is the matching row's Familia.
                long l = this.m_db.ExecuteScalar<long>(query);
                // A positive scalar means the key exists, and the row is updated instead. Every
                // eFamilia code is 100 or more, so an existing row with one of those families
                // passes this test.
                if (l > 0)
                    return this.Update(rec);

                // The parameters are declared with their SQL types before values are bound. The
                // INSERT below names them instead of embedding the Dados text in the statement.
                m_db.AddSqlParameters(PAR_F, System.Data.SqlDbType.BigInt);
                m_db.AddSqlParameters(PAR_SF, System.Data.SqlDbType.BigInt);
                m_db.AddSqlParameters(PAR_R, System.Data.SqlDbType.BigInt);
                m_db.AddSqlParameters(PAR_D, System.Data.SqlDbType.BigInt);
                m_db.AddSqlParameters(PAR_DAD, System.Data.SqlDbType.NVarChar);

                // Binds the record's five values to the names declared above; Detalhe is bound
                // even though the Save methods always leave it at 0.
                m_db.AddSqlParametersValue(PAR_F, rec.Familia);
                m_db.AddSqlParametersValue(PAR_SF, rec.SubFamilia);
                m_db.AddSqlParametersValue(PAR_R, rec.Registo);
                m_db.AddSqlParametersValue(PAR_D, rec.Detalhe);
                m_db.AddSqlParametersValue(PAR_DAD, rec.Dados);


                // With the names formatted from ECol, the statement reads INSERT INTO Config
                // (Familia,SubFamilia,Registo,Detalhe,Dados)
                // VALUES(@Familia,@SubFamilia,@Registo,@Detalhe,@Dados);
                query = string.Format(@"INSERT INTO {0} ({1},{2},{3},{4},{5}) VALUES({6},{7},{8},{9},{10});",
                    NAME,
                    ECol.Familia,
                    ECol.SubFamilia,
                    ECol.Registo,
                    ECol.Detalhe,
                    ECol.Dados,
                    PAR_F, PAR_SF, PAR_R, PAR_D, PAR_DAD);
                // The result flows back to the Save methods, which stop at the first negative
                // value.
                return this.m_db.ExecNonQuery(query);
            }

            int Update(RecordEx rec)
            {
                const string PAR_F = "@Familia";
                const string PAR_SF = "@SubFamilia";
                const string PAR_R = "@Registo";
                const string PAR_D = "@Detalhe";
                const string PAR_DAD = "@Dados";

                // All five parameters are declared and bound; the three key parameters appear only
                // in the WHERE clause.
                m_db.AddSqlParameters(PAR_F, System.Data.SqlDbType.BigInt);
                m_db.AddSqlParameters(PAR_SF, System.Data.SqlDbType.BigInt);
                m_db.AddSqlParameters(PAR_R, System.Data.SqlDbType.BigInt);
                m_db.AddSqlParameters(PAR_D, System.Data.SqlDbType.BigInt);
                m_db.AddSqlParameters(PAR_DAD, System.Data.SqlDbType.NVarChar);

                m_db.AddSqlParametersValue(PAR_F, rec.Familia);
                m_db.AddSqlParametersValue(PAR_SF, rec.SubFamilia);
                m_db.AddSqlParametersValue(PAR_R, rec.Registo);
                m_db.AddSqlParametersValue(PAR_D, rec.Detalhe);
                m_db.AddSqlParametersValue(PAR_DAD, rec.Dados);

                // Placeholders 7 to 10 fill the SET list and 1 to 6 fill the WHERE clause, so the
                // argument order below differs from the order of the text.
                string query = string.Format(@"UPDATE {0} SET {7}={8},{9}={10} WHERE {1}={2} AND {3}={4} AND {5}={6};",
                    NAME,
                    ECol.Familia, PAR_F,
                    ECol.SubFamilia, PAR_SF,
                    ECol.Registo, PAR_R,

                    ECol.Detalhe, PAR_D,
                    ECol.Dados, PAR_DAD);

                // Returns the ExecNonQuery result unchanged to Insert, and through it to the Save
                // methods.
                return this.m_db.ExecNonQuery(query);
            }

            /// <summary>
            /// Reads one Dados value by its full key, with the numbers written inline. It returns
            /// null when no row matches or when the column is DBNull, and the stored text
            /// otherwise. The V21 migration uses it to fetch the older list strings.
            /// </summary>
            public string Get(long fam, long subFam, long reg)
            {
                string ret = null;

                // For example, Get(200, 5, 0) builds SELECT Dados FROM Config WHERE Familia=200
                // AND SubFamilia=5 AND Registo=0;
                string query = string.Format(@"SELECT {7} FROM {0} WHERE {1}={2} AND {3}={4} AND {5}={6};",
                    TBLConfig.NAME,
                    TBLConfig.ECol.Familia, fam,
                    TBLConfig.ECol.SubFamilia, subFam,
                    TBLConfig.ECol.Registo, reg,
                    TBLConfig.ECol.Dados);

                // The using block closes the reader on every path. Only the first row is read,
                // since the three key columns form the primary key.
                using (SqlCeDataReader r = this.m_db.ExecReader(query))
                {
                    if (r.Read())
                    {
                        ret = null;
                        // A DBNull value leaves ret at null instead of calling GetString, which
                        // would throw on a null column.
                        if (!r.IsDBNull(0))
                        {
                            ret = r.GetString(0);
                        }
                    }
                }
                return ret;
            }

            #region Subtabelas

            /// <summary>
            /// Company-wide settings, Familia 100. Each field maps to one eSubFamiliaEmpresa key,
            /// and Load and Save convert between these typed fields and the Dados text.
            /// </summary>
            public struct Empresa
            {
                /// <summary>
                /// Warehouse number. Save writes it as decimal text and Load reads it back with
                /// Convert.ToInt32.
                /// </summary>
                public int NrArm;
                public short DecQtd;        //Número de dígitos decimais da quantidade.
                public short DecVal;        //Número de dígitos decimais dos valores.
                public short DecPrec;       //Número de dígitos decimais dos preços.
                /// <summary>
                /// Booleans are stored as '1' or '0'. Load treats only a parsed value of 1 as true,
                /// so any other number reads as false.
                /// </summary>
                public bool AcumStockDiario;
                /// <summary>
                /// Converted between long and ulong to reach single bits; PvWithIVA and
                /// SetPvWithIVA address each bit by price position, and the V20 migration fills
                /// positions 0 to 9.
                /// </summary>
                public long FlagPrecComIVA; //(byte) 9 (em binário 1001), o primeiro correponde ao preço (PV), o segundo ao preço do cliente (PVC), caso o bit tenha o valor '0' 
                // esse preço não corresponde a PV+IVA

                public short TpHistorico;
                /// <summary>
                /// Stored as '1' or '0', the same boolean form as AcumStockDiario.
                /// </summary>
                public bool CliHistorico;
                public long NrDiasHistorico;
                /// <summary>
                /// Stored as '1' or '0' like the other booleans.
                /// </summary>
                public bool PrinterModoGrafico;
                /// <summary>
                /// An empty string means no initialisation sequence; GetPrinterSendInitSeq reports
                /// whether one is set.
                /// </summary>
                public string PrinterSendInitSeq;
                /// <summary>
                /// Paired with BrowseKey, and both subfamilies return the same prompt in
                /// GetMsgStatusString.
                /// </summary>
                public string BrowseKeyDescrition;
                public int BrowseKey;
                /// <summary>
                /// Saved with Plugin.ToString(), so the field is expected to be non-null when Save
                /// runs; the constructor starts it empty.
                /// </summary>
                public string Plugin;
                public string Licenca;
                public string NomeTerminal;
                public short TipoMovStock;  //0-acumulação de stock, 1-sincronização de armazém
                public short MExpGeral;
                public int NrArmOffline;
                public short TipoEmpresa;   //0-normal, 1-retalho Vendedor ambulante
                public long TpDocFatSCutFichaTerc;
                public long TpDocEncSCutFichaTerc;
                public long TpDocRecSCutFichaTerc;
                public long UserNumberATWebServicesAuthentication;
                public long UserNumberNotif;
                /// <summary>
                /// Saved as a 16-bit number; Convert.ToInt16 on load throws OverflowException for
                /// text outside -32768 to 32767.
                /// </summary>
                public short NrTblMPagToImport;

                /// <summary>
                /// The int argument is never read. Calling this constructor, rather than using
                /// default(Empresa), is what applies the values below, including the precisions
                /// DecQtd 3, DecVal 2 and DecPrec 3.
                /// </summary>
                public Empresa(int x)
                {
                    this.NrArm = 0;                //Núm. de arm.(Ex.:1)
                    this.DecQtd = 3;               //Nr decimais quantidade (Ex.:3)
                    this.DecVal = 2;               //Nr decimais valores    (Ex.:2)
                    this.DecPrec = 3;              //Nr decimais preços     (Ex.:3)
                    this.AcumStockDiario = false;  //Acumulação de stock Diária (Ex.:true)
                    this.FlagPrecComIVA = 0 ;     //bit to bit flag
                    this.TpHistorico = 0;          //Tipo histórico(0-n.º dias,1-n.º documentos)
                    this.CliHistorico = false;     //Histórico por cliente(true->dá histórico por cliente)
                    this.NrDiasHistorico = 0;      //Núm. de dias histórico(0-Todos)

                    this.PrinterModoGrafico = false;
                    this.PrinterSendInitSeq = string.Empty;
                    this.BrowseKeyDescrition = string.Empty;
                    this.BrowseKey = 0;
                    this.Plugin = string.Empty;
                    this.Licenca = string.Empty;
                    this.NomeTerminal = string.Empty;
                    this.TipoMovStock = 0;
                    this.MExpGeral = 0;
                    this.NrArmOffline = 0;
                    this.TipoEmpresa = 0;
                    this.TpDocFatSCutFichaTerc = 0;
                    this.TpDocEncSCutFichaTerc = 0;
                    this.TpDocRecSCutFichaTerc = 0;
                    this.UserNumberATWebServicesAuthentication = 0;
                    // Unlike the other numeric settings, these last two start at 1 rather than 0.
                    this.UserNumberNotif = 1;
                    this.NrTblMPagToImport = 1;
                }

                #region TipoDeMovimentoStock

                /// <summary>
                /// Usado para saber se a sincronização de armazém está activa.
                /// </summary>
                /// <returns></returns>
                public bool IsTipoMovStockSyncArm()
                {
                    // True only when TipoMovStock is 1. A stored value other than 0 or 1 makes
                    // both this test and IsTipoMovStockAccStock false.
                    return (this.TipoMovStock == (short)TBLConfig.eTipoMovStock.SyncArm);
                }

                /// <summary>
                /// Usado para saber se a acumulação de stock está activa.
                /// </summary>
                /// <returns></returns>
                public bool IsTipoMovStockAccStock()
                {
                    // True only when TipoMovStock is 0, the constructor default. The V21 migration
                    // uses this test to decide whether to switch the company to SyncArm.
                    return (this.TipoMovStock == (short)TBLConfig.eTipoMovStock.AccStock);
                }

                #endregion

                #region Tipo Empresa

                public bool IsRetalho_VendAmbulante()
                {
                    // True only when TipoEmpresa is 1; 0 and any other number count as not retail.
                    return (this.TipoEmpresa == (short)TBLConfig.eTipoEmpresa.RetalhoVambulante);
                }

                public void SetIsRetalho_VendAmbulante(bool on)
                {
                    // Writes 1 when on is true and 0 when it is false, so any other value stored
                    // earlier is replaced.
                    this.TipoEmpresa = (short)(on ? TBLConfig.eTipoEmpresa.RetalhoVambulante : TBLConfig.eTipoEmpresa.Normal);
                }

                #endregion

                #region Printer

                public bool GetPrinterSendInitSeq()
                {
                    // True when the sequence string is neither null nor empty.
                    return !string.IsNullOrEmpty(this.PrinterSendInitSeq);
                }

                #endregion

                #region FlagPrecComIVA

                /// <summary>
                /// Indica se o preço na posição p incorpora IVA (bit a 0 - sem IVA, bit a 1 - com IVA).
                /// O primeiro bit corresponde ao preço (PV), o segundo ao preço do cliente (PVC).
                /// </summary>
                /// <param name="p">Posição do preço.</param>
                /// <returns></returns>
                public bool PvWithIVA(short p)
                {
                    // Reads bit p of FlagPrecComIVA through MUtil.GetBit after casting the long to
                    // ulong. A negative p becomes a large ushort in the cast, for example -1
                    // becomes 65535.
                    return MUtil.GetBit((ulong)this.FlagPrecComIVA, (ushort)p);
                }

                public void SetPvWithIVA(short p, bool on)
                {
                    // Copies the flag into a ulong, lets MUtil.SetBit change bit p through ref,
                    // then stores the result back. The struct must be called through a variable,
                    // not a temporary copy, for the change to stay.
                    ulong val = (ulong)this.FlagPrecComIVA;
                    MUtil.SetBit(ref val, (ushort)p, on);
                    this.FlagPrecComIVA = (long)val;
                }

                public bool ProcessaImposto()
                {
                    // Positions 0 to 9 are checked, the same range the V20 migration copies from
                    // the registry. A bit at position 10 or above never makes this method return
                    // true.
                    const short NrGetIvaPrecos = 10; //TODOS OS PRECOS
                    bool status = false;
                    // The loop keeps scanning after a match. The result is simply whether any of
                    // the ten positions is set, so the default flag of 0 gives false.
                    for (short i = 0; i < NrGetIvaPrecos; i++)
                    {
                        if (this.PvWithIVA(i))
                        {
                            status = true;
                        }
                    }
                    return status;
                }

                #endregion
                public void Load(BD_Base db)
                {
                    // Reads every row of Familia 100, that is SELECT SubFamilia,Dados FROM Config
                    // WHERE Familia=100; and assigns each parsed value to its field. Settings with
                    // no row keep their current values.
                    string query = string.Format("SELECT {1},{2} FROM {0} WHERE {3}={4};",
                        TBLConfig.NAME,
                        TBLConfig.ECol.SubFamilia, TBLConfig.ECol.Dados,
                        TBLConfig.ECol.Familia, (long)TBLConfig.eFamilia.Empresa);

                    // The reader is disposed by the using block even when a Convert call throws on
                    // malformed text; that exception propagates out of Load.
                    using (SqlCeDataReader r = db.ExecReader(query))
                    {
                        string dados = null;

                        while (r.Read())
                        {
                            // Reset for each row, so that a null Dados is not mistaken for the
                            // previous row's text.
                            dados = null;
                            if (!r.IsDBNull(1))
                            {
                                dados = r.GetString(1);
                            }
                            // A null or empty Dados skips the row and keeps the existing field
                            // value. A string setting saved as empty therefore loads back as
                            // whatever value the struct already holds.
                            if (!string.IsNullOrEmpty(dados))
                            {
                                // SubFamilia is read as Int64 to match its BIGINT column.
                                long subFamilia = r.GetInt64(0);
                                // Keys outside 1 to 26 are skipped. The switch has no default case
                                // either, so a key inside the range without a case would simply be
                                // ignored.
                                if ((subFamilia <= (long)TBLConfig.eSubFamiliaEmpresa.NrTblMPagToImport) && 
                                    (subFamilia >= (long)TBLConfig.eSubFamiliaEmpresa.NrArm))
                                {
                                    switch ((TBLConfig.eSubFamiliaEmpresa)subFamilia)
                                    {
                                        case TBLConfig.eSubFamiliaEmpresa.NrArm:
                                            // Text such as '3' parses to 3. Text that is not a
                                            // whole number throws FormatException, and the
                                            // remaining rows are not loaded.
                                            this.NrArm = Convert.ToInt32(dados);
                                            break;
                                        case TBLConfig.eSubFamiliaEmpresa.DecQtd:
                                            this.DecQtd = Convert.ToInt16(dados);
                                            break;
                                        case TBLConfig.eSubFamiliaEmpresa.DecVal:
                                            this.DecVal = Convert.ToInt16(dados);
                                            break;
                                        case TBLConfig.eSubFamiliaEmpresa.DecPrec:
                                            this.DecPrec = Convert.ToInt16(dados);
                                            break;
                                        case TBLConfig.eSubFamiliaEmpresa.AcumStockDiario:
                                            // tmp is declared in this case and reused by later
                                            // cases, because all cases share one switch scope. For
                                            // example, '1' gives true, while '0' or '2' give
                                            // false.
                                            short tmp = Convert.ToInt16(dados);
                                            this.AcumStockDiario = tmp == 1;
                                            break;
                                        case TBLConfig.eSubFamiliaEmpresa.FlagPrecComIVA:
                                            // Parsed as a signed 64-bit number. Save writes the
                                            // long's decimal text, so the whole bit pattern
                                            // survives the round trip.
                                            this.FlagPrecComIVA = Convert.ToInt64(dados);
                                            break;
                                        case TBLConfig.eSubFamiliaEmpresa.TpHistorico:
                                            this.TpHistorico = Convert.ToInt16(dados);
                                            break;
                                        case TBLConfig.eSubFamiliaEmpresa.CliHistorico:
                                            tmp = Convert.ToInt16(dados);
                                            this.CliHistorico = tmp == 1;
                                            break;
                                        case TBLConfig.eSubFamiliaEmpresa.NrDiasHistorico:
                                            // Parsed as 64-bit; the registry value copied by V20
                                            // lands here.
                                            this.NrDiasHistorico = Convert.ToInt64(dados);
                                            break;
                                        case TBLConfig.eSubFamiliaEmpresa.PrinterModoGrafico:
                                            tmp = Convert.ToInt16(dados);
                                            this.PrinterModoGrafico = tmp == 1;
                                            break;
                                        case TBLConfig.eSubFamiliaEmpresa.PrinterSendInitSeq:
                                            // Convert.ToString on a string returns the same text,
                                            // so the value is taken verbatim.
                                            this.PrinterSendInitSeq = Convert.ToString(dados);
                                            break;
                                        case TBLConfig.eSubFamiliaEmpresa.BrowseKey:
                                            this.BrowseKey = Convert.ToInt32(dados);
                                            break;
                                        case TBLConfig.eSubFamiliaEmpresa.BrowseKeyDescription:
                                            this.BrowseKeyDescrition = Convert.ToString(dados);
                                            break;
                                        case TBLConfig.eSubFamiliaEmpresa.Plugin:
                                            this.Plugin = Convert.ToString(dados);
                                            break;
                                        case TBLConfig.eSubFamiliaEmpresa.Licenca:
                                            this.Licenca = Convert.ToString(dados);
                                            break;
                                        case TBLConfig.eSubFamiliaEmpresa.NomeTerminal:
                                            this.NomeTerminal = Convert.ToString(dados);
                                            break;
                                        case TBLConfig.eSubFamiliaEmpresa.TipoMovStock:
                                            // A value other than 0 or 1 is loaded as is; only the
                                            // two Is helpers interpret it.
                                            this.TipoMovStock = Convert.ToInt16(dados);
                                            break;
                                        case TBLConfig.eSubFamiliaEmpresa.MExpGeral:
                                            this.MExpGeral = Convert.ToInt16(dados);
                                            break;
                                        case TBLConfig.eSubFamiliaEmpresa.NrArmOffline:
                                            this.NrArmOffline = Convert.ToInt32(dados);
                                            break;
                                        case TBLConfig.eSubFamiliaEmpresa.TipoEmpresa:
                                            // Loaded as a raw number; IsRetalho_VendAmbulante
                                            // compares it with 1.
                                            this.TipoEmpresa = Convert.ToInt16(dados);
                                            break;
                                        case TBLConfig.eSubFamiliaEmpresa.TpDocFatSCutFichaTerc:
                                            this.TpDocFatSCutFichaTerc = Convert.ToInt64(dados);
                                            break;
                                        case TBLConfig.eSubFamiliaEmpresa.TpDocEncSCutFichaTerc:
                                            this.TpDocEncSCutFichaTerc = Convert.ToInt64(dados);
                                            break;
                                        case TBLConfig.eSubFamiliaEmpresa.TpDocRecSCutFichaTerc:
                                            this.TpDocRecSCutFichaTerc = Convert.ToInt64(dados);
                                            break;
                                        case TBLConfig.eSubFamiliaEmpresa.UserNumberATWebServicesAuthentication:
                                            this.UserNumberATWebServicesAuthentication = Convert.ToInt64(dados);
                                            break;
                                        case TBLConfig.eSubFamiliaEmpresa.UserNumberNotif:
                                            this.UserNumberNotif = Convert.ToInt64(dados);
                                            break;
                                        case TBLConfig.eSubFamiliaEmpresa.NrTblMPagToImport:
                                            // The last key of the range; a new Empresa key would
                                            // go after it and needs the range check above moved.
                                            this.NrTblMPagToImport = Convert.ToInt16(dados);
                                            break;

                                    } // switch
                                } // if
                            } // if
                        } // while
                    } // using
                } // Load()

                /// <summary>
                /// Writes all 26 Empresa settings in enum order through Insert, each as one row
                /// with Familia 100 and Registo 0. The first negative result is returned at once,
                /// so later settings are not written, while rows already written stay.
                /// </summary>
                public int Save(Configuration cfg)
                {
                    int val = 0;
                    // One RecordEx is reused for every setting; only SubFamilia and Dados change,
                    // so Detalhe and Registo stay 0 throughout.
                    RecordEx rec = new RecordEx();
                    rec.Familia = (long)TBLConfig.eFamilia.Empresa;

                    rec.SubFamilia = (long)TBLConfig.eSubFamiliaEmpresa.NrArm;
                    rec.Dados = this.NrArm.ToString();
                    // Insert updates a row that already exists, so running Save again over a
                    // filled table updates rows instead of failing on the primary key.
                    val = cfg.Insert(rec);
                    if (val < 0)
                    {
                        return val;
                    }

                    rec.SubFamilia = (long)TBLConfig.eSubFamiliaEmpresa.DecQtd;
                    rec.Dados = this.DecQtd.ToString();
                    val = cfg.Insert(rec);
                    if (val < 0)
                    {
                        return val;
                    }

                    rec.SubFamilia = (long)TBLConfig.eSubFamiliaEmpresa.DecVal;
                    rec.Dados = this.DecVal.ToString();
                    val = cfg.Insert(rec);
                    if (val < 0)
                    {
                        return val;
                    }

                    rec.SubFamilia = (long)TBLConfig.eSubFamiliaEmpresa.DecPrec;
                    rec.Dados = this.DecPrec.ToString();
                    val = cfg.Insert(rec);
                    if (val < 0)
                    {
                        return val;
                    }

                    rec.SubFamilia = (long)TBLConfig.eSubFamiliaEmpresa.AcumStockDiario;
                    // Booleans are written as '1' or '0', the form Load compares against 1.
                    rec.Dados = (this.AcumStockDiario) ? "1" : "0";
                    val = cfg.Insert(rec);
                    if (val < 0)
                    {
                        return val;
                    }

                    rec.SubFamilia = (long)TBLConfig.eSubFamiliaEmpresa.FlagPrecComIVA;
                    // Writes the whole bitmask as signed decimal text, the form Convert.ToInt64 in
                    // Load reads back.
                    rec.Dados = this.FlagPrecComIVA.ToString();
                    val = cfg.Insert(rec);
                    if (val < 0)
                    {
                        return val;
                    }

                    rec.SubFamilia = (long)TBLConfig.eSubFamiliaEmpresa.TpHistorico;
                    rec.Dados = this.TpHistorico.ToString();
                    val = cfg.Insert(rec);
                    if (val < 0)
                    {
                        return val;
                    }

                    rec.SubFamilia = (long)TBLConfig.eSubFamiliaEmpresa.CliHistorico;
                    rec.Dados = (this.CliHistorico) ? "1" : "0";
                    val = cfg.Insert(rec);
                    if (val < 0)
                    {
                        return val;
                    }

                    rec.SubFamilia = (long)TBLConfig.eSubFamiliaEmpresa.NrDiasHistorico;
                    rec.Dados = this.NrDiasHistorico.ToString();
                    val = cfg.Insert(rec);
                    if (val < 0)
                    {
                        return val;
                    }

                    rec.SubFamilia = (long)TBLConfig.eSubFamiliaEmpresa.PrinterModoGrafico;
                    rec.Dados = (this.PrinterModoGrafico) ? "1" : "0";
                    val = cfg.Insert(rec);
                    if (val < 0)
                    {
                        return val;
                    }

                    rec.SubFamilia = (long)TBLConfig.eSubFamiliaEmpresa.PrinterSendInitSeq;
                    // Assigned without ToString. An empty sequence is still written as a row, but
                    // Load will skip it.
                    rec.Dados = this.PrinterSendInitSeq;
                    val = cfg.Insert(rec);
                    if (val < 0)
                    {
                        return val;
                    }

                    rec.SubFamilia = (long)TBLConfig.eSubFamiliaEmpresa.BrowseKey;
                    rec.Dados = this.BrowseKey.ToString();
                    val = cfg.Insert(rec);
                    if (val < 0)
                    {
                        return val;
                    }

                    rec.SubFamilia = (long)TBLConfig.eSubFamiliaEmpresa.BrowseKeyDescription;
                    // Assigned directly like PrinterSendInitSeq; an empty description produces a
                    // row that Load skips.
                    rec.Dados = this.BrowseKeyDescrition;
                    val = cfg.Insert(rec);
                    if (val < 0)
                    {
                        return val;
                    }

                    rec.SubFamilia = (long)TBLConfig.eSubFamiliaEmpresa.Plugin;
                    rec.Dados = this.Plugin.ToString();
                    val = cfg.Insert(rec);
                    if (val < 0)
                    {
                        return val;
                    }

                    rec.SubFamilia = (long)TBLConfig.eSubFamiliaEmpresa.Licenca;
                    rec.Dados = this.Licenca.ToString();
                    val = cfg.Insert(rec);
                    if (val < 0)
                    {
                        return val;
                    }

                    rec.SubFamilia = (long)TBLConfig.eSubFamiliaEmpresa.NomeTerminal;
                    rec.Dados = this.NomeTerminal.ToString();
                    val = cfg.Insert(rec);
                    if (val < 0)
                    {
                        return val;
                    }

                    rec.SubFamilia = (long)TBLConfig.eSubFamiliaEmpresa.TipoMovStock;
                    rec.Dados = this.TipoMovStock.ToString();
                    val = cfg.Insert(rec);
                    if (val < 0)
                    {
                        return val;
                    }

                    rec.SubFamilia = (long)TBLConfig.eSubFamiliaEmpresa.MExpGeral;
                    rec.Dados = this.MExpGeral.ToString();
                    val = cfg.Insert(rec);
                    if (val < 0)
                    {
                        return val;
                    }

                    rec.SubFamilia = (long)TBLConfig.eSubFamiliaEmpresa.NrArmOffline;
                    rec.Dados = this.NrArmOffline.ToString();
                    val = cfg.Insert(rec);
                    if (val < 0)
                    {
                        return val;
                    }

                    rec.SubFamilia = (long)TBLConfig.eSubFamiliaEmpresa.TipoEmpresa;
                    rec.Dados = this.TipoEmpresa.ToString();
                    val = cfg.Insert(rec);
                    if (val < 0)
                    {
                        return val;
                    }

                    rec.SubFamilia = (long)TBLConfig.eSubFamiliaEmpresa.TpDocFatSCutFichaTerc;
                    rec.Dados = this.TpDocFatSCutFichaTerc.ToString();
                    val = cfg.Insert(rec);
                    if (val < 0)
                    {
                        return val;
                    }

                    rec.SubFamilia = (long)TBLConfig.eSubFamiliaEmpresa.TpDocEncSCutFichaTerc;
                    rec.Dados = this.TpDocEncSCutFichaTerc.ToString();
                    val = cfg.Insert(rec);
                    if (val < 0)
                    {
                        return val;
                    }

                    rec.SubFamilia = (long)TBLConfig.eSubFamiliaEmpresa.TpDocRecSCutFichaTerc;
                    rec.Dados = this.TpDocRecSCutFichaTerc.ToString();
                    val = cfg.Insert(rec);
                    if (val < 0)
                    {
                        return val;
                    }

                    rec.SubFamilia = (long)TBLConfig.eSubFamiliaEmpresa.UserNumberATWebServicesAuthentication;
                    rec.Dados = this.UserNumberATWebServicesAuthentication.ToString();
                    val = cfg.Insert(rec);
                    if (val < 0)
                    {
                        return val;
                    }

                    rec.SubFamilia = (long)TBLConfig.eSubFamiliaEmpresa.UserNumberNotif;
                    rec.Dados = this.UserNumberNotif.ToString();
                    val = cfg.Insert(rec);
                    if (val < 0)
                    {
                        return val;
                    }

                    rec.SubFamilia = (long)TBLConfig.eSubFamiliaEmpresa.NrTblMPagToImport;
                    rec.Dados = this.NrTblMPagToImport.ToString();
                    val = cfg.Insert(rec);
                    // The last setting's result is returned whether or not it is negative.
                    return val;
                }

                /// <summary>
                /// Writes just this one setting through the same upsert and leaves every other
                /// Empresa row untouched.
                /// </summary>
                public int SaveFieldTpDocFatSCutFichaTerc(Configuration cfg)
                {
                    int val = 0;
                    RecordEx rec = new RecordEx();
                    rec.Familia = (long)TBLConfig.eFamilia.Empresa;
                    rec.SubFamilia = (long)TBLConfig.eSubFamiliaEmpresa.TpDocFatSCutFichaTerc;
                    rec.Dados = this.TpDocFatSCutFichaTerc.ToString();
                    val = cfg.Insert(rec);
                    return val;
                }

                /// <summary>
                /// Single-setting save for the order-document shortcut, same pattern as the invoice
                /// one.
                /// </summary>
                public int SaveFieldTpDocEncSCutFichaTerc(Configuration cfg)
                {
                    int val = 0;
                    RecordEx rec = new RecordEx();
                    rec.Familia = (long)TBLConfig.eFamilia.Empresa;
                    rec.SubFamilia = (long)TBLConfig.eSubFamiliaEmpresa.TpDocEncSCutFichaTerc;
                    rec.Dados = this.TpDocEncSCutFichaTerc.ToString();
                    val = cfg.Insert(rec);
                    return val;
                }

                /// <summary>
                /// Single-setting save for the receipt shortcut, same pattern.
                /// </summary>
                public int SaveFieldTpDocRecSCutFichaTerc(Configuration cfg)
                {
                    int val = 0;
                    RecordEx rec = new RecordEx();
                    rec.Familia = (long)TBLConfig.eFamilia.Empresa;
                    rec.SubFamilia = (long)TBLConfig.eSubFamiliaEmpresa.TpDocRecSCutFichaTerc;
                    rec.Dados = this.TpDocRecSCutFichaTerc.ToString();
                    val = cfg.Insert(rec);
                    return val;
                }

                /// <summary>
                /// Generic single-row upsert for any Empresa subfamily with text supplied by the
                /// caller. The text is not checked against the key's expected format, so malformed
                /// text would only fail later, in Load's Convert call.
                /// </summary>
                public int SaveField(Configuration cfg, long SubFamilia, string valor)
                {
                    int val = 0;
                    RecordEx rec = new RecordEx();
                    rec.Familia = (long)TBLConfig.eFamilia.Empresa;
                    rec.SubFamilia = SubFamilia;
                    rec.Dados = valor;
                    val = cfg.Insert(rec);
                    return val;
                }

                /// <summary>
                /// Single-setting save for NrTblMPagToImport, written as the short's decimal text.
                /// </summary>
                public int SaveFieldNrTblMPagToImport(Configuration cfg)
                {
                    int val = 0;
                    RecordEx rec = new RecordEx();
                    rec.Familia = (long)TBLConfig.eFamilia.Empresa;
                    rec.SubFamilia = (long)TBLConfig.eSubFamiliaEmpresa.NrTblMPagToImport;
                    rec.Dados = this.NrTblMPagToImport.ToString();
                    val = cfg.Insert(rec);
                    return val;
                }

                /// <summary>
                /// Returns the prompt text for one subfamily of this group. An unknown key returns
                /// the generic undefined-subfamily text instead of throwing, unlike ERR_MSG.
                /// </summary>
                public string GetMsgStatusString(long Subfamilia)
                {
                    switch (Subfamilia)
                    {
                        case (long)TBLConfig.eSubFamiliaEmpresa.NrArm:
                            return "Configurar o armazém.";
                        case (long)TBLConfig.eSubFamiliaEmpresa.DecQtd:
                            return "Configurar o número de decimais para a quantidade.";
                        case (long)TBLConfig.eSubFamiliaEmpresa.DecVal:
                            return "Configurar o número de decimais para o valor.";
                        case (long)TBLConfig.eSubFamiliaEmpresa.DecPrec:
                            return "Configurar o número de decimais para o preço.";
                        case (long)TBLConfig.eSubFamiliaEmpresa.AcumStockDiario:
                            return "Configurar a acumulação de stock.";
                        case (long)TBLConfig.eSubFamiliaEmpresa.FlagPrecComIVA:
                            return "Configurar os preços com IVA incluído.";
                        case (long)TBLConfig.eSubFamiliaEmpresa.TpHistorico:
                            return "Configurar o tipo de histórico. 1=Por nº de dias; 2=Por nº de documentos.";
                        case (long)TBLConfig.eSubFamiliaEmpresa.CliHistorico:
                            return "Configurar o histórico por cliente.";
                        case (long)TBLConfig.eSubFamiliaEmpresa.NrDiasHistorico:
                            return "Configurar o número de dias/número de documentos de histórico.";
                        case (long)TBLConfig.eSubFamiliaEmpresa.PrinterModoGrafico:
                            return "Configurar a impressora em modo gráfico.";
                        case (long)TBLConfig.eSubFamiliaEmpresa.PrinterSendInitSeq:
                            return "Configurar a sequência de inicialização da impressora.";
                        case (long)TBLConfig.eSubFamiliaEmpresa.BrowseKey:
                            return "Configurar a tecla para browse.";
                        case (long)TBLConfig.eSubFamiliaEmpresa.BrowseKeyDescription:
                            return "Configurar a tecla para browse.";
                        case (long)TBLConfig.eSubFamiliaEmpresa.Plugin:
                            return "Configurar o nome do plugin a ser carregado pela aplicação.";
                        case (long)TBLConfig.eSubFamiliaEmpresa.Licenca:
                            return "Configurar a Licença BELSAVIA no terminal.";
                        case (long)TBLConfig.eSubFamiliaEmpresa.NomeTerminal:
                            return "Configurar o nome do terminal.";
                        case (long)TBLConfig.eSubFamiliaEmpresa.TipoMovStock:
                            return "Configurar o tipo de movimentação de stock.";
                        case (long)TBLConfig.eSubFamiliaEmpresa.MExpGeral:
                            return "Configurar o modo de expedição geral.";
                        case (long)TBLConfig.eSubFamiliaEmpresa.NrArmOffline:
                            return "Configurar o número do armazém offline.";
                        case (long)TBLConfig.eSubFamiliaEmpresa.TipoEmpresa:
                            return "Configurar o tipo de empresa.";
                        case (long)TBLConfig.eSubFamiliaEmpresa.TpDocFatSCutFichaTerc:
                            return "Configurar a série para atalho de faturas a partir da ficha do cliente.";
                        case (long)TBLConfig.eSubFamiliaEmpresa.TpDocEncSCutFichaTerc:
                            return "Configurar a série para atalho de encomendas a partir da ficha do cliente.";
                        case (long)TBLConfig.eSubFamiliaEmpresa.TpDocRecSCutFichaTerc:
                            return "Configurar a série para atalho de recibos a partir da ficha do cliente.";
                        case (long)TBLConfig.eSubFamiliaEmpresa.UserNumberATWebServicesAuthentication:
                            return "Configurar o número do utilizador para autenticação nos \"Web Services\" da \"AT\".";
                        case (long)TBLConfig.eSubFamiliaEmpresa.UserNumberNotif:
                            return "Configurar o número do utilizador para o envio das notificações.";
                        case (long)TBLConfig.eSubFamiliaEmpresa.NrTblMPagToImport:
                            return "Configurar o número da tabela de meios de pagamentos para transferir para o terminal.";
                        default:
                            return "Código de subfamilia indefinido";
                    }
                }

            }

            /// <summary>
            /// Third-party settings for Familia 300: customer number range, brand filters, vendor,
            /// digit counts and sync batch size.
            /// </summary>
            public struct Terceiros
            {
                /// <summary>
                /// Kept as a number and written as its decimal text; the constructor sets its
                /// starting value.
                /// </summary>
                public long DtUltSinc;
                public long NrCliI;       //Intervalo de clientes a sincronizar ini
                public long NrCliF;       //Intervalo de clientes a sincronizar fim

                public short MarcasCli;     //Filtro de marca de cliente (-1 = não ativo)
                public bool MarcasCliInc;  //Incluir ou não Marca de cliente
                public string NomeVnd;
                /// <summary>
                /// Parsed with Convert.ToInt32 on load and saved as decimal text.
                /// </summary>
                public int NrVnd;
                public short NrDigCli;      //Nr digitos de cliente (máximo 14)
                public short NrDigFor;      //Nr digitos de fornecedor (máximo 14)
                public short NrDigFilial;   //Nr digitos de filial (máximo 2)
                public long NrTercEmp;          //Nr de terceiro de empresa

                /// <summary>
                /// Per-brand include or exclude flags, one character per brand, stored verbatim in
                /// Dados without conversion.
                /// </summary>
                public string FlgMarcas;
                /// <summary>
                /// Saved with byte.ToString and loaded with Convert.ToByte; eFlagMarcasOp names the
                /// two values.
                /// </summary>
                public byte FlgMarcasOp;//0 AND 1 OR
                // Maximum number of records to sync
                public UInt16 SyncMaxRec;

                /// <summary>
                /// The argument is never read. DtUltSinc starts at 20001201, MarcasCli at -1 and
                /// SyncMaxRec at 5000, and each keeps that value until a stored row overrides it.
                /// </summary>
                public Terceiros(int x)
                {
                    this.DtUltSinc = 20001201;
                    this.NrCliI = 0; //Nr cliente inicial (0) inicializado depois
                    this.NrCliF = 0; //Nr cliente final   (0) inicializado depois

                    this.MarcasCli = -1;    //Filtro de marca de cliente (-1 = não ativo)
                    this.MarcasCliInc = false;  //Incluir marca de cliente
                    this.NomeVnd = string.Empty;
                    this.NrVnd = 0;
                    this.NrDigCli = 0;      //Nr digitos de cliente (máximo 14)
                    this.NrDigFor = 0;      //Nr digitos de fornecedor (máximo 14)
                    this.NrDigFilial = 0;   //Nr digitos de filial (máximo 2)
                    this.NrTercEmp = 0;     //Nr. de terceiro de empresa

                    //32 marcas, cada uma com o valor X ou N( X-marca incluída e N-marca excluída)
                    this.FlgMarcas = "XXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXX";
                    this.FlgMarcasOp = 0; //Operador AND
                    // Maximum number of records to sync
                    this.SyncMaxRec = 5000;
                }
                /// <summary>
                /// Same row-to-field loop as Empresa.Load, here for Familia 300 and keys 1 to 14.
                /// </summary>
                public void Load(BD_Base db)
                {
                    string query = string.Format("SELECT {1},{2} FROM {0} WHERE {3}={4};",
                        TBLConfig.NAME,
                        TBLConfig.ECol.SubFamilia, TBLConfig.ECol.Dados,
                        TBLConfig.ECol.Familia, (long)TBLConfig.eFamilia.Terceiro);

                    using (SqlCeDataReader r = db.ExecReader(query))
                    {
                        string dados = null;
                        while (r.Read())
                        {
                            // Reset each pass, so a null Dados does not carry over the previous
                            // row's text.
                            dados = null;
                            if (!r.IsDBNull(1))
                            {
                                dados = r.GetString(1);
                            }
                            if (!string.IsNullOrEmpty(dados))
                            {
                                // Only rows with non-empty Dados reach this point, so unset
                                // settings keep their constructor values.
                                long subFamilia = r.GetInt64(0);
                                if (subFamilia <= (long)TBLConfig.eSubFamiliaTerceiros.SyncMaxRec &&
                                    subFamilia >= (long)TBLConfig.eSubFamiliaTerceiros.DtUltSinc)
                                {
                                    switch ((TBLConfig.eSubFamiliaTerceiros)subFamilia)
                                    {
                                        case TBLConfig.eSubFamiliaTerceiros.DtUltSinc:
                                            this.DtUltSinc = Convert.ToInt64(dados);
                                            break;
                                        case TBLConfig.eSubFamiliaTerceiros.NrCliI:
                                            this.NrCliI = Convert.ToInt64(dados);
                                            break;
                                        case TBLConfig.eSubFamiliaTerceiros.NrCliF:
                                            this.NrCliF = Convert.ToInt64(dados);
                                            break;
                                        case TBLConfig.eSubFamiliaTerceiros.Marcas:
                                            // A stored '-1' parses back to -1, the value that
                                            // marks the filter as inactive.
                                            this.MarcasCli = Convert.ToInt16(dados);
                                            break;
                                        case TBLConfig.eSubFamiliaTerceiros.MarcasOperator:
                                            // Only the parsed value 1 sets MarcasCliInc, matching
                                            // Save, which writes '1' or '0'.
                                            this.MarcasCliInc = Convert.ToInt16(dados) == 1;
                                            break;
                                        case TBLConfig.eSubFamiliaTerceiros.NomeVnd:
                                            this.NomeVnd = Convert.ToString(dados);
                                            break;
                                        case TBLConfig.eSubFamiliaTerceiros.NrVnd:
                                            this.NrVnd = Convert.ToInt32(dados);
                                            break;
                                        case TBLConfig.eSubFamiliaTerceiros.NrDigCli:
                                            this.NrDigCli = Convert.ToInt16(dados);
                                            break;
                                        case TBLConfig.eSubFamiliaTerceiros.NrDigFor:
                                            this.NrDigFor = Convert.ToInt16(dados);
                                            break;
                                        case TBLConfig.eSubFamiliaTerceiros.NrDigFilial:
                                            this.NrDigFilial = Convert.ToInt16(dados);
                                            break;
                                        case TBLConfig.eSubFamiliaTerceiros.NrTercEmp:
                                            this.NrTercEmp = Convert.ToInt64(dados);
                                            break;
                                        case TBLConfig.eSubFamiliaTerceiros.FlgMarcas:
                                            // Taken as raw text with no length check, so a stored
                                            // string shorter or longer than 32 characters replaces
                                            // the default as it is.
                                            this.FlgMarcas = dados;
                                            break;
                                        case TBLConfig.eSubFamiliaTerceiros.FlgMarcasOp:
                                            // Convert.ToByte accepts 0 to 255; a larger number or
                                            // a negative one throws OverflowException.
                                            this.FlgMarcasOp = Convert.ToByte(dados);
                                            break;
                                        case TBLConfig.eSubFamiliaTerceiros.SyncMaxRec:
                                            // Convert.ToUInt16 throws OverflowException above
                                            // 65535 or for negative text.
                                            this.SyncMaxRec = Convert.ToUInt16(dados);
                                            break;
                                    } // switch
                                } // if
                            } // if
                        } // while
                    } // using
                } // Load()

                /// <summary>
                /// Writes the 14 settings in enum order, returning at the first negative Insert and
                /// otherwise returning the last result.
                /// </summary>
                public int Save(Configuration cfg)
                {
                    int val = 0;
                    RecordEx rec = new RecordEx();
                    rec.Familia = (long)TBLConfig.eFamilia.Terceiro;

                    rec.SubFamilia = (long)TBLConfig.eSubFamiliaTerceiros.DtUltSinc;
                    rec.Dados = this.DtUltSinc.ToString();
                    val = cfg.Insert(rec);
                    if (val < 0)
                    {
                        return val;
                    }

                    rec.SubFamilia = (long)TBLConfig.eSubFamiliaTerceiros.NrCliI;
                    rec.Dados = this.NrCliI.ToString();
                    val = cfg.Insert(rec);
                    if (val < 0)
                    {
                        return val;
                    }

                    rec.SubFamilia = (long)TBLConfig.eSubFamiliaTerceiros.NrCliF;
                    rec.Dados = this.NrCliF.ToString();
                    val = cfg.Insert(rec);
                    if (val < 0)
                    {
                        return val;
                    }

                    rec.SubFamilia = (long)TBLConfig.eSubFamiliaTerceiros.Marcas;
                    // An inactive filter is saved as '-1' and parses back to -1 through
                    // Convert.ToInt16.
                    rec.Dados = this.MarcasCli.ToString();
                    val = cfg.Insert(rec);
                    if (val < 0)
                    {
                        return val;
                    }

                    rec.SubFamilia = (long)TBLConfig.eSubFamiliaTerceiros.MarcasOperator;
                    // Written as '1' or '0' so that Load's comparison with 1 restores the flag.
                    rec.Dados = (this.MarcasCliInc) ? "1" : "0";
                    val = cfg.Insert(rec);
                    if (val < 0)
                    {
                        return val;
                    }

                    rec.SubFamilia = (long)TBLConfig.eSubFamiliaTerceiros.NomeVnd;
                    // Written as it is; an empty vendor name produces a row that Load skips.
                    rec.Dados = this.NomeVnd;
                    val = cfg.Insert(rec);
                    if (val < 0)
                    {
                        return val;
                    }

                    rec.SubFamilia = (long)TBLConfig.eSubFamiliaTerceiros.NrVnd;
                    rec.Dados = this.NrVnd.ToString();
                    val = cfg.Insert(rec);
                    if (val < 0)
                    {
                        return val;
                    }

                    rec.SubFamilia = (long)TBLConfig.eSubFamiliaTerceiros.NrDigCli;
                    rec.Dados = this.NrDigCli.ToString();
                    val = cfg.Insert(rec);
                    if (val < 0)
                    {
                        return val;
                    }

                    rec.SubFamilia = (long)TBLConfig.eSubFamiliaTerceiros.NrDigFor;
                    rec.Dados = this.NrDigFor.ToString();
                    val = cfg.Insert(rec);
                    if (val < 0)
                    {
                        return val;
                    }

                    rec.SubFamilia = (long)TBLConfig.eSubFamiliaTerceiros.NrDigFilial;
                    rec.Dados = this.NrDigFilial.ToString();
                    val = cfg.Insert(rec);
                    if (val < 0)
                    {
                        return val;
                    }

                    rec.SubFamilia = (long)TBLConfig.eSubFamiliaTerceiros.NrTercEmp;
                    rec.Dados = this.NrTercEmp.ToString();
                    val = cfg.Insert(rec);
                    if (val < 0)
                    {
                        return val;
                    }

                    rec.SubFamilia = (long)TBLConfig.eSubFamiliaTerceiros.FlgMarcas;
                    // The brand string is written as it is, one character per brand.
                    rec.Dados = this.FlgMarcas.ToString();
                    val = cfg.Insert(rec);
                    if (val < 0)
                    {
                        return val;
                    }

                    rec.SubFamilia = (long)TBLConfig.eSubFamiliaTerceiros.FlgMarcasOp;
                    rec.Dados = this.FlgMarcasOp.ToString();
                    val = cfg.Insert(rec);
                    if (val < 0)
                    {
                        return val;
                    }

                    rec.SubFamilia = (long)TBLConfig.eSubFamiliaTerceiros.SyncMaxRec;
                    rec.Dados = this.SyncMaxRec.ToString();
                    // The last result is returned whether or not it is negative.
                    val = cfg.Insert(rec);
                    return val;
                }

                /// <summary>
                /// Generic single-row upsert for a Terceiros subfamily; the caller must supply text
                /// in the format Load expects for that key.
                /// </summary>
                public int SaveField(Configuration cfg, long SubFamilia, string valor)
                {
                    int val = 0;
                    RecordEx rec = new RecordEx();
                    rec.Familia = (long)TBLConfig.eFamilia.Terceiro;
                    rec.SubFamilia = SubFamilia;
                    rec.Dados = valor;
                    val = cfg.Insert(rec);
                    return val;
                }

                /// <summary>
                /// Prompt text per subfamily. Marcas and FlgMarcas share one message, and so do
                /// MarcasOperator and FlgMarcasOp. Unknown keys get the generic text.
                /// </summary>
                public string GetMsgStatusString(long Subfamilia)
                {
                    switch (Subfamilia)
                    {
                        case (long)TBLConfig.eSubFamiliaTerceiros.DtUltSinc:
                            return "Configurar a data da última sincronização do cliente.";
                        case (long)TBLConfig.eSubFamiliaTerceiros.NrCliI:
                            return "Configurar o número de inicial do intervalo de clientes.";
                        case (long)TBLConfig.eSubFamiliaTerceiros.NrCliF:
                            return "Configurar o número de final do intervalo de clientes.";
                        case (long)TBLConfig.eSubFamiliaTerceiros.Marcas:
                            return "Configurar a marca de clientes e inserir ou a excluir.";
                        case (long)TBLConfig.eSubFamiliaTerceiros.MarcasOperator:
                            return "Configurar a inclusão ou exclusão da marca de cliente.";
                        case (long)TBLConfig.eSubFamiliaTerceiros.NomeVnd:
                            return "Configurar nome do vendedor.";
                        case (long)TBLConfig.eSubFamiliaTerceiros.NrVnd:
                            return "Configurar o número de vendedor.";
                        case (long)TBLConfig.eSubFamiliaTerceiros.NrDigCli:
                            return "Configurar o número de dígitos de cliente.";
                        case (long)TBLConfig.eSubFamiliaTerceiros.NrDigFor:
                            return "Configurar o número de dígitos de fornecedor.";
                        case (long)TBLConfig.eSubFamiliaTerceiros.NrDigFilial:
                            return "Configurar o número de dígitos de filial.";
                        case (long)TBLConfig.eSubFamiliaTerceiros.NrTercEmp:
                            return "Configurar o número de terceiro de empresa.";
                        case (long)TBLConfig.eSubFamiliaTerceiros.FlgMarcas:
                            return "Configurar a marca de clientes e inserir ou a excluir.";
                        case (long)TBLConfig.eSubFamiliaTerceiros.FlgMarcasOp:
                            return "Configurar a inclusão ou exclusão da marca de cliente.";
                        case (long)TBLConfig.eSubFamiliaTerceiros.SyncMaxRec:
                            return "Configurar o valor máximo de terceiros a sincronizar em cada pedido.";
                        default:
                            return "Código de subfamilia indefinido";
                    }
                }
            }

            /// <summary>
            /// Article sync settings for Familia 400. The fields parallel Terceiros but use the
            /// eSubFamiliaArtigos numbers.
            /// </summary>
            public struct Artigos
            {
                public long DtUltSinc;
                /// <summary>
                /// Holds an eTpCod value, either 0 or 1.
                /// </summary>
                public short TpCod;
                public short Preco;
                public short Descricao;
                /// <summary>
                /// Code range bounds kept as text, so codes are compared as strings, not numbers,
                /// wherever they are used.
                /// </summary>
                public string CodInicial;
                public string CodFinal;

                /// <summary>
                /// -1 marks the filter as inactive, as in Terceiros.
                /// </summary>
                public short Marcas;            //Filtro de marca de Artigo (-1 = não ativo)
                public bool MarcasInc;          //Incluir ou não Marca de artigo

                public string FlgMarcas;
                public byte FlgMarcasOp;        //0 AND 1 OR
                // Maximum number of records to sync
                public UInt16 SyncMaxRec;

                /// <summary>
                /// Preco and Descricao start at 0. The prompts for those keys mention ranges 0..4
                /// and 0..9, but no code in this struct checks them.
                /// </summary>
                public Artigos(int x)
                {
                    this.DtUltSinc = 20001201;
                    this.TpCod = 0;
                    this.Descricao = 0;
                    this.Preco = 0;
                    this.CodInicial = string.Empty;
                    this.CodFinal = string.Empty;

                    this.Marcas = -1;    //Filtro de marca de Artigo (-1 = não ativo)
                    this.MarcasInc = false;  //Incluir marca de Artigo

                    //32 marcas, cada uma com o valor X ou N( X-marca incluída e N-marca excluída)
                    this.FlgMarcas = "XXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXX";
                    this.FlgMarcasOp = 0; //Operador AND
                    // Maximum number of records to sync
                    this.SyncMaxRec = 5000;
                }
                /// <summary>
                /// Same row-to-field loop for Familia 400 and keys 1 to 11.
                /// </summary>
                public void Load(BD_Base db)
                {
                    string query = string.Format("SELECT {1},{2} FROM {0} WHERE {3}={4};",
                        TBLConfig.NAME,
                        TBLConfig.ECol.SubFamilia, TBLConfig.ECol.Dados,
                        TBLConfig.ECol.Familia, (long)TBLConfig.eFamilia.Artigo);

                    using (SqlCeDataReader r = db.ExecReader(query))
                    {
                        string dados = null;
                        while (r.Read())
                        {
                            dados = null;
                            if (!r.IsDBNull(1))
                            {
                                dados = r.GetString(1);
                            }
                            if (!string.IsNullOrEmpty(dados))
                            {
                                long subFamilia = r.GetInt64(0);
                                if (subFamilia <= (long)TBLConfig.eSubFamiliaArtigos.SyncMaxRec &&
                                    subFamilia >= (long)TBLConfig.eSubFamiliaArtigos.DtUltSinc)
                                {
                                    switch ((TBLConfig.eSubFamiliaArtigos)subFamilia)
                                    {
                                        case TBLConfig.eSubFamiliaArtigos.DtUltSinc:
                                            this.DtUltSinc = Convert.ToInt64(dados);
                                            break;
                                        case TBLConfig.eSubFamiliaArtigos.TpCod:
                                            // Parsed as a short. The V20 migration fills this
                                            // field from the registry's code setting.
                                            this.TpCod = Convert.ToInt16(dados);
                                            break;
                                        case TBLConfig.eSubFamiliaArtigos.Preco:
                                            this.Preco = Convert.ToInt16(dados);
                                            break;
                                        case TBLConfig.eSubFamiliaArtigos.Descricao:
                                            this.Descricao = Convert.ToInt16(dados);
                                            break;
                                        case TBLConfig.eSubFamiliaArtigos.CodInicial:
                                            // Stored and loaded verbatim; an empty code is skipped
                                            // on load and keeps the current value.
                                            this.CodInicial = Convert.ToString(dados);
                                            break;
                                        case TBLConfig.eSubFamiliaArtigos.CodFinal:
                                            this.CodFinal = Convert.ToString(dados);
                                            break;
                                        case TBLConfig.eSubFamiliaArtigos.Marcas:
                                            this.Marcas = Convert.ToInt16(dados);
                                            break;
                                        case TBLConfig.eSubFamiliaArtigos.MarcasOperator:
                                            // Only the parsed value 1 gives true, mirroring Save's
                                            // '1' and '0'.
                                            this.MarcasInc = Convert.ToInt16(dados) == 1;
                                            break;
                                        case TBLConfig.eSubFamiliaArtigos.FlgMarcas:
                                            // Raw text, as in Terceiros; no length check is made.
                                            this.FlgMarcas = dados;
                                            break;
                                        case TBLConfig.eSubFamiliaArtigos.FlgMarcasOp:
                                            this.FlgMarcasOp = Convert.ToByte(dados);
                                            break;
                                        case TBLConfig.eSubFamiliaArtigos.SyncMaxRec:
                                            this.SyncMaxRec = Convert.ToUInt16(dados);
                                            break;
                                    } // switch
                                } // if
                            } // if
                        } // while
                    } // using
                } // Load()

                /// <summary>
                /// Writes 11 settings in enum order. CodInicial and CodFinal may be empty, in which
                /// case Load keeps the struct's current values.
                /// </summary>
                public int Save(Configuration cfg)
                {
                    int val = 0;
                    RecordEx rec = new RecordEx();
                    rec.Familia = (long)TBLConfig.eFamilia.Artigo;

                    rec.SubFamilia = (long)TBLConfig.eSubFamiliaArtigos.DtUltSinc;
                    rec.Dados = this.DtUltSinc.ToString();
                    val = cfg.Insert(rec);
                    if (val < 0)
                    {
                        return val;
                    }

                    rec.SubFamilia = (long)TBLConfig.eSubFamiliaArtigos.TpCod;
                    rec.Dados = this.TpCod.ToString();
                    val = cfg.Insert(rec);
                    if (val < 0)
                    {
                        return val;
                    }

                    rec.SubFamilia = (long)TBLConfig.eSubFamiliaArtigos.Preco;
                    rec.Dados = this.Preco.ToString();
                    val = cfg.Insert(rec);
                    if (val < 0)
                    {
                        return val;
                    }

                    rec.SubFamilia = (long)TBLConfig.eSubFamiliaArtigos.Descricao;
                    rec.Dados = this.Descricao.ToString();
                    val = cfg.Insert(rec);
                    if (val < 0)
                    {
                        return val;
                    }

                    rec.SubFamilia = (long)TBLConfig.eSubFamiliaArtigos.CodInicial;
                    // ToString on a string returns the same text; an empty range bound is still
                    // written.
                    rec.Dados = this.CodInicial.ToString();
                    val = cfg.Insert(rec);
                    if (val < 0)
                    {
                        return val;
                    }

                    rec.SubFamilia = (long)TBLConfig.eSubFamiliaArtigos.CodFinal;
                    rec.Dados = this.CodFinal.ToString();
                    val = cfg.Insert(rec);
                    if (val < 0)
                    {
                        return val;
                    }

                    rec.SubFamilia = (long)TBLConfig.eSubFamiliaArtigos.Marcas;
                    rec.Dados = this.Marcas.ToString();
                    val = cfg.Insert(rec);
                    if (val < 0)
                    {
                        return val;
                    }

                    rec.SubFamilia = (long)TBLConfig.eSubFamiliaArtigos.MarcasOperator;
                    rec.Dados = (this.MarcasInc) ? "1" : "0";
                    val = cfg.Insert(rec);
                    if (val < 0)
                    {
                        return val;
                    }

                    rec.SubFamilia = (long)TBLConfig.eSubFamiliaArtigos.FlgMarcas;
                    rec.Dados = this.FlgMarcas.ToString();
                    val = cfg.Insert(rec);
                    if (val < 0)
                    {
                        return val;
                    }

                    rec.SubFamilia = (long)TBLConfig.eSubFamiliaArtigos.FlgMarcasOp;
                    rec.Dados = this.FlgMarcasOp.ToString();
                    val = cfg.Insert(rec);
                    if (val < 0)
                    {
                        return val;
                    }

                    rec.SubFamilia = (long)TBLConfig.eSubFamiliaArtigos.SyncMaxRec;
                    rec.Dados = this.SyncMaxRec.ToString();
                    val = cfg.Insert(rec);
                    // Returns the last Insert result whatever its sign.
                    return val;
                }

                /// <summary>
                /// Generic single-row upsert for an Artigos subfamily with text supplied by the
                /// caller.
                /// </summary>
                public int SaveField(Configuration cfg, long SubFamilia, string valor)
                {
                    int val = 0;
                    RecordEx rec = new RecordEx();
                    rec.Familia = (long)TBLConfig.eFamilia.Artigo;
                    rec.SubFamilia = SubFamilia;
                    rec.Dados = valor;
                    val = cfg.Insert(rec);
                    return val;
                }

                /// <summary>
                /// Prompt text per subfamily; unknown keys get the generic text.
                /// </summary>
                public string GetMsgStatusString(long Subfamilia)
                {
                    switch (Subfamilia)
                    {
                        case (long)TBLConfig.eSubFamiliaArtigos.DtUltSinc:
                            return "Configurar a data da última sincronização do artigo.";
                        case (long)TBLConfig.eSubFamiliaArtigos.TpCod:
                            return "Configurar o tipo de código usado: 0=Principal, 1=Opcional.";
                        case (long)TBLConfig.eSubFamiliaArtigos.Preco:
                            return "Configurar o preço do artigo 0..4.";
                        case (long)TBLConfig.eSubFamiliaArtigos.Descricao:
                            return "Configurar a descrição de artigo 0..9.";
                        case (long)TBLConfig.eSubFamiliaArtigos.CodInicial:
                            return "Configurar o código inicial do intervalo de artigos a sincronizar.";
                        case (long)TBLConfig.eSubFamiliaArtigos.CodFinal:
                            return "Configurar o código final do intervalo de artigos a sincronizar.";
                        case (long)TBLConfig.eSubFamiliaArtigos.Marcas:
                            return "Configurar a marca de artigos a incluir ou a excluir.";
                        case (long)TBLConfig.eSubFamiliaArtigos.MarcasOperator:
                            return "Configurar a inclusão ou exclusão da marca do artigo.";
                        case (long)TBLConfig.eSubFamiliaArtigos.FlgMarcas:
                            return "Configurar a marca de artigos a incluir ou a excluir.";
                        case (long)TBLConfig.eSubFamiliaArtigos.FlgMarcasOp:
                            return "Configurar a inclusão ou exclusão da marca do artigo.";
                        case (long)TBLConfig.eSubFamiliaArtigos.SyncMaxRec:
                            return "Configurar o valor máximo de artigos a sincronizar em cada pedido.";
                        default:
                            return "Código de subfamilia indefinido";
                    }
                }
            }

            /// <summary>
            /// Define os documentos que devem ser enviados e recebidos do backoffice.
            /// </summary>
            public struct Documentos
            {
                /// <summary>
                /// Tipo de documento de entrada.
                /// </summary>
                public long TpDocE;
                /// <summary>
                /// Tipo de documento de saída.
                /// </summary>
                public long TpDocS;
                /// <summary>
                /// Define se a ordenação é ascendente ou descendente.
                /// True - ordenação ascendente
                /// False - ordenação descendente.
                /// </summary>
                public bool OrdAsc;
                /// <summary>
                /// Tipo de ordenação.
                /// </summary>
                public short OrdTp;

                /// <summary>
                /// Tipo de sincronização automática em importação.
                /// </summary>
                public UInt64 AutoSincImport;
                /// <summary>
                /// Tipo de sincronização automática em exportação.
                /// </summary>
                public string AutoSincExport;
                /// <summary>
                /// Tipo de documento de saída para transferência de armazém
                /// </summary>
                public long TpDocS_TrxArm;
                /// <summary>
                /// Document type saved under subfamily 8, the upper bound that Load checks.
                /// </summary>
                public long TpDocTrxStock;

                /// <summary>
                /// OrdAsc starts true, so ascending order applies until a row says otherwise.
                /// AutoSincImport starts at 0, with no import bit set.
                /// </summary>
                public Documentos(int x)
                {
                    this.TpDocE = 0;
                    this.TpDocS = 0;
                    this.OrdAsc = true;
                    this.OrdTp = 0;
                    this.AutoSincImport = 0;
                    this.AutoSincExport = string.Empty;
                    this.TpDocS_TrxArm = 0;
                    this.TpDocTrxStock = 0;
                }

                #region AutoSincImport methods

                /// <summary>
                /// Sincronizar Artigos.
                /// </summary>
                public bool AutoImpArt
                {
                    // Each AutoImp property reads or sets one bit of AutoSincImport at its
                    // eAutoSincImportFlag position through BitManipulation. The setter passes the
                    // field by ref, so assigning through a copy of the struct changes only the
                    // copy.
                    get { return BitManipulation.GetBit(this.AutoSincImport, (ushort)eAutoSincImportFlag.Art); }
                    set { BitManipulation.SetBit(ref this.AutoSincImport, (ushort)eAutoSincImportFlag.Art, value); }
                }

                /// <summary>
                /// Sincronizar Clientes.
                /// </summary>
                public bool AutoImpTerc
                {
                    // Bit position Terc (1); the V21 migration sets it from the code 'T'.
                    get { return BitManipulation.GetBit(this.AutoSincImport, (ushort)eAutoSincImportFlag.Terc); }
                    set { BitManipulation.SetBit(ref this.AutoSincImport, (ushort)eAutoSincImportFlag.Terc, value); }
                }

                /// <summary>
                /// Sincronizar Documentos de Stock.
                /// </summary>
                public bool AutoImpDocStock
                {
                    // Bit position DocStock (2); set by V21 from the code 'D'.
                    get { return BitManipulation.GetBit(this.AutoSincImport, (ushort)eAutoSincImportFlag.DocStock); }
                    set { BitManipulation.SetBit(ref this.AutoSincImport, (ushort)eAutoSincImportFlag.DocStock, value); }
                }      

                /// <summary>
                /// Sincronizar Matriz de Negociações.
                /// </summary>
                public bool AutoImpNeggAC
                {
                    // Bit position NeggAC (3); set by V21 from the code 'N'.
                    get { return BitManipulation.GetBit(this.AutoSincImport, (ushort)eAutoSincImportFlag.NeggAC); }
                    set { BitManipulation.SetBit(ref this.AutoSincImport, (ushort)eAutoSincImportFlag.NeggAC, value); }
                }

                /// <summary>
                /// Sincronizar a Conta Corrente do Cliente.
                /// </summary>
                public bool AutoImpCC
                {
                    // Bit position CC (4); set by V21 from the code 'CC'.
                    get { return BitManipulation.GetBit(this.AutoSincImport, (ushort)eAutoSincImportFlag.CC); }
                    set { BitManipulation.SetBit(ref this.AutoSincImport, (ushort)eAutoSincImportFlag.CC, value); }
                }

                /// <summary>
                /// Sincronizar Configurações Definidas pelo Utilizador.
                /// </summary>
                public bool AutoImpCDU
                {
                    // Bit position CDU (5); V21 sets it from the code 'CD', not 'CL'.
                    get { return BitManipulation.GetBit(this.AutoSincImport, (ushort)eAutoSincImportFlag.CDU); }
                    set { BitManipulation.SetBit(ref this.AutoSincImport, (ushort)eAutoSincImportFlag.CDU, value); }
                }

                /// <summary>
                /// Sincronizar a Configuração de Tipo de Lista.
                /// </summary>
                public bool AutoImpCTpLista
                {
                    // Bit position CTpLista (6); V21 sets it from the code 'CL'.
                    get { return BitManipulation.GetBit(this.AutoSincImport, (ushort)eAutoSincImportFlag.CTpLista); }
                    set { BitManipulation.SetBit(ref this.AutoSincImport, (ushort)eAutoSincImportFlag.CTpLista, value); }
                }

                /// <summary>
                /// Sincronizar a Matriz de Descontos.
                /// </summary>
                public bool AutoImpMDescontos
                {
                    // Bit position MDescontos (7); set by V21 from the code 'MD'.
                    get { return BitManipulation.GetBit(this.AutoSincImport, (ushort)eAutoSincImportFlag.MDescontos); }
                    set { BitManipulation.SetBit(ref this.AutoSincImport, (ushort)eAutoSincImportFlag.MDescontos, value); }
                }   

                /// <summary>
                /// Sincronizar o Modo de Expedição.
                /// </summary>
                public bool AutoImpMExpedicao
                {
                    // Bit position MExpedicao (8); set by V21 from the code 'ME'.
                    get { return BitManipulation.GetBit(this.AutoSincImport, (ushort)eAutoSincImportFlag.MExpedicao); }
                    set { BitManipulation.SetBit(ref this.AutoSincImport, (ushort)eAutoSincImportFlag.MExpedicao, value); }
                }   

                /// <summary>
                /// Sincronizar Condição de Pagamento.
                /// </summary>
                public bool AutoImpCPagamento
                {
                    // Bit position CPagamento (10); set by V21 from the code 'CP'.
                    get { return BitManipulation.GetBit(this.AutoSincImport, (ushort)eAutoSincImportFlag.CPagamento); }
                    set { BitManipulation.SetBit(ref this.AutoSincImport, (ushort)eAutoSincImportFlag.CPagamento, value); }
                }  

                /// <summary>
                /// Sincronizar Situação Cliente.
                /// </summary>
                public bool AutoImpSitCli
                {
                    // Bit position SitCli (11); set by V21 from the code 'ST'.
                    get { return BitManipulation.GetBit(this.AutoSincImport, (ushort)eAutoSincImportFlag.SitCli); }
                    set { BitManipulation.SetBit(ref this.AutoSincImport, (ushort)eAutoSincImportFlag.SitCli, value); }
                }

                /// <summary>
                /// Sincronizar Artigos Group.
                /// </summary>
                public bool AutoImpArtGroup
                {
                    // Bit position ArtGroup (12). V21 has no text code for it, so only this setter
                    // turns it on.
                    get { return BitManipulation.GetBit(this.AutoSincImport, (ushort)eAutoSincImportFlag.ArtGroup); }
                    set { BitManipulation.SetBit(ref this.AutoSincImport, (ushort)eAutoSincImportFlag.ArtGroup, value); }
                }

                /// <summary>
                /// Sincronizar Listas Clientes.
                /// </summary>
                public bool AutoImpListCli
                {
                    // Bit position ListCli (13); like ArtGroup, it has no code in the V21
                    // conversion.
                    get { return BitManipulation.GetBit(this.AutoSincImport, (ushort)eAutoSincImportFlag.ListCli); }
                    set { BitManipulation.SetBit(ref this.AutoSincImport, (ushort)eAutoSincImportFlag.ListCli, value); }
                }

                /// <summary>
                /// Sincronizar Metodo de Pagamento.
                /// </summary>
                public bool AutoImpMPagamento
                {
                    // Bit position MPagamento (9), declared after CPagamento in this struct but
                    // numbered before it in the enum; V21 sets it from 'MP'.
                    get { return BitManipulation.GetBit(this.AutoSincImport, (ushort)eAutoSincImportFlag.MPagamento); }
                    set { BitManipulation.SetBit(ref this.AutoSincImport, (ushort)eAutoSincImportFlag.MPagamento, value); }
                }  

                
                /// <summary>
                /// Bit position TabFormulaMovArt (14), the highest flag defined; it has no code in
                /// the V21 conversion.
                /// </summary>
                public bool AutoImpTabFormulaMovArt
                {
                    get { return BitManipulation.GetBit(this.AutoSincImport, (ushort)eAutoSincImportFlag.TabFormulaMovArt); }
                    set { BitManipulation.SetBit(ref this.AutoSincImport, (ushort)eAutoSincImportFlag.TabFormulaMovArt, value); }
                } 

                #endregion

                /// <summary>
                /// Same row-to-field loop for Familia 200 and keys 1 to 8.
                /// </summary>
                public void Load(BD_Base db)
                {
                    string query = string.Format("SELECT {1},{2} FROM {0} WHERE {3}={4};",
                        TBLConfig.NAME,
                        TBLConfig.ECol.SubFamilia, TBLConfig.ECol.Dados,
                        TBLConfig.ECol.Familia, (long)TBLConfig.eFamilia.Documento);

                    using (SqlCeDataReader r = db.ExecReader(query))
                    {
                        string dados = null;

                        while (r.Read())
                        {
                            dados = null;
                            if (!r.IsDBNull(1))
                            {
                                dados = r.GetString(1);
                            }
                            if (!string.IsNullOrEmpty(dados))
                            {
                                long subFamilia = r.GetInt64(0);
                                if (subFamilia <= (long)TBLConfig.eSubFamiliaDocumentos.TpDocTrxStock &&
                                    subFamilia >= (long)TBLConfig.eSubFamiliaDocumentos.TpDocE)
                                {
                                    switch ((TBLConfig.eSubFamiliaDocumentos)subFamilia)
                                    {
                                        case TBLConfig.eSubFamiliaDocumentos.TpDocE:
                                            this.TpDocE = Convert.ToInt64(dados);
                                            break;
                                        case TBLConfig.eSubFamiliaDocumentos.TpDocS:
                                            this.TpDocS = Convert.ToInt64(dados);
                                            break;
                                        case TBLConfig.eSubFamiliaDocumentos.OrdAsc:
                                            short tmp = Convert.ToInt16(dados);
                                            // Only a parsed 1 gives ascending order; '0' or any
                                            // other number gives descending.
                                            this.OrdAsc = tmp == 1;
                                            break;
                                        case TBLConfig.eSubFamiliaDocumentos.OrdTp:
                                            this.OrdTp = Convert.ToInt16(dados);
                                            break;
                                        case TBLConfig.eSubFamiliaDocumentos.AutoSincImport:
                                            // Parsed as an unsigned 64-bit number. V20 stores the
                                            // registry text here without conversion and V21
                                            // replaces it with a number, so text that is not a
                                            // plain unsigned number makes this line throw
                                            // FormatException.
                                            this.AutoSincImport = Convert.ToUInt64(dados);
                                            break;
                                        case TBLConfig.eSubFamiliaDocumentos.AutoSincExport:
                                            // Taken verbatim. After V21 this row holds an empty
                                            // string, which the empty check above skips.
                                            this.AutoSincExport = Convert.ToString(dados);
                                            break;
                                        case TBLConfig.eSubFamiliaDocumentos.TpDocS_TrxArm:
                                            this.TpDocS_TrxArm = Convert.ToInt64(dados);
                                            break;
                                        case TBLConfig.eSubFamiliaDocumentos.TpDocTrxStock:
                                            this.TpDocTrxStock = Convert.ToInt64(dados);
                                            break;
                                    } // switch
                                } // if
                            } // if
                        } // while
                    } // using
                } // Load()

                /// <summary>
                /// Writes the eight document settings in enum order and stops at the first negative
                /// Insert.
                /// </summary>
                public int Save(Configuration cfg)
                {
                    int val = 0;
                    RecordEx rec = new RecordEx();
                    rec.Familia = (long)TBLConfig.eFamilia.Documento;

                    rec.SubFamilia = (long)TBLConfig.eSubFamiliaDocumentos.TpDocE;
                    rec.Dados = this.TpDocE.ToString();
                    val = cfg.Insert(rec);
                    if (val < 0)
                    {
                        return val;
                    }

                    rec.SubFamilia = (long)TBLConfig.eSubFamiliaDocumentos.TpDocS;
                    rec.Dados = this.TpDocS.ToString();
                    val = cfg.Insert(rec);
                    if (val < 0)
                    {
                        return val;
                    }

                    rec.SubFamilia = (long)TBLConfig.eSubFamiliaDocumentos.OrdAsc;
                    // Ascending is written as '1' and descending as '0'.
                    rec.Dados = (this.OrdAsc) ? "1" : "0";
                    val = cfg.Insert(rec);
                    if (val < 0)
                    {
                        return val;
                    }

                    rec.SubFamilia = (long)TBLConfig.eSubFamiliaDocumentos.OrdTp;
                    rec.Dados = this.OrdTp.ToString();
                    val = cfg.Insert(rec);
                    if (val < 0)
                    {
                        return val;
                    }

                    rec.SubFamilia = (long)TBLConfig.eSubFamiliaDocumentos.AutoSincImport;
                    // Written as the unsigned decimal text of the bitmask, the form Load parses
                    // back.
                    rec.Dados = this.AutoSincImport.ToString();
                    val = cfg.Insert(rec);
                    if (val < 0)
                    {
                        return val;
                    }

                    rec.SubFamilia = (long)TBLConfig.eSubFamiliaDocumentos.AutoSincExport;
                    // The export list is written verbatim, even when empty.
                    rec.Dados = this.AutoSincExport.ToString();
                    val = cfg.Insert(rec);
                    if (val < 0)
                    {
                        return val;
                    }

                    rec.SubFamilia = (long)TBLConfig.eSubFamiliaDocumentos.TpDocS_TrxArm;
                    rec.Dados = this.TpDocS_TrxArm.ToString();
                    val = cfg.Insert(rec);
                    if (val < 0)
                    {
                        return val;
                    }

                    rec.SubFamilia = (long)TBLConfig.eSubFamiliaDocumentos.TpDocTrxStock;
                    rec.Dados = this.TpDocTrxStock.ToString();
                    val = cfg.Insert(rec);
                    // Returns the last result whatever its sign.
                    return val;
                }

                /// <summary>
                /// Generic single-row upsert for a Documentos subfamily. For AutoSincImport, the
                /// caller must pass a plain unsigned number or the next Load will throw.
                /// </summary>
                public int SaveField(Configuration cfg, long SubFamilia, string valor)
                {
                    int val = 0;
                    RecordEx rec = new RecordEx();
                    rec.Familia = (long)TBLConfig.eFamilia.Documento;
                    rec.SubFamilia = SubFamilia;
                    rec.Dados = valor;
                    val = cfg.Insert(rec);
                    return val;
                }

                /// <summary>
                /// Prompt text per subfamily; unknown keys get the generic text.
                /// </summary>
                public string GetMsgStatusString(long Subfamilia)
                {
                    switch (Subfamilia)
                    {
                        case (long)TBLConfig.eSubFamiliaDocumentos.TpDocE:
                            return "Configurar o tipo de documento de entrada de stock.";
                        case (long)TBLConfig.eSubFamiliaDocumentos.TpDocS:
                            return "Configurar o tipo de documento de saída de stock.";
                        case (long)TBLConfig.eSubFamiliaDocumentos.OrdAsc:
                            return "Configurar o tipo de ordenação.true=ascendente,false=descendente.";
                        case (long)TBLConfig.eSubFamiliaDocumentos.OrdTp:
                            return "Configurar o tipo de ordenação. 1=Ordenação por código de artigo; 2=Ordenação por quantidade;3=Ordenação pela descrição do artigo";
                        case (long)TBLConfig.eSubFamiliaDocumentos.AutoSincImport:
                            return "Configurar a lista de tabelas para importar do OBVEBEX(Ex:A;T;D;N;CC;CL;CD;MD;ME;CP;ST)\r\nA=Artigos;T=Terceiros;D=Documentos;N=Matriz de negociações;CC=Conta Corrente;\r\nCL=Campos tipo Lista;CD=Campos Definidos;MD=Matriz de descontos;\r\nME=Modos de Expedição;CP=Condições de pagamento;ST=Situação Cliente.";
                        case (long)TBLConfig.eSubFamiliaDocumentos.AutoSincExport:
                            return "Configurar a lista de documentos para exportar para o ObveBex(Ex:V040;V080;B040;B080).";
                        case (long)TBLConfig.eSubFamiliaDocumentos.TpDocS_TrxArm:
                            return "Configurar o tipo de documento de saída para a transferência de armazém no BELSAVIA.";
                        case (long)TBLConfig.eSubFamiliaDocumentos.TpDocTrxStock:
                            return "Configurar o tipo de documento de saída para a transferência de stock no BELSAVIA.";
                        default:
                            return "Código de subfamilia indefinido";
                    }
                }
            }

            /// <summary>
            /// Current-account settings for Familia 500: an account prefix and a day count.
            /// </summary>
            public struct CCorrente
            {
                public string PrefConta;
                public long NrDiasEmAb;

                public CCorrente(int x)
                {
                    this.PrefConta = string.Empty;
                    this.NrDiasEmAb = 0;
                }

                /// <summary>
                /// Same row-to-field loop for Familia 500 and keys 1 to 2.
                /// </summary>
                public void Load(BD_Base db)
                {
                    string query = string.Format("SELECT {1},{2} FROM {0} WHERE {3}={4};",
                        TBLConfig.NAME,
                        TBLConfig.ECol.SubFamilia, TBLConfig.ECol.Dados,
                        TBLConfig.ECol.Familia, (long)TBLConfig.eFamilia.CCorrente);

                    using (SqlCeDataReader r = db.ExecReader(query))
                    {
                        string dados = null;
                        while (r.Read())
                        {
                            dados = null;
                            if (!r.IsDBNull(1))
                            {
                                dados = r.GetString(1);
                            }
                            if (!string.IsNullOrEmpty(dados))
                            {
                                long subFamilia = r.GetInt64(0);
                                if (subFamilia <= (long)TBLConfig.eSubFamiliaCCorrente.NrDiasEmAb &&
                                    subFamilia >= (long)TBLConfig.eSubFamiliaCCorrente.PrefConta)
                                {
                                    switch ((TBLConfig.eSubFamiliaCCorrente)subFamilia)
                                    {
                                        case TBLConfig.eSubFamiliaCCorrente.PrefConta:
                                            this.PrefConta = Convert.ToString(dados);
                                            break;
                                        case TBLConfig.eSubFamiliaCCorrente.NrDiasEmAb:
                                            this.NrDiasEmAb = Convert.ToInt64(dados);
                                            break;
                                    }
                                }
                            }
                        } // while
                    } // using
                } // Load()

                /// <summary>
                /// Writes the two settings, returning early if the first fails.
                /// </summary>
                public int Save(Configuration cfg)
                {
                    int val = 0;
                    RecordEx rec = new RecordEx();
                    rec.Familia = (long)TBLConfig.eFamilia.CCorrente;

                    rec.SubFamilia = (long)TBLConfig.eSubFamiliaCCorrente.PrefConta;
                    rec.Dados = this.PrefConta.ToString();
                    val = cfg.Insert(rec);
                    if (val < 0)
                    {
                        return val;
                    }

                    rec.SubFamilia = (long)TBLConfig.eSubFamiliaCCorrente.NrDiasEmAb;
                    rec.Dados = this.NrDiasEmAb.ToString();
                    val = cfg.Insert(rec);
                    return val;
                }
                /// <summary>
                /// Generic single-row upsert for a CCorrente subfamily.
                /// </summary>
                public int SaveField(Configuration cfg, long SubFamilia, string valor)
                {
                    int val = 0;
                    RecordEx rec = new RecordEx();
                    rec.Familia = (long)TBLConfig.eFamilia.CCorrente;
                    rec.SubFamilia = SubFamilia;
                    rec.Dados = valor;
                    val = cfg.Insert(rec);
                    return val;
                }
                /// <summary>
                /// Prompt text for the two keys; anything else gets the generic text.
                /// </summary>
                public string GetMsgStatusString(long Subfamilia)
                {
                    switch (Subfamilia)
                    {
                        case (long)TBLConfig.eSubFamiliaCCorrente.PrefConta:
                            return "Configurar o prefixo de conta.";
                        case (long)TBLConfig.eSubFamiliaCCorrente.NrDiasEmAb:
                            return "Configurar o número de dias para documentos de conta corrente em aberto.";
                        default:
                            return "Código de subfamilia indefinido";
                    }
                }
            }

            /// <summary>
            /// Connection settings for Familia 600: credentials, server address and ports,
            /// back-office scheduling and the time-out.
            /// </summary>
            public struct Connection
            {
                public string User;
                public string UserPwd;
                public int ServerPort;
                public string ServerIP;
                public int LocalServerPort;
                /// <summary>
                /// Held as a double. The default 60 * 1000 * 20 equals 1,200,000, which the comment
                /// beside it calls 20 minutes, so the unit is milliseconds.
                /// </summary>
                public double BackOfficeScheduling;
                /// <summary>
                /// Saved as unsigned decimal text. SaveBackOfficeOperation writes this value on its
                /// own.
                /// </summary>
                public UInt64 BackOfficeOperation;
                /// <summary>
                /// The default 30 * 1000 equals 30,000, labelled 30 seconds, so this is also in
                /// milliseconds.
                /// </summary>
                public uint TimeOut;

                /// <summary>
                /// The argument is never read. Ports start at 0 and strings start empty; only the
                /// two time values have non-zero defaults.
                /// </summary>
                public Connection(int x)
                {
                    this.User = string.Empty;
                    this.UserPwd = string.Empty;
                    this.ServerIP = string.Empty;
                    this.ServerPort = 0;
                    this.LocalServerPort = 0;
                    this.BackOfficeScheduling = 60 * 1000 * 20; // Default a 20 minutos. Usado para verificar o BackOffice(de acordo com a opção) 
                    this.BackOfficeOperation = 0;
                    this.TimeOut = 30 * 1000; //30 segundos
                }

                /// <summary>
                /// Same row-to-field loop for Familia 600 and keys 1 to 8.
                /// </summary>
                public void Load(BD_Base db)
                {
                    string query = string.Format("SELECT {1},{2} FROM {0} WHERE {3}={4};",
                        TBLConfig.NAME,
                        TBLConfig.ECol.SubFamilia, TBLConfig.ECol.Dados,
                        TBLConfig.ECol.Familia, (long)TBLConfig.eFamilia.Connection);

                    using (SqlCeDataReader r = db.ExecReader(query))
                    {
                        string dados = null;

                        while (r.Read())
                        {
                            dados = null;
                            if (!r.IsDBNull(1))
                            {
                                dados = r.GetString(1);
                            }
                            if (!string.IsNullOrEmpty(dados))
                            {
                                long subFamilia = r.GetInt64(0);
                                if (subFamilia <= (long)TBLConfig.eSubFamiliaConnection.TimeOut &&
                                    subFamilia >= (long)TBLConfig.eSubFamiliaConnection.User)
                                {
                                    switch ((TBLConfig.eSubFamiliaConnection)subFamilia)
                                    {
                                        case TBLConfig.eSubFamiliaConnection.User:
                                            this.User = Convert.ToString(dados);
                                            break;
                                        case TBLConfig.eSubFamiliaConnection.UserPwd:
                                            this.UserPwd = Convert.ToString(dados);
                                            break;
                                        case TBLConfig.eSubFamiliaConnection.ServerIP:
                                            this.ServerIP = Convert.ToString(dados);
                                            break;
                                        case TBLConfig.eSubFamiliaConnection.ServerPort:
                                            // Convert.ToInt32 accepts any 32-bit value; no port
                                            // range is checked here.
                                            this.ServerPort = Convert.ToInt32(dados);
                                            break;
                                        case TBLConfig.eSubFamiliaConnection.LocalServerPort:
                                            this.LocalServerPort = Convert.ToInt32(dados);
                                            break;
                                        case TBLConfig.eSubFamiliaConnection.BackOfficeScheduling:
                                            this.BackOfficeScheduling = Convert.ToDouble(dados);
                                            break;
                                        case TBLConfig.eSubFamiliaConnection.BackOfficeOperation:
                                            // Parsed as unsigned 64-bit; negative text throws
                                            // OverflowException.
                                            this.BackOfficeOperation = Convert.ToUInt64(dados);
                                            break;
                                        case TBLConfig.eSubFamiliaConnection.TimeOut:
                                            // Convert.ToUInt32 throws OverflowException for
                                            // negative text or values above 4294967295.
                                            this.TimeOut = Convert.ToUInt32(dados);
                                            break;
                                    } // switch
                                } // if
                            } // if
                        } // while
                    } // using
                } // Load()

                /// <summary>
                /// Writes the eight connection settings in enum order and stops at the first
                /// negative Insert.
                /// </summary>
                public int Save(Configuration cfg)
                {
                    int val = 0;
                    RecordEx rec = new RecordEx();
                    rec.Familia = (long)TBLConfig.eFamilia.Connection;

                    rec.SubFamilia = (long)TBLConfig.eSubFamiliaConnection.User;
                    rec.Dados = this.User.ToString();
                    val = cfg.Insert(rec);
                    if (val < 0)
                    {
                        return val;
                    }

                    rec.SubFamilia = (long)TBLConfig.eSubFamiliaConnection.UserPwd;
                    rec.Dados = this.UserPwd.ToString();
                    val = cfg.Insert(rec);
                    if (val < 0)
                    {
                        return val;
                    }

                    rec.SubFamilia = (long)TBLConfig.eSubFamiliaConnection.ServerIP;
                    rec.Dados = this.ServerIP.ToString();
                    val = cfg.Insert(rec);
                    if (val < 0)
                    {
                        return val;
                    }

                    rec.SubFamilia = (long)TBLConfig.eSubFamiliaConnection.ServerPort;
                    rec.Dados = this.ServerPort.ToString();
                    val = cfg.Insert(rec);
                    if (val < 0)
                    {
                        return val;
                    }

                    rec.SubFamilia = (long)TBLConfig.eSubFamiliaConnection.LocalServerPort;
                    rec.Dados = this.LocalServerPort.ToString();
                    val = cfg.Insert(rec);
                    if (val < 0)
                    {
                        return val;
                    }

                    rec.SubFamilia = (long)TBLConfig.eSubFamiliaConnection.BackOfficeScheduling;
                    // Written in the current culture's number format, which Load reads back with
                    // the same culture.
                    rec.Dados = this.BackOfficeScheduling.ToString();
                    val = cfg.Insert(rec);
                    if (val < 0)
                    {
                        return val;
                    }

                    rec.SubFamilia = (long)TBLConfig.eSubFamiliaConnection.BackOfficeOperation;
                    rec.Dados = this.BackOfficeOperation.ToString();
                    val = cfg.Insert(rec);
                    if (val < 0)
                    {
                        return val;
                    }

                    rec.SubFamilia = (long)TBLConfig.eSubFamiliaConnection.TimeOut;
                    rec.Dados = this.TimeOut.ToString();
                    val = cfg.Insert(rec);
                    return val;
                }

                /// <summary>
                /// Generic single-row upsert for a Connection subfamily.
                /// </summary>
                public int SaveField(Configuration cfg, long SubFamilia, string valor)
                {
                    int val = 0;
                    RecordEx rec = new RecordEx();
                    rec.Familia = (long)TBLConfig.eFamilia.Connection;
                    rec.SubFamilia = SubFamilia;
                    rec.Dados = valor;
                    val = cfg.Insert(rec);
                    return val;
                }

                /// <summary>
                /// Saves through the program-wide Config object rather than a Configuration passed
                /// in, so it writes to whatever database that object was built on.
                /// </summary>
                public int SaveBackOfficeOperation()
                {
                    return this.SaveField(DraneTia.Program.Config, (long)TBLConfig.eSubFamiliaConnection.BackOfficeOperation, 
                        this.BackOfficeOperation.ToString());
                }

                /// <summary>
                /// Prompt text per subfamily. BackOfficeOperation returns a statement that no
                /// operations are scheduled rather than a configuration prompt.
                /// </summary>
                public string GetMsgStatusString(long Subfamilia)
                {
                    switch (Subfamilia)
                    {
                        case (long)TBLConfig.eSubFamiliaConnection.User:
                            return "Configurar o nome do utilizador para a conexão.";
                        case (long)TBLConfig.eSubFamiliaConnection.UserPwd:
                            return "Configurar a palavra passe de conexão.";
                        case (long)TBLConfig.eSubFamiliaConnection.ServerIP:
                            return "Configurar o IP do servidor.";
                        case (long)TBLConfig.eSubFamiliaConnection.ServerPort:
                            return "Configurar o porto do servidor.";
                        case (long)TBLConfig.eSubFamiliaConnection.LocalServerPort:
                            return "Configurar o porto do servidor local.";
                        case (long)TBLConfig.eSubFamiliaConnection.BackOfficeScheduling:
                            return "Configurar o intevalo de tempo para a verificação de tarefas agendadas pelo backoffice.";
                        case (long)TBLConfig.eSubFamiliaConnection.BackOfficeOperation:
                            return "Não existe operações agendadas pelo backoffice.";
                        case (long)TBLConfig.eSubFamiliaConnection.TimeOut:
                            return "Configurar o tempo máximo para uma conexão.";
                        default:
                            return "Código de subfamilia indefinido";
                    }
                }
            }

            /// <summary>
            /// Customer-list settings for Familia 700, holding a single text value.
            /// </summary>
            public struct ListaCli
            {
                /// <summary>
                /// Free text naming the lists to sync; no code in this struct parses its format.
                /// </summary>
                public string NrList2Sync;

                public ListaCli(int x)
                {
                    this.NrList2Sync = string.Empty;
                }

                public void Load(BD_Base db)
                {
                    string query = string.Format("SELECT {1},{2} FROM {0} WHERE {3}={4};",
                        TBLConfig.NAME,
                        TBLConfig.ECol.SubFamilia, TBLConfig.ECol.Dados,
                        TBLConfig.ECol.Familia, (long)TBLConfig.eFamilia.ListaClientes);

                    using (SqlCeDataReader r = db.ExecReader(query))
                    {
                        string dados = null;
                        while (r.Read())
                        {
                            dados = null;
                            if (!r.IsDBNull(1))
                            {
                                dados = r.GetString(1);
                            }
                            if (!string.IsNullOrEmpty(dados))
                            {
                                long subFamilia = r.GetInt64(0);
                                // Equality instead of a range, since this family has the single
                                // key 0.
                                if (subFamilia == (long)TBLConfig.eSubFamiliaListaClientes.NrList2Sync)
                                {
                                    this.NrList2Sync = Convert.ToString(dados);
                                }
                            } // if
                        } // while
                    } // using
                } // Load()

                /// <summary>
                /// Writes the single row and returns its Insert result.
                /// </summary>
                public int Save(Configuration cfg)
                {
                    int val = 0;
                    RecordEx rec = new RecordEx();
                    rec.Familia = (long)TBLConfig.eFamilia.ListaClientes;

                    rec.SubFamilia = (long)TBLConfig.eSubFamiliaListaClientes.NrList2Sync;
                    rec.Dados = this.NrList2Sync.ToString();
                    val = cfg.Insert(rec);
                    return val;
                }
                /// <summary>
                /// Generic single-row upsert for a ListaCli subfamily.
                /// </summary>
                public int SaveField(Configuration cfg, long SubFamilia, string valor)
                {
                    int val = 0;
                    RecordEx rec = new RecordEx();
                    rec.Familia = (long)TBLConfig.eFamilia.ListaClientes;
                    rec.SubFamilia = SubFamilia;
                    rec.Dados = valor;
                    val = cfg.Insert(rec);
                    return val;
                }

                /// <summary>
                /// Prompt for key 0; any other key gets the generic text.
                /// </summary>
                public string GetMsgStatusString(long Subfamilia)
                {
                    switch (Subfamilia)
                    {
                        case (long)TBLConfig.eSubFamiliaListaClientes.NrList2Sync:
                            return "Configurar as listas de clientes a sincronizar.";
                        default:
                            return "Código de subfamilia indefinido";
                    }
                }
            }

            #endregion
        }
        #endregion

        #region Create Tables
        /// <summary>
        /// Cria tabela.
        /// </summary>
        /// <returns></returns>
        public override bool CreateTable()
        {
            // base.CreateTable creates the schema, and seeding runs only when that succeeds.
            bool ok = base.CreateTable();
            if (ok)
            {
                // A fresh Configuration holds constructor defaults, so these saves write one
                // default row for every setting of every family.
                Configuration cfg = new Configuration(this.m_db);
                // The seven groups are saved in sequence, each only if the previous result was
                // non-negative. The order here differs from SaveAll, putting Doc before Terc.
                int val = cfg.Company.Save(cfg);
                if (val >= 0)
                {
                    val = cfg.Doc.Save(cfg);
                }
                if (val >= 0)
                {
                    val = cfg.Terc.Save(cfg);
                }
                if (val >= 0)
                {
                    val = cfg.Art.Save(cfg);
                }
                if (val >= 0)
                {
                    val = cfg.CC.Save(cfg);
                }
                if (val >= 0)
                {
                    val = cfg.Conn.Save(cfg);
                }
                if (val >= 0)
                {
                    val = cfg.ListCli.Save(cfg);
                }
                // The table counts as created only when all seven group saves succeeded.
                ok = val >= 0;
                // Clears m_db.Cmd.Parameters once the saves, which registered parameters through
                // AddSqlParameters, are finished.
                this.m_db.Cmd.Parameters.Clear();
            }
            return ok;
        }
        #endregion

        #region Update DB version
        /// <summary>
        /// Applies this table's change for one database version step. V20 creates and fills the
        /// table, and V21 converts the stored lists. Any other version, V0 included, needs nothing
        /// and returns true. On failure it returns false, with ErrMsg copied from the database.
        /// </summary>
        public override bool UpdateDBToVersion(CtrlDbVersion.DB_VERSION V)
        {


            // Starts at -1 until a step produces a result; callers receive true only when val ends
            // non-negative.
            int val = -1;
            switch (V)
            {
                // Although default appears first, it still matches only versions without a case of
                // their own.
                default:
                    return true;
                case CtrlDbVersion.DB_VERSION.V0:
                    return true;

                case CtrlDbVersion.DB_VERSION.V20:
                    // CreateTable has already written every default row, so the registry values
                    // below are applied over a table that is already filled, through upserts.
                    val = this.CreateTable() ? 0 : -1;
                    if (val == 0)
                    {
                        string data = string.Empty;
                        // A fresh Configuration with defaults. The registry values replace
                        // individual fields, and fields not touched keep their defaults when saved
                        // below.
                        Configuration cfg = new Configuration(this.m_db);

                        // Registry -> Base de dados

                        #region Empresa

                        data = PDARegistry.ArmSyncArt;
                        // Numeric registry entries are converted only when present. An empty or
                        // missing value keeps the default, while non-numeric text throws from
                        // Convert and aborts the migration.
                        if (!string.IsNullOrEmpty(data))
                        {
                            cfg.Company.NrArm = Convert.ToInt32(data);
                        }
                        data = PDARegistry.NrDecimaisQtd;
                        if (!string.IsNullOrEmpty(data))
                        {
                            cfg.Company.DecQtd = Convert.ToInt16(data);
                        }
                        data = PDARegistry.NrDecimaisValores;
                        if (!string.IsNullOrEmpty(data))
                        {
                            cfg.Company.DecVal = Convert.ToInt16(data);
                        }
                        data = PDARegistry.NrDecimaisPrecos;
                        if (!string.IsNullOrEmpty(data))
                        {
                            cfg.Company.DecPrec = Convert.ToInt16(data);
                        }
                        // The daily-accumulation flag is taken directly as the registry helper
                        // returns it.
                        cfg.Company.AcumStockDiario = PDARegistry.AccDailyStock();
                        {
                            // Copies price positions 0 to 9 bit by bit, the same range
                            // ProcessaImposto checks.
                            for (short i = 0; i < 10; i++)
                            {
                                cfg.Company.SetPvWithIVA(i, PDARegistry.PvWithIVA(i));
                            }
                        }
                        // The number-of-days mode is tested first. If neither mode is reported,
                        // TpHistorico stays at 0 (PorNrDias).
                        if (PDARegistry.DocHistoryByNrDias())
                        {
                            cfg.Company.TpHistorico = (short) TBLConfig.eTpHistorico.PorNrDias;
                        }
                        else if (PDARegistry.DocHistoryByNrDocumentos())
                        {
                            cfg.Company.TpHistorico = (short)TBLConfig.eTpHistorico.PorNrDocumento;
                        }
                        cfg.Company.CliHistorico = PDARegistry.DocHistoryByCLiente();
                        cfg.Company.NrDiasHistorico = PDARegistry.DocHistoryNrDias();
                        cfg.Company.PrinterModoGrafico = PDARegistry.FlagGrphPrn();
                        // Reads the printer's initialisation sequence from a fixed registry key
                        // and value name, with an empty string as the default, and converts the
                        // returned object with ToString.
                        cfg.Company.PrinterSendInitSeq = PDARegistry.GetRegestryValue(@"HKEY_CURRENT_USER\Software\VelroRex\PrintCE", "InitSequence", string.Empty).ToString();
                        cfg.Company.BrowseKey = PDARegistry.KeyBrowse;
                        cfg.Company.BrowseKeyDescrition = PDARegistry.KeyBrowseDescription;
                        cfg.Company.Plugin = PDARegistry.PluginName;
                        cfg.Company.Licenca = PDARegistry.License;
                        cfg.Company.NomeTerminal = PDARegistry.DevName;
                        #endregion

                        #region Documento
                        data = PDARegistry.TpDocEntradaStockSync;
                        if (!string.IsNullOrEmpty(data))
                        {
                            // Docum.Code turns the document-type text into the numeric code stored
                            // in TpDocE; the exit type uses the same conversion.
                            cfg.Doc.TpDocE = QUAVADEX.BD.TBL.Docum.Code(data);
                        }
                        data = PDARegistry.TpDocSaidaStockSync;
                        if (!string.IsNullOrEmpty(data))
                        {
                            cfg.Doc.TpDocS = QUAVADEX.BD.TBL.Docum.Code(data);
                        }
                        // Ascending order is copied as the registry reports it.
                        cfg.Doc.OrdAsc = PDARegistry.OrdenaLanASC();
                        // The first ordering that the registry reports wins. If none is reported,
                        // OrdTp keeps 0 (None).
                        if (PDARegistry.OrdLanByCodigoArtigo())
                        {
                            cfg.Doc.OrdTp = (short)TI_PDA.BD.TBL.TBLConfig.eOrdTp.PorCodigoArtigo;
                        }
                        else if (PDARegistry.OrdLanByQuantidade())
                        {
                            cfg.Doc.OrdTp = (short)TI_PDA.BD.TBL.TBLConfig.eOrdTp.PorQuantidade;
                        }
                        else if (PDARegistry.OrdLanByDescricao())
                        {
                            cfg.Doc.OrdTp = (short)TI_PDA.BD.TBL.TBLConfig.eOrdTp.PorDescricaoArtigo;
                        }
                        // Stored as text. V21 later reads it back with Get and splits it on ';'.
                        cfg.Doc.AutoSincExport = PDARegistry.TpDocAutoSyncOutput;
                        #endregion

                        #region Terceiros
                        data = PDARegistry.DtSyncTer;
                        if (!string.IsNullOrEmpty(data))
                        {
                            cfg.Terc.DtUltSinc = Convert.ToInt64(data);
                        }
                        data = PDARegistry.NrCliI;
                        if (!string.IsNullOrEmpty(data))
                        {
                            cfg.Terc.NrCliI = Convert.ToInt64(data);
                        }
                        data = PDARegistry.NrCliF;
                        if (!string.IsNullOrEmpty(data))
                        {
                            cfg.Terc.NrCliF = Convert.ToInt64(data);
                        }
                        data = PDARegistry.TerMarcas;
                        if (!string.IsNullOrEmpty(data))
                        {
                            cfg.Terc.MarcasCli = Convert.ToInt16(data);
                        }
                        data = PDARegistry.TerMarcasInclude;
                        if (!string.IsNullOrEmpty(data))
                        {
                            // Only the exact text '1' counts as included.
                            cfg.Terc.MarcasCliInc = (data == "1");
                        }
                        cfg.Terc.NomeVnd = PDARegistry.NomeVendedorCC;
                        data = PDARegistry.NrVendedorCC;
                        if (!string.IsNullOrEmpty(data))
                        {
                            cfg.Terc.NrVnd = Convert.ToInt32(data);
                        }
                        data = PDARegistry.NrDigitosTer;
                        if (!string.IsNullOrEmpty(data))
                        {
                            cfg.Terc.NrDigCli = Convert.ToInt16(data);
                        }
                        // The supplier digit count has no registry source here and is set to 0.
                        cfg.Terc.NrDigFor = 0;
                        data = PDARegistry.NrDigitosFilial;
                        if (!string.IsNullOrEmpty(data))
                        {
                            cfg.Terc.NrDigFilial = Convert.ToInt16(data);
                        }
                        data = PDARegistry.NrTercEmpresa;
                        if (!string.IsNullOrEmpty(data))
                        {
                            cfg.Terc.NrTercEmp = Convert.ToInt64(data);
                        }
                        #endregion

                        #region Artigos
                        data = PDARegistry.DtSyncArt;
                        if (!string.IsNullOrEmpty(data))
                        {
                            cfg.Art.DtUltSinc = Convert.ToInt64(data);
                        }
                        data = PDARegistry.CodSyncArt;
                        if (!string.IsNullOrEmpty(data))
                        {
                            cfg.Art.TpCod = Convert.ToInt16(data);
                        }
                        data = PDARegistry.DscSyncArt;
                        if (!string.IsNullOrEmpty(data))
                        {
                            cfg.Art.Descricao = Convert.ToInt16(data);
                        }
                        cfg.Art.CodInicial = PDARegistry.ArtBeg;
                        cfg.Art.CodFinal = PDARegistry.ArtEnd;
                        data = PDARegistry.ArtMarcas;
                        if (!string.IsNullOrEmpty(data))
                        {
                            cfg.Art.Marcas = Convert.ToInt16(data);
                        }
                        data = PDARegistry.ArtMarcasInclude;
                        // Unlike the entries above, this one has no empty check; a null or empty
                        // value simply compares false.
                        cfg.Art.MarcasInc = (data == "1");
                        #endregion

                        #region CConta
                        cfg.CC.PrefConta = PDARegistry.PrefContaCli;
                        // The day count comes from a helper that already returns a number, so no
                        // conversion is needed.
                        cfg.CC.NrDiasEmAb = PDARegistry.DocCCNrDias();
                        #endregion

                        #region Connection
                        // Credentials and server address are copied as text, with no empty check.
                        cfg.Conn.User = PDARegistry.UsrName;
                        cfg.Conn.UserPwd = PDARegistry.UsrPwd;
                        cfg.Conn.ServerIP = PDARegistry.ServerAddr;
                        data = PDARegistry.Port;
                        if (!string.IsNullOrEmpty(data))
                        {
                            cfg.Conn.ServerPort = Convert.ToInt32(data);
                        }
                        data = PDARegistry.PortLocal;
                        if (!string.IsNullOrEmpty(data))
                        {
                            cfg.Conn.LocalServerPort = Convert.ToInt32(data);
                        }
                        #endregion

                        #region Grava na base de dados tabela Config os valores das variáveis
                        // Six groups are saved here. ListaCli is not saved again, because
                        // CreateTable already wrote its default row.
                        val = cfg.Company.Save(cfg);
                        if (val >= 0)
                        {
                            val = cfg.Doc.Save(cfg);
                        }
                        if (val >= 0)
                        {
                            val = cfg.Terc.Save(cfg);
                        }
                        if (val >= 0)
                        {
                            val = cfg.Art.Save(cfg);
                        }
                        if (val >= 0)
                        {
                            val = cfg.CC.Save(cfg);
                        }
                        if (val >= 0)
                        {
                            val = cfg.Conn.Save(cfg);
                        }
                        #endregion

                        // Doc.Save has just written AutoSincImport as 0. This upsert overwrites
                        // that row with the registry's raw text, which the V21 step later converts
                        // into a bitmask.
                        RecordEx rec = new RecordEx();
                        rec.Familia = (long)TBLConfig.eFamilia.Documento;
                        rec.SubFamilia = (long)TBLConfig.eSubFamiliaDocumentos.AutoSincImport;
                        rec.Dados = PDARegistry.TpDocAutoSyncInput;
                        val = cfg.Insert(rec);
                        // Clears the command parameters left by the saves and the last insert.
                        this.m_db.Cmd.Parameters.Clear();
                    }
                    // On failure, the database's error text is copied to this table's ErrMsg for
                    // the caller.
                    if (val < 0)
                    {
                        this.ErrMsg = this.m_db.ErrMsg;
                    }
                    return val >= 0;

                case CtrlDbVersion.DB_VERSION.V21:
                    {
                        // The new bitmask starts at 0, so only codes found in the old list set
                        // bits.
                        UInt64 autoSincImport = 0;

                        //Alterar o antigo sistema de importação automática para o novo.
                        Configuration cfg = new Configuration(this.m_db);
                        // Fetches the old AutoSincImport text at Registo 0. A null or empty result
                        // skips the conversion, and 0 is saved.
                        string autoImp = cfg.Get((long)eFamilia.Documento, (long)eSubFamiliaDocumentos.AutoSincImport, 0);
                        if (string.IsNullOrEmpty(autoImp) == false)
                        {
                            // For example, 'A;cc;ST' splits into three tokens, and ToUpper makes
                            // 'cc' match, so the Art, CC and SitCli positions are set. Unknown
                            // tokens, and empty ones from a trailing ';', match no case and are
                            // ignored.
                            string[] tabs = autoImp.Split(';');
                            if (tabs != null)
                            {
                                for (int i = 0; i < tabs.Length; i++)
                                {
                                    // Each text code maps to one eAutoSincImportFlag position. CL
                                    // maps to CTpLista and CD to CDU, and ArtGroup, ListCli and
                                    // TabFormulaMovArt have no code here.
                                    switch (tabs[i].ToUpper())
                                    {
                                        case "A":
                                            BitManipulation.SetBit(ref autoSincImport, (ushort)eAutoSincImportFlag.Art, true);
                                            break;
                                        case "T":
                                            BitManipulation.SetBit(ref autoSincImport, (ushort)eAutoSincImportFlag.Terc, true);
                                            break;
                                        case "D":
                                            BitManipulation.SetBit(ref autoSincImport, (ushort)eAutoSincImportFlag.DocStock, true);
                                            break;
                                        case "N":
                                            BitManipulation.SetBit(ref autoSincImport, (ushort)eAutoSincImportFlag.NeggAC, true);
                                            break;
                                        case "CC":
                                            BitManipulation.SetBit(ref autoSincImport, (ushort)eAutoSincImportFlag.CC, true);
                                            break;
                                        case "CL":
                                            BitManipulation.SetBit(ref autoSincImport, (ushort)eAutoSincImportFlag.CTpLista, true);
                                            break;
                                        case "CD":
                                            BitManipulation.SetBit(ref autoSincImport, (ushort)eAutoSincImportFlag.CDU, true);
                                            break;
                                        case "MD":
                                            BitManipulation.SetBit(ref autoSincImport, (ushort)eAutoSincImportFlag.MDescontos, true);
                                            break;
                                        case "MP":
                                            BitManipulation.SetBit(ref autoSincImport, (ushort)eAutoSincImportFlag.MPagamento, true);
                                            break;
                                        case "ME":
                                            BitManipulation.SetBit(ref autoSincImport, (ushort)eAutoSincImportFlag.MExpedicao, true);
                                            break;
                                        case "CP":
                                            BitManipulation.SetBit(ref autoSincImport, (ushort)eAutoSincImportFlag.CPagamento, true);
                                            break;
                                        case "ST":
                                            BitManipulation.SetBit(ref autoSincImport, (ushort)eAutoSincImportFlag.SitCli, true);
                                            break;
                                    }
                                }
                            }
                        }
                        // The bitmask is saved as decimal text, the form Documentos.Load parses
                        // with Convert.ToUInt64.
                        RecordEx record = new RecordEx()
                        {
                            Familia = (long)eFamilia.Documento,
                            SubFamilia = (long)eSubFamiliaDocumentos.AutoSincImport,
                            Dados = autoSincImport.ToString()
                        };
                        // This upsert replaces the old text. The export conversion below runs only
                        // if it succeeded.
                        val = cfg.Insert(record);

                        //Associar documentos para serem exportados automaticamente
                        if (val >= 0)
                        {
                            // The old export list, for example 'V040;B080' as in the prompt text.
                            // Each token names a document type to flag for automatic export.
                            string autoExp = cfg.Get((long)eFamilia.Documento, (long)eSubFamiliaDocumentos.AutoSincExport, 0);
                            if (string.IsNullOrEmpty(autoExp) == false)
                            {
                                string[] toks = autoExp.Split(';');
                                if (toks != null)
                                {
                                    DocTpDocPoc tPoc = null;
                                    DocTpDoc tDoc = null;

                                    try
                                    {
                                        // Both type tables are opened and loaded on their primary
                                        // keys before the loop. The finally block disposes them
                                        // even when a lookup throws.
                                        tDoc = new DocTpDoc(this.m_db);
                                        tPoc = new DocTpDocPoc(this.m_db);
                                        tDoc.Load(DocBase.TIndex.TBLTpDoc_PK_TpDoc);
                                        tPoc.Load(DocBase.TIndex.TBLTpDocPoc_PK_TpDocPoc);
                                        TBLTpDoc.Record recDoc = null;
                                        TBLTpDocPoc.Record recDocPoc = null;
                                        long codigo = 0;

                                        for (int i = 0; i < toks.Length; i++)
                                        {
                                            // The first character of the token picks the table. V,
                                            // S and C are codes for TpDoc, converted with
                                            // Docum.Code, and B is a code for TpDocPoc, converted
                                            // with DocumPoc.Code. Any other character is ignored.
                                            // With 'V040;B080', V040 is flagged in TpDoc and B080
                                            // in TpDocPoc.
                                            switch (toks[i][0])
                                            {
                                                case 'V':
                                                case 'S':
                                                case 'C':
                                                    codigo = Docum.Code(toks[i]);
                                                    recDoc = tDoc.Get(codigo);
                                                    // A code with no matching record is skipped without
                                                    // error.
                                                    if (recDoc != null)
                                                    {
                                                        recDoc.SetAutoExport(true);
                                                        // The flag is written with tDoc.Update before the
                                                        // next token is processed.
                                                        recDoc = tDoc.Update();
                                                    }
                                                    break;
                                                case 'B':
                                                    codigo = DocumPoc.Code(toks[i]);
                                                    // Same pattern for the TpDocPoc table, looked up by
                                                    // the code from DocumPoc.Code.
                                                    recDocPoc = tPoc.Get(codigo);
                                                    if (recDocPoc != null)
                                                    {
                                                        recDocPoc.SetAutoExport(true);
                                                        recDocPoc = tPoc.Update();
                                                    }
                                                    break;
                                            }
                                        }
                                    }
                                    finally
                                    {
                                        // Disposes only objects that exist and are not already
                                        // disposed. Setting the locals to null has no effect
                                        // beyond this block.
                                        if (tDoc != null && tDoc.IsDisposed == false)
                                        {
                                            tDoc.Dispose();
                                            tDoc = null;
                                        }
                                        if (tPoc != null && tPoc.IsDisposed == false)
                                        {
                                            tPoc.Dispose();
                                            tPoc = null;
                                        }
                                    }
                                }
                                // Clear AutoSincExport
                                record = new RecordEx()
                                {
                                    Familia = (long)eFamilia.Documento,
                                    SubFamilia = (long)eSubFamiliaDocumentos.AutoSincExport,
                                    Dados = string.Empty
                                };
                                // Replaces the export list with an empty string, which
                                // Documentos.Load skips, so AutoSincExport stays empty after
                                // loading. The result of this insert is not checked.
                                cfg.Insert(record);
                            }
                        }
                        if (val >= 0)
                        {
                            // Reloads Company and Doc from the table, which now holds the
                            // converted rows, before the stock-mode correction.
                            cfg.Company.Load(this.m_db);
                            cfg.Doc.Load(this.m_db);
                            // Corrige os valores de TpDocS_TrxArm e TpDocTrxStock, colocando-os a '0'. Só activo se "Empresa.TipoMovStock = eTipoMovStock.AccStock".
                            if (cfg.Company.IsTipoMovStockAccStock())
                            {
                                // A company in AccStock (0) mode is moved to SyncArm (1), and
                                // TpDocE, TpDocS and TpDocS_TrxArm are set to 0. Company is saved
                                // first, and Doc only if that save succeeded.
                                cfg.Company.TipoMovStock = (short)eTipoMovStock.SyncArm;
                                cfg.Doc.TpDocE = 0;
                                cfg.Doc.TpDocS = 0;
                                cfg.Doc.TpDocS_TrxArm = 0;
                                val = cfg.Company.Save(cfg);
                                if (val >= 0)
                                {
                                    val = cfg.Doc.Save(cfg);
                                }
                            }
                        }
                        // Clears the command parameters built up by the inserts above.
                        this.m_db.Cmd.Parameters.Clear();

                        if (val < 0)
                        {
                            this.ErrMsg = this.m_db.ErrMsg;
                        }
                        // True only when val is non-negative after the last step that assigned it.
                        return val >= 0;
                    }
            }
        }
        #endregion
    } // class
} // namespace
