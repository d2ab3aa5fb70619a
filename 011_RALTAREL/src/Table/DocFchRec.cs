/*
 * Holds one row of the DocFch table as typed fields that are kept in step with the base Record's
 * m_values array, which is indexed by DocFch.Columns.Number. Loading runs CopyFromArrayToField,
 * which hands every array slot to SetFieldValue to be parsed into its field with no property
 * logic; CopyFromFieldToArray writes the fields back into the array. Most public setters pass the
 * backing field by reference to OnPropertyChanged and then write the new value into the matching
 * m_values slot. The five VAT slots form a chain: setting a rate TxIvaN or a base IvaIncidN
 * recomputes that slot's amount IvaValorN, which in turn recomputes TotDoc. Percentages are stored
 * scaled by 100, and dates are stored as long numbers with string Ex views.
 */
#region

using System;
using System.Globalization;
using RALTAREL.Docum;
using RALTAREL.Util;

#endregion

namespace RALTAREL.Table
{
    #region Class DocFch

    /// <summary>
    /// Classe que referencia um registo da Tabela DocFch, Valores como o preenchimento a Zero a Direita
    /// valor da taxa IVA organizado com 4 decimais, ou as datas no formato Longo (numero inteiro).
    /// </summary>
    public class DocFchRec : Record
    {
        #region Members

        private long m_AI_Doc;
        private long m_AI_Terc;
        /// <summary>
        /// Dates are kept as long numbers. The DtDocumEx, DtLimiteEx and SystemEntryDateEx getters
        /// read a value as a date only when its decimal text has exactly eight digits, so 0 reads
        /// back as null.
        /// </summary>
        private long m_DtDocum;
        private long m_DtLimite;
        private int m_NrArm;
        private long m_DocTipo;
        private long m_NrDoc;
        private short m_CPag;
        private short m_MExp;
        private short m_MPag;
        /// <summary>
        /// The five rates are stored as shorts scaled by 100 once they pass through the TxIvaN
        /// setters, so 23 is stored as 2300. Values loaded through SetFieldValue are stored exactly
        /// as read.
        /// </summary>
        private short m_TxIva0;
        private short m_TxIva1;
        private short m_TxIva2;
        private short m_TxIva3;
        private short m_TxIva4;
        /// <summary>
        /// The taxable base for each of the five VAT slots. The slot number matches TxIvaN and
        /// IvaValorN, and SetIvaValor(N) combines the three.
        /// </summary>
        private double m_IvaIncid0;
        private double m_IvaIncid1;
        private double m_IvaIncid2;
        private double m_IvaIncid3;
        private double m_IvaIncid4;
        /// <summary>
        /// The computed VAT amount for each slot. The public properties only allow it to be set
        /// privately, from SetIvaValor, or raw from SetFieldValue when loading.
        /// </summary>
        private double m_IvaValor0;
        private double m_IvaValor1;
        private double m_IvaValor2;
        private double m_IvaValor3;
        private double m_IvaValor4;
        /// <summary>
        /// The discount is stored with the same times-100 scaling as the VAT rates when it is set
        /// through Descnt.
        /// </summary>
        private short m_Descnt;
        private double m_TotBruto;
        private double m_TotDoc;
        /// <summary>
        /// The Obs setter truncates this to 20 characters, and the DigSign setter rejects more than
        /// 200. SetFieldValue applies neither limit.
        /// </summary>
        private string m_Obs;
        private string m_DigSign;
        private long m_SystemEntryDate;
        private long m_SystemEntryTime;
        private int m_DigSignVersion;
        /// <summary>
        /// Holds the raw image bytes. HasHandWriteSignature treats both null and an empty array as
        /// no signature.
        /// </summary>
        private byte[] m_HandSignImage;
        /// <summary>
        /// Any nonzero byte means the record is marked deleted; see IsDeleted.
        /// </summary>
        private byte m_Deleted;

        #endregion

        #region Constructors

        /// <summary>
        /// Builds the record over a caller-supplied column set. MovStock starts as true here and in
        /// the parameterless constructor.
        /// </summary>
        public DocFchRec( IColumnColletion columns )
            : base( columns )
        {
            MovStock = true;
        }

        /// <summary>
        /// Uses the default DocFch column set.
        /// </summary>
        public DocFchRec( ) : base( new DocFch.Columns( ) )
        {
            MovStock = true;
        }

        /// <summary>
        /// Copy constructor used by Clone. MovStock is copied only when the source is a DocFchRec.
        /// For any other IRecord, the auto-property keeps its default of false, unlike the other
        /// two constructors, which set it to true.
        /// </summary>
        public DocFchRec( IRecord rec )
            : base( rec )
        {
            // The 'as' cast yields null for records of another type, which skips the MovStock
            // copy.
            var correctRec = rec as DocFchRec;
            if( correctRec != null )
            {
                MovStock = correctRec.MovStock;
            }
        }

        #endregion

        #region Copy Private Members

        /// <summary>
        /// Writes every typed field into its slot of m_values, using the column enum as the index.
        /// Each of the 35 columns has one line, so a new column needs a line here and a case in
        /// SetFieldValue.
        /// </summary>
        protected override void CopyFromFieldToArray( )
        {
            m_values[ (int) DocFch.Columns.Number.AI_Doc ] = m_AI_Doc;
            m_values[ (int) DocFch.Columns.Number.AI_Terc ] = m_AI_Terc;
            m_values[ (int) DocFch.Columns.Number.DtDocum ] = m_DtDocum;
            m_values[ (int) DocFch.Columns.Number.DtLimite ] = m_DtLimite;
            m_values[ (int) DocFch.Columns.Number.NrArm ] = m_NrArm;
            m_values[ (int) DocFch.Columns.Number.DocTipo ] = m_DocTipo;
            m_values[ (int) DocFch.Columns.Number.NrDoc ] = m_NrDoc;
            m_values[ (int) DocFch.Columns.Number.CPag ] = m_CPag;
            m_values[ (int) DocFch.Columns.Number.MExp ] = m_MExp;
            m_values[ (int) DocFch.Columns.Number.MPag ] = m_MPag;
            m_values[ (int) DocFch.Columns.Number.TxIva0 ] = m_TxIva0;
            m_values[ (int) DocFch.Columns.Number.TxIva1 ] = m_TxIva1;
            m_values[ (int) DocFch.Columns.Number.TxIva2 ] = m_TxIva2;
            m_values[ (int) DocFch.Columns.Number.TxIva3 ] = m_TxIva3;
            m_values[ (int) DocFch.Columns.Number.TxIva4 ] = m_TxIva4;
            m_values[ (int) DocFch.Columns.Number.IvaIncid0 ] = m_IvaIncid0;
            m_values[ (int) DocFch.Columns.Number.IvaIncid1 ] = m_IvaIncid1;
            m_values[ (int) DocFch.Columns.Number.IvaIncid2 ] = m_IvaIncid2;
            m_values[ (int) DocFch.Columns.Number.IvaIncid3 ] = m_IvaIncid3;
            m_values[ (int) DocFch.Columns.Number.IvaIncid4 ] = m_IvaIncid4;
            m_values[ (int) DocFch.Columns.Number.IvaValor0 ] = m_IvaValor0;
            m_values[ (int) DocFch.Columns.Number.IvaValor1 ] = m_IvaValor1;
            m_values[ (int) DocFch.Columns.Number.IvaValor2 ] = m_IvaValor2;
            m_values[ (int) DocFch.Columns.Number.IvaValor3 ] = m_IvaValor3;
            m_values[ (int) DocFch.Columns.Number.IvaValor4 ] = m_IvaValor4;
            m_values[ (int) DocFch.Columns.Number.Descnt ] = m_Descnt;
            m_values[ (int) DocFch.Columns.Number.TotBruto ] = m_TotBruto;
            m_values[ (int) DocFch.Columns.Number.TotDoc ] = m_TotDoc;
            m_values[ (int) DocFch.Columns.Number.Obs ] = m_Obs;
            m_values[ (int) DocFch.Columns.Number.DigSign ] = m_DigSign;
            m_values[ (int) DocFch.Columns.Number.SystemEntryDate ] = m_SystemEntryDate;
            m_values[ (int) DocFch.Columns.Number.SystemEntryTime ] = m_SystemEntryTime;
            m_values[ (int) DocFch.Columns.Number.DigSignVersion ] = m_DigSignVersion;
            m_values[ (int) DocFch.Columns.Number.HandSignImage ] = m_HandSignImage;
            m_values[ (int) DocFch.Columns.Number.Deleted ] = m_Deleted;
        }

        /// <summary>
        /// Walks every slot of m_values in index order and lets SetFieldValue parse it into its
        /// field. This bypasses the property setters, so no rate scaling, truncation, rounding,
        /// IvaValor recomputation or change notification happens on load.
        /// </summary>
        protected override void CopyFromArrayToField( )
        {
            // Declared outside the loop and reused for each slot.
            object columnValue = null;

            for( int i = 0; i < m_values.Length; i++ )
            {
                columnValue = m_values[ i ];

                SetFieldValue( i, columnValue );
            }
        }

        #endregion

        #region Get(TypeReader) Private Members

        /// <summary>
        /// Converts one raw column value into its typed field. The index i is cast to the column
        /// enum, and an index with no matching case falls through the switch and changes nothing.
        /// </summary>
        protected override void SetFieldValue( int i, object obj )
        {
            // Null is folded into DBNull so that one check per case covers both.
            if( obj == null )
            {
                obj = DBNull.Value;
            }

            // The cast does not check range; unknown numbers simply match no case below.
            DocFch.Columns.Number index = (DocFch.Columns.Number) i;

            switch( index )
            {
                // Numeric columns go through ToString and then Parse, so any boxed numeric type is
                // accepted. A DBNull becomes 0, while text that does not parse makes Parse throw a
                // FormatException or OverflowException.
                case DocFch.Columns.Number.AI_Doc:
                    {
                        m_AI_Doc = obj == DBNull.Value ? 0 : long.Parse( obj.ToString( ) );
                        break;
                    }
                case DocFch.Columns.Number.AI_Terc:
                    {
                        m_AI_Terc = obj == DBNull.Value ? 0 : long.Parse( obj.ToString( ) );
                        break;
                    }
                case DocFch.Columns.Number.DtDocum:
                    {
                        m_DtDocum = obj == DBNull.Value ? 0 : long.Parse( obj.ToString( ) );
                        break;
                    }
                case DocFch.Columns.Number.DtLimite:
                    {
                        m_DtLimite = obj == DBNull.Value ? 0 : long.Parse( obj.ToString( ) );
                        break;
                    }
                case DocFch.Columns.Number.NrArm:
                    {
                        m_NrArm = obj == DBNull.Value ? 0 : int.Parse( obj.ToString( ) );
                        break;
                    }
                case DocFch.Columns.Number.DocTipo:
                    {
                        m_DocTipo = obj == DBNull.Value ? 0 : long.Parse( obj.ToString( ) );
                        break;
                    }
                case DocFch.Columns.Number.NrDoc:
                    {
                        m_NrDoc = obj == DBNull.Value ? 0 : long.Parse( obj.ToString( ) );
                        break;
                    }
                case DocFch.Columns.Number.CPag:
                    {
                        m_CPag = obj == DBNull.Value ? (short) 0 : short.Parse( obj.ToString( ) );
                        break;
                    }
                case DocFch.Columns.Number.MExp:
                    {
                        m_MExp = obj == DBNull.Value ? (short) 0 : short.Parse( obj.ToString( ) );
                        break;
                    }
                case DocFch.Columns.Number.MPag:
                    {
                        m_MPag = obj == DBNull.Value ? (short) 0 : short.Parse( obj.ToString( ) );
                        break;
                    }
                case DocFch.Columns.Number.TxIva0:
                    {
                        m_TxIva0 = obj == DBNull.Value ? (short) 0 : short.Parse( obj.ToString( ) );
                        break;
                    }
                case DocFch.Columns.Number.TxIva1:
                    {
                        m_TxIva1 = obj == DBNull.Value ? (short) 0 : short.Parse( obj.ToString( ) );
                        break;
                    }
                case DocFch.Columns.Number.TxIva2:
                    {
                        m_TxIva2 = obj == DBNull.Value ? (short) 0 : short.Parse( obj.ToString( ) );
                        break;
                    }
                case DocFch.Columns.Number.TxIva3:
                    {
                        m_TxIva3 = obj == DBNull.Value ? (short) 0 : short.Parse( obj.ToString( ) );
                        break;
                    }
                case DocFch.Columns.Number.TxIva4:
                    {
                        m_TxIva4 = obj == DBNull.Value ? (short) 0 : short.Parse( obj.ToString( ) );
                        break;
                    }
                case DocFch.Columns.Number.IvaIncid0:
                    {
                        // double.Parse without a culture argument uses the current thread culture
                        // to read the decimal separator of the value's ToString text.
                        m_IvaIncid0 = obj == DBNull.Value ? 0 : double.Parse( obj.ToString( ) );
                        break;
                    }
                case DocFch.Columns.Number.IvaIncid1:
                    {
                        m_IvaIncid1 = obj == DBNull.Value ? 0 : double.Parse( obj.ToString( ) );
                        break;
                    }
                case DocFch.Columns.Number.IvaIncid2:
                    {
                        m_IvaIncid2 = obj == DBNull.Value ? 0 : double.Parse( obj.ToString( ) );
                        break;
                    }
                case DocFch.Columns.Number.IvaIncid3:
                    {
                        m_IvaIncid3 = obj == DBNull.Value ? 0 : double.Parse( obj.ToString( ) );
                        break;
                    }
                case DocFch.Columns.Number.IvaIncid4:
                    {
                        m_IvaIncid4 = obj == DBNull.Value ? 0 : double.Parse( obj.ToString( ) );
                        break;
                    }
                case DocFch.Columns.Number.IvaValor0:
                    {
                        m_IvaValor0 = obj == DBNull.Value ? 0 : double.Parse( obj.ToString( ) );
                        break;
                    }
                case DocFch.Columns.Number.IvaValor1:
                    {
                        m_IvaValor1 = obj == DBNull.Value ? 0 : double.Parse( obj.ToString( ) );
                        break;
                    }
                case DocFch.Columns.Number.IvaValor2:
                    {
                        m_IvaValor2 = obj == DBNull.Value ? 0 : double.Parse( obj.ToString( ) );
                        break;
                    }
                case DocFch.Columns.Number.IvaValor3:
                    {
                        m_IvaValor3 = obj == DBNull.Value ? 0 : double.Parse( obj.ToString( ) );
                        break;
                    }
                case DocFch.Columns.Number.IvaValor4:
                    {
                        m_IvaValor4 = obj == DBNull.Value ? 0 : double.Parse( obj.ToString( ) );
                        break;
                    }
                case DocFch.Columns.Number.Descnt:
                    {
                        m_Descnt = obj == DBNull.Value ? (short) 0 : short.Parse( obj.ToString( ) );
                        break;
                    }
                case DocFch.Columns.Number.TotBruto:
                    {
                        m_TotBruto = obj == DBNull.Value ? 0 : double.Parse( obj.ToString( ) );
                        break;
                    }
                case DocFch.Columns.Number.TotDoc:
                    {
                        m_TotDoc = obj == DBNull.Value ? 0 : double.Parse( obj.ToString( ) );
                        break;
                    }
                case DocFch.Columns.Number.Obs:
                    {
                        // Text columns map DBNull to null instead of an empty string.
                        m_Obs = obj == DBNull.Value ? null : obj.ToString( );
                        break;
                    }
                case DocFch.Columns.Number.DigSign:
                    {
                        m_DigSign = obj == DBNull.Value ? null : obj.ToString( );
                        break;
                    }
                case DocFch.Columns.Number.SystemEntryDate:
                    {
                        m_SystemEntryDate = obj == DBNull.Value ? 0 : long.Parse( obj.ToString( ) );
                        break;
                    }
                case DocFch.Columns.Number.SystemEntryTime:
                    {
                        m_SystemEntryTime = obj == DBNull.Value ? 0 : long.Parse( obj.ToString( ) );
                        break;
                    }
                case DocFch.Columns.Number.DigSignVersion:
                    {
                        m_DigSignVersion = obj == DBNull.Value ? 0 : int.Parse( obj.ToString( ) );
                        break;
                    }
                case DocFch.Columns.Number.HandSignImage:
                    {
                        // The image column is cast directly, so any non-null value that is not a
                        // byte array throws an InvalidCastException.
                        m_HandSignImage = obj == DBNull.Value ? null : (byte[]) obj;
                        break;
                    }
                case DocFch.Columns.Number.Deleted:
                    {
                        m_Deleted = obj == DBNull.Value ? (byte) 0 : byte.Parse( obj.ToString( ) );
                        break;
                    }
            }
        }

        #endregion

        #region Clone

        /// <summary>
        /// Returns a new DocFchRec built by the copy constructor, so MovStock is carried over along
        /// with whatever the base copy constructor copies.
        /// </summary>
        public override object Clone( )
        {
            return new DocFchRec( this );
        }

        #endregion

        #region Public Properties

        public long AI_Doc
        {
            get { return m_AI_Doc; }
            set
            {
                m_AI_Doc = value;
            }
        }

        public long AI_Terc
        {
            get { return m_AI_Terc; }
            set
            {
                // OnPropertyChanged receives both the field and the new value by reference. This
                // setter writes the field nowhere else, and it then mirrors the value into
                // m_values so a later save sees it.
                OnPropertyChanged( "AI_Terc", ref m_AI_Terc, ref value );
                m_values[ (int) DocFch.Columns.Number.AI_Terc ] = value;
            }
        }

        public long DtDocum
        {
            get { return m_DtDocum; }
            set
            {
                OnPropertyChanged( "DtDocum", ref m_DtDocum, ref value );
                m_values[ (int) DocFch.Columns.Number.DtDocum ] = value;
            }
        }

        /// <summary>
        /// Presents DtDocum as text in the yyyy_MM_dd format produced by DateExtention.FmtToString.
        /// </summary>
        public string DtDocumEx
        {
            get
            {
                // The eight-character check guards ParseExact. For example, a stored 0 has the
                // text "0", length 1, so the getter returns null instead of throwing.
                if( m_DtDocum.ToString( ).Length == 8 )
                {
                    return
                        DateTime.ParseExact( m_DtDocum.ToString( ), Date.AllowableFormats, CultureInfo.InvariantCulture, DateTimeStyles.None ).ToString( DateExtention.FmtToString( Date.Format.Fmt.yyyy_MM_dd ) );
                }
                return null;
            }
            set
            {
                // ParseExact throws a FormatException when the text matches none of
                // Date.AllowableFormats, and an ArgumentNullException for null.
                var resultado = DateTime.ParseExact( value, Date.AllowableFormats, CultureInfo.InvariantCulture, DateTimeStyles.None );
                // Assigns through the DtDocum property rather than the field, so the long value
                // gets its own notification and m_values update before DtDocumEx is raised.
                DtDocum = Date.ToLong( resultado.Year, resultado.Month, resultado.Day );
                OnPropertyChanged( "DtDocumEx" );
            }
        }

        public long DtLimite
        {
            get { return m_DtLimite; }
            set
            {
                OnPropertyChanged( "DtLimite", ref m_DtLimite, ref value );
                m_values[ (int) DocFch.Columns.Number.DtLimite ] = value;
            }
        }

        /// <summary>
        /// Same conversion as DtDocumEx, applied to DtLimite.
        /// </summary>
        public string DtLimiteEx
        {
            get
            {
                if( m_DtLimite.ToString( ).Length == 8 )
                {
                    return
                        DateTime.ParseExact( m_DtLimite.ToString( ), Date.AllowableFormats, CultureInfo.InvariantCulture, DateTimeStyles.None ).ToString( DateExtention.FmtToString( Date.Format.Fmt.yyyy_MM_dd ) );
                }
                return null;
            }
            set
            {
                // Invalid text throws here before DtLimite is touched, so a failed set leaves the
                // old date in place.
                var resultado = DateTime.ParseExact( value, Date.AllowableFormats, CultureInfo.InvariantCulture, DateTimeStyles.None );
                DtLimite = Date.ToLong( resultado.Year, resultado.Month, resultado.Day );
                OnPropertyChanged( "DtLimiteEx" );
            }
        }

        public int NrArm
        {
            get { return m_NrArm; }
            set
            {
                OnPropertyChanged( "NrArm", ref m_NrArm, ref value );
                m_values[ (int) DocFch.Columns.Number.NrArm ] = value;
            }
        }

        public long DocTipo
        {
            get { return m_DocTipo; }
            set
            {
                OnPropertyChanged( "DocTipo", ref m_DocTipo, ref value );
                m_values[ (int) DocFch.Columns.Number.DocTipo ] = value;
            }
        }

        /// <summary>
        /// Read-only view of the document type. The long is cast to uint before Docum.Decode, so
        /// only the low 32 bits reach the decoder.
        /// </summary>
        public string DocTipoEx
        {
            get { return Docum.Docum.Decode( (uint) m_DocTipo ); }
        }

        public long NrDoc
        {
            get { return m_NrDoc; }
            set
            {
                OnPropertyChanged( "NrDoc", ref m_NrDoc, ref value );
                m_values[ (int) DocFch.Columns.Number.NrDoc ] = value;
            }
        }

        public short CPag
        {
            get { return m_CPag; }
            set
            {
                OnPropertyChanged( "CPag", ref m_CPag, ref value );
                m_values[ (int) DocFch.Columns.Number.CPag ] = value;
            }
        }

        public short MExp
        {
            get { return m_MExp; }
            set
            {
                OnPropertyChanged( "MExp", ref m_MExp, ref value );
                m_values[ (int) DocFch.Columns.Number.MExp ] = value;
            }
        }

        public short MPag
        {
            get { return m_MPag; }
            set
            {
                OnPropertyChanged( "MPag", ref m_MPag, ref value );
                m_values[ (int) DocFch.Columns.Number.MPag ] = value;
            }
        }

        /// <summary>
        /// First VAT rate, stored scaled by 100.
        /// </summary>
        public short TxIva0
        {
            get { return m_TxIva0; }
            set
            {
                // Any value up to 100, including zero and negatives, is taken as a whole
                // percentage and multiplied by 100: 23 becomes 2300 and 100 becomes 10000. A value
                // above 100 is kept as given, so 2300 stays 2300. The largest result, 10000, still
                // fits in a short.
                value = value <= 100 ? (short) ( value * 100 ) : value;
                OnPropertyChanged( "TxIva0", ref m_TxIva0, ref value );
                m_values[ (int) DocFch.Columns.Number.TxIva0 ] = value;
                // Recomputes IvaValor0 right after the rate changes. That also recomputes TotDoc,
                // so the rate, amount and total stay consistent.
                SetIvaValor( 0 );
            }
        }

        /// <summary>
        /// Converts the stored rate with Calc.GetPrct in both directions. The setter routes through
        /// TxIva0, so the result also passes the up-to-100 scaling rule and the IvaValor0
        /// recomputation.
        /// </summary>
        public double TxIva0Ex
        {
            get { return Calc.GetPrct( TxIva0 ); }
            set
            {
                TxIva0 = Calc.GetPrct( value );
                OnPropertyChanged( "TxIva0Ex" );
            }
        }

        public short TxIva1
        {
            get { return m_TxIva1; }
            set
            {
                // Same scaling rule as TxIva0: values of 100 or less are multiplied by 100, and
                // larger values are kept.
                value = value <= 100 ? (short) ( value * 100 ) : value;
                OnPropertyChanged( "TxIva1", ref m_TxIva1, ref value );
                m_values[ (int) DocFch.Columns.Number.TxIva1 ] = value;
                // Keeps slot 1's amount and the document total in step with the new rate.
                SetIvaValor( 1 );
            }
        }

        public double TxIva1Ex
        {
            get { return Calc.GetPrct( TxIva1 ); }
            set
            {
                TxIva1 = Calc.GetPrct( value );
                OnPropertyChanged( "TxIva1Ex" );
            }
        }

        public short TxIva2
        {
            get { return m_TxIva2; }
            set
            {
                value = value <= 100 ? (short) ( value * 100 ) : value;
                OnPropertyChanged( "TxIva2", ref m_TxIva2, ref value );
                m_values[ (int) DocFch.Columns.Number.TxIva2 ] = value;
                // Recomputes slot 2 only; the other slots keep their amounts.
                SetIvaValor( 2 );
            }
        }

        public double TxIva2Ex
        {
            get { return Calc.GetPrct( TxIva2 ); }
            set
            {
                TxIva2 = Calc.GetPrct( value );
                OnPropertyChanged( "TxIva2Ex" );
            }
        }

        public short TxIva3
        {
            get { return m_TxIva3; }
            set
            {
                value = value <= 100 ? (short) ( value * 100 ) : value;
                OnPropertyChanged( "TxIva3", ref m_TxIva3, ref value );
                m_values[ (int) DocFch.Columns.Number.TxIva3 ] = value;
                // Recomputes slot 3's amount and, through it, TotDoc.
                SetIvaValor( 3 );
            }
        }

        public double TxIva3Ex
        {
            get { return Calc.GetPrct( TxIva3 ); }
            set
            {
                TxIva3 = Calc.GetPrct( value );
                OnPropertyChanged( "TxIva3Ex" );
            }
        }

        public short TxIva4
        {
            get { return m_TxIva4; }
            set
            {
                value = value <= 100 ? (short) ( value * 100 ) : value;
                OnPropertyChanged( "TxIva4", ref m_TxIva4, ref value );
                m_values[ (int) DocFch.Columns.Number.TxIva4 ] = value;
                // Recomputes slot 4's amount and, through it, TotDoc.
                SetIvaValor( 4 );
            }
        }

        public double TxIva4Ex
        {
            get { return Calc.GetPrct( TxIva4 ); }
            set
            {
                TxIva4 = Calc.GetPrct( value );
                OnPropertyChanged( "TxIva4Ex" );
            }
        }

        /// <summary>
        /// Taxable base for slot 0. It is rounded with Numbers.Round on read and on write, using
        /// the Valor decimal setting.
        /// </summary>
        public double IvaIncid0
        {
            get { return Numbers.Round( m_IvaIncid0, Numbers.NrDecimaisEnum.Valor ); }
            set
            {
                // Rounding before OnPropertyChanged means the stored field, m_values and the
                // recomputed IvaValor0 all use the same rounded base.
                value = Numbers.Round( value, Numbers.NrDecimaisEnum.Valor );
                OnPropertyChanged( "IvaIncid0", ref m_IvaIncid0, ref value );
                m_values[ (int) DocFch.Columns.Number.IvaIncid0 ] = value;
                // A new base changes the VAT amount, so slot 0 is recomputed and TotDoc follows.
                SetIvaValor( 0 );
            }
        }

        public double IvaIncid1
        {
            get { return Numbers.Round( m_IvaIncid1, Numbers.NrDecimaisEnum.Valor ); }
            set
            {
                value = Numbers.Round( value, Numbers.NrDecimaisEnum.Valor );
                OnPropertyChanged( "IvaIncid1", ref m_IvaIncid1, ref value );
                m_values[ (int) DocFch.Columns.Number.IvaIncid1 ] = value;
                // Recomputes slot 1's VAT amount from the rounded base.
                SetIvaValor( 1 );
            }
        }

        public double IvaIncid2
        {
            get { return Numbers.Round( m_IvaIncid2, Numbers.NrDecimaisEnum.Valor ); }
            set
            {
                value = Numbers.Round( value, Numbers.NrDecimaisEnum.Valor );
                OnPropertyChanged( "IvaIncid2", ref m_IvaIncid2, ref value );
                m_values[ (int) DocFch.Columns.Number.IvaIncid2 ] = value;
                // Recomputes slot 2's VAT amount from the rounded base.
                SetIvaValor( 2 );
            }
        }

        public double IvaIncid3
        {
            get { return Numbers.Round( m_IvaIncid3, Numbers.NrDecimaisEnum.Valor ); }
            set
            {
                value = Numbers.Round( value, Numbers.NrDecimaisEnum.Valor );
                OnPropertyChanged( "IvaIncid3", ref m_IvaIncid3, ref value );
                m_values[ (int) DocFch.Columns.Number.IvaIncid3 ] = value;
                // Recomputes slot 3's VAT amount from the rounded base.
                SetIvaValor( 3 );
            }
        }

        public double IvaIncid4
        {
            get { return Numbers.Round( m_IvaIncid4, Numbers.NrDecimaisEnum.Valor ); }
            set
            {
                value = Numbers.Round( value, Numbers.NrDecimaisEnum.Valor );
                OnPropertyChanged( "IvaIncid4", ref m_IvaIncid4, ref value );
                m_values[ (int) DocFch.Columns.Number.IvaIncid4 ] = value;
                // Recomputes slot 4's VAT amount from the rounded base.
                SetIvaValor( 4 );
            }
        }

        /// <summary>
        /// The computed VAT amount for slot 0. The setter is private, so outside code changes it
        /// only through TxIva0, TxIva0Ex or IvaIncid0.
        /// </summary>
        public double IvaValor0
        {
            get { return Numbers.Round( m_IvaValor0, Numbers.NrDecimaisEnum.Valor ); }
            private set
            {
                value = Numbers.Round( value, Numbers.NrDecimaisEnum.Valor );
                OnPropertyChanged( "IvaValor0", ref m_IvaValor0, ref value );
                m_values[ (int) DocFch.Columns.Number.IvaValor0 ] = value;
                // Every amount change triggers a full TotDoc recomputation from all five slots.
                SetTotalDoc( );
            }
        }

        public double IvaValor1
        {
            get { return Numbers.Round( m_IvaValor1, Numbers.NrDecimaisEnum.Valor ); }
            private set
            {
                value = Numbers.Round( value, Numbers.NrDecimaisEnum.Valor );
                OnPropertyChanged( "IvaValor1", ref m_IvaValor1, ref value );
                m_values[ (int) DocFch.Columns.Number.IvaValor1 ] = value;
                // TotDoc is rebuilt from the raw fields, so the newly rounded amount is already
                // included.
                SetTotalDoc( );
            }
        }

        public double IvaValor2
        {
            get { return Numbers.Round( m_IvaValor2, Numbers.NrDecimaisEnum.Valor ); }
            private set
            {
                value = Numbers.Round( value, Numbers.NrDecimaisEnum.Valor );
                OnPropertyChanged( "IvaValor2", ref m_IvaValor2, ref value );
                m_values[ (int) DocFch.Columns.Number.IvaValor2 ] = value;
                SetTotalDoc( );
            }
        }

        public double IvaValor3
        {
            get { return Numbers.Round( m_IvaValor3, Numbers.NrDecimaisEnum.Valor ); }
            private set
            {
                value = Numbers.Round( value, Numbers.NrDecimaisEnum.Valor );
                OnPropertyChanged( "IvaValor3", ref m_IvaValor3, ref value );
                m_values[ (int) DocFch.Columns.Number.IvaValor3 ] = value;
                SetTotalDoc( );
            }
        }

        public double IvaValor4
        {
            get { return Numbers.Round( m_IvaValor4, Numbers.NrDecimaisEnum.Valor ); }
            private set
            {
                value = Numbers.Round( value, Numbers.NrDecimaisEnum.Valor );
                OnPropertyChanged( "IvaValor4", ref m_IvaValor4, ref value );
                m_values[ (int) DocFch.Columns.Number.IvaValor4 ] = value;
                SetTotalDoc( );
            }
        }

        /// <summary>
        /// Discount percentage, stored with the same scaling rule as the VAT rates: 10 becomes
        /// 1000, while 1500 stays 1500.
        /// </summary>
        public short Descnt
        {
            get { return m_Descnt; }
            set
            {
                value = value <= 100 ? (short) ( value * 100 ) : value;
                OnPropertyChanged( "Descnt", ref m_Descnt, ref value );
                m_values[ (int) DocFch.Columns.Number.Descnt ] = value;
            }
        }

        public double DescntEx
        {
            get { return Calc.GetPrct( Descnt ); }
            // The converted value goes through the Descnt setter, so it is scaled again when it is
            // 100 or less.
            set
            {
                short descnt = Calc.GetPrct( value );
                // A converted result of exactly 100 is replaced by 1, which the Descnt setter then
                // scales to 100. Any other result from 0 to 100, such as 50, becomes 5000.
                Descnt = descnt == 100 ? (short) 1 : descnt;
                OnPropertyChanged( "DescntEx" );
            }
        }

        /// <summary>
        /// Gross total, rounded to two decimals with Math.Round's default midpoint-to-even rule.
        /// Nothing in this record derives TotBruto from other fields or feeds it into TotDoc.
        /// </summary>
        public double TotBruto
        {
            get { return Math.Round( m_TotBruto, 2 ); }
            set
            {
                value = Math.Round( value, 2 );
                OnPropertyChanged( "TotBruto", ref m_TotBruto, ref value );
                m_values[ (int) DocFch.Columns.Number.TotBruto ] = value;
            }
        }

        /// <summary>
        /// Document total. Its only writer in this record is SetTotalDoc, apart from the raw load
        /// in SetFieldValue.
        /// </summary>
        public double TotDoc
        {
            get { return Math.Round( m_TotDoc, 2 ); }
            private set
            {
                value = Math.Round( value, 2 );
                OnPropertyChanged( "TotDoc", ref m_TotDoc, ref value );
                m_values[ (int) DocFch.Columns.Number.TotDoc ] = value;
            }
        }

        public string Obs
        {
            get { return m_Obs; }
            set
            {
                // Text longer than 20 characters is cut to its first 20 without error. For
                // example, a 25-character note keeps characters 0 to 19, and null is stored as
                // null.
                if( value != null && value.Length > 20 )
                {
                    value = value.Substring( 0, 20 );
                }
                OnPropertyChanged( "Obs", ref m_Obs, ref value );
                m_values[ (int) DocFch.Columns.Number.Obs ] = value;
            }
        }

        public string DigSign
        {
            get { return m_DigSign; }
            set
            {
                // Unlike Obs, an over-long signature is rejected rather than truncated. Exactly
                // 200 characters is accepted, and 201 throws before any state changes.
                if( value != null && value.Length > 200 )
                {
                    throw new IndexOutOfRangeException( "DocFch.DigSign: O tamanho máximo para a assinatura digital é " + (short) 200 );
                }

                OnPropertyChanged( "DigSign", ref m_DigSign, ref value );
                m_values[ (int) DocFch.Columns.Number.DigSign ] = value;
            }
        }

        public long SystemEntryDate
        {
            get { return m_SystemEntryDate; }
            set
            {
                OnPropertyChanged( "SystemEntryDate", ref m_SystemEntryDate, ref value );
                m_values[ (int) DocFch.Columns.Number.SystemEntryDate ] = value;
            }
        }

        /// <summary>
        /// Text view of SystemEntryDate. It returns null unless the stored number has eight digits.
        /// </summary>
        public string SystemEntryDateEx
        {
            get
            {
                if( m_SystemEntryDate.ToString( ).Length == 8 )
                {
                    return
                        DateTime.ParseExact( m_SystemEntryDate.ToString( ), Date.AllowableFormats, CultureInfo.InvariantCulture, DateTimeStyles.None ).ToString( DateExtention.FmtToString( Date.Format.Fmt.yyyy_MM_dd ) );
                }
                return null;
            }
            set
            {
                // Invalid text throws before SystemEntryDate is assigned.
                var resultado = DateTime.ParseExact( value, Date.AllowableFormats, CultureInfo.InvariantCulture, DateTimeStyles.None );
                SystemEntryDate = Date.ToLong( resultado.Year, resultado.Month, resultado.Day );
                OnPropertyChanged( "SystemEntryDateEx" );
            }
        }

        /// <summary>
        /// Stored as a long; this record applies no conversion to it.
        /// </summary>
        public long SystemEntryTime
        {
            get { return m_SystemEntryTime; }
            set
            {
                OnPropertyChanged( "SystemEntryTime", ref m_SystemEntryTime, ref value );
                m_values[ (int) DocFch.Columns.Number.SystemEntryTime ] = value;
            }
        }

        public int DigSignVersion
        {
            get { return m_DigSignVersion; }
            set
            {
                OnPropertyChanged( "DigSignVersion", ref m_DigSignVersion, ref value );
                m_values[ (int) DocFch.Columns.Number.DigSignVersion ] = value;
            }
        }

        public byte[] HandSignImage
        {
            get { return m_HandSignImage; }
            // This setter stores the array reference itself in both the field and m_values.
            set
            {
                m_HandSignImage = value;
                m_values[ (int) DocFch.Columns.Number.HandSignImage ] = value;
            }
        }

        /// <summary>
        /// Este campo serve para identificar se um registo está activo ou não.
        /// </summary>
        public byte Deleted
        {
            get { return m_Deleted; }
            set
            {
                // Use IsDeleted to test the flag; any nonzero value counts as deleted.
                OnPropertyChanged( "Deleted", ref m_Deleted, ref value );
                m_values[ (int) DocFch.Columns.Number.Deleted ] = value;
            }
        }

        /// <summary>
        /// Plain flag with no column in m_values, so it is neither loaded nor saved by the array
        /// copy methods. The constructors give it its starting value.
        /// </summary>
        public bool MovStock { get; set; }

        #endregion

        #region Private Methods

        /// <summary>
        /// Computes the VAT amount for slot v as rate percentage times 0.01 times base. For
        /// example, if TxIva0Ex returns 23 and IvaIncid0 is 100, then IvaValor0 = 23 × 0.01 × 100 =
        /// 23. The private IvaValor setter then rounds it and recomputes TotDoc.
        /// </summary>
        private double SetIvaValor( int v )
        {
            switch( v )
            {
                case 0:
                    {
                        // Reads the rate and base through their properties, so the base is already
                        // rounded and the rate has passed through Calc.GetPrct.
                        return IvaValor0 = TxIva0Ex*0.01*IvaIncid0;
                    }
                case 1:
                    {
                        return IvaValor1 = TxIva1Ex*0.01*IvaIncid1;
                    }
                case 2:
                    {
                        return IvaValor2 = TxIva2Ex*0.01*IvaIncid2;
                    }
                case 3:
                    {
                        return IvaValor3 = TxIva3Ex*0.01*IvaIncid3;
                    }
                case 4:
                    {
                        return IvaValor4 = TxIva4Ex*0.01*IvaIncid4;
                    }
                // Slot numbers outside 0 to 4 change nothing and return 0. The callers in this
                // record pass only 0 to 4.
                default:
                    {
                        return 0;
                    }
            }
        }

        /// <summary>
        /// Sums the five bases and five VAT amounts from the raw fields and assigns the result
        /// through the private TotDoc setter, which rounds it to two decimals. For example, bases
        /// 100 and 50 with amounts 23 and 6.5 give 179.5.
        /// </summary>
        private double SetTotalDoc( )
        {
            return TotDoc = m_IvaIncid0 + m_IvaValor0 + m_IvaIncid1 + m_IvaValor1 + m_IvaIncid2 + m_IvaValor2 + m_IvaIncid3 + m_IvaValor3 + m_IvaIncid4 + m_IvaValor4;
        }

        #endregion

        #region Public Methods || Funtions

        /// <summary>
        /// Retorna o Total Liquido Sem Iva do Documento
        /// </summary>
        public double TotLiquido
        {
            // Sums the raw base fields without rounding. Unlike TotDoc, it excludes the VAT
            // amounts.
            get { return m_IvaIncid0 + m_IvaIncid1 + m_IvaIncid2 + m_IvaIncid3 + m_IvaIncid4; }
        }

        /// <summary>
        /// Devolve se o Documento tem Assinatura Manuscrita
        /// </summary>
        public bool HasHandWriteSignature( )
        {
            // Reports false for both a null array and an empty one.
            return !( m_HandSignImage == null || m_HandSignImage.Length <= 0 );
        }

        /// <summary>
        /// Devolve se o Documento tem Assinatura Digital
        /// </summary>
        public bool HasDigitalSignature( )
        {
            // Reports false for both null and an empty string.
            return !string.IsNullOrEmpty( m_DigSign );
        }

        public bool IsDeleted( )
        {
            // Any nonzero byte counts as deleted, not just 1.
            return m_Deleted != 0x00;
        }

        /// <summary>
        /// Devolve se o Documento tem Associado Conta-Corrente
        /// </summary>
        public bool HasCCorrente( )
        {
            // Only checks that a document type is set; the type's value is not inspected.
            return m_DocTipo != 0;
        }

        /// <summary>
        /// Devolve se o Documento tem Total Solicitado
        /// </summary>
        public bool HasTotalDoc( )
        {
            // Uses the rounded TotDoc, so zero and negative totals both report false.
            return TotDoc > 0;
        }

        /// <summary>
        /// Devolve o Código Verificador da Assinatura Digital, para evitar passar a Assinatura Digital por
        /// texto no QR Code, por questões de comprimento.
        /// Na posição [0].[11].[21].[31]
        /// </summary>
        public string SignatureVar( )
        {
            // Stays null when there is no digital signature, and null is what the method returns
            // then.
            string crc = null;
            if( !string.IsNullOrEmpty( m_DigSign ) )
            {
                // Joins the characters at positions 0, 11, 21 and 31. The signature therefore
                // needs at least 32 characters, and a shorter non-empty signature makes the string
                // indexer throw an IndexOutOfRangeException.
                crc = string.Format( "{0}{1}{2}{3}", m_DigSign[ 0 ], m_DigSign[ 11 ], m_DigSign[ 21 ], m_DigSign[ 31 ] );
            }

            return crc;
        }

        #endregion
    }

    #endregion
}
