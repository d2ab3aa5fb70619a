/*
 * Shows a CtrlDvImportDoc full-screen and labels the bottom bar's left item "Sincronizar".
 * Pressing that item calls the control's OK, and only when it returns true does the form set
 * DialogResult to OK. Any other bottom item is handled by the base form.
 */
using System;
using System.Windows.Forms;

namespace QUAVADEX.Forms
{
    /// <summary>
    /// Formulário que permite visualizar a importação dos documentos que são decorrentes
    /// de encomendas
    /// </summary>
    public partial class Form_ImportDoc : Form_Base
    {
        public Form_ImportDoc()
            : base("Importar documentos")
        {
            InitializeComponent();

            //Initializes the components of this object
            //
            InitComponent();
        }
        #region Init Component

        private void InitComponent()
        {
            SetLeftBottomItem("m_OK", "Sincronizar");
            // Runs after InitializeComponent because m_CtrlDvImportDocumento is created there.
            SetChildIndex(new Control[] { this.m_tBarWinMenuTop,
                                          this.m_tBarWinMenuBottom,
                                          this.m_PnKB,
                                          this.m_CtrlDvImportDocumento
                                        });
        }

        #endregion
        protected override void m_tBarWinMenuBottom_ItemEntered(object sender, EventArgs e)
        {
            // A SelectedIndex below zero means no item is selected, so the event is ignored.
            if (m_tBarWinMenuBottom.SelectedIndex < 0)
                return;

            TBarBottom idx = (TBarBottom)m_tBarWinMenuBottom.SelectedIndex;

            switch (idx)
            {
                case TBarBottom.iLeft:
                    if (m_CtrlDvImportDocumento.OK())
                    {
                        // Setting DialogResult closes the form when it was opened with ShowDialog.
                        // If OK returns false, the form stays open.
                        this.DialogResult = DialogResult.OK;
                    }
                    break;

                default:
                    base.m_tBarWinMenuBottom_ItemEntered(sender, e); //Process message on the base form
                    break;
            }
        }

    }
}
