/*
 * Fixed names shared by the PDA code: registry key and value names for settings, the local
 * database file name, XML element names and relative service paths. The settings value names all
 * belong under the single key held in m_keyName.
 */
namespace TI_PDA.Util
{
    public static class PDAConst
    {
        //Registo
        public const string m_userRoot = "HKEY_LOCAL_MACHINE";
        public const string m_subkey = "BelsaVia";
        /// <summary>
        /// m_keyName is m_userRoot and m_subkey joined by a backslash, written out in full. A
        /// change to either of those needs the same change here.
        /// </summary>
        public const string m_keyName = "HKEY_LOCAL_MACHINE\\BelsaVia";
        public const string m_DB_Path = "DB_Path";
        public const string m_Serv_IP = "IP_Serv";
        public const string m_Serv_Port = "Port_Serv";
        public const string m_TimeOut = "TimeOut";
        public const string m_NomeUser = "Usr_Nome";
        public const string m_PassUser = "Usr_Pass";
        public const string m_DtSyncArt = "DtSyncArt";
        public const string m_ArmSyncArt = "ArmSyncArt";
        public const string m_PrcSyncArt = "PrcSyncArt";
        public const string m_DscSyncArt = "DscSyncArt";
        public const string m_TpCodigo = "TpCodigo";
        public const string m_CodArtBeg = "CodArtBeg";
        public const string m_CodArtEnd = "CodArtEnd";
        public const string m_Licenca_Rec = "LicencaRec";
        public const string m_Licenca_Inv = "LicencaInv";
        public const string m_DeviceName = "DeviceName";
        public const string m_WritrLOG = "WritrLOG";
        public const string m_TercBeg = "TercBeg";
        public const string m_TercEnd = "TercEnd";
        public const string m_ListDocRec = "Lista_Doc_Rec";
        public const string m_ListDocInv = "Lista_Doc_Inv";
        public const string m_ListDocVnd = "Lista_Doc_Vnd";
        public const string m_ListDocEnc = "Lista_Doc_Enc";
        public const string m_FlgActArt = "Flag_Actlz_Art";

        //Base de Dados
        public const string m_nomeBD = "\\BelsaVia_DBE.SDF";

        //XML
        public const string m_XMLRoot = "TBL";
        public const string m_XMElement = "SKU";

        //Servicos
        public const string m_SendSKUTerc = "ArtDB/Query";
        public const string m_GetSKUList = "Picking/SendSkuList";
        public const string m_SendSKUItems = "Picking/RecvPickList";
        public const string m_GetInvItems = "Picking/SendInvItems";
        public const string m_SendInvItems = "Picking/RecvInvCount";
        public const string m_RegDevID = "Picking/RegistDevID";

        public const short m_Indent = 0;
    }
}
