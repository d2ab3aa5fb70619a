using RALTAREL.BD.TBL;

namespace RALTAREL.BD.UTIL
{
    /// <summary>
    /// Nomes de tabelas e colunas usados nas consultas escritas à mão (XmlDoc).
    /// </summary>
    public static class TBDef
    {
        public static class Art { public const string TBName = RALTAREL.BD.TBL.Art.NAME; public const string AI = RALTAREL.BD.TBL.Art.Column.Name.AI_Art; }
        public static class DocLan { public const string TBName = RALTAREL.BD.TBL.Lan.NAME; }
        public static class Lan { public const string AIDoc = RALTAREL.BD.TBL.Lan.Column.Name.AI_Doc; public const string Qtd = RALTAREL.BD.TBL.Lan.Column.Name.Qtd; }
        public static class DocLanAgr { public const string TBName = RALTAREL.BD.TBL.LanAgr.NAME; }
        public static class LanAgr { public const string AILan = RALTAREL.BD.TBL.LanAgr.Column.Name.AI_Lan; }
    }
}
