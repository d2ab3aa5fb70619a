using System;
using System.IO;
using System.Text;
using TelraNix;
using Xunit;

// Runs alone: it writes the printer settings that the other print tests read.
[CollectionDefinition("Printer", DisableParallelization = true)]
public class PrinterCollection { }

[Collection("Printer")]
public class PrintMovDiarioTests
{
    // One row per listing, named after the listing that gave it.
    class Docs : PrintListagemDocs
    {
        int m_Pos;
        public Docs() : base(0, 0, TpListDoc.Todos) { }
        public override void Init() { }
        public override void Terminate() { }
        public override bool FirstLine() { m_Pos = 0; HdrRecord = new PrintDocHeaderRecord { TpDoc = m_TipoListagem + " 1", Nome = "Cliente", TotLiqui = 10m }; return true; }
        public override bool PrevLine() { return false; }
        public override bool NextLine() { return ++m_Pos < 1; }
        public override void SetTpListagem(TpListDoc tpListDoc) { m_TipoListagem = tpListDoc; }
        public override bool IsCliente() { return true; }
        public override string ListDocsE { get; protected set; }
        public override decimal TotalDesconto() { return 0; }
        public override decimal TotalIVAIncidente() { return 0; }
        public override decimal TotalIVAValor() { return 0; }
        public override decimal TotalTotalBruto() { return 0; }
        public override decimal TotalTotalDoc() { return 0; }
        public override decimal TotalTotalLiquido() { return 10m; }
        public override bool IsEndSerie() { return true; }
    }

    class Recibos : PrintCCorrenteFolhaCaixa
    {
        public override void Init() { }
        public override void Terminate() { }
        public override bool FirstLine() { CCRec = new PrintCCorrenteFolhaCaixaRecord { Nome = (m_TipoListagem == TipoListagem.Todos ? "Todos" : "Pagos") + " 7", Design = "Recibo", Valor = 5m, Saldo = 1m }; return true; }
        public override bool PrevLine() { return false; }
        public override bool NextLine() { return false; }
        public override decimal GetToTalValor() { return 5m; }
        public override decimal GetToTalSaldo() { return 1m; }
        public override void SetMode(TipoListagem mode) { m_TipoListagem = mode; }
        public override PrintCCorrenteFolhaCaixaRecord CCRec { get; protected set; }
        public override bool IsEndSerie() { return true; }
        public override string DataLanc { get { return "2026-12-13"; } protected set { } }
    }

    class Artigos : PrintListagemArtigos
    {
        public override void Init() { }
        public override void Terminate() { }
        public override bool FirstLine() { Artigos = new PrintArtigoRecord { CodArt = m_TipoListagem == TpListArt.MovDiario ? "MovDiario" : "Stock", DesignArt = "Sal", QtdV = 2, QtdE = 3 }; return true; }
        public override bool PrevLine() { return false; }
        public override bool NextLine() { return false; }
        public override void SetTpListagem(TpListArt tpListagem) { m_TipoListagem = tpListagem; }
        public override string ListDocsE { get; protected set; }
        public override decimal GetTotalQtdV() { return 2; }
        public override decimal GetTotalQtdE() { return 3; }
        public override bool FirstLineDetalhe() { return false; }
        public override bool PrevLineDetalhe() { return false; }
        public override bool NextLineDetalhe() { return false; }
    }

    // The day's movements, choosing the listing of each section as DraneTia's data source does.
    class MovDiario : PrintMovDiario
    {
        public MovDiario() : base(20261213, 20261213, ListagemMovDiario.None)
        {
            NrVendedor = 3;
            NomeVendedor = "Rui";
            m_ListFatura = new Docs();
            m_ListRecibo = new Recibos();
            m_ListArtigos = new Artigos();
        }
        public override void SetTpListagem(ListagemMovDiario tpList)
        {
            m_ListagemMovDiario = tpList;
            switch (tpList)
            {
                case ListagemMovDiario.DocsPorSituarFatura: m_ListFatura.SetTpListagem(PrintListagemDocs.TpListDoc.Faturas); break;
                case ListagemMovDiario.DocsPorSituarGuias: m_ListFatura.SetTpListagem(PrintListagemDocs.TpListDoc.Guias); break;
                case ListagemMovDiario.ResumoVenda: m_ListArtigos.SetTpListagem(PrintListagemArtigos.TpListArt.Vendas); break;
                case ListagemMovDiario.DocsCCorrenteOld: m_ListRecibo.SetMode(TipoListagem.Normal); break;
                case ListagemMovDiario.DocsCCorrente: m_ListRecibo.SetMode(TipoListagem.Simplificado); break;
            }
        }
        public override void Init() { }
        public override void Terminate() { }
        public override bool FirstLine()
        {
            switch (m_ListagemMovDiario)
            {
                case ListagemMovDiario.DocsPorSituarFatura:
                case ListagemMovDiario.DocsPorSituarGuias: return m_ListFatura.FirstLine();
                case ListagemMovDiario.ResumoVenda: return m_ListArtigos.FirstLine();
                case ListagemMovDiario.DocsCCorrenteOld:
                case ListagemMovDiario.DocsCCorrente: return m_ListRecibo.FirstLine();
            }
            return false;
        }
        public override bool PrevLine() { return false; }
        public override bool NextLine() { return false; }
    }

    [Fact]
    public void DailyMovementsPrintEachSectionFromItsListing()
    {
        // The shipped layout, one section per listing of DraneTia's daily movements.
        string def = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "FormDef", "MovDiario.DEF");
        StringBuilder sb = new StringBuilder();
        Prn prn = new Prn(sb);
        Assert.Equal(0, new ParsePrintMovDiario<MovDiario>(def, new MovDiario(), Encoding.GetEncoding(1252), prn).DoJob(1));

        Func<string, int, string> L = (v, w) => v.PadRight(w);
        Func<decimal, int, string> N = (v, w) => string.Format("{0:0.00}", v).PadLeft(w);
        Assert.Equal(
            "MOVIMENTO DIÁRIO " + L(DateTime.Now.ToString("yyyy-MM-dd"), 12) + "\r\n" +
            "Vendedor:     3 " + L("Rui", 20) + "\r\n" +
            "Faturas\r\n" +
            L("Faturas 1", 20) + " " + L("Cliente", 16) + " " + N(10, 11) + "\r\n" +
            "Total                                " + N(10, 11) + "\r\n\r\n" +
            "Guias\r\n" +
            L("Guias 1", 20) + " " + L("Cliente", 16) + " " + N(10, 11) + "\r\n" +
            "Total                                " + N(10, 11) + "\r\n\r\n" +
            "Recibos\r\n" +
            L("Todos 7", 20) + " " + L("Recibo", 16) + " " + N(5, 10) + " " + N(1, 10) + "\r\n" +
            "Recibos regularizados\r\n" +
            L("Pagos 7", 20) + " 2026-12-13   " + N(5, 10) + " " + N(1, 10) + "\r\n" +
            "Total                         " + N(5, 11) + " " + N(1, 11) + "\r\n\r\n" +
            "Resumo de vendas\r\n" +
            L("MovDiario", 11) + " " + L("Sal", 16) + " " + N(2, 9) + " " + N(3, 9) + " " + N(0, 9) + "\r\n" +
            "Total                       " + N(2, 10) + " " + N(3, 10) + " " + N(0, 10) + "\r\n" +
            "\r\n", sb.ToString());
    }

    [Fact]
    public void GraphicPrinterSendsTheInitSequenceTheConfigurationStores()
    {
        // The configuration screen stores the sequence where the ASCII printer keeps it.
        Assert.True(new PrnAscii().SetInitSequence(true));
        Assert.Equal("\u001BC0\u001Bg", new PrnGraphic().GetInitSequence());
        Assert.True(new PrnAscii().SetInitSequence(false));
    }

    // A printer keeping the lines it is sent.
    class Prn : IPrinter
    {
        readonly StringBuilder m_Out;
        public Prn(StringBuilder sb) { m_Out = sb; }
        public bool Open() { return true; }
        public bool Connect(IntPtr handle, bool silent, bool showinfo, out int port) { port = 0; return true; }
        public bool PrintLine(string txt) { m_Out.Append(txt); return true; }
        public bool PrintImage(string path, double x, double w, bool keep_aspect) { return true; }
        public double GetTextWidth(string txt) { return 0; }
        public double FontSize { get; set; }
        public bool FontBold { get; set; }
        public bool Close() { return true; }
        public string LastError { get; set; }
        public PrinterType GetPrinterType() { return PrinterType.ASCII; }
        public bool SetInitSequence(bool on) { return false; }
        public bool SetInitSequence(string sequence) { return false; }
        public object GetInitSequence() { return string.Empty; }
    }
}
