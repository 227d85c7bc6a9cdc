namespace Eco.Framework.DefaultImpl
{
    using System;
    using System.Collections;
    using Eco.Cache;
    using Eco.Internal;
    using Eco.ObjectImplementation;
    using Eco.ObjectRepresentation;
    using Eco.Services;
    using Eco.UmlRt;

    /// <summary>
    /// The front side of the default implementation: the objects the program sees are the
    /// locators themselves (DefaultFrontsideLocator), and their members are read and written
    /// through the cache, one policy per class and member. It is the object factory, the
    /// translator between objects and locators, and the owner handed to every locator.
    /// </summary>
    public class FrontsidePolicy : IObjectRepresentationProvider, IObjectFactoryService, IInternalObjectContentFactory
    {
        private IUndoService undoService;
        private ICache cache;
        private IEcoServiceProvider serviceProvider;
        private IPersistenceHandler persistenceHandler;
        private IEcoTypeSystem typeSystem;
        private Hashtable classPolicies = new Hashtable();
        // The locator of each object of a class's code that the front side knows.
        private System.Runtime.CompilerServices.ConditionalWeakTable<object, DefaultFrontsideLocator> locatorByFrontendObject = new System.Runtime.CompilerServices.ConditionalWeakTable<object, DefaultFrontsideLocator>();

        public FrontsidePolicy()
        {
        }

        public IObjectRepresentationProvider ObjectRepresentationProvider
        {
            get
            {
                return this;
            }
        }

        public IObjectFactoryService ObjectFactoryService
        {
            get
            {
                return this;
            }
        }

        /// <summary>
        /// Given to the locator factory, which hands it to every locator it makes.
        /// </summary>
        public object LocatorOwner
        {
            get
            {
                return this;
            }
        }

        /// <summary>
        /// Makes the content of the objects of classes declared in code.
        /// </summary>
        public IInternalObjectContentFactory InternalObjectContentFactory
        {
            get
            {
                return this;
            }
        }

        public IUndoService UndoService
        {
            get
            {
                return this.undoService;
            }
            set
            {
                this.undoService = value;
            }
        }

        /// <summary>
        /// The cache the members are read and written through; its change notifications are passed
        /// on to the subscribers of the objects.
        /// </summary>
        public ICache Cache
        {
            get
            {
                return this.cache;
            }
            set
            {
                if (this.cache != null)
                {
                    this.cache.ValueChanged -= new ValueChangedDelegate(CacheValueChanged);
                    this.cache.ExistenceChanged -= new ExistenceChangedDelegate(CacheExistenceChanged);
                }
                this.cache = value;
                if (this.cache != null)
                {
                    this.cache.ValueChanged += new ValueChangedDelegate(CacheValueChanged);
                    this.cache.ExistenceChanged += new ExistenceChangedDelegate(CacheExistenceChanged);
                }
            }
        }

        public IEcoServiceProvider ServiceProvider
        {
            get
            {
                return this.serviceProvider;
            }
            set
            {
                this.serviceProvider = value;
            }
        }

        public IPersistenceHandler PersistenceHandler
        {
            get
            {
                return this.persistenceHandler;
            }
            set
            {
                this.persistenceHandler = value;
            }
        }

        public IEcoTypeSystem TypeSystem
        {
            get
            {
                return this.typeSystem;
            }
            set
            {
                this.typeSystem = value;
                this.classPolicies.Clear();
            }
        }

        private void CacheValueChanged(Locator locator, int memberIndex)
        {
            DefaultFrontsideLocator frontsideLocator = locator as DefaultFrontsideLocator;
            if (frontsideLocator != null)
            {
                frontsideLocator.MemberChanged(memberIndex);
            }
        }

        private void CacheExistenceChanged(Locator locator)
        {
            DefaultFrontsideLocator frontsideLocator = locator as DefaultFrontsideLocator;
            if (frontsideLocator != null)
            {
                frontsideLocator.ExistenceChanged();
            }
        }

        public ClassFrontsidePolicy GetClassFrontsidePolicy(IClass umlClass)
        {
            ClassFrontsidePolicy result = (ClassFrontsidePolicy)this.classPolicies[umlClass];
            if (result == null)
            {
                result = new ClassFrontsidePolicy(this, umlClass);
                this.classPolicies[umlClass] = result;
            }
            return result;
        }

        /// <summary>
        /// The locator behind a value the front side handed out (an object, or something that
        /// provides one); null for null.
        /// </summary>
        public DefaultFrontsideLocator GetLocatorFromFrontendObject(object frontendObject)
        {
            DefaultFrontsideLocator result = frontendObject as DefaultFrontsideLocator;
            if (result == null && frontendObject != null)
            {
                this.locatorByFrontendObject.TryGetValue(frontendObject, out result);
            }
            if (result == null && frontendObject != null)
            {
                IObjectProvider provider = frontendObject as IObjectProvider;
                IObject obj = provider != null ? provider.AsIObject() : frontendObject as IObject;
                if (obj != null)
                {
                    result = obj.AsObject as DefaultFrontsideLocator;
                    if (result == null && obj.ObjectInstance != obj)
                    {
                        result = GetLocatorFromFrontendObject(obj.ObjectInstance);
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// The object the program holds for the locator: when the object's class is declared in
        /// code, an object of that class (made through its constructor that takes an IContent the
        /// first time it is asked for); else the locator itself.
        /// </summary>
        public object GetFrontendObject(DefaultFrontsideLocator locator)
        {
            if (locator == null)
            {
                return null;
            }
            if (locator.frontendObject == null)
            {
                Type type = this.cache.GetUmlClass(locator).ObjectType;
                if (type != null && !type.IsAbstract && type.GetConstructor(new Type[] { typeof(IContent) }) != null)
                {
                    object frontendObject = Activator.CreateInstance(type, new object[] { locator });
                    Attach(locator, frontendObject);
                }
                else
                {
                    locator.frontendObject = locator;
                }
            }
            return locator.frontendObject;
        }

        private void Attach(DefaultFrontsideLocator locator, object frontendObject)
        {
            locator.frontendObject = frontendObject;
            if (frontendObject != locator)
            {
                this.locatorByFrontendObject.Remove(frontendObject);
                this.locatorByFrontendObject.Add(frontendObject, locator);
            }
        }

        // IInternalObjectContentFactory

        public IContent CreateContentForNewObject(object frontendObject)
        {
            IClass umlClass = this.typeSystem.GetClassifierByType(frontendObject.GetType()) as IClass;
            if (umlClass == null)
            {
                throw new ArgumentException(frontendObject.GetType().FullName, "frontendObject");
            }
            return CreateContentForNewObject(frontendObject, umlClass);
        }

        /// <summary>
        /// A new object of the class in the cache, held by the program as frontendObject.
        /// </summary>
        public IContent CreateContentForNewObject(object frontendObject, IClass umlClass)
        {
            DefaultFrontsideLocator locator = (DefaultFrontsideLocator)this.cache.CreateNewObject(umlClass);
            Attach(locator, frontendObject);
            return locator;
        }

        public IContent CreateContent(object frontendObject)
        {
            return CreateContentForNewObject(frontendObject);
        }

        public void CreateContentFailed(IContent content, object frontendObject)
        {
            DefaultFrontsideLocator locator = (DefaultFrontsideLocator)content;
            this.locatorByFrontendObject.Remove(frontendObject);
            locator.frontendObject = null;
            DeleteObject(locator);
        }

        // IObjectRepresentationProvider

        public Locator LocatorForIObject(IObject obj)
        {
            return GetLocatorFromFrontendObject(obj);
        }

        public IObjectInstance IObjectForLocator(Locator locator)
        {
            return locator as DefaultFrontsideLocator;
        }

        // IObjectFactoryService

        /// <summary>
        /// A new object of the class, in the cache; an abstract class cannot have objects.
        /// </summary>
        public IObjectInstance CreateNewObject(IClass umlClass)
        {
            if (umlClass.IsAbstract)
            {
                throw new InvalidOperationException(((IModelElement)umlClass).Name);
            }
            return (IObjectInstance)this.cache.CreateNewObject(umlClass);
        }

        /// <summary>
        /// Deletes the object: its links are removed first (the association ends are emptied), then
        /// it is marked Deleted. An object made in this session and not saved has nothing to delete
        /// in storage, so it ends up clean; any other persistent object stays dirty until saved.
        /// </summary>
        public void DeleteObject(DefaultFrontsideLocator locator)
        {
            // An object known by its id but not loaded yet is fetched first, to learn whether it
            // exists.
            if (this.cache.GetExistenceState(locator) == ExistenceState.NotCreated && this.persistenceHandler != null)
            {
                this.persistenceHandler.Fetch(locator);
            }
            if (this.cache.GetExistenceState(locator) != ExistenceState.Existing)
            {
                return;
            }
            IClass umlClass = this.cache.GetUmlClass(locator);
            ClassFrontsidePolicy classPolicy = GetClassFrontsidePolicy(umlClass);
            for (int i = 0; i <= umlClass.AllStructuralFeatures.Count - 1; i++)
            {
                IAssociationEnd end = umlClass.AllStructuralFeatures[i] as IAssociationEnd;
                if (end != null && end.AssociationEndKind == AssociationEndKind.Normal && end.EcoAssociationEnd.AssociationClassEndPointingHere == null)
                {
                    classPolicy.GetMemberPolicy(i).ClearMemberValue(locator);
                }
            }
            bool isNew = this.cache.GetPersistenceState(locator) == PersistenceState.Modified;
            this.cache.SetExistenceState(locator, ExistenceState.Deleted);
            if (isNew || !this.cache.IsPersistent(locator))
            {
                this.cache.SetPersistenceState(locator, PersistenceState.Current);
            }
            else
            {
                this.cache.SetPersistenceState(locator, PersistenceState.Modified);
            }
        }
    }
}
