namespace RALTAREL.Docum
{
	/// <summary>
	/// Modos de eliminação de documentos
	/// </summary>
	public enum DeleteMode : int
	{
		/// <summary/>
		Normal = 0,
		/// <summary/>
		TransfDe,
		/// <summary/>
		Virtual,
		/// <summary/>
		AllRecWithRegForcadaTotal,
		/// <summary/>
		ByUser,
	}
}
