/*
 * Builds a shortcut bar that fills the control, with an 18-image list of 48x48 icons that derived
 * classes can give to their groups. Init stores the database and user and clears every group.
 * Derived classes then add groups with AddGroup and shortcuts with AddShortCut, by group name or
 * index. A shortcut's ImageIndex refers to the image list given to its group.
 */
using System.Drawing;
using System.Windows.Forms;
using Resco.Controls.OutlookControls;
using RALTAREL.BD;
using RALTAREL.BD.TBL;

namespace QUAVADEX.Ctrl
{
    /// <summary>
    /// Base das barras de atalhos (CtrlSCutBar*): uma barra de grupos com atalhos que Init preenche.
    /// </summary>
    public class CtrlSCutBar : UserControl
    {
        protected OutlookShortcutBar m_SCutBar;
        protected ImageList m_ImgList_48x48;
        /// <summary>
        /// m_user and m_db are set only by Init.
        /// </summary>
        protected UserRec m_user;
        protected DBObj m_db;

        public CtrlSCutBar()
        {
            m_ImgList_48x48 = new ImageList();
            // The size is set before any image is added, so each image goes into the list at
            // 48x48.
            m_ImgList_48x48.ImageSize = new Size(48, 48);
            // This order fixes each image's index, from 0 for DocumentoTab to 17 for the second
            // Money image. Inserting an image shifts every later index that callers pass to
            // AddShortCut.
            foreach (Image img in new Image[] {
                Resources.QUAVADEXResource.DocumentoTab_Default48x48, Resources.QUAVADEXResource.PeopleTab_Default48x48,
                Resources.QUAVADEXResource.DatabaseServer_Default48x48, Resources.QUAVADEXResource.DatabaseDeleteDefault48x48,
                Resources.QUAVADEXResource.DocumentEmpty_Default48x48, Resources.QUAVADEXResource.ArmazemTab_Default48x48,
                Resources.QUAVADEXResource.CDUTab_Default48x48, Resources.QUAVADEXResource.PDA_Default48x48_01,
                Resources.QUAVADEXResource.Data_Upload_Default48x48, Resources.QUAVADEXResource.Data_Download_Default4848,
                Resources.QUAVADEXResource.Setting_Default48x48, Resources.QUAVADEXResource.People_Default48x48,
                Resources.QUAVADEXResource.MPagamento_Default48x48, Resources.QUAVADEXResource.CPagamento_Default48x48,
                Resources.QUAVADEXResource.MExpedicao_Default48x48, Resources.QUAVADEXResource.Box_Default48x48,
                Resources.QUAVADEXResource.Money_Default48x48_01, Resources.QUAVADEXResource.Money_Default48x48_02 })
                m_ImgList_48x48.Images.Add(img);

            m_SCutBar = new OutlookShortcutBar();
            m_SCutBar.Dock = DockStyle.Fill;
            m_SCutBar.Name = "m_SCutBar";
            this.Controls.Add(m_SCutBar);
        }

        /// <summary>
        /// Reads and writes the bar's selected group directly.
        /// </summary>
        public int SelectedGroupIndex
        {
            get { return m_SCutBar.SelectedIndex; }
            set { m_SCutBar.SelectedIndex = value; }
        }

        public void Init(DBObj db)
        {
            // Without a user, m_user is null after Init.
            Init(db, null);
        }

        /// <summary>
        /// Limpa os grupos; as classes derivadas acrescentam os seus depois de chamar esta.
        /// </summary>
        public virtual void Init(DBObj db, UserRec usr)
        {
            m_db = db;
            m_user = usr;
            // Clearing first means a repeated Init does not duplicate the groups that derived
            // classes add.
            m_SCutBar.Groups.Clear();
        }

        public void SetDefaultGroupHeight()
        {
            // Gives every group header a fixed height of 24.
            m_SCutBar.GroupHeight = 24;
        }

        public void AddGroup(string name, string text, ImageList imgList, bool visible)
        {
            Group grp = new Group();
            grp.Name = name;
            grp.Text = text;
            grp.ShortcutsImageList = imgList;
            grp.Visible = visible;
            m_SCutBar.Groups.Add(grp);
        }

        public void AddShortCut(string group, string name, string text, int imgIdx, bool enabled)
        {
            // Turns the group name into its index and calls the index overload, so that overload's
            // range check applies.
            AddShortCut(m_SCutBar.Groups.IndexOf(m_SCutBar.Groups[group]), name, text, imgIdx, enabled);
        }

        /// <summary>
        /// Um índice de grupo fora da barra não acrescenta nada.
        /// </summary>
        public void AddShortCut(int group, string name, string text, int imgIdx, bool enabled)
        {
            // An index out of range returns without adding anything; with three groups, for
            // example, -1 or 3 adds nothing.
            if (group < 0 || group >= m_SCutBar.Groups.Count)
                return;
            Resco.Controls.OutlookControls.Shortcut sc = new Resco.Controls.OutlookControls.Shortcut();
            sc.Name = name;
            sc.Text = text;
            sc.ImageIndex = imgIdx;
            sc.Enabled = enabled;
            m_SCutBar.Groups[group].Shortcuts.Add(sc);
        }
    }
}
