/*
 * Option strings for searching articles by name or by code. Codigo holds the accented "Código",
 * which comparisons must match exactly.
 */
namespace TaltaNor.Forms
{
    public struct SearchArtBy
    {
        public const string Nome = "Nome";
        public const string Codigo = "Código";
    }
}
