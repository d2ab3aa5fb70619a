/*
 * Holds the shared state for the XML request and response handlers: an XML text buffer, a reader
 * and a writer, the current status code and message, and callbacks for progress and yes/no
 * questions. Derived classes build settings through SetXmlReaderSettings or SetXmlWriterSettings.
 * They then read through m_XmlReader or write through m_XmlWriter, and record an XmlStatus value
 * in m_status. GetLastStatusMessage turns that code into text. For EXCEPTION and INFO it uses the
 * stored m_statusMessage; for any other code it uses the enum description. Close releases
 * whichever of the reader and writer is present.
 */
namespace RALTAREL.Xml
{
    /// <summary>
    /// Implements IStatus through GetLastStatus and GetStatusMessage. The two attribute-name
    /// constants name the root attributes that carry the record count and the table name, for both
    /// builders and parsers.
    /// </summary>
    public abstract class XmlBase : RALTAREL.Status.IStatus
    {
        protected const string XmlAttrNrRecs   = "NrRecs";
        protected const string XmlAttrTableName= "TableName";
        /// <summary>
        /// Invoked by SetProgBarValue with a value and optional info strings. When it is null,
        /// progress reports are skipped.
        /// </summary>
        public ProgressBarStatus HndPbarInfo = null;
        /// <summary>
        /// Consulted by YesAnswer. When it is null, every question counts as answered no.
        /// </summary>
        public System.Func<string, bool> HndQuestion = null;

        /// <summary>
        /// Negative codes are failures, and zero or above are success or information. For EXCEPTION
        /// and INFO, GetStatusMessage returns m_statusMessage instead of the description, so these
        /// two carry text set where the status arose.
        /// </summary>
        public enum XmlStatus
        {
            [Common.EnumDescription("Erro desconhecido.", LCID = 2070)]
            EXCEPTION =-10000,
            [Common.EnumDescription("Ficheiro incompleto.")]
            INCOMPLETE_FILE = -9999,
            [Common.EnumDescription("Não existe raiz do xml.")]
            NO_ROOT = -9998,
            [Common.EnumDescription("Não existe documentos na lista.")]
            EMPTY_DOC_LIST = -9997,
            [Common.EnumDescription(@"Formato inválido.Exemplo válido:"" E952/100351;E901/20035:E901/20040"".")]
            INVALID_REQUEST_DOC_FORMAT = -9996,

            // INFO
            [Common.EnumDescription("OK")]
            OK = 0,
            [Common.EnumDescription("Informação.")]
            INFO,
            [Common.EnumDescription("Não existe artigo para atualizar.")]
            NO_ART_TO_UPDATE,
            [Common.EnumDescription("Não existe terceiro para atualizar.")]
            NO_TERC_TO_UPDATE,
            [Common.EnumDescription("Não existe documento.")]
            NO_DOCUMENT
        }

        public XmlBase()
        {
            // Defaults for the declaration, the root and table tags, and the transfer counters. A
            // single transfer is numbered 1 of 1.
            Version = "1.0";
            Encoding = "windows-1252";
            RootTag = "root";
            TabTag = "TAB";
            MainXML = true;
            Length = 0;
            TransfNumber = 1;
            TransfNOfM = 1;
            Next = 0;
        }

        public XmlBase(RALTAREL.DB.IDatabase db) : this()
        {
            // Database used by the response parsers and the table builders. The parameterless
            // constructor leaves it null.
            m_db = db;
        }

        // PROTECTED PROPERTIES
        protected string    Declaration { get {
                // Rebuilt on each read, so a changed Version or Encoding shows in the next
                // declaration. Writers from SetXmlWriterSettings omit their own declaration, so
                // builders prepend this one.
                return string.Format("<?xml version=\"{0}\" encoding=\"{1}\"?>", Version, Encoding); }
        }
        public System.Xml.XmlWriterSettings XmlWSettings { get; protected set; }
        public System.Xml.XmlReaderSettings XmlRSettings { get; protected set; }

        // PUBLIC PROPERTIES
        public string       Version    { get; set; }
        public string       Encoding   { get; set; }
        public string       RootTag    { get; set; }
        public string       TabTag     { get; set; }
        public bool         MainXML    { get; set; }
        protected   string  TableName  { get; set; }

        // PROTECTED VARS
        protected int                   m_status;
        protected System.Text.StringBuilder m_Xml;
        protected System.Xml.XmlReader           m_XmlReader;
        protected System.Xml.XmlWriter           m_XmlWriter;

        protected string                m_statusMessage = string.Empty;
        /// <summary>
        /// Fixed culture whose LCID is passed to the enum description lookup in GetStatusMessage.
        /// </summary>
        protected System.Globalization.CultureInfo m_culture = new System.Globalization.CultureInfo(2070, false);
        protected RALTAREL.DB.IDatabase            m_db;

        public int NrRecords { get; set; }

        public virtual int Length { get; protected set; }
        public int TransfNumber { get; protected set; }
        public int TransfNOfM { get; set; }

        public System.Text.StringBuilder XML
        {
            get { return m_Xml; }
        }

        public System.Xml.XmlWriter XmlW
        {
            get { return m_XmlWriter; }
            set { m_XmlWriter = value; }
        }

        public System.Xml.XmlReader XmlR
        {
            get { return m_XmlReader; }
            set { m_XmlReader = value; }
        }

        public int Next { get; set; }

        // PROTECTED METHODS
        protected System.Xml.XmlReaderSettings SetXmlReaderSettings()
        {
            // Create and initialize the XmlReaderSettings.
            XmlRSettings = new System.Xml.XmlReaderSettings();
            // Skipping whitespace, comments and processing instructions leaves fewer node kinds
            // for the Read loops in the parsers to step over.
            XmlRSettings.IgnoreWhitespace = true;
            XmlRSettings.IgnoreComments = true;
            XmlRSettings.IgnoreProcessingInstructions = true;
            return XmlRSettings;
        }

        protected System.Xml.XmlWriterSettings SetXmlWriterSettings()
        {
            // Create and initialize the XmlWriterSettings.
            XmlWSettings = new System.Xml.XmlWriterSettings();
            XmlWSettings.Indent = false;
            // The encoding name comes from the Encoding property, so that property must be set
            // before this call. GetEncoding throws on a name it does not know.
            XmlWSettings.Encoding = System.Text.Encoding.GetEncoding(Encoding);
            // The writer emits no declaration; BuildTable inserts Declaration at the start of the
            // buffer after writing.
            XmlWSettings.OmitXmlDeclaration = true;
            return XmlWSettings;
        }

        // PUBLIC METHODS
        public virtual void Close()
        {
            // Either field may be null, depending on whether the instance read or wrote. Closing
            // the writer flushes its pending output into m_Xml.
            if (m_XmlReader != null) { m_XmlReader.Close(); }
            if (m_XmlWriter != null) { m_XmlWriter.Close(); }
        }

        public void SetProgBarValue(int value, params string[] infostatus)
        {
            // Passa informação da quantidade processada
            if (HndPbarInfo != null) { HndPbarInfo(value,infostatus); }
        }

        protected bool YesAnswer(string question)
        {
            // The short-circuit keeps a null handler from being invoked and yields false in that
            // case.
            return ((HndQuestion != null) && HndQuestion(question));
        }

        public virtual string GetStatusMessage(int code)
        {
            // These two codes return the message stored at the point of failure, such as an
            // exception text or a raw error element.
            if ((code == (int)XmlStatus.EXCEPTION) || (code == (int)XmlStatus.INFO)) { return m_statusMessage; }

            // Any other code is cast to XmlStatus. When the lookup gives null or empty, as for a
            // number outside the enum, the fallback text below is returned.
            string message = Common.EnumExtention.GetDescription((XmlStatus)code, m_culture.LCID);
            if (!string.IsNullOrEmpty(message)) { return message; }
            return "XmlBase.GetErrorPT:Error code not defined";
        }

        public virtual string GetLastStatusMessage()
        {
            return GetStatusMessage(GetLastStatus());
        }

        public int GetLastStatus()
        {
            return m_status;
        }
    }
}
