/*
 * Runs a device-side window for a local server: it logs into a remote HTTP service, reports this
 * device's address, then listens for TCP connections. On construction it reads the auto-start flag
 * and the error refresh time from the registry. If auto-start is on, it logs in and starts the
 * server straight away. A one-shot timer then minimizes the window. Login builds the static
 * m_Server, and both the button handler and AutoStart call Start on it only after Login succeeds.
 * The exit button saves the settings back to the registry before closing.
 */
using System;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Threading;
using System.Runtime.InteropServices;
using RALTAREL.Util;
using RALTAREL.Msg;
using RALTAREL.Xml;
using RALTAREL.Conn;

namespace PDAServerNET
{
    public class FormMain : System.Windows.Forms.Form
    {
        private string LISTEN_IP = "0.0.0.0";

        /// <summary>
        /// Value passed as nCmdShow to ShowWindow in HideForm.
        /// </summary>
        private const Int32 SW_MINIMIZED = 6;

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        private System.Windows.Forms.Button m_btn_ligar;
        private System.Windows.Forms.Button m_btn_sair;
        private System.Windows.Forms.Label m_text_estado;
        private System.Windows.Forms.Label m_lbl_estado;
        private System.Windows.Forms.ProgressBar m_progressBar;
        private System.Windows.Forms.Label m_lbl_pBarInformacao;
        private System.Windows.Forms.CheckBox m_checkBox_autoStart;
        private System.Windows.Forms.TextBox m_txtBoxRefreshTime;
        private System.Windows.Forms.Label m_lbl_RefreshTime;


        /// <summary>
        /// Filled from the registry by LoadData. Both keep their defaults, false and 0, if the read
        /// throws.
        /// </summary>
        private bool m_autoStart;
        private int m_refreshTime;
        /// <summary>
        /// True only after a successful Start; it decides whether the connect button stops or
        /// starts the server.
        /// </summary>
        private bool m_running;
        /// <summary>
        /// Set by StopThread and polled by WorkThreadFunction between login rounds.
        /// </summary>
        private bool m_stopThread;
        /// <summary>
        /// Static, so one server is shared across instances. Each successful Login replaces it, and
        /// stopping sets it to null. It stays null until the first successful Login.
        /// </summary>
        private static TCPLib.TcpServer m_Server;
        /// <summary>
        /// Makes FormMain_Activated enable the timer on the first activation only, even though
        /// activation repeats.
        /// </summary>
        private bool m_bInitialized;
        private System.Windows.Forms.Timer m_timer;


        /// <summary>
        /// Application main thread
        /// </summary>
        public FormMain()

        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            // Must run before the two controls below are filled from m_refreshTime and
            // m_autoStart.
            LoadData();

            m_txtBoxRefreshTime.Text = m_refreshTime.ToString();
            m_checkBox_autoStart.Checked = m_autoStart;

            if (m_autoStart)
            {
                // Runs the whole login and server start synchronously inside the constructor,
                // before the window is first shown.
                AutoStart();

                // The timer exists only when auto-start is on. FormMain_Activated checks m_autoStart
                // before touching it, so it never sees a null timer.
                m_timer = new System.Windows.Forms.Timer();
                // An unset refresh time reads as 0, which the timer refuses.
                m_timer.Interval = Math.Max(1, (int)PDARegistry.SrvRefreshErr);
                m_timer.Tick += new EventHandler(m_timer_Tick);
            }
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        private void InitializeComponent()
        {
            this.m_btn_ligar = new System.Windows.Forms.Button();
            this.m_btn_sair = new System.Windows.Forms.Button();
            this.m_text_estado = new System.Windows.Forms.Label();
            this.m_lbl_estado = new System.Windows.Forms.Label();
            this.m_progressBar = new System.Windows.Forms.ProgressBar();
            this.m_lbl_pBarInformacao = new System.Windows.Forms.Label();
            this.m_checkBox_autoStart = new System.Windows.Forms.CheckBox();
            this.m_txtBoxRefreshTime = new System.Windows.Forms.TextBox();
            this.m_lbl_RefreshTime = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // m_btn_ligar
            // 
            this.m_btn_ligar.Location = new System.Drawing.Point(35, 230);
            this.m_btn_ligar.Name = "m_btn_ligar";
            this.m_btn_ligar.Size = new System.Drawing.Size(73, 25);
            this.m_btn_ligar.TabIndex = 0;
            this.m_btn_ligar.Text = "Ligar";
            this.m_btn_ligar.Click += new System.EventHandler(this.button_ligar_Click);
            // 
            // m_btn_sair
            // 
            this.m_btn_sair.Location = new System.Drawing.Point(126, 230);
            this.m_btn_sair.Name = "m_btn_sair";
            this.m_btn_sair.Size = new System.Drawing.Size(80, 25);
            this.m_btn_sair.TabIndex = 2;
            this.m_btn_sair.Text = "Sair";
            this.m_btn_sair.Click += new System.EventHandler(this.button_sair_Click);
            // 
            // m_text_estado
            // 
            this.m_text_estado.Location = new System.Drawing.Point(87, 27);
            this.m_text_estado.Name = "m_text_estado";
            this.m_text_estado.Size = new System.Drawing.Size(127, 41);
            this.m_text_estado.Text = "Desligado";
            this.m_text_estado.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // m_lbl_estado
            // 
            this.m_lbl_estado.Location = new System.Drawing.Point(35, 27);
            this.m_lbl_estado.Name = "m_lbl_estado";
            this.m_lbl_estado.Size = new System.Drawing.Size(54, 17);
            this.m_lbl_estado.Text = "Estado:";
            // 
            // m_progressBar
            // 
            this.m_progressBar.Location = new System.Drawing.Point(35, 99);
            this.m_progressBar.Name = "m_progressBar";
            this.m_progressBar.Size = new System.Drawing.Size(171, 20);
            this.m_progressBar.Visible = false;
            // 
            // m_lbl_pBarInformacao
            // 
            this.m_lbl_pBarInformacao.Location = new System.Drawing.Point(35, 79);
            this.m_lbl_pBarInformacao.Name = "m_lbl_pBarInformacao";
            this.m_lbl_pBarInformacao.Size = new System.Drawing.Size(171, 17);
            this.m_lbl_pBarInformacao.Text = "A efetuar o registo, aguarde...";
            this.m_lbl_pBarInformacao.Visible = false;
            // 
            // m_checkBox_autoStart
            // 
            this.m_checkBox_autoStart.Location = new System.Drawing.Point(34, 152);
            this.m_checkBox_autoStart.Name = "m_checkBox_autoStart";
            this.m_checkBox_autoStart.Size = new System.Drawing.Size(172, 21);
            this.m_checkBox_autoStart.TabIndex = 4;
            this.m_checkBox_autoStart.Text = "Ligar automaticamente";
            // 
            // m_txtBoxRefreshTime
            // 
            this.m_txtBoxRefreshTime.Location = new System.Drawing.Point(174, 183);
            this.m_txtBoxRefreshTime.MaxLength = 2;
            this.m_txtBoxRefreshTime.Name = "m_txtBoxRefreshTime";
            this.m_txtBoxRefreshTime.Size = new System.Drawing.Size(32, 21);
            this.m_txtBoxRefreshTime.TabIndex = 5;
            // 
            // m_lbl_RefreshTime
            // 
            this.m_lbl_RefreshTime.Location = new System.Drawing.Point(34, 176);
            this.m_lbl_RefreshTime.Name = "m_lbl_RefreshTime";
            this.m_lbl_RefreshTime.Size = new System.Drawing.Size(129, 28);
            this.m_lbl_RefreshTime.Text = "Tempo de refresh em caso de erro (min):";
            // 
            // FormMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(240, 294);
            this.Controls.Add(this.m_lbl_RefreshTime);
            this.Controls.Add(this.m_txtBoxRefreshTime);
            this.Controls.Add(this.m_checkBox_autoStart);
            this.Controls.Add(this.m_lbl_pBarInformacao);
            this.Controls.Add(this.m_progressBar);
            this.Controls.Add(this.m_lbl_estado);
            this.Controls.Add(this.m_btn_sair);
            this.Controls.Add(this.m_text_estado);
            this.Controls.Add(this.m_btn_ligar);
            this.Name = "FormMain";
            this.Text = "Servidor Local";
            this.Activated += new System.EventHandler(this.FormMain_Activated);
            this.Closing += new System.ComponentModel.CancelEventHandler(this.FormMain_Closing);
            this.ResumeLayout(false);
        }
        #endregion

        /// <summary>
        /// Windows CE system library, where the platform's ShowWindow lives.
        /// </summary>
        [DllImport("coredll.dll")]
        private static extern System.Int32 ShowWindow(System.IntPtr hWnd,
        System.Int32 nCmdShow);

        /// <summary>
        /// Any exception from the registry reads is swallowed. A failure on the second read still
        /// keeps a first value already stored.
        /// </summary>
        private void LoadData()
        {
            try
            {
                m_autoStart = PDARegistry.SrvAutoStart;
                m_refreshTime = PDARegistry.SrvRefreshErr;

            }
            catch
            {
                // NOP - keep default values
            }
        }

        /// <summary>
        /// Follows the same steps as the connect button's start branch, but shows no error box when
        /// login fails.
        /// </summary>
        private void AutoStart()
        {
            // Execute login and try to connect with reader
            if (!Login())
            {
                m_btn_ligar.Text = "Iniciar";
                m_text_estado.Text = "Erro ao registar no BelsaVia";
                m_progressBar.Hide();
                m_lbl_pBarInformacao.Hide();
                return;
            }

            // Wait for PDA connection
            m_Server.IP = LISTEN_IP;
            // Reached only after Login returned true, which is the only path that creates m_Server
            // here.
            if (m_Server.Start())
            {
                m_running = true;
                m_text_estado.Text = "Ligado - Em Escuta";
                m_btn_ligar.Text = "Desligar";
            }
            else
            {
                m_text_estado.Text = "Erro ao ligar o servidor";
            }

            m_progressBar.Hide();
            m_lbl_pBarInformacao.Hide();
        }


        /// <summary>
        /// Toggles on m_running: stop and discard the server, or log in and start listening.
        /// </summary>
        private void button_ligar_Click(object sender, EventArgs e)
        {
            if (m_running)
            {
                m_Server.Stop();
                // Cleared so the next start uses the fresh server that Login builds.
                m_Server = null;
                m_running = false;
                m_btn_ligar.Text = "Ligar";
                m_text_estado.Text = "Desligado";
            }
            else
            {
                m_progressBar.Show();
                m_lbl_pBarInformacao.Show();
                // Forces the label to paint now, because the Login call that follows blocks the UI
                // thread.
                m_lbl_pBarInformacao.Refresh();
                m_btn_ligar.Text = "A Ligar...";
                // Execute login and try to connect with reader
                if (!Login())
                {
                    MsgBox.Err("Não foi possível efetuar o registo no BelsaVia.");
                    m_btn_ligar.Text = "Iniciar";
                    m_text_estado.Text = "Erro ao registar no BelsaVia";
                    m_progressBar.Hide();
                    m_lbl_pBarInformacao.Hide();
                    return;
                }

                // Wait for PDA connection
                m_Server.IP = LISTEN_IP;
                if (m_Server.Start())
                {
                    m_running = true;
                    m_text_estado.Text = "Ligado - Em Escuta";
                    m_btn_ligar.Text = "Desligar";
                }
                else
                {
                    m_text_estado.Text = "Erro ao ligar o servidor";
                }

                m_progressBar.Hide();
                m_lbl_pBarInformacao.Hide();
            }
        }

        /// <summary>
        /// Reads the connection and company rows from the local SQL CE database and opens an HTTP
        /// session with the stored user. It then creates the TCP server on the configured local
        /// port and sends the device ID, local IP and port. It returns true only if every step
        /// completes. A missing config table, a refused Connect or any exception gives false.
        /// </summary>
        private bool Login()
        {
            bool ret = false;
            try
            {
                RALTAREL.Table.Config.ConfigEx.Connection conn = new RALTAREL.Table.Config.ConfigEx.Connection(0);
                RALTAREL.Table.Config.ConfigEx.Empresa empresa = new RALTAREL.Table.Config.ConfigEx.Empresa(0);

                using (var db = new RALTAREL.DB.SqlCeDatabase(PDARegistry.DBPathFull))
                {
                    db.OpenConnection();

                    using (var tbConfig = new RALTAREL.Table.Config(db))
                    {
                        // Stops before any row is loaded. The database is disposed by the
                        // enclosing using.
                        if (!tbConfig.Exist())
                        {
                            MsgBox.Err("Não existe a tabela de configuração. Atualize o PreAutovenda para versão a partir de 11.07.007.");
                            return false;
                        }
                    }
                    conn.Load(db);
                    empresa.Load(db);
                }
                // The progress bar moves through 5, 10, 50 and 100 as the stages complete.
                m_progressBar.Value = 5;
                uint port = (uint)conn.ServerPort;
                string addr = conn.ServerIP;
                string password = conn.UserPwd;
                string user = conn.User;
                string terminal = empresa.NomeTerminal;
                uint localPort = (uint)conn.LocalServerPort;
                m_progressBar.Value = 10;

                // The configured server port is narrowed to 16 bits. For example, 8080 passes
                // through unchanged.
                HttpBase httpConn = new HttpBase(addr, (ushort)port);
                if (httpConn.Connect(user, password))
                {
                    m_progressBar.Value = 50;

                    // Built only after the HTTP login succeeds. Its LocalIP feeds the device-info
                    // message below.
                    m_Server = new TCPLib.TcpServer(new TCPLib.ServiceProvider(), (int)localPort);

                    StringBuilder sb = new StringBuilder();
                    // For terminal T1, an address A and local port 9100, this gives <root><device
                    // ID="T1" IPAddr="A" Port="9100"/></root>.
                    sb.AppendFormat("<root><device ID=\"{0}\" IPAddr=\"{1}\" Port=\"{2}\"/></root>", terminal, m_Server.LocalIP, localPort);

                    // Login fails on this send only if it throws; ret is set right after.
                    httpConn.SendAndReceive(XmlServices.Cmd(CmdRequest.CMD_WRITE_DEVICE_INFO), sb, false);
                    m_progressBar.Value = 100;
                    ret = true;
                }
            }
            catch
            {
            }
            return ret;
        }

        /// <summary>
        /// Saves the auto-start flag and refresh time, asks for confirmation if auto-start is on,
        /// then closes.
        /// </summary>
        private void button_sair_Click(object sender, EventArgs e)
        {
            try
            {
                PDARegistry.SrvAutoStart = m_checkBox_autoStart.Checked;
                // Text "15" stores 15. Empty or non-numeric text throws, the message is shown, and
                // closing still continues. MaxLength 2 keeps the value within two characters.
                PDARegistry.SrvRefreshErr = Convert.ToInt16(m_txtBoxRefreshTime.Text);
            }
            catch (Exception ex)
            {
                MsgBox.Err(ex.Message);
            }

            // Answering no keeps the window open, although the settings above are already saved.
            if (m_checkBox_autoStart.Checked && !MsgBox.YesAnswer("A aplicação será executada automaticamente da próxima vez que reiniciar o dispositivo. Continuar?"))
                return;

            this.Close();
        }

        private void FormMain_Activated(object sender, EventArgs e)
        {
            // m_timer exists only when m_autoStart is true, so this check also guards against a
            // null timer.
            if (m_autoStart && !m_bInitialized)
            {
                m_timer.Enabled = true;
                m_bInitialized = true;
            }
        }

        public void HideForm()
        {
            // Hide form
            ShowWindow(this.Handle, SW_MINIMIZED);
        }

        /// <summary>
        /// Disables itself first, so the minimize happens once per enable.
        /// </summary>
        void m_timer_Tick(object sender, EventArgs e)
        {
            m_timer.Enabled = false;
            this.HideForm();
        }

        public void StopThread()
        {
            m_stopThread = true;
        }


        /// <summary>
        /// Repeats until m_stopThread is set, calling Login each round and sleeping 60000 ms (one
        /// minute) after rounds that do not break out.
        /// </summary>
        private void WorkThreadFunction()
        {
            while (!m_stopThread)
            {
                if (Login())
                {
                    if (!m_stopThread)
                        break;

                    if (m_Server.Start())
                        break;
                }

                // Sleep for 1 minute
                Thread.Sleep(60000);
            }
        }

        /// <summary>
        /// Only raises the stop flag; the server itself is not stopped here.
        /// </summary>
        private void FormMain_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            this.StopThread();
        }

    }
}
