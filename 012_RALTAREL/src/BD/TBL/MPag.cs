using System;
using System.Data.SqlServerCe;
using System.Diagnostics;

namespace RALTAREL.BD.TBL
{
    public class MPag : TableObj
    {

        #region constantes

        /// <summary>
        /// Must equal the number of values in Column.Number; GetSqlParameters sizes its array from
        /// it.
        /// </summary>
        public const int MAX_COLUMNS = 3;
        public const short MAXLEN_DESIGN = 32;

        #endregion

        #region Variables

        /// <summary>
        /// Name of the table
        /// </summary>
        public const string NAME = "TBL_MPag";

        #endregion

        #region Constructors

        /// <summary>
        /// Constructor
        /// <para>Requires a working <c>DBObj</c>.</para>
        /// </summary>
        /// <param name="db">Database object</param>
        public MPag(DBObj db) : base(NAME, MAX_COLUMNS, db)
        {
        }

        #endregion

        #region Overided Methods

        // As alterações de cada versão são feitas em UpdateTable; estes passos por versão não são usados.
        protected override bool CreateConstraint(int tblversion) { throw new NotSupportedException(); }
        protected override bool AddColumn(int tblversion) { throw new NotSupportedException(); }
        protected override bool CreateIndex(int tblversion) { throw new NotSupportedException(); }

        /// <summary>
        /// Create constraints in the table.
        /// </summary>
        /// <returns>True if successfull, false otherwise.</returns>
        protected override bool CreateConstraint()
        {
            // The primary key is the MPag column alone, so two payment methods with the same code
            // cannot coexist.
            if (!TableUtils.AddPK(m_db, NAME, Key.PK, new string[] { Column.Name.MPag }))
            {
                m_status = -10000;
                m_lastExceptionMessage = m_db.GetLastError();
                return false;
            }
            return true;
        }

        /// <summary>
        /// Create indexes in the table.
        /// </summary>
        /// <returns>True if successfull, false otherwise.</returns>
        protected override bool CreateIndex() { return true; }

        /// <summary>
        /// Get columns's SqlCeParameter all columns.
        /// </summary>
        /// <returns>A SqlCeParameter array containing all table's columns params in same order as defined by the columns enum.</returns>
        public override SqlCeParameter[] GetSqlParameters()
        {
            SqlCeParameter[] rec = new SqlCeParameter[MAX_COLUMNS];
            Column col = new Column();

            // Walks the enum from zero until a value is missing, which relies on the column
            // numbers being consecutive from 0.
            for (int i = 0; Enum.IsDefined(typeof(Column.Number), i); i++)
                rec[i] = col.GetSqlParameter(i);

            return rec;
        }

        /// <summary>
        /// Get columns's SqlCeParameter from the specified column name.
        /// </summary>
        /// <param name="columnName">Name of the column that we want to get the parameter for.</param>
        /// <returns>Parameter containing the column's info with specified name.</returns>
        public override SqlCeParameter GetSqlParameter(string columnName)
        {
            Column col = new Column();
            return col.GetSqlParameter(columnName);
        }

        /// <summary>
        /// Get columns's SqlCeParameter from the specified column number.
        /// </summary>
        /// <param name="column">Column number that we want to get the parameter for.</param>
        /// <returns>Parameter containing the column's info with specified number.</returns>
        public override SqlCeParameter GetSqlParameter(int column)
        {
            Column col = new Column();
            return col.GetSqlParameter(column);
        }

        //----------------------------------------------------------------------------------------------------------------

        #endregion

        #region Versioning

        public enum Version : short
        {
            Last = 0,
        };

        /// <summary>
        /// The stored version is reported as the latest, so UpdateTable always returns true at its
        /// first check.
        /// </summary>
        public override int GetTableVersion() { return (int)Version.Last; }
        public override int GetTableLastVersion() { return (int)Version.Last; }

        //----------------------------------------------------------------------------------------------------------------

        /// <summary>
        /// Update the table to the last version.
        /// <para>This method uses the table version as default.</para>
        /// </summary>
        public override bool UpdateTable()
        {
            int tblversion = GetTableVersion();
            bool ret = tblversion == (int)MPag.Version.Last;

            // A stored version above Last points to a database newer than this code.
            Trace.Assert(tblversion <= (int)MPag.Version.Last, "MPag.UpdateTable:A versão da tabela não pode ser superior a LASTVERSION");

            if (ret) return ret;

            // Any migration steps for future versions belong between here and the checks below,
            // each setting ret.
            ret = true;

            if (!ret)
            {
                m_status = -10000;
                m_lastExceptionMessage = m_db.GetLastError();
            }
            else if (ret && tblversion != (int)MPag.Version.Last)
            {
                ret = false;
                m_status = -10000;
                m_lastExceptionMessage = String.Format("Erro desconhecido ao actualizar a tabela {0} para a versão {1}.", NAME, (int)MPag.Version.Last);
            }
            return ret;
        }

        #endregion

        #region Table Cretion

        /// <summary>
        /// Builds table.
        /// </summary>
        /// <returns>True if successfull, false otherwise.</returns>
        public override bool CreateTable()
        {
            // Verificar primeiro se a tabela já existe.
            // If so do nothing and return true...
            // Else we need to create the table...
            if (TableUtils.ExistTable(m_db, NAME)) return true;

            // Columns are listed in Column.Number order so the physical layout matches the
            // parameter and record order.
            IColumn coldesc = new Column();

            // Create table
            bool ret = TableUtils.CreateTable(m_db, NAME, new string[] {
                coldesc.GetDescription((int)Column.Number.MPag),
                coldesc.GetDescription((int)Column.Number.TpDocPoc),
                coldesc.GetDescription((int)Column.Number.Design) });
            if (!ret)
            {
                m_status = -10000;
                m_lastExceptionMessage = m_db.GetLastError();
            }
            else
            {
                // Create primary key, foreign keys, unique...
                if (ret) ret = CreateConstraint();
                if (ret) ret = CreateIndex();
            }

            return ret;
        }

        #endregion

        #region Error Handling

        protected override string GetErrorPT(int code) { return base.GetErrorPT(code); }

        #endregion

        public class Column : IColumn
        {
            #region Names

            public struct Name
            {
                public const string MPag = "MPag";
                public const string TpDocPoc = "TpDocPoc";
                public const string Design = "Design";
            };

            public struct Param
            {
                public const string MPag = "@MPag";
                public const string TpDocPoc = "@TpDocPoc";
                public const string Design = "@Design";
            };

            #endregion

            /// <summary>
            /// Stores all columns numbers managed by this table.
            /// </summary>
            public new enum Number
            {
                MPag = 0,
                TpDocPoc = 1,
                Design = 2
            };

            /// <summary>
            /// Get column's description in SQL INSERT style.
            /// </summary>
            /// <param name="column">Column number</param>
            /// <returns>SQL INSERT column description</returns>
            public string GetDescription(int column)
            {
                switch ((Number)column)
                {
                    // The default is written as the string '0', which the engine converts to the
                    // integer column type.
                    case Number.MPag: return string.Format("{0} SMALLINT NOT NULL DEFAULT '0'", Name.MPag);
                    case Number.TpDocPoc: return string.Format("{0} BIGINT NOT NULL DEFAULT '0'", Name.TpDocPoc);
                    // Design has no NOT NULL, so a payment method may be stored without a
                    // description.
                    case Number.Design: return string.Format("{0} NVARCHAR({1})", Name.Design, MPag.MAXLEN_DESIGN);
                }

                return null;
            }

            /// <summary>
            /// Get column's SqlCeParameter from the specified column name.
            /// </summary>
            /// <param name="columnName">Name of the column that we want to get the parameter for.</param>
            /// <returns>Parameter containing the column's info with specified name.</returns>
            public SqlCeParameter GetSqlParameter(string columnName)
            {
                switch (columnName)
                {
                    case Name.MPag: return GetSqlParameter((int)Number.MPag);
                    case Name.TpDocPoc: return GetSqlParameter((int)Number.TpDocPoc);
                    case Name.Design: return GetSqlParameter((int)Number.Design);
                }

                // An unknown name falls through to -1, which matches no case and returns null.
                return GetSqlParameter(-1);
            }

            /// <summary>
            /// Get column's SqlCeParameter from the specified column number.
            /// </summary>
            /// <param name="column">Column number that we want to get the parameter for.</param>
            /// <returns>Parameter containing the column's info with specified number.</returns>
            public SqlCeParameter GetSqlParameter(int column)
            {
                switch ((Number)column)
                {
                    case Number.MPag:
                        return new SqlCeParameter(Param.MPag, System.Data.SqlDbType.SmallInt);

                    case Number.TpDocPoc:
                        return new SqlCeParameter(Param.TpDocPoc, System.Data.SqlDbType.BigInt);

                    case Number.Design:
                        // The parameter size must stay equal to the NVARCHAR length in
                        // GetDescription, or longer text is cut or rejected at a different limit.
                        return new SqlCeParameter(Param.Design, System.Data.SqlDbType.NVarChar, MAXLEN_DESIGN);

                        default: return null;
                }
            }
        }

        /// <summary>
        /// Constraint name passed to AddPK; it must be unique within the database.
        /// </summary>
        public struct Key { public const string PK = "PK_TBL_MPag"; }
    }
}
