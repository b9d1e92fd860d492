/*
 * Holds a username and password pair as a credential. It exposes both values read-only, reports
 * the username as its name, and gives a fixed type identifier.
 */
using System;
using System.Security.Cryptography;


namespace PrivoTia.Security
{
    public class UsernamePasswordCredential : Credential,IUsernamePasswordCredential
    {
        private string _Username;
        private string _Password;
        private string _Tag;

        /// <summary>
        /// Leaves the tag unset and implicitly calls the base class's parameterless constructor.
        /// </summary>
        public UsernamePasswordCredential(string username, string password)
        {
            _Username = username;
            _Password = password;
        }
        
        public UsernamePasswordCredential(string username, string password, string tag)
            : base(tag)
        {
            _Username = username;
            _Password = password;
            _Tag = tag;
        }

        public string Username
        {
            get { return _Username; }
        }

        public string Password
        {
            get { return _Password; }
        }

        /// <summary>
        /// Returns the same constant URI for every instance, whatever the username or tag.
        /// </summary>
        public override string Type
        {
            get { return "http://privotia.codeplex.com/security/2010/credentialtype/username"; }
        }

        /// <summary>
        /// Name mirrors Username, so a null username yields a null name.
        /// </summary>
        public override string Name
        {
            get { return _Username; }
        }
    }
}
