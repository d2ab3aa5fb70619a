/*
 * Holds the names of the handheld database's tables and, per table, its column names as string
 * constants, plus the strings for the less-than and greater-than operators. Code can then spell a
 * table or column through a named constant instead of a literal.
 */
namespace QUAVADEX.BD.DML.DBO
{
    /// <summary>
    /// Nomes das tabelas e colunas da B.D. do PDA (criadas em BDGestBase.BuildTables) e operadores de comparação.
    /// </summary>
    public static class Consts
    {
        /// <summary>
        /// The comparison operators are kept as plain strings.
        /// </summary>
        public const string conLess = "<";
        public const string conGreater = ">";

        /// <summary>
        /// Some constant names differ from the stored text: `TBL_RecEV` holds "TBL_Recolha",
        /// `TBL_DetEV` holds "TBL_DtlhEV" and `TBL_Terc` holds "TB_TERCEIROS". Changing a value
        /// changes which table is meant, while changing a constant's name only affects the code
        /// that uses it.
        /// </summary>
        public static class Tables
        {
            public const string TBL_Art = "TBL_Artigos";
            public const string TBL_UnL = "TBL_UnL";
            public const string TBL_RecEV = "TBL_Recolha";
            public const string TBL_DetEV = "TBL_DtlhEV";
            public const string TBL_DocHdr = "TBL_DocHdr";
            public const string TBL_RecInv = "TBL_RecInv";
            public const string TBL_DtInv = "TBL_DtInv";
            public const string TBL_Terc = "TB_TERCEIROS";
        }

        /// <summary>
        /// Each nested class repeats a name from `Tables`, but here it is a class of column names,
        /// not a string. For example, `Consts.Columns.TBL_Art` is a class, while
        /// `Consts.Tables.TBL_Art` is a string.
        /// </summary>
        public static class Columns
        {
            public static class TBL_Art
            {
                public const string AI_Art = "AI_Art", CodArt = "CodArt", Design = "Design", Flags = "Flags", Preco = "Preco", QtdAlt = "QtdAlt";
            }
            public static class TBL_UnL
            {
                /// <summary>
                /// `AI_Art` is the same column name used in the articles, packages, collection and
                /// inventory record tables.
                /// </summary>
                public const string CodUnL = "CodUnL", AI_Art = "AI_Art", QtdL = "QtdL";
            }
            public static class TBL_DocHdr
            {
                public const string AI_Doc = "AI_Doc", TpDoc = "TpDoc";
            }
            public static class TBL_RecEV
            {
                public const string AI_Doc = "AI_Doc", AI_Art = "AI_Art";
            }
            public static class TBL_DetEV
            {
                public const string AI_Rec = "AI_Rec", NrSerie = "NrSerie", Lote = "Lote", DtValid = "DtValid";
            }
            public static class TBL_RecInv
            {
                /// <summary>
                /// `Exist`, `ExistAlt`, `Qtd` and `QtdAlt` have the same names here and in
                /// `TBL_DtInv`. `AI_Inv` also appears in both tables.
                /// </summary>
                public const string AI_Inv = "AI_Inv", AI_Art = "AI_Art", NrInv = "NrInv", NrLinha = "NrLinha", Exist = "Exist", ExistAlt = "ExistAlt", Qtd = "Qtd", QtdAlt = "QtdAlt", Obs = "Obs";
            }
            public static class TBL_DtInv
            {
                public const string AI_Inv = "AI_Inv", NrDt = "NrDt", NrSerie = "NrSerie", Lote = "Lote", DtVal = "DtVal", Exist = "Exist", ExistAlt = "ExistAlt", Qtd = "Qtd", QtdAlt = "QtdAlt";
            }
            public static class TBL_Terc
            {
                public const string NrCli = "NrCli", NrFor = "NrFor", NrFilial = "NrFilial", NrIdFisc = "NrIdFisc", Nome = "Nome", Morada = "Morada", Localid = "Localid", CPPais = "CPPais", Telef = "Telef", Telemov = "Telemov";
            }
        }
    }
}
