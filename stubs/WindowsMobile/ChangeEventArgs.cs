// Stand-in for Microsoft.WindowsMobile.Status: the event arguments of a system state change
// (the only type the code names). No state changes are raised here.
using System;

namespace Microsoft.WindowsMobile.Status
{
    public class ChangeEventArgs : EventArgs
    {
    }
}
