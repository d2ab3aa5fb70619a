using System;

namespace RALTAREL.Docum
{
	/// <summary>
	/// Current-account (POC) document type codes: category times 1024 plus a series number, as in
	/// Docum. Categories: 0 client debit, 1 client credit, 2 supplier debit, 3 supplier credit.
	/// Written as 'B', the category digit and a three-digit series, for example 1025 gives "B1001".
	/// </summary>
	public static class DocumPoc
	{
		public const uint DEBITO_CLI  = 0;
		public const uint CREDITO_CLI = 1;
		public const uint DEBITO_FOR  = 2;
		public const uint CREDITO_FOR = 3;

		public static uint GetCategPos(uint tp)   { return (tp & 32767) / 1024; }

		public static bool IsDebitoCli(uint tp)   { return GetCategPos(tp) == DEBITO_CLI; }
		public static bool IsCreditoCli(uint tp)  { return GetCategPos(tp) == CREDITO_CLI; }
		public static bool IsDebitoFor(uint tp)   { return GetCategPos(tp) == DEBITO_FOR; }
		public static bool IsCreditoFor(uint tp)  { return GetCategPos(tp) == CREDITO_FOR; }
		public static bool IsDebito(uint tp)      { return IsDebitoCli(tp) || IsDebitoFor(tp); }
		public static bool IsCredito(uint tp)     { return IsCreditoCli(tp) || IsCreditoFor(tp); }
		public static bool IsCli(uint tp)         { return IsDebitoCli(tp) || IsCreditoCli(tp); }
		public static bool IsFor(uint tp)         { return IsDebitoFor(tp) || IsCreditoFor(tp); }

		public static String Decode(uint tpDoc, ulong nrDoc)
		{
			if (tpDoc == 0)
				return string.Empty;
			string s = string.Format("B{0}{1:000}", GetCategPos(tpDoc), tpDoc & 1023);
			return (nrDoc != 0) ? string.Format("{0}/{1}", s, nrDoc) : s;
		}

		public static String Decode(uint tpDoc)
		{
			return Decode(tpDoc, 0);
		}

		/// <summary>
		/// Reverse of Decode; text not starting with 'B' gives 0.
		/// </summary>
		public static uint Code(string tpdoc, ref ulong nrDoc)
		{
			nrDoc = 0;
			if (string.IsNullOrEmpty(tpdoc) || Char.ToUpper(tpdoc[0]) != 'B')
				return 0;
			uint retVal = Convert.ToUInt32(tpdoc.Substring(1, 1)) * 1024 + Convert.ToUInt32(tpdoc.Substring(2, 3)) % 1024;
			if (tpdoc.Contains("/"))
				nrDoc = Convert.ToUInt64(tpdoc.Substring(tpdoc.IndexOf('/') + 1));
			return retVal;
		}

		public static uint Code(string s)
		{
			ulong d = 0;
			return Code(s, ref d);
		}
	}
}
