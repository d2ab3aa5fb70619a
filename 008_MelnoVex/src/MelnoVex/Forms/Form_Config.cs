/*
 * A settings screen that copies values from the device registry into a paged detail view when the
 * form loads, and writes them back when the save toolbar button is pressed. Form_Config_Load reads
 * each setting through PDARegistry, turning null into an empty field. It then disables the sync
 * date and warehouse fields when the local database opens and reports an inventory in progress.
 * The save handler stores every non-empty field and collects the labels of empty required ones
 * into a single message. The test and register links each build a BDGest on the configured
 * database path, hand it to a ServerConnection and show a progress panel around the server call.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Resco.Controls.CommonControls;
using Resco.Controls.DetailView;
using TI_PDA;
using TI_PDA.BD;
using TI_PDA.MsgBox;
using TI_PDA.TI_MaskedTextBox_Extention;
using TI_PDA.Util;
using MelnoVex.BD;
using MelnoVex.Conn;
using RALTAREL.Msg;
using RALTAREL.Util;

namespace MelnoVex.Forms
{
  public class Form_Config : Form_Base
  {
    private IContainer components;

    private OpenFileDialog m_openFileDiag;
    /// <summary>
    /// Items are found by their Name in two places: the save handler reads "m_BDpath" through
    /// Items, and the key filter switches on SelectedItem.Name. Renaming an item therefore breaks
    /// those lookups.
    /// </summary>
    private DetailView m_dtViewCfg;
    private Item m_tituloSincArt;
    private ItemTextBox m_DtSyncArt;
    private ItemTextBox m_ArmSyncArt;
    private ItemTextBox m_PrcSyncArt;
    private ItemTextBox m_DscSyncArt;
    private ItemComboBox m_TpCodigo;
    private ItemPageBreak m_pagSicArt;
    private Item m_tituloConn;
    private Item m_separador;
    private ItemNumeric m_porto;
    private ItemNumeric m_timeout;
    private ItemTextBox m_edtServer;
    private ItemCheckBox m_FlgWriteLog;
    private ItemLink m_TestConn;
    private ItemPageBreak m_pagConn;
    private Item m_tituloBD;
    private ItemTextBox m_BDpath;
    private ItemPageBreak m_pagBD;
    private Item m_tituloSincInv;
    private ItemCheckBox m_FlgActArt;
    private ItemPageBreak m_pagSicInv;
    private ItemTextBox m_Licenca;
    private ItemTextBox m_DeviceName;
    private ItemLink m_RegDevice;
    private ItemPageBreak m_pagDevice;
    private ItemTextBox m_SkuBegSyncArt;
    private ItemTextBox m_SkuEndSyncArt;

    public Form_Config()
      : base("Configurações", false)
    {
      // InitializeComponent must run first, because InitComponent attaches handlers to items that
      // it creates.
      this.InitializeComponent();
      this.InitComponent();
    }

    private void InitComponent()
    {
      // The save toolbar item is named "m_tBarItem_Save", which must match the case in
      // m_tBarWinMenuBottom_ItemEntered or the button does nothing.
      this.m_RegDevice.Clicked += new ItemEventHandler(this.m_RegDevice_Clicked);
      this.m_TestConn.Clicked += new ItemEventHandler(this.m_TestConn_Clicked);
      var toolbarItem1 = new ToolbarItem();
      toolbarItem1.AutoTransparent = true;
      toolbarItem1.BackColor = Color.Transparent;
      toolbarItem1.CustomSize = new Size(24, 24);
      toolbarItem1.Enabled = true;
      toolbarItem1.ImageDefault = TI_PDA.Resources.MainResources.floppy;
      toolbarItem1.ImagePressed = TI_PDA.Resources.MainResources.floppy_selected;
      toolbarItem1.ItemSizeType = ToolbarItemSizeType.Custom;
      toolbarItem1.Name = "m_tBarItem_Save";
      toolbarItem1.StretchImage = true;
      toolbarItem1.ToolbarItemBehavior = ToolbarItemBehaviorType.Button;
      this.m_tBarWinMenuBottom.Items.Add(toolbarItem1);
      // Each SetChildIndex call brings its control to the front. The last call leaves the detail
      // view at index 0, the bottom toolbar at 1 and the top toolbar at 2.
      this.Controls.SetChildIndex(m_tBarWinMenuTop, 0);
      this.Controls.SetChildIndex(m_tBarWinMenuBottom, 0);
      this.Controls.SetChildIndex(m_dtViewCfg, 0);
      this.m_FlgWriteLog.Visible = false;
      // The error display is used as a green unit hint with no background, not as an error.
      this.m_timeout.ErrorColor = Color.Green;
      this.m_timeout.ErrorBackground = ErrorBackground.None;
      this.m_timeout.ErrorMessage = "Timeout em segundos";
    }

    private void Form_Config_Load(object sender, EventArgs e)
    {
      string str = "";
      // A missing date, or one that does not split into three dash-separated parts, is replaced in
      // the registry with the default date.
      if (string.IsNullOrEmpty(str = PDARegistry.GetDtSyncArt(false)))
        PDARegistry.SetRegistryValue("DtSyncArt", "2000-12-01");
      if (str != null && str.Split('-').Length != 3)
        PDARegistry.SetRegistryValue("DtSyncArt", "2000-12-01");
      // The value in str from the date check is not used again. The date field is filled by a
      // second registry call, so it shows any default written just above.
      this.m_edtServer.Text = (str = PDARegistry.GetIPServ(false)) != null ? str : "";
      if (!string.IsNullOrEmpty(str = PDARegistry.GetPortServ(false)))
      {
        try
        {
          // An unparsable port is ignored, and the numeric item keeps its initial value.
          this.m_porto.Value = Convert.ToInt32(str);
        }
        catch
        {
        }
      }
      // The registry holds milliseconds and the field shows seconds, using integer division. For
      // example, "45000" gives 45 and "1500" gives 1. If the value is missing or not a number, the
      // field shows 30.
      int num1 = 30;
      if (!string.IsNullOrEmpty(str = PDARegistry.GetTimeOut(false)))
      {
        try
        {
          int num2 = Convert.ToInt32(str);
          num1 = num2 / 1000;
        }
        catch
        {
        }
      }
      this.m_timeout.Value = num1;
      this.m_BDpath.Text = (str = PDARegistry.GetPathBD(false)) != null ? str : "";
      this.m_DtSyncArt.Text = (str = PDARegistry.GetDtSyncArt(false)) != null ? str : "";
      this.m_ArmSyncArt.Text = (str = PDARegistry.GetArmSyncArt(false)) != null ? str : "";
      this.m_PrcSyncArt.Text = (str = PDARegistry.GetPrcSyncArt(false)) != null ? str : "";
      this.m_DscSyncArt.Text = (str = PDARegistry.GetDscSyncArt(false)) != null ? str : "";
      this.m_TpCodigo.Text = (str = PDARegistry.GetTpCodigo(false)) != null ? str : "";
      this.m_SkuBegSyncArt.Text = (str = PDARegistry.GetCodArtBeg(false)) != null ? str : "";
      this.m_SkuEndSyncArt.Text = (str = PDARegistry.GetCodArtEnd(false)) != null ? str : "";
      this.m_Licenca.Text = (str = PDARegistry.GetLicencaInv(false)) != null ? str : "";
      this.m_DeviceName.Text = (str = PDARegistry.GetDeviceName(false)) != null ? str : "";
      this.m_FlgActArt.Checked = PDARegistry.GetFlgActArt(false);
      // The form returns quietly, leaving every field editable, when the path is empty, CheckDB or
      // OpenConnection returns nonzero, or no inventory exists.
      string fullDbPath = PDARegistry.GetFullDBPath();
      if (string.IsNullOrEmpty(fullDbPath))
        return;
      BDGest bdGest = new BDGest(fullDbPath);
      int num3 = BDGestBase.CheckDB(false);
      if (0 != num3 || 0 != bdGest.OpenConnection() || !bdGest.ExisteInventario())
        return;
      this.SetErrorParam(this.m_DtSyncArt);
      this.SetErrorParam(this.m_ArmSyncArt);
    }

    /// <summary>
    /// Locks an item while articles are being inventoried, and reuses the error display as a green
    /// explanatory note.
    /// </summary>
    protected void SetErrorParam(Item item)
    {
      item.Enabled = false;
      item.ErrorColor = Color.Green;
      item.ErrorBackground = ErrorBackground.None;
      item.ErrorMessage = "Artigos em inventariação";
    }

    protected override void m_tBarWinMenuBottom_ItemEntered(object sender, EventArgs e)
    {
      // Nothing happens when no toolbar item is selected.
      if (this.m_tBarWinMenuBottom.SelectedIndex < 0)
        return;
      string text;
      switch (this.m_tBarWinMenuBottom.Items[this.m_tBarWinMenuBottom.SelectedIndex].Name)
      {
        case "m_tBarItem_Save":
                    m_dtViewCfg.Focus();
          // num becomes -1 when any required field is empty or the database path cannot be
          // written, and str gathers one label line per empty field.
          string str = "CAMPOS NÃO PREENCHIDOS:\n";
          int num = 0;
          if (!string.IsNullOrEmpty(text = this.m_dtViewCfg.Items["m_BDpath"].Text))
          {
            // A failed write of the path sets num without adding a label, so the message then
            // lists no field under its header.
            if (0 != PDARegistry.SetRegistryValue("DB_Path", text))
              num = -1;
          }
          else
          {
            num = -1;
            str += " ->Directoria da BD\n";
          }
          if (!string.IsNullOrEmpty(text = this.m_edtServer.Text))
            PDARegistry.SetRegistryValue("IP_Serv", text);
          else
          {
            num = -1;
            str += " ->Endereço do Servidor\n";
          }
          if (!string.IsNullOrEmpty(text = this.m_porto.Text))
            PDARegistry.SetRegistryValue("Port_Serv", text);
          else
          {
            num = -1;
            str += " ->Porto do Servidor\n";
          }
          // Seconds are stored as milliseconds. For example, 45 is stored as "45000", and an empty
          // field stores "30000", matching the load default of 30.
          if (!string.IsNullOrEmpty(text = this.m_timeout.Text))
            PDARegistry.SetRegistryValue("TimeOut", (Convert.ToInt32(text) * 1000).ToString());
          else
            PDARegistry.SetRegistryValue("TimeOut", "30000");
          // The date and warehouse fields are written even when SetErrorParam has disabled them;
          // they then hold the values loaded from the registry.
          if (!string.IsNullOrEmpty(text = this.m_DtSyncArt.Text))
            PDARegistry.SetRegistryValue("DtSyncArt", text);
          else
          {
            num = -1;
            str += " ->Data de sincronização de artigos\n";
          }
          if (!string.IsNullOrEmpty(text = this.m_ArmSyncArt.Text))
            PDARegistry.SetRegistryValue("ArmSyncArt", text);
          else
          {
            num = -1;
            str += " ->Armazém de artigos\n";
          }
          if (!string.IsNullOrEmpty(text = this.m_DscSyncArt.Text))
            PDARegistry.SetRegistryValue("DscSyncArt", text);
          else
          {
            num = -1;
            str += " ->Descrição de artigos\n";
          }
          if (!string.IsNullOrEmpty(text = this.m_PrcSyncArt.Text))
            PDARegistry.SetRegistryValue("PrcSyncArt", text);
          else
          {
            num = -1;
            str += " ->Preço de artigos\n";
          }
          if (!string.IsNullOrEmpty(text = this.m_TpCodigo.Text))
            PDARegistry.SetRegistryValue("TpCodigo", text);
          else
          {
            num = -1;
            str += " ->Tipo de código de artigos\n";
          }
          // An empty licence is not reported. The field is refilled from the registry and the
          // stored value stays unchanged.
          if (!string.IsNullOrEmpty(text = this.m_Licenca.Text))
            PDARegistry.SetRegistryValue("LicencaInv", text);
          else
            this.m_Licenca.Text = (text = PDARegistry.GetLicencaInv(false)) != null ? text : "";
          if (!string.IsNullOrEmpty(text = this.m_DeviceName.Text))
            PDARegistry.SetRegistryValue("DeviceName", text);
          else
          {
            num = -1;
            str += " ->Nome do dispositivo\n";
          }
          // The code range is stored as typed, even when empty, so clearing a field stores an
          // empty value.
          string str1 = this.m_SkuBegSyncArt.Text;
          PDARegistry.SetRegistryValue("CodArtBeg", str1);
          string sku = this.m_SkuEndSyncArt.Text;
          PDARegistry.SetRegistryValue("CodArtEnd", sku);
          PDARegistry.SetRegistryValue("Flag_Actlz_Art", this.m_FlgActArt.Checked ? "T" : "F");
          // This item is hidden in InitComponent, so whatever checked state it holds is stored.
          PDARegistry.SetRegistryValue("WritrLOG", this.m_FlgWriteLog.Checked ? "T" : "F");
          string message = "Configurações gravadas!";
          // Every field is attempted even after one fails, so valid fields are saved and the
          // confirmation text is still appended to the list of missing fields.
          if (-1 == num)
          {
            ShowMsgBox.Show(string.Format("{0} \n{1}", str, message));
            break;
          }
          ShowMsgBox.Show(message);
          break;
        case "m_tBarItem_Keyboard":
          base.m_tBarWinMenuBottom_ItemEntered(sender, e);
          break;
        case "m_tBarItem_Back":
          this.Close();
          break;
      }
    }

    /// <summary>
    /// Filters keystrokes according to the selected item: a date mask for the sync date, and digits
    /// only for the warehouse, price and description fields. Other items accept any key. When no
    /// item is selected, the Name access throws and the catch discards it.
    /// </summary>
    private void m_dtViewCfg_KeyPress(object sender, KeyPressEventArgs e)
    {
      try
      {
        string name;
        switch (name = this.m_dtViewCfg.SelectedItem.Name)
        {
          case "m_DtSyncArt":
            TI_MaskedTxtBoxExt.MaskDate(this.m_DtSyncArt, e);
            break;
          case "m_ArmSyncArt":
            TI_MaskedTxtBoxExt.MaskNumbers(this.m_ArmSyncArt, e);
            break;
          case "m_PrcSyncArt":
            TI_MaskedTxtBoxExt.MaskNumbers(this.m_PrcSyncArt, e);
            break;
          case "m_DscSyncArt":
            TI_MaskedTxtBoxExt.MaskNumbers(this.m_DscSyncArt, e);
            break;
        }
      }
      catch
      {
      }
    }

    /// <summary>
    /// Asks for confirmation, then queries the server version while the progress panel shows
    /// updates routed through HndPbar to m_ppBar.SetVals.
    /// </summary>
    private void m_TestConn_Clicked(object sender, ItemEventArgs e)
    {
      if (ShowMsgBox.ShowQuest("Testar a Sincronização?") != DialogResult.Yes)
        return;
      ServerConnection serverConnection = null;
      BDGest bDGest = null;
      this.AddTIPBarPanel();
      try
      {
        bDGest = new BDGest(PDARegistry.GetFullDBPath());
        serverConnection = new ServerConnection(bDGest);
        serverConnection.HndPbar = new Action<int, string>(this.m_ppBar.SetVals);
        long versao = serverConnection.GetVersaoBelsaVia();
        // A version of zero or less shows no message; only the progress panel is removed.
        if (versao > 0L)
        {
          AppVersionCtrl appVersionCtrl = new AppVersionCtrl();
          string str = appVersionCtrl.AppVersion.ToString();
          // The server version is checked against the fixed minimum 7500000L, and both are split
          // into parts for the message.
          if (!appVersionCtrl.CompatibilidadeComVersaoBelsaVia(versao, 7500000L))
          {
            int numCompat = 0;
            int letraCompat = 0;
            int buildCompat = 0;
            int revCompat = 0;
            int numVersaoBelsaVia = 0;
            int letraVersaoBelsaVia = 0;
            int buildVersaoBelsaVia = 0;
            int revVersaoBelsaVia = 0;
            // The ...Compat variables receive the server's current version, and the ...BelsaVia
            // variables receive the required minimum. The message uses them that way round.
            // Revision is not shown.
            appVersionCtrl.GetVersion(versao, ref numCompat, ref letraCompat, ref buildCompat, ref revCompat);
            appVersionCtrl.GetVersion(7500000L, ref numVersaoBelsaVia, ref letraVersaoBelsaVia, ref buildVersaoBelsaVia, ref revVersaoBelsaVia);
            ShowMsgBox.Show(string.Format("Esta versão da aplicação não é suportada em versões do BelsaVia inferiores a {0}.{1}.{2}\r\nA versão atual do BelsaVia é {3}.{4}.{5}", numVersaoBelsaVia, letraVersaoBelsaVia, buildVersaoBelsaVia, numCompat, letraCompat, buildCompat));
          }
          else
            ShowMsgBox.Show("Ligação OK");
        }
        // The panel is removed on both the success path and the exception path, so it never stays
        // on screen after the call.
        this.RemoveTIPBarPanel();
      }
      catch (Exception ex)
      {
        this.RemoveTIPBarPanel();
        ShowMsgBox.Show(ex.Message);
      }
    }

    /// <summary>
    /// Asks for confirmation, then registers the device through ServerConnection, using the same
    /// progress-panel pattern as the connection test.
    /// </summary>
    private void m_RegDevice_Clicked(object sender, ItemEventArgs e)
    {
      if (ShowMsgBox.ShowQuest("Registar o dispositivo no BELSAVIA?") != DialogResult.Yes)
        return;
      ServerConnection serverConnection = null;
      BDGest bDGest = null;
      this.AddTIPBarPanel();
      try
      {
        bDGest = new BDGest(PDARegistry.GetFullDBPath());
        serverConnection = new ServerConnection(bDGest);
        serverConnection.HndPbar = new Action<int, string>(this.m_ppBar.SetVals);
        int num = serverConnection.DeveiceRegister();
        // Only a zero result produces a message. The displayed ID is computed by Device.GetIUD
        // from the stored licence and the inventory application value, not taken from the server
        // reply.
        if (0 == num)
          MsgBox.Info(string.Format("O dispoditivo ficou registado no BELSAVIA com o ID {0}", Device.GetIUD(PDARegistry.GetLicencaInv(true), AppEnum.APP_INVENTARIO)));
        this.RemoveTIPBarPanel();
      }
      catch (Exception ex)
      {
        this.RemoveTIPBarPanel();
        ShowMsgBox.Show(ex.Message);
      }
    }

    protected override void Dispose(bool disposing)
    {
      // components is disposed only when it is set; the detail view is released through the form's
      // Controls collection by base.Dispose.
      if (disposing && this.components != null)
        this.components.Dispose();
      base.Dispose(disposing);
    }

    /// <summary>
    /// Items are added to the detail view in display order. Each ItemPageBreak splits the list into
    /// the pages shown in the pager at the top, and the Text of each break gives its page title.
    /// </summary>
    private void InitializeComponent()
    {
      this.m_openFileDiag = new OpenFileDialog();
      this.m_dtViewCfg = new DetailView();
      this.m_tituloSincArt = new Item();
      this.m_DtSyncArt = new ItemTextBox();
      this.m_ArmSyncArt = new ItemTextBox();
      this.m_PrcSyncArt = new ItemTextBox();
      this.m_DscSyncArt = new ItemTextBox();
      this.m_TpCodigo = new ItemComboBox();
      this.m_SkuBegSyncArt = new ItemTextBox();
      this.m_SkuEndSyncArt = new ItemTextBox();
      this.m_pagSicArt = new ItemPageBreak();
      this.m_tituloConn = new Item();
      this.m_separador = new Item();
      this.m_porto = new ItemNumeric();
      this.m_timeout = new ItemNumeric();
      this.m_edtServer = new ItemTextBox();
      this.m_FlgWriteLog = new ItemCheckBox();
      this.m_TestConn = new ItemLink();
      this.m_pagConn = new ItemPageBreak();
      this.m_tituloBD = new Item();
      this.m_BDpath = new ItemTextBox();
      this.m_pagBD = new ItemPageBreak();
      this.m_tituloSincInv = new Item();
      this.m_FlgActArt = new ItemCheckBox();
      this.m_pagSicInv = new ItemPageBreak();
      this.m_Licenca = new ItemTextBox();
      this.m_DeviceName = new ItemTextBox();
      this.m_RegDevice = new ItemLink();
      this.m_pagDevice = new ItemPageBreak();
      this.SuspendLayout();
      this.m_openFileDiag.Filter = "Ficheiros XML|*.xml";
      this.m_dtViewCfg.BackColor = Color.LightGray;
      this.m_dtViewCfg.Dock = DockStyle.Fill;
      this.m_dtViewCfg.Items.Add(this.m_tituloSincArt);
      this.m_dtViewCfg.Items.Add(m_DtSyncArt);
      this.m_dtViewCfg.Items.Add(m_ArmSyncArt);
      this.m_dtViewCfg.Items.Add(m_PrcSyncArt);
      this.m_dtViewCfg.Items.Add(m_DscSyncArt);
      this.m_dtViewCfg.Items.Add(m_TpCodigo);
      this.m_dtViewCfg.Items.Add(m_SkuBegSyncArt);
      this.m_dtViewCfg.Items.Add(m_SkuEndSyncArt);
      this.m_dtViewCfg.Items.Add(m_pagSicArt);
      this.m_dtViewCfg.Items.Add(this.m_tituloConn);
      this.m_dtViewCfg.Items.Add(m_porto);
      this.m_dtViewCfg.Items.Add(m_timeout);
      this.m_dtViewCfg.Items.Add(m_edtServer);
      this.m_dtViewCfg.Items.Add(m_FlgWriteLog);
      this.m_dtViewCfg.Items.Add(m_TestConn);
      this.m_dtViewCfg.Items.Add(m_pagConn);
      this.m_dtViewCfg.Items.Add(this.m_tituloBD);
      this.m_dtViewCfg.Items.Add(m_BDpath);
      this.m_dtViewCfg.Items.Add(m_pagBD);
      this.m_dtViewCfg.Items.Add(this.m_tituloSincInv);
      this.m_dtViewCfg.Items.Add(m_FlgActArt);
      this.m_dtViewCfg.Items.Add(m_pagSicInv);
      this.m_dtViewCfg.Items.Add(m_Licenca);
      this.m_dtViewCfg.Items.Add(m_DeviceName);
      this.m_dtViewCfg.Items.Add(m_RegDevice);
      this.m_dtViewCfg.Items.Add(m_pagDevice);
      this.m_dtViewCfg.Location = new Point(0, 0);
      this.m_dtViewCfg.Name = "m_dtViewCfg";
      this.m_dtViewCfg.PagerHeight = 25;
      this.m_dtViewCfg.PagesLocation = RescoPagesLocation.Top;
      this.m_dtViewCfg.ScrollbarWidth = 0;
      this.m_dtViewCfg.SeparatorWidth = 1;
      this.m_dtViewCfg.Size = new Size(240, 320);
      this.m_dtViewCfg.TabIndex = 19;
      this.m_dtViewCfg.TabStop = false;
      this.m_dtViewCfg.TouchScrolling = true;
      this.m_dtViewCfg.KeyPress += new KeyPressEventHandler(this.m_dtViewCfg_KeyPress);
      this.m_tituloSincArt.Height = 20;
      this.m_tituloSincArt.ItemBorder = ItemBorder.None;
      this.m_tituloSincArt.LabelWidth = 0;
      this.m_tituloSincArt.Name = "m_tituloSincArt";
      this.m_tituloSincArt.TextAlign = HorizontalAlignment.Center;
      this.m_DtSyncArt.Height = 20;
      this.m_DtSyncArt.Label = "Data de última sincronização de artigos:";
      this.m_DtSyncArt.LabelAlignment = HorizontalAlignment.Left;
      this.m_DtSyncArt.LabelFont = new Font("Tahoma", 8f, FontStyle.Bold);
      this.m_DtSyncArt.Name = "m_DtSyncArt";
      this.m_DtSyncArt.Style = RescoItemStyle.BrickBorder;
      this.m_ArmSyncArt.Height = 20;
      this.m_ArmSyncArt.Label = "Armazém a utilizar:";
      this.m_ArmSyncArt.LabelAlignment = HorizontalAlignment.Left;
      this.m_ArmSyncArt.LabelFont = new Font("Tahoma", 8f, FontStyle.Bold);
      this.m_ArmSyncArt.Name = "m_ArmSyncArt";
      this.m_ArmSyncArt.Style = RescoItemStyle.BrickBorder;
      this.m_PrcSyncArt.Height = 20;
      this.m_PrcSyncArt.Label = "Preço a utilizar:";
      this.m_PrcSyncArt.LabelAlignment = HorizontalAlignment.Left;
      this.m_PrcSyncArt.LabelFont = new Font("Tahoma", 8f, FontStyle.Bold);
      this.m_PrcSyncArt.Name = "m_PrcSyncArt";
      this.m_PrcSyncArt.Style = RescoItemStyle.BrickBorder;
      this.m_DscSyncArt.Height = 20;
      this.m_DscSyncArt.Label = "Descrição a utilizar:";
      this.m_DscSyncArt.LabelAlignment = HorizontalAlignment.Left;
      this.m_DscSyncArt.LabelFont = new Font("Tahoma", 8f, FontStyle.Bold);
      this.m_DscSyncArt.Name = "m_DscSyncArt";
      this.m_DscSyncArt.Style = RescoItemStyle.BrickBorder;
      this.m_TpCodigo.Label = "Código a utilizar:";
      this.m_TpCodigo.LabelAlignment = HorizontalAlignment.Left;
      this.m_TpCodigo.LabelFont = new Font("Tahoma", 8.25f, FontStyle.Bold);
      this.m_TpCodigo.Name = "m_TpCodigo";
      this.m_TpCodigo.StringData = new string[2] { "Principal", "Opcional" };
      this.m_TpCodigo.Style = RescoItemStyle.BrickBorder;
      this.m_SkuBegSyncArt.Height = 20;
      this.m_SkuBegSyncArt.Label = "Cod. Inicial:";
      this.m_SkuBegSyncArt.LabelAlignment = HorizontalAlignment.Left;
      this.m_SkuBegSyncArt.LabelFont = new Font("Tahoma", 8f, FontStyle.Bold);
      this.m_SkuBegSyncArt.Name = "m_SkuBegSyncArt";
      this.m_SkuBegSyncArt.Style = RescoItemStyle.BrickBorder;
      this.m_SkuEndSyncArt.Height = 20;
      this.m_SkuEndSyncArt.Label = "Cod. Final:";
      this.m_SkuEndSyncArt.LabelAlignment = HorizontalAlignment.Left;
      this.m_SkuEndSyncArt.LabelFont = new Font("Tahoma", 8f, FontStyle.Bold);
      this.m_SkuEndSyncArt.Name = "m_SkuEndSyncArt";
      this.m_SkuEndSyncArt.Style = RescoItemStyle.BrickBorder;
      this.m_pagSicArt.LabelBackColor = Color.LightGray;
      this.m_pagSicArt.Name = "m_pagSicArt";
      this.m_pagSicArt.Text = "Sinc. Artigos";
      this.m_pagSicArt.TextBackColor = Color.LightGray;
      this.m_pagSicArt.TextFont = new Font("Tahoma", 9f, FontStyle.Bold);
      this.m_tituloConn.Height = 20;
      this.m_tituloConn.ItemBorder = ItemBorder.None;
      this.m_tituloConn.LabelWidth = 0;
      this.m_tituloConn.Name = "m_tituloConn";
      this.m_tituloConn.TextAlign = HorizontalAlignment.Center;
      this.m_separador.Height = 25;
      this.m_separador.ItemBorder = ItemBorder.None;
      this.m_separador.Name = "m_separador";
      this.m_porto.Height = 20;
      this.m_porto.Label = "Porto:";
      this.m_porto.LabelFont = new Font("Tahoma", 8f, FontStyle.Bold);
      this.m_porto.LabelWidth = 120;
      this.m_porto.Maximum = new Decimal(new int[4]{ 65535, 0, 0, 0});
      this.m_porto.Name = "m_porto";
      this.m_porto.NoneText = "";
      this.m_porto.UpDownAlign = Resco.Controls.NumericUpDown.UpDownAlignment.Right;
      this.m_timeout.Height = 20;
      this.m_timeout.Label = "TimeOut:";
      this.m_timeout.LabelFont = new Font("Tahoma", 8f, FontStyle.Bold);
      this.m_timeout.LabelWidth = 120;
      this.m_timeout.Maximum = new Decimal(new int[4]{ 10000, 0, 0, 0});
      this.m_timeout.Name = "m_timeout";
      this.m_timeout.NoneText = "";
      this.m_timeout.UpDownAlign = Resco.Controls.NumericUpDown.UpDownAlignment.Right;
      this.m_edtServer.Height = 20;
      this.m_edtServer.Label = "Endereço do Servidor:";
      this.m_edtServer.LabelAlignment = HorizontalAlignment.Left;
      this.m_edtServer.LabelFont = new Font("Tahoma", 8f, FontStyle.Bold);
      this.m_edtServer.Name = "m_edtServer";
      this.m_edtServer.Style = RescoItemStyle.BrickBorder;
      this.m_FlgWriteLog.ItemBorder = ItemBorder.Bevel;
      this.m_FlgWriteLog.LabelHeight = 10;
      this.m_FlgWriteLog.Name = "m_FlgWriteLog";
      this.m_FlgWriteLog.QuickChange = true;
      this.m_FlgWriteLog.Style = RescoItemStyle.BrickBorder;
      this.m_FlgWriteLog.Text = "Modo Debug";
      this.m_FlgWriteLog.ThreeState = false;
      this.m_TestConn.Border = true;
      this.m_TestConn.ButtonLike = true;
      this.m_TestConn.Height = 20;
      this.m_TestConn.ItemBorder = ItemBorder.Bevel;
      this.m_TestConn.LabelHeight = 10;
      this.m_TestConn.Name = "m_TestConn";
      this.m_TestConn.Style = RescoItemStyle.BrickBorder;
      this.m_TestConn.Text = "Testar Conexão";
      this.m_TestConn.TextAlign = HorizontalAlignment.Center;
      this.m_pagConn.ItemBorder = ItemBorder.None;
      this.m_pagConn.LabelBackColor = Color.LightGray;
      this.m_pagConn.Name = "m_pagConn";
      this.m_pagConn.Text = "Ligação";
      this.m_pagConn.TextBackColor = Color.LightGray;
      this.m_pagConn.TextFont = new Font("Tahoma", 9f, FontStyle.Bold);
      this.m_tituloBD.Height = 20;
      this.m_tituloBD.ItemBorder = ItemBorder.None;
      this.m_tituloBD.LabelWidth = 0;
      this.m_tituloBD.Name = "m_tituloBD";
      this.m_tituloBD.TextAlign = HorizontalAlignment.Center;
      this.m_BDpath.Height = 20;
      this.m_BDpath.Label = "Directoria da BD:";
      this.m_BDpath.LabelAlignment = HorizontalAlignment.Left;
      this.m_BDpath.LabelFont = new Font("Tahoma", 8f, FontStyle.Bold);
      this.m_BDpath.Name = "m_BDpath";
      this.m_BDpath.Style = RescoItemStyle.BrickBorder;
      this.m_pagBD.LabelBackColor = Color.LightGray;
      this.m_pagBD.Name = "m_pagBD";
      this.m_pagBD.Text = "Base de Dados";
      this.m_pagBD.TextBackColor = Color.LightGray;
      this.m_pagBD.TextFont = new Font("Tahoma", 9f, FontStyle.Bold);
      this.m_tituloSincInv.Height = 20;
      this.m_tituloSincInv.ItemBorder = ItemBorder.None;
      this.m_tituloSincInv.LabelWidth = 0;
      this.m_tituloSincInv.Name = "m_tituloSincInv";
      this.m_tituloSincInv.TextAlign = HorizontalAlignment.Center;
      this.m_FlgActArt.Checked = true;
      this.m_FlgActArt.ItemBorder = ItemBorder.Bevel;
      this.m_FlgActArt.Label = "Actualizar Artigo";
      this.m_FlgActArt.LabelWidth = 100;
      this.m_FlgActArt.Name = "m_FlgActArt";
      this.m_FlgActArt.QuickChange = true;
      this.m_FlgActArt.ThreeState = false;
      this.m_pagSicInv.LabelBackColor = Color.LightGray;
      this.m_pagSicInv.Name = "m_pagSicInv";
      this.m_pagSicInv.Text = "Sinc. Inventário";
      this.m_pagSicInv.TextBackColor = Color.LightGray;
      this.m_pagSicInv.TextFont = new Font("Tahoma", 9f, FontStyle.Bold);
      this.m_Licenca.Height = 18;
      this.m_Licenca.Label = "Licença:";
      this.m_Licenca.LabelAlignment = HorizontalAlignment.Left;
      this.m_Licenca.LabelFont = new Font("Tahoma", 8.25f, FontStyle.Bold);
      this.m_Licenca.LabelWidth = 60;
      this.m_Licenca.MaxLength = 6;
      this.m_Licenca.Name = "m_Licenca";
      this.m_DeviceName.Height = 18;
      this.m_DeviceName.Label = "Nome:";
      this.m_DeviceName.LabelAlignment = HorizontalAlignment.Left;
      this.m_DeviceName.LabelFont = new Font("Tahoma", 8f, FontStyle.Bold);
      this.m_DeviceName.LabelWidth = 60;
      this.m_DeviceName.MaxLength = 16;
      this.m_DeviceName.Name = "m_DeviceName";
      this.m_RegDevice.Border = true;
      this.m_RegDevice.ButtonLike = true;
      this.m_RegDevice.Height = 20;
      this.m_RegDevice.ItemBorder = ItemBorder.Bevel;
      this.m_RegDevice.LabelHeight = 10;
      this.m_RegDevice.Name = "m_RegDevice";
      this.m_RegDevice.Style = RescoItemStyle.BrickBorder;
      this.m_RegDevice.Text = "Registar Dispositivo";
      this.m_RegDevice.TextAlign = HorizontalAlignment.Center;
      this.m_pagDevice.Name = "m_pagDevice";
      this.m_pagDevice.Text = "Dispositivo";
      this.m_pagDevice.TextFont = new Font("Tahoma", 9f, FontStyle.Bold);
      this.AutoScaleDimensions = new SizeF(96f, 96f);
      this.AutoScaleMode = AutoScaleMode.Dpi;
      this.BackColor = Color.Black;
      this.ClientSize = new Size(240, 320);
      this.Controls.Add(m_dtViewCfg);
      this.FormBorderStyle = FormBorderStyle.None;
      this.Location = new Point(0, 0);
      this.Name = "Form_Config";
      this.Text = "Configuração";
      this.WindowState = FormWindowState.Maximized;
      this.Load += new EventHandler(this.Form_Config_Load);
      this.ResumeLayout(false);
    }
  }
}
