/*
 * Tests Runtime start and stop against configurations built by the Service and Module helpers.
 * Every test except the first runs in Sandbox, whose new AppDomain gets its own configuration and
 * Runtime. Each sandboxed run is reduced to one string: events recorded in Calls, exception type
 * names from Record, or the exception that Sandbox reports. The first test uses the test process's
 * own configuration.
 */
using System;
using System.Runtime.Remoting;
using HelloPrivoTia.Interface;
using Xunit;

namespace PrivoTia.Tests
{
    public class RuntimeTests
    {
        /// <summary>
        /// Builds one service element that exposes the type under an interface named I. For
        /// example, Service(Tracked, ITracked) declares service S, which is fetched as M$S once it
        /// sits in module M.
        /// </summary>
        private static string Service(string type, string asInterface, string name = "S")
        {
            return "<service name='" + name + "' type='" + type + "'><interfaces><interface name='I' type='" + asInterface + "' /></interfaces></service>";
        }

        /// <summary>
        /// Wraps the service elements in a single module named M. Any extra attributes must begin
        /// with a space, since they are appended right after the name.
        /// </summary>
        private static string Module(string services, string attributes = "")
        {
            return "<modules><module name='M'" + attributes + "><services>" + services + "</services></module></modules>";
        }

        private const string Tracked = "PrivoTia.Tests.TrackedService, PrivoTia.Tests";
        private const string ITracked = "PrivoTia.Tests.ITrackedService, PrivoTia.Tests";

        [Fact]
        public void HelloModuleAnswersThroughTheProxy()
        {
            new Runtime().Start();
            IHelloService hello = Runtime.GetService<IHelloService>();
            Assert.True(RemotingServices.IsTransparentProxy(hello));
            Assert.Matches(@"^Hi, <b></b>: Hi, this is a message from HelloComponent\. ;; Invoke completed at .+\.$", hello.SayHello());
            // Fetching by the module$service name must return the same proxy instance as fetching
            // by interface.
            Assert.Same(hello, Runtime.GetService("Hello$HelloService"));
        }

        [Fact]
        public void CallsThroughTheProxyAreTrackedAndUnwound()
        {
            string result = Sandbox.Run(Module(Service(Tracked, ITracked)), () =>
            {
                new Runtime().Start();
                ITrackedService service = Runtime.GetService<ITrackedService>();
                string top = service.Top();
                string afterCall = Record(() => Calls.Peek());
                string thrown = Record(service.Fail);
                string throughClass = ((TrackedService)Runtime.GetService("M$S")).Top();
                return string.Join("|", top, afterCall, thrown, Record(() => Calls.Peek()), throughClass);
            });
            // In order: Top returns M$S.Top; Peek afterwards throws TargetInvocationException;
            // Fail surfaces as InvalidOperationException, not wrapped; Peek still throws after
            // that failure; and Top called through the class also gives M$S.Top.
            Assert.Equal("M$S.Top|TargetInvocationException|InvalidOperationException|TargetInvocationException|M$S.Top", result);
        }

        [Fact]
        public void ModulesAndHostsStartAndStopInOrder()
        {
            string config = Module(Service(Tracked, ITracked), " type='PrivoTia.Tests.RecordingModule, PrivoTia.Tests' dataType='PrivoTia.Config.CommonModuleConfig, PrivoTia'")
                + "<hosting><add name='a' type='PrivoTia.Tests.RecordingHost, PrivoTia.Tests' /><add name='b' type='PrivoTia.Tests.RecordingHost, PrivoTia.Tests' /></hosting>";
            string result = Sandbox.Run(config, () =>
            {
                Runtime runtime = new Runtime();
                runtime.Start();
                // The second Start must do nothing, since the expected events show one module
                // start and one start per host.
                runtime.Start();
                runtime.Stop();
                return string.Join(",", Calls.Events);
            });
            // Each of hosts a and b starts after the module and stops before it, and the module's
            // init receives a CommonModuleConfig built from dataType.
            Assert.Equal("init CommonModuleConfig,module started,host started,host started,host stopped,host stopped,module stopped", result);
        }

        /// <summary>
        /// Each row configures a module with one fault: a non-BizService type, an unloadable type,
        /// a missing dependency, System.IDisposable as the interface, a duplicate service name, or
        /// an unloadable data type. Start throws each time, so Sandbox reports the exception
        /// instead of "started".
        /// </summary>
        [Theory]
        [InlineData("<service name='S' type='PrivoTia.Tests.NotAService, PrivoTia.Tests' />", "", "PrivoTiaException: Service S of type PrivoTia.Tests.NotAService is not a BizService")]
        [InlineData("<service name='S' type='PrivoTia.Tests.Missing, PrivoTia.Tests' />", "", "PrivoTiaException: Cannot load type")]
        [InlineData("<service name='S' type='PrivoTia.Tests.NeedsComponentService, PrivoTia.Tests' />", "", "PrivoTiaException: Cannot find dependent service System.Collections.Generic.IComparer")]
        [InlineData("<service name='S' type='" + Tracked + "'><interfaces><interface name='I' type='System.IDisposable' /></interfaces></service>", "", "PrivoTiaException: The BizService")]
        [InlineData("<service name='S' type='" + Tracked + "' /><service name='S' type='PrivoTia.Tests.NotAService, PrivoTia.Tests' />", "", "ConfigurationErrorsException")]
        [InlineData("", " dataType='PrivoTia.Config.Missing, PrivoTia'", "ConfigurationErrorsException: Error deserializing configuration section privoTia: Invalid config type")]
        public void ServiceAndModuleConfigurationErrorsStopTheStart(string services, string moduleAttributes, string expected)
        {
            string result = Sandbox.Run(Module(services, moduleAttributes), () =>
            {
                new Runtime().Start();
                return "started";
            });
            Assert.StartsWith(expected, result);
        }

        /// <summary>
        /// In the last row host a starts and b throws. The expected events then show a stopped and
        /// the failing host stopped too, so a failed start stops every host.
        /// </summary>
        [Theory]
        [InlineData("<add name='a' type='PrivoTia.Tests.Missing, PrivoTia.Tests' />", "ConfigurationErrorsException: Error deserializing configuration section privoTia: Invalid type")]
        [InlineData("<add name='a' />", "ConfigurationErrorsException: Error deserializing configuration section privoTia: No type specified")]
        [InlineData("<add name='a' type='PrivoTia.Tests.RecordingHost, PrivoTia.Tests' /><add name='a' type='PrivoTia.Tests.FailingHost, PrivoTia.Tests' />", "ConfigurationErrorsException")]
        [InlineData("<add name='a' type='PrivoTia.Tests.RecordingHost, PrivoTia.Tests' /><add name='b' type='PrivoTia.Tests.FailingHost, PrivoTia.Tests' />", "InvalidOperationException: host failed host started,host stopped,failing host stopped")]
        public void FacadeHostErrorsStopTheStart(string hosts, string expected)
        {
            string result = Sandbox.Run("<hosting>" + hosts + "</hosting>", () =>
            {
                try
                {
                    new Runtime().Start();
                    return "started";
                }
                catch (Exception e)
                {
                    return e.GetType().Name + ": " + e.Message + " " + string.Join(",", Calls.Events);
                }
            });
            Assert.StartsWith(expected, result);
        }

        /// <summary>
        /// Turns an action's outcome into a string: "none" when it returns, otherwise the
        /// exception's type name.
        /// </summary>
        private static string Record(Action action)
        {
            try
            {
                action();
                return "none";
            }
            catch (Exception e)
            {
                return e.GetType().Name;
            }
        }
    }
}
