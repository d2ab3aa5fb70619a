using System;
using RALTAREL.Common;

namespace RALTAREL.Table
{
    /// <summary>
    /// Registo da tabela de unidades logisticas
    /// </summary>
    public class UnLRec : Record
    {
        private string m_CodUnL;
        private long m_AI_Art;
        private double m_QtdL;

        /// <summary>
        /// Construtor.
        /// </summary>
        public UnLRec(IColumnColletion columns)
            : base(columns)
        {

        }

        /// <summary>
        /// Construtor.
        /// </summary>
        public UnLRec()
            : base(new UnL.Columns())
        {
        }

        /// <summary>
        /// Construtor, criar um registo à base de outro registo.
        /// </summary>
        /// <param name="rec">Em que se inspira!</param>
        public UnLRec(IRecord rec)
            : base(rec)
        {
        }

        /// <summary>
        /// Copia o conteúdo dos campos para o array. [requerida]
        /// </summary>
        protected override void CopyFromFieldToArray()
        {
            // Stores each field at the index of its column number, matching the order in
            // UnL.Columns.
            m_values[(int)UnL.Columns.Number.CodUnL] = m_CodUnL;
            m_values[(int)UnL.Columns.Number.AI_Art] = m_AI_Art;
            m_values[(int)UnL.Columns.Number.QtdL] = m_QtdL;

        }

        /// <summary>
        /// Copia o conteúdo do array para os campos. [requerida]
        /// </summary>
        protected override void CopyFromArrayToField()
        {
            // Every slot of the value array is passed to SetFieldValue. Indexes with no matching
            // case are ignored.
            Object obj = null;
            for (int i = 0; i < m_values.Length; i++)
            {
                obj = m_values[i];
                SetFieldValue(i, obj);
            }
        }

        /// <summary>
        /// Realiza a tradução valor para campo de um registo. [requerido]
        /// </summary>
        /// <param name="i">Indice da coluna.</param>
        /// <param name="obj">Objecto a ser atribuido ao campo.</param>
        protected override void SetFieldValue(int i, Object obj)
        {
            // A null value is treated as DBNull, so both reset the field to its default.
            if (obj == null)
                obj = DBNull.Value;

            switch ((UnL.Columns.Number)i)
            {
                case UnL.Columns.Number.CodUnL:
                    m_CodUnL = (obj == DBNull.Value) ? null : (String)obj;
                    break;
                case UnL.Columns.Number.AI_Art:
                    // Goes through ToString and Parse, so any numeric type or numeric text read
                    // from the database is accepted. Text that is not a number throws
                    // FormatException.
                    m_AI_Art = (obj == DBNull.Value) ? 0 : long.Parse(obj.ToString());
                    break;
                case UnL.Columns.Number.QtdL:
                    m_QtdL = (obj == DBNull.Value) ? 0 : double.Parse(obj.ToString());
                    break;
            }
        }
        /// <summary>
        /// Cria uma cópia deste registo.
        /// </summary>
        /// <returns>Clone deste registo</returns>
        public override object Clone()
        {
            // The cast picks the constructor that takes an IRecord, not the one that takes a
            // column collection.
            return new UnLRec(this);
        }

        #region Properties

        public String CodUnL
        {
            get { return m_CodUnL; }
            // Each setter writes both the field and the value array, keeping the two views of the
            // record the same without another copy.
            set
            {
                // verificar o tamanho máximo da coluna 
                if (value != null && value.Length > 25)
                {
                    throw new IndexOutOfRangeException("UnLRec.CodUnL: O tamanho máximo para o código da unidade logística é " + 25);
                }
                m_CodUnL = value;
                m_values[(int)UnL.Columns.Number.CodUnL] = value;
            }
        }
        public long AI_Art
        {
            get { return m_AI_Art; }
            set { m_AI_Art = value; m_values[(int)UnL.Columns.Number.AI_Art] = value; }
        }
        public double QtdL
        {
            get { return m_QtdL; }
            set { m_QtdL = value; m_values[(int)UnL.Columns.Number.QtdL] = value; }
        }
        #endregion

    }
}
