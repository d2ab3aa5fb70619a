/*
 * Enumerations for CtrlAdvListTableData. CboxIndex and TemplateIndex start at None (-1), so their
 * first real members are 0, while the byte-based TableTemplate members start at zero.
 */
using System.Windows.Forms;
using RALTAREL;

namespace QUAVADEX.Ctrl
{
    public partial class CtrlAdvListTableData : CtrlAdvList
    {
        /// <summary>
        /// NotDefined is an alias of None, so both equal -1, and TerNIF is the first index, 0.
        /// </summary>
        public enum CboxIndex : short { None = -1, TerNIF, TerNome, TerNrCli, TerNrFor, ArtCodArt, ArtDesign, UnLCodUnl, AgrNrSerie, AgrLote, AgrDtVal, NotDefined = None }


        public enum TableTemplate : byte { MPag, MExp, CPag, TipoSituacao, Terceiro, Artigo, DocTipo, DocPocTipo, CDU, CampoTipoLista, User, MRegF, ArtigoAgr, UnL }
        public enum TemplateIndex : int
        {
            None = -1,
            MPag_N, MPag_S,
            CPag_N, CPag_S,
            MExp_N, MExp_S,
            MPag_P, CPag_P, MExp_P,
            TpSit_N, TpSit_S, TpSit_P,
            Terc_N, Terc_S, Terc_P,
            DocTipo_N, DocTipo_S,
            MRegF_N, MRegF_S, MRegF_P,
            Art_N, Art_S, Art_P,
            ArtAgr_N, ArtAgr_S, ArtAgr_P,
            UnL_N, UnL_S, UnL_P

        }
    }
}
