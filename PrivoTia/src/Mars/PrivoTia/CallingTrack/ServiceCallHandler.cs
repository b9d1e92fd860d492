/*
 * Unity interception handler that brackets each call on a BizService target with a push and pop on
 * the current thread's CallingContext. While the call runs, its ServiceCallInfo is on top of that
 * stack. Calls on other targets pass down the pipeline with no record.
 */
using Microsoft.Practices.Unity.InterceptionExtension;
using Microsoft.Practices.Unity;
using System.Reflection;
using System.Collections.Specialized;
namespace Mars.PrivoTia.CallingTrack
{
    public class ServiceCallHandler : ICallHandler
    {
        private int _Order;
        public ServiceCallHandler(NameValueCollection config)
        {

        }
        public IMethodReturn Invoke(IMethodInvocation input, GetNextHandlerDelegate getNext)
        {
            if (!(input.Target is BizService))
            {
                return getNext()(input, getNext);
            }
            BizService bizService = input.Target as BizService;
            MethodBase method = input.MethodBase;

            ServiceCallInfo info = CallingContext.Current.Push(bizService, method);

            try
            {
                // The finally block runs whether the rest of the pipeline returns or throws, so
                // the record leaves the stack in both cases.
                return getNext()(input, getNext);
            }
            finally
            {
                // Compares references: the top must be this call's own record. If a nested call
                // left an entry behind, this throws instead of popping the wrong record.
                if (CallingContext.Current.Peek() != info)
                {
                    throw new CallingTrackException("The calling info is not on the top of calling stack");
                    
                }
                CallingContext.Current.Pop();
            }
        }

        private ServiceCallInfo BuildCallInfo(IMethodInvocation input)
        {
            BizService bizService = input.Target as BizService;

            return new ServiceCallInfo(bizService, input.MethodBase);
        }
        /// <summary>
        /// Unity uses Order to place this handler among the others in the pipeline.
        /// </summary>
        public int Order
        {
            get
            {
                return _Order;
            }
            set
            {
                _Order = value;
            }
        }

    }
}
