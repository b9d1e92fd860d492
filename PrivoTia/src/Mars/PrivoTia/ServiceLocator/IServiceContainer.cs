/*
 * Declares service registration and lookup by type, child container creation, and registration of
 * properties for injection.
 */
using System;

namespace Mars.PrivoTia.ServiceLocator {
	public interface IServiceContainer {
		void RegisterService<TService>(TService service);
		void RegisterService(Type t, object instance);
		TService GetService<TService>() ;
		object GetService(Type t);
		IServiceContainer CreateChildContainer();

		void RegisterPropertyInjection(Type targetType, string propertyName);
	}
}
