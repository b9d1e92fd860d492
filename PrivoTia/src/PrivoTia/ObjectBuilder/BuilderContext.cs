/*
 * Keeps shared objects under a key made of the static type T and a name, for assemblers to look up
 * while they build. The same name under two different T values holds two separate entries.
 */
using System;
using System.Collections.Generic;

namespace PrivoTia.ObjectBuilder
{
    public class BuilderContext : IBuilderContext
    {
        private readonly Dictionary<KeyValuePair<Type, string>, object> _Extensions = new Dictionary<KeyValuePair<Type, string>, object>();

        /// <summary>
        /// A later item of the same type and name replaces the earlier one.
        /// </summary>
        public void AddExtension<T>(string name, T item)
        {
            _Extensions[new KeyValuePair<Type, string>(typeof(T), name)] = item;
        }

        public T GetExtension<T>(string name)
        {
            object item;
            if (_Extensions.TryGetValue(new KeyValuePair<Type, string>(typeof(T), name), out item))
            {
                // Only AddExtension<T> stores under a key holding typeof(T), so the stored item is
                // a T and this cast cannot fail.
                return (T)item;
            }
            return default(T);
        }
    }
}
