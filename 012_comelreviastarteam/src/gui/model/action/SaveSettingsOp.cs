/*
 * Asks a source that offers filtered items to save its current filter. The operation is identified
 * by a fixed ID string and is enabled for any such source.
 */
using System;
using com.quavavio.starteam;

namespace com.elrevia.starteam.gui.model.action
{
    public class SaveSettingsOp : Operation
    {
        public SaveSettingsOp()
        {
        }

        public override String getID()
        {
            return "starteam.itemlist.savefilter";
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
                // A source whose filter is null still counts as enabled, but for it this call does
                // nothing.
                if (fltr != null)
                {
                    filteredItems.saveCurrentFilter();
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
