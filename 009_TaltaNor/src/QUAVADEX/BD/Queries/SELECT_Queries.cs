using System;
using QUAVADEX.BD.DML.DBO;
using System.Text;

namespace TI_PDA.BD.Queries
{
    /// <summary>
    /// Every method here only returns SQL text and executes nothing. Text arguments are embedded
    /// after EscapeSql, and integer arguments are written as they are. The sign of NrLinha in
    /// TBL_RecInv marks a line's count state: above zero is counted, below zero is not yet counted.
    /// Several queries below filter or sort on that sign, and NrDt in TBL_DtInv is filtered the
    /// same way.
    /// </summary>
    public class SELECT_Queries
    {
        /// <summary>
        /// Duplica as plicas de um valor para poder ser usado dentro de um literal SQL
        /// </summary>
        /// <param name="value">valor a incluir na query</param>
        /// <returns></returns>
        internal static String EscapeSql(String value)
        {
            // Doubling each single quote lets the value sit inside a '...' literal. Null is
            // returned unchanged, and String.Format then renders it as an empty string.
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Returns "" for an empty array, so callers can append the result without checking.
        /// </summary>
        private static String InsertOrderByParams(params String[] OrderByParams)   
        {
            if (OrderByParams.Length > 0)
            {
                StringBuilder sb = new StringBuilder(" ORDER BY ");
                for (int i = 0; i < OrderByParams.Length; i++)
                {
                    // Columns are joined with '+' rather than ',', so the sort uses one expression
                    // built from all of them. For example, ("CodArt","Design") gives " ORDER BY
                    // CodArt+Design".
                    sb.AppendFormat("{0}{1}", i == 0 ? "" : "+", OrderByParams[i]);
                }
                return sb.ToString();
            }
            else
                return "";

        }
        /// <summary>
        /// Devolve a query que seleciona todos os artigos, possibilitando um "Order by"
        /// </summary>
        /// <param name="OrderBy">Colunas usadas para fazer o order BY</param>
        /// <returns></returns>
        internal static String GetTBL_Art(params String[] OrderBy)
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendFormat("SELECT * FROM {0}", Consts.Tables.TBL_Art);
            // This overload accepts a null array. The other ORDER BY overloads read OrderBy.Length
            // directly, so they need a non-null array.
            if (OrderBy != null)
            {
                sb.AppendFormat("{0}", InsertOrderByParams(OrderBy));
            }
            sb.Append(";");
            return sb.ToString();
        }

        internal static String GetTBL_Art(string codArt, bool exactMatch, params String[] OrderBy)
        {
            StringBuilder sb = new StringBuilder();
            // Without exactMatch the value is wrapped in % for a contains search, so ABC gives
            // LIKE '%ABC%'. With exactMatch no wildcards are added, but a % or _ typed in the
            // value still acts as a LIKE wildcard.
            sb.AppendFormat("SELECT * FROM {0} WHERE {1} LIKE '{3}{2}{3}'", 
                Consts.Tables.TBL_Art,
                Consts.Columns.TBL_Art.CodArt,
                EscapeSql(codArt),
                exactMatch ? "" : "%");

            // OrderBy must not be null here. An empty array adds no ORDER BY.
            if (OrderBy.Length > 0)
            {
                sb.AppendFormat("{0}", InsertOrderByParams(OrderBy));
            }
            sb.Append(";");
            return sb.ToString();
        }

        /// <summary>
        /// Produces exactly the same query as GetTBL_Art(codArt, exactMatch, OrderBy).
        /// </summary>
        internal static String GetTBL_Art_Cod(string codArt, bool exactMatch, params String[] OrderBy)
        {
            return GetTBL_Art(codArt, exactMatch, OrderBy);
        }

        internal static String GetTBL_Art_Descr(string descr, bool exactMatch, params String[] OrderBy)
        {
            StringBuilder sb = new StringBuilder();
            // Uses the same matching rules as the code search, applied to Design instead.
            sb.AppendFormat("SELECT * FROM {0} WHERE {1} LIKE '{3}{2}{3}'",
                Consts.Tables.TBL_Art,
                Consts.Columns.TBL_Art.Design,
                EscapeSql(descr),
                exactMatch ? "" : "%");

            if (OrderBy.Length > 0)
            {
                sb.AppendFormat("{0}", InsertOrderByParams(OrderBy));
            }
            sb.Append(";");
            return sb.ToString();

        }

        /// <summary>
        /// Devolve a query que escolhe artigos pelo seguinte parametro
        /// </summary>
        /// <param name="aiArt">AI_Art do artigo a ser pesquisado</param>
        /// <returns></returns>
        internal static String GetTBL_Art(int aiArt)
        {
            return String.Format(
                    "SELECT * FROM {0} WHERE {1}={2};",
                    Consts.Tables.TBL_Art,
                    Consts.Columns.TBL_Art.AI_Art,
                    aiArt
                    );
        }
        /// <summary>
        /// Devolve a query que escolhe os artigos e a respetiva unid logistica usado no frmEstadoRecEV
        /// </summary>
        /// <param name="aiDoc">ai_doc da tbl_docHdr</param>
        /// <returns></returns>
        internal static String GeTBL_ArtANDTBL_RecEV(int aiDoc)
        {
            // R and A are the aliases of TBL_RecEV and TBL_Art. The AI_Doc filter sits in the join
            // condition, which for an INNER JOIN keeps the same rows a WHERE would.
            return String.Format(
                    @"SELECT A.*,R.* FROM {0} R 
                              INNER JOIN {1} A 
                              ON R.{2}=A.{2} 
                              AND R.{3}={4} 
                              ORDER BY {3};",
                              Consts.Tables.TBL_RecEV,
                              Consts.Tables.TBL_Art,
                              Consts.Columns.TBL_Art.AI_Art,
                              Consts.Columns.TBL_RecEV.AI_Doc,
                              aiDoc,
                              Consts.Columns.TBL_Art.CodArt
                              );
        }
        /// <summary>
        /// Devolve a query para ir buscar artigos que tenham unidades logisticas
        /// </summary>
        /// <param name="codUnL">codigo da unidade logistica</param>
        /// <returns></returns>
        internal static String GetTBL_ArtANDTBL_UnL(string codUnL)
        {
            // Only rows whose unit code equals codUnL are joined. Just CodUnL and QtdL come from
            // TBL_UnL, next to all article columns.
            return String.Format(
                    @"SELECT A.*,L.{4},L.{5} FROM {0} A 
                              INNER JOIN {1} L 
                              ON A.{2}=L.{2} 
                              AND L.{4}='{6}'; ",
                              Consts.Tables.TBL_Art,
                              Consts.Tables.TBL_UnL,
                              Consts.Columns.TBL_Art.AI_Art,
                              Consts.Columns.TBL_Art.CodArt,
                              Consts.Columns.TBL_UnL.CodUnL,
                              Consts.Columns.TBL_UnL.QtdL,
                              EscapeSql(codUnL)
                              );
        }
        /// <summary>
        /// Devolve a query que escolhe unidades logisticas em função da chave primária do artigo
        /// </summary>
        /// <param name="aiArt">AI_Art do artigo</param>
        /// <returns></returns>
        internal static String GetTBL_UnL(int aiArt)
        {
            return String.Format(
                    "SELECT * FROM {0} WHERE {1}='{2}';",
                    Consts.Tables.TBL_UnL,
                    Consts.Columns.TBL_Art.AI_Art,
                    aiArt
                    );
        }
        /// <summary>
        /// Devolve a query que escolhe unidades logisticas em função do código da unidade logistica
        /// </summary>
        /// <param name="codUnL">codigo da unidade logistica</param>
        /// <returns></returns>
        internal static String GetTBL_UnL(string codUnL)
        {
            return String.Format(
                    "SELECT * FROM {0} WHERE {1}='{2}';",
                    Consts.Tables.TBL_UnL,
                    Consts.Columns.TBL_UnL.CodUnL,
                    EscapeSql(codUnL)
                    );
        }
        /// <summary>
        /// TblName is pasted unescaped, so it must be a plain table name. The same holds for
        /// colName and IdName in the methods below.
        /// </summary>
        internal static string CountRows(string TblName)
        {
            return String.Format(
                    "SELECT COUNT(*) FROM {0}",
                    TblName
                    );
        }
        internal static string CountRows(string TblName, string colName, bool distinct)
        {
            // With distinct true this gives "COUNT(DISTINCT col)". With false it gives "COUNT(
            // col)", which counts the non-null values of the column.
            return String.Format(
                    "SELECT COUNT({2} {1}) FROM {0}",
                    TblName,
                    colName,
                    distinct ? "DISTINCT" : ""
                    );
        }
        internal static string GetLastIdFromTBL(string tblName, string IdName)
        {
            // Returns one row with a column named ID. MAX over an empty table yields NULL, so the
            // caller has to handle that case.
            return String.Format(
                    "SELECT MAX({0}) AS ID FROM {1};",
                    IdName,
                    tblName
                    );
        }
        /// <summary>
        /// As with MAX, MIN over an empty table yields NULL in the ID column.
        /// </summary>
        internal static String GetMinIdFromTBL(string tblName, string IdName)
        {
            return string.Format(
                    "SELECT MIN({0}) AS ID FROM {1};",
                    IdName,
                    tblName
                    );
        }
        /// <summary>
        /// Devolve uma query para saber se existe algum artigo na tabela TBL_Artigos
        /// </summary>
        /// <returns></returns>
        internal static string ExisteArtigo()
        {
            // The TOP (1) queries are existence checks: one row means present, no row means
            // absent.
            return String.Format("SELECT TOP (1) {1} FROM {0};",
                Consts.Tables.TBL_Art,
                Consts.Columns.TBL_Art.AI_Art);
        }
        /// <summary>
        /// Devolve uma query para saber se existe um artigo na tabela TBL_Artigos com este codigo
        /// </summary>
        /// <param name="codArt">codigo do artigo</param>
        /// <returns></returns>
        internal static string ExisteArtigo(string codArt)
        {
            return String.Format("SELECT TOP (1) {0} FROM {1} WHERE {0}='{2}';",
                Consts.Columns.TBL_Art.CodArt,
                Consts.Tables.TBL_Art,
                EscapeSql(codArt));
        }
        /// <summary>
        /// Devolve uma query para saber se existe um artigo na tabela TBL_Artigos com este AI_Art
        /// </summary>
        /// <param name="aiArt">AI_Art do artigo</param>
        /// <returns></returns>
        internal static String ExisteArtigo(Int32 aiArt)
        {
            return String.Format("SELECT TOP (1) {0} FROM {1} WHERE {0}={2};",
                Consts.Columns.TBL_Art.AI_Art,
                Consts.Tables.TBL_Art,
                aiArt);
        }
        /// <summary>
        /// Devolve uma String com a query para saber se a unidade logistica existe 
        /// </summary>
        /// <param name="codUnL">codigo da unidade logistica</param>
        /// <param name="param">true, se for para passar codUnL como um parametro                     
        /// false se for para incluir codUnL na propria query</param>
        /// <returns>String</returns>
        internal static string ExisteUnL(string codUnL, bool param)
        {
            // With param true, codUnL is not placed in the text, so the caller must bind its value
            // to @p. With false, it is embedded as a quoted, escaped literal.
            return param ?
                String.Format("SELECT TOP (1) {0} FROM {1} WHERE {0}=@p;",
                    Consts.Columns.TBL_UnL.CodUnL,
                    Consts.Tables.TBL_UnL,
                    codUnL)
                    :
                    String.Format("SELECT TOP (1) {0} FROM {1} WHERE {0}='{2}';",
                    Consts.Columns.TBL_UnL.CodUnL,
                    Consts.Tables.TBL_UnL,
                    EscapeSql(codUnL));
        }
        /// <summary>
        /// Devolve uma String com a query para saber se a unidade logistica existe em função do ai_art do pai
        /// </summary>
        /// <param name="ai_Art">AI_Art do artigo pai</param>
        /// <returns></returns>
        internal static String ExisteUnL(int ai_Art)
        {
            return string.Format("SELECT TOP (1) {0} FROM {1} WHERE {2}={3};",
                 Consts.Columns.TBL_UnL.CodUnL,
                 Consts.Tables.TBL_UnL,
                 Consts.Columns.TBL_UnL.AI_Art,
                 ai_Art);
        }
        /// <summary>
        /// Devolve uma query para saber se existem unidades logisticas
        /// </summary>
        /// <returns></returns>
        internal static String ExisteUnL()
        {
            return string.Format("SELECT TOP (1) {0} FROM {1};",
                     Consts.Columns.TBL_UnL.CodUnL,
                     Consts.Tables.TBL_UnL);
        }
        /// <summary>
        /// Devolve uma String com a query para saber o numero de linhas da recolha
        /// </summary>
        /// <param name="aiDoc">chave primaria do documento a ser contado</param>
        /// <returns>String</returns>
        internal static string CountRows__TBLRecEV(int aiDoc)
        {
            return String.Format(
                "SELECT COUNT(*) FROM {0} WHERE {1}={2};",
                Consts.Tables.TBL_RecEV,
                Consts.Columns.TBL_RecEV.AI_Doc,
                aiDoc
                );
        }


        /// <summary>
        /// Devolve uma query para saber se a recolha estao relacionadas com detalhes da recolha
        /// </summary>
        /// <param name="aiRec">chave da recolha</param>
        /// <returns></returns>
        internal static String ExisteRecolhaDetalhe(Int32 aiRec)
        {
            return String.Format("SELECT TOP (1) {0} FROM {1} WHERE {0}={2};",
                Consts.Columns.TBL_DetEV.AI_Rec,
                Consts.Tables.TBL_DetEV,
                aiRec);
        }
        /// <summary>
        /// Devolve uma query para saber se existem detalhes da recolha
        /// </summary>
        /// <returns></returns>
        internal static String ExisteRecolhaDetalhe()
        {
            return String.Format("SELECT TOP (1) {0} FROM {1};",
                Consts.Columns.TBL_DetEV.AI_Rec,
                Consts.Tables.TBL_DetEV);
        }
        /// <summary>
        /// Devolve uma String com a query para saber se a recolha esta vazia
        /// </summary>
        /// <returns>String</returns>
        internal static string ExisteRecolha()
        {
            return String.Format("SELECT TOP (1) {0} FROM {1};",
                Consts.Columns.TBL_RecEV.AI_Art,
                Consts.Tables.TBL_RecEV);
        }
        /// <summary>
        /// Devolve uma String com a query para saber se existem linhas da recolha associadas a este documento
        /// </summary>
        /// <param name="aiDoc">chave do documento</param>
        /// <returns>String</returns>
        internal static String ExisteRecolha(Int32 aiDoc)
        {
            return String.Format(
                "SELECT TOP (1) {0} FROM {1} WHERE {0}={2};",
                Consts.Columns.TBL_RecEV.AI_Doc,
                Consts.Tables.TBL_RecEV,
                aiDoc);
        }
        /// <summary>
        /// Devolve uma String com a query para saber se existe o artigo noutra recolha
        /// </summary>
        /// <param name="aiDoc">id do documento em questão</param>
        /// <param name="aiArt">id do artigo</param>
        /// <returns>string</returns>
        internal static String ExisteEsteArtigoNoutrosDocs(int aiDoc, int aiArt)
        {
            // The document aiDoc itself is excluded, so a row here means the article is collected
            // under some other document.
            return String.Format("SELECT TOP (1) {2} FROM {0} WHERE {1}<>{3} AND {2}={4}",
                Consts.Tables.TBL_RecEV,
                Consts.Columns.TBL_RecEV.AI_Doc,
                Consts.Columns.TBL_RecEV.AI_Art,
                aiDoc, 
                aiArt);
        }
        /// <summary>
        /// Devolve uma query com os AI_Art negativos que serão necessários para poder ser criado este documento
        /// </summary>
        /// <param name="aiDoc">chave do documento</param>
        /// <returns></returns>
        internal static String GetRecEVIrregularAiArts(int aiDoc)
        {
            return string.Format("SELECT {1} FROM {0} WHERE {1} < 0 AND {2}={3};",
                Consts.Tables.TBL_RecEV,
                Consts.Columns.TBL_RecEV.AI_Art,
                Consts.Columns.TBL_RecEV.AI_Doc,
                aiDoc);
        }

        /// <summary>
        /// Devolve a query que escolhe os documentos de um tipo, ordenados pela chave do documento
        /// </summary>
        /// <param name="tpDoc">Tipo de documento</param>
        /// <returns></returns>
        internal static String GetTBL_Doc(short tpDoc)
        {
            // tpDoc is written inside quotes, so it is compared as a text literal. For example,
            // tpDoc 3 gives TpDoc = '3'.
            return string.Format("SELECT * FROM {0} WHERE {1} = '{2}' ORDER BY {3};",
                Consts.Tables.TBL_DocHdr,
                Consts.Columns.TBL_DocHdr.TpDoc,
                tpDoc,
                Consts.Columns.TBL_DocHdr.AI_Doc);
        }
        /// <summary>
        /// Devolve a query que escolhe o documento pela sua chave
        /// </summary>
        /// <param name="aiDoc">chave do documento</param>
        /// <returns></returns>
        internal static String GetTBL_Doc(int aiDoc)
        {
            return String.Format("SELECT * FROM {0} WHERE {1} = {2};",
                Consts.Tables.TBL_DocHdr,
                Consts.Columns.TBL_DocHdr.AI_Doc,
                aiDoc);
        }
        /// <summary>
        /// Devolve a query que escolhe todos os documentos, ordenados pelo tipo de documento
        /// </summary>
        /// <returns></returns>
        internal static String GetTBL_Doc()
        {
            return string.Format("SELECT * FROM {0} ORDER BY {1};",
                Consts.Tables.TBL_DocHdr,
                Consts.Columns.TBL_DocHdr.TpDoc);
        }
        /// <summary>
        /// Devolve uma query para escolher a recolha em função de um documento e de um artigo
        /// </summary>
        /// <param name="aiDoc">Chave do documento</param>
        /// <param name="aiArt">AI_Art do artigo</param>
        /// <returns></returns>
        internal static String GetTBL_RecEV(int aiDoc, int aiArt)
        {
            return String.Format(
                    "SELECT * FROM {0} WHERE {1}={2} AND {3}={4};",
                    Consts.Tables.TBL_RecEV,
                    Consts.Columns.TBL_RecEV.AI_Doc,
                    aiDoc,
                    Consts.Columns.TBL_RecEV.AI_Art,
                    aiArt);
        }

        /// <summary>
        /// Devolve uma query para escolher a recolha em função de um documento 
        /// </summary>
        /// <param name="aiDoc">Chave do documento</param>
        /// <returns></returns>
        internal static String GetTBL_RecEV(int aiDoc)
        {
            return String.Format(
                    "SELECT * FROM {0} WHERE {1}={2};",
                    Consts.Tables.TBL_RecEV,
                    Consts.Columns.TBL_RecEV.AI_Doc,
                    aiDoc);
        }
        /// <summary>
        /// Devolve a query que escolhe os detalhes da recolha
        /// </summary>
        /// <param name="aiRec">chave da recolha</param>
        /// <returns></returns>
        internal static String GetTBL_DetEV(int aiRec)
        {
            return String.Format(
                    "SELECT * FROM {0} WHERE {1}={2};",
                    Consts.Tables.TBL_DetEV,
                    Consts.Columns.TBL_DetEV.AI_Rec,
                    aiRec);
        }
        /// <summary>
        /// Devolve a query que escolhe detalhes da recolha pelo lote
        /// </summary>
        /// <param name="aiRec">chave da recolha</param>
        /// <param name="lote">lote</param>
        /// <returns></returns>
        internal static String GetTBL_DtEV_Lote(int aiRec, string lote)
        {
            return String.Format(
                    "SELECT * FROM {0} WHERE {1}={2} AND {3}='{4}';",
                    Consts.Tables.TBL_DetEV,
                    Consts.Columns.TBL_DetEV.AI_Rec,
                    aiRec,
                    Consts.Columns.TBL_DetEV.Lote,
                    EscapeSql(lote));
        }
        /// <summary>
        /// Devolve a query que escolhe recoleções pelo nr de serie
        /// </summary>
        /// <param name="aiRec">chave do registo da recolha</param>
        /// <param name="nrSerie">Nr de serie</param>
        /// <returns></returns>
        internal static string GetTBL_DtEV_NrSerie(int aiRec, string nrSerie)
        {
            return String.Format(
                    "SELECT * FROM {0} WHERE {1}={2} AND {3}='{4}';",
                    Consts.Tables.TBL_DetEV,
                    Consts.Columns.TBL_DetEV.AI_Rec,
                    aiRec,
                    Consts.Columns.TBL_DetEV.NrSerie,
                    EscapeSql(nrSerie));
        }
        /// <summary>
        /// Searches for the serial number across every AI_Rec, not within a single collection.
        /// </summary>
        internal static string GetTBL_DtEV_NrSerie(string nrSerie)
        {
            return string.Format(
                "SELECT * FROM {0} WHERE {1}='{2}';",
                Consts.Tables.TBL_DetEV,
                Consts.Columns.TBL_DetEV.NrSerie,
                EscapeSql(nrSerie)
                );
        }
        /// <summary>
        /// Devolve a query que escolhe detalhes da recolha podendo ser usado para saber se esta data já foi usada
        /// </summary>
        /// <param name="aiRec">chave da recolha do detalhe</param>
        /// <param name="dtVal">data a pesquisar</param>
        /// <returns></returns>
        internal static String GetTBL_DtEV_DtVal(int aiRec, int dtVal)
        {
            // dtVal is compared as an integer, so it must use the same integer form as the stored
            // DtValid.
            return String.Format(
                    "SELECT * FROM {0} WHERE {1}={2} AND {3}={4};",
                    Consts.Tables.TBL_DetEV,
                    Consts.Columns.TBL_DetEV.AI_Rec,
                    aiRec,
                    Consts.Columns.TBL_DetEV.DtValid,
                    dtVal);
        }

        /// <summary>
        /// Devolve uma query para obter Terceiros numa recolha - ORDERBY nos clientes, fornecedores  ou NIF
        /// </summary>
        /// <param name="tpPesquisa">tipo a pesquisar</param>
        /// <returns></returns>
        public static String GetTBL_TercEV(String tpPesquisa)
        {
            // Always selects the same ten TBL_Terc columns. Only the WHERE and ORDER BY depend on
            // tpPesquisa.
            StringBuilder sb = new StringBuilder(string.Format(
                    "SELECT {0}, {1}, {2}, {3}, {4}, {5}, {6}, {7}, {8}, {9} FROM {10}",
                    Consts.Columns.TBL_Terc.NrCli,
                    Consts.Columns.TBL_Terc.NrFor,
                    Consts.Columns.TBL_Terc.NrFilial,
                    Consts.Columns.TBL_Terc.NrIdFisc,
                    Consts.Columns.TBL_Terc.Nome,
                    Consts.Columns.TBL_Terc.Morada,
                    Consts.Columns.TBL_Terc.Localid,
                    Consts.Columns.TBL_Terc.CPPais,
                    Consts.Columns.TBL_Terc.Telef,
                    Consts.Columns.TBL_Terc.Telemov,
                    Consts.Tables.TBL_Terc));

            // The case labels must match the caller's strings exactly, including the trailing dots
            // and the spelling "Forncec.". Any other value, null included, adds no WHERE, no ORDER
            // BY and no closing semicolon.
            switch (tpPesquisa)
            {
                case "NrClientes":
                case "Clientes":
                    // Rows with NrCli 0 are left out, so only rows carrying a client number are
                    // listed. The supplier case does the same with NrFor.
                    sb.AppendFormat(" WHERE {0} <> 0 ORDER BY {1};",
                                Consts.Columns.TBL_Terc.NrCli, Consts.Columns.TBL_Terc.Nome);
                    break;
                case "NrFornec.":
                case "Forncec.":
                    sb.AppendFormat(" WHERE {0} <> 0 ORDER BY {1};",
                                Consts.Columns.TBL_Terc.NrFor,
                                Consts.Columns.TBL_Terc.Nome);
                    break;
                case "NIF":
                    // NIF applies no filter and lists every row sorted by Nome.
                    sb.AppendFormat(" ORDER BY {0};",
                                Consts.Columns.TBL_Terc.Nome);
                    break;
            }
            return sb.ToString();
        }
        //----------------Inventario da tabela TBL_RecInv ------------------------------//
        /// <summary>
        /// devolve uma query para verificar se existe alguma linha na tabela TBL_RecInv
        /// </summary>
        /// <returns></returns>
        internal static string ExisteInventario()
        {
            return String.Format(
                    "SELECT TOP (1) {0} FROM {1};",
                    Consts.Columns.TBL_RecInv.AI_Inv,
                    Consts.Tables.TBL_RecInv
                    );
        }
        /// <summary>
        /// devolve uma query para verificar se existem linhas na tabela TBL_RecInv em função do nr de inventario
        /// </summary>
        /// <param name="nrInv">Nr de inventario das linhas a verificar</param>
        /// <returns></returns>
        internal static string ExisteInventario(short nrInv)
        {
            return String.Format(
                    "SELECT TOP (1) {0} FROM {1} WHERE {0}={2};",
                    Consts.Columns.TBL_RecInv.NrInv,
                    Consts.Tables.TBL_RecInv,
                    nrInv
                    );
        }
        /// <summary>
        /// Devolve uma query para verificar se existem linhas já contadas no inventario
        /// </summary>
        /// <param name="nrInv">nr do inventario que a ver se existem imbalagens contadas</param>
        /// <returns></returns>
        internal static string ExisteContagem(int nrInv)
        {
            // A row means at least one line of this inventory has NrLinha above zero, that is,
            // counting has started.
            return String.Format(
                    "SELECT TOP (1) {1} FROM {0} WHERE {2}={3} AND {4}>0",
                    Consts.Tables.TBL_RecInv,
                    Consts.Columns.TBL_RecInv.AI_Inv,
                    Consts.Columns.TBL_RecInv.NrInv,
                    nrInv,
                    Consts.Columns.TBL_RecInv.NrLinha
                    );
        }

        //Devolve uma query para verificar se existe algum artigo com a NrLinha NÃO inventariada
        internal static string ExisteLinhasNaoCont(int nrinv)
        {
            // A row means at least one line of this inventory still has NrLinha below zero, that
            // is, is not yet counted.
            return string.Format("SELECT TOP (1) {0} FROM {1} WHERE {0}={2} AND {3}<0;",
                Consts.Columns.TBL_RecInv.NrInv,
                Consts.Tables.TBL_RecInv,
                nrinv,
                Consts.Columns.TBL_RecInv.NrLinha);
        }
        /// <summary>
        /// Devolve uma query para verificar se existe o artigo em algum inventario
        /// </summary>
        /// <param name="aiArt">AI_Art do artigo a obter o inventario</param>
        /// <returns></returns>
        internal static String ArtEmInventariacao(int aiArt)
        {
            // Returns the NrInv of an inventory that holds the article, or no row when none does.
            return String.Format("SELECT TOP (1) {3} FROM {1} WHERE {0}={2}",
                Consts.Columns.TBL_RecInv.AI_Art,
                Consts.Tables.TBL_RecInv,
                aiArt,
                Consts.Columns.TBL_RecInv.NrInv);
        }

        //--------------------------------------------------------------------------------
        //--------Devolvem uma query para uso com a tabela TBL_RecInv ---------------------
        internal static String GetTBL_ArtANDTBL_RecInv(int nrInv, bool ShowInvFields)
        {
            // Both branches pass fields, so the article columns are always A.*. ShowInvFields only
            // decides whether R.* is added. posNrLinha 0 keeps both counted and uncounted lines.
            string[] emptyFields = null;
            string[] fields = { "*" };
            return GetTBL_ArtANDTBL_RecInv(nrInv, 0,
                ShowInvFields ? fields : emptyFields,
                ShowInvFields ? fields : fields,
                null, null, false);
        }
        internal static String GetTBL_ArtANDTBL_RecInv(int nrInv, bool posNrLinha, bool ShowInvFields)
        {
            string[] emptyFields = null;
            string[] fields = { "*" };
            // true returns only counted lines (NrLinha > 0), and false returns only uncounted
            // lines (NrLinha < 0).
            return GetTBL_ArtANDTBL_RecInv(nrInv, posNrLinha ? 1 : -1,
                ShowInvFields ? fields : emptyFields,
                ShowInvFields ? fields : fields,
                null, null, false);
        }
        /// <summary>
        /// Devolve a query que escolhe os artigos e os respetivos inventarios
        /// </summary>
        /// <param name="nrInv">nr do inventario (0 para todos)</param>
        /// <param name="posNrLinha">-1 linhas não contadas, 1 linhas contadas, 0 todas</param>
        /// <param name="InvFields">campos da tabela TBL_RecInv</param>
        /// <param name="ArtFields">campos da tabela TBL_Artigos</param>
        /// <param name="filterfieldname">campo do artigo a filtrar</param>
        /// <param name="filter">valor do filtro</param>
        /// <param name="exactMatch">true se o filtro for exato</param>
        /// <returns></returns>
        internal static String GetTBL_ArtANDTBL_RecInv(int nrInv, int posNrLinha, string[] InvFields, string[] ArtFields, string filterfieldname, string filter, bool exactMatch)
        {
            // nrInv 0 skips the inventory filter. There is no leading space because the final
            // format places spaces around this text.
            string extranrinv = nrInv != 0 ? String.Format("AND R.{0}={1}",
                            Consts.Columns.TBL_RecInv.NrInv,
                            nrInv) : "";

            string extranrlinha = "";
            // Any posNrLinha other than -1 or 1 adds no NrLinha filter.
            switch (posNrLinha)
            {
                case -1:
                    extranrlinha = String.Format(" AND {0}{1}0 ",
                                Consts.Columns.TBL_RecInv.NrLinha,
                                Consts.conLess);
                    break;
                case 1:
                    extranrlinha = String.Format(" AND {0}{1}0 ",
                                Consts.Columns.TBL_RecInv.NrLinha,
                                Consts.conGreater);
                    break;
                default:
                    break;
            }
            StringBuilder sb = new StringBuilder("SELECT ");
            // A non-null field array must hold at least one element, since [0] is read. If both
            // arrays are null, the column list is empty.
            if (ArtFields != null)
            {

                // "*" is recognised only as the first element, and the remaining elements are then
                // ignored.
                if (ArtFields[0] == "*")
                    sb.Append(" A.*");
                else
                {
                    for (int i = 0; i < ArtFields.Length; i++)
                    {
                        if (i == 0)
                            sb.AppendFormat("A.{0}", ArtFields[i]);
                        else
                            sb.AppendFormat(",A.{0}", ArtFields[i]);
                    }
                }
                //Se o parametro filterfieldname for diferente de null então quer dizer que tem que adicionar a query um filtro 
                //com os campos da tabela tbl_Artigos para filtrar a informação da query 
                if (filterfieldname != null && filter != null)
                {
                    // The text filter is added only when ArtFields is non-null, and only for
                    // Design or CodArt. Any other column name is ignored. It is appended to
                    // extranrlinha, so it follows the NrLinha condition.
                    switch (filterfieldname)
                    {
                        case Consts.Columns.TBL_Art.Design:
                            extranrlinha += String.Format(" AND {0} LIKE '{2}{1}{2}'",
                               Consts.Columns.TBL_Art.Design,
                               EscapeSql(filter),
                               exactMatch ? "" : "%");
                            break;
                        case Consts.Columns.TBL_Art.CodArt:
                            extranrlinha += String.Format(" AND {0} LIKE '{2}{1}{2}'",
                               Consts.Columns.TBL_Art.CodArt,
                               EscapeSql(filter),
                               exactMatch ? "" : "%");

                            break;
                        default:
                            break;
                    }

                }
            }

            if (InvFields != null)
            {
                // The first inventory column gets no leading comma only when no article columns
                // come before it.
                if (InvFields[0] == "*")
                {
                    if (ArtFields == null)
                        sb.Append("R.*");
                    else
                        sb.Append(",R.*");
                }
                else
                {
                    for (int i = 0; i < InvFields.Length; i++)
                    {
                        if (ArtFields == null && i == 0)
                            sb.AppendFormat("R.{0}", InvFields[i]);
                        else
                            sb.AppendFormat(",R.{0}", InvFields[i]);
                    }
                }
            }
            // Lines are sorted by NrLinha descending, so counted lines come first, for example 3,
            // 1, -2, -5.
            sb.AppendFormat(" FROM {0} R INNER JOIN {1} A ON R.{2}=A.{3} {4} {5} ORDER BY R.{6} DESC;",
                Consts.Tables.TBL_RecInv,
                Consts.Tables.TBL_Art,
                Consts.Columns.TBL_Art.AI_Art,
                Consts.Columns.TBL_RecInv.AI_Art,
                extranrinv,
                extranrlinha,
                Consts.Columns.TBL_RecInv.NrLinha);
            return sb.ToString();
        }
        /// <summary>
        /// Devolve a query que escolhe todos os inventarios
        /// </summary>
        /// <returns></returns>
        internal static string GetTBL_Inv()
        {
            return string.Format(
                    "SELECT * FROM {0};",
                    Consts.Tables.TBL_RecInv
                    );
        }
        /// <summary>
        /// Devolve uma query para selecionar os inventarios a partir do numero de inventario
        /// </summary>
        /// <param name="nrinv">Nr de inventario a pesquisar</param>
        /// <returns></returns>
        internal static string GetTBL_Inv(short nrinv)
        {
            return string.Format(
                    "SELECT * FROM {0} WHERE {1}={2};",
                    Consts.Tables.TBL_RecInv,
                    Consts.Columns.TBL_RecInv.NrInv,
                    nrinv
                    );
        }

        /// <summary>
        /// Devolve uma query para selecionar os inventarios a partir do numero de inventario
        /// </summary>
        /// <param name="nrinv">Nr de inventario a pesquisar</param>
        /// <param name="estadoContagem">0 - Mostra todas as linhas independente do facto de estarem contadas ou não
        /// 1 - Mostra as linhas já contadas; -1 mostra Apenas as linhas NÃO contadas</param>
        internal static string GetTBL_Inv(short nrinv, int estadoContagem)
        {
            //Default 
            string extranrDtcond = "";
            switch (estadoContagem)
            {
                case -1:
                    extranrDtcond = string.Format(" AND {0}{1}0", Consts.Columns.TBL_RecInv.NrLinha, Consts.conLess);
                    break;
                case 1:
                    extranrDtcond = string.Format(" AND {0}{1}0", Consts.Columns.TBL_RecInv.NrLinha, Consts.conGreater);
                    break;
            }
            // Rows are sorted by Qtd descending. An estadoContagem other than -1 or 1 adds no
            // NrLinha filter.
            return string.Format(
                    "SELECT * FROM {0} WHERE {1}={2}{3} ORDER BY {4} DESC;",
                    Consts.Tables.TBL_RecInv,
                    Consts.Columns.TBL_RecInv.NrInv,
                    nrinv,
                    extranrDtcond,
                    Consts.Columns.TBL_RecInv.Qtd,
                    Consts.Columns.TBL_DtInv.NrDt
                    );
        }

        internal static string CountLinesToSend(short nrinv, int estadoContagem)
        {
            //Default 
            string extranrDtcond = "";
            switch (estadoContagem)
            {
                case -1:
                    extranrDtcond = string.Format(" AND {0}{1}0", Consts.Columns.TBL_RecInv.NrLinha, Consts.conLess);
                    break;
                case 1:
                    extranrDtcond = string.Format(" AND {0}{1}0", Consts.Columns.TBL_RecInv.NrLinha, Consts.conGreater);
                    break;
            }

            // Applies the same sign filter as GetTBL_Inv(nrinv, estadoContagem) but counts the
            // rows instead of returning them.
            return String.Format("SELECT COUNT(*) FROM {0} WHERE {1}={2}{3};",
                Consts.Tables.TBL_RecInv,
                Consts.Columns.TBL_RecInv.NrInv,
                nrinv,
                extranrDtcond);
        }
        /// <summary>
        /// Devolve uma query para obter o valor maximo da coluna colocada como parametro
        /// </summary>
        /// <param name="tblname">nome da tabela</param>
        /// <param name="colname">nome da coluna</param>
        /// <returns></returns>
        internal static string GetTBL_MaxAbsNrLinha(string tblname, string colname)
        {
            // ABS lets the maximum ignore the sign of the line number. For example, values 4 and
            // -7 give 7.
            return string.Format("SELECT MAX(ABS({1})) FROM {0}", tblname, colname);
        }
        /// <summary>
        /// Devolve uma query para obter a lista dos de identificação dos inventarios
        /// </summary>
        /// <returns>query deve retornar a coluna NrInv</returns>
        internal static string GetTBL_ListaInvent()
        {
            // Returns one row per inventory number present in TBL_RecInv.
            return string.Format("SELECT DISTINCT {0} FROM {1}", Consts.Columns.TBL_RecInv.NrInv, Consts.Tables.TBL_RecInv);
        }
        /// <summary>
        /// Devolve a query que escolhe o inventario em função do nr do inventario e do ai_art
        /// </summary>
        /// <param name="nrinv">nr do inventario</param>
        /// <param name="aiArt">AI_Art do artigo</param>
        /// <returns></returns>
        internal static string GetTBL_RecInv(short nrinv, int aiArt)
        {
            return String.Format(
                    "SELECT * FROM {0} WHERE {1}={2} AND {3}={4};",
                    Consts.Tables.TBL_RecInv,
                    Consts.Columns.TBL_RecInv.NrInv,
                    nrinv,
                    Consts.Columns.TBL_RecInv.AI_Art,
                    aiArt);
        }
        /// <summary>
        /// Devolve uma String com a query para saber o numero de linhas do inventario
        /// </summary>
        /// <param name="nrInv">nr do inventario a ser contado</param>
        /// <returns>String</returns>
        internal static string CountRows__TBLRecInv(int nrInv)
        {
            return String.Format(
                "SELECT COUNT(*) FROM {0} WHERE {1}={2};",
                Consts.Tables.TBL_RecInv,
                Consts.Columns.TBL_RecInv.NrInv,
                nrInv
                );
        }
        /// <summary>
        /// Devolve uma query com os AI_Art negativos que serão necessários para poder ser criado este inventario
        /// </summary>
        /// <param name="nrInv">nr do inventario</param>
        /// <returns></returns>
        internal static String GetRecInvIrregularAiArts(int nrInv)
        {
            return string.Format("SELECT {1} FROM {0} WHERE {1} < 0 AND {2}={3};",
                Consts.Tables.TBL_RecInv,
                Consts.Columns.TBL_RecInv.AI_Art,
                Consts.Columns.TBL_RecInv.NrInv,
                nrInv);
        }
        //----------------------------------------------------------------------------------
        //------Devolvem uma query para uso com a tabela TBL_DtInv -------------------------
        internal static string GetTBL_DtInv()
        {
            return String.Format(
                "SELECT * FROM {0};",
                Consts.Tables.TBL_DtInv
                );
        }
        internal static string GetTBL_DtInv(int ai_inv, int estadoContagem)
        {
            //Default 
            string extranrDtcond = "";
            switch (estadoContagem)
            {
                case -1:
                    extranrDtcond = string.Format(" AND {0}{1}0", Consts.Columns.TBL_DtInv.NrDt, Consts.conLess);
                    break;
                case 1:
                    extranrDtcond = string.Format(" AND {0}{1}0", Consts.Columns.TBL_DtInv.NrDt, Consts.conGreater);
                    break;
            }
            // Filters on the sign of NrDt the same way the TBL_RecInv queries filter on NrLinha.
            // Other estadoContagem values add no filter.
            return string.Format(
                        "SELECT * FROM {0} WHERE {1}={2}{3} ORDER BY {4} DESC;",
                        Consts.Tables.TBL_DtInv,
                        Consts.Columns.TBL_DtInv.AI_Inv,
                        ai_inv,
                        extranrDtcond,
                        Consts.Columns.TBL_RecInv.Qtd,
                        Consts.Columns.TBL_DtInv.NrDt
                        );
        }

        /// <summary>
        /// Lote is compared with =, so it must match exactly. The same holds for NrSerie in the
        /// next method.
        /// </summary>
        internal static string GetTBL_DtInv_Lote(int ai_inv, string lote)
        {
            return string.Format(
                    "SELECT * FROM {0} WHERE {1}={2} AND {3}='{4}';",
                    Consts.Tables.TBL_DtInv,
                    Consts.Columns.TBL_DtInv.AI_Inv,
                    ai_inv,
                    Consts.Columns.TBL_DtInv.Lote,
                    EscapeSql(lote)
                    );
        }

        internal static string GetTBL_DtInv_NrSerie(int ai_inv, string nrSerie)
        {
            return string.Format(
                    "SELECT * FROM {0} WHERE {1}={2} AND {3}='{4}';",
                    Consts.Tables.TBL_DtInv,
                    Consts.Columns.TBL_DtInv.AI_Inv,
                    ai_inv,
                    Consts.Columns.TBL_DtInv.NrSerie,
                    EscapeSql(nrSerie)
                    );
        }
        internal static string GetTBL_DtInv_DtVal(int ai_inv, int dtVal)
        {
            return string.Format(
                    "SELECT * FROM {0} WHERE {1}={2} AND {3}={4};",
                    Consts.Tables.TBL_DtInv,
                    Consts.Columns.TBL_DtInv.AI_Inv,
                    ai_inv,
                    Consts.Columns.TBL_DtInv.DtVal,
                    dtVal
                    );
        }
        //--------------------------------------------------------------------------
        //----Obter fB_Inv MIN e maxAI_inv para prprcurar as embalagens NÃO contadas
        internal static string GetTBL_RecInvMinMaxAI_Inv(int nrInv)
        {
            // Returns one row with the lowest and highest AI_Inv of the inventory, which suits the
            // BETWEEN range of UPDATE_Queries.ResetDtInv(minAi_inv, maxAi_inv, ...). Both values
            // are NULL when the inventory has no lines.
            return string.Format("SELECT MIN({1}), MAX({1}) FROM {0} WHERE {2}={3};",
                Consts.Tables.TBL_RecInv,
                Consts.Columns.TBL_RecInv.AI_Inv,
                Consts.Columns.TBL_RecInv.NrInv,
                nrInv);
        }
    }
}
