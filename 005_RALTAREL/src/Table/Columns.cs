/*
 * Describes a table's columns for building SQL Server Compact commands. Each Column holds a name,
 * a position, SQL definition text and a parameter name derived from the name. ColumColletion keeps
 * a fixed-size array of these columns. It also keeps index, constraint, primary key and
 * auto-increment data, all held in protected fields that a subclass fills. Name-based lookups scan
 * the array with a case-insensitive ordinal comparison to find a position, then reuse the
 * position-based methods, which check the index against the maximum column count before reading
 * the array.
 */
using System;
using System.Data.Common;
using System.Data.SqlServerCe;

using System.Data.SQLite;

namespace RALTAREL.Table
{
    /// <summary>
    /// Colection de <code>Column</code>
    /// </summary>
    public class ColumColletion : IColumnColletion
    {
       
        /// <summary>
        /// Sized to maxcolumn in the constructor. Slots stay null until a subclass assigns a column
        /// to each one, and the loops below visit every slot.
        /// </summary>
        protected IColumn[] m_columns;

        /// <summary>
        /// Indices das colunas da tabela
        /// </summary>
        protected IDefinition m_indexes;

        protected IDefinition m_table_constraints;

        protected PrimaryKey m_pKey;

        protected string m_tablename;

        /// <summary>
        /// Nº máximo de colunas desta tabela
        /// </summary>
        protected int m_maxcolum;


        /// <summary>
        /// Stays -1 until a subclass records the position of the auto-increment column;
        /// AutoIncIndex returns it unchanged.
        /// </summary>
        protected int m_autoIncIndex = -1;

        /// <summary>
        /// maxcolumn sets both the array length and the upper bound checked by ValidateIndex, so
        /// the two agree unless a subclass replaces m_columns.
        /// </summary>
        public ColumColletion(string tablename, int maxcolumn)
        {
            m_tablename = tablename;
            m_maxcolum = maxcolumn;
            m_columns = new IColumn[maxcolumn];
        }


        #region IColumnColletion Members

        IColumn[] IColumnColletion.Columns
        {
            get { return m_columns; }
        }

        #region defenition
        /// <summary>
        /// Obtém a definição de uma determinada coluna
        /// </summary>
        public string GetDefinition(int column)
        {
            ValidateIndex(column);
            return m_columns[column].Definition;
        }

        /// <summary>
        /// Obtém a definição de uma determinada coluna
        /// </summary>
        public string GetDefinition(string column_name)
        {
            for (int i = 0; i < m_columns.Length; i++)
            {
                // Ordinal case-insensitive match, so "ID" and "Id" find the same column; if names
                // repeat, the first match wins.
                if (column_name.Equals(m_columns[i].Name, StringComparison.OrdinalIgnoreCase))
                {
                    return GetDefinition(i);
                }
            }
            // null signals that no column has that name.
            return null;
        }

        public string[] GetDefinitions()
        {
            string[] definitions = new string[m_columns.Length];
            for (int i = 0; i < m_columns.Length; i++)
            {
                definitions[i] = GetDefinition(i);
            }
            return definitions;
        }
        #endregion defenition

        #region DbParameter

        /// <summary>
        /// Obtém o DbParameter de uma determinada coluna
        /// </summary>
        public DbParameter GetDbParameter(int column)
        {
            ValidateIndex(column);
            // Builds a new SqlCeParameter on every call, carrying only the column's parameter
            // name; type, size and value are left to the caller.
            return m_columns[column].GetDbParameter<System.Data.SqlServerCe.SqlCeParameter>();
        }

        /// <summary>
        /// Obtém o DbParameter de uma determinada coluna
        /// </summary>
        public DbParameter GetDbParameter(string column_name)
        {
            for (int i = 0; i < m_columns.Length; i++)
            {
                if (column_name.Equals(m_columns[i].Name, StringComparison.OrdinalIgnoreCase))
                {
                    return GetDbParameter(i);
                }
            }
            return null;
        }

        /// <summary>
        /// One fresh parameter per slot, in column position order.
        /// </summary>
        public DbParameter[] GetDbParameters()
        {
            DbParameter[] dbp = new DbParameter[m_columns.Length];
            for (int i = 0; i < m_columns.Length; i++)
            {
                dbp[i] = GetDbParameter(i);
            }
            return dbp;
        }

        /// <summary>
        /// Colection de parametros de cada uma das colunas
        /// </summary>
        public string[] GetParameterNames()
        {
            string[] pNames = new string[m_columns.Length];
            for (int i = 0; i < m_columns.Length; i++)
            {
                pNames[i] = GetParameterName(i);
            }
            return pNames;
        }

        /// <summary>
        /// Retorna o nome do parametro de uma determinada coluna
        /// </summary>
        public string GetParameterName(int pos)
        {
            ValidateIndex(pos);
            return m_columns[pos].ParamName;
        }

        #endregion DbParameter

        #region name

        /// <summary>
        /// Colection de <code>nomes</code> das colunas desta tabela
        /// </summary>
        public string[] GetNames()
        {
            string[] colNames = new string[m_columns.Length];
            for (int i = 0; i < m_columns.Length; i++)
            {
                colNames[i] = GetName(i);
            }
            return colNames;
        }

        /// <summary>
        /// Retorna o nome da coluna
        /// </summary>
        public string GetName(int pos)
        {
            ValidateIndex(pos);
            return m_columns[pos].Name;
        }
        #endregion name

        /// <summary>
        /// Retorna a posição da coluna com o nome <code>colname</code>
        /// </summary>
        public int GetOrdinal(string colname)
        {
            for (int i = 0; i < m_columns.Length; i++)
            {
                if (colname.Equals(m_columns[i].Name, StringComparison.OrdinalIgnoreCase))
                {
                    return i;
                }
            }
            // -1 when no column name matches.
            return -1;
        }

        /// <summary>
        /// Retorna a coluna com o nome passado como argumento
        /// </summary>
        public IColumn this[string colname]
        {
            get
            {
                // An unknown name makes GetOrdinal return -1, so this indexing throws
                // IndexOutOfRangeException instead of returning null.
                return m_columns[GetOrdinal(colname)];
            }
        }

        /// <summary>
        /// Retorna a coluna correspondente à posição pos
        /// </summary>
        public IColumn this[int pos]
        {
            // No ValidateIndex call here; an out-of-range pos still throws
            // IndexOutOfRangeException from the array access.
            get { return m_columns[pos]; }
        }

        public int AutoIncIndex
        {
            get { return m_autoIncIndex; }
        }

        public IDefinition Indexes
        {
            get { return m_indexes; }
        }

        public IDefinition TableConstraints
        {
            get { return m_table_constraints; }
        }

        public PrimaryKey PrimaryKeys
        {
            get { return m_pKey; }
        }

        public string TableName
        {
            get { return m_tablename; }
        }
        #endregion IColumnColletion Members

        protected void ValidateIndex(int colIndex)
        {
            // Valid range is 0 to m_maxcolum - 1; with maxcolumn 5, index 4 passes and index 5
            // throws.
            if (colIndex < 0 || colIndex >= m_maxcolum)
            {
                throw new IndexOutOfRangeException("Columns.ValidateIndex: invalid colum index");
            }
        }
    }

    public class Column : IColumn, ICloneable
    {
        /// <summary>
        /// Coluna de uma tabela
        /// </summary>
        /// <param name="name">Nome da coluna</param>
        /// <param name="position">Posição da coluna</param>
        /// <param name="definition">Definição</param>
        public Column(string name, int position, string definition)
            : this(name, position, false, 0, 0, 0, definition)
        {
        }
        /// <summary>
        /// Size, precision and scale are passed as 0 here.
        /// </summary>
        public Column(string name, int position, bool autoInc, string definition)
            : this(name, position, autoInc, 0, 0, 0, definition)
        {
        }
        /// <summary>
        /// Convert.ToInt32 gives the enum member's underlying number, so an enum listing the
        /// columns in order can supply their positions.
        /// </summary>
        public Column(string name, Enum position, string definition)
            : this(name, Convert.ToInt32(position), definition)
        {
        }
        /// <summary>
        /// Coluna de uma tabela
        /// </summary>
        /// <param name="name">Nome da coluna</param>
        /// <param name="position">Posição da coluna</param>
        /// <param name="size">Tamanho da coluna</param>
        /// <param name="definition">Definition</param>
        public Column(string name, int position, bool autoInc, int size, byte precision, byte scale, string definition)
        {
            Name = name;
            // Strips leading and trailing brackets before adding '@', so "[Order]" becomes
            // "@Order" and "Total" becomes "@Total"; brackets inside the name are kept.
            ParamName = string.Format("@{0}", name.Trim(new char[] { '[', ']' }));
            Position = position;
            AutoIncrement = autoInc;
            Size = size;
            Precision = precision;
            Scale = scale;
            Definition = definition;

        }
        /// <summary>
        /// Copies every property, including Name, ParamName, AutoIncrement and Definition, whose
        /// setters are private; Clone relies on this to produce a separate Column with the same
        /// values.
        /// </summary>
        public Column(IColumn column)
        {
            Name = column.Name;
            ParamName = column.ParamName;
            Position = column.Position;
            AutoIncrement = column.AutoIncrement;
            Size = column.Size;
            Precision = column.Precision;
            Scale = column.Scale;
            Definition = column.Definition;
        }
        #region Column Members

        public int Position
        {
            get;
            set;
        }

        public bool AutoIncrement
        {
            get;
            private set;
        }

        public int Size
        {
            get;
            set;
        }

        public byte Precision
        {
            get;
            set;
        }

        public byte Scale
        {
            get;
            set;
        }


        public string Name
        {
            get;
            private set;
        }

        public string ParamName
        {
            get;
            private set;
        }

        public string Definition
        {
            get;
            private set;
        }

        public T GetDbParameter<T>() where T : DbParameter, new()
        {
            // The new() constraint lets the caller pick any provider's parameter type; only
            // ParameterName is set, so the same column can feed parameters for different
            // providers.
            T dbProvider = new T();
            dbProvider.ParameterName = ParamName;
            return dbProvider;
        }

        #endregion Column Members
        #region ICloneable Members

        public object Clone()
        {
            return new Column(this);
        }

        #endregion
    }
}
