/*
 * Builds a configuration collection of module elements keyed by Name, where each "module" XML
 * element may name its own element class in a "dataType" attribute. On meeting a "module" element,
 * the collection resolves that class, falling back to ModuleConfig, creates it, lets it read its
 * own XML and adds it.
 */
using System;
using System.Configuration;
using System.Xml;

namespace Mars.PrivoTia.Config {
	public class ModuleConfigCollection : ConfigurationElementCollection {
		public ModuleConfigCollection() {
			AddElementName = "module";
		}

		protected override ConfigurationElement CreateNewElement() {
			return new ModuleConfig();
		}

		protected override object GetElementKey(ConfigurationElement element) {
			return ((ModuleConfig)element).Name;
		}

		protected override bool OnDeserializeUnrecognizedElement(string elementName, XmlReader reader) {
			if("module" == elementName) {
				ModuleConfig config = Deserialize(reader);
				BaseAdd(config);
				return true;
			}
			return base.OnDeserializeUnrecognizedElement(elementName, reader);
		}

		private ModuleConfig Deserialize(XmlReader xmlReader) {

			// With no "dataType" attribute this returns null, so the plain ModuleConfig is used.
			Type convertedConfigType = RetrieveConfigurationElementType(xmlReader);
			if(convertedConfigType == null) {
				convertedConfigType = typeof(ModuleConfig);
			}


			// The cast needs the named class to derive from ModuleConfig.
			ModuleConfig convertedConfig = (ModuleConfig)
				Activator.CreateInstance(convertedConfigType);
			convertedConfig.DeserializeElement(xmlReader);
			return convertedConfig;
		}


		private Type RetrieveConfigurationElementType(XmlReader reader) {

			Type configElementType = null;
			if(reader.AttributeCount > 0) {
				// Walks each attribute until "dataType" is found; any other attributes are
				// ignored.
				for(bool hasValue = reader.MoveToFirstAttribute(); hasValue; hasValue = reader.MoveToNextAttribute()) {
					if(reader.Name == "dataType") {
						configElementType = Type.GetType(reader.Value);
						if(configElementType != null)
							break;
						// A "dataType" that names no loadable type throws instead of falling back
						// to ModuleConfig.
						throw new ConfigurationErrorsException(string.Format("Invalid config type : {0}", reader.ReadOuterXml()));
					}
				}
				// Returns the reader to the element node so that DeserializeElement starts from
				// the element rather than an attribute.
				reader.MoveToElement();
			}
			return configElementType;
		}

	}
}
