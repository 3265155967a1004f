/*
 * Builds goods records from the given item rows and sends them to a scale at the given IP,
 * returning an empty string on success or an error message otherwise. The IP is set first, then
 * rows are filtered and converted, and finally the list is transferred and the connection closed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;

namespace EVMETOR.ElectronicScale.Dll14
{
    public class Provider
    {
        public static string Download(string iPAddr, DataRow[] items, DataTable balanceItem, bool _isInternalCode)
        {
            try
            {
                Mdll.main balance = new Mdll.main();
                string message = null;
                string transferMessage = null;

                if (!balance.SetIP(iPAddr, ref message))
                {
                    return "佰伦斯LNA设置IP地址失败，请检查秤或使用秤测试工具测试正常后重新设置！";
                }

                List<Mdll.DAL.goods> list = new List<Mdll.DAL.goods>();
                foreach (DataRow dr in items)
                {
                    // When balanceItem has rows, only items whose item_no appears in it are sent,
                    // and a null or empty table sends every row. Single quotes are doubled to keep
                    // the Select filter expression valid.
                    if (balanceItem != null && balanceItem.Rows.Count > 0 && balanceItem.Select(string.Format(" item_no = '{0}' ", dr["item_no"].ToString().Trim().Replace("'", "''"))).Length == 0)
                    {
                        continue;
                    }
                    Mdll.DAL.goods goods = new Mdll.DAL.goods();
                    goods.goodsid = dr[2].ToString().Trim();
                    goods.goodsname = dr["item_name"].ToString();
                    goods.unit = dr[8].ToString().Trim();
                    // In internal-code mode, item_subno is sent as the item number instead of
                    // item_no.
                    goods.item_no = _isInternalCode ? dr["item_subno"].ToString().Trim() : dr["item_no"].ToString().Trim();
                    goods.deptid = dr["partno"].ToString().Trim();
                    goods.price = decimal.Parse(dr["sale_price"].ToString().Trim());
                    //称重2 
                    if (dr["weighing"].ToString().Trim() == "2" || dr["weighing"].ToString().Trim() == "计数")
                    {
                        // A weighing value of "2" or its text form gives price_model 1, and any
                        // other value, such as "1", gives 0.
                        goods.price_model = 1; 
                    }
                    else
                    {
                        goods.price_model = 0;
                    }
                    goods.label_no = 0;
                    goods.barcode_type = int.Parse(dr["bartype"].ToString().Trim());
                    list.Add(goods);
                }

                // On failure the connection is closed and the library's message returned, so
                // callers tell failure from success by a non-empty result.
                if (!balance.BeginTransferPLU(list, ref transferMessage))
                {
                    balance.CloseConnect();
                    return transferMessage;
                }

                balance.CloseConnect();
                return "";
            }
            catch (Exception e)
            {
                // Parse errors from price or bartype end up here and are returned as text rather
                // than thrown.
                return e.Message;
            }

        }
    }
}
