/*
 * Reads an XML response from a stream and, depending on the execution mode held by the base class,
 * stores each rec element as a row through TBLMExp or writes the stream to a file. Write2DataBase
 * walks the document once with an XmlReader. It finds the root element, stops on a server rc or
 * err attribute, and uses the record-count attribute to drive the progress bar. For each rec it
 * takes the cod attribute and the first text content, updating the row or inserting it when no row
 * changed. It returns 0 on completion or cancellation, and -1 with ErrMsg set on failure.
 */
using System;
using System.Diagnostics;
using QUAVADEX.BD;
using QUAVADEX.BD.TBL;

namespace QUAVADEX.Xml
{
    public class XmlMExp
    {
        public XmlMExp() { }

        public class XmlReQuest : XmlRequestBase
        {
            public XmlReQuest() : base() { }
        }
        public class XmlResponse : XmlResponseBase 
        {
            public XmlResponse(BD_Base db)
                : base(db)
            { }
            public override int TransferData(System.IO.Stream strm, int cntlen)
            {
                // Init runs before every transfer; an unknown mode fails the assert and returns
                // -1.
                Init();
                switch (m_ExecMode)
                {
                    case ExecMode.Write2DB:
                        return Write2DataBase(strm, cntlen);
                    case ExecMode.Write2File:
                        return Write2File(strm, cntlen);
                    default:
                        Trace.Assert(false, "[TransferData] Modo de execução inválido.");
                        return -1;
                }
            }
            private int Write2DataBase(System.IO.Stream strm, int cntlen)
            {
                this.Length = cntlen;
                TBLMExp MExp = new TBLMExp(DB);
                long nrrecords = 0;
                int cnt = 0;

                m_XmlReader = System.Xml.XmlReader.Create(strm, SetXmlReaderSettings());
                // free can run more than once: each resource is released only while still held and
                // then nulled, which also nulls the captured MExp and m_XmlReader. HndPbar(100) is
                // reported on every call, and early returns call free before finally calls it
                // again.
                Action free = () =>
                {
                    HndPbar(100, null);
                    if (MExp != null && !MExp.IsDisposed)
                    {
                        MExp.Dispose();
                        MExp = null;
                    }
                    if (m_XmlReader != null)
                    {
                        m_XmlReader.Close();
                        m_XmlReader = null;
                    }
                };
                try
                {
                    // Procura a tag <root>
                    do
                    {
                        // Reads until a node named RootTag appears or the stream ends; in the
                        // latter case the check below fails.
                        if (!m_XmlReader.Read()) break;
                    }
                    while (m_XmlReader.Name != RootTag);
                    // Verifica se a raiz do documento existe.
                    if (m_XmlReader.Name != RootTag)
                    {
                        this.ErrMsg = "Raiz de documento inexistente.";
                        free();
                        return -1;
                    }
                    // Verifica se o servidor tem algo errado.
                    // Acontece apenas se o "ResponseCode" for RC ou Err.
                    if (m_XmlReader.HasAttributes)
                    {
                        // rc is tried first, so when both attributes exist err is never examined;
                        // when neither exists the reader stays on the element for GetAttribute
                        // below.
                        if (m_XmlReader.MoveToAttribute("rc") || m_XmlReader.MoveToAttribute("err"))
                        {
                            if (m_XmlReader.Name == "rc")
                            {
                                ResponseCode = RespCode.RC;
                            }
                            else if (m_XmlReader.Name == "err")
                            {
                                ResponseCode = RespCode.Err;
                            }
                            // ReadOuterXml on an attribute node returns that attribute's markup,
                            // which becomes both the error and the response description.
                            ErrMsg = this.ResponseDescription = m_XmlReader.ReadOuterXml();
                            free();
                            return -1;
                        }
                    }
                    // Nr records.
                    string nrr = m_XmlReader.GetAttribute(NrRecs);
                    if (!string.IsNullOrEmpty(nrr))
                    {
                        // A non-numeric count throws here and ends in the catch with -1; without
                        // the attribute nrrecords stays 0 and per-record progress is skipped.
                        nrrecords = Convert.ToInt64(nrr);
                        HndPbar(0, nrrecords.ToString() + " Modos de Expedição.");
                    }
                    // Inicia a leitura do documento.
                    while (m_XmlReader.Read())
                    {
                        if (m_XmlReader.NodeType == System.Xml.XmlNodeType.Element)
                        {
                            switch (m_XmlReader.Name)
                            {
                                case XmlTag.Rec:
                                    // Cancelling returns 0, the same as success, and records read
                                    // so far stay stored; finally still frees.
                                    if (CancelEvt.Cancel) return 0;
                                    if (nrrecords != 0)
                                    {
                                        // Percentage done: the 3rd of 12 records gives 3*100/12 =
                                        // 25.
                                        HndPbar((int)(((++cnt) * 100) / nrrecords), null);
                                    }
                                    bool flag;
                                    if (m_XmlReader.HasAttributes)
                                    {
                                        // Attributos
                                        while (m_XmlReader.MoveToNextAttribute())
                                        {
                                            switch (m_XmlReader.Name)
                                            {
                                                case XmlAttr.Cod:
                                                    MExp.MExp = (short)m_XmlReader.ReadContentAsInt();
                                                    break;
                                                default:
                                                    break; // Não existem attributos neste momento.
                                            }
                                        }
                                    }
                                    // Conteúdo.
                                    m_XmlReader.MoveToElement();
                                    // Advances to the first text node or to the end tag, skipping
                                    // the read for an empty element. For <rec cod="5"/> the reader
                                    // stays on the element and Design gets ""; for <rec>Abc</rec>
                                    // it stops on the text and Design gets "Abc".
                                    for (flag = !m_XmlReader.IsEmptyElement && m_XmlReader.Read();
                                         flag && m_XmlReader.NodeType != System.Xml.XmlNodeType.Text
                                              && m_XmlReader.NodeType != System.Xml.XmlNodeType.EndElement; 
                                         flag = m_XmlReader.Read()) ;
                                    MExp.Design = m_XmlReader.Value;
                                    
                                    // An update that changes no row falls back to an insert; only
                                    // an insert that also stores nothing aborts the whole transfer
                                    // with MExp's error.
                                    if (MExp.UpdateBase() < 1)
                                        if (MExp.InsertNormal() < 1)
                                        {
                                            ErrMsg = MExp.ErrMsg;
                                            free();
                                            return -1;
                                        }
                                    MExp.ResetFields();
                                    break;
                            }
                        }
                    }
                    free(); // Fechar o ficheiro de dados.
                    return  0;
                }
                catch (Exception ex)
                {
                    // Parsing and database exceptions end here, and free runs in finally.
                    ErrMsg = ex.Message;
                    return -1;
                }
                finally
                {
                    free();
                }
            }
            private static class XmlTag
            {
                public const string Root = "root";
                public const string Tab  = "TAB";
                public const string Rec  = "rec";
            }
            private static class XmlAttr
            {
                public const string Cod = "cod";
                public const string DPag = "DPag";
            }
        }
    }
}
