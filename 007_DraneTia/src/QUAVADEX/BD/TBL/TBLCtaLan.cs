/*
 * Describes one SQL Server Compact table: its column definitions, the SQL for its indexes, foreign
 * keys and version upgrades, and typed access to row values. Init fills the base class Fields
 * array with one Field per column, in the same order as ECol, and the typed properties read and
 * write those Field values. Record reads and writes a live row through an IDataRecordEx by ECol
 * ordinal, and negates positive amounts when the row's TpDocPoc is a credit type. RecordEx is a
 * detached copy that moves values to and from a Record. UpdateDBToVersion, QryFK and QryIDX run or
 * return the SQL that brings a database file to the current schema.
 */
using System;
using System.Data;
using System.Data.SqlServerCe;
using System.Text;

namespace QUAVADEX.BD.TBL
{
  public class TBLCtaLan : TBLBase
  {
	  /// <summary>
	  /// Shared by every DECIMAL column in the CREATE and ALTER statements: DECIMAL(15,5) holds up
	  /// to 10 digits before the point and 5 after it.
	  /// </summary>
	  public const byte PRECISION = 15;
	  public const byte SCALE = 5;

    /// <summary>
    /// Must equal the number of ECol members and the number of Fields slots that Init fills, which
    /// are indices 0 to 14.
    /// </summary>
    private const int MAX_COLUMNS = 15;
    /// <summary>
    /// Ordinal of each column in a row; Record indexes the row with these values, so their order
    /// must match the Fields indices in Init and the column order of the rows it reads.
    /// </summary>
    public enum ECol : int
    { 
      AI_Lct = 0,
      AI_Terc,       
      DtLct,         
      DtLimite,      
      TpDocPoc,      
      NrDoc,         
      SaldoDoc,      
      DocSaldado,    
      AI_Reg,        
      ValLct ,        
      Ref ,           
      Obs,            
      ValLctReg,
      DocEnviado,
      Flags
    } ;
    /// <summary>
    /// Builds the message text for a validation code, quoting the current length limit; a code with
    /// no case throws ArgumentException.
    /// </summary>
    public static string ERR_MSG(ERR code)
    {
      switch (code)
      {        
        case ERR.MAXLEN_OBS: return "O tamanho máximo da observação é " + MAXLEN_OBS;         
        case ERR.MAXLEN_REF: return "O tamanho máximo da referência é " + MAXLEN_REF;         
        default: throw new System.ArgumentException("Código de erro indefinido.");
      }
    }
    /// <summary>
    /// These limits are shared by the Obs and Ref setters, which truncate longer strings, and by
    /// the NVARCHAR sizes in Init and UpdateDBToVersion.
    /// </summary>
    public const short MAXLEN_OBS = 1000;
    public const short MAXLEN_REF = 16;
    
    public enum ERR : short
    {
      MAXLEN_OBS = 0,
      MAXLEN_REF = 1,
    };
    public enum eDocEnviado : short { FALSE = 0, TRUE = 1, PEND = 2 };
    
#region ------------------------------------------------------ INDEXES AND TABLE
    public const string NAME = "TBL_CtaLan";
    public const string IX_PK = "PK_TBL_CtaLan";

    /// <summary>
    /// The strings are the names used when the indexes are created; IX_DocEnviadoTpDocNrDoc is
    /// created both by QryIDX and by the V2 upgrade.
    /// </summary>
    public const string IX_TpDocPocNrDoc = "IX_TpDocPocNrDoc";
    public const string IX_Conta = "IX_AI_TercDtLctAI_Lct";
    public const string IX_AI_RegAI_Lct = "IX_AI_RegAI_Lct";
    public const string IX_DtVenc = "IX_DocSaldadoDtLimiteTpDocPocNrDoc";
    public const string IX_DocNaoSaldado = "IX_AI_TercDocSaldadoTpDocPocNrDoc";
    public const string IX_DocEnviadoTpDocNrDoc = "IX_DocEnviadoTpDocPocNrDoc";
#endregion ------------------------------------------------- INDEXES AND TABLE

    /// <summary>
    /// Builds the table description without columns; Init must run before any field property is
    /// used, since every property indexes Fields.
    /// </summary>
    public TBLCtaLan()
      : base(NAME, MAX_COLUMNS)
    {

    }

    public TBLCtaLan(BD_Base db)
      : base(NAME, MAX_COLUMNS)
    {
      Init(db);
    }

    /// <summary>
    /// Fills Fields with one Field per column, at the same index as its ECol member, then calls
    /// AddParameters and gives every writable field its zero value. ExtensiveType holds the column
    /// clause used in table DDL.
    /// </summary>
    public override void Init(BD_Base db)
    {
      m_db = db;

      // AI_Lct is the identity primary key, so it has no setter and is skipped by ResetFields and
      // RecordEx.GetData.
      Field f = new Field("AI_Lct", "TBL_CtaLanAI_Lct");
      f.IsPkey = true;
      f.IsAI = true;
      f.ExtensiveType = string.Format("{0} BIGINT IDENTITY", f.Name);
      Fields[0] = f;

      f = new Field("AI_Terc", "TBL_CtaLanAI_Terc");
	    f.ExtensiveType = string.Format("{0} BIGINT NOT NULL DEFAULT '0'", f.Name);
	    Fields[1] = f;
	    f = new Field("DtLct", "TBL_CtaLanDtLct");
	    f.ExtensiveType = string.Format("{0} BIGINT NOT NULL DEFAULT '0'", f.Name);
	    Fields[2] = f;
	    f = new Field("DtLimite", "TBL_CtaLanDtLimite");
	    f.ExtensiveType = string.Format("{0} BIGINT NOT NULL DEFAULT '0'", f.Name);
	    Fields[3] = f;
	    f = new Field("TpDocPoc", "TBL_CtaLanTpDocPoc");
	    f.ExtensiveType = string.Format("{0} BIGINT NOT NULL DEFAULT '0'", f.Name);
	    Fields[4] = f;
	    f = new Field("NrDoc", "TBL_CtaLanNrDoc");
	    f.ExtensiveType = string.Format("{0} BIGINT NOT NULL DEFAULT '0'", f.Name);
	    Fields[5] = f;
	    // Amount columns carry precision and scale on the Field as well as in the DDL text, both
	    // taken from PRECISION and SCALE.
	    f = new Field("SaldoDoc", "TBL_CtaLanSaldoDoc", SqlDbType.Decimal);
      f.Precision = PRECISION;
      f.Scale = SCALE;
      f.ExtensiveType = string.Format("{0} DECIMAL({1},{2}) NOT NULL DEFAULT '0'", f.Name, f.Precision, f.Scale);
	    Fields[6] = f;
	    f = new Field("DocSaldado", "TBL_CtaLanDocSaldado", SqlDbType.SmallInt);
	    f.ExtensiveType = string.Format("{0} SMALLINT NOT NULL DEFAULT '0'", f.Name);
	    Fields[7] = f;
	    f = new Field("AI_Reg", "TBL_CtaLanAI_Reg");
	    f.ExtensiveType = string.Format("{0} BIGINT NOT NULL DEFAULT '0'", f.Name);
	    Fields[8] = f;
	    f = new Field("ValLct", "TBL_CtaLanValLct", SqlDbType.Decimal);
      f.Precision = PRECISION;
      f.Scale = SCALE;
      f.ExtensiveType = string.Format("{0} DECIMAL({1},{2}) NOT NULL DEFAULT '0'", f.Name, f.Precision, f.Scale);
	    Fields[9] = f;
	    // Ref and Obs are the only columns declared without NOT NULL or a default.
	    f = new Field("Ref", "TBL_CtaLanRef", SqlDbType.NVarChar);
      f.Size = MAXLEN_REF;
      f.ExtensiveType = string.Format("{0} NVARCHAR({1})", f.Name, f.Size);
	    Fields[10] = f;
	    f = new Field("Obs", "TBL_CtaLanObs", SqlDbType.NVarChar);
      f.Size = TBLCtaLan.MAXLEN_OBS;
      f.ExtensiveType = string.Format("{0} NVARCHAR({1})", f.Name, f.Size);
	    Fields[11] = f;
	    f = new Field("ValLctReg", "TBL_CtaLanValLctReg", SqlDbType.Decimal);
      f.Precision = PRECISION;
      f.Scale = SCALE;
      f.ExtensiveType = string.Format("{0} DECIMAL({1},{2}) NOT NULL DEFAULT '0'", f.Name, f.Precision, f.Scale);
	    Fields[12] = f;
	    f = new Field("DocEnviado", "TBL_CtaLanDocEnviado", SqlDbType.SmallInt);
	    f.ExtensiveType = string.Format("{0} SMALLINT NOT NULL DEFAULT '0'", f.Name);
	    Fields[13] = f;
	    f = new Field("Flags", "TBL_CtaLanFlags", SqlDbType.SmallInt);
	    f.ExtensiveType = string.Format("{0} SMALLINT NOT NULL DEFAULT '0'", f.Name);
	    Fields[14] = f;

	    AddParameters();
      // ResetFields writes through the typed setters, so every slot must already hold its Field by
      // this point.
      ResetFields();
    }

	  /// <summary>
	  /// Assigns through the typed properties so each zero is boxed as the column's own type (long,
	  /// decimal or short), which the direct casts in the getters require.
	  /// </summary>
	  public override void ResetFields()
    {
	    AI_Terc = 0;
	    DtLct = 0;
	    DtLimite = 0;
	    TpDocPoc = 0;
	    NrDoc = 0;
	    SaldoDoc = 0;
	    DocSaldado = 0;
	    AI_Reg = 0;
	    ValLct = 0;
	    Ref = "";
	    Obs = "";
	    ValLctReg = 0;
	    DocEnviado = 0;
	    Flags = 0;
    }

    /// <summary>
    /// Getters unbox with a direct cast, so Fields[i].Value must hold exactly that type; a boxed
    /// int in a long slot would throw InvalidCastException.
    /// </summary>
    public long AI_Lct { get { return (long) Fields[0].Value; } }
    public long AI_Terc
    {
	    get { return (long) Fields[1].Value; }
	    set { Fields[1].Value = value; }
    }

    public long DtLct
    {
	    get { return (long) Fields[2].Value; }
	    set { Fields[2].Value = value; }
    }

    public long DtLimite
    {
	    get { return (long) Fields[3].Value; }
	    set { Fields[3].Value = value; }
    }

    public long TpDocPoc
    {
	    get { return (long) Fields[4].Value; }
	    set { Fields[4].Value = value; }
    }

    public long NrDoc
    {
	    get { return (long) Fields[5].Value; }
	    set { Fields[5].Value = value; }
    }

    public decimal SaldoDoc
    {
	    get { return (decimal) Fields[6].Value; }
	    set { Fields[6].Value = value; }
    }

    public short DocSaldado
    {
	    get { return (short) Fields[7].Value; }
	    set { Fields[7].Value = value; }
    }

    public long AI_Reg
    {
	    get { return (long) Fields[8].Value; }
	    set { Fields[8].Value = value; }
    }

    public decimal ValLct
    {
	    get { return (decimal) Fields[9].Value; }
	    set { Fields[9].Value = value; }
    }

    /// <summary>
    /// Longer values are cut to MAXLEN_REF characters: a 20-character string keeps its first 16.
    /// Null and empty values are stored as given.
    /// </summary>
    public string Ref
    {
	    get { return (string) Fields[10].Value; }
	    set
      {
        if( !string.IsNullOrEmpty(value) && value.Length > MAXLEN_REF)        
        {
          value = value.Substring(0, MAXLEN_REF);
        }
        Fields[10].Value = value;
      }
    }

    /// <summary>
    /// Same truncation with MAXLEN_OBS, so text beyond 1000 characters is dropped.
    /// </summary>
    public string Obs
    {
	    get { return (string) Fields[11].Value; }
	    set 
        {
          if (!string.IsNullOrEmpty(value) && value.Length > TBLCtaLan.MAXLEN_OBS)
          {
            value = value.Substring(0, TBLCtaLan.MAXLEN_OBS);
          }
          Fields[11].Value = value; 
        }
    }

    public decimal ValLctReg
    {
	    get { return (decimal) Fields[12].Value; }
	    set { Fields[12].Value = value; }
    }

	  public short DocEnviado
	  {
	    get { return (short) Fields[13].Value; }
	    set { Fields[13].Value = value; }
    }

	  public short Flags
	  {
	    get { return (short) Fields[14].Value; }
	    set { Fields[14].Value = value; }
    }



    /// <summary>
    /// Applies the schema change for one version step and returns whether it succeeded; on failure
    /// the database's error text is copied to ErrMsg. A version without a case changes nothing and
    /// returns true.
    /// </summary>
    public override bool UpdateDBToVersion( CtrlDbVersion.DB_VERSION V )
    {
      string Qry = null;
      // Starts as failure; each executed statement overwrites it, and 0 from ExecNonQuery is the
      // only value treated as success.
      int err = -1;

      switch( V )
      {
        // V1 adds ValLctReg with the same precision, scale and default as the other amount
        // columns.
        case CtrlDbVersion.DB_VERSION.V1: 
          {
            Qry = string.Format("ALTER TABLE {0} ADD COLUMN {1} DECIMAL({2},{3}) NOT NULL DEFAULT '0';", 
              NAME, "ValLctReg", TBLCtaLan.PRECISION, TBLCtaLan.SCALE);
            err = m_db.ExecNonQuery(Qry);
            if (err != 0)     
              this.ErrMsg = m_db.ErrMsg;
            return (err == 0);
          }

        case CtrlDbVersion.DB_VERSION.V2:
          {
            Qry = string.Format("ALTER TABLE {0} ADD COLUMN {1} SMALLINT NOT NULL DEFAULT '0';",
              NAME, "DocEnviado");
            err = m_db.ExecNonQuery(Qry);
            if (err == 0)     
            {
              Qry = string.Format("ALTER TABLE {0} ADD COLUMN {1} SMALLINT NOT NULL DEFAULT '0';",
                NAME, "Flags");
              err = m_db.ExecNonQuery(Qry);
            }
            // Each later statement runs only while err is still 0, so the first failure stops the
            // chain and its error is the one reported; statements that already ran stay applied.
            if (err == 0)     // add index
            {
              // Same index definition as in QryIDX, so an upgraded file and a newly created one
              // end up with the same index.
              Qry = this.QryCreateIDX(IX_DocEnviadoTpDocNrDoc, true, new string[] { "DocEnviado", "TpDocPoc", "NrDoc" });
              err = m_db.ExecNonQuery(Qry);
            } 
            if (err != 0)     
              this.ErrMsg = m_db.ErrMsg;
            return (err == 0);
          }

        case CtrlDbVersion.DB_VERSION.V9:
          {

            // Sets each amount column to DECIMAL(15,5) NOT NULL and then sets its default to 0 in
            // a separate statement, one column after another.
            Qry = string.Format("ALTER TABLE {0} ALTER COLUMN {1} DECIMAL({2},{3}) NOT NULL;",
              NAME, "SaldoDoc", TBLCtaLan.PRECISION, TBLCtaLan.SCALE);
            err = m_db.ExecNonQuery(Qry);
            if (err == 0)     
            {
              Qry = string.Format("ALTER TABLE {0} ALTER COLUMN {1} SET DEFAULT '0';", NAME, "SaldoDoc");
              err = m_db.ExecNonQuery(Qry);
            }

            if (err == 0)
            {
              Qry = string.Format("ALTER TABLE {0} ALTER COLUMN {1} DECIMAL({2},{3}) NOT NULL;",
                NAME, "ValLct", TBLCtaLan.PRECISION, TBLCtaLan.SCALE);
              err = m_db.ExecNonQuery(Qry);
            }
            if (err == 0)
            {
              Qry = string.Format("ALTER TABLE {0} ALTER COLUMN {1} SET DEFAULT '0';", NAME, "ValLct");
              err = m_db.ExecNonQuery(Qry);
            }

            if (err == 0)
            {
              Qry = string.Format("ALTER TABLE {0} ALTER COLUMN {1} DECIMAL({2},{3}) NOT NULL;",
                NAME, "ValLctReg", TBLCtaLan.PRECISION, TBLCtaLan.SCALE);
              err = m_db.ExecNonQuery(Qry);
            }
            if (err == 0)
            {
              Qry = string.Format("ALTER TABLE {0} ALTER COLUMN {1} SET DEFAULT '0';", NAME, "ValLctReg");
              err = m_db.ExecNonQuery(Qry);
            }
            
            if (err != 0)     
              this.ErrMsg = m_db.ErrMsg;
            return (err == 0);
          }

        case CtrlDbVersion.DB_VERSION.V15:
          {
            // V15 sets Obs to NVARCHAR(40); V23 later sets it to MAXLEN_OBS, so a file upgraded
            // through both steps ends with room for 1000 characters.
            Qry = string.Format("ALTER TABLE {0} ALTER COLUMN {1} NVARCHAR({2});",
                                NAME, "Obs", 40);
            err = m_db.ExecNonQuery(Qry);
            if (err != 0)
              this.ErrMsg = m_db.ErrMsg;
            return (err == 0);
          }

        case CtrlDbVersion.DB_VERSION.V23:
          {
            Qry = string.Format("ALTER TABLE {0} ALTER COLUMN {1} NVARCHAR({2});",
                                NAME, "Obs", TBLCtaLan.MAXLEN_OBS);
            err = m_db.ExecNonQuery(Qry);
            if (err != 0)
              this.ErrMsg = m_db.ErrMsg;
            return (err == 0);
          }
      }

      return true;
    }


    /// <summary>
    /// Returns two constraint statements: AI_Terc references TBLTerc and TpDocPoc references
    /// TBLTpDocPoc, both cascading deletes and key updates into this table. Without a column list,
    /// REFERENCES points to the primary key of the referenced table.
    /// </summary>
    protected override string[] QryFK()
    {
      string[] r = new string[2];

      // 30 is only the initial capacity; the builder grows to fit the full statement.
      System.Text.StringBuilder ct = new StringBuilder(30);
      ct.AppendFormat("ALTER TABLE {0} ADD CONSTRAINT FK_{1} FOREIGN KEY({1}) ", NAME, "AI_Terc");
      ct.AppendFormat("REFERENCES {0} ON DELETE CASCADE ON UPDATE CASCADE;", TBLTerc.NAME);

      StringBuilder cc = new StringBuilder(30);
      cc.AppendFormat("ALTER TABLE {0} ADD CONSTRAINT FK_{1} FOREIGN KEY({1}) ", NAME, "TpDocPoc");
      cc.AppendFormat("REFERENCES {0} ON DELETE CASCADE ON UPDATE CASCADE;", TBLTpDocPoc.NAME);

      r[0] = ct.ToString();
      r[1] = cc.ToString();
      return r;
    }

    /// <summary>
    /// Returns one index statement per index, each with true and its key columns in order; IX_Conta
    /// orders the rows of one AI_Terc by DtLct and then AI_Lct.
    /// </summary>
    protected override string[] QryIDX()
    {
      return new string[]{ this.QryCreateIDX(IX_TpDocPocNrDoc,true,
                                             new string[]{"TpDocPoc","NrDoc"}),
                           this.QryCreateIDX(IX_AI_RegAI_Lct,true,
                                             new string[]{"AI_Reg","AI_Lct"}),
                           this.QryCreateIDX(IX_Conta,true,
                                             new string[]{"AI_Terc","DtLct","AI_Lct"}),
                           this.QryCreateIDX(IX_DtVenc,true,
                                             new string[]{"DocSaldado","DtLimite","TpDocPoc","NrDoc"}),
                           this.QryCreateIDX(IX_DocNaoSaldado,true,
                                             new string[]{"AI_Terc","DocSaldado","TpDocPoc","NrDoc"}),
                           this.QryCreateIDX(IX_DocEnviadoTpDocNrDoc, true,
                                             new string[]{"DocEnviado","TpDocPoc","NrDoc"})                                                                                      
      
      };

    }


    /// <summary>
    /// Detached copy of one row in plain fields, independent of any open result set; its fields
    /// mirror ECol one for one.
    /// </summary>
    public class RecordEx
    {
	    public long AI_Lct;
	    public long AI_Terc;
	    public long DtLct;
	    public long DtLimite;
	    public long TpDocPoc;
	    public long NrDoc;
	    public decimal SaldoDoc;
	    public short DocSaldado;
	    public long AI_Reg;
	    public decimal ValLct;
	    public string Ref;
	    public string Obs;
	    public decimal ValLctReg;
      public short DocEnviado;
      public short Flags;

      /// <summary>
      /// Text fields start as empty strings, matching what Record's getters return for a DBNull
      /// column.
      /// </summary>
      public RecordEx() 
      {
        AI_Lct = 0;
        AI_Terc = 0;
        DtLct = 0;
        DtLimite = 0;
        TpDocPoc = 0;
        NrDoc = 0;
        SaldoDoc = 0;
        DocSaldado = 0;
        AI_Reg = 0;
        ValLct = 0;
        Ref = string.Empty;
        Obs = string.Empty;
        ValLctReg = 0;
        DocEnviado = 0;
        Flags = 0;
      }

      /// <summary>
      /// Copies every column, including AI_Lct, through Record's getters, so DBNull columns arrive
      /// as 0 or empty.
      /// </summary>
      public RecordEx(Record r) 
      {
        AI_Lct = r.AI_Lct;
        AI_Terc = r.AI_Terc;
        DtLct = r.DtLct;
        DtLimite = r.DtLimite;
        TpDocPoc = r.TpDocPoc;
        NrDoc = r.NrDoc;
        SaldoDoc = r.SaldoDoc;
        DocSaldado = r.DocSaldado;
        AI_Reg = r.AI_Reg;
        ValLct = r.ValLct;
        Ref = r.Ref;
        Obs = r.Obs;
        ValLctReg = r.ValLctReg;
        DocEnviado = r.DocEnviado;
        Flags = r.Flags;
        }

      /// <summary>
      /// Writes every column except AI_Lct back into r. TpDocPoc is written before SaldoDoc and
      /// ValLct, so their setters test the new document type when deciding the sign; writing it
      /// later would test the type the row held before.
      /// </summary>
      public void GetData( Record r)
      {
        r.AI_Terc = AI_Terc;      
        r.DtLct = DtLct;          
        r.DtLimite = DtLimite;    
        r.TpDocPoc = TpDocPoc;    
        r.NrDoc = NrDoc;          
        r.SaldoDoc = SaldoDoc;    
        r.DocSaldado = DocSaldado;
        r.AI_Reg = AI_Reg;        
        r.ValLct = ValLct;        
        r.Ref = Ref;              
        r.Obs = Obs;              
        r.ValLctReg = ValLctReg;  
        r.DocEnviado = DocEnviado;
        r.Flags = Flags;          
        }

      }


    /// <summary>
    /// Live view of one row: getters read m_r by ECol ordinal and map DBNull to 0 or empty, setters
    /// call SetValue on the same ordinal, and only the four auto properties at the end are held in
    /// this object.
    /// </summary>
    public class Record : IRecord
    {
      IDataRecordEx m_r;

      public Record(IDataRecordEx r)
      {
        m_r = r;
      }

      /// <summary>
      /// Both tests use the TpDocPoc currently in the row, read through the getter below.
      /// </summary>
      public bool IsCredito()
      {
        return DocTpDocPoc.IsCredito(TpDocPoc);
      }

      public bool IsDebito()
      {
        return DocTpDocPoc.IsDebito(TpDocPoc);
      }


      public long AI_Lct
      {
        get
        {
          // Convert.ToInt64 accepts any numeric provider type, so the column value need not arrive
          // as a long.
          object o = m_r[(int)ECol.AI_Lct];
          if (o != DBNull.Value)
            return Convert.ToInt64(o);
          else
            return 0;
        }
        set { m_r.SetValue((int)ECol.AI_Lct, value); }

      }
      public long AI_Terc
      {
        get
        {
          object o = m_r[(int)ECol.AI_Terc];
          if (o != DBNull.Value)
            return Convert.ToInt64(o);
          else
            return 0;
        }

        set { m_r.SetValue((int)ECol.AI_Terc, value); }
      }
      
      public long DtLct
      {
        get
        {
          object o = m_r[(int)ECol.DtLct];
          if (o != DBNull.Value)
            return Convert.ToInt64(o);
          else
            return 0;
        }

        set { m_r.SetValue((int)ECol.DtLct, value); }      
      }

      public long DtLimite
      {
        get
        {
          object o = m_r[(int)ECol.DtLimite];
          if (o != DBNull.Value)
            return Convert.ToInt64(o);
          else
            return 0;
        }

        set { m_r.SetValue((int)ECol.DtLimite, value); }
      }

      public long TpDocPoc
      {
        get
        {
          object o = m_r[(int)ECol.TpDocPoc];
          if (o != DBNull.Value)
            return Convert.ToInt64(o);
          else
            return 0;


        }
        set { m_r.SetValue((int)ECol.TpDocPoc, value); }
      }



      public long NrDoc
      {
        get
        {
          object o = m_r[(int)ECol.NrDoc];
          if (o != DBNull.Value)
            return Convert.ToInt64(o);
          else
            return 0;
        }
        set { m_r.SetValue((int)ECol.NrDoc, value); }

      }
      public decimal SaldoDoc
      {
        get
        {
          object o = m_r[(int)ECol.SaldoDoc];
          if (o != DBNull.Value)
            return Convert.ToDecimal(o);
          else
            return 0;
        }
        // A positive amount on a credit type is stored negated: 100 becomes -100, while -100, zero
        // and amounts on other types are stored unchanged. IsCredito reads TpDocPoc from the row,
        // so TpDocPoc must be set first.
        set 
        {
          if (IsCredito() && value > 0)           
            value *= -1;
          
          m_r.SetValue((int)ECol.SaldoDoc, value); }

      }
      public short DocSaldado
      {
        get
        {
          object o = m_r[(int)ECol.DocSaldado];
          if (o != DBNull.Value)
            return Convert.ToInt16(o);
          else
            return 0;
        }
        set { m_r.SetValue((int)ECol.DocSaldado, value); }                   
      }

      public long AI_Reg
      {
        get
        {
          object o = m_r[(int)ECol.AI_Reg];
          if (o != DBNull.Value)
            return Convert.ToInt64(o);
          else
            return 0;
        }
        set { m_r.SetValue((int)ECol.AI_Reg, value); }                 
      }

      /// <summary>
      /// Writes the same signed value to ValLct and SaldoDoc, so a credit type given 50 stores -50
      /// in both; the ValLct property writes only its own column.
      /// </summary>
      public decimal ValLctInternal
      {
        get
        {
          object o = m_r[(int)ECol.ValLct];
          if (o != DBNull.Value)
            return Convert.ToDecimal(o);
          else
            return 0;
        }

        set 
        {
          if( IsCredito() && value > 0 )
            value *= -1;

          m_r.SetValue((int)ECol.ValLct, value);
          m_r.SetValue((int)ECol.SaldoDoc, value); 
        }
      }

      public decimal ValLct
      {
        get
        {
          object o = m_r[(int)ECol.ValLct];
          if (o != DBNull.Value)
            return Convert.ToDecimal(o);
          else
            return 0;
        }

        set 
        {
          if( IsCredito() && value > 0 )
            value *= -1;
          
          m_r.SetValue((int)ECol.ValLct, value); 
        }
      }

      public string Ref
      {
        get
        {

          // A plain null, which UpdateRecord returns for an empty SqlString column, also passes
          // this test; Convert.ToString turns it into an empty string.
          object o = m_r[(int)ECol.Ref];
          if (o != DBNull.Value)
            return Convert.ToString(o);
          else
            return string.Empty;
        }
        set { m_r.SetValue((int)ECol.Ref, value); }       
      }

      public string Obs
      {
        get
        {
          object o = m_r[(int)ECol.Obs];
          if (o != DBNull.Value)
            return Convert.ToString(o);
          else
            return string.Empty;
        }
        set { m_r.SetValue((int)ECol.Obs, value); }                 
      }

      public decimal ValLctReg
      {
        get
        {
          object o = m_r[(int)ECol.ValLctReg];
          if (o != DBNull.Value)
            return Convert.ToDecimal(o);
          else
            return 0;
        }
        // ValLctReg is stored as given, without the credit sign rule.
        set { m_r.SetValue((int)ECol.ValLctReg, value); }                  
      }
      public short DocEnviado
      {
        get
        {
          object o = m_r[(int)ECol.DocEnviado];
          if (o != DBNull.Value)
            return Convert.ToInt16(o);
          else
            return 0;
        }
        set { m_r.SetValue((int)ECol.DocEnviado, value); }                   
      }

      public short Flags
      {
        get
        {
          object o = m_r[(int)ECol.Flags];
          if (o != DBNull.Value)
            return Convert.ToInt16(o);
          else
            return 0;
        }
        set { m_r.SetValue((int)ECol.Flags, value); }                   
      }

      /// <summary>
      /// These are not backed by m_r: the values live only on this wrapper and are never written to
      /// the row.
      /// </summary>
      public long NrFor { get; set; }
      public long NrCli { get; set; }
      public long NrTerc { get; set; }
      public string Design { get; set; }  
    }

    // O mesmo que ECol, so que com string em vez de int. Usado para nas queries
    public class Col
    {
      /// <summary>
      /// Each string equals the column name given in Init, so a renamed column must change here
      /// too.
      /// </summary>
      public const string AI_Lct = "AI_Lct";
      public const string AI_Terc = "AI_Terc";
      public const string DtLct = "DtLct";
      public const string DtLimite = "DtLimite";
      public const string TpDocPoc = "TpDocPoc";
      public const string NrDoc = "NrDoc";
      public const string SaldoDoc = "SaldoDoc";
      public const string DocSaldado = "DocSaldado";
      public const string AI_Reg = "AI_Reg";
      public const string ValLct = "ValLct";
      public const string Ref = "Ref";
      public const string Obs = "Obs";
      public const string ValLctReg = "ValLctReg";
      public const string DocEnviado = "DocEnviado";
      public const string Flags = "Flags";
    }

    /// <summary>
    /// Equality key for a row by TpDocPoc and NrDoc, the same pair that IX_TpDocPocNrDoc indexes.
    /// </summary>
    public class RKey :IEquatable<RKey>
    {
      private long mTpDoc;
      private long mNrDoc;

      public RKey( long tpdoc, long nrdoc )
      {
        mTpDoc = tpdoc;
        mNrDoc = nrdoc;
      }

      /// <summary>
      /// Both values must match: (1, 5) equals (1, 5) but not (1, 6).
      /// </summary>
      public bool Equals( RKey other )
      {
        return ( mTpDoc == other.mTpDoc && mNrDoc == other.mNrDoc );
      }
    }
  }

  

   
  

}
