using System.Runtime.Remoting;
using HelloPrivoTia.Interface;
using PrivoTia;
using Xunit;

namespace PrivoTia.Tests
{
    public class RuntimeTests
    {
        [Fact]
        public void HelloModuleAnswersThroughTheProxy()
        {
            new Runtime().Start();
            IHelloService hello = Runtime.GetService<IHelloService>();
            Assert.True(RemotingServices.IsTransparentProxy(hello));
            Assert.StartsWith("Hi, <b></b>: Hi, this is a message from HelloComponent. ;; Invoke completed at ", hello.SayHello());
            Assert.Same(hello, Runtime.GetService("Hello$HelloService"));
        }
    }
}
