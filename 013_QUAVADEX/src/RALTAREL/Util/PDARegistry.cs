/*
 * Keeps the device application's settings as values under HKEY_CURRENT_USER in the Windows
 * registry and exposes each one as a static property. Each getter reads through GetRegestryValue
 * and each setter writes through SetRegistryValue. Both helpers clear the shared ErrMsg and catch
 * every exception they raise, and most getters then leave a prompt text in ErrMsg when a required
 * value is missing, zero or empty. InitRegistryConfig creates missing values on first run, and the
 * Decimals* getters refresh the static counts behind the number format strings. GetConfiguration
 * and SetConfiguration move a subset of the settings to and from an XML document, which
 * ImportConfiguration and ExportConfiguration read from and write to a file.
 */
using System;
using System.IO;
using System.Text;
using System.Security;
using Microsoft.Win32;
using System.Xml;

namespace RALTAREL.Util
{
    /// <summary>
    /// Every member is static except the import/export group, so ImportConfiguration,
    /// ExportConfiguration, GetConfiguration and SetConfiguration need an instance even though they
    /// only read and write static state and the registry.
    /// </summary>
    public class PDARegistry
    {
        /// <summary>
        /// These decimal counts feed GetStringFmtDecimais. They start at 3, 2 and 3 and are
        /// overwritten each time DecimalsQtd, DecimalsValue or DecimalsPrice is read. Format
        /// strings therefore follow the last value read from the registry, not the last value
        /// written.
        /// </summary>
        public static int NrDecQtd = 3;
        public static int NrDecValor = 2;
        public static int NrDecPreco = 3;

        #region Registry Keys and VARNames
        //Sub Keys
        private const string KEY_SYNC = "Sync";
        /// <summary>
        /// Used only as an XML element name. SetConfiguration maps an element with this name onto
        /// the properties stored under Config\Sync\Documentos.
        /// </summary>
        private const string KEY_DOCS = "Documentos";
        private const string KEY_HKLM = @"HKEY_LOCAL_MACHINE";
        private const string KEY_HKCU = @"HKEY_CURRENT_USER";

        //Base Keys
        private const string KEY_SOFTWARE = @"Software";
        private const string KEY_TI = @"TI - Tecnologia Informatica";
        private const string KEY_APP = @"Picking";
        private const string KEY_CONFIG = @"Config";
        private const string KEY_LICENSE = @"License";
        /// <summary>
        /// DevName and DevLicense are stored under this key, which is a sibling of the application
        /// key rather than a subkey of KEY_FULLCONFIG.
        /// </summary>
        private const string KEY_FULLLICENSE = @"HKEY_CURRENT_USER\Software\TI - Tecnologia Informatica\License";
        private const string KEY_FULLPICKING = @"HKEY_CURRENT_USER\Software\TI - Tecnologia Informatica\Picking";
        /// <summary>
        /// Most properties build their path by appending a literal subkey such as \Sync\Artigos or
        /// \Connection to this base. The short KEY_ constants hold matching names, but here they
        /// only serve as XML element names in GetConfiguration and SetConfiguration.
        /// </summary>
        private const string KEY_FULLCONFIG = @"HKEY_CURRENT_USER\Software\TI - Tecnologia Informatica\Picking\Config";

        /// <summary>
        /// This flag sits directly under Config and is read and written by AppOn.
        /// </summary>
        private const string VN_APPONOFF = "VN_APPONOFF";

        //Device
        private const string KEY_DEVICE = "Device";
        /// <summary>
        /// Each VN_ constant serves twice: as the registry value name and as the attribute name in
        /// the exported XML. Renaming one changes where the setting is stored and stops earlier
        /// exported files from restoring it.
        /// </summary>
        private const string VN_DEV_NAME = "VN_DEV_NAME";
        private const string VN_DEV_LICENSE = "VN_DEV_LICENSE";

        //Database
        private const string KEY_DATABASE = "Database";
        private const string VN_DBPATH = "VN_DBPATH";
        /// <summary>
        /// DBPathFull appends this file name to DBPath, and GetConfiguration exports it as the
        /// VN_DBNAME attribute.
        /// </summary>
        public const string DB_NAME = "BelsaViaPickingDb.SDF";
        /// <summary>
        /// Written on export only; SetConfiguration has no case for it, so importing never changes
        /// the database file name.
        /// </summary>
        private const string VN_DBNAME = "VN_DBNAME";

        //Connection
        private const string KEY_CONNECTION = "Connection";
        private const string VN_IP = "VN_IP";
        private const string VN_USRNAME = "VN_USRNAME";
        private const string VN_USR_PWD = "VN_USR_PWD";
        private const string VN_PORT = "VN_PORT";
        /// <summary>
        /// TimeOut is kept under Connection but is not part of the exported XML, so import and
        /// export leave it as it is.
        /// </summary>
        private const string VN_TIME_OUT = "VN_TIME_OUT";
        /// <summary>
        /// The local server port shares the Connection subkey with the remote server settings.
        /// </summary>
        private const string VN_LOCALSERVERPORT = "VN_LOCALSERVERPORT";

        //Sub syncronizar artigos
        private const string KEY_SYNCART = "Sync\\Artigos";

        //Data sync
        private const string VN_ART_SYNC_LASTDATE = "VN_ART_SYNC_LASTDATE";

        //Armazém para sync
        private const string VN_ART_SYNC_ARM = "VN_ART_SYNC_ARM";

        //Tipo de código para sync
        private const string VN_ART_SYNC_CODTYPE = "VN_ART_SYNC_CODTYPE";

        /// <summary>
        /// ArtSyncCodePrincipal compares against the literal 0, which equals this value.
        /// </summary>
        public const ushort ART_CODPRINCIPAL = 0;

        //Tipo de Preço para sync
        private const string VN_ART_SYNC_PRYCE = "VN_ART_SYNC_PRYCE";

        //Descrição para sync
        private const string VN_ART_SYNC_DESIGN = "VN_ART_SYNC_DESIGN";

        //Inicio de gama de artigo para sync
        private const string VN_ART_SYNC_BEG = "VN_ART_SYNC_BEG";

        //Fim de gama de artigo para sync
        private const string VN_ART_SYNC_END = "VN_ART_SYNC_END";

        //Sub syncronizar clientes
        private const string KEY_SYNCTER = "Sync\\Terceiros";

        //Data sync clientes
        private const string VN_TER_SYNC_LASTDATE = "VN_TER_SYNC_LASTDATE";

        //Inicio de gama de cliente para sync
        private const string VN_TER_SYNC_BEG = "VN_TER_SYNC_BEG";

        //Fim de gama de cliente para sync
        private const string VN_TER_SYNC_END = "VN_TER_SYNC_END";

        //Documentos
        private const string KEY_SYNCDOCS = "Sync\\Documentos";

        //Tipo documento de entrada de stock
        private const string VN_DOC_ENTRADA_STOCK = "VN_DOC_ENTRADA_STOCK";

        //Tipo documento de saida de stock
        private const string VN_DOC_SAIDA_STOCK = "VN_DOC_SAIDA_STOCK";

        //Lista de docuemntos Auto-sync Input
        private const string VN_DOCLIST_AUTOSYNC_INPUT = "VN_DOCLIST_AUTOSYNC_INPUT";

        //Lista de documentos Auto-sync Output
        private const string VN_DOCLIST_AUTOSYNC_OUTPUT = "VN_DOCLIST_AUTOSYNC_OUTPUT";

        //Nº de dias para trás para filtrar os documentos enviados
        private const string VN_DOCHISTORY_NRDAYS = "VN_DOCHISTORY_NRDAYS";

        //Radio button para pesquisar docs por nrdias
        private const string VN_DOCHISTORY_RADIO_BY_NRDAYS = "VN_DOCHISTORY_RADIO_BY_NRDAYS";

        //Radio button para pesquisar docs por nr
        private const string VN_DOCHISTORY_RADIO_BY_NRDOCS = "VN_DOCHISTORY_RADIO_BY_NRDOCS";

        //Checkbox para mostrar histórico de documentos por cliente, se true filtra por cliente
        private const string VN_DOCHISTORY_CHECKBOX_BY_CLIENT = "VN_DOCHISTORY_CHECKBOX_BY_CLIENT";

        //Flag para ordenar os artigos dos documentos de forma descendente, se false ord. crescente
        private const string VN_SORTDOCLAN_CHECKBOX_DESC = "VN_SORTDOCLAN_CHECKBOX_DESC";

        //flag para ordenar por Codigo de Artigo
        private const string VN_SORTDOCLAN_RADIO_BY_CODART = "VN_SORTDOCLAN_RADIO_BY_CODART";

        //flag para ordenar por Quantidade
        private const string VN_SORTDOCLAN_RADIO_BY_QTD = "VN_SORTDOCLAN_RADIO_BY_QTD";

        //flag para ordenar por Desing. Artigo
        private const string VN_SORTDOCLAN_RADIO_BY_DESINGART = "VN_SORTDOCLAN_RADIO_BY_DESINGART";

        //Terceiros
        private const string KEY_TERCEIROS = "Terceiros";
       
        //Nr vendedor da conta corrente
        private const string VN_NRVENDEDOR = "VN_NRVENDEDOR";

        //Nome vendedor da conta corrente
        private const string VN_NOMEVENDEDOR = "VN_NOMEVENDEDOR";

        //Nr terceiro da empresa
        private const string VN_NR_TERC_EMPRESA = "VN_NR_TERC_EMPRESA";

        //Nr de dígitos do cliente
        private const string VN_NRDIGITOS_CLI = "VN_NRDIGITOS_CLI";

        //Nr de dígitos do fornecedor
        private const string VN_NRDIGITOS_FOR = "VN_NRDIGITOS_FOR";

        //Nr de dígitos da filial do terceiro
        private const string VN_NRDIGITOS_FILIAL = "VN_NRDIGITOS_FILIAL";

        //Artigos
        private const string KEY_ARTIGOS = "Artigos";

        //Conta Corrente
        private const string KEY_CCORRENTE = "C.Corrente";

        //Prefixo de conta para importar conta corrente de terceiro
        private const string VN_PREFCONTA = "VN_PREFCONTA";

        //Impressora
        private const string KEY_PRINTER = "Printer";
        /// <summary>
        /// Stored as a DWord but read back into a ushort by PrnPort.
        /// </summary>
        private const string VN_PRINTER_PORT = "VN_PRINTER_PORT";
        /// <summary>
        /// Graphic-mode printing flag, stored as 0 or 1 and exported as "0" or "1".
        /// </summary>
        private const string VN_PRINTER_GRPH = "VN_PRINTER_GRPH";

        //Plugins
        private const string KEY_PLUGINS = "Plugins";

        //Nome Plugin
        private const string VN_PLG_NAME = "VN_PLG_NAME";

        //Empresa
        private const string KEY_COMPANY = "Company";

        //Flag para controlo de stock dos artigos na base de dados no PDA para importar de forma acumulativa 
        private const string VN_FLG_ACCDAILYSTOCK = "VN_FLG_ACCDAILYSTOCK";

        //Nr decimais quantidade
        private const string VN_DECIMALS_QTD = "VN_DECIMALS_QTD";

        //Nr decimais valor
        private const string VN_DECIMALS_VALUE = "VN_DECIMALS_VALUE";

        //Nr decimais preço
        private const string VN_DECIMALS_PRICE = "VN_DECIMALS_PRICE";

        //Preços de venda com IVA
        private const string KEY_PV_IVA = "PriceWithIVA";

        //PV0 COM IVA
        private const string VN_PV0_WITH_IVA = "VN_PV0_WITH_IVA";

        //PV1 COM IVA
        private const string VN_PV1_WITH_IVA = "VN_PV1_WITH_IVA";

        //PV2 COM IVA
        private const string VN_PV2_WITH_IVA = "VN_PV2_WITH_IVA";

        //PV3 COM IVA
        private const string VN_PV3_WITH_IVA = "VN_PV3_WITH_IVA";

        //PV4 COM IVA
        private const string VN_PV4_WITH_IVA = "VN_PV4_WITH_IVA";

        //PV5 COM IVA
        private const string VN_PV5_WITH_IVA = "VN_PV5_WITH_IVA";

        //PV6 COM IVA
        private const string VN_PV6_WITH_IVA = "VN_PV6_WITH_IVA";

        //PV7 COM IVA
        private const string VN_PV7_WITH_IVA = "VN_PV7_WITH_IVA";

        //PV8 COM IVA
        private const string VN_PV8_WITH_IVA = "VN_PV8_WITH_IVA";

        //PV9 COM IVA
        private const string VN_PV9_WITH_IVA = "VN_PV9_WITH_IVA";
       

        //LocalServer
        private const string KEY_FULLLOCALSERVER = @"HKEY_CURRENT_USER\Software\TI - Tecnologia Informatica\LocalServer";

        //Flag para controlo do local Server nomalização de stocks das séries no servidor
        private const string VN_SRV_REFRESH_ERR = "VN_SRV_REFRESH_ERR";

        //Flag para começar serviço automáticamente
        private const string VN_SRV_AUTO_START = "VN_SRV_AUTO_START";
        /// <summary>
        /// Builds a .NET custom numeric format: grouped integer digits, at least one integer digit,
        /// and a fixed count of zero placeholders after the point, taken from the static counts.
        /// Qtd has no case of its own and keeps the initial quantity string; Price and Value
        /// replace it. Example: with NrDecPreco = 3, Price gives "#,0.000", so 1234.5 prints as
        /// 1,234.500 in a culture that groups with commas, and 0.5 prints as 0.500. A count of 0
        /// leaves no placeholders after the point. The counts are public and are passed to new
        /// string, which throws for a negative count.
        /// </summary>
        private static string GetStringFmtDecimais(Enrdecimais nd)
        {
            // The string starts from the quantity count, so Qtd and any enum value not listed
            // below get the quantity format.
            var s0 = new string('0', NrDecQtd);
            switch (nd)
            {
                case Enrdecimais.Price:
                    s0 = new string('0', NrDecPreco); ;
                    break;
                case Enrdecimais.Value: 
                    s0 = new string('0', NrDecValor);
                    break;
            }
            return string.Format("#,0.{0}", s0);
        }

        /// <summary>
        /// Uses NrDecQtd as it is at call time. Read DecimalsQtd first if the count stored in the
        /// registry has to apply.
        /// </summary>
        public static string GetStrinfFmtQtd()
        {
            return GetStringFmtDecimais(Enrdecimais.Qtd);
        }

        /// <summary>
        /// Value format, built from NrDecValor, which DecimalsValue refreshes.
        /// </summary>
        public static string GetStrinfFmtValor()
        {
            return GetStringFmtDecimais(Enrdecimais.Value);
        }

        /// <summary>
        /// Price format, built from NrDecPreco, which DecimalsPrice refreshes.
        /// </summary>
        public static string GetStrinfFmtPreco()
        {
            return GetStringFmtDecimais(Enrdecimais.Price);
        }

        /// <summary>
        /// Only the identity of each member matters to GetStringFmtDecimais; the numeric values are
        /// not used in arithmetic here.
        /// </summary>
        public enum Enrdecimais
        {
            Qtd = 0,
            Value = 1,
            Price = 2
        };

        /// <summary>Aplicação que se regista no servidor (XmlDeviceRegister).</summary>
        public enum AppAttrib : ushort
        {
            PDA_INFO = CyroTix.MobileAppId.kMobAppAId_WCEPicking
        };

        /// <summary>Bits do pedido de registo do dispositivo (AppIDFlagDetail).</summary>
        public enum AppInfoFlagDetail : ushort
        {
            NUM_CONECTION = 0,
            STATUSPDA = 1,
            CONFIG = 2
        };

        #endregion

        /// <summary>
        /// Status text shared by every caller. It is cleared at the start of each registry read or
        /// write and then may be filled by the helper's exception message or by a getter's prompt.
        /// It therefore describes only the most recent property access, and a later access
        /// overwrites it.
        /// </summary>
        public static string ErrMsg { get; private set; }

        //Registry rotines
        private static bool SetRegistryValue(string keyname, string valuename, object value, RegistryValueKind valuekind)
        {
            // Cleared first so that an earlier failure does not leave its message behind after a
            // successful write.
            ErrMsg = string.Empty;
            bool res = false;
            try
            {
                // Registry.SetValue takes the full path beginning with the hive name and creates
                // any missing subkeys, so no open or create step is needed. The kind fixes the
                // stored type: DWord for flags and small numbers, QWord for the ulong settings,
                // String for text.
                Registry.SetValue(keyname, valuename, value, valuekind);
                res = true;
            }
            catch (ArgumentNullException ex) { ErrMsg = ex.Message; }
            catch (ArgumentException ex) { ErrMsg = ex.Message; }
            catch (UnauthorizedAccessException ex) { ErrMsg = ex.Message; }
            catch (SecurityException ex) { ErrMsg = ex.Message; }
            catch (Exception ex) { ErrMsg = ex.Message; }
            // False means ErrMsg holds the exception text. No property setter uses this result, so
            // a failed write is visible only through ErrMsg.
            return res;
        }

        /// <summary>
        /// Returns what Registry.GetValue yields: null when the key path does not exist,
        /// defaultvalue when the key exists but the value does not, and otherwise the stored
        /// object, which is an int for a DWord, a long for a QWord and a string for a String. An
        /// exception also returns defaultvalue, with its message in ErrMsg. Because null and the
        /// default are different outcomes, every numeric getter tests for null before converting.
        /// </summary>
        private static object GetRegestryValue(string keyname, string valuename, object defaultvalue)
        {
            ErrMsg = string.Empty;
            try
            {
                var v = Registry.GetValue(keyname, valuename, defaultvalue);
                return v;
            }
            catch (ArgumentException ex) { ErrMsg = ex.Message; }
            catch (SecurityException ex) { ErrMsg = ex.Message; }
            catch (IOException ex) { ErrMsg = ex.Message; }
            catch (Exception ex) { ErrMsg = ex.Message; }
            return defaultvalue;
        }

        /// <summary>
        /// Only a stored 1 reads as on. A missing key, a missing value, 0 or any other number such
        /// as 2 reads as off. No prompt is set in ErrMsg.
        /// </summary>
        public static bool AppOn
        {
            get
            {
                byte value = 0;
                var res = GetRegestryValue(KEY_FULLCONFIG, VN_APPONOFF, (byte)0);
                if (res != null)
                {
                    // Convert.ToByte runs outside the helper's try block, so a stored number
                    // outside 0 to 255 throws OverflowException to the caller. The same holds for
                    // every byte, ushort and short conversion below.
                    value = Convert.ToByte(res);
                }
                return (value == 1);
            }
            set
            {
                SetRegistryValue(KEY_FULLCONFIG, VN_APPONOFF, value ? (byte)1 : (byte)0, RegistryValueKind.DWord);
            }
        }

        //Propriedades Sync
        public static ulong ArtSyncLastDate
        {
            get
            {
                ulong v = 0;
                // Kept as a QWord under Config\Sync\Artigos. A missing key or value reads as 0 and
                // leaves a prompt in ErrMsg; InitRegistryConfig replaces 0 with 20000101.
                var res = GetRegestryValue(KEY_FULLCONFIG + @"\Sync\Artigos", VN_ART_SYNC_LASTDATE, (ulong)0);
                if (res != null)
                {
                    v = Convert.ToUInt64(res);
                }
                // For an unsigned type v <= 0 is the same as v == 0. The getter still returns 0,
                // so callers get both the value and the message.
                if (v <= 0)
                {
                    ErrMsg = "Configurar a data da última sincronização de artigos.";
                }
                return v;
            }
            set
            {
                SetRegistryValue(KEY_FULLCONFIG + @"\Sync\Artigos", VN_ART_SYNC_LASTDATE, value, RegistryValueKind.QWord);
            }
        }

        /// <summary>
        /// The warehouse number is stored as a DWord. When it reads 0, whether stored or missing,
        /// the getter returns 0 and leaves the selection prompt in ErrMsg.
        /// </summary>
        public static uint ArtSyncArmazem
        {
            get
            {
                uint v = 0;
                var res = GetRegestryValue(KEY_FULLCONFIG + @"\Sync\Artigos", VN_ART_SYNC_ARM, (uint)0);
                if (res != null)
                {
                    v = Convert.ToUInt32(res);
                }
                if (v <= 0)
                {
                    ErrMsg = "Selecionar o armazém.";
                }
                return v;
            }
            set
            {
                SetRegistryValue(KEY_FULLCONFIG + @"\Sync\Artigos", VN_ART_SYNC_ARM, value, RegistryValueKind.DWord);
            }
        }

        /// <summary>
        /// A stored 0 is a valid choice here (see ART_CODPRINCIPAL), yet it still sets the prompt
        /// in ErrMsg. ErrMsg alone therefore cannot tell an unset code type from one set to 0.
        /// </summary>
        public static ushort ArtSyncCode
        {
            get
            {
                ushort v = 0;
                var res = GetRegestryValue(KEY_FULLCONFIG + @"\Sync\Artigos", VN_ART_SYNC_CODTYPE, (ushort)0);
                if (res != null)
                {
                    v = Convert.ToUInt16(res);
                }
                if (v <= 0)
                {
                    ErrMsg = "Selecionar o tipo de código.";
                }
                return v;
            }
            set
            {
                SetRegistryValue(KEY_FULLCONFIG + @"\Sync\Artigos", VN_ART_SYNC_CODTYPE, value, RegistryValueKind.DWord);
            }
        }

        /// <summary>
        /// True when the code type reads 0, which also covers a missing value. Reading ArtSyncCode
        /// also refreshes ErrMsg.
        /// </summary>
        public static bool ArtSyncCodePrincipal()
        {
            return ArtSyncCode == 0;
        }

        /// <summary>
        /// Description choice, stored as a DWord and narrowed to ushort. As with ArtSyncCode, 0
        /// both counts as a value and triggers the prompt.
        /// </summary>
        public static ushort ArtSyncDescription
        {
            get
            {
                ushort v = 0;
                var res = GetRegestryValue(KEY_FULLCONFIG + @"\Sync\Artigos", VN_ART_SYNC_DESIGN, (ushort)0);
                if (res != null)
                {
                    v = Convert.ToUInt16(res);
                }
                if (v <= 0)
                {
                    ErrMsg = "Selecionar a descrição.";
                }
                return v;
            }
            set
            {
                SetRegistryValue(KEY_FULLCONFIG + @"\Sync\Artigos", VN_ART_SYNC_DESIGN, value, RegistryValueKind.DWord);
            }
        }

        /// <summary>
        /// Price type, stored as a DWord and narrowed to ushort. It is written to and read from the
        /// XML under the Artigos element.
        /// </summary>
        public static ushort ArtSyncPrice
        {
            get
            {
                ushort v = 0;
                var res = GetRegestryValue(KEY_FULLCONFIG + @"\Sync\Artigos", VN_ART_SYNC_PRYCE, (ushort)0);
                if (res != null)
                {
                    v = Convert.ToUInt16(res);
                }
                if (v <= 0)
                {
                    ErrMsg = "Selecionar o tipo de preço.";
                }
                return v;
            }
            set
            {
                SetRegistryValue(KEY_FULLCONFIG + @"\Sync\Artigos", VN_ART_SYNC_PRYCE, value, RegistryValueKind.DWord);
            }
        }

        /// <summary>
        /// The cast assumes a String value. A missing value keeps the null default, and null or
        /// empty both set the prompt. A value of another kind, such as a DWord written by other
        /// means, makes the cast throw InvalidCastException outside the helper's try block.
        /// </summary>
        public static string ArtSyncBeg
        {
            get
            {
                var value = (string)GetRegestryValue(KEY_FULLCONFIG + @"\Sync\Artigos", VN_ART_SYNC_BEG, null);
                if (string.IsNullOrEmpty(value))
                {
                    ErrMsg = "Inserir o código inicial para o artigo";
                }
                return value;
            }
            set
            {
                SetRegistryValue(KEY_FULLCONFIG + @"\Sync\Artigos", VN_ART_SYNC_BEG, value, RegistryValueKind.String);
            }
        }

        /// <summary>
        /// Upper bound of the article code range, paired with ArtSyncBeg. Both are free text;
        /// nothing here checks that the start sorts before the end.
        /// </summary>
        public static string ArtSyncEnd
        {
            get
            {
                var value = (string)GetRegestryValue(KEY_FULLCONFIG + @"\Sync\Artigos", VN_ART_SYNC_END, null);
                if (string.IsNullOrEmpty(value))
                {
                    ErrMsg = "Inserir o código final para o artigo";
                }
                return value;
            }
            set
            {
                SetRegistryValue(KEY_FULLCONFIG + @"\Sync\Artigos", VN_ART_SYNC_END, value, RegistryValueKind.String);
            }
        }

        //Data last Clientes sync
        public static ulong TercSyncLastDate
        {
            get
            {
                ulong v = 0;
                // Same storage and prompt behaviour as ArtSyncLastDate, but under
                // Config\Sync\Terceiros. InitRegistryConfig also seeds it with 20000101.
                var res = GetRegestryValue(KEY_FULLCONFIG + @"\Sync\Terceiros", VN_TER_SYNC_LASTDATE, (ulong)0);
                if (res != null)
                {
                    v = Convert.ToUInt64(res);
                }
                if (v <= 0)
                {
                    ErrMsg = "Configurar a data da última sincronização de clientes.";
                }
                return v;
            }
            set
            {
                SetRegistryValue(KEY_FULLCONFIG + @"\Sync\Terceiros", VN_TER_SYNC_LASTDATE, value, RegistryValueKind.QWord);
            }
        }

        /// <summary>
        /// The client range bounds are numeric QWords, while the article range bounds are strings,
        /// so the two pairs are not interchangeable.
        /// </summary>
        public static ulong TerSyncBeg
        {
            get
            {
                ulong v = 0;
                var res = GetRegestryValue(KEY_FULLCONFIG + @"\Sync\Terceiros", VN_TER_SYNC_BEG, (ulong)0);
                if (res != null)
                {
                    v = Convert.ToUInt64(res);
                }
                if (v <= 0)
                {
                    ErrMsg = "Configurar o cliente inicial.";
                }
                return v;
            }
            set
            {
                SetRegistryValue(KEY_FULLCONFIG + @"\Sync\Terceiros", VN_TER_SYNC_BEG, value, RegistryValueKind.QWord);
            }
        }

        /// <summary>
        /// Upper client bound; as with the lower bound, 0 means unset and triggers the prompt.
        /// </summary>
        public static ulong TerSyncEnd
        {
            get
            {
                ulong v = 0;
                var res = GetRegestryValue(KEY_FULLCONFIG + @"\Sync\Terceiros", VN_TER_SYNC_END, (ulong)0);
                if (res != null)
                {
                    v = Convert.ToUInt64(res);
                }
                if (v <= 0)
                {
                    ErrMsg = "Configurar o cliente final.";
                }
                return v;
            }
            set
            {
                SetRegistryValue(KEY_FULLCONFIG + @"\Sync\Terceiros", VN_TER_SYNC_END, value, RegistryValueKind.QWord);
            }
        }

        //Propriedades Connection
        public static string UsrName
        {
            // Login name for the server connection, stored as a String value under
            // Config\Connection.
            get
            {
                var value = (string)GetRegestryValue(KEY_FULLCONFIG + @"\Connection", VN_USRNAME, null);
                if (string.IsNullOrEmpty(value))
                {
                    ErrMsg = "Inserir o nome do utilizador";
                }
                return value;
            }
            set
            {
                SetRegistryValue(KEY_FULLCONFIG + @"\Connection", VN_USRNAME, value, RegistryValueKind.String);
            }
        }

        /// <summary>
        /// Stored as an ordinary String value and included as an attribute in the XML produced by
        /// GetConfiguration.
        /// </summary>
        public static string UsrPwd
        {
            get
            {
                var value = (string)GetRegestryValue(KEY_FULLCONFIG + @"\Connection", VN_USR_PWD, null);
                if (string.IsNullOrEmpty(value))
                {
                    ErrMsg = "Inserir a palavra passe";
                }
                return value;
            }
            set
            {
                SetRegistryValue(KEY_FULLCONFIG + @"\Connection", VN_USR_PWD, value, RegistryValueKind.String);
            }
        }

        /// <summary>
        /// Server address as free text. No format check is made on read or write.
        /// </summary>
        public static string ServerAddr
        {
            get
            {
                var value = (string)GetRegestryValue(KEY_FULLCONFIG + @"\Connection", VN_IP, null);
                if (string.IsNullOrEmpty(value))
                {
                    ErrMsg = "Inserir o enderêço do servidor";
                }
                return value;
            }
            set
            {
                SetRegistryValue(KEY_FULLCONFIG + @"\Connection", VN_IP, value, RegistryValueKind.String);
            }
        }

        /// <summary>
        /// Stored as a DWord without a range check, so any uint is written as given, including
        /// numbers above 65535.
        /// </summary>
        public static uint ServerPort
        {
            get
            {
                uint v = 0;
                var res = GetRegestryValue(KEY_FULLCONFIG + @"\Connection", VN_PORT, (uint)0);
                if (res != null)
                {
                    v = Convert.ToUInt32(res);
                }
                if (v <= 0)
                {
                    ErrMsg = "Inserir a porta para conectar ao  servidor";
                }
                return v;
            }
            set
            {
                SetRegistryValue(KEY_FULLCONFIG + @"\Connection", VN_PORT, value, RegistryValueKind.DWord);
            }
        }

        public static uint TimeOut
        {
            get
            {
                // The local fallback and the registry default are both 10000. A missing key or
                // value therefore reads as 10000, and the prompt appears only when 0 was stored.
                uint v = 10000;
                var res = GetRegestryValue(KEY_FULLCONFIG + @"\Connection", VN_TIME_OUT, (uint)10000);
                if (res != null)
                {
                    v = Convert.ToUInt32(res);
                }
                if (v <= 0)
                {
                    ErrMsg = "Inserir o time out para a conexão";
                }
                return v;
            }
            set
            {
                // Values below 10000 are raised to 10000 before writing: setting 3000 stores
                // 10000, setting 15000 stores 15000. The getter does not apply this floor, so a
                // smaller value stored by other means is returned as stored.
                if (value < 10000) value = 10000;
                SetRegistryValue(KEY_FULLCONFIG + @"\Connection", VN_TIME_OUT, value, RegistryValueKind.DWord);
            }
        }

        public static uint LocalServerPort
        {
            get
            {
                uint v = 0;
                // Read from the same Connection subkey as the remote server settings; 0 sets the
                // local-port prompt.
                var res = GetRegestryValue(KEY_FULLCONFIG + @"\Connection", VN_LOCALSERVERPORT, (uint)0);
                if (res != null)
                {
                    v = Convert.ToUInt32(res);
                }
                if (v <= 0)
                {
                    ErrMsg = "Inserir a porta do servidor local";
                }
                return v;
            }
            set
            {
                SetRegistryValue(KEY_FULLCONFIG + @"\Connection", VN_LOCALSERVERPORT, value, RegistryValueKind.DWord);
            }
        }

        //Propriedades Database
        public static string DBPath
        {
            get
            {
                var value = (string)GetRegestryValue(KEY_FULLCONFIG + @"\Database", VN_DBPATH, null);
                // A missing value, an empty string, or a path that Path.GetDirectoryName returns
                // null for (it does so for a root path) is turned into an empty string. Callers
                // therefore get an empty string, never null, when no usable directory is stored.
                if (string.IsNullOrEmpty(value) || Path.GetDirectoryName(value) == null)
                {
                    value = string.Empty;
                }
                if (string.IsNullOrEmpty(value))
                {
                    ErrMsg = "Indique uma directoria para a  B.D.";
                }
                return value;
            }
            set
            {
                // The setter applies the same test, so an invalid path is stored as an empty
                // String value rather than left out.
                if (string.IsNullOrEmpty(value) || Path.GetDirectoryName(value) == null)
                {
                    value = string.Empty;
                    ErrMsg = "Directoria inválida.";
                }
                SetRegistryValue(KEY_FULLCONFIG + @"\Database", VN_DBPATH, value, RegistryValueKind.String);
            }
        }

        /// <summary>
        /// Joins DBPath and DB_NAME with a single backslash; for example, DBPath \Data gives \Data\
        /// followed by DB_NAME. An empty DBPath gives an empty string, never a bare file name.
        /// </summary>
        public static string DBPathFull
        {
            get
            {
                string path = DBPath;
                if (!string.IsNullOrEmpty(path))
                {
                    return path + "\\" + DB_NAME;
                }
                return path;
            }
        }

        //Documentos
        //Entrada Stock
        public static string TpDocEntradaStockSync
        {
            get
            {
                // Document series used for incoming stock, stored as a String under
                // Config\Sync\Documentos and exported in the Documentos element.
                var value = (string)GetRegestryValue(KEY_FULLCONFIG + @"\Sync\Documentos", VN_DOC_ENTRADA_STOCK, null);
                if (string.IsNullOrEmpty(value))
                {
                    ErrMsg = "Inserir a série de documento de entrada para importar do ArtSOF.";
                }
                return value;
            }
            set
            {
                SetRegistryValue(KEY_FULLCONFIG + @"\Sync\Documentos", VN_DOC_ENTRADA_STOCK, value, RegistryValueKind.String);
            }
        }

        //Saida Stock
        public static string TpDocSaidaStockSync
        {
            get
            {
                // Document series used for outgoing stock, stored next to the incoming one.
                // Missing and empty both set the prompt.
                var value = (string)GetRegestryValue(KEY_FULLCONFIG + @"\Sync\Documentos", VN_DOC_SAIDA_STOCK, null);
                if (string.IsNullOrEmpty(value))
                {
                    ErrMsg = "Inserir a série de documento de saída com stok disponível para enviar para o ArtSOF.";
                }
                return value;
            }
            set
            {
                SetRegistryValue(KEY_FULLCONFIG + @"\Sync\Documentos", VN_DOC_SAIDA_STOCK, value, RegistryValueKind.String);
            }
        }

        //--------------------------------Auto Syncronização-------------------------------//
        //Nr. de dias do histórico de docuemntos enviados
        public static ushort NrDaysDocHistory
        {
            get
            {
                ushort v = 0;
                // Number of days for the sent-document history. 0 means unset and triggers the
                // prompt.
                var res = GetRegestryValue(KEY_FULLCONFIG + @"\Sync\Documentos", VN_DOCHISTORY_NRDAYS, (ushort)0);
                if (res != null)
                {
                    v = Convert.ToUInt16(res);
                }
                if (v <= 0)
                {
                    ErrMsg = "Inserir o nº de dias para o histórico de documentos enviados para o BelsaVia.";
                }
                return v;
            }
            set
            {
                SetRegistryValue(KEY_FULLCONFIG + @"\Sync\Documentos", VN_DOCHISTORY_NRDAYS, value, RegistryValueKind.DWord);
            }
        }

        //Flag para pesquisar docs por nrdias
        public static bool DocHistoryByNrDays
        {
            // Only a stored 1 reads as true. The setter passes the bool itself with DWord kind,
            // unlike the flag setters further down that pass a 0 or 1 byte.
            get
            {
                ushort v = 0;
                var res = GetRegestryValue(KEY_FULLCONFIG + @"\Sync\Documentos", VN_DOCHISTORY_RADIO_BY_NRDAYS, (ushort)0);
                if (res != null)
                {
                    v = Convert.ToUInt16(res);
                }
                return (v == 1);
            }
            set
            {
                SetRegistryValue(KEY_FULLCONFIG + @"\Sync\Documentos", VN_DOCHISTORY_RADIO_BY_NRDAYS, value, RegistryValueKind.DWord);
            }
        }

        //Flag para pesquisar docs por nr de docs
        public static bool DocHistoryByNrDocs
        {
            // Same read rule as DocHistoryByNrDays. Nothing here stops both history modes from
            // being true at once.
            get
            {
                ushort v = 0;
                var res = GetRegestryValue(KEY_FULLCONFIG + @"\Sync\Documentos", VN_DOCHISTORY_RADIO_BY_NRDOCS, (ushort)0);
                if (res != null)
                {
                    v = Convert.ToUInt16(res);
                }
                return (v == 1);
            }
            set
            {
                SetRegistryValue(KEY_FULLCONFIG + @"\Sync\Documentos", VN_DOCHISTORY_RADIO_BY_NRDOCS, value, RegistryValueKind.DWord);
            }
        }

        //Flag para pesquisar docs por cliente
        public static bool DocHistoryByClient
        {
            // Only a stored 1 reads as true. Like the other history flags, it is not included in
            // the exported XML.
            get
            {
                ushort v = 0;
                var res = GetRegestryValue(KEY_FULLCONFIG + @"\Sync\Documentos", VN_DOCHISTORY_CHECKBOX_BY_CLIENT, (ushort)0);
                if (res != null)
                {
                    v = Convert.ToUInt16(res);
                }
                return (v == 1);
            }
            set
            {
                SetRegistryValue(KEY_FULLCONFIG + @"\Sync\Documentos", VN_DOCHISTORY_CHECKBOX_BY_CLIENT, value, RegistryValueKind.DWord);
            }
        }

        //Flag para ordernar descendentemente os artigos dos documentos
        public static bool SortDocLancDESC
        {
            // The sort flags from here on store an explicit byte 0 or 1 and read only 1 as true.
            get
            {
                byte value = 0;
                var res = GetRegestryValue(KEY_FULLCONFIG + @"\Sync\Documentos", VN_SORTDOCLAN_CHECKBOX_DESC, (byte)0);
                if (res != null)
                {
                    value = Convert.ToByte(res);
                }
                return (value == 1);
            }
            set
            {
                SetRegistryValue(KEY_FULLCONFIG + @"\Sync\Documentos", VN_SORTDOCLAN_CHECKBOX_DESC, value ? (byte)1 : (byte)0, RegistryValueKind.DWord);
            }
        }


        //Flag para ordenar por Codigo de Artigo
        public static bool SortDocLanByCodArt
        {
            // The three sort-field flags are independent registry values. Nothing here keeps them
            // mutually exclusive, so a caller treating them as one choice must clear the other two
            // itself.
            get
            {
                byte value = 0;
                var res = GetRegestryValue(KEY_FULLCONFIG + @"\Sync\Documentos", VN_SORTDOCLAN_RADIO_BY_CODART, (byte)0);
                if (res != null)
                {
                    value = Convert.ToByte(res);
                }
                return (value == 1);
            }
            set
            {
                SetRegistryValue(KEY_FULLCONFIG + @"\Sync\Documentos", VN_SORTDOCLAN_RADIO_BY_CODART, value ? (byte)1 : (byte)0, RegistryValueKind.DWord);
            }
        }


        //Flag para ordenar por Quantidade
        public static bool SortDocLanByQtd
        {
            get
            {
                byte value = 0;
                var res = GetRegestryValue(KEY_FULLCONFIG + @"\Sync\Documentos", VN_SORTDOCLAN_RADIO_BY_QTD, (byte)0);
                if (res != null)
                {
                    value = Convert.ToByte(res);
                }
                return (value == 1);
            }
            set
            {
                SetRegistryValue(KEY_FULLCONFIG + @"\Sync\Documentos", VN_SORTDOCLAN_RADIO_BY_QTD, value ? (byte)1 : (byte)0, RegistryValueKind.DWord);
            }
        }


        //Flag para ordenar por Desing. Artigo
        public static bool SortDocLanByDesign
        {
            get
            {
                byte value = 0;
                var res = GetRegestryValue(KEY_FULLCONFIG + @"\Sync\Documentos", VN_SORTDOCLAN_RADIO_BY_DESINGART, (byte)0);
                if (res != null)
                {
                    value = Convert.ToByte(res);
                }
                return (value == 1);
            }
            set
            {
                SetRegistryValue(KEY_FULLCONFIG + @"\Sync\Documentos", VN_SORTDOCLAN_RADIO_BY_DESINGART, value ? (byte)1 : (byte)0, RegistryValueKind.DWord);
            }
        }
        //Auto sync input
        public static string TpDocAutoSyncInput
        {
            get
            {
                // The list text is stored and returned unparsed; its expected format is described
                // only in the prompt text.
                var value = (string)GetRegestryValue(KEY_FULLCONFIG + @"\Sync\Documentos", VN_DOCLIST_AUTOSYNC_INPUT, null);
                if (string.IsNullOrEmpty(value))
                {
                    ErrMsg = "Inserir a lista de tabelas para importar do ArtSOF(Ex:A;T;D;N;CC,CL,CD)" +
                        "A=Artigos;T=Terceiros;D=Documentos;N=Matriz de negociações;CC=Conta Corrente;" +
                        "CL=Campos tipo Lista;CD=Campos Definidos.";
                }
                return value;
            }
            set
            {
                SetRegistryValue(KEY_FULLCONFIG + @"\Sync\Documentos", VN_DOCLIST_AUTOSYNC_INPUT, value, RegistryValueKind.String);
            }
        }

        /// <summary>
        /// Output document list, stored as unparsed text. Missing and empty both set the prompt.
        /// </summary>
        public static string TpDocAutoSyncOutput
        {
            get
            {
                var value = (string)GetRegestryValue(KEY_FULLCONFIG + @"\Sync\Documentos", VN_DOCLIST_AUTOSYNC_OUTPUT, null);
                if (string.IsNullOrEmpty(value))
                {
                    ErrMsg = "Inserir a lista de documentos para exportar para o ArtSOF(Ex:V040;V080;B040;B080).";
                }
                return value;
            }
            set
            {
                SetRegistryValue(KEY_FULLCONFIG + @"\Sync\Documentos", VN_DOCLIST_AUTOSYNC_OUTPUT, value, RegistryValueKind.String);
            }
        }

        //Propriedades Printer
        public static ushort PrnPort
        {
            get
            {
                ushort v = 0;
                // Printer port number, stored as a DWord and narrowed to ushort. 0 means unset and
                // triggers the prompt.
                var res = GetRegestryValue(KEY_FULLCONFIG + @"\Printer", VN_PRINTER_PORT, (ushort)0);
                if (res != null)
                {
                    v = Convert.ToUInt16(res);
                }
                if (v <= 0)
                {
                    ErrMsg = "Configurar a porta da impressora.";
                }
                return v;
            }
            set
            {
                SetRegistryValue(KEY_FULLCONFIG + @"\Printer", VN_PRINTER_PORT, value, RegistryValueKind.DWord);
            }
        }

        //Flag para usar impressoras em modo gráfico
        public static bool PrnGraphicModeFlag
        {
            get
            {
                byte v = 0;
                var res = GetRegestryValue(KEY_FULLCONFIG + @"\Printer", VN_PRINTER_GRPH, (byte)0);
                if (res != null)
                {
                    v = Convert.ToByte(res);
                }
                // The prompt is set whenever the stored number is 0 or missing, so reading this
                // flag while it is off always leaves text in ErrMsg. A stored 2 returns false
                // without a prompt.
                if (v <= 0)
                {
                    ErrMsg = "Activar a flag para usar usar impressora em modo gráfico.";
                }
                return (v == 1);
            }
            set
            {
                SetRegistryValue(KEY_FULLCONFIG + @"\Printer", VN_PRINTER_GRPH, value ? (byte)1 : (byte)0, RegistryValueKind.DWord);
            }
        }

        //Vendedor da contacorrente
        public static string NomeVendedorCC
        {
            get
            {
                // Stored as a String under Config\Terceiros. Missing and empty both set a prompt.
                var value = (string)GetRegestryValue(KEY_FULLCONFIG + @"\Terceiros", VN_NOMEVENDEDOR, null);
                if (string.IsNullOrEmpty(value))
                {
                    ErrMsg = "Inserir o número do vendedor.";
                }
                return value;
            }
            set
            {
                SetRegistryValue(KEY_FULLCONFIG + @"\Terceiros", VN_NOMEVENDEDOR, value, RegistryValueKind.String);
            }
        }

        public static uint NrVendedorCC
        {
            get
            {
                uint v = 0;
                // Uses the same Terceiros subkey as the name; 0 sets the prompt.
                var res = GetRegestryValue(KEY_FULLCONFIG + @"\Terceiros", VN_NRVENDEDOR, (uint)0);
                if (res != null)
                {
                    v = Convert.ToUInt32(res);
                }
                if (v <= 0)
                {
                    ErrMsg = "Inserir o número de vendedor para a importação dos registos da Conta Corrente.";
                }
                return v;
            }
            set
            {
                SetRegistryValue(KEY_FULLCONFIG + @"\Terceiros", VN_NRVENDEDOR, value, RegistryValueKind.DWord);
            }
        }

        //Prefixo da conta corrente
        public static string PrefixoConta
        {
            get
            {
                // Account prefix as free text, stored under Config\Terceiros.
                var value = (string)GetRegestryValue(KEY_FULLCONFIG + @"\Terceiros", VN_PREFCONTA, null);
                if (string.IsNullOrEmpty(value))
                {
                    ErrMsg = "Inserir o prefixo de conta.";
                }
                return value;
            }
            set
            {
                SetRegistryValue(KEY_FULLCONFIG + @"\Terceiros", VN_PREFCONTA, value, RegistryValueKind.String);
            }
        }

        //Nr de digitos clientes
        public static byte NrDigitosCli
        {
            get
            {
                byte v = 0;
                // Digit count stored as a DWord and narrowed to byte; 0 sets the prompt.
                var res = GetRegestryValue(KEY_FULLCONFIG + @"\Terceiros", VN_NRDIGITOS_CLI, (byte)0);
                if (res != null)
                {
                    v = Convert.ToByte(res);
                }
                if (v <= 0)
                {
                    ErrMsg = "Inserir o número de dígitos de Clientes.";
                }
                return v;
            }
            set
            {
                SetRegistryValue(KEY_FULLCONFIG + @"\Terceiros", VN_NRDIGITOS_CLI, value, RegistryValueKind.DWord);
            }
        }

        //Nr de dígitos de fornecedores
        public static byte NrDigitosFor
        {
            get
            {
                byte v = 0;
                // Same storage and range rule as NrDigitosCli, under a separate value name.
                var res = GetRegestryValue(KEY_FULLCONFIG + @"\Terceiros", VN_NRDIGITOS_FOR, (byte)0);
                if (res != null)
                {
                    v = Convert.ToByte(res);
                }
                if (v <= 0)
                {
                    ErrMsg = "Inserir o número de dígitos de Fornecedores.";
                }
                return v;
            }
            set
            {
                SetRegistryValue(KEY_FULLCONFIG + @"\Terceiros", VN_NRDIGITOS_FOR, value, RegistryValueKind.DWord);
            }
        }

        public static byte NrDigitosFilial
        {
            get
            {
                byte v = 0;
                // Same storage and range rule as the other digit counts.
                var res = GetRegestryValue(KEY_FULLCONFIG + @"\Terceiros", VN_NRDIGITOS_FILIAL, (byte)0);
                if (res != null)
                {
                    v = Convert.ToByte(res);
                }
                if (v <= 0)
                {
                    ErrMsg = "Inserir o número de dígitos de Filial.";
                }
                return v;
            }
            set
            {
                SetRegistryValue(KEY_FULLCONFIG + @"\Terceiros", VN_NRDIGITOS_FILIAL, value, RegistryValueKind.DWord);
            }
        }

        public static ulong NrTercEmpresa
        {
            get
            {
                ulong v = 0;
                // Kept as a QWord, the only ulong in the Terceiros subkey besides the sync range
                // values stored elsewhere.
                var res = GetRegestryValue(KEY_FULLCONFIG + @"\Terceiros", VN_NR_TERC_EMPRESA, (ulong)0);
                if (res != null)
                {
                    v = Convert.ToUInt64(res);
                }
                if (v <= 0)
                {
                    ErrMsg = "Inserir o número de terceiro da empresa.";
                }
                return v;
            }
            set
            {
                SetRegistryValue(KEY_FULLCONFIG + @"\Terceiros", VN_NR_TERC_EMPRESA, value, RegistryValueKind.QWord);
            }
        }

        //Nome do plugin
        public static string PluginName
        {
            get
            {
                // Plugin name as free text under Config\Plugins. Missing and empty both set the
                // prompt.
                var value = (string)GetRegestryValue(KEY_FULLCONFIG + @"\Plugins", VN_PLG_NAME, null);
                if (string.IsNullOrEmpty(value))
                {
                    ErrMsg = "Inserir o nome do Plugin para ser carregado pela aplicação.";
                }
                return value;
            }
            set
            {
                SetRegistryValue(KEY_FULLCONFIG + @"\Plugins", VN_PLG_NAME, value, RegistryValueKind.String);
            }
        }



        //Flag para acumular stock
        public static bool AccDailyStockFlag
        {
            get
            {
                byte value = 0;
                var res = GetRegestryValue(KEY_FULLCONFIG + @"\Company", VN_FLG_ACCDAILYSTOCK, (byte)0);
                if (res != null)
                {
                    value = Convert.ToByte(res);
                }
                // As with PrnGraphicModeFlag, reading this flag while it is off leaves a prompt in
                // ErrMsg, because 0 and a missing value both count as unset.
                if (value <= 0)
                {
                    ErrMsg = "Ativar a flag para acumular Stock diário";
                }
                return (value == 1);
            }
            set
            {
                SetRegistryValue(KEY_FULLCONFIG + @"\Company", VN_FLG_ACCDAILYSTOCK, value ? (byte)1 : (byte)0, RegistryValueKind.DWord);
            }
        }

        //Nr decimais quantidade
        public static ushort DecimalsQtd
        {
            get
            {
                ushort v = 0;
                var res = GetRegestryValue(KEY_FULLCONFIG + @"\Company", VN_DECIMALS_QTD, (ushort)0);
                if (res != null)
                {
                    v = Convert.ToUInt16(res);
                }
                // The read value is copied into NrDecQtd even when it is 0 because the value is
                // missing. Reading DecimalsQtd before InitRegistryConfig has run therefore gives
                // quantity formats with no decimals.
                NrDecQtd = v;
                return v;
            }
            set
            {
                // Writes only the registry. NrDecQtd keeps its old value until DecimalsQtd is read
                // again.
                SetRegistryValue(KEY_FULLCONFIG + @"\Company", VN_DECIMALS_QTD, value, RegistryValueKind.DWord);
            }
        }

        //Nr decimais valores
        public static ushort DecimalsValue
        {
            get
            {
                ushort v = 0;
                var res = GetRegestryValue(KEY_FULLCONFIG + @"\Company", VN_DECIMALS_VALUE, (ushort)0);
                if (res != null)
                {
                    v = Convert.ToUInt16(res);
                }
                // Same side effect as DecimalsQtd, applied to NrDecValor.
                NrDecValor = v;
                return v;
            }
            set
            {
                SetRegistryValue(KEY_FULLCONFIG + @"\Company", VN_DECIMALS_VALUE, value, RegistryValueKind.DWord);
            }
        }

        //Nr decimais preços
        public static ushort DecimalsPrice
        {
            get
            {
                ushort v = 0;
                var res = GetRegestryValue(KEY_FULLCONFIG + @"\Company", VN_DECIMALS_PRICE, (ushort)0);
                if (res != null)
                {
                    v = Convert.ToUInt16(res);
                }
                // Same side effect as DecimalsQtd, applied to NrDecPreco; its setter also leaves
                // the static count untouched.
                NrDecPreco = v;
                return v;
            }
            set
            {
                SetRegistryValue(KEY_FULLCONFIG + @"\Company", VN_DECIMALS_PRICE, value, RegistryValueKind.DWord);
            }
        }

        //Pv0WithIVA
        public static bool Pv0WIVA
        {
            get
            {
                ushort v = 0;
                // Price tiers 0 to 9 each have their own flag under Config\Company, and only a
                // stored 1 reads as true. The setters pass the bool with DWord kind, and PvWithIVA
                // and SetPvWithIVA reach the ten properties by number.
                var res = GetRegestryValue(KEY_FULLCONFIG + @"\Company", VN_PV0_WITH_IVA, (ushort)0);
                if (res != null)
                {
                    v = Convert.ToUInt16(res);
                }
                return v == 1;
            }
            set
            {
                SetRegistryValue(KEY_FULLCONFIG + @"\Company", VN_PV0_WITH_IVA, value, RegistryValueKind.DWord);
            }
        }

        //Pv1WithIVA
        public static bool Pv1WIVA
        {
            get
            {
                ushort v = 0;
                var res = GetRegestryValue(KEY_FULLCONFIG + @"\Company", VN_PV1_WITH_IVA, (ushort)0);
                if (res != null)
                {
                    v = Convert.ToUInt16(res);
                }
                return v == 1;
            }
            set
            {
                SetRegistryValue(KEY_FULLCONFIG + @"\Company", VN_PV1_WITH_IVA, value, RegistryValueKind.DWord);
            }
        }

        //Pv2WithIVA
        public static bool Pv2WIVA
        {
            get
            {
                ushort v = 0;
                var res = GetRegestryValue(KEY_FULLCONFIG + @"\Company", VN_PV2_WITH_IVA, (ushort)0);
                if (res != null)
                {
                    v = Convert.ToUInt16(res);
                }
                return v == 1;
            }
            set
            {
                SetRegistryValue(KEY_FULLCONFIG + @"\Company", VN_PV2_WITH_IVA, value, RegistryValueKind.DWord);
            }
        }

        //Pv3WithIVA
        public static bool Pv3WIVA
        {
            get
            {
                ushort v = 0;
                var res = GetRegestryValue(KEY_FULLCONFIG + @"\Company", VN_PV3_WITH_IVA, (ushort)0);
                if (res != null)
                {
                    v = Convert.ToUInt16(res);
                }
                return v == 1;
            }
            set
            {
                SetRegistryValue(KEY_FULLCONFIG + @"\Company", VN_PV3_WITH_IVA, value, RegistryValueKind.DWord);
            }
        }

        //Pv4WithIVA
        public static bool Pv4WIVA
        {
            get
            {
                ushort v = 0;
                var res = GetRegestryValue(KEY_FULLCONFIG + @"\Company", VN_PV4_WITH_IVA, (ushort)0);
                if (res != null)
                {
                    v = Convert.ToUInt16(res);
                }
                return v == 1;
            }
            set
            {
                SetRegistryValue(KEY_FULLCONFIG + @"\Company", VN_PV4_WITH_IVA, value, RegistryValueKind.DWord);
            }
        }

        //Pv5WithIVA
        public static bool Pv5WIVA
        {
            get
            {
                ushort v = 0;
                var res = GetRegestryValue(KEY_FULLCONFIG + @"\Company", VN_PV5_WITH_IVA, (ushort)0);
                if (res != null)
                {
                    v = Convert.ToUInt16(res);
                }
                return v == 1;
            }
            set
            {
                SetRegistryValue(KEY_FULLCONFIG + @"\Company", VN_PV5_WITH_IVA, value, RegistryValueKind.DWord);
            }
        }

        //Pv6WithIVA
        public static bool Pv6WIVA
        {
            get
            {
                ushort v = 0;
                var res = GetRegestryValue(KEY_FULLCONFIG + @"\Company", VN_PV6_WITH_IVA, (ushort)0);
                if (res != null)
                {
                    v = Convert.ToUInt16(res);
                }
                return v == 1;
            }
            set
            {
                SetRegistryValue(KEY_FULLCONFIG + @"\Company", VN_PV6_WITH_IVA, value, RegistryValueKind.DWord);
            }
        }

        //Pv7WithIVA
        public static bool Pv7WIVA
        {
            get
            {
                ushort v = 0;
                var res = GetRegestryValue(KEY_FULLCONFIG + @"\Company", VN_PV7_WITH_IVA, (ushort)0);
                if (res != null)
                {
                    v = Convert.ToUInt16(res);
                }
                return v == 1;
            }
            set
            {
                SetRegistryValue(KEY_FULLCONFIG + @"\Company", VN_PV7_WITH_IVA, value, RegistryValueKind.DWord);
            }
        }

        //Pv8WithIVA
        public static bool Pv8WIVA
        {
            get
            {
                ushort v = 0;
                var res = GetRegestryValue(KEY_FULLCONFIG + @"\Company", VN_PV8_WITH_IVA, (ushort)0);
                if (res != null)
                {
                    v = Convert.ToUInt16(res);
                }
                return v == 1;
            }
            set
            {
                SetRegistryValue(KEY_FULLCONFIG + @"\Company", VN_PV8_WITH_IVA, value, RegistryValueKind.DWord);
            }
        }

        //Pv9WithIVA
        public static bool Pv9WIVA
        {
            get
            {
                ushort v = 0;
                var res = GetRegestryValue(KEY_FULLCONFIG + @"\Company", VN_PV9_WITH_IVA, (ushort)0);
                if (res != null)
                {
                    v = Convert.ToUInt16(res);
                }
                return v == 1;
            }
            set
            {
                SetRegistryValue(KEY_FULLCONFIG + @"\Company", VN_PV9_WITH_IVA, value, RegistryValueKind.DWord);
            }
        }

        //Genrico pv com IVA
        public static bool PvWithIVA(Int16 p)
        {
            // Maps a tier number to its property. Any p outside 0 to 9, including negatives,
            // returns false without reading the registry or changing ErrMsg. For example, p = 3
            // reads VN_PV3_WITH_IVA, while p = 10 returns false.
            switch (p)
            {
                case 0: return Pv0WIVA;
                case 1: return Pv1WIVA;
                case 2: return Pv2WIVA;
                case 3: return Pv3WIVA;
                case 4: return Pv4WIVA;
                case 5: return Pv5WIVA;
                case 6: return Pv6WIVA;
                case 7: return Pv7WIVA;
                case 8: return Pv8WIVA;
                case 9: return Pv9WIVA;
            }
            return false;
        }

        public static void SetPvWithIVA(Int16 p, bool on)
        {
            // An out-of-range p is ignored: nothing is written and ErrMsg is unchanged.
            switch (p)
            {
                case 0: Pv0WIVA = on; break;
                case 1: Pv1WIVA = on; break;
                case 2: Pv2WIVA = on; break;
                case 3: Pv3WIVA = on; break;
                case 4: Pv4WIVA = on; break;
                case 5: Pv5WIVA = on; break;
                case 6: Pv6WIVA = on; break;
                case 7: Pv7WIVA = on; break;
                case 8: Pv8WIVA = on; break;
                case 9: Pv9WIVA = on; break;

            }
        }



        //Propriedades Device
        public static string DevName
        {
            get
            {
                // Stored under KEY_FULLLICENSE, not under Config. Missing and empty both set the
                // prompt.
                var value = (string)GetRegestryValue(KEY_FULLLICENSE, VN_DEV_NAME, null);
                if (string.IsNullOrEmpty(value))
                {
                    ErrMsg = "Inserir o nome do dispositivo";
                }
                return value;
            }
            set
            {
                SetRegistryValue(KEY_FULLLICENSE, VN_DEV_NAME, value, RegistryValueKind.String);
            }
        }

        public static string DevLicense
        {
            get
            {
                // Stored next to DevName under the license key and exported in the Device element.
                var value = (string)GetRegestryValue(KEY_FULLLICENSE, VN_DEV_LICENSE, null);
                if (string.IsNullOrEmpty(value))
                {
                    ErrMsg = "Inserir o número da licença BELSAVIA no dispositivo";
                }
                return value;
            }
            set
            {
                SetRegistryValue(KEY_FULLLICENSE, VN_DEV_LICENSE, value, RegistryValueKind.String);
            }
        }

        //Inizializa as configurações se o start for a primeira vez que a aplicação executa
        public static void InitRegistryConfig()
        {
            #region Atribuicão de valors por defeito sem conexão

            //SINCRONISAÇÃO Artigos
            if (ArtSyncLastDate == 0)
            {
                // Each block reads a setting and, when it is missing or at its zero, false or
                // empty state, writes a value back. Registry.SetValue creates the value, so even
                // writing the same 0 or empty string leaves every setting present afterwards. Only
                // a few blocks change the effective value: the two last-sync dates become
                // 20000101, a stored TimeOut of 0 becomes 10000, and zero decimal counts become 3,
                // 2 and 3.
                ArtSyncLastDate = 20000101;
            }

            if (ArtSyncArmazem == 0)
            {
                // A missing warehouse reads as 0, so this write creates the DWord value with 0.
                ArtSyncArmazem = 0;
            }

            if (ArtSyncCode == 0)
            {
                ArtSyncCode = 0; //1: CodExterno 0:Principal
            }

            if (ArtSyncPrice == 0)
            {
                ArtSyncPrice = 0;
            }

            if (ArtSyncDescription == 0)
            {
                ArtSyncDescription = 0;
            }


            //SINCRONISAÇÃO Terceiros
            if (TercSyncLastDate == 0)
            {
                // Client sync date gets the same starting value as the article sync date.
                TercSyncLastDate = 20000101;
            }

            if (TerSyncBeg == 0)
            {
                TerSyncBeg = 0;
            }

            if (TerSyncEnd == 0)
            {
                TerSyncEnd = 0;
            }

            //USER NAME
            if (string.IsNullOrEmpty(UsrName))
            {
                // A missing string is written as an empty String value. Later reads still set the
                // prompt, because empty counts as unset.
                UsrName = string.Empty;
            }

            //USER PASSWORD
            if (string.IsNullOrEmpty(UsrPwd))
            {
                UsrPwd = string.Empty;
            }

            //Server IP
            if (string.IsNullOrEmpty(ServerAddr))
            {
                ServerAddr = string.Empty;
            }

            //Server Port
            if (ServerPort == 0)
            {
                ServerPort = 0;
            }

            //Local Server Port
            if (LocalServerPort == 0)
            {
                LocalServerPort = 0;
            }

            //TIME OUT
            if (TimeOut == 0)
            {
                // This runs only when 0 is stored, since a missing value already reads as 10000.
                // The setter's floor would raise any smaller value anyway.
                TimeOut = 10000;
            }

            //DBPath           
            if (string.IsNullOrEmpty(DBPath))
            {
                // The empty string fails the setter's validity test, so an empty String value is
                // stored.
                DBPath = string.Empty;
            }

            //Doc. Entrada Stock 
            if (string.IsNullOrEmpty(TpDocEntradaStockSync))
            {
                TpDocEntradaStockSync = string.Empty;
            }

            //Doc. Saida Stock 
            if (string.IsNullOrEmpty(TpDocSaidaStockSync))
            {
                TpDocSaidaStockSync = string.Empty;
            }

            //Auto Sync
            if (NrDaysDocHistory == 0)
            {
                NrDaysDocHistory = 0;
            }

            // For flags, any stored value other than 1, such as a missing value or 2, is rewritten
            // as 0, so afterwards each of these flags holds exactly 0 or 1.
            if (!DocHistoryByClient)
            {
                DocHistoryByClient = false;
            }

            if (!DocHistoryByNrDays)
            {
                DocHistoryByNrDays = false;
            }

            if (!DocHistoryByNrDocs)
            {
                DocHistoryByNrDocs = false;
            }

            if (!SortDocLanByDesign)
            {
                SortDocLanByDesign = false;
            }

            if (!SortDocLanByCodArt)
            {
                SortDocLanByCodArt = false;
            }

            if (!SortDocLanByQtd)
            {
                SortDocLanByQtd = false;
            }

            if (!SortDocLancDESC)
            {
                SortDocLancDESC = false;
            }

            if (string.IsNullOrEmpty(TpDocAutoSyncInput))
            {
                TpDocAutoSyncInput = string.Empty;
            }

            if (string.IsNullOrEmpty(TpDocAutoSyncOutput))
            {
                TpDocAutoSyncOutput = string.Empty;
            }

            //Port da impressora
            if (PrnPort == 0)
            {
                PrnPort = 0;
            }

            //Flag para usar impressoras em modo gráfico
            if (!PrnGraphicModeFlag)
            {
                PrnGraphicModeFlag = false;
            }

            //Nome do vendedor da conta corrente
            if (string.IsNullOrEmpty(NomeVendedorCC))
            {
                NomeVendedorCC = string.Empty;
            }

            //Nr do vendedor da conta corrente
            if (NrVendedorCC == 0)
            {
                NrVendedorCC = 0;
            }

            //Prefixo de conta corrente
            if (string.IsNullOrEmpty(PrefixoConta))
            {
                PrefixoConta = string.Empty;
            }

            //Nr dígitos cliente
            if (NrDigitosCli == 0)
            {
                NrDigitosCli = 0;
            }

            //Nr dígitos fonecedor
            if (NrDigitosFor == 0)
            {
                NrDigitosFor = 0;
            }

            //Nr dígitos filial
            if (NrDigitosFilial == 0)
            {
                NrDigitosFilial = 0;
            }

            //Nr terceiro da empresa
            if (NrTercEmpresa == 0)
            {
                NrTercEmpresa = 0;
            }

            //Nome do plugin
            if (string.IsNullOrEmpty(PluginName))
            {
                PluginName = string.Empty;
            }

            //Acumular stock
            if (!AccDailyStockFlag)
            {
                AccDailyStockFlag = false;
            }

            //Nr decimais quantidade
            if (DecimalsQtd == 0)
            {
                // By this point DecimalsQtd's getter has set NrDecQtd to 0. Writing 3 does not
                // update NrDecQtd, so quantity formats show no decimals until DecimalsQtd is read
                // again.
                DecimalsQtd = 3;
            }

            if (DecimalsValue == 0)
            {
                // Same pattern for values: the registry becomes 2, while NrDecValor stays 0 until
                // the next read.
                DecimalsValue = 2;
            }

            if (DecimalsPrice == 0)
            {
                // Same pattern for prices: the registry becomes 3, while NrDecPreco stays 0 until
                // the next read.
                DecimalsPrice = 3;
            }

            //Pv0Wiva
            if (!Pv0WIVA)
            {
                // Price-tier flags are normalized to 0 or 1 in the same way as the other flags.
                Pv0WIVA = false;
            }
            //Pv1Wiva
            if (!Pv1WIVA)
            {
                Pv1WIVA = false;
            }
            //Pv2Wiva
            if (!Pv2WIVA)
            {
                Pv2WIVA = false;
            }
            //Pv3Wiva
            if (!Pv3WIVA)
            {
                Pv3WIVA = false;
            }
            //Pv4Wiva
            if (!Pv4WIVA)
            {
                Pv4WIVA = false;
            }
            //Pv5Wiva
            if (!Pv5WIVA)
            {
                Pv5WIVA = false;
            }
            //Pv6Wiva
            if (!Pv6WIVA)
            {
                Pv6WIVA = false;
            }
            //Pv7Wiva
            if (!Pv7WIVA)
            {
                Pv7WIVA = false;
            }
            //Pv8Wiva
            if (!Pv8WIVA)
            {
                Pv8WIVA = false;
            }
            //Pv9Wiva
            if (!Pv9WIVA)
            {
                Pv9WIVA = false;
            }

            //DEV. NAME
            if (string.IsNullOrEmpty(DevName))
            {
                DevName = string.Empty;
            }

            //Dev. License
            if (string.IsNullOrEmpty(DevLicense))
            {
                // ErrMsg afterwards reflects only this last step, so it cannot be used to find out
                // which earlier settings were missing.
                DevLicense = string.Empty;
            }
            #endregion
        }

        #region Import/Export Configuration
        /// <summary>
        /// Reads the whole file as text and hands it to SetConfiguration. Returns 0 once that call
        /// returns, or -1 with ErrMsg set when opening or reading the file throws. A false result
        /// from SetConfiguration does not change the return value, so check ErrMsg for parse and
        /// conversion errors.
        /// </summary>
        public int ImportConfiguration(string filename)
        {
            int res = -1;
            StreamReader sr = null;
            try
            {

                // This StreamReader constructor still follows a byte-order mark if the file has
                // one; UTF-8 applies when there is none.
                sr = new StreamReader(filename, Encoding.UTF8);
                string config = sr.ReadToEnd();
                SetConfiguration(config);
                res = 0;
            }
            catch (Exception ex) { ErrMsg = ex.Message; }
            finally
            {
                // Runs whether or not reading succeeded, so the file is released on every path.
                if (sr != null)
                {
                    sr.Close();
                }
            }
            return res;
        }

        /// <summary>
        /// Writes GetConfiguration's text as UTF-8, replacing any existing file because append is
        /// false. Returns 0 on success, or -1 with ErrMsg set when creating or writing the file
        /// fails.
        /// </summary>
        public int ExportConfiguration(string filename)
        {
            int res = -1;
            StreamWriter sw = null;
            try
            {
                sw = new StreamWriter(filename, false, Encoding.UTF8);
                StringBuilder xml = GetConfiguration();
                sw.Write(xml.ToString());
                res = 0;
            }
            catch (Exception ex) { ErrMsg = ex.Message; }
            finally
            {
                if (sw != null)
                {
                    // Flush and Close run in finally, so buffered text is written out and the file
                    // is released even when Write threw.
                    sw.Flush();
                    sw.Close();
                }
            }
            return res;
        }

        /// <summary>
        /// Builds indented XML in memory: root holds Config (Connection, Database, Device, Company,
        /// Plugins, Printer, Terceiros) and Sync (Artigos, Terceiros, Documentos). Each setting
        /// becomes an attribute named by its VN_ constant and holds the current registry value.
        /// Every value is read through its getter, so ErrMsg and the NrDec counts change as a side
        /// effect. TimeOut, AppOn, the history and sort flags, the ten price-tier flags and the
        /// local server settings are not written.
        /// </summary>
        public StringBuilder GetConfiguration()
        {
            StringBuilder output = new StringBuilder();

            XmlWriterSettings settings = new XmlWriterSettings();
            settings.OmitXmlDeclaration = true;
            settings.Indent = true;
            settings.Encoding = Encoding.Default;
            // The writer targets the StringBuilder directly. It must be flushed and closed before
            // the builder is used, which happens just before the declaration is inserted.
            XmlWriter xmlw = XmlWriter.Create(output, settings);
            xmlw.WriteStartElement("root");

            #region ConfigSection
            xmlw.WriteStartElement(KEY_CONFIG);

            #region Connection
            xmlw.WriteStartElement(KEY_CONNECTION);
            xmlw.WriteAttributeString(VN_PORT, ServerPort.ToString());
            xmlw.WriteAttributeString(VN_LOCALSERVERPORT, LocalServerPort.ToString());
            xmlw.WriteAttributeString(VN_IP, ServerAddr);
            xmlw.WriteAttributeString(VN_USRNAME, UsrName);
            xmlw.WriteAttributeString(VN_USR_PWD, UsrPwd);
            xmlw.WriteEndElement();
            #endregion

            #region Database
            xmlw.WriteStartElement(KEY_DATABASE);
            xmlw.WriteAttributeString(VN_DBPATH, DBPath);
            xmlw.WriteAttributeString(VN_DBNAME, DB_NAME);
            xmlw.WriteEndElement();
            #endregion

            #region Device
            xmlw.WriteStartElement(KEY_DEVICE);
            xmlw.WriteAttributeString(VN_DEV_NAME, DevName);
            xmlw.WriteAttributeString(VN_DEV_LICENSE, DevLicense);
            xmlw.WriteEndElement();

            // The decimal counts and the stock accumulation flag are written here; flags become
            // the text "1" or "0", which is what SetConfiguration tests for.
            xmlw.WriteStartElement(KEY_COMPANY);
            xmlw.WriteAttributeString(VN_DECIMALS_PRICE, DecimalsPrice.ToString());
            xmlw.WriteAttributeString(VN_DECIMALS_VALUE, DecimalsValue.ToString());
            xmlw.WriteAttributeString(VN_DECIMALS_QTD, DecimalsQtd.ToString());

            xmlw.WriteAttributeString(VN_FLG_ACCDAILYSTOCK, AccDailyStockFlag ? "1" : "0");

            xmlw.WriteEndElement();
            #endregion

            #region Plugins
            xmlw.WriteStartElement(KEY_PLUGINS);
            xmlw.WriteAttributeString(VN_PLG_NAME, PluginName);
            xmlw.WriteEndElement();
            #endregion

            #region Printer
            xmlw.WriteStartElement(KEY_PRINTER);
            //Modo gráfico ZPL2
            xmlw.WriteAttributeString(VN_PRINTER_GRPH, PrnGraphicModeFlag ? "1" : "0");
            xmlw.WriteAttributeString(VN_PRINTER_PORT, PrnPort.ToString());
            xmlw.WriteEndElement();
            #endregion

            #region Terceiros
            // This element and the one under Sync share the name KEY_TERCEIROS. SetConfiguration
            // tells them apart only by attribute names, which is why its Terceiros case handles
            // both sets of attributes.
            xmlw.WriteStartElement(KEY_TERCEIROS);
            xmlw.WriteAttributeString(VN_NRDIGITOS_FILIAL, NrDigitosFilial.ToString());
            xmlw.WriteAttributeString(VN_NRDIGITOS_CLI, NrDigitosCli.ToString());
            xmlw.WriteAttributeString(VN_NRDIGITOS_FOR, NrDigitosFor.ToString());
            xmlw.WriteAttributeString(VN_NR_TERC_EMPRESA, NrTercEmpresa.ToString());
            xmlw.WriteAttributeString(VN_NOMEVENDEDOR, NomeVendedorCC);
            xmlw.WriteAttributeString(VN_PREFCONTA, PrefixoConta);
            xmlw.WriteAttributeString(VN_NRVENDEDOR, NrVendedorCC.ToString());
            xmlw.WriteEndElement();
            #endregion
            #endregion 

            #region SyncSection
            // Sync section; its children reuse the names KEY_ARTIGOS, KEY_TERCEIROS and KEY_DOCS
            // as element names.
            xmlw.WriteStartElement(KEY_SYNC);

            #region Artigos
            xmlw.WriteStartElement(KEY_ARTIGOS);
            xmlw.WriteAttributeString(VN_ART_SYNC_LASTDATE, ArtSyncLastDate.ToString());
            xmlw.WriteAttributeString(VN_ART_SYNC_DESIGN, ArtSyncDescription.ToString());
            xmlw.WriteAttributeString(VN_ART_SYNC_PRYCE, ArtSyncPrice.ToString());
            xmlw.WriteAttributeString(VN_ART_SYNC_CODTYPE, ArtSyncCode.ToString());
            xmlw.WriteAttributeString(VN_ART_SYNC_ARM, ArtSyncArmazem.ToString());
            xmlw.WriteAttributeString(VN_ART_SYNC_BEG, ArtSyncBeg);
            xmlw.WriteAttributeString(VN_ART_SYNC_END, ArtSyncEnd);
            xmlw.WriteEndElement();
            #endregion

            #region Terceiros
            xmlw.WriteStartElement(KEY_TERCEIROS);
            xmlw.WriteAttributeString(VN_TER_SYNC_LASTDATE, TercSyncLastDate.ToString());
            xmlw.WriteAttributeString(VN_TER_SYNC_BEG, TerSyncBeg.ToString());
            xmlw.WriteAttributeString(VN_TER_SYNC_END, TerSyncEnd.ToString());
            xmlw.WriteEndElement();
            #endregion

            #region Documentos
            xmlw.WriteStartElement(KEY_DOCS);
            xmlw.WriteAttributeString(VN_DOC_SAIDA_STOCK, TpDocSaidaStockSync);
            xmlw.WriteAttributeString(VN_DOC_ENTRADA_STOCK, TpDocEntradaStockSync);
            xmlw.WriteAttributeString(VN_DOCLIST_AUTOSYNC_INPUT, TpDocAutoSyncInput);
            xmlw.WriteAttributeString(VN_DOCLIST_AUTOSYNC_OUTPUT, TpDocAutoSyncOutput);
            xmlw.WriteAttributeString(VN_DOCHISTORY_NRDAYS, NrDaysDocHistory.ToString());
            xmlw.WriteEndElement();
            #endregion

            xmlw.WriteEndElement();
            #endregion

            xmlw.WriteEndElement();

            xmlw.Flush();
            xmlw.Close();

            // Inserted at position 0 after Close so that it precedes root. The writer never emits
            // a declaration itself because OmitXmlDeclaration is set.
            output.Insert(0, "<?xml version=\"1.0\" encoding=\"windows-1252\"?>");

            return output;
        }

        /// <summary>
        /// Lets GetConfiguration's output be passed straight back in to apply the exported settings
        /// to the registry.
        /// </summary>
        public bool SetConfiguration(StringBuilder xml)
        {
            return SetConfiguration(xml.ToString());
        }

        public bool SetConfiguration(string xml)
        {
            // Empty input returns false straight away, without touching ErrMsg or the registry.
            if (xml.Length == 0)
            {
                return false;
            }

            TextReader tr = null;
            XmlReader xmlr = null;
            bool res = false;
            try
            {
                XmlReaderSettings settings = new XmlReaderSettings();
                tr = new StringReader(xml);
                // Reads from the in-memory string with default reader settings; the document is
                // parsed as it is read, so a syntax error is raised partway through the loop.
                xmlr = XmlReader.Create(tr, settings);
                string value = string.Empty;
                // Visits every node in document order and examines only element nodes. Container
                // elements such as root, Config and Sync match no case and are skipped, so an
                // element with a known name is applied wherever it appears in the document.
                while (xmlr.Read())
                {
                    if (xmlr.NodeType == XmlNodeType.Element)
                    {
                        switch (xmlr.Name)
                        {
                            case KEY_CONNECTION:

                                // MoveToNextAttribute steps through the element's attributes one
                                // by one and returns false after the last. Attributes with unknown
                                // names fall through the inner switch and are ignored, and the
                                // next Read continues after the element.
                                while (xmlr.MoveToNextAttribute())
                                {
                                    switch (xmlr.Name)
                                    {
                                        case VN_PORT:
                                            // GetAttribute looks the value up by name on the
                                            // current element. An empty attribute is skipped, so
                                            // importing never overwrites a stored setting with
                                            // empty text, although an explicit "0" is still
                                            // written.
                                            value = xmlr.GetAttribute(VN_PORT);
                                            if (!string.IsNullOrEmpty(value))
                                            {
                                                // Convert.ToUInt32 throws FormatException for
                                                // non-numeric text and OverflowException for
                                                // negative or too-large numbers. Either one is
                                                // caught below and ends the import, and every
                                                // setting applied before that attribute stays
                                                // written.
                                                ServerPort = Convert.ToUInt32(value);
                                            }
                                            break;
                                        case VN_LOCALSERVERPORT:
                                            value = xmlr.GetAttribute(VN_LOCALSERVERPORT);
                                            if (!string.IsNullOrEmpty(value))
                                            {
                                                LocalServerPort = Convert.ToUInt32(value);
                                            }
                                            break;
                                        case VN_IP:
                                            value = xmlr.GetAttribute(VN_IP);
                                            if (!string.IsNullOrEmpty(value))
                                            {
                                                ServerAddr = value;
                                            }
                                            break;
                                        case VN_USRNAME:
                                            value = xmlr.GetAttribute(VN_USRNAME);
                                            if (!string.IsNullOrEmpty(value))
                                            {
                                                UsrName = value;
                                            }
                                            break;
                                        case VN_USR_PWD:
                                            value = xmlr.GetAttribute(VN_USR_PWD);
                                            if (!string.IsNullOrEmpty(value))
                                            {
                                                UsrPwd = value;
                                            }
                                            break;
                                    }
                                }
                                break;
                            case KEY_DATABASE:

                                while (xmlr.MoveToNextAttribute())
                                {
                                    switch (xmlr.Name)
                                    {
                                        case VN_DBPATH:
                                            value = xmlr.GetAttribute(VN_DBPATH);
                                            if (!string.IsNullOrEmpty(value))
                                            {
                                                // The value goes through DBPath's setter, so a path
                                                // that fails its directory test is stored as an
                                                // empty string even though it passed the non-empty
                                                // check here.
                                                DBPath = value;
                                            }
                                            break;
                                    }
                                }
                                break;
                            case KEY_DEVICE:

                                while (xmlr.MoveToNextAttribute())
                                {
                                    switch (xmlr.Name)
                                    {
                                        case VN_DEV_NAME:
                                            value = xmlr.GetAttribute(VN_DEV_NAME);
                                            if (!string.IsNullOrEmpty(value))
                                            {
                                                DevName = value;
                                            }
                                            break;
                                        case VN_DEV_LICENSE:
                                            value = xmlr.GetAttribute(VN_DEV_LICENSE);
                                            if (!string.IsNullOrEmpty(value))
                                            {
                                                DevLicense = value;
                                            }
                                            break;
                                    }
                                }
                                break;
                            case KEY_COMPANY:

                                while (xmlr.MoveToNextAttribute())
                                {
                                    switch (xmlr.Name)
                                    {
                                        case VN_DECIMALS_PRICE:
                                            value = xmlr.GetAttribute(VN_DECIMALS_PRICE);
                                            if (!string.IsNullOrEmpty(value))
                                            {
                                                // Writing a decimal count here does not refresh
                                                // NrDecPreco; it changes only when DecimalsPrice is
                                                // next read.
                                                DecimalsPrice = Convert.ToUInt16(value);
                                            }
                                            break;
                                        case VN_DECIMALS_VALUE:
                                            value = xmlr.GetAttribute(VN_DECIMALS_VALUE);
                                            if (!string.IsNullOrEmpty(value))
                                            {
                                                DecimalsValue = Convert.ToUInt16(value);
                                            }
                                            break;
                                        case VN_DECIMALS_QTD:
                                            value = xmlr.GetAttribute(VN_DECIMALS_QTD);
                                            if (!string.IsNullOrEmpty(value))
                                            {
                                                DecimalsQtd = Convert.ToUInt16(value);
                                            }
                                            break;
                                        case VN_FLG_ACCDAILYSTOCK:
                                            value = xmlr.GetAttribute(VN_FLG_ACCDAILYSTOCK);
                                            if (!string.IsNullOrEmpty(value))
                                            {
                                                // Only the exact text "1" turns the flag on. Any
                                                // other non-empty text, such as "true" or "yes",
                                                // turns it off.
                                                AccDailyStockFlag = (value == "1");
                                            }
                                            break;
                                    }
                                }
                                break;
                            case KEY_PLUGINS:

                                while (xmlr.MoveToNextAttribute())
                                {
                                    switch (xmlr.Name)
                                    {
                                        case VN_PLG_NAME:
                                            value = xmlr.GetAttribute(VN_PLG_NAME);
                                            if (!string.IsNullOrEmpty(value))
                                            {
                                                PluginName = value;
                                            }
                                            break;
                                    }
                                }
                                break;
                            case KEY_PRINTER:

                                while (xmlr.MoveToNextAttribute())
                                {
                                    switch (xmlr.Name)
                                    {
                                        case VN_PRINTER_GRPH:
                                            value = xmlr.GetAttribute(VN_PRINTER_GRPH);
                                            if (!string.IsNullOrEmpty(value))
                                            {
                                                // Same rule as the stock flag: only "1" turns
                                                // graphic mode on.
                                                PrnGraphicModeFlag = (value == "1");
                                            }
                                            break;
                                        case VN_PRINTER_PORT:
                                            value = xmlr.GetAttribute(VN_PRINTER_PORT);
                                            if (!string.IsNullOrEmpty(value))
                                            {
                                                PrnPort = Convert.ToUInt16(value);
                                            }
                                            break;
                                    }
                                }
                                break;
                            // Both Terceiros elements arrive here. The vendor, prefix and digit
                            // attributes come from the Config one, and the VN_TER_SYNC_*
                            // attributes from the Sync one.
                            case KEY_TERCEIROS:

                                while (xmlr.MoveToNextAttribute())
                                {
                                    switch (xmlr.Name)
                                    {
                                        case VN_NRVENDEDOR:
                                            value = xmlr.GetAttribute(VN_NRVENDEDOR);
                                            if (!string.IsNullOrEmpty(value))
                                            {
                                                NrVendedorCC = Convert.ToUInt32(value);
                                            }
                                            break;
                                        case VN_NOMEVENDEDOR:
                                            value = xmlr.GetAttribute(VN_NOMEVENDEDOR);
                                            if (!string.IsNullOrEmpty(value))
                                            {
                                                NomeVendedorCC = value;
                                            }
                                            break;
                                        case VN_PREFCONTA:
                                            value = xmlr.GetAttribute(VN_PREFCONTA);
                                            if (!string.IsNullOrEmpty(value))
                                            {
                                                PrefixoConta = value;
                                            }
                                            break;
                                        case VN_NR_TERC_EMPRESA:
                                            value = xmlr.GetAttribute(VN_NR_TERC_EMPRESA);
                                            if (!string.IsNullOrEmpty(value))
                                            {
                                                NrTercEmpresa = Convert.ToUInt64(value);
                                            }
                                            break;

                                        case VN_NRDIGITOS_CLI:
                                            value = xmlr.GetAttribute(VN_NRDIGITOS_CLI);
                                            if (!string.IsNullOrEmpty(value))
                                            {
                                                // Convert.ToByte rejects counts above 255 with
                                                // OverflowException, which ends the import.
                                                NrDigitosCli = Convert.ToByte(value);
                                            }
                                            break;
                                        case VN_NRDIGITOS_FOR:
                                            value = xmlr.GetAttribute(VN_NRDIGITOS_FOR);
                                            if (!string.IsNullOrEmpty(value))
                                            {
                                                NrDigitosFor = Convert.ToByte(value);
                                            }
                                            break;
                                        case VN_NRDIGITOS_FILIAL:
                                            value = xmlr.GetAttribute(VN_NRDIGITOS_FILIAL);
                                            if (!string.IsNullOrEmpty(value))
                                            {
                                                NrDigitosFilial = Convert.ToByte(value);
                                            }
                                            break;

                                        // Sync-range attributes exported under Sync\Terceiros are
                                        // recognised here because that element has the same name
                                        // as the Config one.
                                        case VN_TER_SYNC_LASTDATE:
                                            value = xmlr.GetAttribute(VN_TER_SYNC_LASTDATE);
                                            if (!string.IsNullOrEmpty(value))
                                            {
                                                TercSyncLastDate = Convert.ToUInt64(value);
                                            }
                                            break;
                                        case VN_TER_SYNC_BEG:
                                            value = xmlr.GetAttribute(VN_TER_SYNC_BEG);
                                            if (!string.IsNullOrEmpty(value))
                                            {
                                                TerSyncBeg = Convert.ToUInt64(value);
                                            }
                                            break;
                                        case VN_TER_SYNC_END:
                                            value = xmlr.GetAttribute(VN_TER_SYNC_END);
                                            if (!string.IsNullOrEmpty(value))
                                            {
                                                TerSyncEnd = Convert.ToUInt64(value);
                                            }
                                            break;
                                    }
                                }
                                break;
                            case KEY_ARTIGOS:

                                while (xmlr.MoveToNextAttribute())
                                {
                                    switch (xmlr.Name)
                                    {
                                        case VN_ART_SYNC_LASTDATE:
                                            value = xmlr.GetAttribute(VN_ART_SYNC_LASTDATE);
                                            if (!string.IsNullOrEmpty(value))
                                            {
                                                ArtSyncLastDate = Convert.ToUInt64(value);
                                            }
                                            break;
                                        case VN_ART_SYNC_DESIGN:
                                            value = xmlr.GetAttribute(VN_ART_SYNC_DESIGN);
                                            if (!string.IsNullOrEmpty(value))
                                            {
                                                ArtSyncDescription = Convert.ToUInt16(value);
                                            }
                                            break;
                                        case VN_ART_SYNC_PRYCE:
                                            value = xmlr.GetAttribute(VN_ART_SYNC_PRYCE);
                                            if (!string.IsNullOrEmpty(value))
                                            {
                                                ArtSyncPrice = Convert.ToUInt16(value);
                                            }
                                            break;
                                        case VN_ART_SYNC_CODTYPE:
                                            value = xmlr.GetAttribute(VN_ART_SYNC_CODTYPE);
                                            if (!string.IsNullOrEmpty(value))
                                            {
                                                ArtSyncCode = Convert.ToUInt16(value);
                                            }
                                            break;
                                        case VN_ART_SYNC_ARM:
                                            value = xmlr.GetAttribute(VN_ART_SYNC_ARM);
                                            if (!string.IsNullOrEmpty(value))
                                            {
                                                // The text is parsed as a 16-bit number before it is
                                                // widened to the uint property. A warehouse above
                                                // 65535 therefore throws OverflowException and ends
                                                // the import.
                                                ArtSyncArmazem = Convert.ToUInt16(value);
                                            }
                                            break;
                                        case VN_ART_SYNC_BEG:
                                            value = xmlr.GetAttribute(VN_ART_SYNC_BEG);
                                            if (!string.IsNullOrEmpty(value))
                                            {
                                                ArtSyncBeg = value;
                                            }
                                            break;
                                        case VN_ART_SYNC_END:
                                            value = xmlr.GetAttribute(VN_ART_SYNC_END);
                                            if (!string.IsNullOrEmpty(value))
                                            {
                                                ArtSyncEnd = value;
                                            }
                                            break;
                                    }
                                }
                                break;
                            // Matches the Documentos element from the Sync section. Only the five
                            // attributes that GetConfiguration writes are handled.
                            case KEY_DOCS:

                                while (xmlr.MoveToNextAttribute())
                                {
                                    switch (xmlr.Name)
                                    {
                                        case VN_DOC_SAIDA_STOCK:
                                            value = xmlr.GetAttribute(VN_DOC_SAIDA_STOCK);
                                            if (!string.IsNullOrEmpty(value))
                                            {
                                                TpDocSaidaStockSync = value;
                                            }
                                            break;
                                        case VN_DOC_ENTRADA_STOCK:
                                            value = xmlr.GetAttribute(VN_DOC_ENTRADA_STOCK);
                                            if (!string.IsNullOrEmpty(value))
                                            {
                                                TpDocEntradaStockSync = value;
                                            }
                                            break;
                                        case VN_DOCLIST_AUTOSYNC_INPUT:
                                            value = xmlr.GetAttribute(VN_DOCLIST_AUTOSYNC_INPUT);
                                            if (!string.IsNullOrEmpty(value))
                                            {
                                                TpDocAutoSyncInput = value;
                                            }
                                            break;
                                        case VN_DOCLIST_AUTOSYNC_OUTPUT:
                                            value = xmlr.GetAttribute(VN_DOCLIST_AUTOSYNC_OUTPUT);
                                            if (!string.IsNullOrEmpty(value))
                                            {
                                                TpDocAutoSyncOutput = value;
                                            }
                                            break;
                                        case VN_DOCHISTORY_NRDAYS:
                                            value = xmlr.GetAttribute(VN_DOCHISTORY_NRDAYS);
                                            if (!string.IsNullOrEmpty(value))
                                            {
                                                NrDaysDocHistory = Convert.ToUInt16(value);
                                            }
                                            break;
                                    }
                                }
                                break;
                        }
                    }


                }
                // Reached only when every node was read and every conversion and property access
                // succeeded. There is no rollback, so after a failure the settings applied before
                // it stay written.
                res = true;
            }
            catch (Exception ex) { ErrMsg = ex.Message; }
            finally
            {
                // Both readers are closed in finally, so they are released on every path.
                if (tr != null)
                {
                    tr.Close();
                }
                if (xmlr != null)
                {
                    xmlr.Close();
                }
            }
            return res;
        }
        #endregion


        //Auto-Start
        public static bool SrvAutoStart
        {
            get
            {
                byte value = 0;
                // Kept under the LocalServer key, apart from Config. Only a stored 1 reads as
                // true, and the flag is not part of the exported XML.
                var res = GetRegestryValue(KEY_FULLLOCALSERVER, VN_SRV_AUTO_START, (byte)0);
                if (res != null)
                {
                    value = Convert.ToByte(res);
                }
                return (value == 1);
            }
            set
            {
                SetRegistryValue(KEY_FULLLOCALSERVER, VN_SRV_AUTO_START, value ? (byte)1 : (byte)0, RegistryValueKind.DWord);
            }
        }

        /// <summary>
        /// Returned exactly as stored, with no prompt for 0 or any other value; it is not part of
        /// the exported XML.
        /// </summary>
        public static short SrvRefreshErr
        {
            get
            {
                short value = 0;
                var res = GetRegestryValue(KEY_FULLLOCALSERVER, VN_SRV_REFRESH_ERR, (short)0);
                if (res != null)
                {
                    // Convert.ToInt16 throws OverflowException for a stored DWord outside the
                    // short range, and the exception reaches the caller.
                    value = Convert.ToInt16(res);
                }
                return value;
            }
            set
            {
                SetRegistryValue(KEY_FULLLOCALSERVER, VN_SRV_REFRESH_ERR, value, RegistryValueKind.DWord);
            }
        }
    }
}
