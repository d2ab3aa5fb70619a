/*
 * Builds the XML requests that ask a server for articles and for their offline stock, and reads
 * the XML replies into the local article tables. Each request class keeps its filter values in
 * fields and rebuilds the whole request text through SetXml whenever a setter runs. Each response
 * class runs TransferData, which finds the root element. An empty root becomes an Empty success,
 * an rc or err attribute becomes a failure, and any other root is handed to a static Parse. Parse
 * walks every SKU element, reports progress through HndPbar and passes each SKU subtree to
 * ExecSku, which inserts, updates or deletes rows. Next, TransfNumber and TransfNOfM travel by ref
 * from the response object into Parse and back.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using QUAVADEX.BD.TBL;
using QUAVADEX.Util;
using QUAVADEX.BD;

using System.Xml;
using System.Diagnostics;
using System.IO;

namespace QUAVADEX.Xml
{
    /// <summary>
    /// Apart from its nested request and response classes, the only member is XmlEsc, which both
    /// request builders call on the SKU bounds.
    /// </summary>
    public class XmlArt
    {


        /// <summary>
        /// Escapes the five XML special characters so that a SKU bound can sit inside a
        /// single-quoted attribute. The ampersand is replaced first; replacing it later would turn
        /// the '&amp;' of entities already produced into '&amp;amp;' again. Example: A&amp;B&lt;'1'
        /// becomes A&amp;amp;B&amp;lt;&amp;apos;1&amp;apos;. A null argument would throw, and both
        /// SetXml methods test IsNullOrEmpty before calling it.
        /// </summary>
        private static string XmlEsc(string s)
        {
            return s.Replace("&", "&amp;").Replace("<", "&lt;").Replace(">", "&gt;").Replace("'", "&apos;").Replace("\"", "&quot;");
        }

        #region Transferência de artigos

        /// <summary>
        /// Classe que define o xml para pedir os artigos ao servidor.
        /// </summary>
        public class XmlReQuest : XmlRequestBase
        {
            /// <summary>
            /// Lower and upper SKU bounds; an empty string leaves that bound out of the request.
            /// </summary>
            string m_SkuBeg = "";
            string m_SkuEnd = "";
            uint m_Warehouse = 1;
            /// <summary>
            /// While this stays 0, WarehouseOffline is not written to the request; any positive
            /// value adds the attribute.
            /// </summary>
            uint m_WarehouseOffline;
            uint m_Description;
            ulong m_After = 18001230;
            bool m_SkuMain;
            /// <summary>
            /// A value of -1 or lower keeps the IncludeFlag/ExcludeFlag attribute out. A value of 0
            /// or above is sent under the name that m_MarcasInclude selects. Neither constructor
            /// sets it, so the attribute appears only after the Marcas setter runs.
            /// </summary>
            int m_Marcas = (-1);
            bool m_MarcasInclude;
            /// <summary>
            /// Sent as NrRecs in every request; it stays 5000 unless MaxRec is set.
            /// </summary>
            ushort m_MaxRec = 5000;

            /// <summary>
            /// Used for requests without SKU bounds. It passes empty strings, so SetXml writes
            /// neither SkuBeg nor SkuEnd.
            /// </summary>
            public XmlReQuest(uint warehouse, uint description, ulong after, bool skumain)
                : this(String.Empty, String.Empty, warehouse, description, after, skumain)
            {
            }
            /// <summary>
            /// Stores every argument and builds the request text at once, so the object is ready
            /// without a separate SetXml call. WarehouseOffline, Marcas, MarcasInclude and MaxRec
            /// keep their field defaults until their setters run.
            /// </summary>
            public XmlReQuest(string skubeg, string skuend, uint warehouse, uint description, ulong after, bool skumain)
            {
                m_SkuBeg = skubeg;
                m_SkuEnd = skuend;
                m_Warehouse = warehouse;
                m_Description = description;
                m_After = after;
                m_SkuMain = skumain;
                SetXml();           
            }

            /// <summary>
            /// Rebuilds the request from scratch out of the current fields and Next. The
            /// constructor and every setter call it, so the text tracks the fields. Next, however,
            /// is read only here, so a change to Next reaches the XML only at the next SetXml call
            /// or setter.
            /// </summary>
            public void SetXml()
            {
                // When both bounds are given and out of order, they are swapped in the fields
                // themselves, so the getters return the swapped values afterwards.
                // String.CompareTo compares with the current culture. For example SkuBeg 'B200'
                // and SkuEnd 'A100' become 'A100' and 'B200'. If either bound is empty, nothing is
                // swapped.
                if (!String.IsNullOrEmpty(m_SkuBeg) && !String.IsNullOrEmpty(m_SkuEnd) && m_SkuBeg.CompareTo(m_SkuEnd) > 0)
                {
                    string tmp = m_SkuBeg;
                    m_SkuBeg = m_SkuEnd;
                    m_SkuEnd = tmp;
                }

                // Empties the buffer first, so repeated calls do not append a second document to
                // the first.
                m_Xml.Remove(0, m_Xml.Length);
                m_Xml.Append(Declaration);
                // Opens the root element named by the base class. Each attribute below ends with a
                // space so the next one can follow directly, and the element is closed as
                // self-closing at the end.
                m_Xml.AppendFormat("<{0} ", RootTag);
                if (!String.IsNullOrEmpty(m_SkuBeg))
                {
                    m_Xml.AppendFormat("SkuBeg='{0}' ", XmlEsc(m_SkuBeg));
                }
                if (!String.IsNullOrEmpty(m_SkuEnd))
                {
                    m_Xml.AppendFormat("SkuEnd='{0}' ", XmlEsc(m_SkuEnd));
                }
                // These attributes are always present, and SkuMain travels as T or F. For example,
                // warehouse 2, description 0, skumain false and the default MaxRec give
                // Warehouse='2' Description='0' NrRecs='5000' SkuMain='F', plus the after value
                // that was passed in.
                m_Xml.AppendFormat("Warehouse='{0}' Description='{1}' after='{2}' NrRecs='{3}' SkuMain='{4}' ", m_Warehouse, m_Description, m_After, m_MaxRec, m_SkuMain ? "T" : "F");

               
                if (m_WarehouseOffline > 0)
                {
                    m_Xml.AppendFormat("WarehouseOffline='{0}' ", m_WarehouseOffline);
                }
                // For example, Marcas 3 with MarcasInclude true adds IncludeFlag='3'. With
                // MarcasInclude false the same value is sent as ExcludeFlag='3'.
                if (m_Marcas > (-1))
                {
                    m_Xml.AppendFormat("{0}='{1}' ", m_MarcasInclude ? "IncludeFlag" : "ExcludeFlag", m_Marcas);
                }
                // Next comes from the base class, and a value of 0 or less leaves the attribute
                // out.
                if (Next > 0)
                {
                    m_Xml.AppendFormat("Next='{0}' ", Next);
                }
                m_Xml.Append("/>");
            }

            #region properties

            /// <summary>
            /// Every setter in this region stores its value and then rebuilds the whole XML, so
            /// assigning several properties runs SetXml once per assignment. Because SetXml may
            /// swap the bounds, this getter can return what was assigned to SkuEnd.
            /// </summary>
            public string SkuBeg
            {
                get { return m_SkuBeg; }
                set
                {
                    m_SkuBeg = value;
                    SetXml();
                }
            }
            public string SkuEnd
            {
                get { return m_SkuEnd; }
                set
                {
                    m_SkuEnd = value;
                    SetXml();
                }
            }
            public uint Warehouse
            {
                get { return m_Warehouse; }
                set
                {
                    m_Warehouse = value;
                    SetXml();
                }
            }

            public uint WarehouseOffline
            {
                get { return m_WarehouseOffline; }
                set
                {
                    m_WarehouseOffline = value;
                    SetXml();
                }
            }

            public uint Description
            {
                get { return m_Description; }
                set
                {
                    m_Description = value;
                    SetXml();
                }
            }
            public ulong After
            {
                get { return m_After; }
                set
                {
                    m_After = value;
                    SetXml();
                }
            }
            public bool SkuMain
            {
                get { return m_SkuMain; }
                set
                {
                    m_SkuMain = value;
                    SetXml();
                }
            }
            public bool MarcasInclude
            {
                get { return m_MarcasInclude; }
                set
                {
                    m_MarcasInclude = value;
                    SetXml();
                }
            }
            public int Marcas
            {
                get { return m_Marcas; }
                set
                {
                    m_Marcas = value;
                    SetXml();
                }
            }

            /// <summary>
            /// The ushort type keeps NrRecs between 0 and 65535.
            /// </summary>
            public ushort MaxRec
            {
                get { return m_MaxRec; }
                set
                {
                    m_MaxRec= value;
                    SetXml();
                }
            }
            #endregion
        }

        /// <summary>
        /// Reads an article reply. Write2DataBase checks the root element, and the static Parse and
        /// ExecSku pair does the table work.
        /// </summary>
        public class XmlResponse : XmlResponseBase
        {
            public XmlResponse(BD_Base db)
                : base(db)
            {
            }

            /// <summary>
            /// Calls Init before anything else and then picks the path by m_ExecMode. Write2DB
            /// parses into the tables and Write2File goes to the base class's Write2File.
            /// CheckResponse and any other mode fail a Trace.Assert and return -1.
            /// </summary>
            public override int TransferData(Stream strm, int cntlen)
            {
                Init();
                switch (m_ExecMode)
                {
                    case ExecMode.Write2DB: return Write2DataBase(strm, cntlen);
                    case ExecMode.Write2File: return Write2File(strm, cntlen);
                    case ExecMode.CheckResponse:
                    default:
                        Trace.Assert(false, "[TransferData] Modo de execução inválido.");
                        return -1;
                }
            }

            /// <summary>
            /// Returns 0 on success or on an empty reply, and -1 otherwise, with ErrMsg set.
            /// freeClsBvars runs from finally on every return path, so the progress bar always
            /// reaches 100 and the reader is closed.
            /// </summary>
            private int Write2DataBase(Stream strm, Int32 cntlen)
            {
                Length = cntlen;

                m_XmlReader = System.Xml.XmlReader.Create(strm, SetXmlReaderSettings());

                Action freeClsBvars = delegate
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
                    // Skips the declaration and any other nodes until one named RootTag appears.
                    // If the stream ends first, Read returns false and the loop stops on the last
                    // node read, which the next check then rejects.
                    do
                    {
                        if (!m_XmlReader.Read())
                            break;
                    } while (m_XmlReader.Name != RootTag);
                    // Imediato se o primeiro resultado não for xml.
                    if (m_XmlReader.Name != RootTag)
                    {
                        ErrMsg = "Raiz de documento inexistente.";
                        return -1;
                    }

                    // An empty root element without rc or err means the server had no items for
                    // the request. This counts as success, not an error.
                    if (m_XmlReader.IsEmptyElement
                        && String.IsNullOrEmpty(m_XmlReader.GetAttribute("rc"))
                        && String.IsNullOrEmpty(m_XmlReader.GetAttribute("err")))
                    {
                        // resposta sem artigos
                        ResponseCode = RespCode.Empty;
                        ResponseDescription = "0 artigos sincronizados.";
                        return 0;
                    }

                    // rc is looked for first, so when both attributes are present the reply is
                    // classed as RC. MoveToAttribute leaves the reader on the element when the
                    // attribute is missing, and on the attribute when it is found.
                    if (m_XmlReader.HasAttributes)
                    {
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
                            // With the reader on the attribute node, ReadOuterXml returns that
                            // node's outer XML, and the same text becomes both ErrMsg and
                            // ResponseDescription.
                            ErrMsg = ResponseDescription = m_XmlReader.ReadOuterXml();
                            return -1;
                        }
                    }

                    // Copies the paging values into locals so Parse can change them by ref. They
                    // are written back before res is checked, so the values from a failed parse
                    // are kept as well.
                    string strRes = "";
                    int Next = this.Next;
                    int TransfNumber = this.TransfNumber;
                    int TransfNOfM = this.TransfNOfM;

                    int res = Parse(m_XmlReader, DB, ref strRes, cntlen, HndPbar, ref Next, ref TransfNumber, ref TransfNOfM, CancelEvt);
                    this.Next = Next;
                    this.TransfNumber = TransfNumber;
                    this.TransfNOfM = TransfNOfM;
                    if (res != 0)
                    {
                        ErrMsg = strRes;
                        return -1;
                    }
                    ResponseCode = RespCode.OK;
                    ResponseDescription = "OK";
                    return 0;
                }
                catch (Exception ex)
                {
                    // Exceptions from the reader, such as malformed XML, become -1, with the
                    // exception message in ErrMsg.
                    ErrMsg = ex.Message;
                    return -1;
                }
                finally
                {
                    freeClsBvars();
                }
            }

            /// <summary>
            /// Opens the three document objects on their primary indexes and reads the paging
            /// attributes of the node the reader stands on. It then walks every following node and
            /// hands each SKU element to ExecSku. It returns 0 when the stream ends or
            /// cancelEvt.Cancel is seen. It returns -1, with errmsg filled, on the first failing
            /// SKU or on any exception.
            /// </summary>
            public static int Parse(XmlReader m_Reader, BD_Base db, ref string errmsg, int cntlen, Action<int, string> HndPbar, ref int Next, ref int TransfNumber, ref int TransfNOfM, CancelEventArgs cancelEvt)
            {

                DocArt Art = new DocArt(db);
                DocUnL UnL = new DocUnL(db);
                DocArtAgr Agr = new DocArtAgr(db);

                // rArt is replaced for each SKU before ExecSku runs, so the catch block can name
                // the AI_Art of the SKU in progress. It stays 0 when the failure comes before the
                // first SKU.
                TBLArt.RecordEx rArt = new TBLArt.RecordEx();

                Art.Load(DocBase.TIndex.TBLArt_PK_AI_Art);
                UnL.Load(DocBase.TIndex.TBLUnL_PK_CodUnL);
                Agr.Load(DocBase.TIndex.TBLArtAgr_PK_AI_Agr);

                Int64 NumRecs = 0;
                int nrecs = 0;
                int retval = (-1);
                
                // Reports 100% and disposes the three documents. On a failing SKU it runs twice,
                // once before the early return and again in finally. Because the lambda sets the
                // captured variables to null, the second run skips the disposal.
                Action freeClsBvars = delegate
                {
                    HndPbar(100, null);

                    if (Art != null && !Art.IsDisposed)
                    {
                        Art.Dispose();
                        Art = null;
                    }

                    if (UnL != null && !UnL.IsDisposed)
                    {
                        UnL.Dispose();
                        UnL = null;
                    }
                    if (Agr != null && !Agr.IsDisposed)
                    {
                        Agr.Dispose();
                        Agr = null;
                    }
                };

                try
                {
                    // Paging attributes are read from the node the caller left the reader on,
                    // which Write2DataBase leaves on the root element. A missing Next resets Next
                    // to 0.
                    string attrRecs = m_Reader.GetAttribute(NrRecs);
                    string attrNext = m_Reader.GetAttribute("Next");

                    string attrTotal = m_Reader.GetAttribute("Total");
                    if (!String.IsNullOrEmpty(attrNext))
                    {
                        Next = Convert.ToInt32(attrNext);
                    }
                    else Next = 0;
                    // TransfNumber becomes the number of transfers needed, rounded up, but only
                    // when Total exceeds NrRecs; otherwise it keeps the caller's value. Example:
                    // Total 12000 and NrRecs 5000 give d = 2.4 and x = 2, and the leftover
                    // fraction raises x to 3.
                    if (!String.IsNullOrEmpty(attrRecs))
                    {
                        NumRecs = Convert.ToInt64(attrRecs);
                        if (!String.IsNullOrEmpty(attrTotal))
                        {
                            int nTotal = Convert.ToInt32(attrTotal);
                            if (nTotal > NumRecs)
                            {
                                double d = nTotal / ((double)NumRecs);
                                int x = (int)d;
                                if (d - x != 0)
                                    x++;
                                TransfNumber = x;
                            }
                        }

                        // The announced total is an estimate. With NrRecs 5000, TransfNumber 3 and
                        // TransfNOfM 1 the text reads ~15000 artigos.Transf 1/3.
                        Int64 iTots = NumRecs * TransfNumber;
                        HndPbar(0, "~" + iTots.ToString() + " artigos.Transf " + TransfNOfM + "/" + TransfNumber);

                    }

                    // A do/while is used because the reader already stands on the root. The first
                    // pass therefore examines that node before any Read.
                    do
                    {
                        // Cancellation returns 0, so the caller reports OK for what was stored
                        // until then. The finally block still disposes the documents.
                        if (cancelEvt.Cancel) return 0;

                        if (m_Reader.NodeType == XmlNodeType.Element)
                        {
                            switch (m_Reader.Name)
                            {
                                case "SKULIST":
                                    attrRecs = m_Reader.GetAttribute(NrRecs);
                                    // continue inside this do/while jumps straight to the
                                    // m_Reader.Read() condition. A SKULIST without NrRecs is
                                    // therefore skipped, and the count from the root stays in use.
                                    if (String.IsNullOrEmpty(attrRecs))
                                        continue;

                                    NumRecs = Convert.ToInt64(attrRecs);
                                    HndPbar(0, NumRecs.ToString() + " artigos");

                                    break;

                                case XmlTag.Sku:
                                    {
                                        // Progress is the share of SKUs handled so far, in integer
                                        // arithmetic: the 2500th SKU of 5000 gives 2500 * 100 /
                                        // 5000 = 50. With NumRecs 0 no percentage is reported.
                                        if (NumRecs != 0)
                                        {
                                            HndPbar((int)(++nrecs * 100 / NumRecs), null);
                                        }
                                        // ReadSubtree confines ExecSku to this SKU element.
                                        // Closing the subtree reader afterwards leaves m_Reader on
                                        // the end of the SKU, so the next Read moves past it
                                        // rather than into its children.
                                        XmlReader reader = m_Reader.ReadSubtree();
                                        // A fresh record for each SKU keeps the values of the
                                        // previous SKU out of this one.
                                        rArt = new TBLArt.RecordEx();
                                        retval = ExecSku(reader, Art, UnL, rArt, ref errmsg);

                                        if (retval != 0)
                                        {
                                            freeClsBvars();
                                            return -1;
                                        }
                                        reader.Close();
                                        reader = null;
                                    }
                                    break;

                            }
                        }
                    } while (m_Reader.Read());
                    return 0;
                }

                catch (Exception ex)
                {
                    // Conversion errors, out-of-range attribute values and exceptions raised
                    // inside ExecSku all end here. The message includes the AI_Art of the SKU that
                    // was in progress.
                    errmsg = String.Format("Erro ao processar o registo \"{0}\"- {1}", rArt.AI_Art, ex.Message);
                    return -1;
                }
                finally
                {
                    freeClsBvars();
                }
            }

            /// <summary>
            /// Fills tArtRec from one SKU subtree, taking the attributes first and then the Dsc,
            /// Dsc1, Img and UnL child elements. Next it either deletes the article, or inserts or
            /// updates its TBLArt row, and then it upserts each collected UnL row. It returns 0 on
            /// success, and -1 with err set when an insert or update fails.
            /// </summary>
            private static int ExecSku(XmlReader reader, DocArt Art, DocUnL UnL, TBLArt.RecordEx tArtRec, ref string err)
            {
                List<TBLUnL.RecordEx> UnLList = null;
                ushort s_Art = 0;
                Boolean ToDelete = false;

                // The first Read moves the subtree reader from its initial state onto the SKU
                // element itself, so its attributes can be enumerated.
                reader.Read();

                // The child-element loop sits inside this block as well. A SKU element without
                // attributes therefore contributes no description, image or UnL rows.
                if (reader.HasAttributes)
                {
                    ToDelete = false;
                    while (reader.MoveToNextAttribute())
                    {
                        switch (reader.Name)
                        {
                            case XmlAttr.ID:
                                // ReadContentAsInt throws for non-numeric text, and Parse's catch
                                // turns that into a failure of the whole transfer.
                                tArtRec.AI_Art = reader.ReadContentAsInt();
                                break;
                            case XmlAttr.TxIva:
                                tArtRec.TxIVA = (short)reader.ReadContentAsInt();
                                break;
                            case XmlAttr.Code:
                                tArtRec.CodArt = reader.ReadContentAsString();
                                break;
                            // Starts from the flags already in the record, so a bit set by an
                            // earlier QtdA attribute stays. Each received bit is moved to its own
                            // position in ProcArtFlags. Bits are only ever set here, never
                            // cleared.
                            case XmlAttr.Flag:
                                s_Art = (ushort)tArtRec.Flags;
                                uint aa = (uint)reader.ReadContentAsInt();

                                if (MUtil.GetBit(aa, (ushort)ArtFlags.Bar))
                                {
                                    MUtil.SetBit(ref s_Art, (ushort)ProcArtFlags.Bar, true);
                                }
                                if (MUtil.GetBit(aa, (ushort)ArtFlags.Block))
                                {
                                    MUtil.SetBit(ref s_Art, (ushort)ProcArtFlags.Block, true);
                                }

                                if (MUtil.GetBit(aa, (ushort)ArtFlags.Fabric))
                                {
                                    MUtil.SetBit(ref s_Art, (ushort)ProcArtFlags.Fabric, true);
                                }
                                if (MUtil.GetBit(aa, (ushort)ArtFlags.PrecArred))
                                {
                                    MUtil.SetBit(ref s_Art, (ushort)ProcArtFlags.PrecArred, true);
                                }
                                if (MUtil.GetBit(aa, (ushort)ArtFlags.ClPont))
                                {
                                    MUtil.SetBit(ref s_Art, (ushort)ProcArtFlags.ClPont, true);
                                }
											    // Only the low four bits are kept (15 is binary
											    // 1111) and compared as a whole value, so they must
											    // equal ArtFlags.Comp or ArtFlags.SemFam exactly.
											    // For example, a received 0x23 leaves 3 for the
											    // comparison. At most one of the two target bits is
											    // set.
											    aa &= 15;
                                if (aa == (ushort)(ArtFlags.Comp))
                                {
                                    MUtil.SetBit(ref s_Art, (ushort)ProcArtFlags.Comp, true);
                                }
                                else
                                {
                                    if (aa == (ushort)(ArtFlags.SemFam))
                                    {
                                        MUtil.SetBit(ref s_Art, (ushort)ProcArtFlags.SemFam, true);
                                    }
                                }
                                tArtRec.Flags = (short)s_Art;
                                break;
                            // A non-zero QtdA sets the ArtFlags.Stock bit in the record flags;
                            // zero leaves the flags as they are.
                            case XmlAttr.QtdA:
                                s_Art = (ushort)tArtRec.Flags;
                                tArtRec.QtdA = reader.ReadContentAsDecimal();
                                if (tArtRec.QtdA != 0)
                                {
                                    MUtil.SetBit(ref s_Art, (ushort)ArtFlags.Stock, true);
                                }
                                tArtRec.Flags = (short)s_Art;
                                break;
                            case XmlAttr.Prc0:
                                tArtRec.Preco0 = reader.ReadContentAsDecimal();
                                break;
                            case XmlAttr.Prc1:
                                tArtRec.Preco1 = reader.ReadContentAsDecimal();
                                break;
                            case XmlAttr.Prc2:
                                tArtRec.Preco2 = reader.ReadContentAsDecimal();
                                break;
                            case XmlAttr.Prc3:
                                tArtRec.Preco3 = reader.ReadContentAsDecimal();
                                break;
                            case XmlAttr.Prc4:
                                tArtRec.Preco4 = reader.ReadContentAsDecimal();
                                break;
                            case XmlAttr.Prc5:
                                tArtRec.Preco5 = reader.ReadContentAsDecimal();
                                break;
                            case XmlAttr.Prc6:
                                tArtRec.Preco6 = reader.ReadContentAsDecimal();
                                break;
                            case XmlAttr.Prc7:
                                tArtRec.Preco7 = reader.ReadContentAsDecimal();
                                break;
                            case XmlAttr.Prc8:
                                tArtRec.Preco8 = reader.ReadContentAsDecimal();
                                break;
                            case XmlAttr.Prc9:
                                tArtRec.Preco9 = reader.ReadContentAsDecimal();
                                break;
                            case XmlAttr.PrcCusto:
                                // The cost price is read only when the current user has it
                                // enabled. Otherwise the attribute is skipped, and PrecoCusto
                                // keeps the value of the newly created RecordEx.
                                if (Program.CurrUser.IsPrcCustoEnabled())
                                {
                                    tArtRec.PrecoCusto = reader.ReadContentAsDecimal();
                                }
                                break;
                            case XmlAttr.TpArt:
                                tArtRec.TpArt = (short)reader.ReadContentAsInt();
                                break;
                            case XmlAttr.ToDelete:
                                // Only the exact, case-sensitive string S marks the article for
                                // deletion; any other value clears the mark.
                                ToDelete = (reader.ReadContentAsString().Equals("S"));
                                break;
                            case XmlAttr.CDULan:
                                // Convert.ToByte throws OverflowException for values outside 0 to
                                // 255, which fails the transfer through Parse's catch.
                                tArtRec.TabCpAdicArt = Convert.ToByte(reader.ReadContentAsInt());
                                break;
                            case XmlAttr.CDUAgr:
                                tArtRec.TabCpAdicAgr = Convert.ToByte(reader.ReadContentAsInt());
                                break;
                            case XmlAttr.NivFam:
                                // This plain cast does no range check in the default unchecked
                                // context, so 300 would be stored as 44. The short casts above
                                // behave the same way for their own range.
                                tArtRec.NivFam = (byte)reader.ReadContentAsInt();
                                break;

                            case XmlAttr.Grupo0:
                                tArtRec.Grupo0 = reader.ReadContentAsString();
                                break;
                            case XmlAttr.Grupo1:
                                tArtRec.Grupo1 = reader.ReadContentAsString();
                                break;
                            case XmlAttr.Grupo2:
                                tArtRec.Grupo2 = reader.ReadContentAsString();
                                break;
                            case XmlAttr.QtdEmb:
                                tArtRec.QtdEmb = reader.ReadContentAsDecimal();
                                break;
                            case XmlAttr.TpMovAuto:
                                tArtRec.TpMovAuto = (short)reader.ReadContentAsInt();
                                break;
                            case XmlAttr.CodMovAuto:
                                tArtRec.CodMovAuto = reader.ReadContentAsString();
                                break;
                            case XmlAttr.MultQtdOferta:
                                tArtRec.MultQtdOferta = reader.ReadContentAsDecimal();
                                break;
                            case XmlAttr.QtdOferta:
                                tArtRec.QtdOferta = reader.ReadContentAsDecimal();
                                break;
                            case XmlAttr.SAFT:
                                tArtRec.SAFT_PT = (short)reader.ReadContentAsInt();
                                break;
                            case XmlAttr.NrFormulaMovimentacao:
                                tArtRec.NrFormulaMovimentacao = (short)reader.ReadContentAsInt();
                                break;
                            case XmlAttr.QtdMed1:
                                tArtRec.QtdMed1 = reader.ReadContentAsDecimal();
                                break;
                            case XmlAttr.QtdMed2:
                                tArtRec.QtdMed2 = reader.ReadContentAsDecimal();
                                break;
                            case XmlAttr.QtdMed3:
                                tArtRec.QtdMed3 = reader.ReadContentAsDecimal();
                                break;
                            case XmlAttr.QtdMed4:
                                tArtRec.QtdMed4 = reader.ReadContentAsDecimal();
                                break;
                            case XmlAttr.QtdMed5:
                                tArtRec.QtdMed5 = reader.ReadContentAsDecimal();
                                break;
                            case XmlAttr.QtdMed6:
                                tArtRec.QtdMed6 = reader.ReadContentAsDecimal();
                                break;
                        }
                    }

                // After the attribute loop the reader stands on the last attribute, and Read moves
                // on to the first node inside the SKU element.
                while (reader.Read())
                {
                    if (reader.NodeType == XmlNodeType.Element)
                    {
                        switch (reader.Name)
                        {
                            case XmlTag.Dsc:
                                // ReadString collects the element's text content; an empty element
                                // gives an empty string.
                                tArtRec.Design = reader.ReadString();
                                break;
                            case XmlTag.Dsc1:
                                tArtRec.Design01 = reader.ReadString();
                                break;
                            // The image arrives as base64 text and is copied into a MemoryStream
                            // sized to the decoded bytes. Any decoding failure is swallowed, which
                            // leaves Img unset while the rest of the SKU is still stored.
                            case XmlTag.Img:
                                string xs = reader.ReadString();
                                if (String.IsNullOrEmpty(xs))
                                    break;

                                try
                                {
                                    byte[] bytes = Convert.FromBase64String(xs);
                                    xs = null;
                                    MemoryStream ImgStrm = new MemoryStream(bytes.Length);
                                    ImgStrm.Write(bytes, 0, bytes.Length);
                                    tArtRec.Img = ImgStrm;
                                    bytes = null;
                                }
                                catch
                                {
                                }
                                break;
                            // Every UnL element starts a new list. When a SKU has more than one
                            // UnL element, only the rec entries of the last one are kept.
                            case XmlTag.UnL:
                                UnLList = new List<TBLUnL.RecordEx>();
                                XmlReader xr = reader.ReadSubtree();
                               
                                while (xr.Read())
                                {
                                    if (xr.NodeType == XmlNodeType.Element)
                                    {
                                        switch (xr.Name)
                                        {
                                            case XmlTag.UnLRec:
                                                TBLUnL.RecordEx rtunl = new TBLUnL.RecordEx();
                                                // The SKU's attributes are read before its children,
                                                // so the AI_Art from the ID attribute is already
                                                // known here.
                                                rtunl.AI_Art = tArtRec.AI_Art;

                                                if (xr.HasAttributes)
                                                {
                                                    while (xr.MoveToNextAttribute())
                                                    {
                                                        switch (xr.Name)
                                                        {
                                                            case XmlAttr.UnLCode:
                                                                rtunl.CodUnL = xr.ReadContentAsString();
                                                                break;
                                                            case XmlAttr.UnLQtd:
                                                                rtunl.QtdL = xr.ReadContentAsDecimal();
                                                                break;
                                                        }
                                                    }
                                                    // A rec element without attributes is not added to
                                                    // the list.
                                                    UnLList.Add(rtunl);
                                                }
                                                break;
                                        }
                                    }
                                }

                                // Closing the inner subtree reader moves reader to the end of the
                                // UnL element, so the outer loop continues with the next sibling.
                                xr.Close();
                                xr = null;
                               
                                break;
                        }
                    }
                }
                }

                // The article is deleted only when it exists and Delete succeeds; AI_Art is then
                // zeroed and nothing else is written. If the article is missing or Delete fails,
                // the SKU falls through and is inserted or updated like any other.
                if (ToDelete)
                {
                    if (Art.Get(tArtRec.AI_Art) != null)
                    {
                        if (Art.Delete(DocBase.DeleteMode.None))
                        {
                            tArtRec.AI_Art = 0;
                            return 0;
                        }
                    }
                }

                // Design is cut to its first 64 characters; for example, a 70-character text loses
                // its last 6. This runs before the copy below, so Design01 receives the shortened
                // text too.
                if (!String.IsNullOrEmpty(tArtRec.Design) && tArtRec.Design.Length > 64)
                {
                    tArtRec.Design = tArtRec.Design.Substring(0, 64);
                }

                // With this setting at 1, Design01 is overwritten by Design, which replaces any
                // Dsc1 text read above.
                if (Program.Config.Art.Descricao == 1)
                {
                    tArtRec.Design01 = tArtRec.Design;
                }

                // Get returns null when no row has this AI_Art, and that selects the insert path;
                // otherwise the existing row is updated.
                TBLArt.Record rtArt = Art.Get(tArtRec.AI_Art);

                if (rtArt == null)
                {
                    rtArt = Art.Create();
                    tArtRec.GetData(rtArt);
                    rtArt = Art.Insert(false);
                    if (rtArt == null)
                    {
                        err = Art.ErrMsg;
                        return -1;
                    }
                }
                else
                {
                    // The stored Qtd and QtdOffline are copied into tArtRec before GetData writes
                    // tArtRec into the row. An update therefore keeps the local quantities instead
                    // of taking the values of the freshly built record.
                    tArtRec.Qtd = rtArt.Qtd;
                    tArtRec.QtdOffline = rtArt.QtdOffline;
                    tArtRec.GetData(rtArt);
                    rtArt = Art.Update();

                    if (rtArt == null)
                    {
                        err = Art.ErrMsg;
                        return -1;
                    }
                }

                // UnL rows are looked up by CodUnL alone. An existing code is overwritten with the
                // new quantity and AI_Art, and a new code is inserted. The article row is already
                // written, so a failure here returns -1 with the article change kept.
                if ((UnLList != null) && (UnLList.Count > 0))
                {
                    foreach (TBLUnL.RecordEx rc in UnLList)
                    {
                        TBLUnL.Record rtUnl = UnL.Get(new object[] { rc.CodUnL });

                        if (rtUnl == null)
                        {
                            rtUnl = UnL.Create();
                            rc.GetData(rtUnl);
                            rtUnl = UnL.Insert();
                            if (rtUnl == null)
                            {
                                err = UnL.ErrMsg;
                                return -1;
                            }
                        }
                        else
                        {
                            rc.GetData(rtUnl);
                            rtUnl = UnL.Update();
                            if (rtUnl == null)
                            {
                                err = UnL.ErrMsg;
                                return -1;
                            }
                        }
                    }
                }

                return 0;

            }

            /// <summary>
            /// Classe que define os tipos de dados do Xml Response.
            /// </summary>
            private static class XmlAttr
            {
                /// <summary>
                /// Several constants share one value: ID and AgrID, Code and UnLCode, and Qtd,
                /// AgrQtd and UnLQtd. Two of them cannot be case labels in the same switch, and
                /// each switch in ExecSku uses only one of each group.
                /// </summary>
                public const string ID = "ID";
                public const string Code = "code";
                public const string QtdA = "Alt";
                public const string Flag = "Ctr";
                public const string Dsc = "Dsc";
                public const string Dsc01 = "Dsc1";
                public const string Prc0 = "Prc";
                public const string Prc1 = "Prc1";
                public const string Prc2 = "Prc2";
                public const string Prc3 = "Prc3";
                public const string Prc4 = "Prc4";
                public const string Prc5 = "Prc5";
                public const string Prc6 = "Prc6";
                public const string Prc7 = "Prc7";
                public const string Prc8 = "Prc8";
                public const string Prc9 = "Prc9";
                public const string PrcCusto = "PrcCusto";
                public const string TxIva = "IVA";
                public const string Qtd = "qty";
                public const string TpArt = "TpArt";
                public const string CDULan = "CDULan";
                public const string CDUAgr = "CDUAgr";

                public const string AgrID = "ID";
                public const string AgrNrSerie = "sn";
                public const string AgrLote = "lot";
                public const string AgrDtVal = "Valid";
                public const string AgrQtd = "qty";
                public const string UnLCode = "code";
                public const string UnLQtd = "qty";

                public const string ToDelete = "toDel";
                
                public const string NivFam = "NivFam";

                public const string Grupo0 = "Grupo0";
                public const string Grupo1 = "Grupo1";
                public const string Grupo2 = "Grupo2";
                public const string QtdEmb = "QtdEmb";
                public const string TpMovAuto = "TpMovAuto";
                public const string CodMovAuto = "CodMovAuto";
                public const string MultQtdOferta = "MultQtdOferta";
                public const string QtdOferta = "QtdOferta";
                public const string QtdOffline = "QtdOffline";
                public const string SAFT = "SAFT";
                public const string NrFormulaMovimentacao = "NrFormulaMovimentacao";
                public const string QtdMed0 = "QtdMed0";
                public const string QtdMed1 = "QtdMed1";
                public const string QtdMed2 = "QtdMed2";
                public const string QtdMed3 = "QtdMed3";
                public const string QtdMed4 = "QtdMed4";
                public const string QtdMed5 = "QtdMed5";
                public const string QtdMed6 = "QtdMed6";
            }

            /// <summary>
            /// Parser
            /// </summary>
            /// Definição das markerTags do Xml Response.
            private static class XmlTag
            {
                /// <summary>
                /// Sku is the element Parse dispatches on. UnL entries are rec elements, the same
                /// name as AgrRec.
                /// </summary>
                public const string Root = "root";
                public const string Sku = "SKU";
                public const string UnL = "UnL";
                public const string Agr = "Agr";
                public const string Dsc = "Dsc";
                public const string Dsc1 = "Dsc1";
                public const string Img = "Img";
                public const string AgrRec = "rec";
                public const string UnLRec = "rec";
            }

        }
        #endregion

        #region Stock de artigos
        /// <summary>
        /// Classe que define o xml para pedir o stock dos artigos ao servidor.
        /// </summary>
        public class XmlReQuestStock : XmlRequestBase
        {
            /// <summary>
            /// The same filter fields as XmlReQuest, without Description, after and
            /// WarehouseOffline, and with the same defaults and meanings.
            /// </summary>
            string m_SkuBeg = "";
            string m_SkuEnd = "";
            uint m_Warehouse = 1;
            bool m_SkuMain;
            int m_Marcas = (-1);
            bool m_MarcasInclude;
            ushort m_MaxRec = 5000;
            /// <summary>
            /// Always takes explicit bounds; empty strings leave them out. The XML is built at
            /// once.
            /// </summary>
            public XmlReQuestStock(string skubeg, string skuend, uint warehouse, bool skumain)
            {
                m_SkuBeg = skubeg;
                m_SkuEnd = skuend;
                m_Warehouse = warehouse;
                m_SkuMain = skumain;
                SetXml();
            }

            /// <summary>
            /// Builds the stock request the same way as XmlReQuest.SetXml. It swaps out-of-order
            /// bounds in the fields and clears the buffer first. The fixed attributes are
            /// Warehouse, SkuMain and NrRecs in that order, for example Warehouse='1' SkuMain='T'
            /// NrRecs='5000'.
            /// </summary>
            public void SetXml()
            {
                if (!String.IsNullOrEmpty(m_SkuBeg) && !String.IsNullOrEmpty(m_SkuEnd) && m_SkuBeg.CompareTo(m_SkuEnd) > 0)
                {
                    string tmp = m_SkuBeg;
                    m_SkuBeg = m_SkuEnd;
                    m_SkuEnd = tmp;
                }
                m_Xml.Remove(0, m_Xml.Length);
                m_Xml.Append(Declaration);
                m_Xml.AppendFormat("<{0} ", RootTag);
                if (!String.IsNullOrEmpty(m_SkuBeg))
                {
                    m_Xml.AppendFormat("SkuBeg='{0}' ", XmlEsc(m_SkuBeg));
                }
                if (!String.IsNullOrEmpty(m_SkuEnd))
                {
                    m_Xml.AppendFormat("SkuEnd='{0}' ", XmlEsc(m_SkuEnd));
                }
                m_Xml.AppendFormat("Warehouse='{0}' SkuMain='{1}' NrRecs='{2}' ", m_Warehouse, m_SkuMain ? "T" : "F",m_MaxRec);
                // Marcas at its default of -1, or lower, omits the flag filter. Otherwise
                // MarcasInclude chooses between IncludeFlag and ExcludeFlag.
                if (m_Marcas > (-1))
                {
                    m_Xml.AppendFormat("{0}='{1}' ", m_MarcasInclude ? "IncludeFlag" : "ExcludeFlag", m_Marcas);
                }

                // Next is read only when SetXml runs, so a later change to Next needs another
                // SetXml call or setter.
                if (Next > 0)
                {
                    m_Xml.AppendFormat("Next='{0}' ", Next);
                }
                m_Xml.Append("/>");
            }

            #region properties

            /// <summary>
            /// As in XmlReQuest, each setter rebuilds the whole XML, and the bound getters can
            /// return swapped values.
            /// </summary>
            public string SkuBeg
            {
                get { return m_SkuBeg; }
                set
                {
                    m_SkuBeg = value;
                    SetXml();
                }
            }
            public string SkuEnd
            {
                get { return m_SkuEnd; }
                set
                {
                    m_SkuEnd = value;
                    SetXml();
                }
            }
            public uint Warehouse
            {
                get { return m_Warehouse; }
                set
                {
                    m_Warehouse = value;
                    SetXml();
                }
            }
            public bool SkuMain
            {
                get { return m_SkuMain; }
                set
                {
                    m_SkuMain = value;
                    SetXml();
                }
            }
            public bool MarcasInclude
            {
                get { return m_MarcasInclude; }
                set
                {
                    m_MarcasInclude = value;
                    SetXml();
                }
            }
            public int Marcas
            {
                get { return m_Marcas; }
                set
                {
                    m_Marcas = value;
                    SetXml();
                }
            }

            public ushort MaxRec
            {
                get { return m_MaxRec; }
                set
                {
                    m_MaxRec = value;
                    SetXml();
                }
            }
            #endregion
        }

        /// <summary>
        /// Reads a stock reply, which only changes QtdOffline on articles already stored.
        /// </summary>
        public class XmlResponseStock : XmlResponseBase
        {
            public XmlResponseStock(BD_Base db)
                : base(db)
            {
            }

            /// <summary>
            /// Calls Init and then dispatches on m_ExecMode exactly as the article reply does.
            /// CheckResponse and unknown modes fail a Trace.Assert and return -1.
            /// </summary>
            public override int TransferData(Stream strm, int cntlen)
            {
                Init();
                switch (m_ExecMode)
                {
                    case ExecMode.Write2DB: return Write2DataBase(strm, cntlen);
                    case ExecMode.Write2File: return Write2File(strm, cntlen);
                    case ExecMode.CheckResponse:
                    default:
                        Trace.Assert(false, "[TransferData] Modo de execução inválido.");
                        return -1;
                }
            }

            /// <summary>
            /// Applies the same root checks and the same rc-before-err precedence as the article
            /// reply; only the text for an empty reply differs. freeClsBvars in finally closes the
            /// reader on every path.
            /// </summary>
            private int Write2DataBase(Stream strm, Int32 cntlen)
            {
                Length = cntlen;

                m_XmlReader = System.Xml.XmlReader.Create(strm, SetXmlReaderSettings());

                Action freeClsBvars = delegate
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
                    do
                    {
                        if (!m_XmlReader.Read())
                            break;
                    } while (m_XmlReader.Name != RootTag);
                    // Imediato se o primeiro resultado não for xml.
                    if (m_XmlReader.Name != RootTag)
                    {
                        ErrMsg = "Raiz de documento inexistente.";
                        return -1;
                    }

                    if (m_XmlReader.IsEmptyElement
                        && String.IsNullOrEmpty(m_XmlReader.GetAttribute("rc"))
                        && String.IsNullOrEmpty(m_XmlReader.GetAttribute("err")))
                    {
                        // resposta sem artigos
                        ResponseCode = RespCode.Empty;
                        ResponseDescription = "Não existem artigos para actualizar.";
                        return 0;
                    }

                    if (m_XmlReader.HasAttributes)
                    {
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
                            ErrMsg = ResponseDescription = m_XmlReader.ReadOuterXml();
                            return -1;
                        }
                    }

                    // Copied into locals for the by-ref call and written back before res is
                    // checked.
                    string strRes = "";
                    int Next = this.Next;
                    int TransfNumber = this.TransfNumber;
                    int TransfNOfM = this.TransfNOfM;

                    int res = Parse(m_XmlReader, DB, ref strRes, cntlen, HndPbar, ref Next, ref TransfNumber, ref TransfNOfM, CancelEvt);

                    this.Next = Next;
                    this.TransfNumber = TransfNumber;
                    this.TransfNOfM = TransfNOfM;
                    if (res != 0)
                    {
                        ErrMsg = strRes;
                        return -1;
                    }
                    ResponseCode = RespCode.OK;
                    ResponseDescription = "OK";
                    return 0;
                }
                catch (Exception ex)
                {
                    ErrMsg = ex.Message;
                    return -1;
                }
                finally
                {
                    freeClsBvars();
                }
            }

            /// <summary>
            /// Follows the same walk as XmlResponse.Parse, but with a single DocArt, and each SKU
            /// subtree goes to the stock ExecSku.
            /// </summary>
            public static int Parse(XmlReader m_Reader, BD_Base db, ref string errmsg, int cntlen, Action<int, string> HndPbar, ref int Next, ref int TransfNumber, ref int TransfNOfM, CancelEventArgs cancelEvt)
            {

                DocArt dArt = new DocArt(db);
                dArt.Load(DocBase.TIndex.TBLArt_PK_AI_Art);

                Int64 NumRecs = 0;
                int nrecs = 0;
                int retval = (-1);
                Action freeClsBvars = delegate
                {
                    HndPbar(100, null);

                    if (dArt != null && !dArt.IsDisposed)
                    {
                        dArt.Dispose();
                        dArt = null;
                    }
               
                };

                try
                {
                    string attrRecs = m_Reader.GetAttribute(NrRecs);
                    string attrNext = m_Reader.GetAttribute("Next");
                    string attrTotal = m_Reader.GetAttribute("Total");
                    if (!String.IsNullOrEmpty(attrNext))
                    {
                        Next = Convert.ToInt32(attrNext);
                    }
                    else Next = 0;
                    if (!String.IsNullOrEmpty(attrRecs))
                    {
                        NumRecs = Convert.ToInt64(attrRecs);
                        if (!String.IsNullOrEmpty(attrTotal))
                        {
                            int nTotal = Convert.ToInt32(attrTotal);
                            if (nTotal > NumRecs)
                            {
                                // Uses the same rounding as the article parser, here through
                                // Math.Ceiling. Total 7001 and NrRecs 3500 give about 2.0003,
                                // which is raised to 3.
                                TransfNumber = (Convert.ToInt32(Math.Ceiling(nTotal / (Double)NumRecs)));
                            }
                        }

                        Int64 iTots = NumRecs * TransfNumber;
                        HndPbar(0, "~" + iTots.ToString() + " QtdStock.Transf " + TransfNOfM + "/" + TransfNumber);

                    }

                    do
                    {
                        // Cancellation returns 0 and leaves the updates already written in place.
                        if (cancelEvt.Cancel) return 0;

                        if (m_Reader.NodeType == XmlNodeType.Element)
                        {
                            switch (m_Reader.Name)
                            {
                                case "SKULIST":
                                    attrRecs = m_Reader.GetAttribute(NrRecs);
                                    if (String.IsNullOrEmpty(attrRecs))
                                        continue;
                                    NumRecs = Convert.ToInt64(attrRecs);
                                    HndPbar(0, NumRecs.ToString() + " QtdStock");
                                    break;

                                case XmlTag.Sku:
                                    {
                                        if (NumRecs != 0)
                                        {
                                            HndPbar((int)(++nrecs * 100 / NumRecs), null);
                                        }
                                        XmlReader reader = m_Reader.ReadSubtree();
                                        // ExecSku here returns 0 on every path, so this branch is
                                        // left only through exceptions, which the catch below
                                        // handles.
                                        retval = ExecSku(reader, dArt, ref errmsg);
                                        if (retval != 0)
                                        {
                                            freeClsBvars();
                                            return -1;
                                        }
                                        reader.Close();
                                        reader = null;
                                    }
                                    break;

                            }
                        }
                    } while (m_Reader.Read());
                    return 0;
                }

                catch (Exception ex)
                {
                    // Unlike the article parser, the message carries only the exception text, with
                    // no article id.
                    errmsg = ex.Message;
                    return -1;
                }
                finally
                {
                    freeClsBvars();
                }
            }

            /// <summary>
            /// Reads ID and QtdOffline from the SKU element and writes QtdOffline onto the stored
            /// article. A SKU with no ID, or ID 0, or whose article is not in TBLArt is skipped
            /// without error. A missing QtdOffline attribute writes 0, and child elements are not
            /// read.
            /// </summary>
            private static int ExecSku(XmlReader reader, DocArt dart, ref string err)
            {
                Int64 ai_art = 0;
                decimal QtdOffline = 0;
                TBLArt.Record artRec = null;

                reader.Read();

                if (reader.HasAttributes)
                {
                    while (reader.MoveToNextAttribute())
                    {
                        switch (reader.Name)
                        {
                            case XmlAttr.ID:
                                ai_art = reader.ReadContentAsInt();
                                break;
                            case XmlAttr.QtdOffline:
                                QtdOffline = reader.ReadContentAsDecimal();
                                break;
                        }
                    }
                }

                if (ai_art == 0)
                {
                    return 0;
                }
                
                // Get locates the row that the following Update writes back.
                artRec = dart.Get(ai_art);

                if (artRec == null)
                {
                    return 0;
                }
                // Only QtdOffline is changed; every other column of the stored row is left as it
                // was.
                artRec.QtdOffline = QtdOffline;
                artRec = dart.Update();

                return 0;

            }

            /// <summary>
            /// Classe que define os tipos de dados do Xml Response.
            /// </summary>
            private static class XmlAttr
            {
                /// <summary>
                /// ExecSku matches only ID and QtdOffline.
                /// </summary>
                public const string ID = "ID";
                public const string Code = "code";
                public const string QtdOffline = "QtdOffline";
            }

            /// <summary>
            /// Parser
            /// </summary>
            /// Definição das markerTags do Xml Response.
            private static class XmlTag
            {
                public const string Root = "root";
                public const string Sku = "SKU";
            }

        }
        #endregion
    }
}
