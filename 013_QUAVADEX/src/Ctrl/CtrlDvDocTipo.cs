/*
 * Shows one document-type record (TpDocRec) in a Resco DetailView, lets the user edit it according
 * to an insert or update context, and saves it through CTipoDoc. The constructor builds and hides
 * items and wires handlers, but nothing works until Init supplies the database object, the record
 * and the context, because every handler dereferences the record. Init binds the record as the
 * view's DataSource, copies its flags into the switch items and calls LoadContext to set what can
 * be edited. Typing a type code or clicking a switch writes straight into that same record object.
 * Criar inserts it and then switches the control to update mode; Actualizar rereads the stored row
 * by type code and then updates it.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Diagnostics;
using System.Windows.Forms;

using RALTAREL.Util;
using static RALTAREL.Util.Date;
using RALTAREL.Docum;
using RALTAREL.Msg;
using RALTAREL.BD;
using RALTAREL.BD.TBL;

using Resco.Controls.DetailView;


namespace QUAVADEX.Ctrl
{
    /// <summary>
    /// Summary description for CtrlDvDocTipo.
    /// </summary>
    public class CtrlDvDocTipo : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Header texts chosen by LoadContext according to whether the document type is certified.
        /// </summary>
        private const string SENDDOC_LABEL = "Último Doc. Sincronizado";
        private const string ASS_LABEL = "Último Doc. Sincronizado";

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// The single DetailView that hosts every item below; items are shown in the order they are
        /// added in InitializeComponent.
        /// </summary>
        private Resco.Controls.DetailView.DetailView m_dv;
        private Resco.Controls.DetailView.Item m_iSepBegin;
        private Resco.Controls.DetailView.ItemMaskedTextBox m_iTpDoc; 
        private Resco.Controls.DetailView.ItemTextBox m_iDesign;
        private Resco.Controls.DetailView.ItemComboBox m_iCBoxTpDocPoc;

        private Resco.Controls.DetailView.ItemTextBox m_iSAFT;
        private Resco.Controls.DetailView.ItemTextBox m_iDefPrint;
        private Resco.Controls.DetailView.ItemNumeric m_iNrVias; 
        private Resco.Controls.DetailView.ItemNumeric m_iTblCDU;

        private Resco.Controls.DetailView.Item m_iSepAss;
        private Resco.Controls.DetailView.Item m_iHdrAss;
        private Resco.Controls.DetailView.ItemLink m_iSign;         
        private Resco.Controls.DetailView.ItemDateTime m_iDtDoc; 
        private Resco.Controls.DetailView.ItemNumeric m_iNrDoc;

        private Resco.Controls.DetailView.Item m_iSepFlg; 
        private Resco.Controls.DetailView.ItemCheckBox m_iFlgAssDigital;
        private Resco.Controls.DetailView.ItemCheckBox m_iFlgAssLegal;
        private Resco.Controls.DetailView.ItemCheckBox m_iFlgMpagRequired;
        private Resco.Controls.DetailView.ItemCheckBox m_iFlgNotSendPrice;
        private Resco.Controls.DetailView.ItemCheckBox m_iFlgRegularizacao;
        private Resco.Controls.DetailView.ItemCheckBox m_iFlgGerarDocPorRegularizar;
        private Resco.Controls.DetailView.ItemCheckBox m_iFlgMovStock;
        private Resco.Controls.DetailView.ItemCheckBox m_iFlgPickRegEnc;


        /// <summary>
        /// Insert, update or other context; LoadContext reads it to decide which items can be
        /// edited, and Criar changes it to update after a successful insert.
        /// </summary>
        private RALTAREL.Util.Ctx m_ctx;
        private DBObj m_db;
        /// <summary>
        /// The record being edited; it is also the DetailView's DataSource, so bound items and the
        /// switch handlers change this same object.
        /// </summary>
        private TpDocRec m_DocTipoRecord;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if(components != null)
                    components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_dv = new Resco.Controls.DetailView.DetailView();
            this.m_iSepBegin = new Resco.Controls.DetailView.Item();
            this.m_iTpDoc = new Resco.Controls.DetailView.ItemMaskedTextBox();
            this.m_iDesign = new Resco.Controls.DetailView.ItemTextBox();
            this.m_iCBoxTpDocPoc = new Resco.Controls.DetailView.ItemComboBox();
            this.m_iSAFT = new Resco.Controls.DetailView.ItemTextBox();
            this.m_iDefPrint = new Resco.Controls.DetailView.ItemTextBox();
            this.m_iNrVias = new Resco.Controls.DetailView.ItemNumeric();
            this.m_iTblCDU = new Resco.Controls.DetailView.ItemNumeric();
            this.m_iSepAss = new Resco.Controls.DetailView.Item();
            this.m_iHdrAss = new Resco.Controls.DetailView.Item();
            this.m_iSign = new Resco.Controls.DetailView.ItemLink();
            this.m_iDtDoc = new Resco.Controls.DetailView.ItemDateTime();
            this.m_iNrDoc = new Resco.Controls.DetailView.ItemNumeric();
            this.m_iSepFlg = new Resco.Controls.DetailView.Item();
            this.m_iFlgAssDigital = new Resco.Controls.DetailView.ItemCheckBox();
            this.m_iFlgAssLegal = new Resco.Controls.DetailView.ItemCheckBox();
            this.m_iFlgMpagRequired = new Resco.Controls.DetailView.ItemCheckBox();
            this.m_iFlgNotSendPrice = new Resco.Controls.DetailView.ItemCheckBox();
            this.m_iFlgRegularizacao = new Resco.Controls.DetailView.ItemCheckBox();
            this.m_iFlgGerarDocPorRegularizar = new Resco.Controls.DetailView.ItemCheckBox();
            this.m_iFlgMovStock = new Resco.Controls.DetailView.ItemCheckBox();
            this.m_iFlgPickRegEnc = new Resco.Controls.DetailView.ItemCheckBox();
            this.SuspendLayout();
            // 
            // m_dv
            // 
            this.m_dv.BackColor = Color.LightGray;
            this.m_dv.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_dv.GradientBackColor = new Resco.Controls.DetailView.GradientColor(System.Drawing.Color.White, System.Drawing.Color.LightGray, Resco.Controls.DetailView.FillDirection.ToBottom);
            this.m_dv.Items.Add(this.m_iSepBegin);
            this.m_dv.Items.Add(this.m_iTpDoc);
            this.m_dv.Items.Add(this.m_iDesign);
            this.m_dv.Items.Add(this.m_iCBoxTpDocPoc);
            this.m_dv.Items.Add(this.m_iSAFT);
            this.m_dv.Items.Add(this.m_iDefPrint);
            this.m_dv.Items.Add(this.m_iNrVias);
            this.m_dv.Items.Add(this.m_iTblCDU);
            this.m_dv.Items.Add(this.m_iSepAss);
            this.m_dv.Items.Add(this.m_iHdrAss);
            this.m_dv.Items.Add(this.m_iSign);
            this.m_dv.Items.Add(this.m_iDtDoc);
            this.m_dv.Items.Add(this.m_iNrDoc);
            this.m_dv.Items.Add(this.m_iSepFlg);
            this.m_dv.Items.Add(this.m_iFlgAssDigital);
            this.m_dv.Items.Add(this.m_iFlgAssLegal);
            this.m_dv.Items.Add(this.m_iFlgMpagRequired);
            this.m_dv.Items.Add(this.m_iFlgNotSendPrice);
            this.m_dv.Items.Add(this.m_iFlgRegularizacao);
            this.m_dv.Items.Add(this.m_iFlgGerarDocPorRegularizar);
            this.m_dv.Items.Add(this.m_iFlgMovStock);
            this.m_dv.Items.Add(this.m_iFlgPickRegEnc);
            this.m_dv.Location = new System.Drawing.Point(0, 0);
            this.m_dv.Name = "m_dv";
            this.m_dv.PagesLocation = Resco.Controls.DetailView.RescoPagesLocation.InHeader;
            this.m_dv.ScrollbarWidth = 0;
            this.m_dv.SeparatorWidth = 1;
            this.m_dv.Size = new System.Drawing.Size(240, 320);
            this.m_dv.TabIndex = 0;
            this.m_dv.TabStop = false;
            this.m_dv.TouchScrolling = true;
            this.m_dv.UseGradient = true;
            // 
            // m_iSepBegin
            // 
            this.m_iSepBegin.Enabled = false;
            this.m_iSepBegin.ItemBorder = Resco.Controls.DetailView.ItemBorder.None;
            this.m_iSepBegin.Name = "m_iSepBegin";
            // 
            // m_iTpDoc
            // 
            this.m_iTpDoc.DataMember = "TpDocEx";
            this.m_iTpDoc.Height = 20;
            this.m_iTpDoc.Label = "Tipo doc.:";
            this.m_iTpDoc.LabelFont = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.m_iTpDoc.LabelWidth = 80;
            this.m_iTpDoc.Mask = "A000";
            this.m_iTpDoc.Name = "m_iTpDoc";
            this.m_iTpDoc.ReadOnly = true;
            this.m_iTpDoc.Text = "    ";
            // 
            // m_iDesign
            // 
            this.m_iDesign.DataMember = "Design";
            this.m_iDesign.Height = 20;
            this.m_iDesign.Label = "Descrição:";
            this.m_iDesign.LabelFont = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.m_iDesign.LabelWidth = 80;
            this.m_iDesign.MaxLength = 32;
            this.m_iDesign.Name = "m_iDesign";
            this.m_iDesign.ReadOnly = true;
            // 
            // m_iCBoxTpDocPoc
            // 
            this.m_iCBoxTpDocPoc.DataMember = "TpDocPocEx";
            this.m_iCBoxTpDocPoc.DisplayMember = "TpDocPocEx";
            this.m_iCBoxTpDocPoc.Enabled = false;
            this.m_iCBoxTpDocPoc.Height = 20;
            this.m_iCBoxTpDocPoc.Label = "C.Corrente:";
            this.m_iCBoxTpDocPoc.LabelFont = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.m_iCBoxTpDocPoc.LabelWidth = 80;
            this.m_iCBoxTpDocPoc.Name = "m_iCBoxTpDocPoc";
            this.m_iCBoxTpDocPoc.ValueMember = "TpDocPoc";
            // 
            // m_iSAFT
            // 
            this.m_iSAFT.DataMember = "SAFTT";
            this.m_iSAFT.Height = 20;
            this.m_iSAFT.Label = "SAFT:";
            this.m_iSAFT.LabelFont = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.m_iSAFT.LabelWidth = 80;
            this.m_iSAFT.MaxLength = 3;
            this.m_iSAFT.Name = "m_iSAFT";
            this.m_iSAFT.ReadOnly = true;
            // 
            // m_iDefPrint
            // 
            this.m_iDefPrint.DataMember = "FormName";
            this.m_iDefPrint.Height = 20;
            this.m_iDefPrint.Label = "Formulário:";
            this.m_iDefPrint.LabelFont = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.m_iDefPrint.LabelWidth = 80;
            this.m_iDefPrint.MaxLength = 20;
            this.m_iDefPrint.Name = "m_iDefPrint";
            this.m_iDefPrint.ReadOnly = true;
            // 
            // m_iNrVias
            // 
            this.m_iNrVias.DataMember = "NrVias";
            this.m_iNrVias.Enabled = false;
            this.m_iNrVias.Height = 20;
            this.m_iNrVias.Label = "Vias Imp.:";
            this.m_iNrVias.LabelFont = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.m_iNrVias.LabelWidth = 80;
            this.m_iNrVias.Maximum = new System.Decimal(new int[] {
                                                                      5,
                                                                      0,
                                                                      0,
                                                                      0});
            this.m_iNrVias.Name = "m_iNrVias";
            this.m_iNrVias.NoneText = "";
            this.m_iNrVias.UpDownWidth = 10;
            // 
            // m_iTblCDU
            // 
            this.m_iTblCDU.DataMember = "NrTabCDUDoc";
            this.m_iTblCDU.Enabled = false;
            this.m_iTblCDU.Height = 20;
            this.m_iTblCDU.Label = "Tabela CDU:";
            this.m_iTblCDU.LabelFont = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.m_iTblCDU.LabelWidth = 80;
            this.m_iTblCDU.Maximum = new System.Decimal(new int[] {
                                                                      255,
                                                                      0,
                                                                      0,
                                                                      0});
            this.m_iTblCDU.Name = "m_iTblCDU";
            this.m_iTblCDU.NoneText = "";
            this.m_iTblCDU.UpDownWidth = 10;
            // 
            // m_iSepAss
            // 
            this.m_iSepAss.Enabled = false;
            this.m_iSepAss.Height = 0;
            this.m_iSepAss.ItemBorder = Resco.Controls.DetailView.ItemBorder.None;
            this.m_iSepAss.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Center;
            this.m_iSepAss.LabelHeight = 10;
            this.m_iSepAss.Name = "m_iSepAss";
            this.m_iSepAss.Style = Resco.Controls.DetailView.RescoItemStyle.HeaderLabel;
            // 
            // m_iHdrAss
            // 
            this.m_iHdrAss.Enabled = false;
            this.m_iHdrAss.Height = 0;
            this.m_iHdrAss.ItemBorder = Resco.Controls.DetailView.ItemBorder.None;
            this.m_iHdrAss.Label = "Último Doc. Assinado";
            this.m_iHdrAss.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Center;
            this.m_iHdrAss.LabelBackColor = Color.FromArgb(234,186,139);
            this.m_iHdrAss.LabelFont = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.m_iHdrAss.Name = "m_iHdrAss";
            this.m_iHdrAss.Style = Resco.Controls.DetailView.RescoItemStyle.HeaderLabel;
            // 
            // m_iSign
            // 
            this.m_iSign.ButtonLike = true;
            this.m_iSign.DataMember = "LastSignature";
            this.m_iSign.Editable = true;
            this.m_iSign.Enabled = false;
            this.m_iSign.Height = 20;
            this.m_iSign.Label = "Assinatura:";
            this.m_iSign.LabelFont = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.m_iSign.LabelWidth = 80;
            this.m_iSign.Name = "m_iSign";
            this.m_iSign.ReadOnly = true;
            // 
            // m_iDtDoc
            // 
            this.m_iDtDoc.DataMember = "LastDate";
            this.m_iDtDoc.DateTimeStyle = Resco.Controls.DetailView.RescoDateTimePickerStyle.DropDownButton;
            this.m_iDtDoc.Enabled = false;
            this.m_iDtDoc.Format = "yyyy-MM-dd";
            this.m_iDtDoc.Height = 20;
            this.m_iDtDoc.Label = "Data doc.:";
            this.m_iDtDoc.LabelFont = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.m_iDtDoc.LabelWidth = 80;
            this.m_iDtDoc.Name = "m_iDtDoc";
            this.m_iDtDoc.NoneText = "";
            // 
            // m_iNrDoc
            // 
            this.m_iNrDoc.DataMember = "LastNr";
            this.m_iNrDoc.Enabled = false;
            this.m_iNrDoc.Height = 20;
            this.m_iNrDoc.Label = "NrDoc.:";
            this.m_iNrDoc.LabelFont = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.m_iNrDoc.LabelWidth = 80;
            this.m_iNrDoc.Maximum = new System.Decimal(new int[] {
                                                                     999999999,
                                                                     0,
                                                                     0,
                                                                     0});
            this.m_iNrDoc.Name = "m_iNrDoc";
            this.m_iNrDoc.NoneText = "";
            this.m_iNrDoc.UpDownWidth = 10;
            // 
            // m_iSepFlg
            // 
            this.m_iSepFlg.Enabled = false;
            this.m_iSepFlg.ItemBorder = Resco.Controls.DetailView.ItemBorder.None;
            this.m_iSepFlg.Name = "m_iSepFlg";
            // 
            // m_iFlgAssDigital
            // 
            this.m_iFlgAssDigital.Enabled = false;
            this.m_iFlgAssDigital.ItemBorder = Resco.Controls.DetailView.ItemBorder.BottomLine;
            this.m_iFlgAssDigital.ItemWidth = 240;
            this.m_iFlgAssDigital.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Left;
            this.m_iFlgAssDigital.LabelHeight = 10;
            this.m_iFlgAssDigital.Name = "m_iFlgAssDigital";
            this.m_iFlgAssDigital.QuickChange = true;
            this.m_iFlgAssDigital.Style = Resco.Controls.DetailView.RescoItemStyle.Switch;
            this.m_iFlgAssDigital.Text = "Digitalização de assinatura";
            this.m_iFlgAssDigital.ThreeState = false;
            // 
            // m_iFlgAssLegal
            // 
            this.m_iFlgAssLegal.Enabled = false;
            this.m_iFlgAssLegal.ItemBorder = Resco.Controls.DetailView.ItemBorder.BottomLine;
            this.m_iFlgAssLegal.ItemWidth = 240;
            this.m_iFlgAssLegal.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Left;
            this.m_iFlgAssLegal.LabelHeight = 0;
            this.m_iFlgAssLegal.Name = "m_iFlgAssLegal";
            this.m_iFlgAssLegal.QuickChange = true;
            this.m_iFlgAssLegal.Style = Resco.Controls.DetailView.RescoItemStyle.Switch;
            this.m_iFlgAssLegal.Text = "Documento com assinatura legal";
            this.m_iFlgAssLegal.ThreeState = false;
            // 
            // m_iFlgMpagRequired
            // 
            this.m_iFlgMpagRequired.Enabled = false;
            this.m_iFlgMpagRequired.ItemBorder = Resco.Controls.DetailView.ItemBorder.BottomLine;
            this.m_iFlgMpagRequired.ItemWidth = 240;
            this.m_iFlgMpagRequired.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Left;
            this.m_iFlgMpagRequired.LabelHeight = 0;
            this.m_iFlgMpagRequired.Name = "m_iFlgMpagRequired";
            this.m_iFlgMpagRequired.QuickChange = true;
            this.m_iFlgMpagRequired.Style = Resco.Controls.DetailView.RescoItemStyle.Switch;
            this.m_iFlgMpagRequired.Text = "Meio de pagamento obrigatório";
            this.m_iFlgMpagRequired.ThreeState = false;
            // 
            // m_iFlgNotSendPrice
            // 
            this.m_iFlgNotSendPrice.Enabled = false;
            this.m_iFlgNotSendPrice.ItemBorder = Resco.Controls.DetailView.ItemBorder.BottomLine;
            this.m_iFlgNotSendPrice.ItemWidth = 240;
            this.m_iFlgNotSendPrice.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Left;
            this.m_iFlgNotSendPrice.LabelHeight = 0;
            this.m_iFlgNotSendPrice.Name = "m_iFlgNotSendPrice";
            this.m_iFlgNotSendPrice.QuickChange = true;
            this.m_iFlgNotSendPrice.Style = Resco.Controls.DetailView.RescoItemStyle.Switch;
            this.m_iFlgNotSendPrice.Text = "Não enviar preços para o BelsaVia";
            this.m_iFlgNotSendPrice.ThreeState = false;
            // 
            // m_iFlgRegularizacao
            // 
            this.m_iFlgRegularizacao.Enabled = false;
            this.m_iFlgRegularizacao.ItemBorder = Resco.Controls.DetailView.ItemBorder.BottomLine;
            this.m_iFlgRegularizacao.ItemWidth = 240;
            this.m_iFlgRegularizacao.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Left;
            this.m_iFlgRegularizacao.LabelHeight = 0;
            this.m_iFlgRegularizacao.Name = "m_iFlgRegularizacao";
            this.m_iFlgRegularizacao.QuickChange = true;
            this.m_iFlgRegularizacao.Style = Resco.Controls.DetailView.RescoItemStyle.Switch;
            this.m_iFlgRegularizacao.Text = "Documento de regularização";
            this.m_iFlgRegularizacao.ThreeState = false;
            // 
            // m_iFlgGerarDocPorRegularizar
            // 
            this.m_iFlgGerarDocPorRegularizar.Enabled = false;
            this.m_iFlgGerarDocPorRegularizar.ItemBorder = Resco.Controls.DetailView.ItemBorder.BottomLine;
            this.m_iFlgGerarDocPorRegularizar.LabelHeight = 0;
            this.m_iFlgGerarDocPorRegularizar.Name = "m_iFlgGerarDocPorRegularizar";
            this.m_iFlgGerarDocPorRegularizar.QuickChange = true;
            this.m_iFlgGerarDocPorRegularizar.Style = Resco.Controls.DetailView.RescoItemStyle.Switch;
            this.m_iFlgGerarDocPorRegularizar.Text = "Gerar lançamentos por regularizar";
            this.m_iFlgGerarDocPorRegularizar.ThreeState = false;
            // 
            // m_iFlgMovStock
            // 
            this.m_iFlgMovStock.Enabled = false;
            this.m_iFlgMovStock.ItemBorder = Resco.Controls.DetailView.ItemBorder.BottomLine;
            this.m_iFlgMovStock.LabelHeight = 0;
            this.m_iFlgMovStock.Name = "m_iFlgMovStock";
            this.m_iFlgMovStock.QuickChange = true;
            this.m_iFlgMovStock.Style = Resco.Controls.DetailView.RescoItemStyle.Switch;
            this.m_iFlgMovStock.Text = "Movimentar stock\'s";
            this.m_iFlgMovStock.ThreeState = false;
            // 
            // m_iFlgPickRegEnc
            // 
            this.m_iFlgPickRegEnc.Enabled = false;
            this.m_iFlgPickRegEnc.ItemBorder = Resco.Controls.DetailView.ItemBorder.BottomLine;
            this.m_iFlgPickRegEnc.LabelHeight = 0;
            this.m_iFlgPickRegEnc.Name = "m_iFlgPickRegEnc";
            this.m_iFlgPickRegEnc.QuickChange = true;
            this.m_iFlgPickRegEnc.Style = Resco.Controls.DetailView.RescoItemStyle.Switch;
            this.m_iFlgPickRegEnc.Text = "Picking com regul. encomenda";
            this.m_iFlgPickRegEnc.ThreeState = false;
            // 
            // CtrlDvDocTipo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.m_dv);
            this.Name = "CtrlDvDocTipo";
            this.Size = new System.Drawing.Size(240, 320);
            this.ResumeLayout(false);
        }
        #endregion

        public TpDocRec DocTipoRecord
        {
            get {return m_DocTipoRecord;}
            private set {m_DocTipoRecord = value;}
        }

        /// <summary>
        /// Designer values set here are overridden below: the document number maximum and the form
        /// name length are raised.
        /// </summary>
        public CtrlDvDocTipo()
        {
            InitializeComponent();

            m_iHdrAss.Text = ASS_LABEL;

            SetConfiguration();
            
            m_iCBoxTpDocPoc.Visible = false;

            m_iNrDoc.Maximum = long.MaxValue;

            m_iDesign.MaxLength = 32;
            m_iDefPrint.MaxLength = 30;
            
            // The date is unbound so that BindData can fill it as formatted text from the record's
            // integer date.
            m_iDtDoc.DataMember = null;

            // Eventos
            m_iTpDoc.Changed += new Resco.Controls.DetailView.ItemEventHandler(m_iTpDoc_Changed);
            m_iSign.Clicked  += new Resco.Controls.DetailView.ItemEventHandler(m_iSign_Clicked);

            m_iTpDoc.LostFocus += new Resco.Controls.DetailView.ItemEventHandler(Item_LostFocus);
            m_iTpDoc.GotFocus  += new Resco.Controls.DetailView.ItemEventHandler(Item_GotFocus);

            m_iFlgAssDigital.Clicked          += new ItemEventHandler(m_iFlg_Clicked);
            m_iFlgAssLegal.Clicked            += new ItemEventHandler(m_iFlg_Clicked);
            m_iFlgGerarDocPorRegularizar.Clicked += new ItemEventHandler(m_iFlg_Clicked);
            m_iFlgMovStock.Clicked            += new ItemEventHandler(m_iFlg_Clicked);
            m_iFlgMpagRequired.Clicked        += new ItemEventHandler(m_iFlg_Clicked);
            m_iFlgNotSendPrice.Clicked        += new ItemEventHandler(m_iFlg_Clicked);
            m_iFlgRegularizacao.Clicked       += new ItemEventHandler(m_iFlg_Clicked);
            m_iFlgPickRegEnc.Clicked          += new ItemEventHandler(m_iFlg_Clicked);
        }

        /// <summary>
        /// Hides the optional items; it runs from the constructor and again at the end of every
        /// LoadContext.
        /// </summary>
        private void SetConfiguration()
        {
           // Configuração de parametros

            m_iTblCDU.Visible        = false;
            m_iDefPrint.Visible    = false;
            m_iNrVias.Visible      = false;
            m_iSAFT.Visible        = false;
            m_iSign.Visible        = false;
            m_iDtDoc.Visible       = false;

            m_iFlgAssDigital.Visible          = false;
            m_iFlgAssLegal.Visible            = false;
            m_iFlgGerarDocPorRegularizar.Visible = false;
            m_iFlgMovStock.Visible            = false;
            m_iFlgMpagRequired.Visible        = false;
            m_iFlgNotSendPrice.Visible        = false;
            m_iFlgRegularizacao.Visible       = false;
            m_iSepFlg.Visible = false;
        }

        /// <summary>
        /// Lets a host supply an external scroll bar control; the setter makes it visible at 10
        /// pixels wide.
        /// </summary>
        public Control VScrollBar 
        {
            set
            {
                m_dv.VScrollBar = value;
                m_dv.VScrollBar.Visible = true;
                m_dv.VScrollBar.Width = 10; ;
            }
            get {return m_dv.VScrollBar;}
        }

        /// <summary>
        /// The switches have no DataMember, so each click is matched by item index and written to
        /// the record through its setter. Only the legal-signature switch reruns LoadContext,
        /// because the visibility of the signature items depends on IsDocCertificado.
        /// </summary>
        private void m_iFlg_Clicked(object sender, ItemEventArgs e)
        {
            if(e.Index == m_iFlgAssDigital.Index)
                m_DocTipoRecord.SetSuportHandDigitalSign(((ItemCheckBox)e.item).Checked);
            if(e.Index == m_iFlgAssLegal.Index)
            {
                m_DocTipoRecord.SetDocCertificado(((ItemCheckBox)e.item).Checked);
                LoadContext();
            }
            if(e.Index == m_iFlgGerarDocPorRegularizar.Index)
                m_DocTipoRecord.SetGerarLanIrregulares(((ItemCheckBox)e.item).Checked);
            if(e.Index == m_iFlgMovStock.Index)
                m_DocTipoRecord.SetMovStock(((ItemCheckBox)e.item).Checked);
            if(e.Index == m_iFlgMpagRequired.Index)
                m_DocTipoRecord.SetPaymentRequired(((ItemCheckBox)e.item).Checked);
            if(e.Index == m_iFlgNotSendPrice.Index)
                m_DocTipoRecord.SetNotSendPriceToBelsaVia(((ItemCheckBox)e.item).Checked);
            if(e.Index == m_iFlgRegularizacao.Index)
                m_DocTipoRecord.SetDocRegularizacao(((ItemCheckBox)e.item).Checked);
            if(e.Index == m_iFlgPickRegEnc.Index)
                m_DocTipoRecord.SetPickWithRegEnc(((ItemCheckBox)e.item).Checked);
                
        }

        /// <summary>
        /// A read-only, enabled masked item (the type code in update mode) is left alone. Any other
        /// item cannot keep focus while the record has no type code, so the user is sent back to
        /// the type code first; then the item's error tooltip is cleared.
        /// </summary>
        private void Item_GotFocus(object sender,ItemEventArgs e)
        {
            if((e.item.Enabled && e.item is ItemMaskedTextBox) && ((ItemMaskedTextBox)e.item).ReadOnly)
                return;
            if(e.item.Index != this.m_iTpDoc.Index && m_DocTipoRecord.TpDoc <= 0)
                m_iTpDoc.SetFocus();
            
            CtrlUtil.SetToolTipErr(e.item,string.Empty);
        }


        public RALTAREL.Util.Ctx CurrentContext
        {get{return m_ctx;}}


        /// <summary>
        /// Only the type code item is handled, and only while it is editable. The trimmed text must
        /// be exactly four characters, matching the mask A000, one letter then three digits, for
        /// example "V901"; anything shorter keeps focus on the item and shows a hint.
        /// </summary>
        private void Item_LostFocus(object sender,ItemEventArgs e)
        {
            if(!this.IsDisposed && e.item.Index == m_iTpDoc.Index)
            {
                if(m_iTpDoc.ReadOnly) return;

                string s = m_iTpDoc.Text.Trim();
                if(!string.IsNullOrEmpty(s) && (s.Length == 4))
                {
                    // Setting the code decides the flag defaults below, so this step must come
                    // before the IsDoc checks.
                    m_DocTipoRecord.TpDoc = RALTAREL.Docum.Docum.Code(s);

                    // Order documents default to generating pending entries without stock
                    // movement; all other types default to the reverse.
                    if(m_DocTipoRecord.IsDocEncomenda())
                    {
                        m_DocTipoRecord.SetGerarLanIrregulares(true);
                        m_DocTipoRecord.SetMovStock(false);
                    }
                    else
                    {
                        m_DocTipoRecord.SetGerarLanIrregulares(false);
                        m_DocTipoRecord.SetMovStock(true);
                    }
                    
                    if(m_DocTipoRecord.IsDocEntrada() || m_DocTipoRecord.IsDocVenda())
                    {
                        m_DocTipoRecord.SetPickWithRegEnc(true);
                    }
                    else
                    {
                        m_DocTipoRecord.SetPickWithRegEnc(false);
                    }

                    // The switches are refreshed from the record after the defaults change, then
                    // LoadContext recomputes enablement, since the picking switch depends on the
                    // new type.
                    SetChekBoxes();
                    LoadContext();
                }
                else
                {
                    CtrlUtil.SetToolTipErr(e.item,"Preencher o campo.Exemplo:V901");
                    e.item.SetFocus();
                }
            }
        }

        /// <summary>
        /// Upper-cases only the first character, for example "v901" becomes "V901"; the second Text
        /// assignment also raises Changed, but the first character is then already upper case.
        /// </summary>
        private void m_iTpDoc_Changed(object sender, ItemEventArgs e)
        {
            if(!this.IsDisposed && !string.IsNullOrEmpty(this.m_iTpDoc.Text.Trim()))
            {
                char c = this.m_iTpDoc.Text[0];
                if(char.IsLower(c))
                {
                    c = char.ToUpper(c);
                    m_iTpDoc.Text = m_iTpDoc.Text.Remove(0,1);
                    m_iTpDoc.Text = m_iTpDoc.Text.Insert(0,c.ToString());
                }
            }
        }

        /// <summary>
        /// Must be called before the control is used; a null record is replaced by an empty
        /// TpDocRec, so the handlers always have an object to write to.
        /// </summary>
        public void Init(DBObj db,TpDocRec rec,RALTAREL.Util.Ctx ctx)
        {
            m_db = db;
            m_ctx = ctx;

            m_DocTipoRecord = rec;
            if(m_DocTipoRecord == null)
                m_DocTipoRecord = new TpDocRec();

            // With no type code yet, the type code item is unbound and the code reaches the record
            // only through Item_LostFocus.
            if(m_DocTipoRecord.TpDoc <= 0)
            {
                m_iTpDoc.DataMember = null;
            }

            BindData();
            SetChekBoxes();
            LoadContext();
        }

        /// <summary>
        /// Copies the record's flag getters into the switches; it is needed after any code path
        /// that changes flags without a click.
        /// </summary>
        private void SetChekBoxes()
        {
            m_iFlgAssDigital.Checked   = m_DocTipoRecord.SuportHandDigitalSign();
            m_iFlgAssLegal.Checked     = m_DocTipoRecord.IsDocCertificado();
            m_iFlgGerarDocPorRegularizar.Checked = m_DocTipoRecord.GerarLanIrregulares();
            m_iFlgMpagRequired.Checked = m_DocTipoRecord.PaymentRequired();
            m_iFlgNotSendPrice.Checked = m_DocTipoRecord.NotSendPriceToBelsaVia();
            m_iFlgRegularizacao.Checked = m_DocTipoRecord.IsDocRegularizacao();
            m_iFlgMovStock.Checked      = m_DocTipoRecord.MovStock();
            m_iFlgPickRegEnc.Checked    = m_DocTipoRecord.PickWithRegEnc();
        }

        /// <summary>
        /// LastDate is an integer in year-month-day digit order; ToString("00000000") pads it to
        /// eight digits before parsing, and zero or less shows an empty date.
        /// </summary>
        private void BindData()
        {
            m_dv.DataSource = m_DocTipoRecord;
            if(m_DocTipoRecord.LastDate > 0)
            {
                string sd = m_DocTipoRecord.LastDate.ToString("00000000");
                m_iDtDoc.Text = DateTime.ParseExact(sd,DateExtention.FmtToString(RALTAREL.Util.Date.Format.Fmt.YYYYMMDD), RALTAREL.Util.Date.Format.FormatProvider).ToString(DateExtention.FmtToString(RALTAREL.Util.Date.Format.Fmt.DD_MM_YYYY));
            }
            else m_iDtDoc.Text = string.Empty;
        }

        private void m_iSign_Clicked(object sender, ItemEventArgs e)
        {
            if(!string.IsNullOrEmpty(m_iSign.Text))
                MsgBox.Info(m_iSign.Text);
        }

        /// <summary>
        /// Insert mode makes the type code and SAFT editable; update mode locks both but enables
        /// the signature link. The picking switch is enabled for entry, sale or, in insert mode
        /// only, exit documents. Any other context makes text boxes read-only and disables every
        /// other item.
        /// </summary>
        private void LoadContext()
        {

            switch(m_ctx)
            {
                case RALTAREL.Util.Ctx.INSERCAO:
            
                    m_iTpDoc.ReadOnly = false;
                    m_iDesign.ReadOnly = false;
                    m_iCBoxTpDocPoc.Enabled = true;
                    m_iSAFT.ReadOnly = false;
                    m_iDefPrint.ReadOnly = false;
                    m_iNrVias.Enabled = true;
                    m_iTblCDU.Enabled = true;
                    m_iSign.Enabled = false;
                    m_iDtDoc.Enabled = false;
                    m_iNrDoc.Enabled = false;

                    m_iFlgAssDigital.Enabled = true;
                    m_iFlgAssLegal.Enabled = true;
                    m_iFlgMpagRequired.Enabled = true;
                    m_iFlgNotSendPrice.Enabled = true;
                    m_iFlgRegularizacao.Enabled = true; 
                    m_iFlgGerarDocPorRegularizar.Enabled = true;
                    m_iFlgMovStock.Enabled = true;
                    m_iFlgPickRegEnc.Enabled = (m_DocTipoRecord.IsDocEntrada() || m_DocTipoRecord.IsDocVenda() || m_DocTipoRecord.IsDocSaida());
                    break;
                case RALTAREL.Util.Ctx.ACTUALIZACAO:
                    m_iTpDoc.ReadOnly = true; 
                    m_iDesign.ReadOnly = false;
                    m_iCBoxTpDocPoc.Enabled = false;
                    m_iSAFT.ReadOnly = true;
                    m_iDefPrint.ReadOnly = false;
                    m_iNrVias.Enabled = true;
                    m_iTblCDU.Enabled = true;
                    m_iSign.Enabled = true;
                    m_iDtDoc.Enabled = false;
                    m_iNrDoc.Enabled = false;

                    m_iFlgAssDigital.Enabled = true;
                    m_iFlgAssLegal.Enabled = true;
                    m_iFlgMpagRequired.Enabled = true;
                    m_iFlgNotSendPrice.Enabled = true;
                    m_iFlgRegularizacao.Enabled = true; 
                    m_iFlgGerarDocPorRegularizar.Enabled = true;
                    m_iFlgMovStock.Enabled = true;
                    m_iFlgPickRegEnc.Enabled = (m_DocTipoRecord.IsDocEntrada() || m_DocTipoRecord.IsDocVenda());
                    break;
                default:

                    for(int i = 0;i < this.m_dv.Items.Count;i++)
                    {
                       if(m_dv.Items[i] is ItemTextBox)
                            ((ItemTextBox)m_dv.Items[i]).ReadOnly = true;
                        else
                            m_dv.Items[i].Enabled = false;
                    }

                    break;
            }

            
            // The signature section reacts only once a type code exists; certified types show the
            // signature items and the other label. PermiteCertificacao can show the
            // legal-signature switch even for uncertified types.
            if(m_DocTipoRecord.TpDoc > 0)
            {
                if(m_DocTipoRecord.IsDocCertificado())
                {
                    m_iSAFT.Visible = true;
                    m_iSign.Visible = true;

                    m_iFlgAssLegal.Visible = true;
                    m_iDtDoc.Visible = true;
                    m_iNrDoc.Enabled = true;
                    m_iHdrAss.Label = ASS_LABEL;
                }
                else
                {
                    m_iSAFT.Visible = false;
                    m_iSign.Visible = false;

                    m_iFlgAssLegal.Visible = false;
                    m_iDtDoc.Visible = false;
                    m_iNrDoc.Enabled = true;
                    m_iHdrAss.Label = SENDDOC_LABEL;
                }

                if(m_DocTipoRecord.PermiteCertificacao())
                    m_iFlgAssLegal.Visible = true;
            }


            SetConfiguration();

        }

        /// <summary>
        /// Both checks always run, so both error tooltips can appear at once; the result is false
        /// if either fails.
        /// </summary>
        private bool Validate()
        {
            bool b = true;

            if(m_DocTipoRecord.TpDoc <= 0)
            {
                b = false;
                CtrlUtil.SetToolTipErr(m_iTpDoc,"Indicar o tipo de documento. Ex: E901");
            }

            if(string.IsNullOrEmpty(m_DocTipoRecord.Design))
            {
                b = false;
                CtrlUtil.SetToolTipErr(m_iDesign,"Indicar a descrição do documento.");
            }

            return b;
        }

        /// <summary>
        /// The Trace.Assert reports a wrong context, and the check after it also returns false in
        /// that case.
        /// </summary>
        public bool Criar()
        {
            Trace.Assert(m_ctx == RALTAREL.Util.Ctx.INSERCAO,"CtrlDvDocTipo.Criar: Contexto incompativel com a operação.");
            bool b = false;

            if(m_ctx != RALTAREL.Util.Ctx.INSERCAO)
                return b;

            // Focusing the view takes focus from the item being edited before the record is
            // validated.
            m_dv.Focus();

            if(Validate())
            {
                using(CTipoDoc ts = new CTipoDoc(m_db))
                {
                    ts.Record = m_DocTipoRecord;
                    if(ts.Insert())
                    {
                        // obtem os dados da base de dados
                        m_DocTipoRecord = new TpDocRec(ts.Record);
                        m_ctx = RALTAREL.Util.Ctx.ACTUALIZACAO;
                        m_dv.DataSource = null;
                        BindData();
                        LoadContext();
                        b = true;
                    }
                    else
                    {
                        MsgBox.Err(ts.GetLastError());
                    }
                }
            }
            return b;
        }


        /// <summary>
        /// Returns false outside update mode. The stored row is fetched by type code before
        /// writing, so a missing row fails here with the data layer's error instead of reaching
        /// Update.
        /// </summary>
        public bool Actualizar()
        {
            Trace.Assert(m_ctx == RALTAREL.Util.Ctx.ACTUALIZACAO,"CtrlDvDocTipo.Actualizar: Contexto incompativel com a operação.");
            bool b = false; string s = string.Empty;

            if(m_ctx != RALTAREL.Util.Ctx.ACTUALIZACAO)
                return b;

            m_dv.Focus();

            if(Validate())
            {
                using(CTipoDoc ts = new CTipoDoc(m_db))
                {
                    if(ts.Get(m_DocTipoRecord.TpDoc))
                    {
                        Trace.Assert(ts.Record.TpDoc == m_DocTipoRecord.TpDoc,"CtrlDvTerceiro.Actualizar: O ID da séride de documento tem de ser igual");
                        ts.Record = m_DocTipoRecord;

                        if(ts.Update())
                        {
                            b = true;
                        }
                        else
                        {
                            s = ts.GetLastError();
                        }
                    }
                    else
                    {
                        s = ts.GetLastError();
                    }
                }
            }

            // The message comes from whichever of Get or Update failed.
            if(!b)
                MsgBox.Err(s);

            return b;
        }
    }
}
