/*
 * Defines the TBL_UnL table: CodUnL as text, AI_Art as BIGINT and QtdL as a decimal. It builds
 * typed SqlCeParameters for these columns on a DBObj connection. CreateTable creates the table
 * only if it is absent, then adds a primary key on CodUnL, a foreign key from AI_Art to TBL_Art,
 * and an index on AI_Art. The nested Column class maps names and Number values to DDL fragments
 * and parameters, and the table-level GetSqlParameter methods hand off to a new Column on each
 * call. Failures are stored as code -10000 with the DBObj's last error text.
 */
using System;


using RALTAREL.Error;

using System.Data;
using System.Data.SqlServerCe;
using System.Diagnostics;

namespace RALTAREL.BD.TBL
{
	public class UnL : TableObj 
	{
		/// <summary>
		/// Must equal the count of Column.Number values, three, since GetSqlParameters indexes its
		/// array by them.
		/// </summary>
		public const int MAX_COLUMNS	= 3;
		/// <summary>
		/// Sets the length of CodUnL in both the DDL and its NVarChar parameter.
		/// </summary>
		public const	short MAXLEN_UNL = 25;	// => NVARCHAR(25)

		public const string NAME		= "TBL_UnL";

		// constructors
		public UnL(DBObj db) : base(NAME,MAX_COLUMNS,db)	{}

		// As alterações de cada versão são feitas em UpdateTable; estes passos por versão não são usados.
		protected override bool CreateConstraint(int tblversion) { throw new NotSupportedException(); }
		protected override bool AddColumn(int tblversion) { throw new NotSupportedException(); }
		protected override bool CreateIndex(int tblversion) { throw new NotSupportedException(); }

		protected override bool CreateConstraint()
		{
			// CodUnL alone is the primary key, so each code can appear only once in the whole
			// table, whatever its AI_Art.
			bool bOk = TableUtils.AddPK(m_db,NAME,Key.PK,Column.Name.CodUnL);

			// TBL_Art must already exist for this foreign key to be created, so that table has to
			// be created before this one.
			if(bOk)
				TableUtils.AddFK(m_db,NAME,Key.FK_AI_Art,"TBL_Art",true,true,Column.Name.AI_Art);

			if(!bOk)
			{
				m_status				= -10000;
				m_lastExceptionMessage	= m_db.GetLastError();
			}

			return bOk;
		}
		protected override bool CreateIndex()
		{
			// The index covers AI_Art alone, the column the foreign key uses.
			bool bOk = TableUtils.CreateIndex(m_db,Key.AI_Art,NAME,false,Column.Name.AI_Art);
			if(!bOk)
			{
				m_status				= -10000;
				m_lastExceptionMessage	= m_db.GetLastError();
			}
			return bOk;
		}

		public override SqlCeParameter[] GetSqlParameters()
		{
			// With three Number values, slots 0 to 2 hold @CodUnL, @AI_Art and @QtdL.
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
			// Reports the latest version directly, so UpdateTable finds nothing to do.
			int ver = (int)Version.Last;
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
			
			Trace.Assert(tblversion <= (int)Version.Last, "UnL.UpdateTable:A versão da tabela não pode ser superior a LASTVERSION");

			// The reported version is Version.Last, so bOk is true and the method returns here.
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
			if(TableUtils.ExistTable(m_db,NAME))
				return true;

			// An existing table has already returned true without its constraints or index being
			// checked; a new one gets its columns in Number order.
			Column cols = new Column();
			bool bOk = TableUtils.CreateTable(m_db,NAME,
				cols.GetDescription((int)Column.Number.CodUnL),
				cols.GetDescription((int)Column.Number.AI_Art),
				cols.GetDescription((int)Column.Number.QtdL) );

			// The constraints and then the index run only after CREATE succeeds; a failed CREATE
			// records -10000 and skips both.
			if (!bOk)
			{
				m_status				= -10000;
				m_lastExceptionMessage	= m_db.GetLastError();
			}
			else if(bOk)
				bOk = CreateConstraint();

			if (bOk)
				bOk = CreateIndex();

			return bOk;
		}
		protected override string GetErrorPT(int code)
		{
			return base.GetErrorPT(code);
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
			CREATE TABLE [TBL_UnL] (
				[CodUnL] nVarchar (25) NOT NULL ,
				[AI_Art] BigInt NOT NULL  ,   
				[QtdL] Decimal (9,3) NOT NULL 
			)
			*/
			#endregion

			public struct Name
			{
				public const string CodUnL		= "CodUnL";
				public const string AI_Art		= "AI_Art";
				public const string QtdL		= "QtdL";
			}
			/// <summary>
			/// Parameter names used in SqlScript.
			/// </summary>
			public struct Param
			{
				public const string CodUnL		= "@" + Name.CodUnL;			// nvarchar(25)
				public const string AI_Art		= "@" + Name.AI_Art;			// 2^64
				public const string QtdL		= "@" + Name.QtdL;				// decimal
			}
			/// <summary>
			/// Indexes 0 to 2 give both the column order in CREATE and the slots in the parameter
			/// array.
			/// </summary>
			public enum Number
			{
				CodUnL		= 0,
				AI_Art		= 1,
				QtdL		= 2
			}
			#endregion

			/// <summary>
			/// Returns null for values outside 0 to 2. QtdL is DECIMAL(9,3): nine digits with three
			/// after the point, so at most 999999.999.
			/// </summary>
			public string GetDescription(int column)
			{
				switch((Column.Number)column)
				{
					case Column.Number.CodUnL:
						return String.Format("{0} NVARCHAR({1}) NOT NULL",Column.Name.CodUnL, MAXLEN_UNL);
					case Column.Number.AI_Art:
						return String.Format("{0} BIGINT NOT NULL DEFAULT '0'",Column.Name.AI_Art);
					case Column.Number.QtdL:
						return String.Format("{0} DECIMAL({1},{2}) NOT NULL DEFAULT '0'",Column.Name.QtdL,9,3);
					default:
						return null;
				}
			}

			#region ISQLScript Members
			/// <summary>
			/// An unknown or differently cased name goes through -1 and yields null.
			/// </summary>
			public SqlCeParameter GetSqlParameter(string columnName)
			{
				switch (columnName)
				{
					case Name.CodUnL:
						return GetSqlParameter((int)Number.CodUnL);
					case Name.AI_Art:
						return GetSqlParameter((int)Number.AI_Art);
					case Name.QtdL:
						return GetSqlParameter((int)Number.QtdL);
					default:return GetSqlParameter(-1);
				}
			}
			/// <summary>
			/// The QtdL parameter is given precision 9 and scale 3 to match its column definition;
			/// CodUnL's parameter gets size 25.
			/// </summary>
			public SqlCeParameter GetSqlParameter(int column)
			{
				SqlCeParameter param = null;
				switch((Column.Number)column)
				{
					case Column.Number.CodUnL:
						return new SqlCeParameter (Param.CodUnL,SqlDbType.NVarChar, MAXLEN_UNL);
					case Column.Number.AI_Art:
						return new SqlCeParameter (Param.AI_Art,SqlDbType.BigInt);
					case Column.Number.QtdL:
						param = new SqlCeParameter (Param.QtdL,SqlDbType.Decimal);
						param.Precision = 9;
						param.Scale		= 3;
						return param;
					default:
						return null;
				}
			}
			#endregion
		}

		/// <summary>
		/// Nomes de Index e Constraints da UnL.
		/// </summary>
		public struct Key
		{
			/// <summary>
			/// Gives PK_TBL_UnL; the index and foreign key names use only the column name, giving
			/// IX_AI_Art and FK_AI_Art.
			/// </summary>
			public const string PK				= "PK_" + NAME;
			public const string AI_Art			= "IX_" + Column.Name.AI_Art;
			public const string FK_AI_Art		= "FK_" + Column.Name.AI_Art;
		}

		/// <summary>
		/// Versão actual da tabela UnL.
		/// </summary>
		public enum Version : short
		{
			/// <summary>
			/// Only version 0 exists, and both version methods return it.
			/// </summary>
			Last = 0
		}
	}
}
