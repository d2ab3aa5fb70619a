using System;
using System.Text;
using RALTAREL.Table;
using RALTAREL.DB;
using System.Data.SQLite;
using System.Data.Common;

namespace RALTAREL.Table
{
    /// <summary>
    /// Classe da tabela : TBL_TipoSituacao
    /// </summary>
    [CLSCompliant(true)]
    public class TipoSituacaoCli : SQLiteTableBase
    {
        #region Private Variables

        #region Atributos Extras
        /// <summary>
        /// These values are stored in the Accao column as SMALLINT, so their numbers must stay
        /// stable.
        /// </summary>
        public enum AccaoEnum
        {
            /// <summary>
            /// Sem acção (utilização interna)
            /// </summary>
            Normal = 0,
            
            /// <summary>
            /// Registo Inativo (utilização interna)
            /// </summary>
            RegistoInativo,

            /// <summary>
            /// Plafond Confirmado (utilização interna)
            /// </summary>
            PlafondConfirmado,

            /// <summary>
            /// Forçar validação do cliente/verifica na conta corrente
            /// </summary>
            PlafondRigoroso,

            //Constas do Cliente confirmar antes de fechar o documento
            ContaConfirmada,

            //Conta do cliento EM ALERTA
            ContaEmAlerta,
            /// <summary>
            /// Conta do Cliente em Cortada
            /// </summary>
            ContaCortada,

            /// <summary>
            /// Conta do Cliente em Contencioso
            /// </summary>
            ContaEmContencioso
        };

        #endregion

        #endregion

        #region Constantes também usadas na classe Columns
        public const string NAME = "TBL_TipoSituacao";
        /// <summary>
        /// Must equal the number of entries in Columns.Number.
        /// </summary>
        public const int MAX_COLUMNS = 3;
        /// <summary>
        /// This is the NVARCHAR length of NomeTipoSit.
        /// </summary>
        public const short MAXLEN_NOMETIPOSIT = 20;
        protected enum CmdListName { selID };

        public enum Version : short { Last };

        #endregion

        #region Formato da Tabela NUM_VER=1
        /// <summary>
        /// Colunas / Campos /Nome/SQlDeclare/Lenght
        /// </summary>
        public class Columns : ColumColletion
        {
            /// <summary>
            /// Indica a posição no array Columns
            /// </summary>
            public enum Number 
            {
                /// <summary>
                /// The order fixes each column's slot and parameter index.
                /// </summary>
                TipoSituacao, Accao, NomeTipoSit
            }

            //Atenção: Alterações aqui obrigam a ter também alterados na classe TipoSituacaoCliRec.cs

            #region Nomes dos Campos na Base de Dados/Indice
            public struct Name
            {
                public const string TipoSituacao = "TipoSituacao";
                public const string Accao = "Accao";
                public const string NomeTipoSit = "NomeTipoSit";
            }
            #endregion

            #region Nomes dos Parametros a colocar nos coamndos SQL
            public struct Param
            {
                public const string TipoSituacao = "@TipoSituacao";
                public const string Accao = "@Accao";
                public const string NomeTipoSit = "@NomeTipoSit";
            }
            #endregion

            #region Parser Para definição de Indices Chave unica ou não unica
            public enum KeyEnum
            {
                PK_TipoSituacao = 0 //chave Primaria do registo
            }
            #endregion

            #region Definição da Tabela
            public Columns()
                :
                base(NAME, MAX_COLUMNS)
            {
                // TipoSituacao is declared inline as the PRIMARY KEY.
                m_columns[(int)Number.TipoSituacao] = new Column(Name.TipoSituacao, (int)Number.TipoSituacao, string.Format("[{0}] SMALLINT PRIMARY KEY NOT NULL DEFAULT (0)", Name.TipoSituacao));
                m_columns[(int)Number.Accao] = new Column(Name.Accao, (int)Number.Accao, string.Format("[{0}] SMALLINT NOT NULL DEFAULT (0)", Name.Accao));
                // NomeTipoSit has no NOT NULL, so it may be null.
                m_columns[(int)Number.NomeTipoSit] = new Column(Name.NomeTipoSit, (int)Number.NomeTipoSit, string.Format("[{0}] NVARCHAR({1})", Name.NomeTipoSit, MAXLEN_NOMETIPOSIT));

                m_pKey = new PrimaryKey("PK_" + NAME, new IColumn[] { m_columns[(int)Number.TipoSituacao] });
            }
            #endregion

         
        }
        #endregion

        #region Constructor
        /// <summary>
        /// o Ctor Construction instancia a tabela assim como as 'str' de 
        /// acesso à base de dados
        /// </summary>
        /// <param name="db">Base de Dados a utilizar</param>
        public TipoSituacaoCli(IDatabase db)
            : base(NAME, db, new Columns())
        {
        }//TipoSituacaoCli

        #endregion

        #region Metodos/funções (IMPLEMENTATION)

        /// <summary>
        /// Obtem/Actualiza o registo actual
        /// </summary>
        public TipoSituacaoCliRec RecordLocal { get { return m_record as TipoSituacaoCliRec; } set { m_record = value; } }

        
        /// <summary>
        /// Pesquisa o registo com a chave Indice indicado
        /// </summary>
        /// <param name="id">tipo de situação</param>
        /// <returns>Registo ou null caso não exista</returns>
        public TipoSituacaoCliRec GetRec(short id)
        {
            // Returns null when no row has that situation type.
            return GetRecord(this.GetCmdSelectID(id)) as TipoSituacaoCliRec;
        }

        
        /// <summary>
        /// Define as chaves para pesquisar os registos
        /// </summary>
        /// <param name="idB">idB</param>
        /// <param name="idE">idE</param>
        public void SetKeyID(short idB, short idE)
        {
            object[] keyValBeg = { idB };
            object[] keyValEnd = { idE };
            this.SetKey((int)Columns.KeyEnum.PK_TipoSituacao, keyValBeg, keyValEnd);
        }

        /// <summary>
        /// Cria um newrecord para esta tabela
        /// </summary>
        /// <returns>IRecord</returns>
        public override IRecord CreateRecord()
        {
            return new TipoSituacaoCliRec(m_columns);
        }

        /// <summary>
        /// Cria o comando Sql atravez das chaves definidas
        /// </summary>
        /// <returns></returns>
        protected override StringBuilder BuildRecordSetQry()
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendFormat("SELECT * FROM [{0}] WHERE", m_name);

            switch ((Columns.KeyEnum)m_keyEnum)
            {
                case Columns.KeyEnum.PK_TipoSituacao:
                    // The bounds must fit in a short; larger values make Convert.ToInt16 throw an
                    // OverflowException.
                    int b = Convert.ToInt16(m_keyValBeg[0]);
                    int e = Convert.ToInt16(m_keyValEnd[0]);
                    int temp = 0;

                    if (b == e)
                    {
                        sb.AppendFormat(" [{0}]={1}", Columns.Name.TipoSituacao, e);
                    }
                    else
                    {
                        // Reversed bounds are swapped. For example, 7 and 2 becomes "BETWEEN 2 AND
                        // 7".
                        if (b > e)
                        {
                            temp = e;
                            e = b;
                            b = temp;
                        }
                        sb.AppendFormat(" [{0}] BETWEEN {1} AND {2}", Columns.Name.TipoSituacao, b, e);
                    }
                    break;
            }

            sb.Append(";");
            return sb;
        }

        #region Database Cmd's related funcions
        /// <summary>
        /// Obtem o comando assiciado ao criterio
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        protected DbCommand GetCmdSelectID(short id)
        {
            // The command is prepared once and cached under the name "selID".
            DbCommand cmd = GetCommand(CmdListName.selID.ToString());
            if (cmd == null)
            {
                DbParameter icol = GetDbParameter((int)Columns.Number.TipoSituacao);
                cmd = m_db.GetCommand(string.Format("SELECT * FROM [{0}] WHERE [{1}]={2};",
                                                    NAME,
                                                    Columns.Name.TipoSituacao,
                                                    icol.ParameterName), icol);
                AddCommand(CmdListName.selID.ToString(), cmd);
            }
            //arg
            cmd.Parameters[0].Value = id;

            return cmd;
        }
        
        #endregion

        #endregion
    }
}
