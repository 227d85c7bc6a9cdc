// Stands in for the framework's toolbox helper (System.Drawing.Design.ToolboxService in System.Drawing.Design.dll), whose static
// GetToolboxItems mono leaves unimplemented (it throws NotImplementedException); only that member, which the product calls.
using System;
using System.Collections;
using System.ComponentModel;
using System.Reflection;

namespace System.Drawing.Design
{
	public abstract class ToolboxService
	{
		/// <summary>
		/// The toolbox items of an assembly: one for each public, non-abstract component type that can be made
		/// without arguments (or with a container) and that its ToolboxItem attribute does not hide, of the
		/// item class that attribute names.
		/// </summary>
		public static ICollection GetToolboxItems(Assembly a, string newCodeBase)
		{
			ArrayList items = new ArrayList();
			Type[] types;
			try { types = a.GetExportedTypes(); }
			catch (ReflectionTypeLoadException e) { types = e.Types; }
			foreach (Type type in types)
			{
				if (type == null || type.IsAbstract || !type.IsPublic || !typeof(IComponent).IsAssignableFrom(type))
					continue;
				if (type.GetConstructor(Type.EmptyTypes) == null && type.GetConstructor(new Type[] { typeof(IContainer) }) == null)
					continue;
				ToolboxItemAttribute attribute = (ToolboxItemAttribute)TypeDescriptor.GetAttributes(type)[typeof(ToolboxItemAttribute)];
				if (attribute == null || attribute.ToolboxItemTypeName.Length == 0)
					continue;
				// An item class mono lacks (System.Design's AutoSizeToolboxItem) gives a plain item.
				Type itemType = Type.GetType(attribute.ToolboxItemTypeName, false) ?? typeof(ToolboxItem);
				items.Add((ToolboxItem)Activator.CreateInstance(itemType, new object[] { type }));
			}
			return items;
		}
	}
}
