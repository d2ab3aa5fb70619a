/*
 * Describes the SQL Server CE table TBL_StkAgr, which has six columns keyed by AI_Agr and linked
 * to TBL_Art through AI_Art. It also builds the column DDL and the typed command parameters for
 * that table. CreateTable creates the table from the Column descriptions when it is absent, then
 * adds the primary and foreign keys, then the AI_Art index. It stops at the first failing step and
 * records ERR_DB with the database's last error. Column keeps each column's name, @-parameter name
 * and Number position side by side, so the three must stay in the same order. GetTableVersion
 * always returns 0, equal to Version.Last, so UpdateTable never has anything to migrate.
 */
using System;
using System.Data;
using System.Data.SqlServerCe;
using System.Diagnostics;

namespace RALTAREL.BD.TBL
{
    /// <summary>
    /// Artigos agrupados (Matéria activa/stock)
    /// </summary>
    public class ArtAgr : TableObj
    {
        /// <summary>
        /// Sizes the array filled in GetSqlParameters and is passed to the base as the column
        /// count. It must equal the number of Column.Number members, six here. Otherwise the fill
        /// loop runs past the array or leaves trailing nulls.
        /// </summary>
        public const int MAX_COLUMNS = 6;
        public const string NAME = "TBL_StkAgr";
        /// <summary>
        /// Sets both the NVARCHAR width in GetDescription and the parameter size in
        /// GetSqlParameter, so one change keeps column and parameter matched. Only tables created
        /// afterwards get the new width, because CreateTable returns early for an existing table.
        /// </summary>
        public const short MAXLEN_NRSERIE = 25;
        public const short MINLEN_NRSERIE = 8;
        /// <summary>
        /// Shared by the Lote column width and the Lote parameter size, as with NrSerie.
        /// </summary>
        public const short MAXLEN_LOTE = 25;
        
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="db">DBObject</param>
        public ArtAgr(DBObj db)
            : base(NAME, MAX_COLUMNS, db)
        {
        }
        
        // As alterações de cada versão são feitas em UpdateTable; estes passos por versão não são usados.
        protected override bool CreateConstraint(int tblversion) { throw new NotSupportedException(); }
        protected override bool AddColumn(int tblversion) { throw new NotSupportedException(); }
        protected override bool CreateIndex(int tblversion) { throw new NotSupportedException(); }

        /// <summary>
        /// Adds the foreign key only once the primary key exists. ok holds only the AddPK result,
        /// because the AddFK return value is not assigned. On failure it leaves ERR_DB and the
        /// database's last error for the caller to read.
        /// </summary>
        protected override bool CreateConstraint()
        {
            bool ok = TableUtils.AddPK(m_db, NAME, Key.PK, Column.Name.AI_Agr);
            if (ok)
            {
                //Define chaves estrangeiras
                TableUtils.AddFK(m_db, NAME, Key.FK_AI_Art, "TBL_Art", true, true, Column.Name.AI_Art);
            }

            if (!ok)
            {
                m_status = ERR_DB;
                m_lastExceptionMessage = m_db.GetLastError();
            }

            return ok;
        }
        
        protected override bool CreateIndex()
        {
            // Builds the index named by Key.AI_Art over the AI_Art column. This is the same column
            // that CreateConstraint ties to TBL_Art.
            bool ok = TableUtils.CreateIndex(m_db,Key.AI_Art, NAME, false, Column.Name.AI_Art);

            if (!ok)
            {
                m_status = ERR_DB;
                m_lastExceptionMessage = m_db.GetLastError();
            }

            return ok;
        }

        /// <summary>
        /// Fills one parameter per column at its Number position. The loop runs i = 0, 1, … while i
        /// names a defined Number member, so here it fills positions 0 to 5 and stops at 6. The
        /// array length comes from MAX_COLUMNS, so the two counts must agree.
        /// </summary>
        public override SqlCeParameter[] GetSqlParameters()
        {
            SqlCeParameter[] param = new SqlCeParameter[MAX_COLUMNS];
            Column col = new Column();
            for (int i = 0; Enum.IsDefined(typeof(Column.Number), i); ++i)
                param[i] = col.GetSqlParameter(i);

            return param;
        }

        public override SqlCeParameter GetSqlParameter(string columnName)
        {
            Column col = new Column();
            // An unrecognised column name yields null, as traced in
            // Column.GetSqlParameter(string).
            return col.GetSqlParameter(columnName);
        }

        public override SqlCeParameter GetSqlParameter(int column)
        {
            Column col = new Column();
            return col.GetSqlParameter(column);
        }
        
        #region Métodos da interface ITableObj

        public override int GetTableVersion()
        {
            // The stored version is fixed at 0, the same value as Version.Last.
            int ret = 0;

            return ret;
        }

        public override int GetTableLastVersion()
        {
            const int version = (int)Version.Last;
            return version;
        }

        /// <summary>
        /// GetTableVersion gives 0 and Version.Last is 0, so ok is true and the method returns at
        /// once. The assert enforces the rule that a stored version never exceeds Version.Last. If
        /// the two ever differed, no upgrade steps run, and the method returns false with the
        /// "unknown error" message naming the table and the target version.
        /// </summary>
        public override bool UpdateTable()
        {
            int ver = GetTableVersion();
            bool ok = (ver == (int)Version.Last);
            Trace.Assert(ver <= (int)Version.Last, "ArtAgr.UpdateTable:A versão da tabela não pode ser superior a LASTVERSION");

            if (ok)
                return ok;

            ok = true;

            if (!ok)
            {
                m_status = ERR_DB;
                m_lastExceptionMessage = m_db.GetLastError();
            }
            else if (ok && (ver != (int)Version.Last))
            {
                ok = false;
                m_status = ERR_DB;
                m_lastExceptionMessage
                    = string.Format("Erro desconhecido ao actualizar a tabela {0} para a versão {1}.", NAME, (int)Version.Last);
            }

            return ok;
        }
        
        public override bool CreateTable()
        {

            // When the table already exists, the method returns true without re-adding keys or the
            // index.
            if (TableUtils.ExistTable(m_db, NAME))
                return true;

            Column col = new Column();
            // Passes the descriptions for positions 0 to 5, one per Column.Number member. Adding a
            // column means adding a description here as well as raising MAX_COLUMNS.
            bool ok = TableUtils.CreateTable(m_db, NAME,
                col.GetDescription(0), col.GetDescription(1), col.GetDescription(2), col.GetDescription(3), col.GetDescription(4),
                col.GetDescription(5));

            if (!ok)
            {
                m_status = ERR_DB;
                m_lastExceptionMessage = m_db.GetLastError();
                return ok;
            }
            
            //Define chave primária e estrangeiras
            if (ok)
            {
                // Keys come after the columns exist, and the index comes last. Each step runs only
                // when the previous one succeeded, and each records its own error.
                ok = CreateConstraint();
            }

            //Define índices
            if (ok)
            {
                ok = CreateIndex();
            }

            return ok;
        }
        #endregion

        //Obtém a mensagem associada com o erro de código code (em PT)
        protected override string GetErrorPT(int code)
        {
            string msg;
            // No code is specific to this table, so every code falls through to the base message
            // lookup.
            switch (code)
            {
                default:
                    msg = base.GetErrorPT(code);
                    break;
            }

            return msg;
        }

        #region Classes auxiliares
        /// <summary>
        /// Holds no state, so callers create a fresh instance each time. Name, Param and Number
        /// list the same columns in the same order, and the int-based methods depend on that order.
        /// </summary>
        public class Column : IColumn
        {
            public struct Name
            {
                public const string AI_Agr = "AI_Agr";
                public const string AI_Art = "AI_Art";
                public const string NrSerie = "NrSerie";
                public const string Lote = "Lote";
                public const string DtVal = "DtVal";
                public const string Qtd = "Qtd";
            }

            public struct Param
            {
                public const string AI_Agr = "@AI_Agr";
                public const string AI_Art = "@AI_Art";
                public const string NrSerie = "@NrSerie";
                public const string Lote = "@Lote";
                public const string DtVal = "@DtVal";
                public const string Qtd = "@Qtd";
            }

            /// <summary>
            /// Values 0 to 5 are the column positions shared by GetDescription, GetSqlParameter and
            /// the array from GetSqlParameters. Reordering them changes every mapping at once.
            /// </summary>
            public enum Number
            {
                AI_Agr,
                AI_Art,
                NrSerie,
                Lote,
                DtVal,
                Qtd,
            }

            //NOTA1: ao actualizar a tabela, o tipo de dados das colunas já existentes não pode ser alterado
            public string GetDescription(int column)
            {
                // For example, Number.AI_Agr gives "AI_Agr BIGINT NOT NULL DEFAULT '0'" and
                // Number.NrSerie gives "NrSerie NVARCHAR(25)". Only NrSerie and Lote accept NULL.
                // A position outside 0 to 5 matches no case and returns null.
                switch ((Number)column)
                {
                    case Number.AI_Agr:
                        return string.Format("{0} BIGINT NOT NULL DEFAULT '{1}'", Name.AI_Agr, 0);
                    case Number.AI_Art:
                        return string.Format("{0} BIGINT NOT NULL DEFAULT '{1}'", Name.AI_Art, 0);
                    case Number.NrSerie:
                        return string.Format("{0} NVARCHAR({1})", Name.NrSerie, MAXLEN_NRSERIE);
                    case Number.Lote:
                        return string.Format("{0} NVARCHAR({1})", Name.Lote, MAXLEN_LOTE);
                    case Number.DtVal:
                        return string.Format("{0} BIGINT NOT NULL DEFAULT '{1}'", Name.DtVal, 0);
                    case Number.Qtd:
                        // Qtd takes its precision and scale from QTDDECPREC and QTDDECSCALE. Its
                        // parameter is set with the same two values, so stored and bound decimals
                        // share one scale.
                        return string.Format("{0} DECIMAL({1},{2}) NOT NULL DEFAULT '{3}'", Name.Qtd, QTDDECPREC, QTDDECSCALE, 0);
                }

                return null;
            }

            public SqlCeParameter GetSqlParameter(string columnName)
            {
                // The C# string switch is exact and case-sensitive. An unknown name falls through
                // to position -1, which matches no Number case, so the result is null.
                switch (columnName)
                {
                    case Name.AI_Agr:
                        return GetSqlParameter((int)Number.AI_Agr);
                    case Name.AI_Art:
                        return GetSqlParameter((int)Number.AI_Art);
                    case Name.NrSerie:
                        return GetSqlParameter((int)Number.NrSerie);
                    case Name.Lote:
                        return GetSqlParameter((int)Number.Lote);
                    case Name.DtVal:
                        return GetSqlParameter((int)Number.DtVal);
                    case Name.Qtd:
                        return GetSqlParameter((int)Number.Qtd);
                }

                return GetSqlParameter(-1);
            }

            public SqlCeParameter GetSqlParameter(int column)
            {
                // Each parameter carries only a name and a type, and the caller sets Value. The
                // NVarChar sizes reuse the MAXLEN constants. The decimal parameter needs Precision
                // and Scale set after construction, which is why it goes through p.
                SqlCeParameter p = null;
                switch ((Number)column)
                {
                    case Number.AI_Agr:
                        return new SqlCeParameter(Param.AI_Agr, SqlDbType.BigInt);
                    case Number.AI_Art:
                        return new SqlCeParameter(Param.AI_Art, SqlDbType.BigInt);
                    case Number.NrSerie:
                        return new SqlCeParameter(Param.NrSerie, SqlDbType.NVarChar, MAXLEN_NRSERIE);
                    case Number.Lote:
                        return new SqlCeParameter(Param.Lote, SqlDbType.NVarChar, MAXLEN_LOTE);
                    case Number.DtVal:
                        return new SqlCeParameter(Param.DtVal, SqlDbType.BigInt);
                    case Number.Qtd:
                        p = new SqlCeParameter(Param.Qtd, SqlDbType.Decimal);
                        p.Precision = QTDDECPREC;
                        p.Scale = QTDDECSCALE;
                        return p;
                }

                return null;
            }
        }


        //Constantes de chaves
        public struct Key
        {
            /// <summary>
            /// Constraint and index names handed to TableUtils: PK and FK_AI_Art in
            /// CreateConstraint, AI_Art in CreateIndex.
            /// </summary>
            public const string PK = "PK_TBL_StkAgr";
            public const string AI_Art = "IX_AI_Art";
            public const string FK_AI_Art = "FK_AI_Art";
        }

        //Constantes de versões de tabelas
        public enum Version : short
        {
            /// <summary>
            /// GetTableLastVersion reports this value and UpdateTable compares against it. If Last
            /// is raised while GetTableVersion still returns 0, UpdateTable returns false.
            /// </summary>
            Last = 0
        }
        #endregion

    }
}
