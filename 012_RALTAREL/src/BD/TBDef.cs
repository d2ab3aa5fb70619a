namespace RALTAREL.BD.UTIL
{
    /// <summary>
    /// Nomes de tabelas e colunas usados nas queries (os definidos em RALTAREL.BD.TBL).
    /// </summary>
    public static class TBDef
    {
        public static class Art { public const string TBName = TBL.Art.NAME, AI = TBL.Art.Column.Name.AI_Art; }
        public static class DocLan { public const string TBName = TBL.Lan.NAME; }
        public static class Lan { public const string AIDoc = TBL.Lan.Column.Name.AI_Doc, Qtd = TBL.Lan.Column.Name.Qtd; }
        public static class DocLanAgr { public const string TBName = TBL.LanAgr.NAME; }
        public static class LanAgr { public const string AILan = TBL.LanAgr.Column.Name.AI_Lan; }
    }
}
