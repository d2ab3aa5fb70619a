/*
 * Exchanges article data with a server as XML. Request renders query attributes (SKU range,
 * warehouse, flags, an after value and a paging marker) as a single self-closing root element and
 * rebuilds the string on every property change. Response reads the reply: Write2DataBase finds the
 * root and turns rc/err attributes or an empty root into a status; otherwise it hands the reader
 * to Parse. Parse walks SKU, UnL and Agr elements in document order inside one database
 * transaction. Each SKU is inserted, updated or deleted through CArtigo, and the UnL and Agr
 * elements that follow are attached to the AI_Art of the SKU read last.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.IO;

using System.Data.SqlClient;

using RALTAREL.DB;
using RALTAREL.Docum;
using RALTAREL.Table;
using RALTAREL.Util;

namespace RALTAREL.Xml
{
    public class XmlArt
    {
        public XmlArt(){}

        public class Request : XmlRequest
        {
            #region Private Fields
            /// <summary>
            /// Empty SKU bounds are left out of the generated XML rather than sent as empty
            /// attributes.
            /// </summary>
            private string m_SkuBeg = string.Empty;
            private string m_SkuEnd = string.Empty;
            private UInt32 m_Warehouse = 1;

            // ******************************** FLAGS **********************
            private UInt16 m_Description = 0;
            private UInt16 m_Price = 0;
            private UInt64 m_After = 20000101;
            /// <summary>
            /// Rendered as 'T' or 'F' in the SkuMain attribute.
            /// </summary>
            private bool m_SkuMain = false;

            #endregion Private Fields

            #region Constructors

            /// <summary>
            /// Covers the whole range: with empty bounds, SetXml omits SkuBeg and SkuEnd.
            /// </summary>
            public Request(UInt32 warehouse, UInt16 description, UInt16 price, UInt64 after, bool skumain)
                : this(string.Empty, string.Empty, warehouse, description, price, after,skumain)
            {}

            public Request(string skubeg, string skuend, UInt32 warehouse, UInt16 description, UInt16 price, UInt64 after,bool skumain)
            {

                m_SkuBeg        = skubeg;
                m_SkuEnd        = skuend;
                m_Warehouse     = warehouse;
                m_Description   = description;
                m_Price         = price;
                m_After         = after;
                m_SkuMain       = skumain;
                // The XML is built at once, so the request is usable without setting any property.
                SetXml();
            }
            #endregion Constructors

            #region Implementation

            /// <summary>
            /// Clears and refills m_Xml from the current fields. For example, warehouse 1,
            /// description 0, price 0, after 20000101, SkuMain false and no bounds give the root
            /// tag with Warehouse='1' Description='0' Price='0' after='20000101' SkuMain='F' and a
            /// closing "/&gt;". Next is added only when positive, so a first request carries no
            /// paging marker. Values go in as-is between single quotes.
            /// </summary>
            public void SetXml()
            {
                m_Xml.Remove(0, m_Xml.Length);
                m_Xml.Append(Declaration);
                m_Xml.AppendFormat("<{0} ", RootTag);
                if (!string.IsNullOrEmpty(m_SkuBeg)) m_Xml.AppendFormat("SkuBeg='{0}' ", m_SkuBeg);
                if (!string.IsNullOrEmpty(m_SkuEnd)) m_Xml.AppendFormat("SkuEnd='{0}' ", m_SkuEnd);
                m_Xml.AppendFormat("Warehouse='{0}' Description='{1}' Price='{2}' after='{3}' SkuMain='{4}' ", m_Warehouse, m_Description, m_Price, m_After, (m_SkuMain?"T":"F"));
                if (Next > 0)	m_Xml.AppendFormat("Next='{0}' ", Next);
                m_Xml.Append( "/>");
            }
            #endregion Implementation

            #region Properties

            public string SkuBeg
            {
                get { return m_SkuBeg; }
                // Each setter re-runs SetXml, so m_Xml always reflects the latest field values.
                set { m_SkuBeg = value; SetXml(); }
            }

            public string SkuEnd
            {
                get { return m_SkuEnd; }
                set { m_SkuEnd = value; SetXml(); }
            }

            public UInt32 Warehouse
            {
                get { return m_Warehouse; }
                set { m_Warehouse = value; SetXml(); }
            }

            public UInt16 Description
            {
                get { return m_Description; }
                set { m_Description = value; SetXml(); }
            }

            public UInt16 Price
            {
                get { return m_Price; }
                set { m_Price = value; SetXml(); }
            }

            public UInt64 After
            {
                get { return m_After; }
                set { m_After = value; SetXml(); }
            }
            public bool SkuMain
            {
                get { return m_SkuMain; }
                set { m_SkuMain = value; SetXml(); }
            }

            #endregion Properties
        }

        public class Response : XmlResponse
        {
            /// <summary>
            /// Attribute names as the server reply spells them. Several share a spelling (ID, code,
            /// qty) because each is matched only inside the switch for its own element.
            /// </summary>
            private static class XmlAttr
            {
                // First Level
                public const string ID = "ID";
                public const string Code = "code";
                public const string QtdA = "Alt";
                public const string Flag = "Ctr";
                public const string Descri = "Dsc";
                public const string Prc = "Prc";
                public const string TxIva = "IVA";
                public const string Qtd = "qty";
                public const string TpArt = "TpArt";
                public const string CDULan = "CDULan";
                public const string CDUAgr = "CDUAgr";

                // Agr Nodes
                public const string AgrID = "ID";
                public const string AgrNrSerie = "sn";
                public const string AgrLote = "lot";
                public const string AgrDtVal = "Valid";
                public const string AgrQtd = "qty";

                // Unl Nodes
                public const string UnLCode = "code";
                public const string UnLQtd = "qty";

                public const string ToDelete = "toDel";

            }

            private static class XmlTag
            {
                public const string Root = "root";
                public const string Sku = "SKU";
                public const string UnL = "UnL";
                public const string Agr = "Agr";

                public const string Descri = "Dsc";

                // Level 1
                public const string AgrRec = "rec";
                public const string UnLRec = "rec";

            }

            //--------------------------------------------------------------------------------------
            public Response(IDatabase db) : base(db) { } 

            //--------------------------------------------------------------------------------------
            public override string GetLastStatusMessage()
            {
                // Only for NO_ART_TO_UPDATE is the base message extended. The stored last sync
                // value is parsed with the yyyyMMdd format and shown with the yyyy_MM_dd one.
                string msg = base.GetLastStatusMessage();
                if (m_status == (int)XmlStatus.NO_ART_TO_UPDATE)
                {
                    msg += " Última sincronização: " + DateTime.ParseExact(PDARegistry.ArtSyncLastDate.ToString(), DateExtention.FmtToString(Date.Format.Fmt.yyyyMMdd), Date.Format.FormatProvider).ToString(DateExtention.FmtToString(Date.Format.Fmt.yyyy_MM_dd));
                }
                return msg;
            }
            //--------------------------------------------------------------------------------------
            protected override int Write2DataBase(Stream strm, int cntlen)
            {
                // The status is reset for each response, so an earlier failure does not carry into
                // this one.
                m_status = 0;
                Length = cntlen;
                m_XmlReader = XmlReader.Create(strm, SetXmlReaderSettings());

                try
                {
                    // Skips the declaration and any other nodes until the first element named
                    // RootTag.
                    while (m_XmlReader.Read())
                    {
                        if (m_XmlReader.NodeType == XmlNodeType.Element && m_XmlReader.Name == RootTag)
                            break;
                    }

                    // A missing root only sets NO_ROOT; the checks below still run on whatever
                    // node the reader stopped at.
                    if (m_XmlReader.Name != RootTag)
                        m_status = (int)XmlStatus.NO_ROOT;

                    // An "rc" or "err" attribute on the root marks a server-side error; the root's whole
                    // outer XML becomes the status message.
                    if (m_XmlReader.HasAttributes)
                    {
                        string prestrans = m_XmlReader.GetAttribute("rc");
                        string ret = m_XmlReader.GetAttribute("err");
                        if (!string.IsNullOrEmpty(prestrans) || !string.IsNullOrEmpty(ret) )
                        {
                            m_status = (int)XmlStatus.EXCEPTION;
                            m_statusMessage = m_XmlReader.ReadOuterXml();
                            return m_status;
                        }
                    }

                    // A self-closing root without rc or err means the server had nothing to send.
                    // NO_ART_TO_UPDATE makes GetLastStatusMessage append the last sync date.
                    if (m_XmlReader.IsEmptyElement)
                        return m_status = (int)XmlStatus.NO_ART_TO_UPDATE;

                    // The reader is still on the root, where Parse reads the paging attributes
                    // before it descends.
                    return Parse(m_XmlReader);
                }
                catch (Exception e)
                {
                    m_status = (int)XmlStatus.EXCEPTION;
                    m_statusMessage = e.Message;
                    return m_status;
                }
                finally
                {
                    // Close runs on every path, including after Parse returns and after the server
                    // error branch.
                    Close();
                }
            }
            //--------------------------------------------------------------------------------------
            public int Parse(XmlReader reader)
            {
                // nrRecs is this transfer's record count and sets the progress step. While it is 0
                // or less, SKU elements are skipped.
                long nrRecs = 0;
                int i = 0;
                char[] delimit = { ';' };
                double fmult = 0;
                XmlReader SkuNode = null, UnLNode = null, AgrNode = null;

                // For a non-empty count, fmult becomes the percent per record. For example, 200
                // records give 0.5, so the 100th SKU shows 50. A count of 0 divides by 1 instead.
                // The label shows an estimated total of count times TransfNumber.
                Action<string> setNrRecs = (nr) =>
                {
                    if (!string.IsNullOrEmpty(nr))
                    {
                        nrRecs = long.Parse(nr);
                        fmult = (double)100 / (nrRecs == 0 ? 1 : nrRecs);
                        long nrtotrecs = nrRecs * this.TransfNumber;
                        SetProgBarValue(0, new string[] { "~" + nrtotrecs.ToString() + " artigos."
                            + "Transf " + TransfNOfM + "/" + this.TransfNumber});
                    }
                };

                try
                {
                    Action<string> setter = setNrRecs;
                    string attrNrRecs = "", next = "", totrcs="";
                    attrNrRecs    = reader.GetAttribute(XmlAttrNrRecs);
                    next          = reader.GetAttribute("Next");
                    totrcs        = reader.GetAttribute("Total");
              
                    // The paging marker from the reply is kept, and a missing one resets it to 0.
                    if (!string.IsNullOrEmpty(next)) Next = Convert.ToInt32(next); 
                    else Next = 0;

                    if (!string.IsNullOrEmpty(attrNrRecs))
                    {
                        nrRecs = Convert.ToInt64(attrNrRecs);
                        if (!string.IsNullOrEmpty(totrcs))
                        {
                            int totrecs = Convert.ToInt32(totrcs);
                            if (totrecs > nrRecs)
                            {
                                // The number of transfers needed for all records, rounded up:
                                // Total 2500 with 1000 per transfer gives 3. It is only recomputed
                                // when Total exceeds the count.
                                TransfNumber = (int)Math.Ceiling(totrecs / (double)nrRecs);
                            }
                        }
                    }

                    setter(attrNrRecs);
                    // All inserts, updates and deletes below share one transaction. The finally
                    // block ends it on every exit, including early returns on a negative status
                    // and caught exceptions.
                    m_db.BeginTransaction();

                    using (CArtigo Artigos = new CArtigo( m_db ))
                    {
                        // One CArtigo record is reused for every SKU, and ExecSku resets it first.
                        // ExecUnL and ExecAgr read its AI_Art, so they bind to the SKU read last.
                        Artigos.Record = Artigos.CreateRecord();
                        while (reader.Read())
                        {
                            if (reader.NodeType != XmlNodeType.Element)     continue;
                            
                            switch (reader.Name)
                            {
                                case "SKULIST":
                                    // A SKULIST element can supply or replace the record count,
                                    // which also resets the progress step.
                                    setter(reader.GetAttribute(XmlAttrNrRecs)); 
                                    break;

                                case "SKU":
                                    // This continue skips to the next element of the while loop.
                                    if (nrRecs <= 0)    continue;
                                    
                                    SetProgBarValue((int)(++i * fmult), null);
                                    // ReadSubtree keeps ExecSku inside this element. Closing it
                                    // leaves the outer reader at the element's end, so its
                                    // children are not revisited by this loop.
                                    SkuNode = reader.ReadSubtree();
                                    m_status = ExecSku(SkuNode, Artigos);
                                    SkuNode.Close();
                                    // A negative status stops the walk early, and the transaction
                                    // is still ended in finally.
                                    if (m_status < 0) return m_status;
                                    break; 
                           
                                case "UnL": 
                                    UnLNode = reader.ReadSubtree();
                                    m_status = ExecUnL(UnLNode, Artigos);
                                    UnLNode.Close();
                                    if (m_status < 0) return m_status;
                                    break; 
                                
                                case "Agr":
                                    AgrNode = reader.ReadSubtree();
                                    m_status = ExecAgr(AgrNode, Artigos);
                                    AgrNode.Close();
                                    if (m_status < 0) return m_status;
                                    break;
                                
                                default: 
                                    break;
                            }; 
                        }            
                    }
                }
                catch (Exception e)
                {
                    m_status = (int)XmlStatus.EXCEPTION;
                    m_statusMessage = e.Message;
                    Close();
                }
                finally
                {
                    if (UnLNode != null)	UnLNode.Close();
                    if (AgrNode != null) AgrNode.Close();
                    if (SkuNode != null) SkuNode.Close();
                    m_db.EndTransaction(true);
                }
                return m_status;
            }
            //--------------------------------------------------------------------------------------
            private int ExecSku(XmlReader SkuNode, CArtigo Artigos)
            {
                // Set when the toDel attribute equals "S" in any letter case.
                bool del = false;

                Artigos.RecordLocal.Reset();    //NOTA: //É necessario arrancar o registo do artigo antes de começar a recolher os atributos

                // The subtree reader starts before its element. This Read places it on the SKU
                // element so its attributes can be enumerated.
                SkuNode.Read();     
                if (SkuNode.HasAttributes)
                 {
                
                        while (SkuNode.MoveToNextAttribute())
                        {
                            switch (SkuNode.Name)
                           {
                                // Atributos
                                case XmlAttr.ID:
                                    Artigos.RecordLocal.AI_Art = SkuNode.ReadContentAsLong();
                                    break;

                                case XmlAttr.TxIva:
                                    Artigos.RecordLocal.TxIVA = (short)SkuNode.ReadContentAsInt();
                                    break;

                                case XmlAttr.Code:
                                    Artigos.RecordLocal.CodArt = SkuNode.ReadContentAsString();
                                    break;

                                case XmlAttr.Flag:
                                    Artigos.RecordLocal.Flags = (short)SkuNode.ReadContentAsInt();
                                    break;

                                case XmlAttr.QtdA:
                                    Artigos.RecordLocal.QtdA = SkuNode.ReadContentAsDouble();
                                    // A nonzero Alt quantity also sets the QtdA control flag; zero
                                    // leaves the flag as Reset left it.
                                    if (Artigos.RecordLocal.QtdA == 0)
                                        break;
                                    Artigos.RecordLocal.SetCtrlQtdA(true);
                                    break;

                                case XmlAttr.Prc:
                                    Artigos.RecordLocal.Preco = SkuNode.ReadContentAsDouble();
                                    break;

                                case XmlAttr.TpArt:
                                    Artigos.RecordLocal.TpArt = (short)SkuNode.ReadContentAsInt();
                                    break;

                                case XmlAttr.ToDelete:
                                    del = SkuNode.ReadContentAsString().Equals("S", StringComparison.InvariantCultureIgnoreCase);
                                    break;

                                case XmlAttr.CDULan:
                                    // Convert.ToByte throws OverflowException outside 0 to 255.
                                    // Parse's catch turns that into an EXCEPTION status.
                                    Artigos.RecordLocal.TabCpAdicArt = Convert.ToByte(SkuNode.ReadContentAsInt());
                                    break;

                                case XmlAttr.CDUAgr:
                                    Artigos.RecordLocal.TabCpAdicAgr = Convert.ToByte(SkuNode.ReadContentAsInt());
                                    break;

							    default: break;
                            }
                        }

                        // After the attributes, only the first Dsc child is read as the
                        // description, and the loop stops there. This search runs only when the
                        // SKU element has attributes.
                        while (SkuNode.Read())
                        {
                            if (SkuNode.NodeType == XmlNodeType.Element )   
                            {
                                if (SkuNode.Name == XmlTag.Descri)
                                {
                                    Artigos.RecordLocal.Design = SkuNode.ReadString();
                                    break;
                                }
                            }
                        } //while
                    }

				    if (del)
				    {
					    // Deletion runs only for an article already in the database. The result of
					    // Delete is not checked, so a failed delete leaves the status as it was.
					    if(Artigos.GetRec(Artigos.RecordLocal.AI_Art) != null)
						    if (!Artigos.Delete(0))	{ }
				    }
				    else
				    {
					    // Nunca sobreescreve a quantidade do artigo.
					    ArtRec existente = Artigos.GetRec(Artigos.RecordLocal.AI_Art);
					    // The stored quantity is carried onto the incoming record, so a sync
					    // updates every column except Qtd.
					    if (existente != null)
						    Artigos.RecordLocal.Qtd = existente.Qtd;
        					
					    // Insert is tried first, and on failure the row is updated instead. Only
					    // when both fail does this SKU end the parse with EXCEPTION.
					    if (!Artigos.Insert())
						    if (!Artigos.Update())
						    {
							    m_status = (int)XmlStatus.EXCEPTION;
							    m_statusMessage = Artigos.GetLastStatusMessage();
							    return m_status;
						    }
				    }

                return m_status;
            }
            //--------------------------------------------------------------------------------------
            private int ExecUnL(XmlReader UnLNode, CArtigo Artigo)
            {
                // Logistic units are stored only for an article now in the database. Otherwise the
                // whole UnL element is skipped and the current status returned.
                if (Artigo.GetRec(Artigo.RecordLocal.AI_Art) == null)
                    return m_status;
                else
                {
                    using (CUniLogistica UniLog = new CUniLogistica(m_db))
                    {
                        while (UnLNode.Read())
                        {
                            if (UnLNode.NodeType == XmlNodeType.Element)
                            {
                                switch (UnLNode.Name)
                                {
                                    case XmlTag.UnLRec:
                                        // Each rec element starts a fresh record bound to the
                                        // current article, so values do not carry from one rec to
                                        // the next.
                                        UniLog.Record = UniLog.CreateRecord();
                                        UniLog.RecordLocal.AI_Art = Artigo.RecordLocal.AI_Art;

                                        if (UnLNode.HasAttributes)
                                        {
                                            while (UnLNode.MoveToNextAttribute())
                                            {
                                                switch (UnLNode.Name)
                                                {
                                                    // Atributos
                                                    case XmlAttr.UnLCode:
                                                        UniLog.RecordLocal.CodUnL = UnLNode.ReadContentAsString();
                                                        break;

                                                    case XmlAttr.UnLQtd:
                                                        UniLog.RecordLocal.QtdL = UnLNode.ReadContentAsDouble();
                                                        break;
                                                }
                                            }

                                             // A rec is inserted only when it has attributes. A
                                             // failed insert sets EXCEPTION but the loop goes on
                                             // with later recs, and Parse stops afterwards if the
                                             // returned status is negative.
                                             if (!UniLog.Insert())
                                            {
                                                m_status = (int)XmlStatus.EXCEPTION;
                                                m_statusMessage = UniLog.GetLastStatusMessage();
                                            }
                                        }
                                        break;
                                }
                            }    
                        }
                    }
                }
                return m_status;
            }
            //--------------------------------------------------------------------------------------
            private int ExecAgr(XmlReader AgrNode, CArtigo Artigo)
            {
                // As in ExecUnL, aggregation entries for an article not in the database are
                // skipped with the current status.
                if (Artigo.GetRec(Artigo.RecordLocal.AI_Art) == null) return m_status;

                using (CArtigoAgr agregacao = new CArtigoAgr(m_db))
                {
                    while (AgrNode.Read())
                    {
                        if (AgrNode.NodeType == XmlNodeType.Element)
                        {
                            switch (AgrNode.Name)
                            {
                                case XmlTag.AgrRec:
                                    // Each rec gets a new record tied to the current article
                                    // before its attributes are read.
                                    agregacao.Record = agregacao.CreateRecord();
                                    agregacao.RecordLocal.AI_Art = Artigo.RecordLocal.AI_Art;

                                    if (AgrNode.HasAttributes)
                                    {
                                        while (AgrNode.MoveToNextAttribute())
                                        {
                                            switch (AgrNode.Name)
                                            {
                                                // Atributos
                                                case XmlAttr.AgrID:
                                                    agregacao.RecordLocal.AI_Agr = AgrNode.ReadContentAsLong();
                                                    break;

                                                case XmlAttr.AgrNrSerie:
                                                    agregacao.RecordLocal.NrSerie = AgrNode.ReadContentAsString();
                                                    break;

                                                case XmlAttr.AgrLote:
                                                    agregacao.RecordLocal.Lote = AgrNode.ReadContentAsString();
                                                    break;

                                                case XmlAttr.AgrDtVal:
                                                    agregacao.RecordLocal.DtVal = AgrNode.ReadContentAsLong();
                                                    break;
                                            }
                                        }

                                        // As in ExecUnL, a failed insert records the message and
                                        // the remaining recs are still tried.
                                        if (!agregacao.Insert())
                                        {
                                            m_status = (int)XmlStatus.EXCEPTION;
                                            m_statusMessage = agregacao.GetLastStatusMessage();
                                        }
                                    }
                                    break;

                                default:
                                    break;
                            };
                        }    
                    }
                }
                return m_status;
            }
        }
    }
}
