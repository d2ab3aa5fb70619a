/*
 * Maps client situation types between table rows and XML rec elements. Response reads the cod and
 * accao attributes and the element text into a TipoSituacaoCliRec, and BuildTable writes the same
 * attributes and text. Request adds nothing to the base request.
 */
using System.Xml;
using RALTAREL.Table;

namespace RALTAREL.Xml
{
    /// <summary>
    /// Client situation types (TBL_TipoSituacao): rec cod="TipoSituacao" accao="Accao", text
    /// NomeTipoSit.
    /// </summary>
    public class XmlTipoSituacao
    {
        public class Request : Xml.XmlRequest
        {
            public Request() { }
        }

        public class Response : XmlTableResponse
        {
            public Response(DB.IDatabase db) : base(db) { }
            protected override TableBase CreateTable() { return new TipoSituacaoCli(m_db); }
            protected override string Info { get { return "tipos de situação de cliente."; } }
            protected override void ReadRec(XmlReader reader, IRecord rec)
            {
                TipoSituacaoCliRec r = (TipoSituacaoCliRec)rec;
                // Other attributes are skipped; a missing attribute leaves its field unchanged.
                while (reader.MoveToNextAttribute())
                {
                    switch (reader.Name)
                    {
                        case "cod": r.TipoSituacao = (short)reader.ReadContentAsInt(); break;
                        case "accao": r.Accao = (short)reader.ReadContentAsInt(); break;
                    }
                }
                // Returns from the attributes to the element so ReadString reads its text.
                reader.MoveToElement();
                // The setter cuts the name to TipoSituacaoCli.MAXLEN_NOMETIPOSIT characters.
                r.NomeTipoSit = reader.ReadString();
            }
        }

        public class BuildTable : XmlTableBuild
        {
            public BuildTable(DB.IDatabase db) : base(db, "Situação Cliente") { }
            protected override TableBase CreateTable() { return new TipoSituacaoCli(m_db); }
            protected override void WriteRec(IRecord rec)
            {
                TipoSituacaoCliRec r = (TipoSituacaoCliRec)rec;
                m_XmlWriter.WriteAttributeString("cod", r.TipoSituacao.ToString());
                m_XmlWriter.WriteAttributeString("accao", r.Accao.ToString());
                // A null name is written as empty text.
                m_XmlWriter.WriteString(r.NomeTipoSit ?? string.Empty);
            }
        }
    }
}
