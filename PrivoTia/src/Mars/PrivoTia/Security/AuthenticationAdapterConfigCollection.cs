/*
 * Chooses the config element class for each adapter entry while the XML is read. It finds the
 * entry's type attribute, loads that type and returns the ConfigType from its AssembleConfig
 * attribute.
 */
using System;
using Mars.PrivoTia.Config;
using System.Configuration;
using System.Xml;

namespace Mars.PrivoTia.Security
{
    using ObjectBuilder;
    public class AuthenticationAdapterConfigCollection : PolymorphicConfigurationElementCollection<AuthenticationAdapterConfig>
    {
        protected override Type RetrieveConfigurationElementType(XmlReader reader)
        {
            Type configType = null;
		    Type configElementType = null;
		    // An element with no attributes yields null as its element type.
		    if (reader.AttributeCount > 0) 
            {
			    for (bool found = reader.MoveToFirstAttribute(); found; found=reader.MoveToNextAttribute()) {
				    if ("type".Equals(reader.Name)) {
					    // A type name that cannot be resolved stops reading with a configuration
					    // error.
					    configType = Type.GetType(reader.Value);
                        if(configType==null)
                        {
                            throw new ConfigurationErrorsException();
                        }
                        configType.GetCustomAttributes(typeof(AssembleConfigAttribute),false);
					    break;
				    }
			    }
                // Reached only when attributes exist but none is named "type".
                if (configType == null)
                {
                    throw new ConfigurationErrorsException();
                }
			    configElementType=GetConfigType(configType);
			    // Returns the reader from the attributes to the element itself, so the element can
			    // still be read after this method.
			    reader.MoveToElement();
		    }
		    return configElementType;
        }

        private Type GetConfigType(Type actualType)
        {
		    AssembleConfigAttribute assembleConfigAttribute = System.Attribute.GetCustomAttribute(actualType,typeof(AssembleConfigAttribute)) as AssembleConfigAttribute;
		    if(assembleConfigAttribute==null)
            {
                // A type without AssembleConfig gives null rather than an exception.
                return null;
            }

		    return assembleConfigAttribute.ConfigType;
	    }


       
    }
}
