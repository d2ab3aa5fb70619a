/*
 * Wraps the Windows registry as the program's settings store. Each static string property maps to
 * one value, either under a sub-key of the current-user Config root or under the license key, and
 * the bool and number helpers interpret those strings. Every read goes through GetRegestryValue
 * and every write through SetRegistryValue. Both swallow exceptions, clear the shared static
 * ErrMsg at the start of each call and put any error message there. Most string getters then
 * replace ErrMsg with a user-facing prompt when the stored value is empty, so ErrMsg describes
 * only the most recent access and must be read right after it. GetPrinterType picks a printer kind
 * by probing a device driver, then falls back to the program's loaded configuration.
 */
using System;

namespace QUAVADEX.Util
{
    /// <summary>
    /// PDARegistry Class Implementation
    /// </summary>
    public class PDARegistry
    {

        #region Constants to Registry Access

        private const string KEY_SYNC = @"Sync";
        private const string KEY_DOCS = @"Documentos";



        private const string KEY_HKLM = "HKEY_LOCAL_MACHINE";
        private const string KEY_HKCU = "HKEY_CURRENT_USER";
        /// <summary>
        /// KEY_SOFTWARE, KEY_TI, KEY_PICKING and KEY_CONFIG are joined with backslashes only in
        /// CheckRstryCfgPth, which opens them under the local-machine hive. The full-path constants
        /// below spell out the same segments for the current-user hive.
        /// </summary>
        private const string KEY_SOFTWARE = @"Software";
        private const string KEY_TI = @"TI - PrileDex";
        private const string KEY_PICKING = @"PreAutovenda";
        private const string KEY_CONFIG = @"Config";
        private const string KEY_LICENSE = @"License";


        /// <summary>
        /// Registry.GetValue and Registry.SetValue need a key name that begins with a root hive
        /// name, which is why this is a full path. License and DevName read this key, which sits
        /// beside the application key rather than under Config, so they are kept apart from every
        /// setting reached through KEY_FULLCONFIG.
        /// </summary>
        private const string KEY_FULLLICENSE = @"HKEY_CURRENT_USER\Software\TI - PrileDex\License";
        private const string KEY_FULLPICKING = @"HKEY_CURRENT_USER\Software\TI - PrileDex\PreAutovenda";
        /// <summary>
        /// Root of almost every setting. A sub-key is appended as KEY_FULLCONFIG + @"\" + sub-key.
        /// For example, with KEY_SYNCART this gives "HKEY_CURRENT_USER\Software\TI -
        /// PrileDex\PreAutovenda\Config\Sync\Artigos".
        /// </summary>
        private const string KEY_FULLCONFIG = @"HKEY_CURRENT_USER\Software\TI - PrileDex\PreAutovenda\Config";
        /// <summary>
        /// Value name for AppOnOff, stored directly in the Config key rather than in one of its
        /// sub-keys.
        /// </summary>
        private const string VN_APPONOFF = @"VN_APPONOFF";

        /// <summary>
        /// App ON/OFF
        /// </summary>
        public static string AppOnOff
        {
            // A missing or unreadable value comes back as the empty default, and unlike most
            // getters here no prompt is put in ErrMsg.
            get { return (string)GetRegestryValue(KEY_FULLCONFIG, VN_APPONOFF, string.Empty); }
            // The bool result of SetRegistryValue is dropped, as in every setter in this class, so
            // a failed write is visible only through ErrMsg.
            set { SetRegistryValue(KEY_FULLCONFIG, VN_APPONOFF, value, Microsoft.Win32.RegistryValueKind.String); }
        }
        private const string KEY_DEVICE = @"Device";
        /// <summary>
        /// Value names read by DevName and License, both under KEY_FULLLICENSE rather than under
        /// Config.
        /// </summary>
        private const string VN_DEV_NAME = @"VN_DEV_NAME";
        private const string VN_DEV_LICENSE = @"VN_DEV_LICENSE";


        /// <summary>
        /// Error msg
        /// </summary>
        public static string ErrMsg { get; private set; }

        #region Device Synchronization Registry Keys



        /// <summary>
        /// Sub-key of Config that holds VN_DBPATH, which BDpath reads and DBPathFull builds on.
        /// </summary>
        private const string KEY_DATABASE = @"Database";
        private const string VN_DBPATH = @"VN_DBPATH";
        /// <summary>
        /// Public file name that DBPathFull appends to the stored folder.
        /// </summary>
        public const string DB_NAME = @"BelsaVia_AutoPv.SDF";
        public const string DB_FOLDER = @"BELSAVIA_BD";
        private const string VN_DBNAME = @"VN_DBNAME";


        /// <summary>
        /// Sub-key of Config shared by UsrName, UsrPwd, ServerAddr, Port and PortLocal.
        /// </summary>
        private const string KEY_CONNECTION = @"Connection";
        private const string VN_IP = @"VN_IP";
        private const string VN_USRNAME = @"VN_USRNAME";
        private const string VN_USR_PWD = @"VN_USR_PWD";
        private const string VN_PORT = @"VN_PORT";
        private const string VN_LOCALSERVERPORT = @"VN_LOCALSERVERPORT";


        //Sync Artigo

        private const string KEY_SYNCART = @"Sync\Artigos";
        /// <summary>
        /// These value names live under Config\Sync\Artigos. KEY_SYNCART already contains a
        /// backslash, so they sit two levels below Config.
        /// </summary>
        private const string VN_ART_SYNC_LASTDATE = @"VN_ART_SYNC_LASTDATE";
        private const string VN_ART_SYNC_ARM = @"VN_ART_SYNC_ARM";
        private const string VN_ART_SYNC_CODTYPE = @"VN_ART_SYNC_CODTYPE";
        private const string VN_ART_SYNC_PRYCE = @"VN_ART_SYNC_PRYCE";
        private const string VN_ART_SYNC_DESIGN = @"VN_ART_SYNC_DESIGN";
        private const string VN_ART_SYNC_BEG = @"VN_ART_SYNC_BEG";
        private const string VN_ART_SYNC_END = @"VN_ART_SYNC_END";
        private const string VN_ART_SYNC_MARCAS = @"VN_ART_SYNC_MARCAS";
        private const string VN_ART_SYNC_MARCAS_INCLUDE = @"VN_ART_SYNC_MARCAS_INCLUDE";
        public const ushort ART_CODPRINCIPAL = 0;


        //Sync Terceiros
        private const string KEY_SYNCTER = @"Sync\Terceiros";
        /// <summary>
        /// Value names under Config\Sync\Terceiros, used by DtSyncTer, TerBeg, TerEnd, TerMarcas
        /// and TerMarcasInclude.
        /// </summary>
        private const string VN_TER_SYNC_LASTDATE = @"VN_TER_SYNC_LASTDATE";
        private const string VN_TER_SYNC_BEG = @"VN_TER_SYNC_BEG";
        private const string VN_TER_SYNC_END = @"VN_TER_SYNC_END";
        private const string VN_TER_SYNC_MARCAS = @"VN_TER_SYNC_MARCAS";
        private const string VN_TER_SYNC_MARCAS_INCLUDE = @"VN_TER_SYNC_MARCAS_INCLUDE";


        //Documentos de Entrada Saida
        private const string KEY_SYNCDOCS = @"Sync\Documentos";
        /// <summary>
        /// All of these value names live under Config\Sync\Documentos, as do the four line-ordering
        /// names declared below.
        /// </summary>
        private const string VN_DOC_ENTRADA_STOCK = @"VN_DOC_ENTRADA_STOCK";
        private const string VN_DOC_SAIDA_STOCK = @"VN_DOC_SAIDA_STOCK";
        private const string VN_DOCLIST_AUTOSYNC_INPUT = @"VN_DOCLIST_AUTOSYNC_INPUT";
        private const string VN_DOCLIST_AUTOSYNC_OUTPUT = @"VN_DOCLIST_AUTOSYNC_OUTPUT";
        private const string VN_DOC_NRDAYS_HISTORY = @"VN_DOC_NRDAYS_HISTORY";
        /// <summary>
        /// The two radio-style values and the checkbox value are read as flags by
        /// DocHistoryByNrDias, DocHistoryByNrDocumentos and DocHistoryByCLiente, where only the
        /// string "1" counts as set.
        /// </summary>
        private const string VN_DOCHISTORY_RADIO_BY_NRDAYS = @"VN_DOCHISTORY_RADIO_BY_NRDAYS";
        private const string VN_DOCHISTORY_RADIO_BY_NRDOCS = @"VN_DOCHISTORY_RADIO_BY_NRDOCS";
        private const string VN_DOCHISTORY_CHECKBOX_BY_CLIENT = @"VN_DOCHISTORY_CHECKBOX_BY_CLIENT";

        //Ordenar Linhas Documento
        private const string VN_ORD_CHECKBOX_DSC = @"VN_ORD_CHECKBOX_DSC";
        /// <summary>
        /// Ordering flags stored beside the document values; their getters never set an ErrMsg
        /// prompt.
        /// </summary>
        private const string VN_ORD_RADIO_BY_CODART = @"VN_ORD_RADIO_BY_CODART";
        private const string VN_ORD_RADIO_BY_QTD = @"VN_ORD_RADIO_BY_QTD";
        private const string VN_ORD_RADIO_BY_DESINGART = @"VN_ORD_RADIO_BY_DESINGART";


        //key Terceiros
        private const string KEY_TERCEIROS = @"Terceiros";
        /// <summary>
        /// Value names under Config\Terceiros. VN_PREFCONTA is declared with the current-account
        /// constants, but PrefContaCli also reads it from this sub-key.
        /// </summary>
        private const string VN_NRVENDEDOR = @"VN_NRVENDEDOR";
        private const string VN_NOMEVENDEDOR = @"VN_NOMEVENDEDOR";
        private const string VN_NR_TERC_EMPRESA = @"VN_NR_TERC_EMPRESA";
        private const string VN_NRDIGITOS_TER = @"VN_NRDIGITOS_TER";
        private const string VN_NRDIGITOS_FILIAL = @"VN_NRDIGITOS_FILIAL";
        private const string VN_NrCliI = @"VN_NrCliI";
        private const string VN_NrCliF = @"VN_NrCliF";


        //key artigos
        private const string KEY_ARTIGOS = "Artigos";


        //Key conta corrente
        private const string KEY_CCORRENTE = "C.Corrente";
        /// <summary>
        /// NrDaysCCSync reads VN_CC_NRDAYS_SYNC from the C.Corrente sub-key, while PrefContaCli
        /// reads VN_PREFCONTA from Config\Terceiros.
        /// </summary>
        private const string VN_PREFCONTA = "VN_PREFCONTA";
        private const string VN_CC_NRDAYS_SYNC = "VN_CC_NRDAYS_SYNC";

        //Key Impressora
        private const string KEY_PRINTER = @"Printer";
        /// <summary>
        /// Values under Config\Printer, read by PrnPort and FlagGrphPrinter.
        /// </summary>
        private const string VN_PRINTER_PORT = @"VN_PRINTER_PORT";
        private const string VN_PRINTER_GRPH = @"VN_PRINTER_GRPH";

        //Keys Plugins
        private const string KEY_PLUGINS = @"Plugins";
        /// <summary>
        /// Read by PluginName under Config\Plugins.
        /// </summary>
        private const string VN_PLG_NAME = @"VN_PLG_NAME";


        //Key Company
        private const string KEY_COMPANY = @"Company";
        /// <summary>
        /// Values under Config\Company: the daily-stock flag, the three decimal-count settings and
        /// the ten price flags below.
        /// </summary>
        private const string VN_FLG_ACCDAILYSTOCK = @"VN_FLG_ACCDAILYSTOCK";
        /// <summary>
        /// The three decimal counts are stored as strings, so the number of places reaches callers
        /// as text.
        /// </summary>
        private const string VN_DECIMALS_QTD = @"VN_DECIMALS_QTD";
        private const string VN_DECIMALS_VALUE = @"VN_DECIMALS_VALUE";
        private const string VN_DECIMALS_PRICE = @"VN_DECIMALS_PRICE";

        private const string KEY_PV_IVA = @"PriceWithIVA";
        /// <summary>
        /// Pv0WIVA to Pv9WIVA store these ten names under KEY_COMPANY (Config\Company), and
        /// PvWithIVA and SetPvWithIVA reach them by index 0 to 9.
        /// </summary>
        private const string VN_PV0_WITH_IVA = @"VN_PV0_WITH_IVA";
        private const string VN_PV1_WITH_IVA = @"VN_PV1_WITH_IVA";
        private const string VN_PV2_WITH_IVA = @"VN_PV2_WITH_IVA";
        private const string VN_PV3_WITH_IVA = @"VN_PV3_WITH_IVA";
        private const string VN_PV4_WITH_IVA = @"VN_PV4_WITH_IVA";
        private const string VN_PV5_WITH_IVA = @"VN_PV5_WITH_IVA";
        private const string VN_PV6_WITH_IVA = @"VN_PV6_WITH_IVA";
        private const string VN_PV7_WITH_IVA = @"VN_PV7_WITH_IVA";
        private const string VN_PV8_WITH_IVA = @"VN_PV8_WITH_IVA";
        private const string VN_PV9_WITH_IVA = @"VN_PV9_WITH_IVA";


        //Key Configuration
        private const string KEY_CONFIGURATION = @"KeyConfig";
        /// <summary>
        /// Read under Config\KeyConfig by KeyBrowse, which stores a DWORD, and by
        /// KeyBrowseDescription, which stores a string.
        /// </summary>
        private const string VN_KEY_BROWSE = @"VN_KEY_BROWSE";
        private const string VN_KEY_BROWSEDESCRITION = @"VN_KEY_BROWSEDESCRITION";

        #endregion

        #endregion


        /// <summary>
        /// SetRegestryValue
        /// </summary>
        /// <param name="keyname"></param>
        /// <param name="valuename"></param>
        /// <param name="value"></param>
        /// <param name="valuekind"></param>
        /// <returns></returns>
        public static bool SetRegistryValue(string keyname, string valuename, object value, Microsoft.Win32.RegistryValueKind valuekind)
        {
            // Cleared first so that a successful write leaves ErrMsg empty rather than holding an
            // earlier message.
            ErrMsg = string.Empty;
            // Stays false unless Registry.SetValue returns without throwing.
            bool bValue = false;
            try
            {
                // Registry.SetValue creates any missing keys along the path. keyname must start
                // with a root hive name, so every caller passes a full path built from
                // KEY_FULLCONFIG or KEY_FULLLICENSE.
                Microsoft.Win32.Registry.SetValue(keyname, valuename, value, valuekind);
                bValue = true;
            }
            catch (ArgumentNullException e) { ErrMsg = e.Message; }
            catch (ArgumentException e) { ErrMsg = e.Message; }
            catch (UnauthorizedAccessException e) { ErrMsg = e.Message; }
            catch (System.Security.SecurityException e) { ErrMsg = e.Message; }
            catch (Exception e) { ErrMsg = e.Message; }
            // Each catch stores only the exception message, so true means the value was written
            // and false means ErrMsg holds the reason. The ArgumentNullException catch has to come
            // before the ArgumentException one because it derives from it.
            return bValue;
        }

        /// <summary>
        /// GetRegestryValue
        /// </summary>
        /// <param name="keyname"></param>
        /// <param name="valuename"></param>
        /// <param name="defaultvalue"></param>
        /// <returns></returns>
        public static object GetRegestryValue(string keyname, string valuename, object defaultvalue)
        {
            // Reset before the read, so any later non-empty ErrMsg comes from this call or from
            // the calling getter's own prompt.
            ErrMsg = string.Empty;
            try
            {
                // Registry.GetValue returns defaultvalue when the value name is absent but null
                // when the key itself does not exist, and the next line folds both cases into
                // defaultvalue. For example, on a device with no Config\Sync\Artigos key,
                // DtSyncArt gets null here and returns the empty string.
                object val = Microsoft.Win32.Registry.GetValue(keyname, valuename, defaultvalue);
                return (val == null) ? defaultvalue : val;
            }
            catch (ArgumentException e) { ErrMsg = e.Message; }
            catch (System.Security.SecurityException e) { ErrMsg = e.Message; }
            catch (System.IO.IOException e) { ErrMsg = e.Message; }
            catch (Exception e) { ErrMsg = e.Message; }
            // Reached only after an exception. The caller gets the default, and most string
            // getters then overwrite the exception text in ErrMsg with their own prompt because
            // the result is empty.
            return defaultvalue;
        }


        /// <summary>
        /// Shared scratch field. Every string getter overwrites it with its latest read and returns
        /// it, so it carries no meaning between calls.
        /// </summary>
        private static string m_r = string.Empty;
        /// <summary>
        /// Data última sincronização Terceiros
        /// </summary>
        public static string DtSyncTer
        {
            get
            {
                // Path is KEY_FULLCONFIG plus Sync\Terceiros. The string cast relies on the value
                // having been written as a string, which the setter does with
                // RegistryValueKind.String.
                m_r = (string)GetRegestryValue(KEY_FULLCONFIG + @"\" + KEY_SYNCTER, VN_TER_SYNC_LASTDATE, string.Empty);
                // Only an empty result sets the prompt, so a missing key, a missing value, a read
                // failure and a stored empty string all look the same to the caller.
                if (m_r == string.Empty)
                    ErrMsg = "Configurar a data de sincronização de clientes.";

                return m_r;
            }
            // Stored exactly as given. No date format is applied or checked here, so readers must
            // parse the same text the writer stored.
            set { SetRegistryValue(KEY_FULLCONFIG + @"\" + KEY_SYNCTER, VN_TER_SYNC_LASTDATE, value, Microsoft.Win32.RegistryValueKind.String); }
        }
        /// <summary>
        /// Cód Terceiro Inicial
        /// </summary>
        public static string TerBeg
        {
            get
            {
                // Start of the code range, kept as text; nothing here compares it with TerEnd.
                m_r = (string)GetRegestryValue(KEY_FULLCONFIG + @"\" + KEY_SYNCTER, VN_TER_SYNC_BEG, string.Empty);
                if (m_r == string.Empty)
                    ErrMsg = "Configurar o cliente inicial.";

                return m_r;
            }
            set { SetRegistryValue(KEY_FULLCONFIG + @"\" + KEY_SYNCTER, VN_TER_SYNC_BEG, value, Microsoft.Win32.RegistryValueKind.String); }
        }
        /// <summary>
        /// Cód Terceiro Final
        /// </summary>
        public static string TerEnd
        {
            get
            {
                m_r = (string)GetRegestryValue(KEY_FULLCONFIG + @"\" + KEY_SYNCTER, VN_TER_SYNC_END, string.Empty);
                if (m_r == string.Empty)
                    ErrMsg = "Configurar o cliente final.";

                return m_r;
            }
            set { SetRegistryValue(KEY_FULLCONFIG + @"\" + KEY_SYNCTER, VN_TER_SYNC_END, value, Microsoft.Win32.RegistryValueKind.String); }
        }

        /// <summary>
        /// Marca incluir ou excluir Marcas Terceiro
        /// </summary>
        public static string TerMarcasInclude
        {
            get
            {
                // An empty include flag sets ErrMsg to the empty string, so unlike its siblings it
                // yields no prompt, and IncludeMarcasTerceiro then reads empty as false.
                m_r = (string)GetRegestryValue(KEY_FULLCONFIG + @"\" + KEY_SYNCTER, VN_TER_SYNC_MARCAS_INCLUDE, string.Empty);
                if (m_r == string.Empty)
                    ErrMsg = "";

                return m_r;
            }
            set { SetRegistryValue(KEY_FULLCONFIG + @"\" + KEY_SYNCTER, VN_TER_SYNC_MARCAS_INCLUDE, value, Microsoft.Win32.RegistryValueKind.String); }
        }
        /// <summary>
        /// Lista de marcas Terceiro
        /// </summary>
        public static string TerMarcas
        {
            get
            {
                // Returned exactly as stored; this class does not split or check the list.
                m_r = (string)GetRegestryValue(KEY_FULLCONFIG + @"\" + KEY_SYNCTER, VN_TER_SYNC_MARCAS, string.Empty);
                if (m_r == string.Empty)
                    ErrMsg = "Inserir marcas de terceiro";

                return m_r;
            }
            set { SetRegistryValue(KEY_FULLCONFIG + @"\" + KEY_SYNCTER, VN_TER_SYNC_MARCAS, value, Microsoft.Win32.RegistryValueKind.String); }
        }

        /// <summary>
        /// Data última sincronização
        /// </summary>
        public static string DtSyncArt
        {
            get
            {
                // Same pattern as DtSyncTer, but under Config\Sync\Artigos.
                m_r = (string)GetRegestryValue(KEY_FULLCONFIG + @"\" + KEY_SYNCART, VN_ART_SYNC_LASTDATE, string.Empty);
                if (m_r == string.Empty)
                    ErrMsg = "Configurar a data de sincronização de artigos.";

                return m_r;
            }
            set { SetRegistryValue(KEY_FULLCONFIG + @"\" + KEY_SYNCART, VN_ART_SYNC_LASTDATE, value, Microsoft.Win32.RegistryValueKind.String); }
        }
        /// <summary>
        /// Número Armazém
        /// </summary>
        public static string ArmSyncArt
        {
            get
            {
                m_r = (string)GetRegestryValue(KEY_FULLCONFIG + @"\" + KEY_SYNCART, VN_ART_SYNC_ARM, string.Empty);
                if (m_r == string.Empty)
                    ErrMsg = "Seleccionar o armazém";

                return m_r;
            }
            set { SetRegistryValue(KEY_FULLCONFIG + @"\" + KEY_SYNCART, VN_ART_SYNC_ARM, value, Microsoft.Win32.RegistryValueKind.String); }
        }
        /// <summary>
        /// Tipo código de artigo
        /// </summary>
        public static string CodSyncArt
        {
            get
            {
                // CodSyncArt, DscSyncArt and PrcSyncArt each store a selection as raw text;
                // nothing here maps it to a number or checks its range.
                m_r = (string)GetRegestryValue(KEY_FULLCONFIG + @"\" + KEY_SYNCART, VN_ART_SYNC_CODTYPE, string.Empty);
                if (m_r == string.Empty)
                    ErrMsg = "Seleccionar o código de artigo";

                return m_r;
            }
            set { SetRegistryValue(KEY_FULLCONFIG + @"\" + KEY_SYNCART, VN_ART_SYNC_CODTYPE, value, Microsoft.Win32.RegistryValueKind.String); }
        }
        /// <summary>
        /// Tipo descrição de artigo
        /// </summary>
        public static string DscSyncArt
        {
            get
            {
                m_r = (string)GetRegestryValue(KEY_FULLCONFIG + @"\" + KEY_SYNCART, VN_ART_SYNC_DESIGN, string.Empty);
                if (m_r == string.Empty)
                    ErrMsg = "Seleccionar a descrição de artigo";

                return m_r;
            }
            set { SetRegistryValue(KEY_FULLCONFIG + @"\" + KEY_SYNCART, VN_ART_SYNC_DESIGN, value, Microsoft.Win32.RegistryValueKind.String); }
        }
        /// <summary>
        /// Tipo preço de artigo
        /// </summary>
        public static string PrcSyncArt
        {
            get
            {
                m_r = (string)GetRegestryValue(KEY_FULLCONFIG + @"\" + KEY_SYNCART, VN_ART_SYNC_PRYCE, string.Empty);
                if (m_r == string.Empty)
                    ErrMsg = "Seleccionar o preço de artigo";

                return m_r;
            }
            set { SetRegistryValue(KEY_FULLCONFIG + @"\" + KEY_SYNCART, VN_ART_SYNC_PRYCE, value, Microsoft.Win32.RegistryValueKind.String); }
        }
        /// <summary>
        /// Chave Pesquisa Inicial
        /// </summary>
        public static string ArtBeg
        {
            get
            {
                // ArtBeg and ArtEnd bound the article range as free text, and neither getter
                // compares the two.
                m_r = (string)GetRegestryValue(KEY_FULLCONFIG + @"\" + KEY_SYNCART, VN_ART_SYNC_BEG, string.Empty);
                if (m_r == string.Empty)
                    ErrMsg = "Inserir o código inicial do artigo";
                return m_r;
            }
            set { SetRegistryValue(KEY_FULLCONFIG + @"\" + KEY_SYNCART, VN_ART_SYNC_BEG, value, Microsoft.Win32.RegistryValueKind.String); }
        }
        /// <summary>
        /// Chave Pesquisa Final
        /// </summary>
        public static string ArtEnd
        {
            get
            {
                m_r = (string)GetRegestryValue(KEY_FULLCONFIG + @"\" + KEY_SYNCART, VN_ART_SYNC_END, string.Empty);
                if (m_r == string.Empty)
                    ErrMsg = "Inserir o código final do artigo";
                return m_r;
            }
            set { SetRegistryValue(KEY_FULLCONFIG + @"\" + KEY_SYNCART, VN_ART_SYNC_END, value, Microsoft.Win32.RegistryValueKind.String); }
        }
        /// <summary>
        /// Marca incluir ou excluir Marcas Artigo
        /// </summary>
        public static string ArtMarcasInclude
        {
            get
            {
                // As with TerMarcasInclude, an empty value gives no prompt and IncludeMarcasArtigo
                // treats it as false.
                m_r = (string)GetRegestryValue(KEY_FULLCONFIG + @"\" + KEY_SYNCART, VN_ART_SYNC_MARCAS_INCLUDE, string.Empty);
                if (m_r == string.Empty)
                    ErrMsg = "";

                return m_r;
            }
            set { SetRegistryValue(KEY_FULLCONFIG + @"\" + KEY_SYNCART, VN_ART_SYNC_MARCAS_INCLUDE, value, Microsoft.Win32.RegistryValueKind.String); }
        }
        /// <summary>
        /// Lista de marcas Artigo
        /// </summary>
        public static string ArtMarcas
        {
            get
            {
                m_r = (string)GetRegestryValue(KEY_FULLCONFIG + @"\" + KEY_SYNCART, VN_ART_SYNC_MARCAS, string.Empty);
                if (m_r == string.Empty)
                    ErrMsg = "Inserir marcas de artigo";

                return m_r;
            }
            set { SetRegistryValue(KEY_FULLCONFIG + @"\" + KEY_SYNCART, VN_ART_SYNC_MARCAS, value, Microsoft.Win32.RegistryValueKind.String); }
        }
        /// <summary>
        /// Licença
        /// </summary>
        public static string License
        {
            get
            {
                // Read from the license key rather than Config, so nothing written under
                // KEY_FULLCONFIG affects it.
                m_r = (string)GetRegestryValue(KEY_FULLLICENSE, VN_DEV_LICENSE, string.Empty);
                if (m_r == string.Empty)
                    ErrMsg = "Inserir a licença";
                return m_r;
            }
            set { SetRegistryValue(KEY_FULLLICENSE, VN_DEV_LICENSE, value, Microsoft.Win32.RegistryValueKind.String); }
        }

        /// <summary>
        /// User Name
        /// </summary>
        public static string UsrName
        {
            get
            {
                // The connection values share Config\Connection, and each getter checks only for
                // emptiness, not format.
                m_r = (string)GetRegestryValue(KEY_FULLCONFIG + @"\" + KEY_CONNECTION, VN_USRNAME, string.Empty);
                if (m_r == string.Empty)
                    ErrMsg = "Inserir o nome do utilizador";
                return m_r;
            }
            set { SetRegistryValue(KEY_FULLCONFIG + @"\" + KEY_CONNECTION, VN_USRNAME, value, Microsoft.Win32.RegistryValueKind.String); }
        }
        /// <summary>
        /// User Password
        /// </summary>
        public static string UsrPwd
        {
            get
            {
                m_r = (string)GetRegestryValue(KEY_FULLCONFIG + @"\" + KEY_CONNECTION, VN_USR_PWD, string.Empty);
                if (m_r == string.Empty)
                    ErrMsg = "Inserir a palavra passe";

                return m_r;
            }
            set { SetRegistryValue(KEY_FULLCONFIG + @"\" + KEY_CONNECTION, VN_USR_PWD, value, Microsoft.Win32.RegistryValueKind.String); }
        }

        /// <summary>
        /// Server address
        /// </summary>
        public static string ServerAddr
        {
            get
            {
                // The server address is returned as text; no parsing into an address happens here.
                m_r = (string)GetRegestryValue(KEY_FULLCONFIG + @"\" + KEY_CONNECTION, VN_IP, string.Empty);
                if (m_r == string.Empty)
                    ErrMsg = "Inserir o endereço do servidor";

                return m_r;
            }
            set { SetRegistryValue(KEY_FULLCONFIG + @"\" + KEY_CONNECTION, VN_IP, value, Microsoft.Win32.RegistryValueKind.String); }
        }
        /// <summary>
        /// Port server
        /// </summary>
        public static string Port
        {
            get
            {
                // The port is kept as a string, so callers must convert it and handle a
                // non-numeric value themselves.
                m_r = (string)GetRegestryValue(KEY_FULLCONFIG + @"\" + KEY_CONNECTION, VN_PORT, string.Empty);
                if (m_r == string.Empty)
                    ErrMsg = "Inserir a porta para conectar ao  servidor";
                return m_r;
            }
            set { SetRegistryValue(KEY_FULLCONFIG + @"\" + KEY_CONNECTION, VN_PORT, value, Microsoft.Win32.RegistryValueKind.String); }
        }

        /// <summary>
        /// Nome Dispositivo
        /// </summary>
        public static string DevName
        {
            get
            {
                // Stored beside the license value under KEY_FULLLICENSE.
                m_r = (string)GetRegestryValue(KEY_FULLLICENSE, VN_DEV_NAME, string.Empty);
                if (m_r == string.Empty)
                    ErrMsg = "Inserir o nome para o dispositivo";

                return m_r;
            }
            set { SetRegistryValue(KEY_FULLLICENSE, VN_DEV_NAME, value, Microsoft.Win32.RegistryValueKind.String); }
        }

        /// <summary>
        /// List of Doc to Input file server
        /// </summary>
        public static string ListSyncDoc
        {
            // Alias with no storage of its own. Both accessors go through TpDocAutoSyncInput, so
            // reading an empty value here sets that property's prompt.
            get { return TpDocAutoSyncInput; }
            set { TpDocAutoSyncInput = value; }
        }

        /// <summary>
        /// Printer Port
        /// </summary>
        public static string PrnPort
        {
            get
            {
                // Printer port name, kept as text under Config\Printer.
                m_r = (string)GetRegestryValue(KEY_FULLCONFIG + @"\" + KEY_PRINTER, VN_PRINTER_PORT, string.Empty);
                if (m_r == string.Empty)
                    ErrMsg = "Configurar a porta da impressora.";

                return m_r;
            }
            set { SetRegistryValue(KEY_FULLCONFIG + @"\" + KEY_PRINTER, VN_PRINTER_PORT, value, Microsoft.Win32.RegistryValueKind.String); }
        }

        /// <summary>
        /// Nome vendedor
        /// </summary>
        public static string NomeVendedorCC
        {
            get
            {
                // The seller's name and number share Config\Terceiros with the customer-number
                // range and the digit counts.
                m_r = (string)GetRegestryValue(KEY_FULLCONFIG + @"\" + KEY_TERCEIROS, VN_NOMEVENDEDOR, string.Empty);
                if (m_r == string.Empty)
                    ErrMsg = "Inserir o número do vendedor.";

                return m_r;
            }
            set { SetRegistryValue(KEY_FULLCONFIG + @"\" + KEY_TERCEIROS, VN_NOMEVENDEDOR, value, Microsoft.Win32.RegistryValueKind.String); }
        }

        /// <summary>
        /// Número vendedor
        /// </summary>
        public static string NrVendedorCC
        {
            get
            {
                m_r = (string)GetRegestryValue(KEY_FULLCONFIG + @"\" + KEY_TERCEIROS, VN_NRVENDEDOR, string.Empty);
                if (m_r == string.Empty)
                    ErrMsg = "Inserir o número de vendedor para a importação dos registos da Conta Corrente.";

                return m_r;
            }
            set { SetRegistryValue(KEY_FULLCONFIG + @"\" + KEY_TERCEIROS, VN_NRVENDEDOR, value, Microsoft.Win32.RegistryValueKind.String); }
        }

        /// <summary>
        /// Nº de cliente inicial Belsavia para os clientes criados neste terminal
        /// </summary>
        public static string NrCliI
        {
            get
            {
                // NrCliI and NrCliF hold the bounds for customer numbers made on this terminal, as
                // text; nothing here enforces an order between them.
                m_r = (string)GetRegestryValue(KEY_FULLCONFIG + @"\" + KEY_TERCEIROS, VN_NrCliI, string.Empty);
                if (m_r == string.Empty)
                    ErrMsg = "Inserir o valor mínimo para ser usado como número de cliente no BELSAVIA para os clientes criados neste terminal.";

                return m_r;
            }
            set { SetRegistryValue(KEY_FULLCONFIG + @"\" + KEY_TERCEIROS, VN_NrCliI, value, Microsoft.Win32.RegistryValueKind.String); }
        }

        /// <summary>
        /// Nº de cliente final Belsavia para os clientes criados neste terminal
        /// </summary>
        public static string NrCliF
        {
            get
            {
                m_r = (string)GetRegestryValue(KEY_FULLCONFIG + @"\" + KEY_TERCEIROS, VN_NrCliF, string.Empty);
                if (m_r == string.Empty)
                    ErrMsg = "Inserir o valor mínimo para ser usado como número de cliente no BELSAVIA para os clientes criados neste terminal.";

                return m_r;
            }
            set { SetRegistryValue(KEY_FULLCONFIG + @"\" + KEY_TERCEIROS, VN_NrCliF, value, Microsoft.Win32.RegistryValueKind.String); }
        }

        /// <summary>
        /// Prefixo de conta
        /// </summary>
        public static string PrefContaCli
        {
            get
            {
                // Read from Config\Terceiros, the same sub-key as the other third-party values.
                m_r = (string)GetRegestryValue(KEY_FULLCONFIG + @"\" + KEY_TERCEIROS, VN_PREFCONTA, string.Empty);
                if (m_r == string.Empty)
                    ErrMsg = "Inserir o prefixo de conta.";

                return m_r;
            }
            set { SetRegistryValue(KEY_FULLCONFIG + @"\" + KEY_TERCEIROS, VN_PREFCONTA, value, Microsoft.Win32.RegistryValueKind.String); }
        }

        /// <summary>
        /// Número de dígitos de terceiros
        /// </summary>
        public static string NrDigitosTer
        {
            get
            {
                // Digit counts are returned as text, and callers convert them.
                m_r = (string)GetRegestryValue(KEY_FULLCONFIG + @"\" + KEY_TERCEIROS, VN_NRDIGITOS_TER, string.Empty);
                if (m_r == string.Empty)
                    ErrMsg = "Inserir o número de dígitos de Terceiros.";

                return m_r;
            }
            set { SetRegistryValue(KEY_FULLCONFIG + @"\" + KEY_TERCEIROS, VN_NRDIGITOS_TER, value, Microsoft.Win32.RegistryValueKind.String); }
        }

        /// <summary>
        /// Número de dígitos de filial
        /// </summary>
        public static string NrDigitosFilial
        {
            get
            {
                m_r = (string)GetRegestryValue(KEY_FULLCONFIG + @"\" + KEY_TERCEIROS, VN_NRDIGITOS_FILIAL, string.Empty);
                if (m_r == string.Empty)
                    ErrMsg = "Inserir o número de dígitos de Filial.";

                return m_r;
            }
            set { SetRegistryValue(KEY_FULLCONFIG + @"\" + KEY_TERCEIROS, VN_NRDIGITOS_FILIAL, value, Microsoft.Win32.RegistryValueKind.String); }
        }

        /// <summary>
        /// Número de decimais a aceitar na quantidade
        /// </summary>
        public static string NrDecimaisQtd
        {
            get
            {
                // The decimal-count settings are plain strings under Config\Company; nothing here
                // limits them to a range.
                m_r = (string)GetRegestryValue(KEY_FULLCONFIG + @"\" + KEY_COMPANY, VN_DECIMALS_QTD, string.Empty);
                if (m_r == string.Empty)
                    ErrMsg = "Inserir o número de casas decimais para a quantidade.";

                return m_r;
            }
            set { SetRegistryValue(KEY_FULLCONFIG + @"\" + KEY_COMPANY, VN_DECIMALS_QTD, value, Microsoft.Win32.RegistryValueKind.String); }
        }

        /// <summary>
        /// Número de decimais no preço final
        /// </summary>
        public static string NrDecimaisPrecos
        {
            get
            {
                m_r = (string)GetRegestryValue(KEY_FULLCONFIG + @"\" + KEY_COMPANY, VN_DECIMALS_PRICE, string.Empty);
                if (m_r == string.Empty)
                    ErrMsg = "Inserir o número de casas decimais para os preços.";

                return m_r;
            }
            set { SetRegistryValue(KEY_FULLCONFIG + @"\" + KEY_COMPANY, VN_DECIMALS_PRICE, value, Microsoft.Win32.RegistryValueKind.String); }
        }
        /// <summary>
        /// Número de decimais na linha
        /// </summary>
        public static string NrDecimaisValores
        {
            get
            {
                m_r = (string)GetRegestryValue(KEY_FULLCONFIG + @"\" + KEY_COMPANY, VN_DECIMALS_VALUE, string.Empty);
                if (m_r == string.Empty)
                    ErrMsg = "Inserir o número de casas decimais para os valores.";

                return m_r;
            }
            set { SetRegistryValue(KEY_FULLCONFIG + @"\" + KEY_COMPANY, VN_DECIMALS_VALUE, value, Microsoft.Win32.RegistryValueKind.String); }
        }

        /// <summary>
        /// Lista de text files to input db server
        /// </summary>
        public static string TpDocEntradaStockSync
        {
            get
            {
                // Document-series settings under Config\Sync\Documentos; the stored text is
                // returned unchanged.
                m_r = (string)GetRegestryValue(KEY_FULLCONFIG + @"\" + KEY_SYNCDOCS, VN_DOC_ENTRADA_STOCK, string.Empty);
                if (m_r == string.Empty)
                    ErrMsg = "Inserir a série de documento de entrada para importar do ArtSOF.";

                return m_r;
            }
            set { SetRegistryValue(KEY_FULLCONFIG + @"\" + KEY_SYNCDOCS, VN_DOC_ENTRADA_STOCK, value, Microsoft.Win32.RegistryValueKind.String); }
        }

        /// <summary>
        /// Lista de text files to upload to Belsavia
        /// </summary>
        public static string TpDocSaidaStockSync
        {
            get
            {
                m_r = (string)GetRegestryValue(KEY_FULLCONFIG + @"\" + KEY_SYNCDOCS, VN_DOC_SAIDA_STOCK, string.Empty);
                if (m_r == string.Empty)
                    ErrMsg = "Inserir a série de documento de saída com stok disponível para enviar para o ArtSOF.";

                return m_r;
            }
            set { SetRegistryValue(KEY_FULLCONFIG + @"\" + KEY_SYNCDOCS, VN_DOC_SAIDA_STOCK, value, Microsoft.Win32.RegistryValueKind.String); }
        }

        /// <summary>
        /// Número de terceiro da empresa
        /// </summary>
        public static string NrTercEmpresa
        {
            get
            {
                m_r = (string)GetRegestryValue(KEY_FULLCONFIG + @"\" + KEY_TERCEIROS, VN_NR_TERC_EMPRESA, string.Empty);
                if (m_r == string.Empty)
                    ErrMsg = "Inserir o número de terceiro da empresa.";

                return m_r;
            }
            set { SetRegistryValue(KEY_FULLCONFIG + @"\" + KEY_TERCEIROS, VN_NR_TERC_EMPRESA, value, Microsoft.Win32.RegistryValueKind.String); }
        }        

        /// <summary>
        /// Filter History Documents
        /// </summary>
        public static string DocHistoryNrDays
        {
            get
            {
                // Raw text for the history window; DocHistoryNrDias converts it to a number.
                m_r = (string)GetRegestryValue(KEY_FULLCONFIG + @"\" + KEY_SYNCDOCS, VN_DOC_NRDAYS_HISTORY, string.Empty);
                if (m_r == string.Empty)
                    ErrMsg = "Inserir o nº de dias para o histórico de documentos enviados para o BELSAVIA.";

                return m_r;
            }
            set { SetRegistryValue(KEY_FULLCONFIG + @"\" + KEY_SYNCDOCS, VN_DOC_NRDAYS_HISTORY, value, Microsoft.Win32.RegistryValueKind.String); }
        }
        /// <summary>
        /// Nº dias para o historio de documentos
        /// </summary>
        /// <returns></returns>
        public static short DocHistoryNrDias()
        {
            // Value returned whenever parsing fails.
            short nrVal = 0;
            // short.Parse throws on empty, non-numeric or out-of-range text, and the empty catch
            // turns each case into 0. So "30" gives 30, "" gives 0, and "40000" overflows a short
            // and also gives 0. DocHistoryNrDays runs first, so an empty value also leaves its
            // prompt in ErrMsg.
            try { nrVal = short.Parse(DocHistoryNrDays); }
            catch { }
            return nrVal;
        }

        /// <summary>
        ///  Method to get the History Document
        /// </summary>
        public static string DocHistoryByNrDays
        {
            get
            {
                // One of two radio-style values. Nothing ties it to DocHistoryByNrDocs, so both
                // can be "1", or both empty, at the same time.
                m_r = (string)GetRegestryValue(KEY_FULLCONFIG + @"\" + KEY_SYNCDOCS, VN_DOCHISTORY_RADIO_BY_NRDAYS, string.Empty);
                if (m_r == string.Empty)
                    ErrMsg = "Selecionar o modo do histórico do documento.";

                return m_r;
            }
            set { SetRegistryValue(KEY_FULLCONFIG + @"\" + KEY_SYNCDOCS, VN_DOCHISTORY_RADIO_BY_NRDAYS, value, Microsoft.Win32.RegistryValueKind.String); }
        }
        /// <summary>
        /// Get History
        /// </summary>
        /// <returns></returns>
        public static bool DocHistoryByNrDias()
        {
            // True only for exactly "1"; "0", empty or any other text gives false.
            return DocHistoryByNrDays == "1" ? true : false;
        }

        /// <summary>
        /// Method to get the History SO Document
        /// </summary>
        public static string DocHistoryByNrDocs
        {
            get
            {
                m_r = (string)GetRegestryValue(KEY_FULLCONFIG + @"\" + KEY_SYNCDOCS, VN_DOCHISTORY_RADIO_BY_NRDOCS, string.Empty);
                if (m_r == string.Empty)
                    ErrMsg = "Selecionar o modo do histórico do documento.";

                return m_r;
            }
            set { SetRegistryValue(KEY_FULLCONFIG + @"\" + KEY_SYNCDOCS, VN_DOCHISTORY_RADIO_BY_NRDOCS, value, Microsoft.Win32.RegistryValueKind.String); }
        }
        /// <summary>
        /// GetHistory DocumentBySerie
        /// </summary>
        /// <returns></returns>
        public static bool DocHistoryByNrDocumentos()
        {
            // Same rule as DocHistoryByNrDias: only "1" is true.
            return DocHistoryByNrDocs == "1" ? true : false;
        }

        /// <summary>
        ///  Method to get the History Document by cliente
        /// </summary>
        public static string DocHistoryByClient
        {
            get
            {
                m_r = (string)GetRegestryValue(KEY_FULLCONFIG + @"\" + KEY_SYNCDOCS, VN_DOCHISTORY_CHECKBOX_BY_CLIENT, string.Empty);
                if (m_r == string.Empty)
                    ErrMsg = "Selecionar o modo do histórico do documento por cliente ou não.";

                return m_r;
            }
            set { SetRegistryValue(KEY_FULLCONFIG + @"\" + KEY_SYNCDOCS, VN_DOCHISTORY_CHECKBOX_BY_CLIENT, value, Microsoft.Win32.RegistryValueKind.String); }
        }
        /// <summary>
        /// Get History Document by cliente
        /// </summary>
        /// <returns></returns>
        public static bool DocHistoryByCLiente()
        {
            // Only "1" is true, so a missing checkbox value means the history is not filtered by
            // client.
            return DocHistoryByClient == "1" ? true : false;
        }

        /// <summary>
        /// List of Doc to Input file server
        /// </summary>
        public static string TpDocAutoSyncInput
        {
            get
            {
                // The list is held as one delimited string, and this class neither splits nor
                // checks it.
                m_r = (string)GetRegestryValue(KEY_FULLCONFIG + @"\" + KEY_SYNCDOCS, VN_DOCLIST_AUTOSYNC_INPUT, string.Empty);
                if (m_r == string.Empty)
                    ErrMsg = "Inserir a lista de tabelas para importar do ArtSOF(Ex:A;T;D;N;CC,CL,CD)A=Artigos;T=Terceiros;D=Documentos;N=Matriz de negociações;CC=Conta Corrente;CL=Campos tipo Lista;CD=Campos Definidos.";

                return m_r;
            }
            set { SetRegistryValue(KEY_FULLCONFIG + @"\" + KEY_SYNCDOCS, VN_DOCLIST_AUTOSYNC_INPUT, value, Microsoft.Win32.RegistryValueKind.String); }
        }
        /// <summary>
        /// List of Doc to Output file server
        /// </summary>
        public static string TpDocAutoSyncOutput
        {
            get
            {
                // Returned as one string, like the input list; callers split it.
                m_r = (string)GetRegestryValue(KEY_FULLCONFIG + @"\" + KEY_SYNCDOCS, VN_DOCLIST_AUTOSYNC_OUTPUT, string.Empty);
                if (m_r == string.Empty)
                    ErrMsg = "Inserir a lista de documentos para exportar para o ArtSOF(Ex:V040;V080;B040;B080).";

                return m_r;
            }
            set { SetRegistryValue(KEY_FULLCONFIG + @"\" + KEY_SYNCDOCS, VN_DOCLIST_AUTOSYNC_OUTPUT, value, Microsoft.Win32.RegistryValueKind.String); }
        }

        /// <summary>
        /// Printer mode Graphic
        /// </summary>
        public static string FlagGrphPrinter
        {
            get
            {
                // Flag read as text, which FlagGrphPrn turns into a bool. GetPrinterType does not
                // read this value.
                m_r = (string)GetRegestryValue(KEY_FULLCONFIG + @"\" + KEY_PRINTER, VN_PRINTER_GRPH, string.Empty);
                if (m_r == string.Empty)
                    ErrMsg = "Activar a flag para usar usar impressoras que permitem impressão de imagens.";

                return m_r;
            }
            set { SetRegistryValue(KEY_FULLCONFIG + @"\" + KEY_PRINTER, VN_PRINTER_GRPH, value, Microsoft.Win32.RegistryValueKind.String); }
        }

        /// <summary>
        /// Local Server Port
        /// </summary>
        public static string PortLocal
        {
            get
            {
                // Local server port, stored in the same Config\Connection sub-key as the remote
                // port.
                m_r = (string)GetRegestryValue(KEY_FULLCONFIG + @"\" + KEY_CONNECTION, VN_LOCALSERVERPORT, string.Empty);
                if (m_r == string.Empty)
                    ErrMsg = "Inserir a porta do servidor local";
                return m_r;
            }
            set { SetRegistryValue(KEY_FULLCONFIG + @"\" + KEY_CONNECTION, VN_LOCALSERVERPORT, value, Microsoft.Win32.RegistryValueKind.String); }
        }

        /// <summary>
        /// Get FlagGrphPrinter
        /// </summary>
        /// <returns></returns>
        public static bool FlagGrphPrn()
        {
            // Only "1" returns true, and an empty value also leaves the prompt from
            // FlagGrphPrinter in ErrMsg.
            string grphflag = FlagGrphPrinter;
            if (grphflag == "1")
                return true;
            else
                return false;
        }

        /// <summary>
        /// Name Plugin
        /// </summary>
        public static string PluginName
        {
            get
            {
                // The plugin name is returned as stored text, with no check that it names
                // anything.
                m_r = (string)GetRegestryValue(KEY_FULLCONFIG + @"\" + KEY_PLUGINS, VN_PLG_NAME, string.Empty);
                if (m_r == string.Empty)
                    ErrMsg = "Inserir o nome do Plugin para ser carregado pela aplicação.";

                return m_r;
            }
            set { SetRegistryValue(KEY_FULLCONFIG + @"\" + KEY_PLUGINS, VN_PLG_NAME, value, Microsoft.Win32.RegistryValueKind.String); }
        }

        /// <summary>
        /// FlagDailyStock
        /// </summary>
        public static string FlagDailyStock
        {
            get
            {
                // Daily-stock flag under Config\Company, which AccDailyStock interprets.
                m_r = (string)GetRegestryValue(KEY_FULLCONFIG + @"\" + KEY_COMPANY, VN_FLG_ACCDAILYSTOCK, string.Empty);
                if (m_r == string.Empty)
                    ErrMsg = "Activar a flag para acumular Stock diário.";

                return m_r;
            }
            set { SetRegistryValue(KEY_FULLCONFIG + @"\" + KEY_COMPANY, VN_FLG_ACCDAILYSTOCK, value, Microsoft.Win32.RegistryValueKind.String); }
        }
        /// <summary>
        /// GetFlagDailyStock
        /// </summary>
        /// <returns></returns>
        public static bool AccDailyStock()
        {
            // Reads through FlagDailyStock, where only "1" is true; the local variable here holds
            // the daily-stock flag.
            string grphflag = FlagDailyStock;
            if (grphflag == "1")
                return true;
            else
                return false;
        }

        /// <summary>
        /// Indica se ordena os Documents by Cod Artigo
        /// OR by DESIGN
        /// OR By QTD
        /// </summary>
        public static string OrdLanASC
        {
            get
            {
                // These four ordering getters return the raw value and, unlike most getters, set
                // no prompt when it is empty, although GetRegestryValue still clears ErrMsg.
                return (string)GetRegestryValue(KEY_FULLCONFIG + @"\" + KEY_SYNCDOCS, VN_ORD_CHECKBOX_DSC, string.Empty);
            }
            set { SetRegistryValue(KEY_FULLCONFIG + @"\" + KEY_SYNCDOCS, VN_ORD_CHECKBOX_DSC, value, Microsoft.Win32.RegistryValueKind.String); }
        }
        /// <summary>
        /// Indica se ordena os Documents pelo Cod Artigo
        /// OR by DESIGN
        /// OR By QTD
        /// </summary>
        public static string OrdLanByCODART
        {
            get
            {
                // One of three radio-style values. Nothing here keeps exactly one of the three
                // set, so callers decide what happens when several or none are "1".
                return (string)GetRegestryValue(KEY_FULLCONFIG + @"\" + KEY_SYNCDOCS, VN_ORD_RADIO_BY_CODART, string.Empty);
            }
            set { SetRegistryValue(KEY_FULLCONFIG + @"\" + KEY_SYNCDOCS, VN_ORD_RADIO_BY_CODART, value, Microsoft.Win32.RegistryValueKind.String); }
        }
        /// <summary>
        /// Indica se ordena os Documents by QTD
        /// OR By Cod Artigo
        /// OR by DESIGN
        /// </summary>
        public static string OrdLanByQTD
        {
            get
            {
                // Same raw read as the other ordering values, under Config\Sync\Documentos.
                return (string)GetRegestryValue(KEY_FULLCONFIG + @"\" + KEY_SYNCDOCS, VN_ORD_RADIO_BY_QTD, string.Empty);
            }
            set { SetRegistryValue(KEY_FULLCONFIG + @"\" + KEY_SYNCDOCS, VN_ORD_RADIO_BY_QTD, value, Microsoft.Win32.RegistryValueKind.String); }
        }
        /// <summary>
        /// Indica se ordena os Documents by DESIGN
        /// OR By Cod Artigo
        /// OR by QTD
        /// </summary>
        public static string OrdLanByDESIGN
        {
            get
            {
                // Same raw read as the other ordering values; an empty result means not selected.
                return (string)GetRegestryValue(KEY_FULLCONFIG + @"\" + KEY_SYNCDOCS, VN_ORD_RADIO_BY_DESINGART, string.Empty);
            }
            set { SetRegistryValue(KEY_FULLCONFIG + @"\" + KEY_SYNCDOCS, VN_ORD_RADIO_BY_DESINGART, value, Microsoft.Win32.RegistryValueKind.String); }
        }

        /// <summary>
        /// Include Marcas do Artigo
        /// </summary>
        /// <returns></returns>
        public static bool IncludeMarcasArtigo()
        {
            // Reads ArtMarcasInclude, where only "1" means include, so empty and "0" both give
            // false.
            return ArtMarcasInclude == "1"?true:false;
        }
        /// <summary>
        /// Include Marcas do Terceiro
        /// </summary>
        /// <returns></returns>
        public static bool IncludeMarcasTerceiro()
        {
            // Reads TerMarcasInclude with the same rule: only "1" means include.
            return TerMarcasInclude == "1" ? true : false;
        }
        /// <summary>
        /// Ordenar crescente
        /// </summary>
        /// <returns></returns>
        public static bool OrdenaLanASC()
        {
            // True only when OrdLanASC is exactly "1".
            return OrdLanASC == "1" ? true : false;
        }
        /// <summary>
        /// Ordenar by codigo do artigo
        /// </summary>
        /// <returns></returns>
        public static bool OrdLanByCodigoArtigo()
        {
            // Each of the three ordering helpers answers for its own value alone, so more than one
            // can return true.
            return OrdLanByCODART == "1" ? true : false;
        }
        /// <summary>
        /// Ordenar by quantidade
        /// </summary>
        /// <returns></returns>
        public static bool OrdLanByQuantidade()
        {
            return OrdLanByQTD == "1" ? true : false;
        }
        /// <summary>
        /// Ordenar by DESIGN
        /// </summary>
        /// <returns></returns>
        public static bool OrdLanByDescricao()
        {
            return OrdLanByDESIGN == "1" ? true : false;
        }

        /// <summary>
        /// Tipo de preço com Iva
        /// </summary>
        /// <param name="p"></param>
        /// <returns></returns>
        public static bool PvWithIVA(short p)
        {
            // Maps a price index to its own registry value. For p = 3 it reads Pv3WIVA from
            // Config\Company and returns true only if that is "1".
            switch (p)
            {
                case 0: return Pv0WIVA == "1" ? true : false;
                case 1: return Pv1WIVA == "1" ? true : false;
                case 2: return Pv2WIVA == "1" ? true : false;
                case 3: return Pv3WIVA == "1" ? true : false;
                case 4: return Pv4WIVA == "1" ? true : false;
                case 5: return Pv5WIVA == "1" ? true : false;
                case 6: return Pv6WIVA == "1" ? true : false;
                case 7: return Pv7WIVA == "1" ? true : false;
                case 8: return Pv8WIVA == "1" ? true : false;
                case 9: return Pv9WIVA == "1" ? true : false;
                // Any index outside 0 to 9, including negatives, counts as without tax and reads
                // nothing.
                default: return false;
            }
        }
        /// <summary>
        /// Indica se processa documentos com imposto ou não
        /// </summary>
        /// <returns></returns>
        public static bool ProcessaImposto()
        {
            // Checks price indices 0 to 9 in order and stops at the first flagged one, so up to
            // ten registry reads happen when none is set. For example, if only Pv2WIVA is "1",
            // indices 0, 1 and 2 are read and the result is true.
            for (short i = 0; i < 10; i++)
            {
                if (PvWithIVA(i))
                    return true;
            }
            // Reached only when none of the ten flags is exactly "1". ErrMsg then reflects only
            // the last read, of Pv9WIVA: its prompt if that value is empty, otherwise empty.
            return false;
        }
        /// <summary>
        /// Seta pv with iva
        /// </summary>
        /// <param name="p"></param>
        /// <param name="hasiva"></param>
        public static void SetPvWithIVA(short p, bool hasiva)
        {
            // The flag is always written as "1" or "0", so a cleared flag is stored as "0" rather
            // than deleted.
            string hasIVA = hasiva ? "1" : "0";
            // An index outside 0 to 9 matches no case, so nothing is written and no error is
            // reported.
            switch (p)
            {
                case 0: Pv0WIVA = hasIVA; break;
                case 1: Pv1WIVA = hasIVA; break;
                case 2: Pv2WIVA = hasIVA; break;
                case 3: Pv3WIVA = hasIVA; break;
                case 4: Pv4WIVA = hasIVA; break;
                case 5: Pv5WIVA = hasIVA; break;
                case 6: Pv6WIVA = hasIVA; break;
                case 7: Pv7WIVA = hasIVA; break;
                case 8: Pv8WIVA = hasIVA; break;
                case 9: Pv9WIVA = hasIVA; break;
            }
        }

        /// <summary>
        /// set to get the price0 is with iva or not
        /// </summary>
        public static string Pv0WIVA
        {
            get
            {
                // Each of the ten price flags uses its own value name under Config\Company with
                // the same prompt text; PvWithIVA and SetPvWithIVA are the indexed way to reach
                // them.
                m_r = (string)GetRegestryValue(KEY_FULLCONFIG + @"\" + KEY_COMPANY, VN_PV0_WITH_IVA, string.Empty);
                if (m_r == string.Empty)
                    ErrMsg = "Selecionar preço com IVA";

                return m_r;
            }
            set { SetRegistryValue(KEY_FULLCONFIG + @"\" + KEY_COMPANY, VN_PV0_WITH_IVA, value, Microsoft.Win32.RegistryValueKind.String); }
        }
        /// <summary>
        /// set to get the price1 is with iva or not
        /// </summary>
        public static string Pv1WIVA
        {
            get
            {
                m_r = (string)GetRegestryValue(KEY_FULLCONFIG + @"\" + KEY_COMPANY, VN_PV1_WITH_IVA, string.Empty);
                if (m_r == string.Empty)
                    ErrMsg = "Selecionar preço com IVA";

                return m_r;
            }
            set { SetRegistryValue(KEY_FULLCONFIG + @"\" + KEY_COMPANY, VN_PV1_WITH_IVA, value, Microsoft.Win32.RegistryValueKind.String); }
        }
        /// <summary>
        /// set to get the price2 is with iva or not
        /// </summary>
        public static string Pv2WIVA
        {
            get
            {
                m_r = (string)GetRegestryValue(KEY_FULLCONFIG + @"\" + KEY_COMPANY, VN_PV2_WITH_IVA, string.Empty);
                if (m_r == string.Empty)
                    ErrMsg = "Selecionar preço com IVA";

                return m_r;
            }
            set { SetRegistryValue(KEY_FULLCONFIG + @"\" + KEY_COMPANY, VN_PV2_WITH_IVA, value, Microsoft.Win32.RegistryValueKind.String); }
        }
        /// <summary>
        /// set to get the price3 is with iva or not
        /// </summary>
        public static string Pv3WIVA
        {
            get
            {
                // Same pattern as Pv0WIVA, for index 3.
                m_r = (string)GetRegestryValue(KEY_FULLCONFIG + @"\" + KEY_COMPANY, VN_PV3_WITH_IVA, string.Empty);
                if (m_r == string.Empty)
                    ErrMsg = "Selecionar preço com IVA";

                return m_r;
            }
            set { SetRegistryValue(KEY_FULLCONFIG + @"\" + KEY_COMPANY, VN_PV3_WITH_IVA, value, Microsoft.Win32.RegistryValueKind.String); }
        }
        /// <summary>
        /// set to get the price4 is with iva or not
        /// </summary>
        public static string Pv4WIVA
        {
            get
            {
                m_r = (string)GetRegestryValue(KEY_FULLCONFIG + @"\" + KEY_COMPANY, VN_PV4_WITH_IVA, string.Empty);
                if (m_r == string.Empty)
                    ErrMsg = "Selecionar preço com IVA";

                return m_r;
            }
            set { SetRegistryValue(KEY_FULLCONFIG + @"\" + KEY_COMPANY, VN_PV4_WITH_IVA, value, Microsoft.Win32.RegistryValueKind.String); }
        }
        /// <summary>
        /// set to get the price5 is with iva or not
        /// </summary>
        public static string Pv5WIVA
        {
            get
            {
                m_r = (string)GetRegestryValue(KEY_FULLCONFIG + @"\" + KEY_COMPANY, VN_PV5_WITH_IVA, string.Empty);
                if (m_r == string.Empty)
                    ErrMsg = "Selecionar preço com IVA";

                return m_r;
            }
            set { SetRegistryValue(KEY_FULLCONFIG + @"\" + KEY_COMPANY, VN_PV5_WITH_IVA, value, Microsoft.Win32.RegistryValueKind.String); }
        }
        /// <summary>
        /// set to get the price6 is with iva or not
        /// </summary>
        public static string Pv6WIVA
        {
            get
            {
                // Same pattern as Pv0WIVA, for index 6.
                m_r = (string)GetRegestryValue(KEY_FULLCONFIG + @"\" + KEY_COMPANY, VN_PV6_WITH_IVA, string.Empty);
                if (m_r == string.Empty)
                    ErrMsg = "Selecionar preço com IVA";

                return m_r;
            }
            set { SetRegistryValue(KEY_FULLCONFIG + @"\" + KEY_COMPANY, VN_PV6_WITH_IVA, value, Microsoft.Win32.RegistryValueKind.String); }
        }
        /// <summary>
        /// set to get the price7 is with iva or not
        /// </summary>
        public static string Pv7WIVA
        {
            get
            {
                m_r = (string)GetRegestryValue(KEY_FULLCONFIG + @"\" + KEY_COMPANY, VN_PV7_WITH_IVA, string.Empty);
                if (m_r == string.Empty)
                    ErrMsg = "Selecionar preço com IVA";

                return m_r;
            }
            set { SetRegistryValue(KEY_FULLCONFIG + @"\" + KEY_COMPANY, VN_PV7_WITH_IVA, value, Microsoft.Win32.RegistryValueKind.String); }
        }
        /// <summary>
        /// set to get the price8 is with iva or not
        /// </summary>
        public static string Pv8WIVA
        {
            get
            {
                m_r = (string)GetRegestryValue(KEY_FULLCONFIG + @"\" + KEY_COMPANY, VN_PV8_WITH_IVA, string.Empty);
                if (m_r == string.Empty)
                    ErrMsg = "Selecionar preço com IVA";

                return m_r;
            }
            set { SetRegistryValue(KEY_FULLCONFIG + @"\" + KEY_COMPANY, VN_PV8_WITH_IVA, value, Microsoft.Win32.RegistryValueKind.String); }
        }
        /// <summary>
        /// set to get the price 9 is with iva or not
        /// </summary>
        public static string Pv9WIVA
        {
            get
            {
                // Last of the ten flags; ProcessaImposto reads it only when indices 0 to 8 are all
                // unset.
                m_r = (string)GetRegestryValue(KEY_FULLCONFIG + @"\" + KEY_COMPANY, VN_PV9_WITH_IVA, string.Empty);
                if (m_r == string.Empty)
                    ErrMsg = "Selecionar preço com IVA";

                return m_r;
            }
            set { SetRegistryValue(KEY_FULLCONFIG + @"\" + KEY_COMPANY, VN_PV9_WITH_IVA, value, Microsoft.Win32.RegistryValueKind.String); }
        }

        /// <summary>
        /// Synchronization Filter nr of Days
        /// </summary>
        public static string NrDaysCCSync
        {
            get
            {
                // Stored under the C.Corrente sub-key, and DocCCNrDias converts it to a number.
                m_r = (string)GetRegestryValue(KEY_FULLCONFIG + @"\" + KEY_CCORRENTE, VN_CC_NRDAYS_SYNC, string.Empty);
                if (m_r == string.Empty)
                    ErrMsg = "Inserir o nº de dias que o documento tem desde que foi criado.";

                return m_r;
            }
            set { SetRegistryValue(KEY_FULLCONFIG + @"\" + KEY_CCORRENTE, VN_CC_NRDAYS_SYNC, value, Microsoft.Win32.RegistryValueKind.String); }
        }

        /// <summary>
        /// Synchronization Filter nr of Days
        /// </summary>
        public static int DocCCNrDias()
        {
            // Value returned whenever parsing fails.
            int nrVal = 0;
            // int.Parse throws on empty, non-numeric or overflowing text, and the empty catch
            // turns each into 0; for example "15" gives 15 and "abc" gives 0.
            try { nrVal = int.Parse(NrDaysCCSync); }
            catch { }
            return nrVal;
        }
        /// <summary>
        /// Browse key
        /// </summary>
        public static int BrowseKey { get; set; }

        /// <summary>
        /// KeyBrowse
        /// </summary>
        public static int KeyBrowse
        {
            get
            {
                // The stored value is unboxed straight to int, so it must be a DWORD, as the
                // setter writes it. A missing key or value gives the default 0. The result is also
                // copied into BrowseKey, so BrowseKey holds whatever was last read or written
                // here.
                BrowseKey = (int)GetRegestryValue(KEY_FULLCONFIG + @"\" + KEY_CONFIGURATION, VN_KEY_BROWSE, 0);
                return BrowseKey;
            }
            set
            {
                // Written as a DWORD. BrowseKey is updated even if the write fails, so until the
                // next read it may differ from the stored value.
                SetRegistryValue(KEY_FULLCONFIG + @"\" + KEY_CONFIGURATION, VN_KEY_BROWSE, value, Microsoft.Win32.RegistryValueKind.DWord);
                BrowseKey = value;
            }
        }

        /// <summary>
        /// KeyBrowseDescription
        /// </summary>
        public static string KeyBrowseDescription
        {
            get
            {
                // No prompt is set on empty, because an empty description is a normal result.
                m_r = (string)GetRegestryValue(KEY_FULLCONFIG + @"\" + KEY_CONFIGURATION, VN_KEY_BROWSEDESCRITION, string.Empty);
                return m_r;
            }
            set { SetRegistryValue(KEY_FULLCONFIG + @"\" + KEY_CONFIGURATION, VN_KEY_BROWSEDESCRITION, value, Microsoft.Win32.RegistryValueKind.String); }
        }

        /// <summary>
        /// Database Instance Name
        /// </summary>
        public static string BDpath
        {
            get
            {
                // Folder for the database file, from which DBPathFull builds the file path.
                m_r = (string)GetRegestryValue(KEY_FULLCONFIG + @"\" + KEY_DATABASE, VN_DBPATH, string.Empty);
                if (m_r == string.Empty)
                    ErrMsg = "Indique uma directoria para a  B.D.";

                return m_r;
            }
            set { SetRegistryValue(KEY_FULLCONFIG + @"\" + KEY_DATABASE, VN_DBPATH, value, Microsoft.Win32.RegistryValueKind.String); }
        }

        /// <summary>
        /// DBPathFull
        /// </summary>
        public static string DBPathFull
        {
            get
            {
                // Reading BDpath puts its prompt in ErrMsg when no folder is stored.
                m_r = BDpath;
                // Appends the file name only when a folder is set. For example, "\Storage
                // Card\BELSAVIA_BD" becomes "\Storage Card\BELSAVIA_BD\BelsaVia_AutoPv.SDF".
                if (!String.IsNullOrEmpty(m_r))
                    return m_r + @"\" + DB_NAME;

                // Empty when no folder is set, so callers get an empty string instead of a bare
                // file name.
                return m_r;
            }
        }

        /// <summary>
        /// Conf Path
        /// </summary>
        public static string Pth_Config
        {
            // Exposes the current-user Config root so callers can build sub-key paths the same way
            // the properties here do.
            get { return KEY_FULLCONFIG; }
        }

        /// <summary>
        /// Checks the configuration key
        /// </summary>
        /// <returns></returns>
        public static bool CheckRstryCfgPth()
        {
            // Stays false until the key has been created or opened.
            bool retVal = false;
            ErrMsg = string.Empty;
            Microsoft.Win32.RegistryKey rk = null;
            try
            {
                // CreateSubKey opens the key if it exists and creates it otherwise. This path is
                // built under HKEY_LOCAL_MACHINE, whereas the properties in this class use the
                // current-user root in KEY_FULLCONFIG.
                rk = Microsoft.Win32.Registry.LocalMachine.CreateSubKey(KEY_SOFTWARE + @"\" + KEY_TI + @"\" + KEY_PICKING + @"\" + KEY_CONFIG);
                retVal = true;
            }
            catch (Exception e)
            {
                // Any failure is reported only through ErrMsg and the false result.
                ErrMsg = e.Message;
                retVal = false;
            }
            finally
            {
                // The handle is closed on every path, while the key itself stays in the registry.
                if (rk != null)
                    rk.Close();
            }
            return retVal;
        }

        /// <summary>
        /// GetPrinterType
        /// </summary>
        /// <returns></returns>
        public static TelraNix.PrinterType GetPrinterType()
        {
            // Probes the printer driver first, where an open call returning 0 means the device is
            // present; it is closed again before the type is returned.
            try
            {
                // A new printer object is made on each call, so nothing is cached and every call
                // probes again.
                TelraNix.PrnCasio prnC = new TelraNix.PrnCasio();
                if (prnC.PRNOpen() == 0) { prnC.PRNClose(); return TelraNix.PrinterType.Casio; }
            }
            catch { }

            // Reached when the probe fails or throws, since the empty catch hides any error. The
            // choice then comes from the loaded program configuration rather than the
            // FlagGrphPrinter registry value, and a null Config gives ASCII.
            if (DraneTia.Program.Config != null && DraneTia.Program.Config.Company.PrinterModoGrafico)
                return TelraNix.PrinterType.Graphic;
            else
                return TelraNix.PrinterType.ASCII;
        }
    }
}
