/*
 * Describes a table's columns as SQL definition text and SqlCeParameter objects, looked up by
 * index or by name.
 */
using System.Data.SqlServerCe;

namespace RALTAREL.BD.TBL
{
    public interface IColumn
    {
        string GetDescription(int column);
        SqlCeParameter GetSqlParameter(string columnName);
        SqlCeParameter GetSqlParameter(int column);
    }
}
