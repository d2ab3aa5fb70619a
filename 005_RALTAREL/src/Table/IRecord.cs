using System;
using System.Linq;
using System.Data.Common;
using System.Data;
using System.Xml.Serialization;
using System.ComponentModel;

namespace RALTAREL.Table
{
    /// <summary>
    /// A table row, exposed as an IDataRecord; records can be cloned, compared, checked for
    /// equality and watched for property changes.
    /// </summary>
    public interface IRecord : IDataRecord, ICloneable, IComparable, INotifyPropertyChanged, IEquatable<IRecord>
    {
        /// <summary>
        /// returns the table name
        /// </summary>
        string TableName { get; }
        /// <summary>
        /// Get values from the record
        /// </summary>
        void GetValues(DbParameter[] rec);
        /// <summary>
        /// Get values from the record
        /// </summary>
        object[] GetValues();
        /// <summary>
        /// Set values into the record
        /// </summary>
        void SetValues(DbParameter[] rec);
        /// <summary>
        /// Set values into the record
        /// </summary>
        void SetValues(object[] rec);
        /// <summary>
        /// Set a value to a specific index
        /// </summary>
        void SetValue(int i, object value);
        /// <summary>
        /// The auto increment index
        /// </summary>
        int AutoIncIndex { get; }
        /// <summary>
        /// The primarykey index
        /// </summary>
        int[] PrimaryKeyIndex { get; }
        /// <summary>
        /// get a byte[] value from database.
        /// </summary>
        byte[] GetBytes(int i);
        /// <summary>
        /// copy all the values from another IRecord
        /// </summary>
        /// <param name="another">the record to copy</param>
        void CopyFieldsFrom(IRecord another);
        /// <summary>
        /// Sets all record fields to default values
        /// </summary>
        void Reset();
    }
}
