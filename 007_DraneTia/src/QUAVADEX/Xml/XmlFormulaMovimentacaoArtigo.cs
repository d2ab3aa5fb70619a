/*
 * Reads an XML response stream of formula records and stores each one in the
 * FormulaMovimentacaoArtigo table, inserting new keys and updating existing ones. The outer class
 * only groups two types: a request type that adds nothing to XmlRequestBase, and the response type
 * that does the work. TransferData resets the response state, then dispatches on the execution
 * mode to Write2DataBase or to the base Write2File. Write2DataBase walks to the root element,
 * stops on an rc or err attribute, and reports progress from NrRecs. It hands each rec subtree to
 * ParseRec, and any non-zero result ends the transfer with -1.
 */
using System;
using System.Xml;

using QUAVADEX.BD;
using QUAVADEX.BD.TBL;
using QUAVADEX.Xml;
using TI_PDA.Error;

namespace QUAVADEX.Xml
{
    public class XmlFormulaMovimentacaoArtigo
    {
        public XmlFormulaMovimentacaoArtigo() { }

        #region XmlRequestBase XmlReQuest
        public class XmlReQuest : XmlRequestBase
        {
            public XmlReQuest() : base() { }
        }
        #endregion

        #region class XmlResponse
        public class XmlResponse : XmlResponseBase
        {
            public XmlResponse(BD_Base db) : base(db) { }
            /// <summary>
            /// cntlen is the expected byte count. In database mode it only sets Length, while file
            /// mode compares it with the bytes copied. The method returns 0 on success and -1 on
            /// failure.
            /// </summary>
            public override int TransferData(System.IO.Stream strm, int cntlen)
            {
                Init();
                switch (m_ExecMode)
                {
                    case ExecMode.Write2DB:
                        return Write2DataBase(strm, cntlen);

                    case ExecMode.Write2File:
                        return Write2File(strm, cntlen);

                    // CheckResponse and any other mode land here: the assertion fires and -1 is
                    // returned.
                    default:
                        System.Diagnostics.Trace.Assert(false, "[TransferData] Modo de execução inválido.");
                        return -1;
                }
            }
            #region Private Methods
            /// <summary>
            /// Element names read inside each rec element.
            /// </summary>
            private static class XmlTag
            {
                public const string Root = "root";
                public const string Rec = "rec";
                public const string NameFormula = "NameFormula";
                public const string Formula = "Formula";
                public const string NameVarA = "NameVarA";
                public const string NameVarB = "NameVarB";
                public const string NameVarC = "NameVarC";
                public const string NameVarD = "NameVarD";
                public const string NameVarE = "NameVarE";
                public const string NameVarF = "NameVarF";
            }

            private static class XmlAttr
            {
                public const string NrFormula = "NrFormula";
                public const string NrRecs = "NrRecs";
            }
            // Transfers the data to the data base.
            // get Recs
            private int Write2DataBase(System.IO.Stream strm, int cntlen)
            {
                // NrRecs is the total announced by the root attribute; it stays 0 when the
                // attribute is absent, which disables the per-record progress updates. nrrec
                // counts the records stored so far. This local hides the inherited constant of the
                // same name.
                Int64 NrRecs = 0; int nrrec = 0;

                // Initialization
                this.Length = cntlen;

                int rtn = 0;

                FormulaMovimentacaoArtigo _tblFormulaMovimentacaoArtigo = new FormulaMovimentacaoArtigo(DB);
                // The table is opened on its primary-key index; ParseRec looks records up by
                // NrFormula through Get.
                _tblFormulaMovimentacaoArtigo.Load(DocBase.TIndex.TBLFormulaMovimentacaoArtigo_PK_ID);

                m_XmlReader = XmlReader.Create(strm, SetXmlReaderSettings());

                // Cleanup shared by every exit: it reports 100 percent, disposes the table and
                // closes the reader. Its null checks let it run more than once, which happens
                // because the early returns call it and the finally block calls it again; a repeat
                // only reports 100 again.
                Action FinishProg = () =>
                              {
                                  HndPbar(100, null);     //#4

                                  if (_tblFormulaMovimentacaoArtigo != null && !_tblFormulaMovimentacaoArtigo.IsDisposed) {
                                      _tblFormulaMovimentacaoArtigo.Dispose();
                                      _tblFormulaMovimentacaoArtigo = null;
                                  }

                                  if (this.m_XmlReader != null)
                                  {
                                      this.m_XmlReader.Close();
                                      this.m_XmlReader = null;
                                  } 
                                  return;
                              };

                try
                {
                    // Reads to root.
                    do
                    {
                        if (!m_XmlReader.Read()) break;
                    } while (m_XmlReader.Name != RootTag);

                    // Reached when the stream ended before any node named RootTag (by default
                    // "root") appeared.
                    if (m_XmlReader.Name != RootTag)
                    {
                        this.ErrMsg = "Raiz de documento inexistente.";
                        FinishProg();
                        return -1;
                    }

                    if (m_XmlReader.HasAttributes)
                    {
                        // The lowercased enum names give the attribute names rc and err.
                        // MoveToAttribute leaves the reader on the element when it returns false,
                        // so GetAttribute below still reads from the root.
                        if (m_XmlReader.MoveToAttribute(XmlResponseBase.RespCode.RC.ToString().ToLower()) ||
                            m_XmlReader.MoveToAttribute(XmlResponseBase.RespCode.Err.ToString().ToLower()))
                        {
                            if (m_XmlReader.Name == XmlResponseBase.RespCode.RC.ToString().ToLower())
                            {
                                ResponseCode = XmlResponseBase.RespCode.RC;
                            }
                            else if (m_XmlReader.Name == XmlResponseBase.RespCode.Err.ToString().ToLower())
                            {
                                ResponseCode = XmlResponseBase.RespCode.Err;
                            }
                            // On an attribute node ReadOuterXml returns the attribute's name and
                            // quoted value, so the stored description shows which attribute was
                            // present. A coded response means no records are processed.
                            ErrMsg = this.ResponseDescription = m_XmlReader.ReadOuterXml();
                            FinishProg();
                            return -1;
                        }
                    }

                    // A non-numeric value makes Convert.ToInt64 throw, and the catch turns that
                    // into ErrMsg and -1.
                    string nr = m_XmlReader.GetAttribute(XmlAttr.NrRecs);
                    if (!string.IsNullOrEmpty(nr))
                    {
                        NrRecs = System.Convert.ToInt64(nr);
                        HndPbar(0, NrRecs + " Fórmulas de Movimentação de Artigos.");
                    }

                    // Read elements.
                    while (m_XmlReader.Read())
                    {
                        // Only rec elements are acted on; all other nodes are passed over.
                        if (m_XmlReader.NodeType == XmlNodeType.Element)
                        {
                            switch (m_XmlReader.Name)
                            {
                                case XmlTag.Rec:
                                    // Cancelling returns 0, the success value, after the records
                                    // already stored; the finally block still runs the cleanup.
                                    if (CancelEvt.Cancel) return 0;
                                    // ReadSubtree gives ParseRec a reader limited to this rec
                                    // element, so the fields of one record cannot spill into the
                                    // next; the outer loop then resumes after this rec.
                                    rtn = ParseRec(m_XmlReader.ReadSubtree(), _tblFormulaMovimentacaoArtigo);
                                    if (rtn != 0)
                                    {
                                        FinishProg();
                                        return -1;
                                    }
                                    // Update progress bar
                                    if (NrRecs != 0)
                                        HndPbar((int)((++nrrec) * 100 / NrRecs), null);     //#3

                                    break;
                            }
                        }
                    }
                    return 0;
                }
                catch (Exception e)
                {
                    // Exceptions from parsing, number conversion or the table land here; cleanup
                    // still runs in finally.
                    this.ErrMsg = e.Message;
                    return -1;
                }
                finally
                {
                    FinishProg();
                }
            }


            // Parse data: Formulas
            private int ParseRec(XmlReader xmlReader, FormulaMovimentacaoArtigo _tblFormulaMovimentacaoArtigo)
            {
                // Starts as failure; only a successful Insert or Update sets it to 0. A missing or
                // empty NrFormula returns -1 at once, with ErrMsg left unchanged.
                int rtn = -1;
                TBLFormulaMovimentacaoArtigo.RecordEx TBLRec = new TBLFormulaMovimentacaoArtigo.RecordEx();
                TBLFormulaMovimentacaoArtigo.Record Rec = null;

                // The subtree reader starts before the rec element itself, so the first element
                // seen is rec and its NrFormula attribute is read there. Child elements fill the
                // matching fields, and unknown names are ignored.
                while (xmlReader.Read())
                {
                    if (xmlReader.NodeType == XmlNodeType.Element)
                    {
                        switch (xmlReader.Name)
                        {
                            case XmlTag.Rec:
                                string NrFormula;

                                NrFormula = xmlReader.GetAttribute(XmlAttr.NrFormula);

                                if (string.IsNullOrEmpty(NrFormula))
                                {
                                    return rtn;
                                }
                                else
                                {
                                    // Convert.ToInt16 throws for text that is not a number or lies
                                    // outside -32768..32767; the exception reaches the catch in
                                    // Write2DataBase.
                                    TBLRec.NrFormula = System.Convert.ToInt16(NrFormula);
                                }
                                break;

                            case XmlTag.NameFormula:
                                // ReadString returns the element's text content; a field whose
                                // element is absent keeps its RecordEx default.
                                TBLRec.NameFormula = xmlReader.ReadString();
                                break;

                            case XmlTag.Formula:
                                TBLRec.Formula = xmlReader.ReadString();
                                break;

                            case XmlTag.NameVarA:
                                TBLRec.NameVarA = xmlReader.ReadString();
                                break;

                            case XmlTag.NameVarB:
                                TBLRec.NameVarB = xmlReader.ReadString();
                                break;

                            case XmlTag.NameVarC:
                                TBLRec.NameVarC = xmlReader.ReadString();
                                break;

                            case XmlTag.NameVarD:
                                TBLRec.NameVarD = xmlReader.ReadString();
                                break;

                            case XmlTag.NameVarE:
                                TBLRec.NameVarE = xmlReader.ReadString();
                                break;

                            case XmlTag.NameVarF:
                                TBLRec.NameVarF = xmlReader.ReadString();
                                break;
                        }
                    }
                }
                // Works as an upsert keyed by NrFormula: a key not yet in the table is created and
                // inserted, and an existing one is updated. Get returns null for a missing key,
                // and Insert and Update return null on failure.
                if ((Rec = _tblFormulaMovimentacaoArtigo.Get(TBLRec.NrFormula)) == null)
                {
                    Rec = _tblFormulaMovimentacaoArtigo.Create();

                    // GetData(Rec) pairs the parsed values with the newly created record before
                    // Insert writes it.
                    TBLRec.GetData(Rec);

                    if ((Rec = _tblFormulaMovimentacaoArtigo.Insert()) == null)
                    {
                        // The table's own error code and text are copied, so callers of
                        // TransferData see them in ErrCode and ErrMsg.
                        ErrCode = _tblFormulaMovimentacaoArtigo.ErrCode;
                        ErrMsg = _tblFormulaMovimentacaoArtigo.ErrMsg;
                    }
                    else
                    {
                        rtn = 0;
                    }
                }
                else
                {
                    TBLRec.GetData(Rec);

                    if ((Rec = _tblFormulaMovimentacaoArtigo.Update()) == null)
                    {
                        ErrCode = _tblFormulaMovimentacaoArtigo.ErrCode;
                        ErrMsg = _tblFormulaMovimentacaoArtigo.ErrMsg;
                    }
                    else
                    {
                        rtn = 0;
                    }
                }
                return rtn;
            }
            #endregion
        }
        #endregion class XmlResponse
    }
}
