/*
 * Reads and deletes DPanoramic rows through DBHelper and keeps no state.
 */
using System;
using System.Data;
using EvreTix.Common;

namespace EvreTix.BLL
{
    /// <summary>
    /// 全景
    /// </summary>
    public class B_DPanoramic
    {
        public DataTable Select_All()
        {
            // Newest rows come first, ordered by AddTime descending.
            return DBHelper.ExecuteTable("SELECT * FROM DPanoramic ORDER BY AddTime DESC");
        }
        public void DeleteByGroupID(int id)
        {
            // Deletes every row whose GroupID equals id; no match deletes nothing.
            DBHelper.ExecuteNonQuery("DELETE FROM DPanoramic WHERE GroupID = @p0", id);
        }
    }
}
