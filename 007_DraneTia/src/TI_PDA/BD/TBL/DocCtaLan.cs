/*
 * Manages the ledger entries in TBL_CtaLan. It reads them through a DocBase cursor, writes them
 * with a sign rule for credit document types, and links entries to one another through AI_Reg
 * while moving amounts between SaldoDoc, ValLctReg and ValLct. It can delete entries either after
 * checking that link graph or without checking it, and it builds SQL text for listings and totals
 * of pending, settled and related entries. A Load overload must run first: it binds m_Record and
 * m_NewRecord to the base buffers and opens the third-party and document-type lookups that each
 * navigation call refreshes through ExecRecord. Create and Insert work on m_NewRecord, while
 * Update, the delete methods and the relate and unrelate methods act on m_Record, the row under
 * the cursor. The relate and unrelate methods keep a running amount in m_ValLct across calls on
 * one instance when several entries are linked to one credit entry.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using pt.belsavia.mobile.lib;
using pt.belsavia.mobile.lib.Util;
using TI_PDA.Util;

using TBLCtaLan = TI_PDA.BD.TBL.IDB.TBL_CtaLan;
using TBLTerc = TI_PDA.BD.TBL.IDB.TBL_Terc;
using TBLDocFch = TI_PDA.BD.TBL.IDB.TBL_DocFch;

namespace TI_PDA.BD.TBL
{
    /// <summary>
    /// Relies on the DocBase cursor methods (Load_Ex, Get_Ex, First_Ex, Next_Ex and the rest) to
    /// fill m_NewBaseRecord and m_UpdBaseRecord, and reads those buffers through typed
    /// TBLCtaLan.Record views built in Load.
    /// </summary>
    public class DocCtaLan : DocBase
    {
        /// <summary> Colunas de TBL_CtaLan numa linha de "SELECT CC.*" </summary>
        public enum ICol : int { AI_DocCtLan = QUAVADEX.BD.TBL.TBLCtaLan.ECol.AI_Lct, NrDoc = QUAVADEX.BD.TBL.TBLCtaLan.ECol.NrDoc }

        /// <summary>
        /// Within this class the context is only stored and then handed to the temporary instances
        /// made by RelacionaDocumento and DesrelacionaDocumento; the static helpers always build
        /// their instances with Auto.
        /// </summary>
        public enum Contex : short{User=0, Auto};
        
        /// <summary>
        /// This is the buffer that Create returns and Insert reads and adjusts before writing.
        /// </summary>
        TBLCtaLan.Record      m_NewRecord;//set it on new
        /// <summary>
        /// This is the row that every navigation method returns and that Update, the delete methods
        /// and the relate methods read and change.
        /// </summary>
        TBLCtaLan.Record      m_Record;//set it on load or insert
        Contex                m_ctx;

        /// <summary>
        /// Refreshed by ExecRecord from m_Record.AI_Terc each time the cursor lands on a row, so it
        /// always describes the third party of the current entry.
        /// </summary>
        TBLTerc.Record        m_TercRecord;
        /// <summary>
        /// Opened over the third-party primary key by Load, kept open for ExecRecord lookups, and
        /// disposed in Dispose.
        /// </summary>
        DocTerc               m_Terc;

        /// <summary>
        /// Refreshed by ExecRecord from m_Record.TpDocPoc on each cursor move.
        /// </summary>
        TBLTpDocPoc.Record    m_TpDocPocRecord;
        /// <summary>
        /// Opened over the document-type primary key by Load and disposed in Dispose.
        /// </summary>
        DocTpDocPoc           m_DocPocTpDoc;

        /// <summary>
        /// Running amount for linking several entries to one credit entry. Each relate or unrelate
        /// call with multpicagens false resets it to 0, while calls with it true add to or subtract
        /// from it and then write it into m_Record.ValLct, so a sequence of such calls on one
        /// instance accumulates.
        /// </summary>
        decimal               m_ValLct = 0.0M;

        /// <summary>
        /// Reports the running amount with its sign flipped, e.g. m_ValLct 140 gives -140.
        /// </summary>
        public decimal ValLct{ get { return m_ValLct * -1;}}
        public TBLTpDocPoc.Record TpDocPocRecord { get { return m_TpDocPocRecord; } }
        public TBLTerc.Record TercRecord { get { return m_TercRecord; } }

        /// <summary>
        /// Only binds the instance to the table name; nothing is read until a Load overload runs,
        /// and Create and navigation depend on the buffers that Load sets up.
        /// </summary>
        public DocCtaLan(BD_Base db, Contex ctx)
            :
            base(db, "TBL_CtaLan")
        {
            m_ctx   = ctx;
        }

        /// <summary>
        /// Opens the cursor over index idx between the key bounds start and end, then builds the
        /// typed views over the base buffers. It also opens the third-party and document-type
        /// tables over their whole primary keys, so that ExecRecord can look up any AI_Terc or
        /// TpDocPoc by key.
        /// </summary>
        public void Load(TIndex idx, object[] start, object[] end)
        {
            Load_Ex(idx, start, end);
            m_NewRecord = new TBLCtaLan.Record(m_NewBaseRecord);
            m_Record = new TBLCtaLan.Record(m_UpdBaseRecord);

            m_Terc = new DocTerc(m_db); m_Terc.Load(TIndex.TBLTerc_PK_AI_Terc);
            m_DocPocTpDoc = new DocTpDocPoc(m_db); m_DocPocTpDoc.Load(TIndex.TBLTpDocPoc_PK_TpDocPoc);
        }
        /// <summary>
        /// Same setup as the index overload, but the rows come from the SQL text qry; updattable is
        /// passed to the base so that the rows can later be written through Update.
        /// </summary>
        public override void Load(string qry, bool updattable)
        {
            base.Load(qry, updattable);
            m_NewRecord = new TBLCtaLan.Record(m_NewBaseRecord);
            m_Record = new TBLCtaLan.Record(m_UpdBaseRecord);
            m_Terc = new DocTerc(m_db); m_Terc.Load(TIndex.TBLTerc_PK_AI_Terc);
            m_DocPocTpDoc = new DocTpDocPoc(m_db); m_DocPocTpDoc.Load(TIndex.TBLTpDocPoc_PK_TpDocPoc);
        }

        /// <summary>
        /// Null bounds are passed on to Load_Ex for the full index, with no key range.
        /// </summary>
        public void Load(TIndex idx)
        {
            Load(idx, null, null);
        }

        /// <summary>
        /// Create_Ex prepares a fresh row in the base new-row buffer. m_NewRecord was bound to that
        /// buffer in Load, so a Load must have run first; the caller fills the returned record and
        /// then calls Insert.
        /// </summary>
        public TBLCtaLan.Record Create()
        {
            Create_Ex();
            return m_NewRecord;
        }

        /// <summary>
        /// A null result from the base means the cursor has no row to give (past the end, or key
        /// not found), and the lookups are left as they were. Otherwise the third-party and
        /// document-type records for the current row are fetched, so that TercRecord and
        /// TpDocPocRecord match what is returned.
        /// </summary>
        private TBLCtaLan.Record ExecRecord(UpdateRecord ur)
        {
            if (ur == null)
            {
                return null;
            }
            m_TercRecord = m_Terc.Get(m_Record.AI_Terc);
            m_TpDocPocRecord = m_DocPocTpDoc.Get(m_Record.TpDocPoc);
            return m_Record;
        }
        /// <summary>
        /// The values are key column values handed to Get_Ex for the index chosen by the last Load.
        /// </summary>
        public TBLCtaLan.Record Get(params object[] value)
        {
            return ExecRecord(Get_Ex(value));
        }
        /// <summary>
        /// Passes the index and key values on to the base Exist&lt;string&gt; and returns its
        /// result unchanged.
        /// </summary>
        public string Exist(TIndex idx, params object[] value)
        {
            return Exist<string>(idx, value);
        }
        /// <summary>
        /// Re-reads the row at the current cursor position and refreshes the lookups.
        /// </summary>
        public TBLCtaLan.Record Get()
        {
            return ExecRecord(Get_Ex());
        }
        /// <summary>
        /// Advances the cursor; the loops in this class use the null return as the end-of-rows
        /// signal.
        /// </summary>
        public TBLCtaLan.Record Next()
        {
            return ExecRecord(Next_Ex());
        }
        /// <summary>
        /// Moves to the first row of the loaded set; the delete loops call this again to restart a
        /// scan after rows have been removed.
        /// </summary>
        public TBLCtaLan.Record First()
        {
            return ExecRecord(First_Ex());
        }
        public TBLCtaLan.Record Prev()
        {
            return ExecRecord(Prev_Ex());
        }
        public TBLCtaLan.Record Last()
        {
            return ExecRecord(Last_Ex());
        }

        
        /// <summary>
        /// Credit document types are stored with a negative amount. A positive value of 100 on a
        /// credit type is written as -100, and its opening SaldoDoc is set to -100 as well. Zero,
        /// an amount that is already negative, and every debit type are left as they are.
        /// </summary>
        public TBLCtaLan.Record Insert()
        {
            decimal nrvalor = m_NewRecord.ValLct;
            // The static check on m_NewRecord.TpDocPoc is used because the instance IsCredito
            // reads m_Record, which is not the row being inserted.
            if (DocTpDocPoc.IsCredito(m_NewRecord.TpDocPoc) && nrvalor > 0)
            {
                nrvalor *= -1;
                m_NewRecord.ValLct = nrvalor;
                m_NewRecord.SaldoDoc = nrvalor;
            }
            // On success the caller gets m_Record, the view over the base update buffer, not
            // m_NewRecord; a failed Insert_Ex gives null.
            if (Insert_Ex() != null)
            {
                return m_Record;
            }
            return null;
        }
        /// <summary>
        /// Applies the same negative-sign rule to the current row before writing, but only to
        /// ValLct: SaldoDoc is written exactly as the caller left it.
        /// </summary>
        public TBLCtaLan.Record Update()
        {
            decimal nrvalor = m_Record.ValLct;
            if (IsCredito() && nrvalor > 0)
            {
                nrvalor *= -1;
                m_Record.ValLct = nrvalor;
            }
            if (Update_Ex() != null)
            {
                return m_Record;
            }
            return null;
        }

        /// <summary>
        /// Uses its own connection to the database file named in PDARegistry. For each code in
        /// doclist it decodes the document type, opens the TpDocPoc-NrDoc index with that single
        /// value as both lower and upper bound, and walks the matching rows. Each row with no link
        /// in either direction is deleted, and linked rows are skipped.
        /// </summary>
        internal static int DeleteFactEmAberto(string[] doclist)
        {
            using (BD_Base mTmpDB = new BD_Base(PDARegistry.DBPathFull))
            {
                mTmpDB.OpenConnection();
                using (DocCtaLan mTmpTable1 = new DocCtaLan(mTmpDB, DocCtaLan.Contex.Auto))
                {
                    for (int i = 0; i < doclist.Length; i++)
                    {
                        // Only the first key column is supplied, so the range covers every number
                        // of that document type.
                        object[] key = new object[] { DocTpDocPoc.Decode(doclist[i]) };

                        mTmpTable1.Load(TIndex.TBLCtaLan_IX_TpDocPocNrDoc, key, key);
                        TBLCtaLan.Record rec = mTmpTable1.First();
                        while (rec != null)
                        {
                            if (!mTmpTable1.TemRelacionamento())
                            {
                                // DeleteMode.None goes through the overridden Delete, which checks
                                // the links again and may also delete a third party that was
                                // created on the device.
                                mTmpTable1.Delete(DeleteMode.None);
                        }
                            rec = mTmpTable1.Next();
                    }
                }
                }
            }
            return 0;
        }
        /// <summary>
        /// Deletes sent entries whose DtLct lies within dtI and dtF inclusive, with both dates as
        /// yyyyMMdd numbers. It does this in two passes on two connections: the first collects
        /// candidates, and the second cascades a delete on each, so the scanning cursor only reads.
        /// </summary>
        internal static void DeleteFactEnviadas(long dtI, long dtF)
        {
            // When both bounds are 0, the range becomes a fixed early start up to today's date,
            // formatted yyyyMMdd.
            if (dtI == 0 && dtF == 0)
            {
                dtI = 20000101;
                dtF = Convert.ToInt64(DateTime.Now.ToString("yyyyMMdd"));
            }
            List<TBLCtaLan.RecordEx> recs = new List<TBLCtaLan.RecordEx>();
            using (BD_Base mTmpDB = new BD_Base(PDARegistry.DBPathFull))
            {
                mTmpDB.OpenConnection();

                using (DocCtaLan mTmpTable1 = new DocCtaLan(mTmpDB, DocCtaLan.Contex.Auto))
                {
                    mTmpTable1.Load(TIndex.TBLCtaLan_PK_AI_CtLan);
                    TBLCtaLan.Record rec = mTmpTable1.First();
                    while (rec != null)
                    {
                        // Both bounds are inclusive: an entry dated exactly dtI or exactly dtF is
                        // a candidate.
                        if (rec.DocEnviado == 1 && (rec.DtLct >= dtI && rec.DtLct<=dtF))
                        {
                            if (!mTmpTable1.TemRelacionamento()) //ensure record is orphan
                        {
                                TBLCtaLan.RecordEx recex = new TBLCtaLan.RecordEx(rec);
                                recs.Add(recex);
                            }
                            else if (!mTmpTable1.IsPointedBySomeOneThatIsNotSended() && !mTmpTable1.IsPointingToSomeOneThatIsNotSended() &&
                                !mTmpTable1.IsPointedBySomeOneThatIsNotSaldado() && !mTmpTable1.IsPointingToSomeOneThatIsNotSaldado())
                            {
                                // Each candidate is held as a RecordEx so that it can be used in
                                // the second pass after this cursor and connection are gone.
                                TBLCtaLan.RecordEx recex = new TBLCtaLan.RecordEx(rec);
                                recs.Add(recex);
                            }
                        }
                        rec = mTmpTable1.Next();
                    }
                } //final using

            }  //final using 1-db

            string err;
            using (BD_Base db1 = new BD_Base(PDARegistry.DBPathFull))
            {
                db1.OpenConnection();
                err = string.Empty;
                foreach (TBLCtaLan.RecordEx rx in recs)
                {
                    // Each candidate is removed together with its direct neighbours; any error
                    // text from DeleteCascade is written into err.
                    DeleteCascade(rx, db1, ref err);
                }
            }//final using-db1
        }


        /// <summary>
        /// Refuses to delete an entry that has a link in either direction and explains why in
        /// ErrMsg. Before the base delete it captures what it needs afterwards: the third party,
        /// whether the type is credit, and the number data used to rewind the series counter.
        /// </summary>
        public override bool Delete(DocBase.DeleteMode mode)
        {
            if (TemRelacionamento())
            {
                ErrMsg = "Este registo tem documentos relacionados.";
                return false;
            }
            long lastTerceiro = m_Record.AI_Terc;
            long nrdoc = 0;
            long tpdoc = 0;
            bool creditodoc = IsCredito();
            // Count only counts unsent entries of the series. So this holds when exactly one
            // unsent entry of this type exists; with an unsent credit entry it usually means the
            // entry being deleted is the last one left.
            if (Count(m_Record.TpDocPoc) == 1)
            {
                nrdoc = m_Record.NrDoc;
                tpdoc = m_Record.TpDocPoc;
            }
            bool result = base.Delete(mode);
            if (result)
            {
                // For a credit series, the deleted number becomes the series' UltimoNr, and
                // GenerateNrDoc then continues from it. For example, deleting the only unsent
                // entry with number 57 stores 57, and the next generated number is 58.
                if (creditodoc)
                {
                    if (nrdoc != 0 && tpdoc != 0)
                    {
                        //updating LastNr
                        using (DocTpDocPoc obDocPocTpDoc = new DocTpDocPoc(m_db))
                        {
                            object[] key = new object[] { tpdoc };
                            obDocPocTpDoc.Load(TIndex.TBLTpDocPoc_PK_TpDocPoc, key, key);
                            TBLTpDocPoc.Record recDocPoc = obDocPocTpDoc.First();
                            // If the series row is missing or cannot be updated, only ErrMsg is
                            // set; the entry has already been deleted and result stays as the base
                            // returned it.
                            if (recDocPoc == null)
                            {
                                ErrMsg = String.Format("A série {0} não existe.",DocTpDocPoc.Code((uint)tpdoc));
                            }
                            else
                            {
                                recDocPoc.UltimoNr = nrdoc;
                                recDocPoc = recDocPoc = obDocPocTpDoc.Update();

                                if (recDocPoc == null)
                                {
                                    ErrMsg = String.Format("Erro ao atualizar o último número de documento da série {0}.", DocTpDocPoc.Code((uint)tpdoc));
                                }
                            }
                        }
                    }
                }
            }
            // A negative AI_Terc marks a third party created on the device; DeleteTercCriadoNoPDA
            // is given that id once the delete has been attempted.
            if (lastTerceiro < 0)
            {
                DocTerc.DeleteTercCriadoNoPDA(lastTerceiro, m_db);
            }
            return result;
        }
        /// <summary>
        /// Deletes the current row in ByDocSended mode without looking at its links. The cascade
        /// and invoice deletions use it after doing their own checks. A third party created on the
        /// device (negative id) is then passed to DeleteTercCriadoNoPDA.
        /// </summary>
        public bool DeleteSemTestarRelacionamento()
        {
            long lastTerceiro = m_Record.AI_Terc;
            bool result = base.Delete(DocBase.DeleteMode.ByDocSended);
            if (lastTerceiro < 0)
            {
                DocTerc.DeleteTercCriadoNoPDA(lastTerceiro, m_db);
            }
            return result;
        }
        /// <summary>
        /// Scans the whole table by primary key and deletes each row that points at rec (its AI_Reg
        /// equals rec.AI_Lct) or that rec points at (its AI_Lct equals rec.AI_Reg). It then fetches
        /// rec itself by key and deletes it. Only direct neighbours are removed; rows linked to
        /// those neighbours are not visited.
        /// </summary>
        public static bool DeleteCascade(TBLCtaLan.RecordEx rec, BD_Base db, ref string err)
        {
            using (DocCtaLan obj = new DocCtaLan(db, DocCtaLan.Contex.Auto))
            {
                obj.Load(TIndex.TBLCtaLan_PK_AI_CtLan);
                TBLCtaLan.Record pr = obj.First();
                while (pr != null)
                {
                    if (pr.AI_Reg == rec.AI_Lct || pr.AI_Lct == rec.AI_Reg)
                    {
                        // The first failed delete stops the cascade: err takes the instance's
                        // ErrMsg, and rows already deleted stay deleted.
                        if (!obj.DeleteSemTestarRelacionamento())
                        {
                            err = obj.ErrMsg;
                            return false;
                        }
                    }
                    pr = obj.Next();
                }
                // The entry may have been removed by the scan above, in which case Get returns
                // null and nothing more is deleted here.
                pr = obj.Get(rec.AI_Lct);
                if (pr != null)
                {
                    if (!obj.DeleteSemTestarRelacionamento())
                    {
                        err = obj.ErrMsg;
                        return false;
                    }
                }
            }//final using
            // Handles the third party of rec itself, in addition to the handling inside
            // DeleteSemTestarRelacionamento for each row deleted.
            if (rec.AI_Terc < 0)
            {
                DocTerc.DeleteTercCriadoNoPDA(rec.AI_Terc, db);
            }
            return true;
        }
        /// <summary>
        /// Runs the static cascade on the current row and this connection, and copies any error
        /// text into ErrMsg.
        /// </summary>
        public bool DeleteCascade()
        {
            string err = string.Empty;
            TBLCtaLan.RecordEx rec = new TBLCtaLan.RecordEx(m_Record);
            bool r = DeleteCascade(rec, m_db, ref err);
            if (!r)
            {
                ErrMsg = err;
            }
            return r;
        }

        /// <summary>
        /// Looks at the entry this one points at. With AI_Reg 0 there is no such entry and the
        /// answer is false without a query. Otherwise the query returns that entry's AI_Lct only if
        /// its DocSaldado is 0, and the code treats any non-zero result as a match.
        /// </summary>
        internal bool IsPointingToSomeOneThatIsNotSaldado()
        {
            if (m_Record.AI_Reg == 0)
            {
                return false;
            }

            StringBuilder s = new StringBuilder();

            s.AppendFormat("SELECT TOP (1) {1} FROM {0} WHERE {1}={2} AND {3}=0;",    //track aireg
                TBLCtaLan.NAME,
                TBLCtaLan.AI_Lct,
                m_Record.AI_Reg,
                TBLCtaLan.DocSaldado);

            long res = m_db.ExecuteScalar<long>(s.ToString());
            return (res != 0);
        }
        /// <summary>
        /// Same outgoing check as above, but the condition is DocEnviado different from 1, so both
        /// 0 and any other value count as unsent.
        /// </summary>
        internal bool IsPointingToSomeOneThatIsNotSended()
        {
            if (m_Record.AI_Reg == 0)
            {
                return false;
            }

            StringBuilder s = new StringBuilder();

            s.AppendFormat("SELECT TOP (1) {1} FROM {0} WHERE {1}={2} AND {3}<>{4};",    //track aireg
                TBLCtaLan.NAME,
                TBLCtaLan.AI_Lct,
                m_Record.AI_Reg,
                TBLCtaLan.DocEnviado,
                (short)1);

            long res = m_db.ExecuteScalar<long>(s.ToString());
            return (res != 0);
        }
        /// <summary>
        /// Incoming direction: looks for any row whose AI_Reg holds this entry's AI_Lct and whose
        /// DocEnviado is not 1. No AI_Reg guard is needed because the search key is this entry's
        /// own id.
        /// </summary>
        internal bool IsPointedBySomeOneThatIsNotSended()
        {
            StringBuilder s = new StringBuilder();

            s.AppendFormat("SELECT TOP (1) {1} FROM {0} WHERE {1}={2} AND {3}<>{4};",    //track aireg
                TBLCtaLan.NAME,
                TBLCtaLan.AI_Reg,
                m_Record.AI_Lct,
                TBLCtaLan.DocEnviado,
                (short)1);

            long res = m_db.ExecuteScalar<long>(s.ToString());
            return (res != 0);
        }
        /// <summary>
        /// Incoming direction for the settled flag: a match is any row pointing at this entry with
        /// DocSaldado 0.
        /// </summary>
        internal bool IsPointedBySomeOneThatIsNotSaldado()
        {
            StringBuilder s = new StringBuilder();

            s.AppendFormat("SELECT TOP (1) {1} FROM {0} WHERE {1}={2} AND {3}=0;",    //track aireg
                TBLCtaLan.NAME,
                TBLCtaLan.AI_Reg,
                m_Record.AI_Lct,
                TBLCtaLan.DocSaldado);

            long res = m_db.ExecuteScalar<long>(s.ToString());
            return (res != 0);
        }
        
        
        
        /// <summary>
        /// Opens its own connection, finds the entry ailan, and sets DocEnviado to 1 on the rows
        /// returned by the related-entries query. Those rows belong to the same third party and
        /// either point at ailan or are the entry ailan points at.
        /// </summary>
        public static void MarkAsSended(long ailan)
        {
            using (BD_Base mTmpDB = new BD_Base(PDARegistry.DBPathFull))
            {
                mTmpDB.OpenConnection();
                //Set flag to enviado to all relacionados
                using (DocCtaLan mTmpTable1 = new DocCtaLan(mTmpDB, DocCtaLan.Contex.Auto))
                {
                    object[] key = new object[] { ailan };
                    mTmpTable1.Load(TIndex.TBLCtaLan_PK_AI_CtLan, key, key);
                    TBLCtaLan.Record rec = mTmpTable1.First();
                    // The assertion reports a missing entry, and the following check then returns
                    // without changing anything.
                    System.Diagnostics.Trace.Assert(rec != null, "DocCtaLan.MarkAsSended: documento inexistente");
                    if (rec == null)
                    {
                        return;
                    }
                    long tpdoc = rec.TpDocPoc;
                    long aiterc = rec.AI_Terc;
                    long aireg = rec.AI_Reg;
                    // The same instance is reloaded from SQL text with updattable true, so the
                    // Update calls in the loop can write the flag back.
                    mTmpTable1.Load((Qry_GetDocsRelacionadosToSendToBelsaVia(tpdoc, ailan, aiterc, aireg).ToString()), true);
                    rec = mTmpTable1.First();
                    while (rec != null)
                    {
                        // Rows already marked are skipped, so only rows whose flag changes are
                        // written.
                        if (rec.DocEnviado != 1)
                        {
                            rec.DocEnviado = 1;
                            mTmpTable1.Update();
                        }
                        rec = mTmpTable1.Next();
                    }
                }
            }
        }

        /// <summary>
        /// Deletes a sent entry together with its direct neighbours, and with entries those
        /// neighbours point at, only when the whole group is sent and settled. A first pass checks
        /// everything and returns false with nothing deleted if any member fails (ErrMsg stays
        /// unset in those cases). A second pass then deletes the neighbours, this entry and the
        /// queued entries.
        /// </summary>
        public bool DeleteFactura()
        {
            ArrayList docsToDelete = new ArrayList();
            if (m_Record.DocEnviado != 1)
            {
                ErrMsg = "O documento não está marcado como enviado.";
                return false;
            }
            TBLCtaLan.Record rec = null;
            using (DocCtaLan obj = new DocCtaLan(m_db, DocCtaLan.Contex.Auto))
            {
                obj.Load((Qry_GetDocsRelacionadosToSendToBelsaVia(m_Record.TpDocPoc, m_Record.AI_Lct, m_Record.AI_Terc, m_Record.AI_Reg).ToString()), true);
                rec = obj.First();
                rec = obj.First();
                while (rec != null)
                {
                    // Every neighbour must be both sent and settled; one that is not stops the
                    // whole deletion before any row is removed.
                    if (rec.DocEnviado != 1 || rec.DocSaldado != 1)
                    {
                        return false;
                    }
                    // The neighbour points at a third entry other than this one. That entry, and
                    // every link it has in either direction, must be sent and settled as well, and
                    // it is queued for a cascade delete after this entry is gone.
                    if (rec.AI_Reg != 0 && rec.AI_Reg != m_Record.AI_Lct)
                    {
                        using (DocCtaLan dtmp = new DocCtaLan(m_db, Contex.Auto))
                        {
                            object[] key = new object[] { rec.AI_Reg }; 
                            dtmp.Load(TIndex.TBLCtaLan_PK_AI_CtLan, key, key);
                            TBLCtaLan.Record recx = dtmp.First();
                            if (recx != null)
                            {
                                if (recx.DocEnviado != 1 || recx.DocSaldado != 1 ||
                                    dtmp.IsPointingToSomeOneThatIsNotSaldado() ||
                                    dtmp.IsPointingToSomeOneThatIsNotSended() ||
                                    dtmp.IsPointedBySomeOneThatIsNotSaldado() ||
                                    dtmp.IsPointedBySomeOneThatIsNotSended()
                                    )
                                {
                                    return false;
                                }
                                docsToDelete.Add(recx.AI_Lct);
                            }
                        }
                    }
                    // obj's current row is the neighbour, so this checks the rows that point at
                    // the neighbour.
                    if (obj.IsPointedBySomeOneThatIsNotSended() ||
                        obj.IsPointedBySomeOneThatIsNotSaldado())
                    {
                        return false;
                    }

                    rec = obj.Next();
                }
                // Second pass over the same neighbour rows. A failure here returns false after
                // earlier rows may already have been deleted.
                rec = obj.First();
                while (rec != null)
                {
                    if (!obj.DeleteSemTestarRelacionamento())
                    {
                        ErrMsg = "Erro ao eliminar os relacionamentos da factura.";
                        return false;
                    }
                    rec = obj.Next();
                }
                long lastterc = m_Record.AI_Terc;
                // The entry itself goes through the base delete directly, with no link check,
                // because its neighbours were removed just above.
                if (!base.Delete(DocBase.DeleteMode.ByDocSended))
                {
                    ErrMsg = "Erro ao eliminar afactura.";
                    return false;
                }
                if (docsToDelete.Count > 0)
                {
                    using (DocCtaLan dtmp = new DocCtaLan(m_db, Contex.Auto))
                    {
                        for (int i = 0; i < docsToDelete.Count; i++)
                        {
                            object[] key = new object[] { docsToDelete[i] };
                            dtmp.Load(TIndex.TBLCtaLan_PK_AI_CtLan, key, key);  
                            TBLCtaLan.Record recx = dtmp.First();
                            if (recx != null)
                            {
                                // Each queued entry is removed with its own direct neighbours
                                // through the cascade.
                                dtmp.DeleteCascade();
                            }

                        }
                    }
                }
                // The third party id was read before the deletes; a negative id marks one created
                // on the device.
                if (lastterc < 0)
                {
                    DocTerc.DeleteTercCriadoNoPDA(lastterc, m_db);
                }
            }
            return true;
        }
        /// <summary>
        /// Finds every sent entry with TpDocPoc between 2049 and 3047 inclusive and tries
        /// DeleteFactura on each one, reporting progress when a progress bar is given.
        /// </summary>
        public static void DeleteDocsEnviados(BD_Base db, QUAVADEX.Ctrl.PrgssBar progress)
        {
            String qry = string.Format("SELECT * FROM {0} WHERE {1}={3} AND {2} BETWEEN {4} AND {5};",
                   TBLCtaLan.NAME,
                   TBLCtaLan.DocEnviado,
                   TBLCtaLan.TpDocPoc
                   , (short)1
                   , 2049
                   , 3047);


            int nr = 0;
            using (DocCtaLan obj = new DocCtaLan(db, DocCtaLan.Contex.Auto))
            {
                obj.Load(qry, true);
                TBLCtaLan.Record rec = obj.First();
                // With no matching rows there is nothing to delete, and the progress bar is left
                // untouched.
                if (rec == null)
                {
                    return;
                }
                rec = obj.First();
                while (rec != null)
                {
                    // After a successful deletion the cursor is reset to First and the loop resumes
                    // from that row without advancing. A failed
                    // DeleteFactura simply moves on, so unsendable rows do not stop the loop.
                    if (obj.DeleteFactura())
                    {
                        rec = obj.First();
                        if (progress != null)
                        {
                            // The percentage uses integer division and is capped at 99. For
                            // example, with progress.Count 40, the third deletion gives 300 / 40 =
                            // 7.
                            progress.SetValue(Math.Min((++nr * 100) / progress.Count, 99));
                        }
                        continue;
                    }
                    rec = obj.Next();
                }
            }
        }

        /// <summary>
        /// Reads the Flags value of the document type, turns on the MovAutomatica bit with
        /// MUtil.SetBit so that the other bits are kept, and writes the value back. It succeeds
        /// only when exactly one series row was updated.
        /// </summary>
        private bool SetFlagMovAutomatica(long tpdoc)
        {
            string s = string.Format("SELECT TOP (1) {1} FROM {0} WHERE {2}={3};",
                TBLTpDocPoc.NAME,
                TBLTpDocPoc.Col.Flags,
                TBLTpDocPoc.Col.TpDocPoc,
                tpdoc);

            ulong r1 = Convert.ToUInt64(m_db.ExecuteScalar<long>(s));    //Obter tipo de doc
            MUtil.SetBit(ref r1, (ushort)TBLTpDocPoc.DFlags.MovAutomatica, true);
            s = string.Format("UPDATE {0} SET {1}={2} WHERE {3}={4};",
                TBLTpDocPoc.NAME,
                TBLTpDocPoc.Col.Flags,
                r1,
                TBLTpDocPoc.Col.TpDocPoc,
                tpdoc);
            int nr = m_db.ExecNonQuery(s);
            return nr == 1;
        }
        /// <summary>
        /// Picks the row being created when the base marks a new record in progress, otherwise the
        /// current row, and tests that row's document type.
        /// </summary>
        public bool IsMovAutomatica()
        {
            return IsMovAutomatica(((m_IsnewRecord) ? m_NewRecord : m_Record).TpDocPoc);
        }
        /// <summary>
        /// Reads the Flags value of the series and reports whether the MovAutomatica bit is set.
        /// </summary>
        private bool IsMovAutomatica(long tpdoc)
        {
            string s = string.Format("SELECT TOP (1) {1} FROM {0} WHERE {2}={3};",
                TBLTpDocPoc.NAME,
                TBLTpDocPoc.Col.Flags,
                TBLTpDocPoc.Col.TpDocPoc,
                tpdoc);

            ulong r2 = Convert.ToUInt64(m_db.ExecuteScalar<long>(s));    //Obter tipo de doc
            return MUtil.GetBit(r2, (ushort)TBLTpDocPoc.DFlags.MovAutomatica);
        }
        /// <summary>
        /// The next number is one more than the larger of two values: the highest NrDoc already
        /// stored for the series, counting sent entries too, and the series' UltNr column. For
        /// example, a table maximum of 12 and UltNr 15 give 16; if both are below 1, the result is
        /// 1.
        /// </summary>
        public long GenerateNrDoc(long tpdocpoc)
        {
            string s1 = string.Format("SELECT MAX({1}) N FROM {0} WHERE {2}={3};",   //Last Doc in BDD
                TBLCtaLan.NAME,
                TBLCtaLan.NrDoc,
                TBLCtaLan.TpDocPoc,
                tpdocpoc);

            long r1 = m_db.ExecuteScalar<long>(s1);

            s1 = string.Format("SELECT TOP (1) {1} FROM {0} WHERE {2}={3};",   //Ultimo nr
                TBLTpDocPoc.NAME,
                "UltNr",
                TBLTpDocPoc.Col.TpDocPoc,
                tpdocpoc);

            long r2 = m_db.ExecuteScalar<long>(s1);

            long nr = Math.Max(r1, r2);
            if (nr >= 1)
            {
                return ++nr;
            }
            else
            {
                return 1;
            }
        }
        /// <summary>
        /// Smallest number among the unsent entries of the series; sent entries are ignored.
        /// </summary>
        public long GetFirstNrDoc(long tpdocpoc)
        {
            String s = string.Format("SELECT MIN({1}) N FROM {0} WHERE {2}={3} AND {4}<>{5};",
                TBLCtaLan.NAME,
                TBLCtaLan.NrDoc,
                TBLCtaLan.TpDocPoc,
                tpdocpoc,
                TBLCtaLan.DocEnviado,
                (short)1);

            return m_db.ExecuteScalar<long>(s);
        }
        /// <summary>
        /// Largest number among the unsent entries of the series, which is what
        /// IsLastFromThisTypeDoc compares against.
        /// </summary>
        public long GetLastNrDoc(long tpdocpoc)
        {
            String s = string.Format("SELECT MAX({1}) N FROM {0} WHERE {2}={3} AND {4}<>{5};",
                TBLCtaLan.NAME,
                TBLCtaLan.NrDoc,
                TBLCtaLan.TpDocPoc,
                tpdocpoc,
                TBLCtaLan.DocEnviado,
                (short)1);

            return m_db.ExecuteScalar<long>(s);
        }
        /// <summary>
        /// Counts only unsent entries; the overridden Delete uses this count to decide whether to
        /// rewind the series counter.
        /// </summary>
        public int Count(long tpdocpoc)
        {
            String s = string.Format("SELECT COUNT(*) N FROM {0} WHERE {1}={2} AND {3}<>{4};",
                TBLCtaLan.NAME,
                TBLCtaLan.TpDocPoc,
                tpdocpoc,
                TBLCtaLan.DocEnviado,
                (short)1);

            return m_db.ExecuteScalar<int>(s);
        }

        /// <summary>
        /// For example, with unsent numbers 5, 6 and 7 in the series, only the entry numbered 5
        /// answers true.
        /// </summary>
        public bool IsFirstFromThisTypeDoc()
        {
            return GetFirstNrDoc(m_Record.TpDocPoc) == m_Record.NrDoc;
        }
        /// <summary>
        /// With unsent numbers 5, 6 and 7, only number 7 answers true; a sent entry is not in that
        /// set.
        /// </summary>
        public bool IsLastFromThisTypeDoc()
        {
            return GetLastNrDoc(m_Record.TpDocPoc) == m_Record.NrDoc;
        }
        /// <summary>
        /// Any entry of that type and number counts, whether sent or not; a non-zero AI_Lct means
        /// one was found.
        /// </summary>
        public bool ExistNrDoc(long tpDocPoc, long nrdoc)
        {
            string s1 = string.Format("SELECT TOP (1) {5} FROM {0} WHERE {1}={2} AND {3}={4}",
                TBLCtaLan.NAME,
                TBLCtaLan.TpDocPoc,
                tpDocPoc,
                TBLCtaLan.NrDoc,
                nrdoc,
                TBLCtaLan.AI_Lct);

            return 0 != m_db.ExecuteScalar<long>(s1);
        }
        public bool IsDebito()
        {
            return DocTpDocPoc.IsDebito(m_Record.TpDocPoc);
        }
        public bool IsCredito()
        {
            return DocTpDocPoc.IsCredito(m_Record.TpDocPoc);
        }
        /// <summary>
        /// Ref holds an encoded document reference. DocTpDoc.Decode splits it into a type and a
        /// number, and the entry has an associated document only if a TBL_DocFch row with that type
        /// and number exists. An empty Ref, or a decoded type or number of 0, gives false without a
        /// query.
        /// </summary>
        public bool TemDocumentoAssociado()
        {
            string refer = m_Record.Ref;
            if (String.IsNullOrEmpty(refer))
            {
                return false;
            }
            int nrdoc = 0;
            int tpdoc = DocTpDoc.Decode(refer, ref nrdoc);
            if (tpdoc == 0 || nrdoc==0)
            {
                return false;
            }
            string qry = string.Format("SELECT TOP (1) {1} FROM {0} WHERE {2}={3} AND {4}={5};",
                    TBLDocFch.NAME,
                    TBLDocFch.AI_Doc,
                    TBLDocFch.TpDoc,
                    tpdoc,
                    TBLDocFch.NrDoc,
                    nrdoc);
            long aidocfch = m_db.ExecuteScalar<long>(qry);
            return (aidocfch != 0);
        }
        /// <summary>
        /// A link in either direction counts: this entry's own AI_Reg, or any other row whose
        /// AI_Reg points at this entry.
        /// </summary>
        public bool TemRelacionamento()
        {
            if (m_Record.AI_Reg != 0)
            {
                return true;
            }
            return TemRelacionamentoIndirecto();
        }
        /// <summary>
        /// Only the incoming direction: finds a row whose AI_Reg is this entry's AI_Lct.
        /// </summary>
        public bool TemRelacionamentoIndirecto()
        {
            string s1 = string.Format("SELECT TOP (1) {1} FROM {0} WHERE {2}={3};",
                TBLCtaLan.NAME,
                TBLCtaLan.AI_Lct,
                TBLCtaLan.AI_Reg,
                m_Record.AI_Lct);
            long aireg = m_db.ExecuteScalar<long>(s1);
            return aireg != 0;
        }
        /// <summary>
        /// An entry is open exactly when it has no link in either direction.
        /// </summary>
        public bool EstaEmAberto()
        {
            return !TemRelacionamento();
        }
        /// <summary>
        /// True when this entry points at ailan, or when ailan's AI_Reg is this entry's AI_Lct.
        /// </summary>
        public bool TemRelacionamento(long ailan)
        {
            if (m_Record.AI_Reg == ailan)
            {
                return true;
            }
            string s1 = string.Format("SELECT TOP (1) {1} FROM {0} WHERE {2}={3}",
                TBLCtaLan.NAME,
                TBLCtaLan.AI_Reg,
                TBLCtaLan.AI_Lct,
                ailan);
            return m_db.ExecuteScalar<long>(s1) == m_Record.AI_Lct;
        }
        /// <summary>
        /// Categories pair up as A with B and C with D; every other category, on either side, gives
        /// false.
        /// </summary>
        private bool TemRelacionamentoCompativel(char this_cat, char other_cat)
        {
            switch (this_cat)
            {
                case 'A': return other_cat == 'B';
                case 'B': return other_cat == 'A';
                case 'C': return other_cat == 'D';
                case 'D': return other_cat == 'C';
            }
            return false;
        }

        #region REGULARIZAÇÃO
        /// <summary>
        /// Only credit entries can be checked. For rows of the same third party that point at this
        /// entry or that it points at, it sums ValLctReg separately for types 1025..2023 (dd) and
        /// 2049..3047 (cc). The check fails when only cc has a value, or when the absolute value of
        /// cc exceeds that of dd. For example, dd 200 with cc 150 passes, and cc 250 fails.
        /// </summary>
        public bool BCheckDocRegularizacao()
        {
            if (IsCredito())
            {
                string sD = string.Format("SELECT SUM({1}) AS N FROM {0} WHERE {2}={3} AND ({4}={5} OR {6}={10}) AND {7} BETWEEN {8} AND {9};",
                            TBLCtaLan.NAME,
                            TBLCtaLan.ValLctReg,
                            TBLCtaLan.AI_Terc, m_Record.AI_Terc,
                            TBLCtaLan.AI_Reg, m_Record.AI_Lct,
                            TBLCtaLan.AI_Lct,
                            TBLCtaLan.TpDocPoc, 1025, 2023, m_Record.AI_Reg);

                string sC = string.Format("SELECT SUM({1}) AS N FROM {0} WHERE {2}={3} AND ({4}={5} OR {6}={10}) AND {7} BETWEEN {8} AND {9};",
                            TBLCtaLan.NAME,
                            TBLCtaLan.ValLctReg,
                            TBLCtaLan.AI_Terc, m_Record.AI_Terc,
                            TBLCtaLan.AI_Reg, m_Record.AI_Lct,
                            TBLCtaLan.AI_Lct,
                            TBLCtaLan.TpDocPoc, 2049, 3047, m_Record.AI_Reg);

                decimal dd = m_db.ExecuteScalar<decimal>(sD);
                decimal cc = m_db.ExecuteScalar<decimal>(sC);
                if (dd == 0 && cc != 0)
                {
                    ErrMsg = String.Format("A lista de regularizações tem valor {0:0.00} superior ao saldo do documento regularizante {1:0.00}", Math.Abs(cc), Math.Abs(m_Record.SaldoDoc));
                    return false;
                }
                if (Math.Abs(cc) > Math.Abs(dd))
                {
                    ErrMsg = string.Format("A lista de regularizações tem valor superior ao saldo do documento regularizante ");
                    return false;
                }
                return true;
            }
            ErrMsg = "Documento de débito.";
            return false;
        }
        /// <summary>
        /// Changes m_Record in memory only, setting DocSaldado to 1 exactly when the new balance is
        /// 0; the caller must call Update to store it.
        /// </summary>
        public decimal RecalculaSaldoDoc()
        {
            m_Record.SaldoDoc = GetSaldoDoc();
            if (m_Record.SaldoDoc == 0)
            {
                m_Record.DocSaldado = 1;
            }
            else
            {
                m_Record.DocSaldado = 0;
            }
            return m_Record.SaldoDoc;
        }
        /// <summary>
        /// Balance is the absolute ValLct minus the absolute total settled. That total is the
        /// ValLctReg of every row pointing at this entry, plus this entry's own ValLctReg when it
        /// points somewhere. For example, ValLct -300 with incoming rows of 100 and 50 and no
        /// outgoing link gives 300 - 150 = 150.
        /// </summary>
        private decimal GetSaldoDoc()
        {
            string s = string.Format("SELECT SUM({1}) FROM {0} WHERE {2}={3}",
                TBLCtaLan.NAME,
                TBLCtaLan.ValLctReg,
                TBLCtaLan.AI_Reg,
                m_Record.AI_Lct);

            decimal a2 = m_db.ExecuteScalar<decimal>(s);
            if (m_Record.AI_Reg != 0)
            {
                //somar as regularizações do documento seleccionado
                a2 += m_Record.ValLctReg;
            }
            return Math.Abs(m_Record.ValLct) - Math.Abs(a2);

        }
        /// <summary>
        /// Loads the other entry ailan into a temporary instance and undoes its link with this one.
        /// Only a credit entry can do this; the debit or credit type of the other entry chooses the
        /// routine. A missing entry, or a current entry that is not credit, returns -1 with ErrMsg
        /// set.
        /// </summary>
        public int DesrelacionaDocumento(long ailan, ref decimal saldoDoOutroDoc, bool multpicagens)
        {
            using (DocCtaLan ctatmp = new DocCtaLan(m_db,m_ctx))
            {
                object[] key = new object[] { ailan };
                ctatmp.Load(TIndex.TBLCtaLan_PK_AI_CtLan, key, key);
                TBLCtaLan.Record header = ctatmp.First();
                if (header == null)
                {
                    ErrMsg = "Documento inexistente";
                    return -1;
                }
                if (IsCredito())
                {
                    if (ctatmp.IsDebito())
                    {
                        return CDesrelacionaD(ctatmp, ref saldoDoOutroDoc, multpicagens);
                    }
                    return CDesrelacionaC(ctatmp, ref saldoDoOutroDoc, multpicagens);
                }
                ErrMsg = "Erro ao efectuar o relacionamento";
                return -1;
            }
        }
        /// <summary>
        /// Undoes a link between this credit entry and a debit entry. In multi-link mode, the debit
        /// must point at this entry: its settled amount goes back into its balance and the running
        /// total drops by that amount. Otherwise, whichever side holds the link has it cleared, and
        /// both balances become their absolute value plus the absolute settled amount. For example,
        /// balances 0 and 20 with 80 settled become 80 and 100.
        /// </summary>
        public int CDesrelacionaD(DocCtaLan anotherdoc, ref decimal saldoDoOutroDoc, bool multpicagens)
        {
            TBLCtaLan.Record rec1 = anotherdoc.Get();
            if (!multpicagens)
            {
                m_ValLct = 0;
            }
            if (multpicagens)
            {
                // In multi-link mode, only a debit that points at this entry can be unlinked; a
                // link in the other direction is reported as an error.
                if (rec1.AI_Reg != m_Record.AI_Lct)
                {
                    ErrMsg = "Atenção!Erro no relacionamento dos lançamentos.";
                    return -1;
                }
                rec1.AI_Reg = 0;
                rec1.DocSaldado = 0;
                decimal regval = rec1.ValLctReg;
                rec1.SaldoDoc += regval;
                saldoDoOutroDoc = rec1.SaldoDoc;
                rec1.ValLctReg = 0;
                anotherdoc.Update();
                // With a running total of 350 left by earlier relate calls on this instance,
                // undoing 50 gives 300, and Update then stores it as -300 because the entry is a
                // credit.
                m_ValLct -= Math.Abs(regval);
                m_Record.ValLct = m_ValLct;
                m_Record.DocSaldado = 0;
                m_Record.SaldoDoc = 0;
                Update();
                return 0;
            }
            else
            {
                decimal regval = 0;
                // Case where this entry holds the link: its own ValLctReg is the amount returned
                // to both balances.
                if (m_Record.AI_Reg == rec1.AI_Lct)
                {
                    m_Record.AI_Reg = 0;
                    regval = m_Record.ValLctReg;
                    m_Record.ValLctReg = 0;
                    m_Record.SaldoDoc = Math.Abs(m_Record.SaldoDoc) + Math.Abs(regval);
                    if (m_Record.SaldoDoc == 0)
                    {
                        m_Record.DocSaldado = 1;
                    }
                    else
                    {
                        m_Record.DocSaldado = 0;
                    }
                    Update();
                    rec1.SaldoDoc = Math.Abs(rec1.SaldoDoc) + Math.Abs(regval);
                    if (rec1.SaldoDoc == 0)
                    {
                        rec1.DocSaldado = 1;
                    }
                    else
                    {
                        rec1.DocSaldado = 0;
                    }
                    saldoDoOutroDoc = rec1.SaldoDoc;
                    anotherdoc.Update();
                }
                else
                {
                    // Case where the debit holds the link: the debit's ValLctReg is returned to
                    // both balances, and the link must point at this entry.
                    if (rec1.AI_Reg != 0)
                    {
                        if (rec1.AI_Reg != m_Record.AI_Lct)
                        {
                            ErrMsg = "Atenção!Erro no relacionamento dos lançamentos.";
                            return -1;
                        }
                        rec1.AI_Reg = 0;
                        regval = rec1.ValLctReg;
                        rec1.ValLctReg = 0;
                        rec1.SaldoDoc = Math.Abs(rec1.SaldoDoc) + Math.Abs(regval);
                        if (rec1.SaldoDoc == 0)
                        {
                            rec1.DocSaldado = 1;
                        }
                        else
                        {
                            rec1.DocSaldado = 0;
                        }
                        saldoDoOutroDoc = rec1.SaldoDoc;
                        anotherdoc.Update();
                        m_Record.SaldoDoc = Math.Abs(m_Record.SaldoDoc) + Math.Abs(regval);
                        if (m_Record.SaldoDoc == 0)
                        {
                            m_Record.DocSaldado = 1;
                        }
                        else
                        {
                            m_Record.DocSaldado = 0;
                        }
                        Update();
                    }
                    else
                    {
                        ErrMsg = "Atenção!Erro no relacionamento dos lançamentos.";
                        return -1;
                    }
                }

            }
            return 0;
        }
        /// <summary>
        /// Undoes a link between two credit entries. Multi-link mode adds the returned amount to
        /// the running total instead of subtracting it. In single mode, the entry that held the
        /// link gets the amount back in its balance, while the other entry's balance is reduced by
        /// it. For example, when this entry holds a link of 40 with balances 10 and 60, they become
        /// 50 and 20.
        /// </summary>
        public int CDesrelacionaC(DocCtaLan anotherdoc, ref decimal saldoDoOutroDoc, bool multpicagens)
        {
            TBLCtaLan.Record rec1 = anotherdoc.Get();

            if (!multpicagens)
            {
                m_ValLct = 0;
            }
            if (multpicagens)
            {
                if (rec1.AI_Reg != m_Record.AI_Lct)
                {
                    ErrMsg = "Atenção!Erro no relacionamento dos lançamentos.";
                    return -1;
                }
                rec1.AI_Reg = 0;
                rec1.DocSaldado = 0;
                decimal regval = rec1.ValLctReg;
                rec1.SaldoDoc += regval;
                saldoDoOutroDoc = rec1.SaldoDoc;
                rec1.ValLctReg = 0;
                anotherdoc.Update();
                m_ValLct += Math.Abs(regval); //OuterVal
                m_Record.ValLct = m_ValLct;
                m_Record.DocSaldado = 0;
                m_Record.SaldoDoc = 0;
                Update();
                return 0;
            }

            decimal regularizado = 0;
            if (m_Record.AI_Reg == rec1.AI_Lct)
            {
                m_Record.AI_Reg = 0;
                regularizado = m_Record.ValLctReg;
                m_Record.ValLctReg = 0;
                m_Record.SaldoDoc = Math.Abs(m_Record.SaldoDoc) + Math.Abs(regularizado);
                if (m_Record.SaldoDoc == 0)
                {
                    m_Record.DocSaldado = 1;
                }
                else
                {
                    m_Record.DocSaldado = 0;
                }
                Update();
                rec1.SaldoDoc = Math.Abs(rec1.SaldoDoc) - Math.Abs(regularizado);
                if (rec1.SaldoDoc == 0)
                {
                    rec1.DocSaldado = 1;
                }
                else
                {
                    rec1.DocSaldado = 0;
                }
                saldoDoOutroDoc = rec1.SaldoDoc;
                anotherdoc.Update();
            }
            else
            {
                if (rec1.AI_Reg != 0)
                {
                    if (rec1.AI_Reg != m_Record.AI_Lct)
                    {
                        ErrMsg = "Atenção!Erro no relacionamento dos lançamentos.";
                        return -1;
                    }
                    rec1.AI_Reg = 0;
                    regularizado = rec1.ValLctReg;
                    rec1.ValLctReg = 0;
                    rec1.SaldoDoc = Math.Abs(rec1.SaldoDoc) + Math.Abs(regularizado);
                    if (rec1.SaldoDoc == 0)
                    {
                        rec1.DocSaldado = 1;
                    }
                    else
                    {
                        rec1.DocSaldado = 0;
                    }
                    saldoDoOutroDoc = rec1.SaldoDoc;
                    anotherdoc.Update();
                    // As for the entry pointed at in the branch above, this entry's balance is
                    // reduced rather than increased by the returned amount.
                    m_Record.SaldoDoc = Math.Abs(m_Record.SaldoDoc) - Math.Abs(regularizado);
                    if (m_Record.SaldoDoc == 0)
                    {
                        m_Record.DocSaldado = 1;
                    }
                    else
                    {
                        m_Record.DocSaldado = 0;
                    }
                    Update();
                }
                else
                {
                    ErrMsg = "Atenção!Erro no relacionamento dos lançamentos.";
                    return -1;
                }
            }

            return 0;
        }
        #endregion

        #region RELACIONAMNETO-SALDADO
        /// <summary>
        /// Loads the other entry ailan and links it to this entry. This entry must be a credit, and
        /// the other entry's type decides whether it is settled as a debit or as a credit.
        /// </summary>
        public int RelacionaDocumento(long ailan, ref decimal saldoDoOutroDoc, bool multpicagens)
        {
            using (DocCtaLan ctatmp = new DocCtaLan(m_db, m_ctx))
            {
                object[] key = new object[] { ailan };
                ctatmp.Load(TIndex.TBLCtaLan_PK_AI_CtLan, key, key);
                TBLCtaLan.Record header = ctatmp.First();
                if (header == null)
                {
                    ErrMsg = "Documento inexistente";
                    return -1;
                }
                if (IsCredito())
                {
                    if (ctatmp.IsDebito())
                    {
                        return CRelacionaD(ctatmp, ref saldoDoOutroDoc, multpicagens);
                    }
                    return CRelacionaC(ctatmp, ref saldoDoOutroDoc, multpicagens);
                }
                ErrMsg = "Erro ao efectuar o relacionamento";
                return -1;
            }
        }

        /// <summary>
        /// Links a debit to this credit entry. In multi-link mode the debit is always fully settled
        /// against this entry, and the running total grows by the debit's former balance. In single
        /// mode the entry with the smaller balance, in absolute value, is the one settled.
        /// </summary>
        public int CRelacionaD(DocCtaLan anotherdoc, ref decimal saldoDoOutroDoc, bool multpicagens)
        {
            TBLCtaLan.Record rec1 = anotherdoc.Get();
            decimal regularizado = 0;
            decimal x = 0;
            if (!multpicagens)
            {
                m_ValLct = 0;
            }
            if (multpicagens)
            {
                rec1.AI_Reg = m_Record.AI_Lct;
                rec1.DocSaldado = 1;
                rec1.ValLctReg = rec1.SaldoDoc;
                rec1.SaldoDoc = 0;
                regularizado = rec1.ValLctReg;
                saldoDoOutroDoc = 0;

                anotherdoc.Update();
                if (m_ValLct == 0)
                {
                    // The first link starts from the entry's own amount. For example, ValLct -100
                    // and a debit balance of 40 give 140; a second debit of 60 brings it to 200,
                    // and Update stores these as -140 and -200.
                    m_ValLct = Math.Abs(m_Record.ValLct) + Math.Abs(regularizado); //OuterVal
                }
                else
                {
                    m_ValLct += Math.Abs(regularizado);
                }
                m_Record.ValLct = m_ValLct;
                m_Record.DocSaldado = 1;
                m_Record.SaldoDoc = 0;


                Update();
                return 0;
            }

            // x keeps this entry's balance only when it is smaller in absolute value than the
            // debit's. When this entry's balance is zero, x stays 0 as well.
            if (Math.Abs(m_Record.SaldoDoc) < Math.Abs(rec1.SaldoDoc))
            {
                x = m_Record.SaldoDoc;
            }
            // This entry covers the debit: the debit points here and is settled in full, and its
            // former balance is added to this one. For example, a credit balance of -100 and a
            // debit of 40 leave -60, not settled.
            if (x == 0)
            {
                rec1.AI_Reg = m_Record.AI_Lct;
                rec1.DocSaldado = 1;
                rec1.ValLctReg = rec1.SaldoDoc;
                rec1.SaldoDoc = 0;
                regularizado = rec1.ValLctReg;
                saldoDoOutroDoc = 0;

                anotherdoc.Update();
                m_Record.SaldoDoc += regularizado;
                if (m_Record.SaldoDoc == 0)
                {
                    m_Record.DocSaldado = 1;
                }
                else
                {
                    m_Record.DocSaldado = 0;
                }
                Update();
                return 0;

            }
            // The debit is larger: this entry points at it and is settled with ValLctReg equal to
            // its own balance. The debit's balance absorbs that amount; for example, -30 against
            // 100 leaves the debit at 70.
            m_Record.AI_Reg = rec1.AI_Lct;
            m_Record.ValLctReg = x;
            m_Record.SaldoDoc = 0;
            m_Record.DocSaldado = 1;

            Update();
            rec1.SaldoDoc += x;
            if (rec1.SaldoDoc == 0)
            {
                rec1.DocSaldado = 1;
            }
            else
            {
                rec1.DocSaldado = 0;
            }
            saldoDoOutroDoc = rec1.SaldoDoc;
            anotherdoc.Update();
            return 0;
        }
        /// <summary>
        /// Links another credit to this credit entry. The other entry always points here and is
        /// fully settled, and its former balance moves into its ValLctReg.
        /// </summary>
        public int CRelacionaC(DocCtaLan anotherdoc, ref decimal saldoDoOutroDoc, bool multpicagens)
        {
            TBLCtaLan.Record rec1 = anotherdoc.Get();
            if (!multpicagens)
            {
                m_ValLct = 0;
            }
            rec1.AI_Reg = m_Record.AI_Lct;
            rec1.DocSaldado = 1;
            rec1.ValLctReg = rec1.SaldoDoc;
            rec1.SaldoDoc = 0;
            decimal regularizado = rec1.ValLctReg;    //DivValor
            saldoDoOutroDoc = 0;

            anotherdoc.Update();
            if (multpicagens)
            {
                // In multi-link mode both amounts are expected to be zero or negative, so that
                // adding them grows the running total. For example, -100 and -40 give -140.
                System.Diagnostics.Trace.Assert(regularizado <= 0 && m_Record.ValLct <= 0, "DocCtaLan.CRelacionaC: Erro1");
                if (m_ValLct == 0)
                {
                    m_ValLct = m_Record.ValLct + regularizado;
                }
                else
                {
                    m_ValLct += regularizado; ;
                }
                m_Record.ValLct = m_ValLct;
                m_Record.DocSaldado = 1;
                m_Record.SaldoDoc = 0;
                Update();
                return 0;
            }
            // In single mode the other entry's former balance is added to this one: -100 plus -40
            // gives -140, and the entry counts as settled only if the sum is 0.
            m_Record.SaldoDoc += regularizado;
            if (m_Record.SaldoDoc == 0)
            {
                m_Record.DocSaldado = 1;
            }
            else
            {
                m_Record.DocSaldado = 0;
            }
            Update();
            return 0;
        }
        public int DRelacionaC(DocCtaLan anotherdoc, decimal valparcial, ref decimal saldoDoOutroDoc, bool multpicagens)
        {
            return -1;
        }
        public int DRelacionaD(DocCtaLan anotherdoc, decimal valparcial, ref decimal saldoDoOutroDoc, bool multpicagens)
        {
            return -1;
        }
        #endregion
        /// <summary>
        /// Verificar se o lançamento está saldado.
        /// </summary>
        /// <returns></returns>
        public bool EstaSaldado()
        {
            return m_Record.DocSaldado == 1;
        }

        /// <summary>
        /// Returns header.ValLct unless more than one related row exists. In that case it sums the
        /// settled amounts of those rows, each rounded to decimais with convert.RoundX, negating
        /// each row that is a credit and then the total if the header is a credit. For example, a
        /// credit header with debit rows of 30 and 20 pointing at it gives -50.
        /// </summary>
        public static decimal GetValorDoc(BD_Base db, TBLCtaLan.Record header, short decimais)
        {
            decimal val1 = header.ValLct;
            int nrDocss = 0;
            string sql = Qry_CountDocsRelacionadosToSendToBelsaVia(header.TpDocPoc, header.AI_Lct, header.AI_Terc, header.AI_Reg).ToString();
            nrDocss = db.ExecuteScalar<int>(sql);

            if (nrDocss > 1)
            { //multipicagens
                using(DocCtaLan ctatmp = new DocCtaLan(db, DocCtaLan.Contex.User))
                {
                    ctatmp.Load(Qry_GetDocsRelacionadosToSendToBelsaVia(header.TpDocPoc, header.AI_Lct, header.AI_Terc, header.AI_Reg).ToString(), true);
                    TBLCtaLan.Record recX = null;
                    val1 = 0;
                    decimal innerVal = 0;
                    recX = ctatmp.First();
                    while (recX != null)
                    {
                        // A row pointing at the header contributes its own settled amount.
                        if (recX.AI_Reg == header.AI_Lct)
                        {
                            innerVal = Math.Abs(recX.ValLctReg);
                            if (ctatmp.IsCredito())
                            {
                                innerVal *= -1;
                            }

                        }
                        else if (header.AI_Reg == recX.AI_Lct)
                        {
                            innerVal = Math.Abs(header.ValLctReg);
                            if (ctatmp.IsCredito())
                            {
                                innerVal *= -1;
                            }

                        }
                        val1 = val1 + convert.RoundX(innerVal, decimais);
                        recX = ctatmp.Next();
                    }
                    if (header.IsCredito())
                    {
                        val1 *= -1;
                    }
                }
            }
            return val1;
        }

        /// <summary>
        /// Builds a query for the rows of third party aiterc that point at ailct or that are the
        /// entry aireg. Only the table, AI_Lct, AI_Terc, AI_Reg and the three key values appear in
        /// the text; the remaining format arguments are not referenced. The text has no terminating
        /// semicolon.
        /// </summary>
        public static StringBuilder Qry_GetDocsRelacionadosToSendToBelsaVia(long tpdoc, long ailct, long aiterc, long aireg)
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendFormat("SELECT * FROM {0} WHERE {4}={2} AND ({14}={1} OR {3}={15}) ",
                TBLCtaLan.NAME,         
                ailct, aiterc,          
                TBLCtaLan.AI_Lct,       
                TBLCtaLan.AI_Terc,      
                TBLCtaLan.DtLct,        
                TBLCtaLan.DtLimite,     
                TBLCtaLan.TpDocPoc,     
                TBLCtaLan.NrDoc,        
                TBLCtaLan.SaldoDoc,     
                TBLCtaLan.ValLct,       
                TBLCtaLan.DocSaldado,   
                TBLCtaLan.Ref,          
                TBLCtaLan.Obs,          
                TBLCtaLan.AI_Reg, 
                aireg
                );
            char cat = DocTpDocPoc.GetCategoria((uint)tpdoc);
            switch (cat)
            {
                case 'A':
                case 'B':
                    string.Format("AND {0} BETWEEN {1} AND {2};", TBLCtaLan.TpDocPoc, 1025, 3047);
                    break;
                case 'C':
                case 'D':

                    string.Format("AND {0} BETWEEN {1} AND {2};", TBLCtaLan.TpDocPoc, 3073, 5095);
                    break;
            }

            return sb;
        }
        public static StringBuilder Qry_CountDocsRelacionadosToSendToBelsaVia(long tpdoc, long ailct, long aiterc, long aireg)
        {
            StringBuilder sb = new StringBuilder();
            // Same filter as Qry_GetDocsRelacionadosToSendToBelsaVia but counts rows. GetValorDoc
            // compares this count against 1 to decide whether it is looking at multiple links.
            sb.AppendFormat("SELECT COUNT({1}) AS N FROM {0} WHERE {4}={2} AND ({14}={1} OR {3}={15}) ",
                TBLCtaLan.NAME,
                ailct, aiterc,
                TBLCtaLan.AI_Lct,
                TBLCtaLan.AI_Terc,
                TBLCtaLan.DtLct,
                TBLCtaLan.DtLimite,
                TBLCtaLan.TpDocPoc,
                TBLCtaLan.NrDoc,
                TBLCtaLan.SaldoDoc,
                TBLCtaLan.ValLct,
                TBLCtaLan.DocSaldado,
                TBLCtaLan.Ref,
                TBLCtaLan.Obs,
                TBLCtaLan.AI_Reg,
                aireg
                );
            char cat = DocTpDocPoc.GetCategoria((uint)tpdoc);
            switch (cat)
            {
                case 'A':
                case 'B':
                    string.Format("AND {0} BETWEEN {1} AND {2};", TBLCtaLan.TpDocPoc, 1025, 3047);
                    break;
                case 'C':
                case 'D':

                    string.Format("AND {0} BETWEEN {1} AND {2};", TBLCtaLan.TpDocPoc, 3073, 5095);
                    break;
            }

            return sb;
        }
        public static StringBuilder Qry_GetDocsRelacionadosToPrint(long tpdoc, long ailct, long aiterc, long aireg)
        {
            StringBuilder sb = new StringBuilder();
            // The row filter is the same as in the related-entries query: same third party,
            // pointing at ailct or being the entry aireg.
            sb.AppendFormat("SELECT * FROM {0} WHERE {4}={2} AND ({14}={1} OR {3}={15}) ",
                TBLCtaLan.NAME,
                ailct, aiterc,
                TBLCtaLan.AI_Lct,
                TBLCtaLan.AI_Terc,
                TBLCtaLan.DtLct,
                TBLCtaLan.DtLimite,
                TBLCtaLan.TpDocPoc,
                TBLCtaLan.NrDoc,
                TBLCtaLan.SaldoDoc,
                TBLCtaLan.ValLct,
                TBLCtaLan.DocSaldado,
                TBLCtaLan.Ref,
                TBLCtaLan.Obs,
                TBLCtaLan.AI_Reg,
                aireg
                );
            char cat = DocTpDocPoc.GetCategoria((uint)tpdoc);
            switch (cat)
            {
                case 'A':
                case 'B':
                    string.Format("AND {0} BETWEEN {1} AND {2};", TBLCtaLan.TpDocPoc, 1025, 3047);
                    break;
                case 'C':
                case 'D':

                    string.Format("AND {0} BETWEEN {1} AND {2};", TBLCtaLan.TpDocPoc, 3073, 5095);
                    break;
            }

            return sb;
        }
        public static StringBuilder Qry_GetDocsRelacionados(long tpdoc, long ailct, long aiterc, long aireg)
        {
            StringBuilder sb = new StringBuilder();
            // Selects a fixed list of columns under the alias CC, in this order: AI_Lct, AI_Terc,
            // TpDocPoc, NrDoc, DtLct, DtLimite, SaldoDoc, ValLct, DocSaldado, Ref, Obs, AI_Reg.
            // Column readers that index rows must follow this order.
            sb.AppendFormat("SELECT CC.{3},CC.{4},CC.{7},CC.{8},CC.{5},CC.{6},CC.{9},CC.{10},CC.{11},CC.{12},CC.{13},CC.{14} \r\n"
                + "FROM {0} CC WHERE CC.{4}={2} AND (CC.{14}={1} OR CC.{3}={15}) ",
                TBLCtaLan.NAME,
                ailct, aiterc,
                TBLCtaLan.AI_Lct,
                TBLCtaLan.AI_Terc,
                TBLCtaLan.DtLct,
                TBLCtaLan.DtLimite,
                TBLCtaLan.TpDocPoc,
                TBLCtaLan.NrDoc,
                TBLCtaLan.SaldoDoc,
                TBLCtaLan.ValLct,
                TBLCtaLan.DocSaldado,
                TBLCtaLan.Ref,
                TBLCtaLan.Obs,
                TBLCtaLan.AI_Reg,
                aireg
                );
            char cat = DocTpDocPoc.GetCategoria((uint)tpdoc);
            switch (cat)
            {
                case 'A':
                case 'B':
                    string.Format("AND {0} BETWEEN {1} AND {2};", TBLCtaLan.TpDocPoc, 1025, 3047);
                    break;
                case 'C':
                case 'D':

                    string.Format("AND {0} BETWEEN {1} AND {2};", TBLCtaLan.TpDocPoc, 3073, 5095);
                    break;
            }

            return sb;
        }
        
        /// <summary>
        /// Para relacionar/saldar docs de clientes
        /// </summary>
        /// <param name="tpdoc"></param>
        /// <param name="aiterc"></param>
        /// <param name="curentAI"></param>
        /// <returns></returns>
        public static StringBuilder Qry_GetDocsPendentes(long tpdoc, long aiterc, long curentAI)
        {
            // Lists unsettled entries in the same column order as Qry_GetDocsRelacionados, except
            // that with aiterc 0 every third party is included and the second column is the third
            // party's NrCli from a join. The category of tpdoc then adds a type range and excludes
            // curentAI. Categories A and B use 1025..3047, and C and D use 3073..5095.
            StringBuilder sb = new StringBuilder();
            if (aiterc == 0)
            {
                sb.AppendFormat("SELECT CC.{3},T.{16},CC.{7},CC.{8},CC.{5},CC.{6},CC.{9},CC.{10},CC.{11},CC.{12},CC.{13},CC.{14}\r\n"
                +"FROM {0} CC JOIN {15} T ON CC.{1}=T.{1} AND CC.{11}=0 ",
                    TBLCtaLan.NAME,
                    TBLCtaLan.AI_Terc,
                    aiterc,
                    TBLCtaLan.AI_Lct,
                    TBLCtaLan.AI_Terc,
                    TBLCtaLan.DtLct,
                    TBLCtaLan.DtLimite,
                    TBLCtaLan.TpDocPoc,
                    TBLCtaLan.NrDoc,
                    TBLCtaLan.SaldoDoc,
                    TBLCtaLan.ValLct,
                    TBLCtaLan.DocSaldado,
                    TBLCtaLan.Ref,
                    TBLCtaLan.Obs,
                    TBLCtaLan.AI_Reg, TBLTerc.NAME, TBLTerc.NrCli);
            }
            else
            {
                sb.AppendFormat("SELECT CC.{3},CC.{4},CC.{7},CC.{8},CC.{5},CC.{6},CC.{9},CC.{10},CC.{11},CC.{12},CC.{13},CC.{14} \r\n"
                        +"FROM {0} CC WHERE {1}={2} AND {11}=0 ",
                    TBLCtaLan.NAME,
                    TBLCtaLan.AI_Terc,
                    aiterc,
                    TBLCtaLan.AI_Lct,
                    TBLCtaLan.AI_Terc,
                    TBLCtaLan.DtLct,
                    TBLCtaLan.DtLimite,
                    TBLCtaLan.TpDocPoc,
                    TBLCtaLan.NrDoc,
                    TBLCtaLan.SaldoDoc,
                    TBLCtaLan.ValLct,
                    TBLCtaLan.DocSaldado,
                    TBLCtaLan.Ref,
                    TBLCtaLan.Obs,
                    TBLCtaLan.AI_Reg);
            }

            string tmp = null;
            char mCat = DocTpDocPoc.GetCategoria((uint)tpdoc);
            switch (mCat)
            {
                case 'A':
                case 'B':
                    tmp = string.Format("AND {0} BETWEEN {1} AND {2} AND {3}<>{4};", TBLCtaLan.TpDocPoc, 1025, 3047, TBLCtaLan.AI_Lct, curentAI);
                    break;
                case 'C':
                case 'D':

                    tmp = string.Format("AND {0} BETWEEN {1} AND {2} AND {3}<>{4};", TBLCtaLan.TpDocPoc, 3073, 5095, TBLCtaLan.AI_Lct, curentAI);
                    break;
            }
            // For a category other than A to D, tmp stays null and Append adds nothing, leaving no
            // type range, no exclusion of curentAI and no closing semicolon.
            return sb.Append(tmp);
        }
        /// <summary>
        /// Obter lista de docs pendentes de 1 ou todos os terceiros para a impressão de listagens
        /// </summary>
        /// <param name="aiterc"></param>
        /// <param name="dtDoc"></param>
        /// <returns></returns>
        public static StringBuilder Qry_GetDocsPendentesTerceirosToPrint(long aiterc, long dtDoc)
        {
            // With a third party given, keeps its entries dated up to dtDoc whose SaldoDoc is not
            // 0. Without one, keeps entries of every third party dated up to dtDoc whose
            // DocSaldado is 0. Both are ordered by DtLct, TpDocPoc and NrDoc, and the two branches
            // number their arguments differently.
            StringBuilder sb = new StringBuilder();
            if (aiterc != 0)
            {
                sb.AppendFormat("SELECT * FROM {0} WHERE {1}={2} AND {4}<={14} AND {8}<>0 ORDER BY {4},{6},{7};",
                    TBLCtaLan.NAME,
                    TBLCtaLan.AI_Terc,
                    aiterc,
                    TBLCtaLan.AI_Lct,
                    TBLCtaLan.DtLct,
                    TBLCtaLan.DtLimite,
                    TBLCtaLan.TpDocPoc,
                    TBLCtaLan.NrDoc,
                    TBLCtaLan.SaldoDoc,
                    TBLCtaLan.ValLct,
                    TBLCtaLan.DocSaldado,
                    TBLCtaLan.Ref,
                    TBLCtaLan.Obs,
                    TBLCtaLan.AI_Reg,
                    dtDoc,
                    TBLCtaLan.DocEnviado,
                    (short)1);
            }
            else
            {
                // The arguments here start at AI_Lct instead of AI_Terc, so {3} is DtLct, {9} is
                // DocSaldado and {13} is dtDoc.
                sb.AppendFormat("SELECT * FROM {0} WHERE {3}<={13} AND {9}=0 ORDER BY {3},{5},{6};",
                    TBLCtaLan.NAME,
                    TBLCtaLan.AI_Lct,
                    TBLCtaLan.AI_Terc,
                    TBLCtaLan.DtLct,
                    TBLCtaLan.DtLimite,
                    TBLCtaLan.TpDocPoc,
                    TBLCtaLan.NrDoc,
                    TBLCtaLan.SaldoDoc,
                    TBLCtaLan.ValLct,
                    TBLCtaLan.DocSaldado,
                    TBLCtaLan.Ref,
                    TBLCtaLan.Obs,
                    TBLCtaLan.AI_Reg,
                    dtDoc,
                    TBLCtaLan.DocEnviado,
                    (short)1);
            }
            return sb;
        }
        /// <summary>
        /// Obter lista de docs pendentes ordenados por Data do documento para imprimir de todos os terceiros
        /// </summary>
        /// <param name="dtDoc"></param>
        /// <returns></returns>
        public static StringBuilder Qry_GetDocsPendentesToPrint(long dtDoc)
        {
            // Matches one exact day (DtLct equal to dtDoc), keeping unsettled, unsent entries
            // ordered by type and number.
            StringBuilder sb = new StringBuilder();
            sb.AppendFormat("SELECT * FROM {0} WHERE {1}={2} AND {3}=0 AND {4}<>{7} ORDER BY {5},{6};",
                TBLCtaLan.NAME,
                TBLCtaLan.DtLct,
                dtDoc,
                TBLCtaLan.DocSaldado,
                TBLCtaLan.DocEnviado,
                TBLCtaLan.TpDocPoc,
                TBLCtaLan.NrDoc,
                (short)1
                );
            return sb;
        }
        public static StringBuilder Qry_GetTotalValorDocsPendentesToPrint(long dtDoc)
        {
            StringBuilder sb = new StringBuilder();
            // Total of ValLct over the same rows as Qry_GetDocsPendentesToPrint, with each value
            // rounded to the company's DecVal decimals before summing.
            sb.AppendFormat("SELECT SUM(ROUND({5},{6})) FROM {0} WHERE {1}={2} AND {3}=0 AND {4}<>{7};",
                TBLCtaLan.NAME,
                TBLCtaLan.DtLct,
                dtDoc,
                TBLCtaLan.DocSaldado,
                TBLCtaLan.DocEnviado,
                TBLCtaLan.ValLct,
                DraneTia.Program.Config.Company.DecVal,
                (short)1);
            return sb;
        }
        public static StringBuilder Qry_GetTotalSaldoDocsPendentesToPrint(long dtDoc)
        {
            StringBuilder sb = new StringBuilder();
            // Same rows and rounding as the pending value total, but summing SaldoDoc.
            sb.AppendFormat("SELECT SUM(ROUND({5},{6})) FROM {0} WHERE {1}={2} AND {3}=0 AND {4}<>{7};",
                TBLCtaLan.NAME,
                TBLCtaLan.DtLct,
                dtDoc,
                TBLCtaLan.DocSaldado,
                TBLCtaLan.DocEnviado,
                TBLCtaLan.SaldoDoc,
                DraneTia.Program.Config.Company.DecVal,
                (short)1);
            return sb;
        }
        public static StringBuilder Qry_GetDocsRegularizadosToPrint(long dtDoc)
        {
            StringBuilder sb = new StringBuilder();
            // The settled counterpart of the pending listing: one day, DocSaldado 1, not sent,
            // ordered by type and number.
            sb.AppendFormat("SELECT * FROM {0} WHERE {1}={2} AND {3}=1 AND {4}<>{7} ORDER BY {5},{6};",
                TBLCtaLan.NAME,
                TBLCtaLan.DtLct,
                dtDoc,
                TBLCtaLan.DocSaldado,
                TBLCtaLan.DocEnviado,
                TBLCtaLan.TpDocPoc,
                TBLCtaLan.NrDoc,
                (short)1);
            return sb;
        }
        public static StringBuilder Qry_GetTotalValorDocsRegularizadosToPrint(long dtDoc)
        {
            StringBuilder sb = new StringBuilder();
            // Total of rounded ValLct over the settled, unsent entries of that day.
            sb.AppendFormat("SELECT SUM(ROUND({5},{6})) FROM {0} WHERE {1}={2} AND {3}=1 AND {4}<>{7};",
                TBLCtaLan.NAME,
                TBLCtaLan.DtLct,
                dtDoc,
                TBLCtaLan.DocSaldado,
                TBLCtaLan.DocEnviado,
                TBLCtaLan.ValLct,
                DraneTia.Program.Config.Company.DecVal,
                (short)1);
            return sb;
        }
        public static StringBuilder Qry_GetTotalSaldoDocsRegularizadosToPrint(long dtDoc)
        {
            StringBuilder sb = new StringBuilder();
            // Total of rounded SaldoDoc over the settled, unsent entries of that day.
            sb.AppendFormat("SELECT SUM(ROUND({5},{6})) FROM {0} WHERE {1}={2} AND {3}=1 AND {4}<>{7};",
                TBLCtaLan.NAME,
                TBLCtaLan.DtLct,
                dtDoc,
                TBLCtaLan.DocSaldado,
                TBLCtaLan.DocEnviado,
                TBLCtaLan.SaldoDoc,
                DraneTia.Program.Config.Company.DecVal,
                (short)1);
            return sb;
        }

        public static StringBuilder Qry_GetTotalSaldoDocsPendentesTerceirosToPrint(long aiterc, long dtDoc)
        {
            // A date of 0 is replaced by today's date converted with ToLong.
            if (dtDoc == 0)
            {
                dtDoc = System.DateTime.Now.Date.ToLong();
            }
            StringBuilder sb = new StringBuilder();
            if (aiterc != 0)
            {
                // Sums SaldoDoc rounded to DecVal for unsettled entries dated up to dtDoc, for one
                // third party; sent entries are not excluded here.
                sb.AppendFormat("SELECT SUM(ROUND({8},{16})) FROM {0} WHERE {1}={2} AND {4}<={14} AND {10}=0;",
                    TBLCtaLan.NAME,
                    TBLCtaLan.AI_Terc,
                    aiterc,
                    TBLCtaLan.AI_Lct,
                    TBLCtaLan.DtLct,
                    TBLCtaLan.DtLimite,
                    TBLCtaLan.TpDocPoc,
                    TBLCtaLan.NrDoc,
                    TBLCtaLan.SaldoDoc,
                    TBLCtaLan.ValLct,
                    TBLCtaLan.DocSaldado,
                    TBLCtaLan.Ref,
                    TBLCtaLan.Obs,
                    TBLCtaLan.AI_Reg,
                    dtDoc,
                    TBLCtaLan.DocEnviado,
                    DraneTia.Program.Config.Company.DecVal);
            }
            else
            {
                // Same total without the third-party filter, covering every third party.
                sb.AppendFormat("SELECT SUM(ROUND({8},{16})) FROM {0} WHERE {4}<={14} AND {10}=0;",
                    TBLCtaLan.NAME,
                    TBLCtaLan.AI_Terc,
                    aiterc,
                    TBLCtaLan.AI_Lct,
                    TBLCtaLan.DtLct,
                    TBLCtaLan.DtLimite,
                    TBLCtaLan.TpDocPoc,
                    TBLCtaLan.NrDoc,
                    TBLCtaLan.SaldoDoc,
                    TBLCtaLan.ValLct,
                    TBLCtaLan.DocSaldado,
                    TBLCtaLan.Ref,
                    TBLCtaLan.Obs,
                    TBLCtaLan.AI_Reg,
                    dtDoc,
                    TBLCtaLan.DocEnviado,
                    DraneTia.Program.Config.Company.DecVal);
            }
            return sb;
        }
        public static StringBuilder Qry_GetTotalValLctDocsPendentesTerceirosToPrint(long aiterc, long dtDoc)
        {
            // A date of 0 is replaced by today's date, as in the balance total above.
            if (dtDoc == 0)
            {
                dtDoc = System.DateTime.Now.Date.ToLong();
            }
            StringBuilder sb = new StringBuilder();
            if (aiterc != 0)
            {
                // Sums rounded ValLct (argument {9}) instead of SaldoDoc, with the same filters as
                // the balance total.
                sb.AppendFormat("SELECT SUM(ROUND({9},{16})) FROM {0} WHERE {1}={2} AND {4}<={14} AND {10}=0;",
                    TBLCtaLan.NAME,
                    TBLCtaLan.AI_Terc,
                    aiterc,
                    TBLCtaLan.AI_Lct,
                    TBLCtaLan.DtLct,
                    TBLCtaLan.DtLimite,
                    TBLCtaLan.TpDocPoc,
                    TBLCtaLan.NrDoc,
                    TBLCtaLan.SaldoDoc,
                    TBLCtaLan.ValLct,
                    TBLCtaLan.DocSaldado,
                    TBLCtaLan.Ref,
                    TBLCtaLan.Obs,
                    TBLCtaLan.AI_Reg,
                    dtDoc,
                    TBLCtaLan.DocEnviado,
                    DraneTia.Program.Config.Company.DecVal);
            }
            else
            {
                sb.AppendFormat("SELECT SUM(ROUND({9},{16})) FROM {0} WHERE {4}<={14} AND {10}=0;",
                    TBLCtaLan.NAME,
                    TBLCtaLan.AI_Terc,
                    aiterc,
                    TBLCtaLan.AI_Lct,
                    TBLCtaLan.DtLct,
                    TBLCtaLan.DtLimite,
                    TBLCtaLan.TpDocPoc,
                    TBLCtaLan.NrDoc,
                    TBLCtaLan.SaldoDoc,
                    TBLCtaLan.ValLct,
                    TBLCtaLan.DocSaldado,
                    TBLCtaLan.Ref,
                    TBLCtaLan.Obs,
                    TBLCtaLan.AI_Reg,
                    dtDoc,
                    TBLCtaLan.DocEnviado,
                    DraneTia.Program.Config.Company.DecVal);
            }
            return sb;
        }
        /// <summary>
        /// Disposes the two lookup tables opened by Load only once, guarded by IsDisposed, and
        /// clears them before the base releases its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (!IsDisposed)
            {
                if(m_Terc!=null){
                    m_Terc.Dispose();
                    m_Terc = null;
                }
                if(m_DocPocTpDoc!=null){
                    m_DocPocTpDoc.Dispose();
                    m_DocPocTpDoc = null;
                }
            }
            base.Dispose(disposing);
        }


    }
}
