/*
 * Lays out one scale and one goods record in the memory form the native ItemsSend function reads,
 * then calls that function with arrays of both. The wrapper turns the returned pointer into text
 * and reports a missing library or a missing export as the fixed text "No commL.dll". Callers
 * build DibalScale and DibalItem values with the constructors and pass them to ItemsSend.
 */
using System;
using System.Runtime.InteropServices;

namespace Scale.utils
{
    /// <summary>
    /// 单片机秤（Dibal）一台秤的参数，字段顺序即传给 commL 的内存布局；字符串以 UTF-8 传递。
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct DibalScale
    {
        /// <summary>
        /// Sequential layout passes the fields in declaration order, so reordering, adding or
        /// retyping a field shifts every later field the native side reads.
        /// </summary>
        public int number;
        /// <summary>
        /// LPUTF8Str passes a pointer to a UTF-8 copy of the string rather than the characters
        /// inline.
        /// </summary>
        [MarshalAs(UnmanagedType.LPUTF8Str)]
        public String ip;
        public int port_out;
        public int port;
        [MarshalAs(UnmanagedType.LPUTF8Str)]
        public String scaleType;
        [MarshalAs(UnmanagedType.LPUTF8Str)]
        public String display;
        [MarshalAs(UnmanagedType.LPUTF8Str)]
        public String text2;
        public int infotype;
        [MarshalAs(UnmanagedType.LPUTF8Str)]
        public String infodata;

        public DibalScale(int number, String ip, int port_out, int port, String scaleType, String display, String text2, int infotype, String infodata)
        {
            this.number = number;
            this.ip = ip;
            this.port_out = port_out;
            this.port = port;
            this.scaleType = scaleType;
            this.display = display;
            this.text2 = text2;
            this.infotype = infotype;
            this.infodata = infodata;
        }
    }

    /// <summary>
    /// 单片机秤的一个商品，字段顺序即传给 commL 的内存布局；字符串以 UTF-8 传递。
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct DibalItem
    {
        /// <summary>
        /// As in DibalScale, field order and types are the native layout and must not change.
        /// </summary>
        public int plu;
        public int combination;
        public double price;
        /// <summary>
        /// Passed as a pointer to UTF-8 text, so names with Chinese characters reach the library as
        /// UTF-8 bytes.
        /// </summary>
        [MarshalAs(UnmanagedType.LPUTF8Str)]
        public String plu_name;
        public int ExtKeyIndex;
        public int count;
        [MarshalAs(UnmanagedType.LPUTF8Str)]
        public String key4Normal;
        public int promotionIndex;
        public int ExtKeyData;
        public int RestitutionIndex;
        [MarshalAs(UnmanagedType.LPUTF8Str)]
        public String reserved;
        public int useExcel;

        public DibalItem(int plu, int combination, double price, String plu_name, int ExtKeyIndex, int count, String key4Normal, int promotionIndex, int ExtKeyData, int RestitutionIndex, String reserved, int useExcel)
        {
            this.plu = plu;
            this.combination = combination;
            this.price = price;
            this.plu_name = plu_name;
            this.ExtKeyIndex = ExtKeyIndex;
            this.count = count;
            this.key4Normal = key4Normal;
            this.promotionIndex = promotionIndex;
            this.ExtKeyData = ExtKeyData;
            this.RestitutionIndex = RestitutionIndex;
            this.reserved = reserved;
            this.useExcel = useExcel;
        }
    }

    /// <summary>
    /// 通过 commL.dll 把商品发送到单片机秤。
    /// </summary>
    public class DBFileExecute
    {
        /// <summary>
        /// EntryPoint binds to the native export ItemsSend under a different managed name, leaving
        /// ItemsSend free for the wrapper. [In] copies the arrays into the call only; nothing is
        /// copied back.
        /// </summary>
        [DllImport("commL.dll", EntryPoint = "ItemsSend")]
        private static extern IntPtr NativeItemsSend([In] DibalScale[] scales, int scaleCount, [In] DibalItem[] items, int itemCount, int retries, int timeoutSeconds);

        /// <summary>
        /// 返回 "OK" 表示成功；找不到库时返回 "No commL.dll"；否则返回库给出的错误文字（以 ; 分隔）。
        /// </summary>
        public static String ItemsSend(DibalScale[] scales, int scaleCount, DibalItem[] items, int itemCount, int retries, int timeoutSeconds)
        {
            try
            {
                // The returned pointer is read as ANSI text up to its terminating zero; a null
                // pointer gives null.
                return Marshal.PtrToStringAnsi(NativeItemsSend(scales, scaleCount, items, itemCount, retries, timeoutSeconds));
            }
            catch (DllNotFoundException)
            {
                // A missing export gives the same text as a missing library, so callers cannot
                // tell the two apart.
                return "No commL.dll";
            }
            catch (EntryPointNotFoundException)
            {
                return "No commL.dll";
            }
        }
    }
}
