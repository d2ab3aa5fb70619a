/*
 * Message codes grouped by the screen or component that raises them. Each enum is numbered
 * explicitly from 0, so different enums share numbers and a code only has meaning together with
 * its enum type.
 */
namespace TI_PDA.InfoMsgs
{
    public enum BDGest_MsgsCode : ushort
    {
        FileExist = 0,
        FileNotExist = 1,
        BDFileCriateE = 2,
        DeletingFileE = 3,
        ConnectToBDE = 4,
    }

    public enum Form_DocArmz_MsgsCode : ushort
    {
        InvalidDoc = 0,
    }

    public enum Form_EditaDoc_MsgsCode : ushort
    {
        DocDeleted = 0,
        DeleteDoc = 1,
        SendRec = 2,
        DeleteDocE = 3,
    }

    public enum Form_InfoDoc_MsgsCode : ushort
    {
        ConnectToBDE = 0,
        DocRefreshed = 1,
        DocEmpty = 2,
    }
}
