namespace Eco.Services.Impl
{
    using System;
    using System.Collections;
    using System.Linq;
    using Eco.ObjectRepresentation;
    using Eco.ObjectRepresentation.Impl;
    using Eco.UmlRt;

    /// <summary>
    /// Base of the extent services: the extent of a class is a list of all its objects (subclasses
    /// included). A subclass says where the objects come from (ExternalFill); the lists handed out
    /// are refilled on each request and take in the objects created while they are held.
    /// </summary>
    public abstract class AbstractExtentServiceImpl : IExtentService
    {
        private IEcoTypeSystem typeSystem;
        private IObjectFactoryService objectFactory;
        private ArrayList extents = new ArrayList();

        protected AbstractExtentServiceImpl(IEcoTypeSystem TypeSystem, IObjectFactoryService ObjectFactory)
        {
            this.typeSystem = TypeSystem;
            this.objectFactory = ObjectFactory;
        }

        public IEcoTypeSystem TypeSystem
        {
            get
            {
                return this.typeSystem;
            }
        }

        public IObjectFactoryService ObjectFactory
        {
            get
            {
                return this.objectFactory;
            }
        }

        private bool active;

        /// <summary>
        /// An extent service that is switched off forgets the extents it handed out.
        /// </summary>
        public bool Active
        {
            get
            {
                return this.active;
            }
            set
            {
                if (!value)
                {
                    this.extents.Clear();
                }
                this.active = value;
            }
        }

        /// <summary>
        /// Fills the extent list with the objects of its class.
        /// </summary>
        protected abstract void ExternalFill(ExtentListImpl ec);

        public IObjectList AllInstances(IClass umlClass)
        {
            if (umlClass == null)
            {
                throw new ArgumentNullException("umlClass");
            }
            ExtentListImpl result = null;
            foreach (WeakReference reference in this.extents)
            {
                ExtentListImpl extent = reference.Target as ExtentListImpl;
                if (extent != null && extent.UmlClass == umlClass)
                {
                    result = extent;
                    break;
                }
            }
            if (result == null)
            {
                result = new ExtentListImpl(umlClass);
                this.extents.Add(new WeakReference(result));
            }
            ExternalFill(result);
            return result;
        }

        public IObjectList AllInstances(Type type)
        {
            IClass umlClass = this.typeSystem.GetClassifierByType(type) as IClass;
            if (umlClass == null)
            {
                throw new ArgumentException(type.FullName, "type");
            }
            return AllInstances(umlClass);
        }

        public IObjectList AllInstances(string className)
        {
            IClass umlClass = this.typeSystem.GetClassifierByName(className) as IClass;
            if (umlClass == null)
            {
                throw new ArgumentException(className, "className");
            }
            return AllInstances(umlClass);
        }

        /// <summary>
        /// The objects of the class that are in memory now, without loading any.
        /// </summary>
        public virtual IObjectList AllLoadedInstances(IClass umlClass)
        {
            return AllInstances(umlClass);
        }

        /// <summary>
        /// A new object joins the extents held of its class and its superclasses.
        /// </summary>
        public void ObjectCreated(IObject obj)
        {
            FollowExistence(obj, true);
        }

        private void FollowExistence(IObject obj, bool exists)
        {
            if (obj == null)
            {
                return;
            }
            for (int i = this.extents.Count - 1; i >= 0; i--)
            {
                ExtentListImpl extent = ((WeakReference)this.extents[i]).Target as ExtentListImpl;
                if (extent == null)
                {
                    this.extents.RemoveAt(i);
                }
                else if (obj.UmlClass.EcoClass.IsA(extent.UmlClass))
                {
                    extent.Follow(obj, exists);
                }
            }
        }

        /// <summary>
        /// A deleted object leaves the extents held of its class and its superclasses.
        /// </summary>
        public void ObjectDeleted(IObject obj)
        {
            FollowExistence(obj, false);
        }

        /// <summary>
        /// The extent of one class.
        /// </summary>
        public class ExtentListImpl : ObjectListVariableImpl
        {
            private IClass extentClass;

            public ExtentListImpl(IClass umlClass) : base(umlClass.CollectionType, true, false)
            {
                this.extentClass = umlClass;
            }

            public new IClass UmlClass
            {
                get
                {
                    return this.extentClass;
                }
            }

            /// <summary>
            /// Makes the extent hold the objects of the list, in its order.
            /// </summary>
            public void MakeLike(IObjectList list)
            {
                ArrayList old = new ArrayList(Items);
                Items.Clear();
                for (int i = 0; i <= list.Count - 1; i++)
                {
                    if (!list[i].Deleted)
                    {
                        Items.Add(list[i]);
                    }
                }
                // The subscribers are told only of a real change, so refilling on each request
                // does not set off those who evaluate again when told.
                if (!Items.ToArray().SequenceEqual(old.ToArray()))
                {
                    Changed();
                }
            }

            /// <summary>
            /// Takes in an object that exists (or drops one that no longer does) and tells the
            /// subscribers.
            /// </summary>
            internal void Follow(IObject obj, bool exists)
            {
                if (exists != Items.Contains(obj))
                {
                    if (exists)
                    {
                        Items.Add(obj);
                    }
                    else
                    {
                        Items.Remove(obj);
                    }
                    Changed();
                }
            }
        }
    }
}
