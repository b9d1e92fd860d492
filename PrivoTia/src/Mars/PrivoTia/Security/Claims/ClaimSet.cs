using System.Collections;
using System.Collections.Generic;

namespace Mars.PrivoTia.Security.Claims
{
    /// <summary>
    /// A right granted to a user.
    /// </summary>
    public class ClaimObject
    {
        private string _ClaimType;
        private string _Value;

        public ClaimObject(string claimType, string value)
        {
            _ClaimType = claimType;
            _Value = value;
        }

        public string ClaimType
        {
            get { return _ClaimType; }
        }

        public string Value
        {
            get { return _Value; }
        }
    }

    /// <summary>
    /// The claims of one user, in the order the providers gave them.
    /// </summary>
    public class ClaimSet : IEnumerable<ClaimObject>
    {
        private List<ClaimObject> _Claims;

        public ClaimSet(IEnumerable<ClaimObject> claims)
        {
            _Claims = new List<ClaimObject>(claims);
        }

        public IEnumerator<ClaimObject> GetEnumerator()
        {
            return _Claims.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return _Claims.GetEnumerator();
        }
    }
}
