/*
 * Shows and edits the device's configuration settings, read from and written back to PDARegistry,
 * on one paged Resco DetailView. The constructor builds the designer items, then InitComponent
 * hides or removes the unused ones, fills the rest through LoadForm, and only then attaches the
 * event handlers. Every edit is recorded by item index in m_listOfItemChanged. SaveConfig later
 * writes only those recorded items back to PDARegistry. The save button, the connection test and
 * device registration all call SaveConfig before doing their work, so each acts on the values
 * currently on screen.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using Resco.Controls.DetailView;
using QUAVADEX.Ctrl;
using RALTAREL.Util;
using RALTAREL.Msg;


namespace QUAVADEX.Forms
{
    public partial class Form_Config : Form_Base
    {
        /// <summary>
        /// The base constructor receives the window title and a false flag whose meaning is defined
        /// in Form_Base.
        /// </summary>
        public Form_Config() : base("Configurações",false) 
        {
            // The wait cursor stays up while the items are built and the registry is read, and it
            // is reset to default at the end.
            System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;              
            DBPathChanged = false;
            InitializeComponent();
            // InitComponent must run after InitializeComponent, because every item it hides,
            // removes or fills is created there.
            InitComponent();
            System.Windows.Forms.Cursor.Current = Cursors.Default;
        }

        private void InitComponent()
        {
            m_pagArtiPrice.Visible = false; //Nao sera usada
            
            m_pagTerciSellerName.Visible = false;
            m_pagTerciSellerNnumber.Visible = false;

            m_pagDociSeparator1.Visible = false; //Docs automaticos
            m_pagDociDocTipoEntrada.Visible = false; //Docs automaticos      
            m_pagDociDocTipoSaida.Visible = false;
            m_pagDociNrHistoryDays.Visible = false;
            m_pagDociSeparator2.Visible = false; //Docs automaticos
            m_pagDociDocListAutoSyncOutput.Visible = false;

            // Visible = false keeps an item in m_dv.Items, and LoadForm still fills it, while
            // Items.Remove drops it from the view altogether. Both happen before any index is
            // recorded in m_listOfItemChanged, so the recorded keys refer to the list as it stands
            // after removal.
            m_dv.Items.Remove(m_pagCCorrente);  //Nao usa
            m_pagCCorrenteiSeparator1.Visible = false;
            m_pagCCorrenteiPrefixoConta.Visible = false;

            m_dv.Items.Remove(m_pagCompanyiSeparator1); //Acumular ainda nao esta suportado
            m_dv.Items.Remove(m_pagCompanyiFlgAccDailyStock); //Acumular ainda nao esta suportado
            m_dv.Items.Remove(m_pagCompany); //Acumular ainda nao esta suportado

            m_dv.Items.Remove(m_pagPrinteriBtnConfig); //PDT nao tem impressora
            m_dv.Items.Remove(m_pagPrinteriSeparator1); //PDT nao tem impressora
            m_dv.Items.Remove(m_pagPrinteriGrapicMode);
            m_dv.Items.Remove(m_pagPrinter);

            m_dv.Items.Remove(m_pagPlgiSeparator1); //Plugins nao estao a ser utilizados            
            m_dv.Items.Remove(m_pagPlgiPlgName);
            m_dv.Items.Remove(m_pagPlgiBtnSelectFile);
            m_dv.Items.Remove(m_pagPlg);

            SetLeftBottomItem("m_Save", "Gravar");
            SetChildIndex(new Control[] { m_tBarWinMenuTop, m_tBarWinMenuBottom, m_PnKB, m_dv });

            // LoadForm runs before ItemChanged is subscribed, so values loaded from PDARegistry
            // are never recorded as user edits and SaveConfig does not write them back unchanged.
            LoadForm();

            //Events
            m_dv.ItemGotFocus += new Resco.Controls.DetailView.ItemEventHandler(m_dtV_ItemGotFocus);
            m_dv.ItemChanged += new Resco.Controls.DetailView.ItemEventHandler(m_dv_ItemChanged);
            m_pagConniBtnConnTest.Clicked += new Resco.Controls.DetailView.ItemEventHandler(OnConnectionTest);
            m_pagDeviceiBtnRegisterApp.Clicked += new Resco.Controls.DetailView.ItemEventHandler(OnDeviceRegister);            

            // The green help text on the import list stays in place when that item is edited,
            // because m_dv_ItemChanged skips ClearToolTipInfo for the two auto-sync items.
            SetErrorParam(m_pagDociDocListAutoSyncInput, "Lista de tabelas para importar do ArtSOF(Ex:A;T;R;D)A=Artigos;T=Terceiros;R=Motivos de regularização forçada;D=Documentos.", Color.Green);
        }

        #region Events        
        /// <summary>
        /// Asks for confirmation, saves the recorded edits, then asks the server for its version
        /// through Sincronize. It reports whether the server meets the minimum version this build
        /// accepts.
        /// </summary>
        private void OnConnectionTest(object sender, ItemEventArgs e)
        {
            if (!MsgBox.YesAnswer("Testar a conexão?"))
                return;
            // Focus moves to the detail view before saving, taking focus away from the item being
            // edited.
            m_dv.Focus();
            // SaveConfig writes the recorded edits to PDARegistry first, so the registry holds the
            // values shown on screen before the connection starts.
            SaveConfig();
            try
            {
                CtrlProgressBar pBar = null;
                QUAVADEX_Conn.Sincronize sync = new QUAVADEX_Conn.Sincronize();
                sync.ShowInfoMsg += MsgBox.Info;
                sync.ShowErrMsg += MsgBox.Err;
                sync.YesAnswer += MsgBox.YesAnswer;

                this.Refresh();
                pBar = new CtrlProgressBar(this);
                sync.HndPBar = pBar.Set;
                // The progress bar is wired through HndPBar before this call, so Sincronize can
                // update it while the version request runs.
                long v = sync.GetVersaoBelsaVia();
                pBar.Close();
                this.Refresh();

                // When v is zero or negative, this method shows no message of its own.
                if (v > 0)
                {
                    AppVersionCtrl currentVersion = new AppVersionCtrl();
                    var appVersion = currentVersion.AppVersion;
                    // 7500000 is the lowest BelsaVia version this build accepts. GetVersion splits
                    // it and the server value into parts, and the message shows only the first
                    // three.
                    if (!currentVersion.CompatibilidadeComVersaoBelsaVia(v, 7500000L))
                    {
                        // The new* variables receive the parts of the minimum version and the
                        // curr* variables receive the parts of the server's version. They fill the
                        // first and second number triples of the message in that order.
                        int newMajor = 0, newMinor = 0, newMaintenace = 0, newBuild = 0;
                        int currMajorMinVer = 0, currMinorMinVer = 0, currMaintMinVer = 0, currBuildMinVer = 0;
                        currentVersion.GetVersion(v, ref currMajorMinVer, ref currMinorMinVer, ref currMaintMinVer, ref currBuildMinVer);
                        currentVersion.GetVersion(7500000L,
                                                  ref newMajor, ref newMinor, ref newMaintenace, ref newBuild);
                        
                        MsgBox.Info(string.Format("Esta versão da aplicação não é suportada em versões do BelsaVia " + 
                            "inferiores a {0}.{1}.{2}\r\nA versão atual do BelsaVia é {3}.{4}.{5}", newMajor, newMinor, newMaintenace, currMajorMinVer, currMinorMinVer, currMaintMinVer));
                    }
                    else
                        MsgBox.Info("Conexão OK");
                }
            }
            catch (Exception ex)
            {
                MsgBox.Err(ex.Message);
            }
        }

        /// <summary>
        /// Asks for confirmation, saves the recorded edits, then registers the device through
        /// Sincronize. On success it shows the resulting ID.
        /// </summary>
        private void OnDeviceRegister(object sender, ItemEventArgs e)
        {
            if (!MsgBox.YesAnswer("Registar o dispositivo no BELSAVIA?"))
                return;

            m_dv.Focus();
            SaveConfig();
            try
            {  
                CtrlProgressBar pBar = null;
                QUAVADEX_Conn.Sincronize sync = new QUAVADEX_Conn.Sincronize();
                sync.ShowInfoMsg += MsgBox.Info;
                sync.ShowErrMsg += MsgBox.Err;
                sync.YesAnswer += MsgBox.YesAnswer;

                this.Refresh();
                pBar = new CtrlProgressBar(this);
                sync.HndPBar = pBar.Set;
                // Only a result of 0 produces the success message. The ID shown is derived from
                // PDARegistry.DevLicense, which SaveConfig has just written if the license item
                // was edited.
                Int32 rslt = sync.DeveiceRegister();
                if (rslt == 0)
                    MsgBox.Info(string.Format("O dispoditivo ficou registado no BELSAVIA com o ID {0}", Device.GetIUD(PDARegistry.DevLicense, AppEnum.QUAVADEX_PPT)));
                pBar.Close();
                this.Refresh();
            }
            catch (Exception ex)
            {
                MsgBox.Err(ex.Message);
            }
        }
        
        /// <summary>
        /// Records which items the user has changed and forces an uppercase first letter in the two
        /// document-type fields.
        /// </summary>
        private void m_dv_ItemChanged(object sender, ItemEventArgs e)
        {
            // Editing an item clears its error tooltip, except on the auto-sync lists, which keep
            // their help text.
            if (e.Index != m_pagDociDocListAutoSyncInput.Index && e.Index != m_pagDociDocListAutoSyncOutput.Index)
                ClearToolTipInfo(e.item);

            // The dictionary acts as a set of item indexes, so editing the same item again adds no
            // duplicate.
            if(!m_listOfItemChanged.ContainsKey(e.Index))
                m_listOfItemChanged.Add(e.Index, e.Index);

            //Força colocar 1º letra a Maiuscula
            if (e.Index == m_pagDociDocTipoEntrada.Index || e.Index == m_pagDociDocTipoSaida.Index)
            {
                if (!IsDisposed)
                {
                    // The trim test skips an empty mask, whose initial text is four spaces, so
                    // Text[0] is read only when there is visible content.
                    if (!string.IsNullOrEmpty(e.item.Text.Trim()))
                    {
                        Char ch = e.item.Text[0];
                        if (Char.IsLower(ch))
                        {
                            ch = Char.ToUpper(ch);
                            // For example "e901" becomes "E901". If reassigning Text raises
                            // ItemChanged again, the next pass finds an uppercase letter and
                            // stops.
                            e.item.Text = e.item.Text.Remove(0, 1);//Remove 1º caracter
                            e.item.Text = e.item.Text.Insert(0, ch.ToString());//Insere 1ºcaracter na posicao 0
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Switches the on-screen keyboard panel to a numeric layout for numeric and date items,
        /// and to a text layout for every other item.
        /// </summary>
        void m_dtV_ItemGotFocus(object sender, Resco.Controls.DetailView.ItemEventArgs e)
        {
            System.Type tp = null;
            tp = e.item.GetType();
            // The test compares exact types, so a subclass of ItemNumeric or ItemDateTime would
            // get the text layout.
            if (tp == typeof(ItemNumeric) || tp == typeof(ItemDateTime))            
                m_PnKB.SetNumLayout();            
            else            
                m_PnKB.SetTextLayout();            
        }

        #endregion Events

        /// <summary>
        /// Copies each stored setting from PDARegistry into its item, including items that are
        /// hidden or removed. A zero or empty value marks the item with PDARegistry.ErrMsg as an
        /// error tooltip.
        /// </summary>
        private void LoadForm()
        {
            string sText = string.Empty;
            UInt64 uiValue = 0;
            bool bValue = false;

            // A stored date of 0 counts as never synchronised. The item keeps its designer default
            // and shows an error tooltip instead.
            uiValue = PDARegistry.ArtSyncLastDate;
            if (uiValue != 0)
            {
                // The stored number is turned back into a date by parsing its decimal digits with
                // the DataCurtaAlt format, so SaveConfig must write a number that round-trips
                // through this parse.
                m_pagArtiLastSyncDate.Value = DateTime.ParseExact(uiValue.ToString(), DateExtention.FmtToString(Date.Format.Fmt.DataCurtaAlt), Date.Format.FormatProvider);
            }
            else
                SetToolTipErr(m_pagArtiLastSyncDate, PDARegistry.ErrMsg);
            m_pagArtiArm.Value = PDARegistry.ArtSyncArmazem;//Nao por Control.
            uiValue = PDARegistry.ArtSyncCode;
            // The stored code becomes the combo index directly, and the combo holds two entries,
            // so 0 or 1 is expected.
            m_pagArtiCode.SelectedIndex = (int)uiValue;
            m_pagArtiPrice.Value = PDARegistry.ArtSyncPrice;
            m_pagArtiDescription.Value = PDARegistry.ArtSyncDescription;
            m_pagArtiCodI.Value = PDARegistry.ArtSyncBeg;
            m_pagArtiCodF.Value = PDARegistry.ArtSyncEnd;

            uiValue = PDARegistry.TercSyncLastDate;
            if (uiValue != 0)
            {
                m_pagTerciLastSyncDate.Value = DateTime.ParseExact(uiValue.ToString(), DateExtention.FmtToString(Date.Format.Fmt.DataCurtaAlt), Date.Format.FormatProvider);
            }
            else
                SetToolTipErr(m_pagTerciLastSyncDate, PDARegistry.ErrMsg);
            sText = PDARegistry.NomeVendedorCC;
            if (!string.IsNullOrEmpty(sText))
            {
                m_pagTerciSellerName.Value = sText;
            }
            else
            {
                m_pagTerciSellerName.Value = string.Empty;
                SetToolTipErr(m_pagTerciSellerName, PDARegistry.ErrMsg);
            }
            uiValue = PDARegistry.NrVendedorCC;
            m_pagTerciSellerNnumber.Value = uiValue;//Nao por Control.
            if (uiValue == 0)            
                SetToolTipErr(m_pagTerciSellerNnumber, PDARegistry.ErrMsg);            

            uiValue = PDARegistry.NrDigitosCli;
            m_pagTerciNrDigitosCli.Value = uiValue;//Nao por Control.
            if (uiValue == 0)            
                SetToolTipErr(m_pagTerciNrDigitosCli, PDARegistry.ErrMsg);            

            uiValue = PDARegistry.NrDigitosFor;
            m_pagTerciNrDigitosFor.Value = uiValue;//Nao por Control.
            if (uiValue == 0)            
                SetToolTipErr(m_pagTerciNrDigitosFor, PDARegistry.ErrMsg);

            uiValue = PDARegistry.NrDigitosFilial;
            m_pagTerciNrDigitosFillial.Value = uiValue;//Nao por Control.
            if (uiValue == 0)            
                SetToolTipErr(m_pagTerciNrDigitosFillial, PDARegistry.ErrMsg);

            uiValue = PDARegistry.NrTercEmpresa;
            m_pagTerciNrTercEmpresa.Value = uiValue;//Nao por Control.
            if (uiValue == 0)            
                SetToolTipErr(m_pagTerciNrTercEmpresa, PDARegistry.ErrMsg);

            sText = PDARegistry.ServerAddr;
            // A null registry string is shown as empty, while still counting as missing for the
            // error tooltip.
            m_pagConniServerIP.Value = (sText == null ? string.Empty : sText);
            if (string.IsNullOrEmpty(sText))            
                SetToolTipErr(m_pagConniServerIP, PDARegistry.ErrMsg);            

            uiValue = PDARegistry.ServerPort;
            m_pagConniPort.Value = uiValue;//Nao por Control.
            if (uiValue == 0)            
                SetToolTipErr(m_pagConniPort, PDARegistry.ErrMsg);           

            uiValue = PDARegistry.TimeOut;
            m_pagConniTimeOut.Value = uiValue;//Nao por Control.
            if (uiValue == 0)            
                SetToolTipErr(m_pagConniTimeOut, PDARegistry.ErrMsg);            

            sText = PDARegistry.DBPath;
            m_pagBDiPath.Value = (sText == null ? string.Empty : sText);
            if (string.IsNullOrEmpty(sText))
                SetToolTipErr(m_pagBDiPath, PDARegistry.ErrMsg);

            sText = PDARegistry.TpDocEntradaStockSync; 
            m_pagDociDocTipoEntrada.Value = (sText == null ? string.Empty : sText);
            if (string.IsNullOrEmpty(sText))
                SetToolTipErr(m_pagDociDocTipoEntrada, PDARegistry.ErrMsg);

            sText = PDARegistry.TpDocSaidaStockSync;
            m_pagDociDocTipoSaida.Value = (sText == null ? string.Empty : sText);
            if (string.IsNullOrEmpty(sText))
                SetToolTipErr(m_pagDociDocTipoSaida, PDARegistry.ErrMsg);


            // The auto-sync lists get no error tooltip when empty, so the import list keeps its
            // help text.
            sText = PDARegistry.TpDocAutoSyncInput;
            m_pagDociDocListAutoSyncInput.Value = (sText == null ? string.Empty : sText);                        
                        
            sText = PDARegistry.TpDocAutoSyncOutput;
            m_pagDociDocListAutoSyncOutput.Value = (sText == null ? string.Empty : sText);   

            uiValue = PDARegistry.NrDaysDocHistory;
            m_pagDociNrHistoryDays.Value = uiValue;//Nao por Control.
            if (uiValue == 0)
                SetToolTipErr(m_pagDociNrHistoryDays, PDARegistry.ErrMsg);
            
                sText = PDARegistry.PrefixoConta;
                m_pagCCorrenteiPrefixoConta.Value = (sText == null ? string.Empty : sText);
                if (string.IsNullOrEmpty(sText))
                    SetToolTipErr(m_pagCCorrenteiPrefixoConta, PDARegistry.ErrMsg);            
            
            // The two flags are copied without any check, because false is a valid setting.
            bValue = PDARegistry.PrnGraphicModeFlag;
            m_pagPrinteriGrapicMode.Checked = bValue;

            sText = PDARegistry.PluginName;
            m_pagPlgiPlgName.Value = (sText == null ? string.Empty : sText);
            if (string.IsNullOrEmpty(sText))
                SetToolTipErr(m_pagPlgiPlgName, PDARegistry.ErrMsg);

            bValue = PDARegistry.AccDailyStockFlag;
            m_pagCompanyiFlgAccDailyStock.Checked = bValue;

            sText = PDARegistry.DevName;
            m_pagDeviceiDeviceName.Value = (sText == null ? string.Empty : sText);
            if (string.IsNullOrEmpty(sText))
                SetToolTipErr(m_pagDeviceiDeviceName, PDARegistry.ErrMsg);

            sText = PDARegistry.DevLicense;
            m_pagDeviceiLicense.Value = (sText == null ? string.Empty : sText);
            if (string.IsNullOrEmpty(sText))
                SetToolTipErr(m_pagDeviceiLicense, PDARegistry.ErrMsg);
        }

        /// <summary>
        /// Handles the bottom toolbar. The left item, labelled Gravar in InitComponent, saves the
        /// configuration, and every other item is passed on to the base form.
        /// </summary>
        protected override void m_tBarWinMenuBottom_ItemEntered(object sender, EventArgs e)
        {
            // A negative SelectedIndex means no item is selected, so nothing happens.
            if (m_tBarWinMenuBottom.SelectedIndex < 0)
                return;
            m_dv.Focus();
            TBarBottom tSelected = (TBarBottom)m_tBarWinMenuBottom.SelectedIndex;
            if (tSelected == TBarBottom.iLeft)
            {
                // SaveConfig returns false only for the database path or the stock-entry document
                // type, and it marks the bad field with a tooltip before returning.
                bool saveResult = SaveConfig();
                if (saveResult)
                    MsgBox.Info("Configuração actualizada.");
                else
                    MsgBox.Err("Existe erro de configuração.");
            }
            else
                base.m_tBarWinMenuBottom_ItemEntered(sender, e);
        }

        /// <summary>
        /// Writes each item recorded in m_listOfItemChanged to its PDARegistry setting and returns
        /// true. Items never edited are left untouched in the registry.
        /// </summary>
        private bool SaveConfig()
        {
            string sText = string.Empty;
            Item i = null;
            bool val = false;
            // The loop stops and returns false at the first invalid path or entry document type.
            // Settings written earlier in the loop stay written in PDARegistry, and the edit list
            // is not cleared.
            foreach (var li in m_listOfItemChanged)
            {
                i = m_dv.Items[li.Key];
                // When an item is missing or holds no value, its setting gets a default. That is
                // 0, false or an empty string, except TimeOut, which becomes 10000. Numeric items
                // are written by parsing Value.ToString() into the setting's type, and Byte.Parse
                // for the digit counts accepts only 0 to 255.
                val = (i == null || i.Value == null);
                if (li.Key == m_pagArtiLastSyncDate.Index)
                {
                    // An empty date stores 0, the value LoadForm reads as never synchronised.
                    DateTime dt = (val ? DateTime.MinValue : (DateTime)m_pagArtiLastSyncDate.Value);
                    PDARegistry.ArtSyncLastDate = (val ? 0 : (UInt64)(Date.ToLong(dt.Year, dt.Month, dt.Day)));
                }
                else if (li.Key == m_pagArtiArm.Index)                                    
                    PDARegistry.ArtSyncArmazem = (val ? 0 : UInt32.Parse(m_pagArtiArm.Value.ToString()));                
                else if (li.Key == m_pagArtiCode.Index)
                    PDARegistry.ArtSyncCode = (val ? (UInt16)0 : (UInt16)m_pagArtiCode.SelectedIndex);
                else if (li.Key == m_pagArtiPrice.Index)                
                    PDARegistry.ArtSyncPrice = (val ? (UInt16)0 : UInt16.Parse(m_pagArtiPrice.Value.ToString()));                
                else if (li.Key == m_pagArtiDescription.Index)                
                    PDARegistry.ArtSyncDescription = (val ? (UInt16)0 : UInt16.Parse(m_pagArtiDescription.Value.ToString()));                
                else if (li.Key == m_pagArtiCodI.Index)                
                    PDARegistry.ArtSyncBeg = (val ? string.Empty : m_pagArtiCodI.Text);
                else if (li.Key == m_pagArtiCodF.Index)
                    PDARegistry.ArtSyncEnd = (val ? string.Empty : m_pagArtiCodF.Text);
                else if (li.Key == m_pagTerciLastSyncDate.Index)
                {
                    // Uses the same date encoding as the articles date above, so both reload the
                    // same way in LoadForm.
                    DateTime dt = (val ? DateTime.MinValue : (DateTime)m_pagTerciLastSyncDate.Value);
                    PDARegistry.TercSyncLastDate = (val ? 0 : (UInt64)(Date.ToLong(dt.Year, dt.Month, dt.Day)));
                }
                else if (li.Key == m_pagTerciSellerName.Index)                
                    PDARegistry.NomeVendedorCC = (val ? string.Empty : m_pagTerciSellerName.Text);                
                else if (li.Key == m_pagTerciSellerNnumber.Index)                
                    PDARegistry.NrVendedorCC = (val ? 0 : UInt32.Parse(m_pagTerciSellerNnumber.Value.ToString()));
                else if (li.Key == m_pagTerciNrDigitosCli.Index)
                    PDARegistry.NrDigitosCli = (val ? (byte)0 : Byte.Parse(m_pagTerciNrDigitosCli.Value.ToString()));
                else if (li.Key == m_pagTerciNrDigitosFor.Index)
                    PDARegistry.NrDigitosFor = (val ? (byte)0 : Byte.Parse(m_pagTerciNrDigitosFor.Value.ToString()));
                else if (li.Key == m_pagTerciNrDigitosFillial.Index)
                    PDARegistry.NrDigitosFilial = (val ? (byte)0 : Byte.Parse(m_pagTerciNrDigitosFillial.Value.ToString()));
                else if (li.Key == m_pagTerciNrTercEmpresa.Index)
                    PDARegistry.NrTercEmpresa = (val ? 0 : UInt64.Parse(m_pagTerciNrTercEmpresa.Value.ToString()));
                else if (li.Key == m_pagConniServerIP.Index)
                    PDARegistry.ServerAddr = (val ? string.Empty : m_pagConniServerIP.Text);                
                else if (li.Key == m_pagConniPort.Index)
                    PDARegistry.ServerPort = (val ? 0 : UInt32.Parse(m_pagConniPort.Value.ToString()));                
                else if (li.Key == m_pagConniTimeOut.Index)
                    PDARegistry.TimeOut = (val ? 10000U : UInt32.Parse(m_pagConniTimeOut.Value.ToString()));
                else if (li.Key == m_pagBDiPath.Index)
                {                    
                    // Path.GetDirectoryName returns null for a root such as "\", so a root path is
                    // refused and false is returned. An empty value skips this check and stores an
                    // empty path.
                    if (!val && Path.GetDirectoryName(m_pagBDiPath.Text) == null)
                    {
                        SetToolTipErr(m_pagBDiPath, "Caminho inválido");
                        return false;
                    }
                    // The flag is raised for any recorded change to the path, including clearing
                    // it. Code outside this form can read it through the public DBPathChanged
                    // property.
                    DBPathChanged = true;
                    PDARegistry.DBPath = (val ? string.Empty : m_pagBDiPath.Text);
                }
                else if (li.Key == m_pagDociDocTipoEntrada.Index)
                {
                    // ValidateDocTipo runs even when the item has no value, so an empty entry type
                    // fails validation instead of storing an empty string.
                    if (!ValidateDocTipo(m_pagDociDocTipoEntrada))
                    {
                        SetToolTipErr(m_pagDociDocTipoEntrada, "Exemplo:E901");
                        return false;
                    }
                    PDARegistry.TpDocEntradaStockSync = (val ? string.Empty : m_pagDociDocTipoEntrada.Text);                    
                }
                else if (li.Key == m_pagDociDocTipoSaida.Index)
                {                    
                    PDARegistry.TpDocSaidaStockSync = (val ? string.Empty : m_pagDociDocTipoSaida.Text);                    
                }
                else if (li.Key == m_pagDociDocListAutoSyncInput.Index)                
                    PDARegistry.TpDocAutoSyncInput = (val ? string.Empty : m_pagDociDocListAutoSyncInput.Text);                
                else if (li.Key == m_pagDociDocListAutoSyncOutput.Index)                
                    PDARegistry.TpDocAutoSyncOutput = (val ? string.Empty : m_pagDociDocListAutoSyncOutput.Text);                
                else if (li.Key == m_pagDociNrHistoryDays.Index)                
                    PDARegistry.NrDaysDocHistory = (val ? (UInt16)0 : UInt16.Parse(m_pagDociNrHistoryDays.Value.ToString()));                
                else if (li.Key == m_pagCCorrenteiPrefixoConta.Index)
                    PDARegistry.PrefixoConta = (val ? string.Empty : m_pagCCorrenteiPrefixoConta.Text);
                else if (li.Key == m_pagPrinteriGrapicMode.Index)
                    PDARegistry.PrnGraphicModeFlag = m_pagPrinteriGrapicMode.Checked;
                else if (li.Key == m_pagPlgiPlgName.Index)
                    PDARegistry.PluginName = (val ? string.Empty : m_pagPlgiPlgName.Value.ToString());
                else if (li.Key == m_pagCompanyiFlgAccDailyStock.Index)
                    PDARegistry.AccDailyStockFlag = m_pagCompanyiFlgAccDailyStock.Checked;
                else if (li.Key == m_pagDeviceiDeviceName.Index)
                    PDARegistry.DevName = (val ? string.Empty : m_pagDeviceiDeviceName.Value.ToString());
                else if (li.Key == m_pagDeviceiLicense.Index)
                    PDARegistry.DevLicense = (val ? string.Empty : m_pagDeviceiLicense.Value.ToString());
            }
            // true is returned also when nothing was edited and the loop did not run.
            return true;
        }

        /// <summary>
        /// Accepts a document type only when its trimmed text is exactly four characters. With the
        /// A000 mask, "E901" passes, while "E9" and the blank initial text fail.
        /// </summary>
        private bool ValidateDocTipo(ItemMaskedTextBox e)
        {
            bool validate = false;

            string txt = e.Text.Trim();
            
            if (!string.IsNullOrEmpty(txt))
            {
                if (txt.Length == 4)
                    validate = true;
            }

            return validate;
        }
    }
}
