/*
 * Wraps the ArtAgr table. When built from a CArtigo, it narrows the key range to rows whose AI_Art
 * equals that record's AI_Art.
 */
using RALTAREL.Table;

namespace RALTAREL.Docum
{
    public class CArtigoAgr : ArtAgr
    {
        public CArtigoAgr(RALTAREL.DB.IDatabase db)
            : base (db)
        {
        }

        public CArtigoAgr(RALTAREL.DB.IDatabase db, CArtigo art)
            : base(db)
        {
            long iID = art.RecordLocal.AI_Art;
            SetKeyArt(iID,iID);            
        }

    } // End Class CArtigoAgr
}
