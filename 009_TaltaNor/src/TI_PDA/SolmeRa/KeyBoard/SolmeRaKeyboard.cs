/*
 * Builds an on-screen touch keyboard: a black panel docked at the bottom of a form that hosts one
 * Resco CustomKeyboard with four layouts (lowercase letters, a numeric pad, accented letters and
 * symbols, and uppercase letters). The constructor calls ConfigKeyboard, which inserts the four
 * empty layouts at fixed indices 0 to 3 and then builds only the starting layout. Each other
 * layout gets its keys the first time a ChangeTo method picks it; after that, switching only moves
 * ActiveLayoutIndex. Key-up events go to one handler that dispatches on the key's Name: mode keys
 * switch layout, backspace goes through the library, and enter and escape are injected as system
 * key presses through keybd_event. Every Paint of the panel centres the 240-pixel keyboard again
 * against the primary screen width.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using Resco.Controls.Keyboard;
using TI_PDA.Resources;

namespace TI_PDA.SolmeRa.KeyBoard
{
    /// <summary>
    /// Panel that owns a single CustomKeyboard child and the four Layout objects it can show. The
    /// panel itself is only the dark strip behind the keyboard, KEYBOARD_HEIGHT tall and as wide as
    /// its parent, and KeyboardBounds places the fixed 240-pixel keyboard inside it.
    /// </summary>
    public class SolmeRaKeyboard : Panel
    {
        // Número de teclas
        const int MAX_KEYS_LOWERCASE = 33;
        /// <summary>
        /// Each count must equal the number of switch cases in the matching SetKeys method: 33 for
        /// each letter layout (26 letters plus backspace, shift, space, enter, numeric,
        /// special-chars and escape), 19 for the numeric pad (10 digits plus 9 others) and 34 for
        /// the symbols. The loops run from 0 to count − 1, so an index with no case still becomes a
        /// key with the shared font, colour and alignment but no bounds, text or name.
        /// </summary>
        const int MAX_KEYS_UPPERCASE = 33;
        const int MAX_KEYS_NUMERICO = 19;
        const int MAX_KEYS_SPEC_CHAR = 34;
        /// <summary>
        /// Pixel size of the keyboard control and of every layout; the panel height also uses
        /// KEYBOARD_HEIGHT. Most keys sit in three rows 40 high at y 0, 40 and 80, followed by a
        /// 32-high bottom row at y 120 that ends at 152, inside the 153-pixel height.
        /// </summary>
        const int KEYBOARD_WIDTH = 240;
        const int KEYBOARD_HEIGHT = 153;

        // Variaveis para o tipo de teclado
        bool m_IsKeyBoardUpperCase = false;
        /// <summary>
        /// Mode flags written by the four Config methods; m_IsKeyBoardUpperCase is instead written
        /// by every ChangeTo method, and it decides which way the shift key switches.
        /// </summary>
        bool m_IsKeyBoardAlfa;
        bool m_IsKeyBoardNumeric;
        bool m_IsKeyBoardSpecialChar;

        /// <summary>
        /// The single keyboard control. All four layouts live in its KeyboardLayouts list, and the
        /// one on screen is chosen by its ActiveLayoutIndex.
        /// </summary>
        private CustomKeyboard TIclado = new CustomKeyboard();

        // Layout dos tipos de teclado
        private Layout m_Layout_LowerAlfa = new Layout();
        /// <summary>
        /// Created empty here and inserted into TIclado by ConfigKeyboard. Their name, size, skins
        /// and keys are filled in only when the matching Config method runs, and they remain the
        /// same objects in the list afterwards.
        /// </summary>
        private Layout m_Layout_UpperAlfa = new Layout();
        private Layout m_Layout_Numerico = new Layout();
        private Layout m_Layout_Spec_Char = new Layout();

        // Key AlphaNumericas
        KeyDescriptor[] m_KeysLowerAlfa = null;
        /// <summary>
        /// Each array stays null until its SetKeys method builds that layout's keys. The ChangeTo
        /// methods treat null as the sign that the layout has not been built yet.
        /// </summary>
        KeyDescriptor[] m_KeysUpperAlfa = null;
        KeyDescriptor[] m_KeysNumerico = null;
        KeyDescriptor[] m_KeysSpecChar = null;

        /// <summary>
        /// Container released in Dispose when it is not null; InitializeComponent is the method
        /// that creates it.
        /// </summary>
        private IContainer components;
        #region Constantes para as teclas a enviar
        /// <summary>
        /// Windows virtual-key codes for Enter, Tab, Escape and the right arrow, passed as bVk to
        /// keybd_event by SendKey.
        /// </summary>
        public const byte VK_RETURN = 0x0D;
        public const byte VK_TAB = 0x09;
        public const byte VK_ESCAPE = 0x1B;
        public const byte VK_RIGHT = 0x27;

        /// <summary>
        /// dwFlags values for keybd_event: the key-up flag marks a release, and zero (no flags)
        /// marks a press. SendKey sends one of each for every key, so no key is left held down.
        /// </summary>
        public const int KEYEVENTF_KEYUP = 0x0002;
        public const int KEYEVENTF_KEYDOWN = 0x0000;

        /// <summary>
        /// Layout indices that match the insertion order in ConfigKeyboard and the
        /// ActiveLayoutIndex values used by the Config and ChangeTo methods: 0 lowercase, 1
        /// numeric, 2 special characters, 3 uppercase.
        /// </summary>
        public const int TECLADO_ALFALOWER = 0;
        public const int TECLADO_NUMERICO = 1;
        public const int TECLADO_SPEC_CHAR = 2;
        public const int TECLADO_ALFAUPPER = 3;

        /// <summary>
        /// keybd_event from coredll.dll, the Windows CE system library, puts a synthetic key event
        /// into the system input as if a hardware key had changed state. SendKey passes 0 for bScan
        /// and dwExtraInfo.
        /// </summary>
        [DllImport("coredll.dll", EntryPoint = "keybd_event", SetLastError = true)]
        public static extern void keybd_event(byte bVk, byte bScan, int dwFlags, int dwExtraInfo);
        #endregion

        #region SendKey
        /// <summary>
        /// Maps ENTER, ESC, TAB or RIGHT to its virtual-key code and injects a press followed by a
        /// release, so the key goes to whatever window has input focus rather than to this panel.
        /// Names are matched exactly and case-sensitively. Any other string, including null,
        /// reaches the default branch and sends nothing. _KeyboardKeyUp uses only ENTER and ESC.
        /// </summary>
        public static void SendKey(string keyName)
        {
            switch (keyName)
            {
                case "ENTER":
                    // The key-down call must come before the key-up call; if the second call were
                    // dropped, the system would treat the key as still pressed.
                    keybd_event(VK_RETURN, 0, KEYEVENTF_KEYDOWN, 0);
                    keybd_event(VK_RETURN, 0, KEYEVENTF_KEYUP, 0);
                    break;
                case "ESC":
                    keybd_event(VK_ESCAPE, 0, KEYEVENTF_KEYDOWN, 0);
                    keybd_event(VK_ESCAPE, 0, KEYEVENTF_KEYUP, 0);
                    break;
                case "TAB":
                    keybd_event(VK_TAB, 0, KEYEVENTF_KEYDOWN, 0);
                    keybd_event(VK_TAB, 0, KEYEVENTF_KEYUP, 0);
                    break;
                case "RIGHT":
                    keybd_event(VK_RIGHT, 0, KEYEVENTF_KEYDOWN, 0);
                    keybd_event(VK_RIGHT, 0, KEYEVENTF_KEYUP, 0);
                    break;
                default:
                    break;
            }
        }
        #endregion

        /// <summary>
        /// Sets up the panel (black, docked to the bottom, KEYBOARD_HEIGHT tall) and then
        /// configures and adds the keyboard. isNumeric chooses the first layout shown, the numeric
        /// pad or lowercase letters. formWidth centres the keyboard until the first Paint centres
        /// it again against the screen width.
        /// </summary>
        public SolmeRaKeyboard(bool isNumeric, int formWidth)
        {
            //Definir parametros do Panel
            this.Name = "m_KBpanel";
            BackColor = Color.Black;
            // Docking to the bottom with a fixed Height makes the panel span the parent's width
            // while keeping the panel's height equal to the keyboard's.
            Dock = DockStyle.Bottom;
            Height = KEYBOARD_HEIGHT;
            this.SuspendLayout();
            ConfigKeyboard(isNumeric, formWidth);

            // The keyboard becomes a child only after ConfigKeyboard has set its bounds, inserted
            // its layouts and picked the starting layout.
            Controls.Add(this.TIclado);

            this.ResumeLayout(false);

            // Every repaint of the panel runs myPaint, so from then on the keyboard's horizontal
            // position follows the primary screen width instead of the formWidth given to the
            // constructor.
            Paint += new PaintEventHandler(myPaint);
        }

        /// <summary>
        /// Centres the keyboard again on every Paint, using the primary screen width. On a
        /// 320-pixel wide screen, posX becomes (320 − 240) / 2 = 40. It then calls
        /// ResumeLayout(false) on the keyboard, which resumes its layout logic without forcing an
        /// immediate layout pass.
        /// </summary>
        private void myPaint(object sender, PaintEventArgs e)
        {
            KeyboardBounds(Screen.PrimaryScreen.Bounds.Width);
            this.TIclado.ResumeLayout(false);
        }

        /// <summary>
        /// Configurar parametros do teclado 
        /// isNumeric - Se verdadeiro teclado numerico - False teclado AlphaNumerico 
        /// </summary>
        /// <param name="isNumeric"></param>
        /// <param name="width"></param>
        public void ConfigKeyboard(bool isNumeric, int width)
        {
            // Prepares the keyboard control, places it, registers its four layouts and the key-up
            // handler, and then shows one starting layout. The layouts must be in KeyboardLayouts
            // before any Config method sets ActiveLayoutIndex, because that index refers to
            // positions in the list.
            this.TIclado.Enabled = true;
            this.TIclado.AutoCorrectForVgaDevice = true;
            this.TIclado.AutoValidate = AutoValidate.EnablePreventFocusChange;
            
            // Centres the control within width; for example, width 240 puts it at x 0 and width
            // 480 at x 120.
            KeyboardBounds(width);

            this.TIclado.BackColor = Color.LightGray;
            this.TIclado.Name = "keyboard";
            // TabStop false keeps the keyboard out of the tab order, so tabbing through the form's
            // controls does not land on it.
            this.TIclado.TabStop = false;
            // Definir layout do Teclado
            this.TIclado.KeyboardLayouts.Insert(0, m_Layout_LowerAlfa);
            // The insertion order fixes the indices used everywhere else: 0 lowercase, 1 numeric,
            // 2 special characters, 3 uppercase. All four are inserted while still empty, and keys
            // are later added into these same Layout objects, so the list does not need to change
            // when a layout is built.
            this.TIclado.KeyboardLayouts.Insert(1, m_Layout_Numerico);
            this.TIclado.KeyboardLayouts.Insert(2, m_Layout_Spec_Char);
            this.TIclado.KeyboardLayouts.Insert(3, m_Layout_UpperAlfa);

            // One handler serves every layout because it dispatches on the key's Name, and the
            // layouts reuse one Name per role (KDshift, KDenter, KDbackspace, KDalfabetic and so
            // on). It listens for key-up, so a mode change happens when the key is released.
            this.TIclado.KeyboardKeyUp += new Resco.Controls.Keyboard.KeyPressedEventHandler(_KeyboardKeyUp);

            // Only the starting layout is built here; the others stay empty until first chosen.
            // The letter path goes through ChangeToAlfabetic, which also clears the uppercase
            // flag. The numeric path calls ConfigNumeric directly, which leaves that flag at its
            // initial false.
            if (isNumeric)
            {
                ConfigNumeric();
            }
            else
            {
                ChangeToAlfabetic();
            }

            // Makes the panel visible; IsKBOn reports this state.
            this.Show();
            this.ResumeLayout(true);
        }

        /// <summary>
        /// Reports the panel's Visible value. Within this class the panel is only ever shown (in
        /// ConfigKeyboard), never hidden.
        /// </summary>
        public bool IsKBOn { get { return this.Visible; } }

        /// <summary>
        /// Fills in the lowercase layout: its name, the fixed 240 × 153 size, the text skin and its
        /// selected-state skin from MainResources, and then its 33 keys. UseSkin is set after the
        /// keys have been added.
        /// </summary>
        private void SetLayoutAlfa()
        {
            // Definir tipo de teclado (Alpha / Numerico)
            m_Layout_LowerAlfa.Name = "m_keyboard_Text";
            m_Layout_LowerAlfa.Width = KEYBOARD_WIDTH;
            m_Layout_LowerAlfa.Height = KEYBOARD_HEIGHT;

            m_Layout_LowerAlfa.EnableTextOnSkin = true;
            m_Layout_LowerAlfa.Skin = MainResources.skinText;

            m_Layout_LowerAlfa.SkinSelected = MainResources.skinTextSel;

            SetKeysAlfabetic(m_Layout_LowerAlfa);
            m_Layout_LowerAlfa.UseSkin = SkinType.ThreeStateSkin;
        }

        /// <summary>
        /// Same steps as SetLayoutAlfa, for the numeric pad. This is the only layout that uses the
        /// skinNumb pair; the other three share skinText and skinTextSel.
        /// </summary>
        private void SetLayoutNum()
        {
            // Definir tipo de teclado (Alpha / Numerico)
            m_Layout_Numerico.Name = "m_keyboard_Num";
            m_Layout_Numerico.Width = KEYBOARD_WIDTH;
            m_Layout_Numerico.Height = KEYBOARD_HEIGHT;

            m_Layout_Numerico.EnableTextOnSkin = true;
            m_Layout_Numerico.Skin = MainResources.skinNumb;

            m_Layout_Numerico.SkinSelected = MainResources.skinNumbSel;
            

            SetKeysNumeric(m_Layout_Numerico);
            m_Layout_Numerico.UseSkin = SkinType.ThreeStateSkin;
        }

        /// <summary>
        /// Same steps for the symbols layout, which reuses the text skins of the letter layouts.
        /// </summary>
        private void SetLayoutSpecialChars()
        {
            // Definir tipo de teclado (Alpha / Numerico)
            m_Layout_Spec_Char.Name = "m_keyboard_SChar";
            m_Layout_Spec_Char.Width = KEYBOARD_WIDTH;
            m_Layout_Spec_Char.Height = KEYBOARD_HEIGHT;

            m_Layout_Spec_Char.EnableTextOnSkin = true;
            m_Layout_Spec_Char.Skin = MainResources.skinText;

            m_Layout_Spec_Char.SkinSelected = MainResources.skinTextSel;
            SetKeysSpecialChars(m_Layout_Spec_Char);
            m_Layout_Spec_Char.UseSkin = SkinType.ThreeStateSkin;
        }

        /// <summary>
        /// Same steps for the uppercase layout. Through SetKeysAlfabeticUpper it gets the same key
        /// positions and Names as the lowercase layout, so pressing shift changes only the labels
        /// and the characters typed.
        /// </summary>
        private void SetLayoutAlfaUpper()
        {
            // Definir tipo de teclado (Alpha / Numerico)
            m_Layout_UpperAlfa.Name = "m_keyboard_TextUpper";
            m_Layout_UpperAlfa.Width = KEYBOARD_WIDTH;
            m_Layout_UpperAlfa.Height = KEYBOARD_HEIGHT;

            m_Layout_UpperAlfa.EnableTextOnSkin = true;
            m_Layout_UpperAlfa.Skin = MainResources.skinText;

            m_Layout_UpperAlfa.SkinSelected = MainResources.skinTextSel;

            SetKeysAlfabeticUpper(m_Layout_UpperAlfa);
            m_Layout_UpperAlfa.UseSkin = SkinType.ThreeStateSkin;
        }

        /// <summary>
        /// Centres the fixed-size keyboard horizontally at the top of the panel. When width is
        /// smaller than KEYBOARD_WIDTH, the difference is negative and x is clamped to 0, so the
        /// keyboard starts at the left edge and its right part runs past width. Examples: 480 gives
        /// (480 − 240) / 2 = 120; 241 gives 1 / 2 = 0 by integer division; 200 gives 0.
        /// </summary>
        public void KeyboardBounds(int width)
        {
            int posX = (width - KEYBOARD_WIDTH) < 0 ? 0 : (width - KEYBOARD_WIDTH) / 2;

            // y is 0 and the height equals the panel's own height, so the keyboard fills the panel
            // vertically and only its x position varies.
            TIclado.Bounds = new Rectangle(posX, 0, KEYBOARD_WIDTH, KEYBOARD_HEIGHT);
        }

        #region Properties
        /// <summary>
        /// Plain get/set over the flag fields. Setting any of these properties from outside changes
        /// only what they report, not the layout on screen. The shift branch of _KeyboardKeyUp
        /// reads IsKeyBoardUpperCase to choose a direction.
        /// </summary>
        public bool IsKeyBoardUpperCase
        {
            set { this.m_IsKeyBoardUpperCase = value; }
            get { return this.m_IsKeyBoardUpperCase; }
        }

        /// <summary>
        /// Set true by both letter Config methods and false by the numeric and symbols ones.
        /// </summary>
        public bool IsKeyBoardAlfa
        {
            set { this.m_IsKeyBoardAlfa = value; }
            get { return this.m_IsKeyBoardAlfa; }
        }

        /// <summary>
        /// Set true only by ConfigNumeric and false by the other three Config methods.
        /// </summary>
        public bool IsKeyBoardNumeric
        {
            set { this.m_IsKeyBoardNumeric = value; }
            get { return this.m_IsKeyBoardNumeric; }
        }

        /// <summary>
        /// Set true only by ConfigSpecialChars and false by the other three Config methods.
        /// </summary>
        public bool IsKeyBoardSpecialChars
        {
            set { this.m_IsKeyBoardSpecialChar = value; }
            get { return this.m_IsKeyBoardSpecialChar; }
        }
        #endregion

        /// <summary>
        /// Builds the lowercase keys, shows layout 0 and records letter mode in the flags. Each run
        /// of SetLayoutAlfa allocates a new key array and adds all 33 keys to the layout, so this
        /// method is reached only through ChangeToAlfabetic while m_KeysLowerAlfa is still null.
        /// </summary>
        private void ConfigAlfabetic()
        {
            SetLayoutAlfa();
            this.TIclado.ActiveLayoutIndex = 0;
            IsKeyBoardAlfa = true;
            IsKeyBoardNumeric = false;
            IsKeyBoardSpecialChars = false;
        }

        /// <summary>
        /// Uppercase counterpart that shows layout 3. IsKeyBoardAlfa is set true here as well,
        /// because both letter layouts count as letter mode.
        /// </summary>
        private void ConfigAlfabeticUpper()
        {
            SetLayoutAlfaUpper();
            this.TIclado.ActiveLayoutIndex = 3;
            IsKeyBoardAlfa = true;
            IsKeyBoardNumeric = false;
            IsKeyBoardSpecialChars = false;
        }

        /// <summary>
        /// Builds the numeric keys and shows layout 1. It is called from ConfigKeyboard when
        /// starting numeric, and from ChangeToNumeric while m_KeysNumerico is null.
        /// </summary>
        private void ConfigNumeric()
        {
            SetLayoutNum();
            this.TIclado.ActiveLayoutIndex = 1;
            IsKeyBoardAlfa = false;
            IsKeyBoardNumeric = true;
            IsKeyBoardSpecialChars = false;
        }

        /// <summary>
        /// Builds the symbol keys and shows layout 2, leaving only the special-characters flag
        /// true.
        /// </summary>
        private void ConfigSpecialChars()
        {
            SetLayoutSpecialChars();
            this.TIclado.ActiveLayoutIndex = 2;
            IsKeyBoardAlfa = false;
            IsKeyBoardNumeric = false;
            IsKeyBoardSpecialChars = true;
        }

        /// <summary>
        /// Switches to lowercase letters, building the layout on the first call. Later calls find
        /// m_KeysLowerAlfa set and only move ActiveLayoutIndex to 0, leaving the three mode flags
        /// as the last Config method set them. Example: start alphabetic, press the numeric key
        /// (this builds layout 1 and sets the numeric flag), then press abc. The layout returns to
        /// 0, but IsKeyBoardNumeric still reads true.
        /// </summary>
        public void ChangeToAlfabetic()
        {
            // Cleared before switching, so the next shift press goes to uppercase.
            IsKeyBoardUpperCase = false;

            if (m_KeysLowerAlfa == null)
            {
                ConfigAlfabetic();
            }
            else
            {
                if (TIclado != null)
                    TIclado.ActiveLayoutIndex = 0;
            }
        }

        /// <summary>
        /// Switches to the numeric pad at index 1, building it on first use. It also clears the
        /// uppercase flag, since the numeric layout has no shift key.
        /// </summary>
        public void ChangeToNumeric()
        {
            IsKeyBoardUpperCase = false;

            if (m_KeysNumerico == null)
            {
                ConfigNumeric();
            }
            else
            {
                if (TIclado != null)
                    TIclado.ActiveLayoutIndex = 1;
            }
        }

        /// <summary>
        /// Same pattern for the symbols layout at index 2. That layout's KDnullShift key sits where
        /// shift is on the letter layouts, but its Name matches no case in _KeyboardKeyUp.
        /// </summary>
        public void ChangeToSpecialChars()
        {
            IsKeyBoardUpperCase = false;
            if (m_KeysSpecChar == null)
            {
                ConfigSpecialChars();
            }
            else
            {
                if (TIclado != null)
                    TIclado.ActiveLayoutIndex = 2;
            }
        }

        /// <summary>
        /// Sets the uppercase flag before switching, so the next shift press returns to lowercase.
        /// Uppercase is not dropped after one letter: letter keys fall through the handler without
        /// changing layout, so uppercase stays until shift or another mode key is pressed.
        /// </summary>
        public void ChangeToAlfabeticUpper()
        {
            IsKeyBoardUpperCase = true;

            if (m_KeysUpperAlfa == null)
            {
                ConfigAlfabeticUpper();
            }
            else
            {
                if (TIclado != null)
                    TIclado.ActiveLayoutIndex = 3;
            }
        }

        #region _KeyboardKeyUp
        /// <summary>
        /// Dispatches on e.Key.Name. Mode keys, enter and escape set e.Handled. Backspace calls
        /// SendBackspace and leaves Handled as it came in. Letters, digits, symbols, space,
        /// KDnullShift and any key without a matching name reach the default branch with Handled
        /// untouched.
        /// </summary>
        private void _KeyboardKeyUp(object sender, Resco.Controls.Keyboard.KeyPressedEventArgs e)
        {

            switch (e.Key.Name)
            {
                case "KDbackspace":
                    // Backspace goes through the library's static SendBackspace rather than
                    // SendKey, which has no backspace entry.
                    Resco.Controls.Keyboard.CustomKeyboard.SendBackspace();
                    break;
                case "KDshift":
                    // Shift toggles by the uppercase flag: false goes to layout 3 and true goes
                    // back to layout 0. Both ChangeTo methods set the flag, so repeated presses
                    // alternate between the two layouts.
                    if (!IsKeyBoardUpperCase)
                    {
                        ChangeToAlfabeticUpper();
                    }
                    else
                    {
                        ChangeToAlfabetic();
                    }
                    e.Handled = true;
                    break;
                case "KDnumeric":
                    // Only the letter layouts carry KDnumeric. On the numeric pad, the way back is
                    // the KDalfabetic key.
                    ChangeToNumeric();
                    e.Handled = true;
                    break;
                case "KDalfabetic":
                    // KDalfabetic appears on the numeric and symbols layouts and always returns to
                    // lowercase, whatever the previous letter case was.
                    ChangeToAlfabetic();
                    e.Handled = true;
                    break;
                case "KDsChars":
                    ChangeToSpecialChars();
                    e.Handled = true;
                    break;
                case "KDenter":
                    // Enter and Escape are injected as system key presses because their keys have
                    // an empty KeyText. The focused window then receives a real key event rather
                    // than a character.
                    SendKey("ENTER");
                    e.Handled = true;
                    break;
                case "KDesc":
                    SendKey("ESC");
                    e.Handled = true;
                    break;
                default:
                    break;
            }
        }
        #endregion

        #region SetKeys
        /// <summary>
        /// Creates the 19 numeric keys, replacing m_KeysNumerico, and appends each one to layout.
        /// The digits are arranged like a calculator pad: 7 8 9 at y 0, 4 5 6 at y 40, 1 2 3 at y
        /// 80, and 0, '.', space and abc on the row at y 120. The two right-hand columns at x 144
        /// and 192 hold + and *, then - and /, then backspace and enter.
        /// </summary>
        private void SetKeysNumeric(Layout layout)
        {
            // A new array on every call; its non-null value is what tells ChangeToNumeric that the
            // layout is already built.
            m_KeysNumerico = new KeyDescriptor[MAX_KEYS_NUMERICO];

            for (int i = 0; i < MAX_KEYS_NUMERICO; i++)
            {
                // Criar nova tecla / Repete MAX_KEYS vezes
                m_KeysNumerico[i] = new KeyDescriptor();
                // Definir Font da tecla
                m_KeysNumerico[i].Font = new Font("Tahoma", 20, FontStyle.Regular);
                // Definir cor das teclas
                m_KeysNumerico[i].ForeColor = Color.FromArgb(227, 227, 227);
                // Definir comportamento da tecla ((KDSKeyCharacter) / (KDSKeyVirtualKey))
                //  KDSKeyCharacter -  Carácter que a tecla produz numa app de texto.
                //  KDSKeyVirtualKey - A tecla C# de um erro do Windows para um evento KeyPressed (algumas teclas não produzem um carácter, ex 'del')
                m_KeysNumerico[i].KeyValueSource = KeyDescriptor.KeyDataSource.KDSKeyCharacter;

                // Every key first gets the shared font, colour, character source and centred text.
                // The switch below then gives each index its own rectangle, KeyText, Name and
                // label, and may override the font.
                m_KeysNumerico[i].TextAlignment = Alignment.MiddleCenter;

                // Keys that type a character have the same KeyText and Text. The action keys (abc,
                // enter, backspace) have an empty KeyText and are recognised by Name in
                // _KeyboardKeyUp. Space types a single blank through KeyText while showing no
                // label.
                switch (i)
                {
                    // The digit columns start at x 0, 46 and 95, with widths 46, 48 and 48. The
                    // second column ends at 94, so there is a 1-pixel step before the third.
                    case 0: // Tecla 1
                        m_KeysNumerico[i].Bounds = new Rectangle(0, 80, 46, 40);
                        m_KeysNumerico[i].KeyText = "1";
                        m_KeysNumerico[i].Name = "KD1";
                        m_KeysNumerico[i].Text = "1";
                        break;
                    case 1: // Tecla 2
                        m_KeysNumerico[i].Bounds = new Rectangle(46, 80, 48, 40);
                        m_KeysNumerico[i].KeyText = "2";
                        m_KeysNumerico[i].Name = "KD2";
                        m_KeysNumerico[i].Text = "2";
                        break;
                    case 2: // Tecla 3
                        m_KeysNumerico[i].Bounds = new Rectangle(95, 80, 48, 40);
                        m_KeysNumerico[i].KeyText = "3";
                        m_KeysNumerico[i].Name = "KD3";
                        m_KeysNumerico[i].Text = "3";
                        break;
                    case 3: // Tecla 4
                        m_KeysNumerico[i].Bounds = new Rectangle(0, 40, 46, 40);
                        m_KeysNumerico[i].KeyText = "4";
                        m_KeysNumerico[i].Name = "KD4";
                        m_KeysNumerico[i].Text = "4";
                        break;
                    case 4: // Tecla 5
                        m_KeysNumerico[i].Bounds = new Rectangle(46, 40, 48, 40);
                        m_KeysNumerico[i].KeyText = "5";
                        m_KeysNumerico[i].Name = "KD5";
                        m_KeysNumerico[i].Text = "5";
                        break;
                    case 5: // Tecla 6
                        m_KeysNumerico[i].Bounds = new Rectangle(95, 40, 48, 40);
                        m_KeysNumerico[i].KeyText = "6";
                        m_KeysNumerico[i].Name = "KD6";
                        m_KeysNumerico[i].Text = "6";
                        break;
                    case 6: // Tecla 7
                        m_KeysNumerico[i].Bounds = new Rectangle(0, 0, 46, 40);
                        m_KeysNumerico[i].KeyText = "7";
                        m_KeysNumerico[i].Name = "KD7";
                        m_KeysNumerico[i].Text = "7";
                        break;
                    case 7: // Tecla 8
                        m_KeysNumerico[i].Bounds = new Rectangle(46, 0, 48, 40);
                        m_KeysNumerico[i].KeyText = "8";
                        m_KeysNumerico[i].Name = "KD8";
                        m_KeysNumerico[i].Text = "8";
                        break;
                    case 8: // Tecla 9
                        m_KeysNumerico[i].Bounds = new Rectangle(95, 0, 48, 40);
                        m_KeysNumerico[i].KeyText = "9";
                        m_KeysNumerico[i].Name = "KD9";
                        m_KeysNumerico[i].Text = "9";
                        break;
                    // 0 and the other keys in this row are 32 high, running from y 120 to 152
                    // inside the 153-pixel layout.
                    case 9: // Tecla 0
                        m_KeysNumerico[i].Bounds = new Rectangle(0, 120, 47, 32);
                        m_KeysNumerico[i].KeyText = "0";
                        m_KeysNumerico[i].Name = "KD0";
                        m_KeysNumerico[i].Text = "0";
                        break;
                    // The abc key's Name, KDalfabetic, is what the handler matches. Its Text is
                    // only a label, drawn in a smaller bold font so three letters fit.
                    case 10: //Tecla Alfabetico
                        m_KeysNumerico[i].Font = new Font("Tahoma", 14, FontStyle.Bold);
                        m_KeysNumerico[i].Bounds = new Rectangle(192, 120, 48, 32);
                        m_KeysNumerico[i].KeyText = "";
                        m_KeysNumerico[i].Name = "KDalfabetic";
                        m_KeysNumerico[i].Text = "abc";
                        break;
                    case 11: //Tecla .
                        m_KeysNumerico[i].Bounds = new Rectangle(46, 120, 48, 32);
                        m_KeysNumerico[i].KeyText = ".";
                        m_KeysNumerico[i].Name = "KDponto";
                        m_KeysNumerico[i].Text = ".";
                        break;
                    case 12: //Tecla +
                        // + and * share the top row with 7 8 9, taking the two right-hand columns
                        // at x 144 and 192.
                        m_KeysNumerico[i].Bounds = new Rectangle(144, 0, 47, 40);
                        m_KeysNumerico[i].KeyText = "+";
                        m_KeysNumerico[i].Name = "KDmais";
                        m_KeysNumerico[i].Text = "+";
                        break;
                    case 13: //Tecla *
                        m_KeysNumerico[i].Bounds = new Rectangle(192, 0, 47, 40);
                        m_KeysNumerico[i].KeyText = "*";
                        m_KeysNumerico[i].Name = "KDvezes";
                        m_KeysNumerico[i].Text = "*";
                        break;
                    case 14: //Tecla -
                        m_KeysNumerico[i].Bounds = new Rectangle(144, 40, 47, 40);
                        m_KeysNumerico[i].KeyText = "-";
                        m_KeysNumerico[i].Name = "KDmenos";
                        m_KeysNumerico[i].Text = "-";
                        break;
                    case 15: //Tecla /
                        m_KeysNumerico[i].Bounds = new Rectangle(192, 40, 47, 40);
                        m_KeysNumerico[i].KeyText = "/";
                        m_KeysNumerico[i].Name = "KDdividir";
                        m_KeysNumerico[i].Text = "/";
                        break;
                    // Space spans from x 95 across two digit columns and types a blank through
                    // KeyText, with no label.
                    case 16: //Tecla espaço
                        m_KeysNumerico[i].Bounds = new Rectangle(95, 120, 97, 40);
                        m_KeysNumerico[i].KeyText = " ";
                        m_KeysNumerico[i].Name = "KDspace";
                        m_KeysNumerico[i].Text = "";
                        break;
                    case 17: //Tecla enter
                        // Enter and backspace carry neither KeyText nor a label; the handler acts
                        // on them by Name.
                        m_KeysNumerico[i].Bounds = new Rectangle(192, 80, 47, 40);
                        m_KeysNumerico[i].KeyText = "";
                        m_KeysNumerico[i].Name = "KDenter";
                        m_KeysNumerico[i].Text = "";
                        break;
                    case 18: //Tecla Backspace
                        m_KeysNumerico[i].Bounds = new Rectangle(144, 80, 47, 40);
                        m_KeysNumerico[i].KeyText = "";
                        m_KeysNumerico[i].Name = "KDbackspace";
                        m_KeysNumerico[i].Text = "";
                        break;
                }
                // Adicionar tecla ao layout do teclado Numerico
                layout.KeyDescriptors.Add(m_KeysNumerico[i]);
            }
        }

        /// <summary>
        /// Creates the 34 symbol keys, replacing m_KeysSpecChar, on the same ten-column grid as the
        /// letter layouts (x 0, 23, 47, 71, 95, 120, 144, 168, 192, 216). The rows hold accented
        /// vowels; ú ç ? ! " &lt; &gt; ( ) %; &amp; @ - _ . , ; : and backspace; and the bottom row
        /// of action keys plus backslash.
        /// </summary>
        private void SetKeysSpecialChars(Layout layout)
        {
            m_KeysSpecChar = new KeyDescriptor[MAX_KEYS_SPEC_CHAR];

            for (int i = 0; i < MAX_KEYS_SPEC_CHAR; i++)
            {
                // Criar nova tecla / Repete MAX_KEYS vezes
                m_KeysSpecChar[i] = new KeyDescriptor();
                // Definir Font da tecla
                m_KeysSpecChar[i].Font = new Font("Tahoma", 16, FontStyle.Regular);
                // Definir cor da letra das teclas
                m_KeysSpecChar[i].ForeColor = Color.FromArgb(227, 227, 227);
                // Definir comportamento da tecla ((KDSKeyCharacter) / (KDSKeyVirtualKey))
                //  KDSKeyCharacter -  Carácter que a tecla produz numa app de texto.
                //  KDSKeyVirtualKey - A tecla C# de um erro do Windows para um evento KeyPressed (algumas teclas não produzem um carácter, ex 'del')
                m_KeysSpecChar[i].KeyValueSource = KeyDescriptor.KeyDataSource.KDSKeyCharacter;

                // All symbol keys use 16-point text; only the abc key later switches to a smaller
                // bold font.
                m_KeysSpecChar[i].TextAlignment = Alignment.MiddleCenter;

                switch (i)
                {
                    // Top-row widths are 23 + 8 × 24 + 25 = 240, exactly KEYBOARD_WIDTH. The
                    // 25-wide key at x 95 absorbs the extra pixel.
                    case 0: //Tecla a1
                        m_KeysSpecChar[i].Bounds = new Rectangle(0, 0, 23, 40);
                        m_KeysSpecChar[i].KeyText = "à";
                        m_KeysSpecChar[i].Name = "KDa1";
                        m_KeysSpecChar[i].Text = "à";
                        break;
                    case 1: //Tecla a2
                        m_KeysSpecChar[i].Bounds = new Rectangle(23, 0, 24, 40);
                        m_KeysSpecChar[i].KeyText = "á";
                        m_KeysSpecChar[i].Name = "KDa2";
                        m_KeysSpecChar[i].Text = "á";
                        break;
                    case 2: //Tecla a3
                        m_KeysSpecChar[i].Bounds = new Rectangle(47, 0, 24, 40);
                        m_KeysSpecChar[i].KeyText = "â";
                        m_KeysSpecChar[i].Name = "KDa3";
                        m_KeysSpecChar[i].Text = "â";
                        break;
                    case 3: //Tecla a4
                        m_KeysSpecChar[i].Bounds = new Rectangle(71, 0, 24, 40);
                        m_KeysSpecChar[i].KeyText = "ã";
                        m_KeysSpecChar[i].Name = "KDa4";
                        m_KeysSpecChar[i].Text = "ã";
                        break;
                    case 4: //Tecla e1
                        m_KeysSpecChar[i].Bounds = new Rectangle(95, 0, 25, 40);
                        m_KeysSpecChar[i].KeyText = "é";
                        m_KeysSpecChar[i].Name = "KDe1";
                        m_KeysSpecChar[i].Text = "é";
                        break;
                    case 5: //Tecla e2
                        m_KeysSpecChar[i].Bounds = new Rectangle(120, 0, 24, 40);
                        m_KeysSpecChar[i].KeyText = "ê";
                        m_KeysSpecChar[i].Name = "KDe2";
                        m_KeysSpecChar[i].Text = "ê";
                        break;
                    case 6: //Tecla i1
                        m_KeysSpecChar[i].Bounds = new Rectangle(144, 0, 24, 40);
                        m_KeysSpecChar[i].KeyText = "í";
                        m_KeysSpecChar[i].Name = "KDi1";
                        m_KeysSpecChar[i].Text = "í";
                        break;
                    case 7: //Tecla o1
                        m_KeysSpecChar[i].Bounds = new Rectangle(168, 0, 24, 40);
                        m_KeysSpecChar[i].KeyText = "ó";
                        m_KeysSpecChar[i].Name = "KDo1";
                        m_KeysSpecChar[i].Text = "ó";
                        break;
                    case 8: //Tecla o2
                        m_KeysSpecChar[i].Bounds = new Rectangle(192, 0, 24, 40);
                        m_KeysSpecChar[i].KeyText = "ô";
                        m_KeysSpecChar[i].Name = "KDo2";
                        m_KeysSpecChar[i].Text = "ô";
                        break;
                    case 9: //Tecla o3
                        m_KeysSpecChar[i].Bounds = new Rectangle(216, 0, 24, 40);
                        m_KeysSpecChar[i].KeyText = "õ";
                        m_KeysSpecChar[i].Name = "KDo3";
                        m_KeysSpecChar[i].Text = "õ";
                        break;
                    // The second row repeats the top row's column starts, so each key sits
                    // directly under the one above it.
                    case 10: //Tecla u
                        m_KeysSpecChar[i].Bounds = new Rectangle(0, 40, 23, 40);
                        m_KeysSpecChar[i].KeyText = "ú";
                        m_KeysSpecChar[i].Name = "KDu";
                        m_KeysSpecChar[i].Text = "ú";
                        break;
                    case 11: //Tecla c
                        m_KeysSpecChar[i].Bounds = new Rectangle(23, 40, 24, 40);
                        m_KeysSpecChar[i].KeyText = "ç";
                        m_KeysSpecChar[i].Name = "KDc";
                        m_KeysSpecChar[i].Text = "ç";
                        break;
                    case 12: //Tecla ?
                        m_KeysSpecChar[i].Bounds = new Rectangle(47, 40, 24, 40);
                        m_KeysSpecChar[i].KeyText = "?";
                        m_KeysSpecChar[i].Name = "KDqst";
                        m_KeysSpecChar[i].Text = "?";
                        break;
                    case 13: //Tecla !
                        m_KeysSpecChar[i].Bounds = new Rectangle(71, 40, 24, 40);
                        m_KeysSpecChar[i].KeyText = "!";
                        m_KeysSpecChar[i].Name = "KDexclm";
                        m_KeysSpecChar[i].Text = "!";
                        break;
                    // The quote is written as an escaped character, so KeyText and Text each hold
                    // one double quote.
                    case 14: //Tecla ""
                        m_KeysSpecChar[i].Bounds = new Rectangle(95, 40, 25, 40);
                        m_KeysSpecChar[i].KeyText = "\"";
                        m_KeysSpecChar[i].Name = "KDtm";
                        m_KeysSpecChar[i].Text = "\"";
                        break;
                    case 15: //Tecla <
                        m_KeysSpecChar[i].Bounds = new Rectangle(120, 40, 24, 40);
                        m_KeysSpecChar[i].KeyText = "<";
                        m_KeysSpecChar[i].Name = "KDmenor";
                        m_KeysSpecChar[i].Text = "<";
                        break;
                    case 16: //Tecla >
                        m_KeysSpecChar[i].Bounds = new Rectangle(144, 40, 24, 40);
                        m_KeysSpecChar[i].KeyText = ">";
                        m_KeysSpecChar[i].Name = "KDmaior";
                        m_KeysSpecChar[i].Text = ">";
                        break;
                    case 17: //( Opening parenthesis
                        m_KeysSpecChar[i].Bounds = new Rectangle(168, 40, 24, 40);
                        m_KeysSpecChar[i].KeyText = "(";
                        m_KeysSpecChar[i].Name = "KDabreP";
                        m_KeysSpecChar[i].Text = "(";
                        break;
                    case 18: //) Closing parenthesis
                        m_KeysSpecChar[i].Bounds = new Rectangle(192, 40, 24, 40);
                        m_KeysSpecChar[i].KeyText = ")";
                        m_KeysSpecChar[i].Name = "KDfechaP";
                        m_KeysSpecChar[i].Text = ")";
                        break;
                    // The third row starts at x 23 because & occupies x 0 (case 30), which is
                    // listed later in the switch even though it comes first on screen.
                    case 19: //Tecla @
                        m_KeysSpecChar[i].Bounds = new Rectangle(23, 80, 24, 40);
                        m_KeysSpecChar[i].KeyText = "@";
                        m_KeysSpecChar[i].Name = "KDarrob";
                        m_KeysSpecChar[i].Text = "@";
                        break;
                    case 20: //Tecla -
                        m_KeysSpecChar[i].Bounds = new Rectangle(47, 80, 24, 40);
                        m_KeysSpecChar[i].KeyText = "-";
                        m_KeysSpecChar[i].Name = "KDtraco";
                        m_KeysSpecChar[i].Text = "-";
                        break;
                    case 21: //Tecla _
                        m_KeysSpecChar[i].Bounds = new Rectangle(71, 80, 24, 40);
                        m_KeysSpecChar[i].KeyText = "_";
                        m_KeysSpecChar[i].Name = "KDunder";
                        m_KeysSpecChar[i].Text = "_";
                        break;
                    case 22: //Tecla .
                        m_KeysSpecChar[i].Bounds = new Rectangle(95, 80, 25, 40);
                        m_KeysSpecChar[i].KeyText = ".";
                        m_KeysSpecChar[i].Name = "KDponto";
                        m_KeysSpecChar[i].Text = ".";
                        break;
                    case 23: //Tecla ,
                        m_KeysSpecChar[i].Bounds = new Rectangle(120, 80, 24, 40);
                        m_KeysSpecChar[i].KeyText = ",";
                        m_KeysSpecChar[i].Name = "KDvirgula";
                        m_KeysSpecChar[i].Text = ",";
                        break;
                    case 24: //Tecla ;
                        m_KeysSpecChar[i].Bounds = new Rectangle(144, 80, 24, 40);
                        m_KeysSpecChar[i].KeyText = ";";
                        m_KeysSpecChar[i].Name = "KDptVirg";
                        m_KeysSpecChar[i].Text = ";";
                        break;
                    case 25: //Tecla :
                        m_KeysSpecChar[i].Bounds = new Rectangle(168, 80, 24, 40);
                        m_KeysSpecChar[i].KeyText = ":";
                        m_KeysSpecChar[i].Name = "KDdoisPt";
                        m_KeysSpecChar[i].Text = ":";
                        break;
                    // Backspace is 48 wide, spanning the last two columns from x 192 to 240.
                    case 26: //Tecla del
                        m_KeysSpecChar[i].Bounds = new Rectangle(192, 80, 48, 40);
                        m_KeysSpecChar[i].KeyText = "";
                        m_KeysSpecChar[i].Name = "KDbackspace";
                        m_KeysSpecChar[i].Text = "";
                        break;
                    // Occupies the shift position of the letter layouts, but its Name matches no
                    // case in the handler and its KeyText is empty, so pressing it changes
                    // nothing.
                    case 27: //Tecla shift
                        m_KeysSpecChar[i].Bounds = new Rectangle(0, 120, 47, 32);
                        m_KeysSpecChar[i].KeyText = "";
                        m_KeysSpecChar[i].Name = "KDnullShift";
                        m_KeysSpecChar[i].Text = "";
                        break;
                    // Space runs from x 71 to 167, 96 pixels, the same as on the letter layouts.
                    case 28: //Tecla space
                        m_KeysSpecChar[i].Bounds = new Rectangle(71, 120, 96, 32);
                        m_KeysSpecChar[i].KeyText = " ";
                        m_KeysSpecChar[i].Name = "KDspace";
                        m_KeysSpecChar[i].Text = "";
                        break;
                    case 29: //Tecla enter
                        m_KeysSpecChar[i].Bounds = new Rectangle(192, 120, 48, 32);
                        m_KeysSpecChar[i].KeyText = "";
                        m_KeysSpecChar[i].Name = "KDenter";
                        m_KeysSpecChar[i].Text = "";
                        break;
                    case 30: //Tecla &
                        m_KeysSpecChar[i].Bounds = new Rectangle(0, 80, 23, 40);
                        m_KeysSpecChar[i].KeyText = "&";
                        m_KeysSpecChar[i].Name = "KDcomerc";
                        m_KeysSpecChar[i].Text = "&";
                        break;
                    // % fills the last slot of the second row at x 216, the same position as the
                    // special-characters key on the letter layouts.
                    case 31: //Key Percentagem
                        m_KeysSpecChar[i].Bounds = new Rectangle(216, 40, 24, 40);
                        m_KeysSpecChar[i].KeyText = "%";
                        m_KeysSpecChar[i].Name = "KDprct";
                        m_KeysSpecChar[i].Text = "%";
                        break;
                    // Returns to lowercase letters. On this layout it is only 24 wide, so its
                    // label uses the 9-point bold font, like Esc on the letter layouts.
                    case 32: //Alfabetico Key
                        m_KeysSpecChar[i].Font = new Font("Tahoma", 9, FontStyle.Bold);
                        m_KeysSpecChar[i].Bounds = new Rectangle(47, 120, 24, 32);
                        m_KeysSpecChar[i].KeyText = "";
                        m_KeysSpecChar[i].Name = "KDalfabetic";
                        m_KeysSpecChar[i].Text = "abc";
                        break;
                    // Backslash fills the bottom-row slot at x 168, between space and enter. It is
                    // written as an escaped character so KeyText and Text each hold one backslash.
                    case 33: //Tecla \
                        m_KeysSpecChar[i].Bounds = new Rectangle(168, 120, 24, 32);
                        m_KeysSpecChar[i].KeyText = "\\";
                        m_KeysSpecChar[i].Name = "KDbarra";
                        m_KeysSpecChar[i].Text = "\\";
                        break;
                }
                // Adicionar tecla ao layout do teclado
                layout.KeyDescriptors.Add(m_KeysSpecChar[i]);
            }
        }

        /// <summary>
        /// Creates the 33 lowercase keys, replacing m_KeysLowerAlfa, in QWERTY rows: q to p at y 0,
        /// a to l at y 40 with the special-characters key at the right end, then the numeric key, z
        /// to m and backspace at y 80, and shift, Esc, space and enter on the 32-high bottom row.
        /// The Names are KD plus the letter and are reused unchanged by SetKeysAlfabeticUpper.
        /// </summary>
        private void SetKeysAlfabetic(Layout layout)
        {
            m_KeysLowerAlfa = new KeyDescriptor[MAX_KEYS_LOWERCASE];

            for (int i = 0; i < MAX_KEYS_LOWERCASE; i++)
            {
                // Criar nova tecla / Repete MAX_KEYS vezes
                m_KeysLowerAlfa[i] = new KeyDescriptor();
                // Definir Font da tecla
                m_KeysLowerAlfa[i].Font = new Font("Tahoma", 16, FontStyle.Regular);
                // Definir cor da letra das teclas
                m_KeysLowerAlfa[i].ForeColor = Color.FromArgb(227, 227, 227);
                // Definir comportamento da tecla ((KDSKeyCharacter) / (KDSKeyVirtualKey))
                //  KDSKeyCharacter -  Carácter que a tecla produz numa app de texto.
                //  KDSKeyVirtualKey - A tecla C# de um erro do Windows para um evento KeyPressed (algumas teclas não produzem um carácter, ex 'del')
                m_KeysLowerAlfa[i].KeyValueSource = KeyDescriptor.KeyDataSource.KDSKeyCharacter;

                m_KeysLowerAlfa[i].TextAlignment = Alignment.MiddleCenter;

                // The index only selects a case; the on-screen position comes entirely from
                // Bounds, so the order of cases does not have to follow the rows.
                switch (i)
                {
                    // Top-row widths are 23 + 8 × 24 + 25 = 240; t, g and v at x 95 are the
                    // 25-wide column.
                    case 0: // Key Q
                        m_KeysLowerAlfa[i].Bounds = new Rectangle(0, 0, 23, 40);
                        m_KeysLowerAlfa[i].KeyText = "q";
                        m_KeysLowerAlfa[i].Name = "KDq";
                        m_KeysLowerAlfa[i].Text = "q";
                        break;
                    case 1: // Key W
                        m_KeysLowerAlfa[i].Bounds = new Rectangle(23, 0, 24, 40);
                        m_KeysLowerAlfa[i].KeyText = "w";
                        m_KeysLowerAlfa[i].Name = "KDw";
                        m_KeysLowerAlfa[i].Text = "w";
                        break;
                    case 2: // Key E
                        m_KeysLowerAlfa[i].Bounds = new Rectangle(47, 0, 24, 40);
                        m_KeysLowerAlfa[i].KeyText = "e";
                        m_KeysLowerAlfa[i].Name = "KDe";
                        m_KeysLowerAlfa[i].Text = "e";
                        break;
                    case 3: // Key R
                        m_KeysLowerAlfa[i].Bounds = new Rectangle(71, 0, 24, 40);
                        m_KeysLowerAlfa[i].KeyText = "r";
                        m_KeysLowerAlfa[i].Name = "KDr";
                        m_KeysLowerAlfa[i].Text = "r";
                        break;
                    case 4: // Key T
                        m_KeysLowerAlfa[i].Bounds = new Rectangle(95, 0, 25, 40);
                        m_KeysLowerAlfa[i].KeyText = "t";
                        m_KeysLowerAlfa[i].Name = "KDt";
                        m_KeysLowerAlfa[i].Text = "t";
                        break;
                    case 5: // Key Y
                        m_KeysLowerAlfa[i].Bounds = new Rectangle(120, 0, 24, 40);
                        m_KeysLowerAlfa[i].KeyText = "y";
                        m_KeysLowerAlfa[i].Name = "KDy";
                        m_KeysLowerAlfa[i].Text = "y";
                        break;
                    case 6: // Key U
                        m_KeysLowerAlfa[i].Bounds = new Rectangle(144, 0, 24, 40);
                        m_KeysLowerAlfa[i].KeyText = "u";
                        m_KeysLowerAlfa[i].Name = "KDu";
                        m_KeysLowerAlfa[i].Text = "u";
                        break;
                    case 7: // Key I
                        m_KeysLowerAlfa[i].Bounds = new Rectangle(168, 0, 24, 40);
                        m_KeysLowerAlfa[i].KeyText = "i";
                        m_KeysLowerAlfa[i].Name = "KDi";
                        m_KeysLowerAlfa[i].Text = "i";
                        break;
                    case 8: // Key O
                        m_KeysLowerAlfa[i].Bounds = new Rectangle(192, 0, 24, 40);
                        m_KeysLowerAlfa[i].KeyText = "o";
                        m_KeysLowerAlfa[i].Name = "KDo";
                        m_KeysLowerAlfa[i].Text = "o";
                        break;
                    case 9: // Key P
                        m_KeysLowerAlfa[i].Bounds = new Rectangle(216, 0, 24, 40);
                        m_KeysLowerAlfa[i].KeyText = "p";
                        m_KeysLowerAlfa[i].Name = "KDp";
                        m_KeysLowerAlfa[i].Text = "p";
                        break;
                    // The second row holds nine letters, a to l; the tenth slot at x 216 belongs
                    // to the special-characters key (case 31).
                    case 10: // Key A
                        m_KeysLowerAlfa[i].Bounds = new Rectangle(0, 40, 23, 40);
                        m_KeysLowerAlfa[i].KeyText = "a";
                        m_KeysLowerAlfa[i].Name = "KDa";
                        m_KeysLowerAlfa[i].Text = "a";
                        break;
                    case 11: // Key S
                        m_KeysLowerAlfa[i].Bounds = new Rectangle(23, 40, 24, 40);
                        m_KeysLowerAlfa[i].KeyText = "s";
                        m_KeysLowerAlfa[i].Name = "KDs";
                        m_KeysLowerAlfa[i].Text = "s";
                        break;
                    case 12: // Key D
                        m_KeysLowerAlfa[i].Bounds = new Rectangle(47, 40, 24, 40);
                        m_KeysLowerAlfa[i].KeyText = "d";
                        m_KeysLowerAlfa[i].Name = "KDd";
                        m_KeysLowerAlfa[i].Text = "d";
                        break;
                    case 13: // Key F
                        m_KeysLowerAlfa[i].Bounds = new Rectangle(71, 40, 24, 40);
                        m_KeysLowerAlfa[i].KeyText = "f";
                        m_KeysLowerAlfa[i].Name = "KDf";
                        m_KeysLowerAlfa[i].Text = "f";
                        break;
                    case 14: // Key G
                        m_KeysLowerAlfa[i].Bounds = new Rectangle(95, 40, 25, 40);
                        m_KeysLowerAlfa[i].KeyText = "g";
                        m_KeysLowerAlfa[i].Name = "KDg";
                        m_KeysLowerAlfa[i].Text = "g";
                        break;
                    case 15: // Key H
                        m_KeysLowerAlfa[i].Bounds = new Rectangle(120, 40, 24, 40);
                        m_KeysLowerAlfa[i].KeyText = "h";
                        m_KeysLowerAlfa[i].Name = "KDh";
                        m_KeysLowerAlfa[i].Text = "h";
                        break;
                    case 16: // Key J
                        m_KeysLowerAlfa[i].Bounds = new Rectangle(144, 40, 24, 40);
                        m_KeysLowerAlfa[i].KeyText = "j";
                        m_KeysLowerAlfa[i].Name = "KDj";
                        m_KeysLowerAlfa[i].Text = "j";
                        break;
                    case 17: // Key K
                        m_KeysLowerAlfa[i].Bounds = new Rectangle(168, 40, 24, 40);
                        m_KeysLowerAlfa[i].KeyText = "k";
                        m_KeysLowerAlfa[i].Name = "KDk";
                        m_KeysLowerAlfa[i].Text = "k";
                        break;
                    case 18: // Key L
                        m_KeysLowerAlfa[i].Bounds = new Rectangle(192, 40, 24, 40);
                        m_KeysLowerAlfa[i].KeyText = "l";
                        m_KeysLowerAlfa[i].Name = "KDl";
                        m_KeysLowerAlfa[i].Text = "l";
                        break;
                    // The third row starts at x 23 because x 0 holds the numeric key (case 30), so
                    // z sits under s.
                    case 19: // Key Z
                        m_KeysLowerAlfa[i].Bounds = new Rectangle(23, 80, 24, 40);
                        m_KeysLowerAlfa[i].KeyText = "z";
                        m_KeysLowerAlfa[i].Name = "KDz";
                        m_KeysLowerAlfa[i].Text = "z";
                        break;
                    case 20: // Key X
                        m_KeysLowerAlfa[i].Bounds = new Rectangle(47, 80, 24, 40);
                        m_KeysLowerAlfa[i].KeyText = "x";
                        m_KeysLowerAlfa[i].Name = "KDx";
                        m_KeysLowerAlfa[i].Text = "x";
                        break;
                    case 21: // Key C
                        m_KeysLowerAlfa[i].Bounds = new Rectangle(71, 80, 24, 40);
                        m_KeysLowerAlfa[i].KeyText = "c";
                        m_KeysLowerAlfa[i].Name = "KDc";
                        m_KeysLowerAlfa[i].Text = "c";
                        break;
                    case 22: // Key V
                        m_KeysLowerAlfa[i].Bounds = new Rectangle(95, 80, 25, 40);
                        m_KeysLowerAlfa[i].KeyText = "v";
                        m_KeysLowerAlfa[i].Name = "KDv";
                        m_KeysLowerAlfa[i].Text = "v";
                        break;
                    case 23: // Key B
                        m_KeysLowerAlfa[i].Bounds = new Rectangle(120, 80, 24, 40);
                        m_KeysLowerAlfa[i].KeyText = "b";
                        m_KeysLowerAlfa[i].Name = "KDb";
                        m_KeysLowerAlfa[i].Text = "b";
                        break;
                    case 24: // Key N
                        m_KeysLowerAlfa[i].Bounds = new Rectangle(144, 80, 24, 40);
                        m_KeysLowerAlfa[i].KeyText = "n";
                        m_KeysLowerAlfa[i].Name = "KDn";
                        m_KeysLowerAlfa[i].Text = "n";
                        break;
                    case 25: // Key M
                        m_KeysLowerAlfa[i].Bounds = new Rectangle(168, 80, 24, 40);
                        m_KeysLowerAlfa[i].KeyText = "m";
                        m_KeysLowerAlfa[i].Name = "KDm";
                        m_KeysLowerAlfa[i].Text = "m";
                        break;
                    // Backspace is 48 wide, covering the two columns from x 192 to 240.
                    case 26: //Backspace Key
                        m_KeysLowerAlfa[i].Bounds = new Rectangle(192, 80, 48, 40);
                        m_KeysLowerAlfa[i].KeyText = "";
                        m_KeysLowerAlfa[i].Name = "KDbackspace";
                        m_KeysLowerAlfa[i].Text = "";
                        break;
                    // The handler toggles between this layout and the uppercase one on this Name;
                    // the key has no KeyText or label.
                    case 27: //Shift Key
                        m_KeysLowerAlfa[i].Bounds = new Rectangle(0, 120, 47, 32);
                        m_KeysLowerAlfa[i].KeyText = "";
                        m_KeysLowerAlfa[i].Name = "KDshift";
                        m_KeysLowerAlfa[i].Text = "";
                        break;
                    // Space runs from x 71 to 167 on the 32-high bottom row.
                    case 28: //space Key
                        m_KeysLowerAlfa[i].Bounds = new Rectangle(71, 120, 96, 32);
                        m_KeysLowerAlfa[i].KeyText = " ";
                        m_KeysLowerAlfa[i].Name = "KDspace";
                        m_KeysLowerAlfa[i].Text = "";
                        break;
                    // Enter fills the bottom-right 48-pixel slot. Its Name, KDenter, makes the
                    // handler send Enter through SendKey.
                    case 29: //Enter Key 
                        m_KeysLowerAlfa[i].Bounds = new Rectangle(192, 120, 48, 32);
                        m_KeysLowerAlfa[i].KeyText = "";
                        m_KeysLowerAlfa[i].Name = "KDenter";
                        m_KeysLowerAlfa[i].Text = "";
                        break;
                    // The label "0" marks the numeric layout. KeyText is empty, so the key acts
                    // only through the handler's KDnumeric case.
                    case 30: //Numerico Key
                        m_KeysLowerAlfa[i].Font = new Font("Tahoma", 14, FontStyle.Bold);
                        m_KeysLowerAlfa[i].Bounds = new Rectangle(0, 80, 23, 40);
                        m_KeysLowerAlfa[i].KeyText = "";
                        m_KeysLowerAlfa[i].Name = "KDnumeric";
                        m_KeysLowerAlfa[i].Text = "0";
                        break;
                    // The label æ marks the symbols layout key. Its Name, KDsChars, leads to
                    // ChangeToSpecialChars.
                    case 31: //Especial Chars Key
                        m_KeysLowerAlfa[i].Font = new Font("Tahoma", 14, FontStyle.Bold);
                        m_KeysLowerAlfa[i].Bounds = new Rectangle(216, 40, 24, 40);
                        m_KeysLowerAlfa[i].KeyText = "";
                        m_KeysLowerAlfa[i].Name = "KDsChars";
                        m_KeysLowerAlfa[i].Text = "æ";
                        break;
                    // Handled as KDesc, which sends Escape through SendKey. At 24 pixels wide, it
                    // uses a 9-point bold font so "Esc" fits.
                    case 32: //Escape Key
                        m_KeysLowerAlfa[i].Font = new Font("Tahoma", 9, FontStyle.Bold);
                        m_KeysLowerAlfa[i].Bounds = new Rectangle(47, 120, 24, 32);
                        m_KeysLowerAlfa[i].KeyText = "";
                        m_KeysLowerAlfa[i].Name = "KDesc";
                        m_KeysLowerAlfa[i].Text = "Esc";
                        break;
                }
                // Adicionar tecla ao layout do teclado
                layout.KeyDescriptors.Add(m_KeysLowerAlfa[i]);
            }
        }

        /// <summary>
        /// Creates the 33 uppercase keys, replacing m_KeysUpperAlfa. Every index has the same
        /// Bounds and Name as in SetKeysAlfabetic; only KeyText and Text are capitals. A change to
        /// one of these two methods must be repeated in the other, or the keys will move or act
        /// differently under shift.
        /// </summary>
        private void SetKeysAlfabeticUpper(Layout layout)
        {
            m_KeysUpperAlfa = new KeyDescriptor[MAX_KEYS_UPPERCASE];

            for (int i = 0; i < MAX_KEYS_UPPERCASE; i++)
            {
                // Criar nova tecla / Repete MAX_KEYS vezes
                m_KeysUpperAlfa[i] = new KeyDescriptor();
                // Definir Font da tecla
                m_KeysUpperAlfa[i].Font = new Font("Tahoma", 16, FontStyle.Regular);
                // Definir cor da letra das teclas
                m_KeysUpperAlfa[i].ForeColor = Color.FromArgb(227, 227, 227);
                // Definir comportamento da tecla ((KDSKeyCharacter) / (KDSKeyVirtualKey))
                //  KDSKeyCharacter -  Carácter que a tecla produz numa app de texto.
                //  KDSKeyVirtualKey - A tecla C# de um erro do Windows para um evento KeyPressed (algumas teclas não produzem um carácter, ex 'del')
                m_KeysUpperAlfa[i].KeyValueSource = KeyDescriptor.KeyDataSource.KDSKeyCharacter;

                m_KeysUpperAlfa[i].TextAlignment = Alignment.MiddleCenter;

                switch (i)
                {
                    // Name stays the lowercase KDq; only the typed character and the label are
                    // capitals.
                    case 0: // Key Q
                        m_KeysUpperAlfa[i].Bounds = new Rectangle(0, 0, 23, 40);
                        m_KeysUpperAlfa[i].KeyText = "Q";
                        m_KeysUpperAlfa[i].Name = "KDq";
                        m_KeysUpperAlfa[i].Text = "Q";
                        break;
                    case 1: // Key W
                        m_KeysUpperAlfa[i].Bounds = new Rectangle(23, 0, 24, 40);
                        m_KeysUpperAlfa[i].KeyText = "W";
                        m_KeysUpperAlfa[i].Name = "KDw";
                        m_KeysUpperAlfa[i].Text = "W";
                        break;
                    case 2: // Key E
                        m_KeysUpperAlfa[i].Bounds = new Rectangle(47, 0, 24, 40);
                        m_KeysUpperAlfa[i].KeyText = "E";
                        m_KeysUpperAlfa[i].Name = "KDe";
                        m_KeysUpperAlfa[i].Text = "E";
                        break;
                    case 3: // Key R
                        m_KeysUpperAlfa[i].Bounds = new Rectangle(71, 0, 24, 40);
                        m_KeysUpperAlfa[i].KeyText = "R";
                        m_KeysUpperAlfa[i].Name = "KDr";
                        m_KeysUpperAlfa[i].Text = "R";
                        break;
                    case 4: // Key T
                        m_KeysUpperAlfa[i].Bounds = new Rectangle(95, 0, 25, 40);
                        m_KeysUpperAlfa[i].KeyText = "T";
                        m_KeysUpperAlfa[i].Name = "KDt";
                        m_KeysUpperAlfa[i].Text = "T";
                        break;
                    case 5: // Key Y
                        m_KeysUpperAlfa[i].Bounds = new Rectangle(120, 0, 24, 40);
                        m_KeysUpperAlfa[i].KeyText = "Y";
                        m_KeysUpperAlfa[i].Name = "KDy";
                        m_KeysUpperAlfa[i].Text = "Y";
                        break;
                    case 6: // Key U
                        m_KeysUpperAlfa[i].Bounds = new Rectangle(144, 0, 24, 40);
                        m_KeysUpperAlfa[i].KeyText = "U";
                        m_KeysUpperAlfa[i].Name = "KDu";
                        m_KeysUpperAlfa[i].Text = "U";
                        break;
                    case 7: // Key I
                        m_KeysUpperAlfa[i].Bounds = new Rectangle(168, 0, 24, 40);
                        m_KeysUpperAlfa[i].KeyText = "I";
                        m_KeysUpperAlfa[i].Name = "KDi";
                        m_KeysUpperAlfa[i].Text = "I";
                        break;
                    case 8: // Key O
                        m_KeysUpperAlfa[i].Bounds = new Rectangle(192, 0, 24, 40);
                        m_KeysUpperAlfa[i].KeyText = "O";
                        m_KeysUpperAlfa[i].Name = "KDo";
                        m_KeysUpperAlfa[i].Text = "O";
                        break;
                    case 9: // Key P
                        m_KeysUpperAlfa[i].Bounds = new Rectangle(216, 0, 24, 40);
                        m_KeysUpperAlfa[i].KeyText = "P";
                        m_KeysUpperAlfa[i].Name = "KDp";
                        m_KeysUpperAlfa[i].Text = "P";
                        break;
                    case 10: // Key A
                        m_KeysUpperAlfa[i].Bounds = new Rectangle(0, 40, 23, 40);
                        m_KeysUpperAlfa[i].KeyText = "A";
                        m_KeysUpperAlfa[i].Name = "KDa";
                        m_KeysUpperAlfa[i].Text = "A";
                        break;
                    case 11: // Key S
                        m_KeysUpperAlfa[i].Bounds = new Rectangle(23, 40, 24, 40);
                        m_KeysUpperAlfa[i].KeyText = "S";
                        m_KeysUpperAlfa[i].Name = "KDs";
                        m_KeysUpperAlfa[i].Text = "S";
                        break;
                    case 12: // Key D
                        m_KeysUpperAlfa[i].Bounds = new Rectangle(47, 40, 24, 40);
                        m_KeysUpperAlfa[i].KeyText = "D";
                        m_KeysUpperAlfa[i].Name = "KDd";
                        m_KeysUpperAlfa[i].Text = "D";
                        break;
                    case 13: // Key F
                        m_KeysUpperAlfa[i].Bounds = new Rectangle(71, 40, 24, 40);
                        m_KeysUpperAlfa[i].KeyText = "F";
                        m_KeysUpperAlfa[i].Name = "KDf";
                        m_KeysUpperAlfa[i].Text = "F";
                        break;
                    case 14: // Key G
                        m_KeysUpperAlfa[i].Bounds = new Rectangle(95, 40, 25, 40);
                        m_KeysUpperAlfa[i].KeyText = "G";
                        m_KeysUpperAlfa[i].Name = "KDg";
                        m_KeysUpperAlfa[i].Text = "G";
                        break;
                    case 15: // Key H
                        m_KeysUpperAlfa[i].Bounds = new Rectangle(120, 40, 24, 40);
                        m_KeysUpperAlfa[i].KeyText = "H";
                        m_KeysUpperAlfa[i].Name = "KDh";
                        m_KeysUpperAlfa[i].Text = "H";
                        break;
                    case 16: // Key J
                        m_KeysUpperAlfa[i].Bounds = new Rectangle(144, 40, 24, 40);
                        m_KeysUpperAlfa[i].KeyText = "J";
                        m_KeysUpperAlfa[i].Name = "KDj";
                        m_KeysUpperAlfa[i].Text = "J";
                        break;
                    case 17: // Key K
                        m_KeysUpperAlfa[i].Bounds = new Rectangle(168, 40, 24, 40);
                        m_KeysUpperAlfa[i].KeyText = "K";
                        m_KeysUpperAlfa[i].Name = "KDk";
                        m_KeysUpperAlfa[i].Text = "K";
                        break;
                    case 18: // Key L
                        m_KeysUpperAlfa[i].Bounds = new Rectangle(192, 40, 24, 40);
                        m_KeysUpperAlfa[i].KeyText = "L";
                        m_KeysUpperAlfa[i].Name = "KDl";
                        m_KeysUpperAlfa[i].Text = "L";
                        break;
                    case 19: // Key Z
                        m_KeysUpperAlfa[i].Bounds = new Rectangle(23, 80, 24, 40);
                        m_KeysUpperAlfa[i].KeyText = "Z";
                        m_KeysUpperAlfa[i].Name = "KDz";
                        m_KeysUpperAlfa[i].Text = "Z";
                        break;
                    case 20: // Key X
                        m_KeysUpperAlfa[i].Bounds = new Rectangle(47, 80, 24, 40);
                        m_KeysUpperAlfa[i].KeyText = "X";
                        m_KeysUpperAlfa[i].Name = "KDx";
                        m_KeysUpperAlfa[i].Text = "X";
                        break;
                    case 21: // Key C
                        m_KeysUpperAlfa[i].Bounds = new Rectangle(71, 80, 24, 40);
                        m_KeysUpperAlfa[i].KeyText = "C";
                        m_KeysUpperAlfa[i].Name = "KDc";
                        m_KeysUpperAlfa[i].Text = "C";
                        break;
                    case 22: // Key V
                        m_KeysUpperAlfa[i].Bounds = new Rectangle(95, 80, 25, 40);
                        m_KeysUpperAlfa[i].KeyText = "V";
                        m_KeysUpperAlfa[i].Name = "KDv";
                        m_KeysUpperAlfa[i].Text = "V";
                        break;
                    case 23: // Key B
                        m_KeysUpperAlfa[i].Bounds = new Rectangle(120, 80, 24, 40);
                        m_KeysUpperAlfa[i].KeyText = "B";
                        m_KeysUpperAlfa[i].Name = "KDb";
                        m_KeysUpperAlfa[i].Text = "B";
                        break;
                    case 24: // Key N
                        m_KeysUpperAlfa[i].Bounds = new Rectangle(144, 80, 24, 40);
                        m_KeysUpperAlfa[i].KeyText = "N";
                        m_KeysUpperAlfa[i].Name = "KDn";
                        m_KeysUpperAlfa[i].Text = "N";
                        break;
                    case 25: // Key M
                        m_KeysUpperAlfa[i].Bounds = new Rectangle(168, 80, 24, 40);
                        m_KeysUpperAlfa[i].KeyText = "M";
                        m_KeysUpperAlfa[i].Name = "KDm";
                        m_KeysUpperAlfa[i].Text = "M";
                        break;
                    case 26: //Backspace Key
                        m_KeysUpperAlfa[i].Bounds = new Rectangle(192, 80, 48, 40);
                        m_KeysUpperAlfa[i].KeyText = "";
                        m_KeysUpperAlfa[i].Name = "KDbackspace";
                        m_KeysUpperAlfa[i].Text = "";
                        break;
                    // Shift on this layout leads back to lowercase, because ChangeToAlfabeticUpper
                    // set the flag that the handler reads.
                    case 27: //Shift Key
                        m_KeysUpperAlfa[i].Bounds = new Rectangle(0, 120, 47, 32);
                        m_KeysUpperAlfa[i].KeyText = "";
                        m_KeysUpperAlfa[i].Name = "KDshift";
                        m_KeysUpperAlfa[i].Text = "";
                        break;
                    case 28: //space Key
                        m_KeysUpperAlfa[i].Bounds = new Rectangle(71, 120, 96, 32);
                        m_KeysUpperAlfa[i].KeyText = " ";
                        m_KeysUpperAlfa[i].Name = "KDspace";
                        m_KeysUpperAlfa[i].Text = "";
                        break;
                    case 29: //Enter Key 
                        m_KeysUpperAlfa[i].Bounds = new Rectangle(192, 120, 48, 32);
                        m_KeysUpperAlfa[i].KeyText = "";
                        m_KeysUpperAlfa[i].Name = "KDenter";
                        m_KeysUpperAlfa[i].Text = "";
                        break;
                    // The numeric, special-characters and Esc keys repeat the lowercase layout
                    // exactly, so mode switching works the same from either case.
                    case 30: //Numerico Key
                        m_KeysUpperAlfa[i].Font = new Font("Tahoma", 14, FontStyle.Bold);
                        m_KeysUpperAlfa[i].Bounds = new Rectangle(0, 80, 23, 40);
                        m_KeysUpperAlfa[i].KeyText = "";
                        m_KeysUpperAlfa[i].Name = "KDnumeric";
                        m_KeysUpperAlfa[i].Text = "0";
                        break;
                    case 31: //Especial Chars Key
                        m_KeysUpperAlfa[i].Font = new Font("Tahoma", 14, FontStyle.Bold);
                        m_KeysUpperAlfa[i].Bounds = new Rectangle(216, 40, 24, 40);
                        m_KeysUpperAlfa[i].KeyText = "";
                        m_KeysUpperAlfa[i].Name = "KDsChars";
                        m_KeysUpperAlfa[i].Text = "æ";
                        break;
                    case 32: //Escape Key
                        m_KeysUpperAlfa[i].Font = new Font("Tahoma", 9, FontStyle.Bold);
                        m_KeysUpperAlfa[i].Bounds = new Rectangle(47, 120, 24, 32);
                        m_KeysUpperAlfa[i].KeyText = "";
                        m_KeysUpperAlfa[i].Name = "KDesc";
                        m_KeysUpperAlfa[i].Text = "Esc";
                        break;
                }
                // Adicionar tecla ao layout do teclado
                layout.KeyDescriptors.Add(m_KeysUpperAlfa[i]);
            }
        }
        #endregion
        #region Designer
        /// <summary>
        /// Disposes the components container when InitializeComponent has created it, then lets
        /// Panel dispose the rest.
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
        /// Creates only the components container that Dispose releases; the keyboard itself is
        /// built by the constructor and ConfigKeyboard.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
        }
        #endregion
    }

}
