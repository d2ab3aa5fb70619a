extern alias QUAVADEX013;
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using PDARegistry = QUAVADEX013::RALTAREL.Util.PDARegistry;
using QUAVADEX013::QUAVADEX.Forms;
using QUAVADEX013::QUAVADEX.Ctrl;
using RALTAREL.BD;

namespace QuavadexTests;

/// <summary>The Sync screen (Utilitários > Sincronização) against the back-office stand-in.</summary>
[Collection("QUAVADEX")]
public class QuavadexSyncTests
{
    internal static int Count(string table)
    {
        using (DBObj db = new DBObj(PDARegistry.DBPathFull))
        {
            db.OpenConnection();
            return db.ExecScalar<int>("SELECT COUNT(*) FROM " + table);
        }
    }

    internal static void TapSync(string shortcut)
    {
        using (Form_Syncronize f = new Form_Syncronize())
        {
            f.Show();
            Application.DoEvents();
            Ui.Tap(f.Controls.OfType<CtrlSCutBarSyncronize>().Single(), shortcut);
        }
    }

    [Theory]
    [InlineData("Artigos", "TBL_Art")]
    [InlineData("Terceiros", "TBL_Terc")]
    [InlineData("MPag", "TBL_MPag")]
    [InlineData("CPag", "TBL_CPag")]
    [InlineData("MExp", "TBL_MExp")]
    [InlineData("MotivoReg", "TBL_MotReg")]
    public void ManualImportFillsTableFromBackOffice(string shortcut, string table)
    {
        using (QuavadexBackOffice bo = new QuavadexBackOffice())
        using (Ui ui = new Ui())
        using (Form_Main main = Ui.Start())
        {
            Assert.Equal(0, Count(table));
            TapSync(shortcut);
            Assert.Equal("Importação efetuada com sucesso.", ui.Messages.Last());
            Assert.True(Count(table) > 0);
        }
    }

    [Fact]
    public void AutomaticImportRunsTheListedImportsInSequence()
    {
        using (QuavadexBackOffice bo = new QuavadexBackOffice())
        using (Ui ui = new Ui())
        using (Form_Main main = Ui.Start())
        {
            PDARegistry.TpDocAutoSyncInput = "A;T;R";
            TapSync("InFromServer");
            Assert.True(Count("TBL_Art") > 0);
            Assert.True(Count("TBL_Terc") > 0);
            Assert.True(Count("TBL_MotReg") > 0);
        }
    }

    [Fact]
    public void DocumentImportedWithItsLines()
    {
        using (QuavadexBackOffice bo = new QuavadexBackOffice())
        using (Ui ui = new Ui())
        using (Form_Main main = Ui.Start())
        {
            TapSync("Artigos");
            TapSync("Terceiros");
            QuavadexDocumentTests.DocType(main, "E001");
            File.WriteAllText(Path.Combine(bo.Data, "ListDoc.xml"), "<root><DOC DocID=\"E001/7\" NrRecs=\"2\"><Header><Ter>1</Ter><DtDoc>20261213</DtDoc><DtLim>20261213</DtLim></Header>"
                + "<Line><Sku>1</Sku><Qtd>4</Qtd></Line><Line><Sku>2</Sku><Qtd>5</Qtd></Line></DOC></root>");
            ui.Dialogs[typeof(Form_ImportDoc)] = f =>
            {
                Ui.Type(f, "m_iDocList", "E001/7");
                Ui.Press(f, 0);
            };
            TapSync("Documentos");
            Assert.Equal("Importação efetuada com sucesso.", ui.Messages.Last());
            Assert.Equal(1, Count("TBL_DocFch"));
            Assert.Equal(2, Count("TBL_DocLan"));
        }
    }
}
