/*
 * Wraps the SDK's item-not-found exception as a ServerException subclass. It keeps the wrapped
 * instance so Wrap and the implicit conversion can move between the two forms, mapping null to
 * null both ways.
 */
namespace Elrevia.StarTeam
{
	using com.quavavio.starteam;

	public class ItemNotFoundException : ServerException
	{
		private com.quavavio.starteam.ItemNotFoundException m_impl = null;

		public ItemNotFoundException(com.quavavio.starteam.ItemNotFoundException impl) : base(impl)
		{
			this.m_impl = impl;
		}

		static public ItemNotFoundException Wrap(com.quavavio.starteam.ItemNotFoundException impl)
		{
			return (impl != null) ? new ItemNotFoundException(impl) : null;
		}

		static public implicit operator com.quavavio.starteam.ItemNotFoundException(ItemNotFoundException arg)
		{
			return (arg != null) ? arg.m_impl : null;
		}
	}
}
