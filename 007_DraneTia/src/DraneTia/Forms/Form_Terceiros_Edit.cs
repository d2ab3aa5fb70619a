/*
 * Hosts a CtrlFichaCli control that edits or displays one client record. Callers set AiCli and
 * Context before the form loads, because the load handler passes them to the control only once. In
 * SoConsulta mode no save item is offered. Otherwise the right bottom item calls Gravar, and its
 * result is kept in HouveAlteracoes for the caller to read after the form closes.
 */
namespace DraneTia.Forms
{
    using System.ComponentModel;
    using System;

    public partial class Form_Terceiros_Edit : QUAVADEX.Forms.Form_Base
    {
        #region Properties (3)

        public QUAVADEX.Forms.Form_Base.Ctx Context
        {
            get { return m_Context; }
            set { m_Context = value; }
        }

        /// <summary>
        /// The attribute only matters to designers and serializers. The property starts false
        /// because that is the bool default.
        /// </summary>
        [DefaultValue(false)]
        public bool HouveAlteracoes { get; private set; }

        public long AiCli
        {
            get { return m_aiCli; }
            set { m_aiCli = value; }
        }


        #endregion Properties

        #region Constructors (1)

        public Form_Terceiros_Edit()
            : base("Ficha Cliente")
        {
            InitializeComponent();
            this.InitComponent();
        }

        private void InitComponent()
        {
            SetChildIndex(new System.Windows.Forms.Control[] { m_tBarWinMenuTop, m_tBarWinMenuBottom, m_PnKB, m_CtrlFichaCli });
		}

        #endregion Constructors

        #region Methods (2)

        // Protected Methods (2) 

        protected override void Form_Base_Load(Object sender, EventArgs e)
        {
            base.Form_Base_Load(sender, e);
            // Reads AiCli and Context at this moment, so later changes to them are not seen.
            m_CtrlFichaCli.LoadData(m_aiCli, m_Context);

            HideTBarWinMenuBottomLeftIconDeactivated();
            // In read-only mode the method returns early and the save item is never set up.
            if (this.Context == Ctx.SoConsulta)
            {
                HideTBarWinMenuBottomKBIcon();
                return;
            }
            SetRightBottomItem("m_Save", "Gravar");
        }

        protected override void m_tBarWinMenuBottom_ItemEntered(object sender, EventArgs e)
        {
            // A negative index means no item is selected, so the event is ignored.
            if (m_tBarWinMenuBottom.SelectedIndex < 0)
            {
                return;
            }

            QUAVADEX.Forms.Form_Base.TBarBottom eVal = (QUAVADEX.Forms.Form_Base.TBarBottom)m_tBarWinMenuBottom.SelectedIndex;
            if (eVal == QUAVADEX.Forms.Form_Base.TBarBottom.iRight)
            {
                // Overwritten on every press, so it holds the result of the most recent save only.
                HouveAlteracoes = m_CtrlFichaCli.Gravar();
            }
            else
            {
                base.m_tBarWinMenuBottom_ItemEntered(sender, e);
            }
        }

        #endregion Methods
    }
}
