/*
 * Runs a task through the native MTScaleAPI library using files: it starts the task with input and
 * output paths, then polls its status as XML until the status is Complete or Error. It then
 * returns the whole text of the output file. Each status string from QueryTask is copied into a
 * managed string before being passed to Free.
 */
using System;
using System.Threading.Tasks;
using System.Runtime.InteropServices;
using System.Xml;
using System.IO;

namespace Scale.utils
{
    public class FileExecute
    {
        /// <summary>
        /// 加载DLL库中ExecuteTaskInFile的方法。
        /// </summary>
        /// <param name="szTaskID"></param>
        /// <param name="szInputFile"></param>
        /// <param name="szOutputFile"></param>
        /// <param name="bSynch"></param>
        /// <returns></returns>
        [DllImport("MTScaleAPI.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern bool ExecuteTaskInFile(string szTaskID, string szInputFile, string szOutputFile, bool bSynch);

        /// <summary>
        /// 加载DLL库中QueryTask的方法。
        /// </summary>
        /// <param name="szInput"></param>
        /// <returns></returns>
        [DllImport("MTScaleAPI.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern IntPtr QueryTask(string szInput);

        /// <summary>
        /// 加载DLL库中Free的方法。
        /// </summary>
        /// <param name="p"></param>
        [DllImport("MTScaleAPI.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern void Free(IntPtr p);

        /// <summary>
        /// 利用文件读写的方式执行算法，该方式最安全可靠，简单流畅。
        /// </summary>
        /// <param name="strTaskID">
        /// 算法名称和参数取值部分组合的字符串。
        /// </param>
        /// <param name="inputFilePath">
        /// 指定输入路径
        /// </param>
        /// <param name="outputFilePath">
        /// 指定输出路径
        /// </param>
        /// <returns>
        /// 返回一个运行状态表示
        /// </returns>
        public static string ExecuteTask(string strTaskID,string inputFilePath,string outputFilePath)
        {
            // The fourth argument goes to bSynch as false, and the polling loop below waits for
            // the end of the task.
            if (!ExecuteTaskInFile(strTaskID, inputFilePath, outputFilePath, false))
            {
                // Callers get a string either way, so this text stands in place of the output
                // contents.
                return "Call ExecuteTaskInFile Error";
            }
            // Built once and sent unchanged on every status query.
            string strXml = "<MTTask><TaskID>" + strTaskID + "</TaskID><TaskType>98</TaskType></MTTask>";
            // Has no delay or timeout; it leaves only on Complete or Error, so a missing
            // MTTaskResult or TaskStatus node, or any other status, keeps it polling.
            while (true)
            {
                XmlDocument doc;
                IntPtr pStr = QueryTask(strXml);
                // The text is copied here because the native buffer is released on the next line.
                string str = Marshal.PtrToStringAnsi(pStr);
                Free(pStr);
                doc = new XmlDocument();
                // Malformed text throws XmlException, which ends both the loop and the method.
                doc.LoadXml(str);
                if (doc.SelectSingleNode("MTTaskResult") != null)
                {
                    if (doc.SelectSingleNode("MTTaskResult").SelectSingleNode("TaskStatus") != null)
                    {
                        // The comparison ignores case, so "complete" or "ERROR" also ends polling.
                        if (doc.SelectSingleNode("MTTaskResult").SelectSingleNode("TaskStatus").InnerText.Equals(
                                "Complete", StringComparison.OrdinalIgnoreCase)
                            || doc.SelectSingleNode("MTTaskResult").SelectSingleNode("TaskStatus").InnerText.Equals(
                                "Error", StringComparison.OrdinalIgnoreCase))
                        {
                            break;
                        }
                    }
                }
            }

            // This is reached after Error as well as Complete, so the file is read either way; a
            // missing file makes StreamReader throw.
            using (StreamReader reader = new StreamReader(outputFilePath))
            {
                return reader.ReadToEnd();
            }
        }
    }
}
