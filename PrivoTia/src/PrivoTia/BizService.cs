using System;

namespace PrivoTia
{
    /// <summary>
    /// Base of business services. A MarshalByRefObject, so a transparent proxy can wrap it.
    /// </summary>
    public class BizService : MarshalByRefObject
    {
        private string _ServiceId;

        /// <summary>
        /// Module name and service name joined by "$".
        /// </summary>
        public string ServiceId
        {
            get { return _ServiceId; }
            set { _ServiceId = value; }
        }
    }
}
