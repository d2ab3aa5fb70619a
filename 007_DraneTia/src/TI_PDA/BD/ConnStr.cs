/*
 * Builds a semicolon-separated connection string for a database file from a path plus an optional
 * locale identifier, password, open mode and encryption flag. The constructors and the ConPath
 * setter all go through Init, which validates the path, splits it into folder and file name, and
 * resets OpenMode to NONE. ConnString joins whichever options are set each time it is read.
 */
using System;
using System.Text;
using System.IO;
 

namespace TI_PDA.BD
{
    public class ConnStr
    {
        /// <summary>
        /// NONE leaves the Mode key out of the string; each of the other four maps to its own text
        /// in ConnString.
        /// </summary>
        public enum Mode
        {
            READ_WRITE,
            READ_ONLY,
            EXCLUSIVE,
            SHAREDREAD,
            NONE
        }

        private const String DATASRC = "Data Source = ";
        private const String LOCALI = "locale identifier = ";
        private const String PWD = "password = ";
        private const String ENCRYPT = "encrypt database = ";
        private const String MODE = "Mode = ";
        private const String CONNTIMEOUT = "Connect Timeout = ";

        /// <summary>
        /// Null means no locale key is written.
        /// </summary>
        private int? m_LocalI = null;
        /// <summary>
        /// Empty means no password key is written.
        /// </summary>
        private String m_Pwd = "";
        private bool m_encryptDB = false;


        private String m_Path = "";
        private String m_ConPath = "";
        private String m_ConStr = "";
        private String m_DbName = "";

        public ConnStr(String conPath)
            : this(conPath, null, "", false)
        { }

        public ConnStr(String conPath, int? localeIdentifier)
            : this(conPath, localeIdentifier, "", false)
        { }

        /// <summary>
        /// Init runs first, so an invalid path throws before any option is stored.
        /// </summary>
        public ConnStr(String conPath, int? localeIdentifier, String pwd, Boolean encryptDB)
        {
            this.Init(conPath);
            m_LocalI = localeIdentifier;
            m_Pwd = pwd;
            m_encryptDB = encryptDB;
        }

        public void Init(String conPath)
        {
            m_ConPath = conPath;
            // Any mode chosen earlier is dropped whenever the path changes, so set OpenMode after
            // ConPath.
            OpenMode = Mode.NONE;

            if (!ValidPath(m_ConPath))
                throw new ArgumentException("Path contém caracteres inválidos!");

            // Splits e.g. "\BELSAVIA_BD\db.sdf" into Path "\BELSAVIA_BD" and DBName "db.sdf".
            m_Path = System.IO.Path.GetDirectoryName(m_ConPath);
            m_DbName = System.IO.Path.GetFileName(m_ConPath);
        }

        /// <summary>
        /// Rejects the characters the platform lists as invalid in paths, plus ':', '*' and '?'. A
        /// drive-letter path such as "C:\db.sdf" therefore fails, and a null path throws when
        /// Contains is called on it.
        /// </summary>
        public static bool ValidPath(String path)
        {
            Char[] invalidPath = System.IO.Path.GetInvalidPathChars();
            for (int i = 0; i < invalidPath.Length; i++)
            {
                if (path.Contains(invalidPath[i].ToString()))
                    return false;
            }

            if (path.Contains(":") || path.Contains("*") || path.Contains("?"))
                return false;

            return true;
        }

        public Int32? LocalI
        {
            get { return m_LocalI; }
            set { m_LocalI = value; }
        }

        public String Pssw
        {
            get { return m_Pwd; }
            set { m_Pwd = value; }
        }

        public Mode OpenMode
        {
            get; set;
        }

        public String DBName
        {
            get { return m_DbName; }
        }

        public String ConPath
        {
            get { return m_ConPath; }
            // Re-runs Init, so Path, DBName and OpenMode all follow the new value.
            set { Init(value); }
        }

        public String Path
        {
            get { return m_Path; }
        }

        public Boolean EncryptDB
        {
            get { return m_encryptDB; }
            set { m_encryptDB = value; }
        }

        /// <summary>
        /// Rebuilt from the current fields on every read. For example, "\BD\db.sdf" with locale
        /// 1033, no password, READ_WRITE and no encryption gives "Data Source = \BD\db.sdf;locale
        /// identifier = 1033;Mode = Read Write".
        /// </summary>
        public String ConnString
        {
            get
            {
                m_ConStr = "";
                StringBuilder sb = new StringBuilder();

                sb.Append(DATASRC);
                sb.Append(m_ConPath);

                if (m_LocalI != null)
                {
                    sb.Append(";");
                    sb.Append(LOCALI);
                    sb.Append(m_LocalI.Value);
                }

                if (m_Pwd != "")
                {
                    sb.Append(";");
                    sb.Append(PWD);
                    sb.Append(m_Pwd);
                }

                if (OpenMode != Mode.NONE)
                {
                    sb.Append(";");
                    sb.Append(MODE);
                    switch (OpenMode)
                    {
                        case Mode.EXCLUSIVE:
                            sb.Append("Exclusive");
                            break;
                        case Mode.READ_ONLY:
                            sb.Append("Read Only");
                            break;
                        case Mode.READ_WRITE:
                            sb.Append("Read Write");
                            break;
                        case Mode.SHAREDREAD:
                            sb.Append("Shared Read");
                            break;
                    }
                }

                if (m_encryptDB == true)
                {
                    sb.Append(";");
                    sb.Append(ENCRYPT);
                    // Appends the bool itself, which prints as "True".
                    sb.Append(m_encryptDB);
                }

                m_ConStr = sb.ToString();

                return m_ConStr;
            }
        }
    }
}
