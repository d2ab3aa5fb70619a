/*
 * Defines the TBL_CtaLan table for a SQL Server Compact database, and creates it or brings it up
 * to date. The nested Column class maps each column position (Number) to four things: a column
 * name, a parameter name, a DDL fragment and a typed SqlCeParameter. CreateTable, UpdateTable and
 * GetSqlParameters all address columns through these positions. CreateTable builds the full
 * current schema in one pass, then adds the keys and the indexes. UpdateTable works out the stored
 * version from which columns and indexes exist, then applies the missing steps in ascending order.
 * Each failing path records status -10000 and the database's last error in the state inherited
 * from TableObj.
 */
using System;
using System.Diagnostics;
using System.Data;
using System.Data.SqlServerCe;

namespace RALTAREL.BD.TBL
{
    #region Estructure Coluns

    /// <summary>
    /// Binds this table definition to a DBObj and passes the base class the table name and a column
    /// count of 15.
    /// </summary>
    public class CtaLan : TableObj
    {
        /// <summary>
        /// posiçao do numero da coluna na lista de colunas para inicilaziar a  tabela na BD
        /// </summary>
        public class Column : IColumn
        {
            /// <summary>
            /// Column names used in DDL, index definitions and GetSqlParameter(string). The AI_Lan
            /// member holds the text "AI_Lct", so a lookup by name must pass that text.
            /// </summary>
            public struct Name
            {
                public const string AI_Lan = "AI_Lct";
                public const string AI_Terc = "AI_Terc";
                public const string DtLct = "DtLct";
                public const string DtLimite = "DtLimite";
                public const string TpDocPoc = "TpDocPoc";
                public const string NrDoc = "NrDoc";
                public const string SaldoDoc = "SaldoDoc";
                public const string DocSaldado = "DocSaldado";
                public const string AI_Reg = "AI_Reg";
                public const string ValLct = "ValLct";
                public const string Ref = "Ref";
                public const string Obs = "Obs";
                public const string ValLctReg = "ValLctReg";
                public const string DocEnviado = "DocEnviado";
                public const string Flags = "Flags";
            }

            /// <summary>
            /// Indices (Posição) das colunas definidas na composição Table
            /// </summary>
            public enum Number : int
            {
                /// <summary>
                /// Positions must run without gaps from 0. GetSqlParameters walks them with
                /// Enum.IsDefined and stops at the first gap, and it fills an array sized
                /// MAX_COLUMNS, so adding a member also means raising MAX_COLUMNS.
                /// </summary>
                AI_Lan = 0,
                AI_Terc = 1,
                DtLct = 2,
                DtLimite = 3,
                TpDocPoc = 4,
                NrDoc = 5,
                SaldoDoc = 6,
                DocSaldado = 7,
                AI_Reg = 8,
                ValLct = 9,
                Ref = 10,
                Obs = 11,
                ValLctReg = 12,
                DocEnviado = 13,
                Flags = 14,
            }

            /// <summary>
            /// Each parameter name is the column name with @ in front; GetSqlParameter(int) gives
            /// these names to the SqlCeParameter objects it builds.
            /// </summary>
            public struct Param
            {
                public const string AI_Lan = "@AI_Lct";
                public const string AI_Terc = "@AI_Terc";
                public const string DtLct = "@DtLct";
                public const string DtLimite = "@DtLimite";
                public const string TpDocPoc = "@TpDocPoc";
                public const string NrDoc = "@NrDoc";
                public const string SaldoDoc = "@SaldoDoc";
                public const string DocSaldado = "@DocSaldado";
                public const string AI_Reg = "@AI_Reg";
                public const string ValLct = "@ValLct";
                public const string Ref = "@Ref";
                public const string Obs = "@Obs";
                public const string ValLctReg = "@ValLctReg";
                public const string DocEnviado = "@DocEnviado";
                public const string Flags = "@Flags";
            }

            /// <summary>
            /// Returns the DDL fragment for a column; CreateTable and UpdateTable's AddColumn calls
            /// use it. A position outside Number gives null. Example: ValLct gives "ValLct
            /// DECIMAL(9,3) NOT NULL DEFAULT '0'", which allows 6 integer and 3 fractional digits,
            /// so the largest value is 999999.999.
            /// </summary>
            public string GetDescription(int column)
            {
                switch ((Number)column)
                {
                    // This key column is the only one whose value the database generates;
                    // CreateConstraint adds the primary key on it after the table exists.
                    case Number.AI_Lan: return System.String.Format("{0} BIGINT IDENTITY", Name.AI_Lan);
                    case Number.AI_Terc: return System.String.Format("{0} BIGINT NOT NULL DEFAULT '0'", Name.AI_Terc);
                    case Number.DtLct: return System.String.Format("{0} BIGINT NOT NULL DEFAULT '0'", Name.DtLct);
                    case Number.DtLimite: return System.String.Format("{0} BIGINT NOT NULL DEFAULT '0'", Name.DtLimite);
                    case Number.TpDocPoc: return System.String.Format("{0} BIGINT NOT NULL DEFAULT '0'", Name.TpDocPoc);
                    case Number.NrDoc: return System.String.Format("{0} BIGINT NOT NULL DEFAULT '0'", Name.NrDoc);
                    case Number.SaldoDoc: return System.String.Format("{0} DECIMAL({1},{2}) NOT NULL DEFAULT '0'", Name.SaldoDoc, (byte)9, (byte)3);
                    case Number.DocSaldado: return System.String.Format("{0} SMALLINT NOT NULL DEFAULT '0'", Name.DocSaldado);
                    case Number.AI_Reg: return System.String.Format("{0} BIGINT NOT NULL DEFAULT '0'", Name.AI_Reg);
                    case Number.ValLct: return System.String.Format("{0} DECIMAL({1},{2}) NOT NULL DEFAULT '0'", Name.ValLct, (byte)9, (byte)3);
                    // The text columns accept null and have no default. Their lengths come from
                    // MAXLEN_REF (16) and MAXLEN_OBS (20), the same constants that set the
                    // parameter sizes.
                    case Number.Ref: return System.String.Format("{0} NVARCHAR({1})", Name.Ref, MAXLEN_REF);
                    case Number.Obs: return System.String.Format("{0} NVARCHAR({1})", Name.Obs, MAXLEN_OBS);
                    case Number.ValLctReg: return System.String.Format("{0} DECIMAL({1},{2}) NOT NULL DEFAULT '0'", Name.ValLctReg, (byte)9, (byte)3);
                    case Number.DocEnviado: return System.String.Format("{0} SMALLINT NOT NULL DEFAULT '0'", Name.DocEnviado);
                    case Number.Flags: return System.String.Format("{0} SMALLINT NOT NULL DEFAULT '0'", Name.Flags);
                    default: return null; ;
                }
            }
            /// <summary>
            /// Matches the name against the constants in Name, turns it into its position and calls
            /// the int overload. An unknown name becomes position -1, for which that overload
            /// returns null.
            /// </summary>
            public System.Data.SqlServerCe.SqlCeParameter GetSqlParameter(string columnName)
            {
                switch (columnName)
                {
                    case Name.AI_Lan: return GetSqlParameter((int)Number.AI_Lan);
                    case Name.AI_Terc: return GetSqlParameter((int)Number.AI_Terc);
                    case Name.DtLct: return GetSqlParameter((int)Number.DtLct);
                    case Name.DtLimite: return GetSqlParameter((int)Number.DtLimite);
                    case Name.TpDocPoc: return GetSqlParameter((int)Number.TpDocPoc);
                    case Name.NrDoc: return GetSqlParameter((int)Number.NrDoc);
                    case Name.SaldoDoc: return GetSqlParameter((int)Number.SaldoDoc);
                    case Name.DocSaldado: return GetSqlParameter((int)Number.DocSaldado);
                    case Name.AI_Reg: return GetSqlParameter((int)Number.AI_Reg);
                    case Name.ValLct: return GetSqlParameter((int)Number.ValLct);
                    case Name.Ref: return GetSqlParameter((int)Number.Ref);
                    case Name.Obs: return GetSqlParameter((int)Number.Obs);
                    case Name.ValLctReg: return GetSqlParameter((int)Number.ValLctReg);
                    case Name.DocEnviado: return GetSqlParameter((int)Number.DocEnviado);
                    case Name.Flags: return GetSqlParameter((int)Number.Flags);
                    default: return GetSqlParameter(-1);
                }
            }
            /// <summary>
            /// Builds a new typed parameter for one column so callers can bind a value to it; a new
            /// object is created on each call.
            /// </summary>
            public System.Data.SqlServerCe.SqlCeParameter GetSqlParameter(int column)
            {
                System.Data.SqlServerCe.SqlCeParameter param = null;
                switch ((Number)column)
                {
                    case Number.AI_Lan: return new System.Data.SqlServerCe.SqlCeParameter(Param.AI_Lan, System.Data.SqlDbType.BigInt);
                    case Number.AI_Terc: return new System.Data.SqlServerCe.SqlCeParameter(Param.AI_Terc, System.Data.SqlDbType.BigInt);
                    case Number.DtLct: return new System.Data.SqlServerCe.SqlCeParameter(Param.DtLct, System.Data.SqlDbType.BigInt);
                    case Number.DtLimite: return new System.Data.SqlServerCe.SqlCeParameter(Param.DtLimite, System.Data.SqlDbType.BigInt);
                    case Number.TpDocPoc: return new System.Data.SqlServerCe.SqlCeParameter(Param.TpDocPoc, System.Data.SqlDbType.BigInt);
                    case Number.NrDoc: return new System.Data.SqlServerCe.SqlCeParameter(Param.NrDoc, System.Data.SqlDbType.BigInt);
                    // Decimal parameters get precision 9 and scale 3 to match the DECIMAL(9,3)
                    // columns that GetDescription produces; if one side changes, the other must
                    // change with it.
                    case Number.SaldoDoc:
                        param = new SqlCeParameter(Param.SaldoDoc, System.Data.SqlDbType.Decimal);
                        param.Precision = 9;
                        param.Scale = 3;
                        return param;
                    case Number.DocSaldado: return new System.Data.SqlServerCe.SqlCeParameter(Param.DocSaldado, System.Data.SqlDbType.SmallInt);
                    case Number.AI_Reg: return new System.Data.SqlServerCe.SqlCeParameter(Param.AI_Reg, System.Data.SqlDbType.BigInt);
                    case Number.ValLct:
                        param = new SqlCeParameter(Param.ValLct, System.Data.SqlDbType.Decimal);
                        param.Precision = 9;
                        param.Scale = 3;
                        return param;
                    // The size argument limits the text parameter to the same length as its
                    // NVARCHAR column.
                    case Number.Ref: return new System.Data.SqlServerCe.SqlCeParameter(Param.Ref, System.Data.SqlDbType.NVarChar, MAXLEN_REF);
                    case Number.Obs: return new System.Data.SqlServerCe.SqlCeParameter(Param.Obs, System.Data.SqlDbType.NVarChar, MAXLEN_OBS);
                    case Number.ValLctReg:
                        param = new SqlCeParameter(Param.ValLctReg, System.Data.SqlDbType.Decimal);
                        param.Precision = 9;
                        param.Scale = 3;
                        return param;
                    case Number.DocEnviado: return new System.Data.SqlServerCe.SqlCeParameter(Param.DocEnviado, System.Data.SqlDbType.SmallInt);
                    case Number.Flags: return new System.Data.SqlServerCe.SqlCeParameter(Param.Flags, System.Data.SqlDbType.SmallInt);
                    default: return null;
                }
            }
        }

        /// <summary>
        /// Nomes de restrições e indices
        /// </summary>
        public struct Key
        {
            /// <summary>
            /// Names of the constraints and indexes. GetTableVersion and UpdateTable look up
            /// DocEnviadoTpDocNrDoc by this name, so renaming it changes how the version of an
            /// existing table is detected.
            /// </summary>
            public const string PK = "PK_TBL_CtaLan";
            public const string TpDocPocNrDoc = "IX_TpDocPocNrDoc";
            public const string Conta = "IX_AI_TercDtLctAI_Lct";
            public const string AI_RegAI_Lan = "IX_AI_RegAI_Lct";
            public const string DtVenc = "IX_DocSaldadoDtLimiteTpDocPocNrDoc";
            public const string DocNaoSaldado = "IX_AI_TercDocSaldadoTpDocPocNrDoc";
            public const string DocEnviadoTpDocNrDoc = "IX_DocEnviadoTpDocPocNrDoc";
            public const string FK_AI_Terc = "FK_AI_Terc";
            public const string FK_TpDocPoc = "FK_TpDocPoc";
        }

        /// <summary>
        /// Must equal the number of Number members, because GetSqlParameters sizes its array from
        /// this value and fills it by position.
        /// </summary>
        public const int MAX_COLUMNS = 15;
        public const short MAXLEN_OBS = 20;
        public const short MAXLEN_REF = 16;
        public const string NAME = "TBL_CtaLan";

        /// <summary>
        /// Schema versions in ascending order. GetTableVersion and UpdateTable assume the
        /// consecutive values 0, 1 and 2, with Last as the highest.
        /// </summary>
        public enum Version : short
        {
            V0 = 0 /* Versao inicial */,
            V1 = 1 /* v1.0 - [adicionar campo ValLctReg] */,
            Last = 2 /* v1.7 - [adicionar campo DocEnviado,Flags, restrição, indice] */
        };

        /// <summary>
        /// Only passes the name, the column count and the database on to TableObj; the table itself
        /// is touched only by CreateTable or UpdateTable.
        /// </summary>
        public CtaLan(DBObj db)
            : base(NAME, MAX_COLUMNS, db)
        {
        }

        // As alterações de cada versão são feitas em UpdateTable; estes passos por versão não são usados.
        protected override bool CreateConstraint(int tblversion) { throw new NotSupportedException(); }
        protected override bool AddColumn(int tblversion) { throw new NotSupportedException(); }
        protected override bool CreateIndex(int tblversion) { throw new NotSupportedException(); }

        /// <summary>
        /// Adds the primary key, then the foreign keys to TBL_Terc and TBL_TpDocPoc. Each step runs
        /// only if all earlier steps returned true, so the first failure stops the rest.
        /// </summary>
        protected override bool CreateConstraint()
        {
            bool ret = TableUtils.AddPK(m_db, NAME, Key.PK,
                Column.Name.AI_Lan);
            if (ret)
            {
                ret = TableUtils.AddFK(m_db, NAME, Key.FK_AI_Terc,
                    "TBL_Terc", true, true,
                    Column.Name.AI_Terc);
            }

            if (ret)
            {
                // The foreign key on TpDocPoc points to TBL_TpDocPoc, so that table must exist before
                // this one is created.
                ret = TableUtils.AddFK(m_db, NAME, Key.FK_TpDocPoc,
                    "TBL_TpDocPoc", true, true,
                    Column.Name.TpDocPoc);
            }

            // Records the status and the database's last error for the caller. Nothing here
            // removes constraints that were added before the failing step.
            if (!ret)
            {
                m_status = -10000;
                m_lastExceptionMessage = m_db.GetLastError();
            }
            return ret;
        }
        /// <summary>
        /// Creates six indexes in a fixed order, each one only while all earlier ones succeeded.
        /// The fourth argument is true for every index except AI_RegAI_Lan.
        /// </summary>
        protected override bool CreateIndex()
        {
            bool ret = TableUtils.CreateIndex(m_db, Key.TpDocPocNrDoc,
                NAME, true, Column.Name.TpDocPoc, Column.Name.NrDoc);
            if (ret)
            {
                ret = TableUtils.CreateIndex(m_db, Key.Conta,
                    NAME, true, Column.Name.AI_Terc, Column.Name.DtLct, Column.Name.AI_Lan);
            }
            if (ret)
            {
                ret = TableUtils.CreateIndex(m_db, Key.AI_RegAI_Lan,
                    NAME, false, Column.Name.AI_Reg, Column.Name.AI_Lan);
            }
            if (ret)
            {
                ret = TableUtils.CreateIndex(m_db,
                    Key.DtVenc, NAME, true,
                    Column.Name.DocSaldado, Column.Name.DtLimite, Column.Name.TpDocPoc, Column.Name.NrDoc);
            }
            if (ret)
            {
                ret = TableUtils.CreateIndex(m_db,
                    Key.DocNaoSaldado, NAME, true,
                    Column.Name.AI_Terc, Column.Name.DocSaldado, Column.Name.TpDocPoc, Column.Name.NrDoc);
            }
            if (ret)
            {
                // UpdateTable adds this same index for version Last and GetTableVersion checks for
                // it, so a table created here is detected as version Last.
                ret = TableUtils.CreateIndex(m_db,
                    Key.DocEnviadoTpDocNrDoc, NAME, true,
                    Column.Name.DocEnviado, Column.Name.TpDocPoc, Column.Name.NrDoc);
            }

            if (!ret)
            {
                m_status = -10000;
                m_lastExceptionMessage = m_db.GetLastError();
            }
            return ret;
        }

        /// <summary>
        /// Obtem a descrição dos campos para a inicialização das tabelas
        /// </summary>
        public override System.Data.SqlServerCe.SqlCeParameter[] GetSqlParameters()
        {
            // Element i of the returned array holds the parameter for column position i.
            System.Data.SqlServerCe.SqlCeParameter[] param = new SqlCeParameter[MAX_COLUMNS];
            Column column = new Column();
            for (int i = 0; Enum.IsDefined(typeof(Column.Number), i); i++)
            {
                param[i] = column.GetSqlParameter(i);
            }
            return param;
        }
        /// <summary>
        /// Obtem a descrição dos campos para a inicialização das tabelas
        /// </summary>
        public override System.Data.SqlServerCe.SqlCeParameter GetSqlParameter(string columnName)
        {
            // Creates a new Column on each call; Column holds no fields, so this only routes the
            // call to its lookup.
            return (new Column()).GetSqlParameter(columnName);
        }
        public override System.Data.SqlServerCe.SqlCeParameter GetSqlParameter(int column)
        {
            return (new Column()).GetSqlParameter(column);
        }

        //VERIFICA SE EXISTEM AS MODIFICAÇOES ESPECIFICAS DE CADA VERSÃO
        //SE EXISTIREM CONSIDERA ESTA VERSÃO
        //NÃO REPOE NENHUMA MODIFICAÇÃO DAS VERSÕES ANTERIORES EXISTENTES

        /// <summary>
        /// Obtem a versão actual da tabela
        /// </summary>
        public override int GetTableVersion()
        {
            // Works out the version from the schema, checking the newest step first. If
            // DocEnviado, Flags and index DocEnviadoTpDocNrDoc all exist, the result is 2;
            // otherwise, if ValLctReg exists, it is 1; otherwise it is 0.
            bool exists = false;
            int version = (int)Version.Last;

            exists = TableUtils.ExistColumn(m_db, NAME, Column.Name.DocEnviado);
            if (exists)
            {
                exists = TableUtils.ExistColumn(m_db, NAME, Column.Name.Flags);
            }
            if (exists)
            {
                exists = TableUtils.ExistIndex(m_db, NAME, Key.DocEnviadoTpDocNrDoc);
            }
            if (exists)
            {
                return version; //version = 2;
            }

            // Example: a table that has ValLctReg but not DocEnviado reaches this point; version
            // drops to 1 and is returned by the check below.
            --version;
            exists = TableUtils.ExistColumn(m_db, NAME, Column.Name.ValLctReg);
            if (exists)
            {
                return version; //version = 1;
            }

            // Reaching this point means ValLctReg is missing; the decrement gives 0, so the
            // lower-bound check leaves it unchanged.
            --version; //*version = 0;
            if (version < (int)Version.V0)
            {
                return (int)Version.V0;
            }
            return version;
        }
        public override int GetTableLastVersion()
        {
            return (int)Version.Last;
        }
        public override bool UpdateTable()
        {
            // Reads the stored version first; a table already at Last returns true without any
            // change.
            int version = GetTableVersion();
            bool ret = version == (int)Version.Last;
            Trace.Assert(version <= (int)Version.Last,
                "CtaLan.UpdateTable:A versão da tabela não pode ser superior a LASTVERSION");
            if (ret)
            { //se igual a última versão não faz nada
                return ret;
            }

            ret = true;
            Column column = new Column();
            // Runs each missing version step in ascending order and stops after the first step
            // that fails. Example: a version 0 table runs case V1, which adds ValLctReg, then case
            // Last, which adds DocEnviado, Flags and the index, leaving version at 2.
            for (int i = version + 1; i <= (int)Version.Last && ret != false; i++)
            {
                switch (i)
                {
                    // Version 0 has no upgrade step. The loop starts at version + 1 and
                    // GetTableVersion returns at least 0, so this case is not reached.
                    case (int)Version.V0:
                        version = i;
                        break;
                    case (int)Version.V1:
                        ret = TableUtils.AddColumn(m_db, NAME, column.GetDescription((int)Column.Number.ValLctReg));
                        if (ret)
                        {
                            version = i;
                        } break;
                    case (int)Version.Last:
                        // Both columns must exist before the index on DocEnviado, TpDocPoc and
                        // NrDoc is created, which is why the steps run in this order.
                        ret = TableUtils.AddColumn(m_db, NAME, column.GetDescription((int)Column.Number.DocEnviado));
                        if (ret)
                        {
                            ret = TableUtils.AddColumn(m_db, NAME, column.GetDescription((int)Column.Number.Flags));
                        }
                        if (ret)
                        {
                            ret = TableUtils.CreateIndex(m_db, Key.DocEnviadoTpDocNrDoc,
                                NAME, true, Column.Name.DocEnviado, Column.Name.TpDocPoc, Column.Name.NrDoc);
                        }
                        if (ret)
                        {
                            version = i;
                        } break;
                    default:
                        break;
                }
            }

            if (!ret)
            {
                m_status = -10000;
                m_lastExceptionMessage = m_db.GetLastError();
            }
            else
            {
                // Covers the case where no step reported failure but version did not reach Last;
                // it is reported as an upgrade error with its own message.
                if (ret && (version != (int)Version.Last))
                {
                    ret = false;
                    m_status = -10000;
                    m_lastExceptionMessage = String.Format("Erro desconhecido ao actualizar a tabela {0} para a versão {1}.",
                        NAME, (int)Version.Last);
                }
            }

            return ret;
        }
        public override bool CreateTable()
        {
            // An existing table is left as it is and reported as success; bringing it up to date
            // is left to UpdateTable.
            if (TableUtils.ExistTable(m_db, NAME))
            {
                return true;
            }

            bool ret = true;
            Column column = new Column();
            // All 15 columns, including those that later versions add, are created at once, so a
            // new table needs no UpdateTable steps.
            ret = TableUtils.CreateTable(m_db, NAME,
                column.GetDescription((int)Column.Number.AI_Lan),
                column.GetDescription((int)Column.Number.AI_Terc),
                column.GetDescription((int)Column.Number.DtLct),
                column.GetDescription((int)Column.Number.DtLimite),
                column.GetDescription((int)Column.Number.TpDocPoc),
                column.GetDescription((int)Column.Number.NrDoc),
                column.GetDescription((int)Column.Number.SaldoDoc),
                column.GetDescription((int)Column.Number.DocSaldado),
                column.GetDescription((int)Column.Number.AI_Reg),
                column.GetDescription((int)Column.Number.ValLct),
                column.GetDescription((int)Column.Number.Ref),
                column.GetDescription((int)Column.Number.Obs),
                column.GetDescription((int)Column.Number.ValLctReg),
                column.GetDescription((int)Column.Number.DocEnviado),
                column.GetDescription((int)Column.Number.Flags));
            if (!ret)
            {
                m_status = -10000;
                m_lastExceptionMessage = m_db.GetLastError();
            }
            else
            {
                if (ret)
                {
                    // Constraints and indexes need the table to exist, so they run only after the
                    // table was created, with constraints first.
                    ret = CreateConstraint();
                }
                if (ret)
                {
                    ret = CreateIndex();
                }
            }
            return ret;
        }

        /// <summary>
        /// Adds no messages of its own and passes every code to the base class.
        /// </summary>
        protected override string GetErrorPT(int code)
        {
            return base.GetErrorPT(code);
        }
    }
    #endregion

}
