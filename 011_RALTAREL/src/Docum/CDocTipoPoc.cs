/*
 * Thin wrapper that builds a DocTipoPoc table on the given database.
 */
using RALTAREL.Table;

namespace RALTAREL.Docum
{
  public  class CDocTipoPoc:DocTipoPoc
    {
      public CDocTipoPoc(RALTAREL.DB.IDatabase db)
          : base (db)
        {
        }  
    }
}
