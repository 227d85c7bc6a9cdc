/*
 * Creates Item objects of the right class for a server's item types. A static registry, filled by
 * installItemFactory, maps component GUIDs to ItemFactory objects and is shared by every instance;
 * createItem and addClientProperties check it first. Otherwise createItem uses reflection. The
 * constructor pairs each built-in type name with its class, looks up that class's declared
 * constructor and stores it in m_constructorInfo, and records the row index under the type name in
 * m_indices. Type names that are not in that table are built as the generic Item.
 */
using System;
using System.ComponentModel;

using com.quavavio.util;
using com.ms.vjsharp.lang;

using java.lang;
using java.lang.reflect;

using Assert = com.quavavio.util.Assert;
using Class = java.lang.Class;
using Integer = java.lang.Integer;


namespace com.quavavio.starteam
{
    internal class Implementations
    {
        /// <summary>
        /// Static, so a factory installed once applies to every Implementations instance.
        /// </summary>
        private static java.util.Hashtable m_itemImpls; // maps GUID -> factory instance
        internal Class CHANGEREQUEST;
        internal Class FILE;
        internal Class FOLDER;
        internal Class ITEM;
        internal Class TOPIC;
        internal Class TASK;
        internal Class AUDIT;
        /// <summary>
        /// Rows of {type name, Class}; a row's position is the index kept in m_indices and used in
        /// m_constructorInfo.
        /// </summary>
        internal object[][] NAME_TO_CLASS;
        private Server m_server;
        private java.util.Hashtable m_indices;

        private ConstructorInfo[] m_constructorInfo;

        internal static void installItemFactory(ItemFactory factory)
        {
            // Keyed by the factory's own GUID; installing a second factory with the same GUID
            // replaces the first.
            m_itemImpls.put(factory.getComponentGUID(), factory);
        }

		internal virtual Item createItem(Type type, View view)
		{
			if (type == null)
			{
				Assert.internalError("Implementations.createItem(), type=null");
			}
			if (view == null)
			{
				Assert.internalError("Implementations.createItem(), view=null");
			}
			ItemFactory factory;
			// A registered factory takes precedence even for a type name that also has a built-in
			// class.
			if (type.getComponentGUID() != null)
			{
				factory = (ItemFactory)m_itemImpls.get(type.getComponentGUID());
				if (factory != null)
				{
					return factory.createItem(type, view);
				}
			}
			Integer index = (Integer)m_indices.get(type.getName());
			if (index == null)
			{
				// Type names with no built-in row fall back to the generic Item row that the
				// constructor registers under names.ITEM.
				index = (Integer) m_indices.get(m_server.getTypeNames().ITEM);
			}
			ConstructorInfo info = m_constructorInfo[index.intValue()];
			Item newItem = null;
			object[] constructorParams = null;
			// The generic Item constructor also receives the Type, because that one class serves
			// every unrecognised type name; the specific classes take only Server and View.
			if (info.m_isGeneric)
			{
				constructorParams = new object[3];
				constructorParams[0] = type;
				constructorParams[1] = m_server;
				constructorParams[2] = view;
			}
			else
			{
				constructorParams = new object[2];
				constructorParams[0] = m_server;
				constructorParams[1] = view;
			}

			try
			{
				// Each of the three reflection failures is wrapped the same way, with the type
				// name in the message and the cause kept.
				newItem = (Item)info.m_constructor.newInstance(constructorParams);
			}
			catch (IllegalAccessException e)
			{
				throw new SDKRuntimeException(Res.formatKey(ResIDs.UNABLE_TO_CREATE_NEW_INSTANCE_FMT, new object[]{type.getName()}), e);
			}
			catch (InvocationTargetException e)
			{
				throw new SDKRuntimeException(Res.formatKey(ResIDs.UNABLE_TO_CREATE_NEW_INSTANCE_FMT, new object[]{type.getName()}), e);
			}
			catch (InstantiationException e)
			{
				throw new SDKRuntimeException(Res.formatKey(ResIDs.UNABLE_TO_CREATE_NEW_INSTANCE_FMT, new object[]{type.getName()}), e);
			}
			if (newItem == null)
			{
				Assert.internalError("Implementations.createItem(), newItem=null");
			}
			return newItem;
		}

		internal virtual void addClientProperties(Type type)
		{
			com.quavavio.util.GUID compGUID = type.getComponentGUID();
			if (compGUID != null)
			{
				ItemFactory factory = (ItemFactory)m_itemImpls.get(compGUID);
				if (factory != null)
				{
					factory.initClientProperties(type);
					return;
				}
			}
			// Types with no GUID, or with no registered factory, get their client properties from
			// ClientPropertyHelper.
			ClientPropertyHelper.addClientProperties(type);
		}
        

		static Implementations()
		{
			m_itemImpls = new java.util.Hashtable();
		}

		/// <summary>
		/// Finds, for each built-in item class, the constructor that createItem calls: (Server,
		/// View) for the specific classes, (Type, Server, View) for the generic Item.
		/// </summary>
		internal Implementations(Server server)
		{
			// initFields must run first, because it fills the Class fields and m_indices that the
			// table and loop below read; without it the table would hold nulls.
			initFields();
			m_server = server;
			TypeNames names = server.getTypeNames();
			NAME_TO_CLASS = new object[][] {
				new object[] { names.CHANGEREQUEST, CHANGEREQUEST },
				new object[] { names.FILE, FILE },
				new object[] { names.FOLDER, FOLDER },
				new object[] { names.TOPIC, TOPIC },
				new object[] { names.TASK, TASK },
				new object[] { names.AUDIT, AUDIT },
				new object[] { names.ITEM, ITEM } };
			Class serverClass = Class.FromType(typeof(Server));
			Class viewClass = Class.FromType(typeof(View));
			Class typeClass = Class.FromType(typeof(Type));
			m_constructorInfo = new ConstructorInfo[NAME_TO_CLASS.Length];
			for (int i = 0; i < NAME_TO_CLASS.Length; i++)
			{
				Class c = (Class)NAME_TO_CLASS[i][1];
				// Only the Item class is treated as generic, matching the three-argument parameter
				// list that createItem builds for it.
				bool generic = c == ITEM;
				Constructor ctor = generic ? c.getDeclaredConstructor(new Class[] { typeClass, serverClass, viewClass }) : c.getDeclaredConstructor(new Class[] { serverClass, viewClass });
				m_constructorInfo[i] = new ConstructorInfo(this, ctor, generic);
				// Type names are the keys, so if two names were equal the later row's index would
				// replace the earlier one.
				m_indices.put(NAME_TO_CLASS[i][0], new Integer(i));
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		private void initFields()
		{
			CHANGEREQUEST = Class.FromType(typeof(ChangeRequest));
			FILE = Class.FromType(typeof(File));
			FOLDER = Class.FromType(typeof(Folder));
			ITEM = Class.FromType(typeof(Item));
			TOPIC = Class.FromType(typeof(Topic));
			TASK = Class.FromType(typeof(Task));
			AUDIT = Class.FromType(typeof(Audit));
			m_indices = new java.util.Hashtable();
		}

		protected internal virtual object MemberwiseClone()
		{
			ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}

		public override string ToString()
		{
			return ObjectImpl.jloToString(this);
		}

		private class ConstructorInfo
		{
			private Implementations m_outer;

			internal ConstructorInfo(Implementations __outer, Constructor ctor, bool generic)
			{
				this.m_outer = __outer;
				ObjectImpl.getClass(__outer);
				m_constructor = ctor;
				m_isGeneric = generic;
			}

			internal Constructor m_constructor;
            internal bool m_isGeneric;

			protected internal virtual object MemberwiseClone()
			{
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}

			public override string ToString()
			{
				return ObjectImpl.jloToString(this);
			}
		}
    }
}
