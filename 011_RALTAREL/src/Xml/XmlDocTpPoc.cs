using RALTAREL.Table;

namespace RALTAREL.Xml
{
    /// <summary>
    /// Current-account document types (TBL_TpDocPoc): one rec per row, each column an attribute of its own name.
    /// </summary>
    public class XmlDocTpPoc
    {
        public class Response : XmlTableResponse
        {
            public Response(DB.IDatabase db) : base(db) { }
            protected override TableBase CreateTable() { return new DocTipoPoc(m_db); }
            protected override string Info { get { return "tipos de documento de conta corrente."; } }
        }

        public class BuildTable : XmlTableBuild
        {
            public BuildTable(DB.IDatabase db) : base(db, "Documentos de Contabilidade") { }
            protected override TableBase CreateTable() { return new DocTipoPoc(m_db); }
        }
    }
}
