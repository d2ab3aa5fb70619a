/*
 * Common client side of the device-to-server HTTP exchange. The constructor reads the server IP,
 * port and timeout from the device registry and builds an HttpBase whose URL and request keys come
 * from the numeric license. DeveiceRegister first calls GetVersaoBelsaVia, then connects again and
 * picks the register command by the returned version; subclasses call it before their transfers
 * and implement the table imports. CheckResponse turns a server reply into "OK" or an error text,
 * SetProgBarValue reports progress through the optional HndPbar callback, and GetXMLQueryArtigos
 * builds the article download request.
 */
using System;
using System.Linq;
using System.Text;
using System.Windows.Forms;

using RALTAREL.Xml;
using QUAVADEX.Conn;

using RALTAREL.Util;
using System.Data.SqlServerCe;
using TI_PDA.Util;
using System.Xml;
using System.IO;
using TI_PDA.MsgBox;
namespace TI_PDA.Conn
{
    public abstract class ComunicacaoBase
	{
        public const Int64 BELSAVIA_VERSION_WORKING = 7500000;

		protected HttpBase m_conn;
		/// <summary>
		/// Progress callback taking a percent and optional status text. SetProgBarValue skips it
		/// when it is null, but direct invocations elsewhere need it set.
		/// </summary>
		public Action<int, string> HndPbar;
        protected String mLicense;
        // Aplicação que regista o dispositivo (GetIUD): MelnoVex passa a de inventário.
        protected AppEnum mAppId;

		public abstract Int32 ImportTBLArtigos();
		public abstract Int32 ImportTBLTerceiros();
		
        /// <summary>
        /// Chains to the license constructor, so all validation and the HttpBase setup run before
        /// mAppId is stored.
        /// </summary>
        protected ComunicacaoBase(String license, AppEnum appId) : this(license)
        {
            mAppId = appId;
        }

        protected ComunicacaoBase(String license)        
		{
            mLicense = license;

            if (string.IsNullOrEmpty(license)) throw new Exception("Confirurar a licença BELSAVIA no dispositivo.");
			
            String IP = PDARegistry.GetIPServ(false);
            if (String.IsNullOrEmpty(IP)) throw new Exception("Confirurar IP do servidor no dispositivo.");
            String Port = PDARegistry.GetPortServ(true);
            if (String.IsNullOrEmpty(Port)) throw new Exception("Confirurar porto do servidor no dispositivo.");
            UInt64 _license = 0;
            try
            {
                // Any non-digit text, or a value above UInt64.MaxValue, lands in the catch and is
                // rethrown with a readable message.
                _license = Convert.ToUInt64(license);
            }
            catch {
                throw new Exception("Licença com carateres inválidos.");
            }           
			
			Byte[] forReq = null;
			String forUrl = null;

			// In C#'s default unchecked context the cast keeps only the low 32 bits of the
			// license; for example, 4294967297 becomes 1.
			HttpBase.RandomizeDblString((UInt32)_license, out forUrl, out forReq);
			// Convert.ToUInt16 throws for a port that is not a number in 0..65535.
			this.m_conn = new HttpBase(IP, Convert.ToUInt16(Port), forUrl, forReq);
            m_conn.TimeOut = (UInt16)PDARegistry.GetTimeOut();
			m_conn.Indent = 0;
		}

		public Boolean Connect()
		{
			return m_conn.Connect();
		}

		public string ErrMsg
		{
			get { return m_conn.ErrMsg; }
		}

		/// <summary>
		/// Replacing the connection also changes what ErrMsg reports and what every later send
		/// uses.
		/// </summary>
		public HttpBase Connection
		{
			set { m_conn = value; }
			get { return m_conn; }
		}

		protected void SetProgBarValue(Int32 value, params String[] info)
		{
			if (HndPbar != null)
			{
				// Only the first extra string is passed on; with none, the callback gets null.
				String additionInfo = info.Length == 0 ? null : info[0];
				HndPbar(value, additionInfo);
			}
		}

        /// <summary>
        /// Returns "OK" when the root element has no rc attribute, or when rc is -998 without srv.
        /// rc -999 gives a licensing message. rc -998 with srv lists the services: srv="A;B" yields
        /// the header followed by lines A and B, which is shown and also returned. Any other rc
        /// value returns the whole response, which callers comparing against "OK" treat as an
        /// error.
        /// </summary>
        protected String CheckResponse(String response)
        {
            var xr = XmlReader.Create(new StringReader(response));
            if (!xr.Read()) return "Erro na leitura do XML";
            // The first node may be an XML declaration, so the reader moves on to a sibling named
            // root.
            if (!(xr.Name == "root") && !xr.ReadToNextSibling("root"))
                return "O XML de resposta não contém a tag <root>!";            
            if(xr.Name == "root" && xr.HasAttributes && xr.MoveToAttribute("rc"))
                switch(xr.Value)
                {
                    case "-999":
                        return "Erro no licenciamento do dispositivo!";

                    case "-998":
                        if (xr.MoveToAttribute("srv"))
                        {
                            var info = xr.Value.Split(new[] { ';' });
                            var mess = "Pedido de registo efectuado.\nServiços já registados:\n";
                            for (int i = 0; i < info.Length; ++i ) 
                                mess += info[i] + "\n";
                            ShowMsgBox.Show(mess);
                            return mess;
                        }
                        else
                        {
                            return "OK";
                        }                        
                    default:
                        return response;
                }
            return "OK";
        }

        /// <summary>
        /// Connects, sends GetVersao with an empty root, and reads the versao attribute of the
        /// reply's root element as a long. Returns -1 when the connection fails, no reply arrives,
        /// or the attribute is missing or not numeric; every one of these except a missing
        /// attribute shows an error box. Progress ends at 100 on every path.
        /// </summary>
        public Int64 GetVersaoBelsaVia()
        {
            var versao = -1L;
            this.SetProgBarValue(10, "A conectar...");
            if (!this.Connect())
            {
                this.SetProgBarValue(100);
                ShowMsgBox.ShowErr(m_conn.GetLastError());
                return -1;
            }
            this.SetProgBarValue(40, "A verificar a versão do serviço...");
            var resp = m_conn.SendAndReceive(XmlServices.Cmd(CmdRequest.GetVersao), "<root/>", false);
            this.SetProgBarValue(70, "A verificar a versão do serviço...");
            if (resp != null)
            {
                var xr = XmlReader.Create(new StringReader(resp));
                // Stops at the first element named root; if there is none, the reader ends and the
                // attribute check below fails.
                while(xr.Read())
                    if(xr.NodeType == XmlNodeType.Element && xr.Name == "root") break;
                if (xr.Name == "root" && xr.HasAttributes && xr.MoveToAttribute("versao"))
                {
                    try
                    {
                        versao = xr.ReadContentAsLong();
                    }
                    catch { ShowMsgBox.ShowErr(resp.ToString()); }
                }
                xr.Close();
            }
            else
                ShowMsgBox.ShowErr(m_conn.GetLastError());
            this.SetProgBarValue(100);
            return versao;
        }

		/// <summary>
		/// Returns 0 only when ParseXMLRegister accepts the server reply with 0; otherwise it
		/// returns -1 and shows the reason to the user. The version query runs first, and a failure
		/// there ends the call before the device id is computed.
		/// </summary>
		public Int32 DeveiceRegister()
		{
			Int32 rc = -1;
            Int64 version = GetVersaoBelsaVia();
            if (version == -1) return rc;
            String uic = Device.GetIUD(mLicense, mAppId);
			try
			{
				try
				{
					var device = new QUAVADEX.Xml.XmlDeviceRegister() { DevID = uic, DevIP = Device.IP, DevPort = m_conn.Port };
					SetProgBarValue(10, "A conectar...");
                    if (!this.Connect())
					{
						SetProgBarValue(100);
						ShowMsgBox.ShowErr(m_conn.GetLastError());
						return -1;
					}
					SetProgBarValue(20, "A verificar licença...");
					StringBuilder xml = device.GetXML();
					SetProgBarValue(40);
                    // Servers reporting version 8200000 or higher get the Register command, older
                    // ones DeviceRegister; for example, 8199999 still uses DeviceRegister.
                    String response = m_conn.SendAndReceive(XmlServices.Cmd(version >= 8200000 ? CmdRequest.Register : CmdRequest.DeviceRegister), xml.ToString(), false);
					SetProgBarValue(80);
					if (String.IsNullOrEmpty(response))
						ShowMsgBox.ShowErr(m_conn.ErrMsg);
					else
					{
						xml = new StringBuilder(response);
						if (device.ParseXMLRegister(xml) == 0)
							rc = 0;
						else
							ShowMsgBox.ShowErr(device.ErrMsg);
					}
				}
				catch (Exception ex)
				{
					ShowMsgBox.ShowErr(ex.Message);
				}
			}
			finally
			{
				SetProgBarValue(100);
			}
			return rc;
		}

        /// <summary>
        /// next fills the Next attribute, so the server returns the following page. When both codes
        /// are set and out of order they are swapped: begin "B" and end "A" are sent as SkuBeg='A'
        /// SkuEnd='B'. An empty code omits its attribute.
        /// </summary>
        protected String GetXMLQueryArtigos(Int32 next)
        {
            var skuBeg = PDARegistry.GetCodArtBeg(false);
            var skuEnd = PDARegistry.GetCodArtEnd(false);
            if (!String.IsNullOrEmpty(skuBeg) && !String.IsNullOrEmpty(skuEnd) && skuBeg.CompareTo(skuEnd) > 0)
            {
                var aux = skuBeg;
                skuBeg = skuEnd;
                skuEnd = aux;
            }
            StringBuilder sb = new StringBuilder(String.Format("<?xml version='1.0' encoding='windows-1252'?>"
                + "<root warehouse='{0}' Price='{1}' Description='{2}' after='{3}' SkuMain='{4}' Next='{5}' ", 
                PDARegistry.GetArmSyncArt(false), PDARegistry.GetPrcSyncArt(false), PDARegistry.GetDscSyncArt(false), PDARegistry.GetDtSyncArt(false), PDARegistry.IsUsingSKUMain(), next));
            if (!String.IsNullOrEmpty(skuBeg))
                sb.AppendFormat("SkuBeg='{0}' ", skuBeg);
            if (!String.IsNullOrEmpty(skuEnd))
                sb.AppendFormat("SkuEnd='{0}' ", skuEnd);
            sb.Append("/>");
            return sb.ToString();
        }
	}

}
