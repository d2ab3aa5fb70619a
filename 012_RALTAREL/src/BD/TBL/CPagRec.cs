/*
 * Holds one TBL_CPag row in memory as three fields and converts it to and from object arrays
 * ordered by CPag.Column.Number. SetValues reads a row array and turns null or DBNull into 0 or
 * null. GetValues writes the fields back in the same order. Copy, the copy constructor and Clone
 * duplicate all three fields, and Equals compares them by value.
 */
using System;
using System.Data.SqlServerCe;

namespace RALTAREL.BD.TBL
{
	/// <summary>
	/// Record: TBL_CPag
	/// Condições de Pagamento
	/// </summary>
	public class CPagRec : TableRecord
	{
        #region Members
            /// <summary>
            /// The field order mirrors CPag.Column.Number, which GetValues and SetValues use as
            /// indexes.
            /// </summary>
            private Int16 m_CPag;
            private String m_Design;
            private Int16 m_DiasPag;
        #endregion

		#region Properties
            /// <summary>
            /// CPag 
            /// </summary>
            public Int16 CPag
            {
                get { return m_CPag; }
                set 
                {
                    m_CPag = value;
                }
            }

            /// <summary>
            /// Design (Max: 32) NotNull
            /// </summary>
            public String Design
            {
                get { return m_Design; }
                set 
                {
                    // Longer values keep only their first 32 characters, so a 40-character string
                    // is stored as its first 32; null is stored as is.
                    if (value != null && value.Length > 32)			// MAXLEN_DESIGN=32
                        value = value.Substring(0, 32);

                    m_Design = value;
                }
            }

            /// <summary>
            /// DiasPag 
            /// </summary>
            public Int16 DiasPag
            {
                get { return m_DiasPag; }
                set 
                {
                    m_DiasPag = value;
                }
            }

            #endregion

            #region Public methods
            public CPagRec()
		    {
		    }

            public CPagRec(SqlCeUpdatableRecord rec)
		    {
                this.SetValues(rec);
		    }

            public CPagRec(CPagRec rec)
            {
                this.Copy(rec);
            }

            public override void Copy(object another)
            {
                // another must be a CPagRec; for any other type the as cast gives null, and the
                // field reads below then throw NullReferenceException.
                CPagRec p = another as CPagRec;

                    this.m_CPag = p.m_CPag;
                    this.m_Design = p.m_Design;
                    this.m_DiasPag = p.m_DiasPag;
            }

            /// <summary>
            /// rec[i] is matched to the column whose Number is i, and entries past index 2 are
            /// ignored; the return value is always FieldCount (3), even for a shorter array.
            /// </summary>
            public override int SetValues(object[] rec)
		    {
                object value = null;

                for (int i=0; i < rec.Length; i++)
                {
                    value = rec[i];

                    if (value == null)
                    {
                        value = DBNull.Value;
                    }

                    switch ((TBL.CPag.Column.Number)i)
                    {
                        case TBL.CPag.Column.Number.CPag:
                            // Parsing goes through ToString, so boxed shorts, ints and numeric
                            // strings all work; DBNull gives 0, while text that is not a number or
                            // is outside Int16's range throws.
                            this.CPag = (value == DBNull.Value) ? (Int16)0 : System.Int16.Parse(value.ToString());
                            break;

                        case TBL.CPag.Column.Number.Design:
                            // Writes the field directly, so the setter's 32-character truncation
                            // is skipped; a value that is not a string throws
                            // InvalidCastException.
                            this.m_Design = (value == DBNull.Value) ? null : (String)value;
                            break;

                        case TBL.CPag.Column.Number.DiasPag:
                            this.DiasPag = (value == DBNull.Value) ? (Int16)0 : System.Int16.Parse(value.ToString());
                            break;

                  }
                }

                return this.FieldCount;
            }

            #endregion

			#region ITableRecord
            /// <summary>
            /// The setter is empty, so assignments are ignored and the count always follows
            /// CPag.MAX_COLUMNS.
            /// </summary>
            public override int FieldCount
            {
                get { return TBL.CPag.MAX_COLUMNS; }
                protected set { }
            }

            public override string TableName
            {
                get { return TBL.CPag.NAME; }
                protected set { }
            }

            /// <summary>
            /// Returns a new array on each call; the shorts are boxed and Design may be null.
            /// </summary>
            public override object[] GetValues()
            {
                object[] values = new object[this.FieldCount];

                values[(int)TBL.CPag.Column.Number.CPag] = m_CPag;
                values[(int)TBL.CPag.Column.Number.Design] = m_Design;
                values[(int)TBL.CPag.Column.Number.DiasPag] = m_DiasPag;

                return values;
            }

			public override object Clone()
			{
				// Uses the copy constructor, so the clone gets the same three field values.
				return new CPagRec(this);
			}

			/// <summary>
			/// Returns 0 for every argument, so no record sorts before another.
			/// </summary>
			public override int CompareTo(object obj)
			{
                return 0;
			}
			#endregion // ITableRecord

			#region IEquatable
            public override bool Equals(ITableRecord other)
            {
                CPagRec p = other as CPagRec;
                // Trace.Assert reports a comparison with a record of another type.
                System.Diagnostics.Trace.Assert(p != null, "CPagRec.Equals:A comparação deve ser com objectos do mesmo tipo.");

                // Design is compared with string ==, which compares contents ordinally and treats
                // two nulls as equal.
                Boolean ret = (
                                (this.CPag == p.CPag) &&
                                (this.Design == p.Design) &&
                                (this.DiasPag == p.DiasPag) 
                              );

    			return ret;
            }
			#endregion // IEquatable
        }
}
