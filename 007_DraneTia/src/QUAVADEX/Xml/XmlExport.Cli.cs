/*
 * Builds the request XML for current-account entries and reads the two kinds of reply that come
 * back. XmlReQuest validates the document IDs and renders a single self-closing root element whose
 * attributes carry the filters. XmlResponse streams a reply of rec elements and inserts or updates
 * one TBLCtaLan row per element, keyed by TpDocPoc and NrDoc, reporting progress through HndPbar
 * and honouring CancelEvt. XmlCheckResponse reads only the root of a docum reply and turns its
 * attributes into ResponseCode and ResponseDescription. Both response classes call Init before
 * dispatching on m_ExecMode.
 */
using System;
using System.Xml;
using System.Diagnostics;

using QUAVADEX.BD;
using QUAVADEX.BD.TBL;
using QUAVADEX.Util;
using TBL = QUAVADEX.BD.TBL;

namespace QUAVADEX.Xml
{
    public partial class XmlCCorrente
    {
        public class XmlReQuest : XmlRequestBase
        {
            /// <summary>
            /// Document IDs as passed to the constructor. Each must pass CheckDocID, and they are
            /// joined with semicolons into the DocID attribute.
            /// </summary>
            private string[] m_DocID;
            private int m_Nrvend;
            /// <summary>
            /// Start and end filters as unsigned numbers. Zero means the attribute is left out of
            /// the request.
            /// </summary>
            private UInt64 m_DtI, m_DtF;
            private bool m_MarcasInclude;
            /// <summary>
            /// -1 means no flag filter. Any value from zero upward is written under IncludeFlag or
            /// ExcludeFlag, depending on m_MarcasInclude.
            /// </summary>
            private int m_Marcas = -1;
            private string m_PrefContaCli = string.Empty;

            /// <summary>
            /// Stores every filter, validates the IDs and renders the XML at once, so a constructed
            /// instance holds finished request text. An invalid ID list raises ArgumentException
            /// carrying CheckDocID's message. Vendor numbers of zero or below are stored as 0 and
            /// so are omitted.
            /// </summary>
            public XmlReQuest(int nrVnd, string prefContaCli, UInt64 dtI, UInt64 dtF, int marcas, bool marcasInclude, params string[] docsID)
            {
                string errMsg = string.Empty;
                m_Nrvend = nrVnd > 0 ? nrVnd : 0;
                m_PrefContaCli = prefContaCli;
                m_DtI = dtI;
                m_DtF = dtF;
                m_DocID = docsID;
                m_Marcas = marcas;
                m_MarcasInclude = marcasInclude;
                if (!CheckDocID(m_DocID, ref errMsg))
                    throw new ArgumentException(errMsg);
                SetXml();
            }

            /// <summary>
            /// Rebuilds m_Xml from scratch; clearing it first keeps repeated calls from appending
            /// twice. For IDs A952 and B903, DtI 5, vendor 3, no prefix and flag 2 with include
            /// set, the declaration is followed by &lt;Root DocID='A952;B903' DtI='5' Vnd='3'
            /// IncludeFlag='2'/&gt;, where Root stands for RootTag's value.
            /// </summary>
            private void SetXml()
            {
                m_Xml.Remove(0, m_Xml.Length);
                m_Xml.Append(Declaration);
                m_Xml.AppendFormat("<{0} DocID='", RootTag);
                // The separator goes before every ID except the first, so no leading or trailing
                // semicolon appears.
                for (int i = 0; i < m_DocID.Length; ++i)
                {
                    if (i != 0)
                        m_Xml.Append(";");
                    m_Xml.Append(m_DocID[i]);
                }
                m_Xml.Append("'");
                if (m_DtI > 0)
                    m_Xml.AppendFormat(" DtI='{0}'", m_DtI);
                if (m_DtF > 0)
                    m_Xml.AppendFormat(" DtF='{0}'", m_DtF);
                if (m_Nrvend > 0)
                    m_Xml.AppendFormat(" Vnd='{0}'", m_Nrvend);
                if (!string.IsNullOrEmpty(m_PrefContaCli))
                    m_Xml.AppendFormat(" Pref='{0}'", m_PrefContaCli);
                if (m_Marcas > -1)
                    m_Xml.AppendFormat(" {0}='{1}'", m_MarcasInclude ? "IncludeFlag" : "ExcludeFlag", m_Marcas);
                m_Xml.Append("/>");
            }

            /// <summary>
            /// Accepts a list only when it is non-empty and every ID is four characters: an
            /// uppercase letter followed by three characters that Convert.ToInt64 accepts. A952
            /// passes; a952, A95 and A9X2 fail. On failure, errMsg receives the message and false
            /// is returned at the first bad ID. On success, errMsg is reset to empty.
            /// </summary>
            static public bool CheckDocID(string[] docIdList, ref string errMsg)
            {
                if (docIdList.Length == 0)
                {
                    errMsg = "Lista de documentos vazia.";
                    return false;
                }
                // One shared message is used for every per-ID failure, so the caller cannot tell
                // which rule failed.
                string err = "Pedido inválido.Tipo de pedido válido:\" A952;A890;B903;D900\"";
                for (int i = 0; i < docIdList.Length; ++i)
                {
                    if (docIdList[i].Length != 4)
                    {
                        errMsg = err;
                        return false;
                    }
                    if (!char.IsLetter(docIdList[i][0]))
                    {
                        errMsg = err;
                        return false;
                    }
                    if (!char.IsUpper(docIdList[i][0]))
                    {
                        errMsg = err;
                        return false;
                    }
                    // Only the parse outcome matters. The parsed number is discarded, and any
                    // exception counts as an invalid ID.
                    try { Int64 x = Convert.ToInt64(docIdList[i].Substring(1)); }
                    catch { errMsg = err; return false; }

                }
                errMsg = string.Empty;
                return true;
            }
        }

        public class XmlResponse : XmlResponseBase
        {
            /// <summary>
            /// Attribute names expected on each rec element of the reply. Any other attribute on a
            /// rec is ignored by the switch below.
            /// </summary>
            static class XmlAttr
            {
                public const string ID_Terc = "ID_Terc";
                public const string DtLan = "DtLan";
                public const string DtLimite = "DtLim";
                public const string TpDocPoc = "Tp";
                public const string NrDoc = "Nr";
                public const string SaldoDoc = "Saldo";
                public const string ValLan = "ValLan";
                public const string Obs = "Obs";
                public const string Ref = "Ref";
            }
            static class XmlTag
            {
                public const string Root = "root";
                public const string Rec = "rec";
            }

            public XmlResponse(BD_Base db)
                : base(db)
            { }

            /// <summary>
            /// Init runs before dispatch on each call. Write2DB imports rows and Write2File is
            /// handed the same stream; CheckResponse or any other mode trips a Trace assertion and
            /// returns -1.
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
                    case ExecMode.CheckResponse:
                    default:
                        System.Diagnostics.Trace.Assert(false, "[TransferData] Modo de execução inválido.");
                        return -1;
                }
            }

            /// <summary>
            /// Reads the reply forward-only. It skips to the root element and stops on an rc or err
            /// attribute or on a zero record count. Otherwise it handles each rec element as an
            /// upsert into the TBLCtaLan rows loaded through the TpDocPoc/NrDoc index. Returns 0 on
            /// success or cancellation, or -1 with ErrMsg set on failure; the finally block closes
            /// the reader and table on every exit.
            /// </summary>
            private int Write2DataBase(System.IO.Stream strm, int cntlen)
            {
                Length = cntlen;

                // Auto-context document over the CtaLan table. Get below looks rows up through the
                // index loaded on the next line, so the Load must come before the loop.
                TI_PDA.BD.TBL.DocCtaLan dc = new TI_PDA.BD.TBL.DocCtaLan(DB, TI_PDA.BD.TBL.DocCtaLan.Contex.Auto);
                dc.Load(QUAVADEX.BD.TBL.DocBase.TIndex.TBLCtaLan_IX_TpDocPocNrDoc);

                QUAVADEX.BD.TBL.TBLCtaLan.Record CtLan = null;
                QUAVADEX.BD.TBL.TBLCtaLan.RecordEx RExCtaLan = new QUAVADEX.BD.TBL.TBLCtaLan.RecordEx();

                // nrMasterRecs is the count announced by the root, cnt is the rec elements seen so
                // far, and totwr is the rows actually inserted or updated.
                long nrMasterRecs = 0, cnt = 0, totwr = 0;
                m_XmlReader = XmlReader.Create(strm, SetXmlReaderSettings());

                #region nested method
                // Shared cleanup that drives the progress bar to 100 and disposes the table and
                // reader. The null checks let it run on an explicit early return and again from
                // finally.
                Action FmClose = () =>
                {
                    HndPbar.Invoke(100, null);
                    if (null != dc && !dc.IsDisposed)
                    { dc.Dispose(); dc = null; }
                    if (null != m_XmlReader) { m_XmlReader.Close(); m_XmlReader = null; }
                };
                #endregion
                try
                {
                    // Advances until a node named RootTag or the end of the stream; the check
                    // afterwards tells these two cases apart.
                    do { if (!m_XmlReader.Read()) break; } while (m_XmlReader.Name != RootTag);
                    if (m_XmlReader.Name != RootTag)
                    {
                        ErrMsg = "Raiz de documento inexistente.";
                        FmClose();
                        return -1;
                    }

                    if (m_XmlReader.HasAttributes)
                    {
                        // MoveToAttribute leaves the reader on the attribute, so Name tells which
                        // one was found and ReadOuterXml yields that attribute as the error text.
                        if (m_XmlReader.MoveToAttribute("rc") || m_XmlReader.MoveToAttribute("err"))
                        {
                            if (m_XmlReader.Name == "rc")
                                ResponseCode = RespCode.RC;
                            else if (m_XmlReader.Name == "err")
                                ResponseCode = RespCode.Err;
                            ErrMsg = ResponseDescription = m_XmlReader.ReadOuterXml();
                            FmClose();
                            return -1;
                        }
                    }// !HasAttributes;
                    // When the root has no record-count attribute, no total is announced, progress
                    // is not computed, and the import goes ahead.
                    string attr = m_XmlReader.GetAttribute(NrRecs);
                    if (!string.IsNullOrEmpty(attr))
                    {
                        nrMasterRecs = System.Convert.ToInt64(attr);
                        HndPbar.Invoke(0, nrMasterRecs.ToString() + " Registos (C/Correntes).");
                        // An announced count of zero ends the import with NoLancEmAb; the finally
                        // block still closes everything.
                        if (nrMasterRecs == 0)
                        {
                            ErrMsg = "Não existem lançamentos em aberto.";
                            ResponseCode = RespCode.NoLancEmAb;
                            ResponseDescription = ErrMsg;
                            return -1;
                        }
                    }

                    while (m_XmlReader.Read())
                    {
                        if (m_XmlReader.NodeType == XmlNodeType.Element)
                        {
                            switch (m_XmlReader.Name)
                            {
                                case XmlTag.Rec:
                                    {
                                        // Cancellation is checked once per record and returns 0,
                                        // the same code as success.
                                        if (CancelEvt.Cancel) return 0;

                                        // A fresh RecordEx per element keeps values from a
                                        // previous rec from carrying over into one that lacks an
                                        // attribute.
                                        RExCtaLan = new QUAVADEX.BD.TBL.TBLCtaLan.RecordEx();
                                        // Integer percentage of records seen: the 3rd of 12 gives
                                        // 3 * 100 / 12 = 25. The guard skips the division when no
                                        // count was announced.
                                        if (nrMasterRecs != 0)
                                            HndPbar.Invoke((int)((++cnt) * 100 / nrMasterRecs), null);
                                        if (m_XmlReader.HasAttributes)
                                        {
                                            // Each recognised attribute is converted with its
                                            // typed ReadContentAs call. A value that does not
                                            // convert throws and ends the import through the
                                            // catch.
                                            while (m_XmlReader.MoveToNextAttribute())
                                            {
                                                switch (m_XmlReader.Name)
                                                {
                                                    case XmlAttr.ID_Terc:
                                                        RExCtaLan.AI_Terc = m_XmlReader.ReadContentAsLong();
                                                        break;
                                                    case XmlAttr.DtLan:
                                                        RExCtaLan.DtLct = m_XmlReader.ReadContentAsLong();
                                                        break;
                                                    case XmlAttr.DtLimite:
                                                        RExCtaLan.DtLimite = m_XmlReader.ReadContentAsLong();
                                                        break;
                                                    case XmlAttr.TpDocPoc:
                                                        RExCtaLan.TpDocPoc = m_XmlReader.ReadContentAsLong();
                                                        break;
                                                    case XmlAttr.NrDoc:
                                                        RExCtaLan.NrDoc = m_XmlReader.ReadContentAsLong();
                                                        break;
                                                    case XmlAttr.SaldoDoc:
                                                        RExCtaLan.SaldoDoc = m_XmlReader.ReadContentAsDecimal();
                                                        break;
                                                    case XmlAttr.ValLan:
                                                        RExCtaLan.ValLct = m_XmlReader.ReadContentAsDecimal();
                                                        break;
                                                    case XmlAttr.Ref:
                                                        RExCtaLan.Ref = m_XmlReader.ReadContentAsString();
                                                        break;
                                                    case XmlAttr.Obs:
                                                        RExCtaLan.Obs = m_XmlReader.ReadContentAsString();
                                                        break;
                                                }
                                            }//!MoveToNextAttribute;
                                            // Looks for an existing row with the same document
                                            // type and number. Null means insert; otherwise the
                                            // found row is updated.
                                            CtLan = dc.Get(RExCtaLan.TpDocPoc, RExCtaLan.NrDoc);
                                            if (CtLan == null)
                                            {//não existe, insere
                                                CtLan = dc.Create();
                                                RExCtaLan.GetData(CtLan);
                                                CtLan = dc.Insert();
                                                // An Insert that returns null with ErrCode 25026 or
                                                // 25016 is passed over without counting, and the
                                                // loop carries on. Any other failure aborts with the
                                                // table's message.
                                                if (null == CtLan && (dc.ErrCode != 25026 && dc.ErrCode != 25016))
                                                {
                                                    ErrMsg = dc.ErrMsg;
                                                    return -1;
                                                }
                                                if (null != CtLan)
                                                    ++totwr;
                                            }
                                            else
                                            {//existe, actualiza
                                                RExCtaLan.GetData(CtLan);
                                                CtLan = dc.Update();
                                                // An update failure aborts, naming the third party
                                                // and the encoded document ID in the message.
                                                if (CtLan == null)
                                                {
                                                    ErrMsg = "AI_Terceiro=" + RExCtaLan.AI_Terc.ToString() + "; DocID=" + DocTpDocPoc.Code((uint)RExCtaLan.TpDocPoc, (int)RExCtaLan.NrDoc) + ";  (" + dc.ErrMsg + ")";
                                                    return -1;
                                                }
                                                ++totwr;
                                            }
                                        }//!m_XmlReader.HasAttributes
                                        break;
                                    }
						}
					}
				}//!while
				
				FmClose();
				
				// totwr counts the rows inserted or updated; when none was written the import
				// returns -1.
				if (totwr == 0)
				{
					ErrMsg = "Não foi importado nehum lançamento.Todos os lançamentos já existiam no PDA.";
					return -1;
				}
				return 0;
                }
                catch (Exception ee)
                {
                    // Any exception, including XML and conversion errors, becomes ErrMsg and the
                    // method returns -1.
                    ErrMsg = ee.Message;
                    return -1;
                }
                finally
                {
                    FmClose();
                }
            }
        }

        /// <summary>
        /// Reads the acknowledgement of a sent document. It is built without a database and sets
        /// RootTag to docum, the same root element that XmlBuildDocCtaLan writes.
        /// </summary>
        public class XmlCheckResponse : XmlResponseBase
        {

            public XmlCheckResponse()
                : base()
            {
                RootTag = "docum";
            }

            /// <summary>
            /// Only CheckResponse mode is accepted. Every other mode trips a Trace assertion and
            /// returns -1.
            /// </summary>
            public override int TransferData(System.IO.Stream strm, int cntlen)
            {
                Init();
                switch (m_ExecMode)
                {
                    case ExecMode.CheckResponse:
                        return CheckResponse(strm, cntlen);
                    default:
                        System.Diagnostics.Trace.Assert(false, "[TransferData] Modo de execução inválido.");
                        return -1;
                }
            }

            /// <summary>
            /// Classifies the reply by the root's attributes. A non-empty rc or err makes the whole
            /// root element the error text and returns -1. Attributes without either mean success,
            /// with the inner XML appended to the success message. A root with no attributes is
            /// treated as an error, using its outer XML.
            /// </summary>
            private int CheckResponse(System.IO.Stream strm, int cntlen)
            {
                m_XmlReader = XmlReader.Create(strm, SetXmlReaderSettings());

                do { if (!m_XmlReader.Read()) break; } while (m_XmlReader.Name != RootTag);
                if (m_XmlReader.Name != RootTag)
                {
                    ErrMsg = "Raiz de documento inexistente.";
                    return -1;
                }
                if (m_XmlReader.HasAttributes)
                {
                    string rc = m_XmlReader.GetAttribute("rc");
                    string err = m_XmlReader.GetAttribute("err");
                    if (!string.IsNullOrEmpty(rc) || !string.IsNullOrEmpty(err))
                    {
                        if (m_XmlReader.Name == "rc")
                            ResponseCode = RespCode.RC;
                        else if (m_XmlReader.Name == "err")
                            ResponseCode = RespCode.Err;
                        ErrMsg = ResponseDescription = m_XmlReader.ReadOuterXml();
                        return -1;
                    }
                    else
                    {
                        ResponseCode = RespCode.OK;
                        ResponseDescription = "O Documento foi inserido no BELSAVIA com sucesso.\n" + m_XmlReader.ReadInnerXml();
                        return 0;
                    }
                }
                else
                {
                    ErrMsg = ResponseDescription = m_XmlReader.ReadOuterXml();
                    return -1;
                }
            }
        }
    }
}
