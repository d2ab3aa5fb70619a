using System;
using System.Globalization;
using TI_PDA.BD.Queries;
using QUAVADEX.BD.DML.DBO;

namespace TI_PDA.BD.Queries
{
    public class INSERT_Queries
    {
        //--------- Para uso com a tabela TBL_Artigos
        /// <summary>
        /// Devolve uma query para fazer um Insert na tabela TBL_Artigos de um registo tabela art
        /// </summary>
        /// <param name="art"></param>
        /// <returns></returns>
        public static string InsertIntoTBL_Art(FTBLArt art)
        {
            String mainCols = String.Format("{0},{1},{2},{3},{4},{5}",
                Consts.Columns.TBL_Art.AI_Art, Consts.Columns.TBL_Art.CodArt,
                Consts.Columns.TBL_Art.Design, Consts.Columns.TBL_Art.Flags,
                Consts.Columns.TBL_Art.Preco, Consts.Columns.TBL_Art.QtdAlt);
            String mainVals = String.Format(CultureInfo.InvariantCulture, "{0},'{1}','{2}',{3},{4},{5}", art.AI_Art,
                        SELECT_Queries.EscapeSql(art.CodArt), string.IsNullOrEmpty(art.Design)?"":SELECT_Queries.EscapeSql(art.Design),
                        art.Flags, art.Preco, art.QtdAlt);
            return String.Format("INSERT INTO {0}({1}) VALUES({2});",
                Consts.Tables.TBL_Art,
                mainCols,
                mainVals);
        }
        //------- Para uso com a tabela TBL_UnL ---------
        /// <summary>
        /// Devolve uma query para fazer um Insert na tabela TBL_UnL de um registo da tabela FTBLUnL
        /// </summary>
        /// <param name="unl">Unidade logistica a inserir</param>
        /// <returns></returns>
        public static string InsertIntoTBL_UnL(FTBLUnL unl)
        {
            String mainCols = String.Format("{0},{1},{2}",
                Consts.Columns.TBL_Art.AI_Art, Consts.Columns.TBL_UnL.CodUnL,
                Consts.Columns.TBL_UnL.QtdL);
            String mainVals = String.Format(CultureInfo.InvariantCulture, "{0},'{1}',{2}", unl.AI_Art,
                        SELECT_Queries.EscapeSql(unl.CodUnL), unl.QtdL);
            return String.Format("INSERT INTO {0}({1}) VALUES({2});",
                Consts.Tables.TBL_UnL,
                mainCols,
                mainVals);
        }
        //---------Para uso com a tabela fTBLRecInv ---------------
        /// <summary>
        /// Devolve uma query para fazer um Insert na tabela TBL_RecInv
        /// </summary>
        /// <param name="itiv">RecInv a Inserir na tabela TBL_RecInv</param>
        /// <returns></returns>
        public static string InsertIntoTBL_RecInv(FTBLRecInv itiv)
        {
            String mainCols = String.Format("{0},{1},{2},{3},{4},{5},{6},{7}",
                Consts.Columns.TBL_RecInv.NrInv, Consts.Columns.TBL_RecInv.NrLinha,
                Consts.Columns.TBL_RecInv.AI_Art,
                Consts.Columns.TBL_RecInv.Exist,
                Consts.Columns.TBL_RecInv.ExistAlt, Consts.Columns.TBL_RecInv.Qtd,
                Consts.Columns.TBL_RecInv.QtdAlt, Consts.Columns.TBL_RecInv.Obs);
            String mainVals = String.Format(CultureInfo.InvariantCulture, "{0},{1},{2},{3},{4},{5},{6},'{7}'",
                itiv.NrInv, itiv.NrLinha, itiv.AI_Art, itiv.Exist, itiv.ExistAlt,
                itiv.Qtd, itiv.QtdAlt, string.IsNullOrEmpty(itiv.Obs) ? "" : SELECT_Queries.EscapeSql(itiv.Obs));
            return String.Format("INSERT INTO {0}({1}) VALUES({2});",
                Consts.Tables.TBL_RecInv,
                mainCols,
                mainVals);
        }
        //---------Para uso com a tabela fTBLDtInv ---------------
        /// <summary>
        /// Devolve uma query para fazer um Insert na tabela TBL_DtInv
        /// </summary>
        /// <param name="itiv">DtInv a Inserir na tabela TBL_DtInv</param>
        /// <returns></returns>
        public static string InsertIntoTBL_DtInv(FTBLDtInv itiv)
        {
            String mainCols = String.Format("{0},{1},{2},{3},{4},{5},{6},{7},{8}",
                Consts.Columns.TBL_DtInv.NrDt, Consts.Columns.TBL_DtInv.AI_Inv,
                Consts.Columns.TBL_DtInv.NrSerie, Consts.Columns.TBL_DtInv.Lote,
                Consts.Columns.TBL_DtInv.DtVal, Consts.Columns.TBL_DtInv.Exist,
                Consts.Columns.TBL_DtInv.ExistAlt, Consts.Columns.TBL_DtInv.Qtd,
                Consts.Columns.TBL_DtInv.QtdAlt);
            String mainVals = String.Format(CultureInfo.InvariantCulture, "{0},{1},'{2}','{3}',{4},{5},{6},{7},{8}",
                itiv.NrDt, itiv.AI_Inv,
                string.IsNullOrEmpty(itiv.NrSerie) ? "" : SELECT_Queries.EscapeSql(itiv.NrSerie),
                string.IsNullOrEmpty(itiv.Lote) ? "" : SELECT_Queries.EscapeSql(itiv.Lote),
                itiv.DtVal,
                itiv.Exist, itiv.ExistAlt, itiv.Qtd, itiv.QtdAlt);
            return String.Format("INSERT INTO {0}({1}) VALUES({2});",
                Consts.Tables.TBL_DtInv,
                mainCols,
                mainVals);
        }
    }
}
