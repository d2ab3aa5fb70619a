using System;
using System.Diagnostics;
using System.Text;
using System.Data.SqlTypes;
using System.Data.Common;

using System.Data.SQLite;

using RALTAREL.Common;
using RALTAREL.DB;

namespace RALTAREL.Table
{
	/// <summary>
	/// Classe para tratamento da tabela TBL_Terc
	/// </summary>
	public class Terceiro : SQLiteTableBase
	{
        #region Enums
        /// <summary>
        /// Define Enumeradore de erro desta tabela
        /// </summary>
        /// <remarks>
        /// Os valores limites variam de -10.000 a -9.000.
        /// Os valores inferiores a -10.000 quando o erro é na classe base.
        /// Qualquer enumerador (para codigo de erro e flags), 
        /// deve iniciar com -10.000 ou 1 conforme o caso.
        /// </remarks>
        public enum TerStatus
        {
            /// <summary>Erro desconhecido.</summary>
            [EnumDescriptionAttribute("Erro desconhecido.", LCID = 2070)]
            EXCEPTION = -10000,
            /// <summary>Terceiro sem NIF.</summary>
            [EnumDescriptionAttribute("Terceiro sem NIF.")]
            TERCEIRO_NO_NIF = -9999,
            /// <summary>NIF existente.</summary>
            [EnumDescriptionAttribute("NIF existente.")]
            TERCEIRO_DUPLICATED_NIF = -9998,
            /// <summary>O Terceiro está a ser usado em documentos.</summary>
            [EnumDescriptionAttribute("O Terceiro está a ser usado em documentos.")]
            TERCEIRO_USED_IN_DOC = -9997,
            /// <summary>O Terceiro está a ser usado em contas correntes.</summary>
            [EnumDescriptionAttribute("O Terceiro está a ser usado em contas correntes.")]
            TERCEIRO_USED_IN_CC = -9996,
            /// <summary>OK</summary>
            [EnumDescriptionAttribute("OK")]
            OK = 0,
        }

        /// <summary>
        /// Nomes dos comandos
        /// </summary>
        protected enum CmdListName
        {
            /// <summary>
            /// The member names are used as keys in the command cache, so renaming one rebuilds a
            /// separate entry.
            /// </summary>
            selAITerc = 0,
            selNIF,
            selNrCliNrFil,
            selNrFornNrFil
        };

        /// <summary>
        /// Versões possíveis da tabela.
        /// </summary>
        public enum Version : short
        {
            Last = 0
        }

		/// <summary>
		/// Define enumeradores de flags desta tabela
		/// </summary>
		/// <remarks>
		/// Os valores limites variam de -10.000 a -9.000.
		/// Os valores inferiores a -10.000 quando o erro é na classe base.
		/// Qualquer enumerador (para codigo de erro e flags), 
		/// deve iniciar com -10.000 ou 1 conforme o caso.
		/// </remarks>
		public enum TerFlags : short
		{
            CtrlCCFil = 0,
            Reserva01 = 1,
            Reserva02 = 2,
            Reserva03 = 3,
            Reserva04 = 4,
            Reserva05 = 5,
            Reserva06 = 6,
            Reserva07 = 7,
            Reserva08 = 8,
            Reserva09 = 9,
            Reserva10 = 10,
            Reserva11 = 11,
            Reserva12 = 12,
            Reserva13 = 13,
            Reserva14 = 14,
            Reserva15 = 15
		}
        #endregion

		/// <summary>
		/// Numero de colunas da tabela
		/// </summary>
		public const int MAX_COLUMNS = 23;

		/// <summary>
		/// Indica o nome da tabela.
		/// </summary>
		public const string NAME = "TBL_Terc";

        #region Const values
        /// <summary>
        /// Tamanho do campo em carateres => 64
        /// </summary>
        public const short MAXLEN_NOME = 64;
        /// <summary> 
        /// Tamanho do campo em carateres => 64
        /// </summary>
        public const short MAXLEN_MORADA = 64;
        /// <summary>
        /// Tamanho do campo em carateres => 32
        /// </summary>
        public const short MAXLEN_LOCAL = 32;
        /// <summary> 
        /// Tamanho do campo em carateres => 60
        /// </summary>
        public const short MAXLEN_CODPOST = 60;
        /// <summary>
        /// Tamanho do campo em carateres => 16
        /// </summary>
        public const short MAXLEN_NIF = 16;
        /// <summary> 
        /// Tamanho do campo em carateres => 15
        /// </summary>
        public const short MAXLEN_TELEF = 15;
        /// <summary>
        /// Tamanho do campo em carateres => 15
        /// </summary>
        public const short MAXLEN_TELEM = 15;
        /// <summary>
        /// Tamanho do campo em carateres => 64
        /// </summary>
        public const short MAXLEN_OBS = 64;
        /// <summary>
        /// Tamanho do campo em carateres => 32
        /// </summary>
        public const short MAXLEN_EMAIL = 32;
        /// <summary>
        /// Tamanho do campo em carateres => 32
        /// </summary>
        public const short MAXLEN_CLIINSENCIVA = 32;
        /// <summary>
        /// Tamanho do campo em carateres => 32
        /// </summary>
        public const short MAXLEN_FORNISENCIVA = 32;
        #endregion
        
        #region Constructors
        /// <summary>
		/// Inicializa a tabela TBL_Terc na base de dados indicada.
		/// </summary>
		/// <param name="database"></param>
		public Terceiro(IDatabase database)
			//inicializa classe base com os valores do chamador
			: base(Terceiro.NAME, database, new Columns())
		{
			//nada a fazer
		}
		#endregion
        #region Properties
        /// <summary>
        /// Traemnfere para esta classe a propriedade de base Record com o cast adequado.
        /// </summary>
        public TerceiroRec RecordLocal
        {
            // Returns null if the base record is not a TerceiroRec.
            get { return m_record as TerceiroRec; }
            set { m_record = value; }
        }
        #endregion
        #region Methods
        #region ReCordSetBuilders
        /// <summary>
		/// Faz select de um registo num RecordSet, através do seu ID.
        /// </summary>
        public TerceiroRec GetRec_ByAITerc(long aiterc)
        {
            // Returns null when no record is found or the record is of another type.
            return GetRecord(GetCmdSelectAITerc(aiterc)) as TerceiroRec;
        }
        /// <summary>
        /// Faz select de um conjunto de registos num RecordSet, através do seu NIF
        /// </summary>
        /// <returns></returns>
        public RecordSet GetRecSet_ByNIF(string nif)
        {
            return GetRecordSet(GetCmdSelectNIF(nif));
        }
        /// <summary>
        /// Faz select de um conjunto de registos num RecordSet, através do seu NrCli e NrFil
        /// </summary>
        /// <returns></returns>
        public RecordSet GetRecSet_ByNrCliNrFil(long nrcli, short nrfil)
        {
            return GetRecordSet(GetCmdSelectNrCliNrFil(nrcli, nrfil));
        }
        /// <summary>
        /// Faz select de um conjunto de registos num RecordSet, através do seu NrFor e NrFil
        /// </summary>
        /// <returns></returns>
        public RecordSet GetRecSet_ByNrForNrFil(long nrfor, short nrfil)
        {
            return GetRecordSet(GetCmdSelectNrForNrFil(nrfor, nrfil));
        }

        #endregion
        #region KeyBuilders

        /// <summary>
        /// Define a chave de selecção entre AITercB e AITercE.
        /// </summary>
        public void SetKeyID(long aitercB, long aitercE)
        {
            object[] bval = { aitercB };
            object[] eval = { aitercE };

            // The key takes one value per bound, matching the single AI_Terc column.
            SetKey((int)Columns.KeyEnum.PK_AITerc, bval, eval);
        }

        /// <summary>
        /// Define a chave de selecção entre nifB e nifE.
        /// </summary>
        public void SetKeyNIF(string nifB, string nifE)
        {
            object[] bval = { nifB };
            object[] eval = { nifE };

            // The NIF bounds are compared as text.
            SetKey((int)Columns.KeyEnum.IX_NIF, bval, eval);
        }

        /// <summary>
        /// Define a chave de selecção entre NrCliB-NrFilB e NrCliE-NrFilE.
        /// </summary>
        /// <param name="nrcliB">Cliente do limite inferior.</param>
        /// <param name="nrfilB">Filial do limite inferior.</param>
        /// <param name="nrcliE">Cliente do limite superior.</param>
        /// <param name="nrfilE">Filial do limite superior.</param>
        public void SetKeyNrCli(long nrcliB, short nrfilB, long nrcliE, short nrfilE)
        {
            // Values follow the index column order: customer number, then branch.
            object[] bval = { nrcliB, nrfilB };
            object[] eval = { nrcliE, nrfilE };

            SetKey((int)Columns.KeyEnum.IX_NrCliNrFil, bval, eval);
        }

        /// <summary>
        /// Define a chave de selecção entre NrForB-NrFilB e NrForE-NrFilE.
        /// </summary>
        /// <param name="nrforB">Fornecedor do limite inferior.</param>
        /// <param name="nrfilB">Filial do limite inferior.</param>
        /// <param name="nrforE">Fornecedor do limite superior.</param>
        /// <param name="nrfilE">Filial do limite superior.</param>
        public void SetKeyNrFor(long nrforB, short nrfilB, long nrforE, short nrfilE)
        {
            // Values follow the index column order: supplier number, then branch.
            object[] bval = { nrforB, nrfilB };
            object[] eval = { nrforE, nrfilE };

            SetKey((int)Columns.KeyEnum.IX_NrForNrFil, bval, eval);
        }

        #endregion
        /// <summary>
        /// Verifica se algum Documento tem referência a este Terceiro.
        /// </summary>
        /// <returns>
        /// AI_Doc do documento encontrado ou 0 se não existir outro Terceiro a usar este.
        /// </returns>
        public long IsBeingUsedInDocEx(long ai)
        {
            //cria string com instrução SELECT
            string cmd = string.Format("SELECT TOP (1) [{1}] FROM [{0}] WHERE [{2}]={3};", "TBL_DocFch", "AI_Doc", "AI_Terc", ai);

            // The query asks only for the first match, so a single key is enough to prove the
            // record is in use.
            return m_db.ExecScalar<long>(cmd);
        }
        /// <summary>
        /// Verifica se algum Documento tem referência a este Terceiro.
        /// </summary>
        /// <returns>
        /// True se algum Documento usa este Terceiro ou false se não existir outro Terceiro a usar este.
        /// </returns>
        public bool IsBeingUsedInDoc(long ai)
        {
            // A returned 0 stands for "no row found", so a 0 key counts as "not used".
            return (IsBeingUsedInDocEx(ai) == 0) ? false : true;
        }
        /// <summary>
        /// Verifica se alguma Conta Corrente tem referência a este Terceiro.
        /// </summary>
        /// <returns>
        /// AI_Lct do lançamento encontrado ou 0 se não existir.
        /// </returns>
        public long IsBeingUsedInCCEx(long ai)
        {
            //cria string com instrução SELECT
            string cmd = string.Format("SELECT TOP (1) [{1}] FROM [{0}] WHERE [{2}]={3};", "TBL_CtaLan", "AI_Lct", "AI_Terc", ai);

            // Returns one matching entry key, or 0 when none exists.
            return m_db.ExecScalar<long>(cmd);
        }
        /// <summary>
        /// Verifica se alguma Conta Corrente tem referência a este Terceiro.
        /// </summary>
        /// <returns>
        /// True se algum lançamento usa este Terceiro ou false se não existir.
        /// </returns>
        public bool IsBeingUsedInCC(long ai)
        {
            // Same rule as the document check: 0 means no account entry refers to this record.
            return (IsBeingUsedInCCEx(ai) == 0) ? false : true;
        }

        #region Overrides

        /// <summary>
        /// Cria um novo registo.
        /// </summary>
        /// <returns>Registo Criado.</returns>
        public override IRecord CreateRecord()
        {
            return new TerceiroRec(m_columns);
        }

        /// <summary>
        /// Apaga o registo atual, caso não seja usado em documentos nem em contas correntes.
        /// </summary>
        /// <returns>True se o registo foi apagado ou false se algo correu mal.</returns>
        public override bool Delete(int mode)
        {
            // Stays false unless both usage checks pass and the base delete runs.
            bool res = false;

            //valida
            Trace.Assert((RecordLocal != null) && (RecordLocal.AI_Terc != 0), "CTerceiro.Delete:record can not be null and must have a valid AI_Terc");

            //valida se terceiro está a ser usado em documentos
            if (IsBeingUsedInDoc(RecordLocal.AI_Terc))
            {
                // The document check runs first, so a record used in both documents and account
                // entries reports TERCEIRO_USED_IN_DOC.
                m_status = (int)TerStatus.TERCEIRO_USED_IN_DOC;
                // Nothing is deleted. The caller reads the reason from the status code.
                return false;
            }

            //valida se terceiro está a ser usado em contas correntes
            if (IsBeingUsedInCC(RecordLocal.AI_Terc))
            {
                // Reached only when no document uses the record.
                m_status = (int)TerStatus.TERCEIRO_USED_IN_CC;
                return false;
            }

            //apaga o registo
            res = base.Delete(mode);

            // The outcome of the base delete is returned unchanged.
            return res;
        }

        /// <summary>
        /// Insere um novo registo numa tabela SQLite e coloca no registro o idendificador automático.
        /// </summary>
        /// <param name="record">
        /// O registro com os dados a inserir, o qual recebe o ID.
        /// </param>
        /// <returns>
        /// True caso o registro seja inserido ou falso caso não.
        /// </returns>
        public override bool Insert(IRecord record)
        {
            TerceiroRec rec = record as TerceiroRec;

            if (rec == null)
            {
                // Only TerceiroRec carries AI_Terc and NrCli, so any other record type is rejected
                // before the table is touched.
                throw new NullReferenceException("Terceiro.Insert: record type must be TerceiroRec.");
            }

            //se ID estiver vazio, coloca lá o próximo ID local
            if (rec.AI_Terc == 0)
            {
                // An ID of 0 means the record has no ID yet. It gets the next negative local ID,
                // so it cannot collide with positive IDs.
                rec.AI_Terc = NextLocalID();
            }

            //se for local o ID, coloca NrCli = ID
            if ((rec.AI_Terc < 0) && (rec.NrCli == 0))
            {
                // A local record with no customer number takes its own negative ID as NrCli. For
                // example, AI_Terc -3 gives NrCli -3. This keeps the (NrCli, NrFil) pair distinct
                // across local records under the unique index.
                rec.NrCli = rec.AI_Terc;
            }

            //Persiste o registro
            return base.Insert(record);
        }

        /// <summary>
        /// Indica um descritivo para o código de erro passado como parametro.
        /// </summary>
        public override string GetStatusMessage(int code)
        {
            if (code == (int)TerStatus.EXCEPTION)
            {
                // EXCEPTION has no fixed text. It returns the message stored when the error was
                // caught.
                return m_statusMessage;
            }

            // The description is looked up in the current culture's language.
            string sStatus = ((TerStatus)code).GetDescription(m_culture.LCID);
            if (!string.IsNullOrEmpty(sStatus))
                return sStatus;

            // Codes that do not belong to this table fall back to the base class messages.
            return base.GetStatusMessage(code);
        }
        
        /// <summary>
        /// Monta Select para recordset conforme chave de pesquisa.
        /// </summary>
        /// <returns>
        /// StringBuilder com a string que será usada para montar um DBCommand.
        /// </returns>
        protected override StringBuilder BuildRecordSetQry()
        {
            StringBuilder sb = new StringBuilder();

            sb.AppendFormat("SELECT * FROM [{0}] WHERE", m_name);

            switch ((Columns.KeyEnum)m_keyEnum)
            {
                //se ID
                case Columns.KeyEnum.PK_AITerc:
                    //atribui os valores à variáveis
                    long valBeg = Convert.ToInt64(m_keyValBeg[0]);
                    long valEnd = Convert.ToInt64(m_keyValEnd[0]);
                    long auxIn = 0;

                    //se valores são iguais
                    if (valBeg == valEnd)
                    {
                        // Equal bounds give an exact match instead of a one-value range.
                        sb.AppendFormat(" [{0}]={1}", Columns.Name.AI_Terc, valBeg);
                    }
                    else //valores são diferentes
                    {
                        // Bounds may arrive in either order. They are swapped so BETWEEN always
                        // gets the lower value first; for example, 10 and 3 become BETWEEN 3 AND
                        // 10.
                        if (valBeg > valEnd)
                        {
                            //inverte os valores
                            auxIn = valEnd; valEnd = valBeg; valBeg = auxIn;
                        }

                        sb.AppendFormat(" [{0}] BETWEEN {1} AND {2}", Columns.Name.AI_Terc, valBeg, valEnd);
                    }
                    break;

                //se NIF
                case Columns.KeyEnum.IX_NIF:
                    //atribui os valores à variáveis
                    string nifB = (m_keyValBeg[0]).ToString().Replace("'", "''");
                    string nifE = (m_keyValEnd[0]).ToString().Replace("'", "''");
                    string nifAux = string.Empty;

                    //se valores são iguais
                    if (nifB == nifE)
                    {
                        // Single quotes were doubled above, so the value stays inside one SQL
                        // string literal.
                        sb.AppendFormat(" [{0}]='{1}'", Columns.Name.NIF, nifB);
                    }
                    else //valores são diferentes
                    {
                        if (nifB.CompareTo(nifE) > 0)
                        {
                            //inverte os valores
                            nifAux = nifE; nifE = nifB; nifB = nifAux;
                        }

                        // The range is inclusive at both ends.
                        sb.AppendFormat(" [{0}] BETWEEN '{1}' AND '{2}'", Columns.Name.NIF, nifB, nifE);
                    }
                    break;

                //se NrCli & NrFil ou NrFor & NrFil
                case Columns.KeyEnum.IX_NrCliNrFil:
                case Columns.KeyEnum.IX_NrForNrFil:
                    //atribui os valores à variáveis
                    long nrB = Convert.ToInt64(m_keyValBeg[0]);
                    long nrE = Convert.ToInt64(m_keyValEnd[0]);
                    short nrFilB = Convert.ToInt16(m_keyValBeg[1]);
                    short nrFilE = Convert.ToInt16(m_keyValEnd[1]);
                    long nrAux = 0;
                    string sNameKeyCli = string.Empty;

                    //atribui os valores melhor conforme a key seja Cli ou For
                    if (m_keyEnum == (int)Columns.KeyEnum.IX_NrCliNrFil)
                    {
                        //key cliente
                        sNameKeyCli = Columns.Name.NrCli;
                    }
                    else
                        if (m_keyEnum == (int)Columns.KeyEnum.IX_NrForNrFil)
                        {
                            //key fornecedor
                            sNameKeyCli = Columns.Name.NrFor;
                        }

                    //se valores são iguais => no Cli
                    if (nrB == nrE)
                    {
                        // Only the customer or supplier number is tested here; the branch
                        // condition is appended below.
                        sb.AppendFormat(" [{0}]={1}", sNameKeyCli, nrE);
                    }
                    else //valores são diferentes
                    {
                        if (nrB > nrE)
                        {
                            //inverte os valores
                            nrAux = nrE; nrE = nrB; nrB = nrAux;
                        }

                        // Same swap rule as for the ID, so BETWEEN gets the lower bound first.
                        sb.AppendFormat(" [{0}] BETWEEN {1} AND {2}", sNameKeyCli, nrB, nrE);
                    }

                    //se valores são iguais => no Filial
                    if (nrFilB == nrFilE)
                    {
                        // The branch range is applied on its own, not as a combined key. For
                        // example, bounds (5,1) to (7,2) select NrCli 5..7 with NrFil 1..2, so
                        // (6,3) is excluded.
                        sb.AppendFormat(" AND [{0}]={1}", Columns.Name.NrFil, nrFilE);
                    }
                    else //valores são diferentes
                    {
                        // nrAux is a long, so the swapped branch value is converted back to short.
                        if (nrFilB > nrFilE)
                        {
                            //inverte os valores
                            nrAux = nrFilE; nrFilE = nrFilB; nrFilB = Convert.ToInt16(nrAux);
                        }

                        sb.AppendFormat(" AND [{0}] BETWEEN {1} AND {2}", Columns.Name.NrFil, nrFilB, nrFilE);
                    }
                    break;
            }

            // Every key case leaves the WHERE clause complete before the terminator is added.
            sb.Append(';');
            return sb;
        }
        #endregion
        #region Builders

        /// <summary>
		/// Retorna o próximo ID Local.
		/// </summary>
		/// IDs locais são retornados como sendo negativos
		/// O ID Local retornado corresponde ao mínimo valor inserido na tabela menos um.
		/// Caso a Tabela não tenha registos o próximo ID estará sempre a -1.
        /// <returns>O próximo ID Local.</returns>
        public long NextLocalID()
        {
            string cmd = string.Format("SELECT MIN([{1}]) M FROM [{0}];", NAME, Columns.Name.AI_Terc);
            long minID = m_db.ExecScalar<long>(cmd);

            //caso o ID calculado seja 0, retorna -1
            if (minID <= 0)
            {
                // MIN only ever moves downward, so each new local ID is one below the lowest
                // stored one. For example, a minimum of -5 gives -6 and a minimum of 0 gives -1.
                return --minID;
            }
            else
            {
                // A positive minimum means no local (negative) IDs exist yet, so numbering of
                // local records starts at -1.
                return (-1);
            }
        }

        /// <summary>
        /// Monta e guarda localmente o comando SQLiteCommand com instrução SELECT para chave primária.
        /// </summary>
        protected DbCommand GetCmdSelectAITerc(long aiterc)
        {
            // Commands are cached per name. The first call builds the command and later calls
            // reuse it.
            DbCommand cmd = GetCommand(CmdListName.selAITerc.ToString());
            if (null == cmd)
            {
                // Column 0 is AI_Terc, so its parameter binds the primary key.
                SQLiteParameter aiTercParam = m_columns.Columns[0].GetDbParameter<SQLiteParameter>();
                cmd = m_db.GetCommand(string.Format("SELECT * FROM [{0}] WHERE [{1}]={2};",
                    NAME, Columns.Name.AI_Terc, aiTercParam.ParameterName), 
                    new DbParameter[] { aiTercParam });
                AddCommand(CmdListName.selAITerc.ToString(), cmd);
            }

            // The cached command is shared, so each call overwrites the value set by the previous
            // caller.
            cmd.Parameters[0].Value = aiterc;
            return cmd;
        }
		/// <summary>
		/// Monta e guarda localmente o comando SQLiteCommand com instrução SELECT para chave única.
		/// </summary>
		protected DbCommand GetCmdSelectNrCliNrFil(long nrcli, short nrfil)
		{
			DbCommand cmd = GetCommand(CmdListName.selNrCliNrFil.ToString());
            if (null == cmd)
            {
                DbParameter nrcliParam = GetDbParameter((int)Columns.Number.NrCli);
                DbParameter nrfilParam = GetDbParameter((int)Columns.Number.NrFil);
                cmd = m_db.GetCommand(string.Format("SELECT * FROM [{0}] WHERE [{1}]={2} AND [{3}]={4};",
                    NAME, Columns.Name.NrCli, nrcliParam.ParameterName, 
                    Columns.Name.NrFil, nrfilParam.ParameterName), 
                    new DbParameter[] { nrcliParam, nrfilParam });
                AddCommand(CmdListName.selNrCliNrFil.ToString(), cmd);
            }

            // Parameter order follows the array passed at build time: NrCli first, NrFil second.
            cmd.Parameters[0].Value = nrcli;
            cmd.Parameters[1].Value = nrfil;
			return cmd;
		}
        /// <summary>
        /// Monta e guarda localmente o comando SQLiteCommand com instrução SELECT para chave única.
        /// </summary>
        protected DbCommand GetCmdSelectNrForNrFil(long nrfor, short nrfil)
        {
            DbCommand cmd = GetCommand(CmdListName.selNrFornNrFil.ToString());
            if (null == cmd)
            {
                DbParameter nrforParam = GetDbParameter((int)Columns.Number.NrFor);
                DbParameter nrfilParam = GetDbParameter((int)Columns.Number.NrFil);
                cmd = m_db.GetCommand(string.Format("SELECT * FROM [{0}] WHERE [{1}]={2} AND [{3}]={4};", 
                    NAME, Columns.Name.NrFor, nrforParam.ParameterName, 
                    Columns.Name.NrFil, nrfilParam.ParameterName), 
                    new DbParameter[] { nrforParam, nrfilParam });
                AddCommand(CmdListName.selNrFornNrFil.ToString(), cmd);
            }

            // NrFor first, NrFil second, matching the build order.
            cmd.Parameters[0].Value = nrfor;
            cmd.Parameters[1].Value = nrfil;
            return cmd;
        }

        /// <summary>
        /// Monta e guarda localmente o comando SQLiteCommand com instrução SELECT para chave única.
        /// </summary>
        protected DbCommand GetCmdSelectNIF(string nif)
        {
            DbCommand cmd = GetCommand(CmdListName.selNIF.ToString());
            if (null == cmd)
            {
                DbParameter nifParam = GetDbParameter((int)Columns.Number.NIF);
                cmd = m_db.GetCommand(string.Format("SELECT * FROM [{0}] WHERE [{1}]={2};",
                    NAME, Columns.Name.NIF, nifParam.ParameterName), 
                    new DbParameter[] { nifParam });
                AddCommand(CmdListName.selNIF.ToString(), cmd);
            }

            // The cached NIF command is also shared; each call rebinds its single parameter.
            cmd.Parameters[0].Value = nif;
            return cmd;
        }
		
		#endregion
        #endregion
        #region Classes

		/// <summary>
		/// Classe que define as colunas da tabela TBL_Terc
		/// </summary>
		public class Columns : ColumColletion
		{
            #region Key Enums
            /// <summary>Nº da coluna que pode ser utilizada como KEY</summary>
            public enum KeyEnum
            {
                /// <summary>coluna [AI_Terc]</summary>
                PK_AITerc,
                /// <summary>coluna [NIF]</summary>
                IX_NIF,
                /// <summary>coluna [NrCli], [NrFil]</summary>
                IX_NrCliNrFil,
                /// <summary>coluna [NrFor], [NrFil]</summary>
                IX_NrForNrFil
            };
            #endregion
            #region Names
            /// <summary>Constantes com os nomes das colunas.</summary>
            public struct Name
            {
                public const string AI_Terc = "AI_Terc";
                public const string NrCli = "NrCli";
                public const string NrFor = "NrFor";
                public const string NrFil = "NrFil";
                public const string Nome = "Nome";
                public const string Morada = "Morada";
                public const string Localid = "Localid";
                public const string CPostal = "CPostal";
                public const string NIF = "NIF";
                public const string Telef = "Telef";
                public const string Telem = "Telem";
                public const string Email = "Email";
                public const string Latd = "Latd";
                public const string Long = "Long";
                public const string CPag = "CPag";
                public const string MExp = "MExp";
                public const string Descnt = "DescCom";
                /// <summary>
                /// The constant name differs from the stored column name "DescCom"; SQL must use
                /// the value, not the name.
                /// </summary>
                public const string Obs = "Obs";
                public const string TpCli = "TpCli";
                public const string Flags = "Flags";
                public const string CliIsencIVA = "CliIsencIVA";
                public const string ForIsencIVA = "ForIsencIVA";
                public const string Situacao = "Situacao";
            }
            #endregion
            #region Params
            /// <summary>Constantes com os nomes dos parametros das colunas em SQL.</summary>
            public struct Param
            {
                public const string AI_Terc = "@AI_Terc";
                public const string NrCli = "@NrCli";
                public const string NrFor = "@NrFor";
                public const string NrFil = "@NrFil";
                public const string Nome = "@Nome";
                public const string Morada = "@Morada";
                public const string Localid = "@Localid";
                public const string CPostal = "@CPostal";
                public const string NIF = "@NIF";
                public const string Telef = "@Telef";
                public const string Telem = "@Telem";
                public const string Email = "@Email";
                public const string Latd = "@Latd";
                public const string Long = "@Long";
                public const string CPag = "@CPag";
                public const string MExp = "@MExp";
                /// <summary>
                /// The parameter follows the column name "DescCom", not the constant name.
                /// </summary>
                public const string Descnt = "@DescCom";
                public const string Obs = "@Obs";
                public const string TpCli = "@TpCli";
                public const string Flags = "@Flags";
                public const string CliIsencIVA = "@CliIsencIVA";
                public const string ForIsencIVA = "@ForIsencIVA";
                public const string Situacao = "@Situacao";
            }
            #endregion
            #region Numbers
            /// <summary>Nº da coluna => encoda a ordem dos campos.</summary>
            public enum Number
            {
                /// <summary>
                /// These numbers are the array slots in the Columns constructor and the parameter
                /// lookup indexes, so they must stay in step with it.
                /// </summary>
                AI_Terc = 0,
                NrCli = 1,
                NrFor = 2,
                NrFil = 3,
                Nome = 4,
                Morada = 5,
                Localid = 6,
                CPostal = 7,
                NIF = 8,
                Telef = 9,
                Telem = 10,
                Email = 11,
                Latd = 12,
                Long = 13,
                CPag = 14,
                MExp = 15,
                Descnt = 16,
                Obs = 17,
                TpCli = 18,
                Flags = 19,
                CliIsencIVA = 20,
                ForIsencIVA = 21,
                Situacao = 22
            }
            #endregion

            /// <summary>
			/// Construtor para tabela TBL_Terc.
			/// </summary>
			public Columns()
				: base(Terceiro.NAME, Terceiro.MAX_COLUMNS)
			{
				//cria as colunas da tabela
				m_columns[0] = new Column(Columns.Name.AI_Terc, (int)Columns.Number.AI_Terc, string.Format("[{0}] BIGINT PRIMARY KEY NOT NULL DEFAULT (0)", Columns.Name.AI_Terc));
				// Each slot index must equal its Number value. MAX_COLUMNS (23) must equal the
				// count of slots.
				m_columns[1] = new Column(Columns.Name.NrCli, (int)Columns.Number.NrCli, string.Format("[{0}] BIGINT NOT NULL DEFAULT (0)", Columns.Name.NrCli));
				m_columns[2] = new Column(Columns.Name.NrFor, (int)Columns.Number.NrFor, string.Format("[{0}] BIGINT NOT NULL DEFAULT (0)", Columns.Name.NrFor));
				m_columns[3] = new Column(Columns.Name.NrFil, (int)Columns.Number.NrFil, string.Format("[{0}] SMALLINT NOT NULL DEFAULT (0)", Columns.Name.NrFil));
				m_columns[4] = new Column(Columns.Name.Nome, (int)Columns.Number.Nome, string.Format("[{0}] NVARCHAR({1})", Columns.Name.Nome, Terceiro.MAXLEN_NOME));
				m_columns[5] = new Column(Columns.Name.Morada, (int)Columns.Number.Morada, string.Format("[{0}] NVARCHAR({1})", Columns.Name.Morada, Terceiro.MAXLEN_MORADA));
				m_columns[6] = new Column(Columns.Name.Localid, (int)Columns.Number.Localid, string.Format("[{0}] NVARCHAR({1})", Columns.Name.Localid, Terceiro.MAXLEN_LOCAL));
				m_columns[7] = new Column(Columns.Name.CPostal, (int)Columns.Number.CPostal, string.Format("[{0}] NVARCHAR({1})", Columns.Name.CPostal, Terceiro.MAXLEN_CODPOST));
				m_columns[8] = new Column(Columns.Name.NIF, (int)Columns.Number.NIF, string.Format("[{0}] NVARCHAR({1})", Columns.Name.NIF, Terceiro.MAXLEN_NIF));
				m_columns[9] = new Column(Columns.Name.Telef, (int)Columns.Number.Telef, string.Format("[{0}] NVARCHAR({1})", Columns.Name.Telef, Terceiro.MAXLEN_TELEF));
				m_columns[10] = new Column(Columns.Name.Telem, (int)Columns.Number.Telem, string.Format("[{0}] NVARCHAR({1})", Columns.Name.Telem, Terceiro.MAXLEN_TELEM));
				m_columns[11] = new Column(Columns.Name.Email, (int)Columns.Number.Email, string.Format("[{0}] NVARCHAR({1})", Columns.Name.Email, Terceiro.MAXLEN_EMAIL));
				// Latitude and longitude are stored as integers, not decimals.
				m_columns[12] = new Column(Columns.Name.Latd, (int)Columns.Number.Latd, string.Format("[{0}] BIGINT NOT NULL DEFAULT (0)", Columns.Name.Latd));
				m_columns[13] = new Column(Columns.Name.Long, (int)Columns.Number.Long, string.Format("[{0}] BIGINT NOT NULL DEFAULT (0)", Columns.Name.Long));
				m_columns[14] = new Column(Columns.Name.CPag, (int)Columns.Number.CPag, string.Format("[{0}] SMALLINT NOT NULL DEFAULT (0)", Columns.Name.CPag));
				m_columns[15] = new Column(Columns.Name.MExp, (int)Columns.Number.MExp, string.Format("[{0}] SMALLINT NOT NULL DEFAULT (0)", Columns.Name.MExp));
				m_columns[16] = new Column(Columns.Name.Descnt, (int)Columns.Number.Descnt, string.Format("[{0}] SMALLINT NOT NULL DEFAULT (0)", Columns.Name.Descnt));
				m_columns[17] = new Column(Columns.Name.Obs, (int)Columns.Number.Obs, string.Format("[{0}] NVARCHAR({1})", Columns.Name.Obs, Terceiro.MAXLEN_OBS));
				m_columns[18] = new Column(Columns.Name.TpCli, (int)Columns.Number.TpCli, string.Format("[{0}] SMALLINT NOT NULL DEFAULT (0)", Columns.Name.TpCli));
				// Flags is a SMALLINT with 16 bits, which matches the 16 values of TerFlags.
				m_columns[19] = new Column(Columns.Name.Flags, (int)Columns.Number.Flags, string.Format("[{0}] SMALLINT NOT NULL DEFAULT (0)", Columns.Name.Flags));
				m_columns[20] = new Column(Columns.Name.CliIsencIVA, (int)Columns.Number.CliIsencIVA, string.Format("[{0}] NVARCHAR({1})", Columns.Name.CliIsencIVA, Terceiro.MAXLEN_CLIINSENCIVA));
				m_columns[21] = new Column(Columns.Name.ForIsencIVA, (int)Columns.Number.ForIsencIVA, string.Format("[{0}] NVARCHAR({1})", Columns.Name.ForIsencIVA, Terceiro.MAXLEN_FORNISENCIVA));
				m_columns[22] = new Column(Columns.Name.Situacao, (int)Columns.Number.Situacao, string.Format("[{0}] SMALLINT NOT NULL DEFAULT (0)", Columns.Name.Situacao));

				#region indexes
				//criação de indice unico de NIF
				//"CREATE UNIQUE INDEX [IX_NIF] ON [TBL_Terc] ([NIF]);"
				string ix_nif = TableBase.GetStmtCreateIndex(Columns.KeyEnum.IX_NIF.ToString(), Terceiro.NAME, false, true, ColumnSortModeEnum.ASC, "NIF").ToString();

				//criação de indice unico de NrCli & NrFil
				//"CREATE UNIQUE INDEX [IX_NrCliNrFil] ON [TBL_Terc] ([NrCli], [NrFil]);"
				string ix_nrcli_nrfil = TableBase.GetStmtCreateIndex(Columns.KeyEnum.IX_NrCliNrFil.ToString(), Terceiro.NAME, false, true, ColumnSortModeEnum.ASC, "NrCli", "NrFil").ToString();

				//criação de indice unico de NrFor & NrFil
				//"CREATE UNIQUE INDEX [IX_NrForNrFil] ON [TBL_Terc] ([NrFor], [NrFil]);"
				string ix_nrfor_nrfil = TableBase.GetStmtCreateIndex(Columns.KeyEnum.IX_NrForNrFil.ToString(), Terceiro.NAME, false, true, ColumnSortModeEnum.ASC, "NrFor", "NrFil").ToString();

				// Create a new index definition
				m_indexes = new TableIndexDefinition(ix_nif, ix_nrcli_nrfil, ix_nrfor_nrfil);
				#endregion
				#region primary key
				//instrucção SQL para adicionar constraint PRIMARY KEY á tabela.
				//"CONSTRAINT [PK_TBL_Terc] PRIMARY KEY ([AI_Terc])"
				m_pKey = new PrimaryKey(string.Format("PK_{0}", Terceiro.NAME), m_columns[(int)Columns.Number.AI_Terc]);
				#endregion
            }
		}
        #endregion
    }
}
