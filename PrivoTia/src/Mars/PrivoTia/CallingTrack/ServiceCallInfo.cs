/*
 * Immutable pair of a BizService and one of its methods, used as the entry type of the per-thread
 * CallingContext stack.
 */
using System;

namespace Mars.PrivoTia.CallingTrack
{
    using System.Reflection;
    /// <summary>
    /// Record method call info. involved domain service and called method.
    /// </summary>
    public class ServiceCallInfo
    {
        MethodBase _Method;
        BizService _Service;
        /// <summary>
        /// Both arguments are required, and each null throws ArgumentNullException naming that
        /// parameter. The Method and BizService getters can therefore never return null.
        /// </summary>
        public ServiceCallInfo(BizService service, MethodBase method)
        {
            if (service == null)
            {
                throw new ArgumentNullException("service");
            }
            if (method == null)
            {
                throw new ArgumentNullException("method");
            }
            this._Method = method;
            this._Service = service;
        }
        public MethodBase Method
        {
            get
            {
                return _Method;
            }
        }

        public BizService BizService
        {
            get
            {
                return _Service;
            }
        }

    }
}
