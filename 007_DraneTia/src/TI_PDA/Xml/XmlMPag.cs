/*
 * Builds the request for one payment-method table and loads the server's response into the TBLMPag
 * table. XmlReQuest keeps its XML text in sync with NrTab, producing a declaration plus a
 * self-closing root element with a nrTab attribute. XmlResponse.TransferData calls Init and then
 * dispatches on the execution mode. In database mode, it streams the response with an XmlReader,
 * checks the root for rc or err, reports progress from the record count, and upserts one row per
 * rec element. The table and the reader are released through a shared cleanup action on every
 * exit.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;

using TI_PDA.BD;
using TI_PDA.BD.TBL;

namespace TI_PDA.Xml
{
    public class XmlMPag
    {
        public XmlMPag()
        { }

        public class XmlReQuest : XmlRequestBase
        {
            uint m_NrTab;

            public XmlReQuest(uint nrtab)
            {
                m_NrTab = nrtab;
                SetXml();
            }

            /// <summary>
            /// Clears the buffer first so that repeated calls, such as each NrTab set, replace the
            /// text rather than append to it.
            /// </summary>
            private void SetXml()          
            {
                m_Xml.Remove(0, m_Xml.Length);
                m_Xml.Append(Declaration);
                m_Xml.AppendFormat("<{0} nrTab='{1}'/>", RootTag, m_NrTab);
            }

            public uint NrTab
            {
                get
                {
                    return m_NrTab;
                }

                set
                {
                    m_NrTab = value;
                    SetXml();
                }
            }
        }

        public class XmlResponse : XmlResponseBase
        {
            private static class XmlTag
            {
                public const string Root = "root";
                public const string Tab = "TAB";
                public const string Rec = "rec";
            }

            private static class XmlAttr
            {
                public const string Cod = "cod";
                public const string TpCodCC = "TpCodCC";
            }

            public XmlResponse(BD_Base db)
                : base(db)
            {
            }

            /// <summary>
            /// Only Write2DB and Write2File are handled; CheckResponse and any other mode fail an
            /// assertion and return -1.
            /// </summary>
            public override int TransferData(Stream strm, int cntlen)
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
            /// Returns 0 on success or cancellation and -1 on a missing root, a server rc or err
            /// reply, a failed row write or any exception, with ErrMsg set in each error case. It
            /// calls ResetFields between records so that values from one rec cannot leak into the
            /// next.
            /// </summary>
            private int Write2DataBase(Stream strm, int cntlen)
            {
                Length = cntlen;
                TBLMPag MPag = new TBLMPag(DB);
                long totalrecs = 0L;
                int counter = 0;

                m_XmlReader = XmlReader.Create(strm, SetXmlReaderSettings());

                // Cleanup shared by all exits. The null checks make it harmless to run twice,
                // which happens because the finally block calls it again after the explicit calls.
                System.Action _dattach = () =>
                {
                    HndPbar(100, null);
                    if (MPag != null && !MPag.IsDisposed)
                    {
                        MPag.Dispose();
                        MPag = null;
                    }
                    if (m_XmlReader != null)
                    {
                        m_XmlReader.Close();
                        m_XmlReader = null;
                    }
                };

                try
                {
                    // Skips nodes until an element named RootTag is reached, or until the stream
                    // ends.
                    do
                    {
                        if (!m_XmlReader.Read())
                            break;
                    }
                    while (m_XmlReader.Name != RootTag);

                    if (m_XmlReader.Name != RootTag)
                    {
                        ErrMsg = "Raiz de documento inexistente.";

                        _dattach();
                        return -1;
                    }

                    if (m_XmlReader.HasAttributes)
                    {
                        // Because || short-circuits, rc is checked before err. When neither
                        // attribute exists, the reader stays on the root element, so GetAttribute
                        // below still reads from it.
                        if (m_XmlReader.MoveToAttribute("rc") ||
                            m_XmlReader.MoveToAttribute("err"))
                        {
                            if (m_XmlReader.Name == "rc")
                            {
                                ResponseCode = RespCode.RC;
                            }
                            else if (m_XmlReader.Name == "err")
                            {
                                ResponseCode = RespCode.Err;
                            }

                            ErrMsg = ResponseDescription = m_XmlReader.ReadOuterXml();

                            _dattach();
                            return -1;
                        }
                    }
                    {
                        string nrrecs = m_XmlReader.GetAttribute(NrRecs);
                        if (!string.IsNullOrEmpty(nrrecs))
                        {
                            // A non-numeric count throws; the catch turns that into -1 with the
                            // exception message.
                            totalrecs = Convert.ToInt64(nrrecs);
                            HndPbar(0, totalrecs + " Meios de Pagamento.");
                        }
                    }

                    while (m_XmlReader.Read())
                    {
                        if (m_XmlReader.NodeType == XmlNodeType.Element)
                        {
                            switch (m_XmlReader.Name)
                            {
                                case XmlTag.Rec:
                                    // Returning 0 on cancel still disposes the table and reader,
                                    // through finally.
                                    if (CancelEvt.Cancel)
                                        return 0;

                                    // Percentage of records processed so far, using integer
                                    // division. For example, with totalrecs 8, the third rec gives
                                    // 300 / 8 = 37. A missing or zero count skips progress
                                    // updates.
                                    if (totalrecs != 0)
                                        HndPbar((int)((++counter * 100) / totalrecs), null);

                                    if (m_XmlReader.HasAttributes)
                                    {
                                        while (m_XmlReader.MoveToNextAttribute())
                                        {
                                            switch (m_XmlReader.Name)
                                            {
                                                case XmlAttr.Cod:
                                                    // Attribute values that are not numeric throw, and
                                                    // the catch reports them as -1.
                                                    MPag.MPag = (short)m_XmlReader.ReadContentAsInt();
                                                    break;

                                                case XmlAttr.TpCodCC:
                                                    MPag.TpDocPoc = m_XmlReader.ReadContentAsLong();
                                                    break;
                                            }
                                        }

                                    }


                                    // Returns from the attributes to the element so that
                                    // IsEmptyElement and the reads below apply to rec itself.
                                    m_XmlReader.MoveToElement();
                                    if (!m_XmlReader.IsEmptyElement)
                                        while (m_XmlReader.Read() && m_XmlReader.NodeType != XmlNodeType.Text
                                            && m_XmlReader.NodeType != XmlNodeType.EndElement) ;
                                    // The description is the first text node after the attributes.
                                    // If rec has no text, the read stops at the end of the element.
                                    MPag.Design = m_XmlReader.Value;

                                    // Tries an update first and inserts only when no row was
                                    // updated. Both returning less than 1 aborts the whole
                                    // transfer.
                                    if (MPag.UpdateBase() < 1
                                        && MPag.InsertNormal() < 1)
                                    {
                                        ErrMsg = MPag.ErrMsg;

                                        _dattach();
                                        return -1;
                                    }
                                    else
                                    {
                                        MPag.ResetFields();
                                    }
                                    break;
                            }
                        }
                    }

                    _dattach();
                    return 0;
                }
                catch (Exception e)
                {
                    ErrMsg = e.Message;
                    return -1;
                }
                finally
                {
                    _dattach();
                }
            }
        }
    }
}
