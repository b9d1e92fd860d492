/*
 * Test types that configuration names by type: services, a module and facade hosts that record
 * lifecycle calls, an adapter and credential carrying a token set by the test, and a token
 * provider that keeps issued tokens in memory. RecordingModule, RecordingHost and FailingHost
 * append to the static Calls.Events list, so tests read the order of init, start and stop from it,
 * and entries stay there between tests unless cleared. TokenAdapter works through its static Token
 * field, which a test sets before asking the runtime for a security context.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using Mars.PrivoTia.CallingTrack;
using PrivoTia.Hosting;
using Mars.PrivoTia.Security;
using PrivoTia.Security;

namespace PrivoTia.Tests
{
    /// <summary>
    /// Classes an application hands in through configuration, for the tests.
    /// </summary>
    public interface ITrackedService
    {
        string Top();

        void Fail();
    }

    public class TrackedService : BizService, ITrackedService
    {
        /// <summary>
        /// The service and method on top of the Mars calling stack during this call.
        /// </summary>
        public string Top()
        {
            // The entry on top gives the service id and method name, joined by a dot.
            ServiceCallInfo info = Calls.Peek();
            return info.BizService.ServiceId + "." + info.Method.Name;
        }

        public void Fail()
        {
            throw new InvalidOperationException("failed");
        }
    }

    public class NeedsComponentService : BizService, ITrackedService
    {
        public NeedsComponentService(IComparer<string> component)
        {
        }

        public string Top()
        {
            return null;
        }

        public void Fail()
        {
        }
    }

    public class NotAService
    {
    }

    internal static class Calls
    {
        public static ServiceCallInfo Peek()
        {
            // Peek is a non-public instance method of CallingContext, so it is found and invoked
            // by reflection on the current context; if GetMethod finds nothing this line throws.
            return (ServiceCallInfo)typeof(CallingContext).GetMethod("Peek", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(CallingContext.Current, null);
        }

        /// <summary>
        /// Shared by all recording types and not cleared in this code.
        /// </summary>
        public static readonly List<string> Events = new List<string>();
    }

    public class RecordingModule : Module
    {
        public override void DoInit(ModuleConfigContext context)
        {
            // Records the runtime type name of the config object, showing which configuration
            // class the module received.
            Calls.Events.Add("init " + context.Config.GetType().Name);
            base.DoInit(context);
        }

        public override void DoStart()
        {
            Calls.Events.Add("module started");
        }

        public override void DoStop()
        {
            Calls.Events.Add("module stopped");
        }
    }

    public class RecordingHost : FacadeHost
    {
        public override void Start()
        {
            Calls.Events.Add("host started");
        }

        public override void Stop()
        {
            Calls.Events.Add("host stopped");
        }
    }

    public class FailingHost : FacadeHost
    {
        public override void Start()
        {
            // Start throws while Stop still records an event, so a failed start and a later stop
            // can be told apart in Calls.Events.
            throw new InvalidOperationException("host failed");
        }

        public override void Stop()
        {
            Calls.Events.Add("failing host stopped");
        }
    }

    /// <summary>
    /// Hands the runtime the token the test put into Token.
    /// </summary>
    public class TokenAdapter : AuthenticationAdapter
    {
        public static string Token;

        public override Credential GetCredential()
        {
            // A null Token means no credential, so the next configured adapter is asked; any other
            // value, "" included, becomes a credential.
            return Token == null ? null : new TestTokenCredential(Token);
        }

        public override void ClearCredential()
        {
            // Clearing resets the shared static field, so GetCredential returns null until a test
            // sets Token again.
            Token = null;
        }
    }

    public class TestTokenCredential : TokenCredential
    {
        private readonly string _Token;

        public TestTokenCredential(string token)
        {
            _Token = token;
        }

        public override string Token
        {
            get { return _Token; }
        }

        public override string Name
        {
            // No name is carried, so the identity has to come from a token provider.
            get { return null; }
        }
    }

    /// <summary>
    /// Issues tokens that show which provider issued them.
    /// </summary>
    public class NamedTokenProvider : ITokenProvider
    {
        private readonly Dictionary<string, PrivoTiaIdentity> _Identities = new Dictionary<string, PrivoTiaIdentity>();

        public string GenerateToken(PrivoTiaIdentity identity)
        {
            // The token is "named-" plus the user name, so issuing again for the same name
            // replaces the stored identity under the same token.
            _Identities["named-" + identity.Name] = identity;
            return "named-" + identity.Name;
        }

        public PrivoTiaIdentity GetIdentitybyToken(string token)
        {
            PrivoTiaIdentity identity;
            // For an unknown token TryGetValue leaves identity null, and null is returned.
            _Identities.TryGetValue(token, out identity);
            return identity;
        }
    }
}
