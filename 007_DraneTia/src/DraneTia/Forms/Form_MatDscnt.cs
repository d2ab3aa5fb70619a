/*
 * Loads every row of the TBL_MatDscnt table from the SQL CE database into a full-screen grid,
 * sorted by client type then article type, or the reverse when built with OrderBy.TpArt. The
 * constructor must run in order: designer setup, form-specific tweaks, column names and types, the
 * query command, and finally the reload that fills the grid.
 */
using System;
using System.Data.SqlServerCe;
using System.Windows.Forms;
using TI_PDA.BD;
using TI_PDA.Ctrl;
using QUAVADEX.Forms;
using TI_PDA.Util;

namespace DraneTia.Forms {
    public partial class Form_MatDscnt : Form_Base {

        /// <summary>
        /// Grid column positions, matching the order of the arrays from ColMapping and ColType.
        /// </summary>
        public enum EColIndex : int {
            TpCli = 0,
            TpArt = 1,
            Prct = 2,
            Val = 3
        };

        public enum OrderBy {
            TpCli = 0,
            TpArt = 1,
        }

        #region Private vars

        private OrderBy m_orderBy;

        #endregion Private vars

        #region Constructors

        public Form_MatDscnt()
            : this(OrderBy.TpCli) {
        }

        /// <summary>
        /// InitializeComponent must come first because it creates m_sg and m_Val, which the later
        /// steps use; the command must be set before BindData reloads the grid.
        /// </summary>
        public Form_MatDscnt(OrderBy ob)
            : base("Matriz de Descontos") {
            m_orderBy = ob;
            Cursor.Current = Cursors.WaitCursor;
            InitializeComponent();
            InitComponent();
            m_sg.SetColMapping(ColMapping());
            m_sg.SetColType(ColType());
            m_sg.DbConnector.Command = new SqlCeCommand(QryLoadGrid(), new SqlCeConnection(new ConnStr(PDARegistry.DBPathFull).ConnString));
            BindData();
            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// For OrderBy.TpArt this returns "SELECT * FROM TBL_MatDscnt ORDER BY TpArt,TpCli;"; any
        /// other value keeps "TpCli,TpArt".
        /// </summary>
        private string QryLoadGrid() {
            string orderby = string.Format("{0},{1}", "TpCli", "TpArt");
            switch (m_orderBy) {
                case OrderBy.TpArt:
                    orderby = string.Format("{0},{1}", "TpArt", "TpCli");
                    break;
            }
            return string.Format("SELECT * FROM {0} ORDER BY {1};", "TBL_MatDscnt", orderby);
        }

        private void InitComponent() {
            SetChildIndex(new Control[] { m_tBarWinMenuTop, m_tBarWinMenuBottom, m_PnKB, m_sg }); //FormBase
            HideTBarWinMenuBottomKBIcon(); //FormBase Não mostrar o Teclado na Barra Menu
            HideTBarWinMenuBottomLeftIcon(); //Esconder o LeftIcon
            // Replaces the designer's "{0:#.##}"; with DecVal 2 the format becomes "{0:#,0.00}",
            // so 1234.5 shows with a group separator and two decimals.
            string strDecFormat = new string('0', Program.Config.Company.DecVal);
            m_Val.FormatString = "{0:#,0." + strDecFormat + "}";
        }

        #endregion Constructors

        #region DataBinding

        private void BindData() {
            m_sg.Reload();
        }

        #endregion DataBinding

        #region SGrid mapping

        /// <summary>
        /// Column names in EColIndex order; ColType gives the matching type at each index.
        /// </summary>
        public string[] ColMapping() {
            string[] cols = new string[] {
                "TpCli", //TpCli
                "TpArt", //TpArt
                "Prct", //Prct
                "Val", //Val
			};
            return cols;
        }

        public System.Type[] ColType() {
            System.Type[] type = new System.Type[] {
                typeof(System.Int16), //TpCli
                typeof(System.Int16), //TpArt
                typeof(decimal), //Prct
                typeof(decimal) //Val
			};
            return type;
        }

        #endregion SGrid mapping
    };
}
