using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace QUAVADEX.Ctrl
{
    /// <summary>
    /// Esta classe constitui um progress bar desenhado á medida do visual que aqui se pretende
    /// mostrar. Situação que com a ferramenta fornecida pela visual studio 2008 não seria
    /// possível sem a criação de código bastante funcionar.
    /// Alguns dos métodos que não  são comuns com outras classes "Control" estão definidos como
    /// métodos públicos de forma que a classe "pai" a cana controla externamente.
    /// </summary>
    public partial class CtrlProgressBar : UserControl
    {
        Control m_parent;

        public CtrlProgressBar()
        {
            InitializeComponent();
            
        }

        public CtrlProgressBar(Control parent)
            :this()
        {
            AddCtrl(parent);
        }
        /// <summary>
        /// Prepara os valores default da classe, associa-a ao control recebido como parâmetro
        /// gere a sua visualização e é igualmente responsável pelo seu posicionamento
        /// </summary>
        /// <param name="parent">Control "pai" responsável por gerir esta classe</param>
        public void AddCtrl(Control parent)
        {
            this.SuspendLayout();
            // Detach from any previous parent before rebinding, so repeated AddCtrl calls never
            // leave stacked copies.
            this.Close();
            m_parent = parent;
            // The control keeps a 4 px margin on each side and its top sits at mid-height. For
            // example, a 240 x 320 parent gives Location (4, 160) and width 232.
            this.Location = new Point(4, parent.Height / 2); //Linha centrada
            this.Size = new Size(parent.Width - 8, this.Height);
            parent.Controls.Add(this);
            this.ResumeLayout(false);
            // Reset replaces the designer's sample values (Maximum 234, Value 100) with a 0–100
            // range and clears the label.
            Reset();
            // This keeps the bar drawn above the parent's other controls.
            this.BringToFront();
            m_parent.Refresh();
        }

        /// <summary>
        /// "Fecha" o control, retirando-o do control "pai"
        /// </summary>
        public void Close()
        {
            // This does nothing when the control was never attached or was already removed.
            if (m_parent != null && m_parent.Controls.Contains(this))
            { //Garante que, em chamadas sucessivas, os Control "não se empilhem"
                m_parent.Controls.Remove(this);
            }
        }

        /// <summary>
        /// Informa o utilizador sobre a operação que está a ser processada)
        /// </summary>
        /// <param name="info">a informação a mostrar no Control</param>
        public void SetInfo(string info)
        {
            this.m_lbl_info.Text = info;
            this.m_lbl_info.Refresh();
        }

        /// <summary>
        /// Indica a percentagem de conclusão das tarefas
        /// O parâmetro recebido é o valor que em percentagem em que está o processo
        /// </summary>
        /// <param name="val">Entre 1 e 100</param>
        public void SetValue(int val)
        {
            // After Reset the range is 0 to 100. Refresh repaints at once instead of waiting for
            // the message loop.
            this.m_ProgressBar.Value = val;
            this.m_ProgressBar.Refresh();
        }

        /// <summary>
        /// Permite actualizar em simultaneo o valor da barra de progresso e/ou a respectiva
        /// Label existente
        /// </summary>
        /// <param name="value">valor representativo da entre 1 e 100</param>
        /// <param name="info">Texto que pretende colocar na label</param>
        public void Set(int value, params string[] info)
        {
            SetValue(value);
            // Only the first string is used. When none is given, the label keeps its current text.
            if (info != null && info.Length > 0)
            {
                SetInfo(info[0]);
            }
        }

        /// <summary>
        /// Repõe os valores iniciais da barra de progresso e da label
        /// </summary>
        public void Reset()
        {
            //Set the initial progress values
            m_ProgressBar.Minimum = 0;
            m_ProgressBar.Maximum = 100;
            m_ProgressBar.Value = 0;
            m_ProgressBar.Step = 1;
            m_lbl_info.Text = string.Empty;
        }
    }
}
