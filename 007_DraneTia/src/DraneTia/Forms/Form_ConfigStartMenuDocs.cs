/*
 * Shows every invoice document type and every current-account document type as a checkbox and
 * writes each box's state back to the database when the form closes. LoadData opens the database,
 * fills the DetailView from the two tables and keeps both cursors and the connection in fields.
 * Each checkbox is named with its decoded type code. On close, SaveChanges turns that name back
 * into a key, finds the record and sets its not-frequently-used flag to the opposite of the check
 * state. Quit then disposes the connection and both cursors.
 */
using System;
using System.Windows.Forms;
using Resco.Controls.DetailView;
using Resco.Controls.SmartGrid;

using TI_PDA.BD;
using TI_PDA.BD.TBL;
using TI_PDA.Util;
using QUAVADEX.Forms;

namespace DraneTia.Forms {
  public class Form_ConfigStartMenuDocs : Form_Base {
    #region Membros_da_classe

    #region Instance members
    private System.ComponentModel.IContainer components;

    /// <summary>
    /// Items are the header at index 0, the invoice checkboxes, a page break, a separator, the
    /// account checkboxes and a closing page break; SaveChanges relies on this layout and on the
    /// checkbox names.
    /// </summary>
    private DetailView m_dtV;  // configuração da janela
    private Item m_iSepHeader;

    /// <summary>
    /// Opened in LoadData and disposed in Quit; both cursors below are built on it.
    /// </summary>
    private BD_Base m_db;
    /// <summary>
    /// Loaded in LoadData to build the list and reloaded in SaveChanges for lookups by key.
    /// </summary>
    private DocTpDocPoc m_TpRecibos;  // docs configurados
    private DocTpDoc m_TpFaturas;
    #endregion
    #endregion
    #region Descarregar_janela
    protected override void Dispose(bool disposing) {
      if (disposing) {
        if (components != null)
          components.Dispose();
      }
      base.Dispose(disposing);
    }
    #endregion
    #region Windows_Form_Designer_generated_code (Inicialização da janela)
    private void InitializeComponent() {
      this.m_dtV = new DetailView();
      this.m_iSepHeader = new Item();
      this.SuspendLayout();
      // 
      // m_dtV
      // 
      this.m_dtV.BackColor = System.Drawing.Color.LightGray;
      this.m_dtV.Dock = System.Windows.Forms.DockStyle.Fill;
      this.m_dtV.GradientBackColor = new Resco.Controls.DetailView.GradientColor(System.Drawing.SystemColors.ControlLight, System.Drawing.Color.LightGray, Resco.Controls.DetailView.FillDirection.LeftToRight);
      this.m_dtV.Items.Add(this.m_iSepHeader);
      this.m_dtV.Location = new System.Drawing.Point(0, 0);
      this.m_dtV.Name = "m_dtV";
      this.m_dtV.PagerHeight = 25;
      this.m_dtV.PagesLocation = Resco.Controls.DetailView.RescoPagesLocation.Top;
      this.m_dtV.ScrollbarWidth = 3;
      this.m_dtV.SeparatorWidth = 1;
      this.m_dtV.Size = new System.Drawing.Size(240, 320);
      this.m_dtV.TabIndex = 0;
      this.m_dtV.TabStop = false;
      this.m_dtV.UseGradient = true;

      // 
      // m_iSepHeader
      // 
      this.m_iSepHeader.Height = 0;
      this.m_iSepHeader.ItemBorder = Resco.Controls.DetailView.ItemBorder.None;
      this.m_iSepHeader.LabelAlignment = HorizontalAlignment.Center;
      this.m_iSepHeader.LabelHeight = 20;
      this.m_iSepHeader.Name = "m_iSepHeader";
      this.m_iSepHeader.Style = Resco.Controls.DetailView.RescoItemStyle.Normal;

      // 
      // Form_ConfigTopXDoc
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
      this.BackColor = System.Drawing.Color.Black;
      this.ClientSize = new System.Drawing.Size(240, 320);
      this.Controls.Add(this.m_dtV);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
      this.Location = new System.Drawing.Point(0, 0);
      this.Name = "Form_ConfigTopXDoc";
      this.Text = "Documento";
      this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
      this.Closing += new System.ComponentModel.CancelEventHandler(this.Form_Closing);
      this.ResumeLayout(false);
    }
    #endregion
    #region Construção_e_destruçao_da_janela
    public Form_ConfigStartMenuDocs() : base("Doc menu inicial") {
      // InitComponent uses m_dtV, which only exists after InitializeComponent has run, so the two
      // calls must stay in this order.
      InitializeComponent();
      this.InitComponent();
    }
    #endregion
    #region Windows_Form_Events (Windows Form Events - Load)

    protected override void OnLoad(EventArgs e) {
      Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
      base.OnLoad(e);
      this.LoadData(); // lista da configuração dos documentos disponíveis
      Cursor.Current = System.Windows.Forms.Cursors.Default;
    }
    #endregion

    private void InitComponent() {
      // configuração da janela
      m_dtV.TouchScrolling = true;
      m_dtV.ScrollbarWidth = 3;
      this.SetChildIndex(new Control[] { m_tBarWinMenuTop, m_tBarWinMenuBottom, m_PnKB, m_dtV });

      // opcoes top e bottom screen bar
      this.HideTBarWinMenuBottomLeftIcon();
      this.HideTBarWinMenuBottomKBIcon();
      this.HideTBarWinMenuBottomRightIcon();
    }

    #region SaveChanges
    /// <summary>
    /// Only checkbox items are handled. Each is routed by the first character of its name, which is
    /// a decoded type code. A box matching neither group of letters is ignored, as is a code with
    /// no record.
    /// </summary>
    private void SaveChanges() {
      // Both cursors are reloaded on their primary-key index before Get looks records up by code.
      m_TpFaturas.Load(DocTpDoc.TIndex.TBLTpDoc_PK_TpDoc);
      m_TpRecibos.Load(DocTpDocPoc.TIndex.TBLTpDocPoc_PK_TpDocPoc);

      TBLTpDoc.Record rTpDoc = null;
      TBLTpDocPoc.Record rTpDocPoc = null;

      ItemCheckBox iChk;
      for (int i = 1; i < m_dtV.Items.Count; i++) { // o 0 é o header
        iChk = m_dtV.Items[i] as ItemCheckBox;
        // The separator and the page breaks are not ItemCheckBox, so the cast gives null and they
        // are skipped.
        if (iChk != null) {
          // Fatura
          if (iChk.Name[0] == 'C' ||
            iChk.Name[0] == 'V' ||
            iChk.Name[0] == 'S' ||
            iChk.Name[0] == 'E' ||
            iChk.Name[0] == 'F') {
            // Docum.Code reverses the Docum.Decode used to build the name in LoadData. A null
            // result means the type is no longer in the table, and the box is skipped.
            rTpDoc = m_TpFaturas.Get((long)Docum.Code(iChk.Name));
            if (rTpDoc != null) {
              // The inverse of the load rule: a checked box stores SetNotFreqUsed(false), and an
              // unchecked box stores true.
              rTpDoc.SetNotFreqUsed(!iChk.Checked);
              rTpDoc = m_TpFaturas.Update();
            }
          }
          // Recibo p. C/Corrente
          else if (iChk.Name[0] == 'B' ||
                   iChk.Name[0] == 'A') {
            rTpDocPoc = m_TpRecibos.Get((long)DocumPoc.Code(iChk.Name));
            if (rTpDocPoc != null) {
              rTpDocPoc.SetNotFreqUsed(!iChk.Checked);
              rTpDocPoc = m_TpRecibos.Update();
            }
          }
        }
      }
    }
    #endregion

    #region LoadData
    /// <summary>
    /// Builds the list in two passes with the same checkbox setup, first invoice types, then
    /// account types. Each pass is wrapped in SuspendLayout/ResumeLayout.
    /// </summary>
    public void LoadData() {
      m_db = new BD_Base(PDARegistry.DBPathFull);
      m_db.OpenConnection();

      m_TpFaturas = new DocTpDoc(m_db);
      // Rows are ordered by type code, so the checkboxes appear in code order.
      m_TpFaturas.Load(String.Format("SELECT * FROM {0} ORDER BY {1};", "TBL_TpDoc", TBLTpDoc.Col.TpDoc));

      TBLTpDoc.Record rTpDoc = null;
      string sTpDoc = null;

      this.SuspendLayout();
      rTpDoc = m_TpFaturas.First();
      while (rTpDoc != null) {
        sTpDoc = Docum.Decode((uint)rTpDoc.TpDoc);

        ItemCheckBox iChk = new ItemCheckBox();
        iChk.ItemBorder = Resco.Controls.DetailView.ItemBorder.Gap;
        iChk.LabelHeight = 0;
        // The name carries the decoded code that SaveChanges parses back, so it must not be
        // changed to a display label.
        iChk.Name = sTpDoc;
        iChk.QuickChange = true;
        iChk.Style = Resco.Controls.DetailView.RescoItemStyle.Normal;
        iChk.Text = string.Format("{0}-{1}", sTpDoc, rTpDoc.Design);
        iChk.ThreeState = false;
        // A box is checked when the record is not flagged as not frequently used.
        iChk.Checked = !rTpDoc.IsNotFreqUsed();
        m_dtV.Items.Add(iChk);

        rTpDoc = m_TpFaturas.Next();
      }

      // Ends the invoice group; its name starts with a lowercase letter and it is not a checkbox,
      // so SaveChanges never treats it as a document type.
      ItemPageBreak iBrk = new ItemPageBreak();
      iBrk.Name = "m_pagFatura";
      iBrk.Text = "Documentos";
      iBrk.TextBackColor = System.Drawing.Color.LightGray;
      iBrk.TextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
      m_dtV.Items.Add(iBrk);
      this.ResumeLayout(false);

      // cc
      m_TpRecibos = new DocTpDocPoc(m_db);
      m_TpRecibos.Load(String.Format("SELECT * FROM {0} ORDER BY {1};", "TBL_TpDocPoc", TBLTpDocPoc.Col.TpDocPoc));

      TBLTpDocPoc.Record rTpDocPoc = null; // TBLTpDocPoc.Record 
      string sTpDocPoc = null;

      this.SuspendLayout();
      // Repeats m_iSepHeader's settings to head the account group.
      Item iSep = new Item();
      iSep.Height = 0;
      iSep.ItemBorder = Resco.Controls.DetailView.ItemBorder.None;
      iSep.LabelAlignment = HorizontalAlignment.Center;
      iSep.LabelHeight = 20;
      iSep.Name = "sepRecibos";
      iSep.Style = Resco.Controls.DetailView.RescoItemStyle.Normal;
      m_dtV.Items.Add(iSep);

      rTpDocPoc = m_TpRecibos.First();
      while (rTpDocPoc != null) {
        sTpDocPoc = DocumPoc.Decode((uint)rTpDocPoc.TpDocPoc);

        ItemCheckBox iChk = new ItemCheckBox();
        iChk.ItemBorder = Resco.Controls.DetailView.ItemBorder.Gap;
        iChk.LabelHeight = 0;
        iChk.Name = sTpDocPoc;
        iChk.QuickChange = true;
        iChk.Style = Resco.Controls.DetailView.RescoItemStyle.Normal;
        iChk.Text = string.Format("{0}-{1}", sTpDocPoc, rTpDocPoc.Design);
        iChk.ThreeState = false;
        iChk.Checked = !rTpDocPoc.IsNotFreqUsed();
        m_dtV.Items.Add(iChk);

        rTpDocPoc = m_TpRecibos.Next();
      }

      iBrk = new ItemPageBreak();
      iBrk.Name = "m_pagCC";
      iBrk.Text = "C.Corrente";
      iBrk.TextBackColor = System.Drawing.Color.LightGray;
      iBrk.TextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
      m_dtV.Items.Add(iBrk);
      this.ResumeLayout(false);
    }
    #endregion

    private void Form_Closing(object sender, System.ComponentModel.CancelEventArgs e) {
      // SaveChanges must run before Quit, because Quit disposes and nulls the cursors that
      // SaveChanges reads.
      this.SaveChanges();
      Quit();
    }

    private void Quit() {
      if (m_db != null) {
        m_db.Dispose();
        m_db = null;
      }

      if (m_TpFaturas != null) {
        m_TpFaturas.Dispose();
        m_TpFaturas = null;
      }

      if (m_TpRecibos != null) {
        m_TpRecibos.Dispose();
        m_TpRecibos = null;
      }
    }

  } // Form_ConfigStartMenuDocs

}
