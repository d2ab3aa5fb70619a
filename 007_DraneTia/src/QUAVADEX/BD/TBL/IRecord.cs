namespace QUAVADEX.BD.TBL
{
    /// <summary>
    /// Marca as classes Record que dão acesso tipado a uma linha de tabela.
    /// </summary>
    public interface IRecord
    {
    }
}
