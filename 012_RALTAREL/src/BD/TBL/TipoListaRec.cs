using System;
using System.Diagnostics;
using System.Data.SqlServerCe;


namespace RALTAREL.BD.TBL
{
    /// <summary>
    /// List-type record with four columns: NrTabela, NrCampo, Descricao and Omissao.
    /// </summary>
    public class TipoListaRec : TableRecord
    {
        short m_NrTabela; byte m_NrCampo; string m_Descricao; byte m_Omissao;
        //---------------------------------------------

        #region Propriedades de acesso

        public short NrTabela { get { return m_NrTabela; } set { m_NrTabela = value; } }
        public byte NrCampo { get { return m_NrCampo; } set { m_NrCampo = value; } }
        /// <summary>
        /// Descricao is cut to TipoLista.MAXLEN_OBS without error, and null stays
        /// null.
        /// </summary>
        public string Descricao { get { return m_Descricao; } set { if (value != null && value.Length > TipoLista.MAXLEN_OBS) { value = value.Substring(0, TipoLista.MAXLEN_OBS); } m_Descricao = value; } }
        public byte Omissao { get { return m_Omissao; } set { m_Omissao = value; } }

        #endregion
        //---------------------------------------------

        #region Construtores

        public TipoListaRec() { }
        public TipoListaRec(SqlCeUpdatableRecord rec)
        {
            this.SetValues(rec);
        }
        public TipoListaRec(TipoListaRec rec)
        {
            this.Copy(rec);
        }

        #endregion
        //---------------------------------------------

        #region implementação do TableRecord

        public override void Copy(object another)
        {
            // A non-TipoListaRec argument makes rec null, and the next line throws
            // NullReferenceException. Fields are assigned directly, so Descricao is copied as is,
            // without truncation.
            TipoListaRec rec = another as TipoListaRec;

            this.m_NrTabela = rec.NrTabela;
            this.m_NrCampo = rec.NrCampo;
            this.m_Descricao = rec.Descricao;
            this.m_Omissao = rec.Omissao;
        }

        public override int SetValues(object[] rec)
        {
            object val = null;

            for (int i = 0; i < rec.Length; i++)
            {
                val = rec[i];

                //Se o objecto é nulo considera-se DBNull uma vez que é este o valor devolvido pelo servidor
                if (val == null) { val = DBNull.Value; }

                // Position i is the column number from TipoLista.Column.Number. Indexes without a
                // case are ignored, and FieldCount is returned whatever rec.Length is.
                switch ((TipoLista.Column.Number)i)
                {
                    case TipoLista.Column.Number.NrTabela: this.m_NrTabela = (val == DBNull.Value ? (short)0 : short.Parse(val.ToString())); break;
                    // byte.Parse accepts only 0 to 255, and negative or larger values throw
                    // OverflowException. DBNull gives 0.
                    case TipoLista.Column.Number.NrCampo: this.m_NrCampo = (val == DBNull.Value ? (byte)0 : byte.Parse(val.ToString())); break;
                    // The description is loaded straight into the field, so a stored value longer
                    // than TipoLista.MAXLEN_OBS is not truncated.
                    case TipoLista.Column.Number.Descricao: this.m_Descricao = (val == DBNull.Value ? null : (string)val); break;
                    case TipoLista.Column.Number.Omissao: this.m_Omissao = (val == DBNull.Value ? (byte)0 : byte.Parse(val.ToString())); break;
                }
            }
            return this.FieldCount;
        }

        /// <summary>
        /// Número de campos deste registo
        /// </summary>
        public override int FieldCount { get { return TipoLista.MAX_COLUMNS; } protected set { } }
        /// <summary>
        /// Nome da tabela 
        /// </summary>
        public override string TableName { get { return TipoLista.NAME; } protected set { } }

        #endregion
        //---------------------------------------------

        #region ITableRecord + ICloneable + ICompareable

        public override object[] GetValues()
        {
            // Slot order follows TipoLista.Column.Number, not field declaration order.
            object[] result = new object[this.FieldCount];
            result[(int)TipoLista.Column.Number.NrTabela] = this.m_NrTabela;
            result[(int)TipoLista.Column.Number.NrCampo] = this.m_NrCampo;
            result[(int)TipoLista.Column.Number.Descricao] = this.m_Descricao;
            result[(int)TipoLista.Column.Number.Omissao] = this.m_Omissao;
            return result;
        }

        public override object Clone()
        {
            return new TipoListaRec(this);
        }

        /// <summary>
        /// Sempre a zero porque a chave primária não é usada para comparação entre registos.
        /// </summary>
        /// <param name="obj">Objecto a comparar. O resultado deve ser zero</param>
        /// <returns></returns>
        public override int CompareTo(object obj)
        {
            // Since every result is zero, a sort using this comparison leaves no defined order.
            return 0;
        }

        #endregion
        //---------------------------------------------

        #region ITableRecord

        /// <summary>
        /// Compara dois registos: Se true, iguais. 
        /// </summary>
        /// <param name="other">Registo a comparar com o registo deste objecto. Devem ser da mesma classe</param>
        /// <remarks>Nota: A chave primária não é usada na comparação!</remarks>
        public override bool Equals(ITableRecord other)
        {
            TipoListaRec rec = other as TipoListaRec;

            Trace.Assert(rec != null, "ArtRec.Equals:A comparação deve ser com objectos do mesmo tipo.");

            // All four fields are compared. Descricao is compared by string value, and two nulls
            // count as equal.
            bool res = (
                   (this.m_NrTabela == rec.NrTabela)
               && (this.m_NrCampo == rec.NrCampo)
               && (this.m_Descricao == rec.Descricao)
               && (this.m_Omissao == rec.Omissao)
    );

            return res;


        }

        #endregion

    }
}
