using System;

namespace Scale.utils
{
    /// <summary>
    /// 字符串工具
    /// </summary>
    public static class StringUtil
    {
        /// <summary>
        /// Pads s on the left with zeros to length; a longer s is returned as it is.
        /// </summary>
        public static String addZero(String s, int length)
        {
            return s.PadLeft(length, '0');
        }
    }
}
