/*
 * Holds a named primary key as its columns plus each column's Position, taken in the same order
 * when the key is built.
 */
namespace RALTAREL.Table
{
    public class PrimaryKey
    {
        private IColumn[] m_pKey;
        private string m_name;
        private int[] m_PKeyIndex;
        public PrimaryKey(string name, params IColumn[] columns)
        {
            m_name = name;
            // Array.Clone copies only the array, so later edits to the caller's array leave the
            // key unchanged, but the column objects are still shared.
            m_pKey = (IColumn[])columns.Clone();
            m_PKeyIndex = new int[m_pKey.Length];
            for (int i = 0; i < m_pKey.Length; i++)
            {
                m_PKeyIndex[i] = m_pKey[i].Position;
            }
        }

        public IColumn[] PKey
        {
            get { return m_pKey; }
        }

        public int[] PKeyIndex
        {
            get { return m_PKeyIndex; }
        }

        public string Name
        {
            get { return m_name; }
        }
    }
}
