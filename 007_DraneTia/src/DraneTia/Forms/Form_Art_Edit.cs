/*
 * Shows one article row from TBL_Art in a detail view, or an empty form for a new article, and
 * saves it through a DocArt table object. The constructor builds the controls, then InitComponent
 * applies company decimal settings and wires the click handlers. One of the LoadData overloads
 * must be called next: with an id it binds an updatable result set to the view and unpacks the
 * flag bits into check boxes; without one it switches to creation mode. The bottom-right toolbar
 * item validates, copies the view values into a record with SetData and inserts or updates it.
 * m_flags is shared by loading, check-box clicks and saving, and Quit releases the result set and
 * connection.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using Resco.Controls.DetailView;
using System.Diagnostics;
using System.Data.SqlServerCe;

using TI_PDA.Msg;
using TI_PDA.BD;
using TI_PDA.BD.Enum;
using TI_PDA.Util;

namespace DraneTia.Forms
{
    public partial class Form_Art_Edit : QUAVADEX.Forms.Form_Base
    {
        /// <summary>
        /// Decides what saving does (New inserts, Edit and Default update) and whether items are
        /// editable; it starts as Default and LoadData replaces it.
        /// </summary>
        private Ctx m_ctx = Ctx.Default;
        /// <summary>
        /// The connection is opened only in LoadData, and Quit disposes it and sets it to null.
        /// </summary>
        private BD_Base m_db = new BD_Base(PDARegistry.DBPathFull);

        /// <summary>
        /// Bound as the view's data source; LoadData and the image handler read it by ordinal (3
        /// flags, 21 image, 23 to 25 groups, 27 movement type, 34 SAF-T), so those positions must
        /// match TBL_Art.
        /// </summary>
        private SqlCeResultSet m_rs;
        /// <summary>
        /// Zero means no article is loaded; after a successful insert it takes the new id so the
        /// next save updates that row.
        /// </summary>
        private Int64 m_AI_Art = 0;
        /// <summary>
        /// Bit field with bits 0 to 4 driven by the check boxes and bit 5 shown only in
        /// m_FlgSuspenso; SetData writes the whole value back, so any bit no check box changes is
        /// saved exactly as it was loaded.
        /// </summary>
        private UInt16 m_flags = 0;

        public Form_Art_Edit() : base("Detalhe do Artigo")
        {
            InitializeComponent();
            // Must run after InitializeComponent because it overwrites designer values such as
            // MaxLength and DecimalPlaces.
            InitComponent();
        }

        private void InitComponent()
        {
            SetChildIndex(new Control[] { m_tBarWinMenuTop, m_tBarWinMenuBottom, m_PnKB, m_dtv });

            m_dtv.ScrollbarWidth = 3;

            m_CodArt.MaxLength = 18;
            // Replaces the designer limit of 32 characters for both description fields.
            m_Design.MaxLength = 64;
            m_Design01.MaxLength = 64;
            // The format gets one zero per decimal place; with DecPrec 2, s is "00", the format is
            // "{0:#,0.00}" and 1234.5 is shown as 1,234.50.
            string s = new string('0', Program.Config.Company.DecPrec);
            m_Preco.DecimalPlaces = Program.Config.Company.DecPrec;
            m_Preco.DisplayFormat = "{0:#,0." + s + "}";
            m_Preco1.DecimalPlaces = Program.Config.Company.DecPrec;
            m_Preco1.DisplayFormat = "{0:#,0." + s + "}";
            m_Preco2.DecimalPlaces = Program.Config.Company.DecPrec;
            m_Preco2.DisplayFormat = "{0:#,0." + s + "}";
            m_Preco3.DecimalPlaces = Program.Config.Company.DecPrec;
            m_Preco3.DisplayFormat = "{0:#,0." + s + "}";
            m_Preco4.DecimalPlaces = Program.Config.Company.DecPrec;
            m_Preco4.DisplayFormat = "{0:#,0." + s + "}";
            m_Preco5.DecimalPlaces = Program.Config.Company.DecPrec;
            m_Preco5.DisplayFormat = "{0:#,0." + s + "}";
            m_Preco6.DecimalPlaces = Program.Config.Company.DecPrec;
            m_Preco6.DisplayFormat = "{0:#,0." + s + "}";
            m_Preco7.DecimalPlaces = Program.Config.Company.DecPrec;
            m_Preco7.DisplayFormat = "{0:#,0." + s + "}";
            m_Preco8.DecimalPlaces = Program.Config.Company.DecPrec;
            m_Preco8.DisplayFormat = "{0:#,0." + s + "}";
            m_Preco9.DecimalPlaces = Program.Config.Company.DecPrec;
            m_Preco9.DisplayFormat = "{0:#,0." + s + "}";

            // The cost price uses the quantity precision DecQtd, not the price precision.
            s = new string('0', Program.Config.Company.DecQtd);
            m_PrecoCusto.DecimalPlaces = Program.Config.Company.DecQtd;
            m_PrecoCusto.DisplayFormat = "{0:#,0." + s + "}";

            s = new string('0', Program.Config.Company.DecQtd);
            m_Qtd.DecimalPlaces = Program.Config.Company.DecQtd;
            m_Qtd.DisplayFormat = "{0:#,0." + s + "}";
            s = new string('0', Program.Config.Company.DecQtd);
            m_QtdEmb.DecimalPlaces = Program.Config.Company.DecQtd;
            m_QtdEmb.DisplayFormat = "{0:#,0." + s + "}";
            s = new string('0', Program.Config.Company.DecQtd);
            m_MultQtd.DecimalPlaces = Program.Config.Company.DecQtd;
            m_MultQtd.DisplayFormat = "{0:#,0." + s + "}";
            s = new string('0', Program.Config.Company.DecQtd);
            m_QtdOferta.DecimalPlaces = Program.Config.Company.DecQtd;
            m_QtdOferta.DisplayFormat = "{0:#,0." + s + "}";

            // Unbinding the two combo boxes lets LoadData set their SelectedIndex from ordinals 27
            // and 34 instead of the view binding them.
            m_TpMovAuto.DataMember = null;
            m_SAFT.DataMember = null;

            // Register handlers
            m_NrSerieCtrl.Clicked += new ItemEventHandler(CheckBox_Clicked);
            m_LoteCtrl.Clicked += new ItemEventHandler(CheckBox_Clicked);
            m_DtValCtrl.Clicked += new ItemEventHandler(CheckBox_Clicked);
            m_QtdACtrl.Clicked += new ItemEventHandler(CheckBox_Clicked);
            m_TpDscntCtrl.Clicked += new ItemEventHandler(CheckBox_Clicked);
            // The two link items share the check-box handler, which tells items apart by index and
            // opens a dialog for these two.
            m_TpArtigo.Clicked += new ItemEventHandler(CheckBox_Clicked);
            m_NegccAC.Clicked += new ItemEventHandler(CheckBox_Clicked);
            // All three group links open the same group table dialog, whichever was clicked.
            m_Grupo0.Clicked += new ItemEventHandler(m_Grupo_Clicked);
            m_Grupo1.Clicked += new ItemEventHandler(m_Grupo_Clicked);
            m_Grupo2.Clicked += new ItemEventHandler(m_Grupo_Clicked);
            m_Img.Clicked += new ItemEventHandler(m_Img_Clicked);

            // The cost price is shown only when the current user is allowed to see it.
            m_PrecoCusto.Visible = Program.CurrUser.IsPrcCustoEnabled();
        }

        #region Event Handling


        /// <summary>
        /// Column 21 holds image bytes; they are decoded into a bitmap and shown in a modal dialog.
        /// With no result set, as for a new article, or a null column, nothing happens.
        /// </summary>
        private void m_Img_Clicked(object sender, ItemEventArgs e)
        {
            if (m_rs != null && m_rs.GetValue(21) != DBNull.Value)
            {
                System.Drawing.Bitmap b = new System.Drawing.Bitmap(
                    new System.IO.MemoryStream((byte[])m_rs.GetValue(21)));                
                using (Form_ArtImg artImg = new Form_ArtImg(b))
                {
                    artImg.ShowDialog();
                }
                b = null;
            }
        }

        private void m_Grupo_Clicked(object sender, ItemEventArgs e)
        {
            using (Form_InfoTBL info = new Form_InfoTBL(ETBL.ArtGroup))
            { info.ShowDialog(); }
        }

        /// <summary>
        /// Matches e.Index against each item's index; the five check boxes set bits 0 to 4 of
        /// m_flags in memory, which reach the database only when the record is saved.
        /// </summary>
        private void CheckBox_Clicked(object sender, ItemEventArgs e)
        {
            if (e.Index == m_NrSerieCtrl.Index)
            {
                MUtil.SetBit(ref m_flags, 0, m_NrSerieCtrl.Checked);
            }
            else if (e.Index == m_LoteCtrl.Index)
            {
                MUtil.SetBit(ref m_flags, 1, m_LoteCtrl.Checked);
            }
            else if (e.Index == m_DtValCtrl.Index)
            {
                MUtil.SetBit(ref m_flags, 2, m_DtValCtrl.Checked);
            }
            else if (e.Index == m_QtdACtrl.Index)
            {
                MUtil.SetBit(ref m_flags, 3, m_QtdACtrl.Checked);
            }
            else if (e.Index == m_TpDscntCtrl.Index)
            {
                MUtil.SetBit(ref m_flags, 4, m_TpDscntCtrl.Checked);
            }
            else if (e.Index == m_TpArtigo.Index)
            {
                // Opens the discount matrix ordered by article type.
                using (Form_MatDscnt dscnt = new Form_MatDscnt(Form_MatDscnt.OrderBy.TpArt))
                {
                    dscnt.ShowDialog();
                }
            }
            else if (e.Index == m_NegccAC.Index)
            {
                // Opens the article/client negotiations with 0 as the first argument and the
                // current article code.
                using (Form_NegccArtCli neg = new Form_NegccArtCli(0, m_CodArt.Text))
                {
                    neg.ShowDialog();
                }
            }
        }
        #endregion Event Handling


        /// <summary>
        /// Defaults to Ctx.Detail, which takes the read-only branch of the overload below.
        /// </summary>
        public void LoadData(Int64 aiart)
        {
            LoadData(aiart, Ctx.Detail);
        }

        public void LoadData(Int64 aiart, Ctx ctx)
        {
            m_ctx = ctx;
            m_AI_Art = aiart;

            Trace.Assert(m_AI_Art != 0, "[Form_Art_Edit.LoadData] O ID do artigo não pode ser 0.");

            m_db.OpenConnection();
            object[] key = new object[] { aiart };
            // The key array is passed as both the start and the end of the range on the primary
            // key index, so the result set covers only this article's row.
            m_dtv.DataSource = (m_rs = m_db.ExecResultSet("TBL_Art",
                                                          "PK_TBL_Art",
                                                          ResultSetOptions.Scrollable | ResultSetOptions.Updatable | ResultSetOptions.Sensitive,
                                                          key,
                                                          key)).ResultSetView;
            // Example: a stored value of 37 (1 + 4 + 32) checks Nr. Série, Data Validade and
            // Suspenso and leaves the others clear.
            m_flags = (UInt16)m_rs.GetInt16(3);

            m_NrSerieCtrl.Checked = MUtil.GetBit(m_flags, 0);
            m_LoteCtrl.Checked = MUtil.GetBit(m_flags, 1);
            m_DtValCtrl.Checked = MUtil.GetBit(m_flags, 2);
            m_QtdACtrl.Checked = MUtil.GetBit(m_flags, 3);
            m_TpDscntCtrl.Checked = MUtil.GetBit(m_flags, 4);
            m_FlgSuspenso.Checked = MUtil.GetBit(m_flags, 5);

            m_TpMovAuto.SelectedIndex = m_rs.GetInt16(27);
            m_SAFT.SelectedIndex = (UInt16)m_rs.GetInt16(34);

            // Edit and Default offer the save button and keep the code locked; any other context,
            // such as Detail, makes the items read-only and hides the keyboard and left toolbar
            // icons.
            if (m_ctx == Ctx.Edit || m_ctx == Ctx.Default)
            {
                SetRightBottomItem("m_iFloppy", "Gravar");
                m_CodArt.Enabled = false;
            }
            else
            {
                EnableItems = false;
                HideTBarWinMenuBottomKBIcon();
                HideTBarWinMenuBottomLeftIcon();
            }

            // Group columns may be null; the link text then keeps its current value.
            if (m_rs.GetValue(23) != DBNull.Value)
                m_Grupo0.Text = m_rs.GetString(23);
            if (m_rs.GetValue(24) != DBNull.Value)
                m_Grupo1.Text = m_rs.GetString(24);
            if (m_rs.GetValue(25) != DBNull.Value)
                m_Grupo2.Text = m_rs.GetString(25);
        }

        /// <summary>
        /// Creation mode opens the connection but loads no row, so m_rs stays null and m_AI_Art
        /// stays 0 until an insert succeeds.
        /// </summary>
        public void LoadData()
        {
            m_db.OpenConnection();
            m_ctx = Ctx.New;
            m_iTitle.Text = "Criar Artigo";
            SetRightBottomItem("m_iFloppy", "Gravar");
            // Attached only here, so error marks on the code field are cleared on edit only while
            // creating.
            SetHandlerItemTxtChanged();
            EnableItems = true;
        }

        /// <summary>
        /// Copies only these view values into the record; fields not assigned here keep whatever
        /// the record already holds, which for an update is the value Get returned.
        /// </summary>
        private void SetData(QUAVADEX.BD.TBL.TBLArt.Record artRecord)
        {
            artRecord.CodArt = m_CodArt.Text;
            artRecord.Design = m_Design.Text;
            artRecord.Design01 = m_Design01.Text;
            artRecord.Preco0 = convert.ToDecimal(m_Preco.Value);
            artRecord.Preco1 = convert.ToDecimal(m_Preco1.Value);
            artRecord.Preco2 = convert.ToDecimal(m_Preco2.Value);
            artRecord.Preco3 = convert.ToDecimal(m_Preco3.Value);
            artRecord.Preco4 = convert.ToDecimal(m_Preco4.Value);
            artRecord.Preco5 = convert.ToDecimal(m_Preco5.Value);
            artRecord.Preco6 = convert.ToDecimal(m_Preco6.Value);
            artRecord.Preco7 = convert.ToDecimal(m_Preco7.Value);
            artRecord.Preco8 = convert.ToDecimal(m_Preco8.Value);
            artRecord.Preco9 = convert.ToDecimal(m_Preco9.Value);

            artRecord.Qtd = convert.ToDecimal(m_Qtd.Value);
            artRecord.QtdLog = Convert.ToInt64(m_QtdA.Value);
            artRecord.TxIVA = Convert.ToInt16(m_TxIVA.Value);
            // Writes every bit of m_flags, including bits no check box changes.
            artRecord.Flags = (Int16)m_flags;
            // The SAF-T combo index is stored as the code; index 0 is the empty entry.
            artRecord.SAFT_PT = Convert.ToInt16(m_SAFT.SelectedIndex);
        }

        /// <summary>
        /// Only the article code is required; when it is empty the field is marked in red and a
        /// message lists the missing field names.
        /// </summary>
        private bool RequiredFielsFilled()
        {
            bool ret = true;
            System.Text.StringBuilder str = new System.Text.StringBuilder();
            if (String.IsNullOrEmpty(m_CodArt.Text))
            {
                SetErrorParam(m_CodArt, "Inserir o código de artigo");
                str.Append("Código de artigo");
            }

            if (str.Length != 0)
            {
                MsgBox.Info(string.Format("Existe(m) campo(s) obrigatório(s) por preencher: [{0}].", str.ToString()));
                ret = false;
            }
            return ret;
        }

        private void SetHandlerItemTxtChanged()
        {
            m_CodArt.Changed += new ItemEventHandler(ItemText_Changed); // cod          
        }

        private void ClearErrorParam(Item item)
        {
            // An empty message removes the error mark set by SetErrorParam.
            SetErrorParam(item, "");
        }

        private void SetErrorParam(Item item, string msg)
        {
            item.ErrorColor = System.Drawing.Color.Red;
            item.ErrorBackground = Resco.Controls.DetailView.ErrorBackground.None;
            item.ErrorMessage = msg;
        }

        private void ItemText_Changed(object sender, ItemEventArgs e)
        {
            ClearErrorParam(e.item);
        }

        /// <summary>
        /// Write-only: affects only the code, both descriptions and the five flag check boxes;
        /// prices and the Suspenso box are not touched.
        /// </summary>
        private bool EnableItems
        {
            set
            {
                m_CodArt.ReadOnly = !value;
                m_Design.ReadOnly = !value;
                m_Design01.ReadOnly = !value;

                m_NrSerieCtrl.Enabled = value;
                m_LoteCtrl.Enabled = value;
                m_DtValCtrl.Enabled = value;
                m_QtdACtrl.Enabled = value;
                m_TpDscntCtrl.Enabled = value;
            }
        }

        protected override void m_tBarWinMenuBottom_ItemEntered(object sender, EventArgs e)
        {
            // A negative index means no toolbar item is selected.
            if (m_tBarWinMenuBottom.SelectedIndex < 0)
                return;

            TBarBottom tbarWinMenu = (TBarBottom)m_tBarWinMenuBottom.SelectedIndex;

            if (tbarWinMenu == TBarBottom.iRight) // Edit OK
            {
                using (var m_artDB = new TI_PDA.BD.TBL.DocArt(m_db))
                {
                    m_dtv.Focus();
                    if (!RequiredFielsFilled())
                        return;

                    // The table object is loaded with the primary key index before Create or Get
                    // is called on it.
                    m_artDB.Load(QUAVADEX.BD.TBL.DocBase.TIndex.TBLArt_PK_AI_Art);
                    QUAVADEX.BD.TBL.TBLArt.Record artInfo = null;

                    switch (m_ctx)
                    {
                        case Ctx.New:
                            // Create and Insert return null on failure, and ErrMsg then holds the
                            // reason that is shown.
                            if ((artInfo = m_artDB.Create()) == null)
                            {
                                MsgBox.Err(m_artDB.ErrMsg);
                                break;
                            }
                            SetData(artInfo);
                            if ((artInfo = m_artDB.Insert(true)) == null)
                            {
                                MsgBox.Err(m_artDB.ErrMsg);
                            }
                            else
                            {
                                // Switching to Edit with the new id makes a second press of the
                                // save button update the row instead of inserting a duplicate.
                                m_ctx = Ctx.Edit;
                                m_AI_Art = artInfo.AI_Art;
                                MsgBox.Info("Artigo criado com sucesso.");
                            }
                            break;

                        case Ctx.Edit:
                        case Ctx.Default:

                            Trace.Assert(m_AI_Art != 0, "[Form_Terc_Edit.Edit] O ID do artigo não pode ser 0.");

                            if ((artInfo = m_artDB.Get(m_AI_Art)) == null)
                            {
                                MsgBox.Err(m_artDB.ErrMsg);
                                break;
                            }

                            SetData(artInfo);
                            // Update returns null on failure, and ErrMsg then holds the reason.
                            if ((m_artDB.Update()) == null)
                                MsgBox.Err(m_artDB.ErrMsg);
                            else
                                MsgBox.Info("Artigo actualizado com sucesso.");
                            break;
                    }
                }
            }
            else
            {
                // Every toolbar item other than the right one is handled by the base form.
                base.m_tBarWinMenuBottom_ItemEntered(sender, e);
            }
        }

        private void Form_Art_Edit_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            Quit();
        }

        private void Quit()
        {
            if (m_rs != null)
            {
                // Detaches the view before the result set is disposed so the view stops reading
                // from it; setting the fields to null makes a second call do nothing.
                m_dtv.DataSource = null;
                m_rs.Dispose();
                m_rs = null;
            }
            if (m_db != null)
            {
                m_db.Dispose();
                m_db = null;
            }
        }
    }
}
