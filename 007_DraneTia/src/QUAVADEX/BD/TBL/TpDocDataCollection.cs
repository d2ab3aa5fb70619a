using System;
using System.Collections.ObjectModel;

namespace QUAVADEX.BD.TBL {
	/// <summary>
	/// Type Document Collection
	/// <para> Manages List of <seealso cref="QUAVADEX.BD.TBL.TpDocDataRecord" /> </para>
	/// </summary>
	public class TpDocDataCollection : QUAVADEX.BD.TBL.DataList<TpDocDataRecord> {
		/// <summary>
		/// Constructor
		/// </summary>
		public TpDocDataCollection(BD_Base db) : base("TBL_TpDoc", "PK_TBL_TpDoc") {
			// DB must be set before LoadOrd, because loading reads through it.
			DB = db;
			// The collection is filled at construction, ordered by the TpDoc column.
			LoadOrd("TpDoc");
		}
	}
}
