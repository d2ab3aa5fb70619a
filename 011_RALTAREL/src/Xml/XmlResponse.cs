/*
 * Base for incoming XML replies. The constructor chosen fixes the mode, and ReadData dispatches
 * the stream to the matching handler. With a database, the stream goes to Write2DataBase, which
 * derived classes override. With a file name, it is copied to disk and checked against the
 * expected length. With neither, Check only inspects the root for error attributes. The
 * StringBuilder overloads encode text to bytes and pass a memory stream to the stream versions.
 * Each handler stores its result in m_status and returns it.
 */
namespace RALTAREL.Xml
{
    public abstract class XmlResponse : XmlBase
    {
        protected enum ExecMode : short
        {
            Write2DB = 0,
            CheckResponse = 1,
            Write2File = 2,
            Write2Tring = 3
        }
        protected XmlResponse.ExecMode m_ExecMode;

        protected string m_FileName;

        public enum ResponseStatus : short
        {
            Err = -3,
            None = -2,
            RC = -1,
            OK = 0,
            Next = 1,
            Empty = 2
        }

        protected static class XmlAttrName
        {
            /// <summary>
            /// Root attributes that mark an error reply; a non-empty value in either one counts.
            /// </summary>
            public const string rc = "rc";
            public const string err = "err";
        }

        public XmlResponse() : base()
        {
            this.m_ExecMode = XmlResponse.ExecMode.CheckResponse;
        }

        public XmlResponse(RALTAREL.DB.IDatabase db) : base(db)
        {
            this.m_ExecMode = XmlResponse.ExecMode.Write2DB;
        }

        /// <summary>
        /// The implicit base constructor still applies the XmlBase defaults, and m_db stays null.
        /// </summary>
        public XmlResponse(string filename)
        {
            this.m_ExecMode = XmlResponse.ExecMode.Write2File;
            m_FileName = filename;
        }

        public virtual int ReadData(System.Text.StringBuilder xml, int cntlen)
        {
            // Converte para arrays 8 bits
            byte[] cdata = System.Text.Encoding.GetEncoding(this.Encoding).GetBytes(xml.ToString());
            xml.Remove(0, xml.Length);
            System.IO.Stream strm = new System.IO.MemoryStream(cdata);
            // The passed cntlen is replaced by the encoded byte count, so Write2File compares
            // against exactly these bytes.
            return ReadData(strm, cdata.Length);
        }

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
                    break;
            }
            // Any mode without a branch above returns -1.
            return -1;
        }

        /// <summary>
        /// Checks run in order: NO_ROOT, then OK for an empty root, then EXCEPTION for error
        /// attributes. Because the attribute check runs last, an error reply takes precedence.
        /// </summary>
        protected virtual int Check(System.IO.Stream strm, int cntlen)
        {
            // By defoult no answer is required to confirm the succes of the editor
            m_status = 0;
            Length = cntlen;

            m_XmlReader = System.Xml.XmlReader.Create(strm, SetXmlReaderSettings());

            // Void read to text nodes
            try
            {
                while (m_XmlReader.Read())
                {
                    if (m_XmlReader.NodeType == System.Xml.XmlNodeType.Element)
                    {
                        if (m_XmlReader.Name == RootTag) { break; }
                    }
                }

                if (m_XmlReader.Name != RootTag)
                {
                    m_status = (int)(XmlStatus.NO_ROOT);
                }

                // Directory empty
                if (m_XmlReader.IsEmptyElement)
                {
                    m_status = (int)(XmlStatus.OK);
                }

                // File not exists or any error
                if (m_XmlReader.HasAttributes)
                {
                    string message = m_XmlReader.GetAttribute(XmlAttrName.rc);
                    string tag_err = m_XmlReader.GetAttribute(XmlAttrName.err);
                    if ((!string.IsNullOrEmpty(message)) || (!string.IsNullOrEmpty(tag_err)))
                    {
                        m_status = (int)(XmlStatus.EXCEPTION);
                        m_statusMessage = m_XmlReader.ReadOuterXml();
                    }
                }
            }
            catch (System.Exception ex)
            {
                m_status = (int)(XmlStatus.EXCEPTION);
                m_statusMessage = ex.Message;
            }
            finally
            {
                Close();
            }
            return m_status;
        }

        protected virtual int Write2DataBase(System.IO.Stream xml, int cntlen)
        {
            // A database-mode response needs a derived override; this base version throws.
            throw new System.NotImplementedException("XmlBase.Write2DataBase:Implementar na classe derivada.");
        }

        protected virtual int Write2DataBase(System.Text.StringBuilder xml, int cntlen)
        {
            // Converte para arrays 8 bits
            byte[] cdata = System.Text.Encoding.Default.GetBytes(xml.ToString());

            // Encodes with the system default encoding and forwards the declared cntlen unchanged.
            System.IO.Stream strm = new System.IO.MemoryStream(cdata);
            return Write2DataBase(strm, cntlen);
        }

        protected int Write2File(System.Text.StringBuilder xml, int cntlen)
        {
            byte[] cdata = System.Text.Encoding.Default.GetBytes(xml.ToString());
            System.IO.Stream strm = new System.IO.MemoryStream(cdata);
            return Write2File(strm, cntlen);
        }

        protected int Write2File(System.IO.Stream strm, int cntlen)
        {
            m_status = 0;
            Length = cntlen;
            // Copies in 4096-byte chunks and counts the bytes written. A 10000-byte stream is read
            // as 4096, 4096 and 1808.
            int size = 4096;
            int nr = 0;
            int tot = 0;
            System.IO.FileStream stm = null;
            byte[] bytes = new byte[size];
            try
            {
                // FileMode.Create replaces any existing file of that name.
                stm = System.IO.File.Open(this.m_FileName, System.IO.FileMode.Create, System.IO.FileAccess.Write);
                while ((nr = strm.Read(bytes, 0, size)) > 0)
                {
                    stm.Write(bytes, 0, nr);
                    tot += nr;
                }

                // Length is set from cntlen at the start of this path, so a total that differs
                // from the expected byte count counts as incomplete.
                if (tot != this.Length)
                {
                    stm.Close();
                    stm = null;
                    // The partial file is closed and deleted, and stm is set to null so the
                    // finally block skips it.
                    System.IO.File.Delete(m_FileName);
                    m_status = (int)(XmlStatus.INCOMPLETE_FILE);
                }
            }
            catch (System.Exception ex)
            {
                m_status = (int)(XmlStatus.EXCEPTION);
                m_statusMessage = ex.Message;
            }
            finally
            {
                // Normal completion flushes and closes the file here. A failed open leaves stm
                // null, so there is nothing to close.
                if (stm != null)
                {
                    stm.Flush();
                    stm.Close();
                    stm.Dispose();
                    stm = null;
                }
            }
            return m_status;
        }
    }
}
