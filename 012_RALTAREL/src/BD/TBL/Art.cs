using System;
using System.Data;
using System.Data.SqlServerCe;
using System.Diagnostics;


namespace RALTAREL.BD.TBL {
  /// -----------------------------------------------------------------------------------
  /// <summary>
  ///   A classe Art representa a tabela <b>TBL_Art</b>
  /// </summary>
  /// -----------------------------------------------------------------------------------
  public class Art : TableObj {
    /// <summary> Número de colunas na tabela </summary>
    public const Int32 MAX_COLUMNS = (Int32)Art.Column.Number.TabCpAdicAgr + 1;

    /// <summary> Tamanho máximo do campo Design </summary>
    public const Int16 MAXLEN_DESIGN = 33;
    /// <summary> Tamanho máximo do campo CodArt </summary>
    public const Int16 MAXLEN_CODART = 18;
    /// <summary> Nome da tabela </summary>
    public const String NAME = "TBL_Art";

    /// <summary>
    /// The base class gets MAX_COLUMNS, which is TabCpAdicAgr + 1 = 11. That count holds only while
    /// TabCpAdicAgr stays the last value of Column.Number.
    /// </summary>
    public Art(DBObj db) : base(Art.NAME, Art.MAX_COLUMNS, db) { }

    // As alterações de cada versão são feitas em UpdateTable; estes passos por versão não são usados.
    protected override bool CreateConstraint(int tblversion) { throw new NotSupportedException(); }
    protected override bool AddColumn(int tblversion) { throw new NotSupportedException(); }
    protected override bool CreateIndex(int tblversion) { throw new NotSupportedException(); }

    /// --------------------------------------------------------------------------------
    /// <summary> Acrescenta a chave primária e chaves únicas na tabela </summary>
    /// --------------------------------------------------------------------------------
    protected override bool CreateConstraint() {
      // The primary key is on AI_Art alone.
      bool bOk = TableUtils.AddPK(m_db, NAME, Key.PK, Art.Column.Name.AI_Art);
      // On failure, status becomes LASTEXCEPTION and the database's last error is kept. Every step
      // in this class follows the same pattern.
      if (!bOk) { m_status = ErrorCode.LASTEXCEPTION; m_lastExceptionMessage = m_db.GetLastError(); }
      return bOk;
    }

    /// --------------------------------------------------------------------------------
    /// <summary> Acrescenta os indices na tabela </summary>
    /// --------------------------------------------------------------------------------
    protected override bool CreateIndex() {
      // Index IX_CodArt over CodArt. CreateTable builds it after the primary key.
      bool bOk = TableUtils.CreateIndex(m_db, Key.CodArt, NAME, true, Column.Name.CodArt);
      if (!bOk) { m_status = ErrorCode.LASTEXCEPTION; m_lastExceptionMessage = m_db.GetLastError(); }
      return bOk;
    }

    /// ---------------------------------------------------------------------------------
    /// <summary> Retorna a descrição dos parametros que representam as 
    /// colunas da tabela </summary>
    /// ---------------------------------------------------------------------------------
    public override SqlCeParameter[] GetSqlParameters() {
      // The array has MAX_COLUMNS slots, and the loop fills one slot for each defined Number value
      // from 0 upward. Number must stay contiguous from 0 and end at TabCpAdicAgr. A gap stops the
      // loop early and leaves null slots; an extra value past the end overruns the array.
      SqlCeParameter[] pars = new SqlCeParameter[Art.MAX_COLUMNS];
      Column column = new Column();
      for (int c = 0; Enum.IsDefined(typeof(Art.Column.Number), c); ++c)
        pars[c] = column.GetSqlParameter(c);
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
      // Column holds no fields, so a fresh instance for each call behaves the same as a shared
      // one.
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
    public override int GetTableVersion() {
      bool ok = false;
      int version = (int)Version.Last;

      // Version 1 is recognised only by the two columns it added, and both must be present.
      ok = TableUtils.ExistColumn(m_db, NAME, Column.Name.TabCpAdicArt);
      if (ok) ok = TableUtils.ExistColumn(m_db, NAME, Column.Name.TabCpAdicAgr);
      if (ok) return version;

      // A table missing either column is reported as Last - 1, which is 0 here. With Last = 1 the
      // result can never be negative, so the final return 0 is reached only if Last were 0.
      if (--version >= 0) return version;
      return  0;
    }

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
      // GetTableVersion gives 0 or 1 here.
      int tblver = GetTableVersion();

      if ((int)Version.Last == tblver)
        return true;

      // A version above Last would mean the schema is ahead of this code. The assert stops it,
      // because the loop below would otherwise do nothing and report success.
      Trace.Assert(tblver <= (int)Version.Last, "Art.UpdateTable:A versão da tabela não pode ser superior a LASTVERSION");
      bool ok = true;
      Column column = new Column();

      // Steps run in ascending order, starting just after the current version. The loop stops
      // after the first failing step, and tblver keeps the last version fully reached.
      for (int ver = tblver + 1; ver <= (int)Version.Last && ok != false; ++ver) {

        switch (ver) {
          case 0:
            tblver = ver;
            break;

          case 1:
            // Version 1 adds both columns, and tblver advances to 1 only when both adds succeed.
            ok = TableUtils.AddColumn(m_db, NAME, column.GetDescription((int)Column.Number.TabCpAdicArt));
            if (ok) ok = TableUtils.AddColumn(m_db, NAME, column.GetDescription((int)Column.Number.TabCpAdicAgr));
            if (ok) tblver = ver;
            break;
        }

      } // for ver

      // A failed step takes its message from the database's last error.
      if (!ok) {
        m_status = ErrorCode.LASTEXCEPTION; m_lastExceptionMessage = m_db.GetLastError();

      } else if (ok && tblver != (int)Version.Last) {
        // This is reached when every step succeeded but tblver never got to Last. That happens
        // when a Version value has no case in the switch, and it is reported as a failure with its
        // own message.
        ok = false;
        m_status = ErrorCode.LASTEXCEPTION;
        m_lastExceptionMessage = String.Format("Erro desconhecido ao actualizar a tabela {0} para a versão {1}.", TBL.Art.NAME, (int)Version.Last);
      }
      return ok;
    }

    /// --------------------------------------------------------------------------------
    /// <summary> Cria a tabela na base de dados </summary>
    /// --------------------------------------------------------------------------------
    public override bool CreateTable() {
      // An existing table counts as success and is left untouched. Bringing its columns up to date
      // is UpdateTable's job.
      if (TableUtils.ExistTable(m_db, NAME)) return true;

      Column column = new Column();
      // The columns are listed in Column.Number order. A new column must be added here, in Number,
      // in Name and Param, in GetDescription and in GetSqlParameter.
      bool ok = TableUtils.CreateTable(m_db, NAME,
        column.GetDescription((int)Column.Number.AI_Art),
        column.GetDescription((int)Column.Number.CodArt),
        column.GetDescription((int)Column.Number.Design),
        column.GetDescription((int)Column.Number.Flags),
        column.GetDescription((int)Column.Number.Preco),
        column.GetDescription((int)Column.Number.Qtd),
        column.GetDescription((int)Column.Number.QtdA),
        column.GetDescription((int)Column.Number.TxIVA),
        column.GetDescription((int)Column.Number.TpArt),
        column.GetDescription((int)Column.Number.TabCpAdicArt),
        column.GetDescription((int)Column.Number.TabCpAdicAgr)
      );

      if (!ok) {
        m_status = ErrorCode.LASTEXCEPTION; m_lastExceptionMessage = m_db.GetLastError();

      } else {
        // The key and the index can only be created once the table exists. If either fails, the
        // table stays created and the method returns false.
        if (ok) ok = CreateConstraint();
        if (ok) ok = CreateIndex();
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
        /// <summary> AI_Art </summary>
        public const string AI_Art = "AI_Art";
        /// <summary> Código </summary>
        public const string CodArt = "CodArt";
        /// <summary> Designação </summary>
        public const string Design = "Design";
        /// <summary> Várias flags:
        // Bit 0 - Controla numeros de série
        // Bit 1 - Controla Lotes
        // Bit 2 - Controla Data de validade
        // Bit 3 - Controlo de artigo com quantidade alternativa
        // Bit 4 - Tipo de desconto a aplicar [%|Monetário]
        // Bit 5 - Suspenso
        // Bit 6 - Controlo Principal Lote|Nº Série
        // Bit 7 - Controlo Principal Data Validade
        // Bit 8 - Reserva - 08
        // Bit 9 - Reserva - 09
        // Bit 10 - Reserva - 10
        // Bit 11 - Reserva - 11
        // Bit 12 - Reserva - 12
        // Bit 13 - Reserva - 13
        // Bit 14 - Reserva - 14
        // Bit 15 - Reserva - 15
        /// </summary>
        public const string Flags = "Flags";
        /// <summary> PVP </summary>
        public const string Preco = "Preco";
        /// <summary> Quantidade em stock </summary>
        public const string Qtd = "Qtd";
        /// <summary> Quantidade do artigo alternativo </summary>
        public const string QtdA = "QtdA";
        /// <summary> Taxa do IVA do artigo </summary>
        public const string TxIVA = "TxIVA";
        /// <summary> Tipo de artigo (principal ou alternativo) </summary>
        public const string TpArt = "TpArt";
        /// <summary> Reserva - Tabela de campos adicionais "ARTIGO"</summary>
        public const string TabCpAdicArt = "TabCpAdicArt";
        /// <summary> Reserva - Tabela de campos adicionais "AGRUPAMENTO"</summary>
        public const string TabCpAdicAgr = "TabCpAdicAgr";
      } // Name

      /// ------------------------------------------------------------------
      /// <summary> Índices das colunas da tabela </summary>
      /// ------------------------------------------------------------------
      public enum Number {
        /// <summary> AI_Art </summary>
        AI_Art,
        /// <summary> Código </summary>
        CodArt,
        /// <summary> Designação </summary>
        Design,
        /// <summary> Várias flags:
        // Bit 0 - Controla numeros de série
        // Bit 1 - Controla Lotes
        // Bit 2 - Controla Data de validade
        // Bit 3 - Controlo de artigo com quantidade alternativa
        // Bit 4 - Tipo de desconto a aplicar [%|Monetário]
        // Bit 5 - Suspenso
        // Bit 6 - Controlo Principal Lote|Nº Série
        // Bit 7 - Controlo Principal Data Validade
        // Bit 8 - Reserva - 08
        // Bit 9 - Reserva - 09
        // Bit 10 - Reserva - 10
        // Bit 11 - Reserva - 11
        // Bit 12 - Reserva - 12
        // Bit 13 - Reserva - 13
        // Bit 14 - Reserva - 14
        // Bit 15 - Reserva - 15
        /// </summary>
        Flags,
        /// <summary> PVP </summary>
        Preco,
        /// <summary> Quantidade em stock </summary>
        Qtd,
        /// <summary> Quantidade do artigo alternativo </summary>
        QtdA,
        /// <summary> Taxa do IVA do artigo </summary>
        TxIVA,
        /// <summary> Tipo de artigo (principal ou alternativo) </summary>
        TpArt,
        /// <summary> Reserva - Tabela de campos adicionais "ARTIGO" </summary>
        TabCpAdicArt,
        /// <summary> Reserva - Tabela de campos adicionais "AGRUPAMENTO" </summary>
        TabCpAdicAgr,
      } // Number

      /// ---------------------------------------------------------------------------------
      /// <summary> Nomes dos parametros das colunas da tabela 
      /// </summary>
      /// ---------------------------------------------------------------------------------
      public struct Param {
        /// <summary> AI_Art </summary>
        public const string AI_Art = "@AI_Art";
        /// <summary> Código </summary>
        public const string CodArt = "@CodArt";
        /// <summary> Designação </summary>
        public const string Design = "@Design";
        /// <summary> Várias flags:
        // Bit 0 - Controla numeros de série
        // Bit 1 - Controla Lotes
        // Bit 2 - Controla Data de validade
        // Bit 3 - Controlo de artigo com quantidade alternativa
        // Bit 4 - Tipo de desconto a aplicar [%|Monetário]
        // Bit 5 - Suspenso
        // Bit 6 - Controlo Principal Lote|Nº Série
        // Bit 7 - Controlo Principal Data Validade
        // Bit 8 - Reserva - 08
        // Bit 9 - Reserva - 09
        // Bit 10 - Reserva - 10
        // Bit 11 - Reserva - 11
        // Bit 12 - Reserva - 12
        // Bit 13 - Reserva - 13
        // Bit 14 - Reserva - 14
        // Bit 15 - Reserva - 15
        /// </summary>
        public const string Flags = "@Flags";
        /// <summary> Preco </summary>
        public const string Preco = "@Preco";
        /// <summary> Quantidade em stock </summary>
        public const string Qtd = "@Qtd";
        /// <summary> Quantidade do artigo alternativo </summary>
        public const string QtdA = "@QtdA";
        /// <summary> Taxa do IVA do artigo </summary>
        public const string TxIVA = "@TxIVA";
        /// <summary> Tipo de artigo (principal ou alternativo) </summary>
        public const string TpArt = "@TpArt";
        /// <summary> Reserva - Tabela de campos adicionais "ARTIGO" </summary>
        public const string TabCpAdicArt = "@TabCpAdicArt";
        /// <summary> Reserva - Tabela de campos adicionais "AGRUPAMENTO" </summary>
        public const string TabCpAdicAgr = "@TabCpAdicAgr";
      } // Param

      /// ----------------------------------------------------------------------------
      /// <summary> Retorna a descrição da coluna para criar a coluna na tabela </summary>
      /// 
      /// <paramref name="column">Número da coluna</paramref>
      /// 
      /// <returns>Descrição da coluna</returns>
      /// ----------------------------------------------------------------------------
      public string GetDescription(int column) {

        // The int is cast to Number without a check, so an index with no case returns null.
        switch ((Art.Column.Number)column) {
          case Art.Column.Number.AI_Art: return String.Format("{0} BIGINT NOT NULL DEFAULT '0'", TBL.Art.Column.Name.AI_Art);
          // CodArt and Design take their lengths from MAXLEN_CODART (18) and MAXLEN_DESIGN (33).
          // GetSqlParameter uses the same constants, so column and parameter sizes change
          // together. A change reaches only tables created afterwards, because UpdateTable alters
          // no existing column.
          case Art.Column.Number.CodArt: return String.Format("{0} NVARCHAR({1}) NOT NULL", TBL.Art.Column.Name.CodArt, Art.MAXLEN_CODART);
          case Art.Column.Number.Design: return String.Format("{0} NVARCHAR({1})", TBL.Art.Column.Name.Design, Art.MAXLEN_DESIGN);
          case Art.Column.Number.Flags: return String.Format("{0} SMALLINT NOT NULL DEFAULT '0'", TBL.Art.Column.Name.Flags);
          // DECIMAL(9,3) holds up to 6 digits before the point and 3 after, so the largest value
          // is 999999.999. Qtd and QtdA use the same size, and their parameters repeat 9 and 3.
          case Art.Column.Number.Preco: return String.Format("{0} DECIMAL({1},{2}) NOT NULL DEFAULT '0'", TBL.Art.Column.Name.Preco, 9, 3);
          case Art.Column.Number.Qtd: return String.Format("{0} DECIMAL({1},{2}) NOT NULL DEFAULT '0'", TBL.Art.Column.Name.Qtd, 9, 3);
          case Art.Column.Number.QtdA: return String.Format("{0} DECIMAL({1},{2}) NOT NULL DEFAULT '0'", TBL.Art.Column.Name.QtdA, 9, 3);
          case Art.Column.Number.TxIVA: return String.Format("{0} SMALLINT NOT NULL DEFAULT '0'", TBL.Art.Column.Name.TxIVA);
          case Art.Column.Number.TpArt: return String.Format("{0} SMALLINT NOT NULL DEFAULT '0'", TBL.Art.Column.Name.TpArt);
          // These are the two TINYINT columns added by version 1. They are NOT NULL with a default
          // of 0, which lets UpdateTable add them to a table that already has rows.
          case Art.Column.Number.TabCpAdicArt: return String.Format("{0} TINYINT NOT NULL DEFAULT '0'", TBL.Art.Column.Name.TabCpAdicArt);
          case Art.Column.Number.TabCpAdicAgr: return String.Format("{0} TINYINT NOT NULL DEFAULT '0'", TBL.Art.Column.Name.TabCpAdicAgr);
        }
        return null;
      }

      /// ----------------------------------------------------------------------------
      /// <summary> Retorna o parametro correspondente da coluna indicada - 
      /// <b>Art.Column.Number</b>.</summary>
      /// 
      /// <param name="columnName"> Nome da coluna na tabela </param>
      /// 
      /// <returns> Descrição do parametro </returns>
      /// ----------------------------------------------------------------------------
      public SqlCeParameter GetSqlParameter(string columnName) {

        // A string switch compares ordinally and is case-sensitive, so names must match
        // Column.Name exactly.
        switch (columnName) {
          case Column.Name.AI_Art: return GetSqlParameter((int)Column.Number.AI_Art);
          case Column.Name.CodArt: return GetSqlParameter((int)Column.Number.CodArt);
          case Column.Name.Design: return GetSqlParameter((int)Column.Number.Design);
          case Column.Name.Flags: return GetSqlParameter((int)Column.Number.Flags);
          case Column.Name.Preco: return GetSqlParameter((int)Column.Number.Preco);
          case Column.Name.Qtd: return GetSqlParameter((int)Column.Number.Qtd);
          case Column.Name.QtdA: return GetSqlParameter((int)Column.Number.QtdA);
          case Column.Name.TxIVA: return GetSqlParameter((int)Column.Number.TxIVA);
          case Column.Name.TpArt: return GetSqlParameter((int)Column.Number.TpArt);
          case Column.Name.TabCpAdicArt: return GetSqlParameter((int)Column.Number.TabCpAdicArt);
          case Column.Name.TabCpAdicAgr: return GetSqlParameter((int)Column.Number.TabCpAdicAgr);
        }
        // -1 matches no Number value, so an unknown name ends with a null parameter.
        return GetSqlParameter(-1); // Vai desencadear um erro la em baixo, nao ha' indice -1
      }
      /// ----------------------------------------------------------------------------
      /// <summary> Retorna o parametro correspondente da coluna indicada - 
      /// <b>Art.Column.Number</b>.</summary>
      /// 
      /// <param name="column"> Indice da coluna na tabela </param>
      /// 
      /// <returns> Descrição do parametro </returns>
      /// ----------------------------------------------------------------------------
      public SqlCeParameter GetSqlParameter(int column) {
        SqlCeParameter par = null;

        // An index with no case returns null. GetSqlParameters relies on every Number value having
        // a case here.
        switch ((Art.Column.Number)column) {
          case Art.Column.Number.AI_Art: return new SqlCeParameter(Art.Column.Param.AI_Art, SqlDbType.BigInt);
          case Art.Column.Number.CodArt: return new SqlCeParameter(Art.Column.Param.CodArt, SqlDbType.NVarChar, Art.MAXLEN_CODART);
          case Art.Column.Number.Design: return new SqlCeParameter(Art.Column.Param.Design, SqlDbType.NVarChar, Art.MAXLEN_DESIGN);
          case Art.Column.Number.Flags: return new SqlCeParameter(Art.Column.Param.Flags, SqlDbType.SmallInt);
          case Art.Column.Number.Preco:
            // Precision and Scale are set by hand so the parameter matches the DECIMAL(9,3)
            // column.
            par = new SqlCeParameter(Art.Column.Param.Preco, SqlDbType.Decimal);
            par.Precision = 9;
            par.Scale = 3;
            return par;
          case Art.Column.Number.Qtd:
            par = new SqlCeParameter(Art.Column.Param.Qtd, SqlDbType.Decimal);
            par.Precision = 9;
            par.Scale = 3;
            return par;
          case Art.Column.Number.QtdA:
            par = new SqlCeParameter(Art.Column.Param.QtdA, SqlDbType.Decimal);
            par.Precision = 9;
            par.Scale = 3;
            return par;
          case Art.Column.Number.TxIVA: return new SqlCeParameter(Art.Column.Param.TxIVA, SqlDbType.SmallInt);
          case Art.Column.Number.TpArt: return new SqlCeParameter(Art.Column.Param.TpArt, SqlDbType.SmallInt);
          case Art.Column.Number.TabCpAdicArt: return new SqlCeParameter(Art.Column.Param.TabCpAdicArt, SqlDbType.TinyInt);
          case Art.Column.Number.TabCpAdicAgr: return new SqlCeParameter(Art.Column.Param.TabCpAdicAgr, SqlDbType.TinyInt);

        }
        return null;
      }
    } // Class Column

    /// ---------------------------------------------------------------------------------
    /// <summary> Indices de chaves primárias e secundárias </summary>
    /// ---------------------------------------------------------------------------------
    public struct Key {
      public const string PK = "PK_TBL_Art";
      public const string CodArt = "IX_CodArt";
    } // Key

    public enum StkFlags : short {

      /// <summary>
      /// These values are bit positions, not masks. Build the mask with 1 &lt;&lt; (int)flag:
      /// STKCtrlQtAlt = 3 gives mask 8, STKSuspenso = 5 gives mask 32.
      /// </summary>
      STKCtrlNSeri        = 0, // 000000000000001   
      STKCtrlLotes        = 1, // 000000000000010   
      STKCtrlDtVal        = 2, // 000000000000100   
      STKCtrlQtAlt        = 3, // 000000000001000   
      STKTpDscnt          = 4, // 000000000010000   
      STKSuspenso         = 5, // 000000000100000   
      STKMainCtrlLote     = 6, // 000000001000000   
      STKMainCtrlDtVal    = 7, // 000000010000000   
      STKReserva08        = 8, // 000000100000000   
      STKReserva09        = 9, // 000001000000000   
      STKReserva10        = 10, // 000010000000000  
      STKReserva11        = 11, // 000100000000000  
      STKReserva12        = 12, // 001000000000000  
      STKReserva13        = 13, // 010000000000000  
      STKReserva14        = 14, // 100000000000000  
      /// <summary>
      /// Bit 15 is the sign bit of the 16-bit SMALLINT Flags column. A value with STKReserva15 set
      /// therefore reads back as a negative short.
      /// </summary>
      STKReserva15        = 15, // 1000000000000000 
    }

    public enum FlgMainCtrl : short {
      NrSerie = 0,
      Lote = 1,
      DtVal = 2,
      QtdA = 3,
    }

    /// ---------------------------------------------------------------------------------
    /// <summary>
    ///   CONSTANTES PARA CONTROLO DE VERSÕES PARA ACTUALIZAÇÃO DAS TABELAS
    ///   Cada tabela inicia na versão 1.
    ///   </summary>
    /// ---------------------------------------------------------------------------------
    public enum Version : short {
      /// 1ª Versão da base de dados
      V0 = 0,
      /// <summary> Última versão </summary>
      Last = 1
    } // Version

  } // Class
} // Namespace
