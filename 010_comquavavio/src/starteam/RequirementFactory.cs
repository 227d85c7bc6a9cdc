/*
 * Creates requirement items and registers requirement-specific computed properties on a type.
 * createItem builds a Requirement from a type's name, its server and a view. initClientProperties
 * gives each computed property a fixed property ID, a localized display name, a Requirement getter
 * found by reflection, and the properties it depends on. The server's revision level decides which
 * of those properties are registered. getComponentGUID returns a fixed GUID assigned in InitBlock.
 */
using System;
using com.ms.vjsharp.cor;
namespace com.quavavio.starteam
{
	[JavaFlags(32)]
	internal class RequirementFactory : ItemFactory
	{
		[JavaFlags(24)]
		internal const int CLIENTPROP_MIN_ID = 61440;
		[JavaFlags(24)]
		internal const int CLIENTPROP_MAX_ID = 65535;
		[JavaFlags(24)]
		internal static string CLIENTPROP_CHILDREN_COUNT_name;
		/// <summary>
		/// Property ID passed when ChildrenCount is registered.
		/// </summary>
		[JavaFlags(24)]
		internal const int CLIENTPROP_CHILDREN_COUNT_id = 3207173;
		[JavaFlags(24)]
		internal static string CLIENTPROP_CHILDREN_COUNT_method;
		/// <summary>
		/// Property ID of the ChildType client property.
		/// </summary>
		private const int CHILD_TYPE_id = 3145729;
		[JavaFlags(24)]
		internal static string CHILD_TYPE_name;
		[JavaFlags(24)]
		internal static string CHILD_TYPE_method;
		/// <summary>
		/// Property ID of the AmIResponsible client property.
		/// </summary>
		private const int AM_I_RESPONSIBLE_id = 3145730;
		[JavaFlags(24)]
		internal static string AM_I_RESPONSIBLE_name;
		[JavaFlags(24)]
		internal static string AM_I_RESPONSIBLE_method;
		/// <summary>
		/// Component identity returned by getComponentGUID; set once in InitBlock.
		/// </summary>
		private com.quavavio.util.GUID m_guid;
		[JavaFlags(0)]
		internal RequirementFactory() : base()
		{
			InitBlock();
		}
		
		public virtual com.quavavio.util.GUID getComponentGUID()
		{
			return m_guid;
		}
		
		public virtual Item createItem(Type type, View view)
		{
			return new Requirement(type.getName(), view.getServer(), view);
		}
		
		public virtual void  initClientProperties(Type type)
		{
			// Class whose getters back the computed properties registered below.
			java.lang.Class class_Renamed = java.lang.Class.FromType(typeof(Requirement));
			com.quavavio.starteam.vts.pickle.Enum[] cEnums;
			PropertyNames names = type.getServer().getPropertyNames();
			Property property = null;
			// The common client properties are added before the requirement-specific ones.
			ClientPropertyHelper.addClientProperties(type);
			// Servers at revision level 72 or higher get AmIResponsible, an enumerated property
			// whose two values 0 and 1 carry localized No and Yes names.
			if (type.getServer().getRevisionLevel() >= 72)
			{
				cEnums = new com.quavavio.starteam.vts.pickle.Enum[2];
				cEnums[0] = new com.quavavio.starteam.vts.pickle.Enum(0, 0, com.quavavio.starteam.names.NameUtils.getTranslations(com.quavavio.starteam.names.ResIDs.REQUIREMENT_AMIRESPONSIBLE_NO), 0);
				cEnums[1] = new com.quavavio.starteam.vts.pickle.Enum(1, 1, com.quavavio.starteam.names.NameUtils.getTranslations(com.quavavio.starteam.names.ResIDs.REQUIREMENT_AMIRESPONSIBLE_YES), 0);
				property = new Property(type, RequirementFactory.AM_I_RESPONSIBLE_id, 0, "AmIResponsible", com.quavavio.starteam.names.NameUtils.getTranslations(com.quavavio.starteam.names.ResIDs.REQUIREMENT_AM_I_RESPONSIBLE), 2, -1, new com.quavavio.starteam.vts.pickle.Variant(0), cEnums);
				property.setMethod(ClientPropertyHelper.findMethod(class_Renamed, "getAmIResponsible"));
				type.addProperty(property);
				// Set after addProperty; the property depends on ResponsibleCount and
				// ResponsibleIDs, which propertyForName must already find on the type.
				property.setDependentProperties(new Property[]{type.propertyForName("ResponsibleCount"), type.propertyForName("ResponsibleIDs")});
			}
			// Revision level 74 or higher adds ChildrenCount, backed by getChildrenCount. It
			// depends on the object ID property, named through the server's PropertyNames, and on
			// ParentRequirementID.
			if (type.getServer().getRevisionLevel() >= 74)
			{
				property = new Property(type, RequirementFactory.CLIENTPROP_CHILDREN_COUNT_id, 0, "ChildrenCount", com.quavavio.starteam.names.NameUtils.getTranslations(com.quavavio.starteam.names.ResIDs.REQUIREMENT_CHILDREN_COUNT), 1, -1, new com.quavavio.starteam.vts.pickle.Variant(0), (com.quavavio.starteam.vts.pickle.Enum[]) null);
				property.setMethod(ClientPropertyHelper.findMethod(class_Renamed, "getChildrenCount"));
				type.addProperty(property);
				property.setDependentProperties(new Property[]{type.propertyForName(names.OBJECT_ID), type.propertyForName("ParentRequirementID")});
			}
			// ChildType is registered at every revision level, so a server below level 72 gets
			// only this one of the three properties added here.
			property = new Property(type, RequirementFactory.CHILD_TYPE_id, 0, "ChildType", com.quavavio.starteam.names.NameUtils.getTranslations(com.quavavio.starteam.names.ResIDs.REQUIREMENT_CHILD_TYPE), 1, -1, new com.quavavio.starteam.vts.pickle.Variant(0), (com.quavavio.starteam.vts.pickle.Enum[]) null);
			property.setMethod(ClientPropertyHelper.findMethod(class_Renamed, "getChildType"));
			type.addProperty(property);
			property.setDependentProperties(new Property[]{type.propertyForName("ParentRequirementID")});
		}
		
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
		[JavaFlags(32770)]
		private void  InitBlock()
		{
			// Fixed identifier for this component.
			m_guid = new com.quavavio.util.GUID("3f650429-d29a-4c7e-b086-4a60d853678d");
		}
	}
}
