/*
 * Shows one checkbox per document type and per receipt type in a paged list, and writes each box's
 * state back as that type's auto-export flag when the form closes. LoadData opens the database,
 * fills two table objects that share that connection and builds the list. SaveChanges walks the
 * same list, maps each checkbox back to its table by the first letter of its name and updates the
 * record, and Quit then disposes the connection and both tables. The checkbox Name holds the
 * decoded type code, which is the only link between a list item and its record.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using Resco.Controls.DetailView;

using TI_PDA.BD;
using TI_PDA.BD.TBL;
using TI_PDA.Msg;
using TI_PDA.Util;

namespace DraneTia.Forms
{
    public partial class Form_ConfigAutoExportDocs : QUAVADEX.Forms.Form_Base
    {
        #region Atributos

        /// <summary>
        /// Connection opened in LoadData and shared by both table objects; it stays open until Quit
        /// releases it.
        /// </summary>
        private BD_Base m_db;
        /// <summary>
        /// Receipt-type table, kept after LoadData because SaveChanges reloads and updates it when
        /// the form closes.
        /// </summary>
        private DocTpDocPoc m_TpRecibos;
        /// <summary>
        /// Document-type table, handled like m_TpRecibos but for the checkboxes whose names start
        /// with C, V or S.
        /// </summary>
        private DocTpDoc m_TpFaturas;

        #endregion

        #region Construtor

        public Form_ConfigAutoExportDocs() :
            base("Exportação automática")
        {
            InitializeComponent();

            InitComponent();
        }

        #endregion

        #region Métodos

        #region Método de inicialização

        /// <summary>
        /// The wait cursor covers both the base load and LoadData, which builds the whole list
        /// before the default cursor returns.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;

            base.OnLoad(e);

            LoadData();

            Cursor.Current = Cursors.Default;
        }

        private void InitComponent()
        {
            m_dtV.TouchScrolling   = true;
            m_dtV.ScrollbarWidth   = 3;

            // Passes the base form's toolbars, keyboard panel and the list to SetChildIndex in
            // this order, then hides the three bottom toolbar icons.
            this.SetChildIndex(new Control[] { m_tBarWinMenuTop,
                                               m_tBarWinMenuBottom,
                                               m_PnKB,
                                               m_dtV });

            HideTBarWinMenuBottomLeftIcon();
            HideTBarWinMenuBottomKBIcon();
            HideTBarWinMenuBottomRightIcon();
        }

        #endregion

        private void SaveChanges()
        {
            // Both tables are reloaded on their primary-key index before the loop, because each
            // checkbox is matched to its record by key with Get.
            m_TpFaturas.Load(DocBase.TIndex.TBLTpDoc_PK_TpDoc);
            m_TpRecibos.Load(DocBase.TIndex.TBLTpDocPoc_PK_TpDocPoc);

            TBLTpDoc.Record f = null;
            TBLTpDocPoc.Record r = null;
            ItemCheckBox c = null;

            // Starts at 1 to skip the designer's header separator at index 0; page breaks and the
            // receipt separator are not ItemCheckBox, so the cast gives null and they are passed
            // over.
            for (int i = 1; i < m_dtV.Items.Count; i++)
            {
                c = m_dtV.Items[i] as ItemCheckBox;
                if (c != null)
                {
                    // Names starting with C, V or S are converted with Docum.Code and looked up in
                    // the document-type table, names starting with B go to the receipt-type table,
                    // and any other name is left alone; when Get returns null the box is skipped.
                    if (c.Name[0] == 'C' || c.Name[0] == 'V' || c.Name[0] == 'S')
                    {
                        f = m_TpFaturas.Get(new object[] { (long)Docum.Code(c.Name) });
                        if (f != null)
                        {
                            f.SetAutoExport(c.Checked);
                            f = m_TpFaturas.Update();
                        }
                    }
                    else if (c.Name[0] == 'B')
                    {
                        r = m_TpRecibos.Get(new object[] { (long)DocumPoc.Code(c.Name) });
                        if (r != null)
                        {
                            r.SetAutoExport(c.Checked);
                            r = m_TpRecibos.Update();
                        }
                    }
                }
            }
        }
        public void LoadData()
        {
            //Faturas
            m_db = new BD_Base(PDARegistry.DBPathFull);
            // The connection is left open when this method returns so that SaveChanges can reuse
            // the same table objects on close.
            m_db.OpenConnection();

            m_TpFaturas = new DocTpDoc(m_db);
            m_TpFaturas.Load(String.Format("SELECT * FROM {0} ORDER BY {1};",
                                "TBL_TpDoc",
                                "TpDoc"));

            TBLTpDoc.Record f = null;
            string sTipo = null;

            // Layout is suspended while the items are added one by one and resumed at the end of
            // the method.
            this.SuspendLayout();

            f = m_TpFaturas.First();
            while (f != null)
            {
                // Types for which IsDocEncForn or IsDocEntrada is true get no checkbox, so
                // SaveChanges never changes their flag.
                if (!f.IsDocEncForn() && !f.IsDocEntrada())
                {
                    sTipo = Docum.Decode((uint)f.TpDoc);
                    ItemCheckBox c = new ItemCheckBox();
                    c.ItemBorder = ItemBorder.Single;
                    c.LabelHeight = 0;
                    // Name keeps the bare decoded code, which SaveChanges turns back into a key;
                    // Text shows the code and the description joined by a hyphen.
                    c.Name = sTipo;
                    c.QuickChange = true;
                    c.Style = RescoItemStyle.Office2003;
                    c.Text = String.Format("{0}-{1}", sTipo, f.Design);
                    c.ThreeState = false;
                    // Starts from the stored flag, so closing without touching a box writes the
                    // same value back.
                    c.Checked = f.IsAutoExport();

                    m_dtV.Items.Add(c);
                }

                f = m_TpFaturas.Next();
            }

            ItemPageBreak pag = new ItemPageBreak();
            pag.Name = "m_pagFatura";
            pag.Text = "Documentos";
            pag.TextBackColor = Color.LightGray;
            pag.TextFont = new Font("Tahoma", 9F, FontStyle.Bold);

            m_dtV.Items.Add(pag);

            //Recibos   Cobranças
            m_TpRecibos = new DocTpDocPoc(m_db);
            m_TpRecibos.Load(String.Format("SELECT * FROM {0} ORDER BY {1};",
                                "TBL_TpDocPoc",
                                "TpDocPoc"));

            TBLTpDocPoc.Record r = null;

            //Separador tipo de documentos
            Item iSepHeader = new Item();
            iSepHeader.Height = 0;
            iSepHeader.ItemBorder = ItemBorder.None;
            iSepHeader.LabelAlignment = HorizontalAlignment.Center;
            iSepHeader.LabelHeight = 20;
            iSepHeader.Name = "sepRecibos";
            iSepHeader.Style = RescoItemStyle.Office2003;

            m_dtV.Items.Add(iSepHeader);

            r = m_TpRecibos.First();
            while (r != null)
            {
                // Only receipt types for which IsCreditoCli is true are listed and can have their
                // flag changed here.
                if (r.IsCreditoCli())
                {
                    sTipo = DocumPoc.Decode((uint)r.TpDocPoc);
                    ItemCheckBox c = new ItemCheckBox();
                    c.ItemBorder = ItemBorder.Single;
                    c.LabelHeight = 0;
                    c.Name = sTipo;
                    c.QuickChange = true;
                    c.Style = RescoItemStyle.Office2003;
                    c.Text = String.Format("{0}-{1}", sTipo, r.Design);
                    c.ThreeState = false;
                    c.Checked = r.IsAutoExport();

                    m_dtV.Items.Add(c);
                }

                r = m_TpRecibos.Next();
            }

            ItemPageBreak pag2 = new ItemPageBreak();
            pag2.Name = "m_pagCC";
            pag2.Text = "Recibos";
            pag2.TextBackColor = Color.LightGray;
            pag2.TextFont = new Font("Tahoma", 9F, FontStyle.Bold);

            m_dtV.Items.Add(pag2);

            this.ResumeLayout(false);
        }
        private void Form_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // SaveChanges must run before Quit, because Quit disposes the table objects that
            // SaveChanges reads and updates.
            SaveChanges();

            Quit();
        }
        private void Quit()
        {
            // Each resource is disposed and then set to null, so a second call to Quit does
            // nothing.
            if (m_db != null)
            {
                m_db.Dispose();
                m_db = null;
            }

            if (m_TpFaturas != null)
            {
                m_TpFaturas.Dispose();
                m_TpFaturas = null;
            }

            if (m_TpRecibos != null)
            {
                m_TpRecibos.Dispose();
                m_TpRecibos = null;
            }
        }
        #endregion
    }
}
