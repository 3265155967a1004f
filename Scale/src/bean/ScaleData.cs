using System;

namespace Scale.bean
{
    /// <summary>
    /// Pushed goods list: the scale to write, its goods and the scale number (idCode).
    /// </summary>
    public class ScaleData
    {
        public ScaleDetailData scale { get; set; }
        public Item[] item { get; set; }
        public String idCode { get; set; }
    }
}
