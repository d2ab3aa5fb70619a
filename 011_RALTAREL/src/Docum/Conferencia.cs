/*
 * Holds the target of a conference, either one document or one third party; the constructor
 * rejects both at once. ConfPorDocumento and ConfPorTerc report which mode applies.
 */
using System;
using RALTAREL.Table;

namespace RALTAREL.Docum
{
	public class Conferencia
	{
		private DocFchRec m_docrec;

		private TerceiroRec m_tercrec;

		public DocFchRec DocRec => m_docrec;

		public TerceiroRec TercRec => m_tercrec;

		public Conferencia(DocFchRec doc, TerceiroRec ter)
		{
			// Both null is accepted, and then neither mode applies.
			if (doc != null && ter != null)
			{
				throw new ArgumentException("Conferencia.Constructor: A conferência não pode ser feita por documento e por Terceiro em simultâneo.");
			}
			m_docrec = doc;
			m_tercrec = ter;
		}

		public bool ConfPorDocumento()
		{
			if (m_docrec != null)
			{
				return m_docrec.AI_Doc > 0;
			}
			return false;
		}

		public bool ConfPorTerc()
		{
			if (m_tercrec != null)
			{
				return m_tercrec.AI_Terc != 0;
			}
			return false;
		}
	}
}
