/*
 * Column names for several tables, grouped into one static class of string constants per table.
 * Each constant's value is its own identifier. Several names, such as AI_Art, Qtd, QtdAlt, Obs and
 * AI_Inv, appear in more than one class, so tables share those column names.
 */
namespace TI_PDA.BD
{
    // Nomes das colunas usados por BDGestBase na criação das tabelas e índices.
    public static class SKUFlds
    {
        public const string AI_Art = "AI_Art", CodArt = "CodArt", Design = "Design", Flags = "Flags", Preco = "Preco", QtdAlt = "QtdAlt";
    }
    public static class UnLFlds
    {
        public const string CodUnL = "CodUnL", AI_Art = "AI_Art", QtdL = "QtdL";
    }
    public static class RecInvFlds
    {
        public const string AI_Inv = "AI_Inv", AI_Art = "AI_Art", NrInv = "NrInv", NrLinha = "NrLinha", Exist = "Exist", ExistAlt = "ExistAlt", Qtd = "Qtd", QtdAlt = "QtdAlt", Obs = "Obs";
    }
    // Detalhe (lote/série/validade) das linhas de inventário (TBL_DtInv) e de recolha (TBL_DtlhEV).
    public static class DtDetalheFlds
    {
        /// <summary>
        /// One class covers two tables, so it carries both AI_Inv and AI_Rec. Each table uses the
        /// key that applies to it.
        /// </summary>
        public const string AI_Inv = "AI_Inv", AI_Rec = "AI_Rec", NrDt = "NrDt", NrSerie = "NrSerie", Lote = "Lote", DtVal = "DtVal", DtValid = "DtValid", Exist = "Exist", ExistAlt = "ExistAlt", Qtd = "Qtd", QtdAlt = "QtdAlt";
    }
    public static class DocEVDetalheFlds
    {
        public const string AI_Rec = "AI_Rec", AI_Doc = "AI_Doc", AI_Art = "AI_Art", Qtd = "Qtd", QtdAlt = "QtdAlt", Obs = "Obs";
    }
    public static class TercEVFlds
    {
        public const string AI_Terc = "AI_Terc", NrCli = "NrCli", NrFor = "NrFor", NrFilial = "NrFilial";
    }
    public static class DocHdrFlds
    {
        public const string AI_Doc = "AI_Doc", TpDoc = "TpDoc", Obs = "Obs";
    }
}
