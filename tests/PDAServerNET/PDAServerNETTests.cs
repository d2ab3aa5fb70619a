/*
 * Drives the local server end to end. A TcpServer with a ServiceProvider listens on a free
 * loopback port, and each test sends raw HTTP-style requests through TcpClient and checks the text
 * reply. Each test gets a new database folder, whose path goes into the static PDARegistry.DBPath
 * that the server reads; the class therefore joins an xUnit collection so tests sharing that
 * registry do not run at the same time. Send jobs post XML for the server to store and Get jobs
 * read it back, so each pair checks a full round trip. Dispose stops the server and deletes the
 * folder.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using RALTAREL.DB;
using RALTAREL.Table;
using RALTAREL.Util;
using TCPLib;
using Xunit;

/// <summary>
/// The local server's jobs through TcpServer and ServiceProvider on a loopback port, against a
/// database in a fresh folder that the registry names (PDARegistry.DBPath).
/// </summary>
[Collection("PDARegistry")]
public class PDAServerNETTests : IDisposable
{
    /// <summary>
    /// Requests and replies use windows-1252, matching the XML declaration, so Content-Length and
    /// accented text agree with what the server decodes.
    /// </summary>
    static readonly Encoding Cp1252 = Encoding.GetEncoding(1252);
    readonly string m_dir;
    readonly TcpServer m_server;
    readonly int m_port;

    public PDAServerNETTests()
    {
        m_dir = NewDatabase();
        m_port = FreePort();
        m_server = new TcpServer(new ServiceProvider(), m_port);
        m_server.IP = "127.0.0.1";
        Assert.True(m_server.Start());
    }

    public void Dispose()
    {
        m_server.Stop();
        try { Directory.Delete(m_dir, true); } catch (IOException) { }
    }

    /// <summary>An empty PreAutovenda database with the Config table and RALTAREL's tables.</summary>
    internal static string NewDatabase()
    {
        string dir = Path.Combine(Path.GetTempPath(), "autopv_" + Guid.NewGuid().ToString("N"));
        // Setting DBPath changes the global registry, so both DBPathFull below and the server
        // point at this folder.
        PDARegistry.DBPath = dir;
        using (SqlCeDatabase db = new SqlCeDatabase(PDARegistry.DBPathFull))
        {
            Assert.True(db.CreateDB());
            db.OpenConnection();
            using (Config config = new Config(db)) Assert.True(config.Create());
            // Config is created on its own and TableFactory then creates the other tables, so
            // tests can insert rows without calling Create.
            Assert.True(new TableFactory(db).Create());
        }
        return dir;
    }

    internal static int FreePort()
    {
        // Port 0 lets the operating system choose a free port; the listener stops at once so the
        // server can bind that number.
        TcpListener l = new TcpListener(IPAddress.Loopback, 0);
        l.Start();
        int port = ((IPEndPoint)l.LocalEndpoint).Port;
        l.Stop();
        return port;
    }

    /// <summary>
    /// Writes the request line and headers, then the body as a later segment (the server reads
    /// the headers with one Receive and the body after) or in the same write, and reads until the server closes.
    /// </summary>
    internal static string Request(int port, string verb, string path, string body, bool oneWrite = false)
    {
        using (TcpClient client = new TcpClient("127.0.0.1", port))
        {
            NetworkStream s = client.GetStream();
            s.ReadTimeout = 20000;
            // Content-Length is the body's windows-1252 byte count, or 0 with no body. When the
            // body goes separately, the null argument formats as empty text, so this write carries
            // only the headers.
            byte[] b = Cp1252.GetBytes(string.Format("{0} {1} HTTP/1.1\r\nContent-Length: {2}\r\n\r\n{3}",
                verb, path, body == null ? 0 : Cp1252.GetByteCount(body), oneWrite ? body : null));
            s.Write(b, 0, b.Length);
            if (body != null && !oneWrite)
            {
                // The pause pushes the body into a later TCP segment, which tests that the server
                // reads the body after its header Receive.
                Thread.Sleep(300);
                b = Cp1252.GetBytes(body);
                s.Write(b, 0, b.Length);
            }
            MemoryStream reply = new MemoryStream();
            byte[] buf = new byte[8192];
            int n;
            // Reading continues until the server closes and Read returns 0. A read timeout or
            // reset raises IOException, which ends the loop with whatever has arrived, so an empty
            // string means there was no reply.
            try
            {
                while ((n = s.Read(buf, 0, buf.Length)) > 0)
                    reply.Write(buf, 0, n);
            }
            catch (IOException) { }
            return Cp1252.GetString(reply.ToArray());
        }
    }

    [Fact]
    public void SendCPagThenGetCPagReturnsTheRowsSent()
    {
        string sent = "<?xml version=\"1.0\" encoding=\"windows-1252\"?><root NrRecs=\"2\"><TAB>" +
            "<rec cod=\"1\" DPag=\"0\">Pronto pagamento</rec><rec cod=\"30\" DPag=\"30\">30 dias</rec></TAB></root>";
        string reply = Request(m_port, "POST", "PDAListner/SendCPag", sent);
        // A Send job's reply carries an XmlStatus line, and OK means the rows were stored.
        Assert.Contains("XmlStatus: OK", reply);

        reply = Request(m_port, "GET", "PDAListner/GetCPag", null);
        Assert.StartsWith("HTTP/1.1 200 OK", reply);
        Assert.Contains("XmlStatus: OK", reply);
        Assert.Contains("NrRecs=\"2\"", reply);
        Assert.Contains("<rec cod=\"1\" DPag=\"0\">Pronto pagamento</rec>", reply);
        Assert.Contains("<rec cod=\"30\" DPag=\"30\">30 dias</rec>", reply);
    }

    [Fact]
    public void SendAllCfgTablesThenGetAllCfgTablesReturnsEveryTableSent()
    {
        using (SqlCeDatabase db = new SqlCeDatabase(PDARegistry.DBPathFull))
        {
            db.OpenConnection();
            // Terceiro 7 and Art 9 are inserted first, so the negotiation row in the posted XML
            // refers to rows that exist.
            using (Terceiro terc = new Terceiro(db)) { terc.Record = terc.CreateRecord(); terc.RecordLocal.AI_Terc = 7; Assert.True(terc.Insert()); }
            using (Art art = new Art(db)) { art.Record = art.CreateRecord(); art.RecordLocal.AI_Art = 9; art.RecordLocal.CodArt = "A9"; Assert.True(art.Insert()); }
        }
        // NrTabelas announces four tables, each a TAB element with its TableName and record count.
        string sent = "<?xml version=\"1.0\" encoding=\"windows-1252\"?><root NrTabelas=\"4\">" +
            "<TAB NrRecs=\"1\" TableName=\"M.Pagamento\"><rec cod=\"2\" TpCodCC=\"1025\">Multibanco</rec></TAB>" +
            "<TAB NrRecs=\"1\" TableName=\"M.Desconto\"><rec TpCli=\"1\" TpArt=\"2\" Prct=\"5.5\" Val=\"0\"/></TAB>" +
            "<TAB NrRecs=\"1\" TableName=\"Negociações C/A\"><rec ID_Terc=\"7\" ID_Art=\"9\" PVenda=\"1.25\" DtPVenda=\"0\" Dscnt=\"10\"" +
            " DtBegDscnt=\"0\" DtEndDscnt=\"0\" DtEndNegcc=\"0\"/></TAB>" +
            "<TAB NrRecs=\"1\" TableName=\"Documentos de Contabilidade\"><rec TpDocPoc=\"1025\" Design=\"Recibo\" Flags=\"1\"/></TAB></root>";
        Assert.Contains("XmlStatus: OK", Request(m_port, "POST", "PDAListner/SendAllCfgTables", sent));

        string reply = Request(m_port, "GET", "PDAListner/GetAllCfgTables", null);
        Assert.Contains("<root NrTabelas=\"4\">", reply);
        // Replies put a space before the self-closing slash and list ID_Art before ID_Terc, so the
        // expected strings differ from the ones sent.
        Assert.Contains("TableName=\"M.Desconto\"><rec TpCli=\"1\" TpArt=\"2\" Prct=\"5.5\" Val=\"0\" /></TAB>", reply);
        Assert.Contains("<rec ID_Art=\"9\" ID_Terc=\"7\" PVenda=\"1.25\" DtPVenda=\"0\" Dscnt=\"10\"", reply);
        Assert.Contains("<TAB NrRecs=\"1\" TableName=\"M.Pagamento\"><rec cod=\"2\" TpCodCC=\"1025\">Multibanco</rec></TAB>", reply);
        Assert.Contains("TableName=\"Documentos de Contabilidade\"><rec TpDocPoc=\"1025\" Design=\"Recibo\" Flags=\"1\"", reply);
    }

    [Fact]
    public void SendMDescontoTakesADiscountWithoutArticleTypeAndTheNextOne()
    {
        // The first discount has an empty TpArt, which the reply below shows stored as 0; the
        // second record is still imported.
        string sent = "<?xml version=\"1.0\" encoding=\"windows-1252\"?><root NrRecs=\"2\">" +
            "<rec TpCli=\"1\" TpArt=\"\" Prct=\"5\" Val=\"0\"/><rec TpCli=\"1\" TpArt=\"2\" Prct=\"7.5\" Val=\"0\"/></root>";
        Assert.Contains("XmlStatus: OK", Request(m_port, "POST", "PDAListner/SendMDesconto", sent));

        string reply = Request(m_port, "GET", "PDAListner/GetMDesconto", null);
        Assert.Contains("<rec TpCli=\"1\" TpArt=\"0\" Prct=\"5\" Val=\"0\" />", reply);
        Assert.Contains("<rec TpCli=\"1\" TpArt=\"2\" Prct=\"7.5\" Val=\"0\" />", reply);
    }

    [Fact]
    public void SendOnlineQryStoresTheQueries()
    {
        // The first Qry holds CDATA written as escaped text and the second a real CDATA section,
        // and both are expected back as bare SQL. The three semicolon-separated Lables give NrArgs
        // 3; the second query has no Lables and only its text is checked.
        string sent = "<?xml version=\"1.0\" encoding=\"windows-1252\"?><root NrRecs=\"2\"><rec QryID=\"10101\"><Name>4096_05_Aux</Name>" +
            "<Lables>Entidade:;Data inicio:;Data fim:</Lables><Qry>&lt;![CDATA[SELECT Count(*) FROM DF_Dado]]&gt;</Qry></rec>" +
            "<rec QryID=\"10102\"><Name>4096_06_Aux</Name><Qry><![CDATA[SELECT Numero FROM DF_Dado WHERE Serie='A']]></Qry></rec></root>";
        Assert.Contains("XmlStatus: OK", Request(m_port, "POST", "PDAListner/SendOnlineQry", sent));

        using (SqlCeDatabase db = new SqlCeDatabase(PDARegistry.DBPathFull))
        {
            db.OpenConnection();
            using (RemoteQry qry = new RemoteQry(db))
            {
                RemoteQryRec rec = qry.GetRecByID(10101);
                Assert.Equal("4096_05_Aux", rec.Nome);
                Assert.Equal(3, rec.NrArgs);
                Assert.Equal("SELECT Count(*) FROM DF_Dado", rec.Qry);
                Assert.Equal("SELECT Numero FROM DF_Dado WHERE Serie='A'", qry.GetRecByID(10102).Qry);
            }
        }
    }

    [Fact]
    public void PostWithHeadersAndBodyInOneWriteIsAnswered()
    {
        string sent = "<?xml version=\"1.0\" encoding=\"windows-1252\"?><root NrRecs=\"1\"><TAB><rec cod=\"2\" TpCodCC=\"1025\">Multibanco</rec></TAB></root>";
        // oneWrite sends the headers and body in a single write, so the server must take the body
        // from the same Receive.
        Assert.Contains("XmlStatus: OK", Request(m_port, "POST", "PDAListner/SendMPag", sent, true));
    }

    [Fact]
    public void SetConfigThenGetConfigReturnsTheValuesSet()
    {
        // Config is posted as nested Connection and Device elements, and GetConfig is expected to
        // return these attribute values.
        string cfg = "<root><Config><Connection Porto=\"8085\" PortoLocal=\"9100\" IP=\"127.0.0.1\" Utilizador=\"vend1\" Senha=\"s1\"/>" +
            "<Device NomeTerminal=\"PDA07\"/></Config></root>";
        string reply = Request(m_port, "POST", "PDAListner/SetConfig", cfg);
        Assert.Contains("XmlStatus: OK", reply);

        reply = Request(m_port, "GET", "PDAListner/GetConfig", null);
        Assert.Contains("XmlStatus: OK", reply);
        Assert.Contains("Porto=\"8085\"", reply);
        Assert.Contains("PortoLocal=\"9100\"", reply);
        Assert.Contains("Utilizador=\"vend1\"", reply);
        Assert.Contains("NomeTerminal=\"PDA07\"", reply);
    }

    [Fact]
    public void GetDabaseFileReturnsTheDatabaseBytesInBlocks()
    {
        byte[] file = File.ReadAllBytes(PDARegistry.DBPathFull);
        string reply = Request(m_port, "GET", "PDAListner/GetDabaseFile", null);

        // The reply is a status root naming the block count, followed by the blocks, each closed
        // by a blank line. Splitting on blank lines and dropping empty entries gives the header
        // first, then one part per block.
        string[] parts = reply.Split(new[] { "\r\n\r\n" }, StringSplitOptions.RemoveEmptyEntries);
        // Each block holds up to 64000 base64 characters. For example, a 100000-byte file has
        // 133336 base64 characters, which makes 3 blocks and 4 parts.
        int blocks = (int)Math.Ceiling(Convert.ToBase64String(file).Length / 64000.0);
        Assert.Equal(string.Format("<root STATUS='200' Blocks='{0}' />", blocks), parts[0]);
        Assert.Equal(blocks + 1, parts.Length);
        // Joining the blocks in order and decoding them must give back the file's exact bytes.
        Assert.Equal(file, Convert.FromBase64String(string.Join("", parts, 1, blocks)));
    }

    [Fact]
    public void SetDabaseFileWhoseLastBlockIsCutKeepsTheDatabase()
    {
        // The original bytes are read first so the end of the test can check a byte-for-byte
        // restore. The final wait treats IOException as not yet done, since the file may still be
        // locked, and allows up to 5 seconds.
        byte[] file = File.ReadAllBytes(PDARegistry.DBPathFull);
        using (TcpClient client = new TcpClient("127.0.0.1", m_port))
        {
            NetworkStream s = client.GetStream();
            s.ReadTimeout = 20000;
            // The body "Blocks=1" plus its blank line is 12 bytes and announces one block; the
            // server answers with a 200 status root before the block is sent.
            byte[] b = Cp1252.GetBytes("POST PDAListner/SetDabaseFile HTTP/1.1\r\nContent-Length: 12\r\n\r\nBlocks=1\r\n\r\n");
            s.Write(b, 0, b.Length);
            byte[] buf = new byte[8192];
            Assert.Equal("<root STATUS='200' />\r\n\r\n", Cp1252.GetString(buf, 0, s.Read(buf, 0, buf.Length)));
            // the last block ends two characters short of base64
            b = Cp1252.GetBytes("QUJDRA<EOF>");
            // The end marker follows the block in the same write.
            s.Write(b, 0, b.Length);
            int n;
            // The server closes without answering, so Read either returns 0 or throws, and both
            // count as an empty reply.
            try { n = s.Read(buf, 0, buf.Length); } catch (IOException) { n = 0; }
            Assert.Equal("", Cp1252.GetString(buf, 0, n));
        }
        // the server puts the kept copy back after it closes the connection
        Assert.True(SpinWait.SpinUntil(() => { try { return File.ReadAllBytes(PDARegistry.DBPathFull).SequenceEqual(file); } catch (IOException) { return false; } }, 5000));
    }

    [Fact]
    public void UnknownPathDropsTheConnectionWithNoReply()
    {
        // Only the exact path without a leading slash is recognised; an unknown job or a path
        // starting with a slash closes the connection with no bytes.
        Assert.Equal("", Request(m_port, "GET", "PDAListner/GetNothing", null));
        Assert.Equal("", Request(m_port, "GET", "/PDAListner/GetStatus", null));
        Assert.StartsWith("HTTP/1.1 200 OK", Request(m_port, "GET", "PDAListner/GetStatus", null));
    }

    /// <summary>A provider that reads, through ConnState.Read, what the client sent once it is queued.</summary>
    class ReadProvider : TcpServiceProvider
    {
        /// <summary>
        /// Text holds the bytes that were read, and Done tells the test thread that
        /// OnAcceptConnection has finished.
        /// </summary>
        internal string Text;
        internal readonly ManualResetEvent Done = new ManualResetEvent(false);
        /// <summary>
        /// Clone returns the same object, so whichever copy the server uses writes to the Text and
        /// Done that the test reads.
        /// </summary>
        public override object Clone() { return this; }
        public override void OnAcceptConnection(ConnState state)
        {
            while (state.AvailableData == 0) Thread.Sleep(10);
            // The polling loop above waits until AvailableData shows queued bytes; Read then
            // returns up to 16 of them, here the client's three.
            byte[] b = new byte[16];
            Text = Cp1252.GetString(b, 0, state.Read(b, 0, b.Length));
            Done.Set();
            state.EndConnection();
        }
        public override void OnReceiveData(ConnState state) { }
        public override void OnDropConnection(ConnState state) { }
    }

    [Fact]
    public void ConnStateReadGivesTheBytesAlreadyQueued()
    {
        ReadProvider provider = new ReadProvider();
        int port = FreePort();
        TcpServer server = new TcpServer(provider, port);
        server.IP = "127.0.0.1";
        Assert.True(server.Start());
        // The try/finally stops this second server even when an assertion throws.
        try
        {
            // The client writes three bytes and closes; the wait gives the provider up to 20
            // seconds to read them.
            using (TcpClient client = new TcpClient("127.0.0.1", port))
                client.GetStream().Write(Cp1252.GetBytes("abc"), 0, 3);
            Assert.True(provider.Done.WaitOne(20000));
            Assert.Equal("abc", provider.Text);
        }
        finally { server.Stop(); }
    }
}
