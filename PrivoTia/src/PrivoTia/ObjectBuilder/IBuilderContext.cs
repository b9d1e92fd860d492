namespace PrivoTia.ObjectBuilder
{
    /// <summary>
    /// Named objects that assemblers can take while they build.
    /// </summary>
    public interface IBuilderContext
    {
        /// <summary>
        /// Returns default(T) when nothing of type T was added under the name.
        /// </summary>
        T GetExtension<T>(string name);
    }
}
