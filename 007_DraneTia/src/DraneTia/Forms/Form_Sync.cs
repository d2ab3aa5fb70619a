/*
 * Runs each exchange with the BELSAVIA server over HttpBase. InitServer builds the connection from
 * Program.Config; the two Transfer overloads connect and send one request; TransferPages repeats a
 * request while the response reports more records. ImportTabela sends each Tabela value to its Xml
 * request and response pair; for payment conditions, enumerations and remote queries it parses the
 * reply itself and rewrites the table through ReplaceRows. The send methods build one document or
 * receipt at a time, mark it sent when accepted and count it in NrEnviados. Reported failures go
 * through Err, which returns -1 and either shows the message or appends it to AutoSyncMsg.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Xml;

using QUAVADEX.BD.TBL;
using QUAVADEX.Conn;
using QUAVADEX.Util;
using QUAVADEX.Xml;
using TI_PDA.BD.TBL;
using TI_PDA.Util;
using TI_PDA.Xml;

namespace DraneTia.Forms
{
    /// <summary>
    /// Sincronização com o BELSAVIA: importação das tabelas, envio de documentos e recibos, assinaturas,
    /// consolidação, código AT e registo do terminal, cada uma pela sua classe Xml.
    /// Os métodos devolvem 0 quando correm bem. Os erros são mostrados ou, com FlagAutoExport, juntos em
    /// AutoSyncMsg. Com silent o formulário (lista de estado e barra de progresso) não é mostrado.
    /// </summary>
    public class Form_Sync : Form
    {
        /// <summary> Tabelas importadas do BELSAVIA, pela ordem em que são importadas </summary>
        public enum Tabela { TpDoc, Art, ArtGroup, Terc, ListCli, CPag, MPag, MExp, MatDscnt, NegccAC, CC, CDU, EnumDiv, TipoSituacao, FormulaMovArt, RemoteQry }

        /// <summary>
        /// True when no window is shown; Status then does nothing.
        /// </summary>
        private bool m_silent;
        private ListBox m_lstStatus;
        private ProgressBar m_pBar;
        /// <summary>
        /// Database that responses are written to and that documents and receipts are read from;
        /// Program.m_Db unless the internal constructor supplies another.
        /// </summary>
        private BD_Base m_db;

        /// <summary>
        /// When set, Err collects messages in AutoSyncMsg instead of showing a message box.
        /// </summary>
        public bool FlagAutoExport { get; set; }
        public StringBuilder AutoSyncMsg { get; private set; }
        /// <summary> Documentos e recibos aceites pelo BELSAVIA neste formulário </summary>
        internal int NrEnviados { get; private set; }

        /// <summary> Sem formulário, com a B.D. dada e as mensagens em AutoSyncMsg (BackOfficeWorker) </summary>
        internal Form_Sync(BD_Base db)
            : this(true, null)
        {
            // Set after the chained constructor has taken Program.m_Db, so this value replaces it.
            m_db = db;
            FlagAutoExport = true;
        }

        /// <summary>
        /// A non-silent form is owned by owner and shown modelessly at once, so progress appears
        /// while the caller's synchronous work runs.
        /// </summary>
        public Form_Sync(bool silent, Form owner)
        {
            m_silent = silent;
            AutoSyncMsg = new StringBuilder();
            m_db = Program.m_Db;

            Text = "Sincronização";
            m_pBar = new ProgressBar() { Dock = DockStyle.Top, Height = 20 };
            m_lstStatus = new ListBox() { Dock = DockStyle.Fill };
            Controls.Add(m_lstStatus);
            Controls.Add(m_pBar);
            if (!m_silent)
            {
                Owner = owner;
                Show();
            }
        }

        #region Estado
        /// <summary>
        /// A val outside 0 to 100 leaves the bar as it is (Err passes -1), and an empty info adds
        /// no line. Each new line is selected so the list scrolls to it. DoEvents lets the window
        /// repaint between the steps of the synchronous work.
        /// </summary>
        private void Status(int val, string info)
        {
            if (m_silent) return;
            if (val >= 0 && val <= 100) m_pBar.Value = val;
            if (!string.IsNullOrEmpty(info)) m_lstStatus.SelectedIndex = m_lstStatus.Items.Add(info);
            Application.DoEvents();
        }

        /// <summary>
        /// Always returns -1, so callers can write return Err(...). With FlagAutoExport, each
        /// message becomes one line of AutoSyncMsg; otherwise a message box shows it.
        /// </summary>
        private int Err(string msg)
        {
            Status(-1, msg);
            if (FlagAutoExport)
                AutoSyncMsg.AppendLine(msg);
            else
                TI_PDA.Msg.MsgBox.Err(msg);
            return -1;
        }

        /// <summary>
        /// Close and then Dispose; the form can't be used afterwards.
        /// </summary>
        public void Quit()
        {
            Close();
            Dispose();
        }
        #endregion

        #region Ligação
        /// <summary>
        /// Ligação ao BELSAVIA da configuração (IP, porta, licença); null, depois de o dizer, quando falta algum.
        /// </summary>
        public HttpBase InitServer()
        {
            ulong licenca = 0;
            if (string.IsNullOrEmpty(Program.Config.Conn.ServerIP))
            {
                Err(Program.Config.Conn.GetMsgStatusString(3));
                return null;
            }
            if (Program.Config.Conn.ServerPort == 0)
            {
                Err(Program.Config.Conn.GetMsgStatusString(4));
                return null;
            }
            try
            {
                // A licence that Convert.ToUInt64 rejects, such as text with letters, stops here
                // with the company's status message.
                licenca = Convert.ToUInt64(Program.Config.Company.Licenca);
            }
            catch
            {
                Err(Program.Config.Company.GetMsgStatusString(15));
                return null;
            }
            byte[] pwd = null;
            string usr = null;
            // The licence is cast to uint, keeping only its low 32 bits (4294967297 becomes 1);
            // RandomizeDblString derives the user and password bytes from that value. Port and
            // timeout are narrowed to ushort.
            HttpBase.RandomizeDblString((uint)licenca, out usr, out pwd);
            return new HttpBase(Program.Config.Conn.ServerIP, (ushort)Program.Config.Conn.ServerPort, usr, pwd)
            {
                TimeOut = (ushort)Program.Config.Conn.TimeOut
            };
        }

        /// <summary> Liga, envia o pedido e passa a resposta à classe Xml que a lê </summary>
        private int Transfer(HttpBase http, CmdRequest cmd, XmlRequestBase req, XmlResponseBase resp)
        {
            // A null connection means InitServer has already reported the problem, so -1 is
            // returned without a second message.
            if (http == null)
                return -1;
            // Connect runs on every call, including every page of TransferPages.
            if (!http.Connect())
                return Err(http.GetLastError());
            // The response reports its progress to the bar and list through Status.
            resp.HndPbar = Status;
            // A non-zero result is an error; the response's own message is preferred over the
            // connection's last error.
            if (http.SendAndReceive(XmlServices.Cmd(cmd), false, req.Length, req.TransferData, resp.TransferData) != 0)
                return Err(string.IsNullOrEmpty(resp.ErrMsg) ? http.GetLastError() : resp.ErrMsg);
            return 0;
        }

        /// <summary> Pedido e resposta em texto; null, depois de o dizer, quando falha </summary>
        private string Transfer(HttpBase http, CmdRequest cmd, string xml)
        {
            if (http == null)
                return null;
            if (!http.Connect())
            {
                Err(http.GetLastError());
                return null;
            }
            string res = http.SendAndReceive(XmlServices.Cmd(cmd), xml, false);
            // An empty reply counts as a failure, just like null.
            if (string.IsNullOrEmpty(res))
            {
                Err(http.GetLastError());
                return null;
            }
            return res;
        }

        /// <summary> Pedido repetido enquanto a resposta indicar mais registos (Next) </summary>
        private int TransferPages(HttpBase http, CmdRequest cmd, XmlRequestBase req, Action setXml, XmlResponseBase resp)
        {
            // Each round copies the cursor from the previous response into the request and calls
            // setXml, so the body that is sent carries the new Next. The loop ends when the
            // response's Next is 0: replies with Next 500 and then 0 mean two requests and raise
            // TransfNOfM by 2.
            do
            {
                req.Next = resp.Next;
                setXml();
                if (Transfer(http, cmd, req, resp) != 0)
                    return -1;
                resp.TransfNOfM++;
            } while (resp.Next != 0);
            return 0;
        }

        /// <summary>
        /// Returns the server's version number, read from the response description. Returns -1 when
        /// the request fails, or when the description isn't a number, in which case the description
        /// itself is shown as the error.
        /// </summary>
        public long GetVersaoBelsaVia()
        {
            Status(10, "A ligar ao BELSAVIA...");
            XmlVersaoBelsaVia.XmlResponse resp = new XmlVersaoBelsaVia.XmlResponse();
            if (Transfer(InitServer(), CmdRequest.SendVersaoBelsaVia, new XmlVersaoBelsaVia.XmlReQuest(), resp) != 0)
                return -1;
            long ver;
            if (!long.TryParse(resp.ResponseDescription, out ver))
            {
                Err(resp.ResponseDescription);
                return -1;
            }
            return ver;
        }

        /// <summary>
        /// Regista o terminal no BELSAVIA e lê a configuração que este lhe dá (acessos, tipos de documento).
        /// </summary>
        public int DeveiceRegister()
        {
            // Two requests on one XmlDeviceRegister: registration, then configuration, each sent
            // as reg's XML at that moment and parsed back into reg. Program.Config is saved only
            // after both parses succeed.
            HttpBase http = InitServer();
            if (http == null)
                return -1;
            Status(20, "A registar o terminal...");
            XmlDeviceRegister reg = new XmlDeviceRegister();
            reg.DevID = Device.GetIUD(Program.Config.Company.Licenca);
            reg.DevIP = Device.IP;
            reg.DevPort = (uint)Program.Config.Conn.LocalServerPort;
            string res = Transfer(http, CmdRequest.SalesRegisterMobileDev, reg.GetXML().ToString());
            if (res == null)
                return -1;
            if (reg.ParseXMLRegister(new StringBuilder(res)) != 0)
                return Err(reg.ErrMsg);

            Status(60, "A ler a configuração do terminal...");
            res = Transfer(http, CmdRequest.SalesGetMobileDevCfgs, reg.GetXML().ToString());
            if (res == null)
                return -1;
            if (reg.ParseXMLCfg(new StringBuilder(res)) != 0)
                return Err(reg.ErrMsg);
            Program.Config.SaveAll();
            Status(100, "Terminal registado.");
            return (int)TI_Constants.RetBackOffice.ok;
        }
        #endregion

        #region Importação
        /// <summary> Importa as tabelas escolhidas, pela ordem de Tabela; pára no primeiro erro </summary>
        public int ImportTabelas(HttpBase http, Predicate<Tabela> escolhida)
        {
            // escolhida picks the tables: IsAutoImport for the configured subset, or a predicate
            // that accepts every table. Tabela order puts TpDoc, which runs DeveiceRegister,
            // first.
            if (http == null)
                return -1;
            foreach (Tabela t in Enum.GetValues(typeof(Tabela)))
                if (escolhida(t) && ImportTabela(http, t) != 0)
                    return -1;
            return 0;
        }

        /// <summary> As tabelas marcadas em Form_ConfigAutoImportTbl </summary>
        public static bool IsAutoImport(Tabela t)
        {
            // TpDoc and RemoteQry have no setting and fall to default, so a run driven by
            // IsAutoImport never imports them.
            TBLConfig.Configuration.Documentos d = Program.Config.Doc;
            switch (t)
            {
                case Tabela.Art: return d.AutoImpArt;
                case Tabela.ArtGroup: return d.AutoImpArtGroup;
                case Tabela.Terc: return d.AutoImpTerc;
                case Tabela.ListCli: return d.AutoImpListCli;
                case Tabela.CPag: return d.AutoImpCPagamento;
                case Tabela.MPag: return d.AutoImpMPagamento;
                case Tabela.MExp: return d.AutoImpMExpedicao;
                case Tabela.MatDscnt: return d.AutoImpMDescontos;
                case Tabela.NegccAC: return d.AutoImpNeggAC;
                case Tabela.CC: return d.AutoImpCC;
                case Tabela.CDU: return d.AutoImpCDU;
                case Tabela.EnumDiv: return d.AutoImpCTpLista;
                case Tabela.TipoSituacao: return d.AutoImpSitCli;
                case Tabela.FormulaMovArt: return d.AutoImpTabFormulaMovArt;
                default: return false;
            }
        }

        public int ImportTabela(HttpBase http, Tabela t)
        {
            // The bar restarts at 0 for each table.
            Status(0, "A importar " + t + "...");
            int ret;
            try
            {
                switch (t)
                {
                    case Tabela.TpDoc:
                        ret = DeveiceRegister();
                        break;
                    // Articles, like clients below, are fetched in pages of MaxRec starting from
                    // the last sync date. DtUltSinc moves to now and is written back only when
                    // every page succeeded, so a failed run repeats from the old date.
                    case Tabela.Art:
                        {
                            TBLConfig.Configuration.Artigos a = Program.Config.Art;
                            XmlArt.XmlReQuest req = new XmlArt.XmlReQuest(a.CodInicial, a.CodFinal, (uint)Program.Config.Company.NrArm,
                                (uint)a.Descricao, (ulong)a.DtUltSinc, a.TpCod == 0);
                            req.MaxRec = a.SyncMaxRec;
                            req.WarehouseOffline = (uint)Program.Config.Company.NrArmOffline;
                            ret = TransferPages(http, CmdRequest.SalesSendSkuList, req, req.SetXml, new XmlArt.XmlResponse(m_db));
                            if (ret == 0)
                            {
                                a.DtUltSinc = DateTime.Now.ToLong();
                                Program.Config.Art = a;
                            }
                        }
                        break;
                    case Tabela.ArtGroup:
                        ret = Transfer(http, CmdRequest.SalesSendSkuGroupList, new XmlArtGroup.XmlReQuest(), new XmlArtGroup.XmlResponse(m_db));
                        break;
                    case Tabela.Terc:
                        {
                            TBLConfig.Configuration.Terceiros c = Program.Config.Terc;
                            XmlTerc.XmlRequest req = new XmlTerc.XmlRequest(c.NrCliI, c.NrCliF, (ulong)c.DtUltSinc, (uint)c.NrVnd, Program.Config.CC.PrefConta);
                            req.MaxRec = c.SyncMaxRec;
                            ret = TransferPages(http, CmdRequest.SalesSendTerList, req, req.SetXml, new XmlTerc.XmlResponse(m_db));
                            if (ret == 0)
                            {
                                c.DtUltSinc = DateTime.Now.ToLong();
                                Program.Config.Terc = c;
                            }
                        }
                        break;
                    case Tabela.ListCli:
                        {
                            List<uint> tabs = new List<uint>();
                            // List numbers may be separated by semicolons, commas or spaces;
                            // pieces that aren't a uint are dropped, so 3; 7,x sends 3 and 7, and
                            // a null setting sends an empty list.
                            foreach (string s in (Program.Config.ListCli.NrList2Sync ?? "").Split(';', ',', ' '))
                            {
                                uint n;
                                if (uint.TryParse(s, out n)) tabs.Add(n);
                            }
                            ret = Transfer(http, CmdRequest.SalesSyncListaClientes, new XmlListaCli.XmlReQuest(tabs.ToArray()), new XmlListaCli.XmlResponse(m_db));
                        }
                        break;
                    case Tabela.CPag:
                        ret = ImportCPag(http);
                        break;
                    case Tabela.MPag:
                        ret = Transfer(http, CmdRequest.SalesSendTabMPag, new XmlMPag.XmlReQuest((uint)Program.Config.Company.NrTblMPagToImport), new XmlMPag.XmlResponse(m_db));
                        break;
                    case Tabela.MExp:
                        ret = Transfer(http, CmdRequest.SalesSendTabMExp, new XmlMExp.XmlReQuest(), new XmlMExp.XmlResponse(m_db));
                        break;
                    case Tabela.MatDscnt:
                        ret = Transfer(http, CmdRequest.SalesSendMatDscnt, new XmlTabDscnt.XmlReQuest(), new XmlTabDscnt.XmlResponse(m_db));
                        break;
                    case Tabela.NegccAC:
                        ret = Transfer(http, CmdRequest.SalesSendNegccAC, new XmlNegccAC.XmlReQuest(), new XmlNegccAC.XmlResponse(m_db));
                        break;
                    case Tabela.CC:
                        ret = ImportCC(http);
                        break;
                    case Tabela.CDU:
                        ret = Transfer(http, CmdRequest.SalesSendTabCDUs, new XmlCDU.XmlRequest(), new XmlCDU.XmlResponse(m_db));
                        break;
                    case Tabela.EnumDiv:
                        ret = ImportEnumDiv(http);
                        break;
                    case Tabela.TipoSituacao:
                        ret = Transfer(http, CmdRequest.SendTabTipoSituacao, new XmlTipoSituacao.XmlReQuest(), new XmlTipoSituacao.XmlResponse(m_db));
                        break;
                    case Tabela.FormulaMovArt:
                        ret = Transfer(http, CmdRequest.SalesSendTabFormulaMovimentacao, new XmlFormulaMovimentacaoArtigo.XmlReQuest(), new XmlFormulaMovimentacaoArtigo.XmlResponse(m_db));
                        break;
                    case Tabela.RemoteQry:
                        ret = ImportRemoteQry(http);
                        break;
                    default:
                        ret = -1;
                        break;
                }
            }
            catch (Exception ex)
            {
                // An exception ends this table with its message and skips the closing status.
                return Err(ex.Message);
            }
            // On failure the bar still goes to 100, but no line is added.
            Status(100, ret == 0 ? t + " importado." : null);
            return ret;
        }

        /// <summary> Stock do armazém offline da configuração (QtdOffline dos artigos) </summary>
        public int ImportStockOffline(HttpBase http)
        {
            // Uses the same paged article range as Art, but for the offline warehouse and without
            // a last-sync date.
            if (http == null)
                return -1;
            try
            {
                TBLConfig.Configuration.Artigos a = Program.Config.Art;
                XmlArt.XmlReQuestStock req = new XmlArt.XmlReQuestStock(a.CodInicial, a.CodFinal, (uint)Program.Config.Company.NrArmOffline, a.TpCod == 0);
                return TransferPages(http, CmdRequest.SalesSendSkuStock, req, req.SetXml, new XmlArt.XmlResponseStock(m_db));
            }
            catch (Exception ex)
            {
                return Err(ex.Message);
            }
        }

        /// <summary> Conta corrente dos clientes, dos tipos de documento C.C. do terminal </summary>
        private int ImportCC(HttpBase http)
        {
            // Collects every C.C. document type stored on the terminal, decoded to the form the
            // request takes; when there are none, no request is sent.
            List<string> tipos = new List<string>();
            using (DocTpDocPoc tp = new DocTpDocPoc(m_db))
            {
                tp.Load(DocBase.TIndex.TBLTpDocPoc_PK_TpDocPoc);
                for (TBLTpDocPoc.Record r = tp.First(); r != null; r = tp.Next())
                    tipos.Add(DocumPoc.Decode((uint)r.TpDocPoc));
            }
            if (tipos.Count == 0)
                return Err("Não existem tipos de documento de conta corrente.");
            // Covers NrDiasEmAb days back from now: with 30, entries from 30 days ago up to the
            // current time.
            XmlCCorrente.XmlReQuest req = new XmlCCorrente.XmlReQuest(Program.Config.Terc.NrVnd, Program.Config.CC.PrefConta,
                (ulong)DateTime.Now.AddDays(-Program.Config.CC.NrDiasEmAb).ToLong(), (ulong)DateTime.Now.ToLong(), -1, false, tipos.ToArray());
            return Transfer(http, CmdRequest.SalesSendListCC, req, new XmlCCorrente.XmlResponse(m_db));
        }

        /// <summary> Resposta de um pedido sem classe Xml, null (depois de o dizer) quando o BELSAVIA dá erro </summary>
        private XmlElement TransferXml(HttpBase http, CmdRequest cmd, string xml = "<root/>")
        {
            // A reply that isn't well-formed XML makes LoadXml throw; the callers catch this and
            // report it through Err. A root with an rc or err attribute is an error reply, and its
            // text becomes the message.
            string res = Transfer(http, cmd, xml);
            if (res == null)
                return null;
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(res);
            XmlElement root = doc.DocumentElement;
            if (root.HasAttribute("rc") || root.HasAttribute("err"))
            {
                Err(root.InnerText);
                return null;
            }
            return root;
        }

        /// <summary> Substitui as linhas da tabela pelas dadas (os valores de cada linha pela ordem das colunas) </summary>
        private int ReplaceRows(string table, string[] cols, List<object[]> rows)
        {
            // Every row is deleted first, then each row is inserted; a failing insert returns at
            // once and the rows inserted so far stay.
            if (m_db.ExecNonQuery("DELETE FROM " + table + ";") < 0)
                return Err(m_db.ErrMsg);
            foreach (object[] row in rows)
            {
                // For table T and columns a and b, the statement is INSERT INTO T (a,b) VALUES
                // (@a,@b); each row must hold its values in column order.
                m_db.PrepareQuery(string.Format("INSERT INTO {0} ({1}) VALUES (@{2});", table, string.Join(",", cols), string.Join(",@", cols)));
                // Parameters are cleared before adding and again after executing, so none carry
                // over to the next row.
                m_db.RemoveParameter();
                for (int i = 0; i < cols.Length; i++)
                    m_db.Cmd.Parameters.AddWithValue("@" + cols[i], row[i]);
                int n = m_db.ExecNonQuery();
                m_db.RemoveParameter();
                if (n < 0)
                    return Err(m_db.ErrMsg);
            }
            return 0;
        }

        private static string Child(XmlElement rec, string name)
        {
            // A missing child gives an empty string instead of null.
            return rec[name] == null ? "" : rec[name].InnerText.Trim();
        }

        /// <summary> Condições de pagamento (TBL_CPag): registos rec com cod, DPag (dias) e a designação </summary>
        private int ImportCPag(HttpBase http)
        {
            XmlElement root = TransferXml(http, CmdRequest.SalesSendTabCPag);
            if (root == null)
                return -1;
            List<object[]> rows = new List<object[]>();
            // //rec finds rec elements at any depth. The 0 prefix turns a missing DPag into 0 and
            // leaves 15 as 15; cod has no prefix and must be numeric.
            foreach (XmlElement rec in root.SelectNodes("//rec"))
                rows.Add(new object[] { Convert.ToInt16(rec.GetAttribute("cod")), rec.InnerText.Trim(), Convert.ToInt16("0" + rec.GetAttribute("DPag")) });
            return ReplaceRows(TBLCPag.NAME, new string[] { TBLCPag.Col.CPag, TBLCPag.Col.Design, TBLCPag.Col.DiasPag }, rows);
        }

        /// <summary> Listas dos campos do tipo lista (TBL_EnumDiversos): um rec por linha, cada coluna um atributo </summary>
        private int ImportEnumDiv(HttpBase http)
        {
            XmlElement root = TransferXml(http, CmdRequest.SalesSendTabEnumDiv);
            if (root == null)
                return -1;
            // The column names also serve as the attribute names read from each rec, in the same
            // order.
            string[] cols = new string[] { "NrTabela", "NrCampo", "Descricao", "Omissao" };
            List<object[]> rows = new List<object[]>();
            // Only Omissao gets the 0 prefix, so it may be absent; the other numeric attributes
            // must be present.
            foreach (XmlElement rec in root.SelectNodes("//rec"))
                rows.Add(new object[] { Convert.ToInt16(rec.GetAttribute(cols[0])), Convert.ToByte(rec.GetAttribute(cols[1])),
                    rec.GetAttribute(cols[2]), Convert.ToByte("0" + rec.GetAttribute(cols[3])) });
            return ReplaceRows(TBLEnumsDiversos.NAME, cols, rows);
        }

        /// <summary>
        /// Consultas online (TBL_RemoteQry): os registos rec com QryID, Name, Lables (assim escrito pelo BELSAVIA)
        /// e Qry, este dentro de um CDATA escrito como texto; {i} na consulta é o argumento i.
        /// </summary>
        private int ImportRemoteQry(HttpBase http)
        {
            XmlElement root = TransferXml(http, CmdRequest.SalesSendRemoteQry);
            if (root == null)
                return -1;
            List<object[]> rows = new List<object[]>();
            foreach (XmlElement rec in root.SelectNodes("//rec"))
            {
                string qry = Child(rec, "Qry");
                // Cuts the nine characters of the CDATA opening and the three of its closing, so
                // the length taken is the total minus 12.
                if (qry.StartsWith("<![CDATA[") && qry.EndsWith("]]>"))
                    qry = qry.Substring(9, qry.Length - 12).Trim();
                short nrArgs = 0;
                while (qry.Contains("{" + nrArgs + "}")) nrArgs++;
                // The Lables element fills the Labels column.
                rows.Add(new object[] { Convert.ToInt64(rec.GetAttribute("QryID")), nrArgs, Child(rec, "Name"), Child(rec, "Lables"), qry });
            }
            return ReplaceRows(TBLRemoteQry.NAME, new string[] { "QryID", "NrArgs", "Name", "Labels", "Qry" }, rows);
        }

        /// <summary> Última assinatura da série, para continuar a numeração e a cadeia de assinaturas </summary>
        public int ImportSign(HttpBase http, string serie)
        {
            try
            {
                // A null http gives -1 from Transfer with no message.
                return Transfer(http, CmdRequest.SalesSendLastSign, new XmlDoc.XmlRequestSign(serie), new XmlDoc.XmlResponseSign(m_db, serie));
            }
            catch (Exception ex)
            {
                return Err(ex.Message);
            }
        }

        /// <summary> Os documentos da série que o BELSAVIA já tem passam a enviados no terminal </summary>
        public int ImportConsolidacaoSerieDoc(HttpBase http, string serie)
        {
            try
            {
                List<string> nrs = new List<string>();
                using (DocHdr hdr = new DocHdr(m_db))
                {
                    // Docum.Code turns the series into its document type; every non-deleted header
                    // of that type, from number 0 up, is listed.
                    long tp = Docum.Code(serie);
                    hdr.Load(DocBase.TIndex.TBLDocHdr_IX_TpDocNrDoc, new object[] { tp, 0L }, new object[] { tp, long.MaxValue });
                    for (TBLDocHdr.Record r = hdr.First(); r != null; r = hdr.Next())
                        if (r.Deleted == 0) nrs.Add(r.NrDoc.ToString());
                }
                if (nrs.Count == 0)
                    return 0;
                // The numbers are sent joined by semicolons, such as 12;13;15; an empty list
                // returns 0 without a request.
                return Transfer(http, CmdRequest.SalesConsolidacaoDoc, new XmlDoc.XmlRequestConsolidacao(serie, string.Join(";", nrs.ToArray())),
                    new XmlDoc.XmlResponseConsolidacao(m_db));
            }
            catch (Exception ex)
            {
                return Err(ex.Message);
            }
        }
        #endregion

        #region Exportação
        /// <summary> AI_Doc dos documentos da série ainda não enviados, de nrIni a nrFim </summary>
        private List<long> DocsPorEnviar(long tpdoc, long nrIni, long nrFim)
        {
            // Collects AI_Doc of the headers of type tpdoc in the index range nrIni to nrFim whose
            // Deleted is 0.
            List<long> ais = new List<long>();
            using (DocHdr hdr = new DocHdr(m_db))
            {
                hdr.Load(DocBase.TIndex.TBLDocHdr_IX_TpDocNrDoc, new object[] { tpdoc, nrIni }, new object[] { tpdoc, nrFim });
                for (TBLDocHdr.Record r = hdr.First(); r != null; r = hdr.Next())
                    if (r.Deleted == 0) ais.Add(r.AI_Doc);
            }
            return ais;
        }

        /// <summary>
        /// Envia os documentos da série de nrIni a nrFim (all: todos os ainda não enviados); cada documento
        /// aceite fica marcado como enviado. Devolve 0 quando todos foram aceites.
        /// </summary>
        public int SendAllDocumentos(long tpdoc, bool all, long nrIni, long nrFim, bool auto)
        {
            HttpBase http = InitServer();
            if (http == null)
                return -1;
            int ret = 0;
            try
            {
                // all widens the range to every number of the type.
                List<long> ais = DocsPorEnviar(tpdoc, all ? 0 : nrIni, all ? long.MaxValue : nrFim);
                // Nothing to send counts as success for all or auto runs, and as an error only for
                // an explicit range.
                if (ais.Count == 0)
                    return all || auto ? 0 : Err("Não existem documentos por enviar.");
                // A failing document sets ret to -1 and the loop moves on to the next, so one
                // rejection doesn't stop the rest; an exception does stop the loop.
                foreach (long ai in ais)
                {
                    Status(0, "A enviar o documento " + ai + "...");
                    using (XmlDoc.XmlBuildDoc build = new XmlDoc.XmlBuildDoc(m_db, ai))
                    {
                        build.HndPbar = Status;
                        if (build.Build() != 0)
                        {
                            ret = Err(build.ErrMsg);
                            continue;
                        }
                        if (Transfer(http, CmdRequest.DocFchDocInsert, build, new XmlDoc.XmlCheckResponse()) != 0)
                        {
                            ret = -1;
                            continue;
                        }
                        // A document that carries an annulment is also sent as a delete after the
                        // insert; it is marked sent only if both requests succeed.
                        if (!string.IsNullOrEmpty(build.XMLAnulaDoc) && Transfer(http, CmdRequest.DocFchDocDelete, build.XMLAnulaDoc) == null)
                        {
                            ret = -1;
                            continue;
                        }
                    }
                    // Acceptance deletes the local header in ByDocSended mode and counts the
                    // document in NrEnviados.
                    using (DocHdr hdr = new DocHdr(m_db))
                    {
                        object[] key = new object[] { ai };
                        hdr.Load(DocBase.TIndex.TBLDocHdr_PK_AI_Doc, key, key);
                        if (hdr.First() != null)
                            hdr.Delete(DocBase.DeleteMode.ByDocSended);
                    }
                    NrEnviados++;
                }
            }
            catch (Exception ex)
            {
                return Err(ex.Message);
            }
            Status(100, ret == 0 ? "Documentos enviados." : null);
            return ret;
        }

        /// <summary>
        /// Envia os recibos (TBL_CtaLan) do tipo de nrIni a nrFim ainda não enviados; cada um aceite fica enviado.
        /// </summary>
        public int SendAllFacturas(long tpdocpoc, bool all, long nrIni, long nrFim)
        {
            HttpBase http = InitServer();
            if (http == null)
                return -1;
            int ret = 0;
            try
            {
                List<long> ais = new List<long>();
                using (DocCtaLan cc = new DocCtaLan(m_db, DocCtaLan.Contex.User))
                {
                    // Receipts are selected by type and number range and kept only while
                    // DocEnviado isn't TRUE.
                    cc.Load(DocBase.TIndex.TBLCtaLan_IX_TpDocPocNrDoc, new object[] { tpdocpoc, all ? 0 : nrIni }, new object[] { tpdocpoc, all ? long.MaxValue : nrFim });
                    for (TBLCtaLan.Record r = cc.First(); r != null; r = cc.Next())
                        if (r.DocEnviado != (short)TBLCtaLan.eDocEnviado.TRUE) ais.Add(r.AI_Lct);
                }
                if (ais.Count == 0)
                    return all ? 0 : Err("Não existem documentos por enviar.");
                foreach (long ai in ais)
                {
                    Status(0, "A enviar o recibo " + ai + "...");
                    using (XmlCCorrente.XmlBuildDocCtaLan build = new XmlCCorrente.XmlBuildDocCtaLan(m_db, ai))
                    {
                        if (build.Build() != 0)
                        {
                            ret = Err(build.ErrMsg);
                            continue;
                        }
                        if (Transfer(http, CmdRequest.CtaLanCCUpdate, build, new XmlCCorrente.XmlCheckResponse()) != 0)
                        {
                            ret = -1;
                            continue;
                        }
                    }
                    // An accepted receipt is reloaded by its key and flagged TRUE, which keeps it
                    // out of later runs.
                    using (DocCtaLan cc = new DocCtaLan(m_db, DocCtaLan.Contex.User))
                    {
                        object[] key = new object[] { ai };
                        cc.Load(DocBase.TIndex.TBLCtaLan_PK_AI_CtLan, key, key);
                        TBLCtaLan.Record r = cc.First();
                        r.DocEnviado = (short)TBLCtaLan.eDocEnviado.TRUE;
                        cc.Update();
                    }
                    // e os lançamentos que o recibo liquida
                    DocCtaLan.MarkAsSended(ai);
                    NrEnviados++;
                }
            }
            catch (Exception ex)
            {
                return Err(ex.Message);
            }
            Status(100, ret == 0 ? "Recibos enviados." : null);
            return ret;
        }

        /// <summary> Código AT (guia de transporte) que o BELSAVIA deu ao documento enviado </summary>
        public int GetCodAT(long tpdoc, long aidoc)
        {
            try
            {
                using (DocHdr hdr = new DocHdr(m_db))
                {
                    object[] key = new object[] { aidoc };
                    hdr.Load(DocBase.TIndex.TBLDocHdr_PK_AI_Doc, key, key);
                    TBLDocHdr.Record r = hdr.First();
                    if (r == null)
                        return Err("Documento inexistente.");
                    // The document ID is built from tpdoc and the header's number; it is both sent
                    // and used to find the matching rec in the reply.
                    string docID = Docum.Decode((uint)tpdoc, (ulong)r.NrDoc);
                    // InitServer is called inline; a null connection makes TransferXml return
                    // null, and this method returns -1.
                    XmlElement root = TransferXml(InitServer(), CmdRequest.SalesGetATCodTransporte, string.Format("<root DocID='{0}'/>", docID));
                    if (root == null)
                        return -1;
                    // Only a direct rec child of the root with the matching DocID counts; a
                    // missing one, or one with an empty CodAT, is an error.
                    XmlElement rec = root.SelectSingleNode("rec[@DocID='" + docID + "']") as XmlElement;
                    if (rec == null || string.IsNullOrEmpty(rec.GetAttribute("CodAT")))
                        return Err("O BELSAVIA não tem o código AT do documento " + docID + ".");
                    // The code is stored on the header and saved with Update.
                    r.CodAT = rec.GetAttribute("CodAT");
                    hdr.Update();
                }
            }
            catch (Exception ex)
            {
                return Err(ex.Message);
            }
            return 0;
        }
        #endregion
    }
}
