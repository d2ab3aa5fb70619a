/*
 * Maps an index number to that index's name for a table.
 */
namespace RALTAREL.BD.TBL
{
    public interface ITableIndex
    {
        string GetIndexName(int index);
    }
}
