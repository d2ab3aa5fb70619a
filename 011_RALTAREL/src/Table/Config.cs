/*
 * Stores application settings as rows of a keyed table and maps them to typed structures. Config
 * describes the table: five columns, a composite key of Familia, SubFamilia and Registo, range
 * queries built from bounds given to SetKeyID, and a cached command that fetches one row by exact
 * key. ConfigEx holds one struct per settings family. Each struct's Load reads its family's rows
 * and turns the text in Dados into typed fields. Each struct's Save writes every field back, one
 * row per field, through ConfigEx.Insert, which updates a row that already exists and otherwise
 * inserts one. Settings are told apart only by the numeric family and subfamily codes in the
 * nested enums, so those numbers are the stored format.
 */
using System;
using System.Text;
using System.Data.Common;
using System.Data;
using RALTAREL.DB;
using RALTAREL.Util;
namespace RALTAREL.Table
{
    /// <summary>
    /// Table wrapper over SQLiteTableBase. The constructor hands the base the table name and a
    /// Columns schema. The overrides below supply a blank record and the SQL for a key range, and
    /// the base class drives both.
    /// </summary>
    public class Config:SQLiteTableBase
    {
        #region ERecord record.
        /// <summary>
        /// Family codes stored in the Familia column. Each ConfigEx struct reads and writes only
        /// rows whose Familia equals its code. Changing a value here leaves rows saved under the
        /// old value unread. Insert's existence check also counts on every code being positive.
        /// </summary>
        public enum EFamilia : int
        {
            Empresa = 100,
            Documento = 200,
            Terceiro = 300,
            Artigo = 400,
            CCorrente = 500,
            Connection = 600
        }

        /// <summary>
        /// Subfamily codes for the Empresa family, stored in SubFamilia. Empresa.Load drops rows
        /// outside NrArm..NomeTerminal (1..16). A new code must be added after NomeTerminal and
        /// that range test widened, or its rows are skipped on load.
        /// </summary>
        public enum ESubFamiliaEmpresa : int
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
            NomeTerminal=16,
        }
        /// <summary>
        /// Values meant for Empresa.TpHistorico, which holds them as a plain short and does not
        /// check them. The Empresa constructor defaults it to 2, which is PorNrDias here.
        /// </summary>
        public enum ETpHistorico : short
        {
            PorNrDocumento = 1,
            PorNrDias = 2
        }

        /// <summary>
        /// Subfamily codes for the Documento family. Documentos.Load accepts 1..6, bounded by
        /// TpDocE and AutoSincExport, so AutoSincExport must stay the highest value.
        /// </summary>
        public enum ESubFamiliaDocumentos : int
        {
            TpDocE = 1,
            TpDocS = 2,
            OrdAsc = 3,
            OrdTp = 4,
            AutoSincImport = 5,
            AutoSincExport = 6
        }

        /// <summary>
        /// Subfamily codes for the Terceiro family. Terceiros.Load accepts 1..11, from DtUltSinc to
        /// NrTercEmp, so the last member must stay the upper bound of that test.
        /// </summary>
        public enum ESubFamiliaTerceiros : int
        {
            DtUltSinc = 1,
            NrCliI = 2,
            NrCliF = 3,
            MarcasCli = 4,
            MarcasCliInc = 5,
            NomeVnd = 6,
            NrVnd = 7,
            NrDigCli = 8,
            NrDigFor = 9,
            NrDigFilial = 10,
            NrTercEmp=11
        }

        /// <summary>
        /// Subfamily codes for the Artigo family, accepted by Artigos.Load in the range 1..8
        /// (DtUltSinc to MarcasInc).
        /// </summary>
        public enum ESubFamiliaArtigos : int
        {
            DtUltSinc = 1,
            TpCod = 2,
            Preco = 3,
            Descricao = 4,
            CodInicial = 5,
            CodFinal = 6,
            Marcas = 7,
            MarcasInc = 8
        }

        /// <summary>
        /// Values meant for Artigos.TpCod, held there as a short. The default 0 matches Principal.
        /// </summary>
        public enum ETpCod : int
        {
            Principal = 0,
            Opcional = 1
        }

        /// <summary>
        /// Values meant for Documentos.OrdTp, stored as a short. The Documentos default of 0
        /// matches None.
        /// </summary>
        public enum EOrdTp : short
        {
            None = 0,
            PorCodigoArtigo = 1,
            PorQuantidade = 2,
            PorDescricaoArtigo = 3
        }

        /// <summary>
        /// Subfamily codes for the CCorrente family. CCorrente.Load reads only 1 and 2.
        /// </summary>
        public enum ESubFamiliaCCorrente : int
        {
            PrefConta = 1,
            NrDiasEmAb = 2
        }

        /// <summary>
        /// Subfamily codes for the Connection family, read by Connection.Load in the range 1..5.
        /// </summary>
        public enum ESubFamiliaConnection : int
        {
            User = 1,
            UserPwd = 2,
            ServerIP = 3,
            ServerPort = 4,
            LocalServerPort = 5
        }
        #endregion

        #region Columns
        /// <summary>
        /// Schema of the Config table: column definitions, the primary key and its constraint text.
        /// It is built once in the constructor and handed to the base class through the Config
        /// constructor.
        /// </summary>
        public class Columns : ColumColletion
        {
            #region ERecord enum's
            /// <summary>
            /// Column positions, used as indexes into m_columns. GetCmdSelectID also uses the first
            /// three as parameter indexes, so they must keep matching the order in which that
            /// command's parameters are passed.
            /// </summary>
            public enum Number : int
            {
                Familia = 0,
                SubFamilia = 1,
                Registo = 2,
                Detalhe = 3,
                Dados = 4

            }

            /// <summary>
            /// Key index passed to SetKey and read back as m_keyEnum in BuildRecordSetQry. PK_ID
            /// (0) is the only key, and the only one for which a WHERE condition is built.
            /// </summary>
            public enum KeyEnum : int
            {
                PK_ID=0
            }

            /// <summary>
            /// Column names used both in the schema and in every SQL string built in this file.
            /// Renaming one here renames it everywhere at once.
            /// </summary>
            public struct Name
            {
                public const string Familia = "Familia";
                public const string SubFamilia = "SubFamilia";
                public const string Registo = "Registo";
                public const string Detalhe = "Detalhe";
                public const string Dados = "Dados";
            }

            /// <summary>
            /// Parameter names used by ConfigEx.Insert and Update. Each statement refers to a value
            /// by one of these names and binds it through a DbParameter created with the same name.
            /// </summary>
            public struct Param
            {
                public const string Familia = "@Familia";
                public const string SubFamilia = "@SubFamilia";
                public const string Registo = "@Registo";
                public const string Detalhe = "@Detalhe";
                public const string Dados = "@Dados";
            }
            #endregion

            #region Columns Properties
            /// <summary>
            /// Fills m_columns in Number order, then builds the primary key over Familia,
            /// SubFamilia and Registo, so at most one row exists for each triple. Every Save and
            /// SaveField in ConfigEx leaves Registo at 0, which gives one row per family and
            /// subfamily pair.
            /// </summary>
            public Columns()
                : base("Config", 5)
            {
                m_columns[(int)Number.Familia] = new Column(Name.Familia, (int)Number.Familia, string.Format("[{0}] BIGINT NOT NULL", Name.Familia));
                m_columns[(int)Number.SubFamilia] = new Column(Name.SubFamilia, (int)Number.SubFamilia, string.Format("[{0}] BIGINT NOT NULL", Name.SubFamilia));
                m_columns[(int)Number.Registo] = new Column(Name.Registo, (int)Number.Registo, string.Format("[{0}] BIGINT NOT NULL", Name.Registo));
                // Detalhe defaults to 0 in the schema. RecordEx also starts it at 0, and no
                // ConfigEx writer changes it.
                m_columns[(int)Number.Detalhe] = new Column(Name.Detalhe, (int)Number.Detalhe, string.Format("[{0}] BIGINT NOT NULL DEFAULT (0)", Name.Detalhe));
                // Dados holds every setting as text, numbers and flags included. Its declared
                // length comes from MAXLEN_DADOS (256).
                m_columns[(int)Number.Dados] = new Column(Name.Dados, (int)Number.Dados, string.Format("[{0}] NVARCHAR({1})", Name.Dados, Config.MAXLEN_DADOS));
                // The key lists Familia, SubFamilia and Registo in that order, the same order in
                // which SetKeyID takes its values and BuildRecordSetQry reads them.
                m_pKey = new PrimaryKey("PK_Config", new IColumn[] { m_columns[(int)Number.Familia], m_columns[(int)Number.SubFamilia], m_columns[(int)Number.Registo] });

                // The same key as constraint text for table creation, ascending on each of the
                // three columns.
                string PK = TableBase.GetStmtCreatePK(true, "PK_Config", ColumnSortModeEnum.ASC, new String[] { Name.Familia, Name.SubFamilia, Name.Registo }).ToString();
                m_table_constraints = new TableConstraintDefinition(new String[] { PK }); 
            }
            #endregion
        }
        #endregion
        #region Config ctor.
        /// <summary>
        /// Column count. It equals the 5 passed to the Columns base constructor and the number of
        /// members in Columns.Number.
        /// </summary>
        public const int MAX_COLUMNS = 5;
        /// <summary>
        /// Length used in the NVARCHAR definition of the Dados column.
        /// </summary>
        public const short MAXLEN_DADOS = 256;
        /// <summary>
        /// Table name. It must equal the "Config" string given to the Columns base constructor,
        /// since ConfigEx builds its SQL from NAME while the schema uses that literal.
        /// </summary>
        public const string NAME = "Config";
        /// <summary>
        /// Binds the table name and a fresh Columns schema to the given database. Commands and
        /// records are created later, on demand.
        /// </summary>
        public Config(IDatabase db)
            : base(NAME, db, new Columns())
        {
        }
        #endregion
        #region Config protected Var commands definitions.
        /// <summary>
        /// Names of cached commands. The ToString of a member, here "selID", is the key under which
        /// GetCmdSelectID stores its command and later looks it up.
        /// </summary>
        protected enum CmdListName : int
        {
            selID = 0
        };
        #endregion

        #region Properties commun to all classes
        /// <summary>
        /// Obtem-nos do registo posicionado
        /// </summary>
        public ConfigRec RecordLocal
        {
            // Returns null when the base class's positioned record is not a ConfigRec, because of
            // the as cast.
            get { return m_record as ConfigRec; }
            set { m_record = value; }
        }
        #endregion

        #region RecordEx interface
        /// <summary>
        /// Plain holder for one row's five values, passed to ConfigEx.Insert. Every struct's Save
        /// reuses one instance and changes only SubFamilia and Dados between inserts, so Familia,
        /// Registo and Detalhe keep their first values throughout.
        /// </summary>
        public class RecordEx
        {
            private long m_Familia;
            private long m_SubFamilia;
            private long m_Registo;
            private long m_Detalhe;
            private string m_Dados;

            /// <summary>
            /// Starts with zero keys, zero Detalhe and an empty Dados. A writer that sets only
            /// Familia, SubFamilia and Dados therefore gets Registo 0 and Detalhe 0.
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
                set { m_Familia = value; }
            }

            public long SubFamilia
            {
                get { return m_SubFamilia; }
                set { m_SubFamilia = value; }
            }

            public long Registo
            {
                get { return m_Registo; }
                set { m_Registo = value; }
            }

            public long Detalhe
            {
                get { return m_Detalhe; }
                set { m_Detalhe = value; }
            }

            public string Dados
            {
                get { return m_Dados; }
                set { m_Dados = value; }
            }
        }
        /// <summary>
        /// Runs the cached single-row select for one exact key and returns the base class's result
        /// as a ConfigRec, or null when it is not one. For example, GetRec(100, 2, 0) looks up the
        /// row for Empresa DecQtd.
        /// </summary>
        public ConfigRec GetRec(long familia, long subfamilia, long registo)
        {
            return this.GetRecord(GetCmdSelectID(familia, subfamilia, registo)) as ConfigRec;
        }
        #endregion

        #region Config Key definitions.
        /// <summary>
        /// Sets a key range on PK_ID from begin and end values in key column order.
        /// BuildRecordSetQry later turns each begin and end pair into an equality or a BETWEEN, and
        /// swaps a pair given high to low. So SetKeyID(100,16,0,100,1,0) selects the same rows as
        /// SetKeyID(100,1,0,100,16,0).
        /// </summary>
        public void SetKeyID(long familiaB, long subfamiliaB, long registoB, long familiaE, long subfamiliaE, long registoE)
        {

            object[] ValB = new object[] { familiaB, subfamiliaB, registoB };
            object[] ValE = new object[] { familiaE, subfamiliaE, registoE };
            SetKey((int)Columns.KeyEnum.PK_ID, ValB, ValE);
        }
        #endregion
        #region Config IRecord creation.
        /// <summary>
        /// Gives the base class an empty ConfigRec laid out on this table's columns.
        /// </summary>
        public override IRecord CreateRecord()
        {
            return new ConfigRec(m_columns);
        }

        #endregion

        #region Config Record Set build qry.
        /// <summary>
        /// Builds the range query for the current key. The bounds are written into the text as
        /// numbers, one condition per key column, joined with AND. For example, begin (100,1,0) and
        /// end (100,16,0) give: SELECT * FROM [Config] WHERE [Familia]=100 AND [SubFamilia] BETWEEN
        /// 1 AND 16 AND [Registo]=0;
        /// </summary>
        protected override StringBuilder BuildRecordSetQry()
        {
            //QRY:Config
            StringBuilder str = new StringBuilder();
            str.AppendFormat("SELECT * FROM [{0}] WHERE", m_name);
            long valB1, valE1, valB2, valE2, valB3, valE3;
            //PK_ID
            Columns.KeyEnum k = (Columns.KeyEnum)m_keyEnum;
            // For PK_ID the begin and end arrays must each hold three values, in Familia,
            // SubFamilia, Registo order, as SetKeyID stores them.
            if (k == Columns.KeyEnum.PK_ID)
            {
                // Convert.ToInt64 unboxes the long values SetKeyID stores. A null element converts
                // to 0.
                valB1 = System.Convert.ToInt64(m_keyValBeg[0]);
                valE1 = System.Convert.ToInt64(m_keyValEnd[0]);
                valB2 = System.Convert.ToInt64(m_keyValBeg[1]);
                valE2 = System.Convert.ToInt64(m_keyValEnd[1]);
                valB3 = System.Convert.ToInt64(m_keyValBeg[2]);
                valE3 = System.Convert.ToInt64(m_keyValEnd[2]);
                
                //Ini
                long temp = 0;
                //Familia
                if (valB1 == valE1)
                    str.AppendFormat(" [{0}]={1}", Columns.Name.Familia, valB1);
                else
                {
                    // BETWEEN needs its lower bound first, so a reversed Familia pair is swapped.
                    // For example, begin 500 and end 100 become BETWEEN 100 AND 500.
                    if (valB1 > valE1)
                    {
                        temp = valE1;
                        valE1 = valB1;
                        valB1 = temp;
                    }
                    str.AppendFormat(" [{0}] BETWEEN {1} AND {2}", Columns.Name.Familia, valB1, valE1);
                }
                //SubFamilia
                if (valB2 == valE2)
                    str.AppendFormat(" AND [{0}]={1}", Columns.Name.SubFamilia, valB2);
                else
                {
                    // Same swap for SubFamilia. Each column is ordered on its own, so one reversed
                    // pair does not affect the others.
                    if (valB2 > valE2)
                    {
                        temp = valE2;
                        valE2 = valB2;
                        valB2 = temp;
                    }
                    str.AppendFormat(" AND [{0}] BETWEEN {1} AND {2}", Columns.Name.SubFamilia, valB2, valE2);
                }
                //Registo
                if (valB3 == valE3)
                    str.AppendFormat(" AND [{0}]={1}", Columns.Name.Registo, valB3);
                else
                {
                    // Same swap for Registo, the last key column.
                    if (valB3 > valE3)
                    {
                        temp = valE3;
                        valE3 = valB3;
                        valB3 = temp;
                    }
                    str.AppendFormat(" AND [{0}] BETWEEN {1} AND {2}", Columns.Name.Registo, valB3, valE3);
                }
                //Fim
                
            }
            str.Append(";");
            //FIM QRY:Config
            return str;
        }
        #endregion

        #region ConfigRec GetCmdSelectId
        /// <summary>
        /// Builds the parameterised select on the first call and caches it under "selID". Later
        /// calls only rewrite the three parameter values, so every caller gets the same command
        /// object. The command must be used before the next call changes its values.
        /// </summary>
        protected DbCommand GetCmdSelectID(long familia, long subfamilia, long registo)
        {
            // Looks up the cached command first; only a miss builds a new one.
            DbCommand cmd = base.GetCommand(CmdListName.selID.ToString());
            if (cmd == null)
            {
                string stmt = null;
                // Parameters 0..2 come from the base class. Their ParameterName values are placed
                // verbatim into the statement text.
                DbParameter fam = GetDbParameter(0);
                DbParameter subfam = GetDbParameter(1);
                DbParameter reg = GetDbParameter(2);
                stmt = string.Format("SELECT * FROM [{0}] WHERE [{1}]={2} AND [{3}]={4} AND [{5}]={6};", NAME, Columns.Name.Familia, fam.ParameterName, Columns.Name.SubFamilia, subfam.ParameterName, Columns.Name.Registo, reg.ParameterName);
                // The parameters are passed in the order fam, subfam, reg, and this order fixes
                // their positions in cmd.Parameters.
                cmd = m_db.GetCommand(stmt, fam, subfam, reg);
                base.AddCommand(CmdListName.selID.ToString(), cmd);
            }
            //Definições de parametros
            cmd.Parameters[(int)Columns.Number.Familia].Value = familia;
            // Parameter positions are taken from Columns.Number (Familia 0, SubFamilia 1, Registo
            // 2), which matches the order given to GetCommand above. Reordering either side puts
            // values on the wrong columns.
            cmd.Parameters[(int)Columns.Number.SubFamilia].Value = subfamilia;
            cmd.Parameters[(int)Columns.Number.Registo].Value = registo;
            return cmd;
        }
        #endregion
        #region ConfigEx interface
        /// <summary>
        /// In-memory copy of every setting, held as six structs, one per family. They are read from
        /// and written to the table through the database given to the constructor. Load fills them.
        /// Each struct's Save and SaveField take this ConfigEx to reach Insert.
        /// </summary>
        public class ConfigEx
        {
        /// <summary>
        /// Settings of the Empresa family (100). Each field pairs with the ESubFamiliaEmpresa code
        /// of the same name, except BrowseKeyDescrition, which pairs with BrowseKeyDescription.
        /// </summary>
        public struct Empresa
        {
            public int NrArm;
            public short DecQtd;
            public short DecVal;
            public short DecPrec;
            public bool AcumStockDiario;
            /// <summary>
            /// Bit set read by PvWithIVA and written by SetPvWithIVA. It is stored in Dados as
            /// decimal text.
            /// </summary>
            public long FlagPrecComIVA;
            /// <summary>
            /// Holds an ETpHistorico value as a short; Load stores whatever number is found.
            /// </summary>
            public short TpHistorico;
            public bool CliHistorico;
            public long NrDiasHistorico;
            public bool PrinterModoGrafico;
            public string PrinterSendInitSeq;
            public string BrowseKeyDescrition;
            public int BrowseKey;
            public string Plugin;
            public string Licenca;
            public string NomeTerminal;

            /// <summary>
            /// The int argument is ignored. It gives the struct a constructor that sets these
            /// defaults, because new Empresa() would leave every field zero, false or null instead.
            /// </summary>
            public Empresa(int x)
            {
                NrArm = 0;
                DecQtd = 3;
                DecVal = 2;
                DecPrec = 3;
                AcumStockDiario = false;
                FlagPrecComIVA = 0;
                TpHistorico = 2;
                CliHistorico = false;
                NrDiasHistorico = 0;
                PrinterModoGrafico = false;
                PrinterSendInitSeq = string.Empty;
                BrowseKeyDescrition = string.Empty;
                BrowseKey = 0;
                Plugin = string.Empty;
                Licenca = string.Empty;
                NomeTerminal = string.Empty;
            }

            /// <summary>
            /// True when an init sequence is set. Null and empty both count as none.
            /// </summary>
            public bool GetPrinterSendInitSeq()
            {
                return !string.IsNullOrEmpty(this.PrinterSendInitSeq);
            }

            /// <summary>
            /// Reads bit p of FlagPrecComIVA through BitManipulation.GetBit. The long is first cast
            /// to ulong, which in the default unchecked context keeps the bit pattern of a negative
            /// value.
            /// </summary>
            public bool PvWithIVA(short p)
            {
                return RALTAREL.Util.BitManipulation.GetBit((ulong)this.FlagPrecComIVA, (ushort)p);
            }

            /// <summary>
            /// Read, change one bit, write back. The field is copied to a ulong, SetBit edits that
            /// copy by ref, and the result is cast back to long. Because Empresa is a struct, the
            /// change lands only in the instance the method is called on.
            /// </summary>
            public void SetPvWithIVA(short p, bool on)
            {
                ulong fpiva = (ulong)this.FlagPrecComIVA;
                BitManipulation.SetBit(ref fpiva, (ushort)p, on);
                this.FlagPrecComIVA = (long)fpiva;
            }

            /// <summary>
            /// True if PvWithIVA reports any of bits 0..9 as set. Bits 10 and above are not
            /// checked, so a flag word whose set bits all lie there yields false.
            /// </summary>
            public bool ProcessaImposto()
            {
                for (short p = 0; p < 10; p++)
                {
                    if (PvWithIVA(p))
                        return true;
                }
                return false;
            }

            /// <summary>
            /// Reads every row of the Empresa family and overwrites only the fields whose rows
            /// exist and hold non-empty text; missing rows leave the constructor defaults. Because
            /// the struct is a value type, calling this on a copy updates only the copy, so
            /// ConfigEx.Load calls it on the field itself.
            /// </summary>
            public void Load(IDatabase db)
            {
                // Selects SubFamilia as column 0 and Dados as column 1, the indexes read below.
                string stmt = string.Format("SELECT {1},{2} FROM {0} WHERE {3}={4};",
                    Config.NAME,
                    Columns.Name.SubFamilia,
                    Columns.Name.Dados,
                    Columns.Name.Familia, (long)Config.EFamilia.Empresa);
                using (DbDataReader DbRead = db.ExecReader(stmt))
                {
                    string strValue = null;
                    while (DbRead.Read())
                    {
                        strValue = null;
                        // NULL Dados is turned into a null string here, so the next test can skip
                        // NULL and empty text alike. An empty string saved by Save therefore reads
                        // back as the default.
                        if (!DbRead.IsDBNull(1))
                            strValue = DbRead.GetString(1);
                        if (string.IsNullOrEmpty(strValue))
                            continue;
                        // GetInt64 reads SubFamilia as an integer, which the BIGINT column
                        // definition provides.
                        long subfam = DbRead.GetInt64(0);
                        // Codes outside 1..16 are skipped before the switch. The switch has no
                        // default branch, so an unknown code would be ignored there as well.
                        if (subfam < (long)Config.ESubFamiliaEmpresa.NrArm || subfam > (long)Config.ESubFamiliaEmpresa.NomeTerminal)
                            continue;
                        switch (subfam)
                        {
                            case (long)Config.ESubFamiliaEmpresa.NrArm:
                                // Convert throws FormatException for non-numeric text and
                                // OverflowException for text out of range. Either one ends Load
                                // early, and fields set from earlier rows keep their new values.
                                this.NrArm = System.Convert.ToInt32(strValue);
                                break;
                            case (long)Config.ESubFamiliaEmpresa.DecQtd:
                                this.DecQtd = System.Convert.ToInt16(strValue);
                                break;
                            case (long)Config.ESubFamiliaEmpresa.DecVal:
                                this.DecVal = System.Convert.ToInt16(strValue);
                                break;
                            case (long)Config.ESubFamiliaEmpresa.DecPrec:
                                this.DecPrec = System.Convert.ToInt16(strValue);
                                break;
                            case (long)Config.ESubFamiliaEmpresa.AcumStockDiario:
                                // Flags are stored as numbers and only 1 means true, so "0", "2"
                                // or "-1" all give false. The local val is reused by the later
                                // flag cases.
                                short val = System.Convert.ToInt16(strValue);
                                this.AcumStockDiario = val == 1;
                                break;
                            case (long)Config.ESubFamiliaEmpresa.FlagPrecComIVA:
                                this.FlagPrecComIVA = System.Convert.ToInt64(strValue);
                                break;
                            case (long)Config.ESubFamiliaEmpresa.TpHistorico:
                                this.TpHistorico = System.Convert.ToInt16(strValue);
                                break;
                            case (long)Config.ESubFamiliaEmpresa.CliHistorico:
                                val = System.Convert.ToInt16(strValue);
                                this.CliHistorico = val == 1;
                                break;
                            case (long)Config.ESubFamiliaEmpresa.NrDiasHistorico:
                                this.NrDiasHistorico = System.Convert.ToInt64(strValue);
                                break;
                            case (long)Config.ESubFamiliaEmpresa.PrinterModoGrafico:
                                val = System.Convert.ToInt16(strValue);
                                this.PrinterModoGrafico = val == 1;
                                break;
                            case (long)Config.ESubFamiliaEmpresa.PrinterSendInitSeq:
                                // Convert.ToString on a string returns that same string, so text
                                // fields are copied as stored.
                                this.PrinterSendInitSeq = System.Convert.ToString(strValue);
                                break;
                            case (long)Config.ESubFamiliaEmpresa.BrowseKey:
                                this.BrowseKey = System.Convert.ToInt32(strValue);
                                break;
                            case (long)Config.ESubFamiliaEmpresa.BrowseKeyDescription:
                                this.BrowseKeyDescrition = System.Convert.ToString(strValue);
                                break;
                            case (long)Config.ESubFamiliaEmpresa.Plugin:
                                this.Plugin = System.Convert.ToString(strValue);
                                break;
                            case (long)Config.ESubFamiliaEmpresa.Licenca:
                                this.Licenca = System.Convert.ToString(strValue);
                                break;
                            case (long)Config.ESubFamiliaEmpresa.NomeTerminal:
                                this.NomeTerminal = System.Convert.ToString(strValue);
                                break;
                        }
                    }
                }
            }

            /// <summary>
            /// Writes all sixteen Empresa fields in subfamily order through cfg.Insert, stopping at
            /// the first negative result and returning it. Rows written before that point stay
            /// written, since nothing here groups the inserts. On success it returns the result of
            /// the last insert or update.
            /// </summary>
            public int Save(ConfigEx cfg)
            {
                int r = 0;

                // One RecordEx is reused. Familia is set once, and only SubFamilia and Dados
                // change per field, so Registo and Detalhe stay 0.
                RecordEx rec = new RecordEx();
                rec.Familia = (long)EFamilia.Empresa;
                rec.SubFamilia = (long)ESubFamiliaEmpresa.NrArm;
                rec.Dados = this.NrArm.ToString();
                r = cfg.Insert(rec);
                if (r < 0)
                    return r;

                rec.SubFamilia = (long)ESubFamiliaEmpresa.DecQtd;
                rec.Dados = this.DecQtd.ToString();
                r = cfg.Insert(rec);
                if (r < 0)
                    return r;

                rec.SubFamilia = (long)ESubFamiliaEmpresa.DecVal;
                rec.Dados = this.DecVal.ToString();
                r = cfg.Insert(rec);
                if (r < 0)
                    return r;

                rec.SubFamilia = (long)ESubFamiliaEmpresa.DecPrec;
                rec.Dados = this.DecPrec.ToString();
                r = cfg.Insert(rec);
                if (r < 0)
                    return r;

                rec.SubFamilia = (long)ESubFamiliaEmpresa.AcumStockDiario;
                // Booleans are written as "1" or "0", the form Load turns back into true and
                // false.
                rec.Dados = this.AcumStockDiario ? "1" : "0";
                r = cfg.Insert(rec);
                if (r < 0)
                    return r;

                rec.SubFamilia = (long)ESubFamiliaEmpresa.FlagPrecComIVA;
                // The flag word is written as its decimal text and read back by Load with
                // Convert.ToInt64, so all 64 bits round-trip.
                rec.Dados = this.FlagPrecComIVA.ToString();
                r = cfg.Insert(rec);
                if (r < 0)
                    return r;

                rec.SubFamilia = (long)ESubFamiliaEmpresa.TpHistorico;
                rec.Dados = this.TpHistorico.ToString();
                r = cfg.Insert(rec);
                if (r < 0)
                    return r;

                rec.SubFamilia = (long)ESubFamiliaEmpresa.CliHistorico;
                rec.Dados = this.CliHistorico ? "1" : "0";
                r = cfg.Insert(rec);
                if (r < 0)
                    return r;

                rec.SubFamilia = (long)ESubFamiliaEmpresa.NrDiasHistorico;
                rec.Dados = this.NrDiasHistorico.ToString();
                r = cfg.Insert(rec);
                if (r < 0)
                    return r;

                rec.SubFamilia = (long)ESubFamiliaEmpresa.PrinterModoGrafico;
                rec.Dados = this.PrinterModoGrafico ? "1" : "0";
                r = cfg.Insert(rec);
                if (r < 0)
                    return r;

                rec.SubFamilia = (long)ESubFamiliaEmpresa.PrinterSendInitSeq;
                // String fields are written as they are. An empty one is skipped again by Load,
                // which leaves the empty default in place.
                rec.Dados = this.PrinterSendInitSeq;
                r = cfg.Insert(rec);
                if (r < 0)
                    return r;

                rec.SubFamilia = (long)ESubFamiliaEmpresa.BrowseKey;
                rec.Dados = this.BrowseKey.ToString();
                r = cfg.Insert(rec);
                if (r < 0)
                    return r;

                rec.SubFamilia = (long)ESubFamiliaEmpresa.BrowseKeyDescription;
                rec.Dados = this.BrowseKeyDescrition;
                r = cfg.Insert(rec);
                if (r < 0)
                    return r;

                rec.SubFamilia = (long)ESubFamiliaEmpresa.Plugin;
                // ToString is called on Plugin, Licenca and NomeTerminal, so these must not be
                // null when Save runs. The constructor and Load never set them to null.
                rec.Dados = Plugin.ToString();
                r = cfg.Insert(rec);
                if (r < 0)
                    return r;

                rec.SubFamilia = (long)ESubFamiliaEmpresa.Licenca;
                rec.Dados =Licenca.ToString();
                r = cfg.Insert(rec);
                if (r < 0)
                    return r;

                rec.SubFamilia = (long)ESubFamiliaEmpresa.NomeTerminal;
                rec.Dados = NomeTerminal.ToString();
                // The last result is returned without the negative check, so the caller receives
                // it whether or not it failed.
                r = cfg.Insert(rec);

                return r;
            }
            /// <summary>
            /// Writes one value under the Empresa family for any subfamily code, with no range
            /// check, so a code that Load does not accept is stored but never read into a field.
            /// SaveField(cfg, 2, "4") sets the DecQtd row to "4" but leaves this struct's DecQtd
            /// unchanged until the next Load.
            /// </summary>
            public int SaveField(ConfigEx cfg, long SubFamilia,string valor)
            {
                int r = 0;
                RecordEx rec = new RecordEx();
                rec.Familia = (long)EFamilia.Empresa;
                rec.SubFamilia =SubFamilia;
                rec.Dados = valor;
                r = cfg.Insert(rec);
                return r;
            }
            /// <summary>
            /// Maps an Empresa subfamily code to the Portuguese prompt for that setting; any other
            /// code gets the fallback text. BrowseKey and BrowseKeyDescription share one prompt.
            /// </summary>
            public string GetMsgStatusString(long Subfamilia)
            {
                switch (Subfamilia)
                {
                    case (long)ESubFamiliaEmpresa.NrArm:
                        return "Configurar o armazém.";
                    case (long)ESubFamiliaEmpresa.DecQtd:
                        return "Configurar o número de decimais para a quantidade.";
                    case (long)ESubFamiliaEmpresa.DecVal:
                        return "Configurar o número de decimais para o valor.";
                    case (long)ESubFamiliaEmpresa.DecPrec:
                        return "Configurar o número de decimais para o preço.";
                    case (long)ESubFamiliaEmpresa.AcumStockDiario:
                        return "Configurar a acumulação de stock.";
                    case (long)ESubFamiliaEmpresa.FlagPrecComIVA:
                        return "Configurar os preços com IVA incluído.";
                    case (long)ESubFamiliaEmpresa.TpHistorico:
                        return "Configurar o tipo de histórico. 1=Por nº de dias; 2=Por nº de documentos.";
                    case (long)ESubFamiliaEmpresa.CliHistorico:
                        return "Configurar o histórico por cliente.";
                    case (long)ESubFamiliaEmpresa.NrDiasHistorico:
                        return "Configurar o número de dias/número de documentos de histórico.";
                    case (long)ESubFamiliaEmpresa.PrinterModoGrafico:
                        return "Configurar a impressora em modo gráfico.";
                    case (long)ESubFamiliaEmpresa.PrinterSendInitSeq:
                        return "Configurar a sequência de inicialização da impressora.";
                    case (long)ESubFamiliaEmpresa.BrowseKey:
                        return "Configurar a tecla para browse.";
                    case (long)ESubFamiliaEmpresa.BrowseKeyDescription:
                        return "Configurar a tecla para browse.";
                    case (long)ESubFamiliaEmpresa.Plugin:
                        return "Configurar o nome do plugin a ser carregado pela aplicação.";
                    case (long)ESubFamiliaEmpresa.Licenca:
                        return "Iinserir a licença.";
                    case (long)ESubFamiliaEmpresa.NomeTerminal:
                        return "Inserir o nome do terminal.";
                }
                return "Código de subfamilia indefinido";
            }
        }

        /// <summary>
        /// Settings of the Terceiro family (300). Each field pairs with the ESubFamiliaTerceiros
        /// code of the same name.
        /// </summary>
        public struct Terceiros
        {
            public long DtUltSinc;

            public long NrCliI;

            public long NrCliF;

            public short MarcasCli;

            public bool MarcasCliInc;

            public string NomeVnd;

            public int NrVnd;

            public short NrDigCli;

            public short NrDigFor;

            public short NrDigFilial;
            public long NrTercEmp;


            /// <summary>
            /// Uses the same ignored-argument pattern as Empresa. The non-zero defaults, DtUltSinc
            /// and MarcasCli -1, stay in place until a stored non-empty row replaces them.
            /// </summary>
            public Terceiros(int x)
            {
                DtUltSinc = 20001201;
                NrCliI = 0;
                NrCliF = 0;
                MarcasCli = -1;
                MarcasCliInc = false;
                NomeVnd = string.Empty;
                NrVnd = 0;
                NrDigCli = 0;
                NrDigFor = 0;
                NrDigFilial = 0;
                NrTercEmp = 0;
            }

            /// <summary>
            /// Same read loop as Empresa.Load, filtered on family 300 and codes 1..11. Empty or
            /// NULL rows keep the defaults, and bad numbers throw.
            /// </summary>
            public void Load(IDatabase db)
            {
                string stmt = string.Format("SELECT {1},{2} FROM {0} WHERE {3}={4};",
                    Config.NAME,
                    Columns.Name.SubFamilia,
                    Columns.Name.Dados,
                    Columns.Name.Familia, (long)Config.EFamilia.Terceiro);
                using (DbDataReader DbRead = db.ExecReader(stmt))
                {
                    string strValue = null;
                    while (DbRead.Read())
                    {
                        strValue = null;
                        if (!DbRead.IsDBNull(1))
                            strValue = DbRead.GetString(1);
                        if (string.IsNullOrEmpty(strValue))
                            continue;
                        long subfam = DbRead.GetInt64(0);
                        if (subfam < (long)Config.ESubFamiliaTerceiros.DtUltSinc || subfam > (long)Config.ESubFamiliaTerceiros.NrTercEmp)
                            continue;
                        switch (subfam)
                        {
                            case (long)Config.ESubFamiliaTerceiros.DtUltSinc:
                                this.DtUltSinc = System.Convert.ToInt64(strValue);
                                break;
                            case (long)Config.ESubFamiliaTerceiros.NrCliI:
                                this.NrCliI = System.Convert.ToInt64(strValue);
                                break;
                            case (long)Config.ESubFamiliaTerceiros.NrCliF:
                                this.NrCliF = System.Convert.ToInt64(strValue);
                                break;
                            case (long)Config.ESubFamiliaTerceiros.MarcasCli:
                                this.MarcasCli = System.Convert.ToInt16(strValue);
                                break;
                            case (long)Config.ESubFamiliaTerceiros.MarcasCliInc:
                                // Only a stored 1 makes MarcasCliInc true; every other number
                                // gives false.
                                short val = System.Convert.ToInt16(strValue);
                                this.MarcasCliInc = (val == 1);
                                break;
                            case (long)Config.ESubFamiliaTerceiros.NomeVnd:
                                this.NomeVnd = System.Convert.ToString(strValue);
                                break;
                            case (long)Config.ESubFamiliaTerceiros.NrVnd:
                                this.NrVnd = Convert.ToInt32(strValue);
                                break;
                            case (long)Config.ESubFamiliaTerceiros.NrDigCli:
                                this.NrDigCli = Convert.ToInt16(strValue);
                                break;
                            case (long)Config.ESubFamiliaTerceiros.NrDigFor:
                                this.NrDigFor = Convert.ToInt16(strValue);
                                break;
                            case (long)Config.ESubFamiliaTerceiros.NrDigFilial:
                                this.NrDigFilial = Convert.ToInt16(strValue);
                                break;
                            case (long)Config.ESubFamiliaTerceiros.NrTercEmp:
                                this.NrTercEmp = Convert.ToInt64(strValue);
                                break;

                        }
                    }
                }
            }

            /// <summary>
            /// Writes eleven fields in code order through cfg.Insert, stopping at the first
            /// negative result. NomeVnd is written as it is, while numbers and the flag are written
            /// as text.
            /// </summary>
            public int Save(ConfigEx cfg)
            {
                int r = 0;
                RecordEx rec = new RecordEx();
                rec.Familia = (long)EFamilia.Terceiro;
                rec.SubFamilia = (long)ESubFamiliaTerceiros.DtUltSinc;
                rec.Dados = this.DtUltSinc.ToString();
                r = cfg.Insert(rec);
                if (r < 0)
                    return r;

                rec.SubFamilia = (long)ESubFamiliaTerceiros.NrCliI;
                rec.Dados = this.NrCliI.ToString();
                r = cfg.Insert(rec);
                if (r < 0)
                    return r;

                rec.SubFamilia = (long)ESubFamiliaTerceiros.NrCliF;
                rec.Dados = this.NrCliF.ToString();
                r = cfg.Insert(rec);
                if (r < 0)
                    return r;

                rec.SubFamilia = (long)ESubFamiliaTerceiros.MarcasCli;
                rec.Dados = MarcasCli.ToString();
                r = cfg.Insert(rec);
                if (r < 0)
                    return r;

                rec.SubFamilia = (long)ESubFamiliaTerceiros.MarcasCliInc;
                rec.Dados = MarcasCliInc ? "1" : "0";
                r = cfg.Insert(rec);
                if (r < 0)
                    return r;

                rec.SubFamilia = (long)ESubFamiliaTerceiros.NomeVnd;
                rec.Dados = this.NomeVnd;
                r = cfg.Insert(rec);
                if (r < 0)
                    return r;

                rec.SubFamilia = (long)ESubFamiliaTerceiros.NrVnd;
                rec.Dados = this.NrVnd.ToString();
                r = cfg.Insert(rec);
                if (r < 0)
                    return r;

                rec.SubFamilia = (long)ESubFamiliaTerceiros.NrDigCli;
                rec.Dados = this.NrDigCli.ToString();
                r = cfg.Insert(rec);
                if (r < 0)
                    return r;

                rec.SubFamilia = (long)ESubFamiliaTerceiros.NrDigFor;
                rec.Dados = this.NrDigFor.ToString();
                r = cfg.Insert(rec);
                if (r < 0)
                    return r;

                rec.SubFamilia = (long)ESubFamiliaTerceiros.NrDigFilial;
                rec.Dados = this.NrDigFilial.ToString();
                r = cfg.Insert(rec);
                if (r < 0)
                    return r;

                rec.SubFamilia = (long)ESubFamiliaTerceiros.NrTercEmp;
                rec.Dados = NrTercEmp.ToString();
                r = cfg.Insert(rec);

                return r;
            }
            /// <summary>
            /// Writes a single value under family 300 for any code, without checking it against
            /// ESubFamiliaTerceiros.
            /// </summary>
            public int SaveField(ConfigEx cfg, long SubFamilia, string valor)
            {
                int r = 0;
                RecordEx rec = new RecordEx();
                rec.Familia = (long)EFamilia.Terceiro;
                rec.SubFamilia = SubFamilia;
                rec.Dados = valor;
                r = cfg.Insert(rec);
                return r;
            }
            /// <summary>
            /// Portuguese prompt for each Terceiro code, or the fallback text for any other code.
            /// </summary>
            public string GetMsgStatusString(long Subfamilia)
            {
                switch (Subfamilia)
                {
                    case (long)ESubFamiliaTerceiros.DtUltSinc:
                        return "Configurar a data da última sincronização do cliente.";
                    case (long)ESubFamiliaTerceiros.NrCliI:
                        return "Configurar o número de inicial do intervalo de clientes.";
                    case (long)ESubFamiliaTerceiros.NrCliF:
                        return "Configurar o número de final do intervalo de clientes.";
                    case (long)ESubFamiliaTerceiros.MarcasCli:
                        return "Configurar a marca de clientes e inserir ou a excluir.";
                    case (long)ESubFamiliaTerceiros.MarcasCliInc:
                        return "Configurar a inclusão ou exclusão da marca de cliente.";
                    case (long)ESubFamiliaTerceiros.NomeVnd:
                        return "Configurar nome do vendedor.";
                    case (long)ESubFamiliaTerceiros.NrVnd:
                        return "Configurar o número de vendedor.";
                    case (long)ESubFamiliaTerceiros.NrDigCli:
                        return "Configurar o número de dígitos de cliente.";
                    case (long)ESubFamiliaTerceiros.NrDigFor:
                        return "Configurar o número de dígitos de fornecedor.";
                    case (long)ESubFamiliaTerceiros.NrDigFilial:
                        return "Configurar o número de dígitos de filial.";
                    case (long)ESubFamiliaTerceiros.NrTercEmp:
                        return "Configurar o número de terceiro de empresa.";
                }
                return "Código de subfamilia indefinido";
            }
        }

        /// <summary>
        /// Settings of the Artigo family (400). Each field pairs with the ESubFamiliaArtigos code
        /// of the same name.
        /// </summary>
        public struct Artigos
        {
            public long DtUltSinc;

            public short TpCod;

            public short Preco;

            public short Descricao;

            public string CodInicial;

            public string CodFinal;

            public short Marcas;

            public bool MarcasInc;

            /// <summary>
            /// Defaults are the DtUltSinc number, Marcas -1, zero for the short fields and an empty
            /// code range. The int argument is ignored.
            /// </summary>
            public Artigos(int x)
            {
                DtUltSinc = 20001201;
                TpCod = 0;
                Descricao = 0;
                Preco = 0;
                CodInicial = string.Empty;
                CodFinal = string.Empty;
                Marcas = -1;
                MarcasInc = false;
            }

            /// <summary>
            /// Same read loop for family 400, codes 1..8. CodInicial and CodFinal are kept as text,
            /// so codes with letters or leading zeros survive.
            /// </summary>
            public void Load(IDatabase db)
            {
                string stmt = string.Format("SELECT {1},{2} FROM {0} WHERE {3}={4};",
                    Config.NAME,
                    Columns.Name.SubFamilia,
                    Columns.Name.Dados,
                    Columns.Name.Familia, (long)Config.EFamilia.Artigo);
                using (DbDataReader DbRead = db.ExecReader(stmt))
                {
                    string strValue = null;
                    while (DbRead.Read())
                    {
                        strValue = null;
                        if (!DbRead.IsDBNull(1))
                            strValue = DbRead.GetString(1);
                        if (string.IsNullOrEmpty(strValue))
                            continue;
                        long subfam = DbRead.GetInt64(0);
                        if (subfam < (long)Config.ESubFamiliaArtigos.DtUltSinc || subfam > (long)Config.ESubFamiliaArtigos.MarcasInc)
                            continue;
                        switch (subfam)
                        {
                            case (long)Config.ESubFamiliaArtigos.DtUltSinc:
                                this.DtUltSinc = System.Convert.ToInt64(strValue);
                                break;
                            case (long)Config.ESubFamiliaArtigos.TpCod:
                                this.TpCod = System.Convert.ToInt16(strValue);
                                break;
                            case (long)Config.ESubFamiliaArtigos.Preco:
                                this.Preco = System.Convert.ToInt16(strValue);
                                break;
                            case (long)Config.ESubFamiliaArtigos.Descricao:
                                this.Descricao = System.Convert.ToInt16(strValue);
                                break;
                            case (long)Config.ESubFamiliaArtigos.CodInicial:
                                this.CodInicial = System.Convert.ToString(strValue);
                                break;
                            case (long)Config.ESubFamiliaArtigos.CodFinal:
                                this.CodFinal = System.Convert.ToString(strValue);
                                break;
                            case (long)Config.ESubFamiliaArtigos.Marcas:
                                this.Marcas = System.Convert.ToInt16(strValue);
                                break;
                            case (long)Config.ESubFamiliaArtigos.MarcasInc:
                                // Only a stored 1 makes MarcasInc true.
                                short val = System.Convert.ToInt16(strValue);
                                this.MarcasInc = (val == 1);
                                break;
                        }
                    }
                }
            }

            /// <summary>
            /// Writes eight fields in code order, stopping at the first negative result. CodInicial
            /// and CodFinal have ToString called on them, so they must not be null.
            /// </summary>
            public int Save(ConfigEx cfg)
            {
                int r = 0;
                RecordEx rec = new RecordEx();
                rec.Familia = (long)EFamilia.Artigo;
                rec.SubFamilia = (long)ESubFamiliaArtigos.DtUltSinc;
                rec.Dados = this.DtUltSinc.ToString();
                r = cfg.Insert(rec);
                if (r < 0)
                    return r;

                rec.SubFamilia = (long)ESubFamiliaArtigos.TpCod;
                rec.Dados = this.TpCod.ToString();
                r = cfg.Insert(rec);
                if (r < 0)
                    return r;

                rec.SubFamilia = (long)ESubFamiliaArtigos.Preco;
                rec.Dados = this.Preco.ToString();
                r = cfg.Insert(rec);
                if (r < 0)
                    return r;

                rec.SubFamilia = (long)ESubFamiliaArtigos.Descricao;
                rec.Dados = this.Descricao.ToString();
                r = cfg.Insert(rec);
                if (r < 0)
                    return r;

                rec.SubFamilia = (long)ESubFamiliaArtigos.CodInicial;
                rec.Dados = this.CodInicial.ToString();
                r = cfg.Insert(rec);
                if (r < 0)
                    return r;

                rec.SubFamilia = (long)ESubFamiliaArtigos.CodFinal;
                rec.Dados = this.CodFinal.ToString();
                r = cfg.Insert(rec);
                if (r < 0)
                    return r;

                rec.SubFamilia = (long)ESubFamiliaArtigos.Marcas;
                rec.Dados = this.Marcas.ToString();
                r = cfg.Insert(rec);
                if (r < 0)
                    return r;

                rec.SubFamilia = (long)ESubFamiliaArtigos.MarcasInc;
                rec.Dados = this.MarcasInc ? "1" : "0";
                r = cfg.Insert(rec);

                return r;
            }

            /// <summary>
            /// Writes a single value under family 400 without checking the code.
            /// </summary>
            public int SaveField(ConfigEx cfg, long SubFamilia, string valor)
            {
                int r = 0;
                RecordEx rec = new RecordEx();
                rec.Familia = (long)EFamilia.Artigo;
                rec.SubFamilia = SubFamilia;
                rec.Dados = valor;
                r = cfg.Insert(rec);
                return r;
            }
            /// <summary>
            /// Portuguese prompt per Artigo code. The ranges 0..4 and 0..9 appear only in the
            /// prompt text; neither Load nor Save enforces them.
            /// </summary>
            public string GetMsgStatusString(long Subfamilia)
            {
                switch (Subfamilia)
                {
                    case (long)ESubFamiliaArtigos.DtUltSinc:
                        return "Configurar a data da última sincronização do artigo.";
                    case (long)ESubFamiliaArtigos.TpCod:
                        return "Configurar o tipo de código usado: 0=Principal, 1=Opcional.";
                    case (long)ESubFamiliaArtigos.Preco:
                        return "Configurar o preço do artigo 0..4.";
                    case (long)ESubFamiliaArtigos.Descricao:
                        return "Configurar a descrição de artigo 0..9.";
                    case (long)ESubFamiliaArtigos.CodInicial:
                        return "Configurar o código inicial do intervalo de artigos a sincronizar.";
                    case (long)ESubFamiliaArtigos.CodFinal:
                        return "Configurar o código final do intervalo de artigos a sincronizar.";
                    case (long)ESubFamiliaArtigos.Marcas:
                        return "Configurar a marca de artigos a incluir ou a excluir.";
                    case (long)ESubFamiliaArtigos.MarcasInc:
                        return "Configurar a inclusão ou exclusão da marca do artigo.";
                }
                return "Código de subfamilia indefinido";
            }
        }

        /// <summary>
        /// Settings of the Documento family (200), one field per ESubFamiliaDocumentos code of the
        /// same name.
        /// </summary>
        public struct Documentos
        {
            public long TpDocE;

            public long TpDocS;

            public bool OrdAsc;

            public short OrdTp;

            public string AutoSincImport;

            public string AutoSincExport;

            /// <summary>
            /// OrdAsc defaults to true, so when no OrdAsc row exists, ordering is ascending. The
            /// other fields start at zero or empty.
            /// </summary>
            public Documentos(int x)
            {
                TpDocE = 0;
                TpDocS = 0;
                OrdAsc = true;
                OrdTp = 0;
                AutoSincImport = string.Empty;
                AutoSincExport = string.Empty;
            }

            /// <summary>
            /// Same read loop for family 200, codes 1..6. AutoSincImport and AutoSincExport are
            /// kept as raw text.
            /// </summary>
            public void Load(IDatabase db)
            {
                string stmt = string.Format("SELECT {1},{2} FROM {0} WHERE {3}={4};",
                    Config.NAME,
                    Columns.Name.SubFamilia,
                    Columns.Name.Dados,
                    Columns.Name.Familia, (long)Config.EFamilia.Documento);
                using (DbDataReader DbRead = db.ExecReader(stmt))
                {
                    string strValue = null;
                    while (DbRead.Read())
                    {
                        strValue = null;
                        if (!DbRead.IsDBNull(1))
                            strValue = DbRead.GetString(1);
                        if (string.IsNullOrEmpty(strValue))
                            continue;
                        long subfam = DbRead.GetInt64(0);
                        if (subfam < (long)Config.ESubFamiliaDocumentos.TpDocE || subfam > (long)Config.ESubFamiliaDocumentos.AutoSincExport)
                            continue;
                        switch (subfam)
                        {
                            case (long)Config.ESubFamiliaDocumentos.TpDocE:
                                this.TpDocE = System.Convert.ToInt64(strValue);
                                break;
                            case (long)Config.ESubFamiliaDocumentos.TpDocS:
                                this.TpDocS = System.Convert.ToInt64(strValue);
                                break;
                            case (long)Config.ESubFamiliaDocumentos.OrdAsc:
                                // A stored "0" gives false, and so does any value other than 1.
                                short val = System.Convert.ToInt16(strValue);
                                this.OrdAsc = val == 1;
                                break;
                            case (long)Config.ESubFamiliaDocumentos.OrdTp:
                                this.OrdTp = System.Convert.ToInt16(strValue);
                                break;
                            case (long)Config.ESubFamiliaDocumentos.AutoSincImport:
                                this.AutoSincImport = System.Convert.ToString(strValue);
                                break;
                            case (long)Config.ESubFamiliaDocumentos.AutoSincExport:
                                this.AutoSincExport = System.Convert.ToString(strValue);
                                break;
                        }
                    }
                }
            }

            /// <summary>
            /// Writes six fields in code order, stopping at the first negative result. The two
            /// AutoSinc strings must not be null because ToString is called on them.
            /// </summary>
            public int Save(ConfigEx cfg)
            {
                int r = 0;
                RecordEx rec = new RecordEx();
                rec.Familia = (long)EFamilia.Documento;
                rec.SubFamilia = (long)ESubFamiliaDocumentos.TpDocE;
                rec.Dados = this.TpDocE.ToString();
                r = cfg.Insert(rec);
                if (r < 0)
                    return r;

                rec.SubFamilia = (long)ESubFamiliaDocumentos.TpDocS;
                rec.Dados = this.TpDocS.ToString();
                r = cfg.Insert(rec);
                if (r < 0)
                    return r;

                rec.SubFamilia = (long)ESubFamiliaDocumentos.OrdAsc;
                rec.Dados = this.OrdAsc ? "1" : "0";
                r = cfg.Insert(rec);
                if (r < 0)
                    return r;

                rec.SubFamilia = (long)ESubFamiliaDocumentos.OrdTp;
                rec.Dados = this.OrdTp.ToString();
                r = cfg.Insert(rec);
                if (r < 0)
                    return r;

                rec.SubFamilia = (long)ESubFamiliaDocumentos.AutoSincImport;
                rec.Dados = this.AutoSincImport.ToString();
                r = cfg.Insert(rec);
                if (r < 0)
                    return r;

                rec.SubFamilia = (long)ESubFamiliaDocumentos.AutoSincExport;
                rec.Dados = this.AutoSincExport.ToString();
                r = cfg.Insert(rec);

                return r;
            }
            /// <summary>
            /// Writes a single value under family 200 without checking the code.
            /// </summary>
            public int SaveField(ConfigEx cfg, long SubFamilia, string valor)
            {
                int r = 0;
                RecordEx rec = new RecordEx();
                rec.Familia = (long)EFamilia.Documento;
                rec.SubFamilia = SubFamilia;
                rec.Dados = valor;
                r = cfg.Insert(rec);
                return r;
            }
            /// <summary>
            /// Portuguese prompt per Documento code, with the fallback text for any other.
            /// </summary>
            public string GetMsgStatusString(long Subfamilia)
            {
                switch (Subfamilia)
                {
                    case (long)ESubFamiliaDocumentos.TpDocE:
                        return "Configurar o tipo de documento de entrada de stock.";
                    case (long)ESubFamiliaDocumentos.TpDocS:
                        return "Configurar o tipo de documento de saída de stock.";
                    case (long)ESubFamiliaDocumentos.OrdAsc:
                        return "Configurar o tipo de ordenação.true=ascendente,false=descendente.";
                    case (long)ESubFamiliaDocumentos.OrdTp:
                        return "Configurar o tipo de ordenação. 1=Ordenação por código de artigo; 2=Ordenação por quantidade;3=Ordenação pela descrição do artigo";
                    case (long)ESubFamiliaDocumentos.AutoSincImport:
                        return "Configurar a lista de tabelas para importar do OBVEBEX(Ex:A;T;D;N;CC;CL;CD;MD;ME;CP;ST)\r\nA=Artigos;T=Terceiros;D=Documentos;N=Matriz de negociações;CC=Conta Corrente;\r\nCL=Campos tipo Lista;CD=Campos Definidos;MD=Matriz de descontos;\r\nME=Modos de Expedição;CP=Condições de pagamento;ST=Situação Cliente.";
                    case (long)ESubFamiliaDocumentos.AutoSincExport:
                        return "Configurar a lista de documentos para exportar para o ObveBex(Ex:V040;V080;B040;B080).";
                }
                return "Código de subfamilia indefinido";
            }
        }

        /// <summary>
        /// Settings of the CCorrente family (500): a text prefix and a day count.
        /// </summary>
        public struct CCorrente
        {
            public string PrefConta;

            public long NrDiasEmAb;

            /// <summary>
            /// Both fields start empty or zero; the int argument is ignored.
            /// </summary>
            public CCorrente(int x)
            {
                PrefConta = string.Empty;
                NrDiasEmAb = 0;
            }

            /// <summary>
            /// Same read loop for family 500, accepting only codes 1 and 2.
            /// </summary>
            public void Load(IDatabase db)
            {
                string stmt = string.Format("SELECT {1},{2} FROM {0} WHERE {3}={4};",
                    Config.NAME,
                    Columns.Name.SubFamilia,
                    Columns.Name.Dados,
                    Columns.Name.Familia, (long)Config.EFamilia.CCorrente);
                using (DbDataReader DbRead = db.ExecReader(stmt))
                {
                    string strValue = null;
                    while (DbRead.Read())
                    {
                        strValue = null;
                        if (!DbRead.IsDBNull(1))
                            strValue = DbRead.GetString(1);
                        if (string.IsNullOrEmpty(strValue))
                            continue;
                        long subfam = DbRead.GetInt64(0);
                        if (subfam < (long)Config.ESubFamiliaCCorrente.PrefConta || subfam > (long)Config.ESubFamiliaCCorrente.NrDiasEmAb)
                            continue;
                        switch (subfam)
                        {
                            case (long)Config.ESubFamiliaCCorrente.PrefConta:
                                this.PrefConta = System.Convert.ToString(strValue);
                                break;
                            case (long)Config.ESubFamiliaCCorrente.NrDiasEmAb:
                                this.NrDiasEmAb = System.Convert.ToInt64(strValue);
                                break;
                        }
                    }
                }
            }

            /// <summary>
            /// Writes PrefConta, then NrDiasEmAb, and returns early only if the first write is
            /// negative.
            /// </summary>
            public int Save(ConfigEx cfg)
            {
                int r = 0;
                RecordEx rec = new RecordEx();
                rec.Familia = (long)EFamilia.CCorrente;
                rec.SubFamilia = (long)ESubFamiliaCCorrente.PrefConta;
                rec.Dados = this.PrefConta.ToString();
                r = cfg.Insert(rec);
                if (r < 0)
                    return r;

                rec.SubFamilia = (long)ESubFamiliaCCorrente.NrDiasEmAb;
                rec.Dados = this.NrDiasEmAb.ToString();
                r = cfg.Insert(rec);

                return r;
            }
            /// <summary>
            /// Writes a single value under family 500 without checking the code.
            /// </summary>
            public int SaveField(ConfigEx cfg, long SubFamilia, string valor)
            {
                int r = 0;
                RecordEx rec = new RecordEx();
                rec.Familia = (long)EFamilia.CCorrente;
                rec.SubFamilia = SubFamilia;
                rec.Dados = valor;
                r = cfg.Insert(rec);
                return r;
            }
            /// <summary>
            /// Portuguese prompt for the two CCorrente codes, or the fallback text.
            /// </summary>
            public string GetMsgStatusString(long Subfamilia)
            {
                switch (Subfamilia)
                {
                    case (long)ESubFamiliaCCorrente.PrefConta:
                        return "Configurar o prefixo de conta.";
                    case (long)ESubFamiliaCCorrente.NrDiasEmAb:
                        return "Configurar o número de dias para documentos de conta corrente em aberto.";
                }
                return "Código de subfamilia indefinido";
            }
        }

        /// <summary>
        /// Settings of the Connection family (600). Every value, the password field included, is
        /// stored as text in Dados like any other setting.
        /// </summary>
        public struct Connection
        {
            public string User;

            public string UserPwd;

            public int ServerPort;

            public string ServerIP;
            public int LocalServerPort;

            /// <summary>
            /// Strings start empty and ports start at 0; the int argument is ignored.
            /// </summary>
            public Connection(int x)
            {
                User = string.Empty;
                UserPwd = string.Empty;
                ServerIP = string.Empty;
                ServerPort = 0;
                LocalServerPort = 0;
            }

            /// <summary>
            /// Same read loop for family 600, codes 1..5.
            /// </summary>
            public void Load(IDatabase db)
            {
                string stmt = string.Format("SELECT {1},{2} FROM {0} WHERE {3}={4};",
                    Config.NAME,
                    Columns.Name.SubFamilia,
                    Columns.Name.Dados,
                    Columns.Name.Familia, (long)Config.EFamilia.Connection);
                using (DbDataReader DbRead = db.ExecReader(stmt))
                {
                    string strValue = null;
                    while (DbRead.Read())
                    {
                        strValue = null;
                        if (!DbRead.IsDBNull(1))
                            strValue = DbRead.GetString(1);
                        if (string.IsNullOrEmpty(strValue))
                            continue;
                        long subfam = DbRead.GetInt64(0);
                        if (subfam < (long)Config.ESubFamiliaConnection.User || subfam > (long)Config.ESubFamiliaConnection.LocalServerPort)
                            continue;
                        switch (subfam)
                        {
                            case (long)Config.ESubFamiliaConnection.User:
                                this.User = System.Convert.ToString(strValue);
                                break;
                            case (long)Config.ESubFamiliaConnection.UserPwd:
                                this.UserPwd = System.Convert.ToString(strValue);
                                break;
                            case (long)Config.ESubFamiliaConnection.ServerIP:
                                this.ServerIP = System.Convert.ToString(strValue);
                                break;
                            case (long)Config.ESubFamiliaConnection.ServerPort:
                                // Ports are parsed as int. Non-numeric text throws FormatException
                                // and text beyond the int range throws OverflowException.
                                this.ServerPort = Convert.ToInt32(strValue);
                                break;
                            case (long)Config.ESubFamiliaConnection.LocalServerPort:
                                this.LocalServerPort = Convert.ToInt32(strValue);
                                break;
                        }
                    }
                }
            }
            /// <summary>
            /// Writes five fields in code order, stopping at the first negative result. User,
            /// UserPwd and ServerIP must not be null because ToString is called on them.
            /// </summary>
            public int Save(ConfigEx cfg)
            {
                int r = 0;
                RecordEx rec = new RecordEx();
                rec.Familia = (long)EFamilia.Connection;
                rec.SubFamilia = (long)ESubFamiliaConnection.User;
                rec.Dados = this.User.ToString();
                r = cfg.Insert(rec);
                if (r < 0)
                    return r;

                rec.SubFamilia = (long)ESubFamiliaConnection.UserPwd;
                rec.Dados = this.UserPwd.ToString();
                r = cfg.Insert(rec);
                if (r < 0)
                    return r;

                rec.SubFamilia = (long)ESubFamiliaConnection.ServerIP;
                rec.Dados = this.ServerIP.ToString();
                r = cfg.Insert(rec);
                if (r < 0)
                    return r;

                rec.SubFamilia = (long)ESubFamiliaConnection.ServerPort;
                rec.Dados = this.ServerPort.ToString();
                r = cfg.Insert(rec);
                if (r < 0)
                    return r;

                rec.SubFamilia = (long)ESubFamiliaConnection.LocalServerPort;
                rec.Dados = this.LocalServerPort.ToString();
                r = cfg.Insert(rec);

                return r;
            }
            /// <summary>
            /// Writes a single value under family 600 without checking the code.
            /// </summary>
            public int SaveField(ConfigEx cfg, long SubFamilia, string valor)
            {
                int r = 0;
                RecordEx rec = new RecordEx();
                rec.Familia = (long)EFamilia.Connection;
                rec.SubFamilia = SubFamilia;
                rec.Dados = valor;
                r = cfg.Insert(rec);
                return r;
            }
            /// <summary>
            /// Portuguese prompt per Connection code, or the fallback text.
            /// </summary>
            public string GetMsgStatusString(long Subfamilia)
            {
                switch (Subfamilia)
                {
                    case (long)ESubFamiliaConnection.User:
                        return "Configurar o nome do utilizador para a conexão.";
                    case (long)ESubFamiliaConnection.UserPwd:
                        return "Configurar a palavra passe de conexão.";
                    case (long)ESubFamiliaConnection.ServerIP:
                        return "Configurar o IP do servidor.";
                    case (long)ESubFamiliaConnection.ServerPort:
                        return "Configurar o porto do servidor.";
                    case (long)ESubFamiliaConnection.LocalServerPort:
                        return "Configurar o porto do servidor local.";
                }
                return "Código de subfamilia indefinido";
            }
        }

            /// <summary>
            /// Each family struct is held as a field, so Load and SetPvWithIVA called through the
            /// field change this object's data. Reading one into a local variable gives a copy
            /// whose changes do not come back.
            /// </summary>
            public Empresa m_Empresa;
            public Terceiros m_Terceiros;
            public Artigos m_Artigos;
            public Documentos m_Documentos;
            public CCorrente m_CCorrente;
            public Connection m_Connection;

            /// <summary>
            /// Database used by Load, Insert and Update, set once in the constructor.
            /// </summary>
            private IDatabase m_db;

            /// <summary>
            /// Starts every struct at its defaults without touching the database; call Load to read
            /// the stored values.
            /// </summary>
            public ConfigEx(IDatabase db)
            {
                m_db = db;
                m_Empresa = new Empresa(0);
                m_Terceiros = new Terceiros(0);
                m_Artigos = new Artigos(0);
                m_Documentos = new Documentos(0);
                m_CCorrente = new CCorrente(0);
                m_Connection = new Connection(0);
            }

            /// <summary>
            /// Loads the six families one after another, each with its own query. An exception from
            /// one family stops the call and leaves the families after it at their defaults.
            /// </summary>
            public void Load()
            {
                m_Empresa.Load(m_db);
                m_Terceiros.Load(m_db);
                m_Artigos.Load(m_db);
                m_Documentos.Load(m_db);
                m_CCorrente.Load(m_db);
                m_Connection.Load(m_db);
            }

            /// <summary>
            /// Writes one row keyed by Familia, SubFamilia and Registo. It first checks whether
            /// that row exists and, if so, hands the record to Update; otherwise it inserts all
            /// five values through parameters. It returns the count from ExecNonQuery, which the
            /// Save methods treat as failure only when negative.
            /// </summary>
            public int Insert(RecordEx rec)
            {
                // The key values are written into this lookup as numbers. It returns the Familia
                // value of a matching row, which is positive for every EFamilia code.
                string stmt = string.Format("SELECT TOP (1) {1} FROM {0} WHERE {1}={2} AND {3}={4} AND {5}={6};",
                    Config.NAME,
                    Columns.Name.Familia, rec.Familia,
                    Columns.Name.SubFamilia, rec.SubFamilia,
                    Columns.Name.Registo, rec.Registo);
                long Total = m_db.ExecScalar<long>(stmt);
                // A positive result means the row exists and goes to Update; 0 or less leads to
                // the insert below.
                if (Total > 0)
                    return Update(rec);

                string fam = Columns.Param.Familia;
                string subfam = Columns.Param.SubFamilia;
                string reg = Columns.Param.Registo;
                string det = Columns.Param.Detalhe;
                string val = Columns.Param.Dados;
                // Parameter types follow the schema: Int64 for the three key columns and Detalhe,
                // and String for Dados.
                DbParameter p1 = m_db.CreateParameter(fam);
                p1.DbType = System.Data.DbType.Int64;
                DbParameter p2 = m_db.CreateParameter(subfam);
                p2.DbType = System.Data.DbType.Int64;
                DbParameter p3 = m_db.CreateParameter(reg);
                p3.DbType = System.Data.DbType.Int64;
                DbParameter p4 = m_db.CreateParameter(det);
                p4.DbType = System.Data.DbType.Int64;
                DbParameter p5 = m_db.CreateParameter(val);
                p5.DbType = System.Data.DbType.String;
                // Values are bound in the same order as the parameters: Familia, SubFamilia,
                // Registo, Detalhe, Dados.
                m_db.SetParametersValues(new DbParameter[] { p1, p2, p3, p4, p5 }, rec.Familia, rec.SubFamilia, rec.Registo, rec.Detalhe, rec.Dados);

                // The VALUES list uses the @ names, so Dados travels as a parameter value and is
                // never formatted into the statement text.
                stmt = string.Format("INSERT INTO {0} ({1},{2},{3},{4},{5}) VALUES({6},{7},{8},{9},{10});",
                    Config.NAME,
                    Columns.Name.Familia,
                    Columns.Name.SubFamilia,
                    Columns.Name.Registo,
                    Columns.Name.Detalhe,
                    Columns.Name.Dados,
                    fam, subfam, reg, det, val);
                return m_db.ExecNonQuery(stmt, p1, p2, p3, p4, p5);
            }

            /// <summary>
            /// Overwrites Detalhe and Dados of the row matched by the three key columns. The key
            /// values are bound only for the WHERE and are not changed. It is reached only from
            /// Insert, after the existence check.
            /// </summary>
            private int Update(RecordEx rec)
            {
                string fam = Columns.Param.Familia;
                string subfam = Columns.Param.SubFamilia;
                string reg = Columns.Param.Registo;
                string det = Columns.Param.Detalhe;
                string val = Columns.Param.Dados;
                DbParameter p1 = m_db.CreateParameter(fam);
                p1.DbType = System.Data.DbType.Int64;
                DbParameter p2 = m_db.CreateParameter(subfam);
                p2.DbType = System.Data.DbType.Int64;
                DbParameter p3 = m_db.CreateParameter(reg);
                p3.DbType = System.Data.DbType.Int64;
                DbParameter p4 = m_db.CreateParameter(det);
                p4.DbType = System.Data.DbType.Int64;
                DbParameter p5 = m_db.CreateParameter(val);
                p5.DbType = System.Data.DbType.String;
                m_db.SetParametersValues(new DbParameter[] { p1, p2, p3, p4, p5 }, rec.Familia, rec.SubFamilia, rec.Registo, rec.Detalhe, rec.Dados);
                // Format slots 1 to 6 build the WHERE on the key and slots 7 to 10 build the SET
                // list. The slot numbers must stay paired with the argument order that follows.
                string stmt = string.Format("UPDATE {0} SET {7}={8},{9}={10} WHERE {1}={2} AND {3}={4} AND {5}={6};",
                    Config.NAME,
                    Columns.Name.Familia,
                    fam,
                    Columns.Name.SubFamilia,
                    subfam,
                    Columns.Name.Registo,
                    reg,
                    Columns.Name.Detalhe,
                    det,
                    Columns.Name.Dados,
                    val);
                return m_db.ExecNonQuery(stmt, p1, p2, p3, p4, p5);
            }

        }
        #endregion

        public enum Version : short
        {
            Last = 0
        }

    }
}
