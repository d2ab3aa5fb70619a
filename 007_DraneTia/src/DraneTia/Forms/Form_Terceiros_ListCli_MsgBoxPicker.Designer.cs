namespace DraneTia.Forms {
    partial class Form_Terceiros_ListCli_MsgBoxPicker {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            this.m_dv = new Resco.Controls.DetailView.DetailView();
            this.m_dviCbLista = new Resco.Controls.DetailView.ItemComboBox();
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
            this.m_dv.Items.Add(this.m_dviCbLista);
            this.m_dv.Items.Add(this.item1);
            this.m_dv.Items.Add(this.m_BtnOK);
            this.m_dv.Items.Add(this.m_BtnCancel);
            this.m_dv.Location = new System.Drawing.Point(0, 0);
            this.m_dv.Name = "m_dv";
            this.m_dv.PagesLocation = Resco.Controls.DetailView.RescoPagesLocation.Bottom;
            this.m_dv.Size = new System.Drawing.Size(200, 90);
            this.m_dv.TabIndex = 0;
            this.m_dv.TabStop = false;
            this.m_dv.UseGradient = true;
            // 
            // m_dviCbLista
            // 
            this.m_dviCbLista.DropDownStyle = Resco.Controls.DetailView.RescoComboBoxStyle.DropDownList;
            this.m_dviCbLista.Height = 20;
            this.m_dviCbLista.ItemWidth = 200;
            this.m_dviCbLista.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Center;
            this.m_dviCbLista.LabelFont = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.m_dviCbLista.Name = "m_dviCbLista";
            this.m_dviCbLista.Style = Resco.Controls.DetailView.RescoItemStyle.LabelRight;
            // 
            // item1
            // 
            this.item1.Height = 20;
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
            // Form_PickListCli
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.CenterFormOnScreen = true;
            this.ClientSize = new System.Drawing.Size(200, 90);
            this.ControlBox = false;
            this.Controls.Add(this.m_dv);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "Form_PickListCli";
            this.Text = "Lista de clientes:";
            this.ResumeLayout(false);
        }

        private Resco.Controls.DetailView.DetailView m_dv;
        private Resco.Controls.DetailView.ItemComboBox m_dviCbLista;
        private Resco.Controls.DetailView.Item item1;
        private Resco.Controls.DetailView.ItemLink m_BtnOK;
        private Resco.Controls.DetailView.ItemLink m_BtnCancel;
        private System.Drawing.SizeF m_AutoScaleFactor;
    }
}
