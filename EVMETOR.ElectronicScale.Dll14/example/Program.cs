// Example host: sends three goods rows to an LNA scale through Provider.Download.
using System;
using System.Data;
using EVMETOR.ElectronicScale.Dll14;

namespace Example
{
    class Program
    {
        static void Main(String[] args)
        {
            // Provider reads column 2 as the goods id and column 8 as the unit.
            DataTable goods = new DataTable();
            foreach (String name in new String[] { "item_no", "item_subno", "goods_id", "item_name", "partno", "sale_price", "weighing", "bartype", "unit" })
            {
                goods.Columns.Add(name);
            }
            goods.Rows.Add("1001", "21001", "1", "苹果", "01", "12.50", "1", "13", "千克");
            goods.Rows.Add("1002", "21002", "2", "香蕉", "01", "6.80", "1", "13", "千克");
            goods.Rows.Add("1003", "21003", "3", "鸡蛋", "02", "1.20", "计数", "13", "个");

            // Only the goods listed here are sent; an empty table sends every row.
            DataTable filter = new DataTable();
            filter.Columns.Add("item_no");
            filter.Rows.Add("1001");
            filter.Rows.Add("1003");

            DataRow[] rows = goods.Select();
            String result = Provider.Download("127.0.0.1", rows, filter, false);
            Console.WriteLine(result == "" ? "传秤成功" : "传秤失败: " + result);
        }
    }
}
