using System;
using System.Data;
using System.IO;
using System.Text;
using System.Windows.Forms;
using Xunit;

namespace Scale.Tests
{
    /// <summary>
    /// Pushed lists and clears through the Dibal, Dahua, Shugang and Aclas
    /// writers, as the stand-in libraries and tool received them.
    /// </summary>
    [Collection("window")]
    public class DeviceTests
    {
        private readonly MainWindow window;

        public DeviceTests(MainWindow window)
        {
            this.window = window;
        }

        private static String PathOf(String name)
        {
            return Path.Combine(MainWindow.BasePath, name);
        }

        /// <summary>
        /// Selects the scale row whose first cell is idCode and presses button4. The first dialog
        /// must be the clear confirmation. With a non-null answer the next dialog's text must equal
        /// it, while null leaves the outcome for the caller to check.
        /// </summary>
        private void Clear(String idCode, String answer)
        {
            window.PressOnScale(idCode, "button4_Click");
            Assert.StartsWith("你确定要清除", Ui.Answer());
            if (answer != null)
            {
                Assert.Equal(answer, Ui.Answer());
            }
        }

        [Fact]
        public void DibalListMarksPerPiecePluAndClearSendsBlankItems()
        {
            // The per-piece box is set on the UI thread before the push, so the fifth field of
            // each db.txt line reads 1 only for the good whose PLU code, 10001, equals the box.
            Ui.Run(window.Main, () => Ui.Get<RichTextBox>(window.Main, "richTextBox1").Text = "10001");
            DataRow record = window.Push(MainWindow.List("2", "清风 1"));
            Assert.Equal("成功", record["status"]);
            String[] lines = File.ReadAllLines(PathOf("Data/Output/db.txt"));
            Assert.Equal(new[] { "10001\t1\t12.50\t苹果\t1\t10001\t3", "2\t-1\t6.80\t香蕉\t0\t0\t0000000000" }, lines);

            // A longer code that holds 10001 is another good.
            Ui.Run(window.Main, () => Ui.Get<RichTextBox>(window.Main, "richTextBox1").Text = "100012");
            Assert.Equal("成功", window.Push(MainWindow.List("2", "标准秤"))["status"]);
            // The box is emptied again so later tests in the shared window see no per-piece code.
            Ui.Run(window.Main, () => Ui.Get<RichTextBox>(window.Main, "richTextBox1").Text = "");
            lines = File.ReadAllLines(PathOf("Data/Output/db.txt"));
            Assert.Equal(new[] { "10001\t1\t12.50\t苹果\t0\t10001\t3", "2\t-1\t6.80\t香蕉\t0\t0\t0000000000" }, lines);

            Clear("3", "电子秤商品数据清除成功！");
            Assert.Equal(137, File.ReadAllLines(PathOf("Data/Output/db.txt")).Length);
        }

        [Fact]
        public void DahuaListIsWrittenFixedWidthInGb2312AndSent()
        {
            DataRow record = window.Push(MainWindow.List("3", "TM-A 1"));
            Assert.Equal("成功", record["status"]);
            // The file is read as GB2312 so the Chinese names compare as text; the first line must
            // end with the apple's name three times, joined by ##.
            String[] lines = File.ReadAllLines(PathOf("dhplu.txt"), Encoding.GetEncoding("GB2312"));
            Assert.StartsWith("1P0001A2210001001250", lines[0]);
            Assert.StartsWith("1P0002A2200000000680", lines[1]);
            Assert.EndsWith("##苹果##苹果##苹果", lines[0]);
            Assert.Contains("1P0002A22", File.ReadAllText(PathOf("dhsent.txt"), Encoding.GetEncoding("GB2312")));
            // The record ID is put straight into the SQL. The second good was pushed with an empty
            // pluCode, yet the second detail row by ID must carry plu 2.
            DataTable detail = MainWindow.Query("SELECT plu FROM SCALE_DETAIL WHERE scaleinfo_id = '" + record["ID"] + "' ORDER BY ID");
            Assert.Equal("2", detail.Rows[1]["plu"]);
        }

        [Fact]
        public void DahuaFailureCodeIsLoggedAsFailed()
        {
            // A push with no goods and goodsNum 0 must still leave a record, marked 失败.
            String empty = "{\"idCode\":\"21\",\"scale\":{\"type\":\"3\",\"ip\":\"127.0.0.1\",\"no\":\"1\",\"name\":\"TM-A 1\",\"port\":\"3001\",\"goodsNum\":\"0\"},\"item\":[]}";
            Assert.Equal("失败", window.Push(empty)["status"]);
        }

        [Fact]
        public void DahuaClearSendsTheClearCommands()
        {
            Clear("5", "电子秤商品数据清除成功！");
            Assert.Contains("!0IA", File.ReadAllText(PathOf("dhsent.txt")));
        }

        [Fact]
        public void ShugangListSendsEveryKeyAndClearEmptiesThem()
        {
            // The key file is deleted first so the lines checked below come only from this push.
            File.Delete(PathOf("sgkeys.txt"));
            Assert.Equal("成功", window.Push(MainWindow.List("4", "SM-110 1"))["status"]);
            Assert.Equal(new[] { "1\t320999\t苹果", "2\t321000\t香蕉" }, File.ReadAllLines(PathOf("sgkeys.txt")));
            Clear("6", null);
            // The result dialog is not checked here. Instead the test polls for up to 10 s until
            // sgkeys.txt is empty; the lambda gives "" to end the wait and null to keep waiting.
            Ui.Wait(() => new FileInfo(PathOf("sgkeys.txt")).Length == 0 ? "" : null, 10000, "keys to be deleted");
        }

        [Fact]
        public void AclasListFillsBothTablesAndClearEmptiesThePlus()
        {
            Assert.Equal("成功", window.Push(MainWindow.List("6", "LS 1"))["status"]);
            Assert.Equal(3, File.ReadAllLines(PathOf("aclas_127.0.0.1_HotKey.txt")).Length);
            String[] plus = File.ReadAllLines(PathOf("aclas_127.0.0.1_PLU.txt"));
            Assert.Equal(2, plus.Length);
            Assert.StartsWith("10001\t10001\t21\t1\t苹果", plus[1]);

            Clear("7", "电子秤商品数据清除成功！");
            Assert.Equal(0, new FileInfo(PathOf("aclas_127.0.0.1_PLU.txt")).Length);
        }

        [Fact]
        public void AclasToolThatFailsGivesAFailedRecord()
        {
            // The console tool is moved aside so starting it fails; the finally block moves it
            // back so later tests can use it.
            File.Move(PathOf("AclasSDKConsole.exe"), PathOf("AclasSDKConsole.exe.away"));
            try
            {
                int before = MainWindow.Query("SELECT * FROM SCALE_INFO").Rows.Count;
                // Publish is used rather than Push, so the dialog naming the tool is read before
                // the record is awaited.
                MainWindow.Publish(MainWindow.List("6", "LS 1"));
                Assert.Contains("AclasSDKConsole.exe", Ui.Answer());
                DataTable records = Ui.Wait(() =>
                {
                    // Ordering by create_time and then rowid, both descending, puts the newest
                    // record first even when two records share a create_time.
                    DataTable table = MainWindow.Query("SELECT status FROM SCALE_INFO ORDER BY create_time DESC, rowid DESC");
                    return table.Rows.Count > before ? table : null;
                }, 10000, "transfer record");
                Assert.Equal("失败", records.Rows[0][0]);
            }
            finally
            {
                File.Move(PathOf("AclasSDKConsole.exe.away"), PathOf("AclasSDKConsole.exe"));
            }
        }
    }
}
