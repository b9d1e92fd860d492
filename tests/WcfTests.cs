using System;
using System.Net;
using System.Net.Sockets;
using System.ServiceModel;
using WcfRoutingSample.Contracts;
using WcfRoutingSample.Service;
using Xunit;

namespace PrivoTia.Tests
{
    public class WcfTests
    {
        [Fact]
        public void EchoServiceAnswersAndFaultsThroughServiceHost()
        {
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            Uri address = new Uri("http://127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port + "/EchoService");
            listener.Stop();
            ServiceHost host = new ServiceHost(typeof(EchoService));
            host.AddServiceEndpoint(typeof(IEchoService), new BasicHttpBinding(), address);
            host.Open();
            ChannelFactory<IEchoService> factory = new ChannelFactory<IEchoService>(new BasicHttpBinding(), new EndpointAddress(address));
            try
            {
                IEchoService echo = factory.CreateChannel();
                string response = echo.Echo("ping");
                DateTime time;
                Assert.StartsWith("ping, ", response);
                Assert.True(DateTime.TryParse(response.Substring(6), out time));
                Assert.Throws<FaultException>(() => echo.EchoException(new Exception("boom")));
            }
            finally
            {
                factory.Abort();
                host.Close();
            }
        }
    }
}
