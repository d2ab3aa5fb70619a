using System;
using System.Linq;
using System.Text;
using System.Data.SqlServerCe;
using System.Globalization;
using System.Data.Common;

using RALTAREL.Common;
using System.IO;
using System.Data.SQLite;
using RALTAREL.Status;

namespace RALTAREL.DB
{
    /// <summary>
    /// Gestão de uma ligação a uma BD SqlCe
    /// </summary>
    public class ConnStr : IStatus
    {
        /// <summary>
        /// String de ligação de dados. Inclui os dados de segurança
        /// e de localização regional
        /// </summary>
        private string m_ConStr = string.Empty;
        private int? m_LocalI = null;
        private const string DATASRC = "Data Source = ";
        private const string LOCALI = "locale identifier = ";
        private const string PWD = "password = ";
        private const string ENCRYPT = "encrypt database = ";
        private const string MODE = "Mode = ";

        /// <summary>
        /// directório onde está situada a base de dados
        /// </summary>
        private string m_Path = string.Empty;
        /// <summary>
        /// A password de acesso
        /// </summary>
        private string m_Pwd = string.Empty;

        /// <summary>
        /// Nome da BD
        /// </summary>
        private string m_DbName = string.Empty;
        private bool m_encryptDB=false;

        /// <summary>
        /// Definição dos modos de abertura da BD
        /// </summary>
        public enum DbOpenMode
        {
            READ_WRITE,
            READ_ONLY,
            EXCLUSIVE,
            SHAREDREAD,
            NONE
        }

        private int m_status;



        public ConnStr(string conPath)
            : this(conPath, null, string.Empty, false)
        {
        }
        public ConnStr(string conPath, int? localeIdentifier)
            : this(conPath, localeIdentifier, string.Empty, false)
        {

        }

        public ConnStr(string conPath, int? localeIdentifier, string pwd, bool encryptDB)
        {
                // Init runs first and throws ArgumentException on a null, empty or invalid path,
                // so the locale, password and encryption fields are never set for a rejected path.
                Init(conPath);
                m_LocalI = localeIdentifier; 
                m_Pwd = pwd;
                m_encryptDB = encryptDB;            

        }
       
        /// <summary>
        /// Caminho para a base de dados
        /// </summary>
        private string m_ConPath = string.Empty;

        /// <summary>
        /// Inicializa as propriedades desta classe de acordo com os
        /// parametros de entrada
        /// </summary>
        /// <param name="conPath">caminho onde reside a BD</param>
        public void Init(string conPath)
        {
            m_ConPath = conPath;
            // Every path change resets the open mode, so a Mode set for an earlier path does not
            // carry over to a new one.
            this.OpenMode = DbOpenMode.NONE;

            if (String.IsNullOrEmpty(m_ConPath))
            {
                this.m_status = (int)DbStatus.DB_NULL_PATH;
                // The status code is stored before throwing, so GetLastStatus still reports why
                // the path was rejected after the exception is caught.
                throw new ArgumentException(this.GetLastStatusMessage());
            }

            if (HasInvalidChar(m_ConPath))
            {
                this.m_status = (int)DbStatus.DB_INVALID_PATH_CHARACTER;
                throw new ArgumentException(this.GetLastStatusMessage());
            }
                
            //Directório
            this.m_Path = System.IO.Path.GetDirectoryName(m_ConPath);
            //nome da BD
            this.m_DbName = System.IO.Path.GetFileName(m_ConPath);
        }

        /// <summary>
        /// Verifica se a cadeia $path$ contem algum valor inválido para um nomme de um
        /// ficheiro.
        /// </summary>
        public static bool HasInvalidChar(string path)
        {
            // ':' is also rejected here, so a path carrying a drive letter such as
            // "C:\data\app.sdf" fails this check.
            char[] invalidChars = { ':', '*', '?' };

            return ((path.IndexOfAny(System.IO.Path.GetInvalidPathChars()) != -1) || (path.IndexOfAny(invalidChars) != -1));
        } 

        /// <summary>
        /// LocaleIdentifier. Usar o número entre ( ) na tabela em
        /// http://msdn.microsoft.com/en-us/library/ms912047(WinEmbedded.10).aspx
        /// </summary>
        public int? LocalI
        {
            get { return this.m_LocalI; }
            set { this.m_LocalI = value; }
        }
        /// <summary>
        /// A password para acesso à base de dados
        /// </summary>
        public string Pssw
        {
            get { return this.m_Pwd; }
            set { this.m_Pwd = value; }
        }
        /// <summary>
        /// Indica o modo de abertura da BD
        /// Usar o enumerado ConnStr.DbOpenMode
        /// </summary>
        public DbOpenMode OpenMode { get;set; }
        /// <summary>
        /// Retorna o nome da BD
        /// </summary>
        public string DBName
        {
            get { return this.m_DbName; }
        }
          public string ConPath
        {
            get { return this.m_ConPath; }
            // Setting ConPath runs the full validation and splits the path again, and it also
            // resets OpenMode to NONE.
            set{ Init(value); }
        }
       

        /// <summary>
        /// O path para a BD
        /// </summary>
        public string Path
        {
            get { return this.m_Path; }
        }
        /// <summary>
        /// Encripta ou não a base de dados
        /// 
        /// NOTA: A encriptação não é suportada na versão desktop da BD
        /// </summary>
        public bool EncryptDB
        {
            get { return m_encryptDB; }
            set { m_encryptDB = value; }
        }

        /// <summary>
        /// 0x816 is the LCID for Portuguese (Portugal). The false argument ignores user overrides
        /// of the culture settings.
        /// </summary>
        private CultureInfo m_culture = new CultureInfo(0x816, false);
        
                
        /// <summary>
        /// Cultura utilizada para recolher as descrições do códigos de estado.
        /// Por omissão < 0x816 > (Português de portugal)
        /// </summary>
        public CultureInfo Culture
        {
            get { return m_culture; }
            set { m_culture = value; }
        }

        /// <summary>
        /// Retorna uma cadeia de ligação (ConnectionString) de acordo
        /// com os parametros de iniciação definidos
        /// </summary>
        public string ConnString
        {
            get
            {
                // The string is rebuilt on every read, so it always reflects the current property
                // values.
                this.m_ConStr = string.Empty;
                StringBuilder sb = new StringBuilder();

                //DATASRC
                sb.Append(DATASRC);
                // The path is appended as given, with no quoting. With only a path set the result
                // is "Data Source = <path>".
                sb.Append(this.m_ConPath);
                //Locale identifier
                if (m_LocalI.HasValue)
                {
                    sb.Append(";");
                    sb.Append(LOCALI);
                    // Example: LocalI = 1046 adds "; locale identifier = 1046". A null value
                    // leaves the key out entirely.
                    sb.Append(this.m_LocalI.Value);
                }
                //Password
                if (!String.IsNullOrEmpty(this.m_Pwd))
                {
                    sb.Append(";");
                    sb.Append(PWD);
                    // The password is placed as plain text inside the returned string.
                    sb.Append(this.m_Pwd);
                }
                //Modo de acesso à BD
                if (this.OpenMode != DbOpenMode.NONE)
                {
                    sb.Append(";");
                    sb.Append(MODE);
                    switch (this.OpenMode)
                    {
                        case DbOpenMode.EXCLUSIVE:
                            // The text values here are the spellings SQL Server Compact expects
                            // for its Mode keyword. NONE leaves the key out.
                            sb.Append("Exclusive");
                            break;
                        case DbOpenMode.READ_ONLY:
                            sb.Append("Read Only");
                            break;
                        case DbOpenMode.READ_WRITE:
                            sb.Append("Read Write");
                            break;
                        case DbOpenMode.SHAREDREAD:
                            sb.Append("Shared Read");
                            break;
                    }
                }

                //Encriptação da BD
                if (this.m_encryptDB)
                {
                    sb.Append(";");
                    sb.Append(ENCRYPT);
                    // The only value appended here is true, and it is formatted as "True". When
                    // encryption is off, the key is left out.
                    sb.Append(this.m_encryptDB);
                }

                this.m_ConStr = sb.ToString();
                return this.m_ConStr;
            }
        }

        public virtual string GetStatusMessage(int code)
        {
            // EXCEPTION returns whatever m_statusMessage holds, which lets a subclass supply its own
            // text.
            if (code == (int)DbStatus.EXCEPTION)
            {
                return this.m_statusMessage;
            }

           // The description is looked up in the LCID of Culture, so changing Culture changes the
           // language of every status message.
           string descricao = EnumExtention.GetDescription((DbStatus)code, m_culture.LCID);

                    if (!String.IsNullOrEmpty(descricao))
                    {
                        return descricao;
                    }
                    else
                    {
                        // This fallback text is returned when no description exists for the code
                        // in the chosen culture.
                        return "ConnString.GetErrorPT:Código de erro não definido"; 
                    }
           
        }

        /// <summary>
        /// Stub. Para poder estender o comportamento desta classe
        /// </summary>
        string m_statusMessage = string.Empty;


        /// <summary>
        /// Retorna a mensagem de texto que correspondente ao código
        /// </summary>
        public string GetLastStatusMessage()
        {
            return GetStatusMessage(GetLastStatus());
        }

        public int GetLastStatus()
        {
            return this.m_status;
        }

    }
}
