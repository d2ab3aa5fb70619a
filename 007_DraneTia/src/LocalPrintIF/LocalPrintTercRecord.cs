/*
 * Builds a print record for one party from a TBLTerc row and an optional alternate address. All
 * values are copied into the inherited PrintTercRecord properties once, inside the constructor. A
 * missing NIF is printed as "Consumidor final". The second-address fields are empty strings unless
 * an alternate record with non-empty values is given.
 */
using TelraNix;
using QUAVADEX.BD.TBL;

namespace LocalPrintIF
{
    public sealed class LocalPrintTercRecord : PrintTercRecord
    {
        // Private 
        private TBLTerc.Record m_record;
        private AltAddrssDataDataRecord m_altaddrss;

        // Consrt 
        public LocalPrintTercRecord(TBLTerc.Record rec, AltAddrssDataDataRecord altaddrss) 
        {
            m_record = rec;
            m_altaddrss = altaddrss;
            // SetValues runs only here, so later changes to rec or altaddrss do not reach the
            // printed values.
            SetValues();
        }

        // Methods 
        private void SetValues()
        {
            NrCli = m_record.NrCli;
            NrFor = m_record.NrFor;
            Nome = m_record.Nome;
            Morada = m_record.Morada;
            Localid = m_record.Localid;

            CodPostal = m_record.CPostal;
            NIF = (string.IsNullOrEmpty(m_record.NIF)) ? "Consumidor final" : m_record.NIF;

            // Cleared first so that a null alternate address still leaves empty strings.
            Morada2 = string.Empty;
            Localid2 = string.Empty;
            CodPostal2 = string.Empty;

            if (m_altaddrss != null)
            {
                // Null values from the alternate record are turned into empty strings.
                Morada2 = string.IsNullOrEmpty(m_altaddrss.Morada) ? string.Empty : m_altaddrss.Morada;
                Localid2 = string.IsNullOrEmpty(m_altaddrss.Localid) ? string.Empty : m_altaddrss.Localid;
                CodPostal2 = string.IsNullOrEmpty(m_altaddrss.CPostal) ? string.Empty : m_altaddrss.CPostal;
            }
        }

    }
}
