/*
 * Opens the item properties dialog for the item at the child end of one selected link. A pinned
 * endpoint is resolved by scanning the view's history of that item for the revision whose object
 * ID and revision number both match. An unpinned one is fetched from the view as the current item.
 * The item goes to DialogUtils.editItems in a one-item collection together with the pinned flag.
 */
using com.quavavio.starteam;

namespace com.elrevia.starteam.gui.model.action
{
    public class LinkItemPropertiesOp : BulkLinkOperation
    {
        public LinkItemPropertiesOp()
        {
        }

        public override bool isEnabled(ILinkContainer container, ErrorHandler h)
        {
            if(container == null)
                return false;

            Link[] links = container.getSelectedLinks();
            if(links == null)   return false;
            // A null container or null selection disables the action, and so does a selection of
            // zero links or of several.
            return links.Length == 1;
        }

        public override bool actionStarted(ILinkContainer container, Link[] links, ErrorHandler h)
        {
            return true;
        }

        public override void actionEnded(ILinkContainer container, PostItemsOpEvent @event, ErrorHandler h)
        {
            container.refresh();
        }

        public override int doLinksAction(ILinkContainer container, Link[] selected, ErrorHandler h)
        {
            // Returns 1 for any selection other than exactly one link.
            if( selected.Length != 1)
                return 1;

            Link link = selected[0];
            LinkEndpoint ep = link.getChildEndpoint();
            Item it = null;
            bool pinned = false;
            if(ep.isPinned())
            {
                pinned = true;
                Item[] revisions = link.getView().getHistoryForItemID(ep.getItemID(), ep.getType());
                for(int i = 0; i < revisions.Length; i++)
                {
                    if(ep.getObjectID() == revisions[i].getObjectID() && 
                            ep.getRevisionNumber() == revisions[i].getRevisionNumber())
                    {
                        it = revisions[i];
                        // Pushing i to the end stops the scan at the first match.
                        i = revisions.Length;
                    }
                }
            }
            else
            {
                it = link.getView().getDisembodiedItem(ep.getItemID(), ep.getType());
            }

            // If no history revision matches, no dialog opens and the result is still 0.
            if(it != null)
            {
                ItemCollection cloned = new ItemCollection();
                cloned.add(it);
                DialogUtils.editItems(container, cloned, 0, pinned);
            }
            return 0;
        }

        public override string getID()
        {
            return "starteam.link.itemprops";
        }
    }
}
