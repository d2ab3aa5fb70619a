namespace RALTAREL.Util
{
    /// <summary>
    /// Enum identificativo da acção actual Ctx
    /// </summary>
    public enum Ctx : short
    { 
        /// <summary>
        /// Nenhum
        /// </summary>
        None = -1, 

        /// <summary>
        /// Visualiza
        /// </summary>
        View = 0, 

        /// <summary>
        /// Novo
        /// </summary>
        New = 1, 

        /// <summary>
        /// Edita
        /// </summary>
        Edit = 2, 

        /// <summary>
        /// Selecciona
        /// </summary>
        Sel = 3,

        /// <summary>
        /// Colhe
        /// </summary>
        Pick = 4,

        /// <summary>
        /// Padrão
        /// </summary>
        Default = 5 
    };
}
