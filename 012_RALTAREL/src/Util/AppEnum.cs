namespace RALTAREL.Util
{
    /// <summary>
    /// AppEnum:- Enumerado com a identificação da Aplicação que despoleta a conexão
    /// </summary>
    public enum AppEnum : int
    {
        /// <summary>
        /// Valor por defeito Iniciado no PreAutovenda
        /// </summary>
        PreAutovenda = 0,
        /// <summary>
        /// Aplicação Picking
        /// </summary>
        Picking = 1,
        /// <summary>
        /// Aplicação Inventário
        /// </summary>
        Inventario = 2,

        // Nomes usados pelas aplicações: QUAVADEX (013) e TaltaNor (009) são de picking, MelnoVex (008) de inventário.
        QUAVADEX_PPT = Picking, TIPDAPICK = Picking, QUAVADEX_REC = Picking,
        APP_INVENTARIO = Inventario, PKB_INVENTARIO = Inventario
    }
}
