namespace PrivoTia.ObjectBuilder
{
    /// <summary>
    /// Builds an object of TObject from its configuration.
    /// </summary>
    public interface IAssembler<TObject, TConfig>
    {
        TObject Assemble(IBuilderContext context, TConfig objectConfiguration);
    }
}
