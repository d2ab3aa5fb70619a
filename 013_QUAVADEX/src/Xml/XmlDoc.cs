/*
 * Converts local documents to outgoing XML and stores documents received as XML. Request keeps a
 * one-element query that is rebuilt whenever an option changes. BuildDoc and BuildDocRegulForcada
 * stream a document, its lines and related records through the inherited m_XmlWriter into m_Xml
 * and report the result in m_status. Response reads the reply, passes SKULIST and TERLIST subtrees
 * to the article and third-party parsers, and saves each DOC element in its own database
 * transaction. The builders create their writer in the constructor and write in Build, which
 * closes the writer before any declaration is inserted at the front of m_Xml.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml;
using System.Collections;
using System.IO;
using System.Data.SqlServerCe;

using RALTAREL.Xml;
using RALTAREL.BD;
using RALTAREL.Util;
using RALTAREL.BD.TBL;
using RALTAREL.BD.UTIL;
using RALTAREL.Docum;

namespace QUAVADEX.Xml
{
    /// <summary>
    /// Groups the request builder, the two document writers and the two response readers for
    /// document exchange; it holds no state of its own.
    /// </summary>
    public class XmlDoc
    {
        /// <summary>
        /// Builds a single self-closing root element that asks for documents by ID. SetXml runs
        /// after the constructor and after every setter, so m_Xml always matches the current field
        /// values.
        /// </summary>
        public class Request : XmlRequest
        {
            /// <summary>
            /// Starts true. The LanPendente setter also stores true whatever value it is given, so
            /// every generated request carries LanP='T'.
            /// </summary>
            private bool m_LanPendente = true;
            /// <summary>
            /// Written into the DocID attribute joined with ';'. SetXml and CheckDocID both read
            /// its Length, so a null array throws NullReferenceException.
            /// </summary>
            private String[] m_DocID = null;
            /// <summary>
            /// Warehouse, description, price and SkuMain are written only when m_SkuList is true;
            /// the short constructor sets them to 1, 0, 0 and false.
            /// </summary>
            private UInt32 m_Warehouse = 1;
            private ushort m_Description = 0;
            private ushort m_Price = 0;
            private bool m_SkuMain = false;

            /// <summary>
            /// m_SkuList adds the article-list attributes and m_TerList adds TerList='T'; both are
            /// false unless set.
            /// </summary>
            private bool m_SkuList = false;
            private bool m_TerList = false;

            /// <summary>
            /// Every field is stored before SetXml runs, because SetXml reads all of them. docsID
            /// is a params array, so callers can pass IDs one by one or as one array.
            /// </summary>
            public Request(bool skulist, bool terlist, UInt32 warehouse, ushort description, ushort price, bool skumain, params String[] docsID)
                : base()
            {
                this.m_TerList = terlist;
                this.m_SkuList = skulist;
                this.m_SkuMain = skumain;
                this.m_Warehouse = warehouse;
                this.m_Description = description;
                this.m_Price = price;
                this.m_DocID = docsID;

                SetXml();
            }

            /// <summary>
            /// Asks only for the documents: no article or third-party list, warehouse 1,
            /// description and price 0, SkuMain false.
            /// </summary>
            public Request(params String[] docsID)
                : this(false, false, 1, 0,0, false, docsID)
            {
            }

            /// <summary>
            /// Clears the buffer first, so repeated calls never append a second element. With IDs
            /// {"E952/100351","E901/20035"} and the short constructor, the output is the
            /// declaration followed by &lt;RootTag DocID='E952/100351;E901/20035' LanP='T'/&gt;.
            /// IDs are appended as given, inside single quotes.
            /// </summary>
            private void SetXml()
            {
                m_Xml.Remove(0, m_Xml.Length);
                m_Xml.Append(Declaration);
                m_Xml.AppendFormat("<{0} DocID='",RootTag);
                // Puts ';' before every ID except the first. One ID gets no separator, and an
                // empty array gives DocID=''.
                for (int cnt = 0; cnt < m_DocID.Length; cnt++)
                {
                    if (cnt != 0)
                        m_Xml.Append(";");
                    m_Xml.Append(m_DocID[cnt]);
                
                }

                m_Xml.Append("'");
                if (m_LanPendente)
                    m_Xml.AppendFormat(" LanP='T'");
               
                if (m_TerList)
                    m_Xml.AppendFormat(" TerList='T'");

                // SkuMain is written as 'T' or 'F', and the other three values as plain numbers.
                // For example, warehouse 3, description 1, price 2 and SkuMain true give
                // SkuList='T' Warehouse='3' Description='1' Price='2' SkuMain='T'.
                if (m_SkuList)
                    m_Xml.AppendFormat(" SkuList='{0}' Warehouse='{1}' Description='{2}' Price='{3}' SkuMain='{4}'", "T",m_Warehouse,m_Description,m_Price,m_SkuMain?"T":"F");

                // Closes the root as an empty element, so the whole request lives in attributes.
                m_Xml.Append("/>");
            }

            /// <summary>
            /// Each setter below rebuilds m_Xml at once, so a caller can change options after
            /// construction and read the updated request without another call.
            /// </summary>
            public uint Warehouse
            {
                get { return m_Warehouse; }
                set { m_Warehouse = value; SetXml(); }
            }

            public ushort Description
            {
                get { return m_Description; }
                set { m_Description = value; SetXml(); }
            }

            public ushort Price
            {
                get { return m_Price; }
                set { m_Price = value; SetXml(); }
            }

            public bool SkuMain
            {
                get { return m_SkuMain; }
                set { m_SkuMain = value; SetXml(); }
            }

            public bool SkuList
            {
                get { return m_SkuList; }
                set { m_SkuList = value; SetXml(); }
            }

            public bool TerList
            {
                get { return m_TerList; }
                set { m_TerList = value; SetXml(); }
            }

            /// <summary>
            /// Assigning a new array rebuilds the request. Changing items inside the array returned
            /// by the getter does not, because SetXml runs only from the setter.
            /// </summary>
            public String[] DocID
            {
                get { return m_DocID; }
                set { m_DocID = value; SetXml(); }
            }

            /// <summary>
            /// The setter replaces the incoming value with true before storing it, so this property
            /// cannot remove LanP; it still triggers a rebuild.
            /// </summary>
            public bool LanPendente
            {
                get { return m_LanPendente; }
                set { value = true; m_LanPendente = value; SetXml(); }

            }

            /// <summary>
            /// Checks the ID list before the request is sent. An empty list sets XML_FORMAT, and a
            /// list with no valid piece sets XML_FORMAT_DOC. Each entry is split on ':' into pieces
            /// and each piece on '/' into a series and a number. A piece is valid when the series
            /// has four characters, the first of them a letter, and both the last three series
            /// characters and the number parse as Int64.
            /// </summary>
            public bool CheckDocID()
            {
                bool acepted = false;
                if (m_DocID.Length == 0)
                {
                    m_status = XML_FORMAT;
                    return acepted;
                }
                // acepted is set by the first valid piece and never cleared, so one passing piece
                // makes the result true. The break stops the scan when the entries already checked
                // gave nothing valid. With {"X1/2", "E952/100351"}, the first entry fails because
                // "X1" is not four characters, the loop stops at cnt 1, and the method returns
                // false.
                for (int cnt = 0; cnt < m_DocID.Length; cnt++)
                {
                    if (cnt != 0 && !acepted)
                        break;
                    String docid = m_DocID[cnt];
                    String[] ds = docid.Split(':');
                    foreach (String nr in ds)
                    {
                        String[] d = nr.Split('/');
                        // Pieces that do not split into exactly two parts are skipped without
                        // error, for example "E952" or "E952/1/2".
                        if (d.Length != 2)
                            continue;

                        if (d[0].Length != 4)
                            continue;

                        // For "E952/100351", tp is 'E', and both "952" and "100351" parse, so the
                        // piece is accepted.
                        char tp = d[0][0];
                        if (!Char.IsLetter(tp))
                            continue;

                        try
                        {
                            // The parsed numbers are not kept; parsing only rejects non-numeric
                            // parts. A FormatException or OverflowException moves on to the next
                            // piece.
                            Int64 nrdoc = Int64.Parse(d[0].Substring(1));
                            Int64 nrseries = Int64.Parse(d[1]);
                            acepted = true;
                        }
                        catch
                        {
                            continue;
                        }
                    }
                }
                // Reached with acepted false only when no piece passed, which gives the
                // format-error status that GetErrorPT explains.
                if (!acepted)
                    m_status = XML_FORMAT_DOC;

                return acepted;
            }

            #region XmlBase Members

            /// <summary>
            /// Returns the texts for the two codes set by CheckDocID: an empty list, and a
            /// malformed ID with a sample of the expected form. Any other code falls back to the
            /// base messages.
            /// </summary>
            protected override String GetErrorPT(int code)
            {            
                switch (code)
                {

                    case XML_FORMAT:
                        return "Não existe documentos na lista.";
                    case XML_FORMAT_DOC:
                        return "Formato inválido.Exemplo válido:\" E952/100351;E901/20035:E901/20040\"";
                    default:
                        return base.GetErrorPT(code);
                }
            }
            #endregion

        }

        /// <summary>
        /// Writes a short XML naming one document by series and number, with one rec element per
        /// line that carries a total forced regularization, giving the line number and reason code.
        /// </summary>
        public class BuildDocRegulForcada : XmlRequest
        {
            private CDocumento m_doc = null;
            private CTipoDoc m_serieDoc = null;
            private CLancamento m_lan = null;
            private int m_CountLan = 0;

            /// <summary>
            /// Creates the writer over m_Xml and caches the series, line and line-count handles
            /// from the document, so Build and CreateLan read them without going back to doc.
            /// </summary>
            public BuildDocRegulForcada(DBObj db, CDocumento doc)
                : base(db)
            {
                this.m_doc = doc;
                m_XmlWriter = XmlWriter.Create(m_Xml, SetXmlWriterSettings());
                m_serieDoc = doc.GetHndCTipoDoc();
                m_lan = m_doc.GetHndCLancamento();
                m_CountLan = doc.CountLancamentos();

            }

            /// <summary>
            /// Element name for each listed line, used by CreateLan. The root element name comes
            /// from the inherited RootTag.
            /// </summary>
            private static class XmlTag
            {
                public const string Root= "root";
                public const string Rec = "rec";

            }

            /// <summary>
            /// docID holds 'series/number', id holds the line number, and force holds the
            /// regularization reason code.
            /// </summary>
            private static class XmlAttr
            {
                public const string DocID = "docID";
                public const string NrLan = "id";
                public const string MotRegF = "force";
            }


            /// <summary>
            /// Writes &lt;RootTag docID='TpDocEx/NrDoc'&gt; around the rec elements, closes the
            /// writer, and only then inserts the declaration at position 0 of m_Xml, so it comes
            /// before the root. For series E901 and document 40 the attribute is docID='E901/40'.
            /// This method does not change m_status; it returns the value as CreateLan and the
            /// inherited members leave it.
            /// </summary>
            public int Build()
            {
                m_XmlWriter.WriteStartElement(RootTag);
                m_XmlWriter.WriteAttributeString(XmlAttr.DocID, String.Format("{0}/{1}", m_serieDoc.Record.TpDocEx, m_doc.RecFchCabDoc.NrDoc));
                CreateLan();
                m_XmlWriter.WriteEndElement();
                Close();
                m_Xml.Insert(0, Declaration);

                return m_status;
            }

            /// <summary>
            /// The progress bar moves from 0 to 100 in steps of 100 divided by the line count. With
            /// 4 lines fmult is 25 and the bar shows 25, 50, 75, 100. A count of 0 is treated as 1
            /// so the division never fails. A document without lines returns before any progress
            /// call.
            /// </summary>
            private void CreateLan()
            {
                int cntPbar = 0;
                double fmult = 100D / ((m_CountLan == 0) ? 1 : m_CountLan);

                if (!m_lan.First())
                    return;

                SetProgBarValue(0, "A processar os lançamentos...");
                // First() is called again to position on the first line. Every line moves the bar,
                // whether it is written or not.
                bool next = m_lan.First();
                while (next)
                {
                    SetProgBarValue((int)((++cntPbar) * fmult));
                    // Only lines with the total forced regularization flag produce a rec; other
                    // lines leave nothing in the XML.
                    if (m_lan.Record.HasRegForcadaTotal())
                    {
                        m_XmlWriter.WriteStartElement(XmlTag.Rec);
                        m_XmlWriter.WriteAttributeString(XmlAttr.NrLan, m_lan.Record.NrLan.ToString());
                        m_XmlWriter.WriteAttributeString(XmlAttr.MotRegF, m_lan.Record.MotRegF.ToString());
                        m_XmlWriter.WriteEndElement();
                    }
                    next = m_lan.Next();
                }
                SetProgBarValue(100, "A processar os lançamentos...");
            }

        }

        /// <summary>
        /// Writes one local document in one of two shapes chosen by its series. The first is a
        /// picking list of SKU elements. The second is a full document with optional new-article
        /// definitions and customer data, a header, the lines, references to source lines, and a
        /// signature image. ListDocComRegForcadaTotal records source documents already expanded
        /// while the lines are written.
        /// </summary>
        public class BuildDoc : XmlRequest
        {
            private CDocumento m_doc = null;
            private CTipoDoc m_serieDoc = null;
            private CLancamento m_lan = null;
            private CTerceiro m_terc = null;
            /// <summary>
            /// Record sets opened on the primary keys of the document and line tables. CreateLan
            /// uses them to find the source line, and then the source document, of a transferred
            /// line. Build disposes m_docTrasnfDe in its finally block.
            /// </summary>
            private DocFchRecSet m_docTrasnfDe = null;
            private LanRecSet m_lanTrasnfDe = null;
            private int m_CountLan = 0; // numero de linhas para ser NrLan/NecLan

            /// <summary>
            /// Names for the picking shape, where line data goes into attributes of SKU and Agr
            /// elements rather than into child elements.
            /// </summary>
            private static class XMLPicking
            {
                public const string Doc_TagName = "Picking";

                public const string Doc_Attr_TpDoc = "Doc";
                public const string Doc_Attr_Obs = "obs";
                public const string Doc_Attr_TpCod = "SkuMain";

                public const string Lct_TagName = "SKU";
                public const string Lct_Attr_AIArt = "ID";
                public const string Lct_Attr_CodArt = "code";
                public const string Lct_Attr_Qtd = "Qty";
                public const string Lct_Attr_QtdAlt = "Alt";
                public const string Lct_Attr_Obs = "obs";

                public const string Agr_TagName = "Agr";
                public const string Agr_Attr_Lt = "lot";
                public const string Agr_Attr_NS = "sn";
                public const string Agr_Attr_DV = "Valid";
                public const string Agr_Attr_Qtd = "Qtd";
                public const string Agr_Attr_QtdAlt = "Alt";

            }

            /// <summary>
            /// Element names for the full-document shape. Most are dotted field names written as
            /// child elements with text content.
            /// </summary>
            public static class XmlTag
            {

                public const string RootM = "message";
                public const string RootD = "document";

                public const string Hdr_Header = "docheader";
                public const string Hdr_Serie = "Doc.Serie";
                public const string Hdr_Pedido = "Doc.Pedido";

                public const string Hdr_DtDoc = "Data.Docum";
                public const string Hdr_DtLimit = "Data.Limit";
                public const string Hdr_NrTerc = "Ter.Terceiro";
                public const string Hdr_TerFilial = "Ter.Filial";
                public const string Hdr_Arm = "Doc.NrArm";
                public const string Hdr_NrDoc = "Doc.Numero";
                public const string Hdr_TotBruto = "Tot.Bruto";
                public const string Hdr_TotDoc = "Tot.Doc";
                public const string Hdr_CPag = "CPag.Cod";
                public const string Hdr_MExp = "MExp.Cod";
                public const string Hdr_MPag = "Doc.TabMPag";
                public const string Hdr_Dsc = "Dsc";
                public const string Hdr_Obs = "Doc.Obs";
                public const string Hdr_Flag = "Flag.Doc";
                public const string Hdr_FilialTerc = " Ter.Filial";
                public const string Hdr_Assin = "Ass.AssDigit";
                public const string Hdr_DtAss = "Ass.DataAss";
                public const string Hdr_HrAss = "Ass.HoraAss";

                public const string Hdr_SignImg = "docimage";
                public const string Hdr_Img = "img";

                public const string Hdr_CDU = "CDU.{0:00}";

                public const string Hdr_CliIsencIVA = "Doc.DLIVA";
                public const string Hdr_ForIsencIVA = "Doc.TxtIVA";

                public const string Lan_Items = "docitems";
                public const string Lan_Rec = "rec";
                public const string Lan_Agr = "details";
                public const string Lan_CodArt = "Cod.Codigo";
                public const string Lan_CodOpc = "Cod.Opcional";
                public const string Lan_TxIVA = "IVA.Taxa";
                public const string Lan_Qtd = "Qtd.Real";
                public const string Lan_QtdBonus = "Qtd.Bonus";
                public const string Lan_QtdA = "Qtd.Altern";
                public const string Lan_UniB = "Val.UnBru";
                public const string Lan_DscLinha = "Desc.Lin0";
                public const string Lan_DscDoc = "Desc.Doc0";
                public const string Lan_Obs = "Div.Obs";
                public const string Lan_Arm = "Div.NrArm";
                public const string Lan_QtdReg = "Qtd.Regul";
                public const string Lan_MotReg = "Div.MotivoReg";
                public const string Lan_OnAcc = "onAcc";

                public const string Agr_ID_Agr = "IdAgr";
                public const string Agr_Lote = "Agregac";
                public const string Agr_NrSerie = "Individ";
                public const string Agr_DtVal = "DtValid";
                public const string Agr_Agr = "agr";
                public const string Agr_Qtd = "Quant";
                public const string Agr_QtdBonus = "QtdBonus";
                public const string Agr_QtdA = "QtdAltern";
                public const string Agr_TpMov = "TipoMov";

                public const string Ter_customer = "customer";
                public const string Ter_address = "address";
                public const string Ter_NrIdFisc = "Ter.NrIdFisc";
                public const string Ter_Nome = "Ter.Nome";
                public const string Ter_Morada = "Ter.Morada";
                public const string Ter_Localid = "Ter.Localid";
                public const string Ter_CPPais = "Ter.CPPais";
                public const string Ter_Telef = "Ter.Telef";
                public const string Ter_Fax = "Ter.Fax";
                public const string Ter_Telem = "Ter.TlmBip";
                public const string Ter_EMail = "Ter.EMail";
                public const string Ter_delivery = "delivery";

                public const string Art_Sku = "SKU";
                public const string Art_MainRec = "MainRec";
                public const string Art_CodArt = "Cod.Codigo";
                public const string Art_Design0 = "Nome.0";
                public const string Art_Prc0 = "Prc.Preco.0";
                public const string Art_IvaTx0 = "IVA.Taxa";
                public const string Art_CtrlNrSerie = "Flag.NrSerie";
                public const string Art_CtrlLote = "Flag.CtrlLt";
                public const string Art_CtrlDtVal = "Flag.DtValid";

            }

            /// <summary>
            /// Attributes of the document element and of onAcc entries. Build writes retID, status
            /// and trans with the literal value 's'.
            /// </summary>
            private static class XmlAttr
            {
                public const string Docum_DocID = "docID";
                public const string Docum_EntityID = "entityID";
                public const string Docum_RetID = "retID";
                public const string Docum_Status = "status";
                public const string Docum_Trans = "trans";

                public const string OnAcc_recID = "recID";
                public const string OnAcc_Qtd = "qtd";
                public const string OnAcc_QtdBonus = "bonus";
                public const string OnAcc_QtdAlt = "alt";
                public const string OnAcc_MotRegF = "force";
            }

            /// <summary>
            /// AIs of source documents whose total-forced-regularization lines have already been
            /// written as onAcc entries; each key equals its value. It stops those entries from
            /// being written again when several lines of this document come from the same source
            /// document.
            /// </summary>
            public Dictionary<long, long> ListDocComRegForcadaTotal
            {
                get;
                private set;
            }

            /// <summary>
            /// The writer is created before anything else so that Build can write at once. The two
            /// record sets are opened on m_db after base(db) has run.
            /// </summary>
            public BuildDoc(DBObj db, CDocumento doc)
                : base(db)
            {
                m_XmlWriter = XmlWriter.Create(m_Xml, SetXmlWriterSettings());
                m_doc = doc;
                m_serieDoc = doc.GetHndCTipoDoc();
                m_lan = m_doc.GetHndCLancamento();
                m_terc = m_doc.GetHndCTerceiro();
                m_CountLan = doc.CountLancamentos();
                m_docTrasnfDe = new DocFchRecSet(m_db, "PK_TBL_DocFch");
                m_lanTrasnfDe = new LanRecSet(m_db, "PK_TBL_DocLan");
                this.ListDocComRegForcadaTotal = new Dictionary<long, long>();
            }

            public int Build()
            {

                try
                {
                    /* *************************************************
                     * *************************************************
                     * CRIA PICKING
                     * *************************************************
                     * *************************************************
                     **/
                    if (!m_serieDoc.Record.PickWithRegEnc())
                    {
                        RootTag = XmlTag.RootD;
                        m_XmlWriter.WriteStartElement(RootTag);
                        m_XmlWriter.WriteStartElement(XMLPicking.Doc_TagName);
                        m_XmlWriter.WriteAttributeString(XMLPicking.Doc_Attr_TpDoc, m_serieDoc.Record.TpDocEx);

                        if (!string.IsNullOrEmpty(m_doc.Record.Obs))
                            m_XmlWriter.WriteAttributeString(XMLPicking.Doc_Attr_Obs, m_doc.Record.Obs);

                        // The SkuMain flag follows the PDARegistry.ArtSyncCodePrincipal() setting,
                        // not the document itself.
                        if (PDARegistry.ArtSyncCodePrincipal())
                            m_XmlWriter.WriteAttributeString(XMLPicking.Doc_Attr_TpCod, "T");

                        CreateLan();
                        m_XmlWriter.WriteEndElement();
                        m_XmlWriter.WriteEndElement();

                        Close();
                        return m_status;
                    }

                    /* *************************************************
                     * *************************************************
                     * CRIA DOC REG.
                     * *************************************************
                     * *************************************************/
                    bool hasLanWithNegativeAI = m_doc.HasLanWithNegativeAI();
                    // When some line uses an article with a negative AI, the document is wrapped
                    // in a message element whose first children are the SKU definitions from
                    // CreateSKU. Those definitions then come before the document that refers to
                    // them.
                    if (hasLanWithNegativeAI)
                    {
                        m_XmlWriter.WriteStartElement(XmlTag.RootM);
                        m_XmlWriter.WriteAttributeString(XmlAttr.Docum_RetID, "s");
                        m_XmlWriter.WriteAttributeString(XmlAttr.Docum_Status, "s");
                        m_XmlWriter.WriteAttributeString(XmlAttr.Docum_Trans, "s");
                        CreateSKU();
                    }
                    m_XmlWriter.WriteStartElement(XmlTag.RootD);
                    m_XmlWriter.WriteAttributeString(XmlAttr.Docum_DocID, m_serieDoc.Record.TpDocEx);
                    // Incoming documents use the supplier number and all others the customer
                    // number, with negatives written as 0. An incoming document with NrFor 120 and
                    // NrFil 2 gives "F:120.2"; an outgoing one with NrCli -5 and NrFil 0 gives
                    // "C:0.0".
                    long nrter = (m_serieDoc.Record.IsDocEntrada()) ? m_terc.Record.NrFor : m_terc.Record.NrCli;
                    if (nrter < 0)
                        nrter = 0;
                    string entityID = string.Format("{0}.{1}", nrter, m_terc.Record.NrFil);
                    string strID = (m_serieDoc.Record.IsDocEntrada()) ? "F:" + entityID : "C:" + entityID;
                    m_XmlWriter.WriteAttributeString(XmlAttr.Docum_EntityID, strID);
                    m_XmlWriter.WriteAttributeString(XmlAttr.Docum_RetID, "s");
                    m_XmlWriter.WriteAttributeString(XmlAttr.Docum_Status, "s");
                    m_XmlWriter.WriteAttributeString(XmlAttr.Docum_Trans, "s");
                    // A third party with a negative AI gets a customer block with its address data
                    // inside the document element.
                    if (m_terc.Record.AI_Terc < 0)
                        CreateTerc();
                    // The order of these calls sets the element order inside the document: header,
                    // then lines, then signature image.
                    CreateHeader();
                    CreateLan();
                    CreateSignImage();
                    m_XmlWriter.WriteEndElement();
                    // Closes the message element only when it was opened above, so start and end
                    // tags stay balanced.
                    if (hasLanWithNegativeAI)
                        m_XmlWriter.WriteEndElement();

                    Close();
                    // The declaration is inserted after Close, so it goes before the message or
                    // document element.
                    m_Xml.Insert(0, Declaration);
                }
                finally
                {
                    // Runs on both return paths and when an exception is thrown. After it,
                    // m_docTrasnfDe is null.
                    if ( m_docTrasnfDe != null && !m_docTrasnfDe.IsDisposed)
                    {
                        m_docTrasnfDe.Dispose();
                        this.m_docTrasnfDe = null;
                    }
                }

                return m_status;
            }

            /// <summary>
            /// Embeds the hand-signature bytes as Base64 text in &lt;docimage&gt;&lt;img
            /// type='BMP'&gt;. A document with no image writes nothing.
            /// </summary>
            private void CreateSignImage()
            {
                if (m_doc.Record.HandSignImage != null)
                {
                    m_XmlWriter.WriteStartElement(XmlTag.Hdr_SignImg);
                    m_XmlWriter.WriteStartElement(XmlTag.Hdr_Img);
                    m_XmlWriter.WriteAttributeString("type", "BMP");
                    m_XmlWriter.WriteString(Convert.ToBase64String(m_doc.Record.HandSignImage));
                    m_XmlWriter.WriteEndElement();
                    m_XmlWriter.WriteEndElement();
                }
            }

            /// <summary>
            /// Writes &lt;customer&gt;&lt;address&gt;. The tax number is always written through
            /// ToString; every other contact field is written only when it has text. The postal
            /// code goes into the Ter.CPPais element.
            /// </summary>
            private void CreateTerc()
            {
                m_XmlWriter.WriteStartElement(XmlTag.Ter_customer);
                m_XmlWriter.WriteStartElement(XmlTag.Ter_address);
                m_XmlWriter.WriteStartElement(XmlTag.Ter_NrIdFisc);
                m_XmlWriter.WriteString(m_terc.Record.NIF.ToString());
                m_XmlWriter.WriteEndElement();
                if (!string.IsNullOrEmpty(m_terc.Record.Nome))
                {
                    m_XmlWriter.WriteStartElement(XmlTag.Ter_Nome);
                    m_XmlWriter.WriteString(m_terc.Record.Nome);
                    m_XmlWriter.WriteEndElement();
                }
                if (!string.IsNullOrEmpty(m_terc.Record.Morada))
                {
                    m_XmlWriter.WriteStartElement(XmlTag.Ter_Morada);
                    m_XmlWriter.WriteString(m_terc.Record.Morada);
                    m_XmlWriter.WriteEndElement();
                }
                if (!string.IsNullOrEmpty(m_terc.Record.Localid))
                {
                    m_XmlWriter.WriteStartElement(XmlTag.Ter_Localid);
                    m_XmlWriter.WriteString(m_terc.Record.Localid);
                    m_XmlWriter.WriteEndElement();
                }
                if (!string.IsNullOrEmpty(m_terc.Record.CPostal))
                {
                    m_XmlWriter.WriteStartElement(XmlTag.Ter_CPPais);
                    m_XmlWriter.WriteString(m_terc.Record.CPostal);
                    m_XmlWriter.WriteEndElement();
                }
                if (!string.IsNullOrEmpty(m_terc.Record.Telef))
                {
                    m_XmlWriter.WriteStartElement(XmlTag.Ter_Telef);
                    m_XmlWriter.WriteString(m_terc.Record.Telef);
                    m_XmlWriter.WriteEndElement();
                }
                if (!string.IsNullOrEmpty(m_terc.Record.Telem))
                {
                    m_XmlWriter.WriteStartElement(XmlTag.Ter_Telem);
                    m_XmlWriter.WriteString(m_terc.Record.Telem);
                    m_XmlWriter.WriteEndElement();
                }
                if (!string.IsNullOrEmpty(m_terc.Record.Email))
                {
                    m_XmlWriter.WriteStartElement(XmlTag.Ter_EMail);
                    m_XmlWriter.WriteString(m_terc.Record.Email);
                    m_XmlWriter.WriteEndElement();
                }

                m_XmlWriter.WriteEndElement();
                m_XmlWriter.WriteEndElement();
            }

            /// <summary>
            /// Writes each article with a negative AI that this document's lines use, once, as
            /// SKU/MainRec. The query joins the article table with the line table on the article AI
            /// for this document's AI_Doc. An article on several lines returns several rows, so the
            /// Hashtable skips repeats.
            /// </summary>
            private void CreateSKU()
            {

                Hashtable listSkus = new Hashtable();
                string m_sql = string.Format("SELECT A.* FROM {0} A JOIN {1} L ON A.{2}=L.{3} AND L.{4}={5} AND A.{2}<0;",
                    TBDef.Art.TBName, TBDef.DocLan.TBName, TBDef.Art.AI, TBDef.Art.AI, TBDef.Lan.AIDoc, m_doc.Record.AI_Doc,TBDef.Lan.Qtd);
                using (SqlCeResultSet rs = m_db.ExecResultSet(m_sql, ResultSetOptions.None))
                {
                    while (rs.Read())
                    {
                        // Columns are read by position from A.*, so this code depends on the
                        // article table's column order: 0 AI, 1 code, 2 name, 3 flag word, 4
                        // price, 7 VAT rate.
                        long AI_Art = rs.GetInt64(0);
                        if (!listSkus.ContainsKey(AI_Art))
                        {
                            listSkus.Add(AI_Art, AI_Art);
                            m_XmlWriter.WriteStartElement(XmlTag.Art_Sku);
                            m_XmlWriter.WriteStartElement(XmlTag.Art_MainRec);
                            m_XmlWriter.WriteStartElement(XmlTag.Art_CodArt);
                            m_XmlWriter.WriteString(rs.GetString(1));
                            m_XmlWriter.WriteEndElement();
                            string design0 = rs.GetString(2);
                            if (!string.IsNullOrEmpty(design0))
                            {
                                m_XmlWriter.WriteStartElement(XmlTag.Art_Design0);
                                m_XmlWriter.WriteString(design0);
                                m_XmlWriter.WriteEndElement();
                            }
                            double prc0 = rs.GetDouble(4);
                            m_XmlWriter.WriteStartElement(XmlTag.Art_Prc0);
                            // The price is always written with two decimals through Numbers.nfi;
                            // 12.5 becomes "12.50".
                            m_XmlWriter.WriteString(prc0.ToString("0.00", Numbers.nfi));
                            m_XmlWriter.WriteEndElement();
                            // A VAT rate of 0 is left out.
                            int ivatx = rs.GetInt16(7);
                            if (ivatx != 0)
                            {
                                m_XmlWriter.WriteStartElement(XmlTag.Art_IvaTx0);
                                m_XmlWriter.WriteString(ivatx.ToString());
                                m_XmlWriter.WriteEndElement();
                            }

                            // Bits 0, 1 and 2 of the flag word each write a "1" into Flag.NrSerie,
                            // Flag.CtrlLt and Flag.DtValid respectively. Flag 5 sets bits 0 and 2,
                            // so it writes Flag.NrSerie and Flag.DtValid.
                            ushort flag = (ushort)rs.GetInt16(3);
                            if (BitManipulation.GetBit(flag, 0))
                            {
                                m_XmlWriter.WriteStartElement(XmlTag.Art_CtrlNrSerie);
                                m_XmlWriter.WriteString("1");
                                m_XmlWriter.WriteEndElement();
                            }
                            if (BitManipulation.GetBit(flag, 1))
                            {
                                m_XmlWriter.WriteStartElement(XmlTag.Art_CtrlLote);
                                m_XmlWriter.WriteString("1");
                                m_XmlWriter.WriteEndElement();
                            }
                            if (BitManipulation.GetBit(flag, 2))
                            {
                                m_XmlWriter.WriteStartElement(XmlTag.Art_CtrlDtVal);
                                m_XmlWriter.WriteString("1");
                                m_XmlWriter.WriteEndElement();
                            }

                            m_XmlWriter.WriteEndElement();  // mainrec.
                            m_XmlWriter.WriteEndElement();  // sku.
                        }
                    }
                }
            }

            /// <summary>
            /// Writes the docheader children in a fixed order: series, document and limit dates,
            /// VAT exemption text, third-party number and branch, payment and shipping codes,
            /// number, optional totals, warehouse and optional signature data. Dates are written
            /// with the default ToString of the stored values.
            /// </summary>
            private void CreateHeader()
            {
                m_XmlWriter.WriteStartElement(XmlTag.Hdr_Header);
                m_XmlWriter.WriteStartElement(XmlTag.Hdr_Serie);
                m_XmlWriter.WriteString(m_serieDoc.Record.TpDocEx);
                m_XmlWriter.WriteEndElement();
                m_XmlWriter.WriteStartElement(XmlTag.Hdr_DtDoc);
                m_XmlWriter.WriteString(m_doc.Record.DtDocum.ToString());
                m_XmlWriter.WriteEndElement();
                m_XmlWriter.WriteStartElement(XmlTag.Hdr_DtLimit);
                m_XmlWriter.WriteString(m_doc.Record.DtLimite.ToString());
                m_XmlWriter.WriteEndElement();

                // For incoming documents Doc.TxtIVA is written when FornIsentoDeIVA() is false.
                // For outgoing documents Doc.DLIVA is written when ClienteIsentoDeIVA() is false.
                // A document that is neither writes no exemption element.
                if (m_serieDoc.Record.IsDocEntrada())
                {
                    if (!m_terc.Record.FornIsentoDeIVA())
                    {
                        m_XmlWriter.WriteStartElement(XmlTag.Hdr_ForIsencIVA);
                        m_XmlWriter.WriteString(m_terc.Record.ForIsencIVA);
                        m_XmlWriter.WriteEndElement();
                    }

                }
                else if (m_serieDoc.Record.IsDocSaida() && !m_terc.Record.ClienteIsentoDeIVA())
                {
                    m_XmlWriter.WriteStartElement(XmlTag.Hdr_CliIsencIVA);
                    m_XmlWriter.WriteString(m_terc.Record.CliIsencIVA);
                    m_XmlWriter.WriteEndElement();
                }

                m_XmlWriter.WriteStartElement(XmlTag.Hdr_NrTerc);
                // Uses the same rule as entityID in Build: supplier number for incoming documents,
                // customer number otherwise, and 0 for a negative value.
                long nrter = (m_serieDoc.Record.IsDocEntrada()) ? m_terc.Record.NrFor : m_terc.Record.NrCli;
                if (nrter < 0)
                    nrter = 0;
                m_XmlWriter.WriteString(nrter.ToString());
                m_XmlWriter.WriteEndElement();
                // Branch 0 is left out, so the element appears only for a real branch number.
                if (m_terc.Record.NrFil != 0)
                {
                    m_XmlWriter.WriteStartElement(XmlTag.Hdr_TerFilial);
                    m_XmlWriter.WriteString(m_terc.Record.NrFil.ToString());
                    m_XmlWriter.WriteEndElement();
                }
               
                m_XmlWriter.WriteStartElement(XmlTag.Hdr_CPag);
                m_XmlWriter.WriteString(m_doc.Record.CPag.ToString());
                m_XmlWriter.WriteEndElement();
                m_XmlWriter.WriteStartElement(XmlTag.Hdr_MExp);
                m_XmlWriter.WriteString(m_doc.Record.MExp.ToString());
                m_XmlWriter.WriteEndElement();
                m_XmlWriter.WriteStartElement(XmlTag.Hdr_NrDoc);
                m_XmlWriter.WriteString(m_doc.Record.NrDoc.ToString());
                m_XmlWriter.WriteEndElement();
                // The totals are omitted when the series' NotSendPriceToBelsaVia() is true. Unit
                // prices below follow the same rule.
                if (!m_serieDoc.Record.NotSendPriceToBelsaVia())
                {
                    m_XmlWriter.WriteStartElement(XmlTag.Hdr_TotBruto);
                    m_XmlWriter.WriteString(m_doc.Record.TotBruto.ToString("0.00", Numbers.nfi));
                    m_XmlWriter.WriteEndElement();
                    m_XmlWriter.WriteStartElement(XmlTag.Hdr_TotDoc);
                    m_XmlWriter.WriteString(m_doc.Record.TotDoc.ToString("0.00", Numbers.nfi));
                    m_XmlWriter.WriteEndElement();
                }

                m_XmlWriter.WriteStartElement(XmlTag.Hdr_Arm);
                // The warehouse comes from PDARegistry.ArtSyncArmazem, not from the document
                // record.
                m_XmlWriter.WriteString(PDARegistry.ArtSyncArmazem.ToString());
                m_XmlWriter.WriteEndElement();
                if (m_doc.Record.HasDigitalSignature())
                {
                    m_XmlWriter.WriteStartElement(XmlTag.Hdr_Assin);
                    m_XmlWriter.WriteString(m_doc.Record.DigSign);
                    m_XmlWriter.WriteEndElement();
                    m_XmlWriter.WriteStartElement(XmlTag.Hdr_DtAss);
                    m_XmlWriter.WriteString(m_doc.Record.SystemEntryDate.ToString());
                    m_XmlWriter.WriteEndElement();
                    m_XmlWriter.WriteStartElement(XmlTag.Hdr_HrAss);
                    // The time is zero-padded to six digits, so 93015 becomes "093015".
                    string hora = m_doc.Record.SystemEntryTime.ToString("000000");
                    m_XmlWriter.WriteString(hora);
                    m_XmlWriter.WriteEndElement();
                }

                m_XmlWriter.WriteEndElement();
            }

            /// <summary>
            /// Writes one element for each line with a non-zero quantity, in the shape Build chose.
            /// pickWithNoEnc holds PickWithRegEnc(). When it is false (the picking path), each line
            /// becomes a SKU element. When it is true (the full path), the lines go inside docitems
            /// as rec or onAcc elements.
            /// </summary>
            private void CreateLan()
            {                
                bool pickWithNoEnc = m_serieDoc.Record.PickWithRegEnc();
               
                int cntPbar = 0;
                // Same progress steps as the forced-regularization builder: 100 divided by the
                // line count, with 0 treated as 1.
                double fmult = 100D / ((m_CountLan == 0) ? 1 : m_CountLan);
                if (!m_lan.First())
                    return;

                SetProgBarValue(0, "A processar os lançamentos...");

                if (pickWithNoEnc)
                    m_XmlWriter.WriteStartElement(XmlTag.Lan_Items);

                for (bool next = m_lan.First(); next; next = m_lan.Next())
                {
                    SetProgBarValue((int)((++cntPbar) * fmult));

                    // Zero-quantity lines are skipped after their progress step, so the bar still
                    // reaches every position.
                    if (m_lan.Record.Qtd == 0)
                        continue;

                    if (!pickWithNoEnc)
                    {
                        // A line with AI_Art 57, Qtd 3 and no alternative quantity becomes <SKU
                        // ID='57' Qty='3.000'>. Alt and obs are added only when set.
                        m_XmlWriter.WriteStartElement(XMLPicking.Lct_TagName);
                        m_XmlWriter.WriteAttributeString(XMLPicking.Lct_Attr_AIArt, m_lan.Record.AI_Art.ToString());
                        m_XmlWriter.WriteAttributeString(XMLPicking.Lct_Attr_Qtd, m_lan.Record.Qtd.ToString("0.000", Numbers.nfi));
                        if (m_lan.Record.QtdA != 0)
                            m_XmlWriter.WriteAttributeString(XMLPicking.Lct_Attr_QtdAlt, m_lan.Record.QtdA.ToString());

                        if (!string.IsNullOrEmpty(m_lan.Record.Obs))
                            m_XmlWriter.WriteAttributeString(XMLPicking.Lct_Attr_Obs, m_lan.Record.Obs);

                        // Articles with a negative AI also carry their code, in upper case.
                        if (m_lan.Record.AI_Art < 0)
                            m_XmlWriter.WriteAttributeString(XMLPicking.Lct_Attr_CodArt, (m_lan.GetHndCArtigo()).Record.CodArt.ToUpper()); // Sinal Negativo

                        if ((m_lan.GetHndCArtigo()).Record.HasAgr())
                        {
                            // Reads the line's aggregate rows by AI_Lan. Column 1 is the aggregate
                            // AI, looked up through DocUtil, and column 2 is its quantity. Each
                            // row becomes an Agr element whose serial, lot and expiry attributes
                            // depend on the article's control flags; the quantity is written only
                            // under lot or expiry control.
                            using (SqlCeDataReader rsl = m_db.ExecReader(string.Format("SELECT * FROM {0} WHERE {1}={2}", TBDef.DocLanAgr.TBName, TBDef.LanAgr.AILan, m_lan.Record.AI_Lan)))
                            {
                                ArtRec art = (m_lan.GetHndCArtigo()).Record;
                                DocUtil docUt = new DocUtil();
                                while (rsl.Read())
                                {
                                    m_XmlWriter.WriteStartElement(XMLPicking.Agr_TagName);
                                    ArtAgrRec table = docUt.GetArtigoAgr(rsl.GetInt64(1), m_db);
                                    if (art.CtrlNrSerie())
                                        m_XmlWriter.WriteAttributeString(XMLPicking.Agr_Attr_NS, table.NrSerie.ToUpper());
                                    if (art.CtrlLotes())
                                        m_XmlWriter.WriteAttributeString(XMLPicking.Agr_Attr_Lt, table.Lote.ToUpper());
                                    if (art.CtrlDtVal())
                                        m_XmlWriter.WriteAttributeString(XMLPicking.Agr_Attr_DV, table.DtVal.ToString());
                                    if (art.CtrlLotes() || art.CtrlDtVal() )
                                        m_XmlWriter.WriteAttributeString(XMLPicking.Agr_Attr_Qtd, rsl.GetDecimal(2).ToString("0.000", Numbers.nfi));
                                    m_XmlWriter.WriteEndElement();

                                }
                            }
                        }
                        m_XmlWriter.WriteEndElement();
                        // Skips the full-document code below, which runs only when pickWithNoEnc
                        // is true.
                        continue;
                    }

                    if (!m_lan.Record.Pendente && m_lan.Record.HasTransfDe())
                    {
                        if (m_lanTrasnfDe.Get(m_lan.Record.TransfDe))
                        {
                            if (m_docTrasnfDe.Get(m_lanTrasnfDe.Record.AI_Doc))
                            {
                                m_XmlWriter.WriteStartElement(XmlTag.Lan_OnAcc);

                                m_XmlWriter.WriteAttributeString(XmlAttr.OnAcc_recID, string.Format("{0}/{1}-{2}", m_docTrasnfDe.Record.TpDocEx, m_docTrasnfDe.Record.NrDoc.ToString("000"), m_lanTrasnfDe.Record.NrLan.ToString("000")));
                                m_XmlWriter.WriteAttributeString(XmlAttr.OnAcc_Qtd, m_lan.Record.Qtd.ToString(Numbers.nfi));

                                // force is written only when the source line has a forced
                                // regularization.
                                if (m_lanTrasnfDe.Record.HasRegForcada())
                                    m_XmlWriter.WriteAttributeString(XmlAttr.OnAcc_MotRegF, m_lanTrasnfDe.Record.MotRegF.ToString());

                                // Details are read for the current line m_lan, not for the source
                                // line.
                                SetXMLTagDetails();
                                m_XmlWriter.WriteEndElement();
                                // After the first line from a given source document, that
                                // document's total-forced-regularization lines are already
                                // written, so they are not repeated.
                                if (ListDocComRegForcadaTotal.ContainsKey(m_docTrasnfDe.Record.AI_Doc))
                                    continue;
                                SortedList<long, LanRec> lanComRegForcadaTotal = m_docTrasnfDe.GetLancComRegForcadaToTal();

                                // Each source line with a total forced regularization is added as
                                // an onAcc with qtd '0' and its reason code. The source document
                                // is recorded only when this list is not empty, so a document
                                // without such lines is queried again on its next transferred
                                // line.
                                if (lanComRegForcadaTotal != null && lanComRegForcadaTotal.Count > 0)
                                {
                                    foreach (KeyValuePair<long, LanRec> kvp in lanComRegForcadaTotal)
                                    {
                                        m_XmlWriter.WriteStartElement(XmlTag.Lan_OnAcc);

                                        m_XmlWriter.WriteAttributeString(XmlAttr.OnAcc_recID, string.Format("{0}/{1}-{2}", m_docTrasnfDe.Record.TpDocEx, m_docTrasnfDe.Record.NrDoc.ToString("000"), kvp.Value.NrLan.ToString("000")));
                                        m_XmlWriter.WriteAttributeString(XmlAttr.OnAcc_Qtd, "0");
                                        m_XmlWriter.WriteAttributeString(XmlAttr.OnAcc_MotRegF, kvp.Value.MotRegF.ToString());
                                        SetXMLTagDetails();
                                        m_XmlWriter.WriteEndElement();
                                    }
                                    ListDocComRegForcadaTotal.Add(m_docTrasnfDe.Record.AI_Doc, m_docTrasnfDe.Record.AI_Doc);
                                }
                                // Transferred lines never reach the rec element below.
                                continue;
                            }
                        }
                        // Regularização inválida ou não existente
                        m_status = EXCEPTIONINT;
                        // When the source line or its document is not found, the status and
                        // message record the failure but the loop goes on and writes this line as
                        // an ordinary rec. Build returns this status at the end.
                        m_lastExceptionMessage = string.Format("Erro:Lançamento {0} com regularização de {1}.Linha de regularizada inexistente.", m_lan.Record.AI_Lan, m_lan.Record.TransfDe);

                    }
                    m_XmlWriter.WriteStartElement(XmlTag.Lan_Rec); 
                    // The element name depends on PDARegistry.ArtSyncCode, but the text is CodArt
                    // in both cases.
                    if (PDARegistry.ArtSyncCode == 0)
                        m_XmlWriter.WriteStartElement(XmlTag.Lan_CodArt);
                    else
                        m_XmlWriter.WriteStartElement(XmlTag.Lan_CodOpc);

                    m_XmlWriter.WriteString((m_lan.GetHndCArtigo()).Record.CodArt);
                    m_XmlWriter.WriteEndElement();
                    m_XmlWriter.WriteStartElement(XmlTag.Lan_Qtd);
                    // In this path quantities use Numbers.nfi without a fixed number of decimals,
                    // unlike the '0.000' format of the picking path.
                    m_XmlWriter.WriteString(m_lan.Record.Qtd.ToString(Numbers.nfi));
                    m_XmlWriter.WriteEndElement();
                    if (m_lan.Record.QtdBonus > 0)
                    {
                        m_XmlWriter.WriteStartElement(XmlTag.Lan_QtdBonus);
                        m_XmlWriter.WriteString(m_lan.Record.QtdBonus.ToString(Numbers.nfi));
                        m_XmlWriter.WriteEndElement();
                    }

                    // The alternative quantity is always written here, even when it is 0.
                    m_XmlWriter.WriteStartElement(XmlTag.Lan_QtdA);
                    m_XmlWriter.WriteString(m_lan.Record.QtdA.ToString());
                    m_XmlWriter.WriteEndElement();

                    if (!m_serieDoc.Record.NotSendPriceToBelsaVia())
                    {
                        m_XmlWriter.WriteStartElement(XmlTag.Lan_UniB);
                        m_XmlWriter.WriteString(m_lan.Record.UniB.ToString(Numbers.nfi));
                        m_XmlWriter.WriteEndElement();
                    }

                    // Only positive line discounts are written.
                    if (m_lan.Record.Descnt > 0)
                    {
                        m_XmlWriter.WriteStartElement(XmlTag.Lan_DscLinha);
                        m_XmlWriter.WriteString(m_lan.Record.Descnt.ToString());
                        m_XmlWriter.WriteEndElement();
                    }

                    short logcAdi = (m_lan.GetHndCArtigo()).Record.TabCpAdicArt;
                    if (!string.IsNullOrEmpty(m_lan.Record.Obs))
                    {
                        m_XmlWriter.WriteStartElement(XmlTag.Lan_Obs);
                        m_XmlWriter.WriteString(m_lan.Record.Obs);
                        m_XmlWriter.WriteEndElement();
                    }

                    SetXMLTagDetails();

                    m_XmlWriter.WriteEndElement();       // rec        
                }

                // Closes docitems, which was opened only on this path, so tags stay balanced.
                if (pickWithNoEnc)
                    m_XmlWriter.WriteEndElement();

                SetProgBarValue(100, "A processar os lançamentos...");

            }



            /// <summary>
            /// Writes the aggregate details (serial, lot, expiry, quantity) of the current line
            /// m_lan. Both rec and onAcc entries call it, so its output always describes the line
            /// being processed.
            /// </summary>
            private void SetXMLTagDetails()
            {
                // Documents whose type is a customer or supplier order get no details at all.
                if (RALTAREL.Docum.Docum.IsDocEncCli((uint)m_lan.HndDocumento.Record.TpDoc) || RALTAREL.Docum.Docum.IsDocEncForn((uint)m_lan.HndDocumento.Record.TpDoc))
                    return;

                // Same aggregate query as the picking path, but written as child elements under a
                // single details element.
                if ((m_lan.GetHndCArtigo()).Record.HasAgr())
                {
                    m_XmlWriter.WriteStartElement(XmlTag.Lan_Agr);
                    using (SqlCeDataReader rsl = m_db.ExecReader(string.Format("SELECT * FROM {0} WHERE {1}={2}", TBDef.DocLanAgr.TBName, TBDef.LanAgr.AILan, m_lan.Record.AI_Lan)))
                    {
                        ArtRec art = (m_lan.GetHndCArtigo()).Record;
                        DocUtil docUt = new DocUtil();
                        while (rsl.Read())
                        {
                            m_XmlWriter.WriteStartElement(XmlTag.Agr_Agr);
                            ArtAgrRec table = docUt.GetArtigoAgr(rsl.GetInt64(1), m_db);
                            if (art.CtrlNrSerie())
                            {
                                m_XmlWriter.WriteStartElement(XmlTag.Agr_NrSerie);
                                m_XmlWriter.WriteString(table.NrSerie.ToUpper());
                                m_XmlWriter.WriteEndElement();
                            }
                            if (art.CtrlLotes())
                            {
                                m_XmlWriter.WriteStartElement(XmlTag.Agr_Lote);
                                m_XmlWriter.WriteString(table.Lote.ToUpper());
                                m_XmlWriter.WriteEndElement();
                            }
                            if (art.CtrlDtVal())
                            {
                                m_XmlWriter.WriteStartElement(XmlTag.Agr_DtVal);
                                m_XmlWriter.WriteString(table.DtVal.ToString());
                                m_XmlWriter.WriteEndElement();
                            }
                            // Quantity is written only for lot or expiry control; a
                            // serial-number-only article gets no Quant element.
                            if (art.CtrlLotes() || art.CtrlDtVal() )
                            {
                                m_XmlWriter.WriteStartElement(XmlTag.Agr_Qtd);
                                m_XmlWriter.WriteString(rsl.GetDecimal(2).ToString("0.000", Numbers.nfi));
                                m_XmlWriter.WriteEndElement();
                            }
                            m_XmlWriter.WriteEndElement();

                        }
                    }

                    m_XmlWriter.WriteEndElement();
                }


            }

        }

        /// <summary>
        /// Response root setup. The enum value chosen in the constructor decides the expected root
        /// tag.
        /// </summary>
        public class CheckResponse : XmlResponse
        {
            public enum TipoResposta
            {
                DocSended,
                DocSendedForced

            }

            public CheckResponse() : this(TipoResposta.DocSended)
            {

            }

            /// <summary>
            /// Only DocSended sets RootTag to 'document'. DocSendedForced leaves the inherited
            /// RootTag unchanged.
            /// </summary>
            public CheckResponse(TipoResposta tp)
            {

                TipoResposta trs =tp;
                switch (trs )
                {
                    case TipoResposta.DocSended:
                        RootTag = "document";
                        break;
                }
            }
        }

        
        /// <summary>
        /// Reads a reply stream, checks its root for server errors, then imports article lists,
        /// third-party lists and documents into the local database.
        /// </summary>
        public class Response : XmlResponse
        {
            #region XmlTag Def.

            private static class XmlAttr
            {

                public const string DocID = "DocID";
                public const string Agr_ID = "ID";
                public const string Agr_Qtd = "qtd";
                public const string Agr_QtdBonus = "qtdbonus";
                public const string Agr_QtdAlt = "qtdalt";
                public const string Agr_NrSerie = "sn";
                public const string Agr_Lote = "lot";
                public const string Agr_DtVal = "dtVal";
            }

            private static class XmlTag
            {
                public const string Root = "root";
                public const string SkuList = "SKULIST";
                public const string TercList = "TERLIST";
                public const string Doc = "DOC";
                public const string Hdr_Header = "Header";
                public const string Hdr_Ter = "Ter";
                public const string Hdr_DtDoc = "DtDoc";
                public const string Hdr_DtLim = "DtLim";
                public const string Hdr_Arm = "Arm";
                public const string Hdr_CPag = "CPag";
                public const string Hdr_MExp = "MExp";
                public const string Hdr_MPag = "MPag";
                public const string Hdr_Dsc = "Dsc";
                public const string Hdr_Obs = "Obs";

                public const string Lan_Line = "Line";
                public const string Lan_Sku = "Sku";
                public const string Lan_TxIVA = "TxIVA";
                public const string Lan_Qtd = "Qtd";
                public const string Lan_QtdBonus = "QtdBonus";
                public const string Lan_QtdA = "QtdAlt";
                public const string Lan_UniB = "UnBru";
                public const string Lan_UniL = "UnLiq";
                public const string Lan_Dsc = "Dsc";
                public const string Lan_Obs = "Obs";
                public const string Lan_QtdReg = "QtdReg";
                public const string Lan_QtdAReg = "QtdAReg";
                public const string Lan_NrLan = "NrLan";
                public const string Lan_MotReg = "MotReg";


                public const string Agr_Agr = "Agr";
                public const string Agr_Det = "Det";
                public const string Agr_Qtd = "Qtd";
                public const string Agr_QtdA = "QtdAlt";
                public const string Agr_QtdReg = "QtdReg";
                public const string Agr_QtdAReg = "QtdAReg";


            }
            #endregion

            public Response(DBObj db)
                : base(db)
            {
            }


            /// <summary>
            /// ExecDoc uses DocSendedForced, the enum's second member and so the value 1, as a
            /// status code. Its message is the running list of documents already in the database.
            /// </summary>
            protected override String GetErrorPT(int code)
            {
                switch (code)
                {
                    case (int)CheckResponse.TipoResposta.DocSendedForced:
                        return m_lastExceptionMessage;
                    default:
                        return base.GetErrorPT(code);
                }
            }

            /// <summary>
            /// Entry point for a received stream. It resets the status to OK, moves to the root
            /// element, turns an rc or err attribute into an error, and otherwise hands the reader
            /// to Parse.
            /// </summary>
            protected override int Write2DataBase(Stream strm, int cntlen)
            {

                m_status = OK;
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
                    // If the stream ends without that element, the reader's Name is no longer
                    // RootTag and the status becomes XML_MISSROOT.
                    if (m_XmlReader.Name != RootTag)
                        m_status = XML_MISSROOT;

                    if (m_XmlReader.IsEmptyElement)
                        m_status = NODATA;

                    if (m_XmlReader.HasAttributes)
                    {
                        // Any "rc" or "err" attribute on the root is treated as a server error. The whole
                        // root element, read as text, becomes the message.
                        String codstr = m_XmlReader.GetAttribute("rc");
                        String strstatus = m_XmlReader.GetAttribute("err");
                        if (!String.IsNullOrEmpty(codstr) || !String.IsNullOrEmpty(strstatus))
                        {
                            m_status = EXCEPTIONINT;
                            m_lastExceptionMessage = m_XmlReader.ReadOuterXml();
                            return m_status;
                        }
                    }
                    // Parse continues from the root with the same reader and returns its own
                    // status.
                    return Parse(m_XmlReader);
                }
                catch (Exception ex)
                {
                    // Catches exceptions not handled further down, such as malformed XML, and
                    // keeps the exception text as the message.
                    m_status = EXCEPTIONINT;
                    m_lastExceptionMessage = ex.Message;
                    return m_status;
                }
            }


            /// <summary>
            /// Reads elements in order and sends each known section to its handler through
            /// ReadSubtree. Closing the subtree moves the outer reader past that section, so the
            /// next Read resumes after it. Unknown elements are skipped.
            /// </summary>
            public int Parse(XmlReader m_Reader)
            {
                int docsProcessed = 0;
                while (m_Reader.Read())
                {
                    if (m_Reader.NodeType != XmlNodeType.Element)
                        continue;

                    switch (m_Reader.Name)
                    {
                        case (XmlTag.SkuList):
                            {
                                // The article parser shares the progress handle and reads only the
                                // SKULIST subtree; a status below OK stops the whole parse with
                                // that parser's error.
                                XmlArt.Response art = new XmlArt.Response(m_db);
                                art.HndPbarInfo = HndPbarInfo;
                                XmlReader subtreeSku = m_Reader.ReadSubtree();
                                art.XmlR = subtreeSku;
                                m_status = art.Parse(subtreeSku);
                                subtreeSku.Close();
                                subtreeSku = null;
                                if (m_status < OK)
                                {
                                    m_lastExceptionMessage = art.GetLastError();
                                    return m_status;
                                }
                            }
                            break;
                        case (XmlTag.TercList):
                            {
                                // Same pattern as SKULIST, for the third-party list.
                                XmlReader subtreeTerc = m_Reader.ReadSubtree();
                                XmlTerc.Response terc = new XmlTerc.Response(m_db);
                                terc.HndPbarInfo = HndPbarInfo;
                                terc.XmlR = subtreeTerc;
                                m_status = terc.Parse(subtreeTerc);
                                subtreeTerc.Close();
                                subtreeTerc = null;
                                if (m_status < OK)
                                {
                                    m_lastExceptionMessage = terc.GetLastError();
                                    return m_status;
                                }
                            }
                            break;
                        case (XmlTag.Doc):
                            {
                                docsProcessed++;

                                // Each DOC gets its own transaction. A failure rolls back only
                                // that document, and documents committed earlier stay saved.
                                m_db.BeginTransaction();

                                XmlReader subtreeDoc = m_Reader.ReadSubtree();
                                m_status = ExecDoc(subtreeDoc);
                                subtreeDoc.Close();
                                subtreeDoc = null;

                                if (m_status < OK)
                                {
                                    // Rolls back and stops. Later DOC elements in the stream are
                                    // not read.
                                    m_db.EndTransaction(false);
                                    return m_status;
                                }

                                m_db.EndTransaction(true);
                            }
                            break;
                    }
                }
                // A reply with no DOC element ends as NODATA, even when article or third-party
                // lists were imported.
                if (docsProcessed == 0)
                    m_status = NODATA;
                return m_status;
            }

            /// <summary>
            /// Imports one DOC subtree. The DOC element gives series, number and line count; the
            /// Header element inserts the document; each Line element saves a line; totals are then
            /// recalculated and saved. Any failure returns a status below OK or an error status,
            /// which Parse uses to roll back.
            /// </summary>
            private int ExecDoc(XmlReader DocNode)
            {
                int cntpbar = 0;
                long nrRecs = 0;
                double fmult = 0;
                CTipoDoc hTpDoc = null;
                CDocumento hDoc = null;
                try
                {
                    while (DocNode.Read())
                    {
                        if (DocNode.NodeType != XmlNodeType.Element)
                            continue;

                        switch (DocNode.Name)
                        {
                            case (XmlTag.Doc):
                                {
                                    // The subtree reader's first element is the DOC node itself.
                                    // Without attributes it is skipped, and the document handle
                                    // stays null.
                                    if (!DocNode.HasAttributes)
                                        continue;

                                    String Atr_EntryId = DocNode.GetAttribute(XmlAttr.DocID);
                                    String Atr_nrLans = DocNode.GetAttribute("NrRecs");
                                    // NrRecs, when present, sets the line count used for progress
                                    // and resets the bar to 0 with the document ID as its label.
                                    Action<String> docnrlans = delegate(String nr)
                                    {
                                        if (!String.IsNullOrEmpty(nr))
                                        {
                                            nrRecs = Int64.Parse(nr);
                                            fmult = 100D / ((nrRecs == 0) ? 1 : nrRecs);
                                            SetProgBarValue(0, "Documento " + Atr_EntryId);
                                        }
                                    };
                                    if (String.IsNullOrEmpty(Atr_EntryId))
                                    {
                                        m_status = EXCEPTIONINT;
                                        m_lastExceptionMessage = "O xml não tem a série de documento.";
                                        return m_status;
                                    }
                                    docnrlans(Atr_nrLans);
                                    // "E952/100351" gives series "E952", converted by Docum.Code,
                                    // and number 100351. Anything without exactly one '/' is
                                    // rejected.
                                    String[] serie_nr = Atr_EntryId.Split('/');

                                    if (serie_nr.Length != 2)
                                    {
                                        m_status = EXCEPTIONINT;
                                        m_lastExceptionMessage = "Documento inválido";
                                        return m_status;
                                    }
                                    long tp;
                                    long nr;
                                    tp = RALTAREL.Docum.Docum.Code(serie_nr[0]);
                                    try
                                    {
                                        nr = Int64.Parse(serie_nr[1]);
                                    }
                                    catch
                                    {
                                        m_status = EXCEPTIONINT;
                                        m_lastExceptionMessage = "Número de documento inválido";
                                        return m_status;
                                    }
                                    if (hTpDoc == null)
                                        hTpDoc = new CTipoDoc(m_db);

                                    // The series must already exist in the local database;
                                    // otherwise the document is refused with a message naming the
                                    // series.
                                    if (!hTpDoc.Get(tp))
                                    {
                                        m_status = EXCEPTIONINT;
                                        m_lastExceptionMessage = String.Format("A série de documentos {0} não está configurada.", serie_nr[0]);
                                        return m_status;
                                    }

                                    if (hDoc == null)
                                        hDoc = new CDocumento(hTpDoc.Record, m_db);

                                    // A document that already exists is not overwritten. The
                                    // status becomes DocSendedForced and its ID is appended to a
                                    // message that grows over the lifetime of this Response: first
                                    // "…: E952/100351", then "; E901/20035" for the next
                                    // duplicate.
                                    if (hDoc.Get(tp, nr))
                                    {
                                        m_status = (int)CheckResponse.TipoResposta.DocSendedForced;
                                        if (String.IsNullOrEmpty(m_lastExceptionMessage))
                                            m_lastExceptionMessage = "Os seguintes documentos não foram adicionados porque já existem na B.D. :" + String.Format("{0}/{1}", serie_nr[0], serie_nr[1]);
                                        else
                                            m_lastExceptionMessage += String.Format("; {0}/{1}", serie_nr[0], serie_nr[1]);
                                        return m_status;
                                    }

                                    // A fresh record holding only the number. ExecHdr rebuilds it
                                    // again and inserts it.
                                    hDoc.Record = hDoc.CreateRecord();

                                    hDoc.Record.NrDoc = nr;
                                }
                                break;
                            case (XmlTag.Hdr_Header):
                                {
                                    // The document row is inserted inside ExecHdr, so Header has
                                    // to come before the Line elements that refer to the document.
                                    XmlReader subtreeHeader = DocNode.ReadSubtree();
                                    m_status = ExecHdr(subtreeHeader, hDoc);
                                    subtreeHeader.Close();
                                    subtreeHeader = null;
                                    if (m_status < OK)
                                        return m_status;
                                }
                                break;
                            case XmlTag.Lan_Line:
                                {
                                    XmlReader subtreeLine = DocNode.ReadSubtree();
                                    // Progress moves by one count per line, and only when NrRecs
                                    // was given and non-zero.
                                    if (nrRecs != 0)
                                        SetProgBarValue(++cntpbar);
                                    m_status = ExecLan(subtreeLine, hDoc);
                                    subtreeLine.Close();
                                    subtreeLine = null;
                                    if (m_status < OK)
                                        return m_status;
                                }
                                break;
                        }
                    }
                    // The document is used as its DocFchRecSet to call CalcTotal, so the totals
                    // include the lines saved by ExecLan before Update writes them.
                    DocFchRecSet hdrSet = hDoc;
                    hdrSet.CalcTotal();

                    if (!hDoc.Update())
                    {
                        m_status = EXCEPTIONINT;
                        m_lastExceptionMessage = hDoc.GetLastError();
                    }

                }
                catch (Exception ex)
                {
                    // Parse errors from the header or lines, such as Int64.Parse on bad text, end
                    // here. The message is kept and Close is called before the handles are
                    // disposed.
                    m_status = EXCEPTIONINT;
                    m_lastExceptionMessage = ex.Message;
                    this.Close();
                }
                finally
                {
                    // Both handles are disposed on every path, so each DOC opens new ones.
                    if (hTpDoc != null && !hTpDoc.IsDisposed)
                    {
                        hTpDoc.Dispose();
                        hTpDoc = null;
                    }

                    if (hDoc != null && !hDoc.IsDisposed)
                    {
                        hDoc.Dispose();
                        hDoc = null;
                    }
                }

                return m_status;
            }


            /// <summary>
            /// Keeps the number from ExecDoc, marks the document as imported, starts a clean
            /// record, copies the known header elements into it and inserts it. Unknown elements
            /// are ignored, and a parse failure throws to ExecDoc.
            /// </summary>
            private int ExecHdr(XmlReader HeaderNode, CDocumento doc)
            {
                long nrdoc = doc.Record.NrDoc;
                doc.ImportedFromServer = true;
                doc.Record = doc.CreateRecord();
                doc.Record.NrDoc = nrdoc;

                while (HeaderNode.Read())
                {
                    if (HeaderNode.NodeType != XmlNodeType.Element)
                        continue;

                    switch (HeaderNode.Name)
                    {
                        case XmlTag.Hdr_Ter:
                            doc.Record.AI_Terc = Int64.Parse(HeaderNode.ReadString());
                            break;

                        case XmlTag.Hdr_DtDoc:
                            doc.Record.DtDocum = Int64.Parse(HeaderNode.ReadString());
                            break;

                        case XmlTag.Hdr_DtLim:
                            doc.Record.DtLimite = Int64.Parse(HeaderNode.ReadString());
                            break;

                        case XmlTag.Hdr_Arm:
                            doc.Record.NrArm = Int32.Parse(HeaderNode.ReadString());
                            break;

                        case XmlTag.Hdr_CPag:
                            doc.Record.CPag = Int16.Parse(HeaderNode.ReadString());
                            break;

                        case XmlTag.Hdr_MExp:
                            doc.Record.MExp= Int16.Parse(HeaderNode.ReadString());
                            break;

                        case XmlTag.Hdr_MPag:
                            doc.Record.MPag = Int16.Parse(HeaderNode.ReadString());
                            break;

                        case XmlTag.Hdr_Dsc:
                            // The discount arrives in hundredths and is divided by 100, and
                            // Convert.ToInt16 rounds half to even: "1250" gives 12.5 and then 12,
                            // "1350" gives 13.5 and then 14.
                            doc.Record.Descnt = Convert.ToInt16(Int32.Parse(HeaderNode.ReadString()) / 100D);
                            break;

                        case XmlTag.Hdr_Obs:
                            doc.Record.Obs = HeaderNode.ReadString();
                            break;
                    }

                }
                // A failed insert keeps the record set's error text and returns EXCEPTIONINT.
                if (!doc.Insert())
                {
                    m_status = EXCEPTIONINT;
                    m_lastExceptionMessage = doc.GetLastError();
                    return m_status;
                }
                return m_status;
            }

            /// <summary>
            /// Builds one line from a Line subtree and saves it under the document. The Sku element
            /// creates the record, so it has to come before the other fields, which write into
            /// lan.Record.
            /// </summary>
            private int ExecLan(System.Xml.XmlReader LanNode, CDocumento doc)
            {

                CLancamento lan = doc.GetHndCLancamento();

                while (LanNode.Read())
                {
                    if (LanNode.NodeType != XmlNodeType.Element)
                        continue;
                    switch (LanNode.Name)
                    {
                        // CreateRecord returns null when the article AI is unknown, and the line
                        // is refused with an error.
                        case XmlTag.Lan_Sku:
                            long ai_art = long.Parse(LanNode.ReadString());
                            if (lan.CreateRecord(ai_art) == null)
                            {

                                m_status = EXCEPTIONINT;
                                m_lastExceptionMessage = "Artigo inexistente. Deve ativar a flag de para importar artigos ou se já está ativa, o artigo tem o codigo opcional.";
                                return m_status;

                            }
                            break;
                        case XmlTag.Lan_TxIVA:
                            // VAT arrives in hundredths and uses the same divide-and-round rule as
                            // the discount: "2300" gives 23.
                            lan.Record.TxIVA = Convert.ToInt16(Int32.Parse(LanNode.ReadString()) / 100D);
                            break;
                        case XmlTag.Lan_Qtd:
                            String qtdstr = LanNode.ReadString();
                            // Double.Parse here uses Numbers.nfi, the same format as outgoing
                            // numbers.
                            lan.Record.Qtd = Double.Parse(qtdstr, Numbers.nfi);
                            break;
                        case XmlTag.Lan_QtdReg:
                            lan.Record.QtdReg = Double.Parse(LanNode.ReadString(), Numbers.nfi);
                            break;
                        case XmlTag.Lan_QtdAReg:
                            lan.Record.QtdAReg = long.Parse(LanNode.ReadString());
                            break;
                        case XmlTag.Lan_NrLan:
                            lan.Record.NrLan = long.Parse(LanNode.ReadString());
                            break;
                        case XmlTag.Lan_MotReg:
                            lan.Record.MotRegF = short.Parse(LanNode.ReadString());
                            break;
                        case XmlTag.Lan_QtdA:
                            lan.Record.QtdA = long.Parse(LanNode.ReadString());
                            break;
                        case XmlTag.Lan_UniB:
                            lan.Record.UniB = Double.Parse(LanNode.ReadString(), Numbers.nfi);
                            break;

                        case XmlTag.Lan_UniL:

                            lan.Record.UniL = Double.Parse(LanNode.ReadString(), Numbers.nfi);
                            break;

                        case XmlTag.Lan_Dsc:
                            lan.Record.Descnt = Convert.ToInt16(Int32.Parse(LanNode.ReadString()) / 100D);
                            break;

                        case XmlTag.Lan_Obs:
                            lan.Record.Obs = LanNode.ReadString();
                            break;
                    }
                }

                // The parsed values are cloned before Get so they can be restored whatever Get
                // loads into lan.Record. A hit on the article's AI updates that line, and a miss
                // inserts a new one.
                LanRec tmpRec = (LanRec)lan.Record.Clone();

                // Because the lookup uses the article AI, a second Line for an article that is
                // already saved updates that row instead of adding another.
                if (lan.Get(tmpRec.AI_Art))
                {
                    // Restores the parsed values over whatever Get loaded, so Update writes the
                    // received data.
                    lan.Record = (LanRec)tmpRec.Clone();
                    if (!lan.Update())
                    {
                        m_status = EXCEPTIONINT;
                        m_lastExceptionMessage = lan.GetLastError();
                        return m_status;
                    }
                }
                else
                {
                    lan.Record = (LanRec)tmpRec.Clone();
                    if (!lan.Insert())
                    {
                        m_status = EXCEPTIONINT;
                        m_lastExceptionMessage = lan.GetLastError();
                        return m_status;
                    }
                }

                return m_status;
            }
        }
    }

}
