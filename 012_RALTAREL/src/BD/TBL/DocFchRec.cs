/*
 * Holds one row of the DocFch table as typed fields. Each settable property passes the new value
 * by ref to the base record's OnPropertyChanged. Setting any of the five VAT rates or bases
 * recomputes that slot's VAT value and then the document total, which is why IvaValorN and TotDoc
 * have private setters. SetValues fills the fields from an object array indexed by
 * DocFch.Column.Number, and GetValues builds the same layout back. Both, like Copy, write the
 * fields directly and skip the setters' checks, truncation and recalculation.
 */
using System;
using System.Data.SqlServerCe;
using System.Diagnostics;
using RALTAREL.Docum;


namespace RALTAREL.BD.TBL
{
    /// <summary>
    /// MovStock sits outside the column layout: SetValues does not read it, GetValues does not
    /// write it and Equals does not compare it, though Copy carries it over.
    /// </summary>
    public class DocFchRec : TableRecord
    {
        /// <summary>
        /// The properties read these fields directly, and the loaders SetValues and Copy write them
        /// without going through the setters.
        /// </summary>
        long m_AI_Doc; long m_AI_Terc; long m_DtDocum; long m_DtLimite; int m_NrArm;
        long m_TpDoc; long m_NrDoc; short m_CPag; short m_MExp; short m_MPag;
        /// <summary>
        /// m_TxIvaN is a short rate read as a percentage, since SetIvaValor multiplies it by 0.01.
        /// </summary>
        short m_TxIva0; short m_TxIva1; short m_TxIva2; short m_TxIva3; short m_TxIva4;
        /// <summary>
        /// m_IvaIncidN is the base amount of VAT slot N; together with its rate it produces
        /// m_IvaValorN.
        /// </summary>
        double m_IvaIncid0; double m_IvaIncid1; double m_IvaIncid2; double m_IvaIncid3; double m_IvaIncid4;
        /// <summary>
        /// m_IvaValorN is rederived whenever a rate or base setter runs, but SetValues and Copy
        /// load it as stored, so it can disagree with its rate and base until one of them is set
        /// again.
        /// </summary>
        double m_IvaValor0; double m_IvaValor1; double m_IvaValor2; double m_IvaValor3; double m_IvaValor4;
        /// <summary>
        /// m_TotDoc changes only through SetTotalDoc or a load; m_TotBruto and m_Descnt are stored
        /// as given and take no part in that sum.
        /// </summary>
        short m_Descnt; double m_TotBruto; double m_TotDoc; string m_Obs; string m_DigSign;
        /// <summary>
        /// m_HandSignImage holds an array reference: the setter and Copy keep the caller's array
        /// rather than duplicating it, so changes to its bytes show in every record holding it.
        /// </summary>
        long m_SystemEntryDate; long m_SystemEntryTime; int m_DigSignVersion; byte[] m_HandSignImage; short m_Deleted; short m_MotivoReg;
        //---------------

        #region Propriedades de acesso

        public long AI_Doc { get { return m_AI_Doc; } }
        public long AI_Terc { get { return m_AI_Terc; } set { OnPropertyChanged<long>("AI_Terc", ref m_AI_Terc, ref value); } }
        public long DtDocum { get { return m_DtDocum; } set { OnPropertyChanged<long>("DtDocum", ref m_DtDocum, ref value); } }
        public long DtLimite { get { return m_DtLimite; } set { OnPropertyChanged<long>("DtLimite", ref m_DtLimite, ref value); } }
        public int NrArm { get { return m_NrArm; } set { OnPropertyChanged<int>("NrArm", ref m_NrArm, ref value); } }
        public long TpDoc
        {
            get { return m_TpDoc; }
            set { OnPropertyChanged<long>("TpDoc", ref m_TpDoc, ref value); }
        }
        /// <summary>
        /// In the default unchecked context the cast to uint keeps only the low 32 bits of m_TpDoc
        /// before Decode, so a value of 4294967297 (2^32 + 1) is decoded as 1.
        /// </summary>
        public string TpDocEx
        {
            get
            {
                return Docum.Docum.Decode((uint)m_TpDoc);
            }
        }
        public long NrDoc { get { return m_NrDoc; } set { OnPropertyChanged<long>("NrDoc", ref  m_NrDoc, ref value); } }
        public short CPag { get { return m_CPag; } set { OnPropertyChanged<short>("CPag", ref  m_CPag, ref value); } }
        public short MExp { get { return m_MExp; } set { OnPropertyChanged<short>("MExp", ref m_MExp, ref value); } }
        public short MPag { get { return m_MPag; } set { OnPropertyChanged<short>("MPag", ref m_MPag, ref value); } }
        /// <summary>
        /// Each rate setter hands the new value to OnPropertyChanged first and only then calls
        /// SetIvaValor and SetTotalDoc, because both read the fields. For example, with base 100.0,
        /// setting TxIva0 to 23 gives IvaValor0 23.0 and, with the other slots zero, TotDoc 123.0.
        /// </summary>
        public short TxIva0 { get { return m_TxIva0; } set { OnPropertyChanged<short>("TxIva0", ref m_TxIva0, ref value); SetIvaValor(0); SetTotalDoc(); } }
        public short TxIva1 { get { return m_TxIva1; } set { OnPropertyChanged<short>("TxIva1", ref m_TxIva1, ref value); SetIvaValor(1); SetTotalDoc(); } }
        public short TxIva2 { get { return m_TxIva2; } set { OnPropertyChanged<short>("TxIva2", ref m_TxIva2, ref value); SetIvaValor(2); SetTotalDoc(); } }
        public short TxIva3 { get { return m_TxIva3; } set { OnPropertyChanged<short>("TxIva3", ref m_TxIva3, ref value); SetIvaValor(3); SetTotalDoc(); } }
        public short TxIva4 { get { return m_TxIva4; } set { OnPropertyChanged<short>("TxIva4", ref m_TxIva4, ref value); SetIvaValor(4); SetTotalDoc(); } }
        /// <summary>
        /// Base setters keep the same order as the rate setters, so changing IvaIncidN both moves
        /// the slot's VAT value and changes TotDoc by the base itself.
        /// </summary>
        public double IvaIncid0 { get { return m_IvaIncid0; } set { OnPropertyChanged<double>("IvaIncid0", ref m_IvaIncid0, ref value); SetIvaValor(0); SetTotalDoc(); } }
        public double IvaIncid1 { get { return m_IvaIncid1; } set { OnPropertyChanged<double>("IvaIncid1", ref m_IvaIncid1, ref value); SetIvaValor(1); SetTotalDoc(); } }
        public double IvaIncid2 { get { return m_IvaIncid2; } set { OnPropertyChanged<double>("IvaIncid2", ref m_IvaIncid2, ref value); SetIvaValor(2); SetTotalDoc(); } }
        public double IvaIncid3 { get { return m_IvaIncid3; } set { OnPropertyChanged<double>("IvaIncid3", ref m_IvaIncid3, ref value); SetIvaValor(3); SetTotalDoc(); } }
        public double IvaIncid4 { get { return m_IvaIncid4; } set { OnPropertyChanged<double>("IvaIncid4", ref m_IvaIncid4, ref value); SetIvaValor(4); SetTotalDoc(); } }
        /// <summary>
        /// The private setters keep the VAT values read-only to callers, but SetIvaValor writes the
        /// fields directly, so the recalculation never runs these setters or their
        /// OnPropertyChanged call.
        /// </summary>
        public double IvaValor0 { get { return m_IvaValor0; } private set { OnPropertyChanged<double>("IvaValor0", ref m_IvaValor0, ref value); } }
        public double IvaValor1 { get { return m_IvaValor1; } private set { OnPropertyChanged<double>("IvaValor1", ref m_IvaValor1, ref value); } }
        public double IvaValor2 { get { return m_IvaValor2; } private set { OnPropertyChanged<double>("IvaValor2", ref m_IvaValor2, ref value); } }
        public double IvaValor3 { get { return m_IvaValor3; } private set { OnPropertyChanged<double>("IvaValor3", ref m_IvaValor3, ref value); } }
        public double IvaValor4 { get { return m_IvaValor4; } private set { OnPropertyChanged<double>("IvaValor4", ref m_IvaValor4, ref value); } }
        public short Descnt { get { return m_Descnt; } set { OnPropertyChanged<short>("Descnt", ref m_Descnt, ref value); } }
        public double TotBruto { get { return m_TotBruto; } set { OnPropertyChanged<double>("TotBruto", ref m_TotBruto, ref value); } }
        /// <summary>
        /// SetTotalDoc likewise writes straight into m_TotDoc, bypassing this private setter.
        /// </summary>
        public double TotDoc { get { return m_TotDoc; } private set { OnPropertyChanged<double>("TotDoc", ref m_TotDoc, ref value); } }
        /// <summary>
        /// Obs is cut to MAXLEN_OBS without error, whereas DigSign below throws
        /// IndexOutOfRangeException when it is too long.
        /// </summary>
        public string Obs { get { return m_Obs; } set { if (value != null && value.Length > DocFch.MAXLEN_OBS) { value = value.Substring(0, DocFch.MAXLEN_OBS); } OnPropertyChanged<string>("Obs", ref m_Obs, ref value); } }
        /// <summary>
        /// A null signature is accepted and makes HasDigitalSignature return false.
        /// </summary>
        public string DigSign { get { return m_DigSign; } set { if (value != null && value.Length > DocFch.MAXLEN_SIGN) { throw new IndexOutOfRangeException("DocFch.DigSign: O tamanho máximo para a assinatura digital é " + DocFch.MAXLEN_SIGN); } OnPropertyChanged<string>("DigSign", ref m_DigSign, ref value); } }
        public long SystemEntryDate { get { return m_SystemEntryDate; } set { OnPropertyChanged<long>("SystemEntryDate", ref m_SystemEntryDate, ref value); } }
        public long SystemEntryTime { get { return m_SystemEntryTime; } set { OnPropertyChanged<long>("SystemEntryTime", ref m_SystemEntryTime, ref value); } }
        public int DigSignVersion { get { return m_DigSignVersion; } set { OnPropertyChanged<int>("DigSignVersion", ref m_DigSignVersion, ref value); } }
        /// <summary>
        /// Unlike the other properties, this setter assigns the field directly without calling
        /// OnPropertyChanged.
        /// </summary>
        public byte[] HandSignImage { get { return m_HandSignImage; } set { m_HandSignImage = value; } }
        public short Deleted { get { return m_Deleted; } set { OnPropertyChanged<short>("Deleted", ref m_Deleted, ref value); } }
        public short MotivoReg { get { return m_MotivoReg; } set { OnPropertyChanged<short>("MotivoReg", ref m_MotivoReg, ref value); } }

        /// <summary>
        /// Necessário para manter a compatibilidade com os backOffices
        /// </summary>
        public bool MovStock { get; set; }
        #endregion
        //---------------

        #region métodos internos

        private double SetIvaValor(int v)
        {
            // Recomputes one VAT slot, index 0 to 4, as rate × 0.01 × base; for example, rate 6 on
            // base 50.0 gives 3.0. The result is stored in the slot's field and the same value is
            // returned.
            switch (v)
            {
                case 0: return m_IvaValor0 = m_TxIva0 * 0.01 * m_IvaIncid0;
                case 1: return m_IvaValor1 = m_TxIva1 * 0.01 * m_IvaIncid1;
                case 2: return m_IvaValor2 = m_TxIva2 * 0.01 * m_IvaIncid2;
                case 3: return m_IvaValor3 = m_TxIva3 * 0.01 * m_IvaIncid3;
                case 4: return m_IvaValor4 = m_TxIva4 * 0.01 * m_IvaIncid4;
            }

            // This is reached only for an index outside 0..4, and no field is touched.
            return 0;
        }

        private double SetTotalDoc()
        {
            // Sums all five bases and all five VAT values as they stand in the fields at call
            // time, so it must run after SetIvaValor; TotBruto and Descnt are not part of the
            // total.
            return m_TotDoc = m_IvaIncid0 + m_IvaValor0 + m_IvaIncid1 + m_IvaValor1 + m_IvaIncid2 + m_IvaValor2 + m_IvaIncid3 + m_IvaValor3 + m_IvaIncid4 + m_IvaValor4;
        }

        #endregion

        //---------------

        #region métodos publicos extendidos

        /// <summary>
        /// Indica se este registo tem assinatura manuscrita capturada
        /// </summary>
        /// <returns></returns>
        /// <remarks>Este método devolve false para o caso da situação em que a assinatura foi capturada e enviada para o backOffice no registo (documento) por usar correio electrónico.
        /// Nesse caso não é possível guardar o valor em binário (ténues problemas de incompatibilidade no formato de transporte (correio electrónico) e armazenamento (DBF))</remarks>
        public bool HasHandSignature()
        {
            // A null array and a zero-length array both count as no hand signature.
            return m_HandSignImage != null && m_HandSignImage.Length > 0;
        }

        /// <summary>
        /// Informa se este registo tem assinatura digital.
        /// Usa internamente o atributo DigSign.
        /// </summary>
        /// <returns></returns>
        /// <remarks>Utiliza internamente o campo TBL_DocFch.DigSign</remarks>
        public bool HasDigitalSignature()
        {
            // Null and empty both mean no digital signature; any other string, even whitespace
            // only, counts as one.
            return !String.IsNullOrEmpty(this.m_DigSign);
        }

        #endregion


        //---------------

        #region Construtores

        public DocFchRec() { this.m_AutoIncIndex = (int)DocFch.Column.Number.AI_Doc; MovStock = true; }
        /// <summary>
        /// Sets the auto-increment column index and MovStock before loading the row, since the
        /// SetValues shown here touches neither.
        /// </summary>
        public DocFchRec(SqlCeUpdatableRecord rec)
        {
            this.m_AutoIncIndex = (int)DocFch.Column.Number.AI_Doc;
            MovStock = true;
            this.SetValues(rec);
        }
        /// <summary>
        /// The copy constructor sets the auto-increment index but leaves MovStock to Copy, which
        /// takes it from the source record.
        /// </summary>
        public DocFchRec(DocFchRec rec)
        {
            this.m_AutoIncIndex = (int)DocFch.Column.Number.AI_Doc;
            this.Copy(rec);
        }

        #endregion
        //---------------

        #region implementação do TableRecord

        public override void Copy(object another)
        {
            // The source must be a DocFchRec: the as cast yields null for anything else, and the
            // first property read then throws NullReferenceException.
            DocFchRec rec = another as DocFchRec;

            // Values are read through the source's getters but written straight into the fields.
            // No OnPropertyChanged call, Obs truncation, DigSign length check or VAT and total
            // recomputation happens, so IvaValorN and TotDoc are copied as they stand.
            this.m_AI_Doc = rec.AI_Doc; this.m_AI_Terc = rec.AI_Terc; this.m_DtDocum = rec.DtDocum; this.m_DtLimite = rec.DtLimite;
            this.m_NrArm = rec.NrArm; this.m_TpDoc = rec.TpDoc; this.m_NrDoc = rec.NrDoc; this.m_CPag = rec.CPag;
            this.m_MExp = rec.MExp; this.m_MPag = rec.MPag; this.m_TxIva0 = rec.TxIva0; this.m_TxIva1 = rec.TxIva1;
            this.m_TxIva2 = rec.TxIva2; this.m_TxIva3 = rec.TxIva3; this.m_TxIva4 = rec.TxIva4; this.m_IvaIncid0 = rec.IvaIncid0;
            this.m_IvaIncid1 = rec.IvaIncid1; this.m_IvaIncid2 = rec.IvaIncid2; this.m_IvaIncid3 = rec.IvaIncid3; this.m_IvaIncid4 = rec.IvaIncid4;
            this.m_IvaValor0 = rec.IvaValor0; this.m_IvaValor1 = rec.IvaValor1; this.m_IvaValor2 = rec.IvaValor2; this.m_IvaValor3 = rec.IvaValor3;
            this.m_IvaValor4 = rec.IvaValor4; this.m_Descnt = rec.Descnt; this.m_TotBruto = rec.TotBruto; this.m_TotDoc = rec.TotDoc;
            this.m_Obs = rec.Obs; this.m_DigSign = rec.DigSign; this.m_SystemEntryDate = rec.SystemEntryDate; this.m_SystemEntryTime = rec.SystemEntryTime;
            this.m_DigSignVersion = rec.DigSignVersion; this.m_HandSignImage = rec.HandSignImage; this.m_Deleted = rec.Deleted; this.m_MotivoReg = rec.MotivoReg;
            this.MovStock = rec.MovStock;
        }

        /// <summary>
        /// Loads fields from an array whose index i is read as a DocFch.Column.Number. Indexes with
        /// no matching case are skipped, and a shorter array leaves the remaining fields unchanged.
        /// The return value is FieldCount, not the number of entries read.
        /// </summary>
        public override int SetValues(object[] rec)
        {
            object val = null;

            for (int i = 0; i < rec.Length; i++)
            {
                // A null entry is turned into DBNull.Value below, so both read as the column's
                // empty value: 0 for numbers, null for text and the image.
                val = rec[i];

                //Se o objecto é nulo considera-se DBNull uma vez que é este o valor devolvido pelo servidor
                if (val == null) { val = DBNull.Value; }

                switch ((DocFch.Column.Number)i)
                {
                    // Numeric columns go through ToString and then Parse, so a value of any
                    // numeric type or a numeric string is accepted. Text that is not a number
                    // throws FormatException, and an out-of-range value, such as 40000 into a
                    // short column, throws OverflowException.
                    case DocFch.Column.Number.AI_Doc: this.m_AI_Doc = (val == DBNull.Value ? 0 : long.Parse(val.ToString())); break;
                    case DocFch.Column.Number.AI_Terc: this.m_AI_Terc = (val == DBNull.Value ? 0 : long.Parse(val.ToString())); break;
                    case DocFch.Column.Number.DtDocum: this.m_DtDocum = (val == DBNull.Value ? 0 : long.Parse(val.ToString())); break;
                    case DocFch.Column.Number.DtLimite: this.m_DtLimite = (val == DBNull.Value ? 0 : long.Parse(val.ToString())); break;
                    case DocFch.Column.Number.NrArm: this.m_NrArm = (val == DBNull.Value ? 0 : int.Parse(val.ToString())); break;
                    case DocFch.Column.Number.TpDoc: this.m_TpDoc = (val == DBNull.Value ? 0 : long.Parse(val.ToString())); break;
                    case DocFch.Column.Number.NrDoc: this.m_NrDoc = (val == DBNull.Value ? 0 : long.Parse(val.ToString())); break;
                    case DocFch.Column.Number.CPag: this.m_CPag = (val == DBNull.Value ? (short)0 : short.Parse(val.ToString())); break;
                    case DocFch.Column.Number.MExp: this.m_MExp = (val == DBNull.Value ? (short)0 : short.Parse(val.ToString())); break;
                    case DocFch.Column.Number.MPag: this.m_MPag = (val == DBNull.Value ? (short)0 : short.Parse(val.ToString())); break;
                    case DocFch.Column.Number.TxIva0: this.m_TxIva0 = (val == DBNull.Value ? (short)0 : short.Parse(val.ToString())); break;
                    case DocFch.Column.Number.TxIva1: this.m_TxIva1 = (val == DBNull.Value ? (short)0 : short.Parse(val.ToString())); break;
                    case DocFch.Column.Number.TxIva2: this.m_TxIva2 = (val == DBNull.Value ? (short)0 : short.Parse(val.ToString())); break;
                    case DocFch.Column.Number.TxIva3: this.m_TxIva3 = (val == DBNull.Value ? (short)0 : short.Parse(val.ToString())); break;
                    case DocFch.Column.Number.TxIva4: this.m_TxIva4 = (val == DBNull.Value ? (short)0 : short.Parse(val.ToString())); break;
                    // Doubles take the same ToString and Parse round trip, which uses the current
                    // culture in both directions.
                    case DocFch.Column.Number.IvaIncid0: this.m_IvaIncid0 = (val == DBNull.Value ? 0.0 : double.Parse(val.ToString())); break;
                    case DocFch.Column.Number.IvaIncid1: this.m_IvaIncid1 = (val == DBNull.Value ? 0.0 : double.Parse(val.ToString())); break;
                    case DocFch.Column.Number.IvaIncid2: this.m_IvaIncid2 = (val == DBNull.Value ? 0.0 : double.Parse(val.ToString())); break;
                    case DocFch.Column.Number.IvaIncid3: this.m_IvaIncid3 = (val == DBNull.Value ? 0.0 : double.Parse(val.ToString())); break;
                    case DocFch.Column.Number.IvaIncid4: this.m_IvaIncid4 = (val == DBNull.Value ? 0.0 : double.Parse(val.ToString())); break;
                    // Stored VAT values are taken as they are, not recomputed from rate and base.
                    case DocFch.Column.Number.IvaValor0: this.m_IvaValor0 = (val == DBNull.Value ? 0.0 : double.Parse(val.ToString())); break;
                    case DocFch.Column.Number.IvaValor1: this.m_IvaValor1 = (val == DBNull.Value ? 0.0 : double.Parse(val.ToString())); break;
                    case DocFch.Column.Number.IvaValor2: this.m_IvaValor2 = (val == DBNull.Value ? 0.0 : double.Parse(val.ToString())); break;
                    case DocFch.Column.Number.IvaValor3: this.m_IvaValor3 = (val == DBNull.Value ? 0.0 : double.Parse(val.ToString())); break;
                    case DocFch.Column.Number.IvaValor4: this.m_IvaValor4 = (val == DBNull.Value ? 0.0 : double.Parse(val.ToString())); break;
                    case DocFch.Column.Number.Descnt: this.m_Descnt = (val == DBNull.Value ? (short)0 : short.Parse(val.ToString())); break;
                    case DocFch.Column.Number.TotBruto: this.m_TotBruto = (val == DBNull.Value ? 0.0 : double.Parse(val.ToString())); break;
                    // TotDoc is likewise loaded as stored rather than rebuilt by SetTotalDoc.
                    case DocFch.Column.Number.TotDoc: this.m_TotDoc = (val == DBNull.Value ? 0.0 : double.Parse(val.ToString())); break;
                    // Text columns are cast, not parsed, so a non-string value throws
                    // InvalidCastException; Obs and DigSign are neither cut nor checked against
                    // their maximum lengths here.
                    case DocFch.Column.Number.Obs: this.m_Obs = (val == DBNull.Value ? null : (string)val); break;
                    case DocFch.Column.Number.DigSign: this.m_DigSign = (val == DBNull.Value ? null : (string)val); break;
                    case DocFch.Column.Number.SystemEntryDate: this.m_SystemEntryDate = (val == DBNull.Value ? 0 : long.Parse(val.ToString())); break;
                    case DocFch.Column.Number.SystemEntryTime: this.m_SystemEntryTime = (val == DBNull.Value ? 0 : long.Parse(val.ToString())); break;
                    case DocFch.Column.Number.DigSignVersion: this.m_DigSignVersion = (val == DBNull.Value ? 0 : int.Parse(val.ToString())); break;
                    // The image must arrive as a byte array, and the array reference is kept, not
                    // copied.
                    case DocFch.Column.Number.HandSignImage: this.m_HandSignImage = (val == DBNull.Value ? null : (byte[])val); break;
                    case DocFch.Column.Number.Deleted: this.m_Deleted = (val == DBNull.Value ? (short)0 : short.Parse(val.ToString())); break;
                    case DocFch.Column.Number.MotivoReg: this.m_MotivoReg = (val == DBNull.Value ? (short)0 : short.Parse(val.ToString())); break;
                }
            }
            return this.FieldCount;
        }

        /// <summary>
        /// Número de campos deste registo
        /// </summary>
        public override int FieldCount { get { return DocFch.MAX_COLUMNS; } protected set { } }
        /// <summary>
        /// Nome da tabela 
        /// </summary>
        public override string TableName { get { return DocFch.NAME; } protected set { } }

        #endregion
        //---------------

        #region ITableRecord + ICloneable + ICompareable

        public override object[] GetValues()
        {
            // Builds an array of FieldCount slots and puts each field at its column number.
            // Numbers are boxed, while null text or image fields stay null rather than
            // DBNull.Value, and a slot no line below assigns also stays null.
            object[] result = new object[this.FieldCount];

            result[(int)DocFch.Column.Number.AI_Doc] = this.m_AI_Doc;
            result[(int)DocFch.Column.Number.AI_Terc] = this.m_AI_Terc;
            result[(int)DocFch.Column.Number.DtDocum] = this.m_DtDocum;
            result[(int)DocFch.Column.Number.DtLimite] = this.m_DtLimite;
            result[(int)DocFch.Column.Number.NrArm] = this.m_NrArm;
            result[(int)DocFch.Column.Number.TpDoc] = this.m_TpDoc;
            result[(int)DocFch.Column.Number.NrDoc] = this.m_NrDoc;
            result[(int)DocFch.Column.Number.CPag] = this.m_CPag;
            result[(int)DocFch.Column.Number.MExp] = this.m_MExp;
            result[(int)DocFch.Column.Number.MPag] = this.m_MPag;
            result[(int)DocFch.Column.Number.TxIva0] = this.m_TxIva0;
            result[(int)DocFch.Column.Number.TxIva1] = this.m_TxIva1;
            result[(int)DocFch.Column.Number.TxIva2] = this.m_TxIva2;
            result[(int)DocFch.Column.Number.TxIva3] = this.m_TxIva3;
            result[(int)DocFch.Column.Number.TxIva4] = this.m_TxIva4;
            result[(int)DocFch.Column.Number.IvaIncid0] = this.m_IvaIncid0;
            result[(int)DocFch.Column.Number.IvaIncid1] = this.m_IvaIncid1;
            result[(int)DocFch.Column.Number.IvaIncid2] = this.m_IvaIncid2;
            result[(int)DocFch.Column.Number.IvaIncid3] = this.m_IvaIncid3;
            result[(int)DocFch.Column.Number.IvaIncid4] = this.m_IvaIncid4;
            result[(int)DocFch.Column.Number.IvaValor0] = this.m_IvaValor0;
            result[(int)DocFch.Column.Number.IvaValor1] = this.m_IvaValor1;
            result[(int)DocFch.Column.Number.IvaValor2] = this.m_IvaValor2;
            result[(int)DocFch.Column.Number.IvaValor3] = this.m_IvaValor3;
            result[(int)DocFch.Column.Number.IvaValor4] = this.m_IvaValor4;
            result[(int)DocFch.Column.Number.Descnt] = this.m_Descnt;
            result[(int)DocFch.Column.Number.TotBruto] = this.m_TotBruto;
            result[(int)DocFch.Column.Number.TotDoc] = this.m_TotDoc;
            result[(int)DocFch.Column.Number.Obs] = this.m_Obs;
            result[(int)DocFch.Column.Number.DigSign] = this.m_DigSign;
            result[(int)DocFch.Column.Number.SystemEntryDate] = this.m_SystemEntryDate;
            result[(int)DocFch.Column.Number.SystemEntryTime] = this.m_SystemEntryTime;
            result[(int)DocFch.Column.Number.DigSignVersion] = this.m_DigSignVersion;
            result[(int)DocFch.Column.Number.HandSignImage] = this.m_HandSignImage; //No servidor (MSSQL) é do tipo IMAGE (SqlDbType.VarBinary), logo é também binário. Não há problema em transferi-lo.
            result[(int)DocFch.Column.Number.Deleted] = this.m_Deleted;
            result[(int)DocFch.Column.Number.MotivoReg] = this.m_MotivoReg;

            return result;
        }

        public override object Clone()
        {
            // Cloning runs the copy constructor, so the clone shares the HandSignImage array with
            // this record and carries over MovStock.
            return new DocFchRec(this);
        }

        /// <summary>
        /// Sempre a zero porque a chave primária não é usada para comparação entre registos.
        /// </summary>
        /// <param name="obj">Objecto a comparar. O resultado deve ser zero</param>
        /// <returns></returns>
        public override int CompareTo(object obj)
        {
            // Every pair of records compares as equal, so any ordering built on this comparer
            // treats all records as ties.
            return 0;
        }

        #endregion
        //---------------

        #region ITableRecord

        /// <summary>
        /// Compara dois registos: Se true, iguais. 
        /// </summary>
        /// <param name="other">Registo a comparar com o registo deste objecto. Devem ser da mesma classe</param>
        /// <remarks>Nota: A chave primária não é usada na comparação!</remarks>
        public override bool Equals(ITableRecord other)
        {
            // other must be a DocFchRec; if it is not, Trace.Assert reports the failure and,
            // should execution continue, reading rec's properties throws NullReferenceException.
            DocFchRec rec = other as DocFchRec;

            Trace.Assert(rec != null, "DocFchRec.Equals:A comparação deve ser com objectos do mesmo tipo.");

            // Every column field is compared, AI_Doc included, but MovStock is not. Strings
            // compare by content and doubles by exact ==, so values that differ only by rounding
            // are unequal. HandSignImage compares by reference: two records loaded separately with
            // the same image bytes are unequal, while a clone shares the array and is equal.
            bool res = (
               (this.m_AI_Doc == rec.AI_Doc) && (this.m_AI_Terc == rec.AI_Terc) && (this.m_DtDocum == rec.DtDocum) && (this.m_DtLimite == rec.DtLimite)
               && (this.m_NrArm == rec.NrArm) && (this.m_TpDoc == rec.TpDoc) && (this.m_NrDoc == rec.NrDoc) && (this.m_CPag == rec.CPag)
               && (this.m_MExp == rec.MExp) && (this.m_MPag == rec.MPag) && (this.m_TxIva0 == rec.TxIva0) && (this.m_TxIva1 == rec.TxIva1)
               && (this.m_TxIva2 == rec.TxIva2) && (this.m_TxIva3 == rec.TxIva3) && (this.m_TxIva4 == rec.TxIva4) && (this.m_IvaIncid0 == rec.IvaIncid0)
               && (this.m_IvaIncid1 == rec.IvaIncid1) && (this.m_IvaIncid2 == rec.IvaIncid2) && (this.m_IvaIncid3 == rec.IvaIncid3) && (this.m_IvaIncid4 == rec.IvaIncid4)
               && (this.m_IvaValor0 == rec.IvaValor0) && (this.m_IvaValor1 == rec.IvaValor1) && (this.m_IvaValor2 == rec.IvaValor2) && (this.m_IvaValor3 == rec.IvaValor3)
               && (this.m_IvaValor4 == rec.IvaValor4) && (this.m_Descnt == rec.Descnt) && (this.m_TotBruto == rec.TotBruto) && (this.m_TotDoc == rec.TotDoc)
               && (this.m_Obs == rec.Obs) && (this.m_DigSign == rec.DigSign) && (this.m_SystemEntryDate == rec.SystemEntryDate) && (this.m_SystemEntryTime == rec.SystemEntryTime)
               && (this.m_DigSignVersion == rec.DigSignVersion) && (this.m_HandSignImage == rec.HandSignImage) && (this.m_Deleted == rec.Deleted) && (this.m_MotivoReg == rec.MotivoReg)
               );

            return res;
        }

        #endregion


    }
}
