namespace TaltaNor.Forms
{
    public enum GridModeAgr : ushort
    {
        //0 -> Editar Numero de Série; 1 -> Visualizar Número de Série; 2 -> Editar Lote; 3 -> Visualizar Lote
        NrSerieEdt,
        /// <summary>
        /// Implicit values 0..3 follow declaration order, as the comment above lists.
        /// </summary>
        NrSerieView,
        LoteEdt,
        LoteView,
    }
}
