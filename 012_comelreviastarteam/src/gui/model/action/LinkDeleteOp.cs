/*
 * Deletes the links selected in a link container, asking the user first when the workspace
 * confirm-delete option is on. isEnabled requires a non-empty selection whose first link's view is
 * writable. actionStarted reads the client options and shows an OK/Cancel warning, doLinksAction
 * deletes each link in turn, and actionEnded refreshes the container so the removed links
 * disappear.
 */
using com.quavavio.starteam;

namespace com.elrevia.starteam.gui.model.action
{
    public class LinkDeleteOp : BulkLinkOperation
    {
        public LinkDeleteOp()
        {
        }

        public override bool isEnabled(ILinkContainer container, ErrorHandler h)
        {
            bool rv = true;
            Link[] links = container.getSelectedLinks();
            if (links.Length > 0)
            {
                View view = links[0].getView();
                // Only the first selected link's view is checked for read-only.
                return view.isReadOnly() ? false : rv;
            }
            return false;
        }

        public override bool actionStarted(ILinkContainer container, Link[] links, ErrorHandler h)
        {
            if (links.Length > 0)
            {
                bool proceed = true;
                try {
                    StarTeamClientOptions opts = StarTeamClientOptions.getDefault();
                    opts.reloadIfNeeded();
                    proceed = opts.getWorkspaceConfirmDelete();
                }
                catch (java.io.IOException)
                {
                    // If the options cannot be read, the prompt is still shown rather than
                    // skipped.
                    proceed = true;
                }
                // When the workspace option turns confirmation off, the links are deleted
                // without a prompt.
                if (proceed)
                {
                    return UserInput.okCancelWarn(h, Res.getString(ResIDs.DELETE_SELECTED_LINK_CONFIRM_MSG));
                }
                return true;
            }
            // An empty selection returns false here, so nothing is confirmed.
            return false;
        }

        public override void actionEnded(ILinkContainer container, PostItemsOpEvent @event, ErrorHandler h)
        {
            container.refresh();
        }

        public override int doLinksAction(ILinkContainer container, Link[] selected, ErrorHandler h)
        {
            for (int i = 0; i < selected.Length; i++)
            {
                // Links are deleted in selection order; an exception from one delete ends the loop
                // with the earlier links already gone.
                selected[i].delete();
            }
            return 0;
        }

        public override string getID()
        {
            return "starteam.link.delete";
        }
    }
}
