/*
 * Abstract base declaring only Perform, without arguments or result, for subclasses.
 */
namespace Eco.ModelLayer.Bds
{
	public abstract class EcoCodeMapping
	{
		public abstract void Perform();
	}
}
