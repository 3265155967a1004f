/*
 * Receives goods lists for this store's scales over MQTT, sends each list to the scale through the
 * writer that matches its type code, and records every transfer in the local database for the log
 * tab. Main_Load first prepares the Data\Input and Data\Output folders, then connects and
 * subscribes, then loads the scale list from the web service through button5_Click. client_recvMsg
 * stores the raw message, empties both folders and calls one of the five *_WriteScale methods.
 * Each writer pings the scale, builds the files or structures its sender expects, sends them and
 * passes the outcome to saveData. The scale tab clears a selected scale by turning its grid row
 * into a ScaleData without items and calling the matching *_ClearScale method, which reports
 * through message boxes and writes no log. The writers and the task-file clear path share
 * basePath, the task and result file paths, and the per-piece PLU list held in richTextBox1.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using Scale.bean;
using System.IO;
using Scale.utils;
using Scale.bean.scaleXml;
using uPLibrary.Networking.M2Mqtt.Messages;
using uPLibrary.Networking.M2Mqtt;
using Newtonsoft.Json;
using System.Security.Cryptography;
using Microsoft.Win32;
using System.Web.Script.Serialization;

namespace Scale
{
    /// <summary>
    /// The broker client exists only as a local in Main_Load. Its event subscriptions to this
    /// form's handlers are what tie it to the form, and no member of the form keeps a reference to
    /// it.
    /// </summary>
    public class Main : Form
    {
        /// <summary>
        /// The business and shop codes become the last two parts of the subscribed topic. Only the
        /// constructor sets them.
        /// </summary>
        private String businessCode;
        private String shopCode;
        /// <summary>
        /// Passed with the scale list request in button5_Click.
        /// </summary>
        private String access_token;
        /// <summary>
        /// The base address of the web service. button5_Click appends the scale list path to it.
        /// </summary>
        private String serviceUrl;

        /// <summary>
        /// Task.xml under Data\Input. tld_WriteScale and tld_ClearScale serialize the task here and
        /// then pass the same path to the executor.
        /// </summary>
        private String inputFilePath;
        /// <summary>
        /// TaskResult.xml under Data\Output. It is written into the task as its output file and is
        /// also passed to the executor beside the task path.
        /// </summary>
        private String outputFilePath;
        /// <summary>
        /// The application base folder. Every working file path in this form is built from it by
        /// plain string concatenation.
        /// </summary>
        private String basePath;

        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.Button button1;
        /// <summary>
        /// The transfer log grid, bound to SCALE_INFO. A click on its content opens the detail
        /// panel for the current row.
        /// </summary>
        private System.Windows.Forms.DataGridView dataGridView1;
        private scaleDataSet scaleDataSet;
        private System.Windows.Forms.BindingSource sCALEINFOBindingSource;
        private Scale.scaleDataSetTableAdapters.SCALE_INFOTableAdapter sCALE_INFOTableAdapter;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button button3;
        private System.Windows.Forms.DataGridViewTextBoxColumn iDDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn scalenameDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn goodsNumDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn statusDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn createtimeDataGridViewTextBoxColumn;
        /// <summary>
        /// A button column bound to ID. Because UseColumnTextForButtonValue is set, every row shows
        /// the column's own text instead of the ID.
        /// </summary>
        private System.Windows.Forms.DataGridViewButtonColumn xiangqing;
        /// <summary>
        /// The detail grid inside panel1. It shows the SCALE_DETAIL rows of one log entry.
        /// </summary>
        private System.Windows.Forms.DataGridView dataGridView2;
        private scaleDataSet3 scaleDataSet3;
        private System.Windows.Forms.BindingSource sCALEDETAILBindingSource;
        private Scale.scaleDataSet3TableAdapters.SCALE_DETAILTableAdapter sCALE_DETAILTableAdapter;
        private System.Windows.Forms.DataGridViewTextBoxColumn iDDataGridViewTextBoxColumn1;
        private System.Windows.Forms.DataGridViewTextBoxColumn goods_name;
        private System.Windows.Forms.DataGridViewTextBoxColumn pluCode;
        private System.Windows.Forms.DataGridViewTextBoxColumn plu;
        private System.Windows.Forms.DataGridViewTextBoxColumn netPrice;
        private System.Windows.Forms.DataGridViewTextBoxColumn shelfLift;
        private System.Windows.Forms.Button button4;
        /// <summary>
        /// The scale list grid. button4_Click and button6_Click read its cells by index, so its
        /// column order decides what those handlers read.
        /// </summary>
        private System.Windows.Forms.DataGridView dataGridView3;
        private scaleDataSet1 scaleDataSet1;
        private System.Windows.Forms.BindingSource sCALESBindingSource;
        private Scale.scaleDataSet1TableAdapters.SCALESTableAdapter sCALESTableAdapter;
        private System.Windows.Forms.Button button5;
        private System.Windows.Forms.DataGridViewTextBoxColumn idCodeDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn 秤名秤;
        /// <summary>
        /// A hidden column. Its cell still exists at index 2, and the clear handler reads it as the
        /// scale name.
        /// </summary>
        private System.Windows.Forms.DataGridViewTextBoxColumn 秤名称1;
        /// <summary>
        /// Despite its header, this column is bound to scaleNo. That text is what button4_Click
        /// searches for model names.
        /// </summary>
        private System.Windows.Forms.DataGridViewTextBoxColumn 秤类型;
        private System.Windows.Forms.DataGridViewTextBoxColumn scaleIpDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn scalePortDataGridViewTextBoxColumn;
        private System.Windows.Forms.Button button6;
        /// <summary>
        /// Holds the per-piece PLU codes. It is bound to the jijianPlu setting, and db_WriteScale
        /// and tld_WriteScale split its text on ASCII and full-width commas.
        /// </summary>
        private System.Windows.Forms.RichTextBox richTextBox1;
        private System.Windows.Forms.Label label1;
        /// <summary>
        /// The container for designer components that need disposing. Dispose releases it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Takes the session values the form needs later: the codes for the broker topic, and the
        /// token and address for the scale list request.
        /// </summary>
        public Main(String businessCode, String shopCode, String accessToken, String serviceUrl)
        {
            InitializeComponent();
            // This is set after InitializeComponent, so it replaces the CenterParent value that
            // the designer assigns.
            StartPosition = FormStartPosition.CenterScreen;
            this.businessCode = businessCode;
            this.shopCode = shopCode;
            access_token = accessToken;
            this.serviceUrl = serviceUrl;
            // The paths below are appended to this value directly, with no separator inserted
            // between them.
            basePath = AppDomain.CurrentDomain.BaseDirectory;
            // The task file the executor reads. Its name and folder must match what tld_WriteScale
            // and tld_ClearScale serialize.
            inputFilePath = basePath + "Data\\Input\\Task.xml";
            outputFilePath = basePath + "Data\\Output\\TaskResult.xml";
        }

        /// <summary>
        /// Runs once when the form first loads. It prepares the folders, fills the log grid,
        /// connects to the broker and then loads the scale list, in that order.
        /// </summary>
        private void Main_Load(object sender, EventArgs e)
        {
            // Creates the working folders before any transfer writes into them.
            if (!Directory.Exists(basePath + "Data\\Input\\"))
            {
                // Both working folders must exist before the writers serialize files into them.
                Directory.CreateDirectory(basePath + "Data\\Input\\");
            }
            if (!Directory.Exists(basePath + "Data\\Output\\"))
            {
                Directory.CreateDirectory(basePath + "Data\\Output\\");
                // The empty result file is created only when the Output folder is new. An existing
                // folder is left as it is. Close releases the handle returned by File.Create, so
                // later code can open the file.
                File.Create(outputFilePath).Close();
            }
            // Fills the log grid through the adapter's FillBy query. ClearBeforeFill is set in the
            // designer, so the table is emptied first.
            this.sCALE_INFOTableAdapter.FillBy(this.scaleDataSet.SCALE_INFO);
            // Writes the two codes to the console only. Nothing else depends on this line.
            Console.WriteLine(businessCode + ":" + shopCode);

            // The broker host and both credentials come from application settings, not from the
            // constructor arguments.
            String host = Properties.Settings.Default.mqttHost;
            String accessKey = Properties.Settings.Default.mqttAccessKey;
            String secretKey = Properties.Settings.Default.mqttSecretKey;
            // The topic prefix. The business and shop codes are appended below to form the full
            // subscription.
            String topic = "11WLW_SYNC_SCALES_MQ";
            String groupID = "GID_scalePosClientForPc";

            // The client is only constructed here. The connection is opened later by Connect,
            // after the handlers are attached.
            MqttClient client = new MqttClient(host);
            // Handlers are attached before Connect and Subscribe, so the first message published
            // after subscribing already reaches client_recvMsg.
            client.MqttMsgPublishReceived += client_recvMsg;
            client.MqttMsgPublished += client_publishSuccess;
            client.ConnectionClosed += client_connectLose;
            // The password is the Base64 HMAC-SHA1 of the group ID, using the secret key. Only the
            // part before any '@' is signed. This ID has no '@', so the whole string is used.
            string password = HMACSHA1(secretKey, groupID.Split('@')[0]);
            // Connects with a clean session and a 60-second keep-alive. Messages sent while the
            // client was offline are not kept for it.
            client.Connect(groupID, accessKey, password, true, 60);

            // Prints the same topic string that Subscribe uses, including the trailing slash. The
            // topic has no wildcard, so the publisher's topic must match it character for
            // character.
            Console.WriteLine("send Topic is " + topic + "/" + businessCode + "/" + shopCode + "/");
            // The topic is specific to this business and shop, so the client receives only its own
            // store's lists. The zeroed byte array sets QoS 0.
            client.Subscribe(new String[1]
            {
                topic + "/"+ businessCode + "/" +shopCode + "/"
            }, new byte[1]);
            // Loads the scale list from the service at startup.
            button5_Click(sender, e);

        }

        /// <summary>
        /// Asks for confirmation and ends the process when the user answers OK.
        /// </summary>
        private void Main_FormClosed(object sender, FormClosedEventArgs e)
        {
            DialogResult dr = MessageBox.Show("你确定要关闭吗！", "提示信息", MessageBoxButtons.OKCancel, MessageBoxIcon.Information);
            // Cancel has no effect here. FormClosed comes after the close, and its event arguments
            // have no Cancel flag.
            if (dr == DialogResult.OK)
            {
                Application.Exit();
                Application.ExitThread();
                // Exit(0) ends the process, so shutdown does not depend on the two Application
                // calls before it.
                System.Environment.Exit(0);
            }
        }
        /// <summary>
        /// Exit(0) ends the process immediately, so the two calls after it never run. Cancel keeps
        /// the form open.
        /// </summary>
        private void Main_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Runs for every close request on the form, so the confirmation is shown before the
            // form goes away.
            DialogResult dr = MessageBox.Show("你确定要关闭吗！", "提示信息", MessageBoxButtons.OKCancel, MessageBoxIcon.Information);
            if (dr == DialogResult.OK)
            {
                System.Environment.Exit(0);
                Application.ExitThread();
                Application.Exit();
            }
            else
            {
                e.Cancel = true;
            }
        }
        // 处理来自服务器的消息
        void client_recvMsg(object sender, MqttMsgPublishEventArgs e)
        {
            // Logs the raw body. The same bytes are decoded again for parsing and storage.
            Console.WriteLine("Recv Msg : Topic is " + e.Topic + " ,Body is " + Encoding.UTF8.GetString(e.Message));
            // A new serializer is created for each message. It holds no state from one message to
            // the next.
            JavaScriptSerializer serializer = new JavaScriptSerializer();
            // Any exception in the steps below ends handling of this message with a message box,
            // whether it comes from parsing, the insert, clearing the folders or a writer. Nothing
            // is retried.
            try
            {
                // The message is parsed before it is logged. A body that does not parse throws
                // into the catch below and is never stored.
                ScaleData scaleData = serializer.Deserialize<ScaleData>(Encoding.UTF8.GetString(e.Message)); //反序列化

                // 把实时数据保存起来
                String insertSql  = "INSERT INTO RECV_MQ ( MQJSON) values ('"+ EscapeSql(Encoding.UTF8.GetString(e.Message))+"')";
                // The message is stored before the transfer starts. It stays in RECV_MQ whether or
                // not the transfer works later.
                DbUtil.ExecuteNonQuery(insertSql, null);
                // Input and Output are cleared for each message so files from an earlier transfer
                // are not picked up again.
                if (Directory.Exists(basePath + "Data\\Input\\"))
                {
                    FileUtil.DelectDir(basePath + "Data\\Input\\");
                }
                if (Directory.Exists(basePath + "Data\\Output\\"))
                {
                    FileUtil.DelectDir(basePath + "Data\\Output\\");
                }
                // Type codes 2, 3, 4 and 6 have their own writers. Every other code, including 1,
                // 5 and 7 to 21, goes through the task-file writer.
                if ("2".Equals(scaleData.scale.type))//单片机
                {
                    db_WriteScale(scaleData);
                }
                else if ("3".Equals(scaleData.scale.type))//大华
                {
                    dh_WriteScale(scaleData);
                }
                else if ("4".Equals(scaleData.scale.type))//数港
                {
                    sg_WriteScale(scaleData);
                }
                else if ("6".Equals(scaleData.scale.type))//捷丰打印秤
                {
                    dj_WriteScale(scaleData);
                }
                else
                {
                    // A message with no type also lands here, because every Equals test above
                    // returns false for null. The model mapping in tld_WriteScale then leaves the
                    // model name empty.
                    tld_WriteScale(scaleData);
                }
            }
            catch (Exception ex)
            {
                // Only the exception text is shown. A failure before a writer reaches saveData
                // leaves no SCALE_INFO row for this message.
                MessageBox.Show(ex.Message);
            }

        }

        //单片机
        private void db_WriteScale(ScaleData scaleData)
        {
            // Every writer starts with this reachability check. When it fails, the user is told,
            // and nothing is sent or logged.
            if (!PingUtil.PingIP(scaleData.scale.ip))
            {
                MessageBox.Show("该IP地址无效或者网络不通！");
            }
            else
            {
                // A one-element scale array. The scale count passed to ItemsSend is taken from its
                // length, so it is 1.
                DibalScale[] scale = new DibalScale[1];
                // scale.no must be numeric, or int.Parse throws and the catch in client_recvMsg
                // shows the error.
                int number = int.Parse(scaleData.scale.no); // -1 传文件（dbitems.txt）
                string ip = scaleData.scale.ip;//如果number不等于0 ourIP 本机的ip 
                // Fixed ports for this scale family. 3001 goes in the out-port position of the
                // constructor and 3000 in the port position.
                int port_out = 3001;
                int port = 3000;
                string scaleType = "";
                // The Dibal model is chosen from the scale name. Names containing either series
                // word use GAMMA500, and all others use LSERIES.
                if (scaleData.scale.name.Contains("清风") || scaleData.scale.name.Contains("劲风"))
                {
                    scaleType = "GAMMA500";
                }
                else
                {
                    scaleType = "LSERIES";
                }
                string display = "GRAPHIC";//秤显示设备
                string text2 = string.Empty;//秤文本设备
                int infotype = 0;// 文件传输方式
                // The file sits in Data\Output, which client_recvMsg has just emptied.
                string infodata = basePath + "Data\\Output\\db.txt";
                DibalScale dibalScale = new DibalScale(number, ip, port_out, port, scaleType, display, text2, infotype, infodata);
                scale[0] = dibalScale;

                // One item per incoming goods row, in the same order. An empty goods array gives
                // an empty item list.
                DibalItem[] items = new DibalItem[scaleData.item.Length];
                // The box is read on its own thread; this method runs on the broker client's.
                string jijianPlu = (string)richTextBox1.Invoke(new Func<string>(() => richTextBox1.Text));
                for (int i = 0; i < scaleData.item.Length; i++)
                {
                    int plu;
                    int combination;
                    double price;
                    String plu_name;
                    int ExtKeyIndex;
                    int ExtKeyData = 0;
                    // Starts as ten zero characters for every item. A non-empty shelfLift replaces
                    // it below.
                    String key4Normal = "0000000000";//<0~9>Speed code index for normal sale 0 invalid speed code index is 0 4
                    // These values are the same for every item: promotion index 1, restitution
                    // index 0, count 0, an empty reserved field and useExcel 0.
                    int promotionIndex = 1;
                    int RestitutionIndex = 0;
                    int count = 0;

                    String reserved = string.Empty;
                    int useExcel = 0;

                    // Without a PLU code, the key code is used as the PLU and combination is set
                    // to -1. With one, the PLU code also goes into ExtKeyData and the key code
                    // becomes the combination.
                    if (scaleData.item[i].pluCode == null || "".Equals(scaleData.item[i].pluCode))
                    {
                        // keyCode must then be a whole number. Null or non-numeric text throws,
                        // and the catch in client_recvMsg ends the whole message.
                        plu = int.Parse(scaleData.item[i].keyCode);
                        combination = -1;
                    }
                    else
                    {
                        // For example, pluCode "20015" with keyCode "12" gives plu 20015,
                        // ExtKeyData 20015 and combination 12. pluCode "" with keyCode "12" gives
                        // plu 12, combination -1 and ExtKeyData 0.
                        plu = int.Parse(scaleData.item[i].pluCode);
                        ExtKeyData = int.Parse(scaleData.item[i].pluCode);
                        combination = int.Parse(scaleData.item[i].keyCode);
                    }
                    price = Convert.ToDouble(scaleData.item[i].netPrice);
                    plu_name = scaleData.item[i].name;
                    // The text box holds whole codes separated by commas. Only a code equal to the
                    // PLU code marks the item as priced per piece.
                    if (!string.IsNullOrEmpty(scaleData.item[i].pluCode) && Array.Exists(jijianPlu.Split(',', '，'), code => code.Trim() == scaleData.item[i].pluCode))
                    {
                        // For example, a box holding "20015, 20016" matches pluCode "20016" after
                        // trimming, but it does not match "2001". A partial code never counts.
                        ExtKeyIndex = 1;
                    }
                    else
                    {
                        ExtKeyIndex = 0;
                    }

                    // A non-empty shelfLift replaces the default ten-zero speed code string.
                    if (scaleData.item[i].shelfLift != null && !"".Equals(scaleData.item[i].shelfLift))
                    {
                        // The value is passed on as written, with no check on its length or its
                        // characters.
                        key4Normal = scaleData.item[i].shelfLift;
                    }

                    // The arguments follow the DibalItem constructor order. Count, promotion,
                    // restitution, reserved and useExcel keep the fixed values set above.
                    items[i] = new DibalItem(plu, combination, price, plu_name, ExtKeyIndex, count, key4Normal, promotionIndex, ExtKeyData, RestitutionIndex, reserved, useExcel);
                }

                // Starts as success and is changed only when the reply is not OK.
                string result = "成功";
                // Only "OK" counts as success. Any other reply, including the library-missing
                // message, is logged as a failure.
                string sendResult = DBFileExecute.ItemsSend(scale, scale.Length, items, items.Length, 1, 2);
                if (sendResult == "OK")
                {

                }
                else if (sendResult == "No commL.dll")
                {
                    result = "失败";
                }
                else
                {
                    result = "失败";
                }
                // Logged whether the send worked or not. The status column records the outcome.
                saveData(result, scaleData);

            }

        }

        //大华
        private void dh_WriteScale(ScaleData scaleData)
        {
            if (!PingUtil.PingIP(scaleData.scale.ip))
            {
                MessageBox.Show("该IP地址无效或者网络不通！");
            }
            else
            {

                // Each ini file is deleted and written again, so only the current scale's IP and
                // settings are passed on.
                string dhip_ini = basePath + "dhip.ini";
                // File.Delete does nothing when the file is missing, so the first run needs no
                // special case.
                File.Delete(dhip_ini);
                using (StreamWriter sr = new StreamWriter(dhip_ini))
                {
                    // One line: the scale address, a tab and the number 3.
                    sr.WriteLine(scaleData.scale.ip + "\t" + 3);
                }

                string dhplupathname_ini = basePath + "dhplupathname.ini";
                string dhplu_txt = basePath + "dhplu.txt";
                File.Delete(dhplupathname_ini);
                File.Delete(dhplu_txt);
                using (StreamWriter sr = new StreamWriter(dhplupathname_ini))
                {
                    // Points the sender at dhplu.txt by a relative path, while the file itself is
                    // written under basePath.
                    sr.WriteLine("_PLU_PATH_\t.\\dhplu.txt");
                }

                string dhpluversion_ini = basePath + "dhpluversion.ini";
                File.Delete(dhpluversion_ini);
                using (StreamWriter sr = new StreamWriter(dhpluversion_ini))
                {
                    sr.WriteLine("PLU_VERSION" + "\t" + 3);
                }

                // The PLU file is written in GB2312 so Chinese names reach the scale in its code
                // page.
                using (StreamWriter sr = new StreamWriter(dhplu_txt, false, Encoding.GetEncoding("GB2312")))
                {
                    // One fixed-layout line per goods item, in the order the items arrived.
                    for (int i = 0; i < scaleData.item.Length; i++)
                    {
                        Item item = scaleData.item[i];
                        StringBuilder str = new StringBuilder();
                        // Each line starts with 1P, then the padded key number, then A.
                        str.Append("1P");
                        // This changes the incoming item itself, so saveData later logs keyCode as
                        // the plu when no was empty or "0".
                        if (item.no == null || "".Equals(item.no) || "0".Equals(item.no))
                        {
                            item.no = item.keyCode;
                        }
                        // The key number is padded to 4 digits and the PLU code to 5, so every
                        // line keeps fixed column positions.
                        str.Append(StringUtil.addZero(item.no, 4)).Append("A");
                        if (item.pluCode == null)
                        {
                            // A null code becomes empty before padding. The change stays on the
                            // item, so the log shows an empty code instead of null.
                            item.pluCode = "";
                        }
                        str.Append("22").Append(StringUtil.addZero(item.pluCode, 5));
                        // Price goes to whole cents. For example, "12.5" gives 1250. A price with
                        // more than two decimals leaves a fraction in the string, and int.Parse
                        // then throws.
                        String netPrice = (int.Parse((double.Parse(item.netPrice) * 100).ToString())).ToString();
                        // Padded to six characters, like the other numeric fields of the line.
                        str.Append(StringUtil.addZero(netPrice, 6));
                        // From here up to the names, the fields are constants, except idCode from
                        // the message, which is written twice in a row.
                        str.Append("0");
                        str.Append("00");
                        str.Append("00");
                        str.Append("00");
                        str.Append("000");
                        str.Append(scaleData.idCode);
                        str.Append(scaleData.idCode);
                        str.Append("0000000000000");
                        str.Append("00000");
                        str.Append("0002000000000000000000000000");
                        // Names are cut to the first 12 characters. The same name fills all three
                        // name fields.
                        if (item.name.Length > 12)
                        {
                            str.Append("##").Append(item.name.Substring(0, 12));
                            str.Append("##").Append(item.name.Substring(0, 12));
                            str.Append("##").Append(item.name.Substring(0, 12));
                        }
                        else
                        {
                            str.Append("##").Append(item.name);
                            str.Append("##").Append(item.name);
                            str.Append("##").Append(item.name);
                        }
                        // One WriteLine per item, so the file has exactly as many lines as the
                        // message has items.
                        sr.WriteLine(str.ToString());
                    }
                }
                // A return code of 0 means success, and any other code is logged as a failure.
                int code = DHFileExecute.dhSendPluDefault();
                String result = "成功";
                if (code != 0)
                {
                    result = "失败";
                }
                // Logged with the item values as changed above, not as they arrived.
                saveData(result, scaleData);


            }
        }

        //捷丰打印秤
        private void dj_WriteScale(ScaleData scaleData)
        {
            if (!PingUtil.PingIP(scaleData.scale.ip))
            {
                MessageBox.Show("该IP地址无效或者网络不通！");
            }
            else
            {
                // Hot-key file is tab separated, with one line per item. Items without a PLU code
                // bind their key to 0.
                string inputPath = basePath + "Data\\Input\\DjHotKey.txt";
                File.Delete(inputPath);
                // With no encoding argument, StreamWriter writes UTF-8 without a byte order mark.
                using (StreamWriter sw = new StreamWriter(inputPath))
                {
                    // A header line naming the two tab-separated columns.
                    sw.WriteLine("ButtonIndex" + "\t" + "ButtonValue");
                    int itemsNum = scaleData.item.Length;
                    for (int i = 0; i < itemsNum; i++)
                    {
                        String pluCode = scaleData.item[i].pluCode;
                        if (pluCode != null && !"".Equals(pluCode))
                        {
                            sw.WriteLine(scaleData.item[i].keyCode + "\t" + pluCode);
                        }
                        else
                        {
                            sw.WriteLine(scaleData.item[i].keyCode + "\t" + 0);
                        }
                    }
                }
                string input_PLU_Path = basePath + "Data\\Input\\DjPLU.txt";
                File.Delete(input_PLU_Path);
                // Only items with a PLU code get a row, and the PLU code is used as both ID and
                // ItemCode. The file is in GB2312, the code page that the tool reads as Ansi.
                using (StreamWriter sw = new StreamWriter(input_PLU_Path, false, Encoding.GetEncoding("GB2312")))
                {
                    // The header of the PLU table. Every data row below must carry the same
                    // tab-separated columns in this order, including the trailing tab.
                    sw.WriteLine("ID" + "\t" + "ItemCode" + "\t" + "DepartmentID" + "\t" + "GroupID" + "\t" + "Name1" + "\t" + "Name2" + "\t" + "Name3" + "\t" + "Price" + "\t" + "UnitID" + "\t" + "BarcodeType1" + "\t" + "BarcodeType2" + "\t" + "Label1ID" + "\t" + "Label2ID" + "\t" + "ProducedDate" + "\t" + "FreshnessDate" + "\t" + "ValidDate" + "\t" + "PackageType" + "\t" + "PackageWeight" + "\t" + "PackagePrice" + "\t" + "PackageRange" + "\t" + "PackageDays" + "\t" + "PackageHours" + "\t" + "Text1ID" + "\t" + "Text2ID" + "\t" + "Text3ID" + "\t" + "Text4ID" + "\t" + "Text5ID" + "\t" + "Text6ID" + "\t" + "Text7ID" + "\t" + "Text8ID" + "\t" + "DiscountID" + "\t" + "DiscountRate" + "\t" + "HalfDiscount" + "\t" + "QuarterDiscount" + "\t" + "TareID" + "\t" + "TareValue" + "\t" + "IceID" + "\t" + "ICEValue" + "\t" + "OriginID" + "\t" + "TraceabilityID" + "\t" + "LimitPrice" + "\t" + "Tax1" + "\t" + "Tax2" + "\t" + "Tax3" + "\t" + "Tax4" + "\t" + "Flag1" + "\t" + "Flag2" + "\t" + "Flag3" + "\t" + "ProducedDateRule" + "\t" + "FreshnessDateFrom" + "\t" + "ValidDateFrom" + "\t" + "PackageDateFrom" + "\t" + "SpeedCode" + "\t" + "Position1" + "\t" + "SalesCategory" + "\t" + "DiscountBeginTime" + "\t" + "DiscountEndTime" + "\t" + "DiscountPrice" + "\t" + "DiscountFlag" + "\t" + "Message1" + "\t" + "UnitPrintName" + "\t");
                    int itemsNum = scaleData.item.Length;
                    for (int i = 0; i < itemsNum; i++)
                    {
                        Item item = scaleData.item[i];
                        String pluCode = item.pluCode;
                        if (pluCode != null && !"".Equals(pluCode))
                        {
                            // Only the first columns vary: the PLU code twice, the message idCode
                            // as DepartmentID, GroupID 1, the name as Name1 with Name2 and Name3
                            // empty, and netPrice copied as text. All later columns are constants.
                            sw.WriteLine(pluCode + "\t" + pluCode + "\t" + scaleData.idCode + "\t1\t" + item.name + "\t\t\t" + item.netPrice + "\t4\t151\t0\t1\t0\t2014/9/22 15:06:01\t0\t0\t0\t0\t0\t0\t0\t0\t0\t0\t0\t0\t0\t0\t0\t0\t0\t0\t0\t0\t0\t0\t0\t0\t0\t\t0\t0\t0\t0\t0\t0\t0\t0\t0\t0\t0\t0\t\t0\t\t1899/12/30 0:00:01\t1899/12/30 0:00:01\t0\t0\t0\t\t");
                        }
                    }
                }
                String result = "成功";
                // Any exception from either SDK call marks the transfer as failed. If both calls
                // return, it counts as success.
                try
                {
                    // The IP goes through QuoteArgument. The file path is wrapped in double
                    // quotes, so spaces in basePath stay within one argument.
                    String hotKeyParameter = " -h " + QuoteArgument(scaleData.scale.ip) + " -t Down -b HotKey -n \"" + inputPath + "\" -f Ansi";
                    String pluParameter = " -h " + QuoteArgument(scaleData.scale.ip) + " -t Down -b PLU -n \"" + input_PLU_Path + "\" -f Ansi";
                    // Hot keys are sent before PLUs.
                    DJFileExecute.ExecuteAclasSdk("AclasSDKConsole.exe", hotKeyParameter);
                    DJFileExecute.ExecuteAclasSdk("AclasSDKConsole.exe", pluParameter);
                    result = "成功";
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                    // Any failure of either call is logged as a failure, even when the hot keys
                    // already went through.
                    result = "失败";
                }
                saveData(result, scaleData);


            }
        }

        //数港
        private void sg_WriteScale(ScaleData scaleData)
        {
            if (!PingUtil.PingIP(scaleData.scale.ip))
            {
                MessageBox.Show("该IP地址无效或者网络不通！");
            }
            else
            {
                String result = "成功";
                String host_str = scaleData.scale.ip;
                // For example, an IP that ends in .25 gives port 2025.
                int port = SgGetPortFromIP(host_str);
                // ret is used as the connection handle in every call that follows.
                int ret = SGFileExecute.DllCall.Connect(host_str, port);
                // Connect returns a positive handle on success. On any other value no key is sent
                // and the transfer is logged as failed.
                if (ret > 0)
                {
                    for (int i = 0; i < scaleData.item.Length; i++)
                    {
                        Item item = scaleData.item[i];
                        SGFileExecute.PresetKey presetKey = new SGFileExecute.PresetKey();
                        presetKey.Initialize();
                        // Every key is written as record 1 on page 0. Only the key number, the
                        // switch number and the name change from item to item.
                        presetKey.RecordNo = 1;
                        presetKey.PageNo = 0;
                        if (item.no == null || "".Equals(item.no) || "0".Equals(item.no))
                        {
                            // This also changes the incoming item, so the logged plu shows the
                            // fallback to keyCode.
                            item.no = item.keyCode;
                        }
                        // int.Parse throws on non-numeric text, and the catch in client_recvMsg
                        // reports it.
                        presetKey.KeyNo = int.Parse(item.no);
                        // The first item gets 321000 + 0 - 1 = 320999, and each later item adds
                        // one.
                        presetKey.KeySwitchNo = 321000 + i - 1;
                        presetKey.Status = 0;
                        // The name is copied into the fixed byte field and cut to the field
                        // length. See SetBytes.
                        SetBytes(presetKey.PSKName, item.name);

                        // A return code of 6 means the scale accepted the key. The first other
                        // code marks the whole transfer as failed and stops sending the remaining
                        // items.
                        int sendRetCode = SGFileExecute.DllCall.SendPresetKey(ret, ref presetKey);
                        if (sendRetCode != 6)
                        {
                            result = "失败";
                            break;
                        }
                        // Lets the form handle pending UI messages between keys during a long
                        // upload.
                        Application.DoEvents();
                    }
                    // The handle from Connect is released here, after the loop ends or breaks.
                    SGFileExecute.DllCall.Disconnect(ret);
                }
                else
                {
                    result = "失败";
                }
                // The status reflects Connect and every SendPresetKey reply up to the first
                // failure.
                saveData(result, scaleData);
            }
        }




        private void tld_WriteScale(ScaleData scaleData)
        {
            if (!PingUtil.PingIP(scaleData.scale.ip))
            {
                MessageBox.Show("该IP地址无效或者网络不通！");
            }
            else
            {
                // 创建任务文件，通知易城度量工具把DeviceList.xml等数据传到各个秤上
                // The task ID has one-second resolution. Two transfers started in the same second
                // would share the same ID and command IDs.
                String taskId = DateTime.Now.ToString("yyyyMMddHHmmss");
                // Task.xml names DeviceList.xml as its data file and the result path as its output
                // file. taskType 0 and action 123 are fixed values.
                Tasks task = new Tasks();
                task.taskID = taskId;
                task.taskType = 0;
                task.taskAction = "123";
                task.dataFile = "DeviceList.xml";
                task.outputFile = outputFilePath;
                // Serialized as UTF-8 into inputFilePath, the same path that is later passed to
                // ExecuteTask.
                XmlHelper.XmlSerializeToFile(task, inputFilePath, Encoding.UTF8);

                //创建并修改DeviceList.xml文件
                String scaleType = "";
                // Type codes map to model names. Codes 14 and 15 both give bDrive, and a code
                // without a branch leaves the name empty.
                if ("5".Equals(scaleData.scale.type))
                {
                    scaleType = "bPLUS";
                }
                else if ("1".Equals(scaleData.scale.type))
                {
                    scaleType = "RL00";
                }
                else if ("6".Equals(scaleData.scale.type))
                {
                    scaleType = "BlackEagle";
                }
                else if ("7".Equals(scaleData.scale.type))
                {
                    scaleType = "bCom";
                }
                else if ("8".Equals(scaleData.scale.type))
                {
                    scaleType = "bPro";
                }
                else if ("9".Equals(scaleData.scale.type))
                {
                    scaleType = "Apollo";
                }
                else if ("10".Equals(scaleData.scale.type))
                {
                    scaleType = "bTwin";
                }
                else if ("11".Equals(scaleData.scale.type))
                {
                    scaleType = "bHigh";
                }
                else if ("12".Equals(scaleData.scale.type))
                {
                    scaleType = "i15";
                }
                else if ("13".Equals(scaleData.scale.type))
                {
                    scaleType = "bMobile";
                }
                else if ("14".Equals(scaleData.scale.type))
                {
                    scaleType = "bDrive";
                }
                else if ("15".Equals(scaleData.scale.type))
                {
                    scaleType = "bDrive";
                }
                else if ("16".Equals(scaleData.scale.type))
                {
                    scaleType = "Skipper 5000";
                }
                else if ("17".Equals(scaleData.scale.type))
                {
                    scaleType = "Skipper 7000";
                }
                else if ("18".Equals(scaleData.scale.type))
                {
                    scaleType = "FreshBase";
                }
                else if ("19".Equals(scaleData.scale.type))
                {
                    scaleType = "Rider 5000";
                }
                else if ("20".Equals(scaleData.scale.type))
                {
                    scaleType = "Rider 8000";
                }
                else if ("21".Equals(scaleData.scale.type))
                {
                    scaleType = "Etica";
                }
                DeviceList deviceList = new DeviceList();
                // The same scale is listed twice, once for each command file, so goods and preset
                // keys are sent as separate commands.
                ScaleXml[] scales = new ScaleXml[2];
                ScaleXml write_scale = new ScaleXml();
                write_scale.deviceId = scaleData.scale.no;
                // deviceId keeps scale.no as text, while scaleNo needs it numeric. Non-numeric
                // text throws here.
                write_scale.scaleNo = int.Parse(scaleData.scale.no);
                write_scale.scaleType = scaleType;
                write_scale.connectType = "Network";
                write_scale.decimalDigits = "2";
                // Each device entry points to one command file written further down. These names
                // must match the files serialized below.
                write_scale.dataFile = "WriteGoodsCmd.xml";
                ConnectParams connectParams = new ConnectParams();
                NetworkParams networkParams = new NetworkParams();
                // The port comes from the message. int.Parse throws on empty or non-numeric text.
                networkParams.port = int.Parse(scaleData.scale.port);
                networkParams.address = scaleData.scale.ip;
                networkParams.type = "Network";
                connectParams.networkParams = networkParams;
                write_scale.connectParams = connectParams;
                // Built the same way as write_scale, but with its own ConnectParams and
                // NetworkParams objects.
                ScaleXml write_preKeys = new ScaleXml();
                write_preKeys.deviceId = scaleData.scale.no;
                write_preKeys.scaleNo = int.Parse(scaleData.scale.no);
                write_preKeys.scaleType = scaleType;
                write_preKeys.connectType = "Network";
                write_preKeys.decimalDigits = "2";
                write_preKeys.dataFile = "WritePresetKeyCmd.xml";
                ConnectParams connectParams1 = new ConnectParams();
                NetworkParams networkParams1 = new NetworkParams();
                networkParams1.port = int.Parse(scaleData.scale.port);
                networkParams1.address = scaleData.scale.ip;
                networkParams1.type = "Network";
                connectParams1.networkParams = networkParams1;
                write_preKeys.connectParams = connectParams1;
                scales[0] = write_scale;
                scales[1] = write_preKeys;
                deviceList.Scale = scales;
                // Written to the file name that task.dataFile gives.
                XmlHelper.XmlSerializeToFile(deviceList, basePath + "Data\\Input\\DeviceList.xml", Encoding.UTF8);

                //创建并修改Goods.xml文件
                Goods goods = new Goods();
                // 商品
                ItemXml[] itemXmls = new ItemXml[scaleData.item.Length];
                // 预置键
                PresetKeys presetKeys = new PresetKeys();
                // One preset key per goods item, filled in the same loop as the items.
                PresetKey[] presetKey = new PresetKey[scaleData.item.Length];
                PresetDefinition presetDefinition = new PresetDefinition();
                PresetPage presetPage = new PresetPage();
                // Page 1 is the only preset page. Each key below sets pageID 1 so that it lands on
                // this page.
                presetPage.id = 1;
                presetDefinition.presetPage = presetPage;

                // Read once before the loop through Invoke, so the text box is only touched on its
                // own thread.
                String jijianPlu = (String)richTextBox1.Invoke(new Func<String>(() => richTextBox1.Text));
                for (int i = 0; i < scaleData.item.Length; i++)
                {
                    // Starts as all zeros. Only types 5 and 1 fill in a keyboard position, so
                    // other types send level, row, column and count as 0.
                    int[] key_flag_counts = new int[4];

                    //无条码设备 键码(商品序号)
                    int plu = String.IsNullOrEmpty(scaleData.item[i].no) ? 0 : int.Parse(scaleData.item[i].no);
                    if (plu == 0 && scaleData.item[i].keyCode != null && !"".Equals(scaleData.item[i].keyCode))
                    {
                        plu = int.Parse(scaleData.item[i].keyCode);
                    }
                    // The item is changed in place. The serialized alternativeItemID and the
                    // logged pluCode are then empty text rather than null.
                    if (scaleData.item[i].pluCode == null)
                    {
                        scaleData.item[i].pluCode = "";
                    }
                    // Repeats the model mapping for each item, with the same outcome every time.
                    // Only types 5 and 1 also compute a keyboard position from plu.
                    if ("5".Equals(scaleData.scale.type))
                    {
                        scaleType = "bPLUS";
                        // For bPLUS, the keyboard has 70 keys in rows of 10. For example, plu 25
                        // gives level 1, count 3 and row 5.
                        key_flag_counts = getKeyInfo(plu, 70, 10);
                    }
                    else if ("1".Equals(scaleData.scale.type))
                    {
                        scaleType = "RL00";
                        // For RL00, the keyboard has 77 keys in rows of 11. For example, plu 80 is
                        // past 77, so it gives level 2, count (80-77)/11+1 = 1 and row 80 % 11 =
                        // 3.
                        key_flag_counts = getKeyInfo(plu, 77, 11);
                    }
                    else if ("6".Equals(scaleData.scale.type))
                    {
                        scaleType = "BlackEagle";
                    }
                    else if ("7".Equals(scaleData.scale.type))
                    {
                        scaleType = "bCom";
                    }
                    else if ("8".Equals(scaleData.scale.type))
                    {
                        scaleType = "bPro";
                    }
                    else if ("9".Equals(scaleData.scale.type))
                    {
                        scaleType = "Apollo";
                    }
                    else if ("10".Equals(scaleData.scale.type))
                    {
                        scaleType = "bTwin";
                    }
                    else if ("11".Equals(scaleData.scale.type))
                    {
                        scaleType = "bHigh";
                    }
                    else if ("12".Equals(scaleData.scale.type))
                    {
                        scaleType = "i15";
                    }
                    else if ("13".Equals(scaleData.scale.type))
                    {
                        scaleType = "bMobile";
                    }
                    else if ("14".Equals(scaleData.scale.type))
                    {
                        scaleType = "bDrive";
                    }
                    else if ("15".Equals(scaleData.scale.type))
                    {
                        scaleType = "bDrive";
                    }
                    else if ("16".Equals(scaleData.scale.type))
                    {
                        scaleType = "Skipper 5000";
                    }
                    else if ("17".Equals(scaleData.scale.type))
                    {
                        scaleType = "Skipper 7000";
                    }
                    else if ("18".Equals(scaleData.scale.type))
                    {
                        scaleType = "FreshBase";
                    }
                    else if ("19".Equals(scaleData.scale.type))
                    {
                        scaleType = "Rider 5000";
                    }
                    else if ("20".Equals(scaleData.scale.type))
                    {
                        scaleType = "Rider 8000";
                    }
                    else if ("21".Equals(scaleData.scale.type))
                    {
                        scaleType = "Etica";
                    }
                    ItemXml itemXml = new ItemXml();
                    itemXml.plu = plu;
                    AlternativeItemIDs alternativeItemIDs = new AlternativeItemIDs();
                    // The PLU code goes in as the alternative ID, and the numeric plu above is the
                    // item's main number.
                    alternativeItemIDs.alternativeItemID = scaleData.item[i].pluCode;
                    itemXml.alternativeItemIDs = alternativeItemIDs;
                    Descriptions descriptions = new Descriptions();
                    Description description = new Description();
                    // One Chinese-language item name at index 0. The item's name goes in unchanged
                    // and is not shortened here.
                    description.id = "0";
                    description.language = "zho";
                    description.type = "ItemName";
                    description.index = "0";
                    description.Value = scaleData.item[i].name;
                    descriptions.description = description;
                    itemXml.descriptions = descriptions;
                    Dates dates = new Dates();
                    Dateoffset dateoffset = new Dateoffset();
                    // Every item gets the same SellBy offset of 1 day, printed as MMDD. This
                    // writer does not use shelfLift.
                    dateoffset.type = "SellBy";
                    dateoffset.printFormat = "MMDD";
                    dateoffset.unitOfOffset = "day";
                    dateoffset.printEnabled = "True";
                    dateoffset.Value = "1";
                    dates.dateoffset = dateoffset;
                    ItemPrices itemPrices = new ItemPrices();
                    // For bPLUS items listed in the text box, the price is per piece with
                    // discounts allowed. All other items are priced per kilogram.
                    if ("bPLUS".Equals(scaleType) && !"".Equals(scaleData.item[i].pluCode) && Array.Exists(jijianPlu.Split(',', '，'), code => code.Trim() == scaleData.item[i].pluCode))
                    {
                        ItemPrice itemPrice = new ItemPrice();
                        itemPrice.index = "0";
                        itemPrice.unitOfMeasureCode = "PCS";
                        itemPrice.unitDes = "";
                        itemPrice.priceOverrideFlag = "True";
                        itemPrice.discountFlag = "True";
                        itemPrice.quantity = "0";
                        itemPrice.currency = "CNY";
                        itemPrice.Value = scaleData.item[i].netPrice;
                        itemPrices.itemPrice = itemPrice;
                    }
                    else
                    {
                        // A per-kilogram price with discounts off. In both branches, the price
                        // text is copied from netPrice unchanged.
                        ItemPrice itemPrice = new ItemPrice();
                        itemPrice.index = "0";
                        itemPrice.unitOfMeasureCode = "KGM";
                        itemPrice.unitDes = "";
                        itemPrice.priceOverrideFlag = "True";
                        itemPrice.discountFlag = "false";
                        itemPrice.quantity = "0";
                        itemPrice.currency = "CNY";
                        itemPrice.Value = scaleData.item[i].netPrice;
                        itemPrices.itemPrice = itemPrice;
                    }
                    LabelFormats labelFormats = new LabelFormats();
                    LabelFormatID labelFormatID = new LabelFormatID();
                    labelFormatID.index = "0";
                    // Every item uses label format 1 at index 0.
                    labelFormatID.Value = "1";
                    labelFormats.labelFormatID = labelFormatID;
                    itemXml.dates = dates;
                    itemXml.itemPrices = itemPrices;
                    itemXml.labelFormats = labelFormats;
                    itemXmls[i] = itemXml;
                    // 预置键
                    PresetKey pKey = new PresetKey();
                    pKey.pageID = 1;
                    // Every key is a PLU key on page 1.
                    pKey.type = "PLU";
                    // bPLUS uses the key code as the key number. Other types use the PLU number.
                    if ("bPLUS".Equals(scaleType) && (scaleData.item[i].keyCode != null) && !"".Equals(scaleData.item[i].keyCode))
                    {
                        pKey.keyNo = int.Parse(scaleData.item[i].keyCode);
                    }
                    else
                    {
                        pKey.keyNo = plu;
                    }
                    // The slots are remapped: level takes getKeyInfo's flag, row takes its count,
                    // column takes its row, and keyCount takes the total key count.
                    pKey.level = key_flag_counts[0];
                    pKey.row = key_flag_counts[1];
                    pKey.column = key_flag_counts[2];
                    pKey.keyCount = key_flag_counts[3];
                    Destination destination = new Destination();
                    destination.departmentID = 1;
                    // The destination is the key number as text, in department 1.
                    destination.Value = pKey.keyNo.ToString();
                    Title title = new Title();
                    title.language = "zho";
                    // Every key gets the same title text.
                    title.Value = "AA";
                    pKey.destination = destination;
                    pKey.title = title;
                    presetKey[i] = pKey;

                }
                goods.item = itemXmls;
                // Written to Goods.xml, the file that goodsCommand names as its data file.
                XmlHelper.XmlSerializeToFile(goods, basePath + "Data\\Input\\Goods.xml", Encoding.UTF8);

                presetDefinition.presetKey = presetKey;
                presetKeys.presetDefinition = presetDefinition;
                // Written to PresetKey.xml, the file that presetCommand names as its data file.
                XmlHelper.XmlSerializeToFile(presetKeys, basePath + "Data\\Input\\PresetKey.xml", Encoding.UTF8);

                //创建并修改WriteGoodsCmd.xml文件
                WriteGoodsCmd writeGoodsCmd = new WriteGoodsCmd();
                Command goodsCommand = new Command();
                goodsCommand.commandText = "Item";
                // Command IDs add "01" or "02" to the task ID, which keeps them distinct within
                // one task.
                goodsCommand.commandID = taskId + "01";
                goodsCommand.control = "Update";
                // Sent as an Update with clearData false. The DeleteAll form with clearData true
                // is used only in tld_ClearScale.
                goodsCommand.clearData = false;
                goodsCommand.dataFile = "Goods.xml";
                writeGoodsCmd.command = goodsCommand;
                // The file name matches write_scale.dataFile in the device list.
                XmlHelper.XmlSerializeToFile(writeGoodsCmd, basePath + "Data\\Input\\WriteGoodsCmd.xml", Encoding.UTF8);


                //创建并修改WritePresetKeyCmd.xml文件
                WritePresetKeyCmd writePresetKeyCmd = new WritePresetKeyCmd();
                Command presetCommand = new Command();
                presetCommand.commandText = "PresetDefinition";
                presetCommand.commandID = taskId + "02";
                presetCommand.control = "Update";
                presetCommand.clearData = false;
                presetCommand.dataFile = "PresetKey.xml";
                writePresetKeyCmd.command = presetCommand;
                // The file name matches write_preKeys.dataFile in the device list.
                XmlHelper.XmlSerializeToFile(writePresetKeyCmd, basePath + "Data\\Input\\WritePresetKeyCmd.xml", Encoding.UTF8);

                // Runs the task described by Task.xml. The reply is parsed as TaskResult XML, and
                // only returnCode "OK" counts as success. The executor's error text is no XML and
                // counts as a failure.
                string resultStr = FileExecute.ExecuteTask(taskId, inputFilePath, outputFilePath);
                Console.WriteLine("传秤结果：" + resultStr);
                String result = "成功";
                TaskResult taskResult = "Call ExecuteTaskInFile Error".Equals(resultStr) ? new TaskResult() : XmlHelper.XmlDeserialize<TaskResult>(resultStr, Encoding.UTF8);
                // returnCode is compared exactly, so any other text, or none, is logged as a
                // failure.
                if ("OK".Equals(taskResult.returnCode))
                {
                    result = "成功";
                }
                else
                {
                    result = "失败";
                }
                saveData(result, scaleData);
            }

        }
        /**
         * 保存传秤日志到数据库
         * 
         */
        private void saveData(String status, ScaleData scaleData)
        {
            // A new Random is created for each call.
            Random rd = new Random();
            // Next(100, 999) returns a value from 100 to 998, so the ID is the timestamp followed
            // by exactly three digits.
            int randomNumber = rd.Next(100, 999);
            // The ID links the SCALE_INFO row to each SCALE_DETAIL row written below.
            string Id = DateUtil.GetTimeStamp() + randomNumber;
            // goodsNum is taken from the message as sent. It is not counted from the items.
            String insertInfo = "INSERT INTO SCALE_INFO (id,scale_name,goodsNum,status) values ('" + Id + "','" + EscapeSql(scaleData.scale.name) + "','" + EscapeSql(scaleData.scale.goodsNum) + "','" + EscapeSql(status) + "')";
            DbUtil.ExecuteNonQuery(insertInfo, null);

            // One detail row per item, in item order. An empty item array writes only the
            // SCALE_INFO row.
            for (int i = 0; i < scaleData.item.Length; i++)
            {
                Item item = scaleData.item[i];
                // The plu column stores item.no, so it shows whatever value the writer left in
                // that field.
                String insertSql = "INSERT INTO SCALE_DETAIL (scaleinfo_id,plu,goods_name,pluCode,netPrice,shelfLift) values ('" + Id + "','" + EscapeSql(item.no) + "','" + EscapeSql(item.name) + "','" + EscapeSql(item.pluCode) + "','" + EscapeSql(item.netPrice) + "','" + EscapeSql(item.shelfLift) + "')";
                DbUtil.ExecuteNonQuery(insertSql, null);
            }
        }

        /// <summary>
        /// Doubles single quotes so a value cannot end the SQL string literal. Null stays null, and
        /// string concatenation turns it into an empty literal ''.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        // 按命令行规则为参数加引号
        private static string QuoteArgument(string value)
        {
            // Quotes one argument so the receiving process sees the value unchanged. Backslashes
            // count only when they come before a quote. A null value becomes the empty pair "".
            StringBuilder sb = new StringBuilder("\"");
            // Counts backslashes seen since the last other character. They are written only when
            // the next character shows whether they come before a quote.
            int backslashes = 0;
            foreach (char c in value ?? string.Empty)
            {
                if (c == '\\')
                {
                    backslashes++;
                    continue;
                }
                // Backslashes in front of a quote are doubled, and one more escapes the quote
                // itself. For example, a\"b becomes "a\\\"b".
                if (c == '"')
                {
                    sb.Append('\\', backslashes * 2 + 1);
                }
                else
                {
                    // Backslashes before any other character are copied as they are. For example,
                    // a\b stays a\b inside the quotes.
                    sb.Append('\\', backslashes);
                }
                // The run has been written out, so counting starts again for the next character.
                backslashes = 0;
                sb.Append(c);
            }
            // Trailing backslashes are doubled so they cannot escape the closing quote. For
            // example, C:\d\ becomes "C:\d\\".
            sb.Append('\\', backslashes * 2);
            sb.Append('"');
            return sb.ToString();
        }

        /**
         * 清空数据
         */

        //单片机
        private void db_ClearScale(ScaleData scaleData)
        {

            if (!PingUtil.PingIP(scaleData.scale.ip))
            {
                MessageBox.Show("该IP地址无效或者网络不通！");
            }
            else
            {
                DibalScale[] scale = new DibalScale[1];
                // The scale is set up exactly as in db_WriteScale, so the same number, ports,
                // model choice and db.txt path apply.
                int number = int.Parse(scaleData.scale.no); // -1 传文件（dbitems.txt）
                string ip = scaleData.scale.ip;//如果number不等于0 ourIP 本机的ip 
                int port_out = 3001;
                int port = 3000;
                string scaleType = "";
                if (scaleData.scale.name.Contains("清风") || scaleData.scale.name.Contains("劲风"))
                {
                    scaleType = "GAMMA500";
                }
                else
                {
                    scaleType = "LSERIES";
                }
                string display = "GRAPHIC";//秤显示设备
                string text2 = string.Empty;//秤文本设备
                int infotype = 0;// 文件传输方式
                string infodata = basePath + "Data\\Output\\db.txt";
                DibalScale dibalScale = new DibalScale(number, ip, port_out, port, scaleType, display, text2, infotype, infodata);
                scale[0] = dibalScale;

                // Clearing sends 137 blank items that share one DibalItem instance, with PLU 0,
                // price 0 and an empty name.
                DibalItem[] items = new DibalItem[137];


                int plu;
                int combination;
                double price;
                String plu_name;
                int ExtKeyIndex;
                int ExtKeyData;
                String key4Normal = "0000000000";//<0~9>Speed code index for normal sale 0 invalid speed code index is 0 4
                int promotionIndex = 1;
                int RestitutionIndex = 0;
                int count = 0;

                String reserved = string.Empty;
                int useExcel = 0;

                // The values set at the declarations are assigned again here with the blank-item
                // values.
                plu = 0;
                combination = -1;
                price = 0;
                plu_name = string.Empty;
                ExtKeyIndex = 0;
                ExtKeyData = 0;
                key4Normal = new string('0', 10);
                promotionIndex = 1;
                RestitutionIndex = 0;
                count = 0;

                reserved = string.Empty;
                useExcel = 0;

                // One instance is placed in all 137 slots.
                DibalItem blankItem = new DibalItem(plu, combination, price, plu_name, ExtKeyIndex, count, key4Normal, promotionIndex, ExtKeyData, RestitutionIndex, reserved, useExcel);
                for (int i = 0; i < items.Length; i++)
                {
                    items[i] = blankItem;
                }

                // The same call and trailing arguments as the transfer. Only the item list
                // differs.
                string sendResult = DBFileExecute.ItemsSend(scale, scale.Length, items, items.Length, 1, 2);
                if (sendResult == "OK")
                {
                    // Clear results are shown to the user and are not written to SCALE_INFO.
                    MessageBox.Show("电子秤商品数据清除成功！");
                }
                else if (sendResult == "No commL.dll")
                {
                    MessageBox.Show("电子秤商品数据清除失败！");
                }
                else
                {
                    MessageBox.Show("电子秤商品数据清除失败！");
                }

            }

        }

        //大华
        private void dh_ClearScale(ScaleData scaleData)
        {
            // Rewrites the same ini files as a transfer. The PLU file holds only the two clear
            // commands.
            if (!PingUtil.PingIP(scaleData.scale.ip))
            {
                MessageBox.Show("该IP地址无效或者网络不通！");
            }
            else
            {

                string dhip_ini = basePath + "dhip.ini";
                File.Delete(dhip_ini);
                using (StreamWriter sr = new StreamWriter(dhip_ini))
                {
                    sr.WriteLine(scaleData.scale.ip + "\t" + 3);
                }

                string dhplupathname_ini = basePath + "dhplupathname.ini";
                string dhplu_txt = basePath + "dhplu.txt";
                File.Delete(dhplupathname_ini);
                File.Delete(dhplu_txt);
                using (StreamWriter sr = new StreamWriter(dhplupathname_ini))
                {
                    sr.WriteLine("_PLU_PATH_\t.\\dhplu.txt");
                }

                string dhpluversion_ini = basePath + "dhpluversion.ini";
                File.Delete(dhpluversion_ini);
                using (StreamWriter sr = new StreamWriter(dhpluversion_ini))
                {
                    sr.WriteLine("PLU_VERSION" + "\t" + 3);
                }

                // Written with the default UTF-8 writer. The two command lines are plain ASCII, so
                // they read the same in any of these encodings.
                using (StreamWriter sr = new StreamWriter(dhplu_txt))
                {
                    // Two command lines replace the goods lines and are passed on as written.
                    sr.WriteLine("!0IA");
                    sr.WriteLine("!0HA");
                }
                // The same success rule as the transfer: a return of 0 means cleared.
                if (DHFileExecute.dhSendPluDefault() == 0)
                {
                    MessageBox.Show("电子秤商品数据清除成功！");
                }
                else
                {
                    MessageBox.Show("电子秤商品数据清除失败！");
                }
            }
        }

        //捷丰打印秤
        private void dj_ClearScale(ScaleData scaleData)
        {
            if (!PingUtil.PingIP(scaleData.scale.ip))
            {
                MessageBox.Show("该IP地址无效或者网络不通！");
            }
            else
            {

                try
                {
                    // Deletes all PLUs with the wildcard "*". A success message is shown unless
                    // the SDK call throws.
                    String parameter = " -h " + QuoteArgument(scaleData.scale.ip) + " -t Del -b PLU -n \"*\" -f Ansi";
                    // This command names only the PLU table. No hot-key delete is sent.
                    DJFileExecute.ExecuteAclasSdk("AclasSDKConsole.exe", parameter);
                    MessageBox.Show("电子秤商品数据清除成功！");
                }
                catch (Exception)
                {
                    MessageBox.Show("电子秤商品数据清除失败");
                }
            }
        }

        //数港
        private void sg_ClearScale(ScaleData scaleData)
        {
            if (!PingUtil.PingIP(scaleData.scale.ip))
            {
                MessageBox.Show("该IP地址无效或者网络不通！");
            }
            else
            {
                String host_str = scaleData.scale.ip;
                int port = SgGetPortFromIP(host_str);
                // The same host and port rule as sg_WriteScale.
                int ret = SGFileExecute.DllCall.Connect(host_str, port);
                // This path shows no result, whether the delete goes through or Connect returns 0
                // or less.
                if (ret > 0)
                {
                    // Deletes the preset-key file on the scale, then releases the connection. If
                    // Connect fails, nothing is done.
                    SGFileExecute.DllCall.DelPSKFile(ret);
                    SGFileExecute.DllCall.Disconnect(ret);
                }
            }
        }

        //易诚度量工具
        private void tld_ClearScale(ScaleData scaleData)
        {
            if (!PingUtil.PingIP(scaleData.scale.ip))
            {
                MessageBox.Show("该IP地址无效或者网络不通！");
            }
            else
            {
                // 创建任务文件，通知易城度量工具把DeviceList.xml等数据传到各个秤上
                String taskId = DateTime.Now.ToString("yyyyMMddHHmmss");
                Tasks task = new Tasks();
                task.taskID = taskId;
                task.taskType = 0;
                task.taskAction = "123";
                task.dataFile = "DeviceList.xml";
                task.outputFile = outputFilePath;
                XmlHelper.XmlSerializeToFile(task, inputFilePath, Encoding.UTF8);

                //创建并修改DeviceList.xml文件
                String scaleType = "";
                // The same model mapping as in tld_WriteScale.
                if ("5".Equals(scaleData.scale.type))
                {
                    scaleType = "bPLUS";
                }
                else if ("1".Equals(scaleData.scale.type))
                {
                    scaleType = "RL00";
                }
                else if ("6".Equals(scaleData.scale.type))
                {
                    scaleType = "BlackEagle";
                }
                else if ("7".Equals(scaleData.scale.type))
                {
                    scaleType = "bCom";
                }
                else if ("8".Equals(scaleData.scale.type))
                {
                    scaleType = "bPro";
                }
                else if ("9".Equals(scaleData.scale.type))
                {
                    scaleType = "Apollo";
                }
                else if ("10".Equals(scaleData.scale.type))
                {
                    scaleType = "bTwin";
                }
                else if ("11".Equals(scaleData.scale.type))
                {
                    scaleType = "bHigh";
                }
                else if ("12".Equals(scaleData.scale.type))
                {
                    scaleType = "i15";
                }
                else if ("13".Equals(scaleData.scale.type))
                {
                    scaleType = "bMobile";
                }
                else if ("14".Equals(scaleData.scale.type))
                {
                    scaleType = "bDrive";
                }
                else if ("15".Equals(scaleData.scale.type))
                {
                    scaleType = "bDrive";
                }
                else if ("16".Equals(scaleData.scale.type))
                {
                    scaleType = "Skipper 5000";
                }
                else if ("17".Equals(scaleData.scale.type))
                {
                    scaleType = "Skipper 7000";
                }
                else if ("18".Equals(scaleData.scale.type))
                {
                    scaleType = "FreshBase";
                }
                else if ("19".Equals(scaleData.scale.type))
                {
                    scaleType = "Rider 5000";
                }
                else if ("20".Equals(scaleData.scale.type))
                {
                    scaleType = "Rider 8000";
                }
                else if ("21".Equals(scaleData.scale.type))
                {
                    scaleType = "Etica";
                }
                DeviceList deviceList = new DeviceList();
                // Both device entries are kept for a clear as well, one for each command file.
                ScaleXml[] scales = new ScaleXml[2];

                ScaleXml write_scale = new ScaleXml();
                write_scale.deviceId = scaleData.scale.no;
                write_scale.scaleNo = int.Parse(scaleData.scale.no);
                write_scale.scaleType = scaleType;
                write_scale.connectType = "Network";
                write_scale.decimalDigits = "2";
                write_scale.dataFile = "WriteGoodsCmd.xml";
                ConnectParams connectParams = new ConnectParams();
                NetworkParams networkParams = new NetworkParams();
                networkParams.port = int.Parse(scaleData.scale.port);
                networkParams.address = scaleData.scale.ip;
                networkParams.type = "Network";
                connectParams.networkParams = networkParams;
                write_scale.connectParams = connectParams;
                ScaleXml write_preKeys = new ScaleXml();
                write_preKeys.deviceId = scaleData.scale.no;
                write_preKeys.scaleNo = int.Parse(scaleData.scale.no);
                write_preKeys.scaleType = scaleType;
                write_preKeys.connectType = "Network";
                write_preKeys.decimalDigits = "2";
                write_preKeys.dataFile = "WritePresetKeyCmd.xml";
                ConnectParams connectParams1 = new ConnectParams();
                NetworkParams networkParams1 = new NetworkParams();
                networkParams1.port = int.Parse(scaleData.scale.port);
                networkParams1.address = scaleData.scale.ip;
                networkParams1.type = "Network";
                connectParams1.networkParams = networkParams1;
                write_preKeys.connectParams = connectParams1;
                scales[0] = write_scale;
                scales[1] = write_preKeys;
                deviceList.Scale = scales;
                XmlHelper.XmlSerializeToFile(deviceList, basePath + "Data\\Input\\DeviceList.xml", Encoding.UTF8);

                //创建并修改WriteGoodsCmd.xml文件
                WriteGoodsCmd writeGoodsCmd = new WriteGoodsCmd();
                Command goodsCommand = new Command();
                goodsCommand.commandText = "Item";
                goodsCommand.commandID = taskId + "01";
                // Both commands use DeleteAll with clearData set, so goods and preset keys are
                // removed and no data file is needed.
                goodsCommand.control = "DeleteAll";
                goodsCommand.clearData = true;
                // No dataFile is set on either clear command, and no Goods.xml or PresetKey.xml is
                // written.
                writeGoodsCmd.command = goodsCommand;
                XmlHelper.XmlSerializeToFile(writeGoodsCmd, basePath + "Data\\Input\\WriteGoodsCmd.xml", Encoding.UTF8);


                //创建并修改WritePresetKeyCmd.xml文件
                WritePresetKeyCmd writePresetKeyCmd = new WritePresetKeyCmd();
                Command presetCommand = new Command();
                presetCommand.commandText = "PresetDefinition";
                presetCommand.commandID = taskId + "02";
                presetCommand.control = "DeleteAll";
                presetCommand.clearData = true;
                writePresetKeyCmd.command = presetCommand;
                XmlHelper.XmlSerializeToFile(writePresetKeyCmd, basePath + "Data\\Input\\WritePresetKeyCmd.xml", Encoding.UTF8);


                string resultStr = FileExecute.ExecuteTask(taskId, inputFilePath, outputFilePath);
                // The executor returns this text instead of XML when the call fails, so it must be
                // checked before parsing.
                if ("Call ExecuteTaskInFile Error".Equals(resultStr))
                {
                    MessageBox.Show("电子秤商品数据清除失败");
                    return;
                }
                // Parsed only after the error text has been ruled out above.
                TaskResult taskResult = XmlHelper.XmlDeserialize<TaskResult>(resultStr, Encoding.UTF8);
                if ("OK".Equals(taskResult.returnCode))
                {
                    MessageBox.Show("电子秤商品数据清除成功！");
                }
                else
                {
                    MessageBox.Show("电子秤商品数据清除失败");
                }
            }
        }
        /// <summary>
        /// Maps a key number to its keyboard position. It returns { flag, count, row, keyCodeCount
        /// }. Keys up to keyCodeCount are on level 1 and higher keys are on level 2. For example,
        /// keyCode 25 with 70 keys and 10 per row gives 25 % 10 = 5, so the result is level 1,
        /// count 3, row 5. keyCode 30 divides evenly and gives level 1, count 3, row 10.
        /// </summary>
        private int[] getKeyInfo(int keyCode, int keyCodeCount, int rowCount)
        {
            int[] flag_count = new int[4];
            int flag = 0;
            int count = 0;
            int row = 0;
            // For example, keyCode 0, from an item with neither no nor keyCode, is on level 1 and
            // divides evenly, so it gives count 0 and row rowCount.
            if (keyCode <= keyCodeCount)
            {
                flag = 1;
                if (keyCode % rowCount == 0)
                {
                    // An exact multiple sits at the end of its group. count is the quotient, and
                    // row is rowCount itself, never 0.
                    count = keyCode / rowCount;
                    row = rowCount;
                }
                else
                {
                    count = keyCode / rowCount + 1;
                    row = keyCode % rowCount;
                }
            }
            else
            {
                // Past the first level, count is measured from keyCodeCount, but row is still
                // taken from the raw keyCode. For example, keyCode 75 with 70 and 10 gives
                // (75-70)/10+1 = 1 and row 75 % 10 = 5.
                flag = 2;
                if ((keyCode - keyCodeCount) % rowCount == 0)
                {
                    count = (keyCode - keyCodeCount) / rowCount;
                    row = rowCount;
                }
                else
                {
                    count = (keyCode - keyCodeCount) / rowCount + 1;
                    row = keyCode % rowCount;
                }
            }
            flag_count[0] = flag;
            flag_count[1] = count;
            flag_count[2] = row;
            // The total is returned too, and tld_WriteScale stores it as keyCount. The callers
            // pass 10 or 11 as rowCount, so the modulo never divides by zero.
            flag_count[3] = keyCodeCount;
            return flag_count;
        }
        /// <summary>
        /// Derives the port from the last dotted part of the address as 2000 plus its value.
        /// </summary>
        private int SgGetPortFromIP(string szIPAddr)
        {
            // Split never returns null, so only the part count matters. A non-numeric last part
            // makes int.Parse throw.
            string[] values = szIPAddr.Split('.');
            if (values != null && values.Length >= 4)
            {
                return 2000 + int.Parse(values[3]);
            }
            // Fewer than four parts gives port 0, which is passed to Connect as it is.
            return 0;
        }

        static void client_publishSuccess(Object sender, MqttMsgPublishedEventArgs e)
        {
            Console.WriteLine("Publish Msg  Success");
        }

        static void client_connectLose(Object sender, EventArgs e)
        {
            Console.WriteLine("Connect Lost,Try Reconnect");
        }
        /// <summary>
        /// Returns the Base64 encoding of the 20-byte HMAC-SHA1 of dataToSign, with both strings
        /// read as UTF-8.
        /// </summary>
        public static string HMACSHA1(string key, string dataToSign)
        {
            // Any key length is accepted. HMAC hashes keys longer than its 64-byte block before
            // using them.
            var keyBytes = Encoding.UTF8.GetBytes(key);
            var hmac = new System.Security.Cryptography.HMACSHA1(keyBytes);
            var signData = Encoding.UTF8.GetBytes(dataToSign);
            var hash = hmac.ComputeHash(signData);
            return Convert.ToBase64String(hash);
        }

        //向商品列表中的byte数组赋值
        private void SetBytes(byte[] dstbyt, string srcstr)
        {
            // Encoding.Default depends on the machine's code page, so the byte length of a name
            // depends on that setting.
            byte[] bystr = Encoding.Default.GetBytes(srcstr);
            // Copies at most the field length. Bytes past the name keep the values the field
            // already had, and a name cut at the limit may end inside a multi-byte character.
            Buffer.BlockCopy(bystr, 0, dstbyt, 0, Math.Min(bystr.Length, dstbyt.Length));
        }


        /// <summary>
        /// Deletes all received messages and transfer logs, then reloads the log grid.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            // Empties the raw message store and both log tables, then refreshes the log grid.
            string sql = " DELETE FROM RECV_MQ ";
            DbUtil.ExecuteNonQuery(sql, null);

            string sql1 = " DELETE FROM SCALE_INFO ";
            DbUtil.ExecuteNonQuery(sql1, null);
            string sql2 = " DELETE FROM SCALE_DETAIL ";
            DbUtil.ExecuteNonQuery(sql2, null);
            // Reloads the now-empty log so the grid matches the tables.
            this.sCALE_INFOTableAdapter.FillBy(this.scaleDataSet.SCALE_INFO);
        }
        public void button2_Click(object sender, EventArgs e)
        {
            // Reloads the log so transfers logged by the broker thread since the last fill appear.
            this.sCALE_INFOTableAdapter.FillBy(this.scaleDataSet.SCALE_INFO);
        }

        /// <summary>
        /// CellContentClick fires for content in any cell, not only for the detail button. The ID
        /// is taken from the current row, not from e.RowIndex.
        /// </summary>
        private void dataGridView1_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // The detail view uses the ID in the first cell of the current row.
            String ID = dataGridView1.Rows[dataGridView1.CurrentRow.Index].Cells[0].EditedFormattedValue.ToString();
            try
            {
                // Loads the detail rows for this log ID into the panel's grid. An error is shown,
                // but the panel still opens.
                this.sCALE_DETAILTableAdapter.FillBy(this.scaleDataSet3.SCALE_DETAIL, ID);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            panel1.Visible = true;
        }

        private void button3_Click(object sender, EventArgs e)
        {
            // Hides the detail panel, so the log grid under it can be used again.
            panel1.Visible = false;
        }

        private void button4_Click(object sender, EventArgs e)
        {
            // Needs a whole selected row. A selected cell on its own does not count.
            if (dataGridView3.SelectedRows.Count > 0)
            {
                // Cells are read by position: 0 is idCode, 1 is nickname, 2 is hidden scaleName, 3
                // is scaleNo, 4 is IP and 5 is port. Reordering the grid columns changes what
                // these variables hold.
                String no = dataGridView3.SelectedRows[0].Cells[0].Value.ToString();
                String idCode = dataGridView3.SelectedRows[0].Cells[1].Value.ToString();
                String scaleName = dataGridView3.SelectedRows[0].Cells[2].Value.ToString();
                String scaleType = dataGridView3.SelectedRows[0].Cells[3].Value.ToString();
                String scaleIp = dataGridView3.SelectedRows[0].Cells[4].Value.ToString();
                String scalePort = dataGridView3.SelectedRows[0].Cells[5].Value.ToString();
                // The prompt shows the nickname and the hidden scale name, and the variables are
                // read in the column order given above.
                DialogResult dr = MessageBox.Show("你确定要清除【"+idCode+"-"+scaleName+"】秤的商品数据吗！\n\r该操作会把秤上的商品和预置键都清空！", "提示信息", MessageBoxButtons.OKCancel, MessageBoxIcon.Information);
                if (dr == DialogResult.OK)
                {
                    // The ScaleData has only scale fields, with no items and no idCode. Each clear
                    // method reads just ip, port, no, name or type.
                    ScaleData scaleData = new ScaleData();
                    ScaleDetailData scale = new ScaleDetailData();
                    scale.ip = scaleIp;
                    scale.port = scalePort;
                    scale.no = no;
                    scale.name = scaleName;
                    scaleData.scale = scale;
                    // The type is worked out from column 3 by substring, and order matters. "L 系列"
                    // is tested before the broader "LS". No match leaves type null, and nothing is
                    // cleared.
                    if (scaleType.Contains("RL00"))
                    {
                        scale.type = "1";
                    }
                    else if (scaleType.Contains("清风系列") || scaleType.Contains("劲风系列") || scaleType.Contains("L 系列"))
                    {
                        scale.type = "2";
                    }
                    else if (scaleType.Contains("TM-A"))
                    {
                        scale.type = "3";
                    }
                    else if (scaleType.Contains("SM-110"))
                    {
                        scale.type = "4";
                    }
                    else if (scaleType.Contains("bPlus"))
                    {
                        scale.type = "5";
                    }
                    else if (scaleType.Contains("LS"))
                    {
                        scale.type = "6";
                    }
                    // Types 1 and 5 both clear through the task-file tool.
                    if ("1".Equals(scale.type))
                    {
                        tld_ClearScale(scaleData);
                    }
                    else if ("2".Equals(scale.type))
                    {
                        db_ClearScale(scaleData);
                    }
                    else if ("3".Equals(scale.type))
                    {//大华
                        dh_ClearScale(scaleData);
                    }
                    else if ("4".Equals(scale.type))
                    {//数港
                        sg_ClearScale(scaleData);
                    }
                    else if ("5".Equals(scale.type))
                    {//易诚度量工具
                        tld_ClearScale(scaleData);
                    }
                    else if ("6".Equals(scale.type))
                    {//捷丰打印秤
                        dj_ClearScale(scaleData);
                    }
                }

            }
            else
            {
                MessageBox.Show("请选择一行！");
            }
        }

        private void button5_Click(object sender, EventArgs e)
        {

            // The local list is deleted before the request. If the call does not return code 200,
            // the grid is reloaded empty.
            string sql = " DELETE FROM SCALES ";
            DbUtil.ExecuteNonQuery(sql, null);

            // The request carries access_token, and the reply text goes straight to the JSON
            // parser.
            String getScaleListStr = CallJavaUtil.doHttpGet(serviceUrl + "/product/api/scale/getShopScaleList",access_token);

            GetScale scaleList = JsonHelper.DeserializeJsonToObject<GetScale>(getScaleListStr);
            // Rows are inserted only for code 200, one for each scale in data.
            if (scaleList.code == 200)
            {
                // 保存数据库
                for (int i = 0; i < scaleList.data.Length; i++)
                {
                    Scales scale = scaleList.data[i];
                    String insertSql = "INSERT INTO SCALES (idCode,scaleIp,scalePort,remarks,scaleName,scaleNo,scaleType,scaleNickName) values ('"
                        + EscapeSql(scale.idCode) + "','" + EscapeSql(scale.scaleIp) + "','" + EscapeSql(scale.scalePort) + "','" + EscapeSql(scale.remarks) + "','" + EscapeSql(scale.scaleName)
                        + "','" + EscapeSql(scale.scaleNo) + "','" + EscapeSql(scale.scaleType) + "','" + EscapeSql(scale.scaleNickName) + "')";
                    DbUtil.ExecuteNonQuery(insertSql, null);
                }

            }
            // Reloads the whole SCALES table into the scale grid, whether or not rows were
            // inserted above.
            this.sCALESTableAdapter.Fill(this.scaleDataSet1.SCALES);
        }

        private void button6_Click(object sender, EventArgs e)
        {
            if (dataGridView3.SelectedRows.Count > 0)
            {
                // Cells are read in the same order as in button4_Click, but only the IP is used.
                String no = dataGridView3.SelectedRows[0].Cells[0].Value.ToString();
                String idCode = dataGridView3.SelectedRows[0].Cells[1].Value.ToString();
                String scaleName = dataGridView3.SelectedRows[0].Cells[2].Value.ToString();
                String scaleType = dataGridView3.SelectedRows[0].Cells[3].Value.ToString();
                String scaleIp = dataGridView3.SelectedRows[0].Cells[4].Value.ToString();
                String scalePort = dataGridView3.SelectedRows[0].Cells[5].Value.ToString();
                // The address format is checked before pinging, so a malformed address gets its
                // own message.
                if (PingUtil.IsValidIP(scaleIp))
                {
                    if (PingUtil.PingIP(scaleIp))
                    {
                        MessageBox.Show("该IP地址网络正常！");
                    }
                    else
                    {
                        MessageBox.Show("该IP地址网络异常！");
                    }
                }
                else
                {
                    MessageBox.Show("该IP地址无效！");
                }
            }
            else
            {
                MessageBox.Show("请选择一行！");
            }
        }


        private void richTextBox1_TextChanged(object sender, EventArgs e)
        {
            // The binding updates the setting on every change, and this saves it at once. The
            // per-piece PLU list therefore survives a restart.
            Properties.Settings.Default.Save();
        }

        private void dataGridView3_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {

        }

        /// <summary>
        /// Standard disposal of the component container, then of the form itself.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out two tabs. The log tab holds the per-piece text box, the log grid and its
        /// buttons, with the detail panel hidden on top of them. The scale tab holds the scale grid
        /// and its three buttons. The grids turn off AutoGenerateColumns, so a new table column
        /// appears only after a grid column is added here.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Main));
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.panel1 = new System.Windows.Forms.Panel();
            this.dataGridView2 = new System.Windows.Forms.DataGridView();
            this.iDDataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.goods_name = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.pluCode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.plu = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.netPrice = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.shelfLift = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.sCALEDETAILBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.scaleDataSet3 = new Scale.scaleDataSet3();
            this.button3 = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.richTextBox1 = new System.Windows.Forms.RichTextBox();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.iDDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.scalenameDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.goodsNumDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.statusDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.createtimeDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.xiangqing = new System.Windows.Forms.DataGridViewButtonColumn();
            this.sCALEINFOBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.scaleDataSet = new Scale.scaleDataSet();
            this.button2 = new System.Windows.Forms.Button();
            this.button1 = new System.Windows.Forms.Button();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.button6 = new System.Windows.Forms.Button();
            this.button5 = new System.Windows.Forms.Button();
            this.dataGridView3 = new System.Windows.Forms.DataGridView();
            this.idCodeDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.秤名秤 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.秤名称1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.秤类型 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.scaleIpDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.scalePortDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.sCALESBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.scaleDataSet1 = new Scale.scaleDataSet1();
            this.button4 = new System.Windows.Forms.Button();
            this.sCALE_INFOTableAdapter = new Scale.scaleDataSetTableAdapters.SCALE_INFOTableAdapter();
            this.sCALE_DETAILTableAdapter = new Scale.scaleDataSet3TableAdapters.SCALE_DETAILTableAdapter();
            this.sCALESTableAdapter = new Scale.scaleDataSet1TableAdapters.SCALESTableAdapter();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sCALEDETAILBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.scaleDataSet3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sCALEINFOBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.scaleDataSet)).BeginInit();
            this.tabPage2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sCALESBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.scaleDataSet1)).BeginInit();
            this.SuspendLayout();
            // 
            // tabControl1
            // 
            this.tabControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Location = new System.Drawing.Point(12, 12);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(760, 523);
            this.tabControl1.TabIndex = 0;
            // 
            // tabPage1
            // 
            this.tabPage1.AutoScroll = true;
            this.tabPage1.Controls.Add(this.panel1);
            this.tabPage1.Controls.Add(this.label1);
            this.tabPage1.Controls.Add(this.richTextBox1);
            this.tabPage1.Controls.Add(this.dataGridView1);
            this.tabPage1.Controls.Add(this.button2);
            this.tabPage1.Controls.Add(this.button1);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(752, 497);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "传秤记录";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel1.Controls.Add(this.dataGridView2);
            this.panel1.Controls.Add(this.button3);
            this.panel1.Location = new System.Drawing.Point(6, 6);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(740, 476);
            this.panel1.TabIndex = 3;
            this.panel1.Visible = false;
            // 
            // dataGridView2
            // 
            this.dataGridView2.AllowUserToAddRows = false;
            this.dataGridView2.AllowUserToDeleteRows = false;
            this.dataGridView2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGridView2.AutoGenerateColumns = false;
            this.dataGridView2.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView2.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.iDDataGridViewTextBoxColumn1,
            this.goods_name,
            this.pluCode,
            this.plu,
            this.netPrice,
            this.shelfLift});
            this.dataGridView2.DataSource = this.sCALEDETAILBindingSource;
            this.dataGridView2.Location = new System.Drawing.Point(3, 53);
            this.dataGridView2.Name = "dataGridView2";
            this.dataGridView2.ReadOnly = true;
            this.dataGridView2.RowTemplate.Height = 23;
            this.dataGridView2.Size = new System.Drawing.Size(710, 389);
            this.dataGridView2.TabIndex = 2;
            // 
            // iDDataGridViewTextBoxColumn1
            // 
            this.iDDataGridViewTextBoxColumn1.DataPropertyName = "ID";
            this.iDDataGridViewTextBoxColumn1.FillWeight = 60F;
            this.iDDataGridViewTextBoxColumn1.HeaderText = "ID";
            this.iDDataGridViewTextBoxColumn1.Name = "iDDataGridViewTextBoxColumn1";
            this.iDDataGridViewTextBoxColumn1.ReadOnly = true;
            this.iDDataGridViewTextBoxColumn1.Width = 60;
            // 
            // goods_name
            // 
            this.goods_name.DataPropertyName = "goods_name";
            this.goods_name.FillWeight = 200F;
            this.goods_name.HeaderText = "商品名称";
            this.goods_name.Name = "goods_name";
            this.goods_name.ReadOnly = true;
            this.goods_name.Width = 200;
            // 
            // pluCode
            // 
            this.pluCode.DataPropertyName = "pluCode";
            this.pluCode.FillWeight = 60F;
            this.pluCode.HeaderText = "店内码";
            this.pluCode.Name = "pluCode";
            this.pluCode.ReadOnly = true;
            this.pluCode.Width = 80;
            // 
            // plu
            // 
            this.plu.DataPropertyName = "plu";
            this.plu.FillWeight = 60F;
            this.plu.HeaderText = "键值";
            this.plu.Name = "plu";
            this.plu.ReadOnly = true;
            this.plu.Width = 60;
            // 
            // netPrice
            // 
            this.netPrice.DataPropertyName = "netPrice";
            this.netPrice.FillWeight = 60F;
            this.netPrice.HeaderText = "售价";
            this.netPrice.Name = "netPrice";
            this.netPrice.ReadOnly = true;
            this.netPrice.Width = 75;
            // 
            // shelfLift
            // 
            this.shelfLift.DataPropertyName = "shelfLift";
            this.shelfLift.HeaderText = "保质期";
            this.shelfLift.Name = "shelfLift";
            this.shelfLift.ReadOnly = true;
            // 
            // sCALEDETAILBindingSource
            // 
            this.sCALEDETAILBindingSource.DataMember = "SCALE_DETAIL";
            this.sCALEDETAILBindingSource.DataSource = this.scaleDataSet3;
            // 
            // scaleDataSet3
            // 
            this.scaleDataSet3.DataSetName = "scaleDataSet3";
            this.scaleDataSet3.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // button3
            // 
            this.button3.Location = new System.Drawing.Point(617, 11);
            this.button3.Name = "button3";
            this.button3.Size = new System.Drawing.Size(97, 36);
            this.button3.TabIndex = 1;
            this.button3.Text = "关闭详情";
            this.button3.UseVisualStyleBackColor = true;
            this.button3.Click += new System.EventHandler(this.button3_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("宋体", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label1.Location = new System.Drawing.Point(10, 16);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(88, 44);
            this.label1.TabIndex = 5;
            this.label1.Text = "在右侧输入\r\n计件商品店内码,\r\n多个商品的场合,\r\n用逗号隔开";
            // 
            // richTextBox1
            // 
            this.richTextBox1.DataBindings.Add(new System.Windows.Forms.Binding("Text", global::Scale.Properties.Settings.Default, "jijianPlu", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.richTextBox1.Location = new System.Drawing.Point(112, 13);
            this.richTextBox1.Name = "richTextBox1";
            this.richTextBox1.Size = new System.Drawing.Size(366, 56);
            this.richTextBox1.TabIndex = 4;
            this.richTextBox1.Text = global::Scale.Properties.Settings.Default.jijianPlu;
            this.richTextBox1.TextChanged += new System.EventHandler(this.richTextBox1_TextChanged);
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.AllowUserToOrderColumns = true;
            this.dataGridView1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGridView1.AutoGenerateColumns = false;
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.iDDataGridViewTextBoxColumn,
            this.scalenameDataGridViewTextBoxColumn,
            this.goodsNumDataGridViewTextBoxColumn,
            this.statusDataGridViewTextBoxColumn,
            this.createtimeDataGridViewTextBoxColumn,
            this.xiangqing});
            this.dataGridView1.DataSource = this.sCALEINFOBindingSource;
            this.dataGridView1.Location = new System.Drawing.Point(6, 75);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.ReadOnly = true;
            this.dataGridView1.RowTemplate.Height = 23;
            this.dataGridView1.Size = new System.Drawing.Size(734, 411);
            this.dataGridView1.TabIndex = 2;
            this.dataGridView1.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellContentClick);
            // 
            // iDDataGridViewTextBoxColumn
            // 
            this.iDDataGridViewTextBoxColumn.DataPropertyName = "ID";
            this.iDDataGridViewTextBoxColumn.HeaderText = "序号";
            this.iDDataGridViewTextBoxColumn.Name = "iDDataGridViewTextBoxColumn";
            this.iDDataGridViewTextBoxColumn.ReadOnly = true;
            // 
            // scalenameDataGridViewTextBoxColumn
            // 
            this.scalenameDataGridViewTextBoxColumn.DataPropertyName = "scale_name";
            this.scalenameDataGridViewTextBoxColumn.HeaderText = "秤名称";
            this.scalenameDataGridViewTextBoxColumn.Name = "scalenameDataGridViewTextBoxColumn";
            this.scalenameDataGridViewTextBoxColumn.ReadOnly = true;
            this.scalenameDataGridViewTextBoxColumn.Width = 200;
            // 
            // goodsNumDataGridViewTextBoxColumn
            // 
            this.goodsNumDataGridViewTextBoxColumn.DataPropertyName = "goodsNum";
            this.goodsNumDataGridViewTextBoxColumn.HeaderText = "商品数";
            this.goodsNumDataGridViewTextBoxColumn.Name = "goodsNumDataGridViewTextBoxColumn";
            this.goodsNumDataGridViewTextBoxColumn.ReadOnly = true;
            this.goodsNumDataGridViewTextBoxColumn.Width = 80;
            // 
            // statusDataGridViewTextBoxColumn
            // 
            this.statusDataGridViewTextBoxColumn.DataPropertyName = "status";
            this.statusDataGridViewTextBoxColumn.HeaderText = "状态";
            this.statusDataGridViewTextBoxColumn.Name = "statusDataGridViewTextBoxColumn";
            this.statusDataGridViewTextBoxColumn.ReadOnly = true;
            this.statusDataGridViewTextBoxColumn.Width = 80;
            // 
            // createtimeDataGridViewTextBoxColumn
            // 
            this.createtimeDataGridViewTextBoxColumn.DataPropertyName = "create_time";
            this.createtimeDataGridViewTextBoxColumn.HeaderText = "创建时间";
            this.createtimeDataGridViewTextBoxColumn.Name = "createtimeDataGridViewTextBoxColumn";
            this.createtimeDataGridViewTextBoxColumn.ReadOnly = true;
            // 
            // xiangqing
            // 
            this.xiangqing.DataPropertyName = "ID";
            this.xiangqing.HeaderText = "操作";
            this.xiangqing.Name = "xiangqing";
            this.xiangqing.ReadOnly = true;
            this.xiangqing.Text = "详情";
            this.xiangqing.ToolTipText = "详情";
            this.xiangqing.UseColumnTextForButtonValue = true;
            // 
            // sCALEINFOBindingSource
            // 
            this.sCALEINFOBindingSource.DataMember = "SCALE_INFO";
            this.sCALEINFOBindingSource.DataSource = this.scaleDataSet;
            // 
            // scaleDataSet
            // 
            this.scaleDataSet.DataSetName = "scaleDataSet";
            this.scaleDataSet.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // button2
            // 
            this.button2.Location = new System.Drawing.Point(653, 13);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(75, 45);
            this.button2.TabIndex = 1;
            this.button2.Text = "刷新";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(519, 13);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(87, 45);
            this.button1.TabIndex = 0;
            this.button1.Text = "清空传秤记录";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.button6);
            this.tabPage2.Controls.Add(this.button5);
            this.tabPage2.Controls.Add(this.dataGridView3);
            this.tabPage2.Controls.Add(this.button4);
            this.tabPage2.Location = new System.Drawing.Point(4, 22);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(752, 497);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "电子秤信息";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // button6
            // 
            this.button6.Location = new System.Drawing.Point(514, 6);
            this.button6.Name = "button6";
            this.button6.Size = new System.Drawing.Size(75, 23);
            this.button6.TabIndex = 4;
            this.button6.Text = "检查网络状态";
            this.button6.UseVisualStyleBackColor = true;
            this.button6.Click += new System.EventHandler(this.button6_Click);
            // 
            // button5
            // 
            this.button5.Location = new System.Drawing.Point(615, 6);
            this.button5.Name = "button5";
            this.button5.Size = new System.Drawing.Size(87, 23);
            this.button5.TabIndex = 3;
            this.button5.Text = "刷新数据";
            this.button5.UseVisualStyleBackColor = true;
            this.button5.Click += new System.EventHandler(this.button5_Click);
            // 
            // dataGridView3
            // 
            this.dataGridView3.AllowUserToAddRows = false;
            this.dataGridView3.AllowUserToDeleteRows = false;
            this.dataGridView3.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGridView3.AutoGenerateColumns = false;
            this.dataGridView3.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView3.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.idCodeDataGridViewTextBoxColumn,
            this.秤名秤,
            this.秤名称1,
            this.秤类型,
            this.scaleIpDataGridViewTextBoxColumn,
            this.scalePortDataGridViewTextBoxColumn});
            this.dataGridView3.DataSource = this.sCALESBindingSource;
            this.dataGridView3.Location = new System.Drawing.Point(6, 35);
            this.dataGridView3.Name = "dataGridView3";
            this.dataGridView3.ReadOnly = true;
            this.dataGridView3.RowTemplate.Height = 23;
            this.dataGridView3.Size = new System.Drawing.Size(712, 437);
            this.dataGridView3.TabIndex = 2;
            this.dataGridView3.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView3_CellContentClick);
            // 
            // idCodeDataGridViewTextBoxColumn
            // 
            this.idCodeDataGridViewTextBoxColumn.DataPropertyName = "idCode";
            this.idCodeDataGridViewTextBoxColumn.HeaderText = "秤号";
            this.idCodeDataGridViewTextBoxColumn.Name = "idCodeDataGridViewTextBoxColumn";
            this.idCodeDataGridViewTextBoxColumn.ReadOnly = true;
            this.idCodeDataGridViewTextBoxColumn.Width = 70;
            // 
            // 秤名秤
            // 
            this.秤名秤.DataPropertyName = "scaleNickName";
            this.秤名秤.HeaderText = "秤名秤";
            this.秤名秤.Name = "秤名秤";
            this.秤名秤.ReadOnly = true;
            this.秤名秤.Width = 200;
            // 
            // 秤名称1
            // 
            this.秤名称1.DataPropertyName = "scaleName";
            this.秤名称1.HeaderText = "秤名称1";
            this.秤名称1.Name = "秤名称1";
            this.秤名称1.ReadOnly = true;
            this.秤名称1.Visible = false;
            this.秤名称1.Width = 200;
            // 
            // 秤类型
            // 
            this.秤类型.DataPropertyName = "scaleNo";
            this.秤类型.HeaderText = "秤类型";
            this.秤类型.Name = "秤类型";
            this.秤类型.ReadOnly = true;
            this.秤类型.Width = 150;
            // 
            // scaleIpDataGridViewTextBoxColumn
            // 
            this.scaleIpDataGridViewTextBoxColumn.DataPropertyName = "scaleIp";
            this.scaleIpDataGridViewTextBoxColumn.HeaderText = "IP地址";
            this.scaleIpDataGridViewTextBoxColumn.Name = "scaleIpDataGridViewTextBoxColumn";
            this.scaleIpDataGridViewTextBoxColumn.ReadOnly = true;
            this.scaleIpDataGridViewTextBoxColumn.Width = 120;
            // 
            // scalePortDataGridViewTextBoxColumn
            // 
            this.scalePortDataGridViewTextBoxColumn.DataPropertyName = "scalePort";
            this.scalePortDataGridViewTextBoxColumn.HeaderText = "端口";
            this.scalePortDataGridViewTextBoxColumn.Name = "scalePortDataGridViewTextBoxColumn";
            this.scalePortDataGridViewTextBoxColumn.ReadOnly = true;
            this.scalePortDataGridViewTextBoxColumn.Width = 80;
            // 
            // sCALESBindingSource
            // 
            this.sCALESBindingSource.DataMember = "SCALES";
            this.sCALESBindingSource.DataSource = this.scaleDataSet1;
            // 
            // scaleDataSet1
            // 
            this.scaleDataSet1.DataSetName = "scaleDataSet1";
            this.scaleDataSet1.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // button4
            // 
            this.button4.Location = new System.Drawing.Point(291, 6);
            this.button4.Name = "button4";
            this.button4.Size = new System.Drawing.Size(126, 23);
            this.button4.TabIndex = 1;
            this.button4.Text = "清空电子秤商品数据";
            this.button4.UseVisualStyleBackColor = true;
            this.button4.Click += new System.EventHandler(this.button4_Click);
            // 
            // sCALE_INFOTableAdapter
            // 
            this.sCALE_INFOTableAdapter.ClearBeforeFill = true;
            // 
            // sCALE_DETAILTableAdapter
            // 
            this.sCALE_DETAILTableAdapter.ClearBeforeFill = true;
            // 
            // sCALESTableAdapter
            // 
            this.sCALESTableAdapter.ClearBeforeFill = true;
            // 
            // Main
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(787, 561);
            this.Controls.Add(this.tabControl1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "Main";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "传秤小助手";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Main_FormClosing);
            this.Load += new System.EventHandler(this.Main_Load);
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sCALEDETAILBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.scaleDataSet3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sCALEINFOBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.scaleDataSet)).EndInit();
            this.tabPage2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sCALESBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.scaleDataSet1)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
