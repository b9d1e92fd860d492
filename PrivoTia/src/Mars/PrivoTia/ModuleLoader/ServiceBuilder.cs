/*
 * Builds a BizService by constructor injection. The configured components are created and
 * registered in a child container. The public constructor with the most parameters is chosen, and
 * each of its parameter types is resolved from that child container before it is invoked.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Mars.PrivoTia.Config;
using System.Reflection;

namespace Mars.PrivoTia.ModuleLoader
{
    using Mars.PrivoTia.ServiceLocator;
    public class ServiceBuilder
    {
        private IServiceContainer _Container;

        internal ServiceBuilder(IServiceContainer container)
        {
            _Container = container;
        }

        public BizService BuildService(ServiceConfig config)
        {
            // Component registrations go into the child container, not into _Container itself.
            IServiceContainer childContainer = _Container.CreateChildContainer();
            ServiceComponentFactory componentFactory = new ServiceComponentFactory();
            foreach (ServiceComponentConfig componentConfig in config.ComponentsConfig)
            {
                var service = componentFactory.BuildComponent(componentConfig);
                childContainer.RegisterService(componentConfig.InterfaceType, service);
            }
            ConstructorInfo[] constructors = config.Type.GetConstructors();
            if (constructors.Length == 0)
            {
                throw new PrivoTiaException(string.Format("Service {0} has no public contructor, cannot complete build process",config.Type));
            }
            // Only a strictly larger parameter count replaces the current choice, so ties keep the
            // earlier one. Example: constructors taking 0, 2 and 2 parameters give the first
            // 2-parameter constructor in GetConstructors order.
            ConstructorInfo constructor = constructors[0];
            if (constructors.Length >= 1)
            {
                foreach (ConstructorInfo ci in constructors)
                {
                    if (ci.GetParameters().Length > constructor.GetParameters().Length)
                    {
                        constructor = ci;
                    }
                }
            }

            List<object> parameters = new List<object>();
            foreach (ParameterInfo pInfo in constructor.GetParameters())
            {
                object service=childContainer.GetService(pInfo.ParameterType);
                // A missing dependency stops the build, naming both the parameter type and the
                // service type.
                if (service == null)
                {
                    throw new PrivoTiaException(string.Format("Cannot find dependent service {0} for service {1}", pInfo.ParameterType,config.Type));
                }
                parameters.Add(service);
            }
            
            // The result is cast to BizService, so a configured type that is not a BizService
            // fails here with InvalidCastException.
            return (BizService)constructor.Invoke(parameters.ToArray());

        }

        

    
    }
}
