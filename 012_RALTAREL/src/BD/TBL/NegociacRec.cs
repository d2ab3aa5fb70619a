/*
 * Holds one row of the TBL_Negociacoes table as eight typed fields and converts it to and from the
 * positional object arrays a record set reads and writes. SetValues fills the fields from an
 * array, turning null or DBNull into 0. GetValues emits them in the same order, so both must stay
 * aligned with each other and with FieldCount.
 */
using System;
using System.Data.SqlServerCe;


namespace RALTAREL.BD.TBL
{
    public class NegociacRec : TableRecord
    {
        #region Propriedades
        /// <summary>
        /// One row's column values; the long date fields are stored as raw numbers, with no
        /// conversion here.
        /// </summary>
        private long m_AI_Terc;
        private long m_AI_Art;
        private double m_PVenda;
        private long m_DtPVenda;
        private double m_Dscnt;
        private long m_DtBegDscnt;
        private long m_DtEndDscnt;
        private long m_DtEndNegcc;
        #endregion

        #region Construtores
        public NegociacRec()
        {
        }

        /// <summary>
        /// Loads the record straight from a database row through a SetValues overload that accepts
        /// it.
        /// </summary>
        public NegociacRec(SqlCeUpdatableRecord rec)
        {
            SetValues(rec);
        }

        /// <summary>
        /// Copy constructor; Clone relies on it, and since every field is a value type the
        /// duplicate shares nothing with the source.
        /// </summary>
        public NegociacRec(NegociacRec rec)
        {
            Copy(rec);
        }
        #endregion

        #region Sets & Gets
        public long AI_Terc
        {
            get { return m_AI_Terc; }
            set { m_AI_Terc = value; }
        }

        public long AI_Art
        {
            get { return m_AI_Art; }
            set { m_AI_Art = value; }
        }

        public double PVenda
        {
            get { return m_PVenda; }
            set { m_PVenda = value; }
        }

        public long DtPVenda
        {
            get { return m_DtPVenda; }
            set { m_DtPVenda = value; }
        }

        public double Dscnt
        {
            get { return m_Dscnt; }
            set { m_Dscnt = value; }
        }

        public long DtBegDscnt
        {
            get { return m_DtBegDscnt; }
            set { m_DtBegDscnt = value; }
        }

        public long DtEndDscnt
        {
            get { return m_DtEndDscnt; }
            set { m_DtEndDscnt = value; }
        }

        public long DtEndNegcc
        {
            get { return m_DtEndNegcc; }
            set { m_DtEndNegcc = value; }
        }
        #endregion
        
        /// <summary>
        /// Overwrites all eight fields from another NegociacRec; the as cast yields null for any
        /// other type, so such an argument throws NullReferenceException on the first field read.
        /// </summary>
        public override void Copy(object another)
        {
            NegociacRec o = another as NegociacRec;
            m_AI_Terc = o.AI_Terc;
            m_AI_Art = o.AI_Art;
            m_PVenda = o.PVenda;
            m_DtPVenda = o.DtPVenda;
            m_Dscnt = o.Dscnt;
            m_DtBegDscnt = o.DtBegDscnt;
            m_DtEndDscnt = o.DtEndDscnt;
            m_DtEndNegcc = o.DtEndNegcc;

        }

        /// <summary>
        /// Converts each slot by position, casting the index to Negociac.Column.Number to pick the
        /// field. Null and DBNull become 0; any other value goes through ToString and then
        /// Int64.Parse or double.Parse, so a slot holding 7 gives 7 while non-numeric text throws.
        /// Indices with no matching case are ignored, and the result is FieldCount (8) whatever the
        /// array length.
        /// </summary>
        public override int SetValues(object[] rec)
        {
            Object Obj = null;
            for (int i = 0; i < rec.Length; i++)
            {
                Obj = rec[i];
                // Folding null into DBNull lets each case test one sentinel.
                if (Obj == null) Obj = DBNull.Value;
                switch ((Negociac.Column.Number)i)
                {
                    case Negociac.Column.Number.AI_Terc:
                        m_AI_Terc = (Obj == DBNull.Value) ? 0 : Int64.Parse(Obj.ToString());
                        break;
                    case Negociac.Column.Number.AI_Art:
                        m_AI_Art = (Obj == DBNull.Value) ? 0 : Int64.Parse(Obj.ToString());
                        break;
                    case Negociac.Column.Number.PVenda:
                        m_PVenda = (Obj == DBNull.Value) ? 0 : double.Parse(Obj.ToString());
                        break;
                    case Negociac.Column.Number.DtPVenda:
                        m_DtPVenda = (Obj == DBNull.Value) ? 0 : Int64.Parse(Obj.ToString());
                        break;
                    case Negociac.Column.Number.Dscnt:
                        m_Dscnt = (Obj == DBNull.Value) ? 0 : double.Parse(Obj.ToString());
                        break;
                    case Negociac.Column.Number.DtBegDscnt:
                        m_DtBegDscnt = (Obj == DBNull.Value) ? 0 : Int64.Parse(Obj.ToString());
                        break;
                    case Negociac.Column.Number.DtEndDscnt:
                        m_DtEndDscnt = (Obj == DBNull.Value) ? 0 : Int64.Parse(Obj.ToString());
                        break;
                    case Negociac.Column.Number.DtEndNegcc:
                        m_DtEndNegcc = (Obj == DBNull.Value) ? 0 : Int64.Parse(Obj.ToString());
                        break;
                    default:

                        break;
                }
            }

            return FieldCount;
        }

        /// <summary>
        /// Fixed at eight; the record set asserts it matches the result set's column count before
        /// reads, inserts and updates, and the setter discards assignments.
        /// </summary>
        public override int FieldCount
        {
            get
            {
                return 8;
            }
            protected set { }
        }

        public override String TableName
        {
            get { return "TBL_Negociacoes"; }
            protected set { }
        }

        /// <summary>
        /// Emits the fields in the same positional order SetValues reads, so feeding this array
        /// back restores an equal record.
        /// </summary>
        public override object[] GetValues()
        {
            Object[] values = new Object[FieldCount];

            values[0] = m_AI_Terc;
            values[1] = m_AI_Art;
            values[2] = m_PVenda;
            values[3] = m_DtPVenda;
            values[4] = m_Dscnt;
            values[5] = m_DtBegDscnt;
            values[6] = m_DtEndDscnt;
            values[7] = m_DtEndNegcc;
            
            return values;
        }

        public override object Clone()
        {
            return new NegociacRec(this);
        }

        public override int CompareTo(object obj)
        {
            return 0;
        }

        /// <summary>
        /// Asserts the other record is a NegociacRec, then requires all eight fields to match; the
        /// double fields use exact ==, so 0.1+0.2 and 0.3 count as different.
        /// </summary>
        public override bool Equals(ITableRecord other)
        {
            NegociacRec another = other as NegociacRec;
            System.Diagnostics.Trace.Assert(another != null, "NegociacRec.Equals:A comparação deve ser com objectos do mesmo tipo.");

            bool ret =
                m_AI_Terc == another.AI_Terc &&
                m_AI_Art == another.AI_Art &&
                m_PVenda == another.PVenda &&
                m_DtPVenda == another.DtPVenda &&
                m_Dscnt == another.Dscnt &&
                m_DtBegDscnt == another.DtBegDscnt &&
                m_DtEndDscnt == another.DtEndDscnt &&
                m_DtEndNegcc == another.DtEndNegcc;
            return ret;
        }
    }
}
