/*
 * Shows and edits one aggregate row of a document line, meaning the quantity, bonus, second
 * quantity, lot and expiry date held against a serial, lot or expiry entry of an article. The
 * constructor copies the records it is given, sets numeric limits, fills the items from the record
 * (LoadData), then applies visibility rules and wires handlers (InitComponent, EnableFields).
 * Change handlers write straight back into the shared m_LanAgrRecord, and into m_LanRecord for
 * formula measurements, and are only wired when the context is not ViewOnly. Quantities are stored
 * signed through m_regQtd but shown as absolute values. Quantity edits and closing with OK pass
 * through the stock check in HasStock. The extra-field records stay in m_arrDocObs for the caller
 * to read through GetDocObsRecords.
 */
namespace DraneTia.Forms
{
  using System;
  using System.Windows.Forms;
  using Resco.Controls.AdvancedTree;
  using System.Collections.Generic;
  using Resco.Controls.DetailView;
  using System.Globalization;
  using TI_PDA.BD.TBL;
  using TI_PDA;
  using TI_PDA.BD;
  using QUAVADEX.Forms;
  using TI_PDA.Msg;

  public class Form_LanAgrDetail : Form_Base
  {
    QUAVADEX.BD.TBL.TBLDocLanAgr.Record m_LanAgrRecord = null;
    QUAVADEX.BD.TBL.TBLArtAgr.Record m_ArtAgrRecord = null;
    List<TBLDocObs.RecordEx> m_arrDocObs = null;

    // Permissions Flags
    ulong m_FlagAccess = 0;

    // ESTADOS POSSIVEIS
    // 0 -> Apenas visualiza o registo
    // 1 -> Pode alterar o registo
    // 2 -> Pode criar novo registo
    private Ctx m_ctx = Ctx.ViewOnly;
    /// <summary>
    /// Sign applied to every quantity written back: 1 normally, -1 for regularization documents,
    /// whose items accept only non-negative input and are stored negated. Example: typing 4 stores
    /// -4.
    /// </summary>
    decimal m_regQtd = 1;
    private DocHdr m_DocHdr;
    private DocLan m_Lan;
    private TBLDocLan.Record m_LanRecord;
    /// <summary>
    /// Quantity and bonus the row had when the form opened; HasStock backs them out of the current
    /// stock so the row is not counted twice.
    /// </summary>
    private decimal m_OldLanAgrQtd;
    private decimal m_OldLanAgrQtdBonus;
    private bool m_isDocEntrada = false;

    /// <summary>
    /// Init the form
    /// </summary>
    public Form_LanAgrDetail(Ctx ctx, QUAVADEX.BD.TBL.TBLDocLanAgr.Record LanAgrRecord, QUAVADEX.BD.TBL.TBLArtAgr.Record ArtAgrRecord, DocHdr docHdr, DocLan doclan, TBLDocLan.Record lanRecord)
      : base(doclan.ArtRecord.CodArt, true)
    {
      m_ctx = ctx;
      this.m_DocHdr = docHdr;
      m_Lan = doclan;
      m_LanRecord = lanRecord;
      m_OldLanAgrQtd = LanAgrRecord.Qtd;
      m_OldLanAgrQtdBonus = LanAgrRecord.QtdBonus;

      if (this.m_DocHdr.TpDocRecord.IsDocRegularizacao())
        m_regQtd = -1;
      // Access flags of the document type, used by EnableFields to decide whether a bonus may be
      // given.
      m_FlagAccess = Convert.ToUInt64(this.m_DocHdr.TpDocRecord.FlagAcesso);
      m_LanAgrRecord = LanAgrRecord;
      m_ArtAgrRecord = ArtAgrRecord;

      m_isDocEntrada = m_DocHdr.TpDocRecord.IsDocEntradaArmazem();

      this.InitializeComponent();
      // Limits are set before LoadData so the loaded values fall inside them; InitComponent sets
      // them again after layout.
      m_Qtd.Maximum = (decimal)999999999.999;
      m_Qtd.Minimum = (m_DocHdr.TpDocRecord.IsDocRegularizacao())
        ? 0
        : (decimal)-999999999.999;
      m_QtdB.Maximum = (decimal)999999999.999;
      m_QtdB.Minimum = (m_DocHdr.TpDocRecord.IsDocRegularizacao())
        ? 0
        : (decimal)-999999999.999;
      m_QtdA.Maximum = long.MaxValue;
      m_QtdA.Minimum = long.MinValue;
      m_Lote.MaxLength = 25;
      LoadData();
      this.InitComponent();
    }

    #region form

    /// <summary>
    /// Runs after LoadData, so the items already hold the record's values when visibility is
    /// applied and handlers are attached.
    /// </summary>
    private void InitComponent()
    {
      this.SuspendLayout();

      this.SetChildIndex(new Control[] { m_tBarWinMenuTop, m_tBarWinMenuBottom, m_PnKB, m_dtvLan });

      // Quantity format follows the company's decimal setting. Example: DecQtd 2 gives
      // "{0:#,0.00}", showing 1234.5 as 1,234.50.
      string f = new string('0', Program.Config.Company.DecQtd);
      m_Qtd.DecimalPlaces = Program.Config.Company.DecQtd;
      m_Qtd.DisplayFormat = "{0:#,0." + f + "}";
      m_QtdB.DisplayFormat = "{0:#,0." + f + "}";

      this.m_DtVal.Format = "yyyy-MM-dd";
      this.m_DtVal.DateTimeStyle = RescoDateTimePickerStyle.Date;

      HideTBarWinMenuBottomLeftIconDeactivated();

      m_Qtd.Maximum = (decimal)999999999.999;
      m_Qtd.Minimum = (m_DocHdr.TpDocRecord.IsDocRegularizacao())
        ? 0
        : (decimal)-999999999.999;
      m_QtdB.Maximum = (decimal)999999999.999;
      m_QtdB.Minimum = (m_DocHdr.TpDocRecord.IsDocRegularizacao())
        ? 0
        : (decimal)-999999999.999;
      m_QtdA.Maximum = long.MaxValue;
      m_QtdA.Minimum = long.MinValue;
      m_Lote.MaxLength = 25;

      this.ResumeLayout(false);

      EnableFields();

      // Handlers that write back are attached only when editing is allowed, so a view-only form
      // never changes the records.
      if (this.m_ctx != Ctx.ViewOnly)
      {
        m_Qtd.Changed += new ItemEventHandler(this.m_Qtd_Changed);
        m_QtdB.Changed += new ItemEventHandler(this.m_QtdB_Changed);
        m_QtdA.Changed += new ItemEventHandler(this.m_QtdA_Changed);
        m_CheckBoxBonus.Clicked += new ItemEventHandler(this.m_CheckBoxBonus_Clicked);
        m_Lote.Changed += new ItemEventHandler(this.m_Lote_Changed);
        m_DtVal.Changed += new ItemEventHandler(this.m_DtVal_Changed);
      }
      m_CheckBoxBonus.Checked = this.m_LanAgrRecord.QtdBonus > 0;
      // The CDU and dimensions links stay active in every context so their dialogs can still be
      // opened for viewing.
      m_CDU.Clicked += new ItemEventHandler(m_CDU_Clicked);
      this.m_FormulaMovArt.Clicked += new ItemEventHandler(this.OnBtnFormulaMovArt);
    }

    private void OnBtnFormulaMovArt(object sender, ItemEventArgs e)
    {
      // Looks up the formula linked to the article; a NrFormula of 0 means no matching formula row
      // was found.
      TBLFormulaMovimentacaoArtigo.RecordEx record = this.m_Lan.HndFormulaMovimentacaoArtigo.GetByNrMov(this.m_Lan.ArtRecord.NrFormulaMovimentacao);
      /* Caso não exista o mov artigo na tabela de mov articgos, mostrar mensagem de aviso
       * (pode ter acontecido erro no sync)
       */
      if (record.NrFormula == 0)
      {
        MsgBox.Err("A tabela de movimentação de artigos não foi sincronizada ou o código de movimentação desse artigo não existe na tabela.");
        return;
      }

      // With no measurements stored on the line yet, the dialog starts from the article's default
      // measurements; otherwise it starts from the line's own values, with any zero replaced by 1
      // so it stays a neutral factor.
      if (this.m_LanRecord.QtdMed0 == 0 
        && this.m_Lan.ArtRecord.HasQtdMed())
      {
        record.ValQtdMult = 1;
        record.ValVarA = this.m_Lan.ArtRecord.QtdMed1;
        record.ValVarB = this.m_Lan.ArtRecord.QtdMed2;
        record.ValVarC = this.m_Lan.ArtRecord.QtdMed3;
        record.ValVarD = this.m_Lan.ArtRecord.QtdMed4;
        record.ValVarE = this.m_Lan.ArtRecord.QtdMed5;
        record.ValVarF = this.m_Lan.ArtRecord.QtdMed6;
      }

      else
      {
        record.ValQtdMult = (m_LanRecord.QtdMed0 == 0) ? 1 : m_LanRecord.QtdMed0;
        record.ValVarA = (this.m_LanRecord.QtdMed1 == 0) ? 1 : m_LanRecord.QtdMed1;
        record.ValVarB = (this.m_LanRecord.QtdMed2 == 0) ? 1 : m_LanRecord.QtdMed2;
        record.ValVarC = (this.m_LanRecord.QtdMed3 == 0) ? 1 : m_LanRecord.QtdMed3;
        record.ValVarD = (this.m_LanRecord.QtdMed4 == 0) ? 1 : m_LanRecord.QtdMed4;
        record.ValVarE = (this.m_LanRecord.QtdMed5 == 0) ? 1 : m_LanRecord.QtdMed5;
        record.ValVarF = (this.m_LanRecord.QtdMed6 == 0) ? 1 : m_LanRecord.QtdMed6;
      }

      using (Form_LanMovMultidimensionalInput frm = new Form_LanMovMultidimensionalInput(this, this.m_Lan.ArtRecord.Design, record, m_ctx))
      {
        frm.ShowDialog();
        if (frm.DialogResult == DialogResult.OK && m_ctx != Ctx.ViewOnly)
        {
          // The formula result becomes the row quantity with the document sign applied, and the
          // chosen measurements are saved onto the parent line record.
          this.m_LanAgrRecord.Qtd = frm.FormulaMovRecord.Qtd * this.m_regQtd;
          this.m_LanRecord.QtdMed0 = frm.FormulaMovRecord.ValQtdMult;
          this.m_LanRecord.QtdMed1 = frm.FormulaMovRecord.ValVarA;
          this.m_LanRecord.QtdMed2 = frm.FormulaMovRecord.ValVarB;
          this.m_LanRecord.QtdMed3 = frm.FormulaMovRecord.ValVarC;
          this.m_LanRecord.QtdMed4 = frm.FormulaMovRecord.ValVarD;
          this.m_LanRecord.QtdMed5 = frm.FormulaMovRecord.ValVarE;
          this.m_LanRecord.QtdMed6 = frm.FormulaMovRecord.ValVarF;

          this.m_Qtd.NumericValue = Math.Abs(this.m_LanAgrRecord.Qtd);
        }
      }

    }

    /// <summary>
    /// Opens the extra-field editor for table 3 only when the article has an extra-field table set.
    /// </summary>
    private void m_CDU_Clicked(object sender, ItemEventArgs e)
    {
      if (this.m_Lan.ArtRecord.TabCpAdicAgr > 0)
      {
        using (Form_CDU form = new Form_CDU(3, m_Lan.ArtRecord.TabCpAdicAgr))
        {
          form.SetRecords(this.m_arrDocObs);
          form.ShowDialog();
          if (form.DialogResult == DialogResult.OK)
          {
            this.m_arrDocObs = form.GetRecords();
            // Each returned record is tied to this aggregate row by table 3 and the row's AI_Agr
            // key, so it can be saved against it later.
            foreach (TBLDocObs.RecordEx r in this.m_arrDocObs)
            {
              r.Tabela = 3;
              r.AIRec = this.m_LanAgrRecord.AI_Agr;
            }
          }
        }
      }
    }

    #endregion form

    #region ItemChanged

    /// <summary>
    /// Stores the second quantity as a whole number with the document sign; m_regQtd is only ever 1
    /// or -1, so the Int16 conversion holds.
    /// </summary>
    private void m_QtdA_Changed(object sender, ItemEventArgs e)
    {
      m_LanAgrRecord.QtdA = Convert.ToInt64(m_QtdA.Value) * Convert.ToInt16(m_regQtd);
    }

    private void m_DtVal_Changed(object sender, ItemEventArgs e)
    {
      // A past date needs confirmation outside regularization documents; if the user declines, the
      // record keeps its previous date.
      DateTime now = DateTime.Now;
      if (now.Date > ((DateTime)m_DtVal.Value).Date && !this.m_DocHdr.TpDocRecord.IsDocRegularizacao() && !MsgBox.YesAnswer_Critical("A data inserida é inferior a data atual.Continuar?"))
        return;
      // The date is stored as a long built from its "yyyyMMdd" digits, the same form LoadData
      // parses back.
      this.m_LanAgrRecord.DtVal = Convert.ToInt64(((DateTime)m_DtVal.Value).ToString("yyyyMMdd"));
    }

    private void m_Lote_Changed(object sender, ItemEventArgs e)
    {
      this.m_LanAgrRecord.Lote = m_Lote.Text;
    }
    
    private void m_Qtd_Changed(object sender, ItemEventArgs e)
    {
      // Both quantities are read again because the stock check works on their sum.
      decimal Qtd = QUAVADEX.Util.convert.ToDecimal(m_Qtd.Value) * m_regQtd;
      decimal QtdB = QUAVADEX.Util.convert.ToDecimal(m_QtdB.Value) * m_regQtd;

      // When the check fails the record keeps its previous quantity.
      if (!this.m_DocHdr.TpDocRecord.MovStockNeg() && !HasStock(Qtd, QtdB))
        return;

      this.m_LanAgrRecord.Qtd = Qtd;
    }

    private void m_QtdB_Changed(object sender, ItemEventArgs e)
    {
      decimal Qtd = QUAVADEX.Util.convert.ToDecimal(m_Qtd.Value) * m_regQtd;
      decimal QtdB = QUAVADEX.Util.convert.ToDecimal(m_QtdB.Value) * m_regQtd;

      if (!this.m_DocHdr.TpDocRecord.MovStockNeg() && !HasStock(Qtd, QtdB))
        return;

      this.m_LanAgrRecord.QtdBonus = QtdB;
    }

    /// <summary>
    /// Checks stock only for document types flagged by NaoMovStock that do not allow negative
    /// stock; otherwise it returns true. Entry documents add the new quantities to the stock minus
    /// this row's original amounts, while others take them from the stock plus those amounts.
    /// Example (exit): stock 10, original 3+0, new 5+0 gives 10+3-5 = 8, accepted; new 15 gives -2,
    /// rejected.
    /// </summary>
    private bool HasStock(decimal qtd, decimal qtdB)
    {
      if (this.m_DocHdr.TpDocRecord.NaoMovStock() && !this.m_DocHdr.TpDocRecord.MovStockNeg())
      {
        decimal antes = 0;
        decimal depois = m_ArtAgrRecord.Qtd;

        if (this.m_DocHdr.TpDocRecord.IsDocEntradaArmazem())
        {
          antes = depois = depois - (this.m_OldLanAgrQtd + this.m_OldLanAgrQtdBonus);
          depois += qtd + qtdB;
        }
        else
          depois = (depois + (this.m_OldLanAgrQtd + this.m_OldLanAgrQtdBonus)) - (qtd + qtdB);

        if (depois < 0)
        {
          string formatLista = new string('0', Program.Config.Company.DecQtd);
          formatLista = "#,0." + formatLista;
          MsgBox.Info(string.Format("A quantidade em stock {0} é inferior a quantidade inserida {1}.", antes.ToString(formatLista, QUAVADEX.Util.convert.nfi), (qtd+qtdB).ToString(formatLista, QUAVADEX.Util.convert.nfi)));
          return false;
        }
      }
      return true;
    }

    /// <summary>
    /// Serial-numbered rows use this checkbox instead of a bonus quantity: checked stores a bonus
    /// of one unit with the document sign, unchecked stores 0.
    /// </summary>
    private void m_CheckBoxBonus_Clicked(object sender, ItemEventArgs e)
    {
      this.m_LanAgrRecord.QtdBonus = ((ItemCheckBox)e.item).Checked ? 1 * m_regQtd : 0;
    }

    #endregion ItemChanged

    #region LoadData

    private void LoadData()
    {
      // The caption shows whichever value drives the article's main control: serial number, lot or
      // expiry date.
      TBLArt.FlgMainCtrl fGCtrl = this.m_Lan.ArtRecord.FMCtrl;
      if (fGCtrl == TBLArt.FlgMainCtrl.NrSerie)
        m_CodArtAgr.Label = m_ArtAgrRecord.NrSerie;
      if (fGCtrl == TBLArt.FlgMainCtrl.Lote)
        m_CodArtAgr.Label = m_ArtAgrRecord.Lote;
      if (fGCtrl == TBLArt.FlgMainCtrl.DtVal)
        m_CodArtAgr.Label = m_ArtAgrRecord.DtVal.ToString();
      // Stored values may be negative for regularization documents, so absolute values are shown
      // to fit the items' limits.
      m_Qtd.Value = Math.Abs(m_LanAgrRecord.Qtd);
      m_QtdB.Value = Math.Abs(m_LanAgrRecord.QtdBonus);
      m_QtdA.Value = Math.Abs(m_LanAgrRecord.QtdA);
      m_Lote.Text = m_LanAgrRecord.Lote;
      // A DtVal of 0 means no date is set, and the date item is left untouched.
      if (m_LanAgrRecord.DtVal != 0L)
        this.m_DtVal.Value = DateTime.ParseExact(m_LanAgrRecord.DtVal.ToString(), "yyyyMMdd", CultureInfo.InvariantCulture);
      // Extra-field records load only when the article has a table for them; otherwise m_arrDocObs
      // stays null and GetDocObsRecords returns null.
      if (this.m_Lan.ArtRecord.TabCpAdicAgr > 0)
      {
        this.m_arrDocObs = new List<TBLDocObs.RecordEx>();
        this.m_arrDocObs = TBLDocObs.Get(3, this.m_LanAgrRecord.AI_Agr);
      }
    }
    #endregion LoadData

    protected override void m_tBarWinMenuTop_ItemEntered(object sender, EventArgs e)
    {
      if (this.m_tBarWinMenuTop.SelectedIndex >= 0)
      {
        switch ((TBarTop)this.m_tBarWinMenuTop.SelectedIndex)
        {
          case TBarTop.iClose:
            if (m_ctx != Ctx.ViewOnly)
            {
              // Focus moves to the detail view before the values are read, taking it off whichever
              // item was being edited.
              this.m_dtvLan.Focus();
              decimal Qtd = QUAVADEX.Util.convert.ToDecimal(m_Qtd.Value) * m_regQtd;
              decimal QtdB = QUAVADEX.Util.convert.ToDecimal(m_QtdB.Value) * m_regQtd;

              // A failed stock check returns before the base handler runs, so the form stays open
              // for correction.
              if (!this.m_DocHdr.TpDocRecord.MovStockNeg() && !HasStock(Qtd, QtdB))
                return;
              this.DialogResult = DialogResult.OK;
            }
            else
              this.DialogResult = DialogResult.Cancel;
            break;
        }
        base.m_tBarWinMenuTop_ItemEntered(sender, e);
      }
    }

    /// <summary>
    /// Serial-numbered articles hide the quantity fields and show the bonus checkbox instead.
    /// Articles with a movement formula get their quantities only through the dimensions dialog, so
    /// the numeric items are made read-only.
    /// </summary>
    private void EnableFields()
    {
      TBLArt.FlgMainCtrl fGCtrl = m_Lan.ArtRecord.FMCtrl;

      bool HasQtdA = this.m_Lan.ArtRecord.HasQtdAFlag();
      bool HasNrSerie = this.m_Lan.ArtRecord.HasNrSerieFlag();

      this.m_Qtd.Visible = !HasNrSerie;
      this.m_QtdB.Visible = !HasNrSerie && !TBLTpDoc.NaoPodeAtribuirBonus(m_FlagAccess);
      this.m_QtdA.Enabled = HasQtdA;
      this.m_QtdA.Visible = HasQtdA && !HasNrSerie;
      this.m_Lote.Visible = m_Lan.ArtRecord.HasLoteFlag() && !(fGCtrl == TBLArt.FlgMainCtrl.Lote);
      this.m_DtVal.Visible = m_Lan.ArtRecord.HasDtValFlag() && !(fGCtrl == TBLArt.FlgMainCtrl.DtVal);
      this.m_CheckBoxBonus.Visible = HasNrSerie && !TBLTpDoc.NaoPodeAtribuirBonus(m_FlagAccess);
      //Faz com que o Checkbox.bonus passe na mesma linha quando tem StkBI activo
      if (HasNrSerie)
        this.m_Sep2.LabelWidth = 0;

      //Caso artigo tenha CDU's activos
      this.m_CDU.Visible = !(m_Lan.ArtRecord.TabCpAdicAgr == 0);
      m_FormulaMovArt.Visible = m_Lan.ArtRecord.NrFormulaMovimentacao != 0 && !HasNrSerie;

      if (this.m_FormulaMovArt.Visible)
      {
        this.m_Qtd.Enabled = false;
        this.m_QtdB.Enabled = false;
        this.m_QtdA.Enabled = false;
      }

      // View-only mode disables every item, then turns the two links back on so their dialogs can
      // still be viewed.
      if (m_ctx == Ctx.ViewOnly)
      {
        for (int i = 0; i < this.m_dtvLan.Items.Count; ++i)
          this.m_dtvLan.Items[i].Enabled = false;
        this.m_CDU.Enabled = true;
        this.m_FormulaMovArt.Enabled = true;
      }
    }

    public List<TBLDocObs.RecordEx> GetDocObsRecords()
    {
      return this.m_arrDocObs;
    }

    #region Dispose
    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    /// 
    protected override void Dispose(bool disposing)
    {
      if (disposing)
      {
        if (this.components != null)
          this.components.Dispose();
      }
      base.Dispose(disposing);
    }
    #endregion Dispose

    #region Windows Form Designer generated code
    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.m_dtvLan = new Resco.Controls.DetailView.DetailView();
      this.m_Sep1 = new Resco.Controls.DetailView.Item();
      this.m_CodArtAgr = new Resco.Controls.DetailView.Item();
      this.m_Qtd = new Resco.Controls.DetailView.ItemNumeric();
      this.m_QtdB = new Resco.Controls.DetailView.ItemNumeric();
      this.m_QtdA = new Resco.Controls.DetailView.ItemNumeric();
      this.m_Lote = new Resco.Controls.DetailView.ItemTextBox();
      this.m_DtVal = new Resco.Controls.DetailView.ItemDateTime();
      this.m_Sep2 = new Resco.Controls.DetailView.Item();
      this.m_CDU = new Resco.Controls.DetailView.ItemLink();
      this.m_Sep3 = new Resco.Controls.DetailView.Item();
      this.m_FormulaMovArt = new Resco.Controls.DetailView.ItemLink();
      this.m_CheckBoxBonus = new Resco.Controls.DetailView.ItemCheckBox();
      this.SuspendLayout();
      // 
      // m_dtvLan
      // 
      this.m_dtvLan.BackColor = System.Drawing.Color.LightGray;
      this.m_dtvLan.Dock = System.Windows.Forms.DockStyle.Fill;
      this.m_dtvLan.GradientBackColor = new Resco.Controls.DetailView.GradientColor(System.Drawing.SystemColors.ControlLight, System.Drawing.Color.LightGray, Resco.Controls.DetailView.FillDirection.TopToBottom);
      this.m_dtvLan.Items.Add(this.m_Sep1);
      this.m_dtvLan.Items.Add(this.m_CodArtAgr);
      this.m_dtvLan.Items.Add(this.m_Qtd);
      this.m_dtvLan.Items.Add(this.m_QtdB);
      this.m_dtvLan.Items.Add(this.m_QtdA);
      this.m_dtvLan.Items.Add(this.m_Lote);
      this.m_dtvLan.Items.Add(this.m_DtVal);
      this.m_dtvLan.Items.Add(this.m_Sep2);
      this.m_dtvLan.Items.Add(this.m_CDU);
      this.m_dtvLan.Items.Add(this.m_Sep3);
      this.m_dtvLan.Items.Add(this.m_FormulaMovArt);
      this.m_dtvLan.Items.Add(this.m_CheckBoxBonus);
      this.m_dtvLan.LabelWidth = 62;
      this.m_dtvLan.Location = new System.Drawing.Point(0, 0);
      this.m_dtvLan.Name = "m_dtvLan";
      this.m_dtvLan.PagesLocation = Resco.Controls.DetailView.RescoPagesLocation.Top;
      this.m_dtvLan.ScrollbarWidth = 0;
      this.m_dtvLan.SeparatorWidth = 1;
      this.m_dtvLan.Size = new System.Drawing.Size(240, 320);
      this.m_dtvLan.TabIndex = 0;
      this.m_dtvLan.TabStop = false;
      this.m_dtvLan.Tag = "";
      this.m_dtvLan.TouchScrolling = true;
      this.m_dtvLan.UseGradient = true;
      // 
      // m_Sep1
      // 
      this.m_Sep1.Height = 0;
      this.m_Sep1.ItemBorder = Resco.Controls.DetailView.ItemBorder.None;
      this.m_Sep1.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Center;
      this.m_Sep1.LabelBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(207)))), ((int)(((byte)(95)))), ((int)(((byte)(0)))));
      this.m_Sep1.LabelHeight = 3;
      this.m_Sep1.Name = "m_Sep1";
      this.m_Sep1.Style = Resco.Controls.DetailView.RescoItemStyle.Caption;
      // 
      // m_CodArtAgr
      // 
      this.m_CodArtAgr.Height = 0;
      this.m_CodArtAgr.ItemBorder = Resco.Controls.DetailView.ItemBorder.None;
      this.m_CodArtAgr.Label = "23000000026";
      this.m_CodArtAgr.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Center;
      this.m_CodArtAgr.LabelBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(186)))), ((int)(((byte)(139)))));
      this.m_CodArtAgr.LabelFont = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
      this.m_CodArtAgr.Name = "m_CodArtAgr";
      this.m_CodArtAgr.Style = Resco.Controls.DetailView.RescoItemStyle.Caption;
      // 
      // m_Qtd
      // 
      this.m_Qtd.DataMember = "Qtd";
      this.m_Qtd.DecimalPlaces = 3;
      this.m_Qtd.DisplayFormat = "{0:0.000}";
      this.m_Qtd.Height = 20;
      this.m_Qtd.Label = "Qtd.:";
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
      this.m_Qtd.UpDownAlign = Resco.Controls.NumericUpDown.UpDownAlignment.Center;
      // 
      // m_QtdB
      // 
      this.m_QtdB.DataMember = "QtdBonus";
      this.m_QtdB.DecimalPlaces = 3;
      this.m_QtdB.DisplayFormat = "{0:0.000}";
      this.m_QtdB.Height = 20;
      this.m_QtdB.Label = "Bónus:";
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
      this.m_QtdB.UpDownAlign = Resco.Controls.NumericUpDown.UpDownAlignment.Center;
      // 
      // m_QtdA
      // 
      this.m_QtdA.DataMember = "QtdA";
      this.m_QtdA.Height = 20;
      this.m_QtdA.Label = "QtdA.:";
      this.m_QtdA.Maximum = new decimal(new int[] {
            1000000000,
            0,
            0,
            0});
      this.m_QtdA.Name = "m_QtdA";
      this.m_QtdA.NoneText = "";
      this.m_QtdA.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
      this.m_QtdA.UpDownAlign = Resco.Controls.NumericUpDown.UpDownAlignment.Center;
      // 
      // m_Lote
      // 
      this.m_Lote.DataMember = "Lote";
      this.m_Lote.DisplayFormat = "{0}";
      this.m_Lote.Height = 20;
      this.m_Lote.Label = "Lote:";
      this.m_Lote.Name = "m_Lote";
      // 
      // m_DtVal
      // 
      this.m_DtVal.DataMember = "DtValid";
      this.m_DtVal.Height = 20;
      this.m_DtVal.Label = "Data Valid:";
      this.m_DtVal.Name = "m_DtVal";
      this.m_DtVal.NoneText = "";
      // 
      // m_Sep2
      // 
      this.m_Sep2.Enabled = false;
      this.m_Sep2.Height = 10;
      this.m_Sep2.ItemBorder = Resco.Controls.DetailView.ItemBorder.None;
      this.m_Sep2.ItemWidth = 64;
      this.m_Sep2.Name = "m_Sep2";
      // 
      // m_CDU
      // 
      this.m_CDU.ButtonLike = true;
      this.m_CDU.Height = 20;
      this.m_CDU.LabelHeight = 10;
      this.m_CDU.Name = "m_CDU";
      this.m_CDU.NewLine = false;
      this.m_CDU.Style = Resco.Controls.DetailView.RescoItemStyle.Caption;
      this.m_CDU.Text = "CDU\'s";
      this.m_CDU.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
      // 
      // m_Sep3
      // 
      this.m_Sep3.Enabled = false;
      this.m_Sep3.Height = 10;
      this.m_Sep3.ItemBorder = Resco.Controls.DetailView.ItemBorder.None;
      this.m_Sep3.ItemWidth = 64;
      this.m_Sep3.Name = "m_Sep3";
      // 
      // m_FormulaMovArt
      // 
      this.m_FormulaMovArt.ButtonLike = true;
      this.m_FormulaMovArt.Height = 20;
      this.m_FormulaMovArt.LabelHeight = 10;
      this.m_FormulaMovArt.Name = "m_FormulaMovArt";
      this.m_FormulaMovArt.NewLine = false;
      this.m_FormulaMovArt.Style = Resco.Controls.DetailView.RescoItemStyle.Caption;
      this.m_FormulaMovArt.Text = "Dimensões";
      this.m_FormulaMovArt.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
      // 
      // m_CheckBoxBonus
      // 
      this.m_CheckBoxBonus.Height = 20;
      this.m_CheckBoxBonus.ItemBorder = Resco.Controls.DetailView.ItemBorder.All;
      this.m_CheckBoxBonus.ItemWidth = 240;
      this.m_CheckBoxBonus.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Left;
      this.m_CheckBoxBonus.LabelHeight = 10;
      this.m_CheckBoxBonus.Name = "m_CheckBoxBonus";
      this.m_CheckBoxBonus.QuickChange = true;
      this.m_CheckBoxBonus.Style = Resco.Controls.DetailView.RescoItemStyle.Caption;
      this.m_CheckBoxBonus.Text = "Bónus";
      this.m_CheckBoxBonus.ThreeState = false;
      // 
      // Form_LanAgrDetail
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
      this.BackColor = System.Drawing.Color.Black;
      this.ClientSize = new System.Drawing.Size(240, 320);
      this.Controls.Add(this.m_dtvLan);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
      this.Location = new System.Drawing.Point(0, 0);
      this.Name = "Form_LanAgrDetail";
      this.Text = "Detalhe do lançamento";
      this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
      this.ResumeLayout(false);

    }
    #endregion Windows Form Designer generated code

    #region Private Fields
    private System.ComponentModel.IContainer components;
    private Resco.Controls.DetailView.DetailView m_dtvLan;
    private Resco.Controls.DetailView.Item m_Sep1;
    /// <summary>
    /// Caption item whose text LoadData replaces with the serial number, lot or expiry date of the
    /// aggregate entry.
    /// </summary>
    private Resco.Controls.DetailView.Item m_CodArtAgr;
    private Resco.Controls.DetailView.ItemNumeric m_Qtd;
    private Resco.Controls.DetailView.ItemNumeric m_QtdB;
    private Resco.Controls.DetailView.ItemNumeric m_QtdA;
    private Resco.Controls.DetailView.ItemTextBox m_Lote;
    private Resco.Controls.DetailView.ItemDateTime m_DtVal;
    private Resco.Controls.DetailView.Item m_Sep2;
    private Resco.Controls.DetailView.ItemLink m_CDU;
    private Resco.Controls.DetailView.Item m_Sep3;
    private Resco.Controls.DetailView.ItemLink m_FormulaMovArt;
    private Resco.Controls.DetailView.ItemCheckBox m_CheckBoxBonus;
    #endregion Private Fields
  }
}
