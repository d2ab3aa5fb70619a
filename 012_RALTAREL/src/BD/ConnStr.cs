using System;
using System.IO;
using System.Data.SqlServerCe;
using System.Windows.Forms;
using RALTAREL;
using RALTAREL.Docum;
using RALTAREL.BD.TBL;

namespace RALTAREL.BD 
{
    /// <summary>
    /// Classe que abstrai e modela a base de dados.  
    /// </summary>
    public class ConnStr : Error.IError, Language.ILanguage
    {
        /// <summary>
        /// Enumerfado que descreve os tipos de abertura de uma base de dados.
        /// </summary>
        public enum DbOpenMode
        {
            /// <summary>
            /// Abertura de uma base de dados a s?ler e escrever em simultaneo
            /// </summary>
            READ_WRITE = 0,
            /// <summary>
            /// Abertura de uma base de dados s? para ler
            /// </summary>
            READ_ONLY,
            /// <summary>
            /// Abertura da base de dados em exclusivo.
            /// </summary>
            EXCLUSIVE,
            /// <summary>
            /// Abertura da base de dados de forma a que possa
            /// ser lida por v?rios utilizadores ao mesmo tempo
            /// </summary>
            SHAREDREAD,
            /// <summary>
            /// Ainda n?o foi definido o m?do de abertura da BD
            /// </summary>
            NONE
        }

        #region Connection String Used by Database Administration
        /// <summary>
        /// Delegates with no locale, no password and no encryption. Init still runs, so an empty
        /// path or one with invalid characters throws ArgumentException here.
        /// </summary>
        public ConnStr(string conPath) 
           : this(conPath, null) 
        {            
        }

        public ConnStr(string conPath, int? localeIdentifier) 
            : this(conPath, localeIdentifier, string.Empty, false)
        {
        }
        #endregion

        #region atributos privados

        /// <summary>
        /// Keyword prefixes that ConnString joins with ";". Each one already holds its " = ", so
        /// only the value is appended after it.
        /// </summary>
        const string DATASRC = "Data Source = ";
        const string LOCALI = "locale identifier = ";
        const string PWD = "password = ";
        const string ENCRYPT = "encrypt database = ";
        const string MODE = "Mode = ";

        int? m_LocalI = null;
        string m_Pwd = string.Empty;
        string m_Path = string.Empty;
        string m_ConPath = string.Empty;
        string m_ConStr = string.Empty;
        string m_DbName = string.Empty;
        bool m_encryptDB;
        #endregion

        #region propriedades
        /// <summary>
        /// Propriedade Localidade da Base de dados
        /// </summary>
        public int? LocalI 
        { 
            get { return m_LocalI; } 
            set { m_LocalI = value; } 
        }
        /// <summary>
        /// Propriedade que define a palavra-chave para encriptar/desencriptar uma BD
        /// </summary>
        public string Pssw 
        { 
            get { return m_Pwd; } 
            set { m_Pwd = value; }
        }

        /// <summary>
        /// Propriedade que define o m?do de abertura da BD.
        /// </summary>
        public DbOpenMode OpenMode { get; set; }

        /// <summary>
        /// Propriedade que retorna o nome da Base de dados
        /// </summary>
        public string DBName { get { return m_DbName; } }

        /// <summary>
        /// Propriedade que retorna o caminho da Base de dados em quest?
        /// </summary>
        public string ConPath { get { return m_ConPath; }
            // Setting the path reruns Init, which also resets OpenMode to NONE. A mode chosen
            // before changing the path has to be set again.
            set
            {
                this.Init(value);
            }
        }

        /// <summary>
        /// Propriedade que retorna o caminho anterior ao da base de dados
        /// </summary>
        public string Path { get { return m_Path; } }

        /// <summary>
        /// Propriedade que indica se a BD ? encriptada ou n?o
        /// </summary>
        public bool EncryptDB { get { return m_encryptDB; } set { m_encryptDB = value; } }
        #endregion

        public Language.LANGUAGE Language { get; set; }

        /// <summary>
        /// Usado pelos construtores a atribuir as propriedades ao contrui a classe.
        /// </summary>
        /// <param name="conPath">O caminho da base de dados.</param>
		public void Init(string conPath)
        {
            m_ConPath = conPath;
            // NONE means ConnString writes no Mode keyword, so the SQL Server Compact default mode
            // applies.
            this.OpenMode = DbOpenMode.NONE;

            // The error code is stored before throwing so the exception message comes from
            // GetLastError in the current Language.
            if (string.IsNullOrEmpty(m_ConPath))
            {
                m_lastErrorCode = -9999;
                throw new ArgumentException(this.GetLastError());
            }

            // HasInvalidChar calls IndexOfAny on the path, so the null or empty check above must
            // run first.
            if (ConnStr.HasInvalidChar(m_ConPath))
            {
                m_lastErrorCode = -9998;
                throw new ArgumentException(this.GetLastError());
            }

            // Example: "\Program Files\App\dados.sdf" gives Path "\Program Files\App" and DBName
            // "dados.sdf".
            m_Path = System.IO.Path.GetDirectoryName(m_ConPath);
            m_DbName = System.IO.Path.GetFileName(m_ConPath);
        }

        /// <summary>
        /// Retorna a propriedade ConnectString que deve
        /// ser usada para ligar ? Base de dados definida
        /// e com as propriedades especificadas pelo utilizador
        /// </summary>
        public string ConnString
        {
            get 
            {
                // The string is rebuilt on every read, so it always reflects the current property
                // values.
                m_ConStr = string.Empty;

                System.Text.StringBuilder strbuilder = new System.Text.StringBuilder();
                strbuilder.Append(ConnStr.DATASRC);
                strbuilder.Append(this.m_ConPath);

                // Optional parts are added only when set. Example: path "\a.sdf", locale 2070 and
                // READ_ONLY give "Data Source = \a.sdf;locale identifier = 2070;Mode = Read Only".
                if (m_LocalI != null)
                {
                    strbuilder.Append(";");
                    strbuilder.Append(ConnStr.LOCALI);
                    strbuilder.Append(m_LocalI.Value);
                }

                if (string.IsNullOrEmpty(m_Pwd) == false)
                {
                    strbuilder.Append(";");
                    strbuilder.Append(ConnStr.PWD);
                    strbuilder.Append(m_Pwd);
                }

                if (this.OpenMode != DbOpenMode.NONE)
                {
                    strbuilder.Append(";");
                    strbuilder.Append(ConnStr.MODE);

                    switch (this.OpenMode)
                    {
                        case DbOpenMode.EXCLUSIVE: strbuilder.Append("Exclusive");
                            break;
                        case DbOpenMode.READ_ONLY: strbuilder.Append("Read Only");
                            break;
                        case DbOpenMode.SHAREDREAD: strbuilder.Append("Shared Read");
                            break;
                        case DbOpenMode.READ_WRITE: strbuilder.Append("Read Write");
                            break;
                    }
                }

                // Added only when true, and the bool is written as its text "True".
                if (m_encryptDB)
                {
                    strbuilder.Append(";");
                    strbuilder.Append(ConnStr.ENCRYPT);
                    strbuilder.Append(m_encryptDB);
                }

                m_ConStr = strbuilder.ToString();

                return m_ConStr;
            }
        }

        #region Class Constructor

        /// <summary>
        /// Construtor
        /// </summary>
        /// <param name="conPath">O caminho da base de dados.</param>
        /// <param name="localeIdentifier">A localidade a ser utilizada.</param>
        /// <param name="pwd">Encripta ou desencripta a base dados conforme a palavra-chave.</param>
        public ConnStr(string conPath, int? localeIdentifier, string pwd, bool encryptDB)
        {
            // Language is set before Init so that the message of an exception thrown by Init is
            // built in PT.
            this.Language = RALTAREL.Language.LANGUAGE.PT;
            this.Init(conPath);
            this.m_LocalI = localeIdentifier;
            this.m_Pwd = pwd;
            this.m_encryptDB = encryptDB;
        }

        #endregion

        #region Miscelaneous
        /// <summary>
        /// Partindo do princ?pio que Caminhos e nomes de ficheiros n?o devem conter os caracateres ':', '*', '?' e 
        /// os caracteres retornados por 'Path.GetInvalidPathChars', valida o caminho
        /// de um ficheiro.
        /// </summary>
        /// <param name="path">O caminho que se valida.</param>
        /// <returns></returns>
        public static bool HasInvalidChar(string path)
        {
            // ':' is rejected as well, so any path with a drive letter fails validation.
            char[] regular_chars = new char[] { ':', '*', '?' };

            // The path must not be null, since IndexOfAny is called on it.
            return (path.IndexOfAny(System.IO.Path.GetInvalidPathChars()) != -1 || (path.IndexOfAny(regular_chars) != -1));
        }
        #endregion
        #region interface IErrors

        private int m_lastErrorCode = 0;
        private string m_lastExceptionMessage = string.Empty;

        public string GetError(int code)
        {
            // Only PT has messages; any other language gets a fixed "not defined" text.
            Language.LANGUAGE lang = this.Language;
            if (lang == RALTAREL.Language.LANGUAGE.PT) return GetErrorPT(code);
            return "ConnString.GetError:IDIOMA NAO DEFINIDO";
        }
        protected virtual string GetErrorPT(int code)
        {
            switch (code)
            {
                
                case -10000: return m_lastExceptionMessage;

                case -9998: return "O caminho contém caracteres inválidos.";

                case -9999: return "O caminho da B.D não pode ser nulo.";

                default: return "ConnString.GetErrorPT:Código de erro não definido";
            }
        }

        public string GetLastError()
        {
            return GetError(GetLastErrorCode());
        }

        public int GetLastErrorCode()
        {
            return m_lastErrorCode;
        }
        #endregion
    } 
}
