namespace TI_PDA.Error
{
  /// <summary> Interface que expõe a última mensagem e código de erro </summary>
  public interface IError
  {
    /// <summary>
    /// Last error message and code from the most recent failing operation.
    /// </summary>
    string ErrMsg { get; }
    int ErrCode { get; }
  }
}
