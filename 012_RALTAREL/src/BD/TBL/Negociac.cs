/*
 * Defines the commercial negotiations table TBL_Negociacoes. It is keyed by the pair (AI_Terc,
 * AI_Art), has foreign keys to the Terceiro and Art tables, and holds a sale price, a discount and
 * several BIGINT date fields. The table has a single layout, version 0, so CreateTable builds it
 * complete and adds its constraints, and GetTableVersion and UpdateTable always report it as
 * current. The nested Column class supplies each column's SQL definition and a matching
 * SqlCeParameter. Failures set status -10000 and the database's last error in the inherited
 * fields.
 */
using System;
using System.Data;
using System.Data.SqlServerCe;

namespace RALTAREL.BD.TBL
{
    /// <summary>
    /// Negociações comerciais
    /// </summary>
    public class Negociac: TableObj
    {
        /// <summary>
        /// Número de colunas da tabela.
        /// </summary>
        public const int MAX_COLUMNS = 8;
    
        /// <summary>
        /// Identifica a versão da tabela.
        /// </summary>
        public enum Version : short
        {
            /// <summary>
            /// Only one layout exists. A later version would need a new member here, real detection
            /// in GetTableVersion and upgrade steps in UpdateTable, because those currently give 0
            /// and true without checking the schema.
            /// </summary>
            Last = 0,
        } ;

        /// <summary>
        /// Nome da Tabela.
        /// </summary>
        public const string NAME = "TBL_Negociacoes";

        public Negociac(DBObj db)
            : base(NAME, MAX_COLUMNS, db)
        {

        }

        // As alterações de cada versão são feitas em UpdateTable; estes passos por versão não são usados.
        protected override bool CreateConstraint(int tblversion) { throw new NotSupportedException(); }
        protected override bool AddColumn(int tblversion) { throw new NotSupportedException(); }
        protected override bool CreateIndex(int tblversion) { throw new NotSupportedException(); }

        /// <summary>
        /// Adds the composite primary key on (AI_Terc, AI_Art), then foreign keys from AI_Terc to
        /// the Terceiro table and from AI_Art to the Art table, both with the flags true, true.
        /// Each step runs only after the one before it succeeded, and the first failure keeps the
        /// database error. The referenced tables must already exist for the foreign keys to be
        /// created.
        /// </summary>
        protected override bool CreateConstraint()
        {
            bool r = TableUtils.AddPK(m_db, NAME, Key.PK, new string[] { Column.Name.AI_Terc, Column.Name.AI_Art});

             if (r)
                 r=TableUtils.AddFK(m_db, NAME, Key.FK_AI_Terc, Terceiro.NAME, true, true, new string[] { Column.Name.AI_Terc });

             if (r)
                 r=TableUtils.AddFK(m_db, NAME, Key.FK_AI_Art, Art.NAME, true, true, new string[] { Column.Name.AI_Art });

            if (!r)
            {
                m_status = -10000;
                m_lastExceptionMessage = m_db.GetLastError();
            }

            return r;
        }

        /// <summary>
        /// No secondary index is created for this table, so this step always reports success.
        /// </summary>
        protected override bool CreateIndex()
        {
            return (true);
        }

        /// <summary>
        /// Fills the array at the index equal to each Column.Number value, looping while that index
        /// is defined. The eight members 0 to 7 match MAX_COLUMNS = 8, and the two must stay equal
        /// or the array overflows or keeps null slots.
        /// </summary>
        public override SqlCeParameter[] GetSqlParameters()
        {
            SqlCeParameter[] parameters = new SqlCeParameter[MAX_COLUMNS];
            Column column = new Column();

            for (int b = 0;
                    Enum.IsDefined(typeof(Column.Number), b) == true;
                    b++)
            {
                parameters[b] = column.GetSqlParameter(b);
            }
            return parameters;
        }

        /// <summary>
        /// A new Column helper is created for each lookup, and an unknown name gives null.
        /// </summary>
        public override SqlCeParameter GetSqlParameter(string columnName)
        {
            Column column = new Column();
            return (column.GetSqlParameter(columnName));
        }

        public override SqlCeParameter GetSqlParameter(int column)
        {
            Column t_column = new Column();

            return (t_column.GetSqlParameter(column));
        }

        /// <summary>
        /// Always reports version 0, which equals Version.Last, without probing the schema.
        /// </summary>
        public override int GetTableVersion()
        {
            return (0);
        }

        public override int GetTableLastVersion()
        {
            return ((int)Version.Last);
        }

        /// <summary>
        /// GetTableVersion returns 0 and Version.Last is 0, so the first comparison is true and the
        /// method returns true before any of the lines below it run.
        /// </summary>
        public override bool UpdateTable()
        {
            int tblversion = GetTableVersion();
            bool r = (tblversion == (int)Version.Last);

            System.Diagnostics.Trace.Assert(
                tblversion <= (short)Version.Last,
                "Negociac.UpdateTable:A versão da tabela não pode ser superior a LASTVERSION");

            if (r)
                return (r);

            r = true;

            if (!r)
            {
                m_status = -10000;
                m_lastExceptionMessage = m_db.GetLastError();
            }
            else
                if (r && tblversion != (int)Version.Last)
                {
                    r = false;
                    m_status = -10000;
                    m_lastExceptionMessage = string.Format("Erro desconhecido ao actualizar a tabela {0} para a versão {1}.", NAME, (int)Version.Last);
                }
            return r;
        }
    
        /// <summary>
        /// Returns true for an existing table without inspecting it. Otherwise it creates all eight
        /// columns in Column.Number order, then adds the constraints and runs the index step,
        /// stopping at the first failure.
        /// </summary>
        public override bool CreateTable()
        {
            if (TableUtils.ExistTable(m_db, NAME))
                return (true);

            Column column = new Column();
            bool r = TableUtils.CreateTable(m_db, NAME, new string[]
            { column.GetDescription((int)Column.Number.AI_Terc) ,
                column.GetDescription((int)Column.Number.AI_Art) ,
                column.GetDescription((int)Column.Number.PVenda) ,
                column.GetDescription((int)Column.Number.DtPVenda) ,
                column.GetDescription((int)Column.Number.Dscnt) ,
                column.GetDescription((int)Column.Number.DtBegDscnt) ,
                column.GetDescription((int)Column.Number.DtEndDscnt) ,
                column.GetDescription((int)Column.Number.DtEndNegcc)

            });
            if (!r)
            {
                m_status = -10000;
                m_lastExceptionMessage = m_db.GetLastError();
            }
            else
            {
                if (r) r = CreateConstraint();

                if (r) r = CreateIndex();
            }
            return (r);
        }

        protected override string GetErrorPT(int code)
        {
            return base.GetErrorPT(code);
        }

        /// <summary>
        /// FK_AI_Terc and FK_AI_Art are the names given to the two foreign keys in
        /// CreateConstraint, and PK names the composite primary key.
        /// </summary>
        public struct Key
        {
            public const string PK = "PK_TBL_Negociacoes";
            public const string FK_AI_Terc = "IX_AI_Terc";
            public const string FK_AI_Art = "IX_AI_Art";
        }

        public class Column : IColumn
        {
            public struct Name
            {
                public const string AI_Terc = "AI_Terc";
                public const string AI_Art = "AI_Art";
                public const string PVenda = "PVenda";
                public const string DtPVenda = "DtPVenda";
                public const string Dscnt = "Dscnt";
                public const string DtBegDscnt = "DtBegDscnt";
                public const string DtEndDscnt = "DtEndDscnt";
                public const string DtEndNegcc = "DtEndNegcc";
            }
            public enum Number
            {
                AI_Terc,
                AI_Art,
                PVenda,
                DtPVenda,
                Dscnt,
                DtBegDscnt,
                DtEndDscnt,
                DtEndNegcc
            }


            public struct Param
            {
                public const string AI_Terc = "@AI_Terc";
                public const string AI_Art = "@AI_Art";
                public const string PVenda = "@PVenda";
                public const string DtPVenda = "@DtPVenda";
                public const string Dscnt = "@Dscnt";
                public const string DtBegDscnt = "@DtBegDscnt";
                public const string DtEndDscnt = "@DtEndDscnt";
                public const string DtEndNegcc = "@DtEndNegcc";
            }

            /// <summary>
            /// Returns the column definition used by CreateTable, or null for an unknown number.
            /// PVenda and Dscnt are DECIMAL(9,3); the two identifiers and the four date columns are
            /// BIGINT; all columns are NOT NULL with default 0.
            /// </summary>
            public string GetDescription(int column)
            {    

                switch ((Column.Number)column)
                {
                    case Column.Number.AI_Terc:
                        return (string.Format("{0} BIGINT NOT NULL DEFAULT '0'",Name.AI_Terc));
                    case Column.Number.AI_Art:
                        return (string.Format("{0} BIGINT NOT NULL DEFAULT '0'", Name.AI_Art));
                    case Column.Number.PVenda:
                        return (string.Format("{0} DECIMAL({1},{2}) NOT NULL DEFAULT '0'", Name.PVenda, (byte)9, (byte)3));
                    case Column.Number.DtPVenda:
                        return (string.Format("{0} BIGINT NOT NULL DEFAULT '0'", Name.DtPVenda));
                    case Column.Number.Dscnt:
                        return (string.Format("{0} DECIMAL({1},{2}) NOT NULL DEFAULT '0'", Name.Dscnt, (byte)9, (byte)3));
                    case Column.Number.DtBegDscnt:
                        return (string.Format("{0} BIGINT NOT NULL DEFAULT '0'", Name.DtBegDscnt));
                    case Column.Number.DtEndDscnt:
                        return (string.Format("{0} BIGINT NOT NULL DEFAULT '0'", Name.DtEndDscnt));
                       case Column.Number.DtEndNegcc:
                        return (string.Format("{0} BIGINT NOT NULL DEFAULT '0'", Name.DtEndNegcc));
                    default:
                        return (null);
                }
            }

            /// <summary>
            /// An unknown name goes through as -1, which the integer overload turns into null.
            /// </summary>
            public SqlCeParameter GetSqlParameter(string columnName)
            {
                switch (columnName)
                {
                    case Column.Name.AI_Terc:
                        return (GetSqlParameter((int)Column.Number.AI_Terc));
                    case Column.Name.AI_Art:
                        return (GetSqlParameter((int)Column.Number.AI_Art));
                    case Column.Name.PVenda:
                        return (GetSqlParameter((int)Column.Number.PVenda));
                    case Column.Name.DtPVenda:
                        return (GetSqlParameter((int)Column.Number.DtPVenda));
                    case Column.Name.Dscnt:
                        return (GetSqlParameter((int)Column.Number.Dscnt));
                    case Column.Name.DtBegDscnt:
                        return (GetSqlParameter((int)Column.Number.DtBegDscnt));
                    case Column.Name.DtEndDscnt:
                        return (GetSqlParameter((int)Column.Number.DtEndDscnt));
                     case Column.Name.DtEndNegcc:
                        return (GetSqlParameter((int)Column.Number.DtEndNegcc));
                    default:
                        return (GetSqlParameter(-1));
                }
            }

            /// <summary>
            /// Parameter types mirror GetDescription: BigInt for the identifiers and dates, and
            /// Decimal with precision 9 and scale 3 for PVenda and Dscnt.
            /// </summary>
            public SqlCeParameter GetSqlParameter(int column)
            {
                SqlCeParameter param;
                switch ((Column.Number)column)
                {
                    case Column.Number.AI_Terc:
                        return (new SqlCeParameter(Param.AI_Terc, SqlDbType.BigInt));
                    case Column.Number.AI_Art:
                        return (new SqlCeParameter(Param.AI_Art, SqlDbType.BigInt));
                    case Column.Number.PVenda:
                        param = new SqlCeParameter(Param.PVenda, SqlDbType.Decimal);
                        param.Precision = 9;
                        param.Scale = 3;
                        return (param);
                    case Column.Number.DtPVenda:
                        return (new SqlCeParameter(Param.DtPVenda, SqlDbType.BigInt));
                      case Column.Number.Dscnt:
                        param = new SqlCeParameter(Param.Dscnt, SqlDbType.Decimal);
                        param.Precision = 9;
                        param.Scale = 3;
                        return (param);
                    case Column.Number.DtBegDscnt:
                        return (new SqlCeParameter(Param.DtBegDscnt, SqlDbType.BigInt));
                    case Column.Number.DtEndDscnt:
                        return (new SqlCeParameter(Param.DtEndDscnt, SqlDbType.BigInt));
                        case Column.Number.DtEndNegcc:
                        return (new SqlCeParameter(Param.DtEndNegcc, SqlDbType.BigInt));
                    default:
                        return (null);
                }
            }
        }
    }
}
