/*
 * Lets the user choose which fields a filtered item list shows. It loads the source's filter into
 * a chooser dialog and, on OK, writes the choice back into that same filter and tells the source
 * it changed.
 */
using System;
using com.quavavio.starteam;
using System.Windows.Forms;

namespace com.elrevia.starteam.gui.model.action
{
    public class ShowFieldsOp : Operation
    {
        public override String getID()
        {
            return "starteam.itemlist.showfields";
        }

        public override void performAction(Object source, ErrorHandler handler)
        {
            if (source == null)
            {
                return;
            }
            if (source is IFilteredItems)
            {
                IFilteredItems filteredItems = (IFilteredItems)source;
                Filter fltr = filteredItems.getFilter();
                if (fltr != null)
                {
                    PropertyChooserComponent comp = new PropertyChooserComponent();
                    comp.setFilter(fltr);
                    // On cancel the filter is left as it was and no change is announced. On OK the
                    // filter is updated first and filterChanged is called after, so the source
                    // sees the new choice.
                    if (DialogUtils.showOKCancel(comp, source, comp.getTitle()))
                    {
                        comp.updateFilter(fltr);
                        filteredItems.filterChanged();
                    }
                }
            }
        }

        public override bool isEnabled(Object source, ErrorHandler handler)
        {
            if (source == null)
            {
                return false;
            }
            return source is IFilteredItems;
        }
    }
}
