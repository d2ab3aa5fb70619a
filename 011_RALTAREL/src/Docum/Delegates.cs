using System;

namespace RALTAREL.Docum
{
	/// <summary>
	/// Delegate para mostrar um erro
	/// </summary>
	public delegate void ShowErr(string info);

	/// <summary>
	/// Delegate para mostrar uma informação
	/// </summary>
	public delegate void ShowInfo(string info);

	/// <summary>
	/// Delegate para uma pergunta de resposta sim/não
	/// </summary>
	public delegate bool YesAnswer(string quest);
}
