/*
 * Shows a maximized form that hosts a CtrlDvTerceiro for one TerceiroRec, opened with a database
 * object, the record and a context. The context that the control reports sets the bottom-left
 * action: Edit shows "Atualizar", New shows "Criar", and any other context hides that action and
 * the keyboard icon. Pressing the action calls the control's Criar or Actualizar. On success the
 * form shows a message and sets Updated, which the caller can read.
 */
using System;
using System.Windows.Forms;

using QUAVADEX.Ctrl;

using RALTAREL.Msg;
using RALTAREL.BD;
using RALTAREL.BD.TBL;
using RALTAREL.Util;

namespace QUAVADEX.Forms
{
    public partial class Form_TerceiroDetail : Form_Base
    {
        RALTAREL.BD.DBObj m_db;

        /// <summary>
        /// Starts false and is only ever set to true, after a successful create or update.
        /// </summary>
        public bool Updated { private set; get; }

        public Form_TerceiroDetail(DBObj db, TerceiroRec trec, Ctx ctx)
            : base("Detalhe do Terceiro")
        {
            Cursor.Current = Cursors.WaitCursor;

            m_db = db;

            InitializeComponent();
            InitComponent();

            m_CtrlDvTerceiro.Init(m_db, trec, ctx);

            // Reads the context from the control, not from the ctx argument, so it must come after
            // m_CtrlDvTerceiro.Init.
            LoadView();

            Cursor.Current = Cursors.Default;
        }

        private void LoadView()
        {
            // Edit offers update and New offers create; any other context hides the left action
            // and keyboard icon.
            if (m_CtrlDvTerceiro.Context == Ctx.Edit)
            {
                SetLeftBottomItem("OK", "Atualizar");
            }
            else
            {
                if (m_CtrlDvTerceiro.Context == Ctx.New)
                {
                    SetLeftBottomItem("OK", "Criar");
                }
                else
                {
                    HideTBarWinMenuBottomKBIcon();
                    HideTBarWinMenuBottomLeftIcon();
                }
            }
        }

        private void InitComponent()
        {
            SetChildIndex(new Control[] { m_tBarWinMenuTop, m_tBarWinMenuBottom, m_PnKB, m_CtrlDvTerceiro });
        }

        protected override void m_tBarWinMenuBottom_ItemEntered(object sender, EventArgs e)
        {
            // A negative SelectedIndex means no item is selected, so the event is ignored.
            if (m_tBarWinMenuBottom.SelectedIndex < 0) return;

            TBarBottom c = (TBarBottom)m_tBarWinMenuBottom.SelectedIndex;

            if (c == TBarBottom.iLeft)
            {
                switch (m_CtrlDvTerceiro.Context)
                {
                    case Ctx.New:
                        if (m_CtrlDvTerceiro.Criar())
                        {
                            // Reruns LoadView so the bottom-left item matches the context the
                            // control reports after the create, for example Atualizar if the
                            // control now reports Edit.
                            LoadView();

                            MsgBox.Info("O Terceiro foi criado.");

                            Updated = true;
                        }
                        break;

                    case Ctx.Edit:
                        if (m_CtrlDvTerceiro.Actualizar())
                        {
                            MsgBox.Info("O Terceiro foi atualizado.");

                            Updated = true;
                        }
                        break;
                }

                // The left item is fully handled here, and does nothing in other contexts. Only
                // the other items reach the base handler.
                return;
            }

            base.m_tBarWinMenuBottom_ItemEntered(sender, e);
        }
    }
}
