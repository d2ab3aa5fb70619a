using System;
using System.ComponentModel;
using System.Data;
using System.Data.SqlServerCe;
using System.Diagnostics;

namespace QUAVADEX.BD.TBL {
	/// <summary>
	/// Abstract Class al each record class for a specific database (mobile) table
	/// <para>Subclasses of this one should implement custom properties and a visualization form </para>
	/// </summary>
	public abstract class DataRecord : INotifyPropertyChanged {
		/// <summary>
		/// gets whatever is the value of the primary key of this table in mobile
		/// </summary>
		public abstract Object PK_Value { get; }

		/// <summary>
		/// A record built in code starts as new and dirty, so the first UpDate call inserts it.
		/// </summary>
		private bool m_New = true;
		private bool m_Dirty = true;
		private bool m_Deleted = false;

		/// <summary>
		/// <para>Gets if this record is new, a.k.a. was not loaded from table</para>
		/// </summary>
		public bool IsNew {
			get { return m_New; }
			protected internal set {
				m_New = value;
			}
		}

		/// <summary>
		/// <para>Gets if this record marked as deleted</para>
		/// </summary>
		public bool IsDeleted {
			get { return m_Deleted; }
			protected set {
				m_Deleted = value;
			}
		}


		/// <summary>
		/// <para>Gets if this record is dirty, a.k.a. has changed</para>
		/// </summary>
		public bool IsDirty {
			get { return m_Dirty; }
			protected internal set {
				m_Dirty = value;
			}
		}

		/// <summary>
		/// Loads the record by the specified Reader
		/// </summary>
		/// <param name="rd">The reader with data "ready" to read </param>
		public void Load(IDataReader rd) {
			// The Trace assertion does not stop execution, so a null reader still fails on the
			// loop below.
			Trace.Assert(rd != null, "[DRecord.Load]IDataReader não pode ser nulo!");
			for (int x = 0; x < rd.FieldCount; x++)
				SetPropertyValue(rd.GetName(x), rd[x]);
			// Flags are reset after the values are set, because each property setter marks the
			// record dirty again.
			m_New = false;
			m_Dirty = false;
			m_Deleted = false;
		}
		/// <summary>
		/// Saves this record to an sqlUpdatableRecord
		/// </summary>
		/// <param name="ur">The sqlUpdatableRecord to save the data in this record </param>
		/// <param name="ai">The auto increment column to avoid, can be null</param>
		public void Save(SqlCeUpdatableRecord ur, String ai) {
			Trace.Assert(ur != null, "[DRecord.Save]SqlCeUpdatableRecord não pode ser nulo!");
			for (int x = 0; x < ur.FieldCount; x++) {
				// The name comparison is case-sensitive, and with a null ai no column is skipped.
				if (ur.GetName(x) == ai) continue;
				var v = GetPropertyValue(ur.GetName(x));
				// A null value leaves the field untouched, so a property set to null never clears
				// a column.
				if(v != null)
					ur[x] = v;
			}
		}

		/// <summary>
		/// Saves this record to an sqlUpdatableRecord
		/// </summary>
		/// <param name="ur">The sqlUpdatableRecord to save the data in this record </param>
		public void Save(SqlCeUpdatableRecord ur) {
			Save(ur, null);
		}

		/// <summary>
		/// Save the record to a result set, used on inserting and updating records
		/// </summary>
		/// <param name="rs">This record to save the data to </param>
		/// <param name="ai">The auto increment column to avoid, can be null</param>
		public void Save(SqlCeResultSet rs, string ai) {
			Trace.Assert(rs != null, "[DRecord.Save] SqlCeResultSet não pode ser nulo!");
			for (int x = 0; x < rs.FieldCount; x++) {
				if (rs.GetName(x) == ai) continue;
				var v = GetPropertyValue(rs.GetName(x));
				if(v != null)
					rs.SetValue(x, v);
			}
		}

		/// <summary>
		/// Save the record to a result set, used on inserting and updating records
		/// </summary>
		/// <param name="rs">This record to save the data to </param>
		public void Save(SqlCeResultSet rs) {
			Save(rs, null);
		}

		/// <summary>
		/// Sets this record as deleted, only settings the member
		/// </summary>
		public void SetDeleted() {
			// The record is no longer new or dirty, so UpDate will ignore it from now on.
			m_New = false;
			m_Dirty = false;
			m_Deleted = true;
		}

		/// <summary>
		/// Sets a value for the propertyName specified, using TypeDescriptor
		/// </summary>
		/// <param name="propertyname">Name of the Property to set the value to </param>
		/// <param name="value">The value to set to the property </param>
		public void SetPropertyValue(string propertyname, object value) {
			// Properties are looked up by exact name; an unknown name does nothing.
			var pp = TypeDescriptor.GetProperties(this)[propertyname];
			if(pp != null) {
				// Database nulls become null before setting, so a value-type property receiving
				// one depends on what SetValue does with null.
				if(value == DBNull.Value)
					value = null;
				
				pp.SetValue(this, value);
			}
		}

		/// <summary>
		/// Gets a value for the propertyName specified, using TypeDescriptor
		/// </summary>
		/// <param name="propertyname">Name of the Property to get the value from </param>
		/// <returns>Returns the value of the specified propertyName </returns>
		public object GetPropertyValue(string propertyname) {
			var pp = TypeDescriptor.GetProperties(this)[propertyname];
			return pp != null ? pp.GetValue(this) : null;
		}

		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// Raises the properyChanged event, this marks this record as changed
		/// </summary>
		/// <param name="propertyname">Name of the Property that was changed </param>
		protected void OnPropertyChanged(string propertyname) {
			// Any property change marks the record dirty, even a change that only raises
			// "DisplayInfo".
			m_Dirty = true;
			var hndPropertyChanged = PropertyChanged;
			if(hndPropertyChanged != null)
				hndPropertyChanged(this, new PropertyChangedEventArgs(propertyname));
		}

		/// <summary>
		/// Checks if the property being changed has the same value as the new one, 
		/// if not set the oldValue to the newValue, firing a OnPropertyChanged event
		/// </summary>
		/// <typeparam name="T">the type of the property</typeparam>
		/// <param name="propertyname">the name of the property, for the event</param>
		/// <param name="oldval">the old value to check and set</param>
		/// <param name="newval">the new value to check against</param>
		/// <returns>true if OnPropertyChanged was fired</returns>
		protected bool CheckProPertyChanged<T>(string propertyname, ref T oldval, ref T newval) {
			// Two nulls count as equal. For value types neither side is ever null, so only Equals
			// decides.
			if (oldval == null && newval == null) return false; // nada a fazer nulos
			// caso antigo null e novo ñ null ou antigo ñ null e novo != atualiza e "dataChanged"
			if ((oldval == null && newval != null) || !oldval.Equals(newval)) {
				// Writing through the ref parameter updates the backing field of the calling
				// property.
				oldval = newval;
				OnPropertyChanged(propertyname);
				return true;
			}
			return false;
		}
	}
}
