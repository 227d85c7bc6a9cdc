/*
 * Edits how a filtered item list sorts and groups its items. The dialog is set up from the
 * filter's type and its current group-sort info. On OK the chosen info replaces the filter's own
 * before the source is told that the filter changed.
 */
using System;
using com.quavavio.starteam;
using System.Windows.Forms;

namespace com.elrevia.starteam.gui.model.action
{
    public class SortAndGroupOp : Operation
    {
        public SortAndGroupOp()
        {
        }

        public override String getID()
        {
            return "starteam.itemlist.sortandgroup";
        }

        public override void performAction(Object source, ErrorHandler handler)
        {
            if (source == null)
            {
                return;
            }

            if (source is IFilteredItems)
            {
                IFilteredItems items = (IFilteredItems)source;
                Filter fltr = items.getFilter();
                if (fltr != null)
                {
                    SortAndGroupComponent comp = new SortAndGroupComponent();
                    comp.initFromType(fltr.getType());
                    comp.setSelectedInfo(fltr.getGroupSortInfo());
                    // Cancel leaves the filter untouched and skips filterChanged. The source is
                    // notified only after the new info is stored in the filter.
                    if (DialogUtils.showOKCancel(comp, source, comp.getDialogTitle()))
                    {
                        fltr.setGroupSortInfo(comp.getSelectedInfo());
                        items.filterChanged();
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
