/*
 * Configuration collection of token provider entries, where the element class for each entry is
 * chosen from its type attribute, plus a providerName attribute on the collection itself.
 */
using System;
using System.Configuration;
using System.Xml;

using PrivoTia.Config;
using PrivoTia.ObjectBuilder;

namespace PrivoTia.Security
{
    public class TokenProviderConfigCollection : PolymorphicConfigurationElementCollection<TokenProviderConfig>
    {
        private const string STR_ProviderName = "providerName";

        [ConfigurationProperty(STR_ProviderName)]
        public string ProviderName
        {
            get
            {
                return (string)base[STR_ProviderName];
            }
        }

        /// <summary>
        /// Scans the entry's attributes for one named exactly "type" (case-sensitive), resolves it
        /// with Type.GetType, and returns the ConfigType declared by that type's
        /// AssembleConfigAttribute. A name that does not resolve, or attributes without "type",
        /// throw ConfigurationErrorsException; an entry with no attributes at all, or a type
        /// without the attribute, yields null.
        /// </summary>
        protected override Type RetrieveConfigurationElementType(XmlReader reader)
        {
            Type configType = null;
            Type configElementType = null;
            if (reader.AttributeCount > 0)
            {
                for (bool hasAttribute = reader.MoveToFirstAttribute(); hasAttribute; hasAttribute = reader.MoveToNextAttribute())
                {
                    if ("type".Equals(reader.Name))
                    {
                        configType = Type.GetType(reader.Value);
                        if (configType == null)
                            throw new ConfigurationErrorsException();
                        configType.GetCustomAttributes(typeof(AssembleConfigAttribute), false);
                        break;
                    }
                }
                if (configType == null)
                    throw new ConfigurationErrorsException();

                configElementType = GetConfigType(configType);
                // Moves the reader from the attribute back to its element so the element can then
                // be read from its start.
                reader.MoveToElement();
            }

            return configElementType;
        }

        private Type GetConfigType( Type actualType)
        {
            AssembleConfigAttribute attr = Attribute.GetCustomAttribute(actualType, typeof(AssembleConfigAttribute)) as AssembleConfigAttribute;
            if (attr == null)
                return null;
            return attr.ConfigType;
        }
    }
}
