using System;
using System.Windows.Forms;

using Resco.Controls.OutlookControls;

using RALTAREL.BD;
using RALTAREL.BD.TBL;
using RALTAREL.Docum;
using RALTAREL.Msg;
using RALTAREL.Util;

using QUAVADEX.Util.DB;

namespace QUAVADEX.Ctrl
{
    /// <summary>
    /// Controlo Barra de Atalhos <see cref="CtrlSCutBar"/> que lista os documentos existentes --
    ///   --> documentos da Conta Corrente
    /// </summary>
    public partial class CtrlSCutBarCCorrente : CtrlSCutBar
    {
        #region Enumerador --------------- Enumerador dos Grupos

        /// <summary>
        /// Índices correspondentes a cada um dos Grupos
        /// </summary>
        public enum GroupIdx
        {
            /// <summary> Índice do Grupo correspondente aos Documentos de débito de clientes </summary>
            A,
            /// <summary> Índice do Grupo correspondente aos Documentos de Crédito de clientes </summary>
            B,
            /// <summary> Índice do Grupo correspondente aos Documentos de Crédito de fornecedores </summary>
            C,
            /// <summary> Índice do Grupo correspondente aos Documentos de Débito de fornecedores </summary>
            D
        }

        #endregion


        #region Construtor e memb -------------

        /// <summary>
        /// Tratamento do botão premido
        /// </summary>
        /// <param name="sender">
        /// Objecto que envia / despoleta o evento
        /// </param>
        /// <param name="e">
        /// Argumentos do evento
        /// </param>
        private void m_SCutBar_ShortcutEntered(object sender, SelectedIndexChangedEventArgs e)
        {
            try
            {
                if (!DatabaseUtil.ChkeckDataBase())
                {
                    MsgBox.Err(DatabaseUtil.ErrMsg);
                    return;
                }

                // A negative index means no shortcut was hit. It must be rejected before indexing
                // Groups and Shortcuts.
                if (e.GroupIndex < 0 ||
                    e.ShortcutIndex < 0) return;

                string docButton = m_SCutBar.Groups[e.GroupIndex].Shortcuts[e.ShortcutIndex].Name;
                // The shortcut name is turned into the numeric key of the document type.
                long docCode = RALTAREL.Docum.Docum.Code(docButton);

                using (DBObj db = new DBObj(PDARegistry.DBPathFull))
                {
                    db.OpenConnection();
                    TpDocPocRec fecho = null;
                    // The lower and upper bounds are both docCode, so only records with that key
                    // are read.
                    using (TpDocPocRecSet fechos = new TpDocPocRecSet(db, "PK_TBL_TpDocPoc", new object[] { docCode }, new object[] { docCode }))
                    {
                        // A copy is kept so the record outlives the record set. It stays null when
                        // no record matches.
                        if (fechos.First()) fecho = (TpDocPocRec)fechos.Record.Clone();
                    }

                }
            }
            catch (Exception ex)
            {
                // Any failure is shown to the user instead of leaving the event handler.
                MsgBox.Err(ex.Message);
            }
        }

        /// <summary>
        /// Construtor por defeito, necessariamente a chamar <c>Init</c>
        /// </summary>
        public CtrlSCutBarCCorrente()
            : base()
        {
            InitializeComponent();

            // The handler is attached here, but the shortcuts only exist after Init runs.
            this.m_SCutBar.ShortcutEntered += new SelectedIndexChangedEventHandler(m_SCutBar_ShortcutEntered);
        }

        #endregion


        #region Inicialização ------------------

        /// <summary>
        /// Inicialização 
        /// </summary>
        /// <param name="db">
        /// Directório da base de dados
        /// </param>
        /// <param name="usr">
        /// Registo do utilizador
        /// </param>
        public override void Init(DBObj db, UserRec usr)
        {
            // The base initialisation runs before the groups are added.
            base.Init(db, usr);

            SetDefaultGroupHeight();

            // Groups must be added in the GroupIdx order A to D, because later code reaches them
            // by casting the enum to a position.
            AddGroup("m_grp_A", "Débitos de Clientes", m_ImgList_48x48, true);
            AddGroup("m_grp_B", "Créditod de Clientes", m_ImgList_48x48, true);
            AddGroup("m_grp_C", "Créditos de Fornecedores", m_ImgList_48x48, true);
            AddGroup("m_grp_D", "Débitos de Fornecedores", m_ImgList_48x48, true);

            ReloadShortCuts();
        }

        /// <summary>
        /// Recarga dos atalhos da barra de atalhos
        /// </summary>
        public void ReloadShortCuts()
        {

            // All groups are made visible again first, because a previous reload may have hidden
            // the ones that were empty.
            m_SCutBar.Groups[(int)GroupIdx.A].Visible = true;
            m_SCutBar.Groups[(int)GroupIdx.B].Visible = true;
            m_SCutBar.Groups[(int)GroupIdx.C].Visible = true;
            m_SCutBar.Groups[(int)GroupIdx.D].Visible = true;


            // Group B is selected before the database check, so the bar keeps a selection even
            // when the check fails and the method returns early.
            m_SCutBar.SelectedIndex = (int)GroupIdx.B;
            m_SCutBar.Groups[(int)GroupIdx.A].Shortcuts.Clear();
            m_SCutBar.Groups[(int)GroupIdx.B].Shortcuts.Clear();
            m_SCutBar.Groups[(int)GroupIdx.C].Shortcuts.Clear();
            m_SCutBar.Groups[(int)GroupIdx.D].Shortcuts.Clear();


            // The check comes after clearing, so a failed check leaves four visible but empty
            // groups rather than stale shortcuts.
            if (!DatabaseUtil.ChkeckDataBase())
            {
                MsgBox.Err(DatabaseUtil.ErrMsg);
                return;
            }

            using (DBObj db = new DBObj(PDARegistry.DBPathFull))
            {
                db.OpenConnection();


                using (TpDocPocRecSet docs = new TpDocPocRecSet(db, "PK_TBL_TpDocPoc"))
                {
                    string DocPocCode = null;
                    int imgIndex = -1;

                    for (bool sc = docs.Read(); sc; sc = docs.Next())
                    {
                        DocPocCode = docs.Record.TpDocPocEx;

                        AddShortCut(imgIndex, DocPocCode, (DocPocCode + " - " + docs.Record.Design), 17, true);                          
     
                     }
                     
                    #region Tratamento do Grupo 2 - Documentos de crédito de fornecedores ----

                    // The checks run C, D, A, B and each non-empty group overwrites the selection,
                    // so the last non-empty one wins: B, then A, then D, then C. With only C and D
                    // filled, D ends up selected.
                    if (m_SCutBar.Groups[(int)GroupIdx.C].Shortcuts.Count == 0)
                        m_SCutBar.Groups[(int)GroupIdx.C].Visible = false;
                    else
                        this.SelectedGroupIndex = (int)GroupIdx.C;

                    #endregion

                    #region Tratamento do Grupo 3 - Documentos de débito de fornecedores ----

                    if (m_SCutBar.Groups[(int)GroupIdx.D].Shortcuts.Count == 0)
                        m_SCutBar.Groups[(int)GroupIdx.D].Visible = false;
                    else
                        this.SelectedGroupIndex = (int)GroupIdx.D;

                    #endregion

                   

                    #region Tratamento do Grupo 0 - Documentos de débito de clientes ---------

                    if (m_SCutBar.Groups[(int)GroupIdx.A].Shortcuts.Count == 0)
                        m_SCutBar.Groups[(int)GroupIdx.A].Visible = false;
                    else
                        this.SelectedGroupIndex = (int)GroupIdx.A;

                    #endregion

                    #region Tratamento do Grupo 1 - Documentos de créditos de clientes -------

                    if (m_SCutBar.Groups[(int)GroupIdx.B].Shortcuts.Count == 0)
                        m_SCutBar.Groups[(int)GroupIdx.B].Visible = false;
                    else
                        this.SelectedGroupIndex = (int)GroupIdx.B;

                    #endregion


                }

            }


        }

        #endregion



    }
}
