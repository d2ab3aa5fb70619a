/*
 * Holds one TBL_MatDscnt row as two short and two double fields and moves it to and from object
 * arrays indexed by MDescontos.Column.Number positions. SetValues reads an array into the fields
 * and GetValues writes them back at the same positions. Copy, Clone and the copy constructor
 * duplicate all four fields, and Equals compares every field.
 */
using System;
using System.Data.SqlServerCe;
using System.Diagnostics;

namespace RALTAREL.BD.TBL
{
    /// <summary>
    /// Summary for the MDescontosRec
    /// <para>Table :TBL_MatDscnt</para>
    /// </summary>
    public class MDescontosRec : TableRecord
    {
        #region Variables

        private short m_TpCli;
        private short m_TpArt;
        private double m_Prct;
        private double m_Val;

        public short TpCli
        {
            get { return m_TpCli; }
            set { m_TpCli = value; }
        }
        public short TpArt
        {
            get { return m_TpArt; }
            set { m_TpArt = value; }
        }
        public double Prct
        {
            get { return m_Prct; }
            set { m_Prct = value; }
        }
        public double Val
        {
            get { return m_Val; }
            set { m_Val = value; }
        }

        #endregion


        #region Constructors

        public MDescontosRec() : base() { }
        /// <summary>
        /// Loads the fields by passing the SqlCe record to a SetValues overload that accepts it,
        /// not the object-array one below.
        /// </summary>
        public MDescontosRec(SqlCeUpdatableRecord rec)
        {
            SetValues(rec);
        }
        public MDescontosRec(MDescontosRec rec)
        {
            Copy(rec);
        }

        #endregion

        #region Overrides

        /// <summary>
        /// The argument must be an MDescontosRec: any other type makes the as-cast yield null, and
        /// the first field read then throws.
        /// </summary>
        public override void Copy(object another)
        {
            MDescontosRec rec = another as MDescontosRec;
            m_TpCli = rec.TpCli;
            m_TpArt = rec.TpArt;
            m_Prct = rec.Prct;
            m_Val = rec.Val;
        }

        /// <summary>
        /// Each element is placed by its index, so the array must follow the column order, and
        /// indices with no matching column are skipped. Null or DBNull become 0, and anything else
        /// is parsed from its ToString text. A boxed short 5 and the string "5" both give 5, while
        /// text that is not numeric or is out of short range throws.
        /// </summary>
        public override int SetValues(object[] rec)
        {
            object val = null;

            for (int i = 0; i < rec.Length; i++)
            {
                val = rec[i];
                if (val == null)
                    val = DBNull.Value;

                switch (i)
                {
                    case (int)MDescontos.Column.Number.TpCli: m_TpCli = val == DBNull.Value ? (short)0 : short.Parse(val.ToString()); break;
                    case (int)MDescontos.Column.Number.TpArt: m_TpArt = val == DBNull.Value ? (short)0 : short.Parse(val.ToString()); break;
                    case (int)MDescontos.Column.Number.Prct: m_Prct = val == DBNull.Value ? 0 : double.Parse(val.ToString()); break;
                    case (int)MDescontos.Column.Number.Val: m_Val = val == DBNull.Value ? 0 : double.Parse(val.ToString()); break;
                }
            }

            // Returns 4 even when the array was shorter and some fields kept their earlier values.
            return FieldCount;
        }

        public override int FieldCount
        {
            get { return 4; }
            protected set { }
        }

        public override string TableName
        {
            get { return "TBL_MatDscnt"; }
            protected set { }
        }

        /// <summary>
        /// Values come out boxed as short and double at the positions SetValues reads, so the array
        /// can be passed straight back.
        /// </summary>
        public override object[] GetValues()
        {
            object[] rec = new object[FieldCount];

            rec[(int)MDescontos.Column.Number.TpCli] = m_TpCli;
            rec[(int)MDescontos.Column.Number.TpArt] = m_TpArt;
            rec[(int)MDescontos.Column.Number.Prct] = m_Prct;
            rec[(int)MDescontos.Column.Number.Val] = m_Val;
           
            return rec;
        }

        public override Object Clone()
        {
            return new MDescontosRec(this);
        }

        /// <summary>
        /// Returns 0 for any argument, so every record ranks equal to every other object.
        /// </summary>
        public override int CompareTo(object obj)
        {
            return 0;
        }

        public override bool Equals(ITableRecord other)
        {
            MDescontosRec rec = other as MDescontosRec;

            // Se o pass object não for do mesmo tipo lançar uma excepção!
            System.Diagnostics.Trace.Assert(rec != null, "MdescontosRec.Equals:A comparação deve ser com objectos do mesmo tipo.");

            // Doubles are compared exactly, so a Prct of 0.1+0.2 does not equal one of 0.3.
            bool equals = (
                                            (m_TpCli == rec.TpCli) &&
                                                (m_TpArt == rec.TpArt) &&
                                                    (m_Prct == rec.Prct) &&
                                                        (m_Val == rec.Val)
                                           );
            return equals;
        }

        #endregion

    }// Fim class MDescontosRec
}
