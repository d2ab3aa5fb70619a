/*
 * Builds outgoing XML for document requests and exports, and reads incoming XML replies into the
 * local database. Each nested class does one job. Request and RequestSign write attribute-only
 * request elements, and rebuild their text after every property change. BuildDoc and
 * BuildDocRegulForcada use an XmlWriter to stream one CDocumento into the shared m_Xml buffer,
 * then put the declaration in front of it. ResponseSign, CheckResponse and Response take a reply
 * stream: they find the root element, turn rc or err attributes into an error status, and parse
 * the rest. Response hands SKULIST and TERLIST to their own parsers and imports each DOC in its
 * own database transaction.
 */
using System;
using System.IO;
using System.Text;
using System.Xml;
using System.Data.Common;
using System.Data.SQLite;
using System.Collections;
using System.Windows.Forms;
using System.Collections.Generic;


using RALTAREL.DB;
using RALTAREL.Util;
using RALTAREL.Table;
using RALTAREL.Docum;

namespace RALTAREL.Xml
{
   /// <summary>
   /// Has no fields or methods of its own and only groups the nested request, builder and response
   /// classes, so each one is created and used on its own.
   /// </summary>
   public class XmlDoc
   {
      /// <summary>
      ///  Request para a obtenção das séries de documentos
      /// </summary>
      public class Request : XmlRequest
      {
         //Variáveis do Request.
         string[] m_DocID;                //IDs dos documentos a pedir
         /// <summary>
         /// Only written into the XML when m_SkuList is set. The short constructor passes 1, which
         /// matches this default.
         /// </summary>
         uint m_Warehouse = 1;            //Armazém a enviar
         /// <summary>
         /// Like Warehouse, Price and SkuMain, this value only appears in the XML together with
         /// SkuList='T'.
         /// </summary>
         ushort m_Description = 0;        //Tipo de descrição pretendido
         ushort m_Price = 0;              //Preço pretendido
         /// <summary>
         /// When this is false, SetXml leaves out Warehouse, Description, Price and SkuMain
         /// entirely, so changing them has no visible effect on the request.
         /// </summary>
         bool m_SkuList = false;          //Pedir uma lista de skus
         bool m_SkuMain = false;          //Filtrar só o principal
         /// <summary>
         /// When this is true, SetXml adds TerList='T'. When it is false, the attribute is left out
         /// rather than sent as 'F'.
         /// </summary>
         bool m_TerList = false;          //Pedir uma lista de terceiros

         
         /// <summary>
         /// Construtor
         /// </summary>
         /// <param name="skulist">Activar Request SKULIST</param>
         /// <param name="terlist">Filtrar Attributo TERLIST</param>
         /// <param name="warehouse">Armazém</param>
         /// <param name="description">Descrição</param>
         /// <param name="price">Preço</param>
         /// <param name="skumain">Activar SKU principal</param>
         /// <param name="docsID">IDs dos documentos a pedir</param>
         public Request(bool skulist, bool terlist, uint warehouse, 
            ushort description, ushort price, bool skumain, params string[] docsID)
         {
            // Every field is assigned before SetXml runs, so the first XML text already reflects
            // all arguments. An empty id list still produces DocID='', which CheckDocID later
            // rejects.
            m_TerList = terlist;
            m_SkuList = skulist;
            m_SkuMain = skumain;
            m_Warehouse = warehouse;
            m_Description = description;
            m_Price = price;
            m_DocID = docsID;
            SetXml();
         }

         /// <summary>
         /// Shorthand for a plain document request: no third-party or SKU list, warehouse 1,
         /// description and price 0, SkuMain off.
         /// </summary>
         public Request(params string[] docsID) : this(false, false, 1, 0, 0, false, docsID){}
        

         /// <summary>
         /// Definir o xml do request
         /// </summary>
         private void SetXml()
         {
            int i;
            // The buffer is cleared first because SetXml runs again from every property setter.
            // Without the clear, each change would append a second root element after the first.
            m_Xml.Remove(0, m_Xml.Length);
            m_Xml.Append(Declaration);
            // The DocID attribute is opened here and closed by the quote appended after the loop,
            // so all ids end up inside one attribute value.
            m_Xml.AppendFormat("<{0} DocID='",RootTag);
            
            // Ids are joined with ';'; e.g. "A001/5" and "B002/7" give DocID='A001/5;B002/7'.
            for (i = 0; i < m_DocID.Length; i++)
            {
               if (i != 0)
                  m_Xml.Append(";");
               m_Xml.Append(m_DocID[i]);
            }
            m_Xml.Append("'");

            // TerList is only ever written with the value 'T'. The flag's false state is expressed
            // by leaving the attribute out.
            if (m_TerList)
               m_Xml.AppendFormat(" TerList='{0}'", "T");

            // Example: SkuList on, warehouse 2, description 1, price 3, SkuMain off adds
            // SkuList='T' Warehouse='2' Description='1' Price='3' SkuMain='F'. SkuMain is the only
            // one turned into T or F.
            if (m_SkuList)
               m_Xml.AppendFormat(" SkuList='{0}' Warehouse='{1}' Description='{2}' Price='{3}' SkuMain='{4}'", 
                  "T",m_Warehouse,m_Description,m_Price,m_SkuMain ? "T" : "F");

            // The request carries all of its data in attributes, so the root element closes
            // itself.
            m_Xml.Append("/>");
         }

         /// <summary>
         /// Each setter stores the value and regenerates the whole XML at once, so the request text
         /// always matches the current properties. Changing several properties rebuilds the text
         /// once per change.
         /// </summary>
         public uint Warehouse {
            get { return m_Warehouse; }
            set { m_Warehouse = value; SetXml(); }
         }
         public ushort Description {
            get { return m_Description; }
            set { m_Description = value; SetXml(); }
         }
         public ushort Price {
            get { return m_Price; }
            set { m_Price = value; SetXml(); }
         }

         public bool SkuMain {
            get { return m_SkuMain; }
            set { m_SkuMain = value; SetXml(); }
         }

         public bool SkuList {
            get { return m_SkuList; }
            set { m_SkuList = value; SetXml(); }
         }

         public bool TerList {
            get { return m_TerList; }
            set { m_TerList = value; SetXml(); }
         }

         /// <summary>
         /// Assigning a new array rebuilds the DocID attribute but does not validate it. CheckDocID
         /// has to be called after the change to get a status.
         /// </summary>
         public string[] DocID {
            get { return m_DocID; }
            set { m_DocID = value; SetXml(); }
         }

         /// <summary>
         /// Checks each entry as series and number. Entries may hold several ids joined by ':', and
         /// an id has the form "letter plus three characters, '/', number". Example: "A001/5"
         /// splits into "A001" and "5". "A001" is four characters long, starts with a letter, and
         /// "001" and "5" parse as long, so ok becomes true. Any status set here goes into m_status
         /// for the caller to read.
         /// </summary>
         public bool CheckDocID()
         {
            bool ok = false;

            // An empty list is rejected with EMPTY_DOC_LIST before any parsing, so this case never
            // reports INVALID_REQUEST_DOC_FORMAT.
            if (m_DocID.Length == 0) {
               m_status = (int)XmlStatus.EMPTY_DOC_LIST;
               return ok;
            }

            for (int i = 0; i < m_DocID.Length; i++) {
               // The scan stops as soon as it reaches an entry after the first while no id has
               // passed yet.
               if (i != 0 && ok == false)
                  break;

               // Example: "A001/5:B002/7" gives two ids, and each is checked on its own.
               string[] docs = m_DocID[i].Split(':');

               foreach (string doc in docs) {

                  // An id needs exactly one '/'. "A001" alone gives one part and "A/1/2" gives
                  // three, and neither passes.
                  string[] docnr = doc.Split('/');
                  if (docnr.Length == 2) {
                     // The series must be exactly four characters. "AB1/5" fails here because its
                     // series part is only three characters long.
                     if (docnr[0].Length == 4) {
                        char tp = docnr[0][0];
                        // A series such as "1001" is rejected because its first character is not a
                        // letter.
                        if (Char.IsLetter(tp)) {
                           // long.Parse serves only as a test, and any exception is swallowed.
                           // With the default styles it also accepts a leading sign or surrounding
                           // spaces, so "A-01/5" passes because "-01" parses.
                           try {
                              long.Parse(docnr[0].Substring(1));
                              long.Parse(docnr[1]);
                              ok = true;
                           } catch { }
                        }
                     }
                  }
               }
               
            }

            // Only a failed check writes a status. A passing check leaves m_status as it was.
            if (!ok) {
               m_status = (int)XmlStatus.INVALID_REQUEST_DOC_FORMAT;
            }
            return ok;
         }
      }

      /// <summary>
      /// Builds a request that names one document series through a single TpDoc attribute.
      /// </summary>
      public class RequestSign : XmlRequest
      {
        private string m_DocTipo = string.Empty;

        public RequestSign(string doctipo)
        {
            // Assigning through the property runs SetXml, so the XML exists as soon as the object
            // is constructed.
            DocTipo = doctipo;
        }
        public string DocTipo
        {
            get {return m_DocTipo;}
            set { m_DocTipo = value; SetXml(); }
        }

        private void SetXml()
        {
            // The buffer is cleared so that each DocTipo assignment replaces the request instead
            // of adding to it.
            m_Xml.Remove(0, m_Xml.Length);
            m_Xml.Append(Declaration);
            // Example: series "FR" gives the declaration followed by <RootTag TpDoc='FR' />.
            m_Xml.AppendFormat("<{0} TpDoc='{1}' />",RootTag,m_DocTipo);
        }
      }


      /// <summary>
      /// Reads a reply that carries the last number, date and signature text of one document
      /// series, and inserts these as a DocTipo record for the series given at construction.
      /// </summary>
      public class ResponseSign : XmlResponse
      {
         
         #region XmlTags e XmlAttributes LastDocResponse

         /// <summary>
         /// Attribute names in the reply. LastNrDoc and LastDtDoc are required on the root; versao
         /// is optional on LastSign.
         /// </summary>
         static class XmlAttr
         {
            public const string LastDtDoc = "LastDtDoc";
            public const string LastNrDoc = "LastNrDoc";
            public const string Versao = "versao";
         }

         /// <summary>
         /// Element names matched in Parse. "root" is compared literally there, independent of
         /// RootTag.
         /// </summary>
         static class XmlTag
         {
            public const string Root = "root";
            public const string LastSign= "LastSign";
         }

         #endregion

         /// <summary>
         /// Series code used to look up the local record in Parse. The reply itself is not read for
         /// it.
         /// </summary>
         private string m_doctipo = string.Empty;

         public ResponseSign(IDatabase db, string doctipo) : base(db)
         {
            m_doctipo = doctipo;
         }

         /// <summary>
         /// The status starts at OK and is replaced by each outcome. The finally block calls Close
         /// on every path, including the early returns and the exception path.
         /// </summary>
         protected override int Write2DataBase(Stream strm, int cntlen)
         {
            m_status = (int)XmlStatus.OK;
            Length = cntlen;
            m_XmlReader = XmlReader.Create(strm, SetXmlReaderSettings());

            try {
               #region Procurar tag Root

               // Skips the declaration, whitespace and any other nodes until the first element
               // named RootTag. If there is none, Read ends at the end of the stream.
               while (m_XmlReader.Read())
               {
                  if (m_XmlReader.NodeType == XmlNodeType.Element && m_XmlReader.Name == RootTag)
                     break;
               }

               // NO_ROOT is only recorded here and parsing carries on, so the later checks or an
               // exception can replace this status.
               if (m_XmlReader.Name != RootTag)
                  m_status = (int)XmlStatus.NO_ROOT; 

               #endregion

               if (m_XmlReader.HasAttributes) {

                  // An "rc" or "err" attribute means the server answered with an error; the whole root
                  // element is kept as the status message.
                  string sts1 = m_XmlReader.GetAttribute("rc");
                  string sts2 = m_XmlReader.GetAttribute("err");

                  if (!string.IsNullOrEmpty(sts1) || !string.IsNullOrEmpty(sts2)) {
                     m_status = (int)XmlStatus.EXCEPTION;
                     m_statusMessage = m_XmlReader.ReadOuterXml();
                     return m_status;
                  }
               }

               
               // An empty root element without rc or err means no data came back and is reported as INFO.
               if (m_XmlReader.IsEmptyElement) {
                  return m_status = (int)XmlStatus.INFO;
               }

               // ReadSubtree limits Parse to the root element and its descendants. Closing the
               // subtree afterwards leaves the outer reader on the root's end tag.
               XmlReader subTree = m_XmlReader.ReadSubtree();
               // Whatever Parse returns becomes the final status. Errors inside Parse also fill
               // m_statusMessage.
               m_status = Parse(subTree);
               subTree.Close();
               
               return m_status;
            }
            catch (Exception ex) {
               // Any exception, including XML syntax errors raised by the reader, turns into
               // EXCEPTION with the exception text as the message.
               m_status = (int)XmlStatus.EXCEPTION;
               m_statusMessage = ex.Message;
               return m_status;
            }
            finally {
               Close();
            }
         }

         /// <summary>
         /// Walks the root subtree. The "root" element supplies the last number and date and loads
         /// the series record. Each LastSign element then sets the version and signature text and
         /// inserts the record. The first failure returns at once with EXCEPTION and a message.
         /// </summary>
         private int Parse(XmlReader reader)
         {
            try {
               // The DocTipo handle is disposed when the using block ends, which also covers every
               // early return inside it.
               using (DocTipo t = new DocTipo(m_db)) {
                  // A new record is created on the handle before any element is read.
                  t.Record = t.CreateRecord();
                  while (reader.Read()) {
                     if (reader.NodeType == XmlNodeType.Element) {
                        switch (reader.Name) {
                           case XmlTag.Root:

                              // Progress jumps to 20 when the root is reached and to 55 for each
                              // LastSign element.
                              SetProgBarValue(20);
                              t.RecordLocal.Reset();
                              // A root with no attributes cannot carry number or date, so it is
                              // rejected before the record lookup.
                              if (!reader.HasAttributes) {
                                 m_statusMessage = "Xml inválido.Número/Data do documento inexistente";
                                 return m_status = (int)XmlStatus.EXCEPTION;
                              }
                              string nr; string dt;

                              //Número do último documento da série documental
                              nr = reader.GetAttribute(XmlAttr.LastNrDoc);

                              //Data do último documento da série documental
                              dt = reader.GetAttribute(XmlAttr.LastDtDoc);

                              // Number and date are checked separately so that the message names
                              // the missing one.
                              if (string.IsNullOrEmpty(nr)) {
                                 m_statusMessage = "Xml inválido.Número do documento inexistente.";
                                 return m_status = (int)XmlStatus.EXCEPTION;
                              }

                              if (string.IsNullOrEmpty(dt)) {
                                 m_statusMessage = "Xml inválido.Data do documento inexistente.";
                                 return m_status = (int)XmlStatus.EXCEPTION;
                              }

                              //Obter o registo :
                              t.RecordLocal = t.GetRec(m_doctipo);

                              if (t.RecordLocal == null) {
                                 m_statusMessage = string.Format("A série de documentos {0} não está definida.",m_doctipo);
                                 return m_status = (int)XmlStatus.EXCEPTION;
                              }

                              //Passar números respetivos para o numero de serie :
                              t.RecordLocal.LastNr = Convert.ToInt64(nr);

                              //Passar as datas respetivas para o doc serie :
                              t.RecordLocal.LastDate = Convert.ToInt64(dt);

                              break;

                           // Writes into the record loaded by the "root" case, so that element has
                           // to come before LastSign in the reply.
                           case XmlTag.LastSign:
                              SetProgBarValue(55);

                              //Não é obrigatório retornar versão
                              if (reader.HasAttributes) {
                                 // The version goes through Convert.ToInt16, so values outside
                                 // -32768..32767 throw and end parsing with EXCEPTION.
                                 string ver = reader.GetAttribute(XmlAttr.Versao);
                                 if (!string.IsNullOrEmpty(ver))
                                    t.RecordLocal.VerSign = Convert.ToInt16(ver);
                              }
                              // ReadString returns the element's text content, which becomes the
                              // record's Design value.
                              t.RecordLocal.Design = reader.ReadString();

                              // The record is inserted once for every LastSign element. A failed
                              // insert stops parsing and carries the handle's own message.
                              if (!t.Insert()) {
                                 m_status = (int)XmlStatus.EXCEPTION;
                                 m_statusMessage = t.GetLastStatusMessage();
                                 return m_status;
                              }
                              break;

                        }
                     }
                  }
               }
            }
            catch (Exception ex) {
               // Errors here also call Close, and Write2DataBase's finally block then calls Close
               // a second time.
               m_status = (int)XmlStatus.EXCEPTION;
               m_statusMessage = ex.Message;
               Close();
            }

            // Reached once the subtree is exhausted. Without a failure, m_status still holds what
            // Write2DataBase set before parsing.
            return m_status;
         }

        
      }

      #region XmlDoc.BuildDocRegulForcada
      
      /// <summary>
      /// Writes, for one document, a root element whose docID combines series and number. It holds
      /// one rec element for each line where HasRegForcadaTotal is true, carrying that line's NrLan
      /// and MRegF.
      /// </summary>
      public class BuildDocRegulForcada : XmlRequest
      {
        
        #region XmlTags e XmlAttributes XmlDoc.BuildDocRegulForcada

        static class XmlAttr
        {
           public const string DocID = "docID";
           public const string NrLan = "id";
           /// <summary>
           /// The "force" attribute carries the line's MRegF value.
           /// </summary>
           public const string MotRegF = "force";
        }

        static class XmlTag
        {
           public const string Root = "root";
           public const string Rec = "rec";
        }

        #endregion

        CDocumento m_doc;
        CDocTipo m_serieDoc;
        CLancamento m_lan;

        /// <summary>
        /// Number of lines in the document, used only to scale the progress bar.
        /// </summary>
        int m_CountLan;

        /// <summary>
        /// The writer streams straight into the m_Xml buffer. Build is meant to run once, because
        /// it ends with Close and puts the declaration in front.
        /// </summary>
        public BuildDocRegulForcada(IDatabase db, CDocumento doc):
            base(db)
         {
            m_doc = doc;
            m_XmlWriter = XmlWriter.Create(m_Xml, SetXmlWriterSettings());
            m_serieDoc = doc.GetHndCTipoDoc();
            m_lan = m_doc.GetHndCLancamento();
            m_CountLan = doc.CountLancamentos();
         }

        public int Build()
        {

            // documento
            m_XmlWriter.WriteStartElement(RootTag);
            // Example: DocTipoEx "FR" and NrDoc 12 give docID "FR/12".
            m_XmlWriter.WriteAttributeString(XmlAttr.DocID, m_serieDoc.RecordLocal.DocTipoEx + "/" + m_doc.RecordLocal.NrDoc.ToString());
             
            

            CreateLan();

            // fim do documento
            m_XmlWriter.WriteEndElement();
            // The declaration is inserted at index 0 only after Close, so it ends up in front of
            // everything the writer put into m_Xml.
            Close();
            m_Xml.Insert(0, Declaration);

            // Nothing in Build or CreateLan sets m_status, so the value returned is whatever the
            // base object already holds.
            return m_status;
            
        }

        
        private void CreateLan() {

            int progIns = 0;
            // Progress step per line: 4 lines give 25.0, so the bar shows 25, 50, 75 and 100. A
            // zero count is replaced by 1 to keep the factor finite.
            double multp = (100.0 / (m_CountLan == 0 ? 1 : m_CountLan));

            // With no lines, Build still writes the root element, which then has no rec children
            // and shows no progress.
            if (!m_lan.HasLan()) {
               return;
            }

            SetProgBarValue(0, "A processar os lançamentos...");

            // GetFirst and GetNext move the handle's current record, which RecordLocal exposes.
            // The loop ends when GetNext returns false.
            for (bool next = m_lan.GetFirst(); next; next = m_lan.GetNext()) {
               SetProgBarValue((int)(++progIns * multp));

               // Lines without a full forced regularization are skipped, but they still advance
               // the progress bar.
               if (m_lan.RecordLocal.HasRegForcadaTotal()) {

                  m_XmlWriter.WriteStartElement(XmlTag.Rec);
                  m_XmlWriter.WriteAttributeString(XmlAttr.NrLan, m_lan.RecordLocal.NrLan.ToString());
                  m_XmlWriter.WriteAttributeString(XmlAttr.MotRegF, m_lan.RecordLocal.MRegF.ToString());
                  m_XmlWriter.WriteEndElement();

               }

            }
            // Forces the bar to 100 at the end, in case rounding or skipped lines left it lower.
            SetProgBarValue(100, "A processar os lançamentos...");
         
        }
      }
      #endregion

      #region XmlDoc.BuildDoc
      /// <summary>
      /// Writes the full outgoing XML for one document. An optional message wrapper with SKU
      /// definitions comes first. Then the document element holds the entity id, an optional
      /// customer block, the header, the lines and the signature image. BuildDocument is the only
      /// entry point.
      /// </summary>
      public class BuildDoc : XmlRequest
      {
        #region XmlDoc.BuildDoc
        
        /// <summary>
        /// Element names for the outgoing document. Hdr_ names go into docheader, Lan_ into each
        /// rec, Ter_ into the customer block and Art_ into each SKU element.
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
            public const string Hdr_TotDoc= "Tot.Doc";
            public const string Hdr_CPag = "CPag.Cod";
            public const string Hdr_MExp = "MExp.Cod";
            public const string Hdr_MPag = "Doc.TabMPag";
            public const string Hdr_Dsc ="Dsc";
            public const string Hdr_Obs = "Doc.Obs";
            public const string Hdr_Flag = "Flag.Doc";
            public const string Hdr_FilialTerc = " Ter.Filial";
            public const string Hdr_Assin = "Ass.AssDigit";
            public const string Hdr_DtAss = "Ass.DataAss";
            public const string Hdr_HrAss = "Ass.HoraAss";
            public const string Hdr_SignImg = "docimage";
            public const string Hdr_Img ="img";
            public const string Hdr_CDU ="CDU.{0:00}";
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
            public const string Lan_DscDoc= "Desc.Doc0";
            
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

            //Terceiro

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

            #region SKU

            public const string Art_Sku = "SKU";
            public const string Art_MainRec = "MainRec";
            public const string Art_CodArt = "Cod.Codigo";
            public const string Art_Design0 = "Nome.0";
            public const string Art_Prc0 = "Prc.Preco.0";
            public const string Art_IvaTx0 = "IVA.Taxa";
            public const string Art_CtrlNrSerie = "Flag.NrSerie";
            public const string Art_CtrlLote = "Flag.CtrlLt";
            public const string Art_CtrlDtVal = "Flag.DtValid";

            #endregion
        }

        /// <summary>
        /// Attribute names. The Docum_ names are used on the message and document elements, and the
        /// OnAcc_ names on each onAcc element that points at a regularized line.
        /// </summary>
        static class XmlAttr
        {
            //Document
            public const string Docum_DocID = "docID";
            public const string Docum_EntityID = "entityID";
            public const string Docum_RetID = "retID";
            public const string Docum_Status = "status";
            public const string Docum_Trans = "trans";

            //OnAcc
            public const string OnAcc_recID = "recID";
            public const string OnAcc_Qtd = "qtd";
            public const string OnAcc_QtdBonus = "bonus";
            public const string OnAcc_QtdAlt = "alt";
            public const string OnAcc_MotRegF = "force";
        }

        #endregion

        CDocumento m_doc;
         CDocTipo m_serieDoc;
         CLancamento m_lan;
         CTerceiro m_terc;
         /// <summary>
         /// Lookup handles for the line a regularizing line came from and for that line's document.
         /// They are reused for every line in CreateLan and disposed at the end of BuildDocument.
         /// </summary>
         CDocumento  m_docTrasnfDe;
         DocLan m_lanTrasnfDe;
         /// <summary>
         /// Line count, used only to scale the progress bar in CreateLan.
         /// </summary>
         int m_CountLan;

         /// <summary>
         /// Lista de documentos/linhas de regularizações que devem ser plafonados
         /// </summary>
         public SortedList<long, DocFchRec> ForcarRegulTotal {
            // Created empty in the constructor. Only this class can assign a new list, though
            // callers can still change the list's contents.
            get;
            private set;
         }

         /// <param name="db">Ligação a base de dados a utilizar</param>
         /// <param name="doc">Classe do documento a exportar</param>
         public BuildDoc(IDatabase db, CDocumento doc):base(db)
         {
            // The writer streams into m_Xml. The declaration is added to the text only after the
            // writer is closed.
            m_XmlWriter = XmlWriter.Create(m_Xml, SetXmlWriterSettings());
            m_doc = doc;
            m_serieDoc = doc.GetHndCTipoDoc();
            m_lan = m_doc.GetHndCLancamento();
            m_terc = m_doc.GetHndCTerceiro();
            m_CountLan = doc.CountLancamentos();
            // This handle is not tied to the exported document; CreateLan loads its RecordLocal
            // for each regularizing line.
            m_docTrasnfDe = new CDocumento(m_db,-1);
            m_lanTrasnfDe = new DocLan(m_db);
            ForcarRegulTotal = new SortedList<long, DocFchRec>();

         }

         /// <summary>
         /// Call only once: the finally block disposes the two lookup handles and sets them to
         /// null. There is no catch, so exceptions reach the caller after that cleanup.
         /// </summary>
         public int BuildDocument()
         {
            try {
               //----------------------------------------------------------
               // Documento com artigos criados no PDA: enviar os SKU's numa mensagem
               //----------------------------------------------------------

               bool hasLanWithNegativeAI = m_doc.HasLanWithNegativeAI();

               // When HasLanWithNegativeAI is true, a message element wraps everything, its SKU
               // elements come first, and the document element is nested inside it.
               if (hasLanWithNegativeAI) {
                  m_XmlWriter.WriteStartElement(XmlTag.RootM);
                  // retID, status and trans carry the fixed value "s", both here and on the
                  // document element.
                  m_XmlWriter.WriteAttributeString(XmlAttr.Docum_RetID, "s");
                  m_XmlWriter.WriteAttributeString(XmlAttr.Docum_Status, "s");
                  m_XmlWriter.WriteAttributeString(XmlAttr.Docum_Trans, "s");

                  CreateSKU();
               }

               //----------------------------------------------------------

               // documento
               m_XmlWriter.WriteStartElement(XmlTag.RootD);

               // Unlike BuildDocRegulForcada, docID here is only the series DocTipoEx. The
               // document number goes in the header as Doc.Numero.
               m_XmlWriter.WriteAttributeString(XmlAttr.Docum_DocID, m_serieDoc.RecordLocal.DocTipoEx);

               // Entidade do documento

               long nrt = m_serieDoc.RecordLocal.IsDocEntrada() ? m_terc.RecordLocal.NrFor : m_terc.RecordLocal.NrCli;

               // The entity number comes from NrFor for entry documents and from NrCli otherwise.
               // A negative value is sent as 0.
               if (nrt < 0)
                  nrt = 0;

               // Example: an entry document with supplier 120 and branch 2 gives "F:120.2". A
               // customer with NrCli -1 and branch 0 gives "C:0.0".
               string terc_nrfil = string.Format("{0}.{1}", nrt, m_terc.RecordLocal.NrFil);
               string terc = m_serieDoc.RecordLocal.IsDocEntrada() ? "F:" + terc_nrfil : "C:" + terc_nrfil;

               m_XmlWriter.WriteAttributeString(XmlAttr.Docum_EntityID, terc);

               // antigo uso não usado, mas pode vir a ser usado para situações mais complexas.
               m_XmlWriter.WriteAttributeString(XmlAttr.Docum_RetID, "s");
               m_XmlWriter.WriteAttributeString(XmlAttr.Docum_Status, "s");
               m_XmlWriter.WriteAttributeString(XmlAttr.Docum_Trans, "s");

               // Enviar Terceiro se for Ocasional
               if (m_terc.RecordLocal.AI_Terc < 0) {
                  // Only a third party with a negative AI_Terc gets the customer/address block,
                  // which is written before the header.
                  CreateTerc();
               }

               // The order of the document's children is fixed: customer if present, then
               // docheader, docitems and docimage.
               CreateHeader();
               CreateLan();
               CreateSignImage();

               // fim do documento
               m_XmlWriter.WriteEndElement();
               // The second WriteEndElement closes the message element opened at the start. It
               // must run only when that element was opened, or the nesting would not match.
               if (hasLanWithNegativeAI) {
                  //Fecha a mensagem :
                  m_XmlWriter.WriteEndElement();
               }
               
               // The declaration is inserted at index 0 after Close, so it ends up in front of the
               // message or document element.
               Close();
               m_Xml.Insert(0, Declaration);
            }
            finally {
               //Libertar memória dos hnds:
               if (m_docTrasnfDe != null) {
                  // The handles are disposed even when writing throws, and set to null so that the
                  // check above cannot dispose them twice.
                  m_docTrasnfDe.Dispose();
                  m_docTrasnfDe = null;
               }
               if (m_lanTrasnfDe != null) {
                  m_lanTrasnfDe.Dispose();
                  m_lanTrasnfDe = null;
               }
            }

            // None of the writing steps set m_status, so this returns the value the base object
            // held.
            return m_status;
            
         }

         /// <summary>
         /// Criar tag com a imagem da assinatura
         /// </summary>
         private void CreateSignImage()
         {
            // The image bytes are sent as base64 text in docimage/img with type "BMP". When no
            // image is stored, nothing is written.
            if (m_doc.RecordLocal.HandSignImage != null) {
                m_XmlWriter.WriteStartElement(XmlTag.Hdr_SignImg);
                    m_XmlWriter.WriteStartElement(XmlTag.Hdr_Img);
                    m_XmlWriter.WriteAttributeString("type","BMP");
                    m_XmlWriter.WriteString(Convert.ToBase64String(m_doc.RecordLocal.HandSignImage));
                    m_XmlWriter.WriteEndElement();
                m_XmlWriter.WriteEndElement();
            }
         }

         


         /// <summary>
         /// Exportar os dados do terceiro
         /// </summary>
         private void CreateTerc()
         {
            // NIF is always written. Each other field is written only when non-empty, so an empty
            // value means the element is absent.
            m_XmlWriter.WriteStartElement(XmlTag.Ter_customer);
            m_XmlWriter.WriteStartElement(XmlTag.Ter_address);

               m_XmlWriter.WriteStartElement(XmlTag.Ter_NrIdFisc);
               m_XmlWriter.WriteString(m_terc.RecordLocal.NIF.ToString());
               m_XmlWriter.WriteEndElement();

               if (!string.IsNullOrEmpty(m_terc.RecordLocal.Nome))
               {
                  m_XmlWriter.WriteStartElement(XmlTag.Ter_Nome);
                  m_XmlWriter.WriteString(m_terc.RecordLocal.Nome);
                  m_XmlWriter.WriteEndElement();
               }

               if (!string.IsNullOrEmpty(m_terc.RecordLocal.Morada))
               {
                  m_XmlWriter.WriteStartElement(XmlTag.Ter_Morada);
                  m_XmlWriter.WriteString(m_terc.RecordLocal.Morada);
                  m_XmlWriter.WriteEndElement();
               }

               if (!string.IsNullOrEmpty(m_terc.RecordLocal.Localid))
               {
                  m_XmlWriter.WriteStartElement(XmlTag.Ter_Localid);
                  m_XmlWriter.WriteString(m_terc.RecordLocal.Localid);
                  m_XmlWriter.WriteEndElement();
               }
               // The postal code goes under the Ter.CPPais element name.
               if (!string.IsNullOrEmpty(m_terc.RecordLocal.CPostal))
               {
                  m_XmlWriter.WriteStartElement(XmlTag.Ter_CPPais);
                  m_XmlWriter.WriteString(m_terc.RecordLocal.CPostal);
                  m_XmlWriter.WriteEndElement();
               }
               if (!string.IsNullOrEmpty(m_terc.RecordLocal.Telef))
               {
                  m_XmlWriter.WriteStartElement(XmlTag.Ter_Telef);
                  m_XmlWriter.WriteString(m_terc.RecordLocal.Telef);
                  m_XmlWriter.WriteEndElement();
               }
               if (!string.IsNullOrEmpty(m_terc.RecordLocal.Telem))
               {
                  m_XmlWriter.WriteStartElement(XmlTag.Ter_Telem);
                  m_XmlWriter.WriteString(m_terc.RecordLocal.Telem);
                  m_XmlWriter.WriteEndElement();
               }
               if (!string.IsNullOrEmpty(m_terc.RecordLocal.Email))
               {
                  m_XmlWriter.WriteStartElement(XmlTag.Ter_EMail);
                  m_XmlWriter.WriteString(m_terc.RecordLocal.Email);
                  m_XmlWriter.WriteEndElement();
               }

            // Closes address and then customer, matching the two starts at the top.
            m_XmlWriter.WriteEndElement();
            m_XmlWriter.WriteEndElement();

         }


         /// <summary>
         /// Writes one SKU/MainRec element per distinct article with a negative AI_Art that appears
         /// on this document's lines. Code and price are always included; design, VAT rate and the
         /// three control flags only when present or set.
         /// </summary>
         private void CreateSKU()
         {
            Hashtable done = new Hashtable();

            // Example: AI_Doc 42 gives "SELECT A.* FROM TBL_Art A JOIN TBL_DocLan L ON
            // A.AI_Art=L.AI_Art AND L.AI_Doc=42 AND A.AI_Art<0;". The join returns one row per
            // line, so an article used on two lines appears twice.
            string sql = string.Format("SELECT A.* FROM {0} A JOIN {1} L ON "+
                                       "A.{2}=L.{3} "+
                                       "AND L.{4}={5} "+
                                       "AND A.{2}<0;","TBL_Art","TBL_DocLan","AI_Art", "AI_Art","AI_Doc",m_doc.RecordLocal.AI_Doc,"Qtd");
            
            // The reader is disposed when the using block ends, even if writing throws.
            using (SQLiteDataReader reader = (SQLiteDataReader)m_db.ExecReader(sql)) {

               while (reader.Read()) {

                  // Columns are read by position from A.*, so the ordinals 0 to 7 depend on the
                  // column order of TBL_Art.
                  long ai_art = reader.GetInt64(0);

                  // The set of seen ids drops the repeated rows the join produces, so each article
                  // is written once.
                  if (!done.ContainsKey(ai_art)) {

                     done.Add(ai_art, ai_art);

                     m_XmlWriter.WriteStartElement(XmlTag.Art_Sku);
                     m_XmlWriter.WriteStartElement(XmlTag.Art_MainRec);

                     // Codigo Artigo
                     m_XmlWriter.WriteStartElement(XmlTag.Art_CodArt);
                     m_XmlWriter.WriteString(reader.GetString(1));
                     m_XmlWriter.WriteEndElement();


                     // Designação Artigo - Principal
                     string design0 = reader.GetString(2);
                     // A null or empty design leaves out Nome.0 entirely.
                     if (!string.IsNullOrEmpty(design0)) {
                        m_XmlWriter.WriteStartElement(XmlTag.Art_Design0);
                        m_XmlWriter.WriteString(design0);
                        m_XmlWriter.WriteEndElement();

                     }

                     // Preço 0
                     double prc0 = reader.GetDouble(4);
                     m_XmlWriter.WriteStartElement(XmlTag.Art_Prc0);
                     // The price is formatted with two decimals using the Numbers.nfi format info,
                     // for example 3.5 becomes "3.50".
                     m_XmlWriter.WriteString(prc0.ToString("0.00", Numbers.nfi));
                     m_XmlWriter.WriteEndElement();

                     // IVA Taxa 0
                     short ivatx = reader.GetInt16(7);
                     // A VAT rate of 0 leaves the element out.
                     if (ivatx != 0) {
                        m_XmlWriter.WriteStartElement(XmlTag.Art_IvaTx0);
                        m_XmlWriter.WriteString(ivatx.ToString());
                        m_XmlWriter.WriteEndElement();

                     }

                     // Flags
                     ushort flags = (ushort)reader.GetInt16(3);

                     // N/SERIE  (Flag 5)
                     if (BitManipulation.GetBit(flags, 4)) {
                        // GetBit is called with 4, 5 and 6 for the flags labelled 5, 6 and 7. A
                        // set flag is written with the text "1", and a clear one leaves its
                        // element out.
                        m_XmlWriter.WriteStartElement(XmlTag.Art_CtrlNrSerie);
                        m_XmlWriter.WriteString("1");
                        m_XmlWriter.WriteEndElement();

                     }

                     // LOTE (Flag 6)
                     if (BitManipulation.GetBit(flags, 5)) {
                        m_XmlWriter.WriteStartElement(XmlTag.Art_CtrlLote);
                        m_XmlWriter.WriteString("1");
                        m_XmlWriter.WriteEndElement();

                     }

                     // DATA DE VALIDADE (Flag 7)
                     if (BitManipulation.GetBit(flags, 6)) {
                        m_XmlWriter.WriteStartElement(XmlTag.Art_CtrlDtVal);
                        m_XmlWriter.WriteString("1");
                        m_XmlWriter.WriteEndElement();
                     }

                     // Closes MainRec and then SKU, matching the two starts at the top of the
                     // block.
                     m_XmlWriter.WriteEndElement();
                     m_XmlWriter.WriteEndElement();

                  }
               }
            }

         }


         /// <summary>
         /// Writes docheader in a fixed order: series, document and limit dates, VAT exemption
         /// text, third-party number and branch, payment and shipping codes, number, totals, and
         /// signature data.
         /// </summary>
         private void CreateHeader()
         {

            m_XmlWriter.WriteStartElement(XmlTag.Hdr_Header);

               // Série    
               m_XmlWriter.WriteStartElement(XmlTag.Hdr_Serie);
               m_XmlWriter.WriteString(m_serieDoc.RecordLocal.DocTipoEx);
               m_XmlWriter.WriteEndElement();

               // Data Documento
               m_XmlWriter.WriteStartElement(XmlTag.Hdr_DtDoc);
               // Dates are sent as the stored numbers, in the same form that ExecHdr reads back
               // with long.Parse.
               m_XmlWriter.WriteString(m_doc.RecordLocal.DtDocum.ToString());
               m_XmlWriter.WriteEndElement();

               // Data Limite
               m_XmlWriter.WriteStartElement(XmlTag.Hdr_DtLimit);
               m_XmlWriter.WriteString(m_doc.RecordLocal.DtLimite.ToString());
               m_XmlWriter.WriteEndElement();

               // Fornecedor com ISENÇÃO IVA
               if (m_serieDoc.RecordLocal.IsDocEntrada()) {
                  // Entry documents send the supplier text ForIsencIVA when FornIsentoDeIVA()
                  // returns false. Exit documents do the same with the customer methods. Documents
                  // that are neither get no exemption element.
                  if (!m_terc.RecordLocal.FornIsentoDeIVA()) {
                     m_XmlWriter.WriteStartElement(XmlTag.Hdr_ForIsencIVA);
                     m_XmlWriter.WriteString(m_terc.RecordLocal.ForIsencIVA);
                     m_XmlWriter.WriteEndElement();
                  }
               }
               // Cliente com ISENÇÃO Iva   
               else if (m_serieDoc.RecordLocal.IsDocSaida()) {
                  if (!m_terc.RecordLocal.ClienteIsentoDeIVA()) {
                     m_XmlWriter.WriteStartElement(XmlTag.Hdr_CliIsencIVA);
                     m_XmlWriter.WriteString(m_terc.RecordLocal.CliIsencIVA);
                     m_XmlWriter.WriteEndElement();
                  }
               }


               // Nr Terceiro
               m_XmlWriter.WriteStartElement(XmlTag.Hdr_NrTerc);
               // Same choice as the entityID: NrFor for entry documents, NrCli otherwise, and a
               // negative number sent as 0.
               long nrt = m_serieDoc.RecordLocal.IsDocEntrada() ? m_terc.RecordLocal.NrFor : m_terc.RecordLocal.NrCli;
               if (nrt < 0)
                  nrt = 0;
               m_XmlWriter.WriteString(nrt.ToString());
               m_XmlWriter.WriteEndElement();

               // Filial Terceiro
               if (!(m_terc.RecordLocal.NrFil == 0))
               {
                   // Branch 0 is left out. Any other value, negative ones included, is written.
                   m_XmlWriter.WriteStartElement(XmlTag.Hdr_TerFilial);
                   m_XmlWriter.WriteString(m_terc.RecordLocal.NrFil.ToString());
                   m_XmlWriter.WriteEndElement();
               }

               // Condição de Pagamento ('CPag.Cod')
               m_XmlWriter.WriteStartElement(XmlTag.Hdr_CPag);
               m_XmlWriter.WriteString(m_doc.RecordLocal.CPag.ToString());
               m_XmlWriter.WriteEndElement();

               // Modo de Expedição ('MExp.Cod')
               m_XmlWriter.WriteStartElement(XmlTag.Hdr_MExp);
               m_XmlWriter.WriteString(m_doc.RecordLocal.MExp.ToString());
               m_XmlWriter.WriteEndElement();

               m_XmlWriter.WriteStartElement(XmlTag.Hdr_NrDoc);
               m_XmlWriter.WriteString(m_doc.RecordLocal.NrDoc.ToString());
               m_XmlWriter.WriteEndElement();

               /* Valores dos documentos só são enviados se a série o permitir */
               if (!m_serieDoc.RecordLocal.NotSendPriceToBelsaVia()) {

                  // Total Bruto
                  m_XmlWriter.WriteStartElement(XmlTag.Hdr_TotBruto);
                  // Totals are sent only when NotSendPriceToBelsaVia() is false, with two
                  // decimals, for example 12.5 as "12.50".
                  m_XmlWriter.WriteString(m_doc.RecordLocal.TotBruto.ToString("0.00", Numbers.nfi));
                  m_XmlWriter.WriteEndElement();

                  // Total Liquido
                  m_XmlWriter.WriteStartElement(XmlTag.Hdr_TotDoc);
                  m_XmlWriter.WriteString(m_doc.RecordLocal.TotDoc.ToString("0.00", Numbers.nfi));
                  m_XmlWriter.WriteEndElement();
               }

               string us;
               
               // Assinatura do documento
               if (m_doc.RecordLocal.HasDigitalSignature()) {
                  // Signature text, date and time are written only together, and only when
                  // HasDigitalSignature() is true.
                  m_XmlWriter.WriteStartElement(XmlTag.Hdr_Assin);
                  m_XmlWriter.WriteString(m_doc.RecordLocal.DigSign);
                  m_XmlWriter.WriteEndElement();

                  // Data do Assinante
                  m_XmlWriter.WriteStartElement(XmlTag.Hdr_DtAss);
                  m_XmlWriter.WriteString(m_doc.RecordLocal.SystemEntryDate.ToString());
                  m_XmlWriter.WriteEndElement();

                  // Hora do Assinante
                  m_XmlWriter.WriteStartElement(XmlTag.Hdr_HrAss);
                  // The time is padded to six digits, for example 93005 becomes "093005".
                  us = m_doc.RecordLocal.SystemEntryTime.ToString("000000");
                  m_XmlWriter.WriteString(us);
                  m_XmlWriter.WriteEndElement();
               }

            m_XmlWriter.WriteEndElement();   
         }

         /// <summary>
         /// Dar tratamento as linhas antes do envio, para filtrar os lançamentos p/Qtd=0 e tratar as regularizações
         /// </summary>
         private void CreateLan()
         {

            // Records the DocTipo values whose fully forced lines have already been listed, so
            // each such series is written only once per document.
            Hashtable setTransferDone = new Hashtable();

            //Para o progressbar:
            int progIns = 0;
            // Same progress scaling as in BuildDocRegulForcada: 100 divided by the line count,
            // with 1 used for a zero count.
            double multp = (100.0 / (m_CountLan == 0 ? 1 :m_CountLan));

            // With no lines, even the docitems element is left out.
            if (!m_lan.HasLan()) {
               return;
            }

            m_XmlWriter.WriteStartElement(XmlTag.Lan_Items);

            SetProgBarValue(0, "A processar os lançamentos...");

            for (bool next = m_lan.GetFirst(); next; next = m_lan.GetNext()) {

               // Progress also advances for lines skipped because of zero quantity, so the bar
               // keeps pace with the loop.
               SetProgBarValue((int)(++progIns * multp));

               // Lançamentos com quantidade a zero não são enviados
               if (m_lan.RecordLocal.Qtd == 0) {
                  continue;
               }

               // Regularizações: enviar a referência à linha regularizada (onAcc)
               //  XmlAttr.OnAcc_recID -> série,"/", "NrDoc com 3 digitos",  "-" ,"NrLan com 3 digitos"
               //  XmlAttr.OnAcc_Qtd -> quantidade regularizada
               if (!m_lan.RecordLocal.Pendente && m_lan.RecordLocal.HasRegularizacao()) {

                  // Finds the source line by TransfDe and then its document, reusing the same two
                  // handles for every line.
                  m_lanTrasnfDe.RecordLocal = m_lanTrasnfDe.GetRec_ByID(m_lan.RecordLocal.TransfDe);
                  if (m_lanTrasnfDe.RecordLocal != null) {
                     m_docTrasnfDe.RecordLocal = m_docTrasnfDe.GetRec(m_lanTrasnfDe.RecordLocal.AI_Doc);
                     if (m_docTrasnfDe.RecordLocal != null) {

                        m_XmlWriter.WriteStartElement(XmlTag.Lan_OnAcc);

                        // Example: DocTipoEx "FR", NrDoc 7 and NrLan 3 give recID "FR/007-003".
                        // Numbers above 999 keep all their digits, so 1234 stays "1234".
                        m_XmlWriter.WriteAttributeString(XmlAttr.OnAcc_recID, string.Format("{0}/{1}-{2}",
                                                                        m_docTrasnfDe.RecordLocal.DocTipoEx,
                                                                        m_docTrasnfDe.RecordLocal.NrDoc.ToString("000"),
                                                                        m_lanTrasnfDe.RecordLocal.NrLan.ToString("000")));

                        // qtd is the current line's QtdReg, formatted with Numbers.nfi.
                        m_XmlWriter.WriteAttributeString(XmlAttr.OnAcc_Qtd, m_lan.RecordLocal.QtdReg.ToString(Numbers.nfi));

                        // force is added only when the source line's HasRegForcada() is true.
                        if (m_lanTrasnfDe.RecordLocal.HasRegForcada()) {
                           m_XmlWriter.WriteAttributeString(XmlAttr.OnAcc_MotRegF, m_lanTrasnfDe.RecordLocal.MRegF.ToString());
                        }

                        m_XmlWriter.WriteEndElement();

                        //Verificar se já foi exportado a doc documental para interação Forçada, para nao voltar a exportar
                        if (setTransferDone.ContainsKey(m_docTrasnfDe.RecordLocal.DocTipo)) {
                           // The series was already listed for an earlier line, so the loop moves
                           // on. Either way, a line that produced onAcc is not written as rec.
                           continue;
                        }

                        // Lines of the source document where forced full regularization applies.
                        // They are written as extra onAcc entries so the receiver sees them in
                        // this same document.
                        SortedList<long, DocLanRec> forcarRegulTotal = m_docTrasnfDe.GetLancComRegForcadaTotal();

                        // A null or empty list writes nothing and does not mark the series as
                        // done, so a later line from the same series looks it up again.
                        if (forcarRegulTotal != null && forcarRegulTotal.Count > 0) {
                           foreach (KeyValuePair<long, DocLanRec> item in forcarRegulTotal) {
                              m_XmlWriter.WriteStartElement(XmlTag.Lan_OnAcc);

                              m_XmlWriter.WriteAttributeString(XmlAttr.OnAcc_recID, string.Format("{0}/{1}-{2}",
                                                                              m_docTrasnfDe.RecordLocal.DocTipoEx,
                                                                              m_docTrasnfDe.RecordLocal.NrDoc.ToString("000"),
                                                                              item.Value.NrLan.ToString("000")));

                              //enviar 0 para nao somar quando for regularizar
                              m_XmlWriter.WriteAttributeString(XmlAttr.OnAcc_Qtd, "0");
                              m_XmlWriter.WriteAttributeString(XmlAttr.OnAcc_MotRegF, item.Value.MRegF.ToString());

                              
                              m_XmlWriter.WriteEndElement();
                           }

                           //Add series utilizadas para nao voltar a exportar line regul total ja usado
                           setTransferDone.Add(m_docTrasnfDe.RecordLocal.DocTipo, m_docTrasnfDe.RecordLocal.DocTipo);
                        }

                        // Every line whose source line and document were found ends here. It adds
                        // onAcc elements but no rec element.
                        continue;
                     }
                  }
                  // Reached only when the source line or its document was not found. The error
                  // status and message are set, but the loop carries on and this line is still
                  // written below as a normal rec.
                  m_status = (int)XmlStatus.EXCEPTION;
                  m_statusMessage = string.Format("Erro:Lançamento {0} com regularização de {1}.Linha de regularizada inexistente.",
                     m_lan.RecordLocal.AI_Lan, m_lan.RecordLocal.TransfDe);
               }

               m_XmlWriter.WriteStartElement(XmlTag.Lan_Rec);

               // When ArtSyncCode is 0 the element is named Cod.Codigo, otherwise Cod.Opcional. In
               // both cases its text is the article's CodArt.
               if (PDARegistry.ArtSyncCode == 0)
               {
                   m_XmlWriter.WriteStartElement(XmlTag.Lan_CodArt);
               }
               else
               {
                   //Enviar o Código Opcional para o BelsaVia
                   m_XmlWriter.WriteStartElement(XmlTag.Lan_CodOpc);
               }
               m_XmlWriter.WriteString(m_lan.GetHndCArtigo().RecordLocal.CodArt);
               m_XmlWriter.WriteEndElement();

               // Quantidade na Unidade Real
               m_XmlWriter.WriteStartElement(XmlTag.Lan_Qtd);
               // Real quantity uses Numbers.nfi, while the alternative quantity below uses a plain
               // ToString.
               m_XmlWriter.WriteString(m_lan.RecordLocal.Qtd.ToString(Numbers.nfi));
               m_XmlWriter.WriteEndElement();

               // Quantidade na Unidade Bonus (reduzir)
               if (m_lan.RecordLocal.QtdBonus > 0)
               {
                   // The bonus quantity is written only when it is positive.
                   m_XmlWriter.WriteStartElement(XmlTag.Lan_QtdBonus);
                   m_XmlWriter.WriteString(m_lan.RecordLocal.QtdBonus.ToString(Numbers.nfi));
                   m_XmlWriter.WriteEndElement();
               }

               // Quantidade na Unidade Alternativa
               m_XmlWriter.WriteStartElement(XmlTag.Lan_QtdA);
               m_XmlWriter.WriteString(m_lan.RecordLocal.QtdA.ToString());
               m_XmlWriter.WriteEndElement();

               // Valor Unitário Bruto
               if (!m_serieDoc.RecordLocal.NotSendPriceToBelsaVia())
               {
                   // The unit price follows the same NotSendPriceToBelsaVia() rule as the header
                   // totals.
                   m_XmlWriter.WriteStartElement(XmlTag.Lan_UniB);
                   m_XmlWriter.WriteString(m_lan.RecordLocal.UniB.ToString(Numbers.nfi));
                   m_XmlWriter.WriteEndElement();
               }

               // Desconto (ser[ia melhor enviar em percentagem])
               if (m_lan.RecordLocal.Descnt > 0)
               {
                   // The discount is written only when positive, using its plain ToString.
                   m_XmlWriter.WriteStartElement(XmlTag.Lan_DscLinha);
                   m_XmlWriter.WriteString(m_lan.RecordLocal.Descnt.ToString());
                   m_XmlWriter.WriteEndElement();
               }

               // Observações
               if (!string.IsNullOrEmpty(m_lan.RecordLocal.Obs)) {
                  m_XmlWriter.WriteStartElement(XmlTag.Lan_Obs);
                  m_XmlWriter.WriteString(m_lan.RecordLocal.Obs);
                  m_XmlWriter.WriteEndElement();
               }
            
               CArtigo art = m_lan.GetHndCArtigo();
               if (!art.RecordLocal.CtrlNrSerie() && !art.RecordLocal.CtrlLotes())
               {
                   art.RecordLocal.CtrlDtVal();
               }

               // Closes rec for this line. The docitems element is closed once, after the loop.
               m_XmlWriter.WriteEndElement();
            }

            m_XmlWriter.WriteEndElement();
            SetProgBarValue(100,"A processar os lançamentos...");
            
         }
      }
        #endregion
        
        #region XmlDoc.CheckResponse

        /// <summary>
        /// Reply reader whose only setting is RootTag. DocSended makes it expect a "document" root;
        /// DocSendedForced keeps the base RootTag.
        /// </summary>
        public class CheckResponse : XmlResponse
        {
            public enum TipoResposta:int
            {
                DocSended = 0,
                DocSendedForced = 1
            };

           /// <summary>
           /// The parameterless form behaves like DocSended and expects "document".
           /// </summary>
           public CheckResponse(): this(TipoResposta.DocSended)
            { }

            public CheckResponse(TipoResposta tp)
            {
                if (tp == TipoResposta.DocSended)
                    RootTag = "document";
            }
        }
        #endregion
        
        /// <summary>
        /// Reads a reply that may hold SKULIST, TERLIST and DOC elements in any order. Each DOC is
        /// imported with its header and lines as a new document.
        /// </summary>
        public class Response : XmlResponse
        {
            

            #region XmlDoc.Response.XmlAttr XmlDoc.Response.XmlTag

            /// <summary>
            /// Attribute names in the reply. DocID on a DOC element carries the series and number,
            /// for example "FR/5".
            /// </summary>
            static class XmlAttr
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
            /// Element names matched in Parse, ExecDoc, ExecHdr and ExecLan.
            /// </summary>
            static class XmlTag
            {
                public const string Root = "root";

                public const string SkuList = "SKULIST";
                public const string TercList = "TERLIST";
                public const string Doc = "DOC";

                #region Header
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
                #endregion

                #region Lan
                public const string Lan_Line = "Line";
                public const string Lan_Sku = "Sku";
                public const string Lan_TxIVA = "TxIVA";
                public const string Lan_Qtd= "Qtd";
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
                #endregion

                #region Agrega

                public const string Agr_Agr = "Agr";
                public const string Agr_Det = "Det";
                public const string Agr_Qtd = "Qtd";
                public const string Agr_QtdA= "QtdAlt";
                public const string Agr_QtdReg = "QtdReg";
                public const string Agr_QtdAReg = "QtdAReg";
                #endregion
            }
            #endregion

           public Response(IDatabase db):
               base(db)
            { }

            /// <summary>
            /// Same root search and rc/err check as ResponseSign.Write2DataBase, with two
            /// differences: an empty root only sets NO_DOCUMENT and parsing continues, and there is
            /// no finally block calling Close.
            /// </summary>
            protected override int Write2DataBase(Stream strm, int cntlen)
            {
               m_status = (int)XmlStatus.OK;
               Length = cntlen;
               m_XmlReader = XmlReader.Create(strm, SetXmlReaderSettings());
               
               try {

                  #region Procurar tag Root

                  while (m_XmlReader.Read()) {
                     if (m_XmlReader.NodeType == XmlNodeType.Element && m_XmlReader.Name == RootTag)
                        break;
                  }

                  if (m_XmlReader.Name != RootTag)
                     m_status = (int)XmlStatus.NO_ROOT; 

                  #endregion

                  // An empty root only sets the status. Parse then finds no DOC and also ends with
                  // NO_DOCUMENT.
                  if (m_XmlReader.IsEmptyElement) {
                     m_status = (int)XmlStatus.NO_DOCUMENT;
                  }

                  if (m_XmlReader.HasAttributes) {

                     // An "rc" or "err" attribute on the root means the server answered with an error; the
                     // whole root element is kept as the status message.
                     string sts1 = m_XmlReader.GetAttribute("rc");
                     string sts2 = m_XmlReader.GetAttribute("err");

                     if (!string.IsNullOrEmpty(sts1) || !string.IsNullOrEmpty(sts2)) {
                        m_status = (int)XmlStatus.EXCEPTION;
                        m_statusMessage = m_XmlReader.ReadOuterXml();
                        return m_status;
                     }
                  }

                  // Parse continues on the same reader from the root, so it sees every later
                  // element up to the end of the stream, not only the root's children.
                  return Parse(m_XmlReader);

               }
               catch (Exception ex) {
                  m_status = (int)XmlStatus.EXCEPTION;
                  m_statusMessage = ex.Message;
                  return m_status;
               }

            }

            /// <summary>
            /// Dispatches on element name. Each list goes to its own parser through a subtree, and
            /// each DOC is imported in its own transaction. The first status below OK stops the
            /// loop and is returned.
            /// </summary>
            public int Parse(XmlReader m_Reader)
            {
               int docstotal = 0;
               while (m_Reader.Read()) {
                  if (m_Reader.NodeType == XmlNodeType.Element) {

                     switch (m_Reader.Name) {
                        case XmlTag.SkuList:
                           // Reading through a subtree and then closing it leaves the outer reader
                           // on the list's end tag, so the inner elements are not seen again by
                           // this switch.
                           XmlReader skulist = m_Reader.ReadSubtree();
                           XmlArt.Response art = new XmlArt.Response(m_db);
                           // Shares the progress handle so the article import reports on the same
                           // bar.
                           art.HndPbarInfo = HndPbarInfo;
                           m_status = art.Parse(skulist);

                           skulist.Close();
                           skulist = null;

                           // Only a status below OK stops parsing. The sub-parser's message is
                           // copied over so the caller sees why.
                           if (m_status < (int)XmlStatus.OK) {
                              m_statusMessage = art.GetLastStatusMessage();
                              return m_status;
                           }
                           break;

                        case XmlTag.TercList:

                           XmlReader tercList = m_Reader.ReadSubtree();
                           // Third-party import mirrors the article import: same progress handle,
                           // and the same stop-on-error rule.
                           XmlTerc.Response terc2 = new XmlTerc.Response(m_db);
                           terc2.HndPbarInfo = HndPbarInfo;
                           m_status = terc2.Parse(tercList);
                           
                           tercList.Close();
                           tercList = null;
                           
                           if (m_status < (int)XmlStatus.OK) {
                              
                              m_statusMessage = terc2.GetLastStatusMessage();
                              
                              return m_status;
                           }

                           break;

                        case XmlTag.Doc:
                           docstotal++;
                           // Each DOC runs in its own transaction, ended with false when ExecDoc
                           // fails and with true otherwise. Documents handled before a failing one
                           // have already had their own transaction ended.
                           m_db.BeginTransaction();
                           XmlReader docRead = m_Reader.ReadSubtree();
                           m_status = ExecDoc(docRead);
                           docRead.Close();
                           docRead = null;

                           if (m_status < (int)XmlStatus.OK) {
                              m_db.EndTransaction(false);
                              return (m_status);
                           }
                           m_db.EndTransaction(true);
                           break;

                     }

                  }
               }

               // A reply without any DOC reports NO_DOCUMENT, even when SKULIST or TERLIST were
               // imported.
               if (docstotal == 0)
                  m_status = (int)XmlStatus.NO_DOCUMENT;
               
               // When documents were imported, this is the status of the last step, which is OK
               // unless a later step set something else.
               return m_status;
            }

            /// <summary>
            /// Reads one DOC subtree. The DOC element gives series and number and prepares a new
            /// record, Header inserts the document, and each Line inserts a line. At the end,
            /// totals are recalculated and the document is updated.
            /// </summary>
            private int ExecDoc(XmlReader DocNode)
            {

               // Counts lines for the progress bar. It moves only when the DOC element carried a
               // record count.
               int ProgInsert = 0;
               RALTAREL.Docum.CDocTipo doctm = null;
               RALTAREL.Docum.CDocumento doc = null;

               // Record count taken from the attribute named by XmlAttrNrRecs. It stays 0 when
               // that attribute is absent.
               long nrRecs = 0;
               double fmult = 0;

               try {
                  while (DocNode.Read()) {
                     if (DocNode.NodeType == XmlNodeType.Element) {

                        switch (DocNode.Name) {
                           case XmlTag.Doc:

                              long series = 0;
                              long ndoc = 0;
                              string nrrec, docid;
                              docid = nrrec = null;

                              if (DocNode.HasAttributes) {

                                 docid = DocNode.GetAttribute(XmlAttr.DocID);
                                 // Both attributes may be missing. docid is checked below, and a
                                 // missing count only disables line progress.
                                 nrrec = DocNode.GetAttribute(XmlAttrNrRecs);

                                 #region progressbar
                                 // The delegate captures nrRecs and fmult, so the Line case sees
                                 // the count it sets. Example: "4" gives nrRecs 4 and fmult 25.0,
                                 // and the bar is reset to 0 with the document id as text.
                                 Action<string> setProgressVal = delegate(string nr) {
                                    if (!string.IsNullOrEmpty(nr)) {
                                       //2-Criar o valor da multp
                                       nrRecs = long.Parse(nr);
                                       fmult = (100.0 / (nrRecs == 0L ? 1 :nrRecs));

                                       //3-Fazer reset ao progressbar
                                       SetProgBarValue(0, "Documento " + docid);
                                    }
                                 };
                                 #endregion

                                 #region criar um documento
                                 if (!string.IsNullOrEmpty(docid)) {
                                    setProgressVal(nrrec);

                                    
                                    // tipo de documento e nr de documento ej 'FR/5'
                                    string[] doc_nrdoc = docid.Split('/');
                                    // Example: "FR/5" splits into "FR" and "5". Text without
                                    // exactly one '/' is rejected as an invalid document.
                                    if (doc_nrdoc.Length != 2) {
                                       m_status = (int)XmlStatus.EXCEPTION;
                                       m_statusMessage = "Documento inválido";
                                       return m_status;

                                    }

                                    // obter o tipo de documento
                                    series = RALTAREL.Docum.Docum.Code(doc_nrdoc[0]);
                                    
                                    
                                    // obter o nr do documento
                                    try {
                                       // Docum.Code turns the series text into the numeric code
                                       // used for lookups. The number must parse as a long, or the
                                       // DOC is rejected.
                                       ndoc = long.Parse(doc_nrdoc[1]);
                                    }
                                    catch {
                                       m_status = (int)XmlStatus.EXCEPTION;
                                       m_statusMessage = "Número de documento inválido";
                                       return m_status;
                                    }

                                    // obter descrição da série
                                    if (doctm == null)
                                       doctm = new CDocTipo(m_db);
                                    // The series must exist locally. Without it no CDocumento can
                                    // be created for this series.
                                    doctm.RecordLocal = doctm.GetRec(series);
                                    if (doctm.RecordLocal == null) {
                                       m_status = (int)XmlStatus.EXCEPTION;
                                       m_statusMessage = string.Format("A série de documentos {0} não está configurada.", doc_nrdoc[0]);
                                       return m_status;
                                    }

                                    // inicializar documento
                                    if (doc == null)
                                       doc = new CDocumento(doctm.RecordLocal.DocTipo, m_db);

                                    // A document already stored with the same series and number is
                                    // skipped with INFO. Its id is added to a running list in
                                    // m_statusMessage, for example "...: FR/5" and then "; FR/6".
                                    doc.RecordLocal = doc.GetRec_ByTpdoc(series, ndoc, false);
                                    if (doc.RecordLocal != null) {
                                       m_status = (int)XmlStatus.INFO;
                                       if (string.IsNullOrEmpty(m_statusMessage))
                                          m_statusMessage = "Os seguintes documentos não foram adicionados porque já existem na B.D. :" + string.Format("{0}/{1}", doc_nrdoc[0], doc_nrdoc[1]);
                                       else
                                          m_statusMessage += string.Format("; {0}/{1}", doc_nrdoc[0], doc_nrdoc[1]);
                                       // Returning here skips that DOC's header and lines
                                       // entirely.
                                       return m_status;
                                    }


                                    // Criar um documento novo
                                    doc.Record = doc.CreateRecord();
                                    // The number is put on the new record. ExecHdr creates the
                                    // record again and carries NrDoc across.
                                    doc.RecordLocal.NrDoc = ndoc;
                                 }
                                 else {
                                    // A DOC without docID cannot be imported, so it fails with
                                    // EXCEPTION.
                                    m_status = (int)XmlStatus.EXCEPTION;
                                    m_statusMessage = "O xml não tem a série de documento.";
                                    return m_status;
                                 }
                                 #endregion
                              }

                              break;

                           case XmlTag.Hdr_Header:

                              XmlReader hdr = DocNode.ReadSubtree();

                              #region Exec Header
                              // doc is only set up when the DOC element with a docID came first.
                              // Otherwise this call throws, and the catch reports EXCEPTION.
                              m_status = ExecHdr(hdr, doc);

                              hdr.Close();
                              hdr = null;

                              if (m_status < (int)XmlStatus.OK) {
                                 return m_status;
                              }
                              #endregion

                              break;

                           case XmlTag.Lan_Line:


                              XmlReader lan = DocNode.ReadSubtree();

                              // Progress moves up by one unit per line, and only when a record
                              // count was given.
                              if (nrRecs != 0)
                                 SetProgBarValue(++ProgInsert);

                              #region Exec Lan
                              // Each line is inserted as soon as it is read, so a failure here
                              // ends the DOC with the earlier lines already inserted, leaving
                              // Parse to end the transaction with false.
                              m_status = ExecLan(lan, doc);
                              
                              lan.Close();
                              lan = null;

                              if (m_status < (int)XmlStatus.OK) {
                                 return m_status;
                              }
                              #endregion

                              break;

                        }

                     }

                  }

                  
                  // Totals are recalculated only after every line is inserted, then saved with
                  // Update. A failed Update sets EXCEPTION, and Parse then ends the transaction
                  // with false.
                  doc.CalcTotais();

                  if (!doc.Update())
                  {
                     m_status = (int)XmlStatus.EXCEPTION;
                     m_statusMessage = doc.GetLastStatusMessage();
                  }

                  return m_status;
               }
               catch (Exception ex) {
                  m_status = (int)XmlStatus.EXCEPTION;
                  m_statusMessage = ex.Message;
                  // Besides setting the status, an exception also closes the shared reader.
                  Close();
                  return m_status;
               }
               finally {
                  // Both handles are disposed on every exit, including the early returns with INFO
                  // or EXCEPTION.
                  if (doctm != null) {
                     doctm.Dispose();
                     doctm = null;
                  }
                  if (doc != null) {
                     doc.Dispose();
                     doc = null;
                  }
               }
            }

            /// <summary>
            /// Creates a fresh document record that keeps NrDoc, fills it from the Header children
            /// and inserts the document. The lines inserted later attach to this document through
            /// the same handle.
            /// </summary>
            private int ExecHdr(XmlReader HeaderNode, RALTAREL.Docum.CDocumento doc)
            {
               // NrDoc is saved before CreateRecord replaces the record and restored right after
               // it.
               long Aux_nrdoc = doc.RecordLocal.NrDoc;

               //Indica que o documento veio do servidor :
               doc.ImportedFromServer = true;

               doc.Record = doc.CreateRecord();

               doc.RecordLocal.NrDoc = Aux_nrdoc;

               while (HeaderNode.Read()) {

                  if (HeaderNode.NodeType == XmlNodeType.Element) {
                     #region Percorrer Header
                     switch (HeaderNode.Name) {

                        case XmlTag.Hdr_Ter:
                           // The third-party value is parsed and stored directly as AI_Terc.
                           doc.RecordLocal.AI_Terc = long.Parse(HeaderNode.ReadString());
                           break;

                        case XmlTag.Hdr_DtDoc:

                           doc.RecordLocal.DtDocum = long.Parse(HeaderNode.ReadString());
                           break;

                        case XmlTag.Hdr_DtLim:
                           doc.RecordLocal.DtLimite = long.Parse(HeaderNode.ReadString());
                           break;

                        case XmlTag.Hdr_Arm:
                              // Warehouse, payment, shipping and payment-method codes are parsed
                              // as plain integers. Bad or out-of-range text throws and ends the
                              // DOC through ExecDoc's catch.
                              doc.RecordLocal.NrArm = int.Parse(HeaderNode.ReadString());
                              break;

                        case XmlTag.Hdr_CPag:
                              doc.RecordLocal.CPag = short.Parse(HeaderNode.ReadString());
                              break;

                        case XmlTag.Hdr_MExp:
                              doc.RecordLocal.MExp = short.Parse(HeaderNode.ReadString());
                              break;

                        case XmlTag.Hdr_MPag:
                              doc.RecordLocal.MPag = short.Parse(HeaderNode.ReadString());
                              break;

                        case XmlTag.Hdr_Dsc:
                              // The discount arrives scaled by 100: "1250" gives 12.5, which
                              // Convert.ToInt16 rounds to 12, while "1350" gives 13.5 and rounds
                              // to 14, because halves round to even.
                              doc.RecordLocal.Descnt = Convert.ToInt16((int.Parse(HeaderNode.ReadString()))/ 100.0);
                              break;

                        case XmlTag.Hdr_Obs:
                              doc.RecordLocal.Obs = HeaderNode.ReadString();
                              break;

                     }
                     #endregion
                  }

               }

               // The document is inserted once, after all header fields are read. A success leaves
               // m_status unchanged.
               if (!doc.Insert()) {
                  m_status = (int)XmlStatus.EXCEPTION;
                  m_statusMessage = doc.GetLastStatusMessage();
                  return m_status;
               }

               return m_status;

            }

            /// <summary>
            /// Builds one line. The Sku element sets up the line record for that article, the later
            /// elements fill its fields, and the line is inserted when the subtree ends.
            /// </summary>
            private int ExecLan(XmlReader LanNode, RALTAREL.Docum.CDocumento doc)
            {
               RALTAREL.Docum.CLancamento lan = doc.GetHndCLancamento();

               while (LanNode.Read()) {
                  if (LanNode.NodeType == XmlNodeType.Element) {
                     #region Percorrer Linha
                     switch (LanNode.Name) {
                        #region XmlTag
                        case XmlTag.Lan_Sku:

                           // The article is identified by its numeric AI. A null result from
                           // CreateRecord means there is no local article for it.
                           long ai_art = long.Parse(LanNode.ReadString());

                           if (lan.CreateRecord(ai_art) == null) {
                              m_status = (int)XmlStatus.EXCEPTION;
                              m_statusMessage = "Artigo inexistente. Deve ativar a flag de para importar artigos ou se já está ativa, o artigo tem o codigo opcional.";
                              return m_status;
                           }

                           break;

                        case XmlTag.Lan_TxIVA:
                              // The VAT rate uses the same scaling by 100 as the discounts: "2300"
                              // gives 23, and "650" gives 6.5, which rounds to 6.
                              lan.RecordLocal.TxIVA = Convert.ToInt16((int.Parse(LanNode.ReadString())) / 100.0);
                              break;

                        case XmlTag.Lan_Qtd:
                              // Quantities and prices use Numbers.nfi. QtdAReg, NrLan and QtdA are
                              // parsed as plain integers.
                              lan.RecordLocal.Qtd = double.Parse(LanNode.ReadString(), Numbers.nfi);
                              break;

                        case XmlTag.Lan_QtdReg:
                              lan.RecordLocal.QtdReg = double.Parse(LanNode.ReadString(), Numbers.nfi);
                              break;

                        case XmlTag.Lan_QtdAReg:
                              lan.RecordLocal.QtdAReg = long.Parse(LanNode.ReadString());
                              break;

                        case XmlTag.Lan_NrLan:
                              lan.RecordLocal.NrLan = long.Parse(LanNode.ReadString());
                              break;

                        case XmlTag.Lan_MotReg:
                              lan.RecordLocal.MRegF = Int16.Parse(LanNode.ReadString());
                              break;

                        case XmlTag.Lan_QtdA:
                              lan.RecordLocal.QtdA = long.Parse(LanNode.ReadString());
                              break;

                        case XmlTag.Lan_UniB:
                              lan.RecordLocal.UniB = double.Parse(LanNode.ReadString(), Numbers.nfi);
                              break;

                        case XmlTag.Lan_UniL:
                              lan.RecordLocal.UniL = double.Parse(LanNode.ReadString(), Numbers.nfi);
                              break;

                        case XmlTag.Lan_Dsc:
                              lan.RecordLocal.Descnt = Convert.ToInt16((int.Parse(LanNode.ReadString())) / 100.0);
                              break;

                        case XmlTag.Lan_Obs:
                              lan.RecordLocal.Obs = LanNode.ReadString();
                              break;

                        #endregion
                     }
                     #endregion
                  }
               }

               // A failed insert sets EXCEPTION with the handle's message. A success leaves
               // m_status unchanged.
               if (!lan.Insert()) {
                  m_status = (int)XmlStatus.EXCEPTION;
                  m_statusMessage = lan.GetLastStatusMessage();
               }

               return m_status;
            }

         }
    }
}
