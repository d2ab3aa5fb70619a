/*
 * Reads an XML response stream whose rec elements carry ID_Terc, ID_Art, price, discount and date
 * attributes, and writes each record through TBLNegccArtCli. TransferData calls Init and then, by
 * execution mode, writes either to the database or to a file. Write2DataBase finds the root
 * element and stops early when the root carries an rc or err attribute. It then reads each rec
 * element's attributes into the table object, updates an existing row or inserts a new one, and
 * reports progress through HndPbar. It returns 0 on success or cancel, and -1 with ErrMsg set on
 * failure.
 */
using System;
using System.Xml;
using System.IO;
using QUAVADEX.BD;
using QUAVADEX.BD.TBL;

namespace QUAVADEX.Xml
{
    public class XmlNegccAC
    {
        #region Publicos
        public XmlNegccAC() { }
        #endregion Publicos

        #region XmlReQuest
        public class XmlReQuest : XmlRequestBase
        {
            #region Publicos

            public XmlReQuest() { }
            #endregion Publicos
        }
        #endregion XmlReQuest

        #region XmlResponse
        public class XmlResponse : XmlResponseBase
        {
            #region Classes

            /// <summary>
            /// Attribute names read from each rec element; any other attribute is skipped.
            /// </summary>
            private static class XmlAttr
            {
                public const string ID_Terc = "ID_Terc";
                public const string ID_Art = "ID_Art";
                public const string PVenda = "PVenda";
                public const string DtPVenda = "DtPVenda";
                public const string Dscnt = "Dscnt";
                public const string DtBegDscnt = "DtBegDscnt";
                public const string DtEndDscnt = "DtEndDscnt";
                public const string DtEndNegcc = "DtEndNegcc";
            }

            private static class XmlTag
            {
                public const string Root = "root";
                public const string Rec = "rec";
            } 
            #endregion Classes

            #region Publicos

            public XmlResponse(BD_Base db)
                : base(db) { }


            public override int TransferData(Stream strm, int cntlen)
            {
                Init();
                switch (m_ExecMode)
                {
                    case ExecMode.Write2DB:
                        return Write2DataBase(strm, cntlen);
                    case ExecMode.Write2File:
                        return Write2File(strm, cntlen);
                    default:
                        // An unknown mode fails an assertion and returns -1.
                        System.Diagnostics.Trace.Assert(false
                                , "[TransferData] Modo de execução inválido.");
                        return -1;
                }
            }

            #endregion Publicos

            #region Auxiliares
            private int Write2DataBase(Stream strm, int cntlen)
            {
                Length = cntlen;
                TBLNegccArtCli negcc = new TBLNegccArtCli(DB);
                long nrRecs = 0, cnt = 0;

                m_XmlReader = XmlReader.Create(strm, SetXmlReaderSettings());

                // Cleanup shared by every exit path: it sets progress to 100 and releases the
                // table object and the reader. The null checks make a second call skip disposal,
                // which matters because finally calls it again after each explicit call; progress
                // is set to 100 on every call.
                Action finalize = delegate()
                {
                    HndPbar.Invoke(100, null);
                    if (negcc != null && !negcc.IsDisposed)
                    {
                        negcc.Dispose();
                        negcc = null;
                    }
                    if (m_XmlReader != null)
                    {
                        m_XmlReader.Close();
                        m_XmlReader = null;
                    }
                };


                try
                {
                    // Skips nodes until it reaches the element named RootTag or the end of the
                    // stream; the do-while makes the first Read happen before the name is checked.
                    do
                    {
                        m_XmlReader.Read();
                    } while (m_XmlReader.Name != RootTag && !m_XmlReader.EOF);

                    // Raiz não encontrada
                    if (m_XmlReader.Name != RootTag)
                    {
                        this.ErrMsg = "Raiz de documento inexistente.";
                        finalize(); return -1;
                    }
                    // Verificar atributo rc
                    if (m_XmlReader.HasAttributes)
                    {
                        // A root carrying rc, or else err, is a server reply rather than data. Its
                        // kind goes to ResponseCode, the attribute's XML goes to ErrMsg and
                        // ResponseDescription, and nothing is written.
                        if (m_XmlReader.MoveToAttribute("rc") ||
                            m_XmlReader.MoveToAttribute("err"))
                        {
                            if (m_XmlReader.Name == "rc")
                                this.ResponseCode = XmlResponseBase.RespCode.RC;
                            else if (m_XmlReader.Name == "err")
                                this.ResponseCode = XmlResponseBase.RespCode.Err;
                            this.ErrMsg = this.ResponseDescription = m_XmlReader.ReadOuterXml();
                            finalize(); return -1;
                        }
                    }

                    string rc;
                    // The NrRecs attribute, when present, gives the total used for progress;
                    // without it progress is not updated per record.
                    if (!string.IsNullOrEmpty(rc = m_XmlReader.GetAttribute(NrRecs)))
                    {
                        nrRecs = Convert.ToInt64(rc);
                        HndPbar.Invoke(0, nrRecs.ToString() + " Registos.");
                    }
                    while (m_XmlReader.Read())
                    {
                        if (m_XmlReader.NodeType == XmlNodeType.Element)
                        {
                            switch (m_XmlReader.Name)
                            {
                                case XmlTag.Rec:
                                    {

                                        // Cancelling returns 0 like success. Records already
                                        // written stay, and finally still runs the cleanup.
                                        if (this.CancelEvt.Cancel)
                                        {
                                            return 0;
                                        }

                                        // The progress percentage is computed per record; for
                                        // example, the 50th of 200 records gives 50*100/200 = 25.
                                        if (nrRecs != 0)
                                            HndPbar.Invoke((int)((++cnt) * 100 / nrRecs), null);

                                        if (m_XmlReader.HasAttributes)
                                        {
                                            // Each attribute that is present sets its field;
                                            // fields for missing attributes keep the values
                                            // ResetFields left.
                                            while (m_XmlReader.MoveToNextAttribute())
                                            {
                                                switch (m_XmlReader.Name)
                                                {
                                                    case XmlAttr.ID_Terc:
                                                        negcc.AI_Terc = m_XmlReader.ReadContentAsLong();
                                                        break;
                                                    case XmlAttr.ID_Art:
                                                        negcc.AI_Art = m_XmlReader.ReadContentAsLong();
                                                        break;
                                                    case XmlAttr.PVenda:
                                                        negcc.PVenda = m_XmlReader.ReadContentAsDecimal();
                                                        break;
                                                    case XmlAttr.DtPVenda:
                                                        negcc.DtPVenda = m_XmlReader.ReadContentAsLong();
                                                        break;
                                                    case XmlAttr.Dscnt:
                                                        negcc.Dscnt = m_XmlReader.ReadContentAsDecimal();
                                                        break;
                                                    case XmlAttr.DtBegDscnt:
                                                        negcc.DtBegDscnt = m_XmlReader.ReadContentAsLong();
                                                        break;
                                                    case XmlAttr.DtEndDscnt:
                                                        negcc.DtEndDscnt = m_XmlReader.ReadContentAsLong();
                                                        break;
                                                    case XmlAttr.DtEndNegcc:
                                                        negcc.DtEndNegcc = m_XmlReader.ReadContentAsLong();
                                                        break;
                                                }
                                            }

                                            // Tries an update first and inserts only when the
                                            // update returns below 1. The record fails only if
                                            // both return below 1 and DB.ErrCode is not 25026.
                                            if ((negcc.UpdateBase() < 1) &&
                                                (negcc.InsertNormal() < 1) &&
                                                DB.ErrCode != 25026)
                                            {
                                                this.ErrMsg = DB.ErrMsg;
                                                finalize(); return -1;
                                            }
                                            // Clearing the fields after each record stops values
                                            // from one rec carrying into the next.
                                            negcc.ResetFields();
                                        }
                                        break;
                                    }
                            }
                        }
                    }
                    finalize(); return 0;
                }
                catch (Exception ex)
                {
                    // Exceptions such as malformed XML or unparsable attribute values become
                    // ErrMsg and -1, and the cleanup runs in finally.
                    this.ErrMsg = ex.Message;
                    return -1;
                }
                finally
                {
                    finalize();
                }
            }
            #endregion Auxiliares
        }
        #endregion XmlResponse 
    }
}
