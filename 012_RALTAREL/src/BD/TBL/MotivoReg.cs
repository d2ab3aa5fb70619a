using System;
using System.Data.SqlServerCe;
using System.Diagnostics;

namespace RALTAREL.BD.TBL
{
    public class MotivoReg: TableObj
    {

        #region constantes

        /// <summary>
        /// Must equal the number of values in Column.Number, since GetSqlParameters sizes its array
        /// from it.
        /// </summary>
        public const int MAX_COLUMNS = 2;
        public const short MAXLEN_DESIGN = 32;

        #endregion

        #region Variables

        /// <summary>
        /// Name of the table
        /// </summary>
        public const string NAME = "TBL_MotReg";

        #endregion

        #region Constructors

        public MotivoReg(DBObj db): base(NAME, MAX_COLUMNS, db)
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
            // The primary key is the MotReg column alone, so reason codes must be unique.
            if (!TableUtils.AddPK(m_db, NAME, Key.PK, new string[] { Column.Name.MotReg }))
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

            // Stops at the first undefined enum value, so column numbers must run 0, 1, ... with
            // no gaps.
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
        /// Stored and latest versions are the same constant, so UpdateTable never runs past the
        /// early return.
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
            bool ret = tblversion == (int)MotivoReg.Version.Last;

            // Fires when the stored version is ahead of the code, such as a database built by a
            // newer build.
            Trace.Assert(tblversion <= (int)MotivoReg.Version.Last, "MotivoReg.UpdateTable:A versão da tabela não pode ser superior a LASTVERSION");

            if (ret) return ret;

            // Upgrade steps for later versions would go here, each clearing ret on failure.
            ret = true;

            if (!ret)
            {
                m_status = -10000;
                m_lastExceptionMessage = m_db.GetLastError();
            }
            else if (ret && tblversion != (int)MotivoReg.Version.Last)
            {
                ret = false;
                m_status = -10000;
                m_lastExceptionMessage = String.Format("Erro desconhecido ao actualizar a tabela {0} para a versão {1}.", NAME, (int)MotivoReg.Version.Last);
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

            // Descriptions are passed in Column.Number order so the column positions match the
            // record arrays.
            IColumn coldesc = new Column();

            // Create table
            bool ret = TableUtils.CreateTable(m_db, NAME, new string[] {
                coldesc.GetDescription((int)Column.Number.MotReg),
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
                public const string MotReg = "MotReg";
                public const string Design = "Design";
            };

            public struct Param
            {
                public const string MotReg = "@MotReg";
                public const string Design = "@Design";
            };

            #endregion

            /// <summary>
            /// Stores all columns numbers managed by this table.
            /// </summary>
            public new enum Number
            {
                MotReg = 0,
                Design = 1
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
                    case Number.MotReg: return string.Format("{0} SMALLINT NOT NULL DEFAULT '0'", Name.MotReg);
                    // Design is nullable and limited to MAXLEN_DESIGN characters, for example 32.
                    case Number.Design: return string.Format("{0} NVARCHAR({1})", Name.Design, MotivoReg.MAXLEN_DESIGN);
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
                    case Name.MotReg: return GetSqlParameter((int)Number.MotReg);
                    case Name.Design: return GetSqlParameter((int)Number.Design);
                }

                // An unrecognised column name maps to -1 and yields a null parameter, which
                // callers must check for.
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
                    case Number.MotReg:
                        return new SqlCeParameter(Param.MotReg, System.Data.SqlDbType.SmallInt);

                    case Number.Design:
                        // Size must match the NVARCHAR length declared in GetDescription.
                        return new SqlCeParameter(Param.Design, System.Data.SqlDbType.NVarChar, MotivoReg.MAXLEN_DESIGN);

                        default: return null;
                }
            }
        }

        public struct Key { public const string PK = "PK_TBL_MotReg"; }
    }
}
