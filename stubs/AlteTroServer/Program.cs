// Stand-in for the AlteTro API server: serves StubServer on loopback until killed.
// dotnet run --project stubs/AlteTroServer -- --port 8080 [--data FILE]
using System;
using System.IO;
using System.Threading;
using AlteTroServer;

int port = 8080;
string data = Path.Combine(AppContext.BaseDirectory, "data.json");
for (int i = 0; i + 1 < args.Length; i += 2)
{
    if (args[i] == "--port") port = int.Parse(args[i + 1]);
    else if (args[i] == "--data") data = args[i + 1];
}

var server = new StubServer(port, data);
server.Start();
Console.WriteLine("AlteTro API stand-in on http://localhost:" + port + "/ with " + data);
Thread.Sleep(Timeout.Infinite);
