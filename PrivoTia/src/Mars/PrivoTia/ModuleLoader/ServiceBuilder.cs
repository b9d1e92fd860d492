using System;
using System.Collections.Generic;
using System.Linq;
using Mars.PrivoTia.Config;
using System.Reflection;

namespace Mars.PrivoTia.ModuleLoader
{
    using Mars.PrivoTia.ServiceLocator;
    /// <summary>
    /// Builds a BizService by constructor injection from a child container that holds its own
    /// components.
    /// </summary>
    public class ServiceBuilder
    {
        private IServiceContainer _Container;

        internal ServiceBuilder(IServiceContainer container)
        {
            _Container = container;
        }

        public BizService BuildService(ServiceConfig config)
        {
            // Components go into a child container, so each built service gets its own
            // registrations without changing the parent.
            IServiceContainer childContainer = _Container.CreateChildContainer();
            ServiceComponentFactory componentFactory = new ServiceComponentFactory();
            foreach (ServiceComponentConfig componentConfig in config.ComponentsConfig)
            {
                var service = componentFactory.BuildComponent(componentConfig);
                childContainer.RegisterService(componentConfig.InterfaceType, service);
            }
            ConstructorInfo[] infoes = config.Type.GetConstructors();
            if (infoes.Length == 0)
            {
                throw new PrivoTiaException(string.Format("Service {0} has no public contructor, cannot complete build process",config.Type));
            }
            // The constructor with the most parameters is used; when several share that count, the
            // first one GetConstructors returned wins.
            ConstructorInfo info = infoes[0];
            if (infoes.Length >= 1)
            {
                foreach (ConstructorInfo ci in infoes)
                {
                    if (ci.GetParameters().Length > info.GetParameters().Length)
                    {
                        info = ci;
                    }
                }
            }

            List<object> parameters = new List<object>();
            foreach (ParameterInfo pInfo in info.GetParameters())
            {
                // Every parameter must resolve; a null from the container throws instead of
                // passing null to the constructor.
                object service=childContainer.GetService(pInfo.ParameterType);
                if (service == null)
                {
                    throw new PrivoTiaException(string.Format("Cannot find dependent service {0} for service {1}", pInfo.ParameterType,config.Type));
                }
                parameters.Add(service);
            }
            
            // The cast throws InvalidCastException if the configured type is not a BizService.
            return (BizService)info.Invoke(parameters.ToArray());

        }

        

    
    }
}
