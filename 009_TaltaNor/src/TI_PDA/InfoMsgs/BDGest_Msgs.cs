/*
 * Maps each BDGest_MsgsCode to a Portuguese database-management message and splices caller
 * parameters into the file-related ones; any code without a case yields null.
 */
namespace TI_PDA.InfoMsgs
{
    public static class BDGest_Msgs
    {
        public static string GetMsg(BDGest_MsgsCode code, params string[] MsgParams)
        {
            switch (code)
            {
                // Criar BD...
                case (BDGest_MsgsCode.FileExist): return "O ficheiro " + MsgParams[0] + " já existe!";
                case (BDGest_MsgsCode.FileNotExist): return "O ficheiro " + MsgParams[0] + " não existe!";
                // Error texts end in two newlines, so any text appended after them starts as a
                // separate paragraph.
                case (BDGest_MsgsCode.BDFileCriateE): return "Erro ao criar a BD! \n\n";
                case (BDGest_MsgsCode.DeletingFileE): return "Erro ao apagar o ficheiro " + MsgParams[0] + "\n\n";
                case (BDGest_MsgsCode.ConnectToBDE): return "Erro ao ligar à BD! \n\n";
                default: return null;
            }
        }
    }
}
