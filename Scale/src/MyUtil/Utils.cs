using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Text;
using Microsoft.Win32;

namespace MyUtil
{
    /// <summary>
    /// 注册检查: the registration code stored under HKEY_CURRENT_USER\Software\Scale (RegCode)
    /// must be the one that belongs to this machine's machine code.
    /// </summary>
    public static class Utils
    {
        private const String RegPath = "Software\\Scale";

        /// <summary>
        /// Returns "code" ("00" registered, "01" nothing stored, "02" a code that does not match)
        /// and "info", which shows the machine code to send for registration.
        /// </summary>
        public static Dictionary<String, String> checkReg()
        {
            String machineCode = GetMachineCode();
            String regCode = null;
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey(RegPath))
            {
                if (key != null)
                {
                    regCode = key.GetValue("RegCode") as String;
                }
            }
            Dictionary<String, String> res = new Dictionary<String, String>();
            if (String.IsNullOrEmpty(regCode))
            {
                res["code"] = "01";
                res["info"] = "本软件尚未注册！\n请将机器码 " + machineCode + " 发送给供应商获取注册码。";
            }
            else if (!GetRegCode(machineCode).Equals(regCode.Trim(), StringComparison.OrdinalIgnoreCase))
            {
                res["code"] = "02";
                res["info"] = "注册码无效！\n请将机器码 " + machineCode + " 发送给供应商获取注册码。";
            }
            else
            {
                res["code"] = "00";
                res["info"] = "已注册";
            }
            return res;
        }

        /// <summary>
        /// 机器码: four groups of four hex digits taken from the machine name.
        /// </summary>
        public static String GetMachineCode()
        {
            String hex = Md5Hex("Scale|" + Environment.MachineName.ToUpperInvariant());
            return hex.Substring(0, 4) + "-" + hex.Substring(4, 4) + "-" + hex.Substring(8, 4) + "-" + hex.Substring(12, 4);
        }

        private static String GetRegCode(String machineCode)
        {
            return Md5Hex(machineCode + "|传秤小助手").Substring(8, 16);
        }

        private static String Md5Hex(String text)
        {
            using (MD5 md5 = MD5.Create())
            {
                StringBuilder sb = new StringBuilder();
                foreach (byte b in md5.ComputeHash(Encoding.UTF8.GetBytes(text)))
                {
                    sb.Append(b.ToString("X2"));
                }
                return sb.ToString();
            }
        }
    }
}
