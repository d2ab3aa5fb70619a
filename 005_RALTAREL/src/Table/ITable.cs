/*
 * Declares the contract for one database table. It covers creating, dropping and truncating the
 * table, changing its indexes and columns, and running record operations either from an IRecord or
 * from a prepared DbCommand. It also keeps named commands and reads records into IRecord or
 * RecordSet objects. Status reporting and disposal come from the inherited interfaces.
 */
using System;
using System.Data.Common;
using System.Globalization;


using RALTAREL.Status;
using RALTAREL.DB;
using RALTAREL.Common;

namespace RALTAREL.Table
{
    /// <summary>
    /// Through IRecordSet, implementers must also provide cursor navigation and the parameterless
    /// Insert, Update and Delete(int), alongside the overloads declared here.
    /// </summary>
    public interface ITable : IDisposable, IStatus, IRecordSet
    {
        string Name { get; }
        CultureInfo Culture { get; set; }

        // Creation methods
        bool Create();
        bool Drop();
        bool Truncate();

        // verifications
        bool Exist();

        //record operations
        bool Insert(IRecord record);
        bool Delete(IRecord record);
        bool Update(IRecord record);

        /// <summary>
        /// These overloads run a command the caller already prepared, for example through
        /// PrepCmdStmt, rather than building one from an IRecord.
        /// </summary>
        bool Insert(DbCommand prepared);
        bool Delete(DbCommand prepared);
        bool Update(DbCommand prepared);

        /* index methods*/
        bool AddIndex(string idxname, bool unique, ColumnSortModeEnum order, params string[] indexedcolumn);
        bool AddIndex(string stmt);
        //verify if index exists
        bool ExistIndex(string indexname);
        // delete index
        bool DeleteIndex(string idxname);

        /* Column methods*/
        //Verify if the table contains this column
        bool ExistColumn(string columnname);
        bool ExistColumn(IColumn column);
        //add column
        bool AddColumn(IColumn column);
        /// <summary>
        /// AddColum (spelled as declared) takes raw SQL column text, while AddColumn takes an
        /// IColumn.
        /// </summary>
        bool AddColum(string fullcolumndefinition);
        bool AddColum(string columnname, string columndefinition);

        /* Delete column*/
        bool DeleteColumn(string columnname);

        /* Record methods */
        //returns the autoincrement index
        int AutoIncIndex { get; }
        //returns the primary keys index
        PrimaryKey PKey { get; }

        IRecord CreateRecord();

        // Command methods
        DbCommand PrepCmdStmt(string qry, params DbParameter[] parameters);

        DbParameter[] GetDbParameters();
        DbParameter GetDbParameter(int pos);

        string GetQueryBaseSelect();

        /// <summary>
        /// Commands are stored and looked up by name; RemoveCommand returns a bool to report the
        /// result.
        /// </summary>
        DbCommand GetCommand(string cmdname);
        void AddCommand(string cmdname, DbCommand cmd);
        bool RemoveCommand(string cmdname);

        /** initialize methods **/
        IRecord GetRecord(string qry, params DbParameter[] param);
        IRecord GetRecord(DbCommand prepcmd);

        /// <summary>
        /// These return the concrete RecordSet class, not the IRecordSet interface.
        /// </summary>
        RecordSet GetRecordSet(string qry, params DbParameter[] param);
        RecordSet GetRecordSet(DbCommand prepcmd);

        int CountRecord();
    }
}
