using System;
using System.Net.NetworkInformation;
using System.Text.RegularExpressions;

namespace Scale.utils
{
    /// <summary>
    /// 网络检查工具
    /// </summary>
    public static class PingUtil
    {
        /// <summary>
        /// True when ip is a dotted IPv4 address whose four parts are 0 to 255.
        /// </summary>
        public static bool IsValidIP(String ip)
        {
            return ip != null && Regex.IsMatch(ip, @"^((25[0-5]|2[0-4]\d|1\d\d|[1-9]?\d)\.){3}(25[0-5]|2[0-4]\d|1\d\d|[1-9]?\d)$");
        }

        /// <summary>
        /// Pings a valid address once (1 second); an invalid address or any failure gives false.
        /// </summary>
        public static bool PingIP(String ip)
        {
            if (!IsValidIP(ip))
            {
                return false;
            }
            try
            {
                using (Ping ping = new Ping())
                {
                    return ping.Send(ip, 1000).Status == IPStatus.Success;
                }
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
