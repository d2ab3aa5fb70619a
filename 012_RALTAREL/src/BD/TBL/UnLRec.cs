using System;
using System.Data.SqlServerCe;
using System.Diagnostics;
using RALTAREL.BD.TBL;

namespace RALTAREL.BD.TBL
{
    /// <summary>
    /// Representa um registo de uma tabela de movimentos de Unidades logísticas.
    /// Classe com propriedades de acesso.
    /// </summary>
    public class UnLRec : TableRecord
    {
        public const string CampoAI_Art = UnL.Column.Name.AI_Art, CampoCodUnL = UnL.Column.Name.CodUnL;
        /// <summary>
        /// The CodUnL setter throws IndexOutOfRangeException above UnL.MAXLEN_UNL instead
        /// of truncating. Copy and SetValues assign the field directly and skip that check.
        /// </summary>
        string m_CodUnL; long m_AI_Art; double m_QtdL;
        //---------------------------------------------

        #region Propriedades de acesso

        public string CodUnL { get { return m_CodUnL; } set { if (value != null && value.Length > UnL.MAXLEN_UNL) { throw new IndexOutOfRangeException("UnL.CodUnL: O tamanho máximo para o código da unidade logística é " + UnL.MAXLEN_UNL); } m_CodUnL = value; } }
        public long AI_Art { get { return m_AI_Art; } set { m_AI_Art = value; } }
        public double QtdL { get { return m_QtdL; } set { m_QtdL = value; } }

        #endregion
        //---------------------------------------------

        #region Construtores

        public UnLRec() { }
        public UnLRec(SqlCeUpdatableRecord rec)
        {
            this.SetValues(rec);
        }
        public UnLRec(UnLRec rec)
        {
            this.Copy(rec);
        }

        #endregion
        //---------------------------------------------

        #region implementação do TableRecord

        public override void Copy(object another)
        {
            // A non-UnLRec argument makes rec null, and the next line throws
            // NullReferenceException.
            UnLRec rec = another as UnLRec;

            this.m_CodUnL = rec.CodUnL;
            this.m_AI_Art = rec.AI_Art;
            this.m_QtdL = rec.QtdL;
        }

        public override int SetValues(object[] rec)
        {
            object val = null;

            // Position i in rec is the column number from UnL.Column.Number. Indexes with no
            // matching case are ignored, and FieldCount is returned whatever rec.Length is.
            for (int i = 0; i < rec.Length; i++)
            {
                val = rec[i];

                //Se o objecto é nulo considera-se DBNull uma vez que é este o valor devolvido pelo servidor
                if (val == null) { val = DBNull.Value; }

                switch ((UnL.Column.Number)i)
                {
                    // DBNull gives null for the code and 0 for the numbers. AI_Art and QtdL go
                    // through ToString and Parse, so the value must print as a number the current
                    // culture can parse back.
                    case UnL.Column.Number.CodUnL: this.m_CodUnL = (val == DBNull.Value ? null : (string)val); break; //not null
                    case UnL.Column.Number.AI_Art: this.m_AI_Art = (val == DBNull.Value ? 0 : long.Parse(val.ToString())); break;//not null
                    case UnL.Column.Number.QtdL: this.m_QtdL = (val == DBNull.Value ? 0 : double.Parse(val.ToString())); break;
                }
            }
            return this.FieldCount;
        }

        /// <summary>
        /// Número de campos deste registo
        /// </summary>
        public override int FieldCount { get { return UnL.MAX_COLUMNS; } protected set { } }
        /// <summary>
        /// Nome da tabela 
        /// </summary>
        public override string TableName { get { return UnL.NAME; } protected set { } }

        #endregion
        //---------------------------------------------

        #region ITableRecord + ICloneable + ICompareable

        public override object[] GetValues()
        {
            // Slots are filled by column number, so the array follows UnL.Column.Number and not
            // the field declaration order.
            object[] result = new object[this.FieldCount];

            result[(int)UnL.Column.Number.CodUnL] = this.m_CodUnL;
            result[(int)UnL.Column.Number.AI_Art] = this.m_AI_Art;
            result[(int)UnL.Column.Number.QtdL] = this.m_QtdL;

            return result;
        }

        public override object Clone()
        {
            return new UnLRec(this);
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
            UnLRec rec = other as UnLRec;

            // If execution continues past a failed assertion, rec is null and the comparison below
            // throws NullReferenceException.
            Trace.Assert(rec != null, "UnLRec.Equals:A comparação deve ser com objectos do mesmo tipo.");

            // All three fields are compared: CodUnL by string value, AI_Art exactly, and QtdL by
            // exact double equality.
            bool res = (
                   (this.m_CodUnL == rec.CodUnL)
               && (this.m_AI_Art == rec.AI_Art)
               && (this.m_QtdL == rec.QtdL));

            return res;
        }

        #endregion

    }
}
