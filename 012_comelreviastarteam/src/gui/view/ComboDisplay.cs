/*
 * Wraps any object for a combo box: getObject hands the object back, and ToString supplies the
 * text that is shown.
 */
using System;
namespace com.elrevia.starteam.gui.view
{
	
	using com.quavavio.starteam;
	
	public class ComboDisplay
	{
		private const System.String EMPTY = "";
		private System.Object m_object;
		
		public ComboDisplay(System.Object object_Renamed)
		{
			m_object = null;
			m_object = object_Renamed;
		}
		
		public virtual System.Object getObject()
		{
			return m_object;
		}
		
		public override System.String ToString()
		{
			if (m_object != null)
			{
				// Promotion states and labels show their name, properties show their display name,
				// other objects use ToString, and a null object shows as an empty string.
				if (m_object is com.quavavio.starteam.PromotionState)
					return ((com.quavavio.starteam.PromotionState) m_object).getName();
				else if (m_object is com.quavavio.starteam.Label)
					return ((com.quavavio.starteam.Label) m_object).getName();
				else if (m_object is com.quavavio.starteam.Property)
					return ((com.quavavio.starteam.Property) m_object).getDisplayName();
				else
					return m_object.ToString();
			}
			else
				return "";
		}
	}
}
