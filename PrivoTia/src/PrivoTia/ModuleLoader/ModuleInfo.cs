namespace PrivoTia.ModuleLoader
{
	/// <summary>
	/// Describes a module.
	/// </summary>
	public class ModuleInfo : IModuleInfo
	{
	}
}
