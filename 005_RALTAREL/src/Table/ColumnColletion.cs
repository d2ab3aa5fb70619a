using RALTAREL.Common;
using System.Data.Common;
using System.Data.SqlClient;
using System.Data.SQLite;
using System.Data.SqlServerCe;
using RALTAREL.DB;

namespace RALTAREL.Table
{
    /// <summary>
    /// Holds a list of SQL definition strings, used for index and table-constraint declarations.
    /// </summary>
    public interface IDefinition
    {
        string[] Definition { get; }
    }

    /// <summary>
    /// A Column collection interface
    /// </summary>
    public interface IColumnColletion
    {

        /// <summary>
        /// Gets the collections of columns
        /// </summary>
        IColumn[] Columns { get; }
        /// <summary>
        /// Gets the definition of the column
        /// </summary>
        string GetDefinition(int column);
        /// <summary>
        /// Gets the definition of the column
        /// </summary>
        string GetDefinition(string column_name);
        /// <summary>
        /// Gets the collections of definitions
        /// </summary>
        string[] GetDefinitions();
        /// <summary>
        /// Gets the database parameter
        /// </summary>
        DbParameter GetDbParameter(int column);
        /// <summary>
        /// Gets the database parameter
        /// </summary>
        DbParameter GetDbParameter(string column_name);
        /// <summary>
        /// Gets the database parameter collection
        /// </summary>
        DbParameter[] GetDbParameters();
        /// <summary>
        /// Return the parameter names
        /// </summary>
        string[] GetParameterNames();
        /// <summary>
        /// Return the parameter name at the index given
        /// </summary>
        string GetParameterName(int pos);
        /// <summary>
        /// Return the Column Name
        /// </summary>
        string[] GetNames();
        /// <summary>
        /// Gets the Name of the column
        /// </summary>
        string GetName(int pos);
        /// <summary>
        /// Gets the index/position of a column with a given name
        /// </summary>
        /// <param name="colname">the name of the column to find</param>
        int GetOrdinal(string colname);

        /// <summary>
        /// Gets the column with a given name
        /// </summary>
        IColumn this[string colname] { get; }
        /// <summary>
        /// Get the column at the index give
        /// </summary>
        IColumn this[int pos] { get; }
        /// <summary>
        /// Get the column index of the auto increment index
        /// </summary>
        int AutoIncIndex { get; }
        /// <summary>
        /// Get the indexes definitions of the columns declared in the collection
        /// </summary>
        IDefinition Indexes { get; }
        /// <summary>
        /// Get the table constraints definition
        /// </summary>
        IDefinition TableConstraints { get; }
        /// <summary>
        /// Get the primary key definition
        /// </summary>
        PrimaryKey PrimaryKeys { get; }
        /// <summary>
        /// Get the table name of the columns
        /// </summary>
        string TableName { get; }
    }
}
