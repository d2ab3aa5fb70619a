/*
 * Maps payment types between table rows and XML rec elements. Response reads the cod and TpCodCC
 * attributes and the element text into an MPagRec, and BuildTable writes the same two attributes
 * and the text back. Request sends a root element that carries only the table number.
 */
using System.Xml;
using RALTAREL.Table;

namespace RALTAREL.Xml
{
    /// <summary>
    /// Payment types (TBL_MPag): rec cod="MPag" TpCodCC="DocTipoPoc", text Design.
    /// </summary>
    public class XmlMPag
    {
        public class Request : Xml.XmlRequest
        {
            public Request(int nrtab)
            {
                // Clears what the base request built, so the text holds only the declaration and a
                // root with nrTab.
                m_Xml.Remove(0, m_Xml.Length);
                m_Xml.AppendFormat("{0}<{1} nrTab='{2}'/>", Declaration, RootTag, nrtab);
            }
        }

        public class Response : XmlTableResponse
        {
            public Response(DB.IDatabase db) : base(db) { }
            protected override TableBase CreateTable() { return new MPag(m_db); }
            protected override string Info { get { return "meios de pagamento."; } }
            protected override void ReadRec(XmlReader reader, IRecord rec)
            {
                MPagRec r = (MPagRec)rec;
                // Attributes other than cod and TpCodCC are skipped. A missing attribute leaves
                // that field as the record already had it.
                while (reader.MoveToNextAttribute())
                {
                    switch (reader.Name)
                    {
                        case "cod": r.MPag = (short)reader.ReadContentAsInt(); break;
                        case "TpCodCC": r.DocTipoPoc = reader.ReadContentAsLong(); break;
                    }
                }
                // Moves back from the attributes to the element, so that ReadString reads the
                // element's text.
                reader.MoveToElement();
                r.Design = reader.ReadString();
            }
        }

        public class BuildTable : XmlTableBuild
        {
            public BuildTable(DB.IDatabase db) : base(db, "M.Pagamento") { }
            protected override TableBase CreateTable() { return new MPag(m_db); }
            protected override void WriteRec(IRecord rec)
            {
                MPagRec r = (MPagRec)rec;
                m_XmlWriter.WriteAttributeString("cod", r.MPag.ToString());
                m_XmlWriter.WriteAttributeString("TpCodCC", r.DocTipoPoc.ToString());
                // A null Design is written as empty text.
                m_XmlWriter.WriteString(r.Design ?? string.Empty);
            }
        }
    }
}
