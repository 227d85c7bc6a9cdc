/*
 * Static entry point that forwards to ElementInfo.create. Callers get the same choice of class by
 * type: the property list and image types get subclass instances, and every other type gets a
 * plain ElementInfo.
 */
using System;
using com.ms.vjsharp.cor;

using com.quavavio.starteam;

namespace com.elrevia.starteam.gui.model.customlayout
{	
	
	public class ElementInfoFactory
	{
		public static ElementInfo create(ElementInfo.ElementType type)
		{
			return ElementInfo.create(type);
		}
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;"), com.ms.vjsharp.cor.JavaFlags(4227076)]
		public virtual System.Object MemberwiseClone()
		{
			com.ms.vjsharp.lang.ObjectImpl.clone((System.Object) this);
			return base.MemberwiseClone();
		}

		public override string ToString()
			=> com.ms.vjsharp.lang.ObjectImpl.jloToString((object)this);
	}
}
