/*
 * Reads and deletes DMusic rows through DBHelper and keeps no state.
 */
using System;
using System.Data;
using EvreTix.Common;

namespace EvreTix.BLL
{
    /// <summary>
    /// 背景音乐
    /// </summary>
    public class B_DMusic
    {
        public DataTable Select_All()
        {
            // Newest rows come first, ordered by AddTime descending.
            return DBHelper.ExecuteTable("SELECT * FROM DMusic ORDER BY AddTime DESC");
        }
        public void DeleteByGroupID(int id)
        {
            // Deletes every row whose GroupID equals id; no match deletes nothing.
            DBHelper.ExecuteNonQuery("DELETE FROM DMusic WHERE GroupID = @p0", id);
        }
    }
}
