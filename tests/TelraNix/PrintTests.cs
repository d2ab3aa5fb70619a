/*
 * Tests that the print parsers turn a form definition into printer output. Each test writes a form
 * definition to a temporary file, builds a parser for one of the small in-memory data sources
 * below, and runs it against a printer. Most tests use the ASCII printer on the file port and
 * compare the bytes in out.prn, so each bracketed field's width in the definition must match the
 * padded value in the expected text. The parser classes are generic over the data source type and
 * also take the definition path, an instance of the source, the definition's encoding and the
 * printer.
 */
using System;
using System.IO;
using System.Text;
using TelraNix;
using Xunit;

public class PrintTests : IDisposable
{
    /// <summary>
    /// xUnit creates a new instance for each test, so each test gets its own temporary definition
    /// file, which Dispose deletes.
    /// </summary>
    readonly string m_Def = Path.GetTempFileName();

    public void Dispose() { File.Delete(m_Def); }

    // The ASCII printer, without its init sequence, connected to the file port (out.prn).
    static PrnAscii FilePrinter()
    {
        // The printer is opened, then the init sequence is turned off so out.prn holds only the
        // form's text, then the port is chosen, and only then connected.
        PrnAscii prn = new PrnAscii();
        prn.Open();
        prn.SetInitSequence(false);
        ((PrinterAscii)prn).SetLastPort(TelraNix.Util.PORT.FILE);
        int port;
        Assert.True(prn.Connect(IntPtr.Zero, true, true, out port));
        return prn;
    }

    // Stock list data source with two articles.
    class Stock : PrintListagemArtigos
    {
        /// <summary>
        /// Two records, so a repeated line in a form should print exactly twice.
        /// </summary>
        readonly PrintArtigoRecord[] m_Art = {
            new PrintArtigoRecord { CodArt = "A1", DesignArt = "Açúcar", QtdLog = 12 },
            new PrintArtigoRecord { CodArt = "B22", DesignArt = "Sal", QtdLog = 3 } };
        int m_Pos;
        public override void Init() { }
        public override void Terminate() { }
        /// <summary>
        /// FirstLine resets the cursor to the first article and always reports a line, so the
        /// source is never empty.
        /// </summary>
        public override bool FirstLine() { m_Pos = 0; Artigos = m_Art[0]; return true; }
        public override bool PrevLine() { return false; }
        /// <summary>
        /// The pre-increment moves past the current article; with two articles the first call loads
        /// index 1 and the second returns false.
        /// </summary>
        public override bool NextLine() { if (++m_Pos >= m_Art.Length) return false; Artigos = m_Art[m_Pos]; return true; }
        public override void SetTpListagem(TpListArt tpListagem) { m_TipoListagem = tpListagem; }
        public override string ListDocsE { get; protected set; }
        public override bool FirstLineDetalhe() { return false; }
        public override bool PrevLineDetalhe() { return false; }
        public override bool NextLineDetalhe() { return false; }
    }

    // Current-account document with no third-party record.
    class CCDocument : PrintDocCCorrente
    {
        /// <summary>
        /// Only NrDoc is set, so the third-party fields have no data and print as zero or blank in
        /// the test below.
        /// </summary>
        public CCDocument() : base(1, 5) { CCDoc = new PrintRecordCCorrente { NrDoc = 5 }; }
        public override bool IsCliente() { return true; }
        public override bool IsCredito() { return false; }
        public override void Init() { }
        public override void Terminate() { }
        public override bool FirstLine() { return true; }
        public override bool PrevLine() { return false; }
        public override bool NextLine() { return false; }
    }

    // Sales document with no lines.
    class SaleDocument : PrintDoc
    {
        public SaleDocument() : base(1, 5) { }
        public override bool IsDocEntrada() { return false; }
        public override bool IsTpDocCertificado() { return false; }
        public override string ListDocsE { get; protected set; }
        public override bool IsDocAnulado() { return false; }
        public override void Init() { }
        public override void Terminate() { }
        public override bool FirstLine() { return false; }
        public override bool PrevLine() { return false; }
        public override bool NextLine() { return false; }
    }

    // Document list holding one customer document.
    class CustomerDocs : PrintListagemDocs
    {
        /// <summary>
        /// Sets NrCli to 7, which the last test expects to see printed.
        /// </summary>
        public CustomerDocs() : base(0, 0, TpListDoc.Todos) { Terceiro = new PrintTercRecord { NrCli = 7, NrFor = 0 }; }
        public override void SetTpListagem(TpListDoc tpListDoc) { m_TipoListagem = tpListDoc; }
        public override bool IsCliente() { return true; }
        public override string ListDocsE { get; protected set; }
        public override decimal TotalDesconto() { return 0; }
        public override decimal TotalIVAIncidente() { return 0; }
        public override decimal TotalIVAValor() { return 0; }
        public override decimal TotalTotalBruto() { return 0; }
        public override decimal TotalTotalDoc() { return 0; }
        public override decimal TotalTotalLiquido() { return 0; }
        public override bool IsEndSerie() { return false; }
        public override void Init() { }
        public override void Terminate() { }
        public override bool FirstLine() { return true; }
        public override bool PrevLine() { return false; }
        public override bool NextLine() { return false; }
    }

    string Def(string text)
    {
        // Written in code page 1252 so accented text is stored as single bytes; the tests pass the
        // same encoding to each parser.
        File.WriteAllText(m_Def, text, Encoding.GetEncoding(1252));
        return m_Def;
    }

    [Fact]
    public void StockListPrintsToFilePort()
    {
        // Field width counts the brackets: [VA       ] is 11 characters, so the value "Original"
        // is padded to 11, and [QL ] right-aligns 12 as "   12". The trailing [[ is not printed,
        // and the article line appears once per record.
        string def = Def("STOCK [VA       ]\r\n[C   ] [D       ] [QL ][[\r\n[[FIM\r\n");
        PrnAscii prn = FilePrinter();
        Assert.Equal(0, new ParsePrintListagemArtigos<Stock>(def, new Stock(), Encoding.GetEncoding(1252), prn).DoJob(1));
        prn.Close();

        // The output is compared in code page 437, so the accented name must come out in that
        // encoding even though the definition is in 1252.
        byte[] expected = Encoding.GetEncoding(437).GetBytes(
            "STOCK Original   \r\nA1     Açúcar        12\r\nB22    Sal            3\r\n\r\n");
        Assert.Equal(expected, File.ReadAllBytes("out.prn"));
    }

    [Fact]
    public void StockListPrintsAGraphicPage()
    {
        // The PDF model's settings, saved as the printer setup screen does, make it the printer in use.
        Microsoft.Win32.Registry.CurrentUser.CreateSubKey("Software\\VelroRex\\PrintCE\\Adobe PDF file").Close();
        // SetRegInfo stores the chosen printer as the PDF model, and the test fails here if that
        // does not succeed.
        PrinterGraphic.PrintInfo info = new PrinterGraphic.PrintInfo();
        info.Printer = (int)PrinterGraphic.Printer.AdobePDFfile;
        Assert.True(new PrnAdobePDF().SetRegInfo(info));
        // Deleting the image first means the later existence check can only pass if this run
        // produced the page.
        File.Delete("out1.png");

        string def = Def("STOCK [VA       ]\r\n[C   ] [D       ] [QL ][[\r\n[[FIM\r\n");
        PrnGraphic prn = new PrnGraphic();
        prn.Open();
        int port;
        Assert.True(prn.Connect(IntPtr.Zero, true, true, out port));
        // The graphic printer needs a document and a page started before the parser draws into it;
        // both calls return 1.
        Assert.Equal(1, prn.StartDoc());
        Assert.Equal(1, prn.StartPage());
        Assert.Equal(0, new ParsePrintListagemArtigos<Stock>(def, new Stock(), Encoding.GetEncoding(1252), prn).DoJob(1));
        prn.Close();
        Assert.True(File.Exists("out1.png"));
    }

    [Fact]
    public void UnknownTagAbortsThePrint()
    {
        string def = Def("[XX  ]\r\n[[FIM\r\n");
        // The printer is never opened or connected; the test only expects the exception for the
        // unknown field.
        var parser = new ParsePrintListagemArtigos<Stock>(def, new Stock(), Encoding.GetEncoding(1252), new PrnAscii());
        var e = Assert.Throws<ArgumentOutOfRangeException>(() => parser.DoJob(1));
        Assert.Contains("Variável desconhecida definida no formulário: [XX  ]", e.Message);
    }

    [Fact]
    public void DocumentWithoutThirdPartyPrintsZeroAsItsNumber()
    {
        // [NF ] right-aligns NrDoc 5 as "    5"; with no third-party record [C1 ] prints "    0"
        // and the 7-wide [C2   ] prints 7 spaces.
        string def = Def("DOC [NF ] CLI [C1 ] [C2   ]\r\n[[FIM\r\n");
        PrnAscii prn = FilePrinter();
        Assert.Equal(0, new ParsePrintDocCCorrente<CCDocument>(def, new CCDocument(), Encoding.GetEncoding(1252), prn).DoJob(1));
        prn.Close();

        Assert.Equal(Encoding.ASCII.GetBytes("DOC     5 CLI     0        \r\n\r\n"), File.ReadAllBytes("out.prn"));
    }

    [Fact]
    public void DocumentCurrencyKeepsTheColumnsThatFollowIt()
    {
        // This definition has no [[FIM line, and the output ends after a single line break. [MG ]
        // prints 5 blanks, and the "|" characters stay at their columns.
        string def = Def("[MG ]|[VA      ]|\r\n");
        PrnAscii prn = FilePrinter();
        Assert.Equal(0, new ParsePrintDoc<SaleDocument>(def, new SaleDocument(), Encoding.GetEncoding(1252), prn).DoJob(1));
        prn.Close();

        Assert.Equal(Encoding.ASCII.GetBytes("     |Original  |\r\n"), File.ReadAllBytes("out.prn"));
    }

    [Fact]
    public void LineWithAnOpenBracketOnlyIsPrinted()
    {
        string def = Def("STOCK [VA       ] [\r\n[[FIM\r\n");
        PrnAscii prn = FilePrinter();
        // Run on a task with a 10-second wait so that a parse that never returns fails the test
        // instead of hanging the run.
        var job = System.Threading.Tasks.Task.Run(() => new ParsePrintListagemArtigos<Stock>(def, new Stock(), Encoding.GetEncoding(1252), prn).DoJob(1));
        Assert.True(job.Wait(10000), "A impressão não terminou.");
        Assert.Equal(0, job.Result);
        prn.Close();

        // The lone "[" after the field is copied to the output as plain text.
        Assert.Equal(Encoding.ASCII.GetBytes("STOCK Original    [\r\n\r\n"), File.ReadAllBytes("out.prn"));
    }

    [Fact]
    public void CustomerDocumentListsTheCustomerNumber()
    {
        // [C1 ] is 5 wide, so NrCli 7 is right-aligned as "    7".
        string def = Def("CLI [C1 ]\r\n[[FIM\r\n");
        PrnAscii prn = FilePrinter();
        Assert.Equal(0, new ParsePrintListagemDocs<CustomerDocs>(def, new CustomerDocs(), Encoding.GetEncoding(1252), prn).DoJob(1));
        prn.Close();

        Assert.Equal(Encoding.ASCII.GetBytes("CLI     7\r\n\r\n"), File.ReadAllBytes("out.prn"));
    }
}
