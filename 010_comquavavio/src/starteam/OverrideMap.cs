using System;
namespace com.quavavio.starteam
{
	
	/// <summary> This class is used internally to map an object ID to an
	/// OverrideProperties object.
	/// </summary>
	[com.ms.vjsharp.cor.JavaFlags(32)]
	internal class OverrideMap
	{
		/// <returns> whether or not this property is overridden. 
		/// </returns>
		/// <param name="id">
		/// ID of property to check. 
		/// </param>
		public virtual bool getHasPathOverride(int id)
		{
			OverrideProperties op = getOverrideProperties(id);
			// An ID with no entry reports no override rather than failing.
			return (op != null && op.getHasPathOverride());
		}
		
		/// <returns> the override property for the specified id.
		/// </returns>
		/// <param name="id">
		/// ID of downloaded file
		/// </param>
		public virtual System.String getPathOverride(int id)
		{
			OverrideProperties op = getOverrideProperties(id);
			
			if (op != null)
				return op.getPathOverride();
			
			return null;
		}
		
		/// <returns> nothing.
		/// </returns>
		/// <param name="id">
		/// id of the downloaded item
		/// </param>
		/// <param name="strPath">
		/// path to set the file associated with the id to
		/// </param>
        [com.ms.vjsharp.cor.JavaFlags(0)]

		internal virtual void  setPathOverride(int id, System.String strPath)
		{
			// The setters create an entry on first use, so each set call adds the ID to the map if
			// missing.
			OverrideProperties op = getOverrideProperties(id, true);
			op.setPathOverride(strPath);
		}
		
		/// <returns> nothing.
		/// </returns>
		/// <param name="id">
		/// whose overriden to set.
		/// </param>
		/// <param name="bEnabled">
		/// enable(true)/disable(false)
		/// </param>
        [com.ms.vjsharp.cor.JavaFlags(0)]

		internal virtual void  setPathOverrideEnabled(int id, bool bEnabled)
		{
			OverrideProperties op = getOverrideProperties(id, true);
			op.setPathOverrideEnabled(bEnabled);
		}
		
		/// <returns> whether or not this eol property is OverrideProperties
		/// </returns>
		/// <param name="id">
		/// id of the eol type
		/// </param>
		public virtual bool getHasEOLOverride(int id)
		{
			OverrideProperties op = getOverrideProperties(id);
			return (op != null && op.getHasEOLOverride());
		}
		
		/// <returns> string value of the eol type
		/// </returns>
		/// <param name="id">
		/// id of the eol type
		/// </param>
		public virtual System.String getEOLOverride(int id)
		{
			OverrideProperties op = getOverrideProperties(id);
			
			if (op != null)
				return op.getEOLOverride();
			
			return null;
		}
		
		/// <returns> nothing
		/// </returns>
		/// <param name="id">
		/// id of eol type
		/// </param>
		/// <param name="eol">
		/// string value of eol type
		/// </param>
        [com.ms.vjsharp.cor.JavaFlags(0)]

		internal virtual void  setEOLOverride(int id, System.String eol)
		{
			OverrideProperties op = getOverrideProperties(id, true);
			op.setEOLOverride(eol);
		}
		
		/// <returns> nothing
		/// </returns>
		/// <param name="id">
		/// id for eol property
		/// </param>
		/// <param name="bEnabled">
		/// enable(true)/disable(false)
		/// </param>
        [com.ms.vjsharp.cor.JavaFlags(0)]

		internal virtual void  setEOLOverrideEnabled(int id, bool bEnabled)
		{
			OverrideProperties op = getOverrideProperties(id, true);
			op.setEOLOverrideEnabled(bEnabled);
		}
		
		/// <returns> whether or not this case sensitivity property is overridden
		/// </returns>
		/// <param name="id">
		/// id of file
		/// </param>
		public virtual bool getHasCaseSensitivityOverride(int id)
		{
			OverrideProperties op = getOverrideProperties(id);
			return (op != null && op.getHasCaseSensitivityOverride());
		}
		
		/// <returns> value of case sensitivity of this property, or null if there is none
		/// </returns>
		/// <param name="id">
		/// id of file
		/// </param>
		public virtual java.lang.Boolean getCaseSensitivityOverride(int id)
		{
			OverrideProperties op = getOverrideProperties(id);
			
			// Null means either no entry for the ID or no case-sensitivity value stored in it.
			if (op != null)
				return op.getCaseSensitivityOverride();
			
			return null;
		}
		
		/// <returns> nothing
		/// </returns>
		/// <param name="id">
		/// id of file to override properties of
		/// </param>
		/// <param name="bVisible">
		/// true, to show file, false, to not show the file
		/// </param>
        [com.ms.vjsharp.cor.JavaFlags(0)]

		internal virtual void  setVisibleOverride(int id, bool bVisible)
		{
			OverrideProperties op = getOverrideProperties(id, true);
			op.setVisibleOverride(bVisible);
		}
		
		/// <returns> nothing
		/// </returns>
		/// <param name="id">
		/// id of property to override
		/// </param>
		/// <param name="bCaseSensitive">
		/// true, to be case sensitive, false to be
		/// case insensitive
		/// </param>
        [com.ms.vjsharp.cor.JavaFlags(0)]

		internal virtual void  setCaseSensitivityOverride(int id, bool bCaseSensitive)
		{
			OverrideProperties op = getOverrideProperties(id, true);
			op.setCaseSensitivityOverride(bCaseSensitive);
		}
		
		/// <returns> nothing
		/// </returns>
		/// <param name="id">
		/// property to override case sensitivity of
		/// </param>
		/// <param name="bEnabled">
		/// true, case sensitivity on, false, case
		/// sensitivity off
		/// </param>
        [com.ms.vjsharp.cor.JavaFlags(0)]

		internal virtual void  setCaseSensitivityOverrideEnabled(int id, bool bEnabled)
		{
			OverrideProperties op = getOverrideProperties(id, true);
			op.setCaseSensitivityOverrideEnabled(bEnabled);
		}
		
		/// <returns> the OverrideProperties keyed by id
		/// </returns>
		/// <param name="id">
		/// id of OverrideProperties to get
		/// </param>
		public virtual OverrideProperties getOverrideProperties(int id)
		{
			// Keys are boxed java.lang.Integer values, so lookups must box the ID the same way.
			java.lang.Integer intID = new java.lang.Integer(id);
			return (OverrideProperties) m_map.get(intID);
		}
		
		/// <returns> OverrideProperties for specified id, null if none exist and
		/// bCreate is false.
		/// </returns>
		/// <param name="id">
		/// id of OverrideProperties to get
		/// </param>
		/// <param name="bCreate">
		/// if true, and OverrideProperties does not exist for the
		/// specified id, it is created and returned.
		/// </param>
        [com.ms.vjsharp.cor.JavaFlags(4)]

		protected internal virtual OverrideProperties getOverrideProperties(int id, bool bCreate)
		{
			OverrideProperties op = getOverrideProperties(id);
			
			// With bCreate false a missing entry returns null and the map is left unchanged.
			if (op == null)
			{
				if (bCreate)
				{
					op = new OverrideProperties();
					m_map.put(new java.lang.Integer(id), op);
				}
			}
			
			return op;
		}

		/// <param name="size">
		/// the approximate number of items in the override properties.
		/// </param>
		[com.ms.vjsharp.cor.JavaFlags(0)]
		internal OverrideMap(int size)
		{
            OverrideMap self = this;
            self.initFields();
            
			// Sizes below 10 are raised to 20; e.g. 4 gives a table of 20 and 50 gives 50.
			int tableSize = size >= 10?size:20;
			// 0.75 is the load factor at which the table grows.
			m_map = new java.util.Hashtable(tableSize, 0.75f);
		}

        [com.ms.vjsharp.cor.JavaFlags(32770)]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]

		private void  initFields()
		{
			m_map = null;
		}
		
		/// <summary> A hash table of OverrideProperties, keyed on the property id. </summary>
		[com.ms.vjsharp.cor.JavaFlags(0)]
		internal java.util.Hashtable m_map;
	}
}
