// Stand-in for the SMS gateway, an outside server (appSettings sms_gateway). It answers the form that
// Rep_Auto_Public posts for both channels: method (sendsms, balance, getbasic, regist), user, pwd, mobile, msg.
// Accounts are the lines "user<TAB>password<TAB>balance" of accounts.txt in its folder (the gateway's own records:
// a registration opens an account with nothing on it; the balance is bought from the gateway). A message accepted
// is appended to messages.txt there and counted off the balance: one for each number and each 70 characters.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Web;
using StandIns;

namespace SmsGatewayStandIn
{
    public class SmsGateway
    {
        readonly string folder;
        readonly int port;
        readonly object gate = new object();

        public SmsGateway(string folder, int port)
        {
            this.folder = folder;
            this.port = port;
        }

        public string Accounts { get { return Path.Combine(folder, "accounts.txt"); } }

        public string Messages { get { return Path.Combine(folder, "messages.txt"); } }

        public void Start()
        {
            Directory.CreateDirectory(folder);
            StandInListener.Serve(port, "text/plain; charset=utf-8", c =>
            {
                string form;
                using (var r = new StreamReader(c.Request.InputStream, Encoding.UTF8))
                {
                    form = r.ReadToEnd();
                }
                return Encoding.UTF8.GetBytes(Answer(HttpUtility.ParseQueryString(form, Encoding.UTF8)));
            });
        }

        /// <summary>The gateway's answer: "0" for a message sent, the balance for balance/getbasic, else a refusal.</summary>
        public string Answer(System.Collections.Specialized.NameValueCollection f)
        {
            string method = f["method"], user = f["user"] ?? "", pwd = f["pwd"] ?? "";
            lock (gate)
            {
                Dictionary<string, string[]> accounts = File.Exists(Accounts)
                    ? File.ReadAllLines(Accounts).Select(l => l.Split('\t')).Where(a => a.Length == 3).ToDictionary(a => a[0], a => a)
                    : new Dictionary<string, string[]>();
                if (method == "regist")
                {
                    if (user == "" || pwd == "" || accounts.ContainsKey(user))
                    {
                        return "-2 用户名已存在或为空";
                    }
                    File.AppendAllText(Accounts, user + "\t" + pwd + "\t0\n");
                    return "注册成功";
                }
                string[] account;
                if (!accounts.TryGetValue(user, out account) || account[1] != pwd)
                {
                    return "-1 用户名或密码错误";
                }
                int balance = int.Parse(account[2]);
                if (method == "balance" || method == "getbasic")
                {
                    return balance.ToString();
                }
                if (method != "sendsms")
                {
                    return "-9 不支持的方法";
                }
                string msg = f["msg"] ?? "";
                string[] mobiles = (f["mobile"] ?? "").Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                if (mobiles.Length == 0 || msg == "")
                {
                    return "-3 号码或内容为空";
                }
                int cost = mobiles.Length * ((msg.Length + 69) / 70);
                if (cost > balance)
                {
                    return "-4 余额不足";
                }
                account[2] = (balance - cost).ToString();
                File.WriteAllLines(Accounts, accounts.Values.Select(a => string.Join("\t", a)));
                File.AppendAllText(Messages, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "\t" + user + "\t" + string.Join(",", mobiles) + "\t" + msg.Replace('\n', ' ') + "\n");
                return "0";
            }
        }
    }
}
