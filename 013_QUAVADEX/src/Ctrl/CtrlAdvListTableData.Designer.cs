namespace QUAVADEX.Ctrl {
	using System.Windows.Forms;
	using System.Drawing;
	using Resco.Controls.AdvancedList;

	public partial class CtrlAdvListTableData : CtrlAdvList {

		private void InitComponent() {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CtrlAdvListTableData));
			this.textCell1 = new Resco.Controls.AdvancedList.TextCell();
			this.textCell2 = new Resco.Controls.AdvancedList.TextCell();
			this.MPag_N = new Resco.Controls.AdvancedList.RowTemplate();
			this.textCell3 = new Resco.Controls.AdvancedList.TextCell();
			this.textCell4 = new Resco.Controls.AdvancedList.TextCell();
			this.TextCell22 = new Resco.Controls.AdvancedList.TextCell();
			this.MPag_S = new Resco.Controls.AdvancedList.RowTemplate();
			this.textCell5 = new Resco.Controls.AdvancedList.TextCell();
			this.textCell6 = new Resco.Controls.AdvancedList.TextCell();
			this.textCell7 = new Resco.Controls.AdvancedList.TextCell();
			this.CPag_N = new Resco.Controls.AdvancedList.RowTemplate();
			this.textCell8 = new Resco.Controls.AdvancedList.TextCell();
			this.textCell9 = new Resco.Controls.AdvancedList.TextCell();
			this.textCell10 = new Resco.Controls.AdvancedList.TextCell();
			this.CPag_S = new Resco.Controls.AdvancedList.RowTemplate();
			this.textCell11 = new Resco.Controls.AdvancedList.TextCell();
			this.textCell12 = new Resco.Controls.AdvancedList.TextCell();
			this.MExp_N = new Resco.Controls.AdvancedList.RowTemplate();
			this.textCell13 = new Resco.Controls.AdvancedList.TextCell();
			this.textCell14 = new Resco.Controls.AdvancedList.TextCell();
			this.MExp_S = new Resco.Controls.AdvancedList.RowTemplate();
			this.textCell15 = new Resco.Controls.AdvancedList.TextCell();
			this.textCell16 = new Resco.Controls.AdvancedList.TextCell();
			this.m_BtnPickMPag = new Resco.Controls.AdvancedList.ButtonCell();
			this.TextCell23 = new Resco.Controls.AdvancedList.TextCell();
			this.MPag_Pick = new Resco.Controls.AdvancedList.RowTemplate();
			this.textCell17 = new Resco.Controls.AdvancedList.TextCell();
			this.textCell18 = new Resco.Controls.AdvancedList.TextCell();
			this.textCell19 = new Resco.Controls.AdvancedList.TextCell();
			this.m_BtnPickCPag = new Resco.Controls.AdvancedList.ButtonCell();
			this.CPag_Pick = new Resco.Controls.AdvancedList.RowTemplate();
			this.textCell20 = new Resco.Controls.AdvancedList.TextCell();
			this.textCell21 = new Resco.Controls.AdvancedList.TextCell();
			this.m_BtnPickMExp = new Resco.Controls.AdvancedList.ButtonCell();
			this.MExp_Pick = new Resco.Controls.AdvancedList.RowTemplate();
			this.TextCell24 = new Resco.Controls.AdvancedList.TextCell();
			this.TextCell25 = new Resco.Controls.AdvancedList.TextCell();
			this.TextCell26 = new Resco.Controls.AdvancedList.TextCell();
			this.TipoSit_N = new Resco.Controls.AdvancedList.RowTemplate();
			this.TextCell27 = new Resco.Controls.AdvancedList.TextCell();
			this.TextCell28 = new Resco.Controls.AdvancedList.TextCell();
			this.TextCell29 = new Resco.Controls.AdvancedList.TextCell();
			this.TipoSit_S = new Resco.Controls.AdvancedList.RowTemplate();
			this.TextCell30 = new Resco.Controls.AdvancedList.TextCell();
			this.TextCell31 = new Resco.Controls.AdvancedList.TextCell();
			this.TextCell32 = new Resco.Controls.AdvancedList.TextCell();
			this.m_BtnPickSituacao = new Resco.Controls.AdvancedList.ButtonCell();
			this.TipoSit_Pick = new Resco.Controls.AdvancedList.RowTemplate();
			this.textCell33 = new Resco.Controls.AdvancedList.TextCell();
			this.textCell34 = new Resco.Controls.AdvancedList.TextCell();
			this.textCell35 = new Resco.Controls.AdvancedList.TextCell();
			this.Terc_N = new Resco.Controls.AdvancedList.RowTemplate();
			this.textCell36 = new Resco.Controls.AdvancedList.TextCell();
			this.textCell37 = new Resco.Controls.AdvancedList.TextCell();
			this.textCell38 = new Resco.Controls.AdvancedList.TextCell();
			this.textCell39 = new Resco.Controls.AdvancedList.TextCell();
			this.textCell40 = new Resco.Controls.AdvancedList.TextCell();
			this.textCell41 = new Resco.Controls.AdvancedList.TextCell();
			this.textCell42 = new Resco.Controls.AdvancedList.TextCell();
			this.textCell43 = new Resco.Controls.AdvancedList.TextCell();
			this.textCell44 = new Resco.Controls.AdvancedList.TextCell();
			this.textCell45 = new Resco.Controls.AdvancedList.TextCell();
			this.textCell46 = new Resco.Controls.AdvancedList.TextCell();
			this.Terc_S = new Resco.Controls.AdvancedList.RowTemplate();
			this.textCell47 = new Resco.Controls.AdvancedList.TextCell();
			this.textCell48 = new Resco.Controls.AdvancedList.TextCell();
			this.textCell49 = new Resco.Controls.AdvancedList.TextCell();
			this.textCell50 = new Resco.Controls.AdvancedList.TextCell();
			this.textCell51 = new Resco.Controls.AdvancedList.TextCell();
			this.textCell52 = new Resco.Controls.AdvancedList.TextCell();
			this.textCell53 = new Resco.Controls.AdvancedList.TextCell();
			this.textCell54 = new Resco.Controls.AdvancedList.TextCell();
			this.textCell55 = new Resco.Controls.AdvancedList.TextCell();
			this.textCell56 = new Resco.Controls.AdvancedList.TextCell();
			this.m_Btn_PickTerc = new Resco.Controls.AdvancedList.ButtonCell();
			this.textCell57 = new Resco.Controls.AdvancedList.TextCell();
			this.Terc_P = new Resco.Controls.AdvancedList.RowTemplate();
			this.textCell58 = new Resco.Controls.AdvancedList.TextCell();
			this.textCell59 = new Resco.Controls.AdvancedList.TextCell();
			this.DocTipo_N = new Resco.Controls.AdvancedList.RowTemplate();
			this.m_BtnBarDocTipo = new Resco.Controls.AdvancedList.Cell();
			this.m_Btn_EditDocTipo = new Resco.Controls.AdvancedList.ButtonCell();
			this.m_Btn_DeleteDocTip = new Resco.Controls.AdvancedList.ButtonCell();
			this.textCell60 = new Resco.Controls.AdvancedList.TextCell();
			this.textCell61 = new Resco.Controls.AdvancedList.TextCell();
			this.DocTipo_S = new Resco.Controls.AdvancedList.RowTemplate();
			this.TextCell62 = new Resco.Controls.AdvancedList.TextCell();
			this.TextCell63 = new Resco.Controls.AdvancedList.TextCell();
			this.MRegF_N = new Resco.Controls.AdvancedList.RowTemplate();
			this.TextCell64 = new Resco.Controls.AdvancedList.TextCell();
			this.TextCell65 = new Resco.Controls.AdvancedList.TextCell();
			this.MRegF_S = new Resco.Controls.AdvancedList.RowTemplate();
			this.TextCell66 = new Resco.Controls.AdvancedList.TextCell();
			this.TextCell67 = new Resco.Controls.AdvancedList.TextCell();
			this.m_BtnPickMRegF = new Resco.Controls.AdvancedList.ButtonCell();
			this.MRegF_P = new Resco.Controls.AdvancedList.RowTemplate();
			this.textCell68 = new Resco.Controls.AdvancedList.TextCell();
			this.textCell69 = new Resco.Controls.AdvancedList.TextCell();
			this.textCell70 = new Resco.Controls.AdvancedList.TextCell();
			this.Art_N = new Resco.Controls.AdvancedList.RowTemplate();
			this.textCell71 = new Resco.Controls.AdvancedList.TextCell();
			this.textCell72 = new Resco.Controls.AdvancedList.TextCell();
			this.textCell73 = new Resco.Controls.AdvancedList.TextCell();
			this.textCell74 = new Resco.Controls.AdvancedList.TextCell();
			this.m_BtnFlagArt_S = new Resco.Controls.AdvancedList.ButtonCell();
			this.m_BtnUnLArt_S = new Resco.Controls.AdvancedList.ButtonCell();
			this.textCell75 = new Resco.Controls.AdvancedList.TextCell();
			this.m_BtnDetailArt_S = new Resco.Controls.AdvancedList.ButtonCell();
			this.Art_S = new Resco.Controls.AdvancedList.RowTemplate();
			this.textCell76 = new Resco.Controls.AdvancedList.TextCell();
			this.textCell77 = new Resco.Controls.AdvancedList.TextCell();
			this.textCell78 = new Resco.Controls.AdvancedList.TextCell();
			this.textCell79 = new Resco.Controls.AdvancedList.TextCell();
			this.textCell80 = new Resco.Controls.AdvancedList.TextCell();
			this.m_BtnUnLArt_P = new Resco.Controls.AdvancedList.ButtonCell();
			this.m_BtnFlagArt_P = new Resco.Controls.AdvancedList.ButtonCell();
			this.m_BtnPickArt_P = new Resco.Controls.AdvancedList.ButtonCell();
			this.m_BtnDetailArt_P = new Resco.Controls.AdvancedList.ButtonCell();
			this.Art_P = new Resco.Controls.AdvancedList.RowTemplate();
			this.textCell81 = new Resco.Controls.AdvancedList.TextCell();
			this.textCell82 = new Resco.Controls.AdvancedList.TextCell();
			this.textCell83 = new Resco.Controls.AdvancedList.TextCell();
			this.textCell84 = new Resco.Controls.AdvancedList.TextCell();
			this.ArtAgr_N = new Resco.Controls.AdvancedList.RowTemplate();
			this.textCell85 = new Resco.Controls.AdvancedList.TextCell();
			this.textCell86 = new Resco.Controls.AdvancedList.TextCell();
			this.textCell87 = new Resco.Controls.AdvancedList.TextCell();
			this.textCell88 = new Resco.Controls.AdvancedList.TextCell();
			this.ArtAgr_S = new Resco.Controls.AdvancedList.RowTemplate();
			this.m_BtnPickArtAgr_P = new Resco.Controls.AdvancedList.ButtonCell();
			this.textCell89 = new Resco.Controls.AdvancedList.TextCell();
			this.textCell90 = new Resco.Controls.AdvancedList.TextCell();
			this.textCell91 = new Resco.Controls.AdvancedList.TextCell();
			this.textCell92 = new Resco.Controls.AdvancedList.TextCell();
			this.ArtAgr_P = new Resco.Controls.AdvancedList.RowTemplate();
			this.textCell93 = new Resco.Controls.AdvancedList.TextCell();
			this.textCell94 = new Resco.Controls.AdvancedList.TextCell();
			this.UNL_N = new Resco.Controls.AdvancedList.RowTemplate();
			this.textCell95 = new Resco.Controls.AdvancedList.TextCell();
			this.textCell96 = new Resco.Controls.AdvancedList.TextCell();
			this.UNL_S = new Resco.Controls.AdvancedList.RowTemplate();
			this.m_BtnUNLPick_P = new Resco.Controls.AdvancedList.ButtonCell();
			this.textCell97 = new Resco.Controls.AdvancedList.TextCell();
			this.textCell98 = new Resco.Controls.AdvancedList.TextCell();
			this.UNL_P = new Resco.Controls.AdvancedList.RowTemplate();

			this.SuspendLayout();
			// 
			// m_advList
			// 
			this.m_advList.BackColor = System.Drawing.Color.Black;
			this.m_advList.DataRows.Clear();
			this.m_advList.DelayLoad = true;
			this.m_advList.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_advList.GradientBackColor = new Resco.Controls.AdvancedList.GradientColor(System.Drawing.SystemColors.ControlLight, System.Drawing.Color.Transparent, System.Drawing.Color.Transparent, System.Drawing.Color.LightGray, Resco.Controls.AdvancedList.FillDirection.TopToBottom);
			this.m_advList.GridColor = System.Drawing.Color.DimGray;
			this.m_advList.KeyNavigation = true;
			this.m_advList.Location = new System.Drawing.Point(0, 0);
			this.m_advList.Name = "m_advList";
			this.m_advList.ScrollbarWidth = 5;
			this.m_advList.SelectedTemplateIndex = 1;
			this.m_advList.ShowScrollbar = false;
			this.m_advList.Size = new System.Drawing.Size(240, 320);
			this.m_advList.TabIndex = 1;
			this.m_advList.Templates.Add(this.MPag_N);
			this.m_advList.Templates.Add(this.MPag_S);
			this.m_advList.Templates.Add(this.CPag_N);
			this.m_advList.Templates.Add(this.CPag_S);
			this.m_advList.Templates.Add(this.MExp_N);
			this.m_advList.Templates.Add(this.MExp_S);
			this.m_advList.Templates.Add(this.MPag_Pick);
			this.m_advList.Templates.Add(this.CPag_Pick);
			this.m_advList.Templates.Add(this.MExp_Pick);
			this.m_advList.Templates.Add(this.TipoSit_N);
			this.m_advList.Templates.Add(this.TipoSit_S);
			this.m_advList.Templates.Add(this.TipoSit_Pick);
			this.m_advList.Templates.Add(this.Terc_N);
			this.m_advList.Templates.Add(this.Terc_S);
			this.m_advList.Templates.Add(this.Terc_P);
			this.m_advList.Templates.Add(this.DocTipo_N);
			this.m_advList.Templates.Add(this.DocTipo_S);
			this.m_advList.Templates.Add(this.MRegF_N);
			this.m_advList.Templates.Add(this.MRegF_S);
			this.m_advList.Templates.Add(this.MRegF_P);
			this.m_advList.Templates.Add(this.Art_N);
			this.m_advList.Templates.Add(this.Art_S);
			this.m_advList.Templates.Add(this.Art_P);
			this.m_advList.Templates.Add(this.ArtAgr_N);
			this.m_advList.Templates.Add(this.ArtAgr_S);
			this.m_advList.Templates.Add(this.ArtAgr_P);
			this.m_advList.Templates.Add(this.UNL_N);
			this.m_advList.Templates.Add(this.UNL_S);
			this.m_advList.Templates.Add(this.UNL_P);
			this.m_advList.TouchScrolling = true;
			// 
			// textCell1
			// 
			this.textCell1.Alignment = Resco.Controls.AdvancedList.Alignment.TopRight;
			this.textCell1.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
			this.textCell1.CellSource.ColumnName = "MPag";
			this.textCell1.DesignName = "textCell1";
			this.textCell1.Location = new System.Drawing.Point(0, 0);
			this.textCell1.Name = "m_tcMPag";
			this.textCell1.SelectedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(207)))), ((int)(((byte)(99)))));
			this.textCell1.SelectedForeColor = System.Drawing.SystemColors.WindowText;
			this.textCell1.Size = new System.Drawing.Size(31, 25);
			this.textCell1.TextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			// 
			// textCell2
			// 
			this.textCell2.Alignment = Resco.Controls.AdvancedList.Alignment.TopRight;
			this.textCell2.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
			this.textCell2.CellSource.ColumnName = "Design";
			this.textCell2.DesignName = "textCell2";
			this.textCell2.FormatString = " - {0}";
			this.textCell2.Location = new System.Drawing.Point(31, 0);
			this.textCell2.Name = "m_tcDesign";
			this.textCell2.SelectedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(207)))), ((int)(((byte)(99)))));
			this.textCell2.SelectedForeColor = System.Drawing.Color.Transparent;
			this.textCell2.Size = new System.Drawing.Size(205, 25);
			// 
			// MPag_N
			// 
			this.MPag_N.BackColor = System.Drawing.Color.Gainsboro;
			this.MPag_N.CellTemplates.Add(this.textCell1);
			this.MPag_N.CellTemplates.Add(this.textCell2);
			this.MPag_N.GradientBackColor = new Resco.Controls.AdvancedList.GradientColor(System.Drawing.Color.DarkGray, System.Drawing.Color.Transparent, System.Drawing.Color.Transparent, System.Drawing.SystemColors.ControlLightLight, Resco.Controls.AdvancedList.FillDirection.TopToBottom);
			this.MPag_N.Height = 25;
			this.MPag_N.Name = "MPag_N";
			// 
			// textCell3
			// 
			this.textCell3.Alignment = Resco.Controls.AdvancedList.Alignment.TopRight;
			this.textCell3.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
			this.textCell3.CellSource.ColumnName = "MPag";
			this.textCell3.DesignName = "textCell3";
			this.textCell3.Location = new System.Drawing.Point(0, 0);
			this.textCell3.Name = "m_tcMPag";
			this.textCell3.Size = new System.Drawing.Size(31, 25);
			this.textCell3.TextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			// 
			// textCell4
			// 
			this.textCell4.Alignment = Resco.Controls.AdvancedList.Alignment.TopRight;
			this.textCell4.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
			this.textCell4.CellSource.ColumnName = "Design";
			this.textCell4.DesignName = "textCell4";
			this.textCell4.FormatString = " - {0}";
			this.textCell4.Location = new System.Drawing.Point(31, 0);
			this.textCell4.Name = "m_tcDesign";
			this.textCell4.Size = new System.Drawing.Size(155, 25);
			// 
			// TextCell22
			// 
			this.TextCell22.Alignment = Resco.Controls.AdvancedList.Alignment.TopRight;
			this.TextCell22.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
			this.TextCell22.CellSource.ColumnName = "TpDocPoc";
			this.TextCell22.DesignName = "TextCell22";
			this.TextCell22.Location = new System.Drawing.Point(186, 0);
			this.TextCell22.Name = "m_tcTpDocPoc";
			this.TextCell22.Size = new System.Drawing.Size(50, 25);
			// 
			// MPag_S
			// 
			this.MPag_S.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(207)))), ((int)(((byte)(99)))));
			this.MPag_S.CellTemplates.Add(this.textCell3);
			this.MPag_S.CellTemplates.Add(this.textCell4);
			this.MPag_S.CellTemplates.Add(this.TextCell22);
			this.MPag_S.GradientBackColor = new Resco.Controls.AdvancedList.GradientColor(System.Drawing.Color.DarkGoldenrod, System.Drawing.Color.Transparent, System.Drawing.Color.Transparent, System.Drawing.SystemColors.ControlLightLight, Resco.Controls.AdvancedList.FillDirection.TopToBottom);
			this.MPag_S.Height = 25;
			this.MPag_S.Name = "MPag_S";
			// 
			// textCell5
			// 
			this.textCell5.Alignment = Resco.Controls.AdvancedList.Alignment.TopRight;
			this.textCell5.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
			this.textCell5.CellSource.ColumnName = "CPag";
			this.textCell5.DesignName = "textCell5";
			this.textCell5.Location = new System.Drawing.Point(0, 0);
			this.textCell5.Name = "m_tcCPag";
			this.textCell5.SelectedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(207)))), ((int)(((byte)(99)))));
			this.textCell5.SelectedForeColor = System.Drawing.SystemColors.WindowText;
			this.textCell5.Size = new System.Drawing.Size(31, 25);
			this.textCell5.TextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			// 
			// textCell6
			// 
			this.textCell6.Alignment = Resco.Controls.AdvancedList.Alignment.TopRight;
			this.textCell6.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
			this.textCell6.CellSource.ColumnName = "Design";
			this.textCell6.DesignName = "textCell6";
			this.textCell6.FormatString = " - {0}";
			this.textCell6.Location = new System.Drawing.Point(31, 0);
			this.textCell6.Name = "m_tcDesign";
			this.textCell6.SelectedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(207)))), ((int)(((byte)(99)))));
			this.textCell6.SelectedForeColor = System.Drawing.SystemColors.WindowText;
			this.textCell6.Size = new System.Drawing.Size(155, 25);
			// 
			// textCell7
			// 
			this.textCell7.Alignment = Resco.Controls.AdvancedList.Alignment.TopRight;
			this.textCell7.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
			this.textCell7.CellSource.ColumnName = "DiasPag";
			this.textCell7.DesignName = "textCell7";
			this.textCell7.FormatString = "{0} Dias";
			this.textCell7.Location = new System.Drawing.Point(185, 0);
			this.textCell7.Name = "m_tcDiasPag";
			this.textCell7.Size = new System.Drawing.Size(51, 25);
			// 
			// CPag_N
			// 
			this.CPag_N.BackColor = System.Drawing.Color.Gainsboro;
			this.CPag_N.CellTemplates.Add(this.textCell5);
			this.CPag_N.CellTemplates.Add(this.textCell6);
			this.CPag_N.CellTemplates.Add(this.textCell7);
			this.CPag_N.GradientBackColor = new Resco.Controls.AdvancedList.GradientColor(System.Drawing.Color.DarkGray, System.Drawing.Color.Transparent, System.Drawing.Color.Transparent, System.Drawing.SystemColors.ControlLightLight, Resco.Controls.AdvancedList.FillDirection.TopToBottom);
			this.CPag_N.Height = 25;
			this.CPag_N.Name = "CPag_N";
			// 
			// textCell8
			// 
			this.textCell8.Alignment = Resco.Controls.AdvancedList.Alignment.TopRight;
			this.textCell8.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
			this.textCell8.CellSource.ColumnName = "CPag";
			this.textCell8.DesignName = "textCell8";
			this.textCell8.Location = new System.Drawing.Point(0, 0);
			this.textCell8.Name = "m_tcCPag";
			this.textCell8.Size = new System.Drawing.Size(31, 25);
			this.textCell8.TextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			// 
			// textCell9
			// 
			this.textCell9.Alignment = Resco.Controls.AdvancedList.Alignment.TopRight;
			this.textCell9.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
			this.textCell9.CellSource.ColumnName = "Design";
			this.textCell9.DesignName = "textCell9";
			this.textCell9.FormatString = " - {0}";
			this.textCell9.Location = new System.Drawing.Point(31, 0);
			this.textCell9.Name = "m_tcDesign";
			this.textCell9.Size = new System.Drawing.Size(155, 25);
			// 
			// textCell10
			// 
			this.textCell10.Alignment = Resco.Controls.AdvancedList.Alignment.TopRight;
			this.textCell10.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
			this.textCell10.CellSource.ColumnName = "DiasPag";
			this.textCell10.DesignName = "textCell10";
			this.textCell10.FormatString = "{0} Dias";
			this.textCell10.Location = new System.Drawing.Point(185, 0);
			this.textCell10.Name = "m_tcDiasPag";
			this.textCell10.Size = new System.Drawing.Size(51, 25);
			// 
			// CPag_S
			// 
			this.CPag_S.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(207)))), ((int)(((byte)(99)))));
			this.CPag_S.CellTemplates.Add(this.textCell8);
			this.CPag_S.CellTemplates.Add(this.textCell9);
			this.CPag_S.CellTemplates.Add(this.textCell10);
			this.CPag_S.GradientBackColor = new Resco.Controls.AdvancedList.GradientColor(System.Drawing.Color.DarkGoldenrod, System.Drawing.Color.Transparent, System.Drawing.Color.Transparent, System.Drawing.SystemColors.ControlLightLight, Resco.Controls.AdvancedList.FillDirection.TopToBottom);
			this.CPag_S.Height = 25;
			this.CPag_S.Name = "CPag_S";
			// 
			// textCell11
			// 
			this.textCell11.Alignment = Resco.Controls.AdvancedList.Alignment.TopRight;
			this.textCell11.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
			this.textCell11.CellSource.ColumnName = "MExp";
			this.textCell11.DesignName = "textCell11";
			this.textCell11.Location = new System.Drawing.Point(0, 0);
			this.textCell11.Name = "m_tcMExp";
			this.textCell11.SelectedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(207)))), ((int)(((byte)(99)))));
			this.textCell11.SelectedForeColor = System.Drawing.SystemColors.WindowText;
			this.textCell11.Size = new System.Drawing.Size(31, 25);
			this.textCell11.TextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			// 
			// textCell12
			// 
			this.textCell12.Alignment = Resco.Controls.AdvancedList.Alignment.TopRight;
			this.textCell12.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
			this.textCell12.CellSource.ColumnName = "Design";
			this.textCell12.DesignName = "textCell12";
			this.textCell12.FormatString = " - {0}";
			this.textCell12.Location = new System.Drawing.Point(31, 0);
			this.textCell12.Name = "m_tcDesign";
			this.textCell12.SelectedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(207)))), ((int)(((byte)(99)))));
			this.textCell12.SelectedForeColor = System.Drawing.SystemColors.WindowText;
			this.textCell12.Size = new System.Drawing.Size(205, 25);
			// 
			// MExp_N
			// 
			this.MExp_N.BackColor = System.Drawing.Color.Gainsboro;
			this.MExp_N.CellTemplates.Add(this.textCell11);
			this.MExp_N.CellTemplates.Add(this.textCell12);
			this.MExp_N.GradientBackColor = new Resco.Controls.AdvancedList.GradientColor(System.Drawing.Color.DarkGray, System.Drawing.Color.Transparent, System.Drawing.Color.Transparent, System.Drawing.SystemColors.ControlLightLight, Resco.Controls.AdvancedList.FillDirection.TopToBottom);
			this.MExp_N.Height = 25;
			this.MExp_N.Name = "MExp_N";
			// 
			// textCell13
			// 
			this.textCell13.Alignment = Resco.Controls.AdvancedList.Alignment.TopRight;
			this.textCell13.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
			this.textCell13.CellSource.ColumnName = "MExp";
			this.textCell13.DesignName = "textCell13";
			this.textCell13.Location = new System.Drawing.Point(0, 0);
			this.textCell13.Name = "m_tcMExp";
			this.textCell13.Size = new System.Drawing.Size(31, 25);
			this.textCell13.TextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			// 
			// textCell14
			// 
			this.textCell14.Alignment = Resco.Controls.AdvancedList.Alignment.TopRight;
			this.textCell14.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
			this.textCell14.CellSource.ColumnName = "Design";
			this.textCell14.DesignName = "textCell14";
			this.textCell14.FormatString = " - {0}";
			this.textCell14.Location = new System.Drawing.Point(31, 0);
			this.textCell14.Name = "m_tcDesign";
			this.textCell14.Size = new System.Drawing.Size(205, 25);
			// 
			// MExp_S
			// 
			this.MExp_S.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(207)))), ((int)(((byte)(99)))));
			this.MExp_S.CellTemplates.Add(this.textCell13);
			this.MExp_S.CellTemplates.Add(this.textCell14);
			this.MExp_S.GradientBackColor = new Resco.Controls.AdvancedList.GradientColor(System.Drawing.Color.DarkGoldenrod, System.Drawing.Color.Transparent, System.Drawing.Color.Transparent, System.Drawing.SystemColors.ControlLightLight, Resco.Controls.AdvancedList.FillDirection.TopToBottom);
			this.MExp_S.Height = 25;
			this.MExp_S.Name = "MExp_S";
			// 
			// textCell15
			// 
			this.textCell15.Alignment = Resco.Controls.AdvancedList.Alignment.TopRight;
			this.textCell15.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
			this.textCell15.CellSource.ColumnName = "MPag";
			this.textCell15.DesignName = "textCell15";
			this.textCell15.Location = new System.Drawing.Point(0, 0);
			this.textCell15.Name = "m_tcMPag";
			this.textCell15.Size = new System.Drawing.Size(31, 25);
			this.textCell15.TextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			// 
			// textCell16
			// 
			this.textCell16.Alignment = Resco.Controls.AdvancedList.Alignment.TopRight;
			this.textCell16.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
			this.textCell16.CellSource.ColumnName = "Design";
			this.textCell16.DesignName = "textCell16";
			this.textCell16.FormatString = " - {0}";
			this.textCell16.Location = new System.Drawing.Point(31, 0);
			this.textCell16.Name = "m_tcDesign";
			this.textCell16.Size = new System.Drawing.Size(132, 25);
			// 
			// m_BtnPickMPag
			// 
			this.m_BtnPickMPag.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
			this.m_BtnPickMPag.DesignName = "m_BtnPickMPag";
			this.m_BtnPickMPag.ImageDefault = ((System.Drawing.Image)(resources.GetObject("m_BtnPickMPag.ImageDefault")));
			this.m_BtnPickMPag.ImagePosition = new System.Drawing.Point(0, 1);
			this.m_BtnPickMPag.ImagePressed = ((System.Drawing.Image)(resources.GetObject("m_BtnPickMPag.ImagePressed")));
			this.m_BtnPickMPag.Location = new System.Drawing.Point(212, 0);
			this.m_BtnPickMPag.Name = "m_BtnPickMPag";
			this.m_BtnPickMPag.Selectable = true;
			this.m_BtnPickMPag.Size = new System.Drawing.Size(24, 24);
			// 
			// TextCell23
			// 
			this.TextCell23.Alignment = Resco.Controls.AdvancedList.Alignment.TopRight;
			this.TextCell23.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
			this.TextCell23.CellSource.ColumnName = "TpDocPoc";
			this.TextCell23.DesignName = "TextCell23";
			this.TextCell23.Location = new System.Drawing.Point(163, 0);
			this.TextCell23.Name = "m_tcTpDocPoc";
			this.TextCell23.Size = new System.Drawing.Size(49, 25);
			// 
			// MPag_Pick
			// 
			this.MPag_Pick.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(207)))), ((int)(((byte)(99)))));
			this.MPag_Pick.CellTemplates.Add(this.textCell15);
			this.MPag_Pick.CellTemplates.Add(this.textCell16);
			this.MPag_Pick.CellTemplates.Add(this.m_BtnPickMPag);
			this.MPag_Pick.CellTemplates.Add(this.TextCell23);
			this.MPag_Pick.GradientBackColor = new Resco.Controls.AdvancedList.GradientColor(System.Drawing.Color.DarkGoldenrod, System.Drawing.Color.Transparent, System.Drawing.Color.Transparent, System.Drawing.SystemColors.ControlLightLight, Resco.Controls.AdvancedList.FillDirection.TopToBottom);
			this.MPag_Pick.Height = 25;
			this.MPag_Pick.Name = "MPag_Pick";
			// 
			// textCell17
			// 
			this.textCell17.Alignment = Resco.Controls.AdvancedList.Alignment.TopRight;
			this.textCell17.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
			this.textCell17.CellSource.ColumnName = "CPag";
			this.textCell17.DesignName = "textCell17";
			this.textCell17.Location = new System.Drawing.Point(0, 0);
			this.textCell17.Name = "m_tcCPag";
			this.textCell17.Size = new System.Drawing.Size(31, 25);
			this.textCell17.TextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			// 
			// textCell18
			// 
			this.textCell18.Alignment = Resco.Controls.AdvancedList.Alignment.TopRight;
			this.textCell18.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
			this.textCell18.CellSource.ColumnName = "Design";
			this.textCell18.DesignName = "textCell18";
			this.textCell18.FormatString = " - {0}";
			this.textCell18.Location = new System.Drawing.Point(31, 0);
			this.textCell18.Name = "m_tcDesign";
			this.textCell18.Size = new System.Drawing.Size(132, 25);
			// 
			// textCell19
			// 
			this.textCell19.Alignment = Resco.Controls.AdvancedList.Alignment.TopRight;
			this.textCell19.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
			this.textCell19.CellSource.ColumnName = "DiasPag";
			this.textCell19.DesignName = "textCell19";
			this.textCell19.FormatString = "{0} Dias";
			this.textCell19.Location = new System.Drawing.Point(162, 0);
			this.textCell19.Name = "m_tcDiasPag";
			this.textCell19.Size = new System.Drawing.Size(51, 25);
			// 
			// m_BtnPickCPag
			// 
			this.m_BtnPickCPag.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
			this.m_BtnPickCPag.DesignName = "m_BtnPickCPag";
			this.m_BtnPickCPag.ImageDefault = ((System.Drawing.Image)(resources.GetObject("m_BtnPickCPag.ImageDefault")));
			this.m_BtnPickCPag.ImagePosition = new System.Drawing.Point(0, 1);
			this.m_BtnPickCPag.ImagePressed = ((System.Drawing.Image)(resources.GetObject("m_BtnPickCPag.ImagePressed")));
			this.m_BtnPickCPag.Location = new System.Drawing.Point(212, 0);
			this.m_BtnPickCPag.Name = "m_BtnPickCPag";
			this.m_BtnPickCPag.Selectable = true;
			this.m_BtnPickCPag.Size = new System.Drawing.Size(24, 24);
			// 
			// CPag_Pick
			// 
			this.CPag_Pick.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(207)))), ((int)(((byte)(99)))));
			this.CPag_Pick.CellTemplates.Add(this.textCell17);
			this.CPag_Pick.CellTemplates.Add(this.textCell18);
			this.CPag_Pick.CellTemplates.Add(this.textCell19);
			this.CPag_Pick.CellTemplates.Add(this.m_BtnPickCPag);
			this.CPag_Pick.GradientBackColor = new Resco.Controls.AdvancedList.GradientColor(System.Drawing.Color.DarkGoldenrod, System.Drawing.Color.Transparent, System.Drawing.Color.Transparent, System.Drawing.SystemColors.ControlLightLight, Resco.Controls.AdvancedList.FillDirection.TopToBottom);
			this.CPag_Pick.Height = 25;
			this.CPag_Pick.Name = "CPag_Pick";
			// 
			// textCell20
			// 
			this.textCell20.Alignment = Resco.Controls.AdvancedList.Alignment.TopRight;
			this.textCell20.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
			this.textCell20.CellSource.ColumnName = "MExp";
			this.textCell20.DesignName = "textCell20";
			this.textCell20.Location = new System.Drawing.Point(0, 0);
			this.textCell20.Name = "m_tcMExp";
			this.textCell20.Size = new System.Drawing.Size(31, 25);
			this.textCell20.TextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			// 
			// textCell21
			// 
			this.textCell21.Alignment = Resco.Controls.AdvancedList.Alignment.TopRight;
			this.textCell21.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
			this.textCell21.CellSource.ColumnName = "Design";
			this.textCell21.DesignName = "textCell21";
			this.textCell21.FormatString = " - {0}";
			this.textCell21.Location = new System.Drawing.Point(31, 0);
			this.textCell21.Name = "m_tcDesign";
			this.textCell21.Size = new System.Drawing.Size(180, 25);
			// 
			// m_BtnPickMExp
			// 
			this.m_BtnPickMExp.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
			this.m_BtnPickMExp.DesignName = "m_BtnPickMExp";
			this.m_BtnPickMExp.ImageDefault = ((System.Drawing.Image)(resources.GetObject("m_BtnPickMExp.ImageDefault")));
			this.m_BtnPickMExp.ImagePosition = new System.Drawing.Point(0, 1);
			this.m_BtnPickMExp.ImagePressed = ((System.Drawing.Image)(resources.GetObject("m_BtnPickMExp.ImagePressed")));
			this.m_BtnPickMExp.Location = new System.Drawing.Point(212, 0);
			this.m_BtnPickMExp.Name = "m_BtnPickMExp";
			this.m_BtnPickMExp.Selectable = true;
			this.m_BtnPickMExp.Size = new System.Drawing.Size(24, 24);
			// 
			// MExp_Pick
			// 
			this.MExp_Pick.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(207)))), ((int)(((byte)(99)))));
			this.MExp_Pick.CellTemplates.Add(this.textCell20);
			this.MExp_Pick.CellTemplates.Add(this.textCell21);
			this.MExp_Pick.CellTemplates.Add(this.m_BtnPickMExp);
			this.MExp_Pick.GradientBackColor = new Resco.Controls.AdvancedList.GradientColor(System.Drawing.Color.DarkGoldenrod, System.Drawing.Color.Transparent, System.Drawing.Color.Transparent, System.Drawing.SystemColors.ControlLightLight, Resco.Controls.AdvancedList.FillDirection.TopToBottom);
			this.MExp_Pick.Height = 25;
			this.MExp_Pick.Name = "MExp_Pick";
			// 
			// TextCell24
			// 
			this.TextCell24.Alignment = Resco.Controls.AdvancedList.Alignment.TopRight;
			this.TextCell24.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
			this.TextCell24.CellSource.ColumnName = "TipoSituacao";
			this.TextCell24.DesignName = "TextCell24";
			this.TextCell24.Location = new System.Drawing.Point(0, 0);
			this.TextCell24.Name = "m_tcTipoSit";
			this.TextCell24.SelectedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(207)))), ((int)(((byte)(99)))));
			this.TextCell24.SelectedForeColor = System.Drawing.SystemColors.WindowText;
			this.TextCell24.Size = new System.Drawing.Size(30, 25);
			this.TextCell24.TextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			// 
			// TextCell25
			// 
			this.TextCell25.Alignment = Resco.Controls.AdvancedList.Alignment.TopRight;
			this.TextCell25.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
			this.TextCell25.CellSource.ColumnName = "NomeTipoSit";
			this.TextCell25.DesignName = "TextCell25";
			this.TextCell25.FormatString = " - {0}";
			this.TextCell25.Location = new System.Drawing.Point(63, 0);
			this.TextCell25.Name = "m_tcDesign";
			this.TextCell25.SelectedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(207)))), ((int)(((byte)(99)))));
			this.TextCell25.SelectedForeColor = System.Drawing.Color.Transparent;
			this.TextCell25.Size = new System.Drawing.Size(175, 25);
			// 
			// TextCell26
			// 
			this.TextCell26.Alignment = Resco.Controls.AdvancedList.Alignment.TopCenter;
			this.TextCell26.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
			this.TextCell26.CellSource.ColumnName = "Accao";
			this.TextCell26.DesignName = "TextCell26";
			this.TextCell26.Location = new System.Drawing.Point(30, 0);
			this.TextCell26.Name = "m_tcAccao";
			this.TextCell26.Size = new System.Drawing.Size(33, 25);
			// 
			// TipoSit_N
			// 
			this.TipoSit_N.BackColor = System.Drawing.Color.Gainsboro;
			this.TipoSit_N.CellTemplates.Add(this.TextCell24);
			this.TipoSit_N.CellTemplates.Add(this.TextCell25);
			this.TipoSit_N.CellTemplates.Add(this.TextCell26);
			this.TipoSit_N.GradientBackColor = new Resco.Controls.AdvancedList.GradientColor(System.Drawing.Color.DarkGray, System.Drawing.Color.Transparent, System.Drawing.Color.Transparent, System.Drawing.SystemColors.ControlLightLight, Resco.Controls.AdvancedList.FillDirection.TopToBottom);
			this.TipoSit_N.Height = 25;
			this.TipoSit_N.Name = "TipoSit_N";
			// 
			// TextCell27
			// 
			this.TextCell27.Alignment = Resco.Controls.AdvancedList.Alignment.TopRight;
			this.TextCell27.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
			this.TextCell27.CellSource.ColumnName = "TipoSituacao";
			this.TextCell27.DesignName = "TextCell27";
			this.TextCell27.Location = new System.Drawing.Point(0, 0);
			this.TextCell27.Name = "m_tcTipoSit";
			this.TextCell27.SelectedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(207)))), ((int)(((byte)(99)))));
			this.TextCell27.SelectedForeColor = System.Drawing.SystemColors.WindowText;
			this.TextCell27.Size = new System.Drawing.Size(30, 25);
			this.TextCell27.TextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			// 
			// TextCell28
			// 
			this.TextCell28.Alignment = Resco.Controls.AdvancedList.Alignment.TopRight;
			this.TextCell28.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
			this.TextCell28.CellSource.ColumnName = "NomeTipoSit";
			this.TextCell28.DesignName = "TextCell28";
			this.TextCell28.FormatString = " - {0}";
			this.TextCell28.Location = new System.Drawing.Point(63, 0);
			this.TextCell28.Name = "m_tcDesign";
			this.TextCell28.SelectedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(207)))), ((int)(((byte)(99)))));
			this.TextCell28.SelectedForeColor = System.Drawing.Color.Transparent;
			this.TextCell28.Size = new System.Drawing.Size(175, 25);
			// 
			// TextCell29
			// 
			this.TextCell29.Alignment = Resco.Controls.AdvancedList.Alignment.TopCenter;
			this.TextCell29.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
			this.TextCell29.CellSource.ColumnName = "Accao";
			this.TextCell29.DesignName = "TextCell29";
			this.TextCell29.Location = new System.Drawing.Point(30, 0);
			this.TextCell29.Name = "m_tcAccao";
			this.TextCell29.Size = new System.Drawing.Size(33, 25);
			// 
			// TipoSit_S
			// 
			this.TipoSit_S.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(207)))), ((int)(((byte)(99)))));
			this.TipoSit_S.CellTemplates.Add(this.TextCell27);
			this.TipoSit_S.CellTemplates.Add(this.TextCell28);
			this.TipoSit_S.CellTemplates.Add(this.TextCell29);
			this.TipoSit_S.GradientBackColor = new Resco.Controls.AdvancedList.GradientColor(System.Drawing.Color.DarkGoldenrod, System.Drawing.Color.Transparent, System.Drawing.Color.Transparent, System.Drawing.SystemColors.ControlLightLight, Resco.Controls.AdvancedList.FillDirection.TopToBottom);
			this.TipoSit_S.Height = 25;
			this.TipoSit_S.Name = "TipoSit_S";
			// 
			// TextCell30
			// 
			this.TextCell30.Alignment = Resco.Controls.AdvancedList.Alignment.TopRight;
			this.TextCell30.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
			this.TextCell30.CellSource.ColumnName = "TipoSituacao";
			this.TextCell30.DesignName = "TextCell30";
			this.TextCell30.Location = new System.Drawing.Point(0, 0);
			this.TextCell30.Name = "m_tcTipoSit";
			this.TextCell30.SelectedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(207)))), ((int)(((byte)(99)))));
			this.TextCell30.SelectedForeColor = System.Drawing.SystemColors.WindowText;
			this.TextCell30.Size = new System.Drawing.Size(30, 25);
			this.TextCell30.TextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			// 
			// TextCell31
			// 
			this.TextCell31.Alignment = Resco.Controls.AdvancedList.Alignment.TopRight;
			this.TextCell31.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
			this.TextCell31.CellSource.ColumnName = "NomeTipoSit";
			this.TextCell31.DesignName = "TextCell31";
			this.TextCell31.FormatString = " - {0}";
			this.TextCell31.Location = new System.Drawing.Point(63, 0);
			this.TextCell31.Name = "m_tcDesign";
			this.TextCell31.SelectedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(207)))), ((int)(((byte)(99)))));
			this.TextCell31.SelectedForeColor = System.Drawing.Color.Transparent;
			this.TextCell31.Size = new System.Drawing.Size(148, 25);
			// 
			// TextCell32
			// 
			this.TextCell32.Alignment = Resco.Controls.AdvancedList.Alignment.TopCenter;
			this.TextCell32.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
			this.TextCell32.CellSource.ColumnName = "Accao";
			this.TextCell32.DesignName = "TextCell32";
			this.TextCell32.Location = new System.Drawing.Point(30, 0);
			this.TextCell32.Name = "m_tcAccao";
			this.TextCell32.Size = new System.Drawing.Size(33, 25);
			// 
			// m_BtnPickSituacao
			// 
			this.m_BtnPickSituacao.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
			this.m_BtnPickSituacao.DesignName = "m_BtnPickSituacao";
			this.m_BtnPickSituacao.ImageDefault = ((System.Drawing.Image)(resources.GetObject("m_BtnPickSituacao.ImageDefault")));
			this.m_BtnPickSituacao.ImagePosition = new System.Drawing.Point(0, 1);
			this.m_BtnPickSituacao.ImagePressed = ((System.Drawing.Image)(resources.GetObject("m_BtnPickSituacao.ImagePressed")));
			this.m_BtnPickSituacao.Location = new System.Drawing.Point(212, 0);
			this.m_BtnPickSituacao.Name = "m_BtnPickSituacao";
			this.m_BtnPickSituacao.Selectable = true;
			this.m_BtnPickSituacao.Size = new System.Drawing.Size(24, 24);
			// 
			// TipoSit_Pick
			// 
			this.TipoSit_Pick.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(207)))), ((int)(((byte)(99)))));
			this.TipoSit_Pick.CellTemplates.Add(this.TextCell30);
			this.TipoSit_Pick.CellTemplates.Add(this.TextCell31);
			this.TipoSit_Pick.CellTemplates.Add(this.TextCell32);
			this.TipoSit_Pick.CellTemplates.Add(this.m_BtnPickSituacao);
			this.TipoSit_Pick.GradientBackColor = new Resco.Controls.AdvancedList.GradientColor(System.Drawing.Color.DarkGoldenrod, System.Drawing.Color.Transparent, System.Drawing.Color.Transparent, System.Drawing.SystemColors.ControlLightLight, Resco.Controls.AdvancedList.FillDirection.TopToBottom);
			this.TipoSit_Pick.Height = 25;
			this.TipoSit_Pick.Name = "TipoSit_Pick";
			// 
			// textCell33
			// 
			this.textCell33.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
			this.textCell33.CellSource.ColumnName = CtrlAdvListTableData.SEARCHFILTERNOME;
			this.textCell33.DesignName = "textCell33";
			this.textCell33.Location = new System.Drawing.Point(4, 4);
			this.textCell33.Name = "m_tcNome";
			this.textCell33.SelectedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(207)))), ((int)(((byte)(99)))));
			this.textCell33.SelectedForeColor = System.Drawing.SystemColors.ControlText;
			this.textCell33.Size = new System.Drawing.Size(232, 17);
			this.textCell33.TextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			// 
			// textCell34
			// 
			this.textCell34.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
			this.textCell34.CellSource.ColumnName = "Morada";
			this.textCell34.DesignName = "textCell34";
			this.textCell34.ForeColor = System.Drawing.Color.Gray;
			this.textCell34.Location = new System.Drawing.Point(4, 20);
			this.textCell34.Name = "m_tcMorada";
			this.textCell34.SelectedBackColor = System.Drawing.Color.Transparent;
			this.textCell34.SelectedForeColor = System.Drawing.Color.Transparent;
			this.textCell34.Size = new System.Drawing.Size(177, 17);
			// 
			// textCell35
			// 
			this.textCell35.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
			this.textCell35.CellSource.ColumnName = "CPostal";
			this.textCell35.DesignName = "textCell35";
			this.textCell35.ForeColor = System.Drawing.Color.Gray;
			this.textCell35.Location = new System.Drawing.Point(180, 20);
			this.textCell35.Name = "m_tcCP";
			this.textCell35.SelectedBackColor = System.Drawing.Color.Transparent;
			this.textCell35.SelectedForeColor = System.Drawing.Color.Transparent;
			this.textCell35.Size = new System.Drawing.Size(56, 17);
			// 
			// Terc_N
			// 
			this.Terc_N.BackColor = System.Drawing.Color.Gainsboro;
			this.Terc_N.CellTemplates.Add(this.textCell33);
			this.Terc_N.CellTemplates.Add(this.textCell34);
			this.Terc_N.CellTemplates.Add(this.textCell35);
			this.Terc_N.GradientBackColor = new Resco.Controls.AdvancedList.GradientColor(System.Drawing.Color.DarkGray, System.Drawing.Color.Transparent, System.Drawing.Color.Transparent, System.Drawing.SystemColors.ControlLightLight, Resco.Controls.AdvancedList.FillDirection.TopToBottom);
			this.Terc_N.Height = 40;
			this.Terc_N.Name = "Terc_N";
			// 
			// textCell36
			// 
			this.textCell36.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
			this.textCell36.CellSource.ColumnName = CtrlAdvListTableData.SEARCHFILTERNOME;
			this.textCell36.DesignName = "textCell36";
			this.textCell36.Location = new System.Drawing.Point(4, 4);
			this.textCell36.Name = "m_tcNome";
			this.textCell36.Size = new System.Drawing.Size(232, 17);
			this.textCell36.TextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			// 
			// textCell37
			// 
			this.textCell37.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
			this.textCell37.CellSource.ColumnName = "Morada";
			this.textCell37.DesignName = "textCell37";
			this.textCell37.Location = new System.Drawing.Point(4, 20);
			this.textCell37.Name = "m_tcMorada";
			this.textCell37.SelectedBackColor = System.Drawing.Color.Transparent;
			this.textCell37.SelectedForeColor = System.Drawing.Color.Transparent;
			this.textCell37.Size = new System.Drawing.Size(177, 17);
			// 
			// textCell38
			// 
			this.textCell38.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
			this.textCell38.CellSource.ColumnName = "Localid";
			this.textCell38.DesignName = "textCell38";
			this.textCell38.Location = new System.Drawing.Point(4, 36);
			this.textCell38.Name = "m_tcLocal";
			this.textCell38.SelectedBackColor = System.Drawing.Color.Transparent;
			this.textCell38.SelectedForeColor = System.Drawing.Color.Transparent;
			this.textCell38.Size = new System.Drawing.Size(232, 17);
			// 
			// textCell39
			// 
			this.textCell39.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
			this.textCell39.CellSource.ColumnName = "CPostal";
			this.textCell39.DesignName = "textCell39";
			this.textCell39.Location = new System.Drawing.Point(180, 20);
			this.textCell39.Name = "m_tcCP";
			this.textCell39.SelectedBackColor = System.Drawing.Color.Transparent;
			this.textCell39.SelectedForeColor = System.Drawing.Color.Transparent;
			this.textCell39.Size = new System.Drawing.Size(56, 17);
			// 
			// textCell40
			// 
			this.textCell40.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
			this.textCell40.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(231)))), ((int)(((byte)(181)))));
			this.textCell40.CellSource.ColumnName = CtrlAdvListTableData.SEARCHFILTERNRCLI;
			this.textCell40.DesignName = "textCell40";
			this.textCell40.FormatString = "Nr.Cli.: {0:D}";
			this.textCell40.Location = new System.Drawing.Point(4, 52);
			this.textCell40.Name = "m_tcNrCli";
			this.textCell40.SelectedForeColor = System.Drawing.Color.Transparent;
			this.textCell40.Size = new System.Drawing.Size(117, 17);
			// 
			// textCell41
			// 
			this.textCell41.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
			this.textCell41.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(231)))), ((int)(((byte)(181)))));
			this.textCell41.CellSource.ColumnName = "Email";
			this.textCell41.DesignName = "textCell41";
			this.textCell41.ForeColor = System.Drawing.Color.Blue;
			this.textCell41.FormatString = "Email.: {0}";
			this.textCell41.Location = new System.Drawing.Point(4, 100);
			this.textCell41.Name = "m_tcEmail";
			this.textCell41.SelectedForeColor = System.Drawing.Color.Transparent;
			this.textCell41.Size = new System.Drawing.Size(232, 17);
			// 
			// textCell42
			// 
			this.textCell42.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
			this.textCell42.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(231)))), ((int)(((byte)(181)))));
			this.textCell42.CellSource.ColumnName = CtrlAdvListTableData.SEARCHFILTERNIF;
			this.textCell42.DesignName = "textCell42";
			this.textCell42.FormatString = "NIF: {0:G}";
			this.textCell42.Location = new System.Drawing.Point(4, 68);
			this.textCell42.Name = "m_tcNIF";
			this.textCell42.Size = new System.Drawing.Size(117, 17);
			// 
			// textCell43
			// 
			this.textCell43.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
			this.textCell43.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(231)))), ((int)(((byte)(181)))));
			this.textCell43.CellSource.ColumnName = "NrFil";
			this.textCell43.DesignName = "textCell43";
			this.textCell43.FormatString = "Nr.Filial: {0:D}";
			this.textCell43.Location = new System.Drawing.Point(120, 68);
			this.textCell43.Name = "m_tcNrFil";
			this.textCell43.SelectedForeColor = System.Drawing.Color.Transparent;
			this.textCell43.Size = new System.Drawing.Size(116, 17);
			// 
			// textCell44
			// 
			this.textCell44.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
			this.textCell44.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(231)))), ((int)(((byte)(181)))));
			this.textCell44.CellSource.ColumnName = "Telef";
			this.textCell44.DesignName = "textCell44";
			this.textCell44.FormatString = "Telef.: {0:G}";
			this.textCell44.Location = new System.Drawing.Point(4, 84);
			this.textCell44.Name = "m_tcTelef";
			this.textCell44.SelectedForeColor = System.Drawing.Color.Transparent;
			this.textCell44.Size = new System.Drawing.Size(117, 17);
			// 
			// textCell45
			// 
			this.textCell45.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
			this.textCell45.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(231)))), ((int)(((byte)(181)))));
			this.textCell45.CellSource.ColumnName = "Telem";
			this.textCell45.DesignName = "textCell45";
			this.textCell45.FormatString = "Tlm.: {0:G}";
			this.textCell45.Location = new System.Drawing.Point(120, 84);
			this.textCell45.Name = "m_tcTelem";
			this.textCell45.SelectedForeColor = System.Drawing.Color.Transparent;
			this.textCell45.Size = new System.Drawing.Size(116, 17);
			// 
			// textCell46
			// 
			this.textCell46.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
			this.textCell46.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(231)))), ((int)(((byte)(181)))));
			this.textCell46.CellSource.ColumnName = CtrlAdvListTableData.SEARCHFILTERNRFOR;
			this.textCell46.DesignName = "textCell46";
			this.textCell46.FormatString = "Nr.For.:{0:D}";
			this.textCell46.Location = new System.Drawing.Point(120, 52);
			this.textCell46.Name = "m_tcNrFor";
			this.textCell46.Size = new System.Drawing.Size(116, 17);
			// 
			// Terc_S
			// 
			this.Terc_S.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(207)))), ((int)(((byte)(99)))));
			this.Terc_S.CellTemplates.Add(this.textCell36);
			this.Terc_S.CellTemplates.Add(this.textCell37);
			this.Terc_S.CellTemplates.Add(this.textCell38);
			this.Terc_S.CellTemplates.Add(this.textCell39);
			this.Terc_S.CellTemplates.Add(this.textCell40);
			this.Terc_S.CellTemplates.Add(this.textCell41);
			this.Terc_S.CellTemplates.Add(this.textCell42);
			this.Terc_S.CellTemplates.Add(this.textCell43);
			this.Terc_S.CellTemplates.Add(this.textCell44);
			this.Terc_S.CellTemplates.Add(this.textCell45);
			this.Terc_S.CellTemplates.Add(this.textCell46);
			this.Terc_S.GradientBackColor = new Resco.Controls.AdvancedList.GradientColor(System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(207)))), ((int)(((byte)(99))))), System.Drawing.Color.Transparent, System.Drawing.Color.Transparent, System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(207)))), ((int)(((byte)(99))))), Resco.Controls.AdvancedList.FillDirection.TopToBottom);
			this.Terc_S.Height = 119;
			this.Terc_S.Name = "Terc_S";
			// 
			// textCell47
			// 
			this.textCell47.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
			this.textCell47.CellSource.ColumnName = CtrlAdvListTableData.SEARCHFILTERNOME;
			this.textCell47.DesignName = "textCell47";
			this.textCell47.Location = new System.Drawing.Point(4, 4);
			this.textCell47.Name = "m_tcNome";
			this.textCell47.Size = new System.Drawing.Size(195, 17);
			this.textCell47.TextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			// 
			// textCell48
			// 
			this.textCell48.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
			this.textCell48.CellSource.ColumnName = "Morada";
			this.textCell48.DesignName = "textCell48";
			this.textCell48.Location = new System.Drawing.Point(4, 20);
			this.textCell48.Name = "m_tcMorada";
			this.textCell48.SelectedBackColor = System.Drawing.Color.Transparent;
			this.textCell48.SelectedForeColor = System.Drawing.Color.Transparent;
			this.textCell48.Size = new System.Drawing.Size(117, 17);
			// 
			// textCell49
			// 
			this.textCell49.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
			this.textCell49.CellSource.ColumnName = "Localid";
			this.textCell49.DesignName = "textCell49";
			this.textCell49.Location = new System.Drawing.Point(4, 36);
			this.textCell49.Name = "m_tcLocal";
			this.textCell49.SelectedBackColor = System.Drawing.Color.Transparent;
			this.textCell49.SelectedForeColor = System.Drawing.Color.Transparent;
			this.textCell49.Size = new System.Drawing.Size(232, 17);
			// 
			// textCell50
			// 
			this.textCell50.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
			this.textCell50.CellSource.ColumnName = "CPostal";
			this.textCell50.DesignName = "textCell50";
			this.textCell50.Location = new System.Drawing.Point(120, 20);
			this.textCell50.Name = "m_tcCP";
			this.textCell50.SelectedBackColor = System.Drawing.Color.Transparent;
			this.textCell50.SelectedForeColor = System.Drawing.Color.Transparent;
			this.textCell50.Size = new System.Drawing.Size(79, 17);
			// 
			// textCell51
			// 
			this.textCell51.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
			this.textCell51.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(231)))), ((int)(((byte)(181)))));
			this.textCell51.CellSource.ColumnName = CtrlAdvListTableData.SEARCHFILTERNRCLI;
			this.textCell51.DesignName = "textCell51";
			this.textCell51.FormatString = "Nr.Cli.: {0:D}";
			this.textCell51.Location = new System.Drawing.Point(4, 52);
			this.textCell51.Name = "m_tcNrCli";
			this.textCell51.SelectedForeColor = System.Drawing.Color.Transparent;
			this.textCell51.Size = new System.Drawing.Size(117, 17);
			// 
			// textCell52
			// 
			this.textCell52.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
			this.textCell52.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(231)))), ((int)(((byte)(181)))));
			this.textCell52.CellSource.ColumnName = "Email";
			this.textCell52.DesignName = "textCell52";
			this.textCell52.ForeColor = System.Drawing.Color.Blue;
			this.textCell52.FormatString = "Email.: {0}";
			this.textCell52.Location = new System.Drawing.Point(4, 100);
			this.textCell52.Name = "m_tcEmail";
			this.textCell52.SelectedForeColor = System.Drawing.Color.Transparent;
			this.textCell52.Size = new System.Drawing.Size(232, 17);
			// 
			// textCell53
			// 
			this.textCell53.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
			this.textCell53.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(231)))), ((int)(((byte)(181)))));
			this.textCell53.CellSource.ColumnName = CtrlAdvListTableData.SEARCHFILTERNIF;
			this.textCell53.DesignName = "textCell53";
			this.textCell53.FormatString = "NIF: {0:G}";
			this.textCell53.Location = new System.Drawing.Point(4, 68);
			this.textCell53.Name = "m_tcNIF";
			this.textCell53.Size = new System.Drawing.Size(117, 17);
			// 
			// textCell54
			// 
			this.textCell54.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
			this.textCell54.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(231)))), ((int)(((byte)(181)))));
			this.textCell54.CellSource.ColumnName = "NrFil";
			this.textCell54.DesignName = "textCell54";
			this.textCell54.FormatString = "Nr.Filial: {0:D}";
			this.textCell54.Location = new System.Drawing.Point(120, 68);
			this.textCell54.Name = "m_tcNrFil";
			this.textCell54.SelectedBackColor = System.Drawing.Color.Transparent;
			this.textCell54.SelectedForeColor = System.Drawing.Color.Transparent;
			this.textCell54.Size = new System.Drawing.Size(116, 17);
			// 
			// textCell55
			// 
			this.textCell55.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
			this.textCell55.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(231)))), ((int)(((byte)(181)))));
			this.textCell55.CellSource.ColumnName = "Telef";
			this.textCell55.DesignName = "textCell55";
			this.textCell55.FormatString = "Telef.: {0:G}";
			this.textCell55.Location = new System.Drawing.Point(4, 84);
			this.textCell55.Name = "m_tcTelef";
			this.textCell55.SelectedBackColor = System.Drawing.Color.Transparent;
			this.textCell55.SelectedForeColor = System.Drawing.Color.Transparent;
			this.textCell55.Size = new System.Drawing.Size(117, 17);
			// 
			// textCell56
			// 
			this.textCell56.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
			this.textCell56.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(231)))), ((int)(((byte)(181)))));
			this.textCell56.CellSource.ColumnName = "Telem";
			this.textCell56.DesignName = "textCell56";
			this.textCell56.FormatString = "Tlm.: {0:G}";
			this.textCell56.Location = new System.Drawing.Point(120, 84);
			this.textCell56.Name = "m_tcTelem";
			this.textCell56.SelectedBackColor = System.Drawing.Color.Transparent;
			this.textCell56.SelectedForeColor = System.Drawing.Color.Transparent;
			this.textCell56.Size = new System.Drawing.Size(116, 17);
			// 
			// m_Btn_PickTerc
			// 
			this.m_Btn_PickTerc.Anchor = System.Windows.Forms.AnchorStyles.Right;
			this.m_Btn_PickTerc.DesignName = "m_Btn_PickTerc";
			this.m_Btn_PickTerc.ImageDefault = ((System.Drawing.Image)(resources.GetObject("m_Btn_PickTerc.ImageDefault")));
			this.m_Btn_PickTerc.ImagePressed = ((System.Drawing.Image)(resources.GetObject("m_Btn_PickTerc.ImagePressed")));
			this.m_Btn_PickTerc.Location = new System.Drawing.Point(198, 4);
			this.m_Btn_PickTerc.Name = "m_Btn_PickTerc";
			this.m_Btn_PickTerc.Selectable = true;
			this.m_Btn_PickTerc.Size = new System.Drawing.Size(38, 33);
			// 
			// textCell57
			// 
			this.textCell57.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
			this.textCell57.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(231)))), ((int)(((byte)(181)))));
			this.textCell57.CellSource.ColumnName = CtrlAdvListTableData.SEARCHFILTERNRFOR;
			this.textCell57.DesignName = "textCell57";
			this.textCell57.FormatString = "Nr.For.:{0:D}";
			this.textCell57.Location = new System.Drawing.Point(120, 52);
			this.textCell57.Name = "m_tcNrFor";
			this.textCell57.Size = new System.Drawing.Size(116, 17);
			// 
			// Terc_P
			// 
			this.Terc_P.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(207)))), ((int)(((byte)(99)))));
			this.Terc_P.CellTemplates.Add(this.textCell47);
			this.Terc_P.CellTemplates.Add(this.textCell48);
			this.Terc_P.CellTemplates.Add(this.textCell49);
			this.Terc_P.CellTemplates.Add(this.textCell50);
			this.Terc_P.CellTemplates.Add(this.textCell51);
			this.Terc_P.CellTemplates.Add(this.textCell52);
			this.Terc_P.CellTemplates.Add(this.textCell53);
			this.Terc_P.CellTemplates.Add(this.textCell54);
			this.Terc_P.CellTemplates.Add(this.textCell55);
			this.Terc_P.CellTemplates.Add(this.textCell56);
			this.Terc_P.CellTemplates.Add(this.m_Btn_PickTerc);
			this.Terc_P.CellTemplates.Add(this.textCell57);
			this.Terc_P.GradientBackColor = new Resco.Controls.AdvancedList.GradientColor(System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(207)))), ((int)(((byte)(99))))), System.Drawing.Color.Transparent, System.Drawing.Color.Transparent, System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(207)))), ((int)(((byte)(99))))), Resco.Controls.AdvancedList.FillDirection.TopToBottom);
			this.Terc_P.Height = 119;
			this.Terc_P.Name = "Terc_P";
			// 
			// textCell58
			// 
			this.textCell58.CellSource.ColumnName = "TpDoc";
			this.textCell58.DesignName = "textCell58";
			this.textCell58.ForeColor = System.Drawing.Color.Black;
			this.textCell58.Location = new System.Drawing.Point(4, 4);
			this.textCell58.Name = "m_tcTpDoc";
			this.textCell58.Size = new System.Drawing.Size(48, 16);
			this.textCell58.TextFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			// 
			// textCell59
			// 
			this.textCell59.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
			this.textCell59.CellSource.ColumnName = "Design";
			this.textCell59.DesignName = "textCell59";
			this.textCell59.ForeColor = System.Drawing.Color.Black;
			this.textCell59.Location = new System.Drawing.Point(51, 4);
			this.textCell59.Name = "m_tcDesign";
			this.textCell59.Size = new System.Drawing.Size(184, 16);
			this.textCell59.TextFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
			// 
			// DocTipo_N
			// 
			this.DocTipo_N.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
			this.DocTipo_N.CellTemplates.Add(this.textCell58);
			this.DocTipo_N.CellTemplates.Add(this.textCell59);
			this.DocTipo_N.GradientBackColor = new Resco.Controls.AdvancedList.GradientColor(System.Drawing.Color.DarkGray, System.Drawing.Color.Transparent, System.Drawing.Color.Transparent, System.Drawing.SystemColors.ControlLightLight, Resco.Controls.AdvancedList.FillDirection.TopToBottom);
			this.DocTipo_N.Height = 23;
			this.DocTipo_N.Name = "DocTipo_N";
			// 
			// m_BtnBarDocTipo
			// 
			this.m_BtnBarDocTipo.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
			this.m_BtnBarDocTipo.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(230)))), ((int)(((byte)(179)))));
			this.m_BtnBarDocTipo.DesignName = "m_BtnBarDocTipo";
			this.m_BtnBarDocTipo.Location = new System.Drawing.Point(3, 22);
			this.m_BtnBarDocTipo.Name = "m_BtnBarDocTipo";
			this.m_BtnBarDocTipo.Size = new System.Drawing.Size(232, 40);
			// 
			// m_Btn_EditDocTipo
			// 
			this.m_Btn_EditDocTipo.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(230)))), ((int)(((byte)(179)))));
			this.m_Btn_EditDocTipo.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(230)))), ((int)(((byte)(179)))));
			this.m_Btn_EditDocTipo.CellSource.ConstantData = "-1";
			this.m_Btn_EditDocTipo.DesignName = "m_Btn_EditDocTipo";
			this.m_Btn_EditDocTipo.ImageAlignment = Resco.Controls.AdvancedList.Alignment.BottomRight;
			this.m_Btn_EditDocTipo.ImageDefault = ((System.Drawing.Image)(resources.GetObject("m_Btn_EditDocTipo.ImageDefault")));
			this.m_Btn_EditDocTipo.ImagePressed = ((System.Drawing.Image)(resources.GetObject("m_Btn_EditDocTipo.ImagePressed")));
			this.m_Btn_EditDocTipo.Location = new System.Drawing.Point(3, 22);
			this.m_Btn_EditDocTipo.Name = "m_Btn_EditDocTipo";
			this.m_Btn_EditDocTipo.PressedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(230)))), ((int)(((byte)(179)))));
			this.m_Btn_EditDocTipo.PressedBorderColor = System.Drawing.Color.Black;
			this.m_Btn_EditDocTipo.PressedForeColor = System.Drawing.Color.Black;
			this.m_Btn_EditDocTipo.Selectable = true;
			this.m_Btn_EditDocTipo.Size = new System.Drawing.Size(46, 40);
			this.m_Btn_EditDocTipo.Text = "Editar";
			this.m_Btn_EditDocTipo.TextAlignment = Resco.Controls.AdvancedList.Alignment.MiddleCenter;
			// 
			// m_Btn_DeleteDocTip
			// 
			this.m_Btn_DeleteDocTip.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
			this.m_Btn_DeleteDocTip.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(230)))), ((int)(((byte)(179)))));
			this.m_Btn_DeleteDocTip.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(230)))), ((int)(((byte)(179)))));
			this.m_Btn_DeleteDocTip.CellSource.ConstantData = "-1";
			this.m_Btn_DeleteDocTip.DesignName = "m_Btn_DeleteDocTip";
			this.m_Btn_DeleteDocTip.ImageAlignment = Resco.Controls.AdvancedList.Alignment.BottomRight;
			this.m_Btn_DeleteDocTip.ImageDefault = ((System.Drawing.Image)(resources.GetObject("m_Btn_DeleteDocTip.ImageDefault")));
			this.m_Btn_DeleteDocTip.ImagePressed = ((System.Drawing.Image)(resources.GetObject("m_Btn_DeleteDocTip.ImagePressed")));
			this.m_Btn_DeleteDocTip.Location = new System.Drawing.Point(188, 22);
			this.m_Btn_DeleteDocTip.Name = "m_Btn_DeleteDocTipo";
			this.m_Btn_DeleteDocTip.PressedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(230)))), ((int)(((byte)(179)))));
			this.m_Btn_DeleteDocTip.PressedBorderColor = System.Drawing.Color.Black;
			this.m_Btn_DeleteDocTip.PressedForeColor = System.Drawing.Color.Black;
			this.m_Btn_DeleteDocTip.Selectable = true;
			this.m_Btn_DeleteDocTip.Size = new System.Drawing.Size(46, 40);
			this.m_Btn_DeleteDocTip.Text = "Apagar";
			this.m_Btn_DeleteDocTip.TextAlignment = Resco.Controls.AdvancedList.Alignment.MiddleCenter;
			// 
			// textCell60
			// 
			this.textCell60.CellSource.ColumnName = "TpDoc";
			this.textCell60.DesignName = "textCell60";
			this.textCell60.ForeColor = System.Drawing.Color.Black;
			this.textCell60.Location = new System.Drawing.Point(4, 4);
			this.textCell60.Name = "m_TpDoc";
			this.textCell60.Size = new System.Drawing.Size(48, 16);
			this.textCell60.TextFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			// 
			// textCell61
			// 
			this.textCell61.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
			this.textCell61.CellSource.ColumnName = "Design";
			this.textCell61.DesignName = "textCell61";
			this.textCell61.ForeColor = System.Drawing.Color.Black;
			this.textCell61.Location = new System.Drawing.Point(51, 4);
			this.textCell61.Name = "m_Design";
			this.textCell61.Size = new System.Drawing.Size(185, 16);
			this.textCell61.TextFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
			// 
			// DocTipo_S
			// 
			this.DocTipo_S.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(207)))), ((int)(((byte)(99)))));
			this.DocTipo_S.CellTemplates.Add(this.m_BtnBarDocTipo);
			this.DocTipo_S.CellTemplates.Add(this.m_Btn_EditDocTipo);
			this.DocTipo_S.CellTemplates.Add(this.m_Btn_DeleteDocTip);
			this.DocTipo_S.CellTemplates.Add(this.textCell60);
			this.DocTipo_S.CellTemplates.Add(this.textCell61);
			this.DocTipo_S.GradientBackColor = new Resco.Controls.AdvancedList.GradientColor(System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(207)))), ((int)(((byte)(99))))), System.Drawing.Color.Transparent, System.Drawing.Color.Transparent, System.Drawing.Color.Moccasin, Resco.Controls.AdvancedList.FillDirection.TopToBottom);
			this.DocTipo_S.Height = 69;
			this.DocTipo_S.Name = "DocTipo_S";
			// 
			// TextCell62
			// 
			this.TextCell62.Alignment = Resco.Controls.AdvancedList.Alignment.TopRight;
			this.TextCell62.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
			this.TextCell62.CellSource.ColumnName = "MotReg";
			this.TextCell62.DesignName = "TextCell62";
			this.TextCell62.Location = new System.Drawing.Point(0, 0);
			this.TextCell62.Name = "m_tcMRegF";
			this.TextCell62.SelectedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(207)))), ((int)(((byte)(99)))));
			this.TextCell62.SelectedForeColor = System.Drawing.SystemColors.WindowText;
			this.TextCell62.Size = new System.Drawing.Size(31, 25);
			this.TextCell62.TextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			// 
			// TextCell63
			// 
			this.TextCell63.Alignment = Resco.Controls.AdvancedList.Alignment.TopRight;
			this.TextCell63.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
			this.TextCell63.CellSource.ColumnName = "Design";
			this.TextCell63.DesignName = "TextCell63";
			this.TextCell63.FormatString = " - {0}";
			this.TextCell63.Location = new System.Drawing.Point(31, 0);
			this.TextCell63.Name = "m_tcDesign";
			this.TextCell63.SelectedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(207)))), ((int)(((byte)(99)))));
			this.TextCell63.SelectedForeColor = System.Drawing.SystemColors.WindowText;
			this.TextCell63.Size = new System.Drawing.Size(205, 25);
			// 
			// MRegF_N
			// 
			this.MRegF_N.BackColor = System.Drawing.Color.Gainsboro;
			this.MRegF_N.CellTemplates.Add(this.TextCell62);
			this.MRegF_N.CellTemplates.Add(this.TextCell63);
			this.MRegF_N.GradientBackColor = new Resco.Controls.AdvancedList.GradientColor(System.Drawing.Color.DarkGray, System.Drawing.Color.Transparent, System.Drawing.Color.Transparent, System.Drawing.SystemColors.ControlLightLight, Resco.Controls.AdvancedList.FillDirection.TopToBottom);
			this.MRegF_N.Height = 25;
			this.MRegF_N.Name = "MRegF_N";
			// 
			// TextCell64
			// 
			this.TextCell64.Alignment = Resco.Controls.AdvancedList.Alignment.TopRight;
			this.TextCell64.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
			this.TextCell64.CellSource.ColumnName = "MotReg";
			this.TextCell64.DesignName = "TextCell64";
			this.TextCell64.Location = new System.Drawing.Point(0, 0);
			this.TextCell64.Name = "m_tcMRegF";
			this.TextCell64.Size = new System.Drawing.Size(31, 25);
			this.TextCell64.TextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			// 
			// TextCell65
			// 
			this.TextCell65.Alignment = Resco.Controls.AdvancedList.Alignment.TopRight;
			this.TextCell65.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
			this.TextCell65.CellSource.ColumnName = "Design";
			this.TextCell65.DesignName = "TextCell65";
			this.TextCell65.FormatString = " - {0}";
			this.TextCell65.Location = new System.Drawing.Point(31, 0);
			this.TextCell65.Name = "m_tcDesign";
			this.TextCell65.Size = new System.Drawing.Size(205, 25);
			// 
			// MRegF_S
			// 
			this.MRegF_S.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(207)))), ((int)(((byte)(99)))));
			this.MRegF_S.CellTemplates.Add(this.TextCell64);
			this.MRegF_S.CellTemplates.Add(this.TextCell65);
			this.MRegF_S.GradientBackColor = new Resco.Controls.AdvancedList.GradientColor(System.Drawing.Color.DarkGoldenrod, System.Drawing.Color.Transparent, System.Drawing.Color.Transparent, System.Drawing.SystemColors.ControlLightLight, Resco.Controls.AdvancedList.FillDirection.TopToBottom);
			this.MRegF_S.Height = 25;
			this.MRegF_S.Name = "MRegF_S";
			// 
			// TextCell66
			// 
			this.TextCell66.Alignment = Resco.Controls.AdvancedList.Alignment.TopRight;
			this.TextCell66.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
			this.TextCell66.CellSource.ColumnName = "MotReg";
			this.TextCell66.DesignName = "TextCell66";
			this.TextCell66.Location = new System.Drawing.Point(0, 0);
			this.TextCell66.Name = "m_tcMRegF";
			this.TextCell66.Size = new System.Drawing.Size(31, 25);
			this.TextCell66.TextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			// 
			// TextCell67
			// 
			this.TextCell67.Alignment = Resco.Controls.AdvancedList.Alignment.TopRight;
			this.TextCell67.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
			this.TextCell67.CellSource.ColumnName = "Design";
			this.TextCell67.DesignName = "TextCell67";
			this.TextCell67.FormatString = " - {0}";
			this.TextCell67.Location = new System.Drawing.Point(31, 0);
			this.TextCell67.Name = "m_tcDesign";
			this.TextCell67.Size = new System.Drawing.Size(180, 25);
			// 
			// m_BtnPickMRegF
			// 
			this.m_BtnPickMRegF.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
			this.m_BtnPickMRegF.DesignName = "m_BtnPickMRegF";
			this.m_BtnPickMRegF.ImageDefault = ((System.Drawing.Image)(resources.GetObject("m_BtnPickMRegF.ImageDefault")));
			this.m_BtnPickMRegF.ImagePosition = new System.Drawing.Point(0, 1);
			this.m_BtnPickMRegF.ImagePressed = ((System.Drawing.Image)(resources.GetObject("m_BtnPickMRegF.ImagePressed")));
			this.m_BtnPickMRegF.Location = new System.Drawing.Point(212, 0);
			this.m_BtnPickMRegF.Name = "m_BtnPickMRegF";
			this.m_BtnPickMRegF.Selectable = true;
			this.m_BtnPickMRegF.Size = new System.Drawing.Size(24, 24);
			// 
			// MRegF_P
			// 
			this.MRegF_P.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(207)))), ((int)(((byte)(99)))));
			this.MRegF_P.CellTemplates.Add(this.TextCell66);
			this.MRegF_P.CellTemplates.Add(this.TextCell67);
			this.MRegF_P.CellTemplates.Add(this.m_BtnPickMRegF);
			this.MRegF_P.GradientBackColor = new Resco.Controls.AdvancedList.GradientColor(System.Drawing.Color.DarkGoldenrod, System.Drawing.Color.Transparent, System.Drawing.Color.Transparent, System.Drawing.SystemColors.ControlLightLight, Resco.Controls.AdvancedList.FillDirection.TopToBottom);
			this.MRegF_P.Height = 25;
			this.MRegF_P.Name = "MRegF_P";
			// 
			// textCell68
			// 
			this.textCell68.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
			this.textCell68.CellSource.ColumnName = "CodArt";
			this.textCell68.DesignName = "textCell68";
			this.textCell68.FormatString = "Cód: {0}";
			this.textCell68.Location = new System.Drawing.Point(4, 4);
			this.textCell68.Name = "m_tcCodArt";
			this.textCell68.SelectedForeColor = System.Drawing.SystemColors.ControlText;
			this.textCell68.Size = new System.Drawing.Size(163, 16);
			this.textCell68.TextFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			// 
			// textCell69
			// 
			this.textCell69.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
			this.textCell69.CellSource.ColumnName = "Design";
			this.textCell69.DesignName = "textCell69";
			this.textCell69.Location = new System.Drawing.Point(4, 19);
			this.textCell69.Name = "m_tcDesign";
			this.textCell69.SelectedForeColor = System.Drawing.SystemColors.ControlText;
			this.textCell69.Size = new System.Drawing.Size(232, 17);
			// 
			// textCell70
			// 
			this.textCell70.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
			this.textCell70.CellSource.ColumnName = "Qtd";
			this.textCell70.DesignName = "textCell70";
			this.textCell70.FormatString = "Qtd.: {0:#,0.00}";
			this.textCell70.Location = new System.Drawing.Point(169, 4);
			this.textCell70.Name = "m_tcQtd";
			this.textCell70.Size = new System.Drawing.Size(67, 16);
			// 
			// Art_N
			// 
			this.Art_N.BackColor = System.Drawing.Color.Gainsboro;
			this.Art_N.CellTemplates.Add(this.textCell68);
			this.Art_N.CellTemplates.Add(this.textCell69);
			this.Art_N.CellTemplates.Add(this.textCell70);
			this.Art_N.GradientBackColor = new Resco.Controls.AdvancedList.GradientColor(System.Drawing.Color.DarkGray, System.Drawing.Color.Transparent, System.Drawing.Color.Transparent, System.Drawing.SystemColors.ControlLightLight, Resco.Controls.AdvancedList.FillDirection.TopToBottom);
			this.Art_N.Height = 38;
			this.Art_N.Name = "Art_N";
			// 
			// textCell71
			// 
			this.textCell71.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
			this.textCell71.CellSource.ColumnName = "Preco";
			this.textCell71.DesignName = "textCell71";
			this.textCell71.FormatString = "Preço: {0:#,0.00}€";
			this.textCell71.Location = new System.Drawing.Point(4, 35);
			this.textCell71.Name = "m_tcPreco";
			this.textCell71.SelectedForeColor = System.Drawing.Color.Transparent;
			this.textCell71.Size = new System.Drawing.Size(168, 17);
			// 
			// textCell72
			// 
			this.textCell72.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
			this.textCell72.CellSource.ColumnName = "Qtd";
			this.textCell72.DesignName = "textCell72";
			this.textCell72.FormatString = "Qtd.: {0:#,0.00}";
			this.textCell72.Location = new System.Drawing.Point(169, 4);
			this.textCell72.Name = "m_tcQtd";
			this.textCell72.Size = new System.Drawing.Size(67, 16);
			// 
			// textCell73
			// 
			this.textCell73.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
			this.textCell73.CellSource.ColumnName = "CodArt";
			this.textCell73.DesignName = "textCell73";
			this.textCell73.FormatString = "Cód: {0}";
			this.textCell73.Location = new System.Drawing.Point(4, 4);
			this.textCell73.Name = "m_tcCodArt";
			this.textCell73.SelectedForeColor = System.Drawing.SystemColors.ControlText;
			this.textCell73.Size = new System.Drawing.Size(166, 16);
			this.textCell73.TextFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			// 
			// textCell74
			// 
			this.textCell74.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
			this.textCell74.CellSource.ColumnName = "Design";
			this.textCell74.DesignName = "textCell74";
			this.textCell74.Location = new System.Drawing.Point(4, 19);
			this.textCell74.Name = "m_tcDesign";
			this.textCell74.SelectedForeColor = System.Drawing.SystemColors.ControlText;
			this.textCell74.Size = new System.Drawing.Size(232, 17);
			// 
			// m_BtnFlagArt_S
			// 
			this.m_BtnFlagArt_S.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
			this.m_BtnFlagArt_S.DesignName = "m_BtnFlagArt_S";
			this.m_BtnFlagArt_S.Location = new System.Drawing.Point(61, 51);
			this.m_BtnFlagArt_S.Name = "m_BtnFlagArt_S";
			this.m_BtnFlagArt_S.Selectable = true;
			this.m_BtnFlagArt_S.Size = new System.Drawing.Size(118, 16);
			this.m_BtnFlagArt_S.Text = "NrSerie/Lote/DtVal";
			// 
			// m_BtnUnLArt_S
			// 
			this.m_BtnUnLArt_S.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
			this.m_BtnUnLArt_S.DesignName = "m_BtnUnLArt_S";
			this.m_BtnUnLArt_S.Location = new System.Drawing.Point(178, 51);
			this.m_BtnUnLArt_S.Name = "m_BtnUnLArt_S";
			this.m_BtnUnLArt_S.Selectable = true;
			this.m_BtnUnLArt_S.Size = new System.Drawing.Size(58, 16);
			this.m_BtnUnLArt_S.Text = "UnL";
			// 
			// textCell75
			// 
			this.textCell75.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
			this.textCell75.CellSource.ColumnName = "TxIVA";
			this.textCell75.DesignName = "textCell75";
			this.textCell75.FormatString = "IVA: {0}%";
			this.textCell75.Location = new System.Drawing.Point(171, 35);
			this.textCell75.Name = "m_tcIVA";
			this.textCell75.Size = new System.Drawing.Size(65, 17);
			// 
			// m_BtnDetailArt_S
			// 
			this.m_BtnDetailArt_S.DesignName = "m_BtnDetailArt_S";
			this.m_BtnDetailArt_S.Location = new System.Drawing.Point(4, 51);
			this.m_BtnDetailArt_S.Name = "m_BtnDetailArt_S";
			this.m_BtnDetailArt_S.Selectable = true;
			this.m_BtnDetailArt_S.Size = new System.Drawing.Size(58, 16);
			this.m_BtnDetailArt_S.Text = "...";
			// 
			// Art_S
			// 
			this.Art_S.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(207)))), ((int)(((byte)(99)))));
			this.Art_S.CellTemplates.Add(this.textCell71);
			this.Art_S.CellTemplates.Add(this.textCell72);
			this.Art_S.CellTemplates.Add(this.textCell73);
			this.Art_S.CellTemplates.Add(this.textCell74);
			this.Art_S.CellTemplates.Add(this.m_BtnFlagArt_S);
			this.Art_S.CellTemplates.Add(this.m_BtnUnLArt_S);
			this.Art_S.CellTemplates.Add(this.textCell75);
			this.Art_S.CellTemplates.Add(this.m_BtnDetailArt_S);
			this.Art_S.GradientBackColor = new Resco.Controls.AdvancedList.GradientColor(System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(207)))), ((int)(((byte)(99))))), System.Drawing.Color.Transparent, System.Drawing.Color.Transparent, System.Drawing.SystemColors.ControlLightLight, Resco.Controls.AdvancedList.FillDirection.TopToBottom);
			this.Art_S.Height = 73;
			this.Art_S.Name = "Art_S";
			// 
			// textCell76
			// 
			this.textCell76.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
			this.textCell76.CellSource.ColumnName = "CodArt";
			this.textCell76.DesignName = "textCell76";
			this.textCell76.FormatString = "Cód: {0}";
			this.textCell76.Location = new System.Drawing.Point(4, 4);
			this.textCell76.Name = "m_tcCodArt";
			this.textCell76.SelectedForeColor = System.Drawing.SystemColors.ControlText;
			this.textCell76.Size = new System.Drawing.Size(194, 16);
			this.textCell76.TextFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			// 
			// textCell77
			// 
			this.textCell77.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
			this.textCell77.CellSource.ColumnName = "Design";
			this.textCell77.DesignName = "textCell77";
			this.textCell77.Location = new System.Drawing.Point(4, 19);
			this.textCell77.Name = "m_tcDesign";
			this.textCell77.SelectedForeColor = System.Drawing.SystemColors.ControlText;
			this.textCell77.Size = new System.Drawing.Size(194, 17);
			// 
			// textCell78
			// 
			this.textCell78.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
			this.textCell78.CellSource.ColumnName = "Preco";
			this.textCell78.DesignName = "textCell78";
			this.textCell78.FormatString = "Preço: {0:N3}€";
			this.textCell78.Location = new System.Drawing.Point(4, 35);
			this.textCell78.Name = "m_tcPreco";
			this.textCell78.SelectedForeColor = System.Drawing.Color.Transparent;
			this.textCell78.Size = new System.Drawing.Size(168, 17);
			// 
			// textCell79
			// 
			this.textCell79.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
			this.textCell79.CellSource.ColumnName = "Qtd";
			this.textCell79.DesignName = "textCell79";
			this.textCell79.FormatString = "Qtd.: {0:N3}";
			this.textCell79.Location = new System.Drawing.Point(4, 51);
			this.textCell79.Name = "m_tcQtd";
			this.textCell79.Size = new System.Drawing.Size(229, 18);
			// 
			// textCell80
			// 
			this.textCell80.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
			this.textCell80.CellSource.ColumnName = "TxIVA";
			this.textCell80.DesignName = "textCell80";
			this.textCell80.FormatString = "IVA: {0}%";
			this.textCell80.Location = new System.Drawing.Point(171, 36);
			this.textCell80.Name = "m_tcIVA";
			this.textCell80.Size = new System.Drawing.Size(62, 16);
			// 
			// m_BtnUnLArt_P
			// 
			this.m_BtnUnLArt_P.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
			this.m_BtnUnLArt_P.DesignName = "m_BtnUnLArt_P";
			this.m_BtnUnLArt_P.Location = new System.Drawing.Point(179, 68);
			this.m_BtnUnLArt_P.Name = "m_BtnUnLArt_P";
			this.m_BtnUnLArt_P.Selectable = true;
			this.m_BtnUnLArt_P.Size = new System.Drawing.Size(54, 16);
			this.m_BtnUnLArt_P.Text = "UnL";
			// 
			// m_BtnFlagArt_P
			// 
			this.m_BtnFlagArt_P.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
			this.m_BtnFlagArt_P.DesignName = "m_BtnFlagArt_P";
			this.m_BtnFlagArt_P.Location = new System.Drawing.Point(62, 68);
			this.m_BtnFlagArt_P.Name = "m_BtnFlagArt_P";
			this.m_BtnFlagArt_P.Selectable = true;
			this.m_BtnFlagArt_P.Size = new System.Drawing.Size(118, 16);
			this.m_BtnFlagArt_P.Text = "NrSerie/Lote/DtVal";
			// 
			// m_BtnPickArt_P
			// 
			this.m_BtnPickArt_P.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
			this.m_BtnPickArt_P.DesignName = "m_BtnPickArt_P";
			this.m_BtnPickArt_P.ImageDefault = ((System.Drawing.Image)(resources.GetObject("m_BtnPickArt_P.ImageDefault")));
			this.m_BtnPickArt_P.ImagePressed = ((System.Drawing.Image)(resources.GetObject("m_BtnPickArt_P.ImagePressed")));
			this.m_BtnPickArt_P.Location = new System.Drawing.Point(197, 4);
			this.m_BtnPickArt_P.Name = "m_BtnPickArt_P";
			this.m_BtnPickArt_P.Selectable = true;
			this.m_BtnPickArt_P.Size = new System.Drawing.Size(36, 33);
			// 
			// m_BtnDetailArt_P
			// 
			this.m_BtnDetailArt_P.DesignName = "m_BtnDetailArt_P";
			this.m_BtnDetailArt_P.Location = new System.Drawing.Point(4, 68);
			this.m_BtnDetailArt_P.Name = "m_BtnDetailArt_P";
			this.m_BtnDetailArt_P.Selectable = true;
			this.m_BtnDetailArt_P.Size = new System.Drawing.Size(58, 16);
			this.m_BtnDetailArt_P.Text = "...";
			// 
			// Art_P
			// 
			this.Art_P.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(207)))), ((int)(((byte)(99)))));
			this.Art_P.CellTemplates.Add(this.textCell76);
			this.Art_P.CellTemplates.Add(this.textCell77);
			this.Art_P.CellTemplates.Add(this.textCell78);
			this.Art_P.CellTemplates.Add(this.textCell79);
			this.Art_P.CellTemplates.Add(this.textCell80);
			this.Art_P.CellTemplates.Add(this.m_BtnUnLArt_P);
			this.Art_P.CellTemplates.Add(this.m_BtnFlagArt_P);
			this.Art_P.CellTemplates.Add(this.m_BtnPickArt_P);
			this.Art_P.CellTemplates.Add(this.m_BtnDetailArt_P);
			this.Art_P.GradientBackColor = new Resco.Controls.AdvancedList.GradientColor(System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(207)))), ((int)(((byte)(99))))), System.Drawing.Color.Transparent, System.Drawing.Color.Transparent, System.Drawing.SystemColors.ControlLightLight, Resco.Controls.AdvancedList.FillDirection.TopToBottom);
			this.Art_P.Height = 85;
			this.Art_P.Name = "Art_P";
			// 
			// textCell81
			// 
			this.textCell81.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
			this.textCell81.CellSource.ColumnName = "NrSerie";
			this.textCell81.DesignName = "textCell81";
			this.textCell81.FormatString = "Nr.Serie: {0}";
			this.textCell81.Location = new System.Drawing.Point(4, 20);
			this.textCell81.Name = "m_tcNrSerie";
			this.textCell81.SelectedForeColor = System.Drawing.SystemColors.ControlText;
			this.textCell81.Size = new System.Drawing.Size(232, 16);
			this.textCell81.TextFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
			// 
			// textCell82
			// 
			this.textCell82.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
			this.textCell82.CellSource.ColumnName = "Qtd";
			this.textCell82.DesignName = "textCell82";
			this.textCell82.FormatString = "Qtd.: {0:#.###}";
			this.textCell82.Location = new System.Drawing.Point(4, 4);
			this.textCell82.Name = "m_tcQtd";
			this.textCell82.Size = new System.Drawing.Size(232, 16);
			this.textCell82.TextFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			// 
			// textCell83
			// 
			this.textCell83.CellSource.ColumnName = CtrlAdvListTableData.SEARCHFILTER_AGRLOTE;
			this.textCell83.DesignName = "textCell83";
			this.textCell83.FormatString = "Lote: {0}";
			this.textCell83.Location = new System.Drawing.Point(4, 36);
			this.textCell83.Name = "m_tcLote";
			this.textCell83.Size = new System.Drawing.Size(232, 16);
			this.textCell83.TextFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
			// 
			// textCell84
			// 
			this.textCell84.CellSource.ColumnName = "DtVal";
			this.textCell84.DesignName = "textCell84";
			this.textCell84.FormatString = "Dt. Val: {0}";
			this.textCell84.Location = new System.Drawing.Point(4, 52);
			this.textCell84.Name = "m_tcDtVal";
			this.textCell84.Size = new System.Drawing.Size(232, 16);
			this.textCell84.TextFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
			// 
			// ArtAgr_N
			// 
			this.ArtAgr_N.BackColor = System.Drawing.Color.Gainsboro;
			this.ArtAgr_N.CellTemplates.Add(this.textCell81);
			this.ArtAgr_N.CellTemplates.Add(this.textCell82);
			this.ArtAgr_N.CellTemplates.Add(this.textCell83);
			this.ArtAgr_N.CellTemplates.Add(this.textCell84);
			this.ArtAgr_N.GradientBackColor = new Resco.Controls.AdvancedList.GradientColor(System.Drawing.Color.DarkGray, System.Drawing.Color.Transparent, System.Drawing.Color.Transparent, System.Drawing.SystemColors.ControlLightLight, Resco.Controls.AdvancedList.FillDirection.TopToBottom);
			this.ArtAgr_N.Height = 70;
			this.ArtAgr_N.Name = "ArtAgr_N";
			// 
			// textCell85
			// 
			this.textCell85.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
			this.textCell85.CellSource.ColumnName = "NrSerie";
			this.textCell85.DesignName = "textCell85";
			this.textCell85.FormatString = "Nr.Serie: {0}";
			this.textCell85.Location = new System.Drawing.Point(4, 20);
			this.textCell85.Name = "m_tcNrSerie";
			this.textCell85.SelectedForeColor = System.Drawing.SystemColors.ControlText;
			this.textCell85.Size = new System.Drawing.Size(232, 16);
			this.textCell85.TextFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
			// 
			// textCell86
			// 
			this.textCell86.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
			this.textCell86.CellSource.ColumnName = "Qtd";
			this.textCell86.DesignName = "textCell86";
			this.textCell86.FormatString = "Qtd.: {0:#.###}";
			this.textCell86.Location = new System.Drawing.Point(4, 4);
			this.textCell86.Name = "m_tcQtd";
			this.textCell86.Size = new System.Drawing.Size(232, 16);
			this.textCell86.TextFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			// 
			// textCell87
			// 
			this.textCell87.CellSource.ColumnName = CtrlAdvListTableData.SEARCHFILTER_AGRLOTE;
			this.textCell87.DesignName = "textCell87";
			this.textCell87.FormatString = "Lote: {0}";
			this.textCell87.Location = new System.Drawing.Point(4, 36);
			this.textCell87.Name = "m_tcLote";
			this.textCell87.Size = new System.Drawing.Size(232, 16);
			this.textCell87.TextFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
			// 
			// textCell88
			// 
			this.textCell88.CellSource.ColumnName = "DtVal";
			this.textCell88.DesignName = "textCell88";
			this.textCell88.FormatString = "Dt. Val: {0}";
			this.textCell88.Location = new System.Drawing.Point(4, 52);
			this.textCell88.Name = "m_tcDtVal";
			this.textCell88.Size = new System.Drawing.Size(232, 16);
			this.textCell88.TextFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
			// 
			// ArtAgr_S
			// 
			this.ArtAgr_S.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(207)))), ((int)(((byte)(99)))));
			this.ArtAgr_S.CellTemplates.Add(this.textCell85);
			this.ArtAgr_S.CellTemplates.Add(this.textCell86);
			this.ArtAgr_S.CellTemplates.Add(this.textCell87);
			this.ArtAgr_S.CellTemplates.Add(this.textCell88);
			this.ArtAgr_S.GradientBackColor = new Resco.Controls.AdvancedList.GradientColor(System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(207)))), ((int)(((byte)(99))))), System.Drawing.Color.Transparent, System.Drawing.Color.Transparent, System.Drawing.SystemColors.ControlLightLight, Resco.Controls.AdvancedList.FillDirection.TopToBottom);
			this.ArtAgr_S.Height = 70;
			this.ArtAgr_S.Name = "ArtAgr_S";
			// 
			// m_BtnPickArtAgr_P
			// 
			this.m_BtnPickArtAgr_P.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
			this.m_BtnPickArtAgr_P.DesignName = "m_BtnPickArtAgr_P";
			this.m_BtnPickArtAgr_P.ImageDefault = ((System.Drawing.Image)(resources.GetObject("m_BtnPickArtAgr_P.ImageDefault")));
			this.m_BtnPickArtAgr_P.ImagePressed = ((System.Drawing.Image)(resources.GetObject("m_BtnPickArtAgr_P.ImagePressed")));
			this.m_BtnPickArtAgr_P.Location = new System.Drawing.Point(197, 5);
			this.m_BtnPickArtAgr_P.Name = "m_BtnPickArtAgr_P";
			this.m_BtnPickArtAgr_P.Selectable = true;
			this.m_BtnPickArtAgr_P.Size = new System.Drawing.Size(39, 30);
			// 
			// textCell89
			// 
			this.textCell89.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
			this.textCell89.CellSource.ColumnName = "NrSerie";
			this.textCell89.DesignName = "textCell89";
			this.textCell89.FormatString = "Nr.Serie: {0}";
			this.textCell89.Location = new System.Drawing.Point(4, 20);
			this.textCell89.Name = "m_tcNrSerie";
			this.textCell89.SelectedForeColor = System.Drawing.SystemColors.ControlText;
			this.textCell89.Size = new System.Drawing.Size(192, 16);
			this.textCell89.TextFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
			// 
			// textCell90
			// 
			this.textCell90.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
			this.textCell90.CellSource.ColumnName = "Qtd";
			this.textCell90.DesignName = "textCell90";
			this.textCell90.FormatString = "Qtd.: {0:#.###}";
			this.textCell90.Location = new System.Drawing.Point(4, 4);
			this.textCell90.Name = "m_tcQtd";
			this.textCell90.Size = new System.Drawing.Size(192, 16);
			this.textCell90.TextFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			// 
			// textCell91
			// 
			this.textCell91.CellSource.ColumnName = CtrlAdvListTableData.SEARCHFILTER_AGRLOTE;
			this.textCell91.DesignName = "textCell91";
			this.textCell91.FormatString = "Lote: {0}";
			this.textCell91.Location = new System.Drawing.Point(4, 36);
			this.textCell91.Name = "m_tcLote";
			this.textCell91.Size = new System.Drawing.Size(232, 16);
			this.textCell91.TextFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
			// 
			// textCell92
			// 
			this.textCell92.CellSource.ColumnName = "DtVal";
			this.textCell92.DesignName = "textCell92";
			this.textCell92.FormatString = "Dt. Val: {0}";
			this.textCell92.Location = new System.Drawing.Point(4, 52);
			this.textCell92.Name = "m_tcDtVal";
			this.textCell92.Size = new System.Drawing.Size(232, 16);
			this.textCell92.TextFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
			// 
			// ArtAgr_P
			// 
			this.ArtAgr_P.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(207)))), ((int)(((byte)(99)))));
			this.ArtAgr_P.CellTemplates.Add(this.m_BtnPickArtAgr_P);
			this.ArtAgr_P.CellTemplates.Add(this.textCell89);
			this.ArtAgr_P.CellTemplates.Add(this.textCell90);
			this.ArtAgr_P.CellTemplates.Add(this.textCell91);
			this.ArtAgr_P.CellTemplates.Add(this.textCell92);
			this.ArtAgr_P.GradientBackColor = new Resco.Controls.AdvancedList.GradientColor(System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(207)))), ((int)(((byte)(99))))), System.Drawing.Color.Transparent, System.Drawing.Color.Transparent, System.Drawing.SystemColors.ControlLightLight, Resco.Controls.AdvancedList.FillDirection.TopToBottom);
			this.ArtAgr_P.Height = 70;
			this.ArtAgr_P.Name = "ArtAgr_P";
			// 
			// textCell93
			// 
			this.textCell93.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
			this.textCell93.CellSource.ColumnName = "CodUnL";
			this.textCell93.DesignName = "textCell93";
			this.textCell93.FormatString = "Código: {0}";
			this.textCell93.Location = new System.Drawing.Point(4, 4);
			this.textCell93.Name = "m_tcCodUnL";
			this.textCell93.SelectedForeColor = System.Drawing.SystemColors.ControlText;
			this.textCell93.Size = new System.Drawing.Size(232, 16);
			this.textCell93.TextFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			// 
			// textCell94
			// 
			this.textCell94.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
			this.textCell94.CellSource.ColumnName = "QtdL";
			this.textCell94.DesignName = "textCell94";
			this.textCell94.FormatString = "QtdL.: {0:N3}";
			this.textCell94.Location = new System.Drawing.Point(4, 20);
			this.textCell94.Name = "m_tcQtdL";
			this.textCell94.Size = new System.Drawing.Size(232, 16);
			// 
			// UNL_N
			// 
			this.UNL_N.BackColor = System.Drawing.Color.Gainsboro;
			this.UNL_N.CellTemplates.Add(this.textCell93);
			this.UNL_N.CellTemplates.Add(this.textCell94);
			this.UNL_N.GradientBackColor = new Resco.Controls.AdvancedList.GradientColor(System.Drawing.Color.DarkGray, System.Drawing.Color.Transparent, System.Drawing.Color.Transparent, System.Drawing.SystemColors.ControlLightLight, Resco.Controls.AdvancedList.FillDirection.TopToBottom);
			this.UNL_N.Height = 39;
			this.UNL_N.Name = "UNL_N";
			// 
			// textCell95
			// 
			this.textCell95.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
			this.textCell95.CellSource.ColumnName = "CodUnL";
			this.textCell95.DesignName = "textCell95";
			this.textCell95.FormatString = "Código: {0}";
			this.textCell95.Location = new System.Drawing.Point(4, 4);
			this.textCell95.Name = "m_tcCodUnL";
			this.textCell95.SelectedForeColor = System.Drawing.SystemColors.ControlText;
			this.textCell95.Size = new System.Drawing.Size(232, 16);
			this.textCell95.TextFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			// 
			// textCell96
			// 
			this.textCell96.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
			this.textCell96.CellSource.ColumnName = "QtdL";
			this.textCell96.DesignName = "textCell96";
			this.textCell96.FormatString = "QtdL.: {0:N3}";
			this.textCell96.Location = new System.Drawing.Point(4, 20);
			this.textCell96.Name = "m_tcQtdL";
			this.textCell96.Size = new System.Drawing.Size(232, 16);
			// 
			// UNL_S
			// 
			this.UNL_S.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(207)))), ((int)(((byte)(99)))));
			this.UNL_S.CellTemplates.Add(this.textCell95);
			this.UNL_S.CellTemplates.Add(this.textCell96);
			this.UNL_S.GradientBackColor = new Resco.Controls.AdvancedList.GradientColor(System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(207)))), ((int)(((byte)(99))))), System.Drawing.Color.Transparent, System.Drawing.Color.Transparent, System.Drawing.SystemColors.ControlLightLight, Resco.Controls.AdvancedList.FillDirection.TopToBottom);
			this.UNL_S.Height = 39;
			this.UNL_S.Name = "UNL_S";
			// 
			// m_BtnUNLPick_P
			// 
			this.m_BtnUNLPick_P.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
			this.m_BtnUNLPick_P.DesignName = "m_BtnUNLPick_P";
			this.m_BtnUNLPick_P.ImageDefault = ((System.Drawing.Image)(resources.GetObject("m_BtnUNLPick_P.ImageDefault")));
			this.m_BtnUNLPick_P.ImagePressed = ((System.Drawing.Image)(resources.GetObject("m_BtnUNLPick_P.ImagePressed")));
			this.m_BtnUNLPick_P.Location = new System.Drawing.Point(197, 4);
			this.m_BtnUNLPick_P.Name = "m_BtnUNLPick_P";
			this.m_BtnUNLPick_P.Selectable = true;
			this.m_BtnUNLPick_P.Size = new System.Drawing.Size(36, 32);
			// 
			// textCell97
			// 
			this.textCell97.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
			this.textCell97.CellSource.ColumnName = "CodUnL";
			this.textCell97.DesignName = "textCell97";
			this.textCell97.FormatString = "Código: {0}";
			this.textCell97.Location = new System.Drawing.Point(4, 4);
			this.textCell97.Name = "m_tcCodUnL";
			this.textCell97.SelectedForeColor = System.Drawing.SystemColors.ControlText;
			this.textCell97.Size = new System.Drawing.Size(192, 16);
			this.textCell97.TextFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			// 
			// textCell98
			// 
			this.textCell98.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
			this.textCell98.CellSource.ColumnName = "QtdL";
			this.textCell98.DesignName = "textCell98";
			this.textCell98.FormatString = "QtdL.: {0:N3}";
			this.textCell98.Location = new System.Drawing.Point(4, 20);
			this.textCell98.Name = "m_tcQtdL";
			this.textCell98.Size = new System.Drawing.Size(192, 16);
			// 
			// UNL_P
			// 
			this.UNL_P.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(207)))), ((int)(((byte)(99)))));
			this.UNL_P.CellTemplates.Add(this.m_BtnUNLPick_P);
			this.UNL_P.CellTemplates.Add(this.textCell97);
			this.UNL_P.CellTemplates.Add(this.textCell98);
			this.UNL_P.GradientBackColor = new Resco.Controls.AdvancedList.GradientColor(System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(207)))), ((int)(((byte)(99))))), System.Drawing.Color.Transparent, System.Drawing.Color.Transparent, System.Drawing.SystemColors.ControlLightLight, Resco.Controls.AdvancedList.FillDirection.TopToBottom);
			this.UNL_P.Height = 39;
			this.UNL_P.Name = "UNL_P";
		}
	}
}
