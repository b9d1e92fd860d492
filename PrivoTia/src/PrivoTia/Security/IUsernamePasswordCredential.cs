/*
 * Read-only contract exposing a credential's username and password as strings.
 */
namespace PrivoTia.Security
{
    public interface IUsernamePasswordCredential
    {
        string Username { get; }
        string Password { get; }
    }
}
