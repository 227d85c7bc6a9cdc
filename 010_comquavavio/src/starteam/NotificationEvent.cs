/*
 * Event whose source is an Item; getItem casts it back, and ToString formats through
 * ItemEvent.toString.
 */
using com.ms.vjsharp.cor;
using com.quavavio.starteam;

namespace com.quavavio.starteam
{
public class NotificationEvent : java.util.EventObject
{
	[JavaFlags(0)]
	internal NotificationEvent(Item item) : base(item)
	{
	}
	
	public virtual Item getItem()
	{
		return (Item) getSource();
	}
	
	public override string ToString()
	{
		return ItemEvent.toString("NotificationEvent", getItem());
	}
}
}
