/*
 * An event whose source is an item ID boxed as a java.lang.Integer; getItemID unboxes it, and
 * ToString prints, for example, ItemIDEvent(42).
 */
using com.quavavio.starteam;
namespace com.quavavio.starteam
{
    public class ItemIDEvent : java.util.EventObject
    {
        
        internal ItemIDEvent(int id) : base(new java.lang.Integer(id))
        {
        }
        
        public virtual int getItemID()
        {
            return ((java.lang.Integer)getSource()).intValue();
        }
        
        public override string ToString()
        {
            return "ItemIDEvent(" + getItemID() + ")";
        }
    }
}
