// Tests of Api/CodexApi through its real HttpListener server on loopback. Only routes whose code
// paths touch no WPF type run here: /api/xml and /api/execute ask Application.Current (and their
// error answers go through ShowError, a WPF message box), so the JIT cannot compile them without
// the Windows desktop runtime.
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Xml.Linq;
using BELDANOR.Api;
using Xunit;

namespace BELDANOR.Tests
{
    [Collection("CodexApi")]
    public class CodexApiTests : IDisposable
    {
        private readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
        private readonly int port;

        public CodexApiTests()
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            CodexApi.Start(port);
        }

        public void Dispose()
        {
            CodexApi.Stop();
            client.Dispose();
        }

        [Fact]
        public async Task Status_AnswersWithTheSessionOfThisProcess()
        {
            HttpResponseMessage response = await client.GetAsync($"http://127.0.0.1:{port}/api/status/");

            Assert.Equal(HttpStatusCode.OK, response.StatusCode);
            XElement status = XElement.Parse(await response.Content.ReadAsStringAsync());
            Assert.Equal(port.ToString(), status.Element("Port").Value);
            Assert.Equal(Environment.ProcessId.ToString(), status.Element("ProcessId").Value);
            Assert.Equal(CodexApi.Server.SessionId, status.Element("SessionId").Value);
        }

        [Fact]
        public async Task UnknownRouteAndWrongMethod_AreNotFound()
        {
            HttpResponseMessage unknown = await client.GetAsync($"http://127.0.0.1:{port}/api/nothing");
            HttpResponseMessage wrongMethod = await client.PostAsync($"http://127.0.0.1:{port}/api/status", new StringContent(""));

            Assert.Equal(HttpStatusCode.NotFound, unknown.StatusCode);
            Assert.Equal("Not found", await unknown.Content.ReadAsStringAsync());
            Assert.Equal(HttpStatusCode.NotFound, wrongMethod.StatusCode);
        }

        [Fact]
        public void Start_TakesTheNextPortWhenThePreferredOneIsTaken()
        {
            using var second = new CodexApiServer();
            second.Start(port, 5);

            Assert.NotEqual(port, second.Port);
            Assert.InRange(second.Port, port + 1, port + 4);
            Assert.Equal($"http://127.0.0.1:{second.Port}/api/", second.Url);
        }
    }
}
