using System;
using System.Data;
using System.Data.SqlServerCe;
using System.Diagnostics;


namespace RALTAREL.BD.TBL {
  /// -----------------------------------------------------------------------------------
  /// <summary>
  ///   A classe Users representa a tabela <b>TBL_Users</b>
  /// </summary>
  /// -----------------------------------------------------------------------------------
  public class Users : TableObj {
    /// <summary> Número de colunas na tabela </summary>
    public const Int32 MAX_COLUMNS = (Int32)Users.Column.Number.OptInitial + 1;

    /// <summary> Tamanho máximo do campo </summary>
    public const Int16 MAXLEN_USRNAME = 16;
    /// <summary> Tamanho máximo do campo </summary>
    public const Int16 MAXLEN_USRPWD = 20;
    /// <summary> Nome da tabela </summary>
    public const String NAME = "TBL_Users";

    public Users(DBObj db) : base(Users.NAME, Users.MAX_COLUMNS, db) { }

    // As alterações de cada versão são feitas em UpdateTable; estes passos por versão não são usados.
    protected override bool CreateConstraint(int tblversion) { throw new NotSupportedException(); }
    protected override bool AddColumn(int tblversion) { throw new NotSupportedException(); }
    protected override bool CreateIndex(int tblversion) { throw new NotSupportedException(); }

    /// --------------------------------------------------------------------------------
    /// <summary> Acrescenta a chave primária e chaves únicas na tabela </summary>
    /// --------------------------------------------------------------------------------
    protected override bool CreateConstraint() {
      bool bOk = TableUtils.AddPK(m_db, NAME, Key.PK, Users.Column.Name.ID);
      if (!bOk) { m_status = ErrorCode.LASTEXCEPTION; m_lastExceptionMessage = m_db.GetLastError(); }
      return bOk;
    }

    /// --------------------------------------------------------------------------------
    /// <summary> Acrescenta os indices na tabela </summary>
    /// --------------------------------------------------------------------------------
    protected override bool CreateIndex() {
      bool bOk = TableUtils.CreateIndex(m_db, Key.UserName, NAME, true, Column.Name.UsrName);
      if (!bOk) { m_status = ErrorCode.LASTEXCEPTION; m_lastExceptionMessage = m_db.GetLastError(); }
      return bOk;
    }

    /// ---------------------------------------------------------------------------------
    /// <summary> Retorna a descrição dos parametros que representam as 
    /// colunas da tabela </summary>
    /// ---------------------------------------------------------------------------------
    public override SqlCeParameter[] GetSqlParameters() {
      SqlCeParameter[] pars = new SqlCeParameter[Users.MAX_COLUMNS];
      Column column = new Column();
      for (int c = 0; Enum.IsDefined(typeof(Users.Column.Number), c); ++c) pars[c] = column.GetSqlParameter(c);
      return pars;
    }

    /// ---------------------------------------------------------------------------------
    /// <summary> Retorna a descrição do parametro correspondente ao campo 
    /// <paramref name="columnName"/> </summary>
    /// 
    /// <param name="columnName"> Nome da coluna </param>
    /// 
    /// <returns> Descrição do parametro </returns>
    /// ---------------------------------------------------------------------------------
    public override SqlCeParameter GetSqlParameter(string columnName) {
      return new Column().GetSqlParameter(columnName);
    }
    /// ---------------------------------------------------------------------------------
    /// <summary> Retorna a descrição do parametro correspondente ao campo 
    /// <paramref name="column"/> </summary>
    /// 
    /// <param name="column"> Indice da coluna </param>
    /// 
    /// <returns> Descrição do parametro </returns>
    /// ---------------------------------------------------------------------------------
    public override SqlCeParameter GetSqlParameter(int column) {
      return new Column().GetSqlParameter(column);
    }



    /// --------------------------------------------------------------------------------
    /// <summary> Retorna a versão da tabela. Se não existir na base de dados retorna 0
    /// </summary>
    ///
    /// <returns> Número que representa a versão da tabela </returns>
    /// ---------------------------------------------------------------------------------
    public override int GetTableVersion() { return (int)Version.Last; }

    /// ---------------------------------------------------------------------------------
    /// <summary> Retorna a última versão da tabela </summary>
    /// 
    /// <returns> Número que representa a última versão da tabela </returns>
    /// ---------------------------------------------------------------------------------
    public override int GetTableLastVersion() {
      return (int)Version.Last;
    }

    /// -----------------------------------------------------------------------------------
    /// <summary> Altera a estrutura da tabela de forma a esta ficar actualizada com a 
    /// última versão </summary>
    /// 
    /// <returns> true se a alteração foi executada com successo, false em caso de ocorrer 
    /// erro </returns>
    /// -----------------------------------------------------------------------------------
    public override bool UpdateTable() {
      int tblver = GetTableVersion();

      if ((int)Version.Last == tblver)
        return true;

      Trace.Assert(tblver <= (int)Version.Last, "Users.UpdateTable:A versão da tabela não pode ser superior a LASTVERSION");
      bool ok = true;
      Column column = new Column();

      for (int ver = tblver + 1; ver <= (int)Version.Last && ok != false; ++ver) {

        switch (ver) {
          case 0:
            if (ok) tblver = ver;
            break;
        }

      } // for ver

      if (!ok) {
        m_status = ErrorCode.LASTEXCEPTION; m_lastExceptionMessage = m_db.GetLastError();

      } else if (ok && tblver != (int)Version.Last) {
        ok = false;
        m_status = ErrorCode.LASTEXCEPTION;
        m_lastExceptionMessage = String.Format("Erro desconhecido ao actualizar a tabela {0} para a versão {1}.", TBL.Users.NAME, (int)Version.Last);
      }
      return ok;
    }

    /// --------------------------------------------------------------------------------
    /// <summary> Cria a tabela na base de dados </summary>
    /// --------------------------------------------------------------------------------
    public override bool CreateTable() {
      if (TableUtils.ExistTable(m_db, NAME)) return true;

      Column column = new Column();
      bool ok = TableUtils.CreateTable(m_db, NAME,
          column.GetDescription((int)Column.Number.ID),
          column.GetDescription((int)Column.Number.UsrName),
          column.GetDescription((int)Column.Number.Pwd),
          column.GetDescription((int)Column.Number.DtExpire),
          column.GetDescription((int)Column.Number.Access),
          column.GetDescription((int)Column.Number.OptInitial)
        );

      if (!ok) {
        m_status = ErrorCode.LASTEXCEPTION; m_lastExceptionMessage = m_db.GetLastError();
      } else {
        if (ok) ok = CreateConstraint();
        if (ok) ok = CreateIndex();
      }

      // Inserir conta do administrador
      if (ok) {
        using (UsersRecSet rs = new UsersRecSet(m_db, Key.PK)) {
          rs.Record = rs.CreateRecord();
          //  SHA1 duplo (UsrCrypto.HashSHA1Dbl) de "Admin" e "admin"
          byte[] pwd = new byte[20] { 234, 36, 14, 103, 21, 152, 113, 153, 14, 144, 183, 189, 150, 167, 155, 25, 100, 127, 85, 234 };
          rs.Record.ID = 1;
          rs.Record.OptInitial = 0;
          rs.Record.DtExpire = 0;
          rs.Record.UsrName = "Admin";
          rs.Record.Pwd = pwd;
          rs.Record.Access = 0x0FFFFFFFFFFFFFFFL;

          ok = rs.Insert();
          if (!ok) {
            m_status = ErrorCode.LASTEXCEPTION; m_lastExceptionMessage = m_db.GetLastError();
          }
        }
      }
      return ok;
    }

    protected override string GetErrorPT(int code) {
      return base.GetErrorPT(code);
    }

    // --------------------------- Columns -------------------------------
    /// ------------------------------------------------------------------
    /// <summary> Metodos relacionados com as colunas: Nomes das colunas,
    /// atribuição de parametros e descrição 
    /// </summary>
    /// ------------------------------------------------------------------
    public class Column : IColumn {

      /// ---------------------------------------------------------------------------------
      /// <summary> Nomes das colunas da tabela </summary>
      /// ---------------------------------------------------------------------------------
      public struct Name {
        /// <summary> ID - ID  </summary>
        public const string ID = "ID";
        /// <summary> UsrName - Nome do Utilizador  </summary>
        public const string UsrName = "UsrName";
        /// <summary> Pwd - Password Encriptada  </summary>
        public const string Pwd = "Pwd";
        /// <summary> DtExpire - Data de expiração permanente ou temporária do utilizador  </summary>
        public const string DtExpire = "DtExpire";
        /// <summary> Access - Flags de acesso a cada Modulo/Funcionalidades  </summary>
        public const string Access = "Access";
        /// <summary> OptInitial - Opção inicial  </summary>
        public const string OptInitial = "OptInitial";
      } // Name

      /// ------------------------------------------------------------------
      /// <summary> Índices das colunas da tabela </summary>
      /// ------------------------------------------------------------------
      public enum Number {
        /// <summary> Codigo de Utilizador </summary>
        ID,
        /// <summary> Nome do Utilizador </summary>
        UsrName,
        /// <summary> Password Encriptada </summary>
        Pwd,
        /// <summary> Data de expiração permanente ou temporária do utilizador </summary>
        DtExpire,
        /// <summary> Flags de acesso a cada Modulo/Funcionalidades </summary>
        Access,
        /// <summary> Opção inicial </summary>
        OptInitial
      } // Number

      /// ---------------------------------------------------------------------------------
      /// <summary> Nomes dos parametros das colunas da tabela 
      /// </summary>
      /// ---------------------------------------------------------------------------------
      public struct Param {
        /// <summary> ID </summary>
        public const string ID = "@ID";
        /// <summary> UsrName </summary>
        public const string UsrName = "@UsrName";
        /// <summary> Pwd </summary>
        public const string Pwd = "@Pwd";
        /// <summary> DtExpire </summary>
        public const string DtExpire = "@DtExpire";
        /// <summary> Access </summary>
        public const string Access = "@Access";
        /// <summary> OptInitial </summary>
        public const string OptInitial = "@OptInitial";
      } // Param

      /// ----------------------------------------------------------------------------
      /// <summary> Retorna a descrição da coluna para criar a coluna na tabela </summary>
      /// 
      /// <paramref name="column">Número da coluna</paramref>
      /// 
      /// <returns>Descrição da coluna</returns>
      /// ----------------------------------------------------------------------------
      public string GetDescription(int column) {
        switch ((Users.Column.Number)column) {
          case Users.Column.Number.ID: return String.Format("{0} BIGINT NOT NULL DEFAULT '0'", TBL.Users.Column.Name.ID);
          case Users.Column.Number.UsrName: return String.Format("{0} NVARCHAR({1}) NOT NULL", TBL.Users.Column.Name.UsrName, Users.MAXLEN_USRNAME);
          case Users.Column.Number.Pwd: return String.Format("{0} BINARY({1}) NOT NULL", TBL.Users.Column.Name.Pwd, Users.MAXLEN_USRPWD);
          case Users.Column.Number.DtExpire: return String.Format("{0} BIGINT NOT NULL DEFAULT '0'", TBL.Users.Column.Name.DtExpire);
          case Users.Column.Number.Access: return String.Format("{0} BIGINT NOT NULL DEFAULT '0'", TBL.Users.Column.Name.Access);
          case Users.Column.Number.OptInitial: return String.Format("{0} INT NOT NULL DEFAULT '0'", TBL.Users.Column.Name.OptInitial);
        }
        return null;
      }


      /// ----------------------------------------------------------------------------
      /// <summary> Retorna o parametro correspondente da coluna indicada - 
      /// <b>Users.Column.Number</b>.</summary>
      /// 
      /// <param name="columnName"> Nome da coluna na tabela </param>
      /// 
      /// <returns> Descrição do parametro </returns>
      /// ----------------------------------------------------------------------------
      public SqlCeParameter GetSqlParameter(string columnName) {

        switch (columnName) {
          case Column.Name.ID: return GetSqlParameter((int)Column.Number.ID);
          case Column.Name.UsrName: return GetSqlParameter((int)Column.Number.UsrName);
          case Column.Name.Pwd: return GetSqlParameter((int)Column.Number.Pwd);
          case Column.Name.DtExpire: return GetSqlParameter((int)Column.Number.DtExpire);
          case Column.Name.Access: return GetSqlParameter((int)Column.Number.Access);
          case Column.Name.OptInitial: return GetSqlParameter((int)Column.Number.OptInitial);
        }
        return GetSqlParameter(-1); // Vai desencadear um erro la em baixo, nao ha' indice -1
      }
      /// ----------------------------------------------------------------------------
      /// <summary> Retorna o parametro correspondente da coluna indicada - 
      /// <b>Users.Column.Number</b>.</summary>
      /// 
      /// <param name="column"> Indice da coluna na tabela </param>
      /// 
      /// <returns> Descrição do parametro </returns>
      /// ----------------------------------------------------------------------------
      public SqlCeParameter GetSqlParameter(int column) {
        switch ((Users.Column.Number)column) {
          case Users.Column.Number.ID: return new SqlCeParameter(Users.Column.Param.ID, SqlDbType.BigInt);
          case Users.Column.Number.UsrName: return new SqlCeParameter(Users.Column.Param.UsrName, SqlDbType.NVarChar, Users.MAXLEN_USRNAME);
          case Users.Column.Number.Pwd: return new SqlCeParameter(Users.Column.Param.Pwd, SqlDbType.Binary, Users.MAXLEN_USRPWD);
          case Users.Column.Number.DtExpire: return new SqlCeParameter(Users.Column.Param.DtExpire, SqlDbType.BigInt);
          case Users.Column.Number.Access: return new SqlCeParameter(Users.Column.Param.Access, SqlDbType.BigInt);
          case Users.Column.Number.OptInitial: return new SqlCeParameter(Users.Column.Param.OptInitial, SqlDbType.Int);
        }
        return null;
      }
    } // Class Column

    /// ---------------------------------------------------------------------------------
    /// <summary>
    ///   Flags do modo de acesso
    ///   Bits de 0 a 15: Controlam acesso ao separadores
    ///   Bits de 16 a 63: Controlam acesso a botões e funcionalidades
    /// </summary>
    /// ---------------------------------------------------------------------------------
    public enum FlagsAcc : short {
      // Separador Menu Principal FrmMenu
      TabDocumentos           = 0,  // 0000000000000000000000000000000000000000000000000000000000000001
      TabCCorrente            = 1,  // 0000000000000000000000000000000000000000000000000000000000000010
      TabArtigos              = 2,  // 0000000000000000000000000000000000000000000000000000000000000100
      TabTerceiros            = 3,  // 0000000000000000000000000000000000000000000000000000000000001000
      TabTabelas              = 4,  // 0000000000000000000000000000000000000000000000000000000000010000
      TabImpresao             = 5,  // 0000000000000000000000000000000000000000000000000000000000100000
      TabUtil                 = 6,  // 0000000000000000000000000000000000000000000000000000000001000000

      // Descarga Documentos FrmDownloadDocClientes
      Doc_GE                  = 7,  // 0000000000000000000000000000000000000000000000000000000010000000
      Doc_GV                  = 8,  // 0000000000000000000000000000000000000000000000000000000100000000
      Doc_GS                  = 9,  // 0000000000000000000000000000000000000000000000000000001000000000
      Doc_GF                  = 10, // 0000000000000000000000000000000000000000000000000000010000000000
      Doc_GC                  = 11, // 0000000000000000000000000000000000000000000000000000100000000000

      // Conta Corrente FrmConsultarContaCorrenteCliente
      CC_GA                   = 12, // 0000000000000000000000000000000000000000000000000001000000000000
      CC_GB                   = 13, // 0000000000000000000000000000000000000000000000000010000000000000
      CC_GC                   = 14, // 0000000000000000000000000000000000000000000000000100000000000000
      CC_GD                   = 15, // 0000000000000000000000000000000000000000000000001000000000000000

      // Utilitarios FrmMenu
      Util_BtnConfig          = 16, // 0000000000000000000000000000000000000000000000010000000000000000
      Util_BtnSync            = 17, // 0000000000000000000000000000000000000000000000100000000000000000
      Util_BtnDevice          = 18, // 0000000000000000000000000000000000000000000001000000000000000000
      Util_BtnDatabase        = 19, // 0000000000000000000000000000000000000000000010000000000000000000
      Util_BtnUser            = 20, // 0000000000000000000000000000000000000000000100000000000000000000
      Util_BtnStockControl    = 21, // 0000000000000000000000000000000000000000001000000000000000000000
    
      // Impressão FrmMenu
      Print_BtnDocs           = 22, // 0000000000000000000000000000000000000000010000000000000000000000
      Print_BtnCC             = 23, // 0000000000000000000000000000000000000000100000000000000000000000
      Print_BtnArt            = 24, // 0000000000000000000000000000000000000001000000000000000000000000
      Print_BtnTerc           = 25, // 0000000000000000000000000000000000000010000000000000000000000000

      // Tabelas FrmMenu
      Tables_BtnMpag          = 26,  // 0000000000000000000000000000000000000100000000000000000000000000
      Tables_BtnCPag          = 27,  // 0000000000000000000000000000000000001000000000000000000000000000
      Tables_BtnMExp          = 28,  // 0000000000000000000000000000000000010000000000000000000000000000
      Tables_BtnDoc           = 29,  // 0000000000000000000000000000000000100000000000000000000000000000
      Tables_BtnCC            = 30,  // 0000000000000000000000000000000001000000000000000000000000000000
      Tables_BtnCDU           = 31,  // 0000000000000000000000000000000010000000000000000000000000000000
      Tables_BtnTipoLista     = 32,  // 0000000000000000000000000000000100000000000000000000000000000000
      Tables_BtnTipoSituacao  = 33,  // 0000000000000000000000000000001000000000000000000000000000000000
      Tables_BtnMRegF         = 34,  // 0000000000000000000000000000010000000000000000000000000000000000

      // Artigos FrmDownloadArtigos
      Art_BtnListArt          = 35,  // 0000000000000000000000000000100000000000000000000000000000000000

      // Terceiros  FrmDownloadClientes
      Terc_BtnListTerc        = 36,  // 0000000000000000000000000001000000000000000000000000000000000000

      // Reservas 37 a 56
      Reserva11               = 37,  // 0000000000000000000000000010000000000000000000000000000000000000
      Reserva12               = 38,  // 0000000000000000000000000100000000000000000000000000000000000000
      Reserva13               = 39,  // 0000000000000000000000001000000000000000000000000000000000000000
      Reserva14               = 40,  // 0000000000000000000000010000000000000000000000000000000000000000
      Reserva15               = 41,  // 0000000000000000000000100000000000000000000000000000000000000000
      Reserva16               = 42,  // 0000000000000000000001000000000000000000000000000000000000000000
      Reserva17               = 43,  // 0000000000000000000010000000000000000000000000000000000000000000
      Reserva18               = 44,  // 0000000000000000000100000000000000000000000000000000000000000000
      Reserva19               = 45,  // 0000000000000000001000000000000000000000000000000000000000000000
      Reserva20               = 46,  // 0000000000000000010000000000000000000000000000000000000000000000
      Reserva21               = 47,  // 0000000000000000100000000000000000000000000000000000000000000000
      Reserva22               = 48,  // 0000000000000001000000000000000000000000000000000000000000000000
      Reserva23               = 49,  // 0000000000000010000000000000000000000000000000000000000000000000
      Reserva24               = 50,  // 0000000000000100000000000000000000000000000000000000000000000000
      Reserva25               = 51,  // 0000000000001000000000000000000000000000000000000000000000000000
      Reserva26               = 52,  // 0000000000010000000000000000000000000000000000000000000000000000
      Reserva27               = 53,  // 0000000000100000000000000000000000000000000000000000000000000000
      Reserva28               = 54,  // 0000000001000000000000000000000000000000000000000000000000000000
      Reserva29               = 55,  // 0000000010000000000000000000000000000000000000000000000000000000
      Reserva30               = 56   // 0000000100000000000000000000000000000000000000000000000000000000

    } // FlagsAcc

    /// <summary> Indices de chaves primárias e secundárias </summary>
    /// ---------------------------------------------------------------------------------
    public struct Key {
      public const string PK = "PK_TBL_Users";
      public const string UserName = "IX_UsrName";
    } // Key

    /// -------------------------------------------------------------------------
    /// <summary> CONSTANTES PARA CONTROLO DE VERSÕES PARA ACTUALIZAÇÃO 
    /// DAS TABELAS. Cada tabela inicia na versão 1.</summary>
    /// -------------------------------------------------------------------------
    public enum Version : short {
      /// <summary> Última versão </summary>
      Last = 0
    } // Version

  } // Class
} // Namespace
