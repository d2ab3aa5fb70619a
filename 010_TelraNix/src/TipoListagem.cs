namespace TelraNix
{
	/// <summary>
	/// How receipts are selected: open ones, paid ones, or all of them.
	/// </summary>
	public enum TipoListagem
	{
		EmAberto,
		Pagos,
		Todos,
		// Modos da listagem de recibos do movimento diário (DraneTia)
		Normal,
		Simplificado
	}
}
