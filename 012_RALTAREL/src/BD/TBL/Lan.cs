/*
 * Describes the TBL_DocLan table in a SQL Server Compact database and keeps its schema up to date.
 * The nested Column class maps each column ordinal in Column.Number to a column name, a parameter
 * name, a column DDL text and a typed SqlCeParameter, and every other member works through it.
 * CreateTable builds a missing table with all nineteen columns in ordinal order and then adds keys
 * and indexes. UpdateTable handles a table that already exists: it asks GetTableVersion which
 * schema level the database holds and applies each later version step in turn. Any failure leaves
 * EXCDATABASE in m_status and the database's last error in m_lastExceptionMessage.
 */
using System;
using System.Diagnostics;
using System.Data;
using System.Data.SqlServerCe;
using RALTAREL.Globals;


namespace RALTAREL.BD.TBL
{
    public class Lan : TableObj
    {

        //################################ CONSTANTS ################################

        public const int MAX_COLUMNS = 19;

        /// <summary>
        /// Character length of the Obs column, used as N in its NVARCHAR(N) definition, so the
        /// column holds at most 32 characters.
        /// </summary>
        public const short MAXLEN_OBS = 32;

        /// <summary>
        /// Table name passed to the base constructor and to every DDL call and existence check;
        /// GetTableVersion and CreateTable find the table only by this name.
        /// </summary>
        public const string NAME = "TBL_DocLan";
        
        #region enum Version

        /// <summary>
        /// Schema versions in upgrade order. Last has the value 4 and is itself the newest version,
        /// the one that adds QtdBReg. It is not a count. GetTableLastVersion and UpdateTable treat
        /// it as the target level.
        /// </summary>
        public enum Version : short
        {
            V0 = 0,
            V1,
            V2,
            V3,
            Last
        }

        #endregion

        #region enum Column

        /// <summary>
        /// Single source of column metadata: Number gives each column its ordinal, Name its SQL
        /// column name and Param its command parameter name. GetDescription and GetSqlParameter
        /// turn an ordinal into DDL text or a typed parameter. The class holds no state, so callers
        /// create a fresh instance whenever they need one.
        /// </summary>
        public class Column : IColumn
        {
            /// <summary>
            /// Precision and scale shared by every DECIMAL column and by CreateDecimalParameter, so
            /// the table definition and the parameters agree: DECIMAL(9,3) holds six integer digits
            /// and three decimals, up to 999999.999.
            /// </summary>
            private const byte DEC_PRECISION = 9;
            private const byte DEC_SCALE = 3;

            /// <summary>
            /// Ordinals run from 0 to 18 without gaps. GetSqlParameters relies on that to fill its
            /// array by index, and CreateTable lists the columns in this order.
            /// </summary>
            public enum Number
            {
                AI_Lan = 0,
                AI_Doc,
                AI_Art,
                Qtd,
                QtdA,
                UniB,
                UniL,
                Descnt,
                TxIVA,
                Obs,
                MovStock,
                QtdBonus,
                Pendente,
                MotRegF,
                QtdReg,
                QtdAReg,
                TransfDe,
                NrLan,
                QtdBReg
            }

            public struct Name
            {
                public const string AI_Lan = "AI_Lan";
                public const string AI_Doc = "AI_Doc";
                public const string AI_Art = "AI_Art";
                public const string Qtd = "Qtd";
                public const string QtdA = "QtdA";
                public const string UniB = "UniB";
                public const string UniL = "UniL";
                /// <summary>
                /// The SQL column for this member is named Desconto, not Descnt.
                /// </summary>
                public const string Descnt = "Desconto";
                public const string TxIVA = "TxIVA";
                public const string Obs = "Obs";
                public const string MovStock = "MovStock";
                public const string QtdBonus = "QtdBonus";
                public const string Pendente = "Pendente";
                /// <summary>
                /// The SQL column for this member is named MotReg, not MotRegF.
                /// </summary>
                public const string MotRegF = "MotReg";
                public const string QtdReg = "QtdReg";
                public const string QtdAReg = "QtdAReg";
                public const string TransfDe = "TransfDe";
                public const string NrLan = "NrLan";
                public const string QtdBReg = "QtdBReg";
            }

            public struct Param
            {
                public const string AI_Lan = "@" + Name.AI_Lan;
                public const string AI_Doc = "@" + Name.AI_Doc;
                public const string AI_Art = "@" + Name.AI_Art;
                public const string Qtd = "@" + Name.Qtd;
                public const string QtdA = "@" + Name.QtdA;
                public const string UniB = "@" + Name.UniB;
                public const string UniL = "@" + Name.UniL;
                public const string Descnt = "@" + Name.Descnt;
                public const string TxIVA = "@" + Name.TxIVA;
                public const string Obs = "@" + Name.Obs;
                public const string MovStock = "@" + Name.MovStock;
                public const string QtdBonus = "@" + Name.QtdBonus;
                public const string Pendente = "@" + Name.Pendente;
                public const string MotRegF = "@MotRegF";
                public const string QtdReg = "@" + Name.QtdReg;
                public const string QtdAReg = "@" + Name.QtdAReg;
                public const string TransfDe = "@" + Name.TransfDe;
                public const string NrLan = "@" + Name.NrLan;
                public const string QtdBReg = "@" + Name.QtdBReg;
            }

            /// <summary>
            /// Returns the column definition used both in CREATE TABLE and in ADD COLUMN during
            /// upgrades. For example, Qtd yields "Qtd DECIMAL(9,3) NOT NULL DEFAULT '0'". An
            /// ordinal outside 0..18 yields null.
            /// </summary>
            public string GetDescription(int column)
            {

                switch ((Number)column)
                {

                    // Identity column with no NOT NULL or default of its own; CreateConstraint
                    // later makes it the primary key.
                    case Number.AI_Lan:
                        return String.Format("{0} BIGINT IDENTITY", Name.AI_Lan);

                    case Number.AI_Doc:
                        return String.Format("{0} BIGINT NOT NULL DEFAULT '0'", Name.AI_Doc);

                    case Number.AI_Art:
                        return String.Format("{0} BIGINT NOT NULL DEFAULT '0'", Name.AI_Art);

                    case Number.Qtd:
                        return String.Format("{0} DECIMAL({1},{2}) NOT NULL DEFAULT '0'", Name.Qtd, DEC_PRECISION, DEC_SCALE);

                    case Number.QtdA:
                        return String.Format("{0} BIGINT NOT NULL DEFAULT '0'", Name.QtdA);

                    case Number.UniB:
                        return String.Format("{0} DECIMAL({1},{2}) NOT NULL DEFAULT '0'", Name.UniB, DEC_PRECISION, DEC_SCALE);

                    case Number.UniL:
                        return String.Format("{0} DECIMAL({1},{2}) NOT NULL DEFAULT '0'", Name.UniL, DEC_PRECISION, DEC_SCALE);

                    case Number.Descnt:
                        return String.Format("{0} SMALLINT NOT NULL DEFAULT '0'", Name.Descnt);

                    case Number.TxIVA:
                        return String.Format("{0} SMALLINT NOT NULL DEFAULT '0'", Name.TxIVA);

                    case Number.Obs:
                        // Obs is the only column that is nullable and has no default.
                        return String.Format("{0} NVARCHAR({1})", Name.Obs, MAXLEN_OBS);

                    case Number.MovStock:
                        return String.Format("{0} TINYINT NOT NULL DEFAULT '0'", Name.MovStock);

                    case Number.QtdBonus:
                        return String.Format("{0} DECIMAL({1},{2}) NOT NULL DEFAULT '0'", Name.QtdBonus, DEC_PRECISION, DEC_SCALE);

                    // Pendente defaults to 1, so inserts that omit it are marked pending. Existing
                    // rows that receive this column in the V3 upgrade step also get 1.
                    case Number.Pendente:
                        return String.Format("{0} BIT NOT NULL DEFAULT '1'", Name.Pendente);

                    case Number.MotRegF:
                        return String.Format("{0} SMALLINT NOT NULL DEFAULT '0'", Name.MotRegF);

                    case Number.QtdReg:
                        return String.Format("{0} DECIMAL({1},{2}) NOT NULL DEFAULT '0'", Name.QtdReg, DEC_PRECISION, DEC_SCALE);

                    case Number.QtdAReg:
                        return String.Format("{0} BIGINT NOT NULL DEFAULT '0'", Name.QtdAReg);

                    case Number.TransfDe:
                        return String.Format("{0} BIGINT NOT NULL DEFAULT '0'", Name.TransfDe);

                    case Number.NrLan:
                        return String.Format("{0} BIGINT NOT NULL DEFAULT '0'", Name.NrLan);

                    case Number.QtdBReg:
                        return String.Format("{0} DECIMAL({1},{2}) NOT NULL DEFAULT '0'", Name.QtdBReg, DEC_PRECISION, DEC_SCALE);

                    default:
                        return null;

                }

            }

            /// <summary>
            /// Maps a SQL column name to its ordinal and delegates to GetSqlParameter(int). A C#
            /// string switch compares exactly and case-sensitively, so "Desconto" matches but
            /// "Descnt", "desconto" and null all fall to the default case.
            /// </summary>
            public SqlCeParameter GetSqlParameter(string columnName)
            {

                switch (columnName)
                {

                    case Name.AI_Lan:
                        return GetSqlParameter((int)Number.AI_Lan);

                    case Name.AI_Doc:
                        return GetSqlParameter((int)Number.AI_Doc);

                    case Name.AI_Art:
                        return GetSqlParameter((int)Number.AI_Art);

                    case Name.Qtd:
                        return GetSqlParameter((int)Number.Qtd);

                    case Name.QtdA:
                        return GetSqlParameter((int)Number.QtdA);

                    case Name.UniB:
                        return GetSqlParameter((int)Number.UniB);

                    case Name.UniL:
                        return GetSqlParameter((int)Number.UniL);

                    case Name.Descnt:
                        return GetSqlParameter((int)Number.Descnt);

                    case Name.TxIVA:
                        return GetSqlParameter((int)Number.TxIVA);

                    case Name.Obs:
                        return GetSqlParameter((int)Number.Obs);

                    case Name.MovStock:
                        return GetSqlParameter((int)Number.MovStock);

                    case Name.QtdBonus:
                        return GetSqlParameter((int)Number.QtdBonus);

                    case Name.Pendente:
                        return GetSqlParameter((int)Number.Pendente);

                    case Name.MotRegF:
                        return GetSqlParameter((int)Number.MotRegF);

                    case Name.QtdReg:
                        return GetSqlParameter((int)Number.QtdReg);

                    case Name.QtdAReg:
                        return GetSqlParameter((int)Number.QtdAReg);

                    case Name.TransfDe:
                        return GetSqlParameter((int)Number.TransfDe);

                    case Name.NrLan:
                        return GetSqlParameter((int)Number.NrLan);

                    case Name.QtdBReg:
                        return GetSqlParameter((int)Number.QtdBReg);

                    default:
                        // -1 is not a Number value, so an unknown name ends as null from the int
                        // overload.
                        return GetSqlParameter(-1);

                }

            }

            /// <summary>
            /// Creates a new parameter on each call, typed to match GetDescription. BIGINT columns
            /// get BigInt and SMALLINT columns get SmallInt; DECIMAL columns go through
            /// CreateDecimalParameter. No value is set here, and an ordinal outside 0..18 returns
            /// null.
            /// </summary>
            public SqlCeParameter GetSqlParameter(int column)
            {

                switch ((Number)column)
                {

                    case Number.AI_Lan:
                        return new SqlCeParameter(Param.AI_Lan, SqlDbType.BigInt);

                    case Number.AI_Doc:
                        return new SqlCeParameter(Param.AI_Doc, SqlDbType.BigInt);

                    case Number.AI_Art:
                        return new SqlCeParameter(Param.AI_Art, SqlDbType.BigInt);

                    case Number.Qtd:
                        return CreateDecimalParameter(Param.Qtd);

                    case Number.QtdA:
                        return new SqlCeParameter(Param.QtdA, SqlDbType.BigInt);

                    case Number.UniB:
                        return CreateDecimalParameter(Param.UniB);

                    case Number.UniL:
                        return CreateDecimalParameter(Param.UniL);

                    case Number.Descnt:
                        return new SqlCeParameter(Param.Descnt, SqlDbType.SmallInt);

                    case Number.TxIVA:
                        return new SqlCeParameter(Param.TxIVA, SqlDbType.SmallInt);

                    case Number.Obs:
                        // No Size is set, so the parameter itself does not limit the bound text to
                        // MAXLEN_OBS.
                        return new SqlCeParameter(Param.Obs, SqlDbType.NVarChar);

                    case Number.MovStock:
                        return new SqlCeParameter(Param.MovStock, SqlDbType.TinyInt);

                    case Number.QtdBonus:
                        return CreateDecimalParameter(Param.QtdBonus);

                    case Number.Pendente:
                        return new SqlCeParameter(Param.Pendente, SqlDbType.Bit);

                    case Number.MotRegF:
                        return new SqlCeParameter(Param.MotRegF, SqlDbType.SmallInt);

                    case Number.QtdReg:
                        return CreateDecimalParameter(Param.QtdReg);

                    case Number.QtdAReg:
                        return new SqlCeParameter(Param.QtdAReg, SqlDbType.BigInt);

                    case Number.TransfDe:
                        return new SqlCeParameter(Param.TransfDe, SqlDbType.BigInt);

                    case Number.NrLan:
                        return new SqlCeParameter(Param.NrLan, SqlDbType.BigInt);

                    case Number.QtdBReg:
                        return CreateDecimalParameter(Param.QtdBReg);

                    default:
                        return null;

                }

            }

            /// <summary>
            /// Builds a Decimal parameter with the same precision and scale as the DECIMAL columns,
            /// so bound values are sent with the column's scale of three decimals.
            /// </summary>
            private static SqlCeParameter CreateDecimalParameter(string paramName)
            {
                SqlCeParameter param = new SqlCeParameter(paramName, SqlDbType.Decimal);
                param.Precision = DEC_PRECISION;
                param.Scale = DEC_SCALE;
                return param;
            }
        }

        #endregion

        #region struct Key

        /// <summary>
        /// Names of the primary key, indexes and foreign keys. GetTableVersion looks indexes up by
        /// these names, so renaming one makes an existing table look older than it is.
        /// </summary>
        public struct Key
        {
            public const string PK = "PK_TBL_DocLan";
            public const string AI_Doc = "IX_AI_Doc";
            public const string MovStock = "IX_MovStock";
            public const string AI_DocAI_LanMovStock = "IX_AI_DocAI_LanMovStock";
            public const string PendenteAIDocAIArtAILan = "IX_PendenteAI_DocAI_ArtAI_Lan";
            public const string FK_AI_Doc = "FK_AI_Doc";
            public const string FK_AI_Art = "FK_AI_Art";
        }

        #endregion

        //#####################################################################

        public Lan(DBObj db)
            : base(NAME, MAX_COLUMNS, db)
        {
        }


        //############################### PROTECTED ###############################

        #region CreateConstraint()

        // As alterações de cada versão são feitas em UpdateTable; estes passos por versão não são usados.
        protected override bool CreateConstraint(int tblversion) { throw new NotSupportedException(); }
        protected override bool AddColumn(int tblversion) { throw new NotSupportedException(); }
        protected override bool CreateIndex(int tblversion) { throw new NotSupportedException(); }

        /// <summary>
        /// Adds the primary key on AI_Lan, then a foreign key from AI_Doc to TBL_DocFch, then one
        /// from AI_Art to TBL_Art; each step runs only if the one before it succeeded. The
        /// referenced tables must already exist for the foreign keys to be added. The first failure
        /// stops the chain and records the database error.
        /// </summary>
        protected override bool CreateConstraint()
        {
            bool flg = TableUtils.AddPK(m_db, NAME, Key.PK, new string[] { Column.Name.AI_Lan });

            if (flg)
            {
                flg = TableUtils.AddFK(m_db, NAME, Key.FK_AI_Doc, "TBL_DocFch", true, true, new string[] { Column.Name.AI_Doc });
            }

            if (flg)
            {
                flg = TableUtils.AddFK(m_db, NAME, Key.FK_AI_Art, "TBL_Art", true, true, new string[] { Column.Name.AI_Art });
            }

            if (!flg)
            {
                m_status = Constants.EXCDATABASE;
                m_lastExceptionMessage = m_db.GetLastError();
            }

            return flg;

        }

        #endregion

        #region CreateIndex()

        /// <summary>
        /// Adds the four indexes in order, stops at the first failure and records the database
        /// error. The two composite indexes pass true as the fourth argument, where the
        /// single-column ones pass false. GetTableVersion checks three of these names, so it can
        /// only report V1 or V3 when the matching indexes exist.
        /// </summary>
        protected override bool CreateIndex()
        {
            bool flg = TableUtils.CreateIndex(m_db, Key.AI_Doc, NAME, false, new string[] { Column.Name.AI_Doc });

            if (flg)
            {
                flg = TableUtils.CreateIndex(m_db, Key.MovStock, NAME, false, new string[] { Column.Name.MovStock });
            }

            if (flg)
            {
                flg = TableUtils.CreateIndex(m_db, Key.AI_DocAI_LanMovStock, NAME, true, new string[] { Column.Name.AI_Doc, 
                    Column.Name.AI_Lan, Column.Name.MovStock });
            }

            if (flg)
            {
                flg = TableUtils.CreateIndex(m_db, Key.PendenteAIDocAIArtAILan, NAME, true, new string[] { Column.Name.Pendente,
                    Column.Name.AI_Doc, Column.Name.AI_Art, Column.Name.AI_Lan});
            }

            if (!flg)
            {
                m_status = Constants.EXCDATABASE;
                m_lastExceptionMessage = m_db.GetLastError();
            }

            return flg;
        }

        #endregion

        public override SqlCeParameter[] GetSqlParameters()
        {

            // The array has MAX_COLUMNS slots while the loop runs over every defined Number value,
            // so MAX_COLUMNS must equal the member count (19). A new Number member added without
            // raising the constant overflows the array.
            SqlCeParameter[] parameters = new SqlCeParameter[MAX_COLUMNS];
            var col = new Column();

            // Stops at the first integer that is not a Number value, which is 19 with ordinals
            // 0..18. A gap in the ordinals would end the loop early and leave the later slots
            // null.
            for (int i = 0; Enum.IsDefined(typeof(Column.Number), i); i++)
            {
                    parameters[i] = col.GetSqlParameter(i);
            } // for

            return parameters;

        }

        public override SqlCeParameter GetSqlParameter(string columnName)
        {
            // Creates a Column only to delegate to it; an unknown name yields null.
            return new Column().GetSqlParameter(columnName);
        }

        public override SqlCeParameter GetSqlParameter(int column)
        {
            // Same delegation by ordinal; a value outside 0..18 yields null.
            return new Column().GetSqlParameter(column);
        }


        //########################################################################

        public override int GetTableVersion()
        {

            bool flg = false;
            // Probes the database from the newest version downward and returns the first level
            // whose marker columns and indexes are all present. For example, a table with MovStock
            // and both of its indexes, but no QtdBReg, Pendente or QtdBonus, is tested at 4, then
            // 3, then 2, and returns 1. Only QtdBReg is checked for Last and only QtdBonus for V2,
            // so a later marker being present is taken to mean the earlier columns exist too.
            int tblversion = (int)Version.Last;

            #region V3

            flg = TableUtils.ExistColumn(m_db, NAME, Column.Name.QtdBReg);

            if (flg)
            {
                return tblversion;
            }

            --tblversion;

            #endregion

            // The V3 level needs all six columns that the V3 upgrade step adds, plus the
            // PendenteAIDocAIArtAILan index; the first one missing leaves flg false.
            flg = TableUtils.ExistColumn(m_db, NAME, Column.Name.Pendente);

            if (flg)
            {
                flg = TableUtils.ExistColumn(m_db, NAME, Column.Name.MotRegF);
            }

            if (flg)
            {
                flg = TableUtils.ExistColumn(m_db, NAME, Column.Name.QtdReg);
            }

            if (flg)
            {
                flg = TableUtils.ExistColumn(m_db, NAME, Column.Name.QtdAReg);
            }

            if (flg)
            {
                flg = TableUtils.ExistColumn(m_db, NAME, Column.Name.TransfDe);
            }

            if (flg)
            {
                flg = TableUtils.ExistColumn(m_db, NAME, Column.Name.NrLan);
            }

            if (flg)
            {
                flg = TableUtils.ExistIndex(m_db, NAME, Key.PendenteAIDocAIArtAILan);
            }

            #region V2

            if (flg)
            {
                return tblversion;
            }

            // The V3 checks failed, so tblversion drops to 2 and QtdBonus alone decides whether
            // the table is V2.
            --tblversion;

            flg = TableUtils.ExistColumn(m_db, NAME, Column.Name.QtdBonus);

            if (flg)
            {
                return tblversion;
            }


            --tblversion;

            #endregion

            #region V1

            // V1 requires MovStock and both indexes that the V1 upgrade step creates.
            flg = TableUtils.ExistColumn(m_db, NAME, Column.Name.MovStock);

            if (flg)
            {
                flg = TableUtils.ExistIndex(m_db, NAME, Key.MovStock);
            }

            if (flg)
            {
                flg = TableUtils.ExistIndex(m_db, NAME, Key.AI_DocAI_LanMovStock);
            }

            if (flg)
            {
                return tblversion;
            }

            #endregion

            // Nothing matched, so the table is taken as V0.
            --tblversion;


            if (tblversion >= 0)
            {
                return tblversion;
            }

            return 0;

        }

        /// <summary>
        /// The level UpdateTable upgrades to, which is 4.
        /// </summary>
        public override int GetTableLastVersion()
        {
            return (int)Version.Last;
        }

        /// <summary>
        /// Brings an existing table from the version that GetTableVersion reports up to Last,
        /// running each later version step in order. The loop stops at the first failed step, and
        /// actualTblVersion then holds the last version completed; work already done inside the
        /// failed step is not undone here. For example, a table at V2 runs the V3 step, which adds
        /// six columns and one index, and then the Last step, which adds QtdBReg.
        /// </summary>
        public override bool UpdateTable()
        {

            int actualTblVersion = GetTableVersion();
            bool flg = actualTblVersion == (int)Version.Last;

            Trace.Assert(actualTblVersion <= (int)Version.Last, "Lanc.UpdateTable:A versão da tabela não pode ser superior a LASTVERSION");
            if (flg)
            {
                return flg;
            }

            flg = true;

            var enumCol = new Column();

            // Iteration i applies the changes that take the table from version i-1 to version i,
            // and stops as soon as flg turns false.
            for (int i = actualTblVersion + 1; i <= (int)Version.Last && flg != false; i++)
            {

                switch (i)
                {

                    case (int)Version.V0:
                        actualTblVersion = i;
                        break;

                    case (int)Version.V1:

                        // The DDL comes from GetDescription, so an added column gets the same type
                        // and default as one created by CreateTable.
                        flg = TableUtils.AddColumn(m_db, NAME, enumCol.GetDescription((int)Column.Number.MovStock));

                        if (flg)
                        {
                            flg = TableUtils.CreateIndex(m_db, Key.MovStock, NAME, false, new string[] { Column.Name.MovStock });
                        }

                        if (flg)
                        {
                            flg = TableUtils.CreateIndex(m_db, Key.AI_DocAI_LanMovStock, NAME, false, new string[] { Column.Name.AI_Doc,
                                Column.Name.AI_Lan, Column.Name.MovStock });
                        }

                        if (flg)
                        {
                            actualTblVersion = i;
                        }

                        break;

                    case (int)Version.V2:

                        flg = TableUtils.AddColumn(m_db, NAME, enumCol.GetDescription((int)Column.Number.QtdBonus));
                        
                        if (flg)
                        {
                            actualTblVersion = i;
                        }

                        break;

                    case (int)Version.V3:

                        // Adds the six V3 columns in the same order that GetTableVersion checks
                        // them, then the index that it also requires. If this step fails after
                        // Pendente has been added, a later probe still finds no MotRegF and
                        // reports V2.
                        flg = TableUtils.AddColumn(m_db, NAME, enumCol.GetDescription((int)Column.Number.Pendente));

                        if (flg)
                        {
                            flg = TableUtils.AddColumn(m_db, NAME, enumCol.GetDescription((int)Column.Number.MotRegF));
                        }

                        if (flg)
                        {
                            flg = TableUtils.AddColumn(m_db, NAME, enumCol.GetDescription((int)Column.Number.QtdReg));
                        }

                        if (flg)
                        {
                            flg = TableUtils.AddColumn(m_db, NAME, enumCol.GetDescription((int)Column.Number.QtdAReg));
                        }

                        if (flg)
                        {
                            flg = TableUtils.AddColumn(m_db, NAME, enumCol.GetDescription((int)Column.Number.TransfDe));
                        }

                        if (flg)
                        {
                            flg = TableUtils.AddColumn(m_db, NAME, enumCol.GetDescription((int)Column.Number.NrLan));
                        }

                        if (flg)
                        {
                            flg = TableUtils.CreateIndex(m_db, Key.PendenteAIDocAIArtAILan, NAME, false, new string[] { Column.Name.Pendente,
                                Column.Name.AI_Doc, Column.Name.AI_Art, Column.Name.AI_Lan});
                        }

                        if (flg)
                        {
                            actualTblVersion = i;
                        }

                        break;

                    case (int)Version.Last:

                        if (flg)
                        {
                            // The Last step adds only QtdBReg, which is also the only column
                            // GetTableVersion checks for Last.
                            flg = TableUtils.AddColumn(m_db, NAME, enumCol.GetDescription((int)Column.Number.QtdBReg));
                        }
                        if (flg)
                        {
                            actualTblVersion = i;
                        }
                        break;

                }

            } // for

            // A failed step records the database error. The else branch covers a loop that ends
            // with flg true but below Last, and sets a message naming the table and the target
            // version.
            if (!flg)
            {
                m_status = Constants.EXCDATABASE;
                m_lastExceptionMessage = m_db.GetLastError();
            }
            else if (flg && (actualTblVersion != (int)Version.Last))
            {
                flg = false;
                m_status = Constants.EXCDATABASE;
                m_lastExceptionMessage = String.Format("Erro desconhecido ao actualizar a tabela {0} para a versão {1}.",
                    NAME, (int)Version.Last);
            }

            return flg;

        }

        //########################################################################
        //############################### PUBLIC #################################

        public override bool CreateTable()
        {

            // An existing table is left untouched and reported as success; bringing its schema up
            // to date is left to UpdateTable.
            if (TableUtils.ExistTable(m_db, NAME))
            {
                return true;
            }


            var col = new Column();

            // Creates the table with every column of the newest version at once, so no upgrade
            // step is needed afterwards; the list follows the Column.Number order.
            bool flg = TableUtils.CreateTable(m_db, NAME, new string[] {col.GetDescription((int)Column.Number.AI_Lan),
                                                                                col.GetDescription((int)Column.Number.AI_Doc),
                                                                                col.GetDescription((int)Column.Number.AI_Art),
                                                                                col.GetDescription((int)Column.Number.Qtd), 
                                                                                col.GetDescription((int)Column.Number.QtdA),
                                                                                col.GetDescription((int)Column.Number.UniB),
                                                                                col.GetDescription((int)Column.Number.UniL),
                                                                                col.GetDescription((int)Column.Number.Descnt),
                                                                                col.GetDescription((int)Column.Number.TxIVA),
                                                                                col.GetDescription((int)Column.Number.Obs),
                                                                                col.GetDescription((int)Column.Number.MovStock),
                                                                                col.GetDescription((int)Column.Number.QtdBonus),
                                                                                col.GetDescription((int)Column.Number.Pendente),
                                                                                col.GetDescription((int)Column.Number.MotRegF),
                                                                                col.GetDescription((int)Column.Number.QtdReg),
                                                                                col.GetDescription((int)Column.Number.QtdAReg),
                                                                                col.GetDescription((int)Column.Number.TransfDe),
                                                                                col.GetDescription((int)Column.Number.NrLan),
                                                                                col.GetDescription((int)Column.Number.QtdBReg)});

            if (!flg)
            {
                m_status = Constants.EXCDATABASE;
                m_lastExceptionMessage = m_db.GetLastError();
            }
            else
            {

                if (flg)
                {
                    // Keys are added before indexes. Either failure stops the rest and leaves the
                    // error set by the method that failed.
                    flg = CreateConstraint();
                }

                if (flg)
                {
                    flg = CreateIndex();
                }

            }

            return flg;

        }

        protected override string GetErrorPT(int code)
        {
            return base.GetErrorPT(code);
        }


    } // class Lan

} // RALTAREL.BD.TBL
