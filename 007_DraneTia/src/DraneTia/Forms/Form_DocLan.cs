/*
 * Declares part of a partial form class that derives from QUAVADEX.Forms.Form_Base, and holds its
 * state and Dispose override. The state is the Resco tab pages, detail-view items, smart-grid
 * columns, numeric up-down, context menus and ink box, plus document records, a SQL Server Compact
 * result set and several flags shared with the rest of the class. The control fields get no
 * initialiser here, so they stay null until another part of the class assigns them. Only a few
 * scalar fields and the observation list get explicit starting values.
 */
using System;
using System.ComponentModel;
using System.Data.SqlServerCe;
using System.Data.SqlTypes;
using System.Windows.Forms;

using Resco.Controls.CommonControls;
using Resco.Controls.DetailView;
using Resco.Controls.SmartGrid;
using Resco.Controls.AdvancedComboBox;
using Resco.Controls.NumericUpDown;

using TI_PDA;
using TI_PDA.BD.TBL;
using TI_PDA.BD;
using TI_PDA.Ctrl;
using System.Collections.Generic;

namespace DraneTia.Forms
{
    public partial class Form_DocLan : QUAVADEX.Forms.Form_Base
    {

        /// <summary>
        /// Container for designer-created components; Dispose releases it and skips it when it was
        /// never created.
        /// </summary>
        private IContainer components;

        #region Local vars

        #region Info entidades
        private Resco.Controls.DetailView.DetailView m_dvH;
        #endregion

        #region Lan
        private Resco.Controls.CommonControls.TabPage m_tbP_Lanc;
        private Resco.Controls.CommonControls.TabControl m_tbP;
        private Resco.Controls.CommonControls.TabPage m_tbP_Header;
        private QUAVADEX.Ctrl.SGridCtrl m_sg;
        private Column c_codart;
        private Column c_qtd;
        private Column c_unib;
        private Column c_End;
        private Resco.Controls.NumericUpDown.NumericUpDown m_numQtd;
        private ContextMenu m_CMnuLan;
        private MenuItem m_cmnuL_DeleteLan;
        private MenuItem m_cmnuL_FindArt;
        #endregion

        #region Terc
        private Resco.Controls.CommonControls.TabPage m_tbP_Terc;
        private Resco.Controls.DetailView.DetailView m_dvT;
        #endregion

        #region Footer

        private Label m_lbl_TotBruto;

        private Resco.Controls.ScrollBar.VScrollBar m_vScrollBar;

        private Style m_StyleQtd;
        private Style m_number;

        /// <summary>
        /// These flags start false, the same as the language default for bool, so a new form begins
        /// with all of them cleared.
        /// </summary>
        bool m_isDocEntrada = false;
        bool m_isRegularizacao = false;

        bool m_isDocAssigned = false;

        bool m_isDocPago = false;
        #endregion

        #region Assinaturas
        private Resco.Controls.CommonControls.TabPage m_tbP_Sign;
        private Resco.Controls.OutlookControls.InkBox m_signBox;
        private ContextMenu m_CMnuSign;
        private MenuItem m_cmnuS_SignSave;
        private MenuItem m_cmnuS_SignClear;
        #endregion

        #region CDUControl

        private Resco.Controls.CommonControls.TabPage m_tbP_CDU;

        private QUAVADEX.Ctrl.CDUControl m_CDUcontrol;

        #endregion

        private Resco.Controls.OutlookControls.ToolTip m_ToolTip;

        /// <summary>
        /// Two line/header objects come from different namespaces (TI_PDA and QUAVADEX), and the
        /// two Record fields below hold their table record types; keep each pair's types matched
        /// when changing them.
        /// </summary>
        TI_PDA.BD.TBL.DocLan m_Lan;
        QUAVADEX.BD.TBL.DocHdr m_Header;

        QUAVADEX.BD.TBL.TBLDocLan.Record m_LanRecord;
        QUAVADEX.BD.TBL.TBLDocHdr.Record m_HeaderRecord;

        long m_tpdoc;
        long m_aidoc;
        long m_aiTerc;
        /// <summary>
        /// SQL Server Compact result set, a cursor over query results; it is not created here and
        /// stays null until assigned.
        /// </summary>
        private SqlCeResultSet m_rsTerc;


        bool m_update = false;
        /// <summary>
        /// Evaluated once when the instance is built, so it holds the form's creation time in ticks
        /// (100-nanosecond units, so one second is 10,000,000), not the time of later use; wrap it
        /// in new DateTime(m_minDtDoc) to compare it with dates.
        /// </summary>
        long m_minDtDoc = DateTime.Now.Ticks;
        /// <summary>
        /// Not initialised, so it defaults to false.
        /// </summary>
        bool m_SignScan;
        Style m_StylePreco;
        Resco.Controls.DetailView.Item m_dvTiSeparator1;
        Resco.Controls.DetailView.Item m_dvTiSeparator2;
        Resco.Controls.DetailView.ItemTextBox m_dvTiName;
        Resco.Controls.DetailView.ItemTextBox m_dvTiMorada;
        Resco.Controls.DetailView.ItemTextBox m_dvTiLocal;
        Resco.Controls.DetailView.ItemTextBox m_dvTiCP;
        Resco.Controls.DetailView.ItemTextBox m_dvTiNIF;
        Resco.Controls.DetailView.ItemTextBox m_dvTiTelem;
        Resco.Controls.DetailView.ItemTextBox m_dvTiTelef;
        Resco.Controls.DetailView.ItemNumeric m_dvTiNrCli;
        Resco.Controls.DetailView.ItemNumeric m_dvTiNrFor;
        Resco.Controls.DetailView.ItemNumeric m_dvTiNrFil;
        Resco.Controls.DetailView.ItemTextBox m_dvTiEmail;
        Resco.Controls.DetailView.ItemNumeric m_dvTiLatitude;
        Resco.Controls.DetailView.ItemNumeric m_dvTiLongitude;
        Resco.Controls.DetailView.ItemLink m_dvTiTipoSit;
        Resco.Controls.DetailView.ItemLink m_dvTiCPag;
        Resco.Controls.DetailView.ItemLink m_dvTiMExp;
        Resco.Controls.DetailView.ItemNumeric m_dvTiDescComer;
        Resco.Controls.DetailView.ItemNumeric m_dvTiDescComer1;
        Resco.Controls.DetailView.ItemNumeric m_dvTiDescComer2;
        Resco.Controls.DetailView.ItemNumeric m_dvTiTpCli;
        Resco.Controls.DetailView.ItemNumeric m_dvTiVndHabitual;
        Resco.Controls.DetailView.ItemNumeric m_dvTiPrcVenda;
        Resco.Controls.DetailView.ItemLink m_dvTiDocHistory;
        Resco.Controls.DetailView.ItemTextBox m_dvTiObs;
        Resco.Controls.DetailView.ItemTextBox m_dvTiCliIsencIVA;
        Resco.Controls.DetailView.ItemTextBox m_dvTiFornIsencIVA;
        Resco.Controls.DetailView.ItemComboBox m_dvTiAltAddrss;

        //cabecalho
        private Resco.Controls.DetailView.Item m_dvHiSeparator1;
        private Resco.Controls.DetailView.Item m_dvHiSeparator2;
        private Resco.Controls.DetailView.ItemLink m_dvHiTerc;
        Resco.Controls.DetailView.Item m_dvHiSeparator6;
        Resco.Controls.DetailView.ItemDateTime m_dvHiDtDocum;
        Resco.Controls.DetailView.ItemDateTime m_dvHiDtLimite;
        Resco.Controls.DetailView.ItemNumeric m_dvHiDescnt;
        Resco.Controls.DetailView.ItemNumeric m_dvHiDescnt1;
        Resco.Controls.DetailView.ItemLink m_dvHiCPag;
        Resco.Controls.DetailView.Item m_dvHiSeparator4;
        Resco.Controls.DetailView.ItemLink m_dvHiMExp;
        Resco.Controls.DetailView.Item m_dvHiSeparator5;
        Resco.Controls.DetailView.ItemLink m_dvHiMPag;
        Resco.Controls.DetailView.Item m_dvHiSeparator8;
        Resco.Controls.DetailView.ItemLink m_dvHiSignature;
        private Resco.Controls.DetailView.Item m_dvHiSeparator7;
        Resco.Controls.DetailView.ItemTextBox m_dvHiObs;
        private Resco.Controls.DetailView.ItemTextBox m_dvHiCodGuiaTransp;
        private Resco.Controls.DetailView.ItemComboBox m_dvHiCodRegul;

        Resco.Controls.DetailView.ItemNumeric m_dvHiTotDoc;
        Resco.Controls.DetailView.ItemNumeric m_dvHiTotBrut;

        Resco.Controls.DetailView.Item m_dvHiSeparator3;
        Resco.Controls.DetailView.Item m_dvHiSepImposto;

        Resco.Controls.DetailView.ItemTextBox m_dvHiMnuImpposto;

        /// <summary>
        /// Five parallel groups, suffixed 0 to 4, follow this one; each pairs one numeric item with
        /// two text items, so code that walks them by index must treat all five the same way.
        /// </summary>
        Resco.Controls.DetailView.ItemNumeric m_dvHiTx0;
        Resco.Controls.DetailView.ItemTextBox m_dvHiIncid0;
        Resco.Controls.DetailView.ItemTextBox m_idvHiIvavalor0;

        Resco.Controls.DetailView.ItemNumeric m_dvHiTx1;
        Resco.Controls.DetailView.ItemTextBox m_dvHiIncid1;
        Resco.Controls.DetailView.ItemTextBox m_idvHiIvavalor1;

        Resco.Controls.DetailView.ItemNumeric m_dvHiTx2;
        Resco.Controls.DetailView.ItemTextBox m_dvHiIncid2;
        Resco.Controls.DetailView.ItemTextBox m_idvHiIvavalor2;

        Resco.Controls.DetailView.ItemNumeric m_dvHiTx3;
        Resco.Controls.DetailView.ItemTextBox m_dvHiIncid3;
        Resco.Controls.DetailView.ItemTextBox m_idvHiIvavalor3;

        Resco.Controls.DetailView.ItemNumeric m_dvHiTx4;
        Resco.Controls.DetailView.ItemTextBox m_dvHiIncid4;
        Resco.Controls.DetailView.ItemTextBox m_idvHiIvavalor4;

        /// <summary>
        /// Plain int field with default 0 until set.
        /// </summary>
        int m_TBarHeight;

        /// <summary>
        /// Unsigned 64-bit value, which leaves room for 64 independent bit flags; it starts at 0,
        /// so no bit is set.
        /// </summary>
        ulong m_FlagAccess;

        bool m_PodeAtribuirBonus = false;

        #endregion

        /// <summary>
        /// Starts null; code reading it must expect no alternate-address data until one is
        /// assigned.
        /// </summary>
        TI_PDA.BD.TBL.AltAddrssData m_altaddrss = null;

        /// <summary>
        /// Decimal starting at 0, so unset stock reads as zero quantity rather than missing.
        /// </summary>
        decimal m_QtdStock = 0;

        /// <summary>
        /// Created eagerly with each instance, so it is empty but never null until something
        /// reassigns the field.
        /// </summary>
        List<TBLDocObs.RecordEx> m_HdrLstDocObs = new List<TBLDocObs.RecordEx>();

        #region Overrides

        /// <summary>
        /// Standard dispose pattern: disposing is true when called through Dispose() and false from
        /// a finalizer, where managed objects must not be touched.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Managed components are released only on an explicit dispose, and only if the
            // container exists.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // Always runs, whatever the flag, so the base form can release its own resources after
            // this class's components.
            base.Dispose(disposing);
        }

        #endregion
    }
}
