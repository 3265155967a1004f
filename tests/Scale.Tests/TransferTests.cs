/*
 * Pushes goods lists through the shared MainWindow fixture and checks the outcome in three places:
 * the returned scale record and its status, the RECV_MQ and SCALE_DETAIL tables, and the files
 * written under Data/Input. Message boxes are read and answered with Ui.Answer. Because the
 * "window" collection shares one window and does not run its tests in parallel, changes to the
 * per-piece box or the Data/Output folder affect later tests, so each test puts back what it
 * changes.
 */
using System;
using System.Configuration;
using System.Data;
using System.IO;
using System.Text;
using System.Windows.Forms;
using Xunit;

namespace Scale.Tests
{
    /// <summary>
    /// Pushed goods lists through the broker to each make's writer and its record, and the
    /// clear of each make.
    /// </summary>
    [Collection("window")]
    public class TransferTests
    {
        /// <summary>
        /// The fixture is shared by every class in the "window" collection.
        /// </summary>
        private readonly MainWindow window;

        public TransferTests(MainWindow window)
        {
            this.window = window;
        }

        private static String Read(String name, Encoding encoding = null)
        {
            // Paths are relative to the program folder, and files are read as UTF-8 unless another
            // encoding is passed.
            return File.ReadAllText(Path.Combine(MainWindow.BasePath, name), encoding ?? Encoding.UTF8);
        }

        private void SetPerPiece(String text)
        {
            // Ui.Run moves the write onto the window's own thread, because a control may only be
            // touched from the thread that created it.
            Ui.Run(window.Main, () => Ui.Get<RichTextBox>(window.Main, "richTextBox1").Text = text);
        }

        [Fact]
        public void MettlerListIsStoredWrittenAsTaskFilesAndLogged()
        {
            String body = MainWindow.List("5", "bPlus 1");
            DataRow record = window.Push(body);
            Assert.Equal("成功", record["status"]);
            // The raw body is stored unchanged as the newest RECV_MQ row.
            Assert.Equal(body, MainWindow.Query("SELECT MQJSON FROM RECV_MQ ORDER BY ID DESC").Rows[0][0]);
            // Detail rows are linked through the record's ID; the two goods in the list give two
            // rows.
            Assert.Equal(2, MainWindow.Query("SELECT * FROM SCALE_DETAIL WHERE scaleinfo_id = '" + record["ID"] + "'").Rows.Count);
            foreach (String file in new[] { "Task.xml", "DeviceList.xml", "WriteGoodsCmd.xml", "WritePresetKeyCmd.xml" })
            {
                Assert.True(File.Exists(Path.Combine(MainWindow.BasePath, "Data/Input/" + file)), file);
            }
            Assert.Contains("苹果", Read("Data/Input/Goods.xml"));
            // The preset key file numbers its keys, so key 2 must appear.
            Assert.Contains("<KeyNo>2</KeyNo>", Read("Data/Input/PresetKey.xml"));
            // A good without a number takes its key code, as on the other makes.
            Assert.Equal("成功", window.Push(body.Replace("\"no\":\"0\"", "\"no\":\"\""))["status"]);
        }

        [Fact]
        public void MettlerTaskThatCannotRunGivesAFailedRecord()
        {
            // Without the Output folder the library cannot write the task result.
            String output = Path.Combine(MainWindow.BasePath, "Data/Output");
            // The folder is deleted recursively; the finally block recreates it so later pushes
            // can write their task results again.
            Directory.Delete(output, true);
            try
            {
                // When the task cannot run, the record is still created, with status "失败".
                Assert.Equal("失败", window.Push(MainWindow.List("5", "bPlus 1"))["status"]);
            }
            finally
            {
                Directory.CreateDirectory(output);
            }
        }

        [Fact]
        public void PerPiecePluIsPricedPerPieceOnBPlusOnly()
        {
            // The listed codes may be separated by a comma and a space.
            SetPerPiece("20003, 10001");
            window.Push(MainWindow.List("5", "bPlus 1"));
            String bPlus = Read("Data/Input/Goods.xml");
            // The same codes sent to the RL00 make produce no PCS unit.
            window.Push(MainWindow.List("1", "RL00 2"));
            String rl00 = Read("Data/Input/Goods.xml");
            // A longer code that holds 10001 is another good.
            SetPerPiece("100012");
            window.Push(MainWindow.List("5", "bPlus 1"));
            String longer = Read("Data/Input/Goods.xml");
            // The box is cleared before the asserts, so a failing assert cannot leave codes behind
            // for other tests.
            SetPerPiece("");
            // At least one good is counted in pieces while the others stay in kilograms.
            Assert.Contains("UnitOfMeasureCode=\"PCS\"", bPlus);
            Assert.Contains("UnitOfMeasureCode=\"KGM\"", bPlus);
            Assert.DoesNotContain("PCS", rl00);
            Assert.DoesNotContain("PCS", longer);
        }

        [Fact]
        public void KeyInfoGivesLevelCountAndRowOnBothLevels()
        {
            // Traced from the cases: with 70 keys per level and rows of 10, key 25 is level 1, row
            // 3, place 5. Key 30 fills its row, so its place is 10, not 0. Key 75 lies past 70, so
            // it is level 2, row 1, place 5. Key 90 is level 2, row 2, place 10. The last value
            // repeats the 70 that was passed in.
            Assert.Equal(new[] { 1, 3, 5, 70 }, (int[])Ui.Call(window.Main, "getKeyInfo", 25, 70, 10));
            Assert.Equal(new[] { 1, 3, 10, 70 }, (int[])Ui.Call(window.Main, "getKeyInfo", 30, 70, 10));
            Assert.Equal(new[] { 2, 1, 5, 70 }, (int[])Ui.Call(window.Main, "getKeyInfo", 75, 70, 10));
            Assert.Equal(new[] { 2, 2, 10, 70 }, (int[])Ui.Call(window.Main, "getKeyInfo", 90, 70, 10));
        }

        [Fact]
        public void BodyThatIsNotJsonShowsItsErrorAndIsNotStored()
        {
            int before = MainWindow.Query("SELECT * FROM RECV_MQ").Rows.Count;
            // Publish sends the body directly, without waiting for a record.
            MainWindow.Publish("not json");
            // The parse message varies, so the test checks only that some text was shown.
            Assert.NotEmpty(Ui.Answer());
            Assert.Equal(before, MainWindow.Query("SELECT * FROM RECV_MQ").Rows.Count);
        }

        [Fact]
        public void MalformedScaleAddressIsRefusedWithoutARecord()
        {
            int before = MainWindow.Query("SELECT * FROM SCALE_INFO").Rows.Count;
            // The third argument is the scale's address; 300 is outside the 0–255 range of an
            // octet.
            MainWindow.Publish(MainWindow.List("5", "bPlus 1", "300.1.1.1"));
            Assert.Equal("该IP地址无效或者网络不通！", Ui.Answer());
            Assert.Equal(before, MainWindow.Query("SELECT * FROM SCALE_INFO").Rows.Count);
        }

        [Fact]
        public void MettlerClearRunsTheDeleteTask()
        {
            // As on a first start, the window loads with no Output folder; the broker is out of
            // reach, so the load ends after the folders. The clear then reads the task result.
            Directory.Delete(Path.Combine(MainWindow.BasePath, "Data/Output"), true);
            // The settings are reached by reflection, and the broker host is pointed at an address
            // with nothing listening.
            SettingsBase settings = (SettingsBase)typeof(Main).Assembly.GetType("Scale.Properties.Settings").GetProperty("Default").GetValue(null);
            Object host = settings["mqttHost"];
            settings["mqttHost"] = "127.0.0.2";
            try
            {
                // The exception thrown by the load comes back through Invoke.
                Assert.ThrowsAny<Exception>(() => Ui.Call(window.Main, "Main_Load", null, EventArgs.Empty));
            }
            finally
            {
                // The real host is restored so later tests can reach the broker.
                settings["mqttHost"] = host;
            }

            // Selects the row of scale 2 and clicks its clear button.
            window.PressOnScale("2", "button4_Click");
            // The first box asks for confirmation and is answered OK; the second reports the
            // result.
            Assert.StartsWith("你确定要清除【2号秤-RL00 2】", Ui.Answer());
            Assert.Equal("电子秤商品数据清除成功！", Ui.Answer());
            Assert.Contains("DeleteAll", Read("Data/Input/WriteGoodsCmd.xml"));
            Assert.Contains("<CommandText>PresetDefinition</CommandText>", Read("Data/Input/WritePresetKeyCmd.xml"));
        }
    }
}
