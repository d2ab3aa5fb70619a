/*
 * Wraps table TBL_DocFch as a scrollable, updatable record set of DocFchRec and adds
 * document-level logic around the current record m_record. The index range setters reopen the set
 * on one named index between a start key and an end key. The Has and Count queries,
 * GetLancComRegForcada and CalcTotal all read rows of the Lan table whose AI_Doc equals the
 * current record's, so a record must be loaded before they are called. CalcTotal writes the VAT
 * slots and the gross total back into m_record. Insert fills a missing NrDoc from NextNrDoc before
 * the row is written.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlServerCe;

namespace RALTAREL.BD.TBL
{
    public class DocFchRecSet : TableRecordSetObj<DocFchRec>
    {
        /// <summary>
        /// Opens the named index with no start or end key, and chains through the range constructor
        /// to pick up the default options.
        /// </summary>
        public DocFchRecSet(DBObj db, string indexname)
            : this(db, indexname, null, null)
        {
        }

        public DocFchRecSet(DBObj db, string indexname, object[] start, object[] end)
            : this(db, indexname, start, end, ResultSetOptions.Scrollable | ResultSetOptions.Sensitive | ResultSetOptions.Updatable)
        {
        }

        /// <summary>
        /// Every index-based constructor ends here, which binds the set to TBL_DocFch.
        /// </summary>
        public DocFchRecSet(DBObj db, string indexname, object[] start, object[] end, ResultSetOptions opt)
            : base(db, "TBL_DocFch", indexname, start, end, opt)
        {
        }

        /// <summary>
        /// Runs a caller-supplied query instead of opening an index, and passes the parameters
        /// through to the base.
        /// </summary>
        public DocFchRecSet(string qry, DBObj db, params SqlCeParameter[] parameters)
            : base(db, qry, parameters)
        {
        }


        //PK_TBL_DocFch
        public virtual void SetKeyAIDoc(long aidocI, long aidocF)
        {
            // Each SetKey wrapper passes its first group of arguments as the start key and its
            // second as the end key, in the column order of the named index, and reopens with the
            // default options. Equal start and end values select a single key.
            SetKey("PK_TBL_DocFch", new object[] { aidocI }, new object[] { aidocF }, ResultSetOptions.Scrollable | ResultSetOptions.Sensitive | ResultSetOptions.Updatable);
        }

        //IX_AI_DocDeleted
        public virtual void SetKeyAIDocDeleted(long aidocI, Int16 delI, long aidocF, Int16 delF)
        {
            SetKey("IX_AI_DocDeleted", new object[] { aidocI, delI }, new object[] { aidocF, delF }, ResultSetOptions.Scrollable | ResultSetOptions.Sensitive | ResultSetOptions.Updatable);
        }

        //IX_AI_TercDeleted
        public virtual void SetKeyAITercDeleted(long aitercI, Int16 delI, long aitercF, Int16 delF)
        {
            SetKey("IX_AI_TercDeleted", new object[] { aitercI, delI }, new object[] { aitercF, delF }, ResultSetOptions.Scrollable | ResultSetOptions.Sensitive | ResultSetOptions.Updatable);
        }

        //IX_DtDocumDeleted
        public virtual void SetKeyDtDocDeleted(long dtdocI, Int16 delI, long dtdocF, Int16 delF)
        {
            SetKey("IX_DtDocumDeleted", new object[] { dtdocI, delI }, new object[] { dtdocF , delF }, ResultSetOptions.Scrollable | ResultSetOptions.Sensitive | ResultSetOptions.Updatable);
        }

        //IX_TpDocNrDoc
        public virtual void SetKeyTpDocNrDoc(long tpdocI, long nrdocI, long tpdocF, long nrdocF)
        {
            SetKey("IX_TpDocNrDoc", new object[] { tpdocI, nrdocI }, new object[] { tpdocF, nrdocF }, ResultSetOptions.Scrollable | ResultSetOptions.Sensitive | ResultSetOptions.Updatable);
        }

        //IX_TpDocNrDocDeleted
        public virtual void SetKeyTpDocNrDocDeleted(long tpdocI, long nrdocI, short delI, long tpdocF, long nrdocF, short delF)
        {
            SetKey("IX_TpDocNrDocDeleted", new object[] { tpdocI, nrdocI, delI }, new object[] { tpdocF, nrdocF, delF }, ResultSetOptions.Scrollable | ResultSetOptions.Sensitive | ResultSetOptions.Updatable);
        }

        //IX_Deleted
        public virtual void SetKeyDeleted(Int16 delI, Int16 delF)
        {
            SetKey("IX_Deleted", new object[] { delI }, new object[] { delF }, ResultSetOptions.Scrollable | ResultSetOptions.Sensitive | ResultSetOptions.Updatable);
        }

        public bool HasLancamento()
        {
            // Fetches the first Lan line linked to the current document, and counts it as found
            // when the returned AI_Lan is non-zero.
            string sql=string.Format("SELECT TOP (1) [{1}] FROM {0} WHERE [{2}]={3};",
                 Lan.NAME, Lan.Column.Name.AI_Lan,Lan.Column.Name.AI_Doc ,m_record.AI_Doc);
            return m_db.ExecScalar<long>(sql)!=0;
        }

        public bool HasRegularizacaoForcada()
        {
            // Same lookup, narrowed to lines whose MotReg column is above 0.
            string sql = string.Format("SELECT TOP (1) [{1}] FROM {0} WHERE [{2}]={3} AND [{4}]>0;",
                 Lan.NAME, Lan.Column.Name.AI_Lan, Lan.Column.Name.AI_Doc, m_record.AI_Doc, "MotReg");
            return m_db.ExecScalar<long>(sql) !=0;
        }
        public bool HasRegularizacaoForcadaTotal()
        {
            // Narrowed further to lines whose QtdReg is exactly 0.0.
            string sql = string.Format("SELECT TOP (1) [{1}] FROM {0} WHERE [{2}]={3} AND [{4}]>0 AND [{5}]=0.0;",
                 Lan.NAME, Lan.Column.Name.AI_Lan, Lan.Column.Name.AI_Doc, m_record.AI_Doc, "MotReg", Lan.Column.Name.QtdReg);
            return m_db.ExecScalar<long>(sql) != 0;
        }

        public bool HasLancamentoPendente()
        {
            // The bool argument formats as the text True, so the filter compares Pendente with the
            // literal 'True'.
            string sql=string.Format("SELECT TOP (1) [{1}] FROM {0} WHERE [{2}]={3} AND [{4}]='{5}';",
                 Lan.NAME, Lan.Column.Name.AI_Lan,Lan.Column.Name.AI_Doc ,m_record.AI_Doc,
                 Lan.Column.Name.Pendente,true);
            return m_db.ExecScalar<long>(sql) !=0;
        }

        public Int32 CountLancamentos()
        {
            // COUNT over AI_Lan, so lines with a null AI_Lan are left out of the count.
            string sql = string.Format("SELECT COUNT({1}) AS N FROM {0} WHERE {2}={3};",
                Lan.NAME, Lan.Column.Name.AI_Lan, Lan.Column.Name.AI_Doc, m_record.AI_Doc);
            return m_db.ExecScalar<Int32>(sql);
        }

        public bool HasLanWithNegativeAI()
        {
            // Scans the whole Lan table for any AI_Art below zero, not just this document's lines.
            // A negative value is non-zero, so the comparison below reports it as true.
            string sql = string.Format("SELECT TOP (1) {1} FROM {0} WHERE {1} < {2};",
                 Lan.NAME, Lan.Column.Name.AI_Art, 0);
            return m_db.ExecScalar<long>(sql) != 0;
        }

        public SortedList<long,LanRec> GetLancComRegForcada()
        {
            return GetLancComRegForcada(false);
        }

        public SortedList<long,LanRec> GetLancComRegForcadaToTal()
        {
            return GetLancComRegForcada(true);
        }

        /// <summary>
        /// Returns null when the document has no line with MotReg above 0. Otherwise it returns a
        /// list keyed by AI_Lan, and that list can still be empty because the scan below skips
        /// pending lines.
        /// </summary>
        private SortedList<long,LanRec> GetLancComRegForcada(bool forcadaNaTotalidade)
        {
            if (this.HasRegularizacaoForcada())
            {
                SortedList<long, LanRec> list = new SortedList<long, LanRec>();
                using (LanRecSet rs = new LanRecSet(m_db, Lan.Key.PendenteAIDocAIArtAILan))
                {
                    // Range on the PendenteAIDocAIArtAILan index: Pendente is false and AI_Doc is
                    // this document at both ends, while AI_Art and AI_Lan run from 0 to
                    // long.MaxValue. Only non-pending lines with non-negative AI_Art and AI_Lan
                    // are visited.
                    rs.SetKeyPendAIDocAIArtAILan(false,
                        m_record.AI_Doc, 0, 0,
                        false,
                        m_record.AI_Doc, long.MaxValue, long.MaxValue);

                    if (rs.First())
                    {
                        do
                        {
                            if (rs.Record.HasRegForcada())
                            {
                                // With forcadaNaTotalidade false, every line with a forced
                                // regularization is kept; with true, only lines that also pass
                                // HasRegForcadaTotal are kept.
                                if (!forcadaNaTotalidade || rs.Record.HasRegForcadaTotal())
                                {
                                    // Stores a clone rather than the cursor's own Record.
                                    // SortedList.Add throws if the same AI_Lan appears twice.
                                    list.Add(rs.Record.AI_Lan, (LanRec)rs.Record.Clone());
                                }
                            }

                        } while (rs.Next());

                    }
                }
                return list;
            }
            return null;
        }

        public void CalcTotal()
        {
            // Groups the current document's lines by VAT rate. Per rate, Tl sums Qtd times UniL
            // and Tb sums Qtd times UniB.
            string sql = string.Format("SELECT [{1}] Iva,SUM([{2}]*[{3}]) Tl,SUM({2}*{4}) Tb FROM {0} WHERE [{5}]={6} GROUP BY [{1}];",
                 Lan.NAME, Lan.Column.Name.TxIVA, Lan.Column.Name.Qtd, Lan.Column.Name.UniL, Lan.Column.Name.UniB,
                 Lan.Column.Name.AI_Doc, m_record.AI_Doc);

            using (SqlCeDataReader rdr = m_db.ExecReader(sql))
            {
                int i = 0; bool read = false;
                // Clears all five rate slots and the totals first, so values from an earlier run
                // do not survive when fewer groups come back.
                m_record.TxIva0 = m_record.TxIva1 = m_record.TxIva2 = m_record.TxIva3 = m_record.TxIva4 = 0;
                m_record.IvaIncid0 = m_record.IvaIncid1 = m_record.IvaIncid2 = m_record.IvaIncid3 = m_record.IvaIncid4 = 0;
                m_record.TotBruto = 0;
                // i counts result rows, and row i fills slot i. Only the first five groups get a
                // rate and an incidence, but every group adds to TotBruto. Example: two groups
                // with Tb 123 and 53 fill slots 0 and 1 and give TotBruto 176.
                for (i = 0, read = rdr.Read();
                    read;
                    read = rdr.Read(), i++)
                {
                    if (!rdr.IsDBNull(0))
                    {
                        switch (i)
                        {
                            // Values are converted through their string form, so a rate that does
                            // not parse as an Int16 throws here.
                            case 0: m_record.TxIva0 = Int16.Parse(rdr[0].ToString()); break;
                            case 1: m_record.TxIva1 = Int16.Parse(rdr[0].ToString()); break;
                            case 2: m_record.TxIva2 = Int16.Parse(rdr[0].ToString()); break;
                            case 3: m_record.TxIva3 = Int16.Parse(rdr[0].ToString()); break;
                            case 4: m_record.TxIva4 = Int16.Parse(rdr[0].ToString()); break;
                        }
                    }
                    if (!rdr.IsDBNull(1))
                    {
                        switch (i)
                        {
                            case 0: m_record.IvaIncid0 = Double.Parse(rdr[1].ToString()); break;
                            case 1: m_record.IvaIncid1 = Double.Parse(rdr[1].ToString()); break;
                            case 2: m_record.IvaIncid2 = Double.Parse(rdr[1].ToString()); break;
                            case 3: m_record.IvaIncid3 = Double.Parse(rdr[1].ToString()); break;
                            case 4: m_record.IvaIncid4 = Double.Parse(rdr[1].ToString()); break;
                        }
                    }
                    if (!rdr.IsDBNull(2))
                    {
                        m_record.TotBruto += Double.Parse(rdr[2].ToString());
                    }
                }

            }
        }
        

        public override bool Insert()
        {
            // A NrDoc of zero or less means no number was chosen, so the next number for the
            // record's TpDoc is assigned before the base insert.
            if (m_record.NrDoc <= 0)
            {
                m_record.NrDoc = this.NextNrDoc();
            }
            return base.Insert();
        }

        public Int64 NextNrDoc()
        {
            return NextNrDoc(m_db, m_record.TpDoc);
        }

        /// <summary>
        /// Takes the highest NrDoc among documents of this type with Deleted 0 and adds one. If
        /// that maximum is below 1, it falls back to LastNrDoc of the type in TBL_TpDoc plus one,
        /// and to 1 when that is also below 1. Example: a highest of 41 gives 42; no documents and
        /// LastNrDoc 100 gives 101; neither gives 1.
        /// </summary>
        public static Int64 NextNrDoc(DBObj db, long tpdoc)
        {
            string sql = string.Format("SELECT MAX([{1}]) N FROM {0} WHERE [{2}]={3} AND [{4}]=0;",
                 DocFch.NAME, DocFch.Column.Name.NrDoc, DocFch.Column.Name.TpDoc, tpdoc, DocFch.Column.Name.Deleted);
            Int64 nrdoc = db.ExecScalar<Int64>(sql);
            if (nrdoc < 1)
            {
                sql = string.Format("SELECT TOP (1) [{1}] FROM {0} WHERE [{2}]={3};",
                     "TBL_TpDoc", "LastNrDoc", "TpDoc", tpdoc);
                nrdoc = db.ExecScalar<Int64>(sql);
                if (nrdoc >= 1)
                {
                    return ++nrdoc;
                }
                else
                {
                    return 1;
                }
            }
            else
            {
                if (nrdoc >= 1)
                {
                    return ++nrdoc;
                }
                else
                {
                    return 1;
                }
            }

        }

        protected override string GetErrorPT(int code)
        {
            return base.GetErrorPT(code);
        }
    }
}
