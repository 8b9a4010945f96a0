// Shared by the HTTP stand-ins (push services, update site): an HttpListener loop on 127.0.0.1 that prints each
// request and its fields (query string and form body) and sends the answer the stand-in gives.
using System;
using System.Collections.Specialized;
using System.IO;
using System.Net;
using System.Text;
using System.Web;

namespace StandInServers
{
    class Answer
    {
        public int Status = 200;
        public string ContentType = "text/xml; charset=utf-8";
        public byte[] Body = new byte[0];

        public Answer(int status, string body) { Status = status; Body = Encoding.UTF8.GetBytes(body); }
        public Answer(byte[] body) { Body = body; }
    }

    static class Http
    {
        public static void Serve(string name, int port, Func<HttpListenerRequest, NameValueCollection, Answer> answer)
        {
            var listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();
            Console.WriteLine("{0} stand-in listening on http://127.0.0.1:{1}/", name, port);
            // Requests are handled one at a time on this single thread, so a slow answer holds
            // back the next request, unlike the public services, which serve many calls at once.
            while (true)
            {
                HttpListenerContext context = listener.GetContext();
                try
                {
                    HttpListenerRequest request = context.Request;
                    NameValueCollection fields = HttpUtility.ParseQueryString(request.Url.Query);
                    string body = new StreamReader(request.InputStream, Encoding.UTF8).ReadToEnd();
                    if (request.ContentType != null && request.ContentType.StartsWith("application/x-www-form-urlencoded"))
                    {
                        fields.Add(HttpUtility.ParseQueryString(body));
                    }
                    Console.WriteLine("[{0}] {1} {2} {3} (User-Agent: {4})", name, DateTime.Now, request.HttpMethod, request.Url.AbsolutePath, request.UserAgent);
                    foreach (string key in fields.AllKeys)
                    {
                        Console.WriteLine("  {0} = {1}", key, fields[key]);
                    }
                    Answer result = answer(request, fields);
                    Console.WriteLine("  -> {0}", result.Status);
                    context.Response.StatusCode = result.Status;
                    context.Response.ContentType = result.ContentType;
                    context.Response.KeepAlive = false;
                    context.Response.ContentLength64 = result.Body.Length;
                    context.Response.OutputStream.Write(result.Body, 0, result.Body.Length);
                    context.Response.Close();
                }
                catch (Exception ex) { Console.WriteLine("[{0}] request failed: {1}", name, ex.Message); }
            }
        }
    }
}
