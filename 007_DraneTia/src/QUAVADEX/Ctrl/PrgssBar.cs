/*
 * Shows progress in a panel holding a WinForms ProgressBar and a status label. A PrgssBarBase
 * object stores the values. Each setter stores the value in PrgssBarBase and copies it to the
 * matching control in one chained assignment. Getters read only PrgssBarBase. EndValue and Count
 * are stored but not shown on either control.
 */
using System.Windows.Forms;
using System.Drawing;

namespace QUAVADEX.Ctrl
{
    public class PrgssBar : Panel
    {
        private PrgssBarBase m_prgBase;
        private ProgressBar m_Pbar;
        private Label m_Info;
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Both constructors set this to 1; nothing else in this class reads it.
        /// </summary>
        public int Count { get; set; }

        /// <summary>
        /// The panel height of 50 matches the bar height (20) plus the label height (30).
        /// </summary>
        private int PANEL_HEIGHT = 50;
        private int PBAR_HEIGHT = 20;
        private int INFO_HEIGHT = 30;

        public PrgssBar(int parentWidth, int parentHeight)
        {
            InitializeComponent(parentWidth, parentHeight);
            this.Count = 1;
        }

        public PrgssBar(System.ComponentModel.IContainer container, int parentWidth, int parentHeight)
        {
            // Registering with the container means that disposing the container also disposes this
            // panel.
            container.Add(this);
            InitializeComponent(parentWidth, parentHeight);
            this.Count = 1;
        }

        public int EndValue
        {
            get
            {
                return m_prgBase.EndValue;
            }
            set
            {
                m_prgBase.EndValue = value;
            }
        }

        public string Status
        {
            get
            {
                return m_prgBase.Status;
            }
            set
            {
                // Refresh repaints the label at once, so the new text shows even while the UI
                // thread stays busy.
                this.m_Info.Text = m_prgBase.Status = value;
                m_Info.Refresh();
            }
        }

        public int Max
        {
            get
            {
                return m_prgBase.Max;
            }
            set
            {
                m_Pbar.Maximum = m_prgBase.Max = value;
            }
        }

        public int Min
        {
            get
            {
                return m_prgBase.Min;
            }
            set
            {
                m_Pbar.Minimum = m_prgBase.Min = value;
            }
        }

        public int Value
        {
            get
            {
                return m_prgBase.Value;
            }
            set
            {
                // The chain stores the value in m_prgBase before the ProgressBar, which throws
                // ArgumentException for a value outside Minimum..Maximum.
                m_Pbar.Value = m_prgBase.Value = value;
            }
        }

        public void SetValue(int val)
        {
            this.Value = val;
        }

        public void SetStatus(string info)
        {
            this.Status = info;
        }

        public void SetVals(int val, string info)
        {
            this.Value = val;
            // A null info leaves the status text as it was; an empty string clears it.
            if (info != null)
                this.Status = info;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component

        /// <summary>
        /// Example: with parent size 240x320, the panel is placed at (4,160) and sized 232x50; both
        /// child controls dock to the top.
        /// </summary>
        private void InitializeComponent(int parentWidth, int parentHeight)
        {
            components = new System.ComponentModel.Container();
            m_prgBase = new PrgssBarBase();
            this.SuspendLayout();
            m_Pbar = new System.Windows.Forms.ProgressBar();
            m_Info = new Label();

            // 
            // PrgssBar
            // 
            this.Location = new System.Drawing.Point(4, parentHeight / 2);
            this.Name = "m_PBP";
            this.Size = new System.Drawing.Size(parentWidth - 8, PANEL_HEIGHT);

            // 
            // m_pB
            // 
            m_Pbar.Dock = System.Windows.Forms.DockStyle.Top;
            m_Pbar.Location = new System.Drawing.Point(0, 0);
            m_Pbar.Name = "m_pB";
            m_Pbar.Visible = true;
            m_Pbar.Maximum = m_prgBase.Max;
            m_Pbar.Minimum = m_prgBase.Min;
            m_Pbar.Value = m_prgBase.Value;
            m_Pbar.Size = new System.Drawing.Size(parentWidth, PBAR_HEIGHT);


            // Info
            m_Info.BackColor = System.Drawing.Color.LightGray;
            m_Info.Dock = System.Windows.Forms.DockStyle.Top;
            m_Info.Font = new System.Drawing.Font("Tahoma", 9.0F, System.Drawing.FontStyle.Bold);
            m_Info.ForeColor = System.Drawing.SystemColors.WindowText;
            m_Info.Text = "Aguarde...";
            m_Info.Location = new System.Drawing.Point(0, 0);
            m_Info.Name = "m_status";
            m_Info.Visible = true;
            m_Info.Size = new System.Drawing.Size(parentWidth, INFO_HEIGHT);

            this.Controls.Add(m_Info);
            this.Controls.Add(m_Pbar);

            this.ResumeLayout(false);
        }
        #endregion


    }
}
