// Stand-in for the LNA scale's .NET SDK (Mdll.dll): only the members Provider.cs uses.
// It connects to nothing; it records the goods it is given in lna_<ip>.txt in the working folder.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net;
using System.Text;

namespace Mdll
{
    public class main
    {
        private String ip;

        public bool SetIP(String ip, ref String message)
        {
            String[] parts = (ip ?? "").Split('.');
            IPAddress address;
            if (parts.Length != 4 || !IPAddress.TryParse(ip, out address))
            {
                message = "IP地址格式错误: " + ip;
                return false;
            }
            this.ip = ip;
            message = "";
            return true;
        }

        public bool BeginTransferPLU(List<DAL.goods> list, ref String message)
        {
            if (list == null || list.Count == 0)
            {
                message = "没有要传输的商品";
                return false;
            }
            StringBuilder sb = new StringBuilder();
            foreach (DAL.goods g in list)
            {
                sb.AppendLine(String.Format(CultureInfo.InvariantCulture, "goodsid={0}\tgoodsname={1}\tunit={2}\titem_no={3}\tdeptid={4}\tprice={5}\tprice_model={6}\tlabel_no={7}\tbarcode_type={8}",
                    g.goodsid, g.goodsname, g.unit, g.item_no, g.deptid, g.price, g.price_model, g.label_no, g.barcode_type));
            }
            File.WriteAllText(Path.Combine(Environment.CurrentDirectory, "lna_" + ip + ".txt"), sb.ToString(), new UTF8Encoding(false));
            message = "";
            return true;
        }

        public void CloseConnect()
        {
        }
    }
}
