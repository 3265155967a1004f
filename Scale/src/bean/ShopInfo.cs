using System;

namespace Scale.bean
{
    /// <summary>
    /// Every field is kept as a string, so times such as beginTime and flags such as vipPriceStatus
    /// must be parsed by callers; nothing here checks their format.
    /// </summary>
    class ShopInfo
    {
        /// <summary>
        /// 门店ID
        /// </summary>
        public String id { get; set; }
        /// <summary>
        /// 商家id
        /// </summary>
        public String businessId { get; set; }
        /// <summary>
        /// 店铺名称
        /// </summary>
        public String name { get; set; }
        /// <summary>
        /// 简称
        /// </summary>
        public String alias { get; set; }
        /// <summary>
        /// 编码
        /// </summary>
        public String code { get; set; }
        /// <summary>
        /// 所属类型
        /// </summary>
        public String type { get; set; }
        /// <summary>
        /// 地址
        /// </summary>
        public String address { get; set; }
        /// <summary>
        /// 营业执照照片
        /// </summary>
        public String licenseUrl { get; set; }
        /// <summary>
        /// 门店电话 
        /// </summary>
        public String tel { get; set; }
        /// <summary>
        /// 审核状态
        /// </summary>
        public String auditStatus { get; set; }
        /// <summary>
        /// 纬度
        /// </summary>
        public String latitude { get; set; }
        /// <summary>
        /// 经度
        /// </summary>
        public String longitude { get; set; }
        /// <summary>
        /// 地域码 省市区加起来
        /// </summary>
        public String areaId { get; set; }
        /// <summary>
        /// 省
        /// </summary>
        public String province { get; set; }
        /// <summary>
        /// 市
        /// </summary>
        public String city { get; set; }
        /// <summary>
        /// 县区
        /// </summary>
        public String country { get; set; }
        /// <summary>
        /// 会员价格开关是否开启（0：关闭 1：开启）
        /// </summary>
        public String vipPriceStatus { get; set; }
        /// <summary>
        /// 营业开始时间 （格式：08:00）
        /// </summary>
        public String beginTime { get; set; }
        /// <summary>
        /// 营业结束时间 （格式：08:00）
        /// </summary>
        public String endTime { get; set; }
        /// <summary>
        /// 数据创建时间 （格式：2016-11-16 20:17:23）
        /// </summary>
        public String createTime { get; set; }
        /// <summary>
        /// 数据修改时间 （格式：2016-11-16 20:17:23）
        /// </summary>
        public String modifyTime { get; set; }
        /// <summary>
        /// 数据同步版本，若服数据有变动，版本才会发生变化
        /// </summary>
        public String syncVersion { get; set; }
        /// <summary>
        /// 营业执照照片
        /// </summary>
        public String businessLicenseUrl { get; set; }
    }
}
