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
		/// <summary>
		/// Components for each service are registered only in a child of this container, so one
		/// service's components never leak into the shared container.
		/// </summary>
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
			// A fresh child container per build keeps each service's component registrations
			// isolated while parent services stay resolvable.
			ServiceLocator.IServiceContainer childContainer = this._Container.CreateChildContainer();
            ServiceComponentFactory factory = new ServiceComponentFactory();
			foreach (ServiceComponentConfig ccfg in config.ComponentsConfig)
			{
				object o = factory.BuildComponent(ccfg);
				childContainer.RegisterService(ccfg.InterfaceType, o);
			}
			//建構子注入
			ConstructorInfo[] ctriArray = config.Type.GetConstructors();
            if (ctriArray.Length == 0)
                throw new PrivoTiaException(string.Format("Service {0} has no public contructor, cannot complete build process", config.Type));

			// The constructor with the most parameters wins; on a tie the earlier one in
			// reflection order is kept.
			ConstructorInfo cti = ctriArray[0];
			//Find longest ctor to inject
			if (ctriArray.Length >= 1)
			{
				foreach (ConstructorInfo ci in ctriArray)
				{
					if (ci.GetParameters().Length > cti.GetParameters().Length)
						cti = ci;
				}
			}

			List<object> parameterList = new List<object>();
			foreach (ParameterInfo pi in cti.GetParameters())
			{
				// Every parameter must resolve; a null result aborts the build instead of passing
				// null into the constructor.
				object par = childContainer.GetService(pi.ParameterType);
				if (par == null)
					throw new PrivoTiaException(string.Format("Cannot find dependent service {0} for service {1}", pi.ParameterType, config.Type));
				parameterList.Add(par);
			}
			// The cast throws InvalidCastException if the configured type does not derive from
			// BizService.
			return (BizService)cti.Invoke(parameterList.ToArray());
		}
	}
}
