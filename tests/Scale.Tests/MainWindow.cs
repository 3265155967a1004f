using System;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Scale.utils;
using Xunit;

namespace Scale.Tests
{
    /// <summary>
    /// One main window for the shop S001, opened the way the program does it: Form1, account
    /// admin, first shop. Needs the service stand-in on 127.0.0.1:18080 and mosquitto on 1883.
    /// </summary>
    public class MainWindow
    {
        public static readonly String BasePath = FolderWithSlash();
        public const String Topic = "11WLW_SYNC_SCALES_MQ/B001/S001/";

        public readonly Form1 Login;
        public readonly Main Main;

        public MainWindow()
        {
            Environment.CurrentDirectory = BasePath;
            File.Delete(Path.Combine(BasePath, "scale.db"));
            Login = LogIn("admin", "123456");
            Ui.Wait(() => Ui.Get<Button>(Login, "button2").Enabled ? Login : null, 20000, "shop list");
            Ui.Call(Login, "button2_Click", null, EventArgs.Empty);
            Main = Ui.Find<Main>();
            Thread.Sleep(500);
        }

        /// <summary>
        /// Under Mono, xunit's AppDomain has a base folder without the trailing '/' that the
        /// program's own domain has, and Main appends its file names to it: give it the '/'.
        /// </summary>
        private static String FolderWithSlash()
        {
            String folder = AppDomain.CurrentDomain.BaseDirectory;
            if (!folder.EndsWith("/"))
            {
                AppDomainSetup setup = (AppDomainSetup)typeof(AppDomain).GetProperty("SetupInformationNoCopy", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(AppDomain.CurrentDomain);
                setup.ApplicationBase = folder + "/";
            }
            return AppDomain.CurrentDomain.BaseDirectory;
        }

        public static Form1 LogIn(String account, String password)
        {
            Form1 login = Ui.Show(() => new Form1());
            Ui.Run(login, () =>
            {
                Ui.Get<TextBox>(login, "textBox1").Text = account;
                Ui.Get<TextBox>(login, "textBox2").Text = password;
            });
            Ui.Post(login, "button1_Click", null, EventArgs.Empty);
            return login;
        }

        public static DataTable Query(String sql)
        {
            DataTable table = new DataTable();
            DbUtil.Fill(table, sql, null);
            return table;
        }

        /// <summary>
        /// Publishes body to the shop's topic and waits for its transfer record; returns the
        /// record's status and ID.
        /// </summary>
        public DataRow Push(String body)
        {
            int before = Query("SELECT ID FROM SCALE_INFO").Rows.Count;
            Publish(body);
            return Ui.Wait(() =>
            {
                DataTable table = Query("SELECT ID, status FROM SCALE_INFO ORDER BY create_time DESC, rowid DESC");
                return table.Rows.Count > before ? table.Rows[0] : null;
            }, 20000, "transfer record");
        }

        public static void Publish(String body)
        {
            String file = Path.GetTempFileName();
            File.WriteAllText(file, body);
            Process pub = Process.Start(new ProcessStartInfo("mosquitto_pub", "-h 127.0.0.1 -t " + Topic + " -f " + file) { UseShellExecute = false });
            pub.WaitForExit();
            File.Delete(file);
            Assert.Equal(0, pub.ExitCode);
        }

        /// <summary>
        /// A pushed list of the given scale type with two goods; the first has a PLU code.
        /// </summary>
        public static String List(String type, String name, String ip = "127.0.0.1")
        {
            return "{\"idCode\":\"21\",\"scale\":{\"type\":\"" + type + "\",\"ip\":\"" + ip + "\",\"no\":\"1\",\"name\":\"" + name + "\",\"port\":\"3001\",\"goodsNum\":\"2\"},"
                + "\"item\":[{\"no\":\"1\",\"keyCode\":\"1\",\"pluCode\":\"10001\",\"name\":\"苹果\",\"netPrice\":\"12.50\",\"shelfLift\":\"3\"},"
                + "{\"no\":\"0\",\"keyCode\":\"2\",\"pluCode\":\"\",\"name\":\"香蕉\",\"netPrice\":\"6.80\",\"shelfLift\":\"\"}]}";
        }

        /// <summary>
        /// Selects the row of the scale grid whose 秤号 is idCode (none for null) and presses button
        /// (button4 clear, button6 network).
        /// </summary>
        public void PressOnScale(String idCode, String button)
        {
            Ui.Run(Main, () =>
            {
                DataGridView grid = Ui.Get<DataGridView>(Main, "dataGridView3");
                grid.ClearSelection();
                if (idCode != null)
                {
                    grid.Rows.Cast<DataGridViewRow>().First(r => idCode.Equals(r.Cells[0].Value)).Selected = true;
                }
            });
            Ui.Post(Main, button, null, EventArgs.Empty);
        }
    }

    [CollectionDefinition("window")]
    public class WindowCollection : ICollectionFixture<MainWindow>
    {
    }
}
