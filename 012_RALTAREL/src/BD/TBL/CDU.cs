/*
 * Defines the TBL_CDU table's eight columns and builds typed SqlCeParameters for them, all run
 * through a DBObj connection. CreateTable does nothing if the table already exists. Otherwise it
 * builds the CREATE statement from the column descriptions in the nested Column class, then adds
 * the composite primary key; CreateIndex adds nothing. The table's GetSqlParameter methods hand
 * off to a new Column on each call, and failures are kept as code -10000 with the DBObj's last
 * error text. UpdateTable returns true, because GetTableVersion reports Version.Last, the only
 * version.
 */
using System;


using RALTAREL.Error;

using System.Data;
using System.Data.SqlServerCe;
using System.Diagnostics;

namespace RALTAREL.BD.TBL
{
	public class CDU : TableObj 
	{
		#region Declarations
		/// <summary>
		/// Must equal the number of Column.Number values, because GetSqlParameters sizes its array
		/// with it and writes at each enum value's index; the eight values 0 to 7 fill it exactly.
		/// </summary>
		public const int MAX_COLUMNS	= 8;
		/// <summary>
		/// Used both in the Descricao DDL and as the size of its NVarChar parameter, so one change
		/// keeps the two in step; a table that already exists is left unchanged by CreateTable.
		/// </summary>
		public const short MAXLEN_OBS	= 64; // => NVARCHAR(64)
		
		/// <summary>
		/// Also prefixed into Key.PK, giving the constraint name PK_TBL_CDU.
		/// </summary>
		public const string NAME		= "TBL_CDU";
		#endregion

		public CDU(DBObj db) : base(NAME,MAX_COLUMNS,db)	{ }
		// As alterações de cada versão são feitas em UpdateTable; estes passos por versão não são usados.
		protected override bool CreateConstraint(int tblversion) { throw new NotSupportedException(); }
		protected override bool AddColumn(int tblversion) { throw new NotSupportedException(); }
		protected override bool CreateIndex(int tblversion) { throw new NotSupportedException(); }

		protected override bool CreateConstraint()
		{
			// The primary key spans TipoTabela, NrTabela and NrCampo, so a second row with the
			// same three values is rejected.
			bool bOk = TableUtils.AddPK(	m_db,
											NAME,
											Key.PK,
											Column.Name.TipoTabela,
											Column.Name.NrTabela,
											Column.Name.NrCampo);
			// Copies the DBObj's last error text into this table's own status with code -10000, so
			// the cause is kept even if a later DBObj call overwrites it.
			if(!bOk)
			{
				m_status				= -10000;
				m_lastExceptionMessage	= m_db.GetLastError();
			}
			return bOk;
		}
		protected override bool CreateIndex()
		{
			// No secondary index is created; CreateTable still calls this so the step order stays
			// the same as in other tables.
			return true;
		}

		public override SqlCeParameter[] GetSqlParameters()
		{
			// Array slots follow Column.Number, so parameters[3] is @AI and parameters[7] is
			// @Descricao; callers can pick a parameter by enum value.
			SqlCeParameter[] parameters = new SqlCeParameter[MAX_COLUMNS];
			Column Cols = new Column();

			foreach(Column.Number ecol in Enum.GetValues(typeof(Column.Number)) )
				parameters[(int)ecol] = Cols.GetSqlParameter((int)ecol);
			
			return parameters;
		}
		public override SqlCeParameter GetSqlParameter(string columnName)
		{
			Column Cols = new Column();
			return Cols.GetSqlParameter(columnName);
		}
		public override SqlCeParameter GetSqlParameter(int column)
		{
			Column Cols = new Column();
			return Cols.GetSqlParameter(column);
		}

		public override int GetTableVersion()
		{
			// Returns the latest version instead of reading a stored one, so UpdateTable always
			// sees the table as current.
			int ver		= (int)Version.Last;
			return ver;
		}
		public override int GetTableLastVersion()
		{
			return (int)Version.Last;
		}
		public override bool UpdateTable()
		{
			int tblversion			= GetTableVersion();
			bool bOk				= tblversion == (int)Version.Last;
			
			Trace.Assert(tblversion <= (int)Version.Last, "CDU.UpdateTable:A versão da tabela não pode ser superior a LASTVERSION");

			// Because GetTableVersion returns Version.Last, bOk is true here and the method
			// returns before any update step.
			if( bOk )
				return bOk; // a tabela já está actualizada.

			bOk = true;

			if (!bOk)
			{
				m_status				= -10000;
				m_lastExceptionMessage	= m_db.GetLastError();
			}
			else if(bOk && tblversion != (int) Version.Last)
			{
				bOk						= false;
				m_status				= -10000;
				m_lastExceptionMessage	= String.Format("Erro desconhecido ao actualizar a tabela {0} para a versão {1}.",NAME,(int)Version.Last);
			} 
			return bOk;
		}

		public override bool CreateTable()
		{
			// verifica se existe a tabela pretendida.
			if(TableUtils.ExistTable(m_db,NAME))
				return true;

			// For a new table the column DDL is passed in Column.Number order, e.g. "TipoTabela
			// TINYINT NOT NULL DEFAULT '0'" first and Descricao last.
			Column cols = new Column();
			bool bOk = TableUtils.CreateTable(m_db,NAME,
				cols.GetDescription((int) Column.Number.TipoTabela	),
				cols.GetDescription((int) Column.Number.NrTabela	),
				cols.GetDescription((int) Column.Number.NrCampo	),
				cols.GetDescription((int) Column.Number.AI			),
				cols.GetDescription((int) Column.Number.Flags	 	),
				cols.GetDescription((int) Column.Number.TipoDados	),
				cols.GetDescription((int) Column.Number.Tabela		),
				cols.GetDescription((int) Column.Number.Descricao	));

			// Each step runs only if the one before succeeded: CREATE, then the primary key, then
			// the index. A failed CREATE records -10000 and skips both later steps.
			if (!bOk)
			{
				m_status				= -10000;
				m_lastExceptionMessage	= m_db.GetLastError();
			}
			else
				if(bOk)
					bOk = CreateConstraint();
			if (bOk)
				bOk = CreateIndex();

			return bOk;
		}
		protected override string GetErrorPT(int code)
		{
			return base.GetErrorPT (code);
		}

		/// <summary>
		/// Representação de uma coluna da Tabela<BR></BR>
		/// <strong>Cada propriedade retorna os dados de uma única coluna!</strong>
		/// </summary>
		public class Column : IColumn
		{
			#region Column Name & Values

			#region Sql Script (reference only)
			/*
			CREATE TABLE [TBL_CDU] (
			[TipoTabela] TinyInt NOT NULL ,   
			[NrTabela] SmallInt NOT NULL ,   
			[NrCampo] TinyInt NOT NULL ,   
			[AI] SmallInt NOT NULL ,   
			[Flags] TinyInt NOT NULL ,   
			[TipoDados] TinyInt NOT NULL ,   
			[Tabela] SmallInt NOT NULL ,   
			[Descricao] nVarChar (64) NULL 
			)
			*/
			#endregion

			public struct Name
			{
				/// <summary>
				/// These names appear in the DDL, in the primary key and as switch labels in
				/// GetSqlParameter(string), and the Param names are built from them, so renaming
				/// one changes all of these.
				/// </summary>
				public const string TipoTabela		= "TipoTabela";
				public const string NrTabela		= "NrTabela";
				public const string NrCampo			= "NrCampo";
				public const string AI				= "AI";
				public const string Flags			= "Flags";
				public const string TipoDados		= "TipoDados";
				public const string Tabela			= "Tabela"; // tabela de referência para combos
				public const string Descricao		= "Descricao";
			}
			/// <summary>
			/// Parameter names used in SqlScript.
			/// </summary>
			public struct Param
			{
				public const string TipoTabela	= "@" + Name.TipoTabela;	// byte
				public const string NrTabela	= "@" + Name.NrTabela;		// 2^15
				public const string NrCampo		= "@" + Name.NrCampo;		// byte
				public const string AI			= "@" + Name.AI;			// 2^16 counter
				public const string Flags		= "@" + Name.Flags;			// obrigatório etc.
				public const string TipoDados	= "@" + Name.TipoDados;		// numérico,string,data etc..
				public const string Tabela		= "@" + Name.Tabela;		// tabela destino para queries de combo.
				public const string Descricao	= "@" + Name.Descricao;		// nvarchr(64)
			}
			/// <summary>
			/// The values are both array indexes and the column creation order; they must stay
			/// contiguous from 0 for GetSqlParameters.
			/// </summary>
			public enum Number
			{
				TipoTabela	= 0,
				NrTabela	= 1,
				NrCampo		= 2,
				AI			= 3,
				Flags		= 4,
				TipoDados	= 5,
				Tabela		= 6,
				Descricao	= 7
			}
			#endregion

			/// <summary>
			/// Returns null for any value outside 0 to 7. Every column but Descricao is NOT NULL
			/// with default 0; Descricao is a nullable NVARCHAR(64).
			/// </summary>
			public string GetDescription(int column)
			{
				switch((Column.Number)column)
				{
					case Column.Number.TipoTabela:
						return String.Format("{0} TINYINT NOT NULL DEFAULT '0'",Column.Name.TipoTabela);
					case Column.Number.NrTabela:
						return String.Format("{0} SMALLINT NOT NULL DEFAULT '0'",Column.Name.NrTabela);
					case Column.Number.NrCampo:
						return String.Format("{0} TINYINT NOT NULL DEFAULT '0'",Column.Name.NrCampo);
					case Column.Number.AI:
						return String.Format("{0} SMALLINT NOT NULL DEFAULT '0'",Column.Name.AI);
					case Column.Number.Flags:
						return String.Format("{0} TINYINT NOT NULL DEFAULT '0'",Column.Name.Flags);
					case Column.Number.TipoDados:
						return String.Format("{0} TINYINT NOT NULL DEFAULT '0'",Column.Name.TipoDados);
					case Column.Number.Tabela:
						return String.Format("{0} SMALLINT NOT NULL DEFAULT '0'",Column.Name.Tabela);
					case Column.Number.Descricao:
						return String.Format("{0} NVARCHAR({1})",Column.Name.Descricao, MAXLEN_OBS);
					default:
						return null;
				}
			}

			#region ISQLScript Members
			/// <summary>
			/// Maps a name to its Number and reuses the int overload. Matching is case-sensitive,
			/// and an unknown name goes through -1 and yields null.
			/// </summary>
			public SqlCeParameter GetSqlParameter(string columnName)
			{
				switch (columnName)
				{
					case Name.TipoTabela:
						return GetSqlParameter((int)Number.TipoTabela);
					case Name.NrTabela:
						return GetSqlParameter((int)Number.NrTabela);
					case Name.NrCampo:
						return GetSqlParameter((int)Number.NrCampo);
					case Name.AI:
						return GetSqlParameter((int)Number.AI);
					case Name.Flags:
						return GetSqlParameter((int)Number.Flags);
					case Name.TipoDados:
						return GetSqlParameter((int)Number.TipoDados);
					case Name.Tabela:
						return GetSqlParameter((int)Number.Tabela);
					case Name.Descricao:
						return GetSqlParameter((int)Number.Descricao);
					default:
						return GetSqlParameter(-1);
				}
			}
			/// <summary>
			/// Creates a new parameter with no value on each call; only Descricao sets a size, 64.
			/// </summary>
			public SqlCeParameter GetSqlParameter(int column)
			{
				switch((Column.Number)column)
				{
					case Column.Number.TipoTabela:
						return new SqlCeParameter(Param.TipoTabela,SqlDbType.TinyInt);
					case Column.Number.NrTabela:
						return new SqlCeParameter(Param.NrTabela,SqlDbType.SmallInt);
					case Column.Number.NrCampo:
						return new SqlCeParameter(Param.NrCampo,SqlDbType.TinyInt);
					case Column.Number.AI:
						return new SqlCeParameter(Param.AI,SqlDbType.SmallInt);
					case Column.Number.Flags:
						return new SqlCeParameter(Param.Flags,SqlDbType.TinyInt);
					case Column.Number.TipoDados:
						return new SqlCeParameter(Param.TipoDados,SqlDbType.TinyInt);
					case Column.Number.Tabela:
						return new SqlCeParameter(Param.Tabela,SqlDbType.SmallInt);
					case Column.Number.Descricao:
						return new SqlCeParameter(Param.Descricao,SqlDbType.NVarChar, MAXLEN_OBS);
					default:
						return null;
				}
			}
			#endregion
		}

		/// <summary>
		/// Nomes de Index e Constraints da CDU.
		/// </summary>
		public struct Key
		{
			public const string PK				= "PK_" + NAME;
			public const string TipoTabela		= "IX_" + Column.Name.TipoTabela;
		}
		
		/// <summary>
		/// TPvalores válidos para Column.Number.TipoTabela
		/// </summary>
		public enum TipoTab
		{
			/// <summary>
			/// These values start at 1, so the TipoTabela column default of 0 matches none of them.
			/// </summary>
			Doc	= 1,
			Lan	= 2, // apenas para campos de linhas existem aqui.
			Agr	= 3
		}

		/// <summary>
		/// Implicit values run from String = 0 to Combo = 3 and are stored in the TipoDados TINYINT
		/// column.
		/// </summary>
		public enum TipoDados
		{
			String,
			Numerico,
			Data,
			Combo
		}

		/// <summary>
		/// Valores de Column.Number.Flg
		/// </summary>
		public enum Flg
		{
			/// <summary>
			/// Zero is also the Flags column default.
			/// </summary>
			Obrigatorio	= 0
		}

		/// <summary>
		/// Versão actual da tabela CDU.
		/// </summary>
		public enum Version : short
		{
			/// <summary>
			/// Both GetTableVersion and GetTableLastVersion return this value.
			/// </summary>
			Last = 0
		}
	}
}
