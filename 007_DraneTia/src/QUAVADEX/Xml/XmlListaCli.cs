/*
 * Exchanges client lists with a back office in both directions. XmlReQuest asks for a set of list
 * numbers. XmlResponse imports the returned Tbl/rec elements, replacing the client rows of each
 * list and asking before it overwrites a list flagged with local changes. BuildListsCli does the
 * reverse: it serializes every locally changed list for sending. XmlCheckResponse reads the
 * acknowledgement of that upload and, when the root carries no attributes, clears the local-change
 * flag on every list. Together these form a cycle: lists are flagged on local edits, those flags
 * pick what Build sends, and the check clears them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using System.Xml;
using System.Xml.Schema;
using QUAVADEX.BD;
using QUAVADEX.BD.TBL;

namespace QUAVADEX.Xml
{
    public class XmlListaCli
    {
        /// <summary>
        /// Builds the request document once, at construction time, from the list numbers it is
        /// given.
        /// </summary>
        public class XmlReQuest : XmlRequestBase
        {
            private uint[] m_NrTabls;

            public XmlReQuest(params uint[] nrTabs)
            {
                m_NrTabls = nrTabs;

                SetXml();
            }

            /// <summary>
            /// Joins the numbers with semicolons into the Imp attribute. For example, 3, 7 and 12
            /// give Imp='3;7;12'. An empty array gives Imp=''.
            /// </summary>
            private void SetXml()
            {
                StringBuilder strb = new StringBuilder();
                for (int i = 0; i != m_NrTabls.Length; i++)
                {
                    if (i != 0)
                        strb.Append(";");
                    strb.Append(m_NrTabls[i].ToString());
                }
                // m_Xml is emptied first, so the buffer holds only the declaration and this one
                // element.
                m_Xml.Remove(0, m_Xml.Length);
                m_Xml.Append(Declaration);
                m_Xml.AppendFormat("<{0} Imp='{1}'/>", RootTag, strb.ToString());
            }
        }// End XmlListaCli.XmlReQuest

        public class XmlResponse : XmlResponseBase
        {
            /// <summary>
            /// Names used in the response. Each Tbl element opens a list and holds rec elements,
            /// one per client of that list.
            /// </summary>
            private static class XmlTag
            {
                public const string Root = "root";
                public const string Tabela = "Tbl";
                public const string Rec = "rec";
            }

            private static class XmlAttr
            {
                public const string Id = "id";
                public const string Nome = "nome";
                public const string Flags = "flags";
                public const string AiCli = "aiCli";
                public const string NrCli = "nrCli";
                public const string Filial = "filial";
                public const string TblCount = "TblCount";
                public const string CliCount = "CliCount";
            }

            /// <summary>
            /// AutoSync starts false, so by default a list with local changes triggers a yes/no
            /// prompt instead of being skipped silently.
            /// </summary>
            public XmlResponse(BD_Base db) : base(db)
            {
                AutoSync = false;
                ErrCli = new StringBuilder();
                ErrTbl = new StringBuilder();
            }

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
            }// End {TransferData}

            /// <summary>
            /// When true, lists with local changes are skipped without prompting and reported in
            /// ErrTbl.
            /// </summary>
            public bool AutoSync { get; set; }

            /// <summary>
            /// Collects clients that the import could not find locally. The first entry is preceded
            /// by a single header line.
            /// </summary>
            public StringBuilder ErrCli { get; private set; }

            /// <summary>
            /// Collects per-list problems: lists the back office flagged with rc -1, and lists
            /// skipped because of local changes.
            /// </summary>
            public StringBuilder ErrTbl { get; private set; }

            /// <summary>
            /// Returns 0 when the stream is consumed or the user cancels. Returns -1 for a missing
            /// root, an rc or err response, or an exception. A failure on a single list or record
            /// does not stop the import: it lands in ErrMsg, ErrTbl or ErrCli and reading
            /// continues.
            /// </summary>
            private int Write2DataBase(Stream strm, int cntlen)
            {
                ErrCli.Remove(0, ErrCli.Length);
                ErrTbl.Remove(0, ErrTbl.Length);
                Length = cntlen;

                #region Variables
                DocListCli listCli = new DocListCli(DB);
                DocListTablCli tblListCli = new DocListTablCli(DB);
                TBLListCli.Record recListCli = null;
                TBLListTablCli.Record recTblListCli = null;
                DocTerc Terc = new DocTerc(DB);
                TBLTerc.Record recTerc = null;
                listCli.Load(DocBase.TIndex.TBLListCli_PK_ID);
                tblListCli.Load(DocBase.TIndex.TBLListTabCli_PK_ID);
                Terc.Load(DocBase.TIndex.TBLTerc_PK_AI_Terc);
                long nrTabs = 0;
                long nrListClis = 0;
                int progTable = 0;
                int progListCli = 0;
                m_XmlReader = XmlReader.Create(strm, SetXmlReaderSettings());

                // Sets the bar to 100, then releases the three documents and the reader. The
                // checks let it run both on early returns and in the finally block.
                Action OnFinnaly = () =>
                {
                    HndPbar(100, null);
                    if (listCli != null && !listCli.IsDisposed)
                    {
                        listCli.Dispose();
                        listCli = null;
                    }
                    if (tblListCli != null && !tblListCli.IsDisposed)
                    {
                        tblListCli.Dispose();
                        tblListCli = null;
                    }
                    if (Terc != null && !Terc.IsDisposed)
                    {
                        Terc.Dispose();
                        Terc = null;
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
                    // Advances until the root element or the end of the stream. An empty stream
                    // fails the root check below.
                    do
                    {
                        if (!m_XmlReader.Read())
                            break;
                    } while (m_XmlReader.Name != RootTag);

                    if (m_XmlReader.Name != RootTag)
                    {
                        ErrMsg = "Raiz de documento inexistente.";
                        OnFinnaly();
                        return -1;
                    }

                    if (m_XmlReader.HasAttributes)
                    {
                        // When both attributes exist, rc is taken. The stored description is read
                        // from the attribute node with ReadOuterXml.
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

                    // Convert.ToInt32 returns 0 for a missing attribute. Counts of 0 switch off
                    // the per-record progress updates but do not stop the import.
                    nrTabs = Convert.ToInt32(m_XmlReader.GetAttribute(XmlAttr.TblCount));
                    nrListClis = Convert.ToInt32(m_XmlReader.GetAttribute(XmlAttr.CliCount));
                    HndPbar(0, string.Format("{0} tabelas e {1} clientes", nrTabs, nrListClis));
                    while (m_XmlReader.Read())
                    {
                        if (m_XmlReader.NodeType == XmlNodeType.Element)
                        {
                            switch (m_XmlReader.Name)
                            {// Check node type element.
                                // ReadSubtree limits the inner loop to this Tbl element. Its first
                                // Read lands on the Tbl element itself, so the inner Tabela case
                                // handles the list header and the rec case handles the list's
                                // children.
                                case XmlTag.Tabela:
                                    // Clearing the current list makes the rec elements under a
                                    // rejected or failed list fall through the null check below
                                    // and be ignored.
                                    recTblListCli = null;
                                    TBLListTablCli.RecordEx recTbl = new TBLListTablCli.RecordEx();
                                    XmlReader tblnode = m_XmlReader.ReadSubtree();
                                    while (tblnode.Read())
                                    {
                                        if (tblnode.NodeType == XmlNodeType.Element)
                                        {
                                            switch (tblnode.Name)
                                            {
                                                case XmlTag.Tabela:
                                                    progTable = 0;
                                                    recTbl = new TBLListTablCli.RecordEx();
                                                    // The back office marks a list it could not produce
                                                    // with rc -1. The list's inner content is logged as
                                                    // the reason, and ReadInnerXml moves past the
                                                    // element.
                                                    if (tblnode.GetAttribute("rc") == "-1")
                                                    {
                                                        string nrid = tblnode.GetAttribute("id");
                                                        ErrTbl.AppendFormat("Tabela {0}: {1}\n", nrid, tblnode.ReadInnerXml());
                                                        continue;
                                                    }

                                                    // Walks the element's attributes, picking up the
                                                    // list number and name. Any other attribute is
                                                    // ignored.
                                                    while (tblnode.MoveToNextAttribute())
                                                    {
                                                        if (tblnode.Name == XmlAttr.Id)
                                                        {
                                                            recTbl.NrTabl = (short)tblnode.ReadContentAsInt();
                                                        }
                                                        else if (tblnode.Name == XmlAttr.Nome)
                                                        {
                                                            recTbl.Design = tblnode.ReadContentAsString();
                                                        }
                                                    }// End node Tabela String Attributes.

                                                    // Finds the local list with the same number. Null
                                                    // means the list is new on this terminal.
                                                    recTblListCli = tblListCli.Get(recTbl.NrTabl);

                                                    // if tbl net exist
                                                    if (recTblListCli == null)
                                                    {// Não há Tabela de Cliente, então insere.
                                                        // A new list is created from the imported header.
                                                        // Its Flags come from a fresh RecordEx, because the
                                                        // import loop does not read any flags.
                                                        recTblListCli = tblListCli.Create();
                                                        recTblListCli.NrTabl = recTbl.NrTabl;
                                                        recTblListCli.Design = recTbl.Design;
                                                        recTblListCli.Flags = recTbl.Flags;
                                                        recTblListCli = tblListCli.Insert();
                                                        if (recTblListCli == null)
                                                        {
                                                            ErrMsg = tblListCli.ErrMsg;
                                                            continue;
                                                        }
                                                        // A freshly inserted list skips the update and
                                                        // delete steps below and receives the rec elements
                                                        // straight away.
                                                        continue;
                                                    }// In Tabela de Cliente Exist, check changes.


                                                    // Se houve alteração de lista no termial mas o cliente decidiu 
                                                    // receber a versão do backoffice. 
                                                    if (recTblListCli.HasLocalChange())
                                                    {
                                                        if (AutoSync)
                                                        {
                                                            ErrTbl.AppendFormat("A lista \"{0}-{1}\" tem alterações locais\n",
                                                                recTblListCli.NrTabl, recTblListCli.Design);
                                                            recTblListCli = null;
                                                            continue;
                                                        }

                                                        if (!HndYesNo(String.Format("A lista \"{0}-{1}\" tem alterações locais, deseja substitui-la por uma nova lista do BELSAVIA?",
                                                          recTblListCli.NrTabl, recTblListCli.Design)))
                                                        {
                                                            recTblListCli = null;
                                                            continue;
                                                        }// In not tranfer changes on back, cancel trasnfer.
                                                    }
                                                    // Accepting the imported version takes the
                                                    // back-office name and clears the local-change flag,
                                                    // so BuildListsCli will not send this list back.
                                                    recTblListCli.Design = recTbl.Design;
                                                    recTblListCli.SetLocalChange(false);
                                                    recTblListCli = tblListCli.Update();
                                                    if (recTblListCli == null)
                                                    {
                                                        ErrMsg = tblListCli.ErrMsg;
                                                    }
                                                    // and then whether there is no list or changes in accepted, 
                                                    // there will be deleted no detail and inseted imported.
                                                    // Delete old.
                                                    string delsql = String.Format("DELETE FROM {0} WHERE {1}={2}", "ListCli",
                                                        "NrTabl", recTblListCli.NrTabl);
                                                    // Removes every existing client row of the list, so
                                                    // the rec elements that follow rebuild it from
                                                    // scratch instead of being merged into it. A failed
                                                    // delete drops the list's records.
                                                    if (DB.ExecNonQuery(delsql) < 0)
                                                    {
                                                        recTblListCli = null;
                                                        ErrMsg = DB.ErrMsg;
                                                        continue;
                                                    }// In erro in exec SQL Command Delete,cancel trasnfer.

                                                    break;
                                                case XmlTag.Rec:
                                                    // Cancellation ends the import with 0. The finally
                                                    // block still releases the resources.
                                                    if (CancelEvt.Cancel)
                                                    {
                                                        return 0;
                                                    }

                                                    if (nrListClis != 0)
                                                    {
                                                        // Progress runs over all clients in the response,
                                                        // not per list. For example, with 40 clients the
                                                        // tenth rec gives 10 * 100 / 40 = 25.
                                                        HndPbar((int)(++progListCli * 100 / nrListClis), null);
                                                    }

                                                    if (recTblListCli != null)
                                                    {
                                                        // for record description
                                                        TBLListCli.RecordEx recTerClEx = new TBLListCli.RecordEx();
                                                        recTerClEx.NrTabl = recTblListCli.NrTabl;
                                                        while (tblnode.MoveToNextAttribute())
                                                        {
                                                            if (tblnode.Name == XmlAttr.AiCli)
                                                            {
                                                                recTerClEx.AI_Terc = tblnode.ReadContentAsLong();
                                                            }
                                                            else if (tblnode.Name == XmlAttr.NrCli)
                                                            {
                                                                recTerClEx.NrCli = tblnode.ReadContentAsLong();
                                                            }
                                                            else if (tblnode.Name == XmlAttr.Filial)
                                                            {
                                                                recTerClEx.NrFil = (short)tblnode.ReadContentAsInt();
                                                            }
                                                        }
                                                        // The client must already exist locally by its
                                                        // AI_Terc key. Missing clients are listed in ErrCli
                                                        // and not inserted.
                                                        recTerc = Terc.Get(recTerClEx.AI_Terc);
                                                        if (recTerc == null)
                                                        {
                                                            if (ErrCli.Length == 0)
                                                                ErrCli.Append("Clientes inexistentes no terminal:\n");
                                                            ErrCli.AppendFormat("Lista {0}-{1} AiCli:{2} NrCli:{3}\n",
                                                                                recTblListCli.NrTabl,
                                                                                recTblListCli.Design,
                                                                                recTerClEx.AI_Terc,
                                                                                recTerClEx.NrCli);
                                                            // Leaves progTable unchanged, so a skipped client
                                                            // takes no position.
                                                            break;
                                                        }

                                                        // Positions are 1-based and counted per list, since
                                                        // progTable is reset at each Tbl. For example, the
                                                        // third stored client of a list gets Position 3.
                                                        recTerClEx.Position = ++progTable;
                                                        recListCli = listCli.Create();
                                                        recListCli.NrTabl = recTerClEx.NrTabl;
                                                        recListCli.AI_Terc = recTerClEx.AI_Terc;
                                                        recListCli.Position = recTerClEx.Position;
                                                        recListCli = listCli.Insert();
                                                        if (recListCli == null)
                                                        {
                                                            // Gives the position back after a failed insert, so
                                                            // the next client reuses it and positions stay
                                                            // consecutive.
                                                            --progTable;
                                                            ErrMsg = listCli.ErrMsg;
                                                        }
                                                    }
                                                    break;
                                                default:
                                                    break;
                                            }// End switch tblnode.Name
                                        }
                                    }
                                    break;
                                default:
                                    break;
                            }// End switch {m_XmlReader.Name}.
                        }
                    }

                    OnFinnaly();
                    return 0;
                }
                catch (Exception ex)
                {
                    ErrMsg = ex.Message;
                    return -1;
                }
                finally
                {
                    OnFinnaly();
                }
            }
        }// End XmlListaCli.XmlResponse

        /// <summary>
        /// Serializes every locally changed client list into m_Xml, using the same Tbl/rec layout
        /// the import reads.
        /// </summary>
        public class BuildListsCli : XmlRequestBase 
        {
            private static class XmlTag
            {
                public const string Root = "root";
                public const string Tabela = "Tbl";
                public const string Rec = "rec";
            }

            private static class XmlAttr
            {
                public const string Id = "id";
                public const string Nome = "nome";
                public const string Flags = "flags";
                public const string AiCli = "aiCli";
                public const string NrCli = "nrCli";
                public const string Filial = "filial";
            }

            public BuildListsCli(BD_Base db) : base(db)
            {
                // The writer targets m_Xml and is closed by Build. Because of that, each instance
                // can build only once.
                m_XmlWriter = XmlWriter.Create(m_Xml, SetXmlWriterSettings());
            }

            /// <summary>
            /// Becomes true once at least one rec element has been written. A Tbl element whose
            /// clients are all missing locally does not set it.
            /// </summary>
            [System.ComponentModel.DefaultValue(false)]
            public bool HasListToSend { get; private set; }

            /// <summary>
            /// Scans every list and writes only those flagged with local changes and holding at
            /// least one client row, in Position order. Clients missing from the local client table
            /// are left out. Build returns retVal. The finally block only disposes the documents,
            /// so any exception still propagates to the caller.
            /// </summary>
            public int Build()
            {
                int retVal = 0;
                DocListTablCli listTabCli = new DocListTablCli(DB);
                TBLListTablCli.Record recListTabCli = null;
                listTabCli.Load(DocBase.TIndex.TBLListTabCli_PK_ID);

                DocListCli listCli = new DocListCli(DB);
                TBLListCli.Record recListCli = null;

                DocTerc Terc = new DocTerc(DB);
                TBLTerc.Record recTerc = null;
                Terc.Load(DocBase.TIndex.TBLTerc_PK_AI_Terc);

                string SQL = string.Empty;

                try
                {
                    m_XmlWriter.WriteStartElement(XmlTag.Root);
                    recListTabCli = listTabCli.First();
                    while (recListTabCli != null)
                    {
                        if (recListTabCli.HasLocalChange())
                        {
                            // Loads the list's client rows sorted by Position, so the rec elements
                            // keep the list order.
                            SQL = String.Format("SELECT * FROM {0} WHERE {1}={2} ORDER BY {3} ASC;", "ListCli",
                                    "NrTabl", recListTabCli.NrTabl, "Position");
                            listCli.Load(SQL, true); // ListCli Load.
                            recListCli = listCli.First();
                            if (recListCli != null)
                            {
                                m_XmlWriter.WriteStartElement(XmlTag.Tabela);
                                m_XmlWriter.WriteAttributeString(XmlAttr.Id, recListTabCli.NrTabl.ToString());
                                m_XmlWriter.WriteAttributeString(XmlAttr.Nome, recListTabCli.Design);
                                recListCli = listCli.First();
                                while (recListCli != null)
                                {
                                    recTerc = Terc.Get(recListCli.AI_Terc);
                                    if (recTerc != null)
                                    {
                                        if (!HasListToSend)
                                            HasListToSend = true;
                                        m_XmlWriter.WriteStartElement(XmlTag.Rec);
                                        m_XmlWriter.WriteAttributeString(XmlAttr.AiCli, recTerc.AI_Terc.ToString());
                                        m_XmlWriter.WriteAttributeString(XmlAttr.NrCli, recTerc.NrCli.ToString());
                                        m_XmlWriter.WriteAttributeString(XmlAttr.Filial, recTerc.NrFil.ToString());
                                        m_XmlWriter.WriteEndElement();
                                    }
                                    recListCli = listCli.Next();
                                }
                                m_XmlWriter.WriteEndElement();// Finish a row element
                            }
                        }
                        recListTabCli = listTabCli.Next();
                    }
                    m_XmlWriter.WriteEndElement();// Finish doc root
                    // Closing flushes the writer into m_Xml. The Declaration is then inserted at
                    // index 0, so it precedes the root element.
                    m_XmlWriter.Close();
                    m_Xml.Insert(0, Declaration);
                }
                finally
                {
                    if (listTabCli != null && !listTabCli.IsDisposed)
                    {
                        listTabCli.Dispose();
                        listTabCli = null;
                    }
                    if (listCli != null && !listCli.IsDisposed)
                    {
                        listCli.Dispose();
                        listCli = null;
                    }
                    if (Terc != null && !Terc.IsDisposed)
                    {
                        Terc.Dispose();
                        Terc = null;
                    }
                }
                return retVal;
            }
        }// End XmlListaCli.BuildListsCli

        /// <summary>
        /// Reads the back office's reply to a BuildListsCli upload. Unlike the other responses, it
        /// sets RootTag itself.
        /// </summary>
        public class XmlCheckResponse : XmlResponseBase
        {
            public XmlCheckResponse()
            {
                RootTag = "root";
            }

            /// <summary>
            /// Chains to the parameterless constructor for RootTag, then assigns DB directly.
            /// </summary>
            public XmlCheckResponse(BD_Base db)
                : this()
            {
                DB = db;
            }

            /// <summary>
            /// Accepts only CheckResponse mode. Any other mode trips the Trace assertion and
            /// returns -1.
            /// </summary>
            public override int TransferData(Stream strm, int cntlen)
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
            } // End{TransferData}

            /// <summary>
            /// An rc or err attribute on the root returns -1 and leaves every flag untouched. A
            /// root with no attributes counts as success: all local-change flags are cleared and 0
            /// is returned. A root whose only attributes are neither rc nor err returns 0 without
            /// clearing flags or setting a response code.
            /// </summary>
            private int CheckResponse(Stream strm, int cntlen)
            {
                m_XmlReader = XmlReader.Create(strm, SetXmlReaderSettings());
                do
                {
                    if (!m_XmlReader.Read())// -1.- Read section whitespace ou RootTag if exist. 
                        break;
                } while (m_XmlReader.Name != RootTag);

                if (m_XmlReader.Name != RootTag)
                {// 1.-Nao existem raizes no xml. Por esta razão sai do switch.
                    ErrMsg = "Raiz de documento inexistente.";
                    return -1;
                }

                if (m_XmlReader.HasAttributes)
                {// Se existir atributos então verefica quais são.
                    string rc = m_XmlReader.GetAttribute("rc");
                    string err = m_XmlReader.GetAttribute("err");
                    // rc is checked first, so when both attributes are present the code is RC.
                    if (!string.IsNullOrEmpty(rc) || !string.IsNullOrEmpty(err))
                    {// 2.- Se rc = 0 ok ou err = nnnn então sai do switch.
                        if (!string.IsNullOrEmpty(rc))
                        {
                            ResponseCode = XmlResponseBase.RespCode.RC;
                        }
                        else if (!string.IsNullOrEmpty(err))
                        {
                            ResponseCode = XmlResponseBase.RespCode.Err;
                        }

                        ErrMsg = ResponseDescription = m_XmlReader.ReadOuterXml();
                        return -1;
                    }
                }// End {m_XmlReader.HasAttributes} 
                else
                {
                    #region Entende lidos sem erros no Backoffice
                    DocListTablCli tblListCli = null;
                    try
                    {

                        tblListCli = new DocListTablCli(DB);
                        tblListCli.Load(DocBase.TIndex.TBLListTabCli_PK_ID);
                        TBLListTablCli.Record recTblCli = tblListCli.First();
                        // Clears the flag on every list still marked as changed, so the next Build
                        // sends nothing until new local edits occur.
                        while ( recTblCli != null)
                        {
                            if (recTblCli.HasLocalChange())
                            {
                                recTblCli.SetLocalChange(false);
                                tblListCli.Update();
                            }
                            recTblCli = tblListCli.Next();
                        }
                    }
                    finally {
                        if (tblListCli != null)
                        {
                            tblListCli.Dispose();
                            tblListCli = null;
                        }
                    }
 
                    ResponseCode = XmlResponseBase.RespCode.OK;
                    ResponseDescription = "As listas foram inseridas no BELSAVIA com suecesso.";

                    #endregion
                }

                return 0;
            } // End {CheckResponse}



        }// End XmlListaCli.XmlCheckResponse

    }// End class XmlListaCli
}// End namespace QUAVADEX.Xml
