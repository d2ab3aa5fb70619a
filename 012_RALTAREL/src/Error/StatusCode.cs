namespace RALTAREL.Error
{
    /// <summary>
    /// Códigos de acesso à base de dados
    /// </summary>
    public enum DBStatus : int
    {
        /// <summary>
        /// Qualquer exceção desconhecida devolve EXCEPTION.
        /// </summary>
        EXCEPTION = -10000,

        /// <summary>
        /// Detectado caminho da Base de Dados NULL 
        /// </summary>
        NULL_PATH = -9999,

        /// <summary>
        /// Caminho inválido por conter caracteres inválidos 
        /// (especialmente o ponto "." que é o extesion separator character)
        /// </summary>
        INVALID_PATH_CHARACTER = -9998,

        /// <summary>
        /// O caminho para a Base de Dados não é válido porque os diretórios em uso são inválidos 
        /// ou não existem.
        /// </summary>
        DB_NOT_EXIST = -9997,

        /// <summary>
        /// Já existe uma Base de Dados com este nome/caminho
        /// </summary>
        DB_EXIST = -9996,

        /// <summary>
        /// Sucesso ao executar a operação pedida.
        /// </summary>
        OK = 0
    }

    /// <summary>
    /// Códigos de acesso ao Http.
    /// </summary>
    public enum HttpStatus : int
    {
        /// <summary>
        /// Qualquer exceção desconhecida devolve EXCEPTION.
        /// </summary>
        EXCEPTION = -10000,

        /// <summary>
        /// Está a tentar usar uma aplicação sincronizada em modo debug
        /// </summary>
        ISDEBUG = -9999,

        /// <summary>
        /// A requisição de upload do ficheiro não possui o Header Content-Length
        /// </summary>
        NO_CONTENT_LENGTH = -9998,

        /// <summary>
        /// Sucesso ao executar a operação pedida.
        /// </summary>
        OK = 0
    }

    /// <summary>
    /// Códigos de acesso ao TableSet.
    /// </summary>
    public enum TableSetStatus : int
    {
        /// <summary>
        /// Qualquer exceção desconhecida devolve EXCEPTION.
        /// </summary>
        EXCEPTION = -10000,

        /// <summary>
        /// Erro ao tentar apagar um lançamento com documento associado.
        /// Tem que usar a classe mais apropriada
        /// </summary>
        LANC_CANNOTDELETE_TRANSFDOC = -9999,

        /// <summary>
        /// Password erradas durante o Login
        /// </summary>
        USER_WORNG_PWD = -9998,

        /// <summary>
        /// Utilizador desconhecido durante o Login
        /// </summary>
        USER_UNKNOWN_USER = -9997,

        /// <summary>
        /// Password vazias usada durante a criação de utilizador
        /// </summary>
        USER_EMPTY_PWD = -9996,

        /// <summary>
        /// Password original e a confirmação não coincidirem
        /// durante durante a criação de utilizador
        /// ou durante a sua actualização
        /// </summary>
        USER_PWD_DOESNOTMATCH = -9995,

        /// <summary>
        /// Password com valores null durante a criação de utilizador
        /// </summary>
        USER_PWD_CANNOTBENULL = -9994,

        /// <summary>
        /// Nome do utilizador com valores null durante a criação de utilizador
        /// </summary>
        USER_USERNAME_CANNOTBENULL = -9993,

        /// <summary>
        /// Utilizador original e a confirmação não coincidirem
        /// durante durante a criação de utilizador
        /// </summary>
        USER_USERNAMESDOESNOTMATCH = -9992,

        /// <summary>
        /// Já existe um utilizador com o nome indicado
        /// durante a criação de utilizador
        /// </summary>
        USER_USRNAMEALREADYEXIST = -9991,

        /// <summary>
        /// Algum dado inserido não é válido
        /// </summary>
        USER_INVALID_DATA = -9990,

        /// <summary>
        /// Não tem privilégios para criar utilizadores.
        /// </summary>
        USER_CANNOTCREATEUSERS = -9989,

        /// <summary>
        /// Está a tentar apagar o Administrador do sistema.
        /// </summary>
        USER_CANNOTDELETE_ADMIN = -9988,

        /// <summary>
        /// O Terceiro não possui NIF.
        /// </summary>
        TERCEIRO_NO_NIF = -9987,
        
        /// <summary>
        /// Já exite um Terceiro com o NIF em uso.
        /// </summary>
        TERCEIRO_DUPLICATED_NIF = -9986,

        /// <summary>
        /// Sucesso ao executar a operação pedida.
        /// </summary>
        OK = 0
    }

    /// <summary>
    /// Códigos de acesso a um TableXXXX.
    /// </summary>
    public enum RecordStatus : int
    {
        /// <summary>
        /// Qualquer exceção desconhecida devolve EXCEPTION.
        /// </summary>
        EXCEPTION = -10000,

        /// <summary>
        /// Sucesso ao executar a operação pedida.
        /// </summary>
        OK = 0
    }

    /// <summary>
    /// CÓdigos de acesso a um TableXXXXSet.
    /// </summary>
    public enum RecordSetStatus : int
    {
        /// <summary>
        /// Qualquer exceção desconhecida devolve EXCEPTION.
        /// </summary>
        EXCEPTION = -10000,

        /// <summary>
        /// Sucesso ao executar a operação pedida.
        /// </summary>
        OK = 0
    }

    /// <summary>
    /// Códigos de acesso a um XML.
    /// </summary>
    public enum XmlStatus : int
    {
        /// <summary>
        /// Qualquer exceção desconhecida devolve EXCEPTION.
        /// </summary>
        EXCEPTION = -10000,

        /// <summary>
        /// Especificações XML não encontradas
        /// </summary>
        INCOMPLETE_FILE = -9999,

        /// <summary>
        /// Não existe tag raiz no XML
        /// </summary>
        NO_ROOT = -9998,

        /// <summary>
        /// Lista de documentos vazia
        /// </summary>
        EMPTY_DOC_LIST = -9997,

        /// <summary>
        /// Formato do pedido de documento inválido
        /// </summary>
        INVALID_REQUEST_DOC_FORMAT = -9996,

        /// <summary>
        /// Sucesso ao executar a operação pedida.
        /// </summary>
        OK = 0,

        /// <summary>
        /// Resposta XML com informação para lançar num MessageBox
        /// </summary>
        INFO = 1,

        /// <summary>
        /// Resposta XML sem artigos para gravar localmente
        /// </summary>
        NO_ART_TO_UPDATE = 2,

        /// <summary>
        /// Resposta XML sem terceiros para gravar localmente
        /// </summary>
        NO_TERC_TO_UPDATE = 3,

        /// <summary>
        /// Resposta XML sem documentos para gravar localmente
        /// </summary>
        NO_DOCUMENT = 4
    }
}
