using System;

namespace RALTAREL
{
/// <summary>
/// Delegate que serve de representação de Status
/// </summary>
public delegate void ProgressBarStatus(int val, params string[] infoStatus);
}
