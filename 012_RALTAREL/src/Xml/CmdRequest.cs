namespace RALTAREL.Xml
{
    /// <summary>
    /// contantes representando os pedidos
    /// </summary>
    public enum CmdRequest : short
    {
        /// <summary>
        /// nenhum
        /// </summary>
        None = 0,

        /// <summary>
        /// pede a lista de produtos
        /// </summary>
        SalesSendSkuList = 1,
        
        /// <summary>
        /// pede a tabela principal TABCPag
        /// </summary>
        SalesSendTabCPag = 2,
        
        /// <summary>
        /// pede tabela principal TABMExp
        /// </summary>
        SalesSendTabMExp = 3,
        
        /// <summary>
        /// pede a tabela principal TABMpag
        /// </summary>
        SalesSendTabMPag = 4,
        
        /// <summary>
        /// pede a lista simplificada de terceiros
        /// </summary>
        SalesSendTerList = 5,
        
        /// <summary>
        /// pede o envio dos documentos pendentes digitalizados
        /// </summary>
        SalesSendEncPend = 6,
        
        /// <summary>
        /// pede a lista de documentos
        /// </summary>
        SalesSendListDoc = 7,
        
        /// <summary>
        /// pede a actualização da lista de documentos
        /// </summary>
        SalesGetListDoc = 8,
        
        /// <summary>
        /// pede o envio da tabela de alterações de assinaturas de documentos feitas no PDA
        /// </summary>
        SalesSendLastSign = 9,
        
        /// <summary>
        /// pede a lista de descontos nos artigos 3 campos
        /// </summary>
        SalesSendMatDscnt = 10,
        
        /// <summary>
        /// pede a lista de condições comerciasl 
        /// </summary>
        SalesSendNegccAC = 11,
        
        /// <summary>
        /// pede a inserção dos dados de um documento na Conn 
        /// </summary>
        DocFchDocInsert = 12,
        
        /// <summary>
        /// pede a lista de centros de custos
        /// </summary>
        SalesSendListCC = 13,

        /// <summary>
        /// envia a tabela do relacionamento entre lançamentos e centros de custos
        /// </summary>
        CtaLanCCUpdate = 14,

        /// <summary>
        /// envia o documento digitalizado via Http
        /// </summary>
        DocFchSetImage = 15,

        /// <summary>
        /// envia a tabela temporária para obter as casas decimais
        /// </summary>
        SalesSendTabCDUs = 16,

        /// <summary>
        /// envia a tabela dos enum divisão
        /// </summary>
        SalesSendTabEnumDiv = 17,

        /// <summary>
        /// envia a tabela dos tipos de situações
        /// </summary>
        SalesSendTabTipoSituacao = 18,

        /// <summary>
        /// envia a versão de ficheiro XML da tabela K_SOftware
        /// </summary>
        SendVersaoBelsaVia = 19,

        /// <summary>
        /// Envia a tabela dos tipos de motivos para registo de terceiro.
        /// </summary>
        SalesSendTabMotReg = 20,

        /// <summary>
        /// Força a validação de um documento feita de forma remota
        /// </summary>
        DocFchDocForceR = 21,

        /// <summary>
        /// Obtem a versão do ficheiro da base de dados
        /// </summary>
        SalesSendVersaoBelsaVia = 22,

        /// <summary>
        /// Envia a lista de pick a receber enviando a data da mesma para actualização.
        /// </summary>
        PickingRecvPickList = 23,

        /// <summary>
        /// Envia o pedido para regitar o dispositivo no MelsaTo; na app é usado como "Pedido de Registo de Dispositivo"
        /// </summary>
        SalesRegisterMobileDev = 24,

        /// <summary>
        /// Requisita configuração do terminal no Router. (via Http, os restantes via Socket)
        /// O Build anterior não enviava a tabela de Mov.
        /// </summary>
        SalesGetMobileDevCfgs = 25,

        /// <summary>
        /// envia a formula para verificação de se existem parâmetros automáticos a aplicar no movimento de stocks
        /// </summary>
        SalesSendTabFormulaMovimentacao = 26,

        /// <summary>
        /// envia os dispositivos moveis no MelsaTo na aplicação de Inventario Via Belsavia
        /// </summary>
        ArtConnRegisterMobileDev = 27,

        // Nomes usados pelas aplicações (013, 008, 009) para os mesmos pedidos.
        Artigo = SalesSendSkuList,
        Terceiro = SalesSendTerList,
        FormPag = SalesSendTabMPag,
        CondPag = SalesSendTabCPag,
        ModoExp = SalesSendTabMExp,
        ModoRFor = SalesSendTabMotReg,
        /// <summary>
        /// pede os documentos indicados (DocID)
        /// </summary>
        Documento = SalesSendListDoc,
        /// <summary>
        /// documento com registo de encomenda
        /// </summary>
        DocRegEncomenda = DocFchDocInsert,
        /// <summary>
        /// picking do documento
        /// </summary>
        DocumentoSend = PickingRecvPickList,
        DocRegularForSend = DocFchDocForceR,
        BelsaViaNrVersao = SalesSendVersaoBelsaVia, GetVersao = SalesSendVersaoBelsaVia, GetVersion = SalesSendVersaoBelsaVia,
        /// <summary>
        /// registo do dispositivo com o servidor na versão 8200000 ou superior
        /// </summary>
        DevRegister = ArtConnRegisterMobileDev, Register = ArtConnRegisterMobileDev,
        PDANewRegister = SalesRegisterMobileDev, DevRegister_2 = SalesRegisterMobileDev, DeviceRegister = SalesRegisterMobileDev,
    }
}
