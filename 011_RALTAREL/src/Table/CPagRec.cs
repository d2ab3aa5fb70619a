/*
 * Holds a payment-terms row as three typed fields kept in step with the base m_values array: index
 * 0 CPag, 1 Design, 2 DiasPag. SetFieldValue converts each raw value into its field, called one
 * index at a time by CopyFromArrayToField. Every setter writes both the field and its slot.
 */
namespace RALTAREL.Table {
    /// <summary>
    /// Record of TBL_CPag (payment terms), in the order of CPag.Columns.Number.
    /// </summary>
    public class CPagRec : Record {
        private short m_CPag;
        private string m_Design;
        private short m_DiasPag;

        public CPagRec(IColumnColletion columns)
            : base(columns) {
        }

        public CPagRec(IRecord rec)
            : base(rec) {
        }

        protected override void CopyFromFieldToArray() {
            m_values[0] = m_CPag;
            m_values[1] = m_Design;
            m_values[2] = m_DiasPag;
        }

        protected override void CopyFromArrayToField() {
            for (int i = 0; i < m_values.Length; ++i)
                SetFieldValue(i, m_values[i]);
        }

        protected override void SetFieldValue(int i, object obj) {
            // Null becomes DBNull, so a missing value gives 0 for the shorts and null for Design.
            if (obj == null)
                obj = System.DBNull.Value;
            switch ((RALTAREL.Table.CPag.Columns.Number)i) {
                case RALTAREL.Table.CPag.Columns.Number.CPag:
                    // The value is parsed from its text form, so 40000 throws OverflowException,
                    // because short holds at most 32767.
                    m_CPag = obj == System.DBNull.Value ? (short)0 : short.Parse(obj.ToString());
                    break;
                case RALTAREL.Table.CPag.Columns.Number.Design:
                    // A non-null value that is not a string throws InvalidCastException here.
                    m_Design = obj == System.DBNull.Value ? null : (string)obj;
                    break;
                case RALTAREL.Table.CPag.Columns.Number.DiasPag:
                    m_DiasPag = obj == System.DBNull.Value ? (short)0 : short.Parse(obj.ToString());
                    break;
            }
        }

        public override object Clone() {
            return new CPagRec(this);
        }

        public short CPag {
            get { return m_CPag; }
            set { m_CPag = value; m_values[0] = value; }
        }

        public string Design {
            get { return m_Design; }
            set {
                // Design is cut to CPag.MAXLEN_DESIGN characters before it is stored, so the field
                // and the array hold the same shortened text. SetFieldValue does not cut, so text
                // read from the table keeps its full length.
                if (value != null && value.Length > RALTAREL.Table.CPag.MAXLEN_DESIGN)
                    value = value.Substring(0, RALTAREL.Table.CPag.MAXLEN_DESIGN);
                m_Design = value;
                m_values[1] = value;
            }
        }

        public short DiasPag {
            get { return m_DiasPag; }
            set { m_DiasPag = value; m_values[2] = value; }
        }
    }
}
