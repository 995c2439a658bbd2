// Stand-in host for the thesis web site: it is not part of the product. It runs mono's own ASP.NET
// for the site folder stubs/site (the web service Ajax/WebServiceForThesis.asmx and the yuanwen/
// folder of originals and reports) and listens on loopback (127.0.0.1), on the port given as its argument
// (8080 when none is given). Usage: mono stubs/site/bin/ThesisServer.exe [port]
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Web;
using System.Web.Hosting;

namespace ThesisServer
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            int port = args.Length > 0 ? int.Parse(args[0]) : 8080;
            string site = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, ".."));
            var host = (Host)ApplicationHost.CreateApplicationHost(typeof(Host), "/", site);
            Console.WriteLine("Thesis service stand-in on http://127.0.0.1:{0}/ for {1}", port, site);
            host.Listen(port);
        }
    }

    /// <summary>Lives in the site's ASP.NET application domain and hands it each request.</summary>
    public class Host : MarshalByRefObject
    {
        public override object InitializeLifetimeService()
        {
            // Returning null gives this object a lease that never expires, where
            // MarshalByRefObject's default lease ends after a few idle minutes and later calls
            // through the proxy then fail; Main reaches this object across application domains,
            // and its call to Listen never returns.
            return null;
        }

        /// <summary>
        /// The names that /etc/hosts gives 127.0.0.1 (localhost and others), where they resolve to it first,
        /// as the listener binds them: a web proxy bypasses 127.0.0.1 and localhost, but carries the
        /// requests for another name of it.
        /// </summary>
        public static string[] LoopbackNames()
        {
            IPAddress address;
            return File.ReadAllLines("/etc/hosts")
                .Select(line => line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries))
                .Where(words => words.Length > 1 && IPAddress.TryParse(words[0], out address) && IPAddress.Loopback.Equals(address))
                .SelectMany(words => words.Skip(1).TakeWhile(word => !word.StartsWith("#")))
                .Where(IsLoopbackName)
                .Distinct()
                .ToArray();
        }

        static bool IsLoopbackName(string name)
        {
            try
            {
                return IPAddress.Loopback.Equals(Dns.GetHostAddresses(name).FirstOrDefault());
            }
            catch (System.Net.Sockets.SocketException)
            {
                return false;
            }
        }

        public void Listen(int port)
        {
            var listener = new HttpListener();
            listener.Prefixes.Add(string.Format("http://127.0.0.1:{0}/", port));
            foreach (string host in LoopbackNames())
                listener.Prefixes.Add(string.Format("http://{0}:{1}/", host, port));
            listener.Start();
            while (true)
            {
                HttpListenerContext context = listener.GetContext();
                try
                {
                    HttpRuntime.ProcessRequest(new Worker(context));
                }
                catch (Exception ex)
                {
                    Console.Error.WriteLine(ex);
                    context.Response.Abort();
                }
            }
        }
    }

    /// <summary>One listener request, as ASP.NET reads and answers it.</summary>
    class Worker : SimpleWorkerRequest
    {
        readonly HttpListenerContext _context;
        readonly byte[] _body;

        public Worker(HttpListenerContext context)
            : base(context.Request.Url.AbsolutePath.TrimStart('/'), context.Request.Url.Query.TrimStart('?'), null)
        {
            _context = context;
            var body = new MemoryStream();
            context.Request.InputStream.CopyTo(body);
            _body = body.ToArray();
        }

        public override string GetUriPath() { return _context.Request.Url.AbsolutePath; }
        public override string GetFilePath() { return _context.Request.Url.AbsolutePath; }
        public override string GetPathInfo() { return ""; }
        public override string GetRawUrl() { return _context.Request.RawUrl; }
        public override string GetQueryString() { return _context.Request.Url.Query.TrimStart('?'); }
        public override string GetHttpVerbName() { return _context.Request.HttpMethod; }
        public override string GetServerName() { return _context.Request.Url.Host; }
        public override int GetLocalPort() { return _context.Request.Url.Port; }
        public override string GetRemoteAddress() { return _context.Request.RemoteEndPoint.Address.ToString(); }
        public override string GetKnownRequestHeader(int index) { return _context.Request.Headers[GetKnownRequestHeaderName(index)]; }
        public override string GetUnknownRequestHeader(string name) { return _context.Request.Headers[name]; }
        public override byte[] GetPreloadedEntityBody() { return _body; }
        public override bool IsEntireEntityBodyIsPreloaded() { return true; }

        public override void SendStatus(int statusCode, string statusDescription)
        {
            _context.Response.StatusCode = statusCode;
            _context.Response.StatusDescription = statusDescription;
        }

        public override void SendKnownResponseHeader(int index, string value)
        {
            if (index != HeaderContentLength)
                _context.Response.Headers[GetKnownResponseHeaderName(index)] = value;
        }

        public override void SendUnknownResponseHeader(string name, string value)
        {
            _context.Response.Headers[name] = value;
        }

        public override void SendResponseFromMemory(byte[] data, int length)
        {
            _context.Response.OutputStream.Write(data, 0, length);
        }

        public override void SendResponseFromFile(string filename, long offset, long length)
        {
            using (var file = File.OpenRead(filename))
            {
                file.Position = offset;
                var data = new byte[length < 0 ? file.Length - offset : length];
                int read = file.Read(data, 0, data.Length);
                _context.Response.OutputStream.Write(data, 0, read);
            }
        }

        public override void FlushResponse(bool finalFlush)
        {
            _context.Response.OutputStream.Flush();
        }

        public override void EndOfRequest()
        {
            _context.Response.Close();
        }
    }
}
