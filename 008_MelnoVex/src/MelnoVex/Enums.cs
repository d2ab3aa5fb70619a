namespace MelnoVex
{
    /// <summary>
    /// Operações de Form_Sync.TransfInventario.
    /// </summary>
    public enum ConnType
    {
        ImportInventario = 0,
        SendInventario = 1,
        ReceiveArtigos = 2
    }

    /// <summary>
    /// Resultado das operações de BDGest.
    /// </summary>
    public static class BDReturn
    {
        public const int ReturnSUCCESS = 0;
    }

    /// <summary>
    /// Estado de contagem das linhas de TBL_RecInv (SELECT_Queries.GetTBL_Inv): 1 = contadas (NrLinha &gt; 0).
    /// </summary>
    public enum FTBLRecInvFlags
    {
        ffToSend = 1
    }

    /// <summary>
    /// Bits de TBL_Artigos.Flags (os de StkFlags).
    /// </summary>
    public enum Flags
    {
        Lotes = TI_PDA.BD.StkFlags.STKCtrlLotes,
        DtValidade = TI_PDA.BD.StkFlags.STKCtrlDtVal,
        NrSerie = TI_PDA.BD.StkFlags.STKCtrlNSeri,
        Variantes = TI_PDA.BD.StkFlags.STKCtrlQtAlt
    }

    /// <summary>
    /// Índices dos modelos de linha da lista de Form_Artigos.
    /// </summary>
    public enum TemplateType
    {
        SearchSelected = 1,
        SearchUnselected = 2
    }
}
