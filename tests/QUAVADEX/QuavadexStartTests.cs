extern alias QUAVADEX013;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Data.SqlServerCe;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;
using Resco.Controls.OutlookControls;
using Xunit;
using PDARegistry = QUAVADEX013::RALTAREL.Util.PDARegistry;
using QUAVADEX013::QUAVADEX.Forms;
using QUAVADEX013::QUAVADEX.Ctrl;

namespace QuavadexTests;

/// <summary>013's tests share the registry and the screens, so they run one at a time.</summary>
[CollectionDefinition("QUAVADEX")]
public class QuavadexCollection { }

/// <summary>
/// Scaffolding of 013's tests: a fresh database folder set in the registry, modal message boxes and
/// dialogs answered from a timer on the test thread, the back-office stand-in on 127.0.0.1.
/// </summary>
internal sealed class Ui : IDisposable
{
    public readonly List<string> Messages = new List<string>();
    /// <summary>Answer given to message boxes (Yes/OK when Yes, else No/Cancel).</summary>
    public bool Yes = true;
    /// <summary>Handlers for other modal forms, by form type; each runs once per form shown.</summary>
    public readonly Dictionary<Type, Action<Form>> Dialogs = new Dictionary<Type, Action<Form>>();
    readonly HashSet<Form> m_done = new HashSet<Form>();
    readonly Timer m_timer = new Timer { Interval = 50 };
    static readonly List<string> s_dirs = new List<string>();
    Exception m_failed;

    public Ui()
    {
        m_timer.Tick += delegate
        {
            foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
            {
                if (f.GetType().FullName == "System.Windows.Forms.MessageBox+MessageBoxForm")
                {
                    Messages.Add((string)f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f));
                    MessageBoxButtons b = (MessageBoxButtons)f.GetType().GetField("msgbox_buttons", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f);
                    bool yesNo = b == MessageBoxButtons.YesNo || b == MessageBoxButtons.YesNoCancel;
                    f.DialogResult = b == MessageBoxButtons.OK ? DialogResult.OK
                        : b == MessageBoxButtons.RetryCancel ? (Yes ? DialogResult.Retry : DialogResult.Cancel)
                        : Yes ? (yesNo ? DialogResult.Yes : DialogResult.OK) : (yesNo ? DialogResult.No : DialogResult.Cancel);
                }
                // a form's Load may pump messages (DoEvents): it is answered once loaded (Mono's IsLoaded)
                else if (Dialogs.ContainsKey(f.GetType()) && f.Visible && (bool)typeof(Form).GetProperty("IsLoaded", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f, null) && m_done.Add(f))
                {
                    Action<Form> h = Dialogs[f.GetType()];
                    // A handler that fails or leaves its form open fails the test, and the form is closed: left open, it
                    // would hold the test forever.
                    f.BeginInvoke((Action)(() =>
                    {
                        try { h(f); } catch (Exception e) { m_failed = m_failed ?? e; }
                        if (!f.IsDisposed)
                            f.BeginInvoke((Action)(() => { if (f.Visible && f.DialogResult == DialogResult.None) { m_failed = m_failed ?? new Exception(f.Name + " left open"); f.Close(); } }));
                    }));
                }
            }
        };
        m_timer.Start();
    }

    public void Dispose()
    {
        m_timer.Stop();
        m_timer.Dispose();
        foreach (string dir in s_dirs)
            Directory.Delete(dir, true);
        s_dirs.Clear();
        if (m_failed != null)
            throw new Exception("dialog handler failed", m_failed);
    }

    /// <summary>
    /// What Program.Main runs before Form_Main, then a fresh, empty database folder as the program's DB path (removed when
    /// the test's Ui is disposed).
    /// </summary>
    public static string NewDbFolder()
    {
        PDARegistry.InitRegistryConfig();
        RALTAREL.Msg.MsgBox.SetDefaultButtonLabelsPT();
        string dir = Path.Combine(Path.GetTempPath(), "quavadex_" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(dir);
        s_dirs.Add(dir);
        PDARegistry.DBPath = dir;
        return dir;
    }

    /// <summary>Form_Main shown on a new database and logged in as the administrator the tables create.</summary>
    public static Form_Main Start()
    {
        NewDbFolder();
        Form_Main main = new Form_Main(IntPtr.Zero);
        main.Show();
        Application.DoEvents();
        SetAdminPassword("admin");
        Assert.True(main.Login("Admin", "admin"));
        return main;
    }

    /// <summary>
    /// The tests' own password for the administrator account the tables create (the one it is created with is not known),
    /// stored as CUsers.Login compares it: SHA1 of the name's and the password's SHA1.
    /// </summary>
    public static void SetAdminPassword(string pwd)
    {
        using (SHA1 sha = SHA1.Create())
        using (RALTAREL.BD.DBObj db = new RALTAREL.BD.DBObj(PDARegistry.DBPathFull))
        {
            byte[] hash = sha.ComputeHash(sha.ComputeHash(Encoding.Default.GetBytes("Admin")).Concat(sha.ComputeHash(Encoding.Default.GetBytes(pwd))).ToArray());
            db.OpenConnection();
            Assert.Equal(1, db.ExecNonQuery("UPDATE TBL_Users SET Pwd = @Pwd WHERE ID = 1", new SqlCeParameter("@Pwd", hash)));
            db.CloseConnection();
        }
    }

    /// <summary>A tap on a DetailView item (link, button) of a form.</summary>
    public static void Click(Form f, string itemName)
    {
        Resco.Controls.DetailView.Item item = Find<Resco.Controls.DetailView.DetailView>(f).Items[itemName];
        typeof(Resco.Controls.DetailView.Item).GetMethod("OnClicked", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(item, null);
    }

    /// <summary>A value typed into a DetailView item of a form (its Changed events are raised).</summary>
    public static void Type(Form f, string itemName, object value)
    {
        Resco.Controls.DetailView.Item item = Find<Resco.Controls.DetailView.DetailView>(f).Items[itemName];
        typeof(Resco.Controls.DetailView.Item).GetMethod("SetValue", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(item, new object[] { value, true });
    }

    /// <summary>A tap on an item of a form's bottom bar (0 left, 1 keyboard, 2 right).</summary>
    public static void Press(Form f, int item)
    {
        Resco.Controls.CommonControls.ToolbarControl bar = (Resco.Controls.CommonControls.ToolbarControl)typeof(Form_Base)
            .GetField("m_tBarWinMenuBottom", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f);
        bar.SelectedIndex = item;
        typeof(Resco.Controls.CommonControls.ToolbarControl).GetMethod("OnItemEntered", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(bar, new object[] { EventArgs.Empty });
    }

    /// <summary>The first control of type T under root (depth first).</summary>
    public static T Find<T>(Control root) where T : Control
    {
        foreach (Control c in root.Controls)
        {
            T t = c as T ?? Find<T>(c);
            if (t != null) return t;
        }
        return null;
    }

    /// <summary>A private field of an object (designer controls of the screens).</summary>
    public static T Field<T>(object o, string name)
    {
        return (T)o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(o);
    }

    /// <summary>A tap on a shortcut of a shortcut bar (its ShortcutEntered).</summary>
    public static void Tap(CtrlSCutBar bar, string shortcutName)
    {
        OutlookShortcutBar sb = bar.Controls.OfType<OutlookShortcutBar>().Single();
        for (int g = 0; g < sb.Groups.Count; g++)
            for (int k = 0; k < sb.Groups[g].Shortcuts.Count; k++)
                if (sb.Groups[g].Shortcuts[k].Name == shortcutName)
                {
                    sb.SelectedIndex = g;
                    var h = (SelectedIndexChangedEventHandler)typeof(OutlookShortcutBar).GetField("ShortcutEntered", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(sb);
                    h(sb, new SelectedIndexChangedEventArgs(g, k));
                    return;
                }
        throw new ArgumentException("no shortcut " + shortcutName);
    }
}

/// <summary>TaltaNor's back-office stand-in on its sample data, with QUAVADEX's registry pointed at it.</summary>
internal sealed class QuavadexBackOffice : TaltaNorTests.BackOfficeServer
{
    public QuavadexBackOffice() : base(true)
    {
        PDARegistry.ServerAddr = "127.0.0.1";
        PDARegistry.ServerPort = (uint)Port;
        PDARegistry.DevLicense = "123456";
    }

    /// <summary>What the stand-in holds of a table.</summary>
    public string Text(string table)
    {
        string f = Path.Combine(Data, table + ".xml");
        return File.Exists(f) ? File.ReadAllText(f, System.Text.Encoding.Default) : "";
    }
}

[Collection("QUAVADEX")]
public class QuavadexStartTests
{
    [Fact]
    public void StartCreatesDatabaseAndAdminSeesEveryTab()
    {
        using (Ui ui = new Ui())
        using (Form_Main main = Ui.Start())
        {
            Assert.True(File.Exists(PDARegistry.DBPathFull.Replace('\\', '/')));
            Assert.Equal(new[] { "Documentos", "C.Corrente", "Artigos", "Terceiros", "Tabelas", "Utilitários" },
                main.Tabs.TabPages.Cast<TabPage>().Select(p => p.Text).ToArray());
        }
    }

    [Fact]
    public void LoginWithWrongPasswordRefused()
    {
        using (Ui ui = new Ui())
        {
            Ui.NewDbFolder();
            using (Form_Main main = new Form_Main(IntPtr.Zero))
            {
                main.Show();
                Application.DoEvents();
                Assert.False(main.Login("Admin", "errada"));
                Assert.Null(main.User);
                Assert.Empty(main.Tabs.TabPages);
                Assert.Single(ui.Messages);
            }
        }
    }

    [Fact]
    public void DatabaseFolderDialogShowsOkInWhiteOnItsBlackBottomBar()
    {
        using (Form_InputDatabasePath dlg = new Form_InputDatabasePath())
        {
            Control bar = Ui.Field<Control>(dlg, "m_tBarWinMenuBottom");
            using (System.Drawing.Bitmap bmp = new System.Drawing.Bitmap(bar.Width, bar.Height))
            {
                bar.DrawToBitmap(bmp, new System.Drawing.Rectangle(0, 0, bar.Width, bar.Height));
                // the left item "OK", 100 px wide
                int[] px = Enumerable.Range(0, 100 * bar.Height).Select(i => bmp.GetPixel(i % 100, i / 100).ToArgb()).ToArray();
                Assert.Contains(System.Drawing.Color.Black.ToArgb(), px);
                Assert.Contains(System.Drawing.Color.White.ToArgb(), px);
            }
        }
    }

    [Fact]
    public void WithNoDatabasePathTheStartAsksForIt()
    {
        using (Ui ui = new Ui())
        {
            string dir = Ui.NewDbFolder();
            PDARegistry.DBPath = "";
            ui.Dialogs[typeof(Form_InputDatabasePath)] = f => Ui.Press(f, 2); // Cancelar: the program ends
            using (Form_Main main = new Form_Main(IntPtr.Zero)) { main.Show(); Application.DoEvents(); Assert.True(main.IsDisposed); }
            ui.Dialogs[typeof(Form_InputDatabasePath)] = f => { Ui.Type(f, "m_iInput", dir); Ui.Press(f, 0); };
            using (Form_Main main = new Form_Main(IntPtr.Zero))
            {
                main.Show();
                Application.DoEvents();
                Assert.Equal(dir, PDARegistry.DBPath);
                Assert.True(File.Exists(Path.Combine(dir, PDARegistry.DB_NAME)));
                Ui.SetAdminPassword("admin");
                Assert.True(main.Login("Admin", "admin"));
            }
        }
    }
}
