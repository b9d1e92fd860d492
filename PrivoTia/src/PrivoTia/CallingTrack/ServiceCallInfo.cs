/*
 * Immutable record of one entered service call, pairing the BizService instance with the method
 * invoked on it; CallingContext.Push creates one per entry.
 */
using System;
using System.Reflection;

namespace PrivoTia.CallingTrack
{
    public class ServiceCallInfo
    {
        private MethodBase _Method;
        private BizService _Service;

        /// <summary>
        /// Both arguments are required; a null one throws ArgumentNullException before any field is
        /// set.
        /// </summary>
        public ServiceCallInfo(BizService service,MethodBase method)
        {
            if (service == null)
                throw new ArgumentNullException("service");

            if (method == null)
                throw new ArgumentNullException("method");

            _Method = method;
            _Service = service;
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
