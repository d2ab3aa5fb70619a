using System.Data.Common;

namespace TI_PDA.Conn
{
  #region eLogModes
  public enum eLogModes : short
  {
    Normal, Debug, Test,
  };
  #endregion

  #region eLoginAlg
  /// <summary>Algoritmos para conexões</summary>
  public enum eLoginAlg : short
  {
    /// <summary>
    /// The first two members line up with eHashAlgorithm, SHA1 = 0 and MD5 = 1.
    /// </summary>
    SHA1 = 0, MD5,
    SHA1PRE, MD5PRE,
    /// <summary>Algoritmo de ligação BelsaVia</summary>
    BelsaVia,
    /// <summary>Algoritmo de ligação BelsaVia SHA1 Prefixado</summary>
    BelsaViaSHA1PRE
  };
  #endregion
}
