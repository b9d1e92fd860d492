/*
 * Hooks the Runtime base into the ASP.NET pipeline as an HTTP module. Init keeps the application,
 * subscribes the request handlers, then starts the runtime. On each authenticate step it sets up a
 * security context and copies that context's principal onto the current request's User.
 */
using System;
using PrivoTia.Security;
using System.Web;

namespace PrivoTia.Aspnet
{
    public class AspnetRuntime : Runtime, System.Web.IHttpModule
    {
        private HttpApplication _Application;
        public void Dispose()
        {
            // Requires Init to have run first, because _Application is set only there.
            _Application.BeginRequest -= Application_BeginRequest;
            _Application = null;
        }

        public void Init(HttpApplication context)
        {
            this._Application = context;
            this._Application.AuthenticateRequest += this.Application_AuthenticateRequest;
            context.BeginRequest += this.Application_BeginRequest;
            this._Application.PostAuthenticateRequest += _Application_PostAuthenticateRequest;
            
            base.Start();
        }

        private void _Application_PostAuthenticateRequest(object sender, EventArgs e)
        {
        }

        private void Application_AuthenticateRequest(object sender, EventArgs e)
        {
            base.InitializeSecurityContext();

            // InitializeSecurityContext runs first so SecurityContext.Current has a principal to
            // hand to the request's User.
            HttpContext.Current.User = SecurityContext.Current.Principal;
        }

        private void Application_BeginRequest(object sender, EventArgs e)
        {
           
        }
    }
}
