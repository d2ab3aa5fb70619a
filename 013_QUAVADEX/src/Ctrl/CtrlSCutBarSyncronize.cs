/*
 * Builds a two-group shortcut bar of synchronisation actions and runs the chosen import when a
 * shortcut is entered. Init registers the groups and shortcuts, naming each shortcut after a
 * member of the enums below. The constructor hooks the bar's ShortcutEntered event to a handler
 * that switches on the group index and then on the shortcut's Name string. For each action the
 * handler checks the database and opens one DBObj connection for the whole event. It wires a
 * Sincronize instance to the message boxes, confirms with the user, and shows a progress bar bound
 * to the import's progress callback, closing it afterwards. Any exception in that path ends as an
 * error message box.
 */
using System;



using System.Windows.Forms;

using RALTAREL.BD;

using RALTAREL.BD.TBL;

using RALTAREL.Msg;

using RALTAREL;

using RALTAREL.Util;

using QUAVADEX_Conn;

using QUAVADEX.Util.DB;



namespace QUAVADEX.Ctrl

{
        public partial class CtrlSCutBarSyncronize : CtrlSCutBar
    {

        /// <summary>
        /// Group positions that the handler compares against e.GroupIndex: ManualSync is 0 and
        /// AutoSync is 1, so Init must add the groups in this order for the two to agree.
        /// </summary>
        public enum GroupIdx : int
        {

            ManualSync=0,

            AutoSync

        }



        /// <summary>
        /// Shortcut keys for the manual group. Init passes each member's ToString() as the shortcut
        /// name, and the handler matches that name against string literals, so the member names,
        /// not their numbers, tie the two together. Renaming a member without changing its case
        /// label sends that shortcut to the default error branch.
        /// </summary>
        public enum SCutIdxGroupManualSync : int
        {

            Artigos = 0,

            Terceiros,

            Documentos,

            MotivoReg,

            MPag,

            CPag,

            MExp

        }



        /// <summary>
        /// Shortcut keys for the automatic group, matched by name in the same way as the manual
        /// ones.
        /// </summary>
        public enum SCutIdxGroupAutoSync : int
        {

            InFromServer = 0,

            OutToServer

        }



        /// <summary>
        /// The designer setup runs before the event is hooked, and from then on every shortcut the
        /// user enters on m_SCutBar is routed to m_SCutBar_ShortcutEntered.
        /// </summary>
        public CtrlSCutBarSyncronize()
        {

            InitializeComponent();

            m_SCutBar.ShortcutEntered += new Resco.Controls.OutlookControls.SelectedIndexChangedEventHandler(m_SCutBar_ShortcutEntered);

        }





        /// <summary>

        /// 

        /// </summary>

        /// <param name="sender"></param>

        /// <param name="e"></param>

        void m_SCutBar_ShortcutEntered(object sender, Resco.Controls.OutlookControls.SelectedIndexChangedEventArgs e)
        {

            // A negative group or shortcut index means there is no valid selection, so nothing
            // runs and no message is shown.
            if (e.GroupIndex < 0 || e.ShortcutIndex < 0)

            {

                return;

            }



            // Stays -1 unless an import call in the manual group assigns it. Only a value of 0 or
            // more triggers the success message, so a declined confirmation, a cancelled document
            // dialog or an unknown shortcut shows no success text.
            int ret = -1;

                 

            try
            {


                // The database check happens before any connection is opened. On failure its error
                // text is shown and the handler returns without acting on the shortcut.
                if (!DatabaseUtil.ChkeckDataBase())
                {
                    MsgBox.Err(DatabaseUtil.ErrMsg);

                    return;
                }

                // One connection serves every import started by this event and is disposed when
                // the switch finishes, including after the automatic loop has run several imports.
                using (RALTAREL.BD.DBObj db = new RALTAREL.BD.DBObj(RALTAREL.Util.PDARegistry.DBPathFull))
                {
                    db.OpenConnection();

                    CtrlProgressBar m_CtrlProgressBar = null;

                    // The Sincronize events are pointed at the message box helpers, so the import
                    // code reports information and errors and asks yes/no questions through the
                    // same dialogs as this control.
                    QUAVADEX_Conn.Sincronize sync = new QUAVADEX_Conn.Sincronize(db);

                      sync.ShowInfoMsg += new Action<string>(RALTAREL.Msg.MsgBox.Info);

                      sync.ShowErrMsg += new Action<string>(RALTAREL.Msg.MsgBox.Err);

                      sync.YesAnswer += new Func<string, bool>(RALTAREL.Msg.MsgBox.YesAnswer);

                    // Groups and shortcuts are read back from the bar itself, so the Name compared
                    // below is the one set by AddShortCut in Init.
                    Resco.Controls.OutlookControls.GroupsCollection grps = m_SCutBar.Groups;

                    Resco.Controls.OutlookControls.ShortcutsCollection shrts = grps[e.GroupIndex].Shortcuts;

                    Resco.Controls.OutlookControls.Group grupo = grps[e.GroupIndex];



                    // The group index picks the branch, and the shortcut is then chosen by its
                    // Name string rather than by its index.
                    switch (e.GroupIndex)
                    {

                        case (int)GroupIdx.ManualSync:

                            {
                               

                                switch (shrts[e.ShortcutIndex].Name)

                                {

                                    case "Artigos":

                                        {

                                            // Each manual action follows the same order: confirm,
                                            // repaint, create a progress bar, route the import's
                                            // progress to the bar's Set method through HndPBar,
                                            // run the import, close the bar and repaint. HndPBar
                                            // is reassigned before each import so progress goes to
                                            // the bar just created.
                                            if (RALTAREL.Msg.MsgBox.YesAnswer("Sincronizar os artigos?"))
                                            {
                                                // Forces an immediate repaint of the control before
                                                // the import starts.
                                                this.Refresh();                                                 

                                                m_CtrlProgressBar = new CtrlProgressBar(this);

                                                sync.HndPBar = new RALTAREL.ProgressBarStatus(m_CtrlProgressBar.Set);

                                                // The returned value is stored in ret and decides
                                                // whether the success message after the switch is
                                                // shown.
                                                ret = sync.ImportArtigos();

                                            

                                                // The bar is closed and the control repainted before
                                                // the success message after the switch appears.
                                                m_CtrlProgressBar.Close();


                                                this.Refresh();
                                            }



                                        }

                                        break;



                                    case "Terceiros":

                                        {

                                            if (RALTAREL.Msg.MsgBox.YesAnswer("Sincronizar os terceiros?"))
                                            {                                                

                                                this.Refresh();                                                

                                                m_CtrlProgressBar = new CtrlProgressBar(this);

                                                sync.HndPBar = new RALTAREL.ProgressBarStatus(m_CtrlProgressBar.Set);

                                                ret = sync.ImportTerceiros();

                                                m_CtrlProgressBar.Close();
                                                this.Refresh();
                                            }

                                        }

                                        break;



                                    case "Documentos":

                                        {

                                            // Documents need extra input before anything is
                                            // imported: a dialog supplies the article and
                                            // third-party flags and the document list.
                                            if (RALTAREL.Msg.MsgBox.YesAnswer("Importar documentos?"))
                                            {                                                
                                                               
                                                this.Refresh();                                                            

                                                bool isArt = false;

                                                bool isTerc = false;

                                                string docList = null;



                                                using (QUAVADEX.Forms.Form_ImportDoc f = new QUAVADEX.Forms.Form_ImportDoc())
                                                {

                                                    f.ShowDialog();

                                                    // Only an OK result copies the choices. Any other
                                                    // result leaves docList null, which skips the import
                                                    // below.
                                                    if (f.DialogResult == System.Windows.Forms.DialogResult.OK)
                                                    {

                                                        isArt = f.m_CtrlDvImportDocumento.Art;

                                                        isTerc = f.m_CtrlDvImportDocumento.Terc;

                                                        docList = f.m_CtrlDvImportDocumento.DocList;
                                                    }

                                                }//using



                                                // docList is null when the dialog was cancelled, so
                                                // in that case no progress bar is created and ret
                                                // stays -1.
                                                if (docList != null)
                                                {

                                                    m_CtrlProgressBar = new CtrlProgressBar(this);

                                                    sync.HndPBar = new RALTAREL.ProgressBarStatus(m_CtrlProgressBar.Set);

                                                    // The DocList string is passed as the only element
                                                    // of the array.
                                                    ret = sync.ImportDocumento(isArt, isTerc, new string[] { docList });

                                                    m_CtrlProgressBar.Close();
                                                    
                                                }
                                                
                                                this.Refresh();
                                            }

                                        }

                                        break;



                                    case "MotivoReg":

                                        {

                                            if (RALTAREL.Msg.MsgBox.YesAnswer("Sincronizar os motivos de regularização forçada?"))
                                            {                                                

                                                this.Refresh();                                                

                                                m_CtrlProgressBar = new CtrlProgressBar(this);

                                                sync.HndPBar = new RALTAREL.ProgressBarStatus(m_CtrlProgressBar.Set);

                                                ret = sync.ImportMRegForc();

                                                m_CtrlProgressBar.Close();

                                                this.Refresh();
                                            }

                                        }

                                        break;



                                    case "MPag":

                                        {

                                            if (RALTAREL.Msg.MsgBox.YesAnswer("Sincronizar os meios de pagamento?"))
                                            {                                                               

                                                this.Refresh();                                                              

                                                m_CtrlProgressBar = new CtrlProgressBar(this);

                                                sync.HndPBar = new RALTAREL.ProgressBarStatus(m_CtrlProgressBar.Set);

                                                ret = sync.ImportMPag();


                                                m_CtrlProgressBar.Close();

                                                this.Refresh();
                                            }

                                        }

                                        break;



                                    case "CPag":

                                        {

                                            if (RALTAREL.Msg.MsgBox.YesAnswer("Sincronizar as condições de pagamento?"))
                                            {                                                
                                                this.Refresh();

                                                m_CtrlProgressBar = new CtrlProgressBar(this);

                                                sync.HndPBar = new RALTAREL.ProgressBarStatus(m_CtrlProgressBar.Set);

                                                ret = sync.ImportCPag();

                                                m_CtrlProgressBar.Close();

                                                this.Refresh();
                                            }

                                        }

                                        break;

                                    case "MExp":

                                        {

                                            if (RALTAREL.Msg.MsgBox.YesAnswer("Sincronizar os modos de expedição?"))
                                            {                                                
                                                this.Refresh();                                                

                                                m_CtrlProgressBar = new CtrlProgressBar(this);

                                                sync.HndPBar = new RALTAREL.ProgressBarStatus(m_CtrlProgressBar.Set);

                                                ret = sync.ImportMExp();

                                                m_CtrlProgressBar.Close();                                            

                                                this.Refresh();
                                            }

                                        }

                                        break;



                                    // A shortcut name with no matching case reports an error. ret
                                    // stays -1, so no success message follows.
                                    default:

                                        {

                                            RALTAREL.Msg.MsgBox.Err("Shortcut indefinido");

                                        }

                                        break;

                                }//switch



                                // Zero counts as success: an import returning 0 shows the message,
                                // while the initial -1 does not.
                                if (ret >= 0)
                                {

                                    RALTAREL.Msg.MsgBox.Info("Importação efetuada com sucesso.");

                                }



                            }

                            break;



                        case (int)GroupIdx.AutoSync:
                            {

                                switch (shrts[e.ShortcutIndex].Name)

                                {

                                    case "InFromServer":

                                        {

                                            // Declining leaves the case through break, which also
                                            // skips the final "Concluído" message.
                                            bool res = RALTAREL.Msg.MsgBox.YesAnswer("Importar os registos de forma automatizada?");

                                            if (!res)
                                            {
                                                break;

                                            }



                                            // The list of automatic imports comes from a registry
                                            // setting. A null or empty value ends the case without
                                            // importing or showing anything.
                                            string strIds = RALTAREL.Util.PDARegistry.TpDocAutoSyncInput;

                                            if (string.IsNullOrEmpty(strIds))
                                            {

                                                break;

                                            }



                                            // Tokens are separated by ';' and handled in order;
                                            // for example "T;A" imports third parties first and
                                            // then articles. Each token is compared exactly, so
                                            // "a" or " A" match nothing and are ignored. A
                                            // repeated token runs its import again.
                                            string[] ids = strIds.Split(';');



                                            for (int i = 0; i < ids.Length; i++)
                                            {

                                                // The four if blocks are checked independently, but
                                                // a token can equal only one letter, so at most one
                                                // import runs per token.
                                                if (ids[i] == "A")
                                                {
                                                    this.Refresh();

                                                    m_CtrlProgressBar = new CtrlProgressBar(this);

                                                    sync.HndPBar = new RALTAREL.ProgressBarStatus(m_CtrlProgressBar.Set);

                                                    ret = sync.ImportArtigos();

                                                    m_CtrlProgressBar.Close();

                                                    this.Refresh();
                                                }

                                                if (ids[i] == "T")
                                                {

                                                    this.Refresh();

                                                    m_CtrlProgressBar = new CtrlProgressBar(this);

                                                    sync.HndPBar = new RALTAREL.ProgressBarStatus(m_CtrlProgressBar.Set);

                                                    ret = sync.ImportTerceiros();

                                                    m_CtrlProgressBar.Close();

                                                    this.Refresh();
                                                }

                                                if (ids[i] == "R")
                                                {

                                                    this.Refresh();

                                                    m_CtrlProgressBar = new CtrlProgressBar(this);

                                                    sync.HndPBar = new RALTAREL.ProgressBarStatus(m_CtrlProgressBar.Set);

                                                    ret = sync.ImportMRegForc();

                                                    m_CtrlProgressBar.Close();

                                                    this.Refresh();
                                                }

                                                // Even in automatic mode the document import opens
                                                // the selection dialog. Cancelling it skips only
                                                // this token, and the loop carries on with the next
                                                // one.
                                                if (ids[i] == "D")
                                                {
                                                    this.Refresh();

                                                    bool isArt = false;

                                                    bool isTerc = false;

                                                    string docList = null;



                                                    using (QUAVADEX.Forms.Form_ImportDoc f = new QUAVADEX.Forms.Form_ImportDoc())
                                                    {

                                                        f.ShowDialog();

                                                        if (f.DialogResult == System.Windows.Forms.DialogResult.OK)
                                                        {


                                                            isArt = f.m_CtrlDvImportDocumento.Art;

                                                            isTerc = f.m_CtrlDvImportDocumento.Terc;

                                                            docList = f.m_CtrlDvImportDocumento.DocList;
                                                        }

                                                    }



                                                    if (docList != null)
                                                    {

                                                        m_CtrlProgressBar = new CtrlProgressBar(this);

                                                        sync.HndPBar = new RALTAREL.ProgressBarStatus(m_CtrlProgressBar.Set);

                                                        ret = sync.ImportDocumento(isArt, isTerc, new string[] { docList });



                                                        m_CtrlProgressBar.Close();
                                                        
                                                    }

                                                    this.Refresh();
                                                }

                                                


                                            }//for

                                            // Shown once after the loop whatever the import
                                            // results were, since ret is not checked in this
                                            // group.
                                            RALTAREL.Msg.MsgBox.Info("Concluído");
                                        }

                                        break;



                                    case "OutToServer":

                                        {

                                            bool res = RALTAREL.Msg.MsgBox.YesAnswer("Exportar os registos de forma automatizada?");

                                            if (!res)
                                            {
                                                break;

                                            }

                                        }

                                        break;



                                    default:

                                        {

                                            RALTAREL.Msg.MsgBox.Err("Shortcut indefinido");

                                        }

                                        break;

                                }//switch    
                            }                       

                            break;



                        // Any group index other than 0 or 1 reports an error.
                        default:

                            {

                                RALTAREL.Msg.MsgBox.Err("Grupo indefinido");

                            }

                            break;



                    }//switch                    

                }//using
            }

            catch (Exception ex)
            {

                // Any exception from the database check, the dialogs or an import is shown as an
                // error box instead of leaving the handler.
                RALTAREL.Msg.MsgBox.Err(ex.Message);
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="db"></param>
        /// <param name="usr"></param>
        public override void Init(DBObj db, UserRec usr)
        {
            // The base setup runs first with the given connection and user, and the groups below
            // are then added to the same bar.
            base.Init(db, usr);

            SetDefaultGroupHeight();

           

            // ManualSync is added first and AutoSync second so that their positions match the
            // GroupIdx values the handler switches on. Each group is keyed by its enum name.
            AddGroup(GroupIdx.ManualSync.ToString(), "Sincronização", m_ImgList_48x48, true);



            AddGroup(GroupIdx.AutoSync.ToString(), "Sincronização automática", m_ImgList_48x48, true);



            // Each shortcut is keyed by its enum member name, which is exactly the string the
            // handler's case labels compare against.
            AddShortCut(GroupIdx.ManualSync.ToString(),

                SCutIdxGroupManualSync.Artigos.ToString(),

                "Artigos",

                0, true);



            AddShortCut(GroupIdx.ManualSync.ToString(),

                SCutIdxGroupManualSync.Terceiros.ToString(),

                "Terceiros",

                8, true);



            AddShortCut(GroupIdx.ManualSync.ToString(),

                SCutIdxGroupManualSync.Documentos.ToString(),

                "Documentos",

                4, true);

            
            AddShortCut(GroupIdx.ManualSync.ToString(),

                SCutIdxGroupManualSync.MotivoReg.ToString(),

                "Motivos de Regularização",

                6, true);
            AddShortCut(GroupIdx.ManualSync.ToString(), SCutIdxGroupManualSync.MPag.ToString(), "Modos de pagamento", 12, true);
            AddShortCut(GroupIdx.ManualSync.ToString(), SCutIdxGroupManualSync.CPag.ToString(), "Condições de pagamento", 13, true);
            AddShortCut(GroupIdx.ManualSync.ToString(), SCutIdxGroupManualSync.MExp.ToString(), "Modos de expedição", 14, true);



            // The automatic group gets a single shortcut, whose name matches the handler's
            // "InFromServer" case.
            AddShortCut(GroupIdx.AutoSync.ToString(),

                SCutIdxGroupAutoSync.InFromServer.ToString(),

                "Importar",

                18,true);

            

            // Index 1 is the position the handler treats as AutoSync, the second group added
            // above.
            SelectedGroupIndex = 1;

        }

    }

}
