using System;
using System.Data;

namespace TI_PDA.BD.Enum
{
  #region ETBL
  /// <summary>
  /// Implicit values from 0 in declaration order; inserting a member renumbers every one after it.
  /// </summary>
  public enum ETBL : int
  {
    Art,        // Tabela dos Artigos
    UnL,        // Tabela Unidades de Logística
    ArtAgr,     // Tabela dos Artigos Agregados
    MPag,       // Tabela meios de pagamento
    MExp,       // Tabela Moeda Expressão
    CPag,       // Tabela condições de pagamento
    TpDoc,      // Tabela dos Tipos de Documentos
    Terc,       // Tabela de Terceiros
    DocHdr,     // Tabela da Lista de Documentos
    DocLan,     // Tabela dos Documentos (Linhas)
    DocLanAgr,  // Tabela dos Documentos (Linhas Agregadas)
    CDU,        // Tabela de campos definíveis pelo utilizador
    EDiv,       // Tabela de dívidas dos Terceiros
    Users,      // Tabela dos utilizadores do sistema
    TipoSituacao, // Tabela dos tipos de situação dos documentos do sistema
    ArtGroup,     // Tabela do Grupos de artigos
    FormulaMovArtigo  //Tabela das formulas de movimentos de artigos
  };
  #endregion

  #region ErrCodes
  public enum ErrCodes : short
  {
    /// <summary>
    /// Application error codes start at 1.
    /// </summary>
    err_invalid_connPth = 1,
    err_null_pthName = 2,
    err_file_exist = 3,
    err_file_not_exist = 4,
    err_db_create = 5,
    err_db_delete = 6,
    err_value_out_of_range = 7,
    err_exec_query = 8,
    // Aqui abaixo estão os códigos de erro que existem no SQL Server Mobile
    SSCE_M_TBLEXIST = 10000,    // Table ...  already exists
    SSCE_M_TBLENOTXIST = 10001, // Object '...' not found
    SSCE_M_IDXEXIST = 10002,    // Table ... already has an index named ...
    SSCE_M_IDXNOTXIST = 10003,  // Object '...' not found in table ...
    /// <summary>
    /// The groups are not in numeric order; 25030 is listed after 25038.
    /// </summary>
    SSCE_M_NATIVE = 25000,
    SSCE_M_NULLINVALID = 25005,
    SSCE_M_KEYDUPLICATE = 25016,
    SSCE_M_NULLKEYDISALLOWED = 25022,
    SSCE_M_DISKFULL = 25037,
    SSCE_M_TEMPDISKFULL = 25038,
    SSCE_M_RI_DUPLICATEKEY = 25030,
    SSCE_M_FILENOTFOUND = 25046,
    SSCE_M_INTEGRITYVIOLATION_SLV = 25026
  };
  #endregion
}

namespace TI_PDA.BD.TBL
{
  #region IDataRecordEx
  /// <summary>
  /// Writable record: SetValue stages changes, and Update commits them.
  /// </summary>
  public interface IDataRecordEx : IDataRecord
  {
    /// <summary>Permite modificar o valor num datarecord</summary>
    /// <param name="ordinal">coluna a modificar</param>
    /// <param name="value">novo valor</param>
    void SetValue(int ordinal, object value);
    /// <summary>permite modificar vários valores num datarecord</summary>
    /// <param name="values">novos valores</param>
    int SetValues(object[] values);
    /// <summary>permite modificar com os valores realizados com SetValue</summary>
    System.Data.IDataRecord Update();
  }
  #endregion

  #region OnLoadRecord
  /// <summary> delegate que define um método de alteração dos campos antes da inserção </summary>
  public delegate void OnLoadRecord(object obj, System.ComponentModel.CancelEventArgs e);
  #endregion
}
