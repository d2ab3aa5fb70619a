// Stand-in for the print library's PrinterGraphic (page printing for the models below): pages are
// drawn with System.Drawing at 100 dpi on A4 and each page is saved as out<page>.png in the current
// directory. Units are inches (pixels / 100). The chosen model is kept as LastPrinter in the library's registry key.
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using Microsoft.Win32;

public class PrinterGraphic
{
    public enum Printer
    {
        NONE = -1, HP_PCL_3, EpsonESC_P2, EpsonStylus_COLOR, PocketJet_II, PocketJet_200, CanonBJ_300dpi, CanonBJ_360dpi,
        Amtech, EpsonLX_9pin, AdobePDFfile, MTEW40, CanonIP90, PartnerM1POS, SP_T8, CanonIP100, Zebra, MP_300,
        ONeil_4inch, ONeil_3inch, HP_PCL_5e, Intermec_PB42_50_51, Intermec_PB2_3, Datamax_Apex, HP_PCL3GUI
    }

    public struct PrintInfo
    {
        public int Printer, Port, Paper, Paper_Width, Paper_Height, Color_Mode, Page_Start, Page_End;
        public int Margin_Left, Margin_Top, Margin_Right, Margin_Bottom;
        public bool Portrait, Draft_Mode;
    }

    public enum Lang { English }
    public enum MeasureUnit { Inches }

    const string KEY = "HKEY_CURRENT_USER\\Software\\VelroRex\\PrintCE";
    const int DPI = 100;
    static readonly Graphics s_measure = NewGraphics(new Bitmap(1, 1));

    protected double m_Y;
    protected int m_Pag;
    Bitmap m_page;
    Graphics m_g;

    public Lang Language { get; set; }
    public MeasureUnit MeasureUnitEx { get; set; }
    public bool SilentMode { get; set; }
    public double FontSize { get; set; }
    public bool FontBold { get; set; }
    public double PageHeight { get { return 11.69; } }

    /// <summary>The key is taken as given.</summary>
    public void Init(string key) { FontSize = 10; }

    public void UnInit() { EndDoc(); }

    static Graphics NewGraphics(Bitmap bmp)
    {
        bmp.SetResolution(DPI, DPI);
        return Graphics.FromImage(bmp);
    }

    Font NewFont()
    {
        return new Font(FontFamily.GenericMonospace, (float)(FontSize > 0 ? FontSize : 10), FontBold ? FontStyle.Bold : FontStyle.Regular);
    }

    static string Clean(string txt)
    {
        return txt.Replace("\f", "");
    }

    public bool SetupDlg(IntPtr hwnd)
    {
        int i = PortDialog.Pick(hwnd, "Impressora", Enum.GetNames(typeof(Printer)), Convert.ToInt32(Registry.GetValue(KEY, "LastPrinter", -1) ?? -1) + 1);
        if (i <= 0) return false;
        Registry.SetValue(KEY, "LastPrinter", i - 1, RegistryValueKind.DWord);
        return true;
    }

    public void GetCurrentSetup(out PrintInfo pi)
    {
        pi = new PrintInfo();
        pi.Printer = Convert.ToInt32(Registry.GetValue(KEY, "LastPrinter", -1) ?? -1);
        pi.Portrait = true;
        pi.Page_Start = pi.Page_End = -1;
    }

    public bool SilentPrintSetup(IntPtr hwnd, PrintInfo pi)
    {
        return pi.Printer != (int)Printer.NONE;
    }

    public int StartDoc()
    {
        EndDoc();
        m_Pag = 0;
        return 1;
    }

    public int StartPage()
    {
        EndDoc();
        m_page = new Bitmap((int)(8.27 * DPI), (int)(PageHeight * DPI));
        m_g = NewGraphics(m_page);
        m_g.Clear(Color.White);
        m_Pag++;
        m_Y = 0;
        return 1;
    }

    /// <summary>Saves the open page, if any.</summary>
    public void EndDoc()
    {
        if (m_page == null) return;
        m_g.Dispose();
        m_page.Save("out" + m_Pag + ".png", ImageFormat.Png);
        m_page.Dispose();
        m_page = null;
        m_g = null;
    }

    public bool DrawText(string txt, double x, double y)
    {
        if (m_g == null) return false;
        using (Font f = NewFont())
            m_g.DrawString(Clean(txt), f, Brushes.Black, (float)(x * DPI), (float)(y * DPI));
        return true;
    }

    public double GetTextHeight(string txt)
    {
        using (Font f = NewFont())
            return s_measure.MeasureString(Clean(txt), f).Height / DPI;
    }

    public double GetTextWidth(string txt)
    {
        using (Font f = NewFont())
            return s_measure.MeasureString(Clean(txt), f).Width / DPI;
    }

    public bool GetPictureSize(string path, out double width, out double height)
    {
        width = height = 0;
        if (!File.Exists(path)) return false;
        using (Image img = Image.FromFile(path))
        {
            width = img.Width / img.HorizontalResolution;
            height = img.Height / img.VerticalResolution;
        }
        return true;
    }

    public bool DrawPicture(string path, double x, double y, double w, double h, bool keep_aspect)
    {
        if (m_g == null || !File.Exists(path)) return false;
        using (Image img = Image.FromFile(path))
        {
            if (keep_aspect && img.Width > 0) h = w * img.Height / img.Width;
            m_g.DrawImage(img, (float)(x * DPI), (float)(y * DPI), (float)(w * DPI), (float)(h * DPI));
        }
        return true;
    }
}
