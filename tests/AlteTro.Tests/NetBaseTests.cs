/*
 * Runs concrete requests against the server that StubTestBase starts, to test the shared GmNetBase
 * plumbing: missing credentials, the asynchronous callback and Stop, requests made with the device
 * key, transport and server failures, signature and answer checks, and info logging. Tests
 * overwrite the static GmApiConfig, GmApiLogger and GmApiErrorReporter members, and StubTestBase
 * puts them back on dispose. The assembly attribute turns off parallel runs because every test
 * class shares these statics. To cause specific failures, some tests point Port80 at their own
 * listener or at a port nobody listens on.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;
using AlteTro.Models;
using AlteTro.Requests;
using Newtonsoft.Json.Linq;
using Xunit;
using Net = AlteTro.GmNetBase<AlteTro.Models.GmBaseModel>;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace AlteTro.Tests
{
    public class NetBaseTests : StubTestBase
    {
        [Fact]
        public void ExecuteWithoutSecretOrKeyFailsAndSendsNothing()
        {
            // Port 0 lets the OS pick a free port. The listener never accepts, so Pending() at the
            // end shows whether the request tried to connect at all.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            try
            {
                GmApiConfig.Port80 = ((IPEndPoint)listener.LocalEndpoint).Port;
                // The base constructor has already cleared PosPublicKey, so clearing the secret
                // leaves no credentials, and the request fails with Code_ApiNotSet before opening
                // any connection.
                GmApiConfig.PosSecret = null;
                var request = new GmPosProfileRequest();

                Assert.False(request.Execute());
                Assert.Equal(Net.Code_ApiNotSet, request.Error.Code);
                Assert.False(listener.Pending());
            }
            finally
            {
                listener.Stop();
            }
        }

        [Fact]
        public async Task ExecuteAsyncCallsBackWithModelOrErrorAndStopEndsIt()
        {
            var done = new TaskCompletionSource<Tuple<GmError, GmBaseModel>>();
            // The callback gets the error, the model and a third argument that is not checked
            // here. The TaskCompletionSource turns the callback into something the test can await.
            new GmPosProfileRequest().ExecuteAsync((error, model, time) => done.SetResult(Tuple.Create(error, model)));
            var answer = await done.Task;
            Assert.Null(answer.Item1);
            Assert.Equal("1001", Assert.IsType<Models.Responses.GmPosProfileResponseModel>(answer.Item2).Id);

            done = new TaskCompletionSource<Tuple<GmError, GmBaseModel>>();
            // The server rejects the wrong token, which arrives as a non-null error with the
            // server's code and a null model.
            new GmUserAuthRequest("u3", "wrong").ExecuteAsync((error, model, time) => done.SetResult(Tuple.Create(error, model)));
            answer = await done.Task;
            Assert.Equal(-32003, answer.Item1.Code);
            Assert.Null(answer.Item2);

            // This listener accepts connections but never answers, so the request stays in flight
            // and IsActive and Stop can be observed.
            var silent = new TcpListener(IPAddress.Loopback, 0);
            silent.Start();
            try
            {
                GmApiConfig.Port80 = ((IPEndPoint)silent.LocalEndpoint).Port;
                var request = new GmPosProfileRequest();
                done = new TaskCompletionSource<Tuple<GmError, GmBaseModel>>();
                request.ExecuteAsync((error, model, time) => done.SetResult(Tuple.Create(error, model)));
                // Awaiting the accept makes sure the request has connected before Stop is called.
                // The using block closes the accepted client only after the callback has arrived.
                using (await silent.AcceptTcpClientAsync())
                {
                    Assert.True(request.IsActive());
                    request.Stop();
                    // The ten-second delay bounds the wait. If Stop never fires the callback, the
                    // test fails instead of hanging.
                    Assert.Same(done.Task, await Task.WhenAny(done.Task, Task.Delay(10000)));
                    answer = await done.Task;
                }
                // A stopped request reports Code_Network.
                Assert.Equal(Net.Code_Network, answer.Item1.Code);
            }
            finally
            {
                silent.Stop();
            }
        }

        [Fact]
        public void DeviceKeyRequestsGoUnsignedToTheDevicePath()
        {
            var lines = new List<string>();
            // Collects the info lines. The device-key request must leave no signature field in
            // lines[0], the outgoing line.
            GmApiLogger.Info = (owner, message) => lines.Add(message);
            GmApiConfig.PosSecret = null;
            GmApiConfig.PosPublicKey = (string)Pos["key"];

            Assert.Equal("active", (string)Ok(new GmGiftValidateRequest("1000000001", null))["status"]);
            Assert.DoesNotContain("signature", lines[0]);

            // The server does not know this key, so the same request now fails with -32001.
            GmApiConfig.PosPublicKey = "wrong-key";
            Assert.Equal(-32001, Fails(new GmGiftValidateRequest("1000000001", null)));
        }

        [Fact]
        public void TransportAndServerErrorsGetTheirCodes()
        {
            var reported = new List<HttpStatusCode>();
            // Records the HTTP status passed to the error reporter. After the first call the list
            // must hold exactly one 500.
            GmApiErrorReporter.Handler = (owner, status, url, body) => reported.Add(status);

            // For this profile-save request the server answers HTTP 500, which becomes
            // Code_ServerError and is also sent to the reporter.
            Assert.Equal(Net.Code_ServerError, Fails(new GmClientProfileSaveRequest("79991110001", null)));
            Assert.Equal(new[] { HttpStatusCode.InternalServerError }, reported);

            GmApiConfig.PosSecret = "wrong-secret";
            Assert.Equal(-32001, Fails(new GmPosProfileRequest()));

            // FreePort stops its listener before returning, so nothing listens on this port and
            // the connection fails with Code_Network.
            GmApiConfig.Port80 = FreePort();
            Assert.Equal(Net.Code_Network, Fails(new GmPosProfileRequest()));
        }

        [Fact]
        public void SignatureVerificationAndAnswerChecks()
        {
            var verified = new GmPosProfileRequest();
            verified.SetSignatureVerification(true);
            Ok(verified);
            // With a comma as the current decimal separator, the fractional balance must still
            // pass signature verification and read back as 100.5.
            var culture = CultureInfo.CurrentCulture;
            CultureInfo.CurrentCulture = (CultureInfo)CultureInfo.InvariantCulture.Clone();
            CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator = ",";
            try
            {
                var fraction = new GmCheckinTokenRequest("client-token-2", false);
                fraction.SetSignatureVerification(true);
                Assert.Equal(100.5, (double)Ok(fraction)["balance"]);
            }
            finally
            {
                // Restores the culture so that later tests parse numbers as before.
                CultureInfo.CurrentCulture = culture;
            }

            // The server loop reads answer on every request, and each case swaps it to set the raw
            // body the client receives.
            Func<string, string> answer = null;
            var listener = new HttpListener();
            GmApiConfig.Port80 = FreePort();
            listener.Prefixes.Add("http://127.0.0.1:" + GmApiConfig.Port80 + "/");
            listener.Start();
            // The loop runs until listener.Close makes GetContext throw, which ends the background
            // task.
            Task.Run(() =>
            {
                while (true)
                {
                    var context = listener.GetContext();
                    // Reads the JSON-RPC id of the request so that an answer can echo it back.
                    var id = (string)JObject.Parse(new StreamReader(context.Request.InputStream).ReadToEnd())["id"];
                    using (var writer = new StreamWriter(context.Response.OutputStream))
                        writer.Write(answer(id));
                }
            });
            try
            {
                // The echoed id is correct but the signature is bad, so verification fails with
                // Code_InvalidSecret.
                answer = id => "{\"jsonrpc\":\"2.0\",\"id\":\"" + id + "\",\"result\":{\"phone\":\"1\"},\"signature\":\"bad\"}";
                var request = new GmGetPinRequest("1");
                request.SetSignatureVerification(true);
                Assert.Equal(Net.Code_InvalidSecret, Fails(request));

                // Answers with the fixed id "0" instead of the echoed one, and the client rejects
                // it with Code_InvalidAnwerId even without signature verification.
                answer = id => "{\"jsonrpc\":\"2.0\",\"id\":\"0\",\"result\":{\"phone\":\"1\"}}";
                Assert.Equal(Net.Code_InvalidAnwerId, Fails(new GmGetPinRequest("1")));

                // A body that is not JSON gives Code_DecodeError.
                answer = id => "<html>not json</html>";
                Assert.Equal(Net.Code_DecodeError, Fails(new GmGetPinRequest("1")));
            }
            finally
            {
                listener.Close();
            }
        }

        [Fact]
        public void InfoLogGetsOutgoingAndIncomingLines()
        {
            var lines = new List<string>();
            GmApiLogger.Info = (owner, message) => lines.Add(message);

            Ok(new GmUserProfileRequest("u3"));

            // One request logs exactly two lines: OUT with the method name, then IN with a value
            // from the answer.
            Assert.Equal(2, lines.Count);
            Assert.StartsWith("OUT: ", lines[0]);
            Assert.Contains("\"userProfile\"", lines[0]);
            Assert.StartsWith("IN: ", lines[1]);
            Assert.Contains("vera", lines[1]);
        }
    }
}
