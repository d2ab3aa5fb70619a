using System;
using System.Linq;
using System.Windows.Forms;
using RALTAREL.Util;
using RALTAREL.BD;
using RALTAREL.Msg;
using RALTAREL.BD.TBL;
using System.Data.SqlServerCe;

namespace QUAVADEX.Forms
{
    /// <summary>
    /// Formulário que permite registar novas séries de documentos no sistema
    /// Variaveis de ambiente
    /// 1 - Criar
    /// 2 - Actualizar
    /// </summary>
    public partial class Form_DocTipoDetail : Form_Base
    {
        private DBObj m_db;
        private TpDocRec m_docTipoRecord;
        private Ctx m_ctx = Ctx.Criar;


        /// <summary>
        /// A null record opens the form in create mode with the title "Nova série"; any other
        /// record opens it in update mode, titled with its code and designation.
        /// </summary>
        public Form_DocTipoDetail(DBObj db, TpDocRec doctiporec)
            : base(doctiporec == null ? "Nova série" : string.Format("{0} - {1}", doctiporec.TpDocEx, doctiporec.Design))
        {
            Cursor.Current = Cursors.WaitCursor;
            this.m_db = db;
            this.m_ctx = doctiporec == null ? Ctx.Criar : Ctx.Atualizar;
            this.m_docTipoRecord = doctiporec;

            //Initializes the components of this object
            //
            InitializeComponent();

            //Initializes the components of this menu (info that does not depend from the context - Static)
            //
            InitComponent();

            //Initalizes the components of this menu (info that depends from the context - Dinamically)
            //
            LoadContext();

            // This call must follow InitializeComponent, which creates the control, and it
            // receives the context that was just derived from the record.
            m_CtrlDvDocTipo.Init(this.m_db, this.m_docTipoRecord, this.m_ctx);
            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Sets the order of the static controls
        /// </summary>
        private void InitComponent()
        {
            SetChildIndex(new Control[] { this.m_tBarWinMenuTop,
                                          this.m_tBarWinMenuBottom,
                                          this.m_PnKB,
                                          this.m_CtrlDvDocTipo
                                        });
        }

        /// <summary>
        /// Loads the items that depend from the context
        /// </summary>
        private void LoadContext()
        {
            //Context dependent
            switch (this.m_ctx)
            {
                case Ctx.Criar:
                    SetLeftBottomItem("m_NewDoc", "Criar série.");
                    break;
                case Ctx.Atualizar:
                    SetLeftBottomItem("m_EditDoc", "Atualizar");
                    break;
                default:
                    HideTBarWinMenuBottomLeftIcon();
                    HideTBarWinMenuBottomKBIcon();
                    break;
            }
        }

        protected override void m_tBarWinMenuBottom_ItemEntered(object sender, EventArgs e)
        {
            // A negative index means no item is selected, and it cannot be cast to a TBarBottom
            // value.
            if (m_tBarWinMenuBottom.SelectedIndex < 0)
                return;

            TBarBottom idx = (TBarBottom)m_tBarWinMenuBottom.SelectedIndex;

            switch (idx)
            {
                case TBarBottom.iLeft:
                    switch (m_ctx)
                    {
                        case Ctx.Criar:
                            // After a successful create, the form switches to update mode so the
                            // next press updates the new series instead of creating a duplicate.
                            // LoadContext then relabels the button.
                            if (m_CtrlDvDocTipo.Criar())
                            {
                                // The record is taken back from the control, so later updates use
                                // the stored record.
                                m_docTipoRecord = m_CtrlDvDocTipo.DocTipoRecord;
                                m_ctx = Ctx.Atualizar;
                                LoadContext();
                                MsgBox.Info("O documento foi criado.");
                            }
                            break;
                        case Ctx.Atualizar:
                            if (m_CtrlDvDocTipo.Actualizar())
                            {
                                // The form stays in update mode, so the button keeps its label.
                                m_docTipoRecord = m_CtrlDvDocTipo.DocTipoRecord;
                                MsgBox.Info("O documento foi atualizado.");
                            }
                            break;
                        default:
                            break;
                    }
                    break;

                default:
                    // The base form handles every other toolbar item.
                    base.m_tBarWinMenuBottom_ItemEntered(sender, e); //Process message on the base form
                    break;
            }
        }

    }
}
