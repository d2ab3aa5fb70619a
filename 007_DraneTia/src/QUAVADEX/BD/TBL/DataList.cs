using System;
using System.ComponentModel;
using System.Data.SqlServerCe;

namespace QUAVADEX.BD.TBL {
	/// <summary>This Class represents a data table in mobile </summary>
	/// <remarks>This Class Inherits a <seealso cref="BindingList" />, hence a data table in mobile.
	/// 	<p>To be used with <seealso cref="BD_Base" /></p>
	/// </remarks>
	public class DataList<T> : BindingList<T> where T : DataRecord, new() {
		/// <summary>
		/// gets the Table name
		/// </summary>
		public string TName {
			get;
			private set;
		}

		/// <summary>
		/// gets the auto-increment Column
		/// </summary>
		public string AI {
			get;
			private set;
		}

		/// <summary>
		/// gets the Primary Key Column
		/// </summary>
		public string PK {
			get;
			private set;
		}

		/// <summary>
		/// gets And Sets The Database relative to the table
		/// </summary>
		public BD_Base DB {
			get;
			set;
		}

		/// <summary>
		/// gets the current query of the table
		/// </summary>
		public string Qry {
			get;
			protected set;
		}

		/// <summary>
		/// Occurs when each record is loaded from <code>"Load*"</code>.
		/// <para>Setting Cancel on the event arguments keeps the record out of the collection.</para>
		/// </summary>
		public event OnLoadRecord HndOnLoadRecord;

		/// <summary>
		/// <para>This Constructor Inits a data table for use with <seealso cref="BD_Base"/> database</para>
		/// </summary>
		/// <param name="tblname">
		/// <para> the table name in db</para>
		/// <para>this will be used in the query: <seealso cref="BD_Base.ExecReader(String)"/></para>
		/// </param>
		/// <param name="pk"><para> the primary key index of the table, used to seek records in db</para>
		/// </param>
		public DataList(string tblname, string pk) {
			TName = tblname;
			PK = pk;
			AI = null;
			// Closing brackets in the table name are doubled so the name stays inside one
			// bracketed identifier; a null name yields "SELECT * FROM []".
			Qry = String.Format("SELECT * FROM [{0}]", tblname == null ? null : tblname.Replace("]", "]]"));
		}

		/// <summary>
		/// <para>This Constructor Inits a data table with an auto-increment column for use with <seealso cref="BD_Base"/> database</para>
		/// </summary>
		/// <param name="tblname"><para> the table name in db</para></param>
		/// <param name="pk"><para> the primary key index of the table, used to seek records in db</para></param>
		/// <param name="ai"><para> the auto-increment column of the table, assigned by the database</para></param>
		public DataList(string tblname, string pk, string ai) : this(tblname, pk) {
			AI = ai;
		}

		/// <summary>
		/// Loads the table using the default query <seealso cref="BD_Base.ExecReader(String)"/>
		/// </summary>
		public virtual void Load() {
			Load(Qry);
		}

		/// <summary>
		/// Loads the table with an order by the specified column, is equal to "SELECT * FROM [{0}] ORDER BY [{1}]", tblname, orderby
		/// </summary>
		/// <param name="orderby">the column to order by</param>
		public virtual void LoadOrd(string orderby) {
			// The query is kept in Qry, so a later Load() reuses this ordering. Both names double
			// their closing brackets to stay inside the bracket quoting.
			Qry = String.Format("SELECT * FROM [{0}] ORDER BY [{1}]", TName == null ? null : TName.Replace("]", "]]"), orderby == null ? null : orderby.Replace("]", "]]"));
			Load(Qry);
		}

		/// <summary>
		/// loads the table with a specific query, using <seealso cref="BD_Base.ExecReader(string)" />
		/// </summary>
		/// <param name="qry">the specific query to execute</param>
		public virtual void Load(string qry) {
			// The list is emptied before the reader is opened, so a query that throws still leaves
			// the list empty.
			Clear();
			using(var dt = DB.ExecReader(qry))
				while(dt.Read()) {
					var c = new T();
					c.Load(dt);
					// Each record gets its own event arguments, so cancelling one record never
					// carries over to the next.
					var e = new CancelEventArgs();
					// The handler is copied to a local first so that a subscriber removed between
					// the null check and the call cannot cause a null reference.
					var hndOnLoadRecord = HndOnLoadRecord;
					if (hndOnLoadRecord != null)
						hndOnLoadRecord.Invoke(c, e);
					// The record is already fully loaded when the handler sees it, so the handler
					// can decide from its values.
					if(!e.Cancel) Add(c);
				}
		}

		/// <summary>
		/// Updates this record in the db of the given table
		/// 
		/// <para>This will update the table record with pk of this one</para>
		/// <para>or insert a new one with the auto-increment if any</para>
		/// </summary>
		/// <param name="row">the current selected record</param>
		/// <returns> false if the record was not dirty or was deleted, true otherwise </returns>
		public virtual bool UpDate(T row) {
			// Records that have not changed or are marked deleted are never written, and the
			// caller gets false.
			if(!row.IsDirty || row.IsDeleted)
				return false;
			// The result set is opened on the primary key index, which is what lets Seek find rows
			// by PK_Value.
			using (var rs = DB.ExecResultSet(TName, PK, ResultSetOptions.Scrollable | ResultSetOptions.Updatable | ResultSetOptions.Sensitive)) {
				if (row.IsNew) {
					// create a new record, fill it and insert
					SqlCeUpdatableRecord ur = rs.CreateRecord();
					// The auto-increment column is skipped because the database assigns it.
					row.Save(ur, AI);
					// Staying on the inserted row is what lets the generated auto-increment value
					// be read back just after. The new and dirty flags clear only once the row is
					// in, so a refused insert leaves the record to be inserted again.
					rs.Insert(ur, DbInsertOptions.PositionOnInsertedRow);
					row.IsNew = row.IsDirty = false;
					if(!string.IsNullOrEmpty(AI)) {
						// update record with auto-increment value
						row.SetPropertyValue(AI, rs[AI]);
					}
				} else if (rs.Seek(DbSeekOptions.FirstEqual, row.PK_Value)) {
					// seek updated record and update it
					if (rs.Read()) {
						// The key column is skipped so that an update never rewrites the primary
						// key of the row it has found.
						row.Save(rs, PK);
						rs.Update();
						row.IsDirty = false;
					}
				}
			} // dispose rs
			// True is returned even when the seek or read finds no row, in which case nothing is
			// written and the record stays dirty.
			return true;
		}

		/// <summary>
		/// This hides the base RemoveAt and sends the call straight to the overridden RemoveItem
		/// below.
		/// </summary>
		public new void RemoveAt(int index) {
			RemoveItem(index);
		}

		protected override void RemoveItem(int index) {
			var rm = base[index];
			if (rm == null) return;
			// A new record has no row in the database; it is only marked deleted and is left in
			// the list.
			if (rm.IsNew) {
				rm.SetDeleted();
				return;
			}
			using (var rs = DB.ExecResultSet(TName, PK, ResultSetOptions.Scrollable | ResultSetOptions.Updatable | ResultSetOptions.Sensitive)) {
				// seek to the record and delete it.
				if (rs.Seek(DbSeekOptions.FirstEqual, rm.PK_Value) && rs.Read()) {
					rs.Delete();
					rm.SetDeleted();
				}
			}
			base.RemoveItem(index);
		}
	}
}
