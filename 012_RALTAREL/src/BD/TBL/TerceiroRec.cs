/*
 * Holds one row of the Terceiro table in memory and converts it to and from object arrays ordered
 * by Terceiro.Column.Number. SetValues fills the fields from such an array, turning null and
 * DBNull into 0 or null, and GetValues writes them back to the same positions. Copy, Clone and
 * Equals work field by field. Property setters cut most text to fixed lengths and throw on
 * over-long NIF and tax-exemption texts, then hand each change to OnPropertyChanged. SetValues,
 * Copy and SetCtrlCCFilial write fields directly and bypass those setters. Flags packs bit flags,
 * of which position 0 is read and set by the CtrlCCFilial methods.
 */
using System;
using System.Data.SqlServerCe;
using System.Diagnostics;
using RALTAREL.Util;

namespace RALTAREL.BD.TBL
{
    /// <summary>
    /// Terceiro
    /// </summary>
    
    //dd26072016
    public class TerceiroRec : TableRecord
    {
        private long m_AI_Terc;
        private long m_NrCli;
        private long m_NrFor;
        private short m_NrFil;
        private string m_Nome;
        private string m_Morada;
        private string m_Localid;
        private string m_CPostal;
        private string m_NIF;
        private string m_Telef;
        private string m_Telem;
        private string m_Email;
        private long m_Latd;
        private long m_Long;
        private short m_CPag;
        private short m_MExp;
        private double m_Descnt;
        private string m_Obs;
        private short m_TpCli;
        /// <summary>
        /// A 16-bit flag set. Its position 0 is accessed by CtrlCCFilial and SetCtrlCCFilial.
        /// </summary>
        private short m_Flags;
        //add fev2017
        private string m_CliIsencIVA;
        private string m_ForIsencIVA;
        private short m_Situacao;

        /// <summary>
        /// Each setter passes its own property name, the backing field and the new value to
        /// OnPropertyChanged, the last two by reference.
        /// </summary>
        public long AI_Terc
        {
            get { return m_AI_Terc; }
            set { OnPropertyChanged("AI_Terc", ref m_AI_Terc, ref value); }
        }
        public long NrCli
        {
            get { return m_NrCli; }
            set { OnPropertyChanged("NrCli", ref m_NrCli, ref value); }
        }
        public long NrFor
        {
            get { return m_NrFor; }
            set { OnPropertyChanged("NrFor", ref m_NrFor, ref value); }
        }
        public short NrFil
        {
            get { return m_NrFil; }
            set { OnPropertyChanged("NrFil", ref m_NrFil, ref value); }
        }
        public string Nome
        {
            get { return m_Nome; }
            set
            {
                // Over-long text is cut, not rejected: a 70-character name keeps its first 64
                // characters. The value must not be null, because Length is read before anything
                // else.
                value = value.Length <= 64 ? value : value.Substring(0, 64);
                OnPropertyChanged("Nome", ref m_Nome, ref value);
            }
        }
        public string Morada
        {
            get { return m_Morada; }
            set
            {
                value = value.Length <= 64 ? value : value.Substring(0, 64);
                OnPropertyChanged("Morada", ref m_Morada, ref value);
            }
        }
        public string Localid
        {
            get { return m_Localid; }
            set
            {
                // Cut to 32 characters. A null value throws on Length.
                value = value.Length <= 32 ? value : value.Substring(0, 32);
                OnPropertyChanged("Localid", ref m_Localid, ref value);
            }
        }
        public string CPostal
        {
            get { return m_CPostal; }
            set
            {
                // Cut to 60 characters.
                value = value.Length <= 60 ? value : value.Substring(0, 60);
                OnPropertyChanged("CPostal", ref m_CPostal, ref value);
            }
        }
        public string NIF
        {
            get { return m_NIF; }
            set
            {
                // Unlike the other text properties, NIF is not cut. Length 16 is accepted, while
                // 17 throws IndexOutOfRangeException before OnPropertyChanged runs, so the field
                // keeps its old value.
                if (value.Length > 16 )//6.1.3
                    throw new IndexOutOfRangeException("TerceiroRec.NIF: O tamanho máximo permitido para o NIF é " + 16);

                OnPropertyChanged("NIF", ref m_NIF, ref value);
            }
        }
        public string Telef
        {
            get { return m_Telef; }
            set
            {
                // Both phone fields are cut to 15 characters.
                value = value.Length <= 15 ? value : value.Substring(0, 15);
                OnPropertyChanged("Telef", ref m_Telef, ref value);
            }
        }
        public string Telem
        {
            get { return m_Telem; }
            set
            {
                value = value.Length <= 15 ? value : value.Substring(0, 15);
                OnPropertyChanged("Telem", ref m_Telem, ref value);
            }
        }
        public string Email
        {
            get { return m_Email; }
            set
            {
                // Cut to 32 characters.
                value = value.Length <= 32 ? value : value.Substring(0, 32);
                OnPropertyChanged("Email", ref m_Email, ref value);
            }
        }
        public long Latd
        {
            get { return m_Latd; }
            set { OnPropertyChanged("Latd", ref m_Latd, ref value); }
        }
        public long Long
        {
            get { return m_Long; }
            set { OnPropertyChanged("Long", ref m_Long, ref value); }
        }
        public short CPag
        {
            get { return m_CPag; }
            set { OnPropertyChanged("CPag", ref m_CPag, ref value); }
        }
        public short MExp
        {
            get { return m_MExp; }
            set { OnPropertyChanged("MExp", ref m_MExp, ref value); }
        }
        public double Descnt
        {
            get { return m_Descnt; }
            set { OnPropertyChanged("Descnt", ref m_Descnt, ref value); }
        }
        public string Obs
        {
            get { return m_Obs; }
            set
            {
                // Cut to 64 characters.
                value = value.Length <= 64 ? value : value.Substring(0, 64);
                OnPropertyChanged("Obs", ref m_Obs, ref value);
            }
        }
        public short TpCli
        {
            get { return m_TpCli; }
            set { OnPropertyChanged("TpCli", ref m_TpCli, ref value); }
        }
        public short Flags
        {
            get { return m_Flags; }
            set { OnPropertyChanged("Flags", ref m_Flags, ref value); }
        }
        //add fev2017
        public string CliIsencIVA
        {
            get { return m_CliIsencIVA; }
            set
            {
                // The limit checked is 64 characters: a 64-character text passes and 65 throws,
                // leaving the field unchanged.
                if (value.Length > 64 )//6.1.3
                    throw new IndexOutOfRangeException("TerceiroRec.CliIsencIVA: O tamanho máximo permitido para a string de isenção de imposto é " + 32);
                OnPropertyChanged("CliIsencIVA", ref m_CliIsencIVA, ref value);
            }
        }
        public string ForIsencIVA
        {
            get { return m_ForIsencIVA; }
            set
            {
                // Same check as CliIsencIVA: more than 64 characters throws, and the field keeps
                // its value.
                if (value.Length > 64 )//6.1.3
                    throw new IndexOutOfRangeException("TerceiroRec.ForIsencIVA: O tamanho máximo permitido para a string de isenção de imposto é " + 32);

                OnPropertyChanged("ForIsencIVA", ref m_ForIsencIVA, ref value);
            }
        }
        public short Situacao
        {
            get { return m_Situacao; }
            set { OnPropertyChanged("Situacao", ref m_Situacao, ref value); }
        }
        //end add fev2017

        #region Construtores
        public TerceiroRec() { }

        public TerceiroRec(SqlCeUpdatableRecord rec)
        {
            // Fills the fields from the database record through the SetValues overload that takes
            // the record.
            SetValues(rec);
        }

        public TerceiroRec(TerceiroRec rec)
        {
            // Used by Clone; the new record gets every field of rec.
            Copy(rec);
        }
        #endregion

        #region ITableMethods

        public override void Copy(object another)
        {
            // another must be a TerceiroRec. Otherwise the as-cast gives null and the first read
            // throws NullReferenceException. Fields are written directly, so no truncation, no
            // length check and no OnPropertyChanged take place. Strings end up shared between the
            // two records.
            TerceiroRec rec = another as TerceiroRec;

            m_AI_Terc = rec.AI_Terc;
            m_NrCli = rec.NrCli;
            m_NrFor = rec.NrFor;
            m_NrFil = rec.NrFil;
            m_Nome = rec.Nome;
            m_Morada = rec.Morada;
            m_Localid = rec.Localid;
            m_CPostal = rec.CPostal;
            m_NIF = rec.NIF;
            m_Telef = rec.Telef;
            m_Telem = rec.Telem;
            m_Email = rec.Email;
            m_Latd = rec.Latd;
            m_Long = rec.Long;
            m_CPag = rec.CPag;
            m_MExp = rec.MExp;
            m_Descnt = rec.Descnt;
            m_Obs = rec.Obs;
            m_TpCli = rec.TpCli;
            m_Flags = rec.Flags;
            //add fev2017
            m_CliIsencIVA = rec.CliIsencIVA;
            m_ForIsencIVA = rec.ForIsencIVA;
            m_Situacao = rec.Situacao;
            //end add fev2017
        }

        public override int SetValues(object[] rec)
        {
            object obj;

            // Position i of rec is read as Terceiro.Column.Number i, so the array must follow that
            // column order. A shorter array leaves later fields untouched. Positions with no
            // matching member are skipped.
            for (int i = 0; i < rec.Length; ++i)
            {
                obj = rec[i];
                // Null is treated like DBNull, so both give 0 for numbers and null for text.
                if (obj == null)
                    obj = DBNull.Value;

                switch ((Terceiro.Column.Number)i)
                {
                    case Terceiro.Column.Number.AI_Terc:
                        // Numbers are rebuilt through ToString and Parse, so any boxed numeric
                        // type works: a boxed int 12 becomes "12" and then 12L. Text that is not
                        // an integer throws FormatException. A value out of range throws
                        // OverflowException, for example 40000 in an Int16 field.
                        m_AI_Terc = obj != DBNull.Value ? Int64.Parse(obj.ToString()) : 0;
                        break;

                    case Terceiro.Column.Number.NrCli:
                        m_NrCli = obj != DBNull.Value ? Int64.Parse(obj.ToString()) : 0;
                        break;

                    case Terceiro.Column.Number.NrFor:
                        m_NrFor = obj != DBNull.Value ? Int64.Parse(obj.ToString()) : 0;
                        break;

                    case Terceiro.Column.Number.NrFil:
                        m_NrFil = obj != DBNull.Value ? Int16.Parse(obj.ToString()) : (short)0;
                        break;

                    case Terceiro.Column.Number.Nome:
                        // Text is cast, not converted: a non-string value throws
                        // InvalidCastException. The property length limits do not apply on this
                        // path.
                        m_Nome = obj != DBNull.Value ? (string)obj : null;
                        break;

                    case Terceiro.Column.Number.Morada:
                        m_Morada = obj != DBNull.Value ? (string)obj : null;
                        break;

                    case Terceiro.Column.Number.Localid:
                        m_Localid = obj != DBNull.Value ? (string)obj : null;
                        break;

                    case Terceiro.Column.Number.CPostal:
                        m_CPostal = obj != DBNull.Value ? (string)obj : null;
                        break;

                    case Terceiro.Column.Number.NIF:
                        m_NIF = obj != DBNull.Value ? (string)obj : null;
                        break;

                    case Terceiro.Column.Number.Telef:
                        m_Telef = obj != DBNull.Value ? (string)obj : null;
                        break;

                    case Terceiro.Column.Number.Telem:
                        m_Telem = obj != DBNull.Value ? (string)obj : null;
                        break;

                    case Terceiro.Column.Number.Email:
                        m_Email = obj != DBNull.Value ? (string)obj : null;
                        break;

                    case Terceiro.Column.Number.Latd:
                        m_Latd = obj != DBNull.Value ? Int64.Parse(obj.ToString()) : 0;
                        break;

                    case Terceiro.Column.Number.Long:
                        m_Long = obj != DBNull.Value ? Int64.Parse(obj.ToString()) : 0;
                        break;

                    case Terceiro.Column.Number.CPag:
                        m_CPag = obj != DBNull.Value ? Int16.Parse(obj.ToString()) : (short)0;
                        break;

                    case Terceiro.Column.Number.MExp:
                        m_MExp = obj != DBNull.Value ? Int16.Parse(obj.ToString()) : (short)0;
                        break;

                    case Terceiro.Column.Number.Descnt:
                        // Converted to text and back using the current culture on both sides.
                        m_Descnt = obj != DBNull.Value ? Double.Parse(obj.ToString()) : 0d;
                        break;

                    case Terceiro.Column.Number.Obs:
                        m_Obs = obj != DBNull.Value ? (string)obj : null;
                        break;

                    case Terceiro.Column.Number.TpCli:
                        m_TpCli = obj != DBNull.Value ? Int16.Parse(obj.ToString()) : (short)0;
                        break;

                    case Terceiro.Column.Number.Flags:
                        m_Flags = obj != DBNull.Value ? Int16.Parse(obj.ToString()) : (short)0;
                        break;

                    //add fev2017
                    case Terceiro.Column.Number.CliIsencIVA:
                        m_CliIsencIVA = obj != DBNull.Value ? (string)obj : null;
                        break;
                    
                    case Terceiro.Column.Number.ForIsencIVA:
                        m_ForIsencIVA = obj != DBNull.Value ? (string)obj : null;
                        break;
                    
                    case Terceiro.Column.Number.Situacao:
                        m_Situacao = obj != DBNull.Value ? Int16.Parse(obj.ToString()) : (short)0;
                        break;
                    //end add fev2017
                }
            }
            // Returns FieldCount, not the number of entries read from rec.
            return FieldCount;
        }

        public override int FieldCount
        {
            // The column count and table name come from the Terceiro table class. The empty
            // setters make any assignment from the base have no effect.
            get { return Terceiro.MAX_COLUMNS; }
            protected set { }
        }

        public override string TableName
        {
            get { return Terceiro.NAME; }
            protected set { }
        }

        public override object[] GetValues()
        {
            // Sized by FieldCount, with each field placed at its Number position. Null text stays
            // null and is not turned into DBNull. Any slot beyond these 23 assignments stays null.
            object[] vals = new object[FieldCount];

            vals[(int)Terceiro.Column.Number.AI_Terc] = m_AI_Terc;
            vals[(int)Terceiro.Column.Number.NrCli] = m_NrCli;
            vals[(int)Terceiro.Column.Number.NrFor] = m_NrFor;
            vals[(int)Terceiro.Column.Number.NrFil] = m_NrFil;
            vals[(int)Terceiro.Column.Number.Nome] = m_Nome;
            vals[(int)Terceiro.Column.Number.Morada] = m_Morada;
            vals[(int)Terceiro.Column.Number.Localid] = m_Localid;
            vals[(int)Terceiro.Column.Number.CPostal] = m_CPostal;
            vals[(int)Terceiro.Column.Number.NIF] = m_NIF;
            vals[(int)Terceiro.Column.Number.Telef] = m_Telef;
            vals[(int)Terceiro.Column.Number.Telem] = m_Telem;
            vals[(int)Terceiro.Column.Number.Email] = m_Email;
            vals[(int)Terceiro.Column.Number.Latd] = m_Latd;
            vals[(int)Terceiro.Column.Number.Long] = m_Long;
            vals[(int)Terceiro.Column.Number.CPag] = m_CPag;
            vals[(int)Terceiro.Column.Number.MExp] = m_MExp;
            vals[(int)Terceiro.Column.Number.Descnt] = m_Descnt;
            vals[(int)Terceiro.Column.Number.Obs] = m_Obs;
            vals[(int)Terceiro.Column.Number.TpCli] = m_TpCli;
            vals[(int)Terceiro.Column.Number.Flags] = m_Flags;
            //add fev2017
            vals[(int)Terceiro.Column.Number.CliIsencIVA] = m_CliIsencIVA;
            vals[(int)Terceiro.Column.Number.ForIsencIVA] = m_ForIsencIVA;
            vals[(int)Terceiro.Column.Number.Situacao] = m_Situacao;
            //end add fev2017
            
            return vals;
        }

        public override object Clone()
        {
            // Goes through the copy constructor, so the clone holds the same values and shares the
            // string instances.
            return new TerceiroRec(this);
        }

        public override int CompareTo(object obj)
        {
            // Every record reports itself equal to any object, so the comparison gives no
            // ordering.
            return 0;
        }

        public override bool Equals(ITableRecord other)
        {
            TerceiroRec rec = other as TerceiroRec;

            // The assert states that other must be a TerceiroRec. If execution continues past it
            // with null, the first field read throws.
            Trace.Assert(rec != null, "TerceiroRec.Equals:A comparação deve ser com objectos do mesmo tipo.");

            // Compares all 23 fields. Strings compare by content through ==, so two nulls are
            // equal but null and "" differ. Descnt uses exact double equality.
            bool ret = m_AI_Terc== rec.AI_Terc
                && m_NrCli == rec.NrCli
                && m_NrFor == rec.NrFor
                && m_NrFil == rec.NrFil
                && m_Nome == rec.Nome
                && m_Morada == rec.Morada
                && m_Localid == rec.Localid
                && m_CPostal == rec.CPostal
                && m_NIF == rec.NIF
                && m_Telef == rec.Telef
                && m_Telem == rec.Telem
                && m_Email == rec.Email
                && m_Latd == rec.Latd
                && m_Long == rec.Long
                && m_CPag == rec.CPag
                && m_MExp == rec.MExp
                && m_Descnt == rec.Descnt
                && m_Obs == rec.Obs
                && m_TpCli == rec.TpCli
                && m_Flags == rec.Flags
                //add fev2017
                && m_CliIsencIVA == rec.CliIsencIVA
                && m_ForIsencIVA == rec.ForIsencIVA
                && m_Situacao == rec.Situacao
                //end add fev2017
                ;

            return ret;
        }
        #endregion

        #region Métodos de manipulação dos Flags

        #region Flag de confirmação de contacto da filial do cliente
        /// <summary>
        /// Pergunta se o cliente deve ter o seu contacto confirmado na filial do cliente.
        /// </summary>
        ///  <returns>true caso o cliente deva ter o seu contacto confirmado, false caso contrário.</returns>
        public bool CtrlCCFilial()
        {
            // Reads position 0 of Flags. The cast to ushort keeps the bit pattern, so for example
            // Flags -1 is seen as 65535.
            return BitManipulation.GetBit((ushort)m_Flags, 0);
        }

        /// <summary>
        /// Seta um cliente para que seja confirmado o seu contacto na filial do cliente.
        /// </summary>
        ///  <param name="onoff">Define se o defeito está activo ou não</param>
        public void SetCtrlCCFilial(bool onoff)
        {
            // Round-trips through ushort so that SetBit can work on an unsigned value by
            // reference. The casts back and forth keep the same 16 bits in the default unchecked
            // context. The result is stored in m_Flags directly, not through the Flags setter, so
            // OnPropertyChanged is not called.
            ushort nTemp = (ushort)m_Flags;
            BitManipulation.SetBit(ref nTemp, 0, onoff);
            m_Flags = (short)nTemp;
        }
        #endregion

        #endregion

        //add fev2017
        #region Métodos de manipulação do campos de isenção da taxa de IVA
        /// <summary>
        /// Pergunta se o campo de isenção de IVA do cliente está vazio.
        /// </summary>
        ///  <returns>true caso o campo de isenção do cliente esteja vazio, false caso contrário.</returns>
        public bool ClienteIsentoDeIVA()
        {
            // Both null and "" give true. A string of spaces gives false.
            return String.IsNullOrEmpty(m_CliIsencIVA);
        }

        /// <summary>
        /// Pergunta se o campo de isenção de IVA do fornecedor está vazio.
        /// </summary>
        ///  <returns>true caso o campo de isenção do fornecedor esteja vazio, false caso contrário.</returns>
        public bool FornIsentoDeIVA()
        {
            // Same test on the supplier field: null or "" gives true.
            return String.IsNullOrEmpty(m_ForIsencIVA);
        }
        #endregion
        //end add fev2017
    }
}
