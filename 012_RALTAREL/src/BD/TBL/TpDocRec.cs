using System;
using System.Data.SqlServerCe;
using RALTAREL.BD;
using RALTAREL.Util;
using RALTAREL.Docum;

namespace RALTAREL.BD.TBL
{
    /// <summary>
    /// Record of one TBL_TpDoc row. The setters go through OnPropertyChanged, while Copy, SetValues
    /// and the flag setters write the fields directly and bypass it.
    /// </summary>
    public class TpDocRec : TableRecord
    {
        #region ---------------- Public Properties ---------------

        public long TpDoc
        {
            get { return m_TpDoc; }
            set { OnPropertyChanged<long>("TpDoc", ref m_TpDoc, ref value); }
        }

        public String TpDocEx
        {
            // The type code is cast to uint, so only its low 32 bits reach the decoder.
            get { return Docum.Docum.Decode((uint)m_TpDoc); }
        }

        public string Design
        {
            get { return m_Design; }
            set {
                // Design is cut to 32 characters without error. LastSig, SAFTT and FormName
                // instead throw IndexOutOfRangeException when too long. Null passes unchanged.
                if (value != null && value.Length > 32)
                    value = value.Substring(0, 32);
                OnPropertyChanged<string>("Design", ref m_Design, ref value); 
            }
        }

        public short NrVias
        {
            get { return m_NrVias; }
            set { OnPropertyChanged<short>("NrVias", ref m_NrVias, ref value); }
        }

        public long Flags
        {
            get { return m_Flags; }
            set { OnPropertyChanged<long>("Flags", ref m_Flags, ref value); }
        }

        public string LastSig
        {
            get { return m_LastSig; }
            set
            {
                // A value of exactly 200 characters is accepted. At 201 the setter throws before
                // the field changes.
                if (value != null && value.Length > 200)
                    throw new IndexOutOfRangeException("TpDocRec.LastSig: O tamanho máximo para a assinatura digital é " + 200);
                OnPropertyChanged<string>("LastSig", ref m_LastSig, ref value);
            }
        }

        public string SAFTT
        {
            get { return m_SAFTT; }
            set
            {
                // At most 3 characters; a longer value throws and leaves the old value in place.
                if (value != null && value.Length > 3)
                    throw new IndexOutOfRangeException("TpDocRec.SAFTT: O tamanho máximo para o SAFTT é " + 3);
                OnPropertyChanged<string>("SAFTT", ref m_SAFTT, ref value);
            }
        }

        public long LastNr
        {
            get { return m_LastNr; }
            set { OnPropertyChanged<long>("LastNr", ref m_LastNr, ref value); }
        }

        public long LastDate
        {
            get { return m_LastDate; }
            set { OnPropertyChanged<long>("LastDate", ref m_LastDate, ref value); }
        }

        public short VerSign
        {
            get { return m_VerSign; }
            set { OnPropertyChanged<short>("VerSign", ref m_VerSign, ref value); }
        }

        public string FormName
        {
            get { return m_FormName; }
            set
            {
                // Same rule as LastSig, with a limit of 30 characters.
                if (value != null && value.Length > 30)
                    throw new IndexOutOfRangeException("TpDocRec.FormName: O tamanho máximo para o nome do formulário é " + 30);
                OnPropertyChanged<string>("FormName", ref m_FormName, ref value);
            }
        }

        public long TpDocPoc
        {
            get { return m_TpDocPoc; }
            set { OnPropertyChanged<long>("TpDocPoc", ref m_TpDocPoc, ref value); }
        }

        public byte NrTabCDUDoc
        {
            get { return m_NrTabCDUDoc; }
            set { OnPropertyChanged<byte>("NrTabCDUDoc", ref m_NrTabCDUDoc, ref value); }
        }

        public long FlagAcesso
        {
            get { return m_FlagAcesso; }
            set { OnPropertyChanged<long>("FlagAcesso", ref m_FlagAcesso, ref value); }
        }
        #endregion

        #region --------------- Private Members -----------------

        long m_TpDoc;
        string m_Design;
        short m_NrVias;
        long m_Flags;
        string m_LastSig;
        string m_SAFTT;
        long m_LastNr;
        long m_LastDate;
        short m_VerSign;
        string m_FormName;
        long m_TpDocPoc;
        byte m_NrTabCDUDoc;
        long m_FlagAcesso;
        #endregion

        /// <summary>
        /// Cria uma nova instância da TpDocRec.
        /// </summary>
        #region Class Methods
        public TpDocRec()
        {
        }

        /// <summary>
        /// Cria uma nova instância da TpDocRec com os valores passados.
        /// </summary>
        /// <param name="rec">Valores para serem atribuídos em cada campo da TpDocRec</param>
        public TpDocRec(SqlCeUpdatableRecord rec)
        {
            SetValues(rec);
        }

        public TpDocRec(TpDocRec rec)
        {
            Copy(rec);
        }

        /// <summary>
        /// Copia os campos do TpDocRec indicado para este.
        /// </summary>
        /// <param name="another"></param>
        public override void Copy(object another)
        {
            // another must be a non-null TpDocRec. Fields are written directly, so no change
            // notification fires and the Design limit is not applied again.
            TpDocRec value = another as TpDocRec;
            m_TpDoc = value.TpDoc;
            m_Design = value.Design;
            m_NrVias = value.NrVias;
            m_Flags = value.Flags;
            m_LastSig = value.LastSig;
            m_SAFTT = value.SAFTT;
            m_LastNr = value.LastNr;
            m_LastDate = value.m_LastDate;
            m_VerSign = value.VerSign;
            m_FormName = value.FormName;
            m_TpDocPoc = value.TpDocPoc;
            m_NrTabCDUDoc = value.NrTabCDUDoc;
            m_FlagAcesso = value.FlagAcesso;
        }

        /// <summary>
        /// versão trabalhada especificamente para rec vir mesmo da base de dados
        /// </summary>
        /// <param name="rec"></param>
        /// <returns></returns>
        public override int SetValues(object[] rec)
        {
            object obj = null;
            // Position i in rec must follow the TpDoc.Column.Number order. Positions with no
            // matching entry fall into default and are ignored, and fields past rec.Length keep
            // their current values.
            for (int i = 0; i < rec.Length; i++)
            {
                obj = rec[i];
                // Null and DBNull are treated alike: numbers become 0 and strings become null.
                if (obj == null)
                    obj = System.DBNull.Value;
                switch ((RALTAREL.BD.TBL.TpDoc.Column.Number)i)
                {
                    case RALTAREL.BD.TBL.TpDoc.Column.Number.TpDoc:
                        // Numbers are parsed from their text, so any value whose ToString parses
                        // as a long is accepted. Non-numeric text throws FormatException.
                        m_TpDoc = (obj == System.DBNull.Value) ? 0 : long.Parse(obj.ToString());
                        break;
                    case RALTAREL.BD.TBL.TpDoc.Column.Number.Design:
                        // Strings are cast rather than parsed, so the column must already hold a
                        // string. Design is not truncated on this path.
                        m_Design = (obj == System.DBNull.Value) ? null : (string)obj;
                        break;
                    case RALTAREL.BD.TBL.TpDoc.Column.Number.NrVias:
                        m_NrVias = (obj == System.DBNull.Value) ? (short)0 : short.Parse(obj.ToString());
                        break;
                    case RALTAREL.BD.TBL.TpDoc.Column.Number.Flags:
                        m_Flags = (obj == System.DBNull.Value) ? 0 : long.Parse(obj.ToString());
                        break;
                    case RALTAREL.BD.TBL.TpDoc.Column.Number.LastSig:
                        m_LastSig = (obj == System.DBNull.Value) ? null : (string)obj;
                        break;
                    case RALTAREL.BD.TBL.TpDoc.Column.Number.SAFTT:
                        m_SAFTT = obj == System.DBNull.Value ? null : (string)obj;
                        break;
                    case RALTAREL.BD.TBL.TpDoc.Column.Number.LastNr:
                        m_LastNr = (obj == System.DBNull.Value) ? 0 : long.Parse(obj.ToString());
                        break;
                    case RALTAREL.BD.TBL.TpDoc.Column.Number.LastDate:
                        m_LastDate = (obj == System.DBNull.Value) ? 0 : long.Parse(obj.ToString());
                        break;
                    case RALTAREL.BD.TBL.TpDoc.Column.Number.VerSign:
                        m_VerSign = (obj == System.DBNull.Value) ? (short)0 : short.Parse(obj.ToString());
                        break;
                    case RALTAREL.BD.TBL.TpDoc.Column.Number.FormName:
                        m_FormName = (obj == System.DBNull.Value) ? null : (string)obj;
                        break;
                    case RALTAREL.BD.TBL.TpDoc.Column.Number.TpDocPoc:
                        m_TpDocPoc = obj == System.DBNull.Value ? 0 : long.Parse(obj.ToString());
                        break;
                    case RALTAREL.BD.TBL.TpDoc.Column.Number.NrTabCDUDoc:
                        m_NrTabCDUDoc = obj == System.DBNull.Value ? (byte)0 : byte.Parse(obj.ToString());
                        break;
                    case RALTAREL.BD.TBL.TpDoc.Column.Number.FlagAcesso:
                        m_FlagAcesso = obj == System.DBNull.Value ? 0 : long.Parse(obj.ToString());
                        break;
                    default:
                        break;
                }
            }
            // Returns 13 whatever the length of rec.
            return FieldCount;
        }

        public override int FieldCount
        {
            // GetValues sizes its array with this count and indexes it by TpDoc.Column.Number, so
            // every enum value used there must be below 13.
            get { return 13; }
            // Não é possível alterar o número de campos desta class.
            protected set { }
        }

        public override string TableName
        {
            get { return "TBL_TpDoc"; }
            // Não é possível alterar o nome da tabela.
            protected set { }
        }

        /// <summary>
        /// Permite adquirir uma cópia dos valores de cada um dos campos desta class.
        /// </summary>
        /// <returns>Retorna um cópia dos valores de cada campo desta class.</returns>
        public override object[] GetValues()
        {
            object[] val = new Object[FieldCount];
            val[(int)RALTAREL.BD.TBL.TpDoc.Column.Number.TpDoc] = m_TpDoc;
            val[(int)RALTAREL.BD.TBL.TpDoc.Column.Number.Design] = m_Design;
            val[(int)RALTAREL.BD.TBL.TpDoc.Column.Number.NrVias] = m_NrVias;
            val[(int)RALTAREL.BD.TBL.TpDoc.Column.Number.Flags] = m_Flags;
            val[(int)RALTAREL.BD.TBL.TpDoc.Column.Number.LastSig] = m_LastSig;
            val[(int)RALTAREL.BD.TBL.TpDoc.Column.Number.SAFTT] = m_SAFTT;
            val[(int)RALTAREL.BD.TBL.TpDoc.Column.Number.LastNr] = m_LastNr;
            val[(int)RALTAREL.BD.TBL.TpDoc.Column.Number.LastDate] = m_LastDate;
            val[(int)RALTAREL.BD.TBL.TpDoc.Column.Number.VerSign] = m_VerSign;
            val[(int)RALTAREL.BD.TBL.TpDoc.Column.Number.FormName] = m_FormName;
            val[(int)RALTAREL.BD.TBL.TpDoc.Column.Number.TpDocPoc] = m_TpDocPoc;
            val[(int)RALTAREL.BD.TBL.TpDoc.Column.Number.NrTabCDUDoc] = m_NrTabCDUDoc;
            val[(int)RALTAREL.BD.TBL.TpDoc.Column.Number.FlagAcesso] = m_FlagAcesso;
            return val;
        }

        public override Object Clone()
        {
            return new TpDocRec(this);
        }
        #region ---------- Interface System.IComparable ----------

        /// <summary>
        /// Provides the ability to compare instances of a particular type.
        /// IMPORTANTE: Não requer que o tipo de obj seja o mesmo que este!
        /// </summary>
        /// <param name="obj"></param>
        /// <returns>Retorna 0.</returns>
        /// <remarks>
        /// Compares the current instance with another object of the same type. Returns an 
        ///  integer that indicates whether the current instance precedes, follows, or occurs 
        ///  in the same position in the sort order as the other object.
        /// </remarks>
        public override int CompareTo(object obj)
        {
            // Every pair of records compares equal, so ordering with this comparer says nothing
            // about content.
            return 0;
        }
        #endregion

        #region ------ Interface System.IEquatable -------
        public override bool Equals(ITableRecord other)
        {
            TpDocRec value = other as TpDocRec;
            // other must be a TpDocRec; the assert reports any other type.
            System.Diagnostics.Trace.Assert(value != null, "TpDocRec.Equals:A comparação deve ser com objectos do mesmo tipo.");

            // Strings compare by value with ==, and null equals only null.
            bool res = TpDoc == value.TpDoc &&
                Design == value.Design &&
                NrVias == value.NrVias &&
                Flags == value.Flags &&
                LastSig == value.LastSig &&
                SAFTT == value.SAFTT &&
                LastNr == value.LastNr &&
                LastDate == value.LastDate &&
                VerSign == value.VerSign &&
                FormName == value.FormName &&
                TpDocPoc == value.TpDocPoc &&
                NrTabCDUDoc == value.NrTabCDUDoc &&
                FlagAcesso == value.FlagAcesso;

            return res;
        }
        #endregion
        #endregion

        #region Public Methods
        /// <summary>
        /// True for any NrTabCDUDoc from 1 to 255; 0 means no table.
        /// </summary>
        public bool HasCDUDoc()
        {
            return this.NrTabCDUDoc > 0;
        }
        /// <summary>
        /// Adquire se tipo de documento este é aceite na certificação.
        /// </summary>
        /// <returns>Retorna Verdadeiro se o documento é aceite na certificação ou Falso se este não foi aceite.</returns>
        public bool PermiteCertificacao()
        {
            // Only exit and sale document types may be certified.
            return IsDocSaida()||IsDocVenda();
        }
        
        /// <summary>
        /// Adquire se este documento é um documento de Saída de armazém.
        /// </summary>
        /// <returns>Retorna Verdadeiro se o Tipo documento é do tipo saída de armazém ou Falso se não o é.</returns>
        public bool IsDocSaidaArmazem()
        {
            // Sale, exit and summary documents all count as stock leaving the warehouse.
            return IsDocVenda() || IsDocSaida() || IsDocResumo();
        }
        
        /// <summary>
        /// Adquire se este documento é um documento de Entrada de armazém.
        /// </summary>
        /// <returns>Retorna Verdadeiro se o Tipo documento é do tipo entrada de armazém ou Falso se não o é.</returns>
        public bool IsDocEntradaArmazem()
        {
            return IsDocEntrada();
        }
        
        /// <summary>
        /// Adquire se este documento é um documento de Cliente.
        /// </summary>
        /// <returns>Retorna Verdadeiro se o Tipo documento é do tipo cliente ou Falso se não o é.</returns>
        public bool IsDocCli()
        {
            // Customer orders plus every document that takes stock out of the warehouse.
            return IsDocEncCli() || IsDocVenda() || IsDocSaida() || IsDocResumo();
        }
        
        /// <summary>
        /// Adquire se este documento é um documento de Fornecedor.
        /// </summary>
        /// <returns>Retorna Verdadeiro se o Tipo documento é do tipo fornecedor ou Falso se não o é.</returns>
        public bool IsDocForn()
        {
            // Supplier orders plus entry documents.
            return IsDocEncForn() || IsDocEntrada();            
        }

        public bool IsDocEntrada()
        {
            return Docum.Docum.IsDocEntrada((uint)m_TpDoc);
        }
        public bool IsDocSaida()
        {
            return Docum.Docum.IsDocSaida((uint)m_TpDoc);
        }
        public bool IsDocVenda()
        {
            return Docum.Docum.IsDocVenda((uint)m_TpDoc);
        }
        public bool IsDocResumo()
        {
            return Docum.Docum.IsDocResumo((uint)m_TpDoc);
        }
        public bool IsDocEncForn()
        {
            return Docum.Docum.IsDocEncForn((uint)m_TpDoc);
        }
        public bool IsDocEncCli()
        {
            return Docum.Docum.IsDocEncCli((uint)m_TpDoc);
        }
        public bool IsDocEncomenda()
        {
            return IsDocEncCli() || IsDocEncForn();
        }
        public bool IsDocRegularizacao()
        {
            // Bit layout of Flags: 0 certified, 1 hand digital sign, 2 payment required, 3 price
            // not sent, 4 regularização, 5 irregular entries, 6 stock movement, 7 pick with order
            // receipt. Each getter and its setter must use the same bit. Example: Flags 17 (0x11)
            // makes both IsDocCertificado and IsDocRegularizacao true.
            return RALTAREL.Util.BitManipulation.GetBit((ulong)m_Flags, 4);
        }
        public bool IsDocCertificado()
        {
            return RALTAREL.Util.BitManipulation.GetBit((ulong)m_Flags, 0);            
        }
        
        public bool SuportHandDigitalSign()
        {
            return RALTAREL.Util.BitManipulation.GetBit((ulong)m_Flags, 1);            
        }
        
        public bool PaymentRequired()
        {
            return RALTAREL.Util.BitManipulation.GetBit((ulong)m_Flags, 2);            
        }
        
        public bool NotSendPriceToBelsaVia()
        {
            return RALTAREL.Util.BitManipulation.GetBit((ulong)m_Flags, 3);            
        }
        
        public bool GerarLanIrregulares()
        {
            return RALTAREL.Util.BitManipulation.GetBit((ulong)m_Flags, 5);            
        }
        public bool MovStock()
        {
            return RALTAREL.Util.BitManipulation.GetBit((ulong)m_Flags, 6);            
        }
        /// <summary>
        /// Pick com o Doc Recepção Encomendas TpDocRej.4
        /// </summary>
        /// <returns></returns>
        public bool PickWithRegEnc()
        {
            return RALTAREL.Util.BitManipulation.GetBit((ulong)m_Flags, 7);            
        }
        #region ------------- Setters de Flags no TpDoc ------------------
        public void SetDocRegularizacao(bool onoff)
        {
            // Going through ulong keeps the whole bit pattern, including bit 63, on the way back
            // to long. The field is written directly, so no OnPropertyChanged notification is
            // raised for Flags.
            ulong temp = (ulong)m_Flags;
            RALTAREL.Util.BitManipulation.SetBit(ref temp, 4, onoff);
            m_Flags = (long)temp;
        }

        public void SetDocCertificado(bool onoff)
        {
            ulong temp = (ulong)m_Flags;
            RALTAREL.Util.BitManipulation.SetBit(ref temp, 0, onoff);
            m_Flags = (long)temp;
        }

        public void SetSuportHandDigitalSign(bool onoff)
        {
            ulong temp = (ulong)m_Flags;
            RALTAREL.Util.BitManipulation.SetBit(ref temp, 1, onoff);
            m_Flags = (long)temp;
        }

        public void SetPaymentRequired(bool onoff)
        {
            ulong temp = (ulong)m_Flags;
            RALTAREL.Util.BitManipulation.SetBit(ref temp, 2, onoff);
            m_Flags = (long)temp;
        }

        public void SetNotSendPriceToBelsaVia(bool onoff)
        {
            ulong temp = (ulong)m_Flags;
            RALTAREL.Util.BitManipulation.SetBit(ref temp, 3, onoff);
            m_Flags = (long)temp;
        }

        public void SetGerarLanIrregulares(bool onoff)
        {
            ulong temp = (ulong)m_Flags;
            RALTAREL.Util.BitManipulation.SetBit(ref temp, 5, onoff);
            m_Flags = (long)temp;
        }

        public void SetMovStock(bool onoff)
        {
            ulong temp = (ulong)m_Flags;
            RALTAREL.Util.BitManipulation.SetBit(ref temp, 6, onoff);
            m_Flags = (long)temp;
        }
        /// <summary>
        /// Pick com o Doc Recepção Encomendas TpDocRej.4
        /// </summary>
        /// <param name="onoff"></param>
        public void SetPickWithRegEnc(bool onoff)
        {
            // Only bit 7 changes; all other bits keep their values.
            ulong temp = (ulong)m_Flags;
            RALTAREL.Util.BitManipulation.SetBit(ref temp, 7, onoff);
            m_Flags = (long)temp;
        }
        #endregion
        #endregion
    }
}
