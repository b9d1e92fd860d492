/*
 * Self-hosts a WCF echo service over BasicHttpBinding on a local port, then calls it through a
 * ChannelFactory channel on the same binding and address. Each message's echo is printed. After
 * that, EchoException is called and the fault it raises is printed. The host is opened before any
 * call, and the finally block tears down both the factory and the host even when a call throws.
 */
namespace WcfRoutingSample.Host
{
    using System;
    using System.Configuration;
    using System.Linq;
    using System.ServiceModel;
    using Contracts;
    using Service;

    /// <summary>
    /// Hosts EchoService on 127.0.0.1 and calls it: Echo for each message, then EchoException.
    /// Arguments: [port] [message ...].
    /// </summary>
    public class Program
    {
        public static void Main(string[] args)
        {
            int port;
            string[] messages = args;
            // A first argument that is not an integer counts as a message. For example, "hi there"
            // echoes both words and takes the port from the port app setting, while "8080 hi" uses
            // port 8080 and echoes only "hi".
            if (args.Length > 0 && int.TryParse(args[0], out port))
            {
                messages = args.Skip(1).ToArray();
            }
            else
            {
                port = int.Parse(ConfigurationManager.AppSettings["port"]);
            }
            if (messages.Length == 0)
            {
                messages = new[] { "Hello" };
            }

            Uri address = new Uri(string.Format("http://127.0.0.1:{0}/EchoService", port));
            ServiceHost host = new ServiceHost(typeof(EchoService));
            host.AddServiceEndpoint(typeof(IEchoService), new BasicHttpBinding(), address);
            host.Open();
            ChannelFactory<IEchoService> factory = new ChannelFactory<IEchoService>(new BasicHttpBinding(), new EndpointAddress(address));
            try
            {
                IEchoService echo = factory.CreateChannel();
                foreach (string message in messages)
                {
                    Console.WriteLine("Echo returned: " + echo.Echo(message));
                }
                try
                {
                    echo.EchoException(new Exception("Exception sent to the service"));
                }
                catch (FaultException fault)
                {
                    Console.WriteLine("EchoException returned a fault: " + fault.Message);
                }
            }
            finally
            {
                factory.Abort();
                host.Close();
            }
        }
    }
}
