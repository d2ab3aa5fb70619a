namespace TI_PDA.Xml
{
    /// <summary>
    /// Define a capacidade e os Requerimentos
    /// do Mobile ao executar seu Trabalho.
    /// </summary>
    public enum CmdRequest : short
    {
        /// <summary>
        /// None takes value 0, so an unset or default CmdRequest means no request. Every member
        /// after it has an implicit value that counts up from here.
        /// </summary>
        None,
        /// <summary>
        /// Values are implicit and follow declaration order. The trailing numbers record them, and
        /// device and server exchange requests by these numbers. Inserting or reordering a member
        /// shifts every later code, so both sides must change together.
        /// </summary>
        SalesSendSkuList,               // 1 Sincroniza o Catalogo de Artigos         <-+ 
        SalesSendTabCPag,               // 2 Sincroniza o Catalogo de Condições Pagto <-+
        SalesSendTabMExp,               // 3 Sincroniza o Catalogo de Mot de Expedição<-+
        SalesSendTabMPag,               // 4 Sincroniza o Catalogo de Modo Pagamento  <-+
        SalesSendTerList,               // 5 Sincroniza o Catalogo de Clientes        <-+
        SalesSendListDoc,               // 6 Estabelecer a lista de Docs para sincr
        SalesGetListDoc,                // 7 Executar Documentos e Inventario do PDA
        SalesSendLastSign,              // 8 Atualiza ultima assinatura do documento fechado
        SalesSendMatDscnt,              // 9
        SalesSendNegccAC,               // 10
        DocFchDocInsert,                // 11
        DocFchDocDelete,                // 12
        SalesSendListCC,                // 13
        CtaLanCCUpdate,                 // 14
        DocFchSetImage,                 // 15 Insere uma imagem no documento
        SalesSendTabCDUs,               // 16
        SalesSendTabEnumDiv,            // 17
        SendTabTipoSituacao,            // 18
        SendVersaoBelsaVia,              // 19
        SalesSendRemoteQry,             // 20 Envia uma consulta remota pra conexão com o serviço
        SalesSendSkuGroupList,          // 21 Catalogo de SKU Group
        SalesCreateCliente,             // 22 Cria Cliente
        SalesConsolidacaoDoc,           // 23 Faz a consolidação de Doc na memoria
        SalesConsolidacaoDocCC,         // 24 Faz a consolidação das CC do Doc na memoria
        SalesInventarioToDoc,           // 25 Fecha Inventario pra DocFch transformando em documento
        SalesCleanInventToDoc,          // 26 Limpa os documentos de Inventario na DocFch
        SalesGetTpDocFlag,              // 27 Verifica se existe um Doc especifico q deve abrir
        SalesSendSkuStock,              // 28 Envio do Stock de artigos
        SalesSyncListaClientes,         // 29
        SalesGetATCodTransporte,        // 30
        SalesSendLogNotificacoes,       // 31
        SalesRegisterMobileDev,         // 32 Efetua o Sincronismo do gerenciamento de IMEI Devices
        SalesGetMobileDevCfgs,          // 33 

        /// <summary>
        /// This member is 34 only because it comes after SalesGetMobileDevCfgs. The blank lines
        /// around it do not affect numbering.
        /// </summary>
        SalesSendTabFormulaMovimentacao,// 34

        /// <summary>
        /// New requests belong after this member so that existing codes keep their values. The
        /// stored type is short, so values must stay within its range.
        /// </summary>
        ArtConnRegisterMobileDev,       // 35 Envia o registro do Mobile na tbDevicesInfos - ART-Conn
    }

}
