/*
 * Holds one row of the TBL_DocObs table as five typed fields and converts it to and from the
 * object array used by the record base class. SetValues reads the array by column-number position,
 * and GetValues writes it back in a fixed 0–4 order. Copy, the copy constructor and Clone produce
 * field-by-field duplicates. Equals compares all five fields, while CompareTo returns 0 for every
 * argument.
 */
using System;

using System.Data.SqlServerCe;
using System.Data.Common;

namespace RALTAREL.BD.TBL
{
    public class DocObsRec : TableRecord
    {
        #region MEMBERS
        short m_Tabela;
        long m_AIRec;
        byte m_TpLin;
        short m_Linha;
        string m_Observ;
        #endregion

        #region PROPERTIES
        public short Tabela { get { return m_Tabela; } set { m_Tabela = value; } }
        public long AIRec { get { return m_AIRec; } set { m_AIRec = value; } }
        public byte TpLin { get { return m_TpLin; } set { m_TpLin = value; } }
        public short Linha { get { return m_Linha; } set { m_Linha = value; } }
        public string Observ { get { return m_Observ; } set { m_Observ = value; } }
        
        #endregion

        #region CONSTRUCTOR
        public DocObsRec() { }
        public DocObsRec(SqlCeUpdatableRecord rec) 
        {
            SetValues(rec);
        }
        public DocObsRec(DocObsRec rec)
        {
            Copy(rec);
        }
        #endregion

        #region IClonnable Members
        public override void Copy(object another)
        {
            // another must be a DocObsRec, because the as-cast yields null for any other type and
            // the fields are read from it straight away.
            DocObsRec sf = another as DocObsRec;

            m_Tabela = sf.Tabela;
            m_AIRec = sf.AIRec;
            m_TpLin = sf.TpLin;
            m_Linha = sf.Linha;
            m_Observ = sf.Observ;
        }
        #endregion

        #region IRecord Members
        public override int SetValues(object[] rec)
        {
            object value = null;
            // Each array position is cast to the DocObs column-number enum, so the array must be
            // ordered like that enum. A position that matches no case is skipped, and a shorter
            // array leaves the later fields unchanged.
            for (int i = 0; i < rec.Length; i++)
            {
                value = rec[i];
                //converte null em dbnull para ser possivel traduzir para o respectivo campo
                if (value == null)
                {
                    // Mapping null to DBNull lets every case below test a single sentinel. A
                    // missing value becomes 0 for the numbers and null for Observ.
                    value = System.DBNull.Value;
                }
                switch ((DocObs.Column.Number)i)
                {
                    // Numbers are parsed from ToString(), so a boxed short and the text "12" both
                    // give 12. Text that is not a valid short throws FormatException to the
                    // caller.
                    case DocObs.Column.Number.Tabela: m_Tabela = (value == System.DBNull.Value) ? (short)0 : short.Parse(value.ToString()); 
                        break;
                    case DocObs.Column.Number.AIRec: m_AIRec = (value == System.DBNull.Value) ? 0 : long.Parse(value.ToString()); 
                        break;
                    case DocObs.Column.Number.TpLin: m_TpLin = (value == System.DBNull.Value) ? (byte)0 : byte.Parse(value.ToString()); 
                        break;
                    case DocObs.Column.Number.Linha: m_Linha = (value == System.DBNull.Value) ? (short)0 : short.Parse(value.ToString()); 
                        break;
                    case DocObs.Column.Number.Observ: m_Observ = (value == System.DBNull.Value) ? null : (string)value; 
                        break;
                }
            }
            // Returns the fixed column count, not the number of array items processed.
            return this.FieldCount;
        }

        public override int FieldCount { get { return 5; } protected set { } }
        public override string TableName { get { return "TBL_DocObs"; } protected set { } }

        public override object[] GetValues()
        {
            // SetValues reads through the column enum, so these positions must match that enum for
            // a values array to round-trip.
            object[] val = new object[FieldCount];

            val[0] = m_Tabela;
            val[1] = m_AIRec;
            val[2] = m_TpLin;
            val[3] = m_Linha;
            val[4] = m_Observ;

            return val;
        }
        #endregion

        #region ICloneable Members
        public override object Clone()
        {
            return new DocObsRec(this);
        }
        #endregion

        #region IComparable Members
        /// <summary>
        /// Returns 0 for any argument, so sorting treats all DocObsRec instances as equal.
        /// </summary>
        public override int CompareTo(object obj)
        {
            return 0;
        }
        #endregion

        #region IEquatable Members
        public override bool Equals(ITableRecord other)
        {
            DocObsRec rec = other as DocObsRec;
            // Precondition: other is a DocObsRec. A different type trips this assertion.
            System.Diagnostics.Trace.Assert(rec != null, "DocObsRec.Equals:A comparação deve ser com objectos do mesmo tipo.");

            // String == compares Observ by value, so two null observations count as equal.
            bool b = m_Tabela == rec.Tabela &&
            m_AIRec == rec.AIRec &&
            m_TpLin == rec.TpLin &&
            m_Linha == rec.Linha &&
            m_Observ == rec.Observ;
            
            return b;
        }
        #endregion
    } 
}
