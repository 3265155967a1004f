/*
 * Builds the SCALE_DETAIL table in code and fills it with the goods of a single transfer record,
 * chosen by that record's ID. The adapter reads through DbUtil.Fill, passing the ID as a SQLite
 * parameter.
 */
using System;
using System.Data;
using Mono.Data.Sqlite;
using Scale.utils;

namespace Scale
{
    /// <summary>
    /// 传秤详情 (SCALE_DETAIL) for the detail grid.
    /// </summary>
    public class scaleDataSet3 : DataSet
    {
        public scaleDataSet3()
        {
            // The columns must keep the selected names so that Fill uses them instead of adding
            // new columns.
            DataTable table = Tables.Add("SCALE_DETAIL");
            foreach (String column in new String[] { "ID", "scaleinfo_id", "plu", "goods_name", "pluCode", "netPrice", "shelfLift" })
            {
                table.Columns.Add(column);
            }
        }

        public DataTable SCALE_DETAIL
        {
            get
            {
                return Tables["SCALE_DETAIL"];
            }
        }
    }
}

namespace Scale.scaleDataSet3TableAdapters
{
    public class SCALE_DETAILTableAdapter
    {
        public bool ClearBeforeFill { get; set; }

        /// <summary>
        /// Loads the goods of the transfer record whose ID is given.
        /// </summary>
        public int FillBy(DataTable dataTable, String id)
        {
            if (ClearBeforeFill)
            {
                // The table has no key, so without clearing, loading another record would add its
                // goods below the previous record's goods.
                dataTable.Clear();
            }
            // The id is bound as @id rather than joined into the SQL text, and only rows whose
            // scaleinfo_id equals it are returned, in insertion (ID) order.
            return DbUtil.Fill(dataTable, "SELECT ID, scaleinfo_id, plu, goods_name, pluCode, netPrice, shelfLift FROM SCALE_DETAIL WHERE scaleinfo_id = @id ORDER BY ID",
                new SqliteParameter[] { new SqliteParameter("@id", id) });
        }
    }
}
