using System;
using System.IO;

namespace Scale.utils
{
    /// <summary>
    /// 文件夹工具
    /// </summary>
    public static class FileUtil
    {
        /// <summary>
        /// Deletes every file and sub-folder inside dir; dir itself stays, since the writers write
        /// into it again.
        /// </summary>
        public static void DelectDir(String dir)
        {
            DirectoryInfo info = new DirectoryInfo(dir);
            foreach (FileInfo file in info.GetFiles())
            {
                file.Delete();
            }
            foreach (DirectoryInfo sub in info.GetDirectories())
            {
                sub.Delete(true);
            }
        }
    }
}
