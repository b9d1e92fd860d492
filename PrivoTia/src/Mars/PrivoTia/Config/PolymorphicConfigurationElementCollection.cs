/*
 * Reads a configuration collection whose "add" entries may each become a different subclass of T.
 * For each "add", the entry's "type" attribute is loaded, and the configuration class named by
 * AssembleConfigAttribute on that type is created. That class then reads its own XML and is added
 * under its name. Enumeration yields the entries typed as T.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Xml;

namespace Mars.PrivoTia.Config
{
    /// <summary>
    /// Collection of "add" entries, each read into the configuration class its type asks for.
    /// </summary>
    public class PolymorphicConfigurationElementCollection<T> : ConfigurationElementCollection, IEnumerable<T>
        where T : NameTypeConfigElement, new()
    {
        private const string STR_Add = "add";

        /// <summary>
        /// Used when the base reader builds an entry itself, so such entries are always exactly T.
        /// </summary>
        protected override ConfigurationElement CreateNewElement()
        {
            return new T();
        }

        protected override object GetElementKey(ConfigurationElement element)
        {
            return ((T)element).Name;
        }

        /// <summary>
        /// Returning true tells the base reader that this element has been handled; any other
        /// element name gets the base behaviour.
        /// </summary>
        protected override bool OnDeserializeUnrecognizedElement(string elementName, XmlReader reader)
        {
            if (STR_Add == elementName)
            {
                // For example, type="Foo, Lib", where Foo carries
                // [AssembleConfig(typeof(FooConfig))], gives FooConfig; a type without that
                // attribute gives T.
                Type elementType = RetrieveConfigurationElementType(reader) ?? typeof(T);
                // The chosen class must derive from T, or the cast throws InvalidCastException.
                T element = (T)Activator.CreateInstance(elementType);
                element.DeserializeElement(reader);
                // The true argument makes a second entry with an existing name throw instead of
                // replacing the first.
                BaseAdd(element, true);
                return true;
            }
            return base.OnDeserializeUnrecognizedElement(elementName, reader);
        }

        /// <summary>
        /// The configuration class named by [AssembleConfig] on the entry's "type"; null leaves T.
        /// A "type" that does not load, or an entry without one, is refused.
        /// </summary>
        protected virtual Type RetrieveConfigurationElementType(XmlReader reader)
        {
            // An entry with no attributes at all skips the "type" check and falls back to T.
            if (reader.AttributeCount == 0)
            {
                return null;
            }
            string typeName = reader.GetAttribute("type");
            if (typeName == null)
            {
                throw new ConfigurationErrorsException("No type specified", reader);
            }
            Type type = Type.GetType(typeName);
            if (type == null)
            {
                throw new ConfigurationErrorsException(string.Format("Invalid type : {0}", typeName), reader);
            }
            ObjectBuilder.AssembleConfigAttribute attribute = Attribute.GetCustomAttribute(type, typeof(ObjectBuilder.AssembleConfigAttribute)) as ObjectBuilder.AssembleConfigAttribute;
            return attribute == null ? null : attribute.ConfigType;
        }

        /// <summary>
        /// Hides the base non-generic enumerator, so foreach over this collection yields T.
        /// </summary>
        public new IEnumerator<T> GetEnumerator()
        {
            return new GenericEnumeratorWrapper<T>(base.GetEnumerator());
        }
    }
}
