/*
 * Imports article groups and their families from an XML response stream into the TBLArtGroup
 * table. TransferData sends the Write2DB mode to Write2DataBase. Write2DataBase finds the root
 * element and stops with -1 if the root carries an rc or err attribute. Otherwise it walks the
 * Grupo elements and hands each one to ParseGroup as a subtree. ParseGroup writes one row per Fam
 * child through a single shared TBLArtGroup instance, so the group number must be put back after
 * each row is reset. The reader and the table are released by one closure, which runs on every
 * exit path.
 */
using System;
using System.IO;
using System.Xml;
using System.Diagnostics;
using QUAVADEX.BD;
using QUAVADEX.BD.TBL;

namespace QUAVADEX.Xml
{
    public class XmlArtGroup
    {
        /// <summary>
        /// Adds no members of its own, so every part of the request is built by XmlRequestBase.
        /// </summary>
        public class XmlReQuest : XmlRequestBase 
        {
        }// End XmlArtGroup.XmlReQuest

        public class XmlResponse : XmlResponseBase
        {
            /// <summary>
            /// Element names matched while scanning. A Grupo element carries an ID attribute and
            /// holds Fam elements, and each Fam becomes one row.
            /// </summary>
            private static class XmlTag
            {
                public const string Root = "root";
                public const string Group = "Grupo";
                public const string Fam = "Fam";
            }

            private static class XmlAttr
            {
                public const string ID = "ID";
                public const string Name = "Name";
            }

            public XmlResponse(BD_Base db)
                : base(db)
            {
            }

            /// <summary>
            /// Calls Init, then chooses a path by m_ExecMode. Only Write2DB and Write2File are
            /// handled. CheckResponse, or any other mode, trips the Trace assertion and returns -1.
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
                        Trace.Assert(false, "[TransferData] Modo de execução inválido.");
                        return -1;
                }
            } // End {TransferData}

            /// <summary>
            /// Returns 0 once every Grupo has been stored. It returns -1 when the root is missing,
            /// when the response reports rc or err, when a row cannot be stored, or on any
            /// exception. In each of those cases ErrMsg holds the reason.
            /// </summary>
            private int Write2DataBase(Stream strm, int cntlen)
            {
                #region Variaveis
                Length = cntlen;
                TBLArtGroup tb = new TBLArtGroup(DB);
                long nrrecs = 0;
                int Cnt = 0;
                m_XmlReader = XmlReader.Create(strm, SetXmlReaderSettings());

                // Sets the progress bar to 100, then disposes the table and closes the reader. The
                // null and IsDisposed checks make repeated calls harmless. The closure runs on the
                // early returns and again in the finally block.
                Action OnFinnaly = () =>
                {
                    HndPbar(100, null);
                    if (tb != null && !tb.IsDisposed)
                    {
                        tb.Dispose();
                        tb = null;
                    }
                    if (m_XmlReader != null)
                    {
                        m_XmlReader.Close();
                        m_XmlReader = null;
                    }
                };
                #endregion Variaveis

                try
                {
                    // Skips whitespace and leading nodes until the root element is reached or the
                    // stream ends. An empty stream leaves the name unmatched, and the next check
                    // catches that.
                    do
                    {// -1.- Read section whitespace ou RootTag if exist.
                        if (!m_XmlReader.Read())
                            break;
                    } while (m_XmlReader.Name != RootTag);

                    if (m_XmlReader.Name != RootTag)
                    {
                        ErrMsg = "Raiz de documento inexistente.";
                        OnFinnaly();
                        return -1;
                    }

                    // The record count is optional and only feeds the progress bar. When it is
                    // absent, nrrecs stays 0 and the per-group updates are skipped.
                    string sNrRecs = m_XmlReader.GetAttribute(NrRecs);

                    if (m_XmlReader.HasAttributes)
                    {
                        // If both attributes are present, rc wins because it is tried first.
                        // ReadOuterXml is then called while the reader sits on the attribute, so
                        // the stored description is that attribute's markup.
                        if (m_XmlReader.MoveToAttribute("rc")
                            || m_XmlReader.MoveToAttribute("err"))
                        {
                            if (m_XmlReader.Name == "rc")
                            {
                                ResponseCode = XmlResponseBase.RespCode.RC;
                            }
                            else if (m_XmlReader.Name == "err")
                            {
                                ResponseCode = XmlResponseBase.RespCode.Err;
                            }
                            ErrMsg = ResponseDescription = m_XmlReader.ReadOuterXml();
                            OnFinnaly();
                            return -1;
                        }
                    }

                    if (!string.IsNullOrEmpty(sNrRecs))
                    {
                        nrrecs = Convert.ToInt64(sNrRecs);
                        // for PBar onlyy.
                        HndPbar(0, nrrecs.ToString() + " Registos.");
                    }

                    XmlReader grpnode;
                    while (m_XmlReader.Read())
                    {
                        if (m_XmlReader.NodeType == XmlNodeType.Element)
                        {
                            switch (m_XmlReader.Name)
                            {// Check node type element.
                                case XmlTag.Group:
                                    #region para Barra de progresso
                                    if (nrrecs != 0)
                                    {
                                        // Each Grupo moves the bar by its share of the declared
                                        // count. For example, with 20 records the fifth group
                                        // gives 5 * 100 / 20 = 25.
                                        HndPbar((int)(++Cnt * 100 / nrrecs), null);
                                    }
                                    #endregion para Barra de progresso

                                    if (m_XmlReader.HasAttributes)
                                    {// XmlTag.Group atrributes.
                                        // A missing or non-numeric ID throws here, and the catch
                                        // turns that into -1. ReadSubtree limits ParseGroup to
                                        // this Grupo's descendants. A Grupo without attributes is
                                        // not parsed, and its Fam children fall through to the
                                        // default case and are ignored.
                                        tb.Grupo = Int16.Parse(m_XmlReader.GetAttribute(XmlAttr.ID));
                                        grpnode = m_XmlReader.ReadSubtree();
                                        int grprc = ParseGroup(grpnode, tb);
                                        grpnode.Close();
                                        if (grprc < 0)
                                        {
                                            OnFinnaly();
                                            return -1;
                                        }
                                    }// End for LN16 == {XmlTag.Group} Attributes
                                    break;
                                default: break;
                            }// End for LN18 == {switch XmlReader.Name}
                        }// End for LN17 == {XmlNodeType.Element}
                    }// End for LN15 == {while goin next element xml}

                    OnFinnaly();
                    return 0;
                }
                catch (Exception xe)
                {
                    ErrMsg = xe.Message;
                    return -1;
                }
                finally
                {
                    OnFinnaly();
                }
            } // End {Write2DataBase}

            /// <summary>
            /// Stores each Fam element found under the group. Its Name attribute becomes Familia
            /// and its text becomes Design. Returns -1 with the table's ErrMsg on the first row
            /// that cannot be stored, and 0 otherwise, including when the group has no Fam
            /// elements.
            /// </summary>
            private int ParseGroup(XmlReader groupnode, TBLArtGroup tb)
            {
                // ResetFields clears every field after each family, so the group number is saved
                // here and restored before each row.
                short nrgrupo = tb.Grupo;
                while (groupnode.Read())
                {
                    if (groupnode.NodeType == XmlNodeType.Element)
                    {
                        switch (groupnode.Name)
                        {
                            case XmlTag.Fam:
                                if (groupnode.HasAttributes)
                                {
                                    tb.Grupo = nrgrupo;
                                    tb.Familia = groupnode.GetAttribute("Name");
                                    tb.Design = groupnode.ReadString();
                                    // Tries an update first. Because of short-circuit evaluation,
                                    // the insert is attempted only when the update touches fewer
                                    // than one row. The row fails only when both calls return
                                    // below 1.
                                    if (tb.UpdateBase() < 1 && tb.InsertNormal() < 1)
                                    {
                                        ErrMsg = tb.ErrMsg;
                                        return -1;
                                    }
                                }
                                tb.ResetFields();
                                break;
                            default:
                                break;
                        }
                    }
                }
                return 0;
            }// End {ParseGroup}
        }// End XmlArtGroup.XmlResponse
    }// End class XmlArtGroup
}// End namespace QUAVADEX.Xml
