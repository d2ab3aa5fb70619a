/*
 * Holds one row of the MPag table as three typed fields, kept in step with the base class's
 * m_values array at indices 0, 1 and 2. Each setter writes both copies at once.
 * CopyFromFieldToArray and CopyFromArrayToField resync them in bulk, the latter through
 * SetFieldValue, which maps DBNull to 0 or null.
 */
using System;
using System.Data.Common;

using RALTAREL.Docum;
using RALTAREL.DB;

namespace RALTAREL.Table
{
    public class MPagRec : Record
    {
        public MPagRec(IColumnColletion columns)
            :
            base(columns)
        {
        }

        /// <summary>
        /// Builds its own MPag column set, so a record can be made without a table object.
        /// </summary>
        public MPagRec()
            :
            base(new RALTAREL.Table.MPag.Columns())
        {
        }

        public MPagRec(IRecord rec)
            :
            base(rec)
        {
        }
        
        short m_MPag;
        public short MPag
        {
            get { return m_MPag; }
            set { m_MPag = value; m_values[0] = value; }
        }

        long m_DocTipoPoc;
        public long DocTipoPoc
        {
            get { return m_DocTipoPoc; }
            set { m_DocTipoPoc = value; m_values[1] = value; }
        }

        /// <summary>
        /// Read-only text form of DocTipoPoc. The cast to uint keeps only the low 32 bits of the
        /// stored long.
        /// </summary>
        public string DocTipoPocEx
        {
            get { return DocumPoc.Decode((uint)m_DocTipoPoc); }
        }        

        string m_Design;
        public string Design
        {
            get { return m_Design; }
            set 
            {
                // Names longer than 32 characters are cut, so a 40-character value keeps its first
                // 32. Null passes through unchanged.
                if (value != null && value.Length > 32)
                {
                    value = value.Substring(0, 32);
                }
                m_Design = value; 
                m_values[2] = value; 
            }
        }

        #region IRecord
        protected override void CopyFromFieldToArray()
        {
            m_values[0] = m_MPag;
            m_values[1] = m_DocTipoPoc;
            m_values[2] = m_Design;
        }

        protected override void CopyFromArrayToField()
        {
            object obj = null;
            for (int index = 0; index < m_values.Length; index++)
            {
                obj = m_values[index];
                SetFieldValue(index, obj);
            }
        }

        protected override void SetFieldValue(int i, object obj)
        {
            // Null is handled like DBNull, so both give 0 for the numeric fields and null for
            // Design.
            if (obj == null)
            {
                obj = DBNull.Value;
            }
            switch ((RALTAREL.Table.MPag.Columns.Number)i)
            {
                case RALTAREL.Table.MPag.Columns.Number.MPag:
                    // Parsing through ToString lets a value boxed as int or long convert, as long
                    // as it fits in a short.
                    m_MPag = (obj == DBNull.Value) ? (short)0 : short.Parse(obj.ToString());
                    break;
                case RALTAREL.Table.MPag.Columns.Number.DocTipoPoc:
                    m_DocTipoPoc = (obj == DBNull.Value) ? 0 : long.Parse(obj.ToString());
                    break;
                case RALTAREL.Table.MPag.Columns.Number.Design:
                    m_Design = (obj == DBNull.Value) ? null : (string)obj;
                    break;
                default:
                    break;
            }
        }

        public override Object Clone()
        {
            return new MPagRec(this);
        }

        #endregion
    }
}
