/*
 * Prints a document from a line-based template file. DoJob reads the file through m_reader and
 * sends each line to m_prn, treating some lines specially: lines starting with '&' set maxLines,
 * and lines ending in REP go to PrintLines and may restart the file for a new page. Lines ending
 * in EOFT may print a closing notice and then stop, and lines holding '[' are rewritten by
 * DecodeLine before printing. GetEnumVar maps a variable name to a VARDEF code, and GetValue turns
 * a code into fixed-width text from m_pdoc and its records, using AlignData to pad, cut or wrap
 * it. GetValue reads m_nrVia, which DoJob sets from its argument before it reads any line.
 */
using System;
using System.IO;
using System.Drawing.Printing;
using System.Text;

namespace TelraNix
{
    /// <summary>
    /// Values come from the document object reached through m_pdoc and its HdrRecord, Terceiro and
    /// LanRecord. The template syntax lives in DoJob and the value rules live in GetValue. Adding a
    /// template variable therefore takes a new VARDEF member plus a matching case in GetValue; a
    /// member with no case yields an empty, unpadded string.
    /// </summary>
    public class ParsePrintDoc<T> : ParsePrintBase<T> where T : PrintDoc
    {
        /// <summary>
        /// Adds no state of its own, and all four arguments go straight to ParsePrintBase. The
        /// methods below read m_fname, m_Encoding, m_pdoc and m_prn but never assign them. This
        /// constructor body opens nothing: m_reader is only created once DoJob runs.
        /// </summary>
        public ParsePrintDoc(string fname, T p, Encoding pE, IPrinter prn)
            : base(fname, p, pE, prn)
        {
        }
        
        /// <summary>
        /// Prints one pass of the template. It returns 0 on reaching the EOFT marker or the end of
        /// the file, and -1 as soon as a checked printer call fails. Each line is tested in a fixed
        /// order: '&amp;' directive, EOFT, REP, '[' substitution, then plain text. The first test
        /// that matches decides the line, so a line ending in REP that also holds '[' goes to
        /// PrintLines, not DecodeLine. Every return path closes m_reader first.
        /// </summary>
        public override int DoJob(short via)
        {
            // The reader is a field, not a local, because the REP branch closes it and opens a
            // fresh one on the same file mid-loop. The while condition then reads from the new
            // reader, so the template is read again from its first line.
            m_reader = new StreamReader(m_fname, m_Encoding);
            // Stored before any line is read because GetValue resolves VARDEF.VA from m_nrVia; for
            // example, via 2 makes that variable print 'Duplicado'. The value stays in the field
            // after DoJob returns.
            m_nrVia = via;
            string lnIn;
            string lnTest;
            int nrPag = 0;
            // Passed to PrintLines on every REP line. It keeps this initial 9999 unless an '&'
            // line sets another number, and the EOFT branch compares against 9999 to decide
            // whether to send a form feed.
            int maxLines = 9999;
            // Raised when a page has been closed with '(continua)' and the file restarted. It
            // makes the next '[' line be preceded by a page-number line, then clears itself so
            // that number prints once.
            bool bPrintPgFooter = false;
            // lnIn keeps the raw line, with its leading spaces, for printing and for column
            // positions; lnTest gets a trimmed copy used only for the marker tests. ReadLine
            // returns null at end of file, which ends the loop and leads to the normal return of
            // 0.
            while ((lnTest = lnIn = m_reader.ReadLine()) != null)
            {
                lnTest = lnTest.Trim();
                // Directive lines are matched on the trimmed line, so indentation before '&' still
                // counts. The text after '&' becomes maxLines.
                if (lnTest.StartsWith("&"))
                {
                    try
                    {
                        // For example, '&60' sets maxLines to 60. Input that Convert.ToInt32
                        // rejects, such as '&abc', a lone '&' (an empty string after Substring) or
                        // a number beyond int range, throws, and the empty catch leaves maxLines
                        // as it was.
                        maxLines = Convert.ToInt32(lnTest.Substring(1));
                    }
                    catch
                    {
                        //do nothing
                    }
                    // Directive lines are never sent to the printer, whether or not the number
                    // parsed.
                    continue;
                }

                // EOFT line: prints at most one notice, possibly a form feed, and stops; any lines
                // after it in the file are never read.
                if (lnTest.EndsWith(EOFT))
                {
                    // Column of the marker in the untrimmed line. The notice is indented by this
                    // many spaces so it starts where the marker sat; for example, six spaces
                    // followed by the marker give posIn 6.
                    int posIn = lnIn.IndexOf(EOFT);
                    // The notice depends on the document. For a certificate type, an annulled
                    // document gets 'Documento anulado', one with a null or empty Ass_Var gets
                    // 'Este documento não serve de factura', and one with Ass_Var set gets no
                    // notice. Any other type always gets the 'não serve de factura' notice, and
                    // IsDocAnulado is not consulted for it.
                    if (m_pdoc.IsTpDocCertificado())
                    {
                        if (m_pdoc.IsDocAnulado())
                        {
                            // Each notice is followed by CRLF twice. If the printer reports
                            // failure, the job ends with -1 and no form feed is sent.
                            if (!m_prn.PrintLine((new String(' ', posIn) + "Documento anulado" + CRLF + CRLF)))
                            {
                                m_reader.Close();
                                return -1;
                            }
                        }
                        else if (String.IsNullOrEmpty(m_pdoc.HdrRecord.Ass_Var))
                        {
                            if (!m_prn.PrintLine((new String(' ', posIn) + "Este documento não serve de factura" + CRLF + CRLF)))
                            {
                                m_reader.Close();
                                return -1;
                            }
                        }
                    }
                    else
                    {
                        // Same text and failure handling as the certificate branch with an empty
                        // Ass_Var, reached for every non-certificate document.
                        if (!m_prn.PrintLine((new String(' ', posIn) + "Este documento não serve de factura" + CRLF + CRLF)))
                        {
                            m_reader.Close();
                            return -1;
                        }
                    }

                    // The form feed is sent only when an '&' line left maxLines at something other
                    // than 9999, so a template without such a line ends without ejecting the page.
                    // An explicit '&9999' behaves here as if no '&' line were given.
                    if (maxLines != 9999)
                    {
                        m_prn.PrintLine("\f");
                    }

                    // Success: nothing after the marker line is printed, and the reader is
                    // released before returning.
                    m_reader.Close();
                    return 0;
                }
                else if (lnTest.EndsWith(REP))
                {
                    // Declared inside the block, so it starts false for every REP line and a value
                    // from an earlier line cannot carry over. PrintLines receives the raw line,
                    // the marker, the current page count and maxLines, and reports back through
                    // this ref flag.
                    bool bLastPg = false;
                    // A false result from PrintLines is handled like a printer failure: the reader
                    // is closed and the job returns -1.
                    if (!PrintLines(lnIn, REP, nrPag, maxLines, ref bLastPg))
                    {
                        m_reader.Close();
                        return -1;
                    }

                    // When PrintLines sets bLastPg, the page is closed: a rule line, '(continua)'
                    // and a form feed are printed, the page-number flag is raised and the template
                    // is reopened. Everything before the REP line therefore prints again on the
                    // next page, and any '&' lines set maxLines again.
                    if (bLastPg)
                    {
                        m_prn.PrintLine("---------------" + CRLF);
                        m_prn.PrintLine("(continua)" + CRLF);
                        m_prn.PrintLine("\f");
                        bPrintPgFooter = true;

                        m_reader.Close();
                        // The old stream is closed before the new one opens, and the same m_fname
                        // and m_Encoding as at the start are reused. The loop's next ReadLine goes
                        // through the field, so it reads from this new reader.
                        m_reader = new StreamReader(m_fname, m_Encoding);
                        // nrPag counts REP lines handled in this call and rises in both branches.
                        // After the first restart it is 1, which the page-number line prints as
                        // 'Pág. 2'.
                        nrPag++;
                    }
                    else
                    {
                        // Without a page break the count still advances, so a later REP line sees
                        // the next number.
                        nrPag++;
                    }
                }
                else if (lnIn.IndexOf("[") > -1)
                {
                    // The page-number line is written only before the first '[' line after a
                    // restart, not before plain lines. If a restarted page has no '[' line before
                    // its next break, that page gets no number, and the flag carries over to the
                    // following one.
                    if (bPrintPgFooter)
                    {
                        // nrPag + 1 turns the count of REP lines already handled into the printed
                        // number; after the first break nrPag is 1 and the line reads 'Pág. 2'.
                        m_prn.PrintLine(String.Format("Pág. {0}" + CRLF, nrPag + 1));
                        bPrintPgFooter = false;
                    }
                    // DecodeLine rewrites lnIn in place through ref before it is printed. The '['
                    // test above uses the raw line, so a bracket anywhere in it, not just at the
                    // start, sends the line here.
                    DecodeLine(ref lnIn, true);
                    if (!m_prn.PrintLine(lnIn + CRLF))
                    {
                        m_reader.Close();
                        return -1;
                    }
                }
                else
                {
                    // Plain lines are printed as read, with their original leading spaces,
                    // followed by CRLF.
                    if (!m_prn.PrintLine(lnIn + CRLF))
                    {
                        m_reader.Close();
                        return -1;
                    }
                }
            }

            // Reached when the file ends without an EOFT line: no notice and no form feed are
            // printed, and the result is still 0.
            m_reader.Close();
            return 0;
        }

        /// <summary>
        /// Codes for every name a template may use as a variable. GetEnumVar matches names exactly
        /// as spelled here, so renaming a member changes the template syntax. The non-negative
        /// values run without gaps from 0 to 192 and fit in a short, the type GetValue receives.
        /// None shares -1 with GetEnumVar's result for an unknown name, and FNT and IMG are the
        /// only other negative codes.
        /// </summary>
        protected enum VARDEF : short
        {
            // Documento
            FNT = -3, IMG = -2, None = -1, 
            /// <summary>
            /// Codes 0 to 24 read m_pdoc's HoraActual and DataActual strings, HdrRecord fields and
            /// ListDocsE, as the cases in GetValue show.
            /// </summary>
            HO = 0, D1 = 1, D2 = 2, D3 = 3, NF = 4, ND = 5, TP = 6, SD = 7,
            OP = 8, ON = 9, VP = 10, VN = 11, OH = 12, A = 13, AV = 14, 
            D4 = 15, ME = 16, EV = 17, CP = 18, CV = 19, MP = 20, MV = 21,
            DE = 22, DH = 23, GT = 24,
            /// <summary>
            /// Four blocks of 31 codes follow. CDV 25 to 55 and CDN 56 to 86 read HdrRecord.CDU01
            /// to CDU31 and CDU01N to CDU31N; CDLV 87 to 117 and CDLN 118 to 148 read the
            /// same-named fields of LanRecord. The two-digit suffix is the field number, so CDV07
            /// is code 31 and reads CDU07.
            /// </summary>
            CDV01 = 25, CDV02 = 26, CDV03 = 27, CDV04 = 28, CDV05 = 29,
            CDV06 = 30, CDV07 = 31, CDV08 = 32, CDV09 = 33, CDV10 = 34,
            CDV11 = 35, CDV12 = 36, CDV13 = 37, CDV14 = 38, CDV15 = 39,
            CDV16 = 40, CDV17 = 41, CDV18 = 42, CDV19 = 43, CDV20 = 44,
            CDV21 = 45, CDV22 = 46, CDV23 = 47, CDV24 = 48, CDV25 = 49,
            CDV26 = 50, CDV27 = 51, CDV28 = 52, CDV29 = 53, CDV30 = 54, CDV31 = 55,
            CDN01 = 56, CDN02 = 57, CDN03 = 58, CDN04 = 59, CDN05 = 60,
            CDN06 = 61, CDN07 = 62, CDN08 = 63, CDN09 = 64, CDN10 = 65,
            CDN11 = 66, CDN12 = 67, CDN13 = 68, CDN14 = 69, CDN15 = 70,
            CDN16 = 71, CDN17 = 72, CDN18 = 73, CDN19 = 74, CDN20 = 75,
            CDN21 = 76, CDN22 = 77, CDN23 = 78, CDN24 = 79, CDN25 = 80,
            CDN26 = 81, CDN27 = 82, CDN28 = 83, CDN29 = 84, CDN30 = 85, CDN31 = 86,
            CDLV01 = 87, CDLV02 = 88, CDLV03 = 89, CDLV04 = 90, CDLV05 = 91,
            CDLV06 = 92, CDLV07 = 93, CDLV08 = 94, CDLV09 = 95, CDLV10 = 96,
            CDLV11 = 97, CDLV12 = 98, CDLV13 = 99, CDLV14 = 100, CDLV15 = 101,
            CDLV16 = 102, CDLV17 = 103, CDLV18 = 104, CDLV19 = 105, CDLV20 = 106,
            CDLV21 = 107, CDLV22 = 108, CDLV23 = 109, CDLV24 = 110, CDLV25 = 111,
            CDLV26 = 112, CDLV27 = 113, CDLV28 = 114, CDLV29 = 115, CDLV30 = 116, CDLV31 = 117,
            CDLN01 = 118, CDLN02 = 119, CDLN03 = 120, CDLN04 = 121, CDLN05 = 122,
            CDLN06 = 123, CDLN07 = 124, CDLN08 = 125, CDLN09 = 126, CDLN10 = 127,
            CDLN11 = 128, CDLN12 = 129, CDLN13 = 130, CDLN14 = 131, CDLN15 = 132,
            CDLN16 = 133, CDLN17 = 134, CDLN18 = 135, CDLN19 = 136, CDLN20 = 137,
            CDLN21 = 138, CDLN22 = 139, CDLN23 = 140, CDLN24 = 141, CDLN25 = 142,
            CDLN26 = 143, CDLN27 = 144, CDLN28 = 145, CDLN29 = 146, CDLN30 = 147, CDLN31 = 148,
            // Cliente
            C1 = 149, C2 = 150, C3 = 151, C4 = 152, C5 = 153, C6 = 154, C7 = 155, C8 = 156, C9 = 157,
            // Produto
            C = 158, N = 159, N2 = 160, I = 161, Q = 162, QL = 163, QB = 164, QT = 165, 
            /// <summary>
            /// Codes 158 to 170 read LanRecord, while the block 149 to 157 above reads Terceiro.
            /// </summary>
            V = 166, L = 167, OL = 168, DL = 169, LLT = 170, 
            // Total Geral
            TG = 171, TL = 172, TB = 173, TD = 174,
            /// <summary>
            /// Codes 171 to 190 read HdrRecord totals. T0 to T4 use the integer path; I0 to I4, A0
            /// to A4, AT and TG to TD use the decimal path.
            /// </summary>
            T0 = 175, T1 = 176, T2 = 177, T3 = 178, T4 = 179,
            I0 = 180, I1 = 181, I2 = 182, I3 = 183, I4 = 184,
            A0 = 185, A1 = 186, A2 = 187, A3 = 188, A4 = 189, AT = 190,
            MG = 191, // Moeda do documento
            /// <summary>
            /// VA reads no record field: GetValue builds it from m_nrVia, the value DoJob received.
            /// </summary>
            VA = 192
        }

        /// <summary>
        /// Turns a variable name into its VARDEF code as a short, or -1 when no member has exactly
        /// that name. For example, 'TG' gives 171, while 'tg', ' TG' or '171' give -1.
        /// </summary>
        protected override short GetEnumVar(string svar)
        {
            // Enum.IsDefined with a string argument checks member names only and is
            // case-sensitive. A numeric string, which Enum.Parse would accept, is therefore
            // stopped here.
            if (!Enum.IsDefined(typeof(VARDEF), /*value*/ svar))
                return -1;

            // Parse cannot fail here because IsDefined has already matched the name, and
            // ignoreCase false keeps the same exact match. The string 'None' passes both calls and
            // also yields -1.
            return (short)Enum.Parse(typeof(VARDEF), svar, /* ignoreCase*/ false);
        }

        /// <summary>
        /// Returns the text for one variable. The first switch picks a source value and sets typeV:
        /// DType.C fills the string sV, DType.I the long iV and DType.D the decimal dV. The second
        /// switch then formats the value and fits it to vlen using align, format and vbeginindex.
        /// When the record a case reads is null, the value falls back to an empty string or zero.
        /// </summary>
        protected override string GetValue(short vdef, int vlen, char align, string format, int vbeginindex)
        {
            // These defaults stay when no case matches, as for None (-1) or any short outside the
            // enum. typeV then stays DType.None, neither formatting case runs, and String.Empty is
            // returned with no padding, so such a variable takes no columns.
            string sV = String.Empty;
            DType typeV = DType.None;
            decimal dV = 0;
            long iV = 0;
            switch ((VARDEF)vdef)
            {
                case VARDEF.HO:
                    typeV = DType.C;
                    // HoraActual and DataActual sit on m_pdoc itself, so only their own null is
                    // checked.
                    sV = (m_pdoc.HoraActual == null ? String.Empty : m_pdoc.HoraActual);
                    break;

                case VARDEF.D2:
                    typeV = DType.C;
                    sV = (m_pdoc.DataActual == null ? String.Empty : m_pdoc.DataActual);
                    break;

                case VARDEF.D1:
                    typeV = DType.C;
                    // Text fields of HdrRecord check both the record and the field. A null field
                    // becomes String.Empty, which AlignData then pads to vlen spaces.
                    sV = (m_pdoc.HdrRecord == null || m_pdoc.HdrRecord.Data == null ? String.Empty : m_pdoc.HdrRecord.Data);
                    break;

                case VARDEF.D3:
                    typeV = DType.C;
                    sV = (m_pdoc.HdrRecord == null || m_pdoc.HdrRecord.DataV == null ? String.Empty : m_pdoc.HdrRecord.DataV);
                    break;

                case VARDEF.NF:
                    typeV = DType.I;
                    // Integer cases store into the long iV, so a missing record prints as 0 in the
                    // requested format rather than as blanks.
                    iV = (m_pdoc.HdrRecord == null ? 0 : m_pdoc.HdrRecord.NrDoc);
                    break;

                case VARDEF.ND:
                    typeV = DType.C;
                    sV = (m_pdoc.HdrRecord == null || m_pdoc.HdrRecord.Nome == null ? String.Empty : m_pdoc.HdrRecord.Nome);
                    break;

                case VARDEF.TP:
                    typeV = DType.C;
                    sV = (m_pdoc.HdrRecord == null || m_pdoc.HdrRecord.DocID == null ? String.Empty : m_pdoc.HdrRecord.DocID);
                    break;

                case VARDEF.SD:
                    typeV = DType.C;
                    sV = (m_pdoc.HdrRecord == null || m_pdoc.HdrRecord.TpDoc == null ? String.Empty : m_pdoc.HdrRecord.TpDoc);
                    break;

                case VARDEF.OP:
                    typeV = DType.I;
                    iV = (m_pdoc.HdrRecord == null ? 0 : m_pdoc.HdrRecord.OpNum);
                    break;

                case VARDEF.ON:
                    typeV = DType.C;
                    sV = (m_pdoc.HdrRecord == null || m_pdoc.HdrRecord.OpNome == null ? String.Empty : m_pdoc.HdrRecord.OpNome);
                    break;

                case VARDEF.VP:
                    typeV = DType.I;
                    iV = (m_pdoc.HdrRecord == null ? 0 : m_pdoc.HdrRecord.VnNum);
                    break;

                case VARDEF.VN:
                    typeV = DType.C;
                    sV = (m_pdoc.HdrRecord == null || m_pdoc.HdrRecord.VnNome == null ? String.Empty : m_pdoc.HdrRecord.VnNome);
                    break;

                case VARDEF.OH:
                    typeV = DType.C;
                    sV = (m_pdoc.HdrRecord == null || m_pdoc.HdrRecord.Obs == null ? String.Empty : m_pdoc.HdrRecord.Obs);
                    break;

                case VARDEF.A:
                    typeV = DType.C;
                    sV = (m_pdoc.HdrRecord == null || m_pdoc.HdrRecord.Ass == null ? String.Empty : m_pdoc.HdrRecord.Ass);
                    break;

                case VARDEF.AV:
                    typeV = DType.C;
                    sV = (m_pdoc.HdrRecord == null || m_pdoc.HdrRecord.Ass_Var == null ? String.Empty : m_pdoc.HdrRecord.Ass_Var);
                    break;

                case VARDEF.D4:
                    typeV = DType.C;
                    sV = (m_pdoc.HdrRecord == null || m_pdoc.HdrRecord.Ass_Data == null ? String.Empty : m_pdoc.HdrRecord.Ass_Data);
                    break;

                case VARDEF.ME:
                    typeV = DType.C;
                    sV = (m_pdoc.HdrRecord == null || m_pdoc.HdrRecord.MExpNome == null ? String.Empty : m_pdoc.HdrRecord.MExpNome);
                    break;

                case VARDEF.EV:
                    typeV = DType.I;
                    iV = (m_pdoc.HdrRecord == null ? 0 : m_pdoc.HdrRecord.MExp);
                    break;

                case VARDEF.DH:
                    typeV = DType.D;
                    // DH reads HdrRecord.Desconto through the decimal path, while DL below reads
                    // LanRecord.Desconto.
                    dV = (m_pdoc.HdrRecord == null ? 0 : m_pdoc.HdrRecord.Desconto);
                    break;

                case VARDEF.GT:
                    typeV = DType.C;
                    sV = (m_pdoc.HdrRecord == null || m_pdoc.HdrRecord.CodGuiaTransporte == null ? String.Empty : m_pdoc.HdrRecord.CodGuiaTransporte);
                    break;

                // Cliente
                case VARDEF.C1:
                    typeV = DType.I;
                    iV = 0;
                    if (m_pdoc.Terceiro != null)
                    {
                        // IsDocEntrada decides which number is shown: NrFor when it is true,
                        // otherwise NrCli. Without Terceiro the value stays 0.
                        iV = (m_pdoc.IsDocEntrada() ? m_pdoc.Terceiro.NrFor : m_pdoc.Terceiro.NrCli);
                    }
                    break;
                case VARDEF.C2:
                    typeV = DType.C;
                    // Without Terceiro, this and the other Terceiro text cases yield String.Empty.
                    sV = (m_pdoc.Terceiro == null ? String.Empty : m_pdoc.Terceiro.Nome);
                    break;
                case VARDEF.C3:
                    typeV = DType.C;
                    sV = (m_pdoc.Terceiro == null ? String.Empty : m_pdoc.Terceiro.Morada);
                    break;
                case VARDEF.C4:
                    typeV = DType.C;
                    sV = (m_pdoc.Terceiro == null ? String.Empty : m_pdoc.Terceiro.Localid);
                    break;
                case VARDEF.C5:
                    typeV = DType.C;
                    sV = (m_pdoc.Terceiro == null ? String.Empty : m_pdoc.Terceiro.CodPostal);
                    break;
                case VARDEF.C6:
                    typeV = DType.C;
                    sV = (m_pdoc.Terceiro == null ? String.Empty : m_pdoc.Terceiro.NIF);
                    break;
                case VARDEF.C7:
                    typeV = DType.C;
                    sV = (m_pdoc.Terceiro == null ? String.Empty : m_pdoc.Terceiro.Morada2);
                    break;
                case VARDEF.C8:
                    typeV = DType.C;
                    sV = (m_pdoc.Terceiro == null ? String.Empty : m_pdoc.Terceiro.Localid2);
                    break;
                case VARDEF.C9:
                    typeV = DType.C;
                    sV = (m_pdoc.Terceiro == null ? String.Empty : m_pdoc.Terceiro.CodPostal2);
                    break;

                // Produto
                case VARDEF.C:
                    typeV = DType.C;
                    // Product cases read LanRecord, so their output depends on which line record
                    // m_pdoc holds at the moment the value is resolved.
                    sV = (m_pdoc.LanRecord == null ? String.Empty : m_pdoc.LanRecord.CodArt);
                    break;

                case VARDEF.N:
                    typeV = DType.C;
                    sV = (m_pdoc.LanRecord == null ? String.Empty : m_pdoc.LanRecord.DesignArt);
                    break;

                case VARDEF.N2:
                    typeV = DType.C;
                    sV = (m_pdoc.LanRecord == null ? String.Empty : m_pdoc.LanRecord.DesignArt01);
                    break;

                case VARDEF.I:
                    typeV = DType.I;
                    // TxIVA goes through the integer path like QL below, while Q, QB and QT use
                    // the decimal path.
                    iV = (m_pdoc.LanRecord == null ? 0 : m_pdoc.LanRecord.TxIVA);
                    break;

                case VARDEF.Q:
                    typeV = DType.D;
                    dV = (m_pdoc.LanRecord == null ? 0 : m_pdoc.LanRecord.Qtd);
                    break;

                case VARDEF.QL:
                    typeV = DType.I;
                    iV = (m_pdoc.LanRecord == null ? 0 : m_pdoc.LanRecord.QtdA);
                    break;

                case VARDEF.QB:
                    typeV = DType.D;
                    dV = (m_pdoc.LanRecord == null ? 0 : m_pdoc.LanRecord.QtdBonus);
                    break;

                case VARDEF.QT:
                    typeV = DType.D;
                    dV = (m_pdoc.LanRecord == null ? 0 : m_pdoc.LanRecord.QtdTot);
                    break;

                case VARDEF.V:
                    typeV = DType.D;
                    dV = (m_pdoc.LanRecord == null ? 0 : m_pdoc.LanRecord.UniBruto);
                    break;

                case VARDEF.L:
                    typeV = DType.D;
                    dV = (m_pdoc.LanRecord == null ? 0 : m_pdoc.LanRecord.UniLiqui);
                    break;

                case VARDEF.OL:
                    typeV = DType.C;
                    sV = (m_pdoc.LanRecord == null ? String.Empty : m_pdoc.LanRecord.Obs);
                    break;

                case VARDEF.DL:
                    typeV = DType.D;
                    dV = (m_pdoc.LanRecord == null ? 0 : m_pdoc.LanRecord.Desconto);
                    break;

                case VARDEF.LLT:
                    typeV = DType.C;
                    sV = (m_pdoc.LanRecord == null ? String.Empty : m_pdoc.LanRecord.ListaLotes);
                    break;
                // CDLVnn reads LanRecord.CDUnn and CDLNnn below reads CDUnnN. All 62 are text and
                // are cut to vlen by AlignData.
                case VARDEF.CDLV01:
                    typeV = DType.C;
                    sV = (m_pdoc.LanRecord == null ? String.Empty : m_pdoc.LanRecord.CDU01);
                    break;
                case VARDEF.CDLV02:
                    typeV = DType.C;
                    sV = (m_pdoc.LanRecord == null ? String.Empty : m_pdoc.LanRecord.CDU02);
                    break;
                case VARDEF.CDLV03:
                    typeV = DType.C;
                    sV = (m_pdoc.LanRecord == null ? String.Empty : m_pdoc.LanRecord.CDU03);
                    break;
                case VARDEF.CDLV04:
                    typeV = DType.C;
                    sV = (m_pdoc.LanRecord == null ? String.Empty : m_pdoc.LanRecord.CDU04);
                    break;
                case VARDEF.CDLV05:
                    typeV = DType.C;
                    sV = (m_pdoc.LanRecord == null ? String.Empty : m_pdoc.LanRecord.CDU05);
                    break;
                case VARDEF.CDLV06:
                    typeV = DType.C;
                    sV = (m_pdoc.LanRecord == null ? String.Empty : m_pdoc.LanRecord.CDU06);
                    break;
                case VARDEF.CDLV07:
                    typeV = DType.C;
                    sV = (m_pdoc.LanRecord == null ? String.Empty : m_pdoc.LanRecord.CDU07);
                    break;
                case VARDEF.CDLV08:
                    typeV = DType.C;
                    sV = (m_pdoc.LanRecord == null ? String.Empty : m_pdoc.LanRecord.CDU08);
                    break;
                case VARDEF.CDLV09:
                    typeV = DType.C;
                    sV = (m_pdoc.LanRecord == null ? String.Empty : m_pdoc.LanRecord.CDU09);
                    break;
                case VARDEF.CDLV10:
                    typeV = DType.C;
                    sV = (m_pdoc.LanRecord == null ? String.Empty : m_pdoc.LanRecord.CDU10);
                    break;
                case VARDEF.CDLV11:
                    typeV = DType.C;
                    sV = (m_pdoc.LanRecord == null ? String.Empty : m_pdoc.LanRecord.CDU11);
                    break;
                case VARDEF.CDLV12:
                    typeV = DType.C;
                    sV = (m_pdoc.LanRecord == null ? String.Empty : m_pdoc.LanRecord.CDU12);
                    break;
                case VARDEF.CDLV13:
                    typeV = DType.C;
                    sV = (m_pdoc.LanRecord == null ? String.Empty : m_pdoc.LanRecord.CDU13);
                    break;
                case VARDEF.CDLV14:
                    typeV = DType.C;
                    sV = (m_pdoc.LanRecord == null ? String.Empty : m_pdoc.LanRecord.CDU14);
                    break;
                case VARDEF.CDLV15:
                    typeV = DType.C;
                    sV = (m_pdoc.LanRecord == null ? String.Empty : m_pdoc.LanRecord.CDU15);
                    break;
                case VARDEF.CDLV16:
                    typeV = DType.C;
                    sV = (m_pdoc.LanRecord == null ? String.Empty : m_pdoc.LanRecord.CDU16);
                    break;
                case VARDEF.CDLV17:
                    typeV = DType.C;
                    sV = (m_pdoc.LanRecord == null ? String.Empty : m_pdoc.LanRecord.CDU17);
                    break;
                case VARDEF.CDLV18:
                    typeV = DType.C;
                    sV = (m_pdoc.LanRecord == null ? String.Empty : m_pdoc.LanRecord.CDU18);
                    break;
                case VARDEF.CDLV19:
                    typeV = DType.C;
                    sV = (m_pdoc.LanRecord == null ? String.Empty : m_pdoc.LanRecord.CDU19);
                    break;
                case VARDEF.CDLV20:
                    typeV = DType.C;
                    sV = (m_pdoc.LanRecord == null ? String.Empty : m_pdoc.LanRecord.CDU20);
                    break;
                case VARDEF.CDLV21:
                    typeV = DType.C;
                    sV = (m_pdoc.LanRecord == null ? String.Empty : m_pdoc.LanRecord.CDU21);
                    break;
                case VARDEF.CDLV22:
                    typeV = DType.C;
                    sV = (m_pdoc.LanRecord == null ? String.Empty : m_pdoc.LanRecord.CDU22);
                    break;
                case VARDEF.CDLV23:
                    typeV = DType.C;
                    sV = (m_pdoc.LanRecord == null ? String.Empty : m_pdoc.LanRecord.CDU23);
                    break;
                case VARDEF.CDLV24:
                    typeV = DType.C;
                    sV = (m_pdoc.LanRecord == null ? String.Empty : m_pdoc.LanRecord.CDU24);
                    break;
                case VARDEF.CDLV25:
                    typeV = DType.C;
                    sV = (m_pdoc.LanRecord == null ? String.Empty : m_pdoc.LanRecord.CDU25);
                    break;
                case VARDEF.CDLV26:
                    typeV = DType.C;
                    sV = (m_pdoc.LanRecord == null ? String.Empty : m_pdoc.LanRecord.CDU26);
                    break;
                case VARDEF.CDLV27:
                    typeV = DType.C;
                    sV = (m_pdoc.LanRecord == null ? String.Empty : m_pdoc.LanRecord.CDU27);
                    break;
                case VARDEF.CDLV28:
                    typeV = DType.C;
                    sV = (m_pdoc.LanRecord == null ? String.Empty : m_pdoc.LanRecord.CDU28);
                    break;
                case VARDEF.CDLV29:
                    typeV = DType.C;
                    sV = (m_pdoc.LanRecord == null ? String.Empty : m_pdoc.LanRecord.CDU29);
                    break;
                case VARDEF.CDLV30:
                    typeV = DType.C;
                    sV = (m_pdoc.LanRecord == null ? String.Empty : m_pdoc.LanRecord.CDU30);
                    break;
                case VARDEF.CDLV31:
                    typeV = DType.C;
                    sV = (m_pdoc.LanRecord == null ? String.Empty : m_pdoc.LanRecord.CDU31);
                    break;

                case VARDEF.CDLN01:
                    typeV = DType.C;
                    sV = (m_pdoc.LanRecord == null ? String.Empty : m_pdoc.LanRecord.CDU01N);
                    break;
                case VARDEF.CDLN02:
                    typeV = DType.C;
                    sV = (m_pdoc.LanRecord == null ? String.Empty : m_pdoc.LanRecord.CDU02N);
                    break;
                case VARDEF.CDLN03:
                    typeV = DType.C;
                    sV = (m_pdoc.LanRecord == null ? String.Empty : m_pdoc.LanRecord.CDU03N);
                    break;
                case VARDEF.CDLN04:
                    typeV = DType.C;
                    sV = (m_pdoc.LanRecord == null ? String.Empty : m_pdoc.LanRecord.CDU04N);
                    break;
                case VARDEF.CDLN05:
                    typeV = DType.C;
                    sV = (m_pdoc.LanRecord == null ? String.Empty : m_pdoc.LanRecord.CDU05N);
                    break;
                case VARDEF.CDLN06:
                    typeV = DType.C;
                    sV = (m_pdoc.LanRecord == null ? String.Empty : m_pdoc.LanRecord.CDU06N);
                    break;
                case VARDEF.CDLN07:
                    typeV = DType.C;
                    sV = (m_pdoc.LanRecord == null ? String.Empty : m_pdoc.LanRecord.CDU07N);
                    break;
                case VARDEF.CDLN08:
                    typeV = DType.C;
                    sV = (m_pdoc.LanRecord == null ? String.Empty : m_pdoc.LanRecord.CDU08N);
                    break;
                case VARDEF.CDLN09:
                    typeV = DType.C;
                    sV = (m_pdoc.LanRecord == null ? String.Empty : m_pdoc.LanRecord.CDU09N);
                    break;
                case VARDEF.CDLN10:
                    typeV = DType.C;
                    sV = (m_pdoc.LanRecord == null ? String.Empty : m_pdoc.LanRecord.CDU10N);
                    break;
                case VARDEF.CDLN11:
                    typeV = DType.C;
                    sV = (m_pdoc.LanRecord == null ? String.Empty : m_pdoc.LanRecord.CDU11N);
                    break;
                case VARDEF.CDLN12:
                    typeV = DType.C;
                    sV = (m_pdoc.LanRecord == null ? String.Empty : m_pdoc.LanRecord.CDU12N);
                    break;
                case VARDEF.CDLN13:
                    typeV = DType.C;
                    sV = (m_pdoc.LanRecord == null ? String.Empty : m_pdoc.LanRecord.CDU13N);
                    break;
                case VARDEF.CDLN14:
                    typeV = DType.C;
                    sV = (m_pdoc.LanRecord == null ? String.Empty : m_pdoc.LanRecord.CDU14N);
                    break;
                case VARDEF.CDLN15:
                    typeV = DType.C;
                    sV = (m_pdoc.LanRecord == null ? String.Empty : m_pdoc.LanRecord.CDU15N);
                    break;
                case VARDEF.CDLN16:
                    typeV = DType.C;
                    sV = (m_pdoc.LanRecord == null ? String.Empty : m_pdoc.LanRecord.CDU16N);
                    break;
                case VARDEF.CDLN17:
                    typeV = DType.C;
                    sV = (m_pdoc.LanRecord == null ? String.Empty : m_pdoc.LanRecord.CDU17N);
                    break;
                case VARDEF.CDLN18:
                    typeV = DType.C;
                    sV = (m_pdoc.LanRecord == null ? String.Empty : m_pdoc.LanRecord.CDU18N);
                    break;
                case VARDEF.CDLN19:
                    typeV = DType.C;
                    sV = (m_pdoc.LanRecord == null ? String.Empty : m_pdoc.LanRecord.CDU19N);
                    break;
                case VARDEF.CDLN20:
                    typeV = DType.C;
                    sV = (m_pdoc.LanRecord == null ? String.Empty : m_pdoc.LanRecord.CDU20N);
                    break;
                case VARDEF.CDLN21:
                    typeV = DType.C;
                    sV = (m_pdoc.LanRecord == null ? String.Empty : m_pdoc.LanRecord.CDU21N);
                    break;
                case VARDEF.CDLN22:
                    typeV = DType.C;
                    sV = (m_pdoc.LanRecord == null ? String.Empty : m_pdoc.LanRecord.CDU22N);
                    break;
                case VARDEF.CDLN23:
                    typeV = DType.C;
                    sV = (m_pdoc.LanRecord == null ? String.Empty : m_pdoc.LanRecord.CDU23N);
                    break;
                case VARDEF.CDLN24:
                    typeV = DType.C;
                    sV = (m_pdoc.LanRecord == null ? String.Empty : m_pdoc.LanRecord.CDU24N);
                    break;
                case VARDEF.CDLN25:
                    typeV = DType.C;
                    sV = (m_pdoc.LanRecord == null ? String.Empty : m_pdoc.LanRecord.CDU25N);
                    break;
                case VARDEF.CDLN26:
                    typeV = DType.C;
                    sV = (m_pdoc.LanRecord == null ? String.Empty : m_pdoc.LanRecord.CDU26N);
                    break;
                case VARDEF.CDLN27:
                    typeV = DType.C;
                    sV = (m_pdoc.LanRecord == null ? String.Empty : m_pdoc.LanRecord.CDU27N);
                    break;
                case VARDEF.CDLN28:
                    typeV = DType.C;
                    sV = (m_pdoc.LanRecord == null ? String.Empty : m_pdoc.LanRecord.CDU28N);
                    break;
                case VARDEF.CDLN29:
                    typeV = DType.C;
                    sV = (m_pdoc.LanRecord == null ? String.Empty : m_pdoc.LanRecord.CDU29N);
                    break;
                case VARDEF.CDLN30:
                    typeV = DType.C;
                    sV = (m_pdoc.LanRecord == null ? String.Empty : m_pdoc.LanRecord.CDU30N);
                    break;
                case VARDEF.CDLN31:
                    typeV = DType.C;
                    sV = (m_pdoc.LanRecord == null ? String.Empty : m_pdoc.LanRecord.CDU31N);
                    break;

                // Total Geral
                case VARDEF.TG:
                    typeV = DType.D;
                    // Totals use the decimal path. With a zero align character they are
                    // right-aligned by PadLeft and are not cut if longer than vlen.
                    dV = (m_pdoc.HdrRecord == null ? 0 : m_pdoc.HdrRecord.TotGeral);
                    break;

                case VARDEF.TL:
                    typeV = DType.D;
                    dV = (m_pdoc.HdrRecord == null ? 0 : m_pdoc.HdrRecord.TotLiqui);
                    break;

                case VARDEF.TB:
                    typeV = DType.D;
                    dV = (m_pdoc.HdrRecord == null ? 0 : m_pdoc.HdrRecord.TotBruto);
                    break;

                case VARDEF.TD:
                    typeV = DType.D;
                    dV = (m_pdoc.HdrRecord == null ? 0 : m_pdoc.HdrRecord.TotDesconts);
                    break;

                case VARDEF.T0:
                    typeV = DType.I;
                    // TxIva0 to TxIva4 use the integer path, unlike the IvaIncid and IvaValor
                    // amounts that follow.
                    iV = (m_pdoc.HdrRecord == null ? 0 : m_pdoc.HdrRecord.TxIva0);
                    break;

                case VARDEF.T1:
                    typeV = DType.I;
                    iV = (m_pdoc.HdrRecord == null ? 0 : m_pdoc.HdrRecord.TxIva1);
                    break;

                case VARDEF.T2:
                    typeV = DType.I;
                    iV = (m_pdoc.HdrRecord == null ? 0 : m_pdoc.HdrRecord.TxIva2);
                    break;

                case VARDEF.T3:
                    typeV = DType.I;
                    iV = (m_pdoc.HdrRecord == null ? 0 : m_pdoc.HdrRecord.TxIva3);
                    break;

                case VARDEF.T4:
                    typeV = DType.I;
                    iV = (m_pdoc.HdrRecord == null ? 0 : m_pdoc.HdrRecord.TxIva4);
                    break;

                case VARDEF.I0:
                    typeV = DType.D;
                    dV = (m_pdoc.HdrRecord == null ? 0 : m_pdoc.HdrRecord.IvaIncid0);
                    break;

                case VARDEF.I1:
                    typeV = DType.D;
                    dV = (m_pdoc.HdrRecord == null ? 0 : m_pdoc.HdrRecord.IvaIncid1);
                    break;

                case VARDEF.I2:
                    typeV = DType.D;
                    dV = (m_pdoc.HdrRecord == null ? 0 : m_pdoc.HdrRecord.IvaIncid2);
                    break;

                case VARDEF.I3:
                    typeV = DType.D;
                    dV = (m_pdoc.HdrRecord == null ? 0 : m_pdoc.HdrRecord.IvaIncid3);
                    break;

                case VARDEF.I4:
                    typeV = DType.D;
                    dV = (m_pdoc.HdrRecord == null ? 0 : m_pdoc.HdrRecord.IvaIncid4);
                    break;

                case VARDEF.A0:
                    typeV = DType.D;
                    dV = (m_pdoc.HdrRecord == null ? 0 : m_pdoc.HdrRecord.IvaValor0);
                    break;

                case VARDEF.A1:
                    typeV = DType.D;
                    dV = (m_pdoc.HdrRecord == null ? 0 : m_pdoc.HdrRecord.IvaValor1);
                    break;

                case VARDEF.A2:
                    typeV = DType.D;
                    dV = (m_pdoc.HdrRecord == null ? 0 : m_pdoc.HdrRecord.IvaValor2);
                    break;

                case VARDEF.A3:
                    typeV = DType.D;
                    dV = (m_pdoc.HdrRecord == null ? 0 : m_pdoc.HdrRecord.IvaValor3);
                    break;

                case VARDEF.A4:
                    typeV = DType.D;
                    dV = (m_pdoc.HdrRecord == null ? 0 : m_pdoc.HdrRecord.IvaValor4);
                    break;

                case VARDEF.AT:
                    typeV = DType.D;
                    dV = (m_pdoc.HdrRecord == null ? 0 : m_pdoc.HdrRecord.TotIVA);
                    break;

                case VARDEF.MP:
                    typeV = DType.C;
                    sV = (m_pdoc.HdrRecord == null ? String.Empty : m_pdoc.HdrRecord.MPagNome);
                    break;

                case VARDEF.MV:
                    typeV = DType.I;
                    iV = (m_pdoc.HdrRecord == null ? 0 : m_pdoc.HdrRecord.MPag);
                    break;

                case VARDEF.CP:
                    typeV = DType.C;
                    sV = (m_pdoc.HdrRecord == null ? String.Empty : m_pdoc.HdrRecord.CPagNome);
                    break;

                case VARDEF.CV:
                    typeV = DType.I;
                    iV = (m_pdoc.HdrRecord == null ? 0 : m_pdoc.HdrRecord.CPag);
                    break;

                case VARDEF.DE:
                    typeV = DType.C;
                    // DE reads m_pdoc.ListDocsE and is emptied only when HdrRecord is null. It is
                    // one of three text codes, with A and AV, that AlignData wraps over several
                    // lines instead of cutting.
                    sV = (m_pdoc.HdrRecord == null ? String.Empty : m_pdoc.ListDocsE);
                    break;

                case VARDEF.CDV01:
                    typeV = DType.C;
                    // Header custom fields: CDVnn reads HdrRecord.CDUnn and CDNnn reads CDUnnN,
                    // mirroring the line-record blocks above.
                    sV = (m_pdoc.HdrRecord == null ? String.Empty : m_pdoc.HdrRecord.CDU01);
                    break;
                case VARDEF.CDV02:
                    typeV = DType.C;
                    sV = (m_pdoc.HdrRecord == null ? String.Empty : m_pdoc.HdrRecord.CDU02);
                    break;
                case VARDEF.CDV03:
                    typeV = DType.C;
                    sV = (m_pdoc.HdrRecord == null ? String.Empty : m_pdoc.HdrRecord.CDU03);
                    break;
                case VARDEF.CDV04:
                    typeV = DType.C;
                    sV = (m_pdoc.HdrRecord == null ? String.Empty : m_pdoc.HdrRecord.CDU04);
                    break;
                case VARDEF.CDV05:
                    typeV = DType.C;
                    sV = (m_pdoc.HdrRecord == null ? String.Empty : m_pdoc.HdrRecord.CDU05);
                    break;
                case VARDEF.CDV06:
                    typeV = DType.C;
                    sV = (m_pdoc.HdrRecord == null ? String.Empty : m_pdoc.HdrRecord.CDU06);
                    break;
                case VARDEF.CDV07:
                    typeV = DType.C;
                    sV = (m_pdoc.HdrRecord == null ? String.Empty : m_pdoc.HdrRecord.CDU07);
                    break;
                case VARDEF.CDV08:
                    typeV = DType.C;
                    sV = (m_pdoc.HdrRecord == null ? String.Empty : m_pdoc.HdrRecord.CDU08);
                    break;
                case VARDEF.CDV09:
                    typeV = DType.C;
                    sV = (m_pdoc.HdrRecord == null ? String.Empty : m_pdoc.HdrRecord.CDU09);
                    break;
                case VARDEF.CDV10:
                    typeV = DType.C;
                    sV = (m_pdoc.HdrRecord == null ? String.Empty : m_pdoc.HdrRecord.CDU10);
                    break;
                case VARDEF.CDV11:
                    typeV = DType.C;
                    sV = (m_pdoc.HdrRecord == null ? String.Empty : m_pdoc.HdrRecord.CDU11);
                    break;
                case VARDEF.CDV12:
                    typeV = DType.C;
                    sV = (m_pdoc.HdrRecord == null ? String.Empty : m_pdoc.HdrRecord.CDU12);
                    break;
                case VARDEF.CDV13:
                    typeV = DType.C;
                    sV = (m_pdoc.HdrRecord == null ? String.Empty : m_pdoc.HdrRecord.CDU13);
                    break;
                case VARDEF.CDV14:
                    typeV = DType.C;
                    sV = (m_pdoc.HdrRecord == null ? String.Empty : m_pdoc.HdrRecord.CDU14);
                    break;
                case VARDEF.CDV15:
                    typeV = DType.C;
                    sV = (m_pdoc.HdrRecord == null ? String.Empty : m_pdoc.HdrRecord.CDU15);
                    break;
                case VARDEF.CDV16:
                    typeV = DType.C;
                    sV = (m_pdoc.HdrRecord == null ? String.Empty : m_pdoc.HdrRecord.CDU16);
                    break;
                case VARDEF.CDV17:
                    typeV = DType.C;
                    sV = (m_pdoc.HdrRecord == null ? String.Empty : m_pdoc.HdrRecord.CDU17);
                    break;
                case VARDEF.CDV18:
                    typeV = DType.C;
                    sV = (m_pdoc.HdrRecord == null ? String.Empty : m_pdoc.HdrRecord.CDU18);
                    break;
                case VARDEF.CDV19:
                    typeV = DType.C;
                    sV = (m_pdoc.HdrRecord == null ? String.Empty : m_pdoc.HdrRecord.CDU19);
                    break;
                case VARDEF.CDV20:
                    typeV = DType.C;
                    sV = (m_pdoc.HdrRecord == null ? String.Empty : m_pdoc.HdrRecord.CDU20);
                    break;
                case VARDEF.CDV21:
                    typeV = DType.C;
                    sV = (m_pdoc.HdrRecord == null ? String.Empty : m_pdoc.HdrRecord.CDU21);
                    break;
                case VARDEF.CDV22:
                    typeV = DType.C;
                    sV = (m_pdoc.HdrRecord == null ? String.Empty : m_pdoc.HdrRecord.CDU22);
                    break;
                case VARDEF.CDV23:
                    typeV = DType.C;
                    sV = (m_pdoc.HdrRecord == null ? String.Empty : m_pdoc.HdrRecord.CDU23);
                    break;
                case VARDEF.CDV24:
                    typeV = DType.C;
                    sV = (m_pdoc.HdrRecord == null ? String.Empty : m_pdoc.HdrRecord.CDU24);
                    break;
                case VARDEF.CDV25:
                    typeV = DType.C;
                    sV = (m_pdoc.HdrRecord == null ? String.Empty : m_pdoc.HdrRecord.CDU25);
                    break;
                case VARDEF.CDV26:
                    typeV = DType.C;
                    sV = (m_pdoc.HdrRecord == null ? String.Empty : m_pdoc.HdrRecord.CDU26);
                    break;
                case VARDEF.CDV27:
                    typeV = DType.C;
                    sV = (m_pdoc.HdrRecord == null ? String.Empty : m_pdoc.HdrRecord.CDU27);
                    break;
                case VARDEF.CDV28:
                    typeV = DType.C;
                    sV = (m_pdoc.HdrRecord == null ? String.Empty : m_pdoc.HdrRecord.CDU28);
                    break;
                case VARDEF.CDV29:
                    typeV = DType.C;
                    sV = (m_pdoc.HdrRecord == null ? String.Empty : m_pdoc.HdrRecord.CDU29);
                    break;
                case VARDEF.CDV30:
                    typeV = DType.C;
                    sV = (m_pdoc.HdrRecord == null ? String.Empty : m_pdoc.HdrRecord.CDU30);
                    break;
                case VARDEF.CDV31:
                    typeV = DType.C;
                    sV = (m_pdoc.HdrRecord == null ? String.Empty : m_pdoc.HdrRecord.CDU31);
                    break;

                case VARDEF.CDN01:
                    typeV = DType.C;
                    sV = (m_pdoc.HdrRecord == null ? String.Empty : m_pdoc.HdrRecord.CDU01N);
                    break;
                case VARDEF.CDN02:
                    typeV = DType.C;
                    sV = (m_pdoc.HdrRecord == null ? String.Empty : m_pdoc.HdrRecord.CDU02N);
                    break;
                case VARDEF.CDN03:
                    typeV = DType.C;
                    sV = (m_pdoc.HdrRecord == null ? String.Empty : m_pdoc.HdrRecord.CDU03N);
                    break;
                case VARDEF.CDN04:
                    typeV = DType.C;
                    sV = (m_pdoc.HdrRecord == null ? String.Empty : m_pdoc.HdrRecord.CDU04N);
                    break;
                case VARDEF.CDN05:
                    typeV = DType.C;
                    sV = (m_pdoc.HdrRecord == null ? String.Empty : m_pdoc.HdrRecord.CDU05N);
                    break;
                case VARDEF.CDN06:
                    typeV = DType.C;
                    sV = (m_pdoc.HdrRecord == null ? String.Empty : m_pdoc.HdrRecord.CDU06N);
                    break;
                case VARDEF.CDN07:
                    typeV = DType.C;
                    sV = (m_pdoc.HdrRecord == null ? String.Empty : m_pdoc.HdrRecord.CDU07N);
                    break;
                case VARDEF.CDN08:
                    typeV = DType.C;
                    sV = (m_pdoc.HdrRecord == null ? String.Empty : m_pdoc.HdrRecord.CDU08N);
                    break;
                case VARDEF.CDN09:
                    typeV = DType.C;
                    sV = (m_pdoc.HdrRecord == null ? String.Empty : m_pdoc.HdrRecord.CDU09N);
                    break;
                case VARDEF.CDN10:
                    typeV = DType.C;
                    sV = (m_pdoc.HdrRecord == null ? String.Empty : m_pdoc.HdrRecord.CDU10N);
                    break;
                case VARDEF.CDN11:
                    typeV = DType.C;
                    sV = (m_pdoc.HdrRecord == null ? String.Empty : m_pdoc.HdrRecord.CDU11N);
                    break;
                case VARDEF.CDN12:
                    typeV = DType.C;
                    sV = (m_pdoc.HdrRecord == null ? String.Empty : m_pdoc.HdrRecord.CDU12N);
                    break;
                case VARDEF.CDN13:
                    typeV = DType.C;
                    sV = (m_pdoc.HdrRecord == null ? String.Empty : m_pdoc.HdrRecord.CDU13N);
                    break;
                case VARDEF.CDN14:
                    typeV = DType.C;
                    sV = (m_pdoc.HdrRecord == null ? String.Empty : m_pdoc.HdrRecord.CDU14N);
                    break;
                case VARDEF.CDN15:
                    typeV = DType.C;
                    sV = (m_pdoc.HdrRecord == null ? String.Empty : m_pdoc.HdrRecord.CDU15N);
                    break;
                case VARDEF.CDN16:
                    typeV = DType.C;
                    sV = (m_pdoc.HdrRecord == null ? String.Empty : m_pdoc.HdrRecord.CDU16N);
                    break;
                case VARDEF.CDN17:
                    typeV = DType.C;
                    sV = (m_pdoc.HdrRecord == null ? String.Empty : m_pdoc.HdrRecord.CDU17N);
                    break;
                case VARDEF.CDN18:
                    typeV = DType.C;
                    sV = (m_pdoc.HdrRecord == null ? String.Empty : m_pdoc.HdrRecord.CDU18N);
                    break;
                case VARDEF.CDN19:
                    typeV = DType.C;
                    sV = (m_pdoc.HdrRecord == null ? String.Empty : m_pdoc.HdrRecord.CDU19N);
                    break;
                case VARDEF.CDN20:
                    typeV = DType.C;
                    sV = (m_pdoc.HdrRecord == null ? String.Empty : m_pdoc.HdrRecord.CDU20N);
                    break;
                case VARDEF.CDN21:
                    typeV = DType.C;
                    sV = (m_pdoc.HdrRecord == null ? String.Empty : m_pdoc.HdrRecord.CDU21N);
                    break;
                case VARDEF.CDN22:
                    typeV = DType.C;
                    sV = (m_pdoc.HdrRecord == null ? String.Empty : m_pdoc.HdrRecord.CDU22N);
                    break;
                case VARDEF.CDN23:
                    typeV = DType.C;
                    sV = (m_pdoc.HdrRecord == null ? String.Empty : m_pdoc.HdrRecord.CDU23N);
                    break;
                case VARDEF.CDN24:
                    typeV = DType.C;
                    sV = (m_pdoc.HdrRecord == null ? String.Empty : m_pdoc.HdrRecord.CDU24N);
                    break;
                case VARDEF.CDN25:
                    typeV = DType.C;
                    sV = (m_pdoc.HdrRecord == null ? String.Empty : m_pdoc.HdrRecord.CDU25N);
                    break;
                case VARDEF.CDN26:
                    typeV = DType.C;
                    sV = (m_pdoc.HdrRecord == null ? String.Empty : m_pdoc.HdrRecord.CDU26N);
                    break;
                case VARDEF.CDN27:
                    typeV = DType.C;
                    sV = (m_pdoc.HdrRecord == null ? String.Empty : m_pdoc.HdrRecord.CDU27N);
                    break;
                case VARDEF.CDN28:
                    typeV = DType.C;
                    sV = (m_pdoc.HdrRecord == null ? String.Empty : m_pdoc.HdrRecord.CDU28N);
                    break;
                case VARDEF.CDN29:
                    typeV = DType.C;
                    sV = (m_pdoc.HdrRecord == null ? String.Empty : m_pdoc.HdrRecord.CDU29N);
                    break;
                case VARDEF.CDN30:
                    typeV = DType.C;
                    sV = (m_pdoc.HdrRecord == null ? String.Empty : m_pdoc.HdrRecord.CDU30N);
                    break;
                case VARDEF.CDN31:
                    typeV = DType.C;
                    sV = (m_pdoc.HdrRecord == null ? String.Empty : m_pdoc.HdrRecord.CDU31N);
                    break;

                // Image and font directives print nothing, but they still go through AlignData, so
                // they reserve vlen spaces. So does MG, as no record carries the document currency.
                case VARDEF.MG:
                case VARDEF.IMG:
                    typeV = DType.C;
                    sV = String.Empty;
                    break;

                case VARDEF.FNT:
                    typeV = DType.C;
                    sV = String.Empty;
                    break;
                // The copy label comes from m_nrVia: 0 and 1 both give 'Original', 2 to 4 give the
                // named copies, and any other value, including a negative one, gives '...'. The
                // label is then fitted like any other text.
                case VARDEF.VA:
                    typeV = DType.C;
                    switch (m_nrVia)
                    {
                        case 0:
                        case 1:
                            sV = "Original";
                            break;
                        case 2:
                            sV = "Duplicado";
                            break;
                        case 3:
                            sV = "Triplicado";
                            break;
                        case 4:
                            sV = "Quadruplicado";
                            break;
                        default:
                            sV = "...";
                            break;
                    }
                    break;
            }

            // Second stage: numeric values are formatted into text and then fitted to vlen; text
            // values go straight to the fitting step.
            string sWork;
            switch (typeV)
            {
                case DType.I:
                    // format is placed inside a composite format item, so it must be a valid
                    // format for the value's type. For example, format '000' with iV 7 gives
                    // '007', and with vlen 5 and a zero align character the result is '  007'.
                    sWork = "{0:" + format + "}";
                    sV = String.Format(sWork, iV);
                    // Trimming drops any spaces the format produced, so the padding below starts
                    // from the bare formatted value.
                    sV = sV.Trim();
                    // A zero align character right-aligns with PadLeft, which never shortens, so
                    // an over-long number prints in full and pushes later columns along. Any other
                    // align goes through AlignData, which keeps only the first vlen characters;
                    // for example, '12345' with vlen 3 and align '<' becomes '123'.
                    sV = (align == '\0' ? sV.PadLeft(vlen) : AlignData(vlen, align, sV, false, vbeginindex));
                    break;

                case DType.D:
                    sWork = "{0:" + format + "}";
                    // Same steps as the integer path but with dV. String.Format is called without
                    // a format provider, so decimal and group separators follow the current
                    // culture.
                    sV = String.Format(sWork, dV);
                    sV = sV.Trim();
                    sV = (align == '\0' ? sV.PadLeft(vlen) : AlignData(vlen, align, sV, false, vbeginindex));
                    break;

                case DType.C:
                    // Text always goes through AlignData, even with a zero align character, which
                    // falls to its default left alignment. The fourth argument is true only for A,
                    // AV and DE, whose text is wrapped instead of cut.
                    sV = AlignData(vlen, align, sV, (vdef == (short)VARDEF.A || 
                                                     vdef == (short)VARDEF.AV ||
                                                     vdef == (short)VARDEF.DE), vbeginindex);
                    break;
            }

            return sV;
        }

        /// <summary>
        /// Fits sV to vlen columns. Align '&gt;' right-aligns, '^' centres and any other character
        /// left-aligns; a value longer than vlen is cut to vlen unless ass is true. With ass true,
        /// the padded value is then split into vlen-wide pieces, and each piece after the first
        /// goes on a new line indented by vbeginindex spaces.
        /// </summary>
        private string AlignData(int vlen, char align, string sV, bool ass, int vbeginindex)
        {
            // Truncation keeps the first vlen characters. With ass true the whole text is kept so
            // the wrap step below can lay it out.
            if (sV.Length > vlen && !ass)
                sV = sV.Substring(0, vlen);

            switch (align)
            {
                // PadLeft adds spaces only when the value is shorter. After truncation the result
                // is exactly vlen long; with ass true, a longer value is left as it is.
                case '>':
                    sV = sV.PadLeft(vlen);
                    break;

                // A value already vlen or longer is left unchanged by this case.
                case '^':
                    // Alinhado ao centro
                    int lenData = sV.Length;
                    if (lenData < vlen)
                    {
                        string sWork = "";
                        // Odd leftover space goes to the right. For example, vlen 10 and length 5
                        // give lenPad 2, so the value is padded on the left to 7 characters and 3
                        // spaces are appended, for 10 characters in all. The result is always
                        // exactly vlen long.
                        int lenPad = (vlen - lenData) / 2;
                        sWork = sWork.PadRight(vlen - lenData - lenPad);
                        // Ajusta o conteúdo à esquerda
                        sV = sV.PadLeft(lenData + lenPad);
                        // Completa do lado direito
                        sV += sWork;
                    }
                    break;

                // Any align other than '>' or '^', including the zero character, pads on the
                // right.
                default:
                    sV = sV.PadRight(vlen);
                    break;
            }

            // Quebra o conteúdo em várias linhas se necessário
            if (ass)
            {
                // Imprime o conteúdo com até nrLines
                StringBuilder sb = new StringBuilder();
                // Integer division gives the number of full vlen-wide pieces. For example, vlen 4
                // and 'ABCDEFGHIJ' give 2 pieces, 'ABCD' and 'EFGH', with sizea ending at 8, and
                // the 2 leftover characters 'IJ' go on a third line. A value padded to exactly
                // vlen gives one piece and no leftover, so short text stays on a single line.
                int nrLines = sV.Length / vlen;
                int sizea = 0; // inicio da área para imprimir o texto restante
                for (int aniLine = 0; aniLine < nrLines; aniLine++)
                {
                    sizea += vlen;
                    if (aniLine != 0)
                    {
                        // Each piece after the first starts with CRLF and vbeginindex spaces, so
                        // it lines up under the column given by vbeginindex.
                        sb.Append(CRLF + new String(' ', vbeginindex));
                    }
                    // aniLine * vlen equals sizea before this iteration added vlen, so each piece
                    // starts where the previous one ended.
                    sb.Append(sV.Substring(aniLine * vlen, vlen));
                }
                // Texto restante
                nrLines = sV.Length - sizea;
                // A leftover shorter than vlen goes on its own final line with the same indent and
                // is not padded to vlen.
                if (nrLines != 0)
                {
                    sb.Append(CRLF + new String(' ', vbeginindex) + sV.Substring(sizea, nrLines));
                }
                sV = sb.ToString();
            }
            // Without ass, the result is exactly vlen characters long, because truncation and
            // padding work together; with ass it may span several lines.
            return sV;
        }
    }
}
