using System;
using System.Text;
using System.IO;
namespace TelraNix
{
    public class ParsePrintCCorrenteFolhaCaixa<T> : ParsePrintBase<T> where T : PrintCCorrenteFolhaCaixa
    {
        /// <summary>
        /// Placeholder codes matched by exact name in GetEnumVar. None (-1) marks an unknown name,
        /// and the negative codes come first, so HO is 0, D3 is 1, T is 2 and so on upward in
        /// declaration order.
        /// </summary>
        protected enum VARDEF : Int16
        {
            FNT = -3,
            IMG = -2,
            None = -1,
            HO,
            D3,
            T,
            TV,
            TS,
            VA,
            VP,
            VN,
            DT,
            DL,
            DV,
            NL,
            C,
            TL,
            TN,

            VL,
            SL,
            OL,
            D,
            LD,

            MG
        }

        public ParsePrintCCorrenteFolhaCaixa(string fname, T p, Encoding pE, IPrinter prn)
            : base(fname, p, pE, prn)
        {

        }



        #region DoPrint

        /// <summary>
        /// Returns 0 when the template prints through or ends at its trailer. Returns -1 as soon as
        /// a checked printer call or PrintLines returns false, and the reader is closed on each of
        /// these exits. The via number is kept in m_nrVia so GetValue can print the copy name for
        /// VA.
        /// </summary>
        public override int DoJob(Int16 via)
        {
            m_reader = new StreamReader(m_fname, m_Encoding);
            m_nrVia = via;

            // Holds the result of the last checked print and also gates the loop, so a failed
            // print stops reading and the method then returns -1.
            Boolean bFirstPageHeader = true;
            String line;
            String uLine;
            // Set after each continuation so a page label is printed before the first bracketed
            // line of the replayed template.
            bool printPageL = false;
            Int32 nrPages = 0;
            // Compared against later to tell whether an '&' line gave a page count; only a
            // successful conversion replaces it.
            Int32 nrTotalPages = 9999;

            while (bFirstPageHeader && (line = m_reader.ReadLine()) != null)
            {
                // The '&' prefix and the markers are tested on the trimmed copy, so surrounding
                // spaces can't hide them. The untrimmed line is what gets decoded or printed.
                uLine = line;
                uLine = uLine.Trim();

                if (uLine.StartsWith("&"))
                {
                    try
                    {
                        // For example '&3' sets the total to 3. Text that doesn't convert leaves
                        // the previous value, and the '&' line itself is never printed.
                        nrTotalPages = Convert.ToInt32(uLine.Substring(1));
                    }
                    catch { }
                    continue;
                }

                //TESTA O FINAL DO FICHEIRO FTM (trailer)
                if (uLine.EndsWith(EOFT))
                {
                    // The trailer is tested before the markers, so a line ending in EOFT ends the
                    // job even if it could match another test.
                    if (!(bFirstPageHeader = m_prn.PrintLine(CRLF)))
                    {
                        m_reader.Close();
                        return -1;
                    }

                    if (nrTotalPages != 9999)
                    {
                        // The closing form feed is sent only when an '&' line gave a page count;
                        // its result isn't checked.
                        m_prn.PrintLine("\f"); //FORM feed aqui
                    }
                    m_reader.Close();
                    return 0;//sai da função
                }

                //busca a conta corrente a apresentar
                if (uLine.EndsWith(REP))
                {
                    // The mode is set before FirstLine, and both before PrintLines, which gets the
                    // page counters and reports through hasmore whether the listing goes on past
                    // this page.
                    m_pdoc.SetMode(TipoListagem.Todos);
                    m_pdoc.FirstLine();

                    bool hasmore = false;
                    if (!(bFirstPageHeader = PrintLines(line, REP, nrPages, nrTotalPages, ref hasmore)))
                    {
                        m_reader.Close();
                        return -1;
                    }
                    // Reopening the reader sends the loop back to the top of the template, so the
                    // headers print again on the next page and this marker is reached again.
                    // nrPages rises by one each time, so after the first continuation it is 1.
                    if (hasmore)
                    {
                        m_prn.PrintLine("---------------\r\n");
                        m_prn.PrintLine("(continua)\r\n");
                        m_prn.PrintLine("\f"); //FORM feed aqui
                        printPageL = true;
                        m_reader.Close();
                        m_reader = new StreamReader(m_fname, m_Encoding);
                        nrPages++;
                    }
                }
                else if (uLine.EndsWith("[[PND"))
                {
                    // Same steps as the REP branch, with m_pdoc in EmAberto mode and the "[[PND"
                    // marker passed to PrintLines.
                    m_pdoc.SetMode(TipoListagem.EmAberto);
                    m_pdoc.FirstLine();

                    bool hasmore = false;
                    if (!(bFirstPageHeader = PrintLines(line, "[[PND", nrPages, nrTotalPages, ref hasmore)))
                    {
                        m_reader.Close();
                        return -1;
                    }
                    if (hasmore)
                    {
                        m_prn.PrintLine("---------------\r\n");
                        m_prn.PrintLine("(continua)\r\n");
                        m_prn.PrintLine("\f"); //FORM feed aqui
                        printPageL = true;
                        m_reader.Close();
                        m_reader = new StreamReader(m_fname, m_Encoding);
                        nrPages++;
                    }
                }
                else if (uLine.EndsWith("[[REG"))
                {
                    // Same steps again, with m_pdoc in Pagos mode and the "[[REG" marker passed to
                    // PrintLines.
                    m_pdoc.SetMode(TipoListagem.Pagos);
                    m_pdoc.FirstLine();

                    bool hasmore = false;
                    if (!(bFirstPageHeader = PrintLines(line, "[[REG", nrPages, nrTotalPages, ref hasmore)))
                    {
                        m_reader.Close();
                        return -1;
                    }
                    if (hasmore)
                    {
                        m_prn.PrintLine("---------------\r\n");
                        m_prn.PrintLine("(continua)\r\n");
                        m_prn.PrintLine("\f"); //FORM feed aqui
                        printPageL = true;
                        m_reader.Close();
                        m_reader = new StreamReader(m_fname, m_Encoding);
                        nrPages++;
                    }
                }
                else if (line.IndexOf("[") > -1)
                {
                    if (printPageL)
                    {
                        // nrPages + 1 is the page being started: after one continuation nrPages is
                        // 1, so the label reads Pág. 2.
                        m_prn.PrintLine(String.Format("Pág. {0}\r\n", nrPages + 1));
                        printPageL = false;
                    }

                    // DecodeLine rewrites the line in place through ref, and the result is printed
                    // with CRLF appended.
                    DecodeLine(ref line, true);
                    bFirstPageHeader = m_prn.PrintLine(line + CRLF);
                }
                else //texto plano que tem de ser impresso sempre
                {
                    bFirstPageHeader = m_prn.PrintLine(line + CRLF);
                }
            }
            // Reached when the file ends without a trailer or when a print fails. No form feed is
            // sent on this path.
            m_reader.Close();
            if (!bFirstPageHeader)
                return -1;

            return 0;
        }

        #endregion


        #region ParsePrintCCorrente


        /// <summary>
        /// IsDefined checks the exact, case-sensitive name, so 'ho' or a numeric string like '0'
        /// gives None. Parse, with ignoreCase false, then maps a known name, for example 'TS' to 4.
        /// </summary>
        protected override Int16 GetEnumVar(String svar)
        {
            if (!Enum.IsDefined(typeof(VARDEF), svar))
                return (Int16)VARDEF.None;
            return (Int16)Enum.Parse(typeof(VARDEF), svar, false);
        }

        #region GetValue

        protected override string GetValue(Int16 vdef, int vlen, char align, string format, int vbeginindex)
        {
            string cVal = "";
            DType dType = DType.None;
            Decimal dVal = 0;
            Int64 iVal = 0;

            switch ((VARDEF)vdef)
            {
                case VARDEF.D3:
                    dType = DType.C;
                    cVal = m_pdoc.DataActual;
                    break;
                case VARDEF.HO:
                    dType = DType.C;
                    cVal = m_pdoc.HoraActual;
                    break;
                case VARDEF.VP:
                    dType = DType.I;
                    iVal = m_pdoc.NrVendedor;
                    break;
                case VARDEF.VN:
                    dType = DType.C;
                    cVal = m_pdoc.NomeVendedor == null ? String.Empty : m_pdoc.NomeVendedor;
                    break;
                // T and TV print the same total value.
                case VARDEF.T:
                case VARDEF.TV:
                    dType = DType.D;
                    dVal = m_pdoc.GetToTalValor();
                    break;
                case VARDEF.TS:
                    dType = DType.D;
                    dVal = m_pdoc.GetToTalSaldo();
                    break;
                // DT and DL print the same date. Likewise C and TL print the same type, and D and
                // LD print the same text.
                case VARDEF.DT:
                case VARDEF.DL:
                    dType = DType.C;
                    cVal = m_pdoc.DataLanc == null ? String.Empty : m_pdoc.DataLanc;
                    break;
                case VARDEF.DV:
                    dType = DType.C;
                    // Each CCRec read guards both the record and the field, so a missing record
                    // prints as empty text or zero.
                    cVal = m_pdoc.CCRec == null || m_pdoc.CCRec.DtLim == null ? String.Empty : m_pdoc.CCRec.DtLim;
                    break;
                case VARDEF.NL:
                    dType = DType.I;
                    iVal = m_pdoc.CCRec == null ? 0 : m_pdoc.CCRec.NrDoc;
                    break;
                case VARDEF.C:
                case VARDEF.TL:
                    dType = DType.C;
                    cVal = m_pdoc.CCRec == null || m_pdoc.CCRec.TpDoc == null ? String.Empty : m_pdoc.CCRec.TpDoc;
                    break;
                case VARDEF.TN:
                    dType = DType.C;
                    cVal = m_pdoc.CCRec == null || m_pdoc.CCRec.Nome == null ? String.Empty : m_pdoc.CCRec.Nome;
                    break;
                case VARDEF.VL:
                    dType = DType.D;
                    dVal = m_pdoc.CCRec == null ? 0 : m_pdoc.CCRec.Valor;
                    break;
                case VARDEF.SL:
                    dType = DType.D;
                    dVal = m_pdoc.CCRec == null ? 0 : m_pdoc.CCRec.Saldo;
                    break;
                case VARDEF.OL:
                    dType = DType.C;
                    cVal = m_pdoc.CCRec == null || m_pdoc.CCRec.Obs == null ? String.Empty : m_pdoc.CCRec.Obs;
                    break;
                case VARDEF.D:
                case VARDEF.LD:
                    dType = DType.C;
                    cVal = m_pdoc.CCRec == null || m_pdoc.CCRec.Design == null ? String.Empty : m_pdoc.CCRec.Design;
                    break;
                // Image and font codes yield no text of their own. The empty string still passes
                // through AlignData in the second step.
                case VARDEF.MG:
                case VARDEF.IMG:
                    dType = DType.C;
                    cVal = String.Empty;
                    break;
                case VARDEF.FNT:
                    dType = DType.C;
                    cVal = String.Empty;
                    break;
                case VARDEF.VA:
                    dType = DType.C;
                    // Vias 0 and 1 both give Original, 2 to 4 give the numbered copy names, and
                    // any other value, negative included, gives "...".
                    switch (m_nrVia)
                    {
                        case 0:
                        case 1:
                            cVal = "Original";
                            break;
                        case 2:
                            cVal = "Duplicado";
                            break;
                        case 3:
                            cVal = "Triplicado";
                            break;
                        case 4:
                            cVal = "Quadruplicado";
                            break;
                        default:
                            cVal = "...";
                            break;
                    }
                    break;
                default:
                    break;
            }

            switch (dType)
            {
                // align == 0 means the char with code zero, not the digit '0'. Only then are
                // numbers right-aligned with PadLeft, which doesn't cut text longer than vlen.
                case DType.I:
                    cVal = iVal.ToString();
                    cVal = align == 0 ? cVal.PadLeft(vlen) : AlignData(vlen, align, cVal, vbeginindex);
                    break;
                case DType.D:
                    // format goes inside a composite format item. For example, format '0.00' and
                    // value 12.5 give '12.50' where the current culture uses a dot, and with vlen
                    // 8 and align zero the text becomes '   12.50'.
                    string s = "{0:" + format + "}";
                    cVal = String.Format(s, dVal);
                    cVal = cVal.Trim();
                    cVal = align == 0 ? cVal.PadLeft(vlen) : AlignData(vlen, align, cVal, vbeginindex);
                    break;
                case DType.C:
                    // Text always goes through AlignData, whatever align holds, unlike numbers.
                    cVal = AlignData(vlen, align, cVal, vbeginindex);
                    break;
            }

            return cVal;
        }


        #endregion


        #endregion
    }
}
