using System;

namespace Eco.Ide
{
	/// <summary>The ECO menu of the IDE: the tools add their items to it.</summary>
	public interface IMenuService
	{
		/// <summary>Adds an item; onPopup runs before the menu opens (to enable or hide the item); bitmap may be null.</summary>
		void AddMenuItem(string name, string caption, EventHandler onClick, EventHandler onPopup, object bitmap, int preferedSortIndex);
		void AddSeparator(string name, int preferedSortIndex);
	}
}
