// Stand-in for the container of Unity 2 (Microsoft.Practices.Unity, the dependency-injection
// container), which no package registry serves: only what ModuleConfigContext calls, namely
// extensions and BuildUp through the interception extension.
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Practices.Unity.InterceptionExtension;

namespace Microsoft.Practices.Unity
{
    public class UnityContainer
    {
        private readonly List<object> _Extensions = new List<object>();

        public UnityContainer AddNewExtension<TExtension>() where TExtension : new()
        {
            _Extensions.Add(new TExtension());
            return this;
        }

        public TConfigurator Configure<TConfigurator>()
        {
            return _Extensions.OfType<TConfigurator>().First();
        }

        /// <summary>
        /// Returns the object, wrapped by the interceptor set for the type if there is one.
        /// </summary>
        public object BuildUp(Type t, object existing)
        {
            foreach (Interception interception in _Extensions.OfType<Interception>())
            {
                existing = interception.Wrap(t, existing);
            }
            return existing;
        }
    }
}
