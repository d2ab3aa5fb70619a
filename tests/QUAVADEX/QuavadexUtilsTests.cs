/*
 * Drives the Utilities tab of the main form through the Ui test harness. Each test maps dialog
 * types to handlers in ui.Dialogs, then taps one shortcut on the tab. When a dialog of that type
 * opens, its handler types into fields, clicks buttons and closes the form. Every handler is
 * registered before the tap, because dialogs opened from inside another handler need theirs ready
 * too. After the tap returns, the test checks the collected ui.Messages, the PDARegistry values,
 * files on disk or the users table.
 */
extern alias QUAVADEX013;
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using Resco.Controls.AdvancedList;
using System.Windows.Forms;
using Resco.Controls.DetailView;
using Xunit;
using PDARegistry = QUAVADEX013::RALTAREL.Util.PDARegistry;
using QUAVADEX013::QUAVADEX.Forms;
using QUAVADEX013::QUAVADEX.Ctrl;
using RALTAREL.BD;
using RALTAREL.Docum;

namespace QuavadexTests;

/// <summary>The Utilities tab: configuration, device, database and users.</summary>
[Collection("QUAVADEX")]
public class QuavadexUtilsTests
{
    /// <summary>
    /// Finds the tab by its caption and returns the one shortcut bar on it. Single throws if the
    /// caption changes or the bar is missing or duplicated.
    /// </summary>
    internal static CtrlSCutBarUtils Utils(Form_Main main)
    {
        return main.Tabs.TabPages.Cast<TabPage>().Single(p => p.Text == "Utilitários").Controls.OfType<CtrlSCutBarUtils>().Single();
    }

    /// <summary>
    /// Looks only at the form's top-level controls and expects exactly one DetailView.
    /// </summary>
    static DetailView Dv(Form f)
    {
        return f.Controls.OfType<DetailView>().Single();
    }

    [Fact]
    public void ConfigTestsConnectionAndSavesValues()
    {
        // Only this test creates a QuavadexBackOffice. The using blocks dispose it last, after the
        // main form and Ui.
        using (QuavadexBackOffice bo = new QuavadexBackOffice())
        using (Ui ui = new Ui())
        using (Form_Main main = Ui.Start())
        {
            // Clearing the value first means the later equality proves this dialog wrote it, not
            // an earlier test.
            PDARegistry.ArtSyncBeg = "";
            ui.Dialogs[typeof(Form_Config)] = f =>
            {
                Ui.Type(f, "m_pagArtiCodI", "A001");
                Ui.Click(f, "m_pagConniBtnConnTest");
                f.Close();
            };
            Ui.Tap(Utils(main), "Config");
            Assert.Contains("Conexão OK", ui.Messages);
            Assert.Equal("A001", PDARegistry.ArtSyncBeg);
        }
    }

    [Fact]
    public void DeviceInfoShowsHostAndAppVersion()
    {
        using (Ui ui = new Ui())
        using (Form_Main main = Ui.Start())
        {
            string host = null, version = null;
            ui.Dialogs[typeof(Form_Device)] = f =>
            {
                host = Dv(f).Items["m_iDevName"].Text;
                version = Dv(f).Items["m_iAppVersion"].Text;
                f.Close();
            };
            Ui.Tap(Utils(main), "Device");
            // The third argument makes the comparison ignore case.
            Assert.Equal(Environment.MachineName, host, true);
            // Expects three dot-separated numbers with exactly three digits last: 1.2.034 passes
            // and 1.2.34 fails.
            Assert.Matches(@"^\d+\.\d+\.\d{3}$", version);
        }
    }

    [Fact]
    public void DatabaseDeletedCreatedAndCounted()
    {
        using (Ui ui = new Ui())
        using (Form_Main main = Ui.Start())
        {
            string file = PDARegistry.DBPathFull.Replace('\\', '/');
            string arts = null;
            // Delete, create and info run in this order inside one handler, with file checks
            // between the taps. The info tap opens Form_InfoTables, whose handler below reads the
            // article count, and that count is 0 because the table was just recreated.
            ui.Dialogs[typeof(Form_Database)] = f =>
            {
                CtrlSCutBarDatabase bar = f.Controls.OfType<CtrlSCutBarDatabase>().Single();
                Ui.Tap(bar, "m_scutDelete");
                Assert.False(File.Exists(file));
                Ui.Tap(bar, "m_scutCreate");
                Assert.True(File.Exists(file));
                Ui.Tap(bar, "m_scutInfo");
                f.Close();
            };
            ui.Dialogs[typeof(Form_InfoTables)] = f => { arts = Dv(f).Items["m_tB_Art"].Text; f.Close(); };
            Ui.Tap(Utils(main), "DB");
            Assert.Contains("A base de dados foi eliminada.", ui.Messages);
            Assert.Contains("A base da dados foi criada com sucesso.", ui.Messages);
            Assert.Equal("0", arts);
        }
    }

    [Fact]
    public void UserAddedListedAndDeleted()
    {
        using (Ui ui = new Ui())
        using (Form_Main main = Ui.Start())
        {
            // The -1 values show whether the list handler ever ran.
            int listed = -1, left = -1;
            ui.Dialogs[typeof(Form_User)] = f =>
            {
                // Adding opens Form_EditUser (handled below); listing then opens Form_ListUser, so
                // the new user is already in the list.
                Ui.Click(f, "m_dvUseriBtnAddUser");
                Ui.Click(f, "m_dvUseriBtnListUser");
                f.Close();
            };
            ui.Dialogs[typeof(Form_ListUser)] = f =>
            {
                AdvancedList l = Ui.Find<AdvancedList>(f);
                listed = l.DataRows.Count;
                // Single throws if no row, or more than one row, is named Operador.
                l.ActiveRowIndex = Enumerable.Range(0, listed).Single(i => (string)l.DataRows[i]["UsrName"] == "Operador");
                // The ButtonClick event cannot be raised from outside AdvancedList, so its backing
                // delegate is read by reflection and called as if buttonCell2 were pressed on the
                // selected row. The count then drops from 2 to 1.
                var h = (ButtonEventHandler)typeof(AdvancedList).GetField("ButtonClick", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(l);
                h(l, new CellEventArgs(l.SelectedRow, Ui.Field<Cell>(f, "buttonCell2"), l.ActiveRowIndex, 0));
                left = l.DataRows.Count;
                f.Close();
            };
            ui.Dialogs[typeof(Form_EditUser)] = f =>
            {
                Ui.Type(f, "m_dviUsrname", "Operador");
                Ui.Type(f, "m_dvipwd", "segredo");
                Ui.Type(f, "m_dviconfnewpwd", "segredo");
                Ui.Press(f, 0);
            };
            Ui.Tap(Utils(main), "User");
            Assert.Contains("O utilizador foi adicionado.", ui.Messages);
            Assert.Equal(2, listed);
            Assert.Equal(1, left);
            // The failed login shows the removal reached the database, not only the list.
            using (CUsers users = new CUsers(main.DB))
                Assert.False(users.Login("Operador", "segredo"));
        }
    }

    [Fact]
    public void PasswordChangedForTheSignedInUser()
    {
        using (Ui ui = new Ui())
        using (Form_Main main = Ui.Start())
        {
            ui.Dialogs[typeof(Form_User)] = f => { Ui.Click(f, "m_dvUseriBtnChangePwd"); f.Close(); };
            // In the change-password flow the dialog takes the current password, the new one and
            // its confirmation, but no user name. The change applies to the signed-in user.
            ui.Dialogs[typeof(Form_EditUser)] = f =>
            {
                Ui.Type(f, "m_dvipwd", "admin");
                Ui.Type(f, "m_dvinewpwd", "nova");
                Ui.Type(f, "m_dviconfnewpwd", "nova");
                Ui.Press(f, 0);
            };
            Ui.Tap(Utils(main), "User");
            Assert.Contains("A palavra passe foi alterada.", ui.Messages);
            using (CUsers users = new CUsers(main.DB))
            {
                Assert.True(users.Login("Admin", "nova"));
                // The old password must now be rejected as well, so the change replaced it rather
                // than adding a second credential.
                Assert.False(users.Login("Admin", "admin"));
            }
        }
    }
}
