/*
 * Shows, for one third party, a list of rows from TBL_DocFch whose Deleted column equals 1,
 * optionally narrowed to one document type, newest DtDocum first. The constructor stores the IDs,
 * then InitComponent gives the list a SQL CE command built by GetQry, LoadView picks the row
 * templates by context, and BindData loads the rows. Before display, m_advList_ValidateData
 * rewrites each fetched row: the date columns are reformatted and the number column is decoded. In
 * Pick context, confirming the copy button stores the selected row in SelRow and closes with OK;
 * closing the form disposes the list.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Data.SqlServerCe;
using System.Text;
using System.Windows.Forms;
using Resco.Controls.AdvancedList;
using TI_PDA.BD;
using TI_PDA.BD.TBL;
using TI_PDA.Msg;
using TI_PDA.Util;

namespace DraneTia.Forms
{
    public partial class Form_DocHistory_List : QUAVADEX.Forms.Form_Base
    {
        #region Properties

        /// <summary>
        /// Stays null unless the copy button is confirmed, so callers should read it only after
        /// DialogResult.OK.
        /// </summary>
        public Resco.Controls.AdvancedList.Row SelRow { get; private set; }

        #endregion

        #region Class Fields

        QUAVADEX.Forms.Form_Base.Ctx m_ctx;
        private long m_ID_Terc;
        private long m_TpDoc;
        /// <summary>
        /// Remains 0 when reading the company config throws.
        /// </summary>
        private long m_NrDiasHistory;
        #endregion

        #region Constants

        /// <summary>
        /// Values are positions in m_advList.Templates, in the order InitializeComponent added
        /// them: normal, selected, and selected with the copy button.
        /// </summary>
        enum TemplateIndex
        {
            None = -1,
            TercNormal = 0,
            TercSelected = 1,
            TercSelectedPick = 2
        }
        #endregion 


        #region Class Constructor
        public Form_DocHistory_List(long ID_Terc, long TpDoc)
            : this(QUAVADEX.Forms.Form_Base.Ctx.None, ID_Terc, TpDoc)
        {
        }

        public Form_DocHistory_List(QUAVADEX.Forms.Form_Base.Ctx ctx, long ID_Terc, long TpDoc)
            : base("Histórico")
        {
            try
            {
                m_NrDiasHistory = Program.Config.Company.NrDiasHistorico;
            }
            catch
            {
            }
            // A zero ID would make GetQry filter on AI_Terc=0.
            System.Diagnostics.Trace.Assert(ID_Terc != 0, "O ID do terceiro não pode ser zero.");

            Cursor.Current = Cursors.WaitCursor;

            m_ctx = ctx;
            m_ID_Terc = ID_Terc;
            m_TpDoc = TpDoc;

            // Order matters: the designer creates m_advList, InitComponent assigns m_advL and its
            // command, and LoadView sets the templates before BindData loads the rows.
            InitializeComponent();
            InitComponent();
            LoadView();
            BindData(0);

            Cursor.Current = Cursors.Default;

        }
        #endregion

        #region Class Methods

        private void InitComponent()
        {
            SetChildIndex(new Control[]
            {
                m_tBarWinMenuTop,
                m_tBarWinMenuBottom,
                m_PnKB,
                m_advList
            });

            m_advList.ButtonClick += new ButtonEventHandler(m_advList_ButtonClick);
            //
            m_advL = m_advList; // using the version in base...
            //
            m_advL.ScrollbarWidth = 3;
            // Overrides the designer values, which hid the scrollbar and set its width to 5.
            m_advL.ShowScrollbar = true;
            m_advL.DelayLoad = true;
            //
            //
            SelRow = null;

            // initialize connection
            m_advL.DbConnector.Command = new SqlCeCommand(GetQry(),
                new SqlCeConnection(new TI_PDA.BD.ConnStr(PDARegistry.DBPathFull).ConnString)); 

        }

        /// <summary>
        /// Query sql.
        /// </summary>
        public string GetQry()
        {
            // The numbers are formatted straight into the SQL; for example, ID_Terc 42 and TpDoc 3
            // give "SELECT * FROM TBL_DocFch WHERE AI_Terc=42 AND Deleted=1 AND TpDoc=3 ORDER BY
            // DtDocum DESC;".
            StringBuilder str = new StringBuilder().AppendFormat("SELECT * FROM {0} WHERE {1}={2} AND {3}={4} ",
                    "TBL_DocFch", "AI_Terc", m_ID_Terc, "Deleted", 1);

            // A TpDoc of 0 means no type filter.
            if (m_TpDoc != 0)
            {
                str.AppendFormat("AND {0}={1} ",
                    "TpDoc", m_TpDoc);
            }

            str.AppendFormat("ORDER BY {0} DESC;",
                "DtDocum");

            return str.ToString();
        }

        private void LoadView()
        {
            HideTBarWinMenuBottomKBIcon();
            HideTBarWinMenuBottomLeftIcon();

            m_advL.TemplateIndex = (int)TemplateIndex.TercNormal;

            // Only Pick context uses the selected template that holds the copy button.
            switch (m_ctx)
            {
                case QUAVADEX.Forms.Form_Base.Ctx.Pick:
                    m_advL.SelectedTemplateIndex = (int)(TemplateIndex.TercSelectedPick);
                    break;
                default:
                    m_advL.SelectedTemplateIndex = (int)(TemplateIndex.TercSelected);
                    break;
            }
        }

        private void BindData(int index)
        {
            // Re-runs the command, then activates the given row; the constructor passes 0, the
            // first row.
            m_advL.Reload();        
            m_advL.ActiveRowIndex = index;
        }

        private void m_advList_ButtonClick(object sender, CellEventArgs e)
        {
            // Any other button closes with Cancel, while declining the confirmation leaves the
            // form open.
            switch (e.Cell.Name)
            {
                case "Cell_BtnPick":
                    if (TI_PDA.Msg.MsgBox.YesAnswer_Critical(
                        "Tem a certeza que pretende copiar o documento?"))
                    {
                        // A new Row built from the selection is kept, because the list itself is
                        // disposed when the form closes.
                        SelRow = m_advL.SelectedRow == null ? null :
                            new Row(m_advL.SelectedRow);
                        this.DialogResult = DialogResult.OK;
                    }
                    break;
                default:
                    this.DialogResult = DialogResult.Cancel;
                    break;
            }
        }

        /// <summary>
        /// Quit...
        /// </summary>
        private void Quit()
        {
            // Clearing m_advL makes repeated calls skip the dispose.
            if (this.m_advL != null && !this.m_advL.IsDisposed)
            {
                this.m_advL.Dispose();
                this.m_advL = null;
            }
        }

        private void Form_Closing(object sender, CancelEventArgs e)
        {
            Quit();
        }

        #endregion

        private void m_advList_ValidateData(object sender, ValidateDataArgs e)
        {
            try
            {
                System.IFormatProvider dtIFormatProvider = new System.Globalization.CultureInfo("pt-PT");
                // Columns are read by position from SELECT *, so indexes 2, 3, 5 and 6 depend on
                // the column order of TBL_DocFch.
                string strDataDoc = e.DataRow[2].ToString();
                string strDataLimite = e.DataRow[3].ToString();
                long iNumDoc = (long)e.DataRow[5];
                long iChecksumDoc = (long)e.DataRow[6];

                // A stored "0" means no date and shows as an empty cell; other values must be
                // yyyyMMdd and become yyyy-MM-dd.
                if (!strDataDoc.Equals("0"))
                {
                    e.DataRow[2] = System.DateTime.ParseExact(strDataDoc, "yyyyMMdd", dtIFormatProvider).ToString("yyyy-MM-dd");
                }
                else
                    e.DataRow[2] ="";
                    
                if (!strDataLimite.Equals("0"))
                {
                    e.DataRow[3] = System.DateTime.ParseExact(strDataLimite, "yyyyMMdd", dtIFormatProvider).ToString("yyyy-MM-dd");

                } else
                    e.DataRow[3] = "";

                // Column 5 is replaced with the decoded result of columns 5 and 6.
                e.DataRow[5] = QUAVADEX.BD.TBL.Docum.Decode((UInt32)iNumDoc, (UInt64)iChecksumDoc);
            }
            catch (Exception ex)
            {
                // A parse or cast failure shows the message, and the row keeps any columns that
                // were already rewritten.
                MsgBox.Err(ex.Message);
            }
        }
    }
}
