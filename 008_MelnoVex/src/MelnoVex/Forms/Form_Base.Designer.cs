using System;
using System.Collections.Generic;
using Resco.Controls.CommonControls;
using Resco.Controls.AdvancedList;
using Resco.Controls.DetailView;
using Resco.Controls.OutlookControls;
using System.Windows.Forms;
using System.Drawing;
using TI_PDA.SolmeRa.KeyBoard;
using TI_PDA.SolmeRa.ProgressBar;
using TI_PDA.Util;

namespace MelnoVex.Forms
{
    public class Form_Base : Form
    {
        private System.ComponentModel.IContainer components = null;

        protected MainMenu mainMenu1;
        protected SolmeRaKeyboard m_PnKeyboard;
        protected SolmeRaProgressBar m_ppBar;
        protected ToolbarControl m_tBarWinMenuTop;
        protected ToolbarControl m_tBarWinMenuBottom;
        private ToolbarItem toolbarItem1;
        private ToolbarItem toolbarItem2;
        private ToolbarItem toolbarItem3;
        private ToolbarItem toolbarItem4;
        private ToolbarItem toolbarItem5;
        private ToolbarItem toolbarItem6;

        protected Boolean m_isKeyBoardOn = false;

        public Form_Base()
        {
            InitializeComponent();

            SetupComponent("", false); // Specify the Menu Titlebar;
        }

        protected virtual void Form_Base_Load(object sender, EventArgs e)
        {
        }

        private void SetupComponent(String titulo, Boolean numKeyboard)
        {
            // Specify the Menu Titlebar;
            this.m_tBarWinMenuTop.Items[0].Text = titulo;

            // Formatando botao de fechamento
            PDAToolBar.ReDrawFormCloseBtn(m_tBarWinMenuTop, 0, Width);

            // Alocando o Teclado de acordo com o parametro numKeyboard
            m_PnKeyboard = new SolmeRaKeyboard(numKeyboard, Width);
        }

        public Form_Base(String titulo)
        {
            InitializeComponent();
            SetupComponent(titulo, false);
            TBarWinMenuBottomHideKeyboardIcon();
        }

        public Form_Base(String titulo, Boolean numKeyboard)
        {
            InitializeComponent();
            SetupComponent(titulo, numKeyboard);
        }

        // Metodo modificado pela classe filha.
        protected virtual int Form_Inicial_EvtOrientationChanged()
        {
            PDAToolBar.ReDrawFormCloseBtn(m_tBarWinMenuTop, 0, this.Width);
            return (0);
        }

        protected void Form_Base_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
        }

        protected virtual void m_tBarWinMenuBottom_ItemEntered(object sender, EventArgs e)
        {
            if (m_tBarWinMenuBottom.SelectedIndex < 0)
            {
                return;
            }

            switch (m_tBarWinMenuBottom.Items[m_tBarWinMenuBottom.SelectedIndex].Name)
            {
                case "m_tBarItem_Back":
                    this.Close();
                    break;

                case "m_tBarItem_Keyboard":
                    if (m_isKeyBoardOn)
                        this.HideKeyboard();
                    else
                        this.ShowKeyboard();
                    break;
            }
        }

        // Quando o usuario clicar no botao sera chamado este metodo 
        // Fecha o form atual e volta ao form anterior 
        protected virtual void m_tBarWinMenuTop_ItemEntered(object sender, EventArgs e)
        {
            if (m_tBarWinMenuTop.SelectedIndex >= 0 && m_tBarWinMenuTop.Items[m_tBarWinMenuTop.SelectedIndex].Name.Equals("m_tbItem_Close"))
                this.Close();
        }

        protected virtual Boolean IsKeyboardOn
        {
            get { return m_isKeyBoardOn; }
        }

        protected virtual void TBarWinMenuBottomHideKeyboardIcon()
        {
            TBarWinMenuBottomHideItem("m_tBarItem_Keyboard");
        }
        protected virtual void TBarWinMenuBottomHideVoltarIcon()
        {
            TBarWinMenuBottomHideItem("m_tBarItem_Back");
        }

        protected virtual void TBarWinMenuBottomHideItem(String itemName)
        {
            m_tBarWinMenuBottom.Items[PDAToolBar.GetItemIndex(m_tBarWinMenuBottom, itemName)].Visible = false;
        }

        protected virtual void ShowKeyboard(params Control[] ctrl)
        {
            if (!m_isKeyBoardOn)
            {
                m_isKeyBoardOn = true;

                this.SuspendLayout();
                if (ctrl != null && ctrl.Length > 0)
                    for (int i = 0; i < ctrl.Length; i++)
                        Controls.Remove(ctrl[i]);
                Controls.Remove(m_tBarWinMenuBottom);
                Controls.Remove(m_tBarWinMenuTop);
                if (ctrl != null && ctrl.Length > 0)
                    for (int i = 0; i < ctrl.Length; i++)
                        Controls.Add(ctrl[i]);
                Controls.Add(m_PnKeyboard);
                Controls.Add(m_tBarWinMenuBottom);
                Controls.Add(m_tBarWinMenuTop);
                this.ResumeLayout(false);
                PDAKeyboard.ShowKeyboardIcon(m_tBarWinMenuBottom, "m_tBarItem_Keyboard");
            }
        }

        protected virtual void HideKeyboard()
        {
            if (m_isKeyBoardOn)
            {
                this.SuspendLayout();
                Controls.Remove(m_PnKeyboard);
                this.ResumeLayout(false);
                m_isKeyBoardOn = false;
                PDAKeyboard.HideKeyboardIcon(m_tBarWinMenuBottom, "m_tBarItem_Keyboard");
            }
        }

        protected virtual void AddTIPBarPanel()
        {
            this.SuspendLayout();
            m_ppBar = new SolmeRaProgressBar(Width, Height);
            Controls.Add(m_ppBar);
            m_ppBar.BringToFront();
            this.ResumeLayout(false);
            this.Update();
        }

        protected virtual void RemoveTIPBarPanel()
        {
            this.SuspendLayout();
            Controls.Remove(m_ppBar);
            this.ResumeLayout(false);
            this.Update();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form_Base));
            this.toolbarItem1 = new Resco.Controls.CommonControls.ToolbarItem();
            this.toolbarItem2 = new Resco.Controls.CommonControls.ToolbarItem();
            this.toolbarItem3 = new Resco.Controls.CommonControls.ToolbarItem();
            this.toolbarItem4 = new Resco.Controls.CommonControls.ToolbarItem();
            this.toolbarItem5 = new Resco.Controls.CommonControls.ToolbarItem();
            this.toolbarItem6 = new Resco.Controls.CommonControls.ToolbarItem();
            this.mainMenu1 = new System.Windows.Forms.MainMenu();
            this.m_tBarWinMenuBottom = new Resco.Controls.CommonControls.ToolbarControl();
            this.m_tBarWinMenuTop = new Resco.Controls.CommonControls.ToolbarControl();
            this.SuspendLayout();
            // 
            // toolbarItem1
            // 
            this.toolbarItem1.BackColor = System.Drawing.Color.Transparent;
            this.toolbarItem1.CustomSize = new System.Drawing.Size(60, 25);
            this.toolbarItem1.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.toolbarItem1.ForeColor = System.Drawing.Color.White;
            this.toolbarItem1.ImagePressed = ((System.Drawing.Bitmap)(resources.GetObject("toolbarItem1.ImagePressed")));
            this.toolbarItem1.ItemSizeType = Resco.Controls.CommonControls.ToolbarItemSizeType.CustomWidthAndHeight;
            this.toolbarItem1.Name = "m_tBarItem_Back";
            this.toolbarItem1.Text = "Voltar";
            this.toolbarItem1.TextAlignment = Resco.Controls.CommonControls.Alignment.MiddleCenter;
            this.toolbarItem1.ToolbarItemBehavior = Resco.Controls.CommonControls.ToolbarItemBehaviorType.Button;
            // 
            // toolbarItem2
            // 
            this.toolbarItem2.BackColor = System.Drawing.Color.Transparent;
            this.toolbarItem2.CustomSize = new System.Drawing.Size(48, 0);
            this.toolbarItem2.ItemSizeType = Resco.Controls.CommonControls.ToolbarItemSizeType.CustomWidthAndHeight;
            this.toolbarItem2.Name = "m_tBarItem_Sep1";
            this.toolbarItem2.ToolbarItemBehavior = Resco.Controls.CommonControls.ToolbarItemBehaviorType.Placeholder;
            // 
            // toolbarItem3
            // 
            this.toolbarItem3.AutoTransparent = true;
            this.toolbarItem3.BackColor = System.Drawing.Color.Transparent;
            this.toolbarItem3.CustomSize = new System.Drawing.Size(24, 24);
            this.toolbarItem3.ImageAlignment = Resco.Controls.CommonControls.Alignment.TopRight;
            this.toolbarItem3.ImageDefault = ((System.Drawing.Bitmap)(resources.GetObject("toolbarItem3.ImageDefault")));
            this.toolbarItem3.ImagePressed = ((System.Drawing.Bitmap)(resources.GetObject("toolbarItem3.ImagePressed")));
            this.toolbarItem3.ItemSizeType = Resco.Controls.CommonControls.ToolbarItemSizeType.CustomWidthAndHeight;
            this.toolbarItem3.Name = "m_tBarItem_Keyboard";
            this.toolbarItem3.StretchImage = true;
            this.toolbarItem3.ToolbarItemBehavior = Resco.Controls.CommonControls.ToolbarItemBehaviorType.Button;
            // 
            // toolbarItem4
            // 
            this.toolbarItem4.BackColor = System.Drawing.Color.Transparent;
            this.toolbarItem4.CustomSize = new System.Drawing.Size(84, 0);
            this.toolbarItem4.ItemSizeType = Resco.Controls.CommonControls.ToolbarItemSizeType.CustomWidthAndHeight;
            this.toolbarItem4.Name = "m_tBarItem_Sep2";
            this.toolbarItem4.ToolbarItemBehavior = Resco.Controls.CommonControls.ToolbarItemBehaviorType.Placeholder;
            // 
            // toolbarItem5
            // 
            this.toolbarItem5.BackColor = System.Drawing.Color.Black;
            this.toolbarItem5.CustomSize = new System.Drawing.Size(210, 20);
            this.toolbarItem5.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.toolbarItem5.ForeColor = System.Drawing.Color.White;
            this.toolbarItem5.ItemSizeType = Resco.Controls.CommonControls.ToolbarItemSizeType.CustomWidthAndHeight;
            this.toolbarItem5.Name = "m_tbItem_Title";
            this.toolbarItem5.TextAlignment = Resco.Controls.CommonControls.Alignment.TopLeft;
            // 
            // toolbarItem6
            // 
            this.toolbarItem6.BackColor = System.Drawing.Color.Black;
            this.toolbarItem6.CustomSize = new System.Drawing.Size(0, 0);
            this.toolbarItem6.ForeColor = System.Drawing.Color.White;
            this.toolbarItem6.ImageDefault = ((System.Drawing.Bitmap)(resources.GetObject("toolbarItem6.ImageDefault")));
            this.toolbarItem6.ImagePressed = ((System.Drawing.Bitmap)(resources.GetObject("toolbarItem6.ImagePressed")));
            this.toolbarItem6.Name = "m_tbItem_Close";
            this.toolbarItem6.ToolbarItemBehavior = Resco.Controls.CommonControls.ToolbarItemBehaviorType.Button;
            // 
            // m_tBarWinMenuBottom
            // 
            this.m_tBarWinMenuBottom.BackColor = System.Drawing.Color.Black;
            this.m_tBarWinMenuBottom.BackgroundImage = ((System.Drawing.Bitmap)(resources.GetObject("m_tBarWinMenuBottom.BackgroundImage")));
            this.m_tBarWinMenuBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.m_tBarWinMenuBottom.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.m_tBarWinMenuBottom.Items.Add(this.toolbarItem1);
            this.m_tBarWinMenuBottom.Items.Add(this.toolbarItem2);
            this.m_tBarWinMenuBottom.Items.Add(this.toolbarItem3);
            this.m_tBarWinMenuBottom.Items.Add(this.toolbarItem4);
            this.m_tBarWinMenuBottom.ItemsAlignment = Resco.Controls.CommonControls.Alignment.TopLeft;
            this.m_tBarWinMenuBottom.Location = new System.Drawing.Point(0, 295);
            this.m_tBarWinMenuBottom.Name = "m_tBarWinMenuBottom";
            this.m_tBarWinMenuBottom.SelectedIndex = -1;
            this.m_tBarWinMenuBottom.Size = new System.Drawing.Size(240, 25);
            this.m_tBarWinMenuBottom.TabIndex = 23;
            this.m_tBarWinMenuBottom.ItemEntered += new System.EventHandler(m_tBarWinMenuBottom_ItemEntered);
            // 
            // m_tBarWinMenuTop
            // 
            this.m_tBarWinMenuTop.BackColor = System.Drawing.Color.Black;
            this.m_tBarWinMenuTop.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.m_tBarWinMenuTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_tBarWinMenuTop.Items.Add(this.toolbarItem5);
            this.m_tBarWinMenuTop.Items.Add(this.toolbarItem6);
            this.m_tBarWinMenuTop.ItemsAlignment = Resco.Controls.CommonControls.Alignment.TopLeft;
            this.m_tBarWinMenuTop.Location = new System.Drawing.Point(0, 0);
            this.m_tBarWinMenuTop.Name = "m_tBarWinMenuTop";
            this.m_tBarWinMenuTop.SelectedIndex = -1;
            this.m_tBarWinMenuTop.Size = new System.Drawing.Size(240, 29);
            this.m_tBarWinMenuTop.TabIndex = 22;
            this.m_tBarWinMenuTop.ItemEntered += new System.EventHandler(m_tBarWinMenuTop_ItemEntered);
            // 
            // Form_Base
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.LightGray;
            this.ClientSize = new System.Drawing.Size(240, 320);
            this.ControlBox = false;
            this.Controls.Add(this.m_tBarWinMenuBottom);
            this.Controls.Add(this.m_tBarWinMenuTop);
            this.Location = new System.Drawing.Point(0, 0);
            this.MinimizeBox = false;
            this.Name = "Form_Base";
            this.Text = "Form_Base";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.Form_Base_Load);
            this.Closing += new System.ComponentModel.CancelEventHandler(this.Form_Base_Closing);
            this.ResumeLayout(false);
        }

    }
}
