using System;
using System.Collections;
using System.Data;
using System.Data.Common;
using System.Collections.Generic;
using System.ComponentModel;
using RALTAREL.Util;

namespace RALTAREL.Table
{
    /// <summary>
    ///    Record - class.
    ///    Description: implementation of record.
    /// </summary>
    public class Record: IRecord, IDataRecord, ICloneable, IComparable, INotifyPropertyChanged, IEquatable<IRecord>
    {
        #region [Protected] Fields
        /// <summary>
        ///    Hashtable: Map name to column
        /// </summary>
        protected Hashtable	m_column_Lookup;
        /// <summary>
        ///    IColumnColletion: The columns of the record
        /// </summary>
        protected IColumnColletion m_columns;
        /// <summary>
        ///    object[]: The values
        /// </summary>
        protected object[]	m_values;
        #endregion

        #region Construction
        /// <summary>
        ///    Constructor
        /// </summary>
        /// <param name="columns">Columns</param>
        public Record(IColumnColletion columns)
        {
            // Every record keeps one value slot per column, in the order of columns.Columns. The
            // name lookup and all index-based accessors depend on that order.
            if (columns == null)
            {
                throw new ArgumentNullException("Record.Record:Table columns can't be null.");
            }

            // An empty column set is rejected, so FieldCount is always at least one after
            // construction.
            if (columns.Columns.Length<1)
            {
                throw new ArgumentNullException("Record.Record:Table must have at least one column.");
            }

            // The column collection is held by reference, so records made with the copy
            // constructor share it.
            this.m_columns = columns;

            // Initialize values.
            m_values = new object[columns.Columns.Length];

            // Create hash-table.
            m_column_Lookup = new Hashtable();

            // Hashtable.Add throws ArgumentException on a repeated key, so column names must be
            // unique. Keys are compared case-sensitively, so "Id" and "ID" are different columns.
            // CopyFromFieldToArray runs from this base constructor, so an override executes before
            // the derived constructor body.
            for (int i = 0; i < m_columns.Columns.Length; i++)
            {
                m_column_Lookup.Add(m_columns.Columns[i].Name, m_columns.Columns[i]);
            }

            // Initialize the fileds
            CopyFromFieldToArray();
        }

        /// <summary>
        ///    Constructor
        /// </summary>
        /// <param name="rec">Record to copy</param>
        public Record(IRecord rec) : this(((Record)rec).m_columns)
        {
            // The constructor call above casts to Record, so any other IRecord implementation
            // throws InvalidCastException. This call then replaces the fresh all-null array with a
            // shallow copy of rec's values and calls CopyFromArrayToField.
            CopyFieldsFrom(rec);
        }
        #endregion

        #region [Protected] Virtual Methods
        /// <summary>
        ///    Virtual method: Called after the default constructor has initialized. 
        ///    It will initialize the value of private field from the m_values.
        /// </summary>
        protected virtual void CopyFromFieldToArray()
        {
        }

        /// <summary>
        ///    Virtual method: Called after the m_values are updated. 
        ///    It will change the update the value of private field.
        /// </summary>
        protected virtual void CopyFromArrayToField()
        {
        }

        /// <summary>
        ///    Virtual method: Called after the value of a specific field 
        ///    has been changed in m_values, so that the corresponding
        ///    private field can be updated.
        /// </summary>
        protected virtual void SetFieldValue(int i, object obj)
        {
        }
        #endregion

        #region [Public] Methods
        /// <summary>
        ///    Table name
        /// </summary>
        public string TableName
        {
            get { return m_columns.TableName; }
        }
        
        /// <summary>
        ///    Method: Return the values
        /// </summary>
        /// <param name="rec">parameters</param>
        public void GetValues(DbParameter[] rec)
        {
            if (rec==null)
            {
                throw new ArgumentNullException("Record.GetValues: rec can't be null.");
            }
            if (m_values.Length!=rec.Length)
            {
                throw new IndexOutOfRangeException("Record.GetValues: values length != rec.length.");
            }

            for (int i = 0; i < m_values.Length; i++)
            {
                // Parameter i receives column i's value, so the parameter array must be built in
                // column order.
                rec[i].Value = m_values[i];
            }
        }

        /// <summary>
        ///    Method: Return the values
        /// </summary>
        public object[] GetValues()
        {
            // This is a shallow copy. Replacing an element does not touch this record, but a
            // stored byte[] is shared.
            return (object[])m_values.Clone();
        }

        /// <summary>
        ///    Method: Change the values
        /// </summary>
        /// <param name="rec">new value</param>
        public virtual void SetValues(DbParameter[] rec)
        {
            if (rec==null)
            {
                throw new ArgumentNullException("Record.SetValues: rec can't be null.");
            }
            if (m_values.Length!=rec.Length)
            {
                throw new IndexOutOfRangeException("Record.SetValues: rec length != rec.length.");
            }

            for (int i = 0; i < rec.Length; i++)
            {
                // Values are copied as they are, with no null-to-DBNull conversion and no
                // SetFieldValue call per column. Derived fields are refreshed once by
                // CopyFromArrayToField after all slots are written.
                m_values[i] = rec[i].Value;
            }

            CopyFromArrayToField();
        }

        /// <summary>
        ///    Method: Change the values
        /// </summary>
        public virtual void SetValues(object[] rec)
        {
            if (rec == null)
            {
                throw new ArgumentNullException("Record.SetValues: rec can't be null.");
            }
            if (m_values.Length != rec.Length)
            {
                throw new IndexOutOfRangeException("Record.SetValues: rec length != rec.length.");
            }

            // CopyTo writes into the existing array, so the caller's array is not kept and later
            // changes to it do not reach the record.
            rec.CopyTo(m_values, 0);

            CopyFromArrayToField();
        }

        /// <summary>
        ///    Method: Set the value of a field.
        /// </summary>
        /// <param name="i">field index</param>
        /// <param name="value">value</param>
        public virtual void SetValue(int i, object value)
        {
            // Check the index
            CheckField(i);

            if (value==null)
            {
                // Null is stored as DBNull.Value, but SetFieldValue below receives the original
                // null, so overrides must handle both.
                m_values[i] = DBNull.Value;
            }
            else
            {
                m_values[i] = value;
            }

            // Call virtual methods to update private fields.
            SetFieldValue(i, value);
        }

        public virtual int AutoIncIndex
        {
            get { return m_columns.AutoIncIndex; }
        }
        public virtual int[] PrimaryKeyIndex
        {
            get { return m_columns.PrimaryKeys.PKeyIndex; }
        }
  
        /// <summary>
        ///    Method: Return raw data as a byte array. It is used for blob.
        /// </summary>
        /// <param name="i">field index</param>
        public byte[] GetBytes(int i)
        {
            if (IsDBNull(i))
            {
                return null;
            }

            // The cast throws InvalidCastException for values that are not byte[]. The returned
            // array is the stored instance, so writing to it changes the record.
            return (byte[])m_values[i];
        }

        /// <summary>
        ///    Method: Copy the contents from another record.
        /// </summary>
        /// <param name="another">Other Record</param>
        public virtual void CopyFieldsFrom(IRecord another)
        {
            // Both records must share the same column layout, because no length check is made. The
            // clone is shallow, so reference values such as byte[] are shared between the two
            // records.
            m_values = (object[])((Record)another).m_values.Clone();
            CopyFromArrayToField();
        }

        public virtual void Reset()
        {
            // All slots become null, which IsDBNull treats as empty, so typed getters return their
            // defaults after a reset.
            m_values = new object[m_columns.Columns.Length];
            CopyFromArrayToField();
        }

        /// <summary>
        ///    Property: Return # fields.
        /// </summary>
        public int FieldCount
        {
            get { return m_values.Length; }
        }

        /// <summary>
        ///    Method: Check the index of a filed and the internal storage 
        ///            used by the private fields
        /// </summary>
        /// <param name="i">Field Index</param>
        protected void CheckField(int i)
        {
            // Check index
            if (i < 0 || i > m_values.Length - 1)
            {
                // Valid indexes run from 0 to FieldCount - 1. The -1 that GetOrdinal returns for
                // an unknown name ends up here.
                throw new IndexOutOfRangeException("Record.CheckField: index out of bound.");
            }

            // Check data
            if (m_values == null)
            {
                throw new NullReferenceException("Record.CheckField: m_values is null.");
            }
        }
        #endregion
        
        #region IDataRecord Members

        /// <summary>
        ///    Method: Return the value of a field of type bool.
        /// </summary>
        /// <param name="i">Field Index</param>
        public bool GetBoolean(int i)
        {
            if (IsDBNull(i))
            {
                return false;
            }

            // Numbers work here: 1 gives true and 0 gives false. The strings "True" and "False"
            // are accepted in any case, but the string "1" throws FormatException.
            return Convert.ToBoolean(m_values[i], System.Globalization.CultureInfo.InvariantCulture);
        }

        /// <summary>
        ///    Method: Return the value of a field of type byte.
        /// </summary>
        /// <param name="i">Field Index</param>
        public byte GetByte(int i)
        {
            if (IsDBNull(i))
            {
                return 0;
            }

            // The value goes through ToString, so any stored type with numeric text works. A long
            // 200 gives 200, while 300 throws OverflowException and 1.5 throws FormatException.
            return byte.Parse(m_values[i].ToString());
        }

        /// <summary>
        ///    Method: Not supported.
        /// </summary>
        /// <param name="i">Field Index</param>
        /// <param name="fieldOffset">read buffer start offset</param>
        /// <param name="buffer">data buffer</param>
        /// <param name="bufferoffset">Data buffer start position</param>
        /// <param name="length">length to be read</param>
        public long GetBytes(int i, long fieldOffset, byte[] buffer, int bufferoffset, int length)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        ///    Method: Return the value of a field of type char.
        /// </summary>
        /// <param name="i">Field Index</param>
        public char GetChar(int i)
        {
            if (IsDBNull(i))
            {
                return '\0';
            }

            // Unboxing needs a stored char exactly. A one-letter string such as "A" throws
            // InvalidCastException.
            return (char)m_values[i];
        }

        /// <summary>
        ///    Method: Not supported.
        /// </summary>
        /// <param name="i">Field Index</param>
        /// <param name="fieldoffset">field offset</param>
        /// <param name="buffer">data buffer</param>
        /// <param name="bufferoffset">Data buffer start position</param>
        /// <param name="length">length to be read</param>
        public long GetChars(int i, long fieldoffset, char[] buffer, int bufferoffset, int length)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        ///    Method: Not supported.
        /// </summary>
        /// <param name="i">Field Index</param>
        public IDataReader GetData(int i)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        ///    Method: Not supported.
        /// </summary>
        /// <param name="i">Field Index</param>
        public string GetDataTypeName(int i)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        ///    Method: Not supported.
        /// </summary>
        /// <param name="i">Field Index</param>
        public DateTime GetDateTime(int i)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        ///    Method: returns a System::Decimal for the field
        /// </summary>
        /// <param name="i">Field Index</param>
        public decimal GetDecimal(int i)
        {
            if (IsDBNull(i))
            {
                return 0;
            }

            // The value is parsed from its text with the invariant culture, so a stored string
            // "12.50" gives 12.50m.
            return decimal.Parse(Convert.ToString(m_values[i], System.Globalization.CultureInfo.InvariantCulture), System.Globalization.CultureInfo.InvariantCulture);
        }

        /// <summary>
        ///    Method: returns a Double for the field
        /// </summary>
        /// <param name="i">Field Index</param>
        public double GetDouble(int i)
        {
            if (IsDBNull(i))
            {
                return 0;
            }

            return Double.Parse(Convert.ToString(m_values[i], System.Globalization.CultureInfo.InvariantCulture), System.Globalization.CultureInfo.InvariantCulture);
        }

        /// <summary>
        ///    Method: Not supported.
        /// </summary>
        /// <param name="i">Field Index</param>
        public Type GetFieldType(int i)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        ///    Method: returns a Float for the field
        /// </summary>
        /// <param name="i">Field Index</param>
        public float GetFloat(int i)
        {
            if (IsDBNull(i))
            {
                return 0;
            }

            return float.Parse(Convert.ToString(m_values[i], System.Globalization.CultureInfo.InvariantCulture), System.Globalization.CultureInfo.InvariantCulture);
        }

        /// <summary>
        ///    Method: Not supported.
        /// </summary>
        /// <param name="i">Field Index</param>
        public Guid GetGuid(int i)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        ///    Method: returns an Int16 for the field
        /// </summary>
        /// <param name="i">Field Index</param>
        public short GetInt16(int i)
        {
            if (IsDBNull(i))
            {
                return 0;
            }

            return short.Parse(m_values[i].ToString());
        }

        /// <summary>
        ///    Method: returns an Int32 for the field
        /// </summary>
        /// <param name="i">Field Index</param>
        public int GetInt32(int i)
        {
            if (IsDBNull(i))
            {
                return 0;
            }

            // A stored long 42 gives 42. A stored decimal 42.0 becomes "42.0" and throws
            // FormatException, and values above Int32.MaxValue throw OverflowException.
            return int.Parse(m_values[i].ToString());
        }

        /// <summary>
        ///    Method: returns an Int64 for the field
        /// </summary>
        /// <param name="i">Field Index</param>
        public long GetInt64(int i)
        {
            if (IsDBNull(i))
            {
                return 0;
            }

            return long.Parse(m_values[i].ToString());
        }

        /// <summary>
        ///    Method: returns the name of the field.
        /// </summary>
        /// <param name="i">Field Index</param>
        public string GetName(int i)
        {
            // The index is not checked by CheckField here, so an out-of-range index fails inside
            // the column collection.
            return m_columns[i].Name;
        }

        /// <summary>
        ///    Method: returns an Int for the index of a specific name.
        /// </summary>
        /// <param name="name">field name</param>
        public int GetOrdinal(string name)
        {
            if (!this.m_column_Lookup.Contains(name))
            {
                // Unknown names give -1 instead of throwing. The string indexer passes that on,
                // and CheckField then throws IndexOutOfRangeException.
                return -1;
            }
            else
            {
                IColumn m_col = (IColumn)this.m_column_Lookup[name];
                // The column's Position is used as the slot index, so it must equal the column's
                // index in Columns.
                return m_col.Position;
            }
        }

        /// <summary>
        ///    Method: returns an String for the field
        /// </summary>
        /// <param name="i">Field Index</param>
        public string GetString(int i)
        {
            if (IsDBNull(i))
            {
                return null;
            }

            // The cast throws InvalidCastException when the stored value is not a string.
            return (string)m_values[i];
        }

        /// <summary>
        ///    Method: Gets an Object that is the value of the field
        /// </summary>
        /// <param name="i">Field Index</param>
        public object GetValue(int i)
        {
            if (IsDBNull(i))
            {
                // Callers see both never-set slots and DBNull.Value as null.
                return null;
            }

            return m_values[i];
        }

        /// <summary>
        ///    Method: returns an Integer representing the number 
        ///            of ordinal columns that are being accessed.
        /// </summary>
        /// <param name="values">field value</param>
        public int GetValues(object[] values)
        {
            if (values==null)
            {
                throw new ArgumentNullException("Record.GetValues: values can't be null.");
            }
            if (m_values.Length!=values.Length)
            {
                // The array length must match FieldCount exactly. A shorter or longer array is
                // rejected rather than partly filled.
                throw new IndexOutOfRangeException("Record.GetValues: values length != rec.length.");
            }

            m_values.CopyTo(values, 0);

            return m_values.Length;
        }

        /// <summary>
        ///    Method: Return whether a field is null
        /// </summary>
        /// <param name="i">Field Index</param>
        public bool IsDBNull(int i)
        {
            CheckField(i);

            // A null slot means the value was never set or the record was reset. Both count as
            // database null.
            if (m_values[i]==null || m_values[i]==DBNull.Value)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        ///    Property: Return or Change the value of a field.
        /// </summary>
        public object this[string name]
        {
            get
            {
                // Get the index first.
                int idx = GetOrdinal(name);
                return GetValue(idx);
            }

            set
            {
                // Get the index first.
                int idx = GetOrdinal(name);
                SetValue(idx, value);
            }
        }

        /// <summary>
        ///    Property: Return or Change the value of a field.
        /// </summary>
        public object this[int i]
        {
            get
            {
                return GetValue(i);
            }

            set
            {
                SetValue(i, value);
            }
        }
        #endregion

        #region ICloneable Members

        /// <summary>
        ///    Method: Clone.Create a new copy of the object, and copy new
        ///            value into it.
        /// </summary>
        public virtual object Clone()
        {
            // This always builds a plain Record, even when called on a derived type, unless a
            // subclass overrides Clone.
            return new Record(this);
        }

        #endregion

        #region IComparable Members
        /// <summary>
        /// Not supported.
        /// </summary>
        public virtual int CompareTo(object obj)
        {
            throw new NotSupportedException();
        }
        #endregion 
       
        #region Event

        // Notify if the propoerty changed.
        public event PropertyChangedEventHandler PropertyChanged;
        
        /// <summary>
        ///    OnPropertyChanged.
        /// </summary>
        /// <param name="propertyname">Name of the property</param>
        /// <param name="oldval">old value</param>
        /// <param name="newval">new value</param>
        protected void OnPropertyChanged<T>(string propertyname, ref T oldval, ref T newval)
        {
            // If no listeners, just update the value
            if (PropertyChanged==null)
            {
                // Without listeners the new value is always assigned, even when it equals the old
                // one.
                oldval = newval;
                return;
            }

            // both old and new are null, return
            if (oldval == null && newval == null)
            {
                // When both are null nothing changes and no event is raised. For value types this
                // branch never applies.
                return;
            }

            // One is null and another is not null
            if ((oldval == null && newval != null) || !oldval.Equals(newval))
            {
                // This is reached when old is null and new is not, or when old.Equals(new) is
                // false, so old "A" with new null also counts as a change. The value is assigned
                // before the event so handlers read the new value.
                oldval = newval;
                PropertyChanged(this, new PropertyChangedEventArgs(propertyname));
            }
        }

        protected void OnPropertyChanged(string propertyname)
        {
            if (PropertyChanged != null)
            {
                // This raises the event without comparing values, for callers that have already
                // decided the property changed.
                PropertyChanged(this, new PropertyChangedEventArgs(propertyname));
            }
        }

        #endregion

        #region [Interface] IEquatable<IRecord> Members

        public bool Equals(IRecord other)
        {
            throw new NotSupportedException();
        }

        #endregion
    } // class Record
} // namespace
