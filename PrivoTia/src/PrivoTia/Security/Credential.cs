namespace PrivoTia.Security
{
    /// <summary>
    /// What a user presents to be authenticated; the tag helps pick the provider.
    /// </summary>
    public abstract class Credential
    {
        private string _Tag;

        protected Credential()
        {
        }

        protected Credential(string tag)
        {
            _Tag = tag;
        }

        /// <summary>
        /// URI of the credential kind; providers are chosen by it.
        /// </summary>
        public abstract string Type { get; }

        public abstract string Name { get; }

        public string Tag
        {
            get { return _Tag; }
        }
    }

    /// <summary>
    /// A token issued by the token provider at an earlier sign-in.
    /// </summary>
    public abstract class TokenCredential : Credential
    {
        public abstract string Token { get; }

        public override string Type
        {
            get { return "http://privotia.codeplex.com/security/2010/credentialtype/token"; }
        }
    }
}
