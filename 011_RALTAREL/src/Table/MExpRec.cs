/*
 * Record with two columns, MExp (a short) and Design (a string of at most 32 characters), each
 * kept both in a typed field and in the base m_values array, with index 0 and 1 matching the
 * column order.
 */
using System;

namespace RALTAREL.Table {
    public class MExpRec : Record {
        private short m_MExp;
        private string m_Design;

        public MExpRec(IColumnColletion columns)
            : base(columns) {

        }

        public MExpRec()
            : base(new MExp.Columns()) {

        }

        public MExpRec(IRecord rec)
            : base(rec) {

        }
        /// <summary>
        /// Fills m_values from the typed fields so both copies agree.
        /// </summary>
        protected override void CopyFromFieldToArray() {
            m_values[0] = m_MExp;
            m_values[1] = m_Design;
        }

        protected override void CopyFromArrayToField() {
            object o = null;
            for (int i = 0; i < m_values.Length; ++i) {
                o = m_values[i];
                SetFieldValue(i, o);
            }
        }

        /// <summary>
        /// Null and DBNull become 0 or null; MExp is parsed from the value's text, so "12" or a
        /// boxed int 12 both give 12, while Design expects the value to already be a string.
        /// </summary>
        protected override void SetFieldValue(int i, object obj) {
            if (obj == null)
                obj = System.DBNull.Value;
            switch ((MExp.Columns.Number)i) {
                case RALTAREL.Table.MExp.Columns.Number.MExp:
                    m_MExp = obj == System.DBNull.Value ? (short)0 : short.Parse(obj.ToString());
                    break;
                case RALTAREL.Table.MExp.Columns.Number.Design:
                    m_Design = obj == System.DBNull.Value ? null : (string)obj;
                    break;
                default:
                    break;
            }
        }

        public override object Clone() {
            return new MExpRec(this);
        }

        public short MExp {
            get {
                return m_MExp;
            }
            set {
                m_MExp = value;
                m_values[0] = value;
            }
        }

        public string Design {
            get {
                return m_Design;
            }
            set {
                // Longer names are cut, e.g. a 40-character value keeps its first 32 characters.
                if (value != null && value.Length > 32)
                    value = value.Substring(0, 32);
                m_Design = value;
                m_values[1] = value;
            }
        }

    }
}
