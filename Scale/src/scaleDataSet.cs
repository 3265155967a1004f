/*
 * Builds the SCALE_INFO table in code and fills it from the local database through DbUtil.Fill.
 * The column names match the names in the adapter's SELECT, so the loaded values go into these
 * columns.
 */
using System;
using System.Data;
using Scale.utils;

namespace Scale
{
    /// <summary>
    /// 传秤记录 (SCALE_INFO) for the log grid.
    /// </summary>
    public class scaleDataSet : DataSet
    {
        public scaleDataSet()
        {
            // The table has no primary key, so loaded rows are only ever appended.
            DataTable table = Tables.Add("SCALE_INFO");
            foreach (String column in new String[] { "ID", "scale_name", "goodsNum", "status", "create_time" })
            {
                table.Columns.Add(column);
            }
        }

        public DataTable SCALE_INFO
        {
            get
            {
                return Tables["SCALE_INFO"];
            }
        }
    }
}

namespace Scale.scaleDataSetTableAdapters
{
    public class SCALE_INFOTableAdapter
    {
        public bool ClearBeforeFill { get; set; }

        /// <summary>
        /// Loads every transfer record, newest first.
        /// </summary>
        public int FillBy(DataTable dataTable)
        {
            // Without clearing, a second fill adds the same records again below the first set.
            if (ClearBeforeFill)
            {
                dataTable.Clear();
            }
            // rowid DESC orders records that share one create_time, putting the one inserted last
            // first.
            return DbUtil.Fill(dataTable, "SELECT ID, scale_name, goodsNum, status, create_time FROM SCALE_INFO ORDER BY create_time DESC, rowid DESC", null);
        }
    }
}
