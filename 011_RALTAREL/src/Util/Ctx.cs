namespace RALTAREL.Util
{
	/// <summary>
	/// Contexto de utilização de um ecrã
	/// </summary>
	public enum Ctx : short
	{
		/// <summary/>
		None = -1,
		/// <summary/>
		View = 0,
		/// <summary/>
		New,
		/// <summary/>
		Edit,
		/// <summary/>
		Sel,
		/// <summary/>
		Pick,
		/// <summary/>
		Default,
	}
}
