/*
 * Formats the invalid-index message for Mngnt_Grid_Base_MsgsCode from MsgParams[0]; for example,
 * "5" gives "Índice 5 inválido", and any other code returns null.
 */
namespace TI_PDA.InfoMsgs
{
    public static class Mngnt_Grid_Base_Msgs
    {
        public static string GetMsg(Mngnt_Grid_Base_MsgsCode code, params string[] MsgParams)
        {
            switch (code)
            {
                case (Mngnt_Grid_Base_MsgsCode.InvalidIdx): return "Índice " + MsgParams[0] + " inválido";
                default: return null;
            }
        }
    }
}
