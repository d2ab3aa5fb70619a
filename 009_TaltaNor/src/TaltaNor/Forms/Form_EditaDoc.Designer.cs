namespace TaltaNor.Forms
{
    partial class Form_EditaDoc
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form_EditaDoc));
            this.toolbarItem1 = new Resco.Controls.CommonControls.ToolbarItem();
            this.toolbarItem2 = new Resco.Controls.CommonControls.ToolbarItem();
            this.toolbarItem3 = new Resco.Controls.CommonControls.ToolbarItem();
            this.m_advanceList = new Resco.Controls.AdvancedList.AdvancedList();
            this.m_tBarWinMenuBottom = new Resco.Controls.CommonControls.ToolbarControl();
            this.m_tBarWinMenuTop = new Resco.Controls.CommonControls.ToolbarControl();
            this.textCell1 = new Resco.Controls.AdvancedList.TextCell();
            this.textCell2 = new Resco.Controls.AdvancedList.TextCell();
            this.textCell3 = new Resco.Controls.AdvancedList.TextCell();
            this.Normal = new Resco.Controls.AdvancedList.RowTemplate();
            this.textCell4 = new Resco.Controls.AdvancedList.TextCell();
            this.textCell5 = new Resco.Controls.AdvancedList.TextCell();
            this.textCell6 = new Resco.Controls.AdvancedList.TextCell();
            this.buttonCell1 = new Resco.Controls.AdvancedList.ButtonCell();
            this.buttonCell2 = new Resco.Controls.AdvancedList.ButtonCell();
            this.buttonCell3 = new Resco.Controls.AdvancedList.ButtonCell();
            this.separatorCell1 = new Resco.Controls.AdvancedList.SeparatorCell();
            this.Selected = new Resco.Controls.AdvancedList.RowTemplate();
            this.SuspendLayout();
            // 
            // toolbarItem1
            // 
            this.toolbarItem1.BackColor = System.Drawing.Color.Transparent;
            this.toolbarItem1.CustomSize = new System.Drawing.Size(100, 25);
            this.toolbarItem1.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.toolbarItem1.ForeColor = System.Drawing.Color.White;
            this.toolbarItem1.ImageAlignment = Resco.Controls.CommonControls.Alignment.TopLeft;
            this.toolbarItem1.ImagePressed = ((System.Drawing.Bitmap)(resources.GetObject("toolbarItem1.ImagePressed")));
            this.toolbarItem1.ItemSizeType = Resco.Controls.CommonControls.ToolbarItemSizeType.ByCustomSize;
            this.toolbarItem1.Name = "m_tBarItem_newRec";
            this.toolbarItem1.Text = "Nova Recolha";
            this.toolbarItem1.ToolbarItemBehavior = Resco.Controls.CommonControls.ToolbarItemBehaviorType.HighlightWholeItem;
            // 
            // toolbarItem2
            // 
            this.toolbarItem2.BackColor = System.Drawing.Color.Black;
            this.toolbarItem2.CustomSize = new System.Drawing.Size(210, 20);
            this.toolbarItem2.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.toolbarItem2.ForeColor = System.Drawing.Color.White;
            this.toolbarItem2.ItemSizeType = Resco.Controls.CommonControls.ToolbarItemSizeType.ByCustomSize;
            this.toolbarItem2.Name = "m_tbItem_Title";
            this.toolbarItem2.Text = "Edita Documentos";
            this.toolbarItem2.TextAlignment = Resco.Controls.CommonControls.Alignment.MiddleLeft;
            // 
            // toolbarItem3
            // 
            this.toolbarItem3.BackColor = System.Drawing.Color.Black;
            this.toolbarItem3.CustomSize = new System.Drawing.Size(0, 0);
            this.toolbarItem3.ForeColor = System.Drawing.Color.White;
            this.toolbarItem3.ImageDefault = ((System.Drawing.Bitmap)(resources.GetObject("toolbarItem3.ImageDefault")));
            this.toolbarItem3.ImagePressed = ((System.Drawing.Bitmap)(resources.GetObject("toolbarItem3.ImagePressed")));
            this.toolbarItem3.Name = "m_tbItem_Close";
            this.toolbarItem3.ToolbarItemBehavior = Resco.Controls.CommonControls.ToolbarItemBehaviorType.HighlightWholeItem;
            // 
            // m_advanceList
            // 
            this.m_advanceList.BackColor = System.Drawing.Color.Black;
            this.m_advanceList.DataRows.Clear();
            this.m_advanceList.DataSource = null;
            this.m_advanceList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_advanceList.GridColor = System.Drawing.Color.DimGray;
            this.m_advanceList.Location = new System.Drawing.Point(0, 29);
            this.m_advanceList.Name = "m_advanceList";
            this.m_advanceList.SelectedTemplateIndex = 1;
            this.m_advanceList.ShowScrollbar = false;
            this.m_advanceList.Size = new System.Drawing.Size(240, 266);
            this.m_advanceList.TabIndex = 7;
            this.m_advanceList.Templates.Add(this.Normal);
            this.m_advanceList.Templates.Add(this.Selected);
            this.m_advanceList.TouchScrolling = true;
            this.m_advanceList.ButtonClick += new Resco.Controls.AdvancedList.ButtonEventHandler(this.m_advanceList_ButtonClick);
            this.m_advanceList.CellEntered += new Resco.Controls.AdvancedList.CellEnteredMainEventHandler(this.m_advanceList_CellEntered);
            // 
            // m_tBarWinMenuBottom
            // 
            this.m_tBarWinMenuBottom.BackColor = System.Drawing.Color.Black;
            this.m_tBarWinMenuBottom.BackgroundImage = ((System.Drawing.Bitmap)(resources.GetObject("m_tBarWinMenuBottom.BackgroundImage")));
            this.m_tBarWinMenuBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.m_tBarWinMenuBottom.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.m_tBarWinMenuBottom.Items.Add(this.toolbarItem1);
            this.m_tBarWinMenuBottom.ItemsAlignment = Resco.Controls.CommonControls.Alignment.MiddleLeft;
            this.m_tBarWinMenuBottom.Location = new System.Drawing.Point(0, 295);
            this.m_tBarWinMenuBottom.Name = "m_tBarWinMenuBottom";
            this.m_tBarWinMenuBottom.SelectedIndex = -1;
            this.m_tBarWinMenuBottom.Size = new System.Drawing.Size(240, 25);
            this.m_tBarWinMenuBottom.TabIndex = 18;
            this.m_tBarWinMenuBottom.ItemEntered += new System.EventHandler(this.m_tBarWinMenuBottom_ItemEntered);
            // 
            // m_tBarWinMenuTop
            // 
            this.m_tBarWinMenuTop.BackColor = System.Drawing.Color.Black;
            this.m_tBarWinMenuTop.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.m_tBarWinMenuTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_tBarWinMenuTop.Items.Add(this.toolbarItem2);
            this.m_tBarWinMenuTop.Items.Add(this.toolbarItem3);
            this.m_tBarWinMenuTop.ItemsAlignment = Resco.Controls.CommonControls.Alignment.MiddleLeft;
            this.m_tBarWinMenuTop.Location = new System.Drawing.Point(0, 0);
            this.m_tBarWinMenuTop.Name = "m_tBarWinMenuTop";
            this.m_tBarWinMenuTop.SelectedIndex = -1;
            this.m_tBarWinMenuTop.Size = new System.Drawing.Size(240, 29);
            this.m_tBarWinMenuTop.TabIndex = 19;
            this.m_tBarWinMenuTop.ItemEntered += new System.EventHandler(this.m_tBarWinMenuTop_ItemEntered);
            // 
            // textCell1
            // 
            this.textCell1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textCell1.CellSource.ColumnName = "AI_Doc";
            this.textCell1.FormatString = "Doc.: {0}";
            this.textCell1.Location = new System.Drawing.Point(0, 4);
            this.textCell1.Name = "TextCellAiDoc";
            this.textCell1.SelectedBackColor = System.Drawing.Color.Transparent;
            this.textCell1.SelectedForeColor = System.Drawing.Color.Transparent;
            this.textCell1.Size = new System.Drawing.Size(111, 16);
            this.textCell1.TextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            // 
            // textCell2
            // 
            this.textCell2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textCell2.CellSource.ColumnName = "TpDoc";
            this.textCell2.FormatString = "Doc.: {0}";
            this.textCell2.Location = new System.Drawing.Point(0, 0);
            this.textCell2.Name = "TextCellTpDoc";
            this.textCell2.SelectedBackColor = System.Drawing.Color.Transparent;
            this.textCell2.SelectedForeColor = System.Drawing.Color.Transparent;
            this.textCell2.Size = new System.Drawing.Size(0, 0);
            this.textCell2.TextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            // 
            // textCell3
            // 
            this.textCell3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.textCell3.CellSource.ColumnName = "Obs";
            this.textCell3.FormatString = "Obs.: {0}";
            this.textCell3.Location = new System.Drawing.Point(112, 3);
            this.textCell3.Name = "TextCellObsDoc";
            this.textCell3.SelectedBackColor = System.Drawing.Color.Transparent;
            this.textCell3.SelectedForeColor = System.Drawing.Color.Transparent;
            this.textCell3.Size = new System.Drawing.Size(120, 16);
            // 
            // Normal
            // 
            this.Normal.BackColor = System.Drawing.Color.Gainsboro;
            this.Normal.CellTemplates.Add(this.textCell1);
            this.Normal.CellTemplates.Add(this.textCell2);
            this.Normal.CellTemplates.Add(this.textCell3);
            this.Normal.Height = 20;
            this.Normal.Name = "Normal";
            // 
            // textCell4
            // 
            this.textCell4.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.textCell4.CellSource.ColumnName = "AI_Doc";
            this.textCell4.FormatString = "Doc.: {0}";
            this.textCell4.Location = new System.Drawing.Point(0, 4);
            this.textCell4.Name = "TextCellAiDoc";
            this.textCell4.SelectedBackColor = System.Drawing.Color.Transparent;
            this.textCell4.SelectedForeColor = System.Drawing.Color.Transparent;
            this.textCell4.Size = new System.Drawing.Size(111, 16);
            this.textCell4.TextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            // 
            // textCell5
            // 
            this.textCell5.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textCell5.CellSource.ColumnName = "TpDoc";
            this.textCell5.FormatString = "Doc.: {0}/";
            this.textCell5.Location = new System.Drawing.Point(0, 0);
            this.textCell5.Name = "TextCellTpDoc";
            this.textCell5.Size = new System.Drawing.Size(0, 0);
            this.textCell5.TextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            // 
            // textCell6
            // 
            this.textCell6.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textCell6.CellSource.ColumnName = "Obs";
            this.textCell6.FormatString = "Obs.: {0}";
            this.textCell6.Location = new System.Drawing.Point(112, 3);
            this.textCell6.Name = "TextCellObsDoc";
            this.textCell6.SelectedBackColor = System.Drawing.Color.Transparent;
            this.textCell6.SelectedForeColor = System.Drawing.Color.Transparent;
            this.textCell6.Size = new System.Drawing.Size(120, 16);
            // 
            // buttonCell1
            // 
            this.buttonCell1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonCell1.AutoTransparent = true;
            this.buttonCell1.BorderColor = System.Drawing.Color.Transparent;
            this.buttonCell1.ImageAlignment = Resco.Controls.AdvancedList.Alignment.BottomRight;
            this.buttonCell1.ImageDefault = ((System.Drawing.Image)(resources.GetObject("buttonCell1.ImageDefault")));
            this.buttonCell1.ImagePressed = ((System.Drawing.Image)(resources.GetObject("buttonCell1.ImagePressed")));
            this.buttonCell1.Location = new System.Drawing.Point(210, 19);
            this.buttonCell1.Name = "BtnCellApagar";
            this.buttonCell1.PressedBackColor = System.Drawing.Color.Transparent;
            this.buttonCell1.PressedBorderColor = System.Drawing.Color.Transparent;
            this.buttonCell1.PressedForeColor = System.Drawing.Color.Transparent;
            this.buttonCell1.Selectable = true;
            this.buttonCell1.Size = new System.Drawing.Size(24, 24);
            this.buttonCell1.TextAlignment = Resco.Controls.AdvancedList.Alignment.MiddleCenter;
            // 
            // buttonCell2
            // 
            this.buttonCell2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)));
            this.buttonCell2.AutoTransparent = true;
            this.buttonCell2.BorderColor = System.Drawing.Color.Transparent;
            this.buttonCell2.ImageAlignment = Resco.Controls.AdvancedList.Alignment.BottomRight;
            this.buttonCell2.ImageDefault = ((System.Drawing.Image)(resources.GetObject("buttonCell2.ImageDefault")));
            this.buttonCell2.ImagePressed = ((System.Drawing.Image)(resources.GetObject("buttonCell2.ImagePressed")));
            this.buttonCell2.Location = new System.Drawing.Point(20, 21);
            this.buttonCell2.Name = "BtnCellEditar";
            this.buttonCell2.PressedBackColor = System.Drawing.Color.Transparent;
            this.buttonCell2.PressedBorderColor = System.Drawing.Color.Transparent;
            this.buttonCell2.PressedForeColor = System.Drawing.Color.Transparent;
            this.buttonCell2.Selectable = true;
            this.buttonCell2.Size = new System.Drawing.Size(24, 24);
            this.buttonCell2.TextAlignment = Resco.Controls.AdvancedList.Alignment.MiddleCenter;
            // 
            // buttonCell3
            // 
            this.buttonCell3.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonCell3.AutoTransparent = true;
            this.buttonCell3.BorderColor = System.Drawing.Color.Transparent;
            this.buttonCell3.ImageAlignment = Resco.Controls.AdvancedList.Alignment.BottomRight;
            this.buttonCell3.ImageDefault = ((System.Drawing.Image)(resources.GetObject("buttonCell3.ImageDefault")));
            this.buttonCell3.ImagePressed = ((System.Drawing.Image)(resources.GetObject("buttonCell3.ImagePressed")));
            this.buttonCell3.Location = new System.Drawing.Point(112, 19);
            this.buttonCell3.Name = "BtnCellEnviar";
            this.buttonCell3.PressedBackColor = System.Drawing.Color.Transparent;
            this.buttonCell3.PressedBorderColor = System.Drawing.Color.Transparent;
            this.buttonCell3.PressedForeColor = System.Drawing.Color.Transparent;
            this.buttonCell3.Selectable = true;
            this.buttonCell3.Size = new System.Drawing.Size(24, 24);
            this.buttonCell3.TextAlignment = Resco.Controls.AdvancedList.Alignment.MiddleCenter;
            // 
            // separatorCell1
            // 
            this.separatorCell1.Location = new System.Drawing.Point(0, 19);
            this.separatorCell1.Name = "m_CellSep1";
            this.separatorCell1.Size = new System.Drawing.Size(0, 0);
            // 
            // Selected
            // 
            this.Selected.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(207)))), ((int)(((byte)(99)))));
            this.Selected.CellTemplates.Add(this.textCell4);
            this.Selected.CellTemplates.Add(this.textCell5);
            this.Selected.CellTemplates.Add(this.textCell6);
            this.Selected.CellTemplates.Add(this.buttonCell1);
            this.Selected.CellTemplates.Add(this.buttonCell2);
            this.Selected.CellTemplates.Add(this.buttonCell3);
            this.Selected.CellTemplates.Add(this.separatorCell1);
            this.Selected.Height = 48;
            this.Selected.Name = "Selected";
            // 
            // Form_EditaDoc
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(240, 320);
            this.ControlBox = false;
            this.Controls.Add(this.m_advanceList);
            this.Controls.Add(this.m_tBarWinMenuTop);
            this.Controls.Add(this.m_tBarWinMenuBottom);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Location = new System.Drawing.Point(0, 0);
            this.MinimizeBox = false;
            this.Name = "Form_EditaDoc";
            this.Text = "Edita Documentos";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.Form_EditaDoc_Load);
            this.Closing += new System.ComponentModel.CancelEventHandler(this.Form_EditaDoc_Closing);
            this.ResumeLayout(false);

        }

        #endregion

        private Resco.Controls.AdvancedList.AdvancedList m_advanceList;
        private Resco.Controls.CommonControls.ToolbarControl m_tBarWinMenuBottom;
        private Resco.Controls.CommonControls.ToolbarControl m_tBarWinMenuTop;
        private Resco.Controls.CommonControls.ToolbarItem toolbarItem1;
        private Resco.Controls.CommonControls.ToolbarItem toolbarItem2;
        private Resco.Controls.CommonControls.ToolbarItem toolbarItem3;
        private Resco.Controls.AdvancedList.RowTemplate Normal;
        private Resco.Controls.AdvancedList.TextCell textCell1;
        private Resco.Controls.AdvancedList.TextCell textCell2;
        private Resco.Controls.AdvancedList.TextCell textCell3;
        private Resco.Controls.AdvancedList.RowTemplate Selected;
        private Resco.Controls.AdvancedList.TextCell textCell4;
        private Resco.Controls.AdvancedList.TextCell textCell5;
        private Resco.Controls.AdvancedList.TextCell textCell6;
        private Resco.Controls.AdvancedList.ButtonCell buttonCell1;
        private Resco.Controls.AdvancedList.ButtonCell buttonCell2;
        private Resco.Controls.AdvancedList.ButtonCell buttonCell3;
        private Resco.Controls.AdvancedList.SeparatorCell separatorCell1;
    }
}
