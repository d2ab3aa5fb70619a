/*
 * Device-side transfers for the picking app: sending a picking document and downloading the
 * article table. Both paths first register the device through the base class, then loop on Connect
 * with a retry prompt before sending. SendDocRecolha serializes the document with XmlRecolha and
 * posts it; on an "OK" reply it removes the document, and any irregular articles no longer used,
 * from the local database. ImportTBL requests articles page by page, hands each reply to
 * XmlDownload, and appends start, per-transfer and end timestamps to Log.log in the executable's
 * folder.
 */
using System;
using System.Text;
using TI_PDA.Conn;
using TI_PDA.Util;
using QUAVADEX.Xml;
using System.Data.SqlServerCe;
using System.IO;
using System.Windows.Forms;
using TaltaNor.XML;
using System.Collections;
using TaltaNor.BD;
using System.Diagnostics;
using System.Globalization;
using System.Reflection;

namespace TaltaNor.Conn
{
	public class ServerConnection : ComunicacaoBase
	{	
		/// <summary>
		/// Set only by the constructor taking a BDGest; SendDocRecolha and ImportTBL query through
		/// it.
		/// </summary>
		private BDGest m_db;

        public ServerConnection() : base(PDARegistry.GetLicencaRec(true), RALTAREL.Util.AppEnum.QUAVADEX_REC) { }

        public ServerConnection(BDGest db) : base(PDARegistry.GetLicencaRec(true), RALTAREL.Util.AppEnum.QUAVADEX_REC) { m_db = db; }

        /// <summary>
        /// Returns 0 once the server accepts the document and -1 on any earlier stop. HndPbar is
        /// called directly here, so it must be assigned first.
        /// </summary>
        public Int32 SendDocRecolha(Int32 aiDoc)
        {
            Int32 ret = -1;
            if (DeveiceRegister() != 0)
                return ret;
            HndPbar(0, "A processar xml de recolha...");
            if (!m_db.ExisteRecolhaEV(aiDoc))
            {
                TI_PDA.MsgBox.ShowMsgBox.Show("A recolha seleccionada não tem registos.");
                return ret;
            }
            HndPbar(30, null);
            XmlRecolha xmlRec = new XmlRecolha(m_db, aiDoc);
            {
                xmlRec.HndPbar = this.HndPbar;
                xmlRec.CreateXmlRecolha();
            }
            HndPbar(70, null);
            Boolean containerr = true;
            Boolean cancel = true;
            // Repeats until Connect succeeds (containerr false) or the user answers No (cancel
            // false).
            do
            {
                if (!Connect())
                {
                    HndPbar(100, "Concluido.");
                    if (TI_PDA.MsgBox.ShowMsgBox.ShowQuest("Não foi possível estabelecer a conexão. Reenviar?") == DialogResult.No)
                        cancel = false;
                    else
                        HndPbar(20, "A conectar ao servidor...");
                }
                else
                    containerr = false;
            }
            while (containerr && cancel != false);
            if (!cancel)
            {
                HndPbar(100, "A Cancelar...");
                return ret;
            }
            HndPbar(5, "A enviar a recolha...");
            String response = m_conn.SendAndReceive("Picking/RecvPickList", xmlRec.strW.ToString(), false);
            if (String.IsNullOrEmpty(response))
            {
                TI_PDA.MsgBox.ShowMsgBox.ShowErr(m_conn.ErrMsg);
                return ret;
            }
            // CheckResponse returns "OK" or a message; the message replaces response and is shown
            // to the user.
            if ((response = CheckResponse(response)) != "OK")
            {
                TI_PDA.MsgBox.ShowMsgBox.ShowErr(response);
                return ret;
            }
            HndPbar(100, "Concluido.");
            // The send has already succeeded, so a failed local cleanup below is reported but does
            // not change the result.
            ret = 0;
            // An irregular article is deleted only if no other document still refers to it.
            ArrayList tmpAItem = m_db.GetRecEVIrregularArts(aiDoc);
            if (m_db.RemoveRowTblDocHdr(aiDoc) == 0)
            {
                if (tmpAItem != null)
                {
                    for (Int32 i = 0; i < tmpAItem.Count; i++)
                        if (!m_db.ExisteEsteArtigoNoutrosDocs(aiDoc, (Int32)tmpAItem[i]))
                            m_db.RemoveRowIrregularArtsTblArt((Int32)tmpAItem[i]);
                }
            }
            else
                TI_PDA.MsgBox.ShowMsgBox.ShowErr("Erro ao apagar o Documento!");
            // Shown even when removing the local document failed, since the server already has it.
            TI_PDA.MsgBox.ShowMsgBox.Show("Documento Enviado.");
            return ret;
        }

#region Import TBL
		public override Int32 ImportTBLArtigos()
		{
			return ImportTBL("TBL_Artigos");
		}

		public override Int32 ImportTBLTerceiros()
		{
			return ImportTBL("TB_TERCEIROS");
		}
		
		/// <summary>
		/// Only "TBL_Artigos" is downloaded; any other name sends nothing, logs just the end block
		/// and returns 0. Returns -1 when registration fails, the user cancels, no reply arrives,
		/// or a download returns -1.
		/// </summary>
		private Int32 ImportTBL(String tblName)
		{
            if (DeveiceRegister() != 0)
				return -1;
			// Limpa as transferencias
			Int32 res = 0;
		    XmlDownload dcSku = null;			
            // The transfer counters are static, so they are reset here before each import.
            XmlDownload.Next = 0;
            XmlDownload.NrRecs = 1;
            XmlDownload.TransfNOfM = 0;
            XmlDownload.TransfNumber = 1;
            HndPbar(20, "A conectar ao servidor...");
            String url = null;
            String xml = null;
            Stopwatch sWatch = new Stopwatch();
              // Log de actualizações de artigos
            String directory = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\";
            FileStream fs = null;
            // Opened before the try, so if this throws the import stops with nothing logged.
            fs = File.Open(directory + "Log.log", FileMode.Append, FileAccess.Write);
            StringBuilder tmpInicio = new StringBuilder();
            byte[] infoArray = null;
            try
            {
                switch (tblName)
                {
                    case "TBL_Artigos":
                        tmpInicio = new StringBuilder("\r\n------------------------------------------------------------\r\n");
                        // Timestamps use the pt-PT general date/time pattern.
                        tmpInicio.AppendFormat("Inicio > {0} \r\n", DateTime.Now.ToString("G", CultureInfo.CreateSpecificCulture("pt-PT")));
                        tmpInicio.Append("------------------------------------------------------------\r\n");
                        infoArray = Encoding.Default.GetBytes(tmpInicio.ToString());
                        fs.Write(infoArray, 0, infoArray.Length);
                        sWatch.Start();
                        do
                        {
                            // Catches a -1 from the previous page's download when Next still asks
                            // for more pages.
                            if (res == -1)
                                break;
                            url = "Picking/SendSkuList";
                            xml = GetXMLQueryArtigos(XmlBase.Next);
                            Boolean containerr = true;
                            Boolean cancel = true;
                            do
                            {
                                // The stopwatch is paused while connecting and prompting, so the
                                // logged time leaves out time spent waiting on the user.
                                sWatch.Stop();
                                if (!Connect())
                                {
                                    HndPbar(100, "Conluído");
                                    if (TI_PDA.MsgBox.ShowMsgBox.ShowQuest("Não foi possível estabelecer a conexão. Reenviar?") == DialogResult.No)
                                        cancel = false;
                                    else
                                        HndPbar(20, "A conectar ao servidor...");
                                }
                                else
                                    containerr = false;
                            }
                            while (containerr && cancel != false);
                            if (!cancel)
                            {
                                HndPbar(100, "A Cancelar...");
                                res = -1;
                                break;
                            }
                            sWatch.Start();
                            String response = m_conn.SendAndReceive(url, xml, false);
                            if (String.IsNullOrEmpty(response))
                            {
                                TI_PDA.MsgBox.ShowMsgBox.Show(m_conn.ErrMsg);
                                res = -1;
                                break;
                            }
                            dcSku = new XmlDownload(m_db, response);
                            ++XmlDownload.TransfNOfM;
                            dcSku.HndPbar = this.HndPbar;
                            res = dcSku.DownloadDataToTBL(tblName);
                            tmpInicio = new StringBuilder("\r\n");
                            tmpInicio.AppendFormat("Trasferencia {0} > {1} \r\n", XmlDownload.TransfNOfM, DateTime.Now.ToString("G", CultureInfo.CreateSpecificCulture("pt-PT")));
                            infoArray = Encoding.Default.GetBytes(tmpInicio.ToString());
                            fs.Write(infoArray, 0, infoArray.Length);
                        }
                        while (XmlRecolha.Next != 0);
                        break;
                    default:
                        break;
                }

            }
            finally
            {
                sWatch.Stop();
                tmpInicio = new StringBuilder("\r\n------------------------------------------------------------\r\n");
                tmpInicio.AppendFormat("Fim > {0} \r\n", DateTime.Now.ToString("G", CultureInfo.CreateSpecificCulture("pt-PT")));
                // Each part is written without padding; for example, 65 seconds is logged as 0
                // dias 0:1:5.
                tmpInicio.AppendFormat("Tempo > {0} dias {1}:{2}:{3} \r\n", sWatch.Elapsed.Days, sWatch.Elapsed.Hours, sWatch.Elapsed.Minutes, sWatch.Elapsed.Seconds);
                tmpInicio.Append("------------------------------------------------------------\r\n");
                infoArray = Encoding.Default.GetBytes(tmpInicio.ToString());
                fs.Write(infoArray, 0, infoArray.Length);
                if (fs != null)
                {
                    fs.Flush();
                    fs.Close();
                }
            }
			return res;
		}
#endregion
	}
}
