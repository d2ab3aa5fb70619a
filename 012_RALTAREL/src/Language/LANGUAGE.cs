namespace RALTAREL.Language
{
    /// <summary>
    /// Interface Suportada pelas classes que lidam com código nos vários Idiomas; default é Português. 
    /// </summary>
    public interface ILanguage
    {
        /// <summary>
        /// Linguagem em uso.
        /// </summary>
        LANGUAGE Language
        {
            get;
            set;
        }

    }

    /// <summary>
    /// Linguagens suportadas no sistema.
    /// </summary>
    public enum LANGUAGE : int
    {
        /// <summary>
        /// Português (de Portugal)
        /// </summary>
        NONE = -1,

        PT = 0,

        /// <summary>
        /// Inglês (internacional) normalmente tradução de PT
        /// </summary>
        EN = 1,
    }
}
