/*
 * Table that shows the properties of one item through an ItemDetailsTableModel, with column
 * sorting turned off. Changing the item fires a data change, while changing the property set fires
 * a structure change. The selection hooks are empty, so this table reports no selection.
 */
using System;
using com.elrevia.starteam.gui.model;

namespace com.elrevia.starteam.gui
{
    public class DetailsComponent
        : Table
    {
        private ItemDetailsTableModel m_model;

        public DetailsComponent()
        {
            m_model = new ItemDetailsTableModel();

            // The model is installed before the grid view is configured, and sorting is disabled
            // so rows keep the model's order.
            setModel(m_model);
            ((DevExpress.XtraGrid.Views.Grid.GridView)m_grid.MainView).OptionsCustomization.AllowSort = false;
        }

        public virtual com.quavavio.starteam.Item getItem()
        {
            return m_model.getItem();
        }

        public virtual void setItem(com.quavavio.starteam.Item value)
        {
            m_model.setItem(value);
            fireDataChanged();
        }

        public virtual com.quavavio.starteam.Property[] getProperties()
        {
            return m_model.getProperties();
        }

        public virtual void setProperties(com.quavavio.starteam.Property[] value)
        {
            m_model.setProperties(value);
            // A new property set counts as a structure change, not just a data change.
            fireStructureChanged();
        }

        /// <summary>
        /// Empty overrides, so any selection made in this table is ignored.
        /// </summary>
        public override void startSelection()
        {

        }

        public override void gatherSelection(Object o)
        {

        }

        public override void endSelection()
        {

        }
    }
}
