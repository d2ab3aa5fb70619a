/*
 * Holds one Users row, with identity, name, password bytes, an expiry value, an access bit mask
 * and an initial option, as typed fields mirrored in the base m_values array. Each setter passes
 * the field to OnPropertyChanged and then writes the array slot. The Access mask drives the
 * CanAccess* and SetAccess* helpers, each tied to one fixed bit position, and ID 1 is treated as
 * administrator.
 */
using System;

using RALTAREL.DB;
using RALTAREL.Util;

namespace RALTAREL.Table
{
	/// <summary>
	/// Class that represents the record in table Users.
	/// </summary>
	public class UsersRec : Record
	{
		#region Fields
		private long m_ID;
		private string m_UsrName;
		private byte[] m_Pwd;
		private Int64 m_DtExpire;
		private Int64 m_Access;
		private Int32 m_OptInitial;
		#endregion Fields

		#region Constructor
		public UsersRec(IColumnColletion columns) : base(columns){}

		public UsersRec() : base(new Users.Columns()){}

		public UsersRec(IRecord rec) : base(rec){}
		#endregion Constructor

		#region Methods
		protected override void CopyFromFieldToArray()
		{
			m_values[(int)Users.Columns.Number.ID] = m_ID;
			m_values[(int)Users.Columns.Number.UsrName] = m_UsrName;
			// The byte array reference is placed in the slot as is, so the field and the array
			// share one array.
			m_values[(int)Users.Columns.Number.Pwd] = m_Pwd;
			m_values[(int)Users.Columns.Number.DtExpire] = m_DtExpire;
			m_values[(int)Users.Columns.Number.Access] = m_Access;
			m_values[(int)Users.Columns.Number.OptInitial] = m_OptInitial;
		}

		protected override void CopyFromArrayToField()
		{
			object obj = null;

			for (int i=0; i<m_values.Length; i++)
			{
				obj = m_values[i];
				SetFieldValue(i, obj);
			}
		}

		/// <summary>
		/// Converts one array slot into its typed field; null and DBNull become 0 for numbers and
		/// null for the name and password.
		/// </summary>
		protected override void SetFieldValue(int i, object obj)
		{
			if (obj == null)
				obj = DBNull.Value;

			switch (i)
			{
				case (int)Users.Columns.Number.ID:
					m_ID = (obj == DBNull.Value) ? 0 : long.Parse(obj.ToString());
					break;
				case (int)Users.Columns.Number.UsrName:
					// Name and password are cast, not parsed, so their slots must hold a string
					// and a byte array respectively.
					m_UsrName = (obj == DBNull.Value) ? null : (string)obj;
					break;
				case (int)Users.Columns.Number.Pwd:
					m_Pwd = (obj == DBNull.Value)? null : (Byte[])obj;
					break;
				case (int)Users.Columns.Number.DtExpire:
					m_DtExpire = (obj == DBNull.Value) ? 0 : long.Parse(obj.ToString());
					break;
				case (int)Users.Columns.Number.Access:
					m_Access = (obj == DBNull.Value) ? 0 : long.Parse(obj.ToString());
					break;
				case (int)Users.Columns.Number.OptInitial:
					m_OptInitial = (obj == DBNull.Value) ? 0 : int.Parse(obj.ToString());
					break;
			}
		}

		public override object Clone()
		{
			return new UsersRec(this);
		}
		#endregion Methods

		#region Properties
		public Int64 ID
		{
			get
			{
				return this.m_ID;
			}
			set
			{
				// The field is passed by ref to OnPropertyChanged together with the new value, and
				// the array slot is then set to value, keeping m_values in step with the typed
				// fields.
				this.OnPropertyChanged<Int64>("ID", ref this.m_ID, ref value);
				m_values[(int)Users.Columns.Number.ID] = value;
			}
		}

		public string UsrName
		{
			get
			{
				return this.m_UsrName;
			}
			set
			{
				this.OnPropertyChanged<string>("UsrName", ref this.m_UsrName, ref value);
				m_values[(int)Users.Columns.Number.UsrName] = value;
			}
		}

		public byte[] Pwd
		{
			get
			{
				return this.m_Pwd;
			}
			set
			{
				this.OnPropertyChanged<byte[]>("Pwd", ref this.m_Pwd, ref value);
				m_values[(int)Users.Columns.Number.Pwd] = value;
			}
		}

		public Int64 DtExpire
		{
			get
			{
				return this.m_DtExpire;
			}
			set
			{
				this.OnPropertyChanged<Int64>("DtExpire", ref this.m_DtExpire, ref value);
				m_values[(int)Users.Columns.Number.DtExpire] = value;
			}
		}

		public Int64 Access
		{
			get
			{
				return this.m_Access;
			}
			set
			{
				this.OnPropertyChanged<Int64>("Access", ref this.m_Access, ref value);
				m_values[(int)Users.Columns.Number.Access] = value;
			}
		}

		public Int32 OptInitial
		{
			get
			{
				return this.m_OptInitial;
			}
			set
			{
				this.OnPropertyChanged<Int32>("OptInitial", ref this.m_OptInitial, ref value);
				m_values[(int)Users.Columns.Number.OptInitial] = value;
			}
		}

		public bool IsAdmin()
		{
            // Administrator status is decided only by ID equal to 1; the Access bits play no part.
            return m_ID == 1;	
		}

		public bool CanAccess(UInt16	pos)
		{
			// Reinterprets Access as unsigned and tests bit pos; e.g. Access 5 (binary 101) gives
			// true for positions 0 and 2 and false for position 1.
			return BitManipulation.GetBit((UInt64)m_Access, pos);
		}

		public void SetAccess(bool onoff, UInt16 pos)
		{
			// Updates only m_Access; the named SetAccess* methods below instead send the new mask
			// through SetValue for the Access column.
			UInt64 val = (UInt64) m_Access;
			
			BitManipulation.SetBit(ref val, pos, onoff);
			m_Access = (Int64)val;
		}


		/// <summary>
		/// Fixed positions: 0 TabDocumentos, 1 TabCCorrente, 2 TabArtigos, 3 TabTerceiros, 4
		/// TabTabelas, 5 TabImpresao, 6 TabUtil, 16 Util_BtnConfig, 17 Util_BtnSync, 19
		/// Util_BtnDatabase, 21 Util_BtnStockControl; a getter and setter of the same name must use
		/// the same bit.
		/// </summary>
		public bool CanAccessTabDocumentos()
		{
			return CanAccess(0);
		}

		public bool CanAccessTabCCorrente()
		{
			return CanAccess(1);
		}

		public bool CanAccessTabArtigos()
		{
			return CanAccess(2);
		}

		public bool CanAccessTabTerceiros()
		{
			return CanAccess(3);
		}

		public bool CanAccessTabImpresao()
		{
			return CanAccess(5);
		}
		
		public bool CanAccessTabTabelas()
		{
			return CanAccess(4);
		}
		
		public bool CanAccessTabUtil()
		{
			return CanAccess(6);
		}
		
		public bool CanAccessUtil_BtnConfig()
		{
			return CanAccess(16);
		}

		public bool CanAccessUtil_BtnSync()
		{
			return CanAccess(17);
		}

		public bool CanAccessUtil_BtnDatabase()
		{
			return CanAccess(19);
		}
		
		public bool CanAccessUtil_BtnStockControl()
		{
			return CanAccess(21);
		}
		


		/// <summary>
		/// Each setter copies Access as UInt64, changes only its own bit and hands the whole mask
		/// to SetValue, so other permissions are kept; e.g. Access 5 with bit 1 turned on gives 7.
		/// </summary>
		public void SetAccessTabDocumentos(bool onoff)
		{
			UInt64	flag = (UInt64)m_Access;
			
			BitManipulation.SetBit(ref flag, 0, onoff);
			SetValue((int)Users.Columns.Number.Access, (Int64)flag);
		}

		public void SetAccessTabCCorrente(bool onoff)
		{
			UInt64	flag = (UInt64)m_Access;

			BitManipulation.SetBit(ref flag, 1, onoff);
			SetValue((int)Users.Columns.Number.Access, (Int64)flag);
		}
				
		public void SetAccessTabArtigos(bool onoff)
		{
			UInt64	flag = (UInt64)m_Access;

			BitManipulation.SetBit(ref flag, 2, onoff);
			SetValue((int)Users.Columns.Number.Access, (Int64)flag);
		}

		public void SetAccessTabTerceiros(bool onoff)
		{
			UInt64	flag = (UInt64)m_Access;

			BitManipulation.SetBit(ref flag, 3, onoff);
			SetValue((int)Users.Columns.Number.Access, (Int64)flag);
		}

		public void SetAccessTabImpresao(bool onoff)
		{
			UInt64	flag = (UInt64)m_Access;

			BitManipulation.SetBit(ref flag, 5, onoff);
			SetValue((int)Users.Columns.Number.Access, (Int64)flag);
		}

		public void SetAccessTabTabelas(bool onoff)
		{
			UInt64	flag = (UInt64)m_Access;

			BitManipulation.SetBit(ref flag, 4, onoff);
			SetValue((int)Users.Columns.Number.Access, (Int64)flag);
		}

		public void SetAccessTabUtil(bool onoff)
		{
			UInt64	flag = (UInt64)m_Access;

			BitManipulation.SetBit(ref flag, 6, onoff);
			SetValue((int)Users.Columns.Number.Access, (Int64)flag);
		}
		
		public void SetAccessUtil_BtnConfig(bool onoff)
		{
			UInt64	flag = (UInt64)m_Access;
			
			BitManipulation.SetBit(ref flag, 16, onoff);
			SetValue((int)Users.Columns.Number.Access, (Int64)flag);
		}

		/// <summary>
		/// Uses bit 17, the same position CanAccessUtil_BtnSync reads.
		/// </summary>
		public void SeAccessUtil_BtnSync(bool onoff)
		{
			UInt64	flag = (UInt64)m_Access;
			
			BitManipulation.SetBit(ref flag, 17, onoff);
			SetValue((int)Users.Columns.Number.Access, (Int64)flag);
		}
		
		public void SetAccessUtil_BtnDatabase(bool onoff)
		{
			UInt64	flag = (UInt64)m_Access;
			
			BitManipulation.SetBit(ref flag, 19, onoff);
			SetValue((int)Users.Columns.Number.Access, (Int64)flag);
		}
		

		/// <summary>
		/// Bit 21 is the highest position used by this class, well inside the 64 bits of Access.
		/// </summary>
		public void SetAccessUtil_BtnStockControl(bool onoff)
		{
			UInt64	flag = (UInt64)m_Access;
			
			BitManipulation.SetBit(ref flag, 21, onoff);
			SetValue((int)Users.Columns.Number.Access, (Int64)flag);
		}
		#endregion Properties
	}
}
