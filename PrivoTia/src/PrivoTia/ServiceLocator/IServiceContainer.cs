/*
 * Service locator contract that registers instances by type, resolves them by type, configures
 * property injection and creates child containers, as ServiceBuilder does for each service.
 */
using System;

namespace PrivoTia.ServiceLocator
{
    public interface IServiceContainer
    {
        void RegisterService<TService>(TService service);

        void RegisterService(Type t, object instance);


        TService GetService<TService>();

        object GetService(Type t);

        IServiceContainer CreateChildContainer();

        void RegisterPropertyInjection(Type targetType, string propertyName);
    }
}
