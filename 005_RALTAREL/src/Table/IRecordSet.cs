/*
 * Contract for cursor-style access to table rows: navigation, key lookup, edits and key ranges,
 * with the current row exposed as Record.
 */
namespace RALTAREL.Table
{
    public interface IRecordSet
    {
        IRecord Record { get; }


        bool GetFirst();
        bool GetNext();
        bool GetLast();
        bool Get(params object[] keyval);


        bool Delete(int mode);
        bool Insert();
        bool Update();

        void SetKey(int keyEnum, object[] start, object[] end);
    }
}
