/*
 * Lets the user choose which tables are imported automatically, with one checkbox per table bound
 * to a flag in Program.Config.Doc. OnLoad copies each flag into its checkbox, and Form_Closing
 * copies every checkbox back, so the choices on screen are stored whenever the form closes. A new
 * table needs a designer item, a line in OnLoad and a matching line in Form_Closing.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace DraneTia.Forms
{
    public partial class Form_ConfigAutoImportTbl : QUAVADEX.Forms.Form_Base
    {
        public Form_ConfigAutoImportTbl()
            : base("Importação automática")
        {
            InitializeComponent();
            // This runs after InitializeComponent because it adjusts m_dtV, which the designer
            // code creates.
            InitComponent();
        }

        protected override void OnLoad(EventArgs e)
        {
            // The wait cursor covers the base load and the flag reads, and it is reset once all
            // checkboxes are set.
            Cursor.Current = Cursors.WaitCursor;
            base.OnLoad(e);

            m_Art.Checked          = Program.Config.Doc.AutoImpArt;
            m_Terc.Checked         = Program.Config.Doc.AutoImpTerc;
            m_DocStock.Checked     = Program.Config.Doc.AutoImpDocStock;
            m_NeggAC.Checked       = Program.Config.Doc.AutoImpNeggAC;
            m_CC.Checked           = Program.Config.Doc.AutoImpCC;
            m_CDU.Checked          = Program.Config.Doc.AutoImpCDU;
            m_CTpLista.Checked     = Program.Config.Doc.AutoImpCTpLista;
            m_MDescontos.Checked   = Program.Config.Doc.AutoImpMDescontos;
            m_MExpedicao.Checked   = Program.Config.Doc.AutoImpMExpedicao;
            m_CPagamento.Checked   = Program.Config.Doc.AutoImpCPagamento;
            m_SitCli.Checked       = Program.Config.Doc.AutoImpSitCli;
            m_TabFormulaMovArt.Checked = Program.Config.Doc.AutoImpTabFormulaMovArt;
            m_ArtGroup.Checked     = Program.Config.Doc.AutoImpArtGroup;
            m_ListCli.Checked      = Program.Config.Doc.AutoImpListCli;

            Cursor.Current = Cursors.Default;
        }

        private void InitComponent()
        {
            // ==============================
            //  DetailView
            // ==============================
            m_dtV.TouchScrolling = true;
            // This repeats the width of 3 already set in the designer.
            m_dtV.ScrollbarWidth = 3;

            // Passes the inherited top and bottom menu bars and keyboard panel to the base
            // SetChildIndex, together with the DetailView, in this order.
            SetChildIndex(new Control[] { m_tBarWinMenuTop, m_tBarWinMenuBottom, m_PnKB, m_dtV });

            HideTBarWinMenuBottomKBIcon();
            HideTBarWinMenuBottomLeftIcon();
        }


        /// <summary>
        /// Every flag is overwritten on each close, whether or not it changed. Closing does not
        /// check for changes and has no way to discard edits.
        /// </summary>
        private void Form_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            Program.Config.Doc.AutoImpArt           = m_Art.Checked;
            Program.Config.Doc.AutoImpTerc          = m_Terc.Checked;
            Program.Config.Doc.AutoImpDocStock      = m_DocStock.Checked;
            Program.Config.Doc.AutoImpNeggAC        = m_NeggAC.Checked;
            Program.Config.Doc.AutoImpCC            = m_CC.Checked;
            Program.Config.Doc.AutoImpCDU           = m_CDU.Checked;
            Program.Config.Doc.AutoImpCTpLista      = m_CTpLista.Checked;
            Program.Config.Doc.AutoImpMDescontos    = m_MDescontos.Checked;
            Program.Config.Doc.AutoImpMExpedicao    = m_MExpedicao.Checked;
            Program.Config.Doc.AutoImpCPagamento    = m_CPagamento.Checked;
            Program.Config.Doc.AutoImpSitCli        = m_SitCli.Checked;
            Program.Config.Doc.AutoImpTabFormulaMovArt   = m_TabFormulaMovArt.Checked;
            Program.Config.Doc.AutoImpArtGroup      = m_ArtGroup.Checked;
            Program.Config.Doc.AutoImpListCli       = m_ListCli.Checked;
        }
    }
}
