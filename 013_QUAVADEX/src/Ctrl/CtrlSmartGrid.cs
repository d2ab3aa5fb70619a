/*
 * Extends the Resco SmartGrid with a fixed look, stored field names and types used to build new
 * rows, and its own arrow-key navigation. SetDefaultConfig applies the look and turns on
 * KeyNavigationEx, which hooks the grid's editing text box so keys pressed while editing can also
 * move the active cell. OnKeyDown handles keys when no cell is in edit mode and skips zero-width
 * columns and disabled or zero-height rows. m_tb_KeyDown handles keys while a cell is in edit
 * mode. AddEmptyRow builds each row from the names given to SetRowFieldName, so that call must
 * come first.
 */
using System;
using System.Drawing;
using Microsoft.WindowsCE.Forms;
using System.Windows.Forms;

namespace QUAVADEX.Ctrl
{
    public class CtrlSmartGrid : Resco.Controls.SmartGrid.SmartGrid
    {
        public enum Contex : byte
        {
            Desable,
            View,
            Edit
        }

        public CtrlSmartGrid() 
        {            
        }


        /// <summary>
        /// Row height applied by both configuration routines; AddEmptyRow copies the grid's current
        /// RowHeight instead, so new rows follow any later change to it.
        /// </summary>
        public const int ROW_HEIGHT = 30;

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // CtrlSmartGrid
            this.AlternatingBackColor = System.Drawing.Color.LightGray;
            this.BackColor = System.Drawing.Color.Gainsboro;
            this.FullRowSelect = true;
            this.HeaderVistaStyle = true;
            this.KeyNavigation = false;
            this.Name = "CtrlSmartGrid";
            this.RowHeight = CtrlSmartGrid.ROW_HEIGHT;
            this.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.ScrollHeight = 10;
            this.ScrollWidth = 0;
            this.SelectionVistaStyle = true;
            this.TouchScrollDirection = Resco.Controls.SmartGrid.TouchScrollDirection.Vertical;
            this.TouchScrolling = true;
            
            this.ResumeLayout(false);


          }

       
        /// <summary>
        /// Applies the same settings as InitializeComponent except Name, and also turns on
        /// KeyNavigationEx, while the library's own KeyNavigation stays off.
        /// </summary>
        public void SetDefaultConfig()
        {
            // The suspend/resume pair batches the property changes; ResumeLayout(false) does not
            // force an immediate layout pass.
            this.SuspendLayout();
            // CtrlSmartGrid
            this.AlternatingBackColor = System.Drawing.Color.LightGray;
            this.BackColor = System.Drawing.Color.Gainsboro;
            this.FullRowSelect = true;
            this.HeaderVistaStyle = true;
            this.KeyNavigation = false;
            // The setter subscribes on every true assignment, so calling this method again adds
            // another subscription of m_tb_KeyDown.
            this.KeyNavigationEx = true;
            this.RowHeight = CtrlSmartGrid.ROW_HEIGHT;
            this.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.ScrollHeight = 10;
            this.ScrollWidth = 0;
            this.SelectionVistaStyle = true;
            this.TouchScrollDirection = Resco.Controls.SmartGrid.TouchScrollDirection.Vertical;
            this.TouchScrolling = true;
            
            this.ResumeLayout(false);
        }

        /// <summary>
        /// guarda nomes de campos da data-readet
        /// </summary>
        /// <param name="Mapping">array com os nomes</param>
        public void SetRowFieldName(string[] Mapping)
        {
            // The names are copied into a new array, so later changes to the caller's array do not
            // reach the grid; a null argument throws on Mapping.Length.
            m_RowFieldName = new string[Mapping.Length];

            for (int i = 0; i < Mapping.Length; i++)
            {
                m_RowFieldName[i] = Mapping[i];
            }
        }

        /// <summary>
        /// devolve nomes de campos da data-reader
        /// </summary>
        public string[] GetRowFieldName()
        {
            // Returns the stored array itself, not a copy, and null until SetRowFieldName has run.
            return m_RowFieldName;
        }

        /// <summary>
        /// guarda tipos de campos da data-readet
        /// </summary>
        public void SetRowFieldType(Type[] type)
        {
            // Copied element by element like the field names; a null argument throws on
            // type.Length.
            m_RowFieldType = new Type[type.Length];

            for (int i = 0; i < type.Length; i++)
            {
                m_RowFieldType[i] = type[i];
            }
        }

        /// <summary>
        /// devolve tipos de campos da data-reader
        /// </summary>
        public Type[] GetRowFieldType()
        {
            return m_RowFieldType;
        }
         /// <summary>
         /// Only SetRowFieldType and GetRowFieldType touch the types, while m_RowFieldName also
         /// feeds the row mapping in AddEmptyRow.
         /// </summary>
         System.Type[] m_RowFieldType;
         string[] m_RowFieldName;

       

        /// <param name="idx">index of a grid row</param>
        public void ClearRow(int idx)
        {
            // idx must lie in 0..Rows.Count-1, which also requires at least one row.
            System.Diagnostics.Trace.Assert((this.Rows.Count > 0) && idx >= 0 && idx < Rows.Count, "CtrlSmartGrid.ClearRow: índice fora do limite.");

            // Each cell is cleared by column position across Columns.Count; the row itself stays
            // in the grid.
            for (int cellIdx = 0; cellIdx < this.Columns.Count; cellIdx++)
            {
                this.Rows[idx][cellIdx] = null;
            }
        }

        /// <summary>
        /// add row
        /// </summary>
        public void AddEmptyRow()
        {
            // The mapping comes from the names stored by SetRowFieldName, which give the new row
            // its field names.
            Resco.Controls.SmartGrid.Row newRow = new Resco.Controls.SmartGrid.Row(new Resco.Controls.SmartGrid.Mapping(m_RowFieldName));
            newRow.Height = this.RowHeight;
            this.Rows.Add(newRow);

            int lastRowIdx = this.Rows.Count - 1;
            // FirstCellIndex gives -1 when every column has zero width.
            int firstCellIdx = this.FirstCellIndex();

            // select first row first cell if no selection
            if ((this.ActiveRowIndex == -1) && (this.ActiveColumnIndex == -1))
            {
                // Runs only when nothing is active. The new row is the last one, so on a grid that
                // was empty lastRowIdx is 0 and the first row is chosen, in its first column with
                // nonzero width.
                this.ActivateCell(lastRowIdx, firstCellIdx);
            }
        }


        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            SetTboxMask(e);
            base.OnKeyPress(e);
        }

        private void SetTboxMask(KeyPressEventArgs e)
        {
        }

        /// <summary>
        /// Backing field for KeyNavigationEx; it starts false, so the custom navigation stays off
        /// until it is set.
        /// </summary>
        private bool m_bKeyNavigation;
        protected override void OnKeyDown(KeyEventArgs e)
        {
            // The base call raises KeyDown first, so a subscriber that sets e.Handled stops the
            // custom movement below.
            base.OnKeyDown(e);
            // Cells in edit mode are left alone here; their keys go through m_tb_KeyDown on the
            // editing text box.
            if (this.KeyNavigationEx && !e.Handled && (this.SelectedCell == null || !this.SelectedCell.IsInEditMode))
            {
                bool bSet = false;
                int i;
                switch (e.KeyData)
                {
                    case Keys.Left:
                        // In right-to-left layout the arrows swap, so Left moves to the next
                        // visible column.
                        bSet = (this.RightToLeft) ? this.IncrementCellIndex() : this.DecrementCellIndex();
                        break;
                    case Keys.Up:
                        // Scans upward past disabled or zero-height rows, e.g. active row 5 with
                        // row 4 disabled and row 3 enabled lands on 3; with no active row (-1) the
                        // loop never runs.
                        i = this.ActiveRowIndex - 1;
                        while (i >= 0)
                        {
                            if (this.Rows[i].Enabled && this.Rows[i].Height > 0)
                            {
                                this.ActiveRowIndex = i;
                                bSet = true;
                                break;
                            }
                            i--;
                        }
                        break;
                    case Keys.Right:
                        bSet = (this.RightToLeft) ? this.DecrementCellIndex() : this.IncrementCellIndex();
                        break;
                    case Keys.Down:
                        // With no active row (-1) the scan starts at row 0, so Down selects the
                        // first usable row.
                        i = this.ActiveRowIndex + 1;
                        while (i < this.Rows.Count)
                        {
                            if (this.Rows[i].Enabled && this.Rows[i].Height > 0)
                            {
                                this.ActiveRowIndex = i;
                                bSet = true;
                                break;
                            }
                            i++;
                        }
                        break;
                    case Keys.Enter:
                        Resco.Controls.SmartGrid.Cell c = this.SelectedCell;
                        if (c != null)
                        {
                            // Enter acts like a click on the selected cell, then editing ends for
                            // columns that allow it.
                            this.OnCellClick(new Resco.Controls.SmartGrid.CellEventArgs(c));
                            if (c.Column.EditMode != Resco.Controls.SmartGrid.EditMode.None)
                            {
                                this.EndEdit();
                            }
                        }
                        break;
                    default:
                        break;
                }

                if (bSet)
                {
                    Resco.Controls.SmartGrid.Cell c = this.SelectedCell;
                    // After a move onto a DropDown or CheckBox column whose edit mode is Single,
                    // EndEdit is called.
                    if(c != null && (c.Column.CellEdit == Resco.Controls.SmartGrid.CellEditType.DropDown || c.Column.CellEdit == Resco.Controls.SmartGrid.CellEditType.CheckBox))
                    {
                        if (c.Column.EditMode == Resco.Controls.SmartGrid.EditMode.Single)
                        {
                            this.EndEdit();
                        }
                    }
                      
                        }
            }
        }

        public bool KeyNavigationEx
        {
            get { return m_bKeyNavigation; }
            set
            {
                m_bKeyNavigation = value;
                if (m_bKeyNavigation)
                {
                    // Each true assignment adds one more subscription; removing with a new
                    // delegate works because delegates for the same method and instance compare
                    // equal.
                    this.EditingTextBox.KeyDown += new KeyEventHandler(m_tb_KeyDown);
                }
                else
                {
                    this.EditingTextBox.KeyDown -= new KeyEventHandler(m_tb_KeyDown);
                }
            }
        }

        /// <summary>
        /// Runs for key presses inside the editing text box, and only when the selected cell's
        /// column allows editing; e.Handled is set only when the active cell actually moved, so
        /// otherwise the text box keeps the key.
        /// </summary>
        private void m_tb_KeyDown(object sender, KeyEventArgs e)
        {
            bool bSet = false;
            if (!e.Handled)
            {
                Resco.Controls.SmartGrid.Cell c = this.SelectedCell;
                if (c.Column.EditMode != Resco.Controls.SmartGrid.EditMode.None)
                {
                    switch (e.KeyData)
                    {
                        case Keys.Left:
                            // Moves left only with the caret at position 0 and nothing selected,
                            // so Left inside text still moves the caret.
                            if (EditingTextBox.SelectionStart + EditingTextBox.SelectionLength == 0 && this.ActiveColumnIndex > 0)
                            {
                                this.ActiveColumnIndex--;
                                e.Handled = true;
                            }
                            break;
                        case Keys.Up:
                            // Unlike OnKeyDown, Up and Down here step one row without checking
                            // Enabled or Height.
                            if (this.ActiveRowIndex > 0)
                            {
                                this.ActiveRowIndex--;
                                e.Handled = true;
                            }
                            break;
                        case Keys.Right:
                            // With text "abc" and the caret at 3 with no selection, 3 + 0 equals
                            // the length 3, so the next column becomes active.
                            if (EditingTextBox.SelectionStart + EditingTextBox.SelectionLength == EditingTextBox.Text.Length && this.ActiveColumnIndex < this.Columns.Count - 1)
                            {
                                this.ActiveColumnIndex++;
                                e.Handled = true;
                            }
                            break;
                        case Keys.Down:
                            // Down past the last row is still allowed while DbConnector.IsOpen.
                            if (this.ActiveRowIndex < this.Rows.Count - 1 || this.DbConnector.IsOpen)
                            {
                                this.ActiveRowIndex++;
                                e.Handled = true;
                            }
                            break;
                        case Keys.Enter:
                            // Enter and Escape jump to the next or previous nonzero-width column.
                            bSet = this.IncrementCellIndex();
                            e.Handled = bSet;
                            break;
                        case Keys.Escape:
                            bSet = this.DecrementCellIndex();
                            e.Handled = bSet;
                            break;
                        default:
                            break;
                    }
                }

                // Independent of the switch: for ActivateAndEditSingle columns, Enter ends editing
                // even when no move happened.
                if ((c.Column.EditMode == Resco.Controls.SmartGrid.EditMode.ActivateAndEditSingle) && e.KeyData == Keys.Enter)
                {
                    this.EndEdit();
                }
            }
        }

        /// <summary>
        /// Starting from -1 the scan begins at row 0; on false the active row is unchanged.
        /// </summary>
        private bool IncrementRowindex()
        {
            int Idx = this.ActiveRowIndex;
            int count = this.Rows.Count;
            while (++Idx < count)
            {
                if (this.Rows[Idx].Enabled && this.Rows[Idx].Height > 0)
                {
                    this.ActiveRowIndex = Idx;
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Returns false without a change when no enabled, nonzero-height row lies above the active
        /// one.
        /// </summary>
        private bool DecrementRowindex()
        {
            int Idx = this.ActiveRowIndex;
            while (--Idx >= 0)
            {
                if (this.Rows[Idx].Enabled && this.Rows[Idx].Height > 0)
                {
                    this.ActiveRowIndex = Idx;
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Hidden columns are skipped, e.g. active column 1 with widths 50, 60, 0, 40 checks 2
        /// (zero, skipped) then 3, sets 3 and returns true.
        /// </summary>
        private bool IncrementCellIndex()
        {
            int Idx = this.ActiveColumnIndex;
            int count = this.Columns.Count;
            while (++Idx < count)
            {
                if (this.Columns[Idx].Width > 0)
                {
                    this.ActiveColumnIndex = Idx;
                    return true;
                }
            }
            return false;
        }

        private bool DecrementCellIndex()
        {
            int Idx = this.ActiveColumnIndex;
            while (--Idx >= 0)
            {
                if (this.Columns[Idx].Width > 0)
                {
                    this.ActiveColumnIndex = Idx;
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Index of the first column with nonzero width, or -1 when none has width; LastCellIndex
        /// does the same from the end.
        /// </summary>
        private int FirstCellIndex()
        {
            int Idx = -1;
            int count = this.Columns.Count;
            while (++Idx < count)
            {
                if (this.Columns[Idx].Width > 0)
                {
                    return Idx;
                }
            }
            return -1;
        }

        private int LastCellIndex()
        {
            int Idx = this.Columns.Count;
            while (--Idx >= 0)
            {
                if (this.Columns[Idx].Width > 0)
                {
                    return Idx;
                }
            }
            return -1;
        }
    }
}
