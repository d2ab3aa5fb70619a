using System;
using RALTAREL.DB;

namespace RALTAREL.Docum
{
    /// <summary>
    /// Handler of a document's current-account entries, opened on the document's database
    /// (CDocumento.GetHndCCtaLan) and disposed with it.
    /// </summary>
    public class CCtaLan : IDisposable
    {
        private IDatabase m_db;

        public CCtaLan(IDatabase db)
        {
            m_db = db;
        }

        public void Dispose()
        {
            m_db = null;
        }
    }
}
