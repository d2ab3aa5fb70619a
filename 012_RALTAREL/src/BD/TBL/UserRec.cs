/*
 * Holds one row of TBL_Users in six fields and moves it between forms. SetValues fills the fields
 * from an array indexed by Users.Column.Number, GetValues writes them back out in the same
 * positions, and Copy or the copy constructor duplicates another UserRec. Public property setters
 * pass through OnPropertyChanged, while SetValues, Copy and the access-bit setters write the
 * backing fields directly. Access is used as a bit set: tab permissions sit on bits 0 to 6 and
 * utility-button permissions on bits 16, 17, 19 and 21. Each of these is read or written through
 * BitManipulation after the long is cast to ulong.
 */
using System;

namespace RALTAREL.BD.TBL
{
    /// <summary>
    /// Contém informações sobre um utilizador.
    /// </summary>
    public class UserRec : TableRecord
    {
        #region ---------- Códigos de erro (RALTAREL.Error.TableSetStatus) ----------
        /// <summary>
        /// Each error code is the int value of a RALTAREL.Error.TableSetStatus member, so it can be
        /// compared with status codes from that enum without casting.
        /// </summary>
        public const int ERR_USR_DENIED = (int)RALTAREL.Error.TableSetStatus.USER_WORNG_PWD;
        public const int ERR_USR_NOTFOUND = (int)RALTAREL.Error.TableSetStatus.USER_UNKNOWN_USER;
        public const int ERR_USR_PWDNULO = (int)RALTAREL.Error.TableSetStatus.USER_PWD_CANNOTBENULL;
        public const int ERR_USR_PWDNOTEQUAL = (int)RALTAREL.Error.TableSetStatus.USER_PWD_DOESNOTMATCH;
        public const int ERR_USR_NAMENULO = (int)RALTAREL.Error.TableSetStatus.USER_USERNAME_CANNOTBENULL;
        public const int ERR_USR_NAMENOTEQUAL = (int)RALTAREL.Error.TableSetStatus.USER_USERNAMESDOESNOTMATCH;
        public const int ERR_USR_ACESSDENIED = (int)RALTAREL.Error.TableSetStatus.USER_CANNOTCREATEUSERS;
        public const int ERR_USR_INVALIDATA = (int)RALTAREL.Error.TableSetStatus.USER_INVALID_DATA;
        public const int ERR_USR_NAMEEXISTE = (int)RALTAREL.Error.TableSetStatus.USER_USRNAMEALREADYEXIST;
        public const int ERR_USR_NOTDELETE = (int)RALTAREL.Error.TableSetStatus.USER_CANNOTDELETE_ADMIN;
        #endregion

        #region ---------- Private Members ----------
        /// <summary>
        /// IsAdmin treats the user whose ID equals 1 as the administrator.
        /// </summary>
        long m_ID;
        string m_UsrName;
        /// <summary>
        /// Equals compares this element by element, while Copy and GetValues pass on the array
        /// reference rather than a duplicate.
        /// </summary>
        byte[] m_Pwd;
        long m_DtExpire;
        /// <summary>
        /// Permission bit set read and written by the CanAccess and SetAccess families below.
        /// </summary>
        long m_Access;
        int m_OptInitial;
        #endregion

        #region ------------ Public Properties -----------
        /// <summary>
        /// Adquire ou define o nº do utilizador.
        /// </summary>
        public long ID
        {
            get
            {
                return m_ID;
            }
            // Each setter passes the property name and the backing field by reference to
            // OnPropertyChanged.
            set
            {
                OnPropertyChanged<long>("ID", ref m_ID, ref value);
            }
        }

        /// <summary>
        /// Adquire ou define o nome do utilizador.
        /// </summary>
        public string UsrName
        {
            get
            {
                return m_UsrName;
            }
            set
            {
                OnPropertyChanged<string>("UsrName", ref m_UsrName, ref value);
            }
        }

        /// <summary>
        /// Adquire ou define o Hash[SHA1] da palavra passe do utilizador.
        /// </summary>
        public byte[] Pwd
        {
            get
            {
                return m_Pwd;
            }
            // Assigning a new array reference goes through OnPropertyChanged; changing bytes
            // inside the current array does not.
            set
            {
                OnPropertyChanged<byte[]>("Pwd", ref m_Pwd, ref value);
            }
        }

        /// <summary>
        /// Adquire ou define a data de expiração da palavra passe.
        /// </summary>
        public long DtExpire
        {
            get
            {
                return m_DtExpire;
            }
            set
            {
                OnPropertyChanged<long>("DtExpire", ref m_DtExpire, ref value);
            }
        }

        /// <summary>
        /// Adquire ou define os acessos de utilizador.
        /// </summary>
        public long Access
        {
            get
            {
                return m_Access;
            }
            set
            {
                OnPropertyChanged<long>("Access", ref m_Access, ref value);
            }
        }

        public int OptInitial
        {
            get { return m_OptInitial; }
            set { OnPropertyChanged<int>("OptInitial", ref m_OptInitial, ref value); }
        }
        #endregion

        #region --------------- Class Methods ----------
        public UserRec() { }

        /// <summary>
        /// Fills the fields from a database record by handing it to SetValues.
        /// </summary>
        public UserRec(System.Data.SqlServerCe.SqlCeUpdatableRecord rec)
        {
            SetValues(rec);
        }

        public UserRec(UserRec rec)
        {
            Copy(rec);
        }

        /// <summary>
        /// copia uma instância desta class para esta instância.
        /// </summary>
        /// <param name="another">UserRec que será copiado.</param>
        public override void Copy(Object another)
        {
            // another must be a UserRec; for any other type or null, a is null and reading a.ID
            // throws NullReferenceException.
            UserRec a = another as UserRec;
            m_ID = a.ID;
            m_UsrName = a.UsrName;
            // Copies the array reference, so both instances share the same password bytes
            // afterwards.
            m_Pwd = a.Pwd;
            m_DtExpire = a.DtExpire;
            m_Access = a.Access;
            m_OptInitial = a.OptInitial;
        }

        /// <summary>
        /// Preenche os campos desta class com os valores passados em rec
        /// </summary>
        /// <param name="rec">Vector de objectos que contém os campos de um registo da tabela TBL_Users</param>
        /// <returns>Número de campos desta class, ou seja da tabela TBL_Users</returns>
        public override int SetValues(object[] rec)
        {
            object obj = null;
            // Iterates over the supplied values, not FieldCount, so a shorter array updates only
            // its leading columns and leaves later fields untouched.
            for (int i = 0; i < rec.Length; i++)
            {
                obj = rec[i];
                // A null entry is treated like DBNull, so both end as 0 for numeric fields and
                // null for UsrName and Pwd.
                if (obj == null)
                    obj = System.DBNull.Value;
                // Indexes outside the Users.Column.Number cases match no case and are skipped.
                switch ((Users.Column.Number)i)
                {
                    case Users.Column.Number.ID:
                        // Numbers are parsed from the value's text, so an int 5, a long 5 or the
                        // string "5" all give 5L; text that is not a valid long throws
                        // FormatException.
                        m_ID = (obj == System.DBNull.Value) ? 0 : long.Parse(obj.ToString());
                        break;
                    case Users.Column.Number.UsrName:
                        // The string and byte array columns are cast directly, so a value of
                        // another type throws InvalidCastException instead of being converted.
                        m_UsrName = (obj == System.DBNull.Value) ? null : (string)obj;
                        break;
                    case Users.Column.Number.Pwd:
                        m_Pwd = (obj == System.DBNull.Value) ? null : (byte[])obj;
                        break;
                    case Users.Column.Number.DtExpire:
                        m_DtExpire = (obj == System.DBNull.Value) ? 0 : long.Parse(obj.ToString());
                        break;
                    case Users.Column.Number.Access:
                        m_Access = (obj == System.DBNull.Value) ? 0 : long.Parse(obj.ToString());
                        break;
                    case Users.Column.Number.OptInitial:
                        m_OptInitial = (obj == System.DBNull.Value) ? 0 : int.Parse(obj.ToString());
                        break;
                }
            }
            // Returns 6 whatever the array's length; a three-element array sets ID, UsrName and
            // Pwd and still reports 6.
            return FieldCount;
        }

        /// <summary>
        /// Fixed at 6, matching the six column slots that SetValues and GetValues use; the
        /// protected setter discards any assignment.
        /// </summary>
        public override int FieldCount
        {
            get { return 6; }
            // Não é possível alterar o número de campos desta class.
            protected set { }
        }

        public override string TableName
        {
            get { return "TBL_Users"; }
            // Não é possível alterar o nome da tabela.
            protected set { }
        }

        /// <summary>
        /// Permite adquirir uma cópia dos valores de cada um dos campos desta class.
        /// </summary>
        /// <returns></returns>
        public override object[] GetValues()
        {
            // The array length comes from FieldCount, and each value is placed at its
            // Users.Column.Number index, the same positions SetValues reads.
            object[] val = new Object[FieldCount];
            val[(int)Users.Column.Number.ID] = m_ID;
            val[(int)Users.Column.Number.UsrName] = m_UsrName;
            val[(int)Users.Column.Number.Pwd] = m_Pwd;
            val[(int)Users.Column.Number.DtExpire] = m_DtExpire;
            val[(int)Users.Column.Number.Access] = m_Access;
            val[(int)Users.Column.Number.OptInitial] = m_OptInitial;
            return val;
        }

        public override object Clone()
        {
            return new UserRec(this);
        }

        #region --------- Interface System.IComparável -------

        /// <summary>
        /// Returns 0 for any obj, including other types and null.
        /// </summary>
        public override int CompareTo(object obj)
        {
            return 0;
        }
        #endregion

        #region -------- Interface System.IEquatable --------
        public override bool Equals(ITableRecord other)
        {
            UserRec value = other as UserRec;
            // Requires other to be a UserRec; the assertion reports any other type or null.
            System.Diagnostics.Trace.Assert(value != null, "UserRec.Equals:A comparação deve ser feita com objectos do mesmo tipo.");

            // UsrName uses string equality, which compares characters, while Pwd goes through
            // BytesEqual because == on arrays would only compare references.
            bool res = this.ID == value.ID &&
                this.UsrName == value.UsrName &&
                BytesEqual(this.Pwd, value.Pwd) &&
                this.DtExpire == value.DtExpire &&
                this.Access == value.Access &&
                this.OptInitial == value.OptInitial;

            return res;
        }

        /// <summary>
        /// The same reference, including both null, counts as equal; one null or differing lengths
        /// counts as unequal; otherwise bytes are compared in order until the first mismatch.
        /// Example: {1,2} and a separate {1,2} give true, while {1,2} and {1,3} return false at
        /// index 1.
        /// </summary>
        private static bool BytesEqual(byte[] a, byte[] b)
        {
            if (a == b) return true;
            if (a == null || b == null || a.Length != b.Length) return false;
            for (int i = 0; i < a.Length; i++)
                if (a[i] != b[i]) return false;
            return true;
        }

        #endregion
        
        #endregion
        #region ------------------- IS Admin -------------------
        /// <summary>
        /// Decided only by the ID value 1, independent of the Access bits.
        /// </summary>
        public bool IsAdmin()
        {
            return (m_ID == 1);
        }
        #endregion
        #region ------------------- Acesso Generalidades -------------------
        /// <summary>
        /// General form of the named checks below: CanAccess(2) reads the same bit as
        /// CanAccessTabArtigos.
        /// </summary>
        public bool CanAccess(ushort pos)
        {            
            return RALTAREL.Util.BitManipulation.GetBit((ulong)m_Access, pos);
        }

        /// <summary>
        /// Copies the bits into a ulong so SetBit can modify them by reference, then stores the
        /// result back; unlike the Access property setter, this path does not call
        /// OnPropertyChanged.
        /// </summary>
        public void SetAccess(bool onoff, ushort pos)
        {
            ulong temp = (ulong)m_Access;
            RALTAREL.Util.BitManipulation.SetBit(ref temp, pos, onoff);
            m_Access = (long)temp;
        }

        /// <summary>
        /// Tab permissions use bits 0 to 6; Tabelas uses bit 4 and Impresao bit 5, the opposite of
        /// their order in this region.
        /// </summary>
        public bool CanAccessTabDocumentos()
        {
            return RALTAREL.Util.BitManipulation.GetBit((ulong)m_Access, 0);
        }

        public bool CanAccessTabCCorrente()
        {
            return RALTAREL.Util.BitManipulation.GetBit((ulong)m_Access, 1);
        }

        public bool CanAccessTabArtigos()
        {
            return RALTAREL.Util.BitManipulation.GetBit((ulong)m_Access, 2);
        }

        public bool CanAccessTabTerceiros()
        {
            return RALTAREL.Util.BitManipulation.GetBit((ulong)m_Access, 3);
        }
        public bool CanAccessTabImpresao()
        {
            return RALTAREL.Util.BitManipulation.GetBit((ulong)m_Access, 5);
        }
        public bool CanAccessTabTabelas()
        {
            return RALTAREL.Util.BitManipulation.GetBit((ulong)m_Access, 4);
        }

        public bool CanAccessTabUtil()
        {
            return RALTAREL.Util.BitManipulation.GetBit((ulong)m_Access, 6);
        }
        #endregion

        #region --------------- Acessos Botões Util ------------------------

        /// <summary>
        /// Utility-button permissions use bits 16, 17, 19 and 21; bits 18 and 20 have no named
        /// accessor in this class and are reachable only through CanAccess and SetAccess.
        /// </summary>
        public bool CanAccessUtil_BtnConfig()
        {
            return RALTAREL.Util.BitManipulation.GetBit((ulong)m_Access, 16);
        }

        public bool CanAccessUtil_BtnSync()
        {
            return RALTAREL.Util.BitManipulation.GetBit((ulong)m_Access, 17);
        }

        public bool CanAccessUtil_BtnDatabase()
        {
            return RALTAREL.Util.BitManipulation.GetBit((ulong)m_Access, 19);
        }

        public bool CanAccessUtil_BtnStockControl()
        {
            return RALTAREL.Util.BitManipulation.GetBit((ulong)m_Access, 21);
        }

        #endregion



        #region --------------------- Setters de Acessos ---------------

        #region ------------------- Tabs-------------------
        /// <summary>
        /// Each tab setter writes the same bit its CanAccessTab counterpart reads, and like
        /// SetAccess it writes m_Access directly without OnPropertyChanged.
        /// </summary>
        public void SetAccessTabDocumentos(bool onoff)
        {
            ulong temp = (ulong)m_Access;
            RALTAREL.Util.BitManipulation.SetBit(ref temp, 0, onoff);
            m_Access = (long)temp;
        }
        
        public void SetAccessTabCCorrente(bool onoff)
        {
            ulong temp = (ulong)m_Access;
            RALTAREL.Util.BitManipulation.SetBit(ref temp, 1, onoff);
            m_Access = (long)temp;
        }

        public void SetAccessTabArtigos(bool onoff)
        {
            ulong temp = (ulong)m_Access;
            RALTAREL.Util.BitManipulation.SetBit(ref temp, 2, onoff);
            m_Access = (long)temp;
        }

        public void SetAccessTabTerceiros(bool onoff)
        {
            ulong temp = (ulong)m_Access;
            RALTAREL.Util.BitManipulation.SetBit(ref temp, 3, onoff);
            m_Access = (long)temp;
        }
        /// <summary>
        /// Bit 5, matching CanAccessTabImpresao.
        /// </summary>
        public void SetAccessTabImpresao(bool onoff)
        {
            ulong temp = (ulong)m_Access;
            RALTAREL.Util.BitManipulation.SetBit(ref temp, 5, onoff);
            m_Access = (long)temp;
        }

        /// <summary>
        /// Bit 4, matching CanAccessTabTabelas.
        /// </summary>
        public void SetAccessTabTabelas(bool onoff)
        {
            ulong temp = (ulong)m_Access;
            RALTAREL.Util.BitManipulation.SetBit(ref temp, 4, onoff);
            m_Access = (long)temp;
        }

        public void SetAccessTabUtil(bool onoff)
        {
            ulong temp = (ulong)m_Access;
            RALTAREL.Util.BitManipulation.SetBit(ref temp, 6, onoff);
            m_Access = (long)temp;
        }
        #endregion

        #region -------------- Util Btn ---------------

        /// <summary>
        /// Each button setter writes the bit its CanAccessUtil_Btn counterpart reads.
        /// </summary>
        public void SetAccessUtil_BtnConfig(bool onoff)
        {
            ulong temp = (ulong)m_Access;
            RALTAREL.Util.BitManipulation.SetBit(ref temp, 16, onoff);
            m_Access = (long)temp;
        }

        /// <summary>
        /// Pairs with CanAccessUtil_BtnSync on bit 17.
        /// </summary>
        public void SeAccessUtil_BtnSync(bool onoff)
        {
            ulong temp = (ulong)m_Access;
            RALTAREL.Util.BitManipulation.SetBit(ref temp, 17, onoff);
            m_Access = (long)temp;
        }

        public void SetAccessUtil_BtnDatabase(bool onoff)
        {
            ulong temp = (ulong)m_Access;
            RALTAREL.Util.BitManipulation.SetBit(ref temp, 19, onoff);
            m_Access = (long)temp;
        }
    

        public void SetAccessUtil_BtnStockControl(bool onoff)
        {
            ulong temp = (ulong)m_Access;
            RALTAREL.Util.BitManipulation.SetBit(ref temp, 21, onoff);
            m_Access = (long)temp;
        }

        #endregion

        #endregion
    }
}
