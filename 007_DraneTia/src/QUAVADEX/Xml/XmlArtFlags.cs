namespace QUAVADEX.Xml
{
    /// <summary>
    /// Bits do atributo Flag de um artigo enviado pelo BELSAVIA. Os 4 bits baixos são um código
    /// (Comp, SemFam); os restantes são bits independentes. Stock é o bit de quantidade alternativa no artigo.
    /// </summary>
    public enum ArtFlags : ushort
    {
        Comp = 1,
        SemFam = 2,
        Bar = 4,
        Block = 5,
        Fabric = 6,
        PrecArred = 7,
        ClPont = 8,
        Stock = (ushort)QUAVADEX.BD.TBL.TBLArt.StkFlags.STKCtrlQtAlt
    }

    /// <summary>
    /// Onde esses bits ficam em Flags do artigo (TBL_Art): bloqueado é STKSuspenso, os outros usam as posições livres.
    /// </summary>
    public enum ProcArtFlags : ushort
    {
        Block = (ushort)QUAVADEX.BD.TBL.TBLArt.StkFlags.STKSuspenso,
        Bar = (ushort)QUAVADEX.BD.TBL.TBLArt.StkFlags.STKReserva08,
        Fabric = (ushort)QUAVADEX.BD.TBL.TBLArt.StkFlags.STKReserva09,
        PrecArred = (ushort)QUAVADEX.BD.TBL.TBLArt.StkFlags.STKReserva10,
        ClPont = (ushort)QUAVADEX.BD.TBL.TBLArt.StkFlags.STKReserva11,
        Comp = (ushort)QUAVADEX.BD.TBL.TBLArt.StkFlags.STKReserva12,
        SemFam = (ushort)QUAVADEX.BD.TBL.TBLArt.StkFlags.STKReserva13
    }
}
