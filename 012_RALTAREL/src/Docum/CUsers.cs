/*
 * Adds user account operations on top of the TBL_Users record set, all acting on the current
 * record m_record. Login finds a user by ID or by name, hashes the given password with the stored
 * name through UsrCrypto, and compares the result with the stored hash. The name form finds the
 * record and then delegates to the ID form. The change and create operations assume a record is
 * already loaded, normally by a successful Login. Failures return false and leave a UserRec error
 * code in m_status.
 */
using System;
using System.Data.SqlServerCe;
using RALTAREL.BD;
using RALTAREL.BD.TBL;
using RALTAREL.Util;

namespace RALTAREL.Docum
{
    public class CUsers : RALTAREL.BD.TBL.UsersRecSet
    {
        /// <summary>
        /// Starts on the primary key index with an open range.
        /// </summary>
        public CUsers(DBObj db)
            : base(db, "PK_TBL_Users", null, null)
        {

        }

        public bool Login(long ID, string pwd)
        {
            bool ok = false;
            // SetKeyID is called only when another index is current. If the primary key is already
            // open, its earlier range is kept.
            if(!this.CurrentIndex.Equals("PK_TBL_Users"))
            {
                this.SetKeyID(ID, ID);
            }
            ok = this.Get(new Object[] { ID });
            if (ok)
            {
                UsrCrypto usrc = new UsrCrypto();
                // The stored user name is part of the hash input, so the same password hashes
                // differently for different users.
                byte[] pwd_bin = usrc.HashSHA1Dbl(m_record.UsrName, pwd);
                ok = ArrayManipulation.CompareByteArrays(pwd_bin,m_record.Pwd);
                if (ok == false)
                {
                    m_status = UserRec.ERR_USR_DENIED;
                }
            }
            else
            {
                m_status =UserRec.ERR_USR_NOTFOUND;
            }
            return ok;
        }

        public bool Login(string usrname, string pwd)
        {
            // Follows the same index rule as the ID login. Once the row is found, the ID login
            // reads it again by primary key and checks the password.
            if (!this.CurrentIndex.Equals("IX_UsrName"))
            {
                this.SetKeyUserName(usrname, usrname);
            }
            if (this.Get(new Object[] { usrname }))
            {
                return Login(m_record.ID, pwd);
            }
            else
            {
                m_status=UserRec.ERR_USR_NOTFOUND;
            }
            return false;
        }

        public bool ChangePwd(string oldpwd, string newpwd, string newpwdconf)
        {
            bool ok = false;
            // Empty or null new passwords are refused before any hashing, and the old password
            // must match before the new hash is stored on the current user.
            if (string.IsNullOrEmpty(newpwd) || string.IsNullOrEmpty(newpwdconf))
            {
                m_status=UserRec.ERR_USR_PWDNULO;
            }
            else if (!newpwd.Equals(newpwdconf))
            {
                m_status=UserRec.ERR_USR_PWDNOTEQUAL;
            }
            else
            {
                UsrCrypto usrc = new UsrCrypto();
                byte[] pwd_bin = usrc.HashSHA1Dbl(m_record.UsrName, oldpwd);
                ok = ArrayManipulation.CompareByteArrays(pwd_bin, m_record.Pwd);
                if (ok == false)
                {
                    m_status = UserRec.ERR_USR_DENIED;
                }
                else
                {
                    // The new hash uses the current user name, which is how Login recomputes it.
                    pwd_bin = usrc.HashSHA1Dbl(m_record.UsrName, newpwd);
                    this.m_record.Pwd = pwd_bin;
                    ok = this.Update();
                }
            }
            return ok;
        }

        /// <summary>
        /// Renaming needs the current password because the stored hash includes the name. The hash
        /// is rebuilt from the new name and the old password; without that, the next Login under
        /// the new name would not match.
        /// </summary>
        public bool ChangeUsrName(string newusrname, string newusrnameconf,string oldpwd)
        {
            bool ok = false;
            if (string.IsNullOrEmpty(newusrname) || string.IsNullOrEmpty(newusrnameconf))
            {
                m_status=UserRec.ERR_USR_NAMENULO;
            }
            else if (!newusrname.Equals(newusrnameconf))
            {
                m_status=UserRec.ERR_USR_NAMENOTEQUAL;
            }
            else
            {
                UsrCrypto usrc = new UsrCrypto();
                byte[] pwd_bin = usrc.HashSHA1Dbl(m_record.UsrName, oldpwd);
                ok = ArrayManipulation.CompareByteArrays(pwd_bin, m_record.Pwd);
                if (ok == false)
                {
                    m_status = UserRec.ERR_USR_DENIED;
                }
                else if (this.ExistUser(newusrname))
                {
                    m_status = UserRec.ERR_USR_NAMEEXISTE;
                }
                else
                {
                    pwd_bin = usrc.HashSHA1Dbl(newusrname, oldpwd);
                    m_record.UsrName = newusrname;
                    m_record.Pwd = pwd_bin;
                    ok = this.Update();
                }
            }
            return ok;
        }

        public bool ExistUser(string newusrname)
        {
            // Matches with LIKE and passes the name as a parameter, so a name containing % or _
            // acts as a pattern. A null name is sent as an empty string.
            string sql = string.Format("SELECT TOP (1) [{1}] FROM {0} WHERE [{2}] LIKE @usrname",
                            Users.NAME,
                            Users.Column.Name.ID,
                            Users.Column.Name.UsrName);
            long id=this.m_db.ExecScalar<long>(sql, new SqlCeParameter("@usrname", newusrname ?? string.Empty));
            // Any positive ID counts as an existing user.
            return (id>0);
        }

        /// <summary>
        /// Overwrites the expiry, access and initial option on the current record with no checks,
        /// then saves it.
        /// </summary>
        public bool ChangeAnotherField(long dtExpire, long Acess, int optinit)
        {
            bool ok = false;
            this.m_record.DtExpire = dtExpire;
            this.m_record.Access = Acess;
            this.m_record.OptInitial = optinit;
            ok = this.Update();
            return ok;
        }

        /// <summary>
        /// Checks run in order: non-empty inputs, a matching confirmation, an admin current user,
        /// then a free name. The first check that fails sets its code.
        /// </summary>
        public bool CreateUser(string usrname,string pwd,string pwdconf,long access,long dtexpire,int optinit)
        {
            bool ok = false;
            if (string.IsNullOrEmpty(usrname) || string.IsNullOrEmpty(pwd) || string.IsNullOrEmpty(pwdconf))
            {
                m_status=UserRec.ERR_USR_INVALIDATA;
            }
            else if (!pwd.Equals(pwdconf))
            {
                m_status=UserRec.ERR_USR_PWDNOTEQUAL;
            }
            else if (!m_record.IsAdmin())
            {
                m_status=UserRec.ERR_USR_ACESSDENIED;
            }
            else if (ExistUser(usrname))
            {
                m_status = UserRec.ERR_USR_NAMEEXISTE;
            }
            else
            {
                // A separate CUsers instance builds the new row, so this instance's m_record is
                // not replaced. That instance is disposed after the insert.
                using (CUsers cUsers = new CUsers(m_db))
                {
                    cUsers.Record = cUsers.CreateRecord();
                    // The ID comes from GenerateID, which is the highest ID plus one.
                    cUsers.Record.ID = BD.TBL.UsersRecSet.GenerateID(m_db);
                    cUsers.Record.UsrName = usrname;
                    // The hash is built from the new name and password, the same way Login will
                    // recompute it.
                    cUsers.Record.Pwd = new BD.TBL.UsersRecSet.UsrCrypto().HashSHA1Dbl(usrname, pwd);
                    cUsers.Record.DtExpire = dtexpire;
                    cUsers.Record.OptInitial = optinit;
                    cUsers.Record.Access = access;
                    ok = cUsers.Insert();
                }
            }
            return ok;
        }
        
    }
}
