/*
 * Base client for the device's server calls. The constructor checks the license and server
 * settings from the device registry, derives a key from the numeric license, and creates the
 * HttpBase connection that subclasses use through m_conn. GetVersaoBelsaVia asks the service for
 * its version. DeveiceRegister uses that version to pick the registration command, connects again
 * and posts the device's id, address and port. CheckResponse turns a reply's root rc attribute
 * into a message or "OK", and GetXMLQueryArtigos builds the article-list request. Progress goes
 * through the optional HndPbar delegate, via SetProgBarValue.
 */
using System;
using System.IO;
using System.Net.Sockets;
using System.Text;
using TI_PDA.BD;
using TI_PDA.Xml;
using TI_PDA.DevAPI.Device;
using TI_PDA.MsgBox;
using TI_PDA.Messaging;
using RALTAREL;
using RALTAREL.Util;
using RALTAREL.Xml;
using System.Data.SqlServerCe;
using QUAVADEX.Xml;
using System.Xml;

namespace TI_PDA.Conn
{
    public abstract class ComunicacaoBase
    {
        public const long BELSAVIA_VERSION_WORKING = 7500000;

        #region Fields

        /// <summary>
        /// Created in the constructor and used directly by subclasses for SendAndReceive; the
        /// Connection setter can replace it.
        /// </summary>
        protected HttpBase m_conn;
        /// <summary>
        /// Takes a percentage and an optional message. SetProgBarValue checks it for null, but code
        /// that invokes it directly does not.
        /// </summary>
        public Action<int, string> HndPbar;
        /// <summary>
        /// Kept so DeveiceRegister can build the device UID from it.
        /// </summary>
        protected string mLicense;

        #endregion

        #region Constructors

        /// <summary>
        /// A missing license or IP setting throws before any connection object exists, so
        /// construction either fails or leaves m_conn set.
        /// </summary>
        protected ComunicacaoBase(string license)
        {
            mLicense = license;
            if (String.IsNullOrEmpty(license))
                throw new Exception("Confirurar a licença BELSAVIA no dispositivo.");
            
            string ip = TI_PDA.Util.PDARegistry.GetIPServ(false);
            if (String.IsNullOrEmpty(ip))
                throw new Exception("Confirurar IP do servidor no dispositivo.");
            string port = TI_PDA.Util.PDARegistry.GetPortServ(true);
            if (String.IsNullOrEmpty(ip))
                throw new Exception("Confirurar porto do servidor no dispositivo.");

            ulong iLicense = 0;
            try
            {
                // The license text must parse as an unsigned 64-bit number; any conversion failure
                // is rethrown with one readable message.
                iLicense = Convert.ToUInt64(license);
            }
            catch
            {
                throw new Exception("Licença com carateres inválidos.");
            }

            byte[] aCode = null;
            string hexStr = null;
            // The cast keeps only the low 32 bits of the license (for example, 4294967297 becomes
            // 1), and these seed the hex string and byte array passed to HttpBase.
            HttpBase.RandomizeDblString((uint)iLicense, out hexStr, out aCode);

            // Convert.ToUInt16 throws when the port text is not a whole number from 0 to 65535.
            m_conn = new HttpBase(ip, Convert.ToUInt16(port), hexStr, aCode);
            m_conn.TimeOut = (ushort)TI_PDA.Util.PDARegistry.GetTimeOut();
            m_conn.Indent = (short)0;
        }

        #endregion

        #region Methods
        public bool Connect()
        {
            return m_conn.Connect();
        }
        public string ErrMsg
        {
            get { return m_conn.ErrMsg; }
        }
        public HttpBase Connection
        {
            get { return m_conn; }
            set { m_conn = value; }
        }
        /// <summary>
        /// Passes only the first info string, or null when none is given, so SetProgBarValue(100)
        /// leaves the message argument null.
        /// </summary>
        protected void SetProgBarValue(int value, params string[] info)
        {
            if (HndPbar != null)
            {
                string msg = (info.Length == 0 ? null : info[0]);
                HndPbar(value, msg);
            }
        }
        /// <summary>
        /// Returns "OK" when root has no rc attribute, or when rc is "-998" without srv. "-999"
        /// gives a licensing message, "-998" with srv shows and returns the list of registered
        /// services, and any other rc value returns the whole reply unchanged. Example: srv="A;B"
        /// gives the header lines followed by "A" and "B" on lines of their own.
        /// </summary>
        protected string CheckResponse(string response)
        {
            /// Exemplo:
            /// <root status="0" rc="-999" display="Licença: Serviço não licenciado."/>
            /// 
            XmlReader sr = XmlReader.Create(new StringReader(response));
            if (sr.Read() == false) return "Erro na leitura do XML";
            // The first node read can be an XML declaration rather than root, so the reader then
            // moves on to a following root sibling.
            if (sr.Name != "root")
            {
                if (sr.ReadToNextSibling("root") == false) return "O XML de resposta não contém a tag <root>!";
            }
            if (sr.Name == "root" && sr.HasAttributes && sr.MoveToAttribute("rc"))
            {
                switch (sr.Value)
                {
                    case "-999":
                        return "Erro no licenciamento do dispositivo!";
                    case "-998":
                        if (sr.MoveToAttribute("srv"))
                        {
                            string[] names = sr.Value.Split(';');
                            string msg = "Pedido de registo efectuado.\nServiços já registados:\n";
                            for (int i = 0; i < names.Length; i++)
                                msg += names[i] + "\n";

                            TI_PDA.MsgBox.ShowMsgBox.Show(msg);
                            return msg;    
                        }
                        else
                            return "OK";
                }
                return response;
            }
            return "OK";
        }

        /// <summary>
        /// Método que retorna a versão do serviço no servidor
        /// </summary>
        /// <returns></returns>
        public long GetVersaoBelsaVia()
        {
            // Returns -1 when connecting fails, when the reply is null, when root has no versao
            // attribute, or when that value is not a long. Each of these shows an error except the
            // missing attribute.
            long versao = -1;
            SetProgBarValue(10, "A conectar...");
            if (!Connect())
            {
                SetProgBarValue(100);
                MsgBox.ShowMsgBox.ShowErr(m_conn.GetLastError());
                return versao;
            }
            SetProgBarValue(40, "A verificar a versão do serviço...");
            string strResponse = m_conn.SendAndReceive(
                RALTAREL.Xml.XmlServices.Cmd(RALTAREL.Xml.CmdRequest.GetVersion),
                "<root/>",
                false);
            SetProgBarValue(70, "A verificar a versão do serviço...");
            if (strResponse != null)
            {
                XmlReader reader = XmlReader.Create(new StringReader(strResponse));
                // encontra a tag root
                while (reader.Read())
                {
                    // Skips the declaration and any other nodes up to the first root element. If
                    // there is none, the reader ends and the attribute check below fails.
                    if (reader.NodeType == XmlNodeType.Element && reader.Name == "root")
                        break;
                }
                if (reader.Name == "root" && reader.HasAttributes && reader.MoveToAttribute("versao"))
                {
                    try
                    {
                        versao = reader.ReadContentAsLong();
                    }
                    catch
                    {
                        MsgBox.ShowMsgBox.ShowErr(strResponse.ToString());
                    }
                }
                reader.Close();
            }
            else
            {
                MsgBox.ShowMsgBox.ShowErr(m_conn.GetLastError());
            }
            SetProgBarValue(100);
            return versao;

        }

        /// <summary>
        /// Returns 0 only when ParseXMLRegister accepts the reply, otherwise -1 with the error
        /// already shown. GetVersaoBelsaVia connects and drives the bar to 100 first, then this
        /// method connects again and restarts the bar at 10.
        /// </summary>
        public int DeveiceRegister()
        {
            int Rcode = -1;
            long versao = GetVersaoBelsaVia();
            if (versao == -1) return Rcode;
            // Built from the stored license and the inventory application id.
            string strUID = RALTAREL.Util.Device.GetIUD(mLicense, AppEnum.PKB_INVENTARIO);
            try
            {
                XmlDeviceRegister xmlDevReg = new XmlDeviceRegister()
                {
                    DevID = strUID,
                    DevIP = RALTAREL.Util.Device.IP,
                    DevPort = m_conn.Port
                };
                SetProgBarValue(10, "A conectar...");
                if (!Connect())
                {
                    SetProgBarValue(100);
                    MsgBox.ShowMsgBox.ShowErr(m_conn.GetLastError());
                    return -1;
                }
                SetProgBarValue(20, "A verificar licença...");
                System.Text.StringBuilder strBuilderQuery = xmlDevReg.GetXML();
                SetProgBarValue(40);
                // A reported version of 8200000 or higher selects DevRegister, and a lower one
                // selects DevRegister_2; for example, 8100000 uses DevRegister_2.
                string strResponse = m_conn.SendAndReceive(
                    RALTAREL.Xml.XmlServices.Cmd(versao >= 8200000 ? RALTAREL.Xml.CmdRequest.DevRegister : RALTAREL.Xml.CmdRequest.DevRegister_2),
                    strBuilderQuery.ToString(),
                    false);
                SetProgBarValue(80);
                if (string.IsNullOrEmpty(strResponse))
                {
                    MsgBox.ShowMsgBox.ShowErr(m_conn.ErrMsg);
                }
                else
                {
                    strBuilderQuery = new StringBuilder(strResponse);
                    if (0 == xmlDevReg.ParseXMLRegister(strBuilderQuery))
                    {
                        Rcode = 0;
                    }
                    else 
                    {
                        MsgBox.ShowMsgBox.ShowErr(xmlDevReg.ErrMsg);
                    }
                }
            }
            catch (Exception ex)
            {
                // Exceptions from building, sending or parsing are shown and leave Rcode at -1.
                // The finally block sets the bar to 100 on every path, including the early return
                // after a failed connect.
                MsgBox.ShowMsgBox.ShowErr(ex.Message);
            }
            finally
            {
                SetProgBarValue(100);
            }
            return Rcode;
        }

        /// <summary>
        /// Builds the paged article-list request with next as the continuation value. SkuBeg and
        /// SkuEnd are added only when set, and when both are set but reversed they are swapped
        /// first; for example, begin "B100" and end "A200" become SkuBeg='A200' SkuEnd='B100'.
        /// </summary>
        protected string GetXMLQueryArtigos(int next)
        {
            string begSKU = TI_PDA.Util.PDARegistry.GetCodArtBeg(false);
            string endSKU = TI_PDA.Util.PDARegistry.GetCodArtEnd(false);
            // Trocar intervalo se n estiver ordenado:
            if (!String.IsNullOrEmpty(begSKU) && !String.IsNullOrEmpty(endSKU) && begSKU.CompareTo(endSKU) > 0)
            {
                string tempSKU = begSKU;
                begSKU = endSKU;
                endSKU = tempSKU;
            }
            // The declaration names windows-1252 as the encoding, and the after attribute takes
            // the GetDtSyncArt setting.
            StringBuilder strB = new StringBuilder(String.Format(
            @"<?xml version='1.0' encoding='windows-1252'?><root warehouse='{0}' Price='{1}' Description='{2}' after='{3}' SkuMain='{4}' Next='{5}' ",
            TI_PDA.Util.PDARegistry.GetArmSyncArt(false),
            TI_PDA.Util.PDARegistry.GetPrcSyncArt(false),
            TI_PDA.Util.PDARegistry.GetDscSyncArt(false),
            TI_PDA.Util.PDARegistry.GetDtSyncArt(false),
            TI_PDA.Util.PDARegistry.IsUsingSKUMain(),
            next
            ));
            if (string.IsNullOrEmpty(begSKU) == false) strB.AppendFormat("SkuBeg='{0}' ", begSKU);
            if (string.IsNullOrEmpty(endSKU) == false) strB.AppendFormat("SkuEnd='{0}' ", endSKU);
            strB.Append("/>");
            return strB.ToString();
        }
        #endregion

        #region Abstract Methods
        /// <summary>
        /// Each subclass supplies both table imports; ServerConnection sends articles through its
        /// paged download and throws for third parties.
        /// </summary>
        public abstract int ImportTBLArtigos();
        public abstract int ImportTBLTerceiros();
        #endregion
    }
}
