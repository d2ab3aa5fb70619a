/*
 * Runs the Sync screen against a local QuavadexBackOffice server that refuses the device licence,
 * and then drives each table's import directly, as Sincronize does once registration has passed.
 * Count reads row totals from the device database, and TapSync opens the Sync screen and taps one
 * of its shortcuts. Import builds the command, request and response for a shortcut and sends them
 * on Sincronize's own HTTP connection. The tests write reply files into the server's Data folder
 * before importing, and read its output back with Text. Message boxes raised on the way are
 * answered and recorded by the Ui timer.
 */
extern alias QUAVADEX013;
extern alias RALTAREL012;
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using PDARegistry = QUAVADEX013::RALTAREL.Util.PDARegistry;
using QUAVADEX013::QUAVADEX.Forms;
using QUAVADEX013::QUAVADEX.Ctrl;
using QUAVADEX013::QUAVADEX.Xml;
using HttpBase = RALTAREL012::QUAVADEX.Conn.HttpBase;
using RALTAREL.BD;
using RALTAREL.Xml;

namespace QuavadexTests;

/// <summary>
/// The Sync screen (Utilitários > Sincronização) against the back-office stand-in, which refuses the device licence
/// that Sincronize registers before each import: the data exchange is tested from there on, as Sincronize runs it
/// (each table's import with its list, QuavadexListTests).
/// </summary>
[Collection("QUAVADEX")]
public class QuavadexSyncTests
{
    /// <summary>
    /// Opens its own DBObj on the program's database path and returns SELECT COUNT(*) for the
    /// table; the table name is put straight into the SQL.
    /// </summary>
    internal static int Count(string table)
    {
        using (DBObj db = new DBObj(PDARegistry.DBPathFull))
        {
            db.OpenConnection();
            return db.ExecScalar<int>("SELECT COUNT(*) FROM " + table);
        }
    }

    /// <summary>
    /// Shows Form_Syncronize and pumps messages once so it loads, then taps the named shortcut on
    /// its single CtrlSCutBarSyncronize; the form is disposed when the tap returns.
    /// </summary>
    internal static void TapSync(string shortcut)
    {
        using (Form_Syncronize f = new Form_Syncronize())
        {
            f.Show();
            Application.DoEvents();
            Ui.Tap(f.Controls.OfType<CtrlSCutBarSyncronize>().Single(), shortcut);
        }
    }

    /// <summary>
    /// What Sincronize's import of the shortcut runs once DeveiceRegister has passed: its request sent on Sincronize's
    /// connection and the stand-in's reply (one page) parsed into the tables.
    /// </summary>
    internal static void Import(Form_Main main, string shortcut, params string[] docs)
    {
        (CmdRequest cmd, XmlRequest request, XmlResponse response) = shortcut switch
        {
            "Artigos" => (CmdRequest.Artigo, (XmlRequest)new XmlArt.Request(0, 0, 0, 20000101, true), (XmlResponse)new XmlArt.Response(main.DB)),
            "Terceiros" => (CmdRequest.Terceiro, new XmlTerc.Request(null, null, 20000101, 0), new XmlTerc.Response(main.DB)),
            "MPag" => (CmdRequest.FormPag, new XmlMPag.Request(1), new XmlMPag.Response(main.DB)),
            "CPag" => (CmdRequest.CondPag, new XmlCPag.Request(), new XmlCPag.Response(main.DB)),
            "MExp" => (CmdRequest.ModoExp, new XmlMExp.Request(), new XmlMExp.Response(main.DB)),
            "MotivoReg" => (CmdRequest.ModoRFor, new XmlMReg.Request(), new XmlMReg.Response(main.DB)),
            _ => (CmdRequest.Documento, new XmlDoc.Request(false, false, 0, 0, 0, true, docs), new XmlDoc.Response(main.DB)),
        };
        // Sincronize's own connection, made from the licence as its imports use it
        QUAVADEX013::QUAVADEX_Conn.Sincronize sync = new QUAVADEX013::QUAVADEX_Conn.Sincronize(main.DB);
        // Sincronize keeps its HttpBase in the private field m_http, so it is read by reflection
        // to send the request and to report the last error when Connect fails.
        HttpBase http = (HttpBase)typeof(QUAVADEX013::QUAVADEX_Conn.Sincronize).GetField("m_http", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(sync);
        // The tuple switch above sends any shortcut other than the six named ones as a Documento
        // request carrying the docs given; the requests for Artigos and Terceiros ask from date
        // 20000101.
        Assert.True(sync.Connect(), http.GetLastError());
        // SendAndReceive must return 0, and response.ReadData parses the one reply page into the
        // tables of main.DB.
        Assert.Equal(0, http.SendAndReceive(XmlServices.Cmd(cmd), false, request.Length, request.SendData, response.ReadData));
    }

    [Fact]
    public void ImportFromTheSyncScreenStopsAtTheRefusedLicence()
    {
        using (QuavadexBackOffice bo = new QuavadexBackOffice())
        using (Ui ui = new Ui())
        using (Form_Main main = Ui.Start())
        {
            // The tap goes through DeveiceRegister, which the server refuses, so the last message
            // recorded is the refusal and no article reaches TBL_Art.
            TapSync("Artigos");
            Assert.Equal("Licença não registada no servidor", ui.Messages.Last());
            Assert.Equal(0, Count("TBL_Art"));
        }
    }

    [Fact]
    public void DocumentImportedWithItsLines()
    {
        using (QuavadexBackOffice bo = new QuavadexBackOffice())
        using (Ui ui = new Ui())
        using (Form_Main main = Ui.Start())
        {
            // Articles and third parties come from the server's sample data before the document
            // that names Ter 1 and Sku 1 and 2.
            Import(main, "Artigos");
            Import(main, "Terceiros");
            QuavadexDocumentTests.DocType(main, "E001");
            // The server's ListDoc.xml holds one document, E001/7, with two lines, so the import
            // should give one header row and two line rows.
            File.WriteAllText(Path.Combine(bo.Data, "ListDoc.xml"), "<root><DOC DocID=\"E001/7\" NrRecs=\"2\"><Header><Ter>1</Ter><DtDoc>20261213</DtDoc><DtLim>20261213</DtLim></Header>"
                + "<Line><Sku>1</Sku><Qtd>4</Qtd></Line><Line><Sku>2</Sku><Qtd>5</Qtd></Line></DOC></root>");
            Import(main, "Documentos", "E001/7");
            Assert.Equal(1, Count("TBL_DocFch"));
            Assert.Equal(2, Count("TBL_DocLan"));
        }
    }

    [Fact]
    public void DocumentImportedWithAccentedNoteSentBackWhole()
    {
        using (QuavadexBackOffice bo = new QuavadexBackOffice())
        using (Ui ui = new Ui())
        using (Form_Main main = Ui.Start())
        {
            Import(main, "Artigos");
            Import(main, "Terceiros");
            QuavadexDocumentTests.DocType(main, "E002");
            File.WriteAllText(Path.Combine(bo.Data, "ListDoc.xml"), "<root><DOC DocID=\"E002/8\" NrRecs=\"1\"><Header><Ter>1</Ter><DtDoc>20261213</DtDoc><DtLim>20261213</DtLim><Obs>Entregar no armazém</Obs></Header>"
                + "<Line><Sku>1</Sku><Qtd>4</Qtd></Line></DOC></root>");
            Import(main, "Documentos", "E002/8");
            // The note goes back in the request: its bytes, not its characters, make the declared length.
            QuavadexDocumentTests.Send(main, "E002");
            // The server's PickList must hold the note with its accented letter and its last
            // characters intact.
            Assert.Contains("obs=\"Entregar no armazém\"", bo.Text("PickList"));
        }
    }

    [Fact]
    public void DocumentLinesWithPointDecimalsImportedOnAPortugueseDevice()
    {
        using (QuavadexBackOffice bo = new QuavadexBackOffice())
        using (Ui ui = new Ui())
        using (Form_Main main = Ui.Start())
        {
            Import(main, "Artigos");
            Import(main, "Terceiros");
            QuavadexDocumentTests.DocType(main, "E001");
            // The quantities in the reply use a point as the decimal separator.
            File.WriteAllText(Path.Combine(bo.Data, "ListDoc.xml"), "<root><DOC DocID=\"E001/7\" NrRecs=\"1\"><Header><Ter>1</Ter><DtDoc>20261213</DtDoc><DtLim>20261213</DtLim></Header>"
                + "<Line><Sku>1</Sku><Qtd>2.5</Qtd><UnBru>1.25</UnBru></Line></DOC></root>");
            System.Globalization.CultureInfo culture = System.Threading.Thread.CurrentThread.CurrentCulture;
            // pt-PT uses a comma as the decimal separator, so the import runs under it to show
            // that point decimals are still read; the finally block restores the thread's culture
            // for the tests that follow.
            System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("pt-PT");
            try
            {
                Import(main, "Documentos", "E001/7");
            }
            finally
            {
                System.Threading.Thread.CurrentThread.CurrentCulture = culture;
            }
            using (DBObj db = new DBObj(PDARegistry.DBPathFull))
            {
                db.OpenConnection();
                // Each column is read as object and converted, so 2.5 and 1.25 are compared as
                // doubles whatever the column's type.
                Assert.Equal(2.5, Convert.ToDouble(db.ExecScalar<object>("SELECT Qtd FROM TBL_DocLan")));
                Assert.Equal(1.25, Convert.ToDouble(db.ExecScalar<object>("SELECT UniB FROM TBL_DocLan")));
            }
        }
    }

    [Fact]
    public void EmptyReplyWithAServerErrorIsAnError()
    {
        // an empty root is "nothing to import" only without rc/err: each table's import keeps the server's error
        foreach (XmlResponse response in new XmlResponse[] { new XmlArt.Response(null), new XmlMPag.Response(null),
            new XmlCPag.Response(null), new XmlMExp.Response(null), new XmlMReg.Response(null) })
            Assert.Equal(-10000, response.ReadData(new System.Text.StringBuilder("<root err=\"Base de dados indisponível\"/>"), 0));
    }

    [Fact]
    public void ArticleMarkedForDeletionNotInsertedWhenUnknown()
    {
        using (QuavadexBackOffice bo = new QuavadexBackOffice())
        using (Ui ui = new Ui())
        using (Form_Main main = Ui.Start())
        {
            // SKU 9 carries toDel="S" and is not in the device database; only SKU 1 should be
            // inserted.
            File.WriteAllText(Path.Combine(bo.Data, "Artigos.xml"), "<root><SKULIST NrRecs=\"2\">"
                + "<SKU ID=\"1\" code=\"A001\" Ctr=\"0\" IVA=\"23\" Prc=\"1.50\" TpArt=\"0\"><Dsc>Água</Dsc></SKU>"
                + "<SKU ID=\"9\" code=\"Z009\" Ctr=\"0\" IVA=\"23\" Prc=\"2.00\" TpArt=\"0\" toDel=\"S\"><Dsc>Retirado</Dsc></SKU>"
                + "</SKULIST></root>");
            Import(main, "Artigos");
            Assert.Equal(1, Count("TBL_Art"));
        }
    }
}
