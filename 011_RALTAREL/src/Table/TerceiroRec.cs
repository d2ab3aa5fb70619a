/*
 * Holds one row of the Terceiro table as typed fields, kept alongside the base Record's m_values
 * object array, one slot per column. Values coming in go from the array to the fields through
 * CopyFromArrayToField and SetFieldValue, which map null or DBNull to 0 for numbers and null for
 * strings. Values going out are copied from the fields to the array by CopyFromFieldToArray. Each
 * property setter passes the new value to OnPropertyChanged and then writes it into its array
 * slot, so the array is updated without a full copy. Several setters shorten or reject long
 * strings, Descnt rescales small values, and the remaining helpers test bits of Flags, the
 * tax-exemption strings or a passed action code.
 */
using System;
using RALTAREL.Util;

namespace RALTAREL.Table {
    public class TerceiroRec : Record {
        /// <summary>
        /// Numeric key and number fields; SetFieldValue sets them to 0 when the column is null.
        /// </summary>
        private long m_AI_Terc;
        private long m_NrCli;
        private long m_NrFor;
        private short m_NrFil;

        /// <summary>
        /// Text columns; a null column leaves them null, so readers must handle null as well as
        /// empty.
        /// </summary>
        private string m_Nome;
        private string m_Morada;
        private string m_Localid;
        private string m_CPostal;
        private string m_NIF;
        private string m_Telef;
        private string m_Telem;
        private string m_Email;

        /// <summary>
        /// Numeric fields stored as whole numbers; a null column becomes 0.
        /// </summary>
        private long m_Latd;
        private long m_Long;
        private short m_CPag;
        private short m_MExp;
        private short m_Descnt;
        private string m_Obs;

        /// <summary>
        /// Flags is a bit set read and written through a ushort cast in CtrlCCFilial and
        /// SetCtrlCCFilial.
        /// </summary>
        private short m_TpCli;
        private short m_Flags;
        private string m_CliIsencIVA;
        private string m_ForIsencIVA;
        private short m_Situacao;

        public TerceiroRec(IColumnColletion columns)
            : base(columns) {

        }

        /// <summary>
        /// Builds its own column set, so a record can be created without a table at hand.
        /// </summary>
        public TerceiroRec()
            : base(new Terceiro.Columns()) {
            
        }

        public TerceiroRec(IRecord rec)
            : base(rec) {

        }

        /// <summary>
        /// The slot numbers here, in each setter and in SetFieldValue's cast to
        /// Terceiro.Columns.Number must all agree. Adding a column means touching all three places.
        /// </summary>
        protected override void CopyFromFieldToArray() {
            m_values[0] = m_AI_Terc;
            m_values[1] = m_NrCli;
            m_values[2] = m_NrFor;
            m_values[3] = m_NrFil;
            m_values[4] = m_Nome;
            m_values[5] = m_Morada;
            m_values[6] = m_Localid;
            m_values[7] = m_CPostal;
            m_values[8] = m_NIF;
            m_values[9] = m_Telef;
            m_values[10] = m_Telem;
            m_values[11] = m_Email;
            m_values[12] = m_Latd;
            m_values[13] = m_Long;
            m_values[14] = m_CPag;
            m_values[15] = m_MExp;
            m_values[16] = m_Descnt;
            m_values[17] = m_Obs;
            m_values[18] = m_TpCli;
            m_values[19] = m_Flags;
            m_values[20] = m_CliIsencIVA;
            m_values[21] = m_ForIsencIVA;
            m_values[22] = m_Situacao;
        }

        /// <summary>
        /// Walks the whole array by position, so every slot goes through the same null handling and
        /// parsing as a single SetFieldValue call.
        /// </summary>
        protected override void CopyFromArrayToField() {
            object o = null;
            for (int i = 0; i < m_values.Length; ++i) {
                o = m_values[i];
                SetFieldValue(i, o);
            }
        }

        /// <summary>
        /// Turning null into DBNull first lets every case check for only one kind of empty value.
        /// </summary>
        protected override void SetFieldValue(int i, object obj) {
            if (obj == null)
                obj = System.DBNull.Value;
            // An index with no matching case falls to default and is ignored without error.
            switch ((Terceiro.Columns.Number)i) {
                case Terceiro.Columns.Number.AI_Terc:
                    // Numbers are parsed from ToString, so an int, a decimal with no fraction part
                    // or the string "42" are all accepted. Text that is not an integer throws
                    // FormatException, and a value too large for long throws OverflowException.
                    m_AI_Terc = obj == System.DBNull.Value ? 0 : long.Parse(obj.ToString());
                    break;
                case Terceiro.Columns.Number.NrCli:
                    m_NrCli = obj == System.DBNull.Value ? 0 : long.Parse(obj.ToString());
                    break;
                case Terceiro.Columns.Number.NrFor:
                    m_NrFor = obj == System.DBNull.Value ? 0 : long.Parse(obj.ToString());
                    break;
                case Terceiro.Columns.Number.NrFil:
                    // short.Parse throws OverflowException for values outside -32768 to 32767, for
                    // example 40000.
                    m_NrFil = obj == System.DBNull.Value ? (short)0 : short.Parse(obj.ToString());
                    break;

                case Terceiro.Columns.Number.Nome:
                    // String columns are cast directly, so a value that is not a string throws
                    // InvalidCastException. These values skip the length limits that the property
                    // setters apply.
                    m_Nome = obj == System.DBNull.Value ? null : (string)obj;
                    break;
                case Terceiro.Columns.Number.Morada:
                    m_Morada = obj == System.DBNull.Value ? null : (string)obj;
                    break;
                case Terceiro.Columns.Number.Localid:
                    m_Localid = obj == System.DBNull.Value ? null : (string)obj;
                    break;
                case Terceiro.Columns.Number.CPostal:
                    m_CPostal = obj == System.DBNull.Value ? null : (string)obj;
                    break;
                case Terceiro.Columns.Number.NIF:
                    m_NIF = obj == System.DBNull.Value ? null : (string)obj;
                    break;
                case Terceiro.Columns.Number.Telef:
                    m_Telef = obj == System.DBNull.Value ? null : (string)obj;
                    break;
                case Terceiro.Columns.Number.Telem:
                    m_Telem = obj == System.DBNull.Value ? null : (string)obj;
                    break;
                case Terceiro.Columns.Number.Email:
                    m_Email = obj == System.DBNull.Value ? null : (string)obj;
                    break;

                case Terceiro.Columns.Number.Latd:
                    m_Latd = (obj == System.DBNull.Value) ? 0 : long.Parse(obj.ToString());
                    break;
                case Terceiro.Columns.Number.Long:
                    m_Long = (obj == System.DBNull.Value) ? 0 : long.Parse(obj.ToString());
                    break;
                case Terceiro.Columns.Number.CPag:
                    m_CPag = obj == System.DBNull.Value ? (short)0 : short.Parse(obj.ToString());
                    break;
                case Terceiro.Columns.Number.MExp:
                    m_MExp = obj == System.DBNull.Value ? (short)0 : short.Parse(obj.ToString());
                    break;
                case Terceiro.Columns.Number.Descnt:
                    m_Descnt = obj == System.DBNull.Value ? (short)0 : short.Parse(obj.ToString());
                    break;
                case Terceiro.Columns.Number.Obs:
                    m_Obs = obj == System.DBNull.Value ? null : (string)obj;
                    break;

                case Terceiro.Columns.Number.TpCli:
                    m_TpCli = obj == System.DBNull.Value ? (short)0 : short.Parse(obj.ToString());
                    break;
                case Terceiro.Columns.Number.Flags:
                    m_Flags = obj == System.DBNull.Value ? (short)0 : short.Parse(obj.ToString());
                    break;
                case Terceiro.Columns.Number.CliIsencIVA:
                    m_CliIsencIVA = obj == System.DBNull.Value ? null : (string)obj;
                    break;
                case Terceiro.Columns.Number.ForIsencIVA:
                    m_ForIsencIVA = obj == System.DBNull.Value ? null : (string)obj;
                    break;
                case Terceiro.Columns.Number.Situacao:
                    m_Situacao = obj == System.DBNull.Value ? (short)0 : short.Parse(obj.ToString());
                    
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Clone goes through the IRecord copy constructor, so the copy is built from this record's
        /// data and not from a fresh column set.
        /// </summary>
        public override object Clone() {
            return new TerceiroRec(this);
        }

        public long AI_Terc {
            get {
                return m_AI_Terc;
            }
            set {
                // After the change handler runs, the same value is written into slot 0 so that
                // code reading m_values sees it without a CopyFromFieldToArray.
                this.OnPropertyChanged<long>("AI_Terc", ref m_AI_Terc, ref value);
                m_values[0] = value;
            }
        }
        public long NrCli {
            get {
                return m_NrCli;
            }
            set {
                this.OnPropertyChanged<long>("NrCli", ref m_NrCli, ref value);
                m_values[1] = value;
            }
        }
        public long NrFor {
            get {
                return m_NrFor;
            }
            set {
                this.OnPropertyChanged<long>("NrFor", ref m_NrFor, ref value);
                m_values[2] = value;
            }
        }
        public short NrFil {
            get {
                return m_NrFil;
            }
            set {
                this.OnPropertyChanged<short>("NrFil", ref m_NrFil, ref value);
                m_values[3] = value;
            }
        }

        public string Nome {
            get {
                return m_Nome;
            }
            set {
                // Every string setter reads value.Length first, so assigning null throws before
                // anything is stored. Names longer than 64 characters are cut to their first 64
                // with no error.
                if (value.Length > 64)
                    value = value.Substring(0, 64);
                this.OnPropertyChanged<string>("Nome", ref m_Nome, ref value);
                m_values[4] = value;
            }
        }
        public string Morada {
            get {
                return m_Morada;
            }
            set {
                if (value.Length > 64)
                    value = value.Substring(0, 64);
                this.OnPropertyChanged<string>("Morada", ref m_Morada, ref value);
                m_values[5] = value;
            }
        }
        public string Localid {
            get {
                return m_Localid;
            }
            set {
                if (value.Length > 32)
                    value = value.Substring(0, 32);
                this.OnPropertyChanged<string>("Localid", ref m_Localid, ref value);
                m_values[6] = value;
            }
        }
        public string CPostal {
            get {
                return m_CPostal;
            }
            set {
                // Postal codes are cut at 60 characters, a larger limit than Localid's 32.
                if (value.Length > 60)
                    value = value.Substring(0, 60);
                this.OnPropertyChanged<string>("CPostal", ref m_CPostal, ref value);
                m_values[7] = value;
            }
        }
        public string NIF {
            get {
                return m_NIF;
            }
            set {
                // Unlike most text fields, an NIF longer than 16 characters is rejected with
                // IndexOutOfRangeException and nothing is stored.
                if (value.Length > 16)
                    throw new IndexOutOfRangeException("TerceiroRec.NIF: O tamanho máximo permitido para o NIF é " + (short)16);
                this.OnPropertyChanged<string>("NIF", ref m_NIF, ref value);
                m_values[8] = value;
            }
        }
        public string Telef {
            get {
                return m_Telef;
            }
            set {
                // Telef and Telem share a 15-character cut.
                if (value.Length > 15)
                    value = value.Substring(0, 15);
                this.OnPropertyChanged<string>("Telef", ref m_Telef, ref value);
                m_values[9] = value;
            }
        }
        public string Telem {
            get {
                return m_Telem;
            }
            set {
                if (value.Length > 15)
                    value = value.Substring(0, 15);
                this.OnPropertyChanged<string>("Telem", ref m_Telem, ref value);
                m_values[10] = value;
            }
        }
        public string Email {
            get {
                return m_Email;
            }
            set {
                // An Email longer than 32 characters is cut to its first 32 with no error, which
                // can leave a partial address.
                if (value.Length > 32)
                    value = value.Substring(0, 32);
                this.OnPropertyChanged<string>("Email", ref m_Email, ref value);
                m_values[11] = value;
            }
        }

        public long Latd {
            get {
                return m_Latd;
            }
            set {
                this.OnPropertyChanged<long>("Latd", ref m_Latd, ref value);
                m_values[12] = value;
            }
        }
        public long Long {
            get {
                return m_Long;
            }
            set {
                this.OnPropertyChanged<long>("Long", ref m_Long, ref value);
                m_values[13] = value;
            }
        }
        public short CPag {
            get {
                return m_CPag;
            }
            set {
                this.OnPropertyChanged<short>("CPag", ref m_CPag, ref value);
                m_values[14] = value;
            }
        }
        public short MExp {
            get {
                return m_MExp;
            }
            set {
                this.OnPropertyChanged<short>("MExp", ref m_MExp, ref value);
                m_values[15] = value;
            }
        }
        public short Descnt {
            get {
                return m_Descnt;
            }
            set {
                // Values up to 100 are multiplied by 100 and larger ones are kept. For example 15
                // becomes 1500, 250 stays 250, and 100 becomes 10000. Negative inputs are also
                // multiplied, so -5 becomes -500.
                value = value <= 100 ? (short)(value * 100) : value;
                this.OnPropertyChanged<short>("Descnt", ref m_Descnt, ref value);
                m_values[16] = value;
            }
        }
        public double DescntEx {
            get {
                // Reads through the Descnt property, so the value given to Calc.GetPrct is the
                // stored, already rescaled short.
                return Calc.GetPrct(Descnt);
            }
            set {
                // A result of exactly 100 is passed on as 1, which the Descnt setter then
                // multiplies to 100. Passing 100 directly would have stored 10000. Any other
                // result up to 100 is multiplied by 100 as usual.
                short descnt = Calc.GetPrct(value);
                Descnt = descnt == 100 ? (short)1 : descnt;
                // Raises a change notice for DescntEx on its own, since assigning Descnt only
                // reports Descnt.
                OnPropertyChanged("DescntEx");
            }
        }
        public string Obs {
            get {
                return m_Obs;
            }
            set {
                if (value.Length > 64)
                    value = value.Substring(0, 64);
                this.OnPropertyChanged<string>("Obs", ref m_Obs, ref value);
                m_values[17] = value;
            }
        }

        public short TpCli {
            get {
                return m_TpCli;
            }
            set {
                this.OnPropertyChanged<short>("TpCli", ref m_TpCli, ref value);
                m_values[18] = value;
            }
        }
        public short Flags {
            get {
                return m_Flags;
            }
            set {
                this.OnPropertyChanged<short>("Flags", ref m_Flags, ref value);
                m_values[19] = value;
            }
        }
        public string CliIsencIVA {
            get {
                return m_CliIsencIVA;
            }
            set {
                // Up to 64 characters are accepted. Anything longer throws
                // IndexOutOfRangeException, and the previous value is kept.
                if (value.Length > 64)
                    throw new IndexOutOfRangeException("TerceiroRec.CliIsencIVA: O tamanho máximo permitido para a string de isenção de imposto é " + (short)32);
                this.OnPropertyChanged<string>("CliIsencIVA", ref m_CliIsencIVA, ref value);
                m_values[20] = value;
            }
        }
        public string ForIsencIVA {
            get {
                return m_ForIsencIVA;
            }
            set {
                // Uses the same 64-character limit as CliIsencIVA.
                if (value.Length > 64)
                    throw new IndexOutOfRangeException("TerceiroRec.ForIsencIVA: O tamanho máximo permitido para a string de isenção de imposto é " + (short)32);
                this.OnPropertyChanged<string>("ForIsencIVA", ref m_ForIsencIVA, ref value);
                m_values[21] = value;
            }
        }
        public short Situacao {
            get {
                return m_Situacao;
            }
            set {
                this.OnPropertyChanged<short>("Situacao", ref m_Situacao, ref value);
                m_values[22] = value;
            }
        }
        public bool CtrlCCFilial() {
            // Casting the short to ushort keeps the same 16 bits, so a negative Flags value is
            // still tested on its raw bits. Bit 0 is the one read here.
            return BitManipulation.GetBit((ushort)m_Flags, 0); 
        }
        public void SetCtrlCCFilial(bool onoff) {
            // The change is made on a copy of the flags, and the other bits are left as they were.
            ushort uflags = (ushort)m_Flags;
            BitManipulation.SetBit(ref uflags, 0, onoff);
            // Writes through the base SetValue with the Flags column number, not through the Flags
            // property, so the column index must match the Flags slot.
            SetValue((int)Terceiro.Columns.Number.Flags, (short)uflags);
        }
        public bool ClienteIsentoDeIVA() {
            // Any non-empty exemption text counts as exempt, whatever it contains. Both null and
            // "" mean not exempt.
            return !string.IsNullOrEmpty(m_CliIsencIVA);
        }
        public bool FornIsentoDeIVA() {
            return !string.IsNullOrEmpty(m_ForIsencIVA);
        }
        /// <summary>
        /// These checks compare only the passed accao with TipoSituacaoCli.AccaoEnum. They do not
        /// read this record's Situacao, so the caller must pass the action code it wants to test.
        /// </summary>
        public bool IsNormal(short accao) {
            return accao == (int)TipoSituacaoCli.AccaoEnum.Normal;
        }
        public bool IsRegistoInativo(short accao) {
            return accao == (int)TipoSituacaoCli.AccaoEnum.RegistoInativo;
        }
        public bool IsPlafondConfirmado(short accao) {
            return accao == (int)TipoSituacaoCli.AccaoEnum.PlafondConfirmado;
        }
        public bool IsPlafondRigoroso(short accao) {
            return accao == (int)TipoSituacaoCli.AccaoEnum.PlafondRigoroso;
        }
        public bool IsContaConfirmada(short accao) {
            return accao == (int)TipoSituacaoCli.AccaoEnum.ContaConfirmada;
        }
        public bool IsContaEmAlerta(short accao) {
            return accao == (int)TipoSituacaoCli.AccaoEnum.ContaEmAlerta;
        }
        public bool IsContaCortada(short accao) {
            return accao == (int)TipoSituacaoCli.AccaoEnum.ContaCortada;
        }
        /// <summary>
        /// As with the other checks, the enum member is converted to int for the comparison, so
        /// accao must use the same numbering as AccaoEnum.
        /// </summary>
        public bool IsContaEmContencioso(short accao) {
            return accao == (int)TipoSituacaoCli.AccaoEnum.ContaEmContencioso;
        }
    }
}
