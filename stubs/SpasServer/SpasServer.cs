// Stand-in for the SPAS address service: an HTTP server on 127.0.0.1 answering the old gateway
// (/api/spas/*) and SPAS 2.0 (/api/spas/v2.0/*) from data.json.
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Text.Unicode;
using System.Threading;
using System.Web;

namespace SpasStub
{
    public sealed partial class SpasServer : IDisposable
    {
        /// <summary>Writes the names as declared and Cyrillic as it is.</summary>
        static readonly JsonSerializerOptions Write = new JsonSerializerOptions { Encoder = JavaScriptEncoder.Create(UnicodeRanges.All) };
        static readonly JsonSerializerOptions Read = new JsonSerializerOptions { PropertyNameCaseInsensitive = true };

        readonly HttpListener listener = new HttpListener();
        readonly SpasData data;
        readonly string token;

        SpasServer(SpasData data, string token)
        {
            this.data = data;
            this.token = token;
        }

        /// <summary>
        /// Starts listening on the prefix (e.g. "http://127.0.0.1:5080/"); the data file defaults to
        /// data.json beside this assembly; 2.0 calls need the header master-token equal to the token.
        /// </summary>
        public static SpasServer Start(string prefix, string dataFile = null, string token = null)
        {
            dataFile = dataFile ?? Path.Combine(Path.GetDirectoryName(typeof(SpasServer).Assembly.Location), "data.json");
            var server = new SpasServer(SpasData.Load(dataFile), token);
            server.listener.Prefixes.Add(prefix);
            server.listener.Start();
            new Thread(server.Listen) { IsBackground = true }.Start();
            return server;
        }

        public void Stop() => listener.Close();

        public void Dispose() => Stop();

        /// <summary>SpasServer.exe [--port 5080] [--token secret] [--data data.json]</summary>
        public static void Main(string[] args)
        {
            string port = "5080", token = null, dataFile = null;
            for (int i = 0; i + 1 < args.Length; i += 2)
            {
                if (args[i] == "--port") port = args[i + 1];
                if (args[i] == "--token") token = args[i + 1];
                if (args[i] == "--data") dataFile = args[i + 1];
            }
            Start($"http://127.0.0.1:{port}/", dataFile, token);
            Console.WriteLine($"SPAS stand-in: http://127.0.0.1:{port}/api/spas/ and /api/spas/v2.0/");
            Thread.Sleep(Timeout.Infinite);
        }

        void Listen()
        {
            while (true)
            {
                HttpListenerContext context;
                try { context = listener.GetContext(); }
                catch (Exception) { return; } // stopped
                ThreadPool.QueueUserWorkItem(_ => Answer(context));
            }
        }

        void Answer(HttpListenerContext context)
        {
            var request = context.Request;
            var path = request.Url.AbsolutePath.ToLowerInvariant();
            try
            {
                // Read from the raw URL as UTF-8, whatever the client escaped or not.
                int q = request.RawUrl.IndexOf('?');
                var query = HttpUtility.ParseQueryString(q < 0 ? "" : request.RawUrl.Substring(q + 1), Encoding.UTF8);
                string body;
                using (var reader = new StreamReader(request.InputStream, Encoding.UTF8))
                    body = reader.ReadToEnd();

                if (path.StartsWith("/api/spas/v2.0/"))
                {
                    if (string.IsNullOrEmpty(token) || request.Headers["master-token"] != token)
                        Send(context, 403, "text/plain", "Доступ запрещён: неверный master-token");
                    else
                        Send(context, 200, "application/json", JsonSerializer.Serialize(Spas20(path.Substring(15), query, body), Write));
                }
                else if (path.StartsWith("/api/spas/"))
                    Send(context, 200, "application/json", JsonSerializer.Serialize(Gateway(path.Substring(10), query), Write));
                else
                    Send(context, 404, "text/plain", "Неизвестный адрес " + path);
            }
            catch (ObjectMissingException)
            {
                Send(context, 404, "application/json", Error("Объект не найден"));
            }
            catch (MissingMethodException ex)
            {
                Send(context, 404, "text/plain", ex.Message);
            }
            catch (Exception ex)
            {
                Send(context, 500, "application/json", Error(ex.Message));
            }
        }

        static string Error(string description)
            => JsonSerializer.Serialize(new { description, activity_id = Guid.NewGuid(), success = false }, Write);

        static void Send(HttpListenerContext context, int status, string contentType, string text)
        {
            var bytes = Encoding.UTF8.GetBytes(text);
            context.Response.StatusCode = status;
            context.Response.ContentType = contentType + "; charset=utf-8";
            context.Response.ContentLength64 = bytes.Length;
            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
            context.Response.Close();
        }

        static long Long(string s) => long.Parse(s);
        static bool Bool(string s) => bool.TryParse(s, out var b) && b;

        sealed class ObjectMissingException : Exception { }
    }
}
