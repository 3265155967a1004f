// Stand-in for the shop's cloud back end: login, shop detail and the shop's scale list,
// served on 127.0.0.1 from data.json beside the exe.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Web;
using System.Web.Script.Serialization;

namespace ScaleService
{
    class Program
    {
        static JavaScriptSerializer json = new JavaScriptSerializer();
        static Dictionary<String, Object> data;
        // token -> { username, bound shop id (null until getShopInfo) }
        static Dictionary<String, String[]> tokens = new Dictionary<String, String[]>();

        static void Main(string[] args)
        {
            String port = args.Length > 0 ? args[0] : "18080";
            String file = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data.json");
            data = json.Deserialize<Dictionary<String, Object>>(File.ReadAllText(file, Encoding.UTF8));
            HttpListener listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();
            Console.WriteLine("ScaleService listening on http://127.0.0.1:" + port + "/");
            while (true)
            {
                HttpListenerContext ctx = listener.GetContext();
                try
                {
                    Handle(ctx);
                }
                catch (Exception ex)
                {
                    Console.WriteLine("error: " + ex.Message);
                }
            }
        }

        static void Handle(HttpListenerContext ctx)
        {
            HttpListenerRequest req = ctx.Request;
            String path = req.Url.AbsolutePath;
            String token = req.Headers["access_token"];
            Dictionary<String, Object> reply;
            int status = 200;
            if (req.HttpMethod == "POST" && path == "/user/api/login")
            {
                String body = new StreamReader(req.InputStream, Encoding.UTF8).ReadToEnd();
                NameValueCollection form = HttpUtility.ParseQueryString(body, Encoding.UTF8);
                reply = Login(form["username"], form["password"]);
            }
            else if (req.HttpMethod == "GET" && path == "/user/api/shop/getShopInfo")
            {
                reply = GetShopInfo(token, req.QueryString["shopId"]);
            }
            else if (req.HttpMethod == "GET" && path == "/product/api/scale/getShopScaleList")
            {
                reply = GetShopScaleList(token);
            }
            else
            {
                status = 404;
                reply = Result(404, "接口不存在");
            }
            byte[] bytes = Encoding.UTF8.GetBytes(json.Serialize(reply));
            ctx.Response.StatusCode = status;
            ctx.Response.ContentType = "application/json; charset=utf-8";
            ctx.Response.ContentLength64 = bytes.Length;
            ctx.Response.OutputStream.Write(bytes, 0, bytes.Length);
            ctx.Response.Close();
            Console.WriteLine(req.HttpMethod + " " + req.Url.PathAndQuery + " -> " + reply["code"] + " " + reply["message"]);
        }

        static Dictionary<String, Object> Login(String username, String password)
        {
            Dictionary<String, Object> account = Find("accounts", "username", username);
            if (account == null || !Equals(account["password"], password))
            {
                return Result(500, "用户名或密码错误");
            }
            String token = Guid.NewGuid().ToString("N");
            tokens[token] = new String[] { username, null };
            Dictionary<String, Object> reply = Result(200, "登录成功");
            reply["data"] = new Dictionary<String, Object>
            {
                { "token", token },
                { "shopList", Rows("shops").Where(s => Equals(s["businessId"], account["businessId"])).ToList() },
                { "roleInfoList", account["roleInfoList"] }
            };
            return reply;
        }

        static Dictionary<String, Object> GetShopInfo(String token, String shopId)
        {
            String[] session;
            if (token == null || !tokens.TryGetValue(token, out session))
            {
                return Result(401, "token无效");
            }
            Dictionary<String, Object> account = Find("accounts", "username", session[0]);
            Dictionary<String, Object> shop = Find("shops", "id", shopId);
            if (shop == null || !Equals(shop["businessId"], account["businessId"]))
            {
                return Result(404, "门店不存在");
            }
            session[1] = shopId;
            Dictionary<String, Object> reply = Result(200, "成功");
            reply["data"] = new Dictionary<String, Object>
            {
                { "shop", shop },
                { "business", Find("businesses", "id", (String)account["businessId"]) },
                // the account record without the password and the service's own link fields
                { "account", account.Where(kv => kv.Key != "password" && kv.Key != "businessId" && kv.Key != "roleInfoList")
                    .ToDictionary(kv => kv.Key, kv => kv.Value) }
            };
            return reply;
        }

        static Dictionary<String, Object> GetShopScaleList(String token)
        {
            String[] session;
            if (token == null || !tokens.TryGetValue(token, out session) || session[1] == null)
            {
                return Result(401, "token无效");
            }
            Dictionary<String, Object> reply = Result(200, "成功");
            reply["data"] = Rows("scales").Where(s => Equals(s["scaleShopId"], session[1])).ToList();
            return reply;
        }

        static Dictionary<String, Object> Result(int code, String message)
        {
            return new Dictionary<String, Object> { { "code", code }, { "message", message } };
        }

        static IEnumerable<Dictionary<String, Object>> Rows(String table)
        {
            return ((ArrayList)data[table]).Cast<Dictionary<String, Object>>();
        }

        static Dictionary<String, Object> Find(String table, String key, String value)
        {
            return Rows(table).FirstOrDefault(r => value != null && Equals(r[key], value));
        }
    }
}
