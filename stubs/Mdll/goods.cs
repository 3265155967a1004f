// Stand-in for the LNA scale SDK's goods record (Mdll.DAL.goods): the fields Provider.cs sets.
using System;

namespace Mdll.DAL
{
    public class goods
    {
        public String goodsid;
        public String goodsname;
        public String unit;
        public String item_no;
        public String deptid;
        public decimal price;
        public int price_model;
        public int label_no;
        public int barcode_type;
    }
}
