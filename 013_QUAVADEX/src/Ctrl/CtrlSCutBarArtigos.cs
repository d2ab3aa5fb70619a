/*
 * Provides a shortcut bar with one group holding one shortcut that opens the article table. Init
 * builds the group and the "Art" shortcut, and the constructor wires ShortcutEntered. When a
 * shortcut is entered, the handler first checks the database. It then maps the chosen group and
 * shortcut name to a table template, opens its own connection and shows Form_ListTableData modally
 * until the user closes it. Any group other than GroupIdx.T, or a shortcut name outside the
 * switch, ends with an error message instead of a form.
 */
using Resco.Controls.OutlookControls;

using System.Windows.Forms;
using RALTAREL.BD;
using RALTAREL.Msg;
using RALTAREL.Util;
using QUAVADEX.Forms;

namespace QUAVADEX.Ctrl
{
    public class CtrlSCutBarArtigos : CtrlSCutBar
    {
        /// <summary>
        /// The handler casts these values to int and compares them with e.GroupIndex, so T stands
        /// for group index 0.
        /// </summary>
        public enum GroupIdx
        {
            T,
        };

        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Art's ToString() text is both the shortcut name given in Init and the case label the
        /// handler switches on, so renaming this member needs that case changed too.
        /// </summary>
        public enum SCutIdxGroupT 
        {
            Art
        };

        public CtrlSCutBarArtigos()
        {
            InitializeComponent();
            // Init must still be called after construction to add the group and shortcut; until
            // then the bar has nothing to select.
            m_SCutBar.ShortcutEntered += new Resco.Controls.OutlookControls.SelectedIndexChangedEventHandler(m_SCutBar_ShortcutEntered);
        }
        
        private void m_SCutBar_ShortcutEntered(object sender, SelectedIndexChangedEventArgs e)
        {
            // A negative index means no group or shortcut is selected, so the event is ignored.
            if ((e.GroupIndex < 0) || (e.ShortcutIndex < 0))
                return; 

            //Verificar integridade e existência da BD
            if (false == QUAVADEX.Util.DB.DatabaseUtil.ChkeckDataBase())
            {
                MsgBox.Err(QUAVADEX.Util.DB.DatabaseUtil.ErrMsg);
                return;
            }

            //Seleccionou GRUPO de ARTIGOS
            GroupsCollection colGrupos = m_SCutBar.Groups;
            ShortcutsCollection colSCut = colGrupos[e.GroupIndex].Shortcuts;
            Group group = colGrupos[e.GroupIndex];

            // Example: entering a shortcut in the first group gives GroupIndex 0, equal to
            // (int)GroupIdx.T; any other index falls through to the "Grupo indefinido" message.
            if (((int)GroupIdx.T) == e.GroupIndex)
            {
                //trata-se dos artigos
                CtrlAdvListTableData.TableTemplate template = CtrlAdvListTableData.TableTemplate.Artigo;                
                Ctx viewType = Ctx.TableData; //mostra os dados dentro da tabela
                
                string shortCutName = colSCut[e.ShortcutIndex].Name;
               
                // Dispatch is by the shortcut's Name, not its position; an unknown name stops with
                // an error before any connection is opened.
                switch (shortCutName)
                {
                    case "Art":
                        template = CtrlAdvListTableData.TableTemplate.Artigo;
                        break;
                    default:
                        MsgBox.Err("Tabela não definida");
                        return;
                }

                //Seleccionou uma definida grelha de informacao sobre artigos
                using (DBObj db = new DBObj(PDARegistry.DBPathFull))
	            {
                    // The form works on this freshly opened connection. Both using blocks release
                    // the form and then the connection once ShowDialog returns, the return inside
                    // them included.
                    db.OpenConnection();

                    using (Form_ListTableData frmListData = new Form_ListTableData(db, viewType, template))
                    {
                        frmListData.m_filter = CtrlAdvListTableData.CboxIndex.ArtCodArt;
                        frmListData.m_lockfilter = false; //todos os registos;

                        frmListData.ShowDialog();
                        return;
                    }

                }
            }
            
            MsgBox.Err("Grupo indefinido");
        }

        /// <summary>
        /// base.Init runs before the group and shortcut are added; the name "m_groupA" given to
        /// AddGroup is the same key AddShortCut uses to place the shortcut.
        /// </summary>
        public override void Init(DBObj db, RALTAREL.BD.TBL.UserRec usr)
        {
            base.Init( db, usr);       

            //Grupo
            AddGroup("m_groupA","", m_ImgList_48x48, true);

            //Shortcuts            
            AddShortCut("m_groupA", SCutIdxGroupT.Art.ToString(), "Artigos", 0, true);

            SelectedGroupIndex = 0; //por defeito vai abrir na seccao de artigos
            
        }

        #region Component Designer generated code
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // components is disposed only on an explicit Dispose call and only when it is
            // non-null.
            if( disposing && (components != null) )
            {
                components.Dispose();
            }
        
            base.Dispose( disposing );
        }

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // CtrlSCutBarArtigos
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Name      = "CtrlSCutBarArtigos";
            this.ResumeLayout(false);
             
        }
        #endregion
    }
}
