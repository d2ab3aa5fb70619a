using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.SqlServerCe;
using System.Data.Common;
using System.Data.SqlTypes;
using TI_PDA.Util;

namespace TI_PDA.BD.TBL
{
  /// <summary>
  /// Stores named remote queries with their argument count and argument labels.
  /// </summary>
  public class TBLRemoteQry : TBLBase
  {
// public:
    #region class Col
    /// <summary>Colunas da tabela</summary>
    public class Col
    {
      public const string QryID = "QryID";
      public const string NrArgs = "NrArgs";
      public const string Name = "Name";
      public const string Labels = "Labels";
      public const string Qry = "Qry";
    }
    #endregion

    #region enums
    public enum ECol : int { QryID = 0, NrArgs, Name, Labels, Qry }
    #endregion

// private:
    private const int MAX_COLUMNS = 5;   // número de colunas da tabela
    /// <summary>
    /// Query text and labels may hold up to 1000 characters each; Name is limited to 32.
    /// </summary>
    public const short MAXLEN_QUERY = 1000;
    public const short MAXLEN_ARGSNAME = 1000;
    public const short MAXLEN_DESIGN = 32;
    public const short MAXLEN_SVC = 50;

    public const string NAME = "TBL_RemoteQry";
    // Primary Keys
    public const string IX_PK = "PK_" + TBLRemoteQry.NAME;
    public enum ERR : short
    {
      /// <summary>
      /// ERR_MSG returns a message for each of these codes.
      /// </summary>
      MAXLEN_QUERY,
      MAXLEN_ARGSNAME,
      MAXLEN_DESIGN,
      MAXLEN_SVC,
    }
    public static string ERR_MSG(ERR code)
    {
      switch (code)
      {
        case ERR.MAXLEN_QUERY: return "O tamanho máximo da query é " + TBLRemoteQry.MAXLEN_QUERY;
        case ERR.MAXLEN_ARGSNAME: return "O tamanho máximo dos nomes dos argumentos é " + TBLRemoteQry.MAXLEN_ARGSNAME;
        case ERR.MAXLEN_DESIGN: return "O tamanho máximo da designação é " + TBLRemoteQry.MAXLEN_DESIGN;
        case ERR.MAXLEN_SVC: return "O tamanho máximo da string serviço é " + TBLRemoteQry.MAXLEN_SVC;
        default: throw new ArgumentException("Código de erro indefinido.");
      }
    }
    public TBLRemoteQry() : base(TBLRemoteQry.NAME, MAX_COLUMNS) { }

    // cons: Cria uma intância da classe e depois é necessario chamar o Init para inicializar a classe
    //       Dependendo do tipo de construtor já não é necessario depois chamar o init.
    public TBLRemoteQry(BD_Base db) : base(TBLRemoteQry.NAME, MAX_COLUMNS)
    {
      Init(db);
    }

    // cons: Construtor (standard na maior da classes) que:
    //         . Inicializa arrays associados a tabela com os Nomes e Tipos dos parâmetros SQL e da BD
    //         . Inicializa arrays com os valores de dados
    public override void Init(BD_Base db)
    {
      m_db = db;

      Field f = new Field("QryID", "TBL_RemoteQryQryID", SqlDbType.BigInt);
      f.IsPkey = true; f.ExtensiveType = string.Format("{0} BIGINT NOT NULL", f.Name);
      Fields[(int)ECol.QryID] = f;

      f = new Field("NrArgs", "TBL_RemoteQryNrArgs", SqlDbType.SmallInt);
      f.ExtensiveType = string.Format("{0} SMALLINT NOT NULL DEFAULT '{1}'", f.Name, 0);
      Fields[(int)ECol.NrArgs] = f;

      f = new Field("Name", "TBL_RemoteQryName", SqlDbType.NVarChar); f.Size = TBLRemoteQry.MAXLEN_DESIGN;
      f.ExtensiveType = string.Format("{0} NVARCHAR({1}) NOT NULL", f.Name, f.Size);
      Fields[(int)ECol.Name] = f;

      f = new Field("Labels", "TBL_RemoteQryLabels", SqlDbType.NVarChar); f.Size = TBLRemoteQry.MAXLEN_ARGSNAME;
      f.ExtensiveType = string.Format("{0} NVARCHAR({1})", f.Name, f.Size);
      Fields[(int)ECol.Labels] = f;

      f = new Field("Qry", "TBL_RemoteQryQry", SqlDbType.NVarChar); f.Size = TBLRemoteQry.MAXLEN_QUERY;
      f.ExtensiveType = string.Format("{0} NVARCHAR({1}) NOT NULL", f.Name, f.Size);
      Fields[(int)ECol.Qry] = f;

      AddParameters();
      ResetFields();
    }

    // cons: Coloca os valores dos campos a zero. É chamada pelo procedimento Init e deve ser usado em todas as tabelas
    public override void ResetFields()
    {
      QryID = 0;
      NrArgs = 0;
      Name = string.Empty;
      Labels = string.Empty;
      Qry = string.Empty;
    }

    #region properties
    public long QryID
    {
      get { return (long)Fields[(int)ECol.QryID].Value; }
      set { Fields[(int)ECol.QryID].Value = value; }
    }

    public short NrArgs
    {
      get { return (short)Fields[(int)ECol.NrArgs].Value; }
      set { Fields[(int)ECol.NrArgs].Value = value; }
    }

    public string Name
    {
      get { return (string)Fields[(int)ECol.Name].Value; }
      set { Fields[(int)ECol.Name].Value = value; }
    }

    public string Labels
    {
      get { return (string)Fields[(int)ECol.Labels].Value; }
      set { Fields[(int)ECol.Labels].Value = value; }
    }

    public string Qry
    {
      get { return (string)Fields[(int)ECol.Qry].Value; }
      set { Fields[(int)ECol.Qry].Value = value; }
    }

    #endregion

    /// <summary>
    /// Permite actualizar tabela de versão execuando a alteração correspondente na base de dados e nas tabelas relacionadas onde existam
    ///   alterações relativas à versão
    /// </summary>
    /// <param name="V"> Versão da BD </param>
    /// <returns> TRUE com sucesso, FALSE insucesso </returns>
    public override bool UpdateDBToVersion(CtrlDbVersion.DB_VERSION V)
    {
      string qry = null;
      int err = -1;
      switch (V)
      {
        case CtrlDbVersion.DB_VERSION.V0: break;
        case CtrlDbVersion.DB_VERSION.V12:
          err = CreateTable() ? 0 : -1;
          if (err != 0)
          {
            ErrMsg = m_db.ErrMsg;
          }
          return (err == 0);
        case CtrlDbVersion.DB_VERSION.V13:
          // Apaga a tabela
          qry = string.Format("DROP TABLE {0};", TBLRemoteQry.NAME);
          // Recreation runs only if the drop returned 0; if either step fails, ErrMsg takes the
          // database message.
          err = m_db.ExecNonQuery(qry);

          // Recria a tabela
          if (err == 0)
          {
            err = CreateTable() ? 0 : -1;
          }
          if (err != 0)
          {
            ErrMsg = m_db.ErrMsg;
          }
          return (err == 0);
        default:
          return true;
      }
      return true;
    }

// Classe para manusear registos desta tabela
    #region class Record
    public class Record : IRecord
    {
      private IDataRecordEx m_r;    // linha da tabela
      public Record(IDataRecordEx r)
      {
        m_r = r;
      }
      /// <summary>
      /// m_r is never set here, so these setters dereference a null row.
      /// </summary>
      public Record()
      {        
        QryID = 0;
        NrArgs = 0;
        Name = string.Empty;
        Labels = string.Empty;
        Qry = string.Empty;
      }

      #region get/set properties
      public long QryID
      {
        get { object o = m_r[(int)ECol.QryID]; return (o != DBNull.Value) ? Convert.ToInt64(o) : 0; }
        set { m_r.SetValue((int)ECol.QryID, value); }
      }

      public short NrArgs
      {
        get { object o = m_r[(int)ECol.NrArgs]; return (o != DBNull.Value) ? Convert.ToInt16(o) : (short)0; }
        set { m_r.SetValue((int)ECol.NrArgs, value); }
      }

      public string Name
      {
        get { object o = m_r[(int)ECol.Name]; return (o != DBNull.Value) ? Convert.ToString(o) : string.Empty; }
        set { m_r.SetValue((int)ECol.Name, value); }
      }

      public string Labels
      {
        get { object o = m_r[(int)ECol.Labels]; return (o != DBNull.Value) ? Convert.ToString(o) : string.Empty; }
        set { m_r.SetValue((int)ECol.Labels, value); }
      }

      public string Qry
      {
        get { object o = m_r[(int)ECol.Qry]; return (o != DBNull.Value) ? Convert.ToString(o) : string.Empty; }
        set { m_r.SetValue((int)ECol.Qry, value); }
      }
      #endregion
    };
    #endregion

  }//end class
}
