using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.SqlServerCe;
using System.Data.Common;
using System.Data.SqlTypes;
using System.Text;
using TI_PDA.Util;
using TI_PDA.Error;
using DraneTia.Ctrl;

namespace TI_PDA.BD.TBL
{
  /// <summary>
  /// Table of customer list entries, keyed by list number (NrTabl) and customer (AI_Terc), with
  /// Position giving the entry's place in the list.
  /// </summary>
  public class TBLListCli : TBLBase
  {
// public:
    #region class Col
    /// <summary>Colunas da tabela</summary>
    public class Col
    {
      public const string NrTabl = "NrTabl";
      public const string AI_Terc = "AI_Terc";
      public const string Position = "Position";
    }
    #endregion

    #region class Record
    /// <summary>
    /// Typed view over one loaded row; reads map DBNull to zero, so a missing value and a stored
    /// zero look the same.
    /// </summary>
    public class Record : IRecord
    {
      private IDataRecordEx m_r;    // linha da tabela

      public Record(IDataRecordEx r)
      {
        m_r = r;
      }

      public short NrTabl
      {
        get { object o = m_r[(int)ECol.NrTabl]; return (o != DBNull.Value) ? Convert.ToInt16(o) : (short)0; }
        set { m_r.SetValue((int)ECol.NrTabl, value); }
      }
      public long AI_Terc
      {
        get { object o = m_r[(int)ECol.AI_Terc]; return (o != DBNull.Value) ? Convert.ToInt64(o) : 0; }
        set { m_r.SetValue((int)ECol.AI_Terc, value); }
      }
      public int Position
      {
        get { object o = m_r[(int)ECol.Position]; return (o != DBNull.Value) ? Convert.ToInt32(o) : 0; }
        set { m_r.SetValue((int)ECol.Position, value); }
      }
    }
    #endregion

    #region class RecordEx
    /// <summary>Estrutura de 1 registo</summary>
    public class RecordEx
    {
      /// <summary>
      /// Only NrTabl, AI_Terc and Position are written by Insert and Update; NrCli and NrFil are
      /// carried along but never stored here.
      /// </summary>
      public short NrTabl;
      public long AI_Terc;
      public int Position;
      public long NrCli;      // Número cliente
      public short NrFil;     // Número filial

      public RecordEx()
      {
        NrTabl = 0;
        AI_Terc = 0;
        Position = 0;
        NrCli = 0;
        NrFil = 0;
      }
    }
    #endregion

    #region class Enums
    /// <summary>
    /// Ordinals must match the order the fields are placed into Fields in Init and the column order
    /// of the loaded rows.
    /// </summary>
    public enum ECol : int { NrTabl = 0, AI_Terc, Position };
    #endregion Enums

    /// <summary>
    /// Must equal the number of ECol members, since Fields is sized by it.
    /// </summary>
    private const int MAX_COLUMNS = 3;   // número de colunas da tabela

    public const string NAME = "ListCli";
    // Primary Keys
    public const string IX_PK = "PK_" + TBLListCli.NAME;

    public TBLListCli() : base(TBLListCli.NAME, MAX_COLUMNS) { }

    // cons: Cria uma intância da classe e depois é necessario chamar o Init para inicializar a classe
    //       Dependendo do tipo de construtor já não é necessario depois chamar o init.
    public TBLListCli(BD_Base db) : base(TBLListCli.NAME, MAX_COLUMNS)
    {
      Init(db);
    }

    // cons: Construtor (standard na maior da classes) que:
    //         . Inicializa arrays associados a tabela com os Nomes e Tipos dos parâmetros SQL e da BD
    //         . Inicializa arrays com os valores de dados
    public override void Init(BD_Base db)
    {
      m_db = db;

      // NrTabl and AI_Terc together form the primary key, so one customer appears at most once per
      // list.
      Field f = new Field("NrTabl", "ListCliNrTabl", SqlDbType.SmallInt);
      f.IsPkey = true; f.ExtensiveType = string.Format("{0} SMALLINT NOT NULL", f.Name);
      Fields[(int)ECol.NrTabl] = f;

      f = new Field("AI_Terc", "ListCliAI_Terc", SqlDbType.BigInt);
      f.IsPkey = true; f.ExtensiveType = string.Format("{0} BIGINT NOT NULL", f.Name);
      Fields[(int)ECol.AI_Terc] = f;

      f = new Field("Position", "ListCliPosition", SqlDbType.Int);
      // Position defaults to 0 when an insert leaves it out.
      f.ExtensiveType = string.Format("{0} INT NOT NULL DEFAULT '{1}'", f.Name, 0);
      Fields[(int)ECol.Position] = f;

      AddParameters();
      ResetFields();
    }

    // cons: Coloca os valores dos campos a zero. É chamada pelo procedimento Init e deve ser usado em todas as tabelas
    public override void ResetFields()
    {
      NrTabl = 0;
      AI_Terc = 0;
      Position = 0;
    }

    #region properties
    public short NrTabl
    {
      get { return (short)Fields[(int)ECol.NrTabl].Value; }
      set { Fields[(int)ECol.NrTabl].Value = value; }
    }
    public long AI_Terc
    {
      get { return (long)Fields[(int)ECol.AI_Terc].Value; }
      set { Fields[(int)ECol.AI_Terc].Value = value; }
    }
    public int Position
    {
      get { return (int)Fields[(int)ECol.Position].Value; }
      set { Fields[(int)ECol.Position].Value = value; }
    }
    #endregion

    /// <summary>
    /// Permite inserir um registo na tabela
    /// </summary>
    /// <param name="rec">Linha da tabela a inserir ou dar update</param>
    /// <returns>número de registos inseridos na tabela</returns>
    public int Insert(RecordEx rec)
    {
      // Upsert: counts existing rows for the key first, then updates Position or inserts a new
      // row. The check and the write are separate statements, so they are not atomic.
      SqlCeConnection conn = m_db.Cmd.Connection;
      // Key values are formatted straight into the text; they are numeric, so no quoting is
      // involved.
      string sqlQuery = string.Format("SELECT COUNT(*) FROM {0} WHERE {1}={2} AND {3}={4};", TBLListCli.NAME,
                               Col.NrTabl, rec.NrTabl, Col.AI_Terc, rec.AI_Terc);

      SqlCeCommand cmd = new SqlCeCommand(sqlQuery, conn);
      // The count is converted to an unsigned 16-bit value; a count above 65535 would throw, but
      // the key allows at most one row.
      int iCount = Convert.ToUInt16(cmd.ExecuteScalar());

      if (iCount > 0)
        return this.Update(rec); // update

      // Inserir um novo registo            
      cmd.Parameters.AddWithValue(string.Format("@{0}", Col.NrTabl), rec.NrTabl);
      cmd.Parameters.AddWithValue(string.Format("@{0}", Col.AI_Terc), rec.AI_Terc);
      cmd.Parameters.AddWithValue(string.Format("@{0}", Col.Position), rec.Position);

      cmd.CommandText = string.Format("INSERT INTO {0} ({1},{2},{3}) VALUES(@{1},@{2},@{3});",
        TBLListCli.NAME, Col.NrTabl, Col.AI_Terc, Col.Position);

      return cmd.ExecuteNonQuery();
    }

    /// <summary>
    /// Changes only Position; the key columns appear only in the WHERE clause, so a key is never
    /// moved.
    /// </summary>
    private int Update(RecordEx rec)
    {
      SqlCeCommand cmd = new SqlCeCommand();
      cmd.Parameters.AddWithValue(string.Format("@{0}", Col.NrTabl), rec.NrTabl);
      cmd.Parameters.AddWithValue(string.Format("@{0}", Col.AI_Terc), rec.AI_Terc);
      cmd.Parameters.AddWithValue(string.Format("@{0}", Col.Position), rec.Position);

      cmd.CommandText = string.Format("UPDATE {0} SET {1}=@{1} WHERE {2}=@{2} AND {3}=@{3};",
                          TBLListCli.NAME, Col.Position, Col.NrTabl, Col.AI_Terc);
      cmd.Connection = m_db.Cmd.Connection;

      return cmd.ExecuteNonQuery();
    }

    // virtual: Virtual QryFK - Returns Forenkey queries
    protected override string[] QryFK()
    {
      // Both foreign keys cascade, so deleting or renumbering a list or a customer removes or
      // updates its entries here.
      string[] qrys = new string[2];

      System.Text.StringBuilder qryB = new StringBuilder(30);
      qryB.AppendFormat("ALTER TABLE {0} ADD CONSTRAINT FK_{1} FOREIGN KEY({1}) ", TBLListCli.NAME, Col.NrTabl);
      qryB.AppendFormat("REFERENCES {0} ON DELETE CASCADE ON UPDATE CASCADE;", "ListTablCli");

      System.Text.StringBuilder qryD = new StringBuilder(30);
      qryD.AppendFormat("ALTER TABLE {0} ADD CONSTRAINT FK_{1} FOREIGN KEY({1}) ", TBLListCli.NAME, Col.AI_Terc);
      qryD.AppendFormat("REFERENCES {0} ON DELETE CASCADE ON UPDATE CASCADE;", "TBL_Terc");
      qrys[0] = qryB.ToString();
      qrys[1] = qryD.ToString();

      return qrys;
    }

    /// <summary>
    /// The table first appears at schema V21 and is created there; every other version needs no
    /// change.
    /// </summary>
    public override bool UpdateDBToVersion(CtrlDbVersion.DB_VERSION V)
    {
      int err = -1;
      switch (V)
      {
        case CtrlDbVersion.DB_VERSION.V21:
          err = CreateTable() ? 0 : -1;
          if (err != 0)
          {
            ErrMsg = m_db.ErrMsg;
          }
          // On failure, ErrMsg holds the database's last message.
          return (err == 0);
        default:
          return true;
      }
    }

  }//end class
}
