/*
 * Hosts a CtrlListCli that fills the form and loads it, on form load, with the context given to
 * the constructor; the same context also picks the title. When the list raises HndPickRow without
 * Cancel, the row's Cli is kept, DialogResult becomes OK and the form closes, so a caller reads
 * Cli after ShowDialog returns OK. Closing the form also closes the list control.
 */
using System;
using System.Windows.Forms;
using DraneTia.Ctrl;

namespace DraneTia.Forms
{
    /// <summary>
    /// Lista de terceiros (CtrlListCli) em ecrã próprio; em Ctx.Pick devolve em Cli o terceiro escolhido, com DialogResult.OK.
    /// </summary>
    public class Form_Terceiros : QUAVADEX.Forms.Form_Base
    {
        private CtrlListCli m_CtrlListCli;
        private Ctx m_ctx;

        /// <summary>
        /// Set only in OnPickRow, from a pick that was not cancelled.
        /// </summary>
        public PickTercRowEventArgs.Terc Cli { get; private set; }

        public bool ShowCliOnly
        {
            get { return m_CtrlListCli.ShowCliOnly; }
            set { m_CtrlListCli.ShowCliOnly = value; }
        }

        public bool ShowForOnly
        {
            get { return m_CtrlListCli.ShowForOnly; }
            set { m_CtrlListCli.ShowForOnly = value; }
        }

        public Form_Terceiros(Ctx ctx)
            : base(ctx == Ctx.Pick ? "Escolher terceiro" : "Terceiros")
        {
            m_ctx = ctx;
            m_CtrlListCli = new CtrlListCli();
            m_CtrlListCli.Dock = DockStyle.Fill;
            m_CtrlListCli.Owner = this;
            m_CtrlListCli.HndPickRow += new EventHandler<PickTercRowEventArgs>(OnPickRow);
            Controls.Add(m_CtrlListCli);
            SetChildIndex(new Control[] { m_tBarWinMenuTop, m_tBarWinMenuBottom, m_PnKB, m_CtrlListCli });
            HideTBarWinMenuBottomKBIcon();
        }

        protected override void Form_Base_Load(object sender, EventArgs e)
        {
            base.Form_Base_Load(sender, e);
            // The list is loaded here, after the base load, rather than in the constructor; it
            // uses the context kept in m_ctx.
            m_CtrlListCli.Load(m_ctx);
        }

        private void OnPickRow(object sender, PickTercRowEventArgs e)
        {
            // A cancelled pick leaves Cli and DialogResult untouched and keeps the form open.
            if (e.Cancel)
                return;
            Cli = e.Cli;
            DialogResult = DialogResult.OK;
            Close();
        }

        protected override void OnClosed(EventArgs e)
        {
            // The list control is closed before the base close runs.
            m_CtrlListCli.Close();
            base.OnClosed(e);
        }
    }
}
