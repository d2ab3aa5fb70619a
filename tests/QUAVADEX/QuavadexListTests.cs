/*
 * Checks the list screens opened from the shortcut bars of the main tabs. Each test imports a
 * table from the back-office server and taps a shortcut. The registered Form_ListTableData handler
 * records how many rows the list shows and closes it. That count is compared with the table's row
 * count, or with one after a code filter.
 */
extern alias QUAVADEX013;
using System;
using System.Linq;
using System.Windows.Forms;
using Resco.Controls.AdvancedList;
using Xunit;
using QUAVADEX013::QUAVADEX.Forms;
using QUAVADEX013::QUAVADEX.Ctrl;

namespace QuavadexTests;

/// <summary>The Articles, Third parties and Tables tabs: lists of the imported tables and their search.</summary>
[Collection("QUAVADEX")]
public class QuavadexListTests
{
    /// <summary>
    /// Single throws when the tab title is missing or its page holds more than one shortcut bar, so
    /// a changed layout fails here.
    /// </summary>
    internal static CtrlSCutBar Bar(Form_Main main, string tab)
    {
        return main.Tabs.TabPages.Cast<TabPage>().Single(p => p.Text == tab).Controls.OfType<CtrlSCutBar>().Single();
    }

    [Theory]
    [InlineData("Artigos", "Art", "Artigos", "TBL_Art")]
    [InlineData("Terceiros", "Terc", "Terceiros", "TBL_Terc")]
    [InlineData("Tabelas", "MPag", "MPag", "TBL_MPag")]
    [InlineData("Tabelas", "CPag", "CPag", "TBL_CPag")]
    [InlineData("Tabelas", "MExp", "MExp", "TBL_MExp")]
    [InlineData("Tabelas", "MRegF", "MotivoReg", "TBL_MotReg")]
    public void ListShowsEveryImportedRow(string tab, string shortcut, string import, string table)
    {
        using (QuavadexBackOffice bo = new QuavadexBackOffice())
        using (Ui ui = new Ui())
        using (Form_Main main = Ui.Start())
        {
            QuavadexSyncTests.Import(main, import);
            int rows = -1;
            // rows stays -1 if the list form never opened, which fails both asserts below.
            ui.Dialogs[typeof(Form_ListTableData)] = f => { rows = Ui.Find<AdvancedList>(f).DataRows.Count; f.Close(); };
            Ui.Tap(Bar(main, tab), shortcut);
            // Requiring a positive count as well catches an import that brought no rows, where
            // zero would equal zero.
            Assert.Equal(QuavadexSyncTests.Count(table), rows);
            Assert.True(rows > 0);
        }
    }

    [Fact]
    public void ArticleSearchByCodeKeepsTheMatchingRow()
    {
        using (QuavadexBackOffice bo = new QuavadexBackOffice())
        using (Ui ui = new Ui())
        using (Form_Main main = Ui.Start())
        {
            QuavadexSyncTests.Import(main, "Artigos");
            int rows = -1;
            ui.Dialogs[typeof(Form_ListTableData)] = f =>
            {
                CtrlAdvListTableData list = Ui.Find<CtrlAdvListTableData>(f);
                // The filter is read when the search button is clicked, so the text is set first;
                // A002 must leave a single row.
                Ui.Field<TextBox>(list, "m_tb_Filter").Text = "A002";
                Ui.Field<Button>(list, "m_btn_search").PerformClick();
                rows = Ui.Find<AdvancedList>(f).DataRows.Count;
                f.Close();
            };
            Ui.Tap(Bar(main, "Artigos"), "Art");
            Assert.Equal(1, rows);
        }
    }
}
