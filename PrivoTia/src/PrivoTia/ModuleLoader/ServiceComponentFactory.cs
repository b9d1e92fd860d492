namespace PrivoTia.ModuleLoader
{
    using System;

    /// <summary>
    /// Creates service components with their public parameterless constructor.
    /// </summary>
    public class ServiceComponentFactory
    {
        public object BuildComponent(ServiceComponentConfig config)
        {
            return Activator.CreateInstance(config.Type);
        }
    }
}
