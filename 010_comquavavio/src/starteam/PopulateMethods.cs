/*
 * Fills in property values for a batch of server objects by choosing a strategy from the first
 * object's runtime type and running it on the whole vector. Only items have a working strategy;
 * the project and view strategies report an internal error. The item strategy sorts items into
 * three groups, each fetched a different way. Ordinary items go through the view's item cache,
 * items holding both an object ID and a revision number go through one version-data command, and
 * disembodied items go through one command per item. getPIDsToProperties builds the property-ID
 * map those commands use, limited to the requested names when any are given.
 */
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using com.quavavio.util;
using System;
using System.Collections;

namespace com.quavavio.starteam
{
    /// <java-name>
    /// com/quavavio/starteam/PopulateMethods
    /// </java-name>
    [JavaFlags(32)]
    internal class PopulateMethods
    {
        /// <summary>
        /// An empty vector does nothing. The strategy is picked from element 0 alone, so every
        /// element is expected to be of that same kind, and the whole vector and the requested
        /// names are passed to it unchanged.
        /// </summary>
        [JavaFlags(12)]
        protected internal static void populate(Server server, java.util.Vector objects, String[] propertyNames)
        {
            if (objects.size() > 0)
            {
                Object first = objects.elementAt(0);
                PopulateMethods.PopulateMethod method = methodFor(first);
                method.execute(server, objects, propertyNames);
            }
        }

        /// <summary>
        /// Checks Project, then View, then Item, and takes the first match. A null object, or one
        /// matching none of them, is reported through Assert.internalError.
        /// </summary>
        private static PopulateMethods.PopulateMethod methodFor(Object @object)
        {
            if (@object == null)
            {
                Assert.internalError("PopulateMethods.methodFor(), object=null");
            }

			PopulateMethod method =null;

			if (@object is Project)
				method = PROJECT;
			else if (@object is View)
				method = VIEW;
			else if (@object is Item)
                method = ITEM;

            if (method == null)
            {
                Assert.internalError("PopulateMethods.methodFor(), method=null");
            }

            return method;
        }

        /// <summary>
        /// The strategies are single shared instances held in static fields and handed out by
        /// methodFor; none of them keeps state between calls.
        /// </summary>
        [JavaFlags(26)]
        private static PopulateMethods.PopulateMethod ITEM = new PopulateMethods.ItemPopulateMethod();

        [JavaInterfaces("1;com/quavavio/starteam/PopulateMethods+PopulateMethod;")]
        [JavaFlags(32)]
        [Inner]
        internal class ItemPopulateMethod : PopulateMethods.PopulateMethod
        {
            /// <summary>
            /// All items are treated as sharing the first item's view and type, which the cache
            /// path, the version command and the property map all use. The disembodied command is
            /// the exception: it looks up each item's own view and type.
            /// </summary>
            public virtual void execute(Server server, java.util.Vector objects, String[] propertyNames)
            {
                PropertyNames propertyNamesObject = server.getPropertyNames();
                if (objects.size() > 0)
                {
                    java.util.Vector unpopulatedItems = new java.util.Vector();
                    java.util.Vector unpopulatedVersions = new java.util.Vector();
                    java.util.Vector unpopulatedDisembodiedItems = new java.util.Vector();
                    Item firstItem = (Item)objects.elementAt(0);
                    View viewObject = firstItem.getView();
                    Type itemType = firstItem.getType();
                    int size = objects.size();
                    // These two values identify a specific version: an item holding both, in a
                    // type with a revision-number property, is fetched as a version.
                    String[] coreValues = new String[] { propertyNamesObject.OBJECT_ID, propertyNamesObject.REVISION_NUMBER };
                    bool hasVersionProperty = itemType.hasPropertyForName(propertyNamesObject.REVISION_NUMBER);
                    for (int i = 0; i < size; i++)
                    {
                        Item itemObject = (Item)objects.elementAt(i);
                        // The tests run in order, so a disembodied item that also holds both core
                        // values goes to the version group, not the disembodied one.
                        if (hasVersionProperty && itemObject.hasValues(coreValues))
                        {
                            unpopulatedVersions.addElement(itemObject);
                        }
                        else if (itemObject.isDisembodied())
                        {
                            // Disembodied
                            unpopulatedDisembodiedItems.addElement(itemObject);
                        }
                        else
                        {
                            unpopulatedItems.addElement(itemObject);
                        }
                    } // for i

                    // Built at most once, on first need, and shared by the version and disembodied
                    // paths; the item-cache path passes the raw names instead.
                    java.util.Hashtable pidsToProperties = null;

                    if (unpopulatedItems.size() != 0)
                    {
                        // Ordinary items are handed to the item cache for this view and item type,
                        // reached through the view-configuration cache manager and then the
                        // item-type cache manager.
                        ViewConfiguration_CacheManager viewConfigCacheManager = viewObject.getViewConfigCacheManager();
                        ItemType_CacheManager itemTypeCacheManager = viewConfigCacheManager.getItemTypeCacheManager(itemType);
                        Item_Cache itemCache = itemTypeCacheManager.getItemCache();
                        itemCache.populate(viewObject, unpopulatedItems, propertyNames);
                    }

                    if (unpopulatedVersions.size() != 0)
                    {
                        if (pidsToProperties == null)
                        {
                            pidsToProperties = PopulateMethods.getPIDsToProperties(itemType, propertyNames);
                        }

                        // All version items go in one command. It runs with the server's
                        // connection, the session ID, the view-session ID of the first item's
                        // view, and the class ID for the item type's name.
                        com.quavavio.starteam.vts.comm.CommandMacro command = new CmdGetVersionData(unpopulatedVersions, pidsToProperties, new TypedResource_Marshaler());
                        command.execute(server.useConnection(), server.getSession().getID(), server.getViewSession(viewObject).getID(), server.getClassID(firstItem.getType().getName()));
                    }

                    if (unpopulatedDisembodiedItems.size() != 0)
                    {
                        if (pidsToProperties == null)
                        {
                            pidsToProperties = PopulateMethods.getPIDsToProperties(itemType, propertyNames);
                        }

                        java.util.Enumeration diembodiedItemEnumeration = unpopulatedDisembodiedItems.elements();
                        // A single ItemConfig instance is created here and passed to every
                        // per-item command in the loop below.
                        com.quavavio.starteam.vts.pickle.ItemConfig ic = new com.quavavio.starteam.vts.pickle.ItemConfig();;
                        while (diembodiedItemEnumeration.hasMoreElements())
                        {
                            Item itemObject = (Item)diembodiedItemEnumeration.nextElement();
                            // Disembodied items are fetched with one command per item, each using
                            // its own view's session and its own type's class ID; for example,
                            // three disembodied items send three commands.
                            CmdGetItemDataInAnyView command = new CmdGetItemDataInAnyView(itemObject, pidsToProperties, ic, new TypedResource_Marshaler());
                            command.execute(server.useConnection(), server.getSession().getID(), server.getViewSession(itemObject.getView()).getID(), server.getClassID(itemObject.getType().getName()));
                        }
                    }
                }
            }

            public ItemPopulateMethod()
            {
            }

            [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            [JavaFlags(32772)]
            protected internal virtual Object MemberwiseClone()
            {
                ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }

            [JavaFlags(32769)]
            public override String ToString()
            {
                return ObjectImpl.jloToString(this);
            }
        } // InnerClass

        [JavaFlags(26)]
        private static PopulateMethods.PopulateMethod PROJECT = new PopulateMethods.ProjectPopulateMethod();

        [JavaInterfaces("1;com/quavavio/starteam/PopulateMethods+PopulateMethod;")]
        [JavaFlags(32)]
        [Inner]
        internal class ProjectPopulateMethod : PopulateMethods.PopulateMethod
        {
            public virtual void execute(Server server, java.util.Vector objects, String[] propertyNames)
            {
                // Projects have no populate strategy here, so reaching this reports an internal
                // error.
                Assert.internalError("PopulateMethods.PROJECT.execute()");
            }

            public ProjectPopulateMethod()
            {
            }

            [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            [JavaFlags(32772)]
            protected internal virtual Object MemberwiseClone()
            {
                ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }

            [JavaFlags(32769)]
            public override String ToString()
            {
                return ObjectImpl.jloToString(this);
            }
        } // InnerClass

        [JavaFlags(26)]
        private static PopulateMethods.PopulateMethod VIEW = new PopulateMethods.ViewPopulateMethod();

        [JavaInterfaces("1;com/quavavio/starteam/PopulateMethods+PopulateMethod;")]
        [JavaFlags(32)]
        [Inner]
        internal class ViewPopulateMethod : PopulateMethods.PopulateMethod
        {
            public virtual void execute(Server server, java.util.Vector objects, String[] propertyNames)
            {
                // As with projects, a view batch is reported as an internal error.
                Assert.internalError("PopulateMethods.VIEW.execute()");
            }

            public ViewPopulateMethod()
            {
            }

            [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            [JavaFlags(32772)]
            protected internal virtual Object MemberwiseClone()
            {
                ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }

            [JavaFlags(32769)]
            public override String ToString()
            {
                return ObjectImpl.jloToString(this);
            }
        } // InnerClass

        /// <summary>
        /// Common contract for the strategies: fill in the given objects' values for the requested
        /// property names on the given server.
        /// </summary>
        [JavaFlags(1546)]
        [JavaInterface]
        private interface PopulateMethod
        {
            void execute(Server server, java.util.Vector objects, String[] propertyNames);
        }

        [JavaFlags(8)]
        internal static java.util.Hashtable getPIDsToProperties(Type type, String[] propertyNames)
        {
            // Keys are boxed property IDs and values are the Property objects; the initial
            // capacity is the type's property count plus one.
            java.util.Hashtable pidToProperties = new java.util.Hashtable((type.getPropertyCount() + 1));

            /*
             * If caller just wants a few properties, we only populate those.
             */

            if (null != propertyNames && 0 < propertyNames.Length)
            {
                // When names are given, the requested properties are expanded with everything they
                // depend on, so a dependency is fetched even if it was not named.
                Property[] properties = type.propertiesForNames(propertyNames);
                properties = Property.resolveAllDependencies(properties);
                for (int i = 0; i < properties.Length; ++i)
                {
                    // Client-calculated properties are left out of the map in both branches, and a
                    // property ID seen twice keeps the last Property put.
                    if (properties[i].isClientCalculated() == false)
                    {
                        pidToProperties.put(new java.lang.Integer(properties[i].getID()), properties[i]);
                    }
                }
            }
            else
            {
                // Null or empty names mean every property of the type.
                Property[] properties = type.getProperties();
                for (int i = 0; i < properties.Length; ++i)
                {
                    if (properties[i].isClientCalculated() == false)
                    {
                        pidToProperties.put(new java.lang.Integer(properties[i].getID()), properties[i]);
                    }
                }
            }

            return pidToProperties;
        }

        [JavaFlags(0)]
        internal PopulateMethods()
        {
        }

        [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
        [JavaFlags(32772)]
        protected internal virtual Object MemberwiseClone()
        {
            ObjectImpl.clone(this);
            return base.MemberwiseClone();
        }

        [JavaFlags(32769)]
        public override String ToString()
        {
            return ObjectImpl.jloToString(this);
        }
    } // PopulateMethods
}
