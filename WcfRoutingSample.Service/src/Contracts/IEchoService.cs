namespace WcfRoutingSample.Contracts
{
    using System;
    using System.ServiceModel;

    [ServiceContract]
    public interface IEchoService
    {
        [OperationContract]
        string Echo(string message);

        /// <summary>
        /// Throws the exception it is given; the caller receives it as a fault.
        /// </summary>
        [OperationContract]
        void EchoException(Exception exception);
    }
}
