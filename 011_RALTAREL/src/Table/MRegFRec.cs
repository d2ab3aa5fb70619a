/*
 * Holds one row with a short code and a text that its property cuts to 32 characters, keeping the
 * typed fields and the base class's m_values slots 0 and 1 in step in both directions.
 */
using System;
using RALTAREL.DB;

namespace RALTAREL.Table
{
    public class MRegFRec : Record
    {
        private short m_MRegF;
        private string m_Design;

        public MRegFRec( IColumnColletion columns ) : base( columns ) { }
        public MRegFRec( ) : base( new RALTAREL.Table.MRegF.Columns() ) { }
        public MRegFRec( IRecord rec ) : base( rec ) { }

        protected override void CopyFromFieldToArray()
        {
            m_values[0] = m_MRegF;
            m_values[1] = m_Design;
        }

        protected override void CopyFromArrayToField()
        {
            object obj = null;
            for( int i = 0; i < m_values.Length ; i++ )
            {
                obj = m_values[i] ;
                SetFieldValue( i, obj );
            }
        }

        protected override void SetFieldValue( int i , object obj )
        {
            if( obj == null ) obj = DBNull.Value;

            switch( ( RALTAREL.Table.MRegF.Columns.Number )i )
            {
            case RALTAREL.Table.MRegF.Columns.Number.MRegF:
                // Any non-null value is parsed from its text, so an int 7 or a string "7" both
                // give 7; a missing value becomes 0, and text outside the Int16 range throws.
                m_MRegF = ( obj == DBNull.Value )? (Int16)0 : Int16.Parse( obj.ToString() );
                break;
            case RALTAREL.Table.MRegF.Columns.Number.Design:
                m_Design = ( obj == DBNull.Value )? null : ( string )obj ;
                break;
            }
        }
        public override object Clone()
        {
            return new MRegFRec(this);
        }
        public Int16 MRegF
        {
            get { return m_MRegF; }
            set { m_MRegF = value; this.m_values[0] = value; }
        }
        public string Design
        {
            get { return m_Design; }
            // A 40-character text keeps its first 32 characters in the field and in m_values[1];
            // null is stored as null.
            set { if( value != null && value.Length > 32 ) value = value.Substring( 0, 32 ); m_Design = value; this.m_values[1] = value; }
        }
    }
}
