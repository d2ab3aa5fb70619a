/*
 * Prints a transport-guide template whose main records each carry a list of detail records. DoJob
 * reads the template like the base version, but without page limits. A line ending in '[[' repeats
 * per record through the base PrintLines. A line ending in '[[DET' starts a block, which
 * PrintLines here handles by reading ahead on the shared reader up to '[[FDET'. GetEnumVar and
 * GetValue map tag names to article, seller, date and detail fields, and the private AlignData
 * fits each value into the tag's width.
 */
using System;
using System.IO;
using System.Text;
using System.Linq;
/// <summary>
/// Namespace para tipos de documentos.
/// </summary>
namespace TelraNix
{
    public class ParsePrintGuiaTransporte<T> : ParsePrintBase<T> where T : PrintGuiaTransporte
    {
        public ParsePrintGuiaTransporte(string fname, T p, Encoding pE, IPrinter prn)
            : base(fname, p, pE, prn)
        {
        }

        /// <summary>
        /// Unlike the base, '&amp;' lines are ordinary text, and '[[FIM' prints a blank line and
        /// stops without a form feed. Returns -1 if any print or block fails.
        /// </summary>
        public override int DoJob(short via)
        {
            string line, lastLine = string.Empty;
            bool status = true;

            m_reader = new StreamReader(m_fname, m_Encoding);
            m_nrVia = via;

            while (status && (lastLine = line = m_reader.ReadLine()) != null)
            {
                lastLine = lastLine.Trim();
                if (lastLine.EndsWith(EOFT))
                {
                    status = m_prn.PrintLine(CRLF);
                    break;
                }
                else if (lastLine.EndsWith(REP))
                {
                    status = PrintLines(line, REP);
                }

                else if (lastLine.EndsWith("[[DET"))
                {
                    // PrintLines consumes the template lines up to '[[FDET' from m_reader, so this
                    // loop resumes after that block.
                    status = PrintLines(line, "[[DET");
                }
                else if (line.IndexOf(L) > -1)
                {
                    DecodeLine(ref line,true);
                    status = m_prn.PrintLine(line + CRLF);
                }
                else { status = m_prn.PrintLine(line + CRLF); }
            }
            m_reader.Close();
            if (!status) { return -1; }
            return 0;
        }

        /// <summary>
        /// For '[[DET', the template lines between the marker line and the '[[FDET' line are
        /// buffered as a sub-header, and the '[[FDET' line itself is the detail template. Returns
        /// false if '[[FIM' comes first.
        /// </summary>
        protected override bool PrintLines(string line, string repSimbol)
        {
            if (repSimbol.Equals(REP)) { return base.PrintLines(line, repSimbol); }

            int LenDoc = 0;

            var headerDocLines = new StringBuilder();

            string lineFooter; string lastLineFooter;
            while ((lineFooter = m_reader.ReadLine()) != null)
            {
                lastLineFooter = lineFooter.Trim();
                if (lastLineFooter.EndsWith(EOFT))
                {
                    return false;
                }
                else if (lastLineFooter.EndsWith("[[FDET"))
                {
                    break;
                }
                else { headerDocLines.Append(lineFooter + CRLF); }
            }

            string lineAux;

            // With no main records, the marker line is decoded only for its IMG or FNT effects;
            // the buffered lines are already consumed and print nothing.
            bool status = m_pdoc.FirstLine();
            line = line.Replace(repSimbol, string.Empty);
            if (!status)
            {
                DecodeLine(ref line, status);
                return true;
            }

            do
            {
                lineAux = line;
                DecodeLine(ref lineAux, status);

                // The first printed main line sets the width of the underscore rule printed after
                // every record, so a 40-character line gives 40 underscores.
                if (LenDoc == 0) { LenDoc = lineAux.Length; }
                if (!m_prn.PrintLine(lineAux + CRLF)) { return false; }

                // FirstLineDetalhe is called again for each main record. The sub-header prints
                // once for each record that has details, and a record without details gets a blank
                // line instead.
                if ((status = m_pdoc.FirstLineDetalhe()))
                {
                    lineAux = lineFooter;
                    lineAux = lineAux.Replace("[[FDET", string.Empty);

                    if (headerDocLines.Length > 0)
                    {
                        m_prn.PrintLine(headerDocLines.ToString());
                    }

                    do
                    {
                        lastLineFooter = lineAux;
                        DecodeLine(ref lastLineFooter, status);
                        if (!m_prn.PrintLine(lastLineFooter + CRLF)) { return false; }
                    }
                    while ((status = m_pdoc.NextLineDetalhe()));
                }
                else { m_prn.PrintLine(CRLF); }

                status = m_pdoc.NextLine();
                m_prn.PrintLine(new String('_',LenDoc) + CRLF);
            }
            while (status == true);

            return true;
        }

        /// <summary>
        /// Looks the stripped name up among this class's VARDEF names, case-sensitively; 'QDET'
        /// gives 12, and unknown names give None.
        /// </summary>
        protected override short GetEnumVar(string svar)
        {
            if (!Enum.IsDefined(typeof(VARDEF), svar))
                return (short)VARDEF.None;

            return (short)Enum.Parse(typeof(VARDEF), svar, false);
        }

        /// <summary>
        /// Fetches the tag's field from the record, treating a missing Artigos or GuiaTrnp as empty
        /// text or zero. It then formats by kind: integers and decimals are right-aligned when the
        /// tag has no marker, and text is left-aligned.
        /// </summary>
        protected override string GetValue(short vdef, int vlen, char align, string format, int vbeginindex)
        {
            string sV = "";
            DType vType = DType.None;

            decimal decValue = 0;
            long intValue = 0;


            switch (vdef)
            {
                case (short)VARDEF.D3:
                    vType = DType.C;
                    sV = m_pdoc.DataActual;
                    break;

                case (short)VARDEF.HO:
                    vType = DType.C;
                    sV = m_pdoc.HoraActual;
                    break;

                case (short)VARDEF.C:
                    vType = DType.C;
                    sV = m_pdoc.Artigos == null || m_pdoc.Artigos.CodArt == null ? string.Empty : m_pdoc.Artigos.CodArt;
                    break;

                case (short)VARDEF.D:
                    vType = DType.C;
                    sV = m_pdoc.Artigos == null || m_pdoc.Artigos.DesignArt == null ? string.Empty : m_pdoc.Artigos.DesignArt;
                    break;

                case (short)VARDEF.I:
                    vType = DType.I;
                    intValue = m_pdoc.Artigos == null ? 0 : m_pdoc.Artigos.TxIVA;
                    break;

                case (short)VARDEF.Q:
                    vType = DType.D;
                    decValue = m_pdoc.Artigos == null ? 0 : m_pdoc.Artigos.Qtd;
                    break;

                case (short)VARDEF.QA:
                    vType = DType.D;
                    decValue = m_pdoc.Artigos == null ? 0 : m_pdoc.Artigos.QtdA;
                    break;

                case (short)VARDEF.P:
                    vType = DType.D;
                    decValue = m_pdoc.Artigos == null ? 0 : m_pdoc.Artigos.Preco;
                    break;

                case (short)VARDEF.VP:
                    vType = DType.I;
                    intValue = m_pdoc.NrVendedor;
                    break;

                case (short)VARDEF.VN:
                    vType = DType.C;
                    sV = m_pdoc.NomeVendedor == null ? string.Empty :  m_pdoc.NomeVendedor;
                    break;

                case (short)VARDEF.DDET:
                    vType = DType.C;
                    sV = m_pdoc.GuiaTrnp == null || m_pdoc.GuiaTrnp.Doc == null ? string.Empty : m_pdoc.GuiaTrnp.Doc;
                    break;

                case (short)VARDEF.QDET:
                    vType = DType.D;
                    decValue = m_pdoc.GuiaTrnp == null ? 0 : m_pdoc.GuiaTrnp.Qtd;
                    break;

                case (short)VARDEF.QDETL:
                    vType = DType.I;
                    intValue = m_pdoc.GuiaTrnp == null ? 0 : m_pdoc.GuiaTrnp.QtdLog;
                    break;

                // IMG and FNT give empty text, which AlignData pads to the tag width, so the tag's
                // columns stay blank after DecodeLine has acted on it.
                case (short)VARDEF.IMG:
                    vType = DType.C;
                    sV = string.Empty;
                    break;

                case (short)VARDEF.FNT:
                    vType = DType.C;
                    sV = string.Empty;
                    break;

                // Copies 0 and 1 both print 'Original'; numbers above 4 or below 0 print '...'.
                case (short)VARDEF.VA:
                    vType = DType.C;
                    switch (m_nrVia)
                    {
                        case 0://Original
                        case 1: sV = "Original"; break;
                        case 2: sV = "Duplicado"; break;
                        case 3: sV = "Triplicado"; break;
                        case 4: sV = "Quadruplicado"; break;
                        default: sV = "..."; break;
                    }
                    break;
            }

            string outFormat;

            switch (vType)
            {
                case DType.I:
                    sV = intValue.ToString();
                    sV = (align == 0) ? sV.PadLeft(vlen) : AlignData(vlen, align, sV, false, vbeginindex);
                    break;
                case DType.D:
                    // The tag's format becomes a composite format: '0.00' makes '{0:0.00}', and
                    // 3.5 prints as '3.50' with the current culture's separator.
                    outFormat = string.Format("{{0:{0}}}", format);
                    sV = string.Format(outFormat, decValue);
                    sV = sV.Trim();
                    sV = (align == 0) ? sV.PadLeft(vlen) : AlignData(vlen, align, sV, false, vbeginindex);
                    break;
                case DType.C:
                    sV = AlignData(vlen, align, sV, false, vbeginindex);
                    break;
            }

            return sV;
        }

        /// <summary>
        /// Cuts the value to vlen unless ass is set, then pads it. '&gt;' right-aligns, '^' centres
        /// with the odd space on the right, and anything else left-aligns.
        /// </summary>
        private string AlignData(int vlen, char align, string sV, bool ass, int vbeginindex)
        {
            if (sV.Length > vlen && !ass) { sV = sV.Substring(0, vlen); } 

            switch (align)
            {
                case '>': 
                    sV = sV.PadLeft(vlen);
                    break;

                case '^':
                    int slen = sV.Length;
                    if (slen < vlen)
                    {
                        string tmpStr = "";

                        int padLen = (vlen - slen) / 2;
                        tmpStr = tmpStr.PadRight(vlen - slen - padLen);
                        sV = sV.PadLeft(slen + padLen);
                        sV = sV + tmpStr;
                    }
                    break;
                default: sV = sV.PadRight(vlen); break;
            }


            if (ass)
            {
                var sb = new StringBuilder();
                int assBloco = sV.Length / vlen;
                int idx = 0;

                int j;
                for (j = 0; j < assBloco; j++)
                {
                    idx += vlen;
                    if (j != 0) { sb.Append(CRLF + new string(' ', vbeginindex)); }
                    sb.Append(sV.Substring(j * vlen, vlen));
                }
                assBloco = sV.Length - idx;

                if (assBloco != 0) { sb.Append(CRLF + new string(' ', vbeginindex) + sV.Substring(idx, assBloco)); }
                sV = sb.ToString();
            }

            return sV;
        }

        /// <summary>
        /// The enum names are the tag names matched in templates. IMG and FNT must stay -2 and -3
        /// to match the base DecodeLine cases.
        /// </summary>
        protected enum VARDEF : short
        {
            None = -1,
            /// <summary>
            /// HORA
            /// </summary>
            HO = 0,
            /// <summary>
            /// DATA
            /// </summary>
            D3 = 1,
            /// <summary>
            /// CODIGO_ARTIGO
            /// </summary>
            C = 2,
            /// <summary>
            /// DESIGNACAO_ARTIGO
            /// </summary>
            D = 3,
            /// <summary>
            /// TAXA_IVA
            /// </summary>
            I = 4,
            /// <summary>
            /// QUANTIDADE
            /// </summary>
            Q = 5,
            /// <summary>
            /// QUANTIDADE ABERTO
            /// </summary>
            QA = 6,
            /// <summary>
            /// PRECO
            /// </summary>
            P = 7,
            /// <summary>
            /// NUMERO_VENDEDOR
            /// </summary>
            VP = 8,
            /// <summary>
            /// NOME_VENDEDOR
            /// </summary>
            VN = 9,
            /// <summary>
            /// ORIGINAL DUPLICADO TRIPLICADO QUADRUPLICADO
            /// </summary>
            VA = 10,
            /// <summary>
            /// DDET, QDET and QDETL read the current detail record GuiaTrnp rather than Artigos.
            /// </summary>
            DDET = 11,
            QDET = 12,
            QDETL = 13,
            /// <summary>
            /// Imagem
            /// </summary>
            IMG = -2,
            FNT = -3
        }
    }
}
