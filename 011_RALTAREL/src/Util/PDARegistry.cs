/*
 * Stores the application's settings as named values under HKEY_CURRENT_USER, and moves the same
 * settings between the database configuration and an XML string. Each stored property reads or
 * writes one named value through two private helpers, which put any failure text in the shared
 * static ErrMsg instead of throwing. Most getters also leave a hint message in ErrMsg when the
 * stored value is zero or empty. InitRegistryConfig reads and rewrites most properties so that
 * missing values get created, GetConfiguration turns the loaded database configuration into XML,
 * and SetConfiguration parses such XML back into that configuration and saves it section by
 * section. Each helper call first clears ErrMsg, so a caller must read ErrMsg straight after the
 * property or method whose outcome it wants.
 */
using System;
using System.Data.SQLite;
using System.Text;
using System.Xml;
using System.Windows.Forms;

using Microsoft.Win32;

using RALTAREL.DB;

namespace RALTAREL.Util
{
    /// <summary>
    /// Almost all members are static and work on the registry. GetConfiguration and
    /// SetConfiguration are instance methods, so a caller needs an instance, although they use no
    /// instance fields; they reach the database only through the IDatabase they are given.
    /// </summary>
    public class PDARegistry
    {
        #region Constants

        //System
        private const string KEY_SYNC = "Sync";
        /// <summary>
        /// Used twice: as the last segment of the document-sync registry subkey, and as the XML
        /// element name for document settings in GetConfiguration and SetConfiguration.
        /// </summary>
        private const string KEY_DOCS = "Documentos";

        private const string KEY_HKLM = "HKEY_LOCAL_MACHINE";
        private const string KEY_HKCU = "HKEY_CURRENT_USER";
        private const string KEY_SOFTWARE = "Software";
        private const string KEY_TI = "TI - Tecnologia Informatica";
        /// <summary>
        /// Root under which the PreAutovenda app (DraneTia) keeps its keys, database folder included.
        /// </summary>
        private const string KEY_TI_APP = "TI - PrileDex";

        /// <summary>
        /// Together with KEY_TI_APP this forms KEY_FULLPICKING. Most properties append
        /// "\\Config\\&lt;subkey&gt;" to it, so the settings tree sits one level under this key.
        /// </summary>
        private const string KEY_PICKING = "PreAutovenda";
        private const string KEY_CONFIG = "Config";
        private const string KEY_LICENSE = "License";

        /// <summary>
        /// Full key paths begin with the hive name text because Registry.GetValue and
        /// Registry.SetValue take the hive inside the key string. SetValue creates missing subkeys
        /// along the path, so a first write needs no separate key creation.
        /// </summary>
        private const string KEY_FULLLICENSE = KEY_HKCU + "\\" + KEY_SOFTWARE + "\\" + KEY_TI_APP + "\\" + KEY_LICENSE;
        private const string KEY_FULLPICKING = KEY_HKCU + "\\" + KEY_SOFTWARE + "\\" + KEY_TI_APP + "\\" + KEY_PICKING;
        /// <summary>
        /// Spells the same path that most properties build inline as KEY_FULLPICKING + "\\" +
        /// KEY_CONFIG. AppOn and the document properties use this constant and the rest use the
        /// inline form, so a change to one spelling must be made to the other or the settings split
        /// across two keys.
        /// </summary>
        private const string KEY_FULLCONFIG = KEY_HKCU + "\\" + KEY_SOFTWARE + "\\" + KEY_TI_APP + "\\" + KEY_PICKING + "\\" + KEY_CONFIG;

        /// <summary>
        /// Stored directly under the Config key rather than in a subkey, and it is the only value
        /// there besides the subkeys.
        /// </summary>
        private const string VN_APPONOFF = "VN_APPONOFF";

        //Device
        private const string KEY_DEVICE = "Device";

        /// <summary>
        /// Stored under the License key by DevName and DevLicense, but in XML these two names are
        /// attributes of the Device element and map to database fields, not to the registry.
        /// </summary>
        private const string VN_DEV_NAME = "NomeTerminal";
        private const string VN_DEV_LICENSE = "Licenca";

        //Database
        private const string KEY_DATABASE = "Database";

        /// <summary>
        /// Also the XML attribute name for the database folder. That attribute is the only one in
        /// SetConfiguration that goes straight back to the registry instead of to the database
        /// configuration.
        /// </summary>
        private const string VN_DBPATH = "VN_DBPATH";
        /// <summary>
        /// Fixed file name. DBPathFull appends it to the configured folder, and GetConfiguration
        /// exports it as an attribute that SetConfiguration reads past without using.
        /// </summary>
        public const string DB_NAME = "BelsaVia_AutoPv.SDF";
        private const string VN_DBNAME = "BaseDados";

        //Connection
        private const string KEY_CONNECTION = "Connection";

        /// <summary>
        /// These value names double as XML attribute names of the Connection element, so renaming
        /// one changes the registry value name and the XML format at once.
        /// </summary>
        private const string VN_IP = "IP";
        private const string VN_USRNAME = "Utilizador";
        private const string VN_USR_PWD = "Senha";
        private const string VN_PORT = "Porto";
        private const string VN_LOCALSERVERPORT = "PortoLocal";

        //Sync -> Artigos
        private const string KEY_SYNCART = KEY_SYNC + "\\" + "Artigos";

        /// <summary>
        /// Has the same text as VN_TER_SYNC_LASTDATE. GetConfiguration writes the Terceiros
        /// last-sync attribute with this constant, and the Terceiros case in SetConfiguration
        /// matches it, so both sides agree only while the two texts stay equal.
        /// </summary>
        private const string VN_ART_SYNC_LASTDATE = "DataUltSinc";
        private const string VN_ART_SYNC_ARM = "NrArmazem";
        private const string VN_ART_SYNC_CODTYPE = "Codigo";
        private const string VN_ART_SYNC_PRYCE = "Preco";
        private const string VN_ART_SYNC_DESIGN = "Descricao";
        private const string VN_ART_SYNC_BEG = "CodInicial";
        private const string VN_ART_SYNC_END = "CodFinal";

        public const UInt16 ART_CODPRINCIPAL = 0;

        //Sync -> Terceiros
        private const string KEY_SYNCTER = KEY_SYNC + "\\" + "Terceiros";

        /// <summary>
        /// The same text as the article constant, but stored under the Sync\\Terceiros subkey, so
        /// the two dates stay separate in the registry.
        /// </summary>
        private const string VN_TER_SYNC_LASTDATE = "DataUltSinc";
        private const string VN_TER_SYNC_BEG = "NrCliInicial";
        private const string VN_TER_SYNC_END = "NrCliFinal";

        //Sync -> Documentos
        private const string KEY_SYNCDOCS = KEY_SYNC + "\\" + KEY_DOCS;

        /// <summary>
        /// The stock-in and stock-out document names are held as text in the registry and in XML;
        /// in the database they are numbers, converted by Docum.Docum.Code and Decode.
        /// </summary>
        private const string VN_DOC_ENTRADA_STOCK = "DocEntradaStock";
        private const string VN_DOC_SAIDA_STOCK = "DocSaidaStock";
        /// <summary>
        /// Semicolon-separated lists, judging by the example text in the getters' hint messages;
        /// this class stores and exports them as opaque strings and never splits them.
        /// </summary>
        private const string VN_DOCLIST_AUTOSYNC_INPUT = "ListaDocImport";
        private const string VN_DOCLIST_AUTOSYNC_OUTPUT = "ListaDocExport";
        /// <summary>
        /// Read as a 16-bit count here, but imported into the database with Convert.ToInt64, so the
        /// XML side accepts larger numbers than the registry property returns without overflow.
        /// </summary>
        private const string VN_DOC_NRDAYS_HISTORY = "NrDiasHistorico";
        
        //Terceiros
        private const string KEY_TERCEIROS = "Terceiros";

        private const string VN_NRVENDEDOR = "NrVendedor";
        private const string VN_NOMEVENDEDOR = "NomeVendedor";
        /// <summary>
        /// Read as 64-bit by NrTercEmpresa, while NrDigitosTerceiro and NrDigitosFilial are read as
        /// single bytes, so a stored digit count above 255 makes Convert.ToByte throw out of those
        /// getters.
        /// </summary>
        private const string VN_NR_TERC_EMPRESA = "NrTerEmpresa";
        private const string VN_NRDIGITOS_TER = "NrDigCliente";
        private const string VN_NRDIGITOS_FILIAL = "NrDigFilial";

        //Artigos
        private const string KEY_ARTIGOS = "Artigos";

        //C.Corrente
        private const string KEY_CCORRENTE = "C.Corrente";

        /// <summary>
        /// Stored under the Terceiros subkey, next to the vendor values, and exported inside the
        /// Terceiros XML element even though it is read from the current-account section of the
        /// configuration.
        /// </summary>
        private const string VN_PREFCONTA = "PrefConta";

        //Comandos
        private const string KEY_PRINTER = "Printer";

        /// <summary>
        /// Same text as VN_PORT, but under the Printer subkey; in SetConfiguration each element has
        /// its own switch on attribute names, so the shared text does not clash.
        /// </summary>
        private const string VN_PRINTER_PORT = "Porto";
        private const string VN_PRINTER_GRPH = "ModoGrafico";

        //Plugins
        private const string KEY_PLUGINS = "Plugins";

        /// <summary>
        /// Single value naming the plugin; PluginName only stores and returns it.
        /// </summary>
        private const string VN_PLG_NAME = "Plugin";

        //Company
        private const string KEY_COMPANY = "Company";

        /// <summary>
        /// The daily-stock flag is stored as 0 or 1, and the decimals counts as numbers that also
        /// refresh the static NrDec fields when read.
        /// </summary>
        private const string VN_FLG_ACCDAILYSTOCK = "AcumStockDiario";
        private const string VN_DECIMALS_QTD = "DecQtd";
        private const string VN_DECIMALS_VALUE = "DecValor";
        private const string VN_DECIMALS_PRICE = "DecPreco";



        /// <summary>
        /// Sits under the KEY_TI root, not KEY_TI_APP like every other full path, so the
        /// local-server values live in a separate tree from the rest.
        /// </summary>
        private const string KEY_FULLLOCALSERVER = KEY_HKCU + "\\" + KEY_SOFTWARE + "\\" + KEY_TI + "\\" + "LocalServer";

        //Local Server
        private const string VN_SRV_REFRESH_ERR = "VN_SRV_REFRESH_ERR";
        /// <summary>
        /// Read and written only by SrvAutoStart and SrvRefreshErr, whose getters set no hint
        /// message of their own.
        /// </summary>
        private const string VN_SRV_AUTO_START = "VN_SRV_AUTO_START";

        #endregion

        #region variables

        /// <summary>
        /// Shared by every static member and by both XML methods. Each helper call empties it
        /// first, and a getter may then set a hint, so it only describes the most recent call. A
        /// property read between an operation and the check of ErrMsg replaces the message.
        /// </summary>
        public static string ErrMsg { get; private set; }

        #endregion

        #region Métodos Registo

        /// <summary>
        /// Writes one value and reports success as a bool, with the exception text in ErrMsg on
        /// failure. The valuekind argument is not passed on: every value goes through ToString()
        /// and is stored as a registry string, so a DWord flag set to true is stored as the text
        /// "1", and the getters parse it back with Convert.
        /// </summary>
        private static bool SetRegistryValue(string keyname, string valuename, object value, RegistryValueKind valuekind)
        {
            // Emptied before the write so that a successful call leaves no earlier message behind.
            ErrMsg = String.Empty;
            bool bret = false;
            try
            {
                // Registry.SetValue rejects a null value with ArgumentNullException, so setting a
                // string property to null returns false and leaves the value in the registry
                // unchanged.
                Registry.SetValue(keyname, valuename, value == null ? null : value.ToString(), RegistryValueKind.String);
                bret = true;
            }
            catch (ArgumentNullException ane)
            {
                // Each catch only copies the message; no exception leaves this method, and the
                // callers, all property setters, discard the returned bool.
                ErrMsg = ane.Message;
            }
            catch (ArgumentException ae)
            {
                ErrMsg = ae.Message;
            }
            catch (UnauthorizedAccessException uae)
            {
                ErrMsg = uae.Message;
            }
            catch (System.Security.SecurityException se)
            {
                ErrMsg = se.Message;
            }
            catch (Exception ex)
            {
                ErrMsg = ex.Message;
            }
            // Only true when SetValue returned without throwing.
            return bret;
        }

        /// <summary>
        /// Reads one value and never throws. It gives back the stored object, the default when the
        /// value name is missing, or null when the key itself is missing, which is why every
        /// numeric getter checks for null before converting.
        /// </summary>
        private static object GetRegestryValue(string keyname, string valuename, object defaultvalue)
        {
            // Emptied before the read so that any message afterwards comes from this call or from
            // the calling getter.
            ErrMsg = String.Empty;
            try
            {
                // Values written by SetRegistryValue come back as strings. A numeric getter
                // therefore converts text such as "12", and a non-numeric text makes Convert throw
                // out of that getter, because the conversion happens outside this try block.
                object oret = Registry.GetValue(keyname, valuename, defaultvalue);
                return oret;
            }
            catch (ArgumentException ae)
            {
                ErrMsg = ae.Message;
            }
            catch (System.Security.SecurityException se)
            {
                ErrMsg = se.Message;
            }
            catch (System.IO.IOException ioe)
            {
                ErrMsg = ioe.Message;
            }
            catch (Exception ex)
            {
                ErrMsg = ex.Message;
            }
            // On any caught exception the caller gets its own default, so a read failure looks the
            // same as a missing value except for the text in ErrMsg.
            return defaultvalue;
        }

        /// <summary>
        /// On/off switch kept under the Config key as 0 or 1. Unlike most getters, it sets no hint
        /// message when the switch is off.
        /// </summary>
        public static bool AppOn
        {
            get
            {
                byte bret = 0;
                object oRet;

                // A missing value name yields the byte 0 default and a missing key yields null, so
                // both read as false.
                oRet = GetRegestryValue(KEY_FULLCONFIG, VN_APPONOFF, (byte)0);
                if (oRet != null)
                    bret = Convert.ToByte(oRet);

                // Only a stored 1 counts as on; a stored 2 parses fine and still reads as false.
                return (bret == 1);
            }
            set
            {
                // Stores "1" or "0" as text, since SetRegistryValue stores every value as a
                // string.
                SetRegistryValue(KEY_FULLCONFIG, VN_APPONOFF, value == true ? (byte)1 : (byte)0, RegistryValueKind.DWord);
            }
        }

        //Sync -> Artigos
        public static UInt64 ArtSyncLastDate
        {
            // Numeric last-sync marker for articles. Zero, which is also what a missing value
            // gives, is treated as not configured and sets the hint in ErrMsg.
            get
            {
                UInt64 uret = 0;
                object oRet;

                // All article sync values live under Config\\Sync\\Artigos below KEY_FULLPICKING.
                oRet = GetRegestryValue(KEY_FULLPICKING + "\\" + KEY_CONFIG + "\\" + KEY_SYNCART, VN_ART_SYNC_LASTDATE, (UInt64)0);
                if (oRet != null)
                    uret = Convert.ToUInt64(oRet);

                // The hint is set after the helper has emptied ErrMsg, so after a read of 0 the
                // caller sees this text even though nothing failed.
                if (uret == 0)
                    ErrMsg = "Configurar a data da última sincronização de artigos.";

                return uret;
            }
            set
            {
                // Stored as the decimal text of the number; the QWord kind passed here is not
                // applied by SetRegistryValue.
                SetRegistryValue(KEY_FULLPICKING + "\\" + KEY_CONFIG + "\\" + KEY_SYNCART, VN_ART_SYNC_LASTDATE, value, RegistryValueKind.QWord);
            }
        }

        /// <summary>
        /// Warehouse number for article sync, read as 32-bit; zero means not selected.
        /// </summary>
        public static UInt32 ArtSyncArmazem
        {
            get
            {
                UInt32 uret = 0;
                object oRet;

                oRet = GetRegestryValue(KEY_FULLPICKING + "\\" + KEY_CONFIG + "\\" + KEY_SYNCART, VN_ART_SYNC_ARM, (UInt32)0);
                if (oRet != null)
                    uret = Convert.ToUInt32(oRet);

                if (uret == 0)
                    ErrMsg = "Selecionar o armazém.";

                return uret;
            }
            set
            {
                SetRegistryValue(KEY_FULLPICKING + "\\" + KEY_CONFIG + "\\" + KEY_SYNCART, VN_ART_SYNC_ARM, value, RegistryValueKind.DWord);
            }
        }

        /// <summary>
        /// Code-type selector for article sync, read as 16-bit, so a stored text above 65535 makes
        /// Convert.ToUInt16 throw.
        /// </summary>
        public static ushort ArtSyncCode
        {
            get
            {
                ushort uret = 0;
                object oRet;

                oRet = GetRegestryValue(KEY_FULLPICKING + "\\" + KEY_CONFIG + "\\" + KEY_SYNCART, VN_ART_SYNC_CODTYPE, (UInt16)0);
                if (oRet != null)
                    uret = Convert.ToUInt16(oRet);

                if (uret == 0)
                    ErrMsg = "Selecionar o tipo de código.";

                return uret;
            }
            set
            {
                SetRegistryValue(KEY_FULLPICKING + "\\" + KEY_CONFIG + "\\" + KEY_SYNCART, VN_ART_SYNC_CODTYPE, value, RegistryValueKind.DWord);
            }
        }

        /// <summary>
        /// Description selector for article sync; like the other selectors, zero sets the hint and
        /// is returned unchanged.
        /// </summary>
        public static ushort ArtSyncDescription
        {
            get
            {
                ushort uret = 0;
                object oRet;

                oRet = GetRegestryValue(KEY_FULLPICKING + "\\" + KEY_CONFIG + "\\" + KEY_SYNCART, VN_ART_SYNC_DESIGN, (UInt16)0);
                if (oRet != null)
                    uret = Convert.ToUInt16(oRet);

                if (uret == 0)
                    ErrMsg = "Selecionar a descrição.";

                return uret;
            }
            set
            {
                SetRegistryValue(KEY_FULLPICKING + "\\" + KEY_CONFIG + "\\" + KEY_SYNCART, VN_ART_SYNC_DESIGN, value, RegistryValueKind.DWord);
            }
        }

        /// <summary>
        /// Price-type selector for article sync, stored in the same subkey as the code and
        /// description selectors.
        /// </summary>
        public static ushort ArtSyncPrice
        {
            get
            {
                ushort uret = 0;
                object oRet;

                oRet = GetRegestryValue(KEY_FULLPICKING + "\\" + KEY_CONFIG + "\\" + KEY_SYNCART, VN_ART_SYNC_PRYCE, (UInt16)0);
                if (oRet != null)
                    uret = Convert.ToUInt16(oRet);

                if (uret == 0)
                    ErrMsg = "Selecionar o tipo de preço.";
                return uret;
            }
            set
            {
                SetRegistryValue(KEY_FULLPICKING + "\\" + KEY_CONFIG + "\\" + KEY_SYNCART, VN_ART_SYNC_PRYCE, value, RegistryValueKind.DWord);
            }
        }

        /// <summary>
        /// First article code of the sync range, kept as free text rather than a number, so any
        /// string is accepted.
        /// </summary>
        public static string ArtSyncBeg
        {
            get
            {
                string sRet;

                // The cast works because SetRegistryValue stores every value as a string. A null
                // default gives null for a missing value name, and the helper also returns null
                // for a missing key.
                sRet = (string)GetRegestryValue(KEY_FULLPICKING + "\\" + KEY_CONFIG + "\\" + KEY_SYNCART, VN_ART_SYNC_BEG, null);

                // Null and empty are treated alike, so the empty string that InitRegistryConfig
                // stores still reads as not configured.
                if (String.IsNullOrEmpty(sRet))
                    ErrMsg = "Inserir o código inicial para o artigo";

                return sRet;
            }
            set
            {
                SetRegistryValue(KEY_FULLPICKING + "\\" + KEY_CONFIG + "\\" + KEY_SYNCART, VN_ART_SYNC_BEG, value, RegistryValueKind.String);
            }
        }

        /// <summary>
        /// Last article code of the sync range, read the same way as ArtSyncBeg from the same
        /// subkey.
        /// </summary>
        public static string ArtSyncEnd
        {
            get
            {
                string sRet;

                sRet = (string)GetRegestryValue(KEY_FULLPICKING + "\\" + KEY_CONFIG + "\\" + KEY_SYNCART, VN_ART_SYNC_END, null);

                if (String.IsNullOrEmpty(sRet))
                    ErrMsg = "Inserir o código final para o artigo";

                return sRet;
            }
            set
            {
                SetRegistryValue(KEY_FULLPICKING + "\\" + KEY_CONFIG + "\\" + KEY_SYNCART, VN_ART_SYNC_END, value, RegistryValueKind.String);
            }
        }

        //Sync -> Terceiros
        public static UInt64 TercSyncLastDate
        {
            // Last-sync marker for customers under Config\\Sync\\Terceiros, read as a 64-bit
            // number; zero sets the hint.
            get
            {
                UInt64 uret = 0;
                object oRet;

                oRet = GetRegestryValue(KEY_FULLPICKING + "\\" + KEY_CONFIG + "\\" + KEY_SYNCTER, VN_TER_SYNC_LASTDATE, (UInt64)0);
                if (oRet != null)
                    uret = Convert.ToUInt64(oRet);

                if (uret == 0)
                    ErrMsg = "Configurar a data da última sincronização de clientes.";

                return uret;
            }
            set
            {
                SetRegistryValue(KEY_FULLPICKING + "\\" + KEY_CONFIG + "\\" + KEY_SYNCTER, VN_TER_SYNC_LASTDATE, value, RegistryValueKind.QWord);
            }
        }

        /// <summary>
        /// First customer number of the sync range. Unlike the article range, customer bounds are
        /// numbers, so a stored text that does not parse as an unsigned 64-bit value throws.
        /// </summary>
        public static UInt64 TerSyncBeg
        {
            get
            {
                UInt64 uret = 0;
                object oret;

                oret = GetRegestryValue(KEY_FULLPICKING + "\\" + KEY_CONFIG + "\\" + KEY_SYNCTER, VN_TER_SYNC_BEG, (UInt64)0);
                if (oret != null)
                    uret = Convert.ToUInt64(oret);

                if (uret == 0)
                    ErrMsg = "Configurar o cliente inicial.";

                return uret;
            }
            set
            {
                SetRegistryValue(KEY_FULLPICKING + "\\" + KEY_CONFIG + "\\" + KEY_SYNCTER, VN_TER_SYNC_BEG, value, RegistryValueKind.QWord);
            }
        }

        /// <summary>
        /// Last customer number of the sync range; zero is treated as not configured.
        /// </summary>
        public static UInt64 TerSyncEnd
        {
            get
            {
                UInt64 uret = 0;
                object oret;

                oret = GetRegestryValue(KEY_FULLPICKING + "\\" + KEY_CONFIG + "\\" + KEY_SYNCTER, VN_TER_SYNC_END, (UInt64)0);
                if (oret != null)
                    uret = Convert.ToUInt64(oret);

                if (uret == 0)
                    ErrMsg = "Configurar o cliente final.";

                return uret;
            }
            set
            {
                SetRegistryValue(KEY_FULLPICKING + "\\" + KEY_CONFIG + "\\" + KEY_SYNCTER, VN_TER_SYNC_END, value, RegistryValueKind.QWord);
            }
        }

        //Configuração do utilizador
        public static string UsrName
        {
            // Connection user name, kept in the Config\\Connection subkey with the server address
            // and ports.
            get
            {
                string sRet;

                sRet = (string)GetRegestryValue(KEY_FULLPICKING + "\\" + KEY_CONFIG + "\\" + KEY_CONNECTION, VN_USRNAME, null);

                if (String.IsNullOrEmpty(sRet))
                    ErrMsg = "Inserir o nome do utilizador";

                return sRet;
            }
            set
            {
                SetRegistryValue(KEY_FULLPICKING + "\\" + KEY_CONFIG + "\\" + KEY_CONNECTION, VN_USRNAME, value, RegistryValueKind.String);
            }
        }

        /// <summary>
        /// Connection password, stored and returned as plain registry text through the same helpers
        /// as every other string.
        /// </summary>
        public static string UsrPwd
        {
            get
            {
                string sRet;

                sRet = (string)GetRegestryValue(KEY_FULLPICKING + "\\" + KEY_CONFIG + "\\" + KEY_CONNECTION, VN_USR_PWD, null);

                if (String.IsNullOrEmpty(sRet))
                    ErrMsg = "Inserir a palavra passe";

                return sRet;
            }
            set
            {
                SetRegistryValue(KEY_FULLPICKING + "\\" + KEY_CONFIG + "\\" + KEY_CONNECTION, VN_USR_PWD, value, RegistryValueKind.String);
            }
        }

        /// <summary>
        /// Server address text under VN_IP; it is not parsed or checked here.
        /// </summary>
        public static string ServerAddr
        {
            get
            {
                string sRet;

                sRet = (string)GetRegestryValue(KEY_FULLPICKING + "\\" + KEY_CONFIG + "\\" + KEY_CONNECTION, VN_IP, null);

                if (String.IsNullOrEmpty(sRet))
                    ErrMsg = "Inserir o enderêço do servidor";

                return sRet;
            }
            set
            {
                SetRegistryValue(KEY_FULLPICKING + "\\" + KEY_CONFIG + "\\" + KEY_CONNECTION, VN_IP, value, RegistryValueKind.String);
            }
        }

        /// <summary>
        /// Server port read as 32-bit; zero, also the missing-value default, means not configured.
        /// </summary>
        public static UInt32 ServerPort
        {
            get
            {
                UInt32 uret = 0;
                object oRet;

                oRet = GetRegestryValue(KEY_FULLPICKING + "\\" + KEY_CONFIG + "\\" + KEY_CONNECTION, VN_PORT, (UInt32)0);
                if (oRet != null)
                    uret = Convert.ToUInt32(oRet);

                if (uret == 0)
                    ErrMsg = "Inserir a porta para conectar ao  servidor";

                return uret;
            }
            set
            {
                SetRegistryValue(KEY_FULLPICKING + "\\" + KEY_CONFIG + "\\" + KEY_CONNECTION, VN_PORT, value, RegistryValueKind.DWord);
            }
        }

        /// <summary>
        /// Local server port in the same Connection subkey; zero sets the hint.
        /// </summary>
        public static UInt32 LocalServerPort
        {
            get
            {
                UInt32 uret = 0;
                object oRet;

                oRet = GetRegestryValue(KEY_FULLPICKING + "\\" + KEY_CONFIG + "\\" + KEY_CONNECTION, VN_LOCALSERVERPORT, (UInt32)0);
                if (oRet != null)
                    uret = Convert.ToUInt32(oRet);

                if (uret == 0)
                    ErrMsg = "Inserir a porta do servidor local";

                return uret;
            }
            set
            {
                SetRegistryValue(KEY_FULLPICKING + "\\" + KEY_CONFIG + "\\" + KEY_CONNECTION, VN_LOCALSERVERPORT, value, RegistryValueKind.DWord);
            }
        }

        //Configuração da Base de Dados
        public static string DBPath
        {
            // Folder of the database file. DBPathFull builds on it, and SetConfiguration writes it
            // straight to the registry while importing.
            get
            {
                string sRet;

                sRet = (string)GetRegestryValue(KEY_FULLPICKING + "\\" + KEY_CONFIG + "\\" + KEY_DATABASE, VN_DBPATH, null);

                if (String.IsNullOrEmpty(sRet))
                    ErrMsg = "Indique uma directoria para a  B.D.";

                return sRet;
            }
            set
            {
                SetRegistryValue(KEY_FULLPICKING + "\\" + KEY_CONFIG + "\\" + KEY_DATABASE, VN_DBPATH, value, RegistryValueKind.String);
            }
        }

        /// <summary>
        /// Path of the database file made from DBPath and DB_NAME with the system's separator. For
        /// example, a DBPath of "\\Storage" gives "\\Storage\\BelsaVia_AutoPv.SDF" on the device.
        /// When DBPath is null or empty, that null or empty value is returned and ErrMsg keeps the
        /// DBPath message.
        /// </summary>
        public static string DBPathFull
        {
            get
            {
                string sRet;
                sRet = DBPath;
                if (!String.IsNullOrEmpty(sRet))
                    return System.IO.Path.Combine(sRet, DB_NAME);
                return sRet;
            }
        }

        //Configuração dos Documentos
        public static string TpDocEntradaStockSync
        {
            // Document settings use KEY_FULLCONFIG + "\\Sync\\Documentos", which resolves to the
            // same Config key that the other properties spell inline.
            get
            {
                string sRet;

                // Document series held as text here; GetConfiguration and SetConfiguration convert
                // the database's numeric form with Docum.Docum helpers.
                sRet = (string)GetRegestryValue(KEY_FULLCONFIG + "\\" + KEY_SYNCDOCS, VN_DOC_ENTRADA_STOCK, null);
                if (String.IsNullOrEmpty(sRet))
                    ErrMsg = "Inserir a série de documento de entrada para importar do ObveBex.";

                return sRet;
            }
            set
            {
                SetRegistryValue(KEY_FULLCONFIG + "\\" + KEY_SYNCDOCS, VN_DOC_ENTRADA_STOCK, value, RegistryValueKind.String);
            }
        }

        /// <summary>
        /// Stock-out document series as text, read and hinted the same way as the stock-in series.
        /// </summary>
        public static string TpDocSaidaStockSync
        {
            get
            {

                string sRet;

                sRet = (string)GetRegestryValue(KEY_FULLCONFIG + "\\" + KEY_SYNCDOCS, VN_DOC_SAIDA_STOCK, null);
                if (String.IsNullOrEmpty(sRet))
                    ErrMsg = "Inserir a série de documento de saída com stok disponível para enviar para o ObveBex.";

                return sRet;
            }
            set
            {
                SetRegistryValue(KEY_FULLCONFIG + "\\" + KEY_SYNCDOCS, VN_DOC_SAIDA_STOCK, value, RegistryValueKind.String);
            }
        }

        /// <summary>
        /// Days of document history, read as 16-bit; zero sets the hint.
        /// </summary>
        public static UInt16 NrDaysDocHistory
        {
            get
            {
                UInt16 uret = 0;
                object oRet;

                oRet = GetRegestryValue(KEY_FULLCONFIG + "\\" + KEY_SYNCDOCS, VN_DOC_NRDAYS_HISTORY, (UInt16)0);
                if (oRet != null)
                    uret = Convert.ToUInt16(oRet);

                if (uret == 0)
                    ErrMsg = "Inserir o nº de dias para o histórico de documentos enviados para o BelsaVia.";

                return uret;
            }
            set
            {
                SetRegistryValue(KEY_FULLCONFIG + "\\" + KEY_SYNCDOCS, VN_DOC_NRDAYS_HISTORY, value, RegistryValueKind.DWord);
            }
        }

        /// <summary>
        /// List of items to import automatically, held as one string that this class does not
        /// parse.
        /// </summary>
        public static string TpDocAutoSyncInput
        {
            get
            {
                string sRet;

                sRet = (string)GetRegestryValue(KEY_FULLCONFIG + "\\" + KEY_SYNCDOCS, VN_DOCLIST_AUTOSYNC_INPUT, null);
                // The message text shows the expected list format to whoever displays ErrMsg; it
                // is not used to check the stored value.
                if (String.IsNullOrEmpty(sRet))
                    ErrMsg = "Inserir a lista de tabelas para importar do ObveBex(Ex:A;T;D;N;CC,CL,CD)A=Artigos;T=Terceiros;D=Documentos;N=Matriz de negociações;CC=Conta Corrente;CL=Campos tipo Lista;CD=Campos Definidos.";

                return sRet;
            }
            set
            {
                SetRegistryValue(KEY_FULLCONFIG + "\\" + KEY_SYNCDOCS, VN_DOCLIST_AUTOSYNC_INPUT, value, RegistryValueKind.String);
            }
        }

        /// <summary>
        /// List of documents to export automatically, held as one string like the import list.
        /// </summary>
        public static string TpDocAutoSyncOutput
        {
            get
            {
                string sRet;

                sRet = (string)GetRegestryValue(KEY_FULLCONFIG + "\\" + KEY_SYNCDOCS, VN_DOCLIST_AUTOSYNC_OUTPUT, null);
                if (String.IsNullOrEmpty(sRet))
                    ErrMsg = "Inserir a lista de documentos para exportar para o ObveBex(Ex:V040;V080;B040;B080).";
                return sRet;
            }
            set
            {
                SetRegistryValue(KEY_FULLCONFIG + "\\" + KEY_SYNCDOCS, VN_DOCLIST_AUTOSYNC_OUTPUT, value, RegistryValueKind.String);
            }
        }

        /// <summary>
        /// Printer port number under the Printer subkey, read as 16-bit; zero means not configured.
        /// </summary>
        public static UInt16 PrnPort
        {
            get
            {
                UInt16 uret = 0;
                object oRet;

                oRet = GetRegestryValue(KEY_FULLPICKING + "\\" + KEY_CONFIG + "\\" + KEY_PRINTER, VN_PRINTER_PORT, (UInt16)0);
                if (oRet != null)
                    uret = Convert.ToUInt16(oRet);

                if (uret == 0)
                    ErrMsg = "Configurar a porta da impressora.";

                return uret;
            }
            set
            {
                SetRegistryValue(KEY_FULLPICKING + "\\" + KEY_CONFIG + "\\" + KEY_PRINTER, VN_PRINTER_PORT, value, RegistryValueKind.DWord);
            }
        }

        /// <summary>
        /// Graphic-mode flag for the printer, stored as 0 or 1.
        /// </summary>
        public static bool PrnGraphicModeFlag
        {
            get
            {
                byte bret = 0;
                object oRet;

                oRet = GetRegestryValue(KEY_FULLPICKING + "\\" + KEY_CONFIG + "\\" + KEY_PRINTER, VN_PRINTER_GRPH, (byte)0);
                if (oRet != null)
                    bret = Convert.ToByte(oRet);

                // Unlike AppOn, this getter treats an off flag as missing and sets a hint, so
                // reading false always leaves a message in ErrMsg.
                if (bret == 0)
                    ErrMsg = "Activar a flag para usar usar impressora em modo gráfico.";


                // Only a stored 1 yields true; any other number that parses yields false.
                return bret == 1;
            }
            set
            {
                SetRegistryValue(KEY_FULLPICKING + "\\" + KEY_CONFIG + "\\" + KEY_PRINTER, VN_PRINTER_GRPH, value == true ? (byte)1 : (byte)0, RegistryValueKind.DWord);
            }
        }

        //Terceiros
        public static string NomeVendedorCC
        {
            // Vendor name under the Terceiros subkey; an empty or missing value sets the hint.
            get
            {
                string sRet;

                sRet = (string)GetRegestryValue(KEY_FULLPICKING + "\\" + KEY_CONFIG + "\\" + KEY_TERCEIROS, VN_NOMEVENDEDOR, null);
                if (String.IsNullOrEmpty(sRet))
                    ErrMsg = "Inserir o número do vendedor.";

                return sRet;
            }
            set
            {
                SetRegistryValue(KEY_FULLPICKING + "\\" + KEY_CONFIG + "\\" + KEY_TERCEIROS, VN_NOMEVENDEDOR, value, RegistryValueKind.String);
            }
        }

        /// <summary>
        /// Vendor number under the same subkey, read as 32-bit.
        /// </summary>
        public static UInt32 NrVendedorCC
        {
            get
            {
                UInt32 uret = 0;
                object oRet;

                oRet = GetRegestryValue(KEY_FULLPICKING + "\\" + KEY_CONFIG + "\\" + KEY_TERCEIROS, VN_NRVENDEDOR, (UInt32)0);
                if (oRet != null)
                    uret = Convert.ToUInt32(oRet);

                if (uret == 0)
                    ErrMsg = "Inserir o número de vendedor para a importação dos registos da Conta Corrente.";

                return uret;
            }
            set
            {
                SetRegistryValue(KEY_FULLPICKING + "\\" + KEY_CONFIG + "\\" + KEY_TERCEIROS, VN_NRVENDEDOR, value, RegistryValueKind.DWord);
            }
        }

        //Conta Corrente
        public static string PrefixoConta
        {
            // Account prefix; despite its grouping it is read from and written to the Terceiros
            // subkey, not KEY_CCORRENTE.
            get
            {
                string sRet;

                // Same subkey path as NomeVendedorCC and NrVendedorCC, so all these values share
                // one registry key.
                sRet = (string)GetRegestryValue(KEY_FULLPICKING + "\\" + KEY_CONFIG + "\\" + KEY_TERCEIROS, VN_PREFCONTA, null);
                if (String.IsNullOrEmpty(sRet))
                    ErrMsg = "Inserir o prefixo de conta.";

                return sRet;
            }
            set
            {
                SetRegistryValue(KEY_FULLPICKING + "\\" + KEY_CONFIG + "\\" + KEY_TERCEIROS, VN_PREFCONTA, value, RegistryValueKind.String);
            }
        }

        /// <summary>
        /// Digit count for third-party numbers, read as a byte; a stored text above 255 makes
        /// Convert.ToByte throw.
        /// </summary>
        public static byte NrDigitosTerceiro
        {
            get
            {
                byte bret = 0;
                object oret;

                oret = GetRegestryValue(KEY_FULLPICKING + "\\" + KEY_CONFIG + "\\" + KEY_TERCEIROS, VN_NRDIGITOS_TER, (byte)0);
                if (oret != null)
                    bret = Convert.ToByte(oret);

                if (bret == 0)
                    ErrMsg = "Inserir o número de dígitos de Terceiros.";

                return bret;
            }
            set
            {
                SetRegistryValue(KEY_FULLPICKING + "\\" + KEY_CONFIG + "\\" + KEY_TERCEIROS, VN_NRDIGITOS_TER, value, RegistryValueKind.DWord);
            }
        }

        /// <summary>
        /// Digit count for branch numbers, read the same way as NrDigitosTerceiro.
        /// </summary>
        public static byte NrDigitosFilial
        {
            get
            {
                byte bret = 0;
                object oret;

                oret = GetRegestryValue(KEY_FULLPICKING + "\\" + KEY_CONFIG + "\\" + KEY_TERCEIROS, VN_NRDIGITOS_FILIAL, (byte)0);
                if (oret != null)
                    bret = Convert.ToByte(oret);

                if (bret == 0)
                    ErrMsg = "Inserir o número de dígitos de Filial.";

                return bret;
            }
            set
            {
                SetRegistryValue(KEY_FULLPICKING + "\\" + KEY_CONFIG + "\\" + KEY_TERCEIROS, VN_NRDIGITOS_FILIAL, value, RegistryValueKind.DWord);
            }
        }

        /// <summary>
        /// Company third-party number, read as 64-bit; zero sets the hint.
        /// </summary>
        public static ulong NrTercEmpresa
        {
            get
            {
                ulong ulret = 0;
                object oret;

                oret = GetRegestryValue(KEY_FULLPICKING + "\\" + KEY_CONFIG + "\\" + KEY_TERCEIROS, VN_NR_TERC_EMPRESA, (UInt64)0);
                if (oret != null)
                    ulret = Convert.ToUInt64(oret);

                if (ulret == 0)
                    ErrMsg = "Inserir o número de terceiro da empresa.";

                return ulret;
            }
            set
            {
                SetRegistryValue(KEY_FULLPICKING + "\\" + KEY_CONFIG + "\\" + KEY_TERCEIROS, VN_NR_TERC_EMPRESA, value, RegistryValueKind.QWord);
            }
        }


        //Plugins
        public static string PluginName
        {
            // Name of the plugin; an empty or missing value sets the hint.
            get
            {
                string sRet;

                sRet = (string)GetRegestryValue(KEY_FULLPICKING + "\\" + KEY_CONFIG + "\\" + KEY_PLUGINS, VN_PLG_NAME, null);
                if (String.IsNullOrEmpty(sRet))
                    ErrMsg = "Inserir o nome do Plugin para ser carregado pela aplicação.";

                return sRet;
            }
            set
            {
                SetRegistryValue(KEY_FULLPICKING + "\\" + KEY_CONFIG + "\\" + KEY_PLUGINS, VN_PLG_NAME, value, RegistryValueKind.String);
            }
        }


        //Company
        public static bool AccDailyStockFlag
        {
            // Daily-stock accumulation flag under the Company subkey; an off value sets the hint,
            // as with the printer flag.
            get
            {
                byte bret = 0;
                object oret;

                oret = GetRegestryValue(KEY_FULLPICKING + "\\" + KEY_CONFIG + "\\" + KEY_COMPANY, VN_FLG_ACCDAILYSTOCK, (byte)0);
                if (oret != null)
                    bret = Convert.ToByte(oret);

                if (bret == 0)
                    ErrMsg = "Activar a flag para acumular Stock diário";

                return bret == 1;
            }
            set
            {
                SetRegistryValue(KEY_FULLPICKING + "\\" + KEY_CONFIG + "\\" + KEY_COMPANY, VN_FLG_ACCDAILYSTOCK, value == true ? (byte)1 : (byte)0, RegistryValueKind.DWord);
            }
        }

        /// <summary>
        /// Decimal counts shared with other code. They start at 3, 2 and 3 and change only when the
        /// matching Decimals property reads a nonzero value, so they keep these defaults until such
        /// a read happens.
        /// </summary>
        public static int NrDecQtd = 3;
        public static int NrDecValor = 2;
        public static int NrDecPreco = 3;
        /// <summary>
        /// Reading this property has a side effect: a stored nonzero count is copied into NrDecQtd.
        /// For example, a stored "4" returns 4 and sets NrDecQtd to 4, while a stored 0 returns 0,
        /// sets the hint and leaves NrDecQtd as it was.
        /// </summary>
        public static ushort DecimalsQtd
        {
            get
            {
                UInt16 uret = 0;
                object oRet;

                // All three decimals values share the Company subkey with the daily-stock flag.
                oRet = GetRegestryValue(KEY_FULLPICKING + "\\" + KEY_CONFIG + "\\" + KEY_COMPANY, VN_DECIMALS_QTD, (UInt16)0);
                if (oRet != null)
                    uret = Convert.ToUInt16(oRet);

                if (uret == 0)
                    ErrMsg = "Definir o número de decimais para a quantidade.";
                else
                    NrDecQtd = uret;

                return uret;
            }
            set
            {
                SetRegistryValue(KEY_FULLPICKING + "\\" + KEY_CONFIG + "\\" + KEY_COMPANY, VN_DECIMALS_QTD, value, RegistryValueKind.DWord);
            }
        }

        /// <summary>
        /// Value decimals; a nonzero read also updates NrDecValor, as DecimalsQtd does for
        /// quantities.
        /// </summary>
        public static ushort DecimalsValue
        {
            get
            {
                UInt16 uret = 0;
                object oRet;

                oRet = GetRegestryValue(KEY_FULLPICKING + "\\" + KEY_CONFIG + "\\" + KEY_COMPANY, VN_DECIMALS_VALUE, (UInt16)0);
                if (oRet != null)
                    uret = Convert.ToUInt16(oRet);

                if (uret == 0)
                    ErrMsg = "Definir o número de decimais para o valor.";
                else
                    NrDecValor = uret;

                return uret;
            }
            set
            {
                SetRegistryValue(KEY_FULLPICKING + "\\" + KEY_CONFIG + "\\" + KEY_COMPANY, VN_DECIMALS_VALUE, value, RegistryValueKind.DWord);
            }
        }

        /// <summary>
        /// Price decimals; a nonzero read also updates NrDecPreco. The setter writes only the
        /// registry, so the static field follows only on a later read.
        /// </summary>
        public static ushort DecimalsPrice
        {
            get
            {
                UInt16 uret = 0;
                object oRet;

                oRet = GetRegestryValue(KEY_FULLPICKING + "\\" + KEY_CONFIG + "\\" + KEY_COMPANY, VN_DECIMALS_PRICE, (UInt16)0);
                if (oRet != null)
                    uret = Convert.ToUInt16(oRet);

                if (uret == 0)
                    ErrMsg = "Definir o número de decimais para o preço.";
                else
                    NrDecPreco = uret;

                return uret;
            }
            set
            {
                SetRegistryValue(KEY_FULLPICKING + "\\" + KEY_CONFIG + "\\" + KEY_COMPANY, VN_DECIMALS_PRICE, value, RegistryValueKind.DWord);
            }
        }

        //Licença
        public static string DevName
        {
            // Device name under the License key rather than Config; an empty or missing value sets
            // the hint.
            get
            {
                string sRet;

                sRet = (string)GetRegestryValue(KEY_FULLLICENSE, VN_DEV_NAME, null);
                if (String.IsNullOrEmpty(sRet))
                    ErrMsg = "Inserir o nome do dispositivo";

                return sRet;
            }
            set
            {
                SetRegistryValue(KEY_FULLLICENSE, VN_DEV_NAME, value, RegistryValueKind.String);
            }
        }

        /// <summary>
        /// Device license text under the License key, read as a plain string.
        /// </summary>
        public static string DevLicense
        {
            get
            {
                string sRet;

                sRet = (string)GetRegestryValue(KEY_FULLLICENSE, VN_DEV_LICENSE, null);
                if (String.IsNullOrEmpty(sRet))
                    ErrMsg = "Inserir a licença do dispositivo";

                return sRet;
            }
            set
            {
                SetRegistryValue(KEY_FULLLICENSE, VN_DEV_LICENSE, value, RegistryValueKind.String);
            }
        }
        #endregion

        /// <summary>
        /// Reads each listed property and writes it back when it reads as zero, false or empty.
        /// Writing the same zero or empty value still creates the missing registry value, so later
        /// reads find it. Only the last-sync dates and the three decimals counts get nonzero seeds.
        /// ErrMsg afterwards holds whatever the last step left.
        /// </summary>
        public static void InitRegistryConfig()
        {
            //Sincronização de Artigos
            if (ArtSyncLastDate == 0) ArtSyncLastDate = 20000101;
            // Writing zero back on zero changes no existing value, but it creates a missing value
            // as the text "0".
            if (ArtSyncArmazem == 0) ArtSyncArmazem = 0;
            if (ArtSyncCode == 0) ArtSyncCode = 0;
            if (ArtSyncPrice == 0) ArtSyncPrice = 0;
            if (ArtSyncDescription == 0) ArtSyncDescription = 0;

            //Sincronização de Terceiros
            if (TercSyncLastDate == 0) TercSyncLastDate = 20000101;
            // As with the other zero checks, a stored text that does not parse makes the getter
            // throw, and that exception leaves this method, since it catches nothing.
            if (TerSyncBeg == 0) TerSyncBeg = 0;
            if (TerSyncEnd == 0) TerSyncEnd = 0;

            //Configuração do utilizador
            if (String.IsNullOrEmpty(UsrName)) UsrName = String.Empty;
            if (String.IsNullOrEmpty(UsrPwd)) UsrPwd = String.Empty;
            if (String.IsNullOrEmpty(ServerAddr)) ServerAddr = String.Empty;
            if (ServerPort == 0) ServerPort = 0;
            if (LocalServerPort == 0) LocalServerPort = 0;

            //Configuração da Base de Dados
            if (String.IsNullOrEmpty(DBPath)) DBPath = String.Empty;

            //Configuração dos Documentos
            if (String.IsNullOrEmpty(TpDocEntradaStockSync)) TpDocEntradaStockSync = String.Empty;
            if (String.IsNullOrEmpty(TpDocSaidaStockSync)) TpDocSaidaStockSync = String.Empty;
            // The same pattern holds for every numeric and flag setting below, except the
            // last-sync dates and the decimals counts.
            if (NrDaysDocHistory == 0) NrDaysDocHistory = 0;
            if (String.IsNullOrEmpty((TpDocAutoSyncInput))) TpDocAutoSyncInput = String.Empty;
            if (String.IsNullOrEmpty((TpDocAutoSyncOutput))) TpDocAutoSyncOutput = String.Empty;

            //Comandos
            if (PrnPort == 0) PrnPort = 0;
            // A false flag, stored or missing, is rewritten as "0", so the flag exists after this
            // call.
            if (PrnGraphicModeFlag == false) PrnGraphicModeFlag = false;

            //Terceiros
            if (String.IsNullOrEmpty(NomeVendedorCC)) NomeVendedorCC = String.Empty;
            if (NrVendedorCC == 0) NrVendedorCC = 0;

            //Conta Corrente
            if (String.IsNullOrEmpty(PrefixoConta)) PrefixoConta = String.Empty;

            if (NrDigitosTerceiro == 0) NrDigitosTerceiro = 0;
            if (NrDigitosFilial == 0) NrDigitosFilial = 0;
            if (NrTercEmpresa == 0) NrTercEmpresa = 0;

            //Plugins
            if (String.IsNullOrEmpty(PluginName)) PluginName = String.Empty;

            //Company
            if (AccDailyStockFlag == false) AccDailyStockFlag = false;
            // Stored decimals of 0 become 3, 2 and 3, the same numbers the NrDec fields start
            // with. These setters do not touch the static fields, which keep their initial values
            // until a later read.
            if (DecimalsQtd == 0) DecimalsQtd = 3;
            if (DecimalsValue == 0) DecimalsValue = 2;
            if (DecimalsPrice == 0) DecimalsPrice = 3;

            //Licença
            if (String.IsNullOrEmpty(DevName)) DevName = String.Empty;
            if (String.IsNullOrEmpty(DevLicense)) DevLicense = String.Empty;

        }

        public int ImportConfiguration(string filename)
        {
            return -1;
        }

        public int ExportConfiguration(string filename)
        {
            int iret = 0;
            return iret;
        }

        /// <summary>
        /// Builds an XML description of the configuration, mostly from the database sections loaded
        /// by ConfigEx and partly from the registry. The result is a StringBuilder holding "root",
        /// a "Config" child, and one child element per settings group, with each setting as an
        /// attribute. SetConfiguration reads the same element and attribute names back.
        /// </summary>
        public StringBuilder GetConfiguration(IDatabase db)
        {
            // ConfigEx is created on the caller's database; Load must run before any of its
            // section members are read below.
            RALTAREL.Table.Config.ConfigEx config = new Table.Config.ConfigEx(db);

            // If Load throws, the exception leaves this method, because GetConfiguration has no
            // try block.
            config.Load();

            StringBuilder xml = new StringBuilder();
            XmlWriterSettings settings = new XmlWriterSettings();
            settings.OmitXmlDeclaration = true;
            settings.Indent = true;
            // The XmlWriter writes into a StringBuilder, which holds UTF-16 text, so this encoding
            // setting does not change the characters produced; the declaration is added by hand
            // after Close.
            settings.Encoding = Encoding.Default;

            // The writer is closed only on the normal path; an exception while writing leaves it
            // unclosed and propagates to the caller.
            XmlWriter w = XmlWriter.Create(xml, settings);
            w.WriteStartElement("root");
            {
                w.WriteStartElement(KEY_CONFIG);
                {
                    w.WriteStartElement(PDARegistry.KEY_CONNECTION);
                    {
                        // The literal "Porto" is the text of VN_PORT, which the import switch
                        // matches.
                        w.WriteAttributeString("Porto", config.m_Connection.ServerPort.ToString());
                        w.WriteAttributeString(VN_LOCALSERVERPORT, config.m_Connection.LocalServerPort.ToString());
                        w.WriteAttributeString(VN_IP, config.m_Connection.ServerIP);
                        w.WriteAttributeString(VN_USRNAME, config.m_Connection.User);
                        w.WriteAttributeString(VN_USR_PWD, config.m_Connection.UserPwd);
                    }
                    w.WriteEndElement();

                    w.WriteStartElement(PDARegistry.KEY_DATABASE);
                    {
                        // The folder comes from the registry, not from ConfigEx. A null DBPath is
                        // written as an empty attribute, which SetConfiguration then skips.
                        w.WriteAttributeString(VN_DBPATH, DBPath);
                        // The fixed file name is exported for information only; SetConfiguration
                        // reads past it.
                        w.WriteAttributeString(VN_DBNAME, DB_NAME);
                    }
                    w.WriteEndElement();

                    // Device name and license come from the company section of the database
                    // configuration, not from the License registry key that DevName and DevLicense
                    // use.
                    w.WriteStartElement(PDARegistry.KEY_DEVICE);
                    {
                        w.WriteAttributeString(VN_DEV_NAME, config.m_Empresa.NomeTerminal);
                        w.WriteAttributeString(VN_DEV_LICENSE, config.m_Empresa.Licenca);
                    }
                    w.WriteEndElement();

                    w.WriteStartElement(PDARegistry.KEY_COMPANY);
                    {
                        // Decimals counts are written with their default ToString(), and
                        // SetConfiguration parses them back with Convert.ToInt16.
                        w.WriteAttributeString(VN_DECIMALS_PRICE, config.m_Empresa.DecPrec.ToString());
                        w.WriteAttributeString(VN_DECIMALS_VALUE, config.m_Empresa.DecVal.ToString());
                        w.WriteAttributeString(VN_DECIMALS_QTD, config.m_Empresa.DecQtd.ToString());
                        // Booleans are written as "1" or "0"; on import only "1" becomes true.
                        w.WriteAttributeString(VN_FLG_ACCDAILYSTOCK, config.m_Empresa.AcumStockDiario == true ? "1" : "0");
                    }
                    w.WriteEndElement();

                    w.WriteStartElement(PDARegistry.KEY_PLUGINS);
                    {
                        w.WriteAttributeString(VN_PLG_NAME, config.m_Empresa.Plugin);
                    }
                    w.WriteEndElement();

                    w.WriteStartElement(PDARegistry.KEY_PRINTER);
                    {
                        w.WriteAttributeString(VN_PRINTER_GRPH, config.m_Empresa.PrinterModoGrafico == true ? "1" : "0");
                    }
                    w.WriteEndElement();

                    w.WriteStartElement(PDARegistry.KEY_TERCEIROS);
                    {
                        w.WriteAttributeString(VN_NRDIGITOS_FILIAL, config.m_Terceiros.NrDigFilial.ToString());
                        w.WriteAttributeString(VN_NRDIGITOS_TER, config.m_Terceiros.NrDigCli.ToString());
                        w.WriteAttributeString(VN_NR_TERC_EMPRESA, config.m_Terceiros.NrTercEmp.ToString());
                        w.WriteAttributeString(VN_NOMEVENDEDOR, config.m_Terceiros.NomeVnd);
                        // The account prefix is taken from the current-account section but placed
                        // in the Terceiros element; SetConfiguration routes it back to
                        // m_CCorrente.
                        w.WriteAttributeString(VN_PREFCONTA, config.m_CCorrente.PrefConta);
                        w.WriteAttributeString(VN_NRVENDEDOR, config.m_Terceiros.NrVnd.ToString());
                        // Written with the article constant, whose text equals the customer
                        // last-sync name, and read back into m_Terceiros by the Terceiros case.
                        w.WriteAttributeString(VN_ART_SYNC_LASTDATE, config.m_Terceiros.DtUltSinc.ToString());
                        w.WriteAttributeString(VN_TER_SYNC_BEG, config.m_Terceiros.NrCliI.ToString());
                        w.WriteAttributeString(VN_TER_SYNC_END, config.m_Terceiros.NrCliF.ToString());
                    }
                    w.WriteEndElement();

                    w.WriteStartElement(PDARegistry.KEY_ARTIGOS);
                    {
                        w.WriteAttributeString(PDARegistry.VN_ART_SYNC_LASTDATE, config.m_Artigos.DtUltSinc.ToString());
                        w.WriteAttributeString(VN_ART_SYNC_DESIGN, config.m_Artigos.Descricao.ToString());
                        w.WriteAttributeString(VN_ART_SYNC_PRYCE, config.m_Artigos.Preco.ToString());
                        w.WriteAttributeString(VN_ART_SYNC_CODTYPE, config.m_Artigos.TpCod.ToString());
                        // The warehouse number comes from the company section but is placed in the
                        // Artigos element; import sends it back to m_Empresa.NrArm.
                        w.WriteAttributeString(VN_ART_SYNC_ARM, config.m_Empresa.NrArm.ToString());
                        w.WriteAttributeString(VN_ART_SYNC_BEG, config.m_Artigos.CodInicial);
                        w.WriteAttributeString(VN_ART_SYNC_END, config.m_Artigos.CodFinal);
                    }
                    w.WriteEndElement();

                    w.WriteStartElement(PDARegistry.KEY_DOCS);
                    {
                        // A zero document type is exported as an empty attribute. Import skips
                        // empty attributes, so a round trip keeps the database value instead of
                        // resetting it to zero.
                        if (config.m_Documentos.TpDocS != 0)
                            w.WriteAttributeString(PDARegistry.VN_DOC_SAIDA_STOCK, Docum.Docum.Decode((uint)config.m_Documentos.TpDocS));
                        else
                            w.WriteAttributeString(PDARegistry.VN_DOC_SAIDA_STOCK, String.Empty);

                        if (config.m_Documentos.TpDocE != 0)
                            w.WriteAttributeString(PDARegistry.VN_DOC_ENTRADA_STOCK, Docum.Docum.Decode((uint)config.m_Documentos.TpDocE));
                        else
                            w.WriteAttributeString(PDARegistry.VN_DOC_ENTRADA_STOCK, String.Empty);

                        // History days come from the company section but are placed in the
                        // documents element, matching the import case that writes
                        // m_Empresa.NrDiasHistorico.
                        w.WriteAttributeString(PDARegistry.VN_DOCLIST_AUTOSYNC_INPUT, config.m_Documentos.AutoSincImport);
                        w.WriteAttributeString(PDARegistry.VN_DOCLIST_AUTOSYNC_OUTPUT, config.m_Documentos.AutoSincExport);
                        w.WriteAttributeString(PDARegistry.VN_DOC_NRDAYS_HISTORY, config.m_Empresa.NrDiasHistorico.ToString());

                    }
                    w.WriteEndElement();
                }
                w.WriteEndElement();
            }
            w.WriteEndElement();
            // Flush and Close complete the text in the StringBuilder before the declaration is put
            // in front of it.
            w.Flush();
            w.Close();

            //Necessário pois se o XmlWriter ajustar a encoding do conteúdo a ser escrito para
            //o standart, é necessário definir a encoding do Stream originak para que não existam
            //problemas de acentuação no Stream criado;
            xml.Insert(0, "<?xml version=\"1.0\" encoding=\"windows-1252\"?>");
            // The declaration is inserted at position 0 of the same builder, so the caller gets
            // one string that starts with it.
            return xml;
        }

        /// <summary>
        /// Loads the current database configuration, overlays it with the attributes found in the
        /// XML, and saves the sections. It returns true only when every save it reached returned a
        /// value of zero or more. Failures are reported through ErrMsg, either as the database
        /// status message or as an exception message, and no exception leaves the method.
        /// </summary>
        public bool SetConfiguration(StringBuilder xml, IDatabase db)
        {
            // An empty builder returns false without touching ErrMsg, so ErrMsg may still hold
            // text from an earlier call.
            if (xml.Length == 0)
                return false;

            System.IO.TextReader tr = null;
            XmlReader xr = null;
            bool bret = false;
            try
            {
                // Loading first means settings absent from the XML, or given as empty attributes,
                // keep their current database values, so a partial XML changes only what it names.
                Table.Config.ConfigEx config = new Table.Config.ConfigEx(db);
                config.Load();

                XmlReaderSettings settings = new XmlReaderSettings();

                // The XML text is copied once into a StringReader; the builder itself is not
                // changed.
                tr = new System.IO.StringReader(xml.ToString());
                xr = XmlReader.Create(tr, settings);

                String sData = String.Empty;
                // Read walks every node in document order. Elements are matched only by name, not
                // by position, so "root", "Config" and unknown elements fall through the switch,
                // and a repeated element overrides the values of an earlier one.
                while (xr.Read())
                {
                    // Only element nodes carry attributes here; text, comments and end tags are
                    // skipped.
                    if ((xr.NodeType == XmlNodeType.Element))
                    {
                        // Each case walks the current element's attributes with
                        // MoveToNextAttribute and dispatches on each attribute's name. Attribute
                        // names that match no case are ignored.
                        switch (xr.Name)
                        {
                            case PDARegistry.KEY_CONNECTION:
                                // When the attribute loop ends, the reader is left on the last
                                // attribute; the next Read carries on from the element's next
                                // node.
                                while (xr.MoveToNextAttribute())
                                {
                                    switch (xr.Name)
                                    {
                                        case PDARegistry.VN_PORT:
                                            sData = xr.GetAttribute(PDARegistry.VN_PORT);
                                            // Empty or missing attribute text leaves the loaded
                                            // value. A non-numeric or out-of-range text makes
                                            // Convert throw; the outer catch then returns false
                                            // before any Save runs.
                                            if (!String.IsNullOrEmpty(sData))
                                                config.m_Connection.ServerPort = Convert.ToInt32(sData);
                                            break;
                                        case PDARegistry.VN_LOCALSERVERPORT:
                                            sData = xr.GetAttribute(PDARegistry.VN_LOCALSERVERPORT);
                                            if (!String.IsNullOrEmpty(sData))
                                                config.m_Connection.LocalServerPort = Convert.ToInt32(sData);
                                            break;
                                        case PDARegistry.VN_IP:
                                            sData = xr.GetAttribute(PDARegistry.VN_IP);
                                            if (!String.IsNullOrEmpty(sData))
                                                config.m_Connection.ServerIP = sData;
                                            break;
                                        case PDARegistry.VN_USRNAME:
                                            sData = xr.GetAttribute(PDARegistry.VN_USRNAME);
                                            if (!String.IsNullOrEmpty(sData))
                                                config.m_Connection.User = sData;
                                            break;
                                        case PDARegistry.VN_USR_PWD:
                                            sData = xr.GetAttribute(PDARegistry.VN_USR_PWD);
                                            if (!String.IsNullOrEmpty(sData))
                                                config.m_Connection.UserPwd = sData;
                                            break;
                                    }
                                }
                                break;
                            case PDARegistry.KEY_DATABASE:
                                while (xr.MoveToNextAttribute())
                                {
                                    switch (xr.Name)
                                    {
                                        // The database folder is written straight to the registry
                                        // during parsing. It has already been stored if a later
                                        // attribute fails to parse or a save fails.
                                        case PDARegistry.VN_DBPATH:
                                            sData = xr.GetAttribute(PDARegistry.VN_DBPATH);
                                            if (!String.IsNullOrEmpty(sData))
                                                DBPath = sData;
                                            break;
                                        // The file name attribute is accepted and ignored, since
                                        // DB_NAME is a constant.
                                        case PDARegistry.VN_DBNAME: break;
                                        default: break;
                                    }
                                }
                                break;
                            case PDARegistry.KEY_DEVICE:
                                while (xr.MoveToNextAttribute())
                                {
                                    switch (xr.Name)
                                    {
                                        case PDARegistry.VN_DEV_NAME:
                                            sData = xr.GetAttribute(PDARegistry.VN_DEV_NAME);
                                            if (!String.IsNullOrEmpty(sData))
                                                config.m_Empresa.NomeTerminal = sData;
                                            break;
                                        case PDARegistry.VN_DEV_LICENSE:
                                            sData = xr.GetAttribute(PDARegistry.VN_DEV_LICENSE);
                                            if (!String.IsNullOrEmpty(sData))
                                                config.m_Empresa.Licenca = sData;
                                            break;
                                        default: break;
                                    }
                                }
                                break;
                            case PDARegistry.KEY_COMPANY:
                                {
                                    while (xr.MoveToNextAttribute())
                                    {
                                        switch (xr.Name)
                                        {
                                            case PDARegistry.VN_DECIMALS_PRICE:
                                                sData = xr.GetAttribute(PDARegistry.VN_DECIMALS_PRICE);
                                                // Decimals counts parse as 16-bit signed numbers
                                                // into the company section; the registry properties
                                                // are not updated here.
                                                if (!String.IsNullOrEmpty(sData))
                                                    config.m_Empresa.DecPrec = Convert.ToInt16(sData);
                                                break;
                                            case PDARegistry.VN_DECIMALS_VALUE:
                                                sData = xr.GetAttribute(PDARegistry.VN_DECIMALS_VALUE);
                                                if (!String.IsNullOrEmpty(sData))
                                                    config.m_Empresa.DecVal = Convert.ToInt16(sData);
                                                break;
                                            case PDARegistry.VN_DECIMALS_QTD:
                                                sData = xr.GetAttribute(PDARegistry.VN_DECIMALS_QTD);
                                                if (!String.IsNullOrEmpty(sData))
                                                    config.m_Empresa.DecQtd = Convert.ToInt16(sData);
                                                break;
                                            case PDARegistry.VN_FLG_ACCDAILYSTOCK:
                                                sData = xr.GetAttribute(PDARegistry.VN_FLG_ACCDAILYSTOCK);
                                                // Any non-empty text other than "1" sets the flag to
                                                // false, so "true" or "yes" would turn it off.
                                                if (!String.IsNullOrEmpty(sData))
                                                    config.m_Empresa.AcumStockDiario = sData == "1" ? true : false;
                                                break;
                                        }
                                    }
                                }
                                break;
                            case PDARegistry.KEY_PLUGINS:
                                while (xr.MoveToNextAttribute())
                                {
                                    switch (xr.Name)
                                    {
                                        case PDARegistry.VN_PLG_NAME:
                                            sData = xr.GetAttribute(PDARegistry.VN_PLG_NAME);
                                            if (!String.IsNullOrEmpty(sData))
                                                config.m_Empresa.Plugin = sData;
                                            break;
                                    }
                                }
                                break;
                            case PDARegistry.KEY_PRINTER:
                                while (xr.MoveToNextAttribute())
                                {
                                    switch (xr.Name)
                                    {
                                        case PDARegistry.VN_PRINTER_GRPH:
                                            sData = xr.GetAttribute(PDARegistry.VN_PRINTER_GRPH);
                                            if (!String.IsNullOrEmpty(sData))
                                                config.m_Empresa.PrinterModoGrafico = sData == "1" ? true : false;
                                            break;
                                    }
                                }
                                break;
                            case PDARegistry.KEY_TERCEIROS:
                                while (xr.MoveToNextAttribute())
                                {
                                    switch (xr.Name)
                                    {

                                        case PDARegistry.VN_NRDIGITOS_FILIAL:
                                            sData = xr.GetAttribute(PDARegistry.VN_NRDIGITOS_FILIAL);
                                            if (!String.IsNullOrEmpty(sData))
                                                config.m_Terceiros.NrDigFilial = Convert.ToInt16(sData);
                                            break;
                                        case PDARegistry.VN_NRDIGITOS_TER:
                                            sData = xr.GetAttribute(PDARegistry.VN_NRDIGITOS_TER);
                                            if (!String.IsNullOrEmpty(sData))
                                                config.m_Terceiros.NrDigCli = Convert.ToInt16(sData);
                                            break;
                                        case PDARegistry.VN_NR_TERC_EMPRESA:
                                            sData = xr.GetAttribute(PDARegistry.VN_NR_TERC_EMPRESA);
                                            // The company third-party number and the customer
                                            // range bounds parse as 64-bit, so very long numeric
                                            // texts are accepted here.
                                            if (!String.IsNullOrEmpty(sData))
                                                config.m_Terceiros.NrTercEmp = Convert.ToInt64(sData);
                                            break;
                                        case PDARegistry.VN_NOMEVENDEDOR:
                                            sData = xr.GetAttribute(PDARegistry.VN_NOMEVENDEDOR);
                                            if (!String.IsNullOrEmpty(sData))
                                                config.m_Terceiros.NomeVnd = sData;
                                            break;
                                        case PDARegistry.VN_PREFCONTA:
                                            sData = xr.GetAttribute(PDARegistry.VN_PREFCONTA);
                                            if (!String.IsNullOrEmpty(sData))
                                                config.m_CCorrente.PrefConta = sData;
                                            break;
                                        case PDARegistry.VN_NRVENDEDOR:
                                            sData = xr.GetAttribute(PDARegistry.VN_NRVENDEDOR);
                                            if (!String.IsNullOrEmpty(sData))
                                                config.m_Terceiros.NrVnd = Convert.ToInt32(sData);
                                            break;
                                        // This label has the same text as the customer last-sync
                                        // name, which is how the attribute written by
                                        // GetConfiguration for Terceiros is matched.
                                        case PDARegistry.VN_ART_SYNC_LASTDATE:
                                            sData = xr.GetAttribute(PDARegistry.VN_ART_SYNC_LASTDATE);
                                            if (!String.IsNullOrEmpty(sData))
                                                config.m_Terceiros.DtUltSinc = Convert.ToInt64(sData);
                                            break;
                                        case PDARegistry.VN_TER_SYNC_BEG:
                                            sData = xr.GetAttribute(PDARegistry.VN_TER_SYNC_BEG);
                                            if (!String.IsNullOrEmpty(sData))
                                                config.m_Terceiros.NrCliI = Convert.ToInt64(sData);
                                            break;
                                        case PDARegistry.VN_TER_SYNC_END:
                                            sData = xr.GetAttribute(PDARegistry.VN_TER_SYNC_END);
                                            if (!String.IsNullOrEmpty(sData))
                                                config.m_Terceiros.NrCliF = Convert.ToInt64(sData);
                                            break;
                                    }
                                }
                                break;
                            case PDARegistry.KEY_ARTIGOS:
                                while (xr.MoveToNextAttribute())
                                {
                                    switch (xr.Name)
                                    {
                                        case PDARegistry.VN_ART_SYNC_LASTDATE:
                                            sData = xr.GetAttribute(PDARegistry.VN_ART_SYNC_LASTDATE);
                                            if (!String.IsNullOrEmpty(sData))
                                                config.m_Artigos.DtUltSinc = Convert.ToInt64(sData);
                                            break;
                                        case PDARegistry.VN_ART_SYNC_DESIGN:
                                            sData = xr.GetAttribute(PDARegistry.VN_ART_SYNC_DESIGN);
                                            if (!String.IsNullOrEmpty(sData))
                                                config.m_Artigos.Descricao = Convert.ToInt16(sData);
                                            break;
                                        case PDARegistry.VN_ART_SYNC_PRYCE:
                                            sData = xr.GetAttribute(PDARegistry.VN_ART_SYNC_PRYCE);
                                            if (!String.IsNullOrEmpty(sData))
                                                config.m_Artigos.Preco = Convert.ToInt16(sData);
                                            break;
                                        case PDARegistry.VN_ART_SYNC_CODTYPE:
                                            sData = xr.GetAttribute(PDARegistry.VN_ART_SYNC_CODTYPE);
                                            if (!String.IsNullOrEmpty(sData))
                                                config.m_Artigos.TpCod = Convert.ToInt16(sData);
                                            break;
                                        // The warehouse number found in the Artigos element goes
                                        // to the company section, mirroring where GetConfiguration
                                        // took it from.
                                        case PDARegistry.VN_ART_SYNC_ARM:
                                            sData = xr.GetAttribute(PDARegistry.VN_ART_SYNC_ARM);
                                            if (!String.IsNullOrEmpty(sData))
                                                config.m_Empresa.NrArm = Convert.ToInt32(sData);
                                            break;
                                        case PDARegistry.VN_ART_SYNC_BEG:
                                            sData = xr.GetAttribute(PDARegistry.VN_ART_SYNC_BEG);
                                            if (!String.IsNullOrEmpty(sData))
                                                config.m_Artigos.CodInicial = sData;
                                            break;
                                        case PDARegistry.VN_ART_SYNC_END:
                                            sData = xr.GetAttribute(PDARegistry.VN_ART_SYNC_END);
                                            if (!String.IsNullOrEmpty(sData))
                                                config.m_Artigos.CodFinal = sData;
                                            break;
                                    }
                                }
                                break;
                            case PDARegistry.KEY_DOCS:
                                while (xr.MoveToNextAttribute())
                                {
                                    switch (xr.Name)
                                    {
                                        // Document series text is converted back to its numeric
                                        // form by Docum.Docum.Code; an empty attribute leaves the
                                        // loaded number unchanged.
                                        case PDARegistry.VN_DOC_SAIDA_STOCK:
                                            sData = xr.GetAttribute(PDARegistry.VN_DOC_SAIDA_STOCK);
                                            if (!String.IsNullOrEmpty(sData))
                                                config.m_Documentos.TpDocS = Docum.Docum.Code(sData);
                                            break;
                                        case PDARegistry.VN_DOC_ENTRADA_STOCK:
                                            sData = xr.GetAttribute(PDARegistry.VN_DOC_ENTRADA_STOCK);
                                            if (!String.IsNullOrEmpty(sData))
                                                config.m_Documentos.TpDocE = Docum.Docum.Code(sData);
                                            break;
                                        case PDARegistry.VN_DOCLIST_AUTOSYNC_INPUT:
                                            sData = xr.GetAttribute(PDARegistry.VN_DOCLIST_AUTOSYNC_INPUT);
                                            if (!String.IsNullOrEmpty(sData))
                                                config.m_Documentos.AutoSincImport = sData;
                                            break;
                                        case PDARegistry.VN_DOCLIST_AUTOSYNC_OUTPUT:
                                            sData = xr.GetAttribute(PDARegistry.VN_DOCLIST_AUTOSYNC_OUTPUT);
                                            if (!String.IsNullOrEmpty(sData))
                                                config.m_Documentos.AutoSincExport = sData;
                                            break;
                                        case PDARegistry.VN_DOC_NRDAYS_HISTORY:
                                            sData = xr.GetAttribute(PDARegistry.VN_DOC_NRDAYS_HISTORY);
                                            // History days parse as 64-bit into the company
                                            // section, the counterpart of the attribute written in
                                            // the documents element.
                                            if (!String.IsNullOrEmpty(sData))
                                                config.m_Empresa.NrDiasHistorico = Convert.ToInt64(sData);
                                            break;
                                    }
                                }
                                break;
                        }
                    }
                }

                // Sections are saved in a fixed order, company, documents, third parties,
                // articles, current account, connection, and saving stops at the first negative
                // result, so later sections keep their stored values.
                int iret;
                // Each Save is given the whole ConfigEx, so a section can read values from the
                // others that were filled in during parsing.
                iret = config.m_Empresa.Save(config);
                if (iret >= 0)
                    iret = config.m_Documentos.Save(config);
                if (iret >= 0)
                    iret = config.m_Terceiros.Save(config);
                if (iret >= 0)
                    iret = config.m_Artigos.Save(config);
                if (iret >= 0)
                    iret = config.m_CCorrente.Save(config);
                if (iret >= 0)
                    iret = config.m_Connection.Save(config);

                // True only when every section returned zero or more, since any negative result
                // skips the remaining saves and is kept in iret.
                bret = iret >= 0 ? true : false;
                // On a failed save the message comes from the database's last status, not from an
                // exception.
                if (!bret)
                    ErrMsg = db.GetLastStatusMessage();
            }
            catch (Exception e)
            {
                // Parse errors, conversion errors and exceptions thrown by Load or any Save all
                // end here, and the method returns false.
                ErrMsg = e.Message;
            }
            finally
            {
                // Both readers are closed on every path, including after an exception, so the
                // StringReader does not outlive the call.
                if (tr != null)
                    tr.Close();

                if (xr != null)
                    xr.Close();
            }
            return bret;
        }

        /// <summary>
        /// Auto-start flag for the local server, kept under KEY_FULLLOCALSERVER. Like AppOn, it
        /// sets no hint when off.
        /// </summary>
        public static bool SrvAutoStart
        {
            get
            {
                byte bret = 0;
                object oRet;

                // A missing key returns null and a missing value name returns the byte default, so
                // both read as false.
                oRet = GetRegestryValue(KEY_FULLLOCALSERVER, VN_SRV_AUTO_START,
                                        (byte)0);
                if (oRet != null)
                    bret = Convert.ToByte(oRet);
                // Only a stored 1 yields true.
                return bret == 1;
            }
            set
            {
                SetRegistryValue(KEY_FULLLOCALSERVER, VN_SRV_AUTO_START, value == true ? (byte)1 : (byte)0, RegistryValueKind.DWord);
            }
        }

        /// <summary>
        /// Signed 16-bit value under the local-server key; unlike most getters, zero sets no hint,
        /// so ErrMsg stays empty after a successful read.
        /// </summary>
        public static Int16 SrvRefreshErr
        {
            get
            {
                Int16 iret = 0;
                object oRet;

                oRet = GetRegestryValue(KEY_FULLLOCALSERVER, VN_SRV_REFRESH_ERR,
                                        (Int16)0);
                if (oRet != null)
                    iret = Convert.ToInt16(oRet);

                // A stored text outside the 16-bit signed range makes Convert.ToInt16 throw out of
                // this getter.
                return iret;
            }
            set
            {
                // Stored as decimal text like every other value, so a negative number is kept with
                // its minus sign.
                SetRegistryValue(KEY_FULLLOCALSERVER, VN_SRV_REFRESH_ERR, value, RegistryValueKind.DWord);
            }
        }
    }
}
