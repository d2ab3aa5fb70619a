/*
 * Handles the reply to a status-type download. The response class reads an XML stream, checks the
 * root for an error reply, and then writes each rec element into the TBLTipoSituacao table. Each
 * record is updated if it exists and inserted otherwise. TransferData calls Init and then
 * dispatches on the execution mode. Database mode streams through XmlReader, which is why records
 * are written one at a time. A shared cleanup closure reports 100% progress and releases the table
 * object and the reader on every exit path. Progress uses the record count announced on the root
 * element.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.IO;
using TI_PDA;
using TI_PDA.BD;
using TI_PDA.BD.TBL;

namespace TI_PDA.Xml
{
    /// <summary>
    /// Processa resposta do WebService: comunicacaoSituacoes
    /// </summary>
    public class XmlTipoSituacao
    {
        #region Classe de serialização (Request)
        /// <summary>
        /// The request carries no fields beyond those of its base class.
        /// </summary>
        public class XmlReQuest : XmlRequestBase
        {
            public XmlReQuest()
            {
            }
        }
        #endregion

        #region Classe de serialização (Response)
        /// <summary>
        /// Parses the XML and stores the records through the BD_Base given to the constructor.
        /// </summary>
        public class XmlResponse : XmlResponseBase
        {
            private static class XmlTag
            {
                public const string Root    = "root";
                public const string Tab     = "TAB";
                public const string Rec     = "rec";
            }

            private static class XmlAttr
            {   
                public const string cod     = "cod";
                public const string accao   = "accao";
            }

            /// <summary>
            /// The database handle is passed to the base class and used later through this.DB.
            /// </summary>
            public XmlResponse(BD_Base db)
                : base(db)
            {
            }

            public override Int32 TransferData(Stream strm, Int32 cntlen)
            {
                // Init runs before either mode, so each transfer starts from the base class's
                // reset state.
                this.Init();
                switch (this.m_ExecMode)
                {
                    case ExecMode.Write2DB:
                        return this.Write2DataBase(strm, cntlen);
                    case ExecMode.Write2File:
                        return this.Write2File(strm, cntlen);
                    // Any other mode fails the assertion and returns -1 without touching the
                    // stream.
                    default:
                        System.Diagnostics.Trace.Assert(false, "[TransferData] Modo de execução inválido.");
                        return -1;
                }
            }

            /// <summary>
            /// Returns 0 on success or cancel. It returns -1 on a missing root, an error reply, a
            /// failed insert, or an exception, with ErrMsg set in each case.
            /// </summary>
            private Int32 Write2DataBase(Stream strm, Int32 cntlen)
            {
                this.Length     = cntlen;   // Set xml content length

                TBLTipoSituacao     TipoSit     = new TBLTipoSituacao(this.DB);  
                Int64               nrRecTBL    = 0;
                Int32               tmpPos      = 0;
                this.m_XmlReader = XmlReader.Create(strm, this.SetXmlReaderSettings());
                // Null checks make the closure safe to run twice: the explicit call before a
                // return and the finally block both invoke it. The second run only repeats the
                // 100% progress report.
                Action              DoDisp = delegate()
                {
                    this.HndPbar(100, null);
                    if (TipoSit != null && !TipoSit.IsDisposed)
                    {
                        TipoSit.Dispose();
                        TipoSit     = null;
                    }
                    if (this.m_XmlReader != null)
                    {
                        this.m_XmlReader.Close();
                        this.m_XmlReader = null;
                    }
                };

                try
                {
                    // Procura raiz de documento
                    do
                    {
                        // Skips nodes until one named RootTag is reached or the stream ends.
                        this.m_XmlReader.Read();
                    } while (this.m_XmlReader.Name != this.RootTag && !this.m_XmlReader.EOF);
                    if (this.m_XmlReader.Name != this.RootTag)
                    {
                        this.ErrMsg = "Raiz de documento inexistente.";
                        DoDisp();
                        return -1;
                    }

                    if (this.m_XmlReader.HasAttributes)
                    {
                        // Because of short-circuit evaluation, rc is looked for first and err only
                        // if rc is absent. Either one marks the reply as an error.
                        if (this.m_XmlReader.MoveToAttribute("rc") ||
                            this.m_XmlReader.MoveToAttribute("err"))
                        {
                            if (this.m_XmlReader.Name == "rc")
                            {
                                this.ResponseCode           = RespCode.RC;
                            }
                            else if (this.m_XmlReader.Name == "err")
                            {
                                this.ResponseCode           = RespCode.Err;
                            }

                            // The reader is on the attribute, so ReadOuterXml returns that
                            // attribute's markup, which becomes both the error message and the
                            // description.
                            this.ErrMsg     = this.ResponseDescription = this.m_XmlReader.ReadOuterXml();
                            DoDisp();
                            return -1;
                        }
                    }

                    // When NrRecs is missing or empty, nrRecTBL stays 0 and the per-record
                    // progress below is skipped, which avoids a division by zero.
                    string tmpNrRecs = this.m_XmlReader.GetAttribute(NrRecs);
                    if (!String.IsNullOrEmpty(tmpNrRecs))
                    {
                        nrRecTBL = Convert.ToInt64(tmpNrRecs);
                        this.HndPbar(0, nrRecTBL + " Tipos de situação.");
                    }

                    while(this.m_XmlReader.Read())
                    { 
                        switch (this.m_XmlReader.NodeType)
                        {
                            case XmlNodeType.Element:       // Element Tag, Rec Type, Attributes(List)
                                switch (this.m_XmlReader.Name)
                                {
                                    case XmlTag.Rec:        
                                        // Cancelling returns 0, and records already written stay
                                        // in the table. The finally block still releases
                                        // resources.
                                        if (this.CancelEvt.Cancel)
                                        {
                                            return 0;
                                        }

                                        if (nrRecTBL != 0)
                                        {
                                            // For example, with 200 records announced, the 50th
                                            // rec gives 50*100/200 = 25%.
                                            this.HndPbar((int)((tmpPos = tmpPos + 1) * 100 / nrRecTBL), null);
                                        }

                                        if (this.m_XmlReader.HasAttributes)
                                        {
                                            // Attribute order does not matter, and unknown
                                            // attributes are ignored. Values are parsed as Int32
                                            // and narrowed to Int16.
                                            while (this.m_XmlReader.MoveToNextAttribute())
                                            { 
                                                switch (this.m_XmlReader.Name)
                                                {
                                                    case XmlAttr.cod:
                                                        TipoSit.TipoSituacao        = (Int16)this.m_XmlReader.ReadContentAsInt();
                                                        break;
                                                    case XmlAttr.accao:
                                                        TipoSit.Accao               = (Int16)this.m_XmlReader.ReadContentAsInt();
                                                        break;
                                                }
                                            }
                                            // The text returned by ReadString becomes the name.
                                            // This happens only for a rec element that has
                                            // attributes.
                                            TipoSit.NomeTipoSit                 = this.m_XmlReader.ReadString();
                                        }

                                        // An update result below 1 is taken to mean no existing
                                        // row. An insert then runs, and if the insert also fails
                                        // the transfer stops with the table's error.
                                        if (TipoSit.UpdateBase() < 1)
                                        {
                                            if (TipoSit.InsertNormal() < 1)
                                            {
                                                this.ErrMsg     = TipoSit.ErrMsg;
                                                DoDisp();
                                                return -1;
                                            }
                                        }
                                        // Clears the fields so the next rec does not inherit
                                        // values its attributes leave out.
                                        TipoSit.ResetFields();
                                        break;
                                }
                                break;
                        }
                    }

                    // Termina a escrita na base de dados
                    DoDisp();
                    return 0;
                }
                catch (Exception exc)
                {
                    // Keeps only the exception message; cleanup is left to the finally block.
                    this.ErrMsg     = exc.Message;
                    return -1;
                }
                finally
                {
                    DoDisp();
                }
            }
        }
        #endregion
    }
}
