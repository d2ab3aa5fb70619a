/*
 * Logs in to an HTTP server by hashing a user name, password and server challenge, then posts XML
 * requests and reads back XML responses over the same host and port. Login does a GET to "login"
 * with the user name in a "name" header and turns the returned "digest" header into a SHA-1 hex
 * digest. Request posts XML and attaches that digest only while the first-XML flag is set. The
 * flag is cleared once a response arrives. Login must run first because it sets the host, port and
 * digest. Failures return false or -1 and leave the reason in ErrMsg.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Net;
using System.Security.Cryptography;
using System.Diagnostics;

namespace TI_PDA.Conn
{
    public class HttpBaseLite
    {
        //client private data
        private string m_host;
        private UInt16 m_port;
        /// <summary>
        /// Milliseconds, passed to HttpWebRequest.Timeout; the constructor's 30000 fits the UInt16
        /// maximum of 65535.
        /// </summary>
        private UInt16 m_timeOut;

        /// <summary>
        /// Lowercase hex SHA-1 digest set by Login and sent in the "digest" header of the first
        /// request after login; empty until a login succeeds.
        /// </summary>
        private string m_digest;

        /// <summary>
        /// Set by the constructor and Login, cleared by Request after a response arrives, so only
        /// the first post after each login carries the digest.
        /// </summary>
        private bool m_SendingFirstXML = true;

        private const string DIGEST = "digest";
        private const string CONTENT_LEN = "Content-Length";


        public HttpBaseLite()
        {
            m_SendingFirstXML = true;
            m_timeOut = 30000;
            this.ErrMsg = "";
            m_digest = "";
        }

        public string ErrMsg { get; private set; }

        /// <summary>
        /// Returns true only when the server answers OK with a "digest" header. Host and port are
        /// stored before the call, so they stay set even when login fails.
        /// </summary>
        public bool Login(string host, ushort port, string usr, string pwd)
        {
            ErrMsg = "";
            // Cleared first so a failed login leaves no digest from an earlier session.
            m_digest = "";

            m_host = host;
            m_port = port;
            m_SendingFirstXML = true;

            string urlTxt = string.Format("http://{0}:{1}/{2}"
                , m_host, m_port, "login");

            System.Net.HttpWebRequest request = null;
            System.Net.HttpWebResponse response = null;
            try
            {
                request = (System.Net.HttpWebRequest)System.Net.WebRequest.Create(urlTxt);

                request.Timeout = m_timeOut;
                request.Method = "GET";
                request.ProtocolVersion = System.Net.HttpVersion.Version11;
                // Only the user name goes over the wire; the password is used solely inside the
                // hash.
                request.Headers.Add("name", usr);

                // HttpWebRequest throws WebException for error statuses, so those failures reach
                // the catch block rather than the status check.
                response = (System.Net.HttpWebResponse)request.GetResponse();

                if (response == null)
                {
                    Err(ErrCod.Login, "O servidor não devolveu resposta.");
                    return false;
                }

                if (response.StatusCode != System.Net.HttpStatusCode.OK)
                {
                    Err(ErrCod.Login, response.StatusDescription);
                    return false;
                }

                //import characteristics
                string DigestHeader = response.Headers.GetValues(DIGEST).ElementAt(0);
                string headerStr = response.Headers.ToString();

                response.Close();

                m_digest = Crypt.LoginHash(usr, pwd, DigestHeader);
            }
            catch (System.Exception exc)
            {
                Err(ErrCod.Login, exc.Message);
                if (response != null)
                    response.Close();
                return false;
            }
            return true;
        }

        /// <summary>
        /// Clears the error text and digest while keeping host and port, so a new Login is needed
        /// for a fresh digest.
        /// </summary>
        public void Disconnect()
        {
            string urlTxt = string.Format("http://{0}:{1}", m_host, m_port);
            HttpWebRequest request = (HttpWebRequest)HttpWebRequest.Create(urlTxt);
            request.Timeout = 5000;
            request.Method = "GET";
            request.ProtocolVersion = HttpVersion.Version11;
            request.KeepAlive = false;

            this.ErrMsg = "";
            m_digest = "";
        }

        /// <summary>
        /// Returns 0 with xmlresponse filled, or -1 with ErrMsg set. With isLast true, keep-alive
        /// is off so the connection closes after this exchange.
        /// </summary>
        public int Request(string url, string xmlrequest, ref string xmlresponse, bool isLast)
        {
            System.Net.HttpWebRequest request = null;
            System.Net.HttpWebResponse response = null;

            try
            {
                ErrMsg = "";

                string urlTxt = string.Format("http://{0}:{1}/{2}"
                    , m_host, m_port, url);

                request = (System.Net.HttpWebRequest)System.Net.WebRequest.Create(urlTxt);

                request.KeepAlive = !isLast;
                request.Timeout = m_timeOut;
                request.Method = "POST";
                request.ProtocolVersion = System.Net.HttpVersion.Version11;
                request.ContentType = "text/xml";
                // Must match the byte count written below; both use Encoding.Default on the same
                // string.
                request.ContentLength = Encoding.Default.GetBytes(xmlrequest).Length;
                if (request.ServicePoint != null)
                    request.ServicePoint.Expect100Continue = false;

                byte[] xmlreq = Encoding.Default.GetBytes(xmlrequest);

                if (m_SendingFirstXML)
                {
                    request.Headers.Add(DIGEST, m_digest);
                }

                System.IO.Stream strm = request.GetRequestStream();
                strm.Write(xmlreq, 0, xmlreq.Length);
                strm.Flush();
                strm.Close();

                response = (System.Net.HttpWebResponse)request.GetResponse();
                String headerStr = response.Headers.ToString();

                strm = response.GetResponseStream();
                // Cleared before the length checks, so a response rejected below still ends the
                // first-XML phase.
                m_SendingFirstXML = false;

                // A missing Content-Length header throws here and the catch returns -1.
                int contLen = Convert.ToInt32(response.Headers.GetValues(CONTENT_LEN).ElementAt(0));

                //Reads strm and puts it in xmlresp
                //close strm and response at the end 
                Action CloseConn = () =>
                {
                    if (strm != null)
                    {
                        strm.Flush();
                        strm.Close();
                        strm.Dispose();
                        strm = null;
                    }

                    if (response != null)
                    {
                        request = null;
                        response.Close();
                        response = null;
                    }
                };

                if (contLen <= 0)
                {
                    CloseConn();
                    Err(ErrCod.Request, "O servidor não enviou o xml.");
                    return -1;
                }

                StringBuilder sbResponse = new StringBuilder();

                // Buffer is capped at 8192 bytes. For example, a 300-byte body uses a 300-byte
                // buffer and one read, while 20000 bytes take at least three reads.
                byte[] buffBin = new byte[Math.Min(contLen, 8192)];
                int readBytes = 0;
                int readLenTotal = 0;

                // Reads until the stream reports end, not until contLen bytes have arrived, so the
                // total is checked afterwards.
                while ((readBytes = strm.Read(buffBin, 0, buffBin.Length)) > 0)
                {
                    sbResponse.Append(Encoding.Default.GetString(buffBin, 0, readBytes));
                    readLenTotal += readBytes;
                }

                // Assigned before the length check, so the caller receives the text even when -1
                // is returned.
                xmlresponse = sbResponse.ToString();

                CloseConn();

                if (readLenTotal != contLen)
                {
                    Err(ErrCod.Request, "O tamanho do xml recebido não corresponde ao indicado pelo servidor.");
                    return -1;
                }
            }
            catch (Exception exc)
            {
                Err(ErrCod.Request, exc.Message);
                if (response != null)
                {
                    response.Close();
                    request = null;
                }
                return -1;
            }
            return 0;
        }

        private string Err(ErrCod err) { return this.Err(err, null); }

        /// <summary>
        /// Builds ErrMsg from a prefix chosen by the code plus the detail text. None has no prefix
        /// and yields just the detail, and a null detail adds nothing.
        /// </summary>
        private string Err(ErrCod err, string exc)
        {
            this.ErrMsg = "";

            switch (err)
            {
                case ErrCod.Login:
                    ErrMsg = "Erro ao estabelecer a ligação com o BelsaVia! ";
                    break;
                case ErrCod.Request:
                    ErrMsg = "Erro na trasnferência de dados! ";
                    break;
            }
            return ErrMsg = ErrMsg + (exc != null ? exc : "");
        }

        private enum ErrCod : short
        {
            None = 0,
            Login = 1,
            Request = 2,
        }

        private class Crypt
        {
            /// <summary>
            /// Hashes the user, password and challenge separately, joins the three 20-byte results
            /// into 60 bytes, and hashes again. The result is 40 lowercase hex characters.
            /// </summary>
            public static string LoginHash(string usr, string pwd, string challenge)
            {
                byte[] bu = SHA1_BIN(usr);
                byte[] bp = SHA1_BIN(pwd);
                byte[] bch = SHA1_BIN(challenge);

                byte[] b = SHA1FULLBUFFER(bu, bp, bch);
                byte[] di = SHA1_BIN(b);

                return BinToHexa(di, false);
            }

            private static byte[] SHA1FULLBUFFER(byte[] usr, byte[] pwd, byte[] cha)
            {
                int len = usr.Length + pwd.Length +  cha.Length;
                // SHA-1 output is always 20 bytes, so this holds for any input strings.
                Trace.Assert(len == 20 + 20 + 20, "HttpBase.SHA1FULLBUFFER: Critical Error.");

                byte[] b = new byte[len];
                usr.CopyTo(b, 0);
                // Fixed offsets 0, 20 and 40 follow from the 20-byte SHA-1 size.
                pwd.CopyTo(b, 20);
                cha.CopyTo(b, 40);
                return b;
            }

            private static byte[] SHA1_BIN(byte[] buff)
            {
                return System.Security.Cryptography.SHA1.Create().ComputeHash(buff);
            }

            private static byte[] SHA1_BIN(string str)
            {
                return System.Security.Cryptography.SHA1.Create().ComputeHash(Encoding.Default.GetBytes(str));
            }

            private static string BinToHexa(byte[] buffer, bool upper)
            {
                // The initial capacity of 16 is only a starting size; a 20-byte hash grows the
                // builder to 40 characters.
                StringBuilder sb = new StringBuilder(16);

                for (int i = 0; i < buffer.Length; i++)
                {
                    sb.Append(buffer[i].ToString(upper ? "X2" : "x2"));
                }

                return sb.ToString();
            }

        }


    }
}
