/*
 * Base for outgoing XML. The parameterless constructor fills m_Xml with the declaration and an
 * empty root. The database constructor starts an empty buffer with a writer for Build to fill.
 * Length reports the buffer's size in bytes under the system default encoding, and SendData writes
 * exactly those bytes to the stream.
 */
namespace RALTAREL.Xml
{
    public abstract class XmlRequest : XmlBase
    {
        public XmlRequest() : base()
        {
            m_Xml = new System.Text.StringBuilder(Declaration + "<" + RootTag + "/>");
        }

        public XmlRequest(RALTAREL.DB.IDatabase db) : base(db)
        {
            m_Xml = new System.Text.StringBuilder(200);
            m_XmlWriter = System.Xml.XmlWriter.Create(m_Xml, SetXmlWriterSettings());
        }

        public override int Length
        {
            get {
                if(m_Xml != null) { return System.Text.Encoding.Default.GetByteCount(m_Xml.ToString()); }
                return 0;
            }
        }

        public virtual bool Build()
        {
            return false;
        }

        public virtual int SendData(System.IO.Stream strm)
        {
            byte[] cdata = System.Text.Encoding.Default.GetBytes(m_Xml.ToString());
            strm.Write(cdata, 0, cdata.Length);
            return 0;
        }
    }
}
