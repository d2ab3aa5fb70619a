/*
 * Shows a small dialog for picking a document type and, in one mode, a document number. The two
 * public constructors pick the mode. Both first run the private constructor, which builds the
 * controls and hooks the buttons. The string-array constructor fills the type combo for a plain
 * choice. The binding-list constructor makes both combos editable and refills the number combo
 * from the chosen entry. OK checks the input for the current mode and, only if it passes,
 * publishes TpDoc and NrDoc and closes with DialogResult.OK. Cancel clears both and closes with
 * DialogResult.Cancel.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using TI_PDA;
using TI_PDA.BD;
using TI_PDA.BD.TBL;
using pt.belsavia.mobile.lib.MBox;

namespace DraneTia.Forms
{
    /// <summary>
    /// Form que lista os doc disponiveis para escolher o tipo de doc.
    /// </summary>
    public class Form_TpDoc_List_MsgBox : NonFullscreenForm
    {
        /// <summary>
        /// Set by the public constructors and read by OnBtnOK to choose which validation runs.
        /// </summary>
        private enum Context { FSimplificada, LigNCredito }
        /// <summary>
        /// Ratio of the design DPI to 96, e.g. 192/96 = 2.0, which turns a height of 100 into 200
        /// pixels.
        /// </summary>
        private SizeF       m_AutoScaleFactor;
        private Context     m_Context;

        private System.ComponentModel.IContainer            components;
        private Resco.Controls.DetailView.DetailView        m_dv;
        private Resco.Controls.DetailView.ItemComboBox      m_dviTpDoc;
        private Resco.Controls.DetailView.Item              item1;
        private Resco.Controls.DetailView.ItemLink          m_BtnOK;
        private Resco.Controls.DetailView.ItemLink          m_BtnCancel;
        private Resco.Controls.DetailView.ItemComboBox      m_dviNrDoc;

        /// <summary>
        /// Plain-choice mode: the combo shows the given strings, and the first is preselected.
        /// </summary>
        public Form_TpDoc_List_MsgBox(System.Windows.Forms.Form owner, string title, params string[] tpDoc)
            : this(owner, title)
        {
            this.m_Context          = Context.FSimplificada;
            this.m_dviTpDoc.StringData  = tpDoc;
            this.m_dviTpDoc.SelectedIndex   = 0;
        }


        /// <summary>
        /// Credit-link mode: the form is scaled to 120 units high to fit the second combo, and both
        /// combos accept typed text.
        /// </summary>
        public Form_TpDoc_List_MsgBox(System.Windows.Forms.Form owner, string title, BindingList<Form_DocLan.SerieENumero> bl)
            : this(owner, title)
        {
            this.Height = (int)(this.m_AutoScaleFactor.Height * 120);
            this.m_Context          = Context.LigNCredito; 
            this.m_dviTpDoc.DisplayMember   = "TpDoc";
            this.m_dviTpDoc.ValueMember     = "TpDoc";
            this.m_dviTpDoc.DropDownStyle           = Resco.Controls.DetailView.RescoComboBoxStyle.DropDown;
            this.m_dviNrDoc.DropDownStyle           = Resco.Controls.DetailView.RescoComboBoxStyle.DropDown;
            // The handler is attached before the data source and index are set, so later selection
            // changes keep the number list in step with the chosen type.
            this.m_dviTpDoc.Changed += m_dviTpDoc_Changed;
            this.m_dviTpDoc.DataSource  = bl;
            this.m_dviTpDoc.SelectedIndex   = 0;
        }

        /// <summary>
        /// Rebinds the number combo to the NrDoc list of the selected SerieENumero. It uses null
        /// when the selection is not such an entry.
        /// </summary>
        void m_dviTpDoc_Changed(object sender, Resco.Controls.DetailView.ItemEventArgs e)
        {
            var se = (m_dviTpDoc.SelectedItem as Form_DocLan.SerieENumero );
            this.m_dviNrDoc.DataSource  = (se == null) ? null : se.NrDoc; 
            // Resets the number choice to the first entry of the new list.
            this.m_dviNrDoc.SelectedIndex   = 0;
        }

        /// <summary>
        /// Shared setup that both public constructors run before their own settings.
        /// </summary>
        private Form_TpDoc_List_MsgBox(System.Windows.Forms.Form owner, string title)
        {
            InitializeComponent();
            this.Owner                  = owner;
            this.Text                   = title;
            this.m_AutoScaleFactor      = new System.Drawing.SizeF(AutoScaleDimensions.Width / 96, 
                                                                   AutoScaleDimensions.Height / 96);
            this.Height                 = (int)(this.m_AutoScaleFactor.Height * 100);

            this.m_BtnOK.Clicked        += OnBtnOK;
            this.m_BtnCancel.Clicked    += OnBtnCancel;
        }

        /// <summary>
        /// Retorna True : Mostra ou False: Esconde o comboBox NrDoc 
        /// </summary>
        public bool ShowNrdoc
        {
            get
            {
                return this.m_dviNrDoc.Visible;
            }
            set 
            {
                this.m_dviNrDoc.Visible = value;
            }
        }

        /// <summary>
        /// Set by OnBtnOK only after validation passes, and reset to null by Cancel.
        /// </summary>
        public string TpDoc {
            get;
            private set;
        }

        /// <summary>
        /// Stays 0 in plain-choice mode, because only the credit-link branch assigns it.
        /// </summary>
        public Int64 NrDoc
        {
            get;
            private set;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_dv = new Resco.Controls.DetailView.DetailView();
            this.m_dviTpDoc = new Resco.Controls.DetailView.ItemComboBox();
            this.item1 = new Resco.Controls.DetailView.Item();
            this.m_BtnOK = new Resco.Controls.DetailView.ItemLink();
            this.m_BtnCancel = new Resco.Controls.DetailView.ItemLink();
            this.m_dviNrDoc = new Resco.Controls.DetailView.ItemComboBox();
            this.SuspendLayout();
            // 
            // m_dv
            // 
            this.m_dv.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_dv.GradientBackColor = new Resco.Controls.DetailView.GradientColor(System.Drawing.Color.White, System.Drawing.Color.Gainsboro, Resco.Controls.DetailView.FillDirection.ToRight);
            this.m_dv.Items.Add(this.m_dviTpDoc);
            this.m_dv.Items.Add(this.m_dviNrDoc);
            this.m_dv.Items.Add(this.item1);
            this.m_dv.Items.Add(this.m_BtnOK);
            this.m_dv.Items.Add(this.m_BtnCancel);
            this.m_dv.Location = new System.Drawing.Point(0, 0);
            this.m_dv.Name = "m_dv";
            this.m_dv.PagesLocation = Resco.Controls.DetailView.RescoPagesLocation.Bottom;
            this.m_dv.Size = new System.Drawing.Size(200, 110);
            this.m_dv.TabIndex = 0;
            this.m_dv.UseGradient = true;
            // 
            // m_dviTpDoc
            // 
            this.m_dviTpDoc.DropDownStyle = Resco.Controls.DetailView.RescoComboBoxStyle.DropDownList;
            this.m_dviTpDoc.Height = 20;
            this.m_dviTpDoc.Label = "TpDoc:";
            this.m_dviTpDoc.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Left;
            this.m_dviTpDoc.LabelFont = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.m_dviTpDoc.Name = "m_dviTpDoc";
            // 
            // item1
            // 
            this.item1.Height = 40;
            this.item1.ItemBorder = Resco.Controls.DetailView.ItemBorder.None;
            this.item1.Name = "item1";
            // 
            // m_BtnOK
            // 
            this.m_BtnOK.ButtonLike = true;
            this.m_BtnOK.Height = 20;
            this.m_BtnOK.ItemWidth = 100;
            this.m_BtnOK.LabelWidth = 0;
            this.m_BtnOK.Name = "m_BtnOK";
            this.m_BtnOK.Text = "OK";
            this.m_BtnOK.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // m_BtnCancel
            // 
            this.m_BtnCancel.ButtonLike = true;
            this.m_BtnCancel.Height = 20;
            this.m_BtnCancel.ItemWidth = 100;
            this.m_BtnCancel.LabelWidth = 0;
            this.m_BtnCancel.Name = "m_BtnCancel";
            this.m_BtnCancel.NewLine = false;
            this.m_BtnCancel.Text = "Cancel";
            this.m_BtnCancel.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // m_dviNrDoc
            // 
            this.m_dviNrDoc.DropDownStyle = Resco.Controls.DetailView.RescoComboBoxStyle.DropDownList;
            this.m_dviNrDoc.Height = 20;
            this.m_dviNrDoc.Label = "NrDoc:";
            this.m_dviNrDoc.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Left;
            this.m_dviNrDoc.LabelFont = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.m_dviNrDoc.Name = "m_dviNrDoc";
            // 
            // Form_TpDoc_List_MsgBox
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.CenterFormOnScreen = true;
            this.ClientSize = new System.Drawing.Size(200, 110);
            this.ControlBox = false;
            this.Controls.Add(this.m_dv);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "FormListTpDpc";
            this.Text = "ListTpDoc";
            this.ResumeLayout(false);

        }

        #endregion

        #region Process events

        /// <summary>
        /// A failed check returns without setting DialogResult, so the dialog stays open for
        /// correction.
        /// </summary>
        private void OnBtnOK(object sender, Resco.Controls.DetailView.ItemEventArgs e)
        {
            switch (this.m_Context)
            {
                case Context.FSimplificada:
                    if (this.m_dviTpDoc.SelectedIndex < 0)
                        return;
                    // In plain-choice mode, no number is read.
                    this.TpDoc     = this.m_dviTpDoc.SelectedItem.ToString();
                    break;
                case Context.LigNCredito:
                    #region  -- Verificar Tp.Doc. E Nr.Doc
                   // post: verifica se n e nullo 
                    if (string.IsNullOrEmpty(Convert.ToString(this.m_dviTpDoc.Value)) 
                        || string.IsNullOrEmpty(Convert.ToString(this.m_dviNrDoc.Value)))
                        return;

                    this.TpDoc = (string)this.m_dviTpDoc.Value;
                    this.TpDoc = this.TpDoc.ToUpper();

                    // The handler is detached while the uppercased text is written back, so the
                    // write-back does not run m_dviTpDoc_Changed, which would replace the number
                    // list and its selection.
                    this.m_dviTpDoc.Changed -= m_dviTpDoc_Changed;
                    this.m_dviTpDoc.Value = this.TpDoc;
                    this.m_dviTpDoc.Changed += m_dviTpDoc_Changed;

                    // Accepts only "V" followed by three digits: typed "v123" becomes "V123" and
                    // passes, "V12" fails on length, and "VA23" fails on the digit check. On
                    // failure TpDoc keeps the uppercased text while the form stays open.
                    if (this.TpDoc[0] != 'V')
                        return;
                    if (this.TpDoc.Length != 4)
                        return;
                    if (!Char.IsDigit(this.TpDoc[1]) ||
                        !Char.IsDigit(this.TpDoc[2]) ||
                        !Char.IsDigit(this.TpDoc[3]))
                        return;

                    // Verify NrDoc
                    string tmp  = this.m_dviNrDoc.Value.ToString();
                    // Only ASCII-style digits pass, so "-5" or "12a" is rejected before
                    // conversion. A digit string beyond the Int64 range makes Convert.ToInt64
                    // throw.
                    for (int i = 0; i < tmp.Length; i++)
                        if (!Char.IsDigit(tmp[i]))
                            return;
                    this.NrDoc  = Convert.ToInt64(tmp);
                    // Zero is rejected, e.g. "000" converts to 0 and keeps the dialog open.
                    if (this.NrDoc == 0)
                        return;
                    #endregion
                    break;
            }
            this.DialogResult           = System.Windows.Forms.DialogResult.OK;
        }

        /// <summary>
        /// Clears both results so the caller cannot read stale values after cancelling.
        /// </summary>
        private void OnBtnCancel(object sender, Resco.Controls.DetailView.ItemEventArgs e)
        {
            this.TpDoc                  = null;
            this.NrDoc                  = 0;
            this.DialogResult           = System.Windows.Forms.DialogResult.Cancel;
        }
        #endregion
    }
}
