/*
 * Displays the history of one item in a grid-backed Table, with the rows supplied by an
 * ItemHistoryTableModel that holds the current item. setItem hands the new item to that model,
 * rebinds it and rebuilds the context menu, because the menu's actions are chosen by the item's
 * type. Selection is rebuilt from scratch on each pass: startSelection empties the collection,
 * gatherSelection adds each selected Item, and getSelectedItems returns whatever was gathered.
 * Change notifications from outside only make the table refetch its data.
 */
using System;
using System.Windows.Forms;
using com.elrevia.starteam.gui.model;
using com.quavavio.starteam;

namespace com.elrevia.starteam.gui
{
    /// <summary>
    /// This component wraps all of the required functionality to
    /// display Item history in a Table component.
    /// </summary>
    /// <seealso cref="Table"/>
    public class HistoryComponent : Table, IItemHistory
    {
        /// <summary>
        /// Sorting is turned off on the grid view, so rows stay in the order the history model
        /// supplies them.
        /// </summary>
        public HistoryComponent()
            : base()
        {
            m_handler = new ErrorHandlerImpl(this);

            // The model has no item yet at this point, so the menu built on the next line gets a
            // null type.
            setModel(m_model);
            ((DevExpress.XtraGrid.Views.Grid.GridView)this.m_grid.MainView).OptionsCustomization.AllowSort = false;
            this.setContextMenu();
        }

        /// <summary>
        /// The new menu is assigned before the old one is disposed, so the control never holds a
        /// disposed menu.
        /// </summary>
        private void setContextMenu()
        {
            ContextMenu oldMenu = this.ContextMenu;

            com.quavavio.starteam.Type type = this.getType();

            DotNetMenuBuilder handler = new DotNetMenuBuilder(this, m_handler);
            ContextMenu menu = handler.startContextMenu();
            // Each time the menu opens, the enabled state of its entries is recomputed for the
            // current selection.
            menu.Popup += new System.EventHandler(this.fixContextMenu);

            com.elrevia.starteam.gui.model.action.DefaultMenus.buildHistoryMenu(handler, type);

            this.ContextMenu = menu;

            if (oldMenu != null)
            {
                oldMenu.Dispose();
            }
        }

        private void fixContextMenu(System.Object source, EventArgs e)
        {
            if (source is System.Windows.Forms.Menu)
                OpMenuItem.fixEnablement((System.Windows.Forms.Menu)source);
        }

        /// <summary>
        /// Returns null until an item has been set, and the history menu is then built with no
        /// type.
        /// </summary>
        private com.quavavio.starteam.Type getType()
        {
            Item partialItem = m_model.getItem();
            if (partialItem == null)
            {
                return null;
            }
            else
            {
                return partialItem.getType();
            }
        }

        public virtual com.quavavio.starteam.Type getItemType()
        {
            return this.getType();
        }

        public virtual Item getItem()
        {
            return m_model.getItem();
        }

        /// <summary>
        /// The model takes the new item first, and then the model is bound again so the table picks
        /// up the new rows. The menu is rebuilt because the item's type can differ, and observers
        /// are told that the table's structure has changed.
        /// </summary>
        public virtual void setItem(Item value)
        {
            int oldColumns = m_model.getColumnCount();
            m_model.setItem(value);
            this.setModel(m_model);

            // set context menu stuff.
            this.setContextMenu();

            this.fireStructureChanged();
        }

        public virtual Items getAllItems()
        {
            // Each call wraps the history in a new ItemCollection, so changes to the returned list
            // do not touch the model.
            return new ItemCollection(m_model.getHistory());
        }

        public virtual Items getItemHistory()
        {
            return new ItemCollection(m_model.getHistory());
        }

        public virtual Item getSourceItem()
        {
            return this.getItem();
        }

        public virtual Items getSelectedItems()
        {
            return m_selection;
        }

        public virtual void dataChanged()
        {
            this.fireDataChanged();
            this.Refresh();
        }

        public override void startSelection()
        {
            m_selection = new ItemCollection();
        }

        public override void gatherSelection(System.Object o)
        {
            // Rows that are not Items are skipped, so the gathered selection holds only Items.
            if (o is Item)
            {
                Item item = ((Item)(o));
                if (item != null)
                {
                    m_selection.add(item);
                }
            }
        }

        public override void endSelection()
        {
        }

        private ItemHistoryTableModel m_model = new ItemHistoryTableModel();

        private ItemCollection m_selection = new ItemCollection();

        private com.elrevia.starteam.gui.model.ErrorHandler m_handler = null;

        public virtual void itemsAdded(Items items)
        {
            this.fireDataChanged();
        }

        public virtual void itemsRemoved(Items items)
        {
            this.fireDataChanged();
        }

        public virtual void refreshProperties(Items items)
        {
            this.fireDataChanged();
        }

        public virtual bool getAllowsMultiSelect()
        {
            return true;
        }
        /// <summary>
        /// Adds to the current selection without clearing it. A null or empty list leaves the
        /// selection alone and skips BeginSelection and EndSelection.
        /// </summary>
        public virtual void selectItems(Items items)
        {
            if ((items != null) && (items.size() > 0))
            {
                this.BeginSelection();
                int selItems = items.size();
                for (int x = 0; x < selItems; ++x)
                {
                    this.selectObject(items.getAt(x));
                }
                this.EndSelection();
            }
        }

        /// <summary>
        /// Unlike selectItems, this clears the selection first, so a null or empty list empties it.
        /// </summary>
        public virtual void setSelectedItems(Items items)
        {
            this.BeginSelection();
            this.clearSelection();
            if ((items != null) && (items.size() > 0))
            {
                int selItems = items.size();
                for (int x = 0; x < selItems; ++x)
                {
                    this.selectObject(items.getAt(x));
                }
            }
            this.EndSelection();
        }

        /// <summary>
        /// This disposes of the ContextMenu of this control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                ContextMenu menu = this.ContextMenu;
                if (menu != null)
                {
                    menu.Dispose();
                }
                this.ContextMenu = null;
            }
            base.Dispose(disposing);
        }

        public override void handleDoubleClick()
        {
            this.handleEnterPressed();
        }

    }
}
