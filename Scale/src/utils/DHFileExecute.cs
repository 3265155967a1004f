using System;
using System.Runtime.InteropServices;

namespace Scale.utils
{
    /// <summary>
    /// 大华秤：DhSendPlu.dll 读取工作目录下的 dhip.ini、dhpluversion.ini、dhplupathname.ini 及其指定的 PLU 文件并发送。
    /// </summary>
    public class DHFileExecute
    {
        /// <summary>
        /// 返回 0 成功；-1 dhip.ini，-2 dhpluversion.ini，-3 dhplupathname.ini，-4 PLU 文件不存在，-5 PLU 内容错误，-6 通讯失败。
        /// </summary>
        [DllImport("DhSendPlu.dll")]
        public static extern int dhSendPluDefault();
    }
}
