using System.Diagnostics;

using RALTAREL.DB;
using RALTAREL.Table;
using RALTAREL.Common;

namespace RALTAREL.Docum
{
	/// <summary>
	/// Classe composta.
	/// Wapper on CArt record and associated tables.
	/// CArt is composed but does not instantiate the objetcs directly.
	///</summary>
	public class CArtigo : Art
	{
		#region Fields
		/// <summary>
		/// Child handles are created lazily and owned here. Dispose closes them.
		/// </summary>
		private CArtigoAgr		m_HndArtigoAgr	= null;
		private CUniLogistica	m_HndUniL			= null;
		#endregion Fields

		#region Constructor		
		public CArtigo(IDatabase db) : base(db){}
		#endregion Constructor

		#region Properties
		/// <summary>
		/// Verify if an artigo is being used (eg. on Doumento).
		/// This verification is need to manage the cascade removal
		/// from Art to related tables.
		/// </summary>
		/// <returns>True if the article is being used else false.</returns>
		public bool IsBeingUsed()
		{
			// The record must be open with AI_Art above 0, or the assertion fails.
			Trace.Assert(RecordLocal != null && RecordLocal.AI_Art > 0, "CArtigo.IsBeingUsed: record can not be null and must have a valid AI_Art.");
			
			return IsBeingUsed(RecordLocal.AI_Art);
		}

		public CArtigoAgr HndAgr
		{
			get
			{
				return m_HndArtigoAgr;
			}
			private set
			{
				m_HndArtigoAgr = value;
			}
		}

		public CUniLogistica HndUniL
		{
			get
			{
				return m_HndUniL;
			}
			private set
			{
				m_HndUniL = value;
			}
		}

		#endregion Properties

		#region Methods
		/// <summary>
		/// Obtains the reference to contruct or the contructed object.
		/// This method must be called after a Art record is opened. If not
		/// a assertion is rised.
		/// </summary>
		/// <returns>Reference to the object.</returns>
		public CArtigoAgr GetCHndCArtigoAgr()
		{
			// Only one CArtigoAgr is built per CArtigo, and later calls return the same instance
			// until it is closed.
			Trace.Assert(RecordLocal != null && RecordLocal.AI_Art > 0, "CArtigo.GetCHndCArtigoAgr: record can not be null and must have a valid AI_Art.");

			if (m_HndArtigoAgr == null)
				m_HndArtigoAgr = new CArtigoAgr(m_db, this);

			return m_HndArtigoAgr;
		}

		public CUniLogistica GetCHndCUnL()
		{
			Trace.Assert(RecordLocal != null && RecordLocal.AI_Art > 0, "CArtigo.GetCHndCUnL: record can not be null and must have a valid AI_Art.");

			if(m_HndUniL == null)
				m_HndUniL = new CUniLogistica(m_db, this);

			return m_HndUniL;
		}
		/// <summary>
		/// This class responsibility.
		/// Make sure the open handles are closed in case the 
		/// object still do not have been destroyed.
		/// </summary>
		/// <param name="disposing"></param>
		protected override void Dispose(bool disposing)
		{
			// Child handles are closed before the base closes the Art record they were built on.
			CloseHndArtigoAgr();
			CloseHndUnL();
			// Let the base close the record if open.
			base.Dispose(disposing);
		}

		/// <summary>
		/// Verifies if the artigo on the record has "UnL" 
		/// ou "Logistica" tipo de movimentos.
		/// Uses the AI_Art.
		/// </summary>
		/// <returns>True if the artigo is of the tipo UL or 
		///		Logistica else returns false.</returns>
		public bool HasUniLogistica()
		{
			// Here any nonzero AI_Art passes the assertion, while other members require it to be
			// above 0.
			Trace.Assert(RecordLocal != null && RecordLocal.AI_Art != 0, "CArtigo.HasUniLogistica: record can not be null and must have a valid AI_Art.");

			return HasUniLogistica(RecordLocal.AI_Art);
		}

		/// <summary>
		/// Verifies if the artigo on the record belongs to a grupo.
		/// </summary>
		/// <returns></returns>
		public bool HasAgr()
		{
			Trace.Assert(RecordLocal != null && RecordLocal.AI_Art != 0, "CArtigo.HasAgr:record can not be null and must have a valid AI_Art.");
			
			return HasAgr(RecordLocal.AI_Art);
		}
		#endregion Methods

		#region Private and Protected Methods
		/// <summary>
		/// Performs the CArtigo closing.
		/// </summary>
		private void CloseHndArtigoAgr()
		{
			if (m_HndArtigoAgr != null)
			{
				// The handle is set to null after Dispose, so calling Dispose again does nothing,
				// and a later Get call builds a new handle.
				m_HndArtigoAgr.Dispose();
				m_HndArtigoAgr = null;
			}
		}

		private void CloseHndUnL()
		{
			if (m_HndUniL != null)
			{
				m_HndUniL.Dispose();
				m_HndUniL = null;
			}
		}
		#endregion Protected and Private Methods
	}
}
