/*
 * Declares credential-type matching, which the serializer contract extends to convert a Credential
 * to a TransferCredential and back.
 */
using System.Security.Principal;

namespace Mars.PrivoTia.Security
{
    public interface ISupportCredentialType
    {
        string CredentialType { get; }
        bool SupportCredentialType(string credentialType);
    }

    /// <summary>
    /// Serialize and Deserialize declare opposite directions between the two credential forms.
    /// </summary>
    public interface ITransferCredentialSerializer : ISupportCredentialType
    {
        TransferCredential Serialize(Credential credential);
        Credential Deserialize(TransferCredential transferCredential);
    }
}
