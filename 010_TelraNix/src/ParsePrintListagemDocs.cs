/*
 * Turns template tokens into fixed-width text for a document listing printout. GetEnumVar maps a
 * token name to a short code. GetValue takes that code together with a width, an alignment
 * character, a numeric format and a start column. It reads the matching value from m_pdoc's header
 * record, from its third-party record or from the via counter m_nrVia, and tags it as integer,
 * decimal or text. A second pass formats and pads the value to the width. AlignData does the
 * cutting, padding and, for signature and origin-document text, wrapping onto extra CRLF rows; the
 * only state read is the inherited m_pdoc, m_nrVia and CRLF, and nothing here writes to them.
 */
using System;
using System.Text;

namespace TelraNix
{
    /// <summary>
    /// Adds token lookup and value formatting on top of ParsePrintBase. The constructor passes its
    /// file name, document, encoding and printer to the base unchanged, and the class keeps no
    /// state of its own.
    /// </summary>
    public class ParsePrintListagemDocs<T> : ParsePrintBase<T> where T : PrintListagemDocs
    {
        #region Construtor

        /*================================ ParsePrintListagemDocs ================================*/
        public ParsePrintListagemDocs(string fname, T p, Encoding pE, IPrinter prn)
            : base(fname, p, pE, prn)
        {
        }
        #endregion
        #region VAR

        /// <summary>
        /// FNT starts at -3, so IMG is -2, None is -1, HO is 0 and every later name counts up by
        /// one. GetEnumVar also returns -1 for an unknown name, so an unknown token and the name
        /// None give the same code. Inserting or reordering names changes the code GetEnumVar
        /// returns for every later name.
        /// </summary>
        protected enum VARDEF : short
        {
            //condicoes de impressao
            FNT = -3, IMG, None,

            //campos do cabecalho
            HO, D1, D2, D3, NF, ND, TP, SD, OP, ON, VP, VN, OH, A, AV, D4, ME, EV, CP, CV, MP, MV, DE, DH, GT,

            /// <summary>
            /// Each CDVnn name reads HdrRecord.CDUnn in GetValue; for example CDV07 reads CDU07.
            /// </summary>
            CDV01, CDV02, CDV03, CDV04, CDV05, CDV06, CDV07, CDV08, CDV09, CDV10,CDV11, CDV12, CDV13, CDV14, CDV15, CDV16, CDV17, CDV18, CDV19, CDV20,CDV21, CDV22, CDV23, CDV24, CDV25, CDV26, CDV27, CDV28, CDV29, CDV30, CDV31,

            /// <summary>
            /// Each CDNnn name reads the matching CDU property with an N suffix; for example CDN12
            /// reads CDU12N.
            /// </summary>
            CDN01, CDN02, CDN03, CDN04, CDN05, CDN06, CDN07, CDN08, CDN09, CDN10,CDN11, CDN12, CDN13, CDN14, CDN15, CDN16, CDN17, CDN18, CDN19, CDN20,CDN21, CDN22, CDN23, CDN24, CDN25, CDN26, CDN27, CDN28, CDN29, CDN30, CDN31,

            /// <summary>
            /// The CDLV and CDLN names are accepted by GetEnumVar, but no case in GetValue handles
            /// them. They therefore come out as an empty string with no padding, whatever width is
            /// asked for.
            /// </summary>
            CDLV01, CDLV02, CDLV03, CDLV04, CDLV05, CDLV06, CDLV07, CDLV08, CDLV09, CDLV10,CDLV11, CDLV12, CDLV13, CDLV14, CDLV15, CDLV16, CDLV17, CDLV18, CDLV19, CDLV20,CDLV21, CDLV22, CDLV23, CDLV24, CDLV25, CDLV26, CDLV27, CDLV28, CDLV29, CDLV30, CDLV31,

            CDLN01, CDLN02, CDLN03, CDLN04, CDLN05, CDLN06, CDLN07, CDLN08, CDLN09, CDLN10,CDLN11, CDLN12, CDLN13, CDLN14, CDLN15, CDLN16, CDLN17, CDLN18, CDLN19, CDLN20,CDLN21, CDLN22, CDLN23, CDLN24, CDLN25, CDLN26, CDLN27, CDLN28, CDLN29, CDLN30, CDLN31,

            /// <summary>
            /// C1 to C9 read from m_pdoc.Terceiro instead of the header record.
            /// </summary>
            C1, C2, C3, C4, C5, C6, C7, C8, C9, 

            //foot
            TG, TL, TB, TD, T0, T1, T2, T3, T4, I0, I1, I2, I3, I4, A0, A1, A2, A3, A4, AT, MG, 
            
            /// <summary>
            /// VA prints the name of the copy, chosen from m_nrVia.
            /// </summary>
            VA
            
        }
        #endregion
        #region Protected

        /*================================ GetEnumVar ================================*/
        /*============================================================================*/
        protected override short GetEnumVar(string svar)
        {
            // Both IsDefined and Parse (ignoreCase false) match the name exactly, case included,
            // so "ho" yields -1 while "HO" yields 0. A numeric string such as "5" is not a defined
            // name, so it also yields -1 and Parse never sees it.
            return (!Enum.IsDefined(typeof(VARDEF), svar)) ? (short)-1 :
                    (short)Enum.Parse(typeof(VARDEF), svar, false);
        }
        /*================================ GetValue =================================*/
        /*===========================================================================*/
        protected override string GetValue(short vdef, int vlen, char align, string format, int vbeginindex)
        {
            // Each case sets only one of sV, dV and iV, and dtype picks which one is used. The
            // other two keep these defaults and are ignored.
            string sV = "";
            // dtype stays None for any code with no case below, such as None. The second switch
            // then skips formatting and returns the empty sV as it is.
            DType dtype = DType.None;
            decimal dV = 0;
            Int64 iV=0;
            
            // First pass: fetch the raw value. Header fields fall back to empty text or zero when
            // HdrRecord is null, and third-party fields do the same when Terceiro is null. For
            // example, NF with no header prints 0 padded to the width.
            switch((VARDEF)vdef)
            {
                case VARDEF.HO: //Horas actuais
                    dtype=DType.C;
                    // The current time and date come from the document itself, not from the
                    // header, so they print even when HdrRecord is null.
                    sV = (m_pdoc.HoraActual == null) ? string.Empty : m_pdoc.HoraActual ;
                    break;
                case VARDEF.D2: //Data  actual
                    dtype=DType.C;
                    sV = (m_pdoc.DataActual == null) ? string.Empty : m_pdoc.DataActual;
                    break; 
                case VARDEF.D1: // data
                    dtype=DType.C;
                    // Dates arrive as text and are printed as they are, with no date formatting.
                    // The format argument only affects decimal fields.
                    sV = (m_pdoc.HdrRecord == null || m_pdoc.HdrRecord.Data == null) ? string.Empty :
                        m_pdoc.HdrRecord.Data;
                    break;
                case VARDEF.D3: // data Validade
                    dtype = DType.C;
                    sV = (m_pdoc.HdrRecord == null || m_pdoc.HdrRecord.DataV == null ) ? string.Empty :
                        m_pdoc.HdrRecord.DataV;
                    break;
                case VARDEF.NF: // doc nr
                    dtype=DType.I;
                    // Numeric codes use DType.I and land in the Int64 iV. They are turned to text
                    // with ToString and never use the format argument.
                    iV = (m_pdoc.HdrRecord == null) ? 0 : m_pdoc.HdrRecord.NrDoc;
                    break;
                case VARDEF.ND:     // nome doc
                    dtype = DType.C;
                    sV = (m_pdoc.HdrRecord == null || m_pdoc.HdrRecord.Nome == null) ? string.Empty :
                         m_pdoc.HdrRecord.Nome;
                    break;
                case VARDEF.TP:     // doc
                    dtype=DType.C;
                    sV = (m_pdoc.HdrRecord == null || m_pdoc.HdrRecord.DocID == null) ? string.Empty :
                        m_pdoc.HdrRecord.DocID;
                    break;
                case VARDEF.SD:     // cod sub doc 
                    dtype=DType.C;
                    sV = (m_pdoc.HdrRecord == null || m_pdoc.HdrRecord.TpDoc == null) ? string.Empty :
                        m_pdoc.HdrRecord.TpDoc;
                    break;
                case VARDEF.OP:     //Operador
                    dtype = DType.I;
                    iV = (m_pdoc.HdrRecord == null) ? 0 : m_pdoc.HdrRecord.OpNum;
                    break;
                case VARDEF.ON:     // nome do Operador
                    dtype = DType.C;
                    sV = (m_pdoc.HdrRecord == null || m_pdoc.HdrRecord.OpNome == null) ? string.Empty :
                        m_pdoc.HdrRecord.OpNome;
                    break;
                case VARDEF.VP: //vendedor
                    dtype=DType.I;
                    iV= (m_pdoc.HdrRecord == null) ? 0 : m_pdoc.HdrRecord.VnNum;
                    break;
                case VARDEF.VN: // nome do Vendedor
                    dtype=DType.C;
                    sV = (m_pdoc.HdrRecord == null || m_pdoc.HdrRecord.VnNome == null) ? string.Empty :
                        m_pdoc.HdrRecord.VnNome;
                    break;
                case VARDEF.OH: // observação
                    dtype=DType.C;
                    sV = (m_pdoc.HdrRecord == null || m_pdoc.HdrRecord.Obs == null) ? string.Empty :
                        m_pdoc.HdrRecord.Obs;
                    break;
                case VARDEF.A: // assinatura
                    dtype=DType.C;
                    sV = (m_pdoc.HdrRecord == null || m_pdoc.HdrRecord.Ass == null) ? string.Empty :
                        m_pdoc.HdrRecord.Ass;
                    break;
                case VARDEF.AV: // assinatura de movimento associado
                    dtype=DType.C;
                    sV = (m_pdoc.HdrRecord == null || m_pdoc.HdrRecord.Ass_Var == null) ? string.Empty :
                        m_pdoc.HdrRecord.Ass_Var;
                    break;
                case VARDEF.D4: //Data da assinatura de movimento associado
                    dtype = DType.C;
                    sV = (m_pdoc.HdrRecord == null || m_pdoc.HdrRecord.Ass_Data == null) ? string.Empty :
                        m_pdoc.HdrRecord.Ass_Data;
                    break;
                case VARDEF.ME:     // nome de expedicao
                    dtype = DType.C;
                    sV = (m_pdoc.HdrRecord == null || m_pdoc.HdrRecord.MExpNome == null) ? string.Empty :
                        m_pdoc.HdrRecord.MExpNome;
                    break;
                case VARDEF.EV:     // meio expedicao
                    dtype = DType.I;
                    iV = (m_pdoc.HdrRecord == null) ? 0 : m_pdoc.HdrRecord.MExp;
                    break;
               
                case VARDEF.DH: //desconto do cabeçalho
                    dtype=DType.D;
                    // Decimal amounts use DType.D and go through the caller's format string in the
                    // second switch.
                    dV = (m_pdoc.HdrRecord == null) ? 0 : m_pdoc.HdrRecord.Desconto;
                    break;
                case VARDEF.GT:     // cod guia
                    dtype = DType.C;
                    sV = (m_pdoc.HdrRecord == null || m_pdoc.HdrRecord.CodGuiaTransporte == null) ? string.Empty :
                        m_pdoc.HdrRecord.CodGuiaTransporte;
                    break;
                case VARDEF.C1: // Nr do Cliente/Fornecedor
                    dtype=DType.I;
                    iV = 0;
                    // With no Terceiro the number stays 0. Otherwise IsCliente decides between the
                    // client number and the supplier number.
                    if(m_pdoc.Terceiro != null) 
                        iV = m_pdoc.IsCliente() ? m_pdoc.Terceiro.NrCli : m_pdoc.Terceiro.NrFor;
                    break;
                case VARDEF.C2: //nome do Cliente/Fornecedor
                    dtype=DType.C;
                    sV = (m_pdoc.Terceiro == null) ? string.Empty : m_pdoc.Terceiro.Nome;
                    break;
                case VARDEF.C3: //morada do Cliente/Fornecedor
                    dtype=DType.C;
                    sV =  (m_pdoc.Terceiro == null) ? string.Empty : m_pdoc.Terceiro.Morada;
                    break;
                case VARDEF.C4: //Loc do Cliente/Fornecedor
                    dtype=DType.C;
                    sV =  (m_pdoc.Terceiro == null) ? string.Empty : m_pdoc.Terceiro.Localid;
                    break;
                case VARDEF.C5: //Cod postal   do Cliente/Fornecedor
                    dtype=DType.C;
                    sV = (m_pdoc.Terceiro == null) ? string.Empty : m_pdoc.Terceiro.CodPostal;
                    break;
                case VARDEF.C6: //NIF  do Cliente/Fornecedor
                    dtype=DType.C;
                    sV = (m_pdoc.Terceiro == null) ? string.Empty : m_pdoc.Terceiro.NIF ;
                    break;
                case VARDEF.C7: //Morada2  do Cliente/Fornecedor
                    dtype = DType.C;
                    sV =  (m_pdoc.Terceiro == null) ? string.Empty : m_pdoc.Terceiro.Morada2;
                    break;
                case VARDEF.C8: //Loc2 do Cliente/Fornecedor
                    dtype = DType.C;
                    sV = (m_pdoc.Terceiro == null) ? string.Empty : m_pdoc.Terceiro.Localid2;
                    break;
                case VARDEF.C9: //Cod postal2   do Cliente/Fornecedor
                    dtype = DType.C;
                    sV = (m_pdoc.Terceiro == null) ? string.Empty : m_pdoc.Terceiro.CodPostal2;
                    break;
                case VARDEF.TG: //Total geral    
                    dtype=DType.D;
                    // The footer totals, rates and tax amounts below all follow the same pattern:
                    // zero when there is no header.
                    dV = (m_pdoc.HdrRecord == null) ? 0 : m_pdoc.HdrRecord.TotGeral;
                    break;
                case VARDEF.TL: //Total liquido
                    dtype=DType.D;
                    dV = (m_pdoc.HdrRecord == null) ? 0 : m_pdoc.HdrRecord.TotLiqui;
                    break;
                case VARDEF.TB: //Total bruto
                    dtype=DType.D;
                    dV = (m_pdoc.HdrRecord == null) ? 0 : m_pdoc.HdrRecord.TotBruto;
                    break;
                case VARDEF.TD: //Total desconto
                    dtype=DType.D;
                    dV = (m_pdoc.HdrRecord == null) ? 0 : m_pdoc.HdrRecord.TotDesconts;
                    break;
                case VARDEF.T0:     // % iva 0
                    dtype=DType.I;
                    // The tax rates T0 to T4 are printed as integers, so they take no decimal
                    // format, unlike the incidence and tax amounts next to them.
                    iV = (m_pdoc.HdrRecord == null) ? 0 : m_pdoc.HdrRecord.TxIva0;
                    break;
                case VARDEF.T1:    // % iva 1
                    dtype = DType.I;
                    iV = (m_pdoc.HdrRecord == null) ? 0 : m_pdoc.HdrRecord.TxIva1;
                    break;
                case VARDEF.T2:    // % iva 2
                    dtype = DType.I;
                    iV = (m_pdoc.HdrRecord == null) ? 0 : m_pdoc.HdrRecord.TxIva2;
                    break;
                case VARDEF.T3:    // % iva 3
                    dtype = DType.I;
                    iV = (m_pdoc.HdrRecord == null) ? 0 : m_pdoc.HdrRecord.TxIva3;
                    break;
                case VARDEF.T4:    // % iva 4
                    dtype = DType.I;
                    iV = (m_pdoc.HdrRecord == null) ? 0 : m_pdoc.HdrRecord.TxIva4;
                    break;
                case VARDEF.I0:     //total Incid. Imposto nivel 0
                    dtype=DType.D;
                    dV = (m_pdoc.HdrRecord == null) ? 0 : m_pdoc.HdrRecord.IvaIncid0;
                    break;
                case VARDEF.I1:     //total Incid. Imposto nivel  1
                    dtype=DType.D;
                    dV = (m_pdoc.HdrRecord == null) ? 0 : m_pdoc.HdrRecord.IvaIncid1;
                    break;
                case VARDEF.I2:     //total Incid. Imposto nivel  2
                    dtype=DType.D;
                    dV = (m_pdoc.HdrRecord == null) ? 0 : m_pdoc.HdrRecord.IvaIncid2;
                    break;
                case VARDEF.I3:     //total Incid. Imposto nivel  3
                    dtype = DType.D;
                    dV =  (m_pdoc.HdrRecord == null) ? 0 : m_pdoc.HdrRecord.IvaIncid3;
                    break;
                case VARDEF.I4:     //total Incid. Imposto nivel  4
                    dtype = DType.D;
                    dV = (m_pdoc.HdrRecord == null) ? 0 : m_pdoc.HdrRecord.IvaIncid4;
                    break;
                case VARDEF.A0:     //total de Imposto  nivel 0
                    dtype=DType.D;
                    dV =  (m_pdoc.HdrRecord == null) ? 0 : m_pdoc.HdrRecord.IvaValor0;
                    break;
                case VARDEF.A1:     //total de Imposto  nivel 1
                    dtype=DType.D;
                    dV = (m_pdoc.HdrRecord == null) ? 0 : m_pdoc.HdrRecord.IvaValor1;
                    break;
                case VARDEF.A2:     //total de Imposto  nivel 2
                    dtype=DType.D;
                    dV =  (m_pdoc.HdrRecord == null) ? 0 : m_pdoc.HdrRecord.IvaValor2;
                    break;
                case VARDEF.A3:     //total de Imposto  nivel 3
                    dtype = DType.D;
                    dV =  (m_pdoc.HdrRecord == null) ? 0 : m_pdoc.HdrRecord.IvaValor3;
                    break;
                case VARDEF.A4:     //total de Imposto  nivel 4
                    dtype = DType.D;
                    dV =  (m_pdoc.HdrRecord == null) ? 0 : m_pdoc.HdrRecord.IvaValor4;
                    break;
                case VARDEF.AT:     //total de Imposto 
                    dtype = DType.D;
                    dV = (m_pdoc.HdrRecord == null) ? 0 : m_pdoc.HdrRecord.TotIVA;
                    break;
                case VARDEF.MP:     //Designacao do meio de pagamento
                    dtype = DType.C;
                    sV = (m_pdoc.HdrRecord == null) ? string.Empty : m_pdoc.HdrRecord.MPagNome;
                    break;
                case VARDEF.MV:     //Codigo do meio de pagamento
                    dtype = DType.I;
                    iV = (m_pdoc.HdrRecord == null) ? 0 : m_pdoc.HdrRecord.MPag;
                    break;
                case VARDEF.CP:     //Designacao da condicao de pagamento
                    dtype = DType.C;
                    sV = (m_pdoc.HdrRecord == null) ? string.Empty : m_pdoc.HdrRecord.CPagNome;
                    break;
                case VARDEF.CV: //Codigo da condicao de pagamento
                    dtype = DType.I;
                    iV = (m_pdoc.HdrRecord == null) ? 0 : m_pdoc.HdrRecord.CPag;
                    break;
                case VARDEF.DE://Designacao  do Documento de Origem
                    dtype = DType.C;
                    // DE is guarded by HdrRecord but reads ListDocsE from the document. Its text
                    // is wrapped rather than cut in the second switch.
                    sV = (m_pdoc.HdrRecord == null) ? string.Empty : m_pdoc.ListDocsE;
                    break;               
                #region Campo Dinamico dos Docs de Vendas
                case VARDEF.CDV01: //Campo Dinamico 1
                    dtype = DType.C;
                    // The dynamic text fields pass the header value straight through. A short
                    // value is padded to the width and a long one is cut to it.
                    sV = (m_pdoc.HdrRecord == null) ? string.Empty : m_pdoc.HdrRecord.CDU01;
                    break;
                case VARDEF.CDV02: //Campo Dinamico 2
                    dtype = DType.C;
                    sV = (m_pdoc.HdrRecord == null) ? string.Empty : m_pdoc.HdrRecord.CDU02;
                    break;
                case VARDEF.CDV03: //Campo Dinamico 3
                    dtype = DType.C;
                    sV = (m_pdoc.HdrRecord == null) ? string.Empty : m_pdoc.HdrRecord.CDU03;
                    break;
                case VARDEF.CDV04: //Campo Dinamico 4
                    dtype = DType.C;
                    sV = (m_pdoc.HdrRecord == null) ? string.Empty : m_pdoc.HdrRecord.CDU04;
                    break;
                case VARDEF.CDV05: //Campo Dinamico 5
                    dtype = DType.C;
                    sV = (m_pdoc.HdrRecord == null) ? string.Empty : m_pdoc.HdrRecord.CDU05;
                    break;
                case VARDEF.CDV06: //Campo Dinamico 6
                    dtype = DType.C;
                    sV = (m_pdoc.HdrRecord == null) ? string.Empty : m_pdoc.HdrRecord.CDU06;
                    break;
                case VARDEF.CDV07: //Campo Dinamico 7
                    dtype = DType.C;
                    sV = (m_pdoc.HdrRecord == null) ? string.Empty : m_pdoc.HdrRecord.CDU07;
                    break;
                case VARDEF.CDV08: //Campo Dinamico 8
                    dtype = DType.C;
                    sV = (m_pdoc.HdrRecord == null) ? string.Empty : m_pdoc.HdrRecord.CDU08;
                    break;
                case VARDEF.CDV09: //CD9
                    dtype = DType.C;
                    sV = (m_pdoc.HdrRecord == null) ? string.Empty : m_pdoc.HdrRecord.CDU09;
                    break;
                case VARDEF.CDV10: //CD10
                    dtype = DType.C;
                    sV = (m_pdoc.HdrRecord == null) ? string.Empty : m_pdoc.HdrRecord.CDU10;
                    break;
                case VARDEF.CDV11: //CD11
                    dtype = DType.C;
                    sV = (m_pdoc.HdrRecord == null) ? string.Empty : m_pdoc.HdrRecord.CDU11;
                    break;
                case VARDEF.CDV12: //CD12
                    dtype = DType.C;
                    sV = (m_pdoc.HdrRecord == null) ? string.Empty : m_pdoc.HdrRecord.CDU12;
                    break;
                case VARDEF.CDV13: //CD13
                    dtype = DType.C;
                    sV = (m_pdoc.HdrRecord == null) ? string.Empty : m_pdoc.HdrRecord.CDU13;
                    break;
                case VARDEF.CDV14: //CD14
                    dtype = DType.C;
                    sV = (m_pdoc.HdrRecord == null) ? string.Empty : m_pdoc.HdrRecord.CDU14;
                    break;
                case VARDEF.CDV15: //CD15
                    dtype = DType.C;
                    sV = (m_pdoc.HdrRecord == null) ? string.Empty : m_pdoc.HdrRecord.CDU15;
                    break;
                case VARDEF.CDV16: //CD16
                    dtype = DType.C;
                    sV = (m_pdoc.HdrRecord == null) ? string.Empty : m_pdoc.HdrRecord.CDU16;
                    break;
                case VARDEF.CDV17: //CD17
                    dtype = DType.C;
                    sV = (m_pdoc.HdrRecord == null) ? string.Empty : m_pdoc.HdrRecord.CDU17;
                    break;
                case VARDEF.CDV18: //CD18
                    dtype = DType.C;
                    sV = (m_pdoc.HdrRecord == null) ? string.Empty : m_pdoc.HdrRecord.CDU18;
                    break;
                case VARDEF.CDV19: //CD19
                    dtype = DType.C;
                    sV = (m_pdoc.HdrRecord == null) ? string.Empty : m_pdoc.HdrRecord.CDU19;
                    break;
                case VARDEF.CDV20: //CD20
                    dtype = DType.C;
                    sV = (m_pdoc.HdrRecord == null) ? string.Empty : m_pdoc.HdrRecord.CDU20;
                    break;
                case VARDEF.CDV21: //CD21
                    dtype = DType.C;
                    sV = (m_pdoc.HdrRecord == null) ? string.Empty : m_pdoc.HdrRecord.CDU21;
                    break;
                case VARDEF.CDV22: //CD22
                    dtype = DType.C;
                    sV = (m_pdoc.HdrRecord == null) ? string.Empty : m_pdoc.HdrRecord.CDU22;
                    break;
                case VARDEF.CDV23: //CD23
                    dtype = DType.C;
                    sV = (m_pdoc.HdrRecord == null) ? string.Empty : m_pdoc.HdrRecord.CDU23;
                    break;
                case VARDEF.CDV24: //CD24
                    dtype = DType.C;
                    sV = (m_pdoc.HdrRecord == null) ? string.Empty : m_pdoc.HdrRecord.CDU24;
                    break;
                case VARDEF.CDV25: //CD25
                    dtype = DType.C;
                    sV = (m_pdoc.HdrRecord == null) ? string.Empty : m_pdoc.HdrRecord.CDU25;
                    break;
                case VARDEF.CDV26: //CD26
                    dtype = DType.C;
                    sV = (m_pdoc.HdrRecord == null) ? string.Empty : m_pdoc.HdrRecord.CDU26;
                    break;
                case VARDEF.CDV27: //CD27
                    dtype = DType.C;
                    sV = (m_pdoc.HdrRecord == null) ? string.Empty : m_pdoc.HdrRecord.CDU27;
                    break;
                case VARDEF.CDV28: //CD28
                    dtype = DType.C;
                    sV = (m_pdoc.HdrRecord == null) ? string.Empty : m_pdoc.HdrRecord.CDU28;
                    break;
                case VARDEF.CDV29: //CD29
                    dtype = DType.C;
                    sV = (m_pdoc.HdrRecord == null) ? string.Empty : m_pdoc.HdrRecord.CDU29;
                    break;
                case VARDEF.CDV30: //CD30
                    dtype = DType.C;
                    sV = (m_pdoc.HdrRecord == null) ? string.Empty : m_pdoc.HdrRecord.CDU30;
                    break;
                case VARDEF.CDV31: //CD31
                    dtype = DType.C;
                    sV = (m_pdoc.HdrRecord == null) ? string.Empty : m_pdoc.HdrRecord.CDU31;
                    break;
                #endregion
                #region Campo Dinamico Nome

                case VARDEF.CDN01: //Campo Dinamico 1
                    dtype = DType.C;
                    sV = (m_pdoc.HdrRecord == null) ? string.Empty : m_pdoc.HdrRecord.CDU01N;
                    break;
                case VARDEF.CDN02: //Campo Dinamico 2
                    dtype = DType.C;
                    sV = (m_pdoc.HdrRecord == null) ? string.Empty : m_pdoc.HdrRecord.CDU02N;
                    break;
                case VARDEF.CDN03: //Campo Dinamico 3
                    dtype = DType.C;
                    sV = (m_pdoc.HdrRecord == null) ? string.Empty : m_pdoc.HdrRecord.CDU03N;
                    break;
                case VARDEF.CDN04: //Campo Dinamico 4
                    dtype = DType.C;
                    sV = (m_pdoc.HdrRecord == null) ? string.Empty : m_pdoc.HdrRecord.CDU04N;
                    break;
                case VARDEF.CDN05: //Campo Dinamico 5
                    dtype = DType.C;
                    sV = (m_pdoc.HdrRecord == null) ? string.Empty : m_pdoc.HdrRecord.CDU05N;
                    break;
                case VARDEF.CDN06: //Campo Dinamico 6
                    dtype = DType.C;
                    sV = (m_pdoc.HdrRecord == null) ? string.Empty : m_pdoc.HdrRecord.CDU06N;
                    break;
                case VARDEF.CDN07: //Campo Dinamico 7
                    dtype = DType.C;
                    sV = (m_pdoc.HdrRecord == null) ? string.Empty : m_pdoc.HdrRecord.CDU07N;
                    break;
                case VARDEF.CDN08: //Campo Dinamico 8
                    dtype = DType.C;
                    sV = (m_pdoc.HdrRecord == null) ? string.Empty : m_pdoc.HdrRecord.CDU08N;
                    break;
                case VARDEF.CDN09: //CD9
                    dtype = DType.C;
                    sV = (m_pdoc.HdrRecord == null) ? string.Empty : m_pdoc.HdrRecord.CDU09N;
                    break;
                case VARDEF.CDN10:
                    dtype = DType.C;
                    sV = (m_pdoc.HdrRecord == null) ? string.Empty : m_pdoc.HdrRecord.CDU10N;
                    break;
                case VARDEF.CDN11: //CD11
                    dtype = DType.C;
                    sV = (m_pdoc.HdrRecord == null) ? string.Empty : m_pdoc.HdrRecord.CDU11N;
                    break;
                case VARDEF.CDN12: //CD12
                    dtype = DType.C;
                    sV = (m_pdoc.HdrRecord == null) ? string.Empty : m_pdoc.HdrRecord.CDU12N;
                    break;
                case VARDEF.CDN13: //CD13
                    dtype = DType.C;
                    sV = (m_pdoc.HdrRecord == null) ? string.Empty : m_pdoc.HdrRecord.CDU13N;
                    break;
                case VARDEF.CDN14: //CD14
                    dtype = DType.C;
                    sV = (m_pdoc.HdrRecord == null) ? string.Empty : m_pdoc.HdrRecord.CDU14N;
                    break;
                case VARDEF.CDN15: //CD15
                    dtype = DType.C;
                    sV = (m_pdoc.HdrRecord == null) ? string.Empty : m_pdoc.HdrRecord.CDU15N;
                    break;
                case VARDEF.CDN16: //CD16
                    dtype = DType.C;
                    sV = (m_pdoc.HdrRecord == null) ? string.Empty : m_pdoc.HdrRecord.CDU16N;
                    break;
                case VARDEF.CDN17: //CD17
                    dtype = DType.C;
                    sV = (m_pdoc.HdrRecord == null) ? string.Empty : m_pdoc.HdrRecord.CDU17N;
                    break;
                case VARDEF.CDN18: //CD18
                    dtype = DType.C;
                    sV = (m_pdoc.HdrRecord == null) ? string.Empty : m_pdoc.HdrRecord.CDU18N;
                    break;
                case VARDEF.CDN19: //CD19
                    dtype = DType.C;
                    sV = (m_pdoc.HdrRecord == null) ? string.Empty : m_pdoc.HdrRecord.CDU19N;
                    break;
                case VARDEF.CDN20: //CD20
                    dtype = DType.C;
                    sV = (m_pdoc.HdrRecord == null) ? string.Empty : m_pdoc.HdrRecord.CDU20N;
                    break;
                case VARDEF.CDN21: //CD21
                    dtype = DType.C;
                    sV = (m_pdoc.HdrRecord == null) ? string.Empty : m_pdoc.HdrRecord.CDU21N;
                    break;
                case VARDEF.CDN22: //CD22
                    dtype = DType.C;
                    sV = (m_pdoc.HdrRecord == null) ? string.Empty : m_pdoc.HdrRecord.CDU22N;
                    break;
                case VARDEF.CDN23: //CD23
                    dtype = DType.C;
                    sV = (m_pdoc.HdrRecord == null) ? string.Empty : m_pdoc.HdrRecord.CDU23N;
                    break;
                case VARDEF.CDN24: //CD24
                    dtype = DType.C;
                    sV = (m_pdoc.HdrRecord == null) ? string.Empty : m_pdoc.HdrRecord.CDU24N;
                    break;
                case VARDEF.CDN25: //CD25
                    dtype = DType.C;
                    sV = (m_pdoc.HdrRecord == null) ? string.Empty : m_pdoc.HdrRecord.CDU25N;
                    break;
                case VARDEF.CDN26: //CD26
                    dtype = DType.C;
                    sV = (m_pdoc.HdrRecord == null) ? string.Empty : m_pdoc.HdrRecord.CDU26N;
                    break;
                case VARDEF.CDN27: //CD27
                    dtype = DType.C;
                    sV = (m_pdoc.HdrRecord == null) ? string.Empty : m_pdoc.HdrRecord.CDU27N;
                    break;
                case VARDEF.CDN28: //CD28
                    dtype = DType.C;
                    sV = (m_pdoc.HdrRecord == null) ? string.Empty : m_pdoc.HdrRecord.CDU28N;
                    break;
                case VARDEF.CDN29: //CD29
                    dtype = DType.C;
                    sV = (m_pdoc.HdrRecord == null) ? string.Empty : m_pdoc.HdrRecord.CDU29N;
                    break;
                case VARDEF.CDN30: //CD30
                    dtype = DType.C;
                    sV = (m_pdoc.HdrRecord == null) ? string.Empty : m_pdoc.HdrRecord.CDU30N;
                    break;
                case VARDEF.CDN31: //CD31
                    dtype = DType.C;
                    sV = (m_pdoc.HdrRecord == null) ? string.Empty : m_pdoc.HdrRecord.CDU31N;
                    break;
                #endregion

                // Image and font tokens are print conditions and have no text value here. They
                // return padding only, aligned like any text field, as does MG (no currency field).
                case VARDEF.MG:
                // With dtype C and an empty sV, AlignData returns vlen spaces; for example, a
                // width of 5 gives five spaces.
                case VARDEF.IMG:    // imagem
                    dtype = DType.C;
                    sV = string.Empty;
                    break;
                case VARDEF.FNT:    // fonte
                    dtype = DType.C;
                    sV = string.Empty;
                    break;
                case VARDEF.VA: // Via

                    dtype=DType.C;
                    // Via numbers 0 and 1 both print as the original. Numbers 2 to 4 get their own
                    // names, and anything else, negatives included, prints three dots.
                    switch(m_nrVia)
                    {
                        case 0 :
                        case 1 :
                            sV = "Original";
                            break;
                        case 2 :
                            sV = "Duplicado";
                            break;
                        case 3 :
                            sV = "Triplicado";
                            break;
                        case 4 :
                            sV = "Quadruplicado";
                            break;
                        default :
                            sV = "...";
                            break;
                    }
                    break;
            }
            // Second pass: turn the raw value into text of the requested width.
            switch(dtype)
            {
                case DType.I:
                    sV = iV.ToString();
                    // An align of '\0' means no alignment was given, so the number is
                    // right-aligned with PadLeft, which never cuts. For example, 12345 in a width
                    // of 3 stays "12345", wider than the field.
                    sV = (align=='\0') ?  sV.PadLeft(vlen) : AlignData(vlen, align, sV,false,vbeginindex);
                    break;
                case DType.D:
                    // Builds a composite format such as "{0:N2}" from the caller's specifier.
                    // string.Format uses the current culture here, so 1234.5 with N2 gives
                    // 1,234.50 under a culture that uses those separators.
                    string sformat = "{0:" + format + "}";
                    sV = string.Format(sformat,dV);
                    // Trim removes spaces at either end that a custom format may add, so only the
                    // padding below sets the width.
                    sV = sV.Trim();
                    // When an alignment is given, the decimal text goes through AlignData with
                    // wrapping off. It is then cut to vlen if too long, unlike on the unaligned
                    // path.
                    sV = (align=='\0') ?  sV.PadLeft(vlen) : AlignData(vlen, align, sV,false,vbeginindex);
                    break;
                case DType.C:
                    // Text always goes through AlignData. Only A, AV and DE set the wrap flag, so
                    // their text keeps its full length across several rows, while every other text
                    // field is cut to vlen.
                    sV = AlignData(vlen, align, sV, (vdef == (short) VARDEF.A || vdef == (short) VARDEF.AV ||
                        vdef == (short)VARDEF.DE ), vbeginindex);
                    break;
            }
 
            return sV;
        }        
        
        /// <summary>
        /// Fits sV into vlen columns in three steps. It cuts the text when wrapping is off, then
        /// pads it by the alignment character, then, when ass is true, splits the padded text into
        /// rows of vlen characters joined by CRLF and vbeginindex spaces. vlen must be above zero
        /// when ass is true, because the length is divided by it.
        /// </summary>
        private string AlignData(int vlen, char align, string sV,bool ass, int vbeginindex)
        {
            // Cutting comes before padding, so with wrapping off the result is exactly vlen long.
            // With wrapping on, a long string is left whole for the split below.
            if(sV.Length>vlen && ass==false)
                sV = sV.Substring(0, vlen);
            // '>' right-aligns and '^' centres; any other character, including '<' and '\0',
            // left-aligns.
            switch(align ) 
            {
                case '>' :
                    sV = sV.PadLeft(vlen);
                    break;
                case '^' :
                    // Centring puts the odd extra space on the right. For vlen 10 and "abc", pos
                    // is (10 - 3) / 2 = 3, so three spaces go before and four after, giving 10
                    // characters.
                    int ll = sV.Length;
                    // Text already as wide as vlen, or wider when wrapping is on, is left as it
                    // is.
                    if (ll < vlen)
                    {
                        string s0 = "";
                        int pos = ((vlen - ll) / 2);
                        s0 = s0.PadRight(vlen - ll - pos);
                        sV = sV.PadLeft(ll + pos);
                        sV += s0;
                    }
                    break;
                default :
                    sV = sV.PadRight(vlen);
                    break;
            }
            // Wrap example with vlen 4 and "ABCDEFGHIJ": irows is 2, and the loop emits ABCD and
            // then EFGH, with pos ending at 8. The leftover IJ becomes a third row, which is not
            // padded. Every row after the first starts with CRLF and vbeginindex spaces, so
            // continuation rows begin at that column.
            if(ass)
            {
                StringBuilder buf = new StringBuilder();
                // Text no longer than vlen was padded to exactly vlen above, so it gives one row
                // and no remainder.
                int irows = sV.Length / vlen;
                int pos = 0 ;
                for (int i = 0; i < irows; i++)
                {
                    // pos counts the characters used by full rows, so the remainder step knows
                    // where to resume.
                    pos += vlen;
                    if (i != 0)
                        buf.Append(CRLF + new string(' ', vbeginindex));
                    buf.Append(sV.Substring(i * vlen, vlen));
                }
                // irows is reused here as the count of leftover characters, which is between 1 and
                // vlen - 1 whenever it is not zero.
                irows = sV.Length - pos;
                if (irows != 0)
                    buf.Append(CRLF + new string(' ', vbeginindex) + sV.Substring(pos, irows));
                sV = buf.ToString();
            }
            return sV;
        }
        #endregion 
    }
}
