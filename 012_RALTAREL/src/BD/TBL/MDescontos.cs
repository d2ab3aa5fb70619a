/*
 * Describes the SQL Server CE table TBL_MatDscnt, which has four non-null columns: TpCli, TpArt,
 * the decimal Prct and the BIGINT Val. The composite primary key on TpCli and TpArt allows one row
 * per pair of those values. CreateTable creates the columns when the table is absent and then adds
 * that key, with no further indexes. Parameters and column DDL come from the nested Column class,
 * whose name, parameter and number lists must keep the same order. The version is fixed at 0, so
 * UpdateTable has nothing to migrate.
 */
using System;
using System.Data;
using System.Data.SqlServerCe;
using System.Diagnostics;

namespace RALTAREL.BD.TBL
{
    /// <summary>
    /// Acumulado do desconto para TIPO DE CLIENTE, TIPO DE ARTIGO
    /// </summary>
    public class MDescontos : TableObj
    {
        /// <summary>
        /// Must equal the count of Column.Number members, which is four, because GetSqlParameters
        /// fills this many slots by position.
        /// </summary>
        public const int MAX_COLUMNS = 4;
        public const string NAME = "TBL_MatDscnt";

        
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="db">DBObject</param>
        public MDescontos(DBObj db)
            : base(NAME, MAX_COLUMNS, db)
        {
        }


        // As alterações de cada versão são feitas em UpdateTable; estes passos por versão não são usados.
        protected override bool CreateConstraint(int tblversion) { throw new NotSupportedException(); }
        protected override bool AddColumn(int tblversion) { throw new NotSupportedException(); }
        protected override bool CreateIndex(int tblversion) { throw new NotSupportedException(); }

        protected override bool CreateConstraint()
        {
            // The key spans both type columns, so the database rejects a second row with the same
            // TpCli and TpArt pair. A failure stores ERR_DB and the database's last error.
            bool ok = TableUtils.AddPK(m_db, NAME, Key.PK, Column.Name.TpCli, Column.Name.TpArt);

            if (!ok)
            {
                m_status = ERR_DB;
                m_lastExceptionMessage = m_db.GetLastError();
            }

            return ok;
        }
        protected override bool CreateIndex()
        {
            // Creates no index and reports success, so CreateTable ends with the primary key step.
            return true;
        }

        public override SqlCeParameter[] GetSqlParameters()
        {
            SqlCeParameter[] param = new SqlCeParameter[MAX_COLUMNS];
            Column col = new Column();
            // The loop walks the defined Number values 0 to 3 and stops at 4, filling each slot
            // with that column's parameter.
            for (int i = 0; Enum.IsDefined(typeof(Column.Number), i); ++i)
                param[i] = col.GetSqlParameter(i);

            return param;
        }

        public override SqlCeParameter GetSqlParameter(string columnName)
        {
            Column col = new Column();
            // An unknown column name ends up as null.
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
            // The version is always 0, which equals Version.Last.
            int ret = 0;

            return ret;
        }

        public override int GetTableLastVersion()
        {
            const int version = (int)Version.Last;
            return version;
        }

        /// <summary>
        /// With both versions at 0, ok is true and the method returns immediately. The assert
        /// forbids a stored version above Version.Last. If the versions ever differed, no step runs
        /// in between, and the method returns false with a message naming the table and the target
        /// version.
        /// </summary>
        public override bool UpdateTable()
        {
            int ver = GetTableVersion();
            bool ok = (ver == (int)Version.Last);
            Trace.Assert(ver <= (int)Version.Last, "LancAgr.UpdateTable:A versão da tabela não pode ser superior a LASTVERSION");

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
            // An existing table is left as it is, including its key.
            if (TableUtils.ExistTable(m_db, NAME))
                return true;

            Column col = new Column();
            // One description per column, in Number order 0 to 3. This must change together with
            // MAX_COLUMNS and the Number enum.
            bool ok = TableUtils.CreateTable(m_db, NAME,
                col.GetDescription(0), col.GetDescription(1), col.GetDescription(2), col.GetDescription(3));

            if (!ok)
            {
                m_status = ERR_DB;
                m_lastExceptionMessage = m_db.GetLastError();
                return ok;
            }

            //Define chave primária
            if (ok)
            {
                // The primary key needs the columns to exist, so it follows the table creation and
                // runs only when that creation succeeded.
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
            // Every code is handled by the base class message lookup.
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
        /// Stateless mapper in which Name, Param and Number list the four columns in one order. The
        /// int-based methods rely on that order.
        /// </summary>
        public class Column : IColumn
        {
            public struct Name
            {
                public const string TpCli = "TpCli";
                public const string TpArt = "TpArt";
                public const string Prct = "Prct";
                public const string Val = "Val";
            }

            public struct Param
            {
                public const string TpCli = "@TpCli";
                public const string TpArt = "@TpArt";
                public const string Prct = "@Prct";
                public const string Val = "@Val";
            }

            public enum Number
            {
                TpCli,
                TpArt,
                Prct,
                Val,
            }

            //NOTA1: ao actualizar a tabela, o tipo de dados das colunas já existentes não pode ser alterado
            public string GetDescription(int column)
            {
                // For example, TpCli gives "TpCli SMALLINT NOT NULL DEFAULT '0'". Prct takes
                // DESDECPREC and DESDECSCALE as its precision and scale. All four columns reject
                // NULL. An undefined position returns null.
                switch ((Number)column)
                {
                    case Number.TpCli:
                        return string.Format("{0} SMALLINT NOT NULL DEFAULT '{1}'", Name.TpCli, 0);
                    case Number.TpArt:
                        return string.Format("{0} SMALLINT NOT NULL DEFAULT '{1}'", Name.TpArt, 0);
                    case Number.Prct:
                        return string.Format("{0} DECIMAL({1},{2}) NOT NULL DEFAULT '{3}'", Name.Prct, DESDECPREC, DESDECSCALE, 0);
                    case Number.Val:
                        return string.Format("{0} BIGINT NOT NULL DEFAULT '{1}'", Name.Val, 0);
                }

                return null;
            }

            public SqlCeParameter GetSqlParameter(string columnName)
            {
                // Exact, case-sensitive match. Any other name becomes position -1, which the int
                // overload turns into null.
                switch (columnName)
                {
                    case Name.TpCli:
                        return GetSqlParameter((int)Number.TpCli);
                    case Name.TpArt:
                        return GetSqlParameter((int)Number.TpArt);
                    case Name.Prct:
                        return GetSqlParameter((int)Number.Prct);
                    case Name.Val:
                        return GetSqlParameter((int)Number.Val);
                }

                return GetSqlParameter(-1);
            }

            public SqlCeParameter GetSqlParameter(int column)
            {
                // The SmallInt parameters match the SMALLINT key columns. Prct gets the same
                // precision and scale as its DDL so bound values fit the column. The caller sets
                // Value.
                SqlCeParameter p = null;
                switch ((Number)column)
                {
                    case Number.TpCli:
                        return new SqlCeParameter(Param.TpCli, SqlDbType.SmallInt);
                    case Number.TpArt:
                        return new SqlCeParameter(Param.TpArt, SqlDbType.SmallInt);
                    case Number.Prct:
                        p = new SqlCeParameter(Param.Prct, SqlDbType.Decimal);
                        p.Precision = DESDECPREC;
                        p.Scale = DESDECSCALE;
                        return p;
                    case Number.Val:
                        return new SqlCeParameter(Param.Val, SqlDbType.BigInt);
                }

                return null;
            }
        }


        //Constantes de chaves
        public struct Key
        {
            /// <summary>
            /// The PK name is the one CreateConstraint passes to AddPK.
            /// </summary>
            public const string PK = "PK_TBL_MatDscnt";
            public const string FK_TpCli = "FK_TpCli";
            public const string FK_TpArt = "FK_TpArt";
        }

        //Constantes de versões de tabelas
        public enum Version : short
        {
            /// <summary>
            /// The target version read by GetTableLastVersion and UpdateTable. Raising it alone
            /// makes UpdateTable return false, because GetTableVersion stays at 0.
            /// </summary>
            Last = 0
        }
        #endregion

    }
}
