/*
 * Builds the device registration request and reads the two kinds of reply to it. GetXML writes the
 * device's identity, address, position and Op number as attributes of a single device element.
 * ParseXMLRegister reads a registration reply into Op or ErrMsg, so a nonzero Op received there
 * goes out again with the next GetXML. ParseXMLCfg sends each top-level section of a configuration
 * reply to a private parser chosen by element name. Most parsers write straight into the shared
 * DraneTia.Program.Config object, while the user, document-type and POC-type parsers open the
 * database at PDARegistry.DBPathFull and insert or update rows there.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Xml;
using pt.belsavia.mobile.lib.Util;
using QUAVADEX.BD.TBL;
using QUAVADEX.Util;
using ST = System.Text;

namespace QUAVADEX.Xml
{
    /// <summary>
    /// Holds the request fields (DevID, DevIP, DevPort, Lat, Long, Op) that callers set before
    /// GetXML, plus the Op and ErrMsg state that the parse methods fill from the replies.
    /// </summary>
    public class XmlDeviceRegister
    {
        /// <summary>
        /// Acessos a funcionalidades por utilizador nos Tipos de Documentos.
        /// </summary>
        private enum AcessosTpDoc : int 
        {
            /// <summary>
            /// Each value is a bit position inside the Permissoes number of a document type, and
            /// ParseNodeDocumentos tests it with BitManipulation.GetBit. For example,
            /// kACESS_IMPR_DOC = 3 tests the bit worth 8. All of these except kACESS_DOC_SEM_LAN
            /// are stored inverted, into the NaoPode setters.
            /// </summary>
            kACESS_CRIAR_DOC          = 0,      ///< Se o Bit=0, Pode inserir um novo Documento deste Tipo.
            kACESS_APAGAR_DOC         = 1,      ///< Se o Bit=0, Pode apagar um Documento deste Tipo já criado. 
            kACESS_INS_LANCS          = 2,      ///< Se o Bit=0, Pode inserir novas linhas no documento.
            kACESS_IMPR_DOC           = 3,      ///< Se o Bit=0, Pode imprimir este Tipo de Docum.
            kACESS_EXPORT_DOC         = 4,      ///< Se o Bit=0, Pode exportar um Documento deste Tipo.
            kACESS_IMPORT_DOC         = 5,      ///< Se o Bit=0, pode acrescentar várias linhas com uma qt pedida    
            kACESS_ATR_BONUS          = 6,      ///< Se o Bit=0, pode introduzir artigos bonificados. 
            kACESS_MODIF_LANCS        = 7,      ///< Se o Bit=0, pode modificar artigos cujo preço ou o desconto seja diferente do sugerido. 
            kACESS_ALT_PRC_SUG        = 8,      ///< Se o Bit=0, pode modificar preço do Artigo sugerido para documentos deste tipo
            kACESS_ALT_DSC_SUG        = 9,      ///< Se o Bit=0, pode modificar desconto do Artigo sugerido para documentos deste tipo
            kACESS_DOC_SEM_LAN        = 10,     ///< Se o Bit=1, permite ao utilizador exportar documentos sem linhas.
        };
        /// <summary>
        /// Flags descrevendo comportamentos dos documentos deste tipo.
        /// </summary>
        private enum FlagsTpDoc : int 
        {
            /// <summary>
            /// Bit positions inside the Flags number of a document type, tested in
            /// ParseNodeDocumentos. kFLGDEV_AUTO_EXPORT = 10 tests the bit worth 1024. Only
            /// kFLGDEV_INIT_MENU is stored inverted, through SetNotFreqUsed.
            /// </summary>
            kFLGDOC_DIGI_ASSIN        = 0,      ///< Documento suporta Identificação do Cliente Digitalmente.
            kFLGDOC_DOC_CERTIF        = 1,      ///< Se este Bit=0, PDA BelsaVia não vai contabilizar stocks por certificar...
            kFLGDOC_DOC_REGUL         = 2,      ///< Se o Bit=0, Documento pode ser Regularizado....(NÃO É SUPORTADO)
            kFLGDOC_MV_STK_NEG        = 3,      ///< Se o Bit=0, Vai permitir efectuar mov. de Stk sem Stk suficiente
            kFLGDOC_PV_IVA_INC        = 4,      ///< Se Bit=0, Preços IN: Preço de Venda (Sem Iva), OUT: Pr Venda com Iva
            kFLGDEV_MPAG_OBRIG        = 5,      ///< Se Bit=0, Meio Pagamento no Documento é de preenchimento obrigatório.
            kFLGDEV_NO_ENV_PRC        = 6,      ///< Se Bit=0, Não vai enviar os preços nas listas dos Artigos para o BackOffice (ex.: Encomendas)!
            kFLGDEV_ORD_LANCS         = 7,      ///< Se Bit=0, Numeração das linhas deste Tipo de documento é enviado para BelsaVia.
            kFLGDEV_MEXP_GERAL        = 8,      ///< Se Bit=0, Exportar para Drive Externa (Flag Documento mestre SEMPRE/QUALQUER DOC).
            kFLGDEV_INIT_MENU         = 9,      ///< Se Bit=0. Não aparece no menu a criar documento.
            kFLGDEV_AUTO_EXPORT       = 10,     ///< Se Bit=1. Efectua exportação automática do documento após gravação com sucesso.
        };
        /// <summary>
        /// Flags descrevendo comportamentos dos POC deste tipo.
        /// </summary>
        private enum FlagsTpDocCC : int
        {
            /// <summary>
            /// Bit positions inside the Flags number of a POC type, tested in ParseNodeCCorrente.
            /// kFLGCC_MOVIM_MANUAL and kFLGCC_INIT_MENU are stored inverted, the other two as they
            /// are.
            /// </summary>
            kFLGCC_IMPORT_LANC        = 0, ///< Se este Bit não estiver activado, indica que este POC pode ser apresentado na tabela,
                                           ///< mas não pode ser aproveitado para importar lançamentos para um Doc.TpPlano=Liquidação!
            kFLGCC_MOVIM_MANUAL       = 1, ///< Se o Bit estiver desactivado indica que é para ser usado manualmente no movimento! (Só Paga/Rec tem FlgCC!)
            kFLGCC_INIT_MENU          = 2, ///< Se o bit estiver activado, na inicialização da app, o móvel vai fazer a leitura dos seus valores.
            kFLGCC_AUTO_EXPORT        = 3, ///< Se o bit estiver activado, indica que este POC tem de ser exportado automaticamente após ser gravado!
        };
        /// <summary>
        /// Acessos e flags verificados por utilizador.
        /// </summary>
        private enum eUserAccess : int
        {
            /// <summary>
            /// Bit positions inside the Acessos number of a user, tested in ParseNodeUsers.
            /// SyncPswd is read only when a Hash child is handled, to decide whether the stored
            /// password is kept.
            /// </summary>
            SyncPswd          = 0,                    // Pedendo, ou não, PWD no ínicio de sincronização.
            PCusto            = 1,                    // Ver e alterar P.Custo?
            TabDoc            = 2,                    // Pode aceder à TAB DOCUMENTOS?
            TabCC             = 3,                    // Pode aceder à TAB CC?
            TabArt            = 4,                    // Pode aceder à TAB ARTIGOS?
            TabTerc           = 5,                    // Pode aceder à TAB TERCEIROS?
            TabTbl            = 6,                    // Pode aceder à TAB TABELAS
            TabPrint          = 7,                    // Pode aceder à TAB IMPRESSÃO?
            BtnConf           = 8,                    // Pode aceder ao botão de configuração?
            BtnSync           = 9,                    // Pode aceder ao botão de sincronização?
            BtnDbMngt         = 10,                   // Pode aceder ao botão de gestão BackUp/Restore Bases de Dados?
            BtnConsStock      = 11,                   // Pode aceder ao botão de consolidação de inventário válido?
            ChangePrice       = 12,                   // Posso alterar os preços do documento?
            ChangeDesc        = 13,                   // Posso alterar os descontos do documento?
            SendLocaliz       = 14,                   // Envio de localização ao BackOffice de itinerários?
        };
        /// <summary>
        /// Does nothing, so every property starts at its default: null strings and zero numbers.
        /// GetXML then leaves out every optional attribute.
        /// </summary>
        public XmlDeviceRegister()
        {
        }

        /// <summary>
        /// Written as the ID attribute of the device element. If it is null, the attribute is
        /// written with empty content.
        /// </summary>
        public string DevID
        {
            get;
            set;
        }
        public int DevPlatform
        {
            get;
            set;
        }
        /// <summary>
        /// Sent only together with DevPort, as a single IPAddr attribute in the form address:port.
        /// An empty address or a zero port leaves the attribute out.
        /// </summary>
        public string DevIP
        {
            get;
            set;
        }
        public uint DevPort
        {
            get;
            set;
        }
        /// <summary>
        /// Lat and Long are sent as a pair. Both are left out only when both are exactly zero, so a
        /// position of 0,0 is never sent.
        /// </summary>
        public Double Lat
        {
            get;
            set;
        }
        public Double Long
        {
            get;
            set;
        }
        /// <summary>
        /// Set from the Op attribute of a registration reply and sent back by GetXML when it is
        /// nonzero. ParseXMLRegister resets it to 0 before it reads anything.
        /// </summary>
        public UInt64 Op
        {
            get;
            set;
        }
        /// <summary>
        /// Receives the root's inner text whenever a reply root carries an rc or err attribute. The
        /// parse methods never clear it, so it keeps the last error text until another error reply
        /// overwrites it.
        /// </summary>
        public string ErrMsg
        {
            get;
            private set;
        }

        #region INPUT -

        /// <summary>
        /// Builds the XML through an XmlDocument and returns it as text. The result has the form
        /// &lt;root&gt;&lt;device ID=".." Tp="WCE" AppID="10" .../&gt;&lt;/root&gt;, preceded by a
        /// declaration. Optional attributes are added only when their values are set.
        /// </summary>
        public StringBuilder GetXML()
        {
            StringBuilder result = new StringBuilder();
            XmlDocument doc = new XmlDocument();
            XmlElement root = doc.CreateElement("root");
            doc.AppendChild(root);
            XmlElement node = doc.CreateElement("device");
            root.AppendChild(node);
            node.SetAttribute("ID", this.DevID);
            node.SetAttribute("Tp", "WCE");
            // The value is formatted as the decimal text 10.
            node.SetAttribute("AppID", string.Format("{0}", (ushort)10));
            // The terminal name comes from the shared company configuration, not from this object,
            // and an empty name leaves the Name attribute out.
            if (!string.IsNullOrEmpty(DraneTia.Program.Config.Company.NomeTerminal))
            {
                node.SetAttribute("Name", DraneTia.Program.Config.Company.NomeTerminal);
            }
            if (!string.IsNullOrEmpty(this.DevIP) && DevPort != 0)
            {
                node.SetAttribute("IPAddr", string.Format("{0}:{1}", this.DevIP, this.DevPort));
            }
            if (Lat != 0 || Long != 0)
            {
                // ToString uses the invariant culture, so the decimal separator is a point.
                node.SetAttribute("Lat", this.Lat.ToString(System.Globalization.CultureInfo.InvariantCulture));
                node.SetAttribute("Long", this.Long.ToString(System.Globalization.CultureInfo.InvariantCulture));
            }
            // Op is formatted in plain decimal digits, and a value of 0 is left out.
            if (Op != 0)
            {
                node.SetAttribute("Op", this.Op.ToString());
            }
            // The document built above has no declaration node, so InnerXml yields only the root
            // element. The declaration is therefore added here as text, and the windows-1252 label
            // only states an encoding; the characters stay a .NET string.
            result.Append("<?xml version=\"1.0\" encoding=\"windows-1252\"?>");
            result.Append(doc.InnerXml);
            return result;
        }

        #endregion INPUT

        #region OUTPUT 

        /// <summary>
        /// Returns 0 on success and -1 otherwise. A root with rc or err gives -1 and sets ErrMsg. A
        /// root with an Op attribute gives 0. A root with other attributes only gives -1. A
        /// self-closing root with no attributes gives 0, and any other root without attributes
        /// gives -1. Malformed XML makes LoadXml throw, and that exception is not caught here.
        /// </summary>
        public int ParseXMLRegister(StringBuilder xml)
        {
            // Resetting first means any reply that does not carry a readable Op leaves Op at 0,
            // and GetXML then omits it.
            this.Op = 0;
            int result = -1;
            XmlDocument doc = new XmlDocument();
            // With no resolver, LoadXml fetches no external DTDs or entities named in the reply.
            doc.XmlResolver = null;
            doc.LoadXml(xml.ToString());
            XmlElement root = doc.DocumentElement;
            if (root.Attributes.Count > 0)
            {
                // The error attributes are checked before Op, so a root carrying both rc and Op is
                // treated as an error and Op stays 0.
                if (root.Attributes["rc"] != null || root.Attributes["err"] != null)
                {
                    this.ErrMsg = root.InnerText;
                }
                else if (root.Attributes["Op"] != null)
                {
                    // Convert.ToUInt64 throws on text that is not a number, on a negative number
                    // or on a value above UInt64.MaxValue. Such text leaves Op at 0, but the reply
                    // still counts as a success.
                    try 
                    {
                        this.Op = Convert.ToUInt64(root.Attributes["Op"].Value);
                    }
                    catch
                    {
                    }
                    result = 0;
                }
            }
            else if (root.IsEmpty)
            {
                // IsEmpty is true only for the self-closing form <root/>. <root></root> is not
                // empty in this sense, so it returns -1.
                result = 0;
            }
            return result;
        }
        /// <summary>
        /// Returns -1 only when the root carries rc or err, after setting ErrMsg. In every other
        /// case it returns 0, whatever each section parser manages to apply. Element children are
        /// handled in document order, so when two sections set the same setting the later one wins;
        /// both HistoricoDoc and Empresa can set Config.Doc.OrdAsc.
        /// </summary>
        public int ParseXMLCfg(StringBuilder xml)
        {
            int result = -1;
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            doc.LoadXml(xml.ToString());
            XmlElement root = doc.DocumentElement;
            if (root.Attributes.Count > 0)
            {
                if (root.Attributes["rc"] != null || root.Attributes["err"] != null)
                {
                    this.ErrMsg = root.InnerText;
                    return result;
                }
            }
            // Root attributes other than rc and err are ignored. Text, comments and elements with
            // unknown names are skipped by the switch.
            foreach (XmlNode node in root.ChildNodes)
            {
                if (node.NodeType == XmlNodeType.Element)
                {
                    switch (node.Name)
                    {
                        case "Connect":
                            this.ParseNodeConnection(node);
                            break;
                        case "Empresa":
                            // ParseNodeEmpresa is static because it touches only the shared
                            // configuration and no field of this object.
                            ParseNodeEmpresa(node);
                            break;
                        case "Terceiros":
                            this.ParseNodeTerceiros(node);
                            break;
                        case "Artigos":
                            this.ParseNodeArtigos(node);
                            break;
                        case "Documentos":
                            this.ParseNodeDocumentos(node);
                            break;
                        case "CCorrente":
                            this.ParseNodeCCorrente(node);
                            break;
                        case "Utilizadores":
                            // ParseNodeUsers has no catch of its own, so a conversion error inside
                            // it propagates out of ParseXMLCfg and the sections after it are not
                            // applied.
                            this.ParseNodeUsers(node);
                            break;
                        case "SincDocStock":
                            this.ParseSyncDocStock(node);
                            break;
                        case "HistoricoDoc":
                            this.ParseHistoricoDoc(node);
                            break;
                    }
                }
            }
            return 0;
        }

        /// <summary>
        /// Maps three child elements to document-type codes in Config.Doc, each converted by
        /// Docum.Code. Elements with no content are skipped by the HasChildNodes check, and empty
        /// text is skipped again before conversion. The try wraps each child, so an exception from
        /// Docum.Code drops only that one setting.
        /// </summary>
        private void ParseSyncDocStock(XmlNode node)
        {
            if (node.HasChildNodes)
            {
                foreach (XmlNode nod in node.ChildNodes)
                {
                    if (nod.NodeType == XmlNodeType.Element && nod.HasChildNodes)
                    {
                        try
                        {
                            switch (nod.Name)
                            {
                                case "TpDocPDA":
                                    if (!string.IsNullOrEmpty(nod.InnerText))
                                    {
                                        DraneTia.Program.Config.Doc.TpDocE = Docum.Code(nod.InnerText);
                                    }
                                    break;
                                case "TpDocBELSAVIA":
                                    if (!string.IsNullOrEmpty(nod.InnerText))
                                    {
                                        DraneTia.Program.Config.Doc.TpDocS = Docum.Code(nod.InnerText);
                                    }
                                    break;
                                case "TpDocArmClean":
                                    if (!string.IsNullOrEmpty(nod.InnerText))
                                    {
                                        DraneTia.Program.Config.Doc.TpDocTrxStock = Docum.Code(nod.InnerText);
                                    }
                                    break;
                            }
                        }
                        catch { }
                    }
                }
            }
        }
        /// <summary>
        /// Reads only the Metodo child. Its Tp attribute "1" sets TpHistorico to 0 and "2" sets it
        /// to 1; any other Tp leaves TpHistorico unchanged. Its Cliente attribute "T" sets
        /// CliHistorico to true, and any other value sets it to false. The inner text is the number
        /// of days.
        /// </summary>
        private void ParseHistoricoDoc(XmlNode node)
        {
            if (node.HasChildNodes)
            {
                string Str;
                foreach (XmlNode nod in node.ChildNodes)
                {
                    if (nod.NodeType == XmlNodeType.Element && nod.HasChildNodes)
                    {
                        try
                        {
                            switch (nod.Name)
                            {
                                case "Metodo":
                                    if (nod.Attributes.Count > 0)
                                    {
                                        if (nod.Attributes["Tp"] != null)
                                        {
                                            Str = nod.Attributes["Tp"].Value;
                                            if (Str == "1")
                                            {
                                                DraneTia.Program.Config.Company.TpHistorico = 0;
                                            }
                                            else if (Str == "2")
                                            {
                                                DraneTia.Program.Config.Company.TpHistorico = 1;
                                            }
                                            // OrdAsc becomes true only when Tp is exactly "T", so
                                            // Tp values "1" and "2" both set it to false.
                                            DraneTia.Program.Config.Doc.OrdAsc = (nod.Attributes["Tp"].Value == "T");
                                        }
                                        if (nod.Attributes["Cliente"] != null)
                                        {
                                            DraneTia.Program.Config.Company.CliHistorico = (nod.Attributes["Cliente"].Value == "T");
                                        }
                                    }
                                    // This conversion runs after the attributes have already been
                                    // applied. Non-numeric text throws into the catch below, which
                                    // leaves the new TpHistorico and CliHistorico in place and
                                    // keeps the old NrDiasHistorico.
                                    DraneTia.Program.Config.Company.NrDiasHistorico = Convert.ToInt64(nod.InnerText);
                                    break;
                            }
                        }
                        catch { }
                    }
                }
            }
        }
        /// <summary>
        /// Replaces the device's user list with the users in the reply. It first loads every stored
        /// user into DictUsr and deletes every one that IsAdmin does not report as administrator.
        /// It then builds one record per user element and writes it after each of that element's
        /// children, using the row found under the record's current ID. The User child, which
        /// carries the Nr attribute, therefore needs to come first so that the later writes address
        /// the right row.
        /// </summary>
        private void ParseNodeUsers(XmlNode node)
        {
            // Snapshot of the users stored before this call, keyed by ID, including the ones
            // deleted below. The Hash step uses it to restore a user's previous password.
            Dictionary<Int64, TBLUsers.RecordEx> DictUsr = new Dictionary<Int64, TBLUsers.RecordEx>();
            if (node.HasChildNodes)
            {
                using (BD.BD_Base db = new BD.BD_Base(PDARegistry.DBPathFull))
                {
                    db.OpenConnection();
                    using (DocUsers writer = new DocUsers(db))
                    {
                        // Load must run before First and Next, because they walk the records
                        // loaded here in the order of the primary-key index.
                        writer.Load(DocBase.TIndex.TBLUsers_PK_ID);  //Carrega em Memória..
                        TBLUsers.Record R = null;
                        R = writer.First();
                        TBLUsers.RecordEx ex;
                        while (R != null)
                        {
                            ex = new TBLUsers.RecordEx(R);
                            DictUsr.Add(ex.ID, ex);
                            if (!ex.IsAdmin())
                            {
                                // Only the database row is deleted; the copy already added to
                                // DictUsr stays, so the old password can still be found.
                                writer.Delete(DocBase.DeleteMode.ByUser);    //Apagar tudo.. Menos o Administrador!
                            }
                            R = writer.Next();
                        }
                        TBLUsers.RecordEx TU = null;
                        bool Pass;
                        UInt64 flags;
                        bool AcessosAlt;
                        foreach (XmlNode nodUser in node.ChildNodes)
                        {
                            if (nodUser.NodeType == XmlNodeType.Element && nodUser.HasChildNodes)
                            {
                                // A fresh record and zeroed flags for each user element mean that
                                // one user's Acessos bits never carry over to the next user.
                                TU = new TBLUsers.RecordEx(false);
                                flags = 0;
                                foreach (XmlNode nod in nodUser.ChildNodes)
                                {
                                    if (nod.NodeType == XmlNodeType.Element && nod.HasChildNodes)
                                    {
                                        switch (nod.Name)
                                        {
                                            case "User":
                                                TU.UsrName = nod.InnerText;
                                                if (nod.Attributes.Count > 0 && nod.Attributes["Nr"] != null)
                                                {
                                                    TU.ID = Convert.ToInt64(nod.Attributes["Nr"].Value);
                                                }
                                                break;
                                            case "Acessos":
                                                Pass = false;
                                                // For example, Acessos 6 has bits 1 and 2 set, so
                                                // PCusto and TabDoc are enabled and the other tabs
                                                // and buttons set here are disabled. Non-numeric or
                                                // negative text throws, and nothing in this method
                                                // catches it.
                                                flags = Convert.ToUInt64(nod.InnerText);
                                                Pass = BitManipulation.GetBit(flags, (ushort)eUserAccess.PCusto);
                                                TU.SetPrcCustoEnabled(Pass);      //Pode ver P.Custo?
                                                Pass = BitManipulation.GetBit(flags, (ushort)eUserAccess.TabDoc);
                                                TU.SetAccessTabDocumentos(Pass);
                                                Pass = BitManipulation.GetBit(flags, (ushort)eUserAccess.TabCC);
                                                TU.SetAccessTabCCorrente(Pass);
                                                Pass = BitManipulation.GetBit(flags, (ushort)eUserAccess.TabArt);
                                                TU.SetAccessTabArtigos(Pass);
                                                Pass = BitManipulation.GetBit(flags, (ushort)eUserAccess.TabTerc);
                                                TU.SetAccessTabTerceiros(Pass);
                                                Pass = BitManipulation.GetBit(flags, (ushort)eUserAccess.TabTbl);
                                                TU.SetAccessTabTabelas(Pass);
                                                Pass = BitManipulation.GetBit(flags, (ushort)eUserAccess.TabPrint);
                                                TU.SetAccessTabImpresao(Pass);
                                                Pass = BitManipulation.GetBit(flags, (ushort)eUserAccess.BtnConf);
                                                TU.SetAccessTU_BtnConfig(Pass);
                                                Pass = BitManipulation.GetBit(flags, (ushort)eUserAccess.BtnSync);
                                                TU.SetAccessTU_BtnSync(Pass);
                                                Pass = BitManipulation.GetBit(flags, (ushort)eUserAccess.BtnConsStock);
                                                TU.SetAccessTU_ConsolidarStock(Pass);
                                                Pass = BitManipulation.GetBit(flags, (ushort)eUserAccess.BtnDbMngt);
                                                TU.SetAccessTU_BtnBD(Pass);
                                                break;
                                            case "Hash":
                                                // The SyncPswd bit is read from the Acessos flags
                                                // value received for this user. If Hash comes before
                                                // Acessos, the flags are still 0 here.
                                                AcessosAlt = BitManipulation.GetBit(flags, (ushort)eUserAccess.SyncPswd);
                                                // The received hexadecimal hash is converted first,
                                                // then replaced by the old password when the
                                                // SyncPswd bit is clear and this ID existed before
                                                // the call. For example, Acessos 6 has bit 0 clear,
                                                // so a returning user keeps the stored password.
                                                TU.Pwd = Security.UsrCrypto.StringHexaToBinary(nod.InnerText);
                                                if (!AcessosAlt && DictUsr.ContainsKey(TU.ID))
                                                {
                                                    TU.Pwd = DictUsr[TU.ID].Pwd;
                                                }
                                                break;
                                        }
                                        // This runs after every element child of the user,
                                        // whatever its name, so a user element with User, Acessos
                                        // and Hash children writes the row three times.
                                        R = writer.Get(TU.ID);
                                        if (R == null)
                                        {
                                            // A new row is created from the whole record through
                                            // GetData, which includes the password as it stands at
                                            // that moment.
                                            R = writer.Create();
                                            TU.GetData(R);
                                            R = writer.Insert();
                                        }
                                        else
                                        {
                                            // The name and access are copied onto an existing
                                            // row; the password is copied when the Hash child is
                                            // the one just read.
                                            R.UsrName = TU.UsrName;
                                            R.Access = TU.Access;
                                            if (nod.Name == "Hash")
                                            {
                                                R.Pwd = TU.Pwd;
                                            }
                                            writer.Update();
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Only AutoSyncRefresh is read. Its value is in minutes and is stored in milliseconds as a
        /// double, so 5 becomes 5 × 60 × 1000 = 300000. Non-numeric text is dropped by the catch,
        /// and the old interval stays.
        /// </summary>
        private void ParseNodeConnection(XmlNode node)
        {
            if (node.HasChildNodes)
            {
                foreach (XmlNode nod in node.ChildNodes)
                {
                    if (nod.NodeType == XmlNodeType.Element && nod.HasChildNodes)
                    {
                        try
                        {
                            switch (nod.Name)
                            {
                                case "AutoSyncRefresh":
                                    DraneTia.Program.Config.Conn.BackOfficeScheduling = (Convert.ToInt32(nod.InnerText) * 60 * 1000d);
                                    break;
                            }
                        }
                        catch { }
                    }
                }
            }
        }
        /// <summary>
        /// Inserts or updates one document-type row for each element child that has an id
        /// attribute. The row key is Docum.Code applied to that id. Each type's Flags and
        /// Permissoes numbers are decoded bit by bit into the record's setters. A single try
        /// surrounds the whole loop, so the first exception stops the remaining types, while the
        /// types already written stay in the database.
        /// </summary>
        private void ParseNodeDocumentos(XmlNode node)
        {
            if (node.HasChildNodes)
            {
                using (BD.BD_Base db = new BD.BD_Base(PDARegistry.DBPathFull))
                {
                    db.OpenConnection();
                    using (DocTpDoc writer = new DocTpDoc(db))
                    {
                        writer.Load(DocBase.TIndex.TBLTpDoc_PK_TpDoc);  //Carrega em Memória..
                        TBLTpDoc.Record R = null;
                        try
                        {
                            Int64 idkey;
                            Int64 flags;
                            Int64 acess;
                            Int64 cb;
                            string str;
                            foreach (XmlNode nod in node.ChildNodes)
                            {
                                // Element children without an id attribute are skipped, and no row
                                // is created for them.
                                if (nod.NodeType == XmlNodeType.Element && nod.Attributes["id"] != null)
                                {
                                    idkey = Docum.Code(nod.Attributes["id"].Value);     //Como  tipos de documento no MOBILE é uma CHAVE1 à parte... 
                                    R = writer.Get(idkey);                              //Tenta carregar o Registo na BD com esta Chave
                                    if (R == null)
                                    {
                                        R = writer.Create();                            //Se não existir -> É um novo tipo de Documento.
                                        R.TpDoc = idkey;                                //Regista a chave binária para o novo registo.
                                    }
                                    #region CHECK CHILD NODES
                                    // Both numbers restart at 0 for each type, so a type sent
                                    // without a Flags or Permissoes child is decoded as if every
                                    // bit were 0.
                                    flags = 0;
                                    acess = 0;
                                    foreach (XmlNode nodchild in nod.ChildNodes)        //Verifica os Child Nodes do tipo de documento
                                    {
                                        if (nodchild.NodeType == XmlNodeType.Element && nodchild.HasChildNodes)
                                        {
                                            switch (nodchild.Name)
                                            {
                                                case "Nome":
                                                    R.Design = nodchild.InnerText;
                                                    break;
                                                case "PV":                  //Preço Base.. Está mal!! Flag à parte...
                                                    break;
                                                case "CDU":
                                                    // Convert.ToByte throws above 255. Because the only
                                                    // catch is outside the loop, that ends the
                                                    // processing of all remaining types.
                                                    R.NrTabCDUDoc = Convert.ToByte(nodchild.InnerText);
                                                    break;
                                                case "CC":                  //Código Ponto de Controlo...
                                                    cb = 0;
                                                    // CC has its own try, so non-numeric text stores 0
                                                    // instead of aborting the loop.
                                                    try 
	                                                {	        
		                                                cb = Convert.ToInt64(nodchild.InnerText);
	                                                }
	                                                catch
	                                                {
	                                                }
                                                    R.TpDocPoc = cb;
                                                    break;
                                                case "SAFT":
                                                    str = nodchild.InnerText;
                                                    // Any value other than "NO" needs a Tp attribute on
                                                    // the SAFT element. Without one, the lookup returns
                                                    // null, the access throws, and the outer catch ends
                                                    // the loop.
                                                    if (str == "NO")    //NÃO SUPORTADO!! Valor Default!! Apenas para Documento de Transporte!
                                                    {
                                                        R.SAFTTpDoc = 0;
                                                    }
                                                    else
                                                    {
                                                        R.SAFTTpDoc = Convert.ToInt16(nodchild.Attributes["Tp"].Value);
                                                    }
                                                    break;
                                                case "Form":
                                                    R.PosDef = nodchild.InnerText;
                                                    break;
                                                case "Vias":
                                                    R.NrVias = Convert.ToInt16(nodchild.InnerText);
                                                    break;
                                                case "Flags":
                                                    flags = Convert.ToInt64(nodchild.InnerText);
                                                    break;
                                                case "Permissoes":
                                                    acess = Convert.ToInt64(nodchild.InnerText);                                                
                                                    break;
                                            }
                                        }
                                    }
                                    #endregion CHECK CHILD NODES
                                    #region FLAGS

                                    // Flag bits are copied as they are: a set bit passes true to
                                    // its setter. For example, Flags 513 has bits 0 and 9 set, so
                                    // SetSuportHandDigitalSign(true) and SetNotFreqUsed(false) are
                                    // called, and every other flag setter here receives false.
                                    bool NoFlagsToSet = BitManipulation.GetBit((ulong)flags, (ushort)FlagsTpDoc.kFLGDOC_DIGI_ASSIN);
                                    R.SetSuportHandDigitalSign(NoFlagsToSet);

                                    NoFlagsToSet = BitManipulation.GetBit((ulong)flags, (ushort)FlagsTpDoc.kFLGDOC_DOC_CERTIF);
                                    R.SetDocCertificado(NoFlagsToSet);

                                    NoFlagsToSet = BitManipulation.GetBit((ulong)flags, (ushort)FlagsTpDoc.kFLGDOC_DOC_REGUL);
                                    R.SetDocRegularizacao(NoFlagsToSet);

                                    NoFlagsToSet = BitManipulation.GetBit((ulong)flags, (ushort)FlagsTpDoc.kFLGDOC_MV_STK_NEG);
                                    R.SetMovStockNeg(NoFlagsToSet);

                                    NoFlagsToSet = BitManipulation.GetBit((ulong)flags, (ushort)FlagsTpDoc.kFLGDOC_PV_IVA_INC);
                                    R.SetProcessaImposto(NoFlagsToSet);

                                    NoFlagsToSet = BitManipulation.GetBit((ulong)flags, (ushort)FlagsTpDoc.kFLGDEV_MPAG_OBRIG);
                                    R.SetPaymentRequired(NoFlagsToSet);

                                    NoFlagsToSet = BitManipulation.GetBit((ulong)flags, (ushort)FlagsTpDoc.kFLGDEV_NO_ENV_PRC);
                                    R.SetNotSendPriceToBelsaVia(NoFlagsToSet);

                                    NoFlagsToSet = BitManipulation.GetBit((ulong)flags, (ushort)FlagsTpDoc.kFLGDEV_ORD_LANCS);
                                    R.SetOrdLancSended(NoFlagsToSet);

                                    NoFlagsToSet = BitManipulation.GetBit((ulong)flags, (ushort)FlagsTpDoc.kFLGDEV_MEXP_GERAL);
                                    R.SetMExpGeral(NoFlagsToSet);

                                    // This bit is the only flag stored inverted, so a type whose
                                    // bit 9 is clear is marked through SetNotFreqUsed(true).
                                    NoFlagsToSet = BitManipulation.GetBit((ulong)flags, (ushort)FlagsTpDoc.kFLGDEV_INIT_MENU);
                                    R.SetNotFreqUsed(!NoFlagsToSet);

                                    NoFlagsToSet = BitManipulation.GetBit((ulong)flags, (ushort)FlagsTpDoc.kFLGDEV_AUTO_EXPORT);
                                    R.SetAutoExport(NoFlagsToSet);

                                    #endregion FLAGS
                                    #region ACESSOS

                                    // Permission bits are stored inverted into the NaoPode
                                    // setters, so a set bit means the action is allowed.
                                    // Permissoes 0 therefore forbids every action listed here. A
                                    // value of 1031, which sets bits 0, 1, 2 and 10, allows
                                    // creating, deleting and adding lines and also calls
                                    // SetNaoPermiteDocumentosSemLancamentos(true).
                                    NoFlagsToSet = BitManipulation.GetBit((ulong)acess, (ushort)AcessosTpDoc.kACESS_CRIAR_DOC);
                                    R.SetNaoPodeCriarDoc(!NoFlagsToSet);

                                    NoFlagsToSet = BitManipulation.GetBit((ulong)acess, (ushort)AcessosTpDoc.kACESS_APAGAR_DOC);
                                    R.SetNaoPodeDestruirDoc(!NoFlagsToSet);

                                    NoFlagsToSet = BitManipulation.GetBit((ulong)acess, (ushort)AcessosTpDoc.kACESS_INS_LANCS);
                                    R.SetNaoPodeInserirNovasLinhas(!NoFlagsToSet);

                                    NoFlagsToSet = BitManipulation.GetBit((ulong)acess, (ushort)AcessosTpDoc.kACESS_IMPR_DOC);
                                    R.SetNaoPodeImprimirDoc(!NoFlagsToSet);

                                    NoFlagsToSet = BitManipulation.GetBit((ulong)acess, (ushort)AcessosTpDoc.kACESS_EXPORT_DOC);
                                    R.SetNaoPodeExportarDoc(!NoFlagsToSet);

                                    NoFlagsToSet = BitManipulation.GetBit((ulong)acess, (ushort)AcessosTpDoc.kACESS_IMPORT_DOC);
                                    R.SetNaoPodeImportarDoc(!NoFlagsToSet);

                                    NoFlagsToSet = BitManipulation.GetBit((ulong)acess, (ushort)AcessosTpDoc.kACESS_ATR_BONUS);
                                    R.SetNaoPodeAtribuirBonus(!NoFlagsToSet);

                                    NoFlagsToSet = BitManipulation.GetBit((ulong)acess, (ushort)AcessosTpDoc.kACESS_MODIF_LANCS);
                                    R.SetNaoPodeModificarLancamentos(!NoFlagsToSet);

                                    NoFlagsToSet = BitManipulation.GetBit((ulong)acess, (ushort)AcessosTpDoc.kACESS_ALT_PRC_SUG);
                                    R.SetNaoPodeModificarPrecoSugerido(!NoFlagsToSet);

                                    NoFlagsToSet = BitManipulation.GetBit((ulong)acess, (ushort)AcessosTpDoc.kACESS_ALT_DSC_SUG);
                                    R.SetNaoPodeModificarDescontoSugerido(!NoFlagsToSet);

                                    // Unlike the other access bits, kACESS_DOC_SEM_LAN is passed
                                    // without inversion.
                                    NoFlagsToSet = BitManipulation.GetBit((ulong)acess, (ushort)AcessosTpDoc.kACESS_DOC_SEM_LAN);
                                    R.SetNaoPermiteDocumentosSemLancamentos(NoFlagsToSet);

                                    #endregion ACESSOS

                                    // These overrides run after the decoding, so for a record that
                                    // IsDocEntrada reports as an entry document they win over
                                    // whatever Permissoes allowed. Delete, print and import are
                                    // not forced here and keep their decoded values.
                                    if (R.IsDocEntrada()) //Documento de Entrada?
                                    {
                                        R.SetNaoPodeCriarDoc(true);             //Não pode criar..
                                        R.SetNaoPodeInserirNovasLinhas(true);   //Não pode Inserir novas linhas..
                                        R.SetNaoPodeExportarDoc(true);          //Não pode Exportar..
                                        R.SetNaoPodeAtribuirBonus(true);        //Não pode Atribuir bonus..
                                        R.SetNaoPodeModificarLancamentos(true); //Não pode Criar ou Inserir novos lançamentos..
                                        R.SetNaoPodeModificarPrecoSugerido(true);
                                        R.SetNaoPodeModificarDescontoSugerido(true);
                                    }

                                    #region UPDATE
                                    // The writer's IsnewRecord state decides whether the row is
                                    // inserted or updated, matching the Get-or-Create choice made
                                    // above.
                                    if (writer.IsnewRecord)
                                    {
                                        R = writer.Insert();
                                    }
                                    else
                                    {
                                        R = writer.Update();    //Update com os novos valores calculados...
                                    }
                                    #endregion UPDATE
                                }
                            }
                        }
                        catch { }
                    }
                }
            }
        }
        /// <summary>
        /// Does the same insert-or-update for POC types. Keys come from DocumPoc.Code, the fields
        /// stored are Nome, Form, Vias and Flags, and the loop is stopped by the first exception,
        /// as with document types.
        /// </summary>
        private void ParseNodeCCorrente(XmlNode node)
        {
            if (node.HasChildNodes)
            {
                using (BD.BD_Base db = new BD.BD_Base(PDARegistry.DBPathFull))
                {
                    db.OpenConnection();
                    using (DocTpDocPoc writer = new DocTpDocPoc(db))
                    {
                        writer.Load(DocBase.TIndex.TBLTpDocPoc_PK_TpDocPoc);
                        TBLTpDocPoc.Record R = null;
                        try
                        {
                            Int64 key;
                            Int64 flags;
                            foreach (XmlNode nod in node.ChildNodes)
                            {
                                if (nod.NodeType == XmlNodeType.Element && nod.Attributes["id"] != null)
                                {
                                    key = DocumPoc.Code(nod.Attributes["id"].Value);     //Como  tipos de documento no MOBILE é uma CHAVE1 à parte... 
                                    R = writer.Get(key);                                 //Tenta carregar o Registo na BD com esta Chave
                                    if (R == null)
                                    {
                                        R = writer.Create();                            //Se não existir -> É um novo tipo de Documento.
                                        R.TpDocPoc = key;                               //Regista a chave binária para o novo registo.
                                    }
                                    #region CHECK CHILD NODES
                                    // Reset for each type, so a type without a Flags child is
                                    // decoded as all bits 0.
                                    flags = 0;
                                    foreach (XmlNode nodchild in nod.ChildNodes)        //Verifica os Child Nodes do tipo de documento
                                    {
                                        if (nodchild.NodeType == XmlNodeType.Element && nodchild.HasChildNodes)
                                        {
                                            switch (nodchild.Name)
                                            {
                                                case "Nome":
                                                    R.Design = nodchild.InnerText;
                                                    break;
                                                case "Form":
                                                    R.Formulario = nodchild.InnerText;
                                                    break;
                                                case "Vias":
                                                    R.NrVias = Convert.ToInt16(nodchild.InnerText);
                                                    break;
                                                case "Flags":
                                                    flags = Convert.ToInt64(nodchild.InnerText);
                                                    break;
                                            }
                                        }
                                    }
                                    #endregion CHECK CHILD NODES
                                    #region  PROCCESAR FLAGS E CONSTRUIR RECORD + INSERT OR UPDATE
                                    if (R.IsDebitoFor() || R.IsDebitoCli())
                                    {
                                        R.SetAutoExport(false); // Recibos e Pagamentos não podem ser exportados automaticamente!
                                    }
                                    // For example, Flags 5 has bits 0 and 2 set. It gives
                                    // SetImportFromBelsaVia(true), SetMovAutomatica(true) because
                                    // bit 1 is clear, SetNotFreqUsed(false) because bit 2 is set,
                                    // and SetAutoExport(false).
                                    bool NoFlagsToSet = BitManipulation.GetBit((ulong)flags, (ushort)FlagsTpDocCC.kFLGCC_IMPORT_LANC);
                                    R.SetImportFromBelsaVia(NoFlagsToSet);

                                    NoFlagsToSet = BitManipulation.GetBit((ulong)flags, (ushort)FlagsTpDocCC.kFLGCC_MOVIM_MANUAL);
                                    R.SetMovAutomatica(!NoFlagsToSet);

                                    NoFlagsToSet = BitManipulation.GetBit((ulong)flags, (ushort)FlagsTpDocCC.kFLGCC_INIT_MENU);
                                    R.SetNotFreqUsed(!NoFlagsToSet);

                                    NoFlagsToSet = BitManipulation.GetBit((ulong)flags, (ushort)FlagsTpDocCC.kFLGCC_AUTO_EXPORT);
                                    R.SetAutoExport(NoFlagsToSet);

                                    #region UPDATE

                                    if (writer.IsnewRecord)
                                    {
                                        R = writer.Insert();
                                    }
                                    else
                                    {
                                        R = writer.Update();    //Update com os novos valores calculados...
                                    }

                                    #endregion UPDATE
                                    #endregion FLAGS
                                }
                            }
                        }
                        catch { }
                    }
                }
            }
        }
        /// <summary>
        /// The Cod attribute on the section itself picks the article code type: "P" stores 0 and
        /// any other value stores 1. A missing attribute leaves TpCod unchanged. The children then
        /// go one by one into Config.Art, each in its own try, so a bad value drops only that
        /// setting.
        /// </summary>
        private void ParseNodeArtigos(XmlNode node)
        {
            if (node.NodeType == XmlNodeType.Element)
            {
                XmlAttribute szAttr = null;
                szAttr = node.Attributes["Cod"];    //É este campo que determina o tipo de artigo!!
                if (szAttr != null)
                {
                    DraneTia.Program.Config.Art.TpCod = (short)((szAttr.Value == "P") ? 0 : 1);
                }
            }
            if (node.HasChildNodes)
            {
                string Str;
                foreach (XmlNode nod in node.ChildNodes)
                {
                    if (nod.NodeType == XmlNodeType.Element && nod.HasChildNodes)
                    {
                        try
                        {
                            switch (nod.Name)
                            {
                                case "SyncMaxRec":
                                    // Convert.ToUInt16 accepts 0 to 65535. Anything outside that
                                    // range, or not numeric, leaves the old value.
                                    DraneTia.Program.Config.Art.SyncMaxRec = Convert.ToUInt16(nod.InnerText);
                                    break;
                                case "SyncIni":
                                    DraneTia.Program.Config.Art.CodInicial = nod.InnerText;
                                    break;
                                case "SyncFim":
                                    DraneTia.Program.Config.Art.CodFinal = nod.InnerText;
                                    break;
                                case "SyncMarcas":
                                    // The Or attribute is optional. "T" stores 1 and any other
                                    // value stores 0, and the brand text is stored whether or not
                                    // the attribute is present.
                                    if (nod.Attributes["Or"] != null)
                                    {
                                        Str = nod.Attributes["Or"].Value;
                                        DraneTia.Program.Config.Art.FlgMarcasOp = (byte)((Str == "T") ? 1 : 0);
                                    }
                                    DraneTia.Program.Config.Art.FlgMarcas = nod.InnerText;
                                    break;
                                case "DtUltSync":
                                    DraneTia.Program.Config.Art.DtUltSinc = Convert.ToInt64(nod.InnerText);
                                    break;
                                case "Descricao":
                                    DraneTia.Program.Config.Art.Descricao = Convert.ToInt16(nod.InnerText);
                                    break;
                            }
                        }
                        catch { }
                    }
                }
            }
        }

        /// <summary>
        /// Copies the third-party section into the shared configuration, each child in its own try.
        /// SyncPOC goes to Config.CC and Listas goes to Config.ListCli rather than Config.Terc.
        /// Elements with no content are skipped, so they leave the old values.
        /// </summary>
        private void ParseNodeTerceiros(XmlNode node)
        {
            if (node.HasChildNodes)
            {
                string Str;
                foreach (XmlNode nod in node.ChildNodes)
                {
                    if (nod.NodeType == XmlNodeType.Element && nod.HasChildNodes)    //Xml=Valor 
                    {
                        try
                        {
                            switch (nod.Name)
                            {
                                case "SyncMaxRec":
                                    DraneTia.Program.Config.Terc.SyncMaxRec = Convert.ToUInt16(nod.InnerText);
                                    break;
                                case "InsertIni":
                                    DraneTia.Program.Config.Terc.NrCliI = Convert.ToInt64(nod.InnerText);
                                    break;
                                case "InsertFim":
                                    DraneTia.Program.Config.Terc.NrCliF = Convert.ToInt64(nod.InnerText);
                                    break;
                                case "SyncPOC":
                                    DraneTia.Program.Config.CC.PrefConta = nod.InnerText;
                                    break;
                                case "SyncMarcas":
                                    if (nod.Attributes["Or"] != null)
                                    {
                                        Str = nod.Attributes["Or"].Value;
                                        DraneTia.Program.Config.Terc.FlgMarcasOp = (byte)((Str == "T") ? 1 : 0);
                                    }
                                    DraneTia.Program.Config.Terc.FlgMarcas = nod.InnerText;
                                    break;
                                case "Vendedor":
                                    // The name is stored before NrVnd is converted, so a
                                    // non-numeric NrVnd keeps the new name and the old number.
                                    DraneTia.Program.Config.Terc.NomeVnd = nod.InnerText;
                                    if (nod.Attributes.Count > 0 && nod.Attributes["NrVnd"] != null)
                                    {
                                        DraneTia.Program.Config.Terc.NrVnd = Convert.ToInt32(nod.Attributes["NrVnd"].Value);
                                    }
                                    break;
                                case "DtUltSync":
                                    DraneTia.Program.Config.Terc.DtUltSinc = Convert.ToInt64(nod.InnerText); //DATE Represents a date and time value. Underlying system type is Int64.
                                    break;
                                case "Listas":
                                    DraneTia.Program.Config.ListCli.NrList2Sync = nod.InnerText; //Listas de preços de clientes selecionados para sincronizar!!
                                    break;
                            }
                        }
                        catch { }
                    }
                }
            }
        }

        /// <summary>
        /// Copies the company section into Config.Company, Config.Terc and Config.Doc. Each child
        /// has its own try, so one bad value leaves only that setting unchanged.
        /// </summary>
        private static void ParseNodeEmpresa(XmlNode node)
        {
            if (node.HasChildNodes)
            {
                foreach (XmlNode node2 in node.ChildNodes)
                {
                    if (node2.NodeType == XmlNodeType.Element && node2.HasChildNodes)
                    {
                        try
                        {
                            switch (node2.Name)
                            {
                                case ("Qtd"):
                                    DraneTia.Program.Config.Company.DecQtd = Convert.ToInt16(node2.InnerText);
                                    break;
                                case ("Valor"):
                                    DraneTia.Program.Config.Company.DecVal = Convert.ToInt16(node2.InnerText);
                                    break;
                                case ("Preco"):
                                    DraneTia.Program.Config.Company.DecPrec = Convert.ToInt16(node2.InnerText);
                                    break;
                                case ("Arm"):
                                    DraneTia.Program.Config.Company.NrArm = Convert.ToInt32(node2.InnerText);
                                    break;
                                case ("ArmOffline"):
                                    DraneTia.Program.Config.Company.NrArmOffline = Convert.ToInt32(node2.InnerText);
                                    break;
                                case ("MeioPag"):
                                    // MeioPag is the only setting in this method that is saved
                                    // right away through an explicit call, in the same step that
                                    // assigns it.
                                    DraneTia.Program.Config.Company.NrTblMPagToImport = Convert.ToInt16(node2.InnerText);
                                    DraneTia.Program.Config.Company.SaveFieldNrTblMPagToImport(DraneTia.Program.Config);
                                    break;
                                case ("NrTercEmpresa"):
                                    DraneTia.Program.Config.Terc.NrTercEmp = Convert.ToInt64(node2.InnerText);
                                    break;
                                case ("NrDigCliente"):
                                    DraneTia.Program.Config.Terc.NrDigCli = Convert.ToInt16(node2.InnerText);
                                    break;
                                case ("NrDigFilial"):
                                    DraneTia.Program.Config.Terc.NrDigFilial = Convert.ToInt16(node2.InnerText);
                                    break;
                                case ("MExpGeral"):
                                    DraneTia.Program.Config.Company.MExpGeral = Convert.ToInt16(node2.InnerText);    //Exportar DOCs para drive Externa...
                                    break;
                                case ("RetlVndAmb"):
                                    // "T" stores 1 and any other text stores 0.
                                    DraneTia.Program.Config.Company.TipoEmpresa = (short)((node2.InnerText == "T") ? 1 : 0);
                                    break;
                                case ("NrUserConnAT"):
                                    DraneTia.Program.Config.Company.UserNumberATWebServicesAuthentication = Convert.ToInt64(node2.InnerText);
                                    break;
                                case ("NrUserNotif"):
                                    DraneTia.Program.Config.Company.UserNumberNotif = Convert.ToInt64(node2.InnerText);
                                    break;
                                case ("FlagPrecComIVA"):
                                    DraneTia.Program.Config.Company.FlagPrecComIVA = Convert.ToInt64(node2.InnerText);
                                    break;
                                case ("FchCliAtalhoFatura"):
                                    // Empty text is skipped, so the previous shortcut code stays.
                                    // The receipt shortcut below uses DocumPoc.Code instead of
                                    // Docum.Code.
                                    if (!string.IsNullOrEmpty(node2.InnerText))
                                    {
                                        DraneTia.Program.Config.Company.TpDocFatSCutFichaTerc = Docum.Code(node2.InnerText);
                                    }
                                    break;
                                case ("FchCliAtalhoEncomenda"):
                                    if (!string.IsNullOrEmpty(node2.InnerText))
                                    {
                                        DraneTia.Program.Config.Company.TpDocEncSCutFichaTerc = Docum.Code(node2.InnerText);
                                    }
                                    break;
                                case ("FchCliAtalhoRecibo"):
                                    if (!string.IsNullOrEmpty(node2.InnerText))
                                    {
                                        DraneTia.Program.Config.Company.TpDocRecSCutFichaTerc = DocumPoc.Code(node2.InnerText);
                                    }
                                    break;
                                case ("OrdLanc"):
                                    // OrdAsc is changed only when the Asc attribute is present:
                                    // "T" gives true and any other value gives false.
                                    if (node2.Attributes.Count > 0 && node2.Attributes["Asc"] != null)
                                    {
                                        DraneTia.Program.Config.Doc.OrdAsc = (node2.Attributes["Asc"].Value == "T");
                                    }
                                    // OrdTp is reset before the mapping, so any text other than
                                    // "1", "2" or "3" leaves it at 0.
                                    DraneTia.Program.Config.Doc.OrdTp = 0;      //Neutro.. Máscara 0=SEm loop!!
                                    if (node2.InnerText == "1")
                                    {
                                        DraneTia.Program.Config.Doc.OrdTp = 1;  //NrDoc=1
                                    }
                                    else if (node2.InnerText == "2")
                                    {
                                        DraneTia.Program.Config.Doc.OrdTp = 2; //Nome=2
                                    }
                                    else if (node2.InnerText == "3")
                                    {
                                        DraneTia.Program.Config.Doc.OrdTp = 3;  //NrCli=3
                                    }
                                    break;
                            }
                        }
                        catch { }
                    }
                }
            }
        }

        #endregion OUTPUT
    }
}
