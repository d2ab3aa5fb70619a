/*
 * Wraps the document header table TBL_DocFch on top of the DocBase cursor. It keeps the current
 * header record in step with its third party (DocTerc) and document series (DocTpDoc) records on
 * each move. Every Load variant rebuilds the typed record views and reopens both lookup cursors,
 * so a Load must come before navigation, Insert or Update. Saving a header triggers dependent
 * work: IVA buckets and gross totals are recomputed from the document lines (DocLan),
 * current-account entries are created or refreshed (DocCtaLan), deletes cascade to lines and
 * DocObs rows, and signing chains each document to the series' previous signature through the
 * native PrepareDocument call. Static helpers delete batches of history documents and build a
 * signed exit document from current stock. StockControl rebuilds article quantities from all live
 * documents inside one transaction.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlServerCe;
using System.Diagnostics;
using System.Globalization;
using System.Runtime.InteropServices;
using System.Text;
using QUAVADEX;
using QUAVADEX.BD.TBL;
using QUAVADEX.Ctrl;
using TI_PDA.Msg;
using QUAVADEX.Util;

namespace QUAVADEX.BD.TBL
{
	/// <summary>
	/// Holds one open cursor over document headers plus cached lookups for the row under the
	/// cursor; most instance methods read m_Record and m_TpDocRecord, so they need a positioned
	/// cursor.
	/// </summary>
	public class DocHdr : DocBase
	{
		/// <summary>
		/// Retention settings read by DeleteByHistoryDoc: ByNrDays, ByNrDocs, ByClient and the
		/// shared limit NrDaysOrNrDocs.
		/// </summary>
		private HistoryInfo m_HistoryInfo = new HistoryInfo();
		/// <summary>
		/// Typed view over the base class's new-row buffer; Create returns it for the caller to
		/// fill before Insert.
		/// </summary>
		private TBLDocHdr.Record m_NewRecord;
		/// <summary>
		/// Typed view over the updatable base record; it is the row that navigation returns and
		/// that Update, signing and totals read and write.
		/// </summary>
		private TBLDocHdr.Record m_Record;
		/// <summary>
		/// Third-party record for m_Record.AI_Terc, refreshed by ExecRecord and Insert.
		/// </summary>
		private TBLTerc.Record m_TercRecord;
		private DocTerc m_Terc;
		/// <summary>
		/// Series record for m_Record.TpDoc. It is null until a navigation, Insert or
		/// GetTpDocRecord fills it, and many methods dereference it without a check.
		/// </summary>
		internal TBLTpDoc.Record m_TpDocRecord;
		private DocTpDoc m_DocTpDoc;
		/// <summary>
		/// When true, Update skips CalcTotal so totals brought in from outside are saved unchanged.
		/// </summary>
		private bool mIsDocImportado;

		/// <summary>
		/// Native signer: input is a zero-terminated byte buffer; it writes the signature bytes
		/// into signOuput and reports their length and the key version through the two pointers.
		/// </summary>
		[DllImport("PDASec.dll", EntryPoint = "PrepareDocument")]
		private static extern unsafe void PrepareDocument(byte[] input, byte[] signOuput, int* signSizeOut, int* keyVerOut);

		public TBLTpDoc.Record TpDocRecord
		{
			get
			{
				return this.m_TpDocRecord;
			}
		}

		/// <summary>
		/// Re-reads the series for the current TpDoc and caches it in m_TpDocRecord, so TpDocRecord
		/// returns the same record afterwards.
		/// </summary>
		public TBLTpDoc.Record GetTpDocRecord()
		{
		    TBLTpDoc.Record recordEx = m_TpDocRecord = this.m_DocTpDoc.Get(new object[1]
			{
                 m_Record.TpDoc
            });
			return recordEx;
		}

		public TBLTerc.Record TercRecord
		{
			get
			{
				return this.m_TercRecord;
			}
		}

		/// <summary>
		/// Pending observation rows that UpdateDocObs inserts after a successful Update. Every Load
		/// and every First/Next/Prev/Last resets it to null, so callers must fill it after
		/// positioning and before Update.
		/// </summary>
		public List<TBLDocObs.RecordEx> LstDocObs { get; set; }

		/// <summary>
		/// Binds the base cursor to TBL_DocFch; no observations are pending at start.
		/// </summary>
		public DocHdr(BD_Base db)
			: base(db, "TBL_DocFch")
		{
			this.LstDocObs = null;
		}

		/// <summary>
		/// Load_Ex opens the index range; the typed wrappers are created afterwards so they wrap
		/// the base records it prepared, and the two lookup cursors are reopened on the same
		/// connection.
		/// </summary>
		public void Load(DocBase.TIndex idx, object[] start, object[] end)
		{
			this.LstDocObs = null;
			this.Load_Ex(idx, start, end);
			this.m_NewRecord = new TBLDocHdr.Record(this.m_NewBaseRecord);
			this.m_Record = new TBLDocHdr.Record(this.m_UpdBaseRecord);
			this.m_Terc = new DocTerc(this.m_db);
			this.m_Terc.Load(DocBase.TIndex.TBLTerc_PK_AI_Terc);
			this.m_DocTpDoc = new DocTpDoc(this.m_db);
			this.m_DocTpDoc.Load(DocBase.TIndex.TBLTpDoc_PK_TpDoc);
		}

		/// <summary>
		/// Opens the whole index without range bounds.
		/// </summary>
		public void Load(DocBase.TIndex idx)
		{
			this.Load(idx, null, null);
		}

		/// <summary>
		/// Same set-up as the index overload, but the rows come from an SQL query; updattable is
		/// passed through to the base loader.
		/// </summary>
		public override void Load(string qry, bool updattable)
		{
			this.LstDocObs = null;
			base.Load(qry, updattable);
			this.m_NewRecord = new TBLDocHdr.Record(this.m_NewBaseRecord);
			this.m_Record = new TBLDocHdr.Record(this.m_UpdBaseRecord);
			this.m_Terc = new DocTerc(this.m_db);
			this.m_Terc.Load(DocBase.TIndex.TBLTerc_PK_AI_Terc);
			this.m_DocTpDoc = new DocTpDoc(this.m_db);
			this.m_DocTpDoc.Load(DocBase.TIndex.TBLTpDoc_PK_TpDoc);
		}

		/// <summary>
		/// Query overload that uses the base class's default for updatability, followed by the same
		/// wrapper and lookup set-up.
		/// </summary>
		public override void Load(string qry)
		{
			this.LstDocObs = null;
			base.Load(qry);
			this.m_NewRecord = new TBLDocHdr.Record(this.m_NewBaseRecord);
			this.m_Record = new TBLDocHdr.Record(this.m_UpdBaseRecord);
			this.m_Terc = new DocTerc(this.m_db);
			this.m_Terc.Load(DocBase.TIndex.TBLTerc_PK_AI_Terc);
			this.m_DocTpDoc = new DocTpDoc(this.m_db);
			this.m_DocTpDoc.Load(DocBase.TIndex.TBLTpDoc_PK_TpDoc);
		}

		/// <summary>
		/// Create_Ex prepares the new-row buffer, which is exposed through m_NewRecord.
		/// </summary>
		public TBLDocHdr.Record Create()
		{
			this.Create_Ex();
			return this.m_NewRecord;
		}

		/// <summary>
		/// Converts a base cursor result into the typed header. A null result means the move found
		/// no row. Otherwise the third-party and series caches are re-read from the current AI_Terc
		/// and TpDoc so TercRecord and TpDocRecord describe the same row, and the typed view
		/// m_Record is returned rather than ur.
		/// </summary>
		private TBLDocHdr.Record ExecRecord(UpdateRecord ur)
		{
			if (ur == null)
				return null;
			this.m_TercRecord = this.m_Terc.Get(new object[1]
			{
                 m_Record.AI_Terc
            });
			this.m_TpDocRecord = this.m_DocTpDoc.Get(new object[1]
			{
                 m_Record.TpDoc
            });
			return this.m_Record;
		}

		/// <summary>
		/// Set by importers so Update keeps the totals it was given.
		/// </summary>
		public bool IsDocImportado
		{
			get
			{
				return this.mIsDocImportado;
			}
			set
			{
				this.mIsDocImportado = value;
			}
		}

		/// <summary>
		/// Positions on the row matching the key values through Get_Ex and refreshes the lookups;
		/// LstDocObs is kept, unlike in the moves below.
		/// </summary>
		public TBLDocHdr.Record Get(params object[] value)
		{
			return this.ExecRecord(this.Get_Ex(value));
		}

		/// <summary>
		/// Returns the long produced by the base Exist lookup on the given index.
		/// </summary>
		public long Exist(DocBase.TIndex idx, params object[] value)
		{
			return this.Exist<long>(idx, value);
		}

		/// <summary>
		/// Re-reads the current row and refreshes the lookups.
		/// </summary>
		public TBLDocHdr.Record Get()
		{
			return this.ExecRecord(this.Get_Ex());
		}

		/// <summary>
		/// Pending observations belong to the row being left, so they are dropped before moving.
		/// </summary>
		public TBLDocHdr.Record Next()
		{
			this.LstDocObs = null;
			return this.ExecRecord(this.Next_Ex());
		}

		public TBLDocHdr.Record First()
		{
			this.LstDocObs = null;
			return this.ExecRecord(this.First_Ex());
		}

		public TBLDocHdr.Record Prev()
		{
			this.LstDocObs = null;
			return this.ExecRecord(this.Prev_Ex());
		}

		public TBLDocHdr.Record Last()
		{
			this.LstDocObs = null;
			return this.ExecRecord(this.Last_Ex());
		}

		/// <summary>
		/// Insert_Ex stores the new row. On success the series and third-party caches are reloaded
		/// from the inserted record. For series that are not certified and use a current account,
		/// the current-account entry is created right away; certified series get theirs in
		/// SignDocument.
		/// </summary>
		public TBLDocHdr.Record Insert()
		{
		    TBLDocHdr.Record recordEx = null;
			if (this.Insert_Ex() != null)
				recordEx = this.m_Record;
			if (recordEx != null)
			{
				this.m_TpDocRecord = this.m_DocTpDoc.Get(new object[1]
					{
                         recordEx.TpDoc
                    });
				this.m_TercRecord = this.m_Terc.Get(new object[1]
					{
                         recordEx.AI_Terc
                    });
				// IsDocCertificado is called on the reloaded series; a TpDoc without a series row
				// would leave m_TpDocRecord null here.
				if (!this.m_TpDocRecord.IsDocCertificado() && this.HasCCorrente())
					this.InsertLanCC();
			}
			return recordEx;
		}

		/// <summary>
		/// Totals are rebuilt before saving unless the document is imported, so the stored header
		/// carries TotBruto and IVA bases that match its lines. After a successful save the pending
		/// observations are written. For non-certified current-account series the account entry is
		/// then refreshed to TotDoc, unless a payment is already linked.
		/// </summary>
		public TBLDocHdr.Record Update()
		{
			if (!this.mIsDocImportado)
				this.CalcTotal();
		    TBLDocHdr.Record recordEx = null;
			if (this.Update_Ex() != null)
				recordEx = this.m_Record;
			if (recordEx != null)
			{
				this.UpdateDocObs();
				// InsertLanCC resets the entry's link and balance, so it runs only when
				// TemPagamento finds no linked payment.
				if (!this.m_TpDocRecord.IsDocCertificado() && this.HasCCorrente())
				{
					var valor = new decimal(0);
					if (this.TemPagamento(ref valor))
						this.ErrMsg = string.Format("Este documento já tem pagamento no valor de {0:0.00}", valor);
					else
						this.InsertLanCC();
				}
			}
			return recordEx;
		}

		/// <summary>
		/// Deletes the observation rows keyed by Tabela 1 and AIRec, the same keys UpdateDocObs
		/// writes. Any non-negative count, including zero rows, gives 0; a negative result from
		/// ExecNonQuery sets ErrMsg and gives -1.
		/// </summary>
		private int DeleteDocObsCDUs(long aidoc)
		{
			string commandText = string.Format("DELETE FROM {0} WHERE {1}={2} AND {3}={4};", "TBL_DocObs", "Tabela", (short)1, "AIRec", aidoc);
			if (this.m_db.ExecNonQuery(commandText) >= 0)
				return 0;
			this.ErrMsg = "Erro ao apagar os registos do documento na tabela DocObs";
			return -1;
		}

		/// <summary>
		/// Reads the first line id of the current document; an empty result comes back as 0 and
		/// counts as no line.
		/// </summary>
		public bool HasLancamento()
		{
			return this.m_db.ExecuteScalar<long>(string.Format("SELECT TOP (1) {1} FROM {0} WHERE {2}={3};", "TBL_DocLan", "AI_Lan", "AI_Doc", m_Record.AI_Doc)) != 0L;
		}

		/// <summary>
		/// Removes the current-account trace of this document. Returns 0 when the series has no
		/// current account or when nothing has to be deleted, -2 when an entry cannot be read, and
		/// -1 when a delete fails. The document's own entry is deleted only while unlinked (AI_Reg
		/// 0) and untouched (ValLct equals SaldoDoc). A linked entry is kept, and the entry it
		/// points to is cascade-deleted only when its absolute value equals this document's value.
		/// Example: document 50 linked to a receipt of -50 cascades; a receipt of 80 is kept.
		/// </summary>
		public int DeleteCCorrente()
		{
		    int num = 0;
			if (this.HasCCorrente())
			{
				long aiReg = 0;
				decimal num2 = new decimal(0);
				using (DocCtaLan docCtaLan = new DocCtaLan(this.m_db, DocCtaLan.Contex.Auto))
				{
					object[] start = new object[2]
						{
                             m_TpDocRecord.TpDocPoc,
                             m_Record.NrDoc
                        };
					// Start and end keys are the same array, so the range holds only this series'
					// account type and document number.
					docCtaLan.Load(DocBase.TIndex.TBLCtaLan_IX_TpDocPocNrDoc, start, start);
					TBLCtaLan.Record recordEx = docCtaLan.First();
					if (recordEx == null)
					{
						this.ErrMsg = docCtaLan.ErrMsg;
						return num = -2;
					}
					// Saved before the using block ends, because the second phase needs them after
					// the first cursor is disposed.
					aiReg = recordEx.AI_Reg;
					num2 = recordEx.ValLct;
					if (aiReg == 0L && recordEx.ValLct == recordEx.SaldoDoc && !docCtaLan.Delete(DocBase.DeleteMode.None))
					{
						this.ErrMsg = docCtaLan.ErrMsg;
						return num = -1;
					}
				}
				// A positive AI_Reg means the entry was linked to another current-account row,
				// which is loaded by its primary key.
				if (aiReg > 0L)
				{
					DocCtaLan docCtaLan = new DocCtaLan(this.m_db, DocCtaLan.Contex.Auto);
					try
					{
						object[] start = new object[1]
							{
                                 aiReg
                            };
						docCtaLan.Load(DocBase.TIndex.TBLCtaLan_PK_AI_CtLan, start, start);
						TBLCtaLan.Record recordEx = docCtaLan.First();
						if (recordEx == null)
						{
							this.ErrMsg = docCtaLan.ErrMsg;
							return num = -2;
						}
						// Absolute values are compared because the document and its settling row
						// can carry opposite signs.
						if (Math.Abs(recordEx.ValLct) == Math.Abs(num2) && !docCtaLan.DeleteCascade())
						{
							this.ErrMsg = docCtaLan.ErrMsg;
							return num = -1;
						}
					}
					finally
					{
						if (docCtaLan != null)
							((IDisposable) docCtaLan).Dispose();
					}
				}
			}
			return num;
		}

		/// <summary>
		/// Routes each supported delete mode to its handler.
		/// </summary>
		public override bool Delete(DocBase.DeleteMode mode)
		{
			switch (mode)
			{
				case DocBase.DeleteMode.ByUser:
					return this.DeleteByUser();
				case DocBase.DeleteMode.ByDocSended:
					return this.DeleteByDocSended();
				case DocBase.DeleteMode.ByHistoryDoc:
					return this.DeleteByHistoryDoc();
				default:
					// Any other mode, DeleteMode.None included, fails the trace assertion and
					// returns false without deleting.
					Trace.Assert(false, "DocHdr.Delete: Modo desconhecido para apagar o documento.");
					return false;
			}
		}

		/// <summary>
		/// Purges a document that is already in history (Deleted 1) when the retention rule allows
		/// it. It returns true both when the document is kept and when nothing fails.
		/// </summary>
		private bool DeleteByHistoryDoc()
		{
			if (this.m_Record.Deleted != 1)
			{
				this.ErrMsg = "O documento não encontra-se em histórico.";
				return false;
			}
			DateTime now = DateTime.Now;
			// The stored yyyyMMdd date is converted to a calendar date, so the difference is a
			// real day count across month and year boundaries.
			long num = now.Year * 10000L + now.Month * 100L + now.Day;
			long val1 = (long) (now.Date - DateTime.ParseExact(this.m_Record.DtDocum.ToString(), "yyyyMMdd", new CultureInfo("pt-PT"))).TotalDays;
			// In day mode the same limit is compared first with the document's age and then with
			// the history count. Example: limit 30, document 20 days old, 35 history documents:
			// the age test fails, but 35 > 30 deletes it.
			if (this.m_HistoryInfo.ByNrDays)
			{
				if (val1 >= m_HistoryInfo.NrDaysOrNrDocs)
					return this.DeleteEx(DocBase.DeleteMode.ByHistoryDoc);
				// With ByClient only this third party's history is counted; passing 0 counts all
				// third parties.
				int num2 = this.m_HistoryInfo.ByClient ? this.GetNrDocsInHistory(this.m_Record.AI_Terc) : this.GetNrDocsInHistory(0L);
				if (num2 > this.m_HistoryInfo.NrDaysOrNrDocs)
					return this.DeleteEx(DocBase.DeleteMode.ByHistoryDoc);
			}
			else if (this.m_HistoryInfo.ByNrDocs)
			{
				// Document-count mode: the document goes once the history holds more documents
				// than the limit, so the limit itself is kept.
				int num3 = this.m_HistoryInfo.ByClient ? this.GetNrDocsInHistory(this.m_Record.AI_Terc) : this.GetNrDocsInHistory(0L);
				if (num3 > this.m_HistoryInfo.NrDaysOrNrDocs)
					return this.DeleteEx(DocBase.DeleteMode.ByHistoryDoc);
			}
			return true;
		}

		private int GetNrDocsInHistory(long TercID)
		{
			return DocHdr.GetNrDocsInHistory(TercID, this.m_db);
		}

		/// <summary>
		/// Counts rows with Deleted 1. A TercID of 0 counts across all third parties; any other
		/// value adds an AI_Terc filter.
		/// </summary>
		public static int GetNrDocsInHistory(long TercID, BD_Base db)
		{
			if (TercID == 0L)
				return db.ExecuteScalar<int>(string.Format("SELECT COUNT({3}) FROM {0} WHERE {1}={2};", "TBL_DocFch", "Deleted", (short)1, "AI_Doc"));
			// Placeholder {4} carries the Deleted flag and {3} the third-party id, matching the
			// column order in the WHERE clause.
			return db.ExecuteScalar<int>(string.Format("SELECT COUNT({5}) FROM {0} WHERE {1}={4} AND {2}={3};", "TBL_DocFch", "Deleted", "AI_Terc", TercID, (short)1, "AI_Doc"));
		}

		/// <summary>
		/// Moves a sent document into history: Deleted is set to 1 and saved through Update_Ex,
		/// bypassing the totals and current-account steps of Update, and its lines then stop moving
		/// stock.
		/// </summary>
		private bool DeleteByDocSended()
		{
			this.m_Record.Deleted = 1;
			this.Update_Ex();
			this.SetLancMovStock(false);
			return true;
		}

		/// <summary>
		/// Sets the stock-movement flag on every line of the current document. The first First call
		/// only tests for an empty document; the loop then starts again from the first line so that
		/// line is processed too.
		/// </summary>
		public void SetLancMovStock(bool movstock)
		{
			using (DocLan docLan = new DocLan(this.m_db, this, this.m_Record, this.m_TercRecord))
			{
				object[] start = new object[1]
					{
                         m_Record.AI_Doc
                    };
				docLan.Load(DocBase.TIndex.TBLDocLan_IX_AI_Doc, start, start);
				if (docLan.First() == null)
					return;
				for (TBLDocLan.Record recordEx = docLan.First(); recordEx != null; recordEx = docLan.Next())
					docLan.SetMovStock(movstock);
			}
		}

		/// <summary>
		/// Marks the header as annulled and saves it before looking at the lines, then soft-deletes
		/// each line. When the document has no lines, false is returned with Anulado already
		/// stored.
		/// </summary>
		public bool AnulaDoc(int motivo)
		{
			this.m_Record.Anulado = 1;
			this.Update_Ex();
			using (DocLan docLan = new DocLan(this.m_db, this, this.m_Record, this.m_TercRecord))
			{
				object[] start = new object[1]
					{
                         m_Record.AI_Doc
                    };
				docLan.Load(DocBase.TIndex.TBLDocLan_IX_AI_Doc, start, start);
				if (docLan.First() == null)
				{
					this.ErrMsg = "O documento não tem lançamento.";
					return false;
				}
				for (TBLDocLan.Record recordEx = docLan.First(); recordEx != null; recordEx = docLan.Next())
					docLan.DeleteVirtual();
			}
			return true;
		}

		private bool DeleteByUser()
		{
			return this.DeleteEx(DocBase.DeleteMode.ByUser);
		}

		/// <summary>
		/// Deletes lines, header, observations and device-created third party in that order. AI_Doc
		/// and AI_Terc are captured before the header goes. The first line that fails to delete
		/// stops the whole operation with the header still present.
		/// </summary>
		private bool DeleteEx(DocBase.DeleteMode mode)
		{
			long aiTerc = 0L;
			long nrDoc = this.m_Record.AI_Doc;
			long num1 = 0;
			// Computed before deletion: true for entry-type series other than the configured stock
			// entry series TpDocE.
			bool flag = this.TpDocRecord.IsDocEntrada() && m_Record.TpDoc != DraneTia.Program.Config.Doc.TpDocE;
			using (DocLan docLan = new DocLan(this.m_db, this, this.m_Record, this.TercRecord))
			{
				aiTerc = this.m_Record.AI_Terc;
				object[] start = new object[1]
					{
                         m_Record.AI_Doc
                    };
				docLan.Load(DocBase.TIndex.TBLDocLan_IX_AI_Doc, start, start);
				for (TBLDocLan.Record record = docLan.First(); record != null; record = docLan.Next())
				{
					num1 = record.AI_Lan;
					if (!docLan.Delete(mode))
					{
						this.ErrMsg = "Erro ao apagar o lançamento " + num1;
						return false;
					}
				}
			}
			// The base delete runs only after every line has been removed with the same mode.
			bool num2 = base.Delete(mode);
			if (num2)
				this.DeleteDocObsCDUs(nrDoc);
			// Negative third-party ids mark third parties created on the device; they are removed
			// whether or not the header delete succeeded.
			if (aiTerc < 0L)
				DocTerc.DeleteTercCriadoNoPDA(aiTerc, this.m_db);
			// A user deletion of such an entry document regenerates an exit document from current
			// stock; its result and outputs are discarded.
			if (num2 && flag && mode == DocBase.DeleteMode.ByUser)
			{
				string errorMsg = string.Empty;
				long lTpdoc;
				long lNrDoc;
				DocHdr.OriginarDocSaida(out lTpdoc, out lNrDoc, ref errorMsg);
			}
			return num2;
		}

		/// <summary>
		/// Opens its own connection on the registry database path and walks every history row
		/// (Deleted 1). The rows are ordered by date and then id so the oldest are handled first,
		/// which matters for the count rules in DeleteByHistoryDoc because the history shrinks as
		/// they go. The first failed delete shows the message and returns -1; otherwise 0.
		/// </summary>
		private static int DeleteAllDocMarkedAsDeleted(DocBase.DeleteMode mode, PrgssBar progress)
		{
			using (BD_Base bdBase = new BD_Base(PDARegistry.DBPathFull))
			{
				bdBase.OpenConnection();
				using (DocHdr docHdr = new DocHdr(bdBase))
				{
					string qry = string.Format("SELECT * FROM {0} WHERE {1}={4} ORDER BY {2},{3} ASC;", "TBL_DocFch", "Deleted", "DtDocum", "AI_Doc", (short)1);
					// Loaded as updatable because each row is deleted through the cursor.
					docHdr.Load(qry, true);
					int num = 0;
					for (TBLDocHdr.Record recordEx = docHdr.First(); recordEx != null; recordEx = docHdr.Next())
					{
						if (recordEx.Deleted == 1)
						{
							if (!docHdr.Delete(mode))
							{
								MsgBox.Err(docHdr.ErrMsg);
								return -1;
							}
							if (progress != null)
								progress.SetValue(Math.Min(++num * 100 / progress.Count, 99));
						}
					}
				}
			}
			return 0;
		}

		/// <summary>
		/// User-mode purge of every history document, with progress.
		/// </summary>
		public static int DeleteAllDocMarkedAsDeleted(PrgssBar progress)
		{
			return DocHdr.DeleteAllDocMarkedAsDeleted(DocBase.DeleteMode.ByUser, progress);
		}

		/// <summary>
		/// User-mode purge of every history document, without progress.
		/// </summary>
		public static int DeleteAllDocMarkedAsDeleted()
		{
			return DocHdr.DeleteAllDocMarkedAsDeleted(DocBase.DeleteMode.ByUser, null);
		}

		/// <summary>
		/// Applies the retention rules to each history document, with progress.
		/// </summary>
		public static int DeleteDocsInHistory(PrgssBar progress)
		{
			return DocHdr.DeleteAllDocMarkedAsDeleted(DocBase.DeleteMode.ByHistoryDoc, progress);
		}

		/// <summary>
		/// Applies the retention rules without progress.
		/// </summary>
		public static int DeleteDocsInHistory()
		{
			return DocHdr.DeleteAllDocMarkedAsDeleted(DocBase.DeleteMode.ByHistoryDoc, null);
		}

		/// <summary>
		/// True when at least one live document exists outside the stock entry series and outside
		/// series numbers 1 to 999. Example: a document in series 500 is ignored; one in series
		/// 1200 counts. A 0 result from the query gives false.
		/// </summary>
		public static bool TemDocumentosPorEnviar(BD_Base db)
		{
			bool flag = true;
			string commandText = string.Format("SELECT TOP (1) {1} FROM {0} WHERE {2}<>{3} AND {4}<>{5} AND {2} NOT BETWEEN {6} AND {7};", "TBL_DocFch", "AI_Doc", "TpDoc", Program.Config.Doc.TpDocE, "Deleted", (short)1, 1, 999);
			if (db.ExecuteScalar<long>(commandText) <= 0L)
				flag = false;
			return flag;
		}

		/// <summary>
		/// Next number for a series: the larger of the highest stored NrDoc (deleted rows included)
		/// and the series' LastNrDoc, plus one. Example: highest 41, LastNrDoc 45: 46. When both
		/// are below 1 the answer is 1.
		/// </summary>
		public long GenerateNrDoc(long tpdoc)
		{
			string commandText1 = string.Format("SELECT MAX({1}) N FROM {0} WHERE {2}={3};", "TBL_DocFch", "NrDoc", "TpDoc", tpdoc);
			long num1 = this.m_db.ExecuteScalar<long>(commandText1);
			string commandText2 = string.Format("SELECT TOP (1) {1} FROM {0} WHERE {2}={3};", "TBL_TpDoc", "LastNrDoc", "TpDoc", tpdoc);
			long num2 = this.m_db.ExecuteScalar<long>(commandText2);
			long num3 = Math.Max(num1, num2);
			if (num3 < 1L)
				return 1;
			return num3 + 1L;
		}

		/// <summary>
		/// Sums the discount amount over the current document's lines: Qtd times UniB times the
		/// combined header and line discount percentage, scaled by the decimal 0.01. The result is
		/// rounded to two places. Example: Qtd 2, UniB 10, combined 15: 2 * 10 * 15 * 0.01 = 3.00.
		/// </summary>
		public decimal CalcTotalDesconto()
		{
			var zero = new decimal(0);
			Trace.Assert(this.m_Record != null, "[DocHdr.CalcTotal()] O registo não pode ser nulo.");
			Trace.Assert(this.m_Record.AI_Doc != 0L, "[DocHdr.CalcTotal()] ID do documento não pode ser zero.");
			using (DocLan docLan = new DocLan(this.m_db, this, this.m_Record, this.TercRecord))
			{
				object[] start = new object[1]
					{
                         m_Record.AI_Doc
                    };
				docLan.Load(DocBase.TIndex.TBLDocLan_IX_AI_Doc, start, start);
				if (docLan.HasRows)
				{
					for (TBLDocLan.Record recordEx = docLan.First(); recordEx != null; recordEx = docLan.Next())
						zero += recordEx.Qtd * recordEx.UniB * (DocLan.DescComposto(new decimal[2]
							{
								this.m_Record.DescontoTotal,
								recordEx.DescontoTotal
							}) * new decimal(1, 0, 0, false, 2));
				}
			}
			return convert.RoundX(zero, 2);
		}

		/// <summary>
		/// Recomputes TotBruto and the five IVA incidence buckets of m_Record from its lines in
		/// memory only; Update persists them.
		/// </summary>
		public TBLDocHdr.Record CalcTotal()
		{
			// Signed documents keep their stored totals.
			if (this.IsSigned())
				return this.m_Record;
			// Settled current-account documents also keep their totals; HasCCorrente is tested
			// first because IsPago reads the series record.
			if (this.HasCCorrente() && this.IsPago())
				return this.m_Record;
			Trace.Assert(this.m_Record != null, "[DocHdr.CalcTotal()] O registo não pode ser nulo.");
			Trace.Assert(this.m_Record.AI_Doc != 0L, "[DocHdr.CalcTotal()] ID do documento não pode ser zero.");
			using (DocLan docLan = new DocLan(this.m_db, this, this.m_Record, this.TercRecord))
			{
				object[] start = new object[1]
					{
                         m_Record.AI_Doc
                    };
				docLan.Load(DocBase.TIndex.TBLDocLan_IX_AI_Doc, start, start);
				// Gross total and bases are cleared before summing so repeated calls do not
				// double. Stored rates are kept, so a slot whose rate no longer appears on any
				// line stays at zero incidence and can be reused below.
				this.m_Record.TotBruto = new decimal(0);
				this.m_Record.IvaIncid0 = new decimal(0);
				this.m_Record.IvaIncid1 = new decimal(0);
				this.m_Record.IvaIncid2 = new decimal(0);
				this.m_Record.IvaIncid3 = new decimal(0);
				this.m_Record.IvaIncid4 = new decimal(0);
				if (docLan.HasRows)
				{
					for (TBLDocLan.Record recordEx = docLan.First(); recordEx != null; recordEx = docLan.Next())
					{
						this.m_Record.TotBruto += recordEx.Qtd * recordEx.UniB;
						// A line's absolute rate first looks for a slot that already holds it and
						// adds UniL there. An unknown rate takes the first slot whose incidence is
						// still zero and writes its rate. Example: rates 23, 6, 23 with empty
						// slots: 23 goes to slot 0, 6 to slot 1, and the third line joins slot 0.
						if (this.ExistTxIva(this.m_Record, (short) Math.Abs((int) recordEx.TxIVA)))
						{
							if (Math.Abs(recordEx.TxIVA) == Math.Abs(this.m_Record.TxIva0))
								this.m_Record.IvaIncid0 += recordEx.UniL;
							else if (Math.Abs(recordEx.TxIVA) == Math.Abs(this.m_Record.TxIva1))
								this.m_Record.IvaIncid1 += recordEx.UniL;
							else if (Math.Abs(recordEx.TxIVA) == Math.Abs(this.m_Record.TxIva2))
								this.m_Record.IvaIncid2 += recordEx.UniL;
							else if (Math.Abs(recordEx.TxIVA) == Math.Abs(this.m_Record.TxIva3))
								this.m_Record.IvaIncid3 += recordEx.UniL;
							else if (Math.Abs(recordEx.TxIVA) == Math.Abs(this.m_Record.TxIva4))
								this.m_Record.IvaIncid4 += recordEx.UniL;
						}
						else if (!this.TxIvaArrayComplete(this.m_Record))
						{
							if (this.m_Record.IvaIncid0 == new decimal(0))
							{
								this.m_Record.TxIva0 = (short) Math.Abs((int) recordEx.TxIVA);
								this.m_Record.IvaIncid0 += recordEx.UniL;
							}
							else if (this.m_Record.IvaIncid1 == new decimal(0))
							{
								this.m_Record.TxIva1 = (short) Math.Abs((int) recordEx.TxIVA);
								this.m_Record.IvaIncid1 += recordEx.UniL;
							}
							else if (this.m_Record.IvaIncid2 == new decimal(0))
							{
								this.m_Record.TxIva2 = (short) Math.Abs((int) recordEx.TxIVA);
								this.m_Record.IvaIncid2 += recordEx.UniL;
							}
							else if (this.m_Record.IvaIncid3 == new decimal(0))
							{
								this.m_Record.TxIva3 = (short) Math.Abs((int) recordEx.TxIVA);
								this.m_Record.IvaIncid3 += recordEx.UniL;
							}
							else if (this.m_Record.IvaIncid4 == new decimal(0))
							{
								this.m_Record.TxIva4 = (short) Math.Abs((int) recordEx.TxIVA);
								this.m_Record.IvaIncid4 += recordEx.UniL;
							}
						}
					}
				}
			}
			return this.m_Record;
		}

		/// <summary>
		/// Delegates to the series cursor, so a Load must already have run.
		/// </summary>
		public bool HasCCorrente()
		{
			return this.m_DocTpDoc.HasCCorrente();
		}

		/// <summary>
		/// Finds this document's current-account entry by account type and number. When the entry
		/// has a relationship, valor gets the paid part, |ValLct| - |SaldoDoc|, and the result is
		/// true. Example: ValLct 100, SaldoDoc 30: valor 70. A missing entry sets ErrMsg and gives
		/// false; an unlinked entry gives false and leaves valor unchanged.
		/// </summary>
		public bool TemPagamento(ref decimal valor)
		{
			using (DocCtaLan docCtaLan = new DocCtaLan(this.m_db, DocCtaLan.Contex.Auto))
			{
				object[] start = new object[2]
					{
                         m_TpDocRecord.TpDocPoc,
                         m_Record.NrDoc
                    };
				docCtaLan.Load(DocBase.TIndex.TBLCtaLan_IX_TpDocPocNrDoc, start, start);
				TBLCtaLan.Record recordEx = docCtaLan.First();
				if (recordEx == null)
				{
					this.ErrMsg = "Não existe lançamento na conta conrrente.";
					return false;
				}
				if (docCtaLan.TemRelacionamento())
				{
					valor = Math.Abs(recordEx.ValLct) - Math.Abs(recordEx.SaldoDoc);
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Same entry lookup, but the answer comes from DocCtaLan.TemRelacionamentoIndirecto on
		/// that entry.
		/// </summary>
		public bool TemPagamentoComMultiplosRelecionamentos()
		{
			using (DocCtaLan docCtaLan = new DocCtaLan(this.m_db, DocCtaLan.Contex.Auto))
			{
				object[] start = new object[2]
					{
                         m_TpDocRecord.TpDocPoc,
                         m_Record.NrDoc
                    };
				docCtaLan.Load(DocBase.TIndex.TBLCtaLan_IX_TpDocPocNrDoc, start, start);
				TBLCtaLan.Record recordEx = docCtaLan.First();
				if (recordEx == null)
				{
					this.ErrMsg = "Não existe lançamento na conta conrrente.";
					return false;
				}
				if (docCtaLan.TemRelacionamentoIndirecto())
					return true;
			}
			return false;
		}

		/// <summary>
		/// True only when the entry points to a row (AI_Reg) whose absolute amount equals this
		/// entry's, the same test DeleteCCorrente uses before cascading.
		/// </summary>
		public bool TemPagamentoDireto()
		{
			using (DocCtaLan docCtaLan = new DocCtaLan(this.m_db, DocCtaLan.Contex.Auto))
			{
				object[] start = new object[2]
					{
                         m_TpDocRecord.TpDocPoc,
                         m_Record.NrDoc
                    };
				docCtaLan.Load(DocBase.TIndex.TBLCtaLan_IX_TpDocPocNrDoc, start, start);
				TBLCtaLan.Record recordEx1 = docCtaLan.First();
				if (recordEx1 == null)
				{
					this.ErrMsg = "Não existe lançamento na conta conrrente.";
					return false;
				}
				if (recordEx1.AI_Reg != 0L)
				{
					DocCtaLan docCtaLan1 = new DocCtaLan(this.m_db, DocCtaLan.Contex.Auto);
					try
					{
						object[] start1 = new object[1]
							{
                                 recordEx1.AI_Reg
                            };
						docCtaLan1.Load(DocBase.TIndex.TBLCtaLan_PK_AI_CtLan, start1, start1);
						TBLCtaLan.Record recordEx2 = docCtaLan1.First();
						if (recordEx2 == null)
						{
							this.ErrMsg = docCtaLan1.ErrMsg;
							return false;
						}
						if (Math.Abs(recordEx2.ValLct) == Math.Abs(recordEx1.ValLct))
							return true;
					}
					finally
					{
						if (docCtaLan1 != null)
							((IDisposable) docCtaLan1).Dispose();
					}
				}
			}
			return false;
		}

		/// <summary>
		/// Creates or overwrites this document's current-account entry. Nothing happens without a
		/// series or when the series has no account type (TpDocPoc 0). An existing entry is reused,
		/// but its link AI_Reg, saldado flag and balance are reset, which is why Update checks for
		/// payments first.
		/// </summary>
		private void InsertLanCC()
		{
			if (this.m_TpDocRecord == null || this.m_TpDocRecord.TpDocPoc == 0L)
				return;
			using (DocCtaLan docCtaLan = new DocCtaLan(this.m_db, DocCtaLan.Contex.Auto))
			{
				bool flag = false;
				object[] start = new object[2]
					{
                         m_TpDocRecord.TpDocPoc,
                         m_Record.NrDoc
                    };
				docCtaLan.Load(DocBase.TIndex.TBLCtaLan_IX_TpDocPocNrDoc, start, start);
				TBLCtaLan.Record recordEx = docCtaLan.First();
				if (recordEx != null)
					flag = true;
				if (!flag)
					recordEx = docCtaLan.Create();
				recordEx.AI_Terc = this.m_Record.AI_Terc;
				// Entry date is today as a yyyyMMdd number, not the document date.
				recordEx.DtLct = Convert.ToInt64(DateTime.Now.ToString("yyyyMMdd"));
				recordEx.DtLimite = 0L;
				recordEx.TpDocPoc = this.m_TpDocRecord.TpDocPoc;
				recordEx.NrDoc = this.m_Record.NrDoc;
				// Balance and value both start at the document total, so the entry is fully open.
				recordEx.SaldoDoc = this.m_Record.TotDoc;
				recordEx.DocSaldado = 0;
				recordEx.Obs = "";
				recordEx.AI_Reg = 0L;
				recordEx.Ref = Docum.Decode((uint) this.m_Record.TpDoc, (ulong) this.m_Record.NrDoc);
				recordEx.ValLct = this.m_Record.TotDoc;
				TBLCtaLan.Record record;
				// The Insert or Update result is not examined; failures surface only through the
				// cursor's ErrMsg.
				if (!flag)
					record = docCtaLan.Insert();
				else
					record = docCtaLan.Update();
			}
		}

		/// <summary>
		/// Records a payment for this document. It makes sure the document has a current-account
		/// entry, creates a zero-value payment row in series tpdocB with the next number, links it
		/// to the document's entry through RelacionaDocumento, then saves both rows.
		/// </summary>
		internal bool CriaPagamento(long tpdocB, string Obs)
		{
			Trace.Assert(this.m_TpDocRecord != null, "DocHdr.CriaPagamento: m_TpDocRecord não pode ser nulo.");
			if (this.m_TpDocRecord == null)
				return false;
			using (DocCtaLan docCtaLan = new DocCtaLan(this.m_db, DocCtaLan.Contex.Auto))
			{
				object[] start = new object[2]
					{
                         m_TpDocRecord.TpDocPoc,
                         m_Record.NrDoc
                    };
				docCtaLan.Load(DocBase.TIndex.TBLCtaLan_IX_TpDocPocNrDoc, start, start);
				TBLCtaLan.Record recordEx = docCtaLan.First();
				if (recordEx == null)
					this.InsertLanCC();
				// Reads the range again after a possible InsertLanCC; null here means no entry
				// could be found or created, so no payment is made.
				TBLCtaLan.Record record = docCtaLan.First();
				if (record == null)
				{
					this.ErrMsg = "O documento não tem movimentos de conta corrente.";
					return false;
				}
				// The payment row is built on a cursor in the User context, unlike the
				// Auto-context cursors used for the document's own entry.
				var docCtaLan1 = new DocCtaLan(this.m_db, DocCtaLan.Contex.User);
				try
				{
					long num = docCtaLan1.GenerateNrDoc(tpdocB);
					object[] start1 = new object[2]
						{
                             tpdocB,
                             num
                        };
					docCtaLan1.Load(DocBase.TIndex.TBLCtaLan_IX_TpDocPocNrDoc, start1, start1);
					TBLCtaLan.Record record1 = docCtaLan1.Create();
					record1.AI_Terc = this.m_Record.AI_Terc;
					record1.DtLct = Convert.ToInt64(DateTime.Now.ToString("yyyyMMdd"));
					record1.DtLimite = record1.DtLct;
					record1.TpDocPoc = tpdocB;
					record1.NrDoc = num;
					record1.ValLct = new decimal(0);
					record1.SaldoDoc = new decimal(0);
					record1.DocSaldado = 0;
					record1.Obs = string.IsNullOrEmpty(Obs) ? "" : Obs;
					record1.Ref = string.Empty;
					// Inserted before RelacionaDocumento so the link can be built on a stored row.
					record1 = docCtaLan1.Insert();
					var saldo = new decimal(0);
					docCtaLan1.RelacionaDocumento(record.AI_Lct, ref saldo, true);
					TBLCtaLan.Record record2 = docCtaLan1.Update();
					TBLCtaLan.Record record3 = docCtaLan.Update();
					return true;
				}
				finally
				{
					if (docCtaLan1 != null)
						((IDisposable) docCtaLan1).Dispose();
				}
			}
		}

		/// <summary>
		/// Paid means DocSaldado is 1 on the current-account entry; a missing entry reads as 0 and
		/// counts as unpaid.
		/// </summary>
		public bool IsPago()
		{
			return this.m_db.ExecuteScalar<short>(string.Format("SELECT TOP (1) {1} FROM {0} WHERE {2}={3} AND {4}={5};", "TBL_CtaLan", "DocSaldado", "TpDocPoc", m_TpDocRecord.TpDocPoc, "NrDoc", m_Record.NrDoc)) == 1;
		}

		/// <summary>
		/// True only when all five rate slots are non-zero, i.e. no slot is left for a new rate.
		/// </summary>
		private bool TxIvaArrayComplete(TBLDocHdr.Record rec)
		{
			if (rec.TxIva0 != 0 && rec.TxIva1 != 0 && (rec.TxIva2 != 0 && rec.TxIva3 != 0))
				return rec.TxIva4 != 0;
			return false;
		}

		/// <summary>
		/// Exact comparison on signed rates; CalcTotal passes the absolute value.
		/// </summary>
		private bool ExistTxIva(TBLDocHdr.Record rec, short tx)
		{
			if (tx == rec.TxIva0 || tx == rec.TxIva1 || (tx == rec.TxIva2 || tx == rec.TxIva3) || tx == rec.TxIva4)
				return true;
			return false;
		}

		/// <summary>
		/// Rebuilds stock on a second connection to the same database inside db.TransactionScope.
		/// Article and aggregation quantities, both physical and logistic, are zeroed. Then every
		/// live, non-annulled document is replayed: entry series add, all others subtract. Header
		/// totals and IVA buckets are recomputed on the way. Signed documents still move stock, but
		/// their lines and header are not rewritten.
		/// </summary>
		public bool StockControl()
		{
			using (var db = new BD_Base(this.m_db.ConPath))
			{
				db.OpenConnection();
			    BD_Base.TransactionMethod tm = () =>
			        {
			            using (DocArt docArt = new DocArt(db))
			            {
			                using (DocArtAgr docArtAgr = new DocArtAgr(db))
			                {
			                    docArt.Load(DocBase.TIndex.TBLArt_PK_AI_Art);
			                    docArtAgr.Load(DocBase.TIndex.TBLArtAgr_PK_AI_Agr);
			                    TBLDocLan.Record recordEx1 = null;
			                    TBLDocLanAgr.Record recordEx2 = null;
			                    TBLArt.Record recordEx4 = null;
			                    TBLArtAgr.Record recordEx5 = null;
			                    
                                // Without articles the lambda returns false before any quantity is
                                // reset.
                                if (!docArt.HasRows)
			                    {
			                        this.ErrMsg = "Não existe artigo.";
			                        return false;
			                    }
			                    
                                // These resets run on the transaction connection db, so they fall
                                // inside the transaction scope above.
                                int num1 = db.ExecNonQuery(string.Format("UPDATE {0} SET {1}=0;", "TBL_Art", "Qtd"));
			                    if (num1 < 0)
			                    {
			                        this.ErrMsg = "Erro ao actualizar os artigos.";
			                        return false;
			                    }
			                    
                                int num2 = db.ExecNonQuery(string.Format("UPDATE {0} SET {1}=0;", "TBL_Art", "QtdLog"));
			                    if (num2 < 0)
			                    {
			                        this.ErrMsg = "Erro ao actualizar os artigos.";
			                        return false;
			                    }
			                    
                                int num3 = db.ExecNonQuery(string.Format("UPDATE {0} SET {1}=0;", "TBL_StkAgr", "Qtd"));
			                    if (num3 < 0)
			                    {
			                        this.ErrMsg = "Erro ao actualizar as agragações dos artigos.";
			                        return false;
			                    }
			                    
                                int num4 = db.ExecNonQuery(string.Format("UPDATE {0} SET {1}=0;", "TBL_StkAgr", "QtdLog"));
			                    if (num4 < 0)
			                    {
			                        this.ErrMsg = "Erro ao actualizar as agragações dos artigos.";
			                        return false;
			                    }
			                    
                                DocHdr docHdr = new DocHdr(db);
			                    try
			                    {
			                        docHdr.Load(DocBase.TIndex.TBLDocHdr_PK_AI_Doc);
			                        
                                    TBLDocHdr.Record recordEx6;
			                        // Skips leading history rows; if every header is in history,
			                        // or there are none, it returns true right after the resets.
			                        for (recordEx6 = docHdr.First(); recordEx6 != null && recordEx6.Deleted == 1; recordEx6 = docHdr.Next())
			                        {}
			                        
                                    if (recordEx6 == null)
			                            return true;
			                        
                                    var num5 = new decimal(1);
			                        bool flag = false;
			                        
                                    for (TBLDocHdr.Record recordEx7 = docHdr.First(); recordEx7 != null; recordEx7 = docHdr.Next())
			                        {
			                            if (recordEx7.Deleted != 1 && recordEx7.Anulado == 0)
			                            {
			                                // Sign of the movement. Example: an article at 10 on a
			                                // non-entry document with Qtd 3 ends at 7.
			                                // docHdr.TpDocRecord comes from the ExecRecord run by
			                                // First or Next.
			                                num5 = new decimal(1);
			                                if (!docHdr.TpDocRecord.IsDocEntrada())
			                                    num5 = new decimal(-1);
			                                // A non-empty signature freezes the document: its
			                                // lines and header are left as stored.
			                                flag = !string.IsNullOrEmpty(recordEx7.Signature);
			                                recordEx7.TotBruto = new decimal(0);
			                                recordEx7.IvaIncid0 = new decimal(0);
			                                recordEx7.IvaIncid1 = new decimal(0);
			                                recordEx7.IvaIncid2 = new decimal(0);
			                                recordEx7.IvaIncid3 = new decimal(0);
			                                recordEx7.IvaIncid4 = new decimal(0);
			                                DocLan docLan = new DocLan(db, docHdr, recordEx7, docHdr.TercRecord);
			                                try
			                                {
			                                    object[] start1 = new object[1]
			                                    {
                                                     recordEx7.AI_Doc
                                                };
			                                    docLan.Load(DocBase.TIndex.TBLDocLan_IX_AI_Doc, start1, start1);
			                                    for (recordEx1 = docLan.First(); recordEx1 != null; recordEx1 = docLan.Next())
			                                    {
			                                        recordEx4 = docArt.Get(new object[1]
			                                            {
                                                             recordEx1.AI_Art
                                                        });
			                                        // For aggregated articles the line quantities are
			                                        // rebuilt as sums of the aggregation rows: iQtd,
			                                        // QtdBonus and QtdA are cleared first and then Qtd,
			                                        // QtdBonus and QtdA are accumulated.
			                                        if (docLan.ArtRecord.HasAgrFlag())
			                                        {
			                                            recordEx1.iQtd = new decimal(0);
			                                            recordEx1.QtdBonus = new decimal(0);
			                                            recordEx1.QtdA = 0L;
			                                            DocLanAgr docLanAgr = new DocLanAgr(db, docHdr, recordEx7, recordEx1, docLan.ArtRecord);
			                                            try
			                                            {
			                                                object[] start2 = new object[1]
			                                                {
                                                                 recordEx1.AI_Lan
                                                            };
			                                                docLanAgr.Load(DocBase.TIndex.TBLDocLanAgr_IX_AI_Lan, start2, start2);
			                                                for (recordEx2 = docLanAgr.First(); recordEx2 != null; recordEx2 = docLanAgr.Next())
			                                                {
			                                                    recordEx5 = docArtAgr.Get(new object[1]
			                                                        {
                                                                         recordEx2.AI_Agr
                                                                    });
			                                                    // A missing aggregation aborts the whole rebuild
			                                                    // with false.
			                                                    if (recordEx5 == null)
			                                                    {
			                                                        this.ErrMsg = "Erro. na leitura da agregação.";
			                                                        return false;
			                                                    }
			                                                    // Bonus quantity moves stock together with the
			                                                    // normal quantity; the logistic quantity QtdA is an
			                                                    // integer, so the sign is applied as an int.
			                                                    if (recordEx1.MovimentaStock || recordEx7.Deleted == 1 && !Docum.IsDocEnc((uint) recordEx7.TpDoc))
			                                                    {
			                                                        recordEx5.Qtd += recordEx2.Qtd * num5;
			                                                        recordEx5.Qtd += recordEx2.QtdBonus * num5;
			                                                        recordEx5.QtdLog += recordEx2.QtdA * (int) num5;
			                                                    }
			                                                    recordEx1.Qtd += recordEx2.Qtd;
			                                                    recordEx1.QtdBonus += recordEx2.QtdBonus;
			                                                    recordEx1.QtdA += recordEx2.QtdA;
			                                                    // Each aggregation row is saved as soon as it
			                                                    // changes, but only for lines that move stock.
			                                                    if (recordEx1.MovimentaStock && docArtAgr.Update() == null)
			                                                    {
			                                                        this.ErrMsg = "Erro na actualização da quantidade da agregação de artigo.";
			                                                        return false;
			                                                    }
			                                                }
			                                            }
			                                            finally
			                                            {
			                                                if (docLanAgr != null)
			                                                    ((IDisposable) docLanAgr).Dispose();
			                                            }
			                                        }
			                                        else
			                                        {
			                                            if (recordEx1.MovimentaStock || recordEx7.Deleted == 1 && !Docum.IsDocEnc((uint) recordEx7.TpDoc))
			                                            {
			                                                recordEx4.Qtd += recordEx1.Qtd * num5;
			                                                recordEx4.Qtd += recordEx1.QtdBonus * num5;
			                                                recordEx4.QtdLog += recordEx1.QtdA * (int) num5;
			                                            }
			                                        }
			                                        // For signed documents recordEx1 stays the record
			                                        // read from the cursor, because the assignment
			                                        // happens only inside the unsigned branch.
			                                        if (!flag && (recordEx1 = docLan.Update()) == null)
			                                        {
			                                            this.ErrMsg = "Erro na actualização de lançamento.";
			                                            return false;
			                                        }
			                                        // The article row fetched by docArt.Get is saved
			                                        // only when the line moves stock.
			                                        if (recordEx1.MovimentaStock && docArt.Update() == null)
			                                        {
			                                            this.ErrMsg = "Erro na actualização de artigo.";
			                                            return false;
			                                        }
			                                        // Same bucket logic as CalcTotal, but run on
			                                        // recordEx7, the header being replayed.
			                                        recordEx7.TotBruto += recordEx1.Qtd * recordEx1.UniB;
			                                        if (this.ExistTxIva(recordEx7, recordEx1.TxIVA))
			                                        {
			                                            if (Math.Abs(recordEx1.TxIVA) == Math.Abs(recordEx7.TxIva0))
			                                                recordEx7.IvaIncid0 += recordEx1.UniL;
			                                            else if (recordEx1.TxIVA == recordEx7.TxIva1)
			                                                recordEx7.IvaIncid1 += recordEx1.UniL;
			                                            else if (Math.Abs(recordEx1.TxIVA) == Math.Abs(recordEx7.TxIva2))
			                                                recordEx7.IvaIncid2 += recordEx1.UniL;
			                                            else if (Math.Abs(recordEx1.TxIVA) == Math.Abs(recordEx7.TxIva3))
			                                                recordEx7.IvaIncid3 += recordEx1.UniL;
			                                            else if (Math.Abs(recordEx1.TxIVA) == Math.Abs(recordEx7.TxIva4))
			                                                recordEx7.IvaIncid4 += recordEx1.UniL;
			                                        }
			                                        else if (!this.TxIvaArrayComplete(recordEx7))
			                                        {
			                                            if (recordEx7.IvaIncid0 == new decimal(0))
			                                            {
			                                                recordEx7.TxIva0 = (short) Math.Abs((int) recordEx1.TxIVA);
			                                                recordEx7.IvaIncid0 += recordEx1.UniL;
			                                            }
			                                            else if (recordEx7.IvaIncid1 == new decimal(0))
			                                            {
			                                                recordEx7.TxIva1 = (short) Math.Abs((int) recordEx1.TxIVA);
			                                                recordEx7.IvaIncid1 += recordEx1.UniL;
			                                            }
			                                            else if (recordEx7.IvaIncid2 == new decimal(0))
			                                            {
			                                                recordEx7.TxIva2 = (short) Math.Abs((int) recordEx1.TxIVA);
			                                                recordEx7.IvaIncid2 += recordEx1.UniL;
			                                            }
			                                            else if (recordEx7.IvaIncid3 == new decimal(0))
			                                            {
			                                                recordEx7.TxIva3 = (short) Math.Abs((int) recordEx1.TxIVA);
			                                                recordEx7.IvaIncid3 += recordEx1.UniL;
			                                            }
			                                            else if (recordEx7.IvaIncid4 == new decimal(0))
			                                            {
			                                                recordEx7.TxIva4 = (short) Math.Abs((int) recordEx1.TxIVA);
			                                                recordEx7.IvaIncid4 += recordEx1.UniL;
			                                            }
			                                        }
			                                    }
			                                }
			                                finally
			                                {
			                                    if (docLan != null)
			                                        ((IDisposable) docLan).Dispose();
			                                }
			                                // The header is saved through the public Update, so
			                                // Update's CalcTotal and current-account steps also
			                                // run for each unsigned document.
			                                if (!flag && docHdr.Update() == null)
			                                {
			                                    this.ErrMsg = "Erro na actualização do cabeçalho do documento.";
			                                    return false;
			                                }
			                            }
			                        }
			                        return true;
			                    }
			                    finally
			                    {
			                        if (docHdr != null)
			                            ((IDisposable) docHdr).Dispose();
			                    }
			                }
			            }
			        };
                // The lambda runs through db.TransactionScope, and its bool becomes StockControl's
                // result.
                return db.TransactionScope(tm);
			}
		}

		/// <summary>
		/// Same first-line probe as HasLancamento, kept private for CopyDocument.
		/// </summary>
		private bool TemLancamentos()
		{
			return this.m_db.ExecuteScalar<long>(string.Format("SELECT TOP (1) {1} FROM {0} WHERE {2}={3};", "TBL_DocLan", "AI_Lan", "AI_Doc", m_Record.AI_Doc)) != 0L;
		}

		/// <summary>
		/// Copies another document into the current one. The third party, payment and shipping
		/// terms, discounts, warehouse and observations are copied, along with every line and, for
		/// aggregated articles, every aggregation row. The current document must have no lines. It
		/// returns -1 with ErrMsg when it already has lines, when the source is missing or when the
		/// source has no lines, and 0 otherwise.
		/// </summary>
		public int CopyDocument(long OtherAI_Doc)
		{
			if (this.TemLancamentos())
			{
				this.ErrMsg = "O documento já tem lançamentos.";
				return -1;
			}
			DocLan docLan = null;
			TBLDocLan.Record record = null;
			try
			{
				using (DocHdr docHdr = new DocHdr(this.m_db))
				{
					object[] start1 = new object[1]
						{
                             OtherAI_Doc
                        };
					docHdr.Load(DocBase.TIndex.TBLDocHdr_PK_AI_Doc, start1, start1);
					TBLDocHdr.Record recordEx1 = docHdr.First();
					if (recordEx1 == null)
					{
						this.ErrMsg = "Documento inexistente";
						return -1;
					}
					if (!docHdr.TemLancamentos())
					{
						this.ErrMsg = "Não existe lançamento para copiar.";
						return -1;
					}
					this.m_Record.AI_Terc = recordEx1.AI_Terc;
					this.m_Record.CPag = recordEx1.CPag;
					this.m_Record.Descnt = recordEx1.Descnt;
					this.m_Record.Descnt1 = recordEx1.Descnt1;
					this.m_Record.MExp = recordEx1.MExp;
					this.m_Record.MPag = recordEx1.MPag;
					this.m_Record.NrArm = recordEx1.NrArm;
					this.m_Record.Obs = recordEx1.Obs;
					docLan = new DocLan(this.m_db, this, this.m_Record, this.m_TercRecord);
					// Marked imported so line inserts keep the copied prices, discounts and
					// quantities.
					docLan.ImportedDoc = true;
					object[] start2 = new object[1]
						{
                             m_Record.AI_Doc
                        };
					docLan.Load(DocBase.TIndex.TBLDocLan_IX_AI_Doc, start2, start2);
					DocLan docLan2 = new DocLan(this.m_db, docHdr, recordEx1, docHdr.TercRecord);
					try
					{
						object[] start3 = new object[1]
							{
                                 recordEx1.AI_Doc
                            };
						docLan2.Load(DocBase.TIndex.TBLDocLan_IX_AI_Doc, start3, start3);
						for (TBLDocLan.Record recordEx2 = docLan2.First(); recordEx2 != null; recordEx2 = docLan2.Next())
						{
							// A fresh line for the same article; only the listed fields are
							// copied, everything else is whatever Create puts there.
							record = docLan.Create(recordEx2.AI_Art);
							record.Descnt = recordEx2.Descnt;
							record.Descnt1 = recordEx2.Descnt1;
							record.Descnt2 = recordEx2.Descnt2;
							record.Descnt3 = recordEx2.Descnt3;
							record.Descnt4 = recordEx2.Descnt4;
							record.Descnt5 = recordEx2.Descnt5;
							record.Descnt6 = recordEx2.Descnt6;
							record.Descnt7 = recordEx2.Descnt7;
							record.TxIVA = recordEx2.TxIVA;
							record.Obs = recordEx2.Obs;
							record.Qtd = recordEx2.Qtd;
							record.QtdBonus = recordEx2.QtdBonus;
							record.QtdA = recordEx2.QtdA;
							record.UniB = recordEx2.UniB;
							record.UniL = recordEx2.UniL;
							// Insert(true) returns the stored line; its AI_Lan keys the
							// aggregation rows copied below.
							record = docLan.Insert(true);
							if (docLan2.ArtRecord.HasAgrFlag())
							{
								DocLanAgr docLanAgr = new DocLanAgr(this.m_db, docHdr, recordEx1, recordEx2, docLan2.ArtRecord);
								try
								{
									object[] start4 = new object[1]
										{
                                             recordEx2.AI_Lan
                                        };
									docLanAgr.Load(DocBase.TIndex.TBLDocLanAgr_IX_AI_Lan, start4, start4);
									TBLDocLanAgr.Record recordEx3 = docLanAgr.First();
									if (recordEx3 != null)
									{
										// Aggregations on the new line reuse the source AI_Agr ids
										// and copy validity, lot, serial, quantities and movement
										// type.
										DocLanAgr docLanAgr2 = new DocLanAgr(this.m_db, this, this.m_Record, record, docLan.ArtRecord);
										try
										{
											object[] start5 = new object[1]
												{
                                                     record.AI_Lan
                                                };
											docLanAgr2.Load(DocBase.TIndex.TBLDocLanAgr_IX_AI_Lan, start5, start5);
											TBLDocLanAgr.Record record2 = null;
											while (recordEx3 != null)
											{
												record2 = docLanAgr2.CreateAI(recordEx3.AI_Agr);
												record2.DtVal = recordEx3.DtVal;
												record2.Lote = recordEx3.Lote;
												record2.NrSerie = recordEx3.NrSerie;
												record2.Qtd = recordEx3.Qtd;
												record2.QtdBonus = recordEx3.QtdBonus;
												record2.QtdA = recordEx3.QtdA;
												record2.TpMov = recordEx3.TpMov;
												record2 = docLanAgr2.Insert();
												recordEx3 = docLanAgr.Next();
											}
										}
										finally
										{
											if (docLanAgr2 != null)
												((IDisposable) docLanAgr2).Dispose();
										}
										// The new line is saved again after its aggregations are
										// inserted.
										TBLDocLan.Record record1 = docLan.Update();
									}
								}
								finally
								{
									if (docLanAgr != null)
										((IDisposable) docLanAgr).Dispose();
								}
							}
						}
						// The public Update recomputes totals from the copied lines (unless
						// imported) and runs the current-account and observation steps.
						TBLDocHdr.Record record3 = this.Update();
					}
					finally
					{
						if (docLan2 != null)
							((IDisposable) docLan2).Dispose();
					}
				}
			}
			finally
			{
				// docLan is created inside the using block but disposed here, so every exit path
				// releases it; the IsDisposed check avoids disposing it twice.
				if (docLan != null && !docLan.IsDisposed)
				{
					docLan.Dispose();
					docLan = null;
				}
			}
            return 0;
		}

		/// <summary>
		/// Encodes Message with Encoding.Default into a buffer one byte longer so it ends with a
		/// zero byte, and gives the native signer a 201-byte output buffer. The signSizeOut bytes
		/// it reports are decoded back with the same encoding. A reported size of 0 gives an empty
		/// string, which the caller treats as failure.
		/// </summary>
		private static unsafe string SignDocument(string Message, ref int keyVerOut)
		{
			byte[] numArray1 = new byte[201];
			byte[] numArray2 = new byte[Message.Length + 1];
			int signSizeOut = 0;
			int keyVerOut1 = 0;
			Encoding.Default.GetBytes(Message).CopyTo(numArray2, 0);
			numArray2[Message.Length] = 0;
			DocHdr.PrepareDocument(numArray2, numArray1, &signSizeOut, &keyVerOut1);
			keyVerOut = keyVerOut1;
			return Encoding.Default.GetString(numArray1, 0, signSizeOut);
		}

		/// <summary>
		/// Signs the current document and advances the series chain. Each check sets ErrMsg and
		/// returns false. The checks are: the document has lines, the series allows digital signing
		/// and is certified, the document is unsigned, a required payment is settled, the numbering
		/// is sequential to a signed predecessor, the chain is in the current year, and a signature
		/// prefix and SAFT type are defined. szErrorMsg, lTpdoc and lNrDoc are filled only by the
		/// exit document step at the end.
		/// </summary>
		public bool SignDocument(out long lTpdoc, out long lNrDoc, ref string szErrorMsg)
		{
			lTpdoc = 0L;
			lNrDoc = 0L;
			szErrorMsg = string.Empty;
			using (DocLan docLan = new DocLan(this.m_db, this, this.m_Record, this.m_TercRecord))
			{
				object[] start = new object[1]
					{
                         m_Record.AI_Doc
                    };
				docLan.Load(DocBase.TIndex.TBLDocLan_IX_AI_Doc, start, start);
				if (docLan.First() == null)
				{
					this.ErrMsg = "Não é possível assinar o documento.Não existe Lançamento.";
					return false;
				}
			}
			if (!DocTpDoc.PermiteAssDigital(this.m_Record.TpDoc))
			{
				this.ErrMsg = string.Format("A série {0} não permite a assinatura digital.", Docum.Decode((uint)this.m_Record.TpDoc));
				return false;
			}
			if (!this.m_TpDocRecord.IsDocCertificado())
			{
				this.ErrMsg = "O documento não está marcado como documento certificado.";
				return false;
			}
			if (!string.IsNullOrEmpty(this.m_Record.Signature))
			{
				this.ErrMsg = "O documento já está assinado.";
				return false;
			}
			// Zero-total documents may be signed without payment even when the series requires
			// one.
			if (this.HasCCorrente() && this.m_TpDocRecord.PaymentRequired() && !this.IsPago() && this.m_Record.TotDoc != new decimal(0))
			{
				this.ErrMsg = "O documento não está pago.";
				return false;
			}
			// Only the lowest live number of the series may start without a predecessor; when the
			// series has no previous signature at all, the user is informed and signing goes on.
			// Example: NrDoc 12 otherwise needs document 11 to exist, be signed and equal the
			// series' LastNrDoc.
			if (this.GetFirstNrDoc(this.m_Record.TpDoc) == this.m_Record.NrDoc)
			{
				if (string.IsNullOrEmpty(this.m_TpDocRecord.LastSignature))
					MsgBox.Info("Vai ser criado o primeiro documento da serie sem assinatura anterior.");
			}
			else
			{
				if (!this.ExistDocument(this.m_Record.TpDoc, this.m_Record.NrDoc - 1L))
				{
					this.ErrMsg = "O numero de documento não é sequencial.";
					return false;
				}
				if (!this.IsSigned(this.m_Record.TpDoc, this.m_Record.NrDoc - 1L))
				{
					this.ErrMsg = "O documento anterior não está assinado.";
					return false;
				}
				if (this.m_Record.NrDoc - 1L != this.m_TpDocRecord.LastNrDoc)
				{
					this.ErrMsg = "Erro desconhecido.O número do documento anterior não corresponde ao número do último documento assinado na tabela de documentos.";
					return false;
				}
			}
			// The chain is tied to one year: the stored last date must fall in the current year.
			if (!string.IsNullOrEmpty(this.m_TpDocRecord.LastSignature) && this.m_TpDocRecord.LastDateDoc != 0L)
			{
				long lastDateDoc = m_TpDocRecord.LastDateDoc;
				DateTime exact = DateTime.ParseExact(lastDateDoc.ToString(), "yyyyMMdd", new CultureInfo("pt-PT"));
				if (exact.Year != DateTime.Now.Year)
				{
					this.ErrMsg = string.Format("A assinatura do último documento corresponde ao ano \"{0}\" deve correr a rotina para atualizar os dados da série de documento.", exact.Year);
					return false;
				}
			}
			if (string.IsNullOrEmpty(this.m_TpDocRecord.PrefSign) || string.IsNullOrEmpty(this.m_TpDocRecord.PrefSign.Trim()))
			{
				this.ErrMsg = string.Format("A série de documentos {0} não tem o prefixo de assinatura definido.", Docum.Decode((uint)this.m_TpDocRecord.TpDoc));
				return false;
			}
			if (this.m_TpDocRecord.SAFTTpDoc == 0L)
			{
				this.ErrMsg = string.Format("A série {0} não tem SAFT PT definido.", Docum.Decode((uint)this.m_Record.TpDoc));
				return false;
			}
			// The series' SAFT code is turned into its enum name, which prefixes the document
			// identifier in the signed string.
			string docSaftPt = ((TBLTpDoc.eTpDocSAFT) this.m_TpDocRecord.SAFTTpDoc).ToString();
			if (string.IsNullOrEmpty(docSaftPt))
			{
				this.ErrMsg = string.Format("Série {0}: SAFT PT desconhecido.", Docum.Decode((uint)this.m_Record.TpDoc));
				return false;
			}
			int keyVerOut = 0;
			DateTime now = DateTime.Now;
			// Entry date and time come from the same moment as the timestamp inside the signed
			// string, so the stored and signed values agree.
			long int64 = Convert.ToInt64(now.ToString("yyyyMMdd"));
			long num = Convert.ToInt64(now.ToString("HHmmss"));
			string str1 = DateTime.ParseExact(this.m_Record.DtDocum.ToString(), "yyyyMMdd", new CultureInfo("pt-PT")).ToString("yyyy-MM-dd");
			// Document identifier: SAFT code, a space, the series prefix and the decoded series
			// and number joined together.
			string str2 = string.Format("{0} {1}{2}", docSaftPt, m_TpDocRecord.PrefSign, Docum.Decode((uint)this.m_Record.TpDoc, (ulong)this.m_Record.NrDoc, true));
			// The total is signed as an absolute value, so a negative total signs the same digits
			// as a positive one; the previous signature closes the string.
			string startSecret = this.SAFT_PT(str1, now, str2, Math.Abs(this.m_Record.TotDoc), this.m_TpDocRecord.LastSignature);
			string szErrorMsg1 = DocHdr.SignDocument(startSecret, ref keyVerOut);
			if (string.IsNullOrEmpty(szErrorMsg1))
			{
				this.ErrMsg = "Falha ao assinar o documento.";
				return false;
			}
			this.m_Record.SystemEntryDate = int64;
			this.m_Record.SystemEntryTime = num;
			this.m_Record.Signature = szErrorMsg1;
			this.m_Record.SignatureVersion = keyVerOut;
			// The save goes through Update; the signature is already set, so CalcTotal returns
			// early and the signed totals are not changed.
			TBLDocHdr.Record record1 = this.m_Record = this.Update();
			if (record1 == null)
			{
				this.ErrMsg = "Erro ao actualizar o documento.";
				return false;
			}
			// The series chain is advanced only after the header is saved: the next signing checks
			// sequence against LastNrDoc and chains to LastSignature.
			this.m_TpDocRecord.LastNrDoc = this.m_Record.NrDoc;
			string signature = this.m_Record.Signature;
			this.m_TpDocRecord.LastSignature = signature;
			this.m_TpDocRecord.LastDateDoc = this.m_Record.DtDocum;
			TBLTpDoc.Record record3 = this.m_TpDocRecord = this.m_DocTpDoc.Update();
			if (record3 == null)
			{
				this.ErrMsg = "Erro ao actualizar a serie de documento.";
				return false;
			}
			// When a required payment is already settled, the method stops here, so no exit
			// document is generated in that branch.
			if (this.HasCCorrente())
			{
				bool flag = this.IsPago();
				if (this.m_TpDocRecord.PaymentRequired() && flag)
					return true;
				// Certified documents skip the current-account step in Insert and Update, so an
				// unpaid one gets its entry now.
				if (!flag)
					this.InsertLanCC();
			}
			// Signing an entry-type document also generates and signs an exit document from
			// current stock; its return code is discarded, so only the out values show what was
			// created.
			if (this.m_TpDocRecord.IsDocEntrada())
				DocHdr.OriginarDocSaida(out lTpdoc, out lNrDoc, ref szErrorMsg);
			return true;
		}

		/// <summary>
		/// Builds the signed text "DocDate;SystemEntryDate;InvoiceNo;GrossTotal;" followed by the
		/// previous hash when there is one. The sortable 's' format gives yyyy-MM-ddTHH:mm:ss, and
		/// the invariant culture writes two decimals with a point. Example: a total of 12.5 is
		/// written as 12.50.
		/// </summary>
		private string SAFT_PT(string DocDate, DateTime SystemEntryDate, string InvoiceNo, decimal GrossTotal, string LastHash)
		{
			var stringBuilder = new StringBuilder();
			stringBuilder.AppendFormat(CultureInfo.InvariantCulture, "{0};{1};{2};{3:0.00};", DocDate, SystemEntryDate.GetDateTimeFormats('s')[0], InvoiceNo, GrossTotal);
			if (!string.IsNullOrEmpty(LastHash))
				stringBuilder.Append(LastHash);
			return stringBuilder.ToString();
		}

		/// <summary>
		/// Lowest live number of the series; 0 when it has no live documents.
		/// </summary>
		public long GetFirstNrDoc(long tpdoc)
		{
			return this.m_db.ExecuteScalar<long>(string.Format("SELECT MIN({1}) N FROM {0} WHERE {2}={3} AND {4}<>{5};", "TBL_DocFch", "NrDoc", "TpDoc", tpdoc, "Deleted", (short)1));
		}

		/// <summary>
		/// Highest live number of the series; 0 when it has no live documents.
		/// </summary>
		public long GetLastNrDoc(long tpdoc)
		{
			return this.m_db.ExecuteScalar<long>(string.Format("SELECT MAX({1}) N FROM {0} WHERE {2}={3} AND {4}<>{5};", "TBL_DocFch", "NrDoc", "TpDoc", tpdoc, "Deleted", (short)1));
		}

		public bool IsFirstFromThisTypeDoc()
		{
			return this.GetFirstNrDoc(this.m_Record.TpDoc) == this.m_Record.NrDoc;
		}

		public bool IsLastFromThisTypeDoc()
		{
			return this.GetLastNrDoc(this.m_Record.TpDoc) == this.m_Record.NrDoc;
		}

		/// <summary>
		/// True when a row with that series and number exists, whatever its Deleted state; the
		/// query returns the number itself, so any match equals nrdoc.
		/// </summary>
		private bool ExistDocument(long tpdoc, long nrdoc)
		{
			return this.m_db.ExecuteScalar<long>(string.Format("SELECT {1} N FROM {0} WHERE {3}={4} AND {1}={2};", "TBL_DocFch", "NrDoc", nrdoc, "TpDoc", tpdoc)) == nrdoc;
		}

		public bool IsSigned()
		{
			return this.m_Record.IsSigned();
		}

		public bool IsAnulado()
		{
			return this.m_Record.IsAnulado();
		}

		/// <summary>
		/// Signed means a non-empty Signature on that row; history rows count as well.
		/// </summary>
		private bool IsSigned(long tpdoc, long nrdoc)
		{
			return !string.IsNullOrEmpty(this.m_db.ExecuteScalar<string>(string.Format("SELECT {5} N FROM {0} WHERE {3}={4} AND {1}={2};", "TBL_DocFch", "NrDoc", nrdoc, "TpDoc", tpdoc, "Signature")));
		}

		public bool IsAllSigned()
		{
			return this.IsAllSigned(this.m_Record.TpDoc);
		}

		/// <summary>
		/// Looks only at the highest live number; it relies on SignDocument refusing to sign a
		/// number whose predecessor is unsigned.
		/// </summary>
		private bool IsAllSigned(long tpdoc)
		{
			long nrdoc = this.m_db.ExecuteScalar<long>(string.Format("SELECT MAX({1}) N FROM {0} WHERE {2}={3} AND {4}<>{5};", "TBL_DocFch", "NrDoc", "TpDoc", tpdoc, "Deleted", (short)1));
			return this.IsSigned(tpdoc, nrdoc);
		}

		/// <summary>
		/// Raw Signature of that series and number, or what ExecuteScalar returns when no row
		/// matches.
		/// </summary>
		private string GetAss(long tpdoc, long nrdoc)
		{
			return this.m_db.ExecuteScalar<string>(string.Format("SELECT {5} N FROM {0} WHERE {3}={4} AND {1}={2};", "TBL_DocFch", "NrDoc", nrdoc, "TpDoc", tpdoc, "Signature"));
		}

		/// <summary>
		/// Inserts each pending observation on its own connection, keyed to this header with Tabela
		/// 1 and TpLin 1, the keys DeleteDocObsCDUs removes. The rows are added, not replaced, and
		/// the list itself is not cleared here.
		/// </summary>
		private void UpdateDocObs()
		{
			using (var sqlCeConnection = new SqlCeConnection(this.m_db.ConString))
			{
				if (this.LstDocObs == null || this.LstDocObs.Count <= 0)
					return;
				using (TBLDocObs tblDocObs = new TBLDocObs())
				{
					tblDocObs.Connection = sqlCeConnection;
					foreach (TBLDocObs.RecordEx recordEx in this.LstDocObs)
					{
						recordEx.Tabela = 1;
						recordEx.AIRec = this.m_Record.AI_Doc;
						recordEx.TpLin = 1;
						tblDocObs.Insert(recordEx);
					}
				}
			}
		}

		/// <summary>
		/// Builds and signs an exit document in the configured exit series on its own connection.
		/// The document is for the third party of the latest stock entry document, with one line
		/// per article that has positive stock, priced at the article's sale price. Aggregated
		/// articles get one aggregation row per positive aggregation. The method returns -1 with
		/// errMsg on any failure, and 0 when there is no entry document or after success. tpDocS is
		/// always set to the configured exit series; nrDocS is the new number once generated.
		/// </summary>
		public static int OriginarDocSaida(out long tpDocS, out long nrDocS, ref string errMsg)
		{
			long tpDocE = DraneTia.Program.Config.Doc.TpDocE;
			long tpDocS1 = DraneTia.Program.Config.Doc.TpDocS;
			int nrArm = DraneTia.Program.Config.Company.NrArm;
			tpDocS = tpDocS1;
			nrDocS = 0L;
			errMsg = string.Empty;
			int num = -1;
			if (tpDocE == 0L)
			{
				// Missing configuration is reported with the message the configuration object
				// provides.
				errMsg = DraneTia.Program.Config.Doc.GetMsgStatusString(1L);
				return num;
			}
			if (tpDocS1 == 0L)
			{
				errMsg = DraneTia.Program.Config.Doc.GetMsgStatusString(2L);
				return num;
			}
			using (BD_Base bdBase = new BD_Base(PDARegistry.DBPathFull))
			{
				bdBase.OpenConnection();
				// Highest entry number, deleted rows included; 0 means no entry document exists,
				// so there is nothing to generate.
				long num1 = bdBase.ExecuteScalar<long>(string.Format("SELECT MAX({1}) FROM {0} WHERE {2}={3};", "TBL_DocFch", "NrDoc", "TpDoc", tpDocE));
				if (num1 == 0L)
					return 0;
				// The exit document takes the third party of the highest-numbered entry document.
				long int64 = bdBase.ExecuteScalar<long>(string.Format("SELECT TOP (1) {1} FROM {0} WHERE {2}={3} AND {4}={5};", "TBL_DocFch", "AI_Terc", "TpDoc", tpDocE, "NrDoc", num1));
				if (int64 == 0L)
				{
					errMsg = "Erro ao consultar o número de terceiro do documento de entrada de stock.";
					return num;
				}
				using (DocArt docArt = new DocArt(bdBase))
				{
					docArt.Load(DocBase.TIndex.TBLArt_PK_AI_Art);
					TBLArt.Record recordEx = docArt.First();
					if (recordEx == null)
					{
						errMsg = "Não exitem artigos.";
						return num;
					}
					using (var docTpDoc = new DocTpDoc(bdBase))
					{
						object[] start1 = new object[1]
						{
                             Program.Config.Doc.TpDocS
                        };
						docTpDoc.Load(DocBase.TIndex.TBLTpDoc_PK_TpDoc, start1, start1);
						TBLTpDoc.Record recordEx1 = docTpDoc.First();
						if (recordEx1 == null)
						{
							errMsg = "A série de documentos de saída " + Docum.Decode((uint) tpDocS1) + " não existe.";
							return num;
						}
						// The exit series must be certified and must not move stock, so issuing it
						// records the stock without changing it.
						if (!recordEx1.IsDocCertificado())
						{
							errMsg = "A série de documentos de saída " + Docum.Decode((uint) tpDocS1) + " deve ter assinatura legal.";
							return num;
						}
						if (!recordEx1.NaoMovStock())
						{
							errMsg = "A série de documentos de saída " + Docum.Decode((uint) tpDocS1) + " não deve movimentar o stock.";
							return num;
						}
						if (nrArm == 0)
						{
							errMsg = "O armazém não está configurado.";
							return num;
						}
						// An exit series with no signature chain yet inherits the entry series'
						// chain. LastNrDoc falls back to the highest entry number when the entry
						// series has none. Example: entry LastNrDoc 0 and highest entry number 17
						// give exit LastNrDoc 17, so GenerateNrDoc later proposes at least 18.
						if (string.IsNullOrEmpty(recordEx1.LastSignature))
						{
							using (var docTpDoc1 = new DocTpDoc(bdBase))
							{
								object[] start2 = new object[1]
								{
                                     Program.Config.Doc.TpDocE
                                };
								docTpDoc1.Load(DocBase.TIndex.TBLTpDoc_PK_TpDoc, start2, start2);
								TBLTpDoc.Record recordEx2 = docTpDoc1.First();
								if (recordEx2 == null)
								{
									errMsg = "Erro ao ler os dados da série de documento de entrada de stock " + Docum.Decode((uint) tpDocE);
									return num;
								}
								recordEx1.LastNrDoc = recordEx2.LastNrDoc;
								recordEx1.LastDateDoc = recordEx2.LastDateDoc;
								recordEx1.LastSignature = recordEx2.LastSignature;
								long valueIfTrue = recordEx2.LastNrDoc == 0L ? num1 : recordEx2.LastNrDoc;
								recordEx1.LastNrDoc = valueIfTrue;
								recordEx1 = docTpDoc.Update();
								if (recordEx1 == null)
								{
									errMsg = docTpDoc.ErrMsg;
									return num;
								}
							}
						}
						using (var docHdr = new DocHdr(bdBase))
						{
							docHdr.Load(DocBase.TIndex.TBLDocHdr_PK_AI_Doc);
							TBLDocHdr.Record record = docHdr.Create();
							DateTime now = DateTime.Now;
							// Today's date as a yyyyMMdd number, from year * 10000 + month * 100 +
							// day.
							record.DtDocum = now.Year * 10000 + now.Month * 100 + now.Day;
							record.DtLimite = now.Year * 10000 + now.Month * 100 + now.Day;
							nrDocS = docHdr.GenerateNrDoc(recordEx1.TpDoc);
							record.NrArm = nrArm;
							record.TpDoc = tpDocS1;
							record.AI_Terc = int64;
							record.NrDoc = nrDocS;
							record.CPag = 0;
							record.MExp = 0;
							record.MPag = 0;
							record.Descnt = new decimal(0);
							record.Descnt1 = new decimal(0);
							record.TxIva0 = 0;
							record.TxIva1 = 0;
							record.TxIva2 = 0;
							record.TxIva3 = 0;
							record.TxIva4 = 0;
							record.Obs = string.Empty;
							record.Signature = string.Empty;
							record.SignatureVersion = 0;
							record.SystemEntryDate = 0L;
							record.SystemEntryTime = 0L;
							record.SignatureImage = null;
							// Certified series skip the current-account step on insert. The row is
							// then re-read by AI_Doc so the cursor is positioned and its
							// third-party and series lookups are filled.
							record = docHdr.Insert();
							long int64_6 = record.AI_Doc;
							TBLDocHdr.Record recordEx4 = docHdr.Get(new object[1]
							{
                                 int64_6
                            });
							if (recordEx4 == null)
							{
								errMsg = docHdr.ErrMsg;
								return num;
							}
							using (var docLan = new DocLan(bdBase, docHdr, recordEx4, docHdr.TercRecord))
							{
								object[] start3 = new object[1]
								{
                                     recordEx4.AI_Doc
                                };
								docLan.Load(DocBase.TIndex.TBLDocLan_IX_AI_Doc, start3, start3);
								// Imported mode keeps the quantities and prices set below when the
								// lines are inserted.
								docLan.ImportedDoc = true;
								for (recordEx = docArt.First(); recordEx != null; recordEx = docArt.Next())
								{
									// Articles with zero or negative stock get no line.
									if (!(recordEx.Qtd <= new decimal(0)))
									{
										TBLDocLan.Record from = docLan.Create(recordEx.AI_Art);
										bool flag = recordEx.HasAgrFlag();
										if (flag)
										{
											// For aggregated articles the line quantities come
											// from the aggregation rows added below; UniL is still
											// priced from the article's total Qtd.
											from.iQtd = new decimal(0);
											from.QtdA = 0L;
										}
										else
										{
											from.Qtd = recordEx.Qtd;
											from.QtdA = recordEx.QtdLog;
										}
										from.TxIVA = recordEx.TxIVA;
										// The sale price comes from the line cursor after Create
										// has loaded this article.
										from.UniB = docLan.GetPrecoVendaArtigo();
										from.UniL = recordEx.Qtd * from.UniB;
										from.Obs = string.Empty;
										from.Descnt = new decimal(0);
										from.Descnt1 = new decimal(0);
										from.Descnt2 = new decimal(0);
										from.Descnt3 = new decimal(0);
										from.Descnt4 = new decimal(0);
										from.Descnt5 = new decimal(0);
										from.Descnt6 = new decimal(0);
										from.Descnt7 = new decimal(0);
										TBLDocLan.Record record1;
										if ((record1 = docLan.Insert(true)) == null)
										{
											errMsg = docLan.ErrMsg;
											return num;
										}
										if (flag)
										{
											using (DocArtAgr docArtAgr = new DocArtAgr(bdBase))
											{
												object[] start4 = new object[1]
												{
                                                     recordEx.AI_Art
                                                };
												TBLArtAgr.Record recordEx5 = null;
												docArtAgr.Load(DocBase.TIndex.TBLArtAgr_IX_AI_Art, start4, start4);
												for (recordEx5 = docArtAgr.First(); recordEx5 != null; recordEx5 = docArtAgr.Next())
												{
													if (!(recordEx5.Qtd <= new decimal(0)))
													{
														using (DocLanAgr docLanAgr = new DocLanAgr(bdBase, docHdr, recordEx4, record1, recordEx))
														{
															object[] start5 = new object[1]
															{
                                                                 record1.AI_Lan
                                                            };
															docLanAgr.Load(DocBase.TIndex.TBLDocLanAgr_PK_AI_LanAI_Agr, start5, start5);
															TBLDocLanAgr.Record recordEx6 = docLanAgr.CreateAI(recordEx5.AI_Agr);
															if (recordEx6 == null)
															{
																errMsg = docLanAgr.ErrMsg;
																return num;
															}
															recordEx6.Qtd = recordEx5.Qtd;
															recordEx6.QtdA = recordEx5.QtdLog;
															if (docLanAgr.Insert() == null)
															{
																errMsg = docLanAgr.ErrMsg;
																return num;
															}
														}
													}
												}
											}
										}
										TBLDocLan.Record record2;
										// The line is saved again after its aggregations are
										// inserted.
										if ((record2 = docLan.Update()) == null)
										{
											errMsg = docLan.ErrMsg;
											return num;
										}
									}
								}
							}
							// This Update recomputes totals from the new lines, since the document
							// is neither imported nor signed yet.
							if (docHdr.Update() == null)
							{
								errMsg = docHdr.ErrMsg;
								return num;
							}
							string errorMsg = string.Empty;
							long lTpdoc;
							long lNrDoc;
							if (!docHdr.SignDocument(out lTpdoc, out lNrDoc, ref errorMsg))
							{
								errMsg = docHdr.ErrMsg;
								// When signing fails, the unsigned exit document is deleted in
								// user mode and errMsg carries the signing message.
								docHdr.Delete(DocBase.DeleteMode.ByUser);
								return num;
							}
							num = 0;
						}
					}
				}
			}
			return num;
		}

		/// <summary>
		/// Disposes the two lookup cursors opened by Load only on the first call, then lets the
		/// base class release the table cursor.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (!this.IsDisposed)
			{
				if (this.m_Terc != null)
				{
					this.m_Terc.Dispose();
					this.m_Terc = null;
				}
				if (this.m_DocTpDoc != null)
				{
					this.m_DocTpDoc.Dispose();
					this.m_DocTpDoc = null;
				}
			}
			base.Dispose(disposing);
		}
	}
}
