namespace PrivoTia.Hosting
{
    /// <summary>
    /// A facade that exposes the services; the application's configuration names its class.
    /// </summary>
    public abstract class FacadeHost
    {
        public abstract void Start();

        public abstract void Stop();
    }
}
