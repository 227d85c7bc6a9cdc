/*
 * Shows the link properties dialog for a single selected link and writes the edits back when the
 * user confirms. doLinksAction returns 1 when the selection is not exactly one link and 0 after a
 * successful update. It returns 2 both when the update fails and when the dialog is cancelled.
 */
using com.quavavio.starteam;

namespace com.elrevia.starteam.gui.model.action
{
    public class LinkPropertiesOp : BulkLinkOperation
    {
        public LinkPropertiesOp()
        {
        }

        public override bool isEnabled(ILinkContainer container, ErrorHandler h)
        {
            if(container == null)
                return false;

            Link[] links = container.getSelectedLinks();
            if(links == null)   return false;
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
            if( selected.Length != 1)
                return 1;

            Link link = selected[0];
            LinkPropertiesComponent lpc = new LinkPropertiesComponent();
            lpc.setLink(link);
            // The last argument is true only when the component reports that the link is not
            // read-only.
            if( DialogUtils.showOKCancel(lpc, container, lpc.getDialogTitle(), !lpc.isReadOnly()) )
            {
                if( lpc.updateLink() )
                {
                    // The container is refreshed here after a successful update, and actionEnded
                    // refreshes it once more.
                    container.refresh();
                    return 0;
                }
                else
                {
                    return 2;   // Problem updating
                }
            }
            else
            {
                return 2;           // Action cancelled
            }
        }

        public override string getID()
        {
            return "starteam.link.props";
        }
    }
}
