using System;
using QUAVADEX.Util;

namespace QUAVADEX.BD.TBL {
	/// <summary>
	/// Type Document Record
	/// <para>Represents a row in the Document Types Table TBL_TpDoc</para>
	/// </summary>
	/// <remarks>
	/// Primary Keys: "TBL_TpDoc"."PK_TBL_TpDoc"
	/// </remarks>
	public class TpDocDataRecord : DataRecord {
		private long m_TpDoc;
		private string m_Design;
		private long m_Flags;
		private string m_LastSignature;
		private string m_SAFTTpDoc;
		private long m_LastNrDoc;
		private long m_LastDateDoc;
		private short m_VerSign;
		private string m_PosDef;

		public bool IsDocCertificado() {
			// Bit 0 of Flags: for example, Flags = 5 (binary 101) has bits 0 and 2 set, so this
			// and IsPaymentRequired return true.
			return MUtil.GetBit((ulong)m_Flags, 0);
		}
		public bool HasLastSignature() {
			return !String.IsNullOrEmpty(m_LastSignature);
		}

		public bool HasHandWriteSignature() {
			// Bits 1 to 4 are read the same way; for example, Flags = 16 sets only bit 4,
			// IsRegularizacao.
			return MUtil.GetBit((ulong)m_Flags, 1);
		}
		public bool IsPaymentRequired() {
			return MUtil.GetBit((ulong)m_Flags, 2);
		}
		public bool NotSendPriceToBelsaVia() {
			return MUtil.GetBit((ulong)m_Flags, 3);
		}
		public bool IsRegularizacao() {
			return MUtil.GetBit((ulong)m_Flags, 4);
		}

		/// <summary>
		/// gets whatever is the value of the primary key of this table in mobile
		/// </summary>
		public override object PK_Value {
			get { return TpDoc; }
		}
		/// <summary>
		/// Gets the Serie part of the document type as a character
		/// </summary>
		public char SerieDoc {
			get {
				// When TpDoc is 0, TpDocEx would return "0", so this returns '\0' instead of the
				// character '0'.
				if(m_TpDoc != 0)
					return TpDocEx[0];
				return '\0';
			}
		}
		/// <summary>
		/// Gets the Text representation of the Document type
		/// </summary>
		public string TpDocEx {
			get {
				if (m_TpDoc == 0)
					return m_TpDoc.ToString();
				// The getter decodes with Docum and the setter encodes with DocTpDoc; a value set
				// here reads back only if the two agree.
				return Docum.Decode((uint)m_TpDoc);
			}

			set {
				// The change is raised as "TpDocEx", not "TpDoc", even though it writes the same
				// field as the TpDoc property.
				long tpDoc = DocTpDoc.Decode(value);
				if (CheckProPertyChanged("TpDocEx", ref m_TpDoc, ref tpDoc))
					DisplayInfoChanged();
			}
		}

		/// <summary>
		/// Gets This record TpDoc, also known as "DocExactType"
		/// </summary>
		public long TpDoc {
			get { return m_TpDoc; }
			set {
				if (CheckProPertyChanged("TpDoc", ref m_TpDoc, ref value))
					DisplayInfoChanged();
			}
		}

		/// <summary>
		/// Gets This record Design, a small description of the document type
		/// </summary>
		public string Design {
			get { return m_Design; }
			set {
				if (CheckProPertyChanged("Design", ref m_Design, ref value))
					DisplayInfoChanged();
			}
		}

		/// <summary>
		/// Gets This record Flags, the flags of the document type
		/// </summary>
		public long Flags {
			get { return m_Flags; }
			set {
				if (CheckProPertyChanged("Flags", ref m_Flags, ref value))
					DisplayInfoChanged();
			}
		}

		/// <summary>
		/// Gets This record LastSignature, the last signature certification of the document type
		/// </summary>
		public string LastSignature {
			get { return m_LastSignature; }
			set {
				if (CheckProPertyChanged("LastSignature", ref m_LastSignature, ref value))
					DisplayInfoChanged();
			}
		}
		/// <summary>
		/// Gets This record SAFTTpDoc, the SAFT Document Type
		/// </summary>
		public string SAFTTpDoc {
			get { return m_SAFTTpDoc; }
			set {
				if (CheckProPertyChanged("SAFTTpDoc", ref m_SAFTTpDoc, ref value))
					DisplayInfoChanged();
			}
		}
		/// <summary>
		/// Gets This record LastNrDoc, the last number of document of this type
		/// </summary>
		public long LastNrDoc {
			get { return m_LastNrDoc; }
			set {
				if (CheckProPertyChanged("LastNrDoc", ref m_LastNrDoc, ref value))
					DisplayInfoChanged();
			}
		}
		/// <summary>
		/// Gets This record VerSign, the version signature
		/// </summary>
		public short VerSign {
			get { return m_VerSign; }
			set {
				if (CheckProPertyChanged("VerSign", ref m_VerSign, ref value))
					DisplayInfoChanged();
			}
		}

		/// <summary>
		/// Gets This record PosDef, the default "position" of this document type
		/// </summary>
		public string PosDef {
			get { return m_PosDef; }
			set {
				if (CheckProPertyChanged("PosDef", ref m_PosDef, ref value))
					DisplayInfoChanged();
			}
		}
		/// <summary>
		/// Gets This record LastDateDoc, last date of the last document of this type
		/// </summary>
		public long LastDateDoc {
			get { return m_LastDateDoc; }
			set {
				if (CheckProPertyChanged("LastDateDoc", ref m_LastDateDoc, ref value))
					DisplayInfoChanged();
			}
		}
		/// <summary>
		/// Event for DisplayInfoChanged, called when some properties change
		/// </summary>
		private void DisplayInfoChanged() {
			// Raises a change for DisplayInfo, which is computed from TpDoc and Design, so bound
			// lists refresh the shown text.
			OnPropertyChanged("DisplayInfo");
		}
		/// <summary>
		/// Gets This record DisplayInfo string, the string to use in any list showing the record
		/// </summary>
		public string DisplayInfo {
			get {
				// A record with no TpDoc shows an empty line rather than "0 - " followed by the
				// description.
				if (m_TpDoc == 0)
					return "";
				return string.Format("{0} - {1}", TpDocEx, m_Design);
			}
		}
	}
}
