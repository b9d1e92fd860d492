/*
 * Picks the configuration element class for each authorization provider entry. It reads the
 * entry's "type" attribute, loads that type and takes the config class declared by its
 * AssembleConfigAttribute.
 */
using System;
using System.Configuration;
using Mars.PrivoTia.Config;
using Mars.PrivoTia.Security;

namespace Mars.PrivoTia.Security {
	public class AuthorizationProviderConfigCollection : PolymorphicConfigurationElementCollection<AuthorizationProviderConfig> {
		protected override Type RetrieveConfigurationElementType(System.Xml.XmlReader reader) {

			Type configType = null;
			Type configElementType = null;
			// An entry with no attributes at all skips every check and yields null.
			if (reader.AttributeCount > 0) {
				for (bool hasValue = reader.MoveToFirstAttribute(); hasValue; hasValue = reader.MoveToNextAttribute()) {
					if ("type".Equals(reader.Name)) {
						configType = Type.GetType(reader.Value);
						// A "type" value that cannot be loaded throws
						// ConfigurationErrorsException.
						if (configType == null) {
							//configType is invalid
							throw new ConfigurationErrorsException();
						}
						
						configType.GetCustomAttributes(typeof(ObjectBuilder.AssembleConfigAttribute), false);

						break;
					}
				}
				// Attributes exist but none is "type", so the entry is rejected.
				if (configType == null) {
					//no type specified
					throw new ConfigurationErrorsException();
				}
				configElementType = GetConfigType(configType);
				// Moves back from the attributes to the element node.
				reader.MoveToElement();
			}
			return configElementType;
		}

		/// <summary>
		/// Returns the attribute's ConfigType, or null when the type has no
		/// AssembleConfigAttribute.
		/// </summary>
		private Type GetConfigType(Type actualType) {
			var attributeObj = Attribute.GetCustomAttribute(actualType, typeof(ObjectBuilder.AssembleConfigAttribute)) as ObjectBuilder.AssembleConfigAttribute;

			if (attributeObj == null) {
				return null;
			}
			return attributeObj.ConfigType;
		}

	}
}
