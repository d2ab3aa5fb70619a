/*
 * Kinds of text box edit event, with fixed values: Delete 0, Nothing 1, Insertion 2, Update 3.
 */
namespace TI_PDA.TI_Grid
{
    public enum TxtBoxEvtType : ushort
    {
        Delete = 0,
        Nothing = 1,
        Insertion = 2,
        Update = 3,
    }
}
