/*
 * Talks to an HTTP server in two phases. First, Connect sends a GET to /login (or /logdebug) and
 * reads a challenge from the "digest" response header. It turns the user name, password bytes and
 * that challenge into a login hash according to HashAlgorithm. Next, InOut POSTs a body to /cmd,
 * adding that hash as a digest header until one exchange succeeds, and buffers the reply up to its
 * Content-Length before passing it to a receive callback. The string overloads plug in SendXml and
 * RecvXml, moving the request and reply through m_XmlRequest and m_XmlResponse. Failures come back
 * as false, -1 or "" with text in ErrMsg; all calls share the same request, response and digest
 * fields.
 */
using System;
using System.Net;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using CyroTix.Security.Crypt;
using System.Linq;

namespace QUAVADEX.Conn
{
   public class HttpBase
    {
        // definição de protótipos para ponteiros de função (delegate)
        public delegate int RecvXmlHnd(Stream infromsrv, int clen);
        /// <summary>
        /// Writes the request body to the request stream. It must return 0 or the request is
        /// abandoned before a response is read.
        /// </summary>
        public delegate int SendXmlHnd(Stream out2srv);
        /// <summary>
        /// Progress callback; RecvXml passes a value from 0 up to about 98 and a null text.
        /// </summary>
        public delegate void HndProgBar(int val, string info);

        /// <summary>
        /// The text password is stored as UTF-8 bytes; with the default SHA1PRE algorithm Connect
        /// expects exactly 20 bytes, so a text password only fits the BelsaVia or SHA1 modes.
        /// </summary>
        public HttpBase(string host, ushort port, string usr, string pwd) : this(host, port, usr, System.Text.Encoding.UTF8.GetBytes(pwd)){}

        private string m_usr = "";
        /// <summary>
        /// Raw password bytes used by Connect. In the pre-hashed modes they are the 20-byte inner
        /// hash itself.
        /// </summary>
        private byte[] m_pwd;
        private HttpWebRequest m_Request;
        private HttpWebResponse m_Response;
        /// <summary>
        /// While true, InOut attaches the login digest header. It is reset by each Connect and
        /// cleared only after a fully successful InOut.
        /// </summary>
        private bool m_SendingFirstXML = true;
        public int BUFF_SZ = 2048;
        private string DIGEST = "digest";
        private string CONTENT_LEN = "Content-Length";
        private string m_XmlRequest = "";
        private string m_XmlResponse = "";
        private string m_Digest = "";
        private HndProgBar m_HndProgBar;

        /// <summary>
        /// Milliseconds. The constructor replaces this initial 10000 with 20000.
        /// </summary>
        private ushort m_TimeOut = 10000;
        public ushort TimeOut
        {
            get { return m_TimeOut; }
            set
            {
                // Values below 5000 are silently ignored, so the previous timeout stays in effect.
                if (value >= 5000)
                    m_TimeOut = value;
            }
        }
        /// <summary>
        /// Selects the Portuguese message prefix that Err writes into ErrMsg.
        /// </summary>
        private enum ErrCod : short
        {
            None = 0,
            Connec2Server = 1,
            Send2Server = 2,
            Debug = 3,
            NoContentLen = 4
        }

        /// <summary>
        /// Stores connection data without contacting the server. TimeOut 20000 passes the setter's
        /// 5000 floor, and Indent -1 is later sent as the XmlIndent header. SHA1PRE as the default
        /// means pwd must be a 20-byte prehash unless HashAlgorithm is changed.
        /// </summary>
        public HttpBase(string host, ushort port, string usr, byte[] pwd)
        {
            this.Host = host;
            this.Port = port;
            this.m_usr = usr;
            this.m_pwd = pwd;
            this.IsDebug = false;
            this.m_SendingFirstXML = true;
            this.Indent = -1;
            this.TimeOut = 20000;
          
           
            this.HeaderResp = ""; this.ErrMsg = "";
            this.HashAlgorithm = eLoginAlg.SHA1PRE;
            this.LoginMode = eLogModes.Normal;

        }

        /// <summary>
        /// Defaults to port 80, which Connect and InOut omit from the URL, and encodes the text
        /// password as UTF-8.
        /// </summary>
        public HttpBase(string host, string usr, string pwd) : this(host, 80, usr, pwd){;}

        public eLoginAlg HashAlgorithm { get; set; }

        public eLogModes LoginMode { get; set; }
        
        public bool IsDebug { get; set; }

        public string Host { get; set; }

        public ushort Port { get; set; }

        public short Indent { get; set; }

        public string HeaderResp { get; private set; }

        public string ErrMsg { get; private set; }

        public bool HasErro()
        {
            // ErrMsg is cleared at the start of Connect and InOut, so this reflects only the
            // latest call.
            return ErrMsg != "";
        }


        public bool Connect()
        {
            return Connect(true);
        }
        
        private bool Connect(bool KAlive)
        {
            this.ErrMsg = "";
            this.m_Digest = "";
            this.m_SendingFirstXML = true;

            // calcula url
            String surl = string.Format("http://{0}{1}/{2}", this.Host, this.Port != 80 ? ":" + this.Port : "", this.IsDebug ? "logdebug" : "login");

            try
            {
                // cria objecto request e preenche header.
                this.m_Request = (HttpWebRequest)WebRequest.Create(surl);
                // TimeOut values from 5000 to 9999 pass the setter but are replaced here by 30000.
                // For example, TimeOut 8000 gives a 30000 ms request timeout, while 20000 is used
                // as is.
                this.m_Request.Timeout = TimeOut >= 10000 ? TimeOut : 30000;
                this.m_Request.KeepAlive = KAlive;
                this.m_Request.Method = "GET";
                this.m_Request.ProtocolVersion = HttpVersion.Version11;
                this.m_Request.Headers.Add("name", m_usr);
                this.m_Request.Headers.Add("XmlIndent", this.Indent.ToString());

                // send
                this.m_Response = (HttpWebResponse)this.m_Request.GetResponse();
                // The following StatusCode check handles responses that GetResponse returns
                // without throwing but that are not 200. Error statuses that throw land in the
                // WebException handler instead.
                if (this.m_Response == null)
                {
                    Err(ErrCod.Connec2Server);
                    return false;
                }

                // verificar o conteúdo do header
                if (this.m_Response.StatusCode != HttpStatusCode.OK)
                {
                    this.ErrMsg = this.m_Response.StatusDescription;
                    return false;
                }

                // recupera o digest e Header retornado pelo BELSAVIA
                string challenge = this.m_Response.Headers.GetValues(DIGEST).ElementAt(0);
                this.HeaderResp = this.m_Response.Headers.ToString();

                // fecha a resposta pois ja obtivemos os dados necessários para efectuar o login.
                this.m_Response.Close();
                this.m_Response = null;

                // calcula o hash
                string hash = string.Empty;
                byte[] sha1 = null;

                // Any HashAlgorithm value without a case here leaves hash empty. Connect then
                // still returns true with an empty digest.
                switch (this.HashAlgorithm)
                {
                    case eLoginAlg.BelsaVia:
                        hash = string.Format("[{0}]", m_usr);
                        hash = hash.ToUpper();
                        // The BelsaVia inner hash is SHA1 of "[USER]~[password]", where only the
                        // user part is upper-cased, for example "[ANA]~[secret]".
                        hash += string.Format("~[{0}]", System.Text.Encoding.UTF8.GetString(m_pwd, 0, m_pwd.Length));
                        sha1 = Digest.SHA1(System.Text.Encoding.UTF8.GetBytes(hash));
                        hash = Digest.SHA1(m_usr, challenge, sha1, CyroTix.Util.eBinaryToString.Base64);
                        break;
                    case eLoginAlg.SHA1:
                        // Unlike the prehash modes, this mode hashes the raw password bytes
                        // itself, so the password may have any length.
                        sha1 = Digest.SHA1(m_pwd);
                        hash = Digest.SHA1(m_usr, challenge, sha1, CyroTix.Util.eBinaryToString.Base64);
                        break;
                    case eLoginAlg.SHA1PRE:
                    case eLoginAlg.BelsaViaSHA1PRE:
                        // Both prehash modes take m_pwd directly as the inner SHA1, which must be
                        // exactly 20 bytes. A text password from the string constructor fails this
                        // check unless its UTF-8 form happens to be 20 bytes.
                        if (m_pwd.Length != 20)
                        {
                            this.ErrMsg = "WSConnect.LoginAsync: Wrong SHA1 prehash.";
                            return false;
                        }
                        sha1 = m_pwd;
                        hash = Digest.SHA1(m_usr, challenge, sha1, CyroTix.Util.eBinaryToString.Base64);
                        break;
                }
                this.m_Digest = hash;
            }
            catch (ProtocolViolationException e)
            {
                this.ErrMsg = e.Message;
                return false;

            }
            catch (WebException we)
            {
                // Closing the error response releases its connection before the error message is
                // chosen.
                if (we.Response != null)
                    we.Response.Close();
                // Protocol errors are reported as authentication failures, with the hint chosen by
                // HashAlgorithm. A receive failure is reported as the service being unreachable.
                if ((we.Status == WebExceptionStatus.ProtocolError) || (we.Status == WebExceptionStatus.ServerProtocolViolation))
                {
                    if ((this.HashAlgorithm == eLoginAlg.BelsaVia) || (this.HashAlgorithm == eLoginAlg.BelsaViaSHA1PRE))
                        this.ErrMsg = "Não foi possível efetuar a autenticação. Verifique se o utilizador atual do terminal existe no BELSAVIA. Se existir, verifique se o Nome e a palavra passe do terminal são as mesmas usadas no BELSAVIA.";
                    else if (this.HashAlgorithm == eLoginAlg.SHA1PRE)
                        this.ErrMsg = "Não foi possível efetuar a autenticação.Verifique se o IP e a Porta estão corretos e se a Licença inserida confere com a Licença do BELSAVIA.";
                    else
                        this.ErrMsg = "Não foi possível efetuar a autenticação.Conferir o utilizador e a palavra passe do dispositivo com o que está definido no ficheiro de configuração.";
                }
                else if (we.Status == WebExceptionStatus.ReceiveFailure)
                    this.ErrMsg = "Não foi possível efetuar a ligação.Conferir se o serviço está em execução na porta e no IP definido nas configurações.";
                else
                    this.ErrMsg = we.Message;

                return false;
            }
            catch (InvalidOperationException i)
            {
                this.ErrMsg = i.Message;
                return false;
            }
            catch (NotSupportedException ns)
            {
                this.ErrMsg = ns.Message;
                return false;
            }
            catch (Exception e)
            {
                Err(ErrCod.Connec2Server, e.Message);
                return false;
            }
            finally
            {
                if (this.m_Response != null)
                    this.m_Response.Close();

            }

            return true;
        }

        /// <summary>
        /// Performs a full login with KeepAlive off rather than a lightweight check. On success it
        /// replaces m_Digest and re-arms the digest header for the next InOut.
        /// </summary>
        public bool IsConnOn()
        {
            return Connect(false);
        }

        /// <summary>
        /// The empty cmd and xml resolve to the string InOut overload. This POSTs a zero-length
        /// body to the root path, and its result and any error are discarded by the resets that
        /// follow.
        /// </summary>
        public void Disconnect()
        {
            // send termination packet
            this.InOut("", "", false);
            this.HeaderResp = ""; this.ErrMsg = "";
            this.m_Digest = "";
        }

        /// <summary>
        /// Envia pedido para o BELSAVIA e recebe a resposta do mesmo em bloco binário onde estarão códigos binários e/ou xml
        /// </summary>
        public int SendAndReceive(string cmd, bool KAlive, int outclen, SendXmlHnd Sendf,  RecvXmlHnd Recvf)
        {
            return InOut(cmd, KAlive,outclen, Sendf, Recvf);
        }

        /// <summary>
        /// Returns 0 on success and -1 on any failure, with ErrMsg describing it. It relies on
        /// Connect having set m_Digest first; otherwise the first request carries an empty digest
        /// header.
        /// </summary>
        public int InOut(string cmd, bool KAlive, int outclen, SendXmlHnd Sendf,  RecvXmlHnd Recvf)
        {
            Stream strm = null;
            try
            {
                ErrMsg = "";
                // Debug mode logs in through logdebug but never sends data, so every InOut fails
                // with the Debug message.
                if (IsDebug)
                {
                    Err(ErrCod.Debug);
                    return -1;
                }
                
                // calcula a string de pedido
                String surl = string.Format("http://{0}{1}/{2}", this.Host, this.Port != 80 ? ":" + this.Port : "", cmd);
                this.m_Request = (HttpWebRequest)WebRequest.Create(surl);
                this.m_Request.KeepAlive = KAlive;
                this.m_Request.Timeout = TimeOut >= 10000 ? TimeOut : 30000;
                this.m_Request.Method = "POST";
                this.m_Request.ProtocolVersion = HttpVersion.Version11;
                this.m_Request.ContentType = "text/xml";
                // outclen must equal the number of bytes Sendf writes, because the request is sent
                // with this fixed Content-Length.
                this.m_Request.ContentLength = outclen;

                // With Expect100Continue off, the body is sent straight away instead of waiting
                // for a 100 Continue reply first.
                if (this.m_Request.ServicePoint != null)
                    this.m_Request.ServicePoint.Expect100Continue = false;
                
                if (m_SendingFirstXML)
                {
                    // The BelsaVia modes send the header as "diGEST"; HTTP header names are
                    // case-insensitive, so it carries the same field name.
                    if ((this.HashAlgorithm == eLoginAlg.BelsaVia) || (this.HashAlgorithm == eLoginAlg.BelsaViaSHA1PRE))
                        this.m_Request.Headers.Add("diGEST", this.m_Digest);
                    else
                        this.m_Request.Headers.Add(this.DIGEST, this.m_Digest);
                }

                // obter o stream
                strm = this.m_Request.GetRequestStream();

                // Envia os dados
                if (Sendf(strm) != 0)
                {
                    return -1;
                }

                // The request stream must be closed before GetResponse can complete the request.
                strm.Flush();
                strm.Close();

                // recebe a resposta
                this.m_Response = (HttpWebResponse)this.m_Request.GetResponse();
                this.HeaderResp = this.m_Response.Headers.ToString();
                if (this.m_Response.StatusCode == HttpStatusCode.ServiceUnavailable)
                {
                    this.ErrMsg = string.Format("O serviço \"{0}\" indisponível. Verifique se o serviço BELSAVIA tem o ArtXMLPreautovenda.dll carregado ou se o ArtMobileSrv.exe está a em execução.", cmd);
                    return -1;
                }

                strm = this.m_Response.GetResponseStream();
                Int32 clen = Convert.ToInt32(this.m_Response.Headers.GetValues(CONTENT_LEN).ElementAt(0));

                // A zero or negative length is rejected before anything is read. A missing
                // Content-Length header throws in GetValues/ElementAt instead and ends as a
                // Send2Server error.
                if (clen <= 0)
                {
                    Err(ErrCod.NoContentLen);
                    return -1;
                }

                MemoryStream data_stream = new MemoryStream();
                byte[] buff = new byte[4096];
                int bytesLidos = 0, srcbytes =0;

               // Each read asks for at most the bytes still missing, so nothing beyond
               // Content-Length is consumed. For example, clen 10000 reads 4096, 4096 and then
               // 1808. The loop also stops early if the stream ends first.
               while ((srcbytes < clen) && (bytesLidos = strm.Read(buff, 0, Math.Min(buff.Length, clen - srcbytes))) > 0)
                {
                    data_stream.Write(buff, 0, bytesLidos);
                    srcbytes += bytesLidos;
                }

               // The buffer is rewound so the callback reads from the start. The callback may find
               // fewer than clen bytes if the server closed early.
               data_stream.Position = 0;
                try
                {
                    if (Recvf(data_stream, clen) != 0)
                        return -1;
                }
                finally
                {
                    if (data_stream != null)
                        data_stream.Dispose();
                }

           
                // Only a fully successful exchange stops the digest header. A failed one leaves it
                // to be sent again on the next request.
                this.m_SendingFirstXML = false;
                return 0;
            }
            catch (ProtocolViolationException e)
            {
                ErrMsg = e.Message;
                return -1;

            }
            catch (WebException we)
            {
                if (we.Response != null)
                    we.Response.Close();
                if ((we.Status == WebExceptionStatus.ProtocolError) || (we.Status == WebExceptionStatus.ServerProtocolViolation))
                {
                    if ((this.HashAlgorithm == eLoginAlg.BelsaVia) || (this.HashAlgorithm == eLoginAlg.BelsaViaSHA1PRE))
                    {
                        this.ErrMsg = "Não foi possível efetuar a autenticação. Verifique se o utilizador atual do terminal existe no BELSAVIA. Se existir, verifique se o Nome e a palavra passe do terminal são as mesmas usadas no BELSAVIA.";
                        // The right side runs after the left value is read, so ErrMsg ends as the
                        // authentication text followed by the service hint for cmd. The same holds
                        // in the two branches below.
                        this.ErrMsg += this.ErrMsg = string.Format("Verifique se o serviço BELSAVIA \"{0}\" tem o ArtXMLPreautovenda.dll carregado ou se o ArtMobileSrv.exe está a em execução.", cmd);
                    }
                    else if (this.HashAlgorithm == eLoginAlg.SHA1PRE)
                    {
                        this.ErrMsg = "Não foi possível efetuar a autenticação.Verifique se o IP e a Porta estão corretos e se a Licença inserida confere com a Licença do BELSAVIA.";
                        this.ErrMsg += this.ErrMsg = string.Format("Verifique se o serviço BELSAVIA \"{0}\" tem o ArtXMLPreautovenda.dll carregado ou se o ArtMobileSrv.exe está a em execução.", cmd);
                    }
                    else
                    {
                        this.ErrMsg = "Não foi possível efetuar a autenticação.Conferir o utilizador e a palavra passe do dispositivo com o que está definido no ficheiro de configuração.";
                        this.ErrMsg += this.ErrMsg = string.Format("Verifique se o serviço BELSAVIA \"{0}\" tem o ArtXMLPreautovenda.dll carregado ou se o ArtMobileSrv.exe está a em execução.", cmd);
                    }
                }
                else if (we.Status == WebExceptionStatus.ReceiveFailure)
                    this.ErrMsg = "Não foi possível efetuar a ligação.Conferir se o serviço está em execução na porta e no IP definido nas configurações.";
                else
                    this.ErrMsg = we.Message;

                return -1;
            }
            catch (InvalidOperationException i)
            {
                ErrMsg = i.Message;
                return -1;
            }
            catch (NotSupportedException ns)
            {
                ErrMsg = ns.Message;
                return -1;
            }
            catch (Exception e)
            {
                Err(ErrCod.Send2Server, e.Message);
                return -1;
            }
            finally
            {
                // strm now refers to the response stream on the success path, or to the request
                // stream on an early return. Whichever it is gets closed here.
                if (strm != null)
                {
                    strm.Flush();
                    strm.Close();
                    strm.Dispose();
                    strm = null;
                }
                    
                if (this.m_Response != null)
                {
                    this.m_Response.Close();
                    this.m_Response = null;
                }
                

                // The request object is kept only for keep-alive calls. Each InOut creates a new
                // one anyway.
                if (KAlive == false)
                    this.m_Request = null;
            }
        }
        
        /// <summary>
        /// Engloba uma operação de escrita do XML pedido no stream e leitura do XML de resposta.
        /// </summary>
        /// <param name="cmd">Porta do serviço</param>
        /// <param name="xml">Inf a enviar</param>
        public string SendAndReceive(string cmd, string xml, bool KAlive)
        {
            return InOut(cmd, xml, KAlive);
        }

        public string InOut(string cmd, string xml, bool KAlive)
        {
            return InOut(cmd, xml, KAlive, new HndProgBar(ProgBar));
        }

        /// <summary>
        /// A null pbar falls back to the no-op ProgBar. On failure the method returns "", and the
        /// cause is left in ErrMsg by the callbacks or by InOut.
        /// </summary>
        public string InOut(string cmd, string xml, bool KAlive, HndProgBar pbar)
        {
            this.m_HndProgBar = pbar == null ? new HndProgBar(ProgBar) : pbar;
            
            this.m_XmlResponse = "";
            this.m_XmlRequest = xml;
            // Content-Length is the byte count of xml in Encoding.Default, the same encoding
            // SendXml writes with.
            if (this.InOut(cmd, KAlive, Encoding.Default.GetByteCount(xml), new SendXmlHnd(SendXml), new RecvXmlHnd(RecvXml)) == 0)
                return this.m_XmlResponse;

            return "";
        }
        
        /// <summary>
        /// Escreve o pacote de dados para o servidor.
        /// </summary>
        private int SendXml(Stream strm)
        {
            byte[] data = Encoding.Default.GetBytes(this.m_XmlRequest);
            try
            {
                strm.Write(data, 0, data.Length);
                // The request text is cleared on both success and failure, so it is not held after
                // the send.
                this.m_XmlRequest = "";
                return 0;
            }
            catch (Exception e)
            {
                this.m_XmlRequest = "";
                this.ErrMsg = "Erro ao ler a resposta no servidor!" + e.Message;
                return -1;
            }
        }
        
        /// <summary>
        /// Efetua a leitura do XML de resposta ao seu pedido
        /// </summary>
        private int RecvXml(Stream strm, int sz)
        {
            StringBuilder sbRet = new StringBuilder();
            // The buffer is as large as the whole declared reply, so the buffered MemoryStream is
            // normally drained in a single read.
            byte[] buffer = new byte[sz];
            int bytesLidos = 0, bTotal = 0;
            try
            {
                while ((bytesLidos = strm.Read(buffer, 0, buffer.Length)) > 0)
                {
                    sbRet.Append(Encoding.Default.GetString(buffer, 0, bytesLidos));
                    // Progress scales the decoded length to 0 to 98 with integer division. For
                    // example, 4096 characters of a 5000-byte reply give 4096*98/5000 = 80.
                    m_HndProgBar((sbRet.Length * 98 / sz),null); 
                    bTotal += bytesLidos;
                }
                // A reply shorter than Content-Length, for example after the connection ended
                // early, is rejected here instead of being returned partly.
                if (bTotal != sz)
                {
                    this.ErrMsg = "O tamanho do xml recebido é diferente do tamanho indicado pelo servidor.";
                    return -1;
               }
                this.m_XmlResponse = sbRet.ToString();
                return 0;
            }
            catch (Exception e)
            {
                this.ErrMsg = "Erro ao ler a resposta no servidor! " + e.Message;
                return -1;
            }
        }

        private void ProgBar(int val, string status) { ; }


        /// <summary>
        /// Fills a 33-byte user buffer and a 20-byte password buffer through the native PDASec
        /// call. The user name is decoded from only the first sz bytes reported back in s1len. The
        /// 20-byte pwd has the length that the prehash modes of Connect require.
        /// </summary>
        public static void RandomizeDblString(uint lic,out string usrName,out byte[] pwd)
        {
            byte[] vUsr = new byte[33];
            pwd = new byte[20];
            uint sz = 0;

            RandomizeDblString(vUsr,pwd,lic,ref sz);
            
            usrName = System.Text.Encoding.Default.GetString(vUsr, 0, (int)sz); 
        }


        /// <summary>
        /// Obter os dados da licença.
        /// Tem que ser nº de licença para obter o utilizador (private) e o hash do mesmo.
        /// </summary>
        [DllImport("PDASec")]
        public static extern void RandomizeDblString(byte[] s1, byte[] s2, uint lic, ref uint s1len);


        private class Security
        {
            public enum DIGEST : short { MD5 = 0, MD5Dbl = 1, SHA1 = 2, SHA1Dbl = 3,};    

            /// <summary>
            /// Returns "" for a DIGEST value that has no case. Every hash is returned as lowercase
            /// hex.
            /// </summary>
            public static String LoginHash(string usr, string pwd, string challenge, DIGEST type)
            {
                switch (type)
                {
                    case DIGEST.MD5: return HashMD5(usr, pwd, challenge);
                    case DIGEST.MD5Dbl: return HashMD5Dbl(usr, pwd, challenge);
                    case DIGEST.SHA1: return HashSHA1(usr, pwd, challenge);
                    case DIGEST.SHA1Dbl: return HashSHA1Dbl(usr, pwd, challenge);
                }
                return "";
            }
      
            /// <summary>
            /// Hashes user, password and challenge separately and joins the three 20-byte results
            /// into 60 bytes. That buffer is hashed again, giving 40 hex characters.
            /// </summary>
            private static string HashSHA1Dbl(string usr, string pwd, string challenge)
            {
                byte[] SHA1Usr = SHA1_BIN(usr);
                byte[] SHA1Pwd = SHA1_BIN(pwd);
                byte[] SHA1Cha = SHA1_BIN(challenge); 

                byte[] SHA1Buf = SHA1FULLBUFFER(SHA1Usr, SHA1Pwd, SHA1Cha);
                byte[] SHA1Hash = SHA1_BIN(SHA1Buf);

                return BinToHexa(SHA1Hash, false);
               
            }

            /// <summary>
            /// Login por SHA1 normal
            /// </summary>
            private static string HashSHA1(string usr, string pwd, string challenge)
            {
                // concatenar string
                byte[] sha = Encoding.Default.GetBytes( usr + pwd + challenge);
                // Unlike the Dbl variant, the three strings are concatenated as text before a
                // single hash.
                byte[] digest = System.Security.Cryptography.SHA1.Create().ComputeHash(sha);
                
                return BinToHexa(digest, false);
            }
            
            /// <summary>
            /// Calcula uma str em SHA1 e retorna o código binário
            /// </summary>
            private static byte[] SHA1_BIN(string str)
            {
                return System.Security.Cryptography.SHA1.Create().ComputeHash(Encoding.Default.GetBytes(str));
            }
            
            /// <summary>
            /// Calcula um buffer em SHA1 e retorna o código binário
            /// </summary>
            private static byte[] SHA1_BIN(byte[] buff)
            {
                return System.Security.Cryptography.SHA1.Create().ComputeHash(buff);
            }
            
            /// <summary>
            /// Concatena de forma binária 3 buffer de codigos SHA1
            /// </summary>
            private static byte[] SHA1FULLBUFFER(byte[] usr, byte[] pwd, byte[] cha)
            {
                int sz = usr.Length+pwd.Length+cha.Length;
                // Three SHA1 outputs of 20 bytes each give 60 bytes, copied at offsets 0, 20 and
                // 40.
                System.Diagnostics.Trace.Assert(sz == 60, "HttpBase.SHA1FULLBUFFER: Critical Error.");
                byte[] ef = new byte[sz];
    
                usr.CopyTo(ef,0);
                pwd.CopyTo(ef,20);
                cha.CopyTo(ef,40);
                return ef;
            }


            /// <summary>
            /// Login MD5DBL
            /// </summary>
            private static string HashMD5Dbl(string usr, string pwd, string challenge)
            {
                byte[] MD5Usr = MD5_BIN(usr);
                byte[] MD5Pwd = MD5_BIN(pwd);
                byte[] MD5Cha = MD5_BIN(challenge);

                byte[] MD5Buf = MD5FULLBUFFER(MD5Usr, MD5Pwd, MD5Cha);
                byte[] MD5Hash = MD5_BIN(MD5Buf);


                return BinToHexa(MD5Hash, false);
            }

            /// <summary>
            /// Login por MD5 normal
            /// </summary>
            private static string HashMD5(string usr, string pwd, string challenge)
            {
                // concatenar string
                byte[] md5 = System.Text.Encoding.Default.GetBytes(usr + pwd + challenge);
                byte[] digest = System.Security.Cryptography.MD5.Create().ComputeHash(md5);

                return BinToHexa(digest, false);
            }

            /// <summary>
           /// Calcula uma str em MD5 e retorna o código binário
           /// </summary>
            private static byte[] MD5_BIN(string str)
           {
               return System.Security.Cryptography.MD5.Create().ComputeHash(Encoding.Default.GetBytes(str));
           }

           /// <summary>
           /// Calcula um buffer em MD5 e retorna o código binário
           /// </summary>
            private static byte[] MD5_BIN(byte[] buff)
           {
               return System.Security.Cryptography.MD5.Create().ComputeHash(buff);
           }
           
           /// <summary>
            /// Concatena de forma binária 3 buffer de codigos MD5
            /// </summary>
            private static byte[] MD5FULLBUFFER(byte[] usr, byte[] pwd, byte[] cha)
            {
                int sz = usr.Length + pwd.Length + cha.Length;
                // Three MD5 outputs of 16 bytes each give 48 bytes, copied at offsets 0, 16 and
                // 32.
                System.Diagnostics.Trace.Assert(sz == 16 * 3, "HttpBase.MD5FULLBUFFER: Critical Error.");

                byte[] ef = new byte[sz];

                usr.CopyTo(ef, 0);
                pwd.CopyTo(ef, 16);
                cha.CopyTo(ef, 32);
                return ef;
            }


            private static String BinToHexa(byte[] buffer, bool upper)
            {
                StringBuilder retval = new StringBuilder(16);
                for (int i = 0; i < buffer.Length; i++)
                {
                    // convert each byte in the buffer to HEX representation.
                    retval.Append(buffer[i].ToString(upper ? "X2" : "x2"));
                }
                return retval.ToString();
            }
        }

        private string Err(ErrCod err)
        {
            return Err(err, null);
        }

        /// <summary>
        /// Resets ErrMsg to the prefix for err and appends exc when given. An ErrCod without a
        /// case, such as None, leaves only exc. The result is stored in ErrMsg and also returned.
        /// </summary>
        private string Err(ErrCod err,string exc)
        {
            this.ErrMsg = "";
            switch (err)
            {
                case ErrCod.Connec2Server: this.ErrMsg = "Erro ao conectar ao BELSAVIA! "; break;
                case ErrCod.Send2Server: this.ErrMsg = "Erro na transferência de dados! "; break;
                case ErrCod.Debug: this.ErrMsg = "Em modo Debug não é possível enviar dados. "; break;
                case ErrCod.NoContentLen: this.ErrMsg = "O servidor não devolveu o tamanho da resposta. "; break;
            }
            return this.ErrMsg += (exc != null ? exc : "");
        }

        /// <summary>
        /// Obtém a última informação guardada relativa a um erro que tenha ocorrido.
        /// </summary>
        public string GetLastError()
        {
            return this.ErrMsg;
        }
    }

}
