/*
 * Supplies combo choices for a property from the catalog of the item's type: getAllPossibleValues
 * returns the catalog IDs, and getValueDisplay turns each ID into a display name. Both overrides
 * dereference the item, so it must be set, through a constructor or setItem, before the base
 * class's init or restrictValues runs.
 */
namespace com.elrevia.starteam.gui.model
{
	
	using System;
	public class BasicPropertyEditorModel:ComboPropertyEditorModel
	{
		private const System.String EMPTY_STRING = "";
		
		private com.quavavio.starteam.Property m_prop;
		private com.quavavio.starteam.Item m_item;
		
		public BasicPropertyEditorModel():base()
		{
		}
		
		public BasicPropertyEditorModel(com.quavavio.starteam.Item item, com.quavavio.starteam.Property prop, int initialValue):base(initialValue, false)
		{
			m_prop = prop;
			m_item = item;
		}
		
		public BasicPropertyEditorModel(com.quavavio.starteam.Item item, com.quavavio.starteam.Property prop, int initialValue, bool sort):base(initialValue, sort)
		{
			m_prop = prop;
			m_item = item;
		}
		
		public virtual void  setItem(com.quavavio.starteam.Item item)
		{
			m_item = item;
		}
		
		public virtual void  setProperty(com.quavavio.starteam.Property prop)
		{
			m_prop = prop;
		}
		
		public virtual com.quavavio.starteam.Property getProperty()
		{
			return m_prop;
		}
		
		public virtual com.quavavio.starteam.Item getItem()
		{
			return m_item;
		}
		
		public override int[] getAllPossibleValues()
		{
			com.quavavio.starteam.Catalog catalog = m_item.getType().getCatalog();
			return catalog.getAllIDs();
		}
		
		public override System.String getValueDisplay(int value)
		{
			return SDKDisplayNames.getFromCatalog(value, m_item.getType(), false);
		}
	}
}
