/*
 * Moves inventory data between the local database and the server over the inherited HTTP
 * connection. SendInventario builds one inventory's counts as XML, uploads it, and on success
 * deletes that inventory locally. ImportTBL downloads either the article list, page by page, or
 * one inventory's items, and hands each reply to XmlDownload to write into a local table. Every
 * transfer first runs DeveiceRegister, then retries Connect until it succeeds or the user cancels
 * from a Yes/No prompt. Progress goes through the inherited HndPbar delegate, which is called here
 * without a null check, so callers assign it before any transfer.
 */
using System;
using TI_PDA.BD;
using RALTAREL.Util;
using MelnoVex.BD;
using TI_PDA.Conn;
using TI_PDA.MsgBox;
using TI_PDA.Util;
using MelnoVex.XML;
using System.Collections;

namespace MelnoVex.Conn
{
    /// <summary>
    /// Passes the stored inventory license and the inventory application id to the base, and adds
    /// the local database that uploads read from and downloads write into.
    /// </summary>
    public class ServerConnection : TI_PDA.Conn.ComunicacaoBase
    {
        #region Fields

        /// <summary>
        /// Stays null when the parameterless constructor is used; SendInventario and both downloads
        /// use it, so assign it through Db before calling them.
        /// </summary>
        private MelnoVex.BD.BDGest m_db;
        /// <summary>
        /// Set only by ImportTBL, from the connection's error, when a reply comes back empty;
        /// SendInventario leaves it unchanged.
        /// </summary>
        private string m_errMsg;

        #endregion

        #region Constructors
        /// <summary>
        /// Builds the connection only; the database must still be given through Db.
        /// </summary>
        public ServerConnection()
            : base(TI_PDA.Util.PDARegistry.GetLicencaInv(true), AppEnum.PKB_INVENTARIO)
        {

        }
        public ServerConnection(BDGest db)
            : base(TI_PDA.Util.PDARegistry.GetLicencaInv(true), AppEnum.PKB_INVENTARIO)
        {
            m_db = db;
        }
        #endregion

        #region Methods
        /// <summary>
        /// Declared here with the same name as the base ErrMsg, which reads the connection's
        /// current error; through a ServerConnection reference this returns the copy stored by
        /// ImportTBL.
        /// </summary>
        public string ErrMsg
        {
            get { return m_errMsg; }
            private set { m_errMsg = value; }
        }
        public BDGest Db
        {
            get { return m_db; }
            set { m_db = value; }
        }
        /// <summary>
        /// Método que envia o inventário
        /// </summary>
        /// <returns></returns>
        public int SendInventario(short nrInv, bool subst)
        {
            // Returns 0 after a successful upload, and -1 when registration, the count check,
            // connecting or the reply fails. Rcode becomes 0 only after the XML is built, so every
            // earlier exit returns -1.
            int Rcode = -1;
            // verifica se o device está conctado
            if (DeveiceRegister() != 0)
            {
                return Rcode;
            }
            HndPbar(0, "A processar xml de Inventário...");
            // Stops before anything is built when the inventory has no counted articles, so an
            // empty inventory is never posted.
            if (!m_db.ExisteContagem(nrInv))
            {
                TI_PDA.MsgBox.ShowMsgBox.Show("Não existe Artigos inventariados.");
                return Rcode;
            }
            HndPbar(30, null);
            
            // nrInv and subst go unchanged to XmlInvent; the XML it builds stays in its strW
            // buffer, which is the body posted below, and sharing HndPbar lets it move the same
            // bar.
            XmlInvent xmlStkInv = new XmlInvent(m_db, nrInv, false, subst);
            xmlStkInv.HndPbar = this.HndPbar;
            xmlStkInv.CreateXmlInvent();
            Rcode = 0;
            HndPbar(70, "A enviar o Inventário...");
            /////////////////////////////////////////
            // Conecta-se ao serviço BelsaVia
            /////////////////////////////////////////
            bool again = true;
            bool bContinue = true;
            // Has no attempt limit: each failed Connect sets the bar to 100 and asks; No ends the
            // loop with bContinue false, and Yes sets the bar to 20 and tries again.
            do
            {
                if (!Connect())
                {
                    HndPbar(100, "Conluído");
                    if (TI_PDA.MsgBox.ShowMsgBox.ShowQuest("Não foi possível estabelecer a conexão. Reenviar?") == System.Windows.Forms.DialogResult.No)
                    {
                        bContinue = false;
                    }
                    else
                    {
                        HndPbar(20, "A conectar ao servidor...");
                    }
                }
                else
                {
                    again = false; // vai sair do loop, pq ligou-se OK!
                }
            }
            while (again && bContinue != false);

            // After a cancel the XML has been built but not sent, and nothing local has been
            // deleted.
            if (!bContinue) 
            {
                HndPbar(100, "A Cancelar...");
                return -1; 
            }
            ///
            /// Envia Inventario
            ///
            string strResponse = m_conn.SendAndReceive("Picking/RecvInvCount", xmlStkInv.strW.ToString(), false);
            /// <root rc="0"/>
            if (string.IsNullOrEmpty(strResponse))
            {
                // An empty reply means the request itself failed, so the connection's own error
                // text is shown.
                TI_PDA.MsgBox.ShowMsgBox.ShowErr(this.m_conn.ErrMsg);
                return -1;
            }
            else if ((strResponse = this.CheckResponse(strResponse)) != "OK")
            {
                // Any result of CheckResponse other than "OK" is shown as the error and the local
                // inventory is kept. That includes the whole reply, which CheckResponse returns
                // for an rc value it does not map.
                TI_PDA.MsgBox.ShowMsgBox.ShowErr(strResponse);
                return -1;
            }
            HndPbar(100, "Conluído");
            if (Rcode == 0)
            {
                // The irregular-article ids are read before the cascade delete of the same
                // inventory. Each entry is later cast to int, so the list must hold boxed ints.
                ArrayList artIrreg = m_db.GetRecInvIrregularArts(nrInv);
                // Apagas as tabelas (Artigo e Contagem)
                if ((m_db.RemoveInventarioCascade(nrInv) == 0))
                {
                    // Irregularity rows in the article table are removed only when the cascade
                    // delete returned 0. A null list skips this step.
                    if (artIrreg != null)
                        // se não houve erro a apagar a tabela RecInv, apagas TBL_Artigos
                        for (int i = 0; i < artIrreg.Count; i++)
                            // apaga "Irregularidade" de TBL_Artigos
                            m_db.RemoveRowIrregularArtsTblArt((int)artIrreg[i]);
                }
                else
                {
                    // A failed local delete is reported, but the method still confirms the send
                    // and returns 0, because the server has already accepted the upload.
                    TI_PDA.MsgBox.ShowMsgBox.ShowErr("Erro ao apagar o Inventário!");
                }
                TI_PDA.MsgBox.ShowMsgBox.Show("Inventário enviado.");
            }
            return Rcode;
        }

        /// <summary>
        /// Article downloads have no inventory number, so 0 is passed on.
        /// </summary>
        private int ImportTBL(string tblName)
        {
            return this.ImportTBL(tblName, 0);
        }
        /// <summary>
        /// Returns the last DownloadDataToTBL result, or -1 when registration, connecting or an
        /// empty reply stops the run. A table name that matches neither case downloads nothing and
        /// returns 0 once registration has passed.
        /// </summary>
        private int ImportTBL(string tblName, short nrinv)
        {
            /////////////////////////////////////////
            // Efetua o Registo no servidor Belsavia
            /////////////////////////////////////////
            if (DeveiceRegister() != 0)
            {
                return -1;
            }
            /////////////////////////////////////////////
            // Execução da query no BelsaVia
            /////////////////////////////////////////////
            int Rcode = 0;
            XmlDownload dld = null;
            // Paging state is kept in static XmlBase fields shared by every download. Next is sent
            // with each article request, and the loop repeats while it is non-zero after a page is
            // stored, so XmlDownload is what advances it.
            XmlBase.Next = 0;
            XmlBase.NrRecs = 1;
            XmlBase.TransfNOfM = 0;
            XmlBase.TransfNumber = 1;
            HndPbar(20, "A conectar ao servidor...");
            string _command = null;
            string strQuery = null;
            
            try
            {
                switch (tblName)
                {
                    case "TBL_Artigos":
                        do
                        {
                            // Catches a -1 from the previous page's DownloadDataToTBL before
                            // another request is sent. If Next was already 0, the loop has ended
                            // and -1 is returned after the switch instead.
                            if (Rcode == -1)
                                return Rcode;
                            #region envia pedidos ao servidor
                            _command = "Picking/SendSkuList";
                            // Carries the current XmlBase.Next value: 0 on the first pass, and
                            // whatever the last stored page left there on later passes.
                            strQuery = GetXMLQueryArtigos(XmlBase.Next);

                            /////////////////////////////////////////
                            // Conecta-se ao serviço BelsaVia
                            /////////////////////////////////////////
                            bool again = true;
                            bool bContinue = true;
                            do
                            {
                                // The same retry-until-No loop as in SendInventario, repeated for
                                // every page, so a dropped link in the middle of the list prompts
                                // again.
                                if (!Connect())
                                {
                                    HndPbar(100, "Conluído");
                                    if (TI_PDA.MsgBox.ShowMsgBox.ShowQuest("Não foi possível estabelecer a conexão. Reenviar?") == System.Windows.Forms.DialogResult.No)
                                    {
                                        bContinue = false;
                                    }
                                    else
                                    {
                                        HndPbar(20, "A conectar ao servidor...");
                                    }
                                }
                                else
                                {
                                    again = false; // vai sair do loop, pq ligou-se OK!
                                }
                            }
                            while (again && bContinue != false);

                            if (!bContinue)
                            {
                                HndPbar(100, "A Cancelar...");
                                return -1;
                            }

                            ///
                            /// Descarrega as Arts
                            ///
                            string content = m_conn.SendAndReceive(_command, strQuery, false);
                            #endregion
                            /// Exemplo de Resposta:
                            /// <root rc="0">
                            /// <data>
                            /// <row mask="SUAVJBK*"
                            /// counting="20"
                            /// operator="1"
                            /// stampdate="2011/02/07"
                            /// stamptime="17:45:22"
                            /// qty="0"
                            /// CodArt="V335180-0"
                            /// Description="0336 FATO DESPORTO BEBE"
                            /// Price="8"/>
                            /// <row mask="SUAVJBK*"
                            /// counting="20"
                            /// operator="1"
                            /// stampdate="2011/02/07"
                            /// stamptime="17:45:22"
                            /// qty="0"
                            /// CodArt="V335180-1"
                            /// Description="0336 FATO DESPORTO BEBE"
                            /// Price="8"/>
                            /// <row mask="SUAVJBK*"
                            /// counting="20"
                            /// operator="1"
                            /// stampdate="2011/02/07"
                            /// stamptime="17:45:22"
                            /// qty="0"
                            /// CodArt="V335181-0"
                            /// Description="0337 FATO DESPORTO BEBE" Price="8"/>
                            /// <row mask="SUAVJBK*"
                            /// counting="20"
                            /// operator="1"
                            /// stampdate="2011/02/07"
                            /// stamptime="17:45:23"
                            /// qty="0"
                            if (string.IsNullOrEmpty(content))
                            {
                                // Copied so callers can still read the reason through ErrMsg after
                                // the -1.
                                m_errMsg = m_conn.ErrMsg;
                                TI_PDA.MsgBox.ShowMsgBox.Show(m_errMsg);
                                return -1;
                            }
                            dld = new XmlDownload(m_db, content);
                            // Counts pages within this run (1, 2, 3…), and finally sets it back to
                            // 0.
                            XmlBase.TransfNOfM++;
                            dld.HndPbar = HndPbar;
                            Rcode = dld.DownloadDataToTBL(tblName);
                        } while (XmlBase.Next != 0); //if existe mais packages
                        break;
                    case "TBL_RecInv":
                        #region Carregar Itens no Servidor
                        _command = "Picking/SendInvItems";
                        // Inventory items come in one request with no paging loop, so this single
                        // reply has to hold every item.
                        strQuery = GetXMLQueryInventario(nrinv);
                        /////////////////////////////////////////
                        // Conecta-se ao serviço BelsaVia
                        /////////////////////////////////////////
                        bool again2 = true;
                        bool bContinue2 = true;
                        do
                        {
                            if (!Connect())
                            {
                                HndPbar(100, "Conluído");
                                if (TI_PDA.MsgBox.ShowMsgBox.ShowQuest("Não foi possível estabelecer a conexão. Reenviar?") == System.Windows.Forms.DialogResult.No)
                                {
                                    bContinue2 = false;
                                }
                                else
                                {
                                    HndPbar(20, "A conectar ao servidor...");
                                }
                            }
                            else
                            {
                                again2 = false; // vai sair do loop, pq ligou-se OK!
                            }
                        }
                        while (again2 && bContinue2 != false); // testa conexão

                        if (!bContinue2)
                        {
                            HndPbar(100, "A Cancelar...");
                            return -1;
                        }

                        // The bar restarts at 0 for the download phase once the connection is up.
                        HndPbar(0, "A carregar artigos do servidor...");
                        string _cont = m_conn.SendAndReceive(_command, strQuery, false);
                        #endregion
                        if (string.IsNullOrEmpty(_cont))
                        {
                            m_errMsg = m_conn.ErrMsg;
                            TI_PDA.MsgBox.ShowMsgBox.Show(m_errMsg);
                            return -1;
                        }
                        HndPbar(20, null);
                        // Unlike the article path, the reader also receives nrinv. The bar is set
                        // to 100 before the table write, and the shared HndPbar then lets the
                        // reader move it.
                        dld = new XmlDownload(m_db, _cont, nrinv);
                        HndPbar(100, null);
                        dld.HndPbar = HndPbar;
                        Rcode = dld.DownloadDataToTBL(tblName);
                        break;
                }
            }
            finally 
            { 
                // Estes campos são estáticos e tem de ser repostos os valores inicias
                XmlBase.Next = 0;
                // Reset in finally so that an early return or an exception inside the switch never
                // leaves paging values behind, which would make the next download start with a
                // stale Next or page count.
                XmlBase.NrRecs = 1;
                XmlBase.TransfNOfM = 0;
                XmlBase.TransfNumber = 1;
            }
            return Rcode;
        }

        /// <summary>
        /// Builds the single-element request for the inventory item download. Balance is always
        /// "T", SkuList is "T" or "F" from the active-article flag, and the other attributes are
        /// the registry settings formatted as text.
        /// </summary>
        public static string GetXMLQueryInventario(int nrinv)
        {
            return string.Format(@"<root warehouse='{0}' InvNr='{1}' Balance='{2}' SkuList='{3}' Price='{4}' Description='{5}' SkuMain='{6}'/>",
                PDARegistry.GetArmSyncArt(false),   // warehouse
                nrinv,                              // InvNr
                "T",                                // Balance - Sempre a True
                // Flag Act - se True, envia FlgAct=0, se False apenas envia os ARTIGOS ACTIVOS
                PDARegistry.GetFlgActArt(false) ? "T" : "F",
                PDARegistry.GetPrcSyncArt(false),       // Price
                PDARegistry.GetDscSyncArt(false),       // Description
                PDARegistry.IsUsingSKUMain()
                );
        }

        #endregion

        #region Override Methods
        /// <summary>
        /// Public entry point that fills TBL_RecInv with the items of one inventory number.
        /// </summary>
        public int ImportInventario(short nrinv)
        {
            return this.ImportTBL("TBL_RecInv", nrinv);
        }
        /// <summary>
        /// Third-party data is not imported for this application, so any caller gets
        /// NotSupportedException.
        /// </summary>
        public override int ImportTBLTerceiros()
        {
            // NAO CARREGA TERCEIROS!
            throw new NotSupportedException();
        }
        /// <summary>
        /// Article import through the paged download loop, with inventory number 0.
        /// </summary>
        public override int ImportTBLArtigos()
        {
            return this.ImportTBL("TBL_Artigos");
        }
        #endregion
    }
}
