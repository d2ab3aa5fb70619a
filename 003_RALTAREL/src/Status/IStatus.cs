namespace RALTAREL.Status
{
    /// <summary>
    /// Reports status codes and their messages for a library.
    /// </summary>
    public interface IStatus
    {
        string GetStatusMessage(int code);

        /// <summary>
        /// 라이브러리에서 온 마지막 오류 스트링사
        /// </summary>
        string GetLastStatusMessage();
        /// <summary>
        /// This returns the code that matches GetLastStatusMessage.
        /// </summary>
        int GetLastStatus();
    }
}
