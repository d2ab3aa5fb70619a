/*
 * Describes one table column by wrapping a SqlCeParameter. Name is stored as the parameter's
 * SourceColumn, PName as its ParameterName with an "@" added when missing, and SqlType, Size,
 * Scale, Precision, Value and IsNullable read and write the parameter directly. Alias and Type are
 * second names for PName and SqlType. The index, primary-key and nullability flags guard each
 * other: a key or index must not be nullable, and the setters check this in either order. Every
 * constructor with arguments leads to the three-argument one, which fills in the defaults.
 */
using System;
using System.Diagnostics;
using System.Data;
using System.Data.SqlServerCe;

namespace QUAVADEX.BD.TBL
{
    public class Field
    {
        public Field(string name, SqlDbType dbype)
            : this(name, name, dbype)
        {
        }
        /// <summary>
        /// Prefix for default index names: the main constructor and the IdxName getter both build
        /// IX_START plus the column name.
        /// </summary>
        public const string IX_START = "IX_";

        /// <summary> Coluna BIGINT </summary>
        public Field(string name, string pname)
            : this(name, pname, SqlDbType.BigInt)
        {
        }

        /// <summary> Campo preenchido por Name, Alias e Type </summary>
        public Field()
        {
            // Only the parameter is created here. m_IdxName stays empty, so IdxName falls back to
            // IX_START + Name, and ExtensiveType stays null until it is set.
            m_P = new SqlCeParameter();
        }

        /// <summary> Nome do parâmetro: tabela seguida da coluna </summary>
        public static string BuildDbName(string tname, string cname)
        {
            // Plain concatenation with no separator: "Cli" and "Id" give "CliId".
            return tname + cname;
        }

        public string Alias
        {
            get { return PName; }
            set { PName = value; }
        }

        public SqlDbType Type
        {
            get { return SqlType; }
            set { SqlType = value; }
        }
        private string m_IdxName = "";
        private SqlCeParameter m_P;
        private bool m_IsIdx;
        private bool m_IsPkey;
        public bool UniqueIndex { get; set; }

        public Field(string name, string pname, SqlDbType dbtype)
        {
            Trace.Assert(!string.IsNullOrEmpty(name) && !string.IsNullOrEmpty(pname), "[Field()]O nome e o parâmetro têm que ser válido.");
            m_P = new SqlCeParameter();
            Name = name;
            // The PName setter adds the same prefix again only when it is missing, so "Id" and
            // "@Id" both end as "@Id".
            PName = pname[0] == '@' ? pname : "@" + pname;
            SqlType = dbtype;
            m_IdxName = IX_START + name;
            // The flags are set while the new parameter is still not nullable, so the asserts in
            // the IsPkey and IsIdx setters hold. IsNullable = false comes after them and is always
            // accepted.
            IsPkey = false;
            IsIdx = false;
            IsNullable = false;
            IsAI = false;
            ExtensiveType = "";
        }

        public string IdxName
        {
            get
            {
                // The value is empty only on objects built with the parameterless constructor,
                // because the setter rejects empty values.
                return string.IsNullOrEmpty(m_IdxName) ? IX_START + Name : m_IdxName;
            }
            set
            {
                Trace.Assert(!string.IsNullOrEmpty(value), "[Field.IdxName] O nome do índice não pode ser nulo.");
                m_IdxName = value;
            }
        }

        public string Name
        {
            get
            {
                return m_P.SourceColumn;
            }
            set
            {
                Trace.Assert(!string.IsNullOrEmpty(value), "[Field.Name] O nome da coluna não pode ser nulo.");
                m_P.SourceColumn = value;
            }
        }

        public string PName
        {
            get
            {
                return m_P.ParameterName;
            }

            set
            {
                Trace.Assert(!string.IsNullOrEmpty(value), "[Field.PName] O nome do parâmetro não pode ser nulo.");
                m_P.ParameterName = value[0] == '@' ? value : "@" + value;
            }
        }

        public SqlDbType SqlType
        {
            get
            {
                return m_P.SqlDbType;
            }

            set
            {
                m_P.SqlDbType = value;
            }
        }

        public int Size
        {
            get
            {
                return m_P.Size;
            }

            set
            {
                m_P.Size = value;
            }
        }

        public SqlCeParameter P
        {
            get
            {
                return m_P;
            }
        }

        public byte Scale
        {
            get
            {
                return m_P.Scale;
            }
            set
            {
                m_P.Scale = value;
            }
        }

        public byte Precision
        {
            get
            {
                return m_P.Precision;
            }
            set
            {
                m_P.Precision = value;
            }
        }

        public object Value
        {
            get
            {
                return m_P.Value;
            }
            set
            {
                m_P.Value = value;
            }
        }

        public string ExtensiveType { get; set; }
        
        public bool IsAI { get; set; }

        public void ResetValue()
        {
            // DBNull.Value makes the parameter carry SQL NULL.
            m_P.Value = DBNull.Value;
        }

        /// <summary>
        /// Está associado a um índice.
        /// </summary>
        public bool IsIdx
        {
            get
            {
                return m_IsIdx;
            }

            set
            {
                // The assert runs on every assignment, including false. A nullable column must
                // therefore be made non-nullable before this flag is touched.
                Trace.Assert(!m_P.IsNullable, "[Field.IsIdx] A proriedade IsNullable está a true. Um índice não pode ser nulo.");
                m_IsIdx = value;
            }
        }

        /// <summary>
        /// Está associado a chave primária.
        /// </summary>
        public bool IsPkey
        {
            get
            {
                return m_IsPkey;
            }

            set
            {
                // The same rule as IsIdx: clear IsNullable before setting or clearing the key
                // flag.
                Trace.Assert(!m_P.IsNullable, "[Field.IsPkey] A proriedade IsNullable está a true. Uma chave primária não pode ser nula.");
                m_IsPkey = value;
            }
        }

        public bool IsNullable
        {
            get
            {
                return m_P.IsNullable;
            }

            set
            {
                // Turning nullability on while the field is a key or index makes the assert report
                // it, and the parameter keeps its old value. Turning it off always applies.
                if (value)
                {
                    Trace.Assert(!m_IsPkey && !m_IsIdx, "[Field.IsNullable] Chave Primária/Índices não podem ser nulos.");
                    if (!m_IsPkey && !m_IsIdx)
                        m_P.IsNullable = value;
                }
                else
                {
                    m_P.IsNullable = value;
                }
            }
        }
    }
}
