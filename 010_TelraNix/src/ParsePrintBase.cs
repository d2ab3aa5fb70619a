/*
 * Turns a text template into printed output by filling bracketed tags with data from a record
 * cursor. DoJob reads the template file line by line and sends each line to the IPrinter. Plain
 * lines go out as they are, and lines with '[' go through DecodeLine. A line ending in '[[' is
 * repeated once per record by PrintLines, and a line ending in '[[FIM' ends the job. DecodeLine
 * finds each tag, asks the subclass's GetEnumVar which variable it names and GetValue what text
 * replaces it, and handles IMG and FNT tags itself. The reader and copy number are set by DoJob
 * and then read by these steps and by subclasses.
 */
using System;
using System.IO;
using System.Text;

namespace TelraNix
{
    /// <summary>
    /// Record must derive from PrintBase so the parser can walk it with FirstLine and NextLine.
    /// </summary>
    public class ParsePrintBase<Record> where Record : PrintBase
    {
        /// <summary>
        /// A trimmed template line starting with '&amp;' sets the page length: '&amp;40' lets up to
        /// 41 records share a page before a continuation break.
        /// </summary>
        protected const string NRLIN = "&";
        /// <summary>
        /// '[[FIM' and '[[' are matched at the end of the trimmed line; with '[[', the rest of the
        /// line is the template repeated for each record.
        /// </summary>
        protected const string EOFT = "[[FIM";
        protected const string REP = "[[";
        protected const string L = "[";
        protected const string R = "]";
        protected const string CRLF = "\r\n";
        /// <summary>
        /// Markers are looked up anywhere in the tag. '&lt;' and 'e' fall to AlignData's default
        /// right padding, while a tag with no marker gets '\0', which GetValue may treat
        /// differently.
        /// </summary>
        protected const string EURO = "e";
        protected const string ALGN_L = "<";
        protected const string ALGN_R = ">";
        protected const string ALGN_J = "^";
        /// <summary>
        /// The text between ':' and ']' in a tag is its format, so '[Q:0.00]' names Q with format
        /// 0.00.
        /// </summary>
        protected const string FORMAT_SEP = ":";

        /// <summary>
        /// DoJob opens this reader and reopens it when a page break restarts the template.
        /// Subclasses may read ahead from it, which also moves DoJob's position.
        /// </summary>
        protected TextReader m_reader;
        /// <summary>
        /// The copy number passed to DoJob, kept for GetValue.
        /// </summary>
        protected short m_nrVia;

        protected Record m_pdoc;
        protected string m_fname;
        protected IPrinter m_prn;
        protected Encoding m_Encoding;
        /// <summary>
        /// GetImagePath puts this folder in front of image names; the constructor leaves it empty.
        /// </summary>
        public string ImagePath { get; set; }

        /// <summary>
        /// Only the template path and the record are checked here; the encoding and printer are
        /// stored as given.
        /// </summary>
        public ParsePrintBase(string fname, Record p, Encoding pE, IPrinter prn)
        {
            if (!File.Exists(fname)) { throw new FileNotFoundException("Não existe o formulário do documento \"" + fname + "\"."); }
            if (p == null) { throw new NullReferenceException("O objecto PrintDoc não pode ser nulo."); }
            m_prn = prn;
            m_pdoc = p;
            m_fname = fname;
            m_Encoding = pE;
            ImagePath = string.Empty;
        }

        /// <summary>
        /// Returns 0 when the template is done and -1 as soon as a PrintLine or PrintLines call
        /// fails; the reader is closed before each return.
        /// </summary>
        public virtual int DoJob(short via)
        {
            string line, lastLine = string.Empty;
            bool status = true;
            int nrPage = 0;
            // 9999 means no '&' line was seen. It caps PrintLines and also tells the end marker
            // not to send a form feed.
            int nrLinMax = 9999;
            // Set after a page break so that a 'Pág. N' header goes out before the next template
            // line holding '['; plain lines do not trigger it.
            bool rightHeader = false;

            m_reader = new StreamReader(m_fname, m_Encoding);
            m_nrVia = via;
            
            while (status && (lastLine = line = m_reader.ReadLine()) != null)
            {
                lastLine = lastLine.Trim();
                if (lastLine.StartsWith(NRLIN))
                {
                    // A line like '&abc' fails to convert and leaves the current limit unchanged.
                    try { nrLinMax = Convert.ToInt32(lastLine.Substring(1)); }
                    catch { }
                }
                else if (lastLine.EndsWith(EOFT))
                {
                    if (!(status = m_prn.PrintLine(CRLF))) { m_reader.Close(); return -1; }
                    if (nrLinMax != 9999) { m_prn.PrintLine("\f"); }
                    m_reader.Close();
                    return 0;
                }
                else if (lastLine.EndsWith(REP))
                {
                    bool hasNextLine = false;
                    // nrPage is 0 only on the first pass, which tells PrintLines to call
                    // FirstLine; later passes continue from the record where the last page
                    // stopped.
                    if (!(status = PrintLines(line, REP, nrPage, nrLinMax, ref hasNextLine))) { m_reader.Close(); return -1; }
                    
                    // True means the page limit was hit with records left. The continuation footer
                    // and form feed are printed, and the template is reopened from its top so its
                    // header lines print again for the next page.
                    if (hasNextLine)
                    {
                        m_prn.PrintLine("---------------\r\n");
                        m_prn.PrintLine("(continua)\r\n");
                        m_prn.PrintLine("\f");
                        // Close and open reader to restart to the begin of the file
                        rightHeader = true;
                        m_reader.Close();
                        m_reader = new StreamReader(m_fname, m_Encoding);
                        nrPage++;
                    }
                    else { nrPage++; }
                }
                else if (line.IndexOf(L) > -1)
                {
                    // nrPage has already been incremented, so the second page prints 'Pág. 2'.
                    if (rightHeader) { m_prn.PrintLine(string.Format("Pág. {0}\r\n",nrPage+1)); rightHeader = false; }
                    DecodeLine(ref line, true);
                    status = m_prn.PrintLine(line + CRLF);
                }
                else { status = m_prn.PrintLine(line + CRLF); }
            }
            m_reader.Close();
            if (!status) { return -1; }
            return 0;
        }

        /// <summary>
        /// Replaces every tag in line in place. With hasLine false, tags are removed instead of
        /// valued, but IMG and FNT tags still act on the printer. An unknown tag name throws
        /// ArgumentOutOfRangeException and aborts the job.
        /// </summary>
        protected virtual void DecodeLine(ref string line, bool hasLine)
        {
            string lastTag = string.Empty; string Tag;
            string format;
            short vDef = (short)VARDEF.None;

            int beginIndex = line.IndexOf(L);
            int endIndex = line.IndexOf(R);

            int tmpValue; // index ':'
            int tmpValue1; // index ']'

            // Each pass removes or replaces the leftmost tag, so the loop ends when no "[" is
            // left or when a "[" has no "]" after it.
            while (beginIndex > -1)
            {
                if ((beginIndex = line.IndexOf(L)) != -1)
                    if ((endIndex = line.IndexOf(R, beginIndex)) != -1)
                    {
                        // Tag spans from '[' to the first ']' after it, brackets included. Its
                        // length is the field width passed to GetValue, so a value fills exactly
                        // the columns the tag took in the template.
                        Tag = line.Substring(beginIndex, endIndex - beginIndex + 1);
                        format = Tag;

                        // Procura variável de formatação
                        if ((tmpValue = format.IndexOf(FORMAT_SEP)) != -1)
                        {
                            if ((tmpValue1 = format.IndexOf(R)) != -1)
                            {
                                format = format.Substring(tmpValue + 1, tmpValue1 - (tmpValue + 1));
                            }
                            else { format = string.Empty; }
                        }
                        else { format = string.Empty; }

                        // tmpValue becomes the length of the name part. For '[Q:0.00]', ':' is at
                        // 2, so Substring(1,1) gives 'Q'. For '[D<   ]' it is Length-2, so the
                        // name part is 'D<   ', which ParseVar strips to 'D'.
                        tmpValue = (tmpValue == -1) ? Tag.Length - 2 : tmpValue - 1;
                        vDef = ParseVar(Tag.Substring(1, tmpValue));

                        if (vDef != -1)
                        {
                            char c = '\0';

                            // The first marker found in the order <, ^, >, e wins; c stays '\0'
                            // when the tag has none.
                            if (Tag.Contains(ALGN_L)) { c = ALGN_L[0]; }
                            else if (Tag.Contains(ALGN_J)) { c = ALGN_J[0]; }
                            else if (Tag.Contains(ALGN_R)) { c = ALGN_R[0]; }
                            else if (Tag.Contains(EURO)) { c = EURO[0]; }

                            //Formato de Variáveis
                            switch (vDef)
                            {
                                // A tag such as '[IMG:LOGO]' prints the file found for 'IMGLOGO'
                                // at the horizontal offset of the text before the tag, with the
                                // tag's own width. The tag text itself is then replaced like any
                                // other.
                                case (short)VARDEF.IMG:

                                    string image_name = "IMG" + format.Trim();
                                    string imgfname = GetImagePath(image_name);

                                    double txtWidth = m_prn.GetTextWidth(line.Substring(0,beginIndex));
                                    double tagWidth = m_prn.GetTextWidth(Tag);

                                    m_prn.PrintImage(imgfname, txtWidth, tagWidth, true);
                                    break;

                                case (short)VARDEF.FNT:

                                    // FNT settings are ';'-separated key=value pairs:
                                    // '[FNT:SZ=10;B=T]' sets size 10 and bold. Keys and the bold
                                    // value are compared in upper case, and pairs without exactly
                                    // one '=' are ignored.
                                    string[] arr_format = format.Split(';');
                                    if(arr_format != null && arr_format.Length>0)
                                    {
                                        foreach(string sVar in arr_format)
                                        {
                                            string[] arrvar = sVar.Split('=');
                                            if(arrvar != null && arrvar.Length==2)
                                            {
                                                switch (arrvar[0].ToUpper())
                                                {
                                                    case "SZ":
                                                        double sz = 0d;
                                                        // An unparseable size leaves sz at 0, and that 0 is
                                                        // still assigned to FontSize; the parse uses the
                                                        // current culture.
                                                        try { sz = double.Parse(arrvar[1]); }
                                                        catch { }
                                                        // Set Font Size
                                                        m_prn.FontSize = sz;
                                                        break;

                                                    case "B":
                                                        m_prn.FontBold = (arrvar[1].ToUpper() == "T") ? true : false;
                                                        break;
                                                }
                                            }

                                        }
                                    }
                                    break;
                            }

                            if (!hasLine)
                            {
                                // Replace changes every identical copy of the tag in the line at
                                // once.
                                line = line.Replace(Tag, string.Empty);
                            }
                            else
                            {
                                line = line.Replace(Tag, GetValue(vDef, (endIndex - beginIndex) + 1, c, format, beginIndex));
                            }
                        }
                        else { throw new ArgumentOutOfRangeException("Impressão abortada! Variável desconhecida definida no formulário: " + Tag); }
                    }
                    else { break; }
            }
        }

        /// <summary>
        /// Builds ImagePath\name.bmp and falls back to the .jpg name when the .bmp is missing,
        /// without checking that the .jpg exists. While ImagePath is empty, 'IMGLOGO' gives
        /// '\IMGLOGO.bmp'.
        /// </summary>
        public string GetImagePath(string imgname)
        {
            string imgfname = string.Format("{0}\\{1}.bmp", ImagePath, imgname);
            if (!System.IO.File.Exists(imgfname))
            {
                imgfname = string.Format("{0}\\{1}.jpg", ImagePath, imgname);
            }
            return imgfname;
        }

        /// <summary>
        /// Strips format and alignment punctuation from the tag's name part before the subclass
        /// lookup, so 'Q&gt;' and 'Q' both resolve to Q.
        /// </summary>
        protected virtual short ParseVar(string svar)
        {
            svar = svar.Replace(FORMAT_SEP, "");
            svar = svar.Replace(R, "");
            svar = svar.Replace("#", "");
            svar = svar.Replace(".", "");
            svar = svar.Replace(",", "");
            svar = svar.Replace(";", "");
            svar = svar.Replace("<", "");
            svar = svar.Replace("^", "");
            svar = svar.Replace(">", "");
            svar = svar.Trim();

            return GetEnumVar(svar);
        }

        /// <summary>
        /// The base knows no names and returns None, so any tag makes DecodeLine throw unless a
        /// subclass overrides this.
        /// </summary>
        protected virtual short GetEnumVar(string svar)
        {
            return (short)VARDEF.None;
        }

        /// <summary>
        /// Prints the template line once per record, from FirstLine through each successful
        /// NextLine. With no records, the line is decoded only for its IMG or FNT effects and
        /// nothing is printed. Returns false as soon as a PrintLine fails.
        /// </summary>
        protected virtual bool PrintLines(string line, string repSimbol)
        {
            string sLineAux;
            bool status = m_pdoc.FirstLine();
            line = line.Replace(repSimbol, string.Empty);

            if (!status)
            {
                DecodeLine(ref line, status);
                return true;
            }

            do
            {
                sLineAux = line;
                DecodeLine(ref sLineAux, status);
                if (!m_prn.PrintLine(sLineAux + CRLF)) { return false; }
            }
            while ((status = m_pdoc.NextLine()) == true);

            return true;
        }

        /// <summary>
        /// Works like the other overload but stops after nrMaxLinhas+1 records and reports through
        /// hasNextLine whether more remain. With a limit of 2 and five records, it prints three and
        /// leaves the cursor on the fourth.
        /// </summary>
        protected virtual bool PrintLines(string line, string repSimbol, int pagAtual, int nrMaxLinhas,ref bool hasNextLine)
        {
            string sLineAux = string.Empty;
            string rgtLimit = string.Empty;
            int tmpValue = -1;

            bool status = true;
            // FirstLine is called only on page 0; later pages resume at the current record.
            if (pagAtual == 0)
            {
                status = m_pdoc.FirstLine();
            }
            int nrLinPag = 0;
            line = line.Replace(repSimbol, string.Empty);

            if (!status)
            {
                DecodeLine(ref line, status);
                return true;
            }

            do
            {
                sLineAux = line;
                rgtLimit = string.Empty;

                // A '~' splits the template into two output lines. The literal text between '~'
                // and the next '[' is kept as rgtLimit, for example 'Lote:' in '[C  ]~Lote: [LT
                // ]'.
                if ((tmpValue = sLineAux.IndexOf('~')) != -1)
                {
                    rgtLimit = sLineAux.Substring(tmpValue + 1);
                    if (!string.IsNullOrEmpty(rgtLimit))
                    {
                        int ttv = rgtLimit.IndexOf('[');
                        if (ttv != -1)
                        {
                            rgtLimit = rgtLimit.Substring(0, ttv);
                            rgtLimit = rgtLimit.Trim();
                        }
                        else { rgtLimit = string.Empty; }
                    }
                }

                DecodeLine(ref sLineAux, status);

                if (!string.IsNullOrEmpty(rgtLimit))
                {
                    if ((tmpValue = sLineAux.IndexOf('~')) != -1)
                    {
                        string aux = sLineAux.Substring(tmpValue + 1);

                        // If, after decoding, the part after '~' trims to just that literal, the
                        // line is cut at '~'. An empty lot gives 'Lote:' plus spaces, so the
                        // second line is dropped.
                        if (rgtLimit == aux.Trim())
                        {
                            sLineAux = sLineAux.Substring(0, tmpValue);                            
                        }
                    }
                }

                // Any '~' still left becomes a line break.
                sLineAux = sLineAux.Replace("~", CRLF);

                if (!m_prn.PrintLine(sLineAux + CRLF)) { return false; }

                if ((status = hasNextLine = m_pdoc.NextLine()) == true)
                    nrLinPag++;

                if (nrLinPag > nrMaxLinhas)
                {
                    break;
                }
            }
            while (status == true);

            return true;
        }

        /// <summary>
        /// Subclasses override this; the parameters give the tag's width, marker, format text and
        /// starting index in the line as decoded so far.
        /// </summary>
        protected virtual string GetValue(short vdef, int vlen, char align, string format, int vbeginindex)
        {
            return string.Empty;
        }

        /// <summary>
        /// Truncates to vlen, then right-aligns for '&gt;', centres for '^' with any odd space on
        /// the right, and otherwise left-aligns. 'abc' centred in 8 becomes two spaces, 'abc' and
        /// three spaces.
        /// </summary>
        protected virtual string AlignData(int vlen, char align, string sV, int vbeginindex)
        {
            if (sV.Length > vlen) { sV = sV.Substring(0, vlen); }
            switch (align)
            {
                case '>': sV = sV.PadLeft(vlen); break;

                case '^':
                    int slen = sV.Length;
                    if (slen < vlen)
                    {
                        string tmpStr = "";

                        int padLen = (vlen - slen) / 2;
                        tmpStr = tmpStr.PadRight(vlen - slen - padLen);
                        sV = sV.PadLeft(slen + padLen);
                        sV = sV + tmpStr;
                    }break;

                default: sV = sV.PadRight(vlen); break;
            }
            return sV;
        }

        protected enum DType : short
        {
            None = -1,
            I = 0,
            D = 1,
            C = 2,
        }

        /// <summary>
        /// Lists only the special tags that DecodeLine handles itself. Subclasses declare their own
        /// VARDEF with the same -2 and -3 values so their lookups land on these cases.
        /// </summary>
        protected enum VARDEF : short
        {
            None = -1,
            IMG = -2,
            FNT = -3
        }
    }
}
