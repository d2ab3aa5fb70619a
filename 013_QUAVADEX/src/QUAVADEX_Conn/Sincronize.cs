/*
 * Synchronizes a local database with a server over one HTTP link. Construction reads the server
 * address, port, license and timeout from PDARegistry and builds a single HttpBase that every call
 * reuses. Each Import method registers the device through DeveiceRegister, connects, sends a
 * request object's data and lets a response object write the reply into m_db; the articles and
 * third-party imports repeat this page by page. The Send methods build XML from a local document,
 * post it and then clean up local records. Failures are reported through the
 * ShowErrMsg/ShowInfoMsg events and the methods return -1 (or a negative build code); 0 means
 * success.
 */
namespace QUAVADEX_Conn {

	using System;
	using System.Collections.Generic;
	using System.Text;

	using RALTAREL;
	using RALTAREL.Util;
	using RALTAREL.Docum;
	using RALTAREL.BD;
	using RALTAREL.BD.TBL;

	using PDAConn = QUAVADEX.Conn;
	using QuavadexXml = QUAVADEX.Xml;

	public class Sincronize
	{
		/// <summary>
		/// Question forwards to this handler and answers false when nobody has subscribed.
		/// </summary>
		public event Func<string, bool> YesAnswer;
		public event Action<string> ShowErrMsg;
		public event Action<string> ShowInfoMsg;

		/// <summary>
		/// Created once in Init; each request method calls Connect on it before sending.
		/// </summary>
		private PDAConn.HttpBase m_http;
		/// <summary>
		/// Null when the parameterless constructor is used; it is handed to every response object
		/// that stores received data.
		/// </summary>
		private DBObj m_db;

		/// <summary>
		/// Handed to each request, response and build object so they can report progress; when it
		/// is null, progress calls do nothing.
		/// </summary>
		public ProgressBarStatus HndPBar;

		public void SetProgBarValue(int value, params string[] infostatus)
		{
			if (HndPBar != null)
				HndPBar(value, infostatus);
		}

		private void ShowErr(string msg)
		{
			if (ShowErrMsg != null)
				ShowErrMsg(msg);
		}

		private void ShowInfo(string msg)
		{
			if (ShowInfoMsg != null)
				ShowInfoMsg(msg);
		}

		private bool Question(string question)
		{
			if (YesAnswer != null)
				return YesAnswer(question);

			return false;
		}


		public Sincronize()
			: this(null)
		{ }

		public Sincronize(DBObj db)
		{
			m_db = db;

			Init();
		}

		/// <summary>
		/// Any missing setting throws with PDARegistry.ErrMsg, so a constructor that returns always
		/// leaves m_http non-null.
		/// </summary>
		private void Init()
		{
			string serverAddr = PDARegistry.ServerAddr;
			if (String.IsNullOrEmpty(serverAddr))
				throw new Exception(PDARegistry.ErrMsg);
			uint serverPort = PDARegistry.ServerPort;
			if (serverPort == 0)
				throw new Exception(PDARegistry.ErrMsg);
			string devLicense = PDARegistry.DevLicense;

			if (String.IsNullOrEmpty(devLicense))
				throw new Exception(PDARegistry.ErrMsg);

			UInt64 randomm = 0;
			// The license must parse as an unsigned 64-bit decimal number; letters or overflow
			// raise the Portuguese message instead of the framework exception.
			try { randomm = Convert.ToUInt64(devLicense); }
			catch { throw new Exception("Licença com carateres inválidos."); }

			Byte[] secret = null;
			string pass = null;
			// The cast keeps only the low 32 bits of the license number, so 4294967297 seeds the
			// same pass and secret as 1.
			PDAConn.HttpBase.RandomizeDblString((UInt32)randomm, out pass, out secret);

			// The port is narrowed to 16 bits here, so a stored value above 65535 wraps.
			m_http = new PDAConn.HttpBase(serverAddr, (UInt16)serverPort, pass, secret);
			m_http.TimeOut = (UInt16)PDARegistry.TimeOut;
		}

		/// <summary>
		/// On failure the HTTP error is already shown, so callers just return -1 without a further
		/// message.
		/// </summary>
		public bool Connect()
		{
			if (!m_http.Connect())
			{
				ShowErr(m_http.GetLastError());
				return false;
			}
			return true;
		}

		/// <summary>
		/// Pages through the reply: each pass copies the server's Next cursor into the request,
		/// rebuilds the XML, reconnects and sends, and the loop ends when the response reports Next
		/// as 0. The last-sync date is written only after every page succeeds, so a failed run
		/// retries from the old date.
		/// </summary>
		public int ImportArtigos()
		{
			try
			{
				if (DeveiceRegister() != 0)
					return -1;

				UInt32 armaz = PDARegistry.ArtSyncArmazem;
				UInt16 descr = PDARegistry.ArtSyncDescription;
				UInt16 preco = PDARegistry.ArtSyncPrice;
				UInt16 code = PDARegistry.ArtSyncCode;
				UInt64 data = PDARegistry.ArtSyncLastDate;
				string matIni = PDARegistry.ArtSyncBeg;
				string matEnd = PDARegistry.ArtSyncEnd;

				// A zero last-sync date is treated as missing configuration, not as a request for
				// everything.
				if (data == 0)
				{
					ShowErr(PDARegistry.ErrMsg);
					return -1;
				}

				QuavadexXml.XmlArt.Request request = new QUAVADEX.Xml.XmlArt.Request(matIni, matEnd, armaz, descr, preco, data, (code == 0));

				QuavadexXml.XmlArt.Response response = new QUAVADEX.Xml.XmlArt.Response(m_db);
				response.HndPbarInfo = this.HndPBar;
				do
				{
					request.Next = response.Next;
					request.SetXml();

					if (!Connect())
						return -1;

					int ret = m_http.SendAndReceive(RALTAREL.Xml.XmlServices.Cmd(RALTAREL.Xml.CmdRequest.Artigo), false,
						request.Length, request.SendData, response.ReadData);

					// A negative response code means the response side failed while reading, so
					// its message is shown; otherwise the transport error from m_http is used.
					if (ret != 0)
					{
						if (response.GetLastErrorCode() < 0)
							ShowErr(response.GetLastError());
						else
							ShowErr(m_http.GetLastError());
						return -1;
					}

					response.TransfNOfM++;

				} while (response.Next != 0);

				// Code 2 is a server notice checked only after the last page; it is shown as
				// information, returns -1 and leaves the last-sync date unchanged.
				if (response.GetLastErrorCode() == 2)
				{
					ShowInfo(response.GetLastError());
					return -1;
				}

				DateTime now = DateTime.Now;
				PDARegistry.ArtSyncLastDate = (ulong)Date.ToLong(now.Year, now.Month, now.Day);

			}
			catch (Exception e)
			{
				ShowErr(e.Message);
				return -1;
			}

			return 0;
		}

		/// <summary>
		/// Same paging scheme as ImportArtigos, but here code 3 is checked after every page and
		/// stops the loop at once.
		/// </summary>
		public int ImportTerceiros()
		{
			try
			{
				if (DeveiceRegister() != 0)
					return -1;

				UInt64 data = PDARegistry.TercSyncLastDate;
				if (data == 0)
				{
					ShowErr(PDARegistry.ErrMsg);
					return -1;
				}

				uint nrVendCC = PDARegistry.NrVendedorCC;

				// Both range bounds are null here, unlike the articles request, which passes
				// ArtSyncBeg and ArtSyncEnd.
				QuavadexXml.XmlTerc.Request request = new QuavadexXml.XmlTerc.Request(null, null, data, nrVendCC);
				QuavadexXml.XmlTerc.Response response = new QuavadexXml.XmlTerc.Response(m_db);
				response.HndPbarInfo = this.HndPBar;
				do
				{
					if (!Connect())
						return -1;
					request.Next = response.Next;
					request.SetXml();
					int ret = m_http.SendAndReceive(RALTAREL.Xml.XmlServices.Cmd(RALTAREL.Xml.CmdRequest.Terceiro), false,
						request.Length, request.SendData, response.ReadData);
					if (ret != 0)
					{
						if (response.GetLastErrorCode() < 0)
							ShowErr(response.GetLastError());
						else
							ShowErr(m_http.GetLastError());
						return -1;
					}

					if (response.GetLastErrorCode() == 3)
					{
						ShowInfo(response.GetLastError());
						return -1;
					}

					response.TransfNOfM++;

				} while (response.Next != 0);

				DateTime now = DateTime.Now;
				PDARegistry.TercSyncLastDate = (ulong)Date.ToLong(now.Year, now.Month, now.Day);

			}
			catch (Exception e)
			{
				ShowErr(e.Message);
				return -1;
			}

			return 0;
		}

		/// <summary>
		/// Single-request import: no paging and no last-sync date, so each call asks for the full
		/// set.
		/// </summary>
		public int ImportMPag()
		{

			try
			{
				if (DeveiceRegister() != 0)
					return -1;

				QuavadexXml.XmlMPag.Request request = new QuavadexXml.XmlMPag.Request(1);
				QuavadexXml.XmlMPag.Response response = new QuavadexXml.XmlMPag.Response(m_db);
				response.HndPbarInfo = this.HndPBar;
				if (!Connect())
					return -1;

				int ret = m_http.SendAndReceive(RALTAREL.Xml.XmlServices.Cmd(RALTAREL.Xml.CmdRequest.FormPag), false,
					request.Length, request.SendData, response.ReadData);
				if (ret != 0)
				{
					if (response.GetLastErrorCode() < 0)
						ShowErr(response.GetLastError());
					else
						ShowErr(m_http.GetLastError());
					return -1;
				}

			}
			catch (Exception e)
			{
				ShowErr(e.Message);
				return -1;
			}

			return 0;
		}

		/// <summary>
		/// Same single-request pattern as ImportMPag, with the CondPag command and a request
		/// without arguments.
		/// </summary>
		public int ImportCPag()
		{
			try
			{
				if (DeveiceRegister() != 0)
					return -1;

				QuavadexXml.XmlCPag.Request request = new QuavadexXml.XmlCPag.Request();
				QuavadexXml.XmlCPag.Response response = new QuavadexXml.XmlCPag.Response(m_db);
				response.HndPbarInfo = this.HndPBar;
				if (!Connect())
					return -1;

				int ret = m_http.SendAndReceive(RALTAREL.Xml.XmlServices.Cmd(RALTAREL.Xml.CmdRequest.CondPag), false,
					request.Length, request.SendData, response.ReadData);
				if (ret != 0)
				{
					if (response.GetLastErrorCode() < 0)
						ShowErr(response.GetLastError());
					else
						ShowErr(m_http.GetLastError());
					return -1;
				}

			}
			catch (Exception e)
			{
				ShowErr(e.Message);
				return -1;
			}

			return 0;
		}
			
		/// <summary>
		/// Same single-request pattern, using the ModoExp command.
		/// </summary>
		public int ImportMExp()
		{
			try
			{
				if (DeveiceRegister() != 0)
					return -1;

				QuavadexXml.XmlMExp.Request request = new QuavadexXml.XmlMExp.Request();
				QuavadexXml.XmlMExp.Response response = new QuavadexXml.XmlMExp.Response(m_db);
				response.HndPbarInfo = this.HndPBar;
				if (!Connect())
					return -1;

				int ret = m_http.SendAndReceive(RALTAREL.Xml.XmlServices.Cmd(RALTAREL.Xml.CmdRequest.ModoExp), false,
					request.Length, request.SendData, response.ReadData);
				if (ret != 0)
				{
					if (response.GetLastErrorCode() < 0)
						ShowErr(response.GetLastError());
					else
						ShowErr(m_http.GetLastError());
					return -1;
				}

			}
			catch (Exception e)
			{
				ShowErr(e.Message);
				return -1;
			}

			return 0;
		}

		/// <summary>
		/// Same single-request pattern, using the ModoRFor command.
		/// </summary>
		public int ImportMRegForc()
		{
			try
			{
				if (DeveiceRegister() != 0)
					return -1;

				QuavadexXml.XmlMReg.Request request = new QuavadexXml.XmlMReg.Request();
				QuavadexXml.XmlMReg.Response response = new QuavadexXml.XmlMReg.Response(m_db);
				response.HndPbarInfo = this.HndPBar;
				if (!Connect())
					return -1;

				int ret = m_http.SendAndReceive(RALTAREL.Xml.XmlServices.Cmd(RALTAREL.Xml.CmdRequest.ModoRFor), false,
					request.Length, request.SendData, response.ReadData);
				if (ret != 0)
				{
					if (response.GetLastErrorCode() < 0)
						ShowErr(response.GetLastError());
					else
						ShowErr(m_http.GetLastError());
					return -1;
				}

			}
			catch (Exception e)
			{
				ShowErr(e.Message);
				return -1;
			}

			return 0;
		}


		/// <summary>
		/// Requests the documents named in doclist; aplRegStk follows the same ArtSyncCode == 0
		/// rule that ImportArtigos passes to its request.
		/// </summary>
		public int ImportDocumento(bool skulist, bool terclist, params string[] doclist)
		{
			try
			{
				if (DeveiceRegister() != 0)
					return -1;

				UInt32 armaz = PDARegistry.ArtSyncArmazem;
				UInt16 descr = PDARegistry.ArtSyncDescription;
				UInt16 preco = PDARegistry.ArtSyncPrice;
				bool aplRegStk = (PDARegistry.ArtSyncCode == 0);


				QuavadexXml.XmlDoc.Request request = new QUAVADEX.Xml.XmlDoc.Request(skulist, terclist, armaz, descr, preco, aplRegStk,
					doclist);
				QuavadexXml.XmlDoc.Response response = new QUAVADEX.Xml.XmlDoc.Response(m_db);
				response.HndPbarInfo = this.HndPBar;
				if (!Connect())
					return -1;

				int ret = m_http.SendAndReceive(RALTAREL.Xml.XmlServices.Cmd(RALTAREL.Xml.CmdRequest.Documento), false,
					request.Length, request.SendData, response.ReadData);
				if (ret != 0)
				{
					if (response.GetLastErrorCode() < 0)
						ShowErr(response.GetLastError());
					else
						ShowErr(m_http.GetLastError());
					return -1;
				}

				// Code 1 is a server notice: shown as information and reported as failure.
				if (response.GetLastErrorCode() == 1)
				{
					ShowInfo(response.GetLastError());
					return -1;
				}
				
			}
			catch (Exception e)
			{
				ShowErr(e.Message);
				return -1;
			}

			return 0;
		}

		/// <summary>
		/// Does not register the device itself; SendAllDocs registers once before its loop. A
		/// negative Build result is returned unchanged, and ret is then reset to -1 so every later
		/// failure returns -1.
		/// </summary>
		public int SendDocumento(CDocumento doc)
		{
			int ret = -1;
			try
			{
				QUAVADEX.Xml.XmlDoc.BuildDoc build = new QUAVADEX.Xml.XmlDoc.BuildDoc(m_db, doc);
				build.HndPbarInfo = this.HndPBar;
				if ((ret = build.Build()) < 0)
				{
					ShowErr(build.GetLastError());
					return ret;
				}
				ret = -1;

				QUAVADEX.Xml.XmlDoc.CheckResponse response = new QUAVADEX.Xml.XmlDoc.CheckResponse();
				response.HndPbarInfo = this.HndPBar;

				SetProgBarValue(10, "A enviar o documento...");
				if (!Connect())
					return -1;

				SetProgBarValue(50, "A enviar o documento...");
				// The document type's PickWithRegEnc flag picks the command verb here and, further
				// down, how the local copy is deleted.
				string sSendVerbo = doc.GetHndCTipoDoc().Record.PickWithRegEnc() ?
					RALTAREL.Xml.XmlServices.Cmd(RALTAREL.Xml.CmdRequest.DocRegEncomenda) :
					RALTAREL.Xml.XmlServices.Cmd(RALTAREL.Xml.CmdRequest.DocumentoSend);
				if (m_http.SendAndReceive(sSendVerbo, false,
					build.Length, build.SendData,
					response.ReadData) != 0)
				{
					if (response.GetLastErrorCode() < 0)
						ShowErr(response.GetLastError());
					else
						ShowErr(m_http.GetLastError());
					return ret;
				}

				// Actualiza o número Doc
				if (doc.GetHndCTipoDoc().Record.LastNr < doc.Record.NrDoc)
				{
					doc.GetHndCTipoDoc().Record.LastNr = doc.Record.NrDoc;
					doc.GetHndCTipoDoc().Update();
				}

				ret = 0;

				// The server already accepted the document, so ret stays 0 whether or not the
				// local delete succeeds; a failed delete is only shown.
				if (!doc.GetHndCTipoDoc().Record.PickWithRegEnc())
				{
					if (!doc.Delete(0))
						ShowErr(doc.GetLastError());
					else
						ret = 0;
					return ret;
				}

				// Documents of this type are deleted with mode 2, and a failure here still returns
				// 0 after the message.
				if (!doc.Delete(2))
				{
					ShowErr(doc.GetLastError());
					return ret;
				}

				// For each pair, scans the lanRec set from the first record and deletes only the
				// first entry whose AI_Doc equals the pair's value and that has a forced total
				// regularization, then moves to the next pair.
				if (build.ListDocComRegForcadaTotal != null && build.ListDocComRegForcadaTotal.Count > 0)
				{
					using (CTipoDoc clsTpDoc = new CTipoDoc(m_db))
					using (LanRecSet lanRec = new LanRecSet(m_db, "IX_AI_Doc"))
					foreach (KeyValuePair<long, long> docComReFT in build.ListDocComRegForcadaTotal)
					{
						bool next = lanRec.First();
						while (next)
						{
							if (docComReFT.Value == lanRec.Record.AI_Doc && lanRec.Record.HasRegForcadaTotal())
							{
								lanRec.Delete(0);
								break;
							}
							next = lanRec.Next();
						}
					}
				}

				// Walks the whole DocFch table, not just this document, and removes every entry
				// that has no lancamento left.
				using (DocFchRecSet recFch = new DocFchRecSet(m_db, "PK_TBL_DocFch"))
				{
					bool next = recFch.First();
					while (next)
					{
						if (!recFch.HasLancamento())
							recFch.Delete(0);

						next = recFch.Next();
					}
				}

				// Code 1 is shown as information, but the send has already succeeded, so 0 is
				// still returned.
				if (response.GetLastErrorCode() == 1)
				{
					ShowInfo(response.GetLastError());
					return ret;
				}
				ret = 0;
			}
			catch (Exception e)
			{
				ShowErr(e.Message);
				return ret;
			}
			finally
			{
				// Runs on every exit, including early returns, so the bar ends at 100 with a
				// success or error text chosen from ret.
				SetProgBarValue(100, (ret == 0 ? "Documento enviado" : "Erro no envio do documento"));
			}

			return ret;
		}

		/// <summary>
		/// Registers once and then sends every stored document of this type that is not flagged
		/// deleted. A failed send does not stop the loop, and only the last send's result is
		/// returned; if none was sent, the result is -1.
		/// </summary>
		public int SendAllDocs(TpDocRec DocTipo)
		{
			// temporesultado
			int ret = -1;

			if (DeveiceRegister() != 0)
				return ret;

			using (CDocumento doc = new CDocumento(DocTipo, m_db))
			{
				while (doc.Read())
				{
					if (doc.Record.Deleted == 0)
						ret = SendDocumento(doc);
				}
			}

			return ret;
		}

		/// <summary>
		/// Unlike SendDocumento, this method has no exception handler, deletes nothing locally and
		/// leaves the progress bar at 50 on success.
		/// </summary>
		public int SendRegulForcadaDocum(CDocumento doc)
		{
			int ret = -1;

			if (DeveiceRegister() != 0)
				return ret;

			QUAVADEX.Xml.XmlDoc.BuildDocRegulForcada build = new QUAVADEX.Xml.XmlDoc.BuildDocRegulForcada(m_db, doc);
			build.HndPbarInfo = this.HndPBar;

			if ((ret = build.Build()) < 0)
			{
				ShowErr(build.GetLastError());
				return ret;
			}
			ret = -1;

			QUAVADEX.Xml.XmlDoc.CheckResponse response =
				new QUAVADEX.Xml.XmlDoc.CheckResponse(QUAVADEX.Xml.XmlDoc.CheckResponse.TipoResposta.DocSendedForced);
			response.HndPbarInfo = this.HndPBar;

			SetProgBarValue(10, "A enviar regularização forçada total...");
			if (!Connect())
				return -1;

			SetProgBarValue(50);

			if (m_http.SendAndReceive(RALTAREL.Xml.XmlServices.Cmd(RALTAREL.Xml.CmdRequest.DocRegularForSend), false,
				build.Length, build.SendData,
				response.ReadData) != 0)
			{
				if (response.GetLastErrorCode() < 0)
					ShowErr(response.GetLastError());
				else
					ShowErr(m_http.GetLastError());
				return ret;
			}

			ret = 0;
			return ret;
		}

		/// <summary>
		/// Posts an empty root element and reads the versao attribute of the first root element in
		/// the reply. It returns -1 when there is no reply, no root element, no attribute, or a
		/// value that is not an integer.
		/// </summary>
		public long GetVersaoBelsaVia()
		{
			long ret = -1;
			SetProgBarValue(10, "A conectar...");
			if (!Connect())
				return -1;
			string sxml = m_http.SendAndReceive(RALTAREL.Xml.XmlServices.Cmd(RALTAREL.Xml.CmdRequest.BelsaViaNrVersao), "<root/>", false);
			if (sxml != null)
			{
				System.Xml.XmlReader reader = System.Xml.XmlReader.Create(new System.IO.StringReader(sxml));
				try
				{
					// If no root element exists, the reader stops at the end with an empty Name,
					// so the attribute check below fails and -1 is returned.
					while (reader.Read())
					{
						if (reader.NodeType == System.Xml.XmlNodeType.Element && reader.Name == "root")
							break;
					}
					if (reader.Name == "root" && reader.HasAttributes && reader.MoveToAttribute("versao"))
					{
						try
						{
							ret = reader.ReadContentAsLong();
						}
						catch
						{
							// A versao value that is not a number shows the whole raw reply as the
							// error.
							ShowErr(sxml.ToString());
						}
					}
				}
				catch (System.Xml.XmlException)
				{
					// A reply that is not XML shows the raw reply and returns -1.
					ShowErr(sxml);
				}
				reader.Close();
			}
			else
				ShowErr(m_http.GetLastError());

			return ret;
		}

		// Registar licença PDA no artigos soft
		public int DeveiceRegister()
		{

			// Fetching the version first means an unreachable server fails here, before the
			// license is checked, with the error already shown.
			int ret = -1;

			long versaoart = GetVersaoBelsaVia();
			if (versaoart == -1) return ret;

			if (String.IsNullOrEmpty(PDARegistry.DevLicense))
			{
				ShowErr(PDARegistry.ErrMsg);
				return ret;
			}

			// The device id is derived from the stored license and this application's type.
			string iud = Device.GetIUD(PDARegistry.DevLicense, AppEnum.TIPDAPICK);

			try
			{
				QuavadexXml.XmlDeviceRegister register = new QUAVADEX.Xml.XmlDeviceRegister();
				register.DevID = iud;
				register.DevIP = Device.IP;
				register.DevPort = PDARegistry.ServerPort;

				SetProgBarValue(10, "A conectar...");
				if (!Connect())
					return -1;

				SetProgBarValue(20, "A verificar licença...");
				StringBuilder sb = register.GetXML();

				SetProgBarValue(40);
				// Servers at version 8200000 or later get the DevRegister command and older ones
				// get PDANewRegister; for example, 8199999 still uses PDANewRegister.
				string sres = m_http.SendAndReceive(
					RALTAREL.Xml.XmlServices.Cmd(
						versaoart >= 8200000L ? RALTAREL.Xml.CmdRequest.DevRegister : RALTAREL.Xml.CmdRequest.PDANewRegister)
					, sb.ToString(), false);

				SetProgBarValue(80);
				// An empty reply is reported with m_http.ErrMsg rather than GetLastError.
				if (String.IsNullOrEmpty(sres))
				{
					ShowErr(m_http.ErrMsg);
					return ret;
				}

				sb = new StringBuilder(sres);
				// Only a parse result of 0 counts as a successful registration; any other value
				// shows the register's own message.
				if (register.ParseXMLRegister(sb) == 0)
					ret = 0;
				else
					ShowErr(register.ErrMsg);

			}
			catch (Exception e)
			{
				ShowErr(e.Message);
				return ret;
			}
			finally
			{
				// Runs on every exit, including the early return after a failed Connect, so the
				// bar always ends at 100.
				SetProgBarValue(100);
			}

			return ret;
		}

	}

}
