/*
 * Keeps a per-thread stack of ServiceCallInfo entries, recording which BizService methods the
 * current thread has entered: Push adds an entry, Pop removes the latest, and Peek reads it
 * without removing it.
 */
using System;
using System.Collections.Generic;

namespace PrivoTia.CallingTrack
{
    public class CallingContext
    {
        public static CallingContext Current
        {
            get
            {
                if (_Current == null)
                    _Current = new CallingContext();
                return _Current;
            }
        }


        /// <summary>
        /// The initializer runs only on the thread that first touches the type; on other threads
        /// the field starts null, which is why Current creates an instance lazily.
        /// </summary>
        [ThreadStatic]
        private static CallingContext _Current=new CallingContext();

        private Stack<ServiceCallInfo> _Stack = new Stack<ServiceCallInfo>();

        internal ServiceCallInfo Push(BizService bizService,System.Reflection.MethodBase method)
        {
            ServiceCallInfo ci=new ServiceCallInfo (bizService,method);
            _Stack.Push(ci);
            return ci;
        }

        /// <summary>
        /// Stack.Pop throws InvalidOperationException when nothing was pushed on this thread, so
        /// each Pop needs an earlier matching Push; Peek behaves the same way.
        /// </summary>
        internal ServiceCallInfo Pop()
        {
            return _Stack.Pop();
       }


        /// <summary>
        /// 查看目前進入的位置
        /// </summary>
        /// <returns></returns>
        internal ServiceCallInfo Peek()
        {
            return _Stack.Peek();
        }
    }
}
