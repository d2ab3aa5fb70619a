/*
 * Holds one row of the document-type table as a bindable record, plus a list of such rows keyed by
 * the table's primary-key index. Every setter goes through CheckProPertyChanged. The TpDocPoc and
 * Design setters also raise a change for DisplayInfo, because that text is built from those two
 * fields. PK_Value exposes TpDocPoc as the row key.
 */
using QUAVADEX.Util;

namespace TI_PDA.BD.TBL
{
    /// <summary>
    /// Linha de TBL_TpDocPoc para listas ligadas (combos); as propriedades têm o nome das colunas.
    /// </summary>
    public class TpDocPocDataRecord : DataRecord
    {
        private long m_TpDocPoc;
        private string m_Design;
        private long m_Flags;
        private long m_UltNr;
        private string m_FormDef;
        private long m_NrVias;

        /// <summary>
        /// Returns TpDocPoc boxed as object, so the base DataRecord can use the key without knowing
        /// its type.
        /// </summary>
        public override object PK_Value { get { return TpDocPoc; } }

        public bool MovAutomatica()
        {
            // Casts Flags to ulong and tests the single bit whose position is
            // DFlags.MovAutomatica, so no other bit in Flags affects the result.
            return MUtil.GetBit((ulong)m_Flags, (ushort)TBLTpDocPoc.DFlags.MovAutomatica);
        }

        public long TpDocPoc
        {
            get { return m_TpDocPoc; }
            // DisplayInfo is notified only when CheckProPertyChanged reports a real change;
            // assigning the same value raises nothing extra.
            set { if (CheckProPertyChanged("TpDocPoc", ref m_TpDocPoc, ref value)) OnPropertyChanged("DisplayInfo"); }
        }
        public string Design
        {
            get { return m_Design; }
            set { if (CheckProPertyChanged("Design", ref m_Design, ref value)) OnPropertyChanged("DisplayInfo"); }
        }
        public long Flags { get { return m_Flags; } set { CheckProPertyChanged("Flags", ref m_Flags, ref value); } }
        public long UltNr { get { return m_UltNr; } set { CheckProPertyChanged("UltNr", ref m_UltNr, ref value); } }
        public string FormDef { get { return m_FormDef; } set { CheckProPertyChanged("FormDef", ref m_FormDef, ref value); } }
        public long NrVias { get { return m_NrVias; } set { CheckProPertyChanged("NrVias", ref m_NrVias, ref value); } }

        /// <summary> "A001 - Recibo"; vazio no registo em branco </summary>
        public string DisplayInfo
        {
            // A record with TpDocPoc 0 gives "" whatever Design holds; any other key gives the
            // coded key, " - ", then Design.
            get { return m_TpDocPoc == 0 ? "" : string.Format("{0} - {1}", DocTpDocPoc.Code((uint)m_TpDocPoc), m_Design); }
        }
    }

    public class TpDocPocDataCollection : DataList<TpDocPocDataRecord>
    {
        public TpDocPocDataCollection(BD_Base db) : base(TBLTpDocPoc.NAME, TBLTpDocPoc.IX_PK)
        {
            // DB is set after the base constructor has received the table name and index.
            DB = db;
        }
    }
}
