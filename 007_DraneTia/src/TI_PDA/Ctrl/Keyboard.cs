/*
 * Wraps a Resco KeyboardPro soft keyboard in a panel docked to the bottom of a parent form. It
 * also sends single keystrokes to the system through the Windows CE keybd_event call. The Visible,
 * Show and Hide members keep the panel and the keyboard shown or hidden together, and whenever the
 * keyboard is shown the panel's bounds are copied from it. Most of the properties pass straight
 * through to the wrapped KeyboardPro.
 */
using Resco.Controls.KeyboardPro;
using System.Runtime.InteropServices;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace TI_PDA.Ctrl
{
    /// <summary>
    /// Classe Keyboard
    /// </summary>
    public class Keyboard:Panel
    {

        #region Teclas
        /// <summary>
        /// The values are standard Windows virtual-key codes; the byte type matches keybd_event's
        /// first parameter.
        /// </summary>
        public enum KEY : byte
        {
            /// <summary>
            /// Enter
            /// </summary>
            ENTER = 13,
            /// <summary>
            /// Escape
            /// </summary>
            ESC = 27,
            /// <summary>
            /// TAB
            /// </summary>
            TAB = 9,
            /// <summary>
            /// Seta para a direita
            /// </summary>
            RIGHT = 39
        };
        public const int KEYEVENTF_KEYUP = 0x0002;
        public const int KEYEVENTF_KEYDOWN = 0x0000;

        /// <summary>
        /// Windows CE export that puts a synthetic key event into the system input stream.
        /// </summary>
        [DllImport("coredll.dll", SetLastError = true)]
        public static extern void keybd_event(byte bVk, byte bScan, int dwFlags, int dwExtraInfo);
        /// <summary>
        /// Sends a key-down and then a key-up, so the focused control receives one complete press
        /// of the key.
        /// </summary>
        public static void SendKey(KEY keyName)
        {
            keybd_event((byte)keyName, 0, KEYEVENTF_KEYDOWN, 0);	// Press down
            keybd_event((byte)keyName, 0, KEYEVENTF_KEYUP, 0);	// Release
        }
        #endregion


        #region Componentes do Controlo
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Created in the constructor with the parent form; every member below acts on it.
        /// </summary>
        private KeyboardPro m_KBPro;
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();

            base.Dispose(disposing);
        }
        private void InitializeComponent()
        {
          this.SuspendLayout();
          // 
          // m_KBpanel
          // 
          this.Size = new System.Drawing.Size(0,0);
          this.Visible = false;
          this.Dock = System.Windows.Forms.DockStyle.Bottom;
          this.ResumeLayout(false);
        }
        #endregion

        #region Construção e Destruição do Controlo
        public Keyboard(Form Parent)
        {
          // The container is created before KeyboardPro so the keyboard can be registered in it
          // and released by Dispose.
          components = new System.ComponentModel.Container();
          m_KBPro = new KeyboardPro(Parent, components);
          this.SuspendLayout();

          this.Name = "m_KBpanel";
          this.BackColor = System.Drawing.Color.Transparent;
          this.Dock = System.Windows.Forms.DockStyle.Bottom;
          this.Location = new System.Drawing.Point(0, 246);
          this.Size = new System.Drawing.Size(0, 0);

          m_KBPro.ShowSipButton(false);
          m_KBPro.Layout = "Layout_Text";
          m_KBPro.Language = "Portuguese";
          m_KBPro.PanelPlacement = Resco.Controls.KeyboardPro.PanelPlacementType.Fit;
          m_KBPro.PreviewMode = Resco.Controls.KeyboardPro.PreviewModeType.None;
          m_KBPro.DisableFxEdit = true;
          this.Paint += new System.Windows.Forms.PaintEventHandler(this.Keyboard_Paint);
         
          this.ResumeLayout(false);

          // Calls the hiding Hide below, so the panel and keyboard both start hidden.
          this.Hide();
        }

        /// <summary>
        /// On each repaint the current visibility is applied again through Show(bool), which also
        /// pushes it to KeyboardPro and, when shown, copies its bounds.
        /// </summary>
        private void Keyboard_Paint(object sender, System.Windows.Forms.PaintEventArgs e)        {

            this.SuspendLayout();
            Show(Visible);
            this.ResumeLayout(false);

        }



        #endregion

        #region Métodos
        public void SetTextLayout() { m_KBPro.SetTextLayout(); }
        public void SetNumLayout() { m_KBPro.SetNumLayout(); }
        public void ShowSipButton(bool show) { m_KBPro.ShowSipButton(show); }
        /// <summary>
        /// Setting Visible already updates KeyboardPro and Bound; KeyboardPro's own Show then runs
        /// afterwards.
        /// </summary>
        public new  void Show(bool show)
        {
            Visible = show;
            m_KBPro.Show(show);
        }
        public new void Show()
        {
            // Bounds are copied first. The property set below copies them again, since it resolves
            // to this class's Visible.
            Bound();
            Visible = m_KBPro.Visible = true;
        }
        /// <summary>
        /// Makes the panel cover exactly the area KeyboardPro occupies.
        /// </summary>
        public void Bound() { Bounds = m_KBPro.Bounds; }
        public new void Hide()
        {
            Visible = m_KBPro.Visible = false;
        }

        #endregion

        #region Propriedades

        /// <summary>
        /// This hides Control.Visible, so code holding a Control or Panel reference bypasses this
        /// logic and leaves KeyboardPro unchanged.
        /// </summary>
        public new bool Visible
        {
            set
            {
                base.Visible = m_KBPro.Visible = value;
                if (value) Bound();
            }
            get { return base.Visible; }
        }
        /// <summary>
        /// <remarks>Ver se o KeyBoard está Visível de momento</remarks>
        /// </summary>
        public bool IsKBOn { get { return m_KBPro.Visible; } }
        public string Language { set { m_KBPro.Language = value; } get { return m_KBPro.Language; } }
        public string Layout { set { m_KBPro.Layout = value; } get { return m_KBPro.Layout; } }
        public string Skin { set { m_KBPro.Skin = value; } get { return m_KBPro.Skin; } }
        public string TapNotification { set { m_KBPro.TapNotification = value; } get { return m_KBPro.TapNotification; } }
        public PreviewModeType PreviewMode { set { m_KBPro.PreviewMode = value; } get { return m_KBPro.PreviewMode; } }
        /// <summary>
        /// Moves the wrapped keyboard's Bottom edge, not the panel's; TopK does the same for Top.
        /// </summary>
        public int BottomK { set { m_KBPro.Bottom = value; } get { return m_KBPro.Bottom; } }
        public int TopK { set { m_KBPro.Top = value; } get { return m_KBPro.Top; } }
        /// <summary>
        /// Write-only; it only forwards the value to KeyboardPro.
        /// </summary>
        public int VibrateLED { set { m_KBPro.VibrateLED = value; } }
        public Rectangle VisibleDesktop { get { return m_KBPro.VisibleDesktop; } }
        #endregion
    }
}
