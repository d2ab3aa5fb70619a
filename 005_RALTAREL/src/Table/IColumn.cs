using System;
using System.Data.Common;


namespace RALTAREL.Table
{
    /// <summary>
    /// Column contract; Position is settable so a column can be given its ordinal when it is placed
    /// in a table.
    /// </summary>
    public interface IColumn : ICloneable
    {
        /// <summary>
        /// ordinal position in table/record
        /// </summary>
        int Position { set; get; }
        /// <summary>
        /// auto_increment column
        /// </summary>
        bool AutoIncrement { get; }
        /// <summary>
        /// the column size in bytes
        /// </summary>
        int Size { get; set; }
        /// <summary>
        /// column precision, if column is decimal
        /// </summary>
        byte Precision { get; set; }
        /// <summary>
        /// column scale, if column is decimal
        /// </summary>
        byte Scale { get; set; }
        /// <summary>
        /// column name
        /// </summary>
        string Name { get; }
        /// <summary>
        /// parameter column name
        /// </summary>
        string ParamName { get; }
        /// <summary>
        /// full column definition
        /// </summary>
        string Definition { get; }
        /// <summary>
        /// Returns the DbParameter representation of the column
        /// </summary>
        T GetDbParameter<T>() where T : DbParameter, new();
    }
}
