/*
 * Defines the layout of the TBL_DocFch table in a SQL Server Compact database, and creates or
 * upgrades that table in place. The nested Column class links each column three ways: by number,
 * by database name and by @-prefixed parameter name. From a number it produces either a column
 * definition fragment for DDL or a typed SqlCeParameter. CreateTable builds the full current
 * layout and then calls CreateConstraint and CreateIndex. An existing table is instead brought up
 * to date by UpdateTable, which asks GetTableVersion to infer the version from the columns and
 * indexes present. Failures return false and set m_status and m_lastExceptionMessage.
 */
using System;
using System.Data.SqlServerCe;

namespace RALTAREL.BD.TBL
{
    /// <summary>
    /// Every DDL step goes through TableUtils with m_db and NAME. Any failing step leaves -10000 in
    /// m_status and the database's last error (or a fixed message) in m_lastExceptionMessage,
    /// alongside a false result.
    /// </summary>
    public class DocFch:TableObj
    {
        #region Constants
        /// <summary>
        /// Must equal the number of Column.Number values: 0 to 35 gives 36. GetSqlParameters sizes
        /// its array with this value and writes one slot per defined number, so a new enum value
        /// without raising this would index past the array's end.
        /// </summary>
        public const int MAX_COLUMNS = 36;
        /// <summary>
        /// Used both as the NVARCHAR length in the Obs column definition and as the size of its
        /// parameter, so the two stay equal. Changing it affects only newly created tables, because
        /// UpdateTable has no step that resizes an existing column.
        /// </summary>
        public const short MAXLEN_OBS = 20;
        /// <summary>
        /// Length of the Signature column and of its parameter, shared the same way as MAXLEN_OBS.
        /// </summary>
        public const short MAXLEN_SIGN = 200;
        #endregion
        #region IDBTable Members

        /// <summary>
        /// Table name given to the base constructor and to every TableUtils call in this class.
        /// </summary>
        public const string NAME = "TBL_DocFch";
        #region Column
        /// <summary>
        /// Column keeps no state, so the table methods create a fresh instance wherever they need
        /// one.
        /// </summary>
        public class Column : IColumn
        {
            /// <summary>
            /// Returns a fragment of name followed by type, which is passed to
            /// TableUtils.CreateTable and TableUtils.AddColumn. For example, number 15 gives
            /// "IvaIncid0 DECIMAL(9,3) NOT NULL DEFAULT '0'". Numbers outside 0 to 35 return null.
            /// AI_Doc, Obs, Signature and SignatureImage are the only columns without NOT NULL
            /// DEFAULT '0'.
            /// </summary>
            public string GetDescription(int column)
            {
                // The int is cast to Number without a range check, so values not in the enum fall
                // through to the default case.
                switch ((Column.Number)column)
                {
                    case Number.AI_Doc:
                        // Identity column, so the database assigns its value on insert;
                        // CreateConstraint makes it the primary key.
                        return String.Format("{0} BIGINT IDENTITY",Name.AI_Doc);
                    case Number.AI_Terc:
                        // Referenced to TBL_Terc by FK_AI_Terc; a row that omits it gets 0.
                        return String.Format("{0} BIGINT NOT NULL DEFAULT '0'", Name.AI_Terc);
                    case Number.DtDocum:
                        return String.Format("{0} BIGINT NOT NULL DEFAULT '0'",Name.DtDocum);
                    case Number.DtLimite:
                        return String.Format("{0} BIGINT NOT NULL DEFAULT '0'",Name.DtLimite);
                    case Number.NrArm:
                        return String.Format("{0} INT NOT NULL DEFAULT '0'",Name.NrArm);
                    case Number.TpDoc:
                        // Referenced to TBL_TpDoc by FK_TpDoc, and paired with NrDoc in the
                        // TpDocNrDoc index.
                        return String.Format("{0} BIGINT NOT NULL DEFAULT '0'",Name.TpDoc);
                    case Number.NrDoc:
                        return String.Format("{0} BIGINT NOT NULL DEFAULT '0'",Name.NrDoc);
                    case Number.CPag:
                        return String.Format("{0} SMALLINT NOT NULL DEFAULT '0'",Name.CPag);
                    case Number.MExp:
                        return String.Format("{0} SMALLINT NOT NULL DEFAULT '0'",Name.MExp);
                    case Number.MPag:
                        return String.Format("{0} SMALLINT NOT NULL DEFAULT '0'",Name.MPag);
                    case Number.TxIva0:
                        return String.Format("{0} SMALLINT NOT NULL DEFAULT '0'", Name.TxIva0);
                    case Number.TxIva1:
                        return String.Format("{0} SMALLINT NOT NULL DEFAULT '0'", Name.TxIva1);
                    case Number.TxIva2:
                        return String.Format("{0} SMALLINT NOT NULL DEFAULT '0'", Name.TxIva2);
                    case Number.TxIva3:
                        return String.Format("{0} SMALLINT NOT NULL DEFAULT '0'", Name.TxIva3);
                    case Number.TxIva4:
                        return String.Format("{0} SMALLINT NOT NULL DEFAULT '0'", Name.TxIva4);
                    case Number.IvaIncid0:
                        // Precision 9 and scale 3 here must match what GetSqlParameter(int) sets
                        // on the parameter. That allows at most six digits before the point, so
                        // 999999.999 is the largest value that fits.
                        return String.Format("{0} DECIMAL({1},{2}) NOT NULL DEFAULT '0'", Name.IvaIncid0, 9, 3);
                    case Number.IvaIncid1:
                        return String.Format("{0} DECIMAL({1},{2}) NOT NULL DEFAULT '0'", Name.IvaIncid1, 9, 3);
                    case Number.IvaIncid2:
                        return String.Format("{0} DECIMAL({1},{2}) NOT NULL DEFAULT '0'", Name.IvaIncid2, 9, 3);
                    case Number.IvaIncid3:
                        return String.Format("{0} DECIMAL({1},{2}) NOT NULL DEFAULT '0'", Name.IvaIncid3, 9, 3);
                    case Number.IvaIncid4:
                        return String.Format("{0} DECIMAL({1},{2}) NOT NULL DEFAULT '0'", Name.IvaIncid4, 9, 3);
                    case Number.IvaValor0:
                        return String.Format("{0} DECIMAL({1},{2}) NOT NULL DEFAULT '0'", Name.IvaValor0, 9, 3);
                    case Number.IvaValor1:
                        return String.Format("{0} DECIMAL({1},{2}) NOT NULL DEFAULT '0'", Name.IvaValor1, 9, 3);
                    case Number.IvaValor2:
                        return String.Format("{0} DECIMAL({1},{2}) NOT NULL DEFAULT '0'", Name.IvaValor2, 9, 3);
                    case Number.IvaValor3:
                        return String.Format("{0} DECIMAL({1},{2}) NOT NULL DEFAULT '0'", Name.IvaValor3, 9, 3);
                    case Number.IvaValor4:
                        return String.Format("{0} DECIMAL({1},{2}) NOT NULL DEFAULT '0'", Name.IvaValor4, 9, 3);
                    case Number.Descnt:
                        return String.Format("{0} SMALLINT NOT NULL DEFAULT '0'",Name.Descnt);
                    case Number.TotBruto:
                        return String.Format("{0} DECIMAL({1},{2}) NOT NULL DEFAULT '0'", Name.TotBruto, 9, 3);
                    case Number.TotDoc:
                        return String.Format("{0} DECIMAL({1},{2}) NOT NULL DEFAULT '0'",Name.TotDoc, 9, 3);
                    case Number.Obs:
                        // The lengths come from MAXLEN_OBS and MAXLEN_SIGN, giving NVARCHAR(20)
                        // for Obs and NVARCHAR(200) for Signature.
                        return String.Format("{0} NVARCHAR({1})",Name.Obs,MAXLEN_OBS);
                    case Number.DigSign:
                        return String.Format("{0} NVARCHAR({1})",Name.DigSign, MAXLEN_SIGN);
                    case Number.SystemEntryDate:
                        return String.Format("{0} BIGINT NOT NULL DEFAULT '0'",Name.SystemEntryDate);
                    case Number.SystemEntryTime:
                        return String.Format("{0} BIGINT NOT NULL DEFAULT '0'",Name.SystemEntryTime);
                    case Number.DigSignVersion:
                        return String.Format("{0} INT NOT NULL DEFAULT '0'",Name.DigSignVersion);
                    case Number.HandSignImage:
                        // IMAGE column with no NOT NULL and no default, so rows may leave it
                        // empty.
                        return String.Format("{0} IMAGE", Name.HandSignImage);
                    case Number.Deleted:
                        return String.Format("{0} SMALLINT NOT NULL DEFAULT '0'", Name.Deleted);
                    case Number.MotivoReg:
                        // MotivoReg is the column added for version 2; GetTableVersion treats its
                        // presence as proof of that version.
                        return String.Format("{0} SMALLINT NOT NULL DEFAULT '0'", Name.MotivoReg);
                    default:
                        return null;
                }
            }
            /// <summary>
            /// Resolves a database column name, not a member name, to its number and delegates to
            /// the int overload. For example, "Desconto" finds Descnt, while "Descnt" falls to the
            /// default. A C# string switch compares exactly, so the match is case-sensitive.
            /// </summary>
            public SqlCeParameter GetSqlParameter(string columnName)
            {
                switch(columnName)
                {
                    case Name.AI_Doc:
                        return GetSqlParameter((int)Number.AI_Doc);					
                    case Name.AI_Terc:
                        return GetSqlParameter((int)Number.AI_Terc);					
                    case Name.DtDocum:
                        return GetSqlParameter((int)Number.DtDocum);					
                    case Name.DtLimite:
                        return GetSqlParameter((int)Number.DtLimite);					
                    case Name.NrArm:
                        return GetSqlParameter((int)Number.NrArm);					
                    case Name.TpDoc:
                        return GetSqlParameter((int)Number.TpDoc);					
                    case Name.NrDoc:
                        return GetSqlParameter((int)Number.NrDoc);					
                    case Name.CPag:
                        return GetSqlParameter((int)Number.CPag);					
                    case Name.MExp:
                        return GetSqlParameter((int)Number.MExp);					
                    case Name.MPag:
                        return GetSqlParameter((int)Number.MPag);					
                    case Name.TxIva0:
                        return GetSqlParameter((int)Number.TxIva0);					
                    case Name.TxIva1:
                        return GetSqlParameter((int)Number.TxIva1);					
                    case Name.TxIva2:
                        return GetSqlParameter((int)Number.TxIva2);					
                    case Name.TxIva3:
                        return GetSqlParameter((int)Number.TxIva3);					
                    case Name.TxIva4:
                        return GetSqlParameter((int)Number.TxIva4);					
                    case Name.IvaIncid0:
                        return GetSqlParameter((int)Number.IvaIncid0);					
                    case Name.IvaIncid1:
                        return GetSqlParameter((int)Number.IvaIncid1);					
                    case Name.IvaIncid2:
                        return GetSqlParameter((int)Number.IvaIncid2);					
                    case Name.IvaIncid3:
                        return GetSqlParameter((int)Number.IvaIncid3);					
                    case Name.IvaIncid4:
                        return GetSqlParameter((int)Number.IvaIncid4);					
                    case Name.IvaValor0:
                        return GetSqlParameter((int)Number.IvaValor0);					
                    case Name.IvaValor1:
                        return GetSqlParameter((int)Number.IvaValor1);					
                    case Name.IvaValor2:
                        return GetSqlParameter((int)Number.IvaValor2);					
                    case Name.IvaValor3:
                        return GetSqlParameter((int)Number.IvaValor3);					
                    case Name.IvaValor4:
                        return GetSqlParameter((int)Number.IvaValor4);					
                    case Name.Descnt:
                        return GetSqlParameter((int)Number.Descnt);					
                    case Name.TotBruto:
                        return GetSqlParameter((int)Number.TotBruto);					
                    case Name.TotDoc:
                        return GetSqlParameter((int)Number.TotDoc);					
                    case Name.Obs:
                        return GetSqlParameter((int)Number.Obs);					
                    case Name.DigSign:
                        return GetSqlParameter((int)Number.DigSign);					
                    case Name.SystemEntryDate:
                        return GetSqlParameter((int)Number.SystemEntryDate);					
                    case Name.SystemEntryTime:
                        return GetSqlParameter((int)Number.SystemEntryTime);					
                    case Name.DigSignVersion:
                        return GetSqlParameter((int)Number.DigSignVersion);
                    case Name.HandSignImage:
                        return GetSqlParameter((int)Number.HandSignImage);
                    case Name.Deleted:
                        return GetSqlParameter((int)Number.Deleted);
                    case Name.MotivoReg:
                        return GetSqlParameter((int)Number.MotivoReg);
                    default:
                        // -1 is not a Number value, so the int overload returns null here rather
                        // than throwing.
                        return GetSqlParameter(-1);
                }
            }
            /// <summary>
            /// Builds a new SqlCeParameter on every call, named from Param and typed to match the
            /// SQL type in GetDescription, with no value set. Numbers outside 0 to 35 return null.
            /// </summary>
            public SqlCeParameter GetSqlParameter(int column)
            {
                switch ((Column.Number)column)
                {
                    case Number.AI_Doc:
                        return new SqlCeParameter( Param.AI_Doc,System.Data.SqlDbType.BigInt);
                    case Number.AI_Terc:
                        return new SqlCeParameter( Param.AI_Terc,System.Data.SqlDbType.BigInt);
                    case Number.DtDocum:
                        return new SqlCeParameter( Param.DtDocum,System.Data.SqlDbType.BigInt);
                    case Number.DtLimite:
                        return new SqlCeParameter( Param.DtLimite,System.Data.SqlDbType.BigInt);
                    case Number.NrArm:
                        return new SqlCeParameter(Param.NrArm,System.Data.SqlDbType.Int);
                    case Number.TpDoc:
                        return new SqlCeParameter(Param.TpDoc,System.Data.SqlDbType.BigInt);
                    case Number.NrDoc:
                        return new SqlCeParameter(Param.NrDoc,System.Data.SqlDbType.BigInt);
                    case Number.CPag:
                        return new SqlCeParameter(Param.CPag,System.Data.SqlDbType.SmallInt);
                    case Number.MExp:
                        return new SqlCeParameter(Param.MExp,System.Data.SqlDbType.SmallInt);
                    case Number.MPag:
                        return new SqlCeParameter(Param.MPag,System.Data.SqlDbType.SmallInt);
                    case Number.TxIva0:
                        return new SqlCeParameter(Param.TxIva0,System.Data.SqlDbType.SmallInt);
                    case Number.TxIva1:
                        return new SqlCeParameter(Param.TxIva1,System.Data.SqlDbType.SmallInt);
                    case Number.TxIva2:
                        return new SqlCeParameter(Param.TxIva2,System.Data.SqlDbType.SmallInt);
                    case Number.TxIva3:
                        return new SqlCeParameter(Param.TxIva3,System.Data.SqlDbType.SmallInt);
                    case Number.TxIva4:
                        return new SqlCeParameter(Param.TxIva4,System.Data.SqlDbType.SmallInt);
                    case Number.IvaIncid0: {
                        // Decimal parameters get Precision 9 and Scale 3 to mirror DECIMAL(9,3).
                        // Each case builds its own object, so no two calls share a parameter.
                        SqlCeParameter parameter = new SqlCeParameter(Param.IvaIncid0, System.Data.SqlDbType.Decimal);
                        parameter.Precision = 9;
                        parameter.Scale = 3;
                        return parameter;
                    }
                    case Number.IvaIncid1: {
                        SqlCeParameter parameter = new SqlCeParameter(Param.IvaIncid1, System.Data.SqlDbType.Decimal);
                        parameter.Precision = 9;
                        parameter.Scale = 3;
                        return parameter;
                    }
                    case Number.IvaIncid2: {
                        SqlCeParameter parameter = new SqlCeParameter(Param.IvaIncid2, System.Data.SqlDbType.Decimal);
                        parameter.Precision = 9;
                        parameter.Scale = 3;
                        return parameter;
                    }
                    case Number.IvaIncid3: {
                        SqlCeParameter parameter = new SqlCeParameter(Param.IvaIncid3, System.Data.SqlDbType.Decimal);
                        parameter.Precision = 9;
                        parameter.Scale = 3;
                        return parameter;
                    }
                    case Number.IvaIncid4: {
                        SqlCeParameter parameter = new SqlCeParameter(Param.IvaIncid4, System.Data.SqlDbType.Decimal);
                        parameter.Precision = 9;
                        parameter.Scale = 3;
                        return parameter;
                    }
                    case Number.IvaValor0: {
                        SqlCeParameter parameter = new SqlCeParameter(Param.IvaValor0, System.Data.SqlDbType.Decimal);
                        parameter.Precision = 9;
                        parameter.Scale = 3;
                        return parameter;
                    }
                    case Number.IvaValor1: {
                        SqlCeParameter parameter = new SqlCeParameter(Param.IvaValor1, System.Data.SqlDbType.Decimal);
                        parameter.Precision = 9;
                        parameter.Scale = 3;
                        return parameter;
                    }
                    case Number.IvaValor2: {
                        SqlCeParameter parameter = new SqlCeParameter(Param.IvaValor2, System.Data.SqlDbType.Decimal);
                        parameter.Precision = 9;
                        parameter.Scale = 3;
                        return parameter;
                    }
                    case Number.IvaValor3: {
                        SqlCeParameter parameter = new SqlCeParameter(Param.IvaValor3, System.Data.SqlDbType.Decimal);
                        parameter.Precision = 9;
                        parameter.Scale = 3;
                        return parameter;
                    }
                    case Number.IvaValor4: {
                        SqlCeParameter parameter = new SqlCeParameter(Param.IvaValor4, System.Data.SqlDbType.Decimal);
                        parameter.Precision = 9;
                        parameter.Scale = 3;
                        return parameter;
                    }
                    case Number.Descnt:
                        return new SqlCeParameter(Param.Descnt,System.Data.SqlDbType.SmallInt);
                    case Number.TotBruto: {
                        SqlCeParameter parameter = new SqlCeParameter(Param.TotBruto, System.Data.SqlDbType.Decimal);
                        parameter.Precision = 9;
                        parameter.Scale = 3;
                        return parameter;
                    }
                    case Number.TotDoc: {
                        SqlCeParameter parameter = new SqlCeParameter(Param.TotDoc, System.Data.SqlDbType.Decimal);
                        parameter.Precision = 9;
                        parameter.Scale = 3;
                        return parameter;
                    }
                    case Number.Obs:
                        // The size argument limits the NVarChar parameter to the column length, 20
                        // for Obs and 200 for Signature below.
                        return new SqlCeParameter( Param.Obs,System.Data.SqlDbType.NVarChar,MAXLEN_OBS);
                    case Number.DigSign:
                        return new SqlCeParameter(Param.DigSign, System.Data.SqlDbType.NVarChar, MAXLEN_SIGN);
                    case Number.SystemEntryDate:
                        return new SqlCeParameter(Param.SystemEntryDate,System.Data.SqlDbType.BigInt);
                    case Number.SystemEntryTime:
                        return new SqlCeParameter(Param.SystemEntryTime,System.Data.SqlDbType.BigInt);
                    case Number.DigSignVersion:
                        return new SqlCeParameter(Param.DigSignVersion,System.Data.SqlDbType.Int);
                    case Number.HandSignImage:
                        // Image type matches the IMAGE column; no size is given.
                        return new SqlCeParameter(Param.HandSignImage, System.Data.SqlDbType.Image);
                    case Number.Deleted:
                        return new SqlCeParameter(Param.Deleted, System.Data.SqlDbType.SmallInt);
                    case Number.MotivoReg:
                        return new SqlCeParameter(Param.MotivoReg, System.Data.SqlDbType.SmallInt);
                    default:
                        return null;
                }
            }
            /// <summary>
            /// Database column names. Several differ from the member names: Descnt is stored as
            /// Desconto, and DigSign, DigSignVersion and HandSignImage are stored under Signature
            /// names. SQL text and name lookups must use these values.
            /// </summary>
            public struct Name
            {
                public const string AI_Doc = "AI_Doc";
                public const string AI_Terc = "AI_Terc";
                public const string DtDocum = "DtDocum";
                public const string DtLimite = "DtLimite";
                public const string NrArm = "NrArm";
                public const string TpDoc = "TpDoc";
                public const string NrDoc = "NrDoc";
                public const string CPag = "CPag";
                public const string MExp = "MExp";
                public const string MPag = "MPag";
                public const string TxIva0 = "TxIva0";
                public const string TxIva1 = "TxIva1";
                public const string TxIva2 = "TxIva2";
                public const string TxIva3 = "TxIva3";
                public const string TxIva4 = "TxIva4";
                public const string IvaIncid0 = "IvaIncid0";
                public const string IvaIncid1 = "IvaIncid1";
                public const string IvaIncid2 = "IvaIncid2";
                public const string IvaIncid3 = "IvaIncid3";
                public const string IvaIncid4 = "IvaIncid4";
                public const string IvaValor0 = "IvaValor0";
                public const string IvaValor1 = "IvaValor1";
                public const string IvaValor2 = "IvaValor2";
                public const string IvaValor3 = "IvaValor3";
                public const string IvaValor4 = "IvaValor4";
                /// <summary>
                /// Stored under a different name from the member; Param.Descnt follows the stored
                /// name as well.
                /// </summary>
                public const string Descnt = "Desconto";
                public const string TotBruto = "TotBruto";
                public const string TotDoc = "TotDoc";
                public const string Obs = "Obs";
                public const string DigSign = "Signature";
                public const string SystemEntryDate = "SystemEntryDate";
                public const string SystemEntryTime = "SystemEntryTime";
                public const string DigSignVersion = "SignatureVersion";
                public const string HandSignImage = "SignatureImage";
                public const string Deleted = "Deleted";
                public const string MotivoReg = "MotivoReg";
            }
            /// <summary>
            /// Column positions, contiguous from 0. CreateTable lists columns in this order, and
            /// GetSqlParameters stops at the first undefined number, so a gap would leave every
            /// later slot null.
            /// </summary>
            public enum Number
            {
                AI_Doc = 0,
                AI_Terc = 1,
                DtDocum = 2,
                DtLimite = 3,
                NrArm = 4,
                TpDoc = 5,
                NrDoc = 6,
                CPag = 7,
                MExp = 8,
                MPag = 9,
                TxIva0 = 10,
                TxIva1 = 11,
                TxIva2 = 12,
                TxIva3 = 13,
                TxIva4 = 14,
                IvaIncid0 = 15,
                IvaIncid1 = 16,
                IvaIncid2 = 17,
                IvaIncid3 = 18,
                IvaIncid4 = 19,
                IvaValor0 = 20,
                IvaValor1 = 21,
                IvaValor2 = 22,
                IvaValor3 = 23,
                IvaValor4 = 24,
                Descnt = 25,
                TotBruto = 26,
                TotDoc = 27,
                Obs = 28,
                DigSign = 29,
                SystemEntryDate = 30,
                SystemEntryTime = 31,
                DigSignVersion = 32,
                HandSignImage=33,
                Deleted=34,
                /// <summary>
                /// A new column goes after this value. It also needs MAX_COLUMNS raised, a Name and
                /// a Param, cases in GetDescription and both GetSqlParameter overloads, an entry in
                /// CreateTable, and an upgrade step in UpdateTable.
                /// </summary>
                MotivoReg=35
            }
            /// <summary>
            /// Parameter names are the stored column names with an @ prefix, so command text must
            /// use these exact names for the parameters to bind.
            /// </summary>
            public struct Param
            {
                public const string AI_Doc = "@AI_Doc";
                public const string AI_Terc = "@AI_Terc";
                public const string DtDocum = "@DtDocum";
                public const string DtLimite = "@DtLimite";
                public const string NrArm = "@NrArm";
                public const string TpDoc = "@TpDoc";
                public const string NrDoc = "@NrDoc";
                public const string CPag = "@CPag";
                public const string MExp = "@MExp";
                public const string MPag = "@MPag";
                public const string TxIva0 = "@TxIva0";
                public const string TxIva1 = "@TxIva1";
                public const string TxIva2 = "@TxIva2";
                public const string TxIva3 = "@TxIva3";
                public const string TxIva4 = "@TxIva4";
                public const string IvaIncid0 = "@IvaIncid0";
                public const string IvaIncid1 = "@IvaIncid1";
                public const string IvaIncid2 = "@IvaIncid2";
                public const string IvaIncid3 = "@IvaIncid3";
                public const string IvaIncid4 = "@IvaIncid4";
                public const string IvaValor0 = "@IvaValor0";
                public const string IvaValor1 = "@IvaValor1";
                public const string IvaValor2 = "@IvaValor2";
                public const string IvaValor3 = "@IvaValor3";
                public const string IvaValor4 = "@IvaValor4";
                public const string Descnt = "@Desconto";
                public const string TotBruto = "@TotBruto";
                public const string TotDoc = "@TotDoc";
                public const string Obs = "@Obs";
                public const string DigSign = "@Signature";
                public const string SystemEntryDate = "@SystemEntryDate";
                public const string SystemEntryTime = "@SystemEntryTime";
                public const string DigSignVersion = "@SignatureVersion";
                public const string HandSignImage = "@SignatureImage";
                public const string Deleted = "@Deleted";
                public const string MotivoReg = "@MotivoReg";
            }
        }
            


            #endregion
        #region Key
        /// <summary>
        /// Names of the primary key, the two foreign keys and the six indexes made by
        /// CreateConstraint, CreateIndex and the version 1 step of UpdateTable. GetTableVersion
        /// looks indexes up by these names, so renaming one makes an existing table look older.
        /// </summary>
        public struct Key
        {
            public const string PK = "PK_TBL_DocFch";
            public const string TpDocNrDoc = "IX_TpDocNrDoc";
            public const string AI_Doc_Deleted = "IX_AI_DocDeleted";
            public const string TpDocNrDocDeleted = "IX_TpDocNrDocDeleted";
            public const string Deleted = "IX_Deleted";
            /// <summary>
            /// The member says DtDoc but the stored index name uses DtDocum.
            /// </summary>
            public const string DtDoc_Deleted = "IX_DtDocumDeleted";
            public const string AI_Terc_Deleted = "IX_AI_TercDeleted";
            public const string FK_AI_Terc = "FK_AI_Terc";
            public const string FK_TpDoc = "FK_TpDoc";
        }
        #endregion
        #region Version
        /// <summary>
        /// Schema versions: 0 is the first layout, 1 adds Deleted and its indexes, and 2 adds
        /// MotivoReg. Last must stay the highest value, because GetTableVersion counts down from it
        /// and UpdateTable loops up to it.
        /// </summary>
        public enum Version :short
        { 
            V0 = 0,
            V1 = 1,
            /// <summary>
            /// LastVersion = 2
            /// </summary>
            Last = 2
        }
        #endregion

        /// <summary>
        /// Hands the table name and column count to TableObj together with the database object.
        /// </summary>
        public DocFch(DBObj db) : base(NAME,MAX_COLUMNS,db) { }

        // As alterações de cada versão são feitas em UpdateTable; estes passos por versão não são usados.
        protected override bool CreateConstraint(int tblversion) { throw new NotSupportedException(); }
        protected override bool AddColumn(int tblversion) { throw new NotSupportedException(); }
        protected override bool CreateIndex(int tblversion) { throw new NotSupportedException(); }

        /// <summary>
        /// Adds the primary key on AI_Doc, then a foreign key from AI_Terc to TBL_Terc, then one
        /// from TpDoc to TBL_TpDoc, each only if the previous step succeeded. The referenced tables
        /// must already exist for the foreign keys to be created. Constraints made before a failure
        /// are left in place.
        /// </summary>
        protected override bool CreateConstraint()
        {
            bool rt = TableUtils.AddPK(m_db, NAME, Key.PK, new string[]{
                Column.Name.AI_Doc
            });
            if (rt)
            {
                rt = TableUtils.AddFK(m_db, NAME, Key.FK_AI_Terc, "TBL_Terc", true, true, new string[]{
                    Column.Name.AI_Terc
                });
            }
            if (rt)
            {
                rt = TableUtils.AddFK(m_db, NAME, Key.FK_TpDoc, "TBL_TpDoc", true, true, new string[]{
                    Column.Name.TpDoc
                });
            }
            // rt stays false through the remaining ifs after the first failure, so the error is
            // recorded once, here.
            if (!rt)
            {
                m_status = -10000;
                m_lastExceptionMessage = m_db.GetLastError();
            }
            return rt;
        }
        /// <summary>
        /// Creates six indexes in sequence and stops at the first failure, with the same status
        /// handling as CreateConstraint. TpDocNrDoc and TpDocNrDocDeleted are passed true as their
        /// flag and the other four false. The Deleted-suffixed indexes pair a lookup column with
        /// Deleted.
        /// </summary>
        protected override bool CreateIndex()
        {
            bool rt = TableUtils.CreateIndex(m_db, Key.TpDocNrDoc, NAME, true, new string[]{
                Column.Name.TpDoc,
                Column.Name.NrDoc
            });
            if (rt){
                rt = TableUtils.CreateIndex(m_db, Key.TpDocNrDocDeleted, NAME, true, new string[]{
                Column.Name.TpDoc,
                Column.Name.NrDoc,
                Column.Name.Deleted
            });
            }
            if (rt)
            {
                rt = TableUtils.CreateIndex(m_db, Key.AI_Doc_Deleted, NAME, false, new string[]{
                Column.Name.AI_Doc,
                Column.Name.Deleted
            });
            }
            if (rt)
            {
                rt = TableUtils.CreateIndex(m_db, Key.Deleted, NAME, false, new string[]{
                Column.Name.Deleted
            });
            }
            if (rt) {
                rt = TableUtils.CreateIndex(m_db, Key.DtDoc_Deleted, NAME, false, new string[]{
                Column.Name.DtDocum,
                Column.Name.Deleted
            });
            }
            if (rt)
            {
                rt = TableUtils.CreateIndex(m_db, Key.AI_Terc_Deleted, NAME, false, new string[]{
                Column.Name.AI_Terc,
                Column.Name.Deleted
            });
            }
            // Any index created before the failing one stays in the database.
            if (!rt)
            {
                m_status = -10000;
                m_lastExceptionMessage = m_db.GetLastError();
            }
            return rt;
        }
        public override SqlCeParameter[] GetSqlParameters()
        {
            SqlCeParameter[] parameters = new SqlCeParameter[DocFch.MAX_COLUMNS];
            Column column = new Column();
            for (int i = 0; Enum.IsDefined(typeof(Column.Number), i); i++)
            {
                parameters[i] = column.GetSqlParameter(i);
            }
            return parameters;
        }
        /// <summary>
        /// Both single-column overloads delegate to a throwaway Column and pass on its null result
        /// for unknown input.
        /// </summary>
        public override SqlCeParameter GetSqlParameter(string columnName)
        {
            return new Column().GetSqlParameter(columnName);
        }
        public override SqlCeParameter GetSqlParameter(int column) 
        {
            return new Column().GetSqlParameter(column);
        }
        #endregion
        #region IModuleTable Members
        

        /// <summary>
        /// Infers the version from the schema, checking the newest first. MotivoReg present means
        /// 2, whatever else exists. Otherwise the Deleted column and all five indexes must be
        /// present for 1, and any missing piece gives 0. For example, a table with Deleted and
        /// every index except IX_DtDocumDeleted returns 0, and UpdateTable then starts again from
        /// the version 1 step.
        /// </summary>
        public override int GetTableVersion()
        {
            bool exists = false;
            int version = (int)DocFch.Version.Last;
            //V2
            exists = TableUtils.ExistColumn(m_db, NAME, DocFch.Column.Name.MotivoReg);
            if (exists) return version;
            version--;
            //V1
            exists = TableUtils.ExistColumn(m_db, NAME, DocFch.Column.Name.Deleted);
            // Each check runs only while all earlier ones passed, so the first missing index ends
            // the chain with exists false.
            if (exists) exists = TableUtils.ExistIndex(m_db, NAME, Key.Deleted);
            if (exists) exists = TableUtils.ExistIndex(m_db, NAME, Key.AI_Doc_Deleted);
            if (exists) exists = TableUtils.ExistIndex(m_db, NAME, Key.AI_Terc_Deleted);
            if (exists) exists = TableUtils.ExistIndex(m_db, NAME, Key.DtDoc_Deleted);
            if (exists) exists = TableUtils.ExistIndex(m_db, NAME, Key.TpDocNrDocDeleted);
            if (exists) return version;


            // After the second decrement version is 0, equal to V0, so the check below returns it.
            version--;

            if (version >= (int)DocFch.Version.V0) return version;
            return (int)DocFch.Version.V0;
        }

        /// <summary>
        /// Equals the version that UpdateTable upgrades to and that CreateTable produces.
        /// </summary>
        public override int GetTableLastVersion()
        {
            return (int)DocFch.Version.Last;
        }
        /// <summary>
        /// Upgrades an existing table one version at a time, from the detected version up to Last,
        /// with lastVersion holding the success of the current step. A step moves version forward
        /// only when all its operations succeed, and the loop ends at the first failure, leaving
        /// earlier steps applied. For a version 0 table, nextVersion 1 adds Deleted and its
        /// indexes, nextVersion 2 adds MotivoReg, and version ends at 2.
        /// </summary>
        public override bool UpdateTable()
        {
            int version = GetTableVersion();

            bool lastVersion = version == (int)DocFch.Version.Last;

            // GetTableVersion starts at Last and only counts down, so this condition holds while
            // that method keeps that shape.
            System.Diagnostics.Trace.Assert(version <= (int)DocFch.Version.Last, "DocFch.UpdateTable:A versão da tabela não pode ser superior a LASTVERSION");
            
            // Returns true at once when the table is already current.
            if (lastVersion) return lastVersion;

            lastVersion = true;
            // One Column instance supplies the column text for every step.
            DocFch.Column column = new DocFch.Column();

            // nextVersion starts one above the current version, so steps already applied are
            // skipped; lastVersion != false stops the loop after a failed step.
            for (int nextVersion = version + 1; nextVersion <= (int)DocFch.Version.Last && lastVersion != false; nextVersion++)
            {
                switch (nextVersion)
                {
                    // V0 has no schema change; this case only advances version.
                    case (int)DocFch.Version.V0:
                        version = nextVersion;
                        break;
                    case (int)DocFch.Version.V1:
                        {
                            // GetDescription supplies the same text as CreateTable, so an upgraded
                            // table gets Deleted as SMALLINT NOT NULL DEFAULT '0', like a newly
                            // created one.
                            lastVersion = TableUtils.AddColumn(m_db, NAME, column.GetDescription((int)DocFch.Column.Number.Deleted));
                            if (lastVersion) lastVersion = TableUtils.CreateIndex(m_db, Key.Deleted, NAME, false, new string[]{
                            Column.Name.Deleted
                        });
                            if (lastVersion) lastVersion = TableUtils.CreateIndex(m_db, Key.AI_Doc_Deleted, NAME, false, new string[]{
                                Column.Name.AI_Doc
                            });
                            if (lastVersion) lastVersion = TableUtils.CreateIndex(m_db, Key.TpDocNrDocDeleted, NAME, true, new string[]{
                                Column.Name.TpDoc,
                                Column.Name.NrDoc
                            });
                            if (lastVersion) lastVersion = TableUtils.CreateIndex(m_db, Key.DtDoc_Deleted, NAME, false, new string[]{
                                Column.Name.DtDocum,
                                Column.Name.Deleted
                            });
                            if (lastVersion) lastVersion = TableUtils.CreateIndex(m_db, Key.AI_Terc_Deleted, NAME, false, new string[]{
                                Column.Name.AI_Terc,
                                Column.Name.Deleted
                            });
                            // version advances only after the column and all five indexes have
                            // succeeded.
                            if (lastVersion) version = nextVersion;
                            break;
                        }
                    case (int)DocFch.Version.Last:
                        {
                            // This case is keyed on Last rather than a fixed V2, so when Last is
                            // raised the MotivoReg step must move to a case of its own and the new
                            // step must take this one.
                            lastVersion = TableUtils.AddColumn(m_db, NAME, column.GetDescription((int)DocFch.Column.Number.MotivoReg));
                            if (lastVersion) version = nextVersion;
                            break;
                        }
                }
            }

            // A failed step records the database error. A run that reported success but did not
            // reach Last gets a fixed message naming the table and the target version, and the
            // result becomes false.
            if (!lastVersion)
            {
                m_status = -10000;
                m_lastExceptionMessage = m_db.GetLastError();
            }
            else
                if (lastVersion && version != (int)DocFch.Version.Last)
                {
                    lastVersion = false;
                    m_status = -10000;
                    m_lastExceptionMessage = String.Format("Erro desconhecido ao actualizar a tabela {0} para a versão {1}.", NAME, (int)DocFch.Version.Last);
                }


            return lastVersion;
        }

        /// <summary>
        /// Creates the table only when it is absent, and returns true as soon as it exists without
        /// checking its version, which is left to UpdateTable. The new table already includes
        /// Deleted and MotivoReg, so it starts at version Last. If CreateConstraint or CreateIndex
        /// then fails, the result is false but the table stays created.
        /// </summary>
        public override bool CreateTable()
        {
            //se existe
            bool rt = TableUtils.ExistTable(m_db, NAME);
            if (rt) return rt;
            //se não existe cria
            Column column = new Column();
            // Column texts are listed in Number order, so the physical column order follows the
            // enum.
            rt = TableUtils.CreateTable(m_db, NAME, new string[] {
                column.GetDescription((int)Column.Number.AI_Doc),            //AI_Doc
                column.GetDescription((int)Column.Number.AI_Terc),           //AI_Terc
                column.GetDescription((int)Column.Number.DtDocum),           //DtDocum
                column.GetDescription((int)Column.Number.DtLimite),			 //DtLimite
                column.GetDescription((int)Column.Number.NrArm),             //NrArm	
                column.GetDescription((int)Column.Number.TpDoc),             //TpDoc
                column.GetDescription((int)Column.Number.NrDoc),             //NrDoc
                column.GetDescription((int)Column.Number.CPag),              //CPag
                column.GetDescription((int)Column.Number.MExp),              //MExp
                column.GetDescription((int)Column.Number.MPag),              //MPag
                column.GetDescription((int)Column.Number.TxIva0),            //TxIva0
                column.GetDescription((int)Column.Number.TxIva1),            //TxIva1
                column.GetDescription((int)Column.Number.TxIva2),            //TxIva2
                column.GetDescription((int)Column.Number.TxIva3),            //TxIva3
                column.GetDescription((int)Column.Number.TxIva4),            //TxIva4
                column.GetDescription((int)Column.Number.IvaIncid0),         //IvaIncid0
                column.GetDescription((int)Column.Number.IvaIncid1),         //IvaIncid1
                column.GetDescription((int)Column.Number.IvaIncid2),         //IvaIncid2
                column.GetDescription((int)Column.Number.IvaIncid3),         //IvaIncid3
                column.GetDescription((int)Column.Number.IvaIncid4),         //IvaIncid4
                column.GetDescription((int)Column.Number.IvaValor0),         //IvaValor0
                column.GetDescription((int)Column.Number.IvaValor1),         //IvaValor1
                column.GetDescription((int)Column.Number.IvaValor2),         //IvaValor2
                column.GetDescription((int)Column.Number.IvaValor3),         //IvaValor3
                column.GetDescription((int)Column.Number.IvaValor4),         //IvaValor4
                column.GetDescription((int)Column.Number.Descnt),            //Desconto
                column.GetDescription((int)Column.Number.TotBruto),          //TotBruto
                column.GetDescription((int)Column.Number.TotDoc),            //TotDoc
                column.GetDescription((int)Column.Number.Obs),               //Obs
                column.GetDescription((int)Column.Number.DigSign),           //Signature
                column.GetDescription((int)Column.Number.SystemEntryDate),   //SystemEntryDate
                column.GetDescription((int)Column.Number.SystemEntryTime),   //SystemEntryTime
                column.GetDescription((int)Column.Number.DigSignVersion),	 //SignatureVersion
                column.GetDescription((int)Column.Number.HandSignImage),     //SignatureImage
                column.GetDescription((int)Column.Number.Deleted),           //Deleted
                column.GetDescription((int)Column.Number.MotivoReg),         //MotivoReg
            });
            // Only a failure of the table itself is recorded here; CreateConstraint and
            // CreateIndex set status on their own failures.
            if (!rt)
            {
                m_status = -10000;
                m_lastExceptionMessage = m_db.GetLastError();
            }
            else
            {
                // Constraints come before indexes, and each runs only if everything before it
                // succeeded.
                if (rt) rt = CreateConstraint();
                if (rt) rt = CreateIndex();
            }
            return rt;
        }
        #endregion
        #region ErrorsPT
        /// <summary>
        /// Adds no table-specific messages: every code, including the -10000 set throughout this
        /// class, goes to the base lookup.
        /// </summary>
        protected override string GetErrorPT(int code)
        {
            return base.GetErrorPT(code);
        }
        #endregion
    }
}
