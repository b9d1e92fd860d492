/*
 * Builds a BizService from its ServiceConfig by constructor injection: the configured components
 * are created and registered in a fresh child container, then the public constructor with the most
 * parameters is invoked with arguments resolved from that container. Each call creates its own
 * child container, so each service's components are registered in a container of its own.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

namespace PrivoTia.ModuleLoader
{
	/// <summary>
	/// 建立 BizService
	/// </summary>
	public class ServiceBuilder
	{
		private ServiceLocator.IServiceContainer _Container;
		/// <summary>
		/// 初使化
		/// </summary>
		internal ServiceBuilder(ServiceLocator.IServiceContainer container)
		{
			_Container = container;
		}

		/// <summary>
		/// 建立 BizService
		/// </summary>
		/// <param name="config"></param>
		/// <returns></returns>
		public BizService  BuildService(PrivoTia.Config.ServiceConfig config)
		{
			ServiceLocator.IServiceContainer childContainer = this._Container.CreateChildContainer();
            ServiceComponentFactory factory = new ServiceComponentFactory();
			// Each component is registered under its configured InterfaceType, which is the type a
			// constructor parameter must have to receive it.
			foreach (ServiceComponentConfig componentConfig in config.ComponentsConfig)
			{
				object component = factory.BuildComponent(componentConfig);
				childContainer.RegisterService(componentConfig.InterfaceType, component);
			}
			//建構子注入
			ConstructorInfo[] constructors = config.Type.GetConstructors();
            if (constructors.Length == 0)
                throw new PrivoTiaException(string.Format("Service {0} has no public contructor, cannot complete build process", config.Type));

			// The comparison below is strict, so on a tie the constructor listed first by
			// GetConstructors wins; for example, constructors with 0, 2 and 2 parameters select
			// the first two-parameter one.
			ConstructorInfo constructor = constructors[0];
			//Find longest ctor to inject
			if (constructors.Length >= 1)
			{
				foreach (ConstructorInfo ci in constructors)
				{
					if (ci.GetParameters().Length > constructor.GetParameters().Length)
						constructor = ci;
				}
			}

			List<object> parameterList = new List<object>();
			foreach (ParameterInfo pi in constructor.GetParameters())
			{
				// Every parameter must resolve by its type; one missing dependency aborts the
				// build with a PrivoTiaException naming the parameter type and the service.
				object parameter = childContainer.GetService(pi.ParameterType);
				if (parameter == null)
					throw new PrivoTiaException(string.Format("Cannot find dependent service {0} for service {1}", pi.ParameterType, config.Type));
				parameterList.Add(parameter);
			}
			// The cast throws InvalidCastException if config.Type is not a BizService.
			return (BizService)constructor.Invoke(parameterList.ToArray());
		}
	}
}
