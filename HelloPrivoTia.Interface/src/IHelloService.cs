namespace HelloPrivoTia.Interface
{
    /// <summary>
    /// The Hello module's service, as its callers see it.
    /// </summary>
    public interface IHelloService
    {
        string SayHello();
    }
}
