/*
 * Shows a modal dialog for editing one movement formula record: a multiplier quantity plus up to
 * six variables A to F. The constructor trims the layout to the variables the formula text uses,
 * then loads the record's values into the numeric fields. OK copies the fields back into the same
 * record and stores the recalculated quantity before closing, so callers read FormulaMovRecord
 * after an OK result. Cancel only sets the dialog result. Activation shows the on-screen input
 * panel and deactivation hides it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Resco.Controls.AdvancedList;
using pt.belsavia.mobile.lib.MBox;
using QUAVADEX.Forms;
using TI_PDA.BD.TBL;

namespace DraneTia.Forms
{
    public class Form_LanMovMultidimensionalInput : NonFullscreenForm
    {
        /// <summary>
        /// Arguments for Form_Base.SipShowIM: ON is sent when the form is activated and OFF when it
        /// is deactivated.
        /// </summary>
        private const int SIPF_OFF = 0;
        private const int SIPF_ON = 1;

        /// <summary>
        /// Per-axis ratio of AutoScaleDimensions to 96; with the designer's 96F by 96F this is 1 by
        /// 1.
        /// </summary>
        private SizeF m_AutoScaleFactor;
        private TBLFormulaMovimentacaoArtigo.RecordEx m_FormulaMovRecord;
        private Form_Base.Ctx m_Context = Form_Base.Ctx.Default;

        private System.ComponentModel.IContainer components;
        private Resco.Controls.DetailView.DetailView m_dv;
        private Resco.Controls.DetailView.Item m_iCodArt;
        private Resco.Controls.DetailView.Item m_iFormula;
        private Resco.Controls.DetailView.ItemNumeric m_iQtdMult;
        private Resco.Controls.DetailView.ItemNumeric m_iVarA;
        private Resco.Controls.DetailView.ItemNumeric m_iVarB;
        private Resco.Controls.DetailView.ItemNumeric m_iVarC;
        private Resco.Controls.DetailView.ItemNumeric m_iVarD;
        private Resco.Controls.DetailView.ItemNumeric m_iVarE;
        private Resco.Controls.DetailView.ItemNumeric m_iVarF;
        private Resco.Controls.DetailView.Item item1;
        private Resco.Controls.DetailView.ItemLink m_BtnOK;
        private Resco.Controls.DetailView.ItemLink m_BtnCancel;

        /// <summary>
        /// Holds the record returned by ConfigLayout, so variables the formula does not use are
        /// already 0; only OnBtnOK writes the edited values and Qtd back into it.
        /// </summary>
        public TBLFormulaMovimentacaoArtigo.RecordEx FormulaMovRecord
        {
            get
            {
                return m_FormulaMovRecord;
            }
        }

        /// <summary>
        /// Opens in Edit context when no context is given.
        /// </summary>
        public Form_LanMovMultidimensionalInput(Form owner, string subtitle, TBLFormulaMovimentacaoArtigo.RecordEx formulaMovRecord)
            : this(owner, subtitle, formulaMovRecord, Form_Base.Ctx.Edit)
        {
        }

        public Form_LanMovMultidimensionalInput(Form owner, string subtitle, TBLFormulaMovimentacaoArtigo.RecordEx formulaMovRecord, Form_Base.Ctx context)
        {
            InitializeComponent();
            Owner = owner;
            Text = formulaMovRecord.NameFormula;
            m_Context = context;
            m_AutoScaleFactor = new SizeF(this.AutoScaleDimensions.Width / 96f, this.AutoScaleDimensions.Height / 96f);

            m_BtnOK.Clicked += OnBtnOK;
            m_BtnCancel.Clicked += OnBtnCancel;

            // ConfigLayout must run before the fields are filled, so hidden fields receive the
            // zeroed values rather than stale ones.
            this.m_FormulaMovRecord = ConfigLayout(formulaMovRecord);

            // A null or empty subtitle clears the designer's placeholder label instead of leaving
            // it visible.
            m_iCodArt.Label = string.IsNullOrEmpty(subtitle) ? string.Empty : subtitle;
            // For example, a formula of "A*B" is shown as "Qtd.*(A*B)".
            m_iFormula.Text = string.Format("Qtd.*({0})", m_FormulaMovRecord.Formula);
            m_iQtdMult.NumericValue = m_FormulaMovRecord.ValQtdMult;

            m_iVarA.NumericValue = m_FormulaMovRecord.ValVarA;
            m_iVarB.NumericValue = m_FormulaMovRecord.ValVarB;
            m_iVarC.NumericValue = m_FormulaMovRecord.ValVarC;
            m_iVarD.NumericValue = m_FormulaMovRecord.ValVarD;
            m_iVarE.NumericValue = m_FormulaMovRecord.ValVarE;
            m_iVarF.NumericValue = m_FormulaMovRecord.ValVarF;

            m_iQtdMult.SetFocus();

            // Read-only mode disables every item except Cancel, so the dialog can still be closed
            // through its own buttons.
            if (m_Context == Form_Base.Ctx.ReadOnly)
                for (int i = 0; i < m_dv.Items.Count; i++)
                    if (m_dv.Items[i] != m_BtnCancel)
                        m_dv.Items[i].Enabled = false;
        }

        /// <summary>
        /// Hides each variable field whose letter is absent from the formula, shrinks the form by
        /// that field's height and sets the matching value to 0. For example, "A*B" hides C, D, E
        /// and F; with the designer heights of 20 each, Height falls by 80. The checks are
        /// independent, so any mix of letters works, and an empty formula hides all six. The record
        /// passed in is the one returned.
        /// </summary>
        private TBLFormulaMovimentacaoArtigo.RecordEx ConfigLayout(TBLFormulaMovimentacaoArtigo.RecordEx f)
        {
            TBLFormulaMovimentacaoArtigo.RecordEx r = f;

            int iSub = 0;
            // IndexOf(char) is case-sensitive, so a lowercase 'f' in the formula does not keep the
            // F field.
            if (r.Formula.IndexOf('F') == -1)
            {
                iSub = m_iVarF.Height;
                m_iVarF.Visible = false;
                Height -= iSub;
                r.ValVarF = 0;
            }

            if (r.Formula.IndexOf('E') == -1)
            {
                iSub = m_iVarE.Height;
                m_iVarE.Visible = false;
                Height -= iSub;
                r.ValVarE = 0;
            }

            if (r.Formula.IndexOf('D') == -1)
            {
                iSub = m_iVarD.Height;
                m_iVarD.Visible = false;
                Height -= iSub;
                r.ValVarD = 0;
            }

            if (r.Formula.IndexOf('C') == -1)
            {
                iSub = m_iVarC.Height;
                m_iVarC.Visible = false;
                Height -= iSub;
                r.ValVarC = 0;
            }

            if (r.Formula.IndexOf('B') == -1)
            {
                iSub = m_iVarB.Height;
                m_iVarB.Visible = false;
                Height -= iSub;
                r.ValVarB = 0;
            }

            if (r.Formula.IndexOf('A') == -1)
            {
                iSub = m_iVarA.Height;
                m_iVarA.Visible = false;
                Height -= iSub;
                r.ValVarA = 0;
            }

            return r;
        }


        /// <summary>
        /// Copies all seven fields, hidden ones included (they still hold the 0 set by
        /// ConfigLayout), before CalcFinalQtd runs, so the quantity is computed from the edited
        /// values. Setting DialogResult closes a dialog shown with ShowDialog.
        /// </summary>
        private void OnBtnOK(object sender, Resco.Controls.DetailView.ItemEventArgs e)
        {
            m_FormulaMovRecord.ValQtdMult = m_iQtdMult.NumericValue;
            m_FormulaMovRecord.ValVarA = m_iVarA.NumericValue;
            m_FormulaMovRecord.ValVarB = m_iVarB.NumericValue;
            m_FormulaMovRecord.ValVarC = m_iVarC.NumericValue;
            m_FormulaMovRecord.ValVarD = m_iVarD.NumericValue;
            m_FormulaMovRecord.ValVarE = m_iVarE.NumericValue;
            m_FormulaMovRecord.ValVarF = m_iVarF.NumericValue;

            m_FormulaMovRecord.Qtd = m_FormulaMovRecord.CalcFinalQtd();

            this.DialogResult = DialogResult.OK;
        }

        private void OnBtnCancel(object sender, Resco.Controls.DetailView.ItemEventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Shows the input panel each time this form becomes active and hides it when focus leaves,
        /// so numeric entry has a keyboard.
        /// </summary>
        protected override void OnActivated(EventArgs e)
        {
            base.OnActivated(e);
            Form_Base.SipShowIM(SIPF_ON);
        }

        protected override void OnDeactivate(EventArgs e)
        {
            Form_Base.SipShowIM(SIPF_OFF);
            base.OnDeactivate(e);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.m_dv = new Resco.Controls.DetailView.DetailView();
            this.m_iCodArt = new Resco.Controls.DetailView.Item();
            this.m_iFormula = new Resco.Controls.DetailView.Item();
            this.m_iQtdMult = new Resco.Controls.DetailView.ItemNumeric();
            this.m_iVarA = new Resco.Controls.DetailView.ItemNumeric();
            this.m_iVarB = new Resco.Controls.DetailView.ItemNumeric();
            this.m_iVarC = new Resco.Controls.DetailView.ItemNumeric();
            this.m_iVarD = new Resco.Controls.DetailView.ItemNumeric();
            this.m_iVarE = new Resco.Controls.DetailView.ItemNumeric();
            this.m_iVarF = new Resco.Controls.DetailView.ItemNumeric();
            this.item1 = new Resco.Controls.DetailView.Item();
            this.m_BtnOK = new Resco.Controls.DetailView.ItemLink();
            this.m_BtnCancel = new Resco.Controls.DetailView.ItemLink();
            this.SuspendLayout();
            // 
            // m_dv
            // 
            this.m_dv.BackColor = System.Drawing.SystemColors.Window;
            this.m_dv.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_dv.GradientBackColor = new Resco.Controls.DetailView.GradientColor(System.Drawing.Color.White, System.Drawing.Color.Gainsboro, Resco.Controls.DetailView.FillDirection.Vertical);
            this.m_dv.Items.Add(this.m_iCodArt);
            this.m_dv.Items.Add(this.m_iFormula);
            this.m_dv.Items.Add(this.m_iQtdMult);
            this.m_dv.Items.Add(this.m_iVarA);
            this.m_dv.Items.Add(this.m_iVarB);
            this.m_dv.Items.Add(this.m_iVarC);
            this.m_dv.Items.Add(this.m_iVarD);
            this.m_dv.Items.Add(this.m_iVarE);
            this.m_dv.Items.Add(this.m_iVarF);
            this.m_dv.Items.Add(this.item1);
            this.m_dv.Items.Add(this.m_BtnOK);
            this.m_dv.Items.Add(this.m_BtnCancel);
            this.m_dv.Location = new System.Drawing.Point(0, 0);
            this.m_dv.Name = "m_dv";
            this.m_dv.PagesLocation = Resco.Controls.DetailView.RescoPagesLocation.Bottom;
            this.m_dv.Size = new System.Drawing.Size(200, 240);
            this.m_dv.TabIndex = 0;
            this.m_dv.TabStop = false;
            this.m_dv.UseGradient = true;
            // 
            // m_iCodArt
            // 
            this.m_iCodArt.Height = 5;
            this.m_iCodArt.ItemBorder = Resco.Controls.DetailView.ItemBorder.None;
            this.m_iCodArt.Label = "Azeite Galo";
            this.m_iCodArt.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Center;
            this.m_iCodArt.Name = "m_iCodArt";
            this.m_iCodArt.Style = Resco.Controls.DetailView.RescoItemStyle.LabelRight;
            // 
            // m_iFormula
            // 
            this.m_iFormula.Height = 18;
            this.m_iFormula.Label = "Fórmula:";
            this.m_iFormula.LabelAutoHeight = true;
            this.m_iFormula.LineAlign = Resco.Controls.DetailView.VerticalAlignment.Bottom;
            this.m_iFormula.Name = "m_iFormula";
            this.m_iFormula.Text = "A*(B+C)";
            this.m_iFormula.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // m_iQtdMult
            // 
            this.m_iQtdMult.DecimalPlaces = 3;
            this.m_iQtdMult.Height = 20;
            this.m_iQtdMult.Label = "Quantidade:";
            this.m_iQtdMult.LabelToolTip = true;
            this.m_iQtdMult.LabelWidth = 120;
            this.m_iQtdMult.LineAlign = Resco.Controls.DetailView.VerticalAlignment.Bottom;
            this.m_iQtdMult.Maximum = 9999999M;
            this.m_iQtdMult.Minimum = -9999999M;
            this.m_iQtdMult.Name = "m_iQtdMult";
            this.m_iQtdMult.NoneText = "";
            this.m_iQtdMult.ShowArrows = false;
            this.m_iQtdMult.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.m_iQtdMult.UpDownWidth = 0;
            // 
            // m_iVarA
            // 
            this.m_iVarA.DecimalPlaces = 3;
            this.m_iVarA.Height = 20;
            this.m_iVarA.Label = "Comprimento(A):";
            this.m_iVarA.LabelToolTip = true;
            this.m_iVarA.LabelWidth = 120;
            this.m_iVarA.LineAlign = Resco.Controls.DetailView.VerticalAlignment.Bottom;
            this.m_iVarA.Maximum = 9999999M;
            this.m_iVarA.Minimum = -9999999M;
            this.m_iVarA.Name = "m_iVarA";
            this.m_iVarA.ShowArrows = false;
            this.m_iVarA.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.m_iVarA.UpDownWidth = 0;
            // 
            // m_iVarB
            // 
            this.m_iVarB.DecimalPlaces = 3;
            this.m_iVarB.Height = 20;
            this.m_iVarB.Label = "Largura(B):";
            this.m_iVarB.LabelToolTip = true;
            this.m_iVarB.LabelWidth = 120;
            this.m_iVarB.LineAlign = Resco.Controls.DetailView.VerticalAlignment.Bottom;
            this.m_iVarB.Maximum = 9999999M;
            this.m_iVarB.Minimum = -9999999M;
            this.m_iVarB.Name = "m_iVarB";
            this.m_iVarB.ShowArrows = false;
            this.m_iVarB.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.m_iVarB.UpDownWidth = 0;
            // 
            // m_iVarC
            // 
            this.m_iVarC.DecimalPlaces = 3;
            this.m_iVarC.Height = 20;
            this.m_iVarC.Label = "Altura(C):";
            this.m_iVarC.LabelToolTip = true;
            this.m_iVarC.LabelWidth = 120;
            this.m_iVarC.LineAlign = Resco.Controls.DetailView.VerticalAlignment.Bottom;
            this.m_iVarC.Maximum = 9999999M;
            this.m_iVarC.Minimum = -9999999M;
            this.m_iVarC.Name = "m_iVarC";
            this.m_iVarC.ShowArrows = false;
            this.m_iVarC.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.m_iVarC.UpDownWidth = 0;
            // 
            // m_iVarD
            // 
            this.m_iVarD.DecimalPlaces = 3;
            this.m_iVarD.Height = 20;
            this.m_iVarD.Label = "(D):";
            this.m_iVarD.LabelToolTip = true;
            this.m_iVarD.LabelWidth = 120;
            this.m_iVarD.LineAlign = Resco.Controls.DetailView.VerticalAlignment.Bottom;
            this.m_iVarD.Maximum = 9999999M;
            this.m_iVarD.Minimum = -9999999M;
            this.m_iVarD.Name = "m_iVarD";
            this.m_iVarD.ShowArrows = false;
            this.m_iVarD.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.m_iVarD.UpDownWidth = 0;
            // 
            // m_iVarE
            // 
            this.m_iVarE.DecimalPlaces = 3;
            this.m_iVarE.Height = 20;
            this.m_iVarE.Label = "(E):";
            this.m_iVarE.LabelToolTip = true;
            this.m_iVarE.LabelWidth = 120;
            this.m_iVarE.LineAlign = Resco.Controls.DetailView.VerticalAlignment.Bottom;
            this.m_iVarE.Maximum = 9999999M;
            this.m_iVarE.Minimum = -9999999M;
            this.m_iVarE.Name = "m_iVarE";
            this.m_iVarE.ShowArrows = false;
            this.m_iVarE.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.m_iVarE.UpDownWidth = 0;
            // 
            // m_iVarF
            // 
            this.m_iVarF.DecimalPlaces = 3;
            this.m_iVarF.Height = 20;
            this.m_iVarF.Label = "(F):";
            this.m_iVarF.LabelToolTip = true;
            this.m_iVarF.LabelWidth = 120;
            this.m_iVarF.LineAlign = Resco.Controls.DetailView.VerticalAlignment.Bottom;
            this.m_iVarF.Maximum = 9999999M;
            this.m_iVarF.Minimum = -9999999M;
            this.m_iVarF.Name = "m_iVarF";
            this.m_iVarF.ShowArrows = false;
            this.m_iVarF.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.m_iVarF.UpDownWidth = 0;
            // 
            // item1
            // 
            this.item1.Height = 20;
            this.item1.ItemBorder = Resco.Controls.DetailView.ItemBorder.None;
            this.item1.Name = "item1";
            this.item1.Visible = false;
            // 
            // m_BtnOK
            // 
            this.m_BtnOK.ButtonLike = true;
            this.m_BtnOK.Height = 20;
            this.m_BtnOK.ItemWidth = 100;
            this.m_BtnOK.Name = "m_BtnOK";
            this.m_BtnOK.Style = Resco.Controls.DetailView.RescoItemStyle.LabelRight;
            this.m_BtnOK.Text = "OK";
            this.m_BtnOK.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // m_BtnCancel
            // 
            this.m_BtnCancel.ButtonLike = true;
            this.m_BtnCancel.Height = 20;
            this.m_BtnCancel.ItemWidth = 100;
            this.m_BtnCancel.Name = "m_BtnCancel";
            this.m_BtnCancel.NewLine = false;
            this.m_BtnCancel.Style = Resco.Controls.DetailView.RescoItemStyle.LabelRight;
            this.m_BtnCancel.Text = "Cancel";
            this.m_BtnCancel.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // Form_LanMovMultidimensionalInput
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.CenterFormOnScreen = true;
            this.ClientSize = new System.Drawing.Size(200, 240);
            this.ControlBox = false;
            this.Controls.Add(this.m_dv);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "Form_LanMovMultidimensionalInput";
            this.Text = "Formula Movimentação";
            this.ResumeLayout(false);
        }
    }
}
