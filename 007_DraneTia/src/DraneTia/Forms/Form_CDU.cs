using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using QUAVADEX.BD.TBL;
using QUAVADEX.Forms;
using QUAVADEX.Util;

namespace DraneTia.Forms
{
    public class Form_CDU : Form_Base
    {
        #region Form Components
        private IContainer components;
        private QUAVADEX.Ctrl.CDUControl m_CDU_ctrl;
        #endregion

        #region Inicialização
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.m_CDU_ctrl = new QUAVADEX.Ctrl.CDUControl();
            this.SuspendLayout();
            // 
            // m_CDU_ctrl
            // 
            this.m_CDU_ctrl.BackColor = System.Drawing.Color.LightGray;
            this.m_CDU_ctrl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_CDU_ctrl.Location = new System.Drawing.Point(0, 0);
            this.m_CDU_ctrl.Name = "m_CDU_ctrl";
            this.m_CDU_ctrl.Size = new System.Drawing.Size(240, 320);
            this.m_CDU_ctrl.TabIndex = 0;
            // 
            // Form_CDU
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(240, 320);
            this.Controls.Add(this.m_CDU_ctrl);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Location = new System.Drawing.Point(0, 0);
            this.Name = "Form_CDU";
            this.Text = "Form_CDU";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.ResumeLayout(false);
        }
        #endregion

        #region CDU - DATA MEMBERS
        /// <summary>
        /// Number da tabela de destino da linha de Observação.
        /// </summary>
        private Int16 m_tableNr;

        /// <summary>
        /// Type da tabela de destino da linha de Observação.
        /// </summary>
        private Int16 m_tableTp;

        /// <summary>
        /// String de conexão com o banco de dados Compact.
        /// </summary>
        private string myConnectionString;

        /// <summary>
        /// Lista de linhas de observação
        /// </summary>
        private List<TBLDocObs.RecordEx> m_lstRecords;
        #endregion CDU
        #region Construtor
        public Form_CDU(Int16 m_tableTp, Int16 tableNr) : this(m_tableTp, tableNr, Ctx.NaoRegistrado) { }

        /// <summary>
        /// Construtor do formulário.
        /// </summary>
        public Form_CDU(Int16 tableTp, Int16 tableNr, Ctx ctx)
            : base("CDU's")
        {
            // The wait cursor stays until binding finishes at the end of the constructor.
            Cursor.Current = Cursors.WaitCursor;

            // chama o inicializador dos controles visuais.
            InitializeComponent();
            // top menu, bottom menu, keyboard, CDU's
            SetChildIndex(new Control[] { m_tBarWinMenuTop, m_tBarWinMenuBottom, m_PnKB, m_CDU_ctrl });

            HideTBarWinMenuBottomLeftIconDeactivated();

            #region PIVOTAR NAS REFERÊNCIA DE BANCO DE DADOS
            #region Connection String

            myConnectionString =
                "Data source = " + PDARegistry.DBPathFull + ";";

            #endregion
            #region Sql Command
            m_lstRecords = new List<TBLDocObs.RecordEx>();

            #endregion
            #endregion Data

            this.m_tableNr = tableNr;
            this.m_tableTp = tableTp;
            this.m_CDU_ctrl.TableNr = tableNr;
            this.m_CDU_ctrl.TableTp = tableTp;

            // The empty list must be set before BoundControl, which returns the list that is kept.
            this.m_CDU_ctrl.LstDocObs = m_lstRecords;

            m_lstRecords = this.m_CDU_ctrl.BoundControl();

            Cursor.Current = Cursors.Default;
        }
        #endregion

        #region Métodos

        /// <summary>
        /// Função que trata o evento de entrada do mouse em umo item de menu.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">Argumentos do evento.</param>
        protected override void m_tBarWinMenuTop_ItemEntered(object sender, EventArgs e)
        {
            if (m_tBarWinMenuTop.SelectedIndex < 0)
            {
                return;
            }
            #region iClose:
            TBarTop index = (TBarTop)m_tBarWinMenuTop.SelectedIndex;

            if (index == TBarTop.iClose)
            {
                // Closing from the top menu always returns OK, so the caller reads the records
                // with GetRecords.
                DialogResult = DialogResult.OK;
            }
            #endregion iClose
            base.m_tBarWinMenuTop_ItemEntered(sender, e);
        }

        /// <summary>
        /// Recebe os registros de observações vindas do formulário chamador.
        /// </summary>
        /// <param name="m_arrDocObs">Registros de observação.</param>
        public void SetRecords(List<TBLDocObs.RecordEx> m_arrDocObs)
        {
            // Null or empty input leaves the current records untouched.
            if (m_arrDocObs == null)
                return;

            if (m_arrDocObs.Count == 0)
                return;

            // Records are replaced only when the count matches what BoundControl produced;
            // otherwise the incoming list is ignored and the data is not reloaded.
            if (this.m_CDU_ctrl.LstDocObs.Count != m_arrDocObs.Count)
                return;
                this.m_CDU_ctrl.LstDocObs = m_arrDocObs;

            this.m_CDU_ctrl.LoadCDUData();
        }

        /// <summary>
        /// Retorna os registros gerados pelo preenchimento do controle de CDU.
        /// </summary>
        /// <returns>Retorna os registros gerados pelo preenchimento do controle de CDU.</returns>
        public List<TBLDocObs.RecordEx> GetRecords() { return this.m_CDU_ctrl.GetRecords(); }

        #endregion
    }
}
