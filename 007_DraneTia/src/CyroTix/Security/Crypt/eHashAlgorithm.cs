namespace CyroTix.Security.Crypt
{
  #region eHashAlgorithm
  /// <summary>Algoritmos de hash disponíveis</summary>
  public enum eHashAlgorithm : short
  {
    /// <summary>
    /// Explicit values; a stored or sent choice depends on them staying fixed.
    /// </summary>
    SHA1 = 0,   // Algoritmo SHA1
    MD5 = 1,    // Algoritmo MD5
  }
  #endregion
}
