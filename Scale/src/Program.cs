/*
 * Starts the scale application as a single instance: a named mutex stops a second launch, then a
 * registration check either opens Form1 or shows the returned error and exits.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Threading;

namespace Scale
{
    static class Program
    {
        /// <summary>
        /// 应用程序的主入口点。
        /// </summary>
        [STAThread]
        static void Main()
        {
            bool createNew;

            Mutex mutex = new Mutex(true, "Scale", out createNew);
            if (!createNew)//判断互斥体是否是新建的 是第一个程序运行存在 否则不是第一个程序运行 
            {
                MessageBox.Show("程序已运行");
               return;
            }//运行第一个窗口    
            Dictionary<String, String> res = MyUtil.Utils.checkReg();
            // Only code 00 opens the form; any other code shows the info text, and a result
            // missing either key throws KeyNotFoundException.
            if ("00".Equals(res["code"])) {
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);
                Application.Run(new Form1());
            }
        else{
                MessageBox.Show(res["info"], "警告",
                MessageBoxButtons.OK,
                MessageBoxIcon.Error, 
                MessageBoxDefaultButton.Button1,
                MessageBoxOptions.ServiceNotification);
                System.Environment.Exit(0);
            }
            // Holds the mutex until Form1 closes.
            GC.KeepAlive(mutex);




        }


    }
}
