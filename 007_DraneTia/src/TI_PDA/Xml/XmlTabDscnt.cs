/*
 * Imports a discount table from an XML response into the database, or writes the raw response to a
 * file, depending on the execution mode. Write2DataBase reads up to the root element, treats an rc
 * or err attribute there as a server error, and uses the optional record-count attribute to drive
 * the progress bar. The attributes of each rec element are loaded into a single TBLMatDscnt row
 * object, which is updated or else inserted, then reset for the next rec. CloseAll releases the
 * table object and the reader and sets progress to 100; its null checks let both the explicit
 * calls and the finally block run it.
 */
using System;
using System.IO;
using System.Xml;
using TI_PDA.BD;
using TI_PDA.BD.TBL;

namespace TI_PDA.Xml
{
    public class XmlTabDscnt
    {
        public class XmlReQuest : QUAVADEX.Xml.XmlRequestBase
        {

        };

        public class XmlResponse : QUAVADEX.Xml.XmlResponseBase
        {
            static class XmlTag 
            {
                public const string Root = "root";
                public const string Rec = "rec";
            }


            static class XmlAttr 
            {
                public const string TpCli = "TpCli";
                public const string TpArt = "TpArt";
                public const string Prct = "Prct";
                public const string Val = "Val";
            }

            public XmlResponse(BD_Base db): base(db)
            { 
            }

            /// <summary>
            /// Init runs before the mode check. Only Write2DB and Write2File are handled; any other
            /// mode fails an assertion and returns -1.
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
                    default:
                        System.Diagnostics.Trace.Assert(false, "[TransferData] Modo de execução inválido.");
                        return -1;

                }
            }

            #region DataBase
            int Write2DataBase(System.IO.Stream strm, int cntlen)
            {
                Length = cntlen;
                TBLMatDscnt MDsnt = new TBLMatDscnt(DB);

                // NrRecs stays 0 when the root has no count attribute, and then no per-record
                // progress is reported.
                long NrRecs = 0;
                int cntinc = 0;

                m_XmlReader = System.Xml.XmlReader.Create(strm, SetXmlReaderSettings());

                Action CloseAll = delegate()
                {
                    HndPbar(100, null);
                    if (MDsnt != null && !MDsnt.IsDisposed)
                    {
                        MDsnt.Dispose();
                        MDsnt = null;
                    }
                    if (m_XmlReader != null)
                    {
                        m_XmlReader.Close();
                        m_XmlReader = null;
                    }
                };

                try
                {
                    // Advances until an element named RootTag is reached or input ends; at end of
                    // input the name check below reports the missing root.
                    do
                    {
                        if (!m_XmlReader.Read())
                            break;
                    } while (m_XmlReader.Name != RootTag);

                    if (m_XmlReader.Name != RootTag)
                    {
                        ErrMsg = "Raiz de documento inexistente.";
                        CloseAll();
                        return -1;
                    }

                    if (m_XmlReader.HasAttributes)
                    {
                        // The reader is left on the matched attribute, so ReadOuterXml yields that
                        // attribute's markup as the error text for both ErrMsg and
                        // ResponseDescription.
                        if (m_XmlReader.MoveToAttribute("rc") || m_XmlReader.MoveToAttribute("err"))
                        {
                            if (m_XmlReader.Name == "rc")
                                ResponseCode = RespCode.RC;
                            else if (m_XmlReader.Name == "err")
                                ResponseCode = RespCode.Err;

                            ErrMsg =
                            ResponseDescription = m_XmlReader.ReadOuterXml();
                            CloseAll();
                            return -1;
                        }
                    }

                    // *** Nr Recs
                    string _nrrecs = m_XmlReader.GetAttribute(QUAVADEX.Xml.XmlBase.NrRecs);
                    if (!string.IsNullOrEmpty(_nrrecs))
                    {
                        // Convert.ToInt64 throws on non-numeric text, which the catch turns into
                        // -1.
                        NrRecs = Convert.ToInt64(_nrrecs);
                        HndPbar(
                            0, 
                            NrRecs.ToString() + " Registos."
                        );
                    }


                    while (m_XmlReader.Read())
                    {
                        if (m_XmlReader.NodeType == XmlNodeType.Element)
                        {
                            switch (m_XmlReader.Name)
                            {
                                case XmlTag.Rec:    // *** nó <rec>
                                    // Cancelling returns 0 like a finished import. Rows already
                                    // written stay written, and the finally block still runs
                                    // CloseAll.
                                    if (CancelEvt.Cancel)
                                        return 0;

                                    // Progress is the share of rec elements seen so far: with
                                    // NrRecs 200, the 50th rec gives 50 * 100 / 200 = 25.
                                    if (NrRecs != 0)
                                        HndPbar((int)(++cntinc * 100 / NrRecs), null);

                                    // A rec with no attributes writes no row and is skipped.
                                    if (m_XmlReader.HasAttributes)
                                    {
                                        /*
                                        <rec 
                                            TpCli=\"CSA\"
                                            TpArt=\"\"
                                            Prct=\"0,000000\"
                                            Val=\"0,4870\" />
                                        */

                                        while (m_XmlReader.MoveToNextAttribute())
                                        {
                                            // Attributes not listed here are ignored. A missing
                                            // attribute, or an empty TpArt, keeps the value left by
                                            // ResetFields. TpCli and a given TpArt must be integer
                                            // text, or ReadContentAsInt throws.
                                            switch (m_XmlReader.Name)
                                            {
                                                case XmlAttr.TpCli: MDsnt.TpCli = (short)m_XmlReader.ReadContentAsInt(); break;
                                                case XmlAttr.TpArt: if (!string.IsNullOrEmpty(m_XmlReader.Value)) MDsnt.TpArt = (short)m_XmlReader.ReadContentAsInt(); break;
                                                // ReadContentAsDecimal throws on text it cannot
                                                // parse, ending the whole import with -1 through the
                                                // catch.
                                                case XmlAttr.Prct: MDsnt.Prct = m_XmlReader.ReadContentAsDecimal(); break;
                                                case XmlAttr.Val: MDsnt.Val = m_XmlReader.ReadContentAsDecimal(); break;
                                            }
                                        }

                                        // *** veriffica se já existe (em funcao do codigo que vem do servidor) 
                                        // caso sim (>1) : Update
                                        // caso não (<1): INSERT
                                        if (MDsnt.UpdateBase() < 1 && MDsnt.InsertNormal() < 1)
                                        {
                                            ErrMsg = MDsnt.ErrMsg;
                                            CloseAll();
                                            return -1;
                                        }

                                        // Clears the fields so a value from this rec does not
                                        // carry into the next rec when that rec omits the
                                        // attribute.
                                        MDsnt.ResetFields();
                                    }
                                    break;
                            }
                        }
                    }

                    CloseAll();
                    return 0;
                }
                catch (Exception ex)
                {
                    // The reader and the table object are released by the finally block.
                    ErrMsg = ex.Message;
                    return -1;
                }
                finally
                {
                    CloseAll();
                }
            }
            #endregion
        }
    }
}
