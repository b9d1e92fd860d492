/*
 * Contract that authenticates a Credential into a UserIdentity, with a tag, a credential type and
 * a settable Mapper.
 */
namespace Mars.PrivoTia.Security
{
    public interface IAuthenticationProvider
    {
        string Tag { get; }
        string CredentialType { get; }

        UserIdentity Authenticate(Credential credential);

        string Mapper { get; set; }
    }
}
