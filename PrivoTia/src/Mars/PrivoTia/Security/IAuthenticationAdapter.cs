/*
 * Contract for getting a Credential from an adapter, with no input.
 */
namespace Mars.PrivoTia.Security
{
    public interface IAuthenticationAdapter
    {
        Credential GetCredential();
    }  
}
