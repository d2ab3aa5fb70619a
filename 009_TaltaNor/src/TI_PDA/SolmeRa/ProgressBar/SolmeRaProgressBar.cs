/*
 * Shows a status label and a progress bar together in one Panel whose width follows the parent's
 * width, placed halfway down the parent's height. Progress is set through PBarValue, which clamps
 * to the bar's range, or through SetVals, which ignores negative values and null text. The two
 * delegate types match the signatures of SetLblTxt and SetPBarValue.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace TI_PDA.SolmeRa.ProgressBar
{
    public class SolmeRaProgressBar : Panel
    {
        #region ============================ DEFINIÇÕES ===========================
        public delegate void HndSetLblTxt(string txt);
        public delegate void HndSetPbarValue(int val);
        #endregion ============================ DEFINIÇÕES ===========================
        #region ============================ VARIÁVEIS ===========================
        public static Int32 Total2Process;
        #endregion ============================ VARIÁVEIS ===========================

        /// <summary>
        /// Panel height equals bar height plus status height: 20 + 30 = 50.
        /// </summary>
        private int PANEL_HEIGHT = 50;
        private int PBAR_HEIGHT = 20;
        private int STAUS_HEIGHT = 30; //lblStatus.Height

        public SolmeRaProgressBar(int parentWidth, int parentHeight)
        {
            InitializeComponent(parentWidth, parentHeight);
        }

        /// <summary>
        /// Adding this control to the container lets it be disposed along with the container.
        /// </summary>
        public SolmeRaProgressBar(System.ComponentModel.IContainer container, int parentWidth, int parentHeight)
        {
            ///
            /// Required for Windows.Forms Class Composition Designer support
            ///
            container.Add(this);
            InitializeComponent(parentWidth, parentHeight);
        }

        #region Component Designer generated code
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The bar starts with a range of 0 to 100 and a value of 0; PBarMinVal and PBarMaxVal can
        /// change the range.
        /// </summary>
        public System.Windows.Forms.ProgressBar pBar;
        public System.Windows.Forms.Label lblStatus;
        
        /// <summary>
        /// Required method for Designer support - do not use code editor
        /// to modify contents of this method.
        /// </summary>
        private void InitializeComponent(int parentWidth, int parentHeight)
        {
            this.components = new System.ComponentModel.Container();
            this.SuspendLayout();

            this.pBar = new System.Windows.Forms.ProgressBar();
            this.lblStatus = new System.Windows.Forms.Label();

            this.Location = new Point(4, parentHeight / 2);
            this.Name = "m_pBar_Label_Panel";
            this.Size = new Size(parentWidth - 8, this.PANEL_HEIGHT);
            ////////////
            pBar.Dock = System.Windows.Forms.DockStyle.Top;
            pBar.Location = new Point(0, 0);
            pBar.Name = "m_pBar";
            pBar.Visible = true;
            pBar.Maximum = 100;
            pBar.Minimum = 0;
            pBar.Value = 0;
            pBar.Size = new Size(parentWidth, PBAR_HEIGHT);
            /////////////
            lblStatus.BackColor = System.Drawing.Color.LightGray;
            lblStatus.Dock = System.Windows.Forms.DockStyle.Top;
            lblStatus.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            lblStatus.ForeColor = System.Drawing.SystemColors.WindowText;
            lblStatus.Text = "Aguarde...";
            lblStatus.Location = new Point(0, 0);
            lblStatus.Name = "m_label";
            lblStatus.Visible = true;
            lblStatus.Size = new Size(parentWidth, STAUS_HEIGHT);
            /////////////

            this.Controls.Add(lblStatus);
            this.Controls.Add(pBar);
            this.ResumeLayout(false);
        }

        #endregion

        #region ===================== Métodos Apoio ProgressBar ==============================
        /// <summary>
        /// Sets the label text without forcing a repaint, unlike SetLblTxt.
        /// </summary>
        public string PBarStatusText
        {
            get
            {
                return lblStatus.Text;
            }
            set
            {
                lblStatus.Text = value;
            }
        }

        public int PBarMaxVal
        {
            get
            {
                return this.pBar.Maximum;
            }
            set
            {
                this.pBar.Maximum = value;
            }
        }

        public int PBarMinVal
        {
            get
            {
                return this.pBar.Minimum;
            }
            set
            {
                this.pBar.Minimum = value;
            }
        }

        public int PBarValue
        {
            get
            {
                return this.pBar.Value;
            }
            set
            {
                // Clamps the value into the bar's range so an out-of-range value is never passed
                // to ProgressBar.Value, which rejects such values. With range 0..100, 150 becomes
                // 100 and -5 becomes 0.
                if (value >= this.pBar.Maximum)
                {
                    this.pBar.Value = this.pBar.Maximum;
                }
                else if (value <= this.pBar.Minimum)
                {
                    this.pBar.Value = this.pBar.Minimum;
                }
                else
                {
                    this.pBar.Value = value;
                }
            }
        }

        /// <summary>
        /// Goes through PBarValue, so the same clamping applies.
        /// </summary>
        public void SetPBarValue(int val)
        {
            this.PBarValue = val;
        }

        public void SetLblTxt(string txt)
        {
            this.lblStatus.Text = txt;
            // Refresh repaints the label immediately, so the new text shows even while the UI
            // thread stays busy with the work being tracked.
            this.lblStatus.Refresh();
        }

        /// <summary>
        /// Este método deve ser utilizado para quando 
        /// são testadas as Threads Paralelas do projecto
        /// </summary>
        /// <param name="val"></param>
        /// <param name="txt"></param>
        public void SetVals(int val, string txt)
        {
            ///
            /// Actualizar o valor da progressBar ... caso seja possítivo
            /// 
            if (val >=0)
            {
                // A negative value leaves the bar untouched, so SetVals(-1, "text") updates only
                // the label.
                this.SetPBarValue(val);
            }

            ///
            /// Actualizar o Texto no Status ... caso o texto não seja nulo
            /// 
            if (txt != null)
            {
                // Null text leaves the label unchanged, so SetVals(50, null) moves only the bar.
                this.SetLblTxt(txt);
            }
        }
        #endregion ===================== Métodos Apoio ProgressBar ==============================
    }
}
