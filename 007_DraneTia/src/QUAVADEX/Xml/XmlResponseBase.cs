/*
 * Base for response readers. It stores the response code, description and info, and picks an
 * execution mode from the constructor used: database, file, or response check by default. It
 * offers two helpers. TransferData with a StringBuilder turns text into a stream and hands it to
 * the subclass's stream overload. Write2File copies a stream to m_FileName and keeps the file only
 * when the byte count matches cntlen.
 */
namespace QUAVADEX.Xml
{
    using System;
    using System.IO;
    using System.Text;
    using System.Xml;
    using System.ComponentModel;

    using QUAVADEX.BD;

    /// <summary>
    /// XML Response Definition (base-class).
    /// </summary>
    public abstract class XmlResponseBase : XmlBase
    {
        protected string m_FileName;

        #region Types
        /// <summary>
        /// Negative values mark outcomes that carry no data; RespError is an alias with the same
        /// value as Err.
        /// </summary>
        public enum RespCode : short
        {
            Err       = -3,
            None      = -2,
            RC        = -1,
            OK        =  0,
            Next      =  1,
            Empty     =  2,
            NoDoc     =  3,
            NoLancEmAb = 4,
            RespError = Err
        };
        #endregion

        #region Response Information
        public RespCode ResponseCode { get; protected set; }
        public string ResponseDescription { get; protected set; }
        public string Info { get; protected set; }
        #endregion

        protected enum ExecMode : ushort
        {
            Write2DB = 0,
            CheckResponse = 1,
            Write2File = 2,
            Write2Tring = 3
        };

        protected ExecMode m_ExecMode;

        #region Construictors/Destructor
        public XmlResponseBase() : base()
        {
            this.ResponseCode = RespCode.None;
            this.ResponseDescription = "";
            this.Info = "";

            m_ExecMode = ExecMode.CheckResponse;

            // XmlBase already sets CancelEvt; this replaces it with a fresh instance.
            CancelEvt = new System.ComponentModel.CancelEventArgs();
        }

        public XmlResponseBase(BD_Base db) : base()
        {
            this.DB = db;
            this.ResponseCode = RespCode.None;
            this.ResponseDescription = "";
            this.Info = "";

        	// Initialization
            m_ExecMode = ExecMode.Write2DB;
        }

        public XmlResponseBase(string filename) : base()
        {
            this.ResponseCode = RespCode.None;
            this.ResponseDescription = "";
            this.Info = "";
        	// Initialization
            m_ExecMode = ExecMode.Write2File;
            m_FileName = filename;
        }
        #endregion

        // Common initialization
        protected void Init() {
            // Called at the start of each transfer so that values from a previous call do not
            // carry into this one.
            this.ResponseCode = RespCode.None;
            this.ResponseDescription = "";
            this.Info = "";
            this.ErrMsg = "";
            this.Length = 0;
        }

        #region Methods
        public abstract int TransferData(Stream strm, int cntlen);

        public virtual int TransferData(StringBuilder xml, int cntlen)
        {
            // The text is encoded with the code page named by the Encoding property. The buffer
            // length becomes cntlen, so a file write's length check compares against exactly these
            // bytes.
            byte[] buffer = System.Text.Encoding.GetEncoding(Encoding).GetBytes(xml.ToString());

            // Empties the caller's builder; the text now lives only in the buffer.
            xml.Remove(0, xml.Length);
            Stream strm = new System.IO.MemoryStream(buffer);
            return TransferData(strm, buffer.Length);
        }

        protected int Write2File(Stream strm, int cntlen) {
            int bfLen = 4096, rtn = -1, rLen = 0, len = 0;
            FileStream f = null;
            byte[] buffer = new byte[bfLen];
            this.Length = cntlen;

            try {
                // FileMode.Create replaces any existing file of that name.
                f = System.IO.File.Open(m_FileName, System.IO.FileMode.Create, System.IO.FileAccess.Write);
                // Copies in 4096-byte chunks until Read returns 0, counting the bytes in len.
                while ((rLen = strm.Read(buffer, 0, bfLen)) > 0) {
                    f.Write(buffer, 0, rLen);
                    len += rLen;
                }

                // Example: cntlen is 10000 but the stream ends after 8192 bytes, so the partial
                // file is closed and deleted and -1 is returned. f is nulled so that finally skips
                // it.
                if (len != this.Length) {
                    this.ErrMsg = "Ficheiro incompleto.";
                    f.Close();
                    f = null;
                    System.IO.File.Delete(m_FileName);
                    rtn = -1;
                }
                else rtn = 0;
            }
            catch (Exception e) {
                this.ErrMsg = e.Message;
                rtn = -1;
            }
            finally {
                if (f != null) {
                    f.Flush();
                    f.Close();
                    f.Dispose();
                    f = null;
                }
            }

            return rtn;

        }

        #endregion
    }
}
