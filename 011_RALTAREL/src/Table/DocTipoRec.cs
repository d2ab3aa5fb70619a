/*
 * Holds one row of the DocTipo table, which describes a document type: its packed code,
 * description, copies, behaviour and access bit masks, signature state and links to other tables.
 * Each column lives both in a typed field and in the base m_values slot named by
 * DocTipo.Columns.Number. CopyFromArrayToField converts slots into fields through SetFieldValue,
 * and CopyFromFieldToArray writes them back. Property setters pass the field by reference to
 * OnPropertyChanged and then write the slot. The category helpers decode m_DocTipo through the
 * Docum class, while the remaining helpers read or set single bits of Flags and FlagAcesso.
 */
using System;
using RALTAREL.Docum;
using RALTAREL.Util;

namespace RALTAREL.Table
{
	public class DocTipoRec : Record
	{
		/// <summary>
		/// Packed document type in the Docum layout: the category position times 1024 plus a series
		/// in the low 10 bits.
		/// </summary>
		private long m_DocTipo;
		private String m_Design;
		private short m_NrVias;
		/// <summary>
		/// Behaviour bit mask; IsDocCertificado and the getters and Set* methods below name the bit
		/// each one uses.
		/// </summary>
		private long m_Flags;
		private String m_LastSig;
		private String m_SAFTT;
		private long m_LastNr;
		private long m_LastDate;
		private short m_VerSign;
		private String m_FormName;
		private long m_DocTipoPoc;
		private byte m_NrTabCDUDoc;
		/// <summary>
		/// Access bit mask, bits 0 to 10, read by the Pode* methods and written by their Set*
		/// counterparts.
		/// </summary>
		private long m_FlagAcesso;

      public DocTipoRec(IColumnColletion columns) : base(columns) {}

		public DocTipoRec(): base(new DocTipo.Columns())
		{
		}

		public DocTipoRec(IRecord rec) : base(rec)
		{
		}

		protected override void CopyFromFieldToArray()
		{
			m_values[(int)RALTAREL.Table.DocTipo.Columns.Number.DocTipo]    = m_DocTipo;
			m_values[(int)RALTAREL.Table.DocTipo.Columns.Number.Design]     = m_Design;
			m_values[(int)RALTAREL.Table.DocTipo.Columns.Number.NrVias]     = m_NrVias;
			m_values[(int)RALTAREL.Table.DocTipo.Columns.Number.Flags]      = m_Flags;
			m_values[(int)RALTAREL.Table.DocTipo.Columns.Number.LastSig]    = m_LastSig;
			m_values[(int)RALTAREL.Table.DocTipo.Columns.Number.SAFTT]      = m_SAFTT;
			m_values[(int)RALTAREL.Table.DocTipo.Columns.Number.LastNr]     = m_LastNr;
			m_values[(int)RALTAREL.Table.DocTipo.Columns.Number.LastDate]   = m_LastDate;
			m_values[(int)RALTAREL.Table.DocTipo.Columns.Number.VerSign]    = m_VerSign;
			m_values[(int)RALTAREL.Table.DocTipo.Columns.Number.FormName] = m_FormName;
			m_values[(int)RALTAREL.Table.DocTipo.Columns.Number.DocTipoPoc] = m_DocTipoPoc;
        	m_values[(int)RALTAREL.Table.DocTipo.Columns.Number.NrTabCDUDoc] = m_NrTabCDUDoc;
         m_values[(int)RALTAREL.Table.DocTipo.Columns.Number.FlagAcesso] = m_FlagAcesso;
		}

		protected override void CopyFromArrayToField()
		{
			// Every slot is converted in array order, so slot i must belong to column number i.
			object o = null;
			for (int i=0; i<m_values.Length; i++)
			{
				o = m_values[i];
				SetFieldValue(i, o);
			}
		}

		protected override void SetFieldValue(int i, object obj)
		{
			// Null and DBNull both give the type's default: 0 for numbers, null for strings.
			// Numbers are parsed from their ToString text, so a string such as "12" is accepted,
			// while text that does not fit the field throws; e.g. "300" for the byte NrTabCDUDoc.
			if (obj == null)
				obj = DBNull.Value;

			// Indices with no case are ignored, so extra slots in m_values leave the fields
			// untouched.
			switch ((DocTipo.Columns.Number)i)
			{
			case RALTAREL.Table.DocTipo.Columns.Number.DocTipo:
				m_DocTipo     = (obj==DBNull.Value ? 0 : Int64.Parse(obj.ToString()));
				break;
			case RALTAREL.Table.DocTipo.Columns.Number.Design:
				m_Design      = (obj==DBNull.Value ? null : (String)obj);
				break;
			case RALTAREL.Table.DocTipo.Columns.Number.NrVias:
				m_NrVias      = (obj==DBNull.Value ? (short) 0 : Int16.Parse(obj.ToString()));
				break;
			case RALTAREL.Table.DocTipo.Columns.Number.Flags:
				m_Flags       = (obj==DBNull.Value ? 0 : Int64.Parse(obj.ToString()));
				break;
			case RALTAREL.Table.DocTipo.Columns.Number.LastSig:
				m_LastSig     = (obj==DBNull.Value ? null : (String)obj);
				break;
			case RALTAREL.Table.DocTipo.Columns.Number.SAFTT:
				m_SAFTT       = (obj==DBNull.Value ? null : (String)obj);
				break;
			case RALTAREL.Table.DocTipo.Columns.Number.LastNr:
				m_LastNr      = (obj==DBNull.Value ? 0 : Int64.Parse(obj.ToString()));
				break;
			case RALTAREL.Table.DocTipo.Columns.Number.LastDate:
				m_LastDate    = (obj==DBNull.Value ? 0 : Int64.Parse(obj.ToString()));
				break;
			case RALTAREL.Table.DocTipo.Columns.Number.VerSign:
				m_VerSign     = (obj==DBNull.Value ? (short) 0 : Int16.Parse(obj.ToString()));
				break;
			case RALTAREL.Table.DocTipo.Columns.Number.FormName:
				m_FormName    = (obj==DBNull.Value ? null : (String)obj);
				break;
			case RALTAREL.Table.DocTipo.Columns.Number.DocTipoPoc:
				m_DocTipoPoc      = (obj==DBNull.Value ? 0 : Int64.Parse(obj.ToString()));
				break;
        	case RALTAREL.Table.DocTipo.Columns.Number.NrTabCDUDoc:
            	m_NrTabCDUDoc      = (obj==DBNull.Value ? (byte) 0 : byte.Parse(obj.ToString()));
               	break;
			case RALTAREL.Table.DocTipo.Columns.Number.FlagAcesso:
				m_FlagAcesso       = (obj==DBNull.Value ? 0 : Int64.Parse(obj.ToString()));
	           	break;
			}
		}

		public override object Clone()
		{
			// Copies through the IRecord constructor, so the base Record decides which state the
			// clone receives.
			return new DocTipoRec(this);
		}

		public long DocTipo
		{
			get { return m_DocTipo; }
			set
			{
				// The backing field goes to OnPropertyChanged by reference instead of being
				// assigned here; the m_values slot is written afterwards in every case.
				OnPropertyChanged("DocTipo", ref m_DocTipo, ref value);
				m_values[(int)RALTAREL.Table.DocTipo.Columns.Number.DocTipo] = value;
			}
		}

		/// <summary>
		/// Inside RALTAREL.Table a bare Docum names the RALTAREL.Docum namespace, hence Docum.Docum
		/// for the class. The long is cast to uint, which keeps its low 32 bits.
		/// </summary>
		public String DocTipoEx { get { return Docum.Docum.Decode((uint)m_DocTipo); } }


		public String Design
		{
			get { return m_Design; }
			set
			{
				if (value != null)
				{
					// Over-long descriptions are silently cut to 32 characters rather than
					// rejected.
					if (value.Length > 32)
						value = value.Substring(0, 32);
				}
				OnPropertyChanged("Design", ref m_Design, ref value);
				m_values[(int)RALTAREL.Table.DocTipo.Columns.Number.Design] = value;
			}
		}

		public short NrVias
		{
			get { return m_NrVias; }
			set
			{
				OnPropertyChanged("NrVias", ref m_NrVias, ref value);
				m_values[(int)RALTAREL.Table.DocTipo.Columns.Number.NrVias] = value;
			}
		}

		public long Flags
		{
			get { return m_Flags; }
			set
			{
				OnPropertyChanged("Flags", ref m_Flags, ref value);
				m_values[(int)RALTAREL.Table.DocTipo.Columns.Number.Flags] = value;
			}
		}

		public String LastSig
		{
			get { return m_LastSig; }
			set
			{
				if (value != null)
				{
					// More than 200 characters throws IndexOutOfRangeException before
					// OnPropertyChanged or the array slot is touched.
					if (value.Length > 200)
						throw new IndexOutOfRangeException("TpDocRec.LastSig: O tamanho máximo para a assinatura digital é "+200);
				}
				OnPropertyChanged("LastSig", ref m_LastSig, ref value);
				m_values[(int)RALTAREL.Table.DocTipo.Columns.Number.LastSig] = value;
			}
		}

		public String SAFTT
		{
			get { return m_SAFTT; }
			set
			{
				if (value != null)
				{
					// At most 3 characters are allowed; longer values throw before anything is
					// stored.
					if (value.Length > 3)
						throw new IndexOutOfRangeException("TpDocRec.SAFTT: O tamanho máximo para o SAFTT é "+3);
				}
				OnPropertyChanged("SAFTT", ref m_SAFTT, ref value);
				m_values[(int)RALTAREL.Table.DocTipo.Columns.Number.SAFTT] = value;
			}
		}

		public long LastNr
		{
			get { return m_LastNr; }
			set
			{
				OnPropertyChanged("LastNr", ref m_LastNr, ref value);
				m_values[(int)RALTAREL.Table.DocTipo.Columns.Number.LastNr] = value;
			}
		}

		public long LastDate
		{
			get { return m_LastDate; }
			set
			{
				OnPropertyChanged("LastDate", ref m_LastDate, ref value);
				m_values[(int)RALTAREL.Table.DocTipo.Columns.Number.LastDate] = value;
			}
		}

		public short VerSign
		{
			get { return m_VerSign; }
			set
			{
				OnPropertyChanged("VerSign", ref m_VerSign, ref value);
				m_values[(int)RALTAREL.Table.DocTipo.Columns.Number.VerSign] = value;
			}
		}


		public String FormName
		{
			get { return m_FormName; }
			set
			{
				if (value != null)
				{
					// The limit here is 30 characters, not the 32 used by DocTipoPocRec.FormName.
					if (value.Length > 30)
						throw new IndexOutOfRangeException("TpDocRec.FormName: O tamanho máximo para o nome do formulário é "+30);
				}
				OnPropertyChanged("FormName", ref m_FormName, ref value);
				m_values[(int)RALTAREL.Table.DocTipo.Columns.Number.FormName] = value;
			}
		}

		public long DocTipoPoc
		{
			get { return m_DocTipoPoc; }
			set
			{
				OnPropertyChanged("DocTipoPoc", ref m_DocTipoPoc, ref value);
				m_values[(int)RALTAREL.Table.DocTipo.Columns.Number.DocTipoPoc] = value;
			}
		}

		/// <summary>
		/// Stored as a byte, so values run 0 to 255; HasCDUDoc treats 0 as no table.
		/// </summary>
		public byte NrTabCDUDoc
      {
         get { return m_NrTabCDUDoc; }
         set
         {
            OnPropertyChanged("NrTabCDUDoc", ref m_NrTabCDUDoc, ref value);
            m_values[(int)RALTAREL.Table.DocTipo.Columns.Number.NrTabCDUDoc] = value;
         }
      }

		public long FlagAcesso
		{
			get { return m_FlagAcesso; }
			set
			{
				OnPropertyChanged("FlagAcesso", ref m_FlagAcesso, ref value);
				m_values[(int)RALTAREL.Table.DocTipo.Columns.Number.FlagAcesso] = value;
			}
		}

		public bool HasLasSignature()
		{
			// Null and empty strings both count as having no signature.
			return !String.IsNullOrEmpty(m_LastSig);
		}

      /// <summary>
      /// Zero or a negative code counts as no linked DocTipoPoc.
      /// </summary>
      public bool HasCodigoBaseMovimento() { return m_DocTipoPoc > 0; }
      public bool HasCDUDoc() { return m_NrTabCDUDoc > 0; }
		/// <summary>
		/// Only the output and sales categories (Docum positions 2 and 4) allow certification.
		/// </summary>
		public bool PermiteCertificacao() { return IsDocSaida() || IsDocVenda(); }
      /// <summary>
      /// Warehouse output covers sales, output and summary documents; warehouse entry is the entry
      /// category alone.
      /// </summary>
      public bool IsDocSaidaArmazem() { return IsDocVenda() || IsDocSaida() || IsDocResumo(); }
      public bool IsDocEntradaArmazem() { return IsDocEntrada(); }
		/// <summary>
		/// The client side groups client orders with sales, output and summary documents; the
		/// supplier side below groups supplier orders with entry documents.
		/// </summary>
		public bool IsDocCli() { return IsDocEncCli() || IsDocVenda() || IsDocSaida() || IsDocResumo(); }
		public bool IsDocForn() { return IsDocEncForn() || IsDocEntrada(); }
		public bool IsDocEntrada() { return Docum.Docum.IsDocEntrada((uint)m_DocTipo); }
		public bool IsDocSaida() { return Docum.Docum.IsDocSaida((uint)m_DocTipo); }
		public bool IsDocVenda() { return Docum.Docum.IsDocVenda((uint)m_DocTipo); }
		public bool IsDocResumo() { return Docum.Docum.IsDocResumo((uint)m_DocTipo); }
		public bool IsDocEncForn() { return Docum.Docum.IsDocEncForn((uint)m_DocTipo); }
		public bool IsDocEncCli() { return Docum.Docum.IsDocEncCli((uint)m_DocTipo); }
		public bool IsDocEncomenda() { return IsDocEncCli() || IsDocEncForn(); }
		/// <summary>
		/// Flags bit positions: IsDocCertificado 0, SuportHandDigitalSign 1, PaymentRequired 2,
		/// NotSendPriceToBelsaVia 3, IsDocRegularizacao 4, ProcessaImposto 6, MovStockNeg 7
		/// (inverted), GerarLanIrregulares 8, MovStock 9.
		/// </summary>
		public bool IsDocRegularizacao() { return BitManipulation.GetBit((ulong)m_Flags, 4); }
		public bool IsDocCertificado() { return BitManipulation.GetBit((ulong)m_Flags, 0); }
		public bool SuportHandDigitalSign() { return BitManipulation.GetBit((ulong)m_Flags, 1); }
		public bool PaymentRequired() { return BitManipulation.GetBit((ulong)m_Flags, 2); }
      public bool NotSendPriceToBelsaVia() { return BitManipulation.GetBit((ulong)m_Flags, 3); }
      public bool GerarLanIrregulares() { return BitManipulation.GetBit((ulong)m_Flags, 8); }
      public bool MovStock() { return BitManipulation.GetBit((ulong)m_Flags, 9); }
      /// <summary>
      /// This bit is inverted: MovStockNeg is true when bit 7 is clear. A Flags value of 0
      /// therefore gives MovStockNeg true while MovStock (bit 9) is false.
      /// </summary>
      public bool MovStockNeg() { return !BitManipulation.GetBit((ulong)m_Flags, 7); }
      public bool ProcessaImposto() { return BitManipulation.GetBit((ulong)m_Flags, 6); }

		public void SetDocRegularizacao(bool on)
		{
			// Each setter round-trips through ulong so the long's bit pattern is kept, changes one
			// bit, and stores the result through the base SetValue on the Flags column rather than
			// through the Flags property; e.g. Flags 0 with on = true gives 16.
			ulong flags = (ulong)m_Flags;
			BitManipulation.SetBit(ref flags, 4, on);
			SetValue((int)RALTAREL.Table.DocTipo.Columns.Number.Flags, (long)flags);
		}

		public void SetDocCertificado(bool on)
		{
			ulong flags = (ulong)m_Flags;
			BitManipulation.SetBit(ref flags, 0, on);
			SetValue((int)RALTAREL.Table.DocTipo.Columns.Number.Flags, (long)flags);
		}

		public void SetSuportHandDigitalSign(bool on)
		{
			ulong flags = (ulong)m_Flags;
			BitManipulation.SetBit(ref flags, 1, on);
			SetValue((int)RALTAREL.Table.DocTipo.Columns.Number.Flags, (long)flags);
		}

		public void SetPaymentRequired(bool on)
		{
			ulong flags = (ulong)m_Flags;
			BitManipulation.SetBit(ref flags, 2, on);
			SetValue((int)RALTAREL.Table.DocTipo.Columns.Number.Flags, (long)flags);
		}

      public void SetNotSendPriceToBelsaVia(bool on)
      {
         ulong flags = (ulong)m_Flags;
         BitManipulation.SetBit(ref flags, 3, on);
         SetValue((int)RALTAREL.Table.DocTipo.Columns.Number.Flags, (long)flags);
      }

      public void SetMovStock(bool on)
      {
         ulong flags = (ulong)m_Flags;
         BitManipulation.SetBit(ref flags, 9, on);
         SetValue((int)RALTAREL.Table.DocTipo.Columns.Number.Flags, (long)flags);
      }

      public void SetGerarLanIrregulares(bool on)
      {
         ulong flags = (ulong)m_Flags;
         BitManipulation.SetBit(ref flags, 8, on);
         SetValue((int)RALTAREL.Table.DocTipo.Columns.Number.Flags, (long)flags);
      }

      /// <summary>
      /// Stores the inverse: on = true clears bit 7, matching the negated read in MovStockNeg; e.g.
      /// Flags 128 with on = true becomes 0.
      /// </summary>
      public void SetMovStockNeg(bool on)
      {
         ulong flags = (ulong)m_Flags;
         BitManipulation.SetBit(ref flags, 7, !on);
         SetValue((int)RALTAREL.Table.DocTipo.Columns.Number.Flags, (long)flags);
      }

      public void SetProcessaImposto(bool on)
      {
         ulong flags = (ulong)m_Flags;
         BitManipulation.SetBit(ref flags, 6, on);
         SetValue((int)RALTAREL.Table.DocTipo.Columns.Number.Flags, (long)flags);
      }

		// FlagAcesso
      public bool PodeAssinarDocumento() { return BitManipulation.GetBit((ulong)m_FlagAcesso, 10); }
      /// <summary>
      /// FlagAcesso bit positions: PodeCriarDoc 0, PodeDestruirDoc 1, PodeInserirNovasLinhas 2,
      /// PodeImprimirDoc 3, PodeExportarDoc 4, PodeImportarDoc 5, PodeAtribuirBonus 6,
      /// PodeModificarLancamentos 7, PodeModificarPrecoSugerido 8, PodeModificarDescontoSugerido 9,
      /// PodeAssinarDocumento 10.
      /// </summary>
      public bool PodeAtribuirBonus() { return BitManipulation.GetBit((ulong)m_FlagAcesso, 6); }
      public bool PodeCriarDoc() { return BitManipulation.GetBit((ulong)m_FlagAcesso, 0); }
      public bool PodeDestruirDoc() { return BitManipulation.GetBit((ulong)m_FlagAcesso, 1); }
      public bool PodeExportarDoc() { return BitManipulation.GetBit((ulong)m_FlagAcesso, 4); }
      public bool PodeImportarDoc() { return BitManipulation.GetBit((ulong)m_FlagAcesso, 5); }
      public bool PodeImprimirDoc() { return BitManipulation.GetBit((ulong)m_FlagAcesso, 3); }
      public bool PodeInserirNovasLinhas() { return BitManipulation.GetBit((ulong)m_FlagAcesso, 2); }
      public bool PodeModificarDescontoSugerido() { return BitManipulation.GetBit((ulong)m_FlagAcesso, 9); }
      public bool PodeModificarLancamentos() { return BitManipulation.GetBit((ulong)m_FlagAcesso, 7); }
      public bool PodeModificarPrecoSugerido() { return BitManipulation.GetBit((ulong)m_FlagAcesso, 8); }

      /// <summary>
      /// Follows the same pattern as the Flags setters, but on the FlagAcesso column; e.g.
      /// FlagAcesso 1 with on = true sets bit 10 and gives 1025.
      /// </summary>
      public void SetPodeAssinarDocumento(bool on)
      {
         ulong flagAcesso = (ulong)m_FlagAcesso;
         BitManipulation.SetBit(ref flagAcesso, 10, on);
         SetValue((int)RALTAREL.Table.DocTipo.Columns.Number.FlagAcesso, (long)flagAcesso);
      }

      public void SetPodeAtribuirBonus(bool on)
      {
         ulong flagAcesso = (ulong)m_FlagAcesso;
         BitManipulation.SetBit(ref flagAcesso, 6, on);
         SetValue((int)RALTAREL.Table.DocTipo.Columns.Number.FlagAcesso, (long)flagAcesso);
      }

      public void SetPodeCriarDoc(bool on)
      {
         ulong flagAcesso = (ulong)m_FlagAcesso;
         BitManipulation.SetBit(ref flagAcesso, 0, on);
         SetValue((int)RALTAREL.Table.DocTipo.Columns.Number.FlagAcesso, (long)flagAcesso);
      }
      
      public void SetPodeDestruirDoc(bool on)
      {
         ulong flagAcesso = (ulong)m_FlagAcesso;
         BitManipulation.SetBit(ref flagAcesso, 1, on);
         SetValue((int)RALTAREL.Table.DocTipo.Columns.Number.FlagAcesso, (long)flagAcesso);
      }
      
      public void SetPodeExportarDoc(bool on)
      {
         ulong flagAcesso = (ulong)m_FlagAcesso;
         BitManipulation.SetBit(ref flagAcesso, 4, on);
         SetValue((int)RALTAREL.Table.DocTipo.Columns.Number.FlagAcesso, (long)flagAcesso);
      }
      
      public void SetPodeImportarDoc(bool on)
      {
         ulong flagAcesso = (ulong)m_FlagAcesso;
         BitManipulation.SetBit(ref flagAcesso, 5, on);
         SetValue((int)RALTAREL.Table.DocTipo.Columns.Number.FlagAcesso, (long)flagAcesso);
      }
      
      public void SetPodeImprimirDoc(bool on)
      {
         ulong flagAcesso = (ulong)m_FlagAcesso;
         BitManipulation.SetBit(ref flagAcesso, 3, on);
         SetValue((int)RALTAREL.Table.DocTipo.Columns.Number.FlagAcesso, (long)flagAcesso);
      }

      public void SetPodeInserirNovasLinhas(bool on)
      {
         ulong flagAcesso = (ulong)m_FlagAcesso;
         BitManipulation.SetBit(ref flagAcesso, 2, on);
         SetValue((int)RALTAREL.Table.DocTipo.Columns.Number.FlagAcesso, (long)flagAcesso);
      }

      public void SetPodeModificarDescontoSugerido(bool on)
      {
         ulong flagAcesso = (ulong)m_FlagAcesso;
         BitManipulation.SetBit(ref flagAcesso, 9, on);
         SetValue((int)RALTAREL.Table.DocTipo.Columns.Number.FlagAcesso, (long)flagAcesso);
      }
      
      public void SetPodeModificarLancamentos(bool on)
      {
         ulong flagAcesso = (ulong)m_FlagAcesso;
         BitManipulation.SetBit(ref flagAcesso, 7, on);
         SetValue((int)RALTAREL.Table.DocTipo.Columns.Number.FlagAcesso, (long)flagAcesso);
      }
      
      public void SetPodeModificarPrecoSugerido(bool on)
      {
         ulong flagAcesso = (ulong)m_FlagAcesso;
         BitManipulation.SetBit(ref flagAcesso, 8, on);
         SetValue((int)RALTAREL.Table.DocTipo.Columns.Number.FlagAcesso, (long)flagAcesso);
      }
	}
}
