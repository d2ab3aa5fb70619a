using System;
using System.Data.SqlServerCe;
using System.ComponentModel;

namespace RALTAREL.BD.TBL
{
    /// <summary>
    /// Record: ITableRecord
    /// Minimum set of methods used by a TableNAME record class
    /// </summary>
    public interface ITableRecord : ICloneable, IComparable, INotifyPropertyChanged, IEquatable<ITableRecord>
    {
        string TableName
        {
            get;
        }

        int FieldCount
        {
            get;
        }

        /// <summary>
        /// Get all the values of a current TableNAME record whitin an async event OnReadXXXX
        /// </summary>
        /// <param name="rec">SqlCeUpdatableRecord</param>
        /// <returns>number of fields in the record</returns>
        int GetValues(SqlCeUpdatableRecord rec);

        /// <summary>
        /// Set the record values from a SqlCeResultSet reader within an async event OnReadXXXX
        /// </summary>
        /// <param name="rec">SqlCeUpdatableRecord</param>
        /// <returns>number of fields in the record</returns>
        int SetValues(SqlCeUpdatableRecord rec);

        /// <summary>
        /// Get all the values of a current TableNAME record
        /// </summary>
        /// <returns>values of the record fields</returns>
        object[] GetValues();

        /// <summary>
        /// Set the record values from a data reader
        /// </summary>
        /// <param name="rec">Object array</param>
        /// <returns>number of fields in the record</returns>
        int SetValues(object[] rec);

        /// <summary>
        /// Gets the Identity column ordinal in a sqlmobile row; autoinc column must be the first column
        /// </summary>
        int AutoIncIndex
        {
            get;
        }

        /// <summary>
        /// Copies field values from another record of the same concrete type.
        /// </summary>
        void Copy(object another);
    }
}
