/*
 * Holds one row of the table named by TpDocPoc.NAME as six fields. SetValues reads an array
 * indexed by TpDocPoc.Column.Number, and GetValues produces the same order, so the two stay
 * paired. Setters assign the fields directly, with no change notification. Design is cut to its
 * maximum length, while an over-long FormName is rejected. Copy and the copy constructor behind
 * Clone duplicate all six fields.
 */
using System;
using System.Data.SqlServerCe;
using System.Diagnostics;
using RALTAREL.Docum;

namespace RALTAREL.BD.TBL
{
    public class TpDocPocRec : TableRecord
    {
        private Int64 m_TpDocPoc;
        private string m_Design;
        private Int16 m_Flags;
        private Int64 m_LastNr;
        private string m_FormName;
        private Int16 m_NrVias;

        /*Propriedades*/
        //#region Properties
        public Int64 TpDocPoc
        {
            get { return m_TpDocPoc; }
            set { m_TpDocPoc = value; }
        }
        public string TpDocPocEx
        {
            // The cast keeps the low 32 bits of the stored type. DocumPoc.Decode returns null for
            // any input, so this property gives null.
            get { return DocumPoc.Decode((UInt32)m_TpDocPoc); }
        }
        public string Design
        {
            get { return m_Design; }
            set
            {
                // An over-long design is silently cut to its first MAXLEN_DESIGN characters.
                if (value != null && value.Length > RALTAREL.BD.TBL.TpDocPoc.MAXLEN_DESIGN)
                    value = value.Substring(0, RALTAREL.BD.TBL.TpDocPoc.MAXLEN_DESIGN);
                m_Design = value;
            }
        }

        public Int16 Flags
        {
            get { return m_Flags; }
            set { m_Flags = value; }
        }

        public Int64 LastNr
        {
            get { return m_LastNr; }
            set { m_LastNr = value; }
        }

        public string FormName
        {
            get { return m_FormName; }
            set
            {
                // Throws before assigning, so the previous form name is kept. Null is allowed.
                if (value != null && value.Length > RALTAREL.BD.TBL.TpDocPoc.MAXLEN_FORMNAME)
                    throw new IndexOutOfRangeException("TpDocPocRec.FormName: O tamanho máximo para o nome do formulário é " + RALTAREL.BD.TBL.TpDocPoc.MAXLEN_FORMNAME);
                m_FormName = value;
            }
        }

        public Int16 NrVias
        {
            get { return m_NrVias; }
            set { m_NrVias = value; }
        }

        //#endregion
        /*Construtores*/
        //#region Constructors
        public TpDocPocRec()
        {
        }
        /// <summary>
        /// Loads the six fields from the current row of an updatable SqlCe result set through
        /// SetValues.
        /// </summary>
        public TpDocPocRec(SqlCeUpdatableRecord rec)
        {
            SetValues(rec);
        }
        public TpDocPocRec(TpDocPocRec rec)
        {
            Copy(rec);
        }
        //#endregion
        /*Métodos virtuais Publicos*/
        //#region VirtualMethods

        public override void Copy(Object another)
        {
            // another must be a TpDocPocRec. Otherwise the cast yields null and the next line
            // throws.
            TpDocPocRec rec = another as TpDocPocRec;
            m_TpDocPoc = rec.TpDocPoc;
            m_Design = rec.Design;
            m_Flags = rec.Flags;
            m_LastNr = rec.LastNr;
            m_FormName = rec.FormName;
            m_NrVias = rec.NrVias;
        }

        /// <summary>
        /// The position selects the column, and null or DBNull becomes 0 or null. Numbers are
        /// parsed from their text form, and positions missing from a short array keep their values.
        /// Example: {3, "Guia", null, "42"} sets TpDocPoc 3, Design "Guia", Flags 0 and LastNr 42,
        /// leaving FormName and NrVias as they were.
        /// </summary>
        public override int SetValues(Object[] rec)
        {
            Object column = null;
            for (int i = 0; i < rec.Length; i++)
            {
                column = rec[i];
                if (column == null)
                    column = DBNull.Value;
                switch ((RALTAREL.BD.TBL.TpDocPoc.Column.Number)i)
                {
                    case RALTAREL.BD.TBL.TpDocPoc.Column.Number.TpDocPoc: m_TpDocPoc = column == System.DBNull.Value ? 0 : Int64.Parse(column.ToString()); break;
                    // Stored without the MAXLEN_DESIGN truncation that the Design setter applies.
                    case RALTAREL.BD.TBL.TpDocPoc.Column.Number.Design: m_Design = column == System.DBNull.Value ? null : (string)column; break;
                    case RALTAREL.BD.TBL.TpDocPoc.Column.Number.Flags: m_Flags = column == System.DBNull.Value ? (Int16)0 : Int16.Parse(column.ToString()); break;
                    case RALTAREL.BD.TBL.TpDocPoc.Column.Number.LastNr: m_LastNr = column == System.DBNull.Value ? 0 : Int64.Parse(column.ToString()); break;
                    case RALTAREL.BD.TBL.TpDocPoc.Column.Number.FormName: m_FormName = column == System.DBNull.Value ? null : (string)column; break;
                    case RALTAREL.BD.TBL.TpDocPoc.Column.Number.NrVias: m_NrVias = column == System.DBNull.Value ? (Int16)0 : Int16.Parse(column.ToString()); break;
                }
            }
            // Returns the fixed column count 6, not the number of entries read.
            return FieldCount;
        }

        public override int FieldCount
        {
            get { return 6; }
            protected set { }
        }

        public override string TableName
        {
            get { return RALTAREL.BD.TBL.TpDocPoc.NAME; }
            protected set { }
        }

        /// <summary>
        /// Slot order must match TpDocPoc.Column.Number for a GetValues and SetValues round trip.
        /// </summary>
        public override Object[] GetValues()
        {
            Object[] rec = new Object[FieldCount];
            rec[0] = m_TpDocPoc;
            rec[1] = m_Design;
            rec[2] = m_Flags;
            rec[3] = m_LastNr;
            rec[4] = m_FormName;
            rec[5] = m_NrVias;
            return rec;
        }
        //#endregion
        /*Métodos Virtuais Públicos*/
        //#region PublicVirtualMethods
        public override object Clone()
        { return new TpDocPocRec(this); }
        public override int CompareTo(Object obj)
        {
            return 0;
        }

        //#endregion
        /*Métodos Publicos*/
        //#region PublicMethods
        public override bool Equals(ITableRecord other)
        {
            TpDocPocRec t;
            t = other as TpDocPocRec;
            // other must be a TpDocPocRec. Any other type is reported through Trace.
            Trace.Assert(t != null, "TpDocPocRec.Equals:A comparação deve ser com objectos do mesmo tipo.");

            // All six fields must match, with strings compared by value.
            bool equals = m_TpDocPoc == t.TpDocPoc &&
                            m_Design == t.Design &&
                            m_Flags == t.Flags &&
                            m_LastNr == t.LastNr &&
                            m_FormName == t.FormName &&
                            m_NrVias == t.NrVias;
            return equals;
        }
        //#endregion
    }
}
