/*
 * Adapts a Unity container to IServiceContainer. Registrations go straight to Unity, as instances
 * or as property injections. Lookups resolve only the types the container reports as registered.
 */
using System;
using Unity;
using Unity.Injection;

namespace PrivoTia.ServiceLocator
{
    /// <summary>
    /// Service container on Unity. A child container also answers what its parent holds.
    /// </summary>
    public class UnityServiceContainer : IServiceContainer
    {
        private IUnityContainer _Container;

        public UnityServiceContainer()
            : this(new UnityContainer())
        {
        }

        private UnityServiceContainer(IUnityContainer container)
        {
            _Container = container;
        }

        public void RegisterService<TService>(TService service)
        {
            _Container.RegisterInstance<TService>(service);
        }

        public void RegisterService(Type t, object instance)
        {
            _Container.RegisterInstance(t, instance);
        }

        public TService GetService<TService>()
        {
            return (TService)GetService(typeof(TService));
        }

        /// <summary>
        /// Null for a type that is not registered.
        /// </summary>
        public object GetService(Type t)
        {
            // The IsRegistered check makes an unregistered type give null instead of letting
            // Resolve try to construct it or throw.
            return _Container.IsRegistered(t) ? _Container.Resolve(t) : null;
        }

        public IServiceContainer CreateChildContainer()
        {
            return new UnityServiceContainer(_Container.CreateChildContainer());
        }

        public void RegisterPropertyInjection(Type targetType, string propertyName)
        {
            // Marks the named property for injection on the target type, so later resolutions of
            // that type fill the property from the container.
            _Container.RegisterType(targetType, new InjectionProperty(propertyName));
        }
    }
}
