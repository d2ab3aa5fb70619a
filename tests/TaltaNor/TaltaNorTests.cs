using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using TaltaNor.BD;
using TaltaNor.Conn;
using TaltaNor.Forms;
using TI_PDA.BD;
using TI_PDA.Util;
using Xunit;

namespace TaltaNorTests
{
    /// <summary>The back-office stand-in on a free loopback port, with its own data folder.</summary>
    public class BackOfficeServer : IDisposable
    {
        public readonly string Data = Path.Combine(Path.GetTempPath(), "tn_bo_" + Guid.NewGuid().ToString("N"));
        public readonly int Port;
        readonly Process m_proc;

        public BackOfficeServer()
        {
            Directory.CreateDirectory(Data);
            File.WriteAllText(Path.Combine(Data, "Versao.xml"), "<root versao=\"8200000\"/>");
            TcpListener l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            Port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            string exe = typeof(BackOffice.Program).Assembly.Location;
            m_proc = Process.Start(new ProcessStartInfo("mono", string.Format("\"{0}\" 127.0.0.1 {1} \"{2}\"", exe, Port, Data)) { UseShellExecute = false, RedirectStandardOutput = true });
            m_proc.BeginOutputReadLine();
            for (int i = 0; i < 100; i++)
            {
                try { using (new TcpClient("127.0.0.1", Port)) return; }
                catch (SocketException) { System.Threading.Thread.Sleep(100); }
            }
            throw new Exception("BackOffice não arrancou");
        }

        public XmlDocument Table(string name)
        {
            XmlDocument doc = new XmlDocument();
            doc.Load(Path.Combine(Data, name + ".xml"));
            return doc;
        }

        public void Dispose()
        {
            try { m_proc.Kill(); } catch { }
        }
    }

    /// <summary>The device settings (registry HKLM\BelsaVia) pointing at a new database folder and at the server.</summary>
    public static class Device
    {
        public static string NewDbFolder(BackOfficeServer srv)
        {
            string dir = Path.Combine(Path.GetTempPath(), "tn_db_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            PDARegistry.SetRegistryValue("DB_Path", dir);
            PDARegistry.SetRegistryValue("IP_Serv", "127.0.0.1");
            PDARegistry.SetRegistryValue("Port_Serv", srv == null ? "1" : srv.Port.ToString());
            PDARegistry.SetRegistryValue("TimeOut", "10000");
            PDARegistry.SetRegistryValue("LicencaRec", "123456");
            PDARegistry.SetRegistryValue("DtSyncArt", "2000-12-01");
            PDARegistry.SetRegistryValue("ArmSyncArt", "1");
            PDARegistry.SetRegistryValue("TpCodigo", "Principal");
            PDARegistry.SetRegistryValue("CodArtBeg", "");
            PDARegistry.SetRegistryValue("CodArtEnd", "");
            return dir;
        }

        /// <summary>The database as Form_BD's Criar makes it, opened.</summary>
        public static BDGest NewDb(BackOfficeServer srv)
        {
            NewDbFolder(srv);
            BDGest db = new BDGest(PDARegistry.GetFullDBPath());
            Assert.Equal(0, db.CreateDB());
            Assert.Equal(0, db.OpenConnection());
            Assert.Equal(0, db.BuildTables());
            return db;
        }
    }

    /// <summary>
    /// Runs code that opens modal forms and message boxes on this thread: each message box is answered
    /// (Yes to questions, else OK) and its text kept; any other modal form goes to the answer callback
    /// (true when it handled and closed the form), else it is closed.
    /// </summary>
    public static class Ui
    {
        public static List<string> Run(Action action, Func<Form, bool> answer = null)
        {
            List<string> msgs = new List<string>();
            HashSet<Form> done = new HashSet<Form>();
            Timer t = new Timer { Interval = 50 };
            t.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                {
                    if (!f.Modal || !f.Visible || done.Contains(f)) continue;
                    FieldInfo txt = f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                    if (txt != null)
                    {
                        done.Add(f);
                        string m = (string)txt.GetValue(f);
                        msgs.Add(m);
                        f.DialogResult = m.TrimEnd().EndsWith("?") ? DialogResult.Yes : DialogResult.OK;
                    }
                    else if (answer == null || answer(f))
                    {
                        done.Add(f);
                        if (answer == null) f.Close();
                    }
                }
            };
            t.Start();
            try { action(); }
            finally { t.Stop(); t.Dispose(); }
            return msgs;
        }

        /// <summary>Calls a form's private event handler, as the control would.</summary>
        public static void Raise(object form, string handler, EventArgs e)
        {
            form.GetType().GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { form, e });
        }

        public static T Field<T>(object form, string name)
        {
            return (T)form.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }
    }

    [CollectionDefinition("BelsaVia registry", DisableParallelization = true)]
    public class BelsaViaRegistry { }

    [Collection("BelsaVia registry")]
    public class TaltaNorTests : IClassFixture<BackOfficeServer>
    {
        readonly BackOfficeServer m_srv;

        public TaltaNorTests(BackOfficeServer srv)
        {
            m_srv = srv;
        }

        [Fact]
        public void InvalidDocumentCodeIsRefused()
        {
            Device.NewDb(m_srv).CloseConnection();
            PDARegistry.SetRegistryValue("Lista_Doc_Rec", "Recolhas:X001,E001");
            using (Form_DocArmz frm = new Form_DocArmz())
            {
                frm.Show();
                List<string> opened = new List<string>();
                List<string> msgs = Ui.Run(() =>
                {
                    Ui.Raise(frm, "m_OSBar_Rec_ShortcutEntered", new Resco.Controls.OutlookControls.SelectedIndexChangedEventArgs(0, 0));
                    Ui.Raise(frm, "m_OSBar_Rec_ShortcutEntered", new Resco.Controls.OutlookControls.SelectedIndexChangedEventArgs(0, 1));
                }, f => { opened.Add(f.GetType().Name + ":" + Ui.Field<string>(f, "m_tpDoc")); f.Close(); return true; });
                Assert.Single(msgs);
                Assert.StartsWith("Tipo de documento inválido!", msgs[0]);
                Assert.Equal(new[] { "Form_EditaDoc:E001" }, opened);
            }
        }

        [Fact]
        public void CollectionWithKnownLotAndUnknownArticlesIsSentAndRemoved()
        {
            BDGest db = Device.NewDb(m_srv);
            Assert.Equal(0, db.InsertIntoTblArt(new FTBLArt(1, "A001", "Água", 0, 1.5, 1)));
            Assert.Equal(0, db.InsertIntoTblArt(new FTBLArt(2, "L001", "Com lotes", 1, 2, 1)));
            int irr = db.GetNewIrregularIdArt();
            Assert.True(irr < 0);
            Assert.Equal(0, db.InsertIntoTblArt(new FTBLArt(irr, "ZZ99", "Obs irregular", 0, 0, 0)));
            int aiDoc = db.CreateDocHeader(Decode.DocumEx("E001"), "nota");
            Assert.True(db.InsertIntoTblRecolhaEV(new FTBLRecEV(-1, aiDoc, 1, 3, 0, null)) > 0);
            int recLote = db.InsertIntoTblRecolhaEV(new FTBLRecEV(-1, aiDoc, 2, 5, 0, null));
            Assert.True(db.InsertIntoTblDtlhEV(new FTBLDtEV(recLote, -1, "", "LT7", 20261231, 5, 0)) > 0);
            Assert.True(db.InsertIntoTblRecolhaEV(new FTBLRecEV(-1, aiDoc, irr, 1, 0, "irregular")) > 0);

            ServerConnection sc = new ServerConnection(db) { HndPbar = (v, s) => { } };
            int rc = 1;
            List<string> msgs = Ui.Run(() => rc = sc.SendDocRecolha(aiDoc));
            Assert.Equal(0, rc);
            Assert.Contains("Documento Enviado.", msgs);

            XmlElement pick = (XmlElement)m_srv.Table("PickList").SelectSingleNode("//Picking[@Doc='E001']");
            Assert.NotNull(pick);
            Assert.Equal("nota", pick.GetAttribute("obs"));
            // known articles go by their ID, the irregular one with its code
            Assert.Equal(new[] { irr + ":ZZ99:1", "1::3", "2::5" },
                pick.SelectNodes("SKU").Cast<XmlElement>().Select(s => s.GetAttribute("ID") + ":" + s.GetAttribute("code") + ":" + s.GetAttribute("Qty")).OrderBy(s => s, StringComparer.Ordinal));
            Assert.Equal("LT7", ((XmlElement)pick.SelectSingleNode("SKU[@ID='2']/Agr")).GetAttribute("lot"));

            // sent: the document and the irregular article are gone, the known articles stay
            Assert.False(db.ExisteRecolhaEV(aiDoc));
            Assert.Equal(0, db.CountRowsTblDocHdr());
            Assert.Null(db.GetArtInfoCod("ZZ99"));
            Assert.NotNull(db.GetArtInfoCod("A001"));
            db.CloseConnection();
        }

        [Fact]
        public void ArticlesAreImportedOverTwoPages()
        {
            File.WriteAllText(Path.Combine(m_srv.Data, "PickArtigos.xml"),
                "<root PageSize=\"2\"><SKU ID=\"11\" Code=\"P011\" Dsc=\"Um\" Prc=\"1.5\" Alt=\"1\" Ctr=\"0\"><UnL><rec Code=\"CX11\" qty=\"6\"/></UnL></SKU>"
                + "<SKU ID=\"12\" Code=\"P012\" Dsc=\"Dois\" Prc=\"2\" Alt=\"1\" Ctr=\"1\"/>"
                + "<SKU ID=\"13\" Code=\"P013\" Dsc=\"Três\" Prc=\"3\" Alt=\"1\" Ctr=\"0\"/></root>");
            BDGest db = Device.NewDb(m_srv);
            ServerConnection sc = new ServerConnection(db) { HndPbar = (v, s) => { } };
            int rc = 1;
            Ui.Run(() => rc = sc.ImportTBLArtigos());
            Assert.Equal(0, rc);
            Assert.Equal(2, TaltaNor.XML.XmlDownload.TransfNOfM);
            Assert.Equal(3, db.CountRowsTblArt());
            Assert.Equal("Três", db.GetArtInfoCod("P013").Design);
            Assert.Equal(6, db.GetArtInfoUnl("CX11").QtdL);
            db.CloseConnection();
        }
    }
}
