/*
 * An empty internal class with only a parameterless constructor.
 */
namespace Eco.Persistence.Configuration {
	internal sealed class StringLiterals {
		public StringLiterals() {
		}
	}
}
