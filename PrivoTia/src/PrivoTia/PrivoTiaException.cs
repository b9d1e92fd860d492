/*
 * The framework's own exception for failures such as bad configuration, with an optional inner
 * cause.
 */
using System;

namespace PrivoTia
{
    public class PrivoTiaException : Exception
    {
        public PrivoTiaException(string message)
            : base(message)
        {
        }

        public PrivoTiaException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
