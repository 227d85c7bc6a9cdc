using com.ms.vjsharp.lang;

namespace com.elrevia.starteam.gui.model.customlayout
{	
	/// <summary> This is just a helper to add the <code>required</code> attribute to an <code>ElementAttribute</code> when they
	/// are listed in the <code>AttributeDictionary.</code>
	/// </summary>
	/// <seealso cref="AttributeDictionary">
	/// </seealso>
	/// <seealso cref="ElementInfo.ElementAttribute">
	/// </seealso>
	public class ElementAttributeInfo
	{
		/// <summary>
		/// Pairs an attribute with whether the element must carry it.
		/// </summary>
		public ElementInfo.ElementAttribute m_attrib;
		
		public bool m_required;
		
		public ElementAttributeInfo(ElementInfo.ElementAttribute attrib, bool required)
		{
			m_attrib = attrib;
			m_required = required;
		}
		
		public virtual ElementInfo.ElementAttribute getAttrib()
		{
			return m_attrib;
		}
		
		public virtual bool isRequired()
		{
			return m_required;
		}
		
		public virtual object MemberwiseClone()
		{
			com.ms.vjsharp.lang.ObjectImpl.clone((object)this);
			return base.MemberwiseClone();
		}

		public override string ToString()
			=> com.ms.vjsharp.lang.ObjectImpl.jloToString((object)this);

	}
}
