/*
 * Drives the transfer-log buttons and grid of the shared main window by calling their handlers
 * through Ui, then checks both the controls and the database tables behind them. Each test pushes
 * a list first so that a fresh record exists. Records from other tests in the collection may
 * remain, so the checks look only at the newest row or at one record's details. The exception is
 * the clear test, which expects every table to be empty.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Scale.Tests
{
    /// <summary>
    /// The transfer log: refresh, details, close details, clear all.
    /// </summary>
    [Collection("window")]
    public class LogTests
    {
        private readonly MainWindow window;

        public LogTests(MainWindow window)
        {
            this.window = window;
        }

        [Fact]
        public void RefreshShowsTheNewestRecordFirstWithItsTime()
        {
            DataRow record = window.Push(MainWindow.List("5", "bPlus 1"));
            // Refreshes the grid. Row 0 must then be this push's record, with its ID in column 0,
            // scale name in column 1, status in column 3 and, in column 4, a time less than a
            // minute old.
            Ui.Call(window.Main, "button2_Click", null, EventArgs.Empty);
            DataGridView grid = Ui.Get<DataGridView>(window.Main, "dataGridView1");
            Assert.Equal(record["ID"], grid.Rows[0].Cells[0].Value);
            Assert.Equal("bPlus 1", grid.Rows[0].Cells[1].Value);
            Assert.Equal("成功", grid.Rows[0].Cells[3].Value);
            Assert.True(DateTime.Now - DateTime.Parse((String)grid.Rows[0].Cells[4].Value) < TimeSpan.FromMinutes(1));
        }

        [Fact]
        public void DetailsShowTheGoodsOfTheRecordAndCloseHidesThem()
        {
            window.Push(MainWindow.List("5", "bPlus 1"));
            String id = (String)window.Push(MainWindow.List("1", "RL00 2"))["ID"];
            Ui.Call(window.Main, "button2_Click", null, EventArgs.Empty);
            DataGridView grid = Ui.Get<DataGridView>(window.Main, "dataGridView1");
            // The handler is called directly, so the current cell is first set to the details cell
            // (column 5 of the newest row), as a click would set it.
            Ui.Run(window.Main, () => grid.CurrentCell = grid.Rows[0].Cells[5]);
            Ui.Call(window.Main, "dataGridView1_CellContentClick", grid, new DataGridViewCellEventArgs(5, 0));
            Panel panel = Ui.Get<Panel>(window.Main, "panel1");
            Assert.True(panel.Visible);
            DataTable detail = Ui.Get<scaleDataSet3>(window.Main, "scaleDataSet3").SCALE_DETAIL;
            Assert.Equal(2, detail.Rows.Count);
            // Both detail rows must belong to the RL00 2 record, not the bPlus record pushed
            // before it, so the details follow the clicked row.
            Assert.All(detail.Rows.Cast<DataRow>(), r => Assert.Equal(id, r["scaleinfo_id"]));
            Assert.Equal("苹果", detail.Rows[0]["goods_name"]);
            Ui.Call(window.Main, "button3_Click", null, EventArgs.Empty);
            Assert.False(panel.Visible);
        }

        [Fact]
        public void ClearEmptiesTheLog()
        {
            window.Push(MainWindow.List("5", "bPlus 1"));
            Ui.Call(window.Main, "button1_Click", null, EventArgs.Empty);
            Assert.Equal(0, Ui.Get<DataGridView>(window.Main, "dataGridView1").Rows.Count);
            foreach (String table in new[] { "RECV_MQ", "SCALE_INFO", "SCALE_DETAIL" })
            {
                Assert.Equal(0, MainWindow.Query("SELECT * FROM " + table).Rows.Count);
            }
        }
    }
}
