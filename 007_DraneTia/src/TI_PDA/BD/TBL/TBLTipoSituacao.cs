/*
 * Defines the TBL_TipoSituacao table: three columns, their SQL definitions and the schema steps
 * per database version. Init builds one Field per column in the ECol slots and then resets the
 * values. The table's properties read and write those Field values. Record reads and writes a data
 * row by column position, and RecordEx copies a Record's three values into plain fields and back.
 */
using System;
using System.Data;
using TI_PDA.Util;

namespace TI_PDA.BD.TBL {
  #region TBLTipoSituacao
  // situações especiais que são mantidas localmente nos campos da tabela TBL_ContasCorrentes
  public class TBLTipoSituacao : TBLBase {
    #region Constantes_definidas_na_classe
    /// <summary>
    /// Passed to the base constructor as the column count; it must equal the number of ECol
    /// members.
    /// </summary>
    private const int MAX_COLUMNS = 3; // number of columns in table
    public const string NAME = "TBL_TipoSituacao"; // table name
    public const string IX_PK = ("PK_" + NAME); // PK index name

    /// <summary>
    /// Used both in the column definition created by CreateTable and in the V17 ALTER statement, so
    /// both get the same length.
    /// </summary>
    public const short MAXLEN_NOMETIPOSIT = 100;
    #endregion

    #region Enumerados_definidos_na_classe
    // colunas da tabela TBL_TipoSituacao
    public enum ECol {
      TipoSituacao,
      Accao,
      NomeTipoSit
    };

    // acções associadas a cada situação
    public enum EAccao {
      /// <summary>
      /// Stored in the Accao column as a short; Normal (0) matches the column's DEFAULT '0' and the
      /// value set by ResetFields.
      /// </summary>
      Normal = 0,
      RegistoInativo = 1,
      PlafondConfirmado = 2,
      PlafondRigoroso = 3,
      ContaConfirmada = 4,
      ContaEmAlerta = 5,
      ContaCortada = 6,
      ContaEmContencioso = 7
    };
    #endregion

    #region Construtores/Destrutores_da_classe
    public TBLTipoSituacao()
      : base(NAME, MAX_COLUMNS) {
    }

    /// <summary>
    /// The parameterless constructor leaves Init to the caller; this one runs it right away with
    /// the given database.
    /// </summary>
    public TBLTipoSituacao(BD_Base db)
      : base(NAME, MAX_COLUMNS) {
      Init(db);
    }
    #endregion

    #region Inicializacoes_da_classe
    /// <summary>
    /// Fields slots are indexed by ECol, so each Field goes into the slot of its own enum member.
    /// AddParameters runs only after all three are set.
    /// </summary>
    public override void Init(BD_Base db) {
      m_db = db;

      // TipoSituacao
      Field f = new Field(Col.TipoSituacao, NAME + Col.TipoSituacao, SqlDbType.SmallInt);
      f.IsPkey = true;
      // TipoSituacao is the only primary-key column.
      f.ExtensiveType = string.Format("{0} SMALLINT NOT NULL", f.Name);
      Fields[(int)ECol.TipoSituacao] = f;

      // Accao
      f = new Field(Col.Accao, NAME + Col.Accao, SqlDbType.SmallInt);
      f.ExtensiveType = string.Format("{0} SMALLINT NOT NULL DEFAULT '0'", f.Name);
      Fields[(int)ECol.Accao] = f;

      // NomeTipoSit
      f = new Field(Col.NomeTipoSit, NAME + Col.NomeTipoSit, SqlDbType.NVarChar);
      f.ExtensiveType = string.Format("{0} NVARCHAR({1}) NOT NULL", f.Name, MAXLEN_NOMETIPOSIT);
      Fields[(int)ECol.NomeTipoSit] = f;

      this.AddParameters();
      this.ResetFields();
    }

    public override void ResetFields() {
      TipoSituacao = 0;
      Accao = (short)EAccao.Normal;
      NomeTipoSit = string.Empty;
    }
    #endregion

    #region Propriedades

    /// <summary>
    /// Returns null for a DBNull value, whereas Record.NomeTipoSit returns an empty string in that
    /// case.
    /// </summary>
    public string NomeTipoSit {
      get {
        object o = this.Fields[(int)ECol.NomeTipoSit].Value;
        if (o != DBNull.Value)
          return ((string)(o));
        return null;
      }
      set {
        Fields[(int)ECol.NomeTipoSit].Value = value;
      }
    }

    public short TipoSituacao {
      get {
        return ((short)(Fields[(int)ECol.TipoSituacao].Value));
      }
      set {
        Fields[(int)ECol.TipoSituacao].Value = value;
      }
    }

    public short Accao {
      get {
        return ((short)(Fields[(int)ECol.Accao].Value));
      }
      set {
        Fields[(int)ECol.Accao].Value = value;
      }
    }
    #endregion

    #region UpdateDBToVersion
    // * This method MUST be always present
    // Return true if ok, else false. Put error msg on ErrMsg.
    public override bool UpdateDBToVersion(CtrlDbVersion.DB_VERSION V) {
      string sSQL = null;
      int ret = -1;

      // V0 needs no work and returns true. V7 creates the table and V17 widens NomeTipoSit. Any
      // other version is reported as success with nothing done.
      switch (V) {
        case CtrlDbVersion.DB_VERSION.V0:
          return true;
        case CtrlDbVersion.DB_VERSION.V7: // creation
          // CreateTable's bool is mapped to 0 or -1 so both branches share the same failure check.
          ret = CreateTable() ? 0 : -1;
          if (ret != 0)
            ErrMsg = m_db.ErrMsg;
          return (ret == 0);
        case CtrlDbVersion.DB_VERSION.V17:
          // Uses MAXLEN_NOMETIPOSIT (100), so the column becomes NVARCHAR(100).
          sSQL = string.Format("ALTER TABLE {0} ALTER COLUMN {1} NVARCHAR({2});", NAME, Col.NomeTipoSit, MAXLEN_NOMETIPOSIT);
          // Any nonzero result is treated as failure, and the database's error text is copied to
          // ErrMsg.
          ret = m_db.ExecNonQuery(sSQL);
          if (ret != 0)
            ErrMsg = m_db.ErrMsg;
          return (ret == 0);
      }
      return true; // false se erro
    } // UpdateDBToVersion
    #endregion

    #region Estruturas

    // records desta tabela - ex à classe Record (para simplificar o seu manuseamento)
    public class RecordEx {
      public Int16 TipoSituacao;
      public Int16 Accao;
      public string NomeTipoSit;

      // construtor
      public RecordEx(TBLTipoSituacao.Record r) {
        TipoSituacao = r.TipoSituacao;
        Accao = r.Accao;
        NomeTipoSit = r.NomeTipoSit;
      }

      // construtor
      public RecordEx() {
        NomeTipoSit = string.Empty;
      }

      /// <summary>
      /// The reverse of the Record constructor: writes the three values back into the given row.
      /// </summary>
      public void GetData(TBLTipoSituacao.Record r) {
        r.TipoSituacao = TipoSituacao;
        r.Accao = Accao;
        r.NomeTipoSit = NomeTipoSit;

        return;
      }
    }

    // nomes das colunas desta tabela
    public class Col {
      public const string TipoSituacao = "TipoSituacao";
      public const string Accao = "Accao";
      public const string NomeTipoSit = "NomeTipoSit";
    }

    // class record
    public class Record : IRecord {
      /// <summary>
      /// Columns are read by position: 0 TipoSituacao, 1 Accao, 2 NomeTipoSit, the same order as
      /// ECol.
      /// </summary>
      private IDataRecordEx m_r;

      public Record(IDataRecordEx r) {
        m_r = r;
      }

      // TipoSituacao
      public Int16 TipoSituacao {
        get {
          object r = m_r[0];
          if (r != DBNull.Value)
            return Convert.ToInt16(r);
          // A null numeric column reads as 0, which for Accao is EAccao.Normal.
          return 0;
        }
        set {
          m_r.SetValue(0, value);
        }
      }

      // Accao
      public Int16 Accao {
        get {
          object r = m_r[1];
          if (r != DBNull.Value)
            return Convert.ToInt16(r);
          return 0;
        }
        set {
          m_r.SetValue(1, value);
        }
      }

      // NomeTipoSit
      public string NomeTipoSit {
        get {
          object r = m_r[2];
          if (r != DBNull.Value)
            return Convert.ToString(r);
          return string.Empty;
        }
        set {
          m_r.SetValue(2, value);
        }
      }

    }
    #endregion

  }
  #endregion
}
