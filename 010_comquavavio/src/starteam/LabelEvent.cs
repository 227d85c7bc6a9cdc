/*
 * Event whose source is a Label; getLabel casts the source back, and ToString quotes that label's
 * name.
 */
using com.ms.vjsharp.cor;
using java.util;

namespace com.quavavio.starteam
{
public class LabelEvent : java.util.EventObject
{
	[JavaFlags(0)]
	internal LabelEvent(Label label) : base(label)
	{
	}
	
	public virtual Label getLabel()
	{
		return (Label) getSource();
	}
	
	public override string ToString()
	{
		Label label = getLabel();
		return ("LabelEvent(\"" + label.getName()) + "\")";
	}
}
}
