using System.Data.SqlServerCe;
using RALTAREL.Error;
using RALTAREL.Language;

namespace RALTAREL.BD.TBL
{
    /// <summary>
    /// Classe base das tabelas da BD.
    /// </summary>
    public abstract class TableObj : IError, ILanguage, ITableIndex
    {
        #region Definições

        /// <summary>
        /// Prefixo das chaves primárias.
        /// </summary>
        protected const string PK_START = "PK_";
        /// <summary>
        /// Prefixo dos índices.
        /// </summary>
        protected const string IX_START = "IX_";
        /// <summary>
        /// Prefixo das chaves estrangeiras.
        /// </summary>
        protected const string FK_START = "FK_";
        /// <summary>
        /// Precisão dos campos numéricos.
        /// </summary>
        public const byte PRECISION = 9;
        /// <summary>
        /// Número de casas decimais dos campos numéricos.
        /// </summary>
        public const byte SCALE = 3;
        /// <summary>
        /// Precisão/casas decimais das quantidades e dos descontos.
        /// </summary>
        public const byte QTDDECPREC = PRECISION, QTDDECSCALE = SCALE, DESDECPREC = PRECISION, DESDECSCALE = SCALE;

        /// <summary>
        /// Código de erro de BD: GetErrorPT devolve a mensagem guardada em m_lastExceptionMessage.
        /// </summary>
        protected const int ERR_DB = -10000;
        protected static class ErrorCode { public const int LASTEXCEPTION = ERR_DB; }
        protected static class BDconstant { public static class STATUS_BD { public const int UNKNOW = ERR_DB; } }
        public static class Error
        {
            public const int UnknowError = ERR_DB;
            public enum TableCode { EXCEPTION = ERR_DB }
        }

        #endregion Definições

        /// <summary>
        /// Código do último erro.
        /// </summary>
        protected int m_status;
        /// <summary>
        /// Idioma das mensagens de erro.
        /// </summary>
        protected LANGUAGE m_language;
        /// <summary>
        /// Nome da tabela.
        /// </summary>
        protected string m_TableName;
        /// <summary>
        /// Ligação à BD.
        /// </summary>
        protected DBObj m_db;
        /// <summary>
        /// Número de colunas da tabela.
        /// </summary>
        protected int m_columns;
        /// <summary>
        /// Mensagem do último erro.
        /// </summary>
        protected string m_lastExceptionMessage = string.Empty;

        /// <summary>
        /// Construtor.
        /// </summary>
        /// <param name="tablename">Nome da tabela.</param>
        /// <param name="column_count">Número de colunas da tabela.</param>
        /// <param name="db"><seealso cref="DBObj"/></param>
        public TableObj(string tablename, int column_count, DBObj db)
        {
            m_TableName = tablename;
            m_columns = column_count;
            m_db = db;
        }

        #region TableObj

        /// <summary>
        /// Devolve a última versão da tabela.
        /// </summary>
        public abstract int GetTableLastVersion();
        /// <summary>
        /// Cria a tabela na BD e restantes constraints.
        /// </summary>
        public abstract bool CreateTable();
        /// <summary>
        /// Actualiza a tabela para a última versão.
        /// </summary>
        public abstract bool UpdateTable();
        /// <summary>
        /// Cria os índices da tabela.
        /// </summary>
        protected abstract bool CreateIndex();
        /// <summary>
        /// Cria os índices criados nesta versão da tabela.
        /// </summary>
        protected abstract bool CreateIndex(int tblversion);
        /// <summary>
        /// Coloca a chave primária da tabela.
        /// </summary>
        protected abstract bool CreateConstraint();
        /// <summary>
        /// Cria as chaves estrangeiras para tabelas anteriores.
        /// </summary>
        protected abstract bool CreateConstraint(int tblversion);
        /// <summary>
        /// Acrescenta as novas colunas nesta versão da tabela.
        /// </summary>
        protected abstract bool AddColumn(int tblversion);
        /// <summary>
        /// Devolve os parâmetros do SqlCe para este tipo de tabela.
        /// </summary>
        public abstract SqlCeParameter[] GetSqlParameters();
        /// <summary>
        /// Devolve um parâmetro SqlCe correlecionado com a coluna.
        /// </summary>
        public abstract SqlCeParameter GetSqlParameter(int column);
        /// <summary>
        /// Devolve um parâmetro SqlCe correlecionado com o nome da coluna.
        /// </summary>
        public abstract SqlCeParameter GetSqlParameter(string columnName);

        /// <summary>
        /// Nome da tabela.
        /// </summary>
        public string TableName
        {
            get { return m_TableName; }
        }

        /// <summary>
        /// Número de colunas da tabela.
        /// </summary>
        protected int Columns
        {
            get { return m_columns; }
        }

        /// <summary>
        /// Devolve o nome do índice.
        /// </summary>
        /// <param name="index">Número do índice.</param>
        public virtual string GetIndexName(int index)
        {
            return string.Empty;
        }

        /// <summary>
        /// Devolve a versão da tabela na BD.
        /// </summary>
        public virtual int GetTableVersion()
        {
            return 0;
        }

        /// <summary>
        /// Apaga a tabela da BD.
        /// </summary>
        public bool DeleteTable()
        {
            // TableUtils reports failure by its return value; -10000 marks a database error, and
            // the message is copied from the connection so GetErrorPT can return it later.
            bool ret = TableUtils.DropTable(m_db, m_TableName);

            if (!ret)
            {
                m_status = -10000;
                m_lastExceptionMessage = m_db.GetLastError();
            }

            return ret;
        }

        #endregion TableObj

        #region IError

        /// <summary>
        /// Devolve a mensagem de erro no idioma definido.
        /// </summary>
        /// <param name="code">Código do erro.</param>
        public string GetError(int code)
        {
            // Only Portuguese is mapped; any other language yields a fixed marker string instead
            // of the message.
            if (Language == LANGUAGE.PT)
                return GetErrorPT(code);

            return "TableObj.GetError:IDIOMA NAO DEFINIDO";
        }

        /// <summary>
        /// Devolve a mensagem de erro associada e respectivo código.
        /// </summary>
        protected virtual string GetErrorPT(int code)
        {
            // Code -10000 is the only code this base class maps, and it returns the text captured
            // when the error was recorded.
            if (code == -10000)
                return m_lastExceptionMessage;

            return "TableObj.GetErrorPT:Código de erro não definido.";
        }

        /// <summary>
        /// Devolve a mensagem do último erro.
        /// </summary>
        public string GetLastError()
        {
            return GetError(GetLastErrorCode());
        }

        /// <summary>
        /// Devolve o código do último erro.
        /// </summary>
        public int GetLastErrorCode()
        {
            return m_status;
        }

        #endregion IError

        #region ILanguage

        /// <summary>
        /// Idioma das mensagens de erro.
        /// </summary>
        public LANGUAGE Language
        {
            get { return m_language; }
            set { m_language = value; }
        }

        #endregion ILanguage
    }
}
