namespace PrivoTia.ModuleLoader
{
	/// <summary>
	/// Marks a module description.
	/// </summary>
	public interface IModuleInfo
	{
	}
}
