using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using AddressWindow;
using CommonComponents.GenericPlatform;
using CommonComponents.Shared;
using ObteTor.Classifiers.FIAS;
using SpasStub;

namespace ObteTor.Classifiers.Tests
{
    /// <summary>
    /// The program as the example host joins it: the SPAS stand-in on a free 127.0.0.1 port, the
    /// sample MDM_LOCAL database, and the strategies' Initialize handlers run by the host.
    /// </summary>
    internal static class Platform
    {
        public const string Token = "test-token";
        private static readonly Lazy<string> SpasUrl = new Lazy<string>(() => Serve(p => SpasServer.Start(p, System.IO.Path.Combine(AppContext.BaseDirectory, "data.json"), Token)) + "api/spas/");
        private static readonly Lazy<ServiceCollection> SharedServices = new Lazy<ServiceCollection>(() => Services(SpasUrl.Value, Token));

        public static ServiceCollection Shared => SharedServices.Value;

        public static IFiasProcessor2 Processor => Shared.Get<IGenericCommunicationService>().Create<IFiasProcessor2>();

        public static ServiceCollection Services(string spasUrl, string token)
            => Host.Initialize(new Dictionary<string, string> { { "SPASServiceUrl", spasUrl }, { "SPASServiceToken", token }, { "Database", MdmLocal.DatabasePath } }, "test.config");

        public static ServiceCollection ServicesWithToken(string token) => Services(SpasUrl.Value, token);

        /// <summary>Starts a server on a free port and gives its prefix.</summary>
        public static string Serve(Action<string> start)
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            var prefix = $"http://127.0.0.1:{((IPEndPoint)probe.LocalEndpoint).Port}/";
            probe.Stop();
            start(prefix);
            return prefix;
        }

        /// <summary>A server that answers every call with the status named by its last query value.</summary>
        public static string StatusServer() => Serve(prefix =>
        {
            var listener = new HttpListener();
            listener.Prefixes.Add(prefix);
            listener.Start();
            new Thread(() =>
            {
                while (true)
                {
                    var context = listener.GetContext();
                    var query = context.Request.QueryString;
                    context.Response.StatusCode = int.Parse(query[query.Count - 1]);
                    var body = System.Text.Encoding.UTF8.GetBytes("{\"description\":\"answer " + context.Response.StatusCode + "\"}");
                    context.Response.OutputStream.Write(body, 0, body.Length);
                    context.Response.Close();
                }
            }) { IsBackground = true }.Start();
        });
    }
}
