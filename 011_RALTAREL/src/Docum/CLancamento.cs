/*
 * Keeps a document's line records (DocLanRec) in step with article stock across inserts, updates
 * and deletes. The constructor binds to a CDocumento and reads its document type once to fix
 * m_qmf: +1 for warehouse-entry types, -1 otherwise. That sign scales each stock movement in
 * Insert, Update and Delete. When the document checks its lines, Insert asks RegularizaLancamento
 * to match the new line against pending lines of the same article, possibly splitting it, and then
 * adds the regularized quantities to those source lines. Helper handles for articles, logistic
 * units, discount matrix and negotiations are reused across calls and disposed together.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using RALTAREL.DB;
using RALTAREL.Table;
using RALTAREL.Util;

namespace RALTAREL.Docum
{
	public class CLancamento : DocLan
	{
		/// <summary>
		/// Raised by RegularizaLancamento when several pending lines of the article exist and none
		/// matches exactly; handlers get the candidate list keyed by AI_Lan and a clone of the new
		/// line, and Insert then writes whatever the list holds after they return.
		/// </summary>
		public delegate void OnRegularizaLançamento(SortedList<long, DocLanRec> listaIregulares, DocLanRec record);

		/// <summary>
		/// Raised by Insert only when more than one record was written from a regularization list.
		/// </summary>
		public delegate void OnNewAutoLancAdded();

		private OnRegularizaLançamento HndOnRegularizaLançamento;

		private OnNewAutoLancAdded m_OnNewAutoLancAdded;

		/// <summary>
		/// Receives a text message when an exit movement leaves the article's stock below zero,
		/// after Insert or Update has saved the article.
		/// </summary>
		private ShowInfo m_OnNegativeStockControl;

		private CLancamentoAgr m_HndCLancamentoAgr;

		private CArtigo m_HndCArtigo;

		private CUniLogistica m_HndUnLSearch;

		private CDocumento m_HndDocumento;

		private CDocTipo m_HndDocTipo;

		private CTerceiro m_HndTerceiro;

		private MDescontos m_HndMatDesconto;

		private Negociacoes m_HndNegociacoes;

		/// <summary>
		/// Stock sign. An exit line with Qtd 3 and QtdBonus 1 moves stock by (3 + 1) × -1 = -4.
		/// </summary>
		private double m_qmf = 1.0;

		public CDocumento HndDocumento => m_HndDocumento;

		public event OnRegularizaLançamento HndOnRegularizaLancamento
		{
			// Synchronized accessors keep concurrent subscribe and unsubscribe calls from losing
			// handlers.
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				HndOnRegularizaLançamento += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				HndOnRegularizaLançamento -= value;
			}
		}

		public event OnNewAutoLancAdded HndOnNewAutoLancAdded
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				m_OnNewAutoLancAdded += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				m_OnNewAutoLancAdded -= value;
			}
		}

		public event ShowInfo HndOnNegativeStockControl
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				m_OnNegativeStockControl += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				m_OnNegativeStockControl -= value;
			}
		}

		public CLancamento(IDatabase db, CDocumento doc)
			: base(db)
		{
			// The document's type and third-party handles are taken here, and m_qmf reads the type
			// record at once, so that record must already be loaded.
			if (doc == null || doc.RecordLocal == null)
			{
				throw new ArgumentException("CLancamento.Ctor: Invalid document");
			}
			m_HndDocumento = doc;
			m_HndCArtigo = new CArtigo(m_db);
			m_HndUnLSearch = new CUniLogistica(m_db);
			m_HndMatDesconto = new MDescontos(m_db);
			m_HndNegociacoes = new Negociacoes(m_db);
			m_HndDocTipo = doc.GetHndCTipoDoc();
			m_HndTerceiro = doc.GetHndCTerceiro();
			m_qmf = (m_HndDocTipo.RecordLocal.IsDocEntradaArmazem() ? 1.0 : (-1.0));
		}

		/// <summary>
		/// Pre-fills the document key, Pendente (whether the type generates irregular lines) and
		/// MovStock from the document and its type. Returns null if the base record isn't a
		/// DocLanRec.
		/// </summary>
		public override IRecord CreateRecord()
		{
			if (!(base.CreateRecord() is DocLanRec docLanRec))
			{
				return null;
			}
			if (m_HndDocumento != null)
			{
				docLanRec.AI_Doc = m_HndDocumento.RecordLocal.AI_Doc;
				docLanRec.Pendente = m_HndDocTipo.RecordLocal.GerarLanIrregulares();
				docLanRec.MovStock = m_HndDocTipo.RecordLocal.MovStock();
			}
			// The GetPrecoValido hook is attached only for documents not imported from the server.
			if (m_HndDocumento != null && !m_HndDocumento.ImportedFromServer)
			{
				docLanRec.HndGetPrecoValido += GetPrecoValido;
			}
			return docLanRec;
		}

		public CLancamentoAgr GetHndCLancamentoAgr()
		{
			// Lazily creates the grouping handle and rebuilds it, after disposing the old one,
			// when its record belongs to another line than the current one.
			Trace.Assert(base.RecordLocal != null && base.RecordLocal.AI_Lan > 0, "CLancamento.HndCLancamentoAgr: record must not be null and must have a valid AI_Art.");
			if (m_HndCLancamentoAgr == null)
			{
				m_HndCLancamentoAgr = new CLancamentoAgr(m_db, this);
			}
			else if (m_HndCLancamentoAgr.RecordLocal != null && RecordLocal != null && m_HndCLancamentoAgr.RecordLocal.AI_Lan != RecordLocal.AI_Lan)
			{
				CloseHndCLancamentoAgr();
				m_HndCLancamentoAgr = new CLancamentoAgr(m_db, this);
			}
			return m_HndCLancamentoAgr;
		}

		public CArtigo GetHndCArtigo()
		{
			return GetHndCArtigo(internalUse: false);
		}

		/// <summary>
		/// With internalUse true, this only ensures the handle exists and leaves its record alone,
		/// so FindArt can load any article. Otherwise it asserts a current article and reloads the
		/// handle when its record differs from RecordLocal.AI_Art, returning null if that article
		/// isn't found.
		/// </summary>
		private CArtigo GetHndCArtigo(bool internalUse)
		{
			if (!internalUse)
			{
				Trace.Assert(m_record != null && base.RecordLocal.AI_Art != 0, "CLancamento.GetHndCArtigo: record must not be null and must have a valid AI_Art.");
			}
			if (m_HndCArtigo == null)
			{
				m_HndCArtigo = new CArtigo(m_db);
			}
			if (!internalUse && (m_HndCArtigo.RecordLocal == null || m_HndCArtigo.RecordLocal.AI_Art != RecordLocal.AI_Art))
			{
				m_HndCArtigo.Record = m_HndCArtigo.GetRec(RecordLocal.AI_Art);
				if (m_HndCArtigo.Record == null)
				{
					return null;
				}
			}
			return m_HndCArtigo;
		}

		public UnLRec FindUnL(string code)
		{
			// Leaves the found unit loaded as the search handle's current record; null when not
			// found.
			return m_HndUnLSearch.RecordLocal = m_HndUnLSearch.GetRec(code);
		}

		public ArtRec FindArt(string code)
		{
			GetHndCArtigo(internalUse: true);
			// Replaces whatever record the shared article handle held, so later GetHndCArtigo()
			// calls reload by AI_Art if needed.
			return m_HndCArtigo.RecordLocal = m_HndCArtigo.GetRec(code);
		}

		public ArtRec FindArt(long ai)
		{
			GetHndCArtigo(internalUse: true);
			return m_HndCArtigo.RecordLocal = m_HndCArtigo.GetRec(ai);
		}

		/// <summary>
		/// The code is tried first as a logistic unit, then as an article code. A unit match also
		/// copies the unit code and its quantity onto the new line. If neither matches, aiart stays
		/// 0 and CreateRecord(long) reports the missing article.
		/// </summary>
		public DocLanRec CreateRecord(string CodArtOrCodUnL)
		{
			long aiart = 0L;
			UnLRec unLRec = FindUnL(CodArtOrCodUnL);
			if (unLRec != null)
			{
				aiart = unLRec.AI_Art;
			}
			else
			{
				ArtRec artRec = FindArt(CodArtOrCodUnL);
				if (artRec != null)
				{
					aiart = artRec.AI_Art;
				}
			}
			if (CreateRecord(aiart) != null && unLRec != null)
			{
				RecordLocal.CodUniLogistica = unLRec.CodUnL;
				RecordLocal.QtdLogistica = unLRec.QtdL;
			}
			return m_record as DocLanRec;
		}

		public DocLanRec CreateRecord(long aiart)
		{
			// Clearing the current record first makes a missing article return null rather than
			// the previous line.
			base.RecordLocal = null;
			ArtRec artRec = FindArt(aiart);
			if (artRec != null)
			{
				base.Record = CreateRecord();
				RecordLocal.AI_Art = artRec.AI_Art;
				RecordLocal.AI_Doc = m_HndDocumento.RecordLocal.AI_Doc;
				RecordLocal.UniB = artRec.Preco;
				RecordLocal.UniL = artRec.Preco;
				RecordLocal.Descnt = 0;
				// Regularization documents default to Qtd -1, others to 1.
				RecordLocal.Qtd = (m_HndDocTipo.RecordLocal.IsDocRegularizacao() ? (-1.0) : 1.0);
				RecordLocal.QtdA = (artRec.CtrlQtdA() ? 1 : 0);
				// VAT is zeroed when the third party is exempt on the matching side: as supplier
				// for entry documents, as customer otherwise.
				if (m_qmf == 1.0)
				{
					if (m_HndTerceiro.RecordLocal.FornIsentoDeIVA())
					{
						RecordLocal.TxIVA = 0;
					}
					else
					{
						RecordLocal.TxIVA = artRec.TxIVA;
					}
				}
				else if (m_HndTerceiro.RecordLocal.ClienteIsentoDeIVA())
				{
					RecordLocal.TxIVA = 0;
				}
				else
				{
					RecordLocal.TxIVA = artRec.TxIVA;
				}
				RecordLocal.SetPrecoValido();
			}
			else if (m_status == 0)
			{
				m_status = -10000;
				m_statusMessage = "Artigo inexistente.";
			}
			return RecordLocal;
		}

		protected override void Dispose(bool disposing)
		{
			// Each Close method nulls its field after disposing, so a second call skips it.
			CloseHndCLancamentoAgr();
			CloseHndCArtigo();
			CloseHndUnLSearch();
			CloseHndMatDesconto();
			CloseHndNegociacoes();
			base.Dispose(disposing);
		}

		private void CloseHndCLancamentoAgr()
		{
			if (m_HndCLancamentoAgr != null)
			{
				m_HndCLancamentoAgr.Dispose();
				m_HndCLancamentoAgr = null;
			}
		}

		private void CloseHndCArtigo()
		{
			if (m_HndCArtigo != null)
			{
				m_HndCArtigo.Dispose();
				m_HndCArtigo = null;
			}
		}

		private void CloseHndUnLSearch()
		{
			if (m_HndUnLSearch != null)
			{
				m_HndUnLSearch.Dispose();
				m_HndUnLSearch = null;
			}
		}

		private void CloseHndMatDesconto()
		{
			if (m_HndMatDesconto != null)
			{
				m_HndMatDesconto.Dispose();
				m_HndMatDesconto = null;
			}
		}

		private void CloseHndNegociacoes()
		{
			if (m_HndNegociacoes != null)
			{
				m_HndNegociacoes.Dispose();
				m_HndNegociacoes = null;
			}
		}

		public bool HasLan()
		{
			Trace.Assert(m_record != null && base.RecordLocal.AI_Doc > 0, "CLancamento.HasLan: record must not be null and must have a valid AIDoc.");
			return HasLan(RecordLocal.AI_Doc);
		}

		public bool HasLanAgr()
		{
			Trace.Assert(m_record != null && base.RecordLocal.AI_Doc > 0, "CLancamento.HasLanAgr: record must not be null and must have a valid AIDoc.");
			return HasLanAgr(RecordLocal.AI_Lan);
		}

		/// <summary>
		/// True when some line names the current line as its TransfDe source. Delete refuses to
		/// remove a line in that case.
		/// </summary>
		public bool HasTrasfDeLancamentos()
		{
			string sql = $"SELECT TOP (1) [{"AI_Lan"}] FROM {NAME} WHERE [{"TransfDe"}]={RecordLocal.AI_Lan}";
			return m_db.ExecScalar<long>(sql, new DbParameter[0]) != 0;
		}

		public override bool Update()
		{
			bool flag = false;
			CArtigo cArtigo = GetHndCArtigo();
			// Pendente follows the open quantity only for types that generate irregular lines.
			if (m_HndDocTipo.RecordLocal.GerarLanIrregulares())
			{
				RecordLocal.Pendente = RecordLocal.HasQtdEmAberto();
			}
			else
			{
				RecordLocal.Pendente = false;
			}
			// Grouped articles, except on order documents, get Qtd, QtdBonus and QtdA recomputed
			// from their grouping rows before saving.
			if (cArtigo.RecordLocal.HasCtrlAgr() && !m_HndDocTipo.RecordLocal.IsDocEncomenda())
			{
				CalcTotais();
			}
			DocLanRec docLanRec = m_record as DocLanRec;
			// The stored version is read before base.Update so that old and new quantities can
			// both be compared afterwards.
			DocLanRec rec_ByID = GetRec_ByID(RecordLocal.AI_Lan);
			flag = base.Update();
			if (RecordLocal.MovStock && flag && rec_ByID != null)
			{
				ArtRec r = null;
				bool flag2 = false;
				// Snapshot of stock before the change, used only in the negative-stock message.
				r = (ArtRec)cArtigo.RecordLocal.Clone();
				// Stock is adjusted only when Qtd or QtdBonus changed. The old movement is removed and the new
				// one is applied. On an exit document, going from Qtd 5 to Qtd 8 with no bonus
				// moves stock by -3.
				if (docLanRec.Qtd != rec_ByID.Qtd || docLanRec.QtdBonus != rec_ByID.QtdBonus)
				{
					flag2 = true;
					cArtigo.RecordLocal.Qtd -= (rec_ByID.Qtd + rec_ByID.QtdBonus) * m_qmf;
					cArtigo.RecordLocal.Qtd += (docLanRec.Qtd + docLanRec.QtdBonus) * m_qmf;
				}
				if (flag2)
				{
					if (!cArtigo.Update())
					{
						m_status = -10000;
						m_statusMessage = cArtigo.GetLastStatusMessage();
					}
					// Only exit documents warn. The amount shown is the change in absolute moved
					// quantity: going from 5 to 8 shows 3.
					if (m_qmf == -1.0 && cArtigo.RecordLocal.Qtd < 0.0 && m_OnNegativeStockControl != null)
					{
						double arg = Math.Abs(docLanRec.Qtd + docLanRec.QtdBonus) - Math.Abs(rec_ByID.Qtd + rec_ByID.QtdBonus);
						m_OnNegativeStockControl($"Com o presente movimento {arg:0.###} o saldo disponível {r.Qtd:0.###} fica negativo {cArtigo.RecordLocal.Qtd:0.###}.");
					}
				}
			}
			return flag;
		}

		/// <summary>
		/// Three paths. With no document, or a document that doesn't check its lines, the line is
		/// written alone with TransfDe and MRegF cleared. Otherwise an empty or null regularization
		/// result also writes it alone. A non-empty result has each entry inserted in key order.
		/// Stock then moves once by the total quantity inserted.
		/// </summary>
		public override bool Insert()
		{
			bool success = false;
			int num = 0;
			double qtdMovida = 0.0;
			bool gerarLanIrregulares = false;
			if (m_HndDocumento != null)
			{
				gerarLanIrregulares = m_HndDocTipo.RecordLocal.GerarLanIrregulares();
				if (m_HndDocumento.ConferirLancamentos())
				{
					SortedList<long, DocLanRec> sortedList = RegularizaLancamento();
					if (sortedList == null || sortedList.Count == 0)
					{
						RecordLocal.TransfDe = 0L;
						RecordLocal.MRegF = 0;
						RecordLocal.Pendente = (gerarLanIrregulares ? RecordLocal.HasQtdEmAberto() : false);
						success = base.Insert();
					}
					else
					{
						DocLanRec docLanRec = null;
						// Stops at the first failed insert. num counts the written records and
						// qtdMovida sums their Qtd + QtdBonus, so stock reflects only the parts
						// actually written.
						foreach (KeyValuePair<long, DocLanRec> item in sortedList)
						{
							RecordLocal = item.Value;
							RecordLocal.Pendente = gerarLanIrregulares;
							if (!(success = base.Insert()))
							{
								break;
							}
							docLanRec = RecordLocal;
							qtdMovida += RecordLocal.Qtd + RecordLocal.QtdBonus;
							num++;
							// The source line's QtdReg and QtdAReg grow by what this entry
							// regularized.
							if (item.Value.HasTransfDe())
							{
								RecordLocal = GetRec_ByID(item.Value.TransfDe);
								if (RecordLocal != null)
								{
									RecordLocal.QtdReg += item.Value.QtdReg;
									RecordLocal.QtdAReg += item.Value.QtdAReg;
									success = base.Update();
								}
							}
							// Restores the just-inserted entry as current, because RecordLocal was
							// switched to the source line. After the loop, the last inserted entry
							// is current for the stock step below.
							RecordLocal = docLanRec;
						}
					}
				}
				else
				{
					RecordLocal.TransfDe = 0L;
					RecordLocal.MRegF = 0;
					RecordLocal.Pendente = gerarLanIrregulares;
					success = base.Insert();
				}
			}
			else
			{
				RecordLocal.TransfDe = 0L;
				RecordLocal.MRegF = 0;
				RecordLocal.Pendente = gerarLanIrregulares;
				success = base.Insert();
			}
			if (success && RecordLocal.MovStock)
			{
				CArtigo hndCArtigo = GetHndCArtigo();
				// num 0 means a single plain insert, so the moved quantity comes from the current
				// line.
				if (num == 0)
				{
					qtdMovida = RecordLocal.Qtd + RecordLocal.QtdBonus;
				}
				ArtRec artRec = null;
				if (hndCArtigo != null && hndCArtigo.Record != null)
				{
					artRec = (ArtRec)hndCArtigo.Record.Clone();
					hndCArtigo.RecordLocal.Qtd += qtdMovida * m_qmf;
					if (!hndCArtigo.Update())
					{
						m_status = -10000;
						m_statusMessage = hndCArtigo.GetLastStatusMessage();
					}
					if (m_qmf == -1.0 && hndCArtigo.RecordLocal.Qtd < 0.0 && m_OnNegativeStockControl != null)
					{
						m_OnNegativeStockControl($"Com o presente movimento {qtdMovida:0.###} o saldo disponível {artRec.Qtd:0.###} fica negativo {hndCArtigo.RecordLocal.Qtd:0.###}.");
					}
				}
			}
			if (num > 1 && m_OnNewAutoLancAdded != null)
			{
				m_OnNewAutoLancAdded();
			}
			return success;
		}

		/// <summary>
		/// NULL sums, which is what a line with no grouping rows gives, become 0. QtdA then falls
		/// back to 1 or 0 depending on whether the article controls it. Does nothing for articles
		/// without grouping control.
		/// </summary>
		private void CalcTotais()
		{
			CArtigo hndCArtigo = GetHndCArtigo();
			if (!hndCArtigo.RecordLocal.HasCtrlAgr())
			{
				return;
			}
			string sql = $"SELECT SUM([{"Qtd"}]) Qtd, SUM([{"QtdBonus"}]) QtdB, SUM([{"QtdA"}]) QtdA FROM [{"TBL_DocLanAgr"}] WHERE [{"AI_Lan"}]={RecordLocal.AI_Lan}";
			using DbDataReader dbDataReader = m_db.ExecReader(sql, new DbParameter[0]);
			if (dbDataReader.Read())
			{
				if (dbDataReader.IsDBNull(0))
				{
					RecordLocal.Qtd = 0.0;
				}
				else
				{
					RecordLocal.Qtd = dbDataReader.GetDouble(0);
				}
				if (dbDataReader.IsDBNull(1))
				{
					RecordLocal.QtdBonus = 0.0;
				}
				else
				{
					RecordLocal.QtdBonus = dbDataReader.GetDouble(1);
				}
				if (dbDataReader.IsDBNull(2))
				{
					RecordLocal.QtdA = ((!hndCArtigo.RecordLocal.CtrlQtdA()) ? 0 : 1);
				}
				else
				{
					RecordLocal.QtdA = dbDataReader.GetInt64(2);
				}
			}
			else
			{
				RecordLocal.Qtd = 0.0;
				RecordLocal.QtdBonus = 0.0;
				RecordLocal.QtdA = ((!hndCArtigo.RecordLocal.CtrlQtdA()) ? 0 : 1);
			}
		}

		/// <summary>
		/// Scans the reloaded check list for pending lines of the same article. A line whose open
		/// quantity equals the new Qtd wins at once: the result holds only a clone of the new line
		/// with QtdReg = Qtd and TransfDe pointing at that line. Otherwise each match is collected
		/// as a clone keyed by its AI_Lan.
		/// </summary>
		private SortedList<long, DocLanRec> RegularizaLancamento()
		{
			if (m_HndDocumento == null || !m_HndDocumento.ConferirLancamentos())
			{
				return null;
			}
			SortedList<long, DocLanRec> sortedList = new SortedList<long, DocLanRec>();
			m_HndDocumento.ReloadConfList();
			RecordSet confList = m_HndDocumento.ConfList;
			bool flag = confList.GetFirst();
			while (flag)
			{
				if (RecordLocal.AI_Art == ((DocLanRec)confList.Record).AI_Art && ((DocLanRec)confList.Record).Pendente)
				{
					if (RecordLocal.Qtd == ((DocLanRec)confList.Record).QtdEmAberto)
					{
						sortedList.Clear();
						RecordLocal.QtdReg = RecordLocal.Qtd;
						RecordLocal.TransfDe = ((DocLanRec)confList.Record).AI_Lan;
						sortedList.Add(((DocLanRec)confList.Record).AI_Lan, (DocLanRec)RecordLocal.Clone());
						return sortedList;
					}
					sortedList.Add(((DocLanRec)confList.Record).AI_Lan, (DocLanRec)((DocLanRec)confList.Record).Clone());
				}
				flag = confList.GetNext();
			}
			// With one candidate, a new Qtd of 0 returns null, so Insert writes the line alone. A
			// Qtd below the open quantity regularizes fully. A larger Qtd is split: with 4 open
			// and Qtd 10, the first entry gets Qtd 4, QtdReg 4 and TransfDe set to the candidate,
			// and the remainder gets Qtd 6, QtdReg 0 and TransfDe 0.
			if (sortedList.Count == 1)
			{
				if (RecordLocal.Qtd == 0.0)
				{
					sortedList = null;
				}
				else
				{
					DocLanRec docLanRec = sortedList.Values[0];
					DocLanRec docLanRec2 = null;
					if (RecordLocal.Qtd < docLanRec.QtdEmAberto)
					{
						RecordLocal.QtdReg = RecordLocal.Qtd;
					}
					else if (RecordLocal.Qtd > docLanRec.QtdEmAberto)
					{
						double val = Math.Abs(RecordLocal.Qtd - docLanRec.QtdEmAberto);
						RecordLocal.Qtd = docLanRec.QtdEmAberto;
						RecordLocal.QtdReg = docLanRec.QtdEmAberto;
						docLanRec2 = (DocLanRec)RecordLocal.Clone();
						if (m_HndDocumento != null && m_HndDocTipo.RecordLocal != null)
						{
							docLanRec2.Pendente = m_HndDocTipo.RecordLocal.GerarLanIrregulares();
						}
						docLanRec2.Qtd = val;
						docLanRec2.QtdReg = 0.0;
						docLanRec2.TransfDe = 0L;
					}
					RecordLocal.TransfDe = docLanRec.AI_Lan;
					sortedList.Clear();
					// Entries are keyed by TransfDe, so the remainder sits under key 0. With a
					// positive candidate key, the remainder sorts first and is inserted first.
					sortedList.Add(RecordLocal.TransfDe, (DocLanRec)RecordLocal.Clone());
					if (docLanRec2 != null)
					{
						sortedList.Add(docLanRec2.TransfDe, docLanRec2);
					}
				}
			}
			else if (sortedList.Count > 1 && HndOnRegularizaLançamento != null)
			{
				// The handler receives a clone, so its edits reach Insert only through the list.
				HndOnRegularizaLançamento(sortedList, (DocLanRec)RecordLocal.Clone());
			}
			return sortedList;
		}

		/// <summary>
		/// Refuses with status -9999 and returns false when another line was transferred from this
		/// one. Mode 2 keeps the row but clears MovStock; other modes delete it. A successful
		/// change then reverts the source line if it is no longer pending: mode 0 undoes the
		/// regularized quantity and mode 1 deletes it.
		/// </summary>
		public override bool Delete(int mode)
		{
			CArtigo cArtigo = GetHndCArtigo();
			bool flag = HasTrasfDeLancamentos();
			if (flag)
			{
				m_status = -9999;
				return !flag;
			}
			// Each grouping row in the key range is deleted. The first failure stops Delete and
			// copies that handle's message; totals are recomputed afterwards.
			if (cArtigo.RecordLocal.HasCtrlAgr())
			{
				flag = true;
				GetHndCLancamentoAgr();
				m_HndCLancamentoAgr.SetKeyID(RecordLocal.AI_Lan, 9223372036854775807L, RecordLocal.AI_Lan, 9223372036854775807L);
				bool flag2 = m_HndCLancamentoAgr.GetFirst();
				while (flag2)
				{
					flag = m_HndCLancamentoAgr.Delete(mode);
					if (!flag)
					{
						m_status = -10000;
						m_statusMessage = m_HndCLancamentoAgr.GetLastStatusMessage();
						return flag;
					}
					flag2 = m_HndCLancamentoAgr.GetNext();
				}
				CalcTotais();
			}
			// The clone is taken before mode 2 clears MovStock, so the stock reversal below still
			// sees the original flag and quantities.
			DocLanRec docLanRec = (DocLanRec)RecordLocal.Clone();
			if (mode == 2)
			{
				RecordLocal.MovStock = false;
				flag = base.Update();
			}
			else
			{
				flag = base.Delete(mode);
			}
			if (flag && docLanRec.TransfDe > 0)
			{
				using (DocLan docLan = new DocLan(m_db))
				{
					docLan.RecordLocal = docLan.GetRec_ByID(docLanRec.TransfDe);
					if (docLan.RecordLocal != null && !docLan.RecordLocal.Pendente)
					{
						switch (mode)
						{
						case 0:
							flag = docLan.AnularRegularizacao(docLanRec.QtdReg);
							break;
						case 1:
							docLan.Delete(0);
							break;
						}
					}
					if (!flag)
					{
						m_status = docLan.GetLastStatus();
						m_statusMessage = docLan.GetLastStatusMessage();
						return flag;
					}
				}
			}
			// Stock is reversed by the line's Qtd + QtdBonus only for articles without grouping
			// control.
			if (flag && !cArtigo.RecordLocal.HasCtrlAgr() && docLanRec.MovStock && cArtigo != null && cArtigo.RecordLocal != null)
			{
				ArtRec r = (ArtRec)cArtigo.RecordLocal.Clone();
				cArtigo.RecordLocal.Qtd -= (docLanRec.Qtd + docLanRec.QtdBonus) * m_qmf;
				if (!(flag = cArtigo.Update()))
				{
					m_status = -10000;
					m_statusMessage = cArtigo.GetLastStatusMessage();
				}
			}
			// Articles with a negative AI_Art are deleted along with the line, except in mode 2.
			if (mode != 2 && cArtigo.RecordLocal.AI_Art < 0)
			{
				cArtigo.Delete(mode);
			}
			return flag;
		}

		/// <summary>
		/// Net price is unitariobruto minus unitariobruto × the composite of the document's extra
		/// discount and the line discount. If DescComposto gives 0.1, a gross price of 10 yields 9.
		/// Entry documents use the inputs as given. The ref parameters return the discount and
		/// gross price actually chosen.
		/// </summary>
		public override double GetPrecoValido(ref double desconto, ref double unitariobruto)
		{
			double arg = Calc.DescComposto(m_HndDocumento.RecordLocal.DescntEx, desconto);
			if (m_qmf == 1.0)
			{
				return unitariobruto - unitariobruto * arg;
			}
			CArtigo hndCArtigo = GetHndCArtigo();
			// A negotiation for this third party and article applies only when its end date is 0
			// (open) or not before the document's DtLimite.
			m_HndNegociacoes.RecordLocal = m_HndNegociacoes.GetRec(m_HndTerceiro.RecordLocal.AI_Terc, hndCArtigo.RecordLocal.AI_Art);
			if (m_HndNegociacoes.RecordLocal != null)
			{
				if (m_HndNegociacoes.RecordLocal.DtEndNegcc == 0 || (m_HndNegociacoes.RecordLocal.DtEndNegcc > 0 && m_HndDocumento.RecordLocal.DtLimite <= m_HndNegociacoes.RecordLocal.DtEndNegcc))
				{
					// The negotiated discount is used only when DtDocum falls inside its discount
					// window, and the negotiated price only when DtDocum is on or after DtPVenda.
					if (m_HndNegociacoes.RecordLocal.DtBegDscnt <= m_HndDocumento.RecordLocal.DtDocum && (m_HndNegociacoes.RecordLocal.DtEndDscnt == 0 || m_HndNegociacoes.RecordLocal.DtEndDscnt >= m_HndDocumento.RecordLocal.DtDocum))
					{
						desconto = m_HndNegociacoes.RecordLocal.Dscnt;
					}
					if (m_HndDocumento.RecordLocal.DtDocum >= m_HndNegociacoes.RecordLocal.DtPVenda)
					{
						unitariobruto = m_HndNegociacoes.RecordLocal.PVenda;
					}
				}
			}
			else if (m_HndTerceiro.RecordLocal.TpCli != 0 && hndCArtigo.RecordLocal.TpArt != 0)
			{
				m_HndMatDesconto.RecordLocal = m_HndMatDesconto.GetRec(m_HndTerceiro.RecordLocal.TpCli, hndCArtigo.RecordLocal.TpArt);
				if (m_HndMatDesconto.RecordLocal != null)
				{
					if (hndCArtigo.RecordLocal.CtrlDescByValue())
					{
						unitariobruto = m_HndMatDesconto.RecordLocal.Val;
					}
					else
					{
						desconto = m_HndMatDesconto.RecordLocal.Prct;
					}
				}
			}
			// Recomputed because desconto may have changed above.
			arg = Calc.DescComposto(m_HndDocumento.RecordLocal.DescntEx, desconto);
			return unitariobruto - unitariobruto * arg;
		}
	}
}
