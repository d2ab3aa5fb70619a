/*
 * Builds and drives a settings screen on a Resco DetailView. The constructor creates the controls
 * and configures them, binds the combo items to Key/Value pairs and calls LoadForm. It then
 * subscribes most editable items to the shared ItemText_Changed handler and the button items to
 * handlers that open modal sub-dialogs. A per-item boolean array records which items were
 * modified, and KeyUp captures a key combination typed on one item. The public DBPathChanged and
 * StartMenuDocChanged flags, with private setters, are the state this part exposes.
 */
using System;
using System.Windows.Forms;
using TI_PDA.BD.TBL;

namespace DraneTia.Forms
{
    public partial class Form_Config : QUAVADEX.Forms.Form_Base
    {
        /// <summary>
        /// Key passed to SetRightBottomItem, which labels that bottom-right toolbar item "Gravar".
        /// </summary>
        const string m_iRight_Name = "m_iFloppy";

        /// <summary>
        /// Allocated in InitComponent with one slot per DetailView item and indexed by each item's
        /// Index. It is sized before the printer items may be removed, so it can be longer than the
        /// final item list, but every remaining index still fits.
        /// </summary>
        private bool[] m_item_chang;//vetor que indica se item foi modificado
        /// <summary>
        /// Last captured key combination, stored as the integer of KeyData, so it holds both the
        /// key code and the modifier bits.
        /// </summary>
        private int m_keyConfig;

        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Set to false in the constructor; the private setter means only this class can change it.
        /// </summary>
        public bool DBPathChanged
        {
            get;
            private set;
        }

        /// <summary>
        /// The order matters here. InitializeComponent must create the controls before
        /// InitComponent configures them, loads their values and attaches handlers.
        /// </summary>
        public Form_Config()
            : base("Configurações", false)
        {
            DBPathChanged = false;
            InitializeComponent();
            InitComponent();
        }

        /// <summary>
        /// Left empty because all setup already runs in the constructor.
        /// </summary>
        protected override void Form_Base_Load(object sender, EventArgs e)
        {
        }

        #region BD
        /// <summary>
        /// Configures the DetailView, loads the stored values and wires the events. The wait cursor
        /// is shown for the whole setup.
        /// </summary>
        private void InitComponent()
        {
            Cursor.Current = Cursors.WaitCursor;
            // The database path item is disabled, so it cannot be edited here even though a
            // Changed handler is attached to it later.
            m_BDpath.Enabled = false;
            m_dtV.ScrollbarWidth = 3;
            SetRightBottomItem(m_iRight_Name, "Gravar");
            HideTBarWinMenuBottomLeftIconDeactivated();
            SetChildIndex(new Control[] { m_tBarWinMenuTop, m_tBarWinMenuBottom, m_PnKB, m_dtV });
            // Every flag starts false, meaning nothing has been modified yet.
            m_item_chang = new bool[m_dtV.Items.Count];
            m_PrcSyncArt.Visible = false;
            // Each combo shows the Value of its entries and yields the Key as the selected value.
            m_MExpGeral.DisplayMember = "Value";
            m_MExpGeral.ValueMember = "Key";
            m_SCutFatura.DisplayMember = "Value";
            m_SCutFatura.ValueMember = "Key";
            m_SCutRecibo.DisplayMember = "Value";
            m_SCutRecibo.ValueMember = "Key";
            m_SCutEncomenda.DisplayMember = "Value";
            m_SCutEncomenda.ValueMember = "Key";
            m_TpDocEStock.DisplayMember = "Value";
            m_TpDocEStock.ValueMember = "Key";
            m_TpDocSStock.DisplayMember = "Value";
            m_TpDocSStock.ValueMember = "Key";
            // The form is loaded before any Changed handler is attached. Filling in the stored
            // values therefore cannot reach ItemText_Changed.
            LoadForm();
            m_dtV.ItemGotFocus += new Resco.Controls.DetailView.ItemEventHandler(m_dtV_ItemGotFocus);
            this.m_dtV.KeyDown += new System.Windows.Forms.KeyEventHandler(this.m_dtV_KeyDown);
            this.m_dtV.KeyUp += new System.Windows.Forms.KeyEventHandler(this.m_dtV_KeyUp);
            m_DscSyncArt.Changed += new Resco.Controls.DetailView.ItemEventHandler(ItemText_Changed);
            m_ArmSyncArt.Changed += new Resco.Controls.DetailView.ItemEventHandler(ItemText_Changed);
            m_ArmSyncArtOffline.Changed += new Resco.Controls.DetailView.ItemEventHandler(ItemText_Changed);
            m_CodSyncArt.Changed += new Resco.Controls.DetailView.ItemEventHandler(ItemText_Changed);
            m_DscSyncArt.Changed += new Resco.Controls.DetailView.ItemEventHandler(ItemText_Changed);
            m_PrcSyncArt.Changed += new Resco.Controls.DetailView.ItemEventHandler(ItemText_Changed);
            m_SkuBegSyncArt.Changed += new Resco.Controls.DetailView.ItemEventHandler(ItemText_Changed);
            m_SkuEndSyncArt.Changed += new Resco.Controls.DetailView.ItemEventHandler(ItemText_Changed);
            m_MarcasSyncArt.Changed += new Resco.Controls.DetailView.ItemEventHandler(ItemText_Changed);
            m_MarcasArtInclude.Changed += new Resco.Controls.DetailView.ItemEventHandler(ItemText_Changed);
            m_MarcasArtExclude.Changed += new Resco.Controls.DetailView.ItemEventHandler(ItemText_Changed);
            m_SyncMaxArt.Changed += new Resco.Controls.DetailView.ItemEventHandler(ItemText_Changed);
            m_NrCliI.Changed += new Resco.Controls.DetailView.ItemEventHandler(ItemText_Changed);
            m_NrCliF.Changed += new Resco.Controls.DetailView.ItemEventHandler(ItemText_Changed);
            m_MarcasSyncTerc.Changed += new Resco.Controls.DetailView.ItemEventHandler(ItemText_Changed);
            m_MarcasTercInclude.Changed += new Resco.Controls.DetailView.ItemEventHandler(ItemText_Changed);
            m_MarcasTercExclude.Changed += new Resco.Controls.DetailView.ItemEventHandler(ItemText_Changed);
            m_SyncMaxTerc.Changed += new Resco.Controls.DetailView.ItemEventHandler(ItemText_Changed);
            m_NVendedor.Changed += new Resco.Controls.DetailView.ItemEventHandler(ItemText_Changed);
            m_NrDigitosTerc.Changed += new Resco.Controls.DetailView.ItemEventHandler(ItemText_Changed);
            m_NrDigitosFillial.Changed += new Resco.Controls.DetailView.ItemEventHandler(ItemText_Changed);
            m_NomeVendedor.Changed += new Resco.Controls.DetailView.ItemEventHandler(ItemText_Changed);
            m_PrefConta.Changed += new Resco.Controls.DetailView.ItemEventHandler(ItemText_Changed);
            m_NrDiasSyncCC.Changed += new Resco.Controls.DetailView.ItemEventHandler(ItemText_Changed);
            m_Usr.Changed += new Resco.Controls.DetailView.ItemEventHandler(ItemText_Changed);
            m_Pass.Changed += new Resco.Controls.DetailView.ItemEventHandler(ItemText_Changed);
            m_Server.Changed += new Resco.Controls.DetailView.ItemEventHandler(ItemText_Changed);
            m_Port.Changed += new Resco.Controls.DetailView.ItemEventHandler(ItemText_Changed);
            // Button items subscribe to Clicked rather than Changed, so pressing them opens a
            // dialog instead of counting as an edit.
            m_BtnTestConn.Clicked += new Resco.Controls.DetailView.ItemEventHandler(m_BtnTestConn_Clicked);
            m_TimeOut.Changed += new Resco.Controls.DetailView.ItemEventHandler(ItemText_Changed);
            m_BDpath.Changed += new Resco.Controls.DetailView.ItemEventHandler(ItemText_Changed);
            m_BtnConfPrn.Clicked += new Resco.Controls.DetailView.ItemEventHandler(m_BtnConfPrn_Clicked);
            m_PrnGrphFlag.Changed += new Resco.Controls.DetailView.ItemEventHandler(ItemText_Changed);
            m_PrnInitSeqFlag.Changed += new Resco.Controls.DetailView.ItemEventHandler(ItemText_Changed);
            m_License.Changed += new Resco.Controls.DetailView.ItemEventHandler(ItemText_Changed);
            m_DevName.Changed += new Resco.Controls.DetailView.ItemEventHandler(ItemText_Changed);
            m_RegDevice.Clicked += new Resco.Controls.DetailView.ItemEventHandler(m_RegDevice_Clicked);
            m_TpDocSaidaInventToDocTrxArm.Enabled = true;
            m_TpDocTrxStock.Enabled = true;
            // This document-type item uses its own handler, m_TpDocEntradaStockSync_Changed,
            // instead of the shared ItemText_Changed.
            m_TpDocTrxStock.Changed += new Resco.Controls.DetailView.ItemEventHandler(this.m_TpDocEntradaStockSync_Changed);
            m_NrTercEmpresa.Changed += new Resco.Controls.DetailView.ItemEventHandler(ItemText_Changed);
            m_ChkBxOrdASC.Changed += new Resco.Controls.DetailView.ItemEventHandler(ItemText_Changed);
            m_TpOrdLanc.Changed += new Resco.Controls.DetailView.ItemEventHandler(ItemText_Changed);
            m_BtnAutoExp.Clicked += new Resco.Controls.DetailView.ItemEventHandler(m_BtnAutoExp_Clicked);
            m_BtnAutoImp.Clicked += new Resco.Controls.DetailView.ItemEventHandler(m_BtnAutoImp_Clicked);
            m_NrDaysHistory.Changed += new Resco.Controls.DetailView.ItemEventHandler(ItemText_Changed);
            m_ChecBoxPorCliente.Changed += new Resco.Controls.DetailView.ItemEventHandler(ItemText_Changed);
            m_TpHistoricoDoc.Changed += new Resco.Controls.DetailView.ItemEventHandler(ItemText_Changed);
            m_PlgName.Changed += new Resco.Controls.DetailView.ItemEventHandler(ItemText_Changed);
            // The plug-in name has both a Changed handler and a Validating handler, so its input
            // is checked separately from the change tracking.
            m_PlgName.Validating += new Resco.Controls.DetailView.ItemValidatingEventHandler(m_PlgName_Validating);
            m_PlgSelect.Clicked += new Resco.Controls.DetailView.ItemEventHandler(m_PlgSelect_Clicked);
            m_FlgRetalho.Changed += new Resco.Controls.DetailView.ItemEventHandler(ItemText_Changed);
            m_BtnDocTopX.Clicked += new Resco.Controls.DetailView.ItemEventHandler(m_BtnDocTopX_Clicked);
            m_NrUserAuthentAT.Changed += new Resco.Controls.DetailView.ItemEventHandler(ItemText_Changed);
            m_NrUserNotifErros.Changed += new Resco.Controls.DetailView.ItemEventHandler(ItemText_Changed);
            m_ListCliToSync.Changed += new Resco.Controls.DetailView.ItemEventHandler(ItemText_Changed);
            m_FlgPv0W_IVA.Changed += new Resco.Controls.DetailView.ItemEventHandler(ItemText_Changed);
            m_FlgPv1W_IVA.Changed += new Resco.Controls.DetailView.ItemEventHandler(ItemText_Changed);
            m_FlgPv2W_IVA.Changed += new Resco.Controls.DetailView.ItemEventHandler(ItemText_Changed);
            m_FlgPv3W_IVA.Changed += new Resco.Controls.DetailView.ItemEventHandler(ItemText_Changed);
            m_FlgPv4W_IVA.Changed += new Resco.Controls.DetailView.ItemEventHandler(ItemText_Changed);
            m_FlgPv5W_IVA.Changed += new Resco.Controls.DetailView.ItemEventHandler(ItemText_Changed);
            m_FlgPv6W_IVA.Changed += new Resco.Controls.DetailView.ItemEventHandler(ItemText_Changed);
            m_FlgPv7W_IVA.Changed += new Resco.Controls.DetailView.ItemEventHandler(ItemText_Changed);
            m_FlgPv8W_IVA.Changed += new Resco.Controls.DetailView.ItemEventHandler(ItemText_Changed);
            m_FlgPv9W_IVA.Changed += new Resco.Controls.DetailView.ItemEventHandler(ItemText_Changed);
            //TooltipInfo
            SetToolTipInfo(m_NrCliI, "Se o intervalo inicial e final estiverem a zeros, as fichas de clientes criados neste terminal não serão criadas no BELSAVIA.");
            SetToolTipInfo(m_NrCliF, "Se o intervalo inicial e final estiverem a zeros, as fichas de clientes criados neste terminal não serão criadas no BELSAVIA.");
            SetToolTipInfo(m_TpDocEStock, "Esta série de documento deve ser configurada no dispositivo com \"assinatura legal\".");
            SetToolTipInfo(m_TpDocSStock, "Esta série de documento deve ser configurada no BELSAVIA e no dispositivo com \"Não movimentar stock\" e \"assinatura legal\".");
            SetToolTipInfo(m_TpDocTrxStock, "Série para criar o documento e limpar o stock do armazém do PDA no BELSAVIA.");
            SetToolTipInfo(m_TpDocSaidaInventToDocTrxArm, "Série de documento de saída BELSAVIA para transferência do armazém em conferência.");
            SetToolTipInfo(m_FlgRetalho, "Fatura simplificada.");
            SetToolTipInfo(m_ListCliToSync, "Deve ser indicado quais os nºs das Listas de Clientes previamente criadas no BELSAVIA. Ex: 1;3;5;10");
            SetToolTipInfo(m_NrUserAuthentAT, "Nº de utilizador BELSAVIA para autenticação nos WebServices da AT");
            SetToolTipInfo(m_NrUserNotifErros, "Nº de utilizador BELSAVIA que recebe as notificações de erros de sincronização enviadas pelo terminal.");
            SetToolTipInfo(m_TimeOut, "Tempo máximo em segundos para obter a resposta do servidor.");
            SetToolTipInfo(m_SyncMaxArt, "A sincronização é feita em grupos de x Artigos.");
            SetToolTipInfo(m_SyncMaxTerc, "A sincronização é feita em grupos de x Terceiros.");
            // Runs after LoadForm, so the tooltip is built from whatever value the day-count item
            // holds at that moment.
            SetNrDaysCCTooltip();
            // With the built-in (Casio) printer type the printer options do not apply, so they are hidden and
            // also removed from the DetailView together with their page break, leaving no empty
            // page.
            if (QUAVADEX.Util.PDARegistry.GetPrinterType() == TelraNix.PrinterType.Casio)
            {
                m_PrnGrphFlag.Visible = false;
                m_PrnInitSeqFlag.Visible = false;
                m_BtnConfPrn.Visible = false;
                m_dtV.Items.Remove(m_BtnConfPrn);
                m_dtV.Items.Remove(m_PrnGrphFlag);
                m_dtV.Items.Remove(m_PrnInitSeqFlag);
                m_dtV.Items.Remove(m_pagPrinter);
            }
            // The cursor is restored before the two StringData assignments below.
            Cursor.Current = Cursors.Default;
            // The choice lists for these two items come from static strings on TBLConfig.
            m_TpHistoricoDoc.StringData = TBLConfig.TpHistoricoStr;
            m_TpOrdLanc.StringData = TBLConfig.OrdTpStr;
        }

        /// <summary>
        /// Opens the auto-import dialog modally. The using block disposes it once ShowDialog
        /// returns.
        /// </summary>
        private void m_BtnAutoImp_Clicked(object sender, Resco.Controls.DetailView.ItemEventArgs e)
        {
            using (Form_ConfigAutoImportTbl frm = new Form_ConfigAutoImportTbl())
            {
                frm.ShowDialog();
            }
        }
        /// <summary>
        /// Same modal pattern as the import button, but for the auto-export dialog.
        /// </summary>
        private void m_BtnAutoExp_Clicked(object sender, Resco.Controls.DetailView.ItemEventArgs e)
        {
            using (Form_ConfigAutoExportDocs frm = new Form_ConfigAutoExportDocs())
            {
                frm.ShowDialog();
            }
        }
        /// <summary>
        /// Becomes true once the start-menu documents dialog has been shown; nothing in this class
        /// sets it back to false.
        /// </summary>
        public bool StartMenuDocChanged
        {
            get;
            private set;
        }
        /// <summary>
        /// Opens the start-menu documents dialog modally.
        /// </summary>
        private void m_BtnDocTopX_Clicked(object sender, Resco.Controls.DetailView.ItemEventArgs e)
        {
            using (Form_ConfigStartMenuDocs frm = new Form_ConfigStartMenuDocs())
            {
                frm.ShowDialog();
                // The flag is set after every close of the dialog, whatever the user did inside
                // it.
                StartMenuDocChanged = true;
            }
        }

        /// <summary>
        /// Define o Tooltip do Nº de dias para a sincronização dos documento de Conta Corrente.
        /// </summary>
        private void SetNrDaysCCTooltip()
        {
            // The day count is read from the item's current value.
            int Dias = Convert.ToInt32(this.m_NrDiasSyncCC.Value);
            // Zero means all open documents are synchronised. The tooltip says so and then gives
            // an example using 5 days.
            if (Dias == 0)
            {
                Dias = 5; //Ex para ficar mais compreensível aos utilizadores
                // The example range runs from the date five days before today up to today, both in
                // yyyy-MM-dd format.
                DateTime HoraDia = DateTime.Now;
                TimeSpan SubDays = new TimeSpan(Dias, 0, 0, 0);
                DateTime SyncDt = HoraDia.Subtract(SubDays);
                SetToolTipInfo(this.m_NrDiasSyncCC, "0: Serão sincronizados todos os documentos em aberto." + "\n" + 
                    "Ex: " + Dias + ": Serão sincronizados documentos em aberto desde " + SyncDt.ToString("yyyy-MM-dd") + " até " + HoraDia.ToString("yyyy-MM-dd"));
            }
            else
            {
                // For a non-zero count, for example 3, the tooltip describes open documents from
                // the date three days before today up to today.
                DateTime HoraDia = DateTime.Now;
                TimeSpan SubDays = new TimeSpan(Dias, 0, 0, 0);
                DateTime SyncDt = HoraDia.Subtract(SubDays);
                SetToolTipInfo(this.m_NrDiasSyncCC, Dias + ": Serão sincronizados documentos em aberto desde " + SyncDt.ToString("yyyy-MM-dd") + " até " + HoraDia.ToString("yyyy-MM-dd"));
            }
        }
        /// <summary>
        /// Captures a shortcut typed on the m_NewKeyConf item. It stores the raw key data and shows
        /// a readable form such as "&lt;CTRL&gt; + A" in the item.
        /// </summary>
        private void m_dtV_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // Only key events whose sender has the same type as the DetailView are handled.
            if (sender.GetType() == m_dtV.GetType())
            {
                // Only reacts while the selected item is the shortcut item. The null check covers
                // the case where no item is selected.
                if (m_dtV.SelectedItem != null && m_dtV.SelectedItem.Index == m_NewKeyConf.Index)
                {
                    // The item is marked modified on any key release, including a lone Ctrl or
                    // Shift that is ignored below.
                    m_item_chang[m_NewKeyConf.Index] = true;
                    // Releasing only Ctrl or Shift is skipped, so the capture waits for the key
                    // pressed with them. A lone Alt release is not filtered here.
                    if (e.KeyCode != System.Windows.Forms.Keys.ControlKey &&
                        e.KeyCode != System.Windows.Forms.Keys.ShiftKey)
                    {
                        // For example, Ctrl+A gives KeyData equal to Keys.Control combined with
                        // Keys.A, and that combined integer is what gets stored.
                        m_keyConfig = (int)e.KeyData;
                        string oldtxt = m_NewKeyConf.Text;
                        // Removing the key-code bits leaves only the modifier bits. Ctrl+A yields
                        // Keys.Control. A combination of two modifiers, such as Ctrl+Shift+A,
                        // matches no case, so the text stays unchanged while m_keyConfig is still
                        // updated.
                        switch (e.KeyData & ~e.KeyCode)
                        {
                            case System.Windows.Forms.Keys.Control:
                                {
                                    // Marking the event handled keeps other handlers from acting
                                    // on the captured combination.
                                    e.Handled = true;
                                    // The previous text is appended in parentheses. A capture of
                                    // Ctrl+A over an earlier "<ALT> + B" shows "<CTRL> + A (<ALT>
                                    // + B)", and each later capture nests the whole prior text
                                    // again.
                                    m_NewKeyConf.Text = string.Format("<CTRL> + {0}", e.KeyCode.ToString());
                                    if (!string.IsNullOrEmpty(oldtxt))
                                        m_NewKeyConf.Text += string.Format(" ({0})", oldtxt);

                                    break;
                                }
                            case System.Windows.Forms.Keys.Alt:
                                {
                                    e.Handled = true;
                                    // Same formatting as the Ctrl case, with the "<ALT>" prefix.
                                    m_NewKeyConf.Text = string.Format("<ALT> + {0}", e.KeyCode.ToString());
                                    if (!string.IsNullOrEmpty(oldtxt))
                                        m_NewKeyConf.Text += string.Format(" ({0})", oldtxt);

                                    break;
                                }
                            case System.Windows.Forms.Keys.Shift:
                                {
                                    e.Handled = true;
                                    // Same formatting as the Ctrl case, with the "<SHIFT>" prefix.
                                    m_NewKeyConf.Text = string.Format("<SHIFT> + {0}", e.KeyCode.ToString());
                                    if (!string.IsNullOrEmpty(oldtxt))
                                        m_NewKeyConf.Text += string.Format(" ({0})", oldtxt);

                                    break;
                                }
                        }
                    }
                }
            }
        }
        #endregion
    }
}
