/*
 * Defines the TBL_Terc table for a SQL Server Compact database, creates it and upgrades older
 * copies, and adds three record-set classes that open other tables. The nested Column class is the
 * one source for each column's DDL fragment and its typed SqlCeParameter. CreateTable and
 * UpdateTable both take their column text from it. A missing table is built at once with all 23
 * columns, its primary key and three indexes. An existing table gets its version from the columns
 * it holds, and the later columns are then added one step at a time. Failures are stored in
 * m_status and m_lastExceptionMessage instead of being thrown.
 */
using System;
using System.Data.SqlServerCe;
using System.Diagnostics;

#pragma warning disable 1591

namespace RALTAREL.BD.TBL {
    /// <summary>
    /// Table class for TBL_Terc, with its overrides reached through TableObj. Each failing create
    /// or update step records Error.UnknowError and the database's last error text, then returns
    /// false.
    /// </summary>
    public class Terceiro : TableObj {

        #region Definição da tabela
        /// <summary>
        /// Must equal the number of members of Column.Number. GetSqlParameters sizes its array with
        /// it and fills one slot per member, and the constructor also passes it to TableObj.
        /// </summary>
        public const int MAX_COLUMNS = 23;
        public const string NAME = "TBL_Terc";

        /// <summary>
        /// Each MAXLEN value is used twice: as the NVARCHAR length in GetDescription and as the
        /// parameter size in GetSqlParameter. Changing one does not resize an existing table,
        /// because CreateTable returns early and UpdateTable only adds columns.
        /// </summary>
        public const short MAXLEN_NOME = 64;
        public const short MAXLEN_MORADA = 64;
        public const short MAXLEN_LOCAL = 32;
        public const short MAXLEN_CODPOST = 60;
        public const short MAXLEN_NIF = 16;
        public const short MAXLEN_TELEF = 15;
        public const short MAXLEN_TELEM = 15;
        public const short MAXLEN_OBS = 64;
        public const short MAXLEN_EMAIL = 32;
        public const short MAXLEN_CLIINSENCIVA = 32;
        public const short MAXLEN_FORNISENCIVA = 32;

        /// <summary>
        /// Names for the primary key and the three indexes, passed to TableUtils by
        /// CreateConstraint and CreateIndex. NrCliNrFil and NrForNrFil are two-column indexes that
        /// end in NrFil.
        /// </summary>
        public struct Key {
            public const string PK = "PK_TBL_Terc";
            public const string NIF = "IX_NIF";
            public const string NrCliNrFil = "IX_NrCliNrFil";
            public const string NrForNrFil = "IX_NrForNrFil";
        }

        /// <summary>
        /// Schema versions as UpdateTable steps through them: 1 adds Flags, 2 adds CliIsencIVA and
        /// ForIsencIVA, and 3 adds Situacao. A new version needs a new value here, a probe in
        /// GetTableVersion and a case in UpdateTable.
        /// </summary>
        public enum Version : short {
            V0 = 0,
            V1 = 1,
            V2 = 2,
            Last = 3
        }

        /// <summary>
        /// Values run from 0 to 15, one per bit of a 16-bit short, which is as many as the SMALLINT
        /// Flags column added at version 1 can hold. Only CtrlCCFil carries a described meaning.
        /// </summary>
        public enum TerFlags : short
        {
            CtrlCCFil = 0  //... Controla o crédito em conta pelo cliente e todas filiais (1), ou cada filial separadamente (0)
            , Reserva01 = 1
            , Reserva02 = 2
            , Reserva03 = 3
            , Reserva04 = 4
            , Reserva05 = 5
            , Reserva06 = 6
            , Reserva07 = 7
            , Reserva08 = 8
            , Reserva09 = 9
            , Reserva10 = 10
            , Reserva11 = 11
            , Reserva12 = 12
            , Reserva13 = 13
            , Reserva14 = 14
            , Reserva15 = 15
        }
        #endregion

        #region Construtor
        /// <summary>
        /// Passes the table name and column count to the TableObj base. The m_db, m_status and
        /// m_lastExceptionMessage fields used below are not declared in this class and come from
        /// that base.
        /// </summary>
        public Terceiro(DBObj db)
            : base(Terceiro.NAME, MAX_COLUMNS, db) {
            return;
        }
        #endregion

        #region Create 
        // As alterações de cada versão são feitas em UpdateTable; estes passos por versão não são usados.
        protected override bool CreateConstraint(int tblversion) { throw new NotSupportedException(); }
        protected override bool AddColumn(int tblversion) { throw new NotSupportedException(); }
        protected override bool CreateIndex(int tblversion) { throw new NotSupportedException(); }

        protected override bool CreateConstraint() {
            // The primary key covers AI_Terc alone. On failure, the database's last error text is
            // kept for the caller.
            bool ret = TableUtils.AddPK(m_db, Terceiro.NAME, Key.PK, Column.Name.AI_Terc);
            if(!ret) {
                m_status = Error.UnknowError;
                m_lastExceptionMessage = m_db.GetLastError();
            }
            return ret;
        }

        protected override bool CreateIndex() {
            // The three indexes are created in order, and each runs only if the one before it
            // succeeded. A failure leaves the earlier indexes in place and skips the rest, and the
            // error text is read from m_db once at the end.
            bool ret = TableUtils.CreateIndex(m_db, Key.NIF, Terceiro.NAME, false, Column.Name.NIF);
            if(ret) ret = TableUtils.CreateIndex(m_db, Key.NrCliNrFil, Terceiro.NAME, false, Column.Name.NrCli, Column.Name.NrFil);
            if(ret) ret = TableUtils.CreateIndex(m_db, Key.NrForNrFil, Terceiro.NAME, false, Column.Name.NrFor, Column.Name.NrFil);
            if(!ret) {
                m_status = Error.UnknowError;
                m_lastExceptionMessage = m_db.GetLastError();
            }
            return ret;
        }
        #endregion

        #region Parametros
        public override SqlCeParameter[] GetSqlParameters() {
            // The array holds MAX_COLUMNS slots, so the loop below must never produce more indices
            // than that.
            SqlCeParameter[] prm = new SqlCeParameter[MAX_COLUMNS];
            Terceiro.Column col = new Terceiro.Column();
            // Relies on Column.Number running from 0 with no gaps. Enum.IsDefined stops the loop
            // at the first undefined value, here 23, so slots 0 to 22 each get the parameter for
            // that column in enum order. A gap would end the loop early and leave the later slots
            // null.
            for(int i = 0; Enum.IsDefined(typeof(Terceiro.Column.Number), i); i++)
                prm[i] = col.GetSqlParameter(i);
            return prm;
        }
        /// <summary>
        /// Looks up by the stored column name, so Descnt must be requested as "DescCom". An unknown
        /// name yields null.
        /// </summary>
        public override SqlCeParameter GetSqlParameter(string columnName) {
            return new Terceiro.Column().GetSqlParameter(columnName);
        }
        public override SqlCeParameter GetSqlParameter(int column) {
            return new Terceiro.Column().GetSqlParameter(column);
        }
        #endregion

        #region Versão da Tabela
        /// <summary>
        /// Works down from Last by probing for the column each version added. If Situacao is
        /// present the result is 3. Otherwise, if both CliIsencIVA and ForIsencIVA are present, it
        /// is 2. Otherwise, if Flags is present, it is 1, and if none of these are found it is 0.
        /// Only the newest marker found counts, so a table with Situacao is version 3 whatever else
        /// it holds.
        /// </summary>
        public override int GetTableVersion() {
            bool ret = false;
            int ver = (int)Version.Last;

            //// Contabilização do número da versão da tabela (descendente).
            ret = TableUtils.ExistColumn(m_db, Terceiro.NAME, Column.Name.Situacao);
            if(ret)
                return ver;
            ver--;
            ret = TableUtils.ExistColumn(m_db, Terceiro.NAME, Column.Name.CliIsencIVA);
            if(ret)
                ret = TableUtils.ExistColumn(m_db, Terceiro.NAME, Column.Name.ForIsencIVA);
            if (ret) return ver;

            ver--;
            ret = TableUtils.ExistColumn(m_db, Terceiro.NAME, Column.Name.Flags);
            if (ret)
                return ver;

            //// Fim

            return 0;
        }
        /// <summary>
        /// UpdateTable and CreateTable's full column list both aim at this value, so raising
        /// Version.Last moves the target of every upgrade.
        /// </summary>
        public override int GetTableLastVersion() {
            return (int)Version.Last;
        }
        /// <summary>
        /// Brings an existing table up to Last by running each version's step, starting from the
        /// detected version plus one. For example, a table with Flags but no IVA columns reads as
        /// 1. Then i=2 adds CliIsencIVA and ForIsencIVA, i=3 adds Situacao, ver becomes 3, and true
        /// is returned.
        /// </summary>
        public override bool UpdateTable() {
            int ver = GetTableVersion();
            bool ret = (ver == (int)Version.Last);
            // As written, GetTableVersion never reports more than Last. The assert keeps that rule
            // checked when versions are added.
            Trace.Assert(ver <= (int)Version.Last, "Terceiro.UpdateTable:A versão da tabela não pode ser superior a LASTVERSION");
            if(ret)
                return ret;

            ret = true;

            Terceiro.Column col = new Terceiro.Column();
            // Having ret in the condition ends the loop as soon as a step fails. ver advances only
            // when a step succeeds, so after a failure it holds the last version reached, and the
            // columns added so far stay in the table.
            for(int i = ver + 1; (i <= (int)Version.Last && ret != false) ; i++) {
                switch(i) {
                    case 0:
                        //... Nunca poderá acontecer
                        ver = i;
                        break;
                    //... Versões
                    case 1:
                        //... Actualiza a estrutura
                        ret = TableUtils.AddColumn(m_db, Terceiro.NAME, col.GetDescription((int)Column.Number.Flags));
                        //... Confirmação
                        if(ret) {
                            ver = i;
                        }
                        break;
                    case 2:
                        //... Actualiza a estrutura
                        ret = TableUtils.AddColumn(m_db, Terceiro.NAME, col.GetDescription((int)Column.Number.CliIsencIVA));
                        // The second column is added only if the first succeeded. If it fails,
                        // CliIsencIVA remains in the table without ForIsencIVA.
                        if(ret) ret = TableUtils.AddColumn(m_db, Terceiro.NAME, col.GetDescription((int)Column.Number.ForIsencIVA));
                        //... Confirmação
                        if(ret) {
                            ver = i;
                        }
                        break;
                    case 3:
                        //... Actualiza a estrutura
                        ret = TableUtils.AddColumn(m_db, Terceiro.NAME, col.GetDescription((int)Column.Number.Situacao));
                        //... Confirmação
                        if(ret) {
                            ver = i;
                        }
                        break;
                    //... Fim versões

                    default:
                        break;
                }
            }

            // A failed step reports the database's error text.
            if(!ret) {
                m_status = Error.UnknowError;
                m_lastExceptionMessage = m_db.GetLastError();
            } else if(ret != false && ver != (int)Version.Last) {
                ret = false;
                m_status = Error.UnknowError;
                m_lastExceptionMessage = string.Format("Erro desconhecido ao actualizar a tabela {0} para a versão {1}.", Terceiro.NAME, (int)Version.Last);
            }
            return ret;
        }
        #endregion

        #region Create Table & Indexes
        /// <summary>
        /// If the table already exists, this returns true at once without any constraint, index or
        /// upgrade work; old layouts are left to UpdateTable.
        /// </summary>
        public override bool CreateTable() {
            if(TableUtils.ExistTable(m_db, Terceiro.NAME))
                return true;
            Terceiro.Column col = new Terceiro.Column();
            // A new table gets every column, including those added by later versions, so it starts
            // at Last. Column order follows this argument list, which matches Column.Number.
            bool ret = TableUtils.CreateTable(m_db, Terceiro.NAME,
                    col.GetDescription((int)Terceiro.Column.Number.AI_Terc),
                    col.GetDescription((int)Terceiro.Column.Number.NrCli),
                    col.GetDescription((int)Terceiro.Column.Number.NrFor),
                    col.GetDescription((int)Terceiro.Column.Number.NrFil),
                    col.GetDescription((int)Terceiro.Column.Number.Nome),
                    col.GetDescription((int)Terceiro.Column.Number.Morada),
                    col.GetDescription((int)Terceiro.Column.Number.Localid),
                    col.GetDescription((int)Terceiro.Column.Number.CPostal),
                    col.GetDescription((int)Terceiro.Column.Number.NIF),
                    col.GetDescription((int)Terceiro.Column.Number.Telef),
                    col.GetDescription((int)Terceiro.Column.Number.Telem),
                    col.GetDescription((int)Terceiro.Column.Number.Email),
                    col.GetDescription((int)Terceiro.Column.Number.Latd),
                    col.GetDescription((int)Terceiro.Column.Number.Long),
                    col.GetDescription((int)Terceiro.Column.Number.CPag),
                    col.GetDescription((int)Terceiro.Column.Number.MExp),
                    col.GetDescription((int)Terceiro.Column.Number.Descnt),
                    col.GetDescription((int)Terceiro.Column.Number.Obs),
                    col.GetDescription((int)Terceiro.Column.Number.TpCli),
                    col.GetDescription((int)Terceiro.Column.Number.Flags),
                    col.GetDescription((int)Terceiro.Column.Number.CliIsencIVA),
                    col.GetDescription((int)Terceiro.Column.Number.ForIsencIVA),
                    col.GetDescription((int)Terceiro.Column.Number.Situacao)
                );
            if(!ret) {
                m_status = Error.UnknowError;
                m_lastExceptionMessage = m_db.GetLastError();
            } else {
                // The primary key is added after the table exists and before the indexes. A
                // failure in either step leaves the table created and returns false.
                if(ret) ret = CreateConstraint();
                if(ret) ret = CreateIndex();
            }
            return ret;
        }
        #endregion

        protected override string GetErrorPT(int code) {
            return base.GetErrorPT(code);
        }

        #region Column
        /// <summary>
        /// Maps each column between its stored name, its @-prefixed parameter name and its position
        /// in Number. Adding a column means adding an entry to Name, Param and Number and a case to
        /// each switch below.
        /// </summary>
        public class Column : IColumn {

            public struct Name {
                public const string AI_Terc = "AI_Terc";
                public const string NrCli = "NrCli";
                public const string NrFor = "NrFor";
                public const string NrFil = "NrFil";
                public const string Nome = "Nome";
                public const string Morada = "Morada";
                public const string Localid = "Localid";
                public const string CPostal = "CPostal";
                public const string NIF = "NIF";
                public const string Telef = "Telef";
                public const string Telem = "Telem";
                public const string Email = "Email";
                public const string Latd = "Latd";
                public const string Long = "Long";
                public const string CPag = "CPag";
                public const string MExp = "MExp";
                /// <summary>
                /// The enum member and the constant are called Descnt, but the stored column and
                /// its parameter are DescCom.
                /// </summary>
                public const string Descnt = "DescCom";
                public const string Obs = "Obs";
                public const string TpCli = "TpCli";
                public const string Flags = "Flags";
                public const string CliIsencIVA = "CliIsencIVA";
                public const string ForIsencIVA = "ForIsencIVA";
                public const string Situacao = "Situacao";
            }

            public struct Param {
                public const string AI_Terc = "@" + Name.AI_Terc;
                public const string NrCli = "@" + Name.NrCli;
                public const string NrFor = "@" + Name.NrFor;
                public const string NrFil = "@" + Name.NrFil;
                public const string Nome = "@" + Name.Nome;
                public const string Morada = "@" + Name.Morada;
                public const string Localid = "@" + Name.Localid;
                public const string CPostal = "@" + Name.CPostal;
                public const string NIF = "@" + Name.NIF;
                public const string Telef = "@" + Name.Telef;
                public const string Telem = "@" + Name.Telem;
                public const string Email = "@" + Name.Email;
                public const string Latd = "@" + Name.Latd;
                public const string Long = "@" + Name.Long;
                public const string CPag = "@" + Name.CPag;
                public const string MExp = "@" + Name.MExp;
                public const string Descnt = "@" + Name.Descnt;
                public const string Obs = "@" + Name.Obs;
                public const string TpCli = "@" + Name.TpCli;
                public const string Flags = "@" + Name.Flags;
                public const string CliIsencIVA = "@" + Name.CliIsencIVA;
                public const string ForIsencIVA = "@" + Name.ForIsencIVA;
                public const string Situacao = "@" + Name.Situacao;
            }

            /// <summary>
            /// Values 0 to 22, in this order, give each column's slot in the array from
            /// GetSqlParameters.
            /// </summary>
            public enum Number {
                AI_Terc,
                NrCli,
                NrFor,
                NrFil,
                Nome,
                Morada,
                Localid,
                CPostal,
                NIF,
                Telef,
                Telem,
                Email,
                Latd,
                Long,
                CPag,
                MExp,
                Descnt,
                Obs,
                TpCli,
                Flags,
                CliIsencIVA,
                ForIsencIVA,
                Situacao
            }

            public Column() {
                return;
            }

            /// <summary>
            /// Builds the fragment passed to TableUtils.CreateTable and TableUtils.AddColumn.
            /// Numeric columns are NOT NULL with a default of 0, and text columns are nullable
            /// NVARCHAR sized by their MAXLEN, so Nome gives "Nome NVARCHAR(64)". A number outside
            /// Number returns null.
            /// </summary>
            public string GetDescription(int column) {
                switch((Terceiro.Column.Number)column) {
                    case Number.AI_Terc:
                        return string.Format("{0} BIGINT NOT NULL DEFAULT '0'", Name.AI_Terc);
                    case Number.NrCli:
                        return string.Format("{0} BIGINT NOT NULL DEFAULT '0'", Name.NrCli);
                    case Number.NrFor:
                        return string.Format("{0} BIGINT NOT NULL DEFAULT '0'", Name.NrFor);
                    case Number.NrFil:
                        return string.Format("{0} SMALLINT NOT NULL DEFAULT '0'", Name.NrFil);
                    case Number.Nome:
                        return string.Format("{0} NVARCHAR({1})", Name.Nome, MAXLEN_NOME);
                    case Number.Morada:
                        return string.Format("{0} NVARCHAR({1})", Name.Morada, MAXLEN_MORADA);
                    case Number.Localid:
                        return string.Format("{0} NVARCHAR({1})", Name.Localid, MAXLEN_LOCAL);
                    case Number.CPostal:
                        return string.Format("{0} NVARCHAR({1})", Name.CPostal, MAXLEN_CODPOST);
                    case Number.NIF:
                        return string.Format("{0} NVARCHAR({1})", Name.NIF, MAXLEN_NIF);
                    case Number.Telef:
                        return string.Format("{0} NVARCHAR({1})", Name.Telef, MAXLEN_TELEF);
                    case Number.Telem:
                        return string.Format("{0} NVARCHAR({1})", Name.Telem, MAXLEN_TELEM);
                    case Number.Email:
                        return string.Format("{0} NVARCHAR({1})", Name.Email, MAXLEN_EMAIL);
                    case Number.Latd:
                        return string.Format("{0} BIGINT NOT NULL DEFAULT '0'", Name.Latd);
                    case Number.Long:
                        return string.Format("{0} BIGINT NOT NULL DEFAULT '0'", Name.Long);
                    case Number.CPag:
                        return string.Format("{0} SMALLINT NOT NULL DEFAULT '0'", Name.CPag);
                    case Number.MExp:
                        return string.Format("{0} SMALLINT NOT NULL DEFAULT '0'", Name.MExp);
                    case Number.Descnt:
                        // Produces "DescCom DECIMAL(9,3) NOT NULL DEFAULT '0'": nine digits, three
                        // after the point. These are the same precision and scale that are set on
                        // its parameter.
                        return string.Format("{0} DECIMAL({1},{2}) NOT NULL DEFAULT '0'", Name.Descnt, (byte)9, (byte)3);
                    case Number.Obs:
                        return string.Format("{0} NVARCHAR({1})", Name.Obs, MAXLEN_OBS);
                    case Number.TpCli:
                        return string.Format("{0} SMALLINT NOT NULL DEFAULT '0'", Name.TpCli);
                    case Number.Flags:
                        return string.Format("{0} SMALLINT NOT NULL DEFAULT '0'", Name.Flags);
                    case Number.CliIsencIVA:
                        return string.Format("{0} NVARCHAR({1})", Name.CliIsencIVA, MAXLEN_CLIINSENCIVA);
                    case Number.ForIsencIVA:
                        return string.Format("{0} NVARCHAR({1})", Name.ForIsencIVA, MAXLEN_FORNISENCIVA);
                    case Number.Situacao:
                        return string.Format("{0} SMALLINT NOT NULL DEFAULT '0'", Name.Situacao);
                    default:
                        return null;
                }
            }

            /// <summary>
            /// Translates a name into its Number and delegates, so both overloads build identical
            /// parameters. An unmatched name falls through to -1, which the int overload turns into
            /// null.
            /// </summary>
            public SqlCeParameter GetSqlParameter(string columnName) {
                switch(columnName) {
                    case Name.AI_Terc:
                        return GetSqlParameter((int)Number.AI_Terc);
                    case Name.NrCli:
                        return GetSqlParameter((int)Number.NrCli);
                    case Name.NrFor:
                        return GetSqlParameter((int)Number.NrFor);
                    case Name.NrFil:
                        return GetSqlParameter((int)Number.NrFil);
                    case Name.Nome:
                        return GetSqlParameter((int)Number.Nome);
                    case Name.Morada:
                        return GetSqlParameter((int)Number.Morada);
                    case Name.Localid:
                        return GetSqlParameter((int)Number.Localid);
                    case Name.CPostal:
                        return GetSqlParameter((int)Number.CPostal);
                    case Name.NIF:
                        return GetSqlParameter((int)Number.NIF);
                    case Name.Telef:
                        return GetSqlParameter((int)Number.Telef);
                    case Name.Telem:
                        return GetSqlParameter((int)Number.Telem);
                    case Name.Email:
                        return GetSqlParameter((int)Number.Email);
                    case Name.Latd:
                        return GetSqlParameter((int)Number.Latd);
                    case Name.Long:
                        return GetSqlParameter((int)Number.Long);
                    case Name.CPag:
                        return GetSqlParameter((int)Number.CPag);
                    case Name.MExp:
                        return GetSqlParameter((int)Number.MExp);
                    case Name.Descnt:
                        return GetSqlParameter((int)Number.Descnt);
                    case Name.Obs:
                        return GetSqlParameter((int)Number.Obs);
                    case Name.TpCli:
                        return GetSqlParameter((int)Number.TpCli);
                    case Name.Flags:
                        return GetSqlParameter((int)Number.Flags);
                    case Name.CliIsencIVA:
                        return GetSqlParameter((int)Number.CliIsencIVA);
                    case Name.ForIsencIVA:
                        return GetSqlParameter((int)Number.ForIsencIVA);
                    case Name.Situacao:
                        return GetSqlParameter((int)Number.Situacao);
                    default:
                        break;
                }
                return GetSqlParameter(-1);
            }

            /// <summary>
            /// Returns a new parameter on each call, typed to match GetDescription: BIGINT as
            /// BigInt, SMALLINT as SmallInt, and text as NVarChar sized by its MAXLEN. No value is
            /// set, so callers fill it in.
            /// </summary>
            public SqlCeParameter GetSqlParameter(int column) {
                switch((Terceiro.Column.Number)column) {
                    case Number.AI_Terc:
                        return new SqlCeParameter(Param.AI_Terc, System.Data.SqlDbType.BigInt);
                    case Number.NrCli:
                        return new SqlCeParameter(Param.NrCli, System.Data.SqlDbType.BigInt);
                    case Number.NrFor:
                        return new SqlCeParameter(Param.NrFor, System.Data.SqlDbType.BigInt);
                    case Number.NrFil:
                        return new SqlCeParameter(Param.NrFil, System.Data.SqlDbType.SmallInt);
                    case Number.Nome:
                        return new SqlCeParameter(Param.Nome, System.Data.SqlDbType.NVarChar, MAXLEN_NOME);
                    case Number.Morada:
                        return new SqlCeParameter(Param.Morada, System.Data.SqlDbType.NVarChar, MAXLEN_MORADA);
                    case Number.Localid:
                        return new SqlCeParameter(Param.Localid, System.Data.SqlDbType.NVarChar, MAXLEN_LOCAL);
                    case Number.CPostal:
                        return new SqlCeParameter(Param.CPostal, System.Data.SqlDbType.NVarChar, MAXLEN_CODPOST);
                    case Number.NIF:
                        return new SqlCeParameter(Param.NIF, System.Data.SqlDbType.NVarChar, MAXLEN_NIF);
                    case Number.Telef:
                        return new SqlCeParameter(Param.Telef, System.Data.SqlDbType.NVarChar, MAXLEN_TELEF);
                    case Number.Telem:
                        return new SqlCeParameter(Param.Telem, System.Data.SqlDbType.NVarChar, MAXLEN_TELEM);
                    case Number.Email:
                        return new SqlCeParameter(Param.Email, System.Data.SqlDbType.NVarChar, MAXLEN_EMAIL);
                    case Number.Latd:
                        return new SqlCeParameter(Param.Latd, System.Data.SqlDbType.BigInt);
                    case Number.Long:
                        return new SqlCeParameter(Param.Long, System.Data.SqlDbType.BigInt);
                    case Number.CPag:
                        return new SqlCeParameter(Param.CPag, System.Data.SqlDbType.SmallInt);
                    case Number.MExp:
                        return new SqlCeParameter(Param.MExp, System.Data.SqlDbType.SmallInt);
                    case Number.Descnt:
                        // Precision and scale are set as properties, since the constructor used
                        // here takes only the name and type. The values 9 and 3 match the
                        // DECIMAL(9,3) column.
                        SqlCeParameter descnt = new SqlCeParameter(Param.Descnt, System.Data.SqlDbType.Decimal);
                        descnt.Precision = 9;
                        descnt.Scale = 3;
                        return descnt;
                    case Number.Obs:
                        return new SqlCeParameter(Param.Obs, System.Data.SqlDbType.NVarChar, MAXLEN_OBS);
                    case Number.TpCli:
                        return new SqlCeParameter(Param.TpCli, System.Data.SqlDbType.SmallInt);
                    case Number.Flags:
                        return new SqlCeParameter(Param.Flags, System.Data.SqlDbType.SmallInt);
                    case Number.CliIsencIVA:
                        return new SqlCeParameter(Param.CliIsencIVA, System.Data.SqlDbType.NVarChar, MAXLEN_CLIINSENCIVA);
                    case Number.ForIsencIVA:
                        return new SqlCeParameter(Param.ForIsencIVA, System.Data.SqlDbType.NVarChar, MAXLEN_FORNISENCIVA);
                    case Number.Situacao:
                        return new SqlCeParameter(Param.Situacao, System.Data.SqlDbType.SmallInt);
                    default:
                        break;
                }
                return null;
            }

        }
        #endregion
    }

    /// <summary>
    /// Record set over TBL_Negociacoes. The short constructors chain down with null range bounds
    /// and updatable, scrollable, sensitive options, while the query constructor passes SQL text
    /// and parameters straight to the base.
    /// </summary>
    public class NegociacRecSet : TableRecordSetObj<NegociacRec> {
        public NegociacRecSet(DBObj db, string indexname) : this(db, indexname, null, null) { }
        public NegociacRecSet(DBObj db, string indexname, object[] start, object[] end)
            : this(db, indexname, start, end, ResultSetOptions.Updatable | ResultSetOptions.Scrollable | ResultSetOptions.Sensitive) { return; }
        public NegociacRecSet(DBObj db, string indexname, object[] start, object[] end, ResultSetOptions opt)
            : base(db, "TBL_Negociacoes", indexname, start, end, opt) {
            return;
        }
        public NegociacRecSet(string qry, DBObj db, params SqlCeParameter[] parameters) : base(db, qry, parameters) { return; }

        protected override string GetErrorPT(int code) {
            return base.GetErrorPT(code);
        }
    }

    public class LanAgrRecSet : TableRecordSetObj<LanAgrRec> {
        public LanAgrRecSet(DBObj db, string indexname) : this(db, indexname, null, null) { }
        public LanAgrRecSet(DBObj db, string indexname, object[] start, object[] end)
            : this(db, indexname, start, end, ResultSetOptions.Updatable | ResultSetOptions.Scrollable | ResultSetOptions.Sensitive) { return; }
        public LanAgrRecSet(DBObj db, string indexname, object[] start, object[] end, ResultSetOptions opt)
            : base(db, "TBL_DocLanAgr", indexname, start, end, opt) {
            return;
        }
        public LanAgrRecSet(string qry, DBObj db, params SqlCeParameter[] parameters) : base(db, qry, parameters) { return; }

        /// <summary>
        /// Narrows the set to PK_TBL_DocLanAgr, from the start pair (ailanI, aiagrI) to the end
        /// pair (ailanF, aiagrF). It uses the same options as the default constructors.
        /// </summary>
        public virtual void SetKeyAILanAIAgr(long ailanI, long aiagrI, long ailanF, long aiagrF) {
            SetKey("PK_TBL_DocLanAgr", new object[] { ailanI, aiagrI }, new object[] { ailanF, aiagrF }, ResultSetOptions.Updatable | ResultSetOptions.Scrollable | ResultSetOptions.Sensitive);
        }

        protected override string GetErrorPT(int code) {
            return base.GetErrorPT(code);
        }
    }

    /// <summary>
    /// Record set over TBL_CtaLan, with the same constructor chain and defaults as NegociacRecSet.
    /// </summary>
    public class CtaLanRecSet : TableRecordSetObj<CtaLanRec> {
        public CtaLanRecSet(DBObj db, string indexname) : this(db, indexname, null, null) { }
        public CtaLanRecSet(DBObj db, string indexname, object[] start, object[] end)
            : this(db, indexname, start, end, ResultSetOptions.Updatable | ResultSetOptions.Scrollable | ResultSetOptions.Sensitive) { return; }
        public CtaLanRecSet(DBObj db, string indexname, object[] start, object[] end, ResultSetOptions opt)
            : base(db, "TBL_CtaLan", indexname, start, end, opt) {
            return;
        }
        public CtaLanRecSet(string qry, DBObj db, params SqlCeParameter[] parameters) : base(db, qry, parameters) { return; }

        protected override string GetErrorPT(int code) {
            return base.GetErrorPT(code);
        }
    }
}
