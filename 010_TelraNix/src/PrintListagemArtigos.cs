/*
 * An abstract article listing source: it adds the current Artigos record, a listing kind that
 * subclasses apply through SetTpListagem, the ListDocsE text, a detail cursor and quantity totals
 * that return 0 unless overridden.
 */
namespace TelraNix
{
    public abstract class PrintListagemArtigos : PrintBase
    {
        /// <summary>
        /// colectas is the positive stock list, todos and Vendas the movements of the period.
        /// </summary>
        public enum TpListArt
        {
            StockPositivo,
            MovDiario,
            colectas = StockPositivo,
            todos = MovDiario,
            Vendas = MovDiario
        }

        public PrintArtigoRecord Artigos { get; protected set; }

        protected TpListArt m_TipoListagem;

        public abstract void SetTpListagem(TpListArt tpListagem);

        public abstract string ListDocsE { get; protected set; }

        public virtual decimal GetTotalQtdV() { return 0; }
        public virtual decimal GetTotalQtdS() { return 0; }
        public virtual decimal GetTotalQtdE() { return 0; }

        public virtual decimal GetTotalQtdVN() { return 0; }
        public virtual decimal GetTotalQtdSN() { return 0; }
        public virtual decimal GetTotalQtdEN() { return 0; }

        public abstract bool FirstLineDetalhe();
        public abstract bool PrevLineDetalhe();
        public abstract bool NextLineDetalhe();
    }
}
