using RALTAREL.Table;

namespace RALTAREL.Xml
{
    /// <summary>
    /// Document and order types (TBL_TpDoc): one rec per row, each column an attribute of its own name.
    /// </summary>
    public class XmlDocTp
    {
        public class Response : XmlTableResponse
        {
            public Response(DB.IDatabase db) : base(db) { }
            protected override TableBase CreateTable() { return new DocTipo(m_db); }
            protected override string Info { get { return "tipos de documento."; } }
        }

        public class BuildTable : XmlTableBuild
        {
            public BuildTable(DB.IDatabase db) : base(db, "Documentos e Encomendas") { }
            protected override TableBase CreateTable() { return new DocTipo(m_db); }
        }
    }
}
