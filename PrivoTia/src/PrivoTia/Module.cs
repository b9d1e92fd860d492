using System.Linq;
using PrivoTia.Config;

namespace PrivoTia
{
    /// <summary>
    /// Default module: builds and registers the services of its configuration.
    /// </summary>
    public class Module
    {
        /// <summary>
        /// Each service is registered, through its call-tracking proxy, as its configured
        /// interfaces.
        /// </summary>
        public virtual void DoInit(ModuleConfigContext context)
        {
            foreach (ServiceConfig serviceConfig in context.Config.Services)
            {
                BizService service = context.BuildService(serviceConfig, context.Config.Name);
                context.RegisterBizService(service, serviceConfig.Interfaces.Select(i => i.Type).ToArray());
            }
        }

        public virtual void DoStart()
        {
        }

        public virtual void DoStop()
        {
        }
    }
}
