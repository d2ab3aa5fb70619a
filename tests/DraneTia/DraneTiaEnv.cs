using System;
using System.IO;
using QUAVADEX.BD;
using QUAVADEX.Util;
using TI_PDA.BD.TBL;
using Xunit;

namespace Enterprise.Tests.DraneTia
{
    /// <summary>
    /// A DraneTia database of its own in a temporary folder, set in the registry as the program's
    /// database folder, with the configuration loaded into Program.Config. The tests that use it run
    /// one at a time (the registry and Program are shared).
    /// </summary>
    public sealed class DraneTiaEnv : IDisposable
    {
        public string Dir { get; private set; }
        public BD_Base Db { get; private set; }

        public DraneTiaEnv(bool createDb = true)
        {
            Dir = Path.Combine(Path.GetTempPath(), "dranetia-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Dir);
            PDARegistry.BDpath = Dir;
            if (!createDb)
                return;
            Db = new BD_Base(PDARegistry.DBPathFull);
            Assert.True(Db.CreateDB(), Db.ErrMsg);
            Assert.True(TBLFactory.Create(Db), TBLFactory.ErrMsg);
            SetAdminPassword(Db);
            global::DraneTia.Program.m_Db = Db;
            global::DraneTia.Program.Config = new TBLConfig.Configuration(Db);
            global::DraneTia.Program.Config.Load();
            global::DraneTia.Program.Config.Company.NrArm = 1;
            CurrUser.SetValue(null, new QUAVADEX.Security.UsrLogIn(Db).Login("Admin", "admin"));
        }

        /// <summary>
        /// The tests' own password ("admin") for the administrator account the tables create, whose stored one is not
        /// known here: written as the login compares it (UsrCrypto.HashSHA1Dbl of name and password).
        /// </summary>
        public static void SetAdminPassword(BD_Base db)
        {
            db.PrepareQuery("UPDATE TBL_Users SET Pwd = @Pwd WHERE ID = 1");
            db.Cmd.Parameters.Clear();
            db.Cmd.Parameters.AddWithValue("@Pwd", new QUAVADEX.Security.UsrCrypto().HashSHA1Dbl("Admin", "admin"));
            Assert.Equal(1, db.ExecNonQuery());
            db.Cmd.Parameters.Clear();
        }

        static readonly System.Reflection.FieldInfo CurrUser = typeof(global::DraneTia.Program).GetField("CurrUser", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic);

        public void Dispose()
        {
            if (Db != null && !Db.IsDisposed)
                Db.Dispose();
            global::DraneTia.Program.m_Db = null;
            global::DraneTia.Program.Config = null;
            global::DraneTia.Program.LoginOK = false;
            CurrUser.SetValue(null, null);
            try { Directory.Delete(Dir, true); } catch (IOException) { }
        }
    }

    [CollectionDefinition("DraneTia", DisableParallelization = true)]
    public class DraneTiaCollection { }
}

namespace Enterprise.Tests.DraneTia
{
    /// <summary>
    /// Answers the program's message boxes (MsgBox.Info/Err) while it is alive and keeps their texts:
    /// a timer on the test's thread closes each box shown on that thread.
    /// </summary>
    public sealed class MsgBoxCloser : IDisposable
    {
        readonly System.Windows.Forms.Timer m_Timer = new System.Windows.Forms.Timer { Interval = 50 };
        public System.Collections.Generic.List<string> Texts { get; } = new System.Collections.Generic.List<string>();

        /// <summary> Also closes every other form that opens over the given one (its type names are kept in Closed) </summary>
        public MsgBoxCloser(System.Windows.Forms.Form keep) : this()
        {
            m_Timer.Tick += delegate
            {
                foreach (System.Windows.Forms.Form f in new System.Collections.ArrayList(System.Windows.Forms.Application.OpenForms))
                {
                    if (f == keep || f.GetType().Name == "MessageBoxForm" || !f.Visible || !f.Modal)
                        continue;
                    Closed.Add(f.GetType().Name);
                    f.Close();
                }
            };
        }

        public System.Collections.Generic.List<string> Closed { get; } = new System.Collections.Generic.List<string>();

        /// <summary> The answer given to each box (None closes it) </summary>
        public System.Windows.Forms.DialogResult Answer { get; set; }
        /// <summary> Called once for each other modal form that opens </summary>
        public Action<System.Windows.Forms.Form> OnDialog { get; set; }
        readonly System.Collections.Generic.HashSet<System.Windows.Forms.Form> m_Seen = new System.Collections.Generic.HashSet<System.Windows.Forms.Form>();

        public MsgBoxCloser()
        {
            m_Timer.Tick += delegate
            {
                foreach (System.Windows.Forms.Form f in new System.Collections.ArrayList(System.Windows.Forms.Application.OpenForms))
                {
                    if (f.GetType().Name != "MessageBoxForm")
                    {
                        // after this tick: boxes the dialog shows are answered by the next ones
                        // and once loaded (Mono's IsLoaded), as a form's Load may pump messages (DoEvents)
                        if (OnDialog != null && f.Modal && f.Visible && (bool)typeof(System.Windows.Forms.Form).GetProperty("IsLoaded", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(f, null) && m_Seen.Add(f))
                            f.BeginInvoke(OnDialog, f);
                        continue;
                    }
                    var field = f.GetType().GetField("msgbox_text", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
                    Texts.Add(field != null ? (string)field.GetValue(f) : f.Text);
                    if (Answer != System.Windows.Forms.DialogResult.None)
                        f.DialogResult = Answer;
                    else
                        f.Close();
                }
            };
            m_Timer.Start();
        }

        public void Dispose()
        {
            m_Timer.Dispose();
        }
    }
}
