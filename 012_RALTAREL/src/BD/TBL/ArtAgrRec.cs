/*
 * Holds one row of the TBL_StkAgr table in memory as six typed fields and converts it to and from
 * the positional object arrays used for SQL Server CE records. The inherited
 * SetValues(SqlCeUpdatableRecord) copies a database row into an array and passes it to
 * SetValues(object[]), which writes the backing fields directly. GetValues() builds the array back
 * in ArtAgr.Column.Number order. In this class, only the property setters raise PropertyChanged
 * and check the 25-character limit on NrSerie and Lote.
 */
using System;
using System.Diagnostics;
using System.Data.SqlServerCe;

namespace RALTAREL.BD.TBL
{
    /// <summary>
    /// Implementação do registo da tabela <c>TBL_StkAgr</c>.
    /// </summary>
    public class ArtAgrRec : TableRecord
    {
        /// <summary>
        /// Public aliases of three ArtAgr column names, so callers can name the AI_Art, DtVal and
        /// NrSerie columns through this record type.
        /// </summary>
        public const string CampoAI_Art = ArtAgr.Column.Name.AI_Art, CampoDtVal = ArtAgr.Column.Name.DtVal, CampoNrSerie = ArtAgr.Column.Name.NrSerie;
        /// <summary>
        /// SetValues and Copy write these backing fields directly, which skips the setters' length
        /// checks and change events.
        /// </summary>
        private Int64 m_AI_Agr;
        private Int64 m_AI_Art;
        private String m_NrSerie;
        private String m_Lote;
        private Int64 m_DtVal;
        private double m_Qtd;

        /// <summary>
        /// Construtor.
        /// </summary>
        public ArtAgrRec() { }

        /// <summary>
        /// Construtor do objecto que deve receber um registo do tipo <see cref="SqlCeUpdatableRecord"/>.
        /// </summary>
        public ArtAgrRec(SqlCeUpdatableRecord rec)
        {
            // Goes through TableRecord.SetValues(SqlCeUpdatableRecord), which copies the row into
            // an array of rec.FieldCount items and calls SetValues(object[]) below.
            SetValues(rec);
        }

        /// <summary>
        /// Construtor do objecto que deve receber um registo deste objecto.
        /// </summary>
        public ArtAgrRec(ArtAgrRec rec)
        {
            Copy(rec);
        }

        #region Interface IOBJDB

        public override void Copy(object another)
        {
            // another must be an ArtAgrRec; any other type makes the cast yield null, and the next
            // line throws NullReferenceException.
            ArtAgrRec rec = another as ArtAgrRec;
            m_AI_Agr = rec.AI_Agr;
            m_AI_Art = rec.AI_Art;
            m_NrSerie = rec.NrSerie;
            m_Lote = rec.Lote;
            m_DtVal = rec.DtVal;
            m_Qtd = rec.Qtd;
        }

        public override int SetValues(object[] rec)
        {
            object rd = null;

            // Only the given elements are read, so a shorter array leaves the later fields with
            // their previous values. Indices with no matching ArtAgr.Column.Number case fall to
            // default and are ignored.
            for (int i = 0; i < rec.Length; i++)
            {
                rd = rec[i];

                // A C# null and DBNull.Value are treated alike, so a missing value becomes 0 for
                // numbers and null for strings.
                if (rd == null)
                    rd = DBNull.Value;

                switch ((ArtAgr.Column.Number)i)
                {
                    case ArtAgr.Column.Number.AI_Agr:
                        // Numeric columns are parsed from the value's text, so a boxed int is
                        // accepted as well as a long. Text that is not an integer throws
                        // FormatException.
                        m_AI_Agr = (rd == DBNull.Value ? Int64.Parse("0") : Int64.Parse(rd.ToString()));
                        break;
                    case ArtAgr.Column.Number.AI_Art:
                        m_AI_Art = (rd == DBNull.Value ? Int64.Parse("0") : Int64.Parse(rd.ToString()));
                        break;
                    case ArtAgr.Column.Number.NrSerie:
                        // A value that is not a string throws InvalidCastException here, and no
                        // length check applies on this path.
                        m_NrSerie = (rd == DBNull.Value ? null : (string)rd);
                        break;
                    case ArtAgr.Column.Number.Lote:
                        m_Lote = (rd == DBNull.Value ? null : (string)rd);
                        break;
                    case ArtAgr.Column.Number.DtVal:
                        m_DtVal = (rd == DBNull.Value ? Int64.Parse("0") : Int64.Parse(rd.ToString()));
                        break;
                    case ArtAgr.Column.Number.Qtd:
                        m_Qtd = (rd == DBNull.Value ? Double.Parse("0") : Double.Parse(rd.ToString()));
                        break;
                    default:
                        break;
                }
            }
            return FieldCount;
        }

        public override int FieldCount
        {
            // Fixed at six. GetValues sizes its array with it, so it must exceed every
            // ArtAgr.Column.Number index written there, and the protected setter discards
            // assignments.
            get { return 6; }
            protected set { }
        }

        public override string TableName
        {
            get { return "TBL_StkAgr"; }
            protected set { }
        }

        #endregion Interface IOBJDB

        #region Campos

        // *** AI_Agr ***
        /// <summary>
        /// PK - Assistant identifier.
        /// </summary>
        public Int64 AI_Agr
        {
            get { return m_AI_Agr; }
            // The event is raised only when the value differs. The old value is kept in val so
            // OnPropertyChanged can compare it, and with no subscribers it just returns. The other
            // setters follow the same pattern.
            set { if (m_AI_Agr != value) { Int64 val = m_AI_Agr; m_AI_Agr = value; OnPropertyChanged("AI_Agr", ref val, ref m_AI_Agr); } }
        }
        // *** FIM AI_Agr ***



        // *** AI_Art ***
        /// <summary>
        /// Assistant identifier que indica o artigo agregado.
        /// </summary>
        public Int64 AI_Art
        {
            get { return m_AI_Art; }
            set { if (m_AI_Art != value) { Int64 val = m_AI_Art; m_AI_Art = value; OnPropertyChanged("AI_Art", ref val, ref m_AI_Art); } }
        }
        // *** FIM AI_Art ***



        // *** NrSerie ***
        /// <summary>
        /// Número de série do artigo.
        /// </summary>
        public String NrSerie
        {
            get { return m_NrSerie; }
            set
            {
                // Checked before assigning, so a 26-character value throws
                // IndexOutOfRangeException and leaves the field unchanged; null and exactly 25
                // characters pass.
                if ((value != null) && (value.Length > 25))
                    throw new IndexOutOfRangeException("ArtAgrRec.Lote:O tamanho máximo do número de série é " + (short)25);
                if (m_NrSerie != value) { string val = m_NrSerie; m_NrSerie = value; OnPropertyChanged("NrSerie", ref val, ref m_NrSerie); }
            }

        }
        // *** FIM NrSerie ***



        // *** Lote ***
        /// <summary>
        /// Lote do artigo.
        /// </summary>
        public String Lote
        {
            get { return m_Lote; }
            set
            {
                // Same 25-character limit as NrSerie, enforced only when assigning through this
                // property.
                if ((value != null) && (value.Length > 25))
                    throw new IndexOutOfRangeException("ArtAgrRec.Lote:O tamanho máximo do lote é " + (short)25);
                if (m_Lote != value) { string val = m_Lote; m_Lote = value; OnPropertyChanged("Lote", ref val, ref m_Lote); }
            }

        }
        // *** FIM Lote ***



        // *** DtVal ***
        /// <summary>
        /// Data de validade. Unix Epoch. Time in milliseconds since January 1, 1970.
        /// </summary>
        public Int64 DtVal
        {
            get { return m_DtVal; }
            set { if (m_DtVal != value) { Int64 val = m_DtVal; m_DtVal = value; OnPropertyChanged("DtVal", ref val, ref m_DtVal); } }
        }
        // *** FIM DtVal ***



        // *** Qtd ***
        /// <summary>
        /// Quantidade (número de artigos) agregado. Precision(11,3)
        /// </summary>
        public Double Qtd
        {
            get { return m_Qtd; }
            set { if (m_Qtd != value) { Double val = m_Qtd; m_Qtd = value; OnPropertyChanged("Qtd", ref val, ref m_Qtd); } }
        }
        // *** FIM Qtd ***

        # endregion Campos

        #region Interface ITableRecord
        public override object[] GetValues()
        {
            // Each slot is filled at its ArtAgr.Column.Number index, so the array follows the
            // table's column order. This class never sets AutoIncIndex, so it stays -1 and the
            // inherited GetValues(SqlCeUpdatableRecord) passes all six values to the row.
            object[] values = new object[FieldCount];
            // *** AI_Agr ***
            values[(int)ArtAgr.Column.Number.AI_Agr] = m_AI_Agr;
            // *** FIM AI_Agr ***

            // *** AI_Art ***
            values[(int)ArtAgr.Column.Number.AI_Art] = m_AI_Art;
            // *** FIM AI_Art ***

            // *** NrSerie ***
            values[(int)ArtAgr.Column.Number.NrSerie] = m_NrSerie;
            // *** FIM NrSerie ***

            // *** Lote ***
            values[(int)ArtAgr.Column.Number.Lote] = m_Lote;
            // *** FIM Lote ***

            // *** DtVal ***
            values[(int)ArtAgr.Column.Number.DtVal] = m_DtVal;
            // *** FIM DtVal ***

            // *** Qtd ***
            values[(int)ArtAgr.Column.Number.Qtd] = m_Qtd;
            // *** FIM Qtd ***

            return values;
        }

        #endregion Interface ITableRecord

        #region Interface ICloneable

        /// <summary>
        /// Cria uma cópia deste objecto.
        /// </summary>
        public override object Clone()
        {
            // Built through the copy constructor, so the clone has the same six values but no
            // event subscribers.
            return new ArtAgrRec(this);
        }

        #endregion Interface ICloneable

        #region Interface IComparable

        public override int CompareTo(object obj)
        {
            return 0;
        }

        #endregion Interface IComparable

        #region Interface IEquatable

        public override bool Equals(ITableRecord other)
        {
            ArtAgrRec O = other as ArtAgrRec;
            // A non-ArtAgrRec argument fails this assert; if execution continues, O is null and
            // the comparison below throws NullReferenceException.
            Trace.Assert(O != null, "ArtAgrRec.Equals:A comparação deve ser com objectos do mesmo tipo.");

            // All six fields must match. Strings compare by value and Qtd by exact double
            // equality, so 2.5 and 2.5000001 differ.
            bool ret = (
                (m_AI_Agr == O.AI_Agr)
                && (m_AI_Art == O.AI_Art)
                && (m_NrSerie == O.NrSerie)
                && (m_Lote == O.Lote)
                && (m_DtVal == O.DtVal)
                && (m_Qtd == O.Qtd)
                );
            return ret;
        }

        #endregion Interface IEquatable
    }
}
