namespace QUAVADEX.Xml
{
    using System.Xml;
    using System.IO;
    using System.Text;

    /// <summary>
    /// XML Request Definition (base-class).
    /// </summary>
    public abstract class XmlRequestBase : XmlBase
    {
        #region Construictor
        /// <summary>
        /// Without a database, the buffer starts as a declaration plus an empty root element. No
        /// writer is created, so nothing else gets appended through m_XmlWriter.
        /// </summary>
        public XmlRequestBase() : base()
        {
            this.m_Xml = new StringBuilder(Declaration + "<" + RootTag + "/>");
        }

        public XmlRequestBase(BD.BD_Base db) : base()
        {
        	// Initialization
            this.DB = db;

            // The writer writes into m_Xml, so Length and XML show what has been written so far.
            this.m_Xml = new StringBuilder(200);
		    this.m_XmlWriter = XmlWriter.Create(m_Xml, SetXmlWriterSettings());
        }
        #endregion

        #region Info
        /// <summary>
        /// Reports the buffer's size in bytes of the device's default code page, as TransferData
        /// sends it. The setter ignores assignments, including the 0 set by the base constructor.
        /// </summary>
        public override int Length {
          get
              {
                  if (this.m_Xml != null) return System.Text.Encoding.Default.GetByteCount(this.m_Xml.ToString());
                  return 0;
              }
          
          protected set{}
        }

        public string XML
        {
            get
            {
                return m_Xml.ToString();
            }
        }
        #endregion

        #region TransferData: Method
        public virtual int TransferData(Stream strm)
        {
            // Encodes with the device's default code page; every byte is written.
            byte[] b = System.Text.Encoding.Default.GetBytes(this.m_Xml.ToString());
            strm.Write(b, 0, b.Length);
            return 0;
        }
       	#endregion
    }
}
