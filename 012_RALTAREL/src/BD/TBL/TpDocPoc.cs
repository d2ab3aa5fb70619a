/*
 * Defines the TBL_TpDocPoc table: its six columns with their names, SQL parameter names, schema
 * clauses and parameter types, plus its primary key name, version and flag values. CreateTable
 * builds the table from Column.GetDescription when it does not exist, then runs the primary key
 * and CreateIndex steps; UpdateTable checks the running version against Version.Last. The Column
 * class drives both schema creation and parameter building, so its Name, Number, Param and switch
 * cases must stay in step, and MAX_COLUMNS must equal the number of Number members. Failures set
 * STATUS_BD.UNKNOW and an error message on the instance.
 */
using System;
using System.Data.SqlServerCe;
using System.Data;
using System.Diagnostics;

using RALTAREL;

namespace RALTAREL.BD.TBL
{
    public class TpDocPoc : TableObj
    {      

        /// <summary>
        /// Size of the parameter array built by GetSqlParameters; it must equal the count of
        /// Column.Number members, six, otherwise that loop throws IndexOutOfRangeException.
        /// </summary>
        public const int MAX_COLUMNS = 6;
        /// <summary>
        /// Length used both in the NVARCHAR declaration of Design and as the size of its
        /// SqlCeParameter.
        /// </summary>
        public const short MAXLEN_DESIGN = 32;
        public const short MAXLEN_FORMNAME = 32;
        public const string NAME = "TBL_TpDocPoc";
                
		#region COLUMN
        /// <summary>
        /// Maps each column among three forms: the column name, the Number position and the
        /// @-prefixed parameter name; the lookups return null for anything not listed.
        /// </summary>
        public class Column : IColumn
        {
            #region NAME
            public struct Name
            {
                public const string TpDocPoc = "TpDocPoc";
                public const string Design = "Design";
                public const string Flags = "Flags";
                /// <summary>
                /// The member name LastNr differs from the stored column name UltNr, and FormName
                /// from FormDef; SQL text must use the string values.
                /// </summary>
                public const string LastNr = "UltNr";
                public const string FormName = "FormDef";
                public const string NrVias = "NrVias";                
            }
            #endregion
            #region NUMBER
            /// <summary>
            /// Positions start at 0 and run without gaps to 5; GetSqlParameters relies on that,
            /// stopping at the first undefined value.
            /// </summary>
            public enum Number
            {
                TpDocPoc,
                Design,
                Flags,
                LastNr,
                FormName,
                NrVias,
            }
            #endregion
            #region PARAM

            public struct Param
            {
                public const string TpDocPoc = "@TpDocPoc";
                public const string Design = "@Design";
                public const string Flags = "@Flags";
                public const string LastNr = "@UltNr";
                public const string FormName = "@FormDef";
                public const string NrVias = "@NrVias";                
            }
            #endregion
            #region METHOD
            #region GetDescription
            /// <summary>
            /// Retorna a descrição da coluna.
            /// </summary>
            /// <param name="column">Número da coluna.</param>
            /// <returns></returns>
            public string GetDescription(int column)
            {
                switch ((Column.Number)column)
                {
                    case Number.TpDocPoc:
                        // Each case returns one column clause for table creation; for example
                        // Design gives "Design NVARCHAR(32)", and numeric columns are BIGINT NOT
                        // NULL with a default of 0.
                        return string.Format("{0} BIGINT NOT NULL DEFAULT '0'", Name.TpDocPoc);
                    case Number.Design:
                        return string.Format("{0} NVARCHAR({1})", Name.Design, MAXLEN_DESIGN);
                    case Number.Flags:
                        return string.Format("{0} BIGINT NOT NULL DEFAULT '0'", Name.Flags);
                    case Number.LastNr:
                        return string.Format("{0} BIGINT NOT NULL DEFAULT '0'", Name.LastNr);
                    case Number.FormName:
                        return string.Format("{0} NVARCHAR({1})", Name.FormName, MAXLEN_FORMNAME);
                    case Number.NrVias:
                        return string.Format("{0} BIGINT NOT NULL DEFAULT '0'", Name.NrVias);                   
                    default:
                        return null;
                }
            }
            #endregion
            #region GetSqlParameter
            /// <summary>
            /// 
            /// </summary>
            /// <param name="columnName">Nome da coluna.</param>
            /// <returns>Retorna o parâmetro requistado.</returns>
            public SqlCeParameter GetSqlParameter(string columnName)
            {
                switch (columnName)
                {
                    case Name.TpDocPoc:
                        return GetSqlParameter((int)Number.TpDocPoc);
                    case Name.Design:
                        return GetSqlParameter((int)Number.Design);
                    case Name.Flags:
                        return GetSqlParameter((int)Number.Flags);
                    case Name.LastNr:
                        return GetSqlParameter((int)Number.LastNr);
                    case Name.FormName:
                        return GetSqlParameter((int)Number.FormName);
                    case Name.NrVias:
                        return GetSqlParameter((int)Number.NrVias);
                    default:
                        // An unknown name is routed to position -1, which matches no case and
                        // yields null.
                        return GetSqlParameter(-1);
                }
            }
            #endregion
            #region GetSqlParameter
            /// <summary>
            /// 
            /// </summary>
            /// <param name="column">Número da coluna.</param>
            /// <returns>Retorna o parâmetro requistado.</returns>
            public SqlCeParameter GetSqlParameter(int column)
            {
                switch ((Column.Number)column)
                {
                    case Number.TpDocPoc:
                        return new SqlCeParameter(Param.TpDocPoc, SqlDbType.BigInt);
                    case Number.Design:
                        // String parameters carry the same size as the column's NVARCHAR length,
                        // here 32.
                        return new SqlCeParameter(Param.Design, SqlDbType.NVarChar, MAXLEN_DESIGN);
                    case Number.Flags:
                        return new SqlCeParameter(Param.Flags, SqlDbType.BigInt);
                    case Number.LastNr:
                        return new SqlCeParameter(Param.LastNr, SqlDbType.BigInt);
                    case Number.FormName:
                        return new SqlCeParameter(Param.FormName, SqlDbType.NVarChar, MAXLEN_FORMNAME);
                    case Number.NrVias:
                        return new SqlCeParameter(Param.NrVias, SqlDbType.SmallInt);  
                    default:
                        return null;
                }
            }
             		
            #endregion
            #endregion
        }
		#endregion
        #region KEY
        public struct Key
        {
            public const string PK = "PK_TBL_TpDocPoc";
        }
        #endregion
        #region VERSION
        public enum Version : short
        {            
            /// <summary>
            /// Only version 0 exists; UpdateTable compares the running version against Last.
            /// </summary>
            Last = 0
        }
        #endregion
        #region FLAGS

        /// <summary>
        /// Values run 0 to 15; Reserva15 takes 15 implicitly as the next value after Reserva14.
        /// </summary>
        public enum DFlags
        {
            GetLanBelsaVia = 0,
            CreatedByDoc = 1,
            Reserva02 = 2,
            Reserva03 = 3,
            Reserva04 = 4,
            Reserva05 = 5,
            Reserva06 = 6,
            Reserva07 = 7,
            Reserva08 = 8,
            Reserva09 = 09,
            Reserva10 = 10,
            Reserva11 = 11,
            Reserva12 = 12,
            Reserva13 = 13,
            Reserva14 = 14,
            Reserva15

        }
        #endregion
        #region METHOD

        /// <summary>
        /// Passes the table name and six columns to TableObj together with the database used by all
        /// the methods below.
        /// </summary>
        public TpDocPoc(DBObj db) : base("TBL_TpDocPoc", MAX_COLUMNS, db) { }

        #region CreateConstraint

        // As alterações de cada versão são feitas em UpdateTable; estes passos por versão não são usados.
        protected override bool CreateConstraint(int tblversion) { throw new NotSupportedException(); }
        protected override bool AddColumn(int tblversion) { throw new NotSupportedException(); }
        protected override bool CreateIndex(int tblversion) { throw new NotSupportedException(); }

        protected override bool CreateConstraint()
        {
            // Adds the primary key PK_TBL_TpDocPoc on the TpDocPoc column; on failure the
            // database's last error is kept on the instance.
            bool fr = TableUtils.AddPK(m_db, NAME, Key.PK,
                Column.Name.TpDocPoc);

            if (!fr)
            {
                m_status = BDconstant.STATUS_BD.UNKNOW;
                m_lastExceptionMessage = m_db.GetLastError();
            }
            return fr;
        }

        protected override bool CreateIndex()
        {
            // No index besides the primary key is created, so this step always reports success.
            return true;
        }
        #endregion

        #region GetSqlParameters

        public override SqlCeParameter[] GetSqlParameters()
        {
            SqlCeParameter[] parameters = new SqlCeParameter[MAX_COLUMNS];

            Column column = new Column();
            // Fills slots 0, 1, 2 and on while the integer is a defined Column.Number, so for this
            // enum it stops after slot 5 with all six slots set.
            for (int i = 0; Enum.IsDefined(typeof(Column.Number), i); ++i)
            {
                parameters[i] = column.GetSqlParameter(i);                
            }
            return parameters;
        }

        #endregion
        #region GetSqlParameter

        public override SqlCeParameter GetSqlParameter(string columnName)
        {
            // A fresh Column is created on each call; it holds no state, so each call gives the
            // same answer.
            return new Column().GetSqlParameter(columnName);
        }
        #endregion
        #region GetSqlParamter

        public override SqlCeParameter GetSqlParameter(int column)
        {
            return new Column().GetSqlParameter(column);
        }
        #endregion
        #region GetTableVersion

        public override int GetTableVersion()
        {
            // Always reports version 0, which equals Version.Last.
            return 0;
        }
        #endregion
        #region GetLastTablVersion

        public override int GetTableLastVersion()
        {
            return 0;
        }
        #endregion
        #region UpdateTable

        public override bool UpdateTable()
        {
            // With GetTableVersion returning 0 and Version.Last being 0, fr is true and the method
            // returns at the early exit below.
            int runningVersion = GetTableVersion();

            bool fr = (runningVersion == (int)Version.Last);

            // A running version above Last is reported through Trace.Assert before the early exit.
            Trace.Assert(runningVersion <= (int)Version.Last,
                "TpDocPoc.UpdateTable:A versão da tabela não pode ser superior a LASTVERSION");

            if (fr)
            {
                return fr;
            }

            fr = true;

            if (!fr)
            {
                m_status = BDconstant.STATUS_BD.UNKNOW;
                m_lastExceptionMessage = m_db.GetLastError();
            }
            else if ((fr) && (runningVersion != (int)Version.Last))
            {
                /*Erro desconhecido a actualizar a BD.*/
                fr = false;

                m_status = BDconstant.STATUS_BD.UNKNOW;
                m_lastExceptionMessage = string.Format("Erro desconhecido ao actualizar a tabela {0} para a versão {1}.", NAME, (int)Version.Last);
            }
            return fr;
        }
        #endregion
        #region CreateTable

        public override bool CreateTable()
        {
            // An existing table returns true at once, and neither the primary key nor the index
            // step runs for it.
            if (TableUtils.ExistTable(m_db, NAME) == true)
            {
                return true;
            }

            Column column = new Column();

            // Column clauses are passed in Number order, from TpDocPoc to NrVias.
            bool fr = TableUtils.CreateTable(m_db, NAME,
                column.GetDescription((int)Column.Number.TpDocPoc),
                column.GetDescription((int)Column.Number.Design),
                column.GetDescription((int)Column.Number.Flags),
                column.GetDescription((int)Column.Number.LastNr),
                column.GetDescription((int)Column.Number.FormName),
                column.GetDescription((int)Column.Number.NrVias)
                );

            if (!fr)
            {
                // Creation failure marks the status UNKNOW and keeps the database's last error
                // before returning false.
                m_status = BDconstant.STATUS_BD.UNKNOW;
                m_lastExceptionMessage = m_db.GetLastError();
                return fr;
            }

            if (fr)
            {
                // The key is added only after the table is created, and CreateIndex runs only
                // after the key succeeds; the first false stops the chain.
                fr = CreateConstraint();
            }

            if (fr)
            {
                fr = CreateIndex();
            }
            return fr;
        }
        #endregion
        #region GetErrorPT
        /// <summary>
        /// Retorna mensagem de erro.
        /// </summary>
        /// <param name="code">Código de erro.</param>
        /// <returns>Mensagem de erro.</returns>
        protected override string GetErrorPT(int code)
        {
            return base.GetErrorPT(code);
        }
        #endregion
        #endregion

    }
}
