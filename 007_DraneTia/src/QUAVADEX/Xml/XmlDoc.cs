/*
 * Builds the XML requests sent to the other end and turns the XML replies into rows of the local
 * SQL Server CE tables. XmlRequest, XmlRequestSign and XmlRequestConsolidacao keep their request
 * text in the inherited m_Xml buffer and rebuild all of it whenever a property changes, so the
 * buffer matches the current settings. XmlBuildDoc loads one stored document with its third party,
 * lines and line details, and writes it through an XmlWriter into the same buffer, one Build per
 * instance. XmlResponse reads a reply, passes article and third-party lists to their own parsers
 * and imports each DOC inside its own transaction. XmlResponseSign and XmlResponseConsolidacao
 * update a document series from their replies, and the latter can also remove documents that the
 * reply confirms. XmlCheckResponse only tells an accepted reply from an error reply.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.SqlServerCe;
using System.IO;
using System.Xml;
using System.Diagnostics;
using System.Windows.Forms;
using System.ComponentModel;
using System.Data;

using QUAVADEX;
using QUAVADEX.BD;
using QUAVADEX.BD.TBL;
using TI_PDA.Msg;
using QUAVADEX.Util;
using DraneTia;
using Resco.Controls.AdvancedComboBox;

using QUAVADEX.BD.TBL;
using QUAVADEX.Util;


namespace QUAVADEX.Xml
{
    #region XmlDoc
    /// <summary>
    /// Outer container that groups the request builders and reply parsers as nested classes; it
    /// declares no fields or methods of its own, so every piece of state lives in the nested
    /// instances and their base classes.
    /// </summary>
    public class XmlDoc
    {
        #region XmlRequest

        /// <summary>
        /// Request carrying a list of document ids plus options. The constructor and every property
        /// setter end by calling SetXml, so the inherited m_Xml buffer is rebuilt from scratch
        /// after each change and never holds attributes from an earlier setting.
        /// </summary>
        public class XmlRequest : XmlRequestBase
        {
            #region Private

            /// <summary>
            /// Ids that SetXml joins with ';' into the DocTag attribute. It must not be null,
            /// because both SetXml and CheckDocID read its Length.
            /// </summary>
            string[] m_DocID;
            /// <summary>
            /// Written only inside the SkuList group, and only when above zero.
            /// </summary>
            uint m_WarehouseOffline;
            /// <summary>
            /// The initial 1 is overwritten by the constructor; SetXml writes the Warehouse
            /// attribute only for values above zero, so passing 0 leaves it out.
            /// </summary>
            uint m_Warehouse = 1;
            /// <summary>
            /// Written as a plain number, and only while SkuList is on.
            /// </summary>
            uint m_Description;
            bool m_SkuList;
            bool m_SkuMain;
            /// <summary>
            /// Empty means the TpDocTrxArm attribute is left out of the request.
            /// </summary>
            string m_TpDocSTrxArm = string.Empty;
            bool m_TerList;
            /// <summary>
            /// Name of the attribute that carries the joined id list; callers can rename it through
            /// DocTag.
            /// </summary>
            string m_DocTag = "DocID";
            /// <summary>
            /// When set, SetXml also switches m_SkuList on as it builds the request.
            /// </summary>
            bool m_LimparArm;
            /// <summary>
            /// Zero leaves the UsrAT attribute out; any positive value is written as given.
            /// </summary>
            uint m_usrAT;
            #endregion

            #region Public
            /// <summary>
            /// Renaming the id attribute rebuilds the request at once, so the buffer keeps only the
            /// newest attribute name.
            /// </summary>
            public string DocTag
            {
                get { return m_DocTag; }
                set
                {
                    m_DocTag = value;
                    SetXml();
                }
            }
            #endregion

            #region Construct|Destruct
            /// <summary>
            /// Fields are assigned first and SetXml runs last, because SetXml reads every one of
            /// them. With params, callers can list the ids one by one, e.g. new XmlRequest(false,
            /// false, 1, 0, false, 0, "A123/1", "A123/2").
            /// </summary>
            public XmlRequest(bool skulist, bool terlist, uint warehouse, uint description, bool skumain, uint usrAT, params string[] docsID)
            {
                m_TerList = terlist;
                m_SkuList = skulist;
                m_SkuMain = skumain;
                m_Warehouse = warehouse;
                m_Description = description;
                m_DocID = docsID;
                m_usrAT = usrAT;
                SetXml();
            }
            #endregion
            
            /// <summary>
            /// Empties the buffer and writes Declaration followed by a single self-closing element.
            /// With root tag r, the default DocTag, ids "A123/1" and "A123/2", Warehouse 1, usrAT 0
            /// and all flags off, the element is &lt;r DocID='A123/1;A123/2' Warehouse='1'/&gt;.
            /// The optional attributes follow in a fixed order, and each one appears only when its
            /// test passes.
            /// </summary>
            void SetXml()
            {
                // Fragment appended right after the root tag: {1} takes the DocTag name and the
                // opening quote of its value.
                const string attrDoc = " {1}='";
                // Clearing first is what makes repeated calls replace the text instead of adding a
                // second element after the first.
                m_Xml.Remove(0, m_Xml.Length);
                m_Xml.Append(Declaration);
                m_Xml.AppendFormat("<{0}" + attrDoc, RootTag, this.DocTag);
                // A ';' goes before every id except the first. An empty array produces DocID=''
                // with nothing inside the quotes.
                for (int i = 0; i < m_DocID.Length; i++)
                {
                    if (i != 0) m_Xml.Append(";");
                    m_Xml.Append(m_DocID[i]);
                }
                // Closes the quoted id list before any optional attribute is added.
                m_Xml.Append("'");
                // Asking for an BELSAVIA-only warehouse clean-up forces the article list on. This
                // stays set even after LimparArm is turned off again.
                if (m_LimparArm)
                {
                    m_Xml.AppendFormat(" onlyBELSAVIA='T'");
                    m_SkuList = true;
                }
                // UsrAT, TpDocTrxArm, TerList and Warehouse are each tested alone, so any mix of
                // them can appear.
                if (m_usrAT > 0)
                    m_Xml.AppendFormat(" UsrAT='{0}'", m_usrAT);
                // The attribute is named TpDocTrxArm even though the property is TpDocSTrxArm; a
                // receiver must look for the attribute name.
                if (!string.IsNullOrEmpty(m_TpDocSTrxArm))
                    m_Xml.AppendFormat(" TpDocTrxArm='{0}'", m_TpDocSTrxArm);
                if (m_TerList)
                    m_Xml.AppendFormat(" TerList='T'");
                if (m_Warehouse > 0)
                    m_Xml.AppendFormat(" Warehouse='{0}'", m_Warehouse);
                if (m_SkuList)
                {
                    // The trailing space lets the WarehouseOffline attribute, which is appended
                    // with no leading space, stay separate from SkuMain. When WarehouseOffline is
                    // 0, that space simply ends up before "/>".
                    m_Xml.AppendFormat(" SkuList='{0}' Description='{1}' SkuMain='{2}' ", "T", m_Description, m_SkuMain ? "T" : "F");
                    if (m_WarehouseOffline > 0)
                        m_Xml.AppendFormat("WarehouseOffline='{0}'", m_WarehouseOffline);
                }
                // The request has no child nodes; everything travels in attributes of the root
                // element.
                m_Xml.Append("/>");

            }
            #region Properties

            /// <summary>
            /// This setter, like every other setter below, stores the value and rebuilds the whole
            /// request. Assigning the value it already holds still rebuilds.
            /// </summary>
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

            public bool SkuMain
            {
                get { return m_SkuMain; }
                set
                {
                    m_SkuMain = value;
                    SetXml();
                }
            }
            /// <summary>
            /// While LimparArm is on, SetXml forces this back to true, so setting false here has no
            /// effect on the output until LimparArm is cleared.
            /// </summary>
            public bool SkuList
            {
                get { return m_SkuList; }
                set
                {
                    m_SkuList = value;
                    SetXml();
                }
            }
            public bool TerList
            {
                get { return m_TerList; }
                set
                {
                    m_TerList = value;
                    SetXml();
                }
            }

            /// <summary>
            /// Assigning null makes the rebuild fail with a NullReferenceException when
            /// m_DocID.Length is read; pass an empty array to send no ids.
            /// </summary>
            public string[] DocID
            {
                get { return m_DocID; }
                set
                {
                    m_DocID = value;
                    SetXml();
                }
            }

            public string TpDocSTrxArm
            {
                get { return m_TpDocSTrxArm; }
                set
                {
                    m_TpDocSTrxArm = value;
                    SetXml();
                }
            }

            /// <summary>
            /// Turning this on adds the onlyBELSAVIA attribute and brings in the SkuList group
            /// through SetXml.
            /// </summary>
            public bool LimparArm
            {
                get { return m_LimparArm; }
                set
                {
                    m_LimparArm = value;
                    SetXml();
                }
            }


            #endregion
            /// <summary>
            /// Verifica a composição do pedido.
            /// </summary>
            public bool CheckDocID()
            {
                // An empty list fails with its own message, before the general format message is
                // set.
                if (m_DocID.Length == 0)
                {
                    ErrMsg = "Lista de documentos vazia.";
                    return false;
                }
                // The general message is set before any id is checked, so every later false return
                // carries it. It is cleared only when every id passes.
                ErrMsg = "Pedido inválido." +
                    "Tipo de pedido válido:" + "\" E952/100351;E901/20035:E901/20040\"";
                for (int i = 0; i < m_DocID.Length; i++)
                {
                    // One array entry may hold several ids joined by ':' and each piece is checked
                    // on its own, so "A123/1:B456/2" passes when both halves pass. ';' is not
                    // treated as a separator here.
                    string[] lstdoc = m_DocID[i].Split(new char[] { ':' });
                    foreach (string doc in lstdoc)
                    {

                        // Each id needs exactly one '/': "A123/7" splits into two parts, while
                        // "A123" or "A123/7/8" fails.
                        string[] uid = doc.Split(new char[] { '/' });
                        if ((uid.Length != 2)) return false;

                        // The series part must be exactly four characters, for example "A123";
                        // "A12/7" fails here.
                        if ((uid[0].Length != 4)) return false;

                        char tp = uid[0][0];
                        // The first character of the series must be a letter, and the next test
                        // also requires it to be uppercase, so "1123/7" and "a123/7" both fail.
                        if (!char.IsLetter(tp)) return false;

                        if (!char.IsUpper(uid[0][0])) return false;

                        // The three characters after the letter and the whole number after '/'
                        // must convert to Int64. Any conversion exception becomes false: "A12X/7"
                        // fails and "A123/7" passes.
                        try
                        {
                            Convert.ToInt64(uid[0].Substring(1));
                            Convert.ToInt64(uid[1]);
                        }
                        catch
                        {
                            return false;
                        }
                    }
                }

                ErrMsg = string.Empty;
                return true;
            }
        }

        #endregion
        #region XmlRequestSign

        /// <summary>
        /// Request that names one document series. The constructor goes through the TpDoc setter,
        /// so the XML exists as soon as the object is built.
        /// </summary>
        public class XmlRequestSign : XmlRequestBase
        {
            #region Private

            /// <summary>
            /// Starts empty, so the field holds a string even before the constructor assigns a
            /// value.
            /// </summary>
            string m_tpDoc = string.Empty;

            #endregion

            #region Construct|Destruct

            /// <summary>
            /// Assigning through the property, not the field, is what triggers SetXml during
            /// construction.
            /// </summary>
            public XmlRequestSign(string tpdoc)
            {
                this.TpDoc = tpdoc;
            }

            #endregion

            #region Pubic

            /// <summary>
            /// Each assignment rebuilds the request text in the buffer.
            /// </summary>
            public string TpDoc
            {
                get { return m_tpDoc; }
                set
                {
                    m_tpDoc = value;
                    SetXml();
                }
            }

            #endregion

            #region Private Methods

            /// <summary>
            /// Produces Declaration followed by &lt;root TpDoc='value' /&gt;, using the base
            /// class's RootTag. The value is inserted into the single-quoted attribute exactly as
            /// given.
            /// </summary>
            void SetXml()
            {
                m_Xml.Remove(0, m_Xml.Length);
                m_Xml.Append(Declaration);
                m_Xml.AppendFormat("<{0} TpDoc='{1}' />", RootTag, m_tpDoc);
            }

            #endregion
        }


        #endregion
        #region XmlRequestConsolidacao

        /// <summary>
        /// Request that pairs a document series with a list of document numbers. Both values are
        /// written as attributes of a single element.
        /// </summary>
        public class XmlRequestConsolidacao : XmlRequestBase
        {
            #region Private

            /// <summary>
            /// Empty until the constructor assigns it; written as the TpDoc attribute.
            /// </summary>
            string m_tpDoc = string.Empty;
            /// <summary>
            /// Sent unchanged as the ListNrdDoc attribute; how its numbers are separated is left to
            /// the caller.
            /// </summary>
            string m_arrNrDoc = string.Empty;

            #endregion

            #region Construct|Destruct

            /// <summary>
            /// Each property assignment runs SetXml, so the text is built twice: first with an
            /// empty ListNrdDoc, then with both values.
            /// </summary>
            public XmlRequestConsolidacao(string tpdoc, string arrNrDoc)
            {
                this.TpDoc = tpdoc;
                this.ArrNrDoc = arrNrDoc;
            }

            #endregion

            #region Pubic

            public string TpDoc
            {
                get { return m_tpDoc; }
                set
                {
                    m_tpDoc = value;
                    SetXml();
                }
            }

            /// <summary>
            /// Same rebuild rule as TpDoc: the setter writes the field and regenerates the whole
            /// request.
            /// </summary>
            public string ArrNrDoc
            {
                get { return m_arrNrDoc; }
                set { m_arrNrDoc = value; SetXml(); }
            }

            #endregion

            #region Private Methods

            /// <summary>
            /// Writes Declaration followed by &lt;root TpDoc='…' ListNrdDoc='…' /&gt;, with both
            /// values copied in unchanged.
            /// </summary>
            void SetXml()
            {
                m_Xml.Remove(0, m_Xml.Length);
                m_Xml.Append(Declaration);
                m_Xml.AppendFormat("<{0} TpDoc='{1}' ListNrdDoc='{2}' />", RootTag, m_tpDoc, m_arrNrDoc);
            }

            #endregion
        }


        #endregion
        #region XmlBuildDoc

        /// <summary>
        /// Turns one stored document, chosen by its auto-increment key, into XML. Build loads the
        /// data through InitDocuments, writes an optional message wrapper, the document element
        /// with header, lines and signature image, then closes the writer, puts Declaration in
        /// front and releases every data object through Quit. The writer is closed at the end of
        /// Build, so each instance can build only once.
        /// </summary>
        public class XmlBuildDoc : XmlRequestBase
        {
            #region Structs and Constants
            /// <summary>
            /// Attribute names for the outgoing document. In this class only Docum_DocID and
            /// Docum_MotDel are read, in the cancellation XML; Build writes the other attributes as
            /// literals with the same text.
            /// </summary>
            private static class XmlAttr
            {
                public const string Docum_DocID = "docID";
                public const string Docum_EntityID = "entityID";
                public const string Docum_RetID = "retID";
                public const string Docum_Status = "status";
                public const string Docum_Trans = "trans";
                public const string Docum_MotDel = "MotDel";
            }


            /// <summary>
            /// Element names for the outgoing document. Several constants share a text:
            /// Hdr_TerFilial, Hdr_FilialTerc and Ter_Filial are all "Ter.Filial", and Lan_CodArt
            /// and Art_CodArt are both "Cod.Codigo". The RootM and RootD names are also written as
            /// literals in Build.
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
                public const string Hdr_TerDiv = "Ter.TerDiv";


                public const string Hdr_TerFilial = "Ter.Filial";


                public const string Hdr_Arm = "Doc.NrArm";
                public const string Hdr_NrDoc = "Doc.Numero";
                public const string Hdr_TotBruto = "Tot.Bruto";
                public const string Hdr_TotDoc = "Tot.Doc";
                public const string Hdr_CPag = "CPag.Cod";
                public const string Hdr_MotDelDoc = "Doc.MotDelDoc";
                public const string Hdr_TbMotDel = "Doc.TbMotDel";
                public const string Hdr_MExp = "MExp.Cod";
                public const string Hdr_MPag = "Doc.TabMPag";
                public const string Hdr_Dsc0 = "Per.DescD0";
                public const string Hdr_Dsc1 = "Per.DescD1";
                public const string Hdr_Obs = "Doc.Obs";
                public const string Hdr_Flag = "Flag.Doc";
                public const string Hdr_FilialTerc = "Ter.Filial";


                public const string Hdr_Assin = "Ass.AssDigit";
                public const string Hdr_AssinVersao = "Ass.VerCertif";
                public const string Hdr_DtAss = "Ass.DataAss";
                public const string Hdr_HrAss = "Ass.HoraAss";
                public const string Hdr_PrefixAss = "Ass.PrefixAss";

                public const string Hdr_SignImg = "docimage";
                public const string Hdr_Img = "img";

                /// <summary>
                /// Composite format pattern for user-defined field elements: SetCDU passes 1 to get
                /// "CDU.01" and 12 to get "CDU.12".
                /// </summary>
                public const string Hdr_CDU = "CDU.{0:00}";

                public const string Hdr_CliIsencIVA = "Doc.DLIVA";
                public const string Hdr_ForIsencIVA = "Doc.TxtIVA";
                public const string Hdr_CodAT = "Inf.CodigoAT";
                public const string Hdr_CodRegul = "Inf.CodRegul";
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
                public const string Lan_DscLin0 = "Desc.Lin0";
                public const string Lan_DscLin1 = "Desc.Lin1";
                public const string Lan_DscLin2 = "Desc.Lin2";
                public const string Lan_DscLin3 = "Desc.Lin3";
                public const string Lan_DscLin4 = "Desc.Lin4";
                public const string Lan_DscLin5 = "Desc.Lin5";
                public const string Lan_DscLin6 = "Desc.Lin6";
                public const string Lan_DscLin7 = "Desc.Lin7";
                public const string Lan_Obs = "Div.Obs";
                public const string Lan_Arm = "Div.NrArm";
                public const string LinkNCretido = "Doc.LigDocNCred";
                public const string Lan_QtdMed0 = "Qtd.Med0";
                public const string Lan_QtdMed1 = "Qtd.Med1";
                public const string Lan_QtdMed2 = "Qtd.Med2";
                public const string Lan_QtdMed3 = "Qtd.Med3";
                public const string Lan_QtdMed4 = "Qtd.Med4";
                public const string Lan_QtdMed5 = "Qtd.Med5";
                public const string Lan_QtdMed6 = "Qtd.Med6";
                public const string Agr_ID_Agr = "IdAgr";
                public const string Agr_Lote = "Agregac";
                public const string Agr_NrSerie = "Individ";
                public const string Agr_DtVal = "DtValid";
                public const string Agr_Agr = "agr";
                public const string Agr_Qtd = "Quant";
                public const string Agr_QtdBonus = "QtdBonus";
                public const string Agr_QtdA = "QtdAltern";
                public const string Agr_TpMov = "TipoMov";

                public const string Ter_Div = "Ter.TerDiv";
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
                public const string Ter_PrefContaCli = "Cli.PrefS";
                public const string Ter_Filial = "Ter.Filial";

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

            #endregion

            #region Private Declarations

            /// <summary>
            /// Header record being written; set by InitDocuments and read by every Create method.
            /// </summary>
            TBLDocHdr.Record m_HdrRecord;
            /// <summary>
            /// Only used to check that at least one article exists; the lines expose their own
            /// article through m_Lan.ArtRecord.
            /// </summary>
            TBLArt.Record m_ArtRecord;
            /// <summary>
            /// Cursor over the document's lines; CreateLan and CreateLanAgr both use it as the
            /// current line.
            /// </summary>
            TBLDocLan.Record m_LanRecord;
            /// <summary>
            /// Third party of the document, taken from the header's AI_Terc.
            /// </summary>
            TBLTerc.Record m_TercRecord;
            /// <summary>
            /// Closed and disposed by Quit whenever it is not null.
            /// </summary>
            SqlCeDataReader m_dr;

            /// <summary>
            /// The four data objects are created in InitDocuments and disposed and nulled by Quit.
            /// </summary>
            DocHdr m_Hdr = null;
            DocArt m_Art = null;
            DocLan m_Lan = null;
            DocTerc m_Terc = null;
            /// <summary>
            /// Key of the document to serialise; InitDocuments asserts that it is not zero.
            /// </summary>
            long m_AiDoc;
            /// <summary>
            /// Line count used as the progress divisor. It starts at 1 so the division in CreateLan
            /// cannot be by zero, and InitDocuments replaces it with a COUNT only when the document
            /// has at least one line. CreateLan returns before dividing when there are none.
            /// </summary>
            int m_CountLan = 1;

            #endregion

            /// <summary>
            /// Taken from the document type. When true, header totals and line unit prices are left
            /// out of the XML.
            /// </summary>
            bool m_NotSendPriceToBelsaVia;
            #region Constructors|Destructors|Quit

            /// <summary>
            /// The XmlWriter is attached to m_Xml right away, but nothing is written until Build.
            /// The database handle goes to the base class and is used here through DB.
            /// </summary>
            public XmlBuildDoc(BD_Base db, long aidoc) : base(db)
            {
                m_XmlWriter = XmlWriter.Create(m_Xml, this.SetXmlWriterSettings());
                m_AiDoc = aidoc;
            }

            /// <summary>
            /// User-defined field definitions, loaded by their composite key and looked up by
            /// SetCDU for every header, line and detail.
            /// </summary>
            private TI_PDA.BD.TBL.DocCDU m_DocCDU;
            /// <summary>
            /// Loaded by the enum index on every InitDocuments run, so each build reloads it.
            /// </summary>
            TI_PDA.BD.TBL.DocEnumDiv m_DocCampoTipoLista;
            /// <summary>
            /// Returns 0 when the header, third party and at least one article exist, and -1 with
            /// ErrMsg otherwise. On success it has loaded the lines in the chosen order and set
            /// m_CountLan.
            /// </summary>
            private int InitDocuments()
            {
                // Cleared here so a value from an earlier run cannot survive when this document is
                // not cancelled.
                XMLAnulaDoc = null;
                Trace.Assert(m_AiDoc != 0, "[XmlBuilDoc.Build()] O auto incremento do documento não pode se nulo.");

                m_Hdr = new DocHdr(DB);
                object[] aiDocKey = new object[] { m_AiDoc };
                // The same key is used as both lower and upper bound, so the range holds only this
                // document.
                m_Hdr.Load(DocBase.TIndex.TBLDocHdr_PK_AI_Doc, aiDocKey, aiDocKey);
                m_HdrRecord = m_Hdr.First();
                if (m_HdrRecord == null)
                {
                    ErrMsg = "Documento inexistente.";
                    return -1;
                }
                // Read from the document type of the header just loaded; CreateHeader and
                // CreateLan use it to leave out prices.
                m_NotSendPriceToBelsaVia= m_Hdr.TpDocRecord.NotSendPriceToBelsaVia();
                m_Terc = new DocTerc(DB);
                // The whole third-party table is loaded by its primary key; Get then picks the
                // header's third party.
                m_Terc.Load(DocBase.TIndex.TBLTerc_PK_AI_Terc);
                m_TercRecord = m_Terc.Get(m_HdrRecord.AI_Terc);
                if (m_TercRecord == null)
                {
                    ErrMsg = "Terceiro inexistente.";
                    return -1;
                }
                m_DocCDU = new DocCDU(DB);
                m_DocCDU.Load(DocBase.TIndex.TBLCDU_PK_Tab_NrTab_NrCampo);

                m_DocCampoTipoLista = new DocEnumDiv(DB);
                m_DocCampoTipoLista.Load(DocBase.TIndex.TBLEnumDiv_PK_NrTab_NrCampo);

                m_Art = new DocArt(DB);
                m_Art.Load(DocBase.TIndex.TBLArt_PK_AI_Art);
                // Fails when the article table is empty, even for a document whose lines have no
                // articles.
                m_ArtRecord = m_Art.First();
                if (m_ArtRecord == null)
                {
                    ErrMsg = "Não existe artigo";
                    return -1;
                }
                // Line ordering is taken from position 5 of the document type's Flags; when the
                // type row is missing, lines keep index order.
                bool ordena = false;
                using (DocTpDoc bd = new DocTpDoc(DB))
                {
                    object[] tpDocKey = new object[] { m_HdrRecord.TpDoc };
                    bd.Load(DocBase.TIndex.TBLTpDoc_PK_TpDoc, tpDocKey, tpDocKey);
                    TBLTpDoc.Record trc = bd.First();
                    if (trc != null)
                    {
                        ordena = MUtil.GetBit((ulong)trc.Flags, 5);
                    }
                }
                // Lines are bound to the loaded header and its third party so each line record can
                // expose its article through ArtRecord.
                m_Lan = new DocLan(DB, m_Hdr, m_HdrRecord, m_Hdr.TercRecord);


                if (ordena)
                {
                    string sql = string.Empty;
                    // OrdAsc chooses ASC or DESC for any of the ordered queries below.
                    bool asc = Program.Config.Doc.OrdAsc;
                    // OrdTp 1 orders by article code, 3 by article design and 2 by line quantity.
                    // Any other value leaves sql empty, and the lines fall back to index order.
                    if (Program.Config.Doc.OrdTp == 1)
                    {
                        // The restriction to this document sits in the join condition, so only
                        // this document's lines come back, sorted by a column of the joined
                        // article.
                        sql = string.Format("SELECT L.* " +
                                   "FROM {0} L " +
                                   "JOIN {1} A ON L.{2}=A.{2} AND " +
                                                       "L.{3}={4} " +
                                   "ORDER BY A.{5} {6};"
                                   , TBLDocLan.TBLName, TBLArt.TBLName,
                                   TBLDocLan.FN.AI_Art,
                                   TBLDocLan.FN.AI_Doc, m_AiDoc
                                   , TBLArt.FN.CodArt,
                                   asc ? "ASC" : "DESC");
                    }
                    else if (Program.Config.Doc.OrdTp == 3)
                    {
                        sql = string.Format("SELECT L.* " +
                                   "FROM {0} L " +
                                   "JOIN {1} A ON L.{2}=A.{2} AND " +
                                                       "L.{3}={4} " +
                                   "ORDER BY A.{5} {6};"
                                   , TBLDocLan.TBLName, TBLArt.TBLName,
                                   TBLDocLan.FN.AI_Art,
                                   TBLDocLan.FN.AI_Doc, m_AiDoc
                                   , TBLArt.FN.Design,
                                   asc ? "ASC" : "DESC");
                    }
                    else if (Program.Config.Doc.OrdTp == 2)
                    {
                        // Quantity order needs no join, because Qtd is a column of the line table
                        // itself.
                        sql = string.Format("SELECT * " +
                                                   "FROM {0} " +
                                                   "WHERE {1}={2} " +
                                                   "ORDER BY {3} {4};"
                                                   , TBLDocLan.TBLName,
                                                   TBLDocLan.FN.AI_Doc, m_AiDoc
                                                   , TBLDocLan.FN.Qtd,
                                                   asc ? "ASC" : "DESC");
                    }

                    if (!string.IsNullOrEmpty(sql))
                        m_Lan.Load(sql);
                    else
                        m_Lan.Load(DocBase.TIndex.TBLDocLan_IX_AI_Doc, aiDocKey, aiDocKey);
                }
                else
                    m_Lan.Load(DocBase.TIndex.TBLDocLan_IX_AI_Doc, aiDocKey, aiDocKey);
                // The count query runs only when a first line exists; otherwise m_CountLan keeps
                // its starting 1.
                m_LanRecord = m_Lan.First();
                if (m_LanRecord != null)
                {
                    string sqlcount = string.Format("SELECT COUNT({1}) AS N " +
                                                        "FROM {0} " +
                                                        "WHERE {2}={3};"
                                                        , TBLDocLan.TBLName, TBLDocLan.FN.AI_Lan,
                                                        TBLDocLan.FN.AI_Doc, m_AiDoc);
                    // COUNT over the line keys of this document, e.g. 4 lines make the progress
                    // step 25% per line.
                    m_CountLan = DB.ExecuteScalar<int>(sqlcount);
                }
                return 0;
            }

            /// <summary>
            /// Quit runs before the base cleanup so the data objects are released first. A second
            /// Dispose or Quit does nothing more, because each field is nulled after disposal.
            /// </summary>
            protected override void Dispose(bool disposing)
            {
                Quit();
                base.Dispose(disposing);
            }
            /// <summary>
            /// Releases the third party, articles, lines and header, in that order, and the reader,
            /// skipping any that is null or already disposed, so it can follow an earlier call with
            /// no effect.
            /// </summary>
            void Quit()
            {
                if (m_Terc != null && !m_Terc.IsDisposed)
                {
                    m_Terc.Dispose();
                    m_Terc = null;
                }
                if (m_Art != null && !m_Art.IsDisposed)
                {
                    m_Art.Dispose();
                    m_Art = null;
                }
                if (m_Lan != null && !m_Lan.IsDisposed)
                {
                    m_Lan.Dispose();
                    m_Lan = null;
                }
                if (m_Hdr != null && !m_Hdr.IsDisposed)
                {
                    m_Hdr.Dispose();
                    m_Hdr = null;
                }
                if (m_dr != null)
                {
                    m_dr.Close();
                    m_dr.Dispose();
                    m_dr = null;
                }
            }


            #endregion

            /// <summary>
            /// Xml de resposta do motivo da anulação do doc
            /// </summary>
            public string XMLAnulaDoc { get; private set; }

            #region Build
            /// <summary>
            /// Returns InitDocuments's -1 after calling Quit, or 0 once the XML is complete in
            /// m_Xml. Because the writer is closed near the end, a second call on the same instance
            /// would write to a closed XmlWriter.
            /// </summary>
            public int Build()
            {

                int iniResult = InitDocuments();
                if (iniResult != 0)
                {
                    Quit();
                    return iniResult;
                }
                // Looks for any line row with a negative article key. The query has no filter on
                // this document, so a row of any document in the table counts.
                bool haveTrfsMulArm = false;
                string sqltrfs = string.Format("SELECT TOP (1) {1} " +
                                                     "FROM {0} " +
                                                     "WHERE {1} < 0;"
                                                     , TBLDocLan.TBLName,
                                                     TBLDocLan.FN.AI_Art);
                // A nonzero first value is taken to mean such a row exists, and turns on the
                // message wrapper.
                haveTrfsMulArm = DB.ExecuteScalar<long>(sqltrfs) != 0;




                // In wrapper mode the SKU definitions from CreateSKU are written inside "message"
                // before the document element, with the same retID, status and trans attributes as
                // the document.
                if (haveTrfsMulArm)
                {
                    m_XmlWriter.WriteStartElement("message");
                    m_XmlWriter.WriteAttributeString("retID", "s");
                    m_XmlWriter.WriteAttributeString("status", "s");
                    m_XmlWriter.WriteAttributeString("trans", "s");
                    CreateSKU();
                }
                m_XmlWriter.WriteStartElement("document");
                // docID carries the decoded document type, the same text CreateHeader later writes
                // as Doc.Serie.
                m_XmlWriter.WriteAttributeString("docID", Docum.Decode((uint)m_HdrRecord.TpDoc));

                // IsDocEntrada and IsDocEncForn types take the supplier number; all other types
                // take the customer number.
                long entityId = 0;
                if ((Docum.IsDocEntrada((uint)m_HdrRecord.TpDoc)) || (Docum.IsDocEncForn((uint)m_HdrRecord.TpDoc)))
                {
                    entityId = m_TercRecord.NrFor;
                }
                else
                {
                    entityId = m_TercRecord.NrCli;
                }

                // Negative numbers are sent as 0. With customer number 250 and branch 2 the
                // entityID becomes "C:250.2"; with supplier number 17 and branch 0 on an
                // IsDocEntrada type it becomes "F:17.0".
                if (entityId < 0) entityId = 0;
                string sEntityID = string.Format("{0}.{1}", entityId, m_TercRecord.NrFil);
                string sEID = ((Docum.IsDocEntrada((uint)m_HdrRecord.TpDoc)) || (Docum.IsDocEncForn((uint)m_HdrRecord.TpDoc))) ? "F:" + sEntityID : "C:" + sEntityID;
                m_XmlWriter.WriteAttributeString("entityID", sEID);
                m_XmlWriter.WriteAttributeString("retID", "s");
                m_XmlWriter.WriteAttributeString("status", "s");
                m_XmlWriter.WriteAttributeString("trans", "s");
                // A customer element with the address is written only for third parties whose key
                // is negative.
                if (m_TercRecord.AI_Terc < 0)
                {
                    CreateTerc();
                }
                // Inside the document element the order is header, then lines, then signature
                // image.
                CreateHeader();
                CreateLan();
                CreateSignImage();

                // Closes "document"; the wrapper "message", when opened, is closed right after.
                m_XmlWriter.WriteEndElement();

                if (haveTrfsMulArm)
                {
                    m_XmlWriter.WriteEndElement();
                }

                // Closing flushes the writer into m_Xml. Declaration is then put in front, so the
                // buffer only holds the whole text after this line.
                m_XmlWriter.Close();
                m_Xml.Insert(0, Declaration);

                Quit();



                return 0;
            }

            /// <summary>
            /// Writes the header's SignatureImage as Base64 text inside docimage/img with type BMP;
            /// when there is no image, nothing is written.
            /// </summary>
            void CreateSignImage()
            {
                if (m_HdrRecord.SignatureImage != null)
                {

                    m_XmlWriter.WriteStartElement("docimage");
                    m_XmlWriter.WriteStartElement("img");
                    m_XmlWriter.WriteAttributeString("type", "BMP");
                    m_XmlWriter.WriteString(Convert.ToBase64String(m_HdrRecord.SignatureImage.ToArray()));
                    m_XmlWriter.WriteEndElement();
                    m_XmlWriter.WriteEndElement();
                }
            }


            /// <summary>
            /// Writes customer/address. Ter.NrIdFisc is always written, even when NIF is 0, while
            /// name, address, locality, postal code, phone, mobile and e-mail are each written only
            /// when not null or empty.
            /// </summary>
            void CreateTerc()
            {
                m_XmlWriter.WriteStartElement("customer");


                m_XmlWriter.WriteStartElement("address");

                m_XmlWriter.WriteStartElement("Ter.NrIdFisc");
                m_XmlWriter.WriteString(m_TercRecord.NIF.ToString());
                m_XmlWriter.WriteEndElement();

                if (!string.IsNullOrEmpty(m_TercRecord.Nome))
                {
                    m_XmlWriter.WriteStartElement("Ter.Nome");
                    m_XmlWriter.WriteString(m_TercRecord.Nome);
                    m_XmlWriter.WriteEndElement();
                }
                if (!string.IsNullOrEmpty(m_TercRecord.Morada))
                {
                    m_XmlWriter.WriteStartElement("Ter.Morada");
                    m_XmlWriter.WriteString(m_TercRecord.Morada);
                    m_XmlWriter.WriteEndElement();
                }
                if (!string.IsNullOrEmpty(m_TercRecord.Localid))
                {
                    m_XmlWriter.WriteStartElement("Ter.Localid");
                    m_XmlWriter.WriteString(m_TercRecord.Localid);
                    m_XmlWriter.WriteEndElement();
                }
                if (!string.IsNullOrEmpty(m_TercRecord.CPostal))
                {
                    m_XmlWriter.WriteStartElement("Ter.CPPais");
                    m_XmlWriter.WriteString(m_TercRecord.CPostal);
                    m_XmlWriter.WriteEndElement();
                }

                if (!string.IsNullOrEmpty(m_TercRecord.Telef))
                {
                    m_XmlWriter.WriteStartElement("Ter.Telef");
                    m_XmlWriter.WriteString(m_TercRecord.Telef);
                    m_XmlWriter.WriteEndElement();
                }

                if (!string.IsNullOrEmpty(m_TercRecord.Telem))
                {
                    m_XmlWriter.WriteStartElement("Ter.TlmBip");
                    m_XmlWriter.WriteString(m_TercRecord.Telem);
                    m_XmlWriter.WriteEndElement();
                }

                if (!string.IsNullOrEmpty(m_TercRecord.Email))
                {
                    m_XmlWriter.WriteStartElement("Ter.EMail");
                    m_XmlWriter.WriteString(m_TercRecord.Email);
                    m_XmlWriter.WriteEndElement();
                }

                m_XmlWriter.WriteEndElement();
                m_XmlWriter.WriteEndElement();
            }

            /// <summary>
            /// Writes one SKU/MainRec block for each negative-key article used by this document's
            /// lines, with its code, name, price, VAT rate and tracking flags.
            /// </summary>
            void CreateSKU()
            {
                // The join returns one row per matching line, so the same article can come back
                // several times; this table keys on the article key so each article is written
                // once.
                Hashtable ht = new Hashtable();
                // The query reads by column position below (0 key, 1 code, 2 name, 3 flags, 4 and
                // 20 prices, 7 VAT), so it depends on the column order of the article table.
                string sql = string.Format("SELECT A.* " +
                                           "FROM {0} A " +
                                           "JOIN {1} L ON A.{2}=L.{3} AND " +
                                                          "L.{4}={5} AND A.{2}<0;"
                                                          , TBLArt.TBLName, TBLDocLan.TBLName,
                                                          TBLArt.FN.AI_Art, TBLDocLan.FN.AI_Art,
                                                          TBLDocLan.FN.AI_Doc, m_HdrRecord.AI_Doc
                                                          , TBLDocLan.FN.Qtd);
                using (SqlCeResultSet rdr = DB.ExecResultSet(sql))
                {
                    while (rdr.Read())
                    {
                        Int64 cod = rdr.GetInt64(0);
                        if (!ht.ContainsKey(cod))
                        {
                            ht.Add(cod, cod);
                            m_XmlWriter.WriteStartElement(XmlTag.Art_Sku);
                            m_XmlWriter.WriteStartElement(XmlTag.Art_MainRec);

                            m_XmlWriter.WriteStartElement(XmlTag.Art_CodArt);
                            m_XmlWriter.WriteString(rdr.GetString(1));
                            m_XmlWriter.WriteEndElement();

                            string d0 = rdr.GetString(2);
                            if (!string.IsNullOrEmpty(d0))
                            {
                                m_XmlWriter.WriteStartElement(XmlTag.Art_Design0); // Nome.0
                                m_XmlWriter.WriteString(d0);
                                m_XmlWriter.WriteEndElement();
                            }

                            decimal p0 = 0;

                            m_XmlWriter.WriteStartElement(XmlTag.Art_Prc0);
                            // Column 20 holds the price used for IsDocEntrada and IsDocEncForn
                            // types, column 4 the price for all others. Both are written with two
                            // decimals in convert.nfi, e.g. 3.456 becomes "3.46".
                            if (Docum.IsDocEntrada((uint)m_HdrRecord.TpDoc) || Docum.IsDocEncForn((uint)m_HdrRecord.TpDoc))
                                p0 = rdr.GetDecimal(20);
                            else
                                p0 = rdr.GetDecimal(4);



                            m_XmlWriter.WriteString(p0.ToString("0.00", convert.nfi));
                            m_XmlWriter.WriteEndElement();

                            // The VAT column is written as an absolute value, so -23 is sent as
                            // "23"; a rate of 0 leaves the element out.
                            short iva0 = Math.Abs(rdr.GetInt16(7));
                            if (iva0 != 0)
                            {
                                m_XmlWriter.WriteStartElement(XmlTag.Art_IvaTx0);
                                m_XmlWriter.WriteString(iva0.ToString());
                                m_XmlWriter.WriteEndElement();
                            }
                            // Bits 0, 1 and 2 of the flags column each add an element with value
                            // "1": serial-number control, lot control and expiry-date control.
                            ushort flgs = (ushort)rdr.GetInt16(3);
                            if (flgs.GetBit(0))
                            {
                                m_XmlWriter.WriteStartElement(XmlTag.Art_CtrlNrSerie);
                                m_XmlWriter.WriteString("1");
                                m_XmlWriter.WriteEndElement();
                            }
                            if (flgs.GetBit(1))
                            {
                                m_XmlWriter.WriteStartElement(XmlTag.Art_CtrlLote);
                                m_XmlWriter.WriteString("1");
                                m_XmlWriter.WriteEndElement();
                            }
                            if (flgs.GetBit(2))
                            {
                                m_XmlWriter.WriteStartElement(XmlTag.Art_CtrlDtVal);
                                m_XmlWriter.WriteString("1");
                                m_XmlWriter.WriteEndElement();
                            }


                            // Closes MainRec, then SKU.
                            m_XmlWriter.WriteEndElement();
                            m_XmlWriter.WriteEndElement();
                        }

                    }
                }

            }

            /// <summary>
            /// Writes docheader. Series, dates, warehouse, third-party number, payment, shipping
            /// and document number are always present; the other elements depend on the header, the
            /// third party and the document type.
            /// </summary>
            void CreateHeader()
            {
                m_XmlWriter.WriteStartElement(XmlTag.Hdr_Header);
                m_XmlWriter.WriteStartElement(XmlTag.Hdr_Serie);
                // Doc.Serie carries the decoded type, the same text as the docID attribute.
                m_XmlWriter.WriteString(Docum.Decode((uint)m_HdrRecord.TpDoc));
                m_XmlWriter.WriteEndElement();

                m_XmlWriter.WriteStartElement(XmlTag.Hdr_DtDoc);
                // Both dates are written as the stored numbers converted with ToString, with no
                // date formatting.
                m_XmlWriter.WriteString(m_HdrRecord.DtDocum.ToString());
                m_XmlWriter.WriteEndElement();

                m_XmlWriter.WriteStartElement(XmlTag.Hdr_DtLimit);
                m_XmlWriter.WriteString(m_HdrRecord.DtLimite.ToString());
                m_XmlWriter.WriteEndElement();

                m_XmlWriter.WriteStartElement(XmlTag.Hdr_Arm);
                // The warehouse comes from the company configuration, not from the header's own
                // NrArm.
                m_XmlWriter.WriteString(Program.Config.Company.NrArm.ToString());
                m_XmlWriter.WriteEndElement();

                // A positive Anulado value is written as the deletion reason and later also
                // produces XMLAnulaDoc.
                if (m_HdrRecord.Anulado > 0)
                {
                    m_XmlWriter.WriteStartElement(XmlTag.Hdr_MotDelDoc);
                    m_XmlWriter.WriteString(m_HdrRecord.Anulado.ToString());
                    m_XmlWriter.WriteEndElement();
                }

                // The exemption text is chosen by document direction: IsDocEntrada and
                // IsDocEncForn types send FornIsencIVA as Doc.TxtIVA, all others send CliIsencIVA
                // as Doc.DLIVA. An empty text for the chosen side writes nothing, even when the
                // other side has one.
                bool hasIVAExemp = !string.IsNullOrEmpty(m_TercRecord.CliIsencIVA)
                                        ||
                                        !string.IsNullOrEmpty(m_TercRecord.FornIsencIVA);
                if (hasIVAExemp)
                {
                    if (Docum.IsDocEntrada((uint)m_HdrRecord.TpDoc) || Docum.IsDocEncForn((uint)m_HdrRecord.TpDoc))
                    {
                        if (!string.IsNullOrEmpty(m_TercRecord.FornIsencIVA))
                        {
                            m_XmlWriter.WriteStartElement(XmlTag.Hdr_ForIsencIVA);
                            m_XmlWriter.WriteString(m_TercRecord.FornIsencIVA);
                            m_XmlWriter.WriteEndElement();
                        }
                    }
                    else
                    {
                        if (!string.IsNullOrEmpty(m_TercRecord.CliIsencIVA))
                        {
                            m_XmlWriter.WriteStartElement(XmlTag.Hdr_CliIsencIVA);
                            m_XmlWriter.WriteString(m_TercRecord.CliIsencIVA);
                            m_XmlWriter.WriteEndElement();
                        }
                    }
                }
                // Same number choice as entityID: the supplier number for IsDocEntrada and
                // IsDocEncForn types, otherwise the customer number, with negatives sent as 0.
                m_XmlWriter.WriteStartElement(XmlTag.Hdr_NrTerc);
                long nrTerc = 0;
                if (Docum.IsDocEntrada((uint)m_HdrRecord.TpDoc) || Docum.IsDocEncForn((uint)m_HdrRecord.TpDoc))
                {
                    nrTerc = m_TercRecord.NrFor;
                }
                else
                {
                    nrTerc = m_TercRecord.NrCli;
                }
                if (nrTerc < 0) nrTerc = 0;
                m_XmlWriter.WriteString(nrTerc.ToString());
                m_XmlWriter.WriteEndElement();

                // Only third parties with TpTerc 1 add Ter.TerDiv, which holds the third party's
                // own key.
                if (m_TercRecord.TpTerc == 1)
                {
                    m_XmlWriter.WriteStartElement(XmlTag.Hdr_TerDiv);
                    m_XmlWriter.WriteString(m_TercRecord.AI_Terc.ToString());
                    m_XmlWriter.WriteEndElement();
                }

                // Branch 0 leaves Ter.Filial out.
                if (m_TercRecord.NrFil != 0)
                {
                    m_XmlWriter.WriteStartElement(XmlTag.Hdr_TerFilial);
                    m_XmlWriter.WriteString(m_TercRecord.NrFil.ToString());
                    m_XmlWriter.WriteEndElement();
                }

                m_XmlWriter.WriteStartElement(XmlTag.Hdr_CPag);
                m_XmlWriter.WriteString(m_HdrRecord.CPag.ToString());
                m_XmlWriter.WriteEndElement();

                m_XmlWriter.WriteStartElement(XmlTag.Hdr_MExp);
                m_XmlWriter.WriteString(m_HdrRecord.MExp.ToString());
                m_XmlWriter.WriteEndElement();

                m_XmlWriter.WriteStartElement(XmlTag.Hdr_NrDoc);
                m_XmlWriter.WriteString(m_HdrRecord.NrDoc.ToString());
                m_XmlWriter.WriteEndElement();

                // The regularisation code is sent only when the document type reports
                // IsDocRegularizacao.
                if (m_Hdr.TpDocRecord.IsDocRegularizacao())
                {
                    m_XmlWriter.WriteStartElement(XmlTag.Hdr_CodRegul);
                    m_XmlWriter.WriteString(m_HdrRecord.CodRegul.ToString());
                    m_XmlWriter.WriteEndElement();
                }            

                // Header discounts are sent only when positive, formatted like 5 to "5.00".
                if (m_HdrRecord.Descnt > 0)
                {
                    m_XmlWriter.WriteStartElement(XmlTag.Hdr_Dsc0);
                    m_XmlWriter.WriteString(m_HdrRecord.Descnt.ToString("0.00", convert.nfi));
                    m_XmlWriter.WriteEndElement();

                }
                if (m_HdrRecord.Descnt1 > 0)
                {
                    m_XmlWriter.WriteStartElement(XmlTag.Hdr_Dsc1);
                    m_XmlWriter.WriteString(m_HdrRecord.Descnt1.ToString("0.00", convert.nfi));
                    m_XmlWriter.WriteEndElement();
                }

                // Both totals are left out for document types flagged not to send prices.
                if (!m_NotSendPriceToBelsaVia) {
                m_XmlWriter.WriteStartElement(XmlTag.Hdr_TotBruto);
                m_XmlWriter.WriteString(m_HdrRecord.TotBruto.ToString("0.00", convert.nfi));
                m_XmlWriter.WriteEndElement();

                m_XmlWriter.WriteStartElement(XmlTag.Hdr_TotDoc);
                m_XmlWriter.WriteString(m_HdrRecord.TotDoc.ToString("0.00", convert.nfi));
                m_XmlWriter.WriteEndElement();
                }

                if (m_HdrRecord.Anulado > 0) {
                    // Separate single-element XML for a cancelled document, exposed through
                    // XMLAnulaDoc. docID here is the decoded type together with the number, unlike
                    // the type-only docID of the main document, and MotDel carries the Anulado
                    // value. The declaration text is fixed in the string.
                    XMLAnulaDoc = string.Format("<?xml version=\"1.0\" encoding=\"windows-1252\"?><document " + XmlAttr.Docum_DocID + "='{0}' " + XmlAttr.Docum_MotDel + "='{1}' retID='s' status='s'/>", Docum.Decode((uint)m_HdrRecord.TpDoc, (ulong)m_HdrRecord.NrDoc), m_HdrRecord.Anulado);
                }        

                // Header user fields use table type 1 and the document key.
                if (m_Hdr.TpDocRecord.NrTabCDUDoc > 0)
                {
                    this.SetCDU(m_Hdr.TpDocRecord.NrTabCDUDoc, 1, m_HdrRecord.AI_Doc);
                }
                if (!string.IsNullOrEmpty(m_HdrRecord.Obs))
                {
                    m_XmlWriter.WriteStartElement(XmlTag.Hdr_Obs);
                    m_XmlWriter.WriteString(m_HdrRecord.Obs);
                    m_XmlWriter.WriteEndElement();
                }

                // Only a non-empty signature brings in its version, entry date, entry time and,
                // when the type has one, the signature prefix.
                if (!string.IsNullOrEmpty(m_HdrRecord.Signature))
                {
                    m_XmlWriter.WriteStartElement(XmlTag.Hdr_Assin);
                    m_XmlWriter.WriteString(m_HdrRecord.Signature);
                    m_XmlWriter.WriteEndElement();

                    m_XmlWriter.WriteStartElement(XmlTag.Hdr_AssinVersao);
                    m_XmlWriter.WriteString(m_HdrRecord.SignatureVersion.ToString());
                    m_XmlWriter.WriteEndElement();

                    m_XmlWriter.WriteStartElement(XmlTag.Hdr_DtAss);
                    m_XmlWriter.WriteString(m_HdrRecord.SystemEntryDate.ToString());
                    m_XmlWriter.WriteEndElement();

                    m_XmlWriter.WriteStartElement(XmlTag.Hdr_HrAss);
                    // The time is padded to six digits, so 93005 is written as "093005".
                    string hms = m_HdrRecord.SystemEntryTime.ToString("000000");
                    m_XmlWriter.WriteString(hms);
                    m_XmlWriter.WriteEndElement();

                    if (!string.IsNullOrEmpty(m_Hdr.TpDocRecord.PrefSign))
                    {
                        m_XmlWriter.WriteStartElement(XmlTag.Hdr_PrefixAss);
                        m_XmlWriter.WriteString(m_Hdr.TpDocRecord.PrefSign);
                        m_XmlWriter.WriteEndElement();
                    }

                }



                // CodAT is sent only when it is not empty and the header reports it as manually
                // entered.
                if (!string.IsNullOrEmpty(m_HdrRecord.CodAT) && m_HdrRecord.ManualCodAT())
                {
                    m_XmlWriter.WriteStartElement(XmlTag.Hdr_CodAT);
                    m_XmlWriter.WriteString(m_HdrRecord.CodAT);
                    m_XmlWriter.WriteEndElement();
                }

                // Closes docheader.
                m_XmlWriter.WriteEndElement();

            }



            /// <summary>
            /// Writes one CDU.nn element for each observation row of the record. Numbering starts
            /// at 1 on every call, so a header, each line and each detail restart at CDU.01.
            /// tipoTab is 1 for the header, 2 for a line and 3 for a detail.
            /// </summary>
            void SetCDU(byte nrTab, short tipoTab, long airec)
            {
                TBLCDU.Record cdu = null;
                bool altera = false;
                var items = TBLDocObs.Get(tipoTab, airec);
                int x = 1;
                foreach (var iobs in items)
                {
                    altera = false;
                    // The field definition is looked up by the observation's table, the table
                    // number passed in and the observation's line.
                    cdu = m_DocCDU.Get(iobs.Tabela, nrTab, iobs.Linha);
                    if (cdu != null)
                    {
                        // A definition with a nonzero Tabela makes the value be treated as a
                        // number that is sent one higher.
                        if (cdu.Tabela != 0)
                        {
                            altera = true;
                        }
                    }
                    m_XmlWriter.WriteStartElement(string.Format(XmlTag.Hdr_CDU, x));

                    if (altera)
                    {
                        short n = 0;
                        // A value that does not convert to Int16 leaves n at 0, so "3" is sent as
                        // "4" and "abc" as "1". Without a matching definition, the text goes out
                        // unchanged.
                        try { n = Convert.ToInt16(iobs.Obs); }
                        catch { }
                        m_XmlWriter.WriteString((n + 1).ToString());
                    }
                    else
                    {
                        m_XmlWriter.WriteString(iobs.Obs);
                    }
                    m_XmlWriter.WriteEndElement();
                    x++;
                }
            }
            /// <summary>
            /// Writes docitems with one rec per line whose quantity or bonus is nonzero, reporting
            /// progress through HndPbar. A document without lines produces no docitems element at
            /// all.
            /// </summary>
            void CreateLan()
            {
                if ((m_LanRecord = m_Lan.First()) == null) return;
                m_XmlWriter.WriteStartElement(XmlTag.Lan_Items);

                HndPbar(0, "A processar os lançamentos...");

                int countRecs = 0;
                m_LanRecord = m_Lan.First();
                while (m_LanRecord != null)
                {
                    HndPbar(Math.Min(((++countRecs) * 100) / m_CountLan, 99), null);

                    // Order types keep the quantities stored on the line. For other types,
                    // articles with serial, lot or expiry control take their quantities from the
                    // sum of their details.
                    if (!Docum.IsDocEnc((uint)m_HdrRecord.TpDoc))
                    {
                        // Actualiza qtd a partir do TBL_DocLanAgr
                        if ((m_Lan.ArtRecord.HasNrSerieFlag() ||
                            m_Lan.ArtRecord.HasLoteFlag() ||
                            m_Lan.ArtRecord.HasDtValFlag()))
                        {
                            // Sums the quantity and bonus of the current line's detail rows in a
                            // single query.
                            string sql = string.Format("SELECT SUM({0}) Qtd, SUM({1}) QtdB " +
                                                      "FROM {2} " +
                                                      "WHERE {3}={4};"
                                                      , TBLDocLanAgr.FN.Qtd, TBLDocLanAgr.FN.QtdBonus,
                                                      DocLanAgr.TBLName,
                                                      TBLDocLan.FN.AI_Lan, m_LanRecord.AI_Lan);

                            using (SqlCeDataReader rdr = DB.ExecReader(sql))
                            {
                                if (rdr.Read())
                                {
                                    // SUM over no rows gives NULL, read here as zero. A tracked
                                    // line without details therefore ends up with both quantities
                                    // 0 and is skipped below; details of 2 and 3 give a line
                                    // quantity of 5.
                                    decimal qtd = rdr.IsDBNull(0) ? Decimal.Zero : rdr.GetDecimal(0);
                                    decimal qtdBonus = rdr.IsDBNull(1) ? Decimal.Zero : rdr.GetDecimal(1);

                                    if (m_LanRecord.Qtd != qtd)
                                    {
                                        m_LanRecord.Qtd = qtd;
                                    }
                                    if (m_LanRecord.QtdBonus != qtdBonus)
                                    {
                                        m_LanRecord.QtdBonus = qtdBonus;
                                    }
                                }
                            }
                        }
                    }//IF IsDocEnc
                    // Lines where both quantity and bonus are zero produce no rec element.
                    if ((m_LanRecord.Qtd == 0) && (m_LanRecord.QtdBonus == 0)) { }
                    else
                    {
                        m_XmlWriter.WriteStartElement(XmlTag.Lan_Rec);
                        // Article code type 0 uses the Cod.Codigo element name, any other value
                        // Cod.Opcional; both carry the article's CodArt.
                        if (Program.Config.Art.TpCod == 0)
                        {
                            m_XmlWriter.WriteStartElement(XmlTag.Lan_CodArt);
                        }
                        else
                        {
                            m_XmlWriter.WriteStartElement(XmlTag.Lan_CodOpc);
                        }
                        m_XmlWriter.WriteString(m_Lan.ArtRecord.CodArt);
                        m_XmlWriter.WriteEndElement();

                        m_XmlWriter.WriteStartElement(XmlTag.Lan_Qtd);
                        // Quantities go through the module's convert.ToString rather than a format
                        // string, unlike the header values.
                        m_XmlWriter.WriteString(convert.ToString(m_LanRecord.Qtd));
                        m_XmlWriter.WriteEndElement();

                        // Bonus quantity is sent only when positive, but the alternative quantity
                        // is always sent.
                        if (m_LanRecord.QtdBonus > 0)
                        {
                            m_XmlWriter.WriteStartElement(XmlTag.Lan_QtdBonus);
                            m_XmlWriter.WriteString(convert.ToString(m_LanRecord.QtdBonus));
                            m_XmlWriter.WriteEndElement();
                        }

                        m_XmlWriter.WriteStartElement(XmlTag.Lan_QtdA);
                        m_XmlWriter.WriteString(convert.ToString(m_LanRecord.QtdA));
                        m_XmlWriter.WriteEndElement();

                        if (!m_NotSendPriceToBelsaVia)
                        {
                            m_XmlWriter.WriteStartElement(XmlTag.Lan_UniB);
                            // A negative line VAT rate makes the VAT-inclusive unit price UniBIVA
                            // be sent instead of UniB.
                            m_XmlWriter.WriteString(convert.ToString(m_LanRecord.TxIVA >= 0 ? m_LanRecord.UniB : m_LanRecord.UniBIVA));
                            m_XmlWriter.WriteEndElement();
                        }

                        // Each of the eight line discounts is sent only when nonzero.
                        if (m_LanRecord.Descnt != 0)
                        {
                            m_XmlWriter.WriteStartElement(XmlTag.Lan_DscLin0);
                            m_XmlWriter.WriteString(convert.ToString(m_LanRecord.Descnt));
                            m_XmlWriter.WriteEndElement();
                        }
                        if (m_LanRecord.Descnt1 != 0)
                        {
                            m_XmlWriter.WriteStartElement(XmlTag.Lan_DscLin1);
                            m_XmlWriter.WriteString(convert.ToString(m_LanRecord.Descnt1));
                            m_XmlWriter.WriteEndElement();
                        }
                        if (m_LanRecord.Descnt2 != 0)
                        {
                            m_XmlWriter.WriteStartElement(XmlTag.Lan_DscLin2);
                            m_XmlWriter.WriteString(convert.ToString(m_LanRecord.Descnt2));
                            m_XmlWriter.WriteEndElement();
                        }
                        if (m_LanRecord.Descnt3 != 0)
                        {
                            m_XmlWriter.WriteStartElement(XmlTag.Lan_DscLin3);
                            m_XmlWriter.WriteString(convert.ToString(m_LanRecord.Descnt3));
                            m_XmlWriter.WriteEndElement();
                        }
                        if (m_LanRecord.Descnt4 != 0)
                        {
                            m_XmlWriter.WriteStartElement(XmlTag.Lan_DscLin4);
                            m_XmlWriter.WriteString(convert.ToString(m_LanRecord.Descnt4));
                            m_XmlWriter.WriteEndElement();
                        }
                        if (m_LanRecord.Descnt5 != 0)
                        {
                            m_XmlWriter.WriteStartElement(XmlTag.Lan_DscLin5);
                            m_XmlWriter.WriteString(convert.ToString(m_LanRecord.Descnt5));
                            m_XmlWriter.WriteEndElement();
                        }
                        if (m_LanRecord.Descnt6 != 0)
                        {
                            m_XmlWriter.WriteStartElement(XmlTag.Lan_DscLin6);
                            m_XmlWriter.WriteString(convert.ToString(m_LanRecord.Descnt6));
                            m_XmlWriter.WriteEndElement();
                        }
                        if (m_LanRecord.Descnt7 != 0)
                        {
                            m_XmlWriter.WriteStartElement(XmlTag.Lan_DscLin7);
                            m_XmlWriter.WriteString(convert.ToString(m_LanRecord.Descnt7));
                            m_XmlWriter.WriteEndElement();
                        }


                        // The linked document is sent only when both its type and number are
                        // nonzero, decoded as one text.
                        if (m_LanRecord.LinkFaturaTpDoc != 0 && m_LanRecord.LinkFaturaNrDoc != 0)
                        {
                            m_XmlWriter.WriteStartElement(XmlTag.LinkNCretido);
                            m_XmlWriter.WriteString(Docum.Decode((uint)m_LanRecord.LinkFaturaTpDoc, (ulong)m_LanRecord.LinkFaturaNrDoc));
                            m_XmlWriter.WriteEndElement();
                        }

                        // Articles with a movement formula always send measures 0 to 5, even when
                        // they are zero; measure 6 is sent only when nonzero.
                        if (m_Lan.ArtRecord.NrFormulaMovimentacao != 0)
                        {
                            m_XmlWriter.WriteStartElement(XmlTag.Lan_QtdMed0);
                            m_XmlWriter.WriteString(convert.ToString(m_LanRecord.QtdMed0));
                            m_XmlWriter.WriteEndElement();

                            m_XmlWriter.WriteStartElement(XmlTag.Lan_QtdMed1);
                            m_XmlWriter.WriteString(convert.ToString(m_LanRecord.QtdMed1));
                            m_XmlWriter.WriteEndElement();

                            m_XmlWriter.WriteStartElement(XmlTag.Lan_QtdMed2);
                            m_XmlWriter.WriteString(convert.ToString(m_LanRecord.QtdMed2));
                            m_XmlWriter.WriteEndElement();

                            m_XmlWriter.WriteStartElement(XmlTag.Lan_QtdMed3);
                            m_XmlWriter.WriteString(convert.ToString(m_LanRecord.QtdMed3));
                            m_XmlWriter.WriteEndElement();

                            m_XmlWriter.WriteStartElement(XmlTag.Lan_QtdMed4);
                            m_XmlWriter.WriteString(convert.ToString(m_LanRecord.QtdMed4));
                            m_XmlWriter.WriteEndElement();

                            m_XmlWriter.WriteStartElement(XmlTag.Lan_QtdMed5);
                            m_XmlWriter.WriteString(convert.ToString(m_LanRecord.QtdMed5));
                            m_XmlWriter.WriteEndElement();

                            if (m_LanRecord.QtdMed6 != 0)
                            {
                                m_XmlWriter.WriteStartElement(XmlTag.Lan_QtdMed6);
                                m_XmlWriter.WriteString(convert.ToString(m_LanRecord.QtdMed6));
                                m_XmlWriter.WriteEndElement();
                            }
                        }

                        // Line user fields use table type 2 and the line key.
                        if (m_Lan.ArtRecord.TabCpAdicArt > 0)
                        {
                            this.SetCDU(m_Lan.ArtRecord.TabCpAdicArt, 2, m_LanRecord.AI_Lan);
                        }

                        if (!string.IsNullOrEmpty(m_LanRecord.Obs))
                        {
                            m_XmlWriter.WriteStartElement(XmlTag.Lan_Obs);
                            m_XmlWriter.WriteString(m_LanRecord.Obs);
                            m_XmlWriter.WriteEndElement();
                        }

                        // Only articles with serial, lot or expiry control get a details block.
                        if ((m_Lan.ArtRecord.HasNrSerieFlag() ||
                            m_Lan.ArtRecord.HasLoteFlag() ||
                            m_Lan.ArtRecord.HasDtValFlag()))
                        {
                            this.CreateLanAgr(m_Lan.ArtRecord);
                        }

                        // Closes rec; the cursor then moves on for both written and skipped lines.
                        m_XmlWriter.WriteEndElement(); // rec					
                    }//IF não 0 e ñ DocEnc
                    m_LanRecord = m_Lan.Next();
                }
                m_XmlWriter.WriteEndElement();  // docitems
                HndPbar(100, "A processar os lançamentos...");
            }

            /// <summary>
            /// Writes details with one agr per detail row of the current line. Every flag is read
            /// from m_Lan.ArtRecord, the article of the line under the cursor.
            /// </summary>
            void CreateLanAgr(TBLArt.Record artrecord)
            {
                using (DocLanAgr lanagr = new DocLanAgr(DB, m_Hdr, m_HdrRecord, m_LanRecord, m_Lan.ArtRecord))
                {
                    object[] lanKey = new object[] { m_LanRecord.AI_Lan };
                    lanagr.Load(DocBase.TIndex.TBLDocLanAgr_IX_AI_Lan, lanKey, lanKey);

                    TBLDocLanAgr.Record agrrec = null;
                    // A line without detail rows gets no details element, not even an empty one.
                    if ((agrrec = lanagr.First()) == null) return;
                    m_XmlWriter.WriteStartElement(XmlTag.Lan_Agr);

                    // The article's control flags are read once and reused for every detail.
                    bool nrserie = m_Lan.ArtRecord.HasNrSerieFlag();
                    bool lote = m_Lan.ArtRecord.HasLoteFlag();
                    bool dtval = m_Lan.ArtRecord.HasDtValFlag();
                    bool qtdA = m_Lan.ArtRecord.HasQtdAFlag();
                    for (agrrec = lanagr.First(); agrrec != null; agrrec = lanagr.Next())
                    {
                        m_XmlWriter.WriteStartElement(XmlTag.Agr_Agr);
                        // Detail user fields come first inside agr, using table type 3 and the
                        // detail key.
                        if (m_Lan.ArtRecord.TabCpAdicAgr > 0)
                        {
                            this.SetCDU(m_Lan.ArtRecord.TabCpAdicAgr, 3, agrrec.AI_Agr);
                        }
                        // With serial control and a serial number present, lot and expiry follow
                        // the serial number. Without a serial number, this detail sends neither,
                        // even when the article tracks them.
                        if (nrserie && !string.IsNullOrEmpty(lanagr.ArtAgrRecord.NrSerie))
                        {
                            m_XmlWriter.WriteStartElement(XmlTag.Agr_NrSerie);  // numero serie
                            m_XmlWriter.WriteString(lanagr.ArtAgrRecord.NrSerie);
                            m_XmlWriter.WriteEndElement();

                            if (lote && !string.IsNullOrEmpty(lanagr.ArtAgrRecord.Lote))
                            {
                                m_XmlWriter.WriteStartElement(XmlTag.Agr_Lote); // Lote
                                m_XmlWriter.WriteString(lanagr.ArtAgrRecord.Lote);
                                m_XmlWriter.WriteEndElement();
                            }
                            if (dtval && lanagr.ArtAgrRecord.DtVal != 0)
                            {
                                m_XmlWriter.WriteStartElement(XmlTag.Agr_DtVal); // DtValidade
                                m_XmlWriter.WriteString(lanagr.ArtAgrRecord.DtVal.ToString());
                                m_XmlWriter.WriteEndElement();
                            }
                        }
                        else if (lote || dtval)
                        {
                            switch (m_Lan.ArtRecord.FMCtrl)
                            {
                                case TBLArt.FlgMainCtrl.Lote:
                                    if (lote && !string.IsNullOrEmpty(lanagr.ArtAgrRecord.Lote))
                                    {
                                        m_XmlWriter.WriteStartElement(XmlTag.Agr_Lote);  // Lote
                                        m_XmlWriter.WriteString(lanagr.ArtAgrRecord.Lote);
                                        m_XmlWriter.WriteEndElement();

                                        if (dtval && lanagr.ArtAgrRecord.DtVal != 0)
                                        {
                                            m_XmlWriter.WriteStartElement(XmlTag.Agr_DtVal); // DtValidade
                                            m_XmlWriter.WriteString(lanagr.ArtAgrRecord.DtVal.ToString());
                                            m_XmlWriter.WriteEndElement();
                                        }
                                    }
                                    break;
                                case TBLArt.FlgMainCtrl.DtVal:
                                    if (dtval && lanagr.ArtAgrRecord.DtVal != 0)
                                    {
                                        m_XmlWriter.WriteStartElement(XmlTag.Agr_DtVal); // DtValidade
                                        m_XmlWriter.WriteString(lanagr.ArtAgrRecord.DtVal.ToString());
                                        m_XmlWriter.WriteEndElement();

                                        if (lote && !string.IsNullOrEmpty(lanagr.ArtAgrRecord.Lote))
                                        {
                                            m_XmlWriter.WriteStartElement(XmlTag.Agr_Lote);  // Lote
                                            m_XmlWriter.WriteString(lanagr.ArtAgrRecord.Lote);
                                            m_XmlWriter.WriteEndElement();
                                        }
                                    }
                                    break;
                            }
                        }

                        // Quantity is always written; bonus only when positive; the alternative
                        // quantity only when the article has that flag.
                        m_XmlWriter.WriteStartElement(XmlTag.Agr_Qtd);  // Qtd
                        m_XmlWriter.WriteString(convert.ToString(agrrec.Qtd));
                        m_XmlWriter.WriteEndElement();

                        if (agrrec.QtdBonus > 0)
                        {
                            m_XmlWriter.WriteStartElement(XmlTag.Agr_QtdBonus);  // QtdBonus
                            m_XmlWriter.WriteString(convert.ToString(agrrec.QtdBonus));
                            m_XmlWriter.WriteEndElement();
                        }

                        if (qtdA)
                        {
                            m_XmlWriter.WriteStartElement(XmlTag.Agr_QtdA); // QtdA
                            m_XmlWriter.WriteString(convert.ToString(agrrec.QtdA));
                            m_XmlWriter.WriteEndElement();
                        }

                        m_XmlWriter.WriteEndElement();  // agr
                    }//fOR agregaçoes
                    m_XmlWriter.WriteEndElement();  // details
                }

            }

            #endregion
        }
        #endregion


        #region XmlCheckRsp

        /// <summary>
        /// Reads a reply whose root element is "document" and reports whether it carries an error
        /// attribute. Nothing is written to the database.
        /// </summary>
        public class XmlCheckResponse : XmlResponseBase
        {
            public XmlCheckResponse()
            {
                // The base class reader searches for this name when looking for the root.
                this.RootTag = "document";
            }

            #region Public Methods

            /// <summary>
            /// Only the CheckResponse mode is handled; any other mode fails the assertion and
            /// returns -1.
            /// </summary>
            public override int TransferData(Stream strm, int cntlen)
            {
                Init();
                switch (m_ExecMode)
                {
                    case ExecMode.CheckResponse:
                        return this.CheckResponse(strm, cntlen);
                }
                Trace.Assert(false, "[TransferData] Modo de execução inválido.");
                return -1;
            }
            #endregion

            #region Private Methods
            
            /// <summary>
            /// Returns 0 and sets ResponseCode OK when the root has attributes and neither rc nor
            /// err has a value. It returns -1 with the root element's text in ErrMsg when rc or err
            /// is present, when the root has no attributes, or when no root is found.
            /// </summary>
            int CheckResponse(Stream strm, int cntlen)
            {
                m_XmlReader = XmlReader.Create(strm, this.SetXmlReaderSettings());
                // Reads node by node until the element named RootTag is reached. At end of stream
                // Read returns false and the loop stops on a node with a different name.
                do
                {
                    if (!m_XmlReader.Read()) break;
                } while (m_XmlReader.Name != RootTag);

                // Reaching the end without the root gives the "missing root" error.
                if (m_XmlReader.Name != RootTag)
                {
                    ErrMsg = "Raiz de documento inexistente.";
                    return -1;
                }

                // A root without any attributes also counts as an error and falls to the else
                // branch.
                if (m_XmlReader.HasAttributes)
                {   //<rc ... >   //<err ...>   //<ok ...>
                    string rc = m_XmlReader.GetAttribute("rc");
                    string err = m_XmlReader.GetAttribute("err");
                    //Mensagem de erro
                    if (!string.IsNullOrEmpty(rc) || !string.IsNullOrEmpty(err))
                    {
                        if (m_XmlReader.Name == "rc") ResponseCode = RespCode.RC;
                        else if (m_XmlReader.Name == "err") ResponseCode = RespCode.Err;
                        // ReadOuterXml returns the whole root element as text, which is kept as
                        // both error message and description.
                        ErrMsg = ResponseDescription = m_XmlReader.ReadOuterXml();
                        return -1;
                    }
                    else
                    {
                        ResponseCode = RespCode.OK;
                        // The fixed success text is followed by the root's inner XML.
                        ResponseDescription = "O Documento foi inserido no BELSAVIA com sucesso.\n" + m_XmlReader.ReadInnerXml();

                        return 0;
                    }
                }
                else
                {
                    // Same as the error case, but ResponseCode is left unchanged.
                    ErrMsg = ResponseDescription = m_XmlReader.ReadOuterXml();
                    return -1;
                }
            }

            #endregion
        }
        #endregion
        #region XmlResponse

        /// <summary>
        /// Imports a reply into the database. The root may hold SKULIST and TERLIST blocks and any
        /// number of DOC blocks; each DOC becomes a header with its lines and details, imported in
        /// its own transaction.
        /// </summary>
        public class XmlResponse : XmlResponseBase
        {
            /// <summary>
            /// Attribute names read from Det elements inside a line's Agr block, plus the DocID
            /// attribute of DOC.
            /// </summary>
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
            /// <summary>
            /// Element names of the incoming reply; they differ from the outgoing names used by
            /// XmlBuildDoc.
            /// </summary>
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
                public const string Hdr_Dsc0 = "Dsc0";
                public const string Hdr_Dsc1 = "Dsc1";
                public const string Hdr_Obs = "Obs";
                public const string Hdr_AssDigit = "Ass.AssDigit";
                public const string Hdr_AssDigitVersao = "versao";
                public const string Hdr_AssDigitData = "DataAss";
                public const string Hdr_AssDigitHora = "HoraAss";
                public const string Hdr_CodAT = "CodAT";


                public const string Lan_Line = "Line";
                public const string Lan_Sku = "Sku";
                public const string Lan_TxIVA = "TxIVA";
                public const string Lan_Qtd = "Qtd";
                public const string Lan_QtdBonus = "QtdBonus";
                public const string Lan_QtdA = "QtdAlt";
                public const string Lan_UniB = "UnBru";
                public const string Lan_UniL = "UnLiq";
                public const string Lan_Dsc0 = "Dsc0";
                public const string Lan_Dsc1 = "Dsc1";
                public const string Lan_Dsc2 = "Dsc2";
                public const string Lan_Dsc3 = "Dsc3";
                public const string Lan_Dsc4 = "Dsc4";
                public const string Lan_Dsc5 = "Dsc5";
                public const string Lan_Dsc6 = "Dsc6";
                public const string Lan_Dsc7 = "Dsc7";
                public const string Lan_Obs = "Obs";

                public const string Agr_Agr = "Agr";
                public const string Agr_Det = "Det";
                public const string Agr_Qtd = "Qtd";  
                public const string Agr_QtdA = "QtdAlt";  

            }

            /// <summary>
            /// Signature values shared between ExecDoc and ExecHdr. ExecDoc clears them when a
            /// Header starts and reads them after the whole DOC; ExecHdr fills them. Being static,
            /// they are shared by every instance and every subclass.
            /// </summary>
            static string m_stVersao;
            static string m_stData;
            static string m_stHora;
            static string m_stAss;

            public XmlResponse(BD_Base db) : base(db)
            {
            }

            #region Public Methods
            /// <summary>
            /// Write2DB imports into the database; Write2File goes to the base class. Any other
            /// mode fails the assertion and returns -1.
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
                }
                Trace.Assert(false, "[TransferData] Modo de execução inválido.");
                return -1;
            }
            #endregion

            /// <summary>
            /// Number of the last DOC whose header was created, copied from Parse's nrDocum.
            /// </summary>
            public long NrDoc { get; set; }

            #region Private Methods

            #region Database
            /// <summary>
            /// Finds the root, rejects replies whose root carries rc or err, then runs Parse over
            /// the rest of the reader. It returns -1 with ErrMsg on any failure, including an
            /// exception.
            /// </summary>
            int Write2DataBase(Stream strm, int cntlen)
            {
                Length = cntlen;
                m_XmlReader = XmlReader.Create(strm, this.SetXmlReaderSettings());
                // Sets progress to 100 and closes the reader once. It runs on each exit and again
                // in finally; the second run finds the reader null and only repeats the progress
                // update.
                Action CloseXmlRead = () =>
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
                        if (!m_XmlReader.Read()) break;
                    } while (m_XmlReader.Name != RootTag);
                    if (m_XmlReader.Name != RootTag)
                    {
                        ErrMsg = "Raiz de documento inexistente.";
                        CloseXmlRead();
                        return -1;
                    }
                    // rc takes priority over err when choosing ResponseCode; the root element's
                    // text becomes the error.
                    bool hasrc = !string.IsNullOrEmpty(m_XmlReader.GetAttribute("rc"));
                    bool haserr = !string.IsNullOrEmpty(m_XmlReader.GetAttribute("err"));
                    if (hasrc || haserr)
                    {
                        if (hasrc) ResponseCode = RespCode.RC;
                        else if (haserr) ResponseCode = RespCode.Err;

                        ErrMsg = ResponseDescription = m_XmlReader.ReadOuterXml();
                        CloseXmlRead();

                        return -1;
                    }
                    string errmsg = string.Empty;
                    string info = string.Empty;
                    long nrDocum = 0;
                    int respCode = 0;

                    // Parse keeps its results in ref locals, which are copied to ResponseCode,
                    // NrDoc and Info here before any error is reported.
                    int reslt = Parse(m_XmlReader, DB, ref errmsg, ref info, cntlen, HndPbar, ref respCode, CancelEvt, ref nrDocum);
                    ResponseCode = (RespCode)respCode;
                    NrDoc = nrDocum;
                    CloseXmlRead();
                    Info = info;
                    if (reslt != 0)
                    {
                        ErrMsg = errmsg;
                        return -1;
                    }



                    return 0;
                }
                catch (Exception ex)
                {
                    ErrMsg = ex.Message;
                    return -1;
                }
                finally
                {
                    CloseXmlRead();
                }

            }

            /// <summary>
            /// Walks every element after the current node. SKULIST and TERLIST are handed to the
            /// article and third-party parsers, and each DOC is imported inside its own
            /// transaction. It returns -1 on the first failed block and 0 otherwise. respcode
            /// becomes RespError when no DOC was seen, and may also be set by ExecDoc.
            /// </summary>
            public static int Parse(XmlReader m_Reader, BD_Base db, ref string errmsg, ref string info, int cntlen, Action<int, string> HndPbar, ref int respcode, CancelEventArgs cancelEvt, ref long nrDocum)
            {
                int result = -1;
                int doccnt = 0;
                int doccountOK = 0;
                // Unlike the instance version, this only sets progress to 100. The reader belongs
                // to the caller and is not closed here.
                Action CloseXmlRead = () =>
                {
                    HndPbar(100, null);
                };
                while (m_Reader.Read())
                {// Processa resposta do BELSAVIA
                    if (m_Reader.NodeType == XmlNodeType.Element)
                    {
                        switch (m_Reader.Name)
                        {
                            case XmlTag.Root:
                                break;
                            case XmlTag.SkuList:
                                {
                                    // ReadSubtree limits the other parser to this element. Closing
                                    // the subtree leaves the outer reader on its end tag, so the
                                    // loop continues after the block.
                                    XmlReader MaintSkuList = m_Reader.ReadSubtree();
                                    int artRecords = 0, artAdded = 0, artDeleted = 0;
                                    result = XmlArt.XmlResponse.Parse(MaintSkuList, db, ref errmsg, 100, HndPbar, ref artRecords, ref artAdded, ref artDeleted, cancelEvt);
                                    MaintSkuList.Close();
                                    MaintSkuList = null;
                                    // A successful list moves on to the next element; a failed one
                                    // stops the whole reply with -1, keeping the errmsg set by
                                    // that parser.
                                    if (result == 0) continue;
                                    CloseXmlRead();
                                    return -1;
                                }

                            case XmlTag.TercList:
                                {
                                    XmlReader MaintTercList = m_Reader.ReadSubtree();
                                    int terRecords = 0, terAdded = 0, terDeleted = 0;
                                    result = XmlTerc.XmlResponse.Parse(MaintTercList, db, ref errmsg, 100, HndPbar, ref terRecords, ref terAdded, ref terDeleted, cancelEvt);
                                    MaintTercList.Close();
                                    MaintTercList = null;
                                    if (result == 0) continue;
                                    CloseXmlRead();

                                    return -1;
                                }

                            case XmlTag.Doc:
                                {
                                    doccnt++;
                                    // Each DOC gets its own transaction: a failure rolls back only
                                    // this document and stops the parse, while earlier DOCs stay
                                    // committed.
                                    db.BeginTransaction();
                                    XmlReader DocNode = m_Reader.ReadSubtree();
                                    result = ExecDoc(DocNode, db, ref errmsg, ref info, ref doccountOK, cntlen, HndPbar, ref respcode, ref nrDocum);
                                    DocNode.Close();
                                    DocNode = null;
                                    if (result != 0)
                                    {
                                        CloseXmlRead();
                                        db.EndTransaction(false);
                                        return -1;
                                    }
                                    db.EndTransaction(true);
                                }
                                break;
                        }
                    }
                }


                // Returning 0 with respcode RespError lets a reply without documents succeed while
                // still signalling that nothing was imported.
                if (doccnt == 0) respcode = (int)RespCode.RespError;
                CloseXmlRead();
                return 0;
            }

            /// <summary>
            /// Imports one DOC subtree. The DOC element gives type and number, Header fills and
            /// inserts the header, and each Line adds a line. The stored signature and the series
            /// are then updated. It returns -1 with errmsg on failure and 0 on success, and also
            /// returns 0 when the document already exists and is not replaced.
            /// </summary>
            private static int ExecDoc(XmlReader DocNode, BD_Base db, ref string errmsg, ref string info, ref int count, int cntlen, Action<int, string> HndPbar, ref int respcode, ref long nrDocum)
            {
                DocHdr Hdr = null;
                TBLDocHdr.Record HdrRecord = null;
                DocLan Lan = null;
                TBLDocLan.Record LanRecord = null;
                long numrecs = 0;

                int c = 0;

                // Disposes and nulls the header and lines. It runs on every exit and again in
                // finally; nulling makes the repeat do nothing.
                Action CloseDB = () =>
                {
                    if (Hdr != null && !Hdr.IsDisposed)
                    {
                        Hdr.Dispose();
                        Hdr = null;
                    }
                    if (Lan != null && !Lan.IsDisposed)
                    {
                        Lan.Dispose();
                        Lan = null;
                    }
                };
                try
                {
                    Hdr = new DocHdr(db);
                    Hdr.IsDocImportado = true;
                    // The header set is indexed by type and number so Get(tp, nr) below can find
                    // an existing document.
                    Hdr.Load(DocBase.TIndex.TBLDocHdr_IX_TpDocNrDoc);

                    while (DocNode.Read())
                    {

                        if ((DocNode.NodeType == XmlNodeType.Element))
                        {
                            switch (DocNode.Name)
                            {
                                // The subtree's first element is the DOC node itself, which
                                // carries the id and the optional record count and source.
                                case XmlTag.Doc:

                                    if (DocNode.HasAttributes)
                                    {
                                        string des = DocNode.GetAttribute(XmlAttr.DocID);
                                        string recs = DocNode.GetAttribute(NrRecs);
                                        string source = DocNode.GetAttribute("DocSource");
                                        // A DOC without DocID is skipped, and reading goes on with
                                        // the following nodes.
                                        if (string.IsNullOrEmpty(des))
                                        {
                                            continue;
                                        }

                                        if (!string.IsNullOrEmpty(recs))
                                        {

                                            // NrRecs sets the divisor for line progress; a count
                                            // of 0 marks the reply as RespError but does not stop
                                            // the import.
                                            numrecs = Convert.ToInt64(recs);
                                            if (numrecs == 0) respcode = (int)RespCode.RespError;
                                            HndPbar(0, "Documento " + des);
                                        }

                                        // DocID must be exactly "series/number"; "A123/45" splits
                                        // into the series "A123" and the number 45.
                                        string[] docuid = des.Split(new char[] { '/' });
                                        if (docuid.Length != 2)
                                        {
                                            CloseDB();
                                            errmsg = "O DocID inválido.";
                                            return -1;
                                        }

                                        // In this company mode the series is replaced by the
                                        // configured TpDocE and the original DocID is kept as
                                        // source, which ends up in the header's Obs. ExecHdr then
                                        // skips the reply's Obs so this value stays.
                                        if (Program.Config.Company.IsTipoMovStockSyncArm())
                                        {
                                            docuid[0] = Docum.Decode((uint)Program.Config.Doc.TpDocE);
                                            source = des;
                                        }

                                        Int64 tp = Docum.Code(docuid[0]);
                                        Int64 nr = 0;

                                        try
                                        {
                                            // A non-numeric number part aborts the document with
                                            // its own message.
                                            nr = Convert.ToInt64(docuid[1]);
                                        }
                                        catch
                                        {
                                            CloseDB();
                                            errmsg = "Número de documento inválido.";
                                            return -1;
                                        }

                                        HdrRecord = Hdr.Get(tp, nr);

                                        // An existing document asks the user first, so the import
                                        // waits on a dialog. Yes deletes the old one and goes on
                                        // to import again; No records the id in info and leaves
                                        // this DOC out.
                                        if (HdrRecord != null)
                                        {
                                            HdrRecord.IsDocImportado = true;
                                            if (MsgBox.YesAnswer(string.Format("O documento {0}/{1} já existe. Substituir?", docuid[0], docuid[1])))
                                            {

                                                if (!Hdr.Delete(DocBase.DeleteMode.ByUser))
                                                {
                                                    errmsg = Hdr.ErrMsg;
                                                    CloseDB();
                                                    return 0;
                                                }
                                            }
                                            else
                                            {
                                                if (string.IsNullOrEmpty(info))
                                                {
                                                    // The first skipped document starts the list and
                                                    // later ones are appended, e.g. "…na B.D. :A123/45;
                                                    // A123/46".
                                                    info = "Os seguintes documentos não foram adicionados porque já existem na B.D. :" + string.Format("{0}/{1}", docuid[0], docuid[1]);
                                                }
                                                else
                                                {
                                                    info += string.Format("; {0}/{1}", docuid[0], docuid[1]);
                                                }
                                                CloseDB();
                                                return 0;
                                            }
                                        }


                                        // A series missing locally is created with flags 0 and a
                                        // placeholder design, so the header below can refer to it.
                                        using (DocTpDoc tpd = new DocTpDoc(db))
                                        {
                                            tpd.Load(DocBase.TIndex.TBLTpDoc_PK_TpDoc);
                                            TBLTpDoc.Record tpdr = tpd.Get(tp);
                                            if (tpdr == null)
                                            {
                                                tpdr = tpd.Create();
                                                tpdr.TpDoc = tp;

                                                tpdr.Flags = 0;
                                                tpdr.Design = "Novo documento.";

                                                tpdr = tpd.Insert();
                                                if (tpdr == null)
                                                {
                                                    CloseDB();
                                                    errmsg = tpd.ErrMsg;
                                                    return -1;
                                                }
                                            }

                                        }
                                        nrDocum = nr;
                                        // The header is only created in memory here; ExecHdr fills
                                        // it from the Header element and inserts it.
                                        HdrRecord = Hdr.Create();
                                        HdrRecord.TpDoc = tp;
                                        HdrRecord.NrDoc = nr;
                                        HdrRecord.IsDocImportado = true;
                                        if(!string.IsNullOrEmpty(source))
                                        HdrRecord.Obs =  source;
                                    }
                                    else continue;
                                    break;
                                // The static signature values are cleared at the start of each
                                // Header, so values from an earlier DOC are not reused.
                                case XmlTag.Hdr_Header:
                                    {
                                        m_stVersao = null;
                                        m_stData = null;
                                        m_stHora = null;
                                        m_stAss = null;
                                        XmlReader HeaderNode = DocNode.ReadSubtree();
                                        // ExecHdr inserts the header and returns the line handler
                                        // through Lan; it is null until this runs, so Line
                                        // elements must follow Header.
                                        int hdrResult = ExecHdr(ref HeaderNode, db, Hdr, ref HdrRecord, ref Lan, ref errmsg);
                                        HeaderNode.Close();
                                        HeaderNode = null;
                                        if (hdrResult == -1)
                                        {
                                            CloseDB();
                                            return -1;
                                        }
                                    }
                                    break;
                                case XmlTag.Lan_Line:
                                    {
                                        XmlReader LanNode = DocNode.ReadSubtree();
                                        // Line progress is c out of NrRecs, e.g. the 2nd of 8
                                        // lines reports 25; without NrRecs no progress is sent for
                                        // lines.
                                        if (numrecs != 0) HndPbar((int)((++c * 100) / numrecs), null);
                                        int lanResult = ExecLan(ref LanNode, db, Hdr, Lan, ref HdrRecord, ref LanRecord, ref errmsg);
                                        LanNode.Close();
                                        LanNode = null;
                                        if (lanResult == -1)
                                        {
                                            CloseDB();
                                            return -1;
                                        }
                                    }
                                    break;
                            }
                        }




                    }

                    // Salva assinatura do documento
                    if (!string.IsNullOrEmpty(m_stVersao) && !string.IsNullOrEmpty(m_stAss))
                        m_stAss = m_stVersao + "," + m_stAss;

                    // With a version, the stored text becomes "version,signature", e.g. "2,abc".
                    // Before saving, the series range is loaded and the document before this one
                    // is checked: when it exists and is not signed, all four signature values are
                    // emptied.
                    if (!string.IsNullOrEmpty(m_stAss))
                    {
                        using (DocHdr bd = new DocHdr(db))
                        {

                            bd.Load(DocBase.TIndex.TBLDocHdr_IX_TpDocNrDoc, new object[] { HdrRecord.TpDoc, 0L }, new object[] { HdrRecord.TpDoc, long.MaxValue });
                            bd.Get(HdrRecord.TpDoc, HdrRecord.NrDoc);
                            TBLDocHdr.Record rc = bd.Prev();
                            if (rc != null && !rc.IsAssinado())
                            {
                                m_stAss = string.Empty;
                                m_stVersao = string.Empty;
                                m_stData = string.Empty;
                                m_stHora = string.Empty;
                            }
                        }

                        // The signature fields are assigned between the two Update calls, and the
                        // second Update below saves them. Missing values default to version 1,
                        // date 0 and time 0.
                        HdrRecord = Hdr.Update();
                        if (HdrRecord != null)
                        {
                            HdrRecord.Signature = m_stAss;
                            HdrRecord.SignatureVersion = string.IsNullOrEmpty(m_stVersao) ? 1 : Convert.ToInt32(m_stVersao);
                            HdrRecord.SystemEntryDate = string.IsNullOrEmpty(m_stData) ? 0 : Convert.ToInt64(m_stData);
                            HdrRecord.SystemEntryTime = string.IsNullOrEmpty(m_stHora) ? 0 : Convert.ToInt32(m_stHora);
                        }
                    }
                    // This save runs for every imported header, signed or not; a failure returns
                    // -1 with the header's message.
                    HdrRecord = Hdr.Update();
                    if (HdrRecord == null)
                    {
                        errmsg = Hdr.ErrMsg;
                        CloseDB();
                        return -1;
                    }

                    // The series row takes this document's date, signature and number as its
                    // latest values.
                    using (DocTpDoc s = new DocTpDoc(db))
                    {
                        object[] tpDocKey = new object[] { HdrRecord.TpDoc };
                        s.Load(DocBase.TIndex.TBLTpDoc_PK_TpDoc, tpDocKey, tpDocKey);
                        TBLTpDoc.Record srec = s.First();
                        // Returning from inside the try still runs finally, which releases the
                        // header and lines.
                        if (srec == null)
                        {
                            errmsg = "A série de documentos não existe na B.D.";
                            return -1;
                        }

                        srec.LastNrDoc = s.IsDocCertificado() ? HdrRecord.NrDoc : 0;
                        srec.LastDateDoc = HdrRecord.DtDocum;
                        srec.LastSignature = HdrRecord.Signature;
                        srec.LastNrDoc = HdrRecord.NrDoc;
                        s.Update();

                    }



                    CloseDB();
                    return 0;
                }
                catch (Exception ex)
                {
                    // Any exception, such as a failed numeric conversion in the header or a line,
                    // becomes errmsg, and -1 makes Parse roll the DOC back.
                    errmsg = ex.Message;
                    return -1;
                }
                finally { CloseDB(); }
            }

            /// <summary>
            /// Copies each known Header element into the header record, inserts the header, then
            /// opens the document's lines in Lan for ExecLan. Numbers are converted with Convert,
            /// so a non-numeric value throws and ends the DOC through ExecDoc's catch.
            /// </summary>
            static int ExecHdr(ref XmlReader HeaderNode, BD_Base db, DocHdr Hdr, ref TBLDocHdr.Record HdrRecord, ref DocLan Lan, ref string errmsg)
            {
                while (HeaderNode.Read())
                {

                    if (HeaderNode.NodeType == XmlNodeType.Element)
                    {
                        switch (HeaderNode.Name)
                        {
                            case XmlTag.Hdr_Ter:
                                // The third-party key is taken as sent, with no check that it
                                // exists locally.
                                HdrRecord.AI_Terc = Convert.ToInt64(HeaderNode.ReadString());
                                break;
                            case XmlTag.Hdr_DtDoc:
                                HdrRecord.DtDocum = Convert.ToInt64(HeaderNode.ReadString());
                                break;
                            case XmlTag.Hdr_DtLim:
                                HdrRecord.DtLimite = Convert.ToInt64(HeaderNode.ReadString());
                                break;
                            case XmlTag.Hdr_Arm:
                                HdrRecord.NrArm = Convert.ToInt32(HeaderNode.ReadString());
                                break;
                            case XmlTag.Hdr_CPag:
                                HdrRecord.CPag = Convert.ToInt16(HeaderNode.ReadString());
                                break;
                            case XmlTag.Hdr_MExp:
                                HdrRecord.MExp = Convert.ToInt16(HeaderNode.ReadString());
                                break;
                            case XmlTag.Hdr_MPag:
                                HdrRecord.MPag = Convert.ToInt16(HeaderNode.ReadString());
                                break;
                            case XmlTag.Hdr_Dsc0:
                                // Discounts arrive as percentages and are stored divided by 100,
                                // so "10" becomes 0.10.
                                HdrRecord.Descnt = Convert.ToDecimal(HeaderNode.ReadString()) / 100;
                                break;
                            case XmlTag.Hdr_Dsc1:
                                HdrRecord.Descnt1 = Convert.ToDecimal(HeaderNode.ReadString()) / 100;
                                break;
                            case "IVA.Taxa0":
                                // VAT rates, bases and amounts are converted through decimal and
                                // rounded to a whole Int16, e.g. "23.4" becomes 23.
                                HdrRecord.TxIva0 = Convert.ToInt16(Convert.ToDecimal(HeaderNode.ReadString()));
                                break;
                            case "IVA.Taxa1":
                                HdrRecord.TxIva1 = Convert.ToInt16(Convert.ToDecimal(HeaderNode.ReadString()));
                                break;
                            case "IVA.Taxa2":
                                HdrRecord.TxIva2 = Convert.ToInt16(Convert.ToDecimal(HeaderNode.ReadString()));
                                break;
                            case "IVA.Taxa3":
                                HdrRecord.TxIva3 = Convert.ToInt16(Convert.ToDecimal(HeaderNode.ReadString()));
                                break;
                            case "IVA.Taxa4":
                                HdrRecord.TxIva4 = Convert.ToInt16(Convert.ToDecimal(HeaderNode.ReadString()));
                                break;
                            case "IVA.Incid0":
                                HdrRecord.IvaIncid0 = Convert.ToInt16(Convert.ToDecimal(HeaderNode.ReadString()));
                                break;
                            case "IVA.Incid1":
                                HdrRecord.IvaIncid1 = Convert.ToInt16(Convert.ToDecimal(HeaderNode.ReadString()));
                                break;
                            case "IVA.Incid2":
                                HdrRecord.IvaIncid2 = Convert.ToInt16(Convert.ToDecimal(HeaderNode.ReadString()));
                                break;
                            case "IVA.Incid3":
                                HdrRecord.IvaIncid3 = Convert.ToInt16(Convert.ToDecimal(HeaderNode.ReadString()));
                                break;
                            case "IVA.Incid4":
                                HdrRecord.IvaIncid4 = Convert.ToInt16(Convert.ToDecimal(HeaderNode.ReadString()));
                                break;
                            case "IVA.Val0":
                                HdrRecord.IvaValor0 = Convert.ToInt16(Convert.ToDecimal(HeaderNode.ReadString()));
                                break;
                            case "IVA.Val1":
                                HdrRecord.IvaValor1 = Convert.ToInt16(Convert.ToDecimal(HeaderNode.ReadString()));
                                break;
                            case "IVA.Val2":
                                HdrRecord.IvaValor2 = Convert.ToInt16(Convert.ToDecimal(HeaderNode.ReadString()));
                                break;
                            case "IVA.Val3":
                                HdrRecord.IvaValor3 = Convert.ToInt16(Convert.ToDecimal(HeaderNode.ReadString()));
                                break;
                            case "IVA.Val4":
                                HdrRecord.IvaValor4 = Convert.ToInt16(Convert.ToDecimal(HeaderNode.ReadString()));
                                break;
                            // Totals keep their decimals, unlike the VAT values above.
                            case "TotDoc":
                                HdrRecord.TotDoc = Convert.ToDecimal(HeaderNode.ReadString());
                                break;
                            case "TotB":
                                HdrRecord.TotBruto = Convert.ToDecimal(HeaderNode.ReadString());
                                break;
                            case XmlTag.Hdr_Obs:
                                // In the stock-sync company mode Obs keeps the DocSource set by
                                // ExecDoc, so the reply's Obs is ignored.
                                if (Program.Config.Company.IsTipoMovStockSyncArm()) break;
                                HdrRecord.Obs = HeaderNode.ReadString();
                                break;
                            case XmlTag.Hdr_AssDigit:
                                // The attributes are read before ReadString, because ReadString
                                // moves the reader off the element and its attributes are then no
                                // longer available.
                                m_stVersao = HeaderNode.GetAttribute(XmlTag.Hdr_AssDigitVersao);
                                m_stData = HeaderNode.GetAttribute(XmlTag.Hdr_AssDigitData);
                                m_stHora = HeaderNode.GetAttribute(XmlTag.Hdr_AssDigitHora);
                                m_stAss = HeaderNode.ReadString();
                                break;
                            case XmlTag.Hdr_CodAT:
                                HdrRecord.CodAT = HeaderNode.ReadString();
                                break;
                        }
                    }
                }
                // For IsDocEntrada and IsDocEncForn types, a user without cost-price permission
                // gets the gross total cleared before the insert.
                if ((Docum.IsDocEntrada((uint)HdrRecord.TpDoc)) || (Docum.IsDocEncForn((uint)HdrRecord.TpDoc)))
                {
                    if (!Program.CurrUser.IsPrcCustoEnabled())
                    {
                        HdrRecord.TotBruto = 0;
                    }
                }
                // Insert returns the stored record, which is what has AI_Doc; a null result ends
                // the DOC with the header's message.
                HdrRecord = Hdr.Insert();
                if (HdrRecord == null)
                {
                    errmsg = Hdr.ErrMsg;
                    return -1;
                }

                // Lines are bound to the inserted header and marked as imported, and the range
                // load on AI_Doc targets this document only.
                Lan = new DocLan(db, Hdr, HdrRecord, Hdr.TercRecord);
                Lan.ImportedDoc = true;
                object[] aiDocKey = new object[] { HdrRecord.AI_Doc };
                Lan.Load(DocBase.TIndex.TBLDocLan_IX_AI_Doc, aiDocKey, aiDocKey);

                return 0;
            }

            /// <summary>
            /// Builds one line from its elements. The line is inserted either when an Agr block is
            /// met, before its details, or after all elements when no Agr exists. It returns -1
            /// with errmsg when the article is unknown or a save fails.
            /// </summary>
            static int ExecLan(ref XmlReader LanNode, BD_Base db, DocHdr Hdr, DocLan Lan, ref TBLDocHdr.Record HdrRecord, ref TBLDocLan.Record LanRecord, ref string errmsg)
            {
                // Records whether the line was already inserted by an Agr block, which chooses
                // between insert and update at the end.
                bool agrcreated = false;
                while (LanNode.Read())
                {
                    if (LanNode.NodeType == XmlNodeType.Element)
                    {

                        switch (LanNode.Name)
                        {
                            case XmlTag.Lan_Sku:
                                {
                                    {
                                        // Sku must come before the other line elements, since they
                                        // all write to the record Create returns here.
                                        long artNr = Convert.ToInt64(LanNode.ReadString());
                                        LanRecord = Lan.Create(artNr);
                                        if (LanRecord == null)
                                        {
                                            errmsg = "Artigo inexistente. active a flag de artigos ou não existe codigo opcional.";
                                            return -1;

                                        }
                                    }
                                }
                                break;
                            // The rate arrives scaled by 100 and is divided in integers, so "2300"
                            // becomes 23.
                            case XmlTag.Lan_TxIVA: LanRecord.TxIVA = (short)(Convert.ToInt16(LanNode.ReadString()) / 100); break;
                            // Quantities and prices go through the module's convert.ToDecimal,
                            // while the discounts below use Convert.ToDecimal.
                            case XmlTag.Lan_Qtd: LanRecord.Qtd = convert.ToDecimal(LanNode.ReadString()); break;
                            case XmlTag.Lan_QtdBonus: LanRecord.QtdBonus = convert.ToDecimal(LanNode.ReadString()); break;
                            // The alternative quantity is an Int64, so a value with decimals
                            // throws.
                            case XmlTag.Lan_QtdA: LanRecord.QtdA = Convert.ToInt64(LanNode.ReadString()); break;
                            case XmlTag.Lan_UniB: LanRecord.UniB = convert.ToDecimal(LanNode.ReadString()); break;
                            case XmlTag.Lan_UniL: LanRecord.UniL = convert.ToDecimal(LanNode.ReadString()); break;
                            case XmlTag.Lan_Dsc0:
                                // Line discounts are divided by 100 like the header ones: "5"
                                // becomes 0.05.
                                LanRecord.Descnt = Convert.ToDecimal(LanNode.ReadString()) / 100;
                                break;
                            case XmlTag.Lan_Dsc1:
                                LanRecord.Descnt1 = Convert.ToDecimal(LanNode.ReadString()) / 100;
                                break;
                            case XmlTag.Lan_Dsc2:
                                LanRecord.Descnt2 = Convert.ToDecimal(LanNode.ReadString()) / 100;
                                break;
                            case XmlTag.Lan_Dsc3:
                                LanRecord.Descnt3 = Convert.ToDecimal(LanNode.ReadString()) / 100;
                                break;
                            case XmlTag.Lan_Dsc4:
                                LanRecord.Descnt4 = Convert.ToDecimal(LanNode.ReadString()) / 100;
                                break;
                            case XmlTag.Lan_Dsc5:
                                LanRecord.Descnt5 = Convert.ToDecimal(LanNode.ReadString()) / 100;
                                break;
                            case XmlTag.Lan_Dsc6:
                                LanRecord.Descnt6 = Convert.ToDecimal(LanNode.ReadString()) / 100;
                                break;
                            case XmlTag.Lan_Dsc7:
                                LanRecord.Descnt7 = Convert.ToDecimal(LanNode.ReadString()) / 100;
                                break;
                            case XmlTag.Lan_Obs: LanRecord.Obs = LanNode.ReadString(); break;
                            // Starts the details. The line is inserted first because its AI_Lan is
                            // needed to load and attach details; iQtd and, for users without cost
                            // permission, prices are cleared beforehand.
                            case XmlTag.Agr_Agr:
                                {
                                    LanRecord.iQtd = 0;
                                    if ((Docum.IsDocEntrada((uint)HdrRecord.TpDoc)) || (Docum.IsDocEncForn((uint)HdrRecord.TpDoc)))
                                    {
                                        if (!Program.CurrUser.IsPrcCustoEnabled())
                                        {
                                            LanRecord.UniB = 0;
                                            LanRecord.UniL = 0;
                                        }
                                    }
                                    LanRecord = Lan.Insert(true);
                                    if (LanRecord == null)
                                    {
                                        errmsg = Lan.ErrMsg;
                                        return -1;
                                    }

                                    agrcreated = true;

                                    using (DocLanAgr agrt = new DocLanAgr(db, Hdr, HdrRecord, LanRecord, Lan.ArtRecord))
                                    {
                                    // Detail movement type: 1 for IsDocEntrada and IsDocEncForn
                                    // types, -1 for all others.
                                    short tp = Docum.IsDocEntrada((uint)HdrRecord.TpDoc) || Docum.IsDocEncForn((uint)HdrRecord.TpDoc) ? (short)1 : (short)-1;
                                    object[] lanKey = new object[] { LanRecord.AI_Lan };
                                    agrt.Load(DocBase.TIndex.TBLDocLanAgr_IX_AI_Lan, lanKey, lanKey);
                                    TBLDocLanAgr.Record agr = null;

                                    // Reads only this Agr block; each Det element inside describes
                                    // one detail through its attributes.
                                    XmlReader agrlan = LanNode.ReadSubtree();
                                    while (agrlan.Read())
                                    {

                                        if (agrlan.NodeType == XmlNodeType.Element)
                                        {
                                            switch (agrlan.Name)
                                            {
                                                case XmlTag.Agr_Det:
                                                    // All attributes are read before anything else.
                                                    // Missing ones are null, and values that fail to
                                                    // convert are left at zero with no error.
                                                    string nserie = agrlan.GetAttribute(XmlAttr.Agr_NrSerie);
                                                    string lote = agrlan.GetAttribute(XmlAttr.Agr_Lote);
                                                    string dtval = agrlan.GetAttribute(XmlAttr.Agr_DtVal);
                                                    string qtd = agrlan.GetAttribute(XmlAttr.Agr_Qtd);
                                                    string qtdb = agrlan.GetAttribute(XmlAttr.Agr_QtdBonus);
                                                    string qtda = agrlan.GetAttribute(XmlAttr.Agr_QtdAlt);
                                                    long val = 0;
                                                    decimal q = Decimal.Zero, qb = Decimal.Zero;
                                                    long qa = 0;
                                                    if (!string.IsNullOrEmpty(dtval))
                                                    {
                                                        try
                                                        {
                                                            val = Convert.ToInt64(dtval);
                                                        }
                                                        catch { }
                                                    }
                                                    if (!string.IsNullOrEmpty(qtd))
                                                    {
                                                        try
                                                        {
                                                            // Detail quantities use the module's own decimal
                                                            // conversion, as the line quantities above do.
                                                            q = QUAVADEX.Util.convert.ToDecimal(qtd);
                                                        }
                                                        catch { }
                                                    }
                                                    if (!string.IsNullOrEmpty(qtdb))
                                                    {
                                                        try
                                                        {
                                                            qb = QUAVADEX.Util.convert.ToDecimal(qtdb);
                                                        }
                                                        catch { }
                                                    }
                                                    if (!string.IsNullOrEmpty(qtda))
                                                    {
                                                        try
                                                        {
                                                            qa = Convert.ToInt64(qtda);
                                                        }
                                                        catch { }
                                                    }
                                                    // A Det without attributes is skipped.
                                                    if (!agrlan.HasAttributes) break;
                                                    bool nrserieflg = Lan.ArtRecord.HasNrSerieFlag();
                                                    bool loteflg = Lan.ArtRecord.HasLoteFlag();
                                                    bool dtvalflg = Lan.ArtRecord.HasDtValFlag();
                                                    bool qtdaflg = Lan.ArtRecord.HasQtdAFlag();
                                                    
                                                    
                                                    // With serial control and a serial number present, a
                                                    // detail is created under that number, taking the
                                                    // lot and quantities. When Create returns null,
                                                    // nothing is inserted for this Det.
                                                    if (nrserieflg && !string.IsNullOrEmpty(nserie))
                                                    {
                                                        agr = agrt.Create(nserie);
                                                        if (agr != null)
                                                        {
                                                            if (!string.IsNullOrEmpty(lote))
                                                            {
                                                                agr.Lote = lote;
                                                            }
                                                            agr.Qtd = q;
                                                            agr.QtdBonus = qb;
                                                            agr.QtdA = qa;
                                                            agr.DtVal = val;
                                                            agr.TpMov = tp;
                                                        }

                                                    }
                                                    else if(loteflg || dtvalflg)
                                                    {
                                                        switch (Lan.ArtRecord.FMCtrl)
                                                        {
                                                            // Lot main control: the stock aggregation key of the
                                                            // lot is looked up first, then a new detail is tried
                                                            // for the lot. Single quotes in the lot are doubled
                                                            // so the lot stays inside its SQL string.
                                                            case TBLArt.FlgMainCtrl.Lote:
                                                                if (loteflg && !string.IsNullOrEmpty(lote))
                                                                {
                                                                    string sql = string.Format("SELECT TOP (1) {5} " +
                                                                        "FROM {0} " +
                                                                        "WHERE {1}={2} AND {3} LIKE '{4}';"
                                                                        , TBLStkAgr.TBLName, TBLStkAgr.FN.AI_Art,
                                                                        LanRecord.AI_Art, TBLStkAgr.FN.Lote, lote.Replace("'", "''"),
                                                                        TBLStkAgr.FN.AI_Agr);
                                                                    long aiagr = db.ExecuteScalar<long>(sql);
                                                                    agr = agrt.Create(lote);
                                                                   
                                                                    // When Create gives null, the existing detail of
                                                                    // this line with that stock key is found and the
                                                                    // quantities are added to it, e.g. an existing 2
                                                                    // plus a new 3 gives 5. A missing match or a failed
                                                                    // update ends the line with -1.
                                                                    if (agr == null)
                                                                    {
                                                                        agr = agrt.First();
                                                                        while (agr != null)
                                                                        {
                                                                            if (agr.AI_Lan == LanRecord.AI_Lan && agr.AI_Agr == aiagr) break;
                                                                            agr = agrt.Next();
                                                                        }

                                                                        if (agr == null)
                                                                        {
                                                                            errmsg = "Erro ao inserir a agregação do lançamento";
                                                                            return -1;
                                                                        }
                                                                        agr.Qtd += q;
                                                                        agr.QtdBonus += qb;
                                                                        agr.QtdA += qa;
                                                                        agr.DtVal = val;
                                                                        agr.TpMov = tp;
                                                                        agr = agrt.Update();
                                                                        if (agr == null)
                                                                        {
                                                                            errmsg = agrt.ErrMsg;
                                                                            return -1;
                                                                        }
                                                                        agr = null;
                                                                        // continue skips the insert below, because the
                                                                        // existing detail has just been updated.
                                                                        continue;

                                                                    }
                                                                    agr.Qtd = q;
                                                                    agr.QtdBonus = qb;
                                                                    agr.QtdA = qa;
                                                                    agr.DtVal = val;
                                                                    agr.TpMov = tp;

                                                                }
                                                                break;
                                                            // Expiry main control works like the lot case, keyed
                                                            // on the expiry date; a new detail also takes the
                                                            // lot when the article tracks lots.
                                                            case TBLArt.FlgMainCtrl.DtVal:
                                                                if (dtvalflg && val != 0)
                                                                {
                                                                    string sql = string.Format("SELECT TOP (1) {5} " +
                                                                        "FROM {0} " +
                                                                        "WHERE {1}={2} AND {3} ={4};"
                                                                        , TBLStkAgr.TBLName, TBLStkAgr.FN.AI_Art,
                                                                        LanRecord.AI_Art, TBLStkAgr.FN.DtVal, val,
                                                                        TBLStkAgr.FN.AI_Agr);
                                                                    long aiagr = db.ExecuteScalar<long>(sql);
                                                                    agr = agrt.Create(val);
                                                                    if (agr == null)
                                                                    {
                                                                        agr = agrt.First();
                                                                        while (agr != null)
                                                                        {
                                                                            if (agr.AI_Lan == LanRecord.AI_Lan && agr.AI_Agr == aiagr) break;
                                                                            agr = agrt.Next();
                                                                        }

                                                                        if (agr == null)
                                                                        {
                                                                            errmsg = "Erro ao inserir a agregação do lançamento";
                                                                            return -1;
                                                                        }
                                                                        agr.Qtd += q;
                                                                        agr.QtdBonus += qb;
                                                                        agr.QtdA += qa;
                                                                        agr.TpMov = tp;
                                                                        agr = agrt.Update();
                                                                        if (agr == null)
                                                                        {
                                                                            errmsg = agrt.ErrMsg;
                                                                            return -1;
                                                                        }
                                                                        agr = null;
                                                                        continue;
                                                                    }

                                                                    if (loteflg && !string.IsNullOrEmpty(lote))
                                                                    {
                                                                        agr.Lote = lote;
                                                                    }
                                                                    agr.Qtd = q;
                                                                    agr.QtdBonus = qb;
                                                                    agr.QtdA = qa;
                                                                    agr.TpMov = tp;

                                                                }

                                                                break;
                                                        }
                                                    }
                                                    // A detail created and filled above is inserted
                                                    // here, and agr is cleared so the next Det starts
                                                    // fresh.
                                                    if (agr != null)
                                                    {
                                                        agr = agrt.Insert();
                                                        agr = null;
                                                    }
                                                    
                                                    break;
                                            }

                                        }

                                    }
                                    }

                                }
                                break;

                        }
                    }

                }
                // flags do artigo todos a 0
                if (!agrcreated)
                {
                    // Without details the net value is quantity times the sent unit price, e.g.
                    // Qtd 3 and UnLiq 2.50 give 7.50, before the cost-permission clearing and the
                    // insert.
                    LanRecord.UniL = LanRecord.Qtd * LanRecord.UniL;
                    if ((Docum.IsDocEntrada((uint)HdrRecord.TpDoc)) || (Docum.IsDocEncForn((uint)HdrRecord.TpDoc)))
                    {
                        if (!Program.CurrUser.IsPrcCustoEnabled())
                        {
                            LanRecord.iUniB = 0;
                            LanRecord.UniL = 0;
                        }
                    }
                    LanRecord = Lan.Insert(true);

                }
                else
                {
                    // With details the line was already inserted, so its totals are recalculated,
                    // the same product is stored, and it is updated, not inserted.
                    LanRecord = Lan.CalcTotal();
                    LanRecord.UniL = LanRecord.Qtd * LanRecord.UniL;
                    LanRecord = Lan.Update();
                }
                // A null from insert or update ends the DOC with the line's message.
                if (LanRecord == null)
                {
                    errmsg = Lan.ErrMsg;
                    return -1;
                }
                return 0;
            }
            #endregion
            #endregion
        }

        #endregion
        #region XmlResponseSign

        /// <summary>
        /// Reads a reply that holds the last number, date and signature of one series, and stores
        /// them on the local series row.
        /// </summary>
        public class XmlResponseSign : XmlResponse
        {
            #region Private
            /// <summary>
            /// Attributes of the reply root and of LastSign.
            /// </summary>
            static class XmlAttr
            {
                public const string LastDtDoc = "LastDtDoc";
                public const string LastNrDoc = "LastNrDoc";
                public const string Versao = "versao";
            }



            static class XmlTag
            {
                public const string Root = "root";

                public const string LastSign = "LastSign";

            }

            #endregion
            #region Construct|Destruct

            /// <summary>
            /// Series code as text; Parse converts it with Docum.Code to find the series row.
            /// </summary>
            string m_tpDoc = string.Empty;
            public XmlResponseSign(BD_Base db, string tpdoc) : base(db)
            {
                m_tpDoc = tpdoc;
            }

            #endregion

            #region Public Methods

            /// <summary>
            /// Same dispatch as the base class, but calls this class's own private Write2DataBase.
            /// </summary>
            public override int TransferData(Stream strm, int cntlen)
            {
                Init();
                switch (m_ExecMode)
                {
                    case ExecMode.Write2DB:
                        return this.Write2DataBase(strm, cntlen);
                    case ExecMode.Write2File:
                        return this.Write2File(strm, cntlen);
                }
                Trace.Assert(false, "[TransferData] Modo de execução inválido.");
                return -1;
            }

            #endregion

            #region Private

            /// <summary>
            /// Finds the root, treats an rc or err attribute as failure with the desc attribute as
            /// message, then runs Parse over the root's subtree. On success it sets ResponseCode OK
            /// and ResponseDescription "OK".
            /// </summary>
            int Write2DataBase(Stream strm, int cntlen)
            {
                Length = cntlen;
                m_XmlReader = XmlReader.Create(strm, this.SetXmlReaderSettings());
                Action CloseXmlReader = () =>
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
                        if (!m_XmlReader.Read()) break;

                    } while (m_XmlReader.Name != RootTag);
                    if (m_XmlReader.Name != RootTag)
                    {
                        ErrMsg = "Raiz de documento inexistente.";
                        CloseXmlReader();

                        return -1;
                    }

                    if (m_XmlReader.HasAttributes)
                    {
                        // GetAttribute("desc") still works after MoveToAttribute, since the reader
                        // stays within the same element.
                        if (m_XmlReader.MoveToAttribute("rc") || m_XmlReader.MoveToAttribute("err"))
                        {
                            ErrMsg = ResponseDescription = m_XmlReader.GetAttribute("desc");
                            CloseXmlReader();
                            

                            return -1;
                        }
                    }

                    // Parse receives a subtree starting at the root, so its first element is the
                    // root itself.
                    int result = Parse(m_XmlReader.ReadSubtree());
                    CloseXmlReader();
                    if (result == 0)
                    {
                        ResponseCode = RespCode.OK;
                        ResponseDescription = "OK";
                    }
                    return result;

                }
                catch (Exception ex)
                {
                    ErrMsg = ex.Message; return -1;
                }
                finally
                {
                    CloseXmlReader();
                }
            }

            /// <summary>
            /// Processa documentos da Request para Doc de resposta.
            /// </summary>
            int Parse(XmlReader XmlR)
            {
                // The series handler and row are created when the root is read and used when
                // LastSign is read, so the root must come before LastSign.
                QUAVADEX.BD.TBL.DocTpDoc dbTpd = null;
                TI_PDA.BD.TBL.TBLTpDoc.Record dbTpdRCr = null;

                while (XmlR.Read())
                {
                    if (XmlR.NodeType == XmlNodeType.Element)
                    {
                        switch (XmlR.Name)
                        {
                            // The root must carry both LastNrDoc and LastDtDoc; a missing one
                            // returns -1 with its own message.
                            case XmlTag.Root:
                                {
                                    if (!XmlR.HasAttributes)
                                    {
                                        ErrMsg = "Número/Data do documento inexistente";
                                        return -1;
                                    }
                                    string nrdoc = XmlR.GetAttribute(XmlAttr.LastNrDoc);
                                    string dtdoc = XmlR.GetAttribute(XmlAttr.LastDtDoc);
                                    if (string.IsNullOrEmpty(nrdoc))
                                    {
                                        ErrMsg = "Número do documento inexistente."; return -1;
                                    }
                                    if (string.IsNullOrEmpty(dtdoc))
                                    {
                                        ErrMsg = "Data do documento inexistente.";
                                        return -1;
                                    }

                                    // The series named in the constructor must already exist
                                    // locally; it is not created here.
                                    Int64 tpdoc = Docum.Code(m_tpDoc);
                                    dbTpd = new DocTpDoc(DB);
                                    object[] tpDocKey = new object[] { tpdoc };
                                    dbTpd.Load(DocBase.TIndex.TBLTpDoc_PK_TpDoc, tpDocKey, tpDocKey);
                                    dbTpdRCr = dbTpd.First();
                                    if (dbTpdRCr == null)
                                    {
                                        ErrMsg = "O documento " + m_tpDoc + " não existe na B.D.";
                                        return -1;
                                    }
                                    // Number and date are set on the row but only saved together
                                    // with the signature when LastSign is reached.
                                    dbTpdRCr.LastNrDoc = Convert.ToInt64(nrdoc);
                                    dbTpdRCr.LastDateDoc = Convert.ToInt64(dtdoc);
                                    break;
                                }

                            case XmlTag.LastSign:
                                if (XmlR.HasAttributes)
                                {
                                    string ver = XmlR.GetAttribute(XmlAttr.Versao);
                                    // The version attribute is converted with Convert.ToInt16, so
                                    // a missing or non-numeric value throws and the caller's catch
                                    // returns -1.
                                    dbTpdRCr.VerSign = Convert.ToInt16(ver);
                                }
                                dbTpdRCr.LastSignature = XmlR.ReadString();
                                // The first LastSign ends the parse: 0 when the update succeeds,
                                // -1 when it fails. The series handler is disposed in both cases.
                                if (dbTpd.Update() != null)
                                {
                                    dbTpdRCr = null;
                                    dbTpd.Dispose();
                                    dbTpd = null;
                                    return 0;

                                }
                                else
                                {
                                    dbTpdRCr = null;
                                    dbTpd.Dispose();
                                    dbTpd = null;
                                    return -1;

                                }

                        }
                    }
                }
                // A reply without LastSign also returns 0, without saving anything.
                return 0;
            }
            #endregion
        }
        #endregion
        #region XmlConsolidacao
        /// <summary>
        /// Reads a consolidation reply for one series. Every rec is checked against the local
        /// header with the same number, date and signature. When OnlyCheckIfExists is false, the
        /// matching local document is deleted and the series takes the rec's values.
        /// </summary>
        public class XmlResponseConsolidacao : XmlResponse
        {
            static class XmlAttr
            {
                public const string TpDoc = "TpDoc";
                public const string DtDoc = "DtDoc";
                public const string NrDoc = "NrDoc";
                public const string VersaoAss = "VersaoAss";

            }

            static class XmlTag
            {
                public const string Root = "root";
                public const string rec = "rec";

            }
            #region Construct|Destruct

            /// <summary>
            /// When true, recs are only checked and Exists is set; nothing is deleted and the
            /// series is not changed. DefaultValue only documents the default, and false comes from
            /// bool itself.
            /// </summary>
            [DefaultValue(false)]
            public bool OnlyCheckIfExists { get; set; }

            /// <summary>
            /// Set to true by the first rec that matches; nothing here sets it back to false.
            /// </summary>
            [DefaultValue(false)]
            public bool Exists { get; private set; }

            public XmlResponseConsolidacao(BD_Base db) : base(db)
            {
            }

            #endregion

            #region Public Methods

            public override int TransferData(Stream strm, int cntlen)
            {
                Init();
                switch (m_ExecMode)
                {
                    case ExecMode.Write2DB:
                        return this.Write2DataBase(strm, cntlen);
                    case ExecMode.Write2File:
                        return this.Write2File(strm, cntlen);
                }
                Trace.Assert(false, "[TransferData] Modo de execução inválido.");
                return -1;
            }

            #endregion

            #region Private

            /// <summary>
            /// Same flow as the signature reply, except that an rc or err root keeps its whole
            /// outer XML as the message.
            /// </summary>
            int Write2DataBase(Stream strm, int cntlen)
            {
                Length = cntlen;
                m_XmlReader = XmlReader.Create(strm, this.SetXmlReaderSettings());
                Action CloseXmlReader = () =>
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
                        if (!m_XmlReader.Read()) break;

                    } while (m_XmlReader.Name != RootTag);
                    if (m_XmlReader.Name != RootTag)
                    {
                        ErrMsg = "Raiz de documento inexistente.";
                        CloseXmlReader();
                        return -1;
                    }

                    if (m_XmlReader.HasAttributes)
                    {
                        if (m_XmlReader.MoveToAttribute("rc") || m_XmlReader.MoveToAttribute("err"))
                        {
                            ErrMsg = ResponseDescription = m_XmlReader.ReadOuterXml();
                            CloseXmlReader();
                            return -1;
                        }
                    }
                    int result = Parse(m_XmlReader.ReadSubtree());
                    CloseXmlReader();
                    return result;
                }
                catch (Exception ex)
                {
                    ErrMsg = ex.Message; return -1;
                }
                finally
                {
                    CloseXmlReader();
                }
            }

            /// <summary>
            /// Returns 0 when at least one rec matched and -1 otherwise. The first mismatch, a
            /// missing document, a different date or signature, or a failed delete or update ends
            /// the parse with -1 and its own message.
            /// </summary>
            int Parse(XmlReader XmlR)
            {
                DocTpDoc tpdoc = null;
                TBLTpDoc.Record dbTpdRCr = null;
                DocHdr hdr = null;
                TBLDocHdr.Record hdrrec = null;
                int count = 0;

                // The description is rebuilt from scratch, listing only documents removed in this
                // call.
                ResponseDescription = string.Empty;

                Int64 aitpdoc = 0;



                try
                {
                    while (XmlR.Read())
                    {
                        if (XmlR.NodeType == XmlNodeType.Element)
                        {
                            switch (XmlR.Name)
                            {
                                // The root must give the series in TpDoc; the header set and the
                                // series row are loaded here and used by every rec that follows.
                                case XmlTag.Root:
                                    if (!XmlR.HasAttributes)
                                    {
                                        ErrMsg = "XML de resposta mal definido.";
                                        return -1;
                                    }
                                    else
                                    {
                                        string stTpDoc = XmlR.GetAttribute(XmlAttr.TpDoc);
                                        if (string.IsNullOrEmpty(stTpDoc))
                                        {
                                            ErrMsg = "Série de documento inexistente.";
                                            return -1;
                                        }
                                        aitpdoc = Docum.Code(stTpDoc);
                                        hdr = new DocHdr(DB);
                                        hdr.Load(DocBase.TIndex.TBLDocHdr_IX_TpDocNrDoc);

                                        tpdoc = new DocTpDoc(DB);
                                        object[] tpDocKey = new object[] { aitpdoc };
                                        tpdoc.Load(DocBase.TIndex.TBLTpDoc_PK_TpDoc, tpDocKey, tpDocKey);
                                        dbTpdRCr = tpdoc.First();
                                        if (dbTpdRCr == null)
                                        {
                                            ErrMsg = "A série " + stTpDoc + " não existe na B.D.";
                                            return -1;
                                        }
                                    }
                                    break;
                                // Each rec is one document: NrDoc, DtDoc and VersaoAss as
                                // attributes, with the signature as element text.
                                case XmlTag.rec:
                                    if (!XmlR.HasAttributes)
                                    {
                                        ErrMsg = "XML de resposta mal definido.";
                                        return -1;
                                    }
                                    else
                                    {
                                        string stNrDoc = XmlR.GetAttribute(XmlAttr.NrDoc);
                                        string stDtDoc = XmlR.GetAttribute(XmlAttr.DtDoc);
                                        string stVerAss = XmlR.GetAttribute(XmlAttr.VersaoAss);
                                        // Attributes are read before ReadString, which moves the
                                        // reader off the element. A missing or non-numeric
                                        // attribute throws and is returned as -1 by the catch.
                                        string stLstSign = XmlR.ReadString();
                                        Int64 nrdoc = Convert.ToInt64(stNrDoc);
                                        Int64 dtdoc = Convert.ToInt64(stDtDoc);
                                        Int16 verass = Convert.ToInt16(stVerAss);
                                        hdrrec = hdr.Get(aitpdoc, nrdoc);
                                        if (hdrrec == null)
                                        {
                                            ErrMsg = string.Format("O documento {0} não existe na base de dados",
                                                Docum.Decode((uint)aitpdoc, (ulong)nrdoc));
                                            return -1;
                                        }

                                        // The local date must equal DtDoc exactly as numbers, and
                                        // the local signature must equal the text, or the rec
                                        // fails.
                                        if (hdrrec.DtDocum != dtdoc)
                                        {
                                            ErrMsg = string.Format("A data do documento {0} é diferente em relação a do BELSAVIA",
                                                Docum.Decode((uint)aitpdoc, (ulong)nrdoc));
                                            return -1;
                                        }

                                        if (hdrrec.Signature != stLstSign)
                                        {
                                            ErrMsg = string.Format("A assinatura do documento {0} é diferente em relação a do BELSAVIA",
                                                Docum.Decode((uint)aitpdoc, (ulong)nrdoc));
                                            return -1;
                                        }

                                        Exists = true;

                                        // In update mode the document is deleted with the
                                        // ByDocSended mode, then the series takes this rec's
                                        // signature version, date, number and signature.
                                        if (!OnlyCheckIfExists)
                                        {
                                            // Actualiza registo do doc na DB
                                            if (!hdr.Delete(DocBase.DeleteMode.ByDocSended))
                                            {
                                                ErrMsg = string.Format("Erro ao atualizar o documento {0}: {1}",
                                                    Docum.Decode((uint)aitpdoc, (ulong)nrdoc), hdr.ErrMsg);
                                                return -1;
                                            }
                                            //actualiza series...
                                            dbTpdRCr.VerSign = verass;
                                            dbTpdRCr.LastDateDoc = dtdoc;
                                            dbTpdRCr.LastNrDoc = nrdoc;
                                            dbTpdRCr.LastSignature = stLstSign;

                                            dbTpdRCr = tpdoc.Update();
                                            if (dbTpdRCr == null)
                                            {
                                                ErrMsg = string.Format("Erro ao atualizar a série de documento {0}: {1}",
                                                    Docum.Decode((uint)aitpdoc), hdr.ErrMsg);
                                                return -1;
                                            }

                                            // The first removed document starts the list after a
                                            // fixed prefix, and later ones follow on new lines,
                                            // e.g. "…terminal: A123/45\r\nA123/46".
                                            if (string.IsNullOrEmpty(ResponseDescription))
                                            {
                                                ResponseDescription += "Documentos removidos do terminal: ";
                                                ResponseDescription += Docum.Decode((uint)aitpdoc, (ulong)nrdoc);
                                            }
                                            else
                                            {
                                                ResponseDescription += "\r\n";
                                                ResponseDescription += Docum.Decode((uint)aitpdoc, (ulong)nrdoc);
                                            }
                                        }
                                        count++;
                                    }
                                    break;
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    ErrMsg = ex.Message;
                    return -1;
                }
                finally
                {
                    // A description holding only the prefix is emptied, then the series and header
                    // handlers are disposed on every exit path.
                    if (ResponseDescription == "Documentos removidos do terminal: ")
                        ResponseDescription = string.Empty;

                    if (tpdoc != null && !tpdoc.IsDisposed)
                    {
                        tpdoc.Dispose();
                        tpdoc = null;

                    }
                    if (hdr != null && !hdr.IsDisposed)
                    {
                        hdr.Dispose();
                        hdr = null;
                    }
                }
                // A reply without any rec, or a root element only, gives -1 with the "documents
                // not found" message.
                if (count == 0)
                    ErrMsg = "Documentos inexistentes no BELSAVIA.";
                return count > 0 ? 0 : -1;
            }
            #endregion
        }
        #endregion
    }
    #endregion
}
