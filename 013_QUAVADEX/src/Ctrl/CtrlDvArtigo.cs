/*
 * Edits one article record in a detail view. Init binds a record and a context, copies the
 * record's tracking flags into the checkboxes, and calls LoadContext to decide which items can be
 * edited. Clicks on the checkboxes write those flags back into the record. Criar inserts the
 * record and Actualizar updates it. Init must run before either of them, because m_db and
 * m_ArtRecord stay null until then.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Diagnostics;

using Resco.Controls.OutlookControls;

using RALTAREL.BD;
using RALTAREL.BD.TBL;
using RALTAREL.Util;
using RALTAREL.Docum;
using RALTAREL.Msg;

namespace QUAVADEX.Ctrl
{
	public partial class CtrlDvArtigo : System.Windows.Forms.UserControl
	{
		private DBObj m_db;
		private Ctx m_ctx;
		private ArtRec m_ArtRecord;
		public ArtRec ArtRecord
		{
			get { return m_ArtRecord; }
			private set { m_ArtRecord = value; }
		}
		
		/// <summary>
		/// Set only by the two-argument Init. A later three-argument Init with a null record still
		/// uses this code for the new record.
		/// </summary>
		private String m_cod = String.Empty;

		/// <summary>
		/// SetConfiguration hides and disables items before any Init, so the view shows nothing
		/// editable until a context is loaded. The click handler is attached once here.
		/// </summary>
		public CtrlDvArtigo()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			
			// Custom code
			SetConfiguration();
			m_dv.ItemClick += new Resco.Controls.DetailView.ItemEventHandler(m_dv_ItemClick);
		}

		public Ctx Context
		{
			get { return m_ctx; }
			private set { m_ctx = value; }
		}

		/// <summary>
		/// Assigning a scroll bar gives it to the detail view and forces it visible at a width of
		/// 10.
		/// </summary>
		public Control VScrollBar
		{
			get { return m_dv.VScrollBar; }
			set
			{
				m_dv.VScrollBar = value;
				m_dv.VScrollBar.Visible = true;
				m_dv.VScrollBar.Width = 10;
			}
		}

		/// <summary>
		/// Starts an inclusion with a fresh record whose CodArt is codArt. A non-empty code makes
		/// the code field read-only in LoadContext.
		/// </summary>
		public void Init(DBObj db, String codArt)
		{
			m_cod = codArt;
			Init(db, null, Ctx.Incluindo);
		}

		/// <summary>
		/// The tracking checkboxes have no DataMember, so binding DataSource does not fill them.
		/// They are copied from the record's flags here and kept in step by m_dv_ItemClick.
		/// </summary>
		public void Init(DBObj db, ArtRec rec, Ctx ctx)
		{
			m_db = db;
			m_ctx = ctx;
			m_ArtRecord = rec;
			if (m_ArtRecord == null)
			{
				m_ArtRecord = new ArtRec();
				m_ArtRecord.CodArt = m_cod == null ? String.Empty : m_cod;
			}
			m_dv.DataSource = m_ArtRecord;

			//
			// Tratar datasources dependentes
			//
			m_TpArtigo.Text = m_ArtRecord.TpArt.ToString();

			//
			// Configurações de locais de controlo do artigo
			// 
			m_NrSerieCtrl.Checked = m_ArtRecord.CtrlNrSerie();
			m_NrSerieMainCtrl.Checked = m_ArtRecord.IsNrSerieMainCtrl();
			m_LoteCtrl.Checked = m_ArtRecord.CtrlLotes();
			m_LoteMainCtrl.Checked = m_ArtRecord.IsLoteMainCtrl();
			m_DtValCtrl.Checked = m_ArtRecord.CtrlDtVal();
			m_DtValMainCtrl.Checked = m_ArtRecord.IsDtValMainCtrl();
			m_QtdACtrl.Checked = m_ArtRecord.CtrlQtdA();
			m_TpDscntCtrl.Checked = m_ArtRecord.CtrlDescByValue();

			LoadContext();
		}

		private void SetConfiguration()
		{
			m_TpArtigo.Visible = false;
			m_NegccAC.Visible = false;
			m_CDU_Linha.Visible = false;
			m_CDU_Agr.Visible = false;
			m_TpDscntCtrl.Visible = false;
			//
			// Configurações de locais de controlo do artigo
			// 
			m_NrSerieCtrl.Enabled = false;
			m_NrSerieMainCtrl.Enabled = false;
			m_LoteCtrl.Enabled = false;
			m_LoteMainCtrl.Enabled = false;
			m_DtValCtrl.Enabled = false;
			m_DtValMainCtrl.Enabled = false;
			m_QtdACtrl.Enabled = false;
			m_TpDscntCtrl.Enabled = false;
		}

		/// <summary>
		/// Text boxes are left to the data binding. Any item that is not a checkbox gives check =
		/// false, and ItemLink clicks match none of the indices below. The checkbox's Checked value
		/// is read at the moment of the click and applied to the record.
		/// </summary>
		private void m_dv_ItemClick(object sender, Resco.Controls.DetailView.ItemEventArgs e)
		{
			bool check = false;
			if (e.item is Resco.Controls.DetailView.ItemTextBox)
				return;
			if (e.item is Resco.Controls.DetailView.ItemCheckBox)
				check = ((Resco.Controls.DetailView.ItemCheckBox)e.item).Checked;
			//
			// Configurações de locais de controlo do artigo
			//
			if (e.Index == m_NrSerieCtrl.Index)
			{
				m_ArtRecord.SetCtrlNrSerie(check);
				m_NrSerieMainCtrl.Checked = check;
				// Serial-number tracking takes the main role from lots and validity dates. For
				// example, ticking it clears both the lot and date main boxes in the view and in
				// the record.
				if (check) 
				{
					m_LoteMainCtrl.Checked = !check;
					m_DtValMainCtrl.Checked = !check;
					m_ArtRecord.SetLoteMainCtrl(!check);
					m_ArtRecord.SetDtValMainCtrl(!check);
				}
				else
				{
					// When serial tracking is turned off, the main role passes to lots if lots are
					// tracked, otherwise to validity dates. If neither is tracked, no item is made
					// main.
					if (m_ArtRecord.CtrlLotes())
					{
						m_LoteMainCtrl.Checked = true;
						m_ArtRecord.SetLoteMainCtrl(true);
					}
					else if (m_ArtRecord.CtrlDtVal())
					{
						m_DtValMainCtrl.Checked = true;
						m_ArtRecord.SetDtValMainCtrl(true);
					}
				}
			}
			if (e.Index == m_LoteCtrl.Index)
				m_ArtRecord.SetCtrlLotes(check);
			if (e.Index == m_DtValCtrl.Index)
				m_ArtRecord.SetCtrlDtVal(check);
			if (e.Index == m_QtdACtrl.Index)
				m_ArtRecord.SetCtrlQtdA(check);
			if (e.Index == m_TpDscntCtrl.Index)
				m_ArtRecord.SetCtrlDescByValue(check);
			if (e.Index == m_LoteMainCtrl.Index)
			{
				// A lot can be main only while lots are tracked and serial numbers are not.
				// Otherwise the box is unchecked again and the record is left unchanged.
				if (!m_ArtRecord.CtrlLotes() || m_ArtRecord.CtrlNrSerie())
				{
					m_LoteMainCtrl.Checked = false;
					return;
				}
				m_ArtRecord.SetLoteMainCtrl(check);
			}
			if (e.Index == m_DtValMainCtrl.Index)
			{
				// This check reads the validity-date checkbox, not the record flag.
				if (!m_DtValCtrl.Checked)
				{
					m_DtValMainCtrl.Checked = false;
					return;
				}
				m_ArtRecord.SetDtValMainCtrl(true);
			}
		}

		private void LoadContext()
		{
			// Runs first, so the items it hides stay hidden and the switch below enables the
			// tracking boxes it disables.
			SetConfiguration();
			switch (m_ctx)
			{
				case Ctx.Incluindo:
					// For example, Init(db, "A1") makes the code field read-only, while an empty
					// code leaves it editable. m_NrSerieMainCtrl stays disabled in both edit
					// contexts, so it changes only through the serial-number rules in
					// m_dv_ItemClick.
					m_CodArt.ReadOnly = !String.IsNullOrEmpty(m_ArtRecord.CodArt);
					m_Preco.Enabled = true;
					m_Qtd.Enabled = false;
					m_TxIVA.Enabled = true;
					m_TpArtigo.ReadOnly = true;
					m_NegccAC.Enabled = true;
					m_Design.ReadOnly = false;
					m_CDU_Linha.Enabled = false;
					m_CDU_Agr.Enabled = false;
					//
					// Configurações de locais de controlo do artigo
					//
					m_NrSerieCtrl.Enabled = true;
					m_NrSerieMainCtrl.Enabled = false;
					m_LoteCtrl.Enabled = true;
					m_LoteMainCtrl.Enabled = true;
					m_DtValCtrl.Enabled = true;
					m_DtValMainCtrl.Enabled = true;
					m_QtdACtrl.Enabled = true;
					m_TpDscntCtrl.Enabled = true;
					break;
				case Ctx.Alterando:
					m_CodArt.ReadOnly = true;
					m_Preco.Enabled = true;
					m_Qtd.Enabled = false;
					m_TxIVA.Enabled = true;
					m_TpArtigo.ReadOnly = true;
					m_NegccAC.Enabled = true;
					m_Design.ReadOnly = false;
					m_CDU_Linha.Enabled = false;
					m_CDU_Agr.Enabled = false;
					//
					// Configurações de locais de controlo do artigo
					//
					m_NrSerieCtrl.Enabled = true;
					m_NrSerieMainCtrl.Enabled = false;
					m_LoteCtrl.Enabled = true;
					m_LoteMainCtrl.Enabled = true;
					m_DtValCtrl.Enabled = true;
					m_DtValMainCtrl.Enabled = true;
					m_QtdACtrl.Enabled = true;
					m_TpDscntCtrl.Enabled = true;
					break;
				// Any other context is view-only. Text boxes become read-only and every other item
				// is disabled.
				default:
					for (int i = 0; i < m_dv.Items.Count; i++)
					{
						if (m_dv.Items[i] is Resco.Controls.DetailView.ItemTextBox)
							((Resco.Controls.DetailView.ItemTextBox)m_dv.Items[i]).ReadOnly = true;
						else
							m_dv.Items[i].Enabled = false;
					}
					break;
			}
		}

		/// <summary>
		/// Both checks always run, so each failing field gets its own error tooltip. A TxIVA of 0
		/// or a negative value fails.
		/// </summary>
		private Boolean Validate()
		{
			Boolean ok = true;
			if (String.IsNullOrEmpty(m_ArtRecord.CodArt))
			{
				ok = false;
				CtrlUtil.SetToolTipErr(m_CodArt, "Inserir o código de artigo.");
			}
			if (m_ArtRecord.TxIVA <= 0)
			{
				ok = false;
				CtrlUtil.SetToolTipErr(m_TxIVA, "Inserir a taxa de IVA.");
			}
			return ok;
		}

		public Boolean Criar()
		{
			// Outside the inclusion context the assert reports the failure, and the method then
			// returns false without touching the database.
			Trace.Assert(m_ctx == Ctx.Incluindo, "CtrlDvArttigo.Criar: Contexto incompativel com a operação.");
			Boolean ok = false;
			if (m_ctx != Ctx.Incluindo)
				return ok;
			m_dv.Focus();
			if (Validate())
			{
				using (CArtigo art = new CArtigo(m_db))
				{
					// The ID is taken before the insert. On success the view is rebound to a copy
					// of the stored record and switched to Alterando. LoadContext then makes the
					// code field read-only, so a second Criar fails its context check.
					m_ArtRecord.AI_Art = art.NextID();
					art.Record = m_ArtRecord;
					if (art.Insert())
					{
						m_ArtRecord = new ArtRec(art.Record);
						m_dv.DataSource = m_ArtRecord;
						m_ctx = Ctx.Alterando;
						LoadContext();
						ok = true;
					}
					else
						MsgBox.Err(art.GetLastError());
				}
			}
			return ok;
		}

		public Boolean Actualizar()
		{
			Trace.Assert(m_ctx == Ctx.Alterando, "CtrlDvArttigo.Actualizar: Contexto incompativel com a operação.");
			Boolean ok = false;
			String err = String.Empty;
			if (m_ctx != Ctx.Alterando)
				return ok;
			m_dv.Focus();
			if (Validate())
			{
				using (CArtigo art = new CArtigo(m_db))
				{
					// The stored article must be found by AI_Art before it is overwritten. Any
					// error text comes from the Get or Update call that failed.
					if (art.Get(m_ArtRecord.AI_Art))
					{
						Trace.Assert(art.Record.AI_Art == m_ArtRecord.AI_Art, "CtrlDvArttigo.Actualizar: O ID do Artigo tem de ser igual");
						art.Record = m_ArtRecord;
						if (art.Update())
							ok = true;
						else
							err = art.GetLastError();
					}
					else
						err = art.GetLastError();
				}
			}
			if (!ok)
				MsgBox.Err(err);
			return ok;
		}
	}
}
