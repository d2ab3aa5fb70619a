using Resco.Controls.DetailView;
using Resco.Controls.NumericUpDown;
using System.Drawing;
using System.Windows.Forms;

namespace DraneTia.Forms
{
    partial class Form_LanDetail
    {
        private System.ComponentModel.IContainer components = null;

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
        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.m_dtvLan = new Resco.Controls.DetailView.DetailView();
            this.m_Sep1 = new Resco.Controls.DetailView.Item();
            this.m_CodArt = new Resco.Controls.DetailView.Item();
            this.m_Qtd = new Resco.Controls.DetailView.ItemNumeric();
            this.m_QtdB = new Resco.Controls.DetailView.ItemNumeric();
            this.m_QtdA = new Resco.Controls.DetailView.ItemNumeric();
            this.m_TxIVA = new Resco.Controls.DetailView.ItemNumeric();
            this.m_UniB = new Resco.Controls.DetailView.ItemNumeric();
            this.m_UniL = new Resco.Controls.DetailView.ItemNumeric();
            this.m_Design = new Resco.Controls.DetailView.ItemTextBox();
            this.m_Obs = new Resco.Controls.DetailView.ItemTextBox();
            this.m_Descnt = new Resco.Controls.DetailView.ItemNumeric();
            this.m_Descnt1 = new Resco.Controls.DetailView.ItemNumeric();
            this.m_Descnt2 = new Resco.Controls.DetailView.ItemNumeric();
            this.m_Descnt3 = new Resco.Controls.DetailView.ItemNumeric();
            this.m_Descnt4 = new Resco.Controls.DetailView.ItemNumeric();
            this.m_Descnt5 = new Resco.Controls.DetailView.ItemNumeric();
            this.m_Descnt6 = new Resco.Controls.DetailView.ItemNumeric();
            this.m_Descnt7 = new Resco.Controls.DetailView.ItemNumeric();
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
            this.m_dtvLan.Items.Add(this.m_CodArt);
            this.m_dtvLan.Items.Add(this.m_Qtd);
            this.m_dtvLan.Items.Add(this.m_QtdB);
            this.m_dtvLan.Items.Add(this.m_QtdA);
            this.m_dtvLan.Items.Add(this.m_TxIVA);
            this.m_dtvLan.Items.Add(this.m_UniB);
            this.m_dtvLan.Items.Add(this.m_UniL);
            this.m_dtvLan.Items.Add(this.m_Design);
            this.m_dtvLan.Items.Add(this.m_Obs);
            this.m_dtvLan.Items.Add(this.m_Descnt);
            this.m_dtvLan.Items.Add(this.m_Descnt1);
            this.m_dtvLan.Items.Add(this.m_Descnt2);
            this.m_dtvLan.Items.Add(this.m_Descnt3);
            this.m_dtvLan.Items.Add(this.m_Descnt4);
            this.m_dtvLan.Items.Add(this.m_Descnt5);
            this.m_dtvLan.Items.Add(this.m_Descnt6);
            this.m_dtvLan.Items.Add(this.m_Descnt7);
            this.m_dtvLan.Items.Add(this.m_Sep2);
            this.m_dtvLan.Items.Add(this.m_CDU);
            this.m_dtvLan.Items.Add(this.m_Sep3);
            this.m_dtvLan.Items.Add(this.m_FormulaMovArt);
            this.m_dtvLan.Items.Add(this.m_CheckBoxBonus);
            this.m_dtvLan.LabelWidth = 62;
            this.m_dtvLan.Location = new System.Drawing.Point(0, 0);
            this.m_dtvLan.Name = "m_dtvLan";
            this.m_dtvLan.PagesLocation = Resco.Controls.DetailView.RescoPagesLocation.Bottom;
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
            this.m_Sep1.Style = Resco.Controls.DetailView.RescoItemStyle.Flat;
            // 
            // m_CodArt
            // 
            this.m_CodArt.Height = 0;
            this.m_CodArt.ItemBorder = Resco.Controls.DetailView.ItemBorder.None;
            this.m_CodArt.Label = "23000000026";
            this.m_CodArt.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Center;
            this.m_CodArt.LabelBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(186)))), ((int)(((byte)(139)))));
            this.m_CodArt.LabelFont = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.m_CodArt.Name = "m_CodArt";
            this.m_CodArt.Style = Resco.Controls.DetailView.RescoItemStyle.Flat;
            // 
            // m_Qtd
            // 
            this.m_Qtd.DataMember = "Qtd";
            this.m_Qtd.DecimalPlaces = 3;
            this.m_Qtd.DisplayFormat = "{0:0.000}";
            this.m_Qtd.Height = 20;
            this.m_Qtd.Label = "Qtd.:";
            this.m_Qtd.Maximum = 1000000000m;
            this.m_Qtd.Minimum = -1000000000m;
            this.m_Qtd.Name = "m_Qtd";
            this.m_Qtd.NoneText = "";
            this.m_Qtd.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.m_Qtd.UpDownAlign = Resco.Controls.NumericUpDown.UpDownAlignment.Left;
            // 
            // m_QtdB
            // 
            this.m_QtdB.DataMember = "QtdBonus";
            this.m_QtdB.DecimalPlaces = 3;
            this.m_QtdB.DisplayFormat = "{0:0.000}";
            this.m_QtdB.Height = 20;
            this.m_QtdB.Label = "Bónus:";
            this.m_QtdB.Maximum = 1000000000m;
            this.m_QtdB.Minimum = -1000000000m;
            this.m_QtdB.Name = "m_QtdB";
            this.m_QtdB.NoneText = "";
            this.m_QtdB.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.m_QtdB.UpDownAlign = Resco.Controls.NumericUpDown.UpDownAlignment.Left;
            // 
            // m_QtdA
            // 
            this.m_QtdA.DataMember = "QtdA";
            this.m_QtdA.Height = 20;
            this.m_QtdA.Label = "QtdA.:";
            this.m_QtdA.Maximum = 1000000000m;
            this.m_QtdA.Name = "m_QtdA";
            this.m_QtdA.NoneText = "";
            this.m_QtdA.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.m_QtdA.UpDownAlign = Resco.Controls.NumericUpDown.UpDownAlignment.Left;
            // 
            // m_TxIVA
            // 
            this.m_TxIVA.DataMember = "TxIVA";
            this.m_TxIVA.DisplayFormat = "{0}%";
            this.m_TxIVA.Enabled = false;
            this.m_TxIVA.Height = 20;
            this.m_TxIVA.Label = "IVA:";
            this.m_TxIVA.Name = "m_TxIVA";
            this.m_TxIVA.NoneText = "";
            this.m_TxIVA.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.m_TxIVA.UpDownAlign = Resco.Controls.NumericUpDown.UpDownAlignment.Left;
            // 
            // m_UniB
            // 
            this.m_UniB.DataMember = "UniB";
            this.m_UniB.DecimalPlaces = 3;
            this.m_UniB.DisplayFormat = "{0:0.00}€";
            this.m_UniB.Height = 20;
            this.m_UniB.Label = "Uni. Bruto:";
            this.m_UniB.Maximum = 1000000000m;
            this.m_UniB.Minimum = -1000000000m;
            this.m_UniB.Name = "m_UniB";
            this.m_UniB.NoneText = "";
            this.m_UniB.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.m_UniB.UpDownAlign = Resco.Controls.NumericUpDown.UpDownAlignment.Left;
            // 
            // m_UniL
            // 
            this.m_UniL.DataMember = "UniL";
            this.m_UniL.DecimalPlaces = 3;
            this.m_UniL.DisplayFormat = "{0:0.00}€";
            this.m_UniL.Enabled = false;
            this.m_UniL.Height = 20;
            this.m_UniL.Label = "Total. Líqui.:";
            this.m_UniL.Maximum = 1000000000m;
            this.m_UniL.Minimum = -1000000000m;
            this.m_UniL.Name = "m_UniL";
            this.m_UniL.NoneText = "";
            this.m_UniL.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.m_UniL.UpDownAlign = Resco.Controls.NumericUpDown.UpDownAlignment.Left;
            // 
            // m_Design
            // 
            this.m_Design.DataMember = "Design";
            this.m_Design.Enabled = false;
            this.m_Design.Height = 20;
            this.m_Design.Label = "Descrição:";
            this.m_Design.MaxLength = 32;
            this.m_Design.MultiLine = true;
            this.m_Design.Name = "m_Design";
            this.m_Design.ReadOnly = true;
            // 
            // m_Obs
            // 
            this.m_Obs.DataMember = "Obs";
            this.m_Obs.Height = 20;
            this.m_Obs.Label = "Obs.:";
            this.m_Obs.MaxLength = 32;
            this.m_Obs.MultiLine = true;
            this.m_Obs.Name = "m_Obs";
            // 
            // m_Descnt
            // 
            this.m_Descnt.DataMember = "Desconto";
            this.m_Descnt.DecimalPlaces = 2;
            this.m_Descnt.DisplayFormat = "{0:0.00}%";
            this.m_Descnt.Height = 20;
            this.m_Descnt.Label = "Desc1.:";
            this.m_Descnt.Name = "m_Descnt";
            this.m_Descnt.NoneText = "";
            this.m_Descnt.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.m_Descnt.UpDownAlign = Resco.Controls.NumericUpDown.UpDownAlignment.Left;
            // 
            // m_Descnt1
            // 
            this.m_Descnt1.DataMember = "Desconto1";
            this.m_Descnt1.DecimalPlaces = 2;
            this.m_Descnt1.DisplayFormat = "{0:0.00}%";
            this.m_Descnt1.Height = 20;
            this.m_Descnt1.Label = "Desc2.:";
            this.m_Descnt1.Name = "m_Descnt1";
            this.m_Descnt1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.m_Descnt1.UpDownAlign = Resco.Controls.NumericUpDown.UpDownAlignment.Left;
            // 
            // m_Descnt2
            // 
            this.m_Descnt2.DataMember = "Desconto2";
            this.m_Descnt2.DecimalPlaces = 2;
            this.m_Descnt2.DisplayFormat = "{0:0.00}%";
            this.m_Descnt2.Height = 20;
            this.m_Descnt2.Label = "Desc3.:";
            this.m_Descnt2.Name = "m_Descnt2";
            this.m_Descnt2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.m_Descnt2.UpDownAlign = Resco.Controls.NumericUpDown.UpDownAlignment.Left;
            // 
            // m_Descnt3
            // 
            this.m_Descnt3.DataMember = "Desconto3";
            this.m_Descnt3.DecimalPlaces = 2;
            this.m_Descnt3.DisplayFormat = "{0:0.00}%";
            this.m_Descnt3.Height = 20;
            this.m_Descnt3.Label = "Desc4.:";
            this.m_Descnt3.Name = "m_Descnt3";
            this.m_Descnt3.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.m_Descnt3.UpDownAlign = Resco.Controls.NumericUpDown.UpDownAlignment.Left;
            // 
            // m_Descnt4
            // 
            this.m_Descnt4.DataMember = "Desconto4";
            this.m_Descnt4.DecimalPlaces = 2;
            this.m_Descnt4.DisplayFormat = "{0:0.00}%";
            this.m_Descnt4.Height = 20;
            this.m_Descnt4.Label = "Desc5.:";
            this.m_Descnt4.Name = "m_Descnt4";
            this.m_Descnt4.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.m_Descnt4.UpDownAlign = Resco.Controls.NumericUpDown.UpDownAlignment.Left;
            // 
            // m_Descnt5
            // 
            this.m_Descnt5.DataMember = "Desconto5";
            this.m_Descnt5.DecimalPlaces = 2;
            this.m_Descnt5.DisplayFormat = "{0:0.00}%";
            this.m_Descnt5.Height = 20;
            this.m_Descnt5.Label = "Desc6.:";
            this.m_Descnt5.Name = "m_Descnt5";
            this.m_Descnt5.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.m_Descnt5.UpDownAlign = Resco.Controls.NumericUpDown.UpDownAlignment.Left;
            // 
            // m_Descnt6
            // 
            this.m_Descnt6.DataMember = "Desconto6";
            this.m_Descnt6.DecimalPlaces = 2;
            this.m_Descnt6.DisplayFormat = "{0:0.00}%";
            this.m_Descnt6.Height = 20;
            this.m_Descnt6.Label = "Desc7.:";
            this.m_Descnt6.Name = "m_Descnt6";
            this.m_Descnt6.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.m_Descnt6.UpDownAlign = Resco.Controls.NumericUpDown.UpDownAlignment.Left;
            // 
            // m_Descnt7
            // 
            this.m_Descnt7.DataMember = "Desconto7";
            this.m_Descnt7.DecimalPlaces = 2;
            this.m_Descnt7.DisplayFormat = "{0:0.00}%";
            this.m_Descnt7.Height = 20;
            this.m_Descnt7.Label = "Desc8.:";
            this.m_Descnt7.Name = "m_Descnt7";
            this.m_Descnt7.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.m_Descnt7.UpDownAlign = Resco.Controls.NumericUpDown.UpDownAlignment.Left;
            // 
            // m_Sep2
            // 
            this.m_Sep2.Enabled = false;
            this.m_Sep2.ItemBorder = Resco.Controls.DetailView.ItemBorder.None;
            this.m_Sep2.ItemWidth = 62;
            this.m_Sep2.Name = "m_Sep2";
            // 
            // m_CDU
            // 
            this.m_CDU.ButtonLike = true;
            this.m_CDU.Height = 20;
            this.m_CDU.LabelHeight = 10;
            this.m_CDU.LineAlign = Resco.Controls.DetailView.VerticalAlignment.Middle;
            this.m_CDU.Name = "m_CDU";
            this.m_CDU.NewLine = false;
            this.m_CDU.Style = Resco.Controls.DetailView.RescoItemStyle.Flat;
            this.m_CDU.Text = "CDU\'s";
            this.m_CDU.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // m_Sep3
            // 
            this.m_Sep3.Enabled = false;
            this.m_Sep3.ItemBorder = Resco.Controls.DetailView.ItemBorder.None;
            this.m_Sep3.ItemWidth = 62;
            this.m_Sep3.Name = "m_Sep3";
            // 
            // m_FormulaMovArt
            // 
            this.m_FormulaMovArt.ButtonLike = true;
            this.m_FormulaMovArt.Height = 20;
            this.m_FormulaMovArt.LabelHeight = 10;
            this.m_FormulaMovArt.LineAlign = Resco.Controls.DetailView.VerticalAlignment.Middle;
            this.m_FormulaMovArt.Name = "m_FormulaMovArt";
            this.m_FormulaMovArt.NewLine = false;
            this.m_FormulaMovArt.Style = Resco.Controls.DetailView.RescoItemStyle.Flat;
            this.m_FormulaMovArt.Text = "Dimensões";
            this.m_FormulaMovArt.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // m_CheckBoxBonus
            // 
            this.m_CheckBoxBonus.ItemBorder = Resco.Controls.DetailView.ItemBorder.Underline;
            this.m_CheckBoxBonus.ItemWidth = 240;
            this.m_CheckBoxBonus.LabelHeight = 0;
            this.m_CheckBoxBonus.Name = "m_CheckBoxBonus";
            this.m_CheckBoxBonus.QuickChange = true;
            this.m_CheckBoxBonus.Style = Resco.Controls.DetailView.RescoItemStyle.Flat;
            this.m_CheckBoxBonus.Text = "Bónus";
            this.m_CheckBoxBonus.ThreeState = false;
            // 
            // Form_LanDetail
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.Black;
            this.ClientSize = new System.Drawing.Size(240, 320);
            this.Controls.Add(this.m_dtvLan);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Location = new System.Drawing.Point(0, 0);
            this.Name = "Form_LanDetail";
            this.Text = "Detalhe do lançamento";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.ResumeLayout(false);

        }

        #endregion
        private Resco.Controls.DetailView.DetailView m_dtvLan;
        private Item m_Sep1;
        private Item m_CodArt;
        private ItemNumeric m_Qtd;
        private ItemNumeric m_QtdB;
        private ItemNumeric m_QtdA;
        private ItemNumeric m_TxIVA;
        private ItemNumeric m_UniB;
        private ItemNumeric m_UniL;
        private ItemTextBox m_Design;
        private ItemTextBox m_Obs;
        private ItemNumeric m_Descnt;
        private ItemNumeric m_Descnt1;
        private ItemNumeric m_Descnt2;
        private ItemNumeric m_Descnt3;
        private ItemNumeric m_Descnt4;
        private ItemNumeric m_Descnt5;
        private ItemNumeric m_Descnt6;
        private ItemNumeric m_Descnt7;
        private Item m_Sep2;
        private ItemLink m_CDU;
        private Item m_Sep3;
        private ItemLink m_FormulaMovArt;
        private ItemCheckBox m_CheckBoxBonus;





    }
}
