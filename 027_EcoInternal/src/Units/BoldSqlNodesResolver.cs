/*
 * Declares a sealed class whose only member, TouchNodesResolver, has no body.
 */
namespace Eco.Internal.Units
{
	public sealed class BoldSqlNodesResolver
	{
		public static void TouchNodesResolver ()
		{
		}
	}
}
