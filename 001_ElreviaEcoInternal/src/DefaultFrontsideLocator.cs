namespace Eco.Internal
{
    using System;
    using System.Collections;
    using Elrevia.Delphi;
    using Eco.Cache;
    using Eco.Framework.DefaultImpl;
    using Eco.ObjectImplementation;
    using Eco.ObjectRepresentation;
    using Eco.Subscription;
    using Eco.UmlRt;

    /// <summary>
    /// The locator of the default implementation, seen from the front side: it is also the object
    /// (IObject) the program works with, and its own property collection. Values are read and
    /// written through the frontside policy of its class, which goes to the cache.
    /// </summary>
    [TUnitName("Elrevia.Eco.Internal.DefaultCacheAndFrontsideLocator")]
    public partial class DefaultFrontsideLocator : Locator, IObjectInstance, IPropertyCollection, IObjectProvider, IContent, ILoopBack
    {
        private object owner;
        internal object frontendObject;
        private IProperty[] properties;
        private Publisher objectPublisher;
        private Hashtable memberPublishers;

        public DefaultFrontsideLocator(object owner)
        {
            this.owner = owner;
        }

        /// <summary>
        /// The frontside policy the locator was made for (the factory's LocatorOwner).
        /// </summary>
        public FrontsidePolicy Policy
        {
            get
            {
                return (FrontsidePolicy)this.owner;
            }
        }

        public ClassFrontsidePolicy GetClassFrontsidePolicy()
        {
            return Policy.GetClassFrontsidePolicy(get_UMLClass());
        }

        public IClass get_UMLClass()
        {
            return Policy.Cache.GetUmlClass(this);
        }

        public bool get_Deleted()
        {
            return Policy.Cache.GetExistenceState(this) == ExistenceState.Deleted;
        }

        public bool get_IsDeletable()
        {
            return Policy.Cache.GetExistenceState(this) == ExistenceState.Existing;
        }

        public void Delete()
        {
            Policy.DeleteObject(this);
        }

        /// <summary>
        /// Where members with a loopback index are read: the object's own content, which the code
        /// of the object's class (ILoopBack) reads its members through too.
        /// </summary>
        public IContent get_LoopBack()
        {
            return this;
        }

        public void AssertLoopbackUnassigned()
        {
            if (frontendObject != null && frontendObject != this)
                throw new InvalidOperationException(frontendObject.GetType().FullName);
        }

        // The object of the class was attached when its content was made (FrontsidePolicy.Attach).
        public void LoopbackValid()
        {
        }

        private int MemberIndexFromLoopbackIndex(int LoopbackIndex)
        {
            int result = ((TBoldClassTypeInfo)get_UMLClass()).FindMemberIndexFromLoopbackIndex(LoopbackIndex);
            if (result == -1)
            {
                throw new ArgumentOutOfRangeException("index", LoopbackIndex, ((IModelElement)get_UMLClass()).Name);
            }
            return result;
        }

        /// <summary>
        /// The value of the member with the loopback index (IContent, for the class's code).
        /// </summary>
        public object get_MemberByIndex(int index)
        {
            return GetClassFrontsidePolicy().GetMemberPolicy(MemberIndexFromLoopbackIndex(index)).RetrieveMemberValue(this);
        }

        public void set_MemberByIndex(int index, object value)
        {
            GetClassFrontsidePolicy().GetMemberPolicy(MemberIndexFromLoopbackIndex(index)).ApplyMemberValue(this, value);
        }

        // IElement

        /// <summary>
        /// The object as the program holds it: an object of its class's code when the class is
        /// declared in code, else this object.
        /// </summary>
        public object AsObject
        {
            get
            {
                return Policy.GetFrontendObject(this);
            }
            set
            {
                throw new InvalidOperationException(GetType().Name + ".AsObject");
            }
        }

        public ContentType ContentType
        {
            get
            {
                return ContentType.Object;
            }
        }

        public IClassifier UmlType
        {
            get
            {
                return get_UMLClass();
            }
        }

        public bool Mutable
        {
            get
            {
                return false;
            }
        }

        public bool ReadOnly
        {
            get
            {
                return true;
            }
        }

        public bool IsProperty
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// An object's value is the object itself, so a clone is the same object.
        /// </summary>
        public IElement CloneValue(bool readOnly)
        {
            return this;
        }

        public bool IsEqual(IElement element)
        {
            IObject other = element as IObject;
            bool result = other != null && Policy.LocatorForIObject(other) == this;
            return result;
        }

        public int GetIsEqualHashCode()
        {
            return GetHashCode();
        }

        public void Assign(IElement element)
        {
            throw new InvalidOperationException(GetType().Name + ".Assign");
        }

        public void SubscribeToValue(ISubscriber subscriber)
        {
            if (this.objectPublisher == null)
            {
                this.objectPublisher = new Publisher();
            }
            this.objectPublisher.AddSubscription(subscriber);
        }

        public IElementCollection GetAsCollection()
        {
            Eco.ObjectRepresentation.Impl.ObjectListVariableImpl result = new Eco.ObjectRepresentation.Impl.ObjectListVariableImpl(get_UMLClass().CollectionType);
            result.Add(this);
            return result;
        }

        // IObjectContainer, IObject

        int IObjectContainer.Count
        {
            get
            {
                return 1;
            }
        }

        IClass IObjectContainer.UmlClass
        {
            get
            {
                return get_UMLClass();
            }
        }

        void IObjectContainer.Clear()
        {
            throw new InvalidOperationException(GetType().Name + ".Clear");
        }

        public IPropertyCollection Properties
        {
            get
            {
                return this;
            }
        }

        public IObjectInstance ObjectInstance
        {
            get
            {
                return this;
            }
        }

        public IObjectInstance AsIObject()
        {
            return this;
        }

        IObject IObjectProvider.AsIObject() { return this; }

        public IEcoServiceProvider ServiceProvider
        {
            get
            {
                return Policy.ServiceProvider;
            }
        }

        bool IObject.Deleted
        {
            get
            {
                return get_Deleted();
            }
        }

        bool IObject.IsDeletable
        {
            get
            {
                return get_IsDeletable();
            }
        }

        /// <summary>
        /// The class's default string representation with each {Name} replaced by that member's
        /// value; the class name when the class gives none.
        /// </summary>
        public string DefaultStringRepresentation
        {
            get
            {
                IClass umlClass = get_UMLClass();
                string format = umlClass.DefaultStringRepresentation;
                if (format == null || format.Length == 0)
                {
                    return ((IModelElement)umlClass).Name;
                }
                System.Text.StringBuilder result = new System.Text.StringBuilder();
                int i = 0;
                while (i < format.Length)
                {
                    int open = format.IndexOf('{', i);
                    int close = open == -1 ? -1 : format.IndexOf('}', open);
                    if (open == -1 || close == -1)
                    {
                        result.Append(format, i, format.Length - i);
                        break;
                    }
                    result.Append(format, i, open - i);
                    IProperty property = this[format.Substring(open + 1, close - open - 1)];
                    object value = property == null ? null : property.AsObject;
                    result.Append(value == null ? string.Empty : value.ToString());
                    i = close + 1;
                }
                return result.ToString();
            }
        }

        // IPropertyCollection

        int IPropertyCollection.Count
        {
            get
            {
                return get_UMLClass().AllStructuralFeatures.Count;
            }
        }

        public IProperty this[int index]
        {
            get
            {
                if (this.properties == null)
                {
                    this.properties = new IProperty[get_UMLClass().AllStructuralFeatures.Count];
                }
                IProperty result = this.properties[index];
                if (result == null)
                {
                    result = GetClassFrontsidePolicy().GetMemberPolicy(index).CreatePropertyAdapter(this);
                    this.properties[index] = result;
                }
                return result;
            }
        }

        public IProperty this[string name]
        {
            get
            {
                IStructuralFeature feature = get_UMLClass().AllStructuralFeatures.GetItemByName(name);
                return feature == null ? null : this[feature.IndexInAllStructuralFeatures];
            }
        }

        public IProperty this[IStructuralFeature feature]
        {
            get
            {
                return feature == null ? null : this[feature.IndexInAllStructuralFeatures];
            }
        }

        /// <summary>
        /// Subscribes to the changes of one member of this object.
        /// </summary>
        internal void SubscribeToMember(int MemberIndex, ISubscriber subscriber)
        {
            if (this.memberPublishers == null)
            {
                this.memberPublishers = new Hashtable();
            }
            Publisher publisher = (Publisher)this.memberPublishers[MemberIndex];
            if (publisher == null)
            {
                publisher = new Publisher();
                this.memberPublishers[MemberIndex] = publisher;
            }
            publisher.AddSubscription(subscriber);
        }

        /// <summary>
        /// Tells the subscribers of the member, and of the object, that the member changed.
        /// </summary>
        internal void MemberChanged(int MemberIndex)
        {
            if (this.memberPublishers != null)
            {
                Publisher publisher = (Publisher)this.memberPublishers[MemberIndex];
                if (publisher != null)
                {
                    publisher.Send(this, new ElementChangedEventArgs(this));
                }
            }
        }

        /// <summary>
        /// Tells the object's subscribers that it was created, deleted or brought back.
        /// </summary>
        internal void ExistenceChanged()
        {
            if (this.objectPublisher != null)
            {
                this.objectPublisher.Send(this, new ElementChangedEventArgs(this));
            }
        }

        public override string ToString()
        {
            return DefaultStringRepresentation;
        }
    }
}
