/*
 * Describes a lookup table of texts keyed by a table number and a field number. Each entry has an
 * optional description of up to 65 characters and an optional Omissao byte. Init builds the four
 * column descriptors into Fields by ECol index, and the typed properties read them back. The table
 * is created as a whole by the V4 database step. Record maps a database row, reading NULLs as 0 or
 * an empty string, and RecordEx copies values out of a Record and back into one.
 */
using System;
using System.Data;

namespace QUAVADEX.BD.TBL
{
	public class TBLEnumsDiversos : TBLBase
	{
		static private int MAX_COLUMNS = 4;

		public enum ECol { NrTabela=0, NrCampo=1, Descricao=2, Omissao=3 }
		public enum ERR:short { MAXLEN_OBS = 0 }


		public const short MAXLEN_OBS = 65; 
		public const byte PRECISION = 15;
		public const byte SCALE = 5;

		public const string NAME = "TBL_EnumDiversos";

		public const string IX_PK = "PK_TBL_EnumDiversos";


		/// <summary>
		/// Only ERR.MAXLEN_OBS has a message, and that message ends with the limit, 65. Any other
		/// value throws ArgumentException.
		/// </summary>
		static public string ERR_MSG(ERR code)
		{
			switch (code)
			{
				case ERR.MAXLEN_OBS: return "O tamanho máximo da observação é " + MAXLEN_OBS; 
				default: throw new ArgumentException("Código de erro indefinido.");
			}
		}


		public TBLEnumsDiversos()
			: base(NAME, MAX_COLUMNS)
		{
			// Nothing todo yet.
		}

		public TBLEnumsDiversos(BD_Base db)
			: base(NAME, MAX_COLUMNS)
		{
			Init(db);
		}

		public override void Init(BD_Base db)
		{
			m_db = db;
			//------------------------------------------------------
			Field f = new Field("NrTabela", "TBL_EnumDiversosNrTabela", SqlDbType.SmallInt);
			// NrTabela and NrCampo together form the primary key, so a pair such as (3, 1) can
			// hold only one description.
			f.IsPkey = true;
			f.ExtensiveType = string.Format("{0} SMALLINT NOT NULL DEFAULT '0'", f.Name);
			Fields[(int)ECol.NrTabela] = f;

			//------------------------------------------------------
			f = new Field("NrCampo", "TBL_EnumDiversosNrCampo", SqlDbType.TinyInt);
			f.IsPkey = true;
			f.ExtensiveType = string.Format("{0} TINYINT NOT NULL DEFAULT '0'", f.Name);
			Fields[(int)ECol.NrCampo] = f;

			//------------------------------------------------------
			f = new Field("Descricao", "TBL_EnumDiversosDescricao", SqlDbType.NVarChar);
			// Descricao and Omissao are the only nullable columns. Record reads their NULLs as an
			// empty string and 0.
			f.ExtensiveType = string.Format("{0} NVARCHAR({1}) NULL", f.Name, MAXLEN_OBS);
			Fields[(int)ECol.Descricao] = f;

			//------------------------------------------------------
			f = new Field("Omissao", "TBL_EnumDiversosOmissao", SqlDbType.TinyInt);
			f.ExtensiveType = string.Format("{0} TINYINT NULL", f.Name);
			Fields[(int)ECol.Omissao] = f;

			//------------------------------------------------------
			AddParameters();
			ResetFields();
		}



		public override void ResetFields()
		{
			NrTabela = 0;
			NrCampo = 0;
			Descricao = string.Empty;
			// Default is the property name for the Omissao column. The 0 is boxed as a byte, the
			// type its getter unboxes.
			Default = 0;
		}


		#region Campos

		public Int16 NrTabela
		{
			get { return (Int16)Fields[(int)ECol.NrTabela].Value; }
			set { Fields[(int)ECol.NrTabela].Value = value; }
		}

		public byte NrCampo
		{
			get { return (byte)Fields[(int)ECol.NrCampo].Value; }
			set { Fields[(int)ECol.NrCampo].Value = value; }
		}

		public string Descricao
		{
			get { return (string)Fields[(int)ECol.Descricao].Value; }
			set { Fields[(int)ECol.Descricao].Value = value; }
		}

		public byte Default
		{
			get { return (byte)Fields[(int)ECol.Omissao].Value; }
			set { Fields[(int)ECol.Omissao].Value = value; }
		}

		#endregion



		public override bool UpdateDBToVersion(CtrlDbVersion.DB_VERSION V)
		{
			switch (V)
			{
				case CtrlDbVersion.DB_VERSION.V0:
					return true;

				case CtrlDbVersion.DB_VERSION.V4:
					// Acrescentar as tabelas
					bool b = CreateTable();
					int nret = (b)?0:-1;
					if (nret != 0)
						ErrMsg = m_db.ErrMsg;
					
					return (nret == 0);

				default:
					return true;
			}
		}


		#region Objectos auxiliares

		/// <summary>
		/// Detached copy of an entry. The Record constructor reads a row's four values in, and
		/// GetData writes the same four back into another Record.
		/// </summary>
		public class RecordEx
		{
			public short NrTabela;
			public byte NrCampo;
			public byte Omissao;
			public string Descricao = string.Empty;


			public RecordEx()
			{
				// Nothing todo yet.
			}

			public RecordEx(Record r)
			{
				NrTabela = r.NrTabela;
				NrCampo = r.NrCampo;
				Descricao = r.Descricao;
				Omissao = r.Omissao;
			}

			public void GetData(Record r)
			{
				r.NrTabela = NrTabela;
				r.NrCampo = NrCampo;
				r.Descricao = Descricao;
				r.Omissao = Omissao;
			}
		}

		public class Record : IRecord
		{
			private IDataRecordEx m_r;

			public Record(IDataRecordEx r)
			{
				m_r = r;
			}

			public Int16 NrTabela
			{
				get
				{
					object v = m_r[(int)ECol.NrTabela];
					return (v != DBNull.Value) ? Convert.ToInt16(v) : (Int16)0;
				}
				set { m_r.SetValue((int)ECol.NrTabela, value); }
			}

			public byte NrCampo
			{
				get
				{
					object v = m_r[(int)ECol.NrCampo];
					return (v != DBNull.Value) ? Convert.ToByte(v) : (byte)0;
				}
				set { m_r.SetValue((int)ECol.NrCampo, value); }
			}

			public string Descricao
			{
				get
				{
					object v = m_r[(int)ECol.Descricao];
					return (v != DBNull.Value) ? Convert.ToString(v) : string.Empty;
				}
				set { m_r.SetValue((int)ECol.Descricao, value); }
			}

			public byte Omissao
			{
				get
				{
					object v = m_r[(int)ECol.Omissao];
					return (v != DBNull.Value) ? Convert.ToByte(v) : (byte)0;
				}
				set { m_r.SetValue((int)ECol.Omissao, value); }
			}
		   
		}

		public class Col
		{
			public const string NrTabela = "NrTabela";
			public const string NrCampo = "NrCampo";
			public const string Descricao = "Descricao";
			public const string Omissao = "Omissao";
		}

		#endregion

	}
}
