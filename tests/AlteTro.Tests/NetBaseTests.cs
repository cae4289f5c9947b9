using System.Net;
using System.Net.Sockets;
using AlteTro.Requests;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace AlteTro.Tests
{
    public class NetBaseTests
    {
        [Fact]
        public void ExecuteWithoutSecretOrKeyFailsAndSendsNothing()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            string host = GmApiConfig.Host;
            int port = GmApiConfig.Port80;
            try
            {
                GmApiConfig.Host = "127.0.0.1";
                GmApiConfig.Port80 = ((IPEndPoint)listener.LocalEndpoint).Port;
                var request = new GmPosProfileRequest();

                Assert.False(request.Execute());
                Assert.Equal(GmNetBase<Models.GmBaseModel>.Code_ApiNotSet, request.Error.Code);
                Assert.False(listener.Pending());
            }
            finally
            {
                GmApiConfig.Host = host;
                GmApiConfig.Port80 = port;
                listener.Stop();
            }
        }
    }
}
