/*
 * Defines the aggregator-posting table TBL_DocLanAgr in the SQL Server CE database: its nine
 * column definitions, the matching SqlCeParameter objects, its keys, and the steps that create it
 * and upgrade its schema. CreateTable builds a new table at the latest layout and then adds its
 * constraints and its index. For an existing table, GetTableVersion works out the version from the
 * columns and indexes that are present, and UpdateTable brings the table forward one version at a
 * time. Every failing step sets status -10000 and the database's last error message in the
 * inherited fields and returns false, so callers check the boolean first and then read those
 * fields. The nested Column class is the one place for column names, parameter names, SQL types
 * and the 9,3 decimal precision.
 */
using System;
using System.Diagnostics;
using System.Data;
using System.Data.SqlServerCe;

namespace RALTAREL.BD.TBL
{
    /// <summary>
    /// Lançamento agregador.
    /// </summary>
    public class LanAgr : TableObj
    {
    
        /// <summary>
        /// Número de colunas da tabela.
        /// </summary>
        public const int MAX_COLUMNS = 9;
    
        /// <summary>
        /// Identifica a versão da tabela.
        /// </summary>
        public enum Version : short
        {
            /// <summary>
            /// The numeric values are the upgrade steps that UpdateTable walks through in order.
            /// Last is implicitly 3 and is the current layout, so a new step needs a member before
            /// Last plus a matching probe in GetTableVersion and a matching case in UpdateTable.
            /// </summary>
            V0 = 0,
            V1 = 1,
            V2 = 2,
            Last,
        } ;

        /// <summary>
        /// Nome da Tabela.
        /// </summary>
        public const string NAME = "TBL_DocLanAgr";

       /// <summary>
       /// The base class receives the table name, the column count and the database that every
       /// TableUtils call here uses.
       /// </summary>
       public LanAgr(DBObj db)
            : base(NAME, MAX_COLUMNS, db) {

        }

        // As alterações de cada versão são feitas em UpdateTable; estes passos por versão não são usados.
        protected override bool CreateConstraint(int tblversion) { throw new NotSupportedException(); }
        protected override bool AddColumn(int tblversion) { throw new NotSupportedException(); }
        protected override bool CreateIndex(int tblversion) { throw new NotSupportedException(); }

        /// <summary>
        /// Adds the composite primary key on (AI_Lan, AI_Agr), then a foreign key from AI_Lan to
        /// TBL_DocLan, then one from AI_Agr to the ArtAgr table. Each step runs only if the one
        /// before it succeeded, so the first failure stops the chain and its database error is
        /// kept. The two boolean arguments are true, true for the TBL_DocLan link and false, false
        /// for the ArtAgr link.
        /// </summary>
        protected override bool CreateConstraint()
        {
            bool r=TableUtils.AddPK(m_db,NAME, Key.PK, new string[] { Column.Name.AI_Lan, Column.Name.AI_Agr });
            if (r)
                r = TableUtils.AddFK(m_db,NAME, Key.FK_AI_Lan, "TBL_DocLan", true,true, new string[] { Column.Name.AI_Lan });
            if (r)
                r = TableUtils.AddFK(m_db,NAME, Key.FK_AI_Agr, ArtAgr.NAME,false,false, new string[] { Column.Name.AI_Agr });

            if (!r)
            {
                m_status = -10000;
                m_lastExceptionMessage = m_db.GetLastError();
            }

            return r;
        }


        /// <summary>
        /// Creates the non-unique index IX_AI_Lan on AI_Lan alone. UpdateTable drops and recreates
        /// this same index in its last step, so the two definitions should stay identical.
        /// </summary>
        protected override bool CreateIndex()
        {
            bool r = TableUtils.CreateIndex(m_db, Key.AI_Lan, NAME, false, new string[] { Column.Name.AI_Lan });

            if (!r)
            {
                m_status = -10000;
                m_lastExceptionMessage = m_db.GetLastError();
            }
            return (r);

        }

        /// <summary>
        /// Builds one parameter per column, with the array index equal to the Column.Number value.
        /// The loop runs while the index is a defined Number member, so members 0 to 8 fill all
        /// nine slots. MAX_COLUMNS must equal the number of Number members; otherwise the array is
        /// too short and indexing throws, or it ends with null slots.
        /// </summary>
        public override SqlCeParameter[] GetSqlParameters()
        {
            SqlCeParameter[] parameters = new SqlCeParameter[MAX_COLUMNS];
            Column column = new Column();

            for (int c = 0;
                    Enum.IsDefined(typeof(Column.Number), c) == true;
                    c++)
            {
                parameters[c] = column.GetSqlParameter(c);
            }
            return parameters;
        }

        /// <summary>
        /// A fresh Column helper is created for each call, and an unknown name yields null.
        /// </summary>
        public override SqlCeParameter GetSqlParameter(string columnName)
        {
            Column column = new Column();
            return (column.GetSqlParameter(columnName));
        }

        /// <summary>
        /// Returns null for any index outside Column.Number.
        /// </summary>
        public override SqlCeParameter GetSqlParameter(int column)
        {
            Column t_column = new Column();

            return (t_column.GetSqlParameter(column));
        }

        /// <summary>
        /// Works out the layout by probing from newest to oldest. It returns 3 if QtdBReg and the
        /// IX_AI_Lan index both exist, 2 if QtdReg, QtdAReg and the PK index exist, 1 if QtdBonus
        /// exists, and 0 otherwise. For example, a table with QtdBonus but no QtdReg fails the
        /// first two probes and returns 1, so UpdateTable then runs steps 2 and 3.
        /// </summary>
        public override System.Int32 GetTableVersion()
        {
            bool r = false;
            int tblversion = (int)Version.Last;

            r = TableUtils.ExistColumn(m_db, NAME, Column.Name.QtdBReg);
            if (r)
               r = TableUtils.ExistIndex(m_db, NAME, Key.AI_Lan);

            if (r)
                return (tblversion);

            // Each failed probe lowers the candidate version by one before the markers of the next
            // older layout are tested.
            tblversion--;
            r = TableUtils.ExistColumn(m_db, NAME, Column.Name.QtdReg);
            if (r)
                r = TableUtils.ExistColumn(m_db, NAME, Column.Name.QtdAReg);

            if (r)
              r = TableUtils.ExistIndex(m_db, NAME, Key.PK);

            if (r)
                return (tblversion);

            tblversion--;
            r = TableUtils.ExistColumn(m_db, NAME, Column.Name.QtdBonus);

            if (r)
                return (tblversion);
            
            // No marker column was found, so tblversion has reached 0 here and the comparison
            // below holds, giving V0.
            tblversion--;

            if (tblversion >= (int)Version.V0)
                return (tblversion);

            return ((int)Version.V0);
        }

        public override System.Int32 GetTableLastVersion()
        {
            return ((int)Version.Last);
        }

        /// <summary>
        /// Upgrades an existing table in place, from its detected version to Last, applying each
        /// version's changes in ascending order and stopping at the first failure. It returns true
        /// at once when no upgrade is needed. tblversion only advances after a step has fully
        /// succeeded.
        /// </summary>
        public override System.Boolean UpdateTable()
        {
            int tblversion = GetTableVersion();
            bool r =(tblversion == (int)Version.Last);

            Trace.Assert(
                tblversion  <= (short)Version.Last,
                "LancAgr.UpdateTable:A versão da tabela não pode ser superior a LASTVERSION");

            if (r)
                return (r);

            r = true;
            Column column = new Column();

            // Starts at the step after the detected version. For example, a table detected at
            // version 1 runs the V2 case, which adds QtdReg and QtdAReg, and then the Last case,
            // which adds QtdBReg and rebuilds IX_AI_Lan.
            for (int version = tblversion + 1
                    ; (version <= (short)Version.Last) && (r != false)
                    ; version++)
            {
                switch (version)
                {
                    case (int)Version.V0:
                        tblversion = version;
                        break;
                    case (int)Version.V1:
                        r = TableUtils.AddColumn(m_db, NAME, column.GetDescription((int)Column.Number.QtdBonus));

                        if (r)
                            tblversion = version;
                        
                        break;
                    case (int)Version.V2:
                        r = TableUtils.AddColumn(m_db, NAME, column.GetDescription((int)Column.Number.QtdReg));
                        
                        if (r)
                            r = TableUtils.AddColumn(m_db, NAME, column.GetDescription((int)Column.Number.QtdAReg));

                        if (r)
                              tblversion = version;
                        break;
                    // The final step adds QtdBReg, drops IX_AI_Lan if it is present, and then
                    // creates it again as a non-unique index on AI_Lan, so the step works whether
                    // or not the index already exists. GetTableVersion needs both the column and
                    // this index before it reports the last version.
                    case (int)Version.Last:
                       r = TableUtils.AddColumn(m_db, NAME, column.GetDescription((int)Column.Number.QtdBReg));
                        if ((r) && TableUtils.ExistIndex(m_db,NAME,Key.AI_Lan))
                                    r = TableUtils.DropIndex(m_db, NAME, Key.AI_Lan);

                        if (r)
                            r = TableUtils.CreateIndex(m_db,
                                Key.AI_Lan,
                                NAME,
                                false,
                                new string[] { Column.Name.AI_Lan }
                                );

                        if (r)
                            tblversion = version;
                        break;
                }
            }

            // On a database error, the status and message come from the connection. Otherwise
            // tblversion must have reached Last; if it did not, the call still fails with its own
            // message, so a partly upgraded table never yields true.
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
        /// Returns true and does nothing when the table already exists, without checking its
        /// version. A new table gets all nine columns at once, in Column.Number order, so it starts
        /// at the last layout. Constraints and then the index are added only after the table is
        /// created.
        /// </summary>
        public override Boolean CreateTable()
        {
            if (TableUtils.ExistTable(m_db, NAME))
                return (true);

            Column column = new Column();
            bool r = TableUtils.CreateTable(m_db, NAME, new string[]
            {
                column.GetDescription((int)Column.Number.AI_Lan) ,
                column.GetDescription((int)Column.Number.AI_Agr) ,
                column.GetDescription((int)Column.Number.Qtd) ,
                column.GetDescription((int)Column.Number.QtdA) ,
                column.GetDescription((int)Column.Number.TpMov),
                column.GetDescription((int)Column.Number.QtdBonus),
                column.GetDescription((int)Column.Number.QtdReg),
                column.GetDescription((int)Column.Number.QtdAReg),
                column.GetDescription((int)Column.Number.QtdBReg)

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
            return r;

        }
        protected override string GetErrorPT(int code)
        {
            return base.GetErrorPT(code);
        }

        /// <summary>
        /// Constraint and index names. PK and AI_LanAI_Agr hold the same name, and GetTableVersion
        /// probes AI_Lan and PK to tell versions apart.
        /// </summary>
        public struct Key
        {
            public const string PK = "PK_TBL_DocLanAgr";
            public const string AI_Lan = "IX_AI_Lan";
            public const string AI_LanAI_Agr = "PK_TBL_DocLanAgr";
            public const string FK_AI_Lan = "FK_AI_Lan";
            public const string FK_AI_Agr = "FK_AI_Agr";
        }

        /// <summary>
        /// The Number values index GetDescription, GetSqlParameter and the array built by
        /// GetSqlParameters, so all three stay aligned by column position.
        /// </summary>
        public class Column : IColumn
        {
           public struct Name
            {
                public const string AI_Agr = "AI_Agr";
                public const string AI_Lan = "AI_Lan";
                public const string Qtd = "Qtd";
                public const string QtdA = "QtdA";
                public const string TpMov = "TpMov";
                public const string QtdBonus = "QtdBonus";
                public const string QtdReg = "QtdReg";
                public const string QtdAReg = "QtdAReg";
                public const string QtdBReg = "QtdBReg";
            }
            public enum Number
            {
                AI_Lan,
                AI_Agr,
                Qtd,
                QtdA,
                TpMov,
                QtdBonus,
                QtdReg,
                QtdAReg,
                QtdBReg
            }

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
                public const string QtdBReg = "@QtdBReg";
            }

            /// <summary>
            /// Returns the column definition used by CREATE TABLE and by the AddColumn calls in the
            /// upgrade steps, or null for an unknown number. Qtd, QtdBonus, QtdReg and QtdBReg are
            /// DECIMAL(9,3), which allows six integer digits and three decimals (e.g. 123456.789),
            /// while QtdA and QtdAReg are BIGINT.
            /// </summary>
            public string GetDescription(int column)
            {    

                switch ((Column.Number)column)
                {
                    case Column.Number.AI_Lan:
                        return (string.Format("{0} BIGINT NOT NULL DEFAULT '0'", Name.AI_Lan));
                    case Column.Number.AI_Agr:
                        return (string.Format("{0} BIGINT NOT NULL DEFAULT '0'", Name.AI_Agr));
                    case Column.Number.Qtd:
                        return (string.Format("{0} DECIMAL({1},{2}) NOT NULL DEFAULT '0'", Name.Qtd, (byte)9, (byte)3));
                    case Column.Number.QtdA:
                        return (string.Format("{0} BIGINT NOT NULL DEFAULT '0'", Name.QtdA));
                    case Column.Number.TpMov:
                        return (string.Format("{0} SMALLINT NOT NULL DEFAULT '0'", Name.TpMov));
                 case Column.Number.QtdBonus:
                        return (string.Format("{0} DECIMAL({1},{2}) NOT NULL DEFAULT '0'",
                            Name.QtdBonus, (byte)9, (byte)3));
                    case Column.Number.QtdReg:
                        return (string.Format("{0} DECIMAL({1},{2}) NOT NULL DEFAULT '0'",
                            Name.QtdReg, (byte)9, (byte)3));
                    case Column.Number.QtdAReg:
                        return (string.Format("{0} BIGINT NOT NULL DEFAULT '0'", Name.QtdAReg));
                    case Column.Number.QtdBReg:
                        return (string.Format("{0} DECIMAL({1},{2}) NOT NULL DEFAULT '0'",
                            Name.QtdBReg, (byte)9, (byte)3));
                    default:
                        return (null);
                }
            }

            /// <summary>
            /// Maps a column name to its Number and passes it to the integer overload. An unmatched
            /// name goes through as -1, which that overload turns into null.
            /// </summary>
            public SqlCeParameter GetSqlParameter(string columnName)
            {
                switch (columnName)
                {
                    case Column.Name.AI_Lan:
                        return (GetSqlParameter((int)Column.Number.AI_Lan));
                    case Column.Name.AI_Agr:
                        return (GetSqlParameter((int)Column.Number.AI_Agr));
                    case Column.Name.Qtd:
                        return (GetSqlParameter((int)Column.Number.Qtd));
                    case Column.Name.QtdA:
                        return (GetSqlParameter((int)Column.Number.QtdA));
                    case Column.Name.TpMov:
                        return (GetSqlParameter((int)Column.Number.TpMov));
                    case Column.Name.QtdBonus:
                        return (GetSqlParameter((int)Column.Number.QtdBonus));
                    case Column.Name.QtdReg:
                        return (GetSqlParameter((int)Column.Number.QtdReg));
                    case Column.Name.QtdAReg:
                        return (GetSqlParameter((int)Column.Number.QtdAReg));
                    case Column.Name.QtdBReg:
                        return (GetSqlParameter((int)Column.Number.QtdBReg));
                    default:
                        return (GetSqlParameter(-1));
                }
            }

            /// <summary>
            /// Decimal parameters get precision 9 and scale 3 to match the DECIMAL(9,3) columns, so
            /// a change on one side needs the same change on the other.
            /// </summary>
            public SqlCeParameter GetSqlParameter(int column)
            {
                SqlCeParameter param=null;
                switch ((Column.Number)column)
                {
                    case Column.Number.AI_Agr:
                        return (new SqlCeParameter(Param.AI_Agr, SqlDbType.BigInt));
                    case Column.Number.AI_Lan:
                        return (new SqlCeParameter(Param.AI_Lan, SqlDbType.BigInt));
                    case Column.Number.Qtd:
                        param = new SqlCeParameter(Param.Qtd, SqlDbType.Decimal);
                        param.Precision = 9;
                        param.Scale = 3;
                        return (param);
                    case Column.Number.QtdA:
                        return (new SqlCeParameter(Param.QtdA, SqlDbType.BigInt));
                    case Column.Number.TpMov:
                        return (new SqlCeParameter(Param.TpMov, SqlDbType.SmallInt));
                  case Column.Number.QtdBonus:
                        param = new SqlCeParameter(Param.QtdBonus, SqlDbType.Decimal);
                        param.Precision = 9;
                        param.Scale = 3;
                        return (param);
                    case Column.Number.QtdReg:
                        param = new SqlCeParameter(Param.QtdReg, SqlDbType.Decimal);
                        param.Precision = 9;
                        param.Scale = 3;
                        return (param);
                    case Column.Number.QtdAReg:
                        return (new SqlCeParameter(Param.QtdAReg, SqlDbType.BigInt));
                    case Column.Number.QtdBReg:
                        param = new SqlCeParameter(Param.QtdBReg, SqlDbType.Decimal);
                        param.Precision = 9;
                        param.Scale = 3;
                        return (param);
                    default:
                        return (null);
                }
            }
        }
    }
}
