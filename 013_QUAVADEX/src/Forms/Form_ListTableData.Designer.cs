using QUAVADEX.Ctrl;

namespace QUAVADEX.Forms {
    partial class Form_ListTableData {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.m_CtrlAdvListTableData = new CtrlAdvListTableData();
            this.m_CMnuDocTipo = new System.Windows.Forms.ContextMenu();
            this.m_CMnuDocTipo_Import = new System.Windows.Forms.MenuItem();
            this.m_CMnuDocTipo_Export = new System.Windows.Forms.MenuItem();
            this.m_CMnuDocTipo_New = new System.Windows.Forms.MenuItem();
            this.m_CMnuTerc = new System.Windows.Forms.ContextMenu();
            this.m_CMnuTercDetail = new System.Windows.Forms.MenuItem();
            this.m_CMnuTercCreate = new System.Windows.Forms.MenuItem();
            this.m_CMnuTercDelete = new System.Windows.Forms.MenuItem();
            this.m_CMnuArt = new System.Windows.Forms.ContextMenu();
            this.m_CMnuArtDetail = new System.Windows.Forms.MenuItem();
            this.m_CMnuArtCreate = new System.Windows.Forms.MenuItem();
            this.m_CMnuArtDelete = new System.Windows.Forms.MenuItem();
            this.SuspendLayout();
            // 
            // m_CtrlAdvListTableData
            // 
            this.m_CtrlAdvListTableData.BackColor = System.Drawing.SystemColors.Window;
            this.m_CtrlAdvListTableData.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_CtrlAdvListTableData.Location = new System.Drawing.Point(0, 0);
            this.m_CtrlAdvListTableData.LockFilter = false;
            this.m_CtrlAdvListTableData.Name = "m_CtrlAdvListTableData";
            this.m_CtrlAdvListTableData.Size = new System.Drawing.Size(240, 320);
            this.m_CtrlAdvListTableData.TabIndex = 0;
            // 
            // m_CMnuDocTipo
            // 
            this.m_CMnuDocTipo.MenuItems.Add(this.m_CMnuDocTipo_Import);
            this.m_CMnuDocTipo.MenuItems.Add(this.m_CMnuDocTipo_Export);
            this.m_CMnuDocTipo.MenuItems.Add(this.m_CMnuDocTipo_New);
            this.m_CMnuDocTipo.Popup += new System.EventHandler(this.m_CMnuDocTipo_Popup);
            // 
            // m_CMnuDocTipo_Import
            // 
            this.m_CMnuDocTipo_Import.Enabled = false;
            this.m_CMnuDocTipo_Import.Text = "&Importar do ficheiro";
            this.m_CMnuDocTipo_Import.Click += new System.EventHandler(this.m_CMnuDocTipo_Import_Click);
            // 
            // m_CMnuDocTipo_Export
            // 
            this.m_CMnuDocTipo_Export.Enabled = false;
            this.m_CMnuDocTipo_Export.Text = "&Exportar para ficheiro";
            this.m_CMnuDocTipo_Export.Click += new System.EventHandler(this.m_CMnuDocTipo_Export_Click);
            // 
            // m_CMnuDocTipo_New
            // 
            this.m_CMnuDocTipo_New.Enabled = false;
            this.m_CMnuDocTipo_New.Text = "&Criar série";
            this.m_CMnuDocTipo_New.Click += new System.EventHandler(this.m_CMnuDocTipo_New_Click);
            // 
            // m_CMnuTerc
            // 
            this.m_CMnuTerc.MenuItems.Add(this.m_CMnuTercDetail);
            this.m_CMnuTerc.MenuItems.Add(this.m_CMnuTercCreate);
            this.m_CMnuTerc.MenuItems.Add(this.m_CMnuTercDelete);
            this.m_CMnuTerc.Popup += new System.EventHandler(this.m_CMnuTerc_Popup);
            // 
            // m_CMnuTercDetail
            // 
            this.m_CMnuTercDetail.Enabled = false;
            this.m_CMnuTercDetail.Text = "&Detalhe";
            this.m_CMnuTercDetail.Click += new System.EventHandler(this.m_CMnuTercDetail_Click);
            // 
            // m_CMnuTercCreate
            // 
            this.m_CMnuTercCreate.Enabled = false;
            this.m_CMnuTercCreate.Text = "&Criar";
            this.m_CMnuTercCreate.Click += new System.EventHandler(this.m_CMnuTercCreate_Click);
            // 
            // m_CMnuTercDelete
            // 
            this.m_CMnuTercDelete.Enabled = false;
            this.m_CMnuTercDelete.Text = "&Eliminar";
            this.m_CMnuTercDelete.Click += new System.EventHandler(this.m_CMnuTercDelete_Click);
            // 
            // m_CMnuArt
            // 
            this.m_CMnuArt.MenuItems.Add(this.m_CMnuArtDetail);
            this.m_CMnuArt.MenuItems.Add(this.m_CMnuArtCreate);
            this.m_CMnuArt.MenuItems.Add(this.m_CMnuArtDelete);
            this.m_CMnuArt.Popup += new System.EventHandler(this.m_CMnuArt_Popup);
            // 
            // m_CMnuArtDetail
            // 
            this.m_CMnuArtDetail.Enabled = false;
            this.m_CMnuArtDetail.Text = "&Detalhe";
            this.m_CMnuArtDetail.Click += new System.EventHandler(this.m_CMnuArtDetail_Click);
            // 
            // m_CMnuArtCreate
            // 
            this.m_CMnuArtCreate.Enabled = false;
            this.m_CMnuArtCreate.Text = "&Criar";
            this.m_CMnuArtCreate.Click += new System.EventHandler(this.m_CMnuArtCreate_Click);
            // 
            // m_CMnuArtDelete
            // 
            this.m_CMnuArtDelete.Enabled = false;
            this.m_CMnuArtDelete.Text = "&Eliminar";
            this.m_CMnuArtDelete.Click += new System.EventHandler(this.m_CMnuArtDelete_Click);
            // 
            // Form_ListTableData
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(240, 320);
            this.ControlBox = false;
            this.Controls.Add(this.m_CtrlAdvListTableData);
            this.Location = new System.Drawing.Point(0, 0);
            this.MinimizeBox = false;
            this.Name = "Form_ListTableData";
            this.Text = "Form_ListTableData";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Closing += new System.ComponentModel.CancelEventHandler(this.Form_ListTableData_Closing);
            this.ResumeLayout(false);

        }

        #endregion

        private CtrlAdvListTableData m_CtrlAdvListTableData;

        private System.Windows.Forms.ContextMenu m_CMnuDocTipo;
        private System.Windows.Forms.MenuItem m_CMnuDocTipo_Import;
        private System.Windows.Forms.MenuItem m_CMnuDocTipo_Export;
        private System.Windows.Forms.MenuItem m_CMnuDocTipo_New;
        private System.Windows.Forms.ContextMenu m_CMnuTerc;
        private System.Windows.Forms.MenuItem m_CMnuTercDetail;
        private System.Windows.Forms.MenuItem m_CMnuTercDelete;
        private System.Windows.Forms.MenuItem m_CMnuTercCreate;
        private System.Windows.Forms.ContextMenu m_CMnuArt;
        private System.Windows.Forms.MenuItem m_CMnuArtDetail;
        private System.Windows.Forms.MenuItem m_CMnuArtCreate;
        private System.Windows.Forms.MenuItem m_CMnuArtDelete;
    }
}
