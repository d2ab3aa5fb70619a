namespace RALTAREL.Util
{
    /// <summary>
    /// Enum identificativo da acção actual Ctx
    /// </summary>
    public enum Ctx : short
    { 
        /// <summary>
        /// Nenhum
        /// </summary>
        None = -1, 

        /// <summary>
        /// Visualiza
        /// </summary>
        View = 0, 

        /// <summary>
        /// Novo
        /// </summary>
        New = 1, 

        /// <summary>
        /// Edita
        /// </summary>
        Edit = 2, 

        /// <summary>
        /// Selecciona
        /// </summary>
        Sel = 3,

        /// <summary>
        /// Colhe
        /// </summary>
        Pick = 4,

        /// <summary>
        /// Padrão
        /// </summary>
        Default = 5,

        // Nomes usados pelos ecrãs (013) para os mesmos contextos.
        undefined = None,
        Visualizar = View, Ro = View,
        Add = New, Create = New, Criar = New, Incluindo = New, INSERCAO = New, Insert = New, Inserir = New,
        Modify = Edit, Editar = Edit, Alterando = Edit, Atualizar = Edit, ACTUALIZACAO = Edit, Upd = Edit, Update = Edit,
        /// <summary>
        /// Registo já gravado (passa a Actualizar).
        /// </summary>
        Reg = Edit,
        Listar = Sel,

        /// <summary>
        /// Dados da tabela / terceiros / encomendas do terceiro / agrupamentos de entrada e de conferência.
        /// </summary>
        TableData = 6,
        Terceiros = 7, TERCEIRO = Terceiros,
        MinhasEncomendas = 8,
        IN = New,
        CO = Edit,

        /// <summary>
        /// Bits: lista de tabela, e tabela com definição configurada.
        /// </summary>
        Tbl = 0x10,
        TblDefConfigured = 0x20
    };
}
