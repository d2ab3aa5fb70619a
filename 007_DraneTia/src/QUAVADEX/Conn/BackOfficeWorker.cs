using System.ComponentModel;

namespace QUAVADEX.Conn
{
    /// <summary>
    /// Trabalho de sincronização em segundo plano de BackOfficeThread (issue 10). Aqui só os membros
    /// que BackOfficeThread chama, para a compilação: UpdateData ainda não sincroniza nada.
    /// </summary>
    public class BackOfficeWorker
    {
        private BackOfficeThread m_Owner;
        public CancelEventArgs CancelEvt { get; private set; }

        public BackOfficeWorker(BackOfficeThread owner)
        {
            m_Owner = owner;
            CancelEvt = new CancelEventArgs();
        }

        public void UpdateData() { }

        public void Close() { }
    }
}
