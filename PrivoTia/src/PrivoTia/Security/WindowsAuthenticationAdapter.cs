/*
 * Authenticates with the current Windows identity: credentials are read from it on demand, so
 * setting and clearing credentials have nothing to store.
 */
namespace PrivoTia.Security{
    using PrivoTia.ObjectBuilder;
  
	/// <summary>
	/// The authentication adapter support authentication with Windows identity.
    /// 
	/// </summary>
    [AssembleConfig(typeof(WindowsAuthenticationAdapterConfig))]
	public class WindowsAuthenticationAdapter : AuthenticationAdapter
	{

        public override Credential GetCredential()
        {
            System.Security.Principal.WindowsIdentity winIdentity = System.Security.Principal.WindowsIdentity.GetCurrent();
            // When no identity is available, null is returned instead of a credential.
            if( null == winIdentity ){
                return null;
            }
            else{
                return new WindowsCredential(winIdentity);
            }
        }
		
		
        public override void SetCredential(AuthenticateToken token)
        {
            // we do nothing
        }
	

        public override void ClearCredential()
        {
            // do nothing
        }
	}
}
