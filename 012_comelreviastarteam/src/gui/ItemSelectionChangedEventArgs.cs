/*
 * Event data for a change of item selection. It carries the previous and the new Items exactly as
 * the constructor receives them, so either may be null.
 */
using System;
using com.quavavio.starteam;

namespace com.elrevia.starteam.gui
{
	public class ItemSelectionChangedEventArgs : System.EventArgs
	{
		private Items m_old;

		private Items m_new;

		public Items getNewSelection()
		{
			return this.m_new;
		}

		public Items getOldSelection()
		{
			return this.m_old;
		}

		public ItemSelectionChangedEventArgs(Items oldSelection, Items newSelection) : base()
		{
			this.m_old = null;
			this.m_new = null;

			this.m_new = newSelection;
			this.m_old = oldSelection;
		}
	}
}
