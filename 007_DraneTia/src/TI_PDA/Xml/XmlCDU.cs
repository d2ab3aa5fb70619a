/*
 * Loads CDU records from an XML response stream into the database. TransferData calls Init and
 * then dispatches on the execution mode. In database mode, Write2DataBase finds the root element
 * and turns an empty root or an rc/err attribute into a response code; otherwise it hands the
 * reader, still on the root, to Parse. Parse walks each rec element, copies its attributes and
 * text into one reused TBLCDU object, and updates or inserts the row, reporting progress through
 * HndPbar and stopping when CancelEvt.Cancel is set. Failures return -1 with the reason in ErrMsg;
 * success sets RespCode.OK.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Xml;
using System.ComponentModel;
using TI_PDA.BD;
using TI_PDA.BD.TBL;
using TI_PDA.Util;

namespace TI_PDA.Xml
{
    public class XmlCDU
    {
        public class XmlRequest : XmlRequestBase
        {
            public XmlRequest()
            { }
        }

        public class XmlResponse : XmlResponseBase
        {
            #region Construtores
            public XmlResponse(BD_Base db)
                : base(db)
            { }
            #endregion

            /// <summary>
            /// Init runs before every transfer, whatever the mode; any mode other than Write2DB or
            /// Write2File fails the assertion and returns -1.
            /// </summary>
            public override int TransferData(Stream strm, int cntlen)
            {
                Init();
                switch (m_ExecMode)
                {
                    case ExecMode.Write2DB: return Write2DataBase(strm, cntlen);
                    case ExecMode.Write2File: return Write2File(strm, cntlen);
                    default: Trace.Assert(false, "[TransferData] Modo de execução inválido."); return -1;
                }
            }

            private int Write2DataBase(Stream strm, int cntlen)
            {
                Length = cntlen;
                m_XmlReader = XmlReader.Create(strm, SetXmlReaderSettings());

                // Reports completion and closes the reader. Nulling the field makes the later call
                // from the finally block skip the close, though 100% progress is reported again on
                // each call.
                Action CloseReader = () =>
                {
                    HndPbar(100, null);

                    if (m_XmlReader != null)
                    {
                        m_XmlReader.Close();
                        m_XmlReader = null;
                    }
                };

                try
                {
                    // Find Root Tag
                    do
                    {
                        // Read returns false at end of stream, so the loop ends either on the root
                        // element or with nothing left to read.
                        if (!m_XmlReader.Read())
                        {
                            break;
                        }
                    } while (m_XmlReader.Name != RootTag);

                    //
                    if (m_XmlReader.Name != RootTag)
                    {
                        // Reached when the stream ended before any element named RootTag appeared.
                        ErrMsg = "Raiz de documento inexistente.";   
                        CloseReader();
                        return -1;
                    }

                    // Empty document, unless its root carries an rc or err (handled below)
                    if (m_XmlReader.IsEmptyElement
                        && String.IsNullOrEmpty(m_XmlReader.GetAttribute("rc"))
                        && String.IsNullOrEmpty(m_XmlReader.GetAttribute("err")))
                    {
                        // A self-closing root with no rc or err attribute means there is nothing
                        // to update, which counts as success (0) with RespCode.Empty.
                        ResponseCode = RespCode.Empty;
                        ResponseDescription = "Não existem CDU's para actualizar.";
                        CloseReader();
                        return 0;
                    }

                    // Has at least one attribute
                    if (m_XmlReader.HasAttributes)
                    {
                        // The || short-circuits, so when both attributes exist rc wins. When
                        // neither exists, the reader stays on the root element for Parse.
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

                            // With the reader on the attribute node, ReadOuterXml yields the
                            // attribute in name="value" form, which becomes both the error message
                            // and the response description.
                            ErrMsg = ResponseDescription = m_XmlReader.ReadOuterXml();
                            CloseReader();
                            return -1;
                        }
                    }

                    // Handlling Nodes
                    string errmsg = "";
                    // Any non-zero result, including -200 from cancellation, is reported to the
                    // caller as -1 with Parse's message.
                    int res = XmlCDU.XmlResponse.Parse(m_XmlReader, DB, ref errmsg, cntlen, HndPbar, CancelEvt);
                    
                    // Close Reader
                    CloseReader();

                    if (res != 0)
                    {
                        ErrMsg = errmsg;
                        return -1;
                    }
                    else
                    {
                        ResponseCode = RespCode.OK;
                        ResponseDescription = "OK";
                    }

                    return 0;
                }
                catch (Exception e)
                {
                    // The finally block still closes the reader after this return.
                    ErrMsg = e.Message;
                    return -1;
                }
                finally
                {
                    CloseReader();
                }
            }

            public static int Parse(XmlReader m_Reader, BD_Base db, ref string errmsg, int cntlen, Action<int, string> HndPbar, CancelEventArgs cancelEvt)
            {
                #region CDU's
                // One table object is reused for every rec. ResetFields runs between records, and
                // fecha disposes the object at the end.
                TBLCDU CDU = new TBLCDU(db);
                long nrrecs = 0;
                int nrreg = 0;

                /* * * * * * * *
                 * Actions
                 * * * * * * * */
                XmlReader CDUNode = null;
                // Sets CDU to null after disposing it, so the calls on the error, success and
                // finally paths dispose it only once.
                Action fecha = delegate()
                {
                    HndPbar(100, null);
                    // CDU
                    if (CDU != null && !CDU.IsDisposed)
                    {
                        CDU.Dispose();
                        CDU = null;
                    }
                };  

                try
                {
                    /* * * * * * * *
                     * NrRecs
                     * * * * * * * */
                    string nrrecsStr = m_Reader.GetAttribute(NrRecs);

                    // Handle NrRecs attribute
                    if (!String.IsNullOrEmpty(nrrecsStr))
                    {
                        // A non-numeric NrRecs throws here and ends in the catch with -1. When the
                        // attribute is missing, nrrecs stays 0 and per-record progress is skipped.
                        nrrecs = Convert.ToInt64(nrrecsStr);
                        HndPbar(0, nrrecs.ToString() + " CDU's");
                    }

                    /* * * * * * * *
                     * Incremento de posição
                     * * * * * * * */
                    Action FindContent = () =>
                    {
                        // Moves the rec subtree reader forward until it sits on a text node, or to
                        // the end of the subtree when the rec has no text.
                        CDUNode.Read();

                        // Find text position
                        while (CDUNode.NodeType != XmlNodeType.Text)
                        {
                            if (!CDUNode.Read())
                            {
                                break;
                            }
                        }
                    };

                    /* * * * * * * *
                     * Iterate Nodes
                     * * * * * * * */
                    while (m_Reader.Read())
                    {
                        switch (m_Reader.NodeType)
                        {
                            case XmlNodeType.Element:
                                switch (m_Reader.Name)
                                {
                                    case XmlTag.Rec:
                                        // Cancellation is checked only when a rec starts; the -200
                                        // return still runs the finally block, which disposes the
                                        // table.
                                        if (cancelEvt.Cancel)
                                        {
                                            return -200;
                                        }

                                        /* * * * * * * *
                                         * Handle Progress Bar
                                         * * * * * * * */
                                        if (nrrecs != 0)
                                        {
                                            // Gives the percentage of records seen so far: the 3rd
                                            // of 8 records gives 300 / 8 = 37. The nrrecs check
                                            // avoids dividing by zero.
                                            HndPbar((int)((++nrreg * 100) / nrrecs), null);
                                        }

                                        // Handle 'rec'
                                        CDUNode = m_Reader.ReadSubtree();
                                        CDUNode.Read();

                                        if (CDUNode.HasAttributes)
                                        {
                                            while (CDUNode.MoveToNextAttribute())
                                            {
                                                // Unknown attribute names are ignored. A value
                                                // outside the target type's range makes Convert
                                                // throw OverflowException, which aborts the whole
                                                // load with -1.
                                                switch (CDUNode.Name)
                                                {
                                                    #region Attributes Switch Cases
                                                    case XmlAttr.TpTbl:
                                                        CDU.TipoTabela = Convert.ToByte(CDUNode.ReadContentAsInt()); break;
                                                    case XmlAttr.NrTbl:
                                                        CDU.NrTabela = Convert.ToInt16(CDUNode.ReadContentAsInt()); break;
                                                    case XmlAttr.NrCmp:
                                                        CDU.NrCampo = Convert.ToByte(CDUNode.ReadContentAsInt()); break;
                                                    case XmlAttr.Ai:
                                                        CDU.AI = Convert.ToInt16(CDUNode.ReadContentAsInt()); break;
                                                    case XmlAttr.Flags:
                                                        // flags starts at 0 for each rec, so only the
                                                        // NaoAlteravel bit is ever passed in, and it is set
                                                        // only when the value is exactly "S"
                                                        // (case-sensitive).
                                                        ushort flags = 0;
                                                        bool na = (CDUNode.ReadContentAsString().Equals("S") ? true : false);
                                                        MUtil.SetBit(ref flags, (ushort)TBLCDU.Bit_CDU.NaoAlteravel, na);
                                                        CDU.Flags = Convert.ToByte(flags);
                                                        break;
                                                    case XmlAttr.TpDado:
                                                        CDU.TipoDados = Convert.ToByte(CDUNode.ReadContentAsInt()); break;
                                                    case XmlAttr.Tabela:
                                                        CDU.Tabela = Convert.ToInt16(CDUNode.ReadContentAsInt()); break;
                                                    #endregion
                                                }
                                            }
                                        }

                                        // Find string content inside node
                                        FindContent();

                                        // The description is read through the outer reader, from
                                        // the text position FindContent reached inside the
                                        // subtree.
                                        CDU.Descricao = m_Reader.ReadString();
                                        // Closing the subtree reader leaves the outer reader on
                                        // the rec's end tag, so the loop resumes with the next
                                        // sibling.
                                        CDUNode.Close();
                                        CDUNode = null;

                                        /* * * * * * * *
                                         * Before Update/Insert Checking
                                         * * * * * * * */
                                        if (CDU.UpdateBase() < 1 && CDU.InsertNormal() < 1)
                                        {
                                            errmsg = CDU.ErrMsg;
                                            fecha();
                                            return -1;
                                        }

                                        // Runs only after a successful write, before the next rec
                                        // fills the same object.
                                        CDU.ResetFields();
                                        break;
                                }
                                break;
                        }
                    }

                    fecha();
                    return 0;
                }
                catch (Exception e)
                {
                    // Handle Expections
                    errmsg = e.Message;
                    // The finally block runs fecha after this return, so the table is disposed on
                    // exceptions too.
                    return -1;
                }
			    finally
                {
                    fecha();
                }
                #endregion
            }

            private static bool FindText(XmlReader r)
            {
                if (r.IsEmptyElement)
                {
                    return false;
                }

                // Find text position
                r.Read();
                while (r.NodeType != XmlNodeType.Text)
                {
                    r.Read();
                }

                return true;
            }
        }

        // FIM DE XmlResponse

        #region Xml Definitions
        private static class XmlTag
        {
            /// <summary>
            /// Element name of each record; other elements under the root are skipped.
            /// </summary>
            public const string Rec = "rec";
        }

        /// <summary>
        /// Attribute names read from each rec element. Obrig feeds the flags byte, and the others
        /// are read as integers into numeric table fields.
        /// </summary>
        private static class XmlAttr
        {
            public const string TpTbl = "Tp";
            public const string NrTbl = "Nr";
            public const string NrCmp = "cdu";
            public const string Ai = "AI";
            public const string Flags = "Obrig";
            public const string TpDado = "TpDados";
            public const string Tabela = "Tabela";
        } 
        #endregion
    }
}
