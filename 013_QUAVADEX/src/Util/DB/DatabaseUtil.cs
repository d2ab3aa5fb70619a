/*
 * Checks that the database file named in the registry exists, then has a table factory create and
 * update its tables; both methods report failure through the shared static ErrMsg, which each
 * clears on entry.
 */
using RALTAREL.BD;
using RALTAREL.BD.TBL;
using RALTAREL.Util;

namespace QUAVADEX.Util.DB
{
    public class DatabaseUtil
    {
        public static string ErrMsg { get; set; }


        public static bool ChkeckDataBase()
        {
            ErrMsg = string.Empty;
            string dataBasePath = PDARegistry.DBPathFull;
            bool returned = false;
            if (string.IsNullOrEmpty(dataBasePath))
            {
                ErrMsg = PDARegistry.ErrMsg;
            }
            else
            {
                using (DBObj DBObj = new DBObj(dataBasePath))
                {
                    if (!DBObj.Exists())
                        ErrMsg = DBObj.GetError(-9997);
                    else
                        returned = true;
                }
            }
            return returned;
        }

        public static bool UpdateTables()
        {
            ErrMsg = string.Empty;
            // On false, ErrMsg already holds the check's message.
            bool returned = ChkeckDataBase();
            if (returned)
            {
                returned = false;
                using (DBObj DBObj = new DBObj(PDARegistry.DBPathFull))
                {
                    DBObj.OpenConnection();
                    TableFactory factory = new RALTAREL.BD.TBL.TableFactory(DBObj);
                    if (!factory.Create())
                        ErrMsg = factory.GetLastError();

                    // Update runs even when Create failed; its error replaces Create's, while
                    // Create's error survives a successful Update.
                    if (!factory.Update())
                        ErrMsg = factory.GetLastError();

                    // True only if neither step set an error.
                    returned = string.IsNullOrEmpty(ErrMsg);
                }
            }
            return returned;
        }
    }
}
