/*
 * Logs into an HTTP server and then exchanges XML documents with it, keeping the status of the
 * last operation for IStatus callers. Connect sends a GET to "login" (or "logdebug" in debug
 * mode), reads a challenge from the "digest" response header and stores a double SHA-1 hex digest
 * of user, password and challenge. SendAndReceive then POSTs a body to host/cmd, adding that
 * digest header only on the first post after Connect, reads exactly Content-Length bytes into
 * memory and passes them to a receive callback. The StringBuilder overload supplies
 * SendXml/RecvXml as those callbacks through the m_XmlRequest/m_XmlResponse fields, and Disconnect
 * posts an empty command without keep-alive.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Net;
using System.Security.Cryptography;
using System.Linq;
using System.IO;
using RALTAREL.Status;
using RALTAREL.Common;
using System.Diagnostics;


namespace RALTAREL.Conn {
    public class HttpBase : IStatus {
        #region constants
        public enum HttpStatus {
            [EnumDescription("Erro desconhecido.", LCID = 0x0816)]EXCEPTION = -10000,
            [EnumDescription("Em modo Debug não é possível enviar dados.")]ISDEBUG = -9999,
            [EnumDescription("O servidor não enviou o tamanho do ficheiro.")]NO_CONTENT_LENGTH = -9998,
            [EnumDescription("OK")]OK = 0
        }
        private static class Security {
            public enum DIGEST : short {
                MD5 = 0,
                MD5Dbl,
                SHA1,
                SHA1Dbl
            }

            /// <summary>
            /// Picks the hash scheme by DIGEST value; an undefined value yields an empty string
            /// rather than throwing.
            /// </summary>
            public static string LoginHash(string usr, string pwd, string challenge, DIGEST type) {
                switch (type) {
                    case DIGEST.MD5: return HashMD5(usr, pwd, challenge);
                    case DIGEST.MD5Dbl: return HashMD5Dbl(usr, pwd, challenge);
                    case DIGEST.SHA1: return HashSHA1(usr, pwd, challenge);
                    case DIGEST.SHA1Dbl: return HashSHA1Dbl(usr, pwd, challenge);
                    default: return string.Empty;
                }
            }

            #region HASH_SHA1DOUBLE
            /// <summary>
            /// Hashes each input separately, concatenates the three 20-byte SHA-1 results into 60
            /// bytes at offsets 0, 20 and 40, and hashes that again, so the result is always 40
            /// lowercase hex characters.
            /// </summary>
            private static string HashSHA1Dbl(string usr, string pwd, string challenge) {
                byte[] hUsr = SHA1_BIN(usr);
                byte[] hPwd = SHA1_BIN(pwd);
                byte[] hCha = SHA1_BIN(challenge);
                byte[] hFul = SHA1FULLBUFFER(hUsr, hPwd, hCha);
                byte[] hres = SHA1_BIN(hFul);
                return BinToHexa(hres);
            }
            private static string HashSHA1(string usr, string pwd, string challenge) {
                byte[] buff = Encoding.Default.GetBytes(usr + pwd + challenge);
                byte[] hres = SHA1.Create().ComputeHash(buff);
                return BinToHexa(hres);
            }
            private static byte[] SHA1_BIN(string str) {
                return SHA1.Create().ComputeHash(Encoding.Default.GetBytes(str));
            }
            private static byte[] SHA1_BIN(byte[] buff) {
                return SHA1.Create().ComputeHash(buff);
            }
            private static byte[] SHA1FULLBUFFER(byte[] usr, byte[] pwd, byte[] cha) {
                int fullbufflen = usr.Length + pwd.Length + cha.Length;
                // Three SHA-1 digests always total 60 bytes; the fixed copy offsets below depend
                // on this.
                Trace.Assert(fullbufflen == 60, "HttpBase.SHA1FULLBUFFER: Critical Error.");
                byte[] fullBuff = new byte[fullbufflen];
                usr.CopyTo(fullBuff, 0);
                pwd.CopyTo(fullBuff, 20);
                cha.CopyTo(fullBuff, 40);
                return fullBuff;

            }
            #endregion

            #region HASH_MD5DOUBLE
            /// <summary>
            /// Same scheme as HashSHA1Dbl with 16-byte MD5 digests: 48 bytes at offsets 0, 16 and
            /// 32, hashed again to 32 hex characters.
            /// </summary>
            private static string HashMD5Dbl(string usr, string pwd, string challenge) {
                byte[] hUsr = MD5_BIN(usr);
                byte[] hPwd = MD5_BIN(pwd);
                byte[] hCha = MD5_BIN(challenge);
                byte[] hFul = MD5FULLBUFFER(hUsr, hPwd, hCha);
                byte[] hres = MD5_BIN(hFul);
                return BinToHexa(hres);
            }
            private static string HashMD5(string usr, string pwd, string challenge) {
                byte[] buff = Encoding.Default.GetBytes(usr + pwd + challenge);
                byte[] hres = MD5.Create().ComputeHash(buff);
                return BinToHexa(hres);
            }
            private static byte[] MD5_BIN(string str) {
                return MD5.Create().ComputeHash(Encoding.Default.GetBytes(str));
            }
            private static byte[] MD5_BIN(byte[] buff) {
                return MD5.Create().ComputeHash(buff);
            }
            private static byte[] MD5FULLBUFFER(byte[] usr, byte[] pwd, byte[] cha) {
                int fullbufflen = usr.Length + pwd.Length + cha.Length;
                Trace.Assert(fullbufflen == 48, "HttpBase.MD5FULLBUFFER: Critical Error.");
                byte[] fullBuff = new byte[fullbufflen];
                usr.CopyTo(fullBuff, 0);
                pwd.CopyTo(fullBuff, 16);
                cha.CopyTo(fullBuff, 32);
                return fullBuff;

            }
            #endregion

            /// <summary>
            /// Two hex digits per byte, lowercase unless upper is set, e.g. byte 0x0A gives "0a".
            /// </summary>
            private static string BinToHexa(byte[] buffer, bool upper = false) {
                StringBuilder sb = new StringBuilder(16);
                for (int i = 0; i < buffer.Length; i++) {
                    sb.Append(buffer[i].ToString(upper ? "X2" : "x2"));
                }
                return sb.ToString();
            }
        }
        /// <summary>
        /// Chunk size for reading response bodies in SendAndReceive and RecvXml.
        /// </summary>
        public const int BUFFERSIZE = 4096;
        #endregion
        #region proprerties
        /// <summary>
        /// Copied to HttpWebRequest.Timeout, which is in milliseconds, so a UInt16 limits it to
        /// 65535 ms.
        /// </summary>
        public UInt16 TimeOut { get; set; }
        public bool IsDebug { get; set; }
        public string Host {
            get;
            set;
        }
        public UInt16 Port {
            get;
            set;
        }
        /// <summary>
        /// Sent as the XmlIndent header on login; the constructor sets -1.
        /// </summary>
        public Int16 Indent {
            get;
            set;
        }
        /// <summary>
        /// Raw header block of the last login or post response; Disconnect sets it to null.
        /// </summary>
        public string HeaderResp { get; private set; }
        #endregion
        #region events
        /// <summary>
        /// Raised by SetProgBarValue with a percentage while RecvXml reads a response.
        /// </summary>
        public event ProgressBarStatus HndPBarStatus;
        #endregion

        /// <summary>
        /// Holds an HttpStatus value as int; GetLastStatus returns it.
        /// </summary>
        protected int m_status;
        private HttpWebRequest m_Request;
        private HttpWebResponse m_Response;
        private StringBuilder m_XmlRequest;
        private StringBuilder m_XmlResponse;
        /// <summary>
        /// Challenge read from the login response; null until Connect succeeds and after
        /// Disconnect.
        /// </summary>
        private string m_Desafio;
        private string m_Digest;

        #region constructos
        /// <summary>
        /// Defaults: not debug, indent -1, 10000 ms timeout, and the digest header armed for the
        /// first post.
        /// </summary>
        public HttpBase (string host, UInt16 port) {
            this.Host = host;
            this.Port = port;
            this.IsDebug = false;
            m_SendingFirstXML = true;
            this.Indent = -1;
            this.TimeOut = 10000;
            this.HeaderResp = string.Empty;
        }
        public HttpBase(string host)
            : this(host, 80) {
        }
        #endregion

        #region virtual methods
        protected string m_statusMessage = string.Empty;
        protected System.Globalization.CultureInfo m_culture = new System.Globalization.CultureInfo(2070, false);
        #endregion
        #region protected methods
        /// <summary>
        /// Logs in with keep-alive on; returns true only if the challenge was read and the digest
        /// computed, otherwise the reason is in GetLastStatusMessage.
        /// </summary>
        public bool Connect(string usr, string pwd) {
            return this.Connect(usr, pwd, true);
        }
        private bool Connect(string usr, string pwd, bool KAlive) {
            // Clears any previous challenge and digest so a failed login cannot leave stale
            // credentials for the next post.
            m_status = (int)HttpStatus.OK;
            m_Desafio = null;
            m_Digest = null;
            m_SendingFirstXML = true;
            bool bret = false;
            string path = string.Format("http://{0}{1}/{2}", this.Host, this.Port == 80 ? "" : ":" + Port, 
                IsDebug ? "logdebug" : "login");
            try {
                m_Request = HttpWebRequest.Create(path) as HttpWebRequest;
                m_Request.Timeout = this.TimeOut;
                m_Request.KeepAlive = KAlive;
                m_Request.Method = "GET";
                m_Request.ProtocolVersion = HttpVersion.Version11;
                // Only the user name is sent in clear; the password is used solely in the local
                // hash below.
                m_Request.Headers.Add("name", usr);
                m_Request.Headers.Add("XmlIndent", this.Indent.ToString());

                m_Response = m_Request.GetResponse() as HttpWebResponse;
                if (m_Response == null) {
                    m_status = (int)HttpStatus.EXCEPTION;
                    m_statusMessage = "Resposta nula.";
                }
                else if (m_Response.StatusCode != HttpStatusCode.OK) {
                    m_status = (int)HttpStatus.EXCEPTION;
                    m_statusMessage = m_Response.StatusDescription;
                }

                // First value of the "digest" header; if the header is absent GetValues returns
                // null, ElementAt throws and the catch records the failure.
                m_Desafio = m_Response.Headers.GetValues(DIGEST).ElementAt(0);
                this.HeaderResp = m_Response.Headers.ToString();
                m_Response.Close();
                m_Response = null;

                // Stored for SendAndReceive, which sends it on the first post after this login.
                m_Digest = Security.LoginHash(usr, pwd, m_Desafio, Security.DIGEST.SHA1Dbl);
                bret = true;
            }
            catch (Exception exp) {
                // A WebException may carry an error response; closing it releases the connection.
                if (exp is WebException && ((WebException)exp).Response != null) ((WebException)exp).Response.Close();
                m_status = (int)HttpStatus.EXCEPTION;
                m_statusMessage = exp.Message;
            }
            finally {
                if (m_Response != null) {
                    m_Response.Close();
                }
            }
            return bret;
        }

        /// <summary>
        /// Posts an empty body to the root path with keep-alive off, then forgets the login state;
        /// Connect is needed again before further posts.
        /// </summary>
        public void Disconnect() {
            SendAndReceive(String.Empty, new StringBuilder(), false);
            this.HeaderResp = null;
            m_Desafio = null;
            m_Digest = null;
        }

        /// <summary>
        /// Core exchange: Sendf writes exactly outclen bytes to the request stream and returns a
        /// negative value on failure; Recvf gets an in-memory stream of the body and its length.
        /// Returns 0 (OK) or an HttpStatus code; exceptions are caught and reported through the
        /// status.
        /// </summary>
        public int SendAndReceive(string cmd, bool KAlive, int outclen, SendXmlHnd Sendf, RecvXmlHnd Recvf) {
            System.IO.Stream strm = null;
            m_status = (int)HttpStatus.OK;
            try {
                // In debug mode nothing is sent and ISDEBUG is returned; the finally block still
                // runs.
                if (IsDebug) {
                    return (m_status = (int)HttpStatus.ISDEBUG);
                }
                string path = string.Format("http://{0}{1}/{2}", this.Host, this.Port == 80 ? string.Empty : ":" + this.Port, cmd);
                m_Request = HttpWebRequest.Create(path) as HttpWebRequest;
                m_Request.KeepAlive = KAlive;
                m_Request.Timeout = this.TimeOut;
                m_Request.Method = "POST";
                m_Request.ProtocolVersion = HttpVersion.Version11;
                m_Request.ContentType = "text/xml";
                m_Request.ContentLength = outclen;
                // Turning off Expect: 100-continue makes the body go out without waiting for an
                // interim reply from the server.
                if (m_Request.ServicePoint != null)
                    m_Request.ServicePoint.Expect100Continue = false; 
                // The digest header goes only on the first post after Connect.
                if (m_SendingFirstXML) {
                    m_Request.Headers.Add(DIGEST, m_Digest);
                }

                strm = m_Request.GetRequestStream();

                if (Sendf(strm) < 0) {
                    m_status = (int)HttpStatus.EXCEPTION;
                    m_statusMessage = "Erro ao eviar os dados para o servidor.";
                }
                else {
                    // The request stream must be closed before GetResponse sends the request.
                    strm.Flush();
                    strm.Close();
                    m_Response = m_Request.GetResponse() as HttpWebResponse;
                    this.HeaderResp = m_Response.Headers.ToString();

                    strm = m_Response.GetResponseStream();
                    // A missing Content-Length header makes this throw and end as EXCEPTION; a
                    // value below 1 gives NO_CONTENT_LENGTH.
                    int ctlen = Convert.ToInt32(m_Response.Headers.GetValues(CONTENT_LEN).ElementAt(0));
                    if (ctlen < 1) {
                        m_status = (int)HttpStatus.NO_CONTENT_LENGTH;
                    }
                    else {
                        byte[] byBuffer;
                        using (MemoryStream received = new MemoryStream()) {
                            byte[] chunk = new byte[BUFFERSIZE];
                            int Read = 0;
                            int c = 0;
                            // Each read asks for at most the bytes still missing, e.g. ctlen
                            // 10000: requests of 4096, 4096 and then 1808; the loop stops at ctlen
                            // bytes or at end of stream.
                            int size = ctlen > BUFFERSIZE ? BUFFERSIZE : ctlen;
                            while (c < ctlen && (Read = strm.Read(chunk, 0, size)) > 0) {
                                received.Write(chunk, 0, Read);
                                c += Read;
                                size = ctlen - c > size ? size : ctlen - c;
                            }
                            byBuffer = received.ToArray();
                        }
                        m_Response.Close();
                        m_Response = null;

                        strm.Close();
                        strm = null;
                        // An empty body or one whose first byte is zero is treated as a failed
                        // reply.
                        if (byBuffer.Length > 0 && byBuffer[0] != 0) {
                            strm = new MemoryStream(byBuffer);
                            if (Recvf(strm, ctlen) < 0) {
                                m_status = (int)HttpStatus.EXCEPTION;
                                m_statusMessage = "Erro ao gravar os dados recebidos.";
                            }
                        }
                        else {
                            m_status = (int)HttpStatus.EXCEPTION;
                            m_statusMessage = "Erro desconhecido";
                        }
                    }
                }
                // Reached whenever no exception was thrown, so later posts omit the digest header
                // until the next Connect.
                m_SendingFirstXML = false;

            }
            catch (Exception exp) {
                if (exp is WebException && ((WebException)exp).Response != null) ((WebException)exp).Response.Close();
                m_status = (int)HttpStatus.EXCEPTION;
                m_statusMessage = exp.Message;
            }
            finally {
                if (strm != null) {
                    strm.Flush();
                    strm.Close();
                    strm.Dispose();
                    strm = null;
                }
                if (m_Response != null) {
                    m_Response.Close();
                    m_Response = null;
                }
                // Without keep-alive the request object is dropped after each exchange.
                if (!KAlive) {
                    m_Request = null;
                }
            }
            return m_status;
        }
        /// <summary>
        /// Returns the parsed reply only when the status is 0 (OK); any other code, including
        /// ISDEBUG and NO_CONTENT_LENGTH, returns null.
        /// </summary>
        public StringBuilder SendAndReceive(string cmd, StringBuilder xml, bool KAlive) {
            m_XmlRequest = xml;
            // Length uses the same Encoding.Default as SendXml, so Content-Length matches the
            // bytes written.
            if (SendAndReceive(cmd, KAlive, Encoding.Default.GetByteCount(xml.ToString()), SendXml, RecvXml) == 0) {
                return m_XmlResponse;
            }
            return null;
        }
        public delegate int SendXmlHnd(Stream out2srv);
        public delegate int RecvXmlHnd(Stream infromsrv, int clen);
        #endregion
        #region private
        /// <summary>
        /// Writes m_XmlRequest and clears it on success and failure alike; exceptions propagate to
        /// SendAndReceive's catch.
        /// </summary>
        private int SendXml(Stream strm) {
            try {
                byte[] buff = Encoding.Default.GetBytes(m_XmlRequest.ToString());
                strm.Write(buff, 0, buff.Length);
                m_XmlRequest = null;
                return (int)HttpStatus.OK;
            }
            catch (Exception exp) {
                m_XmlRequest = null;
                throw exp;
            }
        }
        /// <summary>
        /// Progress is reported before a chunk is counted, so for sz 8192 the calls give 0, then
        /// 50, then 100 after the loop; sz 0 uses a divisor of 1 to avoid dividing by zero.
        /// </summary>
        private int RecvXml(Stream strm, int sz) {
            m_XmlResponse = null;
            System.Text.StringBuilder xml = new System.Text.StringBuilder();
            byte[] buff = new byte[BUFFERSIZE];
            int tfrd = 0;
            int totfrd = 0;
            double step = 100d / (sz == 0 ? 1 : sz);
            try {
                while ((tfrd = strm.Read(buff, 0, buff.Length)) > 0) {
                    xml.Append(Encoding.Default.GetString(buff, 0, tfrd));
                    SetProgBarValue((int)(totfrd * step));
                    totfrd += tfrd;
                }
                SetProgBarValue(100);
                // A length mismatch throws, and SendAndReceive records this message as the
                // EXCEPTION text.
                if (totfrd != sz) {
                    throw new Exception("O tamanho do xml recebido é diferente do tamanho indicado pelo servidor.");
                }
                m_XmlResponse = xml;
                return (int)HttpStatus.OK;
            }
            catch (Exception exp) {
                throw exp;
            }
        }
        #endregion
        /// <summary>
        /// Does nothing when no handler is attached to HndPBarStatus.
        /// </summary>
        public void SetProgBarValue(int value, params string[] infostatus) {
            if (HndPBarStatus != null) {
                HndPBarStatus(value, infostatus);
            }
        }
        //IStatus
        #region IStatus
        public virtual string GetStatusMessage(int code) {
            // EXCEPTION maps to the message stored when the error occurred; other codes use the
            // enum's description for m_culture, falling back to a fixed text for undefined codes.
            if (code == (int)HttpStatus.EXCEPTION) {
                return m_statusMessage;
            }
            string desc = ((HttpStatus)code).GetDescription(m_culture.LCID);
            if (!string.IsNullOrEmpty(desc)) {
                return desc;
            }
            return "HttpBase.GetErrorPT:Error code not defined";

        }

        public string GetLastStatusMessage() {
            return this.GetStatusMessage(GetLastStatus());
        }

        public int GetLastStatus() {
            return m_status;
        }
        #endregion
        
        /// <summary>
        /// True after construction and after Connect; cleared by the first post that completes
        /// without throwing.
        /// </summary>
        private bool m_SendingFirstXML = true;
        public int m_BufferSize = BUFFERSIZE;
        private string DIGEST = "digest";
        private string CONTENT_LEN = "Content-Length";
    }
}
