/*
 * Manages one document header and the work that depends on its lines in TBL_DocLan: numbering on
 * insert, totals per VAT rate, cascading deletion and chained digital signing. A constructor or
 * SetCurrentDoc sets the current record and loads the document type record m_docTipoRec, which
 * later steps read and update. Handlers for lines, the type, the third party and accounts are
 * created on demand, cached in fields and disposed together in Dispose. A Conferencia assigned
 * through Conf drives a reader of pending lines, taken from one document or from the other
 * documents of one third party. Failures are reported through m_status and m_statusMessage.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Diagnostics;
using System.Globalization;
using System.Runtime.InteropServices;
using System.Text;
using RALTAREL.DB;
using RALTAREL.Table;
using RALTAREL.Util;

namespace RALTAREL.Docum
{
	public class CDocumento : DocFch
	{
		public delegate bool PagaDocumento(long serieBC);

		private CLancamento m_HndCLancamento;

		private CTerceiro m_HndCTerceiro;

		private CDocTipo m_HndCTipoDoc;

		private Conferencia m_Conferencia;

		/// <summary>
		/// Open reader of pending conference lines built by ReloadConfList; it is replaced on each
		/// reload and closed when Conf is set to null or the object is disposed.
		/// </summary>
		private RecordSet m_ConfList;

		/// <summary>
		/// Type record of the current document; SignDocument compares against and then rewrites its
		/// last number, signature and date.
		/// </summary>
		private DocTipoRec m_docTipoRec;

		private CCtaLan m_HndCCtaLan;

		private bool m_ImportedFromServer;

		private short m_MaxDiasHistorico = 0;

		private bool m_AccDailySock = false;

		public RecordSet ConfList
		{
			get
			{
				return m_ConfList;
			}
		}

		/// <summary>
		/// Native routine that takes a zero-terminated byte message and writes signature bytes,
		/// their length and a key version through the buffer and the pointers.
		/// </summary>
		[DllImport("PDASec.dll", EntryPoint = "PrepareDocument")]
		private static extern unsafe void PrepareDocument(byte[] input, byte[] signOuput, int* signSizeOut, int* keyVerOut);

		public CDocumento(long tpdoc, IDatabase db)
			: base(db)
		{
			// m_docTipoRec is still null while CreateRecord runs here, so its type copy is
			// skipped; the type is set on the next line and the type record is loaded afterwards.
			base.Record = base.CreateRecord();
			RecordLocal.DocTipo = tpdoc;
			m_docTipoRec = new DocUtil().GetTipoDocumento(tpdoc, m_db);
		}

		public CDocumento(IDatabase db, long tpdoc, long nrdoc)
			: base(db)
		{
			SetCurrentDoc(tpdoc, nrdoc);
		}

		public CDocumento(IDatabase db, long aidoc)
			: base(db)
		{
			SetCurrentDoc(aidoc);
		}

		public bool SetCurrentDoc(long aidoc)
		{
			base.Record = GetRec(aidoc);
			bool num = base.Record != null;
			if (num)
			{
				m_docTipoRec = new DocUtil().GetTipoDocumento(RecordLocal.DocTipo, m_db);
			}
			return num;
		}

		public bool SetCurrentDoc(long tpdoc, long nrdoc)
		{
			base.Record = GetRec_ByTpdoc(tpdoc, nrdoc, deleted: false);
			// The type record is loaded even when no document matched, so a false return still
			// leaves m_docTipoRec set for tpdoc.
			m_docTipoRec = new DocUtil().GetTipoDocumento(tpdoc, m_db);
			return base.Record != null;
		}

		public override IRecord CreateRecord()
		{
			DocFchRec docFchRec = base.CreateRecord() as DocFchRec;
			if (docFchRec != null && m_docTipoRec != null)
			{
				docFchRec.DocTipo = m_docTipoRec.DocTipo;
				docFchRec.MovStock = m_docTipoRec.MovStock();
			}
			return docFchRec;
		}

		public override bool Insert()
		{
			// A number of zero or below means none was given, so the next free number for the
			// document type is assigned before the row is written.
			if (RecordLocal.NrDoc <= 0)
			{
				RecordLocal.NrDoc = NextNrDoc();
			}
			return base.Insert();
		}

		public override bool Update()
		{
			return base.Update();
		}

		protected override void Dispose(bool disposing)
		{
			// Readers and cached handlers are closed before the base class disposes, so none
			// outlives the database access owned by the base.
			CloseConfList();
			CloseHndLancamento();
			CloseHndTipoDoc();
			CloseHndTerceiro();
			CloseHndCCtaLan();
			base.Dispose(disposing);
		}

		public long NextNrDoc()
		{
			return GetNextNrDoc(m_db, RecordLocal.DocTipo);
		}

		public bool HasLancamento()
		{
			string sql = $"SELECT TOP (1) [{"AI_Lan"}] FROM [{"TBL_DocLan"}] WHERE [{"AI_Doc"}]={RecordLocal.AI_Doc};";
			// TOP (1) returns the first line's AI_Lan, and a scalar of 0 counts as no lines.
			return m_db.ExecScalar<long>(sql) != 0;
		}

		public bool HasRegularizacaoForcada()
		{
			string sql = $"SELECT TOP (1) [{"AI_Lan"}] FROM [{"TBL_DocLan"}] WHERE [{"AI_Doc"}]={RecordLocal.AI_Doc} AND [{"MRegF"}]>0;";
			return m_db.ExecScalar<long>(sql) != 0;
		}

		public bool HasRegularizacaoForcadaTotal()
		{
			// Narrower than HasRegularizacaoForcada: it also requires that nothing was regularized
			// (QtdReg=0).
			string sql = $"SELECT TOP (1) [{"AI_Lan"}] FROM [{"TBL_DocLan"}] WHERE [{"AI_Doc"}]={RecordLocal.AI_Doc} AND [{"MRegF"}]>0 AND [{"QtdReg"}]=0.0;";
			return m_db.ExecScalar<long>(sql) != 0;
		}

		public bool HasLancamentoPendente()
		{
			string sql = $"SELECT TOP (1) [{"AI_Lan"}] FROM [{"TBL_DocLan"}] WHERE [{"AI_Doc"}]={RecordLocal.AI_Doc} AND [{"Pendente"}]=1;";
			return m_db.ExecScalar<long>(sql) != 0;
		}

		public int CountLancamentos()
		{
			string sql = $"SELECT COUNT({"AI_Lan"}) AS N FROM [{"TBL_DocLan"}] WHERE [{"AI_Doc"}]={RecordLocal.AI_Doc};";
			return m_db.ExecScalar<int>(sql);
		}

		public bool HasLanWithNegativeAI()
		{
			string sql = $"SELECT TOP (1) [{"AI_Art"}] FROM [{"TBL_DocLan"}] WHERE {"AI_Art"} < 0;";
			return m_db.ExecScalar<int>(sql) != 0;
		}

		public SortedList<long, DocLanRec> GetLancComRegForcada()
		{
			return GetLancComRegForcada(forcadaNaTotalidade: false);
		}

		public SortedList<long, DocLanRec> GetLancComRegForcadaTotal()
		{
			return GetLancComRegForcada(forcadaNaTotalidade: true);
		}

		/// <summary>
		/// The cheaper HasRegularizacaoForcada check runs first, so the full select runs only when
		/// some line has MRegF&gt;0. No matching rows returns null, not an empty list.
		/// </summary>
		private SortedList<long, DocLanRec> GetLancComRegForcada(bool forcadaNaTotalidade)
		{
			SortedList<long, DocLanRec> sortedList = new SortedList<long, DocLanRec>();
			string sql = null;
			if (forcadaNaTotalidade)
			{
				sql = $"SELECT * FROM [{"TBL_DocLan"}] WHERE [{"AI_Doc"}]={RecordLocal.AI_Doc} AND [{"MRegF"}]>0 AND [{"QtdReg"}]=0.0;";
			}
			else
			{
				sql = $"SELECT * FROM [{"TBL_DocLan"}] WHERE [{"AI_Doc"}]={RecordLocal.AI_Doc} AND [{"MRegF"}]>0;";
			}
			if (HasRegularizacaoForcada())
			{
				using (RecordSet recordSet = GetRecordSet(sql))
				{
					bool recFirst = recordSet.GetFirst();
					while (recFirst)
					{
						// Each row is cloned and keyed by AI_Lan.
						sortedList.Add(((DocLanRec)recordSet.Record).AI_Lan, (DocLanRec)((DocLanRec)recordSet.Record).Clone());
						recFirst = recordSet.GetNext();
					}
				}
			}
			if (sortedList.Count <= 0)
			{
				return null;
			}
			return sortedList;
		}

		public short MaxDiasHistorico
		{
			get
			{
				return m_MaxDiasHistorico;
			}
			set
			{
				m_MaxDiasHistorico = value;
			}
		}

		public bool AccDailySock
		{
			get
			{
				return m_AccDailySock;
			}
			set
			{
				m_AccDailySock = value;
			}
		}

		public void CalcTotais()
		{
			string sql = $"SELECT [{"TxIVA"}] Iva,SUM([{"Qtd"}]*[{"UniL"}]) Tl,SUM({"Qtd"}*{"UniB"}) Tb FROM [{"TBL_DocLan"}] WHERE [{"AI_Doc"}]={RecordLocal.AI_Doc} GROUP BY [{"TxIVA"}];";
			using (DbDataReader dbDataReader = m_db.ExecReader(sql))
			{
				int num = 0;
				bool flag = false;
				// All slots are reset first, so slots the reader does not reach are zero rather
				// than left over from an earlier call.
				RecordLocal.TxIva0 = 0;
				RecordLocal.TxIva1 = 0;
				RecordLocal.TxIva2 = 0;
				RecordLocal.TxIva3 = 0;
				RecordLocal.TxIva4 = 0;
				RecordLocal.IvaIncid0 = 0.0;
				RecordLocal.IvaIncid1 = 0.0;
				RecordLocal.IvaIncid2 = 0.0;
				RecordLocal.IvaIncid3 = 0.0;
				RecordLocal.IvaIncid4 = 0.0;
				RecordLocal.TotBruto = 0.0;
				num = 0;
				for (flag = dbDataReader.Read(); flag; flag = dbDataReader.Read())
				{
					if (!dbDataReader.IsDBNull(0))
					{
						switch (num)
						{
						case 0:
							RecordLocal.TxIva0 = short.Parse(dbDataReader[0].ToString());
							break;
						case 1:
							RecordLocal.TxIva1 = short.Parse(dbDataReader[0].ToString());
							break;
						case 2:
							RecordLocal.TxIva2 = short.Parse(dbDataReader[0].ToString());
							break;
						case 3:
							RecordLocal.TxIva3 = short.Parse(dbDataReader[0].ToString());
							break;
						case 4:
							RecordLocal.TxIva4 = short.Parse(dbDataReader[0].ToString());
							break;
						}
					}
					if (!dbDataReader.IsDBNull(1))
					{
						switch (num)
						{
						case 0:
							// Formatting the value in the invariant culture and parsing it back in
							// the same culture keeps the dot decimal separator whatever the
							// current culture is.
							RecordLocal.IvaIncid0 = double.Parse(Convert.ToString(dbDataReader[1], CultureInfo.InvariantCulture), CultureInfo.InvariantCulture);
							break;
						case 1:
							RecordLocal.IvaIncid1 = double.Parse(Convert.ToString(dbDataReader[1], CultureInfo.InvariantCulture), CultureInfo.InvariantCulture);
							break;
						case 2:
							RecordLocal.IvaIncid2 = double.Parse(Convert.ToString(dbDataReader[1], CultureInfo.InvariantCulture), CultureInfo.InvariantCulture);
							break;
						case 3:
							RecordLocal.IvaIncid3 = double.Parse(Convert.ToString(dbDataReader[1], CultureInfo.InvariantCulture), CultureInfo.InvariantCulture);
							break;
						case 4:
							RecordLocal.IvaIncid4 = double.Parse(Convert.ToString(dbDataReader[1], CultureInfo.InvariantCulture), CultureInfo.InvariantCulture);
							break;
						}
					}
					if (!dbDataReader.IsDBNull(2))
					{
						RecordLocal.TotBruto += double.Parse(Convert.ToString(dbDataReader[2], CultureInfo.InvariantCulture), CultureInfo.InvariantCulture);
					}
					num++;
				}
			}
		}

		/// <summary>
		/// Mode 3 limits deletion to lines with QtdReg=0; other modes take every line. Each line is
		/// deleted through a CLancamento bound to this document, using the same mode. The first
		/// failure stops the loop with that line's message and leaves the header and the remaining
		/// lines in place. When every line succeeds, the header record is deleted.
		/// </summary>
		public override bool Delete(int mode)
		{
			string sql = null;
			if (mode == 3)
			{
				sql = $"SELECT * FROM [{"TBL_DocLan"}] WHERE [{"AI_Doc"}]={RecordLocal.AI_Doc} AND [{"QtdReg"}]=0.0;";
			}
			else
			{
				sql = $"SELECT * FROM [{"TBL_DocLan"}] WHERE [{"AI_Doc"}]={RecordLocal.AI_Doc};";
			}
			using (CLancamento cLancamento = new CLancamento(m_db, this))
			{
				using (RecordSet recordSet = cLancamento.GetRecordSet(sql))
				{
					bool recFirst = recordSet.GetFirst();
					while (recFirst)
					{
						cLancamento.Record = recordSet.Record as DocLanRec;
						if (!cLancamento.Delete(mode))
						{
							m_status = -10000;
							m_statusMessage = cLancamento.GetLastStatusMessage();
							return false;
						}
						recFirst = recordSet.GetNext();
					}
				}
			}
			_ = RecordLocal.AI_Doc;
			return Delete(base.Record);
		}

		public double GetValorPagamento()
		{
			double result = 0.0;
			return result;
		}

		private void UpdateDebitoCliFor()
		{
		}

		public bool CriaPagamentoCli(long docTipoB, string Obs)
		{
			bool result = false;
			return result;
		}

		public bool IsPago()
		{
			bool result = false;
			Trace.Assert(RecordLocal != null, "CDocumento.IsPago:record must not be null.");
			return result;
		}

		public CLancamento GetHndCLancamento()
		{
			// Needs a positioned record. The cached line handler is reused and rebuilt only when
			// its record belongs to another document.
			Trace.Assert(base.Record != null && RecordLocal.AI_Doc > 0, "CDocumento.GetHndCLancamento: O cursor não está posicionado em nenhum registo.");
			if (m_HndCLancamento == null)
			{
				m_HndCLancamento = new CLancamento(m_db, this);
			}
			else if (m_HndCLancamento.RecordLocal != null && RecordLocal != null && m_HndCLancamento.RecordLocal.AI_Doc != RecordLocal.AI_Doc)
			{
				CloseHndLancamento();
				m_HndCLancamento = new CLancamento(m_db, this);
			}
			return m_HndCLancamento;
		}

		public CDocTipo GetHndCTipoDoc()
		{
			Trace.Assert(RecordLocal != null && RecordLocal.DocTipo != 0, "CDocumento.GetHndCTipoDoc: record can not be null");
			if (m_HndCTipoDoc == null)
			{
				m_HndCTipoDoc = new CDocTipo(m_db);
			}
			// The type record is read again when none is loaded or when it belongs to another
			// type. m_docTipoRec is replaced by a clone only when it already exists and differs.
			if (m_HndCTipoDoc.RecordLocal == null || (RecordLocal != null && m_HndCTipoDoc.RecordLocal.DocTipo != RecordLocal.DocTipo))
			{
				m_HndCTipoDoc.RecordLocal = m_HndCTipoDoc.GetRec(RecordLocal.DocTipo);
				if (m_HndCTipoDoc.RecordLocal != null && m_docTipoRec != null && m_docTipoRec.DocTipo != m_HndCTipoDoc.RecordLocal.DocTipo)
				{
					m_docTipoRec = (DocTipoRec)m_HndCTipoDoc.RecordLocal.Clone();
				}
			}
			return m_HndCTipoDoc;
		}

		public CTerceiro GetHndCTerceiro()
		{
			Trace.Assert(RecordLocal != null && RecordLocal.AI_Terc != 0, "CDocumento.GetHndCTerceiro: record can not be null");
			if (m_HndCTerceiro == null)
			{
				m_HndCTerceiro = new CTerceiro(m_db);
			}
			// Same cache-and-reload pattern as the type handler, keyed on AI_Terc.
			if (m_HndCTerceiro.RecordLocal == null || (RecordLocal != null && m_HndCTerceiro.RecordLocal.AI_Terc != RecordLocal.AI_Terc))
			{
				m_HndCTerceiro.Record = m_HndCTerceiro.GetRec_ByAITerc(RecordLocal.AI_Terc);
			}
			return m_HndCTerceiro;
		}

		public CCtaLan GetHndCCtaLan()
		{
			if (m_HndCCtaLan == null)
			{
				m_HndCCtaLan = new CCtaLan(m_db);
			}
			return m_HndCCtaLan;
		}

		public void SetHndCLancamento(CLancamento lan)
		{
			m_HndCLancamento = lan;
		}

		public bool ImportedFromServer
		{
			get
			{
				return m_ImportedFromServer;
			}
			set
			{
				m_ImportedFromServer = value;
			}
		}

		public Conferencia Conf
		{
			get
			{
				return m_Conferencia;
			}
			// Assigning a conference opens its pending-line reader at once; assigning null closes
			// it.
			set
			{
				m_Conferencia = value;
				if (value == null)
				{
					CloseConfList();
				}
				else
				{
					ReloadConfList();
				}
			}
		}

		/// <summary>
		/// Returns false when no conference mode applies. Otherwise it reopens the reader and reads
		/// forward until it finds a pending line.
		/// </summary>
		public bool HasLancamentoDeConferenciaPendente()
		{
			DocLanRec docLanRec = null;
			bool result = ConferirLancamentos();
			if (result)
			{
				result = false;
				ReloadConfList();
				bool flag = m_ConfList.Read();
				while (flag)
				{
					docLanRec = m_ConfList.Record as DocLanRec;
					if (docLanRec.Pendente)
					{
						result = true;
						break;
					}
					flag = m_ConfList.Read();
				}
			}
			return result;
		}

		public bool ConferirLancamentos()
		{
			// True for a conference by document; otherwise it returns the third-party test. With
			// no conference it is false.
			if (m_Conferencia != null)
			{
				if (!m_Conferencia.ConfPorDocumento())
				{
					return m_Conferencia.ConfPorTerc();
				}
				return true;
			}
			return false;
		}

		private string GetQryConferenciaLancamento()
		{
			string result = null;
			if (ConferirLancamentos())
			{
				if (m_Conferencia.ConfPorDocumento())
				{
					result = $"SELECT * FROM [{"TBL_DocLan"}] WHERE [{"Pendente"}]=1 AND [{"AI_Doc"}]={m_Conferencia.DocRec.AI_Doc};";
				}
				else if (m_Conferencia.ConfPorTerc())
				{
					// Third-party mode: pending lines of documents other than the current one,
					// whose header in the NAME table has that third party and Deleted=0.
					result = $"SELECT * FROM [{"TBL_DocLan"}] L WHERE [{"Pendente"}]=1 AND [{"AI_Doc"}]<>{RecordLocal.AI_Doc} AND \r\nEXISTS (SELECT [{"AI_Doc"}],[{"AI_Terc"}] FROM {NAME} D WHERE D.[{"AI_Doc"}]=L.[{"AI_Doc"}] AND D.[{"AI_Terc"}]={m_Conferencia.TercRec.AI_Terc} AND D.[{"Deleted"}]=0);";
				}
			}
			return result;
		}

		public void ReloadConfList()
		{
			// The previous reader is closed first, so only one stays open and a mode that no
			// longer applies leaves it null.
			CloseConfList();
			if (!ConferirLancamentos())
			{
				return;
			}
			string sql = GetQryConferenciaLancamento();
			using (DocLan docLan = new DocLan(m_db))
			{
				m_ConfList = docLan.GetRecordSet(sql);
			}
		}

		public SortedList<long, DocLanRec> GetLancamentosDeConferenciaPendentes()
		{
			DocLanRec docLanRec = null;
			// The reader must already be open, which happens when Conf was set with an active
			// mode. It is then reopened so the scan starts from a fresh query.
			if (!ConferirLancamentos() || m_ConfList == null)
			{
				return null;
			}
			SortedList<long, DocLanRec> sortedList = new SortedList<long, DocLanRec>();
			ReloadConfList();
			bool flag = m_ConfList.GetFirst();
			while (flag)
			{
				docLanRec = m_ConfList.Record as DocLanRec;
				if (docLanRec.Pendente)
				{
					sortedList.Add(docLanRec.AI_Lan, (DocLanRec)docLanRec.Clone());
				}
				flag = m_ConfList.GetNext();
			}
			if (sortedList.Count <= 0)
			{
				return null;
			}
			return sortedList;
		}

		/// <summary>
		/// Each entry is read again by AI_Lan, so lines deleted or no longer pending since the list
		/// was built are skipped. The first failure stops the loop with its message. The result is
		/// the outcome of the last attempted line, and false when the list is null or empty or
		/// every entry was skipped.
		/// </summary>
		public bool ForcarRegularizacaoLancDeConferenciaPendentes(SortedList<long, DocLanRec> list, short motivo)
		{
			bool result = false;
			if (list != null && list.Count > 0)
			{
				using (DocLan docLan = new DocLan(m_db))
				{
					DocLanRec docLanRec = null;
					foreach (KeyValuePair<long, DocLanRec> item in list)
					{
						docLanRec = docLan.GetRec_ByID(item.Value.AI_Lan);
						if (docLanRec == null || !docLanRec.Pendente)
						{
							continue;
						}
						docLan.RecordLocal = docLanRec;
						result = docLan.ForcarRegularizacao(motivo);
						if (!result)
						{
							m_status = -10000;
							m_statusMessage = docLan.GetLastStatusMessage();
							break;
						}
					}
				}
			}
			return result;
		}

		public void FinalizarDocumento()
		{
			// Refreshes m_docTipoRec for the current type before the checks below read it.
			GetHndCTipoDoc();
			// Totals are recomputed only for an unsigned document whose type has a base movement
			// code and that is not paid.
			if (!RecordLocal.HasDigitalSignature() && m_docTipoRec.HasCodigoBaseMovimento() && !IsPago())
			{
				CalcTotais();
			}
			bool flag = Update();
			if (flag && !m_docTipoRec.IsDocCertificado() && m_docTipoRec.HasCodigoBaseMovimento())
			{
				UpdateDebitoCliFor();
			}
		}

		private unsafe static string SignDocument(string Message, ref int keyVerOut)
		{
			// The message is copied into a buffer one byte longer and zero-terminated for the
			// native call. The first two output bytes are dropped, so the returned string has
			// sigSize-2 characters.
			byte[] array = new byte[201];
			byte[] array2 = new byte[Message.Length + 1];
			int sigSize = 0;
			int keyVer = 0;
			Encoding.Default.GetBytes(Message).CopyTo(array2, 0);
			array2[Message.Length] = 0;
			PrepareDocument(array2, array, &sigSize, &keyVer);
			keyVerOut = keyVer;
			return Encoding.Default.GetString(array, 2, sigSize - 2);
		}

		public bool SignDocument()
		{
			// Makes sure m_HndCTipoDoc exists and m_docTipoRec matches the document type; both are
			// used when the series record is updated at the end.
			GetHndCTipoDoc();
			Trace.Assert(RecordLocal != null && RecordLocal.AI_Doc > 0, "CDocumento.SignDocument: record must not be null.");
			if (!HasLancamento())
			{
				m_status = -9999;
				return false;
			}
			if (!m_docTipoRec.PermiteCertificacao())
			{
				m_status = -10000;
				m_statusMessage = $"A série {m_docTipoRec.DocTipoEx} não permite certificação.";
				return false;
			}
			if (!m_docTipoRec.IsDocCertificado())
			{
				m_status = -9996;
				return false;
			}
			if (RecordLocal.HasDigitalSignature())
			{
				m_status = -10000;
				m_statusMessage = "O documento já está assinado.";
				return false;
			}
			if (RecordLocal.HasCCorrente() && m_docTipoRec.PaymentRequired())
			{
				if (!RecordLocal.HasTotalDoc())
				{
					m_status = -9993;
					return false;
				}
				if (!IsPago())
				{
					m_status = -9994;
					return false;
				}
			}
			// The first number of the series has no predecessor to check; only an informational
			// message is shown when the series already holds a last signature.
			if (GetFirstNrDoc(RecordLocal.DocTipo) == RecordLocal.NrDoc)
			{
				if (m_docTipoRec.HasLasSignature())
				{
					ShowInfo("Vai ser criado o primeiro documento da serie sem assinatura anterior.");
				}
			}
			else
			{
				// Any other number needs document NrDoc-1 in the same type, signed and equal to
				// the series LastNr and LastSig. Example: signing number 12 requires number 11 to
				// be signed and LastNr to be 11.
				DocFchRec rec_ByTpdoc = GetRec_ByTpdoc(RecordLocal.DocTipo, RecordLocal.NrDoc - 1, deleted: false);
				if (rec_ByTpdoc == null)
				{
					m_status = -10000;
					m_statusMessage = "O numero de documento não é sequencial.";
					return false;
				}
				if (!rec_ByTpdoc.HasDigitalSignature())
				{
					m_status = -10000;
					m_statusMessage = "O documento anterior não está assinado.";
					return false;
				}
				if (rec_ByTpdoc.NrDoc != m_docTipoRec.LastNr)
				{
					m_status = -10000;
					m_statusMessage = "Erro desconhecido.O número do documento anterior não corresponde ao número do último documento assinado na tabela de série de documentos.";
					return false;
				}
				if (rec_ByTpdoc.DigSign != m_docTipoRec.LastSig)
				{
					m_status = -10000;
					m_statusMessage = "Erro desconhecido.A assinatura do documento anterior não corresponde a assinatura do último documento na tabela de série de documentos.";
					return false;
				}
			}
			int keyVerOut = 0;
			DateTime now = DateTime.Now;
			// The message ends with the series LastSig, which the checks above tied to the
			// previous document's signature, so each signature chains to the one before it.
			string message = SAFT_PT(RecordLocal.DtDocumEx, now, m_docTipoRec.SAFTT, Docum.Decode((uint)RecordLocal.DocTipo, (ulong)RecordLocal.NrDoc), RecordLocal.TotDoc, m_docTipoRec.LastSig);
			string text = SignDocument(message, ref keyVerOut);
			if (string.IsNullOrEmpty(text))
			{
				m_status = -10000;
				m_statusMessage = "Erro ao assinar o documento.";
				return false;
			}
			// Entry date and time come from the same now used in the message; the time is stored
			// as an HHmmss number, for example 14:05:09 becomes 140509.
			RecordLocal.SystemEntryDate = Date.ToLong(now.Year, now.Month, now.Day);
			RecordLocal.SystemEntryTime = Convert.ToInt64(now.ToString("HHmmss"));
			RecordLocal.DigSign = text;
			RecordLocal.DigSignVersion = keyVerOut;
			// The document is saved before the series record. The series then records this number,
			// signature and date as the last ones, which the next signing compares against.
			if (!Update())
			{
				return false;
			}
			m_docTipoRec.LastNr = RecordLocal.NrDoc;
			m_docTipoRec.LastSig = RecordLocal.DigSign;
			m_docTipoRec.LastDate = RecordLocal.DtDocum;
			m_HndCTipoDoc.RecordLocal = m_docTipoRec;
			if (!m_HndCTipoDoc.Update())
			{
				m_status = -10000;
				m_statusMessage = m_HndCTipoDoc.GetLastStatusMessage();
				return false;
			}
			if (RecordLocal.HasCCorrente() && !IsPago())
			{
				UpdateDebitoCliFor();
			}
			return true;
		}

		private string SAFT_PT(string DocDate, DateTime SystemEntryDate, string SAFT, string InvoiceNo, double GrossTotal, string LastHash)
		{
			StringBuilder stringBuilder = new StringBuilder();
			// The format is DocDate;entry date-time in sortable 's' form;SAFT InvoiceNo;total with
			// two decimals;previous hash. For example "2024-01-05;2024-01-05T10:30:00;FT
			// A/12;123.40;" followed by LastHash. The total uses the invariant culture, so the
			// decimal separator is always a dot.
			stringBuilder.AppendFormat(CultureInfo.InvariantCulture, "{0};{1};{2} {3};{4:0.00};", DocDate, SystemEntryDate.GetDateTimeFormats('s')[0], SAFT, InvoiceNo, GrossTotal);
			if (!string.IsNullOrEmpty(LastHash))
			{
				stringBuilder.Append(LastHash);
			}
			return stringBuilder.ToString();
		}

		public bool IsAllSigned()
		{
			return AllHaveDigitalSignature(RecordLocal.DocTipo);
		}

		public bool StockControl()
		{
			bool result = false;
			return result;
		}

		public static bool CopyDocument(long aidocSource, long aidocDest)
		{
			return false;
		}

		public static int CreateDocSaidaComStokDisponivel(long nrTercEmpresa, long TpDocSaida, short nrdiashistorico, bool accstock)
		{
			return 0;
		}

		private void CloseHndCCtaLan()
		{
			if (m_HndCCtaLan != null)
			{
				m_HndCCtaLan.Dispose();
				m_HndCCtaLan = null;
			}
		}

		/// <summary>
		/// The record set is disposed through a DbDataReader cast. The field is cleared, so closing
		/// again does nothing.
		/// </summary>
		private void CloseConfList()
		{
			if (m_ConfList != null)
			{
				((DbDataReader)(object)m_ConfList).Dispose();
				m_ConfList = null;
			}
		}

		private void CloseHndTerceiro()
		{
			if (m_HndCTerceiro != null)
			{
				m_HndCTerceiro.Dispose();
				m_HndCTerceiro = null;
			}
		}

		private void CloseHndTipoDoc()
		{
			if (m_HndCTipoDoc != null)
			{
				m_HndCTipoDoc.Dispose();
				m_HndCTipoDoc = null;
			}
		}

		private void CloseHndLancamento()
		{
			if (m_HndCLancamento != null)
			{
				m_HndCLancamento.Dispose();
				m_HndCLancamento = null;
			}
		}
	}
}
