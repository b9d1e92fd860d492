/*
 * Declares a contract for objects that expose a read-only string name.
 */
namespace Mars.PrivoTia.Config {
	public interface IObjectWithName {
		string Name { get; }
	}
}
