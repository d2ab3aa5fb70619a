namespace DraneTia.Forms
{
    partial class Form_ConfigAutoImportTbl
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private Resco.Controls.DetailView.DetailView m_dtV;
        private Resco.Controls.DetailView.Item m_iSepHeader;
        private Resco.Controls.DetailView.ItemCheckBox m_Art;
        private Resco.Controls.DetailView.ItemCheckBox m_Terc;
        private Resco.Controls.DetailView.ItemCheckBox m_DocStock;
        private Resco.Controls.DetailView.ItemCheckBox m_NeggAC;
        private Resco.Controls.DetailView.ItemCheckBox m_CC;
        private Resco.Controls.DetailView.ItemCheckBox m_CDU;
        private Resco.Controls.DetailView.ItemCheckBox m_CTpLista;
        private Resco.Controls.DetailView.ItemCheckBox m_MDescontos;
        private Resco.Controls.DetailView.ItemCheckBox m_MExpedicao;
        private Resco.Controls.DetailView.ItemCheckBox m_CPagamento;
        private Resco.Controls.DetailView.ItemCheckBox m_SitCli;
        private Resco.Controls.DetailView.ItemCheckBox m_TabFormulaMovArt;
        private Resco.Controls.DetailView.ItemCheckBox m_ArtGroup;
        private Resco.Controls.DetailView.ItemCheckBox m_ListCli;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_dtV = new Resco.Controls.DetailView.DetailView();
            this.m_iSepHeader = new Resco.Controls.DetailView.Item();
            this.m_Art = new Resco.Controls.DetailView.ItemCheckBox();
            this.m_Terc = new Resco.Controls.DetailView.ItemCheckBox();
            this.m_DocStock = new Resco.Controls.DetailView.ItemCheckBox();
            this.m_NeggAC = new Resco.Controls.DetailView.ItemCheckBox();
            this.m_CC = new Resco.Controls.DetailView.ItemCheckBox();
            this.m_CDU = new Resco.Controls.DetailView.ItemCheckBox();
            this.m_CTpLista = new Resco.Controls.DetailView.ItemCheckBox();
            this.m_MDescontos = new Resco.Controls.DetailView.ItemCheckBox();
            this.m_MExpedicao = new Resco.Controls.DetailView.ItemCheckBox();
            this.m_CPagamento = new Resco.Controls.DetailView.ItemCheckBox();
            this.m_TabFormulaMovArt = new Resco.Controls.DetailView.ItemCheckBox();
            this.m_SitCli = new Resco.Controls.DetailView.ItemCheckBox();
            this.m_ArtGroup = new Resco.Controls.DetailView.ItemCheckBox();
            this.m_ListCli = new Resco.Controls.DetailView.ItemCheckBox();
            this.SuspendLayout();
            this.m_dtV.BackColor = System.Drawing.Color.LightGray;
            this.m_dtV.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_dtV.GradientBackColor = new Resco.Controls.DetailView.GradientColor(System.Drawing.SystemColors.ControlLight, System.Drawing.Color.LightGray, Resco.Controls.DetailView.FillDirection.TopToBottom);
            this.m_dtV.Items.Add(this.m_iSepHeader);
            this.m_dtV.Items.Add(this.m_Art);
            this.m_dtV.Items.Add(this.m_Terc);
            this.m_dtV.Items.Add(this.m_DocStock);
            this.m_dtV.Items.Add(this.m_NeggAC);
            this.m_dtV.Items.Add(this.m_CC);
            this.m_dtV.Items.Add(this.m_CDU);
            this.m_dtV.Items.Add(this.m_CTpLista);
            this.m_dtV.Items.Add(this.m_MDescontos);
            this.m_dtV.Items.Add(this.m_MExpedicao);
            this.m_dtV.Items.Add(this.m_CPagamento);
            this.m_dtV.Items.Add(this.m_SitCli);
            this.m_dtV.Items.Add(this.m_TabFormulaMovArt);
            this.m_dtV.Items.Add(this.m_ArtGroup);
            this.m_dtV.Items.Add(this.m_ListCli);
            this.m_dtV.Location = new System.Drawing.Point(0, 0);
            this.m_dtV.Name = "m_dtV";
            this.m_dtV.PagerHeight = 25;
            this.m_dtV.PagesLocation = Resco.Controls.DetailView.RescoPagesLocation.Next;
            this.m_dtV.ScrollbarWidth = 3;
            this.m_dtV.SeparatorWidth = 1;
            this.m_dtV.Size = new System.Drawing.Size(240, 320);
            this.m_dtV.TabIndex = 0;
            this.m_dtV.TabStop = false;
            this.m_dtV.UseGradient = true;
            this.m_iSepHeader.Height = 0;
            this.m_iSepHeader.ItemBorder = Resco.Controls.DetailView.ItemBorder.None;
            this.m_iSepHeader.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Center;
            this.m_iSepHeader.LabelHeight = 20;
            this.m_iSepHeader.Name = "m_iSepHeader";
            this.m_iSepHeader.Style = Resco.Controls.DetailView.RescoItemStyle.Separator;
            this.m_Art.ItemBorder = Resco.Controls.DetailView.ItemBorder.Bottom;
            this.m_Art.LabelWidth = 0;
            this.m_Art.LineAlign = Resco.Controls.DetailView.VerticalAlignment.Top;
            this.m_Art.Name = "m_Art";
            this.m_Art.QuickChange = true;
            this.m_Art.Text = "Artigos";
            this.m_Art.ThreeState = false;
            this.m_Terc.ItemBorder = Resco.Controls.DetailView.ItemBorder.Bottom;
            this.m_Terc.LabelWidth = 0;
            this.m_Terc.LineAlign = Resco.Controls.DetailView.VerticalAlignment.Top;
            this.m_Terc.Name = "m_Terc";
            this.m_Terc.QuickChange = true;
            this.m_Terc.Text = "Terceiros";
            this.m_Terc.ThreeState = false;
            this.m_DocStock.ItemBorder = Resco.Controls.DetailView.ItemBorder.Bottom;
            this.m_DocStock.LabelWidth = 0;
            this.m_DocStock.LineAlign = Resco.Controls.DetailView.VerticalAlignment.Top;
            this.m_DocStock.Name = "m_DocStock";
            this.m_DocStock.QuickChange = true;
            this.m_DocStock.Text = "Documento de stock";
            this.m_DocStock.ThreeState = false;
            this.m_NeggAC.ItemBorder = Resco.Controls.DetailView.ItemBorder.Bottom;
            this.m_NeggAC.LabelWidth = 0;
            this.m_NeggAC.LineAlign = Resco.Controls.DetailView.VerticalAlignment.Top;
            this.m_NeggAC.Name = "m_NeggAC";
            this.m_NeggAC.QuickChange = true;
            this.m_NeggAC.Text = "Negociações Art/Cli";
            this.m_NeggAC.ThreeState = false;
            this.m_CC.ItemBorder = Resco.Controls.DetailView.ItemBorder.Bottom;
            this.m_CC.LabelWidth = 0;
            this.m_CC.LineAlign = Resco.Controls.DetailView.VerticalAlignment.Top;
            this.m_CC.Name = "m_CC";
            this.m_CC.QuickChange = true;
            this.m_CC.Text = "C.Corrente";
            this.m_CC.ThreeState = false;
            this.m_CDU.ItemBorder = Resco.Controls.DetailView.ItemBorder.Bottom;
            this.m_CDU.LabelWidth = 0;
            this.m_CDU.LineAlign = Resco.Controls.DetailView.VerticalAlignment.Top;
            this.m_CDU.Name = "m_CDU";
            this.m_CDU.QuickChange = true;
            this.m_CDU.Text = "Campos definidos por utilizador";
            this.m_CDU.ThreeState = false;
            this.m_CTpLista.ItemBorder = Resco.Controls.DetailView.ItemBorder.Bottom;
            this.m_CTpLista.LabelWidth = 0;
            this.m_CTpLista.LineAlign = Resco.Controls.DetailView.VerticalAlignment.Top;
            this.m_CTpLista.Name = "m_CTpLista";
            this.m_CTpLista.QuickChange = true;
            this.m_CTpLista.Text = "Campos tipo lista";
            this.m_CTpLista.ThreeState = false;
            this.m_MDescontos.ItemBorder = Resco.Controls.DetailView.ItemBorder.Bottom;
            this.m_MDescontos.LabelWidth = 0;
            this.m_MDescontos.LineAlign = Resco.Controls.DetailView.VerticalAlignment.Top;
            this.m_MDescontos.Name = "m_MDescontos";
            this.m_MDescontos.QuickChange = true;
            this.m_MDescontos.Text = "Matriz de descontos";
            this.m_MDescontos.ThreeState = false;
            this.m_MExpedicao.ItemBorder = Resco.Controls.DetailView.ItemBorder.Bottom;
            this.m_MExpedicao.LabelWidth = 0;
            this.m_MExpedicao.LineAlign = Resco.Controls.DetailView.VerticalAlignment.Top;
            this.m_MExpedicao.Name = "m_MExpedicao";
            this.m_MExpedicao.QuickChange = true;
            this.m_MExpedicao.Text = "Modos de expedição";
            this.m_MExpedicao.ThreeState = false;
            this.m_CPagamento.ItemBorder = Resco.Controls.DetailView.ItemBorder.Bottom;
            this.m_CPagamento.LabelWidth = 0;
            this.m_CPagamento.LineAlign = Resco.Controls.DetailView.VerticalAlignment.Top;
            this.m_CPagamento.Name = "m_CPagamento";
            this.m_CPagamento.QuickChange = true;
            this.m_CPagamento.Text = "Condições de pagamento";
            this.m_CPagamento.ThreeState = false;
            this.m_SitCli.ItemBorder = Resco.Controls.DetailView.ItemBorder.Bottom;
            this.m_SitCli.LabelWidth = 0;
            this.m_SitCli.LineAlign = Resco.Controls.DetailView.VerticalAlignment.Top;
            this.m_SitCli.Name = "m_SitCli";
            this.m_SitCli.QuickChange = true;
            this.m_SitCli.Text = "Situação Cliente";
            this.m_SitCli.ThreeState = false;
            this.m_TabFormulaMovArt.ItemBorder = Resco.Controls.DetailView.ItemBorder.Bottom;
            this.m_TabFormulaMovArt.LabelWidth = 0;
            this.m_TabFormulaMovArt.LineAlign = Resco.Controls.DetailView.VerticalAlignment.Top;
            this.m_TabFormulaMovArt.Name = "m_TabFormulaMovArt";
            this.m_TabFormulaMovArt.QuickChange = true;
            this.m_TabFormulaMovArt.Text = "Formulas Movimentação Artigos";
            this.m_TabFormulaMovArt.ThreeState = false;
            this.m_ArtGroup.ItemBorder = Resco.Controls.DetailView.ItemBorder.Bottom;
            this.m_ArtGroup.LabelWidth = 0;
            this.m_ArtGroup.LineAlign = Resco.Controls.DetailView.VerticalAlignment.Top;
            this.m_ArtGroup.Name = "m_ArtGroup";
            this.m_ArtGroup.QuickChange = true;
            this.m_ArtGroup.Text = "Grupo de artigos";
            this.m_ArtGroup.ThreeState = false;
            this.m_ListCli.ItemBorder = Resco.Controls.DetailView.ItemBorder.Bottom;
            this.m_ListCli.LabelWidth = 0;
            this.m_ListCli.LineAlign = Resco.Controls.DetailView.VerticalAlignment.Top;
            this.m_ListCli.Name = "m_ListCli";
            this.m_ListCli.QuickChange = true;
            this.m_ListCli.Text = "Lista de clientes";
            this.m_ListCli.ThreeState = false;
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.Black;
            this.ClientSize = new System.Drawing.Size(240, 320);
            this.Controls.Add(this.m_dtV);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Location = new System.Drawing.Point(0, 0);
            this.Name = "Form_ConfigAutoImportTbl";
            this.Text = "Documento";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Closing += new System.ComponentModel.CancelEventHandler(this.Form_Closing);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
