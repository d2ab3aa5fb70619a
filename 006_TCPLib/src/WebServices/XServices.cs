/*
 * Maps a text request command to a ServerCmd value by testing it against a fixed list of prefixes
 * in order. The first prefix that matches decides the result, so any text after the prefix, such
 * as arguments, is ignored. Input that matches no prefix raises ArgumentException.
 */
using System;

namespace WebServices{
    public class XServices{
        /// <summary>
        /// cmd must not be null, because the first StartsWith call dereferences it. Single-argument
        /// StartsWith is case-sensitive and culture-aware, and an empty string matches no prefix.
        /// For example, "PDAListner/GetConfig?x=1" returns GetConfig.
        /// </summary>
        public static ServerCmd GetRequest(string cmd) {
            if (cmd.StartsWith("PDAListner/GetStatus"))
                return ServerCmd.GetStatus;
            if (cmd.StartsWith("PDAListner/GetConfig"))
                return ServerCmd.GetConfig;
            if (cmd.StartsWith("PDAListner/SetConfig"))
                return ServerCmd.SetConfig;
            if (cmd.StartsWith("PDAListner/GetDabaseFile"))
                return ServerCmd.GetDBFile;
            if (cmd.StartsWith("PDAListner/SetDabaseFile"))
                return ServerCmd.SetDBFile;
            if (cmd.StartsWith("PDAListner/SendMExp"))
                return ServerCmd.SendMExp;
            if (cmd.StartsWith("PDAListner/SendCPag"))
                return ServerCmd.SendCPag;
            if (cmd.StartsWith("PDAListner/SendMPag"))
                return ServerCmd.SendMpag;
            if (cmd.StartsWith("PDAListner/SendCDU"))
                return ServerCmd.SendCDU;
            // Some enum names differ from their prefix text, here and for NegccCA, BinAppUpdate
            // and OnlineQry, so the result cannot be derived from the command text.
            if (cmd.StartsWith("PDAListner/SendCTipLista"))
                return ServerCmd.SendCampoTipoLista;
            if (cmd.StartsWith("PDAListner/SendMDesconto"))
                return ServerCmd.SendMDesconto;
            if (cmd.StartsWith("PDAListner/SendNegccCA"))
                return ServerCmd.SendNegccAC;
            if (cmd.StartsWith("PDAListner/SendTipoSituacaoCli"))
                return ServerCmd.SendTipoSituacaoCli;
            if (cmd.StartsWith("PDAListner/GetMExp"))
                return ServerCmd.GetMExp;
            if (cmd.StartsWith("PDAListner/GetCPag"))
                return ServerCmd.GetCPag;
            if (cmd.StartsWith("PDAListner/GetMPag"))
                return ServerCmd.GetMpag;
            if (cmd.StartsWith("PDAListner/GetCDU"))
                return ServerCmd.GetCDU;
            if (cmd.StartsWith("PDAListner/GetCTipLista"))
                return ServerCmd.GetCampoTipoLista;
			if (cmd.StartsWith("PDAListner/GetMDesconto"))
                return ServerCmd.GetMDesconto;
			if (cmd.StartsWith("PDAListner/GetNegccCA"))
                return ServerCmd.GetNegccAC;
			if (cmd.StartsWith("PDAListner/GetTipoSituacaoCli"))
                return ServerCmd.GetTipoSituacaoCli;
			if (cmd.StartsWith("PDAListner/GetAllCfgTables"))
				return ServerCmd.GetAllCfgTables;
			if (cmd.StartsWith("PDAListner/SendAllCfgTables"))
				return ServerCmd.SendAllCfgTables;
			// "PDAListner/SendBinAppUpdate" does not begin with this prefix, so swapping these two
			// tests would not change their results.
			if (cmd.StartsWith("PDAListner/SendAppUpdate"))
				return ServerCmd.SendAppUpdate;
			if (cmd.StartsWith("PDAListner/SendBinAppUpdate"))
				return ServerCmd.SendAppUpdateBin;
			if (cmd.StartsWith("PDAListner/SendOnlineQry"))
				return ServerCmd.SendRemoteQry;

            // Reached only when no prefix matched. The message does not include the rejected cmd.
            throw new ArgumentException("XmlServices.GetRequest: Invalid commad.");
        }
    }
}
