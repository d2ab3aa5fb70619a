/*
 * Defines the local document-type table: its column layout and DDL, in-memory field values for one
 * row, and schema upgrades between database versions. Init builds one Field descriptor per ECol
 * position and then resets all values, so the typed properties can unbox them safely. The nested
 * Record class reads and writes a row held in an IDataRecordEx through the same ECol positions.
 * Record turns the Flags and FlagAcesso bit fields into named boolean tests and setters through
 * BitManipulation. UpdateDBToVersion changes the schema one version step per call, and for V21
 * rewrites every row's SAF-T code and access bits.
 */
using System;
using System.Data;
using System.Data.SqlServerCe;
using System.Collections;
using System.Windows.Forms;
using System.Text;

using pt.belsavia.mobile.lib;
using pt.belsavia.mobile.lib.Util;

using TI_PDA;
using TI_PDA.BD;

namespace TI_PDA.BD.TBL
{
    /// <summary>
    /// Table wrapper for TBL_TpDoc, built on TBLBase, which receives the table name and column
    /// count from the constructors; the Fields array, m_db and ErrMsg it uses come from that base.
    /// </summary>
    public class TBLTpDoc : TBLBase
    {
        /// <summary>
        /// Exposes the same table name as NAME ("TBL_TpDoc") under a second constant name.
        /// </summary>
        public const string __TBLName = NAME;
        /// <summary> Bits de Flags com os nomes do documento </summary>
        public enum flag : short { TempMask_Exiguidade = DocFlags.SignScanning }

        #region Enumerations

        /// <summary>
        /// Error codes that ERR_MSG turns into user messages; MAXLEN_DESIGN is the only code, so
        /// any other value makes ERR_MSG throw.
        /// </summary>
        public enum ERR : short
        {
            MAXLEN_DESIGN = 0,
        }

        /// <summary>
        /// Column positions shared by the Fields array built in Init and by Record, which reads the
        /// wrapped row by these indexes, so a row handed to Record must expose its columns in this
        /// exact order. There are 15 positions (0 to 14), matching MAX_COLUMNS.
        /// </summary>
        public enum ECol : int
        {
            TpDoc = 0,
            Design,
            NrVias,
            Flags,
            LastSignature,
            LastNrDoc,
            LastDateDoc,
            VerSign,
            PosDef,
            TpDocPoc,
            NrTabCDUDoc,
            FlagAcesso,
            SAFTTpDoc,
            PrefSign,
            CodRegul
        }

        /// <summary>
        /// Bit positions inside the 64-bit Flags column, not masks; Record passes each one to
        /// BitManipulation.GetBit and SetBit. Positions 13 to 15 are named but no Record helper
        /// reads them.
        /// </summary>
        public enum DocFlags : short
        {
            SignDocument = 0, // Documento Certificado
            SignScanning = 1, // Suporta Assinatura Digitalizada A Mão Livre
            PaymentRequired = 2, // Necessita Pagamento
            NotSendPriceToBelsaVia = 3, // Valorizado 0
            Regularizacao = 4,// Documento de Regularização
            OrdLancEnviado = 5,  // Indica se as linhas dos documentos encontram-se ordenadas
            PVendaWithIVA = 6, // Preço de venda sugerido sem IVA
            NaoMovStockNeg = 7,
            NaoInclTercDiv = 8,
            MExpGeral = 9,
            NotFreqUsed = 10,
            AutoExport = 11,
            NaoMovStock = 12,
            Reserva13 = 13,
            Reserva14 = 14,
            Reserva15 = 15
        }

        /// <summary>
        /// Bit positions inside the FlagAcesso column. Each Record helper and static helper named
        /// after a member returns true when that bit is set, so a set bit means the named action is
        /// not allowed.
        /// </summary>
        public enum FlagAccess : int
        {
            NaoPodeCriarDoc = 0,
            NaoPodeDestruirDoc = 1,
            NaoPodeInserirNovasLinhas = 2,
            NaoPodeImprimirDoc = 3,
            NaoPodeExportarDoc = 4,
            NaoPodeImportarDoc = 5,
            NaoPodeAtribuirBonus = 6,
            NaoPodeModificarLancamentos = 7,
            NaoPodeModificarPrecoSugerido = 8,
            NaoPodeModificarDescontoSugerido = 9,
            NaoPermiteDocumentosSemLancamentos = 10

        }

        /// <summary>
        /// Regularisation codes in two numeric ranges: 0 alone, the field 40 codes from 1 upward,
        /// and the field 41 codes from 101 upward. The values between the end of the field 40 codes
        /// and 100 have no names.
        /// </summary>
        public enum eCodRegularizacao : short
        {
            // Campo 40 Anexa A

            PEDIR_CODIGO_AO_LANCAR = 0,

            /// <summary>
            /// First field 40 code; each following member adds an offset to it, so the code listed
            /// as 01 has value 1 and the one listed as 25 has value 25.
            /// </summary>
            CAMPO40_FIRST = 1,

            CAMPO40_QUADRO1A_ART78_N2 = CAMPO40_FIRST, // 01 Artigo 78.º, número 2 – Introdução de produtos em virtude de um contrato de compra ou de venda ou de um acordo de retorno
            CAMPO40_QUADRO1A_ART78_N3 = CAMPO40_FIRST + 1, // 02 Artigo 78.º, número 3 – Devolução ou troca de mercadorias, anulação ou rescisão de compras
            CAMPO40_QUADRO1A_ART78_N6 = CAMPO40_FIRST + 2, // 03 Artigo 78.º, número 6 – Introdução em IVA exigível no país de importação
            CAMPO40_QUADRO1B_ART78_N7A = CAMPO40_FIRST + 3, // 04 Artigo 78.º, número 7, alínea a)
            CAMPO40_QUADRO1B_ART78_N7B = CAMPO40_FIRST + 4, // 05 Artigo 78.º, número 7, alínea b)
            CAMPO40_QUADRO1B_ART78_N7C = CAMPO40_FIRST + 5, // 06 Artigo 78.º, número 7, alínea c)
            CAMPO40_QUADRO1B_ART78_N7D = CAMPO40_FIRST + 6, // 07 Artigo 78.º, número 7, alínea d)
            CAMPO40_QUADRO1C_ART78_N7A = CAMPO40_FIRST + 7, // 08 Artigo 78.º, número 7, alínea a)
            CAMPO40_QUADRO1C_ART78_N7B = CAMPO40_FIRST + 8, // 09 Artigo 78.º, número 7, alínea b)
            CAMPO40_QUADRO1C_ART78_N7C = CAMPO40_FIRST + 9, // 10 Artigo 78.º, número 7, alínea c)
            CAMPO40_QUADRO1C_ART78_N7D = CAMPO40_FIRST + 10, // 11 Artigo 78.º, número 7, alínea d)
            CAMPO40_QUADRO1D_ART78_N8B = CAMPO40_FIRST + 11, // 12 Artigo 78.º, número 8, alínea b)
            CAMPO40_QUADRO1D_ART78_N8C = CAMPO40_FIRST + 12, // 13 Artigo 78.º, número 8, alínea c)
            CAMPO40_QUADRO1D_ART78_N8D = CAMPO40_FIRST + 13, // 14 Artigo 78.º, número 8, alínea d)
            CAMPO40_QUADRO1D_ART78_N8E = CAMPO40_FIRST + 14, // 15 Artigo 78.º, número 8, alínea e)
            CAMPO40_QUADRO1E_ART78A_N4A = CAMPO40_FIRST + 15, // 16 Artigo 78.º-A, número 4, alínea a)
            CAMPO40_QUADRO1E_ART78A_N4B = CAMPO40_FIRST + 16, // 17 Artigo 78.º-A, número 4, alínea b)
            CAMPO40_QUADRO1E_ART78A_N4C = CAMPO40_FIRST + 17, // 18 Artigo 78.º-A, número 4, alínea c)
            CAMPO40_QUADRO1E_ART78A_N4D = CAMPO40_FIRST + 18, // 19 Artigo 78.º-A, número 4, alínea d)
            CAMPO40_QUADRO1F_ART78A_N2A = CAMPO40_FIRST + 19, // 20 Artigo 78.º-A, número 2, alínea a)
            CAMPO40_QUADRO1G_ART78B_N4 = CAMPO40_FIRST + 20, // 21 Artigo 78.º-B, número 4
            CAMPO40_QUADRO2_NAO_SUP_750 = CAMPO40_FIRST + 21, // 22 Documentos emitidos até ao montante de € 1 000 valor sem IVA
            CAMPO40_QUADRO3_ART23_ART26 = CAMPO40_FIRST + 22, // 23 Regularizações efectuadas ao abrigo dos artigos 23.º e 26.º, idêntico ao 01 
            CAMPO40_QUADRO3_OUTRA_REGUL = CAMPO40_FIRST + 23, // 24 Regularizações efectuadas ao abrigo de outras disposições, idêntico ao 02
            CAMPO40_QUADRO5_NIF_TOC = CAMPO40_FIRST + 24, // 25 Aos fornecedores a quem tenha sido atribuído NIF em virtude de declaração de início de actividade ou por qualquer outra forma de inscrição oficiosa.

            /// <summary>
            /// Equals CAMPO40_FIRST + 25 = 26, one past the last named field 40 code (25), so a
            /// loop from CAMPO40_FIRST while below CAMPO40_LAST visits 25 codes.
            /// </summary>
            CAMPO40_LAST = CAMPO40_FIRST + 25,  // N de codigos campo 40
            /// <summary>
            /// Upper bound of the field 40 band; the field 41 codes start right after it, at 101.
            /// </summary>
            CAMPO40_MAX = 100,

            /// <summary>
            /// First field 41 code (101); the member listed as 13 is 101 + 12 = 113.
            /// </summary>
            CAMPO41_FIRST = 101,
            CAMPO41_QUADRO1A_ART78_N3 = CAMPO41_FIRST, // 01 Artigo 78.º, número 3
            CAMPO41_QUADRO1A_ART78_N4 = CAMPO41_FIRST + 1, // 02 Artigo 78.º, número 4
            CAMPO41_QUADRO1A_ART78_N6 = CAMPO41_FIRST + 2, // 03 Artigo 78.º, número 6
            CAMPO41_QUADRO1B_ART78_N7A = CAMPO41_FIRST + 3, // 04 Artigo 78.º, número 7, alínea a)
            CAMPO41_QUADRO1B_ART78_N7B = CAMPO41_FIRST + 4, // 05 Artigo 78.º, número 7, alínea b)
            CAMPO41_QUADRO1B_ART78_N7C = CAMPO41_FIRST + 5, // 06 Artigo 78.º, número 7, alínea c)
            CAMPO41_QUADRO1B_ART78_N7D = CAMPO41_FIRST + 6, // 07 Artigo 78.º, número 7, alínea d)
            CAMPO41_QUADRO1C_ART78_N8D = CAMPO41_FIRST + 7, // 08 Artigo 78.º, número 8, alínea d)
            CAMPO41_QUADRO1D_ART78_12 = CAMPO41_FIRST + 8, // 09 Artigo 78.º, número 12
            CAMPO41_QUADRO1E_ART78C_1 = CAMPO41_FIRST + 9, // 10 Artigo 78.º-C, número 1, alínea k)
            CAMPO41_QUADRO1F_ART78C_3 = CAMPO41_FIRST + 10, // 11 Artigo 78.º-C, número 3
            CAMPO41_QUADRO2_ART23_ART26 = CAMPO41_FIRST + 11, // 12 Regularizações efectuadas ao abrigo dos artigos 23.º e 26.º, idêntico ao 01
            CAMPO41_QUADRO2_OUTRA_REGUL = CAMPO41_FIRST + 12, // 13 Regularizações efectuadas ao abrigo de outras disposições, identico ao 02
            /// <summary>
            /// 101 + 13 = 114, one past the last named field 41 code, in the same way as
            /// CAMPO40_LAST.
            /// </summary>
            CAMPO41_LAST = CAMPO41_FIRST + 13,
        }

        /// <summary>
        /// SAF-T document type codes stored as short numbers in the SAFTTpDoc column. The values
        /// skip 15 to 18 and 25 to 29, so the numbers cannot be treated as a contiguous range.
        /// NO_SAFT (0) is the column default and the fallback GetTpDocSAFT uses for unknown text.
        /// </summary>
        public enum eTpDocSAFT : short
        {
            NO_SAFT = 0,
            FT = 1,
            ND = 2,
            NC = 3,
            VD = 4,
            TV = 5,
            TD = 6,
            AA = 7,
            DA = 8,
            FS = 9,
            RP = 10,
            RE = 11,
            CS = 12,
            LD = 13,
            RA = 14,
            FR = 19,
            GR = 20,
            GT = 21,
            GA = 22,
            GC = 23,
            GD = 24,
            DC = 30
        }

        /// <summary>
        /// Column names as text for building SQL, as UpdateDBToVersion does. The members are listed
        /// in a different order from ECol, so do not use their order as a position.
        /// </summary>
        public class Col
        {
            public const string TpDoc = "TpDoc";
            public const string Design = "Design";
            public const string NrVias = "NrVias";
            public const string Flags = "Flags";
            public const string LastSignature = "LastSignature";
            public const string SAFTTpDoc = "SAFTTpDoc";
            public const string LastNrDoc = "LastNrDoc";
            public const string LastDateDoc = "LastDateDoc";
            public const string VerSign = "VerSign";
            public const string PosDef = "PosDef";
            public const string TpDocPoc = "TpDocPoc";
            public const string NrTabCDUDoc = "NrTabCDUDoc";
            public const string FlagAcesso = "FlagAcesso";
            public const string PrefSign = "PrefSign";
            public const string CodRegul = "CodRegul";
        }

        /// <summary>
        /// Typed view over one row held in an IDataRecordEx, as returned by DocTpDoc during the V21
        /// upgrade. Getters map DBNull to 0 or an empty string, so callers never see null. Setters
        /// only change the wrapped record; the V21 loop saves it afterwards with doc.Update().
        /// </summary>
        public class Record : IRecord
        {
            /// <summary>
            /// Keeps the row reference; every property below reads and writes through it, so
            /// changes made through this Record appear in that row.
            /// </summary>
            public Record(IDataRecordEx r)
            {
                m_r = r;
            }

            /// <summary>
            /// Like the other numeric getters, this one converts whatever the row holds with
            /// Convert.ToInt64 and returns 0 for DBNull, so a missing value and a stored 0 read the
            /// same.
            /// </summary>
            public long TpDoc
            {
                get
                {
                    object o;
                    o = m_r[(int)ECol.TpDoc];
                    if (o != DBNull.Value)
                        return Convert.ToInt64(o);
                    return 0;
                }

                // SetValue writes to the wrapped row by ECol position; nothing reaches the
                // database until the owner of the row saves it.
                set { this.m_r.SetValue((int)ECol.TpDoc, value); }
            }

            /// <summary>
            /// The whole DocFlags bit field; the Is…/Set… helpers below read and rewrite this value
            /// rather than separate columns.
            /// </summary>
            public long Flags
            {
                get
                {
                    object o;
                    o = m_r[(int)ECol.Flags];
                    if (o != DBNull.Value)
                        return Convert.ToInt64(o);
                    return 0;
                }

                set { this.m_r.SetValue((int)ECol.Flags, value); }
            }

            /// <summary>
            /// Design and the other text getters return an empty string for DBNull, which is why
            /// HasLasSignature only needs an emptiness test.
            /// </summary>
            public string Design
            {
                get
                {
                    object o;
                    o = m_r[(int)ECol.Design];
                    if (o != DBNull.Value)
                        return Convert.ToString(o);
                    return "";
                }

                set { this.m_r.SetValue((int)ECol.Design, value); }
            }

            /// <summary>
            /// Convert.ToInt16 throws OverflowException if the stored number is outside the short
            /// range, so the column is expected to hold SMALLINT values.
            /// </summary>
            public short NrVias
            {
                get
                {
                    object o;
                    o = m_r[(int)ECol.NrVias];
                    if (o != DBNull.Value)
                        return Convert.ToInt16(o);
                    return 0;
                }

                set { this.m_r.SetValue((int)ECol.NrVias, value); }
            }

            public string LastSignature
            {
                get
                {
                    object o;
                    o = m_r[(int)ECol.LastSignature];
                    if (o != DBNull.Value)
                        return Convert.ToString(o);
                    return string.Empty;
                }

                set { this.m_r.SetValue((int)ECol.LastSignature, value); }
            }

            /// <summary>
            /// Holds an eTpDocSAFT value as a short; CanGetGuiaTransp compares it with the enum
            /// members after casting them to short.
            /// </summary>
            public short SAFTTpDoc
            {
                get
                {
                    object o;
                    o = m_r[(int)ECol.SAFTTpDoc];
                    if (o != DBNull.Value)
                        return Convert.ToInt16(o);
                    return 0;
                }

                set { this.m_r.SetValue((int)ECol.SAFTTpDoc, value); }
            }

            public long LastNrDoc
            {
                get
                {
                    object o;
                    o = m_r[(int)ECol.LastNrDoc];
                    if (o != DBNull.Value)
                        return Convert.ToInt64(o);
                    return 0;
                }

                set { this.m_r.SetValue((int)ECol.LastNrDoc, value); }
            }

            /// <summary>
            /// Read as a plain 64-bit number; no date conversion happens here.
            /// </summary>
            public long LastDateDoc
            {
                get
                {
                    object o;
                    o = m_r[(int)ECol.LastDateDoc];
                    if (o != DBNull.Value)
                        return Convert.ToInt64(o);
                    return 0;
                }

                set { this.m_r.SetValue((int)ECol.LastDateDoc, value); }
            }

            public short VerSign
            {
                get
                {
                    object o;
                    o = m_r[(int)ECol.VerSign];
                    if (o != DBNull.Value)
                        return Convert.ToInt16(o);
                    return 0;
                }

                set { this.m_r.SetValue((int)ECol.VerSign, value); }
            }

            public string PosDef
            {
                get
                {
                    object o;
                    o = m_r[(int)ECol.PosDef];
                    if (o != DBNull.Value)
                        return Convert.ToString(o);
                    return string.Empty;
                }

                set { this.m_r.SetValue((int)ECol.PosDef, value); }
            }

            public long TpDocPoc
            {
                get
                {
                    object o;
                    o = m_r[(int)ECol.TpDocPoc];
                    if (o != DBNull.Value)
                        return Convert.ToInt64(o);
                    return 0;
                }

                set { this.m_r.SetValue((int)ECol.TpDocPoc, value); }
            }

            /// <summary>
            /// Convert.ToByte throws if the stored value is outside 0 to 255, matching the TINYINT
            /// column built in Init.
            /// </summary>
            public byte NrTabCDUDoc
            {
                get
                {
                    object o;
                    o = m_r[(int)ECol.NrTabCDUDoc];
                    if (o != DBNull.Value)
                        return Convert.ToByte(o);
                    return 0;
                }

                set { this.m_r.SetValue((int)ECol.NrTabCDUDoc, value); }
            }

            /// <summary>
            /// The FlagAccess bit field; the NaoPode… helpers near the end of this class test
            /// single bits of it.
            /// </summary>
            public long FlagAcesso
            {
                get
                {
                    object o;
                    o = m_r[(int)ECol.FlagAcesso];
                    if (o != DBNull.Value)
                        return Convert.ToInt64(o);
                    return 0;
                }

                set { this.m_r.SetValue((int)ECol.FlagAcesso, value); }
            }

            public string PrefSign
            {
                get
                {
                    object o;
                    o = m_r[(int)ECol.PrefSign];
                    // Unlike the other text getters, this one casts directly instead of using
                    // Convert.ToString, so a non-string value in this column throws
                    // InvalidCastException.
                    if (o != DBNull.Value)
                        return (string)o;
                    return string.Empty;
                }

                set { this.m_r.SetValue((int)ECol.PrefSign, value); }
            }

            /// <summary>
            /// Regularisation code column; the getter returns 0 for DBNull, the same value as
            /// PEDIR_CODIGO_AO_LANCAR.
            /// </summary>
            public short CodRegul
            {
                get
                {
                    object o;
                    o = m_r[(int)ECol.CodRegul];
                    if (o != DBNull.Value)
                        return Convert.ToInt16(o);
                    return 0;
                }

                set { this.m_r.SetValue((int)ECol.CodRegul, value); }
            }

            /// <summary>
            /// True for the SAF-T types GR, GT, GA, GC and DC only; GD and every other code,
            /// including NO_SAFT, give false.
            /// </summary>
            public bool CanGetGuiaTransp()
            {
                return (SAFTTpDoc == (short)eTpDocSAFT.GR ||
                    SAFTTpDoc == (short)eTpDocSAFT.GT ||
                    SAFTTpDoc == (short)eTpDocSAFT.GA ||
                    SAFTTpDoc == (short)eTpDocSAFT.GC ||
                    SAFTTpDoc == (short)eTpDocSAFT.DC);
            }

            /// <summary>
            /// True when a previous signature text is stored; since the getter turns DBNull into an
            /// empty string, a null column and an empty one both give false.
            /// </summary>
            public bool HasLasSignature()
            {
                return (!string.IsNullOrEmpty(LastSignature));
            }

            /// <summary>
            /// Any positive TpDocPoc counts as present; 0 and negative values do not.
            /// </summary>
            public bool HasCodigoBaseMovimento()
            {
                return (TpDocPoc > 0);
            }

            /// <summary>
            /// NrTabCDUDoc is a byte, so this is true for any nonzero table number.
            /// </summary>
            public bool HasCDUDoc()
            {
                return (NrTabCDUDoc > 0);
            }

            /// <summary>
            /// Certification is tied to the category tests only (output or sale documents), not to
            /// the SignDocument flag read by IsDocCertificado.
            /// </summary>
            public bool PermiteCertificacao()
            {
                return IsDocSaida() || IsDocVenda();
            }

            /// <summary>
            /// A warehouse outgoing document is any sale, output or summary document, as classified
            /// by Docum from TpDoc.
            /// </summary>
            public bool IsDocSaidaArmazem()
            {
                return IsDocVenda() || IsDocSaida() || IsDocResumo();
            }

            public bool IsDocEntradaArmazem()
            {
                return IsDocEntrada();
            }

            /// <summary>
            /// Client-side documents combine client orders with the three warehouse outgoing
            /// categories; IsDocForn below is the supplier-side counterpart.
            /// </summary>
            public bool IsDocCli()
            {
                return IsDocEncCli() || IsDocVenda() || IsDocSaida() || IsDocResumo();
            }

            public bool IsDocForn()
            {
                return IsDocEncForn() || IsDocEntrada();
            }

            /// <summary>
            /// The category tests below all pass the type code to Docum after casting the long to
            /// uint, so only the low 32 bits of TpDoc take part in the classification.
            /// </summary>
            public bool IsDocEntrada()
            {
                return Docum.IsDocEntrada((uint)TpDoc);
            }

            public bool IsDocSaida()
            {
                return Docum.IsDocSaida((uint)TpDoc);
            }

            public bool IsDocVenda()
            {
                return Docum.IsDocVenda((uint)TpDoc);
            }

            public bool IsDocResumo()
            {
                return Docum.IsDocResumo((uint)TpDoc);
            }

            public bool IsDocEncForn()
            {
                return Docum.IsDocEncForn((uint)TpDoc);
            }

            public bool IsDocEncCli()
            {
                return Docum.IsDocEncCli((uint)TpDoc);
            }

            /// <summary>
            /// Covers both client and supplier orders; MovimentaStock relies on this to exclude
            /// orders from stock movement.
            /// </summary>
            public bool IsDocEncomenda()
            {
                return IsDocEncCli() || IsDocEncForn();
            }

            /// <summary>
            /// Stock moves only when the type is not an order and the NaoMovStock bit is clear.
            /// Example: a client order gives false whatever the flags hold, and a sale with
            /// NaoMovStock set also gives false.
            /// </summary>
            public bool MovimentaStock()
            {
                return !IsDocEncomenda() && !NaoMovStock();
            }

            /// <summary>
            /// The single-bit tests from here on read one DocFlags position of Flags through
            /// BitManipulation.GetBit.
            /// </summary>
            public bool IsDocRegularizacao()
            {
                return BitManipulation.GetBit((ulong)Flags, (ushort)DocFlags.Regularizacao);
            }

            /// <summary>
            /// Reads the bit inversely: the stored bit means negative stock movement is not
            /// allowed, so a clear bit (the default 0) makes this return true.
            /// </summary>
            public bool MovStockNeg()
            {
                return !BitManipulation.GetBit((ulong)Flags, (ushort)DocFlags.NaoMovStockNeg);
            }

            public bool IsDocCertificado()
            {
                return BitManipulation.GetBit((ulong)Flags, (ushort)DocFlags.SignDocument);
            }

            /// <summary>
            /// Reads the same bit position as the flag enum's TempMask_Exiguidade, since that
            /// member is defined as DocFlags.SignScanning.
            /// </summary>
            public bool SuportHandDigitalSign()
            {
                return BitManipulation.GetBit((ulong)Flags, (ushort)DocFlags.SignScanning);
            }

            public bool PaymentRequired()
            {
                return BitManipulation.GetBit((ulong)Flags, (ushort)DocFlags.PaymentRequired);
            }

            public bool NotSendPriceToBelsaVia()
            {
                return BitManipulation.GetBit((ulong)Flags, (ushort)DocFlags.NotSendPriceToBelsaVia);
            }


            /// <summary>
            /// Reads the PVendaWithIVA position; SetProcessaImposto writes the same position.
            /// </summary>
            public bool ProcessaImposto()
            {
                return BitManipulation.GetBit((ulong)Flags, (ushort)DocFlags.PVendaWithIVA);
            }

            public bool NaoInclTercDiv()
            {
                return BitManipulation.GetBit((ulong)Flags, (ushort)DocFlags.NaoInclTercDiv);
            }

            public bool HasMExpGeral()
            {
                return BitManipulation.GetBit((ulong)Flags, (ushort)DocFlags.MExpGeral);
            }

            public bool IsNotFreqUsed()
            {
                return BitManipulation.GetBit((ulong)Flags, (ushort)DocFlags.NotFreqUsed);
            }

            public bool IsAutoExport()
            {
                return BitManipulation.GetBit((ulong)Flags, (ushort)DocFlags.AutoExport);
            }

            public bool OrdLancSended()
            {
                return BitManipulation.GetBit((ulong)Flags, (ushort)DocFlags.OrdLancEnviado);
            }

            public bool NaoMovStock()
            {
                return BitManipulation.GetBit((ulong)Flags, (ushort)DocFlags.NaoMovStock);
            }

            /// <summary>
            /// Stores the inverse of the argument in the NaoMovStockNeg position. Example:
            /// SetMovStockNeg(false) sets that bit, and MovStockNeg() then returns false.
            /// </summary>
            public void SetMovStockNeg(bool on)
            {
                unchecked // Suprimir aviso que a seguir converte o sinal do 64º bit
                {
                    ulong flags;
                    flags = (ulong)Flags;
                    BitManipulation.SetBit(ref flags, (ushort)DocFlags.NaoMovStockNeg, !on);
                    // Written back through the Flags property, so the new value reaches the
                    // wrapped row only through this assignment.
                    Flags = (long)flags;
                }
            }

            /// <summary>
            /// Each Set… method follows the same three steps: copy Flags into an unsigned local,
            /// change one bit position through BitManipulation.SetBit, then write the whole value
            /// back. Every other bit keeps its current value.
            /// </summary>
            public void SetDocRegularizacao(bool on)
            {
                ulong flags;
                flags = (ulong)Flags;
                BitManipulation.SetBit(ref flags, (ushort)DocFlags.Regularizacao, on);
                Flags = (long)flags;
            }

            public void SetDocCertificado(bool on)
            {
                ulong flags;
                flags = (ulong)Flags;
                BitManipulation.SetBit(ref flags, (ushort)DocFlags.SignDocument, on);
                Flags = (long)flags;
            }

            public void SetSuportHandDigitalSign(bool on)
            {
                ulong flags;
                flags = (ulong)Flags;
                BitManipulation.SetBit(ref flags, (ushort)DocFlags.SignScanning, on);
                Flags = (long)flags;
            }

            public void SetPaymentRequired(bool on)
            {
                ulong flags;
                flags = (ulong)Flags;
                BitManipulation.SetBit(ref flags, (ushort)DocFlags.PaymentRequired, on);
                Flags = (long)flags;
            }

            public void SetNotSendPriceToBelsaVia(bool on)
            {
                ulong flags;
                flags = (ulong)Flags;
                BitManipulation.SetBit(ref flags, (ushort)DocFlags.NotSendPriceToBelsaVia, on);
                Flags = (long)flags;
            }

            public void SetProcessaImposto(bool on)
            {
                ulong flags;
                flags = (ulong)Flags;
                BitManipulation.SetBit(ref flags, (ushort)DocFlags.PVendaWithIVA, on);
                Flags = (long)flags;
            }

            public void SetNaoInclTercDiv(bool on)
            {
                ulong flags;
                flags = (ulong)Flags;
                BitManipulation.SetBit(ref flags, (ushort)DocFlags.NaoInclTercDiv, on);
                Flags = (long)flags;
            }

            public void SetMExpGeral(bool on)
            {
                ulong flags;
                flags = (ulong)Flags;
                BitManipulation.SetBit(ref flags, (ushort)DocFlags.MExpGeral, on);
                Flags = (long)flags;
            }

            public void SetNotFreqUsed(bool on)
            {
                ulong flags;
                flags = (ulong)Flags;
                BitManipulation.SetBit(ref flags, (ushort)DocFlags.NotFreqUsed, on);
                Flags = (long)flags;
            }

            public void SetAutoExport(bool on)
            {
                ulong flags;
                flags = (ulong)Flags;
                BitManipulation.SetBit(ref flags, (ushort)DocFlags.AutoExport, on);
                Flags = (long)flags;
            }

            public void SetOrdLancSended(bool on)
            {
                ulong flags;
                flags = (ulong)Flags;
                BitManipulation.SetBit(ref flags, (ushort)DocFlags.OrdLancEnviado, on);
                Flags = (long)flags;
            }

            /// <summary>
            /// Besides setting NaoMovStock, turning it on also clears negative stock movement:
            /// SetMovStockNeg(false) sets the NaoMovStockNeg bit. Turning NaoMovStock off leaves
            /// the NaoMovStockNeg bit as it was.
            /// </summary>
            public void SetNaoMovStock(bool on)
            {
                ulong flags;
                flags = (ulong)Flags;
                BitManipulation.SetBit(ref flags, (ushort)DocFlags.NaoMovStock, on);
                Flags = (long)flags;
                // The extra call happens only when switching on; the argument !on is then always
                // false.
                if (on)
                {
                    SetMovStockNeg(!on);
                }
            }

            /// <summary>
            /// Access tests and setters come in pairs on FlagAcesso and follow the same copy,
            /// change one bit, write back pattern as the Flags setters above.
            /// </summary>
            public bool NaoPodeAtribuirBonus()
            {
                return BitManipulation.GetBit((ulong)FlagAcesso, (ushort)FlagAccess.NaoPodeAtribuirBonus);
            }

            public void SetNaoPodeAtribuirBonus(bool on)
            {
                ulong fa;
                fa = (ulong)FlagAcesso;
                BitManipulation.SetBit(ref fa, (ushort)FlagAccess.NaoPodeAtribuirBonus, on);
                FlagAcesso = (long)fa;
            }

            public bool NaoPodeCriarDoc()
            {
                return BitManipulation.GetBit((ulong)FlagAcesso, (ushort)FlagAccess.NaoPodeCriarDoc);
            }

            public void SetNaoPodeCriarDoc(bool on)
            {
                ulong fa;
                fa = (ulong)FlagAcesso;
                BitManipulation.SetBit(ref fa, (ushort)FlagAccess.NaoPodeCriarDoc, on);
                FlagAcesso = (long)fa;
            }

            public bool NaoPodeDestruirDoc()
            {
                return BitManipulation.GetBit((ulong)FlagAcesso, (ushort)FlagAccess.NaoPodeDestruirDoc);
            }

            public void SetNaoPodeDestruirDoc(bool on)
            {
                ulong fa;
                fa = (ulong)FlagAcesso;
                BitManipulation.SetBit(ref fa, (ushort)FlagAccess.NaoPodeDestruirDoc, on);
                FlagAcesso = (long)fa;
            }

            public bool NaoPodeExportarDoc()
            {
                return BitManipulation.GetBit((ulong)FlagAcesso, (ushort)FlagAccess.NaoPodeExportarDoc);
            }

            public void SetNaoPodeExportarDoc(bool on)
            {
                ulong fa;
                fa = (ulong)FlagAcesso;
                BitManipulation.SetBit(ref fa, (ushort)FlagAccess.NaoPodeExportarDoc, on);
                FlagAcesso = (long)fa;
            }

            public bool NaoPodeImportarDoc()
            {
                return BitManipulation.GetBit((ulong)FlagAcesso, (ushort)FlagAccess.NaoPodeImportarDoc);
            }

            public void SetNaoPodeImportarDoc(bool on)
            {
                ulong fa;
                fa = (ulong)FlagAcesso;
                BitManipulation.SetBit(ref fa, (ushort)FlagAccess.NaoPodeImportarDoc, on);
                FlagAcesso = (long)fa;
            }

            public bool NaoPodeImprimirDoc()
            {
                return BitManipulation.GetBit((ulong)FlagAcesso, (ushort)FlagAccess.NaoPodeImprimirDoc);
            }

            public void SetNaoPodeImprimirDoc(bool on)
            {
                ulong fa;
                fa = (ulong)FlagAcesso;
                BitManipulation.SetBit(ref fa, (ushort)FlagAccess.NaoPodeImprimirDoc, on);
                FlagAcesso = (long)fa;
            }

            public bool NaoPodeInserirNovasLinhas()
            {
                return BitManipulation.GetBit((ulong)FlagAcesso, (ushort)FlagAccess.NaoPodeInserirNovasLinhas);
            }

            public void SetNaoPodeInserirNovasLinhas(bool on)
            {
                ulong fa;
                fa = (ulong)FlagAcesso;
                BitManipulation.SetBit(ref fa, (ushort)FlagAccess.NaoPodeInserirNovasLinhas, on);
                FlagAcesso = (long)fa;
            }

            public bool NaoPodeModificarDescontoSugerido()
            {
                return BitManipulation.GetBit((ulong)FlagAcesso, (ushort)FlagAccess.NaoPodeModificarDescontoSugerido);
            }

            public void SetNaoPodeModificarDescontoSugerido(bool on)
            {
                ulong fa;
                fa = (ulong)FlagAcesso;
                BitManipulation.SetBit(ref fa, (ushort)FlagAccess.NaoPodeModificarDescontoSugerido, on);
                FlagAcesso = (long)fa;
            }

            public bool NaoPodeModificarLancamentos()
            {
                return BitManipulation.GetBit((ulong)FlagAcesso, (ushort)FlagAccess.NaoPodeModificarLancamentos);
            }

            public void SetNaoPodeModificarLancamentos(bool on)
            {
                ulong fa;
                fa = (ulong)FlagAcesso;
                BitManipulation.SetBit(ref fa, (ushort)FlagAccess.NaoPodeModificarLancamentos, on);
                FlagAcesso = (long)fa;
            }

            public bool NaoPodeModificarPrecoSugerido()
            {
                return BitManipulation.GetBit((ulong)FlagAcesso, (ushort)FlagAccess.NaoPodeModificarPrecoSugerido);
            }

            public void SetNaoPodeModificarPrecoSugerido(bool on)
            {
                ulong fa;
                fa = (ulong)FlagAcesso;
                BitManipulation.SetBit(ref fa, (ushort)FlagAccess.NaoPodeModificarPrecoSugerido, on);
                FlagAcesso = (long)fa;
            }

            public bool NaoPermiteDocumentosSemLancamentos()
            {
                return BitManipulation.GetBit((ulong)FlagAcesso, (ushort)FlagAccess.NaoPermiteDocumentosSemLancamentos);
            }

            public void SetNaoPermiteDocumentosSemLancamentos(bool on)
            {
                ulong fa;
                fa = (ulong)FlagAcesso;
                BitManipulation.SetBit(ref fa, (ushort)FlagAccess.NaoPermiteDocumentosSemLancamentos, on);
                FlagAcesso = (long)fa;
            }

            /// <summary>
            /// The wrapped row; every Record property reads and writes through it by ECol position.
            /// </summary>
            IDataRecordEx m_r;
        }
        #endregion

        /// <summary>
        /// Builds the user message for an error code; the length limit in the text comes from
        /// MAXLEN_DESIGN, so the message shows 32.
        /// </summary>
        public static string ERR_MSG(ERR code)
        {
            switch (code)
            {
                case ERR.MAXLEN_DESIGN:
                    return "A descrição do documento deve ter no máximo " +
                        MAXLEN_DESIGN +
                        " caracteres.";
            }
            // Reached for any ERR value with no case above, so adding an ERR member also requires
            // adding a case here.
            throw new ArgumentException("Código de erro indefinido.");
        }

        #region Constants

        /// <summary>
        /// Must equal the number of ECol members (15); Init writes one Field at each index from 0
        /// to 14.
        /// </summary>
        private const int MAX_COLUMNS = 15;

        /// <summary>
        /// Used both as the NVARCHAR size of Design in Init and in the ERR_MSG text, so the two
        /// stay in step.
        /// </summary>
        public const short MAXLEN_DESIGN = 32;
        public const string NAME = "TBL_TpDoc";
        /// <summary>
        /// Size of the LastSignature column in Init.
        /// </summary>
        public const short MAXLEN_SIGN = 200;
        /// <summary>
        /// Size of the PosDef column in Init.
        /// </summary>
        public const short MAXLEN_POSDEF = 30;
        public const short MAXLEN_SAFT = 3;
        /// <summary>
        /// Size of the PrefSign column; the V24 upgrade adds that column with the same literal
        /// size, NVARCHAR(20).
        /// </summary>
        public const short MAXLEN_PREF_SIGN = 20;
        /// <summary>
        /// Name of the primary key index on TpDoc, the only field Init marks IsPkey.
        /// </summary>
        public const string IX_PK = "PK_TBL_TpDoc";
        /// <summary>
        /// long.MaxValue has every bit except the sign bit set, so positions 0 to 10 used by
        /// FlagAccess are all on and every NaoPode… test on this value returns true.
        /// </summary>
        public const long FLAGACCESS_FULL = long.MaxValue;
        #endregion

        #region Construtores
        /// <summary>
        /// Does not call Init, so Fields holds no descriptors and m_db is unset until Init(db)
        /// runs; the typed properties cannot be used before that.
        /// </summary>
        public TBLTpDoc()
            : base(NAME, MAX_COLUMNS)
        {
        }

        /// <summary>
        /// Builds the table and immediately fills its column descriptors and default values for the
        /// given database.
        /// </summary>
        public TBLTpDoc(BD_Base db)
            : base(NAME, MAX_COLUMNS)
        {
            Init(db);
        }
        #endregion


        /// <summary>
        /// Creates one Field per ECol position with its column name, a second prefixed name, its
        /// SQL type and a column definition fragment. It then calls AddParameters and finally
        /// ResetFields. Each Field must be stored at its ECol index because the typed properties
        /// read Fields by those indexes.
        /// </summary>
        public override void Init(BD_Base db) // inicializa tabela na base de dados
        {
            // Kept for UpdateDBToVersion, which runs its SQL through this connection wrapper.
            m_db = db;
            Field f;

            f = new Field(
                "TpDoc",
                "TBL_TpDocTpDoc",
                SqlDbType.BigInt);
            // TpDoc is the only key column, and the index it backs is named IX_PK.
            f.IsPkey = true;
            // Produces "TpDoc BIGINT NOT NULL"; the key column has no default, unlike the numeric
            // columns below.
            f.ExtensiveType = string.Format("{0} BIGINT NOT NULL",
                    f.Name);
            Fields[(int)ECol.TpDoc] = f;

            f = new Field(
                "Design",
                "TBL_TpDocDesign",
                SqlDbType.NVarChar);
            // Size feeds both the Field and the DDL text; with MAXLEN_DESIGN = 32 the fragment
            // becomes "Design NVARCHAR(32)", a nullable column.
            f.Size = MAXLEN_DESIGN;
            f.ExtensiveType = string.Format("{0} NVARCHAR({1})",
                    f.Name,
                    f.Size);
            Fields[(int)ECol.Design] = f;

            f = new Field(
                "NrVias",
                "TBL_TpDocNrVias",
                SqlDbType.SmallInt);
            // The numeric columns other than TpDoc are NOT NULL with default 0, which fits the
            // getters mapping DBNull to 0.
            f.ExtensiveType = string.Format("{0} SMALLINT NOT NULL DEFAULT '0'",
                    f.Name);
            Fields[(int)ECol.NrVias] = f;

            f = new Field(
                "Flags",
                "TBL_TpDocFlags",
                SqlDbType.BigInt);
            f.ExtensiveType = string.Format("{0} BIGINT NOT NULL DEFAULT '0'",
                    f.Name);
            Fields[(int)ECol.Flags] = f;

            f = new Field(
                "LastSignature",
                "TBL_TpDocLastSignature",
                SqlDbType.NVarChar);
            // LastSignature is nullable NVARCHAR(200); Record turns a null value into an empty
            // string.
            f.Size = MAXLEN_SIGN;
            f.ExtensiveType = string.Format("{0} NVARCHAR({1})",
                    f.Name,
                    f.Size);
            Fields[(int)ECol.LastSignature] = f;

            f = new Field(
                "LastNrDoc",
                "TBL_TpDocLastNrDoc",
                SqlDbType.BigInt);
            f.ExtensiveType = string.Format("{0} BIGINT NOT NULL DEFAULT '0'",
                    f.Name);
            Fields[(int)ECol.LastNrDoc] = f;

            f = new Field(
                "LastDateDoc",
                "TBL_TpDocLastDateDoc",
                SqlDbType.BigInt);
            f.ExtensiveType = string.Format("{0} BIGINT NOT NULL DEFAULT '0'",
                    f.Name);
            Fields[(int)ECol.LastDateDoc] = f;

            f = new Field(
                "VerSign",
                "TBL_TpDocVerSign",
                SqlDbType.SmallInt);
            f.ExtensiveType = string.Format("{0} SMALLINT NOT NULL DEFAULT '0'",
                    f.Name);
            Fields[(int)ECol.VerSign] = f;

            f = new Field(
                "PosDef",
                "TBL_TpDocPosDef",
                SqlDbType.NVarChar);
            f.Size = MAXLEN_POSDEF;
            f.ExtensiveType = string.Format("{0} NVARCHAR({1})",
                    f.Name,
                    f.Size);
            Fields[(int)ECol.PosDef] = f;

            f = new Field(
                "TpDocPoc",
                "TBL_TpDocTpDocPoc",
                SqlDbType.BigInt);
            f.ExtensiveType = string.Format("{0} BIGINT NOT NULL DEFAULT '0'",
                    f.Name);
            Fields[(int)ECol.TpDocPoc] = f;

            f = new Field(
                "NrTabCDUDoc",
                "TBL_TpDocNrTabCDUDoc",
                SqlDbType.TinyInt);
            // TINYINT matches the byte type of NrTabCDUDoc in both Record and this class.
            f.ExtensiveType = string.Format("{0} TINYINT NOT NULL DEFAULT '0'",
                    f.Name);
            Fields[(int)ECol.NrTabCDUDoc] = f;

            f = new Field(
                "FlagAcesso",
                "TBL_TpDocFlagAcesso",
                SqlDbType.BigInt);
            f.ExtensiveType = string.Format("{0} BIGINT NOT NULL DEFAULT '0'",
                    f.Name);
            Fields[(int)ECol.FlagAcesso] = f;


            // Declared SMALLINT, the type the V21 upgrade recreates this column with; f.Size is
            // passed to Format but the pattern only uses {0}.
            f = new Field(
                "SAFTTpDoc",
                "TBL_TpDocSAFTTpDoc",
                SqlDbType.SmallInt);
            f.ExtensiveType = string.Format("{0} SMALLINT NOT NULL DEFAULT '0'",
                f.Name,
                f.Size);
            Fields[(int)ECol.SAFTTpDoc] = f;

            f = new Field(
                "PrefSign",
                "TBL_TpDocPrefSign",
                SqlDbType.NVarChar);
            // PrefSign is nullable; ResetFields gives it an empty string in memory.
            f.Size = MAXLEN_PREF_SIGN;
            f.ExtensiveType = string.Format("{0} NVARCHAR({1})",
                    f.Name,
                    f.Size);
            Fields[(int)ECol.PrefSign] = f;

            f = new Field(
                "CodRegul",
                "TBL_TpDocCodRegul",
                SqlDbType.SmallInt);
            f.ExtensiveType = string.Format("{0} SMALLINT NOT NULL DEFAULT '0'",
                f.Name,
                f.Size);
            Fields[(int)ECol.CodRegul] = f;

            // Runs after all 15 Field entries exist, since the base class builds its parameters
            // from them.
            AddParameters();
            // Gives every field a value of its declared CLR type, so the casting getters below can
            // unbox without throwing.
            ResetFields();
        }

        /// <summary>
        /// Sets every column to 0 or an empty string through the typed setters. This stores boxed
        /// values of the right type: long for BIGINT, short for SMALLINT and byte for TINYINT. The
        /// typed getters depend on that because unboxing to a different numeric type throws
        /// InvalidCastException.
        /// </summary>
        public override void ResetFields()
        {
            TpDoc = 0;
            Design = "";
            NrVias = 0;
            Flags = 0;
            // Sign, SAFT, NrDoc and DtDoc are this class's names for LastSignature, SAFTTpDoc,
            // LastNrDoc and LastDateDoc.
            Sign = "";
            SAFT = 0;
            NrDoc = 0;
            DtDoc = 0;
            VerSign = 0;
            PosDef = "";
            TpDocPoc = 0;
            NrTabCDUDoc = 0;
            FlagAcesso = 0;
            PrefSign = string.Empty;
            CodRegul = 0;
        }

        /// <summary>
        /// Unboxes with a direct cast, so the Value must already be a boxed long; an int placed
        /// there directly on the Field would throw here.
        /// </summary>
        public long TpDoc
        {
            get { return (long)Fields[(int)ECol.TpDoc].Value; }
            set { Fields[(int)ECol.TpDoc].Value = value; }
        }

        public string Design
        {
            get { return (string)Fields[(int)ECol.Design].Value; }
            set { Fields[(int)ECol.Design].Value = value; }
        }

        public short NrVias
        {
            get { return (short)Fields[(int)ECol.NrVias].Value; }
            set { Fields[(int)ECol.NrVias].Value = value; }
        }

        public long Flags
        {
            get { return (long)Fields[(int)ECol.Flags].Value; }
            set { Fields[(int)ECol.Flags].Value = value; }
        }

        /// <summary>
        /// Reads and writes the LastSignature column under a shorter name.
        /// </summary>
        public string Sign
        {
            get { return (string)Fields[(int)ECol.LastSignature].Value; }
            set { Fields[(int)ECol.LastSignature].Value = value; }
        }

        /// <summary>
        /// Stores an eTpDocSAFT value as a short; GetTpDocSAFT turns a text code into this number.
        /// </summary>
        public short SAFT
        {
            get
            {
                return (short)Fields[(int)ECol.SAFTTpDoc].Value;
            }

            set
            {
                Fields[(int)ECol.SAFTTpDoc].Value = value;
            }
        }

        /// <summary>
        /// Mapped to the LastNrDoc column.
        /// </summary>
        public long NrDoc
        {
            get { return (long)Fields[(int)ECol.LastNrDoc].Value; }
            set { Fields[(int)ECol.LastNrDoc].Value = value; }
        }

        /// <summary>
        /// Mapped to the LastDateDoc column and kept as a raw long.
        /// </summary>
        public long DtDoc
        {
            get { return (long)Fields[(int)ECol.LastDateDoc].Value; }
            set { Fields[(int)ECol.LastDateDoc].Value = value; }
        }

        public short VerSign
        {
            get { return (short)Fields[(int)ECol.VerSign].Value; }
            set { Fields[(int)ECol.VerSign].Value = value; }
        }

        public string PosDef
        {
            get { return (string)Fields[(int)ECol.PosDef].Value; }
            set { Fields[(int)ECol.PosDef].Value = value; }
        }

        public long TpDocPoc
        {
            get { return (long)Fields[(int)ECol.TpDocPoc].Value; }
            set { Fields[(int)ECol.TpDocPoc].Value = value; }
        }

        /// <summary>
        /// Unboxes a byte, so the Value must be set through this property or as a byte.
        /// </summary>
        public byte NrTabCDUDoc
        {
            get { return (byte)Fields[(int)ECol.NrTabCDUDoc].Value; }
            set { Fields[(int)ECol.NrTabCDUDoc].Value = value; }
        }

        public long FlagAcesso
        {
            get { return (long)Fields[(int)ECol.FlagAcesso].Value; }
            set { Fields[(int)ECol.FlagAcesso].Value = value; }
        }

        public string PrefSign
        {
            get { return (string)Fields[(int)ECol.PrefSign].Value; }
            set { Fields[(int)ECol.PrefSign].Value = value; }
        }

        public short CodRegul
        {
            get
            {
                return (short)Fields[(int)ECol.CodRegul].Value;
            }

            set
            {
                Fields[(int)ECol.CodRegul].Value = value;
            }
        }

        /// <summary>
        /// Turns a SAF-T code text into its enum value, comparing with each member's name and
        /// ignoring case. Example: "gr" returns GR (20), "Fr" returns FR (19), and an unknown text
        /// such as "XY" returns NO_SAFT (0).
        /// </summary>
        public static eTpDocSAFT GetTpDocSAFT(string key)
        {
            // Null and empty text both mean no SAF-T type, as happens for rows whose old column
            // was NULL in the V21 upgrade.
            if (string.IsNullOrEmpty(key))
            {
                return eTpDocSAFT.NO_SAFT;
            }
            if (key.Equals(eTpDocSAFT.FT.ToString(), StringComparison.OrdinalIgnoreCase))
                return eTpDocSAFT.FT;
            if (key.Equals(eTpDocSAFT.ND.ToString(), StringComparison.OrdinalIgnoreCase))
                return eTpDocSAFT.ND;
            if (key.Equals(eTpDocSAFT.NC.ToString(), StringComparison.OrdinalIgnoreCase))
                return eTpDocSAFT.NC;
            if (key.Equals(eTpDocSAFT.VD.ToString(), StringComparison.OrdinalIgnoreCase))
                return eTpDocSAFT.VD;
            if (key.Equals(eTpDocSAFT.TV.ToString(), StringComparison.OrdinalIgnoreCase))
                return eTpDocSAFT.TV;
            if (key.Equals(eTpDocSAFT.TD.ToString(), StringComparison.OrdinalIgnoreCase))
                return eTpDocSAFT.TD;
            if (key.Equals(eTpDocSAFT.AA.ToString(), StringComparison.OrdinalIgnoreCase))
                return eTpDocSAFT.AA;
            if (key.Equals(eTpDocSAFT.DA.ToString(), StringComparison.OrdinalIgnoreCase))
                return eTpDocSAFT.DA;
            if (key.Equals(eTpDocSAFT.FS.ToString(), StringComparison.OrdinalIgnoreCase))
                return eTpDocSAFT.FS;
            if (key.Equals(eTpDocSAFT.RP.ToString(), StringComparison.OrdinalIgnoreCase))
                return eTpDocSAFT.RP;
            if (key.Equals(eTpDocSAFT.RE.ToString(), StringComparison.OrdinalIgnoreCase))
                return eTpDocSAFT.RE;
            if (key.Equals(eTpDocSAFT.CS.ToString(), StringComparison.OrdinalIgnoreCase))
                return eTpDocSAFT.CS;
            if (key.Equals(eTpDocSAFT.LD.ToString(), StringComparison.OrdinalIgnoreCase))
                return eTpDocSAFT.LD;
            if (key.Equals(eTpDocSAFT.RA.ToString(), StringComparison.OrdinalIgnoreCase))
                return eTpDocSAFT.RA;
            if (key.Equals(eTpDocSAFT.FR.ToString(), StringComparison.OrdinalIgnoreCase))
                return eTpDocSAFT.FR;
            if (key.Equals(eTpDocSAFT.GR.ToString(), StringComparison.OrdinalIgnoreCase))
                return eTpDocSAFT.GR;
            if (key.Equals(eTpDocSAFT.GT.ToString(), StringComparison.OrdinalIgnoreCase))
                return eTpDocSAFT.GT;
            if (key.Equals(eTpDocSAFT.GA.ToString(), StringComparison.OrdinalIgnoreCase))
                return eTpDocSAFT.GA;
            if (key.Equals(eTpDocSAFT.GC.ToString(), StringComparison.OrdinalIgnoreCase))
                return eTpDocSAFT.GC;
            if (key.Equals(eTpDocSAFT.GD.ToString(), StringComparison.OrdinalIgnoreCase))
                return eTpDocSAFT.GD;
            if (key.Equals(eTpDocSAFT.DC.ToString(), StringComparison.OrdinalIgnoreCase))
                return eTpDocSAFT.DC;
            // Any text matching no member falls back to NO_SAFT instead of throwing, so bad stored
            // codes become 0 during the V21 upgrade.
            return eTpDocSAFT.NO_SAFT;
        }
        #region Flags

        /// <summary>
        /// Static forms of the access tests work on a raw unsigned value without a Record, so a
        /// caller can build up a FlagAcesso value before assigning it.
        /// </summary>
        public static bool NaoPodeAtribuirBonus(ulong flagaccess)
        {
            return BitManipulation.GetBit(flagaccess, (ushort)FlagAccess.NaoPodeAtribuirBonus);
        }

        public static bool NaoPodeCriarDoc(ulong flagaccess)
        {
            return BitManipulation.GetBit(flagaccess, (ushort)FlagAccess.NaoPodeCriarDoc);
        }

        public static bool NaoPodeDestruirDoc(ulong flagaccess)
        {
            return BitManipulation.GetBit(flagaccess, (ushort)FlagAccess.NaoPodeDestruirDoc);
        }

        public static bool NaoPodeExportarDoc(ulong flagaccess)
        {
            return BitManipulation.GetBit(flagaccess, (ushort)FlagAccess.NaoPodeExportarDoc);
        }

        public static bool NaoPodeImportarDoc(ulong flagaccess)
        {
            return BitManipulation.GetBit(flagaccess, (ushort)FlagAccess.NaoPodeImportarDoc);
        }

        public static bool NaoPodeImprimirDoc(ulong flagaccess)
        {
            return BitManipulation.GetBit(flagaccess, (ushort)FlagAccess.NaoPodeImprimirDoc);
        }

        public static bool NaoPodeInserirNovasLinhas(ulong flagaccess)
        {
            return BitManipulation.GetBit(flagaccess, (ushort)FlagAccess.NaoPodeInserirNovasLinhas);
        }

        public static bool NaoPodeModificarDescontoSugerido(ulong flagaccess)
        {
            return BitManipulation.GetBit(flagaccess, (ushort)FlagAccess.NaoPodeModificarDescontoSugerido);
        }

        public static bool NaoPodeModificarLancamentos(ulong flagaccess)
        {
            return BitManipulation.GetBit(flagaccess, (ushort)FlagAccess.NaoPodeModificarLancamentos);
        }

        public static bool NaoPodeModificarPrecoSugerido(ulong flagaccess)
        {
            return BitManipulation.GetBit(flagaccess, (ushort)FlagAccess.NaoPodeModificarPrecoSugerido);
        }

        public static bool NaoPermiteDocumentosSemLancamentos(ulong flagaccess)
        {
            return BitManipulation.GetBit(flagaccess, (ushort)FlagAccess.NaoPermiteDocumentosSemLancamentos);
        }

        /// <summary>
        /// The static setters change the caller's variable through ref, so several restrictions can
        /// be switched on in sequence, as the V21 upgrade does.
        /// </summary>
        public static void SetNaoPodeAtribuirBonus(ref ulong flagaccess, bool on)
        {
            BitManipulation.SetBit(ref flagaccess, (ushort)FlagAccess.NaoPodeAtribuirBonus, on);
        }

        public static void SetNaoPodeCriarDoc(ref ulong flagaccess, bool on)
        {
            BitManipulation.SetBit(ref flagaccess, (ushort)FlagAccess.NaoPodeCriarDoc, on);
        }

        public static void SetNaoPodeDestruirDoc(ref ulong flagaccess, bool on)
        {
            BitManipulation.SetBit(ref flagaccess, (ushort)FlagAccess.NaoPodeDestruirDoc, on);
        }

        public static void SetNaoPodeExportarDoc(ref ulong flagaccess, bool on)
        {
            BitManipulation.SetBit(ref flagaccess, (ushort)FlagAccess.NaoPodeExportarDoc, on);
        }

        public static void SetNaoPodeImportarDoc(ref ulong flagaccess, bool on)
        {
            BitManipulation.SetBit(ref flagaccess, (ushort)FlagAccess.NaoPodeImportarDoc, on);
        }

        public static void SetNaoPodeImprimirDoc(ref ulong flagaccess, bool on)
        {
            BitManipulation.SetBit(ref flagaccess, (ushort)FlagAccess.NaoPodeImprimirDoc, on);
        }

        public static void SetNaoPodeInserirNovasLinhas(ref ulong flagaccess, bool on)
        {
            BitManipulation.SetBit(ref flagaccess, (ushort)FlagAccess.NaoPodeInserirNovasLinhas, on);
        }

        public static void SetNaoPodeModificarDescontoSugerido(ref ulong flagaccess, bool on)
        {
            BitManipulation.SetBit(ref flagaccess, (ushort)FlagAccess.NaoPodeModificarDescontoSugerido, on);
        }

        public static void SetNaoPodeModificarLancamentos(ref ulong flagaccess, bool on)
        {
            BitManipulation.SetBit(ref flagaccess, (ushort)FlagAccess.NaoPodeModificarLancamentos, on);
        }

        public static void SetNaoPodeModificarPrecoSugerido(ref ulong flagaccess, bool on)
        {
            BitManipulation.SetBit(ref flagaccess, (ushort)FlagAccess.NaoPodeModificarPrecoSugerido, on);
        }

        public static void SetNaoPermiteDocumentosSemLancamentos(ref ulong flagaccess, bool on)
        {
            BitManipulation.SetBit(ref flagaccess, (ushort)FlagAccess.NaoPermiteDocumentosSemLancamentos, on);
        }
        #endregion

        /// <summary>
        /// Applies the schema change for one version step and returns false with ErrMsg copied from
        /// the database wrapper if it fails. Steps with no case in the switch, and V0, change
        /// nothing and return true. ExecNonQuery returning 0 is treated as success.
        /// </summary>
        public override bool UpdateDBToVersion(CtrlDbVersion.DB_VERSION V)
        {
            string cmd = null;
            // Starts as a failure code; each case sets it from ExecNonQuery before it is checked.
            int nErr = -1;

            switch (V)
            {
                case CtrlDbVersion.DB_VERSION.V0:
                    break;

                case CtrlDbVersion.DB_VERSION.V4:
                    // Adds the NrTabCDUDoc column with the same TINYINT NOT NULL DEFAULT 0
                    // definition Init uses, so existing rows read 0.
                    cmd = string.Format("ALTER TABLE {0} ADD COLUMN {1} TINYINT NOT NULL DEFAULT '0';", TBLTpDoc.NAME, TBLTpDoc.Col.NrTabCDUDoc);
                    nErr = m_db.ExecNonQuery(cmd);
                    // On failure the database wrapper's message is kept in this table's ErrMsg for
                    // the caller.
                    if (nErr != 0)
                    {
                        ErrMsg = m_db.ErrMsg;
                    }
                    return (nErr == 0);

                case CtrlDbVersion.DB_VERSION.V8:
                    // Adds FlagAcesso with default 0, so every existing document type starts with
                    // no access restrictions until V21 sets some.
                    cmd = string.Format("ALTER TABLE {0} ADD COLUMN {1} BIGINT NOT NULL DEFAULT '0';", TBLTpDoc.NAME, TBLTpDoc.Col.FlagAcesso);
                    nErr = m_db.ExecNonQuery(cmd);
                    if (nErr != 0)
                    {
                        ErrMsg = m_db.ErrMsg;
                    }
                    return (nErr == 0);

                // Converts SAFTTpDoc from text codes to the numeric eTpDocSAFT form. The old texts
                // are read into memory, the column is dropped and re-created as SMALLINT, and each
                // row gets the parsed code back. In the same pass, entry document types get a
                // fixed set of access restrictions.
                case CtrlDbVersion.DB_VERSION.V21:
                    {
                        // Keeps the old text codes, one entry per row in TpDoc order, because
                        // dropping the column below discards them from the table.
                        ArrayList docsSQL;
                        docsSQL = new ArrayList();
                        // Ordered by TpDoc so the list lines up with the primary-key walk below;
                        // the reader is closed by the using block before the column is dropped.
                        string q = "SELECT SAFTTpDoc FROM TBL_TpDoc ORDER BY TpDoc";
                        using (SqlCeDataReader rdr = m_db.ExecReader(q))
                        {
                            while (rdr.Read())
                            {
                                // A NULL code is stored as an empty string, which GetTpDocSAFT
                                // maps to NO_SAFT.
                                if (rdr.IsDBNull(0))
                                {
                                    docsSQL.Add(string.Empty);
                                }
                                else
                                {
                                    docsSQL.Add(rdr.GetString(0));
                                }
                            }
                        }

                        // Dropping and re-adding the column changes its type; after this every row
                        // holds the default 0 until the loop below writes the converted codes.
                        cmd = "ALTER TABLE TBL_TpDoc DROP COLUMN SAFTTpDoc;";
                        nErr = m_db.ExecNonQuery(cmd);
                        // The new column is added only if the drop succeeded; a failure skips all
                        // later steps because nErr stays nonzero.
                        if (nErr == 0)
                        {
                            cmd = string.Format("ALTER TABLE TBL_TpDoc ADD COLUMN SAFTTpDoc SMALLINT NOT NULL DEFAULT '0';");
                            nErr = m_db.ExecNonQuery(cmd);
                        }
                        if (nErr == 0)
                        {
                            // The rows are rewritten through DocTpDoc so that Record and
                            // doc.Update() handle each row.
                            DocTpDoc doc = new DocTpDoc(m_db);
                            try
                            {
                                // Loading by the primary key index gives the TpDoc order the
                                // earlier SELECT used; the loop matches rows to docsSQL by
                                // position.
                                doc.Load(DocBase.TIndex.TBLTpDoc_PK_TpDoc);
                                Record r = null;
                                int nRecord = 0;
                                // Walks the reloaded rows in primary-key order and indexes docsSQL
                                // by position, so this relies on the earlier SELECT having
                                // returned rows in that same order; the SELECT orders by TpDoc so
                                // that each row gets its own SAF-T code.
                                for (
                                    r = doc.First(),
                                    nRecord = 0;
                                    r != null;
                                    r = doc.Next(),
                                    nRecord++)
                                {
                                    // actualiza o campo com o valor correspondente

                                    r.SAFTTpDoc = (short)GetTpDocSAFT((string)docsSQL[nRecord]);

                                    // analisa possibilidades
                                    if (r.IsDocEntrada())
                                    {
                                        // Entry documents get seven restrictions added: create,
                                        // insert lines, export, assign bonus, change entries,
                                        // change suggested price and change suggested discount.
                                        // Destroy, print, import and documents without entries
                                        // keep their current bits, and bits already set stay set.
                                        ulong flag = (ulong)r.FlagAcesso;
                                        SetNaoPodeCriarDoc(ref flag, true);
                                        SetNaoPodeInserirNovasLinhas(ref flag, true);
                                        SetNaoPodeExportarDoc(ref flag, true);
                                        SetNaoPodeAtribuirBonus(ref flag, true);
                                        SetNaoPodeModificarLancamentos(ref flag, true);
                                        SetNaoPodeModificarPrecoSugerido(ref flag, true);
                                        SetNaoPodeModificarDescontoSugerido(ref flag, true);
                                        // Written back through the record; the changes reach the
                                        // table with the doc.Update() call that follows.
                                        r.FlagAcesso = (long)flag;
                                    }

                                    // A null result from Update marks the step as failed and stops
                                    // the loop. Rows already updated before the failure keep their
                                    // new values.
                                    if (doc.Update() == null)
                                    {
                                        nErr = -1;
                                        break;
                                    }
                                }
                            }
                            finally
                            {
                                // Disposes the document whether the loop finished, stopped early
                                // or threw.
                                if (doc != null)
                                    doc.Dispose();
                            }
                        }
                        // Any failure in this step, whether in the drop, the add or a row update,
                        // copies the database wrapper's message.
                        if (nErr != 0)
                        {
                            ErrMsg = m_db.ErrMsg;
                        }
                        return nErr == 0;
                    }

                case CtrlDbVersion.DB_VERSION.V24:
                    // Adds PrefSign as a nullable NVARCHAR(20), matching MAXLEN_PREF_SIGN and the
                    // definition in Init; existing rows read as an empty string through Record.
                    cmd = "ALTER TABLE TBL_TpDoc ADD COLUMN PrefSign NVARCHAR(20);";
                    nErr = m_db.ExecNonQuery(cmd);
                    if (nErr != 0)
                    {
                        ErrMsg = m_db.ErrMsg;
                    }
                    return (nErr == 0);

                case CtrlDbVersion.DB_VERSION.V26:
                    // Adds CodRegul with default 0, so existing document types read
                    // PEDIR_CODIGO_AO_LANCAR.
                    cmd = "ALTER TABLE TBL_TpDoc ADD COLUMN CodRegul SMALLINT NOT NULL DEFAULT '0';";
                    nErr = m_db.ExecNonQuery(cmd);
                    if (nErr != 0)
                    {
                        ErrMsg = m_db.ErrMsg;
                    }
                    return (nErr == 0);
            }
            // Reached for V0 and for every version with no case, which need no change in this
            // table and report success.
            return true;

        }
    }

}
