using System.Collections.Generic;
using System.Collections;

namespace QUAVADEX.BD.TBL
{
    /// <summary>
    /// Summary description for FieldCollection.
    /// </summary>
    public class FieldCollection : Disposable
    {
        #region Constants
        /// <summary>
        /// Only a starting capacity for the backing list; Count still begins at zero and the list
        /// grows past this as fields are added.
        /// </summary>
        private const int DEFAULT_COLUMNS = 5;
        #endregion

        #region Constructors
        public FieldCollection() : this(DEFAULT_COLUMNS) {}

        public FieldCollection(int cols) 
        { 
            m_Fields = new ArrayList(cols);
        }
        #endregion

        #region Properties

        public int Count { get { return m_Fields.Count; } }
        #endregion

        #region Public methods

        public void Add(Field c) { m_Fields.Add(c); }

        /// <summary>
        /// Inserts before idx, shifting later fields up; idx may equal Count to append, anything
        /// outside 0..Count throws.
        /// </summary>
        public void Add(Field c, int idx) { m_Fields.Insert(idx,c); }

        /// <summary>
        /// Removes only the first matching entry; a field not in the list is ignored without error.
        /// </summary>
        public void Remove(Field c) { m_Fields.Remove(c); }

        public void RemoveAt(int idx) { m_Fields.RemoveAt(idx); }

        /// <summary>
        /// Indexador de la columna dentro de la colección
        /// </summary>
        public Field this[int idx] {
            // The cast throws if a non-Field value was stored, and idx outside 0..Count-1 throws.
            get { return (Field) m_Fields[idx]; }
            set { m_Fields[idx] = value; } 
        }
        /// <summary>
        /// Libera la memoria ocupada por la Collection (si no se disposa la lista de fields)
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            if (!IsDisposed)
            {
                // Clearing drops the references to the fields without disposing them; after this
                // every member throws because m_Fields is null.
                if (m_Fields != null)
                {
                    m_Fields.Clear();
                    m_Fields = null;
                }
                base.Dispose(disposing);
            }
            
        }
        #endregion
        #region Variables
        private ArrayList m_Fields;
        #endregion
    }
}
