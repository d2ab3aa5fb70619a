/*
 * Provides a base window for a 240 by 320 screen, with a top toolbar (home, title, close), a
 * bottom toolbar (left, keyboard, right), an on-screen keyboard panel and shared helpers that
 * derived forms reuse. The constructors run InitComponent first, which builds every toolbar item
 * and control, and only then apply the title and keyboard layout. The toolbars' ItemEntered events
 * flow into virtual handlers that map the selected index onto the TBarBottom and TBarTop enums, so
 * the order of items in each toolbar must match those enums. Other helpers show and hide the
 * keyboard, overlay a progress bar, move the row cursor of m_advL from the arrow keys, set error
 * or info messages on detail view items, pop up context menus above the bottom toolbar, and count
 * the whole days left until an end moment.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using Resco.Controls.CommonControls;
using Resco.Controls.DetailView;
using QUAVADEX.Ctrl;
using System.Runtime.InteropServices;
using Resco.Controls.AdvancedList;

namespace QUAVADEX.Forms {
    /// <summary>
    /// Base form that derived screens inherit; derived forms customise it by overriding the virtual
    /// event handlers and by calling the protected toolbar, keyboard and progress bar helpers.
    /// </summary>
    public class Form_Base : Form {
        #region Init

        /// <summary>
        /// Stays null unless something assigns it, in which case Dispose below skips it and only
        /// the base dispose runs.
        /// </summary>
        private System.ComponentModel.IContainer components;

        [DllImport("coredll.dll")]
        public static extern bool SipShowIM(int dwFlag);

        // Links
        protected Keyboard m_PnKB;
        /// <summary>
        /// Only set by the instance AddTIPnPBar, so RemoveTIPnPBar should be called only after that
        /// method has run.
        /// </summary>
        protected PrgssBar m_PnPBar;

        #region Componentes
        protected MainMenu m_Menu;

        protected ToolbarControl m_tBarWinMenuTop;
        protected ToolbarControl m_tBarWinMenuBottom;

        // Objecto de Menu Inferior - Voltar
        protected ToolbarItem m_iLeft;
        // Objecto de Menu Inferior - Teclado
        protected ToolbarItem m_iKB;
        // Objecto de Menu Inferior - Gravar
        protected ToolbarItem m_iRight;
        // Objecto de Menu Superior - Home
        protected ToolbarItem m_iHome;
        // Objecto de Menu Superior - Titulo
        protected ToolbarItem m_iTitle;
        // Objecto de Menu Superior - Fechar
        protected ToolbarItem m_iClose;

        /// <summary>
        /// Read by MoveUp and MoveDown, so it has to be assigned before Move handles an Up or Down
        /// key.
        /// </summary>
        protected AdvancedList m_advL;

        #endregion
        protected override void Dispose(bool disposing) {
            // The null check lets disposal proceed when no component container was created.
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Chains to the title constructor with a default title, which in turn passes false for the
        /// numeric keyboard layout.
        /// </summary>
        public Form_Base()
            : this("BELSAVIA") {
        }

        public Form_Base(string titulo)
            : this(titulo, false) {
        }

        /// <summary>
        /// InitComponent must run before the next lines, because m_iTitle and m_PnKB are created
        /// there and would still be null otherwise.
        /// </summary>
        public Form_Base(string titulo , bool numKB) {       
            InitComponent();
            // Actualizar o titulo
            m_iTitle.Text = titulo;
            // When numKB is true the keyboard panel is switched to its numeric layout before the
            // form is shown, so it opens in that layout the first time.
            if(numKB) {
                m_PnKB.SetNumLayout();
            }
        }


        /// <summary>
        /// Builds and configures every toolbar item, both toolbars and the keyboard panel, wires
        /// the toolbar and form events, and adds the controls to the form.
        /// </summary>
        void InitComponent() {
            // Inicializar Objectos Componentes
            this.m_iLeft = new Resco.Controls.CommonControls.ToolbarItem();
            this.m_iKB = new Resco.Controls.CommonControls.ToolbarItem();
            this.m_iRight = new Resco.Controls.CommonControls.ToolbarItem();
            this.m_iHome = new Resco.Controls.CommonControls.ToolbarItem();
            this.m_iTitle = new Resco.Controls.CommonControls.ToolbarItem();
            this.m_iClose = new Resco.Controls.CommonControls.ToolbarItem();
            this.m_Menu = new System.Windows.Forms.MainMenu();
            this.m_tBarWinMenuBottom = new Resco.Controls.CommonControls.ToolbarControl();
            this.m_tBarWinMenuTop = new Resco.Controls.CommonControls.ToolbarControl();
            this.m_PnKB = new TI_PDA.Ctrl.Keyboard(this);
            // Layout is suspended while many properties change and resumed with false at the end,
            // so no layout pass runs for each individual change.
            this.SuspendLayout();
            // 
            // Obbjectos de Menu
            //
            this.m_PnKB.Visible = false;
            # region m_iLeft
            this.m_iLeft.BackColor = System.Drawing.Color.Transparent;
            // Together with the 40 pixel keyboard item and the 100 pixel right item, the bottom
            // items add up to 100 + 40 + 100 = 240, the full width of the bottom toolbar.
            this.m_iLeft.CustomSize = new System.Drawing.Size(100, 28);
            this.m_iLeft.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.m_iLeft.ForeColor = System.Drawing.Color.White;
            this.m_iLeft.ImagePressed = global::QUAVADEX.Resources.MainResources.TB_BottomLeft_Pressed;
            this.m_iLeft.ImageAlignment = Resco.Controls.CommonControls.Alignment.BottomCenter;
            this.m_iLeft.ItemSizeType = Resco.Controls.CommonControls.ToolbarItemSizeType.CustomSizes;
            this.m_iLeft.Name = "m_iBack";
            this.m_iLeft.Text = "Voltar";
            this.m_iLeft.TextAlignment = Resco.Controls.CommonControls.Alignment.MiddleCenter;
            this.m_iLeft.ToolbarItemBehavior = Resco.Controls.CommonControls.ToolbarItemBehaviorType.StartForm;
            this.m_iLeft.StretchImage = true;
            # endregion
            # region m_iKB
            this.m_iKB.AutoTransparent = true;
            this.m_iKB.BackColor = System.Drawing.Color.Transparent;
            this.m_iKB.CustomSize = new System.Drawing.Size(40, 28);
            this.m_iKB.ImageDefault = global::QUAVADEX.Resources.MainResources.KbOn24x24;
            this.m_iKB.ImagePressed = global::QUAVADEX.Resources.MainResources.KBOn40x28_Pressed;
            this.m_iKB.ItemSizeType = Resco.Controls.CommonControls.ToolbarItemSizeType.CustomSizes;
            this.m_iKB.Name = "m_iKB";
            this.m_iKB.ToolbarItemBehavior = Resco.Controls.CommonControls.ToolbarItemBehaviorType.StartForm;
            # endregion
            // 
            // m_iRight
            // 
            this.m_iRight.CustomSize = new System.Drawing.Size(100, 28);
            // The right item starts hidden; SetRightBottomItem, SetFloppyIcon or
            // ShowTBarWinMenuBottomRightIcon make it visible for forms that need it.
            this.m_iRight.Visible = false;
            this.m_iRight.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.m_iRight.BackColor = System.Drawing.Color.Transparent;
            this.m_iRight.ForeColor = System.Drawing.Color.White;
            this.m_iRight.ImageAlignment = Resco.Controls.CommonControls.Alignment.BottomCenter;
            this.m_iRight.ImagePressed = global::QUAVADEX.Resources.MainResources.TB_BottomRight_Pressed;
            this.m_iRight.ItemSizeType = Resco.Controls.CommonControls.ToolbarItemSizeType.CustomSizes;
            this.m_iRight.Name = "m_iRight";
            this.m_iRight.Text = "Cancelar";
            this.m_iRight.TextAlignment = Resco.Controls.CommonControls.Alignment.MiddleCenter;
            this.m_iRight.StretchImage = true;
            this.m_iRight.ToolbarItemBehavior = Resco.Controls.CommonControls.ToolbarItemBehaviorType.StartForm;
            this.m_iRight.AutoTransparent = true;
            # region m_iHome
            this.m_iHome.BackColor = System.Drawing.Color.Transparent;
            this.m_iHome.CustomSize = new System.Drawing.Size(0, 0);
            this.m_iHome.ForeColor = System.Drawing.Color.White;
            this.m_iHome.ImageDefault = global::QUAVADEX.Resources.MainResources.TB_TopHome_Default;
            this.m_iHome.ImagePressed = global::QUAVADEX.Resources.MainResources.TB_TopHome_Pressed;
            this.m_iHome.Name = "m_iHome";
            this.m_iHome.ToolbarItemBehavior = Resco.Controls.CommonControls.ToolbarItemBehaviorType.StartForm;
            # endregion
            // 
            // m_iTitle
            // 
            this.m_iTitle.BackColor = System.Drawing.Color.Transparent;
            this.m_iTitle.CustomSize = new System.Drawing.Size(178, 28);
            this.m_iTitle.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.m_iTitle.ForeColor = System.Drawing.Color.White;
            this.m_iTitle.ItemSizeType = Resco.Controls.CommonControls.ToolbarItemSizeType.CustomSizes;
            this.m_iTitle.Name = "m_iTitle";
            this.m_iTitle.Text = "BELSAVIA";
            this.m_iTitle.TextAlignment = Resco.Controls.CommonControls.Alignment.MiddleLeft;
            // Only the title item uses the Normal behaviour; the home, close and bottom items use
            // StartForm.
            this.m_iTitle.ToolbarItemBehavior = Resco.Controls.CommonControls.ToolbarItemBehaviorType.Normal;
            # region m_iClose
            this.m_iClose.BackColor = System.Drawing.Color.Transparent;
            this.m_iClose.CustomSize = new System.Drawing.Size(0, 0);
            this.m_iClose.ForeColor = System.Drawing.Color.White;
            this.m_iClose.ImageDefault = global::QUAVADEX.Resources.MainResources.TB_TopClose_Default;
            this.m_iClose.ImagePressed = global::QUAVADEX.Resources.MainResources.TB_TopClose_Pressed;
            this.m_iClose.Name = "m_iClose";
            this.m_iClose.ToolbarItemBehavior = Resco.Controls.CommonControls.ToolbarItemBehaviorType.StartForm;
            # endregion
            // 
            // Objectos de Controlo
            // 
            # region m_tBarWinMenuBottom
            this.m_tBarWinMenuBottom.ArrowsTransparency = 140;
            this.m_tBarWinMenuBottom.BackColor = System.Drawing.Color.Black;
            this.m_tBarWinMenuBottom.BackgroundImage = global::QUAVADEX.Resources.MainResources.TB_BottomBackGround;
            this.m_tBarWinMenuBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.m_tBarWinMenuBottom.ForeColor = System.Drawing.SystemColors.ActiveCaption;
            // The order of these three Add calls fixes the selected indices 0, 1 and 2 that
            // m_tBarWinMenuBottom_ItemEntered casts to TBarBottom, so reordering them changes
            // which action each item triggers.
            this.m_tBarWinMenuBottom.Items.Add(this.m_iLeft);
            this.m_tBarWinMenuBottom.Items.Add(this.m_iKB);
            this.m_tBarWinMenuBottom.Items.Add(this.m_iRight);
            this.m_tBarWinMenuBottom.ItemsAlignment = Resco.Controls.CommonControls.Alignment.MiddleLeft;
            // The y position 292 is the client height 320 minus the toolbar height 28, which
            // places the toolbar at the bottom edge, matching its Bottom docking.
            this.m_tBarWinMenuBottom.Location = new System.Drawing.Point(0, 292);
            this.m_tBarWinMenuBottom.Name = "m_tBarWinMenuBottom";
            // An index of -1 means no item is selected, which the ItemEntered handlers treat as
            // nothing to do.
            this.m_tBarWinMenuBottom.SelectedIndex = -1;
            this.m_tBarWinMenuBottom.Size = new System.Drawing.Size(240, 28);
            this.m_tBarWinMenuBottom.StretchBackgroundImage = true;
            this.m_tBarWinMenuBottom.TabIndex = 2;
            this.m_tBarWinMenuBottom.ItemEntered += new System.EventHandler(this.m_tBarWinMenuBottom_ItemEntered);
            # endregion
            # region m_tBarWinMenuTop
            this.m_tBarWinMenuTop.ArrowsTransparency = 140;
            this.m_tBarWinMenuTop.BackColor = System.Drawing.Color.Black;
            this.m_tBarWinMenuTop.BackgroundImage = global::QUAVADEX.Resources.MainResources.TB_TopBackGround;
            this.m_tBarWinMenuTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_tBarWinMenuTop.ForeColor = System.Drawing.SystemColors.ActiveCaption;
            // As with the bottom toolbar, the add order gives home index 0, title 1 and close 2,
            // matching the TBarTop enum cast in m_tBarWinMenuTop_ItemEntered.
            this.m_tBarWinMenuTop.Items.Add(this.m_iHome);
            this.m_tBarWinMenuTop.Items.Add(this.m_iTitle);
            this.m_tBarWinMenuTop.Items.Add(this.m_iClose);
            this.m_tBarWinMenuTop.ItemsAlignment = Resco.Controls.CommonControls.Alignment.MiddleLeft;
            this.m_tBarWinMenuTop.Location = new System.Drawing.Point(0, 0);
            this.m_tBarWinMenuTop.Name = "m_tBarWinMenuTop";
            this.m_tBarWinMenuTop.SelectedIndex = -1;
            this.m_tBarWinMenuTop.Size = new System.Drawing.Size(240, 31);
            this.m_tBarWinMenuTop.StretchBackgroundImage = true;
            this.m_tBarWinMenuTop.TabIndex = 1;
            this.m_tBarWinMenuTop.ItemEntered += new System.EventHandler(this.m_tBarWinMenuTop_ItemEntered);
            # endregion
            // Propriedades desta Forma
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.LightGray;
            this.ClientSize = new System.Drawing.Size(240, 320);
            this.ControlBox = false;
            // The keyboard panel is added before the two toolbars, hidden at this point;
            // ShowKeyboard later sets its BottomK and can bring other controls to the front.
            this.Controls.Add(this.m_PnKB);
            this.Controls.Add(this.m_tBarWinMenuBottom);
            this.Controls.Add(this.m_tBarWinMenuTop);
            this.Location = new System.Drawing.Point(0, 0);
            this.MinimizeBox = false;
            this.MaximizeBox = false;
            this.ControlBox = false;
            this.Menu = null;
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            // Both events are routed to the empty virtual hooks below, so derived forms override
            // those methods instead of subscribing again.
            this.Load += new System.EventHandler(this.Form_Base_Load);
            this.Activated += new System.EventHandler(this.Form_Base_Activated);
            this.Name = "Form_Base";
            this.Text = "Form_Base";
            this.ResumeLayout(false);
        }

        private void InitializeComponent() {
            this.SuspendLayout();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.ClientSize = new System.Drawing.Size(240, 320);
            this.Location = new System.Drawing.Point(0, 0);
            this.Name = "Form_Base";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.ResumeLayout(false);
        }

        #endregion Init

        #region Eventos da Form
        /// <summary>
        /// Empty hook called on every activation of the form; derived forms override it to refresh
        /// their state.
        /// </summary>
        protected virtual void Form_Base_Activated(object sender, EventArgs e) {
        }

        /// <summary>
        /// Empty hook called once when the form loads; derived forms override it for their start-up
        /// work.
        /// </summary>
        protected virtual void Form_Base_Load(object sender, EventArgs e) {
        }
        #endregion

        #region Metodos Manipular ToolBars

        /// <summary>
        /// Turns the right bottom item into an image-only button showing the floppy images, with
        /// its text cleared and the item made visible; StretchImage false keeps the image at its
        /// own size inside the 100 by 28 slot.
        /// </summary>
        public void SetFloppyIcon(string name) {
            m_iRight.CustomSize = new System.Drawing.Size(100, 28);
            m_iRight.Name = name;
            m_iRight.Text = "";
            m_iRight.ImageDefault = global::QUAVADEX.Resources.MainResources.floppy;
            m_iRight.ImagePressed = global::QUAVADEX.Resources.MainResources.floppy_selected;
            m_iRight.StretchImage = false;
            m_iRight.Visible = true;
        }

        /// <summary>
        /// Relabels the right bottom item and also re-enables it, undoing an earlier
        /// HideTBarWinMenuBottomRightIconDeactivated.
        /// </summary>
        public void SetRightBottomItem(string name , string txt) {
            m_iRight.Name = name;
            m_iRight.Text = txt;
            m_iRight.Visible = true;
            m_iRight.Enabled = true;
        }

        /// <summary>
        /// Same as SetRightBottomItem but for the left item, which also re-enables it after
        /// HideTBarWinMenuBottomLeftIconDeactivated.
        /// </summary>
        public void SetLeftBottomItem(string name, string txt) {
            m_iLeft.Name = name;
            m_iLeft.Text = txt;
            m_iLeft.Visible = true;
            m_iLeft.Enabled = true;
        }

        /// <summary>
        /// Shows the wait cursor while the delegate runs on the calling thread, then restores the
        /// default cursor and returns the delegate's result.
        /// </summary>
        public bool CursorState(Func<bool> f)
        {
            bool result = false;
            Cursor.Current = Cursors.WaitCursor;
            result = f();
            Cursor.Current = Cursors.Default;
            return result;
        }
        /// <summary>
        /// Same as the overload above for delegates that return nothing.
        /// </summary>
        public void CursorState(Action  f)
        {
            Cursor.Current = Cursors.WaitCursor;
            f();
            Cursor.Current = Cursors.Default;
        }
        #region Eventos do Controlo da barra
        /// <summary>
        /// Handles taps on the bottom toolbar: the left item closes the form and the keyboard item
        /// toggles the keyboard panel; the right item has no case here, so derived forms override
        /// this method to act on it.
        /// </summary>
        protected virtual void m_tBarWinMenuBottom_ItemEntered(object sender, EventArgs e) {
            // Validar se foi escolhido algum
            if(m_tBarWinMenuBottom.SelectedIndex < 0) {
                // Guards against the -1 index used when no item is selected, which would otherwise
                // cast to TBarBottom.None and match no case.
                return;
            }
            // Guardar o elemento escolhido
            TBarBottom op = (TBarBottom)m_tBarWinMenuBottom.SelectedIndex;

            switch(op) {
                case TBarBottom.iLeft: // voltar
                    this.Close();
                    break;
                // The toggle reads the panel's own Visible flag, so the icon and panel stay in
                // step as long as the keyboard is shown and hidden only through ShowKeyboard and
                // HideKeyboard.
                case TBarBottom.iKB: // Teclado
                    // Verificar se esta desactivado
                    if(this.m_PnKB.Visible) { // Fechar
                        HideKeyboard();
                    }
                    else { // Gerar                        
                        ShowKeyboard();
                    }
                    
                    break;
            }
        }

        /// <summary>
        /// Handles taps on the top toolbar; only the close item has an action here, so selecting
        /// home or the title does nothing unless a derived form overrides this method.
        /// </summary>
        protected virtual void m_tBarWinMenuTop_ItemEntered(object sender, EventArgs e) {
            // Validar se foi escolhido algum
            if(m_tBarWinMenuTop.SelectedIndex < 0) {
                return;
            }
            // Guardar o elemento escolhido
            TBarTop op = (TBarTop)m_tBarWinMenuTop.SelectedIndex;

            switch(op) {
                case TBarTop.iClose:
                    this.Close();
                    break;
            }
        }

        protected virtual void HideTBarWinMenuBottomKBIcon() {
            m_iKB.Visible = false;
        }
        protected virtual void HideTBarWinMenuBottomLeftIcon() {
            m_iLeft.Visible = false;
        }

        /// <summary>
        /// Unlike HideTBarWinMenuBottomLeftIcon, this keeps the item in the toolbar but blank and
        /// disabled; SetLeftBottomItem enables it again.
        /// </summary>
        protected virtual void HideTBarWinMenuBottomLeftIconDeactivated() {
            m_iLeft.Text = String.Empty;
            m_iLeft.Enabled = false;
        }

        /// <summary>
        /// Keeps the right item in place but blank and disabled; SetRightBottomItem enables it
        /// again.
        /// </summary>
        protected virtual void HideTBarWinMenuBottomRightIconDeactivated() {
            m_iRight.Text = String.Empty;
            m_iRight.Enabled = false;
        }

        protected virtual void HideTBarWinMenuBottomRightIcon() {
            m_iRight.Visible = false;
        }

        protected virtual void ShowTBarWinMenuBottomKBIcon() {
            m_iKB.Visible = true;
        }

        protected virtual void ShowTBarWinMenuBottomBackIcon() {
            m_iLeft.Visible = true;
        }

        protected virtual void ShowTBarWinMenuBottomRightIcon() {
            m_iRight.Visible = true;
        }

        /// <summary>
        /// Disables the keyboard item and removes both its images, so it shows as an empty slot
        /// that does nothing when tapped.
        /// </summary>
        protected virtual void TBarWinMenuBottomKBDeactivateKB() {
            m_iKB.Enabled = false;
            m_iKB.ImageDefault = null;
            m_iKB.ImagePressed = null;
        }

        /// <summary>
        /// Re-enables the keyboard item with the keyboard-on images, the same ones HideKeyboard
        /// sets.
        /// </summary>
        protected virtual void TBarWinMenuBottomKBActivateKB() {
            m_iKB.Enabled = true;
            m_iKB.ImageDefault = global::QUAVADEX.Resources.MainResources.KbOn24x24;
            m_iKB.ImagePressed = global::QUAVADEX.Resources.MainResources.KBOn40x28_Pressed;
        }

        /// <summary>
        /// Metodo usado para alterar visibilidade dos icones
        /// </summary>
        /// <param Nome = "icon" >Qual o icone a alterar</param>
        /// <param Nome = "visible" >Visibilidade</param>
        protected void ShowTbarBottomIcon(TBarBottom icon , Boolean visible) {
            // Values outside the three named items, such as TBarBottom.None, match no case and
            // leave every item unchanged.
            switch(icon) {
                case TBarBottom.iLeft:
                    m_iLeft.Visible = visible;
                    break;
                case TBarBottom.iKB:
                    m_iKB.Visible = visible;
                    break;
                case TBarBottom.iRight:
                    m_iRight.Visible = visible;
                    break;
            }
        }
        /// <summary>
        /// Metodo usado para alterar visibilidade dos icones
        /// </summary>
        /// <param Nome = "icon" >Qual o icone a alterar</param>
        /// <param Nome = "visible" >Visibilidade</param>
        protected void ShowTbarTopIcon(TBarTop icon , Boolean visible) {
            // As in ShowTbarBottomIcon, TBarTop.None or any other value changes nothing.
            switch(icon) {
                case TBarTop.iHome:
                    m_iHome.Visible = visible;
                    break;
                case TBarTop.iTitle:
                    m_iTitle.Visible = visible;
                    break;
                case TBarTop.iClose:
                    m_iClose.Visible = visible;
                    break;
            }
        }
        #endregion

        #endregion

        #region KeyBoard

        /// <summary>
        /// Mostra o teclado no ecra da form corrente
        /// </summary>
        public void ShowKeyboard(params Control[] ctrl)
        {
            // Does nothing when the panel is already visible, so repeated calls do not reposition
            // it or reorder the controls again.
            if (!m_PnKB.Visible)
            {
                // The given controls are moved to the front before the panel is shown; with no
                // arguments SetChildIndex does nothing.
                SetChildIndex(ctrl);
                this.m_PnKB.Show();
                // The keyboard's bottom edge is set just above the bottom toolbar, for example a
                // form bottom of 320 minus a toolbar height of 28 gives 292.
                this.m_PnKB.BottomK = this.Bottom - this.m_tBarWinMenuBottom.Height;
                // The keyboard item switches to the keyboard-off images while the panel is open,
                // and HideKeyboard switches it back.
                m_iKB.ImageDefault = global::QUAVADEX.Resources.MainResources.KbOff24x24;
                m_iKB.ImagePressed = global::QUAVADEX.Resources.MainResources.KBOff40x28_Pressed;
            }
        }
        /// <summary>
        /// Coloca os controlos a a frente da jenela
        /// </summary>
        /// <param name="ctrl">controlos</param>
        protected void SetChildIndex(params Control[] ctrl)
        {
            // A null or empty array leaves the z-order untouched.
            if (ctrl != null && ctrl.Length > 0)
            {
                this.SuspendLayout();
                for (Int32 c = 0; c < ctrl.Length; c++)
                {
                    // Each control in turn is moved to index 0, the front of the z-order, so when
                    // controls overlap the last one in the array ends up on top.
                    this.Controls.SetChildIndex(ctrl[c], 0);
                }
                this.ResumeLayout(false);
            }
        }

        /// <summary>
        /// Esconde o teclado do ecra caso este esteja activo
        /// </summary>
        public void HideKeyboard() {
            // Only acts when the panel is visible, so calling it while hidden leaves the keyboard
            // icon as it is.
            if(this.m_PnKB.Visible) {
                this.SuspendLayout();
                this.m_PnKB.Hide();
                this.ResumeLayout(false);
                m_iKB.ImageDefault = global::QUAVADEX.Resources.MainResources.KbOn24x24;
                m_iKB.ImagePressed = global::QUAVADEX.Resources.MainResources.KBOn40x28_Pressed;
            }
        }
        #endregion KeyBoard

        #region ProgressBar

        /// <summary>
        /// Overlays a progress bar the size of the whole form, brought in front of all other
        /// controls.
        /// </summary>
        protected virtual void AddTIPnPBar() {
            m_PnPBar = new PrgssBar(this.Width , this.Height);
            this.SuspendLayout();
            this.Controls.Add(m_PnPBar);
            m_PnPBar.BringToFront();
            this.ResumeLayout(false);
            // Update repaints the form right away, so the bar shows even when the caller then
            // blocks the UI thread with long work.
            this.Update();
        }

        /// <summary>
        /// Detaches and disposes the bar created by the instance AddTIPnPBar; calling it twice
        /// disposes the same object twice.
        /// </summary>
        protected virtual void RemoveTIPnPBar() {
            this.SuspendLayout();
            this.Controls.Remove(m_PnPBar);
            this.ResumeLayout(false);
            this.Update();
            m_PnPBar.Dispose();
        }

        /// <summary>
        /// Static form of the method for any form; it only detaches pnpb and repaints, and leaves
        /// disposing it to the caller.
        /// </summary>
        public static void RemoveTIPnPBar(Form f , PrgssBar pnpb) {
            f.SuspendLayout();
            f.Controls.Remove(pnpb);
            f.ResumeLayout(false);
            f.Update();
        }

        /// <summary>
        /// Static counterpart of AddTIPnPBar that works on any form and returns the new bar, which
        /// the caller passes back to the static RemoveTIPnPBar.
        /// </summary>
        public static PrgssBar AddTIPnPBar(Form f) {
            f.SuspendLayout();
            PrgssBar pBar = new PrgssBar(f.Width , f.Height);
            f.Controls.Add(pBar);
            pBar.BringToFront();
            f.ResumeLayout(false);
            f.Update();
            return pBar;
        }

        #endregion ProgressBar

        /// <summary>
        /// Metodo a ser chamado no eventhandler do advl
        /// </summary>
        /// <param Nome="sender">sender</param>
        /// <param Nome="e">e</param>
        public void m_advL_KeyDown(object sender , KeyEventArgs e) {
            // Forwards to Move so a list's KeyDown event can be wired straight to this method.
            Move(e);
        }

        /// <summary>
        /// Metodo para chamar caso se queira utilizar os metodos executados no eventhandler KeyDown
        /// </summary>
        /// <param Nome="e">evento</param>
        public void Move(KeyEventArgs e) {
            // Up and Down are marked handled so the control does not also apply its own handling
            // of those keys; Right and every other key leave Handled unchanged.
            switch(e.KeyCode) {
                case Keys.Down:
                    this.MoveDown();
                    e.Handled = true;
                    break;
                case Keys.Up:
                    this.MoveUp();
                    e.Handled = true;
                    break;
                case Keys.Right:
                    break;
            }
        }

        /// <summary>
        /// Moves the active row up by one and wraps from the first row to the last: with 5 rows, Up
        /// at index 0 gives 4. On an empty list the wrap sets the index to -1.
        /// </summary>
        private void MoveUp() {
            if(this.m_advL.ActiveRowIndex > 0) {
                m_advL.ActiveRowIndex--;
            }
            else {
                m_advL.ActiveRowIndex = this.m_advL.DataRows.Count - 1;
            }
        }

        private void MoveDown() {
            // Moves the active row down and wraps from the last row to the first: with 5 rows,
            // Down at index 4 gives 0, and Down at 2 gives 3.
            if(this.m_advL.DataRows.Count - 1 > this.m_advL.ActiveRowIndex) {
                m_advL.ActiveRowIndex++;
            }
            else {
                m_advL.ActiveRowIndex = 0;
            }
        }

        /// <summary>
        /// Clears the message by setting an empty one with the info styling, which also removes any
        /// error background left by SetToolTipErr.
        /// </summary>
        public void ClearToolTipInfo(Resco.Controls.DetailView.Item item) {
            SetToolTipInfo(item , "");
        }
        /// <summary>
        /// Info messages are green with no highlighted background.
        /// </summary>
        public void SetToolTipInfo(Resco.Controls.DetailView.Item item , String msg) {
            SetErrorParam(item , msg , System.Drawing.Color.Green , false);
        }
        /// <summary>
        /// Error messages are red and highlight the item background.
        /// </summary>
        public void SetToolTipErr(Resco.Controls.DetailView.Item item , String msg) {
            SetErrorParam(item , msg , System.Drawing.Color.Red , true);
        }
        public void SetErrorParam(Resco.Controls.DetailView.Item item , String msg , System.Drawing.Color itemErr , Boolean isErr) {
            item.ErrorColor = itemErr;
            // The background is highlighted only for errors, so switching an item from error to
            // info also removes the highlight.
            item.ErrorBackground = isErr ? Resco.Controls.DetailView.ErrorBackground.Background : Resco.Controls.DetailView.ErrorBackground.None;
            item.ErrorMessage = msg;
        }

        /// <summary>
        /// Pops up cm at the left edge of the bottom toolbar, raised enough to fit its entries
        /// above the toolbar, with 18 pixels per item and 5 per separator.
        /// </summary>
        protected virtual void SetCtxMenu(ContextMenu cm , Int32 items , Int32 itemseparator) {
            Int32 x = this.m_tBarWinMenuBottom.Location.X;
            // For example with a form height of 320, a toolbar height of 28, 3 items and 1
            // separator: 320 - 28 - (54 + 5) = 233.
            Int32 y = this.Height - this.m_tBarWinMenuBottom.Height - ((items * 18) + (itemseparator * 5));
            // The menu is attached only while it is shown and detached afterwards, so the toolbar
            // keeps no context menu of its own.
            this.m_tBarWinMenuBottom.ContextMenu = cm;
            this.m_tBarWinMenuBottom.ContextMenu.Show(this , new Point(x , y));
            this.m_tBarWinMenuBottom.ContextMenu = null;
        }

        protected virtual void SetCtxMenuRight(ContextMenu cm , Int32 items , Int32 itemseparator) {
            // The x position is taken from the fixed width of 240, so with the toolbar at x 0 the
            // menu is anchored at 240, the right edge of the screen.
            Int32 x = 240 - this.m_tBarWinMenuBottom.Location.X;
            Int32 y = this.Height - this.m_tBarWinMenuBottom.Height - ((items * 18) + (itemseparator * 5));
            this.m_tBarWinMenuBottom.ContextMenu = cm;
            this.m_tBarWinMenuBottom.ContextMenu.Show(this , new Point(x , y));
            this.m_tBarWinMenuBottom.ContextMenu = null;
        }

        /// <summary>
        /// Screen contexts; the aliases below share values with the main names, for example POS
        /// equals Edit (2) and ReadOnly equals View (0), so a switch cannot tell an alias from its
        /// main name.
        /// </summary>
        public enum Ctx : short
        {
            None = -1,
            View = 0,
            New = 1,
            Edit = 2,
            Sel = 3,
            Pick = 4,
            Default = 5,
            Cli = 6,
            CliView = 7,
            NaoRegistrado = 8,
            // Outros nomes que os ecrãs dão aos mesmos contextos
            POS = Edit,
            Show = Pick,
            DocLan = Pick,
            ViewOnly = View,
            SoConsulta = View,
            ReadOnly = View,
            Detail = View,
            Any = Default,
            ReloadPacket = Default
        }

        /// <summary>
        /// Values start at 0 and increase by one in declaration order, so inserting a name in the
        /// middle shifts every later value.
        /// </summary>
        public enum EForm : short
        {
            Aparelho,
            Artigos,
            Base,
            BD,
            CondPag,
            Config,
            InfoTBL,
            DocHdr_List,
            DocHdr,
            DocLan,
            DocLanAgr,
            InfoBD,
            Inicial,
            MPag,
            MExp,
            Sync,
            Terc,
            TpDoc_Edit,
            TpDoc_List,
            Consolidacao,
            CCorrente,
            CDU,
            EnumDiversos,
            PrintDoc,
            PrintCC,
            PrintArt,
            PrintTerc,
            User,
            TipoSituacao,
            ArtGroup,
            RemoteQry,
            FormulaMovArtigo
        }

        /// <summary>
        /// Values must match the order in which items are added to m_tBarWinMenuBottom, since the
        /// selected index is cast directly to this enum.
        /// </summary>
        protected enum TBarBottom : int
        {
            None = -1,
            iLeft = 0,
            iKB = 1,
            iRight = 2
        }

        /// <summary>
        /// Values must match the order of the items in m_tBarWinMenuTop, since the selected index
        /// is cast directly to this enum.
        /// </summary>
        protected enum TBarTop : int
        {
            None = -1,
            iHome = 0,
            iTitle = 1,
            iClose = 2
        }

        protected string GetFimExperimentacaoMsg()
        {
            return "Atenção, terminou o prazo da licença de utilização do software. Contacte o seu fornecedor.";
        }

        /// <summary>
        /// Returns the whole days from now until dend; TimeSpan.Days truncates toward zero, so 1.9
        /// days left gives 1, and 0.5 days past the end also gives 0 before the result turns
        /// negative at a full day past.
        /// </summary>
        protected int ContagemDecrescente(DateTime dend)
        {
            TimeSpan diff;
            Int32 diasrestantes;
            DateTime dinicio;
            dinicio = DateTime.Now;
            // calcula o tempo em dias que falta para acabar o prazo da experimentação
            diff = (dend - dinicio);
            diasrestantes = diff.Days;
            return diasrestantes;
        }

        protected int ContagemDecrescente()
        {
            // Uses a fixed end moment written into this call, so the result only depends on the
            // current clock.
            return this.ContagemDecrescente(new DateTime(3000,06,30, 23, 59, 59));
        }


    }
}
