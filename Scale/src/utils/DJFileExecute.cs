/*
 * Starts a tool from the program's folder with the given arguments and no window, and captures
 * both its standard output and its error output. It waits for the tool to exit, then throws with a
 * "cannot start" message if starting or reading fails. It throws with the exit code and the
 * combined output if the exit code is not zero. Otherwise it returns without a value.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Threading.Tasks;

namespace Scale.utils
{
    /// <summary>
    /// Runs the Aclas / 捷丰 scale's command-line tool from the program's folder and throws, with
    /// the tool's output, when it cannot start or ends with a non-zero exit code.
    /// </summary>
    public class DJFileExecute
    {
        public static void ExecuteAclasSdk(String exe, String args)
        {
            String exePath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, exe);
            ProcessStartInfo info = new ProcessStartInfo(exePath, args);
            // The working directory is the program folder, so relative paths used by the tool
            // resolve there rather than in the caller's current directory.
            info.WorkingDirectory = AppDomain.CurrentDomain.BaseDirectory;
            // Redirecting output requires UseShellExecute to be false.
            info.UseShellExecute = false;
            info.CreateNoWindow = true;
            info.RedirectStandardOutput = true;
            info.RedirectStandardError = true;
            info.StandardOutputEncoding = Encoding.UTF8;
            info.StandardErrorEncoding = Encoding.UTF8;
            String output;
            int exitCode;
            try
            {
                using (Process process = Process.Start(info))
                {
                    // Error output is read in the background while standard output is read here,
                    // so a full error pipe cannot stall the tool while this code waits on standard
                    // output.
                    Task<String> error = process.StandardError.ReadToEndAsync();
                    output = process.StandardOutput.ReadToEnd();
                    process.WaitForExit();
                    // Error output is appended after standard output.
                    output += error.Result;
                    exitCode = process.ExitCode;
                }
            }
            catch (Exception ex)
            {
                // This also wraps failures that happen after the tool has started, such as errors
                // while reading its output.
                throw new Exception("无法启动 " + exe + "：" + ex.Message, ex);
            }
            // This check sits outside the try block, so a non-zero exit is reported with its own
            // message instead of being wrapped as "cannot start".
            if (exitCode != 0)
            {
                throw new Exception(exe + " 执行失败（退出码 " + exitCode + "）：" + output.Trim());
            }
        }
    }
}
