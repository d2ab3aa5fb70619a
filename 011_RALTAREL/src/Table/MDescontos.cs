using System;
using System.Text;
using System.Data.Common;
using RALTAREL.DB;

namespace RALTAREL.Table
{
    /// <summary>
    /// TBL_MatDescnt:Representa a classe de acesso à tabela de descontos de artigos por tipo de cliente e tipo de artigo.
    /// 
    /// Esta classe está preparada para descontos que envolvam percentagens e/ou valores e/ou valores
    /// máximos.
    /// É usada na rotina de introdução de descontos de artigos.
    ///
    /// Esta classe tem como base a BD (SQLite), pode no entanto ser usada numa BD (sqlserverce35)
    /// desde que se consiga reconverter. 
    /// Esta classe disponibilizará os cammpos duma tabela através da
    /// propriedade RecordLocal( do tipo MDescontosRec).
    /// Aqui são testados comportamentos da classe africana SQLiteTableBase relativos à forma de como
    /// aceder por via do fecho duma determinada tabela em particular omo é a deste caso.
    /// Também o dispose da classe foi ajustada para isso.
    /// Afinal o dispose não é suposto destruir nada mas sim colocar o objecto em backup para que
    /// o GC limpe ou seho memsmo usado manualmente.
    /// É l que tudo é fechado desde conec, cmd, etc.
    /// </summary>
    public class MDescontos : SQLiteTableBase
    {
        /// <summary>
        /// Constantes.
        /// </summary>
        public const int MAX_COLUMNS=4;
        /// <summary>
        /// Name of the table
        /// </summary>
        public const string NAME = "TBL_MatDscnt";
        #region REDEFINICOES
        /// <summary>
        /// Accede ao nosso membro m_record e passa-o para um record espeífico
        /// COnsegue-se desta forma facilitar nos acessos tirando o casting nas forms por exemplo.
        /// </summary>
        public new MDescontosRec RecordLocal
        {
            get
            {
                // The cast yields null if m_record holds a record of another type, so callers must
                // check for null rather than expect an exception.
                return m_record as MDescontosRec;
                
            }
            set
            {
                // Any record object can be stored here, but only MDescontosRec instances are
                // visible through the getter.
                m_record = value;
            }//fim de set 
        }//fim de set
        #endregion
        /// <summary>
        /// Constructor of MDesconto table.
        ///
        /// Cria as colunas necessárias para a classe DescntRec última versão.
        /// 
        /// Define a chave primária da tabela TBL_Desconto(TpCli, TpArt).
        /// </summary>
        /// <param name="db"></param>
        public MDescontos(IDatabase db)
            : base(NAME, db, new Columns())
        {
        }

        /// <summary>
        /// Gets the record at the position given by the information described in the collection
        /// of parameters.
        /// </summary>
        /// <param name="tpcli">Código do cliente.</param>
        /// <param name="tpart">Código do artigo.</param>
        /// <returns></returns>
        public MDescontosRec GetRec(Int16 tpcli, Int16 tpart)
        {
            // The command is cached per table and only its parameter values change, so GetRec can
            // be called repeatedly. The result is null when no row matches the pair.
            MDescontosRec rec = GetRecord(GetCmdSelectID(tpcli, tpart)) as MDescontosRec;
            return rec;
        }

        /// <summary>
        /// Conforme está pensado para a chave primária de descontos vale por subgrupo ao qual pertence 
        /// por defeito o cliente.
        /// Se a chave fosse diferente teramos de alterar aqui.
        /// Se quisermos ler mais que uma cliente ao mesmo tempo teremos de criar 2 chaves de pesquisa 
        /// uma para o beginning e outra para o end e assim alterar o SetKey tenta ver por exemplo a classe
        /// MPrecos.
        /// Aqui usa-se só um registo e por isso apenas 1 chave para pesquisa.
        /// </summary>
        /// <param name="tpcliB"></param>
        /// <param name="tpartB"></param>
        /// <param name="tpcliE"></param>
        /// <param name="tpartE"></param>
        public void SetKeyID(Int16 tpcliB, Int16 tpartB, Int16 tpcliE, Int16 tpartE)
        {
            // Key values are ordered as in the primary key (TpCli, TpArt). BuildRecordSetQry reads
            // index 0 as TpCli and index 1 as TpArt.
            object[] beg = {tpcliB, tpartB};
            object[] end = {tpcliE, tpartE};
            SetKey((int)Columns.KeyEnum.PK_ID, beg, end);
        }

        /// <summary>
        /// Creates an empty record.
        /// </summary>
        /// <returns></returns>
        public override IRecord CreateRecord()
        {
            MDescontosRec rec = new MDescontosRec(m_columns);
            return rec;
        }

        /// <summary>
        /// Creates all the query needed in the table to open a recordset.
        /// </summary>
        protected override StringBuilder BuildRecordSetQry()
        {
            StringBuilder sb = new StringBuilder();

            // The WHERE keyword is always emitted. Only the PK_ID case appends a condition, so any
            // other key value would leave the statement without one.
            sb.AppendFormat("SELECT * FROM [{0}] WHERE", m_name);

            switch ((Columns.KeyEnum)m_keyEnum)
            {
                case Columns.KeyEnum.PK_ID:
                    {
                        //read key values
                        Int16 begTpCli = Convert.ToInt16(m_keyValBeg[0]);
                        // Convert.ToInt16 throws if a key value is outside the Int16 range.
                        Int16 endTpCli = Convert.ToInt16(m_keyValEnd[0]);
                        Int16 begTpArt = Convert.ToInt16(m_keyValBeg[1]);
                        Int16 endTpArt = Convert.ToInt16(m_keyValEnd[1]);
                        Int16 swap = 0;

                        #region WHERE
                        // Equal bounds produce an equality test instead of a one-value BETWEEN.
                        if (begTpCli == endTpCli)
                        {
                            sb.AppendFormat(" [{0}]={1}", Columns.Name.TpCli, endTpCli);
                        }
                        else
                        {
                            // Reversed bounds are swapped so BETWEEN still matches. For example,
                            // 7..3 becomes BETWEEN 3 AND 7, whereas BETWEEN 7 AND 3 would match no
                            // rows.
                            if (begTpCli > endTpCli)
                            {
                                swap = endTpCli;
                                endTpCli = begTpCli;
                                begTpCli = swap;
                            }

                            // The values are inlined as text. They are Int16, so only digits and a
                            // sign can appear.
                            sb.AppendFormat(" [{0}] BETWEEN {1} AND {2}", Columns.Name.TpCli, begTpCli, endTpCli);
                        }

                        if (begTpArt == endTpArt)
                        {
                            sb.AppendFormat(" AND [{0}]={1}", Columns.Name.TpArt, endTpArt);
                        }
                        else
                        {
                            // The same swap as for TpCli: for example, 20..10 becomes BETWEEN 10
                            // AND 20.
                            if (begTpArt > endTpArt)
                            {
                                swap = endTpArt;
                                endTpArt = begTpArt;
                                begTpArt = swap;
                            }

                            sb.AppendFormat(" AND [{0}] BETWEEN {1} AND {2}", Columns.Name.TpArt, begTpArt, endTpArt);
                        }
                        #endregion
                    }//case Columns.KeyEnum.PK_ID
                    break;
            }//switch

            // The statement is terminated here, after the optional conditions.
            sb.Append(";");

            return sb;
        }//fim de BuildRecordSetQry

        /// <summary>
        /// Comandos da tabela
        /// </summary>
        protected enum CmdListName
        {
            selID
        }

        /// <summary>
        /// Delver the DbCommand necessary to do the given job.
        /// </summary>
        /// <param name="tpcli"></param>
        /// <param name="tpart"></param>
        /// <returns></returns>
        protected DbCommand GetCmdSelectID(Int16 tpcli, Int16 tpart)
        {
            // The command is looked up by name in the per-table cache, and is built only on the
            // first call.
            DbCommand cmd = GetCommand(CmdListName.selID.ToString());

            //instanciate once per table
            if (cmd == null)
            {
                // These parameters come from the column definitions and are added in TpCli, TpArt
                // order. That order lets the lines below address them by the Columns.Number index.
                DbParameter p1 = GetDbParameter((int)Columns.Number.TpCli);
                DbParameter p2 = GetDbParameter((int)Columns.Number.TpArt);

                string s = string.Format("SELECT * FROM [{0}] WHERE [{1}]={2} AND [{3}]={4};"
                                                                , NAME
                                                                , Columns.Name.TpCli, p1.ParameterName
                                                                , Columns.Name.TpArt, p2.ParameterName);

                // The parameter names are placeholders in the SQL. The values are bound below, so
                // the cached statement text never changes.
                cmd = m_db.GetCommand(s, p1, p2);
                //remember command
                AddCommand(CmdListName.selID.ToString(), cmd);
            }//fim de if (cmd == null) 

            //set parameters values
            cmd.Parameters[(int)Columns.Number.TpCli].Value = tpcli;
            // Indexing by Columns.Number works only because TpCli=0 and TpArt=1 match the order in
            // which p1 and p2 were passed.
            cmd.Parameters[(int)Columns.Number.TpArt].Value = tpart;

            return cmd;
        }

        #region VERSOES
        /// <summary>
        /// Names of the different versions of the table.
        /// </summary>
        public enum Version : short
        {
            /// <summary>
            /// Latest version.
            /// </summary>
            Last = 0
        }
        #endregion //VERSOES
        #region COLUMNS
        /// <summary>
        /// Columns in the Table.
        /// </summary>
        public class Columns : ColumColletion
        {
            /// <summary>
            /// Names of the keys.
            /// </summary>
            public enum KeyEnum
            {
                /// <summary>
                /// This is the only key. BuildRecordSetQry handles no other value.
                /// </summary>
                PK_ID
            }//enum

            /// <summary>
            /// Indexes of columns.
            /// </summary>
            /// 
            public enum Number : int
            {
                /// <summary>
                /// Código do cliente.
                /// </summary>
                TpCli=0,
                /// <summary>
                /// Código do artigo.
                /// </summary>
                TpArt=1,
                /// <summary>
                /// Percentagem do desconto.
                /// </summary>
                Prct=2,
                /// <summary>
                /// Valor do desconto
                /// </summary>
                Val=3
            }//enum

            /// <summary>
            /// Names of columns.
            /// </summary>
            public struct Name
            {
                /// <summary>
                /// Código do cliente.
                /// </summary>
                public const string TpCli="TpCli";
                /// <summary>
                /// Códigop do artigo.
                /// </summary>
                public const string TpArt="TpArt";
                /// <summary>
                /// Percentagem do desconto.
                /// </summary>
                public const string Prct="Prct";
                /// <summary>
                /// Valor do desconto.
                /// </summary>
                public const string Val="Val";
            }//struct

            /// <summary>
            /// Parameters names.
            /// </summary>
            public struct Param
            {
                /// <summary>
                /// Código do cliente.
                /// </summary>
                public const string TpCli="@TpCli";
                /// <summary>
                /// Códigop do artigo.
                /// </summary>
                public const string TpArt="@TpArt";
                /// <summary>
                /// Percentagem do desconto.
                /// </summary>
                public const string Prct="@Prct";
                /// <summary>
                /// Valor do desconto.
                /// </summary>
                public const string Val="@Val";
            }//struct

            /// <summary>
            /// Constructor of TBL_MatDscnt table columns.
            /// </summary>
            public Columns()
                : base(NAME, MAX_COLUMNS)
            {
                //column names 
                //                          0             1             2          3
                m_columns[(int)Number.TpCli] = new Column(Name.TpCli, (int)Number.TpCli, string.Format("[{0}] SMALLINT NOT NULL DEFAULT (0)", Name.TpCli));
                // Both key columns are NOT NULL DEFAULT 0, so 0 is a stored code and not the
                // absence of one.
                m_columns[(int)Number.TpArt] = new Column(Name.TpArt, (int)Number.TpArt, string.Format("[{0}] SMALLINT NOT NULL DEFAULT (0)", Name.TpArt));
                // The discount percentage and value are REAL and default to 0, meaning no discount
                // of that kind.
                m_columns[(int)Number.Prct]  = new Column(Name.Prct, (int)Number.Prct, string.Format("[{0}] REAL NOT NULL DEFAULT (0)", Name.Prct));
                m_columns[(int)Number.Val]   = new Column(Name.Val, (int)Number.Val, string.Format("[{0}] REAL NOT NULL DEFAULT (0)", Name.Val));

                // The primary key is (TpCli, TpArt), so each customer-type and item-type pair has
                // at most one discount row.
                m_pKey = new PrimaryKey("PK_TBL_MatDscnt", new IColumn[] { m_columns[(int)Number.TpCli], 
                                                                            m_columns[(int)Number.TpArt]
                                                                        });

                // This builds the ascending PK constraint text added at table creation. Its column
                // list must stay the same as m_pKey above.
                string q = TableBase.GetStmtCreatePK(true, "PK_TBL_MatDscnt", ColumnSortModeEnum.ASC, new string[] { Name.TpCli, 
                                                                                                                    Name.TpArt
                                                                                                                }).ToString();

                //define table constraints (for now it is better this way)
                m_table_constraints = new TableConstraintDefinition(new string[] { q });
            }//constructor
        }//classe
        #endregion //COLUMNS
    }//class
}//namespace
