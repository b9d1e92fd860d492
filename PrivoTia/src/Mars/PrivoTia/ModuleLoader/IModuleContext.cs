using System;

namespace Mars.PrivoTia.ModuleLoader
{
    /// <summary>
    /// What a module sees of the runtime while it initializes.
    /// </summary>
    public interface IModuleContext
    {
        ModuleConfig Config { get; }

        BizService RegisterBizService(BizService service, params Type[] asInterfaces);
    }
}
