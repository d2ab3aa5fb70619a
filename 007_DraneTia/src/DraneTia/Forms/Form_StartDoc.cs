/*
 * Shows the start-document control filling a form titled "Documentos" and builds that control's
 * document list from the "SCdoc" table when the form loads. InitComponent sets the child order of
 * the base toolbars, the keyboard panel and the control, then hides two icons on the bottom
 * toolbar. The AiCli property in the designer part keeps its own copy of the value and passes it
 * on to the control.
 */
using System;
using System.Windows.Forms;
using TI_PDA.BD;
using TI_PDA.BD.TBL;
using TI_PDA.Ctrl;
using TI_PDA.Msg;

namespace DraneTia.Forms
{
    public partial class Form_StartDoc : QUAVADEX.Forms.Form_Base
    {
        public Form_StartDoc()
            : base("Documentos")
        {
            this.InitializeComponent();
            this.InitComponent();
        }

        private void InitComponent()
        {
            this.SetChildIndex(new System.Windows.Forms.Control[]{ m_tBarWinMenuTop, 
                                                                   m_tBarWinMenuBottom, 
                                                                   m_PnKB,
                                                                   this.m_CtrlListDoc});

            this.HideTBarWinMenuBottomKBIcon();

            // Ocultar o icon 'TBMID_LEFT' (icon do TBarWinMenuBottom)
            this.HideTBarWinMenuBottomLeftIcon();
        }

        /// <summary>
        /// The base load runs before the list is built.
        /// </summary>
        protected override void Form_Base_Load(object sender, EventArgs e)
        {
            base.Form_Base_Load(sender, e);

            // Criar a lista de Documentos definidos na tabela "SCdoc"
            this.m_CtrlListDoc.CreteDocSCDocuments(false);
        }

        /// <summary>
        /// Rebuilds the document list with the same call used on load, rather than calling the
        /// control's own ReloadIcons.
        /// </summary>
        public void ReloadIcons()
        {
            this.m_CtrlListDoc.CreteDocSCDocuments(false);
        }
    }
}
