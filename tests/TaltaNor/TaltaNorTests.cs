/*
 * Integration tests that drive a handheld collection app's screens and its data exchange against a
 * live back-office process. BackOfficeServer is the class fixture: it starts the server under mono
 * on a free loopback port with a temporary data folder, and its Table method reads back the XML
 * tables the server writes there. Device writes the registry settings that point the app at a new
 * database folder inside that data folder and at the server. Ui runs an action while a timer
 * answers every modal form and message box it opens. Licensed talks to the server once a
 * connection is made. All tests overwrite the same registry keys, so they run in one collection
 * with parallelization turned off.
 */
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
using TI_PDA.Conn;
using TI_PDA.Util;
using Xunit;

namespace TaltaNorTests
{
    /// <summary>The back-office stand-in on a free loopback port, with its own data folder.</summary>
    public class BackOfficeServer : IDisposable
    {
        /// <summary>
        /// A new GUID-named temp folder per instance, so separate fixtures never share files. The
        /// server reads and writes its tables here, Table reads them back, and Dispose deletes the
        /// folder.
        /// </summary>
        public readonly string Data = Path.Combine(Path.GetTempPath(), "tn_bo_" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Set once in the constructor, before the process starts, and passed to the server on its
        /// command line.
        /// </summary>
        public readonly int Port;
        /// <summary>
        /// Kept so that Dispose can kill the process it started.
        /// </summary>
        readonly Process m_proc;

        /// <summary>
        /// xUnit's IClassFixture builds the fixture through this constructor, so test classes get a
        /// folder holding only the version file.
        /// </summary>
        public BackOfficeServer() : this(false) { }

        /// <param name="samples">the folder starts with the stand-in's sample data (data/ beside its exe)</param>
        internal BackOfficeServer(bool samples)
        {
            // The folder must exist before files are copied or written into it.
            Directory.CreateDirectory(Data);
            // The server's executable is located through its loaded assembly, and its sample data
            // folder is expected beside it.
            string exe = typeof(BackOffice.Program).Assembly.Location;
            // With samples, every file in the data folder beside the executable is copied in.
            // Otherwise only Versao.xml is written, and ConnectionTestChecksTheServerVersion
            // rewrites that file and then restores this same content.
            if (samples)
                foreach (string f in Directory.GetFiles(Path.Combine(Path.GetDirectoryName(exe), "data")))
                    File.Copy(f, Path.Combine(Data, Path.GetFileName(f)));
            else
                File.WriteAllText(Path.Combine(Data, "Versao.xml"), "<root versao=\"8200000\"/>");
            // Binding to port 0 lets the OS pick a free port. The port is read and the listener
            // stopped, so that the server process can bind it.
            TcpListener l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            Port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            // The executable path and the data folder are quoted so that paths containing spaces
            // stay single arguments. Arguments are the address, the port and the data folder.
            m_proc = Process.Start(new ProcessStartInfo("mono", string.Format("\"{0}\" 127.0.0.1 {1} \"{2}\"", exe, Port, Data)) { UseShellExecute = false, RedirectStandardOutput = true });
            // Asynchronous reading drains the redirected output; a pipe nobody reads can fill up
            // and block the child's writes.
            m_proc.BeginOutputReadLine();
            // Up to 100 attempts with 100 ms between them, so startup gets about ten seconds
            // before the constructor gives up.
            for (int i = 0; i < 100; i++)
            {
                // A successful connect means the server is listening. The probe client is disposed
                // at once and the constructor returns.
                try { using (new TcpClient("127.0.0.1", Port)) return; }
                catch (SocketException) { System.Threading.Thread.Sleep(100); }
            }
            // Reached only after every attempt was refused. The fixture then fails to build, and
            // with it every test in the class.
            throw new Exception("BackOffice não arrancou");
        }

        /// <summary>
        /// Loads name + ".xml" from the data folder on each call, so it sees what the server wrote
        /// up to that moment. XmlDocument.Load throws if the file is absent.
        /// </summary>
        public XmlDocument Table(string name)
        {
            XmlDocument doc = new XmlDocument();
            doc.Load(Path.Combine(Data, name + ".xml"));
            return doc;
        }

        /// <summary>
        /// Kill, wait and delete share one try, so a failure in any step skips the steps after it.
        /// All exceptions are swallowed, so teardown itself never fails a test.
        /// </summary>
        public void Dispose()
        {
            try { m_proc.Kill(); m_proc.WaitForExit(); Directory.Delete(Data, true); } catch { }
        }
    }

    /// <summary>The device settings (registry HKLM\BelsaVia) pointing at a new database folder and at the server.</summary>
    public static class Device
    {
        /// <summary>
        /// Creates a db_ GUID subfolder inside the server's data folder, so the fixture's Dispose
        /// removes it as well. It then overwrites the shared registry keys and returns the new
        /// folder path.
        /// </summary>
        public static string NewDbFolder(BackOfficeServer srv)
        {
            string dir = Path.Combine(srv.Data, "db_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            // DB_Path is what PDARegistry.GetFullDBPath builds the database path from in the tests
            // that follow.
            PDARegistry.SetRegistryValue("DB_Path", dir);
            PDARegistry.SetRegistryValue("IP_Serv", "127.0.0.1");
            PDARegistry.SetRegistryValue("Port_Serv", srv.Port.ToString());
            // The config test later asserts this TimeOut value is unchanged after a save.
            PDARegistry.SetRegistryValue("TimeOut", "10000");
            PDARegistry.SetRegistryValue("LicencaRec", "123456");
            // The refused-import test asserts this DtSyncArt value is still in place afterwards.
            PDARegistry.SetRegistryValue("DtSyncArt", "2000-12-01");
            PDARegistry.SetRegistryValue("ArmSyncArt", "1");
            PDARegistry.SetRegistryValue("TpCodigo", "Principal");
            // The begin and end article codes are both set to the empty string.
            PDARegistry.SetRegistryValue("CodArtBeg", "");
            PDARegistry.SetRegistryValue("CodArtEnd", "");
            return dir;
        }

        /// <summary>The database as Form_BD's Criar makes it, opened.</summary>
        public static BDGest NewDb(BackOfficeServer srv)
        {
            // The returned path is not needed here, since BDGest takes the full path from the
            // registry keys just written.
            NewDbFolder(srv);
            BDGest db = new BDGest(PDARegistry.GetFullDBPath());
            // Create, open, then build the tables, in that order; each returns 0 on success, which
            // is asserted. The connection is left open, so callers close it, as in
            // Device.NewDb(m_srv).CloseConnection() when only the database file is needed.
            Assert.Equal(0, db.CreateDB());
            Assert.Equal(0, db.OpenConnection());
            Assert.Equal(0, db.BuildTables());
            return db;
        }
    }

    /// <summary>
    /// The back office refuses every licence (DeveiceRegister, the step before each import and send): the tests of the
    /// data exchange begin behind it, with what ServerConnection does next on the connection made from the licence.
    /// </summary>
    public static class Licensed
    {
        /// <summary>
        /// Connect must succeed first; the command and XML body then go out through the connection.
        /// The raw reply string is returned for the caller to check.
        /// </summary>
        public static string Send(ComunicacaoBase sc, string cmd, string xml)
        {
            Assert.True(sc.Connect());
            return sc.Connection.SendAndReceive(cmd, xml, false);
        }

        /// <summary>ComunicacaoBase's own query and reply check (GetXMLQueryArtigos, CheckResponse).</summary>
        public static object Call(ComunicacaoBase sc, string method, params object[] args)
        {
            // Finds a non-public instance method of ComunicacaoBase by name and invokes it on sc
            // with the given arguments, returning the boxed result for the caller to cast. An
            // unknown name gives a null MethodInfo, and any exception the method throws comes back
            // wrapped in TargetInvocationException.
            return typeof(ComunicacaoBase).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(sc, args);
        }
    }

    /// <summary>
    /// Runs code that opens modal forms and message boxes on this thread: each message box is answered
    /// (Yes to questions, else OK, or what reply gives for its text) and its text kept; any other modal
    /// form goes to the answer callback (true when it closed the form itself), else it is closed.
    /// </summary>
    public static class Ui
    {
        /// <summary>
        /// The WinForms timer ticks on this thread's message loop, so it only fires while the
        /// action pumps messages, as ShowDialog and MessageBox.Show do. Texts are collected in the
        /// order the boxes open. done keeps each form from being handled again on the ticks that
        /// fire every 50 ms while it is still open.
        /// </summary>
        public static List<string> Run(Action action, Func<Form, bool> answer = null, Func<string, DialogResult> reply = null)
        {
            List<string> msgs = new List<string>();
            HashSet<Form> done = new HashSet<Form>();
            Timer t = new Timer { Interval = 50 };
            t.Tick += (s, e) =>
            {
                // A snapshot, because closing or opening forms during the loop changes
                // Application.OpenForms.
                foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                {
                    // a form's Load may pump messages (DoEvents): it is answered once loaded (Mono's IsLoaded)
                    if (!f.Modal || !f.Visible || done.Contains(f) || !(bool)typeof(Form).GetProperty("IsLoaded", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f, null)) continue;
                    // Message boxes are recognized by the private msgbox_text field of Mono's
                    // message box form; for any other form the lookup is null.
                    FieldInfo txt = f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                    if (txt != null)
                    {
                        done.Add(f);
                        string m = (string)txt.GetValue(f);
                        msgs.Add(m);
                        FieldInfo btn = f.GetType().GetField("msgbox_buttons", BindingFlags.NonPublic | BindingFlags.Instance);
                        // The reply callback decides when given. Otherwise YesNo boxes get Yes and
                        // every other box gets OK; for example "Deseja sair da aplicação?" gets
                        // Yes. Setting DialogResult on a modal form closes it.
                        f.DialogResult = reply != null ? reply(m) : (MessageBoxButtons)btn.GetValue(f) == MessageBoxButtons.YesNo ? DialogResult.Yes : DialogResult.OK;
                    }
                    else
                    {
                        // answered after this tick, so that the boxes it opens are answered too
                        done.Add(f);
                        // BeginInvoke defers the callback until this tick has ended, so message
                        // boxes the callback opens are answered by later ticks. A null callback,
                        // or one returning false, leaves Run to close the form.
                        f.BeginInvoke(new Action(() => { if (answer == null || !answer(f)) f.Close(); }));
                    }
                }
            };
            // Started just before the action. The finally stops and disposes the timer even when
            // the action throws, so no timer lives on to answer a later test's dialogs.
            t.Start();
            try { action(); }
            finally { t.Stop(); t.Dispose(); }
            return msgs;
        }

        /// <summary>Calls a form's private event handler, as the control would.</summary>
        public static void Raise(object form, string handler, EventArgs e)
        {
            // The handler is looked up by name among the runtime type's non-public instance
            // methods and invoked with the form as sender. Some tests pass null as the event
            // arguments.
            form.GetType().GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { form, e });
        }

        /// <summary>Types text into the grid's active cell and presses Enter, as the scanner does.</summary>
        public static void Type(TI_PDA.TI_Grid.TI_SmartGrid grid, string text)
        {
            // BeginEdit opens the cell's editing text box, and the text is set directly. A digit
            // key and then Enter are each sent down and up through Control's protected key
            // methods, as a keyboard would. DoEvents then runs posted messages, so the grid's
            // reaction, such as moving to the next cell or opening a dialog, happens before the
            // method returns.
            grid.BeginEdit();
            grid.EditingTextBox.Text = text;
            foreach (Keys k in new[] { Keys.D0, Keys.Enter })
                foreach (string ev in new[] { "OnKeyDown", "OnKeyUp" })
                    typeof(Control).GetMethod(ev, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(grid.EditingTextBox, new object[] { new KeyEventArgs(k) });
            Application.DoEvents();
        }

        /// <summary>Taps a toolbar item by name, as the user does.</summary>
        public static void Tap(Resco.Controls.CommonControls.ToolbarControl bar, string item)
        {
            // The item is found by name through the Items indexer, then turned into the index that
            // PerformClick takes.
            bar.PerformClick(bar.Items.IndexOf(bar.Items[item]));
        }

        public static T Field<T>(object form, string name)
        {
            // Reads a private instance field of the runtime type and casts it to T; the call
            // throws if the field is absent or of another type.
            return (T)form.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }
    }

    /// <summary>
    /// Every test writes the same registry keys, so this collection must not run alongside any
    /// other.
    /// </summary>
    [CollectionDefinition("BelsaVia registry", DisableParallelization = true)]
    public class BelsaViaRegistry { }

    /// <summary>
    /// One server per class through IClassFixture, so all tests share its data folder; a test that
    /// changes a server file restores it before it ends.
    /// </summary>
    [Collection("BelsaVia registry")]
    public class TaltaNorTests : IClassFixture<BackOfficeServer>
    {
        readonly BackOfficeServer m_srv;

        public TaltaNorTests(BackOfficeServer srv)
        {
            m_srv = srv;
        }

        [Fact]
        public void StartChecksTheDatabaseOpensEveryScreenAndExitsAfterConfirming()
        {
            // The database is made and closed so the start screen finds it; the empty message list
            // means Show raised no warning.
            Device.NewDb(m_srv).CloseConnection();
            using (Form_Inicial frm = new Form_Inicial(IntPtr.Zero))
            {
                List<string> msgs = Ui.Run(() => frm.Show());
                Assert.Empty(msgs);
                Assert.True(frm.Visible);
                // every screen opens from its button
                List<string> opened = new List<string>();
                // Each button handler opens its screen modally. The callback records the screen's
                // type name and returns false, so Run closes it; the order is asserted below.
                foreach (string button in new[] { "m_iBtn_DocRecolha", "m_iBtn_Artigos", "m_iBtn_BD", "m_iBtn_Sync", "m_iBtn_Config", "m_iBtn_Aparelho" })
                    Assert.Empty(Ui.Run(() => Ui.Raise(frm, button + "_Click", EventArgs.Empty), f => { opened.Add(f.GetType().Name); return false; }));
                Assert.Equal(new[] { "Form_DocArmz", "Form_Artigos", "Form_BD", "Form_Sync", "Form_Config", "Form_Aparelho" }, opened);
                Resco.Controls.CommonControls.ToolbarControl bar = Ui.Field<Resco.Controls.CommonControls.ToolbarControl>(frm, "m_tBarWinMenuTop");
                // The toolbar item at index 1 asks the exit question; the Yes answer hides the
                // form.
                msgs = Ui.Run(() => bar.PerformClick(1));
                Assert.Equal(new[] { "Deseja sair da aplicação?" }, msgs);
                Assert.False(frm.Visible);
            }
        }

        [Fact]
        public void DatabaseCreatedShownCleanedOfArticlesAndDestroyed()
        {
            // Only the folder and the registry are prepared here; the screen's first shortcut
            // creates the database itself.
            Device.NewDbFolder(m_srv);
            using (Form_BD frm = new Form_BD())
            {
                frm.Show();
                // tap raises the outlook bar's shortcut handler with a group and item index. The
                // messages asserted below show (0,0) creates the database, (0,2) shows counts,
                // (1,0) clears articles and (0,1) deletes it.
                Action<int, int> tap = (g, sc) => Ui.Raise(frm, "m_OSBar_BD_ShortcutEntered", new Resco.Controls.OutlookControls.SelectedIndexChangedEventArgs(g, sc));
                Assert.Equal(new[] { "B.D. criada" }, Ui.Run(() => tap(0, 0)));
                // CheckDB(false) returns 0 while the database exists, and -1 after it is deleted
                // further down.
                Assert.Equal(0, BDGestBase.CheckDB(false));
                BDGest db = new BDGest(PDARegistry.GetFullDBPath());
                db.OpenConnection();
                // One article and one collection line in a new document, so the info screen counts
                // 1/1 and clearing the articles is refused.
                db.InsertIntoTblArt(new FTBLArt(1, "A001", "Água", 0, 1.5, 1));
                int aiDoc = db.CreateDocHeader(1, null);
                db.InsertIntoTblRecolhaEV(new FTBLRecEV(-1, aiDoc, 1, 1, 0, null));
                string info = null;
                // The callback reads the article and collection counts from the detail view,
                // closes the form itself and returns true.
                Ui.Run(() => tap(0, 2), f => { info = ((Resco.Controls.DetailView.DetailView)Ui.Field<object>(f, "m_dtV")).Items["m_tB_Art"].Text + "/" + ((Resco.Controls.DetailView.DetailView)Ui.Field<object>(f, "m_dtV")).Items["m_tB_Rec"].Text; f.Close(); return true; });
                Assert.Equal("1/1", info);
                // articles stay while a collection exists
                Assert.Equal(new[] { "Recolha em curso!Não é possível limpar a tabela." }, Ui.Run(() => tap(1, 0)));
                // Removing the document header lets the next clearing of articles go ahead.
                db.RemoveRowTblDocHdr(aiDoc);
                db.CloseConnection();
                // The question is answered Yes and the result message follows it.
                Assert.Equal(new[] { "Tem a certeza que pretende limpar a tabela de artigos?", "Artigos removidos." }, Ui.Run(() => tap(1, 0)));
                Assert.Equal(new[] { "Deseja apagar a BD? ", "B.D. removida" }, Ui.Run(() => tap(0, 1)));
                Assert.Equal(-1, BDGestBase.CheckDB(false));
            }
        }

        [Fact]
        public void ConfigIsSavedAndAnotherWarehouseResetsTheArticleSyncDate()
        {
            Device.NewDbFolder(m_srv);
            // A date on day 31, so that typing a shorter month brings the day back to the last day
            // of the new month.
            PDARegistry.SetRegistryValue("DtSyncArt", "2026-01-31");
            using (Form_Config frm = new Form_Config())
            {
                frm.Show();
                Assert.Equal("2026-01-31", Ui.Field<Resco.Controls.DetailView.Item>(frm, "m_DtSyncArt").Text);
                // April typed over January's 31st brings the day back to the 30th
                TextBox date = Ui.Field<Resco.Controls.DetailView.DetailView>(frm, "m_dtViewCfg").Controls.Cast<Control>().SelectMany(r => r.Controls.OfType<TextBox>()).First(t => t.Text == "2026-01-31");
                date.Focus();
                // Index 5 is the first digit of the month after the four-digit year and the dash.
                // Each character goes through OnKeyPress, and when the control's handler leaves it
                // unhandled the test inserts it, as a plain text box would. Month 04 has 30 days,
                // so day 31 becomes 30.
                date.Select(5, 1);
                foreach (char c in "04")
                {
                    KeyPressEventArgs key = new KeyPressEventArgs(c);
                    typeof(Control).GetMethod("OnKeyPress", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(date, new object[] { key });
                    if (!key.Handled) date.SelectedText = c.ToString();
                }
                Assert.Equal("2026-04-30", date.Text);
                // Warehouse 7 replaces the 1 that Device wrote, which is what resets the sync date
                // below.
                Ui.Field<Resco.Controls.DetailView.Item>(frm, "m_ArmSyncArt").Text = "7";
                Ui.Field<Resco.Controls.DetailView.Item>(frm, "m_DscSyncArt").Text = "1";
                Ui.Field<Resco.Controls.DetailView.Item>(frm, "m_PrcSyncArt").Text = "1";
                Ui.Field<Resco.Controls.DetailView.Item>(frm, "m_DocsRec").Text = "Recolhas:E001";
                Ui.Field<Resco.Controls.DetailView.Item>(frm, "m_DeviceName").Text = "PDA-7";
                // Tapping Save writes the items back to the registry; the only message expected is
                // the saved confirmation.
                List<string> msgs = Ui.Run(() => Ui.Tap(Ui.Field<Resco.Controls.CommonControls.ToolbarControl>(frm, "m_tBarWinMenuBottom"), "m_tBarItem_Save"));
                Assert.Equal(new[] { "Configurações gravadas!" }, msgs);
            }
            Assert.Equal("7", PDARegistry.GetArmSyncArt());
            Assert.Equal("PDA-7", PDARegistry.GetDeviceName());
            Assert.Equal("10000", PDARegistry.GetTimeOut(false));
            // all the warehouse's articles come again on the next import
            Assert.Equal("0", PDARegistry.GetDtSyncArt());
        }

        [Fact]
        public void ConnectionTestChecksTheServerVersion()
        {
            // The database is created before the config screen opens, and then closed.
            Device.NewDb(m_srv).CloseConnection();
            using (Form_Config frm = new Form_Config())
            {
                frm.Show();
                // The handler is called with null arguments: the question is answered Yes, then
                // the connection result is shown.
                Assert.Equal(new[] { "Testar a Sincronização?", "Ligação OK" }, Ui.Run(() => Ui.Raise(frm, "m_TestConn_Clicked", null)));
                // The server's version file is rewritten with a different versao value. The second
                // message must start with the unsupported-version text, and the finally restores
                // the fixture's value for the later tests in this class.
                File.WriteAllText(Path.Combine(m_srv.Data, "Versao.xml"), "<root versao=\"7400000\"/>");
                try
                {
                    List<string> old = Ui.Run(() => Ui.Raise(frm, "m_TestConn_Clicked", null));
                    Assert.StartsWith("Esta versão da aplicação não é suportada", old[1]);
                }
                finally { File.WriteAllText(Path.Combine(m_srv.Data, "Versao.xml"), "<root versao=\"8200000\"/>"); }
            }
        }

        [Fact]
        public void ArticlesAreSearchedShowTheirUnitsAndArePickedForTheGrid()
        {
            // The database stays open for the whole test, so GetRecInfo below reads the lines the
            // screens saved.
            BDGest db = Device.NewDb(m_srv);
            Assert.Equal(0, db.InsertIntoTblArt(new FTBLArt(1, "A001", "Agua mineral", 0, 1.5, 1)));
            Assert.Equal(0, db.InsertIntoTblArt(new FTBLArt(2, "A002", "Sumo laranja", 0, 2, 1)));
            Assert.Equal(0, db.InsertIntoTblUnL(new FTBLUnL("CX6", 1, 6)));
            int aiDoc = db.CreateDocHeader(1, null);
            // search sets the filter text, runs the search handler and returns the list it filled.
            Func<Form, string, Resco.Controls.AdvancedList.AdvancedList> search = (f, text) =>
            {
                Ui.Field<TextBox>(f, "m_tBoxFilter").Text = text;
                Ui.Raise(f, "m_btn_search_Click", EventArgs.Empty);
                return Ui.Field<Resco.Controls.AdvancedList.AdvancedList>(f, "m_advanceList");
            };
            // Raises the list's button click for the first data row. The cell comes from the
            // SelectedPesq template when that template has one of the given name, and from
            // Selected otherwise.
            Action<Form, Resco.Controls.AdvancedList.AdvancedList, string> button = (f, list, name) => Ui.Raise(f, "m_advanceList_ButtonClick",
                new Resco.Controls.AdvancedList.CellEventArgs(list.DataRows[0], list.Templates["SelectedPesq"][name] ?? list.Templates["Selected"][name], 0, 0));
            using (Form_Artigos frm = new Form_Artigos(true, "Nome"))
            {
                frm.Show();
                Resco.Controls.AdvancedList.AdvancedList list = search(frm, "Sumo");
                // Filter Sumo matches only A002.
                Assert.Equal(new[] { "A002" }, list.DataRows.Cast<Resco.Controls.AdvancedList.Row>().Select(r => r["CodArt"].ToString()));
                list = search(frm, "Agua");
                List<string> units = new List<string>();
                // The units button opens a modal list. The callback collects each unit as code x
                // quantity and returns false, so Run closes the list.
                Ui.Run(() => button(frm, list, "ButtonCellUnL"), f =>
                {
                    units.AddRange(Ui.Field<Resco.Controls.AdvancedList.AdvancedList>(f, "m_advanceList").DataRows.Cast<Resco.Controls.AdvancedList.Row>().Select(r => r["CodUnL"] + "x" + r["QtdL"]));
                    return false;
                });
                Assert.Equal(new[] { "CX6x6" }, units);
            }
            // "Pesquisar artigos" in a collection enters the chosen code as if typed: its quantity goes to its line
            using (Form_InfoDoc doc = new Form_InfoDoc(new FTBLDocHdr(aiDoc, 1, null), "E001"))
            {
                doc.Show();
                TI_PDA.TI_Grid.TI_SmartGrid grid = Ui.Field<TI_PDA.TI_Grid.TI_SmartGrid>(doc, "m_TIsg");
                // Under Xvfb keys go to the window under the pointer, and no window manager gives the
                // form its focus back after the dialog: the test does both, as the device's screen would
                Cursor.Position = doc.PointToScreen(System.Drawing.Point.Empty);
                Assert.Empty(Ui.Run(() =>
                {
                    // The menu handler opens the article search modally. The loop below waits up
                    // to 40 × 50 ms, about two seconds, pumping messages until the active column
                    // leaves CodArt, which shows the chosen code was confirmed.
                    Ui.Raise(doc, "m_cmnu_PesqArtigos_Click", EventArgs.Empty);
                    // the simulated ENTER (through the X server) confirms the code
                    doc.ActiveControl.Focus();
                    for (int i = 0; i < 40 && grid.ActiveColumnIndex == grid.Columns["CodArt"].Index; i++) { System.Threading.Thread.Sleep(50); Application.DoEvents(); }
                }, f =>
                {
                    // Inside the search dialog, Sumo is searched and its row selected. The
                    // callback returns true because selecting closes the dialog.
                    button(f, search(f, "Sumo"), "ButtonCellSelect");
                    return true;
                }));
                // Quantity 2 goes into the cell the chosen code moved to, so article 2's line gets
                // 2.
                Assert.Empty(Ui.Run(() => Ui.Type(grid, "2")));
                Assert.Equal(2, db.GetRecInfo(2, aiDoc).Qtd);
            }
            db.CloseConnection();
        }

        [Fact]
        public void DeviceScreenShowsNameSystemAddressAndVersion()
        {
            Device.NewDbFolder(m_srv);
            // Written before Show, because the screen reads the name from the registry.
            PDARegistry.SetRegistryValue("DeviceName", "PDA-9");
            using (Form_Aparelho frm = new Form_Aparelho())
            {
                Assert.Empty(Ui.Run(() => frm.Show()));
                Assert.Equal("PDA-9", Ui.Field<Resco.Controls.DetailView.Item>(frm, "m_dtView_lbl_DevName").Text);
                // The version label must have two numeric parts and a three-digit last part, for
                // example 1.2.345.
                Assert.Equal(RALTAREL.Util.Device.IP, Ui.Field<Resco.Controls.DetailView.Item>(frm, "m_dtView_lbl_IP").Text);
                Assert.Matches(@"^\d+\.\d+\.\d{3}$", Ui.Field<Resco.Controls.DetailView.Item>(frm, "m_dtView_lbl_AppVersion").Text);
            }
        }

        [Fact]
        public void InvalidDocumentCodeIsRefused()
        {
            Device.NewDb(m_srv).CloseConnection();
            // X001 is listed first and E001 second, so shortcut (0,0) picks X001 and (0,1) picks
            // E001. The asserts show X001 is refused with a single message and only E001 opens
            // Form_EditaDoc.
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
        public void KnownArticleTypedIntoTheGridAddsItsQuantity()
        {
            // The database stays open so the lines saved by the screen can be read back through
            // it.
            BDGest db = Device.NewDb(m_srv);
            Assert.Equal(0, db.InsertIntoTblArt(new FTBLArt(1, "A001", "Água", 0, 1.5, 1)));
            int aiDoc = db.CreateDocHeader(1, null);
            using (Form_InfoDoc frm = new Form_InfoDoc(new FTBLDocHdr(aiDoc, 1, null), "E001"))
            {
                frm.Show();
                TI_PDA.TI_Grid.TI_SmartGrid grid = Ui.Field<TI_PDA.TI_Grid.TI_SmartGrid>(frm, "m_TIsg");
                // A code followed by a quantity makes a new line without any message.
                List<string> msgs = Ui.Run(() => { Ui.Type(grid, "A001"); Ui.Type(grid, "2"); });
                Assert.Empty(msgs);
                Assert.Equal(2, db.GetRecInfo(1, aiDoc).Qtd);
                // the same code again: confirmed, the quantity is added to the line
                msgs = Ui.Run(() => { Ui.Type(grid, "A001"); Ui.Type(grid, "3"); });
                Assert.Equal("Lançamento [A001] existente, deseja actualizar?", msgs[0]);
                Assert.Equal(5, db.GetRecInfo(1, aiDoc).Qtd);
                Assert.Equal(1, db.CountRowsTblRec(aiDoc));
            }
            db.CloseConnection();
        }

        [Fact]
        public void ArticleWithLotsIsEnteredThroughTheLotGrid()
        {
            BDGest db = Device.NewDb(m_srv);
            Assert.Equal(0, db.InsertIntoTblArt(new FTBLArt(2, "L001", "Com lotes", 1, 2, 1)));
            int aiDoc = db.CreateDocHeader(1, null);
            using (Form_InfoDoc frm = new Form_InfoDoc(new FTBLDocHdr(aiDoc, 1, null), "E001"))
            {
                frm.Show();
                TI_PDA.TI_Grid.TI_SmartGrid grid = Ui.Field<TI_PDA.TI_Grid.TI_SmartGrid>(frm, "m_TIsg");
                string opened = null;
                // The lot grid gets lot LT1 and quantity 4. The callback returns false so Run
                // closes it, and the line ends up with the lot's quantity 4.
                Ui.Run(() => Ui.Type(grid, "L001"), f =>
                {
                    opened = f.GetType().Name;
                    TI_PDA.TI_Grid.TI_SmartGrid lots = Ui.Field<TI_PDA.TI_Grid.TI_SmartGrid>(f, "m_TIsg");
                    Ui.Type(lots, "LT1");
                    Ui.Type(lots, "4");
                    return false;
                });
                Assert.Equal("Form_GridLotes", opened);
            }
            FTBLRecEV rec = db.GetRecInfo(2, aiDoc);
            Assert.Equal(4, rec.Qtd);
            FTBLDtEV lot = db.GetRecDtEVInfo_Lote(rec.AI_Rec, "LT1");
            Assert.Equal(4, lot.Qtd);
            db.CloseConnection();
        }

        [Fact]
        public void LogisticUnitAndAlternativeQuantityAreEnteredThroughTheirDialogs()
        {
            BDGest db = Device.NewDb(m_srv);
            Assert.Equal(0, db.InsertIntoTblArt(new FTBLArt(1, "A001", "Água", 0, 1.5, 1)));
            Assert.Equal(0, db.InsertIntoTblUnL(new FTBLUnL("CX6", 1, 6)));
            Assert.Equal(0, db.InsertIntoTblArt(new FTBLArt(3, "K001", "Kg e caixas", 8, 2, 1)));
            int aiDoc = db.CreateDocHeader(1, null);
            using (Form_InfoDoc frm = new Form_InfoDoc(new FTBLDocHdr(aiDoc, 1, null), "E001"))
            {
                frm.Show();
                TI_PDA.TI_Grid.TI_SmartGrid grid = Ui.Field<TI_PDA.TI_Grid.TI_SmartGrid>(frm, "m_TIsg");
                List<string> dialogs = new List<string>();
                // fill builds a callback: each "field=value" string is split at '=' into a field
                // name and its text. The private confirm method is then invoked without arguments,
                // and the callback returns true because confirming closes the dialog.
                Func<string, string, string, Func<Form, bool>> fill = (a, b, confirm) => f =>
                {
                    dialogs.Add(f.GetType().Name);
                    Ui.Field<Resco.Controls.DetailView.ItemTextBox>(f, a.Split('=')[0]).Text = a.Split('=')[1];
                    Ui.Field<Resco.Controls.DetailView.ItemTextBox>(f, b.Split('=')[0]).Text = b.Split('=')[1];
                    f.GetType().GetMethod(confirm, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(f, null);
                    return true;
                };
                // 2 boxes of 6 and 3 units
                Ui.Run(() => Ui.Type(grid, "CX6"), fill("m_tBox_NrEmbCpl=2", "m_tBox_NrUnid=3", "ConfirmButton"));
                // K001 opens Form_QtdAlt, where quantity 1.5 and alternative quantity 2 are both
                // stored on its line.
                Ui.Run(() => Ui.Type(grid, "K001"), fill("m_tBox_Qtd=1.5", "m_tBox_QtdAlt=2", "ConfirmButton"));
                Assert.Equal(new[] { "Form_UnL", "Form_QtdAlt" }, dialogs);
            }
            Assert.Equal(15, db.GetRecInfo(1, aiDoc).Qtd);
            FTBLRecEV alt = db.GetRecInfo(3, aiDoc);
            Assert.Equal(1.5, alt.Qtd);
            Assert.Equal(2, alt.QtdAlt);
            db.CloseConnection();
        }

        [Fact]
        public void LineNoteLineDeleteAndDocumentNoteAreSaved()
        {
            BDGest db = Device.NewDb(m_srv);
            Assert.Equal(0, db.InsertIntoTblArt(new FTBLArt(1, "A001", "Água", 0, 1.5, 1)));
            Assert.Equal(0, db.InsertIntoTblArt(new FTBLArt(2, "A002", "Sumo", 0, 2, 1)));
            int aiDoc = db.CreateDocHeader(1, null);
            using (Form_InfoDoc frm = new Form_InfoDoc(new FTBLDocHdr(aiDoc, 1, null), "E001"))
            {
                frm.Show();
                TI_PDA.TI_Grid.TI_SmartGrid grid = Ui.Field<TI_PDA.TI_Grid.TI_SmartGrid>(frm, "m_TIsg");
                // Control's protected OnKeyUp, used to send Enter to the line-note text box.
                MethodInfo keyUp = typeof(Control).GetMethod("OnKeyUp", BindingFlags.NonPublic | BindingFlags.Instance);
                TextBox lineObs = Ui.Field<TextBox>(frm, "m_tBox_Lanc");
                List<string> msgs = Ui.Run(() =>
                {
                    Ui.Type(grid, "A001"); Ui.Type(grid, "2");
                    Ui.Type(grid, "A002"); Ui.Type(grid, "1");
                    // note on the first line
                    grid.ActiveRowIndex = 0;
                    Ui.Raise(frm, "m_cmnu_InsObsLanc_Click", EventArgs.Empty);
                    lineObs.Text = "embalagem aberta";
                    keyUp.Invoke(lineObs, new object[] { new KeyEventArgs(Keys.Enter) });
                    // the second line deleted
                    grid.ActiveRowIndex = 1;
                    // Removing the line asks for confirmation first, which is answered Yes.
                    Ui.Raise(frm, "m_cmnu_Apagar_Registo_Click", EventArgs.Empty);
                    // document note
                    Ui.Field<TextBox>(frm, "m_tBox_Obs").Text = "entregue às 9h\r\n";
                    Ui.Tap(Ui.Field<Resco.Controls.CommonControls.ToolbarControl>(frm, "m_tBarWinMenuBottom"), "m_tBarItem_Save");
                });
                Assert.Equal("Tem a certeza que pretende remover o lançamento?", msgs[0]);
                // Exactly two boxes: the removal question first, then one more during the save.
                Assert.Equal(2, msgs.Count);
            }
            Assert.Equal("embalagem aberta", db.GetRecInfo(1, aiDoc).Obs);
            Assert.Null(db.GetRecInfo(2, aiDoc));
            // Reads Obs from the only header row; the trailing line break is gone.
            Assert.Equal("entregue às 9h", db.LoadDataFromDB("SELECT Obs FROM TBL_DocHdr", "TBL_DocHdr").Rows[0]["Obs"]);
            db.CloseConnection();
        }

        [Fact]
        public void UnknownArticleIsRecordedAsIrregular()
        {
            BDGest db = Device.NewDb(m_srv);
            Assert.Equal(0, db.InsertIntoTblArt(new FTBLArt(5, "S001", "Com nº de série", 4, 2, 1)));
            int aiDoc = db.CreateDocHeader(1, null);
            using (Form_InfoDoc frm = new Form_InfoDoc(new FTBLDocHdr(aiDoc, 1, null), "E001"))
            {
                frm.Show();
                TI_PDA.TI_Grid.TI_SmartGrid grid = Ui.Field<TI_PDA.TI_Grid.TI_SmartGrid>(frm, "m_TIsg");
                // a serial-number article first, its serial grid closed
                Ui.Run(() => Ui.Type(grid, "S001"));
                // The unknown code shows a message, then the irregular-article dialog, which gets
                // quantity 4 and a note and is confirmed.
                List<string> msgs = Ui.Run(() => Ui.Type(grid, "X123"), f =>
                {
                    Ui.Field<Resco.Controls.DetailView.ItemTextBox>(f, "m_tBox_Qtd").Text = "4";
                    Ui.Field<Resco.Controls.DetailView.ItemTextBox>(f, "m_tBox_Obs").Text = "Caixa azul";
                    f.GetType().GetMethod("ConfirmButton", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(f, null);
                    return true;
                });
                Assert.StartsWith("Artigo [X123] desconhecido!", msgs[0]);
                // the irregular line is not marked as aggregated
                Assert.Equal("false", grid.Rows[0]["Agregacao"].ToString());
            }
            // The irregular article is stored under its typed code with a negative AI_Art, and its
            // line carries quantity 4.
            FTBLArt art = db.GetArtInfoCod("X123");
            Assert.True(art.AI_Art < 0);
            Assert.Equal(4, db.GetRecInfo(art.AI_Art, aiDoc).Qtd);
            db.CloseConnection();
        }

        [Fact]
        public void DocumentListCreatesAndDeletesDocuments()
        {
            BDGest db = Device.NewDb(m_srv);
            Assert.Equal(0, db.InsertIntoTblArt(new FTBLArt(1, "A001", "Água", 0, 1.5, 1)));
            // Closed before the list screen, which opens the database itself.
            db.CloseConnection();
            using (Form_EditaDoc frm = new Form_EditaDoc("E002 - Entradas"))
            {
                frm.Show();
                Resco.Controls.AdvancedList.AdvancedList list = Ui.Field<Resco.Controls.AdvancedList.AdvancedList>(frm, "m_advanceList");
                Resco.Controls.CommonControls.ToolbarControl bar = Ui.Field<Resco.Controls.CommonControls.ToolbarControl>(frm, "m_tBarWinMenuBottom");
                // Enters A001 with quantity 7 in the new document's grid, then closes it and
                // returns true.
                Func<Form, bool> enterLine = f =>
                {
                    TI_PDA.TI_Grid.TI_SmartGrid grid = Ui.Field<TI_PDA.TI_Grid.TI_SmartGrid>(f, "m_TIsg");
                    Ui.Type(grid, "A001");
                    Ui.Type(grid, "7");
                    f.Close();
                    return true;
                };
                Action<string> button = name => Ui.Raise(frm, "m_advanceList_ButtonClick",
                    new Resco.Controls.AdvancedList.CellEventArgs(list.DataRows[0], list.Templates["Selected"][name], 0, 0));
                // two new documents, one line each
                Ui.Run(() => Ui.Tap(bar, "m_tBarItem_newRec"), enterLine);
                Ui.Run(() => Ui.Tap(bar, "m_tBarItem_newRec"), enterLine);
                Assert.Equal(2, list.DataRows.Count);
                // Deleting row 0 asks first (answered Yes); the second message is the
                // confirmation, and one row is left.
                List<string> msgs = Ui.Run(() => button("BtnCellApagar"));
                Assert.Equal("Documento Removido.", msgs[1]);
                Assert.Equal(1, list.DataRows.Count);
            }
        }

        [Fact]
        public void CollectionWithKnownLotAndUnknownArticlesIsSent()
        {
            BDGest db = Device.NewDb(m_srv);
            Assert.Equal(0, db.InsertIntoTblArt(new FTBLArt(1, "A001", "Água", 0, 1.5, 1)));
            Assert.Equal(0, db.InsertIntoTblArt(new FTBLArt(2, "L001", "Com lotes", 1, 2, 1)));
            // GetNewIrregularIdArt gives a negative id, which the irregular article ZZ99 is stored
            // under.
            int irr = db.GetNewIrregularIdArt();
            Assert.True(irr < 0);
            Assert.Equal(0, db.InsertIntoTblArt(new FTBLArt(irr, "ZZ99", "Obs irregular", 0, 0, 0)));
            // The server records this header as Doc E001 with obs "nota", as asserted below.
            int aiDoc = db.CreateDocHeader(Decode.DocumEx("E001"), "nota");
            Assert.True(db.InsertIntoTblRecolhaEV(new FTBLRecEV(-1, aiDoc, 1, 3, 0, null)) > 0);
            // recLote is the lot article's line id; the detail row ties lot LT7 with quantity 5 to
            // it.
            int recLote = db.InsertIntoTblRecolhaEV(new FTBLRecEV(-1, aiDoc, 2, 5, 0, null));
            Assert.True(db.InsertIntoTblDtlhEV(new FTBLDtEV(recLote, -1, "", "LT7", 20261231, 5, 0)) > 0);
            Assert.True(db.InsertIntoTblRecolhaEV(new FTBLRecEV(-1, aiDoc, irr, 1, 0, "irregular")) > 0);

            // SendDocRecolha past its licence step: the collection's XML posted and the reply checked
            ServerConnection sc = new ServerConnection(db);
            // A no-op progress handler, so building the XML needs no progress bar.
            TaltaNor.XML.XmlRecolha xml = new TaltaNor.XML.XmlRecolha(db, aiDoc) { HndPbar = (v, s) => { } };
            xml.CreateXmlRecolha();
            // The collection XML is posted to Picking/RecvPickList, and CheckResponse must turn
            // the reply into "OK".
            Assert.Equal("OK", Licensed.Call(sc, "CheckResponse", Licensed.Send(sc, "Picking/RecvPickList", xml.strW.ToString())));

            // The server's PickList table after the post, narrowed to the picking whose Doc is
            // E001.
            XmlElement pick = (XmlElement)m_srv.Table("PickList").SelectSingleNode("//Picking[@Doc='E001']");
            Assert.NotNull(pick);
            Assert.Equal("nota", pick.GetAttribute("obs"));
            // known articles go by their ID, the irregular one with its code
            Assert.Equal(new[] { irr + ":ZZ99:1", "1::3", "2::5" },
                pick.SelectNodes("SKU").Cast<XmlElement>().Select(s => s.GetAttribute("ID") + ":" + s.GetAttribute("code") + ":" + s.GetAttribute("Qty")).OrderBy(s => s, StringComparer.Ordinal));
            // The lot goes as an Agr element under the SKU whose ID is 2.
            Assert.Equal("LT7", ((XmlElement)pick.SelectSingleNode("SKU[@ID='2']/Agr")).GetAttribute("lot"));
            db.CloseConnection();
        }

        [Fact]
        public void IrregularArticleIsFoundOnlyInTheOtherDocumentsThatUseIt()
        {
            BDGest db = Device.NewDb(m_srv);
            int shared = db.GetNewIrregularIdArt();
            Assert.Equal(0, db.InsertIntoTblArt(new FTBLArt(shared, "ZZ01", "Em dois documentos", 0, 0, 0)));
            int own = db.GetNewIrregularIdArt();
            Assert.Equal(0, db.InsertIntoTblArt(new FTBLArt(own, "ZZ02", "Só no primeiro", 0, 0, 0)));
            int doc1 = db.CreateDocHeader(Decode.DocumEx("E001"), null);
            int doc2 = db.CreateDocHeader(Decode.DocumEx("E001"), null);
            Assert.True(db.InsertIntoTblRecolhaEV(new FTBLRecEV(-1, doc1, shared, 1, 0, null)) > 0);
            Assert.True(db.InsertIntoTblRecolhaEV(new FTBLRecEV(-1, doc1, own, 2, 0, null)) > 0);
            Assert.True(db.InsertIntoTblRecolhaEV(new FTBLRecEV(-1, doc2, shared, 3, 0, null)) > 0);
            // after doc1 is sent, only the article that no other document uses may be removed
            Assert.True(db.ExisteEsteArtigoNoutrosDocs(doc1, shared));
            Assert.False(db.ExisteEsteArtigoNoutrosDocs(doc1, own));
            db.CloseConnection();
        }

        [Fact]
        public void ArticleImportFromTheSyncScreenStopsAtTheLicenceRefusal()
        {
            // The server's article file holds one article, but the import is refused before
            // anything is fetched.
            File.WriteAllText(Path.Combine(m_srv.Data, "PickArtigos.xml"), "<root><SKU ID=\"11\" Code=\"P011\" Dsc=\"Um\" Prc=\"1.5\" Alt=\"1\" Ctr=\"0\"/></root>");
            Device.NewDb(m_srv).CloseConnection();
            using (Form_Sync frm = new Form_Sync())
            {
                frm.Show();
                List<string> msgs = Ui.Run(() => Ui.Raise(frm, "m_OSBar_Sync_ShortcutEntered", new Resco.Controls.OutlookControls.SelectedIndexChangedEventArgs(0, 0)));
                // The import question is answered Yes; then the licence refusal message is shown.
                Assert.Equal(new[] { "Deseja importar Artigos?", "Licença não registada no servidor" }, msgs);
            }
            // The sync date keeps Device's value and no articles are stored.
            Assert.Equal("2000-12-01", PDARegistry.GetDtSyncArt());
            BDGest db = new BDGest(PDARegistry.GetFullDBPath());
            db.OpenConnection();
            Assert.Equal(0, db.CountRowsTblArt());
            db.CloseConnection();
        }

        [Fact]
        public void ArticlesAreImportedOverTwoPages()
        {
            // PageSize 2 with three SKUs gives two pages, of 2 and 1. SKU 11 carries unit CX11 of
            // 6.
            File.WriteAllText(Path.Combine(m_srv.Data, "PickArtigos.xml"),
                "<root PageSize=\"2\"><SKU ID=\"11\" Code=\"P011\" Dsc=\"Um\" Prc=\"1.5\" Alt=\"1\" Ctr=\"0\"><UnL><rec Code=\"CX11\" qty=\"6\"/></UnL></SKU>"
                + "<SKU ID=\"12\" Code=\"P012\" Dsc=\"Dois\" Prc=\"2\" Alt=\"1\" Ctr=\"1\"/>"
                + "<SKU ID=\"13\" Code=\"P013\" Dsc=\"Três\" Prc=\"3\" Alt=\"1\" Ctr=\"0\"/></root>");
            BDGest db = Device.NewDb(m_srv);
            // ImportTBL past its licence step: a request per page while the reply names a next one
            ServerConnection sc = new ServerConnection(db);
            // XmlBase.Next is static and outlives each test, so it is reset to 0 to start from the
            // first page. Each query is built from Next, and DownloadDataToTBL updates it. Here
            // page 1 leaves it nonzero and page 2 brings it back to 0, so the loop runs twice.
            TaltaNor.XML.XmlBase.Next = 0;
            int pages = 0;
            do
            {
                string reply = Licensed.Send(sc, "Picking/SendSkuList", (string)Licensed.Call(sc, "GetXMLQueryArtigos", TaltaNor.XML.XmlBase.Next));
                Assert.Equal(0, new TaltaNor.XML.XmlDownload(db, reply) { HndPbar = (v, s) => { } }.DownloadDataToTBL("TBL_Artigos"));
                pages++;
            }
            while (TaltaNor.XML.XmlBase.Next != 0);
            Assert.Equal(2, pages);
            Assert.Equal(3, db.CountRowsTblArt());
            Assert.Equal("Três", db.GetArtInfoCod("P013").Design);
            Assert.Equal(6, db.GetArtInfoUnl("CX11").QtdL);
            // an error reply is not taken as a page
            int r = 0;
            // A reply with rc -1 shows the server's text in a message box and makes
            // DownloadDataToTBL return -1.
            List<string> msgs = Ui.Run(() => r = new TaltaNor.XML.XmlDownload(db, "<root rc=\"-1\">Serviço indisponível</root>") { HndPbar = (v, s) => { } }.DownloadDataToTBL("TBL_Artigos"));
            Assert.Equal(new[] { "Erro devolvido pelo servidor. Serviço indisponível" }, msgs);
            Assert.Equal(-1, r);
            db.CloseConnection();
        }

        [Fact]
        public void ArticleInsertQueryKeepsAFractionalPriceUnderACommaCulture()
        {
            BDGest db = Device.NewDb(m_srv);
            // The culture is saved and restored in the finally, so later code on this thread keeps
            // its own.
            System.Globalization.CultureInfo culture = System.Threading.Thread.CurrentThread.CurrentCulture;
            System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("pt-PT");
            try
            {
                // pt-PT writes decimals with a comma. The query built under it must still store
                // 1.5, which is read back below.
                Assert.Equal(0, db.ExecNonQuery(TI_PDA.BD.Queries.INSERT_Queries.InsertIntoTBL_Art(new FTBLArt(1, "A001", "Água", 0, 1.5, 2)), false));
            }
            finally { System.Threading.Thread.CurrentThread.CurrentCulture = culture; }
            Assert.Equal(1.5, db.GetArtInfoCod("A001").Preco);
            db.CloseConnection();
        }
    }
}
