// Stand-in for the vendor's catalogue ("采集") service, an outside server that decides per site whether an installation
// may collect the brand, series and spec catalogue (the Brand_CaijiSoapClient's endpoint Server_Caiji.Brand_CaijiSoap in
// Web.config). This installation has no registration with the vendor, so the stand-in refuses every site: Check_User and
// Check_Photo_User answer Status "n" with a message naming the site's host, Check_Brand_If_Close answers that collection
// of that type is closed for it; the trial operations (*_Test) and the data operations give nothing to collect (an
// empty list, a count of 0, no entity). SOAP 1.1 on 127.0.0.1, body elements in http://tempuri.org/.
using System;
using System.IO;
using System.Text;
using System.Xml;
using StandIns;

namespace CatalogueStandIn
{
    public class Catalogue
    {
        const string Soap = "http://schemas.xmlsoap.org/soap/envelope/", Ns = "http://tempuri.org/";
        readonly int port;

        public Catalogue(int port)
        {
            this.port = port;
        }

        public void Start()
        {
            StandInListener.Serve(port, "text/xml; charset=utf-8", c =>
            {
                var request = new XmlDocument();
                request.Load(c.Request.InputStream);
                var ns = new XmlNamespaceManager(request.NameTable);
                ns.AddNamespace("s", Soap);
                ns.AddNamespace("t", Ns);
                XmlNode body = request.SelectSingleNode("/s:Envelope/s:Body/*", ns);
                XmlNode site = body.SelectSingleNode("t:site_url", ns);
                var answer = new MemoryStream();
                using (XmlWriter w = XmlWriter.Create(answer, new XmlWriterSettings { Encoding = new UTF8Encoding(false) }))
                {
                    w.WriteStartElement("soap", "Envelope", Soap);
                    w.WriteStartElement("soap", "Body", Soap);
                    w.WriteStartElement(body.LocalName + "Response", Ns);
                    w.WriteElementString(body.LocalName + "Result", Ns, Answer(body.LocalName, site == null ? "" : site.InnerText,
                        (body.SelectSingleNode("t:type", ns) ?? body).InnerText));
                    w.WriteEndElement();
                    w.WriteEndElement();
                    w.WriteEndElement();
                }
                return answer.ToArray();
            });
        }

        /// <summary>The result of an operation for the site: a refusal, or nothing to collect.</summary>
        static string Answer(string operation, string site, string type)
        {
            switch (operation)
            {
                case "Check_User":
                case "Check_Photo_User":
                    return Refusal("域名" + site + "未在服务商注册，不能采集数据");
                case "Check_Brand_If_Close":
                    return Refusal("域名" + site + "的" + (type == "brand" ? "品牌" : "车型") + "数据采集已关闭");
                case "Get_paragraph_Count":
                case "Get_paragraph_Count_Test":
                case "Get_photo_paragraph_Count":
                    return "0";
            }
            return operation.StartsWith("Get_Last") || operation.EndsWith("_Entity") ? "null" : "[]";
        }

        static string Refusal(string message)
        {
            return "{\"Message\":\"" + message.Replace("\\", "\\\\").Replace("\"", "\\\"") + "\",\"Status\":\"n\"}";
        }
    }
}
