using System;

namespace RALTAREL
{
    /// <summary>
    /// ProgressBarStatus
    /// </summary>
    public delegate void ProgressBarStatus(Int32 val, params string[] infoStatus);
}
