// The per-piece codes test's second start: a program beside Scale.exe that runs with a copy of Scale.exe.config,
// as Scale.exe does, and makes the main window of shop S001 without showing it.
using System;
using System.Reflection;
using System.Windows.Forms;
using Scale;

namespace PerPieceRestart
{
    class Program
    {
        /// <summary>
        /// Types args[0] into the per-piece box (计件商品店内码), which saves it; with no argument,
        /// prints what the box shows.
        /// </summary>
        [STAThread]
        static void Main(String[] args)
        {
            Main main = new Main("B001", "S001", "", "");
            RichTextBox box = (RichTextBox)typeof(Main).GetField("richTextBox1", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(main);
            // As in a shown window, the window has a binding context and the box a handle: then the
            // box follows its binding to the setting.
            main.BindingContext = new BindingContext();
            IntPtr handle = box.Handle;
            if (args.Length > 0)
            {
                box.Text = args[0];
            }
            else
            {
                Console.Write(box.Text);
            }
        }
    }
}
