/*
 * Runs line entry for a document form: tab changes set the bottom toolbar icons and refresh header
 * totals, and grid selection events drive the editing of document lines. Before the grid moves
 * focus, m_sg_SelectionChanging commits the cell being left and reacts to the cell being entered,
 * so the focus moves themselves are the workflow's steps. Leaving the code cell creates a pending
 * line through m_Lan.Create. Leaving the quantity or price cell parses and validates the value,
 * and entering the end column inserts or updates the line and recomputes the header. m_LanRecord
 * and m_update carry the pending line between events, CancelLan resets them, and BindRow copies
 * the record into the grid row after each change.
 */
using System;
using System.Windows.Forms;
using Resco.Controls.AdvancedComboBox;
using Resco.Controls.DetailView;
using Resco.Controls.KeyboardPro;
using Resco.Controls.SmartGrid;
using TI_PDA.BD.TBL;
using TI_PDA.Msg;
using TI_PDA.Util;

namespace DraneTia.Forms
{
  using Forms = global::System.Windows.Forms;
  using QUAVADEXFrm = global::QUAVADEX.Forms;
  
  public partial class Form_DocLan : QUAVADEXFrm.Form_Base
  {
		/// <summary>
		/// Each tab index decides which bottom toolbar icons are visible and which command and
		/// label the left bottom item gets. The lines tab may also create the document before any
		/// line can be entered.
		/// </summary>
		private void m_tbP_SelectedIndexChanged(object sender, EventArgs e)
		{
      switch (m_tbP.SelectedIndex)
      {
        case 0:	// Documento
          ShowTbarBottomIcon(QUAVADEXFrm.Form_Base.TBarBottom.iRight, false);
          ShowTbarBottomIcon(QUAVADEXFrm.Form_Base.TBarBottom.iKB, true);
          ShowTbarBottomIcon(QUAVADEXFrm.Form_Base.TBarBottom.iLeft, true);
          SetLeftBottomItem("m_Save", "Gravar");
          // Total and tax fields are refreshed only when a header record exists; before the
          // document is created these controls are left as they are.
          if (m_HeaderRecord != null)
          {
            m_dvHiTotBrut.Value = m_HeaderRecord.TotBruto;
            m_dvHiTotDoc.Value = m_HeaderRecord.TotDoc;
            m_dvHiIncid0.Value = m_HeaderRecord.IvaIncid0;
            m_dvHiIncid1.Value = m_HeaderRecord.IvaIncid1;
            m_dvHiIncid2.Value = m_HeaderRecord.IvaIncid2;
            m_dvHiIncid3.Value = m_HeaderRecord.IvaIncid3;
            m_dvHiIncid4.Value = m_HeaderRecord.IvaIncid4;
            m_idvHiIvavalor0.Value = m_HeaderRecord.IvaValor0;
            m_idvHiIvavalor1.Value = m_HeaderRecord.IvaValor1;
            m_idvHiIvavalor2.Value = m_HeaderRecord.IvaValor2;
            m_idvHiIvavalor3.Value = m_HeaderRecord.IvaValor3;
            m_idvHiIvavalor4.Value = m_HeaderRecord.IvaValor4;
          }
          break;

        case 2:	// Linhas
          SetLeftBottomItem("m_Opt", "Opções");
          // Line commands are offered only once a header record exists.
          ShowTbarBottomIcon(QUAVADEXFrm.Form_Base.TBarBottom.iRight, m_HeaderRecord != null);
          ShowTbarBottomIcon(QUAVADEXFrm.Form_Base.TBarBottom.iKB, m_HeaderRecord != null);
          ShowTbarBottomIcon(QUAVADEXFrm.Form_Base.TBarBottom.iLeft, m_HeaderRecord != null);
          // With no document id and no header record, the document is created on entry to the
          // lines tab. If CriaDocumento fails, the tab goes back to the header and this handler
          // stops, so the user cannot stay on the lines tab without a document.
          if (m_aidoc == 0 && m_HeaderRecord == null)
          {
            if (!CriaDocumento())
            {
              m_tbP.SelectedIndex = (int)TabIdx.Hdr;
              return;
            }
            // Visibility is recomputed after the creation call, so it reflects m_HeaderRecord as
            // it stands afterwards.
            ShowTbarBottomIcon(QUAVADEXFrm.Form_Base.TBarBottom.iRight, m_HeaderRecord != null);
            ShowTbarBottomIcon(QUAVADEXFrm.Form_Base.TBarBottom.iKB, m_HeaderRecord != null);
            ShowTbarBottomIcon(QUAVADEXFrm.Form_Base.TBarBottom.iLeft, m_HeaderRecord != null);
          }
          break;

        case 1:	// Header
          m_dvHiDtDocum.SetFocus();
          ShowTbarBottomIcon(QUAVADEXFrm.Form_Base.TBarBottom.iRight, false);
          ShowTbarBottomIcon(QUAVADEXFrm.Form_Base.TBarBottom.iKB, false);
          ShowTbarBottomIcon(QUAVADEXFrm.Form_Base.TBarBottom.iLeft, false);
          // The history control is enabled only when both the header record and the line handler
          // exist.
          m_dvTiDocHistory.Enabled = m_HeaderRecord != null && m_Lan != null;
          break;
        case 3: //Anexos
          SetLeftBottomItem("m_Opt", "Opções");
          ShowTbarBottomIcon(QUAVADEXFrm.Form_Base.TBarBottom.iRight, false);
          ShowTbarBottomIcon(QUAVADEXFrm.Form_Base.TBarBottom.iKB, false);
          ShowTbarBottomIcon(QUAVADEXFrm.Form_Base.TBarBottom.iLeft, true); 
            break;
        case 4: //Logistica
            SetLeftBottomItem("m_Save", "Gravar"); 
            ShowTbarBottomIcon(QUAVADEXFrm.Form_Base.TBarBottom.iRight, false);
            ShowTbarBottomIcon(QUAVADEXFrm.Form_Base.TBarBottom.iKB, true);
            ShowTbarBottomIcon(QUAVADEXFrm.Form_Base.TBarBottom.iLeft, true); 
          break;
          
      }
    }

		/// <summary>
		/// In regularization documents the quantity is negative, so the displayed text starts with
		/// a minus sign. Moving the caret one place right puts it after that sign.
		/// </summary>
		private void m_sg_SelectionChanged(object sender, EventArgs e)
		{
			// Assigned or paid documents are not editable, so no caret adjustment is made.
			if (m_isDocAssigned || m_isDocPago)
				return;
			if (m_isRegularizacao)
			{
				if (m_sg.ActiveColumnIndex == c_qtd.Index && m_LanRecord != null && m_LanRecord.Qtd < 0)
				{
					Forms.TextBox tb = m_sg.EditingTextBox;
					tb.SelectionStart++;
				}
			}
		}
		
    /// <summary>
    /// Fires before the grid changes cell, with the old and new row and column in e. The branches
    /// on the old column commit what was typed, and the branches on the new column open dialogs or
    /// save the line. Setting e.Cancel keeps focus on the old cell.
    /// </summary>
    private void m_sg_SelectionChanging(object sender, SelectionChangingEventArgs e)
    {
			// The end column is made editable again on every move; the branch below locks it when
			// the code column shows descriptions.
			c_End.EditMode = EditMode.EditOnEnter;
			if (m_isDocAssigned || m_isDocPago)
				return;
			// Only the last row, which is the new-line row, has editable quantity and price; rows
			// already in the grid keep these columns read-only.
			if (e.NewActiveRowIndex != m_sg.Rows.Count - 1)
			{
					c_qtd.EditMode = EditMode.ReadOnly;
					c_unib.EditMode = EditMode.ReadOnly;
			}
			else
			{
				c_qtd.EditMode = EditMode.EditOnEnter;
				if (m_PodeModificarPrecoSugerido)
					c_unib.EditMode = EditMode.EditOnEnter;
				else
					c_unib.EditMode = EditMode.ReadOnly;
        
        // On entry documents the user also needs cost-price permission to edit the unit price,
        // whatever m_PodeModificarPrecoSugerido says.
        if (m_isDocEntrada && !Program.CurrUser.IsPrcCustoEnabled())
          c_unib.EditMode = EditMode.ReadOnly;
				
        // Without permission to insert lines the code column is locked and processing stops here,
        // so no line is created from the new row.
        if (!m_PodeInserirLinhas)
				{
					c_codart.EditMode = EditMode.ReadOnly;
					return;
				}
			}
			// While the code column is bound to Design instead of CodArt, every edit column is
			// locked and no line logic runs.
			if (!m_IsHeaderCodArt)
			{
				c_codart.EditMode = EditMode.ReadOnly;
        c_qtd.EditMode = EditMode.ReadOnly;
        c_unib.EditMode = EditMode.ReadOnly;
				c_End.EditMode = EditMode.ReadOnly;
				return;
			}
			// Moving to another row directly from the code cell abandons the pending line. If the
			// row being left is the new-line row, its cells and editing text are also cleared.
			if (e.OldActiveRowIndex != e.NewActiveRowIndex && e.OldActiveColumnIndex == c_codart.Index)
			{
        m_LanRecord = null;
				m_update = false;
				if (e.OldActiveRowIndex == m_sg.Rows.Count - 1)
				{
					m_sg.ClearRow(e.OldActiveRowIndex);
					m_sg.EditingTextBox.Text = string.Empty;
					m_LanRecord = null;
				}
				m_sg.EndEdit();
			}
      // The old-column branches below commit a value only when focus stays in the same row.
      if (e.OldActiveRowIndex == e.NewActiveRowIndex)
			{
				Row row = m_sg.SelectedCell.Row;
				if (e.OldActiveColumnIndex == c_codart.Index)
				{
					// Articles are looked up only in the last row; the -1 test covers an empty
					// grid, where Count - 1 is also -1.
					if (e.NewActiveRowIndex == m_sg.Rows.Count - 1 && e.NewActiveRowIndex != -1)
					{
						string codArt = row["CodArt"].ToString();
            // A new record is created only when none is pending or the typed code differs from the
            // loaded article, so leaving the cell again with the same code keeps the pending
            // edits.
            if (m_LanRecord == null || codArt != m_Lan.ArtRecord.CodArt)
            {
              codArt = row["CodArt"].ToString();
              m_LanRecord = m_Lan.Create(codArt);
              if (m_LanRecord == null)
              {
                // Create reports failure through ErrCode. At -10 the user is offered the article
                // creation dialog, and at -8 only the message is shown, leaving m_movauto as it
                // is. Any other code also resets m_movauto.
                if (m_Lan.ErrCode == -10)
                {
                  if (MsgBox.YesAnswer("Artigo inexistente. Criar?"))
                  {
                    // A nonzero AI_Art after the dialog means an article was created, and the line
                    // is then built from that id. Zero abandons the line through CancelLan.
                    using (Form_ArtCreate_Lan f = new Form_ArtCreate_Lan(m_dbLan, codArt))
                    {
                      f.ShowDialog();
                      if (f.AI_Art != 0)
                      {
                        m_LanRecord = m_Lan.Create(f.AI_Art);
                        if (m_LanRecord == null)
                        {
                          m_movauto = new MovAuto(); // limpa as variaveis
                          MsgBox.Info(m_Lan.ErrMsg);
                          e.Cancel = true;
                          return;
                        }
                      }
                      else
                      {
                        CancelLan(e);
                        return;
                      }
                    }
                  }
                  else
                  {
                    m_movauto = new MovAuto(); // limpa as variaveis
                    e.Cancel = true;
                    return;
                  }
                }
                else if (m_Lan.ErrCode == -8)
                {
                  MsgBox.Info(m_Lan.ErrMsg);
                  e.Cancel = true;
                  return;
                }
                else
                {
                  m_movauto = new MovAuto(); // limpa as variaveis
                  MsgBox.Info(m_Lan.ErrMsg);
                  e.Cancel = true;
                  return;
                }
              }
            }
            // The editing box is set to the code stored on the article record rather than the text
            // that was typed.
            if (m_LanRecord != null)
            {
              m_sg.EditingTextBox.Text = m_Lan.ArtRecord.CodArt;
              BindRow(row);
            }
          }
        }
        else if (e.OldActiveColumnIndex == c_qtd.Index)
        {
          // The quantity cell accepts "qty+bonus": "10+2" gives quantity 10 and bonus 2. A part
          // that fails to parse, or a missing bonus part, keeps the record's current value.
          if (m_LanRecord != null)
          {
            decimal[] iQtds = new decimal[] { m_LanRecord.Qtd, m_LanRecord.QtdBonus };
            string[] strQtds = row["Qtd"].ToString().Split(new char[] { '+' });
            try
            {
              iQtds[0] = convert.ToDecimal(strQtds[0]);
            }
            catch
            {
            }
            if (strQtds.Length > 1)
            {
              try
              {
                iQtds[1] = convert.ToDecimal(strQtds[1]);
              }
              catch
              {
              }
            }
            decimal qtd = iQtds[0];
            // The bonus is forced to 0 when the user may not assign bonuses.
            decimal qtdBonus = m_PodeAtribuirBonus ? iQtds[1] : 0;

            // Regularization quantities are negative, so a positive quantity prompts a sign flip.
            // Afterwards, a zero quantity with zero bonus on both the input and the record
            // defaults to 1, or to -1 for regularizations.
            if (m_isRegularizacao && qtd > 0)
            {
              if (MsgBox.YesAnswer("A quantidade tem sinal contrário ao do documento.Deseja corrigir?"))
                qtd = qtd * (-1);
            }

			//Qtds
			if (qtd == 0 &&
				qtdBonus == 0 &&
				m_LanRecord.QtdBonus == 0)
				qtd = (m_isRegularizacao ? -1 : 1);

            // The format has DecQtd decimal places; with DecQtd 3 it becomes "#,0.000".
            string decFormat = new string('0', Program.Config.Company.DecQtd);
            decFormat = "#,0." + decFormat;
            m_sg.EditingTextBox.Text = qtd.ToString(decFormat, convert.nfi);
            // The negative-stock check applies only to document types that move stock, do not
            // allow negative stock and are not orders.
            if (m_Header.TpDocRecord.MovimentaStock() && !m_Header.TpDocRecord.MovStockNeg() && !m_Header.TpDocRecord.IsDocEncomenda())
            {
              // For a saved line, its previous quantity is first taken back out of the stock and
              // then the new one is applied. Example: stock 5, saved 3+0, new 10+0, m_qmf -1 gives
              // 5 - 3*(-1) = 8, then 8 + 10*(-1) = -2, which is blocked.
              if (this.m_update)
              {
                decimal stk = m_Lan.ArtRecord.Qtd;
                decimal lastQtd = m_Lan.GetLastQtd(m_LanRecord.AI_Lan);
                decimal lastQtdBonus = m_Lan.GetLastQtdBonus(m_LanRecord.AI_Lan);
                stk = stk - (lastQtd + lastQtdBonus) * m_qmf;
                stk = stk + (qtd + qtdBonus) * m_qmf;

                // Only moves to a column further right are blocked, so the user can still move
                // left to correct the value.
                if (stk < 0 && e.OldActiveColumnIndex < e.NewActiveColumnIndex)
                {
                  MsgBox.Info(string.Format("O artigo {0}, com a presente quantidade de saída {1} e saldo disponível {2} ficará com saldo negativo.", m_Lan.ArtRecord.CodArt, qtd + qtdBonus, m_Lan.ArtRecord.Qtd));
                  e.Cancel = true;
                  return;
                }
              }
              else
              {
                decimal stk = m_Lan.ArtRecord.Qtd;
                stk = stk + (qtd + qtdBonus) * m_qmf;
                if (stk < 0 && e.OldActiveColumnIndex < e.NewActiveColumnIndex)
                {
                  MsgBox.Info(string.Format("O artigo {0}, com a presente quantidade de saída {1} e saldo disponível {2} ficará com saldo negativo.", m_Lan.ArtRecord.CodArt, qtd + qtdBonus, m_Lan.ArtRecord.Qtd));
                  e.Cancel = true;
                  return;
                }
              }
            }
            // The record receives the values only after every check has passed.
            m_LanRecord.Qtd = qtd;
            m_LanRecord.QtdBonus = qtdBonus;

			BindRow(row);
		  }
        }
        else if (e.OldActiveColumnIndex == c_unib.Index)
        {
          // The price is reformatted to DecPrec places only when the column is editable.
          if (m_LanRecord != null)
          {
            decimal uniB = convert.ToDecimal(row["UniB"]);
            if (c_unib.EditMode != EditMode.ReadOnly)
            {
              string decFormat = new string('0', Program.Config.Company.DecPrec);
              decFormat = "#,0." + decFormat;
              m_sg.EditingTextBox.Text = uniB.ToString(decFormat, convert.nfi);
            }
            // When TxIVA is negative the grid shows UniBIVA (see BindRow), so UniB is overwritten
            // only when the entered value differs from the rounded UniBIVA. An unchanged display
            // value therefore does not replace the stored UniB.
            if (m_LanRecord.TxIVA >= 0)
              m_LanRecord.UniB = uniB;
            else//no caso de iva de consume, fazer o controle atraves do uniBIVA...
            {
              if (m_LanRecord.UniBIVA != convert.RoundX(uniB, Program.Config.Company.DecPrec))
                m_LanRecord.UniB = uniB;
            }
            BindRow(row);
          }
        }
      }
      {
        // The branches below react to the column being entered, whether or not the row changed.
        if (e.NewActiveColumnIndex == c_qtd.Index)
        {
          // Articles with a UnL_CodUnL and no active flag get the Form_UnL_Lan dialog. Cancelling
          // it abandons the line; otherwise the record's quantity is written into the cell.
          if (m_LanRecord != null && !string.IsNullOrEmpty(m_Lan.ArtRecord.UnL_CodUnL) && !m_Lan.ArtRecord.HasActiveFlag())
          {
            using (Form_UnL_Lan f = new Form_UnL_Lan(m_LanRecord, m_Lan.ArtRecord))
            {
              f.ShowDialog();
              if (f.Cancel)
                CancelLan(e);
              else
                m_sg.SelectedCell.Row["Qtd"] = m_LanRecord.Qtd;
            }
          }
          else if (m_LanRecord != null && m_Lan.ArtRecord.HasAgrFlag() && !m_Lan.IsEncomenda)
          {
            // For Agr-flagged articles outside orders, the line is inserted first with
            // Insert(true) so the dialog works on a saved line. m_update then becomes true, so the
            // end column later updates rather than inserts.
            if (!m_update)
            {
              m_LanRecord = m_Lan.Insert(true);
              if (m_LanRecord == null)
              {
                MsgBox.Err(m_Lan.ErrMsg);
                CancelLan(e);
                return;
              }
              m_update = true;
            }

            using (Form_DocLanAgr f = new Form_DocLanAgr(Ctx.Edit, m_dbLan,
                                      m_Header,
                                      m_HeaderRecord,
                                      m_Lan,
                                      m_LanRecord,
                                      m_Lan.ArtRecord))
            {
              decimal bkp_LanQtd = m_LanRecord.Qtd;
              f.ShowDialog();
              // After the dialog, totals are recalculated and the record is replaced by the result
              // of CalcTotal.
              m_LanRecord = m_Lan.CalcTotal();
              if (m_Lan.IsEncomenda && !m_Lan.HasLanAgr())
              {
                m_LanRecord.Qtd = bkp_LanQtd;
              }
              BindRow(m_sg.SelectedCell.Row);
              // A zero total quantity after the dialog deletes the line. In the last row the line
              // is cancelled; otherwise the grid row is removed and focus goes to the code cell of
              // the last row. The header is recomputed in both cases.
              if (m_LanRecord.Qtd + m_LanRecord.QtdBonus == 0)
              {
                if (!m_Lan.IsEncomenda || !m_update)
                {
                  if (m_Lan.Delete(DocBase.DeleteMode.ByUser))
                  {
                    if (m_sg.ActiveRowIndex == m_sg.Rows.Count - 1)
                      CancelLan(e);
                    else
                    {
                      m_sg.EndEdit();
                      m_sg.RemoveRowAt(m_sg.ActiveRowIndex);
                      m_sg.ActivateCell(m_sg.Rows.Count - 1, c_codart.Index);
                    }
                    m_HeaderRecord = m_Header.Update();
                    SetTotBrutoLbl(m_HeaderRecord.TotDoc);
                  }
                  else
                    MsgBox.Err(m_Lan.ErrMsg);
                  return;
                }
              }
              if (!e.Cancel)
              {
                // The detail dialog follows. On OK the row is rebound, and extra observation
                // records are kept only when the article's TabCpAdicArt is above 0.
                using (Form_LanDetail dlgLanDetail = new Form_LanDetail(m_Lan, m_LanRecord, m_Lan.ArtRecord, m_Header))
                {
                  dlgLanDetail.ShowDialog();
                  if (dlgLanDetail.DialogResult == DialogResult.OK)
                  {
                    BindRow(m_sg.SelectedCell.Row);
                    if (m_Lan.ArtRecord.TabCpAdicArt > 0)
                      m_Lan.LstDocObs = dlgLanDetail.GetDocObsRecords();
                    else
                      m_Lan.LstDocObs = null;
                  }
                }
              }
              // Focus skips the quantity column and goes to the next one.
              if (!e.Cancel)
                m_sg.ColumnToActivate = e.NewActiveColumnIndex + 1;
            }
          }
          else if (m_LanRecord != null && m_Lan.ArtRecord.HasAgrFlag() && m_Lan.IsEncomenda && m_update)
          {
            // An already saved order line with the Agr flag goes straight to the detail dialog,
            // without the Agr dialog.
            using (Form_LanDetail dlgLanDetail = new Form_LanDetail(m_Lan, m_LanRecord, m_Lan.ArtRecord, m_Header))
            {
              dlgLanDetail.ShowDialog();
              if (dlgLanDetail.DialogResult == DialogResult.OK)
              {
                BindRow(m_sg.SelectedCell.Row);
                if (m_Lan.ArtRecord.TabCpAdicArt > 0)
                  m_Lan.LstDocObs = dlgLanDetail.GetDocObsRecords();
                else
                  m_Lan.LstDocObs = null;
              }
            }
            if (!e.Cancel)
              m_sg.ColumnToActivate = e.NewActiveColumnIndex + 1;
          }
          else if (m_LanRecord != null && !m_Lan.ArtRecord.HasAgrFlag() && m_Lan.ArtRecord.NrFormulaMovimentacao != 0 && !m_update)
          {
            // Unsaved articles with a movement formula number look up the formula; a NrFormula of
            // 0 means none was found, and the line is abandoned.
            TBLFormulaMovimentacaoArtigo.RecordEx rex = m_Lan.HndFormulaMovimentacaoArtigo.GetByNrMov(m_Lan.ArtRecord.NrFormulaMovimentacao);
            if (rex.NrFormula == 0)
            {
              MsgBox.Err("A tabela de movimentação de artigos não foi sincronizada ou o código de movimentação desse artigo não existe na tabela.");
              CancelLan(e);
              return;
            }
            // If the line has no QtdMed0 but the article has measures, the formula starts from the
            // article's QtdMed1..6 with multiplier 1. Otherwise the line's own values are used,
            // with each 0 replaced by 1; for example QtdMed2 = 0 starts ValVarB at 1.
            if (m_LanRecord.QtdMed0 == 0 && m_Lan.ArtRecord.HasQtdMed())
            //no caso de não ser possivel carregar QtdMed0, considerar 1 * artigo.QtdMed.
            {
              rex.ValQtdMult = 1;
              rex.ValVarA = m_Lan.ArtRecord.QtdMed1;
              rex.ValVarB = m_Lan.ArtRecord.QtdMed2;
              rex.ValVarC = m_Lan.ArtRecord.QtdMed3;
              rex.ValVarD = m_Lan.ArtRecord.QtdMed4;
              rex.ValVarE = m_Lan.ArtRecord.QtdMed5;
              rex.ValVarF = m_Lan.ArtRecord.QtdMed6;
            }
            else
            {
              rex.ValQtdMult = m_LanRecord.QtdMed0 == 0 ? 1 : m_LanRecord.QtdMed0;
              rex.ValVarA = m_LanRecord.QtdMed1 == 0 ? 1 : m_LanRecord.QtdMed1;
              rex.ValVarB = m_LanRecord.QtdMed2 == 0 ? 1 : m_LanRecord.QtdMed2;
              rex.ValVarC = m_LanRecord.QtdMed3 == 0 ? 1 : m_LanRecord.QtdMed3;
              rex.ValVarD = m_LanRecord.QtdMed4 == 0 ? 1 : m_LanRecord.QtdMed4;
              rex.ValVarE = m_LanRecord.QtdMed5 == 0 ? 1 : m_LanRecord.QtdMed5;
              rex.ValVarF = m_LanRecord.QtdMed6 == 0 ? 1 : m_LanRecord.QtdMed6;
            }
            using (Form_LanMovMultidimensionalInput f = new Form_LanMovMultidimensionalInput(this, m_Lan.ArtRecord.Design, rex))
            {
              f.ShowDialog();
              if (f.DialogResult == DialogResult.OK)
              {
                // On OK the computed quantity and every formula input are copied back to the line,
                // so reopening the formula starts from them.
                m_LanRecord.Qtd = f.FormulaMovRecord.Qtd;
                m_LanRecord.QtdMed0 = f.FormulaMovRecord.ValQtdMult;
                m_LanRecord.QtdMed1 = f.FormulaMovRecord.ValVarA;
                m_LanRecord.QtdMed2 = f.FormulaMovRecord.ValVarB;
                m_LanRecord.QtdMed3 = f.FormulaMovRecord.ValVarC;
                m_LanRecord.QtdMed4 = f.FormulaMovRecord.ValVarD;
                m_LanRecord.QtdMed5 = f.FormulaMovRecord.ValVarE;
                m_LanRecord.QtdMed6 = f.FormulaMovRecord.ValVarF;
                BindRow(m_sg.SelectedCell.Row);

                // The stock check is the same as for the quantity cell, but no previous quantity
                // is taken back, since only unsaved lines reach this branch.
                if (m_Header.TpDocRecord.MovimentaStock() && !m_Header.TpDocRecord.MovStockNeg() && !m_Header.TpDocRecord.IsDocEncomenda())
                {
                  decimal stk = m_Lan.ArtRecord.Qtd;
                  stk = stk + (m_LanRecord.Qtd + m_LanRecord.QtdBonus) * m_qmf;
                  if (stk < 0 && e.OldActiveColumnIndex < e.NewActiveColumnIndex)
                  {
                    MsgBox.Info(string.Format("O artigo {0}, com a presente quantidade de saída {1} e saldo disponível {2} ficará com saldo negativo.", m_Lan.ArtRecord.CodArt, m_LanRecord.Qtd + m_LanRecord.QtdBonus, m_Lan.ArtRecord.Qtd));
                    CancelLan(e);
                    return;
                  }
                }
                // Focus then skips the quantity column in the direction of travel.
                m_sg_SelectionChangingMove(true, e);
              }
              else
              {
                CancelLan(e);
                return;
              }
            }
          }
        }
        else if (e.NewActiveColumnIndex == c_unib.Index)
        {
          // The price column is skipped in the direction of travel when it is read-only.
          m_sg_SelectionChangingMove(c_unib.EditMode == EditMode.ReadOnly, e);
        }
        else if (e.NewActiveColumnIndex == c_End.Index)
        {
          // The end column saves only when both a pending line and a header record exist.
          if (m_LanRecord == null || m_HeaderRecord == null)
            return;
          // Editing is ended first. The observation dialog, and for regularizations the
          // invoice-link dialog, run before the line is saved.
          m_sg.EndEdit();
          ShowLanDocObs();
          if (m_isRegularizacao)
          {
            ShowLigFatura();
          }
          // New lines are inserted and saved lines updated. Either way the header is recomputed
          // and the total label refreshed.
          if (!this.m_update)
          {
            m_LanRecord = m_Lan.Insert(false);
            if (m_LanRecord == null)
            {
              m_movauto = new MovAuto(); // limpa as variaveis
              MsgBox.Err(m_Lan.ErrMsg);
              CancelLan(e);
              return;
            }
            // When the article has automatic movement, m_movauto keeps this line's article,
            // quantity and the movement settings so that a follow-up line can be created in the
            // next row.
            if (m_Lan.ArtRecord.HasMovAuto())
            {
              m_movauto = new MovAuto();
              m_movauto.PrevAI_Art = m_LanRecord.AI_Art;
              m_movauto.PrevQtd = m_LanRecord.Qtd;
              m_movauto.PrevTpMovAuto = m_Lan.ArtRecord.TpMovAuto;
              m_movauto.TpMovAuto = m_Lan.ArtRecord.TpMovAuto;
              m_movauto.CodMovAuto = m_Lan.ArtRecord.CodMovAuto;
              m_movauto.MultQtdOferta = m_Lan.ArtRecord.MultQtdOferta;
              m_movauto.QtdOferta = m_Lan.ArtRecord.QtdOferta;
            }
            else
              m_movauto = new MovAuto(); // limpa as variaveis
            // The saved line id is written into the row so that later edits of this row find the
            // line.
            m_sg.SelectedCell.Row["AI_Lan"] = m_LanRecord.AI_Lan;
            m_HeaderRecord = m_Header.Update();
            SetTotBrutoLbl(m_HeaderRecord.TotDoc);
          }
          else
          {
            m_LanRecord = m_Lan.Update();
            if (m_LanRecord == null)
            {
              MsgBox.Err(m_Lan.ErrMsg);
              CancelLan(e);
              return;
            }
            m_HeaderRecord = m_Header.Update();
            SetTotBrutoLbl(m_HeaderRecord.TotDoc);
          }
          // A new empty row is added only when the last row holds a code; otherwise focus returns
          // to the code cell of the last row.
          object codArt = m_sg.Rows[m_sg.Rows.Count - 1][m_sg.Columns[c_codart.Index].Name];
          if (codArt != null && codArt.ToString() != string.Empty)
          {
            m_sg.AddEmptyRow();
            if (!m_update && !m_Lan.ArtRecord.HasAgrFlag())
            {
              // An m_movauto that differs from a fresh instance triggers an automatic follow-up
              // line in the new row for the CodMovAuto article.
              if (!m_movauto.Equals(new MovAuto()))
              {
                Row r = m_sg.Rows[m_sg.Rows.Count - 1];
                string codArt2 = m_movauto.CodMovAuto;
                m_sg.EditingTextBox.Text = codArt2;
                r["CodArt"] = codArt2;
                m_LanRecord = m_Lan.Create(codArt2);
                if (m_LanRecord == null)
                {
                  m_movauto = new MovAuto(); // limpa as variaveis
                  MsgBox.Info(m_Lan.ErrMsg);
                  e.Cancel = true;
                  return;
                }
                else
                {
                  // PrevTpMovAuto sets the follow-up quantity. At 1 the quantity is PrevQtd times
                  // QtdEmb, so 2 * 12 = 24; at 2 it is PrevQtd divided by QtdEmb, so 24 / 12 = 2,
                  // or 0 when QtdEmb is 0. At 3 the bonus counts whole multiples: PrevQtd 7,
                  // MultQtdOferta 3 and QtdOferta 1 give 2 * 1 = 2.
                  if (m_movauto.PrevTpMovAuto == 1)
                  {
                    m_LanRecord.Qtd = m_movauto.PrevQtd * m_Lan.ArtRecord.QtdEmb;
                  }
                  if (m_movauto.PrevTpMovAuto == 2)
                  {
                    m_LanRecord.Qtd = m_Lan.ArtRecord.QtdEmb == 0 ? 0 : m_movauto.PrevQtd / m_Lan.ArtRecord.QtdEmb;
                  }
                  if (m_movauto.PrevTpMovAuto == 3)
                  {
                    int oferta = m_movauto.MultQtdOferta == 0 ? 0 : (int)(m_movauto.PrevQtd / m_movauto.MultQtdOferta);
                    m_LanRecord.QtdBonus = oferta * m_movauto.QtdOferta;
                  }
                  // Returning here leaves the follow-up line pending with m_update false, so it is
                  // inserted when the user reaches the end column.
                  BindRow(r);
                  m_update = false;
                  return;
                }
              }
            }
          }
          else
          {
            m_sg.RowToActivate = m_sg.Rows.Count - 1;
            m_sg.ColumnToActivate = c_codart.Index;
          }
          // The pending state is cleared after saving so the next row starts fresh.
          m_LanRecord = null;
          m_update = false;
        }
      }
    }
    /// <summary>
    /// Copies the pending record into the grid row. A null row is ignored, but m_LanRecord and
    /// m_Lan.ArtRecord must not be null.
    /// </summary>
    private void BindRow(Row r)
    {
      if (r == null)
        return;
      // Bonus-only lines, with zero quantity and nonzero bonus, have iUniB set to 0 on the record
      // itself, not only in the row.
      if (m_LanRecord.Qtd == 0 && m_LanRecord.QtdBonus != 0)
      {
        m_LanRecord.iUniB = 0;
      }
      r["CodArt"] = m_Lan.ArtRecord.CodArt;
      r["AI_Lan"] = m_LanRecord.AI_Lan;
      r["AI_Art"] = m_LanRecord.AI_Art;
      r["Qtd"] = m_LanRecord.Qtd;
      r["QtdBonus"] = m_LanRecord.QtdBonus;
      r["QtdA"] = m_LanRecord.QtdA;
      r["Desconto"] = m_LanRecord.Descnt;
      r["Desconto1"] = m_LanRecord.Descnt1;
      r["Desconto2"] = m_LanRecord.Descnt2;
      r["Desconto3"] = m_LanRecord.Descnt3;
      r["Desconto4"] = m_LanRecord.Descnt4;
      r["Desconto5"] = m_LanRecord.Descnt5;
      r["Desconto6"] = m_LanRecord.Descnt6;
      r["Desconto7"] = m_LanRecord.Descnt7;
      r["TxIVA"] = m_LanRecord.TxIVA;
      // When TxIVA is negative the UniBIVA and UniLIVA fields are shown in place of UniB and UniL.
      r["UniB"] = m_LanRecord.TxIVA >= 0 ? m_LanRecord.UniB : m_LanRecord.UniBIVA;
      r["UniL"] = m_LanRecord.TxIVA >= 0 ? m_LanRecord.UniL : m_LanRecord.UniLIVA;
      r["Obs"] = m_LanRecord.Obs;
			r["Design"] = m_Lan.ArtRecord.Design;
			r["AI_Doc"] = m_LanRecord.AI_Doc;
    }

    /// <summary>
    /// When move is true, the entered column is skipped by activating the next column in the
    /// direction of travel. Moving from column 2 to 3 activates 4, and moving from 4 to 3 activates
    /// 2.
    /// </summary>
    private void m_sg_SelectionChangingMove(bool move, SelectionChangingEventArgs e)
    {
      if (move)
      {
        if (e.OldActiveColumnIndex < e.NewActiveColumnIndex)
          m_sg.ColumnToActivate = e.NewActiveColumnIndex + 1;
        else
          m_sg.ColumnToActivate = e.NewActiveColumnIndex - 1;
      }
    }

    /// <summary>
    /// Cancels the grid move, clears the cells of the row being entered and drops the pending line
    /// together with m_movauto. It then asks the grid to return focus to the old cell.
    /// </summary>
    private void CancelLan(SelectionChangingEventArgs e)
    {
      m_movauto = new MovAuto(); // limpa as variaveis
      e.Cancel = true;
      m_sg.EndEdit();
      m_sg.ClearRow(e.NewActiveRowIndex);
      m_LanRecord = null;
      m_update = false;
      m_sg.RowToActivate = e.OldActiveRowIndex;
      m_sg.ColumnToActivate = e.OldActiveColumnIndex;
    }

    /// <summary>
    /// Clicking the code column header switches its binding between CodArt and Design and rebinds
    /// the lines. m_IsHeaderCodArt is what m_sg_SelectionChanging reads to lock editing while
    /// descriptions are shown.
    /// </summary>
    private void m_sg_HeaderClick(object sender, CellEventArgs e)
    {
      if (e.Cell.Header && e.Cell.ColumnIndex == c_codart.Index)
      {
        m_IsHeaderCodArt = !m_IsHeaderCodArt;
        if (m_IsHeaderCodArt)
        {
          c_codart.DataMember = "CodArt";
          c_codart.HeaderText = "Código";
          BindDataLan();
        }
        else
        {
          c_codart.DataMember = "Design";
          c_codart.HeaderText = "Descrição";
          BindDataLan();
        }
      }
    }
  }
}
