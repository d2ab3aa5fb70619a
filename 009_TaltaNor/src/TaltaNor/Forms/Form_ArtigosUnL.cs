/*
 * Shows one article's rows in a touch list, with a code and a quantity per row. The rows come from
 * BDGest through a query built from the article id and are sorted by CodUnL. Load fills the list
 * and closes the form with an error if the query returns no table. Up and Down move the active row
 * and wrap at both ends. The bottom toolbar shows or hides an on-screen keyboard by rebuilding the
 * control order, and the Back and Close items close the form. The constructor subscribes to a
 * static orientation event that Closing unsubscribes.
 */
namespace TaltaNor.Forms {
	using System;
	using System.Drawing;
	using System.Windows.Forms;
	using System.Data;
	using Resco.Controls.AdvancedList;
	using Resco.Controls.OutlookControls;
	using Resco.Controls.CommonControls;
	using TaltaNor.BD;
	using TI_PDA.BD.Queries;
	
	public class Form_ArtigosUnL : System.Windows.Forms.Form { 

		#region vars

		private int		m_Ai_Art;
		private float   m_Qtd;
		/// <summary>
		/// Starts as an empty string, so the CodUnL property returns "" rather than null from this
		/// default.
		/// </summary>
		private string  m_CodUnl="";
		/// <summary>
		/// Tracks whether m_PnKeyboard is currently in Controls; ShowKeyboard and HideKeyboard
		/// check it so repeated presses neither add the keyboard twice nor remove it when absent.
		/// </summary>
		private bool    m_isKeyBoardOn;

		private System.Data.DataView m_dv = null;
		private BDGest m_db;

		/// <summary>
		/// Created in Load rather than the constructor, using the form width at that moment;
		/// ShowKeyboard and ChangeKeyboadLayout need it to exist.
		/// </summary>
		private TI_PDA.SolmeRa.KeyBoard.SolmeRaKeyboard m_PnKeyboard;

		#endregion 
		
		#region Constructor

		public Form_ArtigosUnL( BDGest db,
							    int Ai_Art ) {
			// Required for Windows Form Designer support
			this.InitializeComponent();
			m_db = db;
			m_Ai_Art = Ai_Art;
			
			// The static event holds a delegate to this form until Closing removes an equal
			// delegate, which matches because it has the same method and target.
			Form_Inicial.EvtOrientationChanged +=new EvtHandlerSimplyFuncion(Form_Inicial_EvtOrientationChanged);
			// The designer sets index 1, but only one template (Normal) is added, at index 0.
			m_advanceList.SelectedTemplateIndex = 0;
			// Places the close button using the current width; the orientation handler repeats
			// this after a resize.
			TI_PDA.Util.PDAToolBar.ReDrawFormCloseBtn(this.m_tBarWinMenuTop,0,this.Width);
		}

		//Evento de alteração da dimensão do ecrã, relativo á orientação
		private int Form_Inicial_EvtOrientationChanged() {
			TI_PDA.Util.PDAToolBar.ReDrawFormCloseBtn(m_tBarWinMenuTop,0, this.Width);
			// The delegate type requires an int; 0 is returned in every case.
			return 0;
		}

		#endregion 
		#region events
		// -----------------------------------------------------------
		private void Form_Artigos_Load(object sender, System.EventArgs e) {
			Cursor.Current = Cursors.WaitCursor;
			// Pumping messages lets the wait cursor be drawn before the database query blocks the
			// UI thread.
			Application.DoEvents();
			Application.DoEvents();

			// The return skips creating the keyboard once the form is closing.
			if ( !LoadDataView() ) {
				TI_PDA.MsgBox.ShowMsgBox.ShowErr("Erro ao carregar a lista de artigos!");
				CloseThisForm();
				return;
			}

			m_PnKeyboard = new TI_PDA.SolmeRa.KeyBoard.SolmeRaKeyboard(false, this.Width);


			//Para q o advanceList apresente o highlight inicial.
			m_advanceList.Focus();
			Cursor.Current = Cursors.Default;
		   
		}

		// -----------------------------------------------------------
		private bool LoadDataView() {
			// A null table is the only failure this method detects.
			DataTable tblLocalUnL = m_db.LoadDataFromDB(SELECT_Queries.GetTBL_UnL(m_Ai_Art),"TBL_UnL");
			if ( null == tblLocalUnL ) {
				return false;
			}
			// No row filter, ascending sort on CodUnL, and only current rows, so deleted rows are
			// not listed.
			m_dv = m_dv = new DataView(tblLocalUnL, "", "CodUnL", System.Data.DataViewRowState.CurrentRows);
		
			m_advanceList.DataSource = m_dv;

			if ( null == m_dv ) {
				return false;
			}
			// Makes the first row active so the list has an initial highlight.
			m_advanceList.ActiveRowIndex = 0;
			return true;
		}

		// -----------------------------------------------------------
		public float Quant {
			get {return m_Qtd;}
		}

		public string CodUnL {
			get {return m_CodUnl;}
		}

		// -----------------------------------------------------------
		private void Form_Artigos_Closing(object sender, System.ComponentModel.CancelEventArgs e) {
			Form_Inicial.EvtOrientationChanged -= new EvtHandlerSimplyFuncion(Form_Inicial_EvtOrientationChanged);
		}
	   
		// -----------------------------------------------------------
		private void ChangeKeyboadLayout() {
			// Switches to whichever layout is not showing.
			if ( m_PnKeyboard.IsKeyBoardNumeric ) {
				m_PnKeyboard.ChangeToAlfabetic();
			} else {
				m_PnKeyboard.ChangeToNumeric();
			}
		}

		// -----------------------------------------------------------
		private void SetTemplateSelection( int template, string textCellName, string value ) {
			((TextCell)m_advanceList.Templates[template].CellTemplates[textCellName]).SelectedText = value;
		}
		// -----------------------------------------------------------
		private void ClearTemplateSelection( int template, string textCellName ) {
			((TextCell)m_advanceList.Templates[template].CellTemplates[textCellName]).SelectedText = "";
		}
		#endregion 
		#region TEST consumindo as teclas dos butõees do navigator

		// -----------------------------------------------------------
		private void m_advanceList_Click(object sender, System.EventArgs e) {
			m_advanceList.Focus();
		}

		// -----------------------------------------------------------
		private void m_advanceList_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e) {
			Move(e);
		}

		// -----------------------------------------------------------
		private void Move(System.Windows.Forms.KeyEventArgs e) {
			// Up and Down are marked Handled so the list does not also move on its own; Right and
			// all other keys pass through untouched.
			switch( e.KeyCode ) {
				case System.Windows.Forms.Keys.Down:
					MoveDown();
					e.Handled = true;
					break;
				case System.Windows.Forms.Keys.Up:
					MoveUp();
					e.Handled = true;
					break;
				case System.Windows.Forms.Keys.Right:
					break;
				default:
					break;
			}
		   }

		// -----------------------------------------------------------
		private void MoveUp() {
			// Wraps to the last row: with 5 rows, index 0 goes to 4, and index 3 goes to 2.
			if ( m_advanceList.ActiveRowIndex > 0 ) {
				m_advanceList.ActiveRowIndex--;	
			} else {
				m_advanceList.ActiveRowIndex = this.m_advanceList.DataRows.Count-1;	
			}
		}

		// -----------------------------------------------------------
		private void MoveDown() {
			// Wraps to the first row: with 5 rows, index 4 goes to 0, and index 2 goes to 3.
			if ( (this.m_advanceList.DataRows.Count-1) > m_advanceList.ActiveRowIndex ) {
				m_advanceList.ActiveRowIndex++;
			} else {
				m_advanceList.ActiveRowIndex = 0;				
			}
		}
		// -----------------------------------------------------------
		#endregion
		#region toolbar method's
		// -----------------------------------------------------------
		private void CloseThisForm() {
			this.Close();
		}

		// -----------------------------------------------------------
		private void m_tBarWinMenuTop_ItemEntered(object sender, System.EventArgs e) {
			// SelectedIndex is -1 when no item is selected; indexing Items with it would throw.
			if (this.m_tBarWinMenuTop.SelectedIndex < 0) {return;}
			// Items are matched by the Name strings set in InitializeComponent, so renaming an
			// item there breaks this switch.
			switch(this.m_tBarWinMenuTop.Items[this.m_tBarWinMenuTop.SelectedIndex].Name) {
				
				case "m_tbItem_Close" :
					this.CloseThisForm();
					break;
				
				default :
					break;
			}
		}

		// -----------------------------------------------------------
		private void m_tBarWinMenuBottom_ItemEntered(object sender, System.EventArgs e) {
			
			if (this.m_tBarWinMenuBottom.SelectedIndex < 0) {
				return;
			}

			// Like the top bar, dispatch relies on item Names and ignores a -1 selection.
			switch(this.m_tBarWinMenuBottom.Items[this.m_tBarWinMenuBottom.SelectedIndex].Name) {
				
				case "m_tBarItem_KeyBoard" :
					if (this.IsKeyboardOn) {
						this.HideKeyboard();
					}else {
						this.ShowKeyboard();
					}
					break;
					
				case "m_tBarItem_Back" :
					this.CloseThisForm();
					break;

				default :
					break;
			}
		}

		// -----------------------------------------------------------
		private bool IsKeyboardOn { 
			get {return m_isKeyBoardOn;}
		}

		// -----------------------------------------------------------
		private void ShowKeyboard() {
			// -- Código para colocar visivel o teclado
			if ( !this.m_isKeyBoardOn ) {
				m_isKeyBoardOn = true;
				this.SuspendLayout();
				// Docking is laid out from the last control in Controls to the first. Re-adding
				// sets the order list, keyboard, bottom bar, top bar, so both toolbars take their
				// edges first and the filling list gets only the space the keyboard leaves.
				this.Controls.Remove(this.m_advanceList);
				this.Controls.Remove(this.m_tBarWinMenuBottom);
				this.Controls.Remove(this.m_tBarWinMenuTop);
				this.Controls.Add(m_advanceList);
				this.Controls.Add(m_PnKeyboard);
				this.Controls.Add(this.m_tBarWinMenuBottom);
				this.Controls.Add(this.m_tBarWinMenuTop);
				this.ResumeLayout(false);
				TI_PDA.Util.PDAKeyboard.ShowKeyboardIcon(this.m_tBarWinMenuBottom,"m_tBarItem_KeyBoard");
			}
		}

		// -----------------------------------------------------------
		private void HideKeyboard() {
			// -- Código para ocultar o teclado
			if ( m_isKeyBoardOn ) {
				this.SuspendLayout();
				// Only the keyboard is removed; the remaining order already docks the toolbars
				// before the list.
				this.Controls.Remove(m_PnKeyboard);
				this.ResumeLayout(false);
				m_isKeyBoardOn = false;
				TI_PDA.Util.PDAKeyboard.HideKeyboardIcon(this.m_tBarWinMenuBottom,"m_tBarItem_KeyBoard");
			}
		   
		}


		#endregion
		#region designer stuff

		// Clean up any resources being used.
		protected override void Dispose( bool disposing ) {
			// Managed components are released only on an explicit Dispose, not during
			// finalization.
			if( disposing ) {
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#region Windows Form Designer generated code
		
		/// Required method for Designer support - do not modify the contents of this method with the code editor.
		private void InitializeComponent() {
			System.ComponentModel.ComponentResourceManager Rtab = new System.ComponentModel.ComponentResourceManager(typeof(Form_ArtigosUnL));
			this.Normal = new Resco.Controls.AdvancedList.RowTemplate();
			this.textCell1 = new Resco.Controls.AdvancedList.TextCell();
			this.textCell2 = new Resco.Controls.AdvancedList.TextCell();
			this.toolbarItem1 = new Resco.Controls.CommonControls.ToolbarItem();
			this.toolbarItem2 = new Resco.Controls.CommonControls.ToolbarItem();
			this.toolbarItem3 = new Resco.Controls.CommonControls.ToolbarItem();
			this.toolbarItem4 = new Resco.Controls.CommonControls.ToolbarItem();
			this.toolbarItem5 = new Resco.Controls.CommonControls.ToolbarItem();
			this.m_advanceList = new Resco.Controls.AdvancedList.AdvancedList();
			this.m_tBarWinMenuTop = new Resco.Controls.CommonControls.ToolbarControl();
			this.m_tBarWinMenuBottom = new Resco.Controls.CommonControls.ToolbarControl();
			this.SuspendLayout();
			// 
			// Normal
			// 
			this.Normal.BackColor = System.Drawing.Color.Gainsboro;
			this.Normal.CellTemplates.Add(this.textCell1);
			this.Normal.CellTemplates.Add(this.textCell2);
			this.Normal.Height = 24;
			this.Normal.Name = "Normal";
			// 
			// textCell1
			// 
			this.textCell1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.textCell1.CellSource.ColumnName = "CodUnL";
			this.textCell1.Location = new System.Drawing.Point(0, 4);
			this.textCell1.Name = "TextCellDesign";
			this.textCell1.SelectedBackColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(207)), ((System.Byte)(99)));
			this.textCell1.SelectedForeColor = System.Drawing.SystemColors.WindowText;
			this.textCell1.Size = new System.Drawing.Size(194, 16);
			this.textCell1.TextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			// 
			// textCell2
			// 
			this.textCell2.Alignment = Resco.Controls.AdvancedList.Alignment.TopCenter;
			this.textCell2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.textCell2.CellSource.ColumnName = "QtdL";
			this.textCell2.FormatString = "{0:F}";
			this.textCell2.Location = new System.Drawing.Point(198, 4);
			this.textCell2.Name = "TextCellQty";
			this.textCell2.SelectedBackColor = System.Drawing.Color.Transparent;
			this.textCell2.SelectedForeColor = System.Drawing.Color.Transparent;
			this.textCell2.Size = new System.Drawing.Size(40, 16);
			// 
			// toolbarItem1
			// 
			this.toolbarItem1.BackColor = System.Drawing.Color.Black;
			this.toolbarItem1.CustomSize = new System.Drawing.Size(210, 20);
			this.toolbarItem1.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
			this.toolbarItem1.ForeColor = System.Drawing.Color.White;
			this.toolbarItem1.ItemSizeType = Resco.Controls.CommonControls.ToolbarItemSizeType.Custom;
			this.toolbarItem1.Name = "m_tbItem_Title";
			this.toolbarItem1.Text = "Unidades Logísticas";
			this.toolbarItem1.TextAlignment = Resco.Controls.CommonControls.Alignment.MiddleLeft;
			// 
			// toolbarItem2
			// 
			this.toolbarItem2.BackColor = System.Drawing.Color.Black;
			this.toolbarItem2.CustomSize = new System.Drawing.Size(0, 0);
			this.toolbarItem2.ForeColor = System.Drawing.Color.White;
			this.toolbarItem2.ImageDefault = ((System.Drawing.Bitmap)(Rtab.GetObject("toolbarItem2.ImageDefault")));
			this.toolbarItem2.ImagePressed = ((System.Drawing.Bitmap)(Rtab.GetObject("toolbarItem2.ImagePressed")));
			this.toolbarItem2.Name = "m_tbItem_Close";
			this.toolbarItem2.ToolbarItemBehavior = Resco.Controls.CommonControls.ToolbarItemBehaviorType.PushButton;
			// 
			// toolbarItem3
			// 
			this.toolbarItem3.BackColor = System.Drawing.Color.Transparent;
			this.toolbarItem3.CustomSize = new System.Drawing.Size(60, 25);
			this.toolbarItem3.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.toolbarItem3.ForeColor = System.Drawing.Color.White;
			this.toolbarItem3.ImageAlignment = Resco.Controls.CommonControls.Alignment.TopLeft;
			this.toolbarItem3.ImagePressed = ((System.Drawing.Bitmap)(Rtab.GetObject("toolbarItem3.ImagePressed")));
			this.toolbarItem3.ItemSizeType = Resco.Controls.CommonControls.ToolbarItemSizeType.Custom;
			this.toolbarItem3.Name = "m_tBarItem_Back";
			this.toolbarItem3.Text = "Voltar";
			this.toolbarItem3.ToolbarItemBehavior = Resco.Controls.CommonControls.ToolbarItemBehaviorType.PushButton;
			// 
			// toolbarItem4
			// 
			this.toolbarItem4.CustomSize = new System.Drawing.Size(48, 0);
			this.toolbarItem4.ItemSizeType = Resco.Controls.CommonControls.ToolbarItemSizeType.Custom;
			this.toolbarItem4.Name = "m_tBarItemSep1";
			this.toolbarItem4.ToolbarItemBehavior = Resco.Controls.CommonControls.ToolbarItemBehaviorType.OwnerDraw;
			// 
			// toolbarItem5
			// 
			this.toolbarItem5.AutoTransparent = true;
			this.toolbarItem5.BackColor = System.Drawing.Color.Transparent;
			this.toolbarItem5.CustomSize = new System.Drawing.Size(24, 24);
			this.toolbarItem5.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.toolbarItem5.ForeColor = System.Drawing.Color.White;
			this.toolbarItem5.ImageAlignment = Resco.Controls.CommonControls.Alignment.BottomCenter;
			this.toolbarItem5.ImageDefault = ((System.Drawing.Bitmap)(Rtab.GetObject("toolbarItem5.ImageDefault")));
			this.toolbarItem5.ImagePressed = ((System.Drawing.Bitmap)(Rtab.GetObject("toolbarItem5.ImagePressed")));
			this.toolbarItem5.Name = "m_tBarItem_KeyBoard";
			this.toolbarItem5.StretchImage = true;
			this.toolbarItem5.ToolbarItemBehavior = Resco.Controls.CommonControls.ToolbarItemBehaviorType.PushButton;
			// 
			// m_advanceList
			// 
			this.m_advanceList.BackColor = System.Drawing.Color.Black;
			this.m_advanceList.DataRows.Clear();
			this.m_advanceList.DataSource = null;
			this.m_advanceList.DelayLoad = true;
			this.m_advanceList.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_advanceList.GridColor = System.Drawing.Color.DimGray;
			this.m_advanceList.Location = new System.Drawing.Point(0, 29);
			this.m_advanceList.Name = "m_advanceList";
			this.m_advanceList.SelectedTemplateIndex = 1;
			this.m_advanceList.ShowScrollbar = false;
			this.m_advanceList.Size = new System.Drawing.Size(240, 266);
			this.m_advanceList.TabIndex = 0;
			this.m_advanceList.Templates.Add(this.Normal);
			this.m_advanceList.TouchScrolling = true;
			this.m_advanceList.Click += new System.EventHandler(this.m_advanceList_Click);
			this.m_advanceList.KeyDown += new System.Windows.Forms.KeyEventHandler(this.m_advanceList_KeyDown);
			// 
			// m_tBarWinMenuTop
			// 
			this.m_tBarWinMenuTop.BackColor = System.Drawing.Color.Black;
			this.m_tBarWinMenuTop.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.m_tBarWinMenuTop.Dock = System.Windows.Forms.DockStyle.Top;
			this.m_tBarWinMenuTop.Items.Add(this.toolbarItem1);
			this.m_tBarWinMenuTop.Items.Add(this.toolbarItem2);
			this.m_tBarWinMenuTop.ItemsAlignment = Resco.Controls.CommonControls.Alignment.MiddleLeft;
			this.m_tBarWinMenuTop.Location = new System.Drawing.Point(0, 0);
			this.m_tBarWinMenuTop.Name = "m_tBarWinMenuTop";
			this.m_tBarWinMenuTop.SelectedIndex = -1;
			this.m_tBarWinMenuTop.Size = new System.Drawing.Size(240, 29);
			this.m_tBarWinMenuTop.TabIndex = 16;
			this.m_tBarWinMenuTop.ItemEntered += new System.EventHandler(this.m_tBarWinMenuTop_ItemEntered);
			// 
			// m_tBarWinMenuBottom
			// 
			this.m_tBarWinMenuBottom.BackColor = System.Drawing.Color.Black;
			this.m_tBarWinMenuBottom.BackgroundImage = ((System.Drawing.Bitmap)(Rtab.GetObject("m_tBarWinMenuBottom.BackgroundImage")));
			this.m_tBarWinMenuBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.m_tBarWinMenuBottom.ForeColor = System.Drawing.SystemColors.HighlightText;
			this.m_tBarWinMenuBottom.Items.Add(this.toolbarItem3);
			this.m_tBarWinMenuBottom.Items.Add(this.toolbarItem4);
			this.m_tBarWinMenuBottom.Items.Add(this.toolbarItem5);
			this.m_tBarWinMenuBottom.ItemsAlignment = Resco.Controls.CommonControls.Alignment.TopLeft;
			this.m_tBarWinMenuBottom.Location = new System.Drawing.Point(0, 295);
			this.m_tBarWinMenuBottom.Name = "m_tBarWinMenuBottom";
			this.m_tBarWinMenuBottom.SelectedIndex = -1;
			this.m_tBarWinMenuBottom.Size = new System.Drawing.Size(240, 25);
			this.m_tBarWinMenuBottom.TabIndex = 18;
			this.m_tBarWinMenuBottom.ItemEntered += new System.EventHandler(this.m_tBarWinMenuBottom_ItemEntered);
			// 
			// Form_ArtigosUnL
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.BackColor = System.Drawing.Color.White;
			this.ClientSize = new System.Drawing.Size(240, 320);
			this.ControlBox = false;
			this.Controls.Add(this.m_advanceList);
			this.Controls.Add(this.m_tBarWinMenuBottom);
			this.Controls.Add(this.m_tBarWinMenuTop);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Location = new System.Drawing.Point(0, 0);
			this.MinimizeBox = false;
			this.Name = "Form_ArtigosUnL";
			this.Text = "Artigos";
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.Load += new System.EventHandler(this.Form_Artigos_Load);
			this.Closing += new System.ComponentModel.CancelEventHandler(this.Form_Artigos_Closing);
			this.ResumeLayout(false);

		}
		
		#endregion
		private Resco.Controls.AdvancedList.AdvancedList m_advanceList;
		private Resco.Controls.CommonControls.ToolbarControl m_tBarWinMenuTop;
		private Resco.Controls.CommonControls.ToolbarControl m_tBarWinMenuBottom;
		/// <summary>
		/// The only row template: textCell1 binds CodUnL and textCell2 binds QtdL with the {0:F}
		/// format.
		/// </summary>
		private Resco.Controls.AdvancedList.RowTemplate Normal;
		private Resco.Controls.AdvancedList.TextCell textCell1;
		private Resco.Controls.AdvancedList.TextCell textCell2;
		private Resco.Controls.CommonControls.ToolbarItem toolbarItem1;
		private Resco.Controls.CommonControls.ToolbarItem toolbarItem2;
		private Resco.Controls.CommonControls.ToolbarItem toolbarItem3;
		private Resco.Controls.CommonControls.ToolbarItem toolbarItem4;
		private Resco.Controls.CommonControls.ToolbarItem toolbarItem5;
		private System.ComponentModel.IContainer components;
		#endregion
	}
}
