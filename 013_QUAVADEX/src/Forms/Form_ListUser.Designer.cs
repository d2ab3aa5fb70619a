namespace QUAVADEX.Forms {
	partial class Form_ListUser {
		private System.ComponentModel.IContainer components = null;
		private Resco.Controls.AdvancedList.AdvancedList m_advlist;
		private Resco.Controls.AdvancedList.RowTemplate RowTemplate;
		private Resco.Controls.AdvancedList.TextCell textCell1;
		private Resco.Controls.AdvancedList.TextCell textCell2;
		private Resco.Controls.AdvancedList.RowTemplate SelectedRowTemplate;
		private Resco.Controls.AdvancedList.Cell cell1;
		private Resco.Controls.AdvancedList.ButtonCell buttonCell2;
		private Resco.Controls.AdvancedList.ButtonCell buttonCell3;
		private Resco.Controls.AdvancedList.TextCell TextCell3;
		private Resco.Controls.AdvancedList.TextCell TextCell4;

		protected override void Dispose( bool disposing ) {
			if ( disposing && ( components != null ) ) {
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		private void InitializeComponent() {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager( typeof( Form_ListUser ) );
			this.m_advlist = new Resco.Controls.AdvancedList.AdvancedList();
			this.textCell1 = new Resco.Controls.AdvancedList.TextCell();
			this.textCell2 = new Resco.Controls.AdvancedList.TextCell();
			this.RowTemplate = new Resco.Controls.AdvancedList.RowTemplate();
			this.cell1 = new Resco.Controls.AdvancedList.Cell();
			this.buttonCell2 = new Resco.Controls.AdvancedList.ButtonCell();
			this.buttonCell3 = new Resco.Controls.AdvancedList.ButtonCell();
			this.TextCell3 = new Resco.Controls.AdvancedList.TextCell();
			this.TextCell4 = new Resco.Controls.AdvancedList.TextCell();
			this.SelectedRowTemplate = new Resco.Controls.AdvancedList.RowTemplate();
			this.SuspendLayout();
			// 
			// m_advlist
			// 
			this.m_advlist.BackColor = System.Drawing.Color.FromArgb( 204, 204, 204 );
			this.m_advlist.DataRows.Clear();
			this.m_advlist.DelayLoad = true;
			this.m_advlist.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_advlist.GradientBackColor = new Resco.Controls.AdvancedList.GradientColor( System.Drawing.Color.DarkGray, System.Drawing.Color.Transparent, System.Drawing.Color.Transparent, System.Drawing.SystemColors.ControlLightLight, Resco.Controls.AdvancedList.FillDirection.Vertical );
			this.m_advlist.GridColor = System.Drawing.Color.DimGray;
			this.m_advlist.KeyNavigation = true;
			this.m_advlist.Location = new System.Drawing.Point( 0, 0 );
			this.m_advlist.Name = "m_advlist";
			this.m_advlist.ScrollbarWidth = 5;
			this.m_advlist.SelectedTemplateIndex = 1;
			this.m_advlist.ShowScrollbar = false;
			this.m_advlist.Size = new System.Drawing.Size( 240, 320 );
			this.m_advlist.TabIndex = 3;
			this.m_advlist.TemplateIndex = 0;
			this.m_advlist.Templates.Add( this.RowTemplate );
			this.m_advlist.Templates.Add( this.SelectedRowTemplate );
			this.m_advlist.TouchScrolling = true;
			this.m_advlist.ButtonClick += new Resco.Controls.AdvancedList.ButtonEventHandler( this.m_advList_ButtonClick );
			// 
			// textCell1
			// 
			this.textCell1.Anchor = ( ( System.Windows.Forms.AnchorStyles ) ( ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left ) | System.Windows.Forms.AnchorStyles.Right ) ) );
			this.textCell1.CellSource.ColumnName = m_ItemID;
			this.textCell1.DesignName = "textCell1";
			this.textCell1.ForeColor = System.Drawing.Color.Black;
			this.textCell1.Location = new System.Drawing.Point( 5, 3 );
			this.textCell1.Name = "m_ID";
			this.textCell1.Size = new System.Drawing.Size( 230, 16 );
			this.textCell1.TextFont = new System.Drawing.Font( "Tahoma", 8.25F, System.Drawing.FontStyle.Regular );
			// 
			// textCell2
			// 
			this.textCell2.Anchor = ( ( System.Windows.Forms.AnchorStyles ) ( ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left ) | System.Windows.Forms.AnchorStyles.Right ) ) );
			this.textCell2.CellSource.ColumnName = "UsrName";
			this.textCell2.DesignName = "textCell2";
			this.textCell2.ForeColor = System.Drawing.Color.Black;
			this.textCell2.Location = new System.Drawing.Point( 5, 18 );
			this.textCell2.Name = "m_UsrName";
			this.textCell2.Size = new System.Drawing.Size( 230, 16 );
			this.textCell2.TextFont = new System.Drawing.Font( "Tahoma", 8.25F, System.Drawing.FontStyle.Regular );
			// 
			// RowTemplate
			// 
			this.RowTemplate.BackColor = System.Drawing.Color.FromArgb( 204, 204, 204 );
			this.RowTemplate.CellTemplates.Add( this.textCell1 );
			this.RowTemplate.CellTemplates.Add( this.textCell2 );
			this.RowTemplate.GradientBackColor = new Resco.Controls.AdvancedList.GradientColor( System.Drawing.Color.DarkGray, System.Drawing.Color.Transparent, System.Drawing.Color.Transparent, System.Drawing.SystemColors.ControlLightLight, Resco.Controls.AdvancedList.FillDirection.Vertical );
			this.RowTemplate.Height = 36;
			this.RowTemplate.Name = "RowTemplate";
			// 
			// cell1
			// 
			this.cell1.Anchor = ( ( System.Windows.Forms.AnchorStyles ) ( ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left ) | System.Windows.Forms.AnchorStyles.Right ) ) );
			this.cell1.BackColor = System.Drawing.Color.FromArgb( 255, 230, 179 );
			this.cell1.DesignName = "cell1";
			this.cell1.Location = new System.Drawing.Point( 5, 33 );
			this.cell1.Name = "CellButtonBar";
			this.cell1.Size = new System.Drawing.Size( 230, 40 );
			// 
			// buttonCell2
			// 
			this.buttonCell2.Anchor = ( ( System.Windows.Forms.AnchorStyles ) ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right ) ) );
			this.buttonCell2.BackColor = System.Drawing.Color.FromArgb( 255, 230, 179 );
			this.buttonCell2.BorderColor = System.Drawing.Color.FromArgb( 255, 230, 179 );
			this.buttonCell2.CellSource.ConstantData = "-1";
			this.buttonCell2.DesignName = "buttonCell2";
			this.buttonCell2.ImageAlignment = Resco.Controls.AdvancedList.Alignment.BottomRight;
			this.buttonCell2.ImageDefault = ( ( System.Drawing.Image ) ( resources.GetObject( "buttonCell2.ImageDefault" ) ) );
			this.buttonCell2.ImagePressed = ( ( System.Drawing.Image ) ( resources.GetObject( "buttonCell2.ImagePressed" ) ) );
			this.buttonCell2.Location = new System.Drawing.Point( 178, 33 );
			this.buttonCell2.Name = "m_btn_Delete";
			this.buttonCell2.PressedBackColor = System.Drawing.Color.FromArgb( 255, 230, 179 );
			this.buttonCell2.PressedBorderColor = System.Drawing.Color.Black;
			this.buttonCell2.PressedForeColor = System.Drawing.Color.Black;
			this.buttonCell2.Selectable = true;
			this.buttonCell2.Size = new System.Drawing.Size( 57, 40 );
			this.buttonCell2.Text = "Apagar";
			this.buttonCell2.TextAlignment = Resco.Controls.AdvancedList.Alignment.MiddleCenter;
			// 
			// buttonCell3
			// 
			this.buttonCell3.BackColor = System.Drawing.Color.FromArgb( 255, 230, 179 );
			this.buttonCell3.BorderColor = System.Drawing.Color.FromArgb( 255, 230, 179 );
			this.buttonCell3.CellSource.ConstantData = "-1";
			this.buttonCell3.DesignName = "buttonCell3";
			this.buttonCell3.ImageAlignment = Resco.Controls.AdvancedList.Alignment.BottomRight;
			this.buttonCell3.ImageDefault = ( ( System.Drawing.Image ) ( resources.GetObject( "buttonCell3.ImageDefault" ) ) );
			this.buttonCell3.ImagePressed = ( ( System.Drawing.Image ) ( resources.GetObject( "buttonCell3.ImagePressed" ) ) );
			this.buttonCell3.Location = new System.Drawing.Point( 5, 33 );
			this.buttonCell3.Name = "m_btn_Detail";
			this.buttonCell3.PressedBackColor = System.Drawing.Color.FromArgb( 255, 230, 179 );
			this.buttonCell3.PressedBorderColor = System.Drawing.Color.Black;
			this.buttonCell3.PressedForeColor = System.Drawing.Color.Black;
			this.buttonCell3.Selectable = true;
			this.buttonCell3.Size = new System.Drawing.Size( 61, 40 );
			this.buttonCell3.Text = "Detalhe";
			this.buttonCell3.TextAlignment = Resco.Controls.AdvancedList.Alignment.MiddleCenter;
			// 
			// TextCell3
			// 
			this.TextCell3.Anchor = ( ( System.Windows.Forms.AnchorStyles ) ( ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left ) | System.Windows.Forms.AnchorStyles.Right ) ) );
			this.TextCell3.CellSource.ColumnName = m_ItemID;
			this.TextCell3.DesignName = "TextCell3";
			this.TextCell3.ForeColor = System.Drawing.Color.Black;
			this.TextCell3.Location = new System.Drawing.Point( 5, 3 );
			this.TextCell3.Name = "m_ID";
			this.TextCell3.Size = new System.Drawing.Size( 230, 16 );
			this.TextCell3.TextFont = new System.Drawing.Font( "Tahoma", 8.25F, System.Drawing.FontStyle.Regular );
			// 
			// TextCell4
			// 
			this.TextCell4.Anchor = ( ( System.Windows.Forms.AnchorStyles ) ( ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left ) | System.Windows.Forms.AnchorStyles.Right ) ) );
			this.TextCell4.CellSource.ColumnName = "UsrName";
			this.TextCell4.DesignName = "TextCell4";
			this.TextCell4.ForeColor = System.Drawing.Color.Black;
			this.TextCell4.Location = new System.Drawing.Point( 5, 18 );
			this.TextCell4.Name = "m_UsrName";
			this.TextCell4.Size = new System.Drawing.Size( 230, 16 );
			this.TextCell4.TextFont = new System.Drawing.Font( "Tahoma", 8.25F, System.Drawing.FontStyle.Regular );
			// 
			// SelectedRowTemplate
			// 
			this.SelectedRowTemplate.BackColor = System.Drawing.Color.FromArgb( 255, 207, 99 );
			this.SelectedRowTemplate.CellTemplates.Add( this.cell1 );
			this.SelectedRowTemplate.CellTemplates.Add( this.buttonCell2 );
			this.SelectedRowTemplate.CellTemplates.Add( this.buttonCell3 );
			this.SelectedRowTemplate.CellTemplates.Add( this.TextCell3 );
			this.SelectedRowTemplate.CellTemplates.Add( this.TextCell4 );
			this.SelectedRowTemplate.GradientBackColor = new Resco.Controls.AdvancedList.GradientColor( System.Drawing.Color.FromArgb( 255, 207, 99 ), System.Drawing.Color.Transparent, System.Drawing.Color.Transparent, System.Drawing.Color.Moccasin, Resco.Controls.AdvancedList.FillDirection.Vertical );
			this.SelectedRowTemplate.Height = 75;
			this.SelectedRowTemplate.Name = "SelectedRowTemplate";
			// 
			// Form_ListUser
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF( 96F, 96F );
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.ClientSize = new System.Drawing.Size( 240, 320 );
			this.ControlBox = false;
			this.Controls.Add( this.m_advlist );
			this.Location = new System.Drawing.Point( 0, 0 );
			this.MinimizeBox = false;
			this.Name = "Form_ListUser";
			this.Text = "Form_ListUser";
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.Closing += new System.ComponentModel.CancelEventHandler( this.Form_Closing );
			this.ResumeLayout( false );
		}
		#endregion
	}
}
