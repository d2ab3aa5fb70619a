namespace DraneTia.Forms {
    partial class Form_RemoteQry {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            this.m_sgridRqryResult = new Resco.Controls.SmartGrid.SmartGrid();
            this.m_dvRQry = new Resco.Controls.DetailView.DetailView();
            this.m_dvRQry_iCboxQryLabelID = new Resco.Controls.DetailView.ItemComboBox();
            this.m_dvRQry_iSep1 = new Resco.Controls.DetailView.Item();
            this.SuspendLayout();
            // 
            // m_sgridRqryResult
            // 
            this.m_sgridRqryResult.AlternatingBackColor = System.Drawing.Color.LightGray;
            this.m_sgridRqryResult.BackColor = System.Drawing.Color.Gainsboro;
            this.m_sgridRqryResult.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_sgridRqryResult.FullRowSelect = true;
            this.m_sgridRqryResult.HeaderVistaStyle = true;
            this.m_sgridRqryResult.KeyNavigation = true;
            this.m_sgridRqryResult.Location = new System.Drawing.Point(0, 128);
            this.m_sgridRqryResult.Name = "m_sgridRqryResult";
            this.m_sgridRqryResult.ScrollHeight = 10;
            this.m_sgridRqryResult.ScrollWidth = 10;
            this.m_sgridRqryResult.SelectionVistaStyle = true;
            this.m_sgridRqryResult.Size = new System.Drawing.Size(240, 129);
            this.m_sgridRqryResult.TabIndex = 3;
            this.m_sgridRqryResult.Text = "Resultados";
            this.m_sgridRqryResult.TouchScrollDirection = Resco.Controls.SmartGrid.TouchScrollDirection.Vertical;
            this.m_sgridRqryResult.TouchScrolling = true;
            // 
            // m_dvRQry
            // 
            this.m_dvRQry.BackColor = System.Drawing.SystemColors.Window;
            this.m_dvRQry.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_dvRQry.GradientBackColor = new Resco.Controls.DetailView.GradientColor(System.Drawing.Color.White, System.Drawing.Color.LightGray, Resco.Controls.DetailView.FillDirection.Vertical);
            this.m_dvRQry.Items.Add(this.m_dvRQry_iCboxQryLabelID);
            this.m_dvRQry.Items.Add(this.m_dvRQry_iSep1);
            this.m_dvRQry.LabelWidth = 0;
            this.m_dvRQry.Location = new System.Drawing.Point(0, 0);
            this.m_dvRQry.Name = "m_dvRQry";
            this.m_dvRQry.ScrollbarWidth = 0;
            this.m_dvRQry.Size = new System.Drawing.Size(240, 128);
            this.m_dvRQry.TabIndex = 2;
            this.m_dvRQry.TabStop = false;
            this.m_dvRQry.TouchScrolling = true;
            this.m_dvRQry.UseGradient = true;
            // 
            // m_dvRQry_iCboxQryLabelID
            // 
            this.m_dvRQry_iCboxQryLabelID.DropDownStyle = Resco.Controls.DetailView.RescoComboBoxStyle.DropDownList;
            this.m_dvRQry_iCboxQryLabelID.Height = 20;
            this.m_dvRQry_iCboxQryLabelID.ItemBorder = Resco.Controls.DetailView.ItemBorder.Underline;
            this.m_dvRQry_iCboxQryLabelID.Label = "Query";
            this.m_dvRQry_iCboxQryLabelID.Name = "m_dvRQry_iCboxQryLabelID";
            // 
            // m_dvRQry_iSep1
            // 
            this.m_dvRQry_iSep1.Height = 10;
            this.m_dvRQry_iSep1.ItemBorder = Resco.Controls.DetailView.ItemBorder.None;
            this.m_dvRQry_iSep1.Name = "m_dvRQry_iSep1";
            // 
            // Form_RemoteQry
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(240, 320);
            this.Controls.Add(this.m_sgridRqryResult);
            this.Controls.Add(this.m_dvRQry);
            this.Location = new System.Drawing.Point(0, 0);
            this.MinimizeBox = false;
            this.Name = "Form_RemoteQry";
            this.Text = "Form_RemoteQry";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.ResumeLayout(false);
        }

        private Resco.Controls.SmartGrid.SmartGrid m_sgridRqryResult;
        private Resco.Controls.DetailView.DetailView m_dvRQry;
        private Resco.Controls.DetailView.ItemComboBox m_dvRQry_iCboxQryLabelID;
        private Resco.Controls.DetailView.Item m_dvRQry_iSep1;
    }
}
