/*
 * Lets the user reorder or remove the clients of the one list whose table number is given to the
 * constructor. On load it opens the database, loads the list-client and list-table documents, and
 * fills the advanced list from a query that joins the list rows to the client table, ordered by
 * Position. The bottom toolbar moves the active row up or down by swapping the stored Position of
 * that row and its neighbour, or deletes its record after the user confirms. Each change flags the
 * list-table record as locally changed and sets HasChanges. Closing disposes the documents and
 * then the database.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlServerCe;
using System.ComponentModel;
using System.Windows.Forms;

using Resco.Controls.AdvancedList;
using Resco.Controls.CommonControls;

using TI_PDA.Msg;
using TI_PDA.Util;

using TI_PDA.BD;
using TI_PDA.BD.TBL;

namespace DraneTia.Forms
{
  public partial class Form_Terceiros_ListaCli_Manutencao : Form
  {
    #region Private Enumerations
    enum TbarTopItemIndex
    {
      Home = 0,
      S1 = 1,
      Close = 2
    }
    enum TbarBottomItemIndex
    {
      UP = 0,
      Down = 1,
      S1 = 2,
      Delete = 3
    }
    enum TemplateIndex
    {
      Normal = 0,
      Selected = 1
    }
    #endregion
    #region private fields
    private BD_Base m_db;
    /// <summary>
    /// Table number used as the key for both documents' Get calls and in the query's WHERE clause.
    /// </summary>
    private short m_nrTbl;
    private DocListTablCli m_ListTblCli;
    private TI_PDA.BD.TBL.TBLListTablCli.Record m_ListTblCliRec;
    private DocListCli m_ListCli;
    private TI_PDA.BD.TBL.TBLListCli.Record m_ListCliRec;
    #endregion

    #region Public properties
    public bool HasChanges { get; private set; }
    #endregion

    #region Public Construtores
    public Form_Terceiros_ListaCli_Manutencao(short nrTbl)
    {
      InitializeComponent();

      // Each call moves the control to index 0, so the list ends up first. Docking lays out from
      // the back of the collection, so both toolbars take their edges before the Fill list takes
      // the remaining space.
      Controls.SetChildIndex(m_ToolbarTop, 0);
      Controls.SetChildIndex(m_ToolbarBottom, 0);
      Controls.SetChildIndex(m_advList, 0);
      
      m_nrTbl = nrTbl;

      m_advList.TemplateIndex = (int)TemplateIndex.Normal;
      m_advList.SelectedTemplateIndex = (int)TemplateIndex.Selected;
      // With -1 there is no active row, so the bottom toolbar handler does nothing until the user
      // picks a row.
      m_advList.ActiveRowIndex = -1;
    }
    #endregion

    #region Public properties
    public string Title
    {
      get { return m_tbartemTitle.Text; }
      set { m_tbartemTitle.Text = value; }
    }
    #endregion

    #region control events
    private void m_ToolbarBottom_ItemEntered(object sender, EventArgs e)
    {
      if (m_ToolbarBottom.SelectedIndex < 0)
        return;

      if (m_advList.ActiveRowIndex < 0)
        return;

      // Key of the tapped row, read before the switch and used to fetch its record in every case.
      long rowid = Convert.ToInt64(m_advList.DataRows[m_advList.ActiveRowIndex]["AI_Terc"]);
      int newindex = 0;

      TbarBottomItemIndex tbarindex = (TbarBottomItemIndex)m_ToolbarBottom.SelectedIndex;
      switch (tbarindex)
      {
        // Sobe
        case TbarBottomItemIndex.UP:
          // Moving up from row 0 gives -1, which is ignored.
          newindex = m_advList.ActiveRowIndex - 1;
          if (newindex < 0)
            return;

          Row oldrow = m_advList.DataRows[m_advList.ActiveRowIndex];
          Row newrow = m_advList.DataRows[newindex];
          long newrowid = Convert.ToInt64(newrow["AI_Terc"]);

          // Removing and reinserting at newindex swaps the two rows on screen. For example, the
          // row at 3 moves to 2 and its neighbour shifts down to 3.
          m_advList.DataRows.Remove(oldrow);
          m_advList.DataRows.Insert(newindex, oldrow);

          // m_ListCliRec is reused, so each record is fetched again before it is edited. For
          // example, positions 5 (moved row) and 4 (neighbour): the neighbour is saved with 5,
          // then the moved row with 4.
          m_ListCliRec = m_ListCli.Get(m_nrTbl, rowid);
          if (m_ListCliRec != null)
          {
            int oldpos = m_ListCliRec.Position;

            m_ListCliRec = m_ListCli.Get(m_nrTbl, newrowid);
            if (m_ListCliRec != null)
            {
              int newpos = m_ListCliRec.Position;

              m_ListCliRec.Position = oldpos;
              m_ListCli.Update();

              m_ListCliRec = m_ListCli.Get(m_nrTbl, rowid);
              if (m_ListCliRec != null)
              {
                m_ListCliRec.Position = newpos;
                m_ListCli.Update();
              }
            }
          }
          // HasChanges lets the caller know after the dialog closes that the list was altered.
          HasChanges = true;
          m_ListTblCliRec.SetLocalChange(true);
          m_ListTblCliRec = m_ListTblCli.Update();
          break;

        // Desce
        case TbarBottomItemIndex.Down:
          newindex = m_advList.ActiveRowIndex + 1;
          // The last row cannot move down.
          if (newindex > m_advList.DataRows.Count - 1)
            return;

          oldrow = m_advList.DataRows[m_advList.ActiveRowIndex];
          newrow = m_advList.DataRows[newindex];
          newrowid = Convert.ToInt64(newrow["AI_Terc"]);

          m_advList.DataRows.Remove(oldrow);
          m_advList.DataRows.Insert(newindex, oldrow);

          m_ListCliRec = m_ListCli.Get(m_nrTbl, rowid);
          if (m_ListCliRec != null)
          {
            int oldpos = m_ListCliRec.Position;

            m_ListCliRec = m_ListCli.Get(m_nrTbl, newrowid);
            if (m_ListCliRec != null)
            {
              int newpos = m_ListCliRec.Position;

              m_ListCliRec.Position = oldpos;
              m_ListCli.Update();

              m_ListCliRec = m_ListCli.Get(m_nrTbl, rowid);
              if (m_ListCliRec != null)
              {
                m_ListCliRec.Position = newpos;
                m_ListCli.Update();
              }
            }
          }
          HasChanges = true;
          m_ListTblCliRec.SetLocalChange(true);
          m_ListTblCliRec = m_ListTblCli.Update();
          break;

        // Elimina da Tabela
        case TbarBottomItemIndex.Delete:
          // Answering no leaves both the screen and the stored data untouched.
          if (!MsgBox.YesAnswer_Critical("O cliente vai ser removido da lista."))
            return;

          m_ListCliRec = m_ListCli.Get(m_nrTbl, rowid);
          if (m_ListCliRec != null)
          {
            // Delete acts on the record that Get just made current. The screen row is removed only
            // if the delete succeeds.
            if (m_ListCli.Delete(DocBase.DeleteMode.ByUser))
            {
              HasChanges = true;
              m_ListTblCliRec.SetLocalChange(true);
              m_ListTblCliRec = m_ListTblCli.Update();

              m_advList.DataRows.RemoveAt(m_advList.ActiveRowIndex);
            }
            else
              MsgBox.Info(m_ListCli.ErrMsg);
          }
          else
            MsgBox.Info(m_ListCli.ErrMsg);
          break;
      }
    }

    private void m_ToolbarTop_ItemEntered(object sender, EventArgs e)
    {
      if (m_ToolbarTop.SelectedIndex < 0)
        return;

      TbarTopItemIndex tbarindex = (TbarTopItemIndex)m_ToolbarTop.SelectedIndex;
      switch (tbarindex)
      {
        case TbarTopItemIndex.Close:
          // Setting DialogResult ends the modal form and raises Closing. Only Close is handled, so
          // other top items do nothing.
          this.DialogResult = DialogResult.OK;
          break;
      }
    }
    #endregion

    #region Form events
    private void OnFormLoad(object sender, EventArgs e)
    {
      Cursor.Current = Cursors.WaitCursor;

      // The connection is opened before the documents that use it are loaded.
      m_db = new QUAVADEX.BD.BD_Base(QUAVADEX.Util.PDARegistry.DBPathFull);
      m_db.OpenConnection();

      m_ListCli = new DocListCli(m_db);
      m_ListCli.Load(DocBase.TIndex.TBLListCli_PK_ID);

      m_ListTblCli = new DocListTablCli(m_db);
      m_ListTblCli.Load(DocBase.TIndex.TBLListTabCli_PK_ID);

      // Record for this table number, flagged by SetLocalChange after each edit.
      m_ListTblCliRec = m_ListTblCli.Get(m_nrTbl);

      // The list queries through its own connection, built from the same connection string as
      // m_db.
      m_advList.DbConnector.Command = new SqlCeCommand();
      m_advList.DbConnector.Command.Connection = new SqlCeConnection(m_db.ConString);

      // For a table number of 7 this yields WHERE LC.NrTabl=7 ORDER BY LC.Position, so the screen
      // order follows Position.
      string sql = string.Format("SELECT C.* FROM {0} LC JOIN {1} C ON LC.{2}=C.{2} \r\n" +
        "WHERE LC.{3}={4} ORDER BY LC.{5};",
        "ListCli", "TBL_Terc", "AI_Terc", "NrTabl", m_nrTbl, "Position");

      m_advList.DbConnector.CommandText = sql;

      BindData(-1);

      Cursor.Current = Cursors.Default;
    }

    private void OnFormClosing(object sender, CancelEventArgs e)
    {
      // The documents are disposed before the database they were created with. The checks and
      // nulling make a repeated close harmless.
      if (m_ListTblCli != null && !m_ListTblCli.IsDisposed)
      {
        m_ListTblCli.Dispose();
        m_ListTblCli = null;
      }

      if (m_ListCli != null && !m_ListCli.IsDisposed)
      {
        m_ListCli.Dispose();
        m_ListCli = null;
      }

      if (m_db != null && !m_db.IsDisposed)
      {
        m_db.Dispose();
        m_db = null;
      }
    }
    #endregion

    #region private methods
    private void BindData(int activerowindex)
    {
      // Reload runs the command text again, rebuilding every row.
      m_advList.Reload();
      m_advList.ActiveRowIndex = activerowindex;
    }
    #endregion

  }
}
