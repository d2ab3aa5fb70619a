/*
 * Names for the local database schema. The enums give flag numbers for articles and stock. Each
 * struct holds the name of one table and that table's column names as string constants. Every
 * column constant is paired with an '@'-prefixed copy, the form SQL command text uses for a named
 * parameter, so a query and its parameters can be built from the same struct. The structs have no
 * instance fields; they only group constants. Changing a constant's value changes the table or
 * column that any query built from it addresses.
 */
using System;

namespace TI_PDA.BD
{
    /// <summary>
    /// Article flag numbers are set explicitly from 4 to 16, with none below 4. Any stored or
    /// compared value depends on these numbers, not on member order.
    /// </summary>
    internal enum ArtigoFlags : ushort
    {
        kSkuFlagsCTRL_NRSERIE = 4,
        kSkuFlagsCTRL_LOTES = 5,
        kSkuFlagsCTRL_DT_VALIDADE = 6,
        kSkuFlagsTP_DESCONTO = 7,
        kSkuFlagsSTATE_SUSPENSO = 8,
        kSkuFlagsCTRL_QTD_ALT = 9,
        kSkuFlagsSTATE_TODELETE = 10,
        kSkuFlagsNAO_CTRL_STOCK = 11,
        kSkuFlagsMOV_QTD_INT = 12,
        kSkuFlagsPEDE_PRCTOTAL = 13,
        kSkuFlagsUNL_QTD_EMB = 14,
        kSkuFlagsFEFO = 15,
        kSkuFlagsFEFO_OPCIONAL = 16,
    }

    /// <summary>
    /// Stock flags cover every number from 0 to 15. The STKReserva members only hold the numbers
    /// not otherwise named. STKTODELETE takes 10, the same number as kSkuFlagsSTATE_TODELETE in
    /// ArtigoFlags.
    /// </summary>
    public enum StkFlags : short
    {
        STKCtrlLotes = 0,
        STKCtrlDtVal = 1,
        STKCtrlNSeri = 2,
        STKCtrlQtAlt = 3,
        STKReserva04 = 4,
        STKReserva05 = 5,
        STKReserva06 = 6,
        STKReserva07 = 7,
        STKReserva08 = 8,
        STKReserva09 = 9,
        STKTODELETE = 10,
        STKReserva11 = 11,
        STKReserva12 = 12,
        STKReserva13 = 13,
        STKReserva14 = 14,
        STKReserva15 = 15,
    }

    //Tabela de Artigos
    public struct TBLArt
    {
        /// <summary>
        /// tName is the table name; each other constant is a column of that table.
        /// </summary>
        public const string tName = "TBL_Artigos";
        public const string AI_Art = "AI_Art";
        /// <summary>
        /// The '@' copy names the command parameter that carries this column's value.
        /// </summary>
        public const string _AI_Art = "@AI_Art";
        public const string CodArt = "CodArt";
        public const string _CodArt = "@CodArt";
        public const string Design = "Design";
        public const string _Design = "@Design";
        public const string Flags = "Flags";
        public const string _Flags = "@Flags";
        public const string Preco = "Preco";
        public const string _Preco = "@Preco";
        public const string QtdAlt = "QtdAlt";
        public const string _QtdAlt = "@QtdAlt";
    }

    //Cabeçalho de Documentos
    public struct TBLDocHdr
    {
        public const string tName = "TBL_DocHdr";
        public const string AI_Doc = "AI_Doc";
        public const string _AI_Doc = "@AI_Doc";
        public const string TpDoc = "TpDoc";
        public const string _TpDoc = "@TpDoc";
        public const string Obs = "Obs";
        public const string _Obs = "@Obs";
    }

    //Detalhe da Recolha
    public struct TBLDtEV
    {
        /// <summary>
        /// The table name is spelled TBL_DtlhEV, which does not follow the struct name, so code
        /// should use tName rather than a typed literal.
        /// </summary>
        public const string tName = "TBL_DtlhEV";
        public const string AI_Rec = "AI_Rec";
        public const string _AI_Rec = "@AI_Rec";
        public const string NrDt = "NrDt";
        public const string _NrDt = "@NrDt";
        public const string NrSerie = "NrSerie";
        public const string _NrSerie = "@NrSerie";
        public const string Lote = "Lote";
        public const string _Lote = "@Lote";
        /// <summary>
        /// The validity date column is DtValid here but DtVal in TBLDtInv.
        /// </summary>
        public const string DtValid = "DtValid";
        public const string _DtValid = "@DtValid";
        public const string Qtd = "Qtd";
        public const string _Qtd = "@Qtd";
        public const string QtdAlt = "QtdAlt";
        public const string _QtdAlt = "@QtdAlt";
    }

    //Detalhe do Inventário
    public struct TBLDtInv
    {
        public const string tName = "TBL_DtInv";
        public const string AI_Inv = "AI_Inv";
        public const string _AI_Inv = "@AI_Inv";
        public const string NrDt = "NrDt";
        public const string _NrDt = "@NrDt";
        public const string NrSerie = "NrSerie";
        public const string _NrSerie = "@NrSerie";
        public const string Lote = "Lote";
        public const string _Lote = "@Lote";
        public const string DtVal = "DtVal";
        public const string _DtVal = "@DtVal";
        /// <summary>
        /// Columns come in plain and Alt pairs: Exist with ExistAlt, and Qtd with QtdAlt.
        /// </summary>
        public const string Exist = "Exist";
        public const string _Exist = "@Exist";
        public const string ExistAlt = "ExistAlt";
        public const string _ExistAlt = "@ExistAlt";
        public const string Qtd = "Qtd";
        public const string _Qtd = "@Qtd";
        public const string QtdAlt = "QtdAlt";
        public const string _QtdAlt = "@QtdAlt";
    }

    //Recolha
    public struct TBLRecEV
    {
        public const string tName = "TBL_Recolha";
        /// <summary>
        /// A TBL_Recolha row refers to a header and an article through AI_Doc and AI_Art, the same
        /// column names as the keys of TBLDocHdr and TBLArt.
        /// </summary>
        public const string AI_Rec = "AI_Rec";
        public const string _AI_Rec = "@AI_Rec";
        public const string AI_Doc = "AI_Doc";
        public const string _AI_Doc = "@AI_Doc";
        public const string AI_Art = "AI_Art";
        public const string _AI_Art = "@AI_Art";
        public const string Qtd = "Qtd";
        public const string _Qtd = "@Qtd";
        public const string QtdAlt = "QtdAlt";
        public const string _QtdAlt = "@QtdAlt";
        public const string Obs = "Obs";
        public const string _Obs = "@Obs";
    }

    //Recolha de Inventário
    public struct TBLRecInv
    {
        public const string tName = "TBL_RecInv";
        public const string AI_Inv = "AI_Inv";
        public const string _AI_Inv = "@AI_Inv";
        public const string AI_Art = "AI_Art";
        public const string _AI_Art = "@AI_Art";
        public const string NrInv = "NrInv";
        public const string _NrInv = "@NrInv";
        public const string NrLinha = "NrLinha";
        public const string _NrLinha = "@NrLinha";
        public const string Exist = "Exist";
        public const string _Exist = "@Exist";
        public const string ExistAlt = "ExistAlt";
        public const string _ExistAlt = "@ExistAlt";
        public const string Qtd = "Qtd";
        public const string _Qtd = "@Qtd";
        public const string QtdAlt = "QtdAlt";
        public const string _QtdAlt = "@QtdAlt";
        public const string Obs = "Obs";
        public const string _Obs = "@Obs";
    }

    //Terceiros
    public struct TBLTercEV
    {
        /// <summary>
        /// This table name uses a TB_ prefix in upper case, unlike the TBL_ tables above.
        /// </summary>
        public const string tName = "TB_TERCEIROS";
        public const string AI_Terc = "AI_Terc";
        public const string _AI_Terc = "@AI_Terc";
        public const string NrCli = "NrCli";
        public const string _NrCli = "@NrCli";
        public const string NrFor = "NrFor";
        public const string _NrFor = "@NrFor";
        public const string NrFilial = "NrFilial";
        public const string _NrFilial = "@NrFilial";
        public const string NrIdFisc = "NrIdFisc";
        public const string _NrIdFisc = "@NrIdFisc";
        public const string Nome = "Nome";
        public const string _Nome = "@Nome";
        public const string Morada = "Morada";
        public const string _Morada = "@Morada";
        public const string Localid = "Localid";
        public const string _Localid = "@Localid";
        public const string CPPais = "CPPais";
        public const string _CPPais = "@CPPais";
        public const string Telef = "Telef";
        public const string _Telef = "@Telef";
        public const string Telemov = "Telemov";
        public const string _Telemov = "@Telemov";
    }

    //Unidades Logisticas
    public struct TBLUnL
    {
        public const string tName = "TBL_UnL";
        /// <summary>
        /// A row is keyed by CodUnL and points to an article through AI_Art, the same column name
        /// as in TBLArt.
        /// </summary>
        public const string CodUnL = "CodUnL";
        public const string _CodUnL = "@CodUnL";
        public const string AI_Art = "AI_Art";
        public const string _AI_Art = "@AI_Art";
        public const string QtdL = "QtdL";
        public const string _QtdL = "@QtdL";
    }
}
