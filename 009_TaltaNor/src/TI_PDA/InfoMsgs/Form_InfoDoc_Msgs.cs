/*
 * Returns fixed Portuguese status texts for the document-info form by Form_InfoDoc_MsgsCode and
 * ignores MsgParams; codes with no case return null, which callers must handle.
 */
namespace TI_PDA.InfoMsgs
{
    public static class Form_InfoDoc_Msgs
    {
        public static string GetMsg(Form_InfoDoc_MsgsCode code, params string[] MsgParams)
        {
            switch (code)
            {
                case (Form_InfoDoc_MsgsCode.ConnectToBDE): return "Erro ao conectar a BD!";
                case (Form_InfoDoc_MsgsCode.DocRefreshed): return "Documento Actualizado!";
                case (Form_InfoDoc_MsgsCode.DocEmpty): return "Inserir observação!";
                default: return null;
            }
        }
    }
}
