/*
 * Supplies the Portuguese prompt, confirmation and error texts for the document-editing form,
 * keyed by Form_EditaDoc_MsgsCode; unknown codes give null.
 */
namespace TI_PDA.InfoMsgs
{
    public static class Form_EditaDoc_Msgs
    {
        public static string GetMsg(Form_EditaDoc_MsgsCode code, params string[] MsgParams)
        {
            switch (code)
            {
                // DeleteDoc and DeleteDocE insert MsgParams[0] into the sentence, so an empty
                // parameter array throws IndexOutOfRangeException.
                case (Form_EditaDoc_MsgsCode.DeleteDoc): return "Tem a certeza que pretende remover o documento: " + MsgParams[0] + "?";
                case (Form_EditaDoc_MsgsCode.DocDeleted): return "Documento Removido.";
                // SendRec is worded as a yes/no confirmation and takes no parameters.
                case (Form_EditaDoc_MsgsCode.SendRec): return "A recolha será eliminada depois de enviada para o BelsaVia! Confirma?";
                case (Form_EditaDoc_MsgsCode.DeleteDocE): return "Erro ao Remover o documento " + MsgParams[0] + ".";
                default: return null;
            }
        }
    }
}
