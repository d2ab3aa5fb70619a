/*
 * Collects a semicolon-separated list of document identifiers and two import flags, and checks
 * them on demand. A caller reads DocList, Art and Terc after OK returns true; an error is shown as
 * a tooltip on the list field.
 */
using System;
using System.Windows.Forms;
using Resco.Controls.DetailView;
using static QUAVADEX.Xml.XmlDoc;
using RALTAREL.Msg;

namespace QUAVADEX.Ctrl {
    public partial class CtrlDvImportDoc : UserControl {
        public CtrlDvImportDoc() {
            InitializeComponent();
            // Hides the number field and undoes the designer's read-only setting, so only the
            // free-text list can be edited.
            m_iNrDoc.Visible = false;
            m_iDocList.ReadOnly = false;
            m_iDocList.Changed += new ItemEventHandler(m_iDocList_Changed);
            CtrlUtil.SetToolTipInfo(m_iDocList, "Ex:F952/100351;E901/20035:E901/20040");
        }

        void m_iDocList_Changed(object sender, ItemEventArgs e) {
        }

        public string DocList {
            get;
            private set;
        }

        public bool Terc {
            get;
            private set;
        }

        public bool Art {
            get;
            private set;
        }

        public Boolean OK() {
            bool _bret = false;
            // Both flags are copied before the check, so Art and Terc match the checkboxes even
            // when OK returns false.
            Terc = m_iFlagTerc.Checked;
            Art = m_iFlagArt.Checked;
            if (m_iDocList.Text == null || String.IsNullOrEmpty(m_iDocList.Text.Trim())) {
                CtrlUtil.SetToolTipErr(m_iDocList, "Ex:F952/100351;E901/20035:E901/20040");
            } else {
                // Splitting "A;B" on ';' gives two entries, while DocList keeps the unsplit text.
                QUAVADEX.Xml.XmlDoc.Request _dcReq =
                        new QUAVADEX.Xml.XmlDoc.Request(m_iDocList.Text.Split(';'));
                if (_dcReq.CheckDocID()) {
                    DocList = m_iDocList.Text;
                    _bret = true;
                } else {
                    CtrlUtil.SetToolTipErr(m_iDocList, _dcReq.GetLastError());
                }
            }

            return _bret;
        }
    }
}
