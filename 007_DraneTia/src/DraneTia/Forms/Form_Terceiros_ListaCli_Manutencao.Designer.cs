namespace DraneTia.Forms
{
  partial class Form_Terceiros_ListaCli_Manutencao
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
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form_Terceiros_ListaCli_Manutencao));
      this.m_advList = new Resco.Controls.AdvancedList.AdvancedList();
      this.Normal = new Resco.Controls.AdvancedList.RowTemplate();
      this.textCell1 = new Resco.Controls.AdvancedList.TextCell();
      this.textCell2 = new Resco.Controls.AdvancedList.TextCell();
      this.TextCell7 = new Resco.Controls.AdvancedList.TextCell();
      this.Selected = new Resco.Controls.AdvancedList.RowTemplate();
      this.textCell4 = new Resco.Controls.AdvancedList.TextCell();
      this.textCell5 = new Resco.Controls.AdvancedList.TextCell();
      this.textCell6 = new Resco.Controls.AdvancedList.TextCell();
      this.m_ToolbarBottom = new Resco.Controls.CommonControls.ToolbarControl();
      this.m_tbartemUp = new Resco.Controls.CommonControls.ToolbarItem();
      this.m_tbartemDown = new Resco.Controls.CommonControls.ToolbarItem();
      this.toolbarItem5 = new Resco.Controls.CommonControls.ToolbarItem();
      this.m_tbartemDelete = new Resco.Controls.CommonControls.ToolbarItem();
      this.m_ToolbarTop = new Resco.Controls.CommonControls.ToolbarControl();
      this.toolbarItem1 = new Resco.Controls.CommonControls.ToolbarItem();
      this.m_tbartemTitle = new Resco.Controls.CommonControls.ToolbarItem();
      this.m_tbartemClose = new Resco.Controls.CommonControls.ToolbarItem();
      this.SuspendLayout();
      // 
      // m_advList
      // 
      this.m_advList.BackColor = System.Drawing.Color.Black;
      this.m_advList.DataRows.Clear();
      this.m_advList.Dock = System.Windows.Forms.DockStyle.Fill;
      this.m_advList.GradientBackColor = new Resco.Controls.AdvancedList.GradientColor(System.Drawing.SystemColors.ControlLight, System.Drawing.Color.Transparent, System.Drawing.Color.Transparent, System.Drawing.Color.LightGray, Resco.Controls.AdvancedList.FillDirection.Vertical);
      this.m_advList.GridColor = System.Drawing.Color.DimGray;
      this.m_advList.Location = new System.Drawing.Point(0, 0);
      this.m_advList.Name = "m_advList";
      this.m_advList.SelectedTemplateIndex = 1;
      this.m_advList.ShowScrollbar = false;
      this.m_advList.Size = new System.Drawing.Size(240, 292);
      this.m_advList.TabIndex = 3;
      this.m_advList.Templates.Add(this.Normal);
      this.m_advList.Templates.Add(this.Selected);
      this.m_advList.TouchScrolling = true;
      // 
      // Normal
      // 
      this.Normal.BackColor = System.Drawing.Color.Gainsboro;
      this.Normal.CellTemplates.Add(this.textCell1);
      this.Normal.CellTemplates.Add(this.textCell2);
      this.Normal.CellTemplates.Add(this.TextCell7);
      this.Normal.GradientBackColor = new Resco.Controls.AdvancedList.GradientColor(System.Drawing.Color.DarkGray, System.Drawing.Color.Transparent, System.Drawing.Color.Transparent, System.Drawing.SystemColors.ControlLightLight, Resco.Controls.AdvancedList.FillDirection.Vertical);
      this.Normal.Height = 40;
      this.Normal.Name = "Normal";
      // 
      // textCell1
      // 
      this.textCell1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
      this.textCell1.CellSource.ColumnName = "Nome";
      this.textCell1.DesignName = "textCell1";
      this.textCell1.Location = new System.Drawing.Point(4, 4);
      this.textCell1.Name = "tCNome";
      this.textCell1.SelectedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(207)))), ((int)(((byte)(99)))));
      this.textCell1.SelectedForeColor = System.Drawing.SystemColors.ControlText;
      this.textCell1.Size = new System.Drawing.Size(232, 17);
      this.textCell1.TextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
      // 
      // textCell2
      // 
      this.textCell2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
      this.textCell2.CellSource.ColumnName = "Morada";
      this.textCell2.DesignName = "textCell2";
      this.textCell2.ForeColor = System.Drawing.Color.Gray;
      this.textCell2.Location = new System.Drawing.Point(4, 20);
      this.textCell2.Name = "tCMorada";
      this.textCell2.SelectedBackColor = System.Drawing.Color.Transparent;
      this.textCell2.SelectedForeColor = System.Drawing.Color.Transparent;
      this.textCell2.Size = new System.Drawing.Size(177, 17);
      // 
      // TextCell7
      // 
      this.TextCell7.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
      this.TextCell7.CellSource.ColumnName = "Localid";
      this.TextCell7.DesignName = "TextCell7";
      this.TextCell7.Location = new System.Drawing.Point(180, 20);
      this.TextCell7.Name = "tCLocal";
      this.TextCell7.SelectedBackColor = System.Drawing.Color.Transparent;
      this.TextCell7.SelectedForeColor = System.Drawing.Color.Transparent;
      this.TextCell7.Size = new System.Drawing.Size(56, 17);
      // 
      // Selected
      // 
      this.Selected.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(207)))), ((int)(((byte)(99)))));
      this.Selected.CellTemplates.Add(this.textCell4);
      this.Selected.CellTemplates.Add(this.textCell5);
      this.Selected.CellTemplates.Add(this.textCell6);
      this.Selected.GradientBackColor = new Resco.Controls.AdvancedList.GradientColor(System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(207)))), ((int)(((byte)(99))))), System.Drawing.Color.Transparent, System.Drawing.Color.Transparent, System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(207)))), ((int)(((byte)(99))))), Resco.Controls.AdvancedList.FillDirection.Vertical);
      this.Selected.Height = 40;
      this.Selected.Name = "Selected";
      // 
      // textCell4
      // 
      this.textCell4.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
      this.textCell4.CellSource.ColumnName = "Nome";
      this.textCell4.DesignName = "textCell4";
      this.textCell4.Location = new System.Drawing.Point(4, 4);
      this.textCell4.Name = "tCNome";
      this.textCell4.Size = new System.Drawing.Size(232, 17);
      this.textCell4.TextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
      // 
      // textCell5
      // 
      this.textCell5.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
      this.textCell5.CellSource.ColumnName = "Morada";
      this.textCell5.DesignName = "textCell5";
      this.textCell5.Location = new System.Drawing.Point(4, 20);
      this.textCell5.Name = "tCMorada";
      this.textCell5.SelectedBackColor = System.Drawing.Color.Transparent;
      this.textCell5.SelectedForeColor = System.Drawing.Color.Transparent;
      this.textCell5.Size = new System.Drawing.Size(177, 17);
      // 
      // textCell6
      // 
      this.textCell6.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
      this.textCell6.CellSource.ColumnName = "Localid";
      this.textCell6.DesignName = "textCell6";
      this.textCell6.Location = new System.Drawing.Point(180, 20);
      this.textCell6.Name = "tCLocal";
      this.textCell6.SelectedBackColor = System.Drawing.Color.Transparent;
      this.textCell6.SelectedForeColor = System.Drawing.Color.Transparent;
      this.textCell6.Size = new System.Drawing.Size(56, 17);
      // 
      // m_ToolbarBottom
      // 
      this.m_ToolbarBottom.ArrowsTransparency = ((byte)(140));
      this.m_ToolbarBottom.BackgroundImage = ((System.Drawing.Bitmap)(resources.GetObject("m_ToolbarBottom.BackgroundImage")));
      this.m_ToolbarBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
      this.m_ToolbarBottom.ForeColor = System.Drawing.SystemColors.ActiveCaption;
      this.m_ToolbarBottom.Items.Add(this.m_tbartemUp);
      this.m_ToolbarBottom.Items.Add(this.m_tbartemDown);
      this.m_ToolbarBottom.Items.Add(this.toolbarItem5);
      this.m_ToolbarBottom.Items.Add(this.m_tbartemDelete);
      this.m_ToolbarBottom.ItemSpacing = 5;
      this.m_ToolbarBottom.Location = new System.Drawing.Point(0, 292);
      this.m_ToolbarBottom.Name = "m_ToolbarBottom";
      this.m_ToolbarBottom.Size = new System.Drawing.Size(240, 28);
      this.m_ToolbarBottom.StretchBackgroundImage = true;
      this.m_ToolbarBottom.TabIndex = 1;
      this.m_ToolbarBottom.ItemEntered += new System.EventHandler(this.m_ToolbarBottom_ItemEntered);
      // 
      // m_tbartemUp
      // 
      this.m_tbartemUp.AutoTransparent = true;
      this.m_tbartemUp.BackColor = System.Drawing.Color.Transparent;
      this.m_tbartemUp.CustomSize = new System.Drawing.Size(30, 28);
      this.m_tbartemUp.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
      this.m_tbartemUp.ForeColor = System.Drawing.Color.White;
      this.m_tbartemUp.ImageDefault = ((System.Drawing.Bitmap)(resources.GetObject("m_tbartemUp.ImageDefault")));
      this.m_tbartemUp.ImagePressed = ((System.Drawing.Bitmap)(resources.GetObject("m_tbartemUp.ImagePressed")));
      this.m_tbartemUp.ItemSizeType = Resco.Controls.CommonControls.ToolbarItemSizeType.DefinedByCustomSize;
      this.m_tbartemUp.Name = "m_tbartemUp";
      this.m_tbartemUp.ToolbarItemBehavior = Resco.Controls.CommonControls.ToolbarItemBehaviorType.HighlightWholeItem;
      // 
      // m_tbartemDown
      // 
      this.m_tbartemDown.AutoTransparent = true;
      this.m_tbartemDown.BackColor = System.Drawing.Color.Transparent;
      this.m_tbartemDown.CustomSize = new System.Drawing.Size(30, 28);
      this.m_tbartemDown.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
      this.m_tbartemDown.ForeColor = System.Drawing.Color.White;
      this.m_tbartemDown.ImageDefault = ((System.Drawing.Bitmap)(resources.GetObject("m_tbartemDown.ImageDefault")));
      this.m_tbartemDown.ImagePressed = ((System.Drawing.Bitmap)(resources.GetObject("m_tbartemDown.ImagePressed")));
      this.m_tbartemDown.ItemSizeType = Resco.Controls.CommonControls.ToolbarItemSizeType.DefinedByCustomSize;
      this.m_tbartemDown.Name = "m_tbartemDown";
      this.m_tbartemDown.ToolbarItemBehavior = Resco.Controls.CommonControls.ToolbarItemBehaviorType.HighlightWholeItem;
      // 
      // toolbarItem5
      // 
      this.toolbarItem5.BackColor = System.Drawing.Color.Transparent;
      this.toolbarItem5.CustomSize = new System.Drawing.Size(100, 0);
      this.toolbarItem5.Enabled = false;
      this.toolbarItem5.ItemSizeType = Resco.Controls.CommonControls.ToolbarItemSizeType.DefinedByCustomSize;
      this.toolbarItem5.Name = "toolbarItem5";
      // 
      // m_tbartemDelete
      // 
      this.m_tbartemDelete.BackColor = System.Drawing.Color.Transparent;
      this.m_tbartemDelete.CustomSize = new System.Drawing.Size(50, 28);
      this.m_tbartemDelete.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
      this.m_tbartemDelete.ForeColor = System.Drawing.Color.White;
      this.m_tbartemDelete.ImageAlignment = Resco.Controls.CommonControls.Alignment.TopLeft;
      this.m_tbartemDelete.ItemSizeType = Resco.Controls.CommonControls.ToolbarItemSizeType.DefinedByCustomSize;
      this.m_tbartemDelete.Name = "m_tbartemDelete";
      this.m_tbartemDelete.Text = "Remover";
      this.m_tbartemDelete.ToolbarItemBehavior = Resco.Controls.CommonControls.ToolbarItemBehaviorType.HighlightWholeItem;
      // 
      // m_ToolbarTop
      // 
      this.m_ToolbarTop.ArrowsTransparency = ((byte)(140));
      this.m_ToolbarTop.BackgroundImage = ((System.Drawing.Bitmap)(resources.GetObject("m_ToolbarTop.BackgroundImage")));
      this.m_ToolbarTop.Dock = System.Windows.Forms.DockStyle.Top;
      this.m_ToolbarTop.ForeColor = System.Drawing.SystemColors.ActiveCaption;
      this.m_ToolbarTop.Items.Add(this.toolbarItem1);
      this.m_ToolbarTop.Items.Add(this.m_tbartemTitle);
      this.m_ToolbarTop.Items.Add(this.m_tbartemClose);
      this.m_ToolbarTop.Location = new System.Drawing.Point(0, 0);
      this.m_ToolbarTop.Name = "m_ToolbarTop";
      this.m_ToolbarTop.Size = new System.Drawing.Size(240, 31);
      this.m_ToolbarTop.StretchBackgroundImage = true;
      this.m_ToolbarTop.TabIndex = 1;
      this.m_ToolbarTop.ItemEntered += new System.EventHandler(this.m_ToolbarTop_ItemEntered);
      // 
      // toolbarItem1
      // 
      this.toolbarItem1.BackColor = System.Drawing.Color.Transparent;
      this.toolbarItem1.CustomSize = new System.Drawing.Size(0, 0);
      this.toolbarItem1.ForeColor = System.Drawing.Color.White;
      this.toolbarItem1.ImageDefault = ((System.Drawing.Bitmap)(resources.GetObject("toolbarItem1.ImageDefault")));
      this.toolbarItem1.ImagePressed = ((System.Drawing.Bitmap)(resources.GetObject("toolbarItem1.ImagePressed")));
      this.toolbarItem1.Name = "toolbarItem1";
      this.toolbarItem1.ToolbarItemBehavior = Resco.Controls.CommonControls.ToolbarItemBehaviorType.HighlightWholeItem;
      // 
      // m_tbartemTitle
      // 
      this.m_tbartemTitle.BackColor = System.Drawing.Color.Transparent;
      this.m_tbartemTitle.CustomSize = new System.Drawing.Size(178, 31);
      this.m_tbartemTitle.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
      this.m_tbartemTitle.ForeColor = System.Drawing.Color.White;
      this.m_tbartemTitle.ItemSizeType = Resco.Controls.CommonControls.ToolbarItemSizeType.DefinedByCustomSize;
      this.m_tbartemTitle.Name = "m_tbartemTitle";
      this.m_tbartemTitle.TextAlignment = Resco.Controls.CommonControls.Alignment.MiddleCenter;
      this.m_tbartemTitle.ToolbarItemBehavior = Resco.Controls.CommonControls.ToolbarItemBehaviorType.NotSelectable;
      // 
      // m_tbartemClose
      // 
      this.m_tbartemClose.BackColor = System.Drawing.Color.Transparent;
      this.m_tbartemClose.CustomSize = new System.Drawing.Size(0, 0);
      this.m_tbartemClose.ForeColor = System.Drawing.Color.White;
      this.m_tbartemClose.ImageDefault = ((System.Drawing.Bitmap)(resources.GetObject("m_tbartemClose.ImageDefault")));
      this.m_tbartemClose.ImagePressed = ((System.Drawing.Bitmap)(resources.GetObject("m_tbartemClose.ImagePressed")));
      this.m_tbartemClose.Name = "m_tbartemClose";
      this.m_tbartemClose.ToolbarItemBehavior = Resco.Controls.CommonControls.ToolbarItemBehaviorType.HighlightWholeItem;
      // 
      // Form_Terceiros_ListaCli_Manutencao
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
      this.AutoScroll = true;
      this.BackColor = System.Drawing.Color.White;
      this.ClientSize = new System.Drawing.Size(240, 320);
      this.ControlBox = false;
      this.Controls.Add(this.m_ToolbarTop);
      this.Controls.Add(this.m_advList);
      this.Controls.Add(this.m_ToolbarBottom);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
      this.Location = new System.Drawing.Point(0, 0);
      this.MinimizeBox = false;
      this.Name = "Form_ManutencaoListaCli";
      this.Text = "Info. B.D";
      this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
      this.Load += new System.EventHandler(this.OnFormLoad);
      this.Closing += new System.ComponentModel.CancelEventHandler(this.OnFormClosing);
      this.ResumeLayout(false);
    }
    #endregion

    private Resco.Controls.AdvancedList.AdvancedList m_advList;
    private Resco.Controls.AdvancedList.RowTemplate Normal;
    private Resco.Controls.AdvancedList.TextCell textCell1;
    private Resco.Controls.AdvancedList.TextCell textCell2;
    private Resco.Controls.AdvancedList.TextCell TextCell7;
    private Resco.Controls.AdvancedList.RowTemplate Selected;
    private Resco.Controls.AdvancedList.TextCell textCell4;
    private Resco.Controls.AdvancedList.TextCell textCell5;
    private Resco.Controls.AdvancedList.TextCell textCell6;
    private Resco.Controls.CommonControls.ToolbarControl m_ToolbarBottom;
    private Resco.Controls.CommonControls.ToolbarItem m_tbartemUp;
    private Resco.Controls.CommonControls.ToolbarItem m_tbartemDown;
    private Resco.Controls.CommonControls.ToolbarControl m_ToolbarTop;
    private Resco.Controls.CommonControls.ToolbarItem toolbarItem1;
    private Resco.Controls.CommonControls.ToolbarItem m_tbartemTitle;
    private Resco.Controls.CommonControls.ToolbarItem m_tbartemClose;
    private Resco.Controls.CommonControls.ToolbarItem m_tbartemDelete;
    private Resco.Controls.CommonControls.ToolbarItem toolbarItem5;
  }
}
