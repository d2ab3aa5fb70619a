using System;
using System.Text;
using System.Windows.Forms;
using QUAVADEX.Conn;

namespace DraneTia.Forms
{
    /// <summary>
    /// Sincronização com o BELSAVIA (issue 10). Aqui só os membros que os ecrãs chamam, para a
    /// compilação: cada operação responde "não disponível" (código -1) até a sincronização ser escrita.
    /// </summary>
    public partial class Form_Sync : Form
    {
        private const string MSG_INDISPONIVEL = "Sincronização indisponível.";
        private bool m_silent;

        public bool FlagAutoExport { get; set; }
        public StringBuilder AutoSyncMsg { get; private set; }

        public Form_Sync(bool silent, Form owner)
        {
            m_silent = silent;
            Owner = owner;
            AutoSyncMsg = new StringBuilder();
        }

        private int Indisponivel()
        {
            AutoSyncMsg.Append(MSG_INDISPONIVEL);
            if (!m_silent)
                TI_PDA.Msg.MsgBox.Err(MSG_INDISPONIVEL);
            return -1;
        }

        public HttpBase InitServer() { Indisponivel(); return null; }
        public int SendAllDocumentos(long tpdoc, bool all, long nrIni, long nrFim, bool auto) { return Indisponivel(); }
        public int SendAllFacturas(long tpdocpoc, bool all, long nrIni, long nrFim) { return Indisponivel(); }
        public int ImportSign(HttpBase http, string serie) { return Indisponivel(); }
        public int ImportConsolidacaoSerieDoc(HttpBase http, string serie) { return Indisponivel(); }
        public int ImportStockOffline(HttpBase http) { return Indisponivel(); }
        public int DeveiceRegister() { return Indisponivel(); }
        public long GetVersaoBelsaVia() { Indisponivel(); return 0; }
        public int GetCodAT(long tpdoc, long aidoc) { return Indisponivel(); }
        public void Quit() { Close(); Dispose(); }
    }
}
