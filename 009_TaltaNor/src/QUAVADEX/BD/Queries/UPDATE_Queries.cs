using System;
using QUAVADEX.BD.DML.DBO;
using TI_PDA.BD.Queries;

namespace TI_PDA.BD.Queries
{
    /// <summary>
    /// Each reset negates the line number to move a row between counted and not counted, and clears
    /// its quantities. Negating twice restores the original number.
    /// </summary>
    public class UPDATE_Queries
    {
        //-------Devolvem uma query para uso com a tabela TBL_DtInv ------------------------

        /// <summary>
        /// Devolve uma query para que serve para repor ou limpar detalhes do inventario nao contadas linhas do inventario
        /// </summary>
        /// <param name="nlinhaPositivo">true → nr positivo a negativo
        /// false → nr negativo a positivo</param>
        /// <returns>String</returns>
        internal static string ResetDtInv(int ai_inv, short nrDt, bool nlinhaPositivo)
        {
            String where = "";
            // ai_inv above zero restricts the update to that AI_Inv. A non-zero nrDt then picks
            // that one line whatever its sign. Otherwise only lines on the side chosen by
            // nlinhaPositivo are flipped. With ai_inv of zero or less, the same rule applies to
            // the whole table.
            if (ai_inv > 0) where += string.Format(" WHERE {0}={1}", Consts.Columns.TBL_DtInv.AI_Inv, ai_inv);
            if (where.Length > 0)
            {
                // For example, with nlinhaPositivo true, NrDt 5 becomes -5 and Qtd, QtdAlt and
                // ExistAlt are set to 0, while Exist is kept.
                if (nrDt != 0) where += string.Format(" AND {0}={1}", Consts.Columns.TBL_DtInv.NrDt, nrDt);
                else where += string.Format(" AND {0}{1}0", Consts.Columns.TBL_DtInv.NrDt, nlinhaPositivo ? Consts.conGreater : Consts.conLess);
            }
            else if (nrDt != 0) where += string.Format(" WHERE {0}={1}", Consts.Columns.TBL_DtInv.NrDt, nrDt);
            else where += string.Format(" WHERE {0}{1}0", Consts.Columns.TBL_DtInv.NrDt, nlinhaPositivo ? Consts.conGreater : Consts.conLess);
            //(-1)*NrDt Qtd=0 QtdAlt=0 ExistAlt=0
            return String.Format("UPDATE {0} SET {1}=(-1)*{1},{2}=0,{3}=0,{4}=0 {5};",
                Consts.Tables.TBL_DtInv,
                Consts.Columns.TBL_DtInv.NrDt,
                Consts.Columns.TBL_DtInv.Qtd,
                Consts.Columns.TBL_DtInv.QtdAlt,
                Consts.Columns.TBL_DtInv.ExistAlt,
                where);
        }
        /// <summary>
        /// Devolve uma query para que serve para repor ou limpar detalhes do inventario nao contadas linhas do inventario
        /// </summary>
        /// <param name="nlinhapositivo">true → nr positivo a negativo
        /// false → nr negativo a positivo</param>
        /// <returns>String</returns>
        internal static string ResetDtInv(int minAi_inv, int maxAi_inv, bool nlinhapositivo)
        {
            //(-1)*NrDt Qtd=0 QtdAlt=0 ExistAlt=0
            return String.Format(@"UPDATE {0} SET {1}=(-1)*{1},{2}=0,{3}=0,{4}=0 
                              WHERE {5} BETWEEN {6} AND {7} AND {1}{8}0;",
                Consts.Tables.TBL_DtInv,
                Consts.Columns.TBL_DtInv.NrDt,
                Consts.Columns.TBL_DtInv.Qtd,
                Consts.Columns.TBL_DtInv.QtdAlt,
                Consts.Columns.TBL_DtInv.ExistAlt,
                Consts.Columns.TBL_DtInv.AI_Inv,
                minAi_inv,
                maxAi_inv,
                nlinhapositivo ? Consts.conGreater : Consts.conLess);
        }
        //--------------------------------------------------------------------------------------------
        //--------Devolvem uma query para uso com a tabela TBL_RecInv -------------------------------
        /// <summary>
        /// Devolve uma query para que serve para repor ou limpar inventario nao contadas linhas do inventario
        /// </summary>
        /// <param name="nlinhaPositivo">true → nr positivo a negativo
        /// false → nr negativo a positivo</param>
        /// <returns>String</returns>
        internal static string ResetRecInv(int nr_inv, int ai_inv, bool nlinhaPositivo)
        {
            String where = "";
            // Follows the same filter pattern as ResetDtInv, keyed by NrInv and AI_Inv. When
            // ai_inv is given, the sign condition is dropped, so that row is negated whichever
            // sign it has.
            if (nr_inv > 0) where += string.Format(" WHERE {0}={1}", Consts.Columns.TBL_RecInv.NrInv, nr_inv);
            if (where.Length > 0)
            {
                // The AI_Inv column name comes from the TBL_DtInv constants, so TBL_RecInv must
                // use the same name. Obs is also cleared to ''.
                if (ai_inv != 0) where += string.Format(" AND {0}={1}", Consts.Columns.TBL_DtInv.AI_Inv, ai_inv);
                else where += string.Format(" AND {0}{1}0", Consts.Columns.TBL_RecInv.NrLinha, nlinhaPositivo ? Consts.conGreater : Consts.conLess);
            }
            else if (ai_inv != 0) where += string.Format(" WHERE {0}={1}", Consts.Columns.TBL_DtInv.AI_Inv, ai_inv);
            else where += string.Format(" WHERE {0}{1}0", Consts.Columns.TBL_RecInv.NrLinha, nlinhaPositivo ? Consts.conGreater : Consts.conLess);
            //(-1)*NrLinha Qtd=0 QtdAlt=0 ExistAlt=0 Obs=''
            return String.Format("UPDATE {0} SET {1}=(-1)*{1},{2}=0,{3}=0,{4}=0,{5}='' {6};",
                Consts.Tables.TBL_RecInv,
                Consts.Columns.TBL_RecInv.NrLinha,
                Consts.Columns.TBL_RecInv.Qtd,
                Consts.Columns.TBL_RecInv.QtdAlt,
                Consts.Columns.TBL_RecInv.ExistAlt,
                Consts.Columns.TBL_RecInv.Obs, where);
        }
    }
}
