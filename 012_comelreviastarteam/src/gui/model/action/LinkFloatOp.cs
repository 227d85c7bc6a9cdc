/*
 * Unpins the source (parent) end, the target (child) end, or both ends of every selected link, as
 * chosen by the two constructor flags. Each changed link is saved with update, and the container
 * is refreshed afterwards.
 */
using com.quavavio.starteam;

namespace com.elrevia.starteam.gui.model.action
{
    public class LinkFloatOp : BulkLinkOperation
    {
        private bool m_floatSource = false;
        private bool m_floatTarget = false;
        /// <summary>
        /// Private, so every instance carries explicit flags.
        /// </summary>
        private LinkFloatOp()
        {
        }

        public LinkFloatOp(bool floatSource, bool floatTarget)
        {
            m_floatSource = floatSource;
            m_floatTarget = floatTarget;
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
            	if(m_floatSource) link.unpinParent();
            	if(m_floatTarget) link.unpinChild();
            	// update is skipped when neither flag is set, so no link is written.
            	if(m_floatSource || m_floatTarget)	link.update();
            }
            return 0;
        }

        public override string getID()
        {
        	if(m_floatSource)
        	{
        		if(m_floatTarget)
        			return "starteam.link.floatboth";
        		else
        			return "starteam.link.floatsource";
        	}
        	// Both flags false also reaches this line and reports the float-target ID.
        	return "starteam.link.floattarget";
        }
    }
}
