/*
 * Serves each accepted TCP connection with a small HTTP-like protocol. OnAcceptConnection reads
 * the first chunk, ParseHeaders takes the request path and Content-Length from it, the rest of the
 * body is read into m_msg, and ParseRequest maps the path through XServices.GetRequest to one
 * handler. The handlers exchange XML table data or configuration with the local SQL CE database,
 * send or replace the whole database file as Base64 blocks, or receive a cab file and run wceload
 * on it. Every handler reads the shared fields m_msg, m_contentLen and m_response, so the header
 * parse must come before any handler runs. Most replies carry status 200 and report success or
 * failure in an XmlStatus header, while the block transfers answer with short <root STATUS='200'
 * /> or 400 lines.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using RALTAREL.Util;
using RALTAREL.Table;
using RALTAREL.DB;
using RALTAREL.Xml;
using WebServices;
using System.Windows.Forms;
using System.IO;

namespace TCPLib
{
    /// <summary>
    /// Provider to handle http request or command sent by server side application.
    /// </summary>
    /// 
    public class ServiceProvider : TcpServiceProvider
    {
        #region constantes
        /// <summary>
        /// Header name matched with Contains, so any header line that holds this text sets the body
        /// length.
        /// </summary>
        private const string CONTENT_LEN = "Content-Length";
        /// <summary>
        /// Header name whose trimmed value is stored in m_checksum.
        /// </summary>
        private const string CHECKSUM = "Checksum";
        /// <summary>
        /// Two of these in a row mark the end of the headers and also end each Base64 block that
        /// GetDBFile sends.
        /// </summary>
        public const string CRLF = "\r\n"; 
        #endregion

        #region variáveis globais

        /// <summary>
        /// Body length announced by the client. ParseHeaders resets it to 0 on each parse, so a
        /// request without the header expects no body.
        /// </summary>
        private int m_contentLen = 0;
        /// <summary>
        /// Request path taken from the request line, e.g. "/x" from "POST /x HTTP/1.1".
        /// XServices.GetRequest turns it into the command.
        /// </summary>
        private string m_request = string.Empty;
        /// <summary>
        /// Reply text reused by every handler. Each writer encodes it with the connection code page
        /// right after setting it.
        /// </summary>
        private string m_response = string.Empty;
        /// <summary>
        /// Received text. After OnAcceptConnection it holds only the body with the headers removed,
        /// and the handlers read it as their input.
        /// </summary>
        private System.Text.StringBuilder m_msg = new System.Text.StringBuilder();
        /// <summary>
        /// Trimmed value of the Checksum header from the last parse.
        /// </summary>
        private string m_checksum = string.Empty;
        #endregion

        /// <summary>
        /// Create new instance of ServiceProvider.
        /// </summary>
        public ServiceProvider()
        {
        }

        #region virtual methods
        //Chamada quando é feita a clonagem
        public override object Clone()
        {
            // A fresh instance starts with empty buffers instead of sharing this one's m_msg and
            // other fields.
            return new ServiceProvider();
        }

        /// <summary>
        /// Reads the request headers and content and dispatches the command.
        /// </summary>
        public override void OnAcceptConnection(ConnState state)
        {
            // Both are cleared so a failed parse leaves no path from an earlier request, which
            // makes ParseHeaders return false.
            m_request = string.Empty;
            m_response = string.Empty;

            // The size of one receive is bounded by ConnState.BUFFERSIZE. Longer requests are
            // gathered by the loop below.
            byte[] bytes = new byte[ConnState.BUFFERSIZE];

            // Blocks until the first chunk arrives. A return of 0 means the peer closed, which
            // skips straight to ending the connection.
            int bytesRec = state.m_Socket.Receive(bytes);

            //Se vieram bytes
            if (bytesRec > 0)
            {
                // Bytes are decoded with the connection's code page, so the header and body
                // lengths below are counted in characters of that decoding.
                m_msg.Append(Encoding.GetEncoding(state.m_CodePage).GetString(bytes, 0, bytesRec));
                //Processa os headers
                if (!ParseHeaders(m_msg))
                {
                    // A request line that is neither POST nor GET, or that yields an empty path,
                    // gets this reply and the connection is closed at once.
                    m_response = "POST 400 Bad Request HTTP/1.1\r\n\r\n";
                    state.Write(Encoding.GetEncoding(state.m_CodePage).GetBytes(m_response), 0, m_response.Length);
                    state.EndConnection();
                    return;
                }
                //Retira os headers do buffer; o conteúdo que veio com eles conta para o Content-Length
                int fimHeaders = m_msg.ToString().IndexOf(CRLF + CRLF);
                // Removes everything up to and including the blank line. Example: "POST /x
                // HTTP/1.1\r\nContent-Length: 10\r\n\r\nabc" keeps "abc", which counts 3 toward
                // the 10. With no blank line the whole buffer is dropped.
                m_msg.Remove(0, fimHeaders < 0 ? m_msg.Length : fimHeaders + 4);

                // A fresh buffer is used for the body reads that follow.
                bytes = new byte[ConnState.BUFFERSIZE];

                //Se veio conteúdo processa agora

                if(m_contentLen > m_msg.Length || state.m_Socket.Available != 0)
                {
                    //Se for pedido o envio por bloco não coloca tudo na stream do respectivo cliente, por causa da memória, que se esgota logo
                    if (XServices.GetRequest(m_request) != ServerCmd.SendAppUpdateBin)
                    {
                        // Starts from the part of the body that came with the headers. Once
                        // entered, the do-while performs at least one Receive even when the length
                        // is already met, because Available was nonzero.
                        int totalRec = m_msg.Length;
                        do
                        {
                            // For SendAppUpdateBin this loop is skipped on purpose. UpDateAppBin
                            // streams the body straight into a file instead of holding it in
                            // m_msg.
                            bytesRec = state.m_Socket.Receive(bytes);
                            //Se vieram bytes
                            if (bytesRec > 0)
                            {
                                m_msg.Append(Encoding.GetEncoding(state.m_CodePage).GetString(bytes, 0, bytesRec));
                                totalRec += bytesRec;
                            }
                            //Se não for enviado nada então termina a ligação, pois foi fechado além do mais
                            else
                            {
                                // A zero-length receive before Content-Length is reached means the
                                // peer closed. The request is dropped without dispatching.
                                state.EndConnection();
                                return;
                            }

                        } while (totalRec < m_contentLen);
                    }
                }

                // Runs only after the body is complete, or left for UpDateAppBin, because every
                // handler reads m_msg.
                ParseRequest(state);
            }
            // Ends the connection after every dispatch, including handlers that already ended it
            // themselves.
            state.EndConnection();
        }

        /// <summary>
        /// Reads the request path, Content-Length and Checksum from the header text. Returns true
        /// only when a non-empty path was found.
        /// </summary>
        private bool ParseHeaders(System.Text.StringBuilder request)
        {
            char[] splitter = { '\r', '\n' };
            // Splitting on '\r' and '\n' separately leaves empty strings between them. The loops
            // below ignore those, because they only test Contains.
            string[] lines = request.ToString().Split(splitter);

            if (lines[0].StartsWith("POST"))
            {
                // Skips "POST " (5 characters). The path ends one character before "HTTP". For
                // "POST /x HTTP/1.1", start is 5 and end is 7, which gives "/x".
                int start = lines[0].IndexOf("POST") + 5;
                int end = lines[0].IndexOf("HTTP") - 1;
                // If "HTTP" is missing, end becomes -2 and Substring throws out of this method.
                m_request = lines[0].Substring(start, end - start);
                m_request.TrimStart();

             }
            else if (lines[0].StartsWith("GET"))
            {
               // Same idea with "GET " (4 characters). For "GET /s HTTP/1.1", start is 4 and end
               // is 6, which gives "/s".
               int start = lines[0].IndexOf("GET") + 4;
                int end = lines[0].IndexOf("HTTP") - 1;
                m_request = lines[0].Substring(start, end - start);
                m_request.TrimStart();
            }
  

            // Reset before scanning so a request without the header gets length 0. If the header
            // appears more than once, the last one wins.
            m_contentLen = 0;
            for (int i = 0; i < lines.Length; i++)
            {
                if (lines[i].Contains(CONTENT_LEN))
                {
                    int start = lines[i].IndexOf(':') + 1;
                    // int.Parse throws on a non-numeric value. The exception is not caught here.
                    m_contentLen = int.Parse(lines[i].Substring(start, lines[i].Length - start).Trim());

                }
                else if (lines[i].Contains(CHECKSUM))
                {
                    int start = lines[i].IndexOf(':') + 1;
                    m_checksum = lines[i].Substring(start, lines[i].Length - start).Trim();

                }  

             }

            // A request line without POST or GET leaves m_request empty, which is cleared in
            // OnAcceptConnection, so this returns false.
            return m_request.Length > 0;
        }

        private void ParseRequest(ConnState state)
        {
           
            // Maps the path to a command and dispatches it. A command with no case here writes no
            // reply, and OnAcceptConnection then just ends the connection.
            switch (XServices.GetRequest(m_request))
            {
                case ServerCmd.GetStatus:
                    // Status probe with an empty body. The format string has no placeholder, so
                    // the IP argument does not appear in the reply.
                    m_response = string.Format("HTTP/1.1 200 OK\r\nContent-Length: 0\r\n\r\n", state.m_Server.LocalIP);
                    state.Write(Encoding.GetEncoding(state.m_CodePage).GetBytes(m_response), 0, m_response.Length);
                    break;
                case ServerCmd.GetDBFile:
                    GetDBFile(state);
                    break;
                case ServerCmd.SetDBFile:
                    SetDBFile(state);
                    break;
                case ServerCmd.SendAppUpdate:
                    UpDateApp(state);
                    break;
                case ServerCmd.SendAppUpdateBin:
                    UpDateAppBin(state);
                    break;
                case ServerCmd.GetConfig:
                    GetConfiguration(state);
                    break;
                case ServerCmd.SetConfig:
                    SetConfiguration(state);
                    break;
                case ServerCmd.SendCPag:
                    SetTable(state, ServerCmd.SendCPag);
                    break;
                case ServerCmd.SendMExp:
                    SetTable(state, ServerCmd.SendMExp);
                    break;
                case ServerCmd.SendMpag:
                    SetTable(state, ServerCmd.SendMpag);
                    break;
                case ServerCmd.SendTipoSituacaoCli:
                    SetTable(state, ServerCmd.SendTipoSituacaoCli);
                    break;
                case ServerCmd.SendMDesconto:
                    SetTable(state, ServerCmd.SendMDesconto);
                    break;
                case ServerCmd.SendNegccAC:
                    SetTable(state, ServerCmd.SendNegccAC);
                    break;
                case ServerCmd.SendCDU:
                    SetTable(state, ServerCmd.SendCDU);
                    break;
                case ServerCmd.SendCampoTipoLista:
                    SetTable(state, ServerCmd.SendCampoTipoLista);
                    break;
                case ServerCmd.SendAllCfgTables:
                    SetTable(state, ServerCmd.SendAllCfgTables);
                    break;

                case ServerCmd.GetMExp:
                    GetTable(state, ServerCmd.GetMExp);
                    break;
                case ServerCmd.GetCPag:
                    GetTable(state, ServerCmd.GetCPag);
                    break;

                case ServerCmd.GetMpag:
                    GetTable(state, ServerCmd.GetMpag);
                    break;
                case ServerCmd.GetCDU:
                    GetTable(state, ServerCmd.GetCDU);
                    break;
                case ServerCmd.GetCampoTipoLista:
                    GetTable(state, ServerCmd.GetCampoTipoLista);
                    break;
                case ServerCmd.GetMDesconto:
                    GetTable(state, ServerCmd.GetMDesconto);
                    break;
                case ServerCmd.GetNegccAC:
                    GetTable(state, ServerCmd.GetNegccAC);
                    break;
                case ServerCmd.GetTipoSituacaoCli:
                    GetTable(state, ServerCmd.GetTipoSituacaoCli);
                    break;
                case ServerCmd.GetAllCfgTables:
                    GetTable(state, ServerCmd.GetAllCfgTables);
                    break;
                case ServerCmd.SendRemoteQry:
                    SetTable(state, ServerCmd.SendRemoteQry);
                    break;
               
            }
        }

        #region processamento de dados

        /// <summary>
        /// Imports table data sent as XML in m_msg into the database through the Response type
        /// picked by cmd. Writes an OK reply with no body, or NOTOK with a &lt;root&gt;&lt;Desc&gt;
        /// message. Returns the result of state.Write.
        /// </summary>
        private bool SetTable(ConnState state,ServerCmd cmd)
        {
            bool ret=false;
            string desc = string.Empty;

            XmlResponse xResp=null ;

            // An empty body is answered with NOTOK before the database is opened.
            if (m_msg.Length > 0)
            {
                // The connection is disposed when the using block ends, after the reply text is
                // built and before it is written.
                using (SqlCeDatabase db = new SqlCeDatabase(PDARegistry.DBPathFull))
                {
                    db.OpenConnection();

                    switch (cmd)
                    {
                        case ServerCmd.SendCPag:
                            xResp = new XmlCPag.Response(db);
                            break;
                        case ServerCmd.SendMExp:
                            xResp = new XmlMExp.Response(db);
                            break;
                        case ServerCmd.SendMpag:
                            xResp = new XmlMPag.Response(db);
                            break;
                        case ServerCmd.SendTipoSituacaoCli:
                            xResp = new XmlTipoSituacao.Response(db);
                            break;
                        case ServerCmd.SendMDesconto:
                            xResp = new XmlMDescontos.Response(db);
                            break;
                        case ServerCmd.SendNegccAC:
                            xResp = new XmlNegccAC.Response(db);
                            break;
                        case ServerCmd.SendCDU:
                            xResp = new XmlCDU.Response(db);
                            break;
                        case ServerCmd.SendCampoTipoLista:
                            xResp = new XmlCamposTipoLista.Response(db);
                            break;
                        case ServerCmd.SendAllCfgTables:
                            xResp = new XmlSetGroupTables(db);
                            break;
                        case ServerCmd.SendRemoteQry:
                            xResp = new XmlQryOnline.Response(db);
                            break;

                    };

                    // cmd values with no case above leave xResp null, which is answered with the
                    // "unknown table" NOTOK text.
                    if (xResp != null)
                    {
                        lock (xResp)
                        {
                            string xml = m_msg.ToString();
                            // ReadData reports success with a value of 0 or more. A negative value
                            // is reported through GetLastStatusMessage inside the Desc element.
                            if (xResp.ReadData(m_msg, m_msg.Length) >= 0)
                            {
                                m_response = string.Format("HTTP/1.1 200 OK\r\nHost: {0}\r\nXmlStatus: OK\r\nContent-Length: 0\r\n\r\n", state.m_Server.LocalIP);
                            }
                            else
                            {
                                desc = string.Format("<root><Desc>{0}</Desc></root>",xResp.GetLastStatusMessage());
                                m_response = string.Format("HTTP/1.1 200 OK\r\nHost: {0}\r\nXmlStatus: NOTOK\r\nContent-Length: {1}\r\n\r\n{2}\r\n", state.m_Server.LocalIP, desc.Length, desc);
                            }
                        }
                    }
                    else
                    {
                        desc = string.Format("<root><Desc>Erro:Tabela desconhecida</Desc></root>");
                        m_response = string.Format("HTTP/1.1 200 OK\r\nHost: {0}\r\nXmlStatus: NOTOK\r\nContent-Length: {1}\r\n\r\n{2}\r\n", state.m_Server.LocalIP, desc.Length, desc);
                    }
                }
            }
            else
            {
                desc = string.Format("<root><Desc>Erro:Content-Length=0</Desc></root>");
                m_response = string.Format("HTTP/1.1 200 OK\r\nHost: {0}\r\nXmlStatus: NOTOK\r\nContent-Length: {1}\r\n\r\n{2}\r\n", state.m_Server.LocalIP, desc.Length, desc);
            }

            // Every path above sets m_response, so exactly one reply is written per call.
            ret = state.Write(Encoding.GetEncoding(state.m_CodePage).GetBytes(m_response), 0, m_response.Length);

            return ret;
        }

        /// <summary>
        /// Exports a table as XML through the BuildTable type picked by cmd. On success the reply
        /// body is xReq.XML with XmlStatus OK; otherwise it is a Desc message with NOTOK.
        /// </summary>
        private bool GetTable(ConnState state, ServerCmd cmd)
        {
            bool ret = false;
            string desc = string.Empty;

            XmlRequest xReq=null;

            using (SqlCeDatabase db = new SqlCeDatabase(PDARegistry.DBPathFull))
            {
                db.OpenConnection();
                
                switch (cmd)
                {
                    case ServerCmd.GetCPag:
                        xReq = new XmlCPag.BuildTable(db);
                        break;
                    case ServerCmd.GetMExp:
                        xReq = new XmlMExp.BuildTable(db);
                        break;

                    case ServerCmd.GetMpag:
                        xReq = new XmlMPag.BuildTable(db);
                        break;
                    case ServerCmd.GetTipoSituacaoCli:
                        xReq = new XmlTipoSituacao.BuildTable(db);
                        break;
                    case ServerCmd.GetMDesconto:
                        xReq = new XmlMDescontos.BuildTable(db);
                        break;
                    case ServerCmd.GetNegccAC:
                        xReq = new XmlNegccAC.BuildTable(db);
                        break;
                    case ServerCmd.GetCDU:
                        xReq = new XmlCDU.BuildTable(db);
                        break;
                    case ServerCmd.GetCampoTipoLista:
                        xReq = new XmlCamposTipoLista.BuildTable(db);
                        break;
                    case ServerCmd.GetAllCfgTables:
                        xReq = new XmlBuildGroupTables(db);
                        break;

                };

                if (xReq != null)
                {
                    lock (xReq)
                    {
                        // Build returns false on failure. The reason is read from
                        // GetLastStatusMessage.
                        if (xReq.Build())
                        {
                            // The body is the built XML followed by CRLF, and Content-Length is
                            // taken from the XML length.
                            m_response = string.Format("HTTP/1.1 200 OK\r\nHost: {0}\r\nXmlStatus: OK\r\nContent-Length: {1}\r\n\r\n{2}\r\n", state.m_Server.LocalIP, xReq.XML.Length, xReq.XML.ToString());
                        }
                        else
                        {
                            desc = string.Format("<root><Desc>{0}</Desc></root>",xReq.GetLastStatusMessage());
                            m_response = string.Format("HTTP/1.1 200 OK\r\nHost: {0}\r\nXmlStatus: NOTOK\r\nContent-Length: {1}\r\n\r\n{2}\r\n", state.m_Server.LocalIP, desc.Length, desc);
                        }
                    }
                }
                else
                {
                    desc = string.Format("<root><Desc>Erro:Tabela desconhecida</Desc></root>");
                    m_response = string.Format("HTTP/1.1 200 OK\r\nHost: {0}\r\nXmlStatus: NOTOK\r\nContent-Length: {1}\r\n\r\n{2}\r\n", state.m_Server.LocalIP, desc.Length, desc);
                }        

            }

            ret = state.Write(Encoding.GetEncoding(state.m_CodePage).GetBytes(m_response), 0, m_response.Length);

            return ret;
        }

         /// <summary>
        /// Obtém a configuração do PDA
        /// </summary>
        /// <param name="state"></param>
        /// <returns></returns>
        private bool GetConfiguration(ConnState state)
        {
            // ret first holds whether the configuration table exists. It is later overwritten with
            // the write result.
            bool ret = false;
            string desc = string.Empty;

            PDARegistry pda = new PDARegistry();

            // Starts empty, so a missing configuration table leads to the NOTOK branch through
            // xml.Length being 0.
            System.Text.StringBuilder xml = new System.Text.StringBuilder();;
       

                using (SqlCeDatabase db = new SqlCeDatabase(PDARegistry.DBPathFull))
                {
                    db.OpenConnection();
                    using (Config config = new Config(db))
                    {
                        // Config is disposed right after the check. The read below uses only the
                        // open database.
                        ret = config.Exist();
                    } //Config

                    if (ret)
                    {
                        // Read only when the table exists. An empty result from GetConfiguration
                        // is also answered with NOTOK.
                        xml = pda.GetConfiguration(db);
                    }
                }


                if (xml.Length > 0)
                {
                    m_response = string.Format("HTTP/1.1 200 OK\r\nHost: {0}\r\nXmlStatus: OK\r\nContent-Length: {1}\r\n\r\n{2}\r\n", state.m_Server.LocalIP, xml.Length, xml.ToString());
                }
                else
                {
                    // Fixed message telling the client the configuration table is missing.
                    desc =string.Format("<root><Desc>Não existe a tabela de configuração. Atualize o PreAutovenda para versão a partir de 11.07.007.</Desc></root>");
                    m_response = string.Format("HTTP/1.1 200 OK\r\nHost: {0}\r\nXmlStatus: NOTOK\r\nContent-Length: {1}\r\n\r\n{2}\r\n", state.m_Server.LocalIP, desc.Length, desc);
                }
            ret = state.Write(Encoding.GetEncoding(state.m_CodePage).GetBytes(m_response), 0, m_response.Length);

            return ret;
        }

        /// <summary>
        /// Altera a configuração do PDA
        /// </summary>
        /// <param name="state"></param>
        /// <returns></returns>
        private bool SetConfiguration(ConnState state)
        {
            // Same check as GetConfiguration. ret then carries the outcome of writing m_msg into
            // the configuration.
            bool ret = false;
            string desc = string.Empty;

            PDARegistry pda = new PDARegistry();

                using (SqlCeDatabase db = new SqlCeDatabase(PDARegistry.DBPathFull))
                {
                    db.OpenConnection();
                    using (Config config = new Config(db))
                    {
                        ret = config.Exist();
                    } //Config
                    if (ret)
                    {
                        // The body in m_msg is handed to PDARegistry. On failure its static ErrMsg
                        // supplies the text that is wrapped in Desc below.
                        ret = pda.SetConfiguration(m_msg,db);
                        desc = PDARegistry.ErrMsg;
                    }
                    else
                    {
                        desc = "Não existe a tabela de configuração. Atualize o PreAutovenda para versão a partir de 11.07.007.";
                    }
                }


                if (ret)
                {
                    // Success reply with no body. On failure, desc is wrapped in <root><Desc> and
                    // sent with NOTOK.
                    m_response = string.Format("HTTP/1.1 200 OK\r\nHost: {0}\r\nXmlStatus: OK\r\nContent-Length: 0\r\n\r\n", state.m_Server.LocalIP);
                }
                else
                {
                    desc = string.Format("<root><Desc>{0}</Desc></root>", desc);
                    m_response = string.Format("HTTP/1.1 200 OK\r\nHost: {0}\r\nXmlStatus: NOTOK\r\nContent-Length: {1}\r\n\r\n{2}\r\n", state.m_Server.LocalIP, desc.Length, desc);
                }
            ret = state.Write(Encoding.GetEncoding(state.m_CodePage).GetBytes(m_response), 0, m_response.Length);

            return ret;
        }

        /// <summary>
        /// Sends the whole database file as Base64 text. First comes a &lt;root STATUS='200'
        /// Blocks='n' /&gt; line, then n blocks of at most 64000 characters, each followed by CRLF
        /// CRLF.
        /// </summary>
        private void GetDBFile(ConnState state)
        {

            string path = PDARegistry.DBPathFull;

            FileStream fs = File.OpenRead(path);
            BinaryReader reader = new BinaryReader(fs);

            long size = new FileInfo(path).Length;
            // The file is read fully into memory. The cast to int limits the size to int range.
            byte[] file = reader.ReadBytes((int)size);

            fs.Close();
            fs.Dispose();
            reader.Close();

            // Base64 keeps the data to plain characters, so the blank-line separators cannot
            // appear inside a block.
            string cryptBytes = System.Convert.ToBase64String(file); 
            int sendBytes = 64000;

            double cr = System.Convert.ToDouble(cryptBytes.Length);
            double sb = System.Convert.ToDouble(sendBytes);

            // Block count rounds up. Example: 150000 Base64 characters / 64000 = 2.34, so 3 blocks
            // of 64000, 64000 and 22000 characters.
            double div = Math.Ceiling(cr / sb);

            int blocks = System.Convert.ToInt32(div);

            StringBuilder head = new StringBuilder();
            // Tells the client how many blocks to expect before any block is sent.
            head.AppendFormat("<root STATUS='200' Blocks='{0}' />\r\n\r\n",blocks);
            state.Write(Encoding.GetEncoding(state.m_CodePage).GetBytes(head.ToString()), 0, head.Length);

            int offset = 0;
            int cnt = sendBytes;
            string eofString = "\r\n\r\n";

            //Por cada bloco, se o offset + conteudo não for maior, atribui ao cnt os bytes finais senão manda os bytes "normais"
            for (int j = 0; j < blocks; j++)
            {
                // Only the last block can be short. cnt is set to the remaining length, which in
                // the example is 150000 - 128000 = 22000.
                if (offset + sendBytes > cryptBytes.Length)
                    cnt = cryptBytes.Length - offset;

                byte[] b = Encoding.GetEncoding(state.m_CodePage).GetBytes(cryptBytes.ToCharArray(), offset, cnt);

                List<byte> l = new List<byte>(b);
                l.AddRange(Encoding.GetEncoding(state.m_CodePage).GetBytes(eofString));
            
                b = l.ToArray();

                // A failed write stops sending. The client is left with fewer blocks than
                // announced.
                bool ret = state.Write(b, 0, b.Length);

                if (!ret)
                    return;

                offset += cnt;
            }
        }

        /// <summary>
        /// Replaces the database file with Base64 data sent after a "Blocks=n" announcement. The
        /// current file is kept as a timestamped backup, and the backup is put back if reception
        /// fails.
        /// </summary>
        private void SetDBFile(ConnState state)
        {
            string path = PDARegistry.DBPathFull;

            FileStream fs = null;
            BinaryWriter wr = null;

            FileInfo fi = new FileInfo(path);
            string newFile = string.Format("{0}\\{1}_", fi.Directory.ToString(), DateTime.Now.ToString("yyyyMMddHHmmss")) + fi.Name;



            // The body from the first request holds only the announcement, e.g.
            // "Blocks=3\r\n\r\n". The file data is read from the socket afterwards.
            string buffer = m_msg.ToString();

            
            try
            {
                StringBuilder aux = new StringBuilder(); 
                int blocks = 0;

                
                if (buffer.StartsWith("Blocks="))
                {
                    buffer = buffer.Replace("Blocks=", "");
                    if (buffer.EndsWith("\r\n\r\n"))
                        buffer = buffer.Remove(buffer.Length -4 , 4);

                    // Example: "Blocks=3\r\n\r\n" becomes "3", so blocks is 3. Non-numeric text
                    // throws and goes to the catch, which restores the backup.
                    blocks = System.Convert.ToInt32(buffer);
                    //Se zero blocos, ocorreu um erro qualquer, envia um error, senão envia o Ok
                    if (blocks == 0)
                    {
                        m_response = "POST 400 Bad Request HTTP/1.1\r\n\r\n";
                       

                    }
                    else
                    { 
                        m_response = "<root STATUS='200' />\r\n\r\n";
                    }

                }
                else
                {
                    m_response = "POST 400 Bad Request HTTP/1.1\r\n\r\n";
                }

                // The acknowledgement is chosen by the block count. The steps after it run in
                // either case.
                state.Write(Encoding.GetEncoding(state.m_CodePage).GetBytes(m_response), 0, m_response.Length);
                //Cria e faz back up do ficheiro BD e coloca conteudo que chegou
                if (File.Exists(path)) File.Move(path, newFile);

                fs = File.Open(path, FileMode.OpenOrCreate, FileAccess.Write);
                wr = new BinaryWriter(fs);


                int bytesRec = 1;
                int receiveErr = 0;
                bool end = false;

                // Runs until a receive returns 0 (peer closed) or a chunk holds the <EOF> marker.
                while (bytesRec != 0 && !end)
                {
                    
                        byte[] bytes = new byte[ConnState.BUFFERSIZE];
                        string temp;

                        bytesRec = state.m_Socket.Receive(bytes);
                        //Se vieram bytes
                        if (bytesRec > 0)
                        {
                            temp = Encoding.GetEncoding(state.m_CodePage).GetString(bytes, 0, bytesRec);
                            //Verifica se é o último bloco, neste caso se é o eof
                            if (temp.Contains("<EOF>"))
                            {
                                // Marks the last chunk. The loop ends after this pass whether or
                                // not it decodes.
                                end = true;

                                temp = temp.Replace("<EOF>", "");
                                bytes = System.Text.Encoding.ASCII.GetBytes(temp);

                                // Removes the 5 marker characters from the count. Example: a
                                // 1029-byte chunk ending in "<EOF>" keeps 1024 bytes of data.
                                bytesRec -= 5;
                            }

                            // Chunks are collected in aux until they form Base64 that decodes on
                            // its own, so a block split across receives is joined first.
                            aux.Append(Encoding.GetEncoding(state.m_CodePage).GetString(bytes, 0, bytesRec));

                            byte[] unCrypt;

                            try
                            {
                                // Fails while aux holds only part of a block. The continue keeps
                                // aux so the next chunk is appended to it.
                                unCrypt = System.Convert.FromBase64String(aux.ToString());    
                            }
                            catch
                            {
                                //Se o último bloco não descodifica, a BD ficaria truncada: é erro
                                if (end) receiveErr = 1;
                                // On the last chunk a decode failure sets receiveErr, and the loop
                                // then exits because end is set.
                                continue;
                            }
                            
                            wr.Write(unCrypt);
                            wr.Flush();
                            fs.Flush();


                            // Cleared only after a successful decode and write, so no Base64 text
                            // is written twice.
                            aux.Remove(0, aux.Length);

                            
                        }
                        
                }

                fs.Close();
                wr.Close();

                // A peer close without <EOF>, or an undecodable last chunk, counts as failure. The
                // partial file is then replaced by the backup.
                if (!end || receiveErr != 0)
                {
                    //Indica ao cliente que deu cabo de algo
                    state.EndConnection();
                    m_response = "POST 400 Bad Request HTTP/1.1\r\n\r\n";
                    if (File.Exists(newFile))
                    {
                        File.Delete(path);
                        File.Move(newFile, path);
                    }
                    return;
                }

                
                //Envia OK
                m_response = "<root STATUS='200' />\r\n\r\n";
                // The second acknowledgement confirms that the whole file was written.
                state.Write(Encoding.GetEncoding(state.m_CodePage).GetBytes(m_response), 0, m_response.Length);
            }
            catch
            {
                
                // Any exception, such as a bad block count or a file error, is answered with 400,
                // and the backup is moved back over the partial file if it exists.
                m_response = "POST 400 Bad Request HTTP/1.1\r\n\r\n";
                state.Write(Encoding.GetEncoding(state.m_CodePage).GetBytes(m_response), 0, m_response.Length);
                //Indica ao cliente que deu cabo de algo
                if (fs != null) fs.Close();
                if (wr != null) wr.Close();

                if (File.Exists(newFile))
                {
                    File.Delete(path);
                    File.Move(newFile, path);
                }


            }
        }

        #endregion

        #region UpDateApp
        /// <summary>
        /// Receives a Base64 cab file with the same Blocks/&lt;EOF&gt; exchange as SetDBFile,
        /// writes it to \appupdate.cab and runs wceload on it silently. Replies 200 only if wceload
        /// exits with code 0.
        /// </summary>
        private void UpDateApp(ConnState state)
        {
        
            string path = "\\appupdate.cab";

            // wceload arguments: no UI, silent, "/delete 0", and the quoted cab path.
            string parameters = string.Format("/noui /silent /delete 0 \"{0}\" ", path);

            // Creating and closing the writer leaves an empty \AppUpdate.log, cleared on each
            // call.
            StreamWriter sw = new StreamWriter("\\AppUpdate.log");
            sw.Close();

            Process p = null;
            FileStream fs = null;
            BinaryWriter wr = null;

            FileInfo fi = new FileInfo(path);

            string buffer = m_msg.ToString();



            try
            {
                StringBuilder aux = new StringBuilder();
                int blocks = 0;


                if (buffer.StartsWith("Blocks="))
                {
                    buffer = buffer.Replace("Blocks=", "");
                    if (buffer.EndsWith("\r\n\r\n"))
                        buffer = buffer.Remove(buffer.Length - 4, 4);

                    // Same "Blocks=n" parse as SetDBFile. Non-numeric text throws into the catch,
                    // which deletes the cab.
                    blocks = System.Convert.ToInt32(buffer);
                    //Se zero blocos, ocorreu um erro qualquer, envia um error, senão envia o Ok
                    if (blocks == 0)
                    {
                        m_response = "POST 400 Bad Request HTTP/1.1\r\n\r\n";
                    }
                    else
                    {
                        m_response = "<root STATUS='200' />\r\n\r\n";
                    }

                }
                else
                {
                    m_response = "POST 400 Bad Request HTTP/1.1\r\n\r\n";
                }

                state.Write(Encoding.GetEncoding(state.m_CodePage).GetBytes(m_response), 0, m_response.Length);
               
                // An earlier cab is deleted first, and no backup is kept because the file is only
                // an installer input.
                if (File.Exists(path)) File.Delete(path);

                fs = File.Open(path, FileMode.OpenOrCreate, FileAccess.Write);
                wr = new BinaryWriter(fs);


                int bytesRec = 1;
                int receiveErr = 0;

                bool end = false;

                // Same reception loop as SetDBFile: accumulate, decode the Base64 when possible,
                // write, and stop at <EOF> or when the peer closes.
                while (bytesRec != 0 && !end)
                {
                    byte[] bytes = new byte[ConnState.BUFFERSIZE];
                    string temp;

                    bytesRec = state.m_Socket.Receive(bytes);
                    //Se vieram bytes
                    if (bytesRec > 0)
                    {
                        temp = Encoding.GetEncoding(state.m_CodePage).GetString(bytes, 0, bytesRec);
                        //Verifica se é o último bloco, neste caso se é o eof
                        if (temp.Contains("<EOF>"))
                        {
                            end = true;

                            temp = temp.Replace("<EOF>", "");
                            bytes = Encoding.ASCII.GetBytes(temp);

                            // Removes the 5 characters of "<EOF>" from the count, as in SetDBFile.
                            bytesRec -= 5;
                        }

                        aux.Append(Encoding.GetEncoding(state.m_CodePage).GetString(bytes, 0, bytesRec));

                        byte[] unCrypt;

                        try
                        {
                            unCrypt = System.Convert.FromBase64String(aux.ToString());

                        }
                        catch
                        {
                            //Se o último bloco não descodifica, o cab ficaria truncado: é erro
                            if (end) receiveErr = 1;
                            continue;
                        }

                        wr.Write(unCrypt);
                        wr.Flush();
                        fs.Flush();


                        aux.Remove(0, aux.Length);


                    }

                }

                fs.Close();
                wr.Close();

                // On a failed transfer the cab is deleted instead of installed.
                if (!end || receiveErr != 0)
                {
                    //Indica ao cliente que deu cabo de algo
                    state.EndConnection();
                    m_response = "POST 400 Bad Request HTTP/1.1\r\n\r\n";
                    
                    File.Delete(path);
                   
                    return;
                }

                
                // Blocks until the installer exits. Its exit code decides the final reply.
                p = Process.Start("wceload", parameters);
                p.WaitForExit();


                // A nonzero exit code ends the connection without writing the 200 line.
                if (p.ExitCode != 0)
                {
                        state.EndConnection();
                        m_response = "POST 400 Bad Request HTTP/1.1\r\n\r\n";
                        return;
                }

                    //Envia OK
                m_response = "<root STATUS='200' />\r\n\r\n";
                state.Write(Encoding.GetEncoding(state.m_CodePage).GetBytes(m_response), 0, m_response.Length);

            }
            catch
            {

                m_response = "POST 400 Bad Request HTTP/1.1\r\n\r\n";
                state.Write(Encoding.GetEncoding(state.m_CodePage).GetBytes(m_response), 0, m_response.Length);
               
                //Indica ao cliente que deu cabo de algo
                if (fs != null) fs.Close();
                if (wr != null) wr.Close();

                File.Delete(path);

            }
            finally
            {
                // Releases the process handle on every path, including failures.
                if (p != null) p.Close();
            }

        }

        /// <summary>
        /// Receives a cab as raw bytes sized by Content-Length, writes it to \appupdate.cab and
        /// installs it with wceload. It first acknowledges receipt of the request, then sends a
        /// second reply with the outcome.
        /// </summary>
        private void UpDateAppBin(ConnState state)
        {

            string path = "\\appupdate.cab";

            FileStream fs = null;
            BinaryWriter wr = null;

            FileInfo fi = new FileInfo(path);

            string buffer = m_msg.ToString();
            // Content-Length is the expected file size. OnAcceptConnection skipped its body loop
            // for this command, so most of the bytes are still on the socket.
            int len = m_contentLen;

            int bytesRec = 0;
            int recTot = 0;
            string res = string.Empty;
            
            try
            {
                //Cria o ficheiro respectivo
                if (File.Exists(path)) File.Delete(path);

                // FileMode.Create truncates any file left at the path.
                fs = File.Open(path, FileMode.Create, FileAccess.Write);
                wr = new BinaryWriter(fs);
                byte[] bytes = new byte[ConnState.BUFFERSIZE];


                 //Envia o OK agora para o cliente, antes de processar o resto
                m_response = string.Format("HTTP/1.1 200 OK\r\nHost: {0}\r\nXmlStatus: OK\r\nContent-Length: {1}\r\n\r\n", state.m_Server.LocalIP,0);
                // This first OK is sent before any file data is read, so the client gets a reply
                // to the request before sending the rest.
                state.Write(Encoding.GetEncoding(state.m_CodePage).GetBytes(m_response), 0, m_response.Length);



                //Os bytes que vieram com os headers são o início do ficheiro
                wr.Write(Encoding.GetEncoding(state.m_CodePage).GetBytes(buffer));
                // The text left after the headers is re-encoded with the same code page and
                // written first, so it counts toward the total.
                recTot = buffer.Length;

                // The loop stops when the total reaches Content-Length or a receive returns 0. A
                // short total is reported below as lost packets.
                if (recTot < len)
                do
                {
                    //Lê os bytes
                    bytesRec = state.m_Socket.Receive(bytes);

                    if ( bytesRec > 0)
                    {
                        wr.Write(bytes, 0, bytesRec);
                        recTot += bytesRec;

                    }
                } while ( bytesRec > 0 && recTot < len);

                wr.Flush();

                // Only an exact byte total leads to installation.
                if (recTot == len)
                {
                    wr.Close();
                    fs.Close();
                    // Set to null so the finally block does not close them a second time.
                    wr = null;
                    fs = null;

                    
                    // When PDARegistry.AppOn is true, the install is skipped and a NOTOK reply
                    // with a message is sent.
                    if (PDARegistry.AppOn)
                    {
                        //Avisa a App de que esta em execução
                        res ="A aplicação está em uso";
                        m_response = string.Format("HTTP/1.1 200 OK\r\nHost: {0}\r\nXmlStatus: NOTOK\r\nContent-Length: {1}\r\n\r\n{2}\r\n", state.m_Server.LocalIP, res.Length, res);
                        state.Write(Encoding.GetEncoding(state.m_CodePage).GetBytes(m_response), 0, m_response.Length);
                        state.EndConnection();
                        return;
                    }

                    using (Process p = new Process())
                    {
                        // Unlike UpDateApp, "/nodelete" is passed and the exit code is not checked
                        // after waiting.
                        p.StartInfo = new ProcessStartInfo("wceload", string.Format("/noui /silent /nodelete \"{0}\" ", path));
                        // When Start returns false, a NOTOK message is sent instead of the final
                        // OK.
                        if (p.Start())
                        {
                            p.WaitForExit();
                        }
                        else
                        {
                            res = "Erro ao instalar a aplicação";
                            m_response = string.Format("HTTP/1.1 200 OK\r\nHost: {0}\r\nXmlStatus: NOTOK\r\nContent-Length: {1}\r\n\r\n{2}\r\n", state.m_Server.LocalIP, res.Length, res);
                            state.Write(Encoding.GetEncoding(state.m_CodePage).GetBytes(m_response), 0, m_response.Length);
                            state.EndConnection();
                            return;
                        }
                    }

                    // The second OK, sent after wceload has exited.
                    m_response = string.Format("HTTP/1.1 200 OK\r\nHost: {0}\r\nXmlStatus: OK\r\nContent-Length: {1}\r\n\r\n", state.m_Server.LocalIP, 0);
                    state.Write(Encoding.GetEncoding(state.m_CodePage).GetBytes(m_response), 0, m_response.Length);


                }
                else
                {
                    res = "Perda de pacotes,ficheiro corrupto";
                    m_response = string.Format("HTTP/1.1 200 OK\r\nHost: {0}\r\nXmlStatus: NOTOK\r\nContent-Length: {1}\r\n\r\n{2}\r\n", state.m_Server.LocalIP, res.Length, res);
                    state.Write(Encoding.GetEncoding(state.m_CodePage).GetBytes(m_response), 0, m_response.Length);
                }
            }
            catch (Exception ex)
            {
                // The exception message becomes the NOTOK reply body.
                res = ex.Message;
                m_response = string.Format("HTTP/1.1 200 OK\r\nHost: {0}\r\nXmlStatus: NOTOK\r\nContent-Length: {1}\r\n\r\n{2}\r\n", state.m_Server.LocalIP, res.Length, res);
                state.Write(Encoding.GetEncoding(state.m_CodePage).GetBytes(m_response), 0, m_response.Length);

            }
            finally
            {
                // Ends the connection on every path, then closes whichever streams are still open.
                state.EndConnection();

                if (fs != null) fs.Close();
                if (wr != null) wr.Close();
           }

        }

        #endregion

        /// <summary>
        /// Data received after the connection is accepted is not handled here.
        /// </summary>
        public override void OnReceiveData(ConnState state)
        {
        }

        /// <summary>
        /// Split server response on spaces.
        /// </summary>
        /// <param name="response">Server response as string.</param>
        /// <returns>New string array with server response.</returns>
        private string[] GetHeaders(string response)
        {
            // Splits on single spaces, so each pair of consecutive spaces yields an empty entry.
            Regex delimiter = new Regex(" ");
            string[] temp = delimiter.Split(response);
            return temp;
        }
        /// <summary>
        /// Sums the character codes of a string.
        /// </summary>
        /// <param name="str">String where sum its element</param>
        /// <returns>An integer with the sum</returns>
        public static int GenerateCheckSum(string str)
        {
            // Adds each UTF-16 code unit. Example: "AB" gives 65 + 66 = 131, and an empty string
            // gives 0.
            int sum = 0;
            for (int i = 0; i < str.Length; i++)
                sum += str[i];
            return sum;
        }

        /// <summary>
        /// Nothing is done when the connection is dropped.
        /// </summary>
        public override void OnDropConnection(ConnState state)
        {
                
        }
        #endregion
    }
}
