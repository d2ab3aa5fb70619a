/*
 * Holds one RemoteQry row as five typed fields mirrored in the base class's m_values array.
 * CopyFromFieldToArray pushes the fields into the array, and CopyFromArrayToField pulls them back
 * through SetFieldValue, which turns null or DBNull into 0 or null. Each property setter updates
 * its field, raises the change notification and writes the matching array slot, so field and slot
 * stay in step.
 */
using System;
using System.Data.Common;

using RALTAREL.DB;


namespace RALTAREL.Table
{
    #region RemoteQryRec Set of Record

    public class RemoteQryRec : Record
    {
        #region Private Data Members
        private long m_IDQry;
        private short m_NrArgs;
        private string m_Nome;
        private string m_Labels;
        private string m_Qry;
        #endregion Private Data Members

        #region Constructors

        public RemoteQryRec(IColumnColletion columns)
            : base(columns)
        {
        }

        public RemoteQryRec()
            : base(new RemoteQry.Columns())
        {
        }

        // Copy Constructor
        public RemoteQryRec(IRecord rec)
            : base(rec)
        {
        }

        #endregion Constructors

        #region Members Methods

        /// <summary>
        /// Each field goes to the slot indexed by its RemoteQry.Columns.Number member, so the array
        /// positions follow that enum rather than declaration order.
        /// </summary>
        protected override void CopyFromFieldToArray()
        {
            m_values[(int)RemoteQry.Columns.Number.IDQry] = m_IDQry;
            m_values[(int)RemoteQry.Columns.Number.Labels] = m_Labels;
            m_values[(int)RemoteQry.Columns.Number.Nome] = m_Nome;
            m_values[(int)RemoteQry.Columns.Number.NrArgs] = m_NrArgs;
            m_values[(int)RemoteQry.Columns.Number.Qry] = m_Qry;
        }

        /// <summary>
        /// Feeds every array slot through SetFieldValue in index order; an index that matches no
        /// case in that switch has no effect.
        /// </summary>
        protected override void CopyFromArrayToField()
        {
            object v = null;
            for (int i = 0; i < m_values.Length; i++)
            {
                v = m_values[i];
                SetFieldValue(i, v);
            }
        }

        /// <summary>
        /// Converts one raw column value to its field type. Null is first mapped to DBNull, and
        /// DBNull then yields 0 for the numeric fields and null for the strings. Other values are
        /// parsed from their ToString text, so 42 or "42" gives IDQry 42, while non-numeric text
        /// makes Parse throw FormatException.
        /// </summary>
        protected override void SetFieldValue(int i, object obj)
        {
            if (obj == null)
                obj = System.DBNull.Value;

            switch ((RemoteQry.Columns.Number)i)
            {
                case RemoteQry.Columns.Number.IDQry:
                    m_IDQry = obj == System.DBNull.Value ? 0 : Int64.Parse(obj.ToString());
                    break;

                case RemoteQry.Columns.Number.NrArgs:
                    m_NrArgs = obj == System.DBNull.Value ? (short)0 : Int16.Parse(obj.ToString());
                    break;

                case RemoteQry.Columns.Number.Nome:
                    m_Nome = obj == System.DBNull.Value ? null : obj.ToString();
                    break;

                case RemoteQry.Columns.Number.Labels:
                    m_Labels = obj == System.DBNull.Value ? null : obj.ToString();
                    break;

                case RemoteQry.Columns.Number.Qry:
                    m_Qry = obj == System.DBNull.Value ? null : obj.ToString();
                    break;
            }
        }

        /// <summary>
        /// Returns a new record built by the copy constructor from this one.
        /// </summary>
        public override object Clone()
        {
            return new RemoteQryRec(this);
        }

        #endregion Members Methods

        #region Public Properties

        public long IDQry
        {
            get { return m_IDQry; }
            // The array slot is written last, so once the setter returns it holds the same value
            // as the field.
            set { m_IDQry = value; base.OnPropertyChanged("IDQry", ref m_IDQry, ref value); m_values[(int)RemoteQry.Columns.Number.IDQry] = value; }
        }

        public short NrArgs
        {
            get { return m_NrArgs; }
            set { m_NrArgs = value; base.OnPropertyChanged("NrArgs", ref m_NrArgs, ref value); m_values[(int)RemoteQry.Columns.Number.NrArgs] = value; }
        }

        public string Nome
        {
            get { return m_Nome; }
            set 
            {
                // Names longer than 32 characters are cut rather than rejected: a 40-character
                // value keeps its first 32 characters, and null passes through unchanged.
                if (value != null && value.Length > 32)
                    value = value.Substring(0, 32);

                m_Nome = value; base.OnPropertyChanged("Nome", ref m_Nome, ref value); m_values[(int)RemoteQry.Columns.Number.Nome] = value; 
            }
        }

        public string Labels
        {
            get { return m_Labels; }
            set 
            {
                // Unlike Nome, Labels rejects instead of truncating: null or more than 1000
                // characters throws ArgumentException before the field or array is touched.
                if (value == null || value.Length > 1000)
                    throw new ArgumentException("RemoteQryRec.Labels:");

                m_Labels = value; base.OnPropertyChanged("Labels", ref m_Labels, ref value); m_values[(int)RemoteQry.Columns.Number.Labels] = value; 
            }
        }

        public string Qry
        {
            get { return m_Qry; }
            set 
            {
                // Same null check and 1000-character limit as Labels.
                if (value == null || value.Length > 1000)
                    throw new ArgumentException("RemoteQryRec.Qry:");

                m_Qry = value; base.OnPropertyChanged("Qry", ref m_Qry, ref value); m_values[(int)RemoteQry.Columns.Number.Qry] = value; 
            }
        }

        #endregion Public Properties
    }
    #endregion RemoteQryRec Set of Record
}
