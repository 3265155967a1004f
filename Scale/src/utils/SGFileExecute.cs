/*
 * Declares the functions of SGScale.dll together with the preset-key record they send. A handle
 * returned by Connect is passed to SendPresetKey, DelPSKFile and Disconnect, so the calls go
 * Connect, then the sends, then Disconnect.
 */
using System;
using System.Runtime.InteropServices;

namespace Scale.utils
{
    /// <summary>
    /// 数港秤：通过 SGScale.dll 发送预置键。
    /// </summary>
    public class SGFileExecute
    {
        /// <summary>
        /// 一个预置键；PSKName 为定长 36 字节的名称，使用前先调用 Initialize。
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct PresetKey
        {
            /// <summary>
            /// Sequential layout passes these fields in declaration order; the order must match
            /// what SGScale.dll reads.
            /// </summary>
            public int RecordNo;
            public int PageNo;
            public int KeyNo;
            public int KeySwitchNo;
            public int Status;
            /// <summary>
            /// ByValArray with SizeConst 36 puts the name's 36 bytes inline in the record rather
            /// than as a pointer; Initialize creates an array of exactly that size.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 36)]
            public byte[] PSKName;

            public void Initialize()
            {
                PSKName = new byte[36];
            }
        }

        public static class DllCall
        {
            /// <summary>
            /// 端口为 2000 + IP 最后一段；成功返回正数句柄，失败返回负数。
            /// </summary>
            [DllImport("SGScale.dll", CharSet = CharSet.Ansi)]
            public static extern int Connect(String ip, int port);

            /// <summary>
            /// 返回 6 表示秤已接受。
            /// </summary>
            [DllImport("SGScale.dll")]
            public static extern int SendPresetKey(int handle, ref PresetKey key);

            [DllImport("SGScale.dll")]
            public static extern int DelPSKFile(int handle);

            [DllImport("SGScale.dll")]
            public static extern int Disconnect(int handle);
        }
    }
}
