using System;

namespace Mars.PrivoTia.CallingTrack
{
    /// <summary>
    /// Lets callers catch call-tracking failures separately from other PrivoTiaException errors.
    /// </summary>
    public class CallingTrackException : PrivoTiaException
    {

        public CallingTrackException(string message)
            : base(message)
        {
        }
        public CallingTrackException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
