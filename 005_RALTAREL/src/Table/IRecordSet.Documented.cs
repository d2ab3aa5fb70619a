using System.Linq;

namespace RALTAREL.Table
{
    /// <summary>
    /// Recordset interface
    /// </summary>
    public interface IRecordSet
    {
        /// <summary>
        /// Selects the first record from a given table
        /// </summary>
        /// <returns>true if success, false othewise</returns>
        bool GetFirst();
        /// <summary>
        /// Selets the next record from a given table
        /// </summary>
        /// <returns>true if success, false othewise</returns>
        bool GetNext();
        /// <summary>
        /// Selets the last record from a given table
        /// </summary>
        /// <returns>true if success, false othewise</returns>
        bool GetLast();
        /// <summary>
        /// Deletes the current record from database
        /// </summary>
        /// <param name="mode">deleting mode</param>
        /// <returns>true if success, false othewise</returns>
        bool Delete(int mode);
        /// <summary>
        /// Inserts a new record
        /// </summary>
        /// <returns>true if success, false othewise</returns>
        bool Insert();
        /// <summary>
        /// Updates the current record in database
        /// </summary>
        /// <returns>true if success, false othewise</returns>
        bool Update();
    }
}
