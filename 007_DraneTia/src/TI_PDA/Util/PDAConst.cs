
namespace TI_PDA.Util
{
    /// <summary>
    /// Pastas da aplicação, dentro da pasta da base de dados (PDARegistry.BDpath): formulários de impressão (*.DEF),
    /// as suas imagens e as tabelas exportadas (TpDoc.txt, TpDocPoc.txt).
    /// </summary>
    public static class PDAConst
    {
        public const string FORMDEF_FOLDER = "FormDef";
        public const string FORMIMAGE_FOLDER = "Images";

        public static string GetFormDefDirectory()
        {
            return PDARegistry.BDpath + "\\" + FORMDEF_FOLDER;
        }

        public static string GetFormImageDirectory()
        {
            return PDARegistry.BDpath + "\\" + FORMIMAGE_FOLDER;
        }

        /// <summary> Os chamadores juntam "\ficheiro.txt" </summary>
        public static string GetTBLExportedDirectory()
        {
            return PDARegistry.BDpath;
        }
    }
}
