/*
 * Handles consolidation: a request naming a document series and a list of document numbers, and a
 * reply whose rec elements are checked against the local current-account table.
 * XmlRequestConsolidacao keeps its XML in step with its two properties by rebuilding it on every
 * set. XmlResponseConsolidacao finds the reply root, stops on rc or err, and otherwise hands the
 * subtree to Parse. Parse resolves the series from the root element and compares each rec's date,
 * client, branch and value with the stored document. The first mismatch fails the whole reply,
 * while Exists and the return code report whether any record matched.
 */
using System;
using System.Xml;
using System.Collections.Generic;

using QUAVADEX.BD;
using QUAVADEX.BD.TBL;
using QUAVADEX.Util;
using TBL = QUAVADEX.BD.TBL;

namespace QUAVADEX.Xml
{
    public partial class XmlCCorrente
    {
        public class XmlRequestConsolidacao : XmlRequestBase
        {
            private string m_tpDoc = string.Empty;
            private string m_arrNrDoc = string.Empty;

            /// <summary>
            /// Each setter rebuilds the XML, so after the second assignment m_Xml reflects both
            /// values.
            /// </summary>
            public XmlRequestConsolidacao(string tpdoc, string arrNrDoc)
            {
                TpDoc = tpdoc;
                ArrNrDoc = arrNrDoc;
            }

            public string TpDoc
            {
                get { return m_tpDoc; }
                set { m_tpDoc = value; SetXml(); }
            }

            public string ArrNrDoc
            {
                get { return m_arrNrDoc; }
                set { m_arrNrDoc = value; SetXml(); }
            }

            /// <summary>
            /// Clears and rewrites m_Xml. For TpDoc A952 and list 1;2, the body after the
            /// declaration is &lt;Root TpDoc='A952' ListNrdDoc='1;2' /&gt;, where Root stands for
            /// RootTag's value.
            /// </summary>
            private void SetXml()
            {
                m_Xml.Remove(0, m_Xml.Length);
                m_Xml.Append(Declaration);
                m_Xml.AppendFormat("<{0} TpDoc='{1}' ListNrdDoc='{2}' />", RootTag, m_tpDoc, m_arrNrDoc);
            }
        }

        /// <summary>
        /// Reuses the XmlResponse base setup but supplies its own attribute names, TransferData and
        /// Write2DataBase. Its Write2DataBase only looks rows up and compares them.
        /// </summary>
        public class XmlResponseConsolidacao : XmlResponse
        {
            static class XmlAttr
            {
                public const string TpDoc = "TpDoc";
                public const string DtDoc = "DtDoc";
                public const string NrDoc = "NrDoc";
                public const string Cli = "Cli";
                public const string Val = "Val";
                public const string Saldo = "Saldo";
            }
            static class XmlTag
            {
                public const string Root = "root";
                public const string rec = "rec";
            }

            [System.ComponentModel.DefaultValue(false)]
            public bool OnlyCheckIfExists { get; set; }
            /// <summary>
            /// Becomes true as soon as one rec passes every comparison in Parse.
            /// </summary>
            [System.ComponentModel.DefaultValue(false)]
            public bool Exists { get; private set; }

            public XmlResponseConsolidacao(BD_Base db)
                : base(db)
            { }

            /// <summary>
            /// Init precedes dispatch. Only Write2DB runs the comparison; CheckResponse or an
            /// unknown mode asserts and returns -1.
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
            /// Positions on the reply root and turns an rc or err attribute into ErrMsg with -1;
            /// otherwise it returns Parse's result. FmClose runs on the direct paths and again from
            /// finally, where its null check skips a reader that is already closed.
            /// </summary>
            private int Write2DataBase(System.IO.Stream strm, int cntlen)
            {
                Length = cntlen;
                m_XmlReader = XmlReader.Create(strm, SetXmlReaderSettings());

                #region nested method
                Action FmClose = () =>
                {
                    HndPbar.Invoke(100, null);
                    if (null != m_XmlReader) { m_XmlReader.Close(); m_XmlReader = null; }
                };
                #endregion
                try
                {
                    do { if (!m_XmlReader.Read()) break; } while (m_XmlReader.Name != RootTag);
                    if (m_XmlReader.Name != RootTag)
                    {
                        ErrMsg = "Raiz de documento inexistente.";
                        FmClose();
                        return -1;
                    }

                    if (m_XmlReader.HasAttributes)
                    {
                        if (m_XmlReader.MoveToAttribute("rc") || m_XmlReader.MoveToAttribute("err"))
                        {
                            ErrMsg = ResponseDescription = m_XmlReader.ReadOuterXml();
                            FmClose();
                            return -1;
                        }
                    }// !HasAttributes;
                    // ReadSubtree gives Parse a reader bounded to the root element, whose first
                    // Read lands on the root itself.
                    int ret = Parse(m_XmlReader.ReadSubtree());
                    FmClose();
                    return ret;
                }
                catch (Exception e)
                {
                    ErrMsg = e.Message;
                    return -1;
                }
                finally
                {
                    FmClose();
                }
            }

            /// <summary>
            /// Processes elements in document order. The root must come first because it opens the
            /// tables used for every rec. Returns 0 when at least one rec matched and -1 otherwise;
            /// any exception or mismatch returns -1 at once, with ErrMsg describing it.
            /// </summary>
            private int Parse(System.Xml.XmlReader XmlR)
            {
                TI_PDA.BD.TBL.DocTpDocPoc tpdocpoc = null;
                TI_PDA.BD.TBL.TBLTpDocPoc.Record recTpDocPoc = null;
                TI_PDA.BD.TBL.DocCtaLan ctaLan = null;
                QUAVADEX.BD.TBL.TBLCtaLan.Record recCta = null;
                QUAVADEX.BD.TBL.DocTerc terceiro = null;
                QUAVADEX.BD.TBL.TBLTerc.Record recter = null;

                int RecCount = 0;
                ResponseDescription = string.Empty;
                long BelsaViatipodoc = 0;
                try
                {
                    while (XmlR.Read())
                    {
                        switch (XmlR.NodeType)
                        {
                            case XmlNodeType.Element:                                
                                switch(XmlR.Name)
                                {
                                    // The root's TpDoc names the series. It is converted to the
                                    // numeric document type, the CtaLan and Terc tables are opened
                                    // on their lookup indexes, and the series must exist in
                                    // TpDocPoc.
                                    case XmlTag.Root:
                                        if (!XmlR.HasAttributes)
                                        {
                                            ErrMsg = "XML de resposta mal definido.";
                                            return -1;
                                        }
                                        string tpdoc = XmlR.GetAttribute(XmlAttr.TpDoc);
                                        if (string.IsNullOrEmpty(tpdoc))
                                        {
                                            ErrMsg = "Série de documento inexistente.";
                                            return -1;
                                        }
                                        BelsaViatipodoc = TI_PDA.BD.TBL.DocumPoc.Code(tpdoc);
                                        ctaLan = new TI_PDA.BD.TBL.DocCtaLan(DB, DocCtaLan.Contex.User);
                                        ctaLan.Load(DocBase.TIndex.TBLCtaLan_IX_TpDocPocNrDoc);
                                        terceiro = new QUAVADEX.BD.TBL.DocTerc(DB);
                                        terceiro.Load(DocBase.TIndex.TBLTerc_PK_AI_Terc);
                                        tpdocpoc = new TI_PDA.BD.TBL.DocTpDocPoc(DB);
                                        object[] ia = new object[]{BelsaViatipodoc};
                                        tpdocpoc.Load(DocBase.TIndex.TBLTpDocPoc_PK_TpDocPoc, ia, ia);
                                        recTpDocPoc = tpdocpoc.First();
                                        if (null == recTpDocPoc)
                                        {
                                            ErrMsg = "A série " + tpdoc + " não existe na B.D.";
                                            return -1;
                                        }
                                        break;
                                    case XmlTag.rec:
                                        if (XmlR.HasAttributes)
                                        {
                                            string nrdoc = XmlR.GetAttribute(XmlAttr.NrDoc);
                                            string dtdoc = XmlR.GetAttribute(XmlAttr.DtDoc);
                                            string cli = XmlR.GetAttribute(XmlAttr.Cli);//nrCli.Filial
                                            string val = XmlR.GetAttribute(XmlAttr.Val);
                                            string saldo = XmlR.GetAttribute(XmlAttr.Saldo);
                                            long NrDocBelsaVia = Convert.ToInt64(nrdoc);                                            
                                            long dtDocBelsaVia = Convert.ToInt64(dtdoc);
                                            // Cli is client and branch joined by a dot: 1234.2
                                            // gives client 1234 and branch 2, while 1234 alone
                                            // leaves branch 0. A missing Cli attribute makes Split
                                            // throw, which the catch below turns into ErrMsg.
                                            string[] scli = cli.Split('.');
                                            long nrCliBelsaVia = Convert.ToInt64(scli[0]);
                                            short nrFilBelsaVia = 0;
                                            if(scli.Length  > 1)
                                                nrFilBelsaVia = Convert.ToInt16(scli[1]);
                                            // Amounts are parsed with the invariant culture, so a
                                            // dot is the decimal separator whatever the machine's
                                            // settings.
                                            decimal docvalor = Convert.ToDecimal(val, System.Globalization.CultureInfo.InvariantCulture);
                                            decimal docsaldo = Convert.ToDecimal(saldo, System.Globalization.CultureInfo.InvariantCulture);
                                            
                                            // Looks the document up by series and number. A
                                            // missing document fails the whole reply.
                                            recCta = ctaLan.Get(
                                                BelsaViatipodoc, 
                                                NrDocBelsaVia);
                                            if (null == recCta)
                                            {
                                                ErrMsg = "O documento " +
                                                    DocumPoc.Decode((uint)BelsaViatipodoc, (ulong)NrDocBelsaVia) +
                                                    " não existe na base de dados";
                                                return -1;
                                            }

                                            recter = terceiro.Get(recCta.AI_Terc);
                                            // Dates are compared as raw numbers, so both sides
                                            // must use the same numeric encoding.
                                            if (recCta.DtLct != dtDocBelsaVia)
                                            {
                                                ErrMsg = "A data do documento " +
                                                    DocumPoc.Decode((uint)BelsaViatipodoc, (ulong)NrDocBelsaVia) +
                                                    " é diferente em relação a do BELSAVIA";
                                                return -1;
                                            }

                                            if (recter.NrCli != nrCliBelsaVia)
                                            {
                                                ErrMsg = "O Cliente associado ao documento " +
                                                    DocumPoc.Decode((uint)BelsaViatipodoc, (ulong)NrDocBelsaVia) +
                                                    " é diferente em relação a do BELSAVIA";
                                                return -1;
                                            }
                                            if (recter.NrFil != nrFilBelsaVia)
                                            {
                                                ErrMsg = "A Filial do Cliente associado ao documento " +
                                                    DocumPoc.Decode((uint)BelsaViatipodoc, (ulong)NrDocBelsaVia) +
                                                    " é diferente em relação a do BELSAVIA";
                                                return -1;
                                            }
                                            decimal valBelsaVia =  DocCtaLan.GetValorDoc(
                                                DB, 
                                                recCta, 
                                                2);
                                            // Uses the same larger-magnitude rule as the entry
                                            // value written by XmlBuildDocCtaLan, so the check is
                                            // made against the value that was exported.
                                            valBelsaVia = Math.Abs(valBelsaVia) > Math.Abs(convert.RoundX(recCta.ValLct, 2)) ?
                                                valBelsaVia :
                                                recCta.ValLct;

                                            // Only magnitudes rounded to 2 places are compared.
                                            // Local 100.004 and reply -100.00 match; 100.01 and
                                            // 100.00 do not.
                                            if ( Math.Abs(convert.RoundX(valBelsaVia, 2)) != Math.Abs(convert.RoundX(docvalor, 2)))
                                            {
                                                ErrMsg = "O valor do documento " +
                                                    DocumPoc.Decode((uint)BelsaViatipodoc, (ulong)NrDocBelsaVia) + 
                                                    " é diferente em relação a do BELSAVIA";
                                                return -1;
                                            }
                                            Exists = true;
                                            RecCount++;
                                        }
                                        else
                                        {
                                            ErrMsg = "XML de resposta mal definido.";
                                            return -1;
                                        }
                                        break;                                    
                                    default:
                                        break;
                                }
                                break;
                        }
                    }
                }
                catch (Exception e)
                {
                    ErrMsg = e.Message;
                    return -1;
                }
                finally
                {
                    // Runs on every exit, including early returns. It clears a description that
                    // holds only that prefix text, then disposes whichever tables the root element
                    // opened.
                    if (ResponseDescription == "Documentos removidos do terminal: ") ResponseDescription = string.Empty;
                    if (null != tpdocpoc && !tpdocpoc.IsDisposed) { tpdocpoc.Dispose(); tpdocpoc = null; }
                    if (null != ctaLan && !ctaLan.IsDisposed) { ctaLan.Dispose(); ctaLan = null; }
                    if (null != terceiro && !terceiro.IsDisposed) { terceiro.Dispose(); terceiro = null; }
                }
                // Reached only when the loop finished without error. A reply with a valid root and
                // no rec elements ends here with -1.
                if (RecCount == 0)
                {
                    ErrMsg = "Documentos inexistentes no BELSAVIA.";
                }
                return (RecCount > 0) ? 0 : -1;
            }
        }
    }
}
