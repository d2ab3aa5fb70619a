/*
 * Loads device settings from PDARegistry into a paged Resco DetailView when the form loads, and
 * writes them back when Save is pressed on the bottom toolbar. Each registry value that reads as
 * null is shown as an empty field. The timeout is kept in milliseconds in the registry but edited
 * in seconds. A keyboard panel is shown or hidden by rebuilding the form's control order, and the
 * flag m_IsKeyBoardOn tracks which state is current. Two link items run server calls, a version
 * check and a device registration, with a full-form progress overlay added before each call and
 * removed on success or exception.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Resco.Controls.CommonControls;
using Resco.Controls.DetailView;
using RALTAREL.Util;
using TaltaNor.BD;
using TaltaNor.Conn;
using TI_PDA.Util;
using TI_PDA.MsgBox;
using TI_PDA.TI_MaskedTextBox_Extention;
using TI_PDA.SolmeRa.KeyBoard;
using TI_PDA.SolmeRa.ProgressBar;
using RALTAREL.Msg;

namespace TaltaNor.Forms
{
    public class Form_Config : Form
    {
        /// <summary>
        /// Minimum server version in the same long encoding that GetVersaoBelsaVia returns;
        /// AppVersionCtrl.GetVersion splits it into parts for the error message.
        /// </summary>
        private const long VERSAO_BELSAVIA_MINIMA = 7500000L;

        /// <summary>
        /// Created once in the constructor and then added to or removed from Controls by
        /// ShowKeyboard and HideKeyboard, never recreated.
        /// </summary>
        private SolmeRaKeyboard m_PnKeyboard;
        /// <summary>
        /// True while m_PnKeyboard is in Controls; both keyboard methods check it so the panel is
        /// never added twice or removed when absent.
        /// </summary>
        private Boolean m_IsKeyBoardOn = false;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.OpenFileDialog m_openFileDiag;
        private Resco.Controls.DetailView.DetailView m_dtViewCfg;
        private Resco.Controls.CommonControls.ToolbarControl m_tBarWinMenuTop;
        private Resco.Controls.CommonControls.ToolbarControl m_tBarWinMenuBottom;
        private Resco.Controls.CommonControls.ToolbarItem m_tbItem_Title;
        private Resco.Controls.CommonControls.ToolbarItem m_tbItem_Close;
        private Resco.Controls.CommonControls.ToolbarItem m_tBarItem_Back;
        private Resco.Controls.CommonControls.ToolbarItem m_tBarItem_Sep1;
        private Resco.Controls.CommonControls.ToolbarItem m_tBarItem_Keyboard;
        private Resco.Controls.CommonControls.ToolbarItem m_tBarItem_Sep2;
        private Resco.Controls.CommonControls.ToolbarItem m_tBarItem_Save;
        private Resco.Controls.DetailView.ItemTextBox m_DtSyncArt;
        private Resco.Controls.DetailView.ItemTextBox m_ArmSyncArt;
        private Resco.Controls.DetailView.ItemTextBox m_PrcSyncArt;
        private Resco.Controls.DetailView.ItemTextBox m_DscSyncArt;
        private Resco.Controls.DetailView.ItemComboBox m_TpCodigo;
        private Resco.Controls.DetailView.ItemPageBreak m_pagArt;
        private Resco.Controls.DetailView.Item m_tituloConn;
        private Resco.Controls.DetailView.Item m_separador;
        private Resco.Controls.DetailView.ItemNumeric m_porto;
        private Resco.Controls.DetailView.ItemNumeric m_timeout;
        private Resco.Controls.DetailView.ItemTextBox m_edtServer;
        private Resco.Controls.DetailView.ItemCheckBox m_FlgWriteLog;
        private Resco.Controls.DetailView.ItemLink m_testConn;
        private Resco.Controls.DetailView.ItemPageBreak m_pagConn;
        private Resco.Controls.DetailView.Item m_tituloBD;
        private Resco.Controls.DetailView.ItemTextBox m_BDpath;
        private Resco.Controls.DetailView.ItemLink m_lnkQwrCliPath;
        private Resco.Controls.DetailView.ItemLink m_lnkQwrArtPath;
        private Resco.Controls.DetailView.ItemPageBreak m_pagBD;
        private Resco.Controls.DetailView.Item m_tituloDoc;
        private Resco.Controls.DetailView.ItemTextBox m_DocsRec;
        private Resco.Controls.DetailView.ItemTextBox m_DocsInv;
        private Resco.Controls.DetailView.ItemTextBox m_DocsVnd;
        private Resco.Controls.DetailView.ItemTextBox m_DocsEnc;
        private Resco.Controls.DetailView.ItemPageBreak m_pagDoc;
        private Resco.Controls.DetailView.ItemTextBox m_Licenca;
        private Resco.Controls.DetailView.ItemTextBox m_DeviceName;
        private Resco.Controls.DetailView.ItemLink m_RegDevice;
        private Resco.Controls.DetailView.ItemPageBreak m_pagDevice;

        private Resco.Controls.DetailView.ItemTextBox m_SkuBegSyncArt;
        private Resco.Controls.DetailView.ItemTextBox m_SkuEndSyncArt;

        /// <summary>
        /// Builds the controls and wires the two link handlers. HideItems must follow
        /// InitializeComponent, because it removes items that InitializeComponent added.
        /// </summary>
        public Form_Config()
        {
            InitializeComponent();

            this.m_RegDevice.Clicked += new ItemEventHandler(m_RegDevice_Clicked);
            this.m_testConn.Clicked += new ItemEventHandler(m_TestConn_Clicked);

            HideItems();

            // Sizes the close button on the top toolbar to the current form width.
            PDAToolBar.ReDrawFormCloseBtn(m_tBarWinMenuTop, 0, this.Width);
            m_PnKeyboard = new SolmeRaKeyboard(false, this.Width);

            // The debug checkbox is hidden, yet Save still writes its state under "WritrLOG". Load
            // never sets it, so Save writes whatever state the item holds.
            m_FlgWriteLog.Visible = false;
            // The ErrorMessage styling is used as a green unit hint with no background, not as an
            // error.
            this.m_timeout.ErrorColor = Color.Green;
            this.m_timeout.ErrorBackground = Resco.Controls.DetailView.ErrorBackground.None;
            this.m_timeout.ErrorMessage = "Timeout em segundos";
        }

        /// <summary>
        /// Ajusta o Form conforme o changed da orientação do ecran
        /// </summary>
        private int Form_Inicial_EvtOrientationChanged()
        {
            // Always returns 0; it only redraws the close button to the new width.
            PDAToolBar.ReDrawFormCloseBtn(this.m_tBarWinMenuTop, 0, this.Size.Width);
            return 0;
        }

        private void Form_Config_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
        }

        private void Form_Config_Load(object sender, EventArgs e)
        {
            // Normalizes DtSyncArt before anything is shown. An empty value, or one that does not
            // split into exactly three parts on '-', is replaced by "2000-12-01". For example, "0"
            // (written by Save when the warehouse changes) splits into 1 part and is reset here on
            // the next load.
            String aux = "";

            if (String.IsNullOrEmpty(aux = PDARegistry.GetDtSyncArt())) { PDARegistry.SetRegistryValue("DtSyncArt", "2000-12-01"); }
            else { if (aux.Split('-').Length != 3) { PDARegistry.SetRegistryValue("DtSyncArt", "2000-12-01"); } }

            aux = "";
            // Each field below maps a null registry value to "", so an item never receives null
            // text.
            this.m_edtServer.Text = ((aux = PDARegistry.GetIPServ()) != null ? aux : "");
            // A port that does not parse leaves the numeric item unchanged, because the exception
            // is swallowed.
            if (!string.IsNullOrEmpty(aux = PDARegistry.GetPortServ())) { try { this.m_porto.Value = Convert.ToInt32(aux); } catch (Exception) { } }

            // The default is 30 seconds. The registry holds milliseconds, so "45000" shows as 45,
            // and "1500" shows as 1 by integer division. A value that does not parse keeps 30.
            int inTimeOut = 30;
            if (!string.IsNullOrEmpty(aux = PDARegistry.GetTimeOut(false)))
            {
                try
                {
                    int miliseconds = Convert.ToInt32(aux);
                    inTimeOut = miliseconds / 1000;
                }
                catch (Exception) { }
            }

            this.m_timeout.Value = inTimeOut;

            this.m_BDpath.Text = ((aux = PDARegistry.GetPathBD()) != null ? aux : "");
            this.m_DocsRec.Text = ((aux = PDARegistry.GetListaDocsRec()) != null ? aux : "");
            // Read after the normalization above, so a reset value appears as "2000-12-01".
            this.m_DtSyncArt.Text = ((aux = PDARegistry.GetDtSyncArt()) != null ? aux : "");
            this.m_ArmSyncArt.Text = ((aux = PDARegistry.GetArmSyncArt()) != null ? aux : "");
            this.m_PrcSyncArt.Text = ((aux = PDARegistry.GetPrcSyncArt()) != null ? aux : "");
            this.m_DscSyncArt.Text = ((aux = PDARegistry.GetDscSyncArt()) != null ? aux : "");
            this.m_TpCodigo.Text = ((aux = PDARegistry.GetTpCodigo()) != null ? aux : "");
            this.m_SkuBegSyncArt.Text = ((aux = PDARegistry.GetCodArtBeg()) != null ? aux : "");
            this.m_SkuEndSyncArt.Text = ((aux = PDARegistry.GetCodArtEnd()) != null ? aux : "");
            this.m_Licenca.Text = ((aux = PDARegistry.GetLicencaRec()) != null ? aux : "");
            this.m_DeviceName.Text = ((aux = PDARegistry.GetDeviceName()) != null ? aux : "");
        }

        /// <summary>
        /// Delegate that acts on the ItemEntered event of the bottom toolbar control.
        /// </summary>
        private void m_tBarWinMenuBottom_ItemEntered(object sender, EventArgs e)
        {
            // A negative index means no item is selected, so nothing happens.
            if (m_tBarWinMenuBottom.SelectedIndex < 0) { return; }

            // Dispatches on the item's Name string, which must match the Name assigned in
            // InitializeComponent.
            switch (m_tBarWinMenuBottom.Items[m_tBarWinMenuBottom.SelectedIndex].Name)
            {
                case "m_tBarItem_Save":
                    {
                        // msgFaltaPrenc gains one line per empty required field. FlgPrencidos
                        // becomes -1 if any required field is empty or the DB path write returns
                        // nonzero.
                        String aux = "", msgFaltaPrenc = "CAMPOS NÃO PREENCHIDOS:\n";
                        Int32 FlgPrencidos = 0;
                        this.m_dtViewCfg.Focus();

                        #region Base de dados
                        // Only this write checks the SetRegistryValue result. A nonzero return
                        // sets the flag without adding a line to the message.
                        if (!string.IsNullOrEmpty(aux = this.m_BDpath.Text))
                        {
                            FlgPrencidos = PDARegistry.SetRegistryValue("DB_Path", aux) != 0 ? -1 : FlgPrencidos;
                        }
                        else { FlgPrencidos = -1; msgFaltaPrenc += " ->Directoria da BD\n"; }
                        #endregion

                        #region Ligação

                        // An empty field is not written, so the registry keeps its previous value.
                        // Saving continues with the other fields, so a save can be partial.
                        if (!string.IsNullOrEmpty(aux = this.m_edtServer.Text))
                        {
                            PDARegistry.SetRegistryValue("IP_Serv", aux);
                        }
                        else { FlgPrencidos = -1; msgFaltaPrenc += " ->Endereço do Servidor\n"; }

                        if (!string.IsNullOrEmpty(aux = this.m_porto.Text))
                        {
                            PDARegistry.SetRegistryValue("Port_Serv", aux);
                        }
                        else { FlgPrencidos = -1; msgFaltaPrenc += " ->Porto do Servidor\n"; }

                        if (!string.IsNullOrEmpty(aux = this.m_timeout.Text))
                        {
                            // Converts seconds back to milliseconds, so 45 is stored as "45000".
                            // An empty field stores the 30000 default instead.
                            aux = (Convert.ToInt32(aux) * 1000).ToString(); // TimeOut em Segundos na config
                            PDARegistry.SetRegistryValue("TimeOut", aux);
                        }
                        else
                        {
                            PDARegistry.SetRegistryValue("TimeOut", "30000");
                        }
                        #endregion

                        #region Parametros Recolha

                        if (!string.IsNullOrEmpty(aux = this.m_DtSyncArt.Text))
                        {
                            PDARegistry.SetRegistryValue("DtSyncArt", aux);
                        }
                        else { FlgPrencidos = -1; msgFaltaPrenc += " ->Data de sincronização de artigos\n"; }

                        // Runs only when the warehouse differs from the stored one and the write
                        // returns 0. It then sets DtSyncArt to "0" in both the item and the
                        // registry, overwriting the date written a few lines earlier. This order
                        // makes the warehouse change win.
                        if (!string.IsNullOrEmpty(aux = this.m_ArmSyncArt.Text))
                        {
                            if (PDARegistry.GetArmSyncArt() != aux)
                            {
                                if (PDARegistry.SetRegistryValue("ArmSyncArt", aux) == 0)
                                {
                                    this.m_DtSyncArt.Text = "0";
                                    PDARegistry.SetRegistryValue("DtSyncArt", "0");
                                }
                            }
                        }
                        else { FlgPrencidos = -1; msgFaltaPrenc += " ->Armazém de artigos\n"; }
                        if (!string.IsNullOrEmpty(aux = this.m_DscSyncArt.Text))
                        {
                            PDARegistry.SetRegistryValue("DscSyncArt", aux);
                        }
                        else { FlgPrencidos = -1; msgFaltaPrenc += " ->Descrição de artigos\n"; }
                        if (!string.IsNullOrEmpty(aux = this.m_PrcSyncArt.Text))
                        {
                            PDARegistry.SetRegistryValue("PrcSyncArt", aux);
                        }
                        else { FlgPrencidos = -1; msgFaltaPrenc += " ->Preço de artigos\n"; }
                        if (!string.IsNullOrEmpty(aux = this.m_DocsRec.Text))
                        {
                            PDARegistry.SetRegistryValue("Lista_Doc_Rec", aux);
                        }
                        else { FlgPrencidos = -1; msgFaltaPrenc += " ->Lista Docum.Recolha\n"; }

                        // The licence is not required. When it is empty, the item is refilled from
                        // the registry instead of being flagged.
                        if (!string.IsNullOrEmpty(aux = this.m_Licenca.Text))
                        {
                            PDARegistry.SetRegistryValue("LicencaRec", aux);
                        }
                        else
                        {
                            this.m_Licenca.Text = ((aux = PDARegistry.GetLicencaRec()) != null ? aux : "");
                        }
                        if (!string.IsNullOrEmpty(aux = this.m_DeviceName.Text))
                        {
                            PDARegistry.SetRegistryValue("DeviceName", aux);
                        }
                        else { FlgPrencidos = -1; msgFaltaPrenc += " ->Nome do Dispositivo\n"; }

                        if (!string.IsNullOrEmpty(aux = this.m_TpCodigo.Text)) { PDARegistry.SetRegistryValue("TpCodigo", aux); }
                        else { FlgPrencidos = -1; msgFaltaPrenc += " ->Tipo de código de artigos\n"; }

                        // The code range is written unconditionally, so emptying these fields
                        // clears the stored values.
                        aux = this.m_SkuBegSyncArt.Text;
                        PDARegistry.SetRegistryValue("CodArtBeg", aux);

                        aux = this.m_SkuEndSyncArt.Text;
                        PDARegistry.SetRegistryValue("CodArtEnd", aux);

                        String msgRetorno = "Configurações gravadas!";
                        // "Configurações gravadas!" is shown in both cases, with the list of
                        // missing fields prepended when the flag is -1.
                        if (FlgPrencidos == -1) { TI_PDA.MsgBox.ShowMsgBox.Show(string.Format("{0} \n{1}", msgFaltaPrenc, msgRetorno)); }
                        else { TI_PDA.MsgBox.ShowMsgBox.Show(msgRetorno); }

                        PDARegistry.SetRegistryValue("WritrLOG", this.m_FlgWriteLog.Checked == true ? "T" : "F");
                        #endregion

                        break;
                    }
                case "m_tBarItem_Keyboard":
                    {
                        // Toggles the keyboard, using m_IsKeyBoardOn as the current state.
                        if (m_IsKeyBoardOn == false)
                        {
                            this.ShowKeyboard();
                        }
                        else
                        {
                            this.HideKeyboard();
                        }

                        break;
                    }
                case "m_tBarItem_Back":
                    {
                        this.Close();
                        break;
                    }
            }
        }

        /// <summary>
        /// Escode os elementos para futura configuração
        /// </summary>
        private void HideItems()
        {
            // Removes the items from the DetailView's collection only; the item objects and their
            // fields still exist.
            this.m_dtViewCfg.Items.Remove(m_DocsEnc);
            this.m_dtViewCfg.Items.Remove(m_DocsInv);
            this.m_dtViewCfg.Items.Remove(m_DocsVnd);

            this.m_dtViewCfg.Items.Remove(m_lnkQwrCliPath);
            this.m_dtViewCfg.Items.Remove(m_lnkQwrArtPath);
        }

        /// <summary>
        /// Delegate that acts on the ItemEntered event of the top toolbar control.
        /// </summary>
        private void m_tBarWinMenuTop_ItemEntered(object sender, EventArgs e)
        {
            // Only the close item is handled; the title item falls through the switch.
            if (m_tBarWinMenuTop.SelectedIndex < 0) { return; }

            ToolbarItem selectedItem = m_tBarWinMenuTop.Items[m_tBarWinMenuTop.SelectedIndex];
            switch (selectedItem.Name)
            {
                case "m_tbItem_Close":
                    {
                        this.Close();
                        break;
                    }
            }
        }

        private void ShowKeyboard()
        {
            // Removes and re-adds the controls so the collection order becomes DetailView,
            // keyboard, bottom toolbar, top toolbar. This order decides z-order and which control
            // docks first. Layout is suspended so the intermediate states are not laid out.
            if (m_IsKeyBoardOn == false)
            {
                m_IsKeyBoardOn = true;
                this.SuspendLayout();
                this.Controls.Remove(m_dtViewCfg);
                this.Controls.Remove(m_tBarWinMenuBottom);
                this.Controls.Remove(m_tBarWinMenuTop);
                this.Controls.Add(m_dtViewCfg);
                this.Controls.Add(m_PnKeyboard);
                this.Controls.Add(m_tBarWinMenuBottom);
                this.Controls.Add(m_tBarWinMenuTop);
                this.ResumeLayout(false);

                // Switches the toolbar's keyboard icon to its shown state.
                PDAKeyboard.ShowKeyboardIcon(this.m_tBarWinMenuBottom, this.m_tBarItem_Keyboard.Name);
            }
        }

        private void HideKeyboard()
        {
            if (m_IsKeyBoardOn)
            {
                this.SuspendLayout();
                // Removing only the panel keeps the other controls in the order ShowKeyboard set.
                this.Controls.Remove(m_PnKeyboard);
                this.ResumeLayout(false);
                m_IsKeyBoardOn = false;

                PDAKeyboard.HideKeyboardIcon(this.m_tBarWinMenuBottom, this.m_tBarItem_Keyboard.Name);
            }
        }

        /// <summary>
        /// Filters keystrokes by the selected item: a date mask for the sync date, digits only for
        /// the warehouse, price and description fields. Any exception, such as no selected item, is
        /// swallowed so the key passes unfiltered.
        /// </summary>
        private void m_dtViewCfg_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            try
            {
                switch (this.m_dtViewCfg.SelectedItem.Name)
                {
                    case "m_DtSyncArt":
                        TI_MaskedTxtBoxExt.MaskDate(m_DtSyncArt, e);
                        break;
                    case "m_ArmSyncArt":
                        TI_MaskedTxtBoxExt.MaskNumbers(m_ArmSyncArt, e);
                        break;
                    case "m_PrcSyncArt":
                        TI_MaskedTxtBoxExt.MaskNumbers(m_PrcSyncArt, e);
                        break;
                    case "m_DscSyncArt":
                        TI_MaskedTxtBoxExt.MaskNumbers(m_DscSyncArt, e);
                        break;
                }
            }
            catch (Exception)
            { }
        }

        private void m_TestConn_Clicked(object sender, ItemEventArgs e)
        {
            // Runs only after the user answers Yes.
            if (TI_PDA.MsgBox.ShowMsgBox.ShowQuest("Testar a Sincronização?") != DialogResult.Yes) { return; }

            ServerConnection SrvConn = null;
            BDGest bdGestao = null;
            // The overlay is created before the try block so that both the success path and the
            // catch block can remove it.
            SolmeRaProgressBar tIProgressBar = this.AddTIPBarPanel();
            try
            {
                // The connection is built from PDARegistry.GetFullDBPath() and not from the form's
                // fields, so the test sees only what was last saved.
                bdGestao = new BDGest(PDARegistry.GetFullDBPath());
                SrvConn = new ServerConnection(bdGestao);
                // The server connection reports progress through the overlay's SetVals.
                SrvConn.HndPbar = tIProgressBar.SetVals;
                var PrgVersionLonger = SrvConn.GetVersaoBelsaVia();

                // A version of zero or less shows no message; only the overlay is removed.
                if (PrgVersionLonger > 0)
                {
                    var appVersion = new AppVersionCtrl();
                    var appVer = appVersion.AppVersion;

                    if (!appVersion.CompatibilidadeComVersaoBelsaVia(PrgVersionLonger, VERSAO_BELSAVIA_MINIMA))
                    {
                        var MajorMin = 0;
                        var MinorMin = 0;
                        var DetailMin = 0;
                        var DetailMaj = 0;

                        var MajorART = 0;
                        var MinorART = 0;
                        var DetailART = 0;
                        var DetailARTMaj = 0;

                        // Both versions are decoded into four parts, but only the first three
                        // appear in the message.
                        appVersion.GetVersion(PrgVersionLonger, ref MajorART, ref MinorART, ref DetailART, ref DetailARTMaj);
                        appVersion.GetVersion(VERSAO_BELSAVIA_MINIMA, ref MajorMin, ref MinorMin, ref DetailMin, ref DetailMaj);

                        TI_PDA.MsgBox.ShowMsgBox.Show("Esta versão da aplicação não é suportada em versões do BelsaVia inferiores a " +
                            MajorMin + "." + MinorMin + "." + DetailMin + "\r\n" +
                            "A versão atual do BelsaVia é " + MajorART + "." + MinorART + "." + DetailART);
                    }
                    else TI_PDA.MsgBox.ShowMsgBox.Show("Ligação OK");
                }

                this.RemoveTIPBarPanel(tIProgressBar);
            }
            catch (Exception ex)
            {
                this.RemoveTIPBarPanel(tIProgressBar);
                TI_PDA.MsgBox.ShowMsgBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Success is a return of 0 from DeveiceRegister, which shows the ID from Device.GetIUD for
        /// the stored licence. Any other return shows no message.
        /// </summary>
        private void m_RegDevice_Clicked(object sender, ItemEventArgs e)
        {
            if (TI_PDA.MsgBox.ShowMsgBox.ShowQuest("Registar o dispositivo no BELSAVIA?") != DialogResult.Yes) { return; }

            ServerConnection SrvConn = null;
            BDGest bdGestao = null;
            SolmeRaProgressBar tIProgressBar = this.AddTIPBarPanel();
            try
            {
                bdGestao = new BDGest(PDARegistry.GetFullDBPath());
                SrvConn = new ServerConnection(bdGestao);
                SrvConn.HndPbar = tIProgressBar.SetVals;
                if (SrvConn.DeveiceRegister() == 0)
                {
                    MsgBox.Info(string.Format("O dispoditivo ficou registado no BELSAVIA com o ID {0}",
                                                Device.GetIUD(PDARegistry.GetLicencaRec(true), AppEnum.QUAVADEX_REC)));
                }
                this.RemoveTIPBarPanel(tIProgressBar);
            }
            catch (Exception ex)
            {
                this.RemoveTIPBarPanel(tIProgressBar);
                TI_PDA.MsgBox.ShowMsgBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// The overlay covers the whole form and is brought to the front. Update forces a repaint
        /// so it is visible before the blocking server call runs on the UI thread.
        /// </summary>
        private SolmeRaProgressBar AddTIPBarPanel()
        {
            this.SuspendLayout();
            SolmeRaProgressBar tIProgressBar = new SolmeRaProgressBar(this.Width, this.Height);
            this.Controls.Add(tIProgressBar);
            tIProgressBar.BringToFront();

            this.ResumeLayout(false);
            this.Update();

            return tIProgressBar;
        }

        /// <summary>
        /// Removes the given overlay and repaints at once. Callers pass the instance that
        /// AddTIPBarPanel returned.
        /// </summary>
        private void RemoveTIPBarPanel(SolmeRaProgressBar ppBar)
        {
            this.SuspendLayout();
            this.Controls.Remove(ppBar);
            this.ResumeLayout(false);
            this.Update();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Items are added to m_dtViewCfg in display order, and ItemPageBreak items divide them
        /// into pages. Each Name assigned here is the string matched by the switch statements and
        /// by the KeyPress handler.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form_Config));
            this.m_tbItem_Title = new Resco.Controls.CommonControls.ToolbarItem();
            this.m_tbItem_Close = new Resco.Controls.CommonControls.ToolbarItem();
            this.m_tBarItem_Back = new Resco.Controls.CommonControls.ToolbarItem();
            this.m_tBarItem_Sep1 = new Resco.Controls.CommonControls.ToolbarItem();
            this.m_tBarItem_Keyboard = new Resco.Controls.CommonControls.ToolbarItem();
            this.m_tBarItem_Sep2 = new Resco.Controls.CommonControls.ToolbarItem();
            this.m_tBarItem_Save = new Resco.Controls.CommonControls.ToolbarItem();
            this.m_openFileDiag = new System.Windows.Forms.OpenFileDialog();
            this.m_dtViewCfg = new Resco.Controls.DetailView.DetailView();
            this.m_tBarWinMenuTop = new Resco.Controls.CommonControls.ToolbarControl();
            this.m_tBarWinMenuBottom = new Resco.Controls.CommonControls.ToolbarControl();
            this.m_DtSyncArt = new Resco.Controls.DetailView.ItemTextBox();
            this.m_ArmSyncArt = new Resco.Controls.DetailView.ItemTextBox();
            this.m_PrcSyncArt = new Resco.Controls.DetailView.ItemTextBox();
            this.m_DscSyncArt = new Resco.Controls.DetailView.ItemTextBox();
            this.m_TpCodigo = new Resco.Controls.DetailView.ItemComboBox();
            this.m_SkuBegSyncArt = new Resco.Controls.DetailView.ItemTextBox();
            this.m_SkuEndSyncArt = new Resco.Controls.DetailView.ItemTextBox();
            this.m_pagArt = new Resco.Controls.DetailView.ItemPageBreak();
            this.m_tituloConn = new Resco.Controls.DetailView.Item();
            this.m_separador = new Resco.Controls.DetailView.Item();
            this.m_porto = new Resco.Controls.DetailView.ItemNumeric();
            this.m_timeout = new Resco.Controls.DetailView.ItemNumeric();
            this.m_edtServer = new Resco.Controls.DetailView.ItemTextBox();
            this.m_FlgWriteLog = new Resco.Controls.DetailView.ItemCheckBox();
            this.m_testConn = new Resco.Controls.DetailView.ItemLink();
            this.m_pagConn = new Resco.Controls.DetailView.ItemPageBreak();
            this.m_tituloBD = new Resco.Controls.DetailView.Item();
            this.m_BDpath = new Resco.Controls.DetailView.ItemTextBox();
            this.m_lnkQwrCliPath = new Resco.Controls.DetailView.ItemLink();
            this.m_lnkQwrArtPath = new Resco.Controls.DetailView.ItemLink();
            this.m_pagBD = new Resco.Controls.DetailView.ItemPageBreak();
            this.m_tituloDoc = new Resco.Controls.DetailView.Item();
            this.m_DocsRec = new Resco.Controls.DetailView.ItemTextBox();
            this.m_DocsInv = new Resco.Controls.DetailView.ItemTextBox();
            this.m_DocsVnd = new Resco.Controls.DetailView.ItemTextBox();
            this.m_DocsEnc = new Resco.Controls.DetailView.ItemTextBox();
            this.m_pagDoc = new Resco.Controls.DetailView.ItemPageBreak();
            this.m_Licenca = new Resco.Controls.DetailView.ItemTextBox();
            this.m_DeviceName = new Resco.Controls.DetailView.ItemTextBox();
            this.m_RegDevice = new Resco.Controls.DetailView.ItemLink();
            this.m_pagDevice = new Resco.Controls.DetailView.ItemPageBreak();
            this.SuspendLayout();
            // 
            // m_tbItem_Title
            // 
            this.m_tbItem_Title.BackColor = System.Drawing.Color.Black;
            this.m_tbItem_Title.CustomSize = new System.Drawing.Size(210, 20);
            this.m_tbItem_Title.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.m_tbItem_Title.ForeColor = System.Drawing.Color.White;
            this.m_tbItem_Title.ItemSizeType = Resco.Controls.CommonControls.ToolbarItemSizeType.ByCustomSize;
            this.m_tbItem_Title.Name = "m_tbItem_Title";
            this.m_tbItem_Title.Text = "Configurações";
            this.m_tbItem_Title.TextAlignment = Resco.Controls.CommonControls.Alignment.MiddleLeft;
            // 
            // m_tbItem_Close
            // 
            this.m_tbItem_Close.BackColor = System.Drawing.Color.Black;
            this.m_tbItem_Close.CustomSize = new System.Drawing.Size(0, 0);
            this.m_tbItem_Close.ForeColor = System.Drawing.Color.White;
            this.m_tbItem_Close.ImageDefault = ((System.Drawing.Bitmap)(resources.GetObject("m_tbItem_Close.ImageDefault")));
            this.m_tbItem_Close.ImagePressed = ((System.Drawing.Bitmap)(resources.GetObject("m_tbItem_Close.ImagePressed")));
            this.m_tbItem_Close.Name = "m_tbItem_Close";
            this.m_tbItem_Close.ToolbarItemBehavior = Resco.Controls.CommonControls.ToolbarItemBehaviorType.HighlightWholeItem;
            // 
            // m_tBarItem_Back
            // 
            this.m_tBarItem_Back.BackColor = System.Drawing.Color.Transparent;
            this.m_tBarItem_Back.CustomSize = new System.Drawing.Size(60, 25);
            this.m_tBarItem_Back.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.m_tBarItem_Back.ForeColor = System.Drawing.Color.White;
            this.m_tBarItem_Back.ImagePressed = ((System.Drawing.Bitmap)(resources.GetObject("m_tBarItem_Back.ImagePressed")));
            this.m_tBarItem_Back.ItemSizeType = Resco.Controls.CommonControls.ToolbarItemSizeType.ByCustomSize;
            this.m_tBarItem_Back.Name = "m_tBarItem_Back";
            this.m_tBarItem_Back.Text = "Voltar";
            this.m_tBarItem_Back.TextAlignment = Resco.Controls.CommonControls.Alignment.MiddleRight;
            this.m_tBarItem_Back.ToolbarItemBehavior = Resco.Controls.CommonControls.ToolbarItemBehaviorType.HighlightWholeItem;
            // 
            // m_tBarItem_Sep1
            // 
            this.m_tBarItem_Sep1.CustomSize = new System.Drawing.Size(48, 0);
            this.m_tBarItem_Sep1.ItemSizeType = Resco.Controls.CommonControls.ToolbarItemSizeType.ByCustomSize;
            this.m_tBarItem_Sep1.Name = "m_tBarItem_Sep1";
            this.m_tBarItem_Sep1.ToolbarItemBehavior = Resco.Controls.CommonControls.ToolbarItemBehaviorType.NotSelectable;
            // 
            // m_tBarItem_Keyboard
            // 
            this.m_tBarItem_Keyboard.AutoTransparent = true;
            this.m_tBarItem_Keyboard.BackColor = System.Drawing.Color.Transparent;
            this.m_tBarItem_Keyboard.CustomSize = new System.Drawing.Size(24, 24);
            this.m_tBarItem_Keyboard.ImageAlignment = Resco.Controls.CommonControls.Alignment.BottomCenter;
            this.m_tBarItem_Keyboard.ImageDefault = ((System.Drawing.Bitmap)(resources.GetObject("m_tBarItem_Keyboard.ImageDefault")));
            this.m_tBarItem_Keyboard.ImagePressed = ((System.Drawing.Bitmap)(resources.GetObject("m_tBarItem_Keyboard.ImagePressed")));
            this.m_tBarItem_Keyboard.ItemSizeType = Resco.Controls.CommonControls.ToolbarItemSizeType.ByCustomSize;
            this.m_tBarItem_Keyboard.Name = "m_tBarItem_Keyboard";
            this.m_tBarItem_Keyboard.StretchImage = true;
            this.m_tBarItem_Keyboard.ToolbarItemBehavior = Resco.Controls.CommonControls.ToolbarItemBehaviorType.HighlightWholeItem;
            // 
            // m_tBarItem_Sep2
            // 
            this.m_tBarItem_Sep2.CustomSize = new System.Drawing.Size(75, 0);
            this.m_tBarItem_Sep2.ItemSizeType = Resco.Controls.CommonControls.ToolbarItemSizeType.ByCustomSize;
            this.m_tBarItem_Sep2.Name = "m_tBarItem_Sep2";
            this.m_tBarItem_Sep2.ToolbarItemBehavior = Resco.Controls.CommonControls.ToolbarItemBehaviorType.NotSelectable;
            // 
            // m_tBarItem_Save
            // 
            this.m_tBarItem_Save.AutoTransparent = true;
            this.m_tBarItem_Save.BackColor = System.Drawing.Color.Transparent;
            this.m_tBarItem_Save.CustomSize = new System.Drawing.Size(24, 24);
            this.m_tBarItem_Save.ImageAlignment = Resco.Controls.CommonControls.Alignment.TopCenter;
            this.m_tBarItem_Save.ImageDefault = ((System.Drawing.Bitmap)(resources.GetObject("m_tBarItem_Save.ImageDefault")));
            this.m_tBarItem_Save.ImagePressed = ((System.Drawing.Bitmap)(resources.GetObject("m_tBarItem_Save.ImagePressed")));
            this.m_tBarItem_Save.ItemSizeType = Resco.Controls.CommonControls.ToolbarItemSizeType.ByCustomSize;
            this.m_tBarItem_Save.Name = "m_tBarItem_Save";
            this.m_tBarItem_Save.StretchImage = true;
            this.m_tBarItem_Save.TextAlignment = Resco.Controls.CommonControls.Alignment.MiddleLeft;
            this.m_tBarItem_Save.ToolbarItemBehavior = Resco.Controls.CommonControls.ToolbarItemBehaviorType.HighlightWholeItem;
            // 
            // m_openFileDiag
            // 
            this.m_openFileDiag.Filter = "Ficheiros XML|*.xml";
            // 
            // m_dtViewCfg
            // 
            this.m_dtViewCfg.BackColor = System.Drawing.Color.LightGray;
            this.m_dtViewCfg.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_dtViewCfg.Items.Add(this.m_DtSyncArt);
            this.m_dtViewCfg.Items.Add(this.m_ArmSyncArt);
            this.m_dtViewCfg.Items.Add(this.m_PrcSyncArt);
            this.m_dtViewCfg.Items.Add(this.m_DscSyncArt);
            this.m_dtViewCfg.Items.Add(this.m_TpCodigo);
            this.m_dtViewCfg.Items.Add(this.m_SkuBegSyncArt);
            this.m_dtViewCfg.Items.Add(this.m_SkuEndSyncArt);
            this.m_dtViewCfg.Items.Add(this.m_pagArt);
            this.m_dtViewCfg.Items.Add(this.m_tituloConn);
            this.m_dtViewCfg.Items.Add(this.m_porto);
            this.m_dtViewCfg.Items.Add(this.m_timeout);
            this.m_dtViewCfg.Items.Add(this.m_edtServer);
            this.m_dtViewCfg.Items.Add(this.m_FlgWriteLog);
            this.m_dtViewCfg.Items.Add(this.m_testConn);
            this.m_dtViewCfg.Items.Add(this.m_pagConn);
            this.m_dtViewCfg.Items.Add(this.m_tituloBD);
            this.m_dtViewCfg.Items.Add(this.m_BDpath);
            this.m_dtViewCfg.Items.Add(this.m_lnkQwrCliPath);
            this.m_dtViewCfg.Items.Add(this.m_lnkQwrArtPath);
            this.m_dtViewCfg.Items.Add(this.m_pagBD);
            this.m_dtViewCfg.Items.Add(this.m_tituloDoc);
            this.m_dtViewCfg.Items.Add(this.m_DocsRec);
            this.m_dtViewCfg.Items.Add(this.m_DocsInv);
            this.m_dtViewCfg.Items.Add(this.m_DocsVnd);
            this.m_dtViewCfg.Items.Add(this.m_DocsEnc);
            this.m_dtViewCfg.Items.Add(this.m_pagDoc);
            this.m_dtViewCfg.Items.Add(this.m_Licenca);
            this.m_dtViewCfg.Items.Add(this.m_DeviceName);
            this.m_dtViewCfg.Items.Add(this.m_RegDevice);
            this.m_dtViewCfg.Items.Add(this.m_pagDevice);
            this.m_dtViewCfg.Location = new System.Drawing.Point(0, 29);
            this.m_dtViewCfg.Name = "m_dtViewCfg";
            this.m_dtViewCfg.PagerHeight = 25;
            this.m_dtViewCfg.PagesLocation = Resco.Controls.DetailView.RescoPagesLocation.Bottom;
            this.m_dtViewCfg.ScrollbarWidth = 0;
            this.m_dtViewCfg.SeparatorWidth = 1;
            this.m_dtViewCfg.Size = new System.Drawing.Size(240, 291);
            this.m_dtViewCfg.TabIndex = 19;
            this.m_dtViewCfg.TabStop = false;
            this.m_dtViewCfg.TouchScrolling = true;
            this.m_dtViewCfg.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.m_dtViewCfg_KeyPress);
            // 
            // m_tBarWinMenuTop
            // 
            this.m_tBarWinMenuTop.BackColor = System.Drawing.Color.Black;
            this.m_tBarWinMenuTop.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.m_tBarWinMenuTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_tBarWinMenuTop.Items.Add(this.m_tbItem_Title);
            this.m_tBarWinMenuTop.Items.Add(this.m_tbItem_Close);
            this.m_tBarWinMenuTop.ItemsAlignment = Resco.Controls.CommonControls.Alignment.MiddleLeft;
            this.m_tBarWinMenuTop.Location = new System.Drawing.Point(0, 0);
            this.m_tBarWinMenuTop.Name = "m_tBarWinMenuTop";
            this.m_tBarWinMenuTop.SelectedIndex = -1;
            this.m_tBarWinMenuTop.Size = new System.Drawing.Size(240, 29);
            this.m_tBarWinMenuTop.TabIndex = 20;
            this.m_tBarWinMenuTop.ItemEntered += new System.EventHandler(this.m_tBarWinMenuTop_ItemEntered);
            // 
            // m_tBarWinMenuBottom
            // 
            this.m_tBarWinMenuBottom.BackColor = System.Drawing.Color.Black;
            this.m_tBarWinMenuBottom.BackgroundImage = ((System.Drawing.Bitmap)(resources.GetObject("m_tBarWinMenuBottom.BackgroundImage")));
            this.m_tBarWinMenuBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.m_tBarWinMenuBottom.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.m_tBarWinMenuBottom.Items.Add(this.m_tBarItem_Back);
            this.m_tBarWinMenuBottom.Items.Add(this.m_tBarItem_Sep1);
            this.m_tBarWinMenuBottom.Items.Add(this.m_tBarItem_Keyboard);
            this.m_tBarWinMenuBottom.Items.Add(this.m_tBarItem_Sep2);
            this.m_tBarWinMenuBottom.Items.Add(this.m_tBarItem_Save);
            this.m_tBarWinMenuBottom.ItemsAlignment = Resco.Controls.CommonControls.Alignment.MiddleLeft;
            this.m_tBarWinMenuBottom.Location = new System.Drawing.Point(0, 295);
            this.m_tBarWinMenuBottom.Name = "m_tBarWinMenuBottom";
            this.m_tBarWinMenuBottom.SelectedIndex = -1;
            this.m_tBarWinMenuBottom.Size = new System.Drawing.Size(240, 25);
            this.m_tBarWinMenuBottom.TabIndex = 21;
            this.m_tBarWinMenuBottom.ItemEntered += new System.EventHandler(this.m_tBarWinMenuBottom_ItemEntered);
            // 
            // m_DtSyncArt
            // 
            this.m_DtSyncArt.Height = 20;
            this.m_DtSyncArt.Label = "Data de última sincronização de artigos:";
            this.m_DtSyncArt.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Left;
            this.m_DtSyncArt.LabelFont = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.m_DtSyncArt.Name = "m_DtSyncArt";
            this.m_DtSyncArt.Style = Resco.Controls.DetailView.RescoItemStyle.LabelTop;
            // 
            // m_ArmSyncArt
            // 
            this.m_ArmSyncArt.Height = 20;
            this.m_ArmSyncArt.Label = "Armazém a utilizar:";
            this.m_ArmSyncArt.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Left;
            this.m_ArmSyncArt.LabelFont = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.m_ArmSyncArt.Name = "m_ArmSyncArt";
            this.m_ArmSyncArt.Style = Resco.Controls.DetailView.RescoItemStyle.LabelTop;
            // 
            // m_PrcSyncArt
            // 
            this.m_PrcSyncArt.Height = 20;
            this.m_PrcSyncArt.Label = "Preço a utilizar:";
            this.m_PrcSyncArt.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Left;
            this.m_PrcSyncArt.LabelFont = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.m_PrcSyncArt.Name = "m_PrcSyncArt";
            this.m_PrcSyncArt.Style = Resco.Controls.DetailView.RescoItemStyle.LabelTop;
            // 
            // m_DscSyncArt
            // 
            this.m_DscSyncArt.Height = 20;
            this.m_DscSyncArt.Label = "Descrição a utilizar:";
            this.m_DscSyncArt.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Left;
            this.m_DscSyncArt.LabelFont = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.m_DscSyncArt.Name = "m_DscSyncArt";
            this.m_DscSyncArt.Style = Resco.Controls.DetailView.RescoItemStyle.LabelTop;
            // 
            // m_TpCodigo
            // 
            this.m_TpCodigo.Label = "Código a utilizar:";
            this.m_TpCodigo.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Left;
            this.m_TpCodigo.LabelFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.m_TpCodigo.Name = "m_TpCodigo";
            this.m_TpCodigo.StringData = new string[] {
                "Principal",
                "Opcional"};
            this.m_TpCodigo.Style = Resco.Controls.DetailView.RescoItemStyle.LabelTop;
            // 
            // m_SkuBegSyncArt
            // 
            this.m_SkuBegSyncArt.Height = 20;
            this.m_SkuBegSyncArt.Label = "Cod. Inicial:";
            this.m_SkuBegSyncArt.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Left;
            this.m_SkuBegSyncArt.LabelFont = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.m_SkuBegSyncArt.Name = "m_SkuBegSyncArt";
            this.m_SkuBegSyncArt.Style = Resco.Controls.DetailView.RescoItemStyle.LabelTop;
            // 
            // m_SkuEndSyncArt
            // 
            this.m_SkuEndSyncArt.Height = 20;
            this.m_SkuEndSyncArt.Label = "Cod. Final:";
            this.m_SkuEndSyncArt.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Left;
            this.m_SkuEndSyncArt.LabelFont = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.m_SkuEndSyncArt.Name = "m_SkuEndSyncArt";
            this.m_SkuEndSyncArt.Style = Resco.Controls.DetailView.RescoItemStyle.LabelTop;
            // 
            // m_pagArt
            // 
            this.m_pagArt.LabelBackColor = System.Drawing.Color.LightGray;
            this.m_pagArt.Name = "m_pagArt";
            this.m_pagArt.Text = "Artigos";
            this.m_pagArt.TextBackColor = System.Drawing.Color.LightGray;
            this.m_pagArt.TextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            // 
            // m_tituloConn
            // 
            this.m_tituloConn.Height = 20;
            this.m_tituloConn.ItemBorder = Resco.Controls.DetailView.ItemBorder.None;
            this.m_tituloConn.LabelWidth = 0;
            this.m_tituloConn.Name = "m_tituloConn";
            this.m_tituloConn.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // m_separador
            // 
            this.m_separador.Height = 25;
            this.m_separador.ItemBorder = Resco.Controls.DetailView.ItemBorder.None;
            this.m_separador.Name = "m_separador";
            // 
            // m_porto
            // 
            this.m_porto.Height = 20;
            this.m_porto.Label = "Porto:";
            this.m_porto.LabelFont = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.m_porto.LabelWidth = 120;
            this.m_porto.Maximum = new decimal(new int[] {
                65535,
                0,
                0,
                0});
            this.m_porto.Name = "m_porto";
            this.m_porto.NoneText = "";
            this.m_porto.UpDownAlign = Resco.Controls.NumericUpDown.UpDownAlignment.Right;
            // 
            // m_timeout
            // 
            this.m_timeout.Height = 20;
            this.m_timeout.Label = "TimeOut:";
            this.m_timeout.LabelFont = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.m_timeout.LabelWidth = 120;
            this.m_timeout.Maximum = new decimal(new int[] {
                10000,
                0,
                0,
                0});
            this.m_timeout.Name = "m_timeout";
            this.m_timeout.NoneText = "";
            this.m_timeout.UpDownAlign = Resco.Controls.NumericUpDown.UpDownAlignment.Right;
            // 
            // m_edtServer
            // 
            this.m_edtServer.Height = 20;
            this.m_edtServer.Label = "Endereço do Servidor:";
            this.m_edtServer.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Left;
            this.m_edtServer.LabelFont = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.m_edtServer.Name = "m_edtServer";
            this.m_edtServer.Style = Resco.Controls.DetailView.RescoItemStyle.LabelTop;
            // 
            // m_FlgWriteLog
            // 
            this.m_FlgWriteLog.ItemBorder = Resco.Controls.DetailView.ItemBorder.Flat;
            this.m_FlgWriteLog.Name = "m_FlgWriteLog";
            this.m_FlgWriteLog.QuickChange = true;
            this.m_FlgWriteLog.Style = Resco.Controls.DetailView.RescoItemStyle.LabelTop;
            this.m_FlgWriteLog.Text = "Modo Debug";
            this.m_FlgWriteLog.ThreeState = false;
            // 
            // m_testConn
            // 
            this.m_testConn.Border = true;
            this.m_testConn.ButtonLike = true;
            this.m_testConn.Height = 20;
            this.m_testConn.ItemBorder = Resco.Controls.DetailView.ItemBorder.Flat;
            this.m_testConn.LabelHeight = 10;
            this.m_testConn.Name = "m_testConn";
            this.m_testConn.Style = Resco.Controls.DetailView.RescoItemStyle.LabelTop;
            this.m_testConn.Text = "Testar Conexão";
            this.m_testConn.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // m_pagConn
            // 
            this.m_pagConn.ItemBorder = Resco.Controls.DetailView.ItemBorder.None;
            this.m_pagConn.LabelBackColor = System.Drawing.Color.LightGray;
            this.m_pagConn.Name = "m_pagConn";
            this.m_pagConn.Text = "Ligação";
            this.m_pagConn.TextBackColor = System.Drawing.Color.LightGray;
            this.m_pagConn.TextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            // 
            // m_tituloBD
            // 
            this.m_tituloBD.Height = 20;
            this.m_tituloBD.ItemBorder = Resco.Controls.DetailView.ItemBorder.None;
            this.m_tituloBD.LabelWidth = 0;
            this.m_tituloBD.Name = "m_tituloBD";
            this.m_tituloBD.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // m_BDpath
            // 
            this.m_BDpath.Height = 20;
            this.m_BDpath.Label = "Directoria da BD:";
            this.m_BDpath.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Left;
            this.m_BDpath.LabelFont = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.m_BDpath.Name = "m_BDpath";
            this.m_BDpath.Style = Resco.Controls.DetailView.RescoItemStyle.LabelTop;
            // 
            // m_lnkQwrCliPath
            // 
            this.m_lnkQwrCliPath.Editable = true;
            this.m_lnkQwrCliPath.Height = 20;
            this.m_lnkQwrCliPath.Label = "XML de importação de Clientes:";
            this.m_lnkQwrCliPath.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Left;
            this.m_lnkQwrCliPath.LabelFont = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.m_lnkQwrCliPath.Name = "m_lnkQwrCliPath";
            this.m_lnkQwrCliPath.Style = Resco.Controls.DetailView.RescoItemStyle.LabelTop;
            // 
            // m_lnkQwrArtPath
            // 
            this.m_lnkQwrArtPath.Editable = true;
            this.m_lnkQwrArtPath.Height = 20;
            this.m_lnkQwrArtPath.Label = "XML de importação de Artigos:";
            this.m_lnkQwrArtPath.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Left;
            this.m_lnkQwrArtPath.LabelFont = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.m_lnkQwrArtPath.Name = "m_lnkQwrArtPath";
            this.m_lnkQwrArtPath.Style = Resco.Controls.DetailView.RescoItemStyle.LabelTop;
            // 
            // m_pagBD
            // 
            this.m_pagBD.LabelBackColor = System.Drawing.Color.LightGray;
            this.m_pagBD.Name = "m_pagBD";
            this.m_pagBD.Text = "Base de Dados";
            this.m_pagBD.TextBackColor = System.Drawing.Color.LightGray;
            this.m_pagBD.TextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            // 
            // m_tituloDoc
            // 
            this.m_tituloDoc.Height = 20;
            this.m_tituloDoc.ItemBorder = Resco.Controls.DetailView.ItemBorder.None;
            this.m_tituloDoc.LabelWidth = 0;
            this.m_tituloDoc.Name = "m_tituloDoc";
            this.m_tituloDoc.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // m_DocsRec
            // 
            this.m_DocsRec.Height = 20;
            this.m_DocsRec.Label = "Lista Docum. Recolha:";
            this.m_DocsRec.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Left;
            this.m_DocsRec.LabelFont = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.m_DocsRec.Name = "m_DocsRec";
            this.m_DocsRec.Style = Resco.Controls.DetailView.RescoItemStyle.LabelTop;
            // 
            // m_DocsInv
            // 
            this.m_DocsInv.Height = 20;
            this.m_DocsInv.Label = "Lista Docum. Inventariação:";
            this.m_DocsInv.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Left;
            this.m_DocsInv.LabelFont = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.m_DocsInv.Name = "m_DocsInv";
            this.m_DocsInv.Style = Resco.Controls.DetailView.RescoItemStyle.LabelTop;
            // 
            // m_DocsVnd
            // 
            this.m_DocsVnd.Height = 20;
            this.m_DocsVnd.Label = "Lista Docum. Vendas:";
            this.m_DocsVnd.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Left;
            this.m_DocsVnd.LabelFont = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.m_DocsVnd.Name = "m_DocsVnd";
            this.m_DocsVnd.Style = Resco.Controls.DetailView.RescoItemStyle.LabelTop;
            // 
            // m_DocsEnc
            // 
            this.m_DocsEnc.Height = 20;
            this.m_DocsEnc.Label = "Lista Docum. Encomendas:";
            this.m_DocsEnc.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Left;
            this.m_DocsEnc.LabelFont = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.m_DocsEnc.Name = "m_DocsEnc";
            this.m_DocsEnc.Style = Resco.Controls.DetailView.RescoItemStyle.LabelTop;
            // 
            // m_pagDoc
            // 
            this.m_pagDoc.LabelBackColor = System.Drawing.Color.LightGray;
            this.m_pagDoc.Name = "m_pagDoc";
            this.m_pagDoc.Text = "Documentos";
            this.m_pagDoc.TextBackColor = System.Drawing.Color.LightGray;
            this.m_pagDoc.TextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            // 
            // m_Licenca
            // 
            this.m_Licenca.Height = 18;
            this.m_Licenca.Label = "Licença:";
            this.m_Licenca.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Left;
            this.m_Licenca.LabelFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.m_Licenca.LabelWidth = 60;
            this.m_Licenca.MaxLength = 6;
            this.m_Licenca.Name = "m_Licenca";
            // 
            // m_DeviceName
            // 
            this.m_DeviceName.Height = 18;
            this.m_DeviceName.Label = "Nome:";
            this.m_DeviceName.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Left;
            this.m_DeviceName.LabelFont = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.m_DeviceName.LabelWidth = 60;
            this.m_DeviceName.MaxLength = 16;
            this.m_DeviceName.Name = "m_DeviceName";
            // 
            // m_RegDevice
            // 
            this.m_RegDevice.Border = true;
            this.m_RegDevice.ButtonLike = true;
            this.m_RegDevice.Height = 20;
            this.m_RegDevice.ItemBorder = Resco.Controls.DetailView.ItemBorder.Flat;
            this.m_RegDevice.LabelHeight = 10;
            this.m_RegDevice.Name = "m_RegDevice";
            this.m_RegDevice.Style = Resco.Controls.DetailView.RescoItemStyle.LabelTop;
            this.m_RegDevice.Text = "Registar Dispositivo";
            this.m_RegDevice.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // m_pagDevice
            // 
            this.m_pagDevice.LabelBackColor = System.Drawing.Color.LightGray;
            this.m_pagDevice.Name = "m_pagDevice";
            this.m_pagDevice.Text = "Dispositivo";
            this.m_pagDevice.TextBackColor = System.Drawing.Color.LightGray;
            this.m_pagDevice.TextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            // 
            // Form_Config
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.Black;
            this.ClientSize = new System.Drawing.Size(240, 320);
            this.ControlBox = false;
            this.Controls.Add(this.m_tBarWinMenuBottom);
            this.Controls.Add(this.m_dtViewCfg);
            this.Controls.Add(this.m_tBarWinMenuTop);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Location = new System.Drawing.Point(0, 0);
            this.MinimizeBox = false;
            this.Name = "Form_Config";
            this.Text = "Configuração";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.Form_Config_Load);
            this.Closing += new System.ComponentModel.CancelEventHandler(this.Form_Config_Closing);
            this.ResumeLayout(false);
        }
    }
}
