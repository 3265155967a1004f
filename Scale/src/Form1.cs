/*
 * Logs in to the service with the typed account and password, fills the shop list from the reply,
 * then fetches the chosen shop's details and opens the Main window for it. The token from a
 * successful login is kept in a field and sent with the shop request. The shop button starts
 * disabled and is enabled only after a login succeeds, so a shop can be entered only after logging
 * in. A reply code other than 200 shows the service's message, and any exception shows its own
 * message; neither closes the form.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Scale.bean;
using Scale.utils;

namespace Scale
{
    /// <summary>
    /// 登录: account and password, then the shop; opens the main window for that shop.
    /// </summary>
    public class Form1 : Form
    {
        /// <summary>
        /// Base address read once from the settings; request paths such as /user/api/login are
        /// appended to it as text.
        /// </summary>
        private String serviceUrl;
        /// <summary>
        /// Set by each successful login and passed both to the shop request and to Main.
        /// </summary>
        private String access_token;

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox textBox1;
        private System.Windows.Forms.TextBox textBox2;
        private System.Windows.Forms.ComboBox comboBox1;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Button button2;
        private System.ComponentModel.IContainer components = null;

        public Form1()
        {
            InitializeComponent();
            serviceUrl = Properties.Settings.Default.serviceUrl;
        }

        // 登录
        private void button1_Click(object sender, EventArgs e)
        {
            try
            {
                Dictionary<String, String> form = new Dictionary<String, String>();
                // The account is trimmed, but the password is sent exactly as typed.
                form["username"] = textBox1.Text.Trim();
                form["password"] = textBox2.Text;
                Userinfo userinfo = JsonHelper.DeserializeJsonToObject<Userinfo>(CallJavaUtil.doHttpPost(serviceUrl + "/user/api/login", form));
                // A failed login returns here before the token, the shop list or button2 is
                // touched, so the results of an earlier successful login stay in place.
                if (userinfo.code != 200)
                {
                    MessageBox.Show(userinfo.message);
                    return;
                }
                access_token = userinfo.data.token;
                // Cleared first so that logging in again replaces the shops instead of appending a
                // second copy.
                comboBox1.Items.Clear();
                foreach (ShopInfo shop in userinfo.data.shopList)
                {
                    ComboboxItem item = new ComboboxItem();
                    item.Text = shop.name;
                    item.Value = shop.id;
                    comboBox1.Items.Add(item);
                }
                // An empty shop list leaves nothing selected; button2_Click then stops at its
                // 请选择门店 check.
                if (comboBox1.Items.Count > 0)
                {
                    comboBox1.SelectedIndex = 0;
                }
                button2.Enabled = true;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        // 进入门店
        private void button2_Click(object sender, EventArgs e)
        {
            // The as cast gives null when nothing is selected, which the next check catches.
            ComboboxItem item = comboBox1.SelectedItem as ComboboxItem;
            if (item == null)
            {
                MessageBox.Show("请选择门店！");
                return;
            }
            try
            {
                // The shop id is escaped because it is placed in the query string.
                ShopBackInfo shopBackInfo = JsonHelper.DeserializeJsonToObject<ShopBackInfo>(
                    CallJavaUtil.doHttpGet(serviceUrl + "/user/api/shop/getShopInfo?shopId=" + Uri.EscapeDataString(item.ToValue()), access_token));
                if (shopBackInfo.code != 200)
                {
                    MessageBox.Show(shopBackInfo.message);
                    return;
                }
                Main main = new Main(shopBackInfo.data.business.code, shopBackInfo.data.shop.code, access_token, serviceUrl);
                main.Show();
                // Hide keeps this form alive rather than closing and disposing it.
                this.Hide();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Button2 starts disabled, and AcceptButton lets Enter trigger the login.
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.textBox2 = new System.Windows.Forms.TextBox();
            this.comboBox1 = new System.Windows.Forms.ComboBox();
            this.button1 = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(30, 30);
            this.label1.Name = "label1";
            this.label1.Text = "账号：";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(30, 65);
            this.label2.Name = "label2";
            this.label2.Text = "密码：";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(30, 140);
            this.label3.Name = "label3";
            this.label3.Text = "门店：";
            // 
            // textBox1
            // 
            this.textBox1.Location = new System.Drawing.Point(90, 27);
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(200, 21);
            this.textBox1.TabIndex = 0;
            // 
            // textBox2
            // 
            this.textBox2.Location = new System.Drawing.Point(90, 62);
            this.textBox2.Name = "textBox2";
            this.textBox2.PasswordChar = '*';
            this.textBox2.Size = new System.Drawing.Size(200, 21);
            this.textBox2.TabIndex = 1;
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(90, 97);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(200, 28);
            this.button1.TabIndex = 2;
            this.button1.Text = "登录";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // comboBox1
            // 
            this.comboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox1.Location = new System.Drawing.Point(90, 137);
            this.comboBox1.Name = "comboBox1";
            this.comboBox1.Size = new System.Drawing.Size(200, 20);
            this.comboBox1.TabIndex = 3;
            // 
            // button2
            // 
            this.button2.Enabled = false;
            this.button2.Location = new System.Drawing.Point(90, 172);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(200, 28);
            this.button2.TabIndex = 4;
            this.button2.Text = "进入门店";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // Form1
            // 
            this.AcceptButton = this.button1;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(334, 231);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.textBox1);
            this.Controls.Add(this.textBox2);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.comboBox1);
            this.Controls.Add(this.button2);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "Form1";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "传秤小助手 - 登录";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
