using System;

namespace Mars.PrivoTia.ObjectBuilder
{
    /// <summary>
    /// Names the configuration class that an entry of the marked type is read into.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class AssembleConfigAttribute : Attribute
    {
        private Type _ConfigType;

        public AssembleConfigAttribute(Type configType)
        {
            _ConfigType = configType;
        }

        public Type ConfigType
        {
            get { return _ConfigType; }
        }
    }
}
