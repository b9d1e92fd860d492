/*
 * Keeps one stack of service call records per thread, so nested BizService calls can see which
 * service and method they run under. ServiceCallHandler pushes a record before each call and pops
 * it afterwards.
 */
using System;
using System.Collections.Generic;

namespace Mars.PrivoTia.CallingTrack
{
    using Mars.PrivoTia.CallingTrack;
    using System.Reflection;
    public class CallingContext
    {
        /// <summary>
        /// A ThreadStatic initializer runs only on the thread that first touches the class. Other
        /// threads start with null, which Current replaces with a fresh context.
        /// </summary>
        [ThreadStatic]
        private static CallingContext _Current=new CallingContext();

        public static CallingContext Current
        {
            get
            {
                if (_Current == null)
                {
                    _Current = new CallingContext();
                }
                return _Current;
            }
        }

        private Stack<ServiceCallInfo> _Stack = new Stack<ServiceCallInfo>();

        internal ServiceCallInfo Push(BizService bizService, MethodBase method)
        {
            ServiceCallInfo info = new ServiceCallInfo(bizService, method);
            _Stack.Push(info);

            return info;
        }

        internal ServiceCallInfo Pop()
        {
            // Stack<T> throws InvalidOperationException on an empty stack, so Pop and Peek need a
            // matching earlier Push.
            return _Stack.Pop();
        }

        internal ServiceCallInfo Peek()
        {
            return _Stack.Peek();
        }
    }
}
