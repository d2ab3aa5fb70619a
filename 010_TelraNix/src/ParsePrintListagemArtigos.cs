/*
 * Prints article listings through the base template engine, including its '&' page limits and
 * continuation pages, since DoJob is not overridden. GetEnumVar resolves tag names against this
 * class's VARDEF. GetValue reads the matching field of the current article, its optional Agr
 * record, the seller, the date or the copy number. Text for the DE tag is wrapped rather than cut,
 * so a long value continues on indented lines under the tag.
 */
using System;
using System.Text;
namespace TelraNix
{
    public class ParsePrintListagemArtigos<T> : ParsePrintBase<T> where T : PrintListagemArtigos
    {
        public ParsePrintListagemArtigos(string fname, T p, Encoding pE, IPrinter prn)
            : base(fname, p, pE, prn)
        {
        }

        /// <summary>
        /// The lookup is case-sensitive: 'QDL' gives 18, while anything not declared in VARDEF
        /// below gives None and aborts the job in DecodeLine.
        /// </summary>
        protected override short GetEnumVar(string svar)
        {
            if (!Enum.IsDefined(typeof(VARDEF), svar))
                return (short)VARDEF.None;

            return (short)Enum.Parse(typeof(VARDEF), svar, false);
        }

        /// <summary>
        /// Reads fields of Artigos directly and fields of Artigos.Agr after a null check, where a
        /// missing Agr gives empty text or zero.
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
                    sV = m_pdoc.Artigos.CodArt;
                    break;

                case (short)VARDEF.D:
                    vType = DType.C;
                    sV = m_pdoc.Artigos.DesignArt;
                    break;

                case (short)VARDEF.D2:
                    vType = DType.C;
                    sV = m_pdoc.Artigos.DesignArt01;
                    break;

                case (short)VARDEF.I:
                    vType = DType.I;
                    intValue = m_pdoc.Artigos.TxIVA;
                    break;

                case (short)VARDEF.Q:
                    vType = DType.D;
                    decValue = m_pdoc.Artigos.Qtd;
                    break;

                case (short)VARDEF.QL:
                    vType = DType.I;
                    intValue = m_pdoc.Artigos.QtdLog;
                    break;

                case (short)VARDEF.QA:
                    vType = DType.D;
                    decValue = m_pdoc.Artigos.QtdA;
                    break;

                case (short)VARDEF.P:
                    vType = DType.D;
                    decValue = m_pdoc.Artigos.Preco;
                    break;

                case (short)VARDEF.VP:
                    vType = DType.I;
                    intValue = m_pdoc.NrVendedor;
                    break;

                case (short)VARDEF.VN:
                    vType = DType.C;
                    sV = m_pdoc.NomeVendedor;
                    break;

                // DE takes the ListDocsE text and is the only value passed to AlignData with
                // wrapping on.
                case (short)VARDEF.DE:

                    vType = DType.C;
                    sV = m_pdoc.ListDocsE;
                    break;

                case (short)VARDEF.NS:
                    vType = DType.C;
                    sV = (m_pdoc.Artigos.Agr == null) ? "" :
                        (m_pdoc.Artigos.Agr.NrSerie == null) ? "" : m_pdoc.Artigos.Agr.NrSerie;
                    break;

                case (short)VARDEF.LT:
                    vType = DType.C;
                    sV = (m_pdoc.Artigos.Agr == null) ? "" :
                        (m_pdoc.Artigos.Agr.Lote == null) ? "" : m_pdoc.Artigos.Agr.Lote;
                    break;

                case (short)VARDEF.DV:
                    vType = DType.C;
                    sV = (m_pdoc.Artigos.Agr == null) ? "" :
                        (m_pdoc.Artigos.Agr.DtVal == null) ? "" : m_pdoc.Artigos.Agr.DtVal;
                    break;

                case (short)VARDEF.QD:
                    vType = DType.D;
                    decValue = (m_pdoc.Artigos.Agr == null) ? 0 : m_pdoc.Artigos.Agr.Qtd;
                    break;

                case (short)VARDEF.QDL:
                    vType = DType.I;
                    intValue = (m_pdoc.Artigos.Agr == null) ? 0 : m_pdoc.Artigos.Agr.QtdLog;
                    break;
                    
                case (short)VARDEF.IMG:
                    vType = DType.C;
                    sV = string.Empty;
                    break;

                case (short)VARDEF.FNT:
                    vType = DType.C;
                    sV = string.Empty;
                    break;

                // m_nrVia values 0 and 1 both print 'Original', 2 to 4 print the higher copy
                // names, and anything else prints '...'.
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
                    // A tag '[QD:0.000]' formats 2 as '2.000'. Having no marker and a width of 10,
                    // it is then padded on the left to ten characters.
                    outFormat = string.Format("{{0:{0}}}", format);
                    sV = string.Format(outFormat, decValue);
                    sV = sV.Trim();
                    sV = (align == 0) ? sV.PadLeft(vlen) : AlignData(vlen, align, sV, false, vbeginindex);
                    break;
                case DType.C:
                    sV = AlignData(vlen, align, sV, vdef == (short)VARDEF.DE, vbeginindex);
                    break;
            }

            return sV;
        }

        /// <summary>
        /// With ass false, the value is cut to vlen and padded like the base AlignData. With ass
        /// true, it is padded but not cut, then split into vlen-wide pieces, each after the first
        /// on a new line indented by vbeginindex spaces.
        /// </summary>
        private string AlignData(int vlen, char align, string sV , bool ass, int vbeginindex)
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

            // vlen 5, vbeginindex 3 and 'ABCDEFGHIJKL' give 'ABCDE', then '   FGHIJ' and '   KL'
            // on the following lines.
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
        /// Tag names for article listings. NS, LT, DV, QD and QDL read Artigos.Agr, and IMG and FNT
        /// keep the base's -2 and -3 so that DecodeLine handles them.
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
            /// DESIGNACAO ALT
            /// </summary>
            D2 = 4,
            /// <summary>
            /// TAXA_IVA
            /// </summary>
            I = 5,
            /// <summary>
            /// QUANTIDADE
            /// </summary>
            Q = 6,
            /// <summary>
            /// QUANTIDADE
            /// </summary>
            QL = 7,
            /// <summary>
            /// QUANTIDADE ABERTO
            /// </summary>
            QA = 8,
            /// <summary>
            /// PRECO
            /// </summary>
            P = 9,
            /// <summary>
            /// NUMERO_VENDEDOR
            /// </summary>
            VP = 10,
            /// <summary>
            /// NOME_VENDEDOR
            /// </summary>
            VN = 11,
            /// <summary>
            /// ORIGINAL DUPLICADO TRIPLICADO QUADRUPLICADO
            /// </summary>
            VA = 12,
            /// <summary>
            /// Numero de Documento
            /// </summary>
            DE = 13,
            /// <summary>
            /// Numero de Serie
            /// </summary>
            NS = 14,
            /// <summary>
            /// Numero de Lote
            /// </summary>
            LT = 15,
            /// <summary>
            /// Data de Venrimento
            /// </summary>
            DV = 16,
            /// <summary>
            /// Quantidade em Decimal
            /// </summary>
            QD = 17,
            /// <summary>
            /// Quantidade Logistica
            /// </summary>
            QDL = 18,
            /// <summary>
            /// Imagem
            /// </summary>
            IMG = -2,
            FNT = -3
        }
    }
}
