/*
 * Pins the source (parent) end, the target (child) end, or both ends of each selected link to the
 * revision that getTip returns for that endpoint's item, as the constructor flags choose. Each
 * changed link is then saved with update, and the container is refreshed after the whole
 * operation.
 */
using com.quavavio.starteam;

namespace com.elrevia.starteam.gui.model.action
{
    public class LinkPinOp : BulkLinkOperation
    {
        private bool m_pinSource = false;
        private bool m_pinTarget = false;
        private LinkPinOp()
        {
        }

        public LinkPinOp(bool pinSource, bool pinTarget)
        {
            m_pinSource = pinSource;
            m_pinTarget = pinTarget;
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
            for (int i = 0; i < selected.Length; i++)
            {
            	Link link = selected[i];
            	Item tip = null;
            	if(m_pinSource)
            	{
            	    // getTip reads the endpoint item's history from the link's view, one lookup
            	    // for each end being pinned.
            	    tip = getTip(link.getView(), link.getParentEndpoint());
            		link.pinParent(tip);
            	}
            	if(m_pinTarget)
            	{
            	    tip = getTip(link.getView(), link.getChildEndpoint());
            		link.pinChild(tip);
            	}
            	// With both flags false, nothing is pinned or saved.
            	if(m_pinSource || m_pinTarget)	link.update();
            }
            return 0;
        }

        public override string getID()
        {
        	if(m_pinSource)
        	{
        		if(m_pinTarget)
        			return "starteam.link.pinboth";
        		else
        			return "starteam.link.pinsource";
        	}
        	// Both flags false also returns the pin-target ID.
        	return "starteam.link.pintarget";
        }
    }
}
