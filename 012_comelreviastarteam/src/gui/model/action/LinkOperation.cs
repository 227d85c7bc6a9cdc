/*
 * Adapts the generic Operation contract, which passes an untyped context, to link actions. A
 * context that is not an ILinkContainer is disabled and ignored, and performAction also returns
 * early on an empty selection before calling performLinksAction.
 */
using com.quavavio.starteam;

namespace com.elrevia.starteam.gui.model.action
{
    public abstract class LinkOperation : Operation
    {
        public abstract void performLinksAction(ILinkContainer container, ErrorHandler h);

        public abstract bool isEnabled(ILinkContainer container, ErrorHandler h);

        public abstract override string getID();

        public LinkOperation() { }

        public override bool isEnabled(object context, ErrorHandler h)
        {
            if(context is ILinkContainer)
                return isEnabled((ILinkContainer) context, h);

            return false;
        }

        public override void performAction(object context, ErrorHandler h)
        {
            if( context is ILinkContainer)
            {
                ILinkContainer container = (ILinkContainer) context;
                if(container.getSelectedLinks().Length == 0)    return;
                performLinksAction(container, h);
            }
        }

        public virtual Item getTip(View view, LinkEndpoint point)
        {
            Item[] items = view.getHistoryForItemID(point.getItemID(), point.getType());
            // The first history element is taken as the tip; an empty history array makes this
            // index throw.
            return items[0];
        }
    }
}
