/*
 * Bottom-docked panel that wraps a Resco KeyboardPro on-screen keyboard and keeps the panel's
 * visibility and height in step with it. The constructor sets the keyboard to a Portuguese text
 * layout, hides its SIP button, and starts with panel and keyboard hidden. Show, Hide and the
 * Visible property set the panel and the keyboard together, and copy the keyboard's height onto
 * the panel when showing. Every Paint re-applies the current visibility through Show(bool). The
 * static SendKey simulates a key press and release through the Windows CE keybd_event API, so the
 * active window receives it like a typed key.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Runtime.InteropServices;

using Resco.Controls.KeyboardPro;



namespace QUAVADEX.Ctrl
{
    public class Keyboard : System.Windows.Forms.Panel
    {

        #region VARS

        /// <summary>
        /// Standard Windows virtual-key codes: Enter 13, Esc 27, Tab 9 and the right arrow 39.
        /// </summary>
        public enum KEY : byte
        {
               ENTER = 13,
               ESC = 27,
               TAB = 9,
               RIGHT = 39
        }
        /// <summary>
        /// dwFlags values for keybd_event: 0x0002 marks a release and 0 a press.
        /// </summary>
        public const Int32 KEYEVENTF_KEYUP = 0x0002;
        public const Int32 KEYEVENTF_KEYDOWN = 0x0000;

        #endregion


        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;
        private Resco.Controls.KeyboardPro.KeyboardPro m_KBPro = null;

        /// <summary>
        /// coredll.dll is the Windows CE system library that exports keybd_event.
        /// </summary>
        [DllImport("coredll.dll", SetLastError = true)]
        public static extern void keybd_event(byte bVk, byte bScan, Int32 dwFlags, Int32 dwExtraInfo);

        /// <summary>
        /// Sends a press followed by a release so the receiver sees one complete keystroke. Scan
        /// code and extra info are left at 0.
        /// </summary>
        public static void SendKey(Keyboard.KEY keyName)
        {
            keybd_event((byte)keyName, 0, Keyboard.KEYEVENTF_KEYDOWN, 0);
            keybd_event((byte)keyName, 0, Keyboard.KEYEVENTF_KEYUP, 0);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
                this.components.Dispose();

            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // Keyboard: Esconde o tabKeyboard, ficando por cima do tabForm
            // 
            this.Size = new System.Drawing.Size(0, 0);
            this.Visible = false;
            this.Dock = DockStyle.Bottom;
                
            this.ResumeLayout(false);

        }
        #endregion


        #region CONSTRUCTOR, Keyboard_Paint
      
        /// <summary>
        /// 
        /// </summary>
        /// <param name="Parent"></param>
    public Keyboard(Form Parent)
    {
            // The container is created first because it is passed to the KeyboardPro constructor.
            this.components = new System.ComponentModel.Container();
            // 
            // m_KBPro:
            //
            m_KBPro = new KeyboardPro(Parent, components);
            
            // 
            // m_KBpanel: 
            // Este Put é um Control que hospeda o tabKeyboard
            // 
            this.SuspendLayout();
            this.Name = "m_KBpanel";
            this.BackColor = Color.Transparent;
            this.Dock = DockStyle.Bottom;
            this.Location = new System.Drawing.Point(0, 246);
            // Starts at zero height. Show and Visible later copy the keyboard's bounds height onto
            // the panel.
            this.Size = new System.Drawing.Size(0, 0);
            
            // esconde o botao (Oculta o botao colocado a esquerda que faz a trasição para o teclado normal)
            this.m_KBPro.ShowSipButton(false);
            // Determina o tipo de teclado (texto normal)
            m_KBPro.Layout = "Layout_Text";
            m_KBPro.Language = "Portuguese";
            m_KBPro.PanelPlacement = PanelPlacementType.Bottom; // o teclado fica encostado em Baixo
            m_KBPro.PreviewMode = PreviewModeType.DelayedOnTop; // Utilizado com shift
            m_KBPro.DisableFxEdit = true ;
            // Hooks Keyboard_Paint, so every repaint of the panel re-syncs the keyboard's
            // visibility.
            this.Paint += new PaintEventHandler(this.Keyboard_Paint);

            
            this.ResumeLayout(false);
            // Resolves to this class's Hide, which hides both the panel and KeyboardPro.
            Hide();
        }

        /// <summary>
        /// Show(Visible) passes the current panel state back through the Visible setter and
        /// m_KBPro.Show. If the panel is visible, this also re-reads the keyboard height.
        /// </summary>
        private void Keyboard_Paint(object sender, PaintEventArgs e)
        {
            this.SuspendLayout();
            Show(Visible);
            this.ResumeLayout(false);
        }
        #endregion

        #region Public fcts
        public void SetTextLayout()
        {
            this.m_KBPro.SetTextLayout();
        }

        public void SetNumLayout()
        {
            this.m_KBPro.SetNumLayout();
        }

        public void ShowSipButton(bool show)
        {
            m_KBPro.ShowSipButton(show);
        }

        /// <summary>
        /// The this.Visible assignment goes through the new property below, so the keyboard's
        /// visibility and the panel height change as well before m_KBPro.Show runs.
        /// </summary>
        public void Show(bool show)
        {
            this.Visible = show;
            m_KBPro.Show(show);
        }

        /// <summary>
        /// Copies the height before making the panel visible, so the panel appears at the
        /// keyboard's size.
        /// </summary>
        public void Show()
        {
            this.Height = m_KBPro.Bounds.Height;
            base.Visible = m_KBPro.Visible = true;
        }

        /// <summary>
        /// Re-reads only the height. Call it after anything that changes the keyboard's bounds.
        /// </summary>
        public void Bound()
        {
            this.Height = m_KBPro.Bounds.Height;
        }

        /// <summary>
        /// Leaves Height unchanged, so the panel keeps its last size while hidden.
        /// </summary>
        public void Hide()
        {
            base.Visible = m_KBPro.Visible = false;
        }
        #endregion

        #region Public Properties

        /// <summary>
        /// Hides Control.Visible with new, so only code holding a Keyboard reference keeps the
        /// keyboard in sync. Setting Visible through a Control reference changes just the panel.
        /// </summary>
        public new bool Visible
        {
            get
            {
                return base.Visible;
            }
            set
            {
                base.Visible = m_KBPro.Visible = value;
                if (value)
                {
                    this.Height = m_KBPro.Bounds.Height;
                }

            }
        }

        /// <summary>
        /// Reports the keyboard's own visibility, which can differ from the panel's if the panel
        /// was changed through a Control reference.
        /// </summary>
        public bool IsKBOn
        {
            get { return m_KBPro.Visible; }
        }

        public string Language
        {
            get
            {
                return m_KBPro.Language;
            }
            set
            {
                m_KBPro.Language = value;
            }
        }

        public string Layout
        {
            get
            {
                return m_KBPro.Layout;
            }
            set
            {
                m_KBPro.Layout = value;
            }
        }
        public string Skin
        {
            get
            {
                return m_KBPro.Skin;
            }
            set
            {
                m_KBPro.Skin = value;
            }
        }
        public string TapNotification
        {
            get { return m_KBPro.TapNotification; }
            set { m_KBPro.TapNotification = value; }
        }
        public PreviewModeType PreviewMode
        {
            get { return m_KBPro.PreviewMode; }
            set { m_KBPro.PreviewMode = value; }
        }
        /// <summary>
        /// Bottom and top of the KeyboardPro control, not of this panel.
        /// </summary>
        public int BottomK
        {
            get { return m_KBPro.Bottom;}
            set { m_KBPro.Bottom = value; }
        }
        public int TopK
        {
            get { return m_KBPro.Top; }
            set { m_KBPro.Top = value; }
        }


        /// <summary>
        /// Write-only; the value passes straight to KeyboardPro.
        /// </summary>
        public int VibrateLED
        {
            set { m_KBPro.VibrateLED = value; }
        }

        public Rectangle VisibleDesktop
        {
            get { return m_KBPro.VisibleDesktop; }
        }
        #endregion
    }
}
