// Stand-in for the telephony provider's "400 number" SOAP service, an outside server (the setting
// SeldaNor_ElneVo_TelExtService). It answers the three operations that the TelExtService client sends, with the login
// of the SOAP header Header (LoginID, Pwd): ZJGetCallInLogListByShortNum and ZJGetCallInLogList_Date, the calls of a
// short number or of the whole account between two times (newest first, all in one page, with TotalCount and
// TotalPage), and ZJGetWEBCallWebSendCallerByShortNum, a web click-to-call that is added to the record of calls.
// Accounts are the lines "LoginID<TAB>Pwd<TAB>EnterNO<TAB>Number400<TAB>WEBID" of accounts.txt in its folder; the calls
// to an account's 400 number are the lines "nID<TAB>Number400<TAB>ShortNum<TAB>CallerID<TAB>yyyy-MM-dd HH:mm:ss<TAB>Hold
// <TAB>EndReason<TAB>RecFile" of calls.txt there (the provider's own records). A wrong login gets a SOAP fault.
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using StandIns;

namespace TelExtStandIn
{
    public class TelExt
    {
        const string Soap = "http://schemas.xmlsoap.org/soap/envelope/", Ns = "http://tempuri.org/", Time = "yyyy-MM-dd HH:mm:ss";
        static readonly string[] Columns = { "nID", "Number400", "ShortNum", "CallerID", "WorkerBeginTime", "Hold", "EndReason", "RecFile" };
        readonly string folder;
        readonly int port;
        readonly object gate = new object();

        public TelExt(string folder, int port)
        {
            this.folder = folder;
            this.port = port;
        }

        public string Accounts { get { return Path.Combine(folder, "accounts.txt"); } }

        public string Calls { get { return Path.Combine(folder, "calls.txt"); } }

        public void Start()
        {
            Directory.CreateDirectory(folder);
            StandInListener.Serve(port, "text/xml; charset=utf-8", c =>
            {
                var request = new XmlDocument();
                request.Load(c.Request.InputStream);
                var answer = new MemoryStream();
                using (XmlWriter w = XmlWriter.Create(answer, new XmlWriterSettings { Encoding = new UTF8Encoding(false) }))
                {
                    w.WriteStartElement("soap", "Envelope", Soap);
                    w.WriteStartElement("soap", "Body", Soap);
                    c.Response.StatusCode = Answer(request, w) ? 200 : 500;
                    w.WriteEndElement();
                    w.WriteEndElement();
                }
                return answer.ToArray();
            });
        }

        /// <summary>Writes the operation's response into the SOAP body; false when it is a fault.</summary>
        bool Answer(XmlDocument request, XmlWriter w)
        {
            var ns = new XmlNamespaceManager(request.NameTable);
            ns.AddNamespace("s", Soap);
            ns.AddNamespace("t", Ns);
            Func<string, string> read = path => (request.SelectSingleNode(path, ns) ?? request.CreateElement("x")).InnerText;
            string op = request.SelectSingleNode("/s:Envelope/s:Body/*", ns).LocalName;
            Func<string, string> arg = name => read("/s:Envelope/s:Body/*/t:" + name);
            lock (gate)
            {
                string[] account = File.Exists(Accounts) ? File.ReadAllLines(Accounts).Select(l => l.Split('\t')).FirstOrDefault(a =>
                    a.Length == 5 && a[0] == read("/s:Envelope/s:Header/t:Header/t:LoginID") && a[1] == read("/s:Envelope/s:Header/t:Header/t:Pwd")) : null;
                if (account == null)
                {
                    return Fault(w, "LoginID or Pwd error");
                }
                List<string[]> calls = File.Exists(Calls) ? File.ReadAllLines(Calls).Select(l => l.Split('\t')).Where(c => c.Length == Columns.Length).ToList() : new List<string[]>();
                if (op == "ZJGetCallInLogListByShortNum" || op == "ZJGetCallInLogList_Date")
                {
                    DateTime begin = XmlConvert.ToDateTime(arg("BeginTime"), XmlDateTimeSerializationMode.Unspecified);
                    DateTime end = XmlConvert.ToDateTime(arg("EndTime"), XmlDateTimeSerializationMode.Unspecified);
                    var log = new DataTable("CallInLog");
                    foreach (string column in Columns)
                    {
                        log.Columns.Add(column);
                    }
                    // The account's calls: of one short number, or all of them (EnterNO 0 or its own) by date.
                    foreach (string[] call in calls.Where(c => c[1] == account[3])
                        .Where(c => op == "ZJGetCallInLogListByShortNum" ? c[2] == arg("ShortNum") : arg("EnterNO") == "0" || arg("EnterNO") == account[2])
                        .Where(c => DateTime.ParseExact(c[4], Time, CultureInfo.InvariantCulture) >= begin && DateTime.ParseExact(c[4], Time, CultureInfo.InvariantCulture) <= end)
                        .OrderByDescending(c => c[4]))
                    {
                        log.Rows.Add(call);
                    }
                    w.WriteStartElement(op + "Response", Ns);
                    w.WriteStartElement(op + "Result");
                    ((IXmlSerializable)log).WriteXml(w);
                    w.WriteEndElement();
                    w.WriteElementString("TotalCount", Ns, log.Rows.Count.ToString());
                    w.WriteElementString("TotalPage", Ns, log.Rows.Count > 0 ? "1" : "0");
                    w.WriteEndElement();
                    return true;
                }
                if (op == "ZJGetWEBCallWebSendCallerByShortNum")
                {
                    string id = "0", flag = "0", message = arg("WEBID") != account[4] ? "WEBID error" : arg("sCaller") == "" ? "sCaller is empty" : "OK";
                    if (message == "OK")
                    {
                        // The provider rings the caller, then puts him through to the short number: the call goes on record.
                        id = (calls.Select(c => int.Parse(c[0])).DefaultIfEmpty(0).Max() + 1).ToString();
                        flag = "1";
                        File.AppendAllText(Calls, string.Join("\t", id, account[3], arg("ShortNum"), arg("sCaller"), DateTime.Now.ToString(Time), "0", "WEB800", "") + "\n");
                    }
                    w.WriteStartElement(op + "Response", Ns);
                    w.WriteElementString(op + "Result", Ns, id);
                    w.WriteElementString("strFlag", Ns, flag);
                    w.WriteElementString("strReturnMsg", Ns, message);
                    w.WriteEndElement();
                    return true;
                }
                return Fault(w, "Server did not recognize the value of HTTP Header SOAPAction: " + Ns + op + ".");
            }
        }

        static bool Fault(XmlWriter w, string message)
        {
            w.WriteStartElement("soap", "Fault", Soap);
            w.WriteElementString("faultcode", "", "soap:Client");
            w.WriteElementString("faultstring", "", message);
            w.WriteEndElement();
            return false;
        }
    }
}
