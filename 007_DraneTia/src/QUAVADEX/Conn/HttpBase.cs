using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Net;
using System.IO;
using CyroTix.Util;
using CyroTix.Security.Crypt;
using System.Runtime.InteropServices;

/// <summary>
/// Funções/Objetos de acesso a rede.
/// </summary>
namespace QUAVADEX.Conn
{
    /// <summary>
    /// Incorpora os métodos mais súbrios de comunicaçao através de XMLs usando o protocolo HTTP.
    /// </summary>
    public class HttpBase
    {
        /// <summary>
        /// Native export. The static overload RandomizeDblString(uint, out string, out byte[])
        /// sizes the buffers and decodes the user name it returns.
        /// </summary>
        [DllImport("PDASec")]
        public static extern void RandomizeDblString(byte[] s1, byte[] s2, uint lic, ref uint s1len);

        /// <summary>
        /// RecvXml calls this with a percentage from 0 to 98 and null info.
        /// </summary>
        public delegate void HndProgBar(int val, string info);
        /// <summary>
        /// Writes the request body. Any non-zero return makes InOut stop and return -1.
        /// </summary>
        public delegate int SendXmlHnd(Stream out2srv);
        /// <summary>
        /// Gets the response body and its byte length from Content-Length. A non-zero return makes
        /// InOut return -1.
        /// </summary>
        public delegate int RecvXmlHnd(Stream infromsrv, int clen);

        /// <summary>
        /// Construtor
        /// </summary>
        /// <param name="host">IP do Servidor</param>
        /// <param name="port">Porta do Servidor</param>
        /// <param name="usr">ID do Utilizador</param>
        /// <param name="pwd">Palavra passe</param>
        public HttpBase(string host, ushort port, string usr, string pwd) :
            this(host, port, usr, Encoding.UTF8.GetBytes(pwd))
        {
        }

        /// <summary>
        /// Port 80 is also left out of the built URLs.
        /// </summary>
        public HttpBase(string host, string usr, string pwd) :this(host,80/*porta default*/,usr,pwd) 
        {
        }

        /// <summary>
        /// The password bytes are kept as given. The SHA1PRE modes use them directly as the
        /// prehash, and the other modes hash them in Connect.
        /// </summary>
        public HttpBase(string host, ushort port, string usr, byte[] pwd)
        {
            Host = host;
            Port = port;
            m_usr = usr;
            m_pwd = pwd;
            IsDebug = false;
            m_SendingFirstXML = true;
            Indent = -1;
            // 20000 is above the setter's 5000 floor, so it is taken.
            TimeOut = 20000;
            HeaderResp = "";
            ErrMsg = "";
            // SHA1PRE needs exactly 20 password bytes. Through the string constructors, "secret"
            // gives 6 UTF-8 bytes, so Connect fails with "Wrong SHA1 prehash" unless HashAlgorithm
            // is changed first.
            HashAlgorithm = eLoginAlg.SHA1PRE;
            LoginMode = eLogModes.Normal;
        }

        public eLoginAlg HashAlgorithm { get; set; }
        public eLogModes LoginMode { get; set; }

        /// <summary>
        /// Milliseconds. The ushort type caps the value at 65535.
        /// </summary>
        public ushort TimeOut
        {
            get
            {
                return m_TimeOut;
            }
            set
            {
                // Values below 5000 are ignored, and the previous value stays.
                if (value >= 5000)
                {
                    m_TimeOut = value;
                }
            }
        }

        /// <summary>
        /// Testa se está em modo Debug.
        /// </summary>
        public bool IsDebug { get; set; }
        /// <summary>
        /// IP do host
        /// </summary>
        public string Host { get; set; }

        /// <summary>
        /// Porta do host
        /// </summary>
        public ushort Port { get; set; }

        /// <summary>
        /// Indentação do XML no envio de dados.
        /// </summary>
        public short Indent { get; set; }

        /// <summary>
        /// Header da resposta após invocar Connect().
        /// </summary>
        public string HeaderResp { get; private set; }

        /// <summary>
        /// Nota: Este string é válido se HasError for igual a true.
        /// </summary>
        public string ErrMsg { get; private set; }

        /// <summary>
        /// Se a comunicação contém erros
        /// </summary>
        public bool HasErro()
        {
            // Connect and InOut reset ErrMsg to "" when they start, so this reflects only the last
            // call.
            return ErrMsg != "";
        }

        /// <summary>
        /// Tenta estabelecer uma ligação. 
        /// </summary>
        /// <returns>true se ok</returns>
        public bool Connect()
        {
            return Connect(true);
        }

        /// <summary>
        /// KAlive decides whether the login connection is kept open: Connect passes true and
        /// IsConnOn passes false.
        /// </summary>
        private bool Connect(bool KAlive)
        {
            // The digest and the first-XML flag are reset, so a new challenge gives a new digest
            // that the next InOut sends.
            ErrMsg = "";
            m_Digest = "";
            m_SendingFirstXML = true;
            string s = string.Format("http://{0}{1}/{2}", Host, Port != 80 ? (":" + Port) : "", IsDebug ? "logdebug" : "login");
            try
            {
                m_Request = (HttpWebRequest)HttpWebRequest.Create(s);
                // Any TimeOut under 10000 becomes 30000. For example, 7000 passes the setter but
                // the request uses 30000, while 20000 stays 20000.
                m_Request.Timeout = TimeOut >= 10000 ? TimeOut : 10000 * 3; // Em ms
                m_Request.KeepAlive = KAlive;
                m_Request.Method = "GET";
                m_Request.ProtocolVersion = HttpVersion.Version11;
                // The server receives the user name and the XML indent as custom request headers.
                m_Request.Headers.Add("name", m_usr);
                m_Request.Headers.Add("XmlIndent", Indent.ToString());

                m_Response = (HttpWebResponse)m_Request.GetResponse();
                if (m_Response == null)
                {
                    Err(ErrCod.Connec2Server);
                    return false;
                }

                // Error statuses usually arrive as a WebException from GetResponse. This catches
                // any other non-200 status and keeps the server's description.
                if (((int)m_Response.StatusCode) != 200)
                {
                    ErrMsg = m_Response.StatusDescription;
                    return false;
                }
                // The challenge is the first value of the "digest" header. If the header is
                // missing, GetValues returns null and ElementAt throws, which ends in the general
                // catch with the connection error.
                string chal = m_Response.Headers.GetValues(DIGEST).ElementAt(0);
                HeaderResp = m_Response.Headers.ToString();

                // Setting m_Response to null also keeps the finally block from closing it again.
                m_Response.Close(); m_Response = null; // Sem isto, a ligação seguinte não resulta.
                string s1 = string.Empty;
                byte[] b = null;
                switch (HashAlgorithm)
                {
                    // With usr "op" and pwd "Pw", the string is "[OP]~[Pw]": only the user part is
                    // upper-cased, because ToUpper runs before the password is added. Its SHA-1 is
                    // then combined with the user and the challenge.
                    case eLoginAlg.BelsaVia:
                        s1 = string.Format("[{0}]", m_usr);
                        s1 = s1.ToUpper();
                        s1 += string.Format("~[{0}]", Encoding.UTF8.GetString(m_pwd, 0, m_pwd.Length));
                        b = Digest.SHA1(Encoding.UTF8.GetBytes(s1));
                        s1 = Digest.SHA1(m_usr, chal, b);
                        break;
                    case eLoginAlg.SHA1:
                        // The raw password bytes are hashed once before being combined with the
                        // user and the challenge.
                        b = Digest.SHA1(m_pwd);
                        s1 = Digest.SHA1(m_usr, chal, b);
                        break;
                    case eLoginAlg.SHA1PRE:
                    case eLoginAlg.BelsaViaSHA1PRE:
                        // The PRE modes take m_pwd as a ready SHA-1 digest, so only its 20-byte
                        // length is checked.
                        if (m_pwd.Length != 20)
                        {
                            ErrMsg = "WSConnect.LoginAsync: Wrong SHA1 prehash.";
                            return false;
                        }
                        b = m_pwd;
                        s1 = Digest.SHA1(m_usr, chal, b);
                        break;
                }
                // There is no default case. A HashAlgorithm outside the listed values leaves s1
                // empty, and Connect still returns true with an empty digest.
                m_Digest = s1;
            }
            catch (ProtocolViolationException ex)
            {
                ErrMsg = ex.Message;
                return false;
            }
            catch (WebException ex)
            {
                // The error response is closed so its connection is released.
                if (ex.Response != null) ex.Response.Close();
                // Rejections and keep-alive failures get a hint chosen by HashAlgorithm. Connect
                // failures get their own message, and everything else keeps the exception text.
                if (ex.Status == WebExceptionStatus.ProtocolError || ex.Status == WebExceptionStatus.KeepAliveFailure)
                {
                    if (HashAlgorithm == eLoginAlg.BelsaVia || HashAlgorithm == eLoginAlg.BelsaViaSHA1PRE)
                    {
                        ErrMsg = "Não foi possível efetuar a autenticação. Verifique se o utilizador atual do terminal existe no BELSAVIA. Se existir, verifique se o Nome e a palavra passe do terminal são as mesmas usadas no BELSAVIA.";
                    }
                    else if (HashAlgorithm == eLoginAlg.SHA1PRE)
                    {
                        ErrMsg = "Não foi possível efetuar a autenticação.Verifique se o IP e a Porta estão corretos e se a Licença inserida confere com a Licença do BELSAVIA.";
                    }
                    else
                    {
                        ErrMsg = "Não foi possível efetuar a autenticação.Conferir o utilizador e a palavra passe do dispositivo com o que está definido no ficheiro de configuração.";
                    }
                }
                else if (ex.Status == WebExceptionStatus.ConnectFailure)
                {
                    ErrMsg = "Não foi possível efetuar a ligação.Conferir se o serviço está em execução na porta e no IP definido nas configurações.";
                }
                else
                {
                    ErrMsg = ex.Message;
                }
                return false;
            }
            catch (InvalidOperationException ex)
            {
                ErrMsg = ex.Message;
                return false;
            }
            catch (NotSupportedException ex)
            {
                ErrMsg = ex.Message;
                return false;
            }
            catch (Exception ex)
            {
                Err(ErrCod.Connec2Server, ex.Message);
                return false;
            }
            finally
            {
                // This covers the early return on a non-200 status, where the response was not
                // closed.
                if (m_Response != null)
                    m_Response.Close();
            }
            
            return true;
        }

        public bool IsConnOn()
        {
            // Runs the same login with keep-alive off. On success it also replaces m_Digest and
            // arms the digest header again.
            return Connect(false);
        }

        public void Disconnect()
        {
            // POSTs an empty body to the root path with keep-alive off and ignores the result. It
            // then clears the state, so HasErro is false and a new Connect is needed for a digest.
            InOut("", "", false);
            HeaderResp = "";
            ErrMsg = "";
            m_Digest = "";
        }

        public int SendAndReceive(string cmd, bool KAlive, int outclen, SendXmlHnd Sendf, RecvXmlHnd Recvf)
        {
            return InOut(cmd, KAlive, outclen, Sendf, Recvf);
        }

        /// <summary>
        /// Returns 0 on success and -1 on failure. When a callback returns non-zero, ErrMsg holds
        /// whatever the callback left, which may be "".
        /// </summary>
        public int InOut(string cmd, bool KAlive, int outclen, SendXmlHnd Sendf, RecvXmlHnd Recvf)
        {
            Stream strm2Srv = null;

            try
            {
                ErrMsg = "";

                // Debug mode never sends data. Connect uses the logdebug path in this mode.
                if (IsDebug)
                {
                    Err(ErrCod.Debug);
                    return -1;
                }

                string s = string.Format("http://{0}{1}/{2}", Host, Port != 80 ? (":" + Port) : "", cmd);
                m_Request = (HttpWebRequest)HttpWebRequest.Create(s);
                m_Request.KeepAlive = KAlive;
                m_Request.Timeout = TimeOut >= 10000 ? TimeOut : 10000 * 3; // Em ms, valor mínimo 10s
                m_Request.Method = "POST";
                m_Request.ProtocolVersion = HttpVersion.Version11;
                m_Request.ContentType = "text/xml";
                m_Request.ContentLength = outclen;
                // With Expect100Continue off, the body is sent at once instead of waiting for a
                // 100 Continue reply.
                if (m_Request.ServicePoint != null)
                {
                    m_Request.ServicePoint.Expect100Continue = false;
                }
                // The digest header goes out until one exchange completes. The flag is cleared
                // only after Recvf succeeds.
                if (m_SendingFirstXML) // Digest assim fica em cache
                {
                    if (HashAlgorithm == eLoginAlg.BelsaVia || HashAlgorithm == eLoginAlg.BelsaViaSHA1PRE)
                    {
                        // The BelsaVia modes send the same value under the header name "diGEST",
                        // and the other modes use DIGEST ("digest").
                        m_Request.Headers.Add("diGEST", m_Digest);
                    }
                    else
                    {
                        m_Request.Headers.Add(DIGEST, m_Digest);                    
                    }
                }

                // ContentLength is already set to outclen, so Sendf must write exactly that many
                // bytes.
                strm2Srv = m_Request.GetRequestStream();

                if (Sendf(strm2Srv) != 0)
                {
                    return -1;
                }
                // Closing the request stream completes the body before GetResponse is called.
                strm2Srv.Flush();
                strm2Srv.Close();

                // Obter a resposta
                m_Response = (HttpWebResponse)m_Request.GetResponse();
                HeaderResp = m_Response.Headers.ToString();

                if (((int)m_Response.StatusCode) == 503)
                {
                    ErrMsg = string.Format("O serviço \"{0}\" indisponível. Verifique se o serviço BELSAVIA tem o ArtXMLPreautovenda.dll carregado ou se o ArtMobileSrv.exe está a em execução.", cmd);
                    return -1;
                }

                strm2Srv = m_Response.GetResponseStream();
                // A missing Content-Length header makes ElementAt throw, which is caught by the
                // general handler. A value of zero or less is reported as NoContentLen.
                int reslt = System.Convert.ToInt32(m_Response.Headers.GetValues(CONTENT_LEN).ElementAt(0));
                if (reslt <= 0)
                {
                    Err(ErrCod.NoContentLen);
                    return -1;
                }
                byte[] b2 = new byte[reslt];
                int pos = 0, n = 0;
                // Reads at most 4096 bytes per call until reslt bytes are in or the stream ends.
                // With reslt 10000 and full reads, the calls return 4096, 4096 and 1808.
                while (pos < reslt && (n = strm2Srv.Read(b2, pos, Math.Min(4096, reslt - pos))) > 0)
                {
                    pos += n;
                }
                
                // Recvf reads from an in-memory copy of the body. The network stream is closed in
                // the finally block.
                using(MemoryStream mstrm = new MemoryStream(b2))
                if (Recvf(mstrm, reslt) != 0)
                {
                    return -1;
                }

                // Cleared only here, so after a failed first exchange the next InOut sends the
                // digest again.
                m_SendingFirstXML = false;
                return 0;
            }
            catch (ProtocolViolationException ex)
            {
                ErrMsg = ex.Message;
                return -1;
            }
            catch (WebException ex) 
            {
                if (ex.Response != null) ex.Response.Close();
                if (ex.Status == WebExceptionStatus.ProtocolError || ex.Status == WebExceptionStatus.KeepAliveFailure)
                {
                    if (HashAlgorithm == eLoginAlg.BelsaVia || HashAlgorithm == eLoginAlg.BelsaViaSHA1PRE)
                    {
                        ErrMsg = "Não foi possível efetuar a autenticação. Verifique se o utilizador atual do terminal existe no BELSAVIA. Se existir, verifique se o Nome e a palavra passe do terminal são as mesmas usadas no BELSAVIA.";
                        ErrMsg += ErrMsg =String.Format("Verifique se o serviço BELSAVIA \"{0}\" tem o ArtXMLPreautovenda.dll carregado ou se o ArtMobileSrv.exe está a em execução.", cmd);
                    }
                    else if (HashAlgorithm == eLoginAlg.SHA1PRE)
                    {
                        ErrMsg = "Não foi possível efetuar a autenticação.Verifique se o IP e a Porta estão corretos e se a Licença inserida confere com a Licença do BELSAVIA.";
                        ErrMsg += ErrMsg =String.Format("Verifique se o serviço BELSAVIA \"{0}\" tem o ArtXMLPreautovenda.dll carregado ou se o ArtMobileSrv.exe está a em execução.", cmd);
                    }
                    else
                    {
                        ErrMsg = "Não foi possível efetuar a autenticação.Conferir o utilizador e a palavra passe do dispositivo com o que está definido no ficheiro de configuração.";
                        ErrMsg += ErrMsg = String.Format("Verifique se o serviço BELSAVIA \"{0}\" tem o ArtXMLPreautovenda.dll carregado ou se o ArtMobileSrv.exe está a em execução.", cmd);
                    }
                }
                else if (ex.Status == WebExceptionStatus.ConnectFailure)
                {
                    ErrMsg = "Não foi possível efetuar a ligação.Conferir se o serviço está em execução na porta e no IP definido nas configurações.";
                }
                else {
                    ErrMsg = ex.Message;
                }
                return -1;
            }
            catch (InvalidOperationException ex)
            {
                ErrMsg = ex.Message;
                return -1;
            }
            catch (NotSupportedException ex)
            {
                ErrMsg = ex.Message;
                return -1;
            }
            catch (Exception ex)
            {
                Err(ErrCod.Send2Server, ex.Message);
                return -1;
            }
            finally
            {
                // strm2Srv may hold the request stream (when Sendf failed or threw) or the
                // response stream. Either one is closed here.
                if (strm2Srv != null)
                {
                    strm2Srv.Flush();
                    strm2Srv.Close();
                    strm2Srv.Dispose();
                    strm2Srv = null;
                }

                if (m_Response != null)
                {
                    m_Response.Close();
                    m_Response = null;
                }
                // With keep-alive on, m_Request keeps the last request until the next call
                // replaces it.
                if (!KAlive)
                    m_Request = null;
            }
        }

        public string SendAndReceive(string cmd, string xml, bool KAlive)
        {
            return InOut(cmd, xml, KAlive);
        }

        public string InOut(string cmd, string xml, bool KAlive)
        {
            // The default progress handler does nothing.
            return InOut(cmd, xml, KAlive, new HndProgBar(ProgBar));
        }

        public string InOut(string cmd, string xml, bool KAlive, HndProgBar pbar)
        {
            // A null handler is replaced, so RecvXml can call m_HndProgBar without a check.
            m_HndProgBar = (pbar != null) ? pbar : new HndProgBar(ProgBar);
            m_XmlResponse = "";
            m_XmlRequest = xml;
            // The content length is counted with Encoding.Default, the same encoding SendXml
            // writes with, so the declared length matches the body. An empty reply and a failure
            // both return "", so callers check HasErro to tell them apart.
            if (InOut(cmd, KAlive, Encoding.Default.GetByteCount(xml), new SendXmlHnd(SendXml), new RecvXmlHnd(RecvXml)) == 0)
            {
                return m_XmlResponse;
            }
            return "";
        }

        private int SendXml(Stream strm)
        {
            // Encoding happens outside the try, so an exception here reaches InOut's catch blocks.
            var b = Encoding.Default.GetBytes(m_XmlRequest);
            try
            {
                strm.Write(b, 0, b.Length);
                // The request text is cleared on both paths, so it is not kept after sending.
                m_XmlRequest = "";
                return 0;
            }
            catch (Exception ex)
            {
                m_XmlRequest = "";
                ErrMsg = "Erro ao ler a resposta no servidor!" + ex.Message;
                return -1;
            }
        }

        private int RecvXml(Stream strm, int sz)
        {
            var b = new StringBuilder();
            byte[] b2 = new byte[sz];
            int sz2 = 0, sz3 = 0;
            try
            {
                // Reads until the end of the stream and decodes each chunk with Encoding.Default.
                while ((sz2 = strm.Read(b2, 0, b2.Length)) > 0)
                {
                    b.Append(Encoding.Default.GetString(b2, 0, sz2));
                    // Progress runs up to 98: with sz 1000 and 500 characters decoded, it reports
                    // 49.
                    m_HndProgBar(b.Length * 98 / sz, null);
                    sz3 += sz2;
                }

                // Accepts the body only when the total bytes read equal the size the server
                // declared.
                if (sz3 != sz)
                {
                    ErrMsg = "O tamanho do xml recebido é diferente do tamanho indicado pelo servidor.";
                    return -1;
                }
                else
                {
                    m_XmlResponse = b.ToString();
                    return 0;
                }
            }
            catch (Exception ex)
            {
                ErrMsg = "Erro ao ler a resposta no servidor! " + ex.Message;
                return -1;
            }
        }

        private void ProgBar(int val, string status)
        {
            // Do Nothing
        }
        /// <summary>
        /// Credentials that Connect uses to build the digest.
        /// </summary>
        private string m_usr = "";
        private byte[] m_pwd;
        private HttpWebRequest m_Request;
        private HttpWebResponse m_Response;
        /// <summary>
        /// While true, the next InOut adds the digest header.
        /// </summary>
        private bool m_SendingFirstXML = true;

        public int BUFF_SZ = 2048;
        /// <summary>
        /// The same header name is used to read the challenge and to send the digest.
        /// </summary>
        private string DIGEST = "digest";
        private string CONTENT_LEN = "Content-Length";
        private string m_XmlRequest = "";
        private string m_XmlResponse = "";
        private string m_Digest = "";
        /// <summary>
        /// The constructor replaces this value with 20000.
        /// </summary>
        private ushort m_TimeOut = 10000;
        private HndProgBar m_HndProgBar = null;

        /// <summary>
        /// Hash helpers that turn user, password and challenge into a lowercase hex string.
        /// </summary>
        class Security
        {
            public enum DIGEST : short
            {
                MD5,
                MD5Dbl,
                SHA1,
                SHA1Dbl
            }

            /// <summary>
            /// Any value outside the enum gives "".
            /// </summary>
            public static string LoginHash(string usr, string pwd, string challenge, DIGEST type)
            {
                switch (type)
                {
                    case DIGEST.MD5:
                        return HashMD5(usr, pwd, challenge);
                    case DIGEST.MD5Dbl:
                        return HashMD5Dbl(usr, pwd, challenge);
                    case DIGEST.SHA1:
                        return HashSHA1(usr, pwd, challenge);
                    case DIGEST.SHA1Dbl:
                        return HashSHA1Dbl(usr, pwd, challenge);
                    default:
                        return "";
                }
            }

            /// <summary>
            /// Each part is hashed to 20 bytes, and the three are joined into 60 bytes and hashed
            /// again, giving 40 hex characters.
            /// </summary>
            private static string HashSHA1Dbl(string usr, string pwd, string challenge)
            {
                byte[] b1 = SHA1_BIN(usr);
                byte[] b2 = SHA1_BIN(pwd);
                byte[] b3 = SHA1_BIN(challenge);
                byte[] ful = SHA1FULLBUFFER(b1, b2, b3);
                byte[] b4 = SHA1_BIN(ful);
                return BinToHexa(b4, false);
            }

            /// <summary>
            /// One hash over the three strings joined and encoded with Encoding.Default.
            /// </summary>
            private static string HashSHA1(string usr, string pwd, string challenge)
            {
                byte[] ful = Encoding.Default.GetBytes(usr + pwd + challenge);
                byte[] b = System.Security.Cryptography.SHA1.Create().ComputeHash(ful);
                return BinToHexa(b, false);
            }


            private static byte[] SHA1_BIN(string str)
            {
                return System.Security.Cryptography.SHA1.Create().ComputeHash(Encoding.Default.GetBytes(str));
            }

            private static byte[] SHA1_BIN(byte[] buff)
            {
                return System.Security.Cryptography.SHA1.Create().ComputeHash(buff);
            }

            private static byte[] SHA1FULLBUFFER(byte[] usr, byte[] pwd, byte[] cha)
            {
                int sz = usr.Length + pwd.Length + cha.Length;
                // Three SHA-1 digests of 20 bytes each always make 60.
                System.Diagnostics.Trace.Assert(sz == 60, "HttpBase.SHA1FULLBUFFER: Critical Error.");
                var b = new byte[sz];
                // The fixed offsets 0, 20 and 40 depend on each part being 20 bytes.
                usr.CopyTo(b, 0);
                pwd.CopyTo(b, 20);
                cha.CopyTo(b, 40);
                return b;
            }

            /// <summary>
            /// The same scheme with MD5: three 16-byte digests, a 48-byte buffer, then 32 hex
            /// characters.
            /// </summary>
            private static string HashMD5Dbl(string usr, string pwd, string challenge)
            {
                byte[] b1 = MD5_BIN(usr);
                byte[] b2 = MD5_BIN(pwd);
                byte[] b3 = MD5_BIN(challenge);
                byte[] ful = MD5FULLBUFFER(b1, b2, b3);
                byte[] b4 = MD5_BIN(ful);
                return BinToHexa(b4, false);
            }

            private static string HashMD5(string usr, string pwd, string challenge)
            {
                byte[] ful = Encoding.Default.GetBytes(usr + pwd + challenge);
                byte[] b = System.Security.Cryptography.MD5.Create().ComputeHash(ful);
                return BinToHexa(b, false);
            }

            private static byte[] MD5_BIN(string str)
            {
                return System.Security.Cryptography.MD5.Create().ComputeHash(Encoding.Default.GetBytes(str));
            }

            private static byte[] MD5_BIN(byte[] buff)
            {
                return System.Security.Cryptography.MD5.Create().ComputeHash(buff);
            }

            private static byte[] MD5FULLBUFFER(byte[] usr, byte[] pwd, byte[] cha)
            {
                int sz = usr.Length + pwd.Length + cha.Length;
                System.Diagnostics.Trace.Assert(sz == 48, "HttpBase.MD5FULLBUFFER: Critical Error.");
                var b = new byte[sz];
                usr.CopyTo(b, 0);
                // The offsets 0, 16 and 32 depend on each part being 16 bytes.
                pwd.CopyTo(b, 16);
                cha.CopyTo(b, 32);
                return b;
            }

            private static string BinToHexa(byte[] buffer, bool upper)
            {
                // 16 is only the starting capacity. Each byte adds two hex digits, so 0x0A gives
                // "0a", or "0A" when upper is true.
                var b = new StringBuilder(16);
                for (int i = 0; i < buffer.Length; i++)
                {
                    var b1 = buffer[i];
                    b.Append(b1.ToString(upper ? "X2" : "x2"));
                }
                return b.ToString();
            }
        }

        /// <summary>
        /// Err turns these codes into message prefixes. None adds no prefix.
        /// </summary>
        private enum ErrCod : short
        {
            None,
            Connec2Server,
            Send2Server,
            Debug,
            NoContentLen
        }

        /// <summary>
        /// The user buffer holds 33 bytes and the password 20. The native call sets len to the
        /// number of user-name bytes, which are decoded with Encoding.Default. The 20-byte password
        /// has the length SHA1PRE requires, so it can go to the byte[] constructor.
        /// </summary>
        public static void RandomizeDblString(uint lic, out string usrName, out byte[] pwd)
        {
            byte[] usr = new byte[33];
            pwd = new byte[20];
            uint len = 0;
            RandomizeDblString(usr, pwd, lic, ref len);
            usrName = Encoding.Default.GetString(usr, 0, (int)len);
        }

        public string GetLastError()
        {
            return ErrMsg;
        }


        private string Err(ErrCod err)
        {
            return Err(err, null);
        }

        /// <summary>
        /// Replaces ErrMsg with the prefix for err and appends exc when it is not null. For
        /// example, Connec2Server with an exception message gives the connection prefix followed by
        /// that message, and None gives just exc.
        /// </summary>
        private string Err(ErrCod err, string exc)
        {
            ErrMsg = "";

            switch (err)
            {
                case ErrCod.Connec2Server:
                    ErrMsg = "Erro ao conectar ao BELSAVIA! ";
                    break;

                case ErrCod.Send2Server:
                    ErrMsg = "Erro na transferência de dados! ";
                    break;

                case ErrCod.Debug:
                    ErrMsg = "Em modo Debug não é possível enviar dados. ";
                    break;

                case ErrCod.NoContentLen:
                    ErrMsg = "O servidor não devolveu o tamanho da resposta. ";
                    break;
            }
            // Returns the new ErrMsg as well as storing it.
            return ErrMsg += (exc != null ? exc : "");
        }


    }
}
