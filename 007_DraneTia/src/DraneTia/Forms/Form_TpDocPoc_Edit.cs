/*
 * Edits one row of TBL_TpDocPoc, a document type, on a 240x320 form built from a DetailView. After
 * constructing the form, the caller must call one LoadData overload. That call sets the context,
 * opens the database connection and, for an existing row, binds an updatable result set and reads
 * the print and flag columns. InitView then decides which items can be edited. The right bottom
 * toolbar item runs CreateOrEditDoc, which validates the fields and then inserts or updates
 * through DocTpDocPoc. Both checkboxes mirror bits of m_Flags, and closing the form disposes the
 * result set and the connection.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using QUAVADEX.Forms;
using TI_PDA.BD.TBL;
using TI_PDA.Msg;
using Resco.Controls.DetailView;
using System.ComponentModel;
using System.Data.SqlServerCe;
using TI_PDA.BD;
using TI_PDA.Util;

namespace DraneTia.Forms
{
    public class Form_TpDocPoc_Edit : Form_Base
    {
        private System.ComponentModel.IContainer components;
        private Resco.Controls.DetailView.DetailView m_dtV;
        private System.Windows.Forms.ContextMenu m_CMnu;
        private System.Windows.Forms.MenuItem m_cmnu_imptable;
        private System.Windows.Forms.MenuItem m_cmnu_exptable;
        private Resco.Controls.DetailView.Item m_iSepHeader;
        private Resco.Controls.DetailView.ItemMaskedTextBox m_iTpDocPoc;
        private Resco.Controls.DetailView.ItemTextBox m_iDesign;
        private Resco.Controls.DetailView.ItemTextBox m_iDefPrint;
        private Resco.Controls.DetailView.ItemNumeric m_iNrVias;
        private Resco.Controls.DetailView.ItemLink m_iLanCC;
        private Resco.Controls.DetailView.ItemNumeric m_iUltNr;
        private Resco.Controls.DetailView.Item m_iSepAss;
        private Resco.Controls.DetailView.ItemCheckBox m_iFlagImpLan;
        private Resco.Controls.DetailView.ItemCheckBox m_iFlagMovManual;
        private SqlCeResultSet m_rs;
        /// <summary>
        /// Starts as Edit, and every LoadData overload replaces it. A successful insert moves New
        /// to Edit, so the next save becomes an update.
        /// </summary>
        private Ctx m_ctx = Ctx.Edit;
        /// <summary>
        /// Created with the field, but its connection is opened only in LoadData. Quit disposes it
        /// and sets it to null, so the form cannot save again after closing.
        /// </summary>
        private BD_Base m_db = new BD_Base(PDARegistry.DBPathFull);
        /// <summary>
        /// Numeric id of the row; zero means no row is loaded yet. DocTpDocPoc.Code turns it into
        /// the masked text shown in m_iTpDocPoc, and Decode turns that text back into the id.
        /// </summary>
        private long m_TpDocPoc;
        /// <summary>
        /// Bit 0 backs the import checkbox. Bit 1 backs the manual-movement checkbox inverted: the
        /// box is checked when the bit is clear.
        /// </summary>
        private ulong m_Flags;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The order of the Items.Add calls sets the display order. Each DataMember names the
        /// result-set column its item binds to, and m_iLanCC has none because it only opens another
        /// form.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_dtV = new Resco.Controls.DetailView.DetailView();
            this.m_CMnu = new System.Windows.Forms.ContextMenu();
            this.m_cmnu_imptable = new System.Windows.Forms.MenuItem();
            this.m_cmnu_exptable = new System.Windows.Forms.MenuItem();
            this.m_iSepHeader = new Resco.Controls.DetailView.Item();
            this.m_iTpDocPoc = new Resco.Controls.DetailView.ItemMaskedTextBox();
            this.m_iDesign = new Resco.Controls.DetailView.ItemTextBox();
            this.m_iDefPrint = new Resco.Controls.DetailView.ItemTextBox();
            this.m_iNrVias = new Resco.Controls.DetailView.ItemNumeric();
            this.m_iLanCC = new Resco.Controls.DetailView.ItemLink();
            this.m_iUltNr = new Resco.Controls.DetailView.ItemNumeric();
            this.m_iSepAss = new Resco.Controls.DetailView.Item();
            this.m_iFlagImpLan = new Resco.Controls.DetailView.ItemCheckBox();
            this.m_iFlagMovManual = new Resco.Controls.DetailView.ItemCheckBox();
            this.SuspendLayout();
            // 
            // m_dtV
            // 
            this.m_dtV.BackColor = System.Drawing.Color.LightGray;
            this.m_dtV.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_dtV.GradientBackColor = new Resco.Controls.DetailView.GradientColor(System.Drawing.SystemColors.ControlLight, System.Drawing.Color.LightGray, Resco.Controls.DetailView.FillDirection.ToBottom);
            this.m_dtV.Items.Add(this.m_iSepHeader);
            this.m_dtV.Items.Add(this.m_iTpDocPoc);
            this.m_dtV.Items.Add(this.m_iDesign);
            this.m_dtV.Items.Add(this.m_iDefPrint);
            this.m_dtV.Items.Add(this.m_iNrVias);
            this.m_dtV.Items.Add(this.m_iLanCC);
            this.m_dtV.Items.Add(this.m_iUltNr);
            this.m_dtV.Items.Add(this.m_iSepAss);
            this.m_dtV.Items.Add(this.m_iFlagImpLan);
            this.m_dtV.Items.Add(this.m_iFlagMovManual);
            this.m_dtV.Location = new System.Drawing.Point(0, 0);
            this.m_dtV.Name = "m_dtV";
            this.m_dtV.PagesLocation = Resco.Controls.DetailView.RescoPagesLocation.Right;
            this.m_dtV.ScrollbarWidth = 0;
            this.m_dtV.SeparatorWidth = 1;
            this.m_dtV.Size = new System.Drawing.Size(240, 320);
            this.m_dtV.TabIndex = 0;
            this.m_dtV.TabStop = false;
            this.m_dtV.UseGradient = true;
            // 
            // m_CMnu
            // 
            this.m_CMnu.MenuItems.Add(this.m_cmnu_imptable);
            this.m_CMnu.MenuItems.Add(this.m_cmnu_exptable);
            // 
            // m_cmnu_imptable
            // 
            this.m_cmnu_imptable.Text = "Importar tabela";
            // 
            // m_cmnu_exptable
            // 
            this.m_cmnu_exptable.Text = "Exportar tabela";
            // 
            // m_iSepHeader
            // 
            this.m_iSepHeader.Height = 0;
            this.m_iSepHeader.ItemBorder = Resco.Controls.DetailView.ItemBorder.None;
            this.m_iSepHeader.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Center;
            this.m_iSepHeader.LabelHeight = 20;
            this.m_iSepHeader.Name = "m_iSepHeader";
            this.m_iSepHeader.Style = Resco.Controls.DetailView.RescoItemStyle.Raised;
            // 
            // m_iTpDocPoc
            // 
            this.m_iTpDocPoc.DataMember = "TpDocPoc";
            this.m_iTpDocPoc.Height = 20;
            this.m_iTpDocPoc.Label = "Tipo doc.:";
            this.m_iTpDocPoc.LabelFont = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.m_iTpDocPoc.LabelWidth = 70;
            this.m_iTpDocPoc.Mask = "A000";
            this.m_iTpDocPoc.Name = "m_iTpDocPoc";
            // 
            // m_iDesign
            // 
            this.m_iDesign.DataMember = "Design";
            this.m_iDesign.Height = 20;
            this.m_iDesign.Label = "Descrição:";
            this.m_iDesign.LabelFont = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.m_iDesign.LabelWidth = 70;
            this.m_iDesign.MaxLength = 32;
            this.m_iDesign.Name = "m_iDesign";
            // 
            // m_iDefPrint
            // 
            this.m_iDefPrint.DataMember = "FormDef";
            this.m_iDefPrint.Height = 20;
            this.m_iDefPrint.Label = "Formulário:";
            this.m_iDefPrint.LabelFont = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.m_iDefPrint.LabelWidth = 70;
            this.m_iDefPrint.MaxLength = 20;
            this.m_iDefPrint.Name = "m_iDefPrint";
            // 
            // m_iNrVias
            // 
            this.m_iNrVias.DataMember = "NrVias";
            this.m_iNrVias.Height = 20;
            this.m_iNrVias.Label = "Vias Imp.:";
            this.m_iNrVias.LabelFont = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.m_iNrVias.LabelWidth = 70;
            this.m_iNrVias.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.m_iNrVias.Name = "m_iNrVias";
            this.m_iNrVias.NoneText = "";
            this.m_iNrVias.UpDownWidth = 10;
            // 
            // m_iLanCC
            // 
            this.m_iLanCC.Height = 20;
            this.m_iLanCC.Label = "Lanc. CC.:";
            this.m_iLanCC.LabelFont = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.m_iLanCC.LabelWidth = 70;
            this.m_iLanCC.Name = "m_iLanCC";
            // 
            // m_iUltNr
            // 
            this.m_iUltNr.DataMember = "UltNr";
            this.m_iUltNr.Height = 20;
            this.m_iUltNr.Label = "Último Nº:";
            this.m_iUltNr.LabelFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.m_iUltNr.LabelWidth = 70;
            this.m_iUltNr.Maximum = new decimal(new int[] {
            999999999,
            0,
            0,
            0});
            this.m_iUltNr.Name = "m_iUltNr";
            this.m_iUltNr.NoneText = "";
            // 
            // m_iSepAss
            // 
            this.m_iSepAss.Height = 0;
            this.m_iSepAss.ItemBorder = Resco.Controls.DetailView.ItemBorder.None;
            this.m_iSepAss.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Center;
            this.m_iSepAss.LabelHeight = 10;
            this.m_iSepAss.Name = "m_iSepAss";
            this.m_iSepAss.Style = Resco.Controls.DetailView.RescoItemStyle.Raised;
            // 
            // m_iFlagImpLan
            // 
            this.m_iFlagImpLan.Height = 15;
            this.m_iFlagImpLan.ItemBorder = Resco.Controls.DetailView.ItemBorder.Box;
            this.m_iFlagImpLan.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Left;
            this.m_iFlagImpLan.LabelHeight = 0;
            this.m_iFlagImpLan.Name = "m_iFlagImpLan";
            this.m_iFlagImpLan.QuickChange = true;
            this.m_iFlagImpLan.Style = Resco.Controls.DetailView.RescoItemStyle.Raised;
            this.m_iFlagImpLan.Text = "Importar lançamentos do BELSAVIA";
            this.m_iFlagImpLan.ThreeState = false;
            // 
            // m_iFlagMovManual
            // 
            this.m_iFlagMovManual.ItemBorder = Resco.Controls.DetailView.ItemBorder.Box;
            this.m_iFlagMovManual.LabelHeight = 0;
            this.m_iFlagMovManual.Name = "m_iFlagMovManual";
            this.m_iFlagMovManual.QuickChange = true;
            this.m_iFlagMovManual.Style = Resco.Controls.DetailView.RescoItemStyle.Raised;
            this.m_iFlagMovManual.Text = "Movimentação manual";
            this.m_iFlagMovManual.ThreeState = false;
            // 
            // Form_TpDocPoc_Edit
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.Black;
            this.ClientSize = new System.Drawing.Size(240, 320);
            this.Controls.Add(this.m_dtV);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Location = new System.Drawing.Point(0, 0);
            this.Name = "Form_TpDocPoc_Edit";
            this.Text = "Documento";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Closing += new System.ComponentModel.CancelEventHandler(this.Form_Closing);
            this.ResumeLayout(false);
        }

 
        public Form_TpDocPoc_Edit() : base("Documento C.Corrente")
        {
            // InitComponent must run second, because it attaches handlers to items that
            // InitializeComponent creates.
            InitializeComponent();
            InitComponent();
        }

        private void InitComponent()
        {
            HideTBarWinMenuBottomLeftIconDeactivated();
            SetChildIndex(this.m_tBarWinMenuTop, this.m_tBarWinMenuBottom, this.m_PnKB, this.m_dtV);
            m_iDesign.MaxLength = 32;
            // Replaces the designer maximum of 999999999 so any Int64 stored in the row can be
            // shown and saved back.
            m_iUltNr.Maximum = long.MaxValue;
            m_iTpDocPoc.GotFocus += new ItemEventHandler(this.m_iTpDocPoc_GotFocus);
            m_iTpDocPoc.Changed += new ItemEventHandler(this.m_iTpDocPoc_Changed);
            m_iDesign.GotFocus += new ItemEventHandler(this.m_iDesign_GotFocus);
            m_iFlagImpLan.Clicked += new ItemEventHandler(this.m_iFlagImpLan_Clicked);
            m_iFlagMovManual.Clicked += new ItemEventHandler(this.m_iFlagMovManual_Clicked);
            m_iLanCC.Clicked += new ItemEventHandler(this.m_iLanCC_Clicked);
            // The item stays hidden even though InitView still toggles its Enabled state.
            m_iLanCC.Visible = false;                        
        }
         
        /// <summary>
        /// Edit and Default make the key read-only, since it identifies the loaded row. New leaves
        /// the key editable and disables m_iLanCC, since there is no id yet. Any other context
        /// becomes a read-only view with the save icons hidden.
        /// </summary>
        private void InitView()
        {
            switch (m_ctx)
            {
                case Ctx.Edit:
                case Ctx.Default:
                    // The title shows the code only when an id is known.
                    if(m_TpDocPoc!=0)
                        m_iTitle.Text = "Documento " + DocTpDocPoc.Code((uint)m_TpDocPoc);
                    SetRightBottomItem("m_iFloppy", "Gravar");
                    m_iTpDocPoc.ReadOnly = true;
                    m_iDesign.ReadOnly = false;
                    m_iFlagImpLan.Enabled = true;
                    m_iFlagMovManual.Enabled = true;
                    m_iLanCC.Enabled = true;                                     
                    break;

                case Ctx.New:
                    m_iTitle.Text = "Novo Documento";
                    SetRightBottomItem("m_iFloppy", "Gravar");
                    m_iTpDocPoc.ReadOnly = false;
                    m_iDesign.ReadOnly = false;
                    m_iFlagImpLan.Enabled = true;
                    m_iFlagMovManual.Enabled = true;
                    m_iLanCC.Enabled = false;                    
                    break;

                default:
                    if (m_TpDocPoc != 0)
                        m_iTitle.Text = "Documento " + DocTpDocPoc.Code((uint)m_TpDocPoc);
                    HideTBarWinMenuBottomKBIcon();
                    HideTBarWinMenuBottomRightIcon();
                    m_iTpDocPoc.ReadOnly = true;
                    m_iDesign.ReadOnly = true;
                    m_iFlagImpLan.Enabled = false;
                    m_iFlagMovManual.Enabled = false;
                    m_iLanCC.Enabled = true;
                    break;
            }
        }

        /// <summary>
        /// Path for a new row: no result set is bound, so the items start empty. m_Flags is still 0
        /// here, so bit 1 reads false and the manual-movement box starts checked.
        /// </summary>
        public void LoadData()
        {
            m_db.OpenConnection();
            m_ctx = Ctx.New;            
            m_iFlagMovManual.Checked = !MUtil.GetBit(m_Flags, 1);
            InitView();
        }

        public void LoadData(long tpdocpoc)
        {
            LoadData(tpdocpoc, Ctx.Default);
        }
        
        public void LoadData(long tpdocpoc, Ctx ctx)
        {
            m_ctx = ctx;
            m_TpDocPoc = tpdocpoc;
            // Editing needs a real id, because zero is the marker for "not loaded".
            System.Diagnostics.Trace.Assert(m_TpDocPoc != 0, 
                "[Form_TpDocPoc_Edit.LoadData] O ID do tipo de documento da conta corrente não pode ser 0.");
            m_db.OpenConnection();
            object[] values = new object[] { m_TpDocPoc };
            // The same one-element key array is passed as both key arguments on the primary-key
            // index.
            m_rs = m_db.ExecResultSet("TBL_TpDocPoc", "PK_TBL_TpDocPoc",
                                    ResultSetOptions.Updatable | ResultSetOptions.Scrollable | ResultSetOptions.Sensitive, values, values);
            m_dtV.DataSource = m_rs.ResultSetView;           
            
            // The key text is set from the id rather than left to binding, so it uses the same
            // masked form that Decode expects.
            m_iTpDocPoc.Text = DocTpDocPoc.Code((uint)m_TpDocPoc);
            // Ordinals 4, 5 and 2 must match the table's column order. A NULL column leaves the
            // item, or m_Flags, at its earlier value.
            if (!m_rs.IsDBNull(4) && 
                !string.IsNullOrEmpty(m_rs.GetString(4)))
                m_iDefPrint.Text = m_rs.GetString(4);
            if (!m_rs.IsDBNull(5))
                m_iNrVias.Value = m_rs.GetInt64(5);
            if (!m_rs.IsDBNull(2))
                m_Flags = (ulong)m_rs.GetInt64(2);

            // Example: flags 1 gives import checked and manual checked; flags 3 gives import
            // checked and manual unchecked.
            m_iFlagImpLan.Checked = MUtil.GetBit(m_Flags, 0);
            m_iFlagMovManual.Checked = !MUtil.GetBit(m_Flags, 1);
            InitView();
        }
        
        private void m_iFlagImpLan_Clicked(object sender, ItemEventArgs e)
        {
            // The import box cannot be ticked before a type code is typed. In that case the tick
            // is undone and the bit is not changed.
            if (string.IsNullOrEmpty(m_iTpDocPoc.Text.Trim()))
            {
                ((ItemCheckBox)e.item).Checked = false;
                return;
            }
            MUtil.SetBit(ref m_Flags, 0, ((ItemCheckBox)e.item).Checked);
        }

        private void m_iFlagMovManual_Clicked(object sender, ItemEventArgs e)
        {
            // Stored inverted, so ticking the box clears bit 1.
            MUtil.SetBit(ref m_Flags, 1, !((ItemCheckBox)e.item).Checked);
        }

        private void m_iTpDocPoc_Changed(object sender, ItemEventArgs e)
        {
            if (m_iTpDocPoc == null || string.IsNullOrEmpty(m_iTpDocPoc.Text.Trim())) 
                return;

            // Only the leading series letter is uppercased: "a901" becomes "A901", which
            // ExistSerie later checks.
            if (char.IsLetter(m_iTpDocPoc.Text, 0))
            {
                char serie = m_iTpDocPoc.Text[0];
                if (char.IsLower(serie))
                {
                    serie = char.ToUpper(serie);
                    m_iTpDocPoc.Text = m_iTpDocPoc.Text.Remove(0, 1);
                    m_iTpDocPoc.Text = m_iTpDocPoc.Text.Insert(0, serie.ToString());
                }
            }            
        }

        private void m_iDesign_GotFocus(object sender, ItemEventArgs e)
        {            
            // Clears any error tooltip that RequiredFielsFilled left on this item.
            SetToolTipInfo(e.item, string.Empty);
        }

        private void m_iTpDocPoc_GotFocus(object sender, ItemEventArgs e)
        {            
            SetToolTipInfo(e.item, string.Empty);
        }

        /// <summary>
        /// In Edit the key is decoded from the read-only text, so it matches the loaded id. UltNr
        /// and NrVias are converted from the numeric items' decimal values.
        /// </summary>
        private void SetData(TBLTpDocPoc.Record tpdocpocRecord)
        {
            tpdocpocRecord.TpDocPoc = DocTpDocPoc.Decode(m_iTpDocPoc.Text);
            tpdocpocRecord.Design = m_iDesign.Text;
            tpdocpocRecord.Flags = (long)m_Flags;            
            tpdocpocRecord.UltimoNr = Convert.ToInt64(m_iUltNr.Value);
            tpdocpocRecord.Formulario = m_iDefPrint.Text;
            tpdocpocRecord.NrVias = Convert.ToInt64(m_iNrVias.Value);
        }

        /// <summary>
        /// Checks run in order and stop at the first failure, each showing a tooltip and a message.
        /// The order is: key present, trimmed length exactly 4 (so "A90" fails), series letter
        /// known, then description if asked for.
        /// </summary>
        private bool RequiredFielsFilled(bool checkdescricao)
        {
            if (string.IsNullOrEmpty(m_iTpDocPoc.Text))
            {
                SetToolTipErr(m_iTpDocPoc, "Ex:A901");
                MsgBox.Info("O campo \"Tipo de doc.\" não foi preenchido.");                
                return false;
            }

            if(m_iTpDocPoc.Text.Trim().Length != 4)
            {
                SetToolTipErr(m_iTpDocPoc, "Ex:A901");
                MsgBox.Err("Tipo de documento inválido.");
                return false;
            }

            if (!DocTpDocPoc.ExistSerie(m_iTpDocPoc.Text.Trim()[0]))
            {
                SetToolTipErr(m_iTpDocPoc, "Ex:A901, B901,C900,D910");
                MsgBox.Err("Tipo de documento inválido.");
                return false;
            }

            if (checkdescricao && string.IsNullOrEmpty(m_iDesign.Text))
            {
                SetToolTipErr(m_iDesign, "Informação do tipo de documento");
                MsgBox.Err("Descrição inválida.");
                return false;
            }
            return true;
        }

        private void ClearToolTipInfo(object sender, ItemEventArgs e)
        {
            SetToolTipInfo(e.item, string.Empty);
        }

        protected override void m_tBarWinMenuBottom_ItemEntered(object sender, System.EventArgs e)
        {
            if (m_tBarWinMenuBottom.SelectedIndex < 0) 
                return;

            TBarBottom index = (TBarBottom)(m_tBarWinMenuBottom.SelectedIndex);
            // Only the right item is taken over to save; every other toolbar item goes to the base
            // handler.
            if (index == TBarBottom.iRight)
            {
                CreateOrEditDoc();
                return;
            }
            base.m_tBarWinMenuBottom_ItemEntered(sender, e);
        }

        private void CreateOrEditDoc()
        {
            using (DocTpDocPoc doctpordocpoc = new DocTpDocPoc(m_db)) {
                // Focus moves to the view before validation, so the item being edited loses focus
                // before its values are read.
                m_dtV.Focus();

                if (!RequiredFielsFilled(true))
                    return;

                // The DocTpDocPoc is disposed when the using block ends, including on every early
                // return.
                doctpordocpoc.Load(DocTpDocPoc.TIndex.TBLTpDocPoc_PK_TpDocPoc);            
                TBLTpDocPoc.Record record=null;
                switch (m_ctx) 
                {
                    case Ctx.New:
                        if ((record = doctpordocpoc.Create()) == null)
                        {
                            MsgBox.Err(doctpordocpoc.ErrMsg);                     
                            return;
                        }

                        SetData(record);

                        // Looks up the new key. If the scalar equals it, the row already exists
                        // and nothing is inserted.
                        string stmt = string.Format("SELECT {1} FROM {0} WHERE {1}={2};", "TBL_TpDocPoc", "TpDocPoc", record.TpDocPoc);
                        if (m_db.ExecuteScalar<long>(stmt) == record.TpDocPoc)
                        {
                            MsgBox.Err("O documento já existe.");
                            return;
                        }                        

                        if ((record = doctpordocpoc.Insert()) == null)
                        {
                            MsgBox.Err(doctpordocpoc.ErrMsg);                            
                        }
                        else
                        {
                            // The form switches to Edit, so the key becomes read-only and later
                            // saves update this row.
                            m_ctx = Ctx.Edit;
                            InitView();
                            m_TpDocPoc = record.TpDocPoc;
                            MsgBox.Info("Documento criado com sucesso.");
                        }
                        break;
                    case Ctx.Default:
                    case Ctx.Edit:
                        System.Diagnostics.Trace.Assert(m_TpDocPoc != 0, 
                            "[Form_TpDocPoc_Edit.CreateOrEditDoc()] O ID do tipo de documento da conta corrente não pode ser 0.");

                        // Get loads the stored row, SetData overwrites its fields, and Update
                        // writes it back. A null from either call shows ErrMsg and stops.
                        if ((record = doctpordocpoc.Get(m_TpDocPoc)) == null)
                        {
                            MsgBox.Err(doctpordocpoc.ErrMsg);
                            return;
                        }                           
                        SetData(record);                       

                        if (doctpordocpoc.Update() == null)
                        {
                            MsgBox.Err(doctpordocpoc.ErrMsg);
                        }                   
                        else
                        {
                            MsgBox.Info("Documento actualizado com sucesso.");
                        }
                        break;
                }
            }
        }

        private void m_iLanCC_Clicked(object sender, ItemEventArgs e)
        {
            // A new row not yet saved has no id, so there are no entries to list.
            if (m_TpDocPoc == 0) 
                return;
            string titulo;
            titulo = m_iTpDocPoc.Text + " - " + m_iDesign.Text;

            // Opens the entry list for this document type, titled with its code and description.
            // The list is disposed after the dialog closes.
            using (Form_DocCC_List svf = new Form_DocCC_List(Ctx.Edit, m_TpDocPoc, 0, titulo))
            {
                svf.ShowDialog();
            }
        }

        private void Form_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            Quit();
        }

        private void Quit()
        {
            // The view is unbound before the result set is disposed, so it no longer reads a
            // closed set. Both fields are set to null, so a second Quit does nothing.
            if (m_rs != null)
            {
                m_dtV.DataSource = null;
                m_rs.Dispose();
                m_rs = null;
            }
            if (m_db != null)
            {
                m_db.Dispose();
                m_db = null;
            }
        }
    }
}
