/*
 * Pairs a value of any type with the text to display for it, as a plain holder with no logic of
 * its own.
 */
using System;
using System.Data.SqlServerCe;
using System.Windows.Forms;

namespace RALTAREL.BD.TBL
{
    public class Combobox
    {
        private Object m_ValueMember;

        public Object ValueMember
        {
            get { return m_ValueMember; }
            set { m_ValueMember = value; }
        }

        private String m_DisPlayMember;

        public String DisPlayMember
        {
            get { return m_DisPlayMember; }
            set { m_DisPlayMember = value; }
        }
    }
}
