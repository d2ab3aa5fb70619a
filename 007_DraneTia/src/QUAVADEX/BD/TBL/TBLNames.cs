namespace QUAVADEX.BD.TBL
{
    // Nomes com que parte do código se refere às tabelas nas consultas escritas à mão.
    // Cada classe é a própria tabela; aqui só os nomes de tabela e coluna que essas consultas usam.

    /// <summary> TBL_StkAgr (agregados de stock: lotes, números de série, validades) </summary>
    public class TBLStkAgr : TBLArtAgr
    {
        public const string TBLName = NAME;
        public const string TABLE_NAME = NAME;
        public const string m_Table = NAME;
        public class FN : Col { }
        public class Fld : Col { }
        public new class Qtd { public const string COL_NAME = Col.Qtd; }
        public new class QtdLog { public const string COL_NAME = Col.QtdLog; }
    }

    /// <summary> TBL_Art </summary>
    public class TBLArtigo : TBLArt
    {
        public new class Col : TBLArt.Col
        {
            public const string AI = AI_Art;
        }
    }

    /// <summary> TBL_DocFch (cabeçalhos dos documentos) </summary>
    public class TBLDocFch : TBLDocHdr
    {
        public const string TABLE_NAME = NAME;
        public new class TpDoc { public const string COL_NAME = Col.TpDoc; }
    }

    /// <summary> Condições de pagamento: situação de gestão financeira de um terceiro (coluna Situacao de TBL_Terc) </summary>
    public class TBLCondPag : TI_PDA.BD.TBL.TBLCPag
    {
        public enum TGestFin : short
        {
            Normal = 0,
            RegInativo,
            PConfirmado,
            PRigoroso,
            CConfirmada,
            CEmAlerta,
            CCortada,
            CContencioso
        }
    }

    /// <summary> Estados de envio de documentos (DocEnviado) </summary>
    public static class BaseDocs
    {
        public enum Est_All_Reply : short
        {
            NOT_SENT = TBLCtaLan.eDocEnviado.FALSE,
            SAVED = TBLCtaLan.eDocEnviado.TRUE,
            PENDING = TBLCtaLan.eDocEnviado.PEND
        }
    }

    /// <summary> Campos de utilizador (AI de TBL_CDU) que as linhas de documento preenchem sozinhas </summary>
    public enum EnumCamposCDU
    {
        Art = 1,
        UnL,
        Lote,
        Serie,
        DtFab,
        DtVal
    }
}
