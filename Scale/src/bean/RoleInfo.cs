using System;

namespace Scale.bean
{
    /// <summary>
    /// Role record; permission checks must split permissionInfos on the pipe character rather than
    /// compare the whole string.
    /// </summary>
    class RoleInfo
    {
        /// <summary>
        /// 角色ID
        /// </summary>
        public String id { get; set; }
        /// <summary>
        /// 角色名称
        /// </summary>
        public String name { get; set; }
        /// <summary>
        /// 角色编码 super_manage：超级管理员,normal:普通管理员  operator：操作员,cashier：出纳
        /// </summary>
        public String code { get; set; }
        /// <summary>
        /// 权限串 权限值之间用 | 进行分割。权限值 1:商品档案  2:沽清管理 3:价格调整 4:启停管理5:卡槽管理  6.账号管理 7.终端管理 8.不显示标价 9.发布跳转 10.上下架管理
        /// </summary>
        public String permissionInfos { get; set; }
    }
}
