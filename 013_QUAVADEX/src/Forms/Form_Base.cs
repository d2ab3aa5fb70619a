/*
 * Base form for the app's screens. It builds a title bar at the top with home, title and close
 * items, and a bottom bar with a left action, a keyboard toggle and a right action. It also
 * creates a hidden on-screen keyboard panel and a styled vertical scroll bar. Taps on either bar
 * reach virtual ItemEntered handlers, which turn the bar's SelectedIndex into a TBarTop or
 * TBarBottom value, so derived forms can override them. Helpers reconfigure the bottom items, and
 * the keyboard panel's visibility decides which keyboard icon images are shown. Other helpers move
 * the active row of m_advL with the arrow keys, set messages on detail items, open context menus
 * above the bottom bar, run work under a wait cursor and warn about the licence end.
 */
using System;
using System.Windows.Forms;
using Resco.Controls.CommonControls;
using Resco.Controls.ScrollBar;
using QUAVADEX.Ctrl;
using System.Drawing;

namespace QUAVADEX.Forms
{
    public class Form_Base : Form
    {
        /// <summary>
        /// Short-backed identifiers numbered from 0 in declaration order. Inserting a member
        /// anywhere but the end shifts the numeric value of every member after it.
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
            UpdateStock,
            CCorrente,
            CDU,
            EnumDiversos,
        }

        /// <summary>
        /// Values 0, 1 and 2 must match the order in which InitComponent adds m_iLeft, m_iKB and
        /// m_iRight to the bottom bar, because the bar's SelectedIndex is cast straight to this
        /// enum. None (-1) matches the bar's "nothing selected" index.
        /// </summary>
        protected enum TBarBottom
        {
            None = -1,
            iLeft,
            iKB,
            iRight,
        }

        /// <summary>
        /// Values 0, 1 and 2 must match the order in which m_iHome, m_iTitle and m_iClose are added
        /// to the top bar, since m_tBarWinMenuTop_ItemEntered casts SelectedIndex to this type.
        /// </summary>
        protected enum TBarTop
        {
            None = -1,
            iHome,
            iTitle,
            iClose,
        }

        #region Controls
        /// <summary>
        /// On-screen keyboard panel, created hidden. Its Visible flag is the state that
        /// ShowKeyboard, HideKeyboard and the iKB toggle check.
        /// </summary>
        protected Keyboard m_PnKB;
        protected Resco.Controls.ScrollBar.VScrollBar m_vScrollBar3;
        protected ScrollBarButton scrollBarButton3Down;
        protected ScrollBarButton scrollBarButton3DownHighlight;
        protected ScrollBarTrack scrollBarTrack3;
        protected ScrollBarThumb scrollBarThumb3;
        protected ScrollBarThumb scrollBarThumb3Highlight;
        protected ScrollBarButton scrollBarButton3Up;
        protected ScrollBarButton scrollBarButton3UpHighlight;
        protected MainMenu m_Menu;
        protected ToolbarControl m_tBarWinMenuTop;
        protected ToolbarControl m_tBarWinMenuBottom;
        protected ToolbarItem m_iLeft;
        protected ToolbarItem m_iKB;
        protected ToolbarItem m_iRight;
        protected ToolbarItem m_iHome;
        protected ToolbarItem m_iTitle;
        protected ToolbarItem m_iClose;
        /// <summary>
        /// Not created in InitComponent, so it must be assigned before m_advL_KeyDown, Move, MoveUp
        /// or MoveDown run.
        /// </summary>
        protected Resco.Controls.AdvancedList.AdvancedList m_advL;
        private System.ComponentModel.IContainer components;
        #endregion

        #region Properties
        #endregion

        #region Constructors
        /// <summary>
        /// Uses the fixed default title and the keyboard's normal layout.
        /// </summary>
        public Form_Base()
            : this("BelsaVia", false)
        { }

        public Form_Base(string titulo)
            : this(titulo, false)
        { }

        /// <summary>
        /// InitComponent runs first because it writes a default title into m_iTitle and creates
        /// m_PnKB. Setting the title and layout afterwards is what makes them take effect.
        /// </summary>
        public Form_Base(string titulo, bool numKB)
        {
            this.InitComponent();
            m_iTitle.Text = titulo;
            if (numKB)
            {
                // Switches the keyboard panel to its numeric layout for screens that take only
                // numbers.
                m_PnKB.SetNumLayout();
            }
        }

        #endregion

        /// <summary>
        /// Creates and styles every control, attaches the toolbar items to their bars and wires the
        /// Load and ItemEntered events. Layout is suspended for the whole build so it happens once
        /// at the end.
        /// </summary>
        private void InitComponent()
        {
            MarginPadding thumbMargins = new MarginPadding(0, 6, 0, 0);
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form_Base));
            this.m_vScrollBar3 = new Resco.Controls.ScrollBar.VScrollBar();
            this.scrollBarButton3Up = new ScrollBarButton();
            this.scrollBarButton3Down = new ScrollBarButton();
            this.scrollBarButton3UpHighlight = new ScrollBarButton();
            this.scrollBarThumb3 = new ScrollBarThumb();
            this.scrollBarButton3DownHighlight = new ScrollBarButton();
            this.scrollBarTrack3 = new ScrollBarTrack();
            this.scrollBarThumb3Highlight = new ScrollBarThumb();
            this.m_iLeft = new ToolbarItem();
            this.m_iKB = new ToolbarItem();
            this.m_iRight = new ToolbarItem();
            this.m_iHome = new ToolbarItem();
            this.m_iTitle = new ToolbarItem();
            this.m_iClose = new ToolbarItem();
            this.m_Menu = new MainMenu();
            this.m_tBarWinMenuBottom = new ToolbarControl();
            this.m_tBarWinMenuTop = new ToolbarControl();
            // The keyboard receives this form, and it is added to Controls together with the two
            // bars near the end of this method.
            this.m_PnKB = new Keyboard(this);
            this.SuspendLayout();
            // 
            // m_PnKB
            // 
            this.m_PnKB.Visible = false;
            // 
            // m_iLeft
            // 
            this.m_iLeft.BackColor = Color.Transparent;
            this.m_iLeft.CustomSize = new Size(100, 28);
            this.m_iLeft.Font = new Font("Tahoma", 8F, FontStyle.Bold);
            this.m_iLeft.ForeColor = Color.White;
            this.m_iLeft.ImagePressed = QUAVADEX.Resources.QUAVADEXResource.TB_BottomLeftPressed;
            this.m_iLeft.ImageAlignment = Alignment.BottomCenter;
            this.m_iLeft.ItemSizeType = ToolbarItemSizeType.ByCustomSize;
            this.m_iLeft.Name = "m_iBack";
            this.m_iLeft.Text = "Voltar";
            this.m_iLeft.TextAlignment = Alignment.MiddleCenter;
            this.m_iLeft.ToolbarItemBehavior = ToolbarItemBehaviorType.HighlightWhenPressed;
            this.m_iLeft.StretchImage = true;
            // 
            // m_iKB
            // 
            this.m_iKB.AutoTransparent = true;
            this.m_iKB.BackColor = Color.Transparent;
            this.m_iKB.CustomSize = new Size(40, 28);
            this.m_iKB.ImageDefault = QUAVADEX.Resources.QUAVADEXResource.KeyboardOn_Default24x24;
            this.m_iKB.ImagePressed = QUAVADEX.Resources.QUAVADEXResource.KeyboardOn_Pressed40x28;
            this.m_iKB.ItemSizeType = ToolbarItemSizeType.ByCustomSize;
            this.m_iKB.Name = "m_iKB";
            this.m_iKB.ToolbarItemBehavior = ToolbarItemBehaviorType.HighlightWhenPressed;
            // 
            // m_iRight
            // 
            this.m_iRight.CustomSize = new Size(100, 28);
            // The right action starts hidden. SetRightBottomItem, SetFloppyIcon or
            // ShowTbarBottomIcon make it visible.
            this.m_iRight.Visible = false;
            this.m_iRight.Font = new Font("Tahoma", 8F, FontStyle.Bold);
            this.m_iRight.BackColor = Color.Transparent;
            this.m_iRight.ForeColor = Color.White;
            this.m_iRight.ImageAlignment = Alignment.BottomCenter;
            this.m_iRight.ImagePressed = QUAVADEX.Resources.QUAVADEXResource.TB_BottomRightPressed;
            this.m_iRight.ItemSizeType = ToolbarItemSizeType.ByCustomSize;
            this.m_iRight.Name = "m_iRight";
            this.m_iRight.Text = "Cancelar";
            this.m_iRight.TextAlignment = Alignment.MiddleCenter;
            this.m_iRight.StretchImage = true;
            this.m_iRight.ToolbarItemBehavior = ToolbarItemBehaviorType.HighlightWhenPressed;
            this.m_iRight.AutoTransparent = true;
            // 
            // m_iHome
            // 
            this.m_iHome.BackColor = Color.Transparent;
            this.m_iHome.CustomSize = new Size(0, 0);
            this.m_iHome.ForeColor = Color.White;
            this.m_iHome.ImageDefault = QUAVADEX.Resources.QUAVADEXResource.TB_TopHomeDefault;
            this.m_iHome.ImagePressed = QUAVADEX.Resources.QUAVADEXResource.TB_TopHomePressed;
            this.m_iHome.Name = "m_iHome";
            this.m_iHome.ToolbarItemBehavior = ToolbarItemBehaviorType.HighlightWhenPressed;
            // 
            // m_iTitle
            // 
            this.m_iTitle.BackColor = Color.Transparent;
            this.m_iTitle.CustomSize = new Size(178, 28);
            this.m_iTitle.Font = new Font("Tahoma", 10F, FontStyle.Bold);
            this.m_iTitle.ForeColor = Color.White;
            this.m_iTitle.ItemSizeType = ToolbarItemSizeType.ByCustomSize;
            this.m_iTitle.Name = "m_iTitle";
            this.m_iTitle.Text = "BelsaVia";
            this.m_iTitle.TextAlignment = Alignment.MiddleLeft;
            this.m_iTitle.ToolbarItemBehavior = ToolbarItemBehaviorType.Normal;
            // 
            // m_iClose
            // 
            this.m_iClose.BackColor = Color.Transparent;
            this.m_iClose.CustomSize = new Size(0, 0);
            this.m_iClose.ForeColor = Color.White;
            this.m_iClose.ImageDefault = QUAVADEX.Resources.QUAVADEXResource.TB_TopCloseDefault_01;
            this.m_iClose.ImagePressed = QUAVADEX.Resources.QUAVADEXResource.TB_TopClosePressed_01;
            this.m_iClose.Name = "m_iClose";
            this.m_iClose.ToolbarItemBehavior = ToolbarItemBehaviorType.HighlightWhenPressed;
            // 
            // m_tBarWinMenuBottom
            // 
            this.m_tBarWinMenuBottom.ArrowsTransparency = 140;
            this.m_tBarWinMenuBottom.BackColor = Color.Black;
            this.m_tBarWinMenuBottom.BackgroundImage = QUAVADEX.Resources.QUAVADEXResource.TB_BottomBackGround_01;
            this.m_tBarWinMenuBottom.Dock = DockStyle.Bottom;
            this.m_tBarWinMenuBottom.ForeColor = SystemColors.ActiveCaption;
            // Items are added in the order iLeft, iKB, iRight, which gives the bar indices 0, 1
            // and 2 that TBarBottom relies on.
            this.m_tBarWinMenuBottom.Items.Add(this.m_iLeft);
            this.m_tBarWinMenuBottom.Items.Add(this.m_iKB);
            this.m_tBarWinMenuBottom.Items.Add(this.m_iRight);
            this.m_tBarWinMenuBottom.ItemsAlignment = Alignment.MiddleLeft;
            this.m_tBarWinMenuBottom.Location = new Point(0, 292);
            this.m_tBarWinMenuBottom.Name = "m_tBarWinMenuBottom";
            // -1 means no item is selected. Both ItemEntered handlers return early on a negative
            // index.
            this.m_tBarWinMenuBottom.SelectedIndex = -1;
            this.m_tBarWinMenuBottom.Size = new Size(240, 28);
            this.m_tBarWinMenuBottom.StretchBackgroundImage = true;
            this.m_tBarWinMenuBottom.TabIndex = 2;
            // Every tap on a bottom item goes through this virtual handler.
            this.m_tBarWinMenuBottom.ItemEntered += new EventHandler(this.m_tBarWinMenuBottom_ItemEntered);
            // 
            // m_tBarWinMenuTop
            // 
            this.m_tBarWinMenuTop.ArrowsTransparency = 140;
            this.m_tBarWinMenuTop.BackColor = Color.Black;
            this.m_tBarWinMenuTop.BackgroundImage = QUAVADEX.Resources.QUAVADEXResource.TB_TopBackGround;
            this.m_tBarWinMenuTop.Dock = DockStyle.Top;
            this.m_tBarWinMenuTop.ForeColor = SystemColors.ActiveCaption;
            // Added in the order iHome, iTitle, iClose to give indices 0, 1 and 2 for TBarTop.
            this.m_tBarWinMenuTop.Items.Add(this.m_iHome);
            this.m_tBarWinMenuTop.Items.Add(this.m_iTitle);
            this.m_tBarWinMenuTop.Items.Add(this.m_iClose);
            this.m_tBarWinMenuTop.ItemsAlignment = Alignment.MiddleLeft;
            this.m_tBarWinMenuTop.Location = new Point(0, 0);
            this.m_tBarWinMenuTop.Name = "m_tBarWinMenuTop";
            this.m_tBarWinMenuTop.SelectedIndex = -1;
            this.m_tBarWinMenuTop.Size = new Size(240, 31);
            this.m_tBarWinMenuTop.StretchBackgroundImage = true;
            this.m_tBarWinMenuTop.TabIndex = 1;
            this.m_tBarWinMenuTop.ItemEntered += new EventHandler(this.m_tBarWinMenuTop_ItemEntered);
            // 
            // m_vScrollBar3
            // 
            this.m_vScrollBar3.ArrowButtonsLayout = ScrollBarArrowButtonsLayout.Last;
            this.m_vScrollBar3.BackColor = Color.FromArgb(255, 255, 255);
            // One pair of images is set for the normal up/down buttons and one for the highlighted
            // ones. Both tracks share a single ScrollBarTrack instance.
            this.m_vScrollBar3.DownButton = this.scrollBarButton3Down;
            this.m_vScrollBar3.DownButtonHeight = 16;
            this.m_vScrollBar3.DownButtonHighlight = this.scrollBarButton3DownHighlight;
            this.m_vScrollBar3.ForeColor = Color.FromArgb(0, 0, 0);
            this.m_vScrollBar3.HighTrack = this.scrollBarTrack3;
            this.m_vScrollBar3.Location = new Point(222, 3);
            this.m_vScrollBar3.LowTrack = this.scrollBarTrack3;
            // Minimum and maximum are both 42, so the thumb keeps the same height whatever the
            // content length.
            this.m_vScrollBar3.MaximumThumbHeight = 42;
            this.m_vScrollBar3.MinimumThumbHeight = 42;
            this.m_vScrollBar3.Name = "vScrollBar3";
            this.m_vScrollBar3.Size = new Size(15, 288);
            this.m_vScrollBar3.TabIndex = 7;
            this.m_vScrollBar3.Thumb = this.scrollBarThumb3;
            this.m_vScrollBar3.ThumbHighlight = this.scrollBarThumb3Highlight;
            this.m_vScrollBar3.ThumbMargins = thumbMargins;
            this.m_vScrollBar3.TrackClickBehavior = ScrollBarTrackClickBehavior.Jump;
            this.m_vScrollBar3.UpButton = this.scrollBarButton3Up;
            this.m_vScrollBar3.UpButtonHeight = 16;
            this.m_vScrollBar3.UpButtonHighlight = this.scrollBarButton3UpHighlight;
            // 
            // scrollBarButton3Up
            // 
            this.scrollBarButton3Up.ArrowImage = ((Image)(resources.GetObject("scrollBarButton3Up.ArrowImage")));
            this.scrollBarButton3Up.ArrowImageTransparentColor = Color.Fuchsia;
            this.scrollBarButton3Up.BorderStyle = ScrollBarBorderStyle.None;
            this.scrollBarButton3Up.Image = ((Image)(resources.GetObject("scrollBarButton3Up.Image")));
            // 
            // scrollBarButton3Down
            // 
            this.scrollBarButton3Down.ArrowImage = ((Image)(resources.GetObject("scrollBarButton3Down.ArrowImage")));
            this.scrollBarButton3Down.ArrowImageTransparentColor = Color.Fuchsia;
            this.scrollBarButton3Down.BorderStyle = ScrollBarBorderStyle.None;
            this.scrollBarButton3Down.Image = ((Image)(resources.GetObject("scrollBarButton3Down.Image")));
            // 
            // scrollBarButton3UpHighlight
            // 
            this.scrollBarButton3UpHighlight.ArrowImage = ((Image)(resources.GetObject("scrollBarButton3UpHighlight.ArrowImage")));
            this.scrollBarButton3UpHighlight.ArrowImageTransparentColor = Color.Fuchsia;
            this.scrollBarButton3UpHighlight.BorderStyle = ScrollBarBorderStyle.None;
            this.scrollBarButton3UpHighlight.Image = ((Image)(resources.GetObject("scrollBarButton3UpHighlight.Image")));
            // 
            // scrollBarThumb3
            // 
            this.scrollBarThumb3.BorderStyle = ScrollBarBorderStyle.None;
            this.scrollBarThumb3.GripStyle = ScrollBarThumb.ScrollBarThumbGripStyle.None;
            this.scrollBarThumb3.Image = ((Image)(resources.GetObject("scrollBarThumb3.Image")));
            this.scrollBarThumb3.ImageTransparentColor = Color.Magenta;
            // 
            // scrollBarButton3DownHighlight
            // 
            this.scrollBarButton3DownHighlight.ArrowImage = ((Image)(resources.GetObject("scrollBarButton3DownHighlight.ArrowImage")));
            this.scrollBarButton3DownHighlight.ArrowImageTransparentColor = Color.Magenta;
            this.scrollBarButton3DownHighlight.BorderStyle = ScrollBarBorderStyle.None;
            this.scrollBarButton3DownHighlight.Image = ((Image)(resources.GetObject("scrollBarButton3DownHighlight.Image")));
            // 
            // scrollBarTrack3
            // 
            this.scrollBarTrack3.BorderStyle = ScrollBarBorderStyle.None;
            this.scrollBarTrack3.Image = ((Image)(resources.GetObject("scrollBarTrack3.Image")));
            // 
            // scrollBarThumb3Highlight
            // 
            this.scrollBarThumb3Highlight.BorderStyle = ScrollBarBorderStyle.None;
            this.scrollBarThumb3Highlight.GripStyle = ScrollBarThumb.ScrollBarThumbGripStyle.None;
            this.scrollBarThumb3Highlight.Image = ((Image)(resources.GetObject("scrollBarThumb3Highlight.Image")));
            this.scrollBarThumb3Highlight.ImageTransparentColor = Color.Magenta;
            // 
            // Form_Base
            // 
            this.AutoScaleDimensions = new SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.BackColor = Color.LightGray;
            // The layout targets a 240x320 client area. The bars are 240 wide, and the bottom bar
            // sits at y = 292, which is 320 minus its height of 28.
            this.ClientSize = new Size(240, 320);
            this.ControlBox = false;
            this.Controls.Add(this.m_PnKB);
            this.Controls.Add(this.m_tBarWinMenuBottom);
            this.Controls.Add(this.m_tBarWinMenuTop);
            this.Location = new Point(0, 0);
            this.MinimizeBox = false;
            this.MaximizeBox = false;
            this.Menu = null;
            this.WindowState = FormWindowState.Maximized;
            // Load is routed to the virtual Form_Base_Load so derived forms can hook it by
            // overriding.
            this.Load += new EventHandler(this.Form_Base_Load);
            this.Name = "Form_Base";
            this.Text = "Form_Base";
            this.ResumeLayout(false);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Métodos
        /// <summary>
        /// Empty hook that runs on the form's Load event. Overrides do not need to call it.
        /// </summary>
        protected virtual void Form_Base_Load(object sender, EventArgs e)
        {
           
        }

        /// <summary>
        /// Turns the right action into a floppy icon with no text, drawn at its own size instead of
        /// stretched, and makes it visible. The name is stored on the item.
        /// </summary>
        public void SetFloppyIcon(string name)
        {
            m_iRight.CustomSize = new System.Drawing.Size(100, 28);
            m_iRight.Name = name;
            m_iRight.Text = "";
            m_iRight.ImageDefault = QUAVADEX.Resources.QUAVADEXResource.Floppy_Default32x32;
            m_iRight.ImagePressed = QUAVADEX.Resources.QUAVADEXResource.Floppy_Pressed32x32;
            m_iRight.StretchImage = false;
            m_iRight.Visible = true;
        }

        /// <summary>
        /// Sets the right item's name and text and re-enables it. ImageDefault and StretchImage are
        /// left as they are, so a floppy image set earlier by SetFloppyIcon stays under the new
        /// text.
        /// </summary>
        public void SetRightBottomItem(string name, string txt)
        {
            m_iRight.Name = name;
            m_iRight.Text = txt;
            m_iRight.ImagePressed = QUAVADEX.Resources.QUAVADEXResource.TB_BottomRightPressed;
            m_iRight.Visible = true;
            m_iRight.Enabled = true;
        }

        /// <summary>
        /// Same as SetRightBottomItem for the left item. It also undoes
        /// HideTBarWinMenuBottomLeftIcon, because it restores the text and enables the item.
        /// </summary>
        public void SetLeftBottomItem(string name, string txt)
        {
            m_iLeft.Name = name;
            m_iLeft.Text = txt;
            m_iLeft.ImagePressed = QUAVADEX.Resources.QUAVADEXResource.TB_BottomLeftPressed;
            m_iLeft.Visible = true;
            m_iLeft.Enabled = true;
        }

        /// <summary>
        /// Shows the wait cursor while f runs, then restores the default cursor and returns f's
        /// result.
        /// </summary>
        public bool CursorState(Func<bool> f)
        {
            bool b = false;
            Cursor.Current = Cursors.WaitCursor;
            b = f();
            Cursor.Current = Cursors.Default;
            return b;

        }

        /// <summary>
        /// Same as the Func overload, for work that returns nothing.
        /// </summary>
        public void CursorState(Action f)
        {
            Cursor.Current = Cursors.WaitCursor;
            f();
            Cursor.Current = Cursors.Default;
        }

        #region Eventos Forms

        /// <summary>
        /// Bottom bar dispatch. Index 0 (iLeft) closes the form and index 1 (iKB) toggles the
        /// keyboard. Index 2 (iRight) does nothing here, so a form that uses the right action must
        /// override this handler.
        /// </summary>
        protected virtual void m_tBarWinMenuBottom_ItemEntered(object sender, EventArgs e)
        {
            if (m_tBarWinMenuBottom.SelectedIndex < 0)
            {
                return;
            }
            switch ((TBarBottom)m_tBarWinMenuBottom.SelectedIndex)
            {
                case TBarBottom.iLeft: 
                    this.Close();
                    break;
                case TBarBottom.iKB:
                    // The keyboard's current visibility decides the direction of the toggle. Both
                    // calls also swap the iKB images between the on and off sets.
                    if (m_PnKB.Visible)
                    {
                        this.HideKeyboard();
                    }
                    else
                    {
                        this.ShowKeyboard();
                    }
                    break;

                default:
                    break;
            }
        }

        /// <summary>
        /// Only iClose (index 2) closes the form. Taps on home or title are ignored unless a
        /// derived form overrides this handler.
        /// </summary>
        protected virtual void m_tBarWinMenuTop_ItemEntered(object sender, EventArgs e)
        {
            if (m_tBarWinMenuTop.SelectedIndex < 0)
            {
                return;
            }

            TBarTop t = (TBarTop)m_tBarWinMenuTop.SelectedIndex;

            switch (t)
            {
                case TBarTop.iClose:
                    this.Close();
                    break;
            }
        }
        #endregion

        /// <summary>
        /// Leaves the keyboard item visible, so it still takes its 40x28 slot, but removes its
        /// images and disables it. ShowTBarWinMenuBottomKBIcon restores it.
        /// </summary>
        protected virtual void HideTBarWinMenuBottomKBIcon()
        {
            m_iKB.Visible = true;
            m_iKB.ImageDefault = null;
            m_iKB.ImagePressed = null;
            m_iKB.Enabled = false;
        }

        /// <summary>
        /// Blanks and disables the left item while keeping it visible.
        /// ShowTBarWinMenuBottomBackIcon restores the pressed image and enables it, but not the
        /// text, so the label stays empty until SetLeftBottomItem is called.
        /// </summary>
        protected virtual void HideTBarWinMenuBottomLeftIcon()   // botão Voltar
        {
            m_iLeft.Visible = true;
            m_iLeft.Text = string.Empty;
            m_iLeft.ImageDefault = null;
            m_iLeft.ImagePressed = null;
            m_iLeft.Enabled = false;
        }

        /// <summary>
        /// Blanks and disables the right item. As with the left item, the Show counterpart does not
        /// restore the text.
        /// </summary>
        protected virtual void HideTBarWinMenuBottomRightIcon()  // botão Cancelar
        {
            m_iRight.Visible = true;
            m_iRight.Text = string.Empty;
            m_iRight.ImageDefault = null;
            m_iRight.ImagePressed = null;
            m_iRight.Enabled = false;
        }

        /// <summary>
        /// Restores the "keyboard on" images even if the keyboard is showing, where ShowKeyboard
        /// would use the "off" images.
        /// </summary>
        protected virtual void ShowTBarWinMenuBottomKBIcon()
        {
            m_iKB.Visible = true;
            m_iKB.ImageDefault = QUAVADEX.Resources.QUAVADEXResource.KeyboardOn_Default24x24;
            m_iKB.ImagePressed = QUAVADEX.Resources.QUAVADEXResource.KeyboardOn_Pressed40x28;
            m_iKB.Enabled = true;
        }

        protected virtual void ShowTBarWinMenuBottomBackIcon() 
        {
            m_iLeft.Visible = true;
            m_iLeft.ImagePressed = QUAVADEX.Resources.QUAVADEXResource.TB_BottomLeftPressed;
            m_iLeft.Enabled = true;
        }

        protected virtual void ShowTBarWinMenuBottomRightIcon()
        {
            m_iRight.Visible = true;
            m_iRight.ImagePressed = QUAVADEX.Resources.QUAVADEXResource.TB_BottomRightPressed;
            m_iRight.Enabled = true;
        }

        /// <summary>
        /// Changes only visibility. Text, images and the enabled state stay as they are. A value
        /// such as None matches no case and does nothing.
        /// </summary>
        protected void ShowTbarBottomIcon(TBarBottom icon, bool visible)
        {
            switch (icon)
            {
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
        /// Visibility-only switch for the top items. An unmatched value does nothing.
        /// </summary>
        protected void ShowTbarTopIcon(TBarTop icon, bool visible)
        {
            switch (icon)
            {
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

        /// <summary>
        /// Does nothing if the keyboard is already visible. Otherwise it brings the given controls
        /// to the front, shows the panel, puts the panel's bottom edge just above the bottom bar
        /// and switches the toggle icon to the "off" images. Example: Bottom 320 and bar height 28
        /// give BottomK = 292.
        /// </summary>
        public void ShowKeyboard(params Control[] ctrl)
        {
            if (!m_PnKB.Visible)
            {
                SetChildIndex(ctrl);
                m_PnKB.Show();
                m_PnKB.BottomK = this.Bottom - m_tBarWinMenuBottom.Height;
                m_iKB.ImageDefault = QUAVADEX.Resources.QUAVADEXResource.KeyboardOff_Default24x24;
                m_iKB.ImagePressed = QUAVADEX.Resources.QUAVADEXResource.KeyboardOff_Pressed40x28;
            }
        }

        /// <summary>
        /// Moves each control to z-order index 0, the front. Since each call pushes the earlier
        /// ones back, the last control in the array ends up frontmost. A null or empty array skips
        /// the layout suspend entirely.
        /// </summary>
        protected void SetChildIndex(params Control[] ctrl)
        {
            if (ctrl != null && ctrl.Length > 0)
            {
                this.SuspendLayout();

                for (int i = 0; i < ctrl.Length; i++)
                {
                    this.Controls.SetChildIndex(ctrl[i], 0);
                }
                this.ResumeLayout(false);
            }
        }

        /// <summary>
        /// Does nothing if the keyboard is already hidden. Otherwise it hides the panel inside one
        /// layout pass and restores the "keyboard on" images.
        /// </summary>
        public void HideKeyboard()
        {
            if (m_PnKB.Visible)
            {
                this.SuspendLayout();
                m_PnKB.Hide();
                this.ResumeLayout(false);
                m_iKB.ImageDefault = QUAVADEX.Resources.QUAVADEXResource.KeyboardOn_Default24x24;
                m_iKB.ImagePressed = QUAVADEX.Resources.QUAVADEXResource.KeyboardOn_Pressed40x28;
            }
        }

        /// <summary>
        /// Key handler meant to be attached to m_advL's KeyDown event. It hands the key to Move.
        /// </summary>
        public void m_advL_KeyDown(object sender, KeyEventArgs e)
        {
            Move(e);
        }

        /// <summary>
        /// Up and Down move the active row of m_advL and mark the key as handled. Every other key,
        /// Right included, returns before Handled is set, so the list keeps its own handling of
        /// those keys.
        /// </summary>
        public void Move(KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Down:
                    this.MoveDown();
                    break;
                case Keys.Up:
                    this.MoveUp();
                    break;
                case Keys.Right:
                    return;
                default:
                    return;
            }
            e.Handled = true;
        }

        /// <summary>
        /// Moves up one row and wraps from the first row to the last. Example: with 5 rows, index 2
        /// becomes 1, and index 0 becomes 4. With no rows, an index of 0 becomes -1.
        /// </summary>
        private void MoveUp()
        {
            if (m_advL.ActiveRowIndex > 0)
            {
                m_advL.ActiveRowIndex--;
                return;
            }
            m_advL.ActiveRowIndex = m_advL.DataRows.Count - 1;
        }

        /// <summary>
        /// Moves down one row and wraps from the last row to the first. Example: with 5 rows, index
        /// 2 becomes 3, and index 4 becomes 0. With no rows, the index is set to 0.
        /// </summary>
        private void MoveDown()
        {
            if (m_advL.DataRows.Count - 1 > m_advL.ActiveRowIndex)
            {
                m_advL.ActiveRowIndex++;
                return;
            }
            m_advL.ActiveRowIndex = 0;
        }

        /// <summary>
        /// Clears the message by setting an empty one in the info colour.
        /// </summary>
        public void ClearToolTipInfo(Resco.Controls.DetailView.Item item)
        {
            this.SetToolTipInfo(item, "");
        }

        /// <summary>
        /// Informational message in blue. Only the colour differs from SetToolTipErr.
        /// </summary>
        public void SetToolTipInfo(Resco.Controls.DetailView.Item item, string msg)
        {
            this.SetErrorParam(item, msg, Color.Blue);
        }

        public void SetToolTipErr(Resco.Controls.DetailView.Item item, string msg)
        {
            this.SetErrorParam(item, msg, Color.Red);
        }

        /// <summary>
        /// Shows msg on the detail item, using itemErr both as the message colour and, through
        /// ErrorBackground.ItemColor, for the item's background.
        /// </summary>
        public void SetErrorParam(Resco.Controls.DetailView.Item item, string msg, Color itemErr)
        {
            item.ErrorColor = itemErr;
            item.ErrorBackground = Resco.Controls.DetailView.ErrorBackground.ItemColor;
            item.ErrorMessage = msg;
        }

        /// <summary>
        /// Opens cm at the bottom bar's left edge, raised above the bar by 18 pixels per item and 5
        /// per separator. Example: Height 320, bar 28, 4 items and 1 separator give y = 320 - 28 -
        /// 77 = 215. The menu is attached to the bar only while Show is called and detached
        /// afterwards.
        /// </summary>
        protected virtual void ShowCtxMenu(ContextMenu cm, int items, int itemseparator)
        {
            int x = this.m_tBarWinMenuBottom.Location.X;
            int y = this.Height
                - this.m_tBarWinMenuBottom.Height
                - (items * 18 + itemseparator * 5);
            this.m_tBarWinMenuBottom.ContextMenu = cm;
            this.m_tBarWinMenuBottom.ContextMenu.Show(this, new Point(x, y));
            this.m_tBarWinMenuBottom.ContextMenu = null;
        }

        protected virtual void ShowCtxMenuRight(ContextMenu cm, int items, int itemseparator) 
        {
            // x is measured from the 240-pixel layout width. With the bar docked at X = 0, x is
            // 240, the right edge of the form.
            int x = 240 - this.m_tBarWinMenuBottom.Location.X;
            int y = this.Height
                - this.m_tBarWinMenuBottom.Height
                - (items * 18 + itemseparator * 5);
            this.m_tBarWinMenuBottom.ContextMenu = cm;
            this.m_tBarWinMenuBottom.ContextMenu.Show(this, new Point(x, y));
            this.m_tBarWinMenuBottom.ContextMenu = null;
            
        }
        #endregion

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // Form_Base
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.ClientSize = new System.Drawing.Size(240, 320);
            this.Location = new System.Drawing.Point(0, 0);
            this.Name = "Form_Base";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Fixed expiry message, shared by HasValidKey and derived forms.
        /// </summary>
        protected string GetFimExperimentacaoMsg()
        {
            return "Atenção, terminou o prazo da licença de utilização do software. Contacte o seu fornecedor.";
        }

        /// <summary>
        /// Returns false only when the countdown is negative. From 1 to 29 days left it warns with
        /// the count, at 0 it warns that the licence ends today, and at 30 or more it returns true
        /// without a message. Example: 12 days gives a warning with "12" and returns true.
        /// </summary>
        protected bool HasValidKey()
        {
            bool hasValidKey = true;

            int ndays = this.ContagemDecrescente();

            if (ndays < 30)
            {
                if (ndays > 0)
                {
                    RALTAREL.Msg.MsgBox.Warning(string.Format("Atenção, falta(m) {0} dia(s) para o fim do prazo da licença de utilização do software.",ndays));
                }
                else
                {
                    if (ndays == 0)
                    {
                        RALTAREL.Msg.MsgBox.Warning("O prazo da licença de utilização do software termina hoje.");
                    }
                    else
                    {
                        RALTAREL.Msg.MsgBox.Warning(this.GetFimExperimentacaoMsg());
                        hasValidKey = false;
                    }
                }
            }

            return hasValidKey;
        }

        /// <summary>
        /// Whole days from local DateTime.Now to dend. TimeSpan.Days truncates toward zero, so 12.9
        /// days gives 12, and anything less than one day past dend still gives 0.
        /// </summary>
        protected int ContagemDecrescente(DateTime dend)
        {
            DateTime dnow = DateTime.Now;
            return (dend - dnow).Days;
        }

        /// <summary>
        /// Countdown to a fixed end date built into this method. It feeds HasValidKey.
        /// </summary>
        protected int ContagemDecrescente()
        {
            return this.ContagemDecrescente(new DateTime(3000, 06, 30, 23, 59, 59, 0));
        }
    }
}
