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
  /// Document type table; a type's code is its key and also drives the debit/credit checks below.
  /// </summary>
  public class TBLTpDocPoc : TBLBase
  {
    // public:
    #region class Col
    /// <summary>Colunas da tabela</summary>
    public class Col
    {
      public const string TpDocPoc = "TpDocPoc";
      public const string Design = "Design";
      public const string Flags = "Flags";
      public const string UltimoNr = "UltNr";
      public const string FormDef = "FormDef";
      public const string NrVias = "NrVias";
    }
    #endregion

    #region enums
    /// <summary>
    /// Ordinals follow the order of Fields in Init. Form is the index of the column named FormDef.
    /// </summary>
    public enum ECol : int { TpDocPoc = 0, Design, Flags, UltNr, Form, NrVias }
    /// <summary>
    /// Values are bit positions within Flags, not masks; e.g. AutoExport = 3 means mask 8.
    /// </summary>
    public enum DFlags : int
    {
      GetLanBelsaVia = 0,    // [0000 0000 0000 0001]
      MovAutomatica = 1,    // [0000 0000 0000 0010]
      NotFreqUsed   = 2,    // [0000 0000 0000 0100]
      AutoExport    = 3,    // [0000 0000 0000 1000]
      Reserva04 = 4,
      Reserva05 = 5,
      Reserva06 = 6,
      Reserva07 = 7,
      Reserva08 = 8,
      Reserva09 = 9,
      Reserva10 = 10,
      Reserva11 = 11,
      Reserva12 = 12,
      Reserva13 = 13,
      Reserva14 = 14,
      Reserva15 = 15
    }
    #endregion
   
    // private:
    private const int MAX_COLUMNS = 6;   // número de colunas da tabela
    /// <summary>
    /// Shared limit for both Design and FormDef; ERR_MSG reports one length for both.
    /// </summary>
    public const short MAXLEN_DESIGN = 32;

    public const string NAME = "TBL_TpDocPoc";
    // Primary Keys
    public const string IX_PK = "PK_" + TBLTpDocPoc.NAME;
    public enum ERR : short
    {
      MAXLEN_DESIGN,
     }
    public static string ERR_MSG(ERR code)
    {
      switch (code)
      {
        case ERR.MAXLEN_DESIGN: return "O tamanho máximo da designação e formulário é " + TBLTpDocPoc.MAXLEN_DESIGN;
        default: throw new ArgumentException("Código de erro indefinido.");
      }
    }
    public TBLTpDocPoc() : base(TBLTpDocPoc.NAME, MAX_COLUMNS) { }

    // cons: Cria uma intância da classe e depois é necessario chamar o Init para inicializar a classe
    //       Dependendo do tipo de construtor já não é necessario depois chamar o init.
    public TBLTpDocPoc(BD_Base db) : base(TBLTpDocPoc.NAME, MAX_COLUMNS)
    {
      Init(db);
    }

    // cons: Construtor (standard na maior da classes) que:
    //         . Inicializa arrays associados a tabela com os Nomes e Tipos dos parâmetros SQL e da BD
    //         . Inicializa arrays com os valores de dados
    public override void Init(BD_Base db)
    {
      m_db = db;

      Field f = new Field("TpDocPoc", "TBL_TpDocPocTpDocPoc", SqlDbType.BigInt);
      
      // The key is also marked as indexed.
      f.IsPkey = true; f.IsIdx = true; f.ExtensiveType = string.Format("{0} BIGINT NOT NULL", f.Name);
      Fields[(int)ECol.TpDocPoc] = f;

      f = new Field("Design", "TBL_TpDocPocDesign", SqlDbType.NVarChar); 
      f.Size = TBLTpDocPoc.MAXLEN_DESIGN; f.ExtensiveType = string.Format("{0} NVARCHAR({1})", f.Name, f.Size);
      Fields[(int)ECol.Design] = f;

      f = new Field("Flags", "TBL_TpDocPocFlags", SqlDbType.BigInt);
      f.ExtensiveType = string.Format("{0} BIGINT NOT NULL DEFAULT '{1}'", f.Name, 0);
      Fields[(int)ECol.Flags] = f;

      f = new Field("UltNr", "TBL_TpDocPocUltNr", SqlDbType.BigInt);
      f.ExtensiveType = string.Format("{0} BIGINT NOT NULL DEFAULT '{1}'", f.Name, 0);
      Fields[(int)ECol.UltNr] = f;

      f = new Field("FormDef", "TBL_TpDocPocFormDef", SqlDbType.NVarChar);
      f.Size = TBLTpDocPoc.MAXLEN_DESIGN; f.ExtensiveType = string.Format("{0} NVARCHAR({1})", f.Name, f.Size);
      Fields[(int)ECol.Form] = f;

      f = new Field("NrVias", "TBL_TpDocPocNrVias", SqlDbType.BigInt);
      f.ExtensiveType = string.Format("{0} BIGINT NOT NULL DEFAULT '{1}'", f.Name, 0);
      Fields[(int)ECol.NrVias] = f;
      
      AddParameters();
      ResetFields();
    }

    // cons: Coloca os valores dos campos a zero. É chamada pelo procedimento Init e deve ser usado em todas as tabelas
    public override void ResetFields()
    {
      TpDocPoc = 0;
      Design = string.Empty;
      // Flags is a BIGINT column but this property works as short. Values set through Record are
      // written as long.
      Flags = 0;
      UltNr = 0;
      FormDef = string.Empty;
      NrVias = 0;
    }

    #region properties
    public long TpDocPoc
    {
      get { return (long)Fields[(int)ECol.TpDocPoc].Value; }
      set { Fields[(int)ECol.TpDocPoc].Value = value; }
    }

    public string Design
    {
      get { return (string)Fields[(int)ECol.Design].Value; }
      set { Fields[(int)ECol.Design].Value = value; }
    }
    
    public short Flags
    {
      get { return (short)Fields[(int)ECol.Flags].Value; }
      set { Fields[(int)ECol.Flags].Value = value; }
    }

    public long UltNr
    {
      get { return (long)Fields[(int)ECol.UltNr].Value; }
      set { Fields[(int)ECol.UltNr].Value = value; }
    }

    public string FormDef
    {
      get { return (string)Fields[(int)ECol.Form].Value; }
      set { Fields[(int)ECol.Form].Value = value; }
    }

    public short NrVias
    {
      get { return (short)Fields[(int)ECol.NrVias].Value; }
      set { Fields[(int)ECol.NrVias].Value = value; }
    }
    #endregion

    /// <summary> Esta tabela não tem alterações por versão da BD </summary>
    /// <param name="V"> Versão da BD </param>
    /// <returns> TRUE </returns>
    public override bool UpdateDBToVersion(CtrlDbVersion.DB_VERSION V)
    {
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
      #region get/set properties
      public long Flags
      {
        get { object o = m_r[(int)ECol.Flags]; return (o != DBNull.Value) ? Convert.ToInt64(o) : 0; }
        set { m_r.SetValue((int)ECol.Flags, value); }
      }

      public string Design
      {
        get { object o = m_r[(int)ECol.Design]; return (o != DBNull.Value) ? Convert.ToString(o) : string.Empty; }
        set
        {          
          // Null passes the check; only strings longer than MAXLEN_DESIGN are refused, before
          // anything is written to the row.
          if (value != null && value.Length > TBLTpDocPoc.MAXLEN_DESIGN)
            throw new ArgumentOutOfRangeException(TBLTpDocPoc.ERR_MSG(TBLTpDocPoc.ERR.MAXLEN_DESIGN));
          m_r.SetValue((int)ECol.Design, value);
        }
      }

      public string Formulario
      {
        get { object o = m_r[(int)ECol.Form]; return (o != DBNull.Value) ? Convert.ToString(o) : string.Empty; }
        set
        {
          if (value != null && value.Length > TBLTpDocPoc.MAXLEN_DESIGN)
            throw new ArgumentOutOfRangeException(TBLTpDocPoc.ERR_MSG(TBLTpDocPoc.ERR.MAXLEN_DESIGN));
          m_r.SetValue((int)ECol.Form, value);
        }
      }

      public long TpDocPoc
      {
        get { object o = m_r[(int)ECol.TpDocPoc]; return (o != DBNull.Value) ? Convert.ToInt64(o) : 0; }
        set { m_r.SetValue((int)ECol.TpDocPoc, value); }
      }
      
      public long UltimoNr
      {
        get { object o = m_r[(int)ECol.UltNr]; return (o != DBNull.Value) ? Convert.ToInt64(o) : 0; }
        set { m_r.SetValue((int)ECol.UltNr, value); }
      }

      public long NrVias
      {
        get { object o = m_r[(int)ECol.NrVias]; return (o != DBNull.Value) ? Convert.ToInt64(o) : 0; }
        set { m_r.SetValue((int)ECol.NrVias, value); }
      }

      public string TpDocPocSt
      {
        // The code is cast to uint, so only the low 32 bits of the key are used.
        get { return DocTpDocPoc.Code((uint)TpDocPoc); }
      }
      #endregion

      #region flags
      /// <summary> Verifica se a Flag GetLanBelsaVia está activado </summary>
      /// <returns> TRUE se estiver activado </returns>
      public bool ImportFromBelsaVia()
      {
        // Bit 0 of Flags. A stored Flags of 5 (binary 101) has this bit and NotFreqUsed set.
        return MUtil.GetBit((ulong)Flags, (ushort)DFlags.GetLanBelsaVia);
      }

      /// <summary> Coloca a Flag GetLanBelsaVia a on/off </summary>
      /// <param name="on"> TRUE Activa / FALSE Desactiva </param>
      public void SetImportFromBelsaVia(bool on)
      {
        // Read, change one bit, write back, so the other flag bits are kept.
        ulong uflags = (ulong)this.Flags;
        MUtil.SetBit(ref uflags, (ushort)DFlags.GetLanBelsaVia, on);
        this.Flags = (long)uflags;
      }

      /// <summary> Verifica se a Flag MovAutomatica está activado </summary>
      /// <returns> TRUE se estiver activado </returns>
      public bool MovAutomatica()
      {
        return MUtil.GetBit((ulong)Flags, (ushort)DFlags.MovAutomatica);
      }

      /// <summary> Coloca a Flag MovAutomatica a on/off </summary>
      /// <param name="on"> TRUE Activa / FALSE Desactiva </param>
      public void SetMovAutomatica(bool on)
      {
        ulong uflags = (ulong)this.Flags;
        MUtil.SetBit(ref uflags, (ushort)DFlags.MovAutomatica, on);
        this.Flags = (long)uflags;
      }

      /// <summary> Verifica se o Tipo de Documento é de DÉBITO de Cliente </summary>
      /// <returns> TRUE se for um documento de débito de CLIENTE </returns>
      public bool IsDebitoCli()
      {
        return DocumPoc.IsDebitoCli((uint)this.TpDocPoc);
      }

      /// <summary> Verifica se o Tipo de Documento é de DÉBITO de Fornecedor </summary>
      /// <returns> TRUE se for um documento de débito de FORNECEDOR </returns>
      public bool IsDebitoFor()
      {
        return DocumPoc.IsDebitoFor((uint)this.TpDocPoc);
      }

      /// <summary> Verifica se o Tipo de Documento é de CRÉDITO a Cliente </summary>
      /// <returns> TRUE se for um documento de crédito a CLIENTE </returns>
      public bool IsCreditoCli()
      {
        return DocumPoc.IsCreditoCli((uint)TpDocPoc);
      }

      /// <summary> Verifica se o Tipo de Documento é de CRÉDITO a Fornecedor </summary>
      /// <returns> TRUE se for um documento de crédito a FORNECEDOR </returns>
      public bool IsCreditoFor()
      {
        return DocumPoc.IsCreditoFor((uint)TpDocPoc);
      }

      /// <summary> Verifica se o Tipo de Documento está na lista de não utilizados frequentemente </summary>
      /// <returns> TRUE se o documento não for utilizado frequentemente </returns>
      public bool IsNotFreqUsed()
      {
        return MUtil.GetBit((ulong)Flags, (ushort)DFlags.NotFreqUsed);
      }

      /// <summary> Coloca a Flag NotFreqUsed a on/off </summary>
      /// <param name="on"> TRUE Activa / FALSE Desactiva </param>
      public void SetNotFreqUsed(bool on)
      {
        ulong uflags = (ulong)this.Flags;
        MUtil.SetBit(ref uflags, (ushort)DFlags.NotFreqUsed, on);
        this.Flags = (long)uflags;
      }

      /// <summary> Verifica se o Tipo de Documento é de autoexportação </summary>
      /// <returns> TRUE se for de autoexportação </returns>
      public bool IsAutoExport()
      {
        return MUtil.GetBit((ulong)Flags, (ushort)DFlags.AutoExport);
      }

      /// <summary> Coloca a Flag AutoExport a on/off </summary>
      /// <param name="on"> TRUE Activa / FALSE Desactiva </param>
      public void SetAutoExport(bool on)
      {
        ulong uflags = (ulong)this.Flags;
        MUtil.SetBit(ref uflags, (ushort)DFlags.AutoExport, on);
        this.Flags = (long)uflags;
      }
      #endregion

      /// <summary>
      /// Held only in memory; no column is bound to it.
      /// </summary>
      public string DataLct { get; set; }
    }
    #endregion

  }//end class
}
