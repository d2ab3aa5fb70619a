using System;
using System.Text;
using RALTAREL.Table;
using RALTAREL.DB;
using System.Data.SQLite;
using System.Data.Common;

namespace RALTAREL.Table
{
    #region Campos/Indices
    /// <summary>
    /// Classe da tabela : TBL_DocLanAgr
    /// </summary>
    [CLSCompliant(true)]
    public class DocLanAgr : SQLiteTableBase
    {
        #region Private Variables && Constantes também usadas na classe Columns
        //pragma table_info(TBL_DocLanAgr)
        public const string NAME = "TBL_DocLanAgr";
        /// <summary>
        /// Must equal the number of entries in Columns.Number, because the base collection is sized
        /// from it and each column is stored at its enum position.
        /// </summary>
        public const int MAX_COLUMNS = 8; // Número de Colunas existentes na tabela : TBL_DocLanAgr

        /// <summary>
        /// The names of these values are the keys under which prepared commands are cached, so each
        /// query needs its own value.
        /// </summary>
        protected enum CmdListName
        { selID, selAILan };

        public enum Version : short
        { Last };
        #endregion

        #region Formato da Tabela NUM_VER=1

        /// <summary>
        /// Colunas / Campos /Nome/SQlDeclare/Lenght
        /// </summary>
        public class Columns : ColumColletion
        {
            /// <summary>
            /// The order here fixes each column's slot in m_columns and the parameter index from
            /// GetDbParameter; reordering moves every column's position.
            /// </summary>
            public enum Number //Indica a posição do campo no array Columns[]
            {
                AI_Lan, AI_Agr, Qtd, QtdA, TpMov,
                QtdBonus, QtdAReg, QtdReg
            }

            //Atenção: Alterações aqui obrigam a ter também alterados na classe DocLanAgrRec.cs
            //Nomes dos Campos na Base de Dados
            public struct Name
            {
                public const string AI_Agr = "AI_Agr";
                public const string AI_Lan = "AI_Lan";
                public const string Qtd = "Qtd"; //Quantidade
                public const string QtdA = "QtdA";
                public const string TpMov = "TpMov";
                public const string QtdBonus = "QtdBonus";
                public const string QtdReg = "QtdReg";
                public const string QtdAReg = "QtdAReg";
            }

            //Nomes dos Parametros a colocar nos comandos SQL
            public struct Param
            {
                public const string AI_Agr = "@AI_Agr";
                public const string AI_Lan = "@AI_Lan";
                public const string Qtd = "@Qtd";
                public const string QtdA = "@QtdA";
                public const string TpMov = "@TpMov";
                public const string QtdBonus = "@QtdBonus";
                public const string QtdReg = "@QtdReg";
                public const string QtdAReg = "@QtdAReg";
            }

            //Parser Para definição de Indices Chave unica ou não unica
            public enum KeyEnum
            {
                /// <summary>
                /// The value is passed to SetKey as an int and read back in BuildRecordSetQry, so
                /// it must match the case there.
                /// </summary>
                PK_AILanAIAgr = 0 //chave Primaria do registo
            }

            //Definição da Tabela
            public Columns()
                : base(NAME, MAX_COLUMNS)
            {
                // Every slot from 0 to MAX_COLUMNS-1 must be filled here; the declare text is used
                // as the column's SQL definition.
                m_columns[(int)Number.AI_Agr] = new Column(Name.AI_Agr, (int)Number.AI_Agr,string.Format("[{0}] BIGINT NOT NULL DEFAULT (0)",Name.AI_Agr));
                m_columns[(int)Number.AI_Lan] = new Column(Name.AI_Lan, (int)Number.AI_Lan, string.Format("[{0}] BIGINT NOT NULL DEFAULT (0)", Name.AI_Lan));
                m_columns[(int)Number.Qtd] = new Column(Name.Qtd, (int)Number.Qtd, string.Format("[{0}] REAL NOT NULL DEFAULT (0)", Name.Qtd));
                m_columns[(int)Number.QtdA] = new Column(Name.QtdA, (int)Number.QtdA, string.Format("[{0}] BIGINT NOT NULL DEFAULT (0)", Name.QtdA));
                m_columns[(int)Number.TpMov] = new Column(Name.TpMov, (int)Number.TpMov, string.Format("[{0}] SMALLINT NOT NULL DEFAULT (0)", Name.TpMov));
                m_columns[(int)Number.QtdBonus] = new Column(Name.QtdBonus, (int)Number.QtdBonus, string.Format("[{0}] REAL NOT NULL DEFAULT (0)", Name.QtdBonus));
                m_columns[(int)Number.QtdReg] = new Column(Name.QtdReg, (int)Number.QtdReg, string.Format("[{0}] REAL NOT NULL DEFAULT (0)", Name.QtdReg));
                m_columns[(int)Number.QtdAReg] = new Column(Name.QtdAReg, (int)Number.QtdAReg, string.Format("[{0}] BIGINT NOT NULL DEFAULT (0)", Name.QtdAReg));

                
                 // The key order is AI_Lan then AI_Agr, matching the order SetKeyID expects its
                 // begin and end values in.
                 m_pKey = new PrimaryKey("PK_" + NAME, new IColumn[] { m_columns[(int)Number.AI_Lan], m_columns[(int)Number.AI_Agr] });
                 // The statement text built here is not stored or used after this constructor.
                 string stmt = GetStmtCreatePK(true, "PK_" + NAME, ColumnSortModeEnum.NONE, Name.AI_Lan, Name.AI_Agr).ToString();

            }

        }

        #endregion

        #region Constructor

        /// <summary>
        /// o Ctor Construction instancia a tabela assim como as 'str' de 
        /// acesso à base de dados
        /// </summary>
        /// <param name="db">Base de Dados a utilizar</param>
        public DocLanAgr(IDatabase db)
            : base(NAME, db, new Columns())
        {
        }//DocLanAgr

        #endregion

        #region Metodos/funções (IMPLEMENTATION)

        /// <summary>
        /// Obtem/Actualiza o registo actual
        /// </summary>
        public DocLanAgrRec RecordLocal { get { return m_record as DocLanAgrRec; } set { m_record = value; } }

        /// <summary>
        /// Pesquisa o registo com a chave Indice indicado
        /// </summary>
        /// <param name="ailan">ailan</param>
        /// <param name="idartagr">idartagr</param>
        /// <returns>Registo ou null caso não exista</returns>
        public DocLanAgrRec GetRec_ByID(long ailan, long idartagr)
        {
            // Returns null when no row matches both AI_Lan and AI_Agr.
            return GetRecord(this.GetCmdSelectID(ailan, idartagr)) as DocLanAgrRec;
        }

        /// <summary>
        /// Pesquisa os registos com a chave Indice indicado
        /// </summary>
        /// <param name="ailan">ailan</param>
        /// <returns>conj. de registos</returns>
        public RecordSet GetRec_ByAILan(long ailan)
        {
            return GetRecordSet(this.GetCmdSelectAILan(ailan));
        }

        /// <summary>
        /// Define as chaves para pesquisar os registos
        /// </summary>
        /// <param name="ailanB">ailanB</param>
        /// <param name="idartagrB">idartagrB</param>
        /// <param name="ailanE">ailanE</param>
        /// <param name="aiartagrE">aiartagrE</param>
        public void SetKeyID(long ailanB, long idartagrB, long ailanE, long aiartagrE)
        {
            // Values go in key column order, AI_Lan first and AI_Agr second, because
            // BuildRecordSetQry reads them by those indices.
            object[] keyValBeg = { ailanB, idartagrB };
            object[] keyValEnd = { ailanE, aiartagrE };
            this.SetKey((int)Columns.KeyEnum.PK_AILanAIAgr, keyValBeg, keyValEnd);
        }

        /// <summary>
        /// Cria um newrecord para esta tabela
        /// </summary>
        /// <returns>IRecord</returns>
        public override IRecord CreateRecord()
        {
            return new DocLanAgrRec(m_columns);
        }

        /// <summary>
        /// Cria o comando Sql atravez das chaves definidas
        /// </summary>
        /// <returns></returns>
        protected override StringBuilder BuildRecordSetQry()
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendFormat("SELECT * FROM [{0}] WHERE",m_name);

            // If m_keyEnum matches no case, the query ends with a bare WHERE and is not valid SQL.
            switch ((Columns.KeyEnum)m_keyEnum)
            {
                case Columns.KeyEnum.PK_AILanAIAgr:
                    // Begin and end values are converted with Convert.ToInt64, so they may be
                    // boxed as any numeric type.
                    long aib = Convert.ToInt64(m_keyValBeg[0]);
                    long aie = Convert.ToInt64(m_keyValEnd[0]);
                    long idb = Convert.ToInt64(m_keyValBeg[1]);
                    long ide = Convert.ToInt64(m_keyValEnd[1]);
                    long temp = 0;

                    // An equal pair filters on one value; otherwise the range is used. For
                    // example, begin 5 and end 5 gives "[AI_Lan]=5".
                    if (aib == aie)
                    {
                        sb.AppendFormat(" [{0}]={1}", Columns.Name.AI_Lan, aie);
                    }
                    else
                    {
                        // Reversed bounds are swapped so BETWEEN still matches. For example, 9 and
                        // 3 becomes "BETWEEN 3 AND 9".
                        if (aib > aie)
                        {
                            temp = aie;
                            aie = aib;
                            aib = temp;
                        }
                        // These values are typed longs, so putting them straight into the SQL text
                        // cannot inject anything.
                        sb.AppendFormat(" [{0}] BETWEEN {1} AND {2}", Columns.Name.AI_Lan, aib, aie);
                    }
                   

                    // The AI_Agr condition is always joined with AND after the AI_Lan condition,
                    // so the two filters combine.
                    if (idb == ide)
                    {
                        sb.AppendFormat(" AND [{0}]={1}", Columns.Name.AI_Agr, ide);
                    }
                    else
                    {
                        if (idb > ide)
                        {
                            temp = ide;
                            ide = idb;
                            idb = temp;
                        }
                        sb.AppendFormat(" AND [{0}] BETWEEN {1} AND {2}", Columns.Name.AI_Agr, idb, ide);
                    }
                    break;
            }

            sb.Append(";");
            return sb;
        }


        #region Database Cmd's related funcions
        /// <summary>
        /// Obtem o comando assiciado ao get por id
        /// </summary>
        /// <param name="ailan"></param>
        /// <param name="idartagr"></param>
        /// <returns></returns>
        protected DbCommand GetCmdSelectID(long ailan, long idartagr)
        {
            // The command is built once per table object and cached, and later calls only rebind
            // the parameter values.
            DbCommand cmd = GetCommand(CmdListName.selID.ToString());
            if (cmd == null)
            {
                DbParameter icolAILan = GetDbParameter((int)Columns.Number.AI_Lan);
                DbParameter icolAIAgr = GetDbParameter((int)Columns.Number.AI_Agr);

                const string __format = "SELECT * FROM [{0}] WHERE [{1}]={2} AND [{3}]={4};";
                cmd = m_db.GetCommand(string.Format(__format,
                                                    DocLanAgr.NAME,
                                                    Columns.Name.AI_Lan, icolAILan.ParameterName,
                                                    Columns.Name.AI_Agr, icolAIAgr.ParameterName), icolAILan, icolAIAgr);
                AddCommand(CmdListName.selID.ToString(), cmd);
            }
            //arg
            cmd.Parameters[0].Value = ailan;
            cmd.Parameters[1].Value = idartagr;

            return cmd;
        }

        /// <summary>
        /// Obtem o comando assiciado ao get por ailan
        /// </summary>
        /// <param name="ailan"></param>
        /// <returns></returns>
        protected DbCommand GetCmdSelectAILan(long ailan)
        {
            // This cached command filters on AI_Lan alone and returns every grouping row of that
            // line.
            DbCommand cmd = GetCommand(CmdListName.selAILan.ToString());
            if (cmd == null)
            {
                DbParameter icolAILan = GetDbParameter((int)Columns.Number.AI_Lan);

                const string __format = "SELECT * FROM [{0}] WHERE [{1}]={2};";
                cmd = m_db.GetCommand(string.Format(__format,
                                                    DocLanAgr.NAME,
                                                    Columns.Name.AI_Lan, icolAILan.ParameterName), icolAILan);
                AddCommand(CmdListName.selAILan.ToString(), cmd);
            }
            //arg
            cmd.Parameters[0].Value = ailan;

            return cmd;
        }
        #endregion

        #endregion
    }
    #endregion
}
