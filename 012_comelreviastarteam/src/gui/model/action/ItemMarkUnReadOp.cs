/*
 * Marks existing items unread for the current user by running ItemMarkReadOp with false.
 */
using System.Resources;
using com.elrevia.starteam.gui.model;
using com.quavavio.starteam;
namespace com.elrevia.starteam.gui.model.action
{
	public class ItemMarkUnReadOp : ItemMarkReadOp
	{
		public ItemMarkUnReadOp():base(false)
		{
		}
	}
}
