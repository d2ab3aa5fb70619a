/*
 * Models one row of TBL_MPag with three columns: a short code, a long document-type value and a
 * description. Its properties are plain field assignments with no change notification. SetValues
 * and GetValues move values by the positions in MPag.Column.Number, and Copy and Clone duplicate a
 * record field by field.
 */
using System;
using System.Data.SqlServerCe;
using RALTAREL.BD;
using RALTAREL.BD.TBL;

namespace RALTAREL.BD.TBL
{
    public class MPagRec : TableRecord
    {
        #region member
        short m_MPag;
        long m_TpDocPoc;
        string m_Design;
        #endregion
        #region properties
        public short MPag
        {
           set { m_MPag = value; }
           get { return m_MPag; }
        }
        public long TpDocPoc
        {
            set { m_TpDocPoc = value; }
            get { return m_TpDocPoc; }
        }       
        public string Design
        {
           // Descriptions longer than 32 characters are cut, so a 40-character text keeps its
           // first 32; null is stored as null.
           set { if (value != null && value.Length > 32) value = value.Substring(0, 32); m_Design = value; }
           get { return m_Design; }
        }
        #endregion
        #region constructors
        public MPagRec() { }
        public MPagRec(SqlCeUpdatableRecord rec) { SetValues(rec); }
        public MPagRec(MPagRec rec) { Copy(rec); }
        #endregion



        #region methods

        public override void Copy(object another)
        {
            MPagRec obj = another as MPagRec;
            m_MPag = obj.MPag;
            m_Design = obj.Design;
            // The source's private field is read directly, which the language allows because both
            // objects are MPagRec.
            m_TpDocPoc = obj.m_TpDocPoc;            
        }

        public override int SetValues(object[] rec)
        {
            object value_;
            for (int i = 0; i < rec.Length; ++i)
            {
                value_ = rec[i];

                // Null and DBNull are handled alike: the numeric columns load as 0 and Design
                // loads as null.
                if (value_ == null) value_ = DBNull.Value;
                switch ((RALTAREL.BD.TBL.MPag.Column.Number)i)
                {
                    case RALTAREL.BD.TBL.MPag.Column.Number.MPag:
                        m_MPag = (value_ == DBNull.Value) ? (short)0 : short.Parse(value_.ToString());
                        break;
                    case RALTAREL.BD.TBL.MPag.Column.Number.TpDocPoc:
                        m_TpDocPoc = (value_ == DBNull.Value) ? 0 : long.Parse(value_.ToString());
                        break;
                    case RALTAREL.BD.TBL.MPag.Column.Number.Design:
                        // Design is cast rather than parsed, and this load path bypasses the
                        // 32-character cut in the Design setter.
                        m_Design = (value_ == DBNull.Value) ? null : (string)value_;
                        break;
                }
            }
            // Always reports three fields, however many entries rec held.
            return FieldCount;   
        }

        public override int FieldCount
        {
            get { return 3; }
            protected set { }
        }

        public override string TableName
        {
            get { return "TBL_MPag"; }
            protected set { }
        }

        public override object[] GetValues()
        {
            object[] rec = new object[this.FieldCount];
            // Values come from the backing fields and are stored at their column positions, the
            // same positions SetValues reads.
            rec[(int)RALTAREL.BD.TBL.MPag.Column.Number.MPag] = m_MPag;
            rec[(int)RALTAREL.BD.TBL.MPag.Column.Number.TpDocPoc] = m_TpDocPoc;
            rec[(int)RALTAREL.BD.TBL.MPag.Column.Number.Design] = m_Design;
            return rec;
        }

        public override object Clone()
        {
            return new MPagRec(this);
        }

        public override int CompareTo(object obj)
        {
            return 0;
        }

        public override bool Equals(ITableRecord other)
        {
            MPagRec another = other as MPagRec;

            System.Diagnostics.Trace.Assert(another != null, "MPagRec.Equals:A comparação deve ser com objectos do mesmo tipo.");

            bool equals;
            // All three fields must match; Design uses string equality, so two null descriptions
            // are equal.
            equals = (this.MPag == another.MPag) &&
                     (this.TpDocPoc == another.TpDocPoc) &&
                     (this.Design == another.Design) ;
            return equals;
        }

        #endregion
    }

}
