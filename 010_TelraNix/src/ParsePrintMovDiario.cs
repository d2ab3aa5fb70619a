/*
 * Fills a text template line by line and sends the result to m_prn, one copy per call with the
 * copy number kept in m_nrVia. A line ending in a listing marker first sets the listing type on
 * m_pdoc, then is repeated once per record by PrintLines, walking m_pdoc's cursor with FirstLine
 * and NextLine. Any other line containing '[' goes through DecodeLine, which resolves each
 * variable name with GetEnumVar and gets its text from GetValue. GetValue picks its source from
 * the listing type set last, so SetTpListagem must run before that listing's lines are decoded.
 */
using System;
using System.IO;
using System.Reflection;
using System.Text;

namespace TelraNix
{
	/// <summary>
	/// Fills a movement-report template for the listing selected in m_pdoc, expanding the [[F
	/// (invoices), [[G (transport guides), [[RC (receipts by type), [[RR (settled receipts) and
	/// [[STK (sales summary) repeat lines.
	/// </summary>
	public class ParsePrintMovDiario<T> : ParsePrintBase<T> where T : PrintMovDiario
	{
		/// <summary>
		/// Variable names a template may use; the number is what GetEnumVar returns. ND, TP, C1 and
		/// D1 each appear in several listings, and GetValue reads them from whichever list matches
		/// the current listing type.
		/// </summary>
		protected enum VARDEF : short
		{
			None = -1,
			//Simbolos de Imagens e Fonts
			FNT = -3,
			IMG = -2,
			//Gerais
			HO = 0,
			D3,
			VA,
			//Cabecalho Ficheiros (Fatura/Aberto/Pagos)
			D1,
			TP,
			ND,
			VP,
			VN,
			C1,
			TL,
			TG,
			TB,
			TTL,
			TTG,
			TTB,
			//Stock
			C,
			D,
			QV,
			QE,
			QS,
			TQV,
			TQE,
			TQS,
			TQVN,
			TQEN,
			TQSN,
			//Loop Recibos
			TV,
			TS,
			DV,
			VL,
			TVL,
			SL,
			TSL,
			OL
		}

		/// <summary>
		/// Construtor.
		/// </summary>
		/// <param name="fname">Nome do ficheiro de entrada.</param>
		/// <param name="p">Previsualizador ou Impressora.</param>
		public ParsePrintMovDiario(string fname, T p, System.Text.Encoding pE, IPrinter prn)
			: base(fname, p, pE, prn)
		{ }

		/// <summary>
		///		Redefinir para extender as Variaveis a Analizar
		/// </summary>
		/// <param name="svar">Variavel a Analizar</param>
		/// <returns>Indice da Variavel em VARDEF ou -1 se a Variavel n„o pertencer ao Enumerado VARDEF</returns>
		protected override short GetEnumVar(string svar)
		{
			// Both IsDefined with a string and Parse with ignoreCase false are case-sensitive, so
			// only exact member names match; "ho" or any unknown name gives -1.
			if (!Enum.IsDefined(typeof(VARDEF), svar))
				return -1;
			else
				return (short)Enum.Parse(typeof(VARDEF), svar, false);
		}

		/// <summary>
		/// Executar Job de Impress„o
		/// </summary>
		public override int DoJob(short via)
		{
			// The template is reopened on every call, so each copy is printed from the first line
			// of the file.
			m_reader = new StreamReader(m_fname, m_Encoding);
			m_nrVia = via;

			string buff, trimbeff;
			string lastLine;
			bool continuepll = true;

			// The loop ends at end of file, at the end-of-template marker, or as soon as a print
			// call returns false.
			while ((buff = m_reader.ReadLine()) != null)
			{
				trimbeff = buff.Trim();
				// Trimming first lets a marker followed by trailing spaces still match. Once the
				// end marker is seen, one line break is printed and every template line after it
				// is ignored.
				if (trimbeff.EndsWith(EOFT))
				{
					continuepll = m_prn.PrintLine(CRLF);
					break;
				}

				// The marker test uses the trimmed line, but the untrimmed line goes to
				// PrintLines, which strips the marker and keeps the original indentation.
				if (trimbeff.EndsWith("[[F"))		// Listagem Faturas
				{
					m_pdoc.SetTpListagem(PrintMovDiario.ListagemMovDiario.DocsPorSituarFatura);
					// The line after a repeat line is taken as its total line only if it ends in
					// the matching total marker. Otherwise tline is null and the line read here is
					// not printed at all.
					lastLine = m_reader.ReadLine();
					continuepll = PrintLines(buff, "[[F",
						lastLine.EndsWith("[[TF") ? lastLine.Replace("[[TF", string.Empty) : null);
				}
				else
					if (trimbeff.EndsWith("[[G"))		// Listagem Guias
				{
					m_pdoc.SetTpListagem(PrintMovDiario.ListagemMovDiario.DocsPorSituarGuias);
					lastLine = m_reader.ReadLine();
					continuepll = PrintLines(buff, "[[G",
						lastLine.EndsWith("[[TG") ? lastLine.Replace("[[TG", string.Empty) : null);
				}
				else
					if (trimbeff.EndsWith("[[RC")) // Listagem Recibos por tipo de documento
				{
					m_pdoc.SetTpListagem(PrintMovDiario.ListagemMovDiario.DocsCCorrente);
					lastLine = m_reader.ReadLine();
					continuepll = PrintLines(buff, "[[RC",
						lastLine.EndsWith("[[TRC") ? lastLine.Replace("[[TRC", string.Empty) : null);
				}
				else
					if (trimbeff.EndsWith("[[RR")) // Listagem Recibos pagos e baixados
				{
					m_pdoc.SetTpListagem(PrintMovDiario.ListagemMovDiario.DocsCCorrenteOld);
					lastLine = m_reader.ReadLine();
					continuepll = PrintLines(buff, "[[RR",
						lastLine.EndsWith("[[TRR") ? lastLine.Replace("[[TRR", string.Empty) : null);
				}
				else
						if (trimbeff.EndsWith("[[STK"))		// Listagem de Movimentos de Stock
				{
					// The stock summary reads no total line; its totals come from ordinary lines
					// using TQV, TQE, TQS and the N variants.
					m_pdoc.SetTpListagem(PrintMovDiario.ListagemMovDiario.ResumoVenda);
					continuepll = PrintLines(buff, "[[STK", null);
				}
				else
				{
					// Lines with no '[' hold no variables and are printed exactly as read.
					if (buff.IndexOf("[") > -1)
					{
						DecodeLine(ref buff, true);
						continuepll = m_prn.PrintLine(buff + CRLF);
					}
					else
						continuepll = m_prn.PrintLine(buff + CRLF);
				}

				// A false from the printer stops the job; the reader is still closed and DoJob
				// returns -1 instead of 0.
				if (!continuepll)
					break;
			}

			m_reader.Close();
			if (!continuepll)
				return -1;

			return 0;	// Job executado com sucesso
		}

		/// <summary>
		/// Trata os Registos para Faturas. Percorre todos os registos da fatura, faz o parsing e
		/// envia para o previsualizador ou impressora.
		/// </summary>
		/// <param name="line">Registo a Tratar.</param>
		/// <param name="repSimbol">Simbolo de ativacao impressao multipla Fatura.</param>
		/// <param name="tline">Ultima Linha do Registo.</param>
		/// <returns></returns>
		protected bool PrintLines(string line, string repSimbol, string tline)
		{
			// FirstLine moves m_pdoc to its first record and tells whether one exists; if it does
			// not, the repeat line is decoded but nothing is printed.
			bool firstLine = m_pdoc.FirstLine();
			line = line.Replace(repSimbol, string.Empty);

			if (firstLine)
			{
				string prntLine;
				string lastLine;
				do
				{
					prntLine = line;
					lastLine = tline;

					// Each pass decodes a fresh copy of the template because DecodeLine rewrites
					// its argument in place.
					DecodeLine(ref prntLine, firstLine);
					if (!m_prn.PrintLine(prntLine + CRLF))
						return false;

					// NextLine advances the record cursor, and its result decides whether the loop
					// runs again.
					firstLine = m_pdoc.NextLine();

					// The total line is considered only when one was found. IsEndSerie is checked
					// after NextLine has moved the cursor, on the invoice list for [[F and [[G and
					// on the receipt list for [[RC and [[RR.
					if (!string.IsNullOrEmpty(tline))
						if (repSimbol.Equals("[[F") || repSimbol.Equals("[[G"))
						{
							if (m_pdoc.m_ListFatura.IsEndSerie())
							{
								DecodeLine(ref lastLine, true);
								// [281007] Imprimir linha final e meter linha em branco entre secÁıes
								if (!m_prn.PrintLine(lastLine + CRLF))
									return false;
								// A blank line follows each printed total, separating one series
								// from the next.
								if (!m_prn.PrintLine(CRLF))
									return false;
							}
						}
						else
							if (repSimbol.Equals("[[RC") || repSimbol.Equals("[[RR"))
						{
							if (m_pdoc.m_ListRecibo.IsEndSerie())
							{
								DecodeLine(ref lastLine, true);
								// [281007] Imprimir linha final e meter linha em branco entre secÁıes
								if (!m_prn.PrintLine(lastLine + CRLF))
									return false;
								if (!m_prn.PrintLine(CRLF))
									return false;
							}
						}
				} while (firstLine);
			}
			else
				DecodeLine(ref line, firstLine);

			return true;
		}

		/// <summary>
		/// Three switches run in turn: values common to every listing first, then those of the
		/// current listing type, which may overwrite them. The final switch formats by dataType;
		/// with None, retValue is returned as it stands.
		/// </summary>
		protected override string GetValue(short vdef, int vlen, char align, string format, int vbeginindex)
		{
			DType dataType = DType.None;
			string retValue = string.Empty;
			decimal d = 0;
			long l = 0;

			// Any exception from the lists is swallowed. The value is then formatted from whatever
			// dataType, l, d or retValue held before the throw, so a failing field prints empty or
			// zero.
			try
			{
				switch (((VARDEF)vdef))
				{
					case VARDEF.D3:
						dataType = DType.C;
						retValue = m_pdoc.DataActual;
						break;
					case VARDEF.HO:
						dataType = DType.C;
						retValue = m_pdoc.HoraActual;
						break;
					case VARDEF.VP:
						dataType = DType.I;
						l = m_pdoc.NrVendedor;
						break;
					case VARDEF.VN:
						dataType = DType.C;
						retValue = m_pdoc.NomeVendedor;
						break;
					case VARDEF.IMG:
						dataType = DType.C;
						retValue = string.Empty;
						break;
					case VARDEF.FNT:
						dataType = DType.C;
						retValue = string.Empty;
						break;
					case VARDEF.VA:
						// Copy numbers 0 and 1 both print "Original"; 5 and above print "...".
						switch (m_nrVia)
						{
							case 0:
							case 1:
								dataType = DType.C;
								retValue = "Original";
								break;
							case 2:
								dataType = DType.C;
								retValue = "Duplicado";
								break;
							case 3:
								dataType = DType.C;
								retValue = "Triplicado";
								break;
							case 4:
								dataType = DType.C;
								retValue = "Quadruplicado";
								break;
							default:
								dataType = DType.C;
								retValue = "...";
								break;
						}
						break;
				}

				if (m_pdoc.GetTpListagem() == PrintMovDiario.ListagemMovDiario.ResumoVenda)
				{
					switch (((VARDEF)vdef))
					{
						case VARDEF.C:
							dataType = DType.C;
							retValue = m_pdoc.m_ListArtigos == null ? string.Empty :
								m_pdoc.m_ListArtigos.Artigos == null ? string.Empty : m_pdoc.m_ListArtigos.Artigos.CodArt;
							break;
						case VARDEF.ND:
							dataType = DType.C;
							retValue = m_pdoc.m_ListArtigos == null ? string.Empty :
								m_pdoc.m_ListArtigos.Artigos == null ? string.Empty : m_pdoc.m_ListArtigos.Artigos.DesignArt;
							break;
						case VARDEF.QV:
							dataType = DType.D;
							d = m_pdoc.m_ListArtigos == null ? 0 :
								m_pdoc.m_ListArtigos.Artigos == null ? 0 : m_pdoc.m_ListArtigos.Artigos.QtdV;
							break;
						case VARDEF.QE:
							dataType = DType.D;
							d = m_pdoc.m_ListArtigos == null ? 0 :
								m_pdoc.m_ListArtigos.Artigos == null ? 0 : m_pdoc.m_ListArtigos.Artigos.QtdE;
							break;
						case VARDEF.QS:
							dataType = DType.D;
							d = m_pdoc.m_ListArtigos == null ? 0 :
								m_pdoc.m_ListArtigos.Artigos == null ? 0 : m_pdoc.m_ListArtigos.Artigos.QtdS;
							break;
						case VARDEF.TQV:
							dataType = DType.D;
							d = m_pdoc.m_ListArtigos == null ? 0 : m_pdoc.m_ListArtigos.GetTotalQtdV();
							break;
						case VARDEF.TQE:
							dataType = DType.D;
							d = m_pdoc.m_ListArtigos == null ? 0 : m_pdoc.m_ListArtigos.GetTotalQtdE();
							break;
						case VARDEF.TQS:
							dataType = DType.D;
							d = m_pdoc.m_ListArtigos == null ? 0 : m_pdoc.m_ListArtigos.GetTotalQtdS();
							break;
						case VARDEF.TQVN:
							dataType = DType.D;
							d = m_pdoc.m_ListArtigos == null ? 0 : m_pdoc.m_ListArtigos.GetTotalQtdVN();
							break;
						case VARDEF.TQEN:
							dataType = DType.D;
							d = m_pdoc.m_ListArtigos == null ? 0 : m_pdoc.m_ListArtigos.GetTotalQtdEN();
							break;
						case VARDEF.TQSN:
							dataType = DType.D;
							d = m_pdoc.m_ListArtigos == null ? 0 : m_pdoc.m_ListArtigos.GetTotalQtdSN();
							break;
					}
				}

				if (m_pdoc.GetTpListagem() == PrintMovDiario.ListagemMovDiario.DocsPorSituarFatura ||
					m_pdoc.GetTpListagem() == PrintMovDiario.ListagemMovDiario.DocsPorSituarGuias)
				{
					switch (((VARDEF)vdef))
					{
						case VARDEF.D1:
							dataType = DType.C;
							retValue = m_pdoc.m_ListFatura == null ? string.Empty :
								m_pdoc.m_ListFatura.HdrRecord == null ? string.Empty : m_pdoc.m_ListFatura.HdrRecord.Data;
							break;
						case VARDEF.ND:
							dataType = DType.C;
							retValue = m_pdoc.m_ListFatura == null ? string.Empty :
								m_pdoc.m_ListFatura.HdrRecord == null ? string.Empty : m_pdoc.m_ListFatura.HdrRecord.Nome;
							break;
						case VARDEF.TP:
							dataType = DType.C;
							retValue = m_pdoc.m_ListFatura == null ? string.Empty :
								m_pdoc.m_ListFatura.HdrRecord == null ? string.Empty : m_pdoc.m_ListFatura.HdrRecord.TpDoc;
							break;
						case VARDEF.C1:
							dataType = DType.I;
							// C1 is the client number when IsCliente is true, otherwise the
							// supplier number, and 0 if the list or Terceiro is null.
							l = 0;
							if (m_pdoc.m_ListFatura != null && m_pdoc.m_ListFatura.Terceiro != null)
								l = m_pdoc.m_ListFatura.IsCliente() ?
									m_pdoc.m_ListFatura.Terceiro.NrCli : m_pdoc.m_ListFatura.Terceiro.NrFor;
							break;
						case VARDEF.TG:
							dataType = DType.D;
							d = m_pdoc.m_ListFatura == null ? 0 :
								m_pdoc.m_ListFatura.HdrRecord == null ? 0 : m_pdoc.m_ListFatura.HdrRecord.TotGeral;
							break;
						case VARDEF.TL:
							dataType = DType.D;
							d = m_pdoc.m_ListFatura == null ? 0 :
								m_pdoc.m_ListFatura.HdrRecord == null ? 0 : m_pdoc.m_ListFatura.HdrRecord.TotLiqui;
							break;
						case VARDEF.TB:
							dataType = DType.D;
							d = m_pdoc.m_ListFatura == null ? 0 :
								m_pdoc.m_ListFatura.HdrRecord == null ? 0 : m_pdoc.m_ListFatura.HdrRecord.TotBruto;
							break;
						case VARDEF.TTG:
							dataType = DType.D;
							d = m_pdoc.m_ListFatura == null ? 0 : m_pdoc.m_ListFatura.TotalTotalDoc();
							break;
						case VARDEF.TTL:
							dataType = DType.D;
							d = m_pdoc.m_ListFatura == null ? 0 : m_pdoc.m_ListFatura.TotalTotalLiquido();
							break;
						case VARDEF.TTB:
							dataType = DType.D;
							d = m_pdoc.m_ListFatura == null ? 0 : m_pdoc.m_ListFatura.TotalTotalBruto();
							break;
					}
				}

				if (m_pdoc.GetTpListagem() == PrintMovDiario.ListagemMovDiario.DocsCCorrenteOld ||
					m_pdoc.GetTpListagem() == PrintMovDiario.ListagemMovDiario.DocsCCorrente)
				{
					switch (((VARDEF)vdef))
					{
						// Breaking without assignment keeps the seller values already set by the
						// first switch, so VP and VN still print in receipt listings.
						case VARDEF.VP:		// [021007]
						case VARDEF.VN:		// [021007]
							break;
						case VARDEF.C1:
							dataType = DType.I;
							l = m_pdoc.m_ListRecibo == null ? 0 :
								m_pdoc.m_ListRecibo.CCRec == null ? 0 : m_pdoc.m_ListRecibo.CCRec.NrCli;
							break;
						case VARDEF.TV:
							dataType = DType.D;
							d = m_pdoc.m_ListRecibo == null ? 0 : m_pdoc.m_ListRecibo.GetToTalValor();
							break;
						case VARDEF.TS:
							dataType = DType.D;
							d = m_pdoc.m_ListRecibo == null ? 0 : m_pdoc.m_ListRecibo.GetToTalSaldo();
							break;
						case VARDEF.D1:
							dataType = DType.C;
							retValue = m_pdoc.m_ListRecibo == null ? string.Empty : m_pdoc.m_ListRecibo.DataLanc;
							break;
						case VARDEF.DV:
							dataType = DType.C;
							retValue = m_pdoc.m_ListRecibo == null ? string.Empty :
								m_pdoc.m_ListRecibo.CCRec == null ? string.Empty : m_pdoc.m_ListRecibo.CCRec.DtLim;
							break;
						case VARDEF.TP:
							dataType = DType.C;
							retValue = m_pdoc.m_ListRecibo == null ? string.Empty :
								m_pdoc.m_ListRecibo.CCRec == null ? string.Empty :
								m_pdoc.m_ListRecibo.CCRec.Nome == null ? string.Empty : m_pdoc.m_ListRecibo.CCRec.Nome;
							break;
						case VARDEF.VL:
							dataType = DType.D;
							d = m_pdoc.m_ListRecibo == null ? 0 :
								m_pdoc.m_ListRecibo.CCRec == null ? 0 : m_pdoc.m_ListRecibo.CCRec.Valor;
							break;
						case VARDEF.SL:
							dataType = DType.D;
							d = m_pdoc.m_ListRecibo == null ? 0 :
								m_pdoc.m_ListRecibo.CCRec == null ? 0 : m_pdoc.m_ListRecibo.CCRec.Saldo;
							break;
						case VARDEF.OL:
							dataType = DType.C;
							retValue = m_pdoc.m_ListRecibo == null ? string.Empty :
								m_pdoc.m_ListRecibo.CCRec == null ? string.Empty :
								m_pdoc.m_ListRecibo.CCRec.Obs == null ? string.Empty : m_pdoc.m_ListRecibo.CCRec.Obs;
							break;
						case VARDEF.ND:
							dataType = DType.C;
							retValue = m_pdoc.m_ListRecibo == null ? string.Empty :
								m_pdoc.m_ListRecibo.CCRec == null ? string.Empty : m_pdoc.m_ListRecibo.CCRec.Design;
							break;
						// TVL and TSL return the same totals as TV and TS, so a template may use
						// either name.
						case VARDEF.TVL:
							dataType = DType.D;
							d = m_pdoc.m_ListRecibo == null ? 0 : m_pdoc.m_ListRecibo.GetToTalValor();
							break;
						case VARDEF.TSL:
							dataType = DType.D;
							d = m_pdoc.m_ListRecibo == null ? 0 : m_pdoc.m_ListRecibo.GetToTalSaldo();
							break;
					}
				}
			}
			catch { }

			string sFormat;
			switch (dataType)
			{
				case DType.I:
					// With no alignment the number is only left-padded and never cut: l = 123456
					// with vlen 4 stays "123456". With an alignment character, AlignData cuts it
					// to "1234".
					retValue = l.ToString();
					retValue = (align == '\0') ?
						  retValue.PadLeft(vlen) : AlignData(vlen, align, retValue, false, vbeginindex);
					break;
				case DType.D:
					// format is a .NET numeric format such as N2, so "{0:N2}" applied to 1234.5
					// gives "1,234.50" under a culture with comma grouping and dot decimals. The
					// text is trimmed before padding.
					sFormat = "{0:" + format + "}";
					retValue = string.Format(sFormat, d);
					retValue = retValue.Trim();
					retValue = (align == '\0') ?
						  retValue.PadLeft(vlen) : AlignData(vlen, align, retValue, false, vbeginindex);
					break;
				case DType.C:
					// Text always goes through AlignData, so the null character falls to its
					// default branch: cut to vlen and left-aligned.
					retValue = AlignData(vlen, align, retValue, false, vbeginindex);
					break;
			}

			return retValue;
		}

		/// <summary>
		/// Cuts sV to vlen unless ass is true, then pads it to vlen: right-aligned for '&gt;',
		/// centred for '^', left-aligned for anything else. Every call in this class passes false
		/// for ass.
		/// </summary>
		private string AlignData(int vlen, char align, string sV, bool ass, int vbeginindex)
		{
			if (sV.Length > vlen && !ass)
				sV = sV.Substring(0, vlen);

			switch (align)
			{
				case '>':
					sV = sV.PadLeft(vlen);
					break;
				case '^':
					int l = sV.Length;
					if (l < vlen)
					{
						// Trata alinhamento central
						string s = "";
						// The odd leftover space goes to the right. For example, "abc" in a width
						// of 10 gives 3 + 3 + 4 = 10 characters.
						int ladd = (vlen - l) / 2;
						s = s.PadRight(vlen - l - ladd);
						sV = sV.PadLeft(l + ladd);
						sV += s;
					}
					break;
				default:
					sV = sV.PadRight(vlen);
					break;
			}

			if (ass)
			{
				StringBuilder sTemp = new StringBuilder();
				// With ass, sV is split into lines vlen wide. Each line after the first starts
				// with CRLF and vbeginindex spaces so it lines up under the field. For example, 25
				// characters in a width of 10 give two full lines.
				int times = sV.Length / vlen;
				int pos = 0;

				for (int i = 0; i < times; i++)
				{
					pos = pos + vlen;
					if (i != 0)
						sTemp.Append(CRLF + new string(' ', vbeginindex));
					sTemp.Append(sV.Substring(i * vlen, vlen));
				}

				// times is reused for the leftover length. In the 25-character example pos is 20,
				// so a third line holds the last 5 characters.
				times = sV.Length - pos;
				//write row with rest of string
				if (times != 0)
					sTemp.Append(CRLF + new string(' ', vbeginindex) + sV.Substring(pos, times));

				sV = sTemp.ToString();
			}
			return sV;
		}
	}
}
