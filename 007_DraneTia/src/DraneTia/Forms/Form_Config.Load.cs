/*
 * Fills the configuration form's detail view from the global Program.Config settings and from
 * database lookup tables, and reacts to edits made in that view. LoadForm copies each setting into
 * its item and sets an error tooltip wherever a sync date or schedule is still zero. It then opens
 * one database connection and fills six dropdowns, each starting with an empty entry of key 0. A
 * stored selection missing from its list is reset to 0 in Program.Config itself. The change
 * handlers flag edited items in m_item_chang, clear tooltips and keep include/exclude checkbox
 * pairs opposite, and the bottom toolbar either saves through SaveConfig or lets the base form
 * exit.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.SqlServerCe;
using System.Reflection;
using System.Windows.Forms;
using Resco.Controls.DetailView;

// The following pragmas are required to prevent spurious compiler warnings caused by references to Mobile-only assemblies
#pragma warning disable 1701, 1702
namespace DraneTia.Forms
{
	/// <summary>
	/// Global configuration
	/// </summary>
	public partial class Form_Config : QUAVADEX.Forms.Form_Base
	{
		#region Private methods

		/// <summary>
		/// Clears the new-key item when any key is pressed while that item is selected in the
		/// detail view. The exact runtime-type comparison with m_dtV means key events raised by
		/// other controls are ignored.
		/// </summary>
		private void m_dtV_KeyDown(object sender, KeyEventArgs e)
		{
			//será eliminada a tecla configurada quando o foco está neste item
			if (sender.GetType() == m_dtV.GetType() &&
        m_dtV.SelectedItem != null && m_dtV.SelectedItem.Index == m_NewKeyConf.Index)
			{
				m_NewKeyConf.Text = string.Empty;
			}
		}

		/// <summary>
		/// Only a real change of text, made while a plugin object is loaded, asks the user
		/// anything. Accepting drops the reference to the loaded plugin. Declining sets Cancel, so
		/// the item keeps its old name.
		/// </summary>
		private void m_PlgName_Validating(object sender, ValidatingEventArgs e)
		{
			//validação da alteração do nome do plugin
			//--- o utilizador aceitar parar o plugin em execução ???
			if (e.OldText.ToString() != e.NewText.ToString() &&
			QUAVADEX.Plugin.ObjPlg.m_ObjPlugin != null)
			{
				if (TI_PDA.Msg.MsgBox.YesAnswer_Critical("Existe Plugin em execução. Suspender?"))
					QUAVADEX.Plugin.ObjPlg.m_ObjPlugin = null;
				else
					e.Cancel = true;	//cancelar evento == cancelar alteração
			}
		}

		private void m_PlgSelect_Clicked(object sender, ItemEventArgs e)
		{
			// The start folder is a PluginDLLs directory next to the executing assembly, built
			// from the directory part of its CodeBase.
			m_openPlgFileDiag.InitialDirectory =
			System.IO.Path.GetDirectoryName(System.Reflection.Assembly.
			GetExecutingAssembly().
			GetName().CodeBase) + @"\PluginDLLs";
			m_openPlgFileDiag.ShowDialog();
			// Only a non-empty FileName is copied into the plugin name item, so an empty result
			// leaves the current name as it is.
			if (!string.IsNullOrEmpty(m_openPlgFileDiag.FileName))
				m_PlgName.Text = m_openPlgFileDiag.FileName;
		}

		private void m_dtV_ItemGotFocus(object sender, ItemEventArgs e)
		{
			// The item's exact runtime type picks the keyboard panel layout: numeric and date/time
			// items get the number layout, and every other type, including subclasses of those
			// two, gets the text layout.
			Type t = e.item.GetType();
			//Teclado numérico se for numeros
			if (t == typeof(ItemNumeric) || t == typeof(ItemDateTime))
				m_PnKB.SetNumLayout();
			else
				m_PnKB.SetTextLayout();
		}

		/// <summary>
		/// Coloca a primeira letra do texto em maiúscula
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void m_TpDocEntradaStockSync_Changed(object sender, ItemEventArgs e)
		{
			// Empty text, and text whose first character is not a letter, are left alone. For
			// example, "entrada" becomes "Entrada", while "1abc" and "Entrada" are unchanged.
			if (!string.IsNullOrEmpty(e.item.Text) && Char.IsLetter(e.item.Text, 0))
			{
				char ch = e.item.Text[0];
				if (Char.IsLower(ch))
				{
					ch = Char.ToUpper(ch);
					// The first character is replaced by removing it and inserting its upper-case
					// form at position 0, with Text rewritten at each step.
					e.item.Text = e.item.Text.Remove(0, 1);
					e.item.Text = e.item.Text.Insert(0, ch.ToString());
				}
			}
			//Alteração no array que guarda itens alterados
			m_item_chang[e.Index] = true;
			ClearToolTipInfo(e.item);
		}

		private void ItemText_Changed(object sender, ItemEventArgs e)
		{
			// Every edited item is flagged as changed, using the item's index in the detail view
			// as the key.
			m_item_chang[e.Index] = true;
			// The listed items keep their tooltip when edited. For m_NrDiasSyncCC the tooltip is
			// rebuilt by SetNrDaysCCTooltip below instead of being cleared.
			if (e.Index != m_NrDiasSyncCC.Index &&
			e.Index != m_TpDocSStock.Index &&
			e.Index != m_TpDocSaidaInventToDocTrxArm.Index &&
			e.Index != m_TpDocEStock.Index &&
			e.Index != m_TpDocTrxStock.Index &&
			e.Index != m_FlgRetalho.Index &&
			e.Index != m_ListCliToSync.Index &&
			e.Index != m_NrUserAuthentAT.Index &&
			e.Index != m_NrUserNotifErros.Index &&
			e.Index != m_TimeOut.Index &&
			e.Index != m_SyncMaxArt.Index &&
			e.Index != m_SyncMaxTerc.Index)
			{//Limpar tip dos itens que tiveram edição
				ClearToolTipInfo(e.item);
			}
			if (e.Index == m_NrDiasSyncCC.Index)
			{
				SetNrDaysCCTooltip();
			}
			else if (e.Index == m_MarcasArtInclude.Index)
			{
				// Each include/exclude pair is kept opposite. Checking include unchecks exclude,
				// and unchecking include checks exclude. The cast assumes these four items are
				// ItemCheckBox.
				m_MarcasArtExclude.Checked = !((ItemCheckBox)e.item).Checked;
			}
			else if (e.Index == m_MarcasArtExclude.Index)
			{
				m_MarcasArtInclude.Checked = !((ItemCheckBox)e.item).Checked;
			}
			else if (e.Index == m_MarcasTercInclude.Index)
			{
				m_MarcasTercExclude.Checked = !((ItemCheckBox)e.item).Checked;
			}
			else if (e.Index == m_MarcasTercExclude.Index)
			{
				m_MarcasTercInclude.Checked = !((ItemCheckBox)e.item).Checked;
			}
		}

		#endregion Private methods
		#region Protected methods

		/// <summary>
		/// Copies every setting into its item, then loads the database-backed dropdowns. It must
		/// run after the items exist, and the database step comes last so all plain values are
		/// shown before any query runs.
		/// </summary>
		private void LoadForm()
		{
			// A stored date of zero means no sync has taken place, so the item gets status message
			// 1 as an error tooltip instead of a date.
			if (Program.Config.Art.DtUltSinc == 0)
			{
				SetToolTipErr(m_DtSyncArt,
				Program.Config.Art.GetMsgStatusString(1)
				);
			}
			else
			{
				// The date is stored as an eight-digit integer read as year, month and day.
				// ParseExact throws if the digits do not form a valid date in that layout.
				m_DtSyncArt.DateTime = DateTime.ParseExact(
				Program.Config.Art.DtUltSinc.ToString(),
				"yyyyMMdd",
				System.Globalization.CultureInfo.InvariantCulture);
			}
			// Only code types 0 and 1 are applied. Any other stored value leaves the combo's
			// selection unchanged.
			if (Program.Config.Art.TpCod >= 0 && Program.Config.Art.TpCod <= 1)
			{
				m_CodSyncArt.SelectedIndex = Program.Config.Art.TpCod;
			}
			// Descricao
			m_DscSyncArt.SelectedIndex = Program.Config.Art.Descricao;
			m_SkuBegSyncArt.Text = Program.Config.Art.CodInicial;
			m_SkuEndSyncArt.Text = Program.Config.Art.CodFinal;
			// Armazemns
			m_ArmSyncArt.Value = Program.Config.Company.NrArm;
			m_ArmSyncArtOffline.Value = Program.Config.Company.NrArmOffline;
			// Marcas
			m_MarcasSyncArt.Value = Program.Config.Art.Marcas;
			m_MarcasArtInclude.Checked = Program.Config.Art.MarcasInc;
			// Exclude is derived from include, so the pair starts opposite, matching the rule kept
			// by ItemText_Changed.
			m_MarcasArtExclude.Checked = !m_MarcasArtInclude.Checked;
			// Máximo registos a sincronizar
			m_SyncMaxArt.NumericValue = Convert.ToDecimal(Program.Config.Art.SyncMaxRec);

			if (Program.Config.Terc.DtUltSinc == 0)
			{
				SetToolTipErr(m_DtSyncTer,
				Program.Config.Terc.GetMsgStatusString(1));
			}
			else
			{
				m_DtSyncTer.DateTime = DateTime.ParseExact(
				Program.Config.Terc.DtUltSinc.ToString(),
				"yyyyMMdd",
				System.Globalization.CultureInfo.InvariantCulture);
			}
			m_NrCliI.Value = Program.Config.Terc.NrCliI;
			m_NrCliF.Value = Program.Config.Terc.NrCliF;
			m_MarcasSyncTerc.Value = Program.Config.Terc.MarcasCli;
			m_MarcasTercInclude.Checked = Program.Config.Terc.MarcasCliInc;
			// Same pairing rule for the third-party brand filter.
			m_MarcasTercExclude.Checked = !m_MarcasTercInclude.Checked;
			m_NrTercEmpresa.Value = Program.Config.Terc.NrTercEmp;
			// Máximo registos a sincronizar
			m_SyncMaxTerc.NumericValue = Convert.ToDecimal(Program.Config.Terc.SyncMaxRec);

			m_NrDaysHistory.Value = Program.Config.Company.NrDiasHistorico;
			m_TpHistoricoDoc.SelectedIndex = Program.Config.Company.TpHistorico;
			m_ChecBoxPorCliente.Checked = Program.Config.Company.CliHistorico;

			m_NomeVendedor.Text = Program.Config.Terc.NomeVnd;
			m_NVendedor.Value = Program.Config.Terc.NrVnd;
			m_NrDigitosTerc.Value = Program.Config.Terc.NrDigCli;
			m_NrDigitosFillial.Value = Program.Config.Terc.NrDigFilial;
			m_NrDiasSyncCC.Value = Program.Config.CC.NrDiasEmAb;
			// Decimais
			m_DecQtd.SelectedIndex = Program.Config.Company.DecQtd;
			m_DecValor.SelectedIndex = Program.Config.Company.DecVal;
			m_DecPreco.SelectedIndex = Program.Config.Company.DecPrec;
			// Prefixo conta conjunta
			m_PrefConta.Text = Program.Config.CC.PrefConta;
			// Tipos Documento
			if (Program.Config.Doc.TpDocS_TrxArm != 0)
			{
				m_TpDocSaidaInventToDocTrxArm.Text =
				QUAVADEX.BD.TBL.Docum.Decode((uint)Program.Config.Doc.TpDocS_TrxArm);
			}
			else
			{
				m_TpDocSaidaInventToDocTrxArm.Text = string.Empty;
			}
			if (Program.Config.Doc.TpDocTrxStock != 0)
			{
				m_TpDocTrxStock.Text =
				QUAVADEX.BD.TBL.Docum.Decode((uint)Program.Config.Doc.TpDocTrxStock);
			}
			else
			{
				m_TpDocTrxStock.Text = string.Empty;
			}
			// Modo Grafico
			m_PrnGrphFlag.Checked = Program.Config.Company.PrinterModoGrafico;
			// Enviar Sequencia inicial
			m_PrnInitSeqFlag.Checked = !string.IsNullOrEmpty(Program.Config.Company.PrinterSendInitSeq);
			// Utilizador
			m_Usr.Text = Program.Config.Conn.User;
			// Password
			m_Pass.Text = Program.Config.Conn.UserPwd;
			// Servidor
			m_Server.Text = Program.Config.Conn.ServerIP;
			m_Port.Value = Program.Config.Conn.ServerPort;
			//Tarefa sincronização Backoffice
			if (Program.Config.Conn.BackOfficeScheduling == 0)
			{
				SetToolTipErr(m_BackOfficeSyncTime,
				Program.Config.Conn.GetMsgStatusString(6));
			}
			else
			{
				m_BackOfficeSyncTime.Value =
				Convert.ToDecimal((TimeSpan.FromMilliseconds(Program.Config.Conn.BackOfficeScheduling)).TotalMinutes);
			}
			//Timeout
			m_TimeOut.NumericValue = Convert.ToDecimal(Program.Config.Conn.TimeOut / 1000);
			//plugin
			m_PlgName.Text = Program.Config.Company.Plugin;
			// Pathnames

			if (string.IsNullOrEmpty(m_BDpath.Text = QUAVADEX.Util.PDARegistry.BDpath))
				SetToolTipErr(m_BDpath, QUAVADEX.Util.PDARegistry.ErrMsg);
			// Licença
			m_License.Text = Program.Config.Company.Licenca;
			// Nome
			m_DevName.Text = Program.Config.Company.NomeTerminal;
			// Ordenação
			m_ChkBxOrdASC.Checked = Program.Config.Doc.OrdAsc;
			m_TpOrdLanc.SelectedIndex = Program.Config.Doc.OrdTp;
			//Retalho – Venda Ambulante
			m_FlgRetalho.Checked = Program.Config.Company.IsRetalho_VendAmbulante();

			// One flag for each price index from 0 to 9, each read from PvWithIVA with that index.
			m_FlgPv0W_IVA.Checked = Program.Config.Company.PvWithIVA(0);
			m_FlgPv1W_IVA.Checked = Program.Config.Company.PvWithIVA(1);
			m_FlgPv2W_IVA.Checked = Program.Config.Company.PvWithIVA(2);
			m_FlgPv3W_IVA.Checked = Program.Config.Company.PvWithIVA(3);
			m_FlgPv4W_IVA.Checked = Program.Config.Company.PvWithIVA(4);
			m_FlgPv5W_IVA.Checked = Program.Config.Company.PvWithIVA(5);
			m_FlgPv6W_IVA.Checked = Program.Config.Company.PvWithIVA(6);
			m_FlgPv7W_IVA.Checked = Program.Config.Company.PvWithIVA(7);
			m_FlgPv8W_IVA.Checked = Program.Config.Company.PvWithIVA(8);
			m_FlgPv9W_IVA.Checked = Program.Config.Company.PvWithIVA(9);

			//Browse keyConfiguration.
			m_NewKeyConf.Text = string.Empty;
			m_OldKeyConf.Text = string.Empty;
			m_keyConfig = Program.Config.Company.BrowseKey;
			if (m_keyConfig != (int)Keys.None)
			{
				m_OldKeyConf.Text = Program.Config.Company.BrowseKeyDescrition;
			}

			//Numeros dos Clientes a sincronizar na lista
			m_ListCliToSync.Text = Program.Config.ListCli.NrList2Sync;
			//AT - Validação WebServices
			m_NrUserAuthentAT.Text = Program.Config.Company.UserNumberATWebServicesAuthentication.ToString();
			//Utilizador a notificar - Informações sobre erros
			m_NrUserNotifErros.Text = Program.Config.Company.UserNumberNotif.ToString();
			//Load BD tables
			using (QUAVADEX.BD.BD_Base DB = new QUAVADEX.BD.BD_Base(QUAVADEX.Util.PDARegistry.DBPathFull))
			{
				// One connection is opened here and shared by all six loaders. The using block
				// disposes BD_Base after them. If one loader throws, the loaders after it do not
				// run.
				DB.OpenConnection();
				LoadTpDocEStock(DB);
				LoadTpDocSStock(DB);
				LoadMExpGeral(DB);
				LoadFatura(DB);
				LoadEncomenda(DB);
				LoadRecibo(DB);
			}
		}

		/// <summary>
		/// Lists the TBL_TpDoc types with codes from 2049 to 3047, ordered by Design. It keeps only
		/// records that are certified and do not move stock, showing each as decoded code, " - ",
		/// then design.
		/// </summary>
		private void LoadTpDocSStock(QUAVADEX.BD.BD_Base db)
		{
			BindingList<KeyValuePair<long, string>> list = new BindingList<KeyValuePair<long, string>>();
			string txt = string.Format(
			"SELECT * FROM {0} WHERE {1} BETWEEN {2} AND {3} ORDER BY {4}",
			"TBL_TpDoc",
			"TpDoc",
			2049,
			3047,
			"Design");
			using (QUAVADEX.BD.TBL.DocTpDoc tpdoc = new QUAVADEX.BD.TBL.DocTpDoc(db))
			{
				TI_PDA.BD.TBL.TBLTpDoc.Record rec = null;
				tpdoc.Load(txt);
				rec = tpdoc.First();
				while (rec != null)
				{
					if (rec.IsDocCertificado() && rec.NaoMovStock())
					{
						string design = QUAVADEX.BD.TBL.Docum.Decode((uint)rec.TpDoc) + " - " + rec.Design;
						KeyValuePair<long, string> item = new KeyValuePair<long, string>(rec.TpDoc, design);
						list.Add(item);
					}
					rec = tpdoc.Next();
				}
				// The empty key-0 entry is inserted after the loop, so it sits at index 0 ahead of
				// the Design ordering. Selecting index 0 therefore means no document type.
				list.Insert(0, new KeyValuePair<long, string>(0, string.Empty));
			}
			m_TpDocSStock.DataSource = list;
			// Selection: a linear search looks for the stored code. If it is not found,
			// Program.Config.Doc.TpDocS is set to 0 and the empty entry is selected. For example,
			// a stored 2100 that is absent from the list becomes 0.
			if (Program.Config.Doc.TpDocS != 0)
			{
				int index = -1;
				for (int i = 0; i < list.Count; i++)
				{
					if (list[i].Key == Program.Config.Doc.TpDocS)
					{
						index = i;
						break;
					}
				}
				if (index != -1)
				{
					m_TpDocSStock.SelectedIndex = index;
				}
				else
				{
					Program.Config.Doc.TpDocS = 0;
					m_TpDocSStock.SelectedIndex = 0;
				}
			}
			else
			{
				m_TpDocSStock.SelectedIndex = 0;
			}
		}

		/// <summary>
		/// Same steps as LoadTpDocSStock, but over codes 1 to 999. It keeps certified types that do
		/// move stock, and the selection comes from and resets TpDocE.
		/// </summary>
		private void LoadTpDocEStock(QUAVADEX.BD.BD_Base db)
		{
			BindingList<KeyValuePair<long, string>> list = new BindingList<KeyValuePair<long, string>>();
			string txt = string.Format(
			"SELECT * FROM {0} WHERE {1} BETWEEN {2} AND {3} ORDER BY {4}",
			"TBL_TpDoc",
			"TpDoc",
			1,
			999,
			"Design");
			using (QUAVADEX.BD.TBL.DocTpDoc tpdoc = new QUAVADEX.BD.TBL.DocTpDoc(db))
			{
				TI_PDA.BD.TBL.TBLTpDoc.Record rec = null;
				tpdoc.Load(txt);
				rec = tpdoc.First();
				while (rec != null)
				{
					if (rec.IsDocCertificado() && !rec.NaoMovStock())
					{
						string design = QUAVADEX.BD.TBL.Docum.Decode((uint)rec.TpDoc) + " - " + rec.Design;
						KeyValuePair<long, string> item = new KeyValuePair<long, string>(rec.TpDoc, design);
						list.Add(item);
					}
					rec = tpdoc.Next();
				}
				list.Insert(0, new KeyValuePair<long, string>(0, string.Empty));
			}
			m_TpDocEStock.DataSource = list;
			if (Program.Config.Doc.TpDocE != 0)
			{
				int index = -1;
				for (int i = 0; i < list.Count; i++)
				{
					if (list[i].Key == Program.Config.Doc.TpDocE)
					{
						index = i;
						break;
					}
				}
				if (index != -1)
				{
					m_TpDocEStock.SelectedIndex = index;
				}
				else
				{
					Program.Config.Doc.TpDocE = 0;
					m_TpDocEStock.SelectedIndex = 0;
				}
			}
			else
			{
				m_TpDocEStock.SelectedIndex = 0;
			}
		}

		/// <summary>
		/// Lists every TBL_MExp row ordered by Design, with no filter or decoding. Column 0 is read
		/// as Int16 and column 1 as the text, so the result depends on the column order of SELECT
		/// *.
		/// </summary>
		private void LoadMExpGeral(QUAVADEX.BD.BD_Base db)
		{
			BindingList<KeyValuePair<short, string>> list = new BindingList<KeyValuePair<short, string>>();
			string txt = string.Format(
		"SELECT * FROM {0} ORDER BY {1}",
		"TBL_MExp",
		"Design");
			using (SqlCeDataReader r = db.ExecReader(txt))
			{
				while (r.Read())
				{
					KeyValuePair<short, string> item =
					new KeyValuePair<short, string>(r.GetInt16(0), r.GetString(1));
					list.Add(item);
				}
				list.Insert(0, new KeyValuePair<short, string>(0, string.Empty));
			}
			m_MExpGeral.DataSource = list;
			// Same selection rule as the document-type loaders. A stored MExpGeral that is not in
			// the table is reset to 0.
			if (Program.Config.Company.MExpGeral != 0)
			{
				int index = -1;
				for (int i = 0; i < list.Count; i++)
				{
					if (list[i].Key == Program.Config.Company.MExpGeral)
					{
						index = i;
						break;
					}
				}

				if (index != -1)
				{
					m_MExpGeral.SelectedIndex = index;
				}
				else
				{
					Program.Config.Company.MExpGeral = 0;
					m_MExpGeral.SelectedIndex = 0;
				}
			}
			else
			{
				m_MExpGeral.SelectedIndex = 0;
			}
		}

		/// <summary>
		/// Lists TBL_TpDocPoc codes from 2049 to 3047, decoded with DocumPoc.Decode. Unlike the
		/// TBL_TpDoc loaders above it, no record flags are checked. Column 0 is read as Int64 and
		/// column 1 as the design.
		/// </summary>
		private void LoadRecibo(QUAVADEX.BD.BD_Base db)
		{
			BindingList<KeyValuePair<long, string>> list = new BindingList<KeyValuePair<long, string>>();
			string txt = string.Format(
			"SELECT * FROM {0} WHERE {1} BETWEEN {2} AND {3} ORDER BY {4}",
			"TBL_TpDocPoc",	//TPago
			"TpDocPoc",
			2049,
			3047,
			"Design");

			using (SqlCeDataReader r = db.ExecReader(txt))
			{
				while (r.Read())
				{
					long TpDoc = r.GetInt64(0);
					string design = TI_PDA.BD.TBL.DocumPoc.Decode((uint)TpDoc) + " - " + r.GetString(1);
					KeyValuePair<long, string> item = new KeyValuePair<long, string>(TpDoc, design);
					list.Add(item);
				}
				list.Insert(0, new KeyValuePair<long, string>(0, string.Empty));
			}
			m_SCutRecibo.DataSource = list;
			// A stored receipt type missing from the list is cleared in Program.Config and the
			// empty entry is selected.
			if (Program.Config.Company.TpDocRecSCutFichaTerc != 0)
			{
				int index = -1;
				for (int i = 0; i < list.Count; i++)
				{
					if (list[i].Key == Program.Config.Company.TpDocRecSCutFichaTerc)
					{
						index = i;
						break;
					}
				}

				if (index != -1)
				{
					m_SCutRecibo.SelectedIndex = index;
				}
				else
				{
					Program.Config.Company.TpDocRecSCutFichaTerc = 0;
					m_SCutRecibo.SelectedIndex = 0;
				}
			}
			else
			{
				m_SCutRecibo.SelectedIndex = 0;
			}
		}

		/// <summary>
		/// Lists TBL_TpDoc codes from 10241 to 11239 for the order shortcut, read directly through
		/// a data reader with no certification or stock filter.
		/// </summary>
		private void LoadEncomenda(QUAVADEX.BD.BD_Base db)
		{
			BindingList<KeyValuePair<long, string>> list = new BindingList<KeyValuePair<long, string>>();
			string txt = string.Format(
			"SELECT * FROM {0} WHERE {1} BETWEEN {2} AND {3} ORDER BY {4}",
			"TBL_TpDoc",
			"TpDoc",
			10241,
			11239,
			"Design");

			using (SqlCeDataReader r = db.ExecReader(txt))
			{
				while (r.Read())
				{
					long TpDoc = r.GetInt64(0);
					string design = QUAVADEX.BD.TBL.Docum.Decode((uint)TpDoc) + " - " + r.GetString(1);
					KeyValuePair<long, string> item = new KeyValuePair<long, string>(TpDoc, design);
					list.Add(item);
				}
				list.Insert(0, new KeyValuePair<long, string>(0, string.Empty));
			}

			m_SCutEncomenda.DataSource = list;
			// A stored order type missing from the list is reset to 0 in Program.Config.
			if (Program.Config.Company.TpDocEncSCutFichaTerc != 0)
			{
				int index = -1;
				for (int i = 0; i < list.Count; i++)
				{
					if (list[i].Key == Program.Config.Company.TpDocEncSCutFichaTerc)
					{
						index = i;
						break;
					}
				}

				if (index != -1)
				{
					m_SCutEncomenda.SelectedIndex = index;
				}
				else
				{
					Program.Config.Company.TpDocEncSCutFichaTerc = 0;
					m_SCutEncomenda.SelectedIndex = 0;
				}
			}
			else
			{
				m_SCutEncomenda.SelectedIndex = 0;
			}
		}

		/// <summary>
		/// Lists TBL_TpDoc codes from 4097 to 5095 for the invoice shortcut, built and selected the
		/// same way as LoadEncomenda.
		/// </summary>
		private void LoadFatura(QUAVADEX.BD.BD_Base db)
		{
			BindingList<KeyValuePair<long, string>> list = new BindingList<KeyValuePair<long, string>>();
			string txt = string.Format(
			"SELECT * " +
			"FROM {0} " +
			"WHERE {1} " +
			"BETWEEN {2} AND {3} " +
			"ORDER BY {4}",
			"TBL_TpDoc",
			"TpDoc",
			4097,
			5095,
			"Design");

			using (SqlCeDataReader r = db.ExecReader(txt))
			{
				while (r.Read())
				{
					long TpDoc = r.GetInt64(0);
					string design = QUAVADEX.BD.TBL.Docum.Decode((uint)TpDoc) + " - " + r.GetString(1);
					KeyValuePair<long, string> item = new KeyValuePair<long, string>(TpDoc, design);
					list.Add(item);
				}
				list.Insert(0, new KeyValuePair<long, string>(0, string.Empty));
			}
			m_SCutFatura.DataSource = list;
			// A stored invoice type missing from the list is reset to 0 in Program.Config.
			if (Program.Config.Company.TpDocFatSCutFichaTerc != 0)
			{
				int index = -1;
				for (int i = 0; i < list.Count; i++)
				{
					if (list[i].Key == Program.Config.Company.TpDocFatSCutFichaTerc)
					{
						index = i;
						break;
					}
				}

				if (index != -1)
				{
					m_SCutFatura.SelectedIndex = index;
				}
				else
				{
					Program.Config.Company.TpDocFatSCutFichaTerc = 0;
					m_SCutFatura.SelectedIndex = 0;
				}
			}
			else
			{
				m_SCutFatura.SelectedIndex = 0;
			}
		}

		/// <summary>
		///ENTER->Guardar config & Clear->Sair 
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		protected override void m_tBarWinMenuBottom_ItemEntered(object sender, EventArgs e)
		{
			//guarda na configuração
			if (m_tBarWinMenuBottom.SelectedIndex < 0)
				return;
			//Retira o foco de edição (se estiver a editar em algum item) e avisa das alterações.
			m_dtV.Focus();
			//NOTA: é a base form class que valida e fecha a forms

			bool res;
			// Calling m_dtV.Focus beforehand ends any edit in progress, so the edited value is in
			// its item before SaveConfig reads it. A negative SelectedIndex means no toolbar entry
			// is selected, and the method returns before that.
			switch ((TBarBottom)m_tBarWinMenuBottom.SelectedIndex)
			{
				// Saving reports success or failure and leaves the form open, so errors can be
				// corrected and saved again.
				case TBarBottom.iRight: //guarda na configuração
					res = SaveConfig();
					if (res == true)
					{
						TI_PDA.Msg.MsgBox.Info("Configuração atualizada.");
					}
					else
					{
						TI_PDA.Msg.MsgBox.Err("Verificar erros de configuração!");
					}
					break;

				default:
					// Every other toolbar entry is passed to the base handler.
					base.m_tBarWinMenuBottom_ItemEntered(sender, e);	//Sai da config
					break;
			}
		}

		#endregion Protected methods

	}
}
#pragma warning restore 1701, 1702
