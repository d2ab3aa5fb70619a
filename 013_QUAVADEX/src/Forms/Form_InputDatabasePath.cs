/*
 * Shows a dialog where the user types a database directory and checks that path when OK is chosen
 * on the bottom toolbar. A valid entry closes the dialog with DialogResult.OK, and the text is
 * then available through Path. Cancel closes it with DialogResult.Cancel. A rejected entry shows
 * an error tooltip on the field, and the next edit clears that tooltip.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Data.SqlServerCe;
using System.Xml.Serialization;
using System.Drawing;
using Resco.Controls.DetailView;
using System.IO;
using QUAVADEX;
using RALTAREL.BD;

namespace QUAVADEX.Forms
{
    public class Form_InputDatabasePath : Form_Base
    {
        private System.ComponentModel.IContainer components;
        private Resco.Controls.DetailView.DetailView m_dv;
        private Resco.Controls.DetailView.ItemTextBox m_iInput;

        #region construction
        public Form_InputDatabasePath()
            : base("diretoria da base de dados")
        {
            this.InitializeComponent();
            this.InitComponent();
        }

        private void InitComponent()
        {
            this.SetChildIndex(new System.Windows.Forms.Control[] { m_tBarWinMenuTop, m_tBarWinMenuBottom, m_PnKB, m_dv });
            this.SetLeftBottomItem("m_OK", "OK");
            this.SetRightBottomItem("m_Cancel", "Cancelar");         
            // Without this subscription, an error tooltip from a rejected OK would stay visible
            // while the user corrects the text.
            m_iInput.Changed += new ItemEventHandler(m_iInput_Changed); 
        }



        void m_iInput_Changed(object sender, ItemEventArgs e)
        {
                this.SetToolTipErr(m_iInput, string.Empty);
        }

        #endregion
        #region property
        /// <summary>
        /// Assigned on every OK press before validation, so it can hold rejected text; read it only
        /// after DialogResult.OK.
        /// </summary>
        public string Path
        {
            get;
            private set;
        }
        #endregion

        #region Handler
        protected override void m_tBarWinMenuBottom_ItemEntered(object sender, EventArgs e)
        {
            // A negative index means no toolbar item is selected, so there is nothing to handle.
            if (this.m_tBarWinMenuBottom.SelectedIndex < 0)
            {
                return;
            }
            switch ((Form_Base.TBarBottom)this.m_tBarWinMenuBottom.SelectedIndex)
            {
                case Form_Base.TBarBottom.iLeft: //OK
                    // Checks stop at the first failure: null, empty, a character
                    // ConnStr.HasInvalidChar rejects, then GetDirectoryName returning null, which
                    // it does for a root such as "\".
                    if ((Path = m_iInput.Text) == null || string.IsNullOrEmpty(Path) || ConnStr.HasInvalidChar(Path) || System.IO.Path.GetDirectoryName(Path) == null)
                    {
                        this.SetToolTipErr(m_iInput, @"Caminho inválido");
                        return;
                    }
                    // Setting DialogResult on a modally shown form closes it.
                    base.DialogResult = DialogResult.OK;
                    break;
                case Form_Base.TBarBottom.iRight: //Cancel
                    base.DialogResult = DialogResult.Cancel;
                    break;
                default:
                    // Any other toolbar item gets the base form's handling.
                    base.m_tBarWinMenuBottom_ItemEntered(sender, e);
                    break;
            }
        }

       
        #endregion

        #region Windows Designer
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_dv = new Resco.Controls.DetailView.DetailView();
            this.m_iInput = new Resco.Controls.DetailView.ItemTextBox();
            this.SuspendLayout();
            // 
            // m_dv
            // 
            this.m_dv.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_dv.GradientBackColor = new Resco.Controls.DetailView.GradientColor(System.Drawing.Color.White, System.Drawing.Color.LightGray, Resco.Controls.DetailView.FillDirection.Horizontal);
            this.m_dv.Items.Add(this.m_iInput);
            this.m_dv.Location = new System.Drawing.Point(0, 0);
            this.m_dv.Name = "m_dv";
            this.m_dv.Size = new System.Drawing.Size(240, 320);
            this.m_dv.TabIndex = 0;
            this.m_dv.UseGradient = true;
            // 
            // m_iInput
            // 
            this.m_iInput.Height = 20;
            this.m_iInput.Label = "Directoria da B.D.";
            this.m_iInput.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Center;
            this.m_iInput.LabelHeight = 20;
            this.m_iInput.Name = "m_iInput";
            this.m_iInput.Style = Resco.Controls.DetailView.RescoItemStyle.Office3;
            // 
            // Form_InputDatabasePath
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(240, 320);
            this.Controls.Add(this.m_dv);
            this.Location = new System.Drawing.Point(0, 0);
            this.MinimizeBox = false;
            this.Name = "Form_Input";
            this.Text = "Form_Input";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.ResumeLayout(false);

        }
        #endregion    
    }
}
