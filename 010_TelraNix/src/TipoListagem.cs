namespace TelraNix
{
	/// <summary>
	/// How receipts are selected: open ones, paid ones, or all of them. The other names are the
	/// same selections as the callers name them: all of them is the summary by document type
	/// (portodocs, Simplificado), the paid ones the settled entries of the day (regularizados, Normal).
	/// </summary>
	public enum TipoListagem
	{
		EmAberto,
		Pagos,
		Todos,
		pendentes = EmAberto,
		ListagemDocsEmAberto = EmAberto,
		regularizados = Pagos,
		Normal = Pagos,
		portodocs = Todos,
		Simplificado = Todos
	}
}
