/*
 * Holds a client-situation-type row as three typed fields kept in step with the base m_values
 * array: index 0 TipoSituacao, 1 Accao, 2 NomeTipoSit. CopyFromArrayToField runs SetFieldValue for
 * each index to convert raw values into fields. Setters write both the field and its array slot.
 */
namespace RALTAREL.Table {
    /// <summary>
    /// Record of TBL_TipoSituacao (client situation types), in the order of
    /// TipoSituacaoCli.Columns.Number.
    /// </summary>
    public class TipoSituacaoCliRec : Record {
        private short m_TipoSituacao;
        private short m_Accao;
        private string m_NomeTipoSit;

        public TipoSituacaoCliRec(IColumnColletion columns)
            : base(columns) {
        }

        public TipoSituacaoCliRec(IRecord rec)
            : base(rec) {
        }

        protected override void CopyFromFieldToArray() {
            m_values[0] = m_TipoSituacao;
            m_values[1] = m_Accao;
            m_values[2] = m_NomeTipoSit;
        }

        protected override void CopyFromArrayToField() {
            for (int i = 0; i < m_values.Length; ++i)
                SetFieldValue(i, m_values[i]);
        }

        protected override void SetFieldValue(int i, object obj) {
            // Null becomes DBNull, so a missing value gives 0 for the two shorts and null for the
            // name.
            if (obj == null)
                obj = System.DBNull.Value;
            switch ((TipoSituacaoCli.Columns.Number)i) {
                case TipoSituacaoCli.Columns.Number.TipoSituacao:
                    // The value is parsed from its text form: a boxed int 3 gives "3" and then 3.
                    // A value above 32767 throws OverflowException.
                    m_TipoSituacao = obj == System.DBNull.Value ? (short)0 : short.Parse(obj.ToString());
                    break;
                case TipoSituacaoCli.Columns.Number.Accao:
                    m_Accao = obj == System.DBNull.Value ? (short)0 : short.Parse(obj.ToString());
                    break;
                case TipoSituacaoCli.Columns.Number.NomeTipoSit:
                    // A non-null value that is not a string throws InvalidCastException.
                    m_NomeTipoSit = obj == System.DBNull.Value ? null : (string)obj;
                    break;
            }
        }

        /// <summary>
        /// The copy is built through the IRecord constructor from this record.
        /// </summary>
        public override object Clone() {
            return new TipoSituacaoCliRec(this);
        }

        public short TipoSituacao {
            get { return m_TipoSituacao; }
            set { m_TipoSituacao = value; m_values[0] = value; }
        }

        public short Accao {
            get { return m_Accao; }
            set { m_Accao = value; m_values[1] = value; }
        }

        public string NomeTipoSit {
            get { return m_NomeTipoSit; }
            set {
                // The name is cut to TipoSituacaoCli.MAXLEN_NOMETIPOSIT characters before it is
                // stored. This applies only to the setter, not to values that come through
                // SetFieldValue.
                if (value != null && value.Length > TipoSituacaoCli.MAXLEN_NOMETIPOSIT)
                    value = value.Substring(0, TipoSituacaoCli.MAXLEN_NOMETIPOSIT);
                m_NomeTipoSit = value;
                m_values[2] = value;
            }
        }
    }
}
