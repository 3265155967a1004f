using System;

namespace Scale.bean
{
    /// <summary>
    /// The scale of a pushed list; type picks the writer (see client_recvMsg), every field is text.
    /// </summary>
    public class ScaleDetailData
    {
        public String type { get; set; }
        public String ip { get; set; }
        public String no { get; set; }
        public String name { get; set; }
        public String port { get; set; }
        public String goodsNum { get; set; }
    }
}
