using System;

namespace RALTAREL.Table
{
    /// <summary>
    /// TBL_DocObs:Representa a classe que implementa a linha da tabela de observações dos documentos.
    /// 
    /// TBL_DocObs:Esta tabela guarda as linhas do tipo observação de um documento.
    /// 
    /// Esta tabela tem FK(foreign key) com
    /// TBL_DocLin:Recs -> TabOrigem, AIRec, TpLin, LinOrigem
    /// 
    /// Esta classe hereda da classe Record que implementa a classe que vai suportar cada linha da tabela.
    /// </summary>
    public class DocObsRec : Record
    {
        #region VARIAVES MEMBRO

        /// <summary>
        /// Tabela da observação.
        /// </summary>
        private Int16 m_Tabela;

        /// <summary>
        /// AutoIncrement de quem originou a observação.
        /// </summary>
        private Int64 m_AIRec;

        /// <summary>
        /// Tipo de observação(estão predefinidos todos os tipos na classe DocLin.
        /// </summary>
        private byte m_TpLin;

        /// <summary>
        /// Linha em que a observação foi colocada.
        /// </summary>
        private Int16 m_Linha;

        /// <summary>
        /// Texto da observação.
        /// TAMANHO:505 (nVarChar)
        /// </summary>
        private string m_Observ;
        #endregion

        /// <summary>
        /// Construtor
        /// 
        /// Caregar o Record com base na definição das collumns.
        /// </summary>
        /// <param name="columns"></param>
        public DocObsRec(IColumnColletion columns)
            :base(columns)
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public DocObsRec()
            :base(new DocObs.Columns())
        { }

        /// <summary>
        /// Constrói uma cópia do Record
        /// </summary>
        /// <param name="rec"></param>
        public DocObsRec(IRecord rec)
            :base(rec)
        {
        }

        /// <summary>
        /// Copy values from a field to an array.
        /// </summary>
        protected override void CopyFromFieldToArray()
        {
            //assinala na tabela cada uma das variáveis.
            m_values[(int)DocObs.Columns.Number.Tabela] = m_Tabela;
            // Each slot is indexed by DocObs.Columns.Number, so the field order here must match
            // that enum.
            m_values[(int)DocObs.Columns.Number.AIRec] = m_AIRec;
            m_values[(int)DocObs.Columns.Number.TpLin] = m_TpLin;
            m_values[(int)DocObs.Columns.Number.Linha] = m_Linha;
            m_values[(int)DocObs.Columns.Number.Observ] = m_Observ;
        }

        /// <summary>
        /// Copy values from an array to a field.
        /// </summary>
        protected override void CopyFromArrayToField()
        {
            // This mirrors CopyFromFieldToArray: every slot of m_values is written back through
            // SetFieldValue.
            object obj = null;

            for (int i = 0; i < m_values.Length; i++)
            {
                obj = m_values[i];
                // The index i is treated as a DocObs.Columns.Number value. Slots beyond the enum
                // fall through the switch and are ignored.
                SetFieldValue(i, obj);
            }
        }

        /// <summary>
        /// Set the value of the field.
        /// </summary>
        /// <param name="i"></param>
        /// <param name="obj"></param>
        protected override void SetFieldValue(int i, object obj)
        {
            // Null and DBNull are treated the same, so both reset the field to its default.
            if (obj == null)
                obj = DBNull.Value;

            switch ((DocObs.Columns.Number)i)
            {
                // Parsing goes through ToString, so boxed numbers of any integral type are
                // accepted. A text value that is out of range for Int16 throws OverflowException.
                case DocObs.Columns.Number.Tabela: m_Tabela = obj == DBNull.Value ? (short)0 : Int16.Parse(obj.ToString()); break;

                case DocObs.Columns.Number.AIRec: m_AIRec = obj == DBNull.Value ? 0L : Int64.Parse(obj.ToString()); break;

                // A null TpLin becomes 0. Values outside 0..255 throw on parse.
                case DocObs.Columns.Number.TpLin: m_TpLin = obj == DBNull.Value ? byte.MinValue : byte.Parse(obj.ToString()); break;

                case DocObs.Columns.Number.Linha: m_Linha = obj == DBNull.Value ? (short)0 : Int16.Parse(obj.ToString()); break;

                // A null observation stays null rather than becoming an empty string.
                case DocObs.Columns.Number.Observ: m_Observ = obj == DBNull.Value ? null : obj.ToString(); break;
            }//switch
        }

        /// <summary>
        /// Make a copy of the Record.
        /// </summary>
        /// <returns></returns>
        public override object Clone()
        {
            // The copy goes through the IRecord constructor, so the clone is built by the base
            // Record copy logic.
            DocObsRec rec = new DocObsRec(this);
            return rec;
        }

        #region PROPRIEDADES
        /// <summary>
        /// Tabela da observação.
        /// </summary>
        public Int16 Tabela
        {
            get { return m_Tabela; }
            set
            {
                m_Tabela = value;
                // Each setter updates both the field and its m_values slot, keeping the two in
                // step without calling CopyFromFieldToArray.
                m_values[(int)DocObs.Columns.Number.Tabela] = value;
            }
        }

        /// <summary>
        /// AutoIncrement de quem originou a observação.
        /// </summary>
        public Int64 AIRec
        {
            get { return m_AIRec; }
            set
            {
                m_AIRec = value;
                m_values[(int)DocObs.Columns.Number.AIRec] = value;
            }
        }

        /// <summary>
        /// Tipo de observação(estão predefinidos todos os tipos na classe DocLin.
        /// </summary>
        public byte TpLin
        {
            get { return m_TpLin; }
            set
            {
                m_TpLin = value;
                m_values[(int)DocObs.Columns.Number.TpLin] = value;
            }
        }

        /// <summary>
        /// Linha em que a observação foi colocada.
        /// </summary>
        public Int16 Linha
        {
            get { return m_Linha; }
            set
            {
                m_Linha = value;
                m_values[(int)DocObs.Columns.Number.Linha] = value;
            }
        }

        /// <summary>
        /// Texto da observação.
        /// TAMANHO:505 (nVarChar)
        /// </summary>
        public string Observ
        {
            get { return m_Observ; }
            set
            {
                m_Observ = value;
                m_values[(int)DocObs.Columns.Number.Observ] = value;
            }
        }
        #endregion
    }//class
}
