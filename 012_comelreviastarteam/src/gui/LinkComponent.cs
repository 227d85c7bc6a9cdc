/*
 * Shows the links of one Item in a grid whose rows come from an ItemLinksTableModel, and tracks
 * which of those rows are selected as Link objects. setItem hands the item to the model,
 * reattaches the model to the base table and fires a structure change so the grid redraws; refresh
 * reuses that same path. The selection overrides clear and then collect Link objects, and
 * getSelectedLinks returns what they gathered. A links context menu is built in the constructor
 * and disposed with the control.
 */
using System;
using System.Collections;

using System.Windows.Forms;

using com.quavavio.starteam;

using com.elrevia.starteam.gui.model;
using com.elrevia.starteam.gui.model.action;
using com.elrevia.starteam.gui.view;

using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.Data;


namespace com.elrevia.starteam.gui
{
	public class LinkComponent : Table, com.elrevia.starteam.gui.model.ILinkContainer
	{
		/// <summary>
		/// Links gathered since the last startSelection; only Link instances are added, so the
		/// casts in getSelectedLinks always hold.
		/// </summary>
		private ArrayList m_selection;
		private ItemLinksTableModel m_model;

		private ErrorHandler m_handler;

		public LinkComponent() 
		{
			this.m_selection = new ArrayList();
			this.m_model = new ItemLinksTableModel();
			this.m_handler = new ErrorHandlerImpl(this);

			base.setModel(this.m_model);

			((GridView) this.m_grid.MainView).OptionsCustomization.AllowSort = false;

			this.setContextMenu();
		}

		private void setContextMenu() 
		{
			ContextMenu oldMenu = this.ContextMenu;

			DotNetMenuBuilder ctxMenu = new DotNetMenuBuilder(this, this.m_handler);
			ContextMenu newMenu = ctxMenu.startContextMenu();
			// Each time the menu pops up, fixContextMenu recomputes which of its items are
			// enabled.
			newMenu.Popup += new EventHandler(fixContextMenu);
			DefaultMenus.buildLinksMenu(ctxMenu);
			this.ContextMenu = newMenu;

			// The replaced menu is disposed only after the new one is attached, so the control
			// never points at a disposed menu.
			if(oldMenu != null)
				oldMenu.Dispose();
		}

		private void fixContextMenu(System.Object source, System.EventArgs e) 
		{
			if(source is Menu)
				OpMenuItem.fixEnablement((Menu) source);
		}

		public virtual Item getItem() 
		{
			return this.m_model.getItem();
		}

		public virtual void setItem(Item value) 
		{
			int oldCount = this.m_model.getColumnCount();
			this.m_model.setItem(value);

			// just in case...changes to model to not guarantee that the 
			// table UI will be notified.
			base.setModel(this.m_model);

			base.fireStructureChanged();
		}

		public override void startSelection() 
		{
			this.m_selection.Clear();
		}

		public override void gatherSelection(object o) 
		{
			if(o is Link)
				this.m_selection.Add(o);
		}

		public override void endSelection() 
		{
		}

		public virtual Link[] getSelectedLinks() 
		{
			int selected = this.m_selection.Count;
			// With nothing gathered this yields an empty array, not null.
			Link[] links = new Link[selected];

			for(int i = 0; i < selected; i ++)
				links[i] = (Link) this.m_selection[i];

			return links;
		}

		public virtual void refresh() 
		{
			Item tmp = this.getItem();

			// need to call the set item method so we're guaranteed that 
			// all the widgetry gets updated.
			this.setItem(null);
			this.setItem(tmp);
		}

		protected override void Dispose(bool disposing) 
		{
			if(disposing) 
			{
				ContextMenu oldMenu = this.ContextMenu;
				// Detach the menu before disposing it so the control keeps no reference to a
				// disposed menu.
				this.ContextMenu = null;

				if(oldMenu != null)
					oldMenu.Dispose();
			}

			// Don't forget the super class.
			base.Dispose(disposing);
		}

		public override void handleDoubleClick() 
		{
			// A double-click does exactly what pressing Enter does.
			this.handleEnterPressed();
		}
	}

}
