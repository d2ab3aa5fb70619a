/*
 * Message codes for the grid base. InvalidIdx is the only one and has the value 0.
 */
namespace TI_PDA.InfoMsgs
{
    public enum Mngnt_Grid_Base_MsgsCode : ushort
    {
        InvalidIdx
    }
 }
