/*
 * Shows a screen with the row counts of four database tables, each next to its label, inside a
 * Resco DetailView. The constructor builds the controls and puts them in front of the base form's
 * tab bars. It then stores the BDGest it is given and fills the counts once, so they are not
 * refreshed while the form stays open.
 */
using System.Drawing;

using System.Windows.Forms;
using MelnoVex.BD;

namespace MelnoVex.Forms
{
    /// <summary>
    /// Constrói o Form para mostrar a informação detalhada das Tabelas da BD.
    /// </summary>
    public class Form_InfoDB : MelnoVex.Forms.Form_Base
    {
        #region Attributes
        private BDGest m_db;
        private System.ComponentModel.IContainer components = null;
        private Resco.Controls.DetailView.DetailView m_dtV;
        /// <summary>
        /// Blank 20-pixel items with no label; this one and the other m_sep items only add vertical
        /// spacing between the count rows.
        /// </summary>
        private Resco.Controls.DetailView.Item m_sep2;
        private Resco.Controls.DetailView.Item m_sep2_1;
        private Resco.Controls.DetailView.Item m_tB_Art;
        private Resco.Controls.DetailView.Item m_tB_UnL;
        private Resco.Controls.DetailView.Item m_sep3;
        private Resco.Controls.DetailView.Item m_tB_Rec;
        private Resco.Controls.DetailView.Item m_tB_RecDtlh;
        private Resco.Controls.DetailView.Item m_sep4;
        #endregion

        #region Constructor / Destructor
        public Form_InfoDB(MelnoVex.BD.BDGest db)
            : base("Info. B.D.")
        {
            // Não permite ao utilizador interagir com a app. quando o form  executa a função construtora!
            Cursor.Current = Cursors.WaitCursor;

            // Must run before InitComponent, which uses m_dtV; that field stays null until this
            // call creates it.
            InitializeComponent();

            InitComponent();

            // Has to be assigned before SetInfo, which calls the count methods on m_db and would
            // throw NullReferenceException if it were still null.
            this.m_db = db;

            SetInfo();

            // Permite ao utilizador interagir com a app. quando o form  termina a execução a função construtora!
            Cursor.Current = Cursors.Default;
        }
        #endregion

        #region Inherited Form Funtions
        /// <summary>
        /// Inicia as configurações e eventos do Form.
        /// </summary>
        private void InitComponent()
        {
            // Adapta a hierarquia das tabBarMenus aos controlos locais do form.
            this.Controls.SetChildIndex(m_tBarWinMenuTop, 0);
            // In WinForms the control at index 0 is docked last, so the list of items placed last
            // here fills whatever space the two tab bars leave.
            this.Controls.SetChildIndex(m_tBarWinMenuBottom, 0);
            // Poe o Form Visivel.
            this.Controls.SetChildIndex(m_dtV, 0);
        }

        #endregion

        #region Info funtions
        /// <summary>
        /// Funçao que coloca a informação nos controlos locais do form.
        /// </summary>
        private void SetInfo()
        {
            int nrRows = 0;

            // nrRows is reused as the target of each assignment; a return of 12 shows "12", while
            // -1 leaves the field empty.
            m_tB_Art.Text = ((nrRows = m_db.CountRowsTblArt()) == -1) ? "" : nrRows.ToString();

            m_tB_UnL.Text = ((nrRows = m_db.CountRowsTblUnL()) == -1) ? "" : nrRows.ToString();

            m_tB_Rec.Text = ((nrRows = m_db.CountRowsTblRecInv()) == -1) ? "" : nrRows.ToString();

            m_tB_RecDtlh.Text = ((nrRows = m_db.CountRowsTblRecDtInv()) == -1) ? "" : nrRows.ToString();
        }
        #endregion

        /// <summary>
        /// Limpa os recursos que estejam sendo usados.
        /// </summary>
        /// <param name="disposing">true se for necessário liberar recursos; caso contrário, false.</param>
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
            this.m_dtV = new Resco.Controls.DetailView.DetailView();
            this.m_sep2 = new Resco.Controls.DetailView.Item();
            this.m_sep2_1 = new Resco.Controls.DetailView.Item();
            this.m_tB_Art = new Resco.Controls.DetailView.Item();
            this.m_tB_UnL = new Resco.Controls.DetailView.Item();
            this.m_sep3 = new Resco.Controls.DetailView.Item();
            this.m_tB_Rec = new Resco.Controls.DetailView.Item();
            this.m_tB_RecDtlh = new Resco.Controls.DetailView.Item();
            this.m_sep4 = new Resco.Controls.DetailView.Item();
            base.SuspendLayout();
            this.m_dtV.BackColor = System.Drawing.Color.LightGray;
            this.m_dtV.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_dtV.Items.Add(this.m_sep2);
            this.m_dtV.Items.Add(this.m_sep2_1);
            this.m_dtV.Items.Add(this.m_tB_Art);
            this.m_dtV.Items.Add(this.m_tB_UnL);
            this.m_dtV.Items.Add(this.m_sep3);
            this.m_dtV.Items.Add(this.m_tB_Rec);
            this.m_dtV.Items.Add(this.m_tB_RecDtlh);
            this.m_dtV.Items.Add(this.m_sep4);
            this.m_dtV.Location = new System.Drawing.Point(0, 0);
            this.m_dtV.Name = "m_dtV";
            this.m_dtV.Size = new System.Drawing.Size(240, 320);
            this.m_dtV.TabIndex = 19;
            this.m_sep2.Height = 20;
            this.m_sep2.ItemBorder = Resco.Controls.DetailView.ItemBorder.None;
            this.m_sep2.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Left;
            this.m_sep2.LabelWidth = 130;
            this.m_sep2.Name = "m_sep2";
            this.m_sep2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.m_sep2_1.Height = 20;
            this.m_sep2_1.ItemBorder = Resco.Controls.DetailView.ItemBorder.None;
            this.m_sep2_1.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Left;
            this.m_sep2_1.LabelWidth = 130;
            this.m_sep2_1.Name = "m_sep2_1";
            this.m_sep2_1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.m_tB_Art.Label = "Tabela de Artigos:";
            this.m_tB_Art.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Left;
            this.m_tB_Art.LabelWidth = 130;
            this.m_tB_Art.Name = "m_tB_Art";
            this.m_tB_Art.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.m_tB_UnL.Label = "Tabela de UnL:";
            this.m_tB_UnL.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Left;
            this.m_tB_UnL.LabelWidth = 130;
            this.m_tB_UnL.Name = "m_tB_UnL";
            this.m_tB_UnL.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.m_sep3.Height = 20;
            this.m_sep3.ItemBorder = Resco.Controls.DetailView.ItemBorder.None;
            this.m_sep3.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Left;
            this.m_sep3.LabelWidth = 130;
            this.m_sep3.Name = "m_sep3";
            this.m_sep3.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.m_tB_Rec.Label = "Tabela de Inventário:";
            this.m_tB_Rec.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Left;
            this.m_tB_Rec.LabelWidth = 130;
            this.m_tB_Rec.Name = "m_tB_Rec";
            this.m_tB_Rec.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.m_tB_RecDtlh.Label = "Tabela de Detalhe Inv.:";
            this.m_tB_RecDtlh.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Left;
            this.m_tB_RecDtlh.LabelWidth = 130;
            this.m_tB_RecDtlh.Name = "m_tB_RecDtlh";
            this.m_tB_RecDtlh.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.m_sep4.Height = 20;
            this.m_sep4.ItemBorder = Resco.Controls.DetailView.ItemBorder.None;
            this.m_sep4.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Left;
            this.m_sep4.LabelWidth = 130;
            this.m_sep4.Name = "m_sep4";
            this.m_sep4.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            base.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.White;
            base.ClientSize = new System.Drawing.Size(240, 320);
            base.ControlBox = false;
            base.Controls.Add(this.m_dtV);
            base.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            base.Location = new System.Drawing.Point(0, 0);
            base.MinimizeBox = false;
            base.Name = "Form_InfoDB";
            this.Text = "Info. B.D";
            base.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            base.ResumeLayout(false);
        }
    }
}
