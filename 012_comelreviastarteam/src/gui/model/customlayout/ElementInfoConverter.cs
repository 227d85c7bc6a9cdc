/*
 * Maps enumerated attribute words between the lowercase form that ElementInfo stores and a
 * capitalized form. getUtil hands out one lazily created instance, and the constructor is private.
 * needConversion tells which attribute descriptors hold such words. The two translation methods
 * are mirror-image chains of exact string comparisons that return the input unchanged when nothing
 * matches.
 */
using System;

using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;

namespace com.elrevia.starteam.gui.model.customlayout
{
	
	public class ElementInfoConverter
	{
		/// <summary>
		/// Creates the instance on the first call and reuses it afterwards. The converter has no
		/// fields, so which instance a caller receives makes no difference.
		/// </summary>
		public static ElementInfoConverter getUtil()
		{
			if (m_util == null)
				m_util = new ElementInfoConverter();
			return m_util;
		}
		
		/// <summary>
		/// Returns true for exactly the ten EnumAttribute descriptors built in ElementAttribute's
		/// static constructor and false for the text, number and other descriptors. The comparison
		/// is by reference, which matches ElementAttribute's identity Equals.
		/// </summary>
		public virtual bool needConversion(ElementInfo.ElementAttribute elementInfoAtt)
		{
			if (elementInfoAtt == ElementInfo.ElementAttribute.AUTO_MOVE || elementInfoAtt == ElementInfo.ElementAttribute.AUTO_SIZE || elementInfoAtt == ElementInfo.ElementAttribute.BORDER || elementInfoAtt == ElementInfo.ElementAttribute.H_ALIGN || elementInfoAtt == ElementInfo.ElementAttribute.MULTI_LINE || elementInfoAtt == ElementInfo.ElementAttribute.POSITION || elementInfoAtt == ElementInfo.ElementAttribute.SIZABLE || elementInfoAtt == ElementInfo.ElementAttribute.SORT || elementInfoAtt == ElementInfo.ElementAttribute.TEXT_ALIGN || elementInfoAtt == ElementInfo.ElementAttribute.V_ALIGN)
				return true;
			return false;
		}
		
		[com.ms.vjsharp.cor.JavaFlags(0)]
		private ElementInfoConverter()
		{
		}
		
		/// <summary>
		/// Null in gives null out. Only these exact lowercase words are capitalized, and any other
		/// text comes back as it is. Example: "etched" gives "Etched", while "ETCHED" or "Above" is
		/// returned unchanged.
		/// </summary>
		public virtual string toLayoutAttribute(string elementInfoValue)
		{
			if (elementInfoValue == null)
				return null;
			if (com.ms.vjsharp.lang.StringImpl.equals(elementInfoValue, (System.Object) "above"))
				return "Above";
			if (com.ms.vjsharp.lang.StringImpl.equals(elementInfoValue, (System.Object) "below"))
				return "Below";
			if (com.ms.vjsharp.lang.StringImpl.equals(elementInfoValue, (System.Object) "left"))
				return "Left";
			if (com.ms.vjsharp.lang.StringImpl.equals(elementInfoValue, (System.Object) "right"))
				return "Right";
			if (com.ms.vjsharp.lang.StringImpl.equals(elementInfoValue, (System.Object) "yes"))
				return "Yes";
			if (com.ms.vjsharp.lang.StringImpl.equals(elementInfoValue, (System.Object) "no"))
				return "No";
			if (com.ms.vjsharp.lang.StringImpl.equals(elementInfoValue, (System.Object) "none"))
				return "None";
			if (com.ms.vjsharp.lang.StringImpl.equals(elementInfoValue, (System.Object) "horizontal"))
				return "Horizontal";
			if (com.ms.vjsharp.lang.StringImpl.equals(elementInfoValue, (System.Object) "vertical"))
				return "Vertical";
			if (com.ms.vjsharp.lang.StringImpl.equals(elementInfoValue, (System.Object) "both"))
				return "Both";
			if (com.ms.vjsharp.lang.StringImpl.equals(elementInfoValue, (System.Object) "middle"))
				return "Middle";
			if (com.ms.vjsharp.lang.StringImpl.equals(elementInfoValue, (System.Object) "bottom"))
				return "Bottom";
			if (com.ms.vjsharp.lang.StringImpl.equals(elementInfoValue, (System.Object) "center"))
				return "Center";
			if (com.ms.vjsharp.lang.StringImpl.equals(elementInfoValue, (System.Object) "solid"))
				return "Solid";
			if (com.ms.vjsharp.lang.StringImpl.equals(elementInfoValue, (System.Object) "etched"))
				return "Etched";
			if (com.ms.vjsharp.lang.StringImpl.equals(elementInfoValue, (System.Object) "top"))
				return "Top";
			if (com.ms.vjsharp.lang.StringImpl.equals(elementInfoValue, (System.Object) "date"))
				return "Date";
			if (com.ms.vjsharp.lang.StringImpl.equals(elementInfoValue, (System.Object) "time"))
				return "Time";
			return elementInfoValue;
		}
		
		/// <summary>
		/// The inverse of toLayoutAttribute over the same words: "Etched" gives "etched", and
		/// "ETCHED" passes through. A round trip starting from one of the listed lowercase words
		/// returns the original, but a round trip from other text need not, since "Above" goes out
		/// unchanged and comes back as "above".
		/// </summary>
		public virtual string toElementInfo(string attValue)
		{
			if (attValue == null)
				return null;
			if (com.ms.vjsharp.lang.StringImpl.equals(attValue, (System.Object) "Above"))
				return "above";
			if (com.ms.vjsharp.lang.StringImpl.equals(attValue, (System.Object) "Below"))
				return "below";
			if (com.ms.vjsharp.lang.StringImpl.equals(attValue, (System.Object) "Left"))
				return "left";
			if (com.ms.vjsharp.lang.StringImpl.equals(attValue, (System.Object) "Right"))
				return "right";
			if (com.ms.vjsharp.lang.StringImpl.equals(attValue, (System.Object) "Yes"))
				return "yes";
			if (com.ms.vjsharp.lang.StringImpl.equals(attValue, (System.Object) "No"))
				return "no";
			if (com.ms.vjsharp.lang.StringImpl.equals(attValue, (System.Object) "None"))
				return "none";
			if (com.ms.vjsharp.lang.StringImpl.equals(attValue, (System.Object) "Horizontal"))
				return "horizontal";
			if (com.ms.vjsharp.lang.StringImpl.equals(attValue, (System.Object) "Vertical"))
				return "vertical";
			if (com.ms.vjsharp.lang.StringImpl.equals(attValue, (System.Object) "Both"))
				return "both";
			if (com.ms.vjsharp.lang.StringImpl.equals(attValue, (System.Object) "Middle"))
				return "middle";
			if (com.ms.vjsharp.lang.StringImpl.equals(attValue, (System.Object) "Bottom"))
				return "bottom";
			if (com.ms.vjsharp.lang.StringImpl.equals(attValue, (System.Object) "Center"))
				return "center";
			if (com.ms.vjsharp.lang.StringImpl.equals(attValue, (System.Object) "Solid"))
				return "solid";
			if (com.ms.vjsharp.lang.StringImpl.equals(attValue, (System.Object) "Etched"))
				return "etched";
			if (com.ms.vjsharp.lang.StringImpl.equals(attValue, (System.Object) "Top"))
				return "top";
			if (com.ms.vjsharp.lang.StringImpl.equals(attValue, (System.Object) "Date"))
				return "date";
			if (com.ms.vjsharp.lang.StringImpl.equals(attValue, (System.Object) "Time"))
				return "time";
			return attValue;
		}
		
		/// <summary>
		/// The shared instance, null until getUtil is first called.
		/// </summary>
		private static ElementInfoConverter m_util=null;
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
