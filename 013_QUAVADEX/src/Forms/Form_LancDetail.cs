/*
 * Shows one document line (CLancamento) in a Resco DetailView bound to the record returned by
 * lan.Record.Clone(). The private constructor resolves the document type and article and builds
 * the controls. It then binds the view and sets which items are editable according to the Ctx
 * mode. When TransfDe is above zero and the database check passes, it looks up the source line and
 * its document header and shows them in the transfer item. Choosing the bottom-left toolbar item
 * closes the form with DialogResult.OK, and callers read the record back through Lanrec.
 */
using System;
using System.Windows.Forms;
using Resco.Controls.AdvancedList;
using Resco.Controls.CommonControls;
using Resco.Controls.SmartGrid;
using RALTAREL.Docum;
using QUAVADEX.Util;
using RALTAREL.BD.TBL;
using RALTAREL.BD;
using RALTAREL.Util;
using QUAVADEX.Util.DB;

namespace QUAVADEX.Forms
{
    public class Form_LancDetail : Form_Base
    {
        #region Attribut's

        /// <summary>
        /// Record bound to m_dv as its DataSource, so edits made in the view land here rather than
        /// on m_lan.Record.
        /// </summary>
        private LanRec m_lanrec;
        public LanRec Lanrec
        {
            get { return m_lanrec; }
            private set { m_lanrec = value; }
        }

        private CLancamento m_lan;
        private CTipoDoc m_docTipo;
        private CArtigo m_artigo;

        #endregion

        #region Constructor's

        /// <summary>
        /// Passes lan.Record.Clone() to the private constructor, so the view binds to the clone and
        /// not to lan.Record itself.
        /// </summary>
        public Form_LancDetail(CLancamento lan, Ctx ctx) :
            this(lan, (LanRec)lan.Record.Clone(), ctx)
        {
        }

        #endregion

        #region Private method's

        /// <summary>
        /// Runs both in the constructor and at the end of LoadView, so its settings win. For
        /// Add/Edit this turns m_Descnt back to disabled and hidden after LoadView enabled it.
        /// </summary>
        private void SetConfiguration()
        {
            m_QtdB.Visible = false;
            m_Descnt.Enabled = false;
            m_Descnt.Visible = false;
            m_TxIVA.Visible = false;
            m_CDU.Visible = false;
        }

        #endregion

        #region Construct

        /// <summary>
        /// Default only; the constructor always overwrites it with the ctx argument.
        /// </summary>
        private Ctx m_ctx = Ctx.Add;
        private Form_LancDetail(CLancamento lan, LanRec rec, Ctx ctx)
            : base("Detalhe do lançamento")
        {
            m_lan = lan;
            m_lanrec = rec;
            m_ctx = ctx;
            m_docTipo = lan.HndDocumento.GetHndCTipoDoc();
            // m_artigo must be set before LoadView, which reads m_artigo.Record for the code label
            // and the quantity rules.
            m_artigo = m_lan.GetHndCArtigo();
            InitializeComponent();
            InitComponent();
            SetConfiguration();
            m_dv.DataSource = m_lanrec;

            // Runs after the DataSource is set, so the check boxes and enabled states apply to the
            // bound record.
            LoadView();

            // The && short-circuits, so the database check runs only for lines with TransfDe above
            // zero. If either lookup fails, m_TrasfDe keeps its bound value.
            if ((m_lanrec.TransfDe > 0) && (DatabaseUtil.ChkeckDataBase()))
            {
                using (DBObj db = new DBObj(PDARegistry.DBPathFull))
                {
                    db.OpenConnection();
                    using (LanRecSet lanRecset = new LanRecSet(db, "PK_TBL_DocLan"))
                    {
                        if (lanRecset.Get(m_lanrec.TransfDe))
                        {
                            using (DocFchRecSet Set = new DocFchRecSet(db, "PK_TBL_DocFch"))
                            {
                                // The source line's AI_Doc is the key into the document header
                                // table.
                                if (Set.Get(lanRecset.Record.AI_Doc))
                                {
                                    // For example TpDocEx "FT", NrDoc 12 and NrLan 3 give
                                    // "FT/12-3".
                                    m_TrasfDe.Text = string.Format("{0}/{1}-{2}", Set.Record.TpDocEx, Set.Record.NrDoc, lanRecset.Record.NrLan);
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Init the m_dv fields.
        /// </summary>
        private void InitComponent()
        {
            SetChildIndex(new Control[]
                              {
                                  m_tBarWinMenuTop,
                                  m_tBarWinMenuBottom,
                                  m_PnKB,
                                  m_dv
                              });
            // Unbinds the bonus item from QtdBonus, which SetConfiguration also hides.
            m_QtdB.DataMember = null;
        }

        /// <summary>
        /// The buttons' configuration.
        /// </summary>
        private void LoadView()
        {
            m_CheckBoxPendente.Checked = m_lanrec.Pendente;
            m_CheckBoxRegF.Checked = m_lanrec.HasRegForcada();
            m_CodArt.Label = m_artigo.Record.CodArt;
            m_CDU.Visible = false;

            // Add and Edit share one editable layout. Qtd is editable only when the article has no
            // HasAgr, and QtdA is shown and editable only when CtrlQtdA holds. Any other mode
            // hides the bottom icons and disables every item, so the form cannot return OK through
            // the toolbar.
            switch (m_ctx)
            {
                case Ctx.Add:
                case Ctx.Edit:
                    ShowTBarWinMenuBottomKBIcon();
                    SetLeftBottomItem("m_OK", "Adicionar");
                    m_CodArt.Enabled = false;
                    m_Qtd.Enabled = !m_artigo.Record.HasAgr();
                    m_QtdReg.Enabled = false;
                    m_QtdA.Enabled = m_artigo.Record.CtrlQtdA();
                    m_QtdA.Visible = m_artigo.Record.CtrlQtdA();
                    m_QtdAReg.Enabled = false;
                    m_Descnt.Enabled = true;
                    m_TxIVA.Enabled = false;
                    m_UniB.Enabled = false;
                    m_UniL.Enabled = false;
                    m_Obs.Enabled = true;
                    m_TrasfDe.Enabled = false;
                    m_CheckBoxPendente.Enabled = false;
                    m_CheckBoxRegF.Enabled = false;
                    break;
                default:
                    HideTBarWinMenuBottomKBIcon();
                    HideTBarWinMenuBottomLeftIcon();
                    m_CodArt.Enabled = false;
                    m_Qtd.Enabled = false;
                    m_QtdReg.Enabled = false;
                    m_QtdA.Enabled = false;
                    m_QtdAReg.Enabled = false;
                    m_Descnt.Enabled = false;
                    m_TxIVA.Enabled = false;
                    m_UniB.Enabled = false;
                    m_UniL.Enabled = false;
                    m_Obs.Enabled = false;
                    m_TrasfDe.Enabled = false;
                    m_CheckBoxPendente.Enabled = false;
                    m_CheckBoxRegF.Enabled = false;
                    break;
            }
            SetConfiguration();
        }

        protected override void m_tBarWinMenuBottom_ItemEntered(object sender, EventArgs e)
        {
            // A negative index means no item is selected, so nothing is done.
            if (m_tBarWinMenuBottom.SelectedIndex < 0) return;
            TBarBottom toolBarButtonBottomClickOption = (TBarBottom)m_tBarWinMenuBottom.SelectedIndex;
            switch (toolBarButtonBottomClickOption)
            {
                // The left item carries the "Adicionar" label in Add/Edit. Setting DialogResult
                // closes a modal form with OK; other items fall back to the base handler.
                case TBarBottom.iLeft:
                    DialogResult = DialogResult.OK;
                    break;
                default:
                    base.m_tBarWinMenuBottom_ItemEntered(sender, e);
                    break;
            }
        }
        #endregion

        #region private GUI method's

        private System.ComponentModel.IContainer components;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The order of Items.Add is the display order in m_dv. Numeric items with both bounds
        /// range from -1000000000 to 1000000000; the decimal sign bit in the last int makes the
        /// minimum negative. m_QtdA and m_QtdAReg set only a maximum.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_dv = new Resco.Controls.DetailView.DetailView();
            this.m_Sep1 = new Resco.Controls.DetailView.Item();
            this.m_CodArt = new Resco.Controls.DetailView.Item();
            this.m_Qtd = new Resco.Controls.DetailView.ItemNumeric();
            this.m_QtdReg = new Resco.Controls.DetailView.ItemNumeric();
            this.m_QtdB = new Resco.Controls.DetailView.ItemNumeric();
            this.m_QtdA = new Resco.Controls.DetailView.ItemNumeric();
            this.m_QtdAReg = new Resco.Controls.DetailView.ItemNumeric();
            this.m_Descnt = new Resco.Controls.DetailView.ItemNumeric();
            this.m_TxIVA = new Resco.Controls.DetailView.ItemNumeric();
            this.m_UniB = new Resco.Controls.DetailView.ItemNumeric();
            this.m_UniL = new Resco.Controls.DetailView.ItemNumeric();
            this.m_TotalL = new Resco.Controls.DetailView.ItemNumeric();
            this.m_Obs = new Resco.Controls.DetailView.ItemTextBox();
            this.m_TrasfDe = new Resco.Controls.DetailView.ItemTextBox();
            this.m_Sep2 = new Resco.Controls.DetailView.Item();
            this.m_CDU = new Resco.Controls.DetailView.ItemLink();
            this.m_CheckBoxPendente = new Resco.Controls.DetailView.ItemCheckBox();
            this.m_CheckBoxRegF = new Resco.Controls.DetailView.ItemCheckBox();
            this.SuspendLayout();
            // 
            // m_dv
            // 
            this.m_dv.BackColor = System.Drawing.Color.LightGray;
            this.m_dv.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_dv.GradientBackColor = new Resco.Controls.DetailView.GradientColor(System.Drawing.SystemColors.ControlLight, System.Drawing.Color.LightGray, Resco.Controls.DetailView.FillDirection.Vertical);
            this.m_dv.Items.Add(this.m_Sep1);
            this.m_dv.Items.Add(this.m_CodArt);
            this.m_dv.Items.Add(this.m_Qtd);
            this.m_dv.Items.Add(this.m_QtdReg);
            this.m_dv.Items.Add(this.m_QtdB);
            this.m_dv.Items.Add(this.m_QtdA);
            this.m_dv.Items.Add(this.m_QtdAReg);
            this.m_dv.Items.Add(this.m_Descnt);
            this.m_dv.Items.Add(this.m_TxIVA);
            this.m_dv.Items.Add(this.m_UniB);
            this.m_dv.Items.Add(this.m_UniL);
            this.m_dv.Items.Add(this.m_TotalL);
            this.m_dv.Items.Add(this.m_Obs);
            this.m_dv.Items.Add(this.m_TrasfDe);
            this.m_dv.Items.Add(this.m_Sep2);
            this.m_dv.Items.Add(this.m_CDU);
            this.m_dv.Items.Add(this.m_CheckBoxPendente);
            this.m_dv.Items.Add(this.m_CheckBoxRegF);
            this.m_dv.LabelWidth = 82;
            this.m_dv.Location = new System.Drawing.Point(0, 0);
            this.m_dv.Name = "m_dv";
            this.m_dv.PagesLocation = Resco.Controls.DetailView.RescoPagesLocation.Bottom;
            this.m_dv.ScrollbarWidth = 0;
            this.m_dv.SeparatorWidth = 1;
            this.m_dv.Size = new System.Drawing.Size(240, 320);
            this.m_dv.TabIndex = 0;
            this.m_dv.TabStop = false;
            this.m_dv.Tag = "";
            this.m_dv.TouchScrolling = true;
            this.m_dv.UseGradient = true;
            // 
            // m_Sep1
            // 
            this.m_Sep1.Enabled = false;
            this.m_Sep1.Height = 0;
            this.m_Sep1.ItemBorder = Resco.Controls.DetailView.ItemBorder.None;
            this.m_Sep1.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Center;
            this.m_Sep1.LabelBackColor = System.Drawing.Color.FromArgb(((System.Byte)(207)), ((System.Byte)(95)), ((System.Byte)(0)));
            this.m_Sep1.LabelFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
            this.m_Sep1.LabelHeight = 3;
            this.m_Sep1.Name = "m_Sep1";
            this.m_Sep1.Style = Resco.Controls.DetailView.RescoItemStyle.HorizLine;
            this.m_Sep1.TextFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
            // 
            // m_CodArt
            // 
            this.m_CodArt.Enabled = false;
            this.m_CodArt.Height = 0;
            this.m_CodArt.ItemBorder = Resco.Controls.DetailView.ItemBorder.None;
            this.m_CodArt.Label = "23000000026";
            this.m_CodArt.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Center;
            this.m_CodArt.LabelBackColor = System.Drawing.Color.FromArgb(((System.Byte)(234)), ((System.Byte)(186)), ((System.Byte)(139)));
            this.m_CodArt.LabelFont = new System.Drawing.Font("Tahoma", 8F, (System.Drawing.FontStyle.Bold));
            this.m_CodArt.Name = "m_CodArt";
            this.m_CodArt.Style = Resco.Controls.DetailView.RescoItemStyle.HorizLine;
            this.m_CodArt.TextFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
            // 
            // m_Qtd
            // 
            this.m_Qtd.DataMember = "Qtd";
            this.m_Qtd.DecimalPlaces = 3;
            this.m_Qtd.DisplayFormat = "{0:0.000}";
            this.m_Qtd.Enabled = false;
            this.m_Qtd.Height = 18;
            this.m_Qtd.Label = "Qtd.:";
            this.m_Qtd.LabelFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
            this.m_Qtd.Maximum = new decimal(new int[] {
            1000000000,
            0,
            0,
            0});
            this.m_Qtd.Minimum = new decimal(new int[] {
            1000000000,
            0,
            0,
            -2147483648});
            this.m_Qtd.Name = "m_Qtd";
            this.m_Qtd.NoneText = "";
            this.m_Qtd.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.m_Qtd.TextFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
            this.m_Qtd.UpDownAlign = Resco.Controls.NumericUpDown.UpDownAlignment.Left;
            // 
            // m_QtdReg
            // 
            this.m_QtdReg.DataMember = "QtdReg";
            this.m_QtdReg.DecimalPlaces = 3;
            this.m_QtdReg.DisplayFormat = "{0:0.000}";
            this.m_QtdReg.Enabled = false;
            this.m_QtdReg.Height = 18;
            this.m_QtdReg.Label = "QtdReg.:";
            this.m_QtdReg.LabelFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
            this.m_QtdReg.Maximum = new decimal(new int[] {
            1000000000,
            0,
            0,
            0});
            this.m_QtdReg.Minimum = new decimal(new int[] {
            1000000000,
            0,
            0,
            -2147483648});
            this.m_QtdReg.Name = "m_QtdReg";
            this.m_QtdReg.NoneText = "";
            this.m_QtdReg.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.m_QtdReg.TextFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
            this.m_QtdReg.UpDownAlign = Resco.Controls.NumericUpDown.UpDownAlignment.Left;
            // 
            // m_QtdB
            // 
            this.m_QtdB.DataMember = "QtdBonus";
            this.m_QtdB.DecimalPlaces = 3;
            this.m_QtdB.DisplayFormat = "{0:0.000}";
            this.m_QtdB.Enabled = false;
            this.m_QtdB.Height = 18;
            this.m_QtdB.Label = "Bónus:";
            this.m_QtdB.LabelFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
            this.m_QtdB.Maximum = new decimal(new int[] {
            1000000000,
            0,
            0,
            0});
            this.m_QtdB.Minimum = new decimal(new int[] {
            1000000000,
            0,
            0,
            -2147483648});
            this.m_QtdB.Name = "m_QtdB";
            this.m_QtdB.NoneText = "";
            this.m_QtdB.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.m_QtdB.TextFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
            this.m_QtdB.UpDownAlign = Resco.Controls.NumericUpDown.UpDownAlignment.Left;
            // 
            // m_QtdA
            // 
            this.m_QtdA.DataMember = "QtdA";
            this.m_QtdA.Enabled = false;
            this.m_QtdA.Height = 18;
            this.m_QtdA.Label = "QtdA.:";
            this.m_QtdA.Maximum = new decimal(new int[] {
            1000000000,
            0,
            0,
            0});
            this.m_QtdA.Name = "m_QtdA";
            this.m_QtdA.NoneText = "";
            this.m_QtdA.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.m_QtdA.TextFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
            this.m_QtdA.UpDownAlign = Resco.Controls.NumericUpDown.UpDownAlignment.Left;
            // 
            // m_QtdAReg
            // 
            this.m_QtdAReg.DataMember = "QtdAReg";
            this.m_QtdAReg.Enabled = false;
            this.m_QtdAReg.Height = 18;
            this.m_QtdAReg.Label = "QtdAReg.:";
            this.m_QtdAReg.LabelFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
            this.m_QtdAReg.Maximum = new decimal(new int[] {
            1000000000,
            0,
            0,
            0});
            this.m_QtdAReg.Name = "m_QtdAReg";
            this.m_QtdAReg.NoneText = "";
            this.m_QtdAReg.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.m_QtdAReg.TextFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
            this.m_QtdAReg.UpDownAlign = Resco.Controls.NumericUpDown.UpDownAlignment.Left;
            // 
            // m_Descnt
            // 
            this.m_Descnt.DataMember = "Descnt";
            this.m_Descnt.DisplayFormat = "{0}%";
            this.m_Descnt.Enabled = false;
            this.m_Descnt.Height = 18;
            this.m_Descnt.Label = "Desconto:";
            this.m_Descnt.LabelFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
            this.m_Descnt.Name = "m_Descnt";
            this.m_Descnt.NoneText = "";
            this.m_Descnt.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.m_Descnt.TextFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
            this.m_Descnt.UpDownAlign = Resco.Controls.NumericUpDown.UpDownAlignment.Left;
            // 
            // m_TxIVA
            // 
            this.m_TxIVA.DataMember = "TxIVA";
            this.m_TxIVA.DisplayFormat = "{0}%";
            this.m_TxIVA.Enabled = false;
            this.m_TxIVA.Height = 18;
            this.m_TxIVA.Label = "Taxa IVA:";
            this.m_TxIVA.LabelFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
            this.m_TxIVA.Name = "m_TxIVA";
            this.m_TxIVA.NoneText = "";
            this.m_TxIVA.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.m_TxIVA.TextFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
            this.m_TxIVA.UpDownAlign = Resco.Controls.NumericUpDown.UpDownAlignment.Left;
            // 
            // m_UniB
            // 
            this.m_UniB.DataMember = "UniB";
            this.m_UniB.DecimalPlaces = 3;
            this.m_UniB.DisplayFormat = "{0:0.00}€";
            this.m_UniB.Enabled = false;
            this.m_UniB.Height = 18;
            this.m_UniB.Label = "Uni. Bruto:";
            this.m_UniB.LabelFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
            this.m_UniB.Maximum = new decimal(new int[] {
            1000000000,
            0,
            0,
            0});
            this.m_UniB.Minimum = new decimal(new int[] {
            1000000000,
            0,
            0,
            -2147483648});
            this.m_UniB.Name = "m_UniB";
            this.m_UniB.NoneText = "";
            this.m_UniB.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.m_UniB.TextFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
            this.m_UniB.UpDownAlign = Resco.Controls.NumericUpDown.UpDownAlignment.Left;
            // 
            // m_UniL
            // 
            this.m_UniL.DataMember = "UniL";
            this.m_UniL.DecimalPlaces = 3;
            this.m_UniL.DisplayFormat = "{0:0.00}€";
            this.m_UniL.Enabled = false;
            this.m_UniL.Height = 18;
            this.m_UniL.Label = "Uni. Líquido.:";
            this.m_UniL.LabelFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
            this.m_UniL.Maximum = new decimal(new int[] {
            1000000000,
            0,
            0,
            0});
            this.m_UniL.Minimum = new decimal(new int[] {
            1000000000,
            0,
            0,
            -2147483648});
            this.m_UniL.Name = "m_UniL";
            this.m_UniL.NoneText = "";
            this.m_UniL.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.m_UniL.TextFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
            this.m_UniL.UpDownAlign = Resco.Controls.NumericUpDown.UpDownAlignment.Left;
            // 
            // m_TotalL
            // 
            this.m_TotalL.DataMember = "TotalL";
            this.m_TotalL.DecimalPlaces = 3;
            this.m_TotalL.DisplayFormat = "{0:0.00}€";
            this.m_TotalL.Enabled = false;
            this.m_TotalL.Height = 18;
            this.m_TotalL.Label = "Total Líquido:";
            this.m_TotalL.LabelFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
            this.m_TotalL.Maximum = new decimal(new int[] {
            1000000000,
            0,
            0,
            0});
            this.m_TotalL.Minimum = new decimal(new int[] {
            1000000000,
            0,
            0,
            -2147483648});
            this.m_TotalL.Name = "m_TotalL";
            this.m_TotalL.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.m_TotalL.TextFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
            this.m_TotalL.UpDownAlign = Resco.Controls.NumericUpDown.UpDownAlignment.Left;
            // 
            // m_Obs
            // 
            this.m_Obs.DataMember = "Obs";
            this.m_Obs.Enabled = false;
            this.m_Obs.Height = 18;
            this.m_Obs.Label = "Obs.:";
            this.m_Obs.LabelFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
            this.m_Obs.MaxLength = 32;
            this.m_Obs.MultiLine = true;
            this.m_Obs.Name = "m_Obs";
            this.m_Obs.TextFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
            // 
            // m_TrasfDe
            // 
            this.m_TrasfDe.DataMember = "TransfDe";
            this.m_TrasfDe.Enabled = false;
            this.m_TrasfDe.Height = 18;
            this.m_TrasfDe.Label = "Transferido de.:";
            this.m_TrasfDe.LabelFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
            this.m_TrasfDe.MaxLength = 32;
            this.m_TrasfDe.MultiLine = true;
            this.m_TrasfDe.Name = "m_TrasfDe";
            this.m_TrasfDe.TextFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
            // 
            // m_Sep2
            // 
            this.m_Sep2.Enabled = false;
            this.m_Sep2.ItemBorder = Resco.Controls.DetailView.ItemBorder.None;
            this.m_Sep2.ItemWidth = 62;
            this.m_Sep2.LabelFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
            this.m_Sep2.Name = "m_Sep2";
            this.m_Sep2.TextFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
            // 
            // m_CDU
            // 
            this.m_CDU.ButtonLike = true;
            this.m_CDU.Height = 18;
            this.m_CDU.LabelFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
            this.m_CDU.LabelHeight = 10;
            this.m_CDU.LineAlign = Resco.Controls.DetailView.VerticalAlignment.Center;
            this.m_CDU.Name = "m_CDU";
            this.m_CDU.NewLine = false;
            this.m_CDU.Style = Resco.Controls.DetailView.RescoItemStyle.HorizLine;
            this.m_CDU.Text = "CDU\'s";
            this.m_CDU.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.m_CDU.TextFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
            // 
            // m_CheckBoxPendente
            // 
            this.m_CheckBoxPendente.Enabled = false;
            this.m_CheckBoxPendente.ItemBorder = Resco.Controls.DetailView.ItemBorder.Both;
            this.m_CheckBoxPendente.ItemWidth = 240;
            this.m_CheckBoxPendente.LabelFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
            this.m_CheckBoxPendente.LabelHeight = 0;
            this.m_CheckBoxPendente.Name = "m_CheckBoxPendente";
            this.m_CheckBoxPendente.QuickChange = true;
            this.m_CheckBoxPendente.Style = Resco.Controls.DetailView.RescoItemStyle.HorizLine;
            this.m_CheckBoxPendente.Text = "Pendente";
            this.m_CheckBoxPendente.TextFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
            this.m_CheckBoxPendente.ThreeState = false;
            // 
            // m_CheckBoxRegF
            // 
            this.m_CheckBoxRegF.Enabled = false;
            this.m_CheckBoxRegF.ItemBorder = Resco.Controls.DetailView.ItemBorder.Both;
            this.m_CheckBoxRegF.ItemWidth = 240;
            this.m_CheckBoxRegF.LabelFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
            this.m_CheckBoxRegF.LabelHeight = 0;
            this.m_CheckBoxRegF.Name = "m_CheckBoxRegF";
            this.m_CheckBoxRegF.QuickChange = true;
            this.m_CheckBoxRegF.Style = Resco.Controls.DetailView.RescoItemStyle.HorizLine;
            this.m_CheckBoxRegF.Text = "Forçou regularização";
            this.m_CheckBoxRegF.TextFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
            this.m_CheckBoxRegF.ThreeState = false;
            // 
            // Form_LancDetail
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(240, 320);
            this.ControlBox = false;
            this.Controls.Add(this.m_dv);
            this.Location = new System.Drawing.Point(0, 0);
            this.MinimizeBox = false;
            this.Name = "Form_DetailLancamento";
            this.Text = "Form_DetailLancamento";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Designer-created items; the two check boxes are declared after the region but are built
        /// in the same InitializeComponent.
        /// </summary>
        private Resco.Controls.DetailView.DetailView m_dv;
        private Resco.Controls.DetailView.Item m_Sep1;
        private Resco.Controls.DetailView.Item m_CodArt;
        private Resco.Controls.DetailView.ItemNumeric m_Qtd;
        private Resco.Controls.DetailView.ItemNumeric m_QtdReg;
        private Resco.Controls.DetailView.ItemNumeric m_QtdB;
        private Resco.Controls.DetailView.ItemNumeric m_QtdA;
        private Resco.Controls.DetailView.ItemNumeric m_QtdAReg;
        private Resco.Controls.DetailView.ItemNumeric m_Descnt;
        private Resco.Controls.DetailView.ItemNumeric m_TxIVA;
        private Resco.Controls.DetailView.ItemNumeric m_UniB;
        private Resco.Controls.DetailView.ItemNumeric m_UniL;
        private Resco.Controls.DetailView.ItemNumeric m_TotalL;
        private Resco.Controls.DetailView.ItemTextBox m_Obs;
        private Resco.Controls.DetailView.ItemTextBox m_TrasfDe;
        private Resco.Controls.DetailView.Item m_Sep2;
        private Resco.Controls.DetailView.ItemLink m_CDU;

        #endregion
        private Resco.Controls.DetailView.ItemCheckBox m_CheckBoxPendente;
        private Resco.Controls.DetailView.ItemCheckBox m_CheckBoxRegF;
    }
}
