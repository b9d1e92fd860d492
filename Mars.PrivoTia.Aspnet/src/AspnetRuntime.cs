/*
 * Connects the runtime to the ASP.NET pipeline as an HTTP module. Init keeps the application,
 * subscribes to its request events and starts the base runtime. On each authentication step, the
 * base security context is initialized and the thread's principal is copied onto the request.
 */
using System;
using System.Threading;
using System.Security.Principal;
using System.Web;

namespace Mars.PrivoTia.Aspnet
{
    public class AspnetRuntime : Runtime, IHttpModule
    {

        HttpApplication _Application = null;

        public void Dispose()
        {
            _Application.BeginRequest -= new EventHandler(Application_BeginRequest);
            _Application = null;
        }

        public void Init(HttpApplication context)
        {
            this._Application = context;

            
            _Application.AuthenticateRequest += new EventHandler(Application_AuthenticateRequest);
            context.BeginRequest +=new EventHandler(Application_BeginRequest);
            _Application.PostAuthenticateRequest += new EventHandler(_Application_PostAuthenticateRequest);

            base.Start();
        }

        void _Application_PostAuthenticateRequest(object sender, EventArgs e)
        {
        }

        private void Application_AuthenticateRequest(Object sender, EventArgs e)
        {
            base.InitializeSecurityContext();

            
            // This runs after InitializeSecurityContext, so HttpContext.User gets whatever
            // principal the thread holds once that call returns.
            HttpContext.Current.User = Thread.CurrentPrincipal;
        }

        private void Application_BeginRequest(Object sender, EventArgs e)
        {
           
        }




    }
}
