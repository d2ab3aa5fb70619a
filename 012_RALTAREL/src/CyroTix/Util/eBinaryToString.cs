using System;

namespace CyroTix.Util
{
    #region Enums

    /// <summary>
    /// Enum of byte encode schemas
    /// </summary>
    public enum eBinaryToString : short { Binary=0, Base64W = 1, Base64 = 2, Base62=3, AlfaNum=4, HexaHig=5, HexaLow = 6 };
    #endregion
}
