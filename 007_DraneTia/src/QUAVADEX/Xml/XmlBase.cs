/*
 * Holds the state shared by the XML request and response classes: declaration defaults, the reader
 * and writer, the business-data handle, progress and prompt callbacks, transfer counters and the
 * last error. Subclasses build reader or writer settings through the two Set methods, which also
 * store them in the public properties, and then open m_XmlReader or m_XmlWriter. Close or Dispose
 * releases both. Error text lives in ErrMsg and ErrCode, which subclasses or Err set.
 */
namespace QUAVADEX.Xml
{
    using System;
    using System.Text;
    using System.Xml;
    using System.ComponentModel;

    using TI_PDA.Error;
    using QUAVADEX.BD;

    public abstract class XmlBase : Disposable, IError
    {
        protected const string NrRecs = "NrRecs";
        #region XML Info: Defaults

        #region XML Declaration: Defaults
        public string Version { get; set; }
        public string Encoding { get; set; }
        #endregion

        public string RootTag { get; set; }
        public string TabTag { get; set; }
        public bool MainXML { get; set; }
        protected string TableName { get; set; }

        // XML Data
        public int NrRecords { get; set; }
        #endregion

        /// <summary>
        /// Callbacks for progress (percent, message), yes/no prompts and plain messages. The
        /// constructor points them at the no-op methods below, so they are non-null unless an owner
        /// replaces them.
        /// </summary>
        public Action<int, string> HndPbar;
        public Func<string, bool> HndYesNo;
        public Action<string> HndShowMsg;

        /// <summary>
        /// Request text buffer; subclasses write into it directly or through m_XmlWriter.
        /// </summary>
        protected StringBuilder m_Xml;
		protected XmlReader m_XmlReader;
		protected XmlWriter m_XmlWriter;

        #region Reader/Writer: Settings
        public XmlWriterSettings XmlWSettings { get; protected set; }
        public XmlReaderSettings XmlRSettings { get; protected set; }
        #endregion

        #region Reader/Writer: Bussiness Data
        public BD_Base DB { get; protected set; }
        #endregion

        #region Transf
        public int Next { get; set; }
        public int TransfNumber { get; set; }
        public int TransfNOfM { get; set; }
        /// <summary>
        /// Shared cancel flag; the record loop in a response subclass checks Cancel before each
        /// record, so setting it stops a transfer at the next one.
        /// </summary>
        public CancelEventArgs CancelEvt { get; set; }
        #endregion

        #region Construictor
        public XmlBase()
        {
            this.Version = "1.0";
            this.Encoding = "windows-1252";
            this.RootTag = "root";
            this.ErrMsg = "";
            this.ErrCode = 0;

            this.HndPbar = new Action<int, string>(this.Pbar);
            this.HndShowMsg = new Action<string>(this.ShowMsg);
            this.HndYesNo = new Func<string, bool>(this.YesNo);

            // Length is virtual, so this assignment goes to the setter of any override.
            this.Length = 0;
            this.TransfNumber = 1;
            this.TransfNOfM = 1;

            this.CancelEvt = new System.ComponentModel.CancelEventArgs();
        }
        #endregion

        #region Methods
        protected enum ErrCod : short
        {
            None = 0
        }

        protected string Declaration
        {
            get
            {
                // With the defaults this yields <?xml version="1.0" encoding="windows-1252"?>.
                // Writers built here omit their own declaration, so this text is the one that gets
                // used.
                return string.Format(@"<?xml version=""{0}"" encoding=""{1}""?>", Version, Encoding);
            }
        }

        protected void Pbar(int val, string msg) {
        }

        /// <summary>
        /// The default answer is yes, so with no handler set every prompt proceeds.
        /// </summary>
        protected bool YesNo(string msg) {
            return true;
        }

        protected void ShowMsg(string msg) {
        }

        protected XmlReaderSettings SetXmlReaderSettings() {
            XmlRSettings = new XmlReaderSettings();
            XmlRSettings.IgnoreWhitespace = true;
            XmlRSettings.IgnoreComments = true;
            XmlRSettings.IgnoreProcessingInstructions = true;
            return XmlRSettings;
        }

        protected XmlWriterSettings SetXmlWriterSettings() {
            XmlWSettings = new XmlWriterSettings();
            XmlWSettings.Indent = false;
            // Encoding here is the string property, which is why the type is named in full;
            // GetEncoding throws if the name is not a known code page.
            XmlWSettings.Encoding = System.Text.Encoding.GetEncoding(Encoding);
            // The declaration comes from the Declaration property instead, so the writer must not
            // add a second one.
            XmlWSettings.OmitXmlDeclaration = true;

            return XmlWSettings;        }

        /// <summary>
        /// Leaves both fields set, so a later Dispose calls Close on them a second time.
        /// </summary>
        public virtual void Close()
        {
            if (this.m_XmlReader != null) m_XmlReader.Close();
            if (this.m_XmlWriter != null) m_XmlWriter.Close();
        }
        #endregion

        #region Error
        public string ErrMsg { get; protected set; }
        public int ErrCode { get; protected set; }

        protected string Err(ErrCod err)
        {
			return this.Err(err, null);
        }

        /// <summary>
        /// Discards the code and keeps only the exception text: ErrMsg becomes exc, or "" when exc
        /// is null.
        /// </summary>
        protected virtual string Err(ErrCod err, string exc)
        {
            this.ErrMsg = "";
            return this.ErrMsg += (exc != null ? exc : "");
        }

        protected override void Dispose(bool disposing)
        {
            // The IsDisposed guard makes a repeated Dispose skip the closes. Nulling the fields
            // makes a later Close do nothing.
            if (!this.IsDisposed)
            {
		        if (this.m_XmlReader != null)
		        {
			            this.m_XmlReader.Close();
			            this.m_XmlReader = null;
		        }

		        if (this.m_XmlWriter != null)
		        {
			            this.m_XmlWriter.Close();
			            this.m_XmlWriter = null;
		        }
            }
            
            base.Dispose(disposing);
        }
        #endregion

        #region Length
        public virtual int Length { get; protected set; }
        #endregion
    }
}
