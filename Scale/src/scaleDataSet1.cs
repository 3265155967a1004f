/*
 * Builds the SCALES table in code and fills it from the local database. The column names match the
 * adapter's SELECT, so Fill puts its values into these columns.
 */
using System;
using System.Data;
using Scale.utils;

namespace Scale
{
    /// <summary>
    /// 电子秤信息 (SCALES) for the scale grid.
    /// </summary>
    public class scaleDataSet1 : DataSet
    {
        public scaleDataSet1()
        {
            // Column names must match the selected names exactly; a name that differs would be
            // added as an extra column during Fill.
            DataTable table = Tables.Add("SCALES");
            foreach (String column in new String[] { "idCode", "scaleNickName", "scaleName", "scaleNo", "scaleIp", "scalePort", "remarks", "scaleType" })
            {
                table.Columns.Add(column);
            }
        }

        public DataTable SCALES
        {
            get
            {
                return Tables["SCALES"];
            }
        }
    }
}

namespace Scale.scaleDataSet1TableAdapters
{
    public class SCALESTableAdapter
    {
        public bool ClearBeforeFill { get; set; }

        public int Fill(DataTable dataTable)
        {
            if (ClearBeforeFill)
            {
                // The table has no key, so without clearing, each fill appends a full second copy.
                dataTable.Clear();
            }
            // Rows come in ID order even though ID itself is not loaded into the grid.
            return DbUtil.Fill(dataTable, "SELECT idCode, scaleNickName, scaleName, scaleNo, scaleIp, scalePort, remarks, scaleType FROM SCALES ORDER BY ID", null);
        }
    }
}
