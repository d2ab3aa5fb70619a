/*
 * Collects first-run settings on a handheld form: the server address and port, the warehouse
 * number, the licence, and which storage volume will hold the fixed database folder. On load, the
 * form measures free space on the root volume and on each Temporary-flagged root directory. It
 * records each one in m_StorageList, keyed by name, and adds a checkbox to the detail view for
 * every extra volume. The checkboxes act as a single choice, and the chosen entry's free space is
 * shown in m_iSpaceAvailable. The right bottom button validates every field and, only if all pass,
 * fills a new Program.SrvInfo and closes with OK; the top close button closes with Cancel.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Resco.Controls.OutlookControls;
using System.IO;
using System.Collections.Generic;
using System.Data.SqlServerCe;
using System.Runtime.InteropServices;
using TI_PDA;

namespace DraneTia.Forms
{
    public class Form_Inicial_Config : QUAVADEX.Forms.Form_Base
    {
        /// <summary>
        /// Divisor that turns byte counts into the megabyte figures held in StorageInfo.FreeSpace.
        /// </summary>
        private const UInt64 Megabyte = 1048576;
        private const UInt64 Gigabyte = 1073741824;
        private const UInt64 Kilobyte = 1024;

        /// <summary>
        /// Maps each storage checkbox's Name to the volume it stands for. Form_Base_Load fills it
        /// and OnStorageClicked and GetSelectedStorage read it, so those two must not run before
        /// the form has loaded.
        /// </summary>
        private Dictionary<string, StorageInfo> m_StorageList;
        /// <summary>
        /// One storage volume: its display name, its rooted path and its free space in megabytes.
        /// </summary>
        struct StorageInfo
        {
            public string Name;
            public string FullName;
            public float FreeSpace;

            public override string ToString()
            {
                // Formats with one decimal: about 11324620 free bytes divided by Megabyte give
                // 10.8, shown as "10.8MB".
                return FreeSpace.ToString("0.0") + "MB";
            }
        }

        private System.ComponentModel.IContainer components = null;
        private Resco.Controls.DetailView.DetailView m_dv;
        private Resco.Controls.DetailView.ItemTextBox m_iDbPath;
        private Resco.Controls.DetailView.Item Item5;
        private Resco.Controls.DetailView.ItemNumeric m_iSrvPort;
        private Resco.Controls.DetailView.ItemTextBox m_iSrvIP;
        private Resco.Controls.DetailView.ItemNumeric m_iNrArm;
        private Resco.Controls.DetailView.ItemTextBox m_iLicence;
        private Resco.Controls.DetailView.ItemCheckBox m_iStorage0;
        private Resco.Controls.DetailView.Item item1;
        private Resco.Controls.DetailView.Item m_iSpaceAvailable;

        public Form_Inicial_Config()
        {
            InitializeComponent();
            // Runs after the designer code, so the items it wires up and overrides already exist.
            InitComponent();
        }

        private void InitComponent()
        {
            m_StorageList = new Dictionary<string, StorageInfo>();
            
            SetRightBottomItem("m_Save", "Gravar");
            HideTBarWinMenuBottomLeftIconDeactivated();

            SetChildIndex(new Control[] { m_tBarWinMenuTop, m_tBarWinMenuBottom, m_PnKB, m_dv });

            // Editing a field clears the blinking red error mark that OnItemError may have set on
            // it.
            m_iDbPath.Changed += new Resco.Controls.DetailView.ItemEventHandler(OnItemChanged);
            m_iSrvIP.Changed += new Resco.Controls.DetailView.ItemEventHandler(OnItemChanged);
            m_iSrvPort.Changed += new Resco.Controls.DetailView.ItemEventHandler(OnItemChanged);
            m_iLicence.Changed += new Resco.Controls.DetailView.ItemEventHandler(OnItemChanged);

            m_dv.ItemGotFocus += new Resco.Controls.DetailView.ItemEventHandler(OnItemsGotFocus);

            // The extra storage checkboxes created at load time get this same handler.
            m_iStorage0.Clicked += new Resco.Controls.DetailView.ItemEventHandler(OnStorageClicked);

            // The folder name is fixed and not editable; only the volume underneath it is chosen,
            // through the checkboxes.
            this.m_iDbPath.Enabled = false;
            this.m_iDbPath.Text = "\\BELSAVIA_BD";

            SetToolTipInfo(m_iDbPath, "Caminho (diretorias) onde irá ficar a base de dados da aplicação. Verifique se pretende gravar a BD na memória interna do dispositivo ou num catão de memória externo.");
            SetToolTipInfo(m_iSrvPort, "Deve indicar o porto de comunicação em utilização no servidor XMLServer.");
            SetToolTipInfo(m_iSrvIP, "Deve indicar qual o endereço de comunicação em utilização pelo servidor XMLServer.");
            SetToolTipInfo(m_iLicence, "Deve indicar o nº de licença BELSAVIA associado a esta solução.");
            SetToolTipInfo(m_iNrArm, "Deve indicar qual o nº de armazém afeto a este dispositivo.");
        }

        /// <summary>
        /// Makes the storage checkboxes behave like radio buttons: it clears every checkbox item in
        /// the view, sets the clicked one again, then looks up its volume by item name and shows
        /// its free space. The exact-type comparison skips any subclass of the checkbox item.
        /// </summary>
        void OnStorageClicked(object sender, Resco.Controls.DetailView.ItemEventArgs e)
        {
            foreach (Resco.Controls.DetailView.Item item in m_dv.Items)
            {
                if (item.GetType() == typeof(Resco.Controls.DetailView.ItemCheckBox))
                {
                    ((Resco.Controls.DetailView.ItemCheckBox)item).Checked = false;
                }
            }

            ((Resco.Controls.DetailView.ItemCheckBox)e.item).Checked = true;
            {
                // Throws KeyNotFoundException if this item's name was never added in
                // Form_Base_Load.
                StorageInfo strgInfo = m_StorageList[e.item.Name];
                m_iSpaceAvailable.Text = strgInfo.ToString();
            }
        }

        /// <summary>
        /// Picks the on-screen keyboard layout: numeric for any numeric item and for the licence
        /// and server address boxes, text for everything else.
        /// </summary>
        void OnItemsGotFocus(object sender, Resco.Controls.DetailView.ItemEventArgs e)
        {
            Type type = e.item.GetType();
            if (type == typeof(Resco.Controls.DetailView.ItemNumeric) ||
                e.item.Index == this.m_iLicence.Index ||
                e.item.Index == this.m_iSrvIP.Index)
            {
                m_PnKB.SetNumLayout();
            }
            else
            {
                m_PnKB.SetTextLayout();
            }
        }

        /// <summary>
        /// Returns the volume of the first checked checkbox in view order. If none is checked, it
        /// returns a fallback for the root volume with FreeSpace left at zero.
        /// </summary>
        private StorageInfo GetSelectedStorage()
        {
            StorageInfo strgInfo = new StorageInfo();
            strgInfo.Name = "Device";
            strgInfo.FullName = "\\";

            foreach (Resco.Controls.DetailView.Item item in m_dv.Items)
            {
                if (item.GetType() == typeof(Resco.Controls.DetailView.ItemCheckBox) &&
                    ((Resco.Controls.DetailView.ItemCheckBox)item).Checked)
                {
                    strgInfo = m_StorageList[item.Name];
                    break;
                }
            }
            return strgInfo;
        }


        /// <summary>
        /// Registers the root volume first under the name "Device" and renames the designer's
        /// m_iStorage0 to match, so its dictionary lookups hit that entry. Each root directory with
        /// the Temporary attribute is then treated as an extra volume. The base load runs last,
        /// after all items exist.
        /// </summary>
        protected override void Form_Base_Load(object sender, EventArgs e)
        {
            DirectoryInfo di = new DirectoryInfo("\\");
            DirectoryInfo[] dirs = di.GetDirectories();

            UInt64 FreeBytesPortable;
            UInt64 TotalBytes;
            UInt64 TotalFreeBytes;
            // Only the first out value, the bytes available to the caller, is used as free space.
            GetDiskFreeSpaceEx("\\", out FreeBytesPortable, out TotalBytes, out TotalFreeBytes);

            // One struct is reused for every volume; because it is a value type, Add stores a
            // copy, so later changes don't alter entries already in the dictionary.
            StorageInfo strgInfo;
            strgInfo.Name = "Device";
            strgInfo.FullName = "\\";
            strgInfo.FreeSpace = FreeBytesPortable / (float)Megabyte;
            m_StorageList.Add(strgInfo.Name, strgInfo);
            
            this.m_iStorage0.Name = strgInfo.Name;
            this.m_iStorage0.Text = strgInfo.Name;
            this.m_iSpaceAvailable.Text = strgInfo.ToString();

            for (int i = 0; i < dirs.Length; i++)
            {
                // Bitwise test, because the attributes may carry other flags alongside Temporary.
                if (((int)(dirs[i].Attributes) & (int)FileAttributes.Temporary) != 0)
                {
                    GetDiskFreeSpaceEx(dirs[i].FullName, out FreeBytesPortable, out TotalBytes, out TotalFreeBytes);
                    strgInfo.Name = dirs[i].Name;
                    strgInfo.FullName = dirs[i].FullName;
                    strgInfo.FreeSpace = FreeBytesPortable / (float)Megabyte;
                    // Dictionary.Add throws ArgumentException if two volumes share a name,
                    // including a directory named "Device".
                    m_StorageList.Add(strgInfo.Name, strgInfo);

                    this.SuspendLayout();
                    Resco.Controls.DetailView.ItemCheckBox iStorageX = new Resco.Controls.DetailView.ItemCheckBox();
                    iStorageX.AutoHeight = true;
                    // New volumes start unchecked, which leaves the device checkbox as the default
                    // choice.
                    iStorageX.Checked = false;
                    iStorageX.Height = 18;
                    iStorageX.ItemBorder = Resco.Controls.DetailView.ItemBorder.Bottom;
                    iStorageX.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Left;
                    iStorageX.LabelWidth = 0;
                    // Name is the dictionary key that OnStorageClicked uses; Text shows the full
                    // path to the user.
                    iStorageX.Name = strgInfo.Name;
                    iStorageX.Text = strgInfo.FullName;
                    iStorageX.ThreeState = false;
                    iStorageX.Clicked += new Resco.Controls.DetailView.ItemEventHandler(OnStorageClicked);
                    m_dv.Items.Add(iStorageX);
                    this.ResumeLayout(false);
                }
            }

            base.Form_Base_Load(sender, e);
        }

        void OnItemChanged(object sender, Resco.Controls.DetailView.ItemEventArgs e)
        {
            e.item.ErrorBackground = Resco.Controls.DetailView.ErrorBackground.None;
            e.item.ErrorColor = Color.Green;
        }

        /// <summary>
        /// Marks an item as invalid with a blinking red background until OnItemChanged clears it.
        /// </summary>
        void OnItemError(Resco.Controls.DetailView.Item item)
        {
            item.ErrorBackground = Resco.Controls.DetailView.ErrorBackground.Blink;
            item.ErrorColor = Color.Red;
        }
        

        /// <summary>
        /// Handles the save button and passes every other bottom button to the base form; a
        /// negative index means nothing is selected.
        /// </summary>
        protected override void m_tBarWinMenuBottom_ItemEntered(object sender, EventArgs e)
        {
            if (m_tBarWinMenuBottom.SelectedIndex < 0)
                return;

            TBarBottom sel = (TBarBottom)m_tBarWinMenuBottom.SelectedIndex;
            if (sel == TBarBottom.iRight)
            {
                // Every check runs even after one fails, so all bad fields blink at once instead
                // of one per press.
                bool bOk = true;
                if (string.IsNullOrEmpty(this.m_iDbPath.Text))
                {
                    bOk = false;
                    OnItemError(this.m_iDbPath);
                }
                // Port and warehouse use zero to mean not entered; the designer caps the port at
                // 65535 and the warehouse at 10000.
                Decimal srvport = Convert.ToDecimal(this.m_iSrvPort.Value);
                if (srvport == 0)
                {
                    bOk = false;
                    OnItemError(this.m_iSrvPort);
                }
                if (string.IsNullOrEmpty(this.m_iSrvIP.Text))
                {
                    bOk = false;
                    OnItemError(this.m_iSrvIP);
                }
                if (string.IsNullOrEmpty(this.m_iLicence.Text))
                {
                    bOk = false;
                    OnItemError(this.m_iLicence);
                }
                Decimal nrArm = Convert.ToDecimal(this.m_iNrArm.Value);
                if (nrArm == 0)
                {
                    bOk = false;
                    OnItemError(this.m_iNrArm);
                }

                // Nothing is written to Program.SrvInfo unless all five checks passed; on failure
                // the form stays open.
                if (bOk)
                {
                    // A fresh ServerInfo replaces any previous one, so no earlier setting carries
                    // over.
                    Program.SrvInfo = new ServerInfo();
                    StorageInfo strgInfo = GetSelectedStorage();

                    // Device storage stores the path as rooted "\BELSAVIA_BD"; a card gives e.g.
                    // "\Storage Card\BELSAVIA_BD".
                    if (this.m_iStorage0.Checked)
                    {
                        Program.SrvInfo.BdPath = "\\BELSAVIA_BD";
                    }
                    else
                    {
                        Program.SrvInfo.BdPath = strgInfo.FullName + "\\BELSAVIA_BD";
                    }

                    Program.SrvInfo.ServerPort = (int)srvport;
                    Program.SrvInfo.ServerIP = this.m_iSrvIP.Text;
                    Program.SrvInfo.Licensa = this.m_iLicence.Text;
                    Program.SrvInfo.NrArm = (int)nrArm;

                    // Setting DialogResult closes the modal form and returns OK to the caller,
                    // which can then read Program.SrvInfo.
                    DialogResult = DialogResult.OK;
                }
            }
            else
            {
                base.m_tBarWinMenuBottom_ItemEntered(sender, e);
            }
        }

        /// <summary>
        /// The close button cancels without touching Program.SrvInfo; other top buttons go to the
        /// base form.
        /// </summary>
        protected override void m_tBarWinMenuTop_ItemEntered(object sender, EventArgs e)
        {
            if (m_tBarWinMenuTop.SelectedIndex < 0)
                return;

            TBarTop sel = (TBarTop)m_tBarWinMenuTop.SelectedIndex;
            if (sel == TBarTop.iClose)
            {
                DialogResult = DialogResult.Cancel;
            }
            else
            {
                base.m_tBarWinMenuTop_ItemEntered(sender, e);
            }
        }

        /// <summary>
        /// Native Windows CE call that fills the free, total and total-free byte counts for the
        /// volume holding the given directory.
        /// </summary>
        [DllImport("coredll.dll")]
        static extern int GetDiskFreeSpaceEx(string DirectoryName, out UInt64 lpFreeBytesAvailableToCaller, out UInt64 lpTotalNumberOfBytes, out UInt64 lpTotalNumberOfFreeBytes);

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out the view as port, server, warehouse, licence, a spacer, the database folder,
        /// another spacer, free space and the device checkbox; checkboxes created at load time are
        /// appended after it. Port and warehouse start non-zero, so they pass validation unless
        /// cleared. The licence is upper-cased and limited to 6 characters.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_dv = new Resco.Controls.DetailView.DetailView();
            this.m_iDbPath = new Resco.Controls.DetailView.ItemTextBox();
            this.Item5 = new Resco.Controls.DetailView.Item();
            this.m_iSrvPort = new Resco.Controls.DetailView.ItemNumeric();
            this.m_iSrvIP = new Resco.Controls.DetailView.ItemTextBox();
            this.m_iNrArm = new Resco.Controls.DetailView.ItemNumeric();
            this.m_iLicence = new Resco.Controls.DetailView.ItemTextBox();
            this.m_iStorage0 = new Resco.Controls.DetailView.ItemCheckBox();
            this.m_iSpaceAvailable = new Resco.Controls.DetailView.Item();
            this.item1 = new Resco.Controls.DetailView.Item();
            this.SuspendLayout();
            // 
            // m_dv
            // 
            this.m_dv.BackColor = System.Drawing.SystemColors.Window;
            this.m_dv.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_dv.GradientBackColor = new Resco.Controls.DetailView.GradientColor(System.Drawing.Color.White, System.Drawing.Color.LightGray, Resco.Controls.DetailView.FillDirection.Vertical);
            this.m_dv.Items.Add(this.m_iSrvPort);
            this.m_dv.Items.Add(this.m_iSrvIP);
            this.m_dv.Items.Add(this.m_iNrArm);
            this.m_dv.Items.Add(this.m_iLicence);
            this.m_dv.Items.Add(this.Item5);
            this.m_dv.Items.Add(this.m_iDbPath);
            this.m_dv.Items.Add(this.item1);
            this.m_dv.Items.Add(this.m_iSpaceAvailable);
            this.m_dv.Items.Add(this.m_iStorage0);
            this.m_dv.LabelWidth = 38;
            this.m_dv.Location = new System.Drawing.Point(0, 0);
            this.m_dv.Name = "m_dv";
            this.m_dv.ScrollbarWidth = 11;
            this.m_dv.SeparatorWidth = 2;
            this.m_dv.Size = new System.Drawing.Size(240, 320);
            this.m_dv.TabIndex = 0;
            this.m_dv.TabStop = false;
            this.m_dv.UseGradient = true;
            // 
            // m_iDbPath
            // 
            this.m_iDbPath.ItemWidth = 230;
            this.m_iDbPath.Label = "Directoria B.D.";
            this.m_iDbPath.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Center;
            this.m_iDbPath.LabelFont = new System.Drawing.Font("Tahoma", 8.139131F, System.Drawing.FontStyle.Bold);
            this.m_iDbPath.Name = "m_iDbPath";
            this.m_iDbPath.Style = Resco.Controls.DetailView.RescoItemStyle.LabelTop;
            this.m_iDbPath.Text = "\\BELSAVIA_BD";
            // 
            // Item5
            // 
            this.Item5.Enabled = false;
            this.Item5.Height = 15;
            this.Item5.ItemBorder = Resco.Controls.DetailView.ItemBorder.None;
            this.Item5.Name = "Item5";
            // 
            // m_iSrvPort
            // 
            this.m_iSrvPort.Height = 20;
            this.m_iSrvPort.ItemWidth = 230;
            this.m_iSrvPort.Label = "Porto:";
            this.m_iSrvPort.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Left;
            this.m_iSrvPort.LabelFont = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.m_iSrvPort.LabelWidth = 65;
            this.m_iSrvPort.Maximum = new decimal(new int[] { 65535, 0, 0, 0 });
            this.m_iSrvPort.Name = "m_iSrvPort";
            this.m_iSrvPort.NoneText = "";
            this.m_iSrvPort.NumericValue = new decimal(new int[] { 2607, 0, 0, 0 });
            this.m_iSrvPort.UpDownWidth = 7;
            // 
            // m_iSrvIP
            // 
            this.m_iSrvIP.Height = 20;
            this.m_iSrvIP.ItemWidth = 230;
            this.m_iSrvIP.Label = "Servidor:";
            this.m_iSrvIP.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Left;
            this.m_iSrvIP.LabelFont = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.m_iSrvIP.LabelWidth = 65;
            this.m_iSrvIP.Name = "m_iSrvIP";
            // 
            // m_iNrArm
            // 
            this.m_iNrArm.Height = 20;
            this.m_iNrArm.ItemWidth = 230;
            this.m_iNrArm.Label = "Armazém:";
            this.m_iNrArm.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Left;
            this.m_iNrArm.LabelFont = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.m_iNrArm.LabelWidth = 65;
            this.m_iNrArm.Maximum = new decimal(new int[] { 10000, 0, 0, 0 });
            this.m_iNrArm.Name = "m_iNrArm";
            this.m_iNrArm.NoneText = "";
            this.m_iNrArm.NumericValue = new decimal(new int[] { 1, 0, 0, 0 });
            this.m_iNrArm.UpDownWidth = 7;
            // 
            // m_iLicence
            // 
            this.m_iLicence.CharacterCasing = Resco.Controls.DetailView.ItemTextBoxCharacterCasing.Upper;
            this.m_iLicence.Height = 20;
            this.m_iLicence.ItemWidth = 230;
            this.m_iLicence.Label = "Licença:";
            this.m_iLicence.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Left;
            this.m_iLicence.LabelFont = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.m_iLicence.LabelToolTip = true;
            this.m_iLicence.LabelWidth = 65;
            this.m_iLicence.MaxLength = 6;
            this.m_iLicence.Name = "m_iLicence";
            // 
            // m_iStorage0
            // 
            this.m_iStorage0.AutoHeight = true;
            this.m_iStorage0.Checked = true;
            this.m_iStorage0.Height = 18;
            this.m_iStorage0.ItemBorder = Resco.Controls.DetailView.ItemBorder.Bottom;
            this.m_iStorage0.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Left;
            this.m_iStorage0.LabelWidth = 0;
            this.m_iStorage0.Name = "m_iStorage0";
            this.m_iStorage0.Text = "Device";
            this.m_iStorage0.ThreeState = false;
            // 
            // m_iSpaceAvailable
            // 
            this.m_iSpaceAvailable.ItemWidth = 230;
            this.m_iSpaceAvailable.Label = "Espaço Livre:";
            this.m_iSpaceAvailable.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Left;
            this.m_iSpaceAvailable.LabelFont = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.m_iSpaceAvailable.LabelWidth = 80;
            this.m_iSpaceAvailable.Name = "m_iSpaceAvailable";
            this.m_iSpaceAvailable.Text = "10.8MB";
            // 
            // item1
            // 
            this.item1.Enabled = false;
            this.item1.Height = 15;
            this.item1.ItemBorder = Resco.Controls.DetailView.ItemBorder.None;
            this.item1.Name = "item1";
            // 
            // Form_Inicial_Config
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(240, 320);
            this.Controls.Add(this.m_dv);
            this.Location = new System.Drawing.Point(0, 0);
            this.MinimizeBox = false;
            this.Name = "Form_Inicial_Config";
            this.Text = "Form_Input";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.ResumeLayout(false);
        }
    }
}
