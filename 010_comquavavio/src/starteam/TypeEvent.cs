/*
 * Wraps a Type as the event's source, so getType casts that source back and ToString shows the
 * type's display name.
 */
namespace com.quavavio.starteam
{
	
	/**
	 * A notification of events of interest to TypeListeners.
	 **/
	public class TypeEvent : java.util.EventObject
	{
		[com.ms.vjsharp.cor.JavaFlags(0)]
		
		internal TypeEvent(Type type):base((System.Object) type)
		{
		}
		
		public virtual Type getType()
		{
			return (Type) getSource();
		}
		
		public override System.String ToString()
		{
			return "TypeEvent(\"" + getType().getDisplayName() + "\")";
		}
	}
}
