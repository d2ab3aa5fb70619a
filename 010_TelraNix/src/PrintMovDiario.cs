/*
 * An abstract source for daily-movement listings. It stores a begin and end value as longs and the
 * listing kind given at construction, which GetTpListagem returns. Subclasses implement
 * SetTpListagem and the PrintBase cursor. Three public fields can hold other listing objects, one
 * of them a PrintListagemArtigos.
 */
namespace TelraNix
{
    public abstract class PrintMovDiario : PrintBase
    {
        public enum ListagemMovDiario
        {
            None = -1,
            ListaFaturas,
            ListaFaturasAnuladas,
            ListaRecibosEmAb,
            ListaRecibosPagos,
            ListaMovStock,
            DocsPorSituarGuias,
            DocsCCorrente,
            /// <summary>
            /// These aliases reuse existing values (0, 3 and 4), so a switch cannot tell
            /// DocsPorSituarFatura from ListaFaturas, DocsCCorrenteOld from ListaRecibosPagos, or
            /// ResumoVenda from ListaMovStock.
            /// </summary>
            DocsPorSituarFatura = ListaFaturas,
            DocsCCorrenteOld = ListaRecibosPagos,
            ResumoVenda = ListaMovStock
        }

        protected ListagemMovDiario m_ListagemMovDiario = ListagemMovDiario.None;

        protected long m_dateBeg;
        protected long m_dateEnd;

        public PrintListagemDocs m_ListFatura;
        public PrintCCorrenteFolhaCaixa m_ListRecibo;
        public PrintListagemArtigos m_ListArtigos;

        public PrintMovDiario(long datebeg, long dateend, ListagemMovDiario tpListagem)
        {
            m_dateBeg = datebeg;
            m_dateEnd = dateend;
            m_ListagemMovDiario = tpListagem;
        }

        public abstract void SetTpListagem(ListagemMovDiario tpList);

        public ListagemMovDiario GetTpListagem()
        {
            return m_ListagemMovDiario;
        }
    }
}
