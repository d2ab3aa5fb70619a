using System;
using System.Data.SqlServerCe;
using System.ComponentModel;

namespace RALTAREL.BD.TBL
{
    /// <summary>
    /// Classe abstracta com a implementação das interfaces de <see cref="ITableRecord"/>
    /// </summary>
    /// <remarks>
    /// Qualquer classe derivada para o propósito indicado será um objecto do tipo:
    /// <code>
    /// [C# - QUAVADEX]
    /// class TableRecord: ITableRecord
    /// </code> 
    /// </remarks>
    public abstract class TableRecord : ITableRecord, ICloneable, IComparable, INotifyPropertyChanged, IEquatable<ITableRecord>
    {
        /// <summary>
        /// Indice do campo auto_increment se existir. Caso contrário é -1.
        /// </summary>
        protected int m_AutoIncIndex = -1;

        #region Interface ITableRecord

        /// <summary>
        /// Número de campos do registo, ou seja, o número de campos da tabela/vista relacionada com o tipo de registo.
        /// </summary>
        public abstract int FieldCount { get; protected set; }
        public virtual string TableName { get; protected set; }
        /// <summary>
        /// Preenche este registo com os valores do registo passado por parâmetro.
        /// </summary>
        /// <param name="another">Registo a copiar.</param>
        public abstract void Copy(object another);

        /// <summary>
        /// Preenche o registo passado por parâmetro com os valores deste registo.
        /// </summary>
        /// <param name="rec">Registo a preencher.</param>
        ///<remarks>Se este registo controla um indice autoincremental, se existir, então este vai vir a null.</remarks>
        public virtual int GetValues(SqlCeUpdatableRecord rec)
        {
            object[] r = GetValues();

            // The auto-increment slot is set to null so the database generates that value rather
            // than receiving the in-memory one.
            if (m_AutoIncIndex >= 0)
                r[m_AutoIncIndex] = null;

            // SetValues needs the array length to match the record's field count, so GetValues
            // must return FieldCount entries.
            rec.SetValues(r);
            return FieldCount;
        }
        /// <summary>
        /// Indices dos campos auto_increment se existir.
        /// </summary>
        public int AutoIncIndex
        {
            get { return m_AutoIncIndex; }
            protected set { m_AutoIncIndex = value; }
        }
        /// <summary>
        /// Extrai os valores do registo passado por parâmetro e preenche este registo.
        /// </summary>
        /// <param name="rec">Registo a extrair os valores.</param>
        public virtual int SetValues(SqlCeUpdatableRecord rec)
        {
            // The array is sized from the database record, so a subclass may receive more or fewer
            // values than its own FieldCount.
            object[] r = new object[rec.FieldCount];
            rec.GetValues(r);
            return SetValues(r);
        }
        /// <summary>
        /// Devolve os valores deste registo num array do tipo <c>object[]</c>.
        /// </summary>
        public abstract object[] GetValues();
        /// <summary>
        /// Preenche este registo com os valores do array passado por parâmetro.
        /// </summary>
        /// <param name="rec">Array a extrair os valores.</param>
        public abstract int SetValues(object[] rec);

        #endregion ITableRecord

        #region ICloneable Members

        /// <summary>
        /// Cria uma cópia deste objecto.
        /// </summary>
        public abstract object Clone();

        #endregion ICloneable

        #region IComparable Members

        /// <summary>
        /// Compara este objecto com o passado por parâmetro.
        /// </summary>
        /// <param name="obj">Objecto a comparar com este registo.</param>
        public abstract int CompareTo(object obj);

        #endregion IComparable

        #region IEquatable Members

        /// <summary>
        /// Compara este objecto com o passado por parâmetro.
        /// </summary>
        /// <param name="other">Objecto a comparar com este registo.</param>
        public abstract bool Equals(ITableRecord other);

        #endregion IEquatable

        #region INotifyPropertyChaged
        private PropertyChangedEventHandler PropertyChangedEvent;
        /// <summary>
        /// Evento chamado sempre que uma propriedade tem o seu valor alterado.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged
        {
            // Synchronized accessors serialise subscribe and unsubscribe on this instance.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                this.PropertyChangedEvent += value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                this.PropertyChangedEvent -= value;
            }
        }
        /// <summary>
        /// Verifica se o valor da propriedade mudou.
        /// Quando o valor muda o evento <c>PropertyChanged</c> é lançado.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="propertyname">Nome da variável da propriedade (e.g. a nota importante é que é o nome da variável não da propriedade).</param>
        /// <param name="oldval">Valor do campo, antes do set.</param>
        /// <param name="newval">Valor do campo, depois do set.</param>
        protected void OnPropertyChanged<T>(string propertyname, ref T oldval, ref T newval)
        {
            // With no subscribers the new value is still written back, so the field stays updated
            // even though no event is raised.
            if (PropertyChangedEvent == null)
            {
                oldval = newval;
                return;
            }

            // Comparar ; foi preciso deixar explicita a comparção, estava dar NULL
            // Como é genérico quando um campo é null o registo está por preencher
            if (oldval == null && newval == null)
                return;
            // oldval is a copy passed by ref, so assigning it here does not touch the backing
            // field; callers have already stored the new value.
            if (oldval == null && newval != null || !oldval.Equals(newval))
            {
                oldval = newval;
                this.PropertyChangedEvent(this, new PropertyChangedEventArgs(propertyname));
            }
        }

        /// <summary>
        /// Verifica se o valor da propriedade mudou.
        /// Quando o valor muda o evento <c>PropertyChanged</c> é lançado.
        /// </summary>
        /// <param name="propertyname">Nome da propriedade (e.g. a nota importante é que é o nome da propriedade não da variável).</param>
        protected void OnPropertyChanged(string propertyname)
        {
            if (PropertyChangedEvent != null)
            {
                this.PropertyChangedEvent(this, new PropertyChangedEventArgs(propertyname));
            }
        }


        #endregion INotifyPropertyChaged

    }
}
