// Shared by the stand-ins for outside servers over HTTP (SMS gateway, telephony service, catalogue service); each of
// their projects compiles this file. Serves http://127.0.0.1:<port>/ on a background thread: each request's body is
// the stand-in's own answer, sent with the content type given.
using System;
using System.Net;
using System.Threading;

namespace StandIns
{
    internal static class StandInListener
    {
        public static void Serve(int port, string contentType, Func<HttpListenerContext, byte[]> answer)
        {
            var listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();
            new Thread(() =>
            {
                while (listener.IsListening)
                {
                    HttpListenerContext c = listener.GetContext();
                    byte[] body = answer(c);
                    c.Response.ContentType = contentType;
                    c.Response.OutputStream.Write(body, 0, body.Length);
                    c.Response.Close();
                }
            }) { IsBackground = true }.Start();
        }
    }
}
