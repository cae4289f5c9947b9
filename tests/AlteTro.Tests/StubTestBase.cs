/*
 * Gives each test its own StubServer on a free loopback port and reads data.json from the output
 * directory, both for that server and for Pos. The field initializers save the static GmApiConfig,
 * GmApiLogger and GmApiErrorReporter values before the constructor overwrites them. xUnit creates
 * and disposes one instance per test, so Dispose stops the server and writes back what was saved.
 * Ok and Fails run a request synchronously and assert whether it succeeded.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using AlteTroServer;
using Newtonsoft.Json.Linq;
using Xunit;

namespace AlteTro.Tests
{
    /// <summary>
    ///     Starts a fresh stand-in server on a free loopback port, points GmApiConfig at it,
    ///     and puts GmApiConfig, GmApiLogger and GmApiErrorReporter back when the test ends.
    /// </summary>
    public abstract class StubTestBase : IDisposable
    {
        protected readonly StubServer Server;
        protected readonly JObject Pos;

        /// <summary>
        /// Field initializers run before the constructor body, so these capture the values in
        /// effect before this test changes them.
        /// </summary>
        private readonly string _host = GmApiConfig.Host, _secret = GmApiConfig.PosSecret, _key = GmApiConfig.PosPublicKey;
        private readonly int _posId = GmApiConfig.PosId, _port80 = GmApiConfig.Port80;
        private readonly LogDelegate _info = GmApiLogger.Info;
        private readonly ErrorDelegateHandler _handler = GmApiErrorReporter.Handler;

        protected StubTestBase()
        {
            string data = Path.Combine(AppContext.BaseDirectory, "data.json");
            Pos = (JObject)JObject.Parse(File.ReadAllText(data))["pos"];
            int port = FreePort();
            Server = new StubServer(port, data);
            Server.Start();
            GmApiConfig.Host = "127.0.0.1";
            GmApiConfig.Port80 = port;
            GmApiConfig.PosId = (int)Pos["id"];
            GmApiConfig.PosSecret = (string)Pos["secret"];
            // Each test starts with the secret set and no public key, and changes either one only
            // for its own cases.
            GmApiConfig.PosPublicKey = null;
        }

        public void Dispose()
        {
            Server.Stop();
            GmApiConfig.Host = _host;
            GmApiConfig.Port80 = _port80;
            GmApiConfig.PosId = _posId;
            GmApiConfig.PosSecret = _secret;
            GmApiConfig.PosPublicKey = _key;
            GmApiLogger.Info = _info;
            GmApiErrorReporter.Handler = _handler;
        }

        /// <summary>
        /// Binds to port 0 so the OS chooses a port, then stops the listener at once. Another
        /// process may take the port before it is used.
        /// </summary>
        protected static int FreePort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        /// <summary>Executes a request that must succeed and returns its raw result.</summary>
        protected static JToken Ok<T>(GmNetBase<T> request) where T : Models.GmBaseModel
        {
            // The failure message shows the error code and message, and the null-conditional
            // access keeps building it from throwing.
            Assert.True(request.Execute(), request.Error?.Code + " " + request.Error?.Message);
            return request.RawModel;
        }

        /// <summary>Executes a request that must fail and returns its error code.</summary>
        protected static int Fails<T>(GmNetBase<T> request) where T : Models.GmBaseModel
        {
            Assert.False(request.Execute());
            return request.Error.Code;
        }
    }
}
