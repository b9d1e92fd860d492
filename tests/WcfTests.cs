/*
 * Runs the WCF routing host sample's Main on a free loopback port with the argument "ping" and
 * checks its console output for the echo reply and the reported fault.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using WcfRoutingSample.Host;
using Xunit;

namespace PrivoTia.Tests
{
    public class WcfTests
    {
        [Fact]
        public void HostExampleEchoesAndReceivesTheFault()
        {
            string output = Sandbox.Run("", () =>
            {
                // Port 0 lets the system pick a free port, which is released before Main uses it.
                TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
                listener.Start();
                string port = ((IPEndPoint)listener.LocalEndpoint).Port.ToString();
                listener.Stop();
                StringWriter console = new StringWriter();
                // Main writes to the console, so its output is captured in a StringWriter.
                Console.SetOut(console);
                Program.Main(new[] { port, "ping" });
                return console.ToString();
            });
            Assert.Matches(@"Echo returned: ping, \d", output);
            Assert.Contains("EchoException returned a fault: ", output);
        }
    }
}
