/*
 * Chooses the configuration element class for each identity mapper entry from its "type"
 * attribute. The loaded type's AssembleConfigAttribute supplies the config class; a missing or
 * unloadable type throws ConfigurationErrorsException.
 */
using System;
using System.Configuration;
using Mars.PrivoTia.Config;

namespace Mars.PrivoTia.Security {
	public class IdentityMapperConfigCollection : PolymorphicConfigurationElementCollection<IdentityMapperConfig> {
		protected override Type RetrieveConfigurationElementType(System.Xml.XmlReader reader) {

			Type configType = null;
			Type configElementType = null;
			// With zero attributes nothing is checked and null is returned.
			if (reader.AttributeCount > 0) {
				for (bool hasValue = reader.MoveToFirstAttribute(); hasValue; hasValue = reader.MoveToNextAttribute()) {
					if("type".Equals(reader.Name)){
						configType = Type.GetType(reader.Value);
						if(configType == null){
							//configType is invalid
							throw new ConfigurationErrorsException();
						}
						configType.GetCustomAttributes(typeof (ObjectBuilder.AssembleConfigAttribute), false);

						break;
					}
				}
				// Reached when attributes exist but none is named "type".
				if(configType == null) {
					//no type specified
					throw new ConfigurationErrorsException();
				}
				configElementType = GetConfigType(configType);
				// Leaves the reader on the element itself, not on the last attribute read.
				reader.MoveToElement();
			}
			return configElementType;
		}

		/// <summary>
		/// Yields null when the type carries no AssembleConfigAttribute.
		/// </summary>
		private Type GetConfigType(Type actualType) {
			var attributeObj = Attribute.GetCustomAttribute(actualType, typeof (ObjectBuilder.AssembleConfigAttribute)) as ObjectBuilder.AssembleConfigAttribute;

			if (attributeObj == null) {
				return null;
			}
			return attributeObj.ConfigType;
		}
	}
}
