/*
 * Starts the back-office server program on a background thread, with a loopback address, a free
 * port and a temporary data folder. The test then writes a configuration pointing at that server
 * into a new database and builds FormMain with auto-start set, so the constructor itself logs in
 * and starts listening. Checks go through the local HTTP listener and the Devices.xml file the
 * server writes into its data folder.
 */
using System;
using System.IO;
using System.Reflection;
using System.Text;
using System.Threading;
using RALTAREL.DB;
using RALTAREL.Util;
using Xunit;

/// <summary>
/// Auto-start at launch (FormMain): the Config rows read from the PreAutovenda database, login to
/// the back-office stand-in, the device-info message, listening on the local port; then Desligar.
/// </summary>
[Collection("PDARegistry")]
public class PDAServerNETLoginTests
{
    [Fact]
    public void AutoStartLogsInRegistersTheDeviceAndListens()
    {
        // boPort is where the server listens and goes into Porto; localPort goes into PortoLocal
        // and is the port the form later answers on and the server records.
        int boPort = PDAServerNETTests.FreePort();
        int localPort = PDAServerNETTests.FreePort();
        string boData = Path.Combine(Path.GetTempPath(), "bo_" + Guid.NewGuid().ToString("N"));
        new Thread(() => BackOffice.Program.Main(new[] { "127.0.0.1", boPort.ToString(), boData })) { IsBackground = true }.Start();

        string dbDir = PDAServerNETTests.NewDatabase();
        using (SqlCeDatabase db = new SqlCeDatabase(PDARegistry.DBPathFull))
        {
            db.OpenConnection();
            Assert.True(new PDARegistry().SetConfiguration(new StringBuilder(string.Format(
                "<root><Config><Connection Porto=\"{0}\" PortoLocal=\"{1}\" IP=\"127.0.0.1\" Utilizador=\"vend1\" Senha=\"s1\"/>" +
                "<Device NomeTerminal=\"PDA07\"/></Config></root>", boPort, localPort)), db));
        }
        // The pause gives the server thread time to bind its port before the form's auto-start
        // connects to it.
        Thread.Sleep(500);
        PDARegistry.SrvAutoStart = true;
        PDARegistry.SrvRefreshErr = 0;
        try
        {
            using (PDAServerNET.FormMain form = new PDAServerNET.FormMain())
            {
                Assert.StartsWith("HTTP/1.1 200 OK", PDAServerNETTests.Request(localPort, "GET", "PDAListner/GetStatus", null));
                // The terminal name PDA07 from the configuration must appear as the device ID, and
                // the local port as its Port.
                string devices = File.ReadAllText(Path.Combine(boData, "Devices.xml"));
                Assert.Contains("ID=\"PDA07\"", devices);
                Assert.Contains("Port=\"" + localPort + "\"", devices);

                // The private handler is invoked with a null sender on the running server; the
                // test expects it to stop listening, so the next request's connect throws.
                typeof(PDAServerNET.FormMain).GetMethod("button_ligar_Click", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(form, new object[] { null, EventArgs.Empty });
                Assert.Throws<System.Net.Sockets.SocketException>(() => PDAServerNETTests.Request(localPort, "GET", "PDAListner/GetStatus", null));
            }
        }
        finally
        {
            // The flag is static and would make later FormMain instances in the collection
            // auto-start; an IOException on delete is swallowed so a file still held open does not
            // fail the test.
            PDARegistry.SrvAutoStart = false;
            foreach (string d in new[] { boData, dbDir })
                try { Directory.Delete(d, true); } catch (IOException) { }
        }
    }
}
