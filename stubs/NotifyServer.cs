/*
 * Stand-in for the notification servers, for running FF14MMP on this machine. It listens on
 * 127.0.0.1 at the port it is given:
 *   NotifyServer.exe PORT [UID:PASSWORD ...] [--basic USER:PASSWORD]
 * notify.php is the push service: act=notify with an id and password that match one of the
 * UID:PASSWORD pairs records the push and answers "true"; anything else is answered "false".
 * Any other path is a WebHook receiver that prints each request. Given --basic, it asks for Basic
 * auth as a protected server does (401 with WWW-Authenticate: Basic) and accepts only that pair.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;

class NotifyServer
{
    static void Main(string[] args)
    {
        var accounts = new HashSet<string>();
        string basic = null;
        for (int i = 1; i < args.Length; i++)
        {
            if (args[i] == "--basic")
                basic = "Basic " + Convert.ToBase64String(Encoding.UTF8.GetBytes(args[++i]));
            else
                accounts.Add(args[i]);
        }

        var listener = new HttpListener();
        listener.Prefixes.Add("http://127.0.0.1:" + args[0] + "/");
        listener.Start();
        Console.WriteLine("NotifyServer: listening on http://127.0.0.1:" + args[0] + "/");

        while (true)
        {
            HttpListenerContext context = listener.GetContext();
            HttpListenerRequest request = context.Request;
            string reply;
            if (request.Url.AbsolutePath.EndsWith("/notify.php"))
            {
                var query = request.QueryString;
                bool pushed = query["act"] == "notify" && accounts.Contains(query["id"] + ":" + query["password"]);
                Console.WriteLine(pushed ? "push: sent to UID " + query["id"] : "push: refused " + request.Url.Query);
                reply = pushed ? "true" : "false";
            }
            else
            {
                Console.WriteLine("webhook: " + request.HttpMethod + " " + request.Url.PathAndQuery);
                foreach (string key in request.Headers.AllKeys)
                    Console.WriteLine("  " + key + ": " + request.Headers[key]);
                using (var reader = new StreamReader(request.InputStream, request.ContentEncoding))
                    Console.WriteLine("  body: " + reader.ReadToEnd());
                reply = "ok";
                if (basic != null && request.Headers["Authorization"] != basic)
                {
                    context.Response.StatusCode = 401;
                    context.Response.AddHeader("WWW-Authenticate", "Basic realm=\"webhook\"");
                    reply = "unauthorized";
                    Console.WriteLine("  answered 401");
                }
            }
            byte[] bytes = Encoding.UTF8.GetBytes(reply);
            context.Response.ContentLength64 = bytes.Length;
            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
            context.Response.Close();
        }
    }
}
