using System.Data.SqlServerCe;

namespace RALTAREL.BD.TBL
{
    /// <summary>
    /// Cursor over the Art table, ordered by a chosen index and optionally limited to a key range.
    /// </summary>
    public class ArtRecSet : TableRecordSetObj<ArtRec>{

        /// <summary>
        /// Construtor um cursor.
        /// </summary>
        /// <param name="db">BD</param>
        /// <param name="indexname">Indice que define a ordenação</param>
        public ArtRecSet(DBObj db, string indexname) : this(db,indexname,null,null)
        {
 
        }
 
        /// <summary>
        /// Construtor um cursor.
        /// </summary>
        /// <param name="db">BD</param>
        /// <param name="indexname">Indice que define a ordenação</param>
        /// <param name="start">valor do indice em indexname para marcar início do resultset</param>
        /// <param name="end">valor do indice em indexname para marcar o fim do resultset</param>
        public ArtRecSet(DBObj db, string indexname, object[] start, object[] end) : this(db,indexname,start,end,ResultSetOptions.Scrollable | ResultSetOptions.Updatable | ResultSetOptions.Insensitive)
        {

        }

        /// <summary>
        /// Construtor um cursor.
        /// </summary>
        /// <param name="db">BD</param>
        /// <param name="indexname">Indice que define a ordenação</param>
        /// <param name="start">valor do indice em indexname para marcar início do resultset</param>
        /// <param name="end">valor do indice em indexname para marcar o fim do resultset</param>
        /// <param name="opt">opções do resulset</param>
        public ArtRecSet(DBObj db, string indexname, object[] start, object[] end, ResultSetOptions opt)
            : base(db,Art.NAME, indexname, start, end, opt)
        {
 
        }

        /// <summary>
        /// Construtor de um cursor da tabela
        /// </summary>
        /// <param name="qry">query para criação da tabela lógica</param>
        /// <param name="db">BD</param>
        /// <param name="parameters">parametros da  query</param>
        public ArtRecSet(string qry, DBObj db, params SqlCeParameter[] parameters) : base(db,qry, parameters)
        {
 
        }

        /// <summary>
        /// Limits the cursor to primary key values between aiartI and aiartF, using the same
        /// scrollable, updatable, insensitive options as the default constructor.
        /// </summary>
        public virtual void SetKeyAIArt(long aiartI, long aiartF)
        {
            this.SetKey(
                 Art.Key.PK,
                 new object[] { aiartI },
                 new object[] { aiartF },
                 ResultSetOptions.Scrollable | ResultSetOptions.Updatable | ResultSetOptions.Insensitive
                 );
        }

        public virtual void SetKeyCodArt(string codartI, string codartF)
        {
            this.SetKey("IX_CodArt",
                new object[] { codartI },
                new object[] { codartF },
                ResultSetOptions.Scrollable | ResultSetOptions.Updatable | ResultSetOptions.Insensitive
                );

        }
        /// <summary>
        /// Returns the next temporary (negative) article id: one below the current minimum when
        /// that minimum is negative, otherwise -1. E.g. a minimum of -5 gives -6, and a minimum of
        /// 12 gives -1.
        /// </summary>
        public long NextID()
        {
            string qry= string.Format("SELECT MIN({1}) M FROM {0};",
                Art.NAME,
                Art.Column.Name.AI_Art);

            long r= m_db.ExecScalar<long>(qry);

            if(r<0L)
                return (--r);

            return (-1L);
        }

        /// <summary>
        /// Requires the cursor to be on an article with a non-zero AI_Art. Returns true when at
        /// least one UnL row refers to that article.
        /// </summary>
        public bool HasUniLogistica()
        {
            System.Diagnostics.Trace.Assert((m_record != null)
                && (m_record.AI_Art != 0L),
                "ArtRecSet.HasUniLogistica: O cursor não está posicionado num artigo");

            // The id is a long and is written straight into the SQL text, not passed as a
            // parameter.
            string qry = string.Format("SELECT TOP (1) [{1}] FROM {0} WHERE [{1}]={2};",
                UnL.NAME,
                UnL.Column.Name.AI_Art,
                m_record.AI_Art);

            return (m_db.ExecScalar<long>(qry) != 0L);
        }

        /// <summary>
        /// Erase all articles that don't have any reference in TBL_DocLan
        /// </summary>
        public int DeleteAllWithoutDocument()
        {

            string qry = "DELETE FROM {0} WHERE [{1}] NOT IN (SELECT DISTINCT([{2}]) FROM {3});";
                string sql = string.Format(qry,
                    Art.NAME,
                    Art.Column.Name.AI_Art,
                    Lan.Column.Name.AI_Art,
                    "TBL_DocLan");

                return (m_db.ExecNonQuery(sql));
            
        }

        protected override string GetErrorPT(int code)
        {
            return base.GetErrorPT(code);
        }
    }
}
