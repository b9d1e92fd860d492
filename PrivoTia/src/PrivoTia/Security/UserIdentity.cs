namespace PrivoTia.Security
{
    /// <summary>
    /// A user as a provider or mapper knows it.
    /// </summary>
    public class UserIdentity
    {
        private string _Id;
        private string _Name;

        public UserIdentity(string id, string name)
        {
            _Id = id;
            _Name = name;
        }

        public string Id
        {
            get { return _Id; }
        }

        public string Name
        {
            get { return _Name; }
        }
    }
}
