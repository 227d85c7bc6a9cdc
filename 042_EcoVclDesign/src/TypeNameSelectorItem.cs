/*
 * Holds one entry's selectable flag, set by the constructor argument.
 */
namespace Eco.Vcl.Design
{
	internal class TypeNameSelectorItem
	{
		public bool IsSelectable;
		
		public TypeNameSelectorItem(bool selectable)
		{
			this.IsSelectable = selectable;
		}
	}
}
