namespace WcfRoutingSample.Service
{
    using System;
    using Contracts;

    public class EchoService : IEchoService
    {
        #region IEchoService Members

        public string Echo(string message)
        {
            // Return the message along with the current time so that
            // you can see it was executed.
            var response = string.Format("{0}, {1}", message, DateTime.Now);
            // Writing to the console makes each routed call visible on the service side.
            Console.WriteLine(response);
            return response;
        }

        public void EchoException(Exception exception)
        {
            // Throwing the supplied exception sends it back through the service, showing how
            // errors travel to the caller.
            throw exception;
        }

        #endregion
    }
}
