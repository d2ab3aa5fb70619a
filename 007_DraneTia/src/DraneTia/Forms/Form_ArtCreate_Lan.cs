/*
 * Creates a new article record from a fixed article code, letting the user fill in description,
 * price, VAT rate, a numeric type field and a set of option checkboxes. The checkbox clicks are
 * routed to one handler that packs the options into the m_flags bit mask. When the bottom-left
 * save item is chosen, a DocArt on the form's database creates a record, SetData copies the fields
 * and mask into it, and the record is inserted. On success the new id is kept in AI_Art and the
 * form closes; on failure the error is shown and the form stays open.
 */
using System;
using System.IO;
using System.Drawing;
using System.Windows.Forms;
using Resco.Controls.DetailView;

using TI_PDA;
using TI_PDA.BD;
using TI_PDA.BD.TBL;
using QUAVADEX.Forms;
using TI_PDA.Util;
using TI_PDA.Msg;

namespace DraneTia.Forms
{
    public partial class Form_ArtCreate_Lan : Form_Base
    {
        #region Private Vars
        /// <summary>
        /// Option bit mask saved to the record's Flags: bits 0 to 4 follow the five option
        /// checkboxes, bits 6 and 7 follow the two "Ctrl Principal" boxes, and bit 5 is not touched
        /// here.
        /// </summary>
        private ushort m_flags;
        private BD_Base m_db;
        #endregion

        #region Properties
        /// <summary>
        /// Identificador do artigo criado, 0 por omissão enquanto nenhum artigo for gravado.
        /// </summary>
        public long AI_Art { get; private set; }
        #endregion

        #region Initialize
        /// <summary>
        /// Construtor principal que inicializa código do artigo com o termo inserido e tira possibilidade de
        /// editar este código de artigo.
        /// </summary>
        /// <param name="db">Base de dados por onde correr as escolhas.</param>
        /// <param name="codArt">Código do artigo inserido por default.</param>
        public Form_ArtCreate_Lan(BD_Base db, string codArt)
            : base(@"Criar artigo")
        {
            System.Diagnostics.Trace.Assert(!String.IsNullOrEmpty(codArt),
                @"Não é possível criar artigo com código nulo.");
            // AI_Art stays 0 unless an insert succeeds, so a caller can read 0 as "no article
            // created".
            this.AI_Art = 0;
            this.m_db = db;
            this.InitializeComponent();
            // Must run after InitializeComponent, because it uses the items that the designer code
            // creates.
            this.InitComponent();
            // The code comes from the caller and is locked, so the user can't change it.
            this.m_CodArt.Text = codArt;
            this.m_CodArt.Enabled = false;
        }

        private void InitComponent()
        {
            this.SetChildIndex(new Control[] { this.m_tBarWinMenuTop, this.m_tBarWinMenuBottom, this.m_PnKB, this.m_dtv });

            //Bottom
            this.SetLeftBottomItem("m_Sav", "Gravar");

            //Size Limits
            this.m_CodArt.MaxLength = 18;
            // Overrides the designer's 32-character limit.
            this.m_Design.MaxLength = 64;

            //Decimal Places
            string fmt = new string('0', Program.Config.Company.DecPrec);
            this.m_Preco.DecimalPlaces = Program.Config.Company.DecPrec;
            this.m_Preco.DisplayFormat = @"{0:#,0." + fmt + @"}";

            //Controlos nas linhas de extensão do artigo
            this.m_NrSerieCtrl.Clicked += new ItemEventHandler(this.CheckBox_Clicked);
            // All seven checkboxes share one handler, which tells them apart by item index.
            this.m_LoteCtrl.Clicked += new ItemEventHandler(this.CheckBox_Clicked);
            this.m_DtValCtrl.Clicked += new ItemEventHandler(CheckBox_Clicked);
            this.m_QtdACtrl.Clicked += new ItemEventHandler(this.CheckBox_Clicked);
            this.m_TpDscntCtrl.Clicked += new ItemEventHandler(this.CheckBox_Clicked);
            this.m_LoteCtrlP.Clicked += new ItemEventHandler(this.CheckBox_Clicked);
            this.m_DtValCtrlP.Clicked += new ItemEventHandler(this.CheckBox_Clicked);
        }

        #endregion

        #region Events
        private void CheckBox_Clicked(object sender, ItemEventArgs e)
        {
            if (e.Index == this.m_NrSerieCtrl.Index)
            {
                MUtil.SetBit(ref this.m_flags, 0, this.m_NrSerieCtrl.Checked);
                // Checking serial number disables both "Ctrl Principal" boxes and clears their
                // bits; unchecking it does not re-enable them.
                if (this.m_NrSerieCtrl.Checked)
                {
                    this.m_LoteCtrlP.Enabled = false;
                    this.m_DtValCtrlP.Enabled = false;
                    MUtil.SetBit(ref this.m_flags, 7, false);
                    MUtil.SetBit(ref this.m_flags, 6, false);
                }
            }
            else if (e.Index == this.m_LoteCtrl.Index)
            {
                MUtil.SetBit(ref this.m_flags, 1, this.m_LoteCtrl.Checked);
            }
            else if (e.Index == this.m_DtValCtrl.Index)
            {
                MUtil.SetBit(ref this.m_flags, 2, this.m_DtValCtrl.Checked);
            }
            else if (e.Index == this.m_QtdACtrl.Index)
            {
                MUtil.SetBit(ref this.m_flags, 3, this.m_QtdACtrl.Checked);
            }
            else if (e.Index == this.m_TpDscntCtrl.Index)
            {
                MUtil.SetBit(ref this.m_flags, 4, this.m_TpDscntCtrl.Checked);
            }
            else if (e.Index == this.m_LoteCtrlP.Index)
            {
                MUtil.SetBit(ref this.m_flags, 6, this.m_LoteCtrlP.Checked);
                // Bits 6 and 7 are never both set: with both boxes checked, the one clicked last
                // keeps its bit, e.g. checking DtValCtrlP after LoteCtrlP sets bit 7 and clears
                // bit 6.
                MUtil.SetBit(ref this.m_flags, 7, (!this.m_LoteCtrlP.Checked && this.m_DtValCtrlP.Checked));
            }
            else if (e.Index == this.m_DtValCtrlP.Index)
            {
                MUtil.SetBit(ref this.m_flags, 7, this.m_DtValCtrlP.Checked);
                MUtil.SetBit(ref this.m_flags, 6, (!this.m_DtValCtrlP.Checked && this.m_LoteCtrlP.Checked));
            }
        }

        /// <summary>
        /// Inicializa os dados do registo
        /// </summary>
        /// <param name="artRecord">Registo que recebe os dados</param>
        private void SetData(TBLArt.Record artRecord)
        {
            artRecord.CodArt = this.m_CodArt.Text;
            artRecord.Design = this.m_Design.Text;
            artRecord.Preco0 = convert.ToDecimal(m_Preco.Value);
            artRecord.TxIVA = Convert.ToInt16(this.m_TxIVA.Value);
            artRecord.TpArt = Convert.ToInt16(this.m_TpArt.Value);
            artRecord.Flags = (short)this.m_flags;
            artRecord.QtdLog = 0;
        }

        protected override void m_tBarWinMenuBottom_ItemEntered(object sender, EventArgs e)
        {
            // A negative index means no item is selected.
            if (this.m_tBarWinMenuBottom.SelectedIndex < 0) { return; }
            switch ((TBarBottom)this.m_tBarWinMenuBottom.SelectedIndex)
            {
                case TBarBottom.iLeft:
                    {
                        using (DocArt db = new DocArt(this.m_db))
                        {
                            this.m_dtv.Focus();
                            // The primary key index on AI_Art is loaded before a record is
                            // created.
                            db.Load(DocBase.TIndex.TBLArt_PK_AI_Art);
                            TBLArt.Record r = null;
                            // On a failed Create the error is shown and the method returns; the
                            // using block still disposes the DocArt.
                            if ((r = db.Create()) == null) { MsgBox.Err(db.ErrMsg); return; }
                            this.SetData(r);
                            // A null result means the insert failed and the form stays open so the
                            // user can retry; otherwise the returned record carries the new
                            // AI_Art.
                            if ((r = db.Insert(true)) == null)
                            {
                                MsgBox.Err(db.ErrMsg);
                            }
                            else
                            {
                                this.AI_Art = r.AI_Art;
                                MsgBox.Info("Artigo criado com sucesso.");
                                this.Close();
                            }
                        }
                    }
                    break;
                // Every other bottom item is left to the base form.
                default: base.m_tBarWinMenuBottom_ItemEntered(sender, e);
                    break;
            }
        }
        #endregion
    }
}
