// Stand-in for the interception extension of Unity 2
// (Microsoft.Practices.Unity.InterceptionExtension), which no package registry serves: policies
// of call handlers and matching rules, run by a transparent proxy around the built object.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;

namespace Microsoft.Practices.Unity.InterceptionExtension
{
    public delegate IMethodReturn InvokeHandlerDelegate(IMethodInvocation input, GetNextHandlerDelegate getNext);

    public delegate InvokeHandlerDelegate GetNextHandlerDelegate();

    public interface IMethodInvocation
    {
        object Target { get; }

        MethodBase MethodBase { get; }
    }

    public interface IMethodReturn
    {
        object ReturnValue { get; }
    }

    public interface ICallHandler
    {
        IMethodReturn Invoke(IMethodInvocation input, GetNextHandlerDelegate getNext);

        int Order { get; set; }
    }

    public interface IMatchingRule
    {
        bool Matches(MethodBase member);
    }

    /// <summary>
    /// Handlers that run for the methods all of its rules match.
    /// </summary>
    public class PolicyDefinition
    {
        internal readonly List<ICallHandler> Handlers = new List<ICallHandler>();
        private readonly List<IMatchingRule> _Rules = new List<IMatchingRule>();

        public PolicyDefinition AddCallHandler(ICallHandler handler)
        {
            Handlers.Add(handler);
            return this;
        }

        public PolicyDefinition AddMatchingRule(IMatchingRule rule)
        {
            _Rules.Add(rule);
            return this;
        }

        internal bool Matches(MethodBase method)
        {
            return _Rules.All(rule => rule.Matches(method));
        }
    }

    public class Interception
    {
        private readonly List<PolicyDefinition> _Policies = new List<PolicyDefinition>();
        private readonly Dictionary<Type, TransparentProxyInterceptor> _Interceptors = new Dictionary<Type, TransparentProxyInterceptor>();

        /// <summary>
        /// This stub ignores the policy name, unlike Unity, where the policy is registered under
        /// that name.
        /// </summary>
        public PolicyDefinition AddPolicy(string policyName)
        {
            PolicyDefinition policy = new PolicyDefinition();
            _Policies.Add(policy);
            return policy;
        }

        public Interception SetDefaultInterceptorFor(Type typeToIntercept, TransparentProxyInterceptor interceptor)
        {
            _Interceptors[typeToIntercept] = interceptor;
            return this;
        }

        internal object Wrap(Type t, object target)
        {
            TransparentProxyInterceptor interceptor;
            if (!_Interceptors.TryGetValue(t, out interceptor))
            {
                return target;
            }
            // In this stub the interceptor object only marks the type, and its own proxy gets
            // every policy; in Unity the interceptor given is the one that creates the proxy.
            return new InterceptingRealProxy(t, target, _Policies).GetTransparentProxy();
        }
    }

    /// <summary>
    /// Intercepts a MarshalByRefObject through a transparent proxy.
    /// </summary>
    public class TransparentProxyInterceptor
    {
    }

    internal class InterceptingRealProxy : RealProxy
    {
        private readonly object _Target;
        private readonly List<PolicyDefinition> _Policies;

        internal InterceptingRealProxy(Type t, object target, List<PolicyDefinition> policies)
            : base(t)
        {
            _Target = target;
            _Policies = policies;
        }

        /// <summary>
        /// Runs the handlers of the matching policies by Order, then the target. A call made
        /// through an interface also matches on the implementing method.
        /// </summary>
        public override IMessage Invoke(IMessage msg)
        {
            IMethodCallMessage call = (IMethodCallMessage)msg;
            MethodBase method = call.MethodBase;
            MethodBase implementation = method;
            if (method.DeclaringType.IsInterface)
            {
                InterfaceMapping map = _Target.GetType().GetInterfaceMap(method.DeclaringType);
                implementation = map.TargetMethods[Array.IndexOf(map.InterfaceMethods, method)];
            }
            List<ICallHandler> handlers = _Policies
                .Where(p => p.Matches(method) || p.Matches(implementation))
                .SelectMany(p => p.Handlers)
                .OrderBy(h => h.Order)
                .ToList();
            int next = 0;
            GetNextHandlerDelegate getNext = null;
            // This stub lets a target's exception propagate as a throw through each handler,
            // whereas Unity hands it back as the Exception of the IMethodReturn the handler
            // receives.
            getNext = () => next < handlers.Count ? handlers[next++].Invoke : (InvokeHandlerDelegate)((input, g) => InvokeTarget(input, call.Args));
            try
            {
                IMethodReturn result = getNext()(new MethodInvocation(_Target, method), getNext);
                return new ReturnMessage(result.ReturnValue, null, 0, call.LogicalCallContext, call);
            }
            catch (Exception e)
            {
                return new ReturnMessage(e, call);
            }
        }

        private static IMethodReturn InvokeTarget(IMethodInvocation input, object[] arguments)
        {
            try
            {
                return new MethodReturn(input.MethodBase.Invoke(input.Target, arguments));
            }
            catch (TargetInvocationException e)
            {
                ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                throw;
            }
        }

        private class MethodInvocation : IMethodInvocation
        {
            public MethodInvocation(object target, MethodBase methodBase)
            {
                Target = target;
                MethodBase = methodBase;
            }

            public object Target { get; private set; }

            public MethodBase MethodBase { get; private set; }
        }

        private class MethodReturn : IMethodReturn
        {
            public MethodReturn(object returnValue)
            {
                ReturnValue = returnValue;
            }

            public object ReturnValue { get; private set; }
        }
    }
}
