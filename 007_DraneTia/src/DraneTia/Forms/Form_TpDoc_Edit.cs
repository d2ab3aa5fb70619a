/*
 * Edits one document-type row, creating a new one or changing an existing one, in a detail view
 * whose items bind by column name to the row. LoadData opens the database and fills the three
 * combo lists. For a new type it sets restrictive access defaults; for an existing type it fetches
 * the row through an updatable result set. It then unpacks the flag word into checkboxes and calls
 * InitView, which shows, hides, enables or disables items according to m_ctx and whether the
 * series allows digital signing. Checkbox handlers keep m_Flags in step and the permissions link
 * replaces m_FlagsAccess, but nothing reaches the database until the bottom-right toolbar item
 * runs CreateOrEditDoc. That method validates, copies the fields through SetData and inserts or
 * updates; Quit releases the result set and database when the form is disposed.
 */
using System;

using System.Collections.Generic;

using System.Data;

using System.Drawing;

using System.IO;

using System.Text;

using System.Windows.Forms;



using Resco.Controls.DetailView;

using Resco.Controls.OutlookControls;



using System.Data.SqlServerCe;




using TI_PDA.Msg;

using TI_PDA.Util;

using TI_PDA.BD;

using TI_PDA.BD.TBL;

using System.Diagnostics;


using System.Globalization;

using System.ComponentModel;



namespace DraneTia.Forms

{
    /// <summary>
    /// Single-record editor whose state lives in m_ctx, m_TpDoc, the two flag words and m_db;
    /// callers must use one of the LoadData overloads before the form is shown, since InitView and
    /// SetData rely on what LoadData prepares.
    /// </summary>
    public class Form_TpDoc_Edit : Form_Base

    {

        #region Private var

        /// <summary>
        /// Header text used when the series allows digital signing; InitView swaps it with
        /// SENDDOC_LABEL.
        /// </summary>
        private const string ASS_LABEL = "Último Doc. Assinado";

        /// <summary>
        /// Header text used when the series does not allow digital signing, where only the last
        /// number is shown.
        /// </summary>
        private const string SENDDOC_LABEL = "Último Doc. Sincronizado";

        /// <summary>
        /// Overwritten by LoadData. New makes CreateOrEditDoc insert, Edit and Default make it
        /// update, and any other value makes InitView build a read-only view.
        /// </summary>
        private Form_Base.Ctx m_ctx = Ctx.Edit;

        /// <summary>
        /// Only opened on the edit path of LoadData, so it stays null for a new type until the
        /// first insert reloads the form.
        /// </summary>
        private SqlCeResultSet m_rs;

        /// <summary>
        /// Current row of m_rs as bound to m_dtV; InitView's Edit branch reads column 9 from it, so
        /// that branch needs the edit path of LoadData to have run.
        /// </summary>
        private SqlCeUpdatableRecord m_ur;               // Actual updatable record (columns of the row)

        /// <summary>
        /// 0 means a new type; otherwise the numeric code produced by Docum.Code, which
        /// Docum.Decode turns back into the text shown in m_iTpDoc.
        /// </summary>
        private long m_TpDoc = 0;                        // Id do tipo de documento select

        /// <summary>
        /// Bit word saved as the record's Flags. Bits 0 to 7, 9 and 12 map to checkboxes, and bits
        /// 7 and 12 are stored inverted relative to their boxes; other bits are carried through
        /// unchanged.
        /// </summary>
        private ulong m_Flags = 0;                       // Flags associadas ao tipo de documento

        /// <summary>
        /// Saved as FlagAcesso. It gets restrictive defaults for a new type, the stored value on
        /// edit, and is replaced by whatever the permissions dialog returns with OK.
        /// </summary>
        private ulong m_FlagsAccess = 0;                 // Flags associadas ao modo de acesso aos docs deste tipo de documento

        /// <summary>
        /// Created with the form but only opened in LoadData. Quit disposes it and sets it to null,
        /// so the form cannot be loaded again after it is disposed.
        /// </summary>
        private BD_Base m_db = new BD_Base(PDARegistry.DBPathFull);

        #endregion Private var



        #region Componentes

        private System.ComponentModel.IContainer components = null;

        private Resco.Controls.DetailView.DetailView m_dtV;

        private System.Windows.Forms.ContextMenu m_CMnu;

        private System.Windows.Forms.MenuItem m_cmnu_imptable;

        private System.Windows.Forms.MenuItem m_cmnu_exptable;

        private Resco.Controls.DetailView.Item m_iSepBegin;

        private Resco.Controls.DetailView.ItemMaskedTextBox m_iTpDoc;

        private Resco.Controls.DetailView.ItemTextBox m_iDesign;

        private Resco.Controls.DetailView.ItemComboBox m_iCBoxTpDocPoc;

        private Resco.Controls.DetailView.ItemComboBox m_iSAFT;

        private Resco.Controls.DetailView.ItemTextBox m_iDefPrint;

        private Resco.Controls.DetailView.ItemNumeric m_iNrVias;

        private Resco.Controls.DetailView.ItemNumeric m_iTblCDU;

        private Resco.Controls.DetailView.ItemTextBox m_iPrefSign;

        private Resco.Controls.DetailView.ItemLink m_iBtnFlgAccess;

        private Resco.Controls.DetailView.Item m_iSepAss;

        private Resco.Controls.DetailView.Item m_iHdrAss;

        private Resco.Controls.DetailView.ItemLink m_iSign;

        private Resco.Controls.DetailView.ItemDateTime m_iDtDoc;

        private Resco.Controls.DetailView.ItemNumeric m_iNrDoc;

        private Resco.Controls.DetailView.Item m_iSepFlg;

        private Resco.Controls.DetailView.ItemCheckBox m_iFlgDigAss;

        private Resco.Controls.DetailView.ItemCheckBox m_iFlgAss;

        private Resco.Controls.DetailView.ItemCheckBox m_iFlgMpagRequired;

        private Resco.Controls.DetailView.ItemCheckBox m_iFlgNotSendPrice;

        private Resco.Controls.DetailView.ItemCheckBox m_iFlgOrdLan;

        private Resco.Controls.DetailView.ItemCheckBox m_iFlgMovStock;

        private Resco.Controls.DetailView.ItemCheckBox m_iFlgMovStocNeg;

        private Resco.Controls.DetailView.ItemCheckBox m_iFlgMExpGeral;

        private Resco.Controls.DetailView.Item m_iSeparator0PrecoVenda;

        private Resco.Controls.DetailView.Item m_iSeparator1TipoMov;

        private Resco.Controls.DetailView.Item m_iSeparator2TipoMov;

        private Resco.Controls.DetailView.ItemCheckBox m_iFlgRegularizacao;

        private Resco.Controls.DetailView.ItemComboBox m_iCodRegularizacao;

        private Resco.Controls.DetailView.Item m_iSeparator0TipoMov;

        private Resco.Controls.DetailView.Item m_iSeparator1PrecoVenda;

        private Resco.Controls.DetailView.Item m_iSeparator2PrecoVenda;

        private Resco.Controls.DetailView.ItemCheckBox m_iFlgPvW_IVA;

        #endregion Componentes



        #region Construtor e inicialização

        /// <summary>

        /// Constructor

        /// </summary>

        public Form_TpDoc_Edit() : base("Documento")
        {

            // Must run before InitComponent, which attaches handlers and bindings to the items
            // created here.
            InitializeComponent();

            InitComponent();

        }



        private void InitComponent()
        {

            HideTBarWinMenuBottomLeftIconDeactivated();

            SetChildIndex(new Control[] { this.m_tBarWinMenuTop, this.m_tBarWinMenuBottom, this.m_PnKB, m_dtV });



            // Replaces the zero scrollbar width set in InitializeComponent.
            m_dtV.ScrollbarWidth = 3;



            m_iDesign.MaxLength = 32;

            // Raises the designer limit of 999999999 to the Int64 range, matching the
            // Convert.ToInt64 that SetData applies to this value.
            m_iNrDoc.Maximum = long.MaxValue;

            m_iNrDoc.Maximum = long.MaxValue;



            // BIND TO EVENTS

            m_iTpDoc.GotFocus += new ItemEventHandler(this.m_iTpDoc_GotFocus);

            // Changed upper-cases the series letter, and LostFocus refreshes the layout once a
            // full code has been typed in the New context.
            m_iTpDoc.Changed += new ItemEventHandler(this.m_iTpDoc_Changed);

            m_iTpDoc.LostFocus += new ItemEventHandler(m_iTpDoc_LostFocus);

            // Focus clears any error tooltip that RequiredFielsFilled left on these items.
            m_iDesign.GotFocus += new ItemEventHandler(this.OnItemGotFocus);

            m_iPrefSign.GotFocus += new ItemEventHandler(this.OnItemGotFocus);



            // Each flag checkbox writes only its own bit of m_Flags; the word is saved with the
            // rest of the record in CreateOrEditDoc.
            m_iFlgAss.Clicked += new ItemEventHandler(m_iFlgAss_Clicked);

            m_iFlgDigAss.Clicked += new ItemEventHandler(m_iFlgDigAss_Clicked);

            m_iFlgMpagRequired.Clicked += new ItemEventHandler(m_iFlgMpagRequired_Clicked);

            m_iFlgNotSendPrice.Clicked += new ItemEventHandler(m_iFlgNotSendPrice_Clicked);

            m_iFlgRegularizacao.Clicked += new ItemEventHandler(m_iFlgRegularizacao_Clicked);

            m_iFlgMovStocNeg.Clicked += new ItemEventHandler(m_iFlgMovStocNeg_Clicked);

            m_iSign.Clicked += new ItemEventHandler(m_iSign_Clicked);

            m_iBtnFlgAccess.Clicked += new ItemEventHandler(m_iBtnFlgAccess_Clicked);

            m_iFlgOrdLan.Clicked += m_iFlgOrdLan_Clicked;



            m_iFlgPvW_IVA.Clicked += m_iFlgPvW_IVA_Clicked;

            m_iFlgMExpGeral.Clicked += m_iFlgMExpGeral_Clicked;

            m_iFlgMovStock.Clicked += m_iFlgMovStock_Clicked;



            // DataMember binds the combo to the row's TpDocPoc column, while DisplayMember and
            // ValueMember name properties of the TpDocPocDataRecord items that LoadData supplies.
            m_iCBoxTpDocPoc.DataMember = "TpDocPoc";

            m_iCBoxTpDocPoc.DisplayMember = "DisplayInfo";

            m_iCBoxTpDocPoc.ValueMember = "TpDocPoc";

            m_iCBoxTpDocPoc.Changed += new ItemEventHandler(m_iCBoxTpDocPoc_Changed);



            // The SAF-T and regularization lists are KeyValuePair items, so Key is the stored
            // value and Value is the visible text.
            m_iSAFT.DataMember = "SAFTTpDoc";

            m_iSAFT.DisplayMember = "Value";

            m_iSAFT.ValueMember = "Key";



            m_iCodRegularizacao.DataMember = "CodRegul";

            m_iCodRegularizacao.DisplayMember = "Value";

            m_iCodRegularizacao.ValueMember = "Key";

            // Changes are screened so that group header rows, which carry key -1, cannot stay
            // selected.
            m_iCodRegularizacao.Changed += new ItemEventHandler(m_iCodRegularizacao_Changed);



            // Removes the binding to the date column set in InitializeComponent, because LoadData
            // writes this text itself from an integer date.
            m_iDtDoc.DataMember = null;



        }



        /// <summary>
        /// Rejects selection of the group header rows from GetCodRegulList. Picking a row such as
        /// "--Subquadro 1A--" yields -1 and resets to index 0, the empty entry with key 0.
        /// </summary>
        void m_iCodRegularizacao_Changed(object sender, ItemEventArgs e)
        {

            short val = 0;



            try

            {

                // If the conversion throws, val stays 0 and the current selection is left alone.
                val = Convert.ToInt16(e.item.Value);

            }

            catch

            {

                // se der erro, é pq o valor pedido não existe na lista...

            }



            if (val < 0)

            {

                m_iCodRegularizacao.SelectedIndex = 0;

            }

        }



        /// <summary>
        /// Keeps a current-account movement code from being linked to two document types. A zero
        /// code, or no type using the code, accepts the choice.
        /// </summary>
        void m_iCBoxTpDocPoc_Changed(object sender, ItemEventArgs e)
        {



            TpDocPocDataRecord tpDocSourceRecord = (TpDocPocDataRecord)m_iCBoxTpDocPoc.SelectedItem;



            if (tpDocSourceRecord == null)

            {

                return;

            }



            if (tpDocSourceRecord.TpDocPoc != 0)
            {

                // Returns the document type that already uses this code, or 0 when none does.
                long docAssociado = DocTpDoc.IsAssociatedToAnotherDoc(m_db, tpDocSourceRecord.TpDocPoc);



                if (docAssociado != 0)

                {

                    // The code belongs to the type being edited, so the stored association is
                    // kept.
                    if (m_TpDoc == docAssociado)
                    {

                        // Estamos a editar o doc em questão e este é o tipo de documento associado, pq ja foi associado aquando da criação do tipo de documento.

                        return;

                    }





                    // Index 0 is the blank record that LoadData inserts at the head of the list.
                    m_iCBoxTpDocPoc.SelectedIndex = 0;

                    MsgBox.Info("O código de movimento selecionado já está a ser utilizado noutra série de documentos.");

                    return;

                }

            }

        }



        /// <summary>

        /// Inicializa view

        /// </summary>

        /// <param name="OnTpDocLostFocus">Se true: Chamado no evento OnTpDocLostFocus</param>

        private void InitView(bool OnTpDocLostFocus)
        {



            // m_iSign holds the signature text that LoadData reads from column 4; once it is
            // present, the signed-document checkbox is locked in the Edit branch.
            bool bHasSignature = !string.IsNullOrEmpty(m_iSign.Text);



            // Edit and Default give an editable view of a saved type. New either lays out a blank
            // form or, when called after the code is typed, adapts it to the series. Any other
            // context gives a read-only view.
            switch (m_ctx)
            {

                case Ctx.Edit:
                case Ctx.Default:

                    if (m_TpDoc != 0)
                    {

                        m_iTitle.Text = "Documento " + Docum.Decode((uint)m_TpDoc);



                        // For types that Docum.IsDocEnc accepts, the stock movement and
                        // regularization items and their separators are hidden.
                        if (Docum.IsDocEnc(((uint)m_TpDoc)) == true)
                        {

                            m_iFlgMovStock.Visible = false;

                            m_iFlgMovStocNeg.Visible = false;



                            m_iSeparator0TipoMov.Visible = false;

                            m_iSeparator1TipoMov.Visible = false;

                            m_iSeparator2TipoMov.Visible = false;



                            m_iFlgRegularizacao.Visible = false;

                            m_iCodRegularizacao.Visible = false;

                        }



                    }



                    // The bottom-right item becomes the save button that
                    // m_tBarWinMenuBottom_ItemEntered routes to CreateOrEditDoc.
                    SetRightBottomItem("m_iFloppy", "Gravar");



                    // The code is the primary key used to fetch the row and to update it, so it
                    // cannot be changed once saved.
                    m_iTpDoc.ReadOnly = true;

                    m_iDesign.ReadOnly = false;

                    m_iDefPrint.ReadOnly = false;



                    // Next, the current-account combo stays editable while column 9 of the row is
                    // 0 or no documents of this type exist yet.
                    m_iPrefSign.Enabled = true;

                    // A lógica aqui é a seguinte: se foi atribuido um ID de tipo que pode origina-lo, então deixa alterar, caso contrário não se deixa alterar apos o 1ºAPV/DEV

                    m_iCBoxTpDocPoc.Enabled = ((m_ur.GetInt64(9) == 0) || !DocTpDoc.HasAssociatedDocuments(m_db, m_TpDoc));



                    // Series without digital signing show only the last document number, and that
                    // number stays editable.
                    if (m_TpDoc != 0 && !DocTpDoc.PermiteAssDigital(m_TpDoc))
                    {

                        m_iSAFT.Visible = false;

                        m_iSign.Visible = false;

                        m_iFlgAss.Visible = false;

                        m_iDtDoc.Visible = false;

                        m_iNrDoc.Enabled = true;

                        m_iPrefSign.Visible = false;

                        m_iHdrAss.Label = SENDDOC_LABEL;

                    }

                    else
                    {

                        // For signing series the signature is view-only, and its click handler
                        // shows the full text. The last number can be changed only while no
                        // signature has been loaded.
                        m_iSign.ReadOnly = true;

                        m_iSign.Editable = false;

                        m_iSign.Visible = true;

                        m_iFlgAss.Visible = true;

                        m_iFlgAss.Enabled = !bHasSignature;

                        m_iDtDoc.Enabled = false;

                        m_iDtDoc.Visible = true;

                        m_iNrDoc.Enabled = string.IsNullOrEmpty(m_iSign.Text);

                        m_iPrefSign.Visible = true;

                        m_iHdrAss.Label = ASS_LABEL;

                    }



                    // regras sobre os campos PreçoVenda

                    m_iFlgPvW_IVA.Visible = (DocTpDoc.GetCategoria((uint)m_TpDoc) == 'V');

                    // The price-includes-tax box appears only for category 'V', and it is locked
                    // once documents of this type exist.
                    if (m_iFlgPvW_IVA.Visible)

                    {

                        m_iFlgPvW_IVA.Enabled = !DocTpDoc.HasAssociatedDocuments(m_db, m_TpDoc);

                    }



                    // The three separators around the price section follow the checkbox's
                    // visibility.
                    m_iSeparator0PrecoVenda.Visible = m_iFlgPvW_IVA.Visible;

                    m_iSeparator1PrecoVenda.Visible = m_iFlgPvW_IVA.Visible;

                    m_iSeparator2PrecoVenda.Visible = m_iFlgPvW_IVA.Visible;



                    // The regularization code list is visible only while its flag is checked.
                    m_iCodRegularizacao.Visible = m_iFlgRegularizacao.Checked;



                    break;



                case Ctx.New:

                    // New keeps the regularization list in step with its checkbox before either
                    // sub-case runs.
                    m_iCodRegularizacao.Visible = m_iFlgRegularizacao.Checked;



                    // True when the call comes from m_iTpDoc_LostFocus with a four-character code,
                    // or after the permissions dialog closes with OK.
                    if (OnTpDocLostFocus == true)
                    {

                        string code = m_iTpDoc.Text.Trim();



                        // A blank code leaves the layout unchanged and keeps code[0] below from
                        // failing.
                        if (string.IsNullOrEmpty(code))
                        {

                            return;

                        }



                        // Only a known series that does not sign takes the reduced layout. An
                        // unknown series or a signing series falls to the else branch, which shows
                        // the signing items; RequiredFielsFilled later rejects an unknown series.
                        if (DocTpDoc.ExistSerie(code[0]) && !DocTpDoc.PermiteAssDigital(code[0]))
                        {

                            // Docum.Code turns the typed text into the numeric code that IsDocEnc
                            // expects.
                            if (Docum.IsDocEnc(Docum.Code(code)) == true)
                            {

                                m_iFlgMovStock.Visible = false;

                                m_iFlgMovStocNeg.Visible = false;



                                m_iSeparator0TipoMov.Visible = false;

                                m_iSeparator1TipoMov.Visible = false;

                                m_iSeparator2TipoMov.Visible = false;



                                m_iFlgRegularizacao.Visible = false;

                                m_iCodRegularizacao.Visible = false;

                            }





                            m_iSAFT.Visible = false;

                            m_iSign.Visible = false;

                            m_iFlgAss.Visible = false;

                            m_iDtDoc.Visible = false;

                            m_iNrDoc.Enabled = true;

                            m_iPrefSign.Visible = false;

                            m_iHdrAss.Label = SENDDOC_LABEL;

                        }



                        else
                        {



                            // Restores every item that an earlier code may have hidden, because
                            // the code can be retyped several times before saving.
                            m_iSAFT.Visible = true;

                            m_iSign.Visible = true;

                            m_iFlgAss.Visible = true;

                            m_iDtDoc.Visible = true;

                            m_iPrefSign.Visible = true;



                            m_iSAFT.Enabled = true;

                            m_iSign.ReadOnly = true;

                            m_iSign.Editable = false;

                            m_iSign.Enabled = false;

                            m_iNrDoc.Enabled = true;

                            m_iFlgAss.Enabled = true;

                            m_iDtDoc.Enabled = false;

                            m_iPrefSign.Enabled = true;

                            m_iHdrAss.Label = ASS_LABEL;



                            m_iSeparator0TipoMov.Visible = true;

                            m_iSeparator1TipoMov.Visible = true;

                            m_iSeparator2TipoMov.Visible = true;

                            m_iFlgRegularizacao.Visible = true;

                            m_iCodRegularizacao.Visible = m_iFlgRegularizacao.Checked;

                        }



                        // regras sobre os campos PreçoVenda

                        m_iFlgPvW_IVA.Visible = (!string.IsNullOrEmpty(code) && (code[0] == 'V'));

                        // Visibility here comes from the typed letter, so "V910" shows the price
                        // section and "E901" hides it.
                        m_iSeparator0PrecoVenda.Visible = m_iFlgPvW_IVA.Visible;

                        m_iSeparator1PrecoVenda.Visible = m_iFlgPvW_IVA.Visible;

                        m_iSeparator2PrecoVenda.Visible = m_iFlgPvW_IVA.Visible;

                    }



                    else
                    {

                        // A blank form before any code is typed: everything is editable except the
                        // signature and date, which only signed documents fill.
                        m_iTitle.Text = "Novo Documento";

                        SetRightBottomItem("m_iFloppy", "Gravar");

                        m_iTpDoc.ReadOnly = false;

                        m_iDesign.ReadOnly = false;



                        m_iSAFT.Enabled = true;

                        m_iDefPrint.ReadOnly = false;

                        m_iSign.ReadOnly = true;

                        m_iSign.Editable = false;

                        m_iSign.Enabled = false;

                        m_iFlgAss.Enabled = true;

                        m_iDtDoc.Enabled = false;

                        m_iNrDoc.Enabled = true;

                        m_iHdrAss.Label = ASS_LABEL;

                        // No documents exist for an unsaved type, so the current-account link and
                        // the price option are left open.
                        m_iCBoxTpDocPoc.Enabled = true;

                        m_iFlgPvW_IVA.Enabled = true;

                        m_iFlgPvW_IVA.Visible = true;

                    }

                    break;

                default:

                    // Read-only view: the same title and IsDocEnc hiding as in Edit, but with no
                    // save item.
                    if (m_TpDoc != 0)
                    {

                        m_iTitle.Text = "Documento " + Docum.Decode((uint)m_TpDoc);



                        if (Docum.IsDocEnc((uint)m_TpDoc) == true)
                        {

                            m_iFlgMovStock.Visible = false;

                            m_iFlgMovStocNeg.Visible = false;



                            m_iSeparator0TipoMov.Visible = false;

                            m_iSeparator1TipoMov.Visible = false;

                            m_iSeparator2TipoMov.Visible = false;



                            m_iFlgRegularizacao.Visible = false;

                            m_iCodRegularizacao.Visible = false;

                        }

                    }



                    // Hides the keyboard and left icons, so the toolbar offers no save action in
                    // this context.
                    HideTBarWinMenuBottomKBIcon();

                    HideTBarWinMenuBottomLeftIcon();



                    m_iTpDoc.ReadOnly = true;

                    m_iDesign.ReadOnly = true;

                    m_iDefPrint.ReadOnly = true;



                    // Signing items stay visible but disabled for signing series, and are hidden
                    // otherwise.
                    if (m_TpDoc != 0 && !DocTpDoc.PermiteAssDigital(m_TpDoc))
                    {

                        m_iSAFT.Visible = false;

                        m_iSign.Visible = false;

                        m_iFlgAss.Visible = false;

                        m_iDtDoc.Visible = false;

                        m_iPrefSign.Visible = false;

                        m_iHdrAss.Label = SENDDOC_LABEL;

                    }

                    else
                    {

                        m_iSign.ReadOnly = true;

                        m_iSign.Editable = false;

                        m_iSign.Enabled = false;

                        m_iPrefSign.Visible = false;

                        m_iFlgAss.Enabled = false;

                        m_iDtDoc.Enabled = false;

                        m_iHdrAss.Label = ASS_LABEL;

                    }



                    // Every item that feeds SetData is disabled, so the loaded values can only be
                    // viewed.
                    m_iFlgPvW_IVA.Enabled = false;

                    m_iNrDoc.Enabled = false;

                    m_iCBoxTpDocPoc.Enabled = false;

                    m_iFlgRegularizacao.Enabled = false;

                    m_iCodRegularizacao.Enabled = false;

                    m_iCodRegularizacao.Visible = m_iFlgRegularizacao.Checked;

                    break;

            }

        }

        #endregion Construtor e inicialização



        #region Carregamentos ineciais

        /// <summary>

        /// Carrega view para editar dados (em branco)

        /// Atribui o contexto NEW

        /// </summary>

        public void LoadData()
        {

            // A zero id makes the three-argument overload take its new-record path.
            LoadData(0, Ctx.New);

        }



        /// <summary>

        /// Carrega view para editar dados (preenche).

        /// Atribui o contexto EDIT

        /// </summary>

        public void LoadData(long tpdoc)
        {

            // Passes Ctx.Edit, but a zero id still switches to Ctx.New inside the three-argument
            // overload.
            LoadData(tpdoc, Ctx.Edit);

        }



        /// <summary>

        /// Carrega view para editar dados (preenche ou pega o record)

        /// </summary> 

        public void LoadData(long tpdoc, Ctx ctx)
        {

            // Fills lists, flags and bound items, then lays out the view. It is also called again
            // after a successful insert to show the saved row in Edit context.
            m_ctx = ctx;

            m_TpDoc = tpdoc;



            // The connection must be open before the collection below and the result set are
            // loaded.
            m_db.OpenConnection();



            // Documentos de conta corrente

            TpDocPocDataCollection tpDocPocDataCollection = new TpDocPocDataCollection(m_db);

            // HndOnLoadRecord drops unwanted records while the collection loads, and LoadOrd sorts
            // what remains by TpDocPoc.
            tpDocPocDataCollection.HndOnLoadRecord += this.HndOnLoadRecord;

            tpDocPocDataCollection.LoadOrd("TpDocPoc");



            m_iCBoxTpDocPoc.DataSource = tpDocPocDataCollection;

            // Insere registo vazio na posição 0 da coleção

            ((TpDocPocDataCollection)m_iCBoxTpDocPoc.DataSource).Insert(0, new TpDocPocDataRecord());

            // Position 0 points at the blank record just inserted, so a new type starts without a
            // current-account link.
            m_iCBoxTpDocPoc.BindingContext[m_iCBoxTpDocPoc.DataSource].Position = 0;



            // Saft

            BindingList<KeyValuePair<short, string>> sts = GetSAFTList();

            m_iSAFT.DataSource = sts;

            // Index 0 is the blank entry with key 0, which RequiredFielsFilled treats as no SAF-T
            // type.
            m_iSAFT.SelectedIndex = 0;



            // objecto do campo lista Regularizaçao

            BindingList<KeyValuePair<short, string>> cr = GetCodRegulList();

            m_iCodRegularizacao.DataSource = cr;

            m_iCodRegularizacao.SelectedIndex = 0;



            // m_TpDoc 0 is the new-record path; no result set is opened, so m_rs and m_ur stay
            // null.
            if (m_TpDoc == 0)
            {   // NOVO



                // Forces New even when the caller passed Edit or Default with a zero id.
                m_ctx = Ctx.New;



                // por defeito não são atríbuidas nenhuma permição.

                TBLTpDoc.SetNaoPodeAtribuirBonus(ref m_FlagsAccess, true);

                // Together with the call above, every "cannot" access restriction is switched on,
                // and documents without entries are allowed; the permissions dialog can relax
                // these.
                TBLTpDoc.SetNaoPodeCriarDoc(ref m_FlagsAccess, true);

                TBLTpDoc.SetNaoPodeDestruirDoc(ref m_FlagsAccess, true);

                TBLTpDoc.SetNaoPodeExportarDoc(ref m_FlagsAccess, true);

                TBLTpDoc.SetNaoPodeImportarDoc(ref m_FlagsAccess, true);

                TBLTpDoc.SetNaoPodeImprimirDoc(ref m_FlagsAccess, true);

                TBLTpDoc.SetNaoPodeInserirNovasLinhas(ref m_FlagsAccess, true);

                TBLTpDoc.SetNaoPodeModificarDescontoSugerido(ref m_FlagsAccess, true);

                TBLTpDoc.SetNaoPodeModificarLancamentos(ref m_FlagsAccess, true);

                TBLTpDoc.SetNaoPodeModificarPrecoSugerido(ref m_FlagsAccess, true);

                TBLTpDoc.SetNaoPermiteDocumentosSemLancamentos(ref m_FlagsAccess, false);



                // With m_Flags still 0 on a fresh form, bits 12 and 7 are clear, so both stock
                // boxes start checked and every other box starts unchecked.
                LoadFlagsAndAccesses();



                InitView(false);

                return;

            }



            // EDITAR

            object[] fetchKeys = { m_TpDoc };

            // The key array is passed as both the start and end of the range, so the result set
            // covers only the row with this primary key.
            m_rs = m_db.ExecResultSet("TBL_TpDoc", "PK_TBL_TpDoc", ResultSetOptions.Scrollable | ResultSetOptions.Updatable | ResultSetOptions.Sensitive, fetchKeys, fetchKeys);

            m_dtV.DataSource = m_rs.ResultSetView;

            // The current row of the view bound to m_dtV gives the updatable record used by the
            // reads below and by InitView.
            m_ur = ((RowView)m_dtV.BindingContext[m_dtV.DataSource].Current).UpdatableRecord;



            // The masked text item shows the decoded code rather than the stored number.
            m_iTpDoc.Text = Docum.Decode((uint)m_TpDoc);



            // Data (colocada no formato SQL)

            long val = m_ur.GetInt64(6);



            // Column 6 holds the date as a yyyyMMdd integer. It is zero-padded to eight digits,
            // parsed and rewritten with dashes for the date item; 0 means no document yet and
            // gives empty text.
            if (val != 0)
            {

                string fdt = val.ToString("00000000");

                // ParseExact throws a FormatException if the stored integer is not a valid
                // yyyyMMdd date.
                m_iDtDoc.Text = DateTime.ParseExact(fdt, "yyyyMMdd", new System.Globalization.CultureInfo("pt-PT")).ToString("yyyy-MM-dd");

            }

            else
            {

                m_iDtDoc.Text = String.Empty;

            }



            // Assinatura

            if (m_ur.GetValue(4) != DBNull.Value)
            {

                // A DBNull signature leaves m_iSign empty, which InitView reads as an unsigned
                // series.
                m_iSign.Text = m_ur.GetString(4);

            }



            // Column 3 becomes m_Flags here and column 11 becomes m_FlagsAccess below. Both reads
            // are guarded by a null test on column 2; when it is null, the fields keep their
            // current values.
            if (!m_rs.IsDBNull(2))
            {

                m_Flags = (ulong)m_rs.GetInt64(3);

            }



            if (!m_rs.IsDBNull(2))
            {

                m_FlagsAccess = (ulong)m_rs.GetInt64(11);

            }



            // Flags must reach the checkboxes before InitView, which reads
            // m_iFlgRegularizacao.Checked.
            LoadFlagsAndAccesses();



            InitView(false);

        }



        /// <summary>

        /// Lista de tipos de documento SAF-T PT

        /// </summary>

        public static BindingList<KeyValuePair<short, string>> GetSAFTList()
        {

            // Index 0 is the empty entry with key 0. The stored value is the key, so keys such as
            // 19 placed out of numeric order only affect display order.
            BindingList<System.Collections.Generic.KeyValuePair<short, string>> v = new BindingList<KeyValuePair<short, string>>();



            v.Insert(0, new System.Collections.Generic.KeyValuePair<short, string>(0, string.Empty));

            v.Add(new KeyValuePair<short, string>(1, "FT - Fatura"));

            v.Add(new KeyValuePair<short, string>(2, "ND - Nota débito"));

            v.Add(new KeyValuePair<short, string>(3, "NC - nota de crédito"));

            v.Add(new KeyValuePair<short, string>(4, "VD - Venda dinheiro e fatura/recibo"));

            v.Add(new KeyValuePair<short, string>(5, "TV - Talão de venda"));

            v.Add(new KeyValuePair<short, string>(6, "TD - Talão de devolução"));

            v.Add(new KeyValuePair<short, string>(7, "AA - Alienação de ativos"));

            v.Add(new KeyValuePair<short, string>(8, "DA - Devolução de activos"));

            v.Add(new KeyValuePair<short, string>(9, "FS - Fatura simplificada"));

            v.Add(new KeyValuePair<short, string>(19, "FR - Fatura-recibo"));

            v.Add(new KeyValuePair<short, string>(10, "RP - Prémio ou recibo de prémio"));

            v.Add(new KeyValuePair<short, string>(11, "ER - Recibo de estorno"));

            v.Add(new KeyValuePair<short, string>(12, "CS - imputação a co-seguradoras"));

            v.Add(new KeyValuePair<short, string>(13, "LD - imputação a co-seguradora líder"));

            v.Add(new KeyValuePair<short, string>(14, "RA - Resseguro aceite"));

            v.Add(new KeyValuePair<short, string>(20, "GR - Guia Remessa"));

            v.Add(new KeyValuePair<short, string>(21, "GT - Guia Transporte"));

            v.Add(new KeyValuePair<short, string>(22, "GA - Guia de movimentação de ativos"));

            v.Add(new KeyValuePair<short, string>(23, "GC - Guia de consignação"));

            v.Add(new KeyValuePair<short, string>(24, "GD - Guia de devolução"));

            v.Add(new KeyValuePair<short, string>(30, "DC - Documentos de conferência"));



            return v;

        }



        /// <summary>

        /// Lista de códigos para campo Regularizações 

        /// </summary>

        public static BindingList<KeyValuePair<short, string>> GetCodRegulList()
        {

            // Entries with key -1 are group headers that m_iCodRegularizacao_Changed refuses. The
            // selectable codes fall in two ranges, 1 to 24 and 101 to 113, after the empty key-0
            // entry.
            BindingList<System.Collections.Generic.KeyValuePair<short, string>> v = new BindingList<KeyValuePair<short, string>>();



            v.Insert(0, new System.Collections.Generic.KeyValuePair<short, string>(0, string.Empty));



            //ANEXO 40  Operações regularizadas pelo fornecedor (1)



            v.Add(new KeyValuePair<short, string>(-1, "---ANEXO 40---"));

            v.Add(new KeyValuePair<short, string>(-1, "--Subquadro 1A--"));

            v.Add(new KeyValuePair<short, string>(1, "Invalidade, resolução, rescisão ou redução do contrato, devolução de mercadorias, abatimentos ou descontos"));

            v.Add(new KeyValuePair<short, string>(2, "Faturas inexatas"));

            v.Add(new KeyValuePair<short, string>(3, "Erros materiais ou de cálculo"));

            v.Add(new KeyValuePair<short, string>(-1, "--Subquadro 1B--"));

            v.Add(new KeyValuePair<short, string>(4, "Créditos incobráveis em execução"));

            v.Add(new KeyValuePair<short, string>(5, "Créditos incobráveis em insolvência"));

            v.Add(new KeyValuePair<short, string>(6, "Créditos incobráveis em revitalização"));

            v.Add(new KeyValuePair<short, string>(7, "Créditos incobráveis nos termos do SIREVE"));

            v.Add(new KeyValuePair<short, string>(-1, "--Subquadro 1C--"));

            v.Add(new KeyValuePair<short, string>(8, "Créditos incobráveis em execução até 31/12/2012"));

            v.Add(new KeyValuePair<short, string>(9, "Créditos incobráveis em insolvência até 31/12/2012"));

            v.Add(new KeyValuePair<short, string>(10, "Créditos incobráveis em revitalização até 31/12/2012"));

            v.Add(new KeyValuePair<short, string>(11, "Créditos incobráveis nos termos do SIREVE até 31/12/2012"));

            v.Add(new KeyValuePair<short, string>(-1, "--Subquadro 1D--"));

            v.Add(new KeyValuePair<short, string>(12, "Processo de execução anterior suspenso ou extinto (entre 750€ e 8000€)"));

            v.Add(new KeyValuePair<short, string>(13, "Aposição de fórmula executória em processo de injunção (entre 750€ e 8000€)"));

            v.Add(new KeyValuePair<short, string>(14, "Créditos reconhecidos em ação de condenação ou reclamados em processo de execução (<6000€)"));

            v.Add(new KeyValuePair<short, string>(15, "Execuções extintas com pagamento parcial (entre 750€ e 8000€)"));

            v.Add(new KeyValuePair<short, string>(-1, "--Subquadro 1E--"));

            v.Add(new KeyValuePair<short, string>(16, "Créditos incobráveis em execução há <24 meses ou em mora há <6 meses"));

            v.Add(new KeyValuePair<short, string>(17, "Créditos incobráveis em insolvência há <24 meses ou em mora há <6 meses"));

            v.Add(new KeyValuePair<short, string>(18, "Créditos incobráveis em revitalização há <24 meses ou em mora há <6 meses"));

            v.Add(new KeyValuePair<short, string>(19, "Créditos incobráveis nos termos do SIREVE há <24 meses ou em mora há <6 meses"));

            v.Add(new KeyValuePair<short, string>(-1, "--Subquadro 1F--"));

            v.Add(new KeyValuePair<short, string>(20, "Crédito em mora há mais de 24 meses"));

            v.Add(new KeyValuePair<short, string>(-1, "--Subquadro 1G--"));

            v.Add(new KeyValuePair<short, string>(21, "Deferimento para créditos inferiores a 150000€"));

            v.Add(new KeyValuePair<short, string>(-1, "--QUADRO 2--"));

            v.Add(new KeyValuePair<short, string>(22, "Crédito em mora há mais de seis meses e <=750€"));

            v.Add(new KeyValuePair<short, string>(-1, "--QUADRO 3--"));

            v.Add(new KeyValuePair<short, string>(24, "Outras regularizações"));



            // ANEXO 41 -  Operações regularizadas pelo IVA adquirente (2)



            v.Add(new KeyValuePair<short, string>(-1, "---ANEXO 41---"));

            v.Add(new KeyValuePair<short, string>(-1, "--Subquadro 1A--"));

            v.Add(new KeyValuePair<short, string>(101, "Faturas inexatas"));

            v.Add(new KeyValuePair<short, string>(102, "Fornecedor anulou, reduziu o valor tributável ou retificou para menos do valor faturado"));

            v.Add(new KeyValuePair<short, string>(103, "Correção de erros materiais ou de cálculo"));

            v.Add(new KeyValuePair<short, string>(-1, "--Subquadro 1B--"));

            v.Add(new KeyValuePair<short, string>(104, "Créditos incobráveis em execução"));

            v.Add(new KeyValuePair<short, string>(105, "Créditos incobráveis em insolvência"));

            v.Add(new KeyValuePair<short, string>(106, "Créditos incobráveis em revitalização"));

            v.Add(new KeyValuePair<short, string>(107, "Créditos incobráveis nos termos do SIREVE"));

            v.Add(new KeyValuePair<short, string>(-1, "--Subquadro 1C--"));

            v.Add(new KeyValuePair<short, string>(108, "Créditos reconhecidos em ação de condenação ou reclamados em processo de (<6000€)"));

            v.Add(new KeyValuePair<short, string>(-1, "--Subquadro 1D--"));

            v.Add(new KeyValuePair<short, string>(109, "Recuperação dos créditos"));

            v.Add(new KeyValuePair<short, string>(-1, "--Subquadro 1E--"));

            v.Add(new KeyValuePair<short, string>(110, "Retificação pelo adquirente da dedução do imposto associado a créditos de cobrança duvidosa"));

            v.Add(new KeyValuePair<short, string>(-1, "--Subquadro 1F--"));

            v.Add(new KeyValuePair<short, string>(111, "Recuperação dos créditos deduzidos associados a créditos de cobrança duvidosa ou incobráveis"));

            v.Add(new KeyValuePair<short, string>(-1, "--QUADRO 2--"));

            v.Add(new KeyValuePair<short, string>(113, "Outras regularizações"));



            return v;

        }



        /// <summary>
        /// Copies the bits of m_Flags into the checkboxes. Bits 0 to 6 and 9 are stored as shown,
        /// while bits 7 and 12 are stored inverted.
        /// </summary>
        private void LoadFlagsAndAccesses()
        {



            // Carregar flags

            m_iFlgAss.Checked = pt.belsavia.mobile.lib.Util.BitManipulation.GetBit(m_Flags, 0);

            m_iFlgDigAss.Checked = pt.belsavia.mobile.lib.Util.BitManipulation.GetBit(m_Flags, 1);

            m_iFlgMpagRequired.Checked = pt.belsavia.mobile.lib.Util.BitManipulation.GetBit(m_Flags, 2);

            m_iFlgNotSendPrice.Checked = pt.belsavia.mobile.lib.Util.BitManipulation.GetBit(m_Flags, 3);

            m_iFlgRegularizacao.Checked = pt.belsavia.mobile.lib.Util.BitManipulation.GetBit(m_Flags, 4);

            m_iFlgOrdLan.Checked = pt.belsavia.mobile.lib.Util.BitManipulation.GetBit(m_Flags, 5);

            m_iFlgPvW_IVA.Checked = pt.belsavia.mobile.lib.Util.BitManipulation.GetBit(m_Flags, 6);



            // inverter o valor devido á inicialização do campo no docedit

            m_iFlgMovStocNeg.Checked = !pt.belsavia.mobile.lib.Util.BitManipulation.GetBit(m_Flags, 7);

            // A set bit 12 unchecks "Movimentar stock", and a set bit 7 unchecks the
            // negative-stock box.
            m_iFlgMovStock.Checked = !pt.belsavia.mobile.lib.Util.BitManipulation.GetBit(m_Flags, 12);



            // With stock movement off, the negative-stock box is cleared and hidden and bit 7 is
            // set to match. For example, m_Flags 0x1000 becomes 0x1080.
            if (m_iFlgMovStock.Checked == false)
            {

                m_iFlgMovStocNeg.Checked = false;

                m_iFlgMovStocNeg.Visible = false;

                pt.belsavia.mobile.lib.Util.BitManipulation.SetBit(ref m_Flags, 7, true);

            }



            // Bits 8, 10 and 11 get no checkbox here, but they survive because SetData writes
            // m_Flags back whole.
            m_iFlgMExpGeral.Checked = pt.belsavia.mobile.lib.Util.BitManipulation.GetBit(m_Flags, 9);

        }



        /// <summary>

        /// Verifica se os registos possíveis aparecem...

        /// </summary>

        private void HndOnLoadRecord(object obj, CancelEventArgs e)
        {

            // Keeps only records whose MovAutomatica() is true; any other TpDocPocDataRecord is
            // cancelled and left out of the combo list, while objects of another type pass
            // through.
            TpDocPocDataRecord tpDocPocDataRecord = obj as TpDocPocDataRecord;



            if (tpDocPocDataRecord == null || tpDocPocDataRecord.MovAutomatica())
            {

                return;

            }



            e.Cancel = true;

        }

        #endregion Carregamentos ineciais



        #region FLags

        private void m_iFlgAss_Clicked(object sender, ItemEventArgs e)
        {

            // Unticking is reverted for a blank code, an unknown series or a series without
            // digital signing, so bit 0 can only be set for a signing series.
            string code = m_iTpDoc.Text.Trim();



            // não se deixa certificar sem tipo de documento ou série inválida

            if (string.IsNullOrEmpty(code) || !DocTpDoc.ExistSerie(code[0]) || !DocTpDoc.PermiteAssDigital(code[0]))
            {

                ((ItemCheckBox)e.item).Checked = false;

                return;

            }



            // Bit 0 records whether the type produces legally signed documents;
            // RequiredFielsFilled then demands a SAF-T type.
            pt.belsavia.mobile.lib.Util.BitManipulation.SetBit(ref m_Flags, 0, ((ItemCheckBox)e.item).Checked);

        }



        private void m_iFlgDigAss_Clicked(object sender, ItemEventArgs e)
        {

            pt.belsavia.mobile.lib.Util.BitManipulation.SetBit(ref m_Flags, 1, ((ItemCheckBox)e.item).Checked);

        }



        private void m_iFlgMpagRequired_Clicked(object sender, ItemEventArgs e)
        {

            pt.belsavia.mobile.lib.Util.BitManipulation.SetBit(ref m_Flags, 2, ((ItemCheckBox)e.item).Checked);

        }



        private void m_iFlgNotSendPrice_Clicked(object sender, ItemEventArgs e)
        {

            pt.belsavia.mobile.lib.Util.BitManipulation.SetBit(ref m_Flags, 3, ((ItemCheckBox)e.item).Checked);

        }



        private void m_iFlgRegularizacao_Clicked(object sender, ItemEventArgs e)
        {

            pt.belsavia.mobile.lib.Util.BitManipulation.SetBit(ref m_Flags, 4, ((ItemCheckBox)e.item).Checked);

            // The regularization code list appears or disappears with this checkbox. SetData saves
            // a code only while the box is checked.
            m_iCodRegularizacao.Visible = ((ItemCheckBox)e.item).Checked;

        }



        /// <summary>
        /// Showing the negative-stock box only while stock moves keeps the two bits consistent.
        /// </summary>
        private void m_iFlgMovStock_Clicked(object sender, ItemEventArgs e)
        {

            m_iFlgMovStocNeg.Visible = ((ItemCheckBox)e.item).Checked;



            // Turning stock off also forces the negative option off, with bit 7 set because that
            // bit is inverted.
            if (((ItemCheckBox)e.item).Checked == false)
            {

                m_iFlgMovStocNeg.Checked = false;

                pt.belsavia.mobile.lib.Util.BitManipulation.SetBit(ref m_Flags, 7, true);

            }



            // Bit 12 is inverted: a checked box clears it and an unchecked box sets it.
            pt.belsavia.mobile.lib.Util.BitManipulation.SetBit(ref m_Flags, 12, !((ItemCheckBox)e.item).Checked);

        }



        // Como o campo quando está desmarcado significa negativo, inverter o valor real da flag

        private void m_iFlgMovStocNeg_Clicked(object sender, ItemEventArgs e)
        {

            // A checked box clears bit 7 and an unchecked box sets it, mirroring the inversion in
            // LoadFlagsAndAccesses.
            pt.belsavia.mobile.lib.Util.BitManipulation.SetBit(ref m_Flags, 7, !((ItemCheckBox)e.item).Checked);

        }



        private void m_iFlgOrdLan_Clicked(object sender, ItemEventArgs e)
        {

            pt.belsavia.mobile.lib.Util.BitManipulation.SetBit(ref m_Flags, 5, ((ItemCheckBox)e.item).Checked);

        }



        private void m_iFlgMExpGeral_Clicked(object sender, ItemEventArgs e)
        {

            pt.belsavia.mobile.lib.Util.BitManipulation.SetBit(ref m_Flags, 9, ((ItemCheckBox)e.item).Checked);

        }



        /// <summary>

        /// Campos relacionados com preços de venda

        /// Deixa editar somente se for tipo de Venda final

        /// </summary>

        private void m_iFlgPvW_IVA_Clicked(object sender, ItemEventArgs e)
        {

            // Validações

            string code = m_iTpDoc.Text.Trim();



            // não se deixa alterar sem ter tipo de documento ou série inválida

            if (string.IsNullOrEmpty(code) || !DocTpDoc.ExistSerie(code[0]) || !(code[0] == 'V'))
            {

                ((ItemCheckBox)e.item).Checked = false;

                // The box is forced back to unchecked unless the code starts with 'V' and that
                // series exists, so bit 6 stays as it was.
                return;

            }



            // Bit 6 is what LoadFlagsAndAccesses reads back into this checkbox.
            pt.belsavia.mobile.lib.Util.BitManipulation.SetBit(ref m_Flags, 6, ((ItemCheckBox)e.item).Checked);

        }

        #endregion FLags





        private void OnItemGotFocus(object sender, ItemEventArgs e)
        {
            // Clears the tooltip text, which may hold an error example set by RequiredFielsFilled.
            SetToolTipInfo(e.item, "");
        }





        private void m_iTpDoc_Changed(object sender, ItemEventArgs e)
        {

            // Only the series letter is changed; for example "v910" becomes "V910". The two Text
            // writes raise Changed again, but the letter is then upper case, so the chain stops.
            if (m_iTpDoc != null && !string.IsNullOrEmpty(m_iTpDoc.Text.Trim()))
            {

                // só por uma questão estética, se o utilizador colocar em minusculas então alteramos para maiusculas.

                char serie = m_iTpDoc.Text[0];



                if (char.IsLower(serie))
                {

                    serie = char.ToUpper(serie);

                    //substituir no campo

                    m_iTpDoc.Text = m_iTpDoc.Text.Remove(0, 1);

                    m_iTpDoc.Text = m_iTpDoc.Text.Insert(0, serie.ToString());

                }



            }

        }



        void m_iTpDoc_LostFocus(object sender, ItemEventArgs e)
        {

            string code = m_iTpDoc.Text.Trim();

            // The mask pads unfilled positions, which Trim removes, so a partly typed code such as
            // "V91" is shorter than 4 and leaves the layout unchanged.
            if (m_ctx == Ctx.New && code.Length == 4 && !string.IsNullOrEmpty(code))
            {

                InitView(true);

            }

        }



        private void m_iTpDoc_GotFocus(object sender, ItemEventArgs e)
        {
            SetToolTipInfo(e.item, "");
        }





        /// <summary>
        /// Copies the items into the record that DocTpDoc will insert or update, with the code
        /// re-derived from the typed text.
        /// </summary>
        private void SetData(TBLTpDoc.Record tpdocRecord)
        {



            long code = Docum.Code(m_iTpDoc.Text);

            bool assinaturaDigital = DocTpDoc.PermiteAssDigital(code);



            tpdocRecord.TpDoc = code;

            tpdocRecord.Design = m_iDesign.Text;

            tpdocRecord.Flags = (long)m_Flags;

            tpdocRecord.FlagAcesso = (long)m_FlagsAccess;

            tpdocRecord.LastNrDoc = Convert.ToInt64(m_iNrDoc.Value);

            tpdocRecord.PosDef = m_iDefPrint.Text;

            // A SAF-T type is saved only when the series allows digital signing; otherwise 0 is
            // written whatever the combo shows.
            tpdocRecord.SAFTTpDoc = ((assinaturaDigital) ? Convert.ToInt16(m_iSAFT.Value) : (short)0);

            // An unchecked regularization flag saves code 0 even if a code is still selected.
            tpdocRecord.CodRegul = ((m_iFlgRegularizacao.Checked) ? Convert.ToInt16(m_iCodRegularizacao.Value) : (short)0);

            // The current position of the combo's binding gives the chosen record; position 0 is
            // the blank record from LoadData.
            TpDocPocDataRecord sourceTipoDocsRecord = (TpDocPocDataRecord)m_iCBoxTpDocPoc.BindingContext[m_iCBoxTpDocPoc.DataSource].Current;

            tpdocRecord.TpDocPoc = sourceTipoDocsRecord.TpDocPoc;

            tpdocRecord.NrVias = Convert.ToInt16(m_iNrVias.Value);

            // The item's maximum of 255 keeps the value within the range of the byte conversion.
            tpdocRecord.NrTabCDUDoc = Convert.ToByte(m_iTblCDU.Value);

            tpdocRecord.PrefSign = m_iPrefSign.Text;

        }



        /// <summary>
        /// Checks run in order and stop at the first failure, which shows a message and, for most
        /// checks, sets an error tooltip with an example on the item. For example "E90" fails the
        /// length test and "X901" fails if series 'X' is unknown.
        /// </summary>
        private bool RequiredFielsFilled()
        {



            string code = null;



            // tipo de documento

            if (string.IsNullOrEmpty(m_iTpDoc.Text))
            {

                SetToolTipErr(m_iTpDoc, "Ex:E901");

                MsgBox.Info("O campo \"Tipo de doc.\" não foi preenchido.");

                return false;

            }

            else
            {

                code = m_iTpDoc.Text.Trim();



                if (code.Length != 4)
                {

                    SetToolTipErr(m_iTpDoc, "Ex:E901");

                    MsgBox.Err("Tipo de documento inválido.");

                    return false;

                }



                if (!DocTpDoc.ExistSerie(code[0]))
                {

                    SetToolTipErr(m_iTpDoc, "Ex:E901,F901,C900,V910,S910,R910");

                    MsgBox.Err("Tipo de documento inválido.");

                    return false;

                }

            }



            // Descrição

            if (string.IsNullOrEmpty(m_iDesign.Text))
            {

                SetToolTipErr(m_iDesign, "Informação do tipo de documento");

                MsgBox.Err("Descrição inválida.");

                return false;

            }



            // A non-zero SAF-T type needs a non-blank signature prefix, and a signed-document flag
            // needs a non-zero SAF-T type.
            short SAFTRegul = (Convert.ToInt16(m_iSAFT.Value));

            string prefix = m_iPrefSign.Text;



            if (SAFTRegul != 0)
            {

                if (string.IsNullOrEmpty(prefix) || string.IsNullOrEmpty(prefix.Trim()))
                {

                    SetToolTipErr(m_iPrefSign, "Prefixo da série");

                    MsgBox.Err("Deve preencher o prefixo da série");

                    return false;



                }

            }



            if (m_iFlgAss.Checked && (SAFTRegul == 0))
            {

                MsgBox.Err("Document certificado. Deve preencher o SAT-T PT");

                return false;

            }



            return true;

        }



        private void ClearToolTipInfo(object sender, ItemEventArgs e)
        {

            SetToolTipInfo(e.item, "");

        }



        #region TOP/BOTTOM MENUS ITEMS HANDLERS



        protected override void m_tBarWinMenuBottom_ItemEntered(object sender, EventArgs e)
        {



            // A negative index means no toolbar item is selected, so nothing happens.
            if (m_tBarWinMenuBottom.SelectedIndex < 0)
            {

                return;

            }



            TBarBottom btn = (TBarBottom)(m_tBarWinMenuBottom.SelectedIndex);



            switch (btn)
            {

                // The right item is the save button set by InitView; all other items keep the base
                // form's behaviour.
                case TBarBottom.iRight:

                    CreateOrEditDoc();

                    break;

                default:

                    base.m_tBarWinMenuBottom_ItemEntered(sender, e);

                    break;

            }

        }



        /// <summary>

        /// Cria ou actualiza o tipo de documento

        /// </summary>

        private void CreateOrEditDoc()
        {



            // DocTpDoc works over the form's own m_db and is disposed when the save ends, on both
            // success and error paths.
            using (DocTpDoc dbAccess = new DocTpDoc(m_db))
            {

                // Focus moves to the detail view before validation reads the items' values.
                m_dtV.Focus();



                // Verifica se os campos de preenchimento obrigatório estão preenchidos.

                if (RequiredFielsFilled() == false)
                {

                    return;

                }



                // Loads the primary-key index that Create, Insert, Get and Update work on.
                dbAccess.Load(DocBase.TIndex.TBLTpDoc_PK_TpDoc);

                TBLTpDoc.Record record = null;



                switch (m_ctx)
                {

                    case Ctx.New:

                        record = dbAccess.Create();



                        if (record == null)
                        {

                            MsgBox.Err(dbAccess.ErrMsg);

                            return;

                        }



                        // SetData fills the created record before the duplicate check, which needs
                        // its TpDoc.
                        SetData(record);





                        // Verifica se o documento já existe pq estamos a criar um novo

                        string testSQuery = string.Format("SELECT {1} FROM {0} WHERE {1}={2};", "TBL_TpDoc", "TpDoc", record.TpDoc);

                        // Builds "SELECT TpDoc FROM TBL_TpDoc WHERE TpDoc=<code>;"; a scalar equal
                        // to the new code means the type already exists.
                        if (m_db.ExecuteScalar<long>(testSQuery) == record.TpDoc)
                        {

                            MsgBox.Err("O documento já existe.");

                            return;

                        }



                        if ((record = dbAccess.Insert()) == null)
                        {

                            MsgBox.Err(dbAccess.ErrMsg);

                        }

                        else
                        {

                            // After a successful insert the form reloads the saved row in Edit
                            // context, opening the result set and changing the layout to the edit
                            // view.
                            m_ctx = Ctx.Edit;

                            LoadData(record.TpDoc, m_ctx);

                            MsgBox.Info("Documento criado com sucesso.");

                        }

                        break;



                    case Ctx.Edit:

                    case Ctx.Default:



                        // Edit and Default assume LoadData was given a non-zero id.
                        Trace.Assert(m_TpDoc != 0, "[Form_TpDoc_Edit.CreateOrEditDoc()] O ID do tipo de documento da conta corrente não pode ser 0.");



                        if ((record = dbAccess.Get(m_TpDoc)) == null)
                        {

                            MsgBox.Err(dbAccess.ErrMsg);

                        }



                        // The fetched record receives every field from the form before Update
                        // writes it.
                        SetData(record);





                        if (dbAccess.Update() == null)
                        {

                            MsgBox.Err(dbAccess.ErrMsg);

                        }

                        else
                        {

                            MsgBox.Info("Documento actualizado com sucesso.");

                        }

                        break;



                }

            }

        }

        #endregion





        private void Form_Closing(object sender, CancelEventArgs e)
        {

            Quit();

        }

        /// <summary>
        /// Detaches the detail view before disposing the result set it is bound to. Setting both
        /// fields to null makes a second call do nothing, which matters because Dispose calls this
        /// too.
        /// </summary>
        private void Quit()
        {

            if (m_rs != null)
            {

                m_dtV.DataSource = null;

                m_rs.Dispose();

                m_rs = null;

            }



            if (m_db != null)
            {

                m_db.Dispose();

                m_db = null;

            }

        }



        private void m_iSign_Clicked(object sender, ItemEventArgs e)
        {

            // The signature item is read-only, so clicking it shows the full text in a message.
            if (!string.IsNullOrEmpty(m_iSign.Text))
            {

                MsgBox.Info(m_iSign.Text);

            }

        }



        private void m_iBtnFlgAccess_Clicked(object sender, ItemEventArgs e)
        {



            // Validation comes first because the dialog is configured from the typed code.
            if (RequiredFielsFilled() == false)
            {

                return;

            }



            // Docum.IsDocEntrada on the typed code decides which variant of the access dialog is
            // opened.
            bool bDocEntrada = Docum.IsDocEntrada(m_iTpDoc.Text);



            using (Form_TpDoc_Access frm = new Form_TpDoc_Access(m_FlagsAccess, bDocEntrada))
            {
                frm.ShowDialog();

                if (frm.DialogResult == DialogResult.OK)
                {

                    // Only OK replaces m_FlagsAccess; the change is saved with the rest of the
                    // record in CreateOrEditDoc.
                    m_FlagsAccess = frm.Flgaccess;

                    // In Edit context the argument is ignored and the Edit branch of InitView runs
                    // again.
                    InitView(true);

                }

            }

        }



        #region Componentes (layout)

        protected override void Dispose(bool disposing)
        {

            // Quit runs before the designer components are released, so the result set is detached
            // from m_dtV while the view still exists.
            if (disposing)
            {

                Quit();

            }

            if (disposing && (components != null))
            {

                components.Dispose();

            }

            base.Dispose(disposing);

        }



        /// <summary>
        /// Builds the items in display order. Items with a DataMember name a TBL_TpDoc column and
        /// fill from the row once LoadData binds the result set; the type code mask "A000" takes
        /// one letter and three digits.
        /// </summary>
        private void InitializeComponent()
        {

            this.m_dtV = new Resco.Controls.DetailView.DetailView();

            this.m_iSepBegin = new Resco.Controls.DetailView.Item();

            this.m_iTpDoc = new Resco.Controls.DetailView.ItemMaskedTextBox();

            this.m_iDesign = new Resco.Controls.DetailView.ItemTextBox();

            this.m_iCBoxTpDocPoc = new Resco.Controls.DetailView.ItemComboBox();

            this.m_iSAFT = new Resco.Controls.DetailView.ItemComboBox();

            this.m_iDefPrint = new Resco.Controls.DetailView.ItemTextBox();

            this.m_iNrVias = new Resco.Controls.DetailView.ItemNumeric();

            this.m_iTblCDU = new Resco.Controls.DetailView.ItemNumeric();

            this.m_iPrefSign = new Resco.Controls.DetailView.ItemTextBox();

            this.m_iBtnFlgAccess = new Resco.Controls.DetailView.ItemLink();

            this.m_iSepAss = new Resco.Controls.DetailView.Item();

            this.m_iHdrAss = new Resco.Controls.DetailView.Item();

            this.m_iSign = new Resco.Controls.DetailView.ItemLink();

            this.m_iDtDoc = new Resco.Controls.DetailView.ItemDateTime();

            this.m_iNrDoc = new Resco.Controls.DetailView.ItemNumeric();

            this.m_iSepFlg = new Resco.Controls.DetailView.Item();

            this.m_iFlgDigAss = new Resco.Controls.DetailView.ItemCheckBox();

            this.m_iFlgAss = new Resco.Controls.DetailView.ItemCheckBox();

            this.m_iFlgMpagRequired = new Resco.Controls.DetailView.ItemCheckBox();

            this.m_iFlgNotSendPrice = new Resco.Controls.DetailView.ItemCheckBox();

            this.m_iFlgOrdLan = new Resco.Controls.DetailView.ItemCheckBox();

            this.m_iFlgMovStock = new Resco.Controls.DetailView.ItemCheckBox();

            this.m_iFlgMovStocNeg = new Resco.Controls.DetailView.ItemCheckBox();

            this.m_iFlgMExpGeral = new Resco.Controls.DetailView.ItemCheckBox();

            this.m_iSeparator0PrecoVenda = new Resco.Controls.DetailView.Item();

            this.m_iSeparator1TipoMov = new Resco.Controls.DetailView.Item();

            this.m_iSeparator2TipoMov = new Resco.Controls.DetailView.Item();

            this.m_iFlgRegularizacao = new Resco.Controls.DetailView.ItemCheckBox();

            this.m_iCodRegularizacao = new Resco.Controls.DetailView.ItemComboBox();

            this.m_iSeparator0TipoMov = new Resco.Controls.DetailView.Item();

            this.m_iSeparator1PrecoVenda = new Resco.Controls.DetailView.Item();

            this.m_iSeparator2PrecoVenda = new Resco.Controls.DetailView.Item();

            this.m_iFlgPvW_IVA = new Resco.Controls.DetailView.ItemCheckBox();

            this.m_CMnu = new System.Windows.Forms.ContextMenu();

            this.m_cmnu_imptable = new System.Windows.Forms.MenuItem();

            this.m_cmnu_exptable = new System.Windows.Forms.MenuItem();

            this.SuspendLayout();

            // 

            // m_dtV

            // 

            this.m_dtV.BackColor = System.Drawing.Color.LightGray;

            this.m_dtV.Dock = System.Windows.Forms.DockStyle.Fill;

            this.m_dtV.GradientBackColor = new Resco.Controls.DetailView.GradientColor(System.Drawing.Color.White, System.Drawing.Color.LightGray, Resco.Controls.DetailView.FillDirection.Vertical);

            this.m_dtV.Items.Add(this.m_iSepBegin);

            this.m_dtV.Items.Add(this.m_iTpDoc);

            this.m_dtV.Items.Add(this.m_iDesign);

            this.m_dtV.Items.Add(this.m_iCBoxTpDocPoc);

            this.m_dtV.Items.Add(this.m_iSAFT);

            this.m_dtV.Items.Add(this.m_iDefPrint);

            this.m_dtV.Items.Add(this.m_iNrVias);

            this.m_dtV.Items.Add(this.m_iTblCDU);

            this.m_dtV.Items.Add(this.m_iPrefSign);

            this.m_dtV.Items.Add(this.m_iBtnFlgAccess);

            this.m_dtV.Items.Add(this.m_iSepAss);

            this.m_dtV.Items.Add(this.m_iHdrAss);

            this.m_dtV.Items.Add(this.m_iSign);

            this.m_dtV.Items.Add(this.m_iDtDoc);

            this.m_dtV.Items.Add(this.m_iNrDoc);

            this.m_dtV.Items.Add(this.m_iSepFlg);

            this.m_dtV.Items.Add(this.m_iFlgDigAss);

            this.m_dtV.Items.Add(this.m_iFlgAss);

            this.m_dtV.Items.Add(this.m_iFlgMpagRequired);

            this.m_dtV.Items.Add(this.m_iFlgNotSendPrice);

            this.m_dtV.Items.Add(this.m_iFlgOrdLan);

            this.m_dtV.Items.Add(this.m_iFlgMovStock);

            this.m_dtV.Items.Add(this.m_iFlgMovStocNeg);

            this.m_dtV.Items.Add(this.m_iFlgMExpGeral);

            this.m_dtV.Items.Add(this.m_iSeparator0PrecoVenda);

            this.m_dtV.Items.Add(this.m_iSeparator1TipoMov);

            this.m_dtV.Items.Add(this.m_iSeparator2TipoMov);

            this.m_dtV.Items.Add(this.m_iFlgRegularizacao);

            this.m_dtV.Items.Add(this.m_iCodRegularizacao);

            this.m_dtV.Items.Add(this.m_iSeparator0TipoMov);

            this.m_dtV.Items.Add(this.m_iSeparator1PrecoVenda);

            this.m_dtV.Items.Add(this.m_iSeparator2PrecoVenda);

            this.m_dtV.Items.Add(this.m_iFlgPvW_IVA);

            this.m_dtV.Location = new System.Drawing.Point(0, 0);

            this.m_dtV.Name = "m_dtV";

            this.m_dtV.PagesLocation = Resco.Controls.DetailView.RescoPagesLocation.Bottom;

            this.m_dtV.ScrollbarWidth = 0;

            this.m_dtV.SeparatorWidth = 1;

            this.m_dtV.Size = new System.Drawing.Size(240, 320);

            this.m_dtV.TabIndex = 0;

            this.m_dtV.TabStop = false;

            this.m_dtV.TouchScrolling = true;

            this.m_dtV.UseGradient = true;

            // 

            // m_iSepBegin

            // 

            this.m_iSepBegin.ItemBorder = Resco.Controls.DetailView.ItemBorder.None;

            this.m_iSepBegin.Name = "m_iSepBegin";

            // 

            // m_iTpDoc

            // 

            this.m_iTpDoc.DataMember = "TpDoc";

            this.m_iTpDoc.Height = 20;

            this.m_iTpDoc.Label = "Tipo doc.:";

            this.m_iTpDoc.LabelFont = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);

            this.m_iTpDoc.LabelWidth = 80;

            this.m_iTpDoc.Mask = "A000";

            this.m_iTpDoc.Name = "m_iTpDoc";

            this.m_iTpDoc.Text = "    ";

            // 

            // m_iDesign

            // 

            this.m_iDesign.DataMember = "Design";

            this.m_iDesign.Height = 20;

            this.m_iDesign.Label = "Descrição:";

            this.m_iDesign.LabelFont = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);

            this.m_iDesign.LabelWidth = 80;

            this.m_iDesign.MaxLength = 32;

            this.m_iDesign.Name = "m_iDesign";

            // 

            // m_iCBoxTpDocPoc

            // 

            this.m_iCBoxTpDocPoc.Height = 20;

            this.m_iCBoxTpDocPoc.Label = "C.Corrente:";

            this.m_iCBoxTpDocPoc.LabelFont = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);

            this.m_iCBoxTpDocPoc.LabelWidth = 80;

            this.m_iCBoxTpDocPoc.Name = "m_iCBoxTpDocPoc";

            this.m_iCBoxTpDocPoc.ValueMember = "TpDocPoc";

            // 

            // m_iSAFT

            // 

            this.m_iSAFT.DataMember = "SAFTTpDoc";

            this.m_iSAFT.DropDownStyle = Resco.Controls.DetailView.RescoComboBoxStyle.DropDownList;

            this.m_iSAFT.Height = 20;

            this.m_iSAFT.Label = "SAF-T-PT:";

            this.m_iSAFT.LabelFont = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);

            this.m_iSAFT.LabelWidth = 80;

            this.m_iSAFT.Name = "m_iSAFT";

            // 

            // m_iDefPrint

            // 

            this.m_iDefPrint.DataMember = "PosDef";

            this.m_iDefPrint.Height = 20;

            this.m_iDefPrint.Label = "Formulário:";

            this.m_iDefPrint.LabelFont = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);

            this.m_iDefPrint.LabelWidth = 80;

            this.m_iDefPrint.MaxLength = 20;

            this.m_iDefPrint.Name = "m_iDefPrint";

            // 

            // m_iNrVias

            // 

            this.m_iNrVias.DataMember = "NrVias";

            this.m_iNrVias.Height = 20;

            this.m_iNrVias.Label = "Vias Imp.:";

            this.m_iNrVias.LabelFont = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);

            this.m_iNrVias.LabelWidth = 80;

            this.m_iNrVias.Maximum = new decimal(new int[] { 1000, 0, 0, 0 });

            this.m_iNrVias.Name = "m_iNrVias";

            this.m_iNrVias.NoneText = "";

            this.m_iNrVias.UpDownWidth = 10;

            // 

            // m_iTblCDU

            // 

            this.m_iTblCDU.DataMember = "NrTabCDUDoc";

            this.m_iTblCDU.Height = 20;

            this.m_iTblCDU.Label = "Tabela CDU:";

            this.m_iTblCDU.LabelFont = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);

            this.m_iTblCDU.LabelWidth = 80;

            this.m_iTblCDU.Maximum = new decimal(new int[] { 255, 0, 0, 0 });

            this.m_iTblCDU.Name = "m_iTblCDU";

            this.m_iTblCDU.NoneText = "";

            this.m_iTblCDU.UpDownWidth = 10;

            // 

            // m_iPrefSign

            // 

            this.m_iPrefSign.DataMember = "PrefSign";

            this.m_iPrefSign.Height = 18;

            this.m_iPrefSign.Label = "Prefixo Ass.:";

            this.m_iPrefSign.LabelFont = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);

            this.m_iPrefSign.LabelWidth = 78;

            this.m_iPrefSign.MaxLength = 9;

            this.m_iPrefSign.Name = "m_iPrefSign";

            // 

            // m_iBtnFlgAccess

            // 

            this.m_iBtnFlgAccess.ButtonLike = true;

            this.m_iBtnFlgAccess.Height = 21;

            this.m_iBtnFlgAccess.ItemBorder = Resco.Controls.DetailView.ItemBorder.None;

            this.m_iBtnFlgAccess.LabelHeight = 10;

            this.m_iBtnFlgAccess.Name = "m_iBtnFlgAccess";

            this.m_iBtnFlgAccess.Style = Resco.Controls.DetailView.RescoItemStyle.LabelTop;

            this.m_iBtnFlgAccess.Text = "Permissões";

            this.m_iBtnFlgAccess.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;

            // 

            // m_iSepAss

            // 

            this.m_iSepAss.Height = 0;

            this.m_iSepAss.ItemBorder = Resco.Controls.DetailView.ItemBorder.None;

            this.m_iSepAss.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Center;

            this.m_iSepAss.LabelHeight = 10;

            this.m_iSepAss.Name = "m_iSepAss";

            this.m_iSepAss.Style = Resco.Controls.DetailView.RescoItemStyle.LabelTop;

            // 

            // m_iHdrAss

            // 

            this.m_iHdrAss.Height = 0;

            this.m_iHdrAss.ItemBorder = Resco.Controls.DetailView.ItemBorder.None;

            this.m_iHdrAss.Label = ASS_LABEL;

            this.m_iHdrAss.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Center;

            this.m_iHdrAss.LabelBackColor = System.Drawing.Color.FromArgb(234, 186, 139);

            this.m_iHdrAss.LabelFont = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);

            this.m_iHdrAss.Name = "m_iHdrAss";

            this.m_iHdrAss.Style = Resco.Controls.DetailView.RescoItemStyle.LabelTop;

            // 

            // m_iSign

            // 

            this.m_iSign.ButtonLike = true;

            this.m_iSign.DataMember = "LastSignature";

            this.m_iSign.Height = 20;

            this.m_iSign.Label = "Assinatura:";

            this.m_iSign.LabelFont = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);

            this.m_iSign.LabelWidth = 80;

            this.m_iSign.Name = "m_iSign";

            this.m_iSign.ReadOnly = true;

            // 

            // m_iDtDoc

            // 

            this.m_iDtDoc.DataMember = "LastDateDoc";

            this.m_iDtDoc.DateTimeStyle = Resco.Controls.DetailView.RescoDateTimePickerStyle.Date;

            this.m_iDtDoc.Enabled = false;

            this.m_iDtDoc.Format = "yyyy-MM-dd";

            this.m_iDtDoc.Height = 20;

            this.m_iDtDoc.Label = "Data doc.:";

            this.m_iDtDoc.LabelFont = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);

            this.m_iDtDoc.LabelWidth = 80;

            this.m_iDtDoc.Name = "m_iDtDoc";

            this.m_iDtDoc.NoneText = "";

            // 

            // m_iNrDoc

            // 

            this.m_iNrDoc.DataMember = "LastNrDoc";

            this.m_iNrDoc.Enabled = false;

            this.m_iNrDoc.Height = 20;

            this.m_iNrDoc.Label = "NrDoc.:";

            this.m_iNrDoc.LabelFont = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);

            this.m_iNrDoc.LabelWidth = 80;

            this.m_iNrDoc.Maximum = new decimal(new int[] { 999999999, 0, 0, 0 });

            this.m_iNrDoc.Name = "m_iNrDoc";

            this.m_iNrDoc.NoneText = "";

            this.m_iNrDoc.UpDownWidth = 10;

            // 

            // m_iSepFlg

            // 

            this.m_iSepFlg.ItemBorder = Resco.Controls.DetailView.ItemBorder.None;

            this.m_iSepFlg.Name = "m_iSepFlg";

            // 

            // m_iFlgDigAss

            // 

            this.m_iFlgDigAss.ItemBorder = Resco.Controls.DetailView.ItemBorder.Underline;

            this.m_iFlgDigAss.ItemWidth = 240;

            this.m_iFlgDigAss.Label = "Digitalização de Assinatura";

            this.m_iFlgDigAss.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Left;

            this.m_iFlgDigAss.LabelWidth = 200;

            this.m_iFlgDigAss.Name = "m_iFlgDigAss";

            this.m_iFlgDigAss.QuickChange = true;

            this.m_iFlgDigAss.Style = Resco.Controls.DetailView.RescoItemStyle.LabelRight;

            this.m_iFlgDigAss.ThreeState = false;

            // 

            // m_iFlgAss

            // 

            this.m_iFlgAss.ItemBorder = Resco.Controls.DetailView.ItemBorder.Underline;

            this.m_iFlgAss.ItemWidth = 240;

            this.m_iFlgAss.Label = "Doc. com assinatura legal";

            this.m_iFlgAss.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Left;

            this.m_iFlgAss.LabelWidth = 200;

            this.m_iFlgAss.Name = "m_iFlgAss";

            this.m_iFlgAss.QuickChange = true;

            this.m_iFlgAss.Style = Resco.Controls.DetailView.RescoItemStyle.LabelRight;

            this.m_iFlgAss.ThreeState = false;

            // 

            // m_iFlgMpagRequired

            // 

            this.m_iFlgMpagRequired.ItemBorder = Resco.Controls.DetailView.ItemBorder.Underline;

            this.m_iFlgMpagRequired.ItemWidth = 240;

            this.m_iFlgMpagRequired.Label = "Meio de pagamento obrigatório";

            this.m_iFlgMpagRequired.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Left;

            this.m_iFlgMpagRequired.LabelWidth = 200;

            this.m_iFlgMpagRequired.Name = "m_iFlgMpagRequired";

            this.m_iFlgMpagRequired.QuickChange = true;

            this.m_iFlgMpagRequired.Style = Resco.Controls.DetailView.RescoItemStyle.LabelRight;

            this.m_iFlgMpagRequired.ThreeState = false;

            // 

            // m_iFlgNotSendPrice

            // 

            this.m_iFlgNotSendPrice.ItemBorder = Resco.Controls.DetailView.ItemBorder.Underline;

            this.m_iFlgNotSendPrice.ItemWidth = 240;

            this.m_iFlgNotSendPrice.Label = "Não enviar preços para o BELSAVIA";

            this.m_iFlgNotSendPrice.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Left;

            this.m_iFlgNotSendPrice.LabelWidth = 200;

            this.m_iFlgNotSendPrice.Name = "m_iFlgNotSendPrice";

            this.m_iFlgNotSendPrice.QuickChange = true;

            this.m_iFlgNotSendPrice.Style = Resco.Controls.DetailView.RescoItemStyle.LabelRight;

            this.m_iFlgNotSendPrice.ThreeState = false;

            // 

            // m_iFlgOrdLan

            // 

            this.m_iFlgOrdLan.Height = 33;

            this.m_iFlgOrdLan.ItemBorder = Resco.Controls.DetailView.ItemBorder.Underline;

            this.m_iFlgOrdLan.ItemWidth = 240;

            this.m_iFlgOrdLan.Label = "Ordenar lançamentos de documentos transferidos para BELSAVIA";

            this.m_iFlgOrdLan.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Left;

            this.m_iFlgOrdLan.LabelAutoHeight = true;

            this.m_iFlgOrdLan.LabelWidth = 200;

            this.m_iFlgOrdLan.Name = "m_iFlgOrdLan";

            this.m_iFlgOrdLan.QuickChange = true;

            this.m_iFlgOrdLan.Style = Resco.Controls.DetailView.RescoItemStyle.LabelRight;

            this.m_iFlgOrdLan.ThreeState = false;

            // 

            // m_iFlgMovStock

            // 

            this.m_iFlgMovStock.ItemBorder = Resco.Controls.DetailView.ItemBorder.Underline;

            this.m_iFlgMovStock.ItemWidth = 240;

            this.m_iFlgMovStock.Label = "Movimentar stock";

            this.m_iFlgMovStock.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Left;

            this.m_iFlgMovStock.LabelWidth = 200;

            this.m_iFlgMovStock.Name = "m_iFlgMovStock";

            this.m_iFlgMovStock.QuickChange = true;

            this.m_iFlgMovStock.Style = Resco.Controls.DetailView.RescoItemStyle.LabelRight;

            this.m_iFlgMovStock.ThreeState = false;

            // 

            // m_iFlgMovStocNeg

            // 

            this.m_iFlgMovStocNeg.ItemBorder = Resco.Controls.DetailView.ItemBorder.Underline;

            this.m_iFlgMovStocNeg.ItemWidth = 240;

            this.m_iFlgMovStocNeg.Label = "Movimentar stock's negativos";

            this.m_iFlgMovStocNeg.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Left;

            this.m_iFlgMovStocNeg.LabelWidth = 200;

            this.m_iFlgMovStocNeg.Name = "m_iFlgMovStocNeg";

            this.m_iFlgMovStocNeg.QuickChange = true;

            this.m_iFlgMovStocNeg.Style = Resco.Controls.DetailView.RescoItemStyle.LabelRight;

            this.m_iFlgMovStocNeg.ThreeState = false;

            // 

            // m_iFlgMExpGeral

            // 

            this.m_iFlgMExpGeral.ItemBorder = Resco.Controls.DetailView.ItemBorder.Underline;

            this.m_iFlgMExpGeral.ItemWidth = 240;

            this.m_iFlgMExpGeral.Label = "Modo de expedição geral";

            this.m_iFlgMExpGeral.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Left;

            this.m_iFlgMExpGeral.LabelWidth = 200;

            this.m_iFlgMExpGeral.Name = "m_iFlgMExpGeral";

            this.m_iFlgMExpGeral.QuickChange = true;

            this.m_iFlgMExpGeral.Style = Resco.Controls.DetailView.RescoItemStyle.LabelRight;

            this.m_iFlgMExpGeral.ThreeState = false;

            // 

            // m_iSeparator0PrecoVenda

            // 

            this.m_iSeparator0PrecoVenda.Enabled = false;

            this.m_iSeparator0PrecoVenda.Height = 0;

            this.m_iSeparator0PrecoVenda.ItemBorder = Resco.Controls.DetailView.ItemBorder.None;

            this.m_iSeparator0PrecoVenda.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Center;

            this.m_iSeparator0PrecoVenda.Name = "m_iSeparator0PrecoVenda";

            this.m_iSeparator0PrecoVenda.Style = Resco.Controls.DetailView.RescoItemStyle.LabelTop;

            // 

            // m_iSeparator1TipoMov

            // 

            this.m_iSeparator1TipoMov.Enabled = false;

            this.m_iSeparator1TipoMov.Height = 0;

            this.m_iSeparator1TipoMov.ItemBorder = Resco.Controls.DetailView.ItemBorder.None;

            this.m_iSeparator1TipoMov.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Center;

            this.m_iSeparator1TipoMov.LabelBackColor = System.Drawing.Color.FromArgb(207, 95, 0);

            this.m_iSeparator1TipoMov.LabelHeight = 3;

            this.m_iSeparator1TipoMov.Name = "m_iSeparator1TipoMov";

            this.m_iSeparator1TipoMov.Style = Resco.Controls.DetailView.RescoItemStyle.LabelTop;

            // 

            // m_iSeparator2TipoMov

            // 

            this.m_iSeparator2TipoMov.Enabled = false;

            this.m_iSeparator2TipoMov.Height = 0;

            this.m_iSeparator2TipoMov.ItemBorder = Resco.Controls.DetailView.ItemBorder.None;

            this.m_iSeparator2TipoMov.Label = "Tipo Movimentação";

            this.m_iSeparator2TipoMov.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Center;

            this.m_iSeparator2TipoMov.LabelBackColor = System.Drawing.Color.FromArgb(234, 186, 139);

            this.m_iSeparator2TipoMov.LabelFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);

            this.m_iSeparator2TipoMov.Name = "m_iSeparator2TipoMov";

            this.m_iSeparator2TipoMov.Style = Resco.Controls.DetailView.RescoItemStyle.LabelTop;

            // 

            // m_iFlgRegularizacao

            // 

            this.m_iFlgRegularizacao.ItemBorder = Resco.Controls.DetailView.ItemBorder.Underline;

            this.m_iFlgRegularizacao.ItemWidth = 240;

            this.m_iFlgRegularizacao.Label = "Regularização";

            this.m_iFlgRegularizacao.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Left;

            this.m_iFlgRegularizacao.LabelWidth = 200;

            this.m_iFlgRegularizacao.Name = "m_iFlgRegularizacao";

            this.m_iFlgRegularizacao.QuickChange = true;

            this.m_iFlgRegularizacao.Style = Resco.Controls.DetailView.RescoItemStyle.LabelRight;

            this.m_iFlgRegularizacao.ThreeState = false;

            // 

            // m_iCodRegularizacao

            // 

            this.m_iCodRegularizacao.DataMember = "CodRegul";

            this.m_iCodRegularizacao.DropDownStyle = Resco.Controls.DetailView.RescoComboBoxStyle.DropDownList;

            this.m_iCodRegularizacao.Height = 20;

            this.m_iCodRegularizacao.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Center;

            this.m_iCodRegularizacao.LabelFont = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);

            this.m_iCodRegularizacao.LabelHeight = 0;

            this.m_iCodRegularizacao.Name = "m_iCodRegularizacao";

            this.m_iCodRegularizacao.StringData = new string[] { "" };

            this.m_iCodRegularizacao.Style = Resco.Controls.DetailView.RescoItemStyle.LabelTop;

            // 

            // m_iSeparator0TipoMov

            // 

            this.m_iSeparator0TipoMov.Enabled = false;

            this.m_iSeparator0TipoMov.Height = 0;

            this.m_iSeparator0TipoMov.ItemBorder = Resco.Controls.DetailView.ItemBorder.None;

            this.m_iSeparator0TipoMov.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Center;

            this.m_iSeparator0TipoMov.Name = "m_iSeparator0TipoMov";

            this.m_iSeparator0TipoMov.Style = Resco.Controls.DetailView.RescoItemStyle.LabelTop;

            // 

            // m_iSeparator1PrecoVenda

            // 

            this.m_iSeparator1PrecoVenda.Enabled = false;

            this.m_iSeparator1PrecoVenda.Height = 0;

            this.m_iSeparator1PrecoVenda.ItemBorder = Resco.Controls.DetailView.ItemBorder.None;

            this.m_iSeparator1PrecoVenda.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Center;

            this.m_iSeparator1PrecoVenda.LabelBackColor = System.Drawing.Color.FromArgb(207, 95, 0);

            this.m_iSeparator1PrecoVenda.LabelHeight = 3;

            this.m_iSeparator1PrecoVenda.Name = "m_iSeparator1PrecoVenda";

            this.m_iSeparator1PrecoVenda.Style = Resco.Controls.DetailView.RescoItemStyle.LabelTop;

            // 

            // m_iSeparator2PrecoVenda

            // 

            this.m_iSeparator2PrecoVenda.Enabled = false;

            this.m_iSeparator2PrecoVenda.Height = 0;

            this.m_iSeparator2PrecoVenda.ItemBorder = Resco.Controls.DetailView.ItemBorder.None;

            this.m_iSeparator2PrecoVenda.Label = "Processar Imposto";

            this.m_iSeparator2PrecoVenda.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Center;

            this.m_iSeparator2PrecoVenda.LabelBackColor = System.Drawing.Color.FromArgb(234, 186, 139);

            this.m_iSeparator2PrecoVenda.LabelFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);

            this.m_iSeparator2PrecoVenda.Name = "m_iSeparator2PrecoVenda";

            this.m_iSeparator2PrecoVenda.Style = Resco.Controls.DetailView.RescoItemStyle.LabelTop;

            // 

            // m_iFlgPvW_IVA

            // 

            this.m_iFlgPvW_IVA.ItemBorder = Resco.Controls.DetailView.ItemBorder.Underline;

            this.m_iFlgPvW_IVA.ItemWidth = 240;

            this.m_iFlgPvW_IVA.Label = "Incluído no preço";

            this.m_iFlgPvW_IVA.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Left;

            this.m_iFlgPvW_IVA.LabelWidth = 200;

            this.m_iFlgPvW_IVA.Name = "m_iFlgPvW_IVA";

            this.m_iFlgPvW_IVA.QuickChange = true;

            this.m_iFlgPvW_IVA.Style = Resco.Controls.DetailView.RescoItemStyle.LabelRight;

            this.m_iFlgPvW_IVA.ThreeState = false;

            // 

            // m_CMnu

            // 

            this.m_CMnu.MenuItems.Add(this.m_cmnu_imptable);

            this.m_CMnu.MenuItems.Add(this.m_cmnu_exptable);

            // 

            // m_cmnu_imptable

            // 

            this.m_cmnu_imptable.Text = "Importar tabela";

            // 

            // m_cmnu_exptable

            // 

            this.m_cmnu_exptable.Text = "Exportar tabela";

            // 

            // Form_TpDoc_Edit

            // 

            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);

            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;

            this.BackColor = System.Drawing.Color.Black;

            this.ClientSize = new System.Drawing.Size(240, 320);

            this.Controls.Add(this.m_dtV);

            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;

            this.Location = new System.Drawing.Point(0, 0);

            this.Name = "Form_TpDoc_Edit";

            this.Text = "Documento";

            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;

            this.ResumeLayout(false);

        }

        #endregion Componentes (layout)

    }

}
