/*
 * Builds the full extent of a class, subclasses included, for an extent list. When both the system
 * and the class are persistent, ExternalFill asks the persistence layer for the stored ids of the
 * class. It then reconciles those ids with the dirty-object list, so unsaved deletions drop out
 * and unsaved new objects appear. Otherwise it scans every locator in the cache and keeps those
 * that exist and whose class IsA the requested one. The constructor supplies the system, cache and
 * dirty-list service that both paths depend on.
 */
using System;
using Elrevia.Delphi;
using System.Collections;

namespace Eco.Internal
{
    internal class CacheExtentService : global::Eco.Services.Impl.AbstractExtentServiceImpl
    {
        internal TBoldSystem boldSystem;
        internal global::Eco.Cache.ICache cache;
        internal global::Eco.Services.IDirtyListService dirtyListService;

        /// <summary>
        /// Only locators whose existence state is esExists are kept. The IsA test means a query for
        /// a base class also returns instances of its subclasses. An empty cache yields an empty
        /// list, not null.
        /// </summary>
        internal global::System.Collections.ICollection GetExistingLocators(global::Eco.UmlRt.IClass umlClass)
        {
            global::Eco.Cache.Locator locator;
            global::System.Collections.ArrayList locators = new global::System.Collections.ArrayList();
            global::System.Collections.ICollection result;
            global::System.Collections.ICollection allLocators = cache.GetAllLocators();
            foreach (object item in allLocators)
            {
                locator = item as global::Eco.Cache.Locator;
                if (cache.GetExistenceState(locator) == global::Eco.Cache.ExistenceState.esExists && cache.GetUmlClass(locator).EcoClass.IsA(umlClass))
                {
                    locators.Add((object)locator);
                }
            }
            result = locators;
            return result;
        }

        internal global::Eco.DataRepresentation.ObjectIdList GetClassObjectIds(global::Eco.UmlRt.IClass umlClass)
        {
            int index;
            global::Eco.Cache.Locator locator;
            global::Eco.DataRepresentation.ObjectId id;
            global::Eco.DataRepresentation.ObjectIdList ids = boldSystem.SystemPersistenceHandler.FetchClass(umlClass, int.MaxValue);
            global::Eco.ObjectRepresentation.IObjectList dirtyObjects = dirtyListService.AllDirtyObjects();
            // Stored ids are reconciled with unsaved changes. For example, suppose the store
            // returns {1,2,3}, object 2 is deleted but not yet saved, and a new object with id 4
            // is dirty; the result becomes {1,3,4}. Dirty objects of unrelated classes are ignored
            // by the IsA test.
            for (index = dirtyObjects.Count - 1; index >= 0; index--)
            {
                global::Eco.ObjectRepresentation.IObject obj = dirtyObjects[index];
                locator = boldSystem.ObjectRepresentationProvider.LocatorForIObject(obj);
                // The id is looked up for every dirty object, before the class test decides
                // whether it is used.
                id = cache.GetIdByLocator(locator);
                if (obj.UmlClass.EcoClass.IsA(umlClass))
                {
                    if (obj.Deleted)
                    {
                        ids.Remove(id);
                    }
                    else if (!ids.Contains(id))
                    {
                        // The Contains check keeps an id already returned by the store, such as a
                        // modified persisted object, from being added a second time.
                        ids.Add(id);
                    }
                }
            }
            return ids;
        }

        /// <summary>
        /// The persistent path merges stored ids with dirty state. The cache-only path covers a
        /// non-persistent system or class and sees only objects present in the cache.
        /// </summary>
        protected override void ExternalFill(global::Eco.Services.Impl.AbstractExtentServiceImpl.ExtentListImpl ec)
        {
            if (boldSystem.BoldPersistent && ec.UmlClass.EcoClass.Persistent)
            {
                ec.MakeLike(boldSystem.IdListToIObjectList(GetClassObjectIds(ec.UmlClass)));
            }
            else
            {
                ec.MakeLike(boldSystem.LocatorCollectionToIObjectList(GetExistingLocators(ec.UmlClass)));
            }
        }

        public CacheExtentService(global::Eco.UmlRt.IEcoTypeSystem TypeSystem, TBoldSystem System, global::Eco.Cache.ICache Cache, global::Eco.Services.IDirtyListService DirtyListService, global::Eco.Services.IObjectFactoryService objectFactory)
            : base(TypeSystem, objectFactory)
        {
            boldSystem = System;
            cache = Cache;
            dirtyListService = DirtyListService;
        }
    }
}
