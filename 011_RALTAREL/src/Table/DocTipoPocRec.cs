/*
 * Holds one row of the DocTipoPoc table as typed fields mirrored in the base class's m_values
 * array, indexed by DocTipoPoc.Columns.Number. On loading, CopyFromArrayToField feeds every slot
 * to SetFieldValue for conversion into a field, and CopyFromFieldToArray writes the fields back.
 * Each property setter updates both copies so they stay in step. The Flags short is read and
 * changed bit by bit, and the debit, credit, client and supplier tests hand the row's code to
 * DocumPoc.
 */
namespace RALTAREL.Table
{
	using System;
	using RALTAREL.Docum;
	using RALTAREL.Util;

	public class DocTipoPocRec : Record
	{
		private long m_DocTipoPoc;
		private String m_Design;
		private short m_Flags;
		private long m_LastNr;
		private String m_FormName;
		private short m_NrVias;

		public DocTipoPocRec(IColumnColletion columns) : base(columns) {}

		public DocTipoPocRec(): base(new DocTipoPoc.Columns())
		{
		}

		public DocTipoPocRec(IRecord rec) : base(rec)
		{
		}

		protected override void CopyFromFieldToArray()
		{
			m_values[(int)RALTAREL.Table.DocTipoPoc.Columns.Number.DocTipoPoc]     = m_DocTipoPoc;
			m_values[(int)RALTAREL.Table.DocTipoPoc.Columns.Number.Design]      = m_Design;
			m_values[(int)RALTAREL.Table.DocTipoPoc.Columns.Number.Flags]       = m_Flags;
			m_values[(int)RALTAREL.Table.DocTipoPoc.Columns.Number.LastNr]      = m_LastNr;
			m_values[(int)RALTAREL.Table.DocTipoPoc.Columns.Number.FormName]    = m_FormName;
			m_values[(int)RALTAREL.Table.DocTipoPoc.Columns.Number.NrVias]      = m_NrVias;
		}

		protected override void CopyFromArrayToField()
		{
			object o = null;
			// Relies on m_values being ordered like DocTipoPoc.Columns.Number, because the slot
			// index is passed straight on as the column number.
			for (int i=0; i<m_values.Length; i++)
			{
				o = m_values[i];
				SetFieldValue(i, o);
			}
		}

		protected override void SetFieldValue(int i, object obj)
		{
			// Null and DBNull are treated alike: numbers become 0 and strings null. Numeric cells
			// are parsed from their ToString text, so any value whose text is a valid integer is
			// accepted, while text out of range for the target type throws.
			if (obj == null)
				obj = DBNull.Value;

			// An index with no matching case leaves every field unchanged.
			switch ((DocTipoPoc.Columns.Number)i)
			{
				case RALTAREL.Table.DocTipoPoc.Columns.Number.DocTipoPoc:
					m_DocTipoPoc     = (obj==DBNull.Value ? 0 : Int64.Parse(obj.ToString()));
					break;
				case RALTAREL.Table.DocTipoPoc.Columns.Number.Design:
					m_Design      = (obj==DBNull.Value ? null : (String)obj);
					break;
				case RALTAREL.Table.DocTipoPoc.Columns.Number.Flags:
					m_Flags       = (obj==DBNull.Value ? (short)0 : Int16.Parse(obj.ToString()));
					break;
				case RALTAREL.Table.DocTipoPoc.Columns.Number.LastNr:
					m_LastNr      = (obj==DBNull.Value ? 0 : Int64.Parse(obj.ToString()));
					break;
				case RALTAREL.Table.DocTipoPoc.Columns.Number.FormName:
					m_FormName    = (obj==DBNull.Value ? null : (String)obj);
					break;
				case RALTAREL.Table.DocTipoPoc.Columns.Number.NrVias:
					m_NrVias      = (obj==DBNull.Value ? (short)0 : Int16.Parse(obj.ToString()));break;
			}
		}

		public override object Clone()
		{
			// Copies through the IRecord constructor, so what gets copied is decided by the base
			// Record.
			return new DocTipoPocRec(this);
		}

		public long DocTipoPoc
		{
			get { return m_DocTipoPoc; }
			set
			{
				m_DocTipoPoc = value;
				m_values[(int)RALTAREL.Table.DocTipoPoc.Columns.Number.DocTipoPoc] = value;
			}
		}

		/// <summary>
		/// Text form of the code; the long is cast to uint, which keeps only its low 32 bits.
		/// </summary>
		public String DocTipoPocEx { get { return DocumPoc.Decode((uint)m_DocTipoPoc); } }


		public String Design
		{
			get { return m_Design; }
			set
			{
				// Longer descriptions are cut to the first 32 characters instead of being
				// rejected, unlike FormName.
				if (value != null)
				{
					if (value.Length > 32)
						value = value.Substring(0, 32);
				}
				m_Design = value;
				m_values[(int)RALTAREL.Table.DocTipoPoc.Columns.Number.Design] = value;
			}
		}

		public short Flags
		{
			get { return m_Flags; }
			set
			{
				m_Flags = value;
				m_values[(int)RALTAREL.Table.DocTipoPoc.Columns.Number.Flags] = value;
			}
		}

		public long LastNr
		{
			get { return m_LastNr; }
			set
			{
				m_LastNr = value;
				m_values[(int)RALTAREL.Table.DocTipoPoc.Columns.Number.LastNr] = value;
			}
		}

		public String FormName
		{
			get { return m_FormName; }
			set
			{
				if (value != null)
				{
					// More than 32 characters throws IndexOutOfRangeException, and neither the
					// field nor the array slot is changed.
					if (value.Length > 32)
						throw new IndexOutOfRangeException("TpDocPocRec.FormName: O tamanho máximo para o nome do formulário é "+32);
				}
				m_FormName = value;
				m_values[(int)RALTAREL.Table.DocTipoPoc.Columns.Number.FormName] = value;
			}
		}

		public short NrVias
		{
			get { return m_NrVias; }
			set
			{
				m_NrVias = value;
				m_values[(int)RALTAREL.Table.DocTipoPoc.Columns.Number.NrVias] = value;
			}
		}

		/// <summary>
		/// Flags is cast to ushort, so only the low 16 bits exist: bit 0 imports from BelsaVia, bit
		/// 1 is automatic movement.
		/// </summary>
		public bool IsMovAutomatica() { return BitManipulation.GetBit((ushort)m_Flags, 1); }
		/// <summary>
		/// Casting the short to ushort keeps its bit pattern, so a negative Flags value still reads
		/// its low bits correctly.
		/// </summary>
		public bool ImportaDoBelsaVia() { return BitManipulation.GetBit((ushort)m_Flags, 0); }
		public bool IsDebito() { return DocumPoc.IsDebito((uint)m_DocTipoPoc); }
		public bool IsCredito() { return DocumPoc.IsCredito((uint)m_DocTipoPoc); }
		public bool IsCli() { return DocumPoc.IsCli((uint)m_DocTipoPoc); }
		public bool IsFor() { return DocumPoc.IsFor((uint)m_DocTipoPoc); }

		public bool IsDebitoCli() { return DocumPoc.IsDebitoCli((uint)m_DocTipoPoc); }
		public bool IsDebitoFor() { return DocumPoc.IsDebitoFor((uint)m_DocTipoPoc); }
		public bool IsCreditoCli() { return DocumPoc.IsCreditoCli((uint)m_DocTipoPoc); }
		public bool IsCreditoFor() { return DocumPoc.IsCreditoFor((uint)m_DocTipoPoc); }

		/// <summary>
		/// The new value is stored through the base SetValue with the Flags column index rather
		/// than through the Flags property. The ushort round trip back to short keeps every bit;
		/// e.g. Flags 1 with on = true becomes 3.
		/// </summary>
		public void SetMovAutomatica(bool on)
		{
			ushort flags = (ushort)m_Flags;
			BitManipulation.SetBit(ref flags, 1, on);
			SetValue((int)RALTAREL.Table.DocTipoPoc.Columns.Number.Flags, (short)flags);
		}

		public void SetImportaDoBelsaVia(bool on)
		{
			ushort flags = (ushort)m_Flags;
			BitManipulation.SetBit(ref flags, 0, on);
			SetValue((int)RALTAREL.Table.DocTipoPoc.Columns.Number.Flags, (short)flags);
		}
	}
}
