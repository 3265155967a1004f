/*
 * Exercises the login window and main window held by the MainWindow fixture. Private fields are
 * read with Ui.Get, handlers are called on the window's thread with Ui.Call or Ui.Post, and
 * message boxes are answered with Ui.Answer. StartAgain runs a separate helper process to check
 * what survives a restart. RegistrationTests sits outside the collection and works only on the
 * current user's Software\Scale registry key, deleting it again afterwards.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

namespace Scale.Tests
{
    /// <summary>
    /// Start, login, scale list, network check, per-piece codes, close.
    /// </summary>
    [Collection("window")]
    public class WindowTests
    {
        private readonly MainWindow window;

        public WindowTests(MainWindow window)
        {
            this.window = window;
        }

        [Fact]
        public void LoginListsTheShopsAndOpensTheMainWindowOfTheChosenOne()
        {
            ComboBox shops = Ui.Get<ComboBox>(window.Login, "comboBox1");
            // The shop names appear in the order the login service lists them.
            Assert.Equal(new[] { "一号店", "二号店" }, shops.Items.Cast<Object>().Select(i => i.ToString()));
            Assert.False(window.Login.Visible);
            // The chosen shop's business and shop codes are kept in fields of the main window.
            Assert.Equal("B001", Ui.Get<String>(window.Main, "businessCode"));
            Assert.Equal("S001", Ui.Get<String>(window.Main, "shopCode"));
        }

        [Fact]
        public void WrongPasswordShowsTheServiceMessage()
        {
            // Opens a second login window, separate from the fixture's own.
            Form1 login = MainWindow.LogIn("admin", "wrong");
            Assert.Equal("用户名或密码错误", Ui.Answer());
            // After a failed login, button2 stays disabled.
            Assert.False(Ui.Get<Button>(login, "button2").Enabled);
            // Only this extra window is closed, on its own thread; the fixture's login window is
            // untouched.
            Ui.Run(login, login.Close);
        }

        [Fact]
        public void RefreshReloadsTheShopsScales()
        {
            DataGridView grid = Ui.Get<DataGridView>(window.Main, "dataGridView3");
            // Clearing the in-memory table first means the grid can only show rows that the
            // refresh loads again.
            Ui.Run(window.Main, () => Ui.Get<scaleDataSet1>(window.Main, "scaleDataSet1").SCALES.Clear());
            Ui.Call(window.Main, "button5_Click", null, EventArgs.Empty);
            // Eight scales are loaded, and the fifth row's fourth cell holds the make.
            Assert.Equal(8, grid.Rows.Count);
            Assert.Equal("TM-A", grid.Rows[4].Cells[3].Value);
            Assert.Equal(8, MainWindow.Query("SELECT * FROM SCALES").Rows.Count);
        }

        [Fact]
        public void NetworkCheckAnswersForEachCase()
        {
            // Scale 1 answers, scale 8 has an invalid address, and null selects no row; each case
            // gets its own message.
            window.PressOnScale("1", "button6_Click");
            Assert.Equal("该IP地址网络正常！", Ui.Answer());
            window.PressOnScale("8", "button6_Click");
            Assert.Equal("该IP地址无效！", Ui.Answer());
            window.PressOnScale(null, "button6_Click");
            Assert.Equal("请选择一行！", Ui.Answer());
        }

        [Fact]
        public void PerPieceCodesAreThereAgainAfterARestart()
        {
            // Codes that no earlier run saved.
            String codes = "10001," + DateTime.Now.Ticks;
            // The first run types the codes into the box; the second, with null, only prints what
            // the box shows.
            StartAgain(codes);
            Assert.Equal(codes, StartAgain(null));
        }

        /// <summary>
        /// Runs PerPieceRestart.exe beside Scale.exe with Scale.exe.config as its configuration:
        /// it types text into the per-piece box, or with null prints what the box shows.
        /// </summary>
        private static String StartAgain(String text)
        {
            // Copying the configuration gives the helper the same settings as Scale.exe.
            File.Copy(Path.Combine(MainWindow.BasePath, "Scale.exe.config"), Path.Combine(MainWindow.BasePath, "PerPieceRestart.exe.config"), true);
            ProcessStartInfo start = new ProcessStartInfo("mono", "PerPieceRestart.exe" + (text == null ? "" : " " + text));
            start.UseShellExecute = false;
            start.RedirectStandardOutput = true;
            start.WorkingDirectory = MainWindow.BasePath;
            using (Process process = Process.Start(start))
            {
                // Standard output is read to the end before WaitForExit, so a full pipe cannot
                // block the child process.
                String output = process.StandardOutput.ReadToEnd();
                process.WaitForExit();
                Assert.Equal(0, process.ExitCode);
                return output;
            }
        }

        [Fact]
        public void CloseAsksAndCancelKeepsTheWindowOpen()
        {
            // Post is used instead of Call because Close waits on its confirmation box; Call would
            // block the test thread, which has to answer that box.
            Ui.Post(window.Main, "Close");
            Assert.Equal("你确定要关闭吗！", Ui.Answer(DialogResult.Cancel));
            // Gives the window time to close in case Cancel were ignored.
            Thread.Sleep(300);
            Assert.True(window.Main.Visible);
        }

        [Fact]
        public void SecondCopyShowsThatTheProgramRuns()
        {
            // The mutex "Scale" is owned here, so the second Program.Main finds the program
            // already running.
            using (Mutex running = new Mutex(true, "Scale"))
            {
                MethodInfo main = typeof(Form1).Assembly.GetType("Scale.Program").GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static);
                Thread second = Ui.StartSta(() => main.Invoke(null, null));
                Assert.Equal("程序已运行", Ui.Answer());
                // After the box is answered, the second Main must return within five seconds.
                Assert.True(second.Join(5000));
                // A mutex must be released by the thread that owns it, before it is disposed.
                running.ReleaseMutex();
            }
        }
    }

    /// <summary>
    /// The registration check refuses.
    /// </summary>
    public class RegistrationTests
    {
        [Fact]
        public void CheckRegRefusesWithoutACodeAndWithAWrongOne()
        {
            // With false as the second argument, no exception is thrown if the key does not exist.
            Registry.CurrentUser.DeleteSubKeyTree("Software\\Scale", false);
            var res = MyUtil.Utils.checkReg();
            // Without a code the result is "01", and its info includes the machine code.
            Assert.Equal("01", res["code"]);
            Assert.Contains(MyUtil.Utils.GetMachineCode(), res["info"]);

            using (RegistryKey key = Registry.CurrentUser.CreateSubKey("Software\\Scale"))
            {
                key.SetValue("RegCode", "0000-0000");
            }
            res = MyUtil.Utils.checkReg();
            // The key is deleted before the asserts, so a failing assert leaves no registry key
            // behind.
            Registry.CurrentUser.DeleteSubKeyTree("Software\\Scale", false);
            // A wrong code gives "02", again with the machine code in the info.
            Assert.Equal("02", res["code"]);
            Assert.Contains(MyUtil.Utils.GetMachineCode(), res["info"]);
        }
    }
}
