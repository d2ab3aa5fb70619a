namespace DraneTia.Forms
{
	using System;
	using System.ComponentModel;
	using System.Drawing;
	using System.Windows.Forms;

	public partial class Form_Config : QUAVADEX.Forms.Form_Base
	{
		#region
		private Resco.Controls.DetailView.Item item2;

		private Resco.Controls.DetailView.Item item1;

		private Resco.Controls.DetailView.Item item3;

		private Resco.Controls.DetailView.ItemLink m_PlgSelect;

		private Resco.Controls.DetailView.ItemTextBox m_PlgName;

		private Resco.Controls.DetailView.Item m_TitPlg;

		private Resco.Controls.DetailView.ItemComboBox m_SCutRecibo;

		private Resco.Controls.DetailView.ItemComboBox m_SCutEncomenda;

		/// <summary>
		/// The three series combos start with a single empty entry, so the list is empty until
		/// other data fills it.
		/// </summary>
		private Resco.Controls.DetailView.ItemComboBox m_SCutFatura;

		private Resco.Controls.DetailView.ItemLink m_RegDevice;

		/// <summary>
		/// Capped at 16 characters.
		/// </summary>
		private Resco.Controls.DetailView.ItemTextBox m_DevName;

		/// <summary>
		/// Input is forced to upper case and capped at 6 characters.
		/// </summary>
		private Resco.Controls.DetailView.ItemTextBox m_License;

		private Resco.Controls.DetailView.Item m_TitLic;

		private Resco.Controls.DetailView.ItemPageBreak m_pagDevice;

		private Resco.Controls.DetailView.ItemComboBox m_DecPreco;

		private Resco.Controls.DetailView.ItemComboBox m_DecValor;

		/// <summary>
		/// The decimal combos list 0 to 5, so index equals the count of decimals. The defaults are
		/// 3 for quantity, 2 for value and 3 for price.
		/// </summary>
		private Resco.Controls.DetailView.ItemComboBox m_DecQtd;

		/// <summary>
		/// Items with Height 0 show only their label band. A 2-pixel coloured band draws a rule,
		/// and a 15-pixel band carries a section title.
		/// </summary>
		private Resco.Controls.DetailView.Item m_Separator1CC;

		private Resco.Controls.DetailView.Item m_Separator2CC;

		private Resco.Controls.DetailView.Item m_Separator3CC;

		private Resco.Controls.DetailView.ItemPageBreak m_pagPlugin;

		private Resco.Controls.DetailView.ItemNumeric m_NVendedor;

		private Resco.Controls.DetailView.ItemTextBox m_NomeVendedor;

		private Resco.Controls.DetailView.ItemNumeric m_NrDigitosFillial;

		private Resco.Controls.DetailView.ItemNumeric m_NrDigitosTerc;

		private Resco.Controls.DetailView.ItemNumeric m_NrTercEmpresa;

		private Resco.Controls.DetailView.ItemPageBreak m_pagCompany;

		private Resco.Controls.DetailView.Item m_TitCompany;

		private Resco.Controls.DetailView.Item m_Separator0Company;

		private Resco.Controls.DetailView.Item m_Separator1Company;

		private Resco.Controls.DetailView.Item m_Separator2Company;

		private Resco.Controls.DetailView.Item m_Separator4Company;

		private Resco.Controls.DetailView.ItemPageBreak m_pagCCorrente;

		private Resco.Controls.DetailView.Item m_TitCCorrente;

		private Resco.Controls.DetailView.ItemTextBox m_PrefConta;

		private Resco.Controls.DetailView.Item m_Separator4CC;

		private Resco.Controls.DetailView.Item m_Separator5CC;

		private Resco.Controls.DetailView.Item m_Separator6CC;
		
		private Resco.Controls.DetailView.ItemNumeric m_NrDiasSyncCC;

		private Resco.Controls.DetailView.ItemPageBreak m_pagSincArt;

		private Resco.Controls.DetailView.Item m_TitSincArt;

		private Resco.Controls.DetailView.ItemNumeric m_ArmSyncArt;

		private Resco.Controls.DetailView.ItemNumeric m_ArmSyncArtOffline;

		private Resco.Controls.DetailView.ItemComboBox m_CodSyncArt;

		/// <summary>
		/// The entries are the digits "0" to "4", so the selected index equals the displayed
		/// number.
		/// </summary>
		private Resco.Controls.DetailView.ItemComboBox m_DscSyncArt;

		private Resco.Controls.DetailView.ItemComboBox m_PrcSyncArt;

		private Resco.Controls.DetailView.ItemTextBox m_SkuBegSyncArt;

		private Resco.Controls.DetailView.ItemTextBox m_SkuEndSyncArt;

		private Resco.Controls.DetailView.ItemNumeric m_SyncMaxArt;

		/// <summary>
		/// Defaults to 2000-01-01 and shows the date only, as yyyy-MM-dd. m_DtSyncTer uses the same
		/// default.
		/// </summary>
		private Resco.Controls.DetailView.ItemDateTime m_DtSyncArt;
		
		private Resco.Controls.DetailView.Item m_Separator1SyncArt;

		private Resco.Controls.DetailView.Item m_Separator2SyncArt;

		private Resco.Controls.DetailView.Item m_Separator3SyncArt;

		/// <summary>
		/// Range is -1 to 64. The Minimum decimal has the sign bit set in its flags word, so it is
		/// -1, not 1.
		/// </summary>
		private Resco.Controls.DetailView.ItemNumeric m_MarcasSyncArt;

		private Resco.Controls.DetailView.ItemCheckBox m_MarcasArtInclude;

		private Resco.Controls.DetailView.ItemCheckBox m_MarcasArtExclude;

		private Resco.Controls.DetailView.ItemPageBreak m_pagSincTer;

		private Resco.Controls.DetailView.Item m_TitSincTer;

		private Resco.Controls.DetailView.ItemNumeric m_SyncMaxTerc;

		private Resco.Controls.DetailView.ItemDateTime m_DtSyncTer;

		private Resco.Controls.DetailView.Item m_Separator1SyncTer;

		private Resco.Controls.DetailView.Item m_Separator2SyncTerc;

		private Resco.Controls.DetailView.Item m_Separator3SyncTerc;
		
		/// <summary>
		/// m_NrCliI and m_NrCliF each accept 0 to 1,000,000,000 and bound the range of customer
		/// numbers.
		/// </summary>
		private Resco.Controls.DetailView.ItemNumeric m_NrCliI;

		private Resco.Controls.DetailView.ItemNumeric m_NrCliF;

		private Resco.Controls.DetailView.Item m_Separator4SyncTerc;

		private Resco.Controls.DetailView.Item m_Separator5SyncTerc;

		private Resco.Controls.DetailView.Item m_Separator6SyncTerc;

		/// <summary>
		/// Same range as m_MarcasSyncArt, -1 to 64.
		/// </summary>
		private Resco.Controls.DetailView.ItemNumeric m_MarcasSyncTerc;

		private Resco.Controls.DetailView.ItemCheckBox m_MarcasTercInclude;

		private Resco.Controls.DetailView.ItemCheckBox m_MarcasTercExclude;

		/// <summary>
		/// Holds minutes from 1 to 1440 with one decimal place, and starts at 1. For example, 1440
		/// is one day and 0.5 cannot be entered.
		/// </summary>
		private Resco.Controls.DetailView.ItemNumeric m_BackOfficeSyncTime;

		private Resco.Controls.DetailView.Item m_Separator1FichaCli;

		private Resco.Controls.DetailView.Item m_Separator2FichaCli;

		private Resco.Controls.DetailView.Item m_Separator3FichaCli;

		private Resco.Controls.DetailView.ItemPageBreak m_pagDocSync;

		private Resco.Controls.DetailView.Item m_TitDocSync;

		private Resco.Controls.DetailView.ItemLink m_BtnDocTopX;

		private Resco.Controls.DetailView.ItemLink m_BtnAutoImp;

		private Resco.Controls.DetailView.ItemLink m_BtnAutoExp;

		private Resco.Controls.DetailView.ItemCheckBox m_FlgRetalho;

		private Resco.Controls.DetailView.Item m_Separator3DocSync;

		private Resco.Controls.DetailView.Item m_Separator1DocSync;

		private Resco.Controls.DetailView.Item m_Separator2DocSync;

		/// <summary>
		/// The mask "A000" takes one alphanumeric character followed by three digits. The initial
		/// text of four spaces is an empty mask of that width.
		/// </summary>
		private Resco.Controls.DetailView.ItemMaskedTextBox m_TpDocTrxStock;

		/// <summary>
		/// Index 0 is an empty entry that means no ordering is chosen. Indices 1 to 3 are article
		/// code, quantity and description.
		/// </summary>
		private Resco.Controls.DetailView.ItemComboBox m_TpOrdLanc;

		private Resco.Controls.DetailView.ItemCheckBox m_ChkBxOrdASC;

		private Resco.Controls.DetailView.Item m_Separator6DocSync;

		private Resco.Controls.DetailView.Item m_Separator7DocSync;

		private Resco.Controls.DetailView.Item m_TitBD;

		private Resco.Controls.DetailView.ItemTextBox m_BDpath;

		private Resco.Controls.DetailView.ItemPageBreak m_pagBD;

		private Resco.Controls.DetailView.ItemPageBreak m_pagConn;

		private Resco.Controls.DetailView.ItemTextBox m_Server;

		private Resco.Controls.DetailView.Item m_TitConn;

		private Resco.Controls.DetailView.Item m_sep1Conn;

		/// <summary>
		/// Accepts 0 to 10000.
		/// </summary>
		private Resco.Controls.DetailView.ItemNumeric m_Port;

		/// <summary>
		/// Accepts 0 to 350000. It has no up/down buttons, so the value must be typed.
		/// </summary>
		private Resco.Controls.DetailView.ItemNumeric m_TimeOut;

		private Resco.Controls.DetailView.ItemLink m_BtnTestConn;

		private Resco.Controls.DetailView.ItemPageBreak m_pagPrinter;

		private Resco.Controls.DetailView.ItemPageBreak m_pagKeyConfig;

		private Resco.Controls.DetailView.ItemLink m_BtnConfPrn;

		private Resco.Controls.DetailView.ItemCheckBox m_PrnGrphFlag;

		private Resco.Controls.DetailView.ItemCheckBox m_PrnInitSeqFlag;

		private Resco.Controls.DetailView.Item m_PrnSep1;

		private Resco.Controls.DetailView.Item m_TitKeyConf;

		private Resco.Controls.DetailView.ItemTextBox m_OldKeyConf;

		private Resco.Controls.DetailView.ItemTextBox m_NewKeyConf;

		/// <summary>
		/// m_Usr and m_Pass start hidden, and m_Pass masks its input with '*'.
		/// </summary>
		private Resco.Controls.DetailView.ItemTextBox m_Usr;

		private Resco.Controls.DetailView.ItemTextBox m_Pass;

		private Resco.Controls.DetailView.Item m_Separator3Device;

		/// <summary>
		/// Index 0 means a number of days and index 1 a number of documents. m_NrDaysHistory sits
		/// on the same line.
		/// </summary>
		private Resco.Controls.DetailView.ItemComboBox m_TpHistoricoDoc;

		private Resco.Controls.DetailView.ItemNumeric m_NrDaysHistory;

		private Resco.Controls.DetailView.ItemPageBreak m_pagHistoricoDoc;

		private Resco.Controls.DetailView.Item m_TitHistorico;

		private Resco.Controls.DetailView.ItemCheckBox m_ChecBoxPorCliente;

		private Resco.Controls.DetailView.Item Item156;

		private Resco.Controls.DetailView.Item m_Separator1Historico;

		private Resco.Controls.DetailView.ItemComboBox m_TpDocEStock;

		private Resco.Controls.DetailView.ItemComboBox m_TpDocSStock;

		private Resco.Controls.DetailView.Item Item160;

		/// <summary>
		/// Uses the same "A000" mask as m_TpDocTrxStock. It starts hidden, as does its "[Opcional]"
		/// label Item130.
		/// </summary>
		private Resco.Controls.DetailView.ItemMaskedTextBox m_TpDocSaidaInventToDocTrxArm;

		private Resco.Controls.DetailView.Item item151;

		private Resco.Controls.DetailView.Item item152;

		private Resco.Controls.DetailView.Item item153;

		private Resco.Controls.DetailView.ItemTextBox m_NrUserAuthentAT;

		private Resco.Controls.DetailView.ItemPageBreak m_pagListCli;

		private Resco.Controls.DetailView.ItemTextBox m_ListCliToSync;

		private Resco.Controls.DetailView.ItemComboBox m_MExpGeral;

		private Resco.Controls.DetailView.Item Item124;

		private Resco.Controls.DetailView.Item Item130;

		private Resco.Controls.DetailView.ItemCheckBox m_FlgPv0W_IVA;

		private Resco.Controls.DetailView.ItemCheckBox m_FlgPv1W_IVA;

		private Resco.Controls.DetailView.ItemCheckBox m_FlgPv2W_IVA;

		private Resco.Controls.DetailView.ItemCheckBox m_FlgPv3W_IVA;

		private Resco.Controls.DetailView.ItemCheckBox m_FlgPv4W_IVA;

		private Resco.Controls.DetailView.ItemCheckBox m_FlgPv5W_IVA;

		private Resco.Controls.DetailView.ItemCheckBox m_FlgPv6W_IVA;

		private Resco.Controls.DetailView.ItemCheckBox m_FlgPv7W_IVA;

		private Resco.Controls.DetailView.ItemCheckBox m_FlgPv8W_IVA;

		private Resco.Controls.DetailView.ItemCheckBox m_FlgPv9W_IVA;

		private Resco.Controls.DetailView.ItemTextBox m_NrUserNotifErros;

		private Resco.Controls.DetailView.Item item144;

		private Resco.Controls.DetailView.Item item145;

		private Resco.Controls.DetailView.Item item146;

		private Resco.Controls.DetailView.Item item147;

		private Resco.Controls.DetailView.Item Item148;

		private Resco.Controls.DetailView.Item item149;

		private Resco.Controls.DetailView.Item Item150;

		private Resco.Controls.DetailView.Item item155;

		private System.Windows.Forms.OpenFileDialog m_openPlgFileDiag;

		private Resco.Controls.DetailView.DetailView m_dtV;
		#endregion
		
		#region Métodos Privados
		/// <summary>
		/// Builds every page in one DetailView. The order of the Items.Add calls is the on-screen
		/// order, and each ItemPageBreak closes the page made of the items added before it. Moving
		/// an Add call moves that field to another page. Pages are listed on the right, and the
		/// Closing event is wired to Form_Config_Closing at the end.
		/// </summary>
		private void InitializeComponent()
		{
			this.m_openPlgFileDiag = new System.Windows.Forms.OpenFileDialog();
			this.m_dtV = new Resco.Controls.DetailView.DetailView();
			this.m_Separator0Company = new Resco.Controls.DetailView.Item();
			this.m_TitSincArt = new Resco.Controls.DetailView.Item();
			this.m_DtSyncArt = new Resco.Controls.DetailView.ItemDateTime();
			this.m_ArmSyncArt = new Resco.Controls.DetailView.ItemNumeric();
			this.m_ArmSyncArtOffline = new Resco.Controls.DetailView.ItemNumeric();
			this.m_CodSyncArt = new Resco.Controls.DetailView.ItemComboBox();
			this.m_DscSyncArt = new Resco.Controls.DetailView.ItemComboBox();
			this.m_PrcSyncArt = new Resco.Controls.DetailView.ItemComboBox();
			this.m_SkuBegSyncArt = new Resco.Controls.DetailView.ItemTextBox();
			this.m_SkuEndSyncArt = new Resco.Controls.DetailView.ItemTextBox();
			this.m_SyncMaxArt = new Resco.Controls.DetailView.ItemNumeric();
			this.m_Separator1SyncArt = new Resco.Controls.DetailView.Item();
			this.m_Separator2SyncArt = new Resco.Controls.DetailView.Item();
			this.m_Separator3SyncArt = new Resco.Controls.DetailView.Item();
			this.m_MarcasSyncArt = new Resco.Controls.DetailView.ItemNumeric();
			this.m_MarcasArtInclude = new Resco.Controls.DetailView.ItemCheckBox();
			this.m_MarcasArtExclude = new Resco.Controls.DetailView.ItemCheckBox();
			this.m_pagSincArt = new Resco.Controls.DetailView.ItemPageBreak();
			this.m_TitSincTer = new Resco.Controls.DetailView.Item();
			this.m_DtSyncTer = new Resco.Controls.DetailView.ItemDateTime();
			this.m_SyncMaxTerc = new Resco.Controls.DetailView.ItemNumeric();
			this.m_Separator1SyncTer = new Resco.Controls.DetailView.Item();
			this.m_Separator2SyncTerc = new Resco.Controls.DetailView.Item();
			this.m_Separator3SyncTerc = new Resco.Controls.DetailView.Item();
			this.m_NrCliI = new Resco.Controls.DetailView.ItemNumeric();
			this.m_NrCliF = new Resco.Controls.DetailView.ItemNumeric();
			this.m_Separator4SyncTerc = new Resco.Controls.DetailView.Item();
			this.m_Separator5SyncTerc = new Resco.Controls.DetailView.Item();
			this.m_Separator6SyncTerc = new Resco.Controls.DetailView.Item();
			this.m_MarcasSyncTerc = new Resco.Controls.DetailView.ItemNumeric();
			this.m_MarcasTercInclude = new Resco.Controls.DetailView.ItemCheckBox();
			this.m_MarcasTercExclude = new Resco.Controls.DetailView.ItemCheckBox();
			this.m_pagSincTer = new Resco.Controls.DetailView.ItemPageBreak();
			this.Item124 = new Resco.Controls.DetailView.Item();
			this.item3 = new Resco.Controls.DetailView.Item();
			this.m_TpDocEStock = new Resco.Controls.DetailView.ItemComboBox();
			this.Item160 = new Resco.Controls.DetailView.Item();
			this.m_TpDocSStock = new Resco.Controls.DetailView.ItemComboBox();
			this.Item130 = new Resco.Controls.DetailView.Item();
			this.m_TpDocSaidaInventToDocTrxArm = new Resco.Controls.DetailView.ItemMaskedTextBox();
			this.m_TitDocSync = new Resco.Controls.DetailView.Item();
			this.item152 = new Resco.Controls.DetailView.Item();
			this.item153 = new Resco.Controls.DetailView.Item();
			this.m_TpDocTrxStock = new Resco.Controls.DetailView.ItemMaskedTextBox();
			this.item151 = new Resco.Controls.DetailView.Item();
			this.m_Separator6DocSync = new Resco.Controls.DetailView.Item();
			this.m_Separator7DocSync = new Resco.Controls.DetailView.Item();
			this.m_ChkBxOrdASC = new Resco.Controls.DetailView.ItemCheckBox();
			this.Item148 = new Resco.Controls.DetailView.Item();
			this.m_TpOrdLanc = new Resco.Controls.DetailView.ItemComboBox();
			this.m_Separator3DocSync = new Resco.Controls.DetailView.Item();
			this.m_Separator1DocSync = new Resco.Controls.DetailView.Item();
			this.m_Separator2DocSync = new Resco.Controls.DetailView.Item();
			this.m_BtnAutoImp = new Resco.Controls.DetailView.ItemLink();
			this.m_BtnAutoExp = new Resco.Controls.DetailView.ItemLink();
			this.m_pagDocSync = new Resco.Controls.DetailView.ItemPageBreak();
			this.m_TitCCorrente = new Resco.Controls.DetailView.Item();
			this.m_PrefConta = new Resco.Controls.DetailView.ItemTextBox();
			this.m_Separator4CC = new Resco.Controls.DetailView.Item();
			this.m_Separator5CC = new Resco.Controls.DetailView.Item();
			this.m_Separator6CC = new Resco.Controls.DetailView.Item();
			this.m_NrDiasSyncCC = new Resco.Controls.DetailView.ItemNumeric();
			this.m_pagCCorrente = new Resco.Controls.DetailView.ItemPageBreak();
			this.m_TitCompany = new Resco.Controls.DetailView.Item();
			this.m_NrTercEmpresa = new Resco.Controls.DetailView.ItemNumeric();
			this.m_NomeVendedor = new Resco.Controls.DetailView.ItemTextBox();
			this.m_NVendedor = new Resco.Controls.DetailView.ItemNumeric();
			this.m_NrDigitosTerc = new Resco.Controls.DetailView.ItemNumeric();
			this.m_NrDigitosFillial = new Resco.Controls.DetailView.ItemNumeric();
			this.m_MExpGeral = new Resco.Controls.DetailView.ItemComboBox();
			this.m_FlgRetalho = new Resco.Controls.DetailView.ItemCheckBox();
			this.m_BtnDocTopX = new Resco.Controls.DetailView.ItemLink();
			this.m_Separator3FichaCli = new Resco.Controls.DetailView.Item();
			this.m_Separator1FichaCli = new Resco.Controls.DetailView.Item();
			this.m_Separator2FichaCli = new Resco.Controls.DetailView.Item();
			this.m_SCutFatura = new Resco.Controls.DetailView.ItemComboBox();
			this.m_SCutEncomenda = new Resco.Controls.DetailView.ItemComboBox();
			this.m_SCutRecibo = new Resco.Controls.DetailView.ItemComboBox();
			this.item1 = new Resco.Controls.DetailView.Item();
			this.m_Separator4Company = new Resco.Controls.DetailView.Item();
			this.m_Separator1CC = new Resco.Controls.DetailView.Item();
			this.m_Separator2CC = new Resco.Controls.DetailView.Item();
			this.m_DecQtd = new Resco.Controls.DetailView.ItemComboBox();
			this.m_DecValor = new Resco.Controls.DetailView.ItemComboBox();
			this.m_DecPreco = new Resco.Controls.DetailView.ItemComboBox();
			this.m_Separator3CC = new Resco.Controls.DetailView.Item();
			this.item145 = new Resco.Controls.DetailView.Item();
			this.item146 = new Resco.Controls.DetailView.Item();
			this.m_NrUserAuthentAT = new Resco.Controls.DetailView.ItemTextBox();
			this.item147 = new Resco.Controls.DetailView.Item();
			this.item149 = new Resco.Controls.DetailView.Item();
			this.item155 = new Resco.Controls.DetailView.Item();
			this.m_NrUserNotifErros = new Resco.Controls.DetailView.ItemTextBox();
			this.item144 = new Resco.Controls.DetailView.Item();
			this.m_Separator1Company = new Resco.Controls.DetailView.Item();
			this.m_Separator2Company = new Resco.Controls.DetailView.Item();
			this.m_FlgPv0W_IVA = new Resco.Controls.DetailView.ItemCheckBox();
			this.m_FlgPv1W_IVA = new Resco.Controls.DetailView.ItemCheckBox();
			this.m_FlgPv2W_IVA = new Resco.Controls.DetailView.ItemCheckBox();
			this.m_FlgPv3W_IVA = new Resco.Controls.DetailView.ItemCheckBox();
			this.m_FlgPv4W_IVA = new Resco.Controls.DetailView.ItemCheckBox();
			this.m_FlgPv5W_IVA = new Resco.Controls.DetailView.ItemCheckBox();
			this.m_FlgPv6W_IVA = new Resco.Controls.DetailView.ItemCheckBox();
			this.m_FlgPv7W_IVA = new Resco.Controls.DetailView.ItemCheckBox();
			this.m_FlgPv8W_IVA = new Resco.Controls.DetailView.ItemCheckBox();
			this.m_FlgPv9W_IVA = new Resco.Controls.DetailView.ItemCheckBox();
			this.m_pagCompany = new Resco.Controls.DetailView.ItemPageBreak();
			this.Item150 = new Resco.Controls.DetailView.Item();
			this.m_ListCliToSync = new Resco.Controls.DetailView.ItemTextBox();
			this.m_pagListCli = new Resco.Controls.DetailView.ItemPageBreak();
			this.m_TitHistorico = new Resco.Controls.DetailView.Item();
			this.m_ChecBoxPorCliente = new Resco.Controls.DetailView.ItemCheckBox();
			this.Item156 = new Resco.Controls.DetailView.Item();
			this.m_TpHistoricoDoc = new Resco.Controls.DetailView.ItemComboBox();
			this.m_NrDaysHistory = new Resco.Controls.DetailView.ItemNumeric();
			this.m_Separator1Historico = new Resco.Controls.DetailView.Item();
			this.m_pagHistoricoDoc = new Resco.Controls.DetailView.ItemPageBreak();
			this.m_TitBD = new Resco.Controls.DetailView.Item();
			this.m_BDpath = new Resco.Controls.DetailView.ItemTextBox();
			this.m_pagBD = new Resco.Controls.DetailView.ItemPageBreak();
			this.m_TitConn = new Resco.Controls.DetailView.Item();
			this.m_Usr = new Resco.Controls.DetailView.ItemTextBox();
			this.m_Pass = new Resco.Controls.DetailView.ItemTextBox();
			this.m_sep1Conn = new Resco.Controls.DetailView.Item();
			this.m_Port = new Resco.Controls.DetailView.ItemNumeric();
			this.m_Server = new Resco.Controls.DetailView.ItemTextBox();
			this.m_TimeOut = new Resco.Controls.DetailView.ItemNumeric();
			this.m_BtnTestConn = new Resco.Controls.DetailView.ItemLink();
			this.item2 = new Resco.Controls.DetailView.Item();
			this.m_BackOfficeSyncTime = new Resco.Controls.DetailView.ItemNumeric();
			this.m_Separator3Device = new Resco.Controls.DetailView.Item();
			this.m_pagConn = new Resco.Controls.DetailView.ItemPageBreak();
			this.m_BtnConfPrn = new Resco.Controls.DetailView.ItemLink();
			this.m_PrnSep1 = new Resco.Controls.DetailView.Item();
			this.m_PrnGrphFlag = new Resco.Controls.DetailView.ItemCheckBox();
			this.m_PrnInitSeqFlag = new Resco.Controls.DetailView.ItemCheckBox();
			this.m_pagPrinter = new Resco.Controls.DetailView.ItemPageBreak();
			this.m_TitKeyConf = new Resco.Controls.DetailView.Item();
			this.m_OldKeyConf = new Resco.Controls.DetailView.ItemTextBox();
			this.m_NewKeyConf = new Resco.Controls.DetailView.ItemTextBox();
			this.m_pagKeyConfig = new Resco.Controls.DetailView.ItemPageBreak();
			this.m_TitPlg = new Resco.Controls.DetailView.Item();
			this.m_PlgName = new Resco.Controls.DetailView.ItemTextBox();
			this.m_PlgSelect = new Resco.Controls.DetailView.ItemLink();
			this.m_pagPlugin = new Resco.Controls.DetailView.ItemPageBreak();
			this.m_TitLic = new Resco.Controls.DetailView.Item();
			this.m_License = new Resco.Controls.DetailView.ItemTextBox();
			this.m_DevName = new Resco.Controls.DetailView.ItemTextBox();
			this.m_RegDevice = new Resco.Controls.DetailView.ItemLink();
			this.m_pagDevice = new Resco.Controls.DetailView.ItemPageBreak();
			this.SuspendLayout();
			// 
			// m_openPlgFileDiag
			//
			this.m_openPlgFileDiag.Filter = "Ficheiros dll|*.dll|Todos|*.*";
			// 
			// m_dtV
			// 
			this.m_dtV.BackColor = System.Drawing.Color.LightGray;
			this.m_dtV.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_dtV.GradientBackColor = new Resco.Controls.DetailView.GradientColor(System.Drawing.Color.White, System.Drawing.Color.LightGray, Resco.Controls.DetailView.FillDirection.Vertical);
			this.m_dtV.Items.Add(this.m_TitSincArt);
			this.m_dtV.Items.Add(this.m_DtSyncArt);
			this.m_dtV.Items.Add(this.m_ArmSyncArt);
			this.m_dtV.Items.Add(this.m_ArmSyncArtOffline);
			this.m_dtV.Items.Add(this.m_CodSyncArt);
			this.m_dtV.Items.Add(this.m_DscSyncArt);
			this.m_dtV.Items.Add(this.m_PrcSyncArt);
			this.m_dtV.Items.Add(this.m_SkuBegSyncArt);
			this.m_dtV.Items.Add(this.m_SkuEndSyncArt);
			this.m_dtV.Items.Add(this.m_SyncMaxArt);
			this.m_dtV.Items.Add(this.m_Separator1SyncArt);
			this.m_dtV.Items.Add(this.m_Separator2SyncArt);
			this.m_dtV.Items.Add(this.m_Separator3SyncArt);
			this.m_dtV.Items.Add(this.m_MarcasSyncArt);
			this.m_dtV.Items.Add(this.m_MarcasArtInclude);
			this.m_dtV.Items.Add(this.m_MarcasArtExclude);
			this.m_dtV.Items.Add(this.m_pagSincArt);
			this.m_dtV.Items.Add(this.m_TitSincTer);
			this.m_dtV.Items.Add(this.m_DtSyncTer);
			this.m_dtV.Items.Add(this.m_SyncMaxTerc);
			this.m_dtV.Items.Add(this.m_Separator1SyncTer);
			this.m_dtV.Items.Add(this.m_Separator2SyncTerc);
			this.m_dtV.Items.Add(this.m_Separator3SyncTerc);
			this.m_dtV.Items.Add(this.m_NrCliI);
			this.m_dtV.Items.Add(this.m_NrCliF);
			this.m_dtV.Items.Add(this.m_Separator4SyncTerc);
			this.m_dtV.Items.Add(this.m_Separator5SyncTerc);
			this.m_dtV.Items.Add(this.m_Separator6SyncTerc);
			this.m_dtV.Items.Add(this.m_MarcasSyncTerc);
			this.m_dtV.Items.Add(this.m_MarcasTercInclude);
			this.m_dtV.Items.Add(this.m_MarcasTercExclude);
			this.m_dtV.Items.Add(this.m_pagSincTer);
			this.m_dtV.Items.Add(this.Item124);
			this.m_dtV.Items.Add(this.item3);
			this.m_dtV.Items.Add(this.m_TpDocEStock);
			this.m_dtV.Items.Add(this.Item160);
			this.m_dtV.Items.Add(this.m_TpDocSStock);
			this.m_dtV.Items.Add(this.Item130);
			this.m_dtV.Items.Add(this.m_TpDocSaidaInventToDocTrxArm);
			this.m_dtV.Items.Add(this.m_TitDocSync);
			this.m_dtV.Items.Add(this.item152);
			this.m_dtV.Items.Add(this.item153);
			this.m_dtV.Items.Add(this.m_TpDocTrxStock);
			this.m_dtV.Items.Add(this.item151);
			this.m_dtV.Items.Add(this.m_Separator6DocSync);
			this.m_dtV.Items.Add(this.m_Separator7DocSync);
			this.m_dtV.Items.Add(this.m_ChkBxOrdASC);
			this.m_dtV.Items.Add(this.Item148);
			this.m_dtV.Items.Add(this.m_TpOrdLanc);
			this.m_dtV.Items.Add(this.m_Separator3DocSync);
			this.m_dtV.Items.Add(this.m_Separator1DocSync);
			this.m_dtV.Items.Add(this.m_Separator2DocSync);
			this.m_dtV.Items.Add(this.m_BtnAutoImp);
			this.m_dtV.Items.Add(this.m_BtnAutoExp);
			this.m_dtV.Items.Add(this.m_pagDocSync);
			this.m_dtV.Items.Add(this.m_TitCCorrente);
			this.m_dtV.Items.Add(this.m_PrefConta);
			this.m_dtV.Items.Add(this.m_Separator4CC);
			this.m_dtV.Items.Add(this.m_Separator5CC);
			this.m_dtV.Items.Add(this.m_Separator6CC);
			this.m_dtV.Items.Add(this.m_NrDiasSyncCC);
			this.m_dtV.Items.Add(this.m_pagCCorrente);
			this.m_dtV.Items.Add(this.m_TitCompany);
			this.m_dtV.Items.Add(this.m_NrTercEmpresa);
			this.m_dtV.Items.Add(this.m_NomeVendedor);
			this.m_dtV.Items.Add(this.m_NVendedor);
			this.m_dtV.Items.Add(this.m_NrDigitosTerc);
			this.m_dtV.Items.Add(this.m_NrDigitosFillial);
			this.m_dtV.Items.Add(this.m_MExpGeral);
			this.m_dtV.Items.Add(this.m_FlgRetalho);
			this.m_dtV.Items.Add(this.m_BtnDocTopX);
			this.m_dtV.Items.Add(this.m_Separator3FichaCli);
			this.m_dtV.Items.Add(this.m_Separator1FichaCli);
			this.m_dtV.Items.Add(this.m_Separator2FichaCli);
			this.m_dtV.Items.Add(this.m_SCutFatura);
			this.m_dtV.Items.Add(this.m_SCutEncomenda);
			this.m_dtV.Items.Add(this.m_SCutRecibo);
			this.m_dtV.Items.Add(this.item1);
			this.m_dtV.Items.Add(this.m_Separator4Company);
			this.m_dtV.Items.Add(this.m_Separator1CC);
			this.m_dtV.Items.Add(this.m_Separator2CC);
			this.m_dtV.Items.Add(this.m_DecQtd);
			this.m_dtV.Items.Add(this.m_DecValor);
			this.m_dtV.Items.Add(this.m_DecPreco);
			this.m_dtV.Items.Add(this.m_Separator3CC);
			this.m_dtV.Items.Add(this.item145);
			this.m_dtV.Items.Add(this.item146);
			this.m_dtV.Items.Add(this.m_NrUserAuthentAT);
			this.m_dtV.Items.Add(this.item147);
			this.m_dtV.Items.Add(this.item149);
			this.m_dtV.Items.Add(this.item155);
			this.m_dtV.Items.Add(this.m_NrUserNotifErros);
			this.m_dtV.Items.Add(this.item144);
			this.m_dtV.Items.Add(this.m_Separator1Company);
			this.m_dtV.Items.Add(this.m_Separator2Company);
			this.m_dtV.Items.Add(this.m_FlgPv0W_IVA);
			this.m_dtV.Items.Add(this.m_FlgPv1W_IVA);
			this.m_dtV.Items.Add(this.m_FlgPv2W_IVA);
			this.m_dtV.Items.Add(this.m_FlgPv3W_IVA);
			this.m_dtV.Items.Add(this.m_FlgPv4W_IVA);
			this.m_dtV.Items.Add(this.m_FlgPv5W_IVA);
			this.m_dtV.Items.Add(this.m_FlgPv6W_IVA);
			this.m_dtV.Items.Add(this.m_FlgPv7W_IVA);
			this.m_dtV.Items.Add(this.m_FlgPv8W_IVA);
			this.m_dtV.Items.Add(this.m_FlgPv9W_IVA);
			this.m_dtV.Items.Add(this.m_pagCompany);
			this.m_dtV.Items.Add(this.Item150);
			this.m_dtV.Items.Add(this.m_ListCliToSync);
			this.m_dtV.Items.Add(this.m_pagListCli);
			this.m_dtV.Items.Add(this.m_TitHistorico);
			this.m_dtV.Items.Add(this.m_ChecBoxPorCliente);
			this.m_dtV.Items.Add(this.Item156);
			this.m_dtV.Items.Add(this.m_TpHistoricoDoc);
			this.m_dtV.Items.Add(this.m_NrDaysHistory);
			this.m_dtV.Items.Add(this.m_Separator1Historico);
			this.m_dtV.Items.Add(this.m_pagHistoricoDoc);
			this.m_dtV.Items.Add(this.m_TitBD);
			this.m_dtV.Items.Add(this.m_BDpath);
			this.m_dtV.Items.Add(this.m_pagBD);
			this.m_dtV.Items.Add(this.m_TitConn);
			this.m_dtV.Items.Add(this.m_Usr);
			this.m_dtV.Items.Add(this.m_Pass);
			this.m_dtV.Items.Add(this.m_sep1Conn);
			this.m_dtV.Items.Add(this.m_Port);
			this.m_dtV.Items.Add(this.m_Server);
			this.m_dtV.Items.Add(this.m_TimeOut);
			this.m_dtV.Items.Add(this.m_BtnTestConn);
			this.m_dtV.Items.Add(this.item2);
			this.m_dtV.Items.Add(this.m_BackOfficeSyncTime);
			this.m_dtV.Items.Add(this.m_Separator3Device);
			this.m_dtV.Items.Add(this.m_pagConn);
			this.m_dtV.Items.Add(this.m_BtnConfPrn);
			this.m_dtV.Items.Add(this.m_PrnSep1);
			this.m_dtV.Items.Add(this.m_PrnGrphFlag);
			this.m_dtV.Items.Add(this.m_PrnInitSeqFlag);
			this.m_dtV.Items.Add(this.m_pagPrinter);
			this.m_dtV.Items.Add(this.m_TitKeyConf);
			this.m_dtV.Items.Add(this.m_OldKeyConf);
			this.m_dtV.Items.Add(this.m_NewKeyConf);
			this.m_dtV.Items.Add(this.m_pagKeyConfig);
			this.m_dtV.Items.Add(this.m_TitPlg);
			this.m_dtV.Items.Add(this.m_PlgName);
			this.m_dtV.Items.Add(this.m_PlgSelect);
			this.m_dtV.Items.Add(this.m_pagPlugin);
			this.m_dtV.Items.Add(this.m_TitLic);
			this.m_dtV.Items.Add(this.m_License);
			this.m_dtV.Items.Add(this.m_DevName);
			this.m_dtV.Items.Add(this.m_RegDevice);
			this.m_dtV.Items.Add(this.m_pagDevice);
			this.m_dtV.LabelWidth = 40;
			this.m_dtV.Location = new System.Drawing.Point(0, 0);
			this.m_dtV.Name = "m_dtV";
			this.m_dtV.PagerHeight = 24;
			this.m_dtV.PagesLocation = Resco.Controls.DetailView.RescoPagesLocation.Right;
			this.m_dtV.ScrollbarWidth = 0;
			this.m_dtV.SeparatorWidth = 0;
			this.m_dtV.Size = new System.Drawing.Size(240, 320);
			this.m_dtV.TabIndex = 19;
			this.m_dtV.TabStop = false;
			this.m_dtV.TouchScrolling = true;
			this.m_dtV.UseGradient = true;
			// 
			// m_Separator0Company
			// 
			this.m_Separator0Company.Enabled = false;
			this.m_Separator0Company.Height = 0;
			this.m_Separator0Company.ItemBorder = Resco.Controls.DetailView.ItemBorder.None;
			this.m_Separator0Company.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Center;
			this.m_Separator0Company.Name = "m_Separator0Company";
			this.m_Separator0Company.Style = Resco.Controls.DetailView.RescoItemStyle.NoImages;
			// 
			// m_TitSincArt
			// 
			this.m_TitSincArt.Height = 19;
			this.m_TitSincArt.ItemBorder = Resco.Controls.DetailView.ItemBorder.None;
			this.m_TitSincArt.LabelWidth = 0;
			this.m_TitSincArt.Name = "m_TitSincArt";
			this.m_TitSincArt.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// m_DtSyncArt
			// 
			this.m_DtSyncArt.DateTime = new System.DateTime(2000, 1, 1, 0, 0, 0, 0);
			this.m_DtSyncArt.DateTimeStyle = Resco.Controls.DetailView.RescoDateTimePickerStyle.Date;
			this.m_DtSyncArt.Format = "yyyy-MM-dd";
			this.m_DtSyncArt.Height = 19;
			this.m_DtSyncArt.Label = "Última sinc.:";
			this.m_DtSyncArt.LabelFont = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.m_DtSyncArt.LabelWidth = 79;
			this.m_DtSyncArt.Name = "m_DtSyncArt";
			// 
			// m_ArmSyncArt
			// 
			this.m_ArmSyncArt.Height = 19;
			this.m_ArmSyncArt.Label = "Armazém:";
			this.m_ArmSyncArt.LabelFont = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.m_ArmSyncArt.LabelWidth = 77;
			this.m_ArmSyncArt.Maximum = new decimal(new int[] {
            90000,
            0,
            0,
            0});
			this.m_ArmSyncArt.Name = "m_ArmSyncArt";
			this.m_ArmSyncArt.NoneText = "";
			this.m_ArmSyncArt.UpDownWidth = 9;
			// 
			// m_ArmSyncArtOffline
			// 
			this.m_ArmSyncArtOffline.Height = 19;
			this.m_ArmSyncArtOffline.Label = "Arm. Offline:";
			this.m_ArmSyncArtOffline.LabelFont = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.m_ArmSyncArtOffline.LabelWidth = 77;
			this.m_ArmSyncArtOffline.Maximum = new decimal(new int[] {
            90000,
            0,
            0,
            0});
			this.m_ArmSyncArtOffline.Name = "m_ArmSyncArtOffline";
			this.m_ArmSyncArtOffline.NoneText = "";
			this.m_ArmSyncArtOffline.UpDownWidth = 9;
			// 
			// m_CodSyncArt
			// 
			this.m_CodSyncArt.DropDownStyle = Resco.Controls.DetailView.RescoComboBoxStyle.DropDownList;
			this.m_CodSyncArt.Height = 19;
			this.m_CodSyncArt.Label = "Código:";
			this.m_CodSyncArt.LabelFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.m_CodSyncArt.LabelWidth = 79;
			this.m_CodSyncArt.Name = "m_CodSyncArt";
			this.m_CodSyncArt.SelectedIndex = 1;
			this.m_CodSyncArt.StringData = new string[] {
        "Principal",
        "Opcional"};
			this.m_CodSyncArt.Text = "Opcional";
			// 
			// m_DscSyncArt
			// 
			this.m_DscSyncArt.DropDownStyle = Resco.Controls.DetailView.RescoComboBoxStyle.DropDownList;
			this.m_DscSyncArt.Height = 19;
			this.m_DscSyncArt.Label = "Descrição:";
			this.m_DscSyncArt.LabelFont = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.m_DscSyncArt.LabelWidth = 79;
			this.m_DscSyncArt.Name = "m_DscSyncArt";
			this.m_DscSyncArt.SelectedIndex = 0;
			this.m_DscSyncArt.StringData = new string[] {
        "0",
        "1",
        "2",
        "3",
        "4"};
			this.m_DscSyncArt.Text = "0";
			// 
			// m_PrcSyncArt
			// 
			this.m_PrcSyncArt.DropDownStyle = Resco.Controls.DetailView.RescoComboBoxStyle.DropDownList;
			this.m_PrcSyncArt.Height = 19;
			this.m_PrcSyncArt.Label = "Preço:";
			this.m_PrcSyncArt.LabelFont = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.m_PrcSyncArt.LabelWidth = 79;
			this.m_PrcSyncArt.Name = "m_PrcSyncArt";
			this.m_PrcSyncArt.SelectedIndex = 0;
			this.m_PrcSyncArt.StringData = new string[] {
        "0",
        "1",
        "2",
        "3",
        "4",
        "5",
        "6",
        "7",
        "8",
        "9"};
			this.m_PrcSyncArt.Text = "0";
			// 
			// m_SkuBegSyncArt
			// 
			this.m_SkuBegSyncArt.Height = 19;
			this.m_SkuBegSyncArt.Label = "Cod. Inicial:";
			this.m_SkuBegSyncArt.LabelFont = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.m_SkuBegSyncArt.LabelWidth = 79;
			this.m_SkuBegSyncArt.Name = "m_SkuBegSyncArt";
			// 
			// m_SkuEndSyncArt
			// 
			this.m_SkuEndSyncArt.Height = 19;
			this.m_SkuEndSyncArt.Label = "Cod. Final:";
			this.m_SkuEndSyncArt.LabelFont = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.m_SkuEndSyncArt.LabelWidth = 79;
			this.m_SkuEndSyncArt.Name = "m_SkuEndSyncArt";
			// 
			// m_SyncMaxArt
			// 
			this.m_SyncMaxArt.Height = 19;
			this.m_SyncMaxArt.Label = "SyncMax:";
			this.m_SyncMaxArt.LabelFont = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.m_SyncMaxArt.LabelWidth = 77;
			this.m_SyncMaxArt.Maximum = new decimal(new int[] {
            90000,
            0,
            0,
            0});
			this.m_SyncMaxArt.Name = "m_SyncMaxArt";
			this.m_SyncMaxArt.UpDownWidth = 0;
			// 
			// m_Separator1SyncArt
			// 
			this.m_Separator1SyncArt.Enabled = false;
			this.m_Separator1SyncArt.Height = 0;
			this.m_Separator1SyncArt.ItemBorder = Resco.Controls.DetailView.ItemBorder.None;
			this.m_Separator1SyncArt.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Center;
			this.m_Separator1SyncArt.LabelHeight = 15;
			this.m_Separator1SyncArt.Name = "m_Separator1SyncArt";
			this.m_Separator1SyncArt.Style = Resco.Controls.DetailView.RescoItemStyle.NoImages;
			// 
			// m_Separator2SyncArt
			// 
			this.m_Separator2SyncArt.Enabled = false;
			this.m_Separator2SyncArt.Height = 0;
			this.m_Separator2SyncArt.ItemBorder = Resco.Controls.DetailView.ItemBorder.None;
			this.m_Separator2SyncArt.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Center;
			this.m_Separator2SyncArt.LabelBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(207)))), ((int)(((byte)(95)))), ((int)(((byte)(0)))));
			this.m_Separator2SyncArt.LabelHeight = 2;
			this.m_Separator2SyncArt.Name = "m_Separator2SyncArt";
			this.m_Separator2SyncArt.Style = Resco.Controls.DetailView.RescoItemStyle.NoImages;
			// 
			// m_Separator3SyncArt
			// 
			this.m_Separator3SyncArt.Enabled = false;
			this.m_Separator3SyncArt.Height = 0;
			this.m_Separator3SyncArt.ItemBorder = Resco.Controls.DetailView.ItemBorder.None;
			this.m_Separator3SyncArt.Label = "Marcas";
			this.m_Separator3SyncArt.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Center;
			this.m_Separator3SyncArt.LabelBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(186)))), ((int)(((byte)(139)))));
			this.m_Separator3SyncArt.LabelFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.m_Separator3SyncArt.LabelHeight = 15;
			this.m_Separator3SyncArt.Name = "m_Separator3SyncArt";
			this.m_Separator3SyncArt.Style = Resco.Controls.DetailView.RescoItemStyle.NoImages;
			// 
			// m_MarcasSyncArt
			// 
			this.m_MarcasSyncArt.Height = 19;
			this.m_MarcasSyncArt.Label = "Marcas:";
			this.m_MarcasSyncArt.LabelFont = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.m_MarcasSyncArt.LabelWidth = 77;
			this.m_MarcasSyncArt.Maximum = new decimal(new int[] {
            64,
            0,
            0,
            0});
			this.m_MarcasSyncArt.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            -2147483648});
			this.m_MarcasSyncArt.Name = "m_MarcasSyncArt";
			this.m_MarcasSyncArt.UpDownWidth = 9;
			// 
			// m_MarcasArtInclude
			// 
			this.m_MarcasArtInclude.Height = 19;
			this.m_MarcasArtInclude.ItemBorder = Resco.Controls.DetailView.ItemBorder.Below;
			this.m_MarcasArtInclude.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Left;
			this.m_MarcasArtInclude.LineAlign = Resco.Controls.DetailView.VerticalAlignment.Bottom;
			this.m_MarcasArtInclude.Name = "m_MarcasArtInclude";
			this.m_MarcasArtInclude.QuickChange = true;
			this.m_MarcasArtInclude.RoundedCorner = Resco.Controls.DetailView.RoundedCornerStyles.All;
			this.m_MarcasArtInclude.Text = "Incluir";
			this.m_MarcasArtInclude.ThreeState = false;
			// 
			// m_MarcasArtExclude
			// 
			this.m_MarcasArtExclude.Height = 19;
			this.m_MarcasArtExclude.ItemBorder = Resco.Controls.DetailView.ItemBorder.Below;
			this.m_MarcasArtExclude.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Left;
			this.m_MarcasArtExclude.LineAlign = Resco.Controls.DetailView.VerticalAlignment.Bottom;
			this.m_MarcasArtExclude.Name = "m_MarcasArtExclude";
			this.m_MarcasArtExclude.QuickChange = true;
			this.m_MarcasArtExclude.RoundedCorner = Resco.Controls.DetailView.RoundedCornerStyles.All;
			this.m_MarcasArtExclude.Text = "Excluir";
			this.m_MarcasArtExclude.ThreeState = false;
			// 
			// m_pagSincArt
			// 
			this.m_pagSincArt.Name = "m_pagSincArt";
			this.m_pagSincArt.Text = "Sinc. Artigos";
			this.m_pagSincArt.TextBackColor = System.Drawing.Color.LightGray;
			this.m_pagSincArt.TextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			// 
			// m_TitSincTer
			// 
			this.m_TitSincTer.Height = 19;
			this.m_TitSincTer.ItemBorder = Resco.Controls.DetailView.ItemBorder.None;
			this.m_TitSincTer.LabelWidth = 0;
			this.m_TitSincTer.Name = "m_TitSincTer";
			this.m_TitSincTer.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// m_DtSyncTer
			// 
			this.m_DtSyncTer.DateTime = new System.DateTime(2000, 1, 1, 0, 0, 0, 0);
			this.m_DtSyncTer.DateTimeStyle = Resco.Controls.DetailView.RescoDateTimePickerStyle.Date;
			this.m_DtSyncTer.Format = "yyyy-MM-dd";
			this.m_DtSyncTer.Height = 19;
			this.m_DtSyncTer.Label = "Última sinc.:";
			this.m_DtSyncTer.LabelFont = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.m_DtSyncTer.LabelWidth = 79;
			this.m_DtSyncTer.Name = "m_DtSyncTer";
			// 
			// m_SyncMaxTerc
			// 
			this.m_SyncMaxTerc.Height = 19;
			this.m_SyncMaxTerc.Label = "SyncMax:";
			this.m_SyncMaxTerc.LabelFont = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.m_SyncMaxTerc.LabelWidth = 77;
			this.m_SyncMaxTerc.Maximum = new decimal(new int[] {
            90000,
            0,
            0,
            0});
			this.m_SyncMaxTerc.Name = "m_SyncMaxTerc";
			this.m_SyncMaxTerc.UpDownWidth = 0;
			// 
			// m_Separator1SyncTer
			// 
			this.m_Separator1SyncTer.Enabled = false;
			this.m_Separator1SyncTer.Height = 0;
			this.m_Separator1SyncTer.ItemBorder = Resco.Controls.DetailView.ItemBorder.None;
			this.m_Separator1SyncTer.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Center;
			this.m_Separator1SyncTer.LabelHeight = 15;
			this.m_Separator1SyncTer.Name = "m_Separator1SyncTer";
			this.m_Separator1SyncTer.Style = Resco.Controls.DetailView.RescoItemStyle.NoImages;
			// 
			// m_Separator2SyncTerc
			// 
			this.m_Separator2SyncTerc.Enabled = false;
			this.m_Separator2SyncTerc.Height = 0;
			this.m_Separator2SyncTerc.ItemBorder = Resco.Controls.DetailView.ItemBorder.None;
			this.m_Separator2SyncTerc.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Center;
			this.m_Separator2SyncTerc.LabelBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(207)))), ((int)(((byte)(95)))), ((int)(((byte)(0)))));
			this.m_Separator2SyncTerc.LabelHeight = 2;
			this.m_Separator2SyncTerc.Name = "m_Separator2SyncTerc";
			this.m_Separator2SyncTerc.Style = Resco.Controls.DetailView.RescoItemStyle.NoImages;
			// 
			// m_Separator3SyncTerc
			// 
			this.m_Separator3SyncTerc.Enabled = false;
			this.m_Separator3SyncTerc.Height = 0;
			this.m_Separator3SyncTerc.ItemBorder = Resco.Controls.DetailView.ItemBorder.None;
			this.m_Separator3SyncTerc.Label = "Intervalo nº cliente a criar no BELSAVIA";
			this.m_Separator3SyncTerc.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Center;
			this.m_Separator3SyncTerc.LabelBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(186)))), ((int)(((byte)(139)))));
			this.m_Separator3SyncTerc.LabelFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.m_Separator3SyncTerc.LabelHeight = 15;
			this.m_Separator3SyncTerc.Name = "m_Separator3SyncTerc";
			this.m_Separator3SyncTerc.Style = Resco.Controls.DetailView.RescoItemStyle.NoImages;
			// 
			// m_NrCliI
			// 
			this.m_NrCliI.Height = 19;
			this.m_NrCliI.Label = "Nº Cliente Inicial:";
			this.m_NrCliI.LabelFont = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.m_NrCliI.LabelWidth = 119;
			this.m_NrCliI.Maximum = new decimal(new int[] {
            1000000000,
            0,
            0,
            0});
			this.m_NrCliI.Name = "m_NrCliI";
			this.m_NrCliI.UpDownWidth = 9;
			// 
			// m_NrCliF
			// 
			this.m_NrCliF.Height = 19;
			this.m_NrCliF.Label = "Nº Cliente Final:";
			this.m_NrCliF.LabelFont = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.m_NrCliF.LabelWidth = 119;
			this.m_NrCliF.Maximum = new decimal(new int[] {
            1000000000,
            0,
            0,
            0});
			this.m_NrCliF.Name = "m_NrCliF";
			this.m_NrCliF.UpDownWidth = 9;
			// 
			// m_Separator4SyncTerc
			// 
			this.m_Separator4SyncTerc.Enabled = false;
			this.m_Separator4SyncTerc.Height = 0;
			this.m_Separator4SyncTerc.ItemBorder = Resco.Controls.DetailView.ItemBorder.None;
			this.m_Separator4SyncTerc.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Center;
			this.m_Separator4SyncTerc.LabelHeight = 15;
			this.m_Separator4SyncTerc.Name = "m_Separator4SyncTerc";
			this.m_Separator4SyncTerc.Style = Resco.Controls.DetailView.RescoItemStyle.NoImages;
			// 
			// m_Separator5SyncTerc
			// 
			this.m_Separator5SyncTerc.Enabled = false;
			this.m_Separator5SyncTerc.Height = 0;
			this.m_Separator5SyncTerc.ItemBorder = Resco.Controls.DetailView.ItemBorder.None;
			this.m_Separator5SyncTerc.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Center;
			this.m_Separator5SyncTerc.LabelBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(207)))), ((int)(((byte)(95)))), ((int)(((byte)(0)))));
			this.m_Separator5SyncTerc.LabelHeight = 2;
			this.m_Separator5SyncTerc.Name = "m_Separator5SyncTerc";
			this.m_Separator5SyncTerc.Style = Resco.Controls.DetailView.RescoItemStyle.NoImages;
			// 
			// m_Separator6SyncTerc
			// 
			this.m_Separator6SyncTerc.Enabled = false;
			this.m_Separator6SyncTerc.Height = 0;
			this.m_Separator6SyncTerc.ItemBorder = Resco.Controls.DetailView.ItemBorder.None;
			this.m_Separator6SyncTerc.Label = "Marcas Cliente";
			this.m_Separator6SyncTerc.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Center;
			this.m_Separator6SyncTerc.LabelBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(186)))), ((int)(((byte)(139)))));
			this.m_Separator6SyncTerc.LabelFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.m_Separator6SyncTerc.LabelHeight = 15;
			this.m_Separator6SyncTerc.Name = "m_Separator6SyncTerc";
			this.m_Separator6SyncTerc.Style = Resco.Controls.DetailView.RescoItemStyle.NoImages;
			// 
			// m_MarcasSyncTerc
			// 
			this.m_MarcasSyncTerc.Height = 19;
			this.m_MarcasSyncTerc.Label = "Marcas:";
			this.m_MarcasSyncTerc.LabelFont = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.m_MarcasSyncTerc.LabelWidth = 77;
			this.m_MarcasSyncTerc.Maximum = new decimal(new int[] {
            64,
            0,
            0,
            0});
			this.m_MarcasSyncTerc.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            -2147483648});
			this.m_MarcasSyncTerc.Name = "m_MarcasSyncTerc";
			this.m_MarcasSyncTerc.UpDownWidth = 9;
			// 
			// m_MarcasTercInclude
			// 
			this.m_MarcasTercInclude.Height = 19;
			this.m_MarcasTercInclude.ItemBorder = Resco.Controls.DetailView.ItemBorder.Below;
			this.m_MarcasTercInclude.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Left;
			this.m_MarcasTercInclude.LineAlign = Resco.Controls.DetailView.VerticalAlignment.Bottom;
			this.m_MarcasTercInclude.Name = "m_MarcasTercInclude";
			this.m_MarcasTercInclude.QuickChange = true;
			this.m_MarcasTercInclude.RoundedCorner = Resco.Controls.DetailView.RoundedCornerStyles.All;
			this.m_MarcasTercInclude.Text = "Incluir";
			this.m_MarcasTercInclude.ThreeState = false;
			// 
			// m_MarcasTercExclude
			// 
			this.m_MarcasTercExclude.Height = 19;
			this.m_MarcasTercExclude.ItemBorder = Resco.Controls.DetailView.ItemBorder.Below;
			this.m_MarcasTercExclude.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Left;
			this.m_MarcasTercExclude.LineAlign = Resco.Controls.DetailView.VerticalAlignment.Bottom;
			this.m_MarcasTercExclude.Name = "m_MarcasTercExclude";
			this.m_MarcasTercExclude.QuickChange = true;
			this.m_MarcasTercExclude.RoundedCorner = Resco.Controls.DetailView.RoundedCornerStyles.All;
			this.m_MarcasTercExclude.Text = "Excluir";
			this.m_MarcasTercExclude.ThreeState = false;
			// 
			// m_pagSincTer
			// 
			this.m_pagSincTer.Name = "m_pagSincTer";
			this.m_pagSincTer.Text = "Sinc. Terceiros";
			this.m_pagSincTer.TextBackColor = System.Drawing.Color.LightGray;
			this.m_pagSincTer.TextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			// 
			// Item124
			// 
			this.Item124.Enabled = false;
			this.Item124.Height = 0;
			this.Item124.ItemBorder = Resco.Controls.DetailView.ItemBorder.None;
			this.Item124.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Center;
			this.Item124.LabelBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(207)))), ((int)(((byte)(95)))), ((int)(((byte)(0)))));
			this.Item124.LabelHeight = 2;
			this.Item124.Name = "Item124";
			this.Item124.Style = Resco.Controls.DetailView.RescoItemStyle.NoImages;
			// 
			// item3
			// 
			this.item3.Height = 0;
			this.item3.ItemBorder = Resco.Controls.DetailView.ItemBorder.None;
			this.item3.Label = "Controlo stock por sincronização de armazém";
			this.item3.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Center;
			this.item3.LabelAutoHeight = true;
			this.item3.LabelBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(186)))), ((int)(((byte)(139)))));
			this.item3.LabelFont = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.item3.Name = "item3";
			this.item3.Style = Resco.Controls.DetailView.RescoItemStyle.NoImages;
			// 
			// m_TpDocEStock
			// 
			this.m_TpDocEStock.DropDownStyle = Resco.Controls.DetailView.RescoComboBoxStyle.DropDownList;
			this.m_TpDocEStock.Height = 15;
			this.m_TpDocEStock.Label = "TpDoc. entrada stock PDA";
			this.m_TpDocEStock.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Center;
			this.m_TpDocEStock.LabelFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.m_TpDocEStock.Name = "m_TpDocEStock";
			this.m_TpDocEStock.Style = Resco.Controls.DetailView.RescoItemStyle.NoImages;
			// 
			// Item160
			// 
			this.Item160.Enabled = false;
			this.Item160.Height = 10;
			this.Item160.ItemBorder = Resco.Controls.DetailView.ItemBorder.None;
			this.Item160.Name = "Item160";
			// 
			// m_TpDocSStock
			// 
			this.m_TpDocSStock.DropDownStyle = Resco.Controls.DetailView.RescoComboBoxStyle.DropDownList;
			this.m_TpDocSStock.Height = 15;
			this.m_TpDocSStock.Label = "TpDoc. saída stock BELSAVIA";
			this.m_TpDocSStock.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Center;
			this.m_TpDocSStock.LabelFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.m_TpDocSStock.Name = "m_TpDocSStock";
			this.m_TpDocSStock.Style = Resco.Controls.DetailView.RescoItemStyle.NoImages;
			// 
			// Item130
			// 
			this.Item130.Height = 0;
			this.Item130.ItemBorder = Resco.Controls.DetailView.ItemBorder.None;
			this.Item130.Label = "[Opcional]";
			this.Item130.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Left;
			this.Item130.LabelFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.Item130.LabelHeight = 15;
			this.Item130.Name = "Item130";
			this.Item130.Style = Resco.Controls.DetailView.RescoItemStyle.NoImages;
			this.Item130.Visible = false;
			// 
			// m_TpDocSaidaInventToDocTrxArm
			// 
			this.m_TpDocSaidaInventToDocTrxArm.Height = 19;
			this.m_TpDocSaidaInventToDocTrxArm.Label = "TpDoc. saída stock trx arm:";
			this.m_TpDocSaidaInventToDocTrxArm.LabelFont = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.m_TpDocSaidaInventToDocTrxArm.LabelWidth = 169;
			this.m_TpDocSaidaInventToDocTrxArm.Mask = "A000";
			this.m_TpDocSaidaInventToDocTrxArm.Name = "m_TpDocSaidaInventToDocTrxArm";
			this.m_TpDocSaidaInventToDocTrxArm.Text = "    ";
			this.m_TpDocSaidaInventToDocTrxArm.Visible = false;
			// 
			// m_TitDocSync
			// 
			this.m_TitDocSync.Enabled = false;
			this.m_TitDocSync.Height = 0;
			this.m_TitDocSync.ItemBorder = Resco.Controls.DetailView.ItemBorder.None;
			this.m_TitDocSync.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Center;
			this.m_TitDocSync.LabelHeight = 15;
			this.m_TitDocSync.Name = "m_TitDocSync";
			this.m_TitDocSync.Style = Resco.Controls.DetailView.RescoItemStyle.NoImages;
			// 
			// item152
			// 
			this.item152.Enabled = false;
			this.item152.Height = 0;
			this.item152.ItemBorder = Resco.Controls.DetailView.ItemBorder.None;
			this.item152.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Center;
			this.item152.LabelBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(207)))), ((int)(((byte)(95)))), ((int)(((byte)(0)))));
			this.item152.LabelHeight = 2;
			this.item152.Name = "item152";
			this.item152.Style = Resco.Controls.DetailView.RescoItemStyle.NoImages;
			// 
			// item153
			// 
			this.item153.Enabled = false;
			this.item153.Height = 0;
			this.item153.ItemBorder = Resco.Controls.DetailView.ItemBorder.None;
			this.item153.Label = "Limpar Armazém BELSAVIA";
			this.item153.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Center;
			this.item153.LabelBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(186)))), ((int)(((byte)(139)))));
			this.item153.LabelFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.item153.LabelHeight = 15;
			this.item153.Name = "item153";
			this.item153.Style = Resco.Controls.DetailView.RescoItemStyle.NoImages;
			// 
			// m_TpDocTrxStock
			// 
			this.m_TpDocTrxStock.Height = 19;
			this.m_TpDocTrxStock.Label = "TpDoc.:";
			this.m_TpDocTrxStock.LabelFont = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.m_TpDocTrxStock.LabelWidth = 169;
			this.m_TpDocTrxStock.Mask = "A000";
			this.m_TpDocTrxStock.Name = "m_TpDocTrxStock";
			this.m_TpDocTrxStock.Text = "    ";
			// 
			// item151
			// 
			this.item151.Enabled = false;
			this.item151.Height = 0;
			this.item151.ItemBorder = Resco.Controls.DetailView.ItemBorder.None;
			this.item151.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Center;
			this.item151.LabelHeight = 15;
			this.item151.Name = "item151";
			this.item151.Style = Resco.Controls.DetailView.RescoItemStyle.NoImages;
			// 
			// m_Separator6DocSync
			// 
			this.m_Separator6DocSync.Enabled = false;
			this.m_Separator6DocSync.Height = 0;
			this.m_Separator6DocSync.ItemBorder = Resco.Controls.DetailView.ItemBorder.None;
			this.m_Separator6DocSync.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Center;
			this.m_Separator6DocSync.LabelBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(207)))), ((int)(((byte)(95)))), ((int)(((byte)(0)))));
			this.m_Separator6DocSync.LabelHeight = 2;
			this.m_Separator6DocSync.Name = "m_Separator6DocSync";
			this.m_Separator6DocSync.Style = Resco.Controls.DetailView.RescoItemStyle.NoImages;
			// 
			// m_Separator7DocSync
			// 
			this.m_Separator7DocSync.Enabled = false;
			this.m_Separator7DocSync.Height = 0;
			this.m_Separator7DocSync.ItemBorder = Resco.Controls.DetailView.ItemBorder.None;
			this.m_Separator7DocSync.Label = "Ordenação lançamentos enviados";
			this.m_Separator7DocSync.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Center;
			this.m_Separator7DocSync.LabelBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(186)))), ((int)(((byte)(139)))));
			this.m_Separator7DocSync.LabelFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.m_Separator7DocSync.LabelHeight = 15;
			this.m_Separator7DocSync.Name = "m_Separator7DocSync";
			this.m_Separator7DocSync.Style = Resco.Controls.DetailView.RescoItemStyle.NoImages;
			// 
			// m_ChkBxOrdASC
			// 
			this.m_ChkBxOrdASC.Height = 15;
			this.m_ChkBxOrdASC.ItemBorder = Resco.Controls.DetailView.ItemBorder.Below;
			this.m_ChkBxOrdASC.Name = "m_ChkBxOrdASC";
			this.m_ChkBxOrdASC.QuickChange = true;
			this.m_ChkBxOrdASC.Style = Resco.Controls.DetailView.RescoItemStyle.UsePictures;
			this.m_ChkBxOrdASC.Text = "Ordenação ascendente";
			this.m_ChkBxOrdASC.ThreeState = false;
			// 
			// Item148
			// 
			this.Item148.Enabled = false;
			this.Item148.Height = 15;
			this.Item148.ItemBorder = Resco.Controls.DetailView.ItemBorder.None;
			this.Item148.Name = "Item148";
			// 
			// m_TpOrdLanc
			// 
			this.m_TpOrdLanc.DropDownStyle = Resco.Controls.DetailView.RescoComboBoxStyle.DropDownList;
			this.m_TpOrdLanc.Height = 15;
			this.m_TpOrdLanc.Label = "Ordenado Por:";
			this.m_TpOrdLanc.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Center;
			this.m_TpOrdLanc.LabelFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.m_TpOrdLanc.Name = "m_TpOrdLanc";
			this.m_TpOrdLanc.StringData = new string[] {
        "",
        "Código artigo",
        "Quantidade de lançamento",
        "Descrição artigo"};
			this.m_TpOrdLanc.Style = Resco.Controls.DetailView.RescoItemStyle.NoImages;
			// 
			// m_Separator3DocSync
			// 
			this.m_Separator3DocSync.Enabled = false;
			this.m_Separator3DocSync.Height = 0;
			this.m_Separator3DocSync.ItemBorder = Resco.Controls.DetailView.ItemBorder.None;
			this.m_Separator3DocSync.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Center;
			this.m_Separator3DocSync.LabelHeight = 15;
			this.m_Separator3DocSync.Name = "m_Separator3DocSync";
			this.m_Separator3DocSync.Style = Resco.Controls.DetailView.RescoItemStyle.NoImages;
			// 
			// m_Separator1DocSync
			// 
			this.m_Separator1DocSync.Enabled = false;
			this.m_Separator1DocSync.Height = 0;
			this.m_Separator1DocSync.ItemBorder = Resco.Controls.DetailView.ItemBorder.None;
			this.m_Separator1DocSync.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Center;
			this.m_Separator1DocSync.LabelBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(207)))), ((int)(((byte)(95)))), ((int)(((byte)(0)))));
			this.m_Separator1DocSync.LabelHeight = 2;
			this.m_Separator1DocSync.Name = "m_Separator1DocSync";
			this.m_Separator1DocSync.Style = Resco.Controls.DetailView.RescoItemStyle.NoImages;
			// 
			// m_Separator2DocSync
			// 
			this.m_Separator2DocSync.Enabled = false;
			this.m_Separator2DocSync.Height = 0;
			this.m_Separator2DocSync.ItemBorder = Resco.Controls.DetailView.ItemBorder.None;
			this.m_Separator2DocSync.Label = "Sincronização automática";
			this.m_Separator2DocSync.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Center;
			this.m_Separator2DocSync.LabelBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(186)))), ((int)(((byte)(139)))));
			this.m_Separator2DocSync.LabelFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.m_Separator2DocSync.LabelHeight = 15;
			this.m_Separator2DocSync.Name = "m_Separator2DocSync";
			this.m_Separator2DocSync.Style = Resco.Controls.DetailView.RescoItemStyle.NoImages;
			// 
			// m_BtnAutoImp
			// 
			this.m_BtnAutoImp.Border = true;
			this.m_BtnAutoImp.ButtonLike = true;
			this.m_BtnAutoImp.Height = 19;
			this.m_BtnAutoImp.ItemBorder = Resco.Controls.DetailView.ItemBorder.Below;
			this.m_BtnAutoImp.LabelHeight = 9;
			this.m_BtnAutoImp.Name = "m_BtnAutoImp";
			this.m_BtnAutoImp.Style = Resco.Controls.DetailView.RescoItemStyle.NoImages;
			this.m_BtnAutoImp.Text = "Importação";
			this.m_BtnAutoImp.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// m_BtnAutoExp
			// 
			this.m_BtnAutoExp.Border = true;
			this.m_BtnAutoExp.ButtonLike = true;
			this.m_BtnAutoExp.Height = 19;
			this.m_BtnAutoExp.ItemBorder = Resco.Controls.DetailView.ItemBorder.Below;
			this.m_BtnAutoExp.LabelHeight = 9;
			this.m_BtnAutoExp.Name = "m_BtnAutoExp";
			this.m_BtnAutoExp.Style = Resco.Controls.DetailView.RescoItemStyle.NoImages;
			this.m_BtnAutoExp.Text = "Exportação";
			this.m_BtnAutoExp.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// m_pagDocSync
			// 
			this.m_pagDocSync.Name = "m_pagDocSync";
			this.m_pagDocSync.Text = "Sinc. Documentos";
			this.m_pagDocSync.TextBackColor = System.Drawing.Color.LightGray;
			this.m_pagDocSync.TextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			// 
			// m_TitCCorrente
			// 
			this.m_TitCCorrente.Height = 19;
			this.m_TitCCorrente.ItemBorder = Resco.Controls.DetailView.ItemBorder.None;
			this.m_TitCCorrente.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Center;
			this.m_TitCCorrente.Name = "m_TitCCorrente";
			// 
			// m_PrefConta
			// 
			this.m_PrefConta.Height = 19;
			this.m_PrefConta.Label = "Prefixo Conta:";
			this.m_PrefConta.LabelFont = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.m_PrefConta.LabelWidth = 99;
			this.m_PrefConta.Name = "m_PrefConta";
			// 
			// m_Separator4CC
			// 
			this.m_Separator4CC.Enabled = false;
			this.m_Separator4CC.Height = 0;
			this.m_Separator4CC.ItemBorder = Resco.Controls.DetailView.ItemBorder.None;
			this.m_Separator4CC.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Center;
			this.m_Separator4CC.LabelHeight = 15;
			this.m_Separator4CC.Name = "m_Separator4CC";
			this.m_Separator4CC.Style = Resco.Controls.DetailView.RescoItemStyle.NoImages;
			// 
			// m_Separator5CC
			// 
			this.m_Separator5CC.Enabled = false;
			this.m_Separator5CC.Height = 0;
			this.m_Separator5CC.ItemBorder = Resco.Controls.DetailView.ItemBorder.None;
			this.m_Separator5CC.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Center;
			this.m_Separator5CC.LabelBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(207)))), ((int)(((byte)(95)))), ((int)(((byte)(0)))));
			this.m_Separator5CC.LabelHeight = 2;
			this.m_Separator5CC.Name = "m_Separator5CC";
			this.m_Separator5CC.Style = Resco.Controls.DetailView.RescoItemStyle.NoImages;
			// 
			// m_Separator6CC
			// 
			this.m_Separator6CC.Enabled = false;
			this.m_Separator6CC.Height = 0;
			this.m_Separator6CC.ItemBorder = Resco.Controls.DetailView.ItemBorder.None;
			this.m_Separator6CC.Label = "Sinc. lançamentos em aberto";
			this.m_Separator6CC.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Center;
			this.m_Separator6CC.LabelBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(186)))), ((int)(((byte)(139)))));
			this.m_Separator6CC.LabelFont = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.m_Separator6CC.LabelHeight = 15;
			this.m_Separator6CC.Name = "m_Separator6CC";
			this.m_Separator6CC.Style = Resco.Controls.DetailView.RescoItemStyle.NoImages;
			// 
			// m_NrDiasSyncCC
			// 
			this.m_NrDiasSyncCC.Height = 19;
			this.m_NrDiasSyncCC.Label = "Intervalo de dias:";
			this.m_NrDiasSyncCC.LabelFont = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.m_NrDiasSyncCC.LabelWidth = 99;
			this.m_NrDiasSyncCC.Maximum = new decimal(new int[] {
            9999,
            0,
            0,
            0});
			this.m_NrDiasSyncCC.Name = "m_NrDiasSyncCC";
			this.m_NrDiasSyncCC.UpDownWidth = 9;
			// 
			// m_pagCCorrente
			// 
			this.m_pagCCorrente.Name = "m_pagCCorrente";
			this.m_pagCCorrente.Text = "C. Corrente";
			this.m_pagCCorrente.TextBackColor = System.Drawing.Color.LightGray;
			this.m_pagCCorrente.TextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			// 
			// m_TitCompany
			// 
			this.m_TitCompany.Height = 19;
			this.m_TitCompany.ItemBorder = Resco.Controls.DetailView.ItemBorder.None;
			this.m_TitCompany.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Center;
			this.m_TitCompany.Name = "m_TitCompany";
			// 
			// m_NrTercEmpresa
			// 
			this.m_NrTercEmpresa.Height = 19;
			this.m_NrTercEmpresa.Label = "Nº Terc Empresa:";
			this.m_NrTercEmpresa.LabelFont = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.m_NrTercEmpresa.LabelWidth = 99;
			this.m_NrTercEmpresa.Maximum = new decimal(new int[] {
            1000000000,
            0,
            0,
            0});
			this.m_NrTercEmpresa.Name = "m_NrTercEmpresa";
			this.m_NrTercEmpresa.UpDownWidth = 9;
			// 
			// m_NomeVendedor
			// 
			this.m_NomeVendedor.Height = 19;
			this.m_NomeVendedor.Label = "Nome Vendedor:";
			this.m_NomeVendedor.LabelFont = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.m_NomeVendedor.LabelWidth = 99;
			this.m_NomeVendedor.Name = "m_NomeVendedor";
			// 
			// m_NVendedor
			// 
			this.m_NVendedor.Height = 19;
			this.m_NVendedor.Label = "Nº Vendedor:";
			this.m_NVendedor.LabelFont = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.m_NVendedor.LabelWidth = 99;
			this.m_NVendedor.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
			this.m_NVendedor.Name = "m_NVendedor";
			this.m_NVendedor.UpDownWidth = 9;
			// 
			// m_NrDigitosTerc
			// 
			this.m_NrDigitosTerc.Height = 19;
			this.m_NrDigitosTerc.Label = "Nº Digitos Terc:";
			this.m_NrDigitosTerc.LabelFont = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.m_NrDigitosTerc.LabelWidth = 99;
			this.m_NrDigitosTerc.Name = "m_NrDigitosTerc";
			this.m_NrDigitosTerc.UpDownWidth = 9;
			// 
			// m_NrDigitosFillial
			// 
			this.m_NrDigitosFillial.Height = 19;
			this.m_NrDigitosFillial.Label = "Nº Digitos Filial:";
			this.m_NrDigitosFillial.LabelFont = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.m_NrDigitosFillial.LabelWidth = 99;
			this.m_NrDigitosFillial.Name = "m_NrDigitosFillial";
			this.m_NrDigitosFillial.UpDownWidth = 9;
			// 
			// m_MExpGeral
			// 
			this.m_MExpGeral.DropDownStyle = Resco.Controls.DetailView.RescoComboBoxStyle.DropDownList;
			this.m_MExpGeral.Height = 19;
			this.m_MExpGeral.Label = "M.Exped.Geral:";
			this.m_MExpGeral.LabelFont = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.m_MExpGeral.LabelWidth = 99;
			this.m_MExpGeral.Name = "m_MExpGeral";
			// 
			// m_FlgRetalho
			// 
			this.m_FlgRetalho.Height = 15;
			this.m_FlgRetalho.ItemBorder = Resco.Controls.DetailView.ItemBorder.Below;
			this.m_FlgRetalho.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Left;
			this.m_FlgRetalho.LabelFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.m_FlgRetalho.LabelHeight = 9;
			this.m_FlgRetalho.LineAlign = Resco.Controls.DetailView.VerticalAlignment.Middle;
			this.m_FlgRetalho.Name = "m_FlgRetalho";
			this.m_FlgRetalho.QuickChange = true;
			this.m_FlgRetalho.Style = Resco.Controls.DetailView.RescoItemStyle.NoImages;
			this.m_FlgRetalho.Text = "Retalhista/Vend. Ambulante";
			this.m_FlgRetalho.TextFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
			this.m_FlgRetalho.ThreeState = false;
			// 
			// m_BtnDocTopX
			// 
			this.m_BtnDocTopX.Border = true;
			this.m_BtnDocTopX.ButtonLike = true;
			this.m_BtnDocTopX.Height = 19;
			this.m_BtnDocTopX.ItemBorder = Resco.Controls.DetailView.ItemBorder.Below;
			this.m_BtnDocTopX.LabelHeight = 9;
			this.m_BtnDocTopX.Name = "m_BtnDocTopX";
			this.m_BtnDocTopX.Style = Resco.Controls.DetailView.RescoItemStyle.NoImages;
			this.m_BtnDocTopX.Text = "Documentos menu inicial";
			this.m_BtnDocTopX.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// m_Separator3FichaCli
			// 
			this.m_Separator3FichaCli.Enabled = false;
			this.m_Separator3FichaCli.Height = 0;
			this.m_Separator3FichaCli.ItemBorder = Resco.Controls.DetailView.ItemBorder.None;
			this.m_Separator3FichaCli.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Center;
			this.m_Separator3FichaCli.LabelHeight = 15;
			this.m_Separator3FichaCli.Name = "m_Separator3FichaCli";
			this.m_Separator3FichaCli.Style = Resco.Controls.DetailView.RescoItemStyle.NoImages;
			// 
			// m_Separator1FichaCli
			// 
			this.m_Separator1FichaCli.Enabled = false;
			this.m_Separator1FichaCli.Height = 0;
			this.m_Separator1FichaCli.ItemBorder = Resco.Controls.DetailView.ItemBorder.None;
			this.m_Separator1FichaCli.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Center;
			this.m_Separator1FichaCli.LabelBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(207)))), ((int)(((byte)(95)))), ((int)(((byte)(0)))));
			this.m_Separator1FichaCli.LabelHeight = 2;
			this.m_Separator1FichaCli.Name = "m_Separator1FichaCli";
			this.m_Separator1FichaCli.Style = Resco.Controls.DetailView.RescoItemStyle.NoImages;
			// 
			// m_Separator2FichaCli
			// 
			this.m_Separator2FichaCli.Enabled = false;
			this.m_Separator2FichaCli.Height = 0;
			this.m_Separator2FichaCli.ItemBorder = Resco.Controls.DetailView.ItemBorder.None;
			this.m_Separator2FichaCli.Label = "Atalho ficha cliente";
			this.m_Separator2FichaCli.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Center;
			this.m_Separator2FichaCli.LabelBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(186)))), ((int)(((byte)(139)))));
			this.m_Separator2FichaCli.LabelFont = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.m_Separator2FichaCli.LabelHeight = 15;
			this.m_Separator2FichaCli.Name = "m_Separator2FichaCli";
			this.m_Separator2FichaCli.Style = Resco.Controls.DetailView.RescoItemStyle.NoImages;
			// 
			// m_SCutFatura
			// 
			this.m_SCutFatura.DropDownStyle = Resco.Controls.DetailView.RescoComboBoxStyle.DropDownList;
			this.m_SCutFatura.Height = 19;
			this.m_SCutFatura.Label = "Série Fatura:";
			this.m_SCutFatura.LabelFont = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.m_SCutFatura.LabelWidth = 99;
			this.m_SCutFatura.Name = "m_SCutFatura";
			this.m_SCutFatura.StringData = new string[] {
        ""};
			// 
			// m_SCutEncomenda
			// 
			this.m_SCutEncomenda.DropDownStyle = Resco.Controls.DetailView.RescoComboBoxStyle.DropDownList;
			this.m_SCutEncomenda.Height = 19;
			this.m_SCutEncomenda.Label = "Série Encomenda:";
			this.m_SCutEncomenda.LabelFont = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.m_SCutEncomenda.LabelWidth = 99;
			this.m_SCutEncomenda.Name = "m_SCutEncomenda";
			this.m_SCutEncomenda.StringData = new string[] {
        ""};
			// 
			// m_SCutRecibo
			// 
			this.m_SCutRecibo.DropDownStyle = Resco.Controls.DetailView.RescoComboBoxStyle.DropDownList;
			this.m_SCutRecibo.Height = 19;
			this.m_SCutRecibo.Label = "Série Recibo:";
			this.m_SCutRecibo.LabelFont = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.m_SCutRecibo.LabelWidth = 99;
			this.m_SCutRecibo.Name = "m_SCutRecibo";
			this.m_SCutRecibo.StringData = new string[] {
        ""};
			// 
			// item1
			// 
			this.item1.Enabled = false;
			this.item1.Height = 0;
			this.item1.ItemBorder = Resco.Controls.DetailView.ItemBorder.None;
			this.item1.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Center;
			this.item1.LabelHeight = 9;
			this.item1.Name = "item1";
			this.item1.Style = Resco.Controls.DetailView.RescoItemStyle.NoImages;
			// 
			// m_Separator4Company
			// 
			this.m_Separator4Company.Enabled = false;
			this.m_Separator4Company.Height = 0;
			this.m_Separator4Company.ItemBorder = Resco.Controls.DetailView.ItemBorder.None;
			this.m_Separator4Company.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Center;
			this.m_Separator4Company.LabelHeight = 15;
			this.m_Separator4Company.Name = "m_Separator4Company";
			this.m_Separator4Company.Style = Resco.Controls.DetailView.RescoItemStyle.NoImages;
			// 
			// m_Separator1CC
			// 
			this.m_Separator1CC.Enabled = false;
			this.m_Separator1CC.Height = 0;
			this.m_Separator1CC.ItemBorder = Resco.Controls.DetailView.ItemBorder.None;
			this.m_Separator1CC.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Center;
			this.m_Separator1CC.LabelBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(207)))), ((int)(((byte)(95)))), ((int)(((byte)(0)))));
			this.m_Separator1CC.LabelHeight = 2;
			this.m_Separator1CC.Name = "m_Separator1CC";
			this.m_Separator1CC.Style = Resco.Controls.DetailView.RescoItemStyle.NoImages;
			// 
			// m_Separator2CC
			// 
			this.m_Separator2CC.Enabled = false;
			this.m_Separator2CC.Height = 0;
			this.m_Separator2CC.ItemBorder = Resco.Controls.DetailView.ItemBorder.None;
			this.m_Separator2CC.Label = "Número de decimais";
			this.m_Separator2CC.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Center;
			this.m_Separator2CC.LabelBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(186)))), ((int)(((byte)(139)))));
			this.m_Separator2CC.LabelFont = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.m_Separator2CC.LabelHeight = 15;
			this.m_Separator2CC.Name = "m_Separator2CC";
			this.m_Separator2CC.Style = Resco.Controls.DetailView.RescoItemStyle.NoImages;
			// 
			// m_DecQtd
			// 
			this.m_DecQtd.DropDownStyle = Resco.Controls.DetailView.RescoComboBoxStyle.DropDownList;
			this.m_DecQtd.Height = 19;
			this.m_DecQtd.Label = "Quantidade:";
			this.m_DecQtd.LabelFont = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.m_DecQtd.LabelWidth = 99;
			this.m_DecQtd.Name = "m_DecQtd";
			this.m_DecQtd.SelectedIndex = 3;
			this.m_DecQtd.StringData = new string[] {
        "0",
        "1",
        "2",
        "3",
        "4",
        "5"};
			this.m_DecQtd.Text = "3";
			// 
			// m_DecValor
			// 
			this.m_DecValor.DropDownStyle = Resco.Controls.DetailView.RescoComboBoxStyle.DropDownList;
			this.m_DecValor.Height = 19;
			this.m_DecValor.Label = "Valor:";
			this.m_DecValor.LabelFont = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.m_DecValor.LabelWidth = 99;
			this.m_DecValor.Name = "m_DecValor";
			this.m_DecValor.SelectedIndex = 2;
			this.m_DecValor.StringData = new string[] {
        "0",
        "1",
        "2",
        "3",
        "4",
        "5"};
			this.m_DecValor.Text = "2";
			// 
			// m_DecPreco
			// 
			this.m_DecPreco.DropDownStyle = Resco.Controls.DetailView.RescoComboBoxStyle.DropDownList;
			this.m_DecPreco.Height = 19;
			this.m_DecPreco.Label = "Preço:";
			this.m_DecPreco.LabelFont = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.m_DecPreco.LabelWidth = 99;
			this.m_DecPreco.Name = "m_DecPreco";
			this.m_DecPreco.SelectedIndex = 3;
			this.m_DecPreco.StringData = new string[] {
        "0",
        "1",
        "2",
        "3",
        "4",
        "5"};
			this.m_DecPreco.Text = "3";
			// 
			// m_Separator3CC
			// 
			this.m_Separator3CC.Enabled = false;
			this.m_Separator3CC.Height = 0;
			this.m_Separator3CC.ItemBorder = Resco.Controls.DetailView.ItemBorder.None;
			this.m_Separator3CC.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Center;
			this.m_Separator3CC.LabelHeight = 15;
			this.m_Separator3CC.Name = "m_Separator3CC";
			this.m_Separator3CC.Style = Resco.Controls.DetailView.RescoItemStyle.NoImages;
			// 
			// item145
			// 
			this.item145.Enabled = false;
			this.item145.Height = 0;
			this.item145.ItemBorder = Resco.Controls.DetailView.ItemBorder.None;
			this.item145.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Center;
			this.item145.LabelBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(207)))), ((int)(((byte)(95)))), ((int)(((byte)(0)))));
			this.item145.LabelHeight = 2;
			this.item145.Name = "item145";
			this.item145.Style = Resco.Controls.DetailView.RescoItemStyle.NoImages;
			// 
			// item146
			// 
			this.item146.Enabled = false;
			this.item146.Height = 0;
			this.item146.ItemBorder = Resco.Controls.DetailView.ItemBorder.None;
			this.item146.Label = "Autenticação Web Services AT";
			this.item146.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Center;
			this.item146.LabelBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(186)))), ((int)(((byte)(139)))));
			this.item146.LabelFont = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.item146.LabelHeight = 15;
			this.item146.Name = "item146";
			this.item146.Style = Resco.Controls.DetailView.RescoItemStyle.NoImages;
			// 
			// m_NrUserAuthentAT
			// 
			this.m_NrUserAuthentAT.CharacterCasing = Resco.Controls.DetailView.ItemTextBoxCharacterCasing.Upper;
			this.m_NrUserAuthentAT.Height = 19;
			this.m_NrUserAuthentAT.Label = "Nr. Utilizador:";
			this.m_NrUserAuthentAT.LabelFont = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.m_NrUserAuthentAT.LabelWidth = 99;
			this.m_NrUserAuthentAT.Name = "m_NrUserAuthentAT";
			this.m_NrUserAuthentAT.Text = "0";
			// 
			// item147
			// 
			this.item147.Enabled = false;
			this.item147.Height = 0;
			this.item147.ItemBorder = Resco.Controls.DetailView.ItemBorder.None;
			this.item147.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Center;
			this.item147.LabelHeight = 15;
			this.item147.Name = "item147";
			this.item147.Style = Resco.Controls.DetailView.RescoItemStyle.NoImages;
			// 
			// item149
			// 
			this.item149.Enabled = false;
			this.item149.Height = 0;
			this.item149.ItemBorder = Resco.Controls.DetailView.ItemBorder.None;
			this.item149.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Center;
			this.item149.LabelBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(207)))), ((int)(((byte)(95)))), ((int)(((byte)(0)))));
			this.item149.LabelHeight = 2;
			this.item149.Name = "item149";
			this.item149.Style = Resco.Controls.DetailView.RescoItemStyle.NoImages;
			// 
			// item155
			// 
			this.item155.Enabled = false;
			this.item155.Height = 0;
			this.item155.ItemBorder = Resco.Controls.DetailView.ItemBorder.None;
			this.item155.Label = "Envio notificações de erros";
			this.item155.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Center;
			this.item155.LabelBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(186)))), ((int)(((byte)(139)))));
			this.item155.LabelFont = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.item155.LabelHeight = 15;
			this.item155.Name = "item155";
			this.item155.Style = Resco.Controls.DetailView.RescoItemStyle.NoImages;
			// 
			// m_NrUserNotifErros
			// 
			this.m_NrUserNotifErros.CharacterCasing = Resco.Controls.DetailView.ItemTextBoxCharacterCasing.Upper;
			this.m_NrUserNotifErros.Height = 19;
			this.m_NrUserNotifErros.Label = "Nr. Utilizador:";
			this.m_NrUserNotifErros.LabelFont = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.m_NrUserNotifErros.LabelWidth = 99;
			this.m_NrUserNotifErros.Name = "m_NrUserNotifErros";
			this.m_NrUserNotifErros.Text = "0";
			// 
			// item144
			// 
			this.item144.Enabled = false;
			this.item144.Height = 0;
			this.item144.ItemBorder = Resco.Controls.DetailView.ItemBorder.None;
			this.item144.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Center;
			this.item144.LabelHeight = 15;
			this.item144.Name = "item144";
			this.item144.Style = Resco.Controls.DetailView.RescoItemStyle.NoImages;
			// 
			// m_Separator1Company
			// 
			this.m_Separator1Company.Enabled = false;
			this.m_Separator1Company.Height = 0;
			this.m_Separator1Company.ItemBorder = Resco.Controls.DetailView.ItemBorder.None;
			this.m_Separator1Company.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Center;
			this.m_Separator1Company.LabelBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(207)))), ((int)(((byte)(95)))), ((int)(((byte)(0)))));
			this.m_Separator1Company.LabelHeight = 2;
			this.m_Separator1Company.Name = "m_Separator1Company";
			this.m_Separator1Company.Style = Resco.Controls.DetailView.RescoItemStyle.NoImages;
			// 
			// m_Separator2Company
			// 
			this.m_Separator2Company.Enabled = false;
			this.m_Separator2Company.Height = 0;
			this.m_Separator2Company.ItemBorder = Resco.Controls.DetailView.ItemBorder.None;
			this.m_Separator2Company.Label = "Preços de venda";
			this.m_Separator2Company.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Center;
			this.m_Separator2Company.LabelBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(186)))), ((int)(((byte)(139)))));
			this.m_Separator2Company.LabelFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.m_Separator2Company.LabelHeight = 15;
			this.m_Separator2Company.Name = "m_Separator2Company";
			this.m_Separator2Company.Style = Resco.Controls.DetailView.RescoItemStyle.NoImages;
			// 
			// m_FlgPv0W_IVA
			// 
			this.m_FlgPv0W_IVA.Height = 15;
			this.m_FlgPv0W_IVA.ItemBorder = Resco.Controls.DetailView.ItemBorder.Below;
			this.m_FlgPv0W_IVA.Label = "Preço 0:";
			this.m_FlgPv0W_IVA.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Left;
			this.m_FlgPv0W_IVA.LabelFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.m_FlgPv0W_IVA.LabelWidth = 49;
			this.m_FlgPv0W_IVA.LineAlign = Resco.Controls.DetailView.VerticalAlignment.Middle;
			this.m_FlgPv0W_IVA.Name = "m_FlgPv0W_IVA";
			this.m_FlgPv0W_IVA.QuickChange = true;
			this.m_FlgPv0W_IVA.Text = "IVA incluído";
			this.m_FlgPv0W_IVA.TextFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
			this.m_FlgPv0W_IVA.ThreeState = false;
			// 
			// m_FlgPv1W_IVA
			// 
			this.m_FlgPv1W_IVA.Height = 15;
			this.m_FlgPv1W_IVA.ItemBorder = Resco.Controls.DetailView.ItemBorder.Below;
			this.m_FlgPv1W_IVA.Label = "Preço 1:";
			this.m_FlgPv1W_IVA.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Left;
			this.m_FlgPv1W_IVA.LabelFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.m_FlgPv1W_IVA.LabelWidth = 49;
			this.m_FlgPv1W_IVA.LineAlign = Resco.Controls.DetailView.VerticalAlignment.Middle;
			this.m_FlgPv1W_IVA.Name = "m_FlgPv1W_IVA";
			this.m_FlgPv1W_IVA.QuickChange = true;
			this.m_FlgPv1W_IVA.Text = "IVA incluído";
			this.m_FlgPv1W_IVA.ThreeState = false;
			// 
			// m_FlgPv2W_IVA
			// 
			this.m_FlgPv2W_IVA.Height = 15;
			this.m_FlgPv2W_IVA.ItemBorder = Resco.Controls.DetailView.ItemBorder.Below;
			this.m_FlgPv2W_IVA.Label = "Preço 2:";
			this.m_FlgPv2W_IVA.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Left;
			this.m_FlgPv2W_IVA.LabelFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.m_FlgPv2W_IVA.LabelWidth = 49;
			this.m_FlgPv2W_IVA.LineAlign = Resco.Controls.DetailView.VerticalAlignment.Middle;
			this.m_FlgPv2W_IVA.Name = "m_FlgPv2W_IVA";
			this.m_FlgPv2W_IVA.QuickChange = true;
			this.m_FlgPv2W_IVA.Text = "IVA incluído";
			this.m_FlgPv2W_IVA.ThreeState = false;
			// 
			// m_FlgPv3W_IVA
			// 
			this.m_FlgPv3W_IVA.Height = 15;
			this.m_FlgPv3W_IVA.ItemBorder = Resco.Controls.DetailView.ItemBorder.Below;
			this.m_FlgPv3W_IVA.Label = "Preço 3:";
			this.m_FlgPv3W_IVA.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Left;
			this.m_FlgPv3W_IVA.LabelFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.m_FlgPv3W_IVA.LabelWidth = 49;
			this.m_FlgPv3W_IVA.LineAlign = Resco.Controls.DetailView.VerticalAlignment.Middle;
			this.m_FlgPv3W_IVA.Name = "m_FlgPv3W_IVA";
			this.m_FlgPv3W_IVA.QuickChange = true;
			this.m_FlgPv3W_IVA.Text = "IVA incluído";
			this.m_FlgPv3W_IVA.ThreeState = false;
			// 
			// m_FlgPv4W_IVA
			// 
			this.m_FlgPv4W_IVA.Height = 15;
			this.m_FlgPv4W_IVA.ItemBorder = Resco.Controls.DetailView.ItemBorder.Below;
			this.m_FlgPv4W_IVA.Label = "Preço 4:";
			this.m_FlgPv4W_IVA.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Left;
			this.m_FlgPv4W_IVA.LabelFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.m_FlgPv4W_IVA.LabelWidth = 49;
			this.m_FlgPv4W_IVA.LineAlign = Resco.Controls.DetailView.VerticalAlignment.Middle;
			this.m_FlgPv4W_IVA.Name = "m_FlgPv4W_IVA";
			this.m_FlgPv4W_IVA.QuickChange = true;
			this.m_FlgPv4W_IVA.Text = "IVA incluído";
			this.m_FlgPv4W_IVA.ThreeState = false;
			// 
			// m_FlgPv5W_IVA
			// 
			this.m_FlgPv5W_IVA.Height = 15;
			this.m_FlgPv5W_IVA.ItemBorder = Resco.Controls.DetailView.ItemBorder.Below;
			this.m_FlgPv5W_IVA.Label = "Preço 5:";
			this.m_FlgPv5W_IVA.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Left;
			this.m_FlgPv5W_IVA.LabelFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.m_FlgPv5W_IVA.LabelWidth = 49;
			this.m_FlgPv5W_IVA.LineAlign = Resco.Controls.DetailView.VerticalAlignment.Middle;
			this.m_FlgPv5W_IVA.Name = "m_FlgPv5W_IVA";
			this.m_FlgPv5W_IVA.QuickChange = true;
			this.m_FlgPv5W_IVA.Text = "IVA incluído";
			this.m_FlgPv5W_IVA.ThreeState = false;
			// 
			// m_FlgPv6W_IVA
			// 
			this.m_FlgPv6W_IVA.Height = 15;
			this.m_FlgPv6W_IVA.ItemBorder = Resco.Controls.DetailView.ItemBorder.Below;
			this.m_FlgPv6W_IVA.Label = "Preço 6:";
			this.m_FlgPv6W_IVA.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Left;
			this.m_FlgPv6W_IVA.LabelFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.m_FlgPv6W_IVA.LabelWidth = 49;
			this.m_FlgPv6W_IVA.LineAlign = Resco.Controls.DetailView.VerticalAlignment.Middle;
			this.m_FlgPv6W_IVA.Name = "m_FlgPv6W_IVA";
			this.m_FlgPv6W_IVA.QuickChange = true;
			this.m_FlgPv6W_IVA.Text = "IVA incluído";
			this.m_FlgPv6W_IVA.ThreeState = false;
			// 
			// m_FlgPv7W_IVA
			// 
			this.m_FlgPv7W_IVA.Height = 15;
			this.m_FlgPv7W_IVA.ItemBorder = Resco.Controls.DetailView.ItemBorder.Below;
			this.m_FlgPv7W_IVA.Label = "Preço 7:";
			this.m_FlgPv7W_IVA.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Left;
			this.m_FlgPv7W_IVA.LabelFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.m_FlgPv7W_IVA.LabelWidth = 49;
			this.m_FlgPv7W_IVA.LineAlign = Resco.Controls.DetailView.VerticalAlignment.Middle;
			this.m_FlgPv7W_IVA.Name = "m_FlgPv7W_IVA";
			this.m_FlgPv7W_IVA.QuickChange = true;
			this.m_FlgPv7W_IVA.Text = "IVA incluído";
			this.m_FlgPv7W_IVA.ThreeState = false;
			// 
			// m_FlgPv8W_IVA
			// 
			this.m_FlgPv8W_IVA.Height = 15;
			this.m_FlgPv8W_IVA.ItemBorder = Resco.Controls.DetailView.ItemBorder.Below;
			this.m_FlgPv8W_IVA.Label = "Preço 8:";
			this.m_FlgPv8W_IVA.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Left;
			this.m_FlgPv8W_IVA.LabelFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.m_FlgPv8W_IVA.LabelWidth = 49;
			this.m_FlgPv8W_IVA.LineAlign = Resco.Controls.DetailView.VerticalAlignment.Middle;
			this.m_FlgPv8W_IVA.Name = "m_FlgPv8W_IVA";
			this.m_FlgPv8W_IVA.QuickChange = true;
			this.m_FlgPv8W_IVA.Text = "IVA incluído";
			this.m_FlgPv8W_IVA.ThreeState = false;
			// 
			// m_FlgPv9W_IVA
			// 
			this.m_FlgPv9W_IVA.Height = 15;
			this.m_FlgPv9W_IVA.ItemBorder = Resco.Controls.DetailView.ItemBorder.Below;
			this.m_FlgPv9W_IVA.Label = "Preço 9:";
			this.m_FlgPv9W_IVA.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Left;
			this.m_FlgPv9W_IVA.LabelFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.m_FlgPv9W_IVA.LabelWidth = 49;
			this.m_FlgPv9W_IVA.LineAlign = Resco.Controls.DetailView.VerticalAlignment.Middle;
			this.m_FlgPv9W_IVA.Name = "m_FlgPv9W_IVA";
			this.m_FlgPv9W_IVA.QuickChange = true;
			this.m_FlgPv9W_IVA.Text = "IVA incluído";
			this.m_FlgPv9W_IVA.ThreeState = false;
			// 
			// m_pagCompany
			// 
			this.m_pagCompany.Name = "m_pagCompany";
			this.m_pagCompany.Text = "Empresa";
			this.m_pagCompany.TextBackColor = System.Drawing.Color.LightGray;
			this.m_pagCompany.TextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			// 
			// Item150
			// 
			this.Item150.Height = 15;
			this.Item150.ItemBorder = Resco.Controls.DetailView.ItemBorder.None;
			this.Item150.LabelHeight = 0;
			this.Item150.Name = "Item150";
			this.Item150.Style = Resco.Controls.DetailView.RescoItemStyle.NoImages;
			// 
			// m_ListCliToSync
			// 
			this.m_ListCliToSync.Height = 19;
			this.m_ListCliToSync.Label = "Identificação das listas a importar";
			this.m_ListCliToSync.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Center;
			this.m_ListCliToSync.LabelFont = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.m_ListCliToSync.LabelHeight = 15;
			this.m_ListCliToSync.Name = "m_ListCliToSync";
			this.m_ListCliToSync.Style = Resco.Controls.DetailView.RescoItemStyle.NoImages;
			// 
			// m_pagListCli
			// 
			this.m_pagListCli.Name = "m_pagListCli";
			this.m_pagListCli.Text = "Lista de Clientes";
			this.m_pagListCli.TextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			// 
			// m_TitHistorico
			// 
			this.m_TitHistorico.Height = 19;
			this.m_TitHistorico.ItemBorder = Resco.Controls.DetailView.ItemBorder.None;
			this.m_TitHistorico.LabelWidth = 0;
			this.m_TitHistorico.Name = "m_TitHistorico";
			this.m_TitHistorico.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// m_ChecBoxPorCliente
			// 
			this.m_ChecBoxPorCliente.Height = 15;
			this.m_ChecBoxPorCliente.ItemBorder = Resco.Controls.DetailView.ItemBorder.Below;
			this.m_ChecBoxPorCliente.Name = "m_ChecBoxPorCliente";
			this.m_ChecBoxPorCliente.QuickChange = true;
			this.m_ChecBoxPorCliente.Style = Resco.Controls.DetailView.RescoItemStyle.UsePictures;
			this.m_ChecBoxPorCliente.Text = "Por Cliente";
			this.m_ChecBoxPorCliente.ThreeState = false;
			// 
			// Item156
			// 
			this.Item156.Enabled = false;
			this.Item156.Height = 8;
			this.Item156.ItemBorder = Resco.Controls.DetailView.ItemBorder.None;
			this.Item156.Name = "Item156";
			// 
			// m_TpHistoricoDoc
			// 
			this.m_TpHistoricoDoc.DropDownStyle = Resco.Controls.DetailView.RescoComboBoxStyle.DropDownList;
			this.m_TpHistoricoDoc.Height = 19;
			this.m_TpHistoricoDoc.Label = "Tipo Histórico:";
			this.m_TpHistoricoDoc.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Center;
			this.m_TpHistoricoDoc.LabelFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.m_TpHistoricoDoc.LabelWidth = 0;
			this.m_TpHistoricoDoc.Name = "m_TpHistoricoDoc";
			this.m_TpHistoricoDoc.SelectedIndex = 0;
			this.m_TpHistoricoDoc.StringData = new string[] {
        "Nº Dias",
        "Nº Documentos"};
			this.m_TpHistoricoDoc.Text = "Nº Dias";
			// 
			// m_NrDaysHistory
			// 
			this.m_NrDaysHistory.Height = 19;
			this.m_NrDaysHistory.Label = "Nº Dias:";
			this.m_NrDaysHistory.LabelFont = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.m_NrDaysHistory.LabelWidth = 0;
			this.m_NrDaysHistory.Name = "m_NrDaysHistory";
			this.m_NrDaysHistory.NewLine = false;
			this.m_NrDaysHistory.NoneText = "";
			this.m_NrDaysHistory.UpDownWidth = 9;
			// 
			// m_Separator1Historico
			// 
			this.m_Separator1Historico.Enabled = false;
			this.m_Separator1Historico.Height = 0;
			this.m_Separator1Historico.ItemBorder = Resco.Controls.DetailView.ItemBorder.None;
			this.m_Separator1Historico.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Center;
			this.m_Separator1Historico.LabelHeight = 15;
			this.m_Separator1Historico.Name = "m_Separator1Historico";
			this.m_Separator1Historico.Style = Resco.Controls.DetailView.RescoItemStyle.NoImages;
			// 
			// m_pagHistoricoDoc
			// 
			this.m_pagHistoricoDoc.Name = "m_pagHistoricoDoc";
			this.m_pagHistoricoDoc.Text = "Histórico de Documentos";
			this.m_pagHistoricoDoc.TextBackColor = System.Drawing.Color.LightGray;
			this.m_pagHistoricoDoc.TextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			// 
			// m_TitBD
			// 
			this.m_TitBD.Height = 19;
			this.m_TitBD.ItemBorder = Resco.Controls.DetailView.ItemBorder.None;
			this.m_TitBD.LabelWidth = 0;
			this.m_TitBD.Name = "m_TitBD";
			this.m_TitBD.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// m_BDpath
			// 
			this.m_BDpath.Height = 19;
			this.m_BDpath.Label = "Directoria da BD:";
			this.m_BDpath.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Left;
			this.m_BDpath.LabelFont = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.m_BDpath.LabelHeight = 15;
			this.m_BDpath.Name = "m_BDpath";
			this.m_BDpath.Style = Resco.Controls.DetailView.RescoItemStyle.NoImages;
			this.m_BDpath.Text = "Temp";
			// 
			// m_pagBD
			// 
			this.m_pagBD.Name = "m_pagBD";
			this.m_pagBD.Text = "Base de Dados";
			this.m_pagBD.TextBackColor = System.Drawing.Color.LightGray;
			this.m_pagBD.TextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			// 
			// m_TitConn
			// 
			this.m_TitConn.Height = 19;
			this.m_TitConn.ItemBorder = Resco.Controls.DetailView.ItemBorder.None;
			this.m_TitConn.LabelWidth = 0;
			this.m_TitConn.Name = "m_TitConn";
			this.m_TitConn.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// m_Usr
			// 
			this.m_Usr.Height = 19;
			this.m_Usr.Label = "Utilizador:";
			this.m_Usr.LabelFont = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.m_Usr.LabelWidth = 64;
			this.m_Usr.Name = "m_Usr";
			this.m_Usr.Text = "PDA";
			this.m_Usr.Visible = false;
			// 
			// m_Pass
			// 
			this.m_Pass.Height = 19;
			this.m_Pass.Label = "Pass.:";
			this.m_Pass.LabelFont = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.m_Pass.LabelWidth = 64;
			this.m_Pass.Name = "m_Pass";
			this.m_Pass.PasswordChar = '*';
			this.m_Pass.Text = "<password>";
			this.m_Pass.Visible = false;
			// 
			// m_sep1Conn
			// 
			this.m_sep1Conn.Height = 24;
			this.m_sep1Conn.ItemBorder = Resco.Controls.DetailView.ItemBorder.None;
			this.m_sep1Conn.Name = "m_sep1Conn";
			this.m_sep1Conn.Visible = false;
			// 
			// m_Port
			// 
			this.m_Port.Height = 19;
			this.m_Port.Label = "Porto:";
			this.m_Port.LabelFont = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.m_Port.LabelWidth = 64;
			this.m_Port.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
			this.m_Port.Name = "m_Port";
			this.m_Port.NoneText = "";
			this.m_Port.UpDownWidth = 9;
			// 
			// m_Server
			// 
			this.m_Server.Height = 19;
			this.m_Server.Label = "Servidor:";
			this.m_Server.LabelFont = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.m_Server.LabelWidth = 64;
			this.m_Server.Name = "m_Server";
			this.m_Server.Text = "www.servidor.example";
			// 
			// m_TimeOut
			// 
			this.m_TimeOut.Height = 19;
			this.m_TimeOut.Label = "TimeOut:";
			this.m_TimeOut.LabelFont = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.m_TimeOut.LabelWidth = 64;
			this.m_TimeOut.Maximum = new decimal(new int[] {
            350000,
            0,
            0,
            0});
			this.m_TimeOut.Name = "m_TimeOut";
			this.m_TimeOut.UpDownWidth = 0;
			// 
			// m_BtnTestConn
			// 
			this.m_BtnTestConn.Border = true;
			this.m_BtnTestConn.ButtonLike = true;
			this.m_BtnTestConn.Height = 19;
			this.m_BtnTestConn.ItemBorder = Resco.Controls.DetailView.ItemBorder.Below;
			this.m_BtnTestConn.LabelHeight = 9;
			this.m_BtnTestConn.Name = "m_BtnTestConn";
			this.m_BtnTestConn.Style = Resco.Controls.DetailView.RescoItemStyle.NoImages;
			this.m_BtnTestConn.Text = "Testar Conexão";
			this.m_BtnTestConn.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// item2
			// 
			this.item2.Enabled = false;
			this.item2.Height = 0;
			this.item2.ItemBorder = Resco.Controls.DetailView.ItemBorder.None;
			this.item2.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Center;
			this.item2.LabelHeight = 15;
			this.item2.Name = "item2";
			this.item2.Style = Resco.Controls.DetailView.RescoItemStyle.NoImages;
			// 
			// m_BackOfficeSyncTime
			// 
			this.m_BackOfficeSyncTime.DecimalPlaces = 1;
			this.m_BackOfficeSyncTime.Label = "Intervalo de sincronização com Backoffice (minutos)";
			this.m_BackOfficeSyncTime.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Center;
			this.m_BackOfficeSyncTime.LabelAutoHeight = true;
			this.m_BackOfficeSyncTime.LabelFont = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.m_BackOfficeSyncTime.Maximum = new decimal(new int[] {
            1440,
            0,
            0,
            0});
			this.m_BackOfficeSyncTime.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.m_BackOfficeSyncTime.Name = "m_BackOfficeSyncTime";
			this.m_BackOfficeSyncTime.NoneText = "";
			this.m_BackOfficeSyncTime.NumericValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.m_BackOfficeSyncTime.Style = Resco.Controls.DetailView.RescoItemStyle.NoImages;
			this.m_BackOfficeSyncTime.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.m_BackOfficeSyncTime.UpDownAlign = Resco.Controls.NumericUpDown.UpDownAlignment.BottomRight;
			// 
			// m_Separator3Device
			// 
			this.m_Separator3Device.Enabled = false;
			this.m_Separator3Device.Height = 0;
			this.m_Separator3Device.ItemBorder = Resco.Controls.DetailView.ItemBorder.None;
			this.m_Separator3Device.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Center;
			this.m_Separator3Device.LabelHeight = 15;
			this.m_Separator3Device.Name = "m_Separator3Device";
			this.m_Separator3Device.Style = Resco.Controls.DetailView.RescoItemStyle.NoImages;
			// 
			// m_pagConn
			// 
			this.m_pagConn.Name = "m_pagConn";
			this.m_pagConn.Text = "Ligação";
			this.m_pagConn.TextBackColor = System.Drawing.Color.LightGray;
			this.m_pagConn.TextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			// 
			// m_BtnConfPrn
			// 
			this.m_BtnConfPrn.Border = true;
			this.m_BtnConfPrn.ButtonLike = true;
			this.m_BtnConfPrn.Height = 19;
			this.m_BtnConfPrn.ItemBorder = Resco.Controls.DetailView.ItemBorder.Below;
			this.m_BtnConfPrn.LabelHeight = 9;
			this.m_BtnConfPrn.Name = "m_BtnConfPrn";
			this.m_BtnConfPrn.Style = Resco.Controls.DetailView.RescoItemStyle.NoImages;
			this.m_BtnConfPrn.Text = "Configurar Impressora";
			this.m_BtnConfPrn.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// m_PrnSep1
			// 
			this.m_PrnSep1.Enabled = false;
			this.m_PrnSep1.Height = 15;
			this.m_PrnSep1.ItemBorder = Resco.Controls.DetailView.ItemBorder.None;
			this.m_PrnSep1.Name = "m_PrnSep1";
			// 
			// m_PrnGrphFlag
			// 
			this.m_PrnGrphFlag.Height = 19;
			this.m_PrnGrphFlag.ItemBorder = Resco.Controls.DetailView.ItemBorder.Below;
			this.m_PrnGrphFlag.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Left;
			this.m_PrnGrphFlag.LabelWidth = 0;
			this.m_PrnGrphFlag.LineAlign = Resco.Controls.DetailView.VerticalAlignment.Middle;
			this.m_PrnGrphFlag.Name = "m_PrnGrphFlag";
			this.m_PrnGrphFlag.QuickChange = true;
			this.m_PrnGrphFlag.Style = Resco.Controls.DetailView.RescoItemStyle.UsePictures;
			this.m_PrnGrphFlag.Text = "Modo gráfico";
			this.m_PrnGrphFlag.ThreeState = false;
			// 
			// m_PrnInitSeqFlag
			// 
			this.m_PrnInitSeqFlag.Height = 19;
			this.m_PrnInitSeqFlag.ItemBorder = Resco.Controls.DetailView.ItemBorder.Below;
			this.m_PrnInitSeqFlag.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Left;
			this.m_PrnInitSeqFlag.LabelWidth = 0;
			this.m_PrnInitSeqFlag.LineAlign = Resco.Controls.DetailView.VerticalAlignment.Middle;
			this.m_PrnInitSeqFlag.Name = "m_PrnInitSeqFlag";
			this.m_PrnInitSeqFlag.QuickChange = true;
			this.m_PrnInitSeqFlag.Style = Resco.Controls.DetailView.RescoItemStyle.UsePictures;
			this.m_PrnInitSeqFlag.Text = "Enviar sequência inicialização";
			this.m_PrnInitSeqFlag.ThreeState = false;
			// 
			// m_pagPrinter
			// 
			this.m_pagPrinter.Name = "m_pagPrinter";
			this.m_pagPrinter.Text = "Impressora";
			this.m_pagPrinter.TextBackColor = System.Drawing.Color.LightGray;
			this.m_pagPrinter.TextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			// 
			// m_TitKeyConf
			// 
			this.m_TitKeyConf.Height = 19;
			this.m_TitKeyConf.ItemBorder = Resco.Controls.DetailView.ItemBorder.None;
			this.m_TitKeyConf.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Center;
			this.m_TitKeyConf.Name = "m_TitKeyConf";
			// 
			// m_OldKeyConf
			// 
			this.m_OldKeyConf.Height = 14;
			this.m_OldKeyConf.Label = "Tecla atual";
			this.m_OldKeyConf.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Center;
			this.m_OldKeyConf.LabelFont = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.m_OldKeyConf.LabelHeight = 14;
			this.m_OldKeyConf.Name = "m_OldKeyConf";
			this.m_OldKeyConf.ReadOnly = true;
			this.m_OldKeyConf.Style = Resco.Controls.DetailView.RescoItemStyle.NoImages;
			// 
			// m_NewKeyConf
			// 
			this.m_NewKeyConf.Height = 19;
			this.m_NewKeyConf.Label = "Configurar nova tecla";
			this.m_NewKeyConf.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Center;
			this.m_NewKeyConf.LabelFont = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.m_NewKeyConf.LabelHeight = 15;
			this.m_NewKeyConf.Name = "m_NewKeyConf";
			this.m_NewKeyConf.Style = Resco.Controls.DetailView.RescoItemStyle.NoImages;
			// 
			// m_pagKeyConfig
			// 
			this.m_pagKeyConfig.Name = "m_pagKeyConfig";
			this.m_pagKeyConfig.Text = "Configuração Tecla \"browse\"";
			this.m_pagKeyConfig.TextBackColor = System.Drawing.Color.LightGray;
			this.m_pagKeyConfig.TextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			// 
			// m_TitPlg
			// 
			this.m_TitPlg.Height = 19;
			this.m_TitPlg.ItemBorder = Resco.Controls.DetailView.ItemBorder.None;
			this.m_TitPlg.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Center;
			this.m_TitPlg.Name = "m_TitPlg";
			// 
			// m_PlgName
			// 
			this.m_PlgName.Height = 19;
			this.m_PlgName.Label = "Ficheiro:";
			this.m_PlgName.LabelFont = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.m_PlgName.LabelWidth = 51;
			this.m_PlgName.Name = "m_PlgName";
			// 
			// m_PlgSelect
			// 
			this.m_PlgSelect.ButtonLike = true;
			this.m_PlgSelect.Editable = true;
			this.m_PlgSelect.Height = 19;
			this.m_PlgSelect.ItemWidth = 49;
			this.m_PlgSelect.LabelFont = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.m_PlgSelect.LabelHeight = 0;
			this.m_PlgSelect.LineAlign = Resco.Controls.DetailView.VerticalAlignment.Bottom;
			this.m_PlgSelect.Name = "m_PlgSelect";
			this.m_PlgSelect.NewLine = false;
			this.m_PlgSelect.Style = Resco.Controls.DetailView.RescoItemStyle.NoImages;
			this.m_PlgSelect.Text = "...";
			this.m_PlgSelect.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// m_pagPlugin
			// 
			this.m_pagPlugin.Name = "m_pagPlugin";
			this.m_pagPlugin.Text = "Plugin";
			this.m_pagPlugin.TextBackColor = System.Drawing.Color.LightGray;
			this.m_pagPlugin.TextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			// 
			// m_TitLic
			// 
			this.m_TitLic.Height = 19;
			this.m_TitLic.ItemBorder = Resco.Controls.DetailView.ItemBorder.None;
			this.m_TitLic.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Center;
			this.m_TitLic.Name = "m_TitLic";
			// 
			// m_License
			// 
			this.m_License.AutoHeight = true;
			this.m_License.CharacterCasing = Resco.Controls.DetailView.ItemTextBoxCharacterCasing.Upper;
			this.m_License.Height = 20;
			this.m_License.Label = "Licença: ";
			this.m_License.LabelFont = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.m_License.LabelWidth = 59;
			this.m_License.MaxLength = 6;
			this.m_License.Name = "m_License";
			// 
			// m_DevName
			// 
			this.m_DevName.AutoHeight = true;
			this.m_DevName.Height = 20;
			this.m_DevName.Label = "Nome:";
			this.m_DevName.LabelFont = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.m_DevName.LabelWidth = 59;
			this.m_DevName.MaxLength = 16;
			this.m_DevName.Name = "m_DevName";
			// 
			// m_RegDevice
			// 
			this.m_RegDevice.Border = true;
			this.m_RegDevice.ButtonLike = true;
			this.m_RegDevice.Height = 19;
			this.m_RegDevice.ItemBorder = Resco.Controls.DetailView.ItemBorder.Below;
			this.m_RegDevice.LabelHeight = 9;
			this.m_RegDevice.Name = "m_RegDevice";
			this.m_RegDevice.Style = Resco.Controls.DetailView.RescoItemStyle.NoImages;
			this.m_RegDevice.Text = "Registar Dispositivo";
			this.m_RegDevice.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// m_pagDevice
			// 
			this.m_pagDevice.Name = "m_pagDevice";
			this.m_pagDevice.Text = "Dispositivo";
			this.m_pagDevice.TextBackColor = System.Drawing.Color.LightGray;
			this.m_pagDevice.TextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			// 
			// Form_Config
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.BackColor = System.Drawing.Color.Black;
			this.ClientSize = new System.Drawing.Size(240, 320);
			this.Controls.Add(this.m_dtV);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Location = new System.Drawing.Point(0, 0);
			this.Name = "Form_Config";
			this.Text = "Configuração";
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.Closing += new System.ComponentModel.CancelEventHandler(this.Form_Config_Closing);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
