using System;
using System.Xml;

namespace QUAVADEX.Xml
{
    public static class BIZ_MessageManag
    {
        // Identificador da aplicação enviado no registo do aparelho (CyroTix.MobileAppId).
        public enum PDAAppID : ushort
        {
            RECOLHA = CyroTix.MobileAppId.kMobAppAId_WCERecolha,
            INVENTARIO = CyroTix.MobileAppId.kMobAppAId_WCEInventory,
        }
    }

    public static class App_XMLMessages
    {
        // Bits de AppIDFlagDetail no registo do aparelho.
        public enum RegisterAppFlag : ushort { FLAGDETAIL = 0 }
    }

    // Secções da configuração recebida no registo web (XmlDeviceRegister.ParseXMLCfg), só pedida pelo ServerComms,
    // que fica fora da compilação: esta aplicação não guarda empresa, terceiros, documentos, c/c nem utilizadores.
    public class Companies { public Int32 ParseXMLContent(XmlNode node) { throw new NotSupportedException(node.Name); } }
    public class Clients { public Int32 ParseXMLContent(XmlNode node) { throw new NotSupportedException(node.Name); } }
    public class Articles { public Int32 ParseXMLContent(XmlNode node) { throw new NotSupportedException(node.Name); } }
    public class Documents { public Int32 ParseXMLContent(XmlNode node) { throw new NotSupportedException(node.Name); } }
    public class CurrentAccounts { public Int32 ParseXMLContent(XmlNode node) { throw new NotSupportedException(node.Name); } }
    public class Users { public Int32 ParseXMLContent(XmlNode node) { throw new NotSupportedException(node.Name); } }
    public class DocumentDescriptor { public Int32 ParseXMLContent(XmlNode node) { throw new NotSupportedException(node.Name); } }
}
