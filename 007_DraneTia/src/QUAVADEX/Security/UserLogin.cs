/*
 * Checks user credentials against the users table and edits user records. UsrLogIn finds a user by
 * ID or by name through DocUsers and hashes the given password with HashSHA1Pre and, failing that,
 * HashSHA1Dbl, comparing each result with the stored hash. A match found only by HashSHA1Dbl is
 * rewritten in the HashSHA1Pre form through UsrManager.ChangePwd. UsrManager loads one user's
 * record when built and keeps its DocUsers open until Close; each successful change updates that
 * record and refreshes Usr. Failures return null or false and leave the reason in ErrMsg.
 */
using System;
using QUAVADEX.BD.TBL;
using System.Reflection;
using QUAVADEX.Util;
using QUAVADEX.BD;

namespace QUAVADEX.Security
{
    /// <summary>
    /// Responsável pela gestão de utilizadores
    /// </summary>
    public class UsrLogIn
    {
        private BD_Base m_db = null;

        /// <summary>
        /// Holds the reason for the last failed Login; a later successful call does not clear it.
        /// </summary>
        public string ErrMsg { get; private set; }
        private Version m_AppVersion = Assembly.GetExecutingAssembly().GetName().Version;

        #region Publico

        public UsrLogIn(BD_Base db)
        {
            m_db = db;
        }
        /// <summary>
        /// Validar entrada de utilizador. Utiliza o ID para obter detalhe
        /// dos parametros de seguranca
        /// </summary>
        public TBLUsers.RecordEx Login(long ID, string pwd)
        {
            // Returns the user record on success, and null for an unknown user, a wrong password
            // or a failed rehash.
            TBLUsers.RecordEx usrdet = null;
            if ((usrdet = GetUsrDetail(ID)) != null)
            {
                byte[] pwdhashed = null;
                // The stored hash is accepted in two forms, the HashSHA1Pre form first and then
                // the HashSHA1Dbl form; a null hash counts as a mismatch.
                if ((pwdhashed = new UsrCrypto().HashSHA1Pre(usrdet.UsrName, pwd)) == null || !MUtil.CompareByteArrays(pwdhashed, usrdet.Pwd))
                {
                    if ((pwdhashed = new UsrCrypto().HashSHA1Dbl(usrdet.UsrName, pwd)) == null || !MUtil.CompareByteArrays(pwdhashed, usrdet.Pwd))
                    {
                        usrdet = null;
                        ErrMsg = "Palavra passe errada.";
                        return usrdet;
                    }
                    else
                    {
                        //passar à encriptacao precaucionaria
                        UsrManager umgr = new UsrManager(m_db, usrdet);
                        // The password is passed as old, new and confirmation, so ChangePwd
                        // verifies it again and stores the HashSHA1Pre form. usrdet then takes the
                        // updated fields, so its Pwd matches the database.
                        if (umgr.ChangePwd(pwd, pwd, pwd))
                            usrdet.SetField(umgr.Usr);
                        else
                        {
                            // A failed update makes the whole login fail, even though the password
                            // matched.
                            usrdet = null;
                            ErrMsg = "Erro ao atualizar a palavra passe. " + umgr.ErrMsg;
                        }
                    }
                }
            }
            else
                ErrMsg = "Utilizador inexistente.";
            return usrdet;
        }
        /// <summary>
        /// Validar entrada de utilizador. Utiliza o nome do utilizador para obter detalhe
        /// dos parametros de seguranca
        /// </summary>
        public TBLUsers.RecordEx Login(string username, string pwd)
        {
            // Same flow as the ID overload, but both hashes use the name the caller typed instead
            // of the stored UsrName.
            TBLUsers.RecordEx usrdet = null;
            if ((usrdet = GetUsrDetail(username)) != null)
            {
                byte[] pwdhashed = null;
                if ((pwdhashed = new UsrCrypto().HashSHA1Pre(username, pwd)) == null || !MUtil.CompareByteArrays(pwdhashed, usrdet.Pwd))
                {
                    if ((pwdhashed = new UsrCrypto().HashSHA1Dbl(username, pwd)) == null || !MUtil.CompareByteArrays(pwdhashed, usrdet.Pwd))
                    {
                        usrdet = null;
                        ErrMsg = "Palavra passe errada.";
                        return usrdet;
                    }
                    else
                    {
                        //passar à encriptacao precaucionaria
                        UsrManager umgr = new UsrManager(m_db, usrdet);
                        if (umgr.ChangePwd(pwd, pwd, pwd))
                            usrdet.SetField(umgr.Usr);
                        else
                        {
                            usrdet = null;
                            ErrMsg = "Erro ao atualizar a palavra passe. " + umgr.ErrMsg;
                        }
                    }
                }
            }
            else
                ErrMsg = "Utilizador inexistente.";
            return usrdet;
        }
        #endregion Publico

        #region Auxiliares
        private TBLUsers.RecordEx GetUsrDetail(long ID)
        {
            return GetUsrDetail(DocBase.TIndex.TBLUsers_PK_ID, ID);
        }

        private TBLUsers.RecordEx GetUsrDetail(string usrname)
        {
            return GetUsrDetail(DocBase.TIndex.TBLUsers_IX_Username, usrname);
        }

        /// <summary>
        /// Both key arguments of Load receive the same one-element array, and only the first record
        /// returned is used; with no match the result is null.
        /// </summary>
        private TBLUsers.RecordEx GetUsrDetail(DocBase.TIndex index, object id)
        {
            TBLUsers.RecordEx usr = null;
            // The DocUsers is disposed on leaving the block, so the RecordEx is built before that.
            using (DocUsers duser = new DocUsers(m_db))
            {
                object[] oSearchArgs = new object[] { id };
                duser.Load(index, oSearchArgs, oSearchArgs);

                TBLUsers.Record record = null;
                if ((record = duser.First()) != null)
                {
                    usr = new TBLUsers.RecordEx(record);
                }
            }
            return usr;
        }
        #endregion Auxiliares
    }
    /// <summary>
    /// Edits one user's record, loaded by ID in the constructor. ChangePwd and ChangeUsrName first
    /// check the given password against the stored hash, while ChangeAnotherField, CreateUser and
    /// Delete do not.
    /// </summary>
    public class UsrManager
    {
        #region Privados

        private BD_Base m_db = null;

        private TBLUsers.RecordEx m_usr;
        public TBLUsers.RecordEx Usr { get { return m_usr; } }

        /// <summary>
        /// Held open for updates. m_DUserRec is the record being edited, and it is replaced by the
        /// result of each Update.
        /// </summary>
        private DocUsers m_DUser = null;
        private TBLUsers.Record m_DUserRec;
        public string ErrMsg { get; private set; }
        #endregion

        #region Publico
        public UsrManager(BD_Base db, TBLUsers.RecordEx usr)
        {
            m_db = db;
            m_usr = usr;
            m_DUser = new DocUsers(db);
            object[] oSearchArgs = new object[] { m_usr.ID };
            // Throws when no record has m_usr.ID, so a constructed manager always has a record to
            // edit.
            m_DUser.Load(DocBase.TIndex.TBLUsers_PK_ID, oSearchArgs, oSearchArgs);
            this.m_DUserRec = m_DUser.First();
            if (this.m_DUserRec == null)
                throw new Exception("Utilizador inexistente.");
        }
        /// <summary>
        /// Disposes the DocUsers; a repeated call does nothing because the field is set to null.
        /// </summary>
        public void Close()
        {
            if (m_DUser != null && !m_DUser.IsDisposed)
            {
                m_DUser.Dispose();
                m_DUser = null;
            }
        }
        /// <summary>
        /// Modifica a palavra passe
        /// </summary>
        public bool ChangePwd(string oldpwd, string newpwd, string newpwdconf)
        {
            bool rt = false;
            // Checks run in order: empty values, mismatch with the confirmation, then the old
            // password. The first failure sets ErrMsg and returns false with nothing written.
            if (String.IsNullOrEmpty(newpwd) || String.IsNullOrEmpty(newpwdconf))
            {
                this.ErrMsg = "A palavra passe não pode ser nula.";
                return rt;
            }
            if (!newpwd.Equals(newpwdconf))
            {
                this.ErrMsg = "A nova palavra passe e a de confirmação não são equivalentes.";
                return rt;
            }
            byte[] pwdhashed = null;
            // oldpwd is accepted in either hash form, as in Login.
            if ((pwdhashed = new UsrCrypto().HashSHA1Pre(m_DUserRec.UsrName, oldpwd)) == null ||
                !MUtil.CompareByteArrays(pwdhashed, m_DUserRec.Pwd))
            {
                if ((pwdhashed = new UsrCrypto().HashSHA1Dbl(m_DUserRec.UsrName, oldpwd)) == null ||
                    !MUtil.CompareByteArrays(pwdhashed, m_DUserRec.Pwd))
                {
                    this.ErrMsg = "Palavra passe errada.";
                    return rt;
                }
            }
            // New passwords are always stored in the HashSHA1Pre form.
            pwdhashed = new UsrCrypto().HashSHA1Pre(m_DUserRec.UsrName, newpwd);
            m_DUserRec.Pwd = pwdhashed;

            // Update returns the saved record or null; on success m_usr is rebuilt from it so Usr
            // reflects the change.
            m_DUserRec = m_DUser.Update();
            if (m_DUserRec == null)
            {
                this.ErrMsg = m_DUser.ErrMsg;
                return rt;
            }
            m_usr = new TBLUsers.RecordEx(this.m_DUserRec);
            return rt = true;
        }
        /// <summary>
        /// Modifica o username do utilizador
        /// </summary>
        public bool ChangeUsrName(string newusrname, string newusrnameconf, string oldpwd)
        {
            bool rt = false;
            if (String.IsNullOrEmpty(newusrname) || String.IsNullOrEmpty(newusrnameconf))
            {
                this.ErrMsg = "O nome do utilizador não pode ser nulo.";
                return rt;
            }
            if (!newusrname.Equals(newusrnameconf))
            {
                this.ErrMsg = "A novo nome de utilizador e o de confirmação não são equivalentes.";
                return rt;
            }
            byte[] pwdhashed = null;
            if ((pwdhashed = new UsrCrypto().HashSHA1Pre(m_DUserRec.UsrName, oldpwd)) == null ||
                !MUtil.CompareByteArrays(pwdhashed, m_DUserRec.Pwd))
            {
                if ((pwdhashed = new UsrCrypto().HashSHA1Dbl(m_DUserRec.UsrName, oldpwd)) == null ||
                    !MUtil.CompareByteArrays(pwdhashed, m_DUserRec.Pwd))
                {
                    this.ErrMsg = "Palavra passe errada.";
                    return rt;
                }
            }

            String SqlStr;

            // Looks for any user already holding the new name, with single quotes doubled so that,
            // for example, d'a is written as d''a inside the SQL string.
            SqlStr = String.Format("SELECT TOP (1) [{1}] FROM {0} WHERE [{2}] LIKE '{3}'"
                                            , TBLUsers.TABLE
                                            , "ID"
                                            , TBLUsers.Ctrl_UsrName
                                            , newusrname.Replace("'", "''"));

            Int64 usrid = m_db.ExecuteScalar<Int64>(SqlStr);
            // A nonzero ID means the name is taken. This includes the user's own current name, so
            // renaming to the same name fails.
            if (usrid != 0)
            {
                this.ErrMsg = "O nome já está a ser usado.";
                return rt;
            }

            // The hash takes the user name as input, so the password is rehashed with the new
            // name; keeping the old hash would make the password fail after the rename.
            pwdhashed = new UsrCrypto().HashSHA1Pre(newusrname, oldpwd);
            m_DUserRec.UsrName = newusrname;
            m_DUserRec.Pwd = pwdhashed;

            m_DUserRec = m_DUser.Update();
            if (m_DUserRec == null)
            {
                this.ErrMsg = m_DUser.ErrMsg;
                return rt;
            }
            m_usr = new TBLUsers.RecordEx(this.m_DUserRec);
            return rt = true;
        }
        /// <summary>
        /// Modifica os parametros de seguranca do utilizador
        /// </summary>
        public bool ChangeAnotherField(long dtExpire, long Acess, int optinit)
        {
            // Writes expiry, access and initial option with no password or permission check.
            bool rt = false;
            m_DUserRec.DtExpire = dtExpire;
            m_DUserRec.Access = Acess;
            m_DUserRec.OptInitial = optinit;

            m_DUserRec = m_DUser.Update();
            if (m_DUserRec == null)
            {
                this.ErrMsg = m_DUser.ErrMsg;
                return rt;
            }
            m_usr = new TBLUsers.RecordEx(this.m_DUserRec);

            return rt = true;
        }
        /// <summary>
        /// Cria o utilizador
        /// </summary>
        public bool CreateUser(string usrname, string pwd, string pwdconf, long access, long dtexpire, int optinit)
        {
            // Order of checks: empty fields, password mismatch, then permission. Permission comes
            // from the managed user, and only an admin record may create users.
            bool rt = false;
            if (String.IsNullOrEmpty(usrname) ||
                String.IsNullOrEmpty(pwd) ||
                String.IsNullOrEmpty(pwdconf))
            {
                this.ErrMsg = "Dados inválidos.";
                return rt;
            }
            if (!pwd.Equals(pwdconf))
            {
                this.ErrMsg = "A palavra passe e a de confirmação não são equivalentes.";
                return rt;
            }
            if (!m_DUserRec.IsAdmin())
            {
                this.ErrMsg = "Não tem permissão para criar utilizadores.";
                return rt;
            }

            String SqlStr;

            SqlStr = String.Format("SELECT TOP (1) [{1}] FROM {0} WHERE [{2}] LIKE '{3}'"
                                            , TBLUsers.TABLE
                                            , "ID"
                                            , TBLUsers.Ctrl_UsrName
                                            , usrname.Replace("'", "''"));

            Int64 usrid = m_db.ExecuteScalar<Int64>(SqlStr);
            if (usrid != 0)
            {
                this.ErrMsg = "O nome já está a ser usado.";
                return rt;
            }

            // A separate DocUsers holds the new record, so the managed user's record is untouched.
            using (DocUsers usr = new DocUsers(m_db))
            {
                usr.Load(DocBase.TIndex.TBLUsers_PK_ID);
                TBLUsers.Record rec = usr.Create();
                rec.ID = DocUsers.GenerateID(m_db);
                rec.UsrName = usrname;
                // New users get the HashSHA1Dbl form, which Login accepts and then rewrites in the
                // HashSHA1Pre form on the first successful login.
                rec.Pwd = new UsrCrypto().HashSHA1Dbl(usrname, pwd);
                rec.Access = access;
                rec.DtExpire = dtexpire;
                rec.OptInitial = optinit;

                rec = usr.Insert();
                if (rec == null)
                {
                    this.ErrMsg = usr.ErrMsg;
                    return rt;
                }
            }
            return rt = true;
        }

        /// <summary>
        /// Envia a operação para o BD para eliminar o o utilizador
        /// </summary>
        public bool Delete()
        {
            bool rt = false;
            // The admin record cannot be deleted; any other record is removed through the held
            // DocUsers.
            if (this.m_DUserRec.IsAdmin())
            {
                this.ErrMsg = "Não é possível remover o Admin";
                return rt;
            }
            rt = this.m_DUser.Delete(DocBase.DeleteMode.None);
            if (!rt)
            {
                this.ErrMsg = this.m_DUser.ErrMsg;
                return rt;
            }
            return rt;
        }

        #endregion

        #region Auxiliares

        private bool IsAdmin() { return m_usr.IsAdmin(); }
        #endregion
    }
}
