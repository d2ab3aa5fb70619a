using RALTAREL.Table;

namespace RALTAREL.Xml
{
    /// <summary>
    /// Enumerated lists (TBL_EnumDiversos): one rec per row, each column an attribute of its own name.
    /// </summary>
    public class XmlCamposTipoLista
    {
        public class Request : Xml.XmlRequest
        {
            public Request() { }
        }

        public class Response : XmlTableResponse
        {
            public Response(DB.IDatabase db) : base(db) { }
            protected override TableBase CreateTable() { return new CamposTipoLista(m_db); }
            protected override string Info { get { return "campos de tipo lista."; } }
        }

        public class BuildTable : XmlTableBuild
        {
            public BuildTable(DB.IDatabase db) : base(db, "C.Tipo Lista") { }
            protected override TableBase CreateTable() { return new CamposTipoLista(m_db); }
        }
    }
}
