
namespace TI_PDA.Util
{
    /// <summary>
    /// Códigos de resposta do back-office e versão mínima do BELSAVIA.
    /// </summary>
    public static class TI_Constants
    {
        public enum RetBackOffice : int { ok = 0 }

        /// <summary> Os códigos são os de TBLConfig.Configuration.Company.GetMsgStatusString </summary>
        public enum SyncError : int { deveiceNotRegist = TBLConfig.eSubFamiliaEmpresa.Licenca }

        public enum GetVersaoMinimaBelsaVia : long { AppVersion = QUAVADEX.Util.CtrlAppVersion.BELSAVIA_VERSION_WORKING }
    }
}
