namespace TI_PDA.BD.TBL
{
    /// <summary>
    /// As tabelas vistas pelo SQL escrito à mão: cada classe é a tabela (Record, RecordEx e NAME vêm dela)
    /// e os nomes das colunas usados nas consultas são constantes.
    /// </summary>
    public static class IDB
    {
        public class TBL_CtaLan : QUAVADEX.BD.TBL.TBLCtaLan
        {
            public new const string AI_Lct = Col.AI_Lct;
            public new const string AI_Reg = Col.AI_Reg;
            public new const string AI_Terc = Col.AI_Terc;
            public new const string DocEnviado = Col.DocEnviado;
            public new const string DocSaldado = Col.DocSaldado;
            public new const string DtLct = Col.DtLct;
            public new const string DtLimite = Col.DtLimite;
            public new const string NrDoc = Col.NrDoc;
            public new const string Obs = Col.Obs;
            public new const string Ref = Col.Ref;
            public new const string SaldoDoc = Col.SaldoDoc;
            public new const string TpDocPoc = Col.TpDocPoc;
            public new const string ValLct = Col.ValLct;
            public new const string ValLctReg = Col.ValLctReg;
        }

        public class TBL_TpDoc : TBLTpDoc
        {
        }

        public class TBL_Terc : QUAVADEX.BD.TBL.TBLTerc
        {
            public new const string NrCli = Col.NrCli;
        }

        public class TBL_TpDocPoc : TBLTpDocPoc
        {
        }

        public class TBL_DocFch : QUAVADEX.BD.TBL.TBLDocHdr
        {
            public new const string AI_Doc = Col.AI_Doc;
            public new const string NrDoc = Col.NrDoc;
            public new const string TpDoc = Col.TpDoc;
        }
    }
}
