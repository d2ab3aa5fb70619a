/*
 * Holds the criterion of a reconciliation, either a third party or a list of documents, one per
 * constructor. CDocumento asks ConfPorDocumento first and ConfPorTerc second to choose its query.
 */
using RALTAREL.BD.TBL;
using System.Collections.Generic;

namespace RALTAREL.Docum
{
    public class Conferencia
    {
        private TerceiroRec m_tercrec = null;
        private List<DocFchRec> m_listaDoc = null;

        public Conferencia(TerceiroRec ter)
        {
            m_tercrec = ter;
        }

        public Conferencia(List<DocFchRec> listadoc)
        {
            m_listaDoc = listadoc;
        }

        /// <returns>Esta classe representa uma conferência por documento</returns>
        public bool ConfPorDocumento()
        {
            return (m_listaDoc != null && m_listaDoc.Count > 0);
        }

        /// <returns>Esta classe representa uma conferência por terceiro</returns>
        public bool ConfPorTerc()
        {
            // A third party with AI_Terc 0 counts as no third party.
            return (m_tercrec != null && m_tercrec.AI_Terc != 0);
        }

        public TerceiroRec TercRec { get { return m_tercrec; } }
        public List<DocFchRec> ListaDocRec { get { return m_listaDoc; } }
    }
}
