#region using

using System;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using Resco.Controls.DetailView;
using Resco.Controls.OutlookControls;
using Resco.Controls.AdvancedList;

using TI_PDA;
using static QUAVADEX.Forms.Form_Base;
using TI_PDA.BD;
using TI_PDA.BD.Enum;
using QUAVADEX.Forms;
using TI_PDA.BD.TBL;
using TI_PDA.Msg;
using DraneTia.Forms;
using pt.belsavia.mobile.lib.Util;
#endregion

namespace DraneTia.Ctrl
{
    public partial class CtrlFichaCli : UserControl
    {
       
        /// <summary>
        /// Mode of the card (New, Edit or anything else, treated as read-only). It decides which
        /// items are enabled, whether the lookup links can change values, and whether Gravar
        /// inserts or updates.
        /// </summary>
        Ctx m_Context; //ctrl estado
        /// <summary>
        /// Working copy of the customer. SetFormData reads from it and SetData writes the form back
        /// into it. On a new card it keeps its default values until the first successful insert.
        /// </summary>
        TBLTerc.RecordEx m_MTerc = new TBLTerc.RecordEx();
        /// <summary>
        /// Flag bits edited by the two checkboxes. They are stored as ushort so BitManipulation can
        /// work on them, and cast to Int16 only when saved.
        /// </summary>
        ushort m_flags =0;
        
        #region Contrutor

        public CtrlFichaCli()
        {
            InitializeComponent();
        
            //Class members
            this.InitComponent();
        }

        #endregion

        /// <summary>
        /// Opens an empty card in New mode, the same as LoadData(0, Ctx.New).
        /// </summary>
        public void LoadData()
        {
            this.LoadData(0, Ctx.New);
        }

        /// <summary>
        /// Popula a ficha de cliente
        /// </summary>
        /// <param name="aiCli">indice do Cli</param>
        public void LoadData(long aiCli, Ctx ctx)
        {
            #region Novo cli

            // A key of 0 means a new customer, so nothing is read from the database.
            if (aiCli == 0)
            {
                m_Context = Ctx.New;
                m_MTerc = new TBLTerc.RecordEx();
                // Items must be enabled for the mode before the values are filled in.
                this.EnableItems();

                //obter flags por omissão 
                m_flags = (ushort)new TBLTerc.RecordEx().Flags;

                //esconder o nr filial
                m_iNrFil.Visible = false;
                // Shows the default values of m_MTerc, plus the default flags read just above.
                this.SetFormData();

                return;
            }

            #endregion

            else
            {
                // For an existing customer the caller picks the mode, usually Edit or a read-only
                // one.
                m_Context = ctx;
                this.EnableItems();
            }


            // The connection is opened only for this load and closed when the using block ends.
            using (BD_Base BDBase = new BD_Base(QUAVADEX.Util.PDARegistry.DBPathFull))
            {
                BDBase.OpenConnection();

                using (DocTerc docTerc = new DocTerc(BDBase))
                {
                    docTerc.Load(DocBase.TIndex.TBLTerc_PK_AI_Terc);

                    TBLTerc.Record TerRec = docTerc.Get(aiCli);
                    // If the key is not found, the mode is still set but the form keeps whatever
                    // values it already showed.
                    if (TerRec != null)
                    {
                        m_MTerc = new TBLTerc.RecordEx(TerRec);

                        //obter flags
                        m_flags = (ushort)m_MTerc.Flags;

                        //Preenche ficha Cli
                        this.SetFormData();

                        //cond pagamento
                        string sql = string.Format("SELECT {0} FROM {1} WHERE {2}={3}",
                                                    "Design",
                                                    "TBL_CPag",
                                                    "CPag",
                                                    Convert.ToInt64(m_iCPag.Value));

                        // The same string variable is reused to hold the description the query
                        // returns. When no row matches, the item keeps showing only the bare code.
                        sql = BDBase.ExecuteScalar<string>(sql);

                        // This display pattern gives, for example, code 3 with description "30
                        // dias" shown as "3 - 30 dias".
                        if (!string.IsNullOrEmpty(sql))
                            m_iCPag.DisplayFormat = "{0} - " + sql;


                        //modo de Expedição
                        sql = string.Format("SELECT {0} FROM {1} WHERE {2}={3}",
                                                    "Design",
                                                    "TBL_MExp",
                                                    "MExp",
                                                    Convert.ToInt64(m_iMExp.Value));

                        sql = BDBase.ExecuteScalar<string>(sql);

                        if (!string.IsNullOrEmpty(sql))
                            m_iMExp.DisplayFormat = "{0} - " + sql;


                        //tipo de situacao
                        sql = string.Format("SELECT {0} FROM {1} WHERE {2}={3}",
                                                    "NomeTipoSit",
                                                    "TBL_TipoSituacao",
                                                    "TipoSituacao",
                                                    Convert.ToInt64(m_iTipoSit.Value));

                        sql = BDBase.ExecuteScalar<string>(sql);

                        if (!string.IsNullOrEmpty(sql))
                            m_iTipoSit.DisplayFormat = "{0} - " + sql;

                        // The checkboxes are set straight from the bits because SetFormData does
                        // not touch them.
                        m_iCCFilial.Checked = BitManipulation.GetBit(m_flags, (ushort)(TBLTerc.TFlags.CCorrenteXFilial));
                        m_iFlgEmpresa.Checked = BitManipulation.GetBit(m_flags, (ushort)(TBLTerc.TFlags.Empresa));
                    }
                }
            }

        }


        /// <summary>
        /// Runtime setup that comes on top of the designer settings. The scrollbar width of 3
        /// replaces the designer's 0.
        /// </summary>
        private void InitComponent()
        {
 
            m_dtV.ScrollbarWidth = 3;
            m_iName.MaxLength = 64;
            m_iMorada.MaxLength = 64;
            m_iLocal.MaxLength = 32;

            this.m_iTipoSit.Clicked += new ItemEventHandler(this.TipoSitLinkClick);
            this.m_iCPag.Clicked += new ItemEventHandler(this.CPagLinkClick);
            this.m_iMExp.Clicked += new ItemEventHandler(this.MExpLinkClick);
            this.m_iTpCliente.Clicked += new ItemEventHandler(m_TpCliente_Clicked);
            this.m_iNegccAC.Clicked += new ItemEventHandler(m_NegccAC_Clicked);
            this.m_iCCFilial.Clicked += new ItemEventHandler(m_iCCFilial_Clicked);
            this.m_iFlgEmpresa.Clicked += new ItemEventHandler(m_iFlgEmpresa_Clicked);
            this.m_iAltAddrss.Clicked += new ItemEventHandler(m_iAltAddrss_Clicked);

            // Hooks up the handlers that clear an item's error mark when its text changes.
            SetHandlerItemTxtChanged();
            
        }

        #region Events

        /// <summary>
        /// CCorrente por filial
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void m_iCCFilial_Clicked(object sender, ItemEventArgs e)
        {
            // Flips only the CCorrenteXFilial bit in m_flags. The change reaches the database only
            // when Gravar runs.
            BitManipulation.SetBit(ref m_flags, (ushort)TBLTerc.TFlags.CCorrenteXFilial,
                ((ItemCheckBox)e.item).Checked);
        }

        /// <summary>
        /// empresa
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>

        void m_iFlgEmpresa_Clicked(object sender, ItemEventArgs e)
        {
            // Flips only the Empresa bit in m_flags. The change reaches the database only when
            // Gravar runs.
            BitManipulation.SetBit(ref m_flags, (ushort)TBLTerc.TFlags.Empresa,
                ((ItemCheckBox)e.item).Checked);
        }

        /// <summary>
        /// modo de expedição
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MExpLinkClick(object sender, ItemEventArgs e)
        {
            Row SelRow = null;

            // In New or Edit mode the lookup list opens for picking. In any other mode it opens
            // for viewing only.
            Ctx Cttx = (m_Context == Ctx.New || m_Context == Ctx.Edit) ?
                       Ctx.Pick : Ctx.View;


            using (Form_InfoTBL frm = new Form_InfoTBL(ETBL.MExp, Cttx))
            {
                frm.ShowDialog();
                SelRow = frm.SelRow;

                // Cancel, or OK with no row chosen, leaves the current shipping method as it is.
                if (frm.DialogResult == DialogResult.OK && SelRow != null)
                {
                    // The mode is checked again so that a row returned from View mode is never
                    // written into the item.
                    if (m_Context == Ctx.New || m_Context == Ctx.Edit)
                    {
                        m_iMExp.Value = (Int16)SelRow["MExp"];
                        m_iMExp.Text = SelRow["Design"].ToString();

                        // An empty description falls back to showing only the code, so the text
                        // never ends in a dangling " - ".
                        if (string.IsNullOrEmpty(m_iMExp.Text))
                        {
                            m_iMExp.DisplayFormat = "{0}";
                            return;
                        }


                        m_iMExp.DisplayFormat = "{0} - " + m_iMExp.Text;
                    }
                }
            }
        }

        /// <summary>
        /// cond. pagamento
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CPagLinkClick(object sender, ItemEventArgs e)
        {
            Row SelRow = null;

            // In New or Edit mode the lookup list opens for picking. In any other mode it opens
            // for viewing only.
            Ctx Cttx = (m_Context == Ctx.New || m_Context == Ctx.Edit) ?
                       Ctx.Pick : Ctx.View;


            using (Form_InfoTBL frm = new Form_InfoTBL(ETBL.CPag, Cttx))
            {
                frm.ShowDialog();
                SelRow = frm.SelRow;

                // Cancel, or OK with no row chosen, leaves the current payment terms as they are.
                if (frm.DialogResult == DialogResult.OK && SelRow != null)
                {
                    if (m_Context == Ctx.New || m_Context == Ctx.Edit)
                    {
                        m_iCPag.Value = (Int16)SelRow["CPag"];
                        m_iCPag.Text = SelRow["Design"].ToString();

                        // An empty description falls back to showing only the code.
                        if (string.IsNullOrEmpty(m_iCPag.Text))
                        {
                            m_iCPag.DisplayFormat = "{0}";
                            return;
                        }


                        m_iCPag.DisplayFormat = "{0} - " + m_iCPag.Text;
                    }
                }
            }
        }

        /// <summary>
        /// tipo de situacao
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TipoSitLinkClick(object sender, ItemEventArgs e)
        {
            Row SelRow = null;

            // In New or Edit mode the lookup list opens for picking. In any other mode it opens
            // for viewing only.
            Ctx Cttx = (m_Context == Ctx.New || m_Context == Ctx.Edit) ?
                       Ctx.Pick : Ctx.View;


            using (Form_InfoTBL frm = new Form_InfoTBL(ETBL.TipoSituacao, Cttx))
            {
                frm.ShowDialog();
                SelRow = frm.SelRow;

                // Cancel, or OK with no row chosen, leaves the current status as it is.
                if (frm.DialogResult == DialogResult.OK && SelRow != null)
                {
                    if (m_Context == Ctx.New || m_Context == Ctx.Edit)
                    {
                        m_iTipoSit.Value = (Int16)SelRow["TipoSituacao"];
                        m_iTipoSit.Text = SelRow["NomeTipoSit"].ToString();

                        // An empty description falls back to showing only the code.
                        if (string.IsNullOrEmpty(m_iTipoSit.Text))
                        {
                            m_iTipoSit.DisplayFormat = "{0}";
                            return;
                        }


                        m_iTipoSit.DisplayFormat = "{0} - " + m_iTipoSit.Text;
                    }
                }
            }
        }


        /// <summary>
        /// desc. c/a tipo de cli
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void m_TpCliente_Clicked(object sender, ItemEventArgs e)
        {
            // A customer that has not been saved yet has no discount table to show.
            if (m_Context == Ctx.New)
                return;

            using (Form_MatDscnt frm = new Form_MatDscnt())
            {
                frm.ShowDialog();
            }
            
            return;
        }

        /// <summary>
        /// artigos negociados
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void m_NegccAC_Clicked(object sender, ItemEventArgs e)
        {
            // Negotiated items need a saved customer, because they are looked up by its customer
            // number.
            if (m_Context == Ctx.New)
                return;

           // Reads the customer number from the item. That item is filled by SetFormData,
           // including right after the first insert.
           Int64 Nrcli = Convert.ToInt64(m_iNrCli.Value);

           using (Form_NegccArtCli frm = new Form_NegccArtCli(Nrcli, string.Empty))
           {
               frm.ShowDialog();
           }
        }

        /// <summary>
        /// moradas alternativas
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void m_iAltAddrss_Clicked(object sender, ItemEventArgs e)
        {
            // Alternative addresses belong to a saved customer, so there is nothing to open in New
            // mode.
            if (m_Context == Ctx.New)
                return;

            using (BD_Base BDBase = new BD_Base(QUAVADEX.Util.PDARegistry.DBPathFull))
            {
                BDBase.OpenConnection();

                using (DocTerc Doc = new DocTerc(BDBase))
                {
                    Doc.Load(DocBase.TIndex.TBLTerc_PK_AI_Terc);

                    TBLTerc.Record rec = null;

                    // The record is read again from the database rather than built from m_MTerc.
                    // If it cannot be found, the error from DocTerc is shown and the form does not
                    // open.
                    if ((rec = Doc.Get(m_MTerc.AI_Terc)) == null)
                    {
                        MsgBox.Err(Doc.ErrMsg);
                        return;
                    }


                    using (Form_Terceiros_Addrss frm = new Form_Terceiros_Addrss(rec))
                    {
                        frm.ShowDialog();
                    }
                }
            }
        }

        #endregion

        #region Validações

        /// <summary>
        /// Only the name and NIF items clear their error mark when their text changes.
        /// </summary>
        private void SetHandlerItemTxtChanged()
        {
            m_iName.Changed += new ItemEventHandler(this.OnItemTextChanged);
            m_iNIF.Changed += new ItemEventHandler(OnItemTextChanged);

        }

        /// <summary>
        /// Define o perfil de erro para o item
        /// </summary>
        /// <param name="item">Item a definir erro</param>
        /// <param name="msg">Msg de erro</param>
        /// <param name="itemErr">Cor do error para o item</param>
        /// <param name="isErr">Activa ou desactiva o erro no item</param>
        ///
        public void SetErrorParam(Item item, string msg, Color itemErr, bool isErr)
        {
            // Called with isErr false and an empty message, this removes an error mark that was
            // set earlier.
            item.ErrorColor = itemErr;
            item.ErrorBackground = (isErr) ? ErrorBackground.Fill : ErrorBackground.None;
            item.ErrorMessage = msg;
        }


        /// <summary>
        /// limpar a mensagem de erro no item
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnItemTextChanged(object sender, ItemEventArgs e)
        {
            SetErrorParam(e.item, string.Empty, Color.Transparent, false);
        }


        #endregion
        #region Save
     
        /// <summary>
        /// Saves the card: an insert in New mode, an update in Edit mode. Returns true only when
        /// the database call succeeded. In any other mode nothing is written and the method returns
        /// false.
        /// </summary>
        public Boolean Gravar()
        {
            //Avisar se os campos em branco
            if (string.IsNullOrEmpty(m_iName.Text))
            {
                SetErrorParam(m_iName, "Preenchimento obrigatório", Color.Red, true);
                return false;
            }

            bool isOk = false;

            using (BD_Base BDBase = new BD_Base(QUAVADEX.Util.PDARegistry.DBPathFull))
            {
                BDBase.OpenConnection();

                using (DocTerc Doc = new DocTerc(BDBase))
                {
                    Doc.Load(DocBase.TIndex.TBLTerc_PK_AI_Terc);

                    TBLTerc.Record rec = null;

                    switch(m_Context)
                    {
                        case Ctx.New:      
                        if ((rec = Doc.Create()) != null)
                        {
                            // The new record is filled before Insert, so the insert writes the
                            // values from the form.
                            SetData(rec);
                            if ((rec = Doc.Insert(true)) != null)
                            {
                                // After the first insert the card switches to Edit mode. A second
                                // Gravar then updates this customer instead of inserting a copy.
                                m_Context = Ctx.Edit;

                                //actualizar m_MTerc
                                m_MTerc.AI_Terc = rec.AI_Terc;
                                m_MTerc.NrCli = rec.NrCli;

                                // Shows the assigned customer number. EnableItems then shows the
                                // links and locks the items that Edit mode makes read-only.
                                SetFormData();
                                EnableItems();

                                isOk = true;
                            }
                        }

                        // Covers both a failed Create and a failed Insert, and shows the last
                        // error from DocTerc.
                        if (!isOk)
                        {
                            MsgBox.Err(Doc.ErrMsg);
                        }
                        break;

                        case Ctx.Edit:
                            
                        // Fetches the stored record by key so SetData can overwrite it before
                        // Update.
                        if ((rec = Doc.Get(m_MTerc.AI_Terc)) != null)
                        {
                            SetData(rec);
                            if ((rec = Doc.Update()) != null)
                            {
                                isOk = true;
                            }
                        }

                        if (!isOk)
                        {
                            MsgBox.Err(Doc.ErrMsg);
                        }
                        break;                      
                    }
                }
            }

            return isOk;
        }

        /// <summary>
        /// Alimentar record de cliente
        /// </summary>
        /// <param name="Clirec"></param>
        private void SetData(TBLTerc.Record Clirec)
        {
            // Copies every item into m_MTerc. Any empty numeric item is saved as 0.
            m_MTerc.Nome = m_iName.Text;
            m_MTerc.Morada = m_iMorada.Text;
            m_MTerc.Localid = m_iLocal.Text;
            m_MTerc.CPostal = m_iCP.Text;
            m_MTerc.Email = m_iEmail.Text;
            m_MTerc.Obs = m_iObs.Text;
            m_MTerc.NIF = m_iNIF.Text;
            m_MTerc.Telem = m_iTelem.Text;
            m_MTerc.Telef = m_iTelef.Text;          
            m_MTerc.NrFil = Convert.ToInt16(m_iNrFil.Value == null ? 0 : m_iNrFil.Value);         
            m_MTerc.Latd = Convert.ToInt64(m_iLatitude.Value == null ? 0 : m_iLatitude.Value);          
            m_MTerc.Long = Convert.ToInt64(m_iLongitude.Value == null ? 0 : m_iLongitude.Value); 
            m_MTerc.CPag = Convert.ToInt16(m_iCPag.Value == null ? 0 : m_iCPag.Value);           
            m_MTerc.Situacao = Convert.ToInt16(m_iTipoSit.Value == null ? 0 : m_iTipoSit.Value);
            m_MTerc.MExp = Convert.ToInt16(m_iMExp.Value == null ? 0 : m_iMExp.Value);
            m_MTerc.Descnt = QUAVADEX.Util.convert.ToDecimal(m_iDescComer.Value == null ? 0 : m_iDescComer.Value);
            m_MTerc.Descnt1 = QUAVADEX.Util.convert.ToDecimal(m_iDescComer1.Value == null ? 0 : m_iDescComer1.Value);
            m_MTerc.Descnt2 = QUAVADEX.Util.convert.ToDecimal(m_iDescComer2.Value == null ? 0 : m_iDescComer2.Value);
            m_MTerc.NrFor = Convert.ToInt64(m_iNrFor.Value == null ? 0 : m_iNrFor.Value);
            m_MTerc.TpCli = Convert.ToInt16(m_iTpCliente.Value == null ? 0 : m_iTpCliente.Value);
            // The flags changed by the checkboxes are saved here.
            m_MTerc.Flags = (Int16)m_flags;
            m_MTerc.CliIsencIVA = m_iCliIsencIVA.Text;
            m_MTerc.ForIsencIVA = m_iFornIsencIVA.Text;
            m_MTerc.VndHabitual = Convert.ToInt32(m_iVndHabitual.Value == null ? 0 : m_iVndHabitual.Value);
            m_MTerc.PrcVenda = Convert.ToInt16(m_iPrcVenda.Value == null ? 0 : m_iPrcVenda.Value);

            // GetData is called last, after every field of m_MTerc has been filled.
            m_MTerc.GetData(Clirec);
        }

        /// <summary>
        /// Alimenta entries do form c/ dados da base de dados
        /// </summary>
        private void SetFormData()
        {
            // Fills the items from m_MTerc. The lookup items get only their codes here, and
            // LoadData adds the descriptions afterwards.
            m_iName.Value = m_MTerc.Nome;
            m_iMorada.Value = m_MTerc.Morada;
            m_iLocal.Value = m_MTerc.Localid;
            m_iCP.Value = m_MTerc.CPostal;
            m_iEmail.Value = m_MTerc.Email;
            m_iObs.Value = m_MTerc.Obs;
            m_iNIF.Value = m_MTerc.NIF;
            m_iNrFil.Value = m_MTerc.NrFil;
            m_iLatitude.Value = m_MTerc.Latd;
            m_iLongitude.Value = m_MTerc.Long;
            m_iCPag.Value = m_MTerc.CPag;
            m_iTipoSit.Value = m_MTerc.Situacao;
            m_iMExp.Value = m_MTerc.MExp;
            m_iDescComer.Value = m_MTerc.Descnt;
            m_iDescComer1.Value = m_MTerc.Descnt1;
            m_iDescComer2.Value = m_MTerc.Descnt2;
            m_iTelem.Value = m_MTerc.Telem;
            m_iTelef.Value = m_MTerc.Telef;

            m_iNrFor.Value = m_MTerc.NrFor;
            m_iNrCli.Value = m_MTerc.NrCli;
            m_iTpCliente.Value = m_MTerc.TpCli;
            m_iCliIsencIVA.Value = m_MTerc.CliIsencIVA;
            m_iFornIsencIVA.Value = m_MTerc.ForIsencIVA;
            m_iVndHabitual.Value = m_MTerc.VndHabitual;

            // A negative selling price is not shown, so the item keeps its previous value.
            if (m_MTerc.PrcVenda >= 0)
            { m_iPrcVenda.Value = m_MTerc.PrcVenda; }
        }

        /// <summary>
        /// Habilitar items da ficha do cli
        /// </summary>
        private void EnableItems()
        {
            // New mode hides every item that needs a saved customer. Edit mode locks NIF, the
            // branch number and the fields that can only be read. Any other mode disables all
            // editing but still lets the user open the links.
            switch (m_Context)
            {
                 case Ctx.New:

                    this.m_iName.Enabled = true;
                    this.m_iMorada.Enabled = true;
                    this.m_iLocal.Enabled = true;
                    this.m_iCP.Enabled = true;
                    this.m_iNIF.Enabled = true;
                    this.m_iTelem.Enabled = true;
                    this.m_iTelef.Enabled = true;
                    this.m_iNrCli.Enabled = false;
                    this.m_iNrFor.Visible = false;
                    this.m_iNrFor.Enabled = false;

                    this.m_iNrFil.Enabled = true;
                    this.m_iEmail.Enabled = true;
                    this.m_iLatitude.Visible = false;
                    this.m_iLongitude.Visible = false;
                    this.m_iCPag.Enabled = true;
                    this.m_iTipoSit.Enabled = true;
                    this.m_iMExp.Enabled = true;
                    this.m_iDescComer.Enabled = true;
                    this.m_iDescComer1.Enabled = true;
                    this.m_iDescComer2.Enabled = true;

                    this.m_iTpCliente.Visible = false;
                    this.m_iTpCliente.Editable = true;
                    this.m_iNegccAC.Visible = false;
                    this.m_iObs.Enabled = true;
                    this.m_iCCFilial.Visible = false;
                    this.m_iFlgEmpresa.Visible = false;
                    this.m_iCliIsencIVA.Visible = false;
                    this.m_iFornIsencIVA.Visible = false;
                    this.m_iVndHabitual.Visible = false;
                    this.m_iPrcVenda.Visible = false;
                    this.m_iAltAddrss.Visible = false;
                    break;

                case Ctx.Edit:
                    this.m_iName.Enabled = true;
                    this.m_iMorada.Enabled = true;
                    this.m_iLocal.Enabled = true;
                    this.m_iCP.Enabled = true;
                    this.m_iNIF.Enabled = false;
                    this.m_iTelem.Enabled = true;
                    this.m_iTelef.Enabled = true;
                    this.m_iNrCli.Enabled = false;
                    this.m_iNrFor.Visible = false;
                    this.m_iNrFor.Enabled = false;

                    this.m_iNrFil.Enabled = false;
                    this.m_iEmail.Enabled = true;
                    this.m_iLatitude.Visible = false;
                    this.m_iLongitude.Visible = false;
                    this.m_iCPag.Enabled = true;
                    this.m_iTipoSit.Enabled = true;
                    this.m_iMExp.Enabled = true;
                    this.m_iDescComer.Enabled = true;
                    this.m_iDescComer1.Enabled = true;
                    this.m_iDescComer2.Enabled = true;

                    this.m_iTpCliente.Visible = true;
                    this.m_iTpCliente.Enabled = true;
                    this.m_iTpCliente.Enabled = true;
                    this.m_iNegccAC.Visible = true;
                    this.m_iNegccAC.Enabled = true;
                    this.m_iObs.Enabled = true;
                    this.m_iCCFilial.Enabled = false;
                    this.m_iFlgEmpresa.Visible = true;
                    this.m_iFlgEmpresa.Enabled = false;
                    this.m_iCliIsencIVA.Visible = true;
                    this.m_iCliIsencIVA.Enabled = false;
                    this.m_iFornIsencIVA.Visible = true;
                    this.m_iFornIsencIVA.Enabled = false;
                    this.m_iVndHabitual.Visible = true;
                    this.m_iVndHabitual.Enabled = false;
                    this.m_iPrcVenda.Visible = true;
                    this.m_iPrcVenda.Enabled = false;
                    this.m_iAltAddrss.Visible = true;
                    this.m_iAltAddrss.Enabled = true;
                    break;

                default:
                    
                    this.m_iName.Enabled = false;
                    this.m_iMorada.Enabled = false;
                    this.m_iLocal.Enabled = false;
                    this.m_iCP.Enabled = false;
                    this.m_iNIF.Enabled = false;
                    this.m_iTelem.Enabled = false;
                    this.m_iTelef.Enabled = false;
                    this.m_iNrCli.Enabled = false;
                    this.m_iNrFor.Visible = false;
                    this.m_iNrFor.Enabled = false;

                    this.m_iNrFil.Enabled = false;
                    this.m_iEmail.Enabled = false;
                    this.m_iLatitude.Visible = false;
                    this.m_iLongitude.Visible = false;
                    this.m_iCPag.Enabled = false;
                    this.m_iTipoSit.Enabled = false;
                    this.m_iMExp.Enabled = false;
                    this.m_iDescComer.Enabled = false;
                    this.m_iDescComer1.Enabled = false;
                    this.m_iDescComer2.Enabled = false;

                    this.m_iTpCliente.Visible = true;
                    this.m_iTpCliente.Enabled = true;
                    this.m_iTpCliente.Editable = true;
                    this.m_iNegccAC.Visible = true;
                    this.m_iNegccAC.Enabled = true;
                    this.m_iObs.Enabled = false;
                    this.m_iCCFilial.Enabled = false;
                    this.m_iFlgEmpresa.Visible = true;
                    this.m_iFlgEmpresa.Enabled = false;
                    this.m_iCliIsencIVA.Visible = true;
                    this.m_iCliIsencIVA.Enabled = false;
                    this.m_iFornIsencIVA.Visible = true;
                    this.m_iFornIsencIVA.Enabled = false;
                    this.m_iVndHabitual.Visible = true;
                    this.m_iVndHabitual.Enabled = false;
                    this.m_iPrcVenda.Visible = true;
                    this.m_iPrcVenda.Enabled = false;
                    this.m_iAltAddrss.Visible = true;
                    this.m_iAltAddrss.Enabled = true;
               
                    break;
            }
        }

        #endregion
    }
}
