/*
 * Checks Provider.Download by reading back the file it writes for the given address and comparing
 * each line with an expected tab-separated record. The constructor and Dispose both delete that
 * file, so each test starts without it and File.Exists shows whether anything was sent. Goods
 * builds one weighed row and one counted row, and Filter builds the item_no table that narrows
 * them. An empty returned string means success; any other string is the error message, and in that
 * case nothing is written.
 */
using System;
using System.Data;
using System.IO;
using EVMETOR.ElectronicScale.Dll14;
using Xunit;

namespace Scale.Tests
{
    // Provider.Download through the LNA SDK stand-in, which writes lna_<ip>.txt in the working folder.
    public class ProviderTests : IDisposable
    {
        /// <summary>
        /// The written file name is built from this address, so the expected path below must use
        /// the same value.
        /// </summary>
        private const String Ip = "127.0.0.1";
        private readonly String sent = Path.Combine(Environment.CurrentDirectory, "lna_" + Ip + ".txt");

        /// <summary>
        /// Expected line for the weighed row: weighing "1" gives price_model=0, and {0} receives
        /// item_no or item_subno depending on internalCode.
        /// </summary>
        private const String Apple = "goodsid=1\tgoodsname=苹果\tunit=千克\titem_no={0}\tdeptid=01\tprice=12.50\tprice_model=0\tlabel_no=0\tbarcode_type=13";
        /// <summary>
        /// Expected line for the counted row: weighing "计数" gives price_model=1.
        /// </summary>
        private const String Egg = "goodsid=3\tgoodsname=鸡蛋\tunit=个\titem_no={0}\tdeptid=02\tprice=1.20\tprice_model=1\tlabel_no=0\tbarcode_type=7";

        public ProviderTests()
        {
            // xUnit builds a new instance for each test, so every test starts without the file;
            // File.Delete does not throw when the file is absent.
            File.Delete(sent);
        }

        public void Dispose()
        {
            File.Delete(sent);
        }

        // Columns as the host gives them: index 2 is the goods id, index 8 the unit.
        private static DataRow[] Goods(String applePrice = "12.50")
        {
            DataTable t = new DataTable();
            foreach (String name in new String[] { "item_no", "item_subno", "goods_id", "item_name", "partno", "sale_price", "weighing", "bartype", "unit" })
            {
                t.Columns.Add(name);
            }
            // applePrice lets a test replace the price with text that cannot be parsed.
            t.Rows.Add("1001", "21001", "1", "苹果", "01", applePrice, "1", "13", "千克");
            t.Rows.Add("1003", "21003", "3", "鸡蛋", "02", "1.20", "计数", "7", "个");
            return t.Select();
        }

        private static DataTable Filter(params String[] itemNos)
        {
            DataTable t = new DataTable();
            t.Columns.Add("item_no");
            foreach (String no in itemNos)
            {
                t.Rows.Add(no);
            }
            return t;
        }

        [Theory]
        [InlineData(false, "1001", "1003")]
        [InlineData(true, "21001", "21003")]
        public void Download_SendsEveryField_WithItemOrInternalCode(bool internalCode, String appleCode, String eggCode)
        {
            // An empty filter table sends every row.
            Assert.Equal("", Provider.Download(Ip, Goods(), Filter(), internalCode));

            // Lines come out in row order, and internalCode switches only the item_no field.
            Assert.Equal(new String[] { String.Format(Apple, appleCode), String.Format(Egg, eggCode) }, File.ReadAllLines(sent));
        }

        [Fact]
        public void Download_SendsOnlyFilteredRows_OrAllWhenFilterEmptyOrNull()
        {
            // "9999" matches no row and is ignored, so only the egg is sent.
            Assert.Equal("", Provider.Download(Ip, Goods(), Filter("1003", "9999"), false));
            Assert.Equal(new String[] { String.Format(Egg, "1003") }, File.ReadAllLines(sent));

            Assert.Equal("", Provider.Download(Ip, Goods(), Filter(), false));
            Assert.Equal(2, File.ReadAllLines(sent).Length);

            // The file is deleted here so the count below comes from the null-filter call and not
            // from the earlier one.
            File.Delete(sent);
            Assert.Equal("", Provider.Download(Ip, Goods(), null, false));
            Assert.Equal(2, File.ReadAllLines(sent).Length);
        }

        [Fact]
        public void Download_BlankPrice_ReturnsParseErrorAndSendsNothing()
        {
            // The expected text comes from the runtime's own parse failure, because Download
            // returns that exception message unchanged.
            String parseError = Assert.Throws<FormatException>(() => decimal.Parse("")).Message;

            Assert.Equal(parseError, Provider.Download(Ip, Goods(" "), Filter(), false));
            Assert.False(File.Exists(sent));
        }

        [Fact]
        public void Download_BadAddress_ReturnsSetIpFailure()
        {
            // A three-part address fails before any goods are written.
            Assert.Equal("佰伦斯LNA设置IP地址失败，请检查秤或使用秤测试工具测试正常后重新设置！", Provider.Download("127.0.0", Goods(), Filter(), false));
            Assert.False(File.Exists(sent));
        }
    }
}
