using System;

namespace Scale.bean
{
    /// <summary>
    /// One goods row of a pushed list: key number, key code, PLU code (店内码), name, price and
    /// shelf life, all as text.
    /// </summary>
    public class Item
    {
        public String no { get; set; }
        public String keyCode { get; set; }
        public String pluCode { get; set; }
        public String name { get; set; }
        public String netPrice { get; set; }
        public String shelfLift { get; set; }
    }
}
