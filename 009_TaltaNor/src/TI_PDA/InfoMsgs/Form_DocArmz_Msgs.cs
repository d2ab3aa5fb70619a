/*
 * Turns a Form_DocArmz_MsgsCode into its user-facing Portuguese text. Only InvalidDoc has a
 * message, which lists the accepted document type letters with sample codes; every other code
 * returns null.
 */
using Resco.Controls.AdvancedList;


namespace TI_PDA.InfoMsgs
{
	public static class Form_DocArmz_Msgs
	{
		public static string GetMsg(Form_DocArmz_MsgsCode code, params string[] MsgParams)
		{
			switch (code)
			{
                // The text is built from concatenated lines with indented entries, and MsgParams
                // is never read, so callers may pass no parameters.
                case (Form_DocArmz_MsgsCode.InvalidDoc): return "Tipo de documento inválido!\n" +
                                                                 "Doc.Tipo:\n" +
                                                                 "  E=Entrada\n" +
                                                                 "  V=Venda\n" +
                                                                 "Ex:\n" +
                                                                 "  E901-ABC\n" +
                                                                 "  V900DEF";
                default: return null;
            }
		}
	}
}
