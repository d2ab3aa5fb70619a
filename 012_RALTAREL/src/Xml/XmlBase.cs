/*
 * Provides the shared plumbing for XML exchanges. XmlBase holds the declaration settings (version
 * 1.0, windows-1252, root tag "root"), the reader and writer settings, a status code with its
 * message, and callbacks for progress and yes/no questions. XmlRequest collects request text in
 * m_Xml, either prefilled with an empty root or written through an XmlWriter, and sends it as
 * Encoding.Default bytes. XmlResponse picks a mode from its constructor and routes an incoming
 * reply to Check, Write2File or a derived Write2DataBase. Each path sets m_status, and
 * GetLastError turns that code into Portuguese text through GetErrorPT.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Xml;
using System.Windows.Forms;
using RALTAREL.BD;
using RALTAREL.Language;
using RALTAREL.Globals;
using RALTAREL.Error;

namespace RALTAREL.Xml
{
    public abstract class XmlBase : IError, ILanguage
    {

        /// <summary>
        /// Progress callback. SetProgBarValue forwards its value and status strings only when this
        /// is set, so leaving it null skips progress updates without error.
        /// </summary>
        public ProgressBarStatus HndPbarInfo;

        /// <summary>
        /// Question callback used by YesAnswer; when it is null, every question is answered no.
        /// </summary>
        public Func<string, bool> HndQuestion;

        protected int m_status;

        // Códigos de estado com os nomes usados pelas classes derivadas (013).
        public const int OK = Constants.OK;
        /// <summary>
        /// Both names share the EXCDATABASE value, so GetErrorPT returns the stored
        /// m_lastExceptionMessage for either one.
        /// </summary>
        public const int EXCEPTIONINT = Constants.EXCDATABASE, XML_EXCEPTION = Constants.EXCDATABASE;
        /// <summary>
        /// Both names equal NOROOT, which GetErrorPT reports as a missing root.
        /// </summary>
        public const int XML_MISSROOT = Constants.NOROOT, ERROR_BAD_REPLY = Constants.NOROOT;
        /// <summary>
        /// Raiz vazia: não é erro (ResponseStatus.Empty).
        /// </summary>
        public const int NODATA = 2, EMPTY_RESPONSE = 2;
        /// <summary>
        /// These two codes have no case in GetErrorPT, so GetError returns its undefined-code text
        /// for them.
        /// </summary>
        public const int XML_FORMAT = -9997, XML_FORMAT_DOC = -9996;


        /// <summary>
        /// Sets the defaults read by Declaration, SetXmlWriterSettings and Check. Those read the
        /// properties at call time, so a changed Encoding or RootTag must be set before settings
        /// are built or a reply is read.
        /// </summary>
        public XmlBase()
        {

            Version = "1.0";
            Encoding = "windows-1252";
            RootTag = "root";
            Length = 0;
            TransfNumber = 1;
            TransfNOfM = 1;
            Next = 0;

        }

        public XmlBase(DBObj db)
            : this()
        {
            m_db = db;
        }

        /// <summary>
        /// With the defaults this is &lt;?xml version="1.0" encoding="windows-1252"?&gt;. The
        /// writer settings omit a declaration, so this text appears only where code adds it
        /// explicitly, as the parameterless XmlRequest constructor does.
        /// </summary>
        protected string Declaration
        {
            get
            {
                return String.Format("<?xml version=\"{0}\" encoding=\"{1}\"?>", Version, Encoding);
            }
        }

        public System.Xml.XmlWriterSettings XmlWSettings
        {
            get;
            protected set;
        }

        public System.Xml.XmlReaderSettings XmlRSettings
        {
            get;
            protected set;
        }

        public string Version
        {
            get;
            set;
        }

        public string Encoding
        {
            get;
            set;
        }

        public string RootTag
        {
            get;
            set;
        }

        public int Next
        {
            get;
            set;
        }

        public int TransfNumber
        {
            get;
            protected set;
        }

        public int TransfNOfM
        {
            get;
            set;
        }

        public virtual int Length
        {
            get;
            protected set;
        }

        protected string m_lastExceptionMessage = string.Empty;

        KeyValuePair<int, string> m_LastStatus = new KeyValuePair<int, string>(Constants.OK, "");

		protected RALTAREL.Language.LANGUAGE m_language;

        // To write content
        protected System.Text.StringBuilder m_Xml;

        // To read an answer
        protected System.Xml.XmlReader m_XmlReader;

        // To write a request
        protected System.Xml.XmlWriter m_XmlWriter;

        // DataBase acess
        protected DBObj m_db;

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

        /// <summary>
        /// Builds new settings on each call and stores them in XmlRSettings. Whitespace, comments
        /// and processing instructions are skipped, so Check sees only elements and text.
        /// </summary>
        protected System.Xml.XmlReaderSettings SetXmlReaderSettings()
        {

            XmlRSettings = new XmlReaderSettings();
            XmlRSettings.IgnoreWhitespace = true;
            XmlRSettings.IgnoreComments = true;
            XmlRSettings.IgnoreProcessingInstructions = true;

            return XmlRSettings;

        }

        /// <summary>
        /// Builds settings from the current Encoding name; Encoding.GetEncoding throws if that name
        /// is unknown. Output is unindented and carries no declaration.
        /// </summary>
        protected System.Xml.XmlWriterSettings SetXmlWriterSettings()
        {

            XmlWSettings = new XmlWriterSettings();
            XmlWSettings.Indent = false;
            XmlWSettings.Encoding = System.Text.Encoding.GetEncoding(Encoding);
            XmlWSettings.OmitXmlDeclaration = true;

            return XmlWSettings;

        }

        /// <summary>
        /// Closes whichever of the reader and writer exist. The fields keep their references, so a
        /// later read or write needs a new reader or writer.
        /// </summary>
        public virtual void Close()
        {

            if (m_XmlReader != null)
            {
                m_XmlReader.Close();
            }

            if (m_XmlWriter != null)
            {
                m_XmlWriter.Close();
            }

        }

        public void SetProgBarValue(int value, params string[] infostatus)
        {
            if (HndPbarInfo != null)
            {
                HndPbarInfo(value, infostatus);
            }

        }

        //########################################################################

        public KeyValuePair<int, string> LastStatus
        {
            get { return m_LastStatus; }
            private set { m_LastStatus = value; }
        }

        /// <summary>
        /// Only Portuguese is handled; any other Language value returns a fixed message instead of
        /// the error text.
        /// </summary>
        public string GetError(int code)
        {

            string msg;
            LANGUAGE language = Language;

            switch (language)
            {
                case LANGUAGE.PT:
                    msg = GetErrorPT(code);
                    break;

                default:
                    msg = "XmlBase.GetError:IDIOMA NAO DEFINIDO";
                    break;

            }

            return msg;

        }

        /// <summary>
        /// For EXCDATABASE the text is whatever was last stored in m_lastExceptionMessage, such as
        /// an exception message or the raw error element copied by Check.
        /// </summary>
        protected virtual string GetErrorPT(int code)
        {


            switch (code)
            {

                case Constants.EXCDATABASE:
                    return m_lastExceptionMessage;

                case Constants.INCOMPLETE:
                    return "Ficheiro incompleto.";

                case Constants.NOROOT:
                    return "Raiz inexistente.";

                default:
                    return ("XmlBase.GetErrorPT:Código de erro não definido.");

            }

        }

        public string GetLastError()
        {
            // Looks up the current m_status and translates it through GetError.
            return GetError(GetLastErrorCode());
        }

        public int GetLastErrorCode()
        {
            return m_status;
        }

        public LANGUAGE Language
        {
            get { return m_language; }
            set { m_language = value; }
        }

        protected bool YesAnswer(string question)
        {

            if (HndQuestion != null)
            {
                return HndQuestion(question);
            }

            return false;
        }

    } // class XmlBase


    //################################ XmlRequest ################################

    public abstract class XmlRequest : XmlBase
    {

        public XmlRequest()
        {
            // Prefills the text with the declaration and an empty root, for example <?xml
            // version="1.0" encoding="windows-1252"?><root/>. No writer is created here, so
            // m_XmlWriter stays null.
            m_Xml = new StringBuilder(Declaration + "<" + RootTag + "/>");
        }

        public XmlRequest(DBObj db)
            : base(db)
        {

            // Starts empty with room for 200 characters and attaches a writer that appends to it
            // without a declaration.
            m_Xml = new StringBuilder(200);
            m_XmlWriter = System.Xml.XmlWriter.Create(m_Xml, SetXmlWriterSettings());

        }


        public override int Length
        {

            get
            {

                // Text written through m_XmlWriter reaches m_Xml only when the writer flushes, so
                // Length counts only what has already been flushed.
                if (m_Xml != null)
                {
                    // The byte count in Encoding.Default, the encoding SendData writes with.
                    return System.Text.Encoding.Default.GetByteCount(m_Xml.ToString());
                }

                return 0;
            }

        }


        public StringBuilder XML
        {
            get { return m_Xml; }
        }

        /// <summary>
        /// Writes the whole text as Encoding.Default bytes, which is the same count that Length
        /// reports, and always returns 0. The stream is neither flushed nor closed here.
        /// </summary>
        public virtual int SendData(System.IO.Stream strm)
        {

            byte[] bytes = System.Text.Encoding.Default.GetBytes(m_Xml.ToString());

            strm.Write(bytes, 0, bytes.Length);

            return 0;
        }

    }

    //################################ XmlResponse ################################

    public abstract class XmlResponse : XmlBase
    {

        protected string m_FileName;
        /// <summary>
        /// Set by the constructor; ReadData uses it to decide where a reply goes.
        /// </summary>
        protected ExecMode m_ExecMode;


        public XmlResponse()
        {
            // Without a database or a file name, the reply is only checked.
            m_ExecMode = ExecMode.CheckResponse;
        }

        public XmlResponse(DBObj db)
            : base(db)
        {
            m_ExecMode = ExecMode.Write2DB;
        }

        public XmlResponse(string filename)
        {

            m_ExecMode = ExecMode.Write2File;
            m_FileName = filename;

        }


        /// <summary>
        /// Converts the text to Encoding.Default bytes, empties the caller's builder and reads from
        /// a memory stream. The length passed on is the byte count of the text itself, so the
        /// length check in Write2File always passes on this path.
        /// </summary>
        public virtual int ReadData(StringBuilder xml, int cntlen)
        {

            byte[] bytes = System.Text.Encoding.Default.GetBytes(xml.ToString());

            xml.Remove(0, xml.Length);

            Stream strm = new MemoryStream(bytes);


            return ReadData(strm, bytes.Length);
        }


        /// <summary>
        /// Write2Tring has no case here, and it falls to the default like any other value,
        /// returning -1.
        /// </summary>
        public virtual int ReadData(System.IO.Stream xml, int cntlen)
        {

            switch (m_ExecMode)
            {

                case ExecMode.Write2DB:
                    return Write2DataBase(xml, cntlen);

                case ExecMode.Write2File:
                    return Write2File(xml, cntlen);

                case ExecMode.CheckResponse:
                    return Check(xml, cntlen);

                default:
                    return -1;
            }

        }

        /// <summary>
        /// Scans forward to the first element named RootTag; if none is found, the reader stops at
        /// end of input with an empty Name, giving NOROOT. A root with a non-empty rc or err
        /// attribute is an error reply: for &lt;root rc="5"/&gt; the status becomes EXCDATABASE and
        /// the message is that whole element text. Malformed XML throws and is reported as
        /// EXCDATABASE with the exception message. The reader is closed in every case.
        /// </summary>
        protected virtual int Check(System.IO.Stream strm, int cntlen)
        {

            m_status = Constants.OK;

            Length = cntlen;

            m_XmlReader = System.Xml.XmlReader.Create(strm, SetXmlReaderSettings());

            try
            {

                while (m_XmlReader.Read())
                {

                    if (m_XmlReader.NodeType == XmlNodeType.Element && m_XmlReader.Name == RootTag)
                    {
                        break;
                    }

                } // while

                if (m_XmlReader.Name != RootTag)
                {

                    m_status = Constants.NOROOT;

                }

                // IsEmptyElement não significa erro
                if (m_XmlReader.IsEmptyElement)
                {
                    m_status = Constants.OK;
                }

                // Report un Error in XML
                if (m_XmlReader.HasAttributes)
                {

                    string rc = m_XmlReader.GetAttribute(XmlAttrName.rc);


                    string err = m_XmlReader.GetAttribute(XmlAttrName.err);

                    if (!string.IsNullOrEmpty(rc) || !string.IsNullOrEmpty(err))
                    {

                        m_status = RALTAREL.Globals.Constants.EXCDATABASE;
                        // ReadOuterXml runs while the reader is still open; the finally block
                        // closes it after the return.
                        m_lastExceptionMessage = m_XmlReader.ReadOuterXml();

                        return m_status;

                    }


                }

            }
            catch (Exception exc)
            {
                m_status = RALTAREL.Globals.Constants.EXCDATABASE;
                m_lastExceptionMessage = exc.Message;
            }
            finally
            {
                Close();
            }

            return m_status;

        }


        /// <summary>
        /// Any class built with the DBObj constructor must override this, because that mode routes
        /// every reply here.
        /// </summary>
        protected virtual int Write2DataBase(System.IO.Stream xml, int cntlen)
        {

            // Implement in derived class
            throw new System.NotImplementedException("XmlBase.Write2DataBase:Implementar na classe derivada.");
        }

        // Helper
        protected virtual int Write2DataBase(StringBuilder xml, int cntlen)
        {

            // Unlike ReadData(StringBuilder), this keeps the builder's contents and passes the
            // caller's cntlen through unchanged.
            byte[] bytes = System.Text.Encoding.Default.GetBytes(xml.ToString());

            Stream strm = new MemoryStream(bytes);

            return Write2DataBase(strm, cntlen);

        }

        protected int Write2File(StringBuilder xml, int cntlen)
        {

            byte[] bytes = System.Text.Encoding.Default.GetBytes(xml.ToString());

            Stream strm = new MemoryStream(bytes);

            return Write2File(strm, cntlen);

        }

        /// <summary>
        /// Copies the stream to m_FileName in 4096-byte chunks, replacing any existing file, then
        /// compares the bytes copied with cntlen. For cntlen 10000 and a stream of 9000 bytes, the
        /// file is deleted and the result is INCOMPLETE. Errors while opening or writing, including
        /// a null file name when another constructor was used, end as EXCDATABASE with the
        /// exception message.
        /// </summary>
        protected int Write2File(System.IO.Stream strm, int cntlen)
        {

            m_status = Constants.OK;

            Length = cntlen;

            int bytesToRead = 4096;

            int cnt = 0;

            // Readen lenght
            int readenlen = 0;

            System.IO.FileStream fsO = null;

            byte[] bytes = new byte[bytesToRead];

            try
            {

                fsO = System.IO.File.Open(m_FileName, System.IO.FileMode.Create, System.IO.FileAccess.Write);

                while ((cnt = strm.Read(bytes, 0, bytesToRead)) > 0)
                {

                    fsO.Write(bytes, 0, cnt);

                    readenlen += cnt;

                }

                // File not complete, delete it
                if (readenlen != Length)
                {

                    // The handle is closed and cleared first, so it does not block the delete and
                    // the finally block does not close it again.
                    fsO.Close();
                    fsO = null;
                    System.IO.File.Delete(m_FileName);

                    m_status = Constants.INCOMPLETE;

                }


            }
            catch (Exception exc)
            {

                m_status = Constants.EXCDATABASE;
                m_lastExceptionMessage = exc.Message;
            }
            finally
            {

                if (fsO != null)
                {
                    fsO.Flush();
                    fsO.Close();
                    fsO.Dispose();
                    fsO = null;
                }
            }

            return m_status;

        }

        //########################################################################

        protected enum ExecMode : short
        {
            Write2DB = 0,
            CheckResponse,
            Write2File,
            Write2Tring
        }

        public enum ResponseStatus : short
        {

            Err = -3,
            None = -2,
            RC = -1,
            OK = 0,
            Next = 1,
            Empty = 2

        }

        //########################################################################

        protected static class XmlAttrName
        {
            /// <summary>
            /// Attribute names that Check reads from the root element to recognise an error reply.
            /// </summary>
            public const string rc = "rc";
            public const string err = "err";
        }

    } // class XmlResponse

} // RALTAREL.Xml
