// Stand-in for the Aclas / 捷丰 scale's command-line download tool: checks the arguments and the
// file, and keeps the received table, in UTF-8, as aclas_<ip>_<HotKey|PLU>.txt in its own folder.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;

namespace AclasSDKConsole
{
    class Program
    {
        static int Main(string[] args)
        {
            Console.OutputEncoding = new UTF8Encoding(false);
            try
            {
                Dictionary<String, String> opts = new Dictionary<String, String>();
                for (int i = 0; i < args.Length; i += 2)
                {
                    if (Array.IndexOf(new[] { "-h", "-t", "-b", "-n", "-f" }, args[i]) < 0 || i + 1 >= args.Length)
                    {
                        throw new Exception("未知参数或缺少取值：" + args[i]);
                    }
                    opts[args[i]] = args[i + 1];
                }
                foreach (String key in new[] { "-h", "-t", "-b", "-n" })
                {
                    if (!opts.ContainsKey(key))
                    {
                        throw new Exception("缺少参数 " + key);
                    }
                }
                IPAddress ip;
                // The stub accepts only loopback 127.x IPv4 addresses and fails with exit code 1
                // for any other host, whereas the real tool talks to the scale at the -h address.
                if (!IPAddress.TryParse(opts["-h"], out ip) || ip.AddressFamily != System.Net.Sockets.AddressFamily.InterNetwork
                    || ip.GetAddressBytes()[0] != 127)
                {
                    throw new Exception("无法连接电子秤 " + opts["-h"] + "（只支持 127.x 地址）");
                }
                String table = opts["-b"];
                if (table != "HotKey" && table != "PLU")
                {
                    throw new Exception("未知数据类型 -b " + table);
                }
                if (opts.ContainsKey("-f") && opts["-f"] != "Ansi")
                {
                    throw new Exception("未知文件格式 -f " + opts["-f"]);
                }
                String target = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "aclas_" + opts["-h"] + "_" + table + ".txt");
                if (opts["-t"] == "Down")
                {
                    String file = opts["-n"];
                    if (Path.DirectorySeparatorChar == '/')
                    {
                        file = file.Replace('\\', '/');
                    }
                    if (!File.Exists(file))
                    {
                        throw new Exception("文件不存在：" + opts["-n"]);
                    }
                    // -f Ansi: the file is in the Chinese code page (GB2312), read byte for byte.
                    List<String> lines = new List<String>();
                    using (StreamReader reader = new StreamReader(file, Encoding.GetEncoding("GB2312"), false))
                    {
                        for (String line; (line = reader.ReadLine()) != null; )
                        {
                            lines.Add(line);
                        }
                    }
                    String header = table == "HotKey" ? "ButtonIndex\t" : "ID\t";
                    if (lines.Count == 0 || !lines[0].StartsWith(header))
                    {
                        throw new Exception("文件表头错误：" + opts["-n"]);
                    }
                    File.WriteAllLines(target, lines);
                    Console.WriteLine("下载成功：" + table + " " + (lines.Count - 1) + " 条 -> " + opts["-h"]);
                }
                else if (opts["-t"] == "Del")
                {
                    if (opts["-n"] != "*")
                    {
                        throw new Exception("删除只支持 -n \"*\"");
                    }
                    File.WriteAllText(target, "");
                    Console.WriteLine("删除成功：" + table + " 全部 -> " + opts["-h"]);
                }
                else
                {
                    throw new Exception("未知操作 -t " + opts["-t"]);
                }
                return 0;
            }
            catch (Exception ex)
            {
                Console.WriteLine("失败：" + ex.Message);
                return 1;
            }
        }
    }
}
