/*
 * Lists, in a checkbox grid, the DocFch documents whose type fits a reference document type, and
 * returns the ones the user ticks. Init stores the database and reference type, then LoadConfig
 * sets the column and row field names before BindData scans the table and binds the result, so
 * Init must run before GetDocParaRegularizar. Clicking the checkbox column header ticks or clears
 * every row at once.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.WindowsCE.Forms;
using QUAVADEX;
using Resco.Controls.SmartGrid;
using RALTAREL.BD.TBL;
using RALTAREL.BD;
using QUAVADEX.Forms;
using System.Windows.Forms;
using System.Data.SqlServerCe;
using RALTAREL.Util;

namespace QUAVADEX.Ctrl
{
    /// <summary>
    /// User control que permite visualizar
    /// as encomendas pendentes relacionadas com determinado tipo de documento
    /// </summary>
    public partial class CtrlGridDocEnc : UserControl
    {
        private DBObj m_db;

        /// <summary>
        /// Header toggle state; starts false, so the first header click ticks all rows and the next
        /// clears them. Only the header click changes it, so ticking single rows does not update
        /// it.
        /// </summary>
        private Boolean m_AllSelected;
        //Record do documento para o qual vamos buscar as encomendas adjacentes
        
        private TpDocRec m_docEV;
        private TerceiroRec m_tercRec;
        #region Init Dataview
        /// <summary>
        /// Construtor vazio para permitir a utilização do visual designer
        /// </summary>
        public CtrlGridDocEnc()
        {
            InitializeComponent();
            m_CtrlSmartGrid.SetDefaultConfig();
            m_CtrlSmartGrid.HeaderClick += new CellClickHandler(m_CtrlSmartGrid_HeaderClick);
        }

        /// <summary>
        /// Mètodo que inicializa a "View"
        /// </summary>
        /// <param name="db">Base de dados</param>
        /// <param name="docEV">Tipo de documento para o qual se procuram as encomendas</param>
        /// <param name="tercRec">Terceiro</param>
        public void Init(DBObj db, TpDocRec docEV, TerceiroRec tercRec)
        {
            this.m_db = db;
            this.m_tercRec = tercRec;
            this.m_docEV = docEV;
            // LoadConfig must come before BindData so that the column DataMember names and row
            // field names are in place when the data source is assigned.
            LoadConfig();
            BindData();
        }

        #endregion

        #region Events
        void m_CtrlSmartGrid_HeaderClick(object sender, CellEventArgs e)
        {
            if (e.Cell == null)
                return;

            if (e.Cell.ColumnIndex == m_colSelected.Index)
            {
                m_AllSelected = !m_AllSelected;
                // Every row gets the same new value, overwriting boxes ticked one by one.
                for (int i = 0; i < m_CtrlSmartGrid.Rows.Count; i++)
                {
                    m_CtrlSmartGrid.Rows[i][m_colSelected] = m_AllSelected;
                }
                m_CtrlSmartGrid.UpdateLayout();
                m_CtrlSmartGrid.Refresh();

            }
        }
        #endregion
        #region Local methods
        /// <summary>
        /// The DataMember names must match the DocFchRecEx properties filled in BindData. The row
        /// name list that follows includes AI_Doc, which GetDocParaRegularizar reads back by name.
        /// </summary>
        private void LoadConfig()
        {
            //Setup the columns that must be displayed on
            this.m_colDocID.DataMember = "TpDoc_NrDoc";
            this.m_colDataDoc.DataMember = "DataDoc";
            this.m_colDescricao.DataMember = "Descricao";
            this.m_colSelected.DataMember = "Selected";
            this.m_colTerceiro.DataMember = "NomeTerc";
            //Setup the columns that must be displayed on the row
            this.m_CtrlSmartGrid.SetRowFieldName(new string[] {
                "AI_Doc",           //int 0
                "AI_Doc",           //int 0
                "AI_Terc",          //Long
                "DtDocum",          //Long
                "DtLimite",         //Long
                "NrArm",            //Long
                "TpDoc",            //Long
                "NrDoc",            //Long
                "CPag",             //Int
                "MExp",             //Int
                "MPag",             //Int
                "TxIva0",           //Double
                "TxIva1",           //Double
                "TxIva2",           //Double
                "TxIva3",           //Double
                "TxIva4",           //Double
                "IvaIncid0",        //Double
                "IvaIncid1",        //Double
                "IvaIncid2",        //Double
                "IvaIncid3",        //Double
                "IvaIncid4",        //Double
                "IvaValor0",        //Double
                "IvaValor1",        //Double
                "IvaValor2",        //Double
                "IvaValor3",        //Double
                "IvaValor4",        //Double
                "Desconto",         //Double
                "TotBruto",         //Double
                "TotDoc",           //Double
                "Obs",              //String
                "Signature",        //String
                "SystemEntryDate",  //Long
                "SystemEntryTime",  //Long
                "SignatureVersion", //Int
                "SignatureImage",   //Int
                "Deleted",          //Bool     
                "MotivoReg",        //Usado para campo descrição
                "TpDoc_NrDoc",       //Usado na coluna NrDoc do Grid
                "DataDoc",           //Usado na coluna Data do Grid
                "Descricao",       //Usado na coluna descrição
                "NomeTerc",
                "Selected"
            });
        }
        
        /// <summary>
        /// Este método efectua o bind da info para a grid
        /// </summary>
        void BindData()
        {
            // Filled completely before it is bound; if no document passes the filter it stays
            // empty and the grid shows no rows.
            List<DocFchRecEx> ofertasPend = new List<DocFchRecEx>();

            // Terceiros and tptipoDoc serve keyed lookups and enc the sequential scan; the using
            // blocks dispose all three when the scan ends or throws.
            using (TerceiroRecSet Terceiros = new TerceiroRecSet(m_db, "PK_TBL_Terc"))
            {
                using (TpDocRecSet tptipoDoc = new TpDocRecSet(m_db, "PK_TBL_TpDoc"))
                {
                    using (DocFchRecSet enc = new DocFchRecSet(m_db, "PK_TBL_DocFch"))
                    {

                        bool exists = enc.First();
                        int counter = 0;
                        while (exists)
                        {
                            tptipoDoc.Get(enc.Record.TpDoc);
                            // Documents of the same type as the reference are always skipped.
                            if (enc.Record.TpDoc != m_docEV.TpDoc)
                            {
                                // Each clause applies only when the reference has that flag: an
                                // entry reference accepts only supplier orders, a sales reference
                                // accepts customer orders that are not outgoing, and an outgoing
                                // reference accepts customer orders that are not sales. A
                                // reference with none of the three flags lets every other type
                                // through.
                                if ((!m_docEV.IsDocEntrada() || tptipoDoc.Record.IsDocEncForn())
                                    && (!m_docEV.IsDocVenda() || (!tptipoDoc.Record.IsDocSaida() && tptipoDoc.Record.IsDocEncCli()))
                                    && (!m_docEV.IsDocSaida() || (!tptipoDoc.Record.IsDocVenda() && tptipoDoc.Record.IsDocEncCli())))
                                {
                                    // Only the first accepted document sets the column header, and
                                    // later ones leave it as it is. If that document's type is
                                    // neither kind of order, the header keeps its designer text.
                                    if (counter == 0)
                                    {
                                        if (tptipoDoc.Record.IsDocEncForn())
                                            this.m_colTerceiro.HeaderText = "Fornecedor";
                                        else if (tptipoDoc.Record.IsDocEncCli())
                                            this.m_colTerceiro.HeaderText = "Cliente";
                                        counter++;

                                    }
                                    Terceiros.Get(enc.Record.AI_Terc);
                                    DocFchRecEx docEx = new DocFchRecEx(enc.Record);
                                    docEx.Descricao = tptipoDoc.Record.Design;
                                    // Shown as type/number; for example TpDocEx A and NrDoc 12
                                    // give "A/12".
                                    docEx.TpDoc_NrDoc = string.Format("{0}/{1}", enc.Record.TpDocEx, enc.Record.NrDoc);
                                    // DtDocum is turned into a string, parsed with the YYYYMMDD
                                    // format from DateExtention and shown as dd-MM-yyyy. A value
                                    // that does not match makes ParseExact throw FormatException,
                                    // which ends the whole bind.
                                    docEx.DataDoc = DateTime.ParseExact(enc.Record.DtDocum.ToString(), DateExtention.FmtToString(Date.Format.Fmt.YYYYMMDD), Date.Format.FormatProvider).ToString("dd-MM-yyyy");
                                    docEx.NomeTerc = Terceiros.Record.Nome;
                                    ofertasPend.Add(docEx);
                                }
                            }

                            exists = enc.Next();
                        }
                    }
                }
            }

            m_CtrlSmartGrid.DataSource = ofertasPend;
        }

        /// <summary>
        /// Rereads each ticked row's document from the database by AI_Doc and returns the copies in
        /// grid row order. Returns null instead of an empty list when nothing is ticked or found,
        /// so callers must test for null.
        /// </summary>
        public List<DocFchRec> GetDocParaRegularizar()
        {
            List<DocFchRec> retval = new List<DocFchRec>();

            bool isSelected = false;
            long ai = 0;

            using (DocFchRecSet doc = new DocFchRecSet(m_db, "PK_TBL_DocFch"))
            {
                for (int i = 0; i < this.m_CtrlSmartGrid.Rows.Count; i++)
                {
                    // Convert.ToBoolean turns a null cell into false, so an unset box counts as
                    // not ticked.
                    isSelected = Convert.ToBoolean(m_CtrlSmartGrid.Rows[i][m_colSelected]);

                    if (isSelected)
                    {
                        ai = Convert.ToInt64(m_CtrlSmartGrid.Rows[i]["AI_Doc"]);
                        // Reloads by key so the returned record comes from the table and not from
                        // the grid row. A row whose Record comes back null is left out.
                        doc.Get(ai);

                        if (doc.Record != null)
                        {
                            retval.Add(new DocFchRec(doc.Record));
                        }

                    }
                }
            }
            return retval.Count > 0 ? retval : null;
        }

        #endregion
    }
}
