using System;
using System.Drawing;
using System.Windows.Forms;
using RALTAREL.BD;
using QUAVADEX.Ctrl;
using RALTAREL.BD.TBL;
using RALTAREL.Util;
using RALTAREL.Msg;

namespace QUAVADEX.Forms
{
    /// <summary>
    /// Detalhe documento.
    /// </summary>
    public partial class Form_DocHeaderDetail : Form_Base
    {
        /// <summary>
        /// Referência para a BD.
        /// </summary>
        private DBObj m_db;
        /// <summary>
        /// Registo do tipo do documento.
        /// </summary>
        private TpDocRec m_tpdocrecord;
        /// <summary>
        /// Referência ao documento em que o registo está posicionado.
        /// </summary>
        private RALTAREL.Docum.CDocumento m_doc;

        /// <summary>
        /// Determina o contexto do objecto
        /// </summary>
        private Ctx m_ctx = Ctx.New;
        
        /// <summary>
        /// Construtor do ecrã de cabeçalho do documento.
        /// </summary>
        /// <param name="db">Referência para o objecto BD.DBObj.</param>
        /// <param name="tipodocrec">Determina o registo activo do Tipos de documento.</param>
        /// <param name="doc">Documento em que o registo de cabeçalho está posicionado.</param>
        public Form_DocHeaderDetail(DBObj db, TpDocRec tipodocrec, RALTAREL.Docum.CDocumento doc)
            : base(string.Format("{0}-{1}",tipodocrec.TpDocEx,tipodocrec.Design))
        {
            Cursor.Current = Cursors.WaitCursor;
            
            m_db = db;
            // A document without a record opens in Ctx.New. One with a record opens in Ctx.Edit.
            m_ctx = doc.Record == null ? Ctx.New : Ctx.Edit;
            m_tpdocrecord = tipodocrec;
            m_doc = doc;
            InitializeComponent();
            InitComponent();
           
            // Needs m_ctx already set from doc.Record, since the button label depends on it.
            LoadContext();

            this.m_CtrlDvDocumento.Init(m_db, tipodocrec, doc,m_ctx);

            Cursor.Current = Cursors.Default;
        }

        private void InitComponent()
        {
            //Adiciona os controlos default
            SetChildIndex(new Control[] { m_tBarWinMenuTop, m_tBarWinMenuBottom, m_PnKB, this.m_CtrlDvDocumento });
        }

        /// <summary>
        /// Sets the left button to match m_ctx: "Criar doc." for New and "Atualizar" for Edit. For
        /// any other context it hides the left and keyboard icons.
        /// </summary>
        private void LoadContext()
        {
            switch (m_ctx)
            {
                case Ctx.New:
                    //Define o Icon Menu Button (Left-Bottom)
                    SetLeftBottomItem("m_NewDoc", "Criar doc.");
                    break;
                case Ctx.Edit:
                    //Define o Icon Menu Button (Left-Bottom)
                    SetLeftBottomItem("m_EditDoc", "Atualizar");
                    break;
                default:
                    HideTBarWinMenuBottomLeftIcon();
                    HideTBarWinMenuBottomKBIcon();
                    break;
            }
        }

        /// <summary>
        /// Identifica a opção seleccionada na toolbar de Botões.
        /// </summary>
        /// <param name="sender">É o componente que despoletou este evento.</param>
        /// <param name="e">Argumentos do evento.</param>
        override protected void m_tBarWinMenuBottom_ItemEntered(object sender, System.EventArgs e)
        {
            //Nada selecionado
            if (m_tBarWinMenuBottom.SelectedIndex < 0)
            {
                return;
            }

            //Identifica o Item do Menu Selecionado
            switch ((TBarBottom)m_tBarWinMenuBottom.SelectedIndex)
            {
                //Left-bottom
                case TBarBottom.iLeft:
                    switch (m_ctx)
                    {
                        case Ctx.New:
                            if (this.m_CtrlDvDocumento.Criar())
                            {
                                // Switching to Edit and relabelling the button means a further tap
                                // updates the document instead of creating another. Setting
                                // DialogResult closes the dialog, and the caller then opens the
                                // document.
                                m_ctx = Ctx.Edit;
                                LoadContext();
                                this.DialogResult = DialogResult.OK;
                            }

                            break;
                        case Ctx.Edit:
                            // The result of Actualizar is not checked, and the dialog stays open.
                            this.m_CtrlDvDocumento.Actualizar();
                            break;
                    }
                   
                    break;

                    //Right-Bottom, Teclado
                default:
                    // The right button and the keyboard are left to Form_Base.
                    base.m_tBarWinMenuBottom_ItemEntered(sender, e);
                    break;
            }
        }
     
    }
}
