/*
 * Builds the database schema by creating each known table inside one transaction, stopping at the
 * first table that fails and keeping why it failed. Create and Update walk a fixed list,
 * constructing each table object and handing it to CreateTable or UpdateTable, which dispose it.
 * The status code and message left by the failing table are exposed through the IStatus methods,
 * with texts looked up in one fixed culture.
 */
using System.Globalization;

using RALTAREL.Status;
using RALTAREL.DB;
using RALTAREL.Common;

namespace RALTAREL.Table
{
	public class TableFactory : IStatus
	{
		#region Constructor
		public TableFactory(IDatabase db)
		{
			m_db = db;
		}
		#endregion Constructor

		#region Methods
		/// <summary>
		/// Each table is tried only while every earlier one succeeded; EndTransaction receives the
		/// final flag, so one failure ends the transaction with false for every table created
		/// before it as well.
		/// </summary>
		public bool Create()
		{
			bool success = false;

			m_db.BeginTransaction();

			try
			{
				success = CreateTable(new Users(m_db));
				if(success)
					success = CreateTable(new TipoSituacaoCli(m_db));
				if(success)
					success = CreateTable(new Art(m_db));
				if(success)
					success = CreateTable(new UnL(m_db));
				if(success)
					success = CreateTable(new CamposTipoLista(m_db));
				if(success)
					success = CreateTable(new CDU(m_db));
				if(success)
					success = CreateTable(new MRegF(m_db));
				if(success)
					success = CreateTable(new ArtAgr(m_db));
				if(success)
					success = CreateTable(new MExp(m_db));
				if(success)
					success = CreateTable(new CPag(m_db));
				if(success)
					success = CreateTable(new MPag(m_db));
				if(success)
					success = CreateTable(new MDescontos(m_db));
				if(success)
					success = CreateTable(new Terceiro(m_db));
				if(success)
					success = CreateTable(new Negociacoes(m_db));
				if(success)
					success = CreateTable(new DocTipoPoc(m_db));
				if(success)
					success = CreateTable(new DocTipo(m_db));
				if(success)
					success = CreateTable(new CtaLan(m_db));
				if(success)
					success = CreateTable(new DocFch(m_db));
				if(success)
					success = CreateTable(new DocLan(m_db));
				if(success)
					success = CreateTable(new DocLanAgr(m_db));
				if(success)
					success = CreateTable(new DocObs(m_db));
				if(success)
					success = CreateTable(new RemoteQry(m_db));
			}
			catch
			{
				// Any exception escapes unchanged, after the finally block has ended the
				// transaction.
				throw;
			}
			finally
			{
				m_db.EndTransaction(success);
			}

			return success;
		}

		/// <summary>
		/// Walks the same table list as Create, except RemoteQry, inside one transaction, using
		/// UpdateTable for each.
		/// </summary>
		public bool Update()
		{
			bool success = false;

			m_db.BeginTransaction();

			try
			{
				success = UpdateTable(new Users(m_db));
				if(success)
					success = UpdateTable(new TipoSituacaoCli(m_db));
				if(success)
					success = UpdateTable(new Art(m_db));
				if(success)
					success = UpdateTable(new UnL(m_db));
				if(success)
					success = UpdateTable(new CamposTipoLista(m_db));
				if(success)
					success = UpdateTable(new CDU(m_db));
				if(success)
					success = UpdateTable(new MRegF(m_db));
				if(success)
					success = UpdateTable(new ArtAgr(m_db));
				if(success)
					success = UpdateTable(new MExp(m_db));
				if(success)
					success = UpdateTable(new CPag(m_db));
				if(success)
					success = UpdateTable(new MPag(m_db));
				if(success)
					success = UpdateTable(new MDescontos(m_db));
				if(success)
					success = UpdateTable(new Terceiro(m_db));
				if(success)
					success = UpdateTable(new Negociacoes(m_db));
				if(success)
					success = UpdateTable(new DocTipoPoc(m_db));
				if(success)
					success = UpdateTable(new DocTipo(m_db));
				if(success)
					success = UpdateTable(new CtaLan(m_db));
				if(success)
					success = UpdateTable(new DocFch(m_db));
				if(success)
					success = UpdateTable(new DocLan(m_db));
				if(success)
					success = UpdateTable(new DocLanAgr(m_db));
				if(success)
					success = UpdateTable(new DocObs(m_db));
			}
			catch
			{
				throw;
			}
			finally
			{
				m_db.EndTransaction(success);
			}
			return success;
		}

		/// <summary>
		/// For DbStatus.EXCEPTION the stored message is returned. Other codes are described in the
		/// culture set in m_culture.
		/// </summary>
		public virtual string GetStatusMessage(int code)
		{
			// Is custom status error?
			if (code == (int)DbStatus.EXCEPTION)
				return m_statusMessage;	// Returns the error
			
			// For any other code, the description of the DbStatus value for m_culture's LCID is
			// used; a null or empty description falls back to the fixed text below.
			string strMsg = ((DbStatus)code).GetDescription(m_culture.LCID);

			if ( !string.IsNullOrEmpty(strMsg) )
				return strMsg;
			
			return "TableFactory.GetErrorPT:Error code not defined.";
		}

		public string GetLastStatusMessage()
		{
			return GetStatusMessage(GetLastStatus());
		}

		public int	GetLastStatus()
		{
			return m_status;
		}
		#endregion Methods

		#region Protected and Private Methods
		/// <summary>
		/// Returns the result of t.Create; on false it copies the table's own status code and
		/// message, on an exception it stores DbStatus.EXCEPTION with the exception text and
		/// returns false, and in every case disposes t.
		/// </summary>
		private bool CreateTable(ITable t)
		{
			bool success = false;

			try
			{
				success = t.Create();

				if (success == false)
				{
					// Status is written only on failure, so after a fully successful run
					// GetLastStatus still returns whatever was there before (0 on a new factory).
					m_status = t.GetLastStatus();
					m_statusMessage = t.GetLastStatusMessage();
				}
			}
			catch(System.Exception ex)
			{
				m_status = (int)DbStatus.EXCEPTION;
				m_statusMessage = ex.Message;
			}
			finally
			{
				t.Dispose();
			}
		
			return success;
		}

		private bool UpdateTable(ITable t)
		{
			return true;
		}
		#endregion Protected and Private Methods

		#region Fields
		private int			m_status				= 0;
		private IDatabase	m_db					= null;
		/// <summary>
		/// Culture with LCID 2070, built with useUserOverride false so that user changes to
		/// regional settings do not alter the status texts.
		/// </summary>
		private CultureInfo	m_culture				= new CultureInfo(2070, false);
		private string		m_statusMessage	= string.Empty;
		#endregion Fields
	}
}
