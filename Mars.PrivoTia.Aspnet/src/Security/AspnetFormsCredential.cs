/*
 * Wraps a decrypted forms ticket as a token credential. The name comes from the ticket's user name
 * and the token from its user data, which SetAuthenticationCookie fills with the token it is
 * given. Both values are read from the held ticket each time.
 */
using System;
using System.Security.Principal;
using System.Web.Security;
using Mars.PrivoTia.Security;

namespace Mars.PrivoTia.Aspnet.Security
{

    public class AspnetFormsCredential : TokenCredential
    {
        private FormsAuthenticationTicket _Ticket = null;
        public AspnetFormsCredential(FormsAuthenticationTicket ticket)
        {
            _Ticket = ticket;
        }

        public override string Name
        {
            get
            {
                return _Ticket.Name;
            }
        }

        public FormsAuthenticationTicket Ticket
        {
            get
            {
                return _Ticket;
            }
        }

        public override String Token
        {
            get
            {
                return _Ticket.UserData;
            }
        }
    }
}
