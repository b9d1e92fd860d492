/*
 * Typed view over a .NET configuration element collection whose elements are keyed by their Name.
 * New elements are made with T's parameterless constructor, and every access casts back to T.
 */
using System;
using System.Collections.Generic;
using System.Configuration;

namespace Mars.PrivoTia.Config
{
    public class NamedElementCollection<T> :
                            ConfigurationElementCollection,
                            IEnumerable<T> where T : NamedConfigurationElement,new()
    {
        public void ForEach(Action<T> action)
        {
            for (int i = 0; i < this.Count; i++)
            {
                action(Get(i));
            }
        }

        public T Get(int index)
        {
            return (T)BaseGet(index);
        }

        public void Add(T element)
        {
            // The true flag makes BaseAdd throw when an element with the same Name already exists,
            // so a name is never silently replaced.
            BaseAdd(element, true);
        }

        public new T Get(string name)
        {
            // Returns null when no element has that name, because the as-cast turns a missing
            // element into null.
            return BaseGet(name) as T;
        }

        public bool Contains(string name)
        {
            return BaseGet(name) != null;
        }

        public void Remove(string name)
        {
            BaseRemove(name);
        }
        public new void Clear()
        {
            BaseClear();
        }
        public IEnumerator<T> GetEnumerator()
        {

            return new GenericEnumeratorWrapper<T>(base.GetEnumerator());
        }
        protected override ConfigurationElement CreateNewElement()
        {
            return new T();
        }

        /// <summary>
        /// Name is the key for lookups by name, Contains, Remove and duplicate checks.
        /// </summary>
        protected override object GetElementKey(ConfigurationElement element)
        {
            return ((T)element).Name;
        }
    }
}
