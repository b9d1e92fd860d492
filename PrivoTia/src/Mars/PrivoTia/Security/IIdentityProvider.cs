/*
 * Contract that resolves a Credential into a PrivoTiaIdentity.
 */
namespace Mars.PrivoTia.Security
{
    public interface IIdentityProvider
    {
        PrivoTiaIdentity GetIdentity(Credential credential);        
    }
}
